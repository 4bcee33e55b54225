/*
 * Defines an animated enemy that drifts upward by the level scroll speed each update and fires
 * single bullets aimed at the nearest player whenever its shot cooldown is zero. The anim field
 * has to be assigned before init, because init and getClipRect read its current frame texture.
 * While healthIndicator is positive, draw overlays an additive copy.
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
	public class CEnemy1 : CEnemy
	{
		public CAnimObject anim;

		public CEnemy1(GameActivity mGame) : base(mGame)
		{
		}

		public override void init(CHotspot spot, int Index)
		{
			base.init(spot, Index);
			// Reads the current animation frame, so anim must not be null here.
			origin.X = anim.getTexture().Width / 2f;
			origin.Y = anim.getTexture().Height / 2f;
		}

		public override Rectangle getClipRect()
		{
			rect.X = (int)(pos.X - anim.getTexture().Width / 2f);
			rect.Y = (int)(pos.Y - anim.getTexture().Height / 2f);
			rect.Width = mainGame.gameLoop.enemy1Anim.getTexture().Width;
			rect.Height = mainGame.gameLoop.enemy1Anim.getTexture().Height;
			return rect;
		}

		public override void shoot()
		{
			if (!isThere || bulletType == null)
			{
				return;
			}
			// Fires only when the inherited cooldown is exactly zero; it is reset to the bullet's
			// shootSpeed after firing.
			if (curshootSpeed == 0f)
			{
				// Aims at the nearest player: a target straight below, offset (0, 100), gives
				// Atan2(100, 0) = π/2.
				Vector2Extensions.Sub(mainGame.gameLoop.getNearestPlayer(pos).pos, pos, out tmpVec);
				float angle = (float)Math.Atan2(tmpVec.Y, tmpVec.X);
				mainGame.gameLoop.addBullet(bulletType, pos, angle, null, this, false, 0f);
				curshootSpeed = bulletType.shootSpeed;
				bulletType.playSound();
			}
		}

		public override void update(float time)
		{
			base.update(time);
			if (!isThere)
			{
				return;
			}
			anim.update(time);
			// Moves by the scroll speed per call, not scaled by time.
			pos.Y -= currentLevelScollingSpeed;
		}

		public override void dealDamage(float damage, CPlayer player)
		{
			base.dealDamage(damage, player);
		}

		public override void draw(Vector2 tmpVector, Color defaultSceneColor)
		{
			// Draws every frame without checking health.
			mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1f, SpriteEffects.None, 0f);
			if (healthIndicator > 0f)
			{
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
				mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1f, SpriteEffects.None, 0f);
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
			}
		}
	}
}
