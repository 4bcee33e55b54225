/*
 * A destructible block enemy drawn from one texture centred on its position. init fetches the
 * texture from the game loop and centres the origin, and getClipRect and draw depend on both, so
 * init must run first. Hits count only below y = 200. A hit that leaves the block alive sets
 * healthIndicator to 0.5, which draw turns into an extra additive pass, and a kill is reported to
 * the game loop. indicateExplosion spawns pooled one-shot particle emitters and plays a sound.
 */
using System;
using Microsoft.Xna.Framework;
using DradeVia;
using Microsoft.Xna.Framework.Graphics;

namespace MACE
{
    public class CBlock2 : CEnemy
    {
        public Texture2D texture;

        public CBlock2(GameActivity mGame)
            : base(mGame)
        {
        }

        public override void indicateExplosion(Vector2 ppos)
        {
            // If the hotspot type has no explosion animation, nothing is spawned: no animation, no
            // glow and no sound.
            if (hotspot.type.explosionAnim == null)
                return;

            mainGame.gameLoop.tmpVector3.X = ppos.X - 20;
            mainGame.gameLoop.tmpVector3.Y = ppos.Y - 20;

            mainGame.gameLoop.tmpVector2.X = ppos.X + 20;
            mainGame.gameLoop.tmpVector2.Y = ppos.Y + 20;

            CParticleEmitter pEmitter = mainGame.gameLoop.getFreeParticleEmitter();
            // Random.Next(200, 300) yields 200 to 299, so the scale runs from 2.00 to 2.99; both
            // emitters share it, so the glow matches the animation size.
            float scaleVal = mainGame.random.Next(200, 300) / 100.0f;

            // The emitter pool can run dry, and a null emitter just drops that layer.
            if (pEmitter != null)
            {
                pEmitter.hookId = hotspot.type.hookId;
                pEmitter.init(hotspot.type.explosionAnim, ppos, ppos, Vector2.Zero, Vector2.Zero, scaleVal, scaleVal, 0.0f, 0, 0);
                pEmitter.blend = BlendState.AlphaBlend;
                pEmitter.dontFade = true;
                pEmitter.emitt(1);

                mainGame.gameLoop.particleEmitter.Add(pEmitter);
            }

            pEmitter = mainGame.gameLoop.getFreeParticleEmitter();
            if (pEmitter != null)
            {
                pEmitter.hookId = hotspot.type.hookId;
                pEmitter.init(mainGame.gameLoop.particleTextureGlow2, ppos, ppos, Vector2.Zero, Vector2.Zero, scaleVal, scaleVal, 0.5f, 0, 0);
                pEmitter.emitt(1);

                mainGame.gameLoop.particleEmitter.Add(pEmitter);
            }

            mainGame.gameLoop.playRandomExplosionSound();
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
            texture = mainGame.gameLoop.block2Texture;

            origin.X = texture.Width/2.0f;
            origin.Y = texture.Height / 2.0f; 
        }

        public override Rectangle getClipRect()
        {
            // Builds a box centred on pos: a 64x32 texture at (100, 300) gives (68, 284, 64, 32).
            rect.X = (int)(pos.X - texture.Width / 2.0f); 
            rect.Y = (int)(pos.Y - texture.Height / 2.0f);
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
            float lastHealth;

            lastHealth = health;

            // At or above y = 200 health stays unchanged, but the death check and indicator update
            // below still run.
            if (pos.Y > 200)
            {
                health -= damage;
            }

            if (health <= 0)
            {
                health = 0;
                healthIndicator = 0.0f;
                mainGame.gameLoop.reportEnemyDestroyed(this, player);
            }
            else
            {
                healthIndicator = 0.5f;
            }

            // The score equals the health actually removed: with 3 health and 5 damage, health
            // clamps to 0 and the player gets 3.
            if (player != null)
                player.addScore(lastHealth - health);
        }

        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            if (health > 0)
            {
                mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0.0f);

                if (healthIndicator > 0.0f)
                {
                    // Blend state is fixed for a whole batch, so the batch is ended and restarted
                    // with additive blend to brighten the hit block. It is then reopened with the
                    // default AlphaBlend Begin so the caller's later draws continue in it.
                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);

                    mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0.0f);

                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
                }
            }
        }

    }
}
