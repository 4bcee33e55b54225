/*
 * Picks upgraded bullet types by weapon level, spawns particle effects and sounds for hits, shield
 * hits, tower explosions and player explosions, and resets and loads levels for the game loop
 * screen. Each effect takes an emitter from getFreeParticleEmitter and drops that layer when none
 * is free. It then inits the emitter with an emission rectangle, often built in the shared
 * tmpVector fields, emits, and adds it to particleEmitter. loadLevel calls resetLevelObjects
 * before building the new layout. It then primes the level-end score counter, which
 * updateLevelEndScore steps toward each player's score every 0.05 seconds.
 */
using DradeVia;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MACE
{
    // CGameLoopScreen based on GameScreen
    public partial class CGameLoopScreen : GameScreen
    {
        /// <summary>
        /// Maps a bullet type to the variant for the player's level in that weapon. Magma and sonic
        /// return the passed type at level 0. Gun, laser and plasma always return one of this
        /// screen's own bullet fields, even at level 0. Any other item type is returned unchanged.
        /// </summary>
        public CBulletType getBulletTypeFromLevel(CPlayer player, CBulletType type)
        {
            switch (type.type)
            {
                case EITEM.MAGMA:
                    {
                        // Every level above 1 gives the top variant, so level 5 still yields
                        // bulletMagma3.
                        if (player.weaponLevelMagma > 1)
                            return bulletMagma3;
                        else if (player.weaponLevelMagma > 0)
                            return bulletMagma2;
                        else
                            break;
                    }
                case EITEM.SONIC:
                    {
                        if (player.weaponLevelSonic > 1)
                            return bulletSonic3;
                        else if (player.weaponLevelSonic > 0)
                            return bulletSonic2;
                        else
                            break;
                    }
                case EITEM.GUN:
                    {
                        if (player.weaponLevelGun > 1)
                            return bulletGun5;
                        else if (player.weaponLevelGun > 0)
                            return bulletGun3;
                        else
                            return bulletGun;
                    }
                case EITEM.LASER:
                    {
                        // Laser has four tiers, checked from the highest threshold down so the
                        // first match wins: level 2 gives bulletLaser5, and 3 or more gives
                        // bulletLaser7.
                        if (player.weaponLevelLaser > 2)
                            return bulletLaser7;
                        else if (player.weaponLevelLaser > 1)
                            return bulletLaser5;
                        else if (player.weaponLevelLaser > 0)
                            return bulletLaser4;
                        else
                            return bulletLaser;
                    }
                case EITEM.PLASMA:
                    {
                        if (player.weaponLevelPlasma > 1)
                            return bulletPlasma5;
                        else if (player.weaponLevelPlasma > 0)
                            return bulletPlasma3;
                        else
                            return bulletPlasma;
                    }
            }
            // Reached only by magma or sonic at level 0 and by item types with no case.
            return type;
        }

        /// <summary>
        /// Spawns a small particle burst at a bullet hit and flags the hit sound. The offsets move
        /// the bullet position to the impact point, and hookID is passed to the emitter.
        /// </summary>
        public void indicateDamage(CBullet bullet, float xoffset, float yoffset, int hookID)
        {
            // don't play damage with laser
            if (bullet.type.image != bulletLaser.image)
            {
                CParticleEmitter particleEmitterObj = getFreeParticleEmitter();

                if (particleEmitterObj != null)
                {
                    // The emission rectangle runs from 50 left and 50 above the impact to 50 right
                    // at the impact's height, e.g. impact (300, 200) gives corners (250, 150) and
                    // (350, 200).
                    tmpVector3.X = bullet.pos.X + xoffset - 50;
                    tmpVector3.Y = bullet.pos.Y + yoffset - 50;
                    tmpVector2.X = bullet.pos.X + xoffset + 50;
                    tmpVector2.Y = bullet.pos.Y + yoffset;
                    particleEmitterObj = getFreeParticleEmitter();
                    if (particleEmitterObj != null)
                    {
                        particleEmitterObj.hookId = hookID;
                        // Start scale is random from 0.00 to 0.19 in steps of 0.01, since Next(20)
                        // returns 0 to 19.
                        float scale = mainGame.random.Next(20) / 100f;
                        particleEmitterObj.init(particleTexture, tmpVector3, tmpVector2, particleVelocityA, particleVelocityB, scale, 1.0f, 0.5f, 0.0f, 0.0f);
                        particleEmitterObj.emitt(2);
                        particleEmitter.Add(particleEmitterObj);
                    }
                }
            }

            // Laser and sonic hits leave hitSndPlayed alone; every other bullet type sets it, even
            // when no emitter was free.
            if (bullet.type.type != EITEM.LASER && bullet.type.type != EITEM.SONIC)
            {
                hitSndPlayed = true;
            }
        }

        /// <summary>
        /// Shows the shield-hit animation attached to the player, placed toward the point of the
        /// hit.
        /// </summary>
        public void indicateShieldHit(CPlayer player, Vector2 pos)
        {
            CParticleEmitter particleEmitterObj = getFreeParticleEmitter();
            if (particleEmitterObj != null)
            {
                tmpVector2.X = pos.X;
                tmpVector2.Y = pos.Y;
                // The difference that Sub writes into tmpVector3 from the hit position and
                // player.pos is normalized and scaled to length 80, so the effect sits 80 units
                // out whatever the distance of the hit.
                tmpVector2.Sub(player.pos, out tmpVector3);
                tmpVector3.Normalize();
                tmpVector3 *= 80;
                // Both rectangle corners get the same offset, so the emission area collapses to
                // one point.
                tmpVector2.X = tmpVector3.X;
                tmpVector2.Y = tmpVector3.Y;

                particleEmitterObj = getFreeParticleEmitter();
                if (particleEmitterObj != null)
                {
                    particleEmitterObj.hookId = 0;
                    particleEmitterObj.init(particleHitShieldAnim, tmpVector3, tmpVector2, Vector2.Zero, Vector2.Zero, 3.0f, 3.0f, 0.5f, 0.0f, 0.0f);
                    // isOnPlayer links the emitter to this player; the position given to init is
                    // the 80-unit offset, not the raw hit position.
                    particleEmitterObj.isOnPlayer = player;
                    particleEmitterObj.emitt(1);
                    particleEmitter.Add(particleEmitterObj);
                }
            }
        }

        /// <summary>
        /// General emitter whose area spans pos minus aOffset to pos plus bOffset, e.g. pos (100,
        /// 100) with both offsets (10, 5) spans (90, 95) to (110, 105). The other arguments pass
        /// straight to init, and emitt is called without a count.
        /// </summary>
        public void newEmitter(Texture2D texture, Vector2 pos, Vector2 aOffset, Vector2 bOffset, Vector2 aVelocity, Vector2 bVelocity, float startScale, float endScale, float lifeTime, float emitTime, float emitDelta)
        {
            CParticleEmitter particleEmitterObj = getFreeParticleEmitter();

            if (particleEmitterObj != null)
            {
                tmpVector3.X = pos.X - aOffset.X;
                tmpVector3.Y = pos.Y - aOffset.Y;
                tmpVector2.X = pos.X + bOffset.X;
                tmpVector2.Y = pos.Y + bOffset.Y;
                particleEmitterObj.hookId = 0;
                particleEmitterObj.init(texture, tmpVector3, tmpVector2, aVelocity, bVelocity, startScale, endScale, lifeTime, emitTime, emitDelta);
                particleEmitterObj.emitt();
                particleEmitter.Add(particleEmitterObj);
            }
        }

        /// <summary>
        /// Layers a tower explosion at ppos: an animated explosion and a glow always, a random
        /// explosion sound, and, when detailLevel is above 0, a blast wave and smoke. Every emitter
        /// takes hookId from the enemy's hotspot type, and each layer is skipped on its own when no
        /// emitter is free.
        /// </summary>
        public void indicateTowerExplosion(CEnemy enemy, Vector2 ppos)
        {
            // explosion
            mainGame.gameLoop.tmpVector3.X = ppos.X - 20;
            mainGame.gameLoop.tmpVector3.Y = ppos.Y - 20;
            mainGame.gameLoop.tmpVector2.X = ppos.X + 20;
            mainGame.gameLoop.tmpVector2.Y = ppos.Y + 20;

            CParticleEmitter particleEmitterObj = mainGame.gameLoop.getFreeParticleEmitter();
            if (particleEmitterObj != null)
            {
                particleEmitterObj.hookId = enemy.hotspot.type.hookId;
                particleEmitterObj.init(enemy.hotspot.type.explosionAnim, ppos, ppos, Vector2.Zero, Vector2.Zero, 2.0f, 2.0f, 0.0f, 0.0f, 0.0f);
                // Only the explosion animation is set to alpha blending and dontFade here.
                particleEmitterObj.blend = BlendState.AlphaBlend;
                particleEmitterObj.dontFade = true;
                particleEmitterObj.emitt(1);
                mainGame.gameLoop.particleEmitter.Add(particleEmitterObj);
            }
            particleEmitterObj = mainGame.gameLoop.getFreeParticleEmitter();
            if (particleEmitterObj != null)
            {
                particleEmitterObj.hookId = enemy.hotspot.type.hookId;
                particleEmitterObj.init(mainGame.gameLoop.particleTextureGlow2, ppos, ppos, Vector2.Zero, Vector2.Zero, 2.0f, 2.0f, 0.5f, 0.0f, 0.0f);
                particleEmitterObj.emitt(1);
                mainGame.gameLoop.particleEmitter.Add(particleEmitterObj);
            }
            // The sound plays even when no emitter could be obtained.
            mainGame.gameLoop.playRandomExplosionSound();

            // blast wave and smoke
            if (mainGame.detailLevel > 0)
            {
                particleEmitterObj = mainGame.gameLoop.getFreeParticleEmitter();
                if (particleEmitterObj != null)
                {
                    particleEmitterObj.hookId = enemy.hotspot.type.hookId;
                    particleEmitterObj.init(mainGame.gameLoop.particleBlastWaveTexture, ppos, ppos, Vector2.Zero, Vector2.Zero, 1.0f, 1.0f, 0.5f, 0.0f, 0.0f);
                    // The blast wave uses additive blending, and its vscale of 6 is set after
                    // init.
                    particleEmitterObj.blend = GameActivity.BlendState_Add;
                    particleEmitterObj.vscale = 6.0f;
                    particleEmitterObj.emitt(1);
                    mainGame.gameLoop.particleEmitter.Add(particleEmitterObj);
                }

                if (mainGame.detailLevel > 0)
                {
                    particleEmitterObj = mainGame.gameLoop.getFreeParticleEmitter();
                    if (particleEmitterObj != null)
                    {
                        particleEmitterObj.hookId = enemy.hotspot.type.hookId;
                        // Particle velocity ranges from (-20, -100) to (20, -4): up to 20 sideways
                        // either way, with Y always negative.
                        mainGame.gameLoop.tmpVector.X = -20;
                        mainGame.gameLoop.tmpVector.Y = -100;
                        mainGame.gameLoop.tmpVector4.X = 20;
                        mainGame.gameLoop.tmpVector4.Y = -4;
                        
                        particleEmitterObj.vrotation = MathHelper.ToRadians(45f);
                        particleEmitterObj.init(mainGame.gameLoop.particleSmokeTexture, ppos, ppos, mainGame.gameLoop.tmpVector, mainGame.gameLoop.tmpVector4, 0.01f, 0.01f, 3.0f, 5.0f, 0.5f);
                        // vscale is set after init to a random value from 0.2 (100/500) to 0.398
                        // (199/500).
                        particleEmitterObj.vscale = (mainGame.random.Next(100) + 100) / 500f;
                        particleEmitterObj.blend = BlendState.AlphaBlend;
                        particleEmitterObj.emitt();
                        mainGame.gameLoop.particleEmitter.Add(particleEmitterObj);

                    }
                }
            }
        }

        /// <summary>
        /// Next(300) yields 0 to 299. Values 201–299 pick the first sound (99 values), 101–200 the
        /// second (100) and 0–100 the third (101), so the three are close to equally likely.
        /// </summary>
        public void playRandomExplosionSound()
        {
            // play random explosion sound
            int rnd = mainGame.random.Next(300);
            if (rnd > 200)
            {
                explosion1Snd.play();
            }
            else if (rnd > 100)
            {
                explosion2Snd.play();
            }
            else
            {
                explosion3Snd.play();
            }
        }

        /// <summary>
        /// The player explosion uses a 40 by 40 area centred on pos. Its start scale is random from
        /// 0.00 to 0.99, growing to 1.0, with emitTime 0.5 and emitDelta 0.1. The sound plays
        /// whether or not an emitter was free.
        /// </summary>
        public void indicatePlayerExplosion(Vector2 pos)
        {
            CParticleEmitter particleEmitterObj = getFreeParticleEmitter();
            if (particleEmitterObj != null)
            {
                tmpVector3.X = pos.X - 20;
                tmpVector3.Y = pos.Y - 20;
                tmpVector2.X = pos.X + 20;
                tmpVector2.Y = pos.Y + 20;
                particleEmitterObj.hookId = 0;
                float scale = mainGame.random.Next(100) / 100f;
                particleEmitterObj.init(particleTexture, tmpVector3, tmpVector2, particleVelocityA, particleVelocityB, scale, 1.0f, 0.5f, 0.5f, 0.1f);
                particleEmitterObj.emitt();
                particleEmitter.Add(particleEmitterObj);
            }
            playRandomExplosionSound();
        }

        /// <summary>
        /// Returns the screen to a fresh-level state: timers, every listed object, scroll position
        /// and both players.
        /// </summary>
        public void resetLevelObjects()
        {
            deathTimer = 2.0f;

            endBossKilledTimer = 0f;

            // Objects are flagged isThere false, and bullets also inQueue false, before the lists
            // are cleared, so any code still holding one of them sees it as no longer present.
            for (int i = 0; i < bullets.Count; i++)
            {
                bullets[i].isThere = false;
                bullets[i].inQueue = false;
            }
            for (int i = 0; i < items.Count; i++)
            {
                items[i].isThere = false;
            }

            for (int i = 0; i < enemies.Count; i++)
            {
                enemies[i].isThere = false;
            }
            for (int i = 0; i < particleEmitter.Count; i++)
            {
                particleEmitter[i].isThere = false;
            }
            // The pending-removal lists are cleared too, so removals queued during the previous
            // level are not applied to the new one.
            items.Clear();
            removeItems.Clear();
            bullets.Clear();
            removeBullets.Clear();
            enemies.Clear();
            removeEnemies.Clear();
            particleEmitter.Clear();
            removeEmitterList.Clear();

            levelXOffset = -256;

            levelPos.X = 0;
            levelPos.Y = 0;

            player1.reset();

            // With two players, player2 takes the first HUD bomb position and player1 the second.
            // In single player, player1's smartBombsPos and smartBombsPos2 take the two positions.
            // Every x is offset by 210.
            if (players == 2)
            {
                player2.reset();
                player2.smartBombsPos.X = hudBombPosition.X + 210;
                player1.smartBombsPos.X = hudBombPosition2.X + 210;
            }
            else
            {
                player1.smartBombsPos.X = hudBombPosition.X + 210;
                player1.smartBombsPos2.X = hudBombPosition2.X + 210;
            }

        }

        /// <summary>
        /// Builds the stage label, loads the level XML, swaps in the new layout, starts the stage
        /// music and primes the level-end score counter.
        /// </summary>
        public void loadLevel(int index)
        {
            string filename = "high/";
            // Six levels per stage: index 0–5 is stage 1, 6–11 stage 2, and anything from 12 up
            // stage 3; index 7 gives "stage 2 - 2".
            if (index < 6)
            {
                LevelString = "stage 1 - ";
                LevelString += (index + 1).ToString();
            }
            else if (index < 12)
            {
                LevelString = "stage 2 - ";
                LevelString += (index + 1 - 6).ToString();
            }
            else
            {
                LevelString = "stage 3 - ";
                LevelString += (index + 1 - 12).ToString();
            }
            // The path is high/ plus the levelDirs entry at index plus .xml.
            filename += mainGame.levelDirs[index];
            filename += ".xml";
            resetLevelObjects();
			// Static hotspots are cleared only when a previous layout exists, and before the new
			// layout loads, so hotspots added by the new load are kept.
			if (mainLayout != null) {
				CLevelLayoutObj.hotspots.Clear ();
			}
            CLevelLayoutObj layout = new CLevelLayoutObj(mainGame);
            layout.load(filename, 0, 0, 0, 0);
			// The old layout is disposed only after the new one has loaded, and is then replaced.
			if (mainLayout != null) {
				mainLayout.disposeAll (mainLayout);
			}
            mainLayout = layout;
            // Both calls apply across the whole layout: x is set to -150 and a y offset of -62464
            // is added.
            mainLayout.setXOffsetIgnoreSpeedAll(mainLayout, -150);
            mainLayout.addOffsetIgnoreSpeedAll(mainLayout, 0, -62464f);
            if (index < 6)
            {
                mainGame.playWorld1Song();
            }
            else if (index < 12)
            {
                mainGame.playWorld2Song();
            }
            else
            {
                mainGame.playWorld3Song();
            }

            updateShowLevelEndScore = 0.0f;
            mainGame.resetUpdateTimer();
            // The counter starts one below the score, so the updateLevelEndScore(0) call below
            // runs at once (its timer is 0) and steps by 1 to the exact score, setting the label.
            // E.g. score 1234 gives 1233, a difference of 1, and the counter becomes 1234.
            currentLevelEndScore = (int)(player1.score - 1f);
            if (players == 2)
            {
                currentP2LevelEndScore = (int)(player2.score - 1f);
                levelEndP2Score.visible = true;
            }
            else {
                levelEndP2Score.visible = false;
            }
            updateLevelEndScore(0);
        }

        /// <summary>
        /// Moves the displayed level-end scores toward the real ones, one step per 0.05 seconds of
        /// accumulated time.
        /// </summary>
        public void updateLevelEndScore(float time)
        {
            updateShowLevelEndScore -= time;
            if (updateShowLevelEndScore > 0.0f)
            	return;

            updateShowLevelEndScore = 0.05f;
            
            if ( currentLevelEndScore < (int)player1.score) {
                int scoreDifference = (int)(player1.score - currentLevelEndScore);
                // The step is the largest of 10000, 1000, 100 or 10 that the remaining difference
                // exceeds, else 1, so the counter never overshoots. From 0 to 25300 it goes 10000,
                // 20000, then by 1000s to 25000, 25100, 25200, by 10s to 25290, then by 1s.
                if ( scoreDifference > 10000 )
                    currentLevelEndScore+=10000;
                else if ( scoreDifference > 1000 )
                    currentLevelEndScore+=1000;
                else if ( scoreDifference > 100 )
                    currentLevelEndScore+=100;
                else if ( scoreDifference > 10 )
                    currentLevelEndScore+=10;
                else 
                    currentLevelEndScore++;
                
                levelEndScore.setText(ixleroCatalog.getString(MSG.MSG_IDPLAYER1SCORETEXT) +"   " + DradeVia.Integer.toString(currentLevelEndScore));
                // Centres the label horizontally within the level-end frame.
                levelEndScore.pos.X = levelEndframe.pos.X + levelEndframe.XOffset + levelEndframe.image.Width/2f-levelEndScore.Width/2;
            }
            // Player 2's counter runs only in two-player mode.
            if ( players == 2 && currentP2LevelEndScore < (int)player2.score) {
                int scoreDifference = (int)(player2.score - currentP2LevelEndScore);
                if ( scoreDifference > 10000 )
                    currentP2LevelEndScore+=10000;
                else if ( scoreDifference > 1000 )
                    currentP2LevelEndScore+=1000;
                else if ( scoreDifference > 100 )
                    currentP2LevelEndScore+=100;
                else if ( scoreDifference > 10 )
                    currentP2LevelEndScore+=10;
                else 
                    currentP2LevelEndScore++;
                
                levelEndP2Score.setText(ixleroCatalog.getString(MSG.MSG_IDPLAYER2SCORETEXT) +"   " + DradeVia.Integer.toString(currentP2LevelEndScore));
                levelEndP2Score.pos.X = levelEndframe.pos.X + levelEndframe.XOffset + levelEndframe.image.Width/2f-levelEndP2Score.Width/2;
            }
        }
    }
}
