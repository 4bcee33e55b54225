/*
 * An animated enemy worth 55 points that fires in bursts. Each shot sends two bullets straight
 * down from points 170 left and right of its centre; three shots form a burst, and a two-second
 * pause follows. It drifts up by 0.9 of the level scroll each update and ignores damage until it
 * is below y = 200. The damaging player scores the health actually removed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System;
using DradeVia;
namespace MACE
{
    public class CEnemy11 : CEnemy
    {
        public CAnimObject anim;


        public float nextBurstTimer = 0;
        public int burstBulletCount = 0;


        public CEnemy11(GameActivity mGame)
            : base(mGame)
        {
            score = 55;
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
            origin.X = anim.getTexture().Width / 2;
            origin.Y = anim.getTexture().Height / 2;



            // Clearing both fields makes each init start with a full three-shot burst.
            nextBurstTimer = 0;
            burstBulletCount = 0;
        }

        public override Rectangle getClipRect()
        {
            // Fixed 423 × 168 collision box offset from pos, independent of the animation frame.
            rect.X = (int)pos.X - 213;
            rect.Y = (int)pos.Y - 111;
            rect.Width = 423;
            rect.Height = 168;


            return rect;
        }

        public override void shoot()
        {
            if (!isThere)
                return;

            if (bulletType == null)
                return;

            if (curshootSpeed == 0 && nextBurstTimer<=0)
            {


                // Trace: counts 1 and 2 fire normally. On the third shot the count resets to 0 and
                // nextBurstTimer becomes 2.0, but that shot still fires, so each burst is three
                // pairs.
                burstBulletCount++;
                if (burstBulletCount >= 3)
                {
                    nextBurstTimer = 2.0f;
                    burstBulletCount = 0;
                }


                tmpVec.X = pos.X - 170;
                tmpVec.Y = pos.Y + 30;

                mainGame.gameLoop.addBullet(bulletType, tmpVec, MathHelper.Pi / 2, null, this, false,0);

                tmpVec.X = pos.X + 170;
                mainGame.gameLoop.addBullet(bulletType, tmpVec, MathHelper.Pi / 2, null, this, false,0);
                curshootSpeed = bulletType.shootSpeed;
                bulletType.playSound();
            }
        }


        public override void update(float time)
        {
            base.update(time);
            anim.update(time);


            if (nextBurstTimer > 0)
                nextBurstTimer -= time;
            
            //up:
            pos.Y -= currentLevelScollingSpeed*0.9f;
        }

        public override void dealDamage(float damage, CPlayer player)
        {
            // lastHealth makes the score equal the health removed: health 30 hit for 50 ends at 0
            // and adds 30, while a hit with pos.Y at 200 or less adds 0.
            float lastHealth = health;

            if (pos.Y>200)        // takes damage only once past y = 200
                health -= damage;


            if (health <= 0.0f)
            {

                // Clamping to 0 keeps the score difference from exceeding the health that was
                // left.
                health = 0;

                mainGame.gameLoop.reportEnemyDestroyed(this, player);
                mainGame.gameLoop.reportEnemyRemove(this);
            }

            if (player != null)
            {
                player.addScore(lastHealth - health);
            }
        }

        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector,null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);

            if (healthIndicator > 0)
            {
                mainGame.spriteBatch.End();

                mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);


                mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);

                mainGame.spriteBatch.End();
                mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
            }
        }

      
    }
}
