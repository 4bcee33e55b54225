/*
 * Enemy drawn from the game loop's shared block8Texture that loses health only once its Y position
 * exceeds 200. init must run before getClipRect or draw, because it assigns the texture they read.
 * When hit, indicateExplosion takes two free emitters from the game loop, one for the hotspot
 * type's explosion animation and one glow, gives both the same random scale and adds them to the
 * loop's emitter list.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

using DradeVia;

namespace MACE
{
    public class CBlock8 : CEnemy
    {
        public Texture2D texture;

        public CBlock8(GameActivity mGame) : base(mGame)
        {
        }

        public override void indicateExplosion(Vector2 ppos)
        {

            // Without an explosion animation on the hotspot type, neither particles nor sound are
            // produced.
            if (hotspot.type.explosionAnim == null)
                return;

            mainGame.gameLoop.tmpVector3.X = ppos.X - 20;
            mainGame.gameLoop.tmpVector3.Y = ppos.Y - 20;
            mainGame.gameLoop.tmpVector2.X = ppos.X + 20;
            mainGame.gameLoop.tmpVector2.Y = ppos.Y + 20;

            CParticleEmitter part = mainGame.gameLoop.getFreeParticleEmitter();
            // Random.Next(200, 300) returns 200 to 299, so scale runs from 2.0 to 2.99; a draw of
            // 250 gives 2.5 for both emitters.
            float scale = ((float)mainGame.random.Next(200, 300)) / 100;
            // getFreeParticleEmitter can return null, and each emitter is skipped on its own in
            // that case.
            if (part != null)
            {
                part.hookId = hotspot.type.hookId;
                // Both position bounds are the hit point, velocities are zero and max lifetime is
                // 0; the animation overload keeps anim, so emitt builds a new CAnimObject from it
                // for the particle.
                part.init(hotspot.type.explosionAnim, ppos, ppos, Vector2.Zero, Vector2.Zero, scale, scale, 0, 0, 0);
                // init sets blend back to additive and dontFade to false, so these overrides only
                // take effect because they come after it.
                part.blend = BlendState.AlphaBlend;
                part.dontFade = true;
                // init sets lastEmitt to deltaEmitt, here 0, so the time check passes and the
                // particle is emitted at once.
                part.emitt(1);
                mainGame.gameLoop.particleEmitter.Add(part);
            }

            part = mainGame.gameLoop.getFreeParticleEmitter();
            if (part != null)
            {
                part.hookId = hotspot.type.hookId;
                // The glow keeps init's additive blend and fades out over its 0.5 max lifetime.
                part.init(mainGame.gameLoop.particleTextureGlow2, ppos, ppos, Vector2.Zero, Vector2.Zero, scale, scale, 0.5f, 0, 0);
                part.emitt(1);
                mainGame.gameLoop.particleEmitter.Add(part);
            }
            mainGame.gameLoop.playRandomExplosionSound();
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);

            texture = mainGame.gameLoop.block8Texture;

            // Centre origin: a 64x64 texture gives (32, 32), so pos marks the block's centre.
            origin.X = texture.Width / 2f;
            origin.Y = texture.Height / 2f;
        }

        public override Rectangle getClipRect()
        {
            // Box centred on pos: pos (100, 300) with a 64x64 texture gives X 68, Y 268, Width 64,
            // Height 64.
            rect.X = (int)(pos.X - texture.Width / 2f);
            rect.Y = (int)(pos.Y - texture.Height / 2f);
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
            float old = health;
            // At Y 200 or less, health stays unchanged, yet healthIndicator is still set to 0.5
            // and the player is credited 0 score.
            if (pos.Y > 200){
                health -= damage;
            }

            // Health is clamped at 0 before it is reported destroyed.
            if (health <= 0)
            {
                health = 0;
                healthIndicator = 0;
                mainGame.gameLoop.reportEnemyDestroyed(this, player);
            }
            else
                healthIndicator = 0.5f;

            // Score is the health removed after clamping: health 5 hit for 20 goes to -15, is
            // clamped to 0, and scores 5.
            if (player != null)
                player.addScore(old - health);
        }

        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            // Nothing is drawn once health is 0.
            if (health > 0)
            {
                mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1, SpriteEffects.None, 0);
                // Flash pass: the batch is ended and restarted with GameActivity.BlendState_Add
                // for a second draw, then begun again with only the ortho matrix so later draws
                // continue in the caller's batch.
                if (healthIndicator > 0)
                {
                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
                    mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1, SpriteEffects.None, 0);
                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
                }
            }
        }
    }
}
