using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DradeVia;

namespace MACE
{
	/// <summary>
	/// Block enemy drawn from a single shared texture; it scores by damage dealt and never calls
	/// reportEnemyRemove itself.
	/// </summary>
	public class CBlock7 : CEnemy
	{
		public Texture2D texture;
		public CBlock7(GameActivity mGame):base(mGame)
		{
		}
	
		public override void indicateExplosion(Vector2 ppos)
		{
			if(hotspot.type.explosionAnim==null) return;
	
			mainGame.gameLoop.tmpVector3.X = ppos.X - 20;
			mainGame.gameLoop.tmpVector3.Y = ppos.Y - 20;
			mainGame.gameLoop.tmpVector2.X = ppos.X + 20;
			mainGame.gameLoop.tmpVector2.Y = ppos.Y + 20;
	
			CParticleEmitter pe;
	
			// create a big explosion using the explosion animation and add this to the particle emitter list
			pe = mainGame.gameLoop.getFreeParticleEmitter();
			// Smaller explosion than the base: Next(200, 300) gives sizes from 2.00 to 2.99.
			float size = mainGame.random.Next(200, 300) / 100.0f;
			if (pe != null)
			{
				pe.hookId = hotspot.type.hookId;
				pe.init(hotspot.type.explosionAnim, ppos, ppos, Vector2.Zero, Vector2.Zero, size, size, 0.0f, 0.0f, 0.0f);
				pe.blend = BlendState.AlphaBlend;
				pe.dontFade = true;
				pe.emitt(1);
				mainGame.gameLoop.particleEmitter.Add(pe);
			}
	
			// create a glowing spot and add this to the particle emitter list
			pe = mainGame.gameLoop.getFreeParticleEmitter();
			if (pe != null)
			{
				pe.hookId = hotspot.type.hookId;
				pe.init(mainGame.gameLoop.particleTextureGlow2, ppos, ppos, Vector2.Zero, Vector2.Zero, size, size, 0.5f, 0.0f, 0.0f);
				pe.emitt(1);
				mainGame.gameLoop.particleEmitter.Add(pe);
			}
	
			// play an random explosions
			mainGame.gameLoop.playRandomExplosionSound();
		}
	
		public override void init(CHotspot spot,int Index)
		{
			// set the center of the enemy explicittly because it is not retrieved from collada file !!!
			base.init(spot,Index);
			// The shared texture must be loaded before init, since origin is taken from its size.
			texture = mainGame.gameLoop.block7Texture;
			origin.X = texture.Width / 2.0f;
			origin.Y = texture.Height / 2.0f;
		}
	
		// this enemy need to define a special rect for the hit detection code because the parrot texture has transparent alpha above
		public override Rectangle getClipRect()
		{
			// only enemies inside the screen do not need to be checked for impact !!!
	
			rect.X = (int)(pos.X-texture.Width/2.0f);
			rect.Y = (int)(pos.Y-texture.Height/2.0f);
			rect.Width=texture.Width;
			rect.Height=texture.Height;
	
			return rect;
		}
	
		// shoot factory
		public override void shoot()
		{
			base.shoot();
		}
	
		// update the enemy state. this is called every external update cycle. e.g. during gamestate = stage play.
		public override void update(float time)
		{
			base.update(time);
		}
	
		// the amount of damage the enemy takes when a bullet or another enemy hits this enemy
		public override void dealDamage(float damage, CPlayer player)
		{
			// Same y > 200 gate as the base, but there is no kill bonus: score always equals the
			// health lost.
			float oldHealth=health;
			// decrease the health amount 
			if(pos.Y>200)
			{
				health -= damage;
			}
	
			// enemy is destroyed !!!!
			if(health <= 0.0f) {
				health = 0.0f;
				// Clearing the indicator stops the white flash on the destroying hit.
				healthIndicator=0.0f;
				// Unlike the base, the block is not reported for removal here.
				mainGame.gameLoop.reportEnemyDestroyed(this,player);
			} else {
				// else if damage is dealt  just set the healthindicator to a maximum value
				healthIndicator = 0.5f;
			}
	
			if(player!=null)
				player.addScore(oldHealth - health);
	
		}
	
		public override void draw(Vector2 tmpVector, Color defaultSceneColor)
		{
			// Once health reaches zero the block is no longer drawn, even while it stays in the
			// list.
			if(health>0) {
				mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None,0.0f);
				// if this enemy was hit, indicate this by showing a white overlay of the enemy using an additive blend state
				if(healthIndicator>0)
				{
					mainGame.spriteBatch.End();
					mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
					mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None,0.0f);
					mainGame.spriteBatch.End();
					mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
	
				}
			}
		}
	}
}
