/*
 * Defines a static block enemy identical in behaviour to the block3 variant but using the block4
 * texture. init centres the origin on that texture, and getClipRect and draw rely on it having
 * run. A hit below y = 200 lowers health, credits the player with the amount lost and raises a
 * flash flag. draw renders the sprite plus an additive-blend copy while that flag is set.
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
	public class CBlock4 : CEnemy
	{
		public Texture2D texture;

		public CBlock4(GameActivity mGame) : base(mGame)
		{
		}

		public override void indicateExplosion(Vector2 ppos)
		{
			if (hotspot.type.explosionAnim == null)
			{
				return;
			}
			// The 40 by 40 box corners go into shared scratch vectors on the game loop.
			mainGame.gameLoop.tmpVector3.X = ppos.X - 20f;
			mainGame.gameLoop.tmpVector3.Y = ppos.Y - 20f;
			mainGame.gameLoop.tmpVector2.X = ppos.X + 20f;
			mainGame.gameLoop.tmpVector2.Y = ppos.Y + 20f;
			CParticleEmitter freeParticleEmitter = mainGame.gameLoop.getFreeParticleEmitter();
			// Integer 200 to 299 divided by 100 gives one scale between 2.00 and 2.99 for both
			// emitters.
			float scale = mainGame.random.Next(200, 300) / 100f;
			// Null means no free emitter; the explosion animation is skipped, but the glow attempt
			// and sound still follow.
			if (freeParticleEmitter != null)
			{
				freeParticleEmitter.hookId = hotspot.type.hookId;
				freeParticleEmitter.init(hotspot.type.explosionAnim, ppos, ppos, Vector2.Zero, Vector2.Zero, scale, scale, 0f, 0f, 0f);
				// The animated explosion uses alpha blending and dontFade, while the glow emitter
				// keeps its defaults.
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
			// The texture has to be set before origin and clip rect math, which divide its
			// dimensions by two.
			texture = mainGame.gameLoop.block4Texture;
			origin.X = texture.Width / 2f;
			origin.Y = texture.Height / 2f;
		}

		public override Rectangle getClipRect()
		{
			// For a 32 by 32 texture at pos (100, 250) the rect is X 84, Y 234, 32 by 32.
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
			// The score paid out is old minus new health, so overkill damage is not rewarded.
			float oldHealth = health;
			// Blocks are immune until they pass y = 200.
			if (pos.Y > 200f)
			{
				health -= damage;
			}
			if (health <= 0f)
			{
				// Zeroing health and the flash flag stops draw, and the game loop is told which
				// player destroyed the block.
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
			if (health > 0f)
			{
				// Draws the sprite centred via origin, at scale 1 with the current rotation.
				mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1f, SpriteEffects.None, 0f);
				if (healthIndicator > 0f)
				{
					// Switches the open batch to additive blending for one extra copy, then
					// restores the ortho batch the caller expects.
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
