/*
 * A ground tower made of a fixed stand and a rotating turret, each from a shared game-loop
 * texture, with a short muzzle flash after firing. Firing is delegated to the base enemy, and
 * fireTime is set when the cooldown has just been reset. drawBeforeBullet paints the unrotated
 * stand under bullets, and draw adds the turret, hit flash and muzzle flash on top. When
 * destroyed, only the stand remains. init must run first so that the textures and origins exist.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using DradeVia;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;

namespace MACE
{
    public class CEnemyTower7 : CEnemy
    {

        /// <summary>
        /// Stand sprite, drawn centred on standOrigin.
        /// </summary>
        public Texture2D textureStand;
        public Texture2D texture;
        /// <summary>
        /// Centre of the stand texture, set in init.
        /// </summary>
        public Vector2 standOrigin;
        /// <summary>
        /// Seconds of muzzle flash left; set on firing and counted down in update.
        /// </summary>
        public float fireTime;
  
        public CEnemyTower7(GameActivity mGame)
            : base(mGame)
        {
            standOrigin = new Vector2();
           
            score = 30;
            fireTime = 0;
        }

        /// <summary>
        /// Explosion effects are handled by the game loop's shared tower routine.
        /// </summary>
        public override void indicateExplosion(Vector2 ppos)
        {
            mainGame.gameLoop.indicateTowerExplosion(this, ppos);
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
            texture = mainGame.gameLoop.tower7Texture;
            textureStand = mainGame.gameLoop.tower7StandTexture;
            origin.X = (float)texture.Width / 2;
            origin.Y = (float)texture.Height / 2;

            standOrigin.X = (float)textureStand.Width / 2;
            standOrigin.Y = (float)textureStand.Height / 2;
        }

        /// <summary>
        /// Hit area is the turret texture's size, centred on pos.
        /// </summary>
        public override Rectangle getClipRect()
        {
            rect.X = (int)(pos.X - (float)texture.Width / 2);
            rect.Y = (int)(pos.Y - (float)texture.Height / 2);
            rect.Width = texture.Width;
            rect.Height = texture.Height;
            return rect;
        }

        public override void shoot()
        {
            
            // A cooldown equal to the full shootSpeed right after base.shoot is treated as a sign
            // that a shot was just fired.
            base.shoot();
            if (curshootSpeed == bulletType.shootSpeed)
                fireTime = 0.1f;


                      
        }

        public override void update(float time)
        {
           
            base.update(time);
            // Can go negative; draw shows the flash only while it is positive.
            if (fireTime > 0) fireTime -= time;
        }

        public override void dealDamage(float damage,CPlayer player)
        {
            float prevHealth = health;

           
            // Damage counts only below Y 200; the score is the health removed, clamped at 0.
            if (pos.Y > 200)
            {
                health -= damage;
            }

            if (health <= 0)
            {
                health = 0;
                healthIndicator = 0;
                mainGame.gameLoop.reportEnemyDestroyed(this, player);
            }
            else
            {
                // Triggers the additive hit flash in draw.
                healthIndicator = 0.5f;
            }
            
            if (player != null)
            {
                player.addScore(prevHealth - health);
            }
        }

        /// <summary>
        /// The stand is drawn in this pass before bullets, unrotated, and only while alive, so
        /// bullets appear over it.
        /// </summary>
        public override void drawBeforeBullet(Vector2 tmpVector, Color defaultSceneColor)
        {
       
            if (health > 0)
            {
                mainGame.spriteBatch.Draw(textureStand, tmpVector, null, defaultSceneColor, 0, standOrigin, 1.0f, SpriteEffects.None, 0);
            }
        }

        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            
            
            if (health > 0)
            {
                // The turret is drawn rotated on top of the stand that was drawn earlier.
                mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);

                if (healthIndicator > 0)
                {
                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);

                    mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);

                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
                }

                // The muzzle flash uses its own texture and origin from the game loop, drawn
                // additively and rotated with the turret.
                if (fireTime > 0)
                {
                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
                  
                    mainGame.spriteBatch.Draw(mainGame.gameLoop.tower7FireTexture, tmpVector, null, defaultSceneColor, rotation, mainGame.gameLoop.tower7FireOrigin, 1.0f, SpriteEffects.None, 0);

                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
                }

            }
            else
            {
                // When destroyed, the stand is drawn here with the turret's rotation, since
                // drawBeforeBullet skips it.
                mainGame.spriteBatch.Draw(textureStand, tmpVector, null, defaultSceneColor, rotation, standOrigin, 1.0f, SpriteEffects.None, 0);
            }
        }
    }
}
