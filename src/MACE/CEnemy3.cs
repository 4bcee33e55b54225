/*
 * An animated enemy that moves at 0.8 of the level scrolling speed and, on each cooldown, fires
 * one bullet at the nearest player and two in random directions. It detects bullet overlap itself
 * and applies damage scaled by frame time. It can die only below Y 700: a lethal hit higher up
 * leaves it at 1 health. anim must be set before init reads its texture.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using DradeVia;

namespace MACE
{
    public class CEnemy3 : CEnemy
    {
        public CAnimObject anim;

        public CEnemy3(GameActivity mGame)
            : base(mGame)
        {
            score = 30;
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
            origin.X = (float)anim.getTexture().Width / 2;
            origin.Y = (float)anim.getTexture().Height / 2;
        }

        public override Rectangle getClipRect()
        {
            rect.X = (int)pos.X - 98;
            rect.Y = (int)pos.Y - 143;
            rect.Width = 196;
            rect.Height = 206;
            return rect;
        }

        public override void shoot()
        {
            if(!isThere) return;
            if (bulletType == null) return;
            // Each volley has three bullets, one aimed and two random, and they share one cooldown
            // and one sound.
            if (curshootSpeed == 0)
            {
                tmpVec=mainGame.gameLoop.getNearestPlayer(pos).pos - pos;
                float angle = (float)Math.Atan2(tmpVec.Y, tmpVec.X);
                mainGame.gameLoop.addBullet(bulletType, pos, angle, null, this, false, 0);
                // Next(360) yields whole degrees from 0 to 359, which are converted to radians.
                angle = MathHelper.ToRadians(mainGame.random.Next(360));
                mainGame.gameLoop.addBullet(bulletType, pos,angle, null, this, false, 0);
                angle = MathHelper.ToRadians(mainGame.random.Next(360));
                mainGame.gameLoop.addBullet(bulletType, pos, angle, null, this, false, 0);
                curshootSpeed = bulletType.shootSpeed;
                bulletType.playSound();
            }
        }

        public override void update(float time)
        {
            base.update(time);
            anim.update(time);
            pos.Y -= currentLevelScollingSpeed * 0.8f;

        }

        /// <summary>
        /// Returns true when the bullet's rectangle overlaps this enemy, applying bullet.damage
        /// times time: damage 10 at time 0.05 deals 0.5.
        /// </summary>
        public override bool bulletHitUpdate(CBullet bullet,float time)
        {
            // An enemy with no health reports no hits, so bullets pass through it.
            if (health <= 0) return false;

            if (bullet.getClipRect().Intersects(getClipRect()))
            {
                mainGame.gameLoop.indicateDamage(bullet, 0, 0, hotspot.type.hookId);
                dealDamage(bullet.damage * time,bullet.player);
                return true;
            }
            return false;
        }

        public override void dealDamage(float damage, CPlayer player)
        {
            float prevHealth = health;

            // Below Y 200 no damage is taken, as with the other enemies.
            if (pos.Y > 200)
            {
                health -= damage;
            }
            
            if (health <= 0)
            {
                
                health = 0;
                // Only below Y 700 does it die and get removed; higher up it is kept alive at 1
                // health. For example, 3 health at Y 400 hit for 5 ends at 1 and scores 2.
                if (pos.Y > 700)
                {
                    mainGame.gameLoop.reportEnemyDestroyed(this, player);
                    mainGame.gameLoop.reportEnemyRemove(this);
                }
                else
                {
                    health = 1;
                }
                
            }
            else
            {
                // Shorter flash than the towers' 0.5.
                healthIndicator = 0.1f;
            }

            // Health set back to 1 can exceed prevHealth; that takes no score away.
            if (player != null)
            {
                player.addScore(Math.Max(0, prevHealth - health));
            }
            
        }

        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            
            // Always drawn; the flash is an extra additive pass in its own batch.
            mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);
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
