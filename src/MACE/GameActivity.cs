/*
 * Runs the game's XNA shell. It maps a 2048×1536 native space into the window and keeps a current
 * and a previous screen mode. Each frame it reads pad, keyboard and mouse input, advances the
 * vibration and fade timers, and hands update and draw to the screen object matching GameMode.
 * switchGameMode starts a cross-fade in which the previous screen is drawn over the new one with
 * shrinking alpha until onPreviouseScreenDisappeared runs. Loading is staged: LoadContent builds
 * the viewport and splash screen, loadGameData1 the music, achievements and menu screens, and
 * loadGameData2 the game loop and start screen. Save games, high scores, configuration and
 * achievements are written and read as attribute documents through MiscHelper.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Xml;
using System.Xml.Linq;

using DradeVia;

namespace MACE
{

    /// <summary>
    /// Main Game class.
    /// Handles most of the game flow and level loading
    /// </summary>
    public class GameActivity : Microsoft.Xna.Framework.Game
    {
        private GraphicsDeviceManager graphics;		//The XNA GraphicsDeviceManager
        public SpriteBatch spriteBatch;		//The XNA SpriteBatch (used for drawing 2D sprites)

        /// <summary>
        /// When set, playMusic returns without starting playback, and stopSongs and most play*Song
        /// methods return at once; loadConfig reads it from config.bin and saveConfig writes it
        /// back.
        /// </summary>
        public bool noMusic = false;
        /// <summary>
        /// In this class it is only loaded from and saved to config.bin together with noMusic.
        /// </summary>
        public bool noSound = false;
        public bool firstRun = false;

        public Boolean allLoaded = false;

        public PlayerIndex playerOne;                                               // player one index of the used pad (not guide!)

        /// <summary>
        /// Set by storageDeviceFunc from the selector result; openContainerFunc uses it to finish
        /// opening the container, so it has to stay set until that callback has run.
        /// </summary>
        private StorageDevice storagedevice;                                        // XNA storage device
        /// <summary>
        /// Static, so code without a GameActivity reference can reach it. When a different gamer
        /// signs in at playerOne, OnActivated disposes it and sets it to null before asking for a
        /// new device. deleteFile works on it.
        /// </summary>
        public static StorageContainer container;                                   // XNA storage container
        /// <summary>
        /// Joined into content asset paths such as the song, sound and font names loaded below.
        /// </summary>
        public static string fileSeperator = "\\";                                  // operating system's file seperator

        /// <summary>
        /// Name passed to BeginOpenContainer when the save container is opened.
        /// </summary>
        private string ContainerName = "MACESave";

        #region Menu Buttons

        /// <summary>
        /// Is the pad's back button currently pressed?
        /// </summary>
        public Boolean currentBackKeyPressed = false;

        /// <summary>
        /// Back button was pressed including this frame?
        /// </summary>
        public Boolean previousBackKeyPressed = false;
        #endregion

        /// <summary>
        /// Used to access the game's content manager from anywhere in the code (static)
        /// </summary>
        public static  ContentManager content;

        /// <summary>
        /// The game's native height (a factor which is used to calculate and adjust all sprite and font sizes:
        /// we are using the e.g. "2048" struct; this means that we are using a native width of 2048px
        /// </summary>
        public int nativeHeight = 0;

        /// <summary>
        /// The game's native width (a factor which is used to calculate and adjust all sprite and font sizes
        /// </summary>
        public int nativeWidth = 0;

        /// <summary>
        /// Created in the constructor with a seed taken from the millisecond field of the current
        /// time, a value from 0 to 999.
        /// </summary>
        public Random random = null;
       
        /// <summary>
        /// Allocated with four entries in LoadContent. Update fills index 0 from playerOne and
        /// index 1 from playerTwo, and copies both into this array at the end of each frame, so
        /// edge tests such as isPressedBack compare against the previous frame.
        /// </summary>
        public GamePadState[] previousGamePadState = null;      // store previous game pad state for comparison of button presses/releases (d-pad
        public GamePadState[] currentGamePadState = null;
        public KeyboardState currentKeyboardState;		        // Store current keyboard state
        public KeyboardState previousKeyboardState;		        // Store previous keyboard state
        /// <summary>
        /// Mouse state read each Update; the previous copy is kept the same way as for the pads and
        /// keyboard.
        /// </summary>
        public MouseState currentToucheState;
        public MouseState previouseToucheState;
        

        public Texture2D standardBackTexture;

        public string playerName;

        /// <summary>
        /// Blend state used to draw glow sprites (sprites in layer 1: layerHighlight)
        /// </summary>
        public static BlendState BlendState_Add = null;

        public static RasterizerState rasterizerState;
      
        /// <summary>
        /// The viewport used by the game (This is the area we want to actually draw too. 
        /// XNA can draw outside this area but the code ignores that and sets up the actual viewport to the central area of the XNA window
        /// Note that this is the ideal area and not what is currently being actively used
        /// </summary>
        int viewPortStartWidth = 0, viewPortStartHeight = 0, viewPortWidth = 0, viewPortHeight = 0;
        int nominalViewPortWidth = 0, nominalViewPortHeight = 0;

        /// <summary>
        /// These are the X and Y offset needed to achieve the ideal view port.
        /// This is not just the diff between viewPortWidth and nominalViewPortWidth,
        /// because when viewPortWidth is bigger than the window's width XNA clamps 
        /// the viewport to the window width
        /// </summary>
        int viewXOffset = 0, viewYOffset = 0;
        /// <summary>
        /// Starts at the native size through setNativeResolution. LoadContent then shifts Y by the
        /// vertical letterbox offset converted to native units and shortens Height by the same
        /// amount.
        /// </summary>
        public Rectangle tileSafeArea = new Rectangle(0,0,0,0);

        /// <summary>
        /// Screen mode being updated and drawn. Change it through switchGameMode so that the fade,
        /// the per-mode setup and the update-time reset all happen.
        /// </summary>
        public EGMODE GameMode = new EGMODE();                              // current game mode 
        /// <summary>
        /// Mode that was active before the last switchGameMode call. Draw paints its screen over
        /// the current one while the fade colour's alpha is above zero, and
        /// onPreviouseScreenDisappeared uses it to free the splash textures.
        /// </summary>
        public EGMODE lastGameMode = new EGMODE();

        /// <summary>
        /// Reset to 0 on each real mode change, then advanced by the frame delta in Update until it
        /// reaches about 7 seconds.
        /// </summary>
        public float globalScreenTimer = 0.0f;                              // global timer during screen switches, used for fading


        public CGameLoopScreen gameLoop = null;                             // pointer to current game loop
        public CAdjustScreen adjustScreen = null;                           // pointer to adjust screen (adjust screen when running on a non
                                                                            // widescreen device)
        public CStartScreen startScreen = null;         // pointer to start screen (press any button)
        public CMenuScreen menuScreen = null;           // pointer to menu screen
        public CSplashScreen splashScreen = null;       // pointer to splashscreen
        public CLoadingScreen loadingScreen = null;     // pointer to loadingscreen
        public CLevelEndScreen levelEndScreen = null;   // pointer to endreport
        public CHelpScreen helpScreen = null;           // pointer to helpscreen
        public CHighscoreScreen highscoreScreen = null; // pointer to highscorescreen
        public CAwardScreen awardsScreen = null;        // pointer to awardscreen
        public CAdvertising advertisingScreen = null;   // pointer to advertising screen
        public CPurchase purchaseScreen = null;         // pointer to purchase screen

        /// <summary>
        /// required fonts
        /// </summary>
        public SpriteFont font1;

        /// <summary>
        /// global mode flags
        /// </summary>
        public Boolean isTrial = false;

        public static Matrix orthoMatrix;

        public int levelIndex = 0;

        /// <summary>
        /// Eighteen level folder names, six for each of stages 1 to 3.
        /// </summary>
        public string[] levelDirs = new string[] { "stage1_1", "stage1_2", "stage1_3", "stage1_4", "stage1_5", "stage1_6",
                                                   "stage2_1", "stage2_2", "stage2_3", "stage2_4", "stage2_5", "stage2_6",
                                                   "stage3_1", "stage3_2", "stage3_3", "stage3_4", "stage3_5", "stage3_6" };

        public int detailLevel = 2;
       
        /// <summary>
        /// songs
        /// </summary>
        public bool playTitle = false;
        /// <summary>
        /// One flag per song, true once that song has been requested. Each play*Song method starts
        /// its song only when its own flag is false and then clears the others; stopSongs clears
        /// them all.
        /// </summary>
        bool playWorld1 = false,
             playWorld2 = false,
             playWorld3 = false,
             playBoss = false;

        /// <summary>
        /// Loaded once in loadGameData1 through loadMusic.
        /// </summary>
        Song titleSong,world1Song,world2Song,world3Song,bossSong;
        Song currentSong;

        /// <summary>
        /// Queue index recorded by playMusic once the song has started; stopMusic stops playback
        /// only while the active index still equals it.
        /// </summary>
        int currentSongIndex = 0;


        // reset time flag - when screen switch we need to reset the update time or the time interval between old and current frame
        // would be too big so the move would abruptly stop or move on to far towards its goal a 2nd after but not move in
        // between because the delta is calculated by current update time less last update time (in ms).
        private Boolean resetUpdateTime = false;
    
        /// <summary>
        /// flag for a changed profile
        /// when used this profile will load new profile and
        /// player will be forced into the profile chooser/new profile menu
        /// </summary>
        Boolean profileChanged = false;
       
        /// <summary>
        /// Pad index chosen by setSecondGamePad; used for the second player's input and vibration.
        /// </summary>
        PlayerIndex playerTwo;

        // vibration parameter
        int viLenghtPl1 = 0;
        int viLenghtPl2 = 0;
        /// <summary>
        /// Vibration counters per player: -1 is idle, 0 means the stop is due on the next 50 ms
        /// tick, and 1 and above count ticks while the motors run, until the count reaches
        /// viLenghtPl1 (or viLenghtPl2).
        /// </summary>
        int vibratePl1 = -1;
        int vibratePl2 = -1;
        /// <summary>
        /// Seconds gathered toward the next 50 ms vibration tick, one per player; they are reset to
        /// zero at each tick, so any excess over 0.05 is dropped.
        /// </summary>
        float vTime1 = 0.0f,vTime2 = 0.0f;

        // loader
        public bool allGameDataLoaded = false;

        /// <summary>
        /// Created in LoadContent and played once in loadGameData2.
        /// </summary>
        CSound welcome;


        /// <summary>
        /// Fraction of the window used for drawing. The scale methods and setScaleScreenFactor keep
        /// it between 0.8 and 1.0, and calcNewViewPort ignores it while modi3D is set.
        /// </summary>
        private float scaleScreenFactor = 1.0f;
        /// <summary>
        /// Tint used to draw the previous screen during a cross-fade. switchGameMode sets all four
        /// channels to 255 and Update lowers them together until they reach 0.
        /// </summary>
        private Color defaultSceneColorFadeOut = Color.White;
        /// <summary>
        /// Pixels per native unit: viewport width divided by nativeWidth. For example, a
        /// 1280-pixel-wide viewport gives 1280 / 2048 = 0.625.
        /// </summary>
        public static float scaleFactor = 0;
        public static bool convertToComma = false;
        /// <summary>
        /// Side-by-side mode. calcNewViewPort halves the horizontal scale, and Draw renders every
        /// screen twice, once into each half of the window.
        /// </summary>
        public static bool modi3D = false;
        /// <summary>
        /// Set by Draw before each pass: +10 for the left half and -10 for the right half in
        /// side-by-side mode, 0 otherwise.
        /// </summary>
        public static float inGameXOffset = 0;
        /// <summary>
        /// Vertical offset in window pixels that centres the 4:3 native area in the viewport. It is
        /// negative when the native area, scaled to the viewport width, is taller than the
        /// viewport.
        /// </summary>
        public static float yOffset = 0;
        /// <summary>
        /// The vertical offsets converted back to native units by dividing by scaleFactor;
        /// scaledXOffset does the same for viewXOffset.
        /// </summary>
        public static float scaledYOffset = 0;
        public static float scaledXOffset = 0;

        /// <summary>
        /// Achievement objects are built in loadGameData1 with localized titles, granted through
        /// the setAchievment methods and stored in ach.bin.
        /// </summary>
        public CAchievement achievment100k;
        public CAchievement achievment300k;
        public CAchievement achievment600k;
        public CAchievement achievment1kKills;
        public CAchievement achievmentBulletsFired;
        public CAchievement achievment7_5kKills;
        public CAchievement achievmentMaximum;
        public CAchievement achievmentW1;
        public CAchievement achievmentW2;
        public CAchievement achievmentComplete;

        /// <summary>
        /// Prepares everything that does not need the graphics device: native resolution, a
        /// windowed back buffer matching the client area, the content root, culture flags, an
        /// additive blend state and the gamer-services component that the Guide and storage calls
        /// in this class depend on.
        /// </summary>
        public GameActivity()
        {
            graphics = new GraphicsDeviceManager(this);

            // 2048 × 1536 is the 4:3 native space that scaleFactor, yOffset and orthoMatrix map
            // onto the real viewport.
            setNativeResolution(2048, 1536);

            // Uses the window's current client size as the back buffer, so the viewport read in
            // LoadContent matches the window.
            graphics.PreferredBackBufferWidth = this.Window.ClientBounds.Width;
            graphics.PreferredBackBufferHeight = this.Window.ClientBounds.Height;
            graphics.IsFullScreen = false;
            Content.RootDirectory = "Content";

            // Static copy so that code without a game reference can load assets; loadMusic goes
            // through it.
            content = Content; // save content for static access
            this.random = new Random(System.DateTime.Now.Millisecond);

            //en-US
            if (String.Compare(CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, ",") == 0)
            {
                // Set when the current culture uses a comma as the currency decimal separator.
                convertToComma = true;
            }

            // True when the UI language code is "de" in any letter case; it selects the German
            // texts in getPlayerName and loadGameData1.
            ixleroCatalog.de = String.Compare(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, "de", StringComparison.OrdinalIgnoreCase) == 0;

            //Blend Setup
            BlendState_Add = new BlendState();

            // Set the alpha blend function to add.
            BlendState_Add.AlphaBlendFunction = BlendFunction.Add;

            // Set the alpha source blend to one.
            BlendState_Add.AlphaSourceBlend = Blend.One;

            // Set the alpha destination blend to one.
            BlendState_Add.AlphaDestinationBlend = Blend.One;

            // Set the color source blend to one.
            BlendState_Add.ColorSourceBlend = Blend.One;

            // Set the color destination blend to one.
            BlendState_Add.ColorDestinationBlend = Blend.One;

            //subscribe to GamerServicesComponent
            Components.Add(new GamerServicesComponent(this));
            // Variable time step: Update runs once per frame and passes the measured elapsed time
            // to the screens instead of a fixed step.
            this.IsFixedTimeStep = false;
            // Presentation waits for vertical retrace; LoadContent also requests
            // PresentInterval.Two.
            this.graphics.SynchronizeWithVerticalRetrace = true;
        }

        /// <summary>
        /// Detects a release of Back on the pad at index 0. It is true only for the frame in which
        /// the previous state has the button down and the current state has it up. It is meaningful
        /// during a screen's update, after Update has refreshed currentGamePadState[0] and before
        /// it copies that into previousGamePadState.
        /// </summary>
        public bool isPressedBack()
        {
            if (currentGamePadState[0].IsButtonUp(Buttons.Back) && previousGamePadState[0].IsButtonDown(Buttons.Back))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Callback for StorageDevice.BeginShowSelector. A chosen device leads on to opening the
        /// save container asynchronously. A cancelled selection (null device), or a failure when
        /// starting the open, clears startScreen.showSelector, which Update watches while
        /// profileChanged is set.
        /// </summary>
        public void storageDeviceFunc(IAsyncResult result)
        {
            storagedevice = StorageDevice.EndShowSelector(result);
            if (storagedevice != null)
            {
                try
                {
                    // Opening finishes in openContainerFunc with the same ContainerName.
                    storagedevice.BeginOpenContainer(ContainerName, this.openContainerFunc, null);
                }
                catch
                {
                    startScreen.showSelector = false;
                }
            }
            else
            {
                startScreen.showSelector = false;
            }
        }

        public void openContainerFunc(IAsyncResult result)
        {
            try
            {
                // If EndOpenContainer throws, container keeps whatever value it had and the catch
                // clears showSelector.
                container = storagedevice.EndOpenContainer(result);
            }
            catch
            {
                startScreen.showSelector = false;
            }
            // A container that came back null also ends the selector flow through showSelector.
            if (container == null)
            {
                startScreen.showSelector = false;
            }
        }

        /// <summary>
        /// Also sizes tileSafeArea to the full native area; LoadContent later trims it by the
        /// letterbox offset.
        /// </summary>
        public void setNativeResolution(int width, int height)
        {
            nativeWidth = width;
            nativeHeight = height;
            tileSafeArea.Width = width;
            tileSafeArea.Height = height;
        }

        /// <summary>
        /// Opens the Guide keyboard for playerOne with the last entered name as default text. The
        /// score is passed as the async state, which playerNameResult casts back to int. The prompt
        /// is German when ixleroCatalog.de is set.
        /// </summary>
        public void getPlayerName(int score)
        {
            string text;
            if (ixleroCatalog.de)
            {
                text = "Bitte gib Deinen Namen für die HighscoreListe an:";
            }
            else
            {
                text = "Please Insert your Name";
            }
            Guide.BeginShowKeyboardInput(playerOne, "Highscore", text, playerName, this.playerNameResult, score);
        }

        public void playerNameResult(IAsyncResult result)
        {
            try
            {
                // A failed or cancelled (null) keyboard dialog is ignored, so no score is added.
                string name = Guide.EndShowKeyboardInput(result);
                if (name == null)
                    return;
                playerName = name;
                // Keeps the name as the default for the next prompt and hands the score carried in
                // AsyncState to the high-score screen.
                highscoreScreen.setHighscoreForName((int)result.AsyncState, playerName);
            }
            catch { }
        }

        /// <summary>
        /// Toggles side-by-side mode and rebuilds the viewport, scissor rectangle and orthoMatrix
        /// for the new mode.
        /// </summary>
        public void switch3DMode()
        {
            modi3D = !modi3D;
            calcNewViewPort();
        }

        /// <summary>
        /// Recomputes the drawing area from the window. The area size is the start size times the
        /// screen scale, centred by viewXOffset/viewYOffset, with the 4:3 native area centred
        /// vertically inside it by yOffset. Example: a 1280×720 window at scale 0.9 gives a
        /// 1152×648 area, scaleFactor 0.5625, yOffset (648 − 864)/2 = −108, offsets 64 and 36, a
        /// device viewport of 1216×684 and a scissor rectangle of (64, 36, 1152, 648).
        /// </summary>
        public void calcNewViewPort()
        {
            // Side-by-side mode uses the full window, so the user scale is bypassed there.
            float screenScale = scaleScreenFactor;
            if (modi3D)
            {
                screenScale = 1.0f;
            }
            viewPortWidth = (int)(this.viewPortStartWidth * screenScale);
            viewPortHeight = (int)(this.viewPortStartHeight * screenScale);

            scaleFactor = (float)viewPortWidth / nativeWidth;
            float aspectRatio = (float)nativeWidth / nativeHeight;
            // viewPortWidth / aspectRatio is the height the native area takes at this width. Half
            // the difference centres it; the result is negative when that height exceeds the
            // viewport, which crops top and bottom equally.
            yOffset = (viewPortHeight - (viewPortWidth / aspectRatio)) / 2.0f;

            // Integer halves of the unused window space, placing the scaled area in the middle of
            // the window.
            this.viewXOffset = (this.Window.ClientBounds.Width - viewPortWidth) / 2;
            this.viewYOffset = (this.Window.ClientBounds.Height - viewPortHeight) / 2;

            // The same offsets in native units, obtained by dividing by scaleFactor; in the
            // example above, (−108 + 36) / 0.5625 = −128.
            scaledYOffset = (yOffset + viewYOffset) / scaleFactor;
            scaledXOffset = (viewXOffset) / scaleFactor;

            // The device viewport starts at the window origin and reaches the far edge of the
            // centred area. The translation in orthoMatrix, not the viewport origin, does the
            // centring.
            this.nominalViewPortWidth = viewPortWidth + viewXOffset;
            this.nominalViewPortHeight = viewPortHeight + viewYOffset;

            this.GraphicsDevice.Viewport = new Viewport(0, 0, nominalViewPortWidth, nominalViewPortHeight);

            // Clips drawing to the centred area, with negative offsets clamped to 0. The rectangle
            // only takes effect while a rasterizer state with scissor testing, such as
            // rasterizerState, is in use.
            this.graphics.GraphicsDevice.ScissorRectangle = new Rectangle(viewXOffset < 0 ? 0 : viewXOffset,
                                                                     viewYOffset < 0 ? 0 : viewYOffset,
                                                                     viewPortWidth,
                                                                     viewPortHeight);
    
            this.graphics.ApplyChanges();

            // Scale to window pixels first, then shift by the centring offsets; side-by-side mode
            // halves only the x scale.
            if (!modi3D)
            {
                orthoMatrix = Matrix.CreateScale(scaleFactor) * Matrix.Identity *
                                          Matrix.CreateTranslation(viewXOffset, yOffset + viewYOffset, 0);
            }
            else
            {
                orthoMatrix = Matrix.CreateScale(scaleFactor/2, scaleFactor, 1) * Matrix.Identity *
                                          Matrix.CreateTranslation(viewXOffset, yOffset + viewYOffset, 0);
            }
        }

        /// <summary>
        /// Shrinks the drawing area by 0.005 per call and stops at 0.8, so going from 1.0 takes 40
        /// calls. Does nothing in side-by-side mode.
        /// </summary>
        public void scaleScreenDown()
        {
            if (modi3D)
            {
                return;
            }
            scaleScreenFactor -= 0.005f;
            if (scaleScreenFactor < 0.8f)
            {
                scaleScreenFactor = 0.8f;
            }
            calcNewViewPort();
        }

        /// <summary>
        /// Counterpart of scaleScreenDown: grows by 0.005 per call up to 1.0, and is ignored in
        /// side-by-side mode.
        /// </summary>
        public void scaleScreenUp()
        {
            if (modi3D)
            {
                return;
            }
            scaleScreenFactor += 0.005f;
            if (scaleScreenFactor > 1.0f)
            {
                scaleScreenFactor = 1.0f;
            }
            calcNewViewPort();
        }

        /// <summary>
        /// Clamps to the range 0.8–1.0 (for example, 1.3 becomes 1.0) and applies it at once.
        /// Because it calls calcNewViewPort, the graphics device must already exist.
        /// </summary>
        public void setScaleScreenFactor(float factor)
        {
            scaleScreenFactor = MathHelper.Clamp(factor, 0.8f, 1.0f);
            calcNewViewPort();
        }

        /// <summary>
        /// Shows the system mouse pointer before base.Initialize, which in XNA goes on to call
        /// LoadContent.
        /// </summary>
        protected override void Initialize()
        {
		    //show system mouse pointer
		    this.IsMouseVisible = true;
            
         
            base.Initialize();
        }

        /// <summary>
        /// Changes the active screen. A real change restarts globalScreenTimer and the cross-fade.
        /// The new mode then gets its own setup: start screen reset, title music and world
        /// background for the menu, help reset, music stop for loading, high score and end-screen
        /// reset for game over, and an update-time reset for the game. Passing the current mode
        /// repeats the setup without a fade and makes lastGameMode equal to GameMode.
        /// </summary>
        public void switchGameMode(EGMODE newGameMode)
        {            
		    if(newGameMode != GameMode){						// Are we ACTUALLY changing game mode?
			    globalScreenTimer = 0.0f;

                // An opaque white tint starts the fade; Update lowers it and Draw paints
                // lastGameMode's screen with it over the new one.
                defaultSceneColorFadeOut.R = defaultSceneColorFadeOut.G = defaultSceneColorFadeOut.B = defaultSceneColorFadeOut.A = 255;
	        } 
	        switch(GameMode) {							// Perform any shutdown for current mode
		        case EGMODE.GMODE_START: 
                    break;
		        case EGMODE.GMODE_GAME: 
			        break;
		        case EGMODE.GMODE_SHOP: 
			        break;
		        case EGMODE.GMODE_MENU: 
			        break;
		        case EGMODE.GMODE_LOADING: 
			        break;
		        case EGMODE.GMODE_HIGHSCORE: 
			        break;
		        case EGMODE.GMODE_AWARDS: 
			        break;
		        case EGMODE.GMODE_GAMEOVER: 
			        break;
                case EGMODE.GMODE_HOWTOPLAY:
                    break;
                case EGMODE.GMODE_SPLASHSCREEN:
                    break;  
	        } 
	        switch(newGameMode) {						// Perform any initialization for new mode
		       case EGMODE.GMODE_START:
		            startScreen.reset();
			        break;

                case EGMODE.GMODE_MENU:
                    playTitleSong();
                    menuScreen.setWorldBackground();
			        break;
		        
                case EGMODE.GMODE_HOWTOPLAY:
                    helpScreen.reset();
                    break;

                case EGMODE.GMODE_LOADING:
		            stopSongs();
			        break;

                case EGMODE.GMODE_GAMEOVER:
                    // Only single-player games report their score to the high-score screen.
                    if (gameLoop.players == 1)
                    {
                        uploadHighScore((int)gameLoop.player1.score, gameLoop.difficulty, this.levelIndex, levelEndScreen.gameOver);
                    }
                    playTitleSong();
			        levelEndScreen.reset();
			        break;
		        
                case EGMODE.GMODE_GAME:
			        resetUpdateTimer();
                    break;

                case EGMODE.GMODE_SPLASHSCREEN:
                    break;
	        } 
            // Order matters: lastGameMode must take the old value before GameMode is overwritten,
            // or the fade would redraw the new screen.
            lastGameMode = GameMode;
	        GameMode = newGameMode;
            // The next Update uses a time delta of zero, so the time spent on the switch does not
            // jump the new screen forward.
            resetUpdateTimer();
        }

        private void uploadHighScore(int score,int difficulty,int levelIndex,bool gameOver){
            highscoreScreen.setScore(score);
        }



        /// <summary>
        /// Opens the sd card file writer and request to delete the nominated file
        /// </summary>
        /// <param name="file">The file name excluding the path</param>
        public void deleteFile(String file)
        {
            // Any exception, including one from a null container or a missing file, is swallowed,
            // so the call has no effect in those cases.
            try
            {
                container.DeleteFile(file);
            }
            catch { };
        }

        /// <summary>
        /// Stops the media player only when the game owns it, it is playing, and the active queue
        /// entry is the one playMusic recorded.
        /// </summary>
        public void stopMusic()
        {
            if ((MediaPlayer.GameHasControl) && (MediaPlayer.State == MediaState.Playing) &&
                (MediaPlayer.Queue.ActiveSongIndex == currentSongIndex))
            {
                MediaPlayer.Stop();
            }
        }

        /// <summary>
        /// Loads a song and also makes it currentSong, which the parameterless playMusic plays;
        /// after loadGameData1 that is the last song loaded.
        /// </summary>
        public Song loadMusic(String filename)
        {
            currentSong = content.Load<Song>(filename);
            return currentSong;
        }

        public void playMusic()
        {
            playMusic(currentSong);
        }

        /// <summary>
        /// Starts the song looping at full volume only when the game owns the media player and
        /// nothing is playing; if a song is already playing, the call changes nothing. Exceptions
        /// from the media player are swallowed.
        /// </summary>
        public void playMusic(Song song)
        {
            if (noMusic)
            {
                return;
            }
            try
            {
                if ((MediaPlayer.GameHasControl) && (MediaPlayer.State != MediaState.Playing))
                {
                    MediaPlayer.IsRepeating = true;
                    MediaPlayer.Volume = 1.0f;
                    MediaPlayer.Play(song);
                    // Spins until the queue reports an active song, so that currentSongIndex is
                    // read from the started queue; the calling thread is blocked meanwhile.
                    do
                    {
                    }
                    while (MediaPlayer.Queue.ActiveSongIndex < 0);
                    //wait for the song to be started..
                    currentSongIndex = MediaPlayer.Queue.ActiveSongIndex;
                }
            }
            catch { }
        }

        /// <summary>
        /// Stops music started by playMusic and clears every song flag, so the next play*Song call
        /// restarts its song. When music is off, it returns at once and leaves the flags as they
        /// are.
        /// </summary>
        public void stopSongs()
        {
            if (noMusic)
            {
                return;
            }
            stopMusic();

            playTitle = false;
            playWorld1 = false;
            playWorld2 = false;
            playWorld3 = false;
            playBoss = false;
        }

        /// <summary>
        /// Starts the title song unless its flag shows it was already requested, then clears the
        /// other flags. For example, GMODE_MENU calls this on every entry, so coming back to the
        /// menu from the help screen leaves the title playing without a restart.
        /// </summary>
        public void playTitleSong()
        {
            if(noMusic){
                return;
            }
            // The flag is set whether or not playMusic actually started the song, for example when
            // the media player is not under game control.
            if (!playTitle)
            {
                stopSongs();
                playMusic(titleSong);
                playTitle = true;
            }
            playWorld1 = false;
            playWorld2 = false;
            playWorld3 = false;
            playBoss = false;

        }

        /// <summary>
        /// Same flag pattern as playTitleSong, for the first world's song.
        /// </summary>
        public void playWorld1Song()
        {
            if (noMusic)
            {
                return;
            }
            if (!playWorld1)
            {
                stopSongs();
                playMusic(world1Song);
                playWorld1 = true;
            }
            playTitle = false;
            playWorld2 = false;
            playWorld3 = false;
            playBoss = false;
        }

        /// <summary>
        /// Same flag pattern, for the second world's song.
        /// </summary>
        public void playWorld2Song()
        {
            if (noMusic)
            {
                return;
            }
            if (!playWorld2)
            {
                stopSongs();
                playMusic(world2Song);
                playWorld2 = true;
            }
            playTitle = false;
            playWorld1 = false;
            playWorld3 = false;
            playBoss = false;
        }

        /// <summary>
        /// Same flag pattern, for the third world; noMusic is still honoured inside playMusic.
        /// </summary>
        public void playWorld3Song()
        {
            if (!playWorld3)
            {
                stopSongs();
                playMusic(world3Song);
                playWorld3 = true;
            }
            playTitle = false;
            playWorld1 = false;
            playWorld2 = false;
            playBoss = false;
        }

        /// <summary>
        /// async!
        /// </summary>
        public void playBossSongAsync()
        {
            // Runs on the thread started by playBossSong, so the wait inside playMusic does not
            // hold up the caller.
            if (!playBoss)
            {
                stopSongs();

                playMusic( bossSong);
                playBoss = true;
            }
            playTitle = false;
            playWorld1 = false;
            playWorld2 = false;
            playWorld3 = false;
        }

        /// <summary>
        /// Starts a new thread for playBossSongAsync on every call; the flag handling then happens
        /// on that thread.
        /// </summary>
        public void playBossSong()
        {
            if (noMusic)
            {
                return;
            }
            new System.Threading.Thread(playBossSongAsync).Start();
        }
        public void onCreate()
        {
          
        }

        private void onPause()
        {
           
        }

        protected void onResume(){
            
        }

        /// <summary>
        /// Called from Update once the fade alpha reaches 0. After entering the loading mode it
        /// sets loadingScreen.currentState to 1. After leaving the splash screen it disposes both
        /// splash backgrounds and sets them to null.
        /// </summary>
        public void onPreviouseScreenDisappeared()
        {
            switch (GameMode)
            {
                case EGMODE.GMODE_LOADING:
                    loadingScreen.currentState = 1; // for starting from gameover -> play again next game loads...
                    break;
                case EGMODE.GMODE_HOWTOPLAY:
                    
                    break;
            }

            switch (lastGameMode)
            {
                case EGMODE.GMODE_SPLASHSCREEN:
                    if (splashScreen.backGround2 != null)
                    {
                        splashScreen.backGround2.Dispose();
                        splashScreen.backGround2 = null;
                    }
                    if (splashScreen.backGround != null)
                    {
                        splashScreen.backGround.Dispose();
                        splashScreen.backGround = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Only sets a flag; the next Update consumes it and uses a delta of 0 for that frame.
        /// </summary>
        public void resetUpdateTimer()
        {
            resetUpdateTime = true;
        }   

        protected override void OnDeactivated(Object sender, EventArgs args)
        {
            base.OnDeactivated(sender, args);
        }

        /// <summary>
        /// Runs when the window regains focus. It refreshes the trial flag and, once the start
        /// screen exists, checks who is signed in at playerOne. The same gamer lets activation
        /// continue; a different gamer starts a new storage selection and profile flow; no gamer
        /// sends the game back to the start screen. If the purchase screen is showing and the game
        /// is no longer in trial, it switches to the menu.
        /// </summary>
        protected override void OnActivated(Object sender, EventArgs args)
        {                                   
            isTrial = Guide.IsTrialMode;

            Boolean found = false;
            if (startScreen != null)
            {
                foreach (SignedInGamer new_gamer in Gamer.SignedInGamers)
                {
                    if (new_gamer.PlayerIndex == playerOne)
                    {
                        found = true;
                        //did we switch user or just activate?
                        if (new_gamer == startScreen.currentSignedInGamer)
                        {
                            // The same gamer object as before means only a reactivation, so the
                            // loop ends and normal activation continues.
                            break;
                        }

                        startScreen.currentSignedInGamer = new_gamer;

                        //force new profile selection
                        startScreen.showSelector = true;
                        // profileChanged makes Update skip input and screen updates until the
                        // selector flow completes.
                        profileChanged = true;

                        //close storadccontainer if any
                        if (container != null)
                        {
                            // The previous gamer's container is closed before a device is chosen
                            // for the new gamer.
                            container.Dispose();
                            container = null;
                        }

                        //force to select new profile
                        StorageDevice.BeginShowSelector(this.playerOne, this.storageDeviceFunc, null);

                        // Returns before base.OnActivated and the purchase check;
                        // storageDeviceFunc continues the flow.
                        return;
                       
                    }
                }
                // No gamer is signed in at playerOne's index, so the game restarts from the start
                // screen.
                if (found == false)
                {
                    //playerOne is not signed in anymore
                    switchGameMode(EGMODE.GMODE_START);
                }
            }
            // Guide.IsTrialMode turning false while on the purchase screen means the full game is
            // now licensed, so the player moves on to the menu.
            if (GameMode == EGMODE.GMODE_PURCHASE)
            {
                if (isTrial == false)
                {
                    switchGameMode(EGMODE.GMODE_MENU);
                }
            }
            base.OnActivated(sender, args);
        }

        /// <summary>
        /// Chooses playerTwo among the pad indices other than playerOne, in two passes from One to
        /// Four. The first pass takes the lowest connected pad whose type is GamePad or
        /// ArcadeStick; failing that, the second takes the lowest connected pad of any type.
        /// Example: with playerOne at Two, a guitar at One and a pad at Three, it picks Three; with
        /// only the guitar, it picks One. When nothing else is connected it returns false and
        /// leaves playerTwo unchanged.
        /// </summary>
        public Boolean setSecondGamePad()
        {
            Boolean found = false;

            //find second player. don't look on playerone
       
            //find first gamepad with type=GamePad or type=ArcadeStick
            for (int i = 0; i < 4; i++)
            {
                // A continue inside a case skips the rest of this loop iteration, including the
                // found test, for playerOne's own index.
                switch (i)
                {
                case 0:
                    if (playerOne == PlayerIndex.One){
                        continue;
                    }
                    GamePadState state1 = GamePad.GetState(PlayerIndex.One);
                    if(state1.IsConnected){
                        GamePadCapabilities capa = GamePad.GetCapabilities(PlayerIndex.One);
                        if ((capa.GamePadType == GamePadType.GamePad) || (capa.GamePadType == GamePadType.ArcadeStick))
                        {
                            playerTwo = PlayerIndex.One;
                            found = true;
                        }
                    }
                    break;
                case 1:
                    if (playerOne == PlayerIndex.Two){
                        continue;
                    }
                    GamePadState state2 = GamePad.GetState(PlayerIndex.Two);
                    if(state2.IsConnected){
                        GamePadCapabilities capa = GamePad.GetCapabilities(PlayerIndex.Two);
                        if (capa.GamePadType == GamePadType.GamePad || capa.GamePadType == GamePadType.ArcadeStick )
                        {
                            playerTwo = PlayerIndex.Two;
                            found = true;
                        }
                    }
                    break;
                case 2:
                    if (playerOne == PlayerIndex.Three)
                    {
                        continue;
                    }
                    GamePadState state3 = GamePad.GetState(PlayerIndex.Three);
                    if (state3.IsConnected)
                    {
                        GamePadCapabilities capa = GamePad.GetCapabilities(PlayerIndex.Three);
                        if (capa.GamePadType == GamePadType.GamePad || capa.GamePadType == GamePadType.ArcadeStick )
                        {
                            playerTwo = PlayerIndex.Three;
                            found = true;
                        }
                    }
                    break;
                case 3:
                    if (playerOne == PlayerIndex.Four)
                    {
                        continue;
                    }
                    GamePadState state4 = GamePad.GetState(PlayerIndex.Four);
                    if (state4.IsConnected)
                    {
                        GamePadCapabilities capa = GamePad.GetCapabilities(PlayerIndex.Four);
                        if (capa.GamePadType == GamePadType.GamePad || capa.GamePadType == GamePadType.ArcadeStick)
                        {
                            playerTwo = PlayerIndex.Four;
                            found = true;
                        }
                    }
                    break;
                }
                if (found)
                {
                    break;
                }
            }
            // The second pass accepts any connected device type.
            if (found == false)
            {
                //find first other gamepad
                for (int i = 0; i < 4; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (playerOne == PlayerIndex.One)
                            {
                                continue;
                            }
                            GamePadState state1 = GamePad.GetState(PlayerIndex.One);
                            if (state1.IsConnected)
                            {
                                playerTwo = PlayerIndex.One;
                                found = true;
                            }
                            break;
                        case 1:
                            if (playerOne == PlayerIndex.Two)
                            {
                                continue;
                            }
                            GamePadState state2 = GamePad.GetState(PlayerIndex.Two);
                            if (state2.IsConnected)
                            {
                                playerTwo = PlayerIndex.Two;
                                found = true;
                            }
                            break;
                        case 2:
                            if (playerOne == PlayerIndex.Three)
                            {
                                continue;
                            }
                            GamePadState state3 = GamePad.GetState(PlayerIndex.Three);
                            if (state3.IsConnected)
                            {
                                playerTwo = PlayerIndex.Three;
                                found = true;
                            }
                            break;
                        case 3:
                            if (playerOne == PlayerIndex.Four)
                            {
                                continue;
                            }
                            GamePadState state4 = GamePad.GetState(PlayerIndex.Four);
                            if (state4.IsConnected)
                            {
                                playerTwo = PlayerIndex.Four;
                                found = true;
                            }
                            break;
                    }
                    if (found)
                    {
                        break;
                    }
                }
            }

            return found;
        }

     
        /// <summary>
        /// Starts full-strength vibration for player 1 or 2 lasting lenght ticks of 50 ms; other
        /// player numbers are ignored, and a new call restarts the count. Example: lenght 3 keeps
        /// the motors on for three ticks, about 0.15 s. A lenght of 0 or 1 gives one tick.
        /// </summary>
        public void vibrate(int player,int lenght)
        {
            switch (player)
            {
                case 1:
                    vibratePl1 = 1;
                    viLenghtPl1 = lenght;
                    break;
                case 2:
                    vibratePl2 = 1;
                    viLenghtPl2 = lenght;
                    break;
            }
        }
        /// <summary>
        /// Allows the game to run logic, including updating all rotations, movement etc
        /// </summary>
        /// <param name="gameTime"></param>
        protected override void Update(GameTime gameTime)
        {
            float timeDelta = 0.0f;
            // For the first frame after resetUpdateTimer, timeDelta stays 0.
            if (resetUpdateTime)
            {
                resetUpdateTime = false;
            }
            else
            {
                // TimeSpan.Milliseconds is the millisecond component, 0 to 999, so the delta moves
                // in whole milliseconds, and a gap of a second or more contributes only its
                // remainder.
                timeDelta = gameTime.ElapsedGameTime.Milliseconds / 1000.0f;
            }

            // Vibration advances on 50 ms ticks per player (see vibrate); exceptions here are
            // swallowed so that input handling still runs.
            try
            {
                vTime1 += timeDelta;
                vTime2 += timeDelta;
                if (vTime1 >= 0.05f)
                {
                    // A counter of 0 means the run has finished: stop the motors and return to
                    // idle (-1).
                    if (vibratePl1 == 0)
                    {
                        GamePad.SetVibration(playerOne, 0.0f, 0.0f);
                        vibratePl1 = -1;
                    }
                    else if (vibratePl1 > 0)
                    {
                        // The motors are switched on only at the first tick; later ticks just
                        // count up to viLenghtPl1.
                        if (vibratePl1 == 1)
                        {
                            GamePad.SetVibration(playerOne, 1.0f, 1.0f);
                        }
                        if (vibratePl1 >= viLenghtPl1)
                        {
                            vibratePl1 = 0;
                        }
                        else
                        {
                            vibratePl1++;
                        }
                    }
                    // The timer is reset rather than reduced by 0.05, so one long frame produces
                    // only one tick.
                    vTime1 = 0.0f;
                }
                // The same state machine for playerTwo.
                if (vTime2 >= 0.05f)
                {
                    if (vibratePl2 == 0)
                    {
                        GamePad.SetVibration(playerTwo, 0.0f, 0.0f);
                        vibratePl2 = -1;
                    }
                    else if (vibratePl2 > 0)
                    {
                        if (vibratePl2 == 1)
                        {
                            GamePad.SetVibration(playerTwo, 1.0f, 1.0f);
                        }
                        if (vibratePl2 >= viLenghtPl2)
                        {
                            vibratePl2 = 0;
                        }
                        else
                        {
                            vibratePl2++;
                        }
                    }
                    vTime2 = 0.0f;
                }
            }
            catch { }

            //prevent update cause gamer services dialog wants it
            if (Guide.IsVisible || profileChanged)
            {
                // If the selector is no longer shown, the game returns to the start screen and the
                // profile switch ends. performeSelector is still called that frame, and a true
                // result from it also ends the switch.
                if (profileChanged)
                {
                    if (!startScreen.showSelector)
                    {
                        //back on start screen again
                        this.switchGameMode(EGMODE.GMODE_START);
                        profileChanged = false;
                    }
                    if (startScreen.performeSelector())
                    {
                        //we are done with short circus function
                        profileChanged = false;
                    }
                }
                // base.Update still runs, so the gamer-services component keeps being updated
                // while input and screens are frozen.
                base.Update(gameTime);
                //stop execution
                return;
            }

            // refresh gamepad input objet
            currentGamePadState[0] = GamePad.GetState(playerOne);

            // The second pad is read only in a two-player game; otherwise index 1 keeps the state
            // from the last time it was read.
            if (gameLoop != null)
            {
                if (gameLoop.players == 2)
                {
                    //read second gamepad..
                    currentGamePadState[1] = GamePad.GetState(playerTwo);
                }
            }
            currentKeyboardState = Keyboard.GetState();
            currentToucheState = Mouse.GetState();
      
     

            // Stops adding once the timer has reached 7 s; it can end up above 7 by at most one
            // frame's delta.
            if (globalScreenTimer < 7.0f)
            {
                globalScreenTimer += timeDelta;
            }

            // The fade runs at 700 alpha units per second, so a full fade from 255 takes about
            // 0.36 s; a 16 ms frame, for instance, lowers alpha by 11.2.
            double speed = timeDelta * 700.0f;
            // Alpha is read back from the stored byte each frame, so the fractional part of every
            // step is dropped.
            double fadeAlpha = defaultSceneColorFadeOut.A;

            if (fadeAlpha > 0)
            {
                fadeAlpha -= speed;
                // Fires once per fade: after alpha has been stored as 0, the outer test fails on
                // later frames.
                if ((int)fadeAlpha <= 0)
                {
                    //done, do not show preceding screen anymore
                    this.onPreviouseScreenDisappeared();
                }
                // All four channels move together, so the tint stays a white whose strength equals
                // its alpha.
                if ((int)fadeAlpha >= 255)
                {
                    defaultSceneColorFadeOut.R = defaultSceneColorFadeOut.G = defaultSceneColorFadeOut.B = defaultSceneColorFadeOut.A = 255;
                }
                else if ((int)fadeAlpha <= 0)
                {
                    defaultSceneColorFadeOut.R = defaultSceneColorFadeOut.G = defaultSceneColorFadeOut.B = defaultSceneColorFadeOut.A = 0;
                }
                else
                {
                    defaultSceneColorFadeOut.R = defaultSceneColorFadeOut.G = defaultSceneColorFadeOut.B = defaultSceneColorFadeOut.A = (byte)fadeAlpha;
                }
            }
            // The award overlay is updated every frame in every mode, not only on the awards
            // screen.
            if (awardsScreen != null)
            {
                awardsScreen.updateLoop(timeDelta);
            }
            // Only the active mode's screen is updated; the screen fading out is drawn but not
            // updated.
            switch (GameMode)
            {
                case EGMODE.GMODE_START:
                    startScreen.update(timeDelta);
                    break;
                case EGMODE.GMODE_MENU:
                    menuScreen.update(timeDelta);
                    break;
                case EGMODE.GMODE_GAME:
                    gameLoop.update(timeDelta);
                    break;
                case EGMODE.GMODE_ADJUSTSCREEN:
                    adjustScreen.update(timeDelta);
                    break;
                case EGMODE.GMODE_LOADING:
                    loadingScreen.update(timeDelta);
                    break;
                case EGMODE.GMODE_SPLASHSCREEN:
                    splashScreen.update(timeDelta);
                    break;
                case EGMODE.GMODE_GAMEOVER:
                    levelEndScreen.update(timeDelta);
                    break;
                case EGMODE.GMODE_HOWTOPLAY:
                    helpScreen.update(timeDelta);
                    break;
                case EGMODE.GMODE_HIGHSCORE:
                    highscoreScreen.update(timeDelta);
                    break;
                case EGMODE.GMODE_AWARDS:
                    awardsScreen.update(timeDelta);
                    break;
                case EGMODE.GMODE_PURCHASE:
                    purchaseScreen.update(timeDelta);
                    break;
                case EGMODE.GMODE_ADVERTISING:
                    advertisingScreen.update(timeDelta);
                    break;
            }
            // Saved after the screens have run, so during the next frame the previous states hold
            // this frame's input.
            previousGamePadState[0] = currentGamePadState[0];
            previousGamePadState[1] = currentGamePadState[1];
            
            previousKeyboardState = currentKeyboardState;
            previouseToucheState = currentToucheState;

            base.Update(gameTime);
        }


        /// <summary>
        /// Main draw function
        /// </summary>
        /// <param name="gameTime"></param>
        protected override void Draw(GameTime gameTime)
        {
            // Clears to black, then draws once, or twice in side-by-side mode, with each half
            // getting its own orthoMatrix, scissor rectangle and inGameXOffset. Each pass draws
            // the current screen, then lastGameMode's screen on top with the fade tint while its
            // alpha is above 0, and finally the award overlay.
            this.graphics.GraphicsDevice.Clear(Color.Black);

            for (int pCount = 0; pCount < (modi3D ? 2 : 1); pCount++)
            {
                if (modi3D)
                {
                    // Left half: half the horizontal scale, no x translation, clipped to the left
                    // half of the unscaled start size.
                    if (pCount == 0)
                    {
                        orthoMatrix = Matrix.CreateScale(scaleFactor / 2, scaleFactor, 1) * Matrix.Identity *
                                                  Matrix.CreateTranslation(0, yOffset + viewYOffset, 0);
                        this.graphics.GraphicsDevice.ScissorRectangle = new Rectangle(0, 0, viewPortStartWidth / 2, viewPortStartHeight);
                        inGameXOffset = 10;
                    }
                    else
                    {
                        // Right half: shifted by half the start width and clipped to the right
                        // half; orthoMatrix keeps this value after the frame.
                        orthoMatrix = Matrix.CreateScale(scaleFactor / 2, scaleFactor, 1) * Matrix.Identity *
                                                  Matrix.CreateTranslation(viewPortStartWidth / 2, yOffset + viewYOffset, 0);
                        this.graphics.GraphicsDevice.ScissorRectangle = new Rectangle(viewPortStartWidth / 2,
                                                                                 0,
                                                                                 viewPortStartWidth / 2,
                                                                                 viewPortStartHeight);
                        inGameXOffset = -10;
                    }
                }
                else
                {
                    inGameXOffset = 0;
                }
                switch (GameMode)
                {
                    case EGMODE.GMODE_START:
                        startScreen.draw(Color.White);
                        break;
                    case EGMODE.GMODE_ADJUSTSCREEN:
                        adjustScreen.draw(Color.White);
                        break;

                    case EGMODE.GMODE_MENU:
                        menuScreen.draw(Color.White);
                        break;
                    case EGMODE.GMODE_LOADING:
                        loadingScreen.draw(Color.White);
                        break;

                    case EGMODE.GMODE_GAMEOVER:
                        levelEndScreen.draw(Color.White);
                        break;

                    case EGMODE.GMODE_GAME:
                        gameLoop.draw(Color.White);
                        break;

                    case EGMODE.GMODE_HOWTOPLAY:
                        helpScreen.draw(Color.White);
                        break;

                    case EGMODE.GMODE_SPLASHSCREEN:
                        splashScreen.draw(Color.White);
                        break;
                    case EGMODE.GMODE_HIGHSCORE:
                        highscoreScreen.draw(Color.White);
                        break;
                    case EGMODE.GMODE_AWARDS:
                        awardsScreen.draw(Color.White);
                        break;
                    case EGMODE.GMODE_PURCHASE:
                        purchaseScreen.draw(Color.White);
                        break;
                    case EGMODE.GMODE_ADVERTISING:
                        advertisingScreen.draw(Color.White);
                        break;
                }
                // Drawn after the current screen, so the old screen covers it and fades out on
                // top.
                if (defaultSceneColorFadeOut.A > 0)
                {
                    switch (lastGameMode)
                    {
                        case EGMODE.GMODE_START:
                            startScreen.draw(defaultSceneColorFadeOut);
                            break;
                        case EGMODE.GMODE_ADJUSTSCREEN:
                            adjustScreen.draw(defaultSceneColorFadeOut);
                            break;
                        case EGMODE.GMODE_SPLASHSCREEN:
                            splashScreen.draw(defaultSceneColorFadeOut);
                            break;
                        case EGMODE.GMODE_MENU:
                            menuScreen.draw(defaultSceneColorFadeOut);
                            break;
                        case EGMODE.GMODE_GAME:
                            gameLoop.draw(defaultSceneColorFadeOut);
                            break;
                        case EGMODE.GMODE_LOADING:
                            loadingScreen.draw(defaultSceneColorFadeOut);
                            break;

                        case EGMODE.GMODE_GAMEOVER:
                            levelEndScreen.draw(defaultSceneColorFadeOut);
                            break;

                        case EGMODE.GMODE_HOWTOPLAY:
                            helpScreen.draw(defaultSceneColorFadeOut);
                            break;
                        case EGMODE.GMODE_HIGHSCORE:
                            highscoreScreen.draw(defaultSceneColorFadeOut);
                            break;
                        case EGMODE.GMODE_AWARDS:
                            awardsScreen.draw(defaultSceneColorFadeOut);
                            break;
                        case EGMODE.GMODE_PURCHASE:
                            purchaseScreen.draw(defaultSceneColorFadeOut);
                            break;
                        case EGMODE.GMODE_ADVERTISING:
                            advertisingScreen.draw(defaultSceneColorFadeOut);
                            break;


                    }
                }
                // Drawn last in each pass, so award pop-ups appear above both screens.
                if (awardsScreen != null)
                {
                    awardsScreen.drawLoop(Color.White);
                }
            }
            base.Draw(gameTime);
        }

        /// <summary>
        /// Writes the current progress as attributes of a SaveGame document: gamestate for one
        /// player, gamestate2pl for two. The level is stored one-based, the companion and rocket as
        /// presence flags, and the bullet type as its numeric type. The menu's saved level and
        /// difficulty for the matching player mode are updated in the same call. Any exception
        /// silently abandons the rest of the save.
        /// </summary>
        public void saveCurrentLevelData()
        {
            try
            {
                String filename = gameLoop.players == 1 ? "gamestate" : "gamestate2pl";
                XmlWriter writer = MiscHelper.startDoc(filename, "SaveGame");

                MiscHelper.writeAttribute(writer,"difficulty",Integer.toString(gameLoop.difficulty));
                MiscHelper.writeAttribute(writer,"lifes",Integer.toString(gameLoop.player1.lifes));
                MiscHelper.writeAttribute(writer,"shield",Float.toString(gameLoop.player1.shield));
                MiscHelper.writeAttribute(writer,"score",Integer.toString((int)gameLoop.player1.score));
                MiscHelper.writeAttribute(writer,"enemysKilled", Integer.toString(gameLoop.player1.enemysKilled));
                MiscHelper.writeAttribute(writer,"bulletsFired",Integer.toString(gameLoop.player1.bulletsFired));
                
                MiscHelper.writeAttribute(writer, "smartBombs", Integer.toString(gameLoop.player1.smartBombs));
                MiscHelper.writeAttribute(writer, "weaponLevelGun", Integer.toString(gameLoop.player1.weaponLevelGun));
                MiscHelper.writeAttribute(writer, "weaponLevelMagma", Integer.toString(gameLoop.player1.weaponLevelMagma));
                MiscHelper.writeAttribute(writer, "weaponLevelPlasma", Integer.toString(gameLoop.player1.weaponLevelPlasma));
                MiscHelper.writeAttribute(writer, "weaponLevelLaser", Integer.toString(gameLoop.player1.weaponLevelLaser));
                MiscHelper.writeAttribute(writer, "weaponLevelSonic", Integer.toString(gameLoop.player1.weaponLevelSonic));
                MiscHelper.writeAttribute(writer, "bulletType", Integer.toString((int)gameLoop.player1.bulletType.type));
                // Only whether a companion and a secondary rocket exist is stored;
                // loadCurrentLevelData rebuilds them from the game loop's own objects.
                MiscHelper.writeAttribute(writer, "companion", Bool.toString(gameLoop.player1.companion == null ? false : true));
                MiscHelper.writeAttribute(writer, "rocket", Bool.toString(gameLoop.player1.secondBulletType == null ? false : true));
                // Stored one-based, so levelIndex 0 is written as 1; loadCurrentLevelData and
                // loadSavedLevelIndex subtract 1.
                MiscHelper.writeAttribute(writer, "level", Integer.toString(levelIndex + 1));

                if (gameLoop.players == 2)
                {
                    //player 2
                    MiscHelper.writeAttribute(writer, "isDeath", Bool.toString(gameLoop.player1.isDeath));
                    MiscHelper.writeAttribute(writer, "isDeathp2", Bool.toString(gameLoop.player2.isDeath));
                    MiscHelper.writeAttribute(writer, "shieldp2", Float.toString(gameLoop.player2.shield));
                    MiscHelper.writeAttribute(writer, "enemysKilledp2", Integer.toString(gameLoop.player2.enemysKilled));
                    MiscHelper.writeAttribute(writer, "bulletsFiredp2", Integer.toString(gameLoop.player2.bulletsFired));
                    MiscHelper.writeAttribute(writer, "scorep2", Integer.toString((int)gameLoop.player2.score));

                    MiscHelper.writeAttribute(writer, "smartBombsp2", Integer.toString(gameLoop.player2.smartBombs));
                    MiscHelper.writeAttribute(writer, "weaponLevelGunp2", Integer.toString(gameLoop.player2.weaponLevelGun));
                    MiscHelper.writeAttribute(writer, "weaponLevelMagmap2", Integer.toString(gameLoop.player2.weaponLevelMagma));
                    MiscHelper.writeAttribute(writer, "weaponLevelPlasmap2", Integer.toString(gameLoop.player2.weaponLevelPlasma));
                    MiscHelper.writeAttribute(writer, "weaponLevelLaserp2", Integer.toString(gameLoop.player2.weaponLevelLaser));
                    MiscHelper.writeAttribute(writer, "weaponLevelSonicp2", Integer.toString(gameLoop.player2.weaponLevelSonic));
                    MiscHelper.writeAttribute(writer, "bulletTypep2", Integer.toString((int)gameLoop.player2.bulletType.type));
                    MiscHelper.writeAttribute(writer, "companionp2", Bool.toString(gameLoop.player2.companion == null ? false : true));
                    MiscHelper.writeAttribute(writer, "rocketp2", Bool.toString(gameLoop.player2.secondBulletType == null ? false : true));

                    // Keeps the menu in step with the save just written. setPlayerMode receives 1
                    // here and 0 in the single-player branch, the same numbering
                    // loadSavedLevelIndex uses to choose its file.
                    this.menuScreen.twoPlayerSaveGameLevelIndex = levelIndex;
                    this.menuScreen.twoPlayerSaveGameDifficultyIndex = gameLoop.difficulty;
                    this.menuScreen.setPlayerMode(1);
                    this.menuScreen.setDifficulty(gameLoop.difficulty);
                    
                }
                else
                {
                    this.menuScreen.onePlayerSaveGameLevelIndex = levelIndex;
                    this.menuScreen.onePlayerSaveGameDifficultyIndex = gameLoop.difficulty;
                    this.menuScreen.setPlayerMode(0);
                    this.menuScreen.setDifficulty(gameLoop.difficulty);
                }
                
               
                MiscHelper.endDoc(writer, filename, "SaveGame");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Restores the game loop for the current player count from its save file, or starts a new
        /// game at level 0 with default stats when no document opens. The level is loaded before
        /// the stats are applied, so the saved values replace whatever loadLevel sets on the
        /// players. Finally it sets up the level-end score display from the restored scores.
        /// </summary>
        public void loadCurrentLevelData()
        {
            String filename = gameLoop.players == 1 ? "gamestate" : "gamestate2pl";
            XDoc doc = MiscHelper.openDoc(filename);
            
            // Both players' score display fields are reset before either branch runs.
            gameLoop.player1.currentScoreShow = -0.1f;
            gameLoop.player1.updateShowScore = 0;
            if (gameLoop.players == 2)
            {
                gameLoop.player2.currentScoreShow = -0.1f;
                gameLoop.player2.updateShowScore = 0;
            }
            
           
            if (doc == null)
            {
                // New game: 5 lives, 3 smart bombs, full health, no shield, no weapon upgrades,
                // the basic gun, and no companion or rocket.
                levelIndex = 0;

                gameLoop.player1.shield = 0;
                gameLoop.player1.health = 100;
                gameLoop.player1.lifes = 5;
                gameLoop.player1.smartBombs = 3;
                gameLoop.player1.addSmartBomb(0);
                gameLoop.player1.score = 0;
                gameLoop.player1.isDeath = false;
                gameLoop.player1.weaponLevelGun = 0;
                gameLoop.player1.weaponLevelPlasma = 0;
                gameLoop.player1.weaponLevelMagma = 0;
                gameLoop.player1.weaponLevelLaser = 0;
                gameLoop.player1.weaponLevelSonic = 0;
                gameLoop.player1.secondBulletType = null;
                gameLoop.player1.companion = null;
                gameLoop.player1.bulletType = gameLoop.bulletGun;
                gameLoop.player1.isDeath = false;
                gameLoop.player1.enemysKilled = 0;
                gameLoop.player1.bulletsFired = 0;

                if (gameLoop.players == 2)
                {

                    gameLoop.player2.shield = 0;
                    gameLoop.player2.health = 100;
                    gameLoop.player2.lifes = 5;
                    gameLoop.player2.smartBombs = 3;
                    gameLoop.player2.addSmartBomb(0);
                    gameLoop.player2.score = 0;
                    gameLoop.player2.isDeath = false;
                    gameLoop.player2.weaponLevelGun = 0;
                    gameLoop.player2.weaponLevelPlasma = 0;
                    gameLoop.player2.weaponLevelMagma = 0;
                    gameLoop.player2.weaponLevelLaser = 0;
                    gameLoop.player2.weaponLevelSonic = 0;
                    gameLoop.player2.secondBulletType = null;
                    gameLoop.player2.companion = null;
                    gameLoop.player2.bulletType = gameLoop.bulletGun;
                    gameLoop.player2.enemysKilled = 0;
                    gameLoop.player2.bulletsFired = 0;

                    gameLoop.player1.isDeath = false;

                }

                gameLoop.loadLevel(levelIndex);
                return;
            }

            XNode node = MiscHelper.loadDoc(doc);

           // The saved level is one-based; for example, "4" gives levelIndex 3.
           levelIndex = MiscHelper.parseIntegerOfElementAttribute(node,"level") - 1;

            // Difficulty is applied before loadLevel runs.
            gameLoop.setLevelDifficultyFromIndex(MiscHelper.parseIntegerOfElementAttribute(node, "difficulty"));

            gameLoop.loadLevel(levelIndex);

            gameLoop.player1.lifes = MiscHelper.parseIntegerOfElementAttribute(node, "lifes");
            gameLoop.player1.isDeath = false;
            gameLoop.player1.health = 100;
            gameLoop.player1.shield = MiscHelper.parseFloatOfElementAttribute(node, "shield");
            gameLoop.player1.score = MiscHelper.parseIntegerOfElementAttribute(node, "score");
            gameLoop.player1.enemysKilled = MiscHelper.parseIntegerOfElementAttribute(node, "enemysKilled");
            gameLoop.player1.bulletsFired = MiscHelper.parseIntegerOfElementAttribute(node, "bulletsFired");
            gameLoop.player1.smartBombs = MiscHelper.parseIntegerOfElementAttribute(node, "smartBombs");
            gameLoop.player1.weaponLevelGun = MiscHelper.parseIntegerOfElementAttribute(node, "weaponLevelGun");
            gameLoop.player1.weaponLevelMagma = MiscHelper.parseIntegerOfElementAttribute(node, "weaponLevelMagma");
            gameLoop.player1.weaponLevelPlasma = MiscHelper.parseIntegerOfElementAttribute(node, "weaponLevelPlasma");
            gameLoop.player1.weaponLevelLaser = MiscHelper.parseIntegerOfElementAttribute(node, "weaponLevelLaser");
            gameLoop.player1.weaponLevelSonic = MiscHelper.parseIntegerOfElementAttribute(node, "weaponLevelSonic");
            // Numeric bullet type as written by saveCurrentLevelData: 0 gun, 1 magma, 2 plasma, 3
            // laser, 4 sonic, each resolved through getBulletTypeFromLevel. Any other value leaves
            // bulletType as it was.
            int bulletT = MiscHelper.parseIntegerOfElementAttribute(node, "bulletType");
            switch (bulletT)
            {
                case 0:
                    gameLoop.player1.bulletType = gameLoop.getBulletTypeFromLevel(gameLoop.player1, this.gameLoop.bulletGun);
                    break;
                case 1:
                    gameLoop.player1.bulletType = gameLoop.getBulletTypeFromLevel(gameLoop.player1, this.gameLoop.bulletMagma1);
                    break;
                case 2:
                    gameLoop.player1.bulletType = gameLoop.getBulletTypeFromLevel(gameLoop.player1, this.gameLoop.bulletPlasma);
                    break;
                case 3:
                    gameLoop.player1.bulletType = gameLoop.getBulletTypeFromLevel(gameLoop.player1, this.gameLoop.bulletLaser);
                    break;
                case 4:
                    gameLoop.player1.bulletType = gameLoop.getBulletTypeFromLevel(gameLoop.player1, this.gameLoop.bulletSonic1);
                    break;
            }
            // A saved companion is re-attached through companion1.setPlayer; otherwise the
            // player's companion reference is cleared.
            if (MiscHelper.parseBooleanOfElementAttribute(node, "companion"))
            {
                gameLoop.companion1.setPlayer(gameLoop.player1);
            }
            else
            {
                gameLoop.player1.companion = null;
            }
            if (MiscHelper.parseBooleanOfElementAttribute(node, "rocket"))
            {
                gameLoop.player1.secondBulletType = gameLoop.bulletRocket;
            }
            else
            {
                gameLoop.player1.secondBulletType = null;
            }
            gameLoop.player1.addScore(0);
            gameLoop.player1.addSmartBomb(0);


            // In two-player games the death flags are restored and health follows them: 100 when
            // alive, 0 when dead.
            if( gameLoop.players == 2){
                gameLoop.player1.isDeath = MiscHelper.parseBooleanOfElementAttribute(node, "isDeath");
                gameLoop.player2.isDeath = MiscHelper.parseBooleanOfElementAttribute(node, "isDeathp2");
                if (!gameLoop.player1.isDeath)
                {
                    gameLoop.player1.health = 100;
                }
                else
                {
                    gameLoop.player1.health = 0;
                }
                if (!gameLoop.player2.isDeath)
                {
                    gameLoop.player2.health = 100;
                }
                else
                {
                    gameLoop.player2.health = 0;
                }
                
                
                gameLoop.player2.shield = MiscHelper.parseFloatOfElementAttribute(node, "shieldp2");
            
                gameLoop.player2.score = MiscHelper.parseIntegerOfElementAttribute(node, "scorep2");
                gameLoop.player2.enemysKilled = MiscHelper.parseIntegerOfElementAttribute(node, "enemysKilledp2");
                gameLoop.player2.bulletsFired = MiscHelper.parseIntegerOfElementAttribute(node, "bulletsFiredp2");
                gameLoop.player2.smartBombs = MiscHelper.parseIntegerOfElementAttribute(node, "smartBombsp2");
                gameLoop.player2.weaponLevelGun = MiscHelper.parseIntegerOfElementAttribute(node, "weaponLevelGunp2");
                gameLoop.player2.weaponLevelMagma = MiscHelper.parseIntegerOfElementAttribute(node, "weaponLevelMagmap2");
                gameLoop.player2.weaponLevelPlasma = MiscHelper.parseIntegerOfElementAttribute(node, "weaponLevelPlasmap2");
                gameLoop.player2.weaponLevelLaser = MiscHelper.parseIntegerOfElementAttribute(node, "weaponLevelLaserp2");
                gameLoop.player2.weaponLevelSonic = MiscHelper.parseIntegerOfElementAttribute(node, "weaponLevelSonicp2");
                bulletT = MiscHelper.parseIntegerOfElementAttribute(node, "bulletTypep2");
                switch (bulletT)
                {
                    case 0:
                        gameLoop.player2.bulletType = gameLoop.getBulletTypeFromLevel(gameLoop.player2, this.gameLoop.bulletGun);
                        break;
                    case 1:
                        gameLoop.player2.bulletType = gameLoop.getBulletTypeFromLevel(gameLoop.player2, this.gameLoop.bulletMagma1);
                        break;
                    case 2:
                        gameLoop.player2.bulletType = gameLoop.getBulletTypeFromLevel(gameLoop.player2, this.gameLoop.bulletPlasma);
                        break;
                    case 3:
                        gameLoop.player2.bulletType = gameLoop.getBulletTypeFromLevel(gameLoop.player2, this.gameLoop.bulletLaser);
                        break;
                    case 4:
                        gameLoop.player2.bulletType = gameLoop.getBulletTypeFromLevel(gameLoop.player2, this.gameLoop.bulletSonic1);
                        break;
                }
                if (MiscHelper.parseBooleanOfElementAttribute(node, "companionp2"))
                {
                    gameLoop.companion2.setPlayer(gameLoop.player2);
                }
                else
                {
                    gameLoop.player2.companion = null;
                }
                if (MiscHelper.parseBooleanOfElementAttribute(node, "rocketp2"))
                {
                    gameLoop.player2.secondBulletType = gameLoop.bulletRocket;
                }
                else
                {
                    gameLoop.player2.secondBulletType = null;
                }
                gameLoop.player2.addScore(0);
                gameLoop.player2.addSmartBomb(0);
            }

            // The document is closed only after every attribute has been read from node.
            MiscHelper.closeOpenDoc(doc);


            gameLoop.updateShowLevelEndScore = 0;
            // Level-end scores start one below the restored scores, with updateShowLevelEndScore
            // at 0, before updateLevelEndScore(0) runs. The second player's level-end score is
            // visible only in two-player games.
            gameLoop.currentLevelEndScore = (int)(gameLoop.player1.score - 1);
            
            if (gameLoop.players == 2)
            {
                gameLoop.currentP2LevelEndScore = (int)(gameLoop.player2.score - 1);
                gameLoop.levelEndP2Score.visible = true;
            }
            else
            {
                gameLoop.levelEndP2Score.visible = false;
            }
            
            gameLoop.updateLevelEndScore(0);
        }

        /// <summary>
        /// Loads data used by the main menu, the title screen and the
        /// loading display.
        /// All other game graphics and sounds loaded in other methods (Arrange screen etc)
        /// </summary>
        public void loadGameData1()
        {
		    // First loading stage after LoadContent: resets the level index, loads the five songs
		    // and the standard background, builds the localized achievements and creates the
		    // menu-side screens. Title music starts as soon as the songs are loaded.
		    levelIndex = 0;
            // Paths are built with fileSeperator; loadMusic also updates currentSong on each call.
            titleSong = loadMusic("snd" + fileSeperator + "title");
            world1Song = loadMusic("snd" + fileSeperator + "world1");
            world2Song = loadMusic("snd" + fileSeperator + "world2");
            world3Song = loadMusic("snd" + fileSeperator + "world3");
            bossSong = loadMusic("snd" + fileSeperator + "boss");

            standardBackTexture = Content.Load<Texture2D>("gfx/standardBackground");

            playTitleSong();

             // Achievement titles and descriptions are German when ixleroCatalog.de is set and
             // English otherwise; the textures are the same in both cases.
             if (ixleroCatalog.de)
             {
                this.achievmentW1 = new CAchievement(Content.Load<Texture2D>("gfx/awards/1"),
                                                         "Erste Begegnung", "Welt 1 abgeschlossen");
                this.achievmentW2 = new CAchievement(Content.Load<Texture2D>("gfx/awards/2"),
                                                        "Der Wurm", "Welt 2 abgeschlossen");
                this.achievmentComplete = new CAchievement(Content.Load<Texture2D>("gfx/awards/3"),
                                                        "Sieg", "Mission abgeschlossen");                                                        
                this.achievment100k = new CAchievement(Content.Load<Texture2D>("gfx/awards/4"),
                                                        "Anfänger", "100.000 Punkte erreicht");

                this.achievment300k = new CAchievement(Content.Load<Texture2D>("gfx/awards/5"),
                                                        "Soldat", "300.000 Punkte erreicht");
                this.achievment600k = new CAchievement(Content.Load<Texture2D>("gfx/awards/6"),
                                                        "Superheld", "600.000 Punkte erreicht");
                this.achievment1kKills = new CAchievement(Content.Load<Texture2D>("gfx/awards/7"),
                                                                "GlÜckspilz", "1000 Gegner erledigt");
                this.achievment7_5kKills = new CAchievement(Content.Load<Texture2D>("gfx/awards/8"),
                                                                "Killer", "7.500 Feinde erledigt");
                this.achievmentMaximum = new CAchievement(Content.Load<Texture2D>("gfx/awards/9"),
                                                                "Maximus", "Maximale Ausbaustufe");
                this.achievmentBulletsFired = new CAchievement(Content.Load<Texture2D>("gfx/awards/10"),
                                                                "Gun Man", "50.000 SchÜsse abgefeuert");

             }
             else
             {
                 this.achievmentW1 = new CAchievement(Content.Load<Texture2D>("gfx/awards/1"),
                                                          "First encounter", "World 1 completed");
                 this.achievmentW2 = new CAchievement(Content.Load<Texture2D>("gfx/awards/2"),
                                                        "The worm", "World 2 Completed");
                 this.achievmentComplete = new CAchievement(Content.Load<Texture2D>("gfx/awards/3"),
                                                        "Victory", "Mission completed");
                 this.achievment100k = new CAchievement(Content.Load<Texture2D>("gfx/awards/4"),
                                                        "Rookie", "100.000 scores reached");
                 this.achievment300k = new CAchievement(Content.Load<Texture2D>("gfx/awards/5"),
                                                        "Soldier", "300.000 scores reached");
                 this.achievment600k = new CAchievement(Content.Load<Texture2D>("gfx/awards/6"),
                                                        "Superhero", "600.000 scores reached");
                 this.achievment1kKills = new CAchievement(Content.Load<Texture2D>("gfx/awards/7"),
                                                                "Lucky beggar", "1000 enemies killed");
                 this.achievment7_5kKills = new CAchievement(Content.Load<Texture2D>("gfx/awards/8"),
                                                                "Hitman", "7.500 enemies killed");
                 this.achievmentMaximum = new CAchievement(Content.Load<Texture2D>("gfx/awards/9"),
                                                                "Maximus", "Maximum expansion stage");
                 this.achievmentBulletsFired = new CAchievement(Content.Load<Texture2D>("gfx/awards/10"),
                                                                 "Gun Man", "50.000 bullets fired");
             }
            
            // Each screen is constructed with this game and then loads its own content from the
            // shared content manager.
            helpScreen = new CHelpScreen(this);
            helpScreen.LoadContent(Content);

            highscoreScreen = new CHighscoreScreen(this);
            highscoreScreen.LoadContent(Content);

            awardsScreen = new CAwardScreen(this);
            awardsScreen.LoadContent(Content);

            loadingScreen = new CLoadingScreen(this);
            loadingScreen.LoadContent(Content);

            levelEndScreen = new CLevelEndScreen(this);
            levelEndScreen.LoadContent(Content);

            menuScreen = new CMenuScreen(this);
            menuScreen.LoadContent(Content);
            adjustScreen = new CAdjustScreen(this);
            adjustScreen.LoadContent(Content);
            // Purchase and advertising screens are created only in trial mode and their fields
            // stay null otherwise, so GMODE_PURCHASE and GMODE_ADVERTISING depend on isTrial
            // having been set here.
            if (isTrial)
            {
                purchaseScreen = new CPurchase(this);
                purchaseScreen.LoadContent(Content);

                advertisingScreen = new CAdvertising(this);
                advertisingScreen.LoadContent(Content);
            }
        }

        public void loadGameData2()
        {
            // Second loading stage: builds the game loop, marks all data as loaded, plays the
            // welcome sound and creates the start screen. startScreen has to exist before
            // switchGameMode(GMODE_START), which calls startScreen.reset, and OnActivated checks
            // signed-in gamers only once it exists.
            gameLoop = new CGameLoopScreen(this);
            gameLoop.LoadContent(Content);
            allGameDataLoaded = true;
            welcome.play();
            startScreen = new CStartScreen(this);
            startScreen.LoadContent(Content);

            switchGameMode(EGMODE.GMODE_START);
        }

        /// <summary>
        /// returns saved level index (start at zero)
        /// -1 if no level saved.
        /// </summary>
        public int loadSavedLevelIndex(int playerMode)
        {
            // playerMode 0 reads the one-player file and any other value the two-player file. It
            // returns the stored level minus one (5 gives 4), or -1 when there is no file.
            String filename = playerMode == 0 ? "gamestate" : "gamestate2pl";
            XDoc doc = MiscHelper.openDoc(filename);
            if (doc == null)
            {
                return -1;
            }
            
            XNode node = MiscHelper.loadDoc(doc);
            int savedLevelIndex = MiscHelper.parseIntegerOfElementAttribute(node,"level")-1;
            MiscHelper.closeOpenDoc(doc);
            return savedLevelIndex;
        }

        public int loadSavedDifficultyIndex(int playerMode)
        {
            String filename = playerMode == 0 ? "gamestate" : "gamestate2pl";
            XDoc doc = MiscHelper.openDoc(filename);
            if (doc == null)
            {
                // Without a save file the difficulty index defaults to 1.
                return 1;
            }
            
            XNode node = MiscHelper.loadDoc(doc);
            int savedDifficultyIndex = MiscHelper.parseIntegerOfElementAttribute(node,"difficulty");
            MiscHelper.closeOpenDoc(doc);
            return savedDifficultyIndex;
        }
        /// <summary>
        /// Creates the device-dependent objects: input state arrays, the sprite batch, a
        /// scissor-enabled rasterizer state, the initial viewport values and orthoMatrix. Then it
        /// creates the splash screen and makes it the active mode, creates the welcome sound and
        /// loads the font.
        /// </summary>
        protected override void LoadContent()
        {
            
            // Present on every second vertical retrace, then apply the change to the device.
            graphics.GraphicsDevice.PresentationParameters.PresentationInterval = PresentInterval.Two;
            graphics.ApplyChanges();

            // Create a new SpriteBatch object
            this.previousGamePadState = new GamePadState[4];
            // Four entries, one for each possible pad; Update uses indices 0 and 1.
            this.currentGamePadState = new GamePadState[4];
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Scissor testing has to be on for the ScissorRectangle set in calcNewViewPort and
            // Draw to clip anything; culling is off, so primitives are drawn whatever their
            // winding.
            rasterizerState = new RasterizerState();
            rasterizerState.ScissorTestEnable = true;
            rasterizerState.CullMode = CullMode.None;
            
            //set the view port

            viewPortStartWidth = this.graphics.GraphicsDevice.Viewport.Width;
            viewPortStartHeight = this.graphics.GraphicsDevice.Viewport.Height;
            // With the initial scaleScreenFactor of 1.0, these equal the full device viewport
            // size.
            this.nominalViewPortWidth = viewPortWidth = (int)(this.viewPortStartWidth * scaleScreenFactor);
            this.nominalViewPortHeight = viewPortHeight = (int)(this.viewPortStartHeight * scaleScreenFactor);


            float aspectRatio;


            // Computed from the full device viewport rather than the scaled one; calcNewViewPort
            // later redoes this with scaling and window centring. Example: a 1280×720 viewport
            // gives scaleFactor 0.625 and yOffset (720 − 960)/2 = −120.
            scaleFactor = (float)this.graphics.GraphicsDevice.Viewport.Width / nativeWidth;
            aspectRatio = (float)nativeWidth / nativeHeight;
            yOffset = (this.graphics.GraphicsDevice.Viewport.Height - (this.graphics.GraphicsDevice.Viewport.Width / aspectRatio)) / 2.0f;

            scaledYOffset = (yOffset) / scaleFactor;
            // For that example, −120 / 0.625 = −192, so Y becomes 192 and Height becomes 1536 −
            // 192 = 1344.
            this.tileSafeArea.Y -= (int)(yOffset / scaleFactor);
            this.tileSafeArea.Height -= this.tileSafeArea.Y;

           
            // The same matrices as in calcNewViewPort, but without the window centring offsets.
            if (!modi3D)
            {
                orthoMatrix = Matrix.CreateScale(scaleFactor) * Matrix.Identity *
                                          Matrix.CreateTranslation(0, yOffset, 0);
            }
            else
            {
                orthoMatrix = Matrix.CreateScale(scaleFactor/2, scaleFactor, 1) * Matrix.Identity *
                                          Matrix.CreateTranslation(0, yOffset, 0);
            }
            

            splashScreen = new CSplashScreen(this);
            splashScreen.LoadContent(Content);

            // The splash screen is loaded before the switch, since the mode switch and the
            // following Update and Draw calls use it.
            switchGameMode(EGMODE.GMODE_SPLASHSCREEN);

            //Audio
            welcome = new CSound(this, "snd" + fileSeperator + "welcome");

            font1 = SpriteFontExtensions.loadSpriteFont(this, Content, "fonts" + fileSeperator + "font2");
        }

        /// <summary>
        /// Needs to reverse all the things in LoadContent
        /// </summary>
        protected override void UnloadContent()
        {

        }

        /// <summary>
        /// Reads ten name and score pairs (Name0/Score0 through Name9/Score9) from hs.bin into the
        /// high-score list. Without the file, the lists stay as resetHighscoreLists left them.
        /// Convert.ToInt32 throws on non-numeric text, and this method has no catch.
        /// </summary>
        public void loadHighscore()
        {
            XDoc doc = MiscHelper.openDoc("hs.bin");
            highscoreScreen.resetHighscoreLists();
            if (doc != null)
            {
                XNode node = MiscHelper.loadDoc(doc);
                // Cleared so the ten loaded entries replace the reset contents instead of being
                // appended to them.
                this.highscoreScreen.scoreList.Clear();

                for (int i = 0; i < 10; i++)
                {
                    string name = MiscHelper.getAttribute(node, "Name" + i);
                    int score = System.Convert.ToInt32(MiscHelper.getAttribute(node, "Score" + i));
                    highScoreItem scoreItem = new highScoreItem(name, score);
                    this.highscoreScreen.scoreList.Add(scoreItem);
                }
                MiscHelper.closeOpenDoc(doc);
            }
        }
        
        /// <summary>
        /// Writes the first ten entries of the list. With fewer than ten, ElementAt throws and the
        /// catch abandons the save.
        /// </summary>
        public void saveHighscore()
        {
            try
            {
                String filename = "hs.bin";
                XmlWriter writer = MiscHelper.startDoc(filename, "hsSave");
                
                for (int i = 0; i < 10; i++)
                {
                    highScoreItem item = this.highscoreScreen.scoreList.ElementAt<highScoreItem>(i);
                    MiscHelper.writeAttribute(writer, "Name" + i, item.name);
                    MiscHelper.writeAttribute(writer, "Score" + i, item.score.ToString());
                }
                MiscHelper.endDoc(writer,filename,"hsSave");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the sound, music and screen-scale settings from config.bin and returns true. An
        /// empty attribute value leaves sound or music switched on. With no file, both flags are
        /// cleared and it returns false.
        /// </summary>
        public Boolean loadConfig()
        {
            XDoc doc = MiscHelper.openDoc("config.bin");
            if (doc != null)
            {
                XNode node = MiscHelper.loadDoc(doc);
                
                String value = MiscHelper.getAttribute(node, "noSound");
                if (value.Length > 0)
                {
                    noSound = Bool.parseBool(value);
                }
                else
                {
                    noSound = false;
                }
                value = MiscHelper.getAttribute(node, "noMusic");
                if (value.Length > 0)
                {
                    noMusic = Bool.parseBool(value);
                }
                else
                {
                    noMusic = false;
                }
                value = MiscHelper.getAttribute(node, "scaleScreenFactor");
                if (value.Length > 0)
                {
                    // Goes through setScaleScreenFactor, so the value is clamped to 0.8–1.0 and
                    // the viewport is rebuilt immediately; an empty value keeps the current scale.
                    this.setScaleScreenFactor(Float.parseFloat(value));
                }
                MiscHelper.closeOpenDoc(doc);
            }
            else
            {
                noMusic = false;
                noSound = false;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes the same three attributes that loadConfig reads; any failure is ignored.
        /// </summary>
        public void saveConfig()
        {
            try
            {
                String filename = "config.bin";
                XmlWriter writer = MiscHelper.startDoc(filename, "config");
                MiscHelper.writeAttribute(writer, "noSound", Bool.toString(noSound));
                MiscHelper.writeAttribute(writer, "noMusic", Bool.toString(noMusic));
                MiscHelper.writeAttribute(writer, "scaleScreenFactor", Float.toString(scaleScreenFactor));
                MiscHelper.endDoc(writer, filename, "config");
            }
            catch (Exception)
            {
            }

        }

        public void showHigscore()
        {
            switchGameMode(EGMODE.GMODE_HIGHSCORE);
        }

        #region Awards/Achievments

        /// <summary>
        /// Each threshold is checked on its own, so one call can grant several: a score of 350000
        /// with none earned passes both the 100k and the 300k achievement to setAchievement. This
        /// method only reads isEarned.
        /// </summary>
        public void setAchievmentByScore(Int32 score)
        {
            if (score >= 100000 && !this.achievment100k.isEarned)
            {
                this.awardsScreen.setAchievement(this.achievment100k);
            }
            if (score >= 300000 && !this.achievment300k.isEarned)
            {
                this.awardsScreen.setAchievement(this.achievment300k);
            }
            if (score >= 600000 && !this.achievment600k.isEarned)
            {
                this.awardsScreen.setAchievement(this.achievment600k);
            }
        }

        /// <summary>
        /// Same pattern, at 1000 and 7500 kills.
        /// </summary>
        public void setAchievmentByKills(Int32 kills)
        {
            if (kills >= 1000 && !this.achievment1kKills.isEarned)
            {
                this.awardsScreen.setAchievement(this.achievment1kKills);
            }
            if (kills >= 7500 && !this.achievment7_5kKills.isEarned)
            {
                this.awardsScreen.setAchievement(this.achievment7_5kKills);
            }
        }

        /// <summary>
        /// Grants the achievement only if it is not yet earned; the remaining setAchievment methods
        /// use the same guard.
        /// </summary>
        public void setAchievmentMaximum()
        {
            if(!this.achievmentMaximum.isEarned){
                this.awardsScreen.setAchievement(this.achievmentMaximum);
            }
        }

        public void setAchievment50kBullets()
        {
            if(!this.achievmentBulletsFired.isEarned){
                this.awardsScreen.setAchievement(this.achievmentBulletsFired);
            }
        }

        public void setAchievmentW1Complete()
        {
            if (!this.achievmentW1.isEarned)
            {
                this.awardsScreen.setAchievement(this.achievmentW1);
            }
        }

        public void setAchievmentW2Complete()
        {
            if (!this.achievmentW2.isEarned)
            {
                this.awardsScreen.setAchievement(this.achievmentW2);
            }
        }

        public void setAchievmentAllComplete()
        {
            if (!this.achievmentComplete.isEarned)
            {
                this.awardsScreen.setAchievement(this.achievmentComplete);
            }
        }

        public void showAchievements()
        {
            switchGameMode(EGMODE.GMODE_AWARDS);
        }

        /// <summary>
        /// Writes all ten isEarned flags to ach.bin using Boolean.ToString; it runs on its own
        /// thread through saveAchievements and swallows every exception.
        /// </summary>
        private void saveAchievementsThread()
        {
            try
            {
                String filename = "ach.bin";

                XmlWriter writer = MiscHelper.startDoc(filename, "achSave");

                MiscHelper.writeAttribute(writer, "achievmentW1",this.achievmentW1.isEarned.ToString());
                MiscHelper.writeAttribute(writer, "achievmentW2", this.achievmentW2.isEarned.ToString());
                MiscHelper.writeAttribute(writer, "achievmentComplete", this.achievmentComplete.isEarned.ToString());
                MiscHelper.writeAttribute(writer, "achievment100k", this.achievment100k.isEarned.ToString());
                MiscHelper.writeAttribute(writer, "achievment300k", this.achievment300k.isEarned.ToString());
                MiscHelper.writeAttribute(writer, "achievment600k", this.achievment600k.isEarned.ToString());
                MiscHelper.writeAttribute(writer, "achievment1kKills", this.achievment1kKills.isEarned.ToString());
                MiscHelper.writeAttribute(writer, "achievment7_5kKills", this.achievment7_5kKills.isEarned.ToString());
                MiscHelper.writeAttribute(writer, "achievmentMaximum", this.achievmentMaximum.isEarned.ToString());
                MiscHelper.writeAttribute(writer, "achievmentBulletsFired", this.achievmentBulletsFired.isEarned.ToString());
                MiscHelper.endDoc(writer, filename, "achSave");
            }
            catch
            {
            }
        }

        public void saveAchievements()
        {
            // Starts a new thread on every call, so the file is written off the caller's thread.
            new System.Threading.Thread(saveAchievementsThread).Start();
        }
        
        /// <summary>
        /// Clears every flag first, so without ach.bin all achievements count as unearned. If
        /// reading fails part way, the flags already read keep their values and the rest stay
        /// false.
        /// </summary>
        public void loadAchievements()
        {
            this.achievmentW1.isEarned = false;
            this.achievmentW2.isEarned = false;
            this.achievmentComplete.isEarned = false;
            this.achievment100k.isEarned = false;
            this.achievment300k.isEarned = false;
            this.achievment600k.isEarned = false;
            this.achievment1kKills.isEarned = false;
            this.achievment7_5kKills.isEarned = false;
            this.achievmentMaximum.isEarned = false;
            this.achievmentBulletsFired.isEarned = false;
            try
            {
                XDoc doc = MiscHelper.openDoc("ach.bin");
                if (doc != null)
                {
                    XNode node = MiscHelper.loadDoc(doc);
                  
                    String value = MiscHelper.getAttribute(node, "achievmentW1");
                    this.achievmentW1.isEarned = Bool.parseBool(value);
                    value = MiscHelper.getAttribute(node, "achievmentW2");
                    this.achievmentW2.isEarned = Bool.parseBool(value);
                    value = MiscHelper.getAttribute(node, "achievmentComplete");
                    this.achievmentComplete.isEarned = Bool.parseBool(value);
                    value = MiscHelper.getAttribute(node, "achievment100k");
                    this.achievment100k.isEarned = Bool.parseBool(value);
                    value = MiscHelper.getAttribute(node, "achievment300k");
                    this.achievment300k.isEarned = Bool.parseBool(value);
                    value = MiscHelper.getAttribute(node, "achievment600k");
                    this.achievment600k.isEarned = Bool.parseBool(value);
                    value = MiscHelper.getAttribute(node, "achievment1kKills");
                    this.achievment1kKills.isEarned = Bool.parseBool(value);
                    value = MiscHelper.getAttribute(node, "achievment7_5kKills");
                    this.achievment7_5kKills.isEarned = Bool.parseBool(value);
                    value = MiscHelper.getAttribute(node, "achievmentMaximum");
                    this.achievmentMaximum.isEarned = Bool.parseBool(value);
                    value = MiscHelper.getAttribute(node, "achievmentBulletsFired");
                    this.achievmentBulletsFired.isEarned = Bool.parseBool(value);

                    MiscHelper.closeOpenDoc(doc);
                }
            }
            catch{
            }
        }
        #endregion
    }
}
