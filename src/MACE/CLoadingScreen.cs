/*
 * Shows the loading picture before a level, loads the level data, then waits for the player to
 * start. currentState drives update: 0 does nothing and 1 moves to 2 after one update. State 2
 * calls the level load and moves to 3, and state 3 blinks the press-fire text and waits for A, a
 * lifted touch or a back button. setLevel picks one of three background images by level index and
 * drops its references to the other two. Both setLevel and reset put the state back to 0, where
 * update stays idle until currentState becomes 1.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using DradeVia;


namespace MACE
{
    public class CLoadingScreen
    {
        // alle gebrauchten Objekte im ueberblick

        public GameActivity mainGame;

        public SpriteBatch spriteBatch;

        public Texture2D loadingScreen1;
        public Texture2D loadingScreen2;
        public Texture2D loadingScreen3;

        public string pressFire;
        public string loading;
        public Vector2 pressFirePos;
        public Vector2 loadingPos;

        // current screen to draw
        public Texture2D currentBackground;

        // 0 = off
        // 1 = loading next image
        // 2 = loading level
        // 3 = wait for enter
        public int currentState;

        /// <summary>
        /// Seconds until the press-fire text next toggles. It is reloaded to 0.5 after each toggle
        /// in state 3.
        /// </summary>
        public float blinkPressFire;

        public bool showPressFire;

        /// <summary>
        /// Played once when the player leaves the wait state to start the game.
        /// </summary>
        private CSound getready;

        /// <summary>
        /// must be called, when you want get a ready screen for the next level
        /// </summary>
        public void reset()
        {
            currentState = 0;
        }

        public CLoadingScreen(GameActivity mGame)
        {
            mainGame = mGame;

            spriteBatch = mainGame.spriteBatch;            

            showPressFire = false;
            blinkPressFire = 0;
        }

        /// <summary>
        /// laed das passende Bild zum Level
        /// </summary>
        /// <param name="index">
        /// A <see cref="System.Int32"/>
        /// </param>
        public void setLevel(int index)
        {
            // Indices above 11 use the third image, 6 to 11 the second, and 5 or below the first.
            // For example, level 7 picks screenLoading2.
            if (index > 11)
            {
                // A picture is loaded, and currentBackground set, only when its slot is empty. The
                // other two slots are cleared, so switching back later loads them again.
                if (loadingScreen3 == null)
                {
                    if (loadingScreen1 != null)
                        loadingScreen1 = null;
                    if (loadingScreen2 != null)
                        loadingScreen2 = null;

                    loadingScreen3 = mainGame.Content.Load<Texture2D>("gfx/screenLoading3");
                    this.currentBackground = loadingScreen3;
                }
            }
            else
            {
                 if (index > 5)
                {
                    if (loadingScreen2 == null)
                    {
                        if (loadingScreen1 != null)
                            loadingScreen1 = null;
                        if (loadingScreen3 != null)
                            loadingScreen3 = null;

                        loadingScreen2 = mainGame.Content.Load<Texture2D>("gfx/screenLoading2");
                        this.currentBackground = loadingScreen2;
                    }
                }
                else
                {
                    if (loadingScreen1 == null)
                    {
                        if (loadingScreen2 != null)
                            loadingScreen2 = null;
                        if (loadingScreen3 != null)
                            loadingScreen3 = null;

                        loadingScreen1 = mainGame.Content.Load<Texture2D>("gfx/screenLoading1");
                        this.currentBackground = loadingScreen1;
                    }
                }

            }

            // State 0 is restored even when no new picture had to be loaded.
            currentState = 0;
        }

        public void LoadContent(ContentManager Content)
        {
            getready = new CSound(mainGame, "snd/getready");

            loading = ixleroCatalog.getString(MSG.MSG_IDLOADING);
            // The text is centred on x 1024 by subtracting half its measured width. Both strings
            // share y 1200 because draw shows only one of them at a time.
            loadingPos = new Vector2(1024 - mainGame.font1.MeasureString(loading).X/2, 1200);

            pressFire = ixleroCatalog.getString(MSG.MSG_IDPRESSFIRE);
            pressFirePos = new Vector2(1024 - mainGame.font1.MeasureString(pressFire).X / 2, 1200);            
        }

        public void draw(Color defaultSceneColor)
        {

            spriteBatch.Begin(GameActivity.orthoMatrix);
            // zeichne Hintergrundbild
            spriteBatch.Draw(currentBackground, Vector2.Zero, defaultSceneColor);

            // Press-fire appears only in state 3, and only during the visible half of its blink.
            // States 0 to 2 show the loading text.
            if (currentState == 3)
            {
                if (showPressFire)  
                 spriteBatch.DrawString(mainGame.font1, pressFire, pressFirePos, defaultSceneColor);
            }
            else
            {
                spriteBatch.DrawString(mainGame.font1, loading, loadingPos, defaultSceneColor);
            }

            spriteBatch.End();
        }

        public void update(float time)
        {
            bool dostart;

            dostart = false;

            if (currentState == 0)
                return;

            if (currentState == 1)
            {
                // State 1 only advances to 2, leaving one update between entering the loading
                // state and the level load.
                currentState = 2;
                return;
            }

            if (currentState == 2)
            {
                mainGame.loadCurrentLevelData();
                currentState = 3;          
                return;
            }

            

            // The blink runs only in state 3, because every earlier state returns above.
            if (blinkPressFire <= 0)
            {
                showPressFire = !showPressFire;
                blinkPressFire = 0.5f;
            }
            else
            {
                blinkPressFire -= time;
            }

            if( mainGame.currentGamePadState != null)
            {   
                if (mainGame.currentGamePadState[0].IsConnected)
                {
                    // A counts on its press edge, unlike the level end screen, which acts on
                    // release.
                    if ((mainGame.currentGamePadState[0].IsButtonDown(Buttons.A) == true) && (mainGame.previousGamePadState[0].IsButtonDown(Buttons.A) == false))
                    {
                        dostart = true;
                    }

                    if ((mainGame.currentGamePadState[0].IsButtonDown(Buttons.Back) == true) && (mainGame.previousGamePadState[0].IsButtonDown(Buttons.Back) == false))
                    {
                       mainGame.switchGameMode(EGMODE.GMODE_MENU);
                       return;
                    }

                }

              
                
            }

            // A touch counts on the frame it is lifted. Starting the game and playing the
            // get-ready sound happen only in state 3.
            if (((MouseStateExtensions.AnyTouch(mainGame.currentToucheState) == false) && (MouseStateExtensions.AnyTouch(mainGame.previouseToucheState) == true)) || (dostart == true))
            {
                if (currentState == 3)
                {
                    mainGame.switchGameMode(EGMODE.GMODE_GAME);
                    getready.play();
                }
            }

            // Android mobiles back button
            if (mainGame.isPressedBack())
            {
                // The Android back button is checked last, after a possible start in the same
                // frame.
                mainGame.switchGameMode(EGMODE.GMODE_MENU);
            }
        }
    }
}
