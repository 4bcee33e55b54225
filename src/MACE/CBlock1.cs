/*
 * Destructible block enemy drawn with the shared block1Texture, centered on its position. It takes
 * damage only below Y 200 and awards the hitting player score equal to the health it actually
 * lost. It reports itself destroyed when health reaches zero. While healthIndicator is positive,
 * draw adds an additive-blend copy as a hit flash. indicateExplosion spawns an explosion animation
 * and a glow emitter and plays a random explosion sound.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


using DradeVia;

namespace MACE
{
    public class CBlock1 : CEnemy
    {
        public Texture2D texture;

        public CBlock1(GameActivity mGame)
            : base(mGame)
        {

        }

        public override void indicateExplosion(Vector2 ppos)
        {
            // Without an explosion animation on the formation type, neither particles nor sound
            // are produced.
            if (hotspot.type.explosionAnim == null)
            {
                return;
            }

            mainGame.gameLoop.tmpVector3.X = ppos.X - 20.0f;
            mainGame.gameLoop.tmpVector3.Y = ppos.Y - 20.0f;

            mainGame.gameLoop.tmpVector2.X = ppos.X + 20.0f;
            mainGame.gameLoop.tmpVector2.Y = ppos.Y + 20.0f;


            CParticleEmitter emitter = mainGame.gameLoop.getFreeParticleEmitter();


            // Next(200, 300) yields 200 to 299, so both emitters share a scale from 2.00 to 2.99.
            float scale = mainGame.random.Next(200, 300) / 100.0f;

            // getFreeParticleEmitter can return null, and each emitter is then skipped on its own.
            if (emitter != null)
            {
                emitter.hookId = hotspot.type.hookId;
                emitter.init(hotspot.type.explosionAnim, ppos, ppos, Vector2.Zero, Vector2.Zero, scale, scale, 0.0f, 0.0f, 0.0f);
                emitter.blend = BlendState.AlphaBlend;
                emitter.dontFade = true;

                emitter.emitt(1);
                mainGame.gameLoop.particleEmitter.Add(emitter);
            }

            emitter = mainGame.gameLoop.getFreeParticleEmitter();

            if (emitter != null)
            {
                emitter.hookId = hotspot.type.hookId;
                emitter.init(mainGame.gameLoop.particleTextureGlow2, ppos, ppos, Vector2.Zero, Vector2.Zero, scale, scale, 0.5f, 0.0f, 0.0f);
                emitter.emitt(1);
                mainGame.gameLoop.particleEmitter.Add(emitter);
            }

            mainGame.gameLoop.playRandomExplosionSound();
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
            texture = mainGame.gameLoop.block1Texture;

            // The centered origin makes draw rotate about the texture center, matching the
            // centered rectangle in getClipRect.
            origin.X = texture.Width/2.0f;
            origin.Y = texture.Height/2.0f;


            
        }

        public override Rectangle getClipRect()
        {
            // Builds an axis-aligned box of texture size around pos that ignores rotation; a 64x32
            // texture at (100, 300) gives (68, 284, 64, 32).
            rect.X = (int)(pos.X - (texture.Width / 2.0f));
            rect.Y = (int)(pos.Y - (texture.Height / 2.0f));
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
            float oldHealth = health;

            // Hits at pos.Y of 200 or less leave health unchanged.
            if (pos.Y > 200.0f)
            {
                health -= damage;
            }

            if (health <= 0.0f)
            {
                health = 0.0f;
                healthIndicator = 0.0f;
                mainGame.gameLoop.reportEnemyDestroyed(this, player);       //health = 0.0f ist wichtig, da das enemy nach allen schüssen eines pro frames prüft, ob das enemy noch gültig ist
            }
            else
            {
                // Each surviving hit resets healthIndicator to 0.5, which triggers the flash in
                // draw.
                healthIndicator = 0.5f;
            }

            // Score is the health actually removed. A block with health 10 hit for 25 clamps to 0
            // and awards 10, and a hit at Y 200 or above awards 0.
            if (player != null)
            {
                player.addScore(oldHealth - health);
            }
        }

        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {

            if (health > 0.0f)
            {
                mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0.0f);

                if (healthIndicator > 0.0f)
                {
                    // The caller's batch must be open here. It is ended, the flash is drawn in an
                    // immediate additive batch, and a new batch restarts with only orthoMatrix.
                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(SpriteSortMode.Immediate, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
                    mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0.0f);
                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
                }
            }
        }
    }
}
