/*
 * An enemy block that uses one shared texture, takes damage only once it is below a set vertical
 * position, and shows an additive flash while hurt. When it explodes, it spawns two particle
 * layers and a sound. init fetches the texture from the game loop and centres the origin on it.
 * getClipRect and draw both read that texture, so init must run first. dealDamage sets
 * healthIndicator, and draw reads it to decide whether to draw the sprite a second time with
 * additive blending. shoot and update only defer to the base class.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using DradeVia;
namespace MACE
{
	public class CBlock6 : CEnemy
	{
		public CBlock6(GameActivity mGame) : base(mGame)
		{
		}
		public Texture2D texture;

        
        public override void indicateExplosion(Vector2 ppos)
        {
            // With no explosion animation on the hotspot type, the method returns before spawning
            // any particles or playing the sound.
            if (hotspot.type.explosionAnim == null) return;
            // Writes a 40-unit square around ppos into the game loop's shared temp vectors; for
            // example, ppos (100,300) gives corners (80,280) and (120,320).
            mainGame.gameLoop.tmpVector3.X = ppos.X - 20.0f;
            mainGame.gameLoop.tmpVector3.Y = ppos.Y - 20.0f;
            mainGame.gameLoop.tmpVector2.X = ppos.X + 20.0f;
            mainGame.gameLoop.tmpVector2.Y = ppos.Y + 20.0f;

            CParticleEmitter em = mainGame.gameLoop.getFreeParticleEmitter();
            // Next(200, 300) returns 200 to 299, so size is 2.00 to 2.99, and the same size is
            // used for both emitters.
            float size = mainGame.random.Next(200, 300) / 100.0f;
            // The pool can run out and return null; that layer is then skipped, and the other
            // layer and the sound still happen.
            if (em != null)
            {
                em.hookId = hotspot.type.hookId;
                em.init(hotspot.type.explosionAnim, ppos, ppos, Vector2.Zero, Vector2.Zero,
                    size, size,0, 0, 0 );
                em.blend = BlendState.AlphaBlend;
                em.dontFade = true;
                em.emitt(1);
                mainGame.gameLoop.particleEmitter.Add(em);

            }


            // The second emitter draws the game loop's glow texture at the same position and size.
            em = mainGame.gameLoop.getFreeParticleEmitter();
            if (em != null)
            {
                em.hookId = hotspot.type.hookId;
                em.init(mainGame.gameLoop.particleTextureGlow2,ppos, ppos, Vector2.Zero, Vector2.Zero,
                    size, size, 0.5f, 0, 0 );
                em.emitt(1);
                mainGame.gameLoop.particleEmitter.Add(em);
            }

            mainGame.gameLoop.playRandomExplosionSound();
        }       
        
        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
            texture = mainGame.gameLoop.block6Texture;
            // Centring the origin makes pos the sprite's centre, which matches the centred
            // rectangle built in getClipRect.
            origin.X = texture.Width / 2.0f;
            origin.Y = texture.Height / 2.0f;
        }
        
        
        public override Rectangle getClipRect()
        {
            // Centres the rectangle on pos; for example, a 64x64 texture at (100,300) gives X 68,
            // Y 268, 64 by 64.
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
            // The health before the hit is kept so the score reflects the health actually removed.
            // For example, health 10 hit for 25 goes to -15, is clamped to 0, and scores 10.
            float origHealth = health;


            // only if in the visible screen
            if (pos.Y > 200.0f)
                health -= damage;
            // Above Y 200 the health is unchanged. A living block then only gets its flash
            // re-armed, and the player scores 0.
            if (health <= 0.0f)
            {
                health = 0.0f;
                healthIndicator = 0.0f;
                mainGame.gameLoop.reportEnemyDestroyed(this, player);
            }
            else
                healthIndicator = 0.5f;

            if (player != null)
                player.addScore(origHealth - health);
        }
        
        
        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            
            // A destroyed block, with health clamped to 0, is not drawn at all.
            if (health > 0.0f)
            {
                mainGame.spriteBatch.Draw(
                    texture,
                    tmpVector,
                    null, defaultSceneColor, rotation,
                    origin,
                    1.0f, SpriteEffects.None, 0.0f);

                if (healthIndicator > 0.0f)
                {
                    // Ends the caller's batch, redraws the sprite additively to brighten it, then
                    // restarts a batch with the ortho matrix. This needs a batch already open on
                    // entry.
                    mainGame.spriteBatch.End();
					mainGame.spriteBatch.Begin(
						SpriteSortMode.BackToFront,
						GameActivity.BlendState_Add, GameActivity.orthoMatrix);
                    mainGame.spriteBatch.Draw(
                        texture,
                        tmpVector,
                        null, defaultSceneColor, rotation,
                        origin,
                        1.0f, SpriteEffects.None, 0.0f);
                    mainGame.spriteBatch.End();
					mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);

                }
            }
        }
	}
}
