/*
 * An animated enemy that drifts with the level scroll and fires in bursts. Each shot sends a pair
 * of bullets, three shots make a burst, and a two-second pause follows. The anim field must be set
 * before init, which reads the current frame size for the rotation origin, and update advances the
 * animation each frame. When health reaches 0, it reports itself both destroyed and for removal.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using DradeVia;

namespace MACE
{
    public class CEnemy7 : CEnemy
    {
        public CAnimObject anim;
        public float nextBurstTimer = 0;

        public int burstBulletCount = 0;

        public CEnemy7(GameActivity mGame)
            : base(mGame)
        {
            score = 55;
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);

            origin.X = anim.getTexture().Width/2f;
            origin.Y = anim.getTexture().Height/2f;

            // Clears burst state so a reused enemy starts with a full burst.
            nextBurstTimer = 0;
            burstBulletCount = 0;
        }

        /// <summary>
        /// Fixed hit box of 381 by 185, reaching from 191 left of pos and 60 above it to 125 below.
        /// </summary>
        public override Rectangle getClipRect()
        {
            rect.X = (int) pos.X - 191;
            rect.Y = (int) pos.Y - 60;
            rect.Width = 381;
            rect.Height = 185;

            return rect;
        }

        public override void shoot()
        {
            if (!isThere)
                return;

            if (bulletType == null)
                return;

            // A shot waits for curshootSpeed to return to 0 after being set to
            // bulletType.shootSpeed, and for any burst pause to end. The third shot raises
            // burstBulletCount to 3 and still fires, then starts the 2 s pause and resets the
            // count.
            if (curshootSpeed == 0 && nextBurstTimer <= 0)
            {
                burstBulletCount++;
                if (burstBulletCount >= 3)
                {
                    nextBurstTimer = 2;
                    burstBulletCount = 0;
                }

                // Bullets leave 130 to either side of pos and 120 below it, both at angle π/2.
                tmpVec.X = pos.X - 130;
                tmpVec.Y = pos.Y + 120;
                mainGame.gameLoop.addBullet(bulletType, tmpVec, (float) (Math.PI/2), null, this, false, 0);

                tmpVec.X = pos.X + 130;
                mainGame.gameLoop.addBullet(bulletType, tmpVec, (float) (Math.PI/2), null, this, false, 0);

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

            // Not scaled by time: moves by 0.9 of the level scroll speed each update.
            pos.Y -= currentLevelScollingSpeed*0.9f;
        }

        public override void dealDamage(float damage, CPlayer player)
        {
            float orgHealth = health;

            // Damage lands only while pos.Y is over 200. Score is the health actually removed, so
            // overkill adds nothing.
            if (pos.Y > 200)
                health -= damage;

            if (health <= 0)
            {
                health = 0;

                mainGame.gameLoop.reportEnemyDestroyed(this, player);
                mainGame.gameLoop.reportEnemyRemove(this);
            }
            else
                healthIndicator = 0.1f;
            
            if (player != null)
                player.addScore(orgHealth - health);
        }

        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1f, SpriteEffects.None, 0);

            if (healthIndicator > 0)
            {
                mainGame.spriteBatch.End();

                mainGame.spriteBatch.Begin(SpriteSortMode.Immediate, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
                mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1, SpriteEffects.None,
                                          0);
                mainGame.spriteBatch.End();

                mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
            }
        }
    }
}
