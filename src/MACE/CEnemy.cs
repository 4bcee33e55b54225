using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DradeVia;
namespace MACE
{
	/// <summary>
	/// Base enemy driven by a hotspot: position comes from the game loop's formation functions, and
	/// subclasses override drawing, clip rects and hit tests.
	/// </summary>
	public class CEnemy
	{
		public Vector2 pos;				//position vector of the enemy on the screen
		public Vector2 absolutePos;		//position vector of the usually invisible control object
		public Vector2 origin;			//origin is needed for rotation
		public Rectangle rect;			// defines the bounds of the enemy
		public Vector2 tmpVec;			// temporary vector
		public Vector2 tmpVec2;			// 2nd. temporary vector
		public float currentLevelScollingSpeed;
		public GameActivity mainGame;
		public float curTime;			// current time the object is visible
		public Boolean isThere;			// condition if the enemy moves on the screen or not
		public int index;				// number of the enemy in enmymanager. For hash mechanism
		public float health = 20.0f;	// health of the enemy.enemy will be destroied if health is 0.0
		public CHotspot hotspot;		
		public CBulletType bulletType;	// type of the bullets the enemy fires
		public float curshootSpeed;		// counter of the enemy shoot speed
		public float rotation;			// roation angle of the enemy in rad			
		public float rotationsmode;		// rotation mode of the enemy . may be a constant value or specified in the GameLoop
		public int lastIndx = -1;		// not used yet
		public float healthIndicator;	// shows a constant white overlay on the enemy with amount of x for a given period
		public Boolean doNotRotate;		// do not update the rotation of the enemy
		public Vector2 particleVelocityA = new Vector2(100.0f, 100.0f);
		public Vector2 particleVelocityB = new Vector2(-100.0f, -100.0f);
		public float userData;			
		public float userData2;
		public float userData3;
		public float userData4;
		public float userData5;
		public int score = 10;			// the value of the enemy. score will be given to the player after destroying this enemy
		public float yoffset;			// the additional y offset

		public CEnemy(GameActivity mGame)
		{
			mainGame=mGame;
		}
	
		// this is called to activate the enemy
		public virtual void init(CHotspot spot, int Index)
		{
			// Resets per-activation state so a pooled instance can be reused; pos starts far off
			// screen until the first update places it.
			index = Index;
			curTime=0;
			healthIndicator=0.0f;
			isThere = true;
			pos.X = -5000;
			pos.Y = -5000;
			hotspot = spot;
			// Start health scales with the loop's health factor, so the field initializer is
			// replaced on every activation.
			health = spot.type.startHealth * mainGame.gameLoop.healthFactor;
			curshootSpeed=0.0f;
		}
		
		// some enemies need to define their own clip rect
		public virtual Rectangle getClipRect()
		{
			return rect;
		}
		
