/*
 * Defines a static block enemy drawn with the block3 texture centred on its position. Its
 * explosion spawns two pooled particle emitters and plays an explosion sound. Damage only counts
 * below y = 200; a hit leaves a flag that makes draw add an additive-blend copy of the sprite.
 * init must run before getClipRect or draw, because both read the texture it assigns.
 */
using System;
using DradeVia;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MACE
{
	public class CBlock3 : CEnemy
	{
		public Texture2D texture;

		public CBlock3(GameActivity mGame) : base(mGame)
		{
		}

		public override void indicateExplosion(Vector2 ppos)
		{
			if (hotspot.type.explosionAnim == null)
			{
				return;
			}
			// Fills the game loop's shared scratch vectors with the corners of a 40 by 40 box
			// centred on the hit.
			mainGame.gameLoop.tmpVector3.X = ppos.X - 20f;
			mainGame.gameLoop.tmpVector3.Y = ppos.Y - 20f;
			mainGame.gameLoop.tmpVector2.X = ppos.X + 20f;
			mainGame.gameLoop.tmpVector2.Y = ppos.Y + 20f;
			CParticleEmitter freeParticleEmitter = mainGame.gameLoop.getFreeParticleEmitter();
			// Random scale from 2.00 to 2.99 (Next excludes 300), used for both effects.
			float scale = mainGame.random.Next(200, 300) / 100f;
			// An exhausted emitter pool returns null; that effect is skipped but the sound below
			// still plays.
			if (freeParticleEmitter != null)
			{
				freeParticleEmitter.hookId = hotspot.type.hookId;
				freeParticleEmitter.init(hotspot.type.explosionAnim, ppos, ppos, Vector2.Zero, Vector2.Zero, scale, scale, 0f, 0f, 0f);
				freeParticleEmitter.blend = BlendState.AlphaBlend;
				freeParticleEmitter.dontFade = true;
				freeParticleEmitter.emitt(1);
				mainGame.gameLoop.particleEmitter.Add(freeParticleEmitter);
			}
			freeParticleEmitter = mainGame.gameLoop.getFreeParticleEmitter();
			if (freeParticleEmitter != null)
			{
				freeParticleEmitter.hookId = hotspot.type.hookId;
				freeParticleEmitter.init(mainGame.gameLoop.particleTextureGlow2, ppos, ppos, Vector2.Zero, Vector2.Zero, scale, scale, 0.5f, 0f, 0f);
				freeParticleEmitter.emitt(1);
				mainGame.gameLoop.particleEmitter.Add(freeParticleEmitter);
			}
			mainGame.gameLoop.playRandomExplosionSound();
		}

		public override void init(CHotspot spot, int Index)
		{
			base.init(spot, Index);
			// Must precede the origin lines, which read the texture size; the centred origin makes
			// rotation pivot on the middle.
			texture = mainGame.gameLoop.block3Texture;
			origin.X = texture.Width / 2f;
			origin.Y = texture.Height / 2f;
		}

		public override Rectangle getClipRect()
		{
			// Centres the box on pos: a 64 by 48 texture at (300, 400) gives X 268, Y 376, size 64
			// by 48.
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
			// Captures health first so the score below equals the health really removed, never
			// more than was left.
			float oldHealth = health;
			// Hits while at or above y = 200 change nothing and score 0.
			if (pos.Y > 200f)
			{
				health -= damage;
			}
			if (health <= 0f)
			{
				// Clamps to zero so the score never exceeds the remaining health and draw stops
				// rendering the block.
				health = 0f;
				healthIndicator = 0f;
				mainGame.gameLoop.reportEnemyDestroyed(this, player);
			}
			else
			{
				healthIndicator = 0.5f;
			}
			if (player != null)
			{
				player.addScore(oldHealth - health);
			}
		}

		public override void draw(Vector2 tmpVector, Color defaultSceneColor)
		{
			// A destroyed block draws nothing at all.
			if (health > 0f)
			{
				mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1f, SpriteEffects.None, 0f);
				if (healthIndicator > 0f)
				{
					// The caller's batch must already be open; it is ended so the flash copy can
					// use additive blending, then reopened with the ortho matrix so later draws
					// keep working.
					mainGame.spriteBatch.End();
					mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
					mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1f, SpriteEffects.None, 0f);
					mainGame.spriteBatch.End();
					mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
				}
			}
		}
	}
}
