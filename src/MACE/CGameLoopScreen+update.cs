/*
 * Advances one frame of the level screen. Pad and touch input move the ships, and formations are
 * spawned as their hotspots scroll into range. Enemies, bullets, items and particle emitters are
 * then updated and their collisions resolved, and finally the code decides between level end and
 * game over. The full simulation runs only when the game is not paused and the level-end panel is
 * hidden. Otherwise the final else branch drives the pause or level-end menu and keeps scrolling
 * during level end. Objects found dead inside the loops are queued in the remove lists and taken
 * out only after every loop, so no collection changes while it is being enumerated.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using DradeVia;

namespace MACE
{
    public partial class CGameLoopScreen : GameScreen
	{
	/// <summary>
	/// time is the frame's elapsed time; every speed, timer and contact damage below is scaled by
	/// it. Several early returns end the frame before the rest of the update.
	/// </summary>
	public void update(float time)
	{
		// Back toggles pause during play, but on the level-end panel it acts as the panel's resume
		// action.
		if (mainGame.isPressedBack()) {
			if (!levelEndLayout.visible) {
				switchPause();
			} else {
				performeLevelEndResume();
			}
		}

		// Start is edge-detected against the previous pad state, so holding it toggles pause only
		// once.
		if (mainGame.currentGamePadState != null) {
			if (mainGame.currentGamePadState[0].IsConnected) {
				if (mainGame.currentGamePadState[0].IsButtonDown(Buttons.Start) && !mainGame.previousGamePadState[0].IsButtonDown(Buttons.Start)) {
					if (!levelEndLayout.visible) {
						switchPause();
					} else {
						performeLevelEndResume();
					}
				}
			} else if (!pause) {
				switchPause();
			}

			// In two-player mode a disconnected pad 1 also forces the pause.
			if (players == 2) {
				if (!mainGame.currentGamePadState[1].IsConnected && !pause) {
					switchPause();
				}
			}
		}

		// globalTime keeps this frame's time for other members of the class.
		globalTime = time;

		// curLevelScrollingSpeed is this frame's scroll distance, reused for moveLevel, items and
		// emitters.
		curLevelScrollingSpeed = levelScrollingSpeed * time;
		// A hotspot is spawned once, when its object's Y plus YOffset rises above -256; setting
		// isThere stops it from being added again. Boss formations start the boss song before they
		// spawn.
		foreach (CHotspot hotspot in CLevelLayoutObj.hotspots) {
			if (!hotspot.isThere && hotspot.Object.pos.Y + hotspot.Object.YOffset > -256) {
				if (hotspot.type.type == EFORMATIONSTYPE.BOSS1_FORMATION1 || hotspot.type.type == EFORMATIONSTYPE.BOSS2_FORMATION2 || hotspot.type.type == EFORMATIONSTYPE.BOSS3_FORMATION1) {

					mainGame.playBossSong();
				}

				addNewHotspot(hotspot);
				hotspot.isThere = true;
			}
		}


		// Gameplay input and player updates run only while the game is neither paused nor on the
		// level-end panel.
		if (!pause && !levelEndLayout.visible) {
			mainLayout.update(time);

			player1.update(time);

			if (players == 2) {
				player2.update(time);

				// pressButtonShow flips every 0.5 time units, so the prompt blinks on and off once
				// per unit.
				pressButtonTime -= time;
				if (pressButtonTime <= 0) {
					pressButtonShow = !pressButtonShow;
					pressButtonTime = 0.5f;
				}
			}

			if (mainGame.currentGamePadState[0].IsConnected) {
				// A is polled as held rather than edge-detected, so shoot is called on every frame
				// the button is down.
				if (mainGame.currentGamePadState[0].IsButtonDown(Buttons.A)) {
					player1.shoot();
				}

				// A smart bomb fires on release: one of B, either trigger or either shoulder was
				// down last frame and is up now. It only fires when nextSmartBombTimer has run
				// out.
				if ((!mainGame.currentGamePadState[0].IsButtonDown(Buttons.B) && mainGame.previousGamePadState[0].IsButtonDown(Buttons.B)) ||
					(!mainGame.currentGamePadState[0].IsButtonDown(Buttons.LeftTrigger) && mainGame.previousGamePadState[0].IsButtonDown(Buttons.LeftTrigger)) ||
					(!mainGame.currentGamePadState[0].IsButtonDown(Buttons.LeftShoulder) && mainGame.previousGamePadState[0].IsButtonDown(Buttons.LeftShoulder)) ||
					(!mainGame.currentGamePadState[0].IsButtonDown(Buttons.RightTrigger) && mainGame.previousGamePadState[0].IsButtonDown(Buttons.RightTrigger)) ||
					(!mainGame.currentGamePadState[0].IsButtonDown(Buttons.RightShoulder) && mainGame.previousGamePadState[0].IsButtonDown(Buttons.RightShoulder))) {
					if (player1.nextSmartBombTimer <= 0) {
						player1.dropSmartBomb(time);
					}
				}
		
				// Dead zone: an axis with magnitude under 0.1 becomes 0, e.g. 0.05 gives 0 while
				// -0.4 stays. Y is negated because the stick reports up as positive and screen Y
				// grows downward.
				tmpVector.X = mainGame.currentGamePadState[0].ThumbSticks.Left.X;
				tmpVector.X = tmpVector.X < 0 ? (tmpVector.X > -0.1 ? 0f : tmpVector.X) : (tmpVector.X < 0.1 ? 0f : tmpVector.X );
				tmpVector.Y = -mainGame.currentGamePadState[0].ThumbSticks.Left.Y;
				tmpVector.Y = tmpVector.Y < 0 ? (tmpVector.Y > -0.1 ? 0f : tmpVector.Y) : (tmpVector.Y < 0.1 ? 0f : tmpVector.Y );
				// The step is speed times frame time; the clamp keeps each axis within ±step, so a
				// full stick moves exactly step per frame.
				float step = player1.speed * time;
				tmpVector.X *= step;
				tmpVector.Y *= step;
				tmpVector.X = MathHelper.Clamp(tmpVector.X, -step, step);
				tmpVector.Y = MathHelper.Clamp(tmpVector.Y, -step, step);

				// move is not called at all when both axes are zero.
				if (tmpVector.X != 0 || tmpVector.Y != 0) {
					player1.move(tmpVector.X, tmpVector.Y);
				}
			}
			if (players == 2) {
				// Player 2 is steered by pad 1 only while moveDirection is 1; the level-end code
				// sets it to 2 so the ships leave on their own.
				if (player2.moveDirection == 1) {
					if (mainGame.currentGamePadState[1].IsConnected) {
						if (mainGame.currentGamePadState[1].IsButtonDown(Buttons.A)) {
							player2.shoot();
						}
						
						if ((!mainGame.currentGamePadState[1].IsButtonDown(Buttons.B) && mainGame.previousGamePadState[1].IsButtonDown(Buttons.B)) ||
							(!mainGame.currentGamePadState[1].IsButtonDown(Buttons.LeftTrigger) && mainGame.previousGamePadState[1].IsButtonDown(Buttons.LeftTrigger)) ||
							(!mainGame.currentGamePadState[1].IsButtonDown(Buttons.LeftShoulder) && mainGame.previousGamePadState[1].IsButtonDown(Buttons.LeftShoulder)) ||
							(!mainGame.currentGamePadState[1].IsButtonDown(Buttons.RightTrigger) && mainGame.previousGamePadState[1].IsButtonDown(Buttons.RightTrigger)) ||
							(!mainGame.currentGamePadState[1].IsButtonDown(Buttons.RightShoulder) && mainGame.previousGamePadState[1].IsButtonDown(Buttons.RightShoulder))) {
							if (player2.nextSmartBombTimer <= 0) {
								player2.dropSmartBomb(time);
							}
						}
						
						// Same dead zone, scaling and clamp as for player 1, read from pad 1.
						tmpVector.X = mainGame.currentGamePadState[1].ThumbSticks.Left.X;
						tmpVector.X = tmpVector.X < 0 ? (tmpVector.X > -0.1 ? 0f : tmpVector.X) : (tmpVector.X < 0.1 ? 0f : tmpVector.X );
						tmpVector.Y = -mainGame.currentGamePadState[1].ThumbSticks.Left.Y;
						tmpVector.Y = tmpVector.Y < 0 ? (tmpVector.Y > -0.1 ? 0f : tmpVector.Y) : (tmpVector.Y < 0.1 ? 0f : tmpVector.Y );
						float step = player2.speed * time;
						tmpVector.X *= step;
						tmpVector.Y *= step;
						tmpVector.X = MathHelper.Clamp(tmpVector.X, -step, step);
						tmpVector.Y = MathHelper.Clamp(tmpVector.Y, -step, step);
						
						if (tmpVector.X != 0 || tmpVector.Y != 0) {
							player2.move(tmpVector.X, tmpVector.Y);
						}
					}
					
				}

				// A dead player with lives left respawns by pressing A on pad 0 or touching the
				// screen; this costs one life and clears isDeath.
				if (player1.isDeath && player1.lifes > 0) {
					bool pressed = false;
					if (mainGame.currentGamePadState[0].IsConnected && mainGame.currentGamePadState[0].IsButtonDown(Buttons.A) ) {
						pressed = true;
					} else if (mainGame.currentToucheState.AnyTouch()) {
						pressed = true;
					}
					if (pressed) {
						player1.lifes--;
						player1.isDeath = false;
					}
				}

				// Player 2 respawns only with A on pad 1, and both the check and the cost use
				// player1.lifes.
				if (player2.isDeath && player1.lifes > 0) {
					bool pressed = false;
					if (mainGame.currentGamePadState[1].IsConnected) {
						if (mainGame.currentGamePadState[1].IsButtonDown(Buttons.A)) {
							pressed = true;
						}

						if (pressed) {
							player1.lifes--;
							player2.isDeath = false;
						}
					}
				}

			}
		}

		// On the first frame of a touch, the first touch point, tested as a 1x1 box, records
		// whether it lands on either HUD bomb icon. This runs even while paused.
		if (mainGame.currentToucheState.AnyTouch()) {
			if (!mainGame.previouseToucheState.AnyTouch()) {
				Vector2 position = mainGame.currentToucheState.Position(0);
				
				if (MathHelperExtensions.collision2D(position.X, position.Y, 1, 1, hudBombPosition.X, hudBombPosition.Y, hudBombTexture.Width, hudBombTexture.Height)) {
					smartBombIconPressed1 = true;
				} else {
					smartBombIconPressed1 = false;
				}
				
				if (MathHelperExtensions.collision2D(position.X, position.Y, 1, 1, hudBombPosition2.X, hudBombPosition2.Y, hudBombTexture.Width, hudBombTexture.Height)) {
					smartBombIconPressed2 = true;
				} else {
					smartBombIconPressed2 = false;
				}
			}
			
		}
		
		// When the touch is lifted, each recorded icon press calls player1.dropSmartBomb if its
		// timer allows, and its flag is cleared.
		if (!mainGame.currentToucheState.AnyTouch()) {
			if (mainGame.previouseToucheState.AnyTouch()) {
				if (smartBombIconPressed1) {
					if (player1.nextSmartBombTimer <= 0) {
						player1.dropSmartBomb(time);
					}
					smartBombIconPressed1 = false;
				}
				if (smartBombIconPressed2) {
					if (player1.nextSmartBombTimer <= 0) {
						player1.dropSmartBomb(time);
					}
					smartBombIconPressed2 = false;
				}
			}
		}

		// The else branch of this test runs the pause and level-end menu.
		if (!pause && !levelEndLayout.visible) {
		// Touch steering is skipped while a bomb icon is held, so pressing an icon does not also
		// drag the ship.
		if ((mainGame.currentToucheState.AnyTouch()) && !smartBombIconPressed1 && !smartBombIconPressed2 ) {
			for (int i = 0; i < 1; i++) {
				Vector2 position = mainGame.currentToucheState.Position(i);
			
				// Any steering touch brings levelScrollingSpeed back to its default.
				levelScrollingSpeed = defaultLevelScrollingSpeed;

				// prevPos.Y == -9999 marks that no drag is in progress. The first frame stores the
				// ship and touch positions; later frames aim at the stored ship position plus the
				// touch movement since the last frame.
				if(prevPos.Y == -9999) {
					prevPos.X = player1.pos.X;
					prevPos.Y = player1.pos.Y;
					prevTouch.X = position.X;
					prevTouch.Y = position.Y;
				} else {
					float x = position.X - prevTouch.X + prevPos.X;
					float y = position.Y - prevTouch.Y + prevPos.Y;
					
					player1.moveTo( x, y );
					
					prevTouch.X = position.X;
					prevTouch.Y = position.Y;
				}
				
				
				// moveTo is then aimed at the touch point shifted by the layout's XOffset and 150
				// units up.
				player1.moveTo( position.X - mainLayout.XOffset, position.Y - 150 );

				// A steering touch also fires every frame.
				player1.shoot();
			}
		} else {
			// Lifting the finger resets the sentinel so the next touch starts a new drag.
			prevPos.Y = -9999;
		}



		// The camera follows the midpoint of both ships, or only the surviving ship when one is
		// dead, and is updated only on frames where a ship moved in X.
		if (players == 2) {
			if (player1.movedX || player2.movedX) {
				if (player1.isDeath) {
					tmpVector.X = player2.pos.X;
				} else if (player2.isDeath) {
					tmpVector.X = player1.pos.X;
				} else {
					tmpVector.X = (player1.pos.X + player2.pos.X) / 2;
				}
				
				
				// Maps ship X to a layout offset of -150 + (-256 * ((x - 150) / 1024 - 1)). For
				// example, x = 150 gives 106 and x = 1174 gives -150, so 1024 units of ship travel
				// slide the layout 256.
				float offsetX = tmpVector.X - 150;
				offsetX /= 1024;
				offsetX -= 1;
				offsetX *= -256;
				
				mainLayout.setXOffsetIgnoreSpeedAll(mainLayout, -150 + offsetX );
			}
		} else {
			if (player1.movedX) {

				float offsetX = player1.pos.X - 150;
				offsetX /= 1024;
				offsetX -= 1;
				offsetX *= -256;

				mainLayout.setXOffsetIgnoreSpeedAll(mainLayout, -150 + offsetX );
			}


		}
		// Scrolls the level by this frame's distance.
		moveLevel(0, curLevelScrollingSpeed);

		foreach (CItem item in items) {
			item.update(time);
		}

		// A bullet outside Y -50..1700 or X -250..2700 is marked gone and queued for removal.
		foreach (CBullet bullet in bullets) {
			if (!bullet.isThere) {
				continue;
			}

			bullet.update(time);
			
			if (bullet.pos.Y < -50 || bullet.pos.Y > 1600 + 100 || bullet.pos.X < -250 || bullet.pos.X > 2500 + 200) {
				bullet.isThere = false;
				removeBullets.Add(bullet);
			}
		}

		// Every enemy is updated, even one no longer present. A dead enemy (health <= 0) that has
		// fallen below Y 2800 is reported for removal.
		foreach (CEnemy enemy in enemies) {
			enemy.update(time);
			if (enemy.health <= 0 && enemy.pos.Y > 2800) {
				reportEnemyRemove(enemy);
			}

			if (!enemy.isThere) {
				continue;
			}
			
			// Contact with a collidable enemy deals colDamage * time, so contact damage is a rate
			// per time unit rather than a single hit.
			if (enemy.hotspot.type.collidable) {

                if (enemy.playerHitUpdate(player1, time)) {
                    if (!player1.isDeath) {
                        player1.dealDamage(enemy.hotspot.type.colDamage * time);
                    }
                }
				// isThere is checked again after player 1's hit test, so an enemy no longer
				// present is not tested against player 2 or against bullets.
				if( enemy.isThere && players == 2 ) {
                    if (enemy.playerHitUpdate(player2, time)) {
                        if (!player2.isDeath) {
                            player2.dealDamage(enemy.hotspot.type.colDamage * time);
                        }
                    }
				}

				if( enemy.isThere ) {
					foreach (CBullet bullet in bullets) {
						if (!bullet.isThere) {
							continue;
						}
						
						// A bullet with no player is an enemy shot and hurts enemies only when its
						// type has damageAll set.
						if (bullet.player == null && !bullet.type.damageAll) {
							continue;
						}
						
                        // Piercing (doNotDestroy) bullets are tested with the frame time; all
                        // others use a fixed 0.02.
                        if (enemy.bulletHitUpdate(bullet, (bullet.type.doNotDestroy ? time : 0.02f ))) {
							if (!bullet.type.doNotDestroy) {
								bullet.isThere = false;
								removeBullets.Add(bullet);

								// A magma bullet that hits bursts into a round of bulletLaser2 at
								// its position, keeping its player.
								if (bullet.type.type == EITEM.MAGMA) {
									createBulletRound(bulletLaser2, bullet.pos, null, bullet.player);
								}
							} else {
								// A sonic bullet loses 2500 damage per time unit while in contact
								// and disappears at 0; for example, 500 damage lasts 0.2 units. A
								// laser only gets userData set to 1.0.
								if (bullet.type.type == EITEM.SONIC) {
									bullet.damage -= time * 2500;
									if (bullet.damage <= 0) {
										bullet.isThere = false;
										removeBullets.Add(bullet);
									}
								} else if (bullet.type.type == EITEM.LASER) {
									bullet.userData = 1.0f;
								}
							}
							
							
						}

						// Once the current bullet is gone, the scan for this enemy ends, so one
						// enemy is hit by at most one destroyable bullet per frame.
						if (!bullet.isThere) {
							break;
						}
					}
				}
			}


			// Enemies of the same hotspot never hurt each other; enemy2 takes its own colDamage *
			// time when it touches this enemy.
			if( enemy.isThere && enemy.hotspot.type.collidableWithEnemys) {
				foreach (CEnemy enemy2 in enemies) {
					if (enemy.hotspot == enemy2.hotspot) {
						continue;
					}
					if (enemy2.enemyHitUpdate(enemy, time)) {
                        enemy2.dealDamage(enemy2.hotspot.type.colDamage * time, null);
					}
				}
			}
		}

		// Bullets with no player, or with both an enemy and a player set, can hit the ships.
		foreach (CBullet bullet in bullets) {
			if (!bullet.isThere) {
				continue;
			}

			if (bullet.player == null || (bullet.enemy != null && bullet.player != null)) {

				if (!player1.isDeath) {
                    if (player1.getClipRect().Intersects(bullet.getClipRect()))
                    {
                        bullet.isThere = false;
                        removeBullets.Add(bullet);
                        if (bullet.type.type == EITEM.MAGMA)
                        {
                            createBulletRound(bulletLaser, bullet.pos, bullet.enemy, bullet.player);
                        }

                        // The shield-hit or damage effect is chosen by whether the shield is up,
                        // but dealDamage with getDamage is called either way.
                        if (player1.shield > 0)
                        {
                            indicateShieldHit(player1, bullet.pos);
                        }
                        else
                        {
                            indicateDamage(bullet, 0, 0, 0);
                        }
                        player1.dealDamage(bullet.getDamage(player1));
						
					}
				}
				if( players == 2 && !player2.isDeath ) {
					if (player2.getClipRect().Intersects(bullet.getClipRect())) {
						bullet.isThere = false;
						removeBullets.Add(bullet);
						if (bullet.type.type == EITEM.MAGMA) {
							createBulletRound(bulletLaser, bullet.pos, bullet.enemy, bullet.player);
						}

						if (player2.shield > 0)
						{
							indicateShieldHit(player2, bullet.pos);
						}
						else
						{
                            indicateDamage(bullet, player2.pos.X, player2.pos.Y, 0);
						}
                        player2.dealDamage(bullet.getDamage(player2));
					}
				}
			}

		}

		// Bullet rounds requested during the collision passes are processed after those passes
		// finish.
		performBulletRound();

		// Items scroll with the level. A pickup removes every item of the same hotspot with a
		// burst emitter, and break ends the scan, so at most one pickup happens per frame. Player
		// 1 is checked first.
		foreach (CItem item in items) {
			item.pos.Y += curLevelScrollingSpeed;
			Rectangle itemRect = item.getClipRect();

			if (!player1.isDeath) {
				if (itemRect.Intersects(player1.getClipRect())) {
					setItemToPlayer(player1, item.type);
					foreach (CItem item2 in items) {
						if (item.hotspot == item2.hotspot) {
							item2.isThere = false;
							newEmitter( item2.image, item2.pos, Vector2.Zero, Vector2.Zero, Vector2.Zero, Vector2.Zero, 1, 1.5f, 0.5f, 0.5f, 1 );
							removeItems.Add(item2);
						}
					}
					break;
				}
			}

			if (players == 2 && item.isThere && !player2.isDeath) {
				if (itemRect.Intersects(player2.getClipRect())) {
					setItemToPlayer(player2, item.type);
					foreach (CItem item2 in items) {
						if (item.hotspot == item2.hotspot)
						{
							item2.isThere = false;
							newEmitter(item2.image, item2.pos, Vector2.Zero, Vector2.Zero, Vector2.Zero, Vector2.Zero, 1, 1.5f, 0.5f, 0.5f, 1 );
							removeItems.Add(item2);
						}
					}
					break;
				}
			}
		}

		// Emitters scroll with the level, emit and update; finished ones are queued.
		foreach (CParticleEmitter em in particleEmitter) {
			em.offsetY += curLevelScrollingSpeed;
			em.emitt();
			em.update(time);
			if (!em.isThere) {
				removeEmitterList.Add(em);
			}
		}

		// Deferred removals are applied only here, after all enumeration; removed bullets also get
		// inQueue cleared.
		if (removeEmitterList.Count > 0) {
			foreach (CParticleEmitter em in removeEmitterList) {
				particleEmitter.Remove(em);
			}
			removeEmitterList.Clear();
		}
		foreach (CItem item in removeItems) {
			items.Remove(item);
		}
		removeItems.Clear();

		foreach (CEnemy enemy in removeEnemies) {
			enemy.isThere = false;
			enemies.Remove(enemy);
		}
		removeEnemies.Clear();

		foreach (CBullet bullet in removeBullets) {
			bullet.isThere = false;
			bullet.inQueue = false;
			bullets.Remove(bullet);
		}
		
		removeBullets.Clear();

		// Each sound object is advanced by the frame time.
		explosion1Snd.update(time);
		explosion2Snd.update(time);
		explosion3Snd.update(time);
		gunShot.update(time);
		companionShot.update(time);
		plasmaShot.update(time);
		laserShot.update(time);
		sonicShot.update(time);
		magmaShot.update(time);
		smartBombShot.update(time);
		itemGunSnd.update(time);
		itemBombSnd.update(time);
		itemMagmaSnd.update(time);
		itemLaserSnd.update(time);
		itemSonicSnd.update(time);
		itemRocketSnd.update(time);
		itemPlasmaSnd.update(time);
		item1UpSnd.update(time);
		itemHealthSnd.update(time);
		itemShieldSnd.update(time);
		itemCompanionSnd.update(time);
		
		// The level loops: past 164*512 (83968) it moves back by dif = -20480 + (83968 - Y). For Y
		// = 84000, dif = -20512 and Y becomes 63488. Enemy yoffsets move by the same dif so they
		// keep their place on screen.
		if( levelPos.Y > 164 * 512 ) {
			float dif = -(40 * 512) + (164 * 512 - levelPos.Y);
			moveLevel(0, dif);

			foreach (CEnemy enemy in enemies) {
				enemy.yoffset += dif;
			}

		}
		// Levels 5, 11 and 17 end when the boss timer endBossKilledTimer runs out; other levels end
		// once levelPos.Y passes 62488. Either way the ships switch to moveDirection 2 and leave
		// the screen.
		if( mainGame.levelIndex == 5 || mainGame.levelIndex == 11 || mainGame.levelIndex == 17 ) {
			// The countdown runs only while endBossKilledTimer is positive and triggers the exit
			// once when it crosses zero.
			if( endBossKilledTimer > 0 ) {
				endBossKilledTimer -= time;
				if( endBossKilledTimer <= 0  ) {
                    player1.moveDirection = 2;
					if( players == 2 ) {
						player2.moveDirection = 2;
					}
				}

			}
		} else if( levelPos.Y > 62488 ) {
            player1.moveDirection = 2;
			if( players == 2 ) {
                player2.moveDirection = 2;
			}
		}
		
		// The level ends when a living ship flies above Y -1600. Level 17 finishes the game, and a
		// single player also gets the all-complete achievement. Trial mode from level index 2 ends
		// in game over; any other level shows the level-end panel with resume selected.
		if (!levelEndLayout.visible) {
			if ((!player1.isDeath && player1.pos.Y < -1200 - 400) ||
			    (players == 2 && !player2.isDeath && player2.pos.Y < - 1200 - 400)) {
				if (mainGame.levelIndex == 17) {
					mainGame.levelEndScreen.gameOver = false;
					mainGame.switchGameMode(EGMODE.GMODE_GAMEOVER);
					gameFinished = true;
					if (mainGame.gameLoop.players == 1) {
						mainGame.setAchievmentAllComplete();
					}
					return;
				}

				if (mainGame.isTrial && mainGame.levelIndex >= 2) {
					mainGame.levelEndScreen.gameOver = true;
					mainGame.switchGameMode(EGMODE.GMODE_GAMEOVER);
					return;
				}

				levelEndLayout.visible = true;
				activateLevelEndResumeButton();
			}


			// Game over needs no lives left and every ship dead. deathTimer delays it, and update
			// returns early on each frame it counts down.
			if (player1.lifes == 0) {
				if (players == 2) {
					if (player1.isDeath && player2.isDeath) {
						if (deathTimer > 0) {
							deathTimer -= time;
							return;
						}

						mainGame.levelEndScreen.gameOver = true;
						mainGame.switchGameMode(EGMODE.GMODE_GAMEOVER);
						return;
					}
				} else {
					if (player1.isDeath) {
						if (deathTimer > 0) {
							deathTimer -= time;
							return;
						}
						
						mainGame.levelEndScreen.gameOver = true;
						mainGame.switchGameMode(EGMODE.GMODE_GAMEOVER);
						return;
					}
				}
			}
		}
		} else { //pause

			// The selected button's hover image toggles about every 0.01 time units to blink the
			// highlight.
			if (buttonBlinkTime <= 0) {
				if (buttonResumeActivated) {
					buttonResumeHover.visible = !buttonResumeHover.visible;
					buttonLevelEndResumeHover.visible = !buttonLevelEndResumeHover.visible;
				} else if (buttonRestartActivated) {
					buttonRestartHover.visible = !buttonRestartHover.visible;
					buttonLevelEndRestartHover.visible = !buttonLevelEndRestartHover.visible;
				} else if (buttonMainMenuActivated) {
					buttonMainMenuHover.visible = !buttonMainMenuHover.visible;
				}

				buttonBlinkTime = 0.01f;
			} else {
				buttonBlinkTime -= time;
			}

			// A stick step counts only on the frame the axis crosses ±0.3, so holding the stick
			// moves the selection once. Pushing up gives upDown -1.
			int leftRight = 0;
			int upDown = 0;	
			bool pressed = false;
			bool pressedB = false;

			if (mainGame.currentGamePadState != null) {
				if (mainGame.currentGamePadState[0].IsConnected) {

					if (mainGame.currentGamePadState[0].ThumbSticks.Left.X > 0.3 && mainGame.previousGamePadState[0].ThumbSticks.Left.X < 0.3) {
						leftRight = 1;
					} else if (mainGame.currentGamePadState[0].ThumbSticks.Left.X < -0.3 && mainGame.previousGamePadState[0].ThumbSticks.Left.X > -0.3) {
						leftRight = -1;
					}
					if (mainGame.currentGamePadState[0].ThumbSticks.Left.Y > 0.3 && mainGame.previousGamePadState[0].ThumbSticks.Left.Y < 0.3) {
						upDown = -1;
					} else if (mainGame.currentGamePadState[0].ThumbSticks.Left.Y < -0.3 && mainGame.previousGamePadState[0].ThumbSticks.Left.Y > -0.3) {
						upDown = 1;
					}

					if (mainGame.currentGamePadState[0].IsButtonDown(Buttons.A ) && !mainGame.previousGamePadState[0].IsButtonDown(Buttons.A ) ) {
						pressed = true;
					}
					
					if (mainGame.currentGamePadState[0].IsButtonDown(Buttons.B ) && !mainGame.previousGamePadState[0].IsButtonDown(Buttons.B )) {
						pressedB = true;
					}
				
				}

				// B closes the pause menu but does nothing on the level-end panel.
				if (pressedB) {
					if (!levelEndLayout.visible) {
						switchPause();
					}
				}
			
				// The pause menu's three buttons form a cycle Resume, Restart, Main Menu: down or
				// right moves forward and up or left moves back. A runs the selected action before
				// navigation is read.
				if (!levelEndLayout.visible) {
					if (buttonResumeActivated) {
						if (pressed) {
							performeResume();
						}
						
						if (upDown > 0) {
							activateRestartButton();
						} else if (upDown < 0) {
							activateMainMenuButton();
						} else if (leftRight > 0) {
							activateRestartButton();
						} else if (leftRight < 0) {
							activateMainMenuButton();
						}
					} else if (buttonRestartActivated) {
						if (pressed) {
							performeRestart();
						}
						
						if (upDown > 0) {
							activateMainMenuButton();
						} else if (upDown < 0) {
							activateResumeButton();
						} else if (leftRight > 0) {
							activateMainMenuButton();
						} else if (leftRight < 0) {
							activateResumeButton();
						}
					} else if (buttonMainMenuActivated) {
						if (pressed) {
							performeMainMenu();
						}
						
						if (upDown > 0) {
							activateResumeButton();
						} else if (upDown < 0) {
							activateRestartButton();
						} else if (leftRight > 0) {
							activateResumeButton();
						} else if (leftRight < 0) {
							activateRestartButton();
						}
					}
				} else {
					// The level-end panel has two buttons, so any direction switches between them.
					if (buttonResumeActivated) {
						if (pressed) {
							performeLevelEndResume();
						}
							
						if (upDown > 0) {
							activateLevelEndRestartButton();
						} else if (upDown < 0) {
							activateLevelEndRestartButton();
						} else if (leftRight > 0) {
							activateLevelEndRestartButton();
						} else if (leftRight < 0) {
							activateLevelEndRestartButton();
						}
					} else if (buttonRestartActivated) {
						if (pressed) {
							performeLevelEndRestart();
						}
						
						if (upDown > 0) {
							activateLevelEndResumeButton();
						} else if (upDown < 0) {
							activateLevelEndResumeButton();
						} else if (leftRight > 0) {
							activateLevelEndResumeButton();
						} else if (leftRight < 0) {
							activateLevelEndResumeButton();
						}
					}
				}


			}


			// Releasing a touch runs the button under the position read from the current touch
			// state. Otherwise, when the position has changed, the button under it becomes
			// selected.
			Vector2 mpos = mainGame.currentToucheState.Position(0);

			Vector2 prevMpos = mainGame.previouseToucheState.Position(0);
			
			if (!mainGame.currentToucheState.AnyTouch() && mainGame.previouseToucheState.AnyTouch()) {
				if (!levelEndLayout.visible) {
					if (buttonResume.pointInObj(mpos.X, mpos.Y)) {
						performeResume();
					} else if (buttonRestart.pointInObj(mpos.X, mpos.Y)) {
						performeRestart();
					} else if (buttonMainMenu.pointInObj(mpos.X, mpos.Y)) {
						performeMainMenu();
					}
				} else {
					if (buttonLevelEndResume.pointInObj(mpos.X, mpos.Y)) {
						performeLevelEndResume();
					} else if (buttonLevelEndRestart.pointInObj(mpos.X, mpos.Y)) {
						performeLevelEndRestart();
					}
				}
			} else {
				if (mpos.X != prevMpos.X || mpos.Y != prevMpos.Y) {
					if (!levelEndLayout.visible) {
						if (buttonResume.pointInObj(mpos.X, mpos.Y)) {
							activateResumeButton();
						} else if (buttonRestart.pointInObj(mpos.X, mpos.Y)) {
							activateRestartButton();
						} else if (buttonMainMenu.pointInObj(mpos.X, mpos.Y)) {
							activateMainMenuButton();
						}
					} else {
						if (buttonLevelEndResume.pointInObj(mpos.X, mpos.Y)) {
							activateLevelEndResumeButton();
						} else if (buttonLevelEndRestart.pointInObj(mpos.X, mpos.Y)) {
							activateLevelEndRestartButton();
						}
					}

				}
			}

			// On the level-end panel the level keeps scrolling at 200 per time unit while the
			// score tally updates, with the same loop-back as during play.
			if (levelEndLayout.visible) {
				moveLevel(0, 200 * time);
				updateLevelEndScore(time);

				if (levelPos.Y > 164 * 512) {
					float dif = -(40 * 512) + (164 * 512 - levelPos.Y);
					moveLevel(0, dif);
					foreach (CEnemy enemy in enemies) {
						enemy.yoffset += dif;
					}

				}
			}
		}

	}
	}
}