		// if this enemy item is to be removed, this function is called once
		public virtual void indicateExplosion(Vector2 ppos)
		{
			if(hotspot.type.explosionAnim==null) return;
		
			// These shared game-loop vectors are written here but the emitters below are given
			// ppos directly.
			mainGame.gameLoop.tmpVector3.X = ppos.X - 20;
			mainGame.gameLoop.tmpVector3.Y = ppos.Y - 20;
			mainGame.gameLoop.tmpVector2.X = ppos.X + 20;
			mainGame.gameLoop.tmpVector2.Y = ppos.Y + 20;
	
			CParticleEmitter pe;
	
			// create a big explosion using the explosion animation and add this to the particle emitter list
			pe = mainGame.gameLoop.getFreeParticleEmitter();
			// Next(200, 400) excludes 400, so size ranges from 2.00 to 3.99.
			float size = mainGame.random.Next(200, 400) / 100.0f;
			// getFreeParticleEmitter may return null when none is free; the explosion is then
			// skipped without error.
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
	
	
		// shoot factory
		public virtual void shoot()
		{
			// if the enemy doen't move any more, it won't shoot
			if (isThere == false) return;
	
			//** no bullettype , no shoot !
			if (bulletType == null) return;
	
			// is counter reached ??? 
			if(curshootSpeed == 0.0f) {
				// no shoot if enemy is out of screen
				if(pos.Y<-50 || pos.Y>1700 || pos.X<-50 || pos.X>2700) return;
	
				// add the bullet to the bullet manager
				mainGame.gameLoop.addBullet(bulletType,pos,rotation+MathHelper.PiOver2,null,this,false,0.0f);
				// Restarting the counter here means the next shot fires only after update has
				// counted it back down to exactly zero.
				curshootSpeed = bulletType.shootSpeed;
				bulletType.playSound();
			}
		}
	
	
		/// <summary>
		/// Order matters: the max-time check runs before movement, and curTime advances last, so
		/// formation functions see the time at the start of the frame.
		/// </summary>
		public virtual void update(float time)
		{
			// report to the enemy manager that enemy has reached his max time and need to be deleted
			if (hotspot.type.maxTime <= curTime) {
				// Reporting does not return early; the enemy still moves this frame.
				mainGame.gameLoop.reportEnemyRemove(this);
			}
	
			// if enemy life is <= 0.0 then it will explode
			if(health <= 0.0f) {
				// A destroyed enemy keeps only its Y anchored to the control object; X, rotation
				// and shooting are frozen.
				pos.Y=absolutePos.Y + hotspot.Object.pos.Y + hotspot.Object.YOffset ;	// set the enemy center to it's current position
			} else {
	
	
				// decrease the time indicator after ohe invicibilty
				if(healthIndicator > 0.0f) { healthIndicator-=time; }
	
				// update some attributes of the enemy and reset the indicator and shoot counter
				currentLevelScollingSpeed=mainGame.gameLoop.levelScrollingSpeed * curTime + yoffset;
				// Clamped to zero because shoot() fires only when the counter equals 0.0f exactly.
				if(curshootSpeed > 0) { 
					curshootSpeed -= time; 
					if(curshootSpeed<0.0f) curshootSpeed=0.0f; 
				}
	
				//  Calculate the new position of the enemy on the screen
				Vector2 tmpVec0 = mainGame.gameLoop.getFormationPos(this, curTime);
	
	
				// get the rotation mode of the enemy. this can be a constant value or mathematical function which is defined in the GameLoop class
				rotationsmode = mainGame.gameLoop.getFormationRotation(this, curTime);
				// calculate the rotation of the enemy
				
				// the enemy turns to his shooter. very hard to kill this enemy !!!
				if(rotationsmode == mainGame.gameLoop.ROTATETOPLAYER)
				{
					// calculate  the absolute pos of the enemy
					absolutePos.X = tmpVec0.X;
					// For ROTATETOPLAYER the position is set before the rotation, since the angle
					// is taken from the updated pos to the nearest player.
					absolutePos.Y = tmpVec0.Y;
	
					// calculate the absolute pos of the enemy with respect to its offset
					pos.X = absolutePos.X + hotspot.Object.pos.X;
					pos.Y = absolutePos.Y + hotspot.Object.pos.Y + hotspot.Object.YOffset;
					// adjust the current rotation of the enemy
					Vector2Extensions.Sub(pos, mainGame.gameLoop.getNearestPlayer(pos).pos, out tmpVec);
					// Atan2 of (enemy - player) plus PiOver2 aims the sprite; shoot() then adds
					// PiOver2 again for the bullet direction.
					rotation = (float)(Math.Atan2(tmpVec.Y, tmpVec.X) + MathHelper.PiOver2);
	
				// the enemy rotates into it's flying direction
				} else if(rotationsmode == mainGame.gameLoop.ROTATETOFLYDIRECTION)
				{
					// The direction is the step from last frame's absolutePos to the new formation
					// point, so absolutePos must not be updated before this line.
					Vector2Extensions.Sub(tmpVec0, absolutePos, out tmpVec);
					
					// do not update the rotation if the flag is set
					if(doNotRotate==false) {
						// adjust the current rotation of the enemy
						rotation = (float)(Math.Atan2(tmpVec.Y, tmpVec.X) - MathHelper.PiOver2);
						// clamp the rotation between 0 and 2pi (360 degree)
						while(rotation>MathHelper.TwoPi)
							rotation-=MathHelper.TwoPi;
						// A zero step gives Atan2(0,0) = 0, so a stationary enemy rotates to
						// -PiOver2 + 2pi.
						while(rotation<0)
							rotation+=MathHelper.TwoPi;
					}
	
				// the enemy has a constant rotation. just adjust the rotation parameter
				} else {
					// Any value other than the two mode constants is used as a fixed angle in
					// radians.
					rotation = rotationsmode;
				}
	
	
				// ask the game loop if this enemy has to shoot and then do it
				if(mainGame.gameLoop.isShooting(this, curTime)==true) shoot();
	
				
				// the enemy has not turned to the player so the abs. position is updated in any update cycle
				if(rotationsmode != mainGame.gameLoop.ROTATETOPLAYER)
				{
					// calculate  the absolute pos of the enemy
					absolutePos.X = tmpVec0.X;
					absolutePos.Y = tmpVec0.Y;
	
					// calculate the absolute pos of the enemy with respect to its offset
					pos.X = absolutePos.X + hotspot.Object.pos.X;
					pos.Y = absolutePos.Y + hotspot.Object.pos.Y + hotspot.Object.YOffset;
				}
			}
	
			// increase the time counter 
			curTime += time;
			}
	
	
		/// <summary>
		/// Damage is applied only below y = 200, so enemies near the top edge cannot be hurt yet.
		/// </summary>
		public virtual void dealDamage(float damage, CPlayer player)
		{
			float oldHealth=health;
			Boolean enemyDestroyed=false;
	
			// Above that line health is unchanged, yet the zero check below still runs.
			if(pos.Y>200)
			{
				// the amount of damage the enemy takes
				health -= damage;
			}
	
			// enemy is destroyed !!!!
			if(health <= 0.0f) {
				// Clamped so the score difference oldHealth - health never exceeds the health that
				// remained.
				health = 0.0f;
				// the enemy is destroyed so all targets depending on this need to be removed from the list
				// if all targets are removed the level is completed !!!!
				enemyDestroyed=mainGame.gameLoop.reportEnemyDestroyed(this, player);
				// Destroyed and removed in the same call; reportEnemyDestroyed's result decides
				// the kill bonus.
				mainGame.gameLoop.reportEnemyRemove(this);
			} else {
				// else if damage is dealt  just set the healthindicator to a maximum value
				healthIndicator = 0.1f;
			}
	
			// give this player some score for the destroied enemy
			// the player with the highest score is the winner :)
			if(player!=null)
				player.addScore(enemyDestroyed ? score*hotspot.type.size : oldHealth - health );
	
		}
	
		public virtual void draw(Vector2 tmpVector, Color defaultSceneColor)
		{
	
		}

		public virtual void drawBeforeBullet( Vector2 tmpVector, Color defaultSceneColor)
		{
		}
	
	
	
		// if during the update cycle a bullet hits the enemy this function is called,
		// the amount of damangee the enemy has to take is being calculated and the damage is dealt
		public virtual Boolean bulletHitUpdate(CBullet bullet, float time)
		{
			// no damage for destroyed enemies
			if(health <= 0.0f) return false;
	
			if (bullet.getClipRect().Intersects(getClipRect()))
			{
				mainGame.gameLoop.indicateDamage(bullet,0.0f,0.0f,hotspot.type.hookId);
				// Damage is scaled by the frame time, so it acts as a rate per second while
				// overlapping.
				dealDamage(bullet.getDamage(bullet.player) * time, bullet.player);
				return true;
			}
	
			return false;
		}
	
	
		// if during the update cycle the player hits the enemy this function is called,
		// the amount of damangee the enemy has to take is being calculated and the damage is dealt
		public virtual Boolean playerHitUpdate(CPlayer player, float time)
		{
			// no damage for destroyed enemies
			if(health <= 0.0f) return false;
	
			if (player.getClipRect().Intersects(getClipRect()))
			{
				dealDamage(player.colDamage * time, player);
				return true;
			}
	
			return false;
		}
	
	
		// if during the hit detection  enemy hits an enemy
		// the amount of damangee the enemy has to take is being calculated and the damage is dealt
		public virtual Boolean enemyHitUpdate(CEnemy enemy, float time)
		{
			// no damage for destroyed enemies
			if(health <= 0.0f) return false;
	
			if (enemy.getClipRect().Intersects(getClipRect()))
			{
				// Collisions between enemies pass a null player, so no score is awarded.
				dealDamage(enemy.hotspot.type.colDamage * time, null);
				return true;
			}
	
			return false;
		}


		/// <summary>
		/// Base enemies have one position; subclasses may return a point closer to pos2.
		/// </summary>
		public virtual Vector2 getNearestPos(Vector2 pos2)
		{
			return this.pos;
		}
	}
}
