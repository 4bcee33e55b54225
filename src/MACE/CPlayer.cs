/*
 * Holds one player ship's state and its per-frame behaviour: movement toward a target, a
 * tilt-driven sprite index, cooldowns for two weapons, smart bombs, shield and health damage with
 * respawn, a counting HUD score, and smoke and trail particles. Input sets a target with moveTo or
 * shifts the ship directly with move. update then walks pos toward endPos, runs the timers and
 * feeds calcCurrentImageIndexFromXDelta, whose index selects the trail offsets. Bullets, emitters,
 * sounds and achievements all go through mainGame.gameLoop, which the constructor already reads.
 * An attached companion follows the ship's moves, shots and updates.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DradeVia;
namespace MACE
{
	public class CPlayer
	{
		/// <summary>
		/// pos is where the ship is now. endPos is the target that update moves pos toward at speed
		/// pixels per second.
		/// </summary>
		public Vector2 pos, endPos;
		public Texture2D[] image;
		public Vector2 origin;
		public CAnimObject anim;
		public CAnimObject anim2;
		public int moveDirection;//0 nach unten, 1 nach oben
		public float smartBombSecondWaveTimer;
		public float nextSmartBombTimer;
		/// <summary>
		/// Scratch vectors that update and dropSmartBomb overwrite before each use, so no new
		/// Vector2 values are built per frame.
		/// </summary>
		public Vector2 tmpVec, tmpVec2,tmpVec3;
		public Rectangle rect;
		public float speed = 1200;
		public int enemysKilled;
		public int bulletsFired;
		public float currentBlinkTime;
		public float shield;
		/// <summary>
		/// Seconds of invulnerability. dealDamage ignores hits while this is above 0. It starts at
		/// 3 and is set to 5 on death.
		/// </summary>
		public float godMod = 3;
		/// <summary>
		/// shoot fires a weapon only when its cooldown equals 0, so update clamps each countdown to
		/// 0 instead of letting it go negative.
		/// </summary>
		public float curshootSpeed;
		public float curSecondshootSpeed;
		public bool isDeath;
		public bool movedX;
		public float health = 100;
		public int lifes = 5;
		public CBulletType bulletType;
		public CBulletType secondBulletType;
		public CCompanion companion;
		public float colDamage = 1000;
		public int weaponLevelGun,weaponLevelPlasma,weaponLevelLaser,weaponLevelMagma,weaponLevelSonic;
		public float sbombEmitterTime, sbombEmitterTimer;
		public int smartBombs;
		public string bombString = "0";
		public string scoreString = "0";
		public float score;
		/// <summary>
		/// updateShowScore spaces the counting steps 0.1 s apart. With the start value of -0.1 and
		/// a score of 0, the first step computes a gap of (int)0.1 = 0, adds 1, clamps to 0 and
		/// shows "0".
		/// </summary>
		public float updateShowScore;
		public float currentScoreShow = -0.1f;
		public Vector2 scorePos;
		public Vector2 smartBombsPos, smartBombsPos2;
		public float smoke;
		public float trail;
		public GameActivity mainGame;
		/// <summary>
		/// tilt runs from 0 to 500, with 250 as level, and is mapped to currentImageIndex.
		/// </summary>
		public float tilt = 200;
		/// <summary>
		/// This index into the five-entry trail offset arrays must stay between 0 and 4.
		/// </summary>
		public int currentImageIndex = 2;
		public bool currentFrameMoved;
		public int player = 1;//1=links, 2=mitte,3 rechts
		public Vector2[] leftTrailPos, rightTrailPos;
		
		public void reset()
		{
			godMod = 3;
			movedX = false;
			health = 100;
			moveDirection = 0;
			// Places the ship 1000 px below the safe area with moveDirection 0, so update flies it
			// up into view.
			pos.Y = mainGame.tileSafeArea.Height + mainGame.tileSafeArea.Y + 1000;
			if(companion != null)
				companion.setPlayer(this);
		}
		
		
		public void addSmartBomb(int value)
		{
			smartBombs += value;
			bombString = Integer.toString(smartBombs);
		}
		
		
		public void addScore(float value)
		{
			score += value;
			// Score achievements are checked only in single-player games.
			if(mainGame.gameLoop.players == 1)
				mainGame.setAchievmentByScore((int)score);
		}
		
		public void updateScore(float time)
		{
			updateShowScore -= time;
			if(updateShowScore <= 0)
			{
				if(currentScoreShow < score)
				{
					// Each step adds the largest power of ten that the gap exceeds. For example,
					// with score 12345 and 0 shown, the display goes to 10000, then 11000, 12000,
					// 12100 and so on; the clamp below stops overshoot on fractional scores.
					int gap = (int)(score-currentScoreShow);
					if(gap > 100000)
						currentScoreShow += 100000;
					else
					if(gap > 10000)
						currentScoreShow += 10000;
					else
					if(gap > 1000)
						currentScoreShow += 1000;
					else
					if(gap > 100)
						currentScoreShow += 100;
					else
					if(gap > 10)
						currentScoreShow += 10;
					else
						currentScoreShow += 1;
					if(score < currentScoreShow)
						currentScoreShow = score;
					scoreString = Integer.toString((int)currentScoreShow);
				}
				updateShowScore = 0.1f;
			}
		}
		
		public void dropSmartBomb(float time)
		{
			if(isDeath)
				return;
			if(smartBombs > 0)
			{
				nextSmartBombTimer = 0.25f;
				tmpVec.X = pos.X;
				tmpVec.Y = pos.Y + image[0].Height/2f;
				// The first wave is 18 bullets at 10, 30, ... 350 degrees. The second wave in
				// update fires at 0, 20, ... 340 degrees, filling the gaps.
				for(int i=10;i<370;i+=20)
					mainGame.gameLoop.addBullet(mainGame.gameLoop.bulletGunSmart,tmpVec,MathHelper.ToRadians(i),this,null,false,0);
				smartBombSecondWaveTimer = 0.25f;
				sbombEmitterTime = 0.1f;
				mainGame.gameLoop.smartBombShot.play();
				addSmartBomb(-1);
				// Enemy bullets are marked and queued in removeBullets instead of being taken out
				// of the list during the foreach.
				foreach (CBullet bullet in mainGame.gameLoop.bullets)
				{
					if(bullet.player == null)//Enemy Bullet
					{
						bullet.isThere = false;
						mainGame.gameLoop.removeBullets.Add(bullet);
					}
				}
			}
		}
		
		public CPlayer(GameActivity game,Texture2D[] Image,CAnimObject trail,CBulletType BulletType,CBulletType SecondBulletType)
		{
			image = Image;
			mainGame = game;
			// Image must hold at least one texture; its first entry gives the origin and,
			// elsewhere, the sprite height.
			origin.X = Image[0].Width/2f;
			origin.Y = Image[0].Height/2f;
			bulletType = BulletType;
			secondBulletType = SecondBulletType;
			scorePos.X = mainGame.gameLoop.hudTopLeftPosition.X + 50;
			scorePos.Y = mainGame.gameLoop.hudTopLeftPosition.Y + 30;
			smartBombsPos2.X = smartBombsPos.X = mainGame.gameLoop.hudBombPosition.X + 160;
			smartBombsPos2.Y = smartBombsPos.Y = mainGame.gameLoop.hudBombPosition.Y + 100;
			
			anim = new CAnimObject(trail,game);
			anim2 = new CAnimObject(trail,game);
			// anim2 starts at frame position 2, while anim starts at its default position.
			anim2.setFramePos(2);
			leftTrailPos = new Vector2[5];
			leftTrailPos[0] = new Vector2(6, 101);
			leftTrailPos[1] = new Vector2(4, 101);
			leftTrailPos[2] = new Vector2(3, 101);
			leftTrailPos[3] = new Vector2(-4, 101);
			leftTrailPos[4] = new Vector2(4, 101);
			rightTrailPos = new Vector2[5];
			rightTrailPos[0] = new Vector2(46, 101);
			rightTrailPos[1] = new Vector2(58, 101);
			rightTrailPos[2] = new Vector2(59, 101);
			rightTrailPos[3] = new Vector2(58, 101);
			rightTrailPos[4] = new Vector2(49, 101);
		}
		
		public void update(float time)
		{
			// A dead player skips all timers, movement and particles.
			if(isDeath)
				return;
			updateScore(time);
			if(mainGame.gameLoop.players == 1 && bulletsFired >= 50000)
				mainGame.setAchievment50kBullets();
			anim.update(time);
			anim2.update(time);
			if(moveDirection == 0)
			{
                // During the entry flight, endPos is kept 100 px above pos every frame until pos.Y
                // reaches 1100. moveDirection 2 keeps pulling upward with no such stop.
                endPos.Y = pos.Y - 100;
                if (companion != null)
                    companion.moveTo(endPos.X, endPos.Y);
				if(pos.Y <= 1100)
					moveDirection = 1;
			}
			else if(moveDirection == 2)
			{
                endPos.Y = pos.Y - 100;
                if (companion != null)
                    companion.moveTo(endPos.X, endPos.Y);
			}
			if(nextSmartBombTimer > 0)
				nextSmartBombTimer -= time;
			
			// Particles appear only when detailLevel is above 0. Smoke comes every 0.05 s at 30
			// health or less, or every 0.1 s at 50 or less, and the smoke timer only counts down
			// while health is at or below 50.
			if(mainGame.detailLevel > 0)
			{
				if(health <= 30)
				{
					if(smoke <= 0)
					{
						CParticleEmitter em = mainGame.gameLoop.getFreeParticleEmitter();
						smoke = 0.05f;
						if(em != null)
						{
							em.hookId = 0;
							tmpVec.X = 50;tmpVec.Y = 100;
							tmpVec2.X = -50;tmpVec2.Y = 200;
							em.init(mainGame.gameLoop.particleSmokeTexture,pos,pos,tmpVec,tmpVec2,0.3f,0.5f,2f,0,0);
							em.vrotation = MathHelper.ToRadians(45f);
							em.vscale = 0.3f;
							em.fadeinTime = 0.2f;
							em.emitt(1);
							em.blend = BlendState.AlphaBlend;
							mainGame.gameLoop.particleEmitter.Add(em);
						}
					}
					else
						smoke -= time;
				}
				else
					if(health <= 50)
				{
					if(smoke <= 0)
					{
						CParticleEmitter em = mainGame.gameLoop.getFreeParticleEmitter();
						smoke = 0.1f;
						if(em != null)
						{
							em.hookId = 0;
							tmpVec.X = 50;tmpVec.Y = 100;
							tmpVec2.X = -50;tmpVec2.Y = 200;
							em.init(mainGame.gameLoop.particleSmokeTexture,pos,pos,tmpVec,tmpVec2,0.3f,0.5f,1f,0,0);
							em.vrotation = MathHelper.ToRadians(45f);
							em.vscale = 0.3f;
							em.fadeinTime = 0.2f;
							em.emitt(1);
							em.blend = BlendState.AlphaBlend;
							mainGame.gameLoop.particleEmitter.Add(em);
						}
					}
					else
						smoke -= time;
				}
				if(trail <= 0)
				{
					CParticleEmitter em = mainGame.gameLoop.getFreeParticleEmitter();
					trail = 0.1f;
					if(em != null)
					{
						em.hookId = 0;
						tmpVec.X = 50;tmpVec.Y = 100;
						tmpVec2.X = -50;tmpVec2.Y = 200;
						// Each trail puff is offset from pos by the entry for the current tilt
						// index, minus 50 on each axis. For example, at index 2 and pos (500,600)
						// the left puff is at (453,651) and the right at (509,651).
						tmpVec3.X = pos.X + leftTrailPos[currentImageIndex].X - 50;
						tmpVec3.Y = pos.Y + leftTrailPos[currentImageIndex].Y - 50;
						em.init(mainGame.gameLoop.particleSmokeTexture,tmpVec3,tmpVec3,tmpVec,tmpVec2,0.1f,0.5f,0.5f,0,0);
						em.vrotation = MathHelper.ToRadians(45f);
						em.vscale = 0.1f;
						em.fadeinTime = 0.1f;
						em.emitt(1);
						em.blend = GameActivity.BlendState_Add;
						mainGame.gameLoop.particleEmitter.Add(em);
					}
					// Each emitter is requested separately; if the pool returns null, that puff is
					// skipped.
					em = mainGame.gameLoop.getFreeParticleEmitter();
					if(em != null)
					{
						em.hookId = 0;
						tmpVec.X = 50;tmpVec.Y = 100;
						tmpVec2.X = -50;tmpVec2.Y = 200;
						tmpVec3.X = pos.X + rightTrailPos[currentImageIndex].X - 50;
						tmpVec3.Y = pos.Y + rightTrailPos[currentImageIndex].Y - 50;
						em.init(mainGame.gameLoop.particleSmokeTexture,tmpVec3,tmpVec3,tmpVec,tmpVec2,0.1f,0.5f,0.5f,0,0);
						em.vrotation = MathHelper.ToRadians(45f);
						em.vscale = 0.1f;
						em.fadeinTime = 0.1f;
						em.emitt(1);
						em.blend = GameActivity.BlendState_Add;
						mainGame.gameLoop.particleEmitter.Add(em);
					}
				}
				else
					trail -= time;
			}

			if(smartBombSecondWaveTimer > 0)
			{
				smartBombSecondWaveTimer -= time;
				// The second smart-bomb wave fires once, on the frame the timer crosses zero.
				if(smartBombSecondWaveTimer <= 0)
				{
					tmpVec.X = pos.X;
					tmpVec.Y = pos.Y + image[0].Height/2f;
					for(int i=0;i<360;i+=20)
						mainGame.gameLoop.addBullet(mainGame.gameLoop.bulletPlasmaSmart,tmpVec,MathHelper.ToRadians(i),this,null,false,0);
					smartBombSecondWaveTimer = 0;
				}
			}
			
			if(sbombEmitterTime > 0)
			{
				sbombEmitterTime -= time;
				sbombEmitterTimer -= time;
				// For the 0.1 s window, a full burst of particles is emitted every 0.03 s.
				if(sbombEmitterTimer <= 0)
				{
					CParticleEmitter em = mainGame.gameLoop.getFreeParticleEmitter();
					if(em != null)
					{
						tmpVec.X = -700;
						tmpVec.Y = -700;
						tmpVec2.X = 700;
						tmpVec2.Y = 700;
						em.init(mainGame.gameLoop.particleTexture,pos,pos,tmpVec,tmpVec2,0.1f,0.1f,1f,0,0);
						em.emittAll();
						mainGame.gameLoop.particleEmitter.Add(em);
					}
					sbombEmitterTimer = 0.03f;
				}
			}
			
			if(companion != null)
				companion.update(time);
			// The blink countdown runs only while invulnerable and is zeroed otherwise.
			if(godMod > 0)
			{
				godMod -= time;
				if(currentBlinkTime > 0)
					currentBlinkTime -= time;
			}
			else
				currentBlinkTime = 0;
			if(curshootSpeed > 0)
			{
				curshootSpeed -= time;
				if(curshootSpeed < 0)
				{
					curshootSpeed = 0;
				}
			}
			if(curSecondshootSpeed > 0)
			{
				curSecondshootSpeed -= time;
				if(curSecondshootSpeed < 0)
				{
					curSecondshootSpeed = 0;
				}
			}
			if(pos.X != endPos.X || pos.Y != endPos.Y)
			{
				if(pos.X != endPos.X)
					movedX = true;
				else
					movedX = false;
				// Moves pos along the unit direction to endPos, then recomputes the direction. A
				// sign flip on an axis means the step overshot, so pos snaps to the target. For
				// example, at pos.X 100, endPos.X 110, speed 1200 and time 1/60, pos.X reaches
				// 120, the sign flips, and pos.X becomes 110.
				endPos.Sub(pos,out tmpVec);
				tmpVec.Normalize();
				float xdelta = tmpVec.X*speed*time;
				pos.X += xdelta;
				pos.Y += tmpVec.Y*time*speed;
				endPos.Sub(pos,out tmpVec2);
				tmpVec2.Normalize();
				calcCurrentImageIndexFromXDelta(xdelta);

				if(tmpVec.X < 0 && tmpVec2.X > 0 || (tmpVec.X > 0 && tmpVec2.X < 0))
				{
					pos.X = endPos.X;
					tmpVec.X = 0;
					tmpVec2.X = 0;
				}
				if(tmpVec.Y < 0 && tmpVec2.Y > 0 || (tmpVec.Y > 0 && tmpVec2.Y < 0))
				{
					pos.Y = endPos.Y;
					tmpVec.X = 0;
					tmpVec2.X = 0;
				}
			}
			else
			{
				// When idle, and move did not run this frame, tilt eases back toward level.
				if(!currentFrameMoved)
					calcCurrentImageIndexFromXDelta(0);
				movedX = false;
			}
			// Cleared each frame so the idle easing can run on the next frame unless move sets the
			// flag again.
			currentFrameMoved = false;
		}
		
		public void calcCurrentImageIndexFromXDelta(float deltaX)
		{
			if(isDeath)
				return;
			// Moving right snaps any tilt below 250 up to 300, then adds deltaX up to 500. Moving
			// left snaps any tilt above 250 down to 200, then falls toward 0. When idle, tilt is
			// first clamped into 100..400, then moves toward 250 at 1500 per second of globalTime.
			if(deltaX > 0)
			{
				if(tilt < 250)
					tilt = 300;
				else
				if(tilt < 500)
				{
					tilt += deltaX;
					if(tilt > 500)
						tilt = 500;
				}
			}
			else
			if (deltaX < 0)
			{
				if(tilt > 250)
					tilt = 200;
				else
				if (tilt > 0)
				{
					tilt += deltaX;
					if(tilt < 0)
						tilt = 0;
				}
			}
			else
			if (tilt > 250)
			{
				if (tilt > 400)
					tilt = 400;
				tilt -= mainGame.gameLoop.globalTime * 1500;
				if (tilt < 250)
					tilt = 250;
			}
			else
			if (tilt < 250)
			{
				if (tilt < 100)
					tilt = 100;
				tilt += mainGame.gameLoop.globalTime * 1500;
				if (tilt > 250)
					tilt = 250;
			}
			// Bands: above 400 gives 4, above 300 gives 3, above 200 gives 2, above 100 gives 1,
			// and above 0 gives 0. A tilt of exactly 0 leaves the index unchanged, so a tilt of
			// 350 gives 3.
			if(tilt > 400)
				currentImageIndex = 4;
			else
			{
				if(tilt > 300)
					currentImageIndex = 3;
				else
				{
					if(tilt > 200)
						currentImageIndex = 2;
					else
					{
						if(tilt > 100)
							currentImageIndex = 1;
						else
						{
							if(tilt > 0)
								currentImageIndex = 0;
						}
					}
				}
			}
		}
		
		public void shoot()
		{
			if(isDeath)
				return;
			if(companion != null)
				companion.shoot();
			// Each weapon is gated by its own cooldown, and both fire straight up at -90 degrees.
			if(curshootSpeed == 0)
			{
				mainGame.gameLoop.addBullet(bulletType,pos,MathHelper.ToRadians(-90),this,null,false,0);
				curshootSpeed = bulletType.shootSpeed;
				bulletType.playSound();
			}
			if(secondBulletType != null)
				if(curSecondshootSpeed == 0)
				{
					mainGame.gameLoop.addBullet(secondBulletType,pos,MathHelper.ToRadians(-90),this,null,false,0);
					curSecondshootSpeed = secondBulletType.shootSpeed;
					secondBulletType.playSound();
				}
		}
		
		public void moveTo(float xPos,float yPos)
		{
			if(isDeath)
				return;
			// The top and bottom margins are at least 100 px, or the safe-area top if larger, plus
			// half the sprite height. For example, with a 1080 px screen and a 100 px sprite, y is
			// limited to 150..930. x is bounded by the screen width shifted by mainLayout.XOffset.
			int barHeight = mainGame.tileSafeArea.Y;
			if(barHeight < 100)
				barHeight = 100;
			yPos = MathHelper.Clamp(yPos,barHeight+image[0].Height/2f,mainGame.nativeHeight-barHeight-image[0].Height/2f);
			xPos = MathHelper.Clamp(xPos,0 - mainGame.gameLoop.mainLayout.XOffset,mainGame.nativeWidth - mainGame.gameLoop.mainLayout.XOffset);
			endPos.X = xPos;endPos.Y = yPos;
			if(companion != null)
				companion.moveTo(xPos,yPos);
		}
		
		public void move(float deltaX,float deltaY)
		{
			if(isDeath)
				return;
			// Direct moves are ignored while a moveTo target is still being approached. Afterwards
			// endPos equals pos, so update adds no further motion.
			if(pos.X != endPos.X || pos.Y != endPos.Y)
				return;
			float lastX = pos.X;
			pos.X += deltaX;
			pos.Y += deltaY;
			int barHeight = mainGame.tileSafeArea.Y;
			if(barHeight < 100)
				barHeight = 100;
			pos.Y = MathHelper.Clamp(pos.Y,barHeight+image[0].Height/2f,mainGame.nativeHeight-barHeight-image[0].Height/2f);
			pos.X = MathHelper.Clamp(pos.X,0 - mainGame.gameLoop.mainLayout.XOffset,mainGame.nativeWidth - mainGame.gameLoop.mainLayout.XOffset);
			// Tells update to skip its idle tilt easing for this frame.
			currentFrameMoved = true;
			calcCurrentImageIndexFromXDelta(pos.X - lastX);
			endPos.X = pos.X;
			endPos.Y = pos.Y;
			if(companion != null)
				companion.moveTo(endPos.X,endPos.Y);
			if(deltaX != 0)
				movedX = true;
		}
		
		public Rectangle getClipRect()
		{
			// A 45 by 100 box starting 21 px left of and 42 px above pos.
			rect.X = (int)(pos.X - 21);
			rect.Y = (int)(pos.Y - 42);
			rect.Width = 45;
			rect.Height = 100;
			return rect;
		}
		
		
		public void dealDamage(float damage)
		{
			if(godMod > 0)
				return;
			
			mainGame.vibrate(player, 5);
			// A shield above 0 absorbs the whole hit, and any excess carries into health. For
			// example, shield 10 and damage 25 leave shield at -15, then health loses 15 and the
			// shield resets to 0.
			if(shield > 0)
			{
				shield -= damage;
				damage = 0;
			}
			if(shield <= 0)
			{
				if(shield < 0)
				{
					health += shield;
					shield = 0;
				}
				else
					health -= damage;
				// On death the ship explodes, gets 5 s of invulnerability, restarts below the
				// screen with a target just above the bottom, and resets to full health and
				// exactly 3 bombs.
				if(health <= 0)
				{
					mainGame.gameLoop.indicatePlayerExplosion(pos);
					godMod = 5;
					pos.Y = mainGame.tileSafeArea.Height + mainGame.tileSafeArea.Y + 1000;
					endPos.Y = mainGame.tileSafeArea.Height + mainGame.tileSafeArea.Y - image[0].Height*2;
					health = 100;
					moveDirection = 0;
					smartBombs = 0;
					addSmartBomb(3);
					// Player 2 spends player1's lives and respawns at x 1348; the other players
					// use their own lives at x 1024, both shifted by levelXOffset. With no lives
					// left, isDeath is set, even though the respawn values were already assigned.
					if(player == 2)
					{
						endPos.X = pos.X = 1348 - mainGame.gameLoop.levelXOffset;
						if(mainGame.gameLoop.player1.lifes > 0)
							mainGame.gameLoop.player1.lifes--;
						else
							isDeath = true;
					}
					else
					{
						endPos.X = pos.X = 1024 - mainGame.gameLoop.levelXOffset;
						if(lifes > 0)
							lifes--;
						else
							isDeath = true;
					}
					// Each death removes one upgrade, in this order: the companion, else the
					// second weapon, else, when difficulty is not 0, one level of the current
					// weapon, after which the bullet type is rebuilt from the levels.
					if(companion != null)
					{
						companion = null;
					}
					else
					if(secondBulletType != null)
					{
						secondBulletType = null;
					}
					else
					if(mainGame.gameLoop.difficulty != 0)
					{
						switch (bulletType.type)
						{
							case EITEM.MAGMA:
								if(weaponLevelMagma > 0)
									weaponLevelMagma -= 1;
								break;
							case EITEM.SONIC:
								if(weaponLevelSonic > 0)
									weaponLevelSonic -= 1;
								break;
							case EITEM.GUN:
								if(weaponLevelGun > 0)
									weaponLevelGun -= 1;
								break;
							case EITEM.LASER:
								if(weaponLevelLaser > 0)
									weaponLevelLaser -= 1;
								break;
							case EITEM.PLASMA:
								if(weaponLevelPlasma > 0)
									weaponLevelPlasma -= 1;
								break;
						}
						bulletType = mainGame.gameLoop.getBulletTypeFromLevel(this,bulletType);
					}
				}
			}
		}
	}
}
