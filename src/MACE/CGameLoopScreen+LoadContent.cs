/*
 * Builds the gameplay screen's menus, HUD, sounds and object tables in one pass: the pause and
 * level-end menus from XML layouts, HUD textures and anchor points, an 88-entry table of spawn
 * templates with their flight paths, player and enemy bullet types, both players with companions,
 * and preallocated pools of bullets, enemies, towers, blocks and particle emitters. Later blocks
 * read fields set by earlier ones, such as player1Texture[2] for bullet offsets, bulletPlasma for
 * a tower bullet and bulletGunTower7 for several enemy bullets, so block order matters. Positions
 * depend on levelXOffset and mainGame.tileSafeArea at call time.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using DradeVia;


namespace MACE {
    public partial class CGameLoopScreen : GameScreen {

        /// <summary>
        /// Every Content.Load call below goes through this ContentManager; the layouts, CSound,
        /// CAnimObject.init and the player, enemy and bullet constructors are handed mainGame
        /// instead. Nothing here checks for objects left from an earlier call, so each call assigns
        /// fresh objects and fresh pools to the fields it sets, every pooled entry starting with
        /// isThere false. The boss2 bounding boxes are the exception: they are only updated through
        /// setPos.
        /// </summary>
        public void LoadContent( Microsoft.Xna.Framework.Content.ContentManager Content ) {
            // The pause menu comes from one layout file, and its buttons, hover images, frame and
            // text labels are then fetched by name from that tree, so the names used here must
            // match the XML exactly. The level-end layout below is loaded with the same four
            // trailing arguments, 0, 0, 1.1f and 0.0f.
            this.menuPauseLayout = new CLayoutObjXNA( this.mainGame );
            this.menuPauseLayout.load( "menuPause.xml", 0, 0, 1.1f, 0.0f );
            this.buttonResume = this.menuPauseLayout.getObjByName( "buttonResume" );
            this.buttonResumeHover = this.menuPauseLayout.getObjByName( "buttonResumeHover" );
            // Each hover sprite is hidden as soon as it is fetched, so only the plain button
            // sprites start visible. The hover sprite is still the reference used to centre the
            // matching text label further down, so its position, XOffset and image width matter
            // even while it is invisible.
            this.buttonResumeHover.visible = false;
            this.buttonRestart = this.menuPauseLayout.getObjByName( "buttonRestart" );
            this.buttonRestartHover = this.menuPauseLayout.getObjByName( "buttonRestartHover" );
            this.buttonRestartHover.visible = false;
            this.buttonMainMenu = this.menuPauseLayout.getObjByName( "buttonMainMenu" );
            this.buttonMainMenuHover = this.menuPauseLayout.getObjByName( "buttonMainMenuHover" );
            this.buttonMainMenuHover.visible = false;
            // menuframe gives the horizontal centre for the pause headline: its pos.X plus XOffset
            // plus half its image width.
            this.menuframe = this.menuPauseLayout.getObjByName( "menuframe" );
            CLayoutObjXNA layout = this.menuPauseLayout.getObjByName( "textPause" );
            // Text labels are optional in the XML: when getObjByName yields null, the label is
            // left out and neither its text nor its position is set. Each label in both menus is
            // guarded by this same null test before it is touched.
            if ( layout != null ) {
                layout.setText( ixleroCatalog.getString( MSG.MSG_IDPAUSEPAUSETEXT ) );
                // Only X is computed; Y stays where the layout file put it. setText runs first, so
                // Width is read after the new text is in place. Example: frame pos.X 300, XOffset
                // 20, image width 800 and label Width 200 give 300 + 20 + 400 - 100 = 620, which
                // puts the label's centre at 720, the centre of the frame.
                layout.pos.X = this.menuframe.pos.X + this.menuframe.XOffset + ( this.menuframe.image.Width / 2f ) - ( layout.Width / 2 );
            }
            layout = this.menuPauseLayout.getObjByName( "textResume" );
            if ( layout != null ) {
                layout.setText( ixleroCatalog.getString( MSG.MSG_IDPAUSERESUMETEXT ) );
                // Button labels are centred on the hover sprite, not on the plain buttonResume
                // sprite, so if the two were placed differently in the XML the text would line up
                // with the hover one.
                layout.pos.X = this.buttonResumeHover.pos.X + this.buttonResumeHover.XOffset + ( this.buttonResumeHover.image.Width / 2f ) - ( layout.Width / 2 );
            }
            layout = this.menuPauseLayout.getObjByName( "textRestartLevel" );
            if ( layout != null ) {
                layout.setText( ixleroCatalog.getString( MSG.MSG_IDPAUSERESTARTTEXT ) );
                // The restart label uses the same centring rule, measured against
                // buttonRestartHover.
                layout.pos.X = this.buttonRestartHover.pos.X + this.buttonRestartHover.XOffset + ( this.buttonRestartHover.image.Width / 2f ) - ( layout.Width / 2 );
            }
            layout = this.menuPauseLayout.getObjByName( "textMainMenu" );
            if ( layout != null ) {
                layout.setText( ixleroCatalog.getString( MSG.MSG_IDPAUSEMAINMENUTEXT ) );
                // The main-menu label is centred on buttonMainMenuHover; this label exists only in
                // the pause menu, as the level-end layout has no main-menu lookup.
                layout.pos.X = this.buttonMainMenuHover.pos.X + this.buttonMainMenuHover.XOffset + ( this.buttonMainMenuHover.image.Width / 2f ) - ( layout.Width / 2 );
            }
            // The level-end menu is built like the pause menu, but the whole layout is set
            // invisible straight after loading, while the pause layout's own visible flag is not
            // touched in this method.
            this.levelEndLayout = new CLayoutObjXNA( this.mainGame );
            this.levelEndLayout.load( "levelEnd.xml", 0, 0, 1.1f, 0.0f );
            this.levelEndLayout.visible = false;
            this.levelEndframe = this.levelEndLayout.getObjByName( "levelEndframe" );
            // The level-end buttons use the same object names as the pause buttons (buttonResume,
            // buttonResumeHover and so on); the lookups go through levelEndLayout, so these fields
            // are filled from the level-end tree.
            this.buttonLevelEndResume = this.levelEndLayout.getObjByName( "buttonResume" );
            this.buttonLevelEndResumeHover = this.levelEndLayout.getObjByName( "buttonResumeHover" );
            this.buttonLevelEndResumeHover.visible = false;
            this.buttonLevelEndRestart = this.levelEndLayout.getObjByName( "buttonRestart" );
            this.buttonLevelEndRestartHover = this.levelEndLayout.getObjByName( "buttonRestartHover" );
            this.buttonLevelEndRestartHover.visible = false;
            this.levelEndScore = this.levelEndLayout.getObjByName( "textScore" );
            // Both score labels start as their localised prefix followed by "0" and are centred on
            // the level-end frame for that text. This method sets their X only once, so a longer
            // score written into them later keeps the X computed for the "0" version.
            this.levelEndScore.setText( ixleroCatalog.getString( MSG.MSG_IDPLAYER1SCORETEXT ) + "0" );
            this.levelEndScore.pos.X = this.levelEndframe.pos.X + this.levelEndframe.XOffset + ( this.levelEndframe.image.Width / 2f ) - ( this.levelEndScore.Width / 2 );
            this.levelEndP2Score = this.levelEndLayout.getObjByName( "textP2Score" );
            this.levelEndP2Score.setText( ixleroCatalog.getString( MSG.MSG_IDPLAYER2SCORETEXT ) + "0" );
            this.levelEndP2Score.pos.X = this.levelEndframe.pos.X + this.levelEndframe.XOffset + ( this.levelEndframe.image.Width / 2f ) - ( this.levelEndP2Score.Width / 2 );
            // The headline is centred on levelEndframe, the same reference as the score labels,
            // and is skipped when the layout holds no object named headline.
            layout = this.levelEndLayout.getObjByName( "headline" );
            if ( layout != null ) {
                layout.setText( ixleroCatalog.getString( MSG.MSG_IDLEVELENDTEXT ) );
                layout.pos.X = this.levelEndframe.pos.X + this.levelEndframe.XOffset + ( this.levelEndframe.image.Width / 2f ) - ( layout.Width / 2 );
            }
            // The level-end menu reuses the pause menu's resume and restart strings,
            // MSG_IDPAUSERESUMETEXT and MSG_IDPAUSERESTARTTEXT, so changing those catalog entries
            // changes the labels of both menus at once.
            layout = this.levelEndLayout.getObjByName( "textResume" );
            if ( layout != null ) {
                layout.setText( ixleroCatalog.getString( MSG.MSG_IDPAUSERESUMETEXT ) );
                layout.pos.X = this.buttonLevelEndResumeHover.pos.X + this.buttonLevelEndResumeHover.XOffset + ( this.buttonLevelEndResumeHover.image.Width / 2f ) - ( layout.Width / 2 );
            }
            layout = this.levelEndLayout.getObjByName( "textRestartLevel" );
            if ( layout != null ) {
                layout.setText( ixleroCatalog.getString( MSG.MSG_IDPAUSERESTARTTEXT ) );
                layout.pos.X = this.buttonLevelEndRestartHover.pos.X + this.buttonLevelEndRestartHover.XOffset + ( this.buttonLevelEndRestartHover.image.Width / 2f ) - ( layout.Width / 2 );
            }
            // The HUD corner and bomb textures load here; their draw positions are fixed
            // coordinates set just below and are not derived from these textures' sizes.
            this.hudBombTexture = Content.Load<Texture2D>( "gfx/hudBomb" );
            this.hudBottomLeftTexture = Content.Load<Texture2D>( "gfx/hudBottomLeft" );
            this.hudBottomRightTexture = Content.Load<Texture2D>( "gfx/hudBottomRight" );
            this.hudTopLeftTexture = Content.Load<Texture2D>( "gfx/hudTopLeft" );
            this.hudTopRightTexture = Content.Load<Texture2D>( "gfx/hudTopRight" );
            // Top HUD pieces sit at safeAreaTop, while the bottom pieces subtract it from fixed Y
            // values, so a larger top inset moves the top pieces down and the bottom ones up by
            // the same amount. Example: with tileSafeArea.Y 48, hudBombPosition becomes (1608,
            // 1186), hudBottomLeftPosition (-10, 1365) and hudTopLeftPosition (-10, 48).
            int safeAreaTop = this.mainGame.tileSafeArea.Y;
            // hudItemShipPosition and hudItemBombPosition hold the same point, hudBombPosition
            // lies 10 pixels to their right, and hudBombPosition2 shares their Y but sits at the
            // left edge with the other left-hand pieces.
            this.hudItemShipPosition = new Vector2( 1598, 1234 - safeAreaTop );
            this.hudItemBombPosition = new Vector2( 1598, 1234 - safeAreaTop );
            this.hudBombPosition = new Vector2( 1608, 1234 - safeAreaTop );
            // Left-hand pieces use X -10 and right-hand pieces X 1284, on both the top and the
            // bottom rows.
            this.hudBottomLeftPosition = new Vector2( -10, 1413 - safeAreaTop );
            this.hudBombPosition2 = new Vector2( -10, 1234 - safeAreaTop );
            this.hudBottomRightPosition = new Vector2( 1284, 1413 - safeAreaTop );
            this.hudTopLeftPosition = new Vector2( -10, safeAreaTop );
            this.hudTopRightPosition = new Vector2( 1284, safeAreaTop );
            // Each sound is a CSound loaded through mainGame and wrapped in a CTimedSound; the
            // weapon and item sounds further down follow the same pattern.
            this.explosion1Snd = new CTimedSound( new CSound( this.mainGame, "snd/explosion" ) );
            this.explosion2Snd = new CTimedSound( new CSound( this.mainGame, "snd/explosion2" ) );
            this.explosion3Snd = new CTimedSound( new CSound( this.mainGame, "snd/explosion3" ) );
            // Three explosion animations are made once. Each hot-spot type below takes one of
            // them: explosionTower for the TOWER_ entries, explosionBlock for the BLOCK_ entries
            // and explosionEnemy for every other entry, bosses and V_FORMATION11 included.
            // explosionBlock is initialised with 50 where the other two get 30.
            this.explosionEnemy = new CAnimObject( this.mainGame );
            this.explosionEnemy.init( "gfx/explosion1", 30, 1 );
            this.explosionTower = new CAnimObject( this.mainGame );
            this.explosionTower.init( "gfx/explosion2", 30, 1 );
            this.explosionBlock = new CAnimObject( this.mainGame );
            this.explosionBlock.init( "gfx/explosion3", 50, 1 );
            // Spawn-template table with indices 0 to 87. Every index receives an entry below,
            // though not in index order: 67 is filled before the towers, 69 and 70 after 71 to 77,
            // and 57 to 66 after the blocks. Fields a template does not set here keep whatever
            // CHotspotType gives them on construction. Each hotSpotName is the enum member's name
            // typed out as a string, so renaming an EFORMATIONSTYPE member leaves the string with
            // the old name.
            this.hotSpotTypes = new CHotspotType[88];
            // Entries 0 to 14 are the ENEMY1 formations: each has startHealth 15 and
            // explosionEnemy, while size varies between 2, 5, 7 and 10. Their splines are attached
            // later, once every template exists, in a separate pass that addresses this array by
            // index number, so an index moved here must be moved there too.
            this.hotSpotTypes[0] = new CHotspotType();
            this.hotSpotTypes[0].type = EFORMATIONSTYPE.ENEMY1_FORMATION1_7;
            this.hotSpotTypes[0].hotSpotName = "ENEMY1_FORMATION1_7";
            this.hotSpotTypes[0].size = 7;
            this.hotSpotTypes[0].startHealth = 15f;
            this.hotSpotTypes[0].explosionAnim = this.explosionEnemy;
            // Entry 1 carries the same settings as entry 0; the two differ in the flight path
            // attached later, which starts at pathXOffset + 400 for entry 0 and at pathXOffset +
            // 1648 for entry 1.
            this.hotSpotTypes[1] = new CHotspotType();
            this.hotSpotTypes[1].type = EFORMATIONSTYPE.ENEMY1_FORMATION1_7B;
            this.hotSpotTypes[1].hotSpotName = "ENEMY1_FORMATION1_7B";
            this.hotSpotTypes[1].size = 7;
            this.hotSpotTypes[1].startHealth = 15f;
            this.hotSpotTypes[1].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[2] = new CHotspotType();
            this.hotSpotTypes[2].type = EFORMATIONSTYPE.ENEMY1_FORMATION2_7;
            this.hotSpotTypes[2].hotSpotName = "ENEMY1_FORMATION2_7";
            this.hotSpotTypes[2].size = 7;
            // Among the ENEMY1 entries only the FORMATION2 ones, indices 2, 3 and 4, set maxTime,
            // each to 10.
            this.hotSpotTypes[2].maxTime = 10f;
            this.hotSpotTypes[2].startHealth = 15f;
            this.hotSpotTypes[2].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[3] = new CHotspotType();
            this.hotSpotTypes[3].type = EFORMATIONSTYPE.ENEMY1_FORMATION2_7B;
            this.hotSpotTypes[3].hotSpotName = "ENEMY1_FORMATION2_7B";
            this.hotSpotTypes[3].size = 7;
            this.hotSpotTypes[3].maxTime = 10f;
            this.hotSpotTypes[3].startHealth = 15f;
            this.hotSpotTypes[3].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[4] = new CHotspotType();
            // Entry 4's path, set later, walks through entry 3's points in reverse order, starting
            // at (-1771, 458) and finishing at (1635, -249).
            this.hotSpotTypes[4].type = EFORMATIONSTYPE.ENEMY1_FORMATION2_7BR;
            this.hotSpotTypes[4].hotSpotName = "ENEMY1_FORMATION2_7BR";
            this.hotSpotTypes[4].size = 7;
            this.hotSpotTypes[4].maxTime = 10f;
            this.hotSpotTypes[4].startHealth = 15f;
            this.hotSpotTypes[4].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[5] = new CHotspotType();
            this.hotSpotTypes[5].type = EFORMATIONSTYPE.ENEMY1_FORMATION3_7;
            this.hotSpotTypes[5].hotSpotName = "ENEMY1_FORMATION3_7";
            this.hotSpotTypes[5].size = 7;
            this.hotSpotTypes[5].startHealth = 15f;
            this.hotSpotTypes[5].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[6] = new CHotspotType();
            this.hotSpotTypes[6].type = EFORMATIONSTYPE.ENEMY1_FORMATION4_5;
            this.hotSpotTypes[6].hotSpotName = "ENEMY1_FORMATION4_5";
            this.hotSpotTypes[6].size = 5;
            this.hotSpotTypes[6].startHealth = 15f;
            this.hotSpotTypes[6].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[7] = new CHotspotType();
            this.hotSpotTypes[7].type = EFORMATIONSTYPE.ENEMY1_FORMATION4_7;
            this.hotSpotTypes[7].hotSpotName = "ENEMY1_FORMATION4_7";
            // FORMATION4_7 and its B entry set size to 10, while the other ENEMY1 entries use 7, 5
            // or 2.
            this.hotSpotTypes[7].size = 10;
            this.hotSpotTypes[7].startHealth = 15f;
            this.hotSpotTypes[7].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[8] = new CHotspotType();
            this.hotSpotTypes[8].type = EFORMATIONSTYPE.ENEMY1_FORMATION4_7B;
            this.hotSpotTypes[8].hotSpotName = "ENEMY1_FORMATION4_7B";
            this.hotSpotTypes[8].size = 10;
            this.hotSpotTypes[8].startHealth = 15f;
            this.hotSpotTypes[8].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[9] = new CHotspotType();
            this.hotSpotTypes[9].type = EFORMATIONSTYPE.ENEMY1_FORMATION7_5;
            this.hotSpotTypes[9].hotSpotName = "ENEMY1_FORMATION7_5";
            this.hotSpotTypes[9].size = 5;
            this.hotSpotTypes[9].startHealth = 15f;
            this.hotSpotTypes[9].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[10] = new CHotspotType();
            this.hotSpotTypes[10].type = EFORMATIONSTYPE.ENEMY1_FORMATION7_5B;
            this.hotSpotTypes[10].hotSpotName = "ENEMY1_FORMATION7_5B";
            this.hotSpotTypes[10].size = 5;
            this.hotSpotTypes[10].startHealth = 15f;
            this.hotSpotTypes[10].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[11] = new CHotspotType();
            this.hotSpotTypes[11].type = EFORMATIONSTYPE.ENEMY1_FORMATION8_2;
            this.hotSpotTypes[11].hotSpotName = "ENEMY1_FORMATION8_2";
            // FORMATION8_2 and FORMATION8_2B use size 2 and share paths with FORMATION7_5 and
            // 7_5B: entries 11 and 12 receive the same points and the same interpolate(200) as
            // entries 9 and 10.
            this.hotSpotTypes[11].size = 2;
            this.hotSpotTypes[11].startHealth = 15f;
            this.hotSpotTypes[11].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[12] = new CHotspotType();
            this.hotSpotTypes[12].type = EFORMATIONSTYPE.ENEMY1_FORMATION8_2B;
            this.hotSpotTypes[12].hotSpotName = "ENEMY1_FORMATION8_2B";
            this.hotSpotTypes[12].size = 2;
            this.hotSpotTypes[12].startHealth = 15f;
            this.hotSpotTypes[12].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[13] = new CHotspotType();
            this.hotSpotTypes[13].type = EFORMATIONSTYPE.ENEMY1_FORMATION8_5;
            this.hotSpotTypes[13].hotSpotName = "ENEMY1_FORMATION8_5";
            this.hotSpotTypes[13].size = 5;
            this.hotSpotTypes[13].startHealth = 15f;
            this.hotSpotTypes[13].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[14] = new CHotspotType();
            this.hotSpotTypes[14].type = EFORMATIONSTYPE.ENEMY1_FORMATION8_5B;
            this.hotSpotTypes[14].hotSpotName = "ENEMY1_FORMATION8_5B";
            this.hotSpotTypes[14].size = 5;
            this.hotSpotTypes[14].startHealth = 15f;
            this.hotSpotTypes[14].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[15] = new CHotspotType();
            // ENEMY2 entries 15 to 18 have size 1 and startHealth 250. Only FORMATION1 (15 and 16)
            // sets maxTime, to 30; their paths reuse the points of entries 9 and 10 but pass 500
            // to interpolate where those pass 200.
            this.hotSpotTypes[15].type = EFORMATIONSTYPE.ENEMY2_FORMATION1_1;
            this.hotSpotTypes[15].hotSpotName = "ENEMY2_FORMATION1_1";
            this.hotSpotTypes[15].size = 1;
            this.hotSpotTypes[15].maxTime = 30f;
            this.hotSpotTypes[15].startHealth = 250f;
            this.hotSpotTypes[15].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[16] = new CHotspotType();
            this.hotSpotTypes[16].type = EFORMATIONSTYPE.ENEMY2_FORMATION1_1B;
            this.hotSpotTypes[16].hotSpotName = "ENEMY2_FORMATION1_1B";
            this.hotSpotTypes[16].size = 1;
            this.hotSpotTypes[16].maxTime = 30f;
            this.hotSpotTypes[16].startHealth = 250f;
            this.hotSpotTypes[16].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[17] = new CHotspotType();
            this.hotSpotTypes[17].type = EFORMATIONSTYPE.ENEMY2_FORMATION2_1;
            this.hotSpotTypes[17].hotSpotName = "ENEMY2_FORMATION2_1";
            this.hotSpotTypes[17].size = 1;
            this.hotSpotTypes[17].startHealth = 250f;
            this.hotSpotTypes[17].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[18] = new CHotspotType();
            this.hotSpotTypes[18].type = EFORMATIONSTYPE.ENEMY2_FORMATION2_1B;
            this.hotSpotTypes[18].hotSpotName = "ENEMY2_FORMATION2_1B";
            this.hotSpotTypes[18].size = 1;
            this.hotSpotTypes[18].startHealth = 250f;
            this.hotSpotTypes[18].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[19] = new CHotspotType();
            // ENEMY3 sets no size and receives no spline in this method. It belongs to the group
            // of entries 19, 26, 27, 33, 34, 35, 41 and 57, which all use colDamage 5000 and
            // maxTime 900 and differ mostly in startHealth, from 20 for ENEMY9 to 900 for ENEMY11.
            this.hotSpotTypes[19].type = EFORMATIONSTYPE.ENEMY3;
            this.hotSpotTypes[19].hotSpotName = "ENEMY3";
            this.hotSpotTypes[19].startHealth = 300f;
            this.hotSpotTypes[19].colDamage = 5000f;
            this.hotSpotTypes[19].maxTime = 900f;
            this.hotSpotTypes[19].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[20] = new CHotspotType();
            this.hotSpotTypes[20].type = EFORMATIONSTYPE.ENEMY4_FORMATION1_2;
            this.hotSpotTypes[20].hotSpotName = "ENEMY4_FORMATION1_2";
            this.hotSpotTypes[20].size = 2;
            // Entries 20 and 21 set splineLoop, and their paths, set later, each start and end at
            // (pathXOffset + 1691, -2141), going round the same four corners in opposite
            // directions.
            this.hotSpotTypes[20].splineLoop = true;
            this.hotSpotTypes[20].startHealth = 250f;
            // distance is 100 for the ENEMY4 entries 20, 21, 24 and 25; entries 22 and 23 leave it
            // unset and set speed 90 instead.
            this.hotSpotTypes[20].distance = 100f;
            this.hotSpotTypes[20].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[21] = new CHotspotType();
            this.hotSpotTypes[21].type = EFORMATIONSTYPE.ENEMY4_FORMATION1_2B;
            this.hotSpotTypes[21].hotSpotName = "ENEMY4_FORMATION1_2B";
            this.hotSpotTypes[21].size = 2;
            this.hotSpotTypes[21].splineLoop = true;
            this.hotSpotTypes[21].startHealth = 250f;
            this.hotSpotTypes[21].distance = 100f;
            this.hotSpotTypes[21].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[22] = new CHotspotType();
            this.hotSpotTypes[22].type = EFORMATIONSTYPE.ENEMY4_FORMATION2_1;
            this.hotSpotTypes[22].hotSpotName = "ENEMY4_FORMATION2_1";
            this.hotSpotTypes[22].size = 1;
            this.hotSpotTypes[22].startHealth = 250f;
            this.hotSpotTypes[22].speed = 90f;
            this.hotSpotTypes[22].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[23] = new CHotspotType();
            this.hotSpotTypes[23].type = EFORMATIONSTYPE.ENEMY4_FORMATION2_1B;
            this.hotSpotTypes[23].hotSpotName = "ENEMY4_FORMATION2_1B";
            this.hotSpotTypes[23].size = 1;
            this.hotSpotTypes[23].startHealth = 250f;
            this.hotSpotTypes[23].speed = 90f;
            this.hotSpotTypes[23].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[24] = new CHotspotType();
            this.hotSpotTypes[24].type = EFORMATIONSTYPE.ENEMY4_FORMATION3_2;
            this.hotSpotTypes[24].hotSpotName = "ENEMY4_FORMATION3_2";
            this.hotSpotTypes[24].size = 2;
            // Entries 24 and 25 set speed 60 and distance 100. Their paths are near-straight
            // sweeps: 24 goes from (-649, 367) to (2688, 1173) relative to pathXOffset, and 25
            // runs the opposite way with an extra fourth point at (-1049, 1173).
            this.hotSpotTypes[24].speed = 60f;
            this.hotSpotTypes[24].startHealth = 250f;
            this.hotSpotTypes[24].distance = 100f;
            this.hotSpotTypes[24].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[25] = new CHotspotType();
            this.hotSpotTypes[25].type = EFORMATIONSTYPE.ENEMY4_FORMATION3_2B;
            this.hotSpotTypes[25].hotSpotName = "ENEMY4_FORMATION3_2B";
            this.hotSpotTypes[25].size = 2;
            this.hotSpotTypes[25].speed = 60f;
            this.hotSpotTypes[25].startHealth = 250f;
            this.hotSpotTypes[25].distance = 100f;
            this.hotSpotTypes[25].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[26] = new CHotspotType();
            // ENEMY5 FORMATION1 and FORMATION2 share startHealth 500, colDamage 5000 and maxTime
            // 900; only FORMATION2 sets size, to 2. Their paths, entries 26 and 27, are attached
            // in the spline pass.
            this.hotSpotTypes[26].type = EFORMATIONSTYPE.ENEMY5_FORMATION1_1;
            this.hotSpotTypes[26].hotSpotName = "ENEMY5_FORMATION1_1";
            this.hotSpotTypes[26].startHealth = 500f;
            this.hotSpotTypes[26].colDamage = 5000f;
            this.hotSpotTypes[26].maxTime = 900f;
            this.hotSpotTypes[26].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[27] = new CHotspotType();
            this.hotSpotTypes[27].type = EFORMATIONSTYPE.ENEMY5_FORMATION2_2;
            this.hotSpotTypes[27].hotSpotName = "ENEMY5_FORMATION2_2";
            this.hotSpotTypes[27].size = 2;
            this.hotSpotTypes[27].startHealth = 500f;
            this.hotSpotTypes[27].colDamage = 5000f;
            this.hotSpotTypes[27].maxTime = 900f;
            this.hotSpotTypes[27].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[28] = new CHotspotType();
            // ENEMY6 entries all use startHealth 20. FORMATION1 (entry 28) gets maxTime 7 and no
            // size; entries 29 to 32 get size 2 and maxTime 9.
            this.hotSpotTypes[28].type = EFORMATIONSTYPE.ENEMY6_FORMATION1_1;
            this.hotSpotTypes[28].hotSpotName = "ENEMY6_FORMATION1_1";
            this.hotSpotTypes[28].startHealth = 20f;
            this.hotSpotTypes[28].maxTime = 7f;
            this.hotSpotTypes[28].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[29] = new CHotspotType();
            this.hotSpotTypes[29].type = EFORMATIONSTYPE.ENEMY6_FORMATION2_2;
            this.hotSpotTypes[29].hotSpotName = "ENEMY6_FORMATION2_2";
            this.hotSpotTypes[29].size = 2;
            this.hotSpotTypes[29].maxTime = 9f;
            this.hotSpotTypes[29].startHealth = 20f;
            this.hotSpotTypes[29].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[30] = new CHotspotType();
            this.hotSpotTypes[30].type = EFORMATIONSTYPE.ENEMY6_FORMATION3_2;
            this.hotSpotTypes[30].hotSpotName = "ENEMY6_FORMATION3_2";
            this.hotSpotTypes[30].size = 2;
            this.hotSpotTypes[30].maxTime = 9f;
            this.hotSpotTypes[30].startHealth = 20f;
            this.hotSpotTypes[30].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[31] = new CHotspotType();
            this.hotSpotTypes[31].type = EFORMATIONSTYPE.ENEMY6_FORMATION4_2;
            this.hotSpotTypes[31].hotSpotName = "ENEMY6_FORMATION4_2";
            this.hotSpotTypes[31].size = 2;
            this.hotSpotTypes[31].maxTime = 9f;
            this.hotSpotTypes[31].startHealth = 20f;
            this.hotSpotTypes[31].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[32] = new CHotspotType();
            this.hotSpotTypes[32].type = EFORMATIONSTYPE.ENEMY6_FORMATION4_2B;
            this.hotSpotTypes[32].hotSpotName = "ENEMY6_FORMATION4_2B";
            this.hotSpotTypes[32].size = 2;
            this.hotSpotTypes[32].maxTime = 9f;
            this.hotSpotTypes[32].startHealth = 20f;
            this.hotSpotTypes[32].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[33] = new CHotspotType();
            // ENEMY7, ENEMY8 and ENEMY9 follow ENEMY3's colDamage 5000 and maxTime 900 pattern and
            // get no spline here; they differ in startHealth, 700, 220 and 20.
            this.hotSpotTypes[33].type = EFORMATIONSTYPE.ENEMY7;
            this.hotSpotTypes[33].hotSpotName = "ENEMY7";
            this.hotSpotTypes[33].startHealth = 700f;
            this.hotSpotTypes[33].colDamage = 5000f;
            this.hotSpotTypes[33].maxTime = 900f;
            this.hotSpotTypes[33].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[34] = new CHotspotType();
            this.hotSpotTypes[34].type = EFORMATIONSTYPE.ENEMY8;
            this.hotSpotTypes[34].hotSpotName = "ENEMY8";
            this.hotSpotTypes[34].startHealth = 220f;
            this.hotSpotTypes[34].colDamage = 5000f;
            this.hotSpotTypes[34].maxTime = 900f;
            this.hotSpotTypes[34].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[35] = new CHotspotType();
            this.hotSpotTypes[35].type = EFORMATIONSTYPE.ENEMY9_FORMATION1;
            this.hotSpotTypes[35].hotSpotName = "ENEMY9_FORMATION1";
            this.hotSpotTypes[35].startHealth = 20f;
            this.hotSpotTypes[35].colDamage = 5000f;
            this.hotSpotTypes[35].maxTime = 900f;
            this.hotSpotTypes[35].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[36] = new CHotspotType();
            // ENEMY10 entries 36 to 40 repeat ENEMY6 entries 28 to 32 field for field, startHealth
            // 20 and the same maxTime values, and add distance 80 to the four size-2 formations.
            // Their paths, built at the end of the spline pass, repeat ENEMY6's point lists as
            // well.
            this.hotSpotTypes[36].type = EFORMATIONSTYPE.ENEMY10_FORMATION1_1;
            this.hotSpotTypes[36].hotSpotName = "ENEMY10_FORMATION1_1";
            this.hotSpotTypes[36].startHealth = 20f;
            this.hotSpotTypes[36].maxTime = 7f;
            this.hotSpotTypes[36].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[37] = new CHotspotType();
            this.hotSpotTypes[37].type = EFORMATIONSTYPE.ENEMY10_FORMATION2_2;
            this.hotSpotTypes[37].hotSpotName = "ENEMY10_FORMATION2_2";
            this.hotSpotTypes[37].size = 2;
            this.hotSpotTypes[37].maxTime = 9f;
            this.hotSpotTypes[37].startHealth = 20f;
            this.hotSpotTypes[37].distance = 80f;
            this.hotSpotTypes[37].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[38] = new CHotspotType();
            this.hotSpotTypes[38].type = EFORMATIONSTYPE.ENEMY10_FORMATION3_2;
            this.hotSpotTypes[38].hotSpotName = "ENEMY10_FORMATION3_2";
            this.hotSpotTypes[38].size = 2;
            this.hotSpotTypes[38].maxTime = 9f;
            this.hotSpotTypes[38].startHealth = 20f;
            this.hotSpotTypes[38].distance = 80f;
            this.hotSpotTypes[38].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[39] = new CHotspotType();
            this.hotSpotTypes[39].type = EFORMATIONSTYPE.ENEMY10_FORMATION4_2;
            this.hotSpotTypes[39].hotSpotName = "ENEMY10_FORMATION4_2";
            this.hotSpotTypes[39].size = 2;
            this.hotSpotTypes[39].maxTime = 9f;
            this.hotSpotTypes[39].startHealth = 20f;
            this.hotSpotTypes[39].distance = 80f;
            this.hotSpotTypes[39].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[40] = new CHotspotType();
            this.hotSpotTypes[40].type = EFORMATIONSTYPE.ENEMY10_FORMATION4_2B;
            this.hotSpotTypes[40].hotSpotName = "ENEMY10_FORMATION4_2B";
            this.hotSpotTypes[40].size = 2;
            this.hotSpotTypes[40].maxTime = 9f;
            this.hotSpotTypes[40].startHealth = 20f;
            this.hotSpotTypes[40].distance = 80f;
            this.hotSpotTypes[40].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[41] = new CHotspotType();
            // ENEMY11 has the highest startHealth in the colDamage 5000 group, 900.
            this.hotSpotTypes[41].type = EFORMATIONSTYPE.ENEMY11;
            this.hotSpotTypes[41].hotSpotName = "ENEMY11";
            this.hotSpotTypes[41].startHealth = 900f;
            this.hotSpotTypes[41].colDamage = 5000f;
            this.hotSpotTypes[41].maxTime = 900f;
            this.hotSpotTypes[41].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[42] = new CHotspotType();
            // Entries 42 to 56 mirror ENEMY1 entries 0 to 14 one for one: same sizes, maxTime 10
            // on the FORMATION2 entries and identical path point lists, but startHealth 40 instead
            // of 15. A change to an ENEMY1 field or path is not carried over to its ENEMY12 twin;
            // both have to be edited.
            this.hotSpotTypes[42].type = EFORMATIONSTYPE.ENEMY12_FORMATION1_7;
            this.hotSpotTypes[42].hotSpotName = "ENEMY12_FORMATION1_7";
            this.hotSpotTypes[42].size = 7;
            this.hotSpotTypes[42].startHealth = 40f;
            this.hotSpotTypes[42].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[43] = new CHotspotType();
            this.hotSpotTypes[43].type = EFORMATIONSTYPE.ENEMY12_FORMATION1_7B;
            this.hotSpotTypes[43].hotSpotName = "ENEMY12_FORMATION1_7B";
            this.hotSpotTypes[43].size = 7;
            this.hotSpotTypes[43].startHealth = 40f;
            this.hotSpotTypes[43].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[44] = new CHotspotType();
            this.hotSpotTypes[44].type = EFORMATIONSTYPE.ENEMY12_FORMATION2_7;
            this.hotSpotTypes[44].hotSpotName = "ENEMY12_FORMATION2_7";
            this.hotSpotTypes[44].size = 7;
            this.hotSpotTypes[44].maxTime = 10f;
            this.hotSpotTypes[44].startHealth = 40f;
            this.hotSpotTypes[44].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[45] = new CHotspotType();
            this.hotSpotTypes[45].type = EFORMATIONSTYPE.ENEMY12_FORMATION2_7B;
            this.hotSpotTypes[45].hotSpotName = "ENEMY12_FORMATION2_7B";
            this.hotSpotTypes[45].size = 7;
            this.hotSpotTypes[45].maxTime = 10f;
            this.hotSpotTypes[45].startHealth = 40f;
            this.hotSpotTypes[45].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[46] = new CHotspotType();
            this.hotSpotTypes[46].type = EFORMATIONSTYPE.ENEMY12_FORMATION2_7BR;
            this.hotSpotTypes[46].hotSpotName = "ENEMY12_FORMATION2_7BR";
            this.hotSpotTypes[46].size = 7;
            this.hotSpotTypes[46].maxTime = 10f;
            this.hotSpotTypes[46].startHealth = 40f;
            this.hotSpotTypes[46].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[47] = new CHotspotType();
            this.hotSpotTypes[47].type = EFORMATIONSTYPE.ENEMY12_FORMATION3_7;
            this.hotSpotTypes[47].hotSpotName = "ENEMY12_FORMATION3_7";
            this.hotSpotTypes[47].size = 7;
            this.hotSpotTypes[47].startHealth = 40f;
            this.hotSpotTypes[47].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[48] = new CHotspotType();
            this.hotSpotTypes[48].type = EFORMATIONSTYPE.ENEMY12_FORMATION4_5;
            this.hotSpotTypes[48].hotSpotName = "ENEMY12_FORMATION4_5";
            this.hotSpotTypes[48].size = 5;
            this.hotSpotTypes[48].startHealth = 40f;
            this.hotSpotTypes[48].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[49] = new CHotspotType();
            this.hotSpotTypes[49].type = EFORMATIONSTYPE.ENEMY12_FORMATION4_7;
            this.hotSpotTypes[49].hotSpotName = "ENEMY12_FORMATION4_7";
            this.hotSpotTypes[49].size = 10;
            this.hotSpotTypes[49].startHealth = 40f;
            this.hotSpotTypes[49].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[50] = new CHotspotType();
            this.hotSpotTypes[50].type = EFORMATIONSTYPE.ENEMY12_FORMATION4_7B;
            this.hotSpotTypes[50].hotSpotName = "ENEMY12_FORMATION4_7B";
            this.hotSpotTypes[50].size = 10;
            this.hotSpotTypes[50].startHealth = 40f;
            this.hotSpotTypes[50].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[51] = new CHotspotType();
            this.hotSpotTypes[51].type = EFORMATIONSTYPE.ENEMY12_FORMATION7_5;
            this.hotSpotTypes[51].hotSpotName = "ENEMY12_FORMATION7_5";
            this.hotSpotTypes[51].size = 5;
            this.hotSpotTypes[51].startHealth = 40f;
            this.hotSpotTypes[51].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[52] = new CHotspotType();
            this.hotSpotTypes[52].type = EFORMATIONSTYPE.ENEMY12_FORMATION7_5B;
            this.hotSpotTypes[52].hotSpotName = "ENEMY12_FORMATION7_5B";
            this.hotSpotTypes[52].size = 5;
            this.hotSpotTypes[52].startHealth = 40f;
            this.hotSpotTypes[52].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[53] = new CHotspotType();
            this.hotSpotTypes[53].type = EFORMATIONSTYPE.ENEMY12_FORMATION8_2;
            this.hotSpotTypes[53].hotSpotName = "ENEMY12_FORMATION8_2";
            this.hotSpotTypes[53].size = 2;
            this.hotSpotTypes[53].startHealth = 40f;
            this.hotSpotTypes[53].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[54] = new CHotspotType();
            this.hotSpotTypes[54].type = EFORMATIONSTYPE.ENEMY12_FORMATION8_2B;
            this.hotSpotTypes[54].hotSpotName = "ENEMY12_FORMATION8_2B";
            this.hotSpotTypes[54].size = 2;
            this.hotSpotTypes[54].startHealth = 40f;
            this.hotSpotTypes[54].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[55] = new CHotspotType();
            this.hotSpotTypes[55].type = EFORMATIONSTYPE.ENEMY12_FORMATION8_5;
            this.hotSpotTypes[55].hotSpotName = "ENEMY12_FORMATION8_5";
            this.hotSpotTypes[55].size = 5;
            this.hotSpotTypes[55].startHealth = 40f;
            this.hotSpotTypes[55].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[56] = new CHotspotType();
            this.hotSpotTypes[56].type = EFORMATIONSTYPE.ENEMY12_FORMATION8_5B;
            this.hotSpotTypes[56].hotSpotName = "ENEMY12_FORMATION8_5B";
            this.hotSpotTypes[56].size = 5;
            this.hotSpotTypes[56].startHealth = 40f;
            this.hotSpotTypes[56].explosionAnim = this.explosionEnemy;
            // BOSS3 sits at index 67 but is filled in here, before the towers. It is collidable,
            // with colDamage 1000000, startHealth 8000 and maxTime 9999, and its path is built
            // near the end of the spline pass.
            this.hotSpotTypes[67] = new CHotspotType();
            this.hotSpotTypes[67].type = EFORMATIONSTYPE.BOSS3_FORMATION1;
            this.hotSpotTypes[67].hotSpotName = "BOSS3_FORMATION1";
            this.hotSpotTypes[67].maxTime = 9999f;
            this.hotSpotTypes[67].startHealth = 8000f;
            this.hotSpotTypes[67].colDamage = 1000000f;
            this.hotSpotTypes[67].collidable = true;
            this.hotSpotTypes[67].explosionAnim = this.explosionEnemy;
            // Every path point is shifted by the negated level X offset, so flight paths stay in
            // the same place relative to the scrolled level. Example: levelXOffset 200 gives
            // pathXOffset = -200, and a point written as pathXOffset + 400 ends up at X 200.
            int pathXOffset = ( int )-this.levelXOffset;
            // Tower templates 69 to 77 each take hookId 1, maxTime 10 and explosionTower, have no
            // size or spline, and differ only in startHealth: 70 for TOWER_2, 100 for TOWER_3, 4
            // and 6, 120 for TOWER_7 and 8, 200 for TOWER_1 and 9, and 250 for TOWER_5.
            this.hotSpotTypes[71] = new CHotspotType();
            this.hotSpotTypes[71].type = EFORMATIONSTYPE.TOWER_3;
            this.hotSpotTypes[71].hotSpotName = "TOWER_3";
            this.hotSpotTypes[71].hookId = 1;
            this.hotSpotTypes[71].startHealth = 100f;
            this.hotSpotTypes[71].maxTime = 10f;
            this.hotSpotTypes[71].explosionAnim = this.explosionTower;
            this.hotSpotTypes[72] = new CHotspotType();
            this.hotSpotTypes[72].type = EFORMATIONSTYPE.TOWER_4;
            this.hotSpotTypes[72].hotSpotName = "TOWER_4";
            this.hotSpotTypes[72].hookId = 1;
            this.hotSpotTypes[72].startHealth = 100f;
            this.hotSpotTypes[72].maxTime = 10f;
            this.hotSpotTypes[72].explosionAnim = this.explosionTower;
            this.hotSpotTypes[73] = new CHotspotType();
            this.hotSpotTypes[73].type = EFORMATIONSTYPE.TOWER_5;
            this.hotSpotTypes[73].hotSpotName = "TOWER_5";
            this.hotSpotTypes[73].hookId = 1;
            this.hotSpotTypes[73].startHealth = 250f;
            this.hotSpotTypes[73].maxTime = 10f;
            this.hotSpotTypes[73].explosionAnim = this.explosionTower;
            this.hotSpotTypes[74] = new CHotspotType();
            this.hotSpotTypes[74].type = EFORMATIONSTYPE.TOWER_6;
            this.hotSpotTypes[74].hotSpotName = "TOWER_6";
            this.hotSpotTypes[74].hookId = 1;
            this.hotSpotTypes[74].startHealth = 100f;
            this.hotSpotTypes[74].maxTime = 10f;
            this.hotSpotTypes[74].explosionAnim = this.explosionTower;
            this.hotSpotTypes[75] = new CHotspotType();
            this.hotSpotTypes[75].type = EFORMATIONSTYPE.TOWER_7;
            this.hotSpotTypes[75].hotSpotName = "TOWER_7";
            this.hotSpotTypes[75].hookId = 1;
            this.hotSpotTypes[75].startHealth = 120f;
            this.hotSpotTypes[75].maxTime = 10f;
            this.hotSpotTypes[75].explosionAnim = this.explosionTower;
            this.hotSpotTypes[76] = new CHotspotType();
            this.hotSpotTypes[76].type = EFORMATIONSTYPE.TOWER_8;
            this.hotSpotTypes[76].hotSpotName = "TOWER_8";
            this.hotSpotTypes[76].hookId = 1;
            this.hotSpotTypes[76].startHealth = 120f;
            this.hotSpotTypes[76].maxTime = 10f;
            this.hotSpotTypes[76].explosionAnim = this.explosionTower;
            this.hotSpotTypes[77] = new CHotspotType();
            this.hotSpotTypes[77].type = EFORMATIONSTYPE.TOWER_9;
            this.hotSpotTypes[77].hotSpotName = "TOWER_9";
            this.hotSpotTypes[77].hookId = 1;
            this.hotSpotTypes[77].startHealth = 200f;
            this.hotSpotTypes[77].maxTime = 10f;
            this.hotSpotTypes[77].explosionAnim = this.explosionTower;
            // TOWER_1 and TOWER_2 go into slots 69 and 70 after the later towers; since each slot
            // is written exactly once, the order of these blocks does not change the finished
            // table.
            this.hotSpotTypes[69] = new CHotspotType();
            this.hotSpotTypes[69].type = EFORMATIONSTYPE.TOWER_1;
            this.hotSpotTypes[69].hotSpotName = "TOWER_1";
            this.hotSpotTypes[69].hookId = 1;
            this.hotSpotTypes[69].startHealth = 200f;
            this.hotSpotTypes[69].maxTime = 10f;
            this.hotSpotTypes[69].explosionAnim = this.explosionTower;
            this.hotSpotTypes[70] = new CHotspotType();
            this.hotSpotTypes[70].type = EFORMATIONSTYPE.TOWER_2;
            this.hotSpotTypes[70].hotSpotName = "TOWER_2";
            this.hotSpotTypes[70].hookId = 1;
            this.hotSpotTypes[70].startHealth = 70f;
            this.hotSpotTypes[70].maxTime = 10f;
            this.hotSpotTypes[70].explosionAnim = this.explosionTower;
            // Block templates 78 to 87 set hookId 0 rather than the towers' 1, use explosionBlock,
            // and set no maxTime, size or spline. startHealth rises in steps: 60 for BLOCK_1 to 3,
            // 80 for BLOCK_4 to 6 and 90 for BLOCK_7 to 10.
            this.hotSpotTypes[78] = new CHotspotType();
            this.hotSpotTypes[78].type = EFORMATIONSTYPE.BLOCK_1;
            this.hotSpotTypes[78].hotSpotName = "BLOCK_1";
            this.hotSpotTypes[78].startHealth = 60f;
            this.hotSpotTypes[78].hookId = 0;
            this.hotSpotTypes[78].explosionAnim = this.explosionBlock;
            this.hotSpotTypes[79] = new CHotspotType();
            this.hotSpotTypes[79].type = EFORMATIONSTYPE.BLOCK_2;
            this.hotSpotTypes[79].hotSpotName = "BLOCK_2";
            this.hotSpotTypes[79].startHealth = 60f;
            this.hotSpotTypes[79].hookId = 0;
            this.hotSpotTypes[79].explosionAnim = this.explosionBlock;
            this.hotSpotTypes[80] = new CHotspotType();
            this.hotSpotTypes[80].type = EFORMATIONSTYPE.BLOCK_3;
            this.hotSpotTypes[80].hotSpotName = "BLOCK_3";
            this.hotSpotTypes[80].startHealth = 60f;
            this.hotSpotTypes[80].hookId = 0;
            this.hotSpotTypes[80].explosionAnim = this.explosionBlock;
            this.hotSpotTypes[81] = new CHotspotType();
            this.hotSpotTypes[81].type = EFORMATIONSTYPE.BLOCK_4;
            this.hotSpotTypes[81].hotSpotName = "BLOCK_4";
            this.hotSpotTypes[81].startHealth = 80f;
            this.hotSpotTypes[81].hookId = 0;
            this.hotSpotTypes[81].explosionAnim = this.explosionBlock;
            this.hotSpotTypes[82] = new CHotspotType();
            this.hotSpotTypes[82].type = EFORMATIONSTYPE.BLOCK_5;
            this.hotSpotTypes[82].hotSpotName = "BLOCK_5";
            this.hotSpotTypes[82].startHealth = 80f;
            this.hotSpotTypes[82].hookId = 0;
            this.hotSpotTypes[82].explosionAnim = this.explosionBlock;
            this.hotSpotTypes[83] = new CHotspotType();
            this.hotSpotTypes[83].type = EFORMATIONSTYPE.BLOCK_6;
            this.hotSpotTypes[83].hotSpotName = "BLOCK_6";
            this.hotSpotTypes[83].startHealth = 80f;
            this.hotSpotTypes[83].hookId = 0;
            this.hotSpotTypes[83].explosionAnim = this.explosionBlock;
            this.hotSpotTypes[84] = new CHotspotType();
            this.hotSpotTypes[84].type = EFORMATIONSTYPE.BLOCK_7;
            this.hotSpotTypes[84].hotSpotName = "BLOCK_7";
            this.hotSpotTypes[84].startHealth = 90f;
            this.hotSpotTypes[84].hookId = 0;
            this.hotSpotTypes[84].explosionAnim = this.explosionBlock;
            this.hotSpotTypes[85] = new CHotspotType();
            this.hotSpotTypes[85].type = EFORMATIONSTYPE.BLOCK_8;
            this.hotSpotTypes[85].hotSpotName = "BLOCK_8";
            this.hotSpotTypes[85].startHealth = 90f;
            this.hotSpotTypes[85].hookId = 0;
            this.hotSpotTypes[85].explosionAnim = this.explosionBlock;
            this.hotSpotTypes[86] = new CHotspotType();
            this.hotSpotTypes[86].type = EFORMATIONSTYPE.BLOCK_9;
            this.hotSpotTypes[86].hotSpotName = "BLOCK_9";
            this.hotSpotTypes[86].startHealth = 90f;
            this.hotSpotTypes[86].hookId = 0;
            this.hotSpotTypes[86].explosionAnim = this.explosionBlock;
            this.hotSpotTypes[87] = new CHotspotType();
            this.hotSpotTypes[87].type = EFORMATIONSTYPE.BLOCK_10;
            this.hotSpotTypes[87].hotSpotName = "BLOCK_10";
            this.hotSpotTypes[87].startHealth = 90f;
            this.hotSpotTypes[87].hookId = 0;
            this.hotSpotTypes[87].explosionAnim = this.explosionBlock;
            // V_FORMATION11 at index 68 sets only size 11 and its explosion; startHealth, maxTime
            // and spline are left to CHotspotType's defaults.
            this.hotSpotTypes[68] = new CHotspotType();
            this.hotSpotTypes[68].type = EFORMATIONSTYPE.V_FORMATION11;
            this.hotSpotTypes[68].hotSpotName = "V_FORMATION11";
            this.hotSpotTypes[68].size = 11;
            this.hotSpotTypes[68].explosionAnim = this.explosionEnemy;
            // ENEMY13 at index 57 follows the colDamage 5000, maxTime 900 pattern with startHealth
            // 100 and no spline.
            this.hotSpotTypes[57] = new CHotspotType();
            this.hotSpotTypes[57].type = EFORMATIONSTYPE.ENEMY13;
            this.hotSpotTypes[57].hotSpotName = "ENEMY13";
            this.hotSpotTypes[57].startHealth = 100f;
            this.hotSpotTypes[57].colDamage = 5000f;
            this.hotSpotTypes[57].maxTime = 900f;
            this.hotSpotTypes[57].explosionAnim = this.explosionEnemy;
            // ENEMY14 formations 1 to 5, entries 58 to 62, each use size 8 and startHealth 50.
            // Each gets its own long path later, interpolated with a much smaller count, 25 to 35,
            // than the other paths in this method.
            this.hotSpotTypes[58] = new CHotspotType();
            this.hotSpotTypes[58].type = EFORMATIONSTYPE.ENEMY14_FORMATION1_1;
            this.hotSpotTypes[58].hotSpotName = "ENEMY14_FORMATION1_1";
            this.hotSpotTypes[58].size = 8;
            this.hotSpotTypes[58].startHealth = 50f;
            this.hotSpotTypes[58].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[59] = new CHotspotType();
            this.hotSpotTypes[59].type = EFORMATIONSTYPE.ENEMY14_FORMATION2_1;
            this.hotSpotTypes[59].hotSpotName = "ENEMY14_FORMATION2_1";
            this.hotSpotTypes[59].size = 8;
            this.hotSpotTypes[59].startHealth = 50f;
            this.hotSpotTypes[59].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[60] = new CHotspotType();
            this.hotSpotTypes[60].type = EFORMATIONSTYPE.ENEMY14_FORMATION3_1;
            this.hotSpotTypes[60].hotSpotName = "ENEMY14_FORMATION3_1";
            this.hotSpotTypes[60].size = 8;
            this.hotSpotTypes[60].startHealth = 50f;
            this.hotSpotTypes[60].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[61] = new CHotspotType();
            this.hotSpotTypes[61].type = EFORMATIONSTYPE.ENEMY14_FORMATION4_1;
            this.hotSpotTypes[61].hotSpotName = "ENEMY14_FORMATION4_1";
            this.hotSpotTypes[61].size = 8;
            this.hotSpotTypes[61].startHealth = 50f;
            this.hotSpotTypes[61].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[62] = new CHotspotType();
            this.hotSpotTypes[62].type = EFORMATIONSTYPE.ENEMY14_FORMATION5_1;
            this.hotSpotTypes[62].hotSpotName = "ENEMY14_FORMATION5_1";
            this.hotSpotTypes[62].size = 8;
            this.hotSpotTypes[62].startHealth = 50f;
            this.hotSpotTypes[62].explosionAnim = this.explosionEnemy;
            // BOSS1 reads its startHealth from the static CEnemyBoss1.healthStart, so the boss
            // class and this template draw on the one value. It loops its spline, moves at speed
            // 60, and has colDamage 1000000 with maxTime 9999.
            this.hotSpotTypes[63] = new CHotspotType();
            this.hotSpotTypes[63].type = EFORMATIONSTYPE.BOSS1_FORMATION1;
            this.hotSpotTypes[63].hotSpotName = "BOSS1_FORMATION1";
            this.hotSpotTypes[63].splineLoop = true;
            this.hotSpotTypes[63].colDamage = 1000000f;
            this.hotSpotTypes[63].startHealth = CEnemyBoss1.healthStart;
            this.hotSpotTypes[63].maxTime = 9999f;
            this.hotSpotTypes[63].speed = 60f;
            this.hotSpotTypes[63].explosionAnim = this.explosionEnemy;
            // Entries 64 to 66 are three BOSS2 variants, each with size 10, speed 100,
            // collidableWithEnemys false and startHealth from the static CEnemyBoss2.healthStart.
            // FORMATION1 and FORMATION2 are collidable with colDamage 1000000 and distance 35;
            // FORMATION2 also loops its spline and has maxTime 99999 instead of 40.
            this.hotSpotTypes[64] = new CHotspotType();
            this.hotSpotTypes[64].type = EFORMATIONSTYPE.BOSS2_FORMATION1;
            this.hotSpotTypes[64].hotSpotName = "BOSS2_FORMATION1";
            this.hotSpotTypes[64].maxTime = 40f;
            this.hotSpotTypes[64].size = 10;
            this.hotSpotTypes[64].collidableWithEnemys = false;
            this.hotSpotTypes[64].startHealth = CEnemyBoss2.healthStart;
            this.hotSpotTypes[64].colDamage = 1000000f;
            this.hotSpotTypes[64].collidable = true;
            this.hotSpotTypes[64].speed = 100f;
            this.hotSpotTypes[64].distance = 35f;
            this.hotSpotTypes[64].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[65] = new CHotspotType();
            this.hotSpotTypes[65].type = EFORMATIONSTYPE.BOSS2_FORMATION2;
            this.hotSpotTypes[65].hotSpotName = "BOSS2_FORMATION2";
            this.hotSpotTypes[65].maxTime = 99999f;
            this.hotSpotTypes[65].size = 10;
            this.hotSpotTypes[65].collidableWithEnemys = false;
            this.hotSpotTypes[65].startHealth = CEnemyBoss2.healthStart;
            this.hotSpotTypes[65].colDamage = 1000000f;
            this.hotSpotTypes[65].speed = 100f;
            this.hotSpotTypes[65].distance = 35f;
            this.hotSpotTypes[65].collidable = true;
            this.hotSpotTypes[65].splineLoop = true;
            this.hotSpotTypes[65].explosionAnim = this.explosionEnemy;
            this.hotSpotTypes[66] = new CHotspotType();
            this.hotSpotTypes[66].type = EFORMATIONSTYPE.BOSS2_FORMATION3;
            this.hotSpotTypes[66].hotSpotName = "BOSS2_FORMATION3";
            this.hotSpotTypes[66].maxTime = 40f;
            this.hotSpotTypes[66].size = 10;
            // FORMATION3 differs from the other two BOSS2 entries: hookId 2, collidable false, no
            // colDamage and distance 26. Its path, entry 66, uses the same seventeen points as
            // entry 64.
            this.hotSpotTypes[66].hookId = 2;
            this.hotSpotTypes[66].collidableWithEnemys = false;
            this.hotSpotTypes[66].startHealth = CEnemyBoss2.healthStart;
            this.hotSpotTypes[66].collidable = false;
            this.hotSpotTypes[66].speed = 100f;
            this.hotSpotTypes[66].distance = 26f;
            this.hotSpotTypes[66].explosionAnim = this.explosionEnemy;
            // Paths are built with one reused CubicSpline: reset, then a run of addPoint calls,
            // then interpolate, whose return value is stored as the template's spline. Every path
            // here follows that order. Points are (X, Y) pairs whose X is pathXOffset plus a fixed
            // value, so the whole set moves together with levelXOffset.
            CubicSpline cubicSpline = new CubicSpline();
            cubicSpline.reset();
            // Entry 0's path: along X 400 with Y rising from -1500 to 800, out through (1000,
            // 1200) and (1700, 800), back to Y 0, across to X 1000 and then along X 1000 to Y
            // 2100. Entry 42 uses the same twelve points.
            cubicSpline.addPoint( pathXOffset + 400, -1500f );
            cubicSpline.addPoint( pathXOffset + 400, -800f );
            cubicSpline.addPoint( pathXOffset + 400, -200f );
            cubicSpline.addPoint( pathXOffset + 400, 0.0f );
            cubicSpline.addPoint( pathXOffset + 400, 800f );
            cubicSpline.addPoint( pathXOffset + 1000, 1200f );
            cubicSpline.addPoint( pathXOffset + 1700, 800f );
            cubicSpline.addPoint( pathXOffset + 1700, 0.0f );
            cubicSpline.addPoint( pathXOffset + 1000, 0.0f );
            cubicSpline.addPoint( pathXOffset + 1000, 700f );
            cubicSpline.addPoint( pathXOffset + 1000, 1400f );
            cubicSpline.addPoint( pathXOffset + 1000, 2100f );
            // The count given to interpolate varies between paths, from 25 to 500 in this method,
            // and is part of each path's definition, so copying a path means copying its count as
            // well as its points.
            this.hotSpotTypes[0].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            // Entry 2's path runs along X 389 from Y -1500 to -331 and then curves right through
            // (1069, 1049) to end at (3091, 442), far to the right of its start. Entry 44 reuses
            // these nine points.
            cubicSpline.addPoint( pathXOffset + 389, -1500f );
            cubicSpline.addPoint( pathXOffset + 389, -900f );
            cubicSpline.addPoint( pathXOffset + 389, -861f );
            cubicSpline.addPoint( pathXOffset + 389, -331f );
            cubicSpline.addPoint( pathXOffset + 446, 911f );
            cubicSpline.addPoint( pathXOffset + 1069, 1049f );
            cubicSpline.addPoint( pathXOffset + 1569, 611f );
            cubicSpline.addPoint( pathXOffset + 2491, 442f );
            cubicSpline.addPoint( pathXOffset + 3091, 442f );
            this.hotSpotTypes[2].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            // Entry 3 gives its first point, (1635, -2490), three times before moving on, then
            // swings through (1721, 812) and heads left to end at (-1771, 458). Entry 45 repeats
            // the list.
            cubicSpline.addPoint( pathXOffset + 1635, -2490f );
            cubicSpline.addPoint( pathXOffset + 1635, -2490f );
            cubicSpline.addPoint( pathXOffset + 1635, -2490f );
            cubicSpline.addPoint( pathXOffset + 1635, -249f );
            cubicSpline.addPoint( pathXOffset + 1721, 812f );
            cubicSpline.addPoint( pathXOffset + 1056, 974f );
            cubicSpline.addPoint( pathXOffset + 581, 568f );
            cubicSpline.addPoint( pathXOffset - 709, 414f );
            cubicSpline.addPoint( pathXOffset - 1771, 458f );
            this.hotSpotTypes[3].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            // Entry 4 is entry 3 walked backwards: (-1771, 458) three times first, then the same
            // points in reverse, ending at (1635, -249) instead of entry 3's repeated start point.
            cubicSpline.addPoint( pathXOffset - 1771, 458f );
            cubicSpline.addPoint( pathXOffset - 1771, 458f );
            cubicSpline.addPoint( pathXOffset - 1771, 458f );
            cubicSpline.addPoint( pathXOffset - 709, 414f );
            cubicSpline.addPoint( pathXOffset + 581, 568f );
            cubicSpline.addPoint( pathXOffset + 1056, 974f );
            cubicSpline.addPoint( pathXOffset + 1721, 812f );
            cubicSpline.addPoint( pathXOffset + 1635, -249f );
            this.hotSpotTypes[4].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            // Entry 5's five points mark the corners of a rectangle and return to the first
            // corner, (1691, -2141), so start and end coincide; interpolate gets 500. Entries 20
            // and 47 use exactly these points, entry 21 the same corners in the opposite order.
            cubicSpline.addPoint( pathXOffset + 1691, -2141f );
            cubicSpline.addPoint( pathXOffset + 1691, 437f );
            cubicSpline.addPoint( pathXOffset - 887, 437f );
            cubicSpline.addPoint( pathXOffset - 887, -2141f );
            cubicSpline.addPoint( pathXOffset + 1691, -2141f );
            this.hotSpotTypes[5].spline = cubicSpline.interpolate( 500 );
            cubicSpline.reset();
            // Entry 1's path follows the shape of entry 0's but starts on X 1648, turns through
            // (1048, 1000) and (448, 800), and finishes along X 748 down to Y 2100.
            cubicSpline.addPoint( pathXOffset + 1648, -1500f );
            cubicSpline.addPoint( pathXOffset + 1648, -800f );
            cubicSpline.addPoint( pathXOffset + 1648, -200f );
            cubicSpline.addPoint( pathXOffset + 1648, 0.0f );
            cubicSpline.addPoint( pathXOffset + 1648, 800f );
            cubicSpline.addPoint( pathXOffset + 1048, 1000f );
            cubicSpline.addPoint( pathXOffset + 448, 800f );
            cubicSpline.addPoint( pathXOffset + 448, 0.0f );
            cubicSpline.addPoint( pathXOffset + 748, 0.0f );
            cubicSpline.addPoint( pathXOffset + 748, 700f );
            cubicSpline.addPoint( pathXOffset + 748, 1400f );
            cubicSpline.addPoint( pathXOffset + 748, 2100f );
            this.hotSpotTypes[1].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            // Entry 7's fifteen points start with four copies of (604, -1890), move to Y -189,
            // then loop round through (979, 420), (507, 1148), (380, 794) and (849, 535) before
            // leaving to (804, 1895). Entry 49 uses the same list.
            cubicSpline.addPoint( pathXOffset + 604, -1890f );
            cubicSpline.addPoint( pathXOffset + 604, -1890f );
            cubicSpline.addPoint( pathXOffset + 604, -1890f );
            cubicSpline.addPoint( pathXOffset + 604, -1890f );
            cubicSpline.addPoint( pathXOffset + 604, -189f );
            cubicSpline.addPoint( pathXOffset + 979, 420f );
            cubicSpline.addPoint( pathXOffset + 988, 936f );
            cubicSpline.addPoint( pathXOffset + 881, 1155f );
            cubicSpline.addPoint( pathXOffset + 507, 1148f );
            cubicSpline.addPoint( pathXOffset + 380, 794f );
            cubicSpline.addPoint( pathXOffset + 510, 520f );
            cubicSpline.addPoint( pathXOffset + 849, 535f );
            cubicSpline.addPoint( pathXOffset + 929, 851f );
            cubicSpline.addPoint( pathXOffset + 860, 1539f );
            cubicSpline.addPoint( pathXOffset + 804, 1895f );
            this.hotSpotTypes[7].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            // Entry 8 starts at X 1157 with four copies of its first point and loops round the
            // other way, through (1548, 1136) and (1670, 796), before ending at (1244, 1895);
            // entry 50 uses the same list.
            cubicSpline.addPoint( pathXOffset + 1157, -1890f );
            cubicSpline.addPoint( pathXOffset + 1157, -1890f );
            cubicSpline.addPoint( pathXOffset + 1157, -1890f );
            cubicSpline.addPoint( pathXOffset + 1157, -1890f );
            cubicSpline.addPoint( pathXOffset + 1157, -189f );
            cubicSpline.addPoint( pathXOffset + 1060, 420f );
            cubicSpline.addPoint( pathXOffset + 1069, 936f );
            cubicSpline.addPoint( pathXOffset + 1169, 1150f );
            cubicSpline.addPoint( pathXOffset + 1548, 1136f );
            cubicSpline.addPoint( pathXOffset + 1670, 796f );
            cubicSpline.addPoint( pathXOffset + 1536, 515f );
            cubicSpline.addPoint( pathXOffset + 1201, 532f );
            cubicSpline.addPoint( pathXOffset + 1126, 851f );
            cubicSpline.addPoint( pathXOffset + 1179, 1539f );
            cubicSpline.addPoint( pathXOffset + 1244, 1895f );
            this.hotSpotTypes[8].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            // Entry 9's path is (268, -695) twice, then (603, 970) and (2313, 2565), left to
            // right. The same four points serve entries 11, 51 and 53 with interpolate(200) and
            // entry 15 with 500. Example: with levelXOffset 0 the first point lies at X 268, with
            // levelXOffset 300 at X -32.
            cubicSpline.addPoint( pathXOffset + 268, -695f );
            cubicSpline.addPoint( pathXOffset + 268, -695f );
            cubicSpline.addPoint( pathXOffset + 603, 970f );
            cubicSpline.addPoint( pathXOffset + 2313, 2565f );
            this.hotSpotTypes[9].spline = cubicSpline.interpolate( 200 );
            cubicSpline.reset();
            // Entry 10 runs right to left: (1778, -695) twice, then (1438, 970) and (-272, 2565).
            // Entries 12, 52 and 54 reuse it with 200, entry 16 with 500.
            cubicSpline.addPoint( pathXOffset + 1778, -695f );
            cubicSpline.addPoint( pathXOffset + 1778, -695f );
            cubicSpline.addPoint( pathXOffset + 1438, 970f );
            cubicSpline.addPoint( pathXOffset - 272, 2565f );
            this.hotSpotTypes[10].spline = cubicSpline.interpolate( 200 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 268, -695f );
            cubicSpline.addPoint( pathXOffset + 268, -695f );
            cubicSpline.addPoint( pathXOffset + 603, 970f );
            cubicSpline.addPoint( pathXOffset + 2313, 2565f );
            this.hotSpotTypes[11].spline = cubicSpline.interpolate( 200 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 1778, -695f );
            cubicSpline.addPoint( pathXOffset + 1778, -695f );
            cubicSpline.addPoint( pathXOffset + 1438, 970f );
            cubicSpline.addPoint( pathXOffset - 272, 2565f );
            this.hotSpotTypes[12].spline = cubicSpline.interpolate( 200 );
            cubicSpline.reset();
            // Entry 13 gives (498, -580) twice, moves to (498, -180), bends right to (818, 600),
            // then back left to (233, 1445) and (168, 2500). Entry 55 reuses it.
            cubicSpline.addPoint( pathXOffset + 498, -580f );
            cubicSpline.addPoint( pathXOffset + 498, -580f );
            cubicSpline.addPoint( pathXOffset + 498, -180f );
            cubicSpline.addPoint( pathXOffset + 818, 600f );
            cubicSpline.addPoint( pathXOffset + 233, 1445f );
            cubicSpline.addPoint( pathXOffset + 168, 2500f );
            this.hotSpotTypes[13].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            // Entry 14 bends the other way, from X 1558 through (1223, 600) to (1873, 2500); its
            // first two points use Y -1080 where entry 13's use -580. Entry 56 reuses it.
            cubicSpline.addPoint( pathXOffset + 1558, -1080f );
            cubicSpline.addPoint( pathXOffset + 1558, -1080f );
            cubicSpline.addPoint( pathXOffset + 1558, -180f );
            cubicSpline.addPoint( pathXOffset + 1223, 600f );
            cubicSpline.addPoint( pathXOffset + 1828, 1445f );
            cubicSpline.addPoint( pathXOffset + 1873, 2500f );
            this.hotSpotTypes[14].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            // From here to entry 56 the ENEMY12 paths copy the ENEMY1 point lists: 42 from 0, 44
            // from 2, 45 from 3, 46 from 4, 47 from 5, 43 from 1, 49 from 7, 50 from 8, 51 to 54
            // from 9 to 12, 55 from 13 and 56 from 14, each with the same interpolate count. The
            // points are written out again rather than shared, so each pair has to be edited
            // together.
            cubicSpline.addPoint( pathXOffset + 400, -1500f );
            cubicSpline.addPoint( pathXOffset + 400, -800f );
            cubicSpline.addPoint( pathXOffset + 400, -200f );
            cubicSpline.addPoint( pathXOffset + 400, 0.0f );
            cubicSpline.addPoint( pathXOffset + 400, 800f );
            cubicSpline.addPoint( pathXOffset + 1000, 1200f );
            cubicSpline.addPoint( pathXOffset + 1700, 800f );
            cubicSpline.addPoint( pathXOffset + 1700, 0.0f );
            cubicSpline.addPoint( pathXOffset + 1000, 0.0f );
            cubicSpline.addPoint( pathXOffset + 1000, 700f );
            cubicSpline.addPoint( pathXOffset + 1000, 1400f );
            cubicSpline.addPoint( pathXOffset + 1000, 2100f );
            this.hotSpotTypes[42].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 389, -1500f );
            cubicSpline.addPoint( pathXOffset + 389, -900f );
            cubicSpline.addPoint( pathXOffset + 389, -861f );
            cubicSpline.addPoint( pathXOffset + 389, -331f );
            cubicSpline.addPoint( pathXOffset + 446, 911f );
            cubicSpline.addPoint( pathXOffset + 1069, 1049f );
            cubicSpline.addPoint( pathXOffset + 1569, 611f );
            cubicSpline.addPoint( pathXOffset + 2491, 442f );
            cubicSpline.addPoint( pathXOffset + 3091, 442f );
            this.hotSpotTypes[44].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 1635, -2490f );
            cubicSpline.addPoint( pathXOffset + 1635, -2490f );
            cubicSpline.addPoint( pathXOffset + 1635, -2490f );
            cubicSpline.addPoint( pathXOffset + 1635, -249f );
            cubicSpline.addPoint( pathXOffset + 1721, 812f );
            cubicSpline.addPoint( pathXOffset + 1056, 974f );
            cubicSpline.addPoint( pathXOffset + 581, 568f );
            cubicSpline.addPoint( pathXOffset - 709, 414f );
            cubicSpline.addPoint( pathXOffset - 1771, 458f );
            this.hotSpotTypes[45].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset - 1771, 458f );
            cubicSpline.addPoint( pathXOffset - 1771, 458f );
            cubicSpline.addPoint( pathXOffset - 1771, 458f );
            cubicSpline.addPoint( pathXOffset - 709, 414f );
            cubicSpline.addPoint( pathXOffset + 581, 568f );
            cubicSpline.addPoint( pathXOffset + 1056, 974f );
            cubicSpline.addPoint( pathXOffset + 1721, 812f );
            cubicSpline.addPoint( pathXOffset + 1635, -249f );
            this.hotSpotTypes[46].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 1691, -2141f );
            cubicSpline.addPoint( pathXOffset + 1691, 437f );
            cubicSpline.addPoint( pathXOffset - 887, 437f );
            cubicSpline.addPoint( pathXOffset - 887, -2141f );
            cubicSpline.addPoint( pathXOffset + 1691, -2141f );
            this.hotSpotTypes[47].spline = cubicSpline.interpolate( 500 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 1648, -1500f );
            cubicSpline.addPoint( pathXOffset + 1648, -800f );
            cubicSpline.addPoint( pathXOffset + 1648, -200f );
            cubicSpline.addPoint( pathXOffset + 1648, 0.0f );
            cubicSpline.addPoint( pathXOffset + 1648, 800f );
            cubicSpline.addPoint( pathXOffset + 1048, 1000f );
            cubicSpline.addPoint( pathXOffset + 448, 800f );
            cubicSpline.addPoint( pathXOffset + 448, 0.0f );
            cubicSpline.addPoint( pathXOffset + 748, 0.0f );
            cubicSpline.addPoint( pathXOffset + 748, 700f );
            cubicSpline.addPoint( pathXOffset + 748, 1400f );
            cubicSpline.addPoint( pathXOffset + 748, 2100f );
            this.hotSpotTypes[43].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 604, -1890f );
            cubicSpline.addPoint( pathXOffset + 604, -1890f );
            cubicSpline.addPoint( pathXOffset + 604, -1890f );
            cubicSpline.addPoint( pathXOffset + 604, -1890f );
            cubicSpline.addPoint( pathXOffset + 604, -189f );
            cubicSpline.addPoint( pathXOffset + 979, 420f );
            cubicSpline.addPoint( pathXOffset + 988, 936f );
            cubicSpline.addPoint( pathXOffset + 881, 1155f );
            cubicSpline.addPoint( pathXOffset + 507, 1148f );
            cubicSpline.addPoint( pathXOffset + 380, 794f );
            cubicSpline.addPoint( pathXOffset + 510, 520f );
            cubicSpline.addPoint( pathXOffset + 849, 535f );
            cubicSpline.addPoint( pathXOffset + 929, 851f );
            cubicSpline.addPoint( pathXOffset + 860, 1539f );
            cubicSpline.addPoint( pathXOffset + 804, 1895f );
            this.hotSpotTypes[49].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 1157, -1890f );
            cubicSpline.addPoint( pathXOffset + 1157, -1890f );
            cubicSpline.addPoint( pathXOffset + 1157, -1890f );
            cubicSpline.addPoint( pathXOffset + 1157, -1890f );
            cubicSpline.addPoint( pathXOffset + 1157, -189f );
            cubicSpline.addPoint( pathXOffset + 1060, 420f );
            cubicSpline.addPoint( pathXOffset + 1069, 936f );
            cubicSpline.addPoint( pathXOffset + 1169, 1150f );
            cubicSpline.addPoint( pathXOffset + 1548, 1136f );
            cubicSpline.addPoint( pathXOffset + 1670, 796f );
            cubicSpline.addPoint( pathXOffset + 1536, 515f );
            cubicSpline.addPoint( pathXOffset + 1201, 532f );
            cubicSpline.addPoint( pathXOffset + 1126, 851f );
            cubicSpline.addPoint( pathXOffset + 1179, 1539f );
            cubicSpline.addPoint( pathXOffset + 1244, 1895f );
            this.hotSpotTypes[50].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 268, -695f );
            cubicSpline.addPoint( pathXOffset + 268, -695f );
            cubicSpline.addPoint( pathXOffset + 603, 970f );
            cubicSpline.addPoint( pathXOffset + 2313, 2565f );
            this.hotSpotTypes[51].spline = cubicSpline.interpolate( 200 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 1778, -695f );
            cubicSpline.addPoint( pathXOffset + 1778, -695f );
            cubicSpline.addPoint( pathXOffset + 1438, 970f );
            cubicSpline.addPoint( pathXOffset - 272, 2565f );
            this.hotSpotTypes[52].spline = cubicSpline.interpolate( 200 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 268, -695f );
            cubicSpline.addPoint( pathXOffset + 268, -695f );
            cubicSpline.addPoint( pathXOffset + 603, 970f );
            cubicSpline.addPoint( pathXOffset + 2313, 2565f );
            this.hotSpotTypes[53].spline = cubicSpline.interpolate( 200 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 1778, -695f );
            cubicSpline.addPoint( pathXOffset + 1778, -695f );
            cubicSpline.addPoint( pathXOffset + 1438, 970f );
            cubicSpline.addPoint( pathXOffset - 272, 2565f );
            this.hotSpotTypes[54].spline = cubicSpline.interpolate( 200 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 498, -580f );
            cubicSpline.addPoint( pathXOffset + 498, -580f );
            cubicSpline.addPoint( pathXOffset + 498, -180f );
            cubicSpline.addPoint( pathXOffset + 818, 600f );
            cubicSpline.addPoint( pathXOffset + 233, 1445f );
            cubicSpline.addPoint( pathXOffset + 168, 2500f );
            this.hotSpotTypes[55].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 1558, -1080f );
            cubicSpline.addPoint( pathXOffset + 1558, -1080f );
            cubicSpline.addPoint( pathXOffset + 1558, -180f );
            cubicSpline.addPoint( pathXOffset + 1223, 600f );
            cubicSpline.addPoint( pathXOffset + 1828, 1445f );
            cubicSpline.addPoint( pathXOffset + 1873, 2500f );
            this.hotSpotTypes[56].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            // Entries 15 and 16, the ENEMY2 FORMATION1 pair, use the points of entries 9 and 10
            // but pass 500 to interpolate instead of 200.
            cubicSpline.addPoint( pathXOffset + 268, -695f );
            cubicSpline.addPoint( pathXOffset + 268, -695f );
            cubicSpline.addPoint( pathXOffset + 603, 970f );
            cubicSpline.addPoint( pathXOffset + 2313, 2565f );
            this.hotSpotTypes[15].spline = cubicSpline.interpolate( 500 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 1778, -695f );
            cubicSpline.addPoint( pathXOffset + 1778, -695f );
            cubicSpline.addPoint( pathXOffset + 1438, 970f );
            cubicSpline.addPoint( pathXOffset - 272, 2565f );
            this.hotSpotTypes[16].spline = cubicSpline.interpolate( 500 );
            cubicSpline.reset();
            // Entry 17, ENEMY2 FORMATION2, starts with (386, -605) three times, curves gently
            // through (511, 745) to (776, 860) and then runs out to the right to (2880, 1088).
            cubicSpline.addPoint( pathXOffset + 386, -605f );
            cubicSpline.addPoint( pathXOffset + 386, -605f );
            cubicSpline.addPoint( pathXOffset + 386, -605f );
            cubicSpline.addPoint( pathXOffset + 416, 105f );
            cubicSpline.addPoint( pathXOffset + 451, 545f );
            cubicSpline.addPoint( pathXOffset + 511, 745f );
            cubicSpline.addPoint( pathXOffset + 611, 825f );
            cubicSpline.addPoint( pathXOffset + 776, 860f );
            cubicSpline.addPoint( pathXOffset + 1251, 910f );
            cubicSpline.addPoint( pathXOffset + 2880, 1088f );
            this.hotSpotTypes[17].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            // Entry 18 is the right-side counterpart of entry 17, starting at X 1666 and leaving
            // to the left at (-834, 1088).
            cubicSpline.addPoint( pathXOffset + 1666, -605f );
            cubicSpline.addPoint( pathXOffset + 1666, -605f );
            cubicSpline.addPoint( pathXOffset + 1666, -605f );
            cubicSpline.addPoint( pathXOffset + 1611, 105f );
            cubicSpline.addPoint( pathXOffset + 1596, 545f );
            cubicSpline.addPoint( pathXOffset + 1531, 740f );
            cubicSpline.addPoint( pathXOffset + 1426, 825f );
            cubicSpline.addPoint( pathXOffset + 1281, 865f );
            cubicSpline.addPoint( pathXOffset + 791, 915f );
            cubicSpline.addPoint( pathXOffset - 834, 1088f );
            this.hotSpotTypes[18].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            // Entry 20 reuses entry 5's rectangle with interpolate(500); entry 20 is one of the
            // templates with splineLoop set.
            cubicSpline.addPoint( pathXOffset + 1691, -2141f );
            cubicSpline.addPoint( pathXOffset + 1691, 437f );
            cubicSpline.addPoint( pathXOffset - 887, 437f );
            cubicSpline.addPoint( pathXOffset - 887, -2141f );
            cubicSpline.addPoint( pathXOffset + 1691, -2141f );
            this.hotSpotTypes[20].spline = cubicSpline.interpolate( 500 );
            cubicSpline.reset();
            // Entry 21 visits the same four corners as entry 20 in the opposite order: across to
            // (-887, -2141) first, then (-887, 437), (1691, 437) and back to the start.
            cubicSpline.addPoint( pathXOffset + 1691, -2141f );
            cubicSpline.addPoint( pathXOffset - 887, -2141f );
            cubicSpline.addPoint( pathXOffset - 887, 437f );
            cubicSpline.addPoint( pathXOffset + 1691, 437f );
            cubicSpline.addPoint( pathXOffset + 1691, -2141f );
            this.hotSpotTypes[21].spline = cubicSpline.interpolate( 500 );
            cubicSpline.reset();
            // Entries 22 and 23 use the points of entries 9 and 10 without the repeated first
            // point, three points each, with interpolate(200).
            cubicSpline.addPoint( pathXOffset + 268, -695f );
            cubicSpline.addPoint( pathXOffset + 603, 970f );
            cubicSpline.addPoint( pathXOffset + 2313, 2565f );
            this.hotSpotTypes[22].spline = cubicSpline.interpolate( 200 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 1778, -695f );
            cubicSpline.addPoint( pathXOffset + 1438, 970f );
            cubicSpline.addPoint( pathXOffset - 272, 2565f );
            this.hotSpotTypes[23].spline = cubicSpline.interpolate( 200 );
            cubicSpline.reset();
            // Entry 24 has only two distinct points, (-649, 367) given twice and (2688, 1173),
            // interpolated with 400. Entries 31 and 39 use the same three points.
            cubicSpline.addPoint( pathXOffset - 649, 367f );
            cubicSpline.addPoint( pathXOffset - 649, 367f );
            cubicSpline.addPoint( pathXOffset + 2688, 1173f );
            this.hotSpotTypes[24].spline = cubicSpline.interpolate( 400 );
            cubicSpline.reset();
            // Entry 25 runs from (2688, 367) to (-649, 1173) and adds a fourth point at (-1049,
            // 1173). Entries 32 and 40 use only the first three of these points.
            cubicSpline.addPoint( pathXOffset + 2688, 367f );
            cubicSpline.addPoint( pathXOffset + 2688, 367f );
            cubicSpline.addPoint( pathXOffset - 649, 1173f );
            cubicSpline.addPoint( pathXOffset - 1049, 1173f );
            this.hotSpotTypes[25].spline = cubicSpline.interpolate( 400 );
            cubicSpline.reset();
            // Entry 58, the first ENEMY14 path, has 23 points down the column at pathXOffset
            // itself: three at Y -100, then Y 0 to 1900 in steps of 100, with X swinging between
            // -140 and +100 around that column. Its interpolate count, 25, is the smallest in this
            // method.
            cubicSpline.addPoint( pathXOffset, -100f );
            cubicSpline.addPoint( pathXOffset, -100f );
            cubicSpline.addPoint( pathXOffset, -100f );
            cubicSpline.addPoint( pathXOffset - 20, 0.0f );
            cubicSpline.addPoint( pathXOffset - 10, 100f );
            cubicSpline.addPoint( pathXOffset, 200f );
            cubicSpline.addPoint( pathXOffset + 50, 300f );
            cubicSpline.addPoint( pathXOffset + 100, 400f );
            cubicSpline.addPoint( pathXOffset + 50, 500f );
            cubicSpline.addPoint( pathXOffset + 20, 600f );
            cubicSpline.addPoint( pathXOffset, 700f );
            cubicSpline.addPoint( pathXOffset - 20, 800f );
            cubicSpline.addPoint( pathXOffset - 40, 900f );
            cubicSpline.addPoint( pathXOffset - 100, 1000f );
            cubicSpline.addPoint( pathXOffset - 130, 1100f );
            cubicSpline.addPoint( pathXOffset - 140, 1200f );
            cubicSpline.addPoint( pathXOffset - 120, 1300f );
            cubicSpline.addPoint( pathXOffset - 80, 1400f );
            cubicSpline.addPoint( pathXOffset - 10, 1500f );
            cubicSpline.addPoint( pathXOffset + 20, 1600f );
            cubicSpline.addPoint( pathXOffset + 20, 1700f );
            cubicSpline.addPoint( pathXOffset + 20, 1800f );
            cubicSpline.addPoint( pathXOffset + 20, 1900f );
            this.hotSpotTypes[58].spline = cubicSpline.interpolate( 25 );
            cubicSpline.reset();
            // Entry 59 keeps entry 58's Y steps but swings the other way first: left to -120 at Y
            // 400, then right as far as +130 at Y 1100, ending at X -20; interpolate(30).
            cubicSpline.addPoint( pathXOffset, -100f );
            cubicSpline.addPoint( pathXOffset, -100f );
            cubicSpline.addPoint( pathXOffset, -100f );
            cubicSpline.addPoint( pathXOffset - 20, 0.0f );
            cubicSpline.addPoint( pathXOffset - 10, 100f );
            cubicSpline.addPoint( pathXOffset, 200f );
            cubicSpline.addPoint( pathXOffset - 30, 300f );
            cubicSpline.addPoint( pathXOffset - 120, 400f );
            cubicSpline.addPoint( pathXOffset - 30, 500f );
            cubicSpline.addPoint( pathXOffset - 20, 600f );
            cubicSpline.addPoint( pathXOffset, 700f );
            cubicSpline.addPoint( pathXOffset + 15, 800f );
            cubicSpline.addPoint( pathXOffset + 40, 900f );
            cubicSpline.addPoint( pathXOffset + 100, 1000f );
            cubicSpline.addPoint( pathXOffset + 130, 1100f );
            cubicSpline.addPoint( pathXOffset + 100, 1200f );
            cubicSpline.addPoint( pathXOffset + 120, 1300f );
            cubicSpline.addPoint( pathXOffset + 80, 1400f );
            cubicSpline.addPoint( pathXOffset + 10, 1500f );
            cubicSpline.addPoint( pathXOffset - 20, 1600f );
            cubicSpline.addPoint( pathXOffset - 20, 1700f );
            cubicSpline.addPoint( pathXOffset - 20, 1800f );
            cubicSpline.addPoint( pathXOffset - 20, 1900f );
            this.hotSpotTypes[59].spline = cubicSpline.interpolate( 30 );
            cubicSpline.reset();
            // Entry 60 is a third variant on the same Y steps, swinging right to +100 at Y 400 and
            // left to -130 at Y 1100, ending at X +20, with interpolate(28).
            cubicSpline.addPoint( pathXOffset, -100f );
            cubicSpline.addPoint( pathXOffset, -100f );
            cubicSpline.addPoint( pathXOffset, -100f );
            cubicSpline.addPoint( pathXOffset - 20, 0.0f );
            cubicSpline.addPoint( pathXOffset - 10, 100f );
            cubicSpline.addPoint( pathXOffset + 10, 200f );
            cubicSpline.addPoint( pathXOffset + 60, 300f );
            cubicSpline.addPoint( pathXOffset + 100, 400f );
            cubicSpline.addPoint( pathXOffset + 50, 500f );
            cubicSpline.addPoint( pathXOffset + 20, 600f );
            cubicSpline.addPoint( pathXOffset, 700f );
            cubicSpline.addPoint( pathXOffset - 10, 800f );
            cubicSpline.addPoint( pathXOffset - 70, 900f );
            cubicSpline.addPoint( pathXOffset - 80, 1000f );
            cubicSpline.addPoint( pathXOffset - 130, 1100f );
            cubicSpline.addPoint( pathXOffset - 100, 1200f );
            cubicSpline.addPoint( pathXOffset - 120, 1300f );
            cubicSpline.addPoint( pathXOffset - 80, 1400f );
            cubicSpline.addPoint( pathXOffset - 10, 1500f );
            cubicSpline.addPoint( pathXOffset + 20, 1600f );
            cubicSpline.addPoint( pathXOffset + 20, 1700f );
            cubicSpline.addPoint( pathXOffset + 20, 1800f );
            cubicSpline.addPoint( pathXOffset + 20, 1900f );
            this.hotSpotTypes[60].spline = cubicSpline.interpolate( 28 );
            cubicSpline.reset();
            // Entry 61 has 26 points. It stays on X pathXOffset down to Y 200, then moves 100
            // right for each point as Y grows, reaching X 1800 at Y 1800 and finishing along X
            // 1800 to Y 2000; interpolate(35).
            cubicSpline.addPoint( pathXOffset, -100f );
            cubicSpline.addPoint( pathXOffset, -100f );
            cubicSpline.addPoint( pathXOffset, -100f );
            cubicSpline.addPoint( pathXOffset, 0.0f );
            cubicSpline.addPoint( pathXOffset, 100f );
            cubicSpline.addPoint( pathXOffset, 200f );
            cubicSpline.addPoint( pathXOffset + 100, 300f );
            cubicSpline.addPoint( pathXOffset + 200, 400f );
            cubicSpline.addPoint( pathXOffset + 300, 500f );
            cubicSpline.addPoint( pathXOffset + 400, 600f );
            cubicSpline.addPoint( pathXOffset + 500, 750f );
            cubicSpline.addPoint( pathXOffset + 600, 800f );
            cubicSpline.addPoint( pathXOffset + 700, 950f );
            cubicSpline.addPoint( pathXOffset + 800, 1000f );
            cubicSpline.addPoint( pathXOffset + 900, 1100f );
            cubicSpline.addPoint( pathXOffset + 1000, 1250f );
            cubicSpline.addPoint( pathXOffset + 1100, 1300f );
            cubicSpline.addPoint( pathXOffset + 1200, 1400f );
            cubicSpline.addPoint( pathXOffset + 1300, 1480f );
            cubicSpline.addPoint( pathXOffset + 1400, 1600f );
            cubicSpline.addPoint( pathXOffset + 1500, 1700f );
            cubicSpline.addPoint( pathXOffset + 1600, 1800f );
            cubicSpline.addPoint( pathXOffset + 1700, 1800f );
            cubicSpline.addPoint( pathXOffset + 1800, 1800f );
            cubicSpline.addPoint( pathXOffset + 1800, 1900f );
            cubicSpline.addPoint( pathXOffset + 1800, 2000f );
            this.hotSpotTypes[61].spline = cubicSpline.interpolate( 35 );
            cubicSpline.reset();
            // Entry 62 has the same 26 Y values as entry 61, but its X starts at 2400 and falls by
            // 100 per point until it reaches 100, then stays there to Y 2000.
            cubicSpline.addPoint( pathXOffset + 2400, -100f );
            cubicSpline.addPoint( pathXOffset + 2300, -100f );
            cubicSpline.addPoint( pathXOffset + 2200, -100f );
            cubicSpline.addPoint( pathXOffset + 2100, 0.0f );
            cubicSpline.addPoint( pathXOffset + 2000, 100f );
            cubicSpline.addPoint( pathXOffset + 1900, 200f );
            cubicSpline.addPoint( pathXOffset + 1800, 300f );
            cubicSpline.addPoint( pathXOffset + 1700, 400f );
            cubicSpline.addPoint( pathXOffset + 1600, 500f );
            cubicSpline.addPoint( pathXOffset + 1500, 600f );
            cubicSpline.addPoint( pathXOffset + 1400, 750f );
            cubicSpline.addPoint( pathXOffset + 1300, 800f );
            cubicSpline.addPoint( pathXOffset + 1200, 950f );
            cubicSpline.addPoint( pathXOffset + 1100, 1000f );
            cubicSpline.addPoint( pathXOffset + 1000, 1100f );
            cubicSpline.addPoint( pathXOffset + 900, 1250f );
            cubicSpline.addPoint( pathXOffset + 800, 1300f );
            cubicSpline.addPoint( pathXOffset + 700, 1400f );
            cubicSpline.addPoint( pathXOffset + 600, 1480f );
            cubicSpline.addPoint( pathXOffset + 500, 1600f );
            cubicSpline.addPoint( pathXOffset + 400, 1700f );
            cubicSpline.addPoint( pathXOffset + 300, 1800f );
            cubicSpline.addPoint( pathXOffset + 200, 1800f );
            cubicSpline.addPoint( pathXOffset + 100, 1800f );
            cubicSpline.addPoint( pathXOffset + 100, 1900f );
            cubicSpline.addPoint( pathXOffset + 100, 2000f );
            this.hotSpotTypes[62].spline = cubicSpline.interpolate( 35 );
            cubicSpline.reset();
            // Entry 64, BOSS2 FORMATION1, is a 17-point path ranging over X -2158 to +4242 and Y
            // -1857 to 2143, interpolated with 200. Entry 66 uses the identical list.
            cubicSpline.addPoint( pathXOffset - 604, -1857f );
            cubicSpline.addPoint( pathXOffset - 412, -1132f );
            cubicSpline.addPoint( pathXOffset + 183, 226f );
            cubicSpline.addPoint( pathXOffset + 1242, 543f );
            cubicSpline.addPoint( pathXOffset + 2483, 32f );
            cubicSpline.addPoint( pathXOffset + 2958, 816f );
            cubicSpline.addPoint( pathXOffset + 4242, 382f );
            cubicSpline.addPoint( pathXOffset + 3358, 1551f );
            cubicSpline.addPoint( pathXOffset + 2042, 951f );
            cubicSpline.addPoint( pathXOffset + 792, 1009f );
            cubicSpline.addPoint( pathXOffset - 8, 1551f );
            cubicSpline.addPoint( pathXOffset - 925, 2143f );
            cubicSpline.addPoint( pathXOffset - 2158, 1326f );
            cubicSpline.addPoint( pathXOffset - 883, 768f );
            cubicSpline.addPoint( pathXOffset + 642, 618f );
            cubicSpline.addPoint( pathXOffset + 1550, -257f );
            cubicSpline.addPoint( pathXOffset + 2808, -1066f );
            this.hotSpotTypes[64].spline = cubicSpline.interpolate( 200 );
            cubicSpline.reset();
            // Entry 65, BOSS2 FORMATION2, has 33 points; its Y reaches 4000 at (1500, 4000) before
            // coming back up, and the list ends at (2500, 0). interpolate gets 200.
            cubicSpline.addPoint( pathXOffset + 800, -1000f );
            cubicSpline.addPoint( pathXOffset + 800, -500f );
            cubicSpline.addPoint( pathXOffset + 800, 0.0f );
            cubicSpline.addPoint( pathXOffset + 800, 200f );
            cubicSpline.addPoint( pathXOffset + 850, 300f );
            cubicSpline.addPoint( pathXOffset + 800, 400f );
            cubicSpline.addPoint( pathXOffset + 900, 1000f );
            cubicSpline.addPoint( pathXOffset + 1300, 2000f );
            cubicSpline.addPoint( pathXOffset + 1700, 3000f );
            cubicSpline.addPoint( pathXOffset + 1500, 4000f );
            cubicSpline.addPoint( pathXOffset + 2000, 1500f );
            cubicSpline.addPoint( pathXOffset + 1000, 1000f );
            cubicSpline.addPoint( pathXOffset + 500, 0.0f );
            cubicSpline.addPoint( pathXOffset + 500, -1000f );
            cubicSpline.addPoint( pathXOffset + 1000, 100f );
            cubicSpline.addPoint( pathXOffset + 2000, 1000f );
            cubicSpline.addPoint( pathXOffset + 2900, 100f );
            cubicSpline.addPoint( pathXOffset + 3000, -1000f );
            cubicSpline.addPoint( pathXOffset + 1000, -500f );
            cubicSpline.addPoint( pathXOffset + 1000, 0.0f );
            cubicSpline.addPoint( pathXOffset + 1000, 300f );
            cubicSpline.addPoint( pathXOffset + 900, 400f );
            cubicSpline.addPoint( pathXOffset + 1000, 500f );
            cubicSpline.addPoint( pathXOffset + 900, 600f );
            cubicSpline.addPoint( pathXOffset, 1000f );
            cubicSpline.addPoint( pathXOffset - 500, 2000f );
            cubicSpline.addPoint( pathXOffset - 1000, 2500f );
            cubicSpline.addPoint( pathXOffset - 2000, 1500f );
            cubicSpline.addPoint( pathXOffset - 1000, 900f );
            cubicSpline.addPoint( pathXOffset, 900f );
            cubicSpline.addPoint( pathXOffset + 1000, 400f );
            cubicSpline.addPoint( pathXOffset + 2000, 400f );
            cubicSpline.addPoint( pathXOffset + 2500, 0.0f );
            this.hotSpotTypes[65].spline = cubicSpline.interpolate( 200 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset - 604, -1857f );
            cubicSpline.addPoint( pathXOffset - 412, -1132f );
            cubicSpline.addPoint( pathXOffset + 183, 226f );
            cubicSpline.addPoint( pathXOffset + 1242, 543f );
            cubicSpline.addPoint( pathXOffset + 2483, 32f );
            cubicSpline.addPoint( pathXOffset + 2958, 816f );
            cubicSpline.addPoint( pathXOffset + 4242, 382f );
            cubicSpline.addPoint( pathXOffset + 3358, 1551f );
            cubicSpline.addPoint( pathXOffset + 2042, 951f );
            cubicSpline.addPoint( pathXOffset + 792, 1009f );
            cubicSpline.addPoint( pathXOffset - 8, 1551f );
            cubicSpline.addPoint( pathXOffset - 925, 2143f );
            cubicSpline.addPoint( pathXOffset - 2158, 1326f );
            cubicSpline.addPoint( pathXOffset - 883, 768f );
            cubicSpline.addPoint( pathXOffset + 642, 618f );
            cubicSpline.addPoint( pathXOffset + 1550, -257f );
            cubicSpline.addPoint( pathXOffset + 2808, -1066f );
            this.hotSpotTypes[66].spline = cubicSpline.interpolate( 200 );
            cubicSpline.reset();
            // Entry 67, BOSS3, gives (1224, 500) twice at the start and ends on it again, so its
            // twelve points close on themselves while staying within X 600 to 1224 and Y 300 to
            // 600.
            cubicSpline.addPoint( pathXOffset + 1224, 500f );
            cubicSpline.addPoint( pathXOffset + 1224, 500f );
            cubicSpline.addPoint( pathXOffset + 1100, 500f );
            cubicSpline.addPoint( pathXOffset + 700, 400f );
            cubicSpline.addPoint( pathXOffset + 1024, 600f );
            cubicSpline.addPoint( pathXOffset + 1024, 500f );
            cubicSpline.addPoint( pathXOffset + 1200, 300f );
            cubicSpline.addPoint( pathXOffset + 1100, 500f );
            cubicSpline.addPoint( pathXOffset + 1024, 400f );
            cubicSpline.addPoint( pathXOffset + 700, 300f );
            cubicSpline.addPoint( pathXOffset + 600, 400f );
            cubicSpline.addPoint( pathXOffset + 1224, 500f );
            this.hotSpotTypes[67].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            // Entry 63, BOSS1, has 33 points, first (-261, -1090) and last (-803, -810),
            // interpolated with 100; splineLoop is set on this template.
            cubicSpline.addPoint( pathXOffset - 261, -1090f );
            cubicSpline.addPoint( pathXOffset + 487, -105f );
            cubicSpline.addPoint( pathXOffset + 497, 443f );
            cubicSpline.addPoint( pathXOffset + 762, 1063f );
            cubicSpline.addPoint( pathXOffset + 1887, 1788f );
            cubicSpline.addPoint( pathXOffset + 2682, 308f );
            cubicSpline.addPoint( pathXOffset + 1097, -267f );
            cubicSpline.addPoint( pathXOffset + 1017, -167f );
            cubicSpline.addPoint( pathXOffset + 1237, 300f );
            cubicSpline.addPoint( pathXOffset + 900, 500f );
            cubicSpline.addPoint( pathXOffset + 400, 720f );
            cubicSpline.addPoint( pathXOffset + 900, 580f );
            cubicSpline.addPoint( pathXOffset + 1200, 553f );
            cubicSpline.addPoint( pathXOffset + 1700, 580f );
            cubicSpline.addPoint( pathXOffset + 1200, 600f );
            cubicSpline.addPoint( pathXOffset + 962, 700f );
            cubicSpline.addPoint( pathXOffset + 992, 2220f );
            cubicSpline.addPoint( pathXOffset + 91, 1964f );
            cubicSpline.addPoint( pathXOffset - 900, 254f );
            cubicSpline.addPoint( pathXOffset + 866, -800f );
            cubicSpline.addPoint( pathXOffset + 1359, -215f );
            cubicSpline.addPoint( pathXOffset + 1237, 350f );
            cubicSpline.addPoint( pathXOffset + 900, 600f );
            cubicSpline.addPoint( pathXOffset + 200, 620f );
            cubicSpline.addPoint( pathXOffset + 900, 500f );
            cubicSpline.addPoint( pathXOffset + 1200, 413f );
            cubicSpline.addPoint( pathXOffset + 1700, 640f );
            cubicSpline.addPoint( pathXOffset + 1200, 700f );
            cubicSpline.addPoint( pathXOffset + 817, 1055f );
            cubicSpline.addPoint( pathXOffset + 700, 2255f );
            cubicSpline.addPoint( pathXOffset - 26, 1908f );
            cubicSpline.addPoint( pathXOffset - 938, 1068f );
            cubicSpline.addPoint( pathXOffset - 803, -810f );
            this.hotSpotTypes[63].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            // Entry 26, ENEMY5 FORMATION1, enters at (-887, -526), reaches its far right at (2688,
            // 962) and leaves to the left at (-1008, 337); eleven points with interpolate(100).
            cubicSpline.addPoint( pathXOffset - 887, -526f );
            cubicSpline.addPoint( pathXOffset + 232, -122f );
            cubicSpline.addPoint( pathXOffset + 1433, 312f );
            cubicSpline.addPoint( pathXOffset + 383, 1120f );
            cubicSpline.addPoint( pathXOffset + 1308, 1403f );
            cubicSpline.addPoint( pathXOffset + 2275, 1516f );
            cubicSpline.addPoint( pathXOffset + 2688, 962f );
            cubicSpline.addPoint( pathXOffset + 1813, 624f );
            cubicSpline.addPoint( pathXOffset + 875, 532f );
            cubicSpline.addPoint( pathXOffset + 21, 428f );
            cubicSpline.addPoint( pathXOffset - 1008, 337f );
            this.hotSpotTypes[26].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            // Entry 27, ENEMY5 FORMATION2, starts at (1054, -809), curves round through (1133,
            // 1095) and (396, 1107) and leaves to the left at (-1067, 34); seven points.
            cubicSpline.addPoint( pathXOffset + 1054, -809f );
            cubicSpline.addPoint( pathXOffset + 1233, -213f );
            cubicSpline.addPoint( pathXOffset + 1421, 507f );
            cubicSpline.addPoint( pathXOffset + 1133, 1095f );
            cubicSpline.addPoint( pathXOffset + 396, 1107f );
            cubicSpline.addPoint( pathXOffset - 304, 570f );
            cubicSpline.addPoint( pathXOffset - 1067, 34f );
            this.hotSpotTypes[27].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            cubicSpline.reset();
            // Entry 28, ENEMY6 FORMATION1, is a two-point path from (229, -705) to (929, 2178)
            // with interpolate(400); entry 36 uses the same two points.
            cubicSpline.addPoint( pathXOffset + 229, -705f );
            cubicSpline.addPoint( pathXOffset + 929, 2178f );
            this.hotSpotTypes[28].spline = cubicSpline.interpolate( 400 );
            cubicSpline.reset();
            // Entry 29 runs along X 300 from Y -509, bends right around Y 928 and then stays level
            // at Y 999 out to X 2538. Entry 37 repeats it.
            cubicSpline.addPoint( pathXOffset + 300, -509f );
            cubicSpline.addPoint( pathXOffset + 300, 103f );
            cubicSpline.addPoint( pathXOffset + 321, 562f );
            cubicSpline.addPoint( pathXOffset + 429, 928f );
            cubicSpline.addPoint( pathXOffset + 942, 999f );
            cubicSpline.addPoint( pathXOffset + 1654, 999f );
            cubicSpline.addPoint( pathXOffset + 2538, 999f );
            this.hotSpotTypes[29].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            // Entry 30 does the same from the right: along X 1671 to 1650, bending left near Y 687
            // and then running near Y 766 out to X -579. Entry 38 repeats it.
            cubicSpline.addPoint( pathXOffset + 1671, -730f );
            cubicSpline.addPoint( pathXOffset + 1658, -126f );
            cubicSpline.addPoint( pathXOffset + 1650, 328f );
            cubicSpline.addPoint( pathXOffset + 1550, 687f );
            cubicSpline.addPoint( pathXOffset + 1025, 770f );
            cubicSpline.addPoint( pathXOffset + 308, 766f );
            cubicSpline.addPoint( pathXOffset - 579, 766f );
            this.hotSpotTypes[30].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            // Entries 31 and 32 reuse the sweeps of entries 24 and 25, entry 32 without the extra
            // fourth point; entries 39 and 40 repeat them for ENEMY10.
            cubicSpline.addPoint( pathXOffset - 649, 367f );
            cubicSpline.addPoint( pathXOffset - 649, 367f );
            cubicSpline.addPoint( pathXOffset + 2688, 1173f );
            this.hotSpotTypes[31].spline = cubicSpline.interpolate( 400 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 2688, 367f );
            cubicSpline.addPoint( pathXOffset + 2688, 367f );
            cubicSpline.addPoint( pathXOffset - 649, 1173f );
            this.hotSpotTypes[32].spline = cubicSpline.interpolate( 400 );
            cubicSpline.reset();
            // Entries 36 to 40, the ENEMY10 paths, are exact copies of the ENEMY6 paths 28 to 32,
            // interpolate counts included.
            cubicSpline.addPoint( pathXOffset + 229, -705f );
            cubicSpline.addPoint( pathXOffset + 929, 2178f );
            this.hotSpotTypes[36].spline = cubicSpline.interpolate( 400 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 300, -509f );
            cubicSpline.addPoint( pathXOffset + 300, 103f );
            cubicSpline.addPoint( pathXOffset + 321, 562f );
            cubicSpline.addPoint( pathXOffset + 429, 928f );
            cubicSpline.addPoint( pathXOffset + 942, 999f );
            cubicSpline.addPoint( pathXOffset + 1654, 999f );
            cubicSpline.addPoint( pathXOffset + 2538, 999f );
            this.hotSpotTypes[37].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 1671, -730f );
            cubicSpline.addPoint( pathXOffset + 1658, -126f );
            cubicSpline.addPoint( pathXOffset + 1650, 328f );
            cubicSpline.addPoint( pathXOffset + 1550, 687f );
            cubicSpline.addPoint( pathXOffset + 1025, 770f );
            cubicSpline.addPoint( pathXOffset + 308, 766f );
            cubicSpline.addPoint( pathXOffset - 579, 766f );
            this.hotSpotTypes[38].spline = cubicSpline.interpolate( 100 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset - 649, 367f );
            cubicSpline.addPoint( pathXOffset - 649, 367f );
            cubicSpline.addPoint( pathXOffset + 2688, 1173f );
            this.hotSpotTypes[39].spline = cubicSpline.interpolate( 400 );
            cubicSpline.reset();
            cubicSpline.addPoint( pathXOffset + 2688, 367f );
            cubicSpline.addPoint( pathXOffset + 2688, 367f );
            cubicSpline.addPoint( pathXOffset - 649, 1173f );
            this.hotSpotTypes[40].spline = cubicSpline.interpolate( 400 );
            // The local spline is dropped once the last path is built; the values returned by
            // interpolate stay in the templates' spline fields.
            cubicSpline = null;
            // Each player gets five ship frames. Frame index 2 is read by every player bullet type
            // below to place its spawn point, so these arrays have to be loaded before the bullets
            // are built.
            this.player1Texture = new Texture2D[5];
            this.player1Texture[0] = Content.Load<Texture2D>( "gfx/player/player1/1" );
            this.player1Texture[1] = Content.Load<Texture2D>( "gfx/player/player1/2" );
            this.player1Texture[2] = Content.Load<Texture2D>( "gfx/player/player1/3" );
            this.player1Texture[3] = Content.Load<Texture2D>( "gfx/player/player1/4" );
            this.player1Texture[4] = Content.Load<Texture2D>( "gfx/player/player1/5" );
            this.player2Texture = new Texture2D[5];
            this.player2Texture[0] = Content.Load<Texture2D>( "gfx/player/player2/1" );
            this.player2Texture[1] = Content.Load<Texture2D>( "gfx/player/player2/2" );
            this.player2Texture[2] = Content.Load<Texture2D>( "gfx/player/player2/3" );
            this.player2Texture[3] = Content.Load<Texture2D>( "gfx/player/player2/4" );
            this.player2Texture[4] = Content.Load<Texture2D>( "gfx/player/player2/5" );
            // Weapon sounds are created once and assigned to bullet types by field, so several
            // types use one sound: gunShot serves each GUN type, the rocket and the enemy guns set
            // up at the end of this method.
            this.gunShot = new CTimedSound( new CSound( this.mainGame, "snd/gunShot" ) );
            this.sonicShot = new CTimedSound( new CSound( this.mainGame, "snd/sonicShot" ) );
            this.magmaShot = new CTimedSound( new CSound( this.mainGame, "snd/magmaShot" ) );
            this.laserShot = new CTimedSound( new CSound( this.mainGame, "snd/laserShot" ) );
            this.plasmaShot = new CTimedSound( new CSound( this.mainGame, "snd/plasmaShot" ) );
            this.companionShot = new CTimedSound( new CSound( this.mainGame, "snd/companionShot" ) );
            this.smartBombShot = new CTimedSound( new CSound( this.mainGame, "snd/smartBomb" ) );
            // Sonic and magma glow textures get origins at their centres, computed once and
            // assigned later to the matching bullet types' glowOrigin. Example: a 64 by 48 glow
            // has origin (32, 24).
            this.sonic1GlowTexture = Content.Load<Texture2D>( "gfx/bullets/sonic/1g" );
            this.sonic1GlowOrigin = new Vector2( this.sonic1GlowTexture.Width / 2f, this.sonic1GlowTexture.Height / 2f );
            this.sonic2GlowTexture = Content.Load<Texture2D>( "gfx/bullets/sonic/2g" );
            this.sonic2GlowOrigin = new Vector2( this.sonic2GlowTexture.Width / 2f, this.sonic2GlowTexture.Height / 2f );
            this.sonic3GlowTexture = Content.Load<Texture2D>( "gfx/bullets/sonic/3g" );
            this.sonic3GlowOrigin = new Vector2( this.sonic3GlowTexture.Width / 2f, this.sonic3GlowTexture.Height / 2f );
            this.magma1GlowTexture = Content.Load<Texture2D>( "gfx/bullets/magma/1g" );
            this.magma1GlowOrigin = new Vector2( this.magma1GlowTexture.Width / 2f, this.magma1GlowTexture.Height / 2f );
            this.magma2GlowTexture = Content.Load<Texture2D>( "gfx/bullets/magma/2g" );
            this.magma2GlowOrigin = new Vector2( this.magma2GlowTexture.Width / 2f, this.magma2GlowTexture.Height / 2f );
            this.magma3GlowTexture = Content.Load<Texture2D>( "gfx/bullets/magma/3g" );
            this.magma3GlowOrigin = new Vector2( this.magma3GlowTexture.Width / 2f, this.magma3GlowTexture.Height / 2f );
            // bulletGun is the base player gun and the weapon type handed to both CPlayer
            // constructors. Its rotation is not set before getSinCos, so its velocity uses the
            // rotation a new CBulletType starts with.
            this.bulletGun = new CBulletType();
            this.bulletGun.sound = this.gunShot;
            this.bulletGun.damage = 700f;
            this.bulletGun.type = EITEM.GUN;
            this.bulletGun.moveSpeed = 700f;
            // velocity is filled by getSinCos from the angle rotation - PiOver2 and the length
            // moveSpeed, so rotation 0 gives the angle -PiOver2. Since it reads both values at the
            // time of the call, rotation and moveSpeed have to be set before it.
            MathHelperExtensions.getSinCos( -MathHelper.PiOver2 + this.bulletGun.rotation, this.bulletGun.moveSpeed, out this.bulletGun.velocity );
            this.bulletGun.image = Content.Load<Texture2D>( "gfx/bullets/gun/1" );
            this.bulletGun.origin.X = this.bulletGun.image.Width / 2f;
            this.bulletGun.origin.Y = this.bulletGun.image.Height / 2f;
            // The collision rectangle is centred on the bullet origin. The halving is integer
            // division, so an odd width of 15 gives X = -7 with Width 15.
            this.bulletGun.colRect.X = -this.bulletGun.image.Width / 2;
            this.bulletGun.colRect.Y = -this.bulletGun.image.Height / 2;
            this.bulletGun.colRect.Height = this.bulletGun.image.Height;
            this.bulletGun.colRect.Width = this.bulletGun.image.Width;
            this.bulletGun.pos.X = 0.0f;
            // The spawn point sits straight above the ship's centre by half the frame height plus
            // half the bullet height. Example: a 120-pixel frame and a 30-pixel bullet give pos.Y
            // = -60 - 15 = -75.
            this.bulletGun.pos.Y = -this.player1Texture[2].Height / 2f - this.bulletGun.image.Height / 2f;
            this.bulletGun.damageLevelFactor = 1f;
            // The companion bullet starts as a copy of bulletGun through the copy constructor,
            // then changes only its sound, to companionShot, and its damage, from 700 to 200.
            this.bulletGunCompanion = new CBulletType( this.bulletGun );
            this.bulletGunCompanion.sound = this.companionShot;
            this.bulletGunCompanion.damage = 200f;
            // bulletGun2 to bulletGun5 are built field by field but take bulletGun's Texture2D
            // object, so their origin and collision box match the base gun's. Their damage is 400
            // with damageLevelFactor 0.8, against 700 and 1 for bulletGun.
            this.bulletGun2 = new CBulletType();
            this.bulletGun2.sound = this.gunShot;
            this.bulletGun2.damage = 400f;
            this.bulletGun2.moveSpeed = 700f;
            this.bulletGun2.type = EITEM.GUN;
            MathHelperExtensions.getSinCos( -MathHelper.PiOver2 + this.bulletGun2.rotation, this.bulletGun2.moveSpeed, out this.bulletGun2.velocity );
            this.bulletGun2.image = this.bulletGun.image;
            this.bulletGun2.origin.X = this.bulletGun.image.Width / 2f;
            this.bulletGun2.origin.Y = this.bulletGun.image.Height / 2f;
            this.bulletGun2.colRect.X = -this.bulletGun.image.Width / 2;
            this.bulletGun2.colRect.Y = -this.bulletGun.image.Height / 2;
            this.bulletGun2.colRect.Height = this.bulletGun.image.Height;
            this.bulletGun2.colRect.Width = this.bulletGun.image.Width;
            // bulletGun2 and bulletGun3 sit 10 pixels left and right of centre; bulletGun3's
            // bulletList holds bulletGun2, so the pair is reachable from bulletGun3.
            this.bulletGun2.pos.X = -10f;
            this.bulletGun2.pos.Y = -( this.player1Texture[2].Height / 2f + this.bulletGun.image.Height / 2f );
            this.bulletGun2.damageLevelFactor = 0.8f;
            this.bulletGun3 = new CBulletType();
            this.bulletGun3.sound = this.gunShot;
            this.bulletGun3.damage = 400f;
            this.bulletGun3.type = EITEM.GUN;
            this.bulletGun3.moveSpeed = 700f;
            MathHelperExtensions.getSinCos( -MathHelper.PiOver2 + this.bulletGun3.rotation, this.bulletGun3.moveSpeed, out this.bulletGun3.velocity );
            this.bulletGun3.image = this.bulletGun.image;
            this.bulletGun3.origin.X = this.bulletGun.image.Width / 2f;
            this.bulletGun3.origin.Y = this.bulletGun.image.Height / 2f;
            this.bulletGun3.colRect.X = -this.bulletGun.image.Width / 2;
            this.bulletGun3.colRect.Y = -this.bulletGun.image.Height / 2;
            this.bulletGun3.colRect.Height = this.bulletGun.image.Height;
            this.bulletGun3.colRect.Width = this.bulletGun.image.Width;
            this.bulletGun3.pos.X = 10f;
            this.bulletGun3.pos.Y = -( this.player1Texture[2].Height / 2f + this.bulletGun.image.Height / 2f );
            this.bulletGun3.bulletList.Add( this.bulletGun2 );
            this.bulletGun3.damageLevelFactor = 0.8f;
            this.bulletGun4 = new CBulletType();
            this.bulletGun4.sound = this.gunShot;
            this.bulletGun4.damage = 400f;
            this.bulletGun4.type = EITEM.GUN;
            // rotation and flyRotation are set to -30 degrees before getSinCos, so the velocity is
            // computed for the tilted angle: -PiOver2 - 0.5236, about -2.094 radians. bulletGun5
            // below uses +30 degrees, giving about -1.047 radians.
            this.bulletGun4.flyRotation = this.bulletGun4.rotation = MathHelper.ToRadians( -30f );
            this.bulletGun4.moveSpeed = 700f;
            MathHelperExtensions.getSinCos( -MathHelper.PiOver2 + this.bulletGun4.rotation, this.bulletGun4.moveSpeed, out this.bulletGun4.velocity );
            this.bulletGun4.image = this.bulletGun.image;
            this.bulletGun4.origin.X = this.bulletGun.image.Width / 2f;
            this.bulletGun4.origin.Y = this.bulletGun.image.Height / 2f;
            this.bulletGun4.colRect.X = -this.bulletGun.image.Width / 2;
            this.bulletGun4.colRect.Y = -this.bulletGun.image.Height / 2;
            this.bulletGun4.colRect.Height = this.bulletGun.image.Height;
            this.bulletGun4.colRect.Width = this.bulletGun.image.Width;
            this.bulletGun4.pos.X = 0.0f;
            this.bulletGun4.pos.Y = -( this.player1Texture[2].Height / 2f + this.bulletGun.image.Height / 2f );
            this.bulletGun4.damageLevelFactor = 0.8f;
            this.bulletGun5 = new CBulletType();
            this.bulletGun5.sound = this.gunShot;
            this.bulletGun5.damage = 400f;
            this.bulletGun5.type = EITEM.GUN;
            this.bulletGun5.moveSpeed = 700f;
            this.bulletGun5.flyRotation = this.bulletGun5.rotation = MathHelper.ToRadians( 30f );
            MathHelperExtensions.getSinCos( -MathHelper.PiOver2 + this.bulletGun5.rotation, this.bulletGun5.moveSpeed, out this.bulletGun5.velocity );
            this.bulletGun5.image = this.bulletGun.image;
            this.bulletGun5.origin.X = this.bulletGun.image.Width / 2f;
            this.bulletGun5.origin.Y = this.bulletGun.image.Height / 2f;
            this.bulletGun5.colRect.X = -this.bulletGun.image.Width / 2;
            this.bulletGun5.colRect.Y = -this.bulletGun.image.Height / 2;
            this.bulletGun5.colRect.Height = this.bulletGun.image.Height;
            this.bulletGun5.colRect.Width = this.bulletGun.image.Width;
            this.bulletGun5.pos.X = 0.0f;
            this.bulletGun5.pos.Y = -( this.player1Texture[2].Height / 2f + this.bulletGun.image.Height / 2f );
            // bulletGun5's bulletList holds bulletGun2, bulletGun3 and bulletGun4, so from this
            // one type the straight pair at X -10 and +10, the -30 degree shot and its own +30
            // degree shot are all reachable.
            this.bulletGun5.bulletList.Add( this.bulletGun2 );
            this.bulletGun5.bulletList.Add( this.bulletGun3 );
            this.bulletGun5.bulletList.Add( this.bulletGun4 );
            this.bulletGun5.damageLevelFactor = 0.8f;
            // The three magma levels are alike except for their image, glow and glow origin:
            // shootSpeed 0.5, damage 1500, moveSpeed 500 and hasTail set. damageLevelFactor is not
            // assigned for them in this method.
            this.bulletMagma1 = new CBulletType();
            this.bulletMagma1.shootSpeed = 0.5f;
            this.bulletMagma1.sound = this.magmaShot;
            this.bulletMagma1.damage = 1500f;
            this.bulletMagma1.type = EITEM.MAGMA;
            this.bulletMagma1.moveSpeed = 500f;
            this.bulletMagma1.hasTail = true;
            this.bulletMagma1.glow = this.magma1GlowTexture;
            this.bulletMagma1.glowOrigin = this.magma1GlowOrigin;
            MathHelperExtensions.getSinCos( -MathHelper.PiOver2 + this.bulletMagma1.rotation, this.bulletMagma1.moveSpeed, out this.bulletMagma1.velocity );
            this.bulletMagma1.image = Content.Load<Texture2D>( "gfx/bullets/magma/1" );
            this.bulletMagma1.origin.X = this.bulletMagma1.image.Width / 2f;
            this.bulletMagma1.origin.Y = this.bulletMagma1.image.Height / 2f;
            this.bulletMagma1.colRect.X = -this.bulletMagma1.image.Width / 2;
            this.bulletMagma1.colRect.Y = -this.bulletMagma1.image.Height / 2;
            this.bulletMagma1.colRect.Height = this.bulletMagma1.image.Height;
            this.bulletMagma1.colRect.Width = this.bulletMagma1.image.Width;
            this.bulletMagma1.pos.X = 0.0f;
            this.bulletMagma1.pos.Y = -( this.player1Texture[2].Height / 2f + this.bulletMagma1.image.Height / 2f );
            this.bulletMagma2 = new CBulletType();
            this.bulletMagma2.shootSpeed = 0.5f;
            this.bulletMagma2.sound = this.magmaShot;
            this.bulletMagma2.damage = 1500f;
            this.bulletMagma2.type = EITEM.MAGMA;
            this.bulletMagma2.moveSpeed = 500f;
            this.bulletMagma2.hasTail = true;
            this.bulletMagma2.glow = this.magma2GlowTexture;
            this.bulletMagma2.glowOrigin = this.magma2GlowOrigin;
            MathHelperExtensions.getSinCos( -MathHelper.PiOver2 + this.bulletMagma2.rotation, this.bulletMagma2.moveSpeed, out this.bulletMagma2.velocity );
            this.bulletMagma2.image = Content.Load<Texture2D>( "gfx/bullets/magma/2" );
            this.bulletMagma2.origin.X = this.bulletMagma2.image.Width / 2f;
            this.bulletMagma2.origin.Y = this.bulletMagma2.image.Height / 2f;
            this.bulletMagma2.colRect.X = -this.bulletMagma2.image.Width / 2;
            this.bulletMagma2.colRect.Y = -this.bulletMagma2.image.Height / 2;
            this.bulletMagma2.colRect.Height = this.bulletMagma2.image.Height;
            this.bulletMagma2.colRect.Width = this.bulletMagma2.image.Width;
            this.bulletMagma2.pos.X = 0.0f;
            this.bulletMagma2.pos.Y = -( this.player1Texture[2].Height / 2f + this.bulletMagma2.image.Height / 2f );
            this.bulletMagma3 = new CBulletType();
            this.bulletMagma3.shootSpeed = 0.5f;
            this.bulletMagma3.sound = this.magmaShot;
            this.bulletMagma3.damage = 1500f;
            this.bulletMagma3.type = EITEM.MAGMA;
            this.bulletMagma3.moveSpeed = 500f;
            this.bulletMagma3.hasTail = true;
            this.bulletMagma3.glow = this.magma3GlowTexture;
            this.bulletMagma3.glowOrigin = this.magma3GlowOrigin;
            MathHelperExtensions.getSinCos( -MathHelper.PiOver2 + this.bulletMagma3.rotation, this.bulletMagma3.moveSpeed, out this.bulletMagma3.velocity );
            this.bulletMagma3.image = Content.Load<Texture2D>( "gfx/bullets/magma/3" );
            this.bulletMagma3.origin.X = this.bulletMagma3.image.Width / 2f;
            this.bulletMagma3.origin.Y = this.bulletMagma3.image.Height / 2f;
            this.bulletMagma3.colRect.X = -this.bulletMagma3.image.Width / 2;
            this.bulletMagma3.colRect.Y = -this.bulletMagma3.image.Height / 2;
            this.bulletMagma3.colRect.Height = this.bulletMagma3.image.Height;
            this.bulletMagma3.colRect.Width = this.bulletMagma3.image.Width;
            this.bulletMagma3.pos.X = 0.0f;
            this.bulletMagma3.pos.Y = -( this.player1Texture[2].Height / 2f + this.bulletMagma3.image.Height / 2f );
            this.bulletLaserGlow = Content.Load<Texture2D>( "gfx/bullets/laser/1g" );
            // The laser base uses additive blending, the highest moveSpeed of the base player
            // weapons at 1500, damage 150 and shootSpeed 0.3.
            this.bulletLaser = new CBulletType();
            this.bulletLaser.shootSpeed = 0.3f;
            this.bulletLaser.sound = this.laserShot;
            this.bulletLaser.damage = 150f;
            this.bulletLaser.type = EITEM.LASER;
            this.bulletLaser.moveSpeed = 1500f;
            // doNotDestroy is set on the laser and on the three sonic levels; no other player
            // bullet type here sets it.
            this.bulletLaser.doNotDestroy = true;
            this.bulletLaser.blend = GameActivity.BlendState_Add;
            MathHelperExtensions.getSinCos( -MathHelper.PiOver2 + this.bulletLaser.rotation, this.bulletLaser.moveSpeed, out this.bulletLaser.velocity );
            this.bulletLaser.image = Content.Load<Texture2D>( "gfx/bullets/laser/1" );
            this.bulletLaser.origin.X = this.bulletLaser.image.Width / 2f;
            this.bulletLaser.origin.Y = this.bulletLaser.image.Height / 2f;
            this.bulletLaser.colRect.X = -this.bulletLaser.image.Width / 2;
            this.bulletLaser.colRect.Y = -this.bulletLaser.image.Height / 2;
            this.bulletLaser.colRect.Height = this.bulletLaser.image.Height;
            this.bulletLaser.colRect.Width = this.bulletLaser.image.Width;
            this.bulletLaser.pos.X = 0.0f;
            this.bulletLaser.pos.Y = -( this.player1Texture[2].Height / 2f + this.bulletLaser.image.Height / 2f );
            this.bulletLaser.damageLevelFactor = 1f;
            // bulletLaser2 to bulletLaser7 start as copies of bulletLaser through the copy
            // constructor. bulletLaser2 changes moveSpeed to 2000 and damage to 120.
            this.bulletLaser2 = new CBulletType( this.bulletLaser );
            this.bulletLaser2.moveSpeed = 2000f;
            this.bulletLaser2.damage = 120f;
            // The laser variants spread by X offset: bulletLaser3 at +60, bulletLaser4 at -60 with
            // 3 in its list, bulletLaser5 (no X of its own) with 3 and 4, bulletLaser6 at -110,
            // and bulletLaser7 at +110 with 3, 4, 5 and 6. From bulletLaser7 the lanes at -110,
            // -60, +60, +110 and bulletLaser5's are all reachable.
            this.bulletLaser3 = new CBulletType( this.bulletLaser );
            this.bulletLaser3.pos.X = 60f;
            this.bulletLaser4 = new CBulletType( this.bulletLaser );
            this.bulletLaser4.pos.X = -60f;
            this.bulletLaser4.bulletList.Add( this.bulletLaser3 );
            this.bulletLaser5 = new CBulletType( this.bulletLaser );
            this.bulletLaser5.damage = 120f;
            this.bulletLaser5.bulletList.Add( this.bulletLaser3 );
            this.bulletLaser5.bulletList.Add( this.bulletLaser4 );
            this.bulletLaser6 = new CBulletType( this.bulletLaser );
            this.bulletLaser6.pos.X = -110f;
            this.bulletLaser6.damage = 120f;
            this.bulletLaser7 = new CBulletType( this.bulletLaser );
            this.bulletLaser7.pos.X = 110f;
            this.bulletLaser7.damage = 120f;
            this.bulletLaser7.bulletList.Add( this.bulletLaser3 );
            this.bulletLaser7.bulletList.Add( this.bulletLaser4 );
            this.bulletLaser7.bulletList.Add( this.bulletLaser5 );
            this.bulletLaser7.bulletList.Add( this.bulletLaser6 );
            // bulletPlasma is the plasma base: additive blend, damage 800, moveSpeed 500,
            // shootSpeed 0.3. It is copied into bulletPlasma2, the smart-bomb plasma and, near the
            // end of this method, the tower 5 enemy bullet, so it is fully configured before those
            // copies are taken.
            this.bulletPlasma = new CBulletType();
            this.bulletPlasma.shootSpeed = 0.3f;
            this.bulletPlasma.sound = this.plasmaShot;
            this.bulletPlasma.damage = 800f;
            this.bulletPlasma.type = EITEM.PLASMA;
            this.bulletPlasma.moveSpeed = 500f;
            MathHelperExtensions.getSinCos( -MathHelper.PiOver2 + this.bulletPlasma.rotation, this.bulletPlasma.moveSpeed, out this.bulletPlasma.velocity );
            this.bulletPlasma.image = Content.Load<Texture2D>( "gfx/bullets/plasma/1" );
            this.bulletPlasma.origin.X = this.bulletPlasma.image.Width / 2f;
            this.bulletPlasma.origin.Y = this.bulletPlasma.image.Height / 2f;
            this.bulletPlasma.colRect.X = -this.bulletPlasma.image.Width / 2;
            this.bulletPlasma.colRect.Y = -this.bulletPlasma.image.Height / 2;
            this.bulletPlasma.colRect.Height = this.bulletPlasma.image.Height;
            this.bulletPlasma.colRect.Width = this.bulletPlasma.image.Width;
            this.bulletPlasma.blend = GameActivity.BlendState_Add;
            this.bulletPlasma.pos.X = 0.0f;
            this.bulletPlasma.pos.Y = -( this.player1Texture[2].Height / 2f + this.bulletPlasma.image.Height / 2f );
            this.bulletPlasma.damageLevelFactor = 1f;
            // bulletPlasma2 copies the base, then sets X -20, damage 700 and damageLevelFactor
            // 0.8, and sets pos.Y with the same formula the base used.
            this.bulletPlasma2 = new CBulletType( this.bulletPlasma );
            this.bulletPlasma2.damage = 700f;
            this.bulletPlasma2.pos.X = -20f;
            this.bulletPlasma2.pos.Y = -( this.player1Texture[2].Height / 2f + this.bulletPlasma.image.Height / 2f );
            this.bulletPlasma2.damageLevelFactor = 0.8f;
            // bulletPlasma3 copies bulletPlasma2, so it starts from damage 700 and factor 0.8,
            // then moves to X +20 and holds bulletPlasma2 in its bulletList.
            this.bulletPlasma3 = new CBulletType( this.bulletPlasma2 );
            this.bulletPlasma3.pos.X = 20f;
            this.bulletPlasma3.bulletList.Add( this.bulletPlasma2 );
            // bulletPlasma4 and bulletPlasma5 tilt by -20 and +20 degrees, so each runs getSinCos
            // again after changing rotation. Example: -20 degrees gives -PiOver2 - 0.349, about
            // -1.920 radians. bulletPlasma5 is copied from bulletPlasma4 and then overrides X to
            // +40 and the angle to +20 degrees.
            this.bulletPlasma4 = new CBulletType( this.bulletPlasma2 );
            this.bulletPlasma4.pos.X = -40f;
            this.bulletPlasma4.flyRotation = this.bulletPlasma4.rotation = MathHelper.ToRadians( -20f );
            MathHelperExtensions.getSinCos( -MathHelper.PiOver2 + this.bulletPlasma4.rotation, this.bulletPlasma4.moveSpeed, out this.bulletPlasma4.velocity );
            this.bulletPlasma5 = new CBulletType( this.bulletPlasma4 );
            this.bulletPlasma5.pos.X = 40f;
            this.bulletPlasma5.flyRotation = this.bulletPlasma5.rotation = MathHelper.ToRadians( 20f );
            MathHelperExtensions.getSinCos( -MathHelper.PiOver2 + this.bulletPlasma5.rotation, this.bulletPlasma5.moveSpeed, out this.bulletPlasma5.velocity );
            // bulletPlasma5's list holds bulletPlasma2, 3 and 4, so from it shots at X -40, -20,
            // +20 and +40 are reachable, the outer two angled.
            this.bulletPlasma5.bulletList.Add( this.bulletPlasma2 );
            this.bulletPlasma5.bulletList.Add( this.bulletPlasma3 );
            this.bulletPlasma5.bulletList.Add( this.bulletPlasma4 );
            // The smart-bomb types are copies of the base plasma and gun with damage raised to
            // 4000 and 3000.
            this.bulletPlasmaSmart = new CBulletType( this.bulletPlasma );
            this.bulletPlasmaSmart.damage = 4000f;
            this.bulletGunSmart = new CBulletType( this.bulletGun );
            this.bulletGunSmart.damage = 3000f;
            // The three sonic levels share shootSpeed 0.7, damage 600, moveSpeed 500 and
            // doNotDestroy, differing only in image, glow and glow origin. They use the standard
            // BlendState.AlphaBlend, where laser and plasma use GameActivity.BlendState_Add.
            this.bulletSonic1 = new CBulletType();
            this.bulletSonic1.shootSpeed = 0.7f;
            this.bulletSonic1.sound = this.sonicShot;
            this.bulletSonic1.glow = this.sonic1GlowTexture;
            this.bulletSonic1.glowOrigin = this.sonic1GlowOrigin;
            this.bulletSonic1.damage = 600f;
            this.bulletSonic1.type = EITEM.SONIC;
            this.bulletSonic1.moveSpeed = 500f;
            this.bulletSonic1.doNotDestroy = true;
            MathHelperExtensions.getSinCos( -MathHelper.PiOver2 + this.bulletSonic1.rotation, this.bulletSonic1.moveSpeed, out this.bulletSonic1.velocity );
            this.bulletSonic1.image = Content.Load<Texture2D>( "gfx/bullets/sonic/1" );
            this.bulletSonic1.origin.X = this.bulletSonic1.image.Width / 2f;
            this.bulletSonic1.origin.Y = this.bulletSonic1.image.Height / 2f;
            this.bulletSonic1.colRect.X = -this.bulletSonic1.image.Width / 2;
            this.bulletSonic1.colRect.Y = -this.bulletSonic1.image.Height / 2;
            this.bulletSonic1.colRect.Height = this.bulletSonic1.image.Height;
            this.bulletSonic1.colRect.Width = this.bulletSonic1.image.Width;
            this.bulletSonic1.pos.X = 0.0f;
            this.bulletSonic1.pos.Y = -( this.player1Texture[2].Height / 2f + this.bulletSonic1.image.Height / 2f );
            this.bulletSonic1.blend = BlendState.AlphaBlend;
            this.bulletSonic2 = new CBulletType();
            this.bulletSonic2.shootSpeed = 0.7f;
            this.bulletSonic2.sound = this.sonicShot;
            this.bulletSonic2.glow = this.sonic2GlowTexture;
            this.bulletSonic2.glowOrigin = this.sonic2GlowOrigin;
            this.bulletSonic2.damage = 600f;
            this.bulletSonic2.type = EITEM.SONIC;
            this.bulletSonic2.moveSpeed = 500f;
            this.bulletSonic2.doNotDestroy = true;
            MathHelperExtensions.getSinCos( -MathHelper.PiOver2 + this.bulletSonic2.rotation, this.bulletSonic2.moveSpeed, out this.bulletSonic2.velocity );
            this.bulletSonic2.image = Content.Load<Texture2D>( "gfx/bullets/sonic/2" );
            this.bulletSonic2.origin.X = this.bulletSonic2.image.Width / 2f;
            this.bulletSonic2.origin.Y = this.bulletSonic2.image.Height / 2f;
            this.bulletSonic2.colRect.X = -this.bulletSonic2.image.Width / 2;
            this.bulletSonic2.colRect.Y = -this.bulletSonic2.image.Height / 2;
            this.bulletSonic2.colRect.Height = this.bulletSonic2.image.Height;
            this.bulletSonic2.colRect.Width = this.bulletSonic2.image.Width;
            this.bulletSonic2.pos.X = 0.0f;
            this.bulletSonic2.pos.Y = -( this.player1Texture[2].Height / 2f + this.bulletSonic2.image.Height / 2f );
            this.bulletSonic2.blend = BlendState.AlphaBlend;
            this.bulletSonic3 = new CBulletType();
            this.bulletSonic3.shootSpeed = 0.7f;
            this.bulletSonic3.sound = this.sonicShot;
            this.bulletSonic3.glow = this.sonic3GlowTexture;
            this.bulletSonic3.glowOrigin = this.sonic3GlowOrigin;
            this.bulletSonic3.damage = 600f;
            this.bulletSonic3.type = EITEM.SONIC;
            this.bulletSonic3.moveSpeed = 500f;
            this.bulletSonic3.doNotDestroy = true;
            MathHelperExtensions.getSinCos( -MathHelper.PiOver2 + this.bulletSonic3.rotation, this.bulletSonic3.moveSpeed, out this.bulletSonic3.velocity );
            this.bulletSonic3.image = Content.Load<Texture2D>( "gfx/bullets/sonic/3" );
            this.bulletSonic3.origin.X = this.bulletSonic3.image.Width / 2f;
            this.bulletSonic3.origin.Y = this.bulletSonic3.image.Height / 2f;
            this.bulletSonic3.colRect.X = -this.bulletSonic3.image.Width / 2;
            this.bulletSonic3.colRect.Y = -this.bulletSonic3.image.Height / 2;
            this.bulletSonic3.colRect.Height = this.bulletSonic3.image.Height;
            this.bulletSonic3.colRect.Width = this.bulletSonic3.image.Width;
            this.bulletSonic3.pos.X = 0.0f;
            this.bulletSonic3.pos.Y = -( this.player1Texture[2].Height / 2f + this.bulletSonic3.image.Height / 2f );
            this.bulletSonic3.blend = BlendState.AlphaBlend;
            // The rocket is homing, moves at 1000 with rotationsSpeed 5, has a tail and reuses
            // gunShot as its sound; its image comes from the player folder rather than
            // gfx/bullets.
            this.bulletRocket = new CBulletType();
            this.bulletRocket.shootSpeed = 1f;
            this.bulletRocket.sound = this.gunShot;
            this.bulletRocket.hasTail = true;
            this.bulletRocket.damage = 1000f;
            this.bulletRocket.type = EITEM.ROCKET;
            this.bulletRocket.homing = true;
            this.bulletRocket.moveSpeed = 1000f;
            MathHelperExtensions.getSinCos( -MathHelper.PiOver2 + this.bulletRocket.rotation, this.bulletRocket.moveSpeed, out this.bulletRocket.velocity );
            this.bulletRocket.rotationsSpeed = 5f;
            this.bulletRocket.image = Content.Load<Texture2D>( "gfx/player/rocket/1" );
            this.bulletRocket.origin.X = this.bulletRocket.image.Width / 2f;
            this.bulletRocket.origin.Y = this.bulletRocket.image.Height / 2f;
            this.bulletRocket.colRect.X = -this.bulletRocket.image.Width / 2;
            this.bulletRocket.colRect.Y = -this.bulletRocket.image.Height / 2;
            this.bulletRocket.colRect.Height = this.bulletRocket.image.Height;
            this.bulletRocket.colRect.Width = this.bulletRocket.image.Width;
            this.bulletRocket.pos.X = 0.0f;
            this.bulletRocket.pos.Y = -( this.player1Texture[2].Height / 2f + this.bulletRocket.image.Height / 2f );
            // shieldOrigin is the centre of the shield texture, computed once here.
            this.shieldTexture = Content.Load<Texture2D>( "gfx/shield" );
            this.shieldOrigin = new Vector2( this.shieldTexture.Width / 2f, this.shieldTexture.Height / 2f );
            this.healthDotTexture = Content.Load<Texture2D>( "gfx/healthDot" );
            // Health and life start points are fixed X values with Y offsets from the safe-area
            // top. Example with tileSafeArea.Y 48: healthStart (700, 78), lifeStart (700, 58),
            // healthStart1 (650, 88), lifeStart1 (650, 68) and healthStart2 (1150, 88).
            this.healthStart = new Vector2( 700, this.mainGame.tileSafeArea.Y + 30 );
            this.lifeStart = new Vector2( 700, this.mainGame.tileSafeArea.Y + 10 );
            this.healthStart1 = new Vector2( 650, this.mainGame.tileSafeArea.Y + 40 );
            this.lifeStart1 = new Vector2( 650, this.mainGame.tileSafeArea.Y + 20 );
            this.healthStart2 = new Vector2( 1150, this.mainGame.tileSafeArea.Y + 40 );
            // One trail animation is created and passed to both CPlayer constructors.
            this.trailAnim = new CAnimObject( this.mainGame );
            this.trailAnim.init( "gfx/player/trail", 50, -1 );
            // Both players start with bulletGun as their weapon type and get three smart bombs
            // through addSmartBomb(3); the last constructor argument is null for both.
            this.player1 = new CPlayer( this.mainGame, this.player1Texture, this.trailAnim, this.bulletGun, null );
            this.player1.addSmartBomb( 3 );
            // Both X values are written again below, so player 1 ends at 800 - levelXOffset
            // on both pos.X and endPos.X.
            this.player1.endPos.X = this.player1.pos.X = 1024 - this.levelXOffset;
            // The ship starts 1000 below the bottom of the safe area (Y + Height), and its endPos
            // is two frame heights above that bottom. Example: tileSafeArea.Y 48, Height 1440 and
            // a 120-pixel frame give pos.Y 2488 and endPos.Y 1248.
            this.player1.pos.Y = this.mainGame.tileSafeArea.Height + this.mainGame.tileSafeArea.Y + 1000;
            this.player1.endPos.Y = this.mainGame.tileSafeArea.Height + this.mainGame.tileSafeArea.Y - this.player1.image[2].Height * 2;
            this.player1.endPos.X = this.player1.pos.X = 800 - this.levelXOffset;
            this.player2 = new CPlayer( this.mainGame, this.player2Texture, this.trailAnim, this.bulletGun, null );
            // player2 is given player number 2 here; player1 keeps whatever number CPlayer assigns
            // on construction.
            this.player2.player = 2;
            // player2's lifes are added into player1's, so player1 holds the combined count.
            // Example: if each CPlayer starts with 3, player1 ends with 6 while player2 still
            // holds 3.
            this.player1.lifes += this.player2.lifes;
            this.player2.addSmartBomb( 3 );
            // player2 starts at 1348 - levelXOffset, 548 to the right of player1's final 800 -
            // levelXOffset, and follows the same Y rules as player1.
            this.player2.endPos.X = this.player2.pos.X = 1348 - this.levelXOffset;
            this.player2.pos.Y = this.mainGame.tileSafeArea.Height + this.mainGame.tileSafeArea.Y + 1000;
            this.player2.endPos.Y = this.mainGame.tileSafeArea.Height + this.mainGame.tileSafeArea.Y - this.player2.image[2].Height * 2;
            // Only player2's score and smart-bomb positions are set here: the score at X 1800, 30
            // below the top-left HUD piece's Y, and the bombs 210 right and 100 below
            // hudBombPosition. Example: with tileSafeArea.Y 48, smartBombsPos is (1818, 1286).
            this.player2.scorePos.X = 1800;
            this.player2.scorePos.Y = this.hudTopLeftPosition.Y + 30f;
            this.player2.smartBombsPos.X = this.hudBombPosition.X + 210f;
            this.player2.smartBombsPos.Y = this.hudBombPosition.Y + 100f;
            // The level label sits 25 right and 45 below the bottom-left HUD piece, for example
            // (15, 1410) with tileSafeArea.Y 48.
            this.levelStringPos = new Vector2( this.hudBottomLeftPosition.X + 25f, this.hudBottomLeftPosition.Y + 45f );
            // One companion animation is initialised and passed to both CCompanion constructors,
            // together with bulletGunCompanion.
            CAnimObject companionAnim = new CAnimObject( this.mainGame );
            companionAnim.init( "gfx/player/companion", 10, -1 );
            this.companion1 = new CCompanion( this.mainGame, companionAnim, this.bulletGunCompanion );
            this.companion2 = new CCompanion( this.mainGame, companionAnim, this.bulletGunCompanion );
            // dispose runs only after both constructors have received the animation, and its
            // return value replaces the local reference.
            companionAnim = companionAnim.dispose();
            // Particle textures and the hit-shield animation are loaded once here; the hit-shield
            // animation is initialised with 10 and 1.
            this.particleTexture = Content.Load<Texture2D>( "gfx/particle/glow1" );
            this.particleTextureGlow2 = Content.Load<Texture2D>( "gfx/particle/glow2" );
            this.particleTextureGlow3 = Content.Load<Texture2D>( "gfx/particle/glow3" );
            this.particleSmokeTexture = Content.Load<Texture2D>( "gfx/particle/smoke" );
            this.particleImpact1Texture = Content.Load<Texture2D>( "gfx/particle/impact1" );
            this.particleBlastWaveTexture = Content.Load<Texture2D>( "gfx/particle/blastwave" );
            this.particleHitShieldAnim = new CAnimObject( this.mainGame );
            this.particleHitShieldAnim.init( "gfx/particle/hitShield", 10, 1 );
            // The player bullet pool holds CGameLoopScreen.bulletArraySize entries, all created up
            // front and marked isThere false; bulletRoundArray further down uses the same size.
            this.bulletArray = new CBullet[CGameLoopScreen.bulletArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.bulletArraySize; ++index) {
                this.bulletArray[index] = new CBullet( this.mainGame );
                this.bulletArray[index].isThere = false;
            }
            // Each animated enemy type follows one pattern: a template CAnimObject initialised
            // from its gfx folder, then a pool whose entries each get a bulletType, an anim built
            // from the template and isThere false. Pool sizes come from the static ...ArraySize
            // constants.
            this.enemy1Anim = new CAnimObject( this.mainGame );
            this.enemy1Anim.init( "gfx/enemy1", 5, -1 );
            this.enemy1Array = new CEnemy1[CGameLoopScreen.enemy1ArraySize];
            // The enemy bullet types are created here, before the pools below store them as
            // bulletType, and are configured only near the end of this method. That later setup
            // assigns fields and calls copy on these same instances instead of assigning new
            // objects. Assigning a new CBulletType to one of these fields after the pools exist
            // would leave the pooled enemies with the earlier one.
            this.bulletGunEnemy1 = new CBulletType();
            this.bulletGunEnemy3 = new CBulletType();
            this.bulletGunEnemy5 = new CBulletType();
            this.bulletGunEnemy13 = new CBulletType();
            this.bulletGunBoss1 = new CBulletType();
            this.bulletGunBoss2_1 = new CBulletType();
            this.bulletGunBoss2_2 = new CBulletType();
            this.bulletGunBoss2_3 = new CBulletType();
            this.bulletGunBoss3 = new CBulletType();
            this.bulletGunBoss3_1 = new CBulletType();
            this.bulletGunTower2 = new CBulletType();
            this.bulletGunTower5 = new CBulletType();
            this.bulletGunTower7 = new CBulletType();
            this.bulletGunTower8 = new CBulletType();
            this.bulletGunEnemyFast = new CBulletType();
            this.bulletGunEnemyFaster = new CBulletType();
            // enemy1, enemy4, enemy6, enemy8, enemy9, enemy10, enemy12 and enemy14 all take
            // bulletGunEnemy1, as do towers 1, 3, 4, 6 and 9.
            for (Int32 index = 0; index < CGameLoopScreen.enemy1ArraySize; ++index) {
                this.enemy1Array[index] = new CEnemy1( this.mainGame );
                this.enemy1Array[index].bulletType = this.bulletGunEnemy1;
                // new is called for every index, so no two pooled enemies hold the same
                // CAnimObject, though each is built from the one template.
                this.enemy1Array[index].anim = new CAnimObject( this.enemy1Anim, this.mainGame );
                this.enemy1Array[index].isThere = false;
            }
            this.enemy2Anim = new CAnimObject( this.mainGame );
            this.enemy2Anim.init( "gfx/enemy2", 5, -1 );
            this.enemy2Array = new CEnemy2[CGameLoopScreen.enemy2ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemy2ArraySize; ++index) {
                this.enemy2Array[index] = new CEnemy2( this.mainGame );
                // enemy2 uses bulletGunEnemyFaster, configured later as a bulletGunEnemy1 copy
                // with shootSpeed 0.1, moveSpeed 600 and rotation 0.
                this.enemy2Array[index].bulletType = this.bulletGunEnemyFaster;
                this.enemy2Array[index].anim = new CAnimObject( this.enemy2Anim, this.mainGame );
                this.enemy2Array[index].isThere = false;
            }
            this.enemy3Anim = new CAnimObject( this.mainGame );
            this.enemy3Anim.init( "gfx/enemy3", 5, -1 );
            this.enemy3Array = new CEnemy3[CGameLoopScreen.enemy3ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemy3ArraySize; ++index) {
                this.enemy3Array[index] = new CEnemy3( this.mainGame );
                // enemy3 has its own bulletGunEnemy3, later a bulletGunEnemy1 copy with moveSpeed
                // 300.
                this.enemy3Array[index].bulletType = this.bulletGunEnemy3;
                this.enemy3Array[index].anim = new CAnimObject( this.enemy3Anim, this.mainGame );
                this.enemy3Array[index].isThere = false;
            }
            this.enemy4Anim = new CAnimObject( this.mainGame );
            this.enemy4Anim.init( "gfx/enemy4", 5, -1 );
            this.enemy4Array = new CEnemy4[CGameLoopScreen.enemy4ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemy4ArraySize; ++index) {
                this.enemy4Array[index] = new CEnemy4( this.mainGame );
                this.enemy4Array[index].bulletType = this.bulletGunEnemy1;
                this.enemy4Array[index].anim = new CAnimObject( this.enemy4Anim, this.mainGame );
                this.enemy4Array[index].isThere = false;
            }
            this.enemy5Anim = new CAnimObject( this.mainGame );
            this.enemy5Anim.init( "gfx/enemy5", 5, -1 );
            this.enemy5Array = new CEnemy5[CGameLoopScreen.enemy5ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemy5ArraySize; ++index) {
                this.enemy5Array[index] = new CEnemy5( this.mainGame );
                // enemy5 uses bulletGunEnemy5, later a bulletGunEnemy1 copy with shootSpeed 1,
                // moveSpeed 1500 and rotation 0.
                this.enemy5Array[index].bulletType = this.bulletGunEnemy5;
                this.enemy5Array[index].anim = new CAnimObject( this.enemy5Anim, this.mainGame );
                this.enemy5Array[index].isThere = false;
            }
            this.enemy6Anim = new CAnimObject( this.mainGame );
            this.enemy6Anim.init( "gfx/enemy6", 5, -1 );
            this.enemy6Array = new CEnemy6[CGameLoopScreen.enemy6ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemy6ArraySize; ++index) {
                this.enemy6Array[index] = new CEnemy6( this.mainGame );
                this.enemy6Array[index].bulletType = this.bulletGunEnemy1;
                this.enemy6Array[index].anim = new CAnimObject( this.enemy6Anim, this.mainGame );
                this.enemy6Array[index].isThere = false;
            }
            this.enemy7Anim = new CAnimObject( this.mainGame );
            this.enemy7Anim.init( "gfx/enemy7", 5, -1 );
            this.enemy7Array = new CEnemy7[CGameLoopScreen.enemy7ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemy7ArraySize; ++index) {
                this.enemy7Array[index] = new CEnemy7( this.mainGame );
                // enemy7 and enemy11 use bulletGunEnemyFast, which is later copied from
                // bulletGunTower7, not from bulletGunEnemy1.
                this.enemy7Array[index].bulletType = this.bulletGunEnemyFast;
                this.enemy7Array[index].anim = new CAnimObject( this.enemy7Anim, this.mainGame );
                this.enemy7Array[index].isThere = false;
            }
            this.enemy8Anim = new CAnimObject( this.mainGame );
            this.enemy8Anim.init( "gfx/enemy8", 5, -1 );
            this.enemy8Array = new CEnemy8[CGameLoopScreen.enemy8ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemy8ArraySize; ++index) {
                this.enemy8Array[index] = new CEnemy8( this.mainGame );
                this.enemy8Array[index].bulletType = this.bulletGunEnemy1;
                this.enemy8Array[index].anim = new CAnimObject( this.enemy8Anim, this.mainGame );
                this.enemy8Array[index].isThere = false;
            }
            this.enemy9Anim = new CAnimObject( this.mainGame );
            this.enemy9Anim.init( "gfx/enemy9", 5, -1 );
            this.enemy9Array = new CEnemy9[CGameLoopScreen.enemy9ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemy9ArraySize; ++index) {
                this.enemy9Array[index] = new CEnemy9( this.mainGame );
                this.enemy9Array[index].bulletType = this.bulletGunEnemy1;
                this.enemy9Array[index].anim = new CAnimObject( this.enemy9Anim, this.mainGame );
                this.enemy9Array[index].isThere = false;
            }
            this.enemy10Anim = new CAnimObject( this.mainGame );
            this.enemy10Anim.init( "gfx/enemy10", 5, -1 );
            this.enemy10Array = new CEnemy10[CGameLoopScreen.enemy10ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemy10ArraySize; ++index) {
                this.enemy10Array[index] = new CEnemy10( this.mainGame );
                this.enemy10Array[index].bulletType = this.bulletGunEnemy1;
                this.enemy10Array[index].anim = new CAnimObject( this.enemy10Anim, this.mainGame );
                this.enemy10Array[index].isThere = false;
            }
            this.enemy11Anim = new CAnimObject( this.mainGame );
            this.enemy11Anim.init( "gfx/enemy11", 5, -1 );
            this.enemy11Array = new CEnemy11[CGameLoopScreen.enemy11ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemy11ArraySize; ++index) {
                this.enemy11Array[index] = new CEnemy11( this.mainGame );
                this.enemy11Array[index].bulletType = this.bulletGunEnemyFast;
                this.enemy11Array[index].anim = new CAnimObject( this.enemy11Anim, this.mainGame );
                this.enemy11Array[index].isThere = false;
            }
            this.enemy12Anim = new CAnimObject( this.mainGame );
            this.enemy12Anim.init( "gfx/enemy12", 5, -1 );
            this.enemy12Array = new CEnemy12[CGameLoopScreen.enemy12ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemy12ArraySize; ++index) {
                this.enemy12Array[index] = new CEnemy12( this.mainGame );
                this.enemy12Array[index].bulletType = this.bulletGunEnemy1;
                this.enemy12Array[index].anim = new CAnimObject( this.enemy12Anim, this.mainGame );
                this.enemy12Array[index].isThere = false;
            }
            this.enemy13Anim = new CAnimObject( this.mainGame );
            this.enemy13Anim.init( "gfx/enemy13", 5, -1 );
            this.enemy13Array = new CEnemy13[CGameLoopScreen.enemy13ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemy13ArraySize; ++index) {
                this.enemy13Array[index] = new CEnemy13( this.mainGame );
                // enemy13 uses bulletGunEnemy13, the only enemy bullet here with damageAll set, at
                // damage 50.
                this.enemy13Array[index].bulletType = this.bulletGunEnemy13;
                this.enemy13Array[index].anim = new CAnimObject( this.enemy13Anim, this.mainGame );
                this.enemy13Array[index].isThere = false;
            }
            // enemy14 has no animation template; its head, body and bodyEnd textures go into one
            // array, and its pool entries get no anim.
            this.enemy14Texture = new Texture2D[3];
            this.enemy14Texture[0] = Content.Load<Texture2D>( "gfx/enemy14/head" );
            this.enemy14Texture[1] = Content.Load<Texture2D>( "gfx/enemy14/body" );
            this.enemy14Texture[2] = Content.Load<Texture2D>( "gfx/enemy14/bodyEnd" );
            this.enemy14Array = new CEnemy14[CGameLoopScreen.enemy14ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemy14ArraySize; ++index) {
                this.enemy14Array[index] = new CEnemy14( this.mainGame );
                this.enemy14Array[index].bulletType = this.bulletGunEnemy1;
                this.enemy14Array[index].isThere = false;
            }
            // Boss, tower and block pools get no anim; their images are loaded into separate
            // texture fields around each pool.
            this.enemyBoss1Array = new CEnemyBoss1[CGameLoopScreen.enemyBoss1ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemyBoss1ArraySize; ++index) {
                this.enemyBoss1Array[index] = new CEnemyBoss1( this.mainGame );
                this.enemyBoss1Array[index].bulletType = this.bulletGunBoss1;
                this.enemyBoss1Array[index].isThere = false;
            }
            this.enemyBoss2Array = new CEnemyBoss2[CGameLoopScreen.enemyBoss2ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemyBoss2ArraySize; ++index) {
                this.enemyBoss2Array[index] = new CEnemyBoss2( this.mainGame );
                // boss2 and boss2b both fire bulletGunBoss2_1.
                this.enemyBoss2Array[index].bulletType = this.bulletGunBoss2_1;
                this.enemyBoss2Array[index].isThere = false;
            }
            this.enemyBoss2bArray = new CEnemyBoss2b[CGameLoopScreen.enemyBoss2bArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemyBoss2bArraySize; ++index) {
                this.enemyBoss2bArray[index] = new CEnemyBoss2b( this.mainGame );
                this.enemyBoss2bArray[index].bulletType = this.bulletGunBoss2_1;
                this.enemyBoss2bArray[index].isThere = false;
            }
            this.enemyBoss3Array = new CEnemyBoss3[CGameLoopScreen.enemyBoss3ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemyBoss3ArraySize; ++index) {
                this.enemyBoss3Array[index] = new CEnemyBoss3( this.mainGame );
                this.enemyBoss3Array[index].bulletType = this.bulletGunBoss3_1;
                // Each boss3 entry holds two bullet types: bulletGunBoss3_1 as bulletType and
                // bulletGunBoss3 as bulletHeartType.
                this.enemyBoss3Array[index].bulletHeartType = this.bulletGunBoss3;
                this.enemyBoss3Array[index].isThere = false;
            }
            // boss1's four textures fill indices 0 to 3 in file order.
            this.boss1Texture = new Texture2D[4];
            this.boss1Texture[0] = Content.Load<Texture2D>( "gfx/boss1/1" );
            this.boss1Texture[1] = Content.Load<Texture2D>( "gfx/boss1/2" );
            this.boss1Texture[2] = Content.Load<Texture2D>( "gfx/boss1/3" );
            this.boss1Texture[3] = Content.Load<Texture2D>( "gfx/boss1/4" );
            // boss2Texture holds three head, body and bodyEnd sets: indices 0 to 2 from folder 1,
            // 3 to 5 from folder 2 and 6 to 8 from folder 3. The back-side textures go into the
            // separate three-entry boss2bTexture.
            this.boss2Texture = new Texture2D[9];
            this.boss2Texture[0] = Content.Load<Texture2D>( "gfx/boss2/1/head" );
            this.boss2Texture[1] = Content.Load<Texture2D>( "gfx/boss2/1/body" );
            this.boss2Texture[2] = Content.Load<Texture2D>( "gfx/boss2/1/bodyEnd" );
            // Each boss2 bounding box gets four points through setPos with an index and two
            // coordinates, listed in order round an axis-aligned rectangle. The head spans 185 to
            // 538 by 0 to 598 (353 by 598), the body 86 to 443 by 0 to 434, and the body end 84 to
            // 330 by 43 to 419.
            this.boss2BoundingBoxHead.setPos( 0, 185f, 0.0f );
            this.boss2BoundingBoxHead.setPos( 1, 538f, 0.0f );
            this.boss2BoundingBoxHead.setPos( 2, 538f, 598f );
            this.boss2BoundingBoxHead.setPos( 3, 185f, 598f );
            this.boss2BoundingBoxBody.setPos( 0, 86f, 0.0f );
            this.boss2BoundingBoxBody.setPos( 1, 443f, 0.0f );
            this.boss2BoundingBoxBody.setPos( 2, 443f, 434f );
            this.boss2BoundingBoxBody.setPos( 3, 86f, 434f );
            this.boss2BoundingBoxBodyEnd.setPos( 0, 84f, 43f );
            this.boss2BoundingBoxBodyEnd.setPos( 1, 330f, 43f );
            this.boss2BoundingBoxBodyEnd.setPos( 2, 330f, 419f );
            this.boss2BoundingBoxBodyEnd.setPos( 3, 84f, 419f );
            this.boss2Texture[3] = Content.Load<Texture2D>( "gfx/boss2/2/head" );
            this.boss2Texture[4] = Content.Load<Texture2D>( "gfx/boss2/2/body" );
            this.boss2Texture[5] = Content.Load<Texture2D>( "gfx/boss2/2/bodyEnd" );
            this.boss2Texture[6] = Content.Load<Texture2D>( "gfx/boss2/3/head" );
            this.boss2Texture[7] = Content.Load<Texture2D>( "gfx/boss2/3/body" );
            this.boss2Texture[8] = Content.Load<Texture2D>( "gfx/boss2/3/bodyEnd" );
            this.boss2bTexture = new Texture2D[3];
            this.boss2bTexture[0] = Content.Load<Texture2D>( "gfx/boss2back/head" );
            this.boss2bTexture[1] = Content.Load<Texture2D>( "gfx/boss2back/body" );
            this.boss2bTexture[2] = Content.Load<Texture2D>( "gfx/boss2back/bodyEnd" );
            // boss3Texture's thirteen slots are filled out of file order: 0 bottom, left pieces at
            // odd indices 1, 3, 5 and right pieces at even indices 2, 4, 6, 7 top, then the
            // d-suffixed files with left at 8 and 10, right at 9 and 11, and top at 12. Any
            // reordering has to keep these indices.
            this.boss3Texture = new Texture2D[13];
            this.boss3Texture[0] = Content.Load<Texture2D>( "gfx/boss3/bottom" );
            this.boss3Texture[1] = Content.Load<Texture2D>( "gfx/boss3/left1" );
            this.boss3Texture[3] = Content.Load<Texture2D>( "gfx/boss3/left2" );
            this.boss3Texture[5] = Content.Load<Texture2D>( "gfx/boss3/left3" );
            this.boss3Texture[2] = Content.Load<Texture2D>( "gfx/boss3/right1" );
            this.boss3Texture[4] = Content.Load<Texture2D>( "gfx/boss3/right2" );
            this.boss3Texture[6] = Content.Load<Texture2D>( "gfx/boss3/right3" );
            this.boss3Texture[7] = Content.Load<Texture2D>( "gfx/boss3/top" );
            this.boss3Texture[8] = Content.Load<Texture2D>( "gfx/boss3/left1d" );
            this.boss3Texture[10] = Content.Load<Texture2D>( "gfx/boss3/left2d" );
            this.boss3Texture[12] = Content.Load<Texture2D>( "gfx/boss3/topd" );
            this.boss3Texture[9] = Content.Load<Texture2D>( "gfx/boss3/right1d" );
            this.boss3Texture[11] = Content.Load<Texture2D>( "gfx/boss3/right2d" );
            // Most towers load a cannon and stand texture pair before their pool; towers 3 and 5
            // load no cannon texture, tower 9 a single texture, and towers 2, 3 and 5 also a
            // dead-stand image, which tower 5's file names standDeath.
            this.tower1Texture = Content.Load<Texture2D>( "gfx/tower1/canon" );
            this.tower1StandTexture = Content.Load<Texture2D>( "gfx/tower1/stand" );
            this.enemyTower1Array = new CEnemyTower1[CGameLoopScreen.enemyTower1ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemyTower1ArraySize; ++index) {
                this.enemyTower1Array[index] = new CEnemyTower1( this.mainGame );
                this.enemyTower1Array[index].bulletType = this.bulletGunEnemy1;
                this.enemyTower1Array[index].isThere = false;
            }
            this.tower2Texture = Content.Load<Texture2D>( "gfx/tower2/canon" );
            this.tower2StandTexture = Content.Load<Texture2D>( "gfx/tower2/stand" );
            this.tower2StandDeadTexture = Content.Load<Texture2D>( "gfx/tower2/standDead" );
            this.enemyTower2Array = new CEnemyTower2[CGameLoopScreen.enemyTower2ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemyTower2ArraySize; ++index) {
                this.enemyTower2Array[index] = new CEnemyTower2( this.mainGame );
                // tower2, tower5, tower7 and tower8 have their own bullet types; the other towers
                // use bulletGunEnemy1.
                this.enemyTower2Array[index].bulletType = this.bulletGunTower2;
                this.enemyTower2Array[index].isThere = false;
            }
            this.tower3StandTexture = Content.Load<Texture2D>( "gfx/tower3/stand" );
            this.tower3StandDeadTexture = Content.Load<Texture2D>( "gfx/tower3/standDead" );
            // tower3BulletRotationsOffset stores 63 degrees in radians, about 1.0996.
            this.tower3BulletRotationsOffset = MathHelper.ToRadians( 63f );
            this.enemyTower3Array = new CEnemyTower3[CGameLoopScreen.enemyTower3ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemyTower3ArraySize; ++index) {
                this.enemyTower3Array[index] = new CEnemyTower3( this.mainGame );
                this.enemyTower3Array[index].bulletType = this.bulletGunEnemy1;
                this.enemyTower3Array[index].isThere = false;
            }
            this.tower4Texture = Content.Load<Texture2D>( "gfx/tower4/canon" );
            this.tower4StandTexture = Content.Load<Texture2D>( "gfx/tower4/stand" );
            this.enemyTower4Array = new CEnemyTower4[CGameLoopScreen.enemyTower4ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemyTower4ArraySize; ++index) {
                this.enemyTower4Array[index] = new CEnemyTower4( this.mainGame );
                this.enemyTower4Array[index].bulletType = this.bulletGunEnemy1;
                this.enemyTower4Array[index].isThere = false;
            }
            this.tower5StandTexture = Content.Load<Texture2D>( "gfx/tower5/stand" );
            this.tower5StandDeadTexture = Content.Load<Texture2D>( "gfx/tower5/standDeath" );
            this.enemyTower5Array = new CEnemyTower5[CGameLoopScreen.enemyTower5ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemyTower5ArraySize; ++index) {
                this.enemyTower5Array[index] = new CEnemyTower5( this.mainGame );
                this.enemyTower5Array[index].bulletType = this.bulletGunTower5;
                this.enemyTower5Array[index].isThere = false;
            }
            this.tower6Texture = Content.Load<Texture2D>( "gfx/tower6/canon" );
            this.tower6StandTexture = Content.Load<Texture2D>( "gfx/tower6/stand" );
            this.enemyTower6Array = new CEnemyTower6[CGameLoopScreen.enemyTower6ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemyTower6ArraySize; ++index) {
                this.enemyTower6Array[index] = new CEnemyTower6( this.mainGame );
                this.enemyTower6Array[index].bulletType = this.bulletGunEnemy1;
                this.enemyTower6Array[index].isThere = false;
            }
            this.tower7Texture = Content.Load<Texture2D>( "gfx/tower7/canon" );
            this.tower7StandTexture = Content.Load<Texture2D>( "gfx/tower7/stand" );
            this.enemyTower7Array = new CEnemyTower7[CGameLoopScreen.enemyTower7ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemyTower7ArraySize; ++index) {
                this.enemyTower7Array[index] = new CEnemyTower7( this.mainGame );
                this.enemyTower7Array[index].bulletType = this.bulletGunTower7;
                this.enemyTower7Array[index].isThere = false;
            }
            this.tower8Texture = Content.Load<Texture2D>( "gfx/tower8/canon" );
            this.tower8StandTexture = Content.Load<Texture2D>( "gfx/tower8/stand" );
            this.enemyTower8Array = new CEnemyTower8[CGameLoopScreen.enemyTower8ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemyTower8ArraySize; ++index) {
                this.enemyTower8Array[index] = new CEnemyTower8( this.mainGame );
                this.enemyTower8Array[index].bulletType = this.bulletGunTower8;
                this.enemyTower8Array[index].isThere = false;
            }
            this.tower9Texture = Content.Load<Texture2D>( "gfx/tower9/1" );
            this.enemyTower9Array = new CEnemyTower9[CGameLoopScreen.enemyTower9ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.enemyTower9ArraySize; ++index) {
                this.enemyTower9Array[index] = new CEnemyTower9( this.mainGame );
                this.enemyTower9Array[index].bulletType = this.bulletGunEnemy1;
                this.enemyTower9Array[index].isThere = false;
            }
            // Block pools follow the same pattern without bullet types. Blocks 1 to 9 each load
            // one texture, three asteroid, three organics and three lava, while block10 gets a
            // pool but no texture in this method.
            this.block1Texture = Content.Load<Texture2D>( "gfx/blockAsteroid1" );
            this.block1Array = new CBlock1[CGameLoopScreen.block1ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.block1ArraySize; ++index) {
                this.block1Array[index] = new CBlock1( this.mainGame );
                this.block1Array[index].isThere = false;
            }
            this.block2Texture = Content.Load<Texture2D>( "gfx/blockAsteroid2" );
            this.block2Array = new CBlock2[CGameLoopScreen.block2ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.block2ArraySize; ++index) {
                this.block2Array[index] = new CBlock2( this.mainGame );
                this.block2Array[index].isThere = false;
            }
            this.block3Texture = Content.Load<Texture2D>( "gfx/blockAsteroid3" );
            this.block3Array = new CBlock3[CGameLoopScreen.block3ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.block3ArraySize; ++index) {
                this.block3Array[index] = new CBlock3( this.mainGame );
                this.block3Array[index].isThere = false;
            }
            this.block4Texture = Content.Load<Texture2D>( "gfx/blockOrganics1" );
            this.block4Array = new CBlock4[CGameLoopScreen.block4ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.block4ArraySize; ++index) {
                this.block4Array[index] = new CBlock4( this.mainGame );
                this.block4Array[index].isThere = false;
            }
            this.block5Texture = Content.Load<Texture2D>( "gfx/blockOrganics2" );
            this.block5Array = new CBlock5[CGameLoopScreen.block5ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.block5ArraySize; ++index) {
                this.block5Array[index] = new CBlock5( this.mainGame );
                this.block5Array[index].isThere = false;
            }
            this.block6Texture = Content.Load<Texture2D>( "gfx/blockOrganics3" );
            this.block6Array = new CBlock6[CGameLoopScreen.block6ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.block6ArraySize; ++index) {
                this.block6Array[index] = new CBlock6( this.mainGame );
                this.block6Array[index].isThere = false;
            }
            this.block7Texture = Content.Load<Texture2D>( "gfx/blockLava1" );
            this.block7Array = new CBlock7[CGameLoopScreen.block7ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.block7ArraySize; ++index) {
                this.block7Array[index] = new CBlock7( this.mainGame );
                this.block7Array[index].isThere = false;
            }
            this.block8Texture = Content.Load<Texture2D>( "gfx/blockLava2" );
            this.block8Array = new CBlock8[CGameLoopScreen.block8ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.block8ArraySize; ++index) {
                this.block8Array[index] = new CBlock8( this.mainGame );
                this.block8Array[index].isThere = false;
            }
            this.block9Texture = Content.Load<Texture2D>( "gfx/blockLava3" );
            this.block9Array = new CBlock9[CGameLoopScreen.block9ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.block9ArraySize; ++index) {
                this.block9Array[index] = new CBlock9( this.mainGame );
                this.block9Array[index].isThere = false;
            }
            this.block10Array = new CBlock10[CGameLoopScreen.block10ArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.block10ArraySize; ++index) {
                this.block10Array[index] = new CBlock10( this.mainGame );
                this.block10Array[index].isThere = false;
            }
            // bulletRoundArray reuses bulletArraySize, so it has as many entries as bulletArray;
            // its CBulletRound entries are built without mainGame and no isThere flag is set here.
            this.bulletRoundArray = new CBulletRound[CGameLoopScreen.bulletArraySize];
            for (Int32 index = 0; index < CGameLoopScreen.bulletArraySize; ++index)
                this.bulletRoundArray[index] = new CBulletRound();
            // bulletGunEnemy1 is the base enemy bullet, set field by field. Seven other enemy
            // types copy it and then override a few values, so its settings are completed before
            // those copy calls.
            this.bulletGunEnemy1.sound = this.gunShot;
            this.bulletGunEnemy1.shootSpeed = 2f;
            this.bulletGunEnemy1.damage = 5f;
            this.bulletGunEnemy1.type = EITEM.GUN;
            this.bulletGunEnemy1.moveSpeed = 700f;
            // Unlike the player bullets, these enemy bullets skip getSinCos: rotation is Pi and
            // velocity.Y is set straight to moveSpeed, 700.
            this.bulletGunEnemy1.rotation = MathHelper.Pi;
            this.bulletGunEnemy1.velocity.Y = this.bulletGunEnemy1.moveSpeed;
            this.bulletGunEnemy1.anim = new CAnimObject( this.mainGame );
            this.bulletGunEnemy1.anim.init( "gfx/bullets/enemyDefault", 5, -1 );
            // The image is the texture anim.getTexture() gives right after init, and the origin
            // and collision box are sized from it.
            this.bulletGunEnemy1.image = this.bulletGunEnemy1.anim.getTexture();
            this.bulletGunEnemy1.origin.X = this.bulletGunEnemy1.image.Width / 2f;
            this.bulletGunEnemy1.origin.Y = this.bulletGunEnemy1.image.Height / 2f;
            this.bulletGunEnemy1.colRect.X = -this.bulletGunEnemy1.image.Width / 2;
            this.bulletGunEnemy1.colRect.Y = -this.bulletGunEnemy1.image.Height / 2;
            this.bulletGunEnemy1.colRect.Height = this.bulletGunEnemy1.image.Height;
            this.bulletGunEnemy1.colRect.Width = this.bulletGunEnemy1.image.Width;
            this.bulletGunEnemy1.pos.X = 0.0f;
            this.bulletGunEnemy1.pos.Y = 0.0f;
            // Each copy call comes before the overrides that follow it, so those overrides are
            // what remain: bulletGunEnemy5 ends with shootSpeed 1, moveSpeed 1500 and rotation 0.
            this.bulletGunEnemy5.copy( this.bulletGunEnemy1 );
            this.bulletGunEnemy5.shootSpeed = 1f;
            this.bulletGunEnemy5.moveSpeed = 1500f;
            this.bulletGunEnemy5.rotation = 0.0f;
            this.bulletGunEnemy13.copy( this.bulletGunEnemy1 );
            this.bulletGunEnemy13.damageAll = true;
            this.bulletGunEnemy13.damage = 50f;
            // bulletGunBoss3, the boss3 heart bullet, is bulletGunEnemy1 with shootSpeed 0.2.
            this.bulletGunBoss3.copy( this.bulletGunEnemy1 );
            this.bulletGunBoss3.shootSpeed = 0.2f;
            // bulletGunBoss3_1 starts as a bulletGunEnemy1 copy but gets its own animation, then
            // recomputes origin and collision box from that animation's texture so they fit the
            // new image. It adds additive blending and damage 20.
            this.bulletGunBoss3_1.copy( this.bulletGunEnemy1 );
            this.bulletGunBoss3_1.shootSpeed = 0.2f;
            this.bulletGunBoss3_1.anim = new CAnimObject( this.mainGame );
            this.bulletGunBoss3_1.anim.init( "gfx/bullets/boss3_1", 15, -1 );
            this.bulletGunBoss3_1.image = this.bulletGunBoss3_1.anim.getTexture();
            this.bulletGunBoss3_1.origin.X = this.bulletGunBoss3_1.image.Width / 2f;
            this.bulletGunBoss3_1.origin.Y = this.bulletGunBoss3_1.image.Height / 2f;
            this.bulletGunBoss3_1.colRect.X = -this.bulletGunBoss3_1.image.Width / 2;
            this.bulletGunBoss3_1.colRect.Y = -this.bulletGunBoss3_1.image.Height / 2;
            this.bulletGunBoss3_1.colRect.Height = this.bulletGunBoss3_1.image.Height;
            this.bulletGunBoss3_1.colRect.Width = this.bulletGunBoss3_1.image.Width;
            this.bulletGunBoss3_1.damage = 20f;
            this.bulletGunBoss3_1.blend = GameActivity.BlendState_Add;
            // bulletGunTower2 is bulletGunEnemy1 with shootSpeed 0.3 instead of 2.
            this.bulletGunTower2.copy( this.bulletGunEnemy1 );
            this.bulletGunTower2.shootSpeed = 0.3f;
            // bulletGunTower7 is built field by field with a static image instead of an animation,
            // additive blend and rotation 0. bulletGunTower8, bulletGunEnemyFast and
            // bulletGunBoss1 are copied from it, so its values, including the speeds set after the
            // image, are in place before those copies.
            this.bulletGunTower7.sound = this.gunShot;
            this.bulletGunTower7.damage = 5f;
            this.bulletGunTower7.blend = GameActivity.BlendState_Add;
            this.bulletGunTower7.type = EITEM.GUN;
            this.bulletGunTower7.moveSpeed = 700f;
            this.bulletGunTower7.rotation = 0.0f;
            this.bulletGunTower7.velocity.Y = this.bulletGunTower7.moveSpeed;
            this.bulletGunTower7.image = Content.Load<Texture2D>( "gfx/bullets/bullet02" );
            this.bulletGunTower7.origin.X = this.bulletGunTower7.image.Width / 2f;
            this.bulletGunTower7.origin.Y = this.bulletGunTower7.image.Height / 2f;
            this.bulletGunTower7.colRect.X = -this.bulletGunTower7.image.Width / 2;
            this.bulletGunTower7.colRect.Y = -this.bulletGunTower7.image.Height / 2;
            this.bulletGunTower7.colRect.Height = this.bulletGunTower7.image.Height;
            this.bulletGunTower7.colRect.Width = this.bulletGunTower7.image.Width;
            this.bulletGunTower7.pos.X = 0.0f;
            this.bulletGunTower7.pos.Y = 0.0f;
            // These later values replace the moveSpeed of 700 assigned above. The velocity set
            // above still uses 700.
            this.bulletGunTower7.moveSpeed = 800f;
            this.bulletGunTower7.shootSpeed = 1f;
            // bulletGunTower8 copies bulletGunTower7 and then swaps in the bullet03 image,
            // resizing the collision box for it. Its origin Y is the full image height, the bottom
            // edge, while the collision box stays centred on the image.
            this.bulletGunTower8.copy( this.bulletGunTower7 );
            this.bulletGunTower8.moveSpeed = 800f;
            this.bulletGunTower8.image = Content.Load<Texture2D>( "gfx/bullets/bullet03" );
            this.bulletGunTower8.origin.X = this.bulletGunTower8.image.Width / 2f;
            this.bulletGunTower8.origin.Y = this.bulletGunTower8.image.Height;
            this.bulletGunTower8.colRect.X = -this.bulletGunTower8.image.Width / 2;
            this.bulletGunTower8.colRect.Y = -this.bulletGunTower8.image.Height / 2;
            this.bulletGunTower8.colRect.Height = this.bulletGunTower8.image.Height;
            this.bulletGunTower8.colRect.Width = this.bulletGunTower8.image.Width;
            this.bulletGunTower8.shootSpeed = 1f;
            // The fire textures for towers 7 and 8 get centred origins, except that tower 8's
            // origin Y is reduced by 70: for a 200-pixel-tall texture it is 100 - 70 = 30.
            this.tower7FireTexture = Content.Load<Texture2D>( "gfx/tower7/fire" );
            this.tower7FireOrigin = new Vector2( this.tower7FireTexture.Width / 2f, this.tower7FireTexture.Height / 2f );
            this.tower8FireTexture = Content.Load<Texture2D>( "gfx/tower8/fire" );
            this.tower8FireOrigin = new Vector2( this.tower8FireTexture.Width / 2f, this.tower8FireTexture.Height / 2f - 70f );
            // bulletGunEnemyFaster, used by enemy2, is bulletGunEnemy1 with shootSpeed 0.1,
            // moveSpeed 600 and rotation 0.
            this.bulletGunEnemyFaster.copy( this.bulletGunEnemy1 );
            this.bulletGunEnemyFaster.shootSpeed = 0.1f;
            this.bulletGunEnemyFaster.moveSpeed = 600f;
            this.bulletGunEnemyFaster.rotation = 0.0f;
            // bulletGunEnemyFast, used by enemy7 and enemy11, is bulletGunTower7 with shootSpeed
            // 0.2, moveSpeed 600 and rotation 0.
            this.bulletGunEnemyFast.copy( this.bulletGunTower7 );
            this.bulletGunEnemyFast.shootSpeed = 0.2f;
            this.bulletGunEnemyFast.moveSpeed = 600f;
            this.bulletGunEnemyFast.rotation = 0.0f;
            // bulletGunBoss1 copies bulletGunTower7 and ends with shootSpeed 0.3, moveSpeed 2000
            // and damage 20.
            this.bulletGunBoss1.copy( this.bulletGunTower7 );
            this.bulletGunBoss1.shootSpeed = 0.2f;
            this.bulletGunBoss1.shootSpeed = 0.3f;
            this.bulletGunBoss1.moveSpeed = 2000f;
            this.bulletGunBoss1.damage = 20f;
            // bulletGunBoss2_1 is built field by field with the boss2_3 animation, moveSpeed 1000,
            // damage 20 and rotation Pi; bulletGunBoss2_2 and bulletGunBoss2_3 are copied from it
            // afterwards.
            this.bulletGunBoss2_1.sound = this.gunShot;
            this.bulletGunBoss2_1.shootSpeed = 0.3f;
            this.bulletGunBoss2_1.damage = 20f;
            this.bulletGunBoss2_1.type = EITEM.GUN;
            this.bulletGunBoss2_1.moveSpeed = 1000f;
            this.bulletGunBoss2_1.rotation = MathHelper.Pi;
            this.bulletGunBoss2_1.velocity.Y = this.bulletGunBoss2_1.moveSpeed;
            this.bulletGunBoss2_1.anim = new CAnimObject( this.mainGame );
            this.bulletGunBoss2_1.anim.init( "gfx/bullets/boss2_3", 15, -1 );
            this.bulletGunBoss2_1.image = this.bulletGunBoss2_1.anim.getTexture();
            this.bulletGunBoss2_1.origin.X = this.bulletGunBoss2_1.image.Width / 2f;
            this.bulletGunBoss2_1.origin.Y = this.bulletGunBoss2_1.image.Height / 2f;
            this.bulletGunBoss2_1.colRect.X = -this.bulletGunBoss2_1.image.Width / 2;
            this.bulletGunBoss2_1.colRect.Y = -this.bulletGunBoss2_1.image.Height / 2;
            this.bulletGunBoss2_1.colRect.Height = this.bulletGunBoss2_1.image.Height;
            this.bulletGunBoss2_1.colRect.Width = this.bulletGunBoss2_1.image.Width;
            this.bulletGunBoss2_1.pos.X = 0.0f;
            this.bulletGunBoss2_1.pos.Y = 0.0f;
            // bulletGunBoss2_2 takes its own animation but a fixed collision box instead of one
            // sized from the image: X -70 with Width 140 centres it horizontally, while Y 0 with
            // Height 130 puts it wholly below the origin. It moves at 500 with damage 50.
            this.bulletGunBoss2_2.copy( this.bulletGunBoss2_1 );
            this.bulletGunBoss2_2.damage = 50f;
            this.bulletGunBoss2_2.anim = new CAnimObject( this.mainGame );
            this.bulletGunBoss2_2.anim.init( "gfx/bullets/boss2_1", 15, -1 );
            this.bulletGunBoss2_2.image = this.bulletGunBoss2_2.anim.getTexture();
            this.bulletGunBoss2_2.origin.X = this.bulletGunBoss2_2.image.Width / 2f;
            this.bulletGunBoss2_2.origin.Y = this.bulletGunBoss2_2.image.Height / 2f;
            this.bulletGunBoss2_2.colRect.X = -70;
            this.bulletGunBoss2_2.colRect.Y = 0;
            this.bulletGunBoss2_2.colRect.Height = 130;
            this.bulletGunBoss2_2.colRect.Width = 140;
            this.bulletGunBoss2_2.moveSpeed = 500f;
            this.bulletGunBoss2_2.shootSpeed = 0.2f;
            // bulletGunBoss2_3 swaps in its own animation, sizes its box from it, and sets
            // velocity.Y again from its moveSpeed, 1000, with damage 10.
            this.bulletGunBoss2_3.copy( this.bulletGunBoss2_1 );
            this.bulletGunBoss2_3.damage = 10f;
            this.bulletGunBoss2_3.anim = new CAnimObject( this.mainGame );
            this.bulletGunBoss2_3.anim.init( "gfx/bullets/boss2_2", 15, -1 );
            this.bulletGunBoss2_3.image = this.bulletGunBoss2_3.anim.getTexture();
            this.bulletGunBoss2_3.origin.X = this.bulletGunBoss2_3.image.Width / 2f;
            this.bulletGunBoss2_3.origin.Y = this.bulletGunBoss2_3.image.Height / 2f;
            this.bulletGunBoss2_3.colRect.X = -this.bulletGunBoss2_3.image.Width / 2;
            this.bulletGunBoss2_3.colRect.Y = -this.bulletGunBoss2_3.image.Height / 2;
            this.bulletGunBoss2_3.colRect.Height = this.bulletGunBoss2_3.image.Height;
            this.bulletGunBoss2_3.colRect.Width = this.bulletGunBoss2_3.image.Width;
            this.bulletGunBoss2_3.moveSpeed = 1000f;
            this.bulletGunBoss2_3.velocity.Y = this.bulletGunBoss2_3.moveSpeed;
            this.bulletGunBoss2_3.shootSpeed = 0.2f;
            // bulletGunEnemy3 is bulletGunEnemy1 slowed to moveSpeed 300, keeping shootSpeed 2.
            this.bulletGunEnemy3.copy( this.bulletGunEnemy1 );
            this.bulletGunEnemy3.shootSpeed = 2f;
            this.bulletGunEnemy3.moveSpeed = 300f;
            // bulletGunTower5 is copied from the player plasma base, bulletPlasma, then given
            // shootSpeed 0.75, moveSpeed 1500 and doNotScroll false. It is the only enemy bullet
            // type here built from a player weapon.
            this.bulletGunTower5.copy( this.bulletPlasma );
            this.bulletGunTower5.shootSpeed = 0.75f;
            this.bulletGunTower5.moveSpeed = 1500f;
            this.bulletGunTower5.doNotScroll = false;
            // particleEmitterArray is a pool of CGameLoopScreen.particleEmitterCount emitters,
            // each created with mainGame.
            this.particleEmitterArray = new CParticleEmitter[CGameLoopScreen.particleEmitterCount];
            for (Int32 index = 0; index < CGameLoopScreen.particleEmitterCount; ++index)
                this.particleEmitterArray[index] = new CParticleEmitter( this.mainGame );
            // Pickup item textures, one per item kind; the matching sounds follow.
            this.itemGun = Content.Load<Texture2D>( "gfx/itemGun" );
            this.itemMagma = Content.Load<Texture2D>( "gfx/itemMagma" );
            this.itemLaser = Content.Load<Texture2D>( "gfx/itemLaser" );
            this.itemSonic = Content.Load<Texture2D>( "gfx/itemSonic" );
            this.itemPlasma = Content.Load<Texture2D>( "gfx/itemPlasma" );
            this.itemBomb = Content.Load<Texture2D>( "gfx/itemBomb" );
            this.item1Up = Content.Load<Texture2D>( "gfx/item1Up" );
            this.itemRocket = Content.Load<Texture2D>( "gfx/itemRocket" );
            this.itemCompanion = Content.Load<Texture2D>( "gfx/itemCompanion" );
            this.itemShield = Content.Load<Texture2D>( "gfx/itemShield" );
            this.itemHealth = Content.Load<Texture2D>( "gfx/itemHealth" );
            // Item pickup sounds use the same CTimedSound around CSound pattern as the weapon
            // sounds; the health item plays snd/powerup rather than a file named after it.
            this.itemGunSnd = new CTimedSound( new CSound( this.mainGame, "snd/gun" ) );
            this.itemBombSnd = new CTimedSound( new CSound( this.mainGame, "snd/bomb" ) );
            this.itemMagmaSnd = new CTimedSound( new CSound( this.mainGame, "snd/magma" ) );
            this.itemLaserSnd = new CTimedSound( new CSound( this.mainGame, "snd/laser" ) );
            this.itemSonicSnd = new CTimedSound( new CSound( this.mainGame, "snd/sonic" ) );
            this.itemRocketSnd = new CTimedSound( new CSound( this.mainGame, "snd/rocket" ) );
            this.itemPlasmaSnd = new CTimedSound( new CSound( this.mainGame, "snd/plasma" ) );
            this.item1UpSnd = new CTimedSound( new CSound( this.mainGame, "snd/1up" ) );
            this.itemHealthSnd = new CTimedSound( new CSound( this.mainGame, "snd/powerup" ) );
            this.itemShieldSnd = new CTimedSound( new CSound( this.mainGame, "snd/shield" ) );
            this.itemCompanionSnd = new CTimedSound( new CSound( this.mainGame, "snd/companion" ) );
        }
    }
}
