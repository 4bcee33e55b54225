using System.Collections.Generic;

#if WINDOWS_PHONE

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

#else

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

#endif

using DradeVia;

namespace MACE {
	public partial class CGameLoopScreen : GameScreen {


		public void drawLayout(CLevelLayoutObj node, Color defaultSceneColor) {

			//player
			if (node.hookId == 0) {
				tmpVector4.X = player1.pos.X + node.XOffset;
				tmpVector4.Y = player1.pos.Y;
				if (GameActivity.modi3D) tmpVector4.X += GameActivity.inGameXOffset * 0.1f;
				spriteBatch.Draw(player1.image[player1.currentImageIndex], tmpVector4, null, defaultSceneColor,
					0.0f, player1.origin, 1.0f, SpriteEffects.None, 0.0f);

				#region companion
				if (player1.companion != null)
					player1.companion.draw(defaultSceneColor, node.XOffset);
				#endregion

				spriteBatch.End();

				SpriteBatchExtensions.Begin(spriteBatch, SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);

				//glow
				if (player1.godMod > 0.0f) {
					if (player1.currentBlinkTime > 0.0f) {
						if (player1.currentBlinkTime > 0.15f) {
							spriteBatch.Draw(player1.image[player1.currentImageIndex], tmpVector4, null, defaultSceneColor,
								0.0f, player1.origin, 1.0f, SpriteEffects.None, 0.0f);
						}
					}
					else {
						player1.currentBlinkTime = 0.3f;
					}

				}

				#region shield
				if (player1.shield > 0.0f) {
					if (shieldBlink > 0.0f) {
						spriteBatch.Draw(
							shieldTexture,
							tmpVector4,
							null,
							defaultSceneColor,
							0.0f,
							shieldOrigin,
							1.0f,
							SpriteEffects.None,
							0.0f);
					}
					shieldBlink += globalTime;
					if (shieldBlink > 0.03f) {
						shieldBlink = -0.03f;
					}
				}
				#endregion

				tmpVector4.X += player1.leftTrailPos[player1.currentImageIndex].X;
				tmpVector4.Y += player1.leftTrailPos[player1.currentImageIndex].Y;
				spriteBatch.Draw(player1.anim.getTexture(), tmpVector4, null, defaultSceneColor,
					0.0f, player1.origin, 1.0f, SpriteEffects.None, 0.0f);

				tmpVector4.X = player1.pos.X + node.XOffset + player1.rightTrailPos[player1.currentImageIndex].X;
				tmpVector4.Y = player1.pos.Y + player1.rightTrailPos[player1.currentImageIndex].Y;
				if (GameActivity.modi3D) tmpVector4.X += GameActivity.inGameXOffset * 0.1f;
				spriteBatch.Draw(player1.anim2.getTexture(), tmpVector4, null, defaultSceneColor,
					0.0f, player1.origin, 1.0f, SpriteEffects.None, 0.0f);

				spriteBatch.End();

				SpriteBatchExtensions.Begin(spriteBatch, GameActivity.orthoMatrix);

				//player2
				if (players == 2) {
					tmpVector4.X = player2.pos.X + node.XOffset;
					tmpVector4.Y = player2.pos.Y;
					spriteBatch.Draw(player2.image[player2.currentImageIndex], tmpVector4, null, defaultSceneColor,
						0.0f, player2.origin, 1.0f, SpriteEffects.None, 0.0f);

					#region companion
					if (player2.companion != null)
						player2.companion.draw(defaultSceneColor, node.XOffset);
					#endregion

					spriteBatch.End();

					SpriteBatchExtensions.Begin(spriteBatch, SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);

					//glow
					if (player2.godMod > 0.0f) {
						if (player2.currentBlinkTime > 0.0f) {
							if (player2.currentBlinkTime > 0.15f) {
								spriteBatch.Draw(player2.image[player2.currentImageIndex], tmpVector4, null, defaultSceneColor,
									0.0f, player2.origin, 1.0f, SpriteEffects.None, 0.0f);
							}
						}
						else {
							player2.currentBlinkTime = 0.3f;
						}
					}

					#region shield
					if (player2.shield > 0.0f) {
						if (shieldBlink > 0.0f) {
							spriteBatch.Draw(
								shieldTexture,
								tmpVector4,
								null,
								defaultSceneColor,
								0.0f,
								shieldOrigin,
								1.0f,
								SpriteEffects.None,
								0.0f);
						}
						shieldBlink += globalTime;
						if (shieldBlink > 0.03f) {
							shieldBlink = -0.03f;
						}
					}
					#endregion

					tmpVector4.X += player2.leftTrailPos[player2.currentImageIndex].X;
					tmpVector4.Y += player2.leftTrailPos[player2.currentImageIndex].Y;
					spriteBatch.Draw(player2.anim.getTexture(), tmpVector4, null, defaultSceneColor,
						0.0f, player2.origin, 1.0f, SpriteEffects.None, 0.0f);

					tmpVector4.X = player2.pos.X + node.XOffset + player2.rightTrailPos[player2.currentImageIndex].X;
					tmpVector4.Y = player2.pos.Y + player2.rightTrailPos[player2.currentImageIndex].Y;
					spriteBatch.Draw(player2.anim2.getTexture(), tmpVector4, null, defaultSceneColor,
						0.0f, player2.origin, 1.0f, SpriteEffects.None, 0.0f);

					spriteBatch.End();

					SpriteBatchExtensions.Begin(spriteBatch, GameActivity.orthoMatrix);
					//player2 end
				}
			}

			//enemy
			foreach (CEnemy enemy in enemies) {
				if (enemy.hotspot.type.hookId == node.hookId) {
					tmpVector4.X = enemy.pos.X + node.XOffset;
					tmpVector4.Y = enemy.pos.Y;
					if (GameActivity.modi3D) tmpVector4.X += GameActivity.inGameXOffset * 0.1f;
					enemy.drawBeforeBullet(tmpVector4, defaultSceneColor);
				}
			}

			spriteBatch.End();

			//bullets - glow and shadow
			foreach (CBullet bullet in bullets) {
				if (bullet.hookId == node.hookId) {
					SpriteBatchExtensions.Begin(spriteBatch, SpriteSortMode.Immediate, bullet.type.blend, GameActivity.orthoMatrix);
					tmpVector4.X = bullet.pos.X + node.XOffset;
					tmpVector4.Y = bullet.pos.Y;

					if (bullet.type.type == EITEM.SONIC) {
						MiscHelper.getNewColorFromAlpha(defaultSceneColor, out tmpColor, bullet.damage / bullet.type.damage);
					}
					if (GameActivity.modi3D) tmpVector4.X += GameActivity.inGameXOffset * 0.1f;
					spriteBatch.Draw(bullet.image, tmpVector4, null, (bullet.type.type == EITEM.SONIC) ? tmpColor : defaultSceneColor,
						bullet.rotation, bullet.type.origin, 1.0f, SpriteEffects.None, 0.0f);

					spriteBatch.End();
				}
			}

			//enemys
			SpriteBatchExtensions.Begin(spriteBatch, GameActivity.orthoMatrix);
			foreach (CEnemy enemy in enemies) {
				if (enemy.hotspot.type.hookId == node.hookId) {
					tmpVector4.X = enemy.pos.X + node.XOffset;
					tmpVector4.Y = enemy.pos.Y;
					if (GameActivity.modi3D) tmpVector4.X += GameActivity.inGameXOffset * 0.1f;
					enemy.draw(tmpVector4, defaultSceneColor);
				}
			}

			//items
			if (node.hookId == 0) {
				foreach (CItem item in items) {
					tmpVector4.X = item.pos.X + node.XOffset;
					if (GameActivity.modi3D) tmpVector4.X += GameActivity.inGameXOffset * 0.2f;
					tmpVector4.Y = item.pos.Y;
					spriteBatch.Draw(item.image, tmpVector4, null, defaultSceneColor,
						0.0f, item.origin, 1.0f, SpriteEffects.None, 0.0f);

					if (item.blink > 0.0f) {
						spriteBatch.End();
						SpriteBatchExtensions.Begin(spriteBatch, SpriteSortMode.Immediate, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
						spriteBatch.Draw(item.image, tmpVector4, null, defaultSceneColor,
							0.0f, item.origin, 1.0f, SpriteEffects.None, 0.0f);
						spriteBatch.End();
						SpriteBatchExtensions.Begin(spriteBatch, GameActivity.orthoMatrix);
					}
				}
			}

			//particleemitter shadow
			foreach (CParticleEmitter pe in particleEmitter) {
				if (node.hookId == pe.hookId) {
					if (pe.isOnPlayer == null) {
						if (!pe.noOffset)
							pe.offsetX = node.XOffset;
					}
					else {
						pe.offsetX = pe.isOnPlayer.pos.X + node.XOffset;
						pe.offsetY = pe.isOnPlayer.pos.Y;
					}
					pe.draw(defaultSceneColor);
				}
			}
			
			spriteBatch.End();

			//bullets - bullets
			SpriteBatchExtensions.Begin(spriteBatch, SpriteSortMode.Immediate, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
			foreach (CBullet bullet in bullets) {
				if (bullet.hookId == node.hookId) {
					if (bullet.type.type == EITEM.MAGMA) {
						tmpVector4.X = bullet.pos.X + node.XOffset;
						tmpVector4.Y = bullet.pos.Y + ((bullet.player == null) ? 30 : -30);
						spriteBatch.Draw(bullet.type.glow, tmpVector4, null, defaultSceneColor,
							bullet.rotation, bullet.type.glowOrigin, 1.0f, SpriteEffects.None, 0.0f);
					}
					else if (bullet.type.type == EITEM.SONIC) {
						MiscHelper.getNewColorFromAlpha(defaultSceneColor, out tmpColor, bullet.damage / bullet.type.damage);
						tmpVector4.X = bullet.pos.X + node.XOffset;
						tmpVector4.Y = bullet.pos.Y;
						spriteBatch.Draw(bullet.type.glow, tmpVector4, null, tmpColor,
							bullet.rotation, bullet.type.glowOrigin, 1.0f, SpriteEffects.None, 0.0f);
					}
					else if ((bullet.type.type == EITEM.LASER) && (bullet.userData != 0.0f)) {
						bullet.userData = 0.0f;
						tmpVector4.X = bullet.pos.X + node.XOffset - 30;
						tmpVector4.Y = bullet.pos.Y;
						spriteBatch.Draw(bulletLaserGlow, tmpVector4, null, defaultSceneColor,
							bullet.rotation, bullet.type.origin, 1.0f, SpriteEffects.None, 0.0f);
					}
				}
			}

			spriteBatch.End();
			SpriteBatchExtensions.Begin(spriteBatch, GameActivity.orthoMatrix);
		}

		public CParticleEmitter getFreeParticleEmitter() {
			CParticleEmitter result = null;
			for (int i = 0; i < particleEmitterCount; i++) {
				if (particleEmitterArray[i].isThere == false) {
					result = particleEmitterArray[i];
					break;
				}
			}
			return result;
		}

		public void clearParticles() {
			foreach (CParticleEmitter pe in particleEmitter) {
				pe.isThere = false;
			}
			particleEmitter.Clear();
		}

		public void reset() {
			clearParticles();
		}

		#region helper
		public void setLevelDifficultyFromIndex(int difficultyIndex) {
			difficulty = difficultyIndex;
			if (difficultyIndex == 0) {
				//Easy
				healthFactor = 0.5f;
			}
			else if (difficultyIndex == 1) {
				//medium
				healthFactor = 1.0f;
			}
			else {
				//Hard
				healthFactor = 1.5f;
			}

			if (players == 2) healthFactor += 0.5f;
		}
		#endregion

		public int subHotspotEnemy(CEnemy enemy) {
			enemy.hotspot.count--;
			if ((enemy.hotspot.count == 0) && (enemy.hotspot.dropItem > 0)) {
				//random drop from hotspot
				int offsetX = -300 * ((enemy.hotspot.count / 2) - 1);
				if (enemy.hotspot.item1Up) {
					addItem(enemy, EITEM.ONEUP, offsetX);
					offsetX += 300;
				}
				if (enemy.hotspot.itemBomb) {
					addItem(enemy, EITEM.BOMB, offsetX);
					offsetX += 300;
				}
				if (enemy.hotspot.itemCompanion) {
					if (player1.companion == null) {
						addItem(enemy, EITEM.COMPANION, offsetX);
					}
					else if (players == 2) {
						if (player2.companion == null)
							addItem(enemy, EITEM.COMPANION, offsetX);
						else {
							int r = mainGame.random.Next(300);
							if (r > 200) {
								addItem(enemy, EITEM.HEALTH, offsetX);
							}
							else if (r > 100) {
								addItem(enemy, EITEM.SHIELD, offsetX);
							}
							else {
								addItem(enemy, EITEM.BOMB, offsetX);
							}
						}
					}
					else {
						//player1 already has comanion
						int r = mainGame.random.Next(300);
						if (r > 200) {
							addItem(enemy, EITEM.HEALTH, offsetX);
						}
						else if (r > 100) {
							addItem(enemy, EITEM.SHIELD, offsetX);
						}
						else {
							addItem(enemy, EITEM.BOMB, offsetX);
						}
					}
					offsetX += 300;
				}
				if (enemy.hotspot.itemGun) {
					addItem(enemy, EITEM.GUN, offsetX);
					offsetX += 300;
				}
				if (enemy.hotspot.itemHealth) {
					addItem(enemy, EITEM.HEALTH, offsetX);
					offsetX += 300;
				}
				if (enemy.hotspot.itemLaser) {
					addItem(enemy, EITEM.LASER, offsetX);
					offsetX += 300;
				}
				if (enemy.hotspot.itemMagma) {
					addItem(enemy, EITEM.MAGMA, offsetX);
					offsetX += 300;
				}
				if (enemy.hotspot.itemPlasma) {
					addItem(enemy, EITEM.PLASMA, offsetX);
					offsetX += 300;
				}
				if (enemy.hotspot.itemRocket) {
					if (player1.secondBulletType == null) {
						addItem(enemy, EITEM.ROCKET, offsetX);
					}
					else if (players == 2) {
						if (player2.secondBulletType == null)
							addItem(enemy, EITEM.ROCKET, offsetX);
						else {
							int r = mainGame.random.Next(300);
							if (r > 200) {
								addItem(enemy, EITEM.HEALTH, offsetX);
							}
							else if (r > 100) {
								addItem(enemy, EITEM.SHIELD, offsetX);
							}
							else {
								addItem(enemy, EITEM.BOMB, offsetX);
							}
						}
					}
					else {
						//player1 already has a second weapon
						int r = mainGame.random.Next(300);
						if (r > 200) {
							addItem(enemy, EITEM.HEALTH, offsetX);
						}
						else if (r > 100) {
							addItem(enemy, EITEM.SHIELD, offsetX);
						}
						else {
							addItem(enemy, EITEM.BOMB, offsetX);
						}
					}
					offsetX += 300;
				}
				if (enemy.hotspot.itemShield) {
					addItem(enemy, EITEM.SHIELD, offsetX);
					offsetX += 300;
				}
				if (enemy.hotspot.itemSonic) {
					addItem(enemy, EITEM.SONIC, offsetX);
					offsetX += 300;
				}
			}
			return enemy.hotspot.count;
		}

		public CPlayer getNearestPlayer(Vector2 pos) {
			if (players == 2) {
				player1.pos.Sub(pos, out tmpVector2);
				float dst1 = tmpVector2.LengthSquared();
				player2.pos.Sub(pos, out tmpVector2);
				if (tmpVector2.LengthSquared() < dst1) {
					return player2;
				}
				return player1;
			}
			else {
				return player1;
			}
		}

		public CEnemy getNearestEnemy(Vector2 pos) {
			CEnemy result = null;
			float dist;
			float distold = 100000000;

			foreach (CEnemy enemy in enemies) {
				if ((enemy.hotspot.type.collidable &&
					(enemy.health > 0.0f) &&
					(enemy.pos.Y >= -100.0f) &&
					(enemy.pos.Y <= 1700.0f) &&
					(enemy.pos.X >= -100.0f) &&
					(enemy.pos.X <= 2300.0f))) {

					enemy.getNearestPos(pos).Sub(pos, out tmpVector3);
					dist = tmpVector3.LengthSquared();
					if (dist < distold) {
						distold = dist;
						result = enemy;
					}
				}
			}

			return result;
		}

		public bool reportEnemyDestroyed(CEnemy enemy, CPlayer player) {
			if (player != null) {
				player.enemysKilled++;
				if (mainGame.gameLoop.players == 1)
					mainGame.setAchievmentByKills(player.enemysKilled);
			}

			//EXPLOSION hotspots
			switch (enemy.hotspot.type.type) {
				case EFORMATIONSTYPE.ENEMY14_FORMATION1_1:
				case EFORMATIONSTYPE.ENEMY14_FORMATION2_1:
				case EFORMATIONSTYPE.ENEMY14_FORMATION3_1:
				case EFORMATIONSTYPE.ENEMY14_FORMATION4_1:
				case EFORMATIONSTYPE.ENEMY14_FORMATION5_1:
					if (enemy.index == (enemy.hotspot.type.size / 2)) {
						enemy.indicateExplosion(enemy.pos);
					}
					break;
				default:
					enemy.indicateExplosion(enemy.pos);
					break;
			}
			int remaining = subHotspotEnemy(enemy);
			foreach (CBullet bullet in bullets) {
				bullet.clearTarget(enemy);
			}

			if (remaining == 0)
				return true;
			return false;
		}

		public void reportEnemyRemove(CEnemy enemy) {
			enemy.isThere = false;
			foreach (CBullet bullet in bullets) {
				bullet.clearTarget(enemy);
			}
			removeEnemy(enemy);
		}

		public void endLevel() {
			endBossKilledTimer = 3.0f;
		}

		public void activateResumeButton() {
			resetAllHoverButtons();
			buttonResumeHover.visible = true;
			buttonResumeActivated = true;
		}

		public void activateRestartButton() {
			resetAllHoverButtons();
			buttonRestartHover.visible = true;
			buttonRestartActivated = true;
		}

		public void activateMainMenuButton() {
			resetAllHoverButtons();
			buttonMainMenuHover.visible = true;
			buttonMainMenuActivated = true;
		}

		public void performeResume() {
			pause = false;
		}

		public void performeRestart() {
			mainGame.loadCurrentLevelData();
			pause = false;
		}

		public void performeMainMenu() {
			pause = false;
			mainGame.switchGameMode(EGMODE.GMODE_MENU);
		}

		public void activateLevelEndResumeButton() {
			resetAllHoverButtons();
			buttonLevelEndResumeHover.visible = true;
			buttonResumeActivated = true;
		}

		public void activateLevelEndRestartButton() {
			resetAllHoverButtons();
			buttonLevelEndRestartHover.visible = true;
			buttonRestartActivated = true;
		}

		public void performeLevelEndResume() {
			//next level, wrap around after the last one
			mainGame.levelIndex++;
			if (mainGame.levelIndex >= mainGame.levelDirs.Length)
				mainGame.levelIndex = 0;

			bool newWorld = (mainGame.levelIndex == 6) || (mainGame.levelIndex == 12);
			if (newWorld) {
				if (mainGame.gameLoop.players == 1) {
					if (mainGame.levelIndex == 6)
						mainGame.setAchievmentW1Complete();
					else if (mainGame.levelIndex == 12)
						mainGame.setAchievmentW2Complete();
				}
				mainGame.loadingScreen.setLevel(mainGame.levelIndex);
				mainGame.switchGameMode(EGMODE.GMODE_LOADING);
			}
			else {
				loadLevel(mainGame.levelIndex);
			}

			mainGame.saveCurrentLevelData();
			levelEndLayout.visible = false;
		}

		public void performeLevelEndRestart() {
			mainGame.loadCurrentLevelData();
			levelEndLayout.visible = false;
		}

		public void resetAllHoverButtons() {
			buttonResumeActivated = buttonRestartActivated = buttonMainMenuActivated = false;
			buttonResumeHover.visible = false;
			buttonRestartHover.visible = false;
			buttonMainMenuHover.visible = false;
			buttonLevelEndResumeHover.visible = false;
			buttonLevelEndRestartHover.visible = false;
		}

        public void InitializeInstanceFields() {
            buttonBlinkTime = 0f;

            mainLayout = null;

            ROTATETOPLAYER = 9998;
            ROTATETOFLYDIRECTION = 9997;

            levelPos = new Vector2();

            bullets = new List<MACE.CBullet>();

            removeBullets = new List<MACE.CBullet>();

            levelXOffset = -256f;

            smartBombIconPressed1 = false;

            smartBombIconPressed2 = false;

            pause = false;

            endBossKilledTimer = 0f;

            prevPos = new Vector2();
            prevTouch = new Vector2();

            globalTime = 0f;

            enemy1ArraySize = 100;

            enemy2ArraySize = 100;

            enemy3ArraySize = 100;

            enemy4ArraySize = 100;

            enemy5ArraySize = 100;

            enemy6ArraySize = 100;

            enemy7ArraySize = 100;

            enemy8ArraySize = 100;

            enemy9ArraySize = 100;

            enemy10ArraySize = 100;

            enemy11ArraySize = 100;

            enemy12ArraySize = 100;

            enemy13ArraySize = 100;

            enemy14ArraySize = 200;

            enemyBoss1ArraySize = 100;

            enemyBoss2ArraySize = 100;

            enemyBoss2bArraySize = 100;

            enemyBoss3ArraySize = 100;

            enemyTower1ArraySize = 100;

            enemyTower2ArraySize = 100;

            enemyTower3ArraySize = 100;

            enemyTower4ArraySize = 100;

            enemyTower5ArraySize = 100;

            enemyTower6ArraySize = 100;

            enemyTower7ArraySize = 100;

            enemyTower8ArraySize = 100;

            enemyTower9ArraySize = 100;

            block1ArraySize = 100;

            block2ArraySize = 100;

            block3ArraySize = 100;

            block4ArraySize = 100;

            block5ArraySize = 100;

            block6ArraySize = 100;

            block7ArraySize = 100;

            block8ArraySize = 100;

            block9ArraySize = 100;

            block10ArraySize = 100;

            bulletRoundArraySize = 10;
            pressButtonString = null;

            bulletRounds = new List<MACE.CBulletRound>();

            tower3BulletRotationsOffset = 0f;

            boss2BoundingBoxHead = new CVertices2D(4);
            boss2BoundingBoxBody = new CVertices2D(4);
            boss2BoundingBoxBodyEnd = new CVertices2D(4);

            enemies = new List<MACE.CEnemy>();

            removeEnemies = new List<MACE.CEnemy>();
            particleEmitterCount = 1000;
            removeEmitterList = new List<MACE.CParticleEmitter>();
            particleEmitter = new List<MACE.CParticleEmitter>();

            items = new List<MACE.CItem>();

            removeItems = new List<MACE.CItem>();

            defaultLevelScrollingSpeed = 200f;

            levelScrollingSpeed = 200f;

            particleVelocityA = new Vector2(80f, 80f);

            particleVelocityB = new Vector2(-80f, -80f);

            particleVelocity = new Vector2();

            tmpVector = new Vector2();

            tmpVector2 = new Vector2();

            tmpVector3 = new Vector2();

            tmpVector4 = new Vector2();

            tmpColor = new Color(1, 1, 1, 1);

            hitSndPlayed = false;
            tmpRectagle = new Rectangle();
            curLevelScrollingSpeed = 0f;

            bulletArraySize = 500;
            firstControlPoints = new List<Vector2>();
            secondControlPoints = new List<Vector2>();

            shieldBlink = 0f;

            players = 1;

            pressButtonTime = 0f;
            pressButtonShow = false;

            healthFactor = 1.0f;

            currentLevelEndScore = 0;
            currentP2LevelEndScore = 0;
            updateShowLevelEndScore = 0f;
        }
    }
}
