/*
 * Holds the state of the in-game screen (scene layout, players, companions, enemy, tower and block
 * arrays, bullet and particle lists, textures, sounds and bullet types) and, in this part of the
 * partial class, draws the scene and HUD, shifts the level, queues and fires ring-shaped bullet
 * bursts, applies picked-up items and toggles pause. draw runs its sprite-batch passes in a fixed
 * order: scene layout, HUD with GameActivity.BlendState_Add sorted back to front, the pause menu
 * only while paused, then the level-end layout. createBulletRound and performBulletRound share
 * bulletRoundArray and bulletRounds: a round queued by the first waits until the second fires it
 * and empties the list. Both draw and setItemToPlayer use player1's life count, in two-player mode
 * as well.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DradeVia;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;

namespace MACE
{
    public partial class CGameLoopScreen : GameScreen
    {
        #region vars

        /// <summary>
        /// Scene layout drawn in draw's first pass; moveLevel shifts it permanently, while draw
        /// shifts it only for the length of one draw in 3D mode.
        /// </summary>
        public CLevelLayoutObj mainLayout;
        CLayoutObjXNA menuPauseLayout;
        CLayoutObjXNA buttonResume;
        CLayoutObjXNA buttonResumeHover;
        CLayoutObjXNA buttonRestart;
        CLayoutObjXNA buttonRestartHover;
        CLayoutObjXNA buttonMainMenu;
        CLayoutObjXNA buttonMainMenuHover;

        Texture2D[] player1Texture;
        Texture2D[] player2Texture;

        float shieldBlink;
        CLayoutObjXNA menuframe;
        float deathTimer;
        bool gameFinished;

        CLayoutObjXNA levelEndLayout;
        public CLayoutObjXNA levelEndframe;
        public CLayoutObjXNA levelEndScore;
        public CLayoutObjXNA levelEndP2Score;
        public int currentLevelEndScore;
        public int currentP2LevelEndScore;
        public float updateShowLevelEndScore;
        CLayoutObjXNA buttonLevelEndResume;
        CLayoutObjXNA buttonLevelEndResumeHover;
        CLayoutObjXNA buttonLevelEndRestart;
        CLayoutObjXNA buttonLevelEndRestartHover;
        bool buttonResumeActivated;
        bool buttonRestartActivated;
        bool buttonMainMenuActivated;
        float buttonBlinkTime;

        public int ROTATETOPLAYER = 1;
        public int ROTATETOFLYDIRECTION = 0;

        GameActivity mainGame;
        SpriteBatch spriteBatch;
        // player
        public CPlayer player1;
        /// <summary>
        /// draw reads player2 whenever smartBombIconPressed2 is set, and in every two-player HUD
        /// pass.
        /// </summary>
        public CPlayer player2;
        /// <summary>
        /// draw handles only the values 1 and 2; any other value draws no life or health dots, and
        /// the HUD text falls to the one-player branch.
        /// </summary>
        public int players;

        /// <summary>
        /// setItemToPlayer gives companion1 to the player whose number is 1 and companion2 to any
        /// other player.
        /// </summary>
        public CCompanion companion1;
        public CCompanion companion2;

        // bullets
        private CBullet[] bulletArray;
        public List<CBullet> bullets;
        public List<CBullet> removeBullets;

        // level
        public float globalTime;
        /// <summary>
        /// Offset of the level built up by moveLevel; X is held to the range -256..256, Y has no
        /// limit.
        /// </summary>
        Vector2 levelPos;
        public float levelXOffset;

        /// <summary>
        /// When set together with a ready smart bomb (nextSmartBombTimer &lt;= 0), draw paints the
        /// player's bomb icon a second time.
        /// </summary>
        bool smartBombIconPressed1;
        bool smartBombIconPressed2;
        /// <summary>
        /// Toggled by switchPause; draw adds the menuPauseLayout pass only while this is true.
        /// </summary>
        bool pause;

        float endBossKilledTimer;

        float pressButtonTime;
        /// <summary>
        /// Gates the press-fire text that draw shows for a dead player in two-player mode.
        /// </summary>
        bool pressButtonShow;

        Vector2 prevPos;
        Vector2 prevTouch;
        CAnimObject trailAnim;

        // define enemy and attackers

        #region define enemy and companions
        // array size
        private static int enemy1ArraySize = 40;
        private static int enemy2ArraySize = 20;
        private static int enemy3ArraySize = 30;
        private static int enemy4ArraySize = 40;
        private static int enemy5ArraySize = 40;
        private static int enemy6ArraySize = 500;
        private static int enemy7ArraySize = 20;
        private static int enemy8ArraySize = 10;
        private static int enemy9ArraySize = 20;
        private static int enemy10ArraySize = 30;
        private static int enemy11ArraySize = 4;
        private static int enemy12ArraySize = 50;
        private static int enemy13ArraySize = 100;
        private static int enemy14ArraySize = 10;

        private static int enemyBoss1ArraySize = 10;
        private static int enemyBoss2ArraySize = 10;
        private static int enemyBoss2bArraySize = 10;
        private static int enemyBoss3ArraySize = 10;

        private static int enemyTower1ArraySize = 10;
        private static int enemyTower2ArraySize = 10;
        private static int enemyTower3ArraySize = 10;
        private static int enemyTower4ArraySize = 10;
        private static int enemyTower5ArraySize = 10;
        private static int enemyTower6ArraySize = 10;
        private static int enemyTower7ArraySize = 10;
        private static int enemyTower8ArraySize = 10;
        private static int enemyTower9ArraySize = 10;

        private static int block1ArraySize = 4;
        private static int block2ArraySize = 4;
        private static int block3ArraySize = 10;
        private static int block4ArraySize = 10;
        private static int block5ArraySize = 10;
        private static int block6ArraySize = 10;
        private static int block7ArraySize = 10;
        private static int block8ArraySize = 2;
        private static int block9ArraySize = 10;
        private static int block10ArraySize = 10;

        private int bulletRoundArraySize = 1;


        public float healthFactor;
        public int difficulty;

        /// <summary>
        /// Each CBulletRound in bulletRounds is an element of bulletRoundArray; the list's Count is
        /// the next array slot to write, so the array must have one slot per round queued between
        /// two performBulletRound calls.
        /// </summary>
        private CBulletRound[] bulletRoundArray;
        private List<CBulletRound> bulletRounds;

        // enemy
        public CAnimObject enemy1Anim;
        public CAnimObject enemy2Anim;
        public CAnimObject enemy3Anim;
        public CAnimObject enemy4Anim;
        public CAnimObject enemy5Anim;
        public CAnimObject enemy6Anim;
        public CAnimObject enemy7Anim;
        public CAnimObject enemy8Anim;
        public CAnimObject enemy9Anim;
        public CAnimObject enemy10Anim;
        public CAnimObject enemy11Anim;
        public CAnimObject enemy12Anim;
        public CAnimObject enemy13Anim;

        Texture2D shieldTexture;
        Vector2 shieldOrigin;

        // towers
        public Texture2D tower1Texture;
        public Texture2D tower1StandTexture;
        public Texture2D tower2Texture;
        public Texture2D tower2StandTexture;
        public Texture2D tower2StandDeadTexture;
        public Texture2D tower3StandTexture;
        public Texture2D tower3StandDeadTexture;
        public float tower3BulletRotationsOffset;
        public Texture2D tower4Texture;
        public Texture2D tower4StandTexture;
        public Texture2D tower5StandTexture;
        public Texture2D tower5StandDeadTexture;
        public Texture2D tower6Texture;
        public Texture2D tower6StandTexture;
        public Texture2D tower7Texture;
        public Texture2D tower7FireTexture;
        public Texture2D tower7StandTexture;
        public Texture2D tower8Texture;
        public Texture2D tower8FireTexture;
        public Texture2D tower8StandTexture;
        public Vector2 tower8FireOrigin;
        public Vector2 tower7FireOrigin;
        public Texture2D tower9Texture;

        // blocks
        public Texture2D block1Texture;
        public Texture2D block2Texture;
        public Texture2D block3Texture;
        public Texture2D block4Texture;
        public Texture2D block5Texture;
        public Texture2D block6Texture;
        public Texture2D block7Texture;
        public Texture2D block8Texture;
        public Texture2D block9Texture;
        public Texture2D block10Texture;


        private CEnemy1[] enemy1Array;
        private CEnemy2[] enemy2Array;
        private CEnemy3[] enemy3Array;
        private CEnemy4[] enemy4Array;
        private CEnemy5[] enemy5Array;
        private CEnemy6[] enemy6Array;
        private CEnemy7[] enemy7Array;
        private CEnemy8[] enemy8Array;
        private CEnemy9[] enemy9Array;
        private CEnemy10[] enemy10Array;
        private CEnemy11[] enemy11Array;
        private CEnemy12[] enemy12Array;
        private CEnemy13[] enemy13Array;
        private CEnemy14[] enemy14Array;
        public Texture2D[] enemy14Texture;

        private CEnemyBoss1[] enemyBoss1Array;
        private CEnemyBoss2[] enemyBoss2Array;
        private CEnemyBoss2b[] enemyBoss2bArray;
        private CEnemyBoss3[] enemyBoss3Array;

        private CEnemyTower1[] enemyTower1Array;
        private CEnemyTower2[] enemyTower2Array;
        private CEnemyTower3[] enemyTower3Array;
        private CEnemyTower4[] enemyTower4Array;
        private CEnemyTower5[] enemyTower5Array;
        private CEnemyTower6[] enemyTower6Array;
        private CEnemyTower7[] enemyTower7Array;
        private CEnemyTower8[] enemyTower8Array;
        private CEnemyTower9[] enemyTower9Array;

        private CBlock1[] block1Array;
        private CBlock2[] block2Array;
        private CBlock3[] block3Array;
        private CBlock4[] block4Array;
        private CBlock5[] block5Array;
        private CBlock6[] block6Array;
        private CBlock7[] block7Array;
        private CBlock8[] block8Array;
        private CBlock9[] block9Array;
        private CBlock10[] block10Array;

        public Texture2D[] boss1Texture;
        public Texture2D[] boss2Texture;
        public Texture2D[] boss2bTexture;
        public Texture2D[] boss3Texture;
        public CVertices2D boss2BoundingBoxHead;
        public CVertices2D boss2BoundingBoxBody;
        public CVertices2D boss2BoundingBoxBodyEnd;

        // list for the visible enemies
        private List<CEnemy> enemies;
        private List<CEnemy> removeEnemies;

        // particle emitter
        private static int particleEmitterCount;
        public Texture2D particleTexture;
        public Texture2D particleTextureGlow2;
        public Texture2D particleTextureGlow3;

        public Texture2D sonic1GlowTexture;
        public Texture2D sonic2GlowTexture;
        public Texture2D sonic3GlowTexture;
        public Texture2D magma1GlowTexture;
        public Texture2D magma2GlowTexture;
        public Texture2D magma3GlowTexture;

        Vector2 sonic1GlowOrigin;
        Vector2 sonic2GlowOrigin;
        Vector2 sonic3GlowOrigin;
        Vector2 magma1GlowOrigin;
        Vector2 magma2GlowOrigin;
        Vector2 magma3GlowOrigin;

        public Texture2D particleSmokeTexture;
        Texture2D particleImpact1Texture;
        Texture2D particleBlastWaveTexture;

        CAnimObject particleHitShieldAnim;
        List<CParticleEmitter> removeEmitterList;
        public List<CParticleEmitter> particleEmitter;
        List<CItem> items;
        List<CItem> removeItems;

        CParticleEmitter[] particleEmitterArray;

        Vector2 particleVelocityA;
        Vector2 particleVelocityB;
        Vector2 particleVelocity;
        /// <summary>
        /// Public scratch vector; draw overwrites tmpVector when it places the press-fire text, so
        /// a value kept in it does not survive a draw call.
        /// </summary>
        public Vector2 tmpVector;
        public Vector2 tmpVector2;
        public Vector2 tmpVector3;
        public Vector2 tmpVector4;
        Color tmpColor;

        CTimedSound explosion1Snd;
        CTimedSound explosion2Snd;
        CTimedSound explosion3Snd;
        CTimedSound gunShot;
        CTimedSound companionShot;
        CTimedSound plasmaShot;
        CTimedSound laserShot;
        CTimedSound sonicShot;
        CTimedSound magmaShot;
        public CTimedSound smartBombShot;
        bool hitSndPlayed;

        public CHotspotType[] hotSpotTypes;


        // health (and lifes)
        Vector2 healthStart;
        Vector2 healthStart1;
        Vector2 healthStart2;
        Vector2 lifeStart;
        Vector2 lifeStart1;

        /// <summary>
        /// One rectangle reused for every life and health dot; each loop sets Y, Width and Height
        /// first, then X per dot.
        /// </summary>
        Rectangle tmpRectagle;

        public Texture2D healthDotTexture;
        Texture2D hudBombTexture;
        Texture2D hudBottomLeftTexture;
        Texture2D hudBottomRightTexture;
        Texture2D hudTopLeftTexture;
        Texture2D hudTopRightTexture;
        Texture2D hudItemShip;
        Texture2D hudItemBomb;



        // enemyexplosion
        CAnimObject explosionEnemy;
        CAnimObject explosionTower;
        CAnimObject explosionBlock;

        #region Position vars
        public Vector2 hudBombPosition;
        public Vector2 hudBombPosition2;
        public Vector2 hudBottomLeftPosition;
        Vector2 hudItemShipPosition;
        Vector2 hudItemBombPosition;
        public Vector2 hudBottomRightPosition;
        public Vector2 hudTopLeftPosition;
        public Vector2 hudTopRightPosition;

        #endregion


        // items
        Texture2D bulletLaserGlow;
        Texture2D itemGun;
        Texture2D itemMagma;
        Texture2D itemLaser;
        Texture2D itemSonic;
        Texture2D itemPlasma;
        Texture2D itemBomb;
        Texture2D item1Up;
        Texture2D itemRocket;
        Texture2D itemCompanion;
        Texture2D itemShield;
        Texture2D itemHealth;

        CTimedSound itemGunSnd;
        CTimedSound itemMagmaSnd;
        CTimedSound itemPlasmaSnd;
        CTimedSound itemLaserSnd;
        CTimedSound itemSonicSnd;
        CTimedSound itemBombSnd;
        CTimedSound item1UpSnd;
        CTimedSound itemRocketSnd;
        CTimedSound itemCompanionSnd;
        CTimedSound itemShieldSnd;
        CTimedSound itemHealthSnd;

        public CBulletType bulletGun;
        public CBulletType bulletGun2;
        public CBulletType bulletGun3;
        public CBulletType bulletGun4;
        public CBulletType bulletGun5;
        public CBulletType bulletGunSmart;
        public CBulletType bulletGunEnemy1;
        public CBulletType bulletGunEnemy3;
        public CBulletType bulletGunEnemy5;
        public CBulletType bulletGunEnemy13;
        public CBulletType bulletGunBoss1;
        public CBulletType bulletGunBoss2_1;
        public CBulletType bulletGunBoss2_2;
        public CBulletType bulletGunBoss2_3;
        public CBulletType bulletGunBoss3;
        public CBulletType bulletGunBoss3_1;
        public CBulletType bulletGunTower2;
        public CBulletType bulletGunTower5;
        public CBulletType bulletGunTower7;
        public CBulletType bulletGunTower8;
        public CBulletType bulletGunCompanion;
        public CBulletType bulletGunEnemyFast;
        public CBulletType bulletGunEnemyFaster;
        public CBulletType bulletPlasma;
        public CBulletType bulletPlasma2;
        public CBulletType bulletPlasma3;
        public CBulletType bulletPlasma4;
        public CBulletType bulletPlasmaSmart;
        public CBulletType bulletPlasma5;
        public CBulletType bulletLaser;
        public CBulletType bulletLaser2;
        public CBulletType bulletLaser3;
        public CBulletType bulletLaser4;
        public CBulletType bulletLaser5;
        public CBulletType bulletLaser6;
        public CBulletType bulletLaser7;
        public CBulletType bulletMagma1;
        public CBulletType bulletMagma2;
        public CBulletType bulletMagma3;
        public CBulletType bulletSonic1;
        public CBulletType bulletSonic2;
        public CBulletType bulletSonic3;
        public CBulletType bulletRocket;


        #endregion

        #endregion

        List<CBullet> magmaDestoy;

        // Move Level
        private float defaultLevelScrollingSpeed = 1f;
        public float levelScrollingSpeed;
        public float curLevelScrollingSpeed;

        /// <summary>
        /// Starts empty and is drawn every frame at levelStringPos.
        /// </summary>
        string LevelString = "";

        static int bulletArraySize;

        List<Vector2> firstControlPoints;
        List<Vector2> secondControlPoints;


        // Press START
        string pressButtonString;
        /// <summary>
        /// Position where draw writes LevelString.
        /// </summary>
        Vector2 levelStringPos;

        /// <summary>
        /// Builds the screen for the given game; the level content is not created here.
        /// </summary>
        public CGameLoopScreen(GameActivity mGame)
        {
            // Runs before mainGame is assigned, so field setup done there cannot reach the game or
            // its sprite batch.
            InitializeInstanceFields();
            mainGame = mGame;
            // The game's own sprite batch is kept, so draw must not be called while another Begin
            // on that batch is still open, as XNA refuses a second Begin before End.
            spriteBatch = mainGame.spriteBatch;

            // Looked up once from ixleroCatalog by message id; draw only reuses the string.
            pressButtonString = ixleroCatalog.getString(MSG.MSG_IDPRESSFIRE);
        }


        /// <summary>
        /// Draws one frame of the game screen with the given tint, in separate Begin/End passes so
        /// that the HUD can use its own sort mode and blend state; the pause menu is drawn only
        /// while paused, the level-end layout on every call.
        /// </summary>
        public void draw(Color defaultSceneColor)
        {
            // Begin the sprite batch and draw the scene.
            spriteBatch.Begin(GameActivity.orthoMatrix);
            // In 3D mode the in-game offset is added to the scene layout's own offset for this draw
            // only, and taken off again after it.
            if (GameActivity.modi3D)
            {
                mainLayout.addOffsetIgnoreSpeedAll(mainLayout, GameActivity.inGameXOffset, 0);
            }
            mainLayout.drawAll(defaultSceneColor);
            if (GameActivity.modi3D)
            {
                mainLayout.addOffsetIgnoreSpeedAll(mainLayout, -GameActivity.inGameXOffset, 0);
            }
            spriteBatch.End();

            // HUD pass: sorted back to front with GameActivity.BlendState_Add, on the same ortho
            // matrix as the scene.
            spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);

            // In 3D mode the HUD moves 1.1 times as far as the scene, e.g. an inGameXOffset of 10
            // shifts every HUD element by 11 pixels; outside 3D mode it stays at zero.
            Vector2 tmpXOffset = Vector2.Zero;
            if (GameActivity.modi3D)
                tmpXOffset.X = GameActivity.inGameXOffset * 1.1f;


            spriteBatch.Draw(hudBombTexture, hudBombPosition + tmpXOffset, defaultSceneColor);
            // The second bomb icon is the same texture mirrored, at hudBombPosition2.
            spriteBatch.Draw(hudBombTexture, hudBombPosition2 + tmpXOffset, null, defaultSceneColor, 0, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 0f);
            // Drawing the icon again at the same spot and with the same tint is the only mark of a
            // pressed bomb whose timer has run out.
            if (smartBombIconPressed1 && player1.nextSmartBombTimer <= 0)
            {
                spriteBatch.Draw(hudBombTexture, hudBombPosition + tmpXOffset, defaultSceneColor);
            }
            if (smartBombIconPressed2 && player2.nextSmartBombTimer <= 0)
            {
                spriteBatch.Draw(hudBombTexture, hudBombPosition2 + tmpXOffset, null, defaultSceneColor, 0, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 0f);
            }
            spriteBatch.Draw(hudBottomLeftTexture, hudBottomLeftPosition + tmpXOffset, defaultSceneColor);
            spriteBatch.Draw(hudBottomRightTexture, hudBottomRightPosition + tmpXOffset, defaultSceneColor);
            spriteBatch.Draw(hudTopLeftTexture, hudTopLeftPosition + tmpXOffset, defaultSceneColor);
            spriteBatch.Draw(hudTopRightTexture, hudTopRightPosition + tmpXOffset, defaultSceneColor);

            // One player: large life dots and full-size health dots.
            if (players == 1)
            {
                tmpRectagle.Y = (int)lifeStart.Y;
                // Life dots are four dot-widths wide and half a dot high; with a 10-pixel dot the
                // step between them is 4*10+10 = 50 pixels.
                tmpRectagle.Width = healthDotTexture.Width * 4;
                tmpRectagle.Height = healthDotTexture.Height / 2;
                // At most 7 life dots are shown; a player with 9 lives still gets 7.
                for (int i = 0; i < (player1.lifes > 7 ? 7 : player1.lifes); i++)
                {
                    tmpRectagle.X = (int)lifeStart.X + i * (healthDotTexture.Width * 4 + 10);
                    tmpRectagle.X += (int)tmpXOffset.X;
                    spriteBatch.Draw(healthDotTexture, tmpRectagle, defaultSceneColor);
                }
                // Health dots are left out while the player is dead.
                if (!player1.isDeath)
                {
                    tmpRectagle.Y = (int)healthStart.Y;
                    tmpRectagle.Width = healthDotTexture.Width;
                    tmpRectagle.Height = healthDotTexture.Height;
                    // health is a float, so the bound is not truncated: health 95 gives 9.5 and
                    // draws dots 0..9, i.e. 10 dots, while health 90 draws 9.
                    for (int i = 0; i < (player1.health / 10); i++)
                    {
                        tmpRectagle.X = (int)healthStart.X + i * (healthDotTexture.Width + 10);
                        tmpRectagle.X += (int)tmpXOffset.X;
                        spriteBatch.Draw(healthDotTexture, tmpRectagle, defaultSceneColor);
                    }
                }
            }
            else if (players == 2)
            {
                // Two players: thinner life dots, four dots in the width of two, so twice as many
                // fit.
                tmpRectagle.Y = (int)lifeStart1.Y;
                tmpRectagle.Width = healthDotTexture.Width * 2;
                tmpRectagle.Height = healthDotTexture.Height / 2;
                // Up to 14 dots, all from player1.lifes, which stands for both players here.
                for (int i = 0; i < (player1.lifes > 14 ? 14 : player1.lifes); i++)
                {
                    tmpRectagle.X = (int)lifeStart1.X + i * (healthDotTexture.Width * 2 + 10);
                    tmpRectagle.X += (int)tmpXOffset.X;
                    spriteBatch.Draw(healthDotTexture, tmpRectagle, defaultSceneColor);
                }
                if (!player1.isDeath)
                {
                    tmpRectagle.Y = (int)healthStart1.Y;
                    // Half-width health dots, stepped by half a dot width plus 10 pixels.
                    tmpRectagle.Width = healthDotTexture.Width / 2;
                    tmpRectagle.Height = healthDotTexture.Height;
                    for (int i = 0; i < (player1.health / 10); i++)
                    {
                        tmpRectagle.X = (int)healthStart1.X + i * (tmpRectagle.Width + 10);
                        tmpRectagle.X += (int)tmpXOffset.X;
                        spriteBatch.Draw(healthDotTexture, tmpRectagle, defaultSceneColor);
                    }
                }
                else if (player1.lifes > 0 && pressButtonShow)
                {
                    // Press-fire text for a dead player 1: fixed X of 414, 100 pixels below the
                    // top-left HUD piece, shown only while lives remain and pressButtonShow is
                    // set.
                    tmpVector.X = 414;
                    tmpVector.Y = hudTopLeftPosition.Y + 100;
                    spriteBatch.DrawString(mainGame.font1, pressButtonString, tmpVector + tmpXOffset, defaultSceneColor);
                }

                // Player 2's health dots start at healthStart2, so they sit apart from player 1's
                // row.
                if (!player2.isDeath)
                {
                    tmpRectagle.Y = (int)healthStart2.Y;
                    tmpRectagle.Width = healthDotTexture.Width / 2;
                    tmpRectagle.Height = healthDotTexture.Height;
                    for (int i = 0; i < (player2.health / 10); i++)
                    {
                        tmpRectagle.X = (int)healthStart2.X + i * (tmpRectagle.Width + 10);
                        tmpRectagle.X += (int)tmpXOffset.X;
                        spriteBatch.Draw(healthDotTexture, tmpRectagle, defaultSceneColor);
                    }
                }
                else if (player1.lifes > 0 && pressButtonShow)
                {
                    // The text for a dead player 2 also depends on player1.lifes, placed 100
                    // pixels below the top-right HUD piece.
                    tmpVector.X = hudTopRightPosition.X;
                    tmpVector.Y = hudTopRightPosition.Y + 100;
                    spriteBatch.DrawString(mainGame.font1, pressButtonString, tmpVector + tmpXOffset, defaultSceneColor);
                }
            }

            // Bomb count, score and level text are drawn in every mode; only the second HUD slot
            // depends on the player count.
            spriteBatch.DrawString(mainGame.font1, player1.bombString, player1.smartBombsPos + tmpXOffset, defaultSceneColor);
            spriteBatch.DrawString(mainGame.font1, player1.scoreString, player1.scorePos + tmpXOffset, defaultSceneColor);
            spriteBatch.DrawString(mainGame.font1, LevelString, levelStringPos + tmpXOffset, defaultSceneColor);

            if (players == 2)
            {
                spriteBatch.DrawString(mainGame.font1, player2.bombString, player2.smartBombsPos + tmpXOffset, defaultSceneColor);
                spriteBatch.DrawString(mainGame.font1, player2.scoreString, player2.scorePos + tmpXOffset, defaultSceneColor);
            }
            else
            {
                // In one-player mode the second slot repeats player1's bomb count at
                // smartBombsPos2.
                spriteBatch.DrawString(mainGame.font1, player1.bombString, player1.smartBombsPos2 + tmpXOffset, defaultSceneColor);
            }
            spriteBatch.End();

            // The pause menu gets its own pass, drawn after the HUD so it lies over it.
            if (pause)
            {
                spriteBatch.Begin(GameActivity.orthoMatrix);
                if (GameActivity.modi3D)
                {
                    // set rather than add: the offset is replaced, so unlike mainLayout it needs
                    // no undo after drawing.
                    menuPauseLayout.setXOffsetIgnoreSpeedAll(menuPauseLayout, GameActivity.inGameXOffset);
                }
                menuPauseLayout.drawAll(defaultSceneColor);
                spriteBatch.End();
            }

            // The level-end layout is drawn on every call, paused or not; what it shows is up to
            // its own state.
            spriteBatch.Begin(GameActivity.orthoMatrix);
            if (GameActivity.modi3D)
            {
                levelEndLayout.setXOffsetIgnoreSpeedAll(levelEndLayout, GameActivity.inGameXOffset);
            }
            levelEndLayout.drawAll(defaultSceneColor);
            spriteBatch.End();
        }

        /// <summary>
        /// Shifts the scene layout and levelPos by the given amounts, keeping levelPos.X within
        /// -256..256.
        /// </summary>
        public void moveLevel(float xspeed, float yspeed)
        {
            // The limit is checked before the step, so one step can pass it: at 250 a step of 10
            // reaches 260, and the next positive step sets levelPos.X to 256 and returns without
            // moving the layout. Moving back inward is always allowed.
            if (xspeed < 0 && levelPos.X <= -256)
            {
                levelPos.X = -256;
                return;
            }
            else if (xspeed > 0 && levelPos.X >= 256)
            {
                levelPos.X = 256;
                return;
            }
            // move the main level
            mainLayout.addOffsetIgnoreSpeedAll(mainLayout, xspeed, yspeed);

            // move the base level
            levelPos.X += xspeed;
            // Y is never limited.
            levelPos.Y += yspeed;
        }

        /// <summary>
        /// Queues a bullet burst at pos for later firing by performBulletRound, filling the next
        /// free preallocated CBulletRound instead of creating a new one.
        /// </summary>
        public void createBulletRound(CBulletType bulletType, Vector2 pos, CEnemy enemy, CPlayer player)
        {
            // Because performBulletRound clears the list, slots are reused from index 0 after each
            // burst, and their old fields are overwritten.
            int slot = bulletRounds.Count;
            bulletRoundArray[slot].bulletType = bulletType;
            bulletRoundArray[slot].pos.X = pos.X;
            bulletRoundArray[slot].pos.Y = pos.Y;
            bulletRoundArray[slot].enemy = enemy;
            bulletRoundArray[slot].player = player;
            // The list entry is the array object itself, so later writes to that slot change the
            // queued round.
            bulletRounds.Add(bulletRoundArray[slot]);
        }

        /// <summary>
        /// Fires every queued round, then empties the queue so createBulletRound starts again at
        /// slot 0.
        /// </summary>
        public void performBulletRound()
        {
            int i;
            foreach (CBulletRound round in bulletRounds)
            {
                // Twelve bullets per round, at 0, 30, ..., 330 degrees, converted to radians for
                // addBullet.
                for (i = 0; i < 360; i += 30)
                {
                    // Bullets go through mainGame.gameLoop, each carrying the round's owner player
                    // and enemy.
                    mainGame.gameLoop.addBullet(round.bulletType, round.pos, MathHelper.ToRadians(i), round.player, round.enemy, false, 0f);
                }
            }
            // Clearing frees all array slots at once; a round queued after this call waits for the
            // next call.
            bulletRounds.Clear();
        }


        /// <summary>
        /// Applies one picked-up item to the given player, plays its sound, and in one-player mode
        /// may award the maximum achievement.
        /// </summary>
        public void setItemToPlayer(CPlayer player, EITEM type)
        {
            // Set when a weapon item hits that weapon's top level, including when it was already
            // there.
            var maxLevel = false;
            switch (type)
            {
                case EITEM.BOMB:
                    player.addSmartBomb(1);
                    itemBombSnd.play();
                    break;
                // Weapon levels rise by one per item and are capped: magma 1 becomes 2 and sets
                // maxLevel; a further magma item gives 3, is cut back to 2 and sets maxLevel
                // again.
                case EITEM.MAGMA:
                    player.weaponLevelMagma++;
                    if (player.weaponLevelMagma >= 2)
                    {
                        player.weaponLevelMagma = 2;
                        maxLevel = true;
                    }
                    // Each weapon item also switches the player's current bullet type to that
                    // weapon, looked up from its base type and the player.
                    player.bulletType = getBulletTypeFromLevel(player, bulletMagma1);
                    itemMagmaSnd.play();
                    break;
                case EITEM.GUN:
                    player.weaponLevelGun++;
                    if (player.weaponLevelGun >= 2)
                    {
                        player.weaponLevelGun = 2;
                        maxLevel = true;
                    }
                    player.bulletType = getBulletTypeFromLevel(player, bulletGun);

                    itemGunSnd.play();
                    break;
                // Laser alone goes up to level 3; the other weapons stop at 2.
                case EITEM.LASER:

                    player.weaponLevelLaser++;
                    if (player.weaponLevelLaser >= 3)
                    {
                        player.weaponLevelLaser = 3;
                        maxLevel = true;
                    }
                    player.bulletType = getBulletTypeFromLevel(player, bulletLaser);
                    itemLaserSnd.play();
                    break;
                case EITEM.SONIC:
                    player.weaponLevelSonic++;
                    if (player.weaponLevelSonic >= 2)
                    {
                        player.weaponLevelSonic = 2;
                        maxLevel = true;
                    }
                    player.bulletType = getBulletTypeFromLevel(player, bulletSonic1);
                    itemSonicSnd.play();
                    break;

                case EITEM.PLASMA:
                    player.weaponLevelPlasma++;
                    if (player.weaponLevelPlasma >= 2)
                    {
                        player.weaponLevelPlasma = 2;
                        maxLevel = true;
                    }
                    player.bulletType = getBulletTypeFromLevel(player, bulletPlasma);
                    itemPlasmaSnd.play();
                    break;
                case EITEM.ROCKET:
                    // The rocket is a second weapon and is only given once; a later rocket item
                    // does nothing and plays no sound.
                    if (player.secondBulletType == null)
                    {
                        player.secondBulletType = bulletRocket;
                        itemRocketSnd.play();
                    }
                    break;
                case EITEM.COMPANION:
                    // Only a player without a companion gets one; the companion object is chosen
                    // by player number, not created.
                    if (player.companion == null)
                    {
                        if (player.player == 1)
                        {
                            companion1.setPlayer(player);
                        }
                        else
                        {
                            companion2.setPlayer(player);
                        }
                        itemCompanionSnd.play();
                    }
                    break;
                case EITEM.SHIELD:
                    // Shield and health are set to fixed values, not added, so a health item
                    // always gives exactly 100.
                    player.shield = 50f;
                    itemShieldSnd.play();
                    break;
                case EITEM.HEALTH:
                    player.health = 100f;
                    itemHealthSnd.play();
                    break;
                case EITEM.ONEUP:
                    // The extra life always goes to player1, whichever player picked it up.
                    player1.lifes++;
                    item1UpSnd.play();
                    break;
            }
            // The achievement needs one player, a weapon at its top level from this item, a
            // companion and a second weapon all at once; the count is read from mainGame.gameLoop.
            if (mainGame.gameLoop.players == 1)
            {
                if (maxLevel && player.companion != null && player.secondBulletType != null)
                {
                    mainGame.setAchievmentMaximum();
                }
            }

        }

        /// <summary>
        /// Toggles pause; draw shows the pause menu while it is on.
        /// </summary>
        public void switchPause()
        {
            pause = !pause;
            if (pause)
            {
                // Only entering pause calls activateResumeButton; leaving pause calls nothing
                // here.
                activateResumeButton();
            }
        }
    }
}
