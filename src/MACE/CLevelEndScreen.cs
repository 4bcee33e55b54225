/*
 * Runs the screen shown after a level ends or the game is over. LoadContent pulls the labels and
 * buttons out of the gameover.xml layout. reset chooses the game-over or victory headline and sets
 * the shown statistics to zero. After that, update handles input each frame and counts the shown
 * numbers up toward the players' real totals. The Restart and Main Menu buttons share a pair of
 * activation flags, the activate methods keep at most one of them set, and the blinking hover
 * image follows whichever one is set. LoadContent must run before reset or update, because every
 * label and button field is filled only there.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using DradeVia;

namespace MACE
{
    public class CLevelEndScreen
    {

        public GameActivity mainGame;

        /// <summary>
        /// True makes reset show the game-over panel and headline, and false shows the victory
        /// panel instead. It also decides whether performeMainMenu first confirms the menu's
        /// requester. The constructor sets it to true.
        /// </summary>
        public bool gameOver;

        // Ergebnis des letzten Durchgangs, damit man es animiert ramodeln kann
        public int currentLevelEndScore;
        /// <summary>
        /// These are the values currently shown on screen, not the real totals. updateLevelEndScore
        /// raises them step by step toward the player's figures, and reset puts them back to zero.
        /// </summary>
        public int currentLevelEndKilledEnemys;
        public int currentLevelEndFiredBulleds;

        /// <summary>
        /// Second player's shown-value counters, advanced only when exactly two players play.
        /// </summary>
        public int currentP2LevelEndScore;
        public int currentP2LevelEndKilledEnemys;
        public int currentP2LevelEndFiredBulleds;

        // auch hier muss der fSpriteBatch i nitial erzeugt sein!

        public SpriteBatch spriteBatch;

        /// <summary>
        /// Root of the loaded gameover.xml layout. draw renders everything in it, and the other
        /// layout fields are children of it looked up by name.
        /// </summary>
        public CLayoutObjXNA levelEndLayout;
        public CLayoutObjXNA headLine;

        /// <summary>
        /// Every centred label is placed on the middle of levelEndGameOver's image, even when the
        /// victory panel is the visible one. So this object must exist and have an image whenever
        /// labels are set.
        /// </summary>
        public CLayoutObjXNA levelEndGameOver;
        public CLayoutObjXNA levelEndVictory;

        public CLayoutObjXNA player1Score;
        public CLayoutObjXNA player1KilledEnemies;
        public CLayoutObjXNA player1FiredBullets;

        /// <summary>
        /// reset shows this block only in two-player games.
        /// </summary>
        public CLayoutObjXNA player2Summary;
        public CLayoutObjXNA player2Score;
        public CLayoutObjXNA player2KilledEnemies;
        public CLayoutObjXNA player2FiredBullets;

        // zeit bis zum naechsten UpdateSchritt
        public float updateShowLevelEndScore;

        /// <summary>
        /// The plain buttons are used for touch hit tests. The hover versions are the highlighted
        /// images that blink while their button is active, and they are also the centring reference
        /// for the button captions.
        /// </summary>
        public CLayoutObjXNA buttonMainMenu;
        public CLayoutObjXNA buttonMainMenuHover;
        public CLayoutObjXNA buttonRestart;
        public CLayoutObjXNA buttonRestartHover;

        /// <summary>
        /// After any activate call at most one of these is true. update reads them to decide what
        /// fire and stick movement do.
        /// </summary>
        public bool buttonRestartActivated;
        public bool buttonMainMenuActivated;

        /// <summary>
        /// Countdown to the next toggle of the active hover image. update sets it back to 0.01
        /// seconds after each toggle.
        /// </summary>
        public float buttonBlinkTime;

        /// <summary>
        /// Clears both highlights first, so only the restart hover ends up shown and flagged.
        /// </summary>
        public void activateRestartButton()
        {
            resetAllHoverButtons();

            buttonRestartHover.visible = true;
            buttonRestartActivated = true;

        }

        public void activateMainMenuButton()
        {
            resetAllHoverButtons();

            buttonMainMenuHover.visible = true;
            buttonMainMenuActivated = true;


        }

        /// <summary>
        /// Reloads the current level's data and only then switches to game mode, so game mode
        /// begins with the freshly loaded level.
        /// </summary>
        public void performeRestart()
        {
            mainGame.loadCurrentLevelData();
            mainGame.switchGameMode(EGMODE.GMODE_GAME);
        }

        public void performeMainMenu()
        {
            // Only after a won level (gameOver false) does it call the menu screen's requester
            // confirmation before switching. After a game over it goes straight to menu mode.
            if (gameOver == false)
            {
                mainGame.menuScreen.performeMenuRequesterOK();
            }

            mainGame.switchGameMode(EGMODE.GMODE_MENU);
        }

        /// <summary>
        /// Sets both flags false and hides both hover images. Both activate methods call it first,
        /// which keeps the one-active rule.
        /// </summary>
        public void resetAllHoverButtons()
        {
            buttonRestartActivated = buttonMainMenuActivated = false;

            buttonRestartHover.visible = false;
            buttonMainMenuHover.visible = false;
        }


        /// <summary>
        /// aktualisiert Stand der End Reports animiert
        /// </summary>
        /// <param name="time">
        /// A <see cref="System.Single"/>
        /// </param>
        public void updateLevelEndScore(float time)
        {
            CPlayer p1;
            CPlayer p2;
            int diff;

            p1 = mainGame.gameLoop.player1;
            p2 = mainGame.gameLoop.player2;

            // The timer counts down by the frame time, and a counting step happens only once it
            // reaches zero or below. It then restarts at a flat 0.05 seconds without carrying the
            // overshoot, so the counters advance at most twenty steps per second however long a
            // frame is.
            updateShowLevelEndScore -= time;

            if (updateShowLevelEndScore > 0)
                return;

            updateShowLevelEndScore = 0.05f;

            diff = 0;

            // Each step adds the largest of 10000, 1000, 100 or 10 that is still below the
            // remaining gap, otherwise 1, so the shown value never passes the real one. The score
            // is cast to int for the comparison. Example: a real score of 12345 counted from 0
            // goes 10000, 11000, 12000, 12100, 12200, 12300, 12310 to 12340, then 12341 to 12345,
            // 15 steps in all.
            if (currentLevelEndScore < (int)p1.score)
            {
                diff = (int)(p1.score - currentLevelEndScore);
                if (diff > 10000)
                    currentLevelEndScore += 10000;
                else if (diff > 1000)
                    currentLevelEndScore += 1000;
                else if (diff > 100)
                    currentLevelEndScore += 100;
                else if (diff > 10)
                    currentLevelEndScore += 10;
                else
                    currentLevelEndScore++;

            }

            // Killed enemies use the same stepping rule. A shown value that is already at or above
            // the real one is left as is, since these counters only ever count up.
            if (currentLevelEndKilledEnemys < p1.enemysKilled)
            {
                diff = p1.enemysKilled - currentLevelEndKilledEnemys;
                if (diff > 10000)
                    currentLevelEndKilledEnemys += 10000;
                else if (diff > 1000)
                    currentLevelEndKilledEnemys += 1000;
                else if (diff > 100)
                    currentLevelEndKilledEnemys += 100;
                else if (diff > 10)
                    currentLevelEndKilledEnemys += 10;
                else
                    currentLevelEndKilledEnemys++;

            }

            // Fired bullets follow the same stepping, checked in the same step as score and kills,
            // so all three counters can move at once.
            if (currentLevelEndFiredBulleds < p1.bulletsFired)
            {
                diff = p1.bulletsFired - currentLevelEndFiredBulleds;
                if (diff > 10000)
                    currentLevelEndFiredBulleds += 10000;
                else if (diff > 1000)
                    currentLevelEndFiredBulleds += 1000;
                else if (diff > 100)
                    currentLevelEndFiredBulleds += 100;
                else if (diff > 10)
                    currentLevelEndFiredBulleds += 10;
                else
                    currentLevelEndFiredBulleds++;

            }

            // nur einmal in einen String umwandeln, dann doch lieber durch die Gegend kopieren, schon wegen dem Drop Shadow Texture        
            player1Score.setText(ixleroCatalog.getString(MSG.MSG_IDSCORE) + "   " + Integer.toString(currentLevelEndScore));
            // Each label is recentred after setText because its width changes with the number. Its
            // X is the gameover panel's X plus XOffset plus half the image width, minus half the
            // label width.
            player1Score.pos.X = levelEndGameOver.pos.X + levelEndGameOver.XOffset + levelEndGameOver.image.Width / 2f - player1Score.Width / 2;
            player1KilledEnemies.setText(ixleroCatalog.getString(MSG.MSG_IDKILLEDENEMYS) + "   " + Integer.toString(currentLevelEndKilledEnemys));
            player1KilledEnemies.pos.X = levelEndGameOver.pos.X + levelEndGameOver.XOffset + levelEndGameOver.image.Width / 2f - player1KilledEnemies.Width / 2;
            player1FiredBullets.setText(ixleroCatalog.getString(MSG.MSG_IDBULLETS) + "   " + Integer.toString(currentLevelEndFiredBulleds));
            player1FiredBullets.pos.X = levelEndGameOver.pos.X + levelEndGameOver.XOffset + levelEndGameOver.image.Width / 2f - player1FiredBullets.Width / 2;

            // The second player's counters are advanced and shown only in two-player games.
            // Otherwise p2 is read but never touched.
            if (mainGame.gameLoop.players == 2)
            {
                if (currentP2LevelEndScore < (int)p2.score)
                {
                    diff = (int)(p2.score - currentP2LevelEndScore);
                    if (diff > 10000)
                        currentP2LevelEndScore += 10000;
                    else if (diff > 1000)
                        currentP2LevelEndScore += 1000;
                    else if (diff > 100)
                        currentP2LevelEndScore += 100;
                    else if (diff > 10)
                        currentP2LevelEndScore += 10;
                    else
                        currentP2LevelEndScore++;

                }

                if (currentP2LevelEndKilledEnemys < p2.enemysKilled)
                {
                    diff = p2.enemysKilled - currentP2LevelEndKilledEnemys;
                    if (diff > 10000)
                        currentP2LevelEndKilledEnemys += 10000;
                    else if (diff > 1000)
                        currentP2LevelEndKilledEnemys += 1000;
                    else if (diff > 100)
                        currentP2LevelEndKilledEnemys += 100;
                    else if (diff > 10)
                        currentP2LevelEndKilledEnemys += 10;
                    else
                        currentP2LevelEndKilledEnemys++;

                }

                if (currentP2LevelEndFiredBulleds < p2.bulletsFired)
                {
                    diff = p2.bulletsFired - currentP2LevelEndFiredBulleds;
                    if (diff > 10000)
                        currentP2LevelEndFiredBulleds += 10000;
                    else if (diff > 1000)
                        currentP2LevelEndFiredBulleds += 1000;
                    else if (diff > 100)
                        currentP2LevelEndFiredBulleds += 100;
                    else if (diff > 10)
                        currentP2LevelEndFiredBulleds += 10;
                    else
                        currentP2LevelEndFiredBulleds++;

                }

                // Same label text as player one, but built piece by piece with two spaces between
                // the caption and the number.
                String strResult;
                strResult = "";
                strResult += ixleroCatalog.getString(MSG.MSG_IDSCORE);
                strResult += "  ";
                strResult += Integer.toString(currentP2LevelEndScore);
                player2Score.setText(strResult);
                player2Score.pos.X = levelEndGameOver.pos.X + levelEndGameOver.XOffset + levelEndGameOver.image.Width / 2f - player2Score.Width / 2;
                strResult = "";
                strResult += ixleroCatalog.getString(MSG.MSG_IDKILLEDENEMYS);
                strResult += "  ";
                strResult += Integer.toString(currentP2LevelEndKilledEnemys);
                player2KilledEnemies.setText(strResult);
                player2KilledEnemies.pos.X = levelEndGameOver.pos.X + levelEndGameOver.XOffset + levelEndGameOver.image.Width / 2f - player2KilledEnemies.Width / 2;
                strResult = "";
                strResult += ixleroCatalog.getString(MSG.MSG_IDBULLETS);
                strResult += "  ";
                strResult += Integer.toString(currentP2LevelEndFiredBulleds);
                player2FiredBullets.setText(strResult);
                player2FiredBullets.pos.X = levelEndGameOver.pos.X + levelEndGameOver.XOffset + levelEndGameOver.image.Width / 2f - player2FiredBullets.Width / 2;

            }
        }


        /// <summary>
        /// called by GameActivity, when game always starts from scratch
        /// </summary>
        public void reset()
        {

            if (gameOver == true)
            {
                levelEndGameOver.visible = true;
                levelEndVictory.visible = false;
                // Trial builds show a fixed English headline instead of the catalog's game-over
                // text.
                if (mainGame.isTrial == true)
                {
                    headLine.setText("End of Demo - Thanks for playing");
                }
                else
                {
                    headLine.setText(ixleroCatalog.getString(MSG.MSG_IDGAMEOVER));
                }

                // The headline is centred after its text is set, using the same panel-centre rule
                // as the statistics labels.
                headLine.pos.X = levelEndGameOver.pos.X + levelEndGameOver.XOffset + levelEndGameOver.image.Width / 2f - headLine.Width / 2;
            }
            else
            {

                levelEndGameOver.visible = false;
                levelEndVictory.visible = true;
                headLine.setText(ixleroCatalog.getString(MSG.MSG_IDVICTORY));
                headLine.pos.X = levelEndGameOver.pos.X + levelEndGameOver.XOffset + levelEndGameOver.image.Width / 2f - headLine.Width / 2;
            }

            // Displayed labels and the counters they count up with start at zero.
            currentLevelEndScore = currentLevelEndKilledEnemys = currentLevelEndFiredBulleds = 0;
            currentP2LevelEndScore = currentP2LevelEndKilledEnemys = currentP2LevelEndFiredBulleds = 0;
            player1Score.setText(ixleroCatalog.getString(MSG.MSG_IDSCORE) + "  0");
            player1Score.pos.X = levelEndGameOver.pos.X + levelEndGameOver.XOffset + levelEndGameOver.image.Width / 2f - player1Score.Width / 2;
            player1KilledEnemies.setText(ixleroCatalog.getString(MSG.MSG_IDKILLEDENEMYS) + "  0");
            player1KilledEnemies.pos.X = levelEndGameOver.pos.X + levelEndGameOver.XOffset + levelEndGameOver.image.Width / 2f - player1KilledEnemies.Width / 2;
            player1FiredBullets.setText(ixleroCatalog.getString(MSG.MSG_IDBULLETS) + "  0");
            player1FiredBullets.pos.X = levelEndGameOver.pos.X + levelEndGameOver.XOffset + levelEndGameOver.image.Width / 2f - player1FiredBullets.Width / 2;

            // ist 2 Player an?
            if (mainGame.gameLoop.players == 2)
            {

                // The "player1" caption is shown only with two players and hidden otherwise. The
                // null check lets a layout without that object pass.
                CLayoutObjXNA layout = levelEndLayout.getObjByName("player1");
                if (layout != null)
                    layout.visible = true;

                player2Summary.visible = true;

                // Punkte zuruecksetzen
                String strResult;
                strResult = "";
                strResult += ixleroCatalog.getString(MSG.MSG_IDSCORE);
                strResult += "  0";
                player2Score.setText(strResult);
                player2Score.pos.X = levelEndGameOver.pos.X + levelEndGameOver.XOffset + levelEndGameOver.image.Width / 2f - player2Score.Width / 2;
                strResult = "";
                strResult += ixleroCatalog.getString(MSG.MSG_IDKILLEDENEMYS);
                strResult += "  0";
                player2KilledEnemies.setText(strResult);
                player2KilledEnemies.pos.X = levelEndGameOver.pos.X + levelEndGameOver.XOffset + levelEndGameOver.image.Width / 2f - player2KilledEnemies.Width / 2;
                strResult = "";
                strResult += ixleroCatalog.getString(MSG.MSG_IDBULLETS);
                strResult += "  0";
                player2FiredBullets.setText(strResult);
                player2FiredBullets.pos.X = levelEndGameOver.pos.X + levelEndGameOver.XOffset + levelEndGameOver.image.Width / 2f - player2FiredBullets.Width / 2;


            }
            else // ist 2 Player aus?
            {
                // not visible machen                
                CLayoutObjXNA layout = levelEndLayout.getObjByName("player1");
                if (layout != null)
                    layout.visible = false;

                player2Summary.visible = false;
            }
            // per Default ist die "MainMenu" aktiv
            activateMainMenuButton();

        }

        public CLevelEndScreen(GameActivity mGame)
        {
            // Keeps the game object for mode switches, level loading, input states and the menu
            // screen, all of which later methods reach through it.
            mainGame = mGame;

            spriteBatch = mainGame.spriteBatch;
            gameOver = true;
        }


        public void LoadContent(ContentManager Content)
        {
            levelEndLayout = new CLayoutObjXNA(mainGame);
            // The layout is loaded at the origin with zero offsets. Every later lookup in this
            // class reads objects from it.
            levelEndLayout.load("gameover.xml", 0, 0, 0.0f, 0.0f);

            // dann die zu faerende Labels han

            levelEndGameOver = levelEndLayout.getObjByName("gameover");

            levelEndVictory = levelEndLayout.getObjByName("victory");

            buttonMainMenu = levelEndLayout.getObjByName("buttonMainMenu");
            buttonMainMenuHover = levelEndLayout.getObjByName("buttonMainMenuHover");
            // Hover images start hidden. reset later highlights Main Menu as the default.
            buttonMainMenuHover.visible = false;

            buttonRestart = levelEndLayout.getObjByName("buttonRestart");
            buttonRestartHover = levelEndLayout.getObjByName("buttonRestartHover");
            buttonRestartHover.visible = false;

            player1Score = levelEndLayout.getObjByName("p1score");
            player1KilledEnemies = levelEndLayout.getObjByName("p1killed");
            player1FiredBullets = levelEndLayout.getObjByName("p1fired");

            player2Summary = levelEndLayout.getObjByName("player2sum");
            player2Score = levelEndLayout.getObjByName("p2score");
            player2KilledEnemies = levelEndLayout.getObjByName("p2killed");
            player2FiredBullets = levelEndLayout.getObjByName("p2fired");



            headLine = levelEndLayout.getObjByName("headline");

            // Str aendern per catalog (muss per scene erfolgen, da anderes catalog)
            CLayoutObjXNA caption = levelEndLayout.getObjByName("textMainMenu");
            // These captions are optional in the layout and are only texted and centred on their
            // hover button when found.
            if (caption != null)
            {
                caption.setText(ixleroCatalog.getString(MSG.MSG_IDPAUSEMAINMENUTEXT));
                caption.pos.X = buttonMainMenuHover.pos.X + buttonMainMenuHover.XOffset + buttonMainMenuHover.image.Width / 2f - caption.Width / 2;
            }

            caption = levelEndLayout.getObjByName("textRestartLevel");
            if (caption != null)
            {
                caption.setText(ixleroCatalog.getString(MSG.MSG_IDPAUSERESTARTTEXT));
                caption.pos.X = buttonRestartHover.pos.X + buttonRestartHover.XOffset + buttonRestartHover.image.Width / 2f - caption.Width / 2;
            }

            // The player captions are centred on the gameover panel like the statistics.
            caption = levelEndLayout.getObjByName("player1");
            if (caption != null)
            {
                caption.setText(ixleroCatalog.getString(MSG.MSG_IDPLAYER1));
                caption.pos.X = levelEndGameOver.pos.X + levelEndGameOver.XOffset + levelEndGameOver.image.Width / 2f - caption.Width / 2;
            }

            caption = levelEndLayout.getObjByName("player2");
            if (caption != null)
            {
                caption.setText(ixleroCatalog.getString(MSG.MSG_IDPLAYER2));
                caption.pos.X = levelEndGameOver.pos.X + levelEndGameOver.XOffset + levelEndGameOver.image.Width / 2f - caption.Width / 2;
            }
        }

        public void draw(Color defaultSceneColor)
        {
            // Everything in the layout is drawn in one batch with the game's orthographic matrix.
            // Begin and End must bracket drawAll.
            spriteBatch.Begin(GameActivity.orthoMatrix);

            // hole vom mainmenlayout 
            // draw all hier reicht
            levelEndLayout.drawAll(defaultSceneColor);

            spriteBatch.End();
        }

        public void update(float time)
        {

            // Android mobiles back button
            if (mainGame.isPressedBack())
            {
                // Android back leaves for the menu at once, without the requester confirmation
                // that performeMainMenu would do. The rest of update still runs in this frame.
                mainGame.switchGameMode(EGMODE.GMODE_MENU);
            }

            int moveHover = 0; // 0= keine Bewegung, 1= eins hoch , -1 eins weiter
            int moveVertical = 0; // -1 ein feld nach oben, 1 = ein feld nach unten

            bool pressedFire = false;

            // Only the active button's hover image is toggled. With no active flag, the counter is
            // still reloaded but nothing flips.
            if (buttonBlinkTime <= 0)
            {
                if (buttonRestartActivated)
                {
                    buttonRestartHover.visible = !buttonRestartHover.visible;
                }
                else
                    if (buttonMainMenuActivated)
                    {
                        buttonMainMenuHover.visible = !buttonMainMenuHover.visible;
                    }

                buttonBlinkTime = 0.01f;
            }
            else
            {
                buttonBlinkTime -= time;
            }

            if (mainGame.currentGamePadState != null)
            {
                if (mainGame.currentGamePadState[0].IsConnected == true)
                {

                    // A stick movement counts only on the frame the stick crosses the 0.3
                    // threshold compared with the previous state. Holding the stick therefore
                    // moves the selection once.
                    if ((mainGame.currentGamePadState[0].ThumbSticks.Left.X > 0.3) && (mainGame.previousGamePadState[0].ThumbSticks.Left.X < 0.3))
                    {
                        moveHover = 1;
                    }
                    else
                        if ((mainGame.currentGamePadState[0].ThumbSticks.Left.X < -0.3) && (mainGame.previousGamePadState[0].ThumbSticks.Left.X > -0.3))
                    {
                        moveHover = -1;
                    }

                    // Stick up gives -1 and stick down gives 1, so the vertical value runs
                    // opposite to the stick's Y.
                    if ((mainGame.currentGamePadState[0].ThumbSticks.Left.Y > 0.3) && (mainGame.previousGamePadState[0].ThumbSticks.Left.Y < 0.3))
                    {
                        moveVertical = -1;
                    }
                    else
                        if ((mainGame.currentGamePadState[0].ThumbSticks.Left.Y < -0.3) && (mainGame.previousGamePadState[0].ThumbSticks.Left.Y > -0.3))
                    {
                        moveVertical = 1;
                    }

                    // Fire triggers when A is released, not when it is pressed, while the pad's
                    // Back button triggers on the press.
                    if ((mainGame.currentGamePadState[0].IsButtonDown(Buttons.A) == false) && (mainGame.previousGamePadState[0].IsButtonDown(Buttons.A) == true))
                    {
                        pressedFire = true;
                    }

                    if ((mainGame.currentGamePadState[0].IsButtonDown(Buttons.Back) == true) && (mainGame.previousGamePadState[0].IsButtonDown(Buttons.Back) == false))
                    {
                        mainGame.switchGameMode(EGMODE.GMODE_MENU);
                    }

                }

                // When the pad is not connected, fire and both directions stay zero, so this block
                // changes nothing. If fire and a direction arrive in the same frame, the action
                // runs first and the highlight then still switches.
                if (buttonRestartActivated == true)
                {
                    if (pressedFire == true)
                    {
                        performeRestart();
                    }
                    // Richtung nutzen, macht keinen Unterschied, da nur zwei Elemente
                    if (moveVertical > 0)
                    {
                        activateMainMenuButton();
                    }
                    else
                        if (moveVertical < 0)
                        {
                            activateMainMenuButton();
                        }

                    else
                        if (moveHover > 0)
                        {
                            activateMainMenuButton();
                        }

                    else
                        if (moveHover < 0)
                        {
                            activateMainMenuButton();
                        }
                }
                else
                    if (buttonMainMenuActivated == true)
                    {
                        if (pressedFire == true)
                        {
                            performeMainMenu();
                        }
                        if (moveVertical > 0)
                        {
                            activateRestartButton();
                        }
                        else
                            if (moveVertical < 0)
                            {
                                activateRestartButton();
                            }
                        else
                            if (moveHover > 0)
                            {
                                activateRestartButton();
                            }

                        else
                            if (moveHover < 0)
                            {
                                activateRestartButton();
                            }

                    }
            }

            // TEST FUER TOUCHSCREEN
            Vector2 touchPos = mainGame.currentToucheState.Position(0);
            // The current and previous positions of touch index 0 are compared to detect a lift or
            // a movement.
            Vector2 previousTouchPos = mainGame.previouseToucheState.Position(0);

            // hat er einen Touch losgelassen?            
            if ((mainGame.currentToucheState.AnyTouch() == false) && (mainGame.previouseToucheState.AnyTouch() == true))
            {

                if (buttonRestart.pointInObj(touchPos.X, touchPos.Y) == true)
                {
                    performeRestart();
                }
                else
                    if (buttonMainMenu.pointInObj(touchPos.X, touchPos.Y) == true)
                    {
                        performeMainMenu();
                    }
            }
            else
                if (touchPos.X != previousTouchPos.X || touchPos.Y != previousTouchPos.Y)
                {
                    if (buttonRestart.pointInObj(touchPos.X, touchPos.Y) == true)
                    {
                        activateRestartButton();
                    }
                    else
                        if (buttonMainMenu.pointInObj(touchPos.X, touchPos.Y) == true)
                        {
                            activateMainMenuButton();
                        }
                }

            // The counters advance every frame after input handling, even in a frame where input
            // has already switched the game mode.
            updateLevelEndScore(time);

        }

    }
}
