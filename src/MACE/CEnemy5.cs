using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DradeVia;

namespace MACE
{
	/// <summary>
	/// Large enemy that fires two angled bullets from its eye positions and uses a rotated polygon
	/// for hit tests.
	/// </summary>
	public class CEnemy5 : CEnemy
	{
		public CAnimObject anim;	// the animation of the enemy. read from collada file
		public Vector2 leftEye;		// left bullet shooting position
		public Vector2 rightEye;	// right bullet shooting position
		public CVertices2D boundingBox;
		public CVertices2D outBoundingBox;


		public CEnemy5(GameActivity mGame) : base(mGame)
		{
			score = 50;
			health = 200.0f;
			// Eye offsets are relative to the centre and are rotated with the enemy before use.
			leftEye.X = 160.0f;
			leftEye.Y = -33.0f;
			rightEye.X = 160.0f;
			rightEye.Y = 33.0f;
			boundingBox = new CVertices2D(4);
			outBoundingBox = new CVertices2D(4);
		}
	
		// this is called to activate the enemy
		public override void init(CHotspot spot,int Index)
		{
			// set the center of the enemy explicittly because it is not retrieved from collada file !!!
			base.init(spot, Index);
			// anim must be assigned before init, since origin and the box come from its texture.
			origin.X = anim.getTexture().Width / 2.0f;
			origin.Y = anim.getTexture().Height / 2.0f;
			// Box corners are in texture space, 0..Width by 0..Height, and are turned about origin
			// later.
			boundingBox.setPos(0,0,0);
			boundingBox.setPos(1,anim.getTexture().Width,0);
			boundingBox.setPos(2,anim.getTexture().Width,anim.getTexture().Height);
			boundingBox.setPos(3,0,anim.getTexture().Height);
		}
	
		// this enemy need to define a special rect for the hit detection code because the parrot texture has transparent alpha above
		public override Rectangle getClipRect()
		{
			// only enemies inside the screen do not need to be checked for impact !!!
	
			rect.X = (int)(pos.X - anim.getTexture().Width / 2.0f);
			rect.Y = (int)(pos.Y - anim.getTexture().Height / 2.0f);
			// Size is read from the shared enemy5Anim while X and Y use this instance's anim; both
			// assume the same texture.
			rect.Width = mainGame.gameLoop.enemy5Anim.getTexture().Width;
			rect.Height = mainGame.gameLoop.enemy5Anim.getTexture().Height;
	
			return rect;
		}
	
		// shoot factory
		public override void shoot()
		{
			// Unlike the base version, there is no isThere or screen-bounds check.
			if (bulletType == null) return;
	
			// is counter reached ??? 
			if(curshootSpeed == 0.0f) {
				// calculate left eye pos
				MathHelperExtensions.rotateVector2(rotation + MathHelper.PiOver2, leftEye, out tmpVec);
				tmpVec.X += pos.X;
				tmpVec.Y += pos.Y;
				// add the bullet to the bullet manager
				mainGame.gameLoop.addBullet(bulletType, tmpVec, rotation + MathHelper.PiOver2 - MathHelper.PiOver4, null, this, false, 0.0f);
	
				// calculate right eye pos
				MathHelperExtensions.rotateVector2(rotation + MathHelper.PiOver2, rightEye, out tmpVec);
				tmpVec.X += pos.X;
				tmpVec.Y += pos.Y;
				// add the bullet to the bullet manager
				mainGame.gameLoop.addBullet(bulletType, tmpVec, rotation + MathHelper.PiOver2 + MathHelper.PiOver4, null, this, false, 0.0f);
				// play the firing sound
				curshootSpeed = bulletType.shootSpeed;
				bulletType.playSound();
			}
		}
	
		// update the enemy state. this is called every external update cycle. e.g. during gamestate = stage play.
		public override void update(float time)
		{
			// call baseclass function firest
			base.update(time);
	
			// update the animation
			anim.update(time);
			// Subtracted after base.update has set pos.Y from the formation, so the scroll offset
			// applies to the final position.
			pos.Y -= currentLevelScollingSpeed;
		}
	
		// the amount of damage the enemy takes when a bullet or another enemy hits this enemy
		public override void dealDamage(float damage, CPlayer player)
		{
			// decrease the health amount 
			base.dealDamage(damage, player);
		}
	
	
	
		public override void drawBeforeBullet( Vector2 tmpVector, Color defaultSceneColor)
		{
			// draw this enemy
			mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0.0f);
	
			// if this enemy was hit, indicate this by showing a white overlay of the enemy using an additive blend state
			if(healthIndicator>0)
			{
				// The additive pass needs its own Begin; the batch is reopened with the ortho
				// matrix so later draws keep working.
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
				mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0.0f);
				mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
	
			}
		}
	
		public override Boolean bulletHitUpdate(CBullet bullet, float time)
		{
			// no damage for destroyed enemies
			if(health <= 0.0f) return false;
	
			// transform the eye coordinates according to the current position and rotation of the enemy
			boundingBox.getRotatedVertices(rotation, origin, outBoundingBox);
	
			// The rotated box stays in texture space, so it is shifted by pos - origin to sit
			// centred on pos in screen space.
			tmpVec.X = pos.X - origin.X;
			tmpVec.Y = pos.Y - origin.Y;
	
			outBoundingBox.translate(tmpVec);
	
			// check if the bullet hits one of the eyes !!!
			if(outBoundingBox.Intersects(bullet.getClipRect()))
			{
				mainGame.gameLoop.indicateDamage(bullet,0.0f,0.0f,hotspot.type.hookId);
				dealDamage(bullet.getDamage(bullet.player) * time,bullet.player);
				return true;
			}
	
			return false;
		}
	
		// if during the update cycle the player hits the enemy this function is called,
		// the amount of damangee the enemy has to take is being calculated and the damage is dealt
		public override Boolean playerHitUpdate(CPlayer player, float time)
		{
			// no damage for destroyed enemies
			if(health <= 0.0f) return false;
	
			// transform the eye coordinates according to the current position and rotation of the enemy
			boundingBox.getRotatedVertices(rotation, origin, outBoundingBox);
	
			tmpVec.X = pos.X - origin.X;
			tmpVec.Y = pos.Y - origin.Y;
	
			outBoundingBox.translate(tmpVec);
	
			// the player and the enemy hit eachother
			if(outBoundingBox.Intersects(player.getClipRect()))
			{
				// the player may shoot out the eyes !!!
				return true;
			}
	
			return false;
		}
	}
}
