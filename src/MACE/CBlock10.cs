/*
 * Defines a block enemy that keeps the inherited clip rectangle and draws no sprite of its own.
 * When it explodes it spawns a pooled explosion emitter and a glow emitter at the hit point, then
 * plays an explosion sound. Damage only lands once the block is below y = 200, and the player is
 * scored by the health actually removed.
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
	public class CBlock10 : CEnemy
	{
		public Texture2D texture;

		public CBlock10(GameActivity mGame) : base(mGame)
		{
		}

		/// <summary>
		/// Returns at once when the hotspot type has no explosion animation, so no emitter or sound
		/// is produced for such blocks.
		/// </summary>
		public override void indicateExplosion(Vector2 ppos)
		{
			if (hotspot.type.explosionAnim == null)
			{
				return;
			}
			// Writes a 40 by 40 box around the hit point into the game loop's shared scratch
			// vectors.
			mainGame.gameLoop.tmpVector3.X = ppos.X - 20f;
			mainGame.gameLoop.tmpVector3.Y = ppos.Y - 20f;
			mainGame.gameLoop.tmpVector2.X = ppos.X + 20f;
			mainGame.gameLoop.tmpVector2.Y = ppos.Y + 20f;
			CParticleEmitter freeParticleEmitter = mainGame.gameLoop.getFreeParticleEmitter();
			// Next(200, 300) yields 200 to 299, so scale is 2.00 to 2.99, and both emitters share
			// it.
			float scale = mainGame.random.Next(200, 300) / 100f;
			// The pool can run dry; each emitter is skipped on null independently, and the sound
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
		}

		/// <summary>
		/// Returns the inherited rect as it is, without recomputing it from the position.
		/// </summary>
		public override Rectangle getClipRect()
		{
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
			// Score is the health difference: with health 5 and damage 8, health becomes 0 and the
			// player gets 5.
			float oldHealth = health;
			// At or above y = 200 health is untouched, so the player scores 0.
			if (pos.Y > 200f)
			{
				health -= damage;
			}
			if (health <= 0f)
			{
				health = 0f;
				healthIndicator = 0f;
				mainGame.gameLoop.reportEnemyDestroyed(this, player);
			}
			else
			{
				// Nonzero healthIndicator marks a fresh hit that draw checks.
				healthIndicator = 0.5f;
			}
			if (player != null)
			{
				player.addScore(oldHealth - health);
			}
		}

		public override void draw(Vector2 tmpVector, Color defaultSceneColor)
		{
			if (health > 0f && healthIndicator > 0f)
			{
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
			}
		}
	}
}
