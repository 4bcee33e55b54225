/*
 * An enemy drawn as the single shared block texture, centred on its position, which takes damage
 * only while pos.Y is over 200. A hit sets a short flash that draw renders as an extra additive
 * pass. indicateExplosion spawns up to two particle effects and plays an explosion sound. init
 * must run before getClipRect or draw, because it assigns the texture and the rotation origin.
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
    public class CBlock9 : CEnemy
    {
        public Texture2D texture;

        public CBlock9(GameActivity mGame)
            : base(mGame)
        {
        }

        /// <summary>
        /// Does nothing when the hotspot type has no explosion animation. Each of the two emitters
        /// comes from a pool and is skipped if none is free, but the sound plays either way.
        /// </summary>
        public override void indicateExplosion(Vector2 ppos)
        {
            if (hotspot.type.explosionAnim == null)
                return;

            mainGame.gameLoop.tmpVector3.X = ppos.X - 20;
            mainGame.gameLoop.tmpVector3.Y = ppos.Y - 20;
            mainGame.gameLoop.tmpVector2.X = ppos.X + 20;
            mainGame.gameLoop.tmpVector2.Y = ppos.Y + 20;

            CParticleEmitter em = mainGame.gameLoop.getFreeParticleEmitter();

            // Next(200, 300) / 100 gives a scale of about 2 to 3, used on both axes and by both
            // emitters.
            float scale = mainGame.random.Next(200, 300)/100.0f;

            if (em != null)
            {
                em.hookId = hotspot.type.hookId;
                em.init(hotspot.type.explosionAnim, ppos, ppos, Vector2.Zero, Vector2.Zero, scale, scale, 0, 0, 0);
                em.blend = BlendState.AlphaBlend;
                em.dontFade = true;
                em.emitt(1);

                mainGame.gameLoop.particleEmitter.Add(em);
            }

            em = mainGame.gameLoop.getFreeParticleEmitter();
            if (em != null)
            {
                em.hookId = hotspot.type.hookId;
                em.init(mainGame.gameLoop.particleTextureGlow2, ppos, ppos, Vector2.Zero, Vector2.Zero, scale, scale, 0.5f, 0, 0);
                em.emitt(1);

                mainGame.gameLoop.particleEmitter.Add(em);
            }

            mainGame.gameLoop.playRandomExplosionSound();
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);

            // An origin at the texture centre makes draw rotate about the middle and matches the
            // centred rectangle in getClipRect.
            texture = mainGame.gameLoop.block9Texture;

            origin.X = texture.Width/2f;
            origin.Y = texture.Height/2f;
        }

        public override Rectangle getClipRect()
        {
            rect.X = (int) (pos.X - texture.Width/2f);
            rect.Y = (int) (pos.Y - texture.Height/2f);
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

        /// <summary>
        /// Example: health 10 and damage 25 with pos.Y over 200 leave health at 0 and add 10 to the
        /// player's score, so only health actually removed is scored. At pos.Y 200 or less, health
        /// is unchanged and nothing is scored.
        /// </summary>
        public override void dealDamage(float damage, CPlayer player)
        {
            float orgHealth = health;

            if (pos.Y > 200)
                health -= damage;
            if (health <= 0)
            {
                health = 0;
                healthIndicator = 0;

                mainGame.gameLoop.reportEnemyDestroyed(this, player);
            }
            else
                healthIndicator = 0.5f;

            if (player != null)
                player.addScore(orgHealth - health);
        }

        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            // A destroyed block draws nothing.
            if (health > 0)
            {
                mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1f, SpriteEffects.None, 0);

                if (healthIndicator > 0)
                {
                    // Flash pass: ends the current batch, draws the texture again with additive
                    // blending, then begins a new batch with orthoMatrix. Drawing after this
                    // therefore continues in a batch set up that way.
                    mainGame.spriteBatch.End();

                    mainGame.spriteBatch.Begin(SpriteSortMode.Immediate, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
                    mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1, SpriteEffects.None, 0);
                    mainGame.spriteBatch.End();

                    mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
                }
            }
        }
    }
}
