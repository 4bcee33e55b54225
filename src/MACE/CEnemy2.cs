/*
 * An animated enemy that scrolls with the level and fires five-shot fan bursts at the nearest
 * player. shoot fires one bullet each time the per-shot cooldown reaches zero, using angles
 * computed on the first shot of the burst, and after the fifth shot it pauses for a burst timer
 * that update counts down. init needs anim to be assigned beforehand, because it reads the
 * animation's texture to centre the origin.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DradeVia;

namespace MACE
{
    public class CEnemy2 : CEnemy
    {
        /// <summary>
        /// Must be assigned before init, which reads its texture for the origin.
        /// </summary>
        public CAnimObject anim;
        /// <summary>
        /// Pause before the next burst can start; counted down by update.
        /// </summary>
        public float nextBurstTimer;
        /// <summary>
        /// Shots fired so far in the current burst, from 0 to 4 between calls.
        /// </summary>
        public int burstBulletCount;
        /// <summary>
        /// Fan angles in radians, computed once at the start of each burst.
        /// </summary>
        public float shotrotation1,shotrotation2,shotrotation3,shotrotation4,shotrotation5;
        public CEnemy2(GameActivity mGame)
            : base(mGame)
        {
           
            score = 20;
            nextBurstTimer = 0;
            burstBulletCount = 0;
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
            origin.X = (float)anim.getTexture().Width / 2;
            origin.Y = (float)anim.getTexture().Height / 2;
        }

        public override Rectangle getClipRect()
        {
            rect.X = (int)pos.X - 70;
            rect.Y = (int)pos.Y - 20;
            rect.Width = 141;
            rect.Height = 107;
            return rect;
        }

        public override void shoot()
        {
            if (!isThere) return;
            if (bulletType == null) return;
            // Both the per-shot cooldown and the pause between bursts must have run out.
            if (curshootSpeed == 0 && nextBurstTimer<=0)
            {
                if (burstBulletCount == 0)
                {
                    // Aiming happens only on the first shot, so the rest of the fan keeps the
                    // initial direction even if the player moves.
                    tmpVec = mainGame.gameLoop.getNearestPlayer(pos).pos - pos;
                    shotrotation1 = (float)Math.Atan2(tmpVec.Y, tmpVec.X);
                    // Subtracting a negative angle adds it, so the shots go out at 0, -5, +5, -10
                    // and +10 degrees from the aim.
                    shotrotation2 = shotrotation1 - MathHelper.ToRadians(5);
                    shotrotation3 = shotrotation1 - MathHelper.ToRadians(-5);
                    shotrotation4 = shotrotation1 - MathHelper.ToRadians(10);
                    shotrotation5 = shotrotation1 - MathHelper.ToRadians(-10);
                }
                burstBulletCount++;

                switch (burstBulletCount)
                {
                    case 1:
                         mainGame.gameLoop.addBullet(bulletType, pos, shotrotation1, null, this, false, 0);
                         break;
                    case 2:
                        mainGame.gameLoop.addBullet(bulletType, pos,shotrotation2, null, this, false, 0);
                        break;
                    case 3:
                        mainGame.gameLoop.addBullet(bulletType, pos,shotrotation3, null, this, false, 0);
                        break;
                    case 4:
                        mainGame.gameLoop.addBullet(bulletType, pos,shotrotation4, null, this, false, 0);
                        break;
                    case 5:
                        mainGame.gameLoop.addBullet(bulletType, pos, shotrotation5, null, this, false, 0);
                        break;
                }
                // The fifth shot ends the burst.
                if (burstBulletCount >= 5)
                {
                    // Resets the burst and starts a pause of 2 in the units of time passed to
                    // update.
                    nextBurstTimer = 2;
                    burstBulletCount = 0;
                }

                // The per-shot cooldown also spaces the five shots within a burst.
                curshootSpeed = bulletType.shootSpeed;
                
                bulletType.playSound();
            }
        }

        public override void update(float time)
        {
            base.update(time);
            // The timer can go below zero, which still counts as finished for shoot.
            if (nextBurstTimer > 0) nextBurstTimer -= time;
            anim.update(time);
            // Subtracts the full level scrolling speed from Y once per update, not scaled by time.
            pos.Y -= currentLevelScollingSpeed;
        }

        public override void dealDamage(float damage, CPlayer player)
        {
            base.dealDamage(damage,player);
        }

        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            
            // Unlike the block and towers, this draws regardless of health.
            mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);
            // The hit flash redraws the frame additively in its own batch, then restores the ortho
            // batch.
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
