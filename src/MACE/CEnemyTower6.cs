/*
 * Defines a gun tower made of a fixed stand and a rotating turret that fires twin bullets from two
 * muzzle offsets. Shots come in bursts of three volleys separated by a two-second pause. shoot
 * starts the pause, update counts it down, and the inherited cooldown spaces volleys within a
 * burst. drawBeforeBullet puts the stand under bullets, draw puts the turret over them, and only
 * the stand is drawn once destroyed.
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
	public class CEnemyTower6 : CEnemy
	{
		public Texture2D textureStand;

		public Texture2D texture;

		public Vector2 standOrigin;

		/// <summary>
		/// Pause between bursts; shoot sets it and update decrements it by the frame time.
		/// </summary>
		public float nextBurstTimer;

		/// <summary>
		/// Volleys fired in the current burst, wrapped back to zero on the third.
		/// </summary>
		public int burstBulletCount;

		/// <summary>
		/// Muzzle offsets relative to the turret centre, rotated into world space in shoot.
		/// </summary>
		public Vector2 leftPos;

		public Vector2 rightPos;

		public CEnemyTower6(GameActivity mGame) : base(mGame)
		{
			InitializeInstanceFields();
		}

		public override void indicateExplosion(Vector2 ppos)
		{
			// Tower explosions are handled entirely by the game loop.
			mainGame.gameLoop.indicateTowerExplosion(this, ppos);
		}

		public override void init(CHotspot spot, int Index)
		{
			base.init(spot, Index);
			texture = mainGame.gameLoop.tower6Texture;
			textureStand = mainGame.gameLoop.tower6StandTexture;
			origin.X = texture.Width / 2f;
			origin.Y = texture.Height / 2f;
			standOrigin.X = textureStand.Width / 2f;
			standOrigin.Y = textureStand.Height / 2f;
			nextBurstTimer = 0f;
			burstBulletCount = 0;
		}

		public override Rectangle getClipRect()
		{
			// The clip box uses the stand texture's size, centred on pos.
			rect.X = (int)(pos.X - textureStand.Width / 2f);
			rect.Y = (int)(pos.Y - textureStand.Height / 2f);
			rect.Width = textureStand.Width;
			rect.Height = textureStand.Height;
			return rect;
		}

		public override void shoot()
		{
			if (bulletType == null)
			{
				return;
			}
			if (curshootSpeed == 0f && nextBurstTimer <= 0f)
			{
				// Count runs 1, 2, 3; the third volley still fires but starts the 2-second pause
				// and resets the count, giving three volleys per burst.
				burstBulletCount++;
				if (burstBulletCount >= 3)
				{
					nextBurstTimer = 2f;
					burstBulletCount = 0;
				}
				// Each offset is rotated by the turret rotation plus π/2, then added to pos; the
				// same angle is the bullet heading.
				MathHelperExtensions.rotateVector2(rotation + (float)Math.PI / 2f, leftPos, out tmpVec);
				tmpVec.X += pos.X;
				tmpVec.Y += pos.Y;
				mainGame.gameLoop.addBullet(bulletType, tmpVec, rotation + (float)Math.PI / 2f, null, this, false, 0f);
				MathHelperExtensions.rotateVector2(rotation + (float)Math.PI / 2f, rightPos, out tmpVec);
				tmpVec.X += pos.X;
				tmpVec.Y += pos.Y;
				mainGame.gameLoop.addBullet(bulletType, tmpVec, rotation + (float)Math.PI / 2f, null, this, false, 0f);
				curshootSpeed = bulletType.shootSpeed;
				bulletType.playSound();
			}
		}

		public override void update(float time)
		{
			base.update(time);
			// Only counts down while positive, so the timer can end slightly below zero, which
			// shoot accepts.
			if (nextBurstTimer > 0f)
			{
				nextBurstTimer -= time;
			}
		}

		public override void dealDamage(float damage, CPlayer player)
		{
			float oldHealth = health;
			// Damage applies only below y = 200; the player is scored by health actually lost.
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
				healthIndicator = 0.5f;
			}
			if (player != null)
			{
				player.addScore(oldHealth - health);
			}
		}

		public override void drawBeforeBullet(Vector2 tmpVector, Color defaultSceneColor)
		{
			if (health > 0f)
			{
				// Stand drawn unrotated so only the turret turns.
				mainGame.spriteBatch.Draw(textureStand, tmpVector, null, defaultSceneColor, 0f, standOrigin, 1f, SpriteEffects.None, 0f);
			}
		}

		public override void draw(Vector2 tmpVector, Color defaultSceneColor)
		{
			if (health > 0f)
			{
				mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1f, SpriteEffects.None, 0f);
				if (healthIndicator > 0f)
				{
					mainGame.spriteBatch.End();
					mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
					mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1f, SpriteEffects.None, 0f);
					mainGame.spriteBatch.End();
					mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
				}
			}
			else
			{
				// A destroyed tower leaves only its stand, drawn with the turret's last rotation.
				mainGame.spriteBatch.Draw(textureStand, tmpVector, null, defaultSceneColor, rotation, standOrigin, 1f, SpriteEffects.None, 0f);
			}
		}

		private void InitializeInstanceFields()
		{
			standOrigin = default(Vector2);
			// Score 30 is set at construction, before any init call.
			score = 30;
			nextBurstTimer = 0f;
			burstBulletCount = 0;
			// Muzzles sit 60 units along the local x axis and 22 units either side.
			leftPos = new Vector2(60f, -22f);
			rightPos = new Vector2(60f, 22f);
		}
	}
}
