/*
 * A twin-barrel tower with a fixed stand and a rotating turret. It fires two parallel bullets from
 * offsets that are rotated with the turret, then shows a short muzzle flash. The stand is drawn
 * before bullets while the tower is alive, and again as the only sprite once it is destroyed.
 * Damage counts only below Y 200, and the kill and score go to the game loop and the player. init
 * must run before getClipRect or draw, because they read the textures it assigns.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using DradeVia;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;

namespace MACE
{
    public class CEnemyTower8 : CEnemy
    {

        public Texture2D textureStand;
        public Texture2D texture;
        public Vector2 standOrigin;
        /// <summary>
        /// Barrel offsets in the turret's local space: 60 forward and 22 to either side.
        /// </summary>
        public Vector2 leftPos;
        public Vector2 rightPos;
        /// <summary>
        /// Seconds of muzzle flash left after a volley.
        /// </summary>
        public float fireTime;
  
        public CEnemyTower8(GameActivity mGame)
            : base(mGame)
        {
            standOrigin = new Vector2();
            score = 30;
            leftPos = new Vector2(60, -22);
            rightPos = new Vector2(60, 22);
            fireTime = 0;
        }

        public override void indicateExplosion(Vector2 ppos)
        {
            mainGame.gameLoop.indicateTowerExplosion(this, ppos);
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
            texture = mainGame.gameLoop.tower8Texture;
            textureStand = mainGame.gameLoop.tower8StandTexture;
            origin.X = (float)texture.Width / 2;
            origin.Y = (float)texture.Height / 2;

            standOrigin.X = (float)textureStand.Width / 2;
            standOrigin.Y = (float)textureStand.Height / 2;
        }

        /// <summary>
        /// The hit area uses the stand texture's size rather than the turret's.
        /// </summary>
        public override Rectangle getClipRect()
        {
            rect.X = (int)(pos.X - (float)textureStand.Width / 2);
            rect.Y = (int)(pos.Y - (float)textureStand.Height / 2);
            rect.Width = textureStand.Width;
            rect.Height = textureStand.Height;
            return rect;
        }

        public override void shoot()
        {
            // With no bullet type the tower never fires, and fireTime stays at 0.
            if (bulletType == null) return;
            if (curshootSpeed == 0)
            {
                
                // The offset is rotated by the same angle the bullets travel, then moved to pos,
                // so each muzzle follows the turret.
                MathHelperExtensions.rotateVector2(rotation + (float)Math.PI / 2, leftPos, out tmpVec);
                tmpVec.X += pos.X;
                tmpVec.Y += pos.Y;
                mainGame.gameLoop.addBullet(bulletType, tmpVec, rotation + (float)Math.PI / 2, null, this, false, 0);
                
                MathHelperExtensions.rotateVector2(rotation + (float)Math.PI / 2, rightPos, out tmpVec);
                tmpVec.X += pos.X;
                tmpVec.Y += pos.Y;
                mainGame.gameLoop.addBullet(bulletType, tmpVec, rotation + (float)Math.PI / 2, null, this, false, 0);


                // Both bullets share one cooldown, sound and flash.
                curshootSpeed = bulletType.shootSpeed;
                bulletType.playSound();
                fireTime = 0.1f;

            }
        }

        public override void update(float time)
        {
            base.update(time);
            // Counts down the flash; draw ignores any value of zero or below.
            if (fireTime > 0) fireTime -= time;
        }

        public override void dealDamage(float damage,CPlayer player)
        {
            float prevHealth = health;

            // Hits at Y of 200 or less leave health unchanged and score nothing.
            if (pos.Y > 200)
            {
                health -= damage;
            }
            
            // Overkill is clamped: 4 health hit for 10 gives health 0 and a score of 4.
            if (health <= 0)
            {
                health = 0;
                healthIndicator = 0;
                mainGame.gameLoop.reportEnemyDestroyed(this, player);
            }
            else
            {
                healthIndicator = 0.5f;
            }

            if (player != null)
            {
                player.addScore(prevHealth - health);
            }
        }

        public override void drawBeforeBullet(Vector2 tmpVector, Color defaultSceneColor)
        {
        
            // Stand under bullets, unrotated, and only while alive.
            if (health > 0)
            {
                mainGame.spriteBatch.Draw(textureStand, tmpVector, null, defaultSceneColor, 0, standOrigin, 1.0f, SpriteEffects.None, 0);
            }

        }
        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            
            
            if (health > 0)
            {
                // The turret sprite rotates around its centre over the stand.
                mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);

                if (healthIndicator > 0)
                {
                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);

                    mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);

                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
                }

                // The muzzle flash is drawn additively with the tower8 fire texture and origin, in
                // a separate batch.
                if (fireTime > 0)
                {
                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
                  
                    mainGame.spriteBatch.Draw(mainGame.gameLoop.tower8FireTexture, tmpVector, null, defaultSceneColor, rotation, mainGame.gameLoop.tower8FireOrigin, 1.0f, SpriteEffects.None, 0);

                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
                }

            }
            else
            {
                // When destroyed, only the stand is drawn, unrotated as while alive.
                mainGame.spriteBatch.Draw(textureStand, tmpVector, null, defaultSceneColor, 0, standOrigin, 1.0f, SpriteEffects.None, 0);
            }
        }
       

    
    }
}
