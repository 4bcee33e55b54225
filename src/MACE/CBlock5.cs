/*
 * An enemy block drawn from the shared block5 texture, which takes damage only below a fixed
 * height and plays an explosion on destruction. init must run before getClipRect or draw, because
 * both read the texture and origin it sets. dealDamage reports the kill to the game loop and
 * credits the player with the health it removed. draw shows nothing once health reaches zero, and
 * it briefly redraws the sprite additively after a surviving hit.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using DradeVia;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;

namespace MACE
{
    public class CBlock5 : CEnemy
    {
        public Texture2D texture;

        public CBlock5(GameActivity mGame)
            : base(mGame)
        {
         
        }

        /// <summary>
        /// Without an explosion animation on the hotspot type, nothing is spawned and no sound
        /// plays.
        /// </summary>
        public override void indicateExplosion(Vector2 ppos)
        {
            if (hotspot.type.explosionAnim == null) return;

            mainGame.gameLoop.tmpVector3.X = ppos.X - 20;
            mainGame.gameLoop.tmpVector3.Y = ppos.Y - 20;
            mainGame.gameLoop.tmpVector2.X = ppos.X + 20;
            mainGame.gameLoop.tmpVector2.Y = ppos.Y + 20;


            CParticleEmitter pe = mainGame.gameLoop.getFreeParticleEmitter();
            // Next(200, 300) excludes 300, so both emitters get one random scale from 2.00 to
            // 2.99.
            float size = mainGame.random.Next(200, 300)/100f;
            if (pe != null)
            {
                pe.hookId = hotspot.type.hookId;
                // The animated explosion is alpha-blended and has dontFade set, so it shows its
                // own frames instead of fading out.
                pe.init(hotspot.type.explosionAnim, ppos, ppos, Vector2.Zero, Vector2.Zero, size, size, 0, 0, 0);
                pe.blend = BlendState.AlphaBlend;
                pe.dontFade = true;
                pe.emitt(1);
                mainGame.gameLoop.particleEmitter.Add(pe);

            }

            // The second emitter adds a glow with the same scale on top of the explosion; either
            // emitter is skipped if the pool has none free.
            pe = mainGame.gameLoop.getFreeParticleEmitter();
            if (pe != null)
            {
                pe.hookId = hotspot.type.hookId;
                pe.init(mainGame.gameLoop.particleTextureGlow2, ppos, ppos, Vector2.Zero, Vector2.Zero, size, size, 0.5f, 0, 0);
                pe.emitt(1);
                mainGame.gameLoop.particleEmitter.Add(pe);

            }
          

            mainGame.gameLoop.playRandomExplosionSound();
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
            texture = mainGame.gameLoop.block5Texture;
            origin.X = (float)texture.Width / 2;
            origin.Y = (float)texture.Height / 2;
        }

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

            base.shoot();
           
        }

        public override void update(float time)
        {
            
            base.update(time);
            
       
        }

        public override void dealDamage(float damage, CPlayer player)
        {
            float prevHealth = health;

            // Hits at Y of 200 or less are ignored, so health is unchanged and the score gained is
            // zero.
            if (pos.Y > 200)
            {
                health -= damage;
            }
            
            // Health is clamped at 0, so the score counts only the health that was left: 5 health
            // hit for 8 goes to 0 and scores 5.
            if (health <= 0)
            {
                health = 0;
                healthIndicator = 0;
                mainGame.gameLoop.reportEnemyDestroyed(this, player);
            }
            else
            {
                // Sets the flash timer that draw checks in order to add the additive highlight.
                healthIndicator = 0.5f;
            }

            if (player != null)
            {
                player.addScore(prevHealth - health);
            }
        }
        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {

          
            if (health > 0)
            {
                mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);

                if (healthIndicator > 0)
                {
                    // The batch is ended and restarted with additive blending to draw the flash,
                    // then restored to the default ortho batch for the sprites that follow.
                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);

                    mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);

                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
                }

            }
        }
    }
}
