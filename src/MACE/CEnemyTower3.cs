/*
 * An enemy tower that fires two bullets in a spread, takes damage only when it is more than 200 px
 * down the screen, and flashes with an additive overlay after a hit. Its textures, the spread
 * offset, explosions and kill reports all come from mainGame.gameLoop. init must run before draw,
 * because init sets the texture and origin.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DradeVia;
namespace MACE
{
	public class CEnemyTower3:CEnemy
	{
		public Texture2D texture;
		
		/// <summary>
		/// Sets the kill value to 30; everything else is left to the base constructor.
		/// </summary>
		public CEnemyTower3(GameActivity mGame):base(mGame)
		{
			score = 30;
		}
		
		public override void indicateExplosion(Vector2 ppos)
		{
			mainGame.gameLoop.indicateTowerExplosion(this,ppos);
		}
		
		public override void init(CHotspot spot, int Index)
		{
			// The base init runs first, and the texture and centred origin are set after it, so
			// draw rotates the sprite around its middle.
			base.init(spot, Index);
			texture = mainGame.gameLoop.tower3StandTexture;
			origin.X = texture.Width/2f;
			origin.Y = texture.Height/2f;
		}
		
		public override Rectangle getClipRect()
		{
			// The box spans x from pos.X-122 to pos.X+103 and y from pos.Y-97 to pos.Y+82. It
			// reuses the rect field, and because Rectangle is a struct the caller receives a copy.
			rect.X = (int)pos.X - 122;
			rect.Y = (int)pos.Y - 97;
			rect.Width = 225;
			rect.Height = 179;
			return rect;
		}
		
		public override void shoot()
		{
			if(bulletType == null)
				return;
			// Fires only when the cooldown is exactly 0, then resets the cooldown to
			// bulletType.shootSpeed.
			if(curshootSpeed == 0)
			{
				// The two bullets mirror each other around bulletType.rotation turned 90 degrees
				// counter-clockwise, one at plus the shared offset and one at minus it.
				mainGame.gameLoop.addBullet(bulletType,pos,bulletType.rotation + mainGame.gameLoop.tower3BulletRotationsOffset - MathHelper.ToRadians(90),null,this,false,0);
				mainGame.gameLoop.addBullet(bulletType,pos,bulletType.rotation - mainGame.gameLoop.tower3BulletRotationsOffset - MathHelper.ToRadians(90),null,this,false,0);
				curshootSpeed = bulletType.shootSpeed;
				bulletType.playSound();
			}
		}
		


		public override void update(float time)
		{
			base.update(time);
		}
		
		public override void dealDamage(float damage,CPlayer player)
		{
			float lastHealth = health;
			// At pos.Y of 200 or less, health stays unchanged, so a hit scores lastHealth - health
			// = 0.
			if(pos.Y > 200)
			health -= damage;
			if(health <= 0)
			{
				// Clamping to 0 caps the score at the remaining health. For example, with health
				// 10 and damage 25, health becomes 0 and the player gains 10.
				health = 0;
				healthIndicator = 0;
				mainGame.gameLoop.reportEnemyDestroyed(this,player);
			}
			else
				healthIndicator = 0.5f;
			if(player != null)
				player.addScore(lastHealth - health);
		}
		
		public override void draw(Vector2 tmpVector,Color defaultSceneColor)
		{
			if(health > 0f)
			{
				mainGame.spriteBatch.Draw(this.texture,tmpVector,null,defaultSceneColor,this.rotation,this.origin,1f,SpriteEffects.None,0f);
				if(healthIndicator > 0)
				{
					// The caller must already have begun the batch. It is ended to redraw the
					// sprite with additive blending, then restarted with only the ortho matrix.
					mainGame.spriteBatch.End();
					mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront,GameActivity.BlendState_Add,GameActivity.orthoMatrix);
					mainGame.spriteBatch.Draw(this.texture,tmpVector,null,defaultSceneColor,this.rotation,this.origin,1f,SpriteEffects.None,0f);
					mainGame.spriteBatch.End();
					mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
				}
			}
			else
			{
				// The dead texture uses the origin taken from the standing texture.
				mainGame.spriteBatch.Draw(mainGame.gameLoop.tower3StandDeadTexture,tmpVector,null,defaultSceneColor,this.rotation,this.origin,1f,SpriteEffects.None,0f);
			}
		}
		
		
	}
	
}
