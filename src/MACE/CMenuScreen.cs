/*
 * Drives the main menu: LoadContent loads the menu and reset-requester layouts, localizes and
 * centers labels and focuses Play, after which update turns gamepad and touch input into one
 * focused button whose hover image blinks, and draw renders the layouts. Focus moves through the
 * activate methods, which clear all hover images and flags in resetAllHoverButtons before raising
 * one. The performe methods then act, mostly by changing settings on mainGame or its gameLoop and
 * switching game modes. The one- and two-player save slots decide which controls are enabled. The
 * settings panel, reset dialog and second-controller prompt each take over input while visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using DradeVia;

namespace MACE
{
    public class CMenuScreen
    {
        /// <summary>
        /// Layout built from mainMenu.xml in LoadContent. Every main-menu button, the settings
        /// panel and the second-controller prompt are looked up in it by name, so it must be loaded
        /// before any of those fields are used.
        /// </summary>
        public CLayoutObjXNA mainLayout;
        public GameActivity mainGame;
        public SpriteBatch spriteBatch;
        /// <summary>
        /// Scrolling backdrop built from menuLoop.xml. It stays null until setWorldBackground
        /// creates it, and draw and update skip it while it is null.
        /// </summary>
        public CLayoutObjXNA backgroundLayout;
        /// <summary>
        /// Set in LoadContent: X is taken from the loading screen and Y is fixed.
        /// </summary>
        public Vector2 loadingPos;
        /// <summary>
        /// Deferred request to call setWorldBackground, handled at the start of the next update and
        /// then cleared. performeButtonSettingsOK raises it when the settings panel closes.
        /// </summary>
        public bool loadMenuLoop;
        /// <summary>
        /// Deferred request to start the title song on the next update. performeSoundSettings
        /// raises it when the sound cycle turns music back on.
        /// </summary>
        public bool loadMusic;
        /// <summary>
        /// Total vertical offset applied to the background since it was created. It starts at 4096
        /// and is brought back to 0 once it passes 20480 at the end of update.
        /// </summary>
        public float backGroundOffset;
		
        /// <summary>
        /// Focus flags. resetAllHoverButtons clears all of them and each activate method then sets
        /// exactly one, so after any activate call only one is true. The blink chain and the
        /// gamepad navigation in update test them in a fixed order and act on the first one that is
        /// true.
        /// </summary>
        public bool buttonSoundActivated;
        public bool buttonControlActivated;
        public bool button3DActivated;
        public bool buttonScreenActivated;
        public bool buttonSettingsActivated;
        public bool buttonSettingsOKActivated;
        public bool buttonPlayerModeActivated;
        public bool buttonDifficultyActivated;
        public bool buttonResetActivated;
        public bool buttonPlayActivated;
        public bool buttonHighscoreActivated;
        public bool buttonHelpActivated;
        public bool buttonAwardsActivated;
        public bool buttonShareActivated;
        public bool buttonExitActivated;
        public bool buttonMenuRequesterOKActivated;
        public bool buttonMenuRequesterCancelActivated;

        

        /// <summary>
        /// Countdown until the focused hover image toggles again. update reduces it by the frame
        /// time and resets it to 0.01 after each toggle.
        /// </summary>
        public float blinkTime;
        /// <summary>
        /// Difficulty index 0, 1 or 2, shown by buttonEasy, buttonNormal or buttonHard.
        /// setDifficulty maps any other value back into range.
        /// </summary>
        public int difficulty;
        /// <summary>
        /// 0 for one player and 1 for two. setPlayerMode wraps any other value to 0, and
        /// performePlayerMode relies on that wrap to toggle the mode by incrementing it.
        /// </summary>
        public int playerMode;
        /// <summary>
        /// Saved level index for each mode, filled by setButtonsFromSavedData. A value of -1 means
        /// no save: the difficulty buttons become changeable and Reset is dimmed. The two
        /// difficulty indices below are the difficulties stored with those saves.
        /// </summary>
        public int onePlayerSaveGameLevelIndex;
        public int twoPlayerSaveGameLevelIndex;
        public int onePlayerSaveGameDifficultyIndex;
        public int twoPlayerSaveGameDifficultyIndex;

        /// <summary>
        /// Main-menu elements fetched from mainLayout by name. Their alpha also carries state:
        /// buttonEasy at 1 means the difficulty may be changed, and buttonReset at 1 means a save
        /// exists. The gamepad navigation tests these values to skip entries that are disabled.
        /// </summary>
        public CLayoutObjXNA buttonSinglePlayer;
        public CLayoutObjXNA buttonTwoPlayer;
        public CLayoutObjXNA buttonEasy;
        public CLayoutObjXNA buttonNormal;
        public CLayoutObjXNA buttonHard;
        public CLayoutObjXNA buttonReset;
        public CLayoutObjXNA buttonResetText;
        public CLayoutObjXNA buttonPlay;
        public CLayoutObjXNA buttonTextPlay;
        public CLayoutObjXNA buttonTextResume;
        public CLayoutObjXNA buttonAwards;
        public CLayoutObjXNA buttonHighscore;
        public CLayoutObjXNA buttonSettings;
        public CLayoutObjXNA buttonHelp;
        public CLayoutObjXNA buttonShare;
        public CLayoutObjXNA buttonExit;

        /// <summary>
        /// Settings panel elements. Only one of buttonNoSound, buttonMusicFx and buttonFx is
        /// visible at a time, matching the sound state, and likewise only one of button3D and
        /// button2D. buttonScreen is dimmed to 0.3 in 3D mode, and the navigation treats alpha 1 as
        /// enabled.
        /// </summary>
        public CLayoutObjXNA settingsOverlay;
        public CLayoutObjXNA buttonNoSound;
        public CLayoutObjXNA buttonMusicFx;
        public CLayoutObjXNA buttonFx;
        public CLayoutObjXNA button3D;
        public CLayoutObjXNA button2D;
        public CLayoutObjXNA buttonScreen;
        public CLayoutObjXNA buttonScreenText;
        public CLayoutObjXNA buttonSettingsOK;

        /// <summary>
        /// Highlight images. The focused button's hover image is switched on by its activate method
        /// and then blinked by update. Each hover object also serves as the anchor that LoadContent
        /// centers its label on.
        /// </summary>
        public CLayoutObjXNA buttonSinglePlayerHover;
        public CLayoutObjXNA buttonTwoPlayerHover;
        public CLayoutObjXNA buttonEasyHover;
        public CLayoutObjXNA buttonNormalHover;
        public CLayoutObjXNA buttonHardHover;
        public CLayoutObjXNA buttonResetHover;
        public CLayoutObjXNA buttonPlayHover;
        public CLayoutObjXNA buttonAwardsHover;
        public CLayoutObjXNA buttonHighscoreHover;
        public CLayoutObjXNA buttonSettingsHover;
        public CLayoutObjXNA buttonShareHover;
        public CLayoutObjXNA buttonExitHover;
        public CLayoutObjXNA buttonHelpHover;

        public CLayoutObjXNA buttonNoSoundHover;
        public CLayoutObjXNA buttonSettingsOKHover;
        public CLayoutObjXNA buttonMusicFxHover;
        public CLayoutObjXNA buttonFxHover;
        public CLayoutObjXNA button3DHover;
        public CLayoutObjXNA button2DHover;
        public CLayoutObjXNA buttonScreenHover;
        
        /// <summary>
        /// Frame of the settings panel, used only to center the panel's title text.
        /// </summary>
        public CLayoutObjXNA settingsFrame;

        /// <summary>
        /// Separate layout loaded from menuRequester.xml that holds the reset confirmation dialog.
        /// Its overlay is looked up there under the name "settingsOverlay", not in mainLayout.
        /// </summary>
        public CLayoutObjXNA menuRequester;
        public CLayoutObjXNA menuRequesterOverlay;
        public CLayoutObjXNA menuRequesterOK;
        public CLayoutObjXNA menuRequesterOKHover;
        public CLayoutObjXNA menuRequesterCancel;
        public CLayoutObjXNA menuRequesterCancelHover;
		
		/// <summary>
		/// Prompt shown when two-player mode is chosen but mainGame.setSecondGamePad fails. While
		/// it is visible it captures all input, and any confirmation calls
		/// performeSecondControlerOKButton. Its OK and OK-hover objects are fetched from the prompt
		/// object itself.
		/// </summary>
		private CLayoutObjXNA secondControlerOverlay;
		private CLayoutObjXNA textSecondControler;
		private CLayoutObjXNA buttonOKSecondControler;
		private CLayoutObjXNA buttonOKHoverSecondControler;
		
        /// <summary>
        /// Texture that draw places at buttonBuyPos, but only while mainGame.isTrial is true.
        /// </summary>
        private Texture2D buttonBuy;
        
        //Demo
        private Vector2 buttonBuyPos = new Vector2(1500, 500);
        /// <summary>
        /// Set by showPurchase when the marketplace was opened for a gamer. If it is still false
        /// afterwards, an error box is shown instead.
        /// </summary>
        private bool isGamePurchased;

        /// <summary>
        /// Only stores the game and its sprite batch. All layouts and buttons stay null until
        /// LoadContent runs.
        /// </summary>
        public CMenuScreen(GameActivity mGame)
        {
            mainGame = mGame;
            spriteBatch = mainGame.spriteBatch;
        }

        /// <summary>
        /// Creates the background once. If backgroundLayout already exists the call does nothing,
        /// so later calls from update and setButtonsFromSavedData leave it alone. A new layout is
        /// shifted by -256 in x and 4096 in y, and backGroundOffset starts at 4096 to track that y
        /// shift.
        /// </summary>
        public void setWorldBackground()
        {
            if (backgroundLayout == null)
            {
                backgroundLayout = new CLayoutObjXNA(mainGame);
                backgroundLayout.load("menuLoop.xml", 0, 0, 0, 0);
                backgroundLayout.addOffsetIgnoreSpeedAll(backgroundLayout, -256, 4096);
                backGroundOffset = 4096;
            }
        }

        /// <summary>
        /// Sets difficulty and shows the matching one of the three difficulty buttons. When the
        /// current mode has a save (index not -1), the argument is replaced by the saved
        /// difficulty. Example: playerMode 1, twoPlayerSaveGameLevelIndex 4 and
        /// twoPlayerSaveGameDifficultyIndex 2; then setDifficulty(0) ends with difficulty 2 and
        /// only buttonHard visible.
        /// </summary>
        public void setDifficulty(int diff)
        {
            difficulty = diff;
            if (playerMode == 0)
            {
                if (onePlayerSaveGameLevelIndex != -1)
                {
                    difficulty = onePlayerSaveGameDifficultyIndex;
                }
            }
            else
            {
                if (twoPlayerSaveGameLevelIndex != -1)
                {
                    difficulty = twoPlayerSaveGameDifficultyIndex;
                }
            }

            switch (difficulty)
            {
                case 0:
                    buttonEasy.visible = true;
                    buttonNormal.visible = false;
                    buttonHard.visible = false;
                    break;
                case 1:
                    buttonEasy.visible = false;
                    buttonNormal.visible = true;
                    buttonHard.visible = false;
                    break;
                case 2:
                    buttonEasy.visible = false;
                    buttonNormal.visible = false;
                    buttonHard.visible = true;
                    break;
                // Values outside 0..2, such as the 3 that performeDifficulty produces by
                // incrementing Hard, wrap by recursing with 0. That inner call applies the save
                // override again before it chooses a button.
                default:
                    setDifficulty(0);
                    break;
            }
        }

        /// <summary>
        /// Shows the button for the chosen mode and switches the panel between two looks. With a
        /// save, Reset is at full alpha, the difficulty buttons are dimmed to 0.3 and the play
        /// button reads Resume. Without one, Reset is dimmed, the difficulty buttons are at full
        /// alpha, the label reads Play and difficulty returns to 1. setDifficulty then makes the
        /// shown difficulty follow the save or that reset value.
        /// </summary>
        public void setPlayerMode(int mode)
        {
            playerMode = mode;
            switch (mode)
            {
                case 0:
                    buttonSinglePlayer.visible = true;
                    buttonTwoPlayer.visible = false;
                    if (onePlayerSaveGameLevelIndex != -1)
                    {
                        buttonReset.alpha = 1.0f;
                        buttonResetText.alpha = 1.0f;
                        buttonEasy.setAlpha(0.3f);
                        buttonNormal.setAlpha(0.3f);
                        buttonHard.setAlpha(0.3f);
                        buttonTextPlay.visible = false;
                        buttonTextResume.visible = true;
                    }
                    else
                    {
                        buttonReset.alpha = 0.3f;
                        buttonResetText.alpha = 0.3f;
                        buttonEasy.setAlpha(1.0f);
                        buttonNormal.setAlpha(1.0f);
                        buttonHard.setAlpha(1.0f);
                        buttonTextPlay.visible = true;
                        buttonTextResume.visible = false;
                        difficulty = 1;
                    }
                    break;
                case 1:
                    buttonSinglePlayer.visible = false;
                    buttonTwoPlayer.visible = true;
                    if (twoPlayerSaveGameLevelIndex != -1)
                    {
                        buttonReset.alpha = 1.0f;
                        buttonResetText.alpha = 1.0f;
                        buttonEasy.setAlpha(0.3f);
                        buttonNormal.setAlpha(0.3f);
                        buttonHard.setAlpha(0.3f);
                        buttonTextPlay.visible = false;
                        buttonTextResume.visible = true;
                    }
                    else
                    {
                        buttonReset.alpha = 0.3f;
                        buttonResetText.alpha = 0.3f;
                        buttonEasy.setAlpha(1.0f);
                        buttonNormal.setAlpha(1.0f);
                        buttonHard.setAlpha(1.0f);
                        buttonTextPlay.visible = true;
                        buttonTextResume.visible = false;
                        difficulty = 1;
                    }
                    break;

                // Any mode other than 0 or 1 wraps to 0 by recursion. After the inner call
                // returns, the outer call runs setDifficulty once more with the same difficulty,
                // which gives the same result.
                default:
                    setPlayerMode(0);
                    break;
            }
            setDifficulty(difficulty);
        }
        
        /// <summary>
        /// The two requester buttons trade focus through these methods. Like every activate method,
        /// each starts with resetAllHoverButtons so that only the new target is lit.
        /// </summary>
        public void activateMenuRequesterOK()
        {
            resetAllHoverButtons();
            menuRequesterOKHover.visible = true;
            buttonMenuRequesterOKActivated = true;
        }
        public void activateMenuRequesterCancel()
        {
            resetAllHoverButtons();
            menuRequesterCancelHover.visible = true;
            buttonMenuRequesterCancelActivated = true;
        }

        /// <summary>
        /// Confirms the reset. It deletes the current mode's save file, marks that slot empty,
        /// rebuilds the mode panel (which now shows Play and Normal), pushes player count and
        /// difficulty into gameLoop, closes the dialog and focuses Play. The slot must be set to -1
        /// before setPlayerMode and setDifficulty run, or both would still apply the deleted save's
        /// values.
        /// </summary>
        public void performeMenuRequesterOK()
        {
        	string filename;
        	if(playerMode==0){
        		filename="gamestate";
        	}
        	else{
        		filename="gamestate2pl";
        	}
            mainGame.deleteFile(filename);
            if (playerMode == 0)
            {
                onePlayerSaveGameLevelIndex = -1;
            }
            else
            {
                twoPlayerSaveGameLevelIndex = -1;
            }
            setPlayerMode(playerMode);
            setDifficulty(1);
            // Player count is 1 for mode 0 and 2 for any other mode. performePlayerMode and
            // performePlay use the same mapping.
            mainGame.gameLoop.players = (playerMode == 0) ? 1 : 2;
            mainGame.gameLoop.setLevelDifficultyFromIndex(difficulty);

            menuRequesterOverlay.visible = false;
            activatePlayButton();
        }

        /// <summary>
        /// Closes the dialog without touching the save and returns focus to Reset, the button that
        /// opened it.
        /// </summary>
        public void performeMenuRequesterCancel()
        {
            menuRequesterOverlay.visible = false;
            activateResetButton();
        }
        public void activatePlayButton()
        {
            resetAllHoverButtons();
            buttonPlayHover.visible = true;
            buttonPlayActivated = true;
        }
        public void activateAwardsButton()
        {
            resetAllHoverButtons();
            buttonAwardsHover.visible = true;
            buttonAwardsActivated = true;
        }
        /// <summary>
        /// Share and Exit only set their flag here. resetAllHoverButtons has just hidden their
        /// hover images, and those images appear once update's blink toggles them on.
        /// </summary>
        public void activateShareButton()
        {
            resetAllHoverButtons();
            buttonShareActivated = true;
        }
        public void activateExitButton()
        {
            resetAllHoverButtons();
            buttonExitActivated = true;
        }
        public void activateHighscoreButton()
        {
            resetAllHoverButtons();
            buttonHighscoreHover.visible = true;
            buttonHighscoreActivated = true;
        }
        public void activateSettingsButton()
        {
            resetAllHoverButtons();
            buttonSettingsHover.visible = true;
            buttonSettingsActivated = true;
        }
        public void activateSettingsOKButton()
        {
            resetAllHoverButtons();
            buttonSettingsOKHover.visible = true;
            buttonSettingsOKActivated = true;
        }
        public void activateHelpButton()
        {
            resetAllHoverButtons();
            buttonHelpHover.visible = true;
            buttonHelpActivated = true;
        }
        public void activateResetButton()
        {
            resetAllHoverButtons();
            buttonResetHover.visible = true;
            buttonResetActivated = true;
        }
        /// <summary>
        /// All three difficulty hover images are lit and then blink together, even though only one
        /// difficulty button is visible. The player-mode, 3D/2D and sound activations below do the
        /// same with their two or three hover images.
        /// </summary>
        public void activateDifficultyButton()
        {
            resetAllHoverButtons();
            buttonEasyHover.visible = true;
            buttonNormalHover.visible = true;
            buttonHardHover.visible = true;
            buttonDifficultyActivated = true;
        }
        public void activatePlayerModeButton()
        {
            resetAllHoverButtons();
            buttonSinglePlayerHover.visible = true;
            buttonTwoPlayerHover.visible = true;
            buttonPlayerModeActivated = true;
        }
        public void activate3DButton()
        {
            resetAllHoverButtons();
            button3DHover.visible = true;
            button2DHover.visible = true;
            button3DActivated = true;
        }
        public void activateScreenButton()
        {
            resetAllHoverButtons();
            buttonScreenHover.visible = true;
            buttonScreenActivated = true;
        }
        public void activateSoundButton()
        {
            resetAllHoverButtons();
            buttonNoSoundHover.visible = true;
            buttonMusicFxHover.visible = true;
            buttonFxHover.visible = true;
            buttonSoundActivated = true;
        }
        public void activateControlButton()
        {
            resetAllHoverButtons();
            buttonControlActivated = true;
        }

        /// <summary>
        /// Clears every hover image and every activation flag. It dereferences all the hover
        /// fields, including the requester's, so it can only run once LoadContent has fetched them
        /// all.
        /// </summary>
        public void resetAllHoverButtons()
        {
            buttonSettingsOKHover.visible = false;
            buttonSinglePlayerHover.visible = false;
            buttonTwoPlayerHover.visible = false;
            buttonEasyHover.visible = false;
            buttonNormalHover.visible = false;
            buttonHardHover.visible = false;
            buttonResetHover.visible = false;
            buttonPlayHover.visible = false;
            buttonSettingsHover.visible = false;
            buttonHighscoreHover.visible = false;
            buttonShareHover.visible = false;
            buttonExitHover.visible = false;
            buttonHelpHover.visible = false;
            buttonNoSoundHover.visible = false;
            buttonMusicFxHover.visible = false;
            buttonFxHover.visible = false;
            button3DHover.visible = false;
            button2DHover.visible = false;
            buttonScreenHover.visible = false;
            buttonAwardsHover.visible = false;
            menuRequesterOKHover.visible = false;
            menuRequesterCancelHover.visible = false;

            buttonMenuRequesterOKActivated = false;
            buttonMenuRequesterCancelActivated = false;
            buttonPlayActivated = false;
            buttonAwardsActivated = false;
            buttonHighscoreActivated = false;
            buttonSettingsActivated = false;
            buttonHelpActivated = false;
            buttonShareActivated = false;
            buttonExitActivated = false;
            buttonResetActivated = false;
            buttonDifficultyActivated = false;
            button3DActivated = false;
            buttonPlayerModeActivated = false;
            buttonScreenActivated = false;
            buttonSoundActivated = false;
            buttonSettingsOKActivated = false;
            buttonControlActivated = false;
        }

        /// <summary>
        /// Steps the difficulty 0→1→2→0, with the wrap coming from setDifficulty's default case,
        /// and passes the result to gameLoop. Nothing changes while the current mode has a save.
        /// Example: difficulty 2 and no save: the increment gives 3, setDifficulty wraps it to 0,
        /// and gameLoop receives 0.
        /// </summary>
        public void performeDifficulty()
        {
            bool canChangeDiff=true;
        	if (playerMode == 0)
            {
                if (onePlayerSaveGameLevelIndex != -1 )
                {
                    canChangeDiff=false;
                }
            }
            else
            {
                if (twoPlayerSaveGameLevelIndex != -1 )
                {
                    canChangeDiff=false;
                }
            }
        	if(canChangeDiff){
                setDifficulty(++difficulty);
                mainGame.gameLoop.setLevelDifficultyFromIndex(difficulty);
        	}
        }
        /// <summary>
        /// Toggles the mode by incrementing it: 0 becomes 1, and 1 becomes 2, which setPlayerMode
        /// wraps to 0. gameLoop's player count and difficulty are updated here only when the new
        /// mode has no save; performePlay sets them in every case. Entering two-player mode also
        /// asks mainGame for a second gamepad and shows the connection prompt if that fails.
        /// </summary>
        public void performePlayerMode()
        {
            // The mode changes before the save check, so the check below looks at the slot of the
            // mode just selected.
            setPlayerMode(++playerMode);
		    bool canChangeMode=true;
        	if (playerMode == 0)
            {
                if (onePlayerSaveGameLevelIndex != -1 )
                {
                    canChangeMode=false;
                }
            }
            else
            {
                if (twoPlayerSaveGameLevelIndex != -1 )
                {
                    canChangeMode=false;
                }
            }
        	if(canChangeMode){
                mainGame.gameLoop.players = (playerMode == 0) ? 1 : 2;
                mainGame.gameLoop.setLevelDifficultyFromIndex(difficulty);
        	}
			
        	if(playerMode != 0){
        		if (mainGame.setSecondGamePad() == false)
        		{
        			showConnectSecondControler();
        		}
        	}
        }

		/// <summary>
		/// Only makes the prompt visible. While it is visible, update routes confirm, cancel, Back
		/// and any tap to performeSecondControlerOKButton.
		/// </summary>
		private void showConnectSecondControler(){
			secondControlerOverlay.visible=true;
		}

        /// <summary>
        /// Opens the reset dialog with Cancel focused. The save is deleted only if the user moves
        /// to OK and confirms, which runs performeMenuRequesterOK.
        /// </summary>
        public void performeReset()
        {
            menuRequesterOverlay.visible = true;

            activateMenuRequesterCancel();
        }

        /// <summary>
        /// Hands the player count, difficulty and saved level index of the current mode to the
        /// game, then switches to the loading mode. The level index is -1 when the mode has no
        /// save, and loadingScreen.setLevel decides what that means.
        /// </summary>
        public void performePlay()
        {
            mainGame.gameLoop.players = (playerMode == 0) ? 1 : 2;
            mainGame.gameLoop.setLevelDifficultyFromIndex(difficulty);
            mainGame.loadingScreen.setLevel((playerMode == 0) ? onePlayerSaveGameLevelIndex : twoPlayerSaveGameLevelIndex);
            mainGame.switchGameMode(EGMODE.GMODE_LOADING);
        }

        /// <summary>
        /// Switches to the screen-adjust mode. Touch reaches this only while modi3D is false, and
        /// the gamepad only while buttonScreen has alpha 1.
        /// </summary>
        public void performeScreen()
        {
        	mainGame.switchGameMode(EGMODE.GMODE_ADJUSTSCREEN);
        }
        
        /// <summary>
        /// Lets mainGame flip the 3D flag, then reads GameActivity.modi3D back to show the matching
        /// button and to dim the screen button in 3D. The new setting is stored with saveConfig.
        /// </summary>
        public void performe3DMode()
        {
            mainGame.switch3DMode();
            if (GameActivity.modi3D == true)
            {
                button2D.visible = false;
                button3D.visible = true;
                buttonScreen.setAlpha(0.3f);
            }
            else
            {
                button2D.visible = true;
                button3D.visible = false;
                buttonScreen.setAlpha(1f);
            }
            mainGame.saveConfig();
        }
        
        /// <summary>
        /// Opens the platform's compose-message screen for mainGame.playerOne with a fixed message
        /// text. If that call throws, an asynchronous warning box with a single OK button asks the
        /// user to sign in to Xbox Live.
        /// </summary>
        public void performeShare()
        {
            try
            {
            	if(ixleroCatalog.de == false)
            	{
            		Guide.ShowComposeMessage(mainGame.playerOne, "Wow, I'm just playing M.A.C.E. - a great retro-style space shooter from indie games marketplace. Give it a try!!! You won't regret this.", null);
            	}
            	else
		        {
            		Guide.ShowComposeMessage(mainGame.playerOne, "Wow, ich spiele gerade M.A.C.E. - ein Retro-style Space Shooter aus dem Indie Games Marktplatz. Give it a try!!! Du wirst es nicht bereuen", null);
            	
            	}
            }
            catch (Exception)
            {
                IEnumerable<string> messageButtonLabels = new List<string> { "OK" };
                AsyncCallback errorCallback = new AsyncCallback(ErrorComposeMessage);
            	// ixleroCatalog.de chooses the German text, otherwise English.
            	if(ixleroCatalog.de == false)
            	{
                	Guide.BeginShowMessageBox("Please login to Xbox Live", "To share a message, please login to your Xbox live account", messageButtonLabels, 0, MessageBoxIcon.Warning, errorCallback, null);
            	}
                else
                {
                	Guide.BeginShowMessageBox("Nicht in Xbox Live eingeloggt", "zum senden einer Nachricht, loggen Sie sich bitte mit ihrem Xbox Live konto ein", messageButtonLabels, 0, MessageBoxIcon.Warning, errorCallback, null);
                
                }
            }
        }
        
        /// <summary>
        /// Completion callback for the warning box. It only ends the asynchronous call that
        /// BeginShowMessageBox started, and the chosen button is not read.
        /// </summary>
        private void ErrorComposeMessage(IAsyncResult result)
        {
            Guide.EndShowMessageBox(result);
        }

        /// <summary>
        /// Trial builds go to the purchase mode instead of quitting, and full builds call Exit. Any
        /// exception from either call is swallowed, so the menu stays active.
        /// </summary>
        public void performeExit()
        {
            try
            {
                if (mainGame.isTrial == true)
                {
                    mainGame.switchGameMode(EGMODE.GMODE_PURCHASE);
                }
                else
                {
                    mainGame.Exit();
                }
            }
            catch { }
        }
        /// <summary>
        /// Cycles (noSound, noMusic) through three states: (false,false) for music and effects,
        /// then (false,true) for effects only, then (true,true) for silence, then back to
        /// (false,false). Music stops at once when turned off but restarts only through loadMusic
        /// on the next update. Any other pair, such as (true,false), falls into the last branch and
        /// also returns to full sound. The second chain shows the button for the new state, and the
        /// setting is saved.
        /// </summary>
        public void performeSoundSettings()
        {
            if (mainGame.noSound == false && mainGame.noMusic == false)
            {
                mainGame.noMusic = true;
                mainGame.stopMusic();
                mainGame.playTitle = false;
            }
            else if (mainGame.noSound == false && mainGame.noMusic == true)
            {
                mainGame.noSound = true;
            }
            else
            {
                mainGame.noSound = false;
                mainGame.noMusic = false;
                loadMusic = true;
            }

            if (mainGame.noSound == false && mainGame.noMusic == false)
            {
                buttonMusicFx.visible = true;
                buttonNoSound.visible = false;
                buttonFx.visible = false;
            }
            else if (mainGame.noSound == false && mainGame.noMusic == true)
            {
                buttonMusicFx.visible = false;
                buttonNoSound.visible = false;
                buttonFx.visible = true;
            }
            else
            {
                buttonMusicFx.visible = false;
                buttonNoSound.visible = true;
                buttonFx.visible = false;
            }
            mainGame.saveConfig();
        }
        /// <summary>
        /// Closes the settings panel and returns focus to the Settings button. loadMenuLoop makes
        /// the next update call setWorldBackground, which builds the background only if it is still
        /// null.
        /// </summary>
        public void performeButtonSettingsOK()
        {
            settingsOverlay.visible = false;
            loadMenuLoop = true;
            activateSettingsButton();
        }
        public void performeHelp()
        {
        	mainGame.switchGameMode(EGMODE.GMODE_HOWTOPLAY);
        }
        
        /// <summary>
        /// The highscore and awards screens are opened by mainGame. This class changes none of its
        /// own state for them, and the help button likewise only switches game mode.
        /// </summary>
        public void performeHighscore()
        {
            mainGame.showHigscore();
        }
        
        public void performeAwards()
        {
            mainGame.showAchievements();
        }

        /// <summary>
        /// Draws everything inside one sprite batch, in this order: background, main menu, reset
        /// requester, and the buy button in trial builds. In 3D mode each layout's x offset is
        /// first set to GameActivity.inGameXOffset, and in 2D the offsets are left as they are.
        /// </summary>
        public void draw(Color defaultSceneColor)
        {

            spriteBatch.Begin(GameActivity.orthoMatrix);
            if (backgroundLayout != null)
            {
                if(GameActivity.modi3D == true)
                {
                    backgroundLayout.setXOffsetIgnoreSpeedAll(backgroundLayout, GameActivity.inGameXOffset);
                }
                backgroundLayout.drawAll(defaultSceneColor);
            }
            
            if(GameActivity.modi3D == true)
            {
                mainLayout.setXOffsetIgnoreSpeedAll(mainLayout, GameActivity.inGameXOffset);
            }
            mainLayout.drawAll(defaultSceneColor);
            
            if(GameActivity.modi3D == true)
            {
                menuRequester.setXOffsetIgnoreSpeedAll(menuRequester, GameActivity.inGameXOffset);
            }
            menuRequester.drawAll(defaultSceneColor);

            if (mainGame.isTrial == true)
            {
                spriteBatch.Draw(buttonBuy, buttonBuyPos, defaultSceneColor);
            }


            spriteBatch.End();

        }
        
        /// <summary>
        /// Builds all menu state. It loads the buy texture, recreates the background, clears the
        /// focus flags, loads both layouts, fetches every named element, localizes and centers
        /// labels, syncs the 3D and sound buttons with mainGame, and focuses Play. The layout files
        /// must contain every name used here without a null check; only label objects are tested
        /// for null.
        /// </summary>
        public void LoadContent(ContentManager Content)
        {
            buttonBuy = Content.Load<Texture2D>("gfx/menu/buttonBuy");

            // Setting backgroundLayout to null first makes setWorldBackground build a fresh layout
            // and reset backGroundOffset to 4096, even if an earlier load left one behind.
            backgroundLayout = null;
            setWorldBackground();

            // The flags are cleared directly here because resetAllHoverButtons would dereference
            // hover fields that are not loaded yet.
            buttonSoundActivated = false;
            button3DActivated = false;
            buttonSettingsActivated = false;
            buttonScreenActivated = false;
            buttonPlayerModeActivated = false;
            buttonDifficultyActivated = false;
            buttonResetActivated = false;
            buttonPlayActivated = false;
            buttonHighscoreActivated = false;
            buttonHelpActivated = false;
            buttonAwardsActivated = false;
            buttonControlActivated = false;
            buttonShareActivated = false;
            buttonExitActivated = false;

            // Element lookups follow the layout load. setPlayerMode below only needs the player,
            // difficulty, reset and play elements fetched before it.
            mainLayout = new CLayoutObjXNA(mainGame);
            mainLayout.load("mainMenu.xml", 0, 0, 1.1f, 0);
			
			// The second-controller prompt is fetched first. Its OK and OK-hover objects are
			// looked up inside it, and the prompt text is centered on the OK-hover image.
			secondControlerOverlay = mainLayout.getObjByName("secondControlerOverlay");
			
			buttonOKSecondControler = secondControlerOverlay.getObjByName("buttonOK");
			buttonOKHoverSecondControler = secondControlerOverlay.getObjByName("buttonOKHover");
			
			textSecondControler=mainLayout.getObjByName("textSecondControler");
			if(textSecondControler!=null)
			{
				textSecondControler.setText(ixleroCatalog.getString(MSG.MSG_IDCONNECTSECONDCONTROLER));
				// Centers the label on the hover image: the image's left edge (pos.X plus XOffset)
				// plus half the image width, minus half the label width. Example: pos.X 100,
				// XOffset 20, image width 200 and label width 80 give 100 + 20 + 100 - 40 = 180.
				// Every label below uses the same formula, each against its own anchor.
				textSecondControler.pos.X = buttonOKHoverSecondControler.pos.X + buttonOKHoverSecondControler.XOffset + buttonOKHoverSecondControler.image.Width / 2f - textSecondControler.Width / 2;
			
			}

            buttonSinglePlayer = mainLayout.getObjByName("buttonSinglePlayer");
            buttonTwoPlayer = mainLayout.getObjByName("buttonTwoPlayer");
            buttonEasy = mainLayout.getObjByName("buttonEasy");
            buttonNormal = mainLayout.getObjByName("buttonNormal");
            buttonHard = mainLayout.getObjByName("buttonHard");
            buttonReset = mainLayout.getObjByName("buttonReset");
            buttonResetText = mainLayout.getObjByName("buttonResetText");
            buttonPlay = mainLayout.getObjByName("buttonPlay");
            buttonTextPlay = mainLayout.getObjByName("buttonTextPlay");
            // The Play and Resume labels both start hidden. setPlayerMode, called just below,
            // shows the one that matches the save state.
            buttonTextPlay.visible = false;
            buttonTextResume = mainLayout.getObjByName("buttonTextResume");
            buttonTextResume.visible = false;
            setPlayerMode(0);
            // Without a one-player save, this replaces the Normal default that setPlayerMode set
            // with whatever onePlayerSaveGameDifficultyIndex holds at this point; values outside
            // 0..2 wrap to 0. With a save, the result is the saved difficulty either way.
            setDifficulty(onePlayerSaveGameDifficultyIndex);

            buttonAwards = mainLayout.getObjByName("buttonAwards");
            buttonHighscore = mainLayout.getObjByName("buttonHighscore");
            buttonSettings = mainLayout.getObjByName("buttonSettings");
            buttonHelp = mainLayout.getObjByName("buttonHelp");
            buttonShare = mainLayout.getObjByName("buttonShare");
            buttonExit = mainLayout.getObjByName("buttonExit");

            // The settings panel starts closed. It opens when Settings is confirmed on the gamepad
            // or tapped.
            settingsOverlay = mainLayout.getObjByName("settingsOverlay");
            settingsOverlay.visible = false;
            buttonSettingsOK = mainLayout.getObjByName("buttonSettingsOK");
            buttonSettingsOKHover = mainLayout.getObjByName("buttonSettingsOKHover");
            buttonNoSound = mainLayout.getObjByName("buttonNoSound");
            buttonMusicFx = mainLayout.getObjByName("buttonMusicFx");
            buttonFx = mainLayout.getObjByName("buttonFx");
            button3D = mainLayout.getObjByName("button3D");
            button2D = mainLayout.getObjByName("button2D");
            buttonScreen = mainLayout.getObjByName("buttonScreen");

            buttonSinglePlayerHover = mainLayout.getObjByName("buttonSinglePlayerHover");
            buttonTwoPlayerHover = mainLayout.getObjByName("buttonTwoPlayerHover");
            buttonEasyHover = mainLayout.getObjByName("buttonEasyHover");
            buttonNormalHover = mainLayout.getObjByName("buttonNormalHover");
            buttonHardHover = mainLayout.getObjByName("buttonHardHover");
            buttonResetHover = mainLayout.getObjByName("buttonResetHover");
            buttonPlayHover = mainLayout.getObjByName("buttonPlayHover");
            buttonAwardsHover = mainLayout.getObjByName("buttonAwardsHover");
            buttonShareHover = mainLayout.getObjByName("buttonShareHover");
            buttonExitHover = mainLayout.getObjByName("buttonExitHover");
            buttonHighscoreHover = mainLayout.getObjByName("buttonHighscoreHover");
            buttonSettingsHover = mainLayout.getObjByName("buttonSettingsHover");
            buttonHelpHover = mainLayout.getObjByName("buttonHelpHover");
            
            buttonNoSoundHover = mainLayout.getObjByName("buttonNoSoundHover");
            buttonMusicFxHover = mainLayout.getObjByName("buttonMusicFxHover");
            buttonFxHover = mainLayout.getObjByName("buttonFxHover");
            button3DHover = mainLayout.getObjByName("button3DHover");
            button2DHover = mainLayout.getObjByName("button2DHover");
            buttonScreenHover = mainLayout.getObjByName("buttonScreenHover");
			
            // The OK label of the settings panel is centered on its hover image like the other
            // labels.
            CLayoutObjXNA obj = mainLayout.getObjByName("buttonSettingsOKText");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDOKTEXT));
                obj.pos.X = buttonSettingsOKHover.pos.X + buttonSettingsOKHover.XOffset + buttonSettingsOKHover.image.Width / 2f - obj.Width / 2;
            }
			
			// The requester layout has to be loaded before activatePlayButton at the end, because
			// resetAllHoverButtons touches its two hover objects.
			menuRequester = new CLayoutObjXNA(mainGame);
            menuRequester.load("menuRequester.xml", 0, 0, 1.1f, 0);

            // The dialog starts hidden, and performeReset shows it.
            menuRequesterOverlay = menuRequester.getObjByName("settingsOverlay");
            menuRequesterOverlay.visible = false;
            CLayoutObjXNA reqframe = menuRequester.getObjByName("menuframe");
            CLayoutObjXNA textReset = menuRequester.getObjByName("textReset");
            if (textReset != null)
            {
                textReset.setText(ixleroCatalog.getString(MSG.MSG_IDREQUESTERRESETTEXT));
                // The reset question is centered on the dialog frame rather than on a button.
                textReset.pos.X = reqframe.pos.X + reqframe.XOffset + reqframe.image.Width / 2f - textReset.Width / 2;
            }
            menuRequesterOK = menuRequester.getObjByName("buttonOK");
            menuRequesterOKHover = menuRequester.getObjByName("buttonOKHover");
            CLayoutObjXNA textOK = menuRequester.getObjByName("textOK");
            if (textOK != null)
            {
                textOK.setText(ixleroCatalog.getString(MSG.MSG_IDOKTEXT));
                textOK.pos.X = menuRequesterOKHover.pos.X + menuRequesterOKHover.XOffset + menuRequesterOKHover.image.Width / 2f - textOK.Width / 2;
            }
            menuRequesterCancel = menuRequester.getObjByName("buttonCancel");
            menuRequesterCancelHover = menuRequester.getObjByName("buttonCancelHover");
            CLayoutObjXNA textCancel = menuRequester.getObjByName("textCancel");
            if (textCancel != null)
            {
                textCancel.setText(ixleroCatalog.getString(MSG.MSG_IDCANCELTEXT));
                textCancel.pos.X = menuRequesterCancelHover.pos.X + menuRequesterCancelHover.XOffset + menuRequesterCancelHover.image.Width / 2f - textCancel.Width / 2;
            }


            // settingsFrame must be fetched before the "SettingsOL" label further down, which is
            // centered on it.
            settingsFrame = mainLayout.getObjByName("settingsFrame");

            obj = mainLayout.getObjByName("1 Player");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDSINGLEPLAYERTEXT));
                obj.pos.X = buttonSinglePlayerHover.pos.X + buttonSinglePlayerHover.XOffset + buttonSinglePlayerHover.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("2 Player");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDTWOPLAYERTEXT));
                obj.pos.X = buttonTwoPlayerHover.pos.X + buttonTwoPlayerHover.XOffset + buttonTwoPlayerHover.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("Easy");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDEASYTEXT));
                obj.pos.X = buttonEasyHover.pos.X + buttonEasyHover.XOffset + buttonEasyHover.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("Normal");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDNORMALTEXT));
                obj.pos.X = buttonNormalHover.pos.X + buttonNormalHover.XOffset + buttonNormalHover.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("Hard");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDHARDTEXT));
                obj.pos.X = buttonHardHover.pos.X + buttonHardHover.XOffset + buttonHardHover.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("buttonResetText");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDRESETTEXT));
                obj.pos.X = buttonReset.pos.X + buttonReset.XOffset + buttonReset.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("buttonTextPlay");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDPLAYTEXT));
                obj.pos.X = buttonPlay.pos.X + buttonPlay.XOffset + buttonPlay.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("buttonTextResume");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDRESUMETEXT));
                obj.pos.X = buttonPlay.pos.X + buttonPlay.XOffset + buttonPlay.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("Awards");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDAWARDSTEXT));
                obj.pos.X = buttonAwards.pos.X + buttonAwards.XOffset + buttonAwards.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("Share");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDSHARE));
                obj.pos.X = buttonShare.pos.X + buttonShare.XOffset + buttonShare.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("Exit");
            if (obj != null)
            {
                // This label gets a fixed text instead of a catalog string.
                obj.setText("Exit");
                obj.pos.X = buttonExit.pos.X + buttonExit.XOffset + buttonExit.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("Highscore");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDHIGHSCORETEXT));
                obj.pos.X = buttonHighscore.pos.X + buttonHighscore.XOffset + buttonHighscore.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("Settings");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDSETTINGSTEXT));
                obj.pos.X = buttonSettings.pos.X + buttonSettings.XOffset + buttonSettings.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("Help");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDHELPTEXT));
                obj.pos.X = buttonHelp.pos.X + buttonHelp.XOffset + buttonHelp.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("SettingsOL");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDSETTINGSOLTEXT));
                obj.pos.X = settingsFrame.pos.X + settingsFrame.XOffset + settingsFrame.image.Width / 2f - obj.Width / 2;
            }

            // The three sound labels share one anchor, buttonNoSoundHover, so they land at the
            // same x. The 3D and 2D labels below likewise share button3DHover.
            obj = mainLayout.getObjByName("NoSound");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDNOSOUNDTEXT));
                obj.pos.X = buttonNoSoundHover.pos.X + buttonNoSoundHover.XOffset + buttonNoSoundHover.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("Music FX");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDMUSICFXTEXT));
                obj.pos.X = buttonNoSoundHover.pos.X + buttonNoSoundHover.XOffset + buttonNoSoundHover.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("FX");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDFXTEXT));
                obj.pos.X = buttonNoSoundHover.pos.X + buttonNoSoundHover.XOffset + buttonNoSoundHover.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("3D");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_ID3DMODE));
                obj.pos.X = button3DHover.pos.X + button3DHover.XOffset + button3DHover.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("2D");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_ID2DMODE));
                obj.pos.X = button3DHover.pos.X + button3DHover.XOffset + button3DHover.image.Width / 2f - obj.Width / 2;
            }

            obj = mainLayout.getObjByName("Screen");
            if (obj != null)
            {
                obj.setText(ixleroCatalog.getString(MSG.MSG_IDSCREEN));
                obj.pos.X = buttonScreenHover.pos.X + buttonScreenHover.XOffset + buttonScreenHover.image.Width / 2f - obj.Width / 2;
            }

            // Syncs the 3D/2D buttons with the current mode. The 3D branch also dims the screen
            // button to 0.3.
            if (GameActivity.modi3D == true)
            {
                button2D.visible = false;
                button3D.visible = true;
                buttonScreen.setAlpha(0.3f);
            }
            else
            {
                button2D.visible = true;
                button3D.visible = false;
            }

            // Same mapping from (noSound, noMusic) to the visible sound button as in
            // performeSoundSettings.
            if (mainGame.noSound == false && mainGame.noMusic == false)
            {
                buttonMusicFx.visible = true;
                buttonNoSound.visible = false;
                buttonFx.visible = false;
            }
            else if (mainGame.noSound == false && mainGame.noMusic == true)
            {
                buttonMusicFx.visible = false;
                buttonNoSound.visible = false;
                buttonFx.visible = true;
            }
            else
            {
                buttonMusicFx.visible = false;
                buttonNoSound.visible = true;
                buttonFx.visible = false;
            }
            
            // Sets the initial focus. It is placed after every hover lookup that
            // resetAllHoverButtons needs.
            activatePlayButton();
            
            blinkTime = 0;

            loadingPos = new Vector2(mainGame.loadingScreen.loadingPos.X,980);

            // Clears both deferred requests so the next update neither rebuilds the background nor
            // restarts the music.
            loadMenuLoop = false;
            loadMusic = false;
        }
        
        /// <summary>
        /// Reads level and difficulty for both save slots (0 for one player, 1 for two) from
        /// mainGame and rebuilds the menu from them. The mode goes back to single player, the shown
        /// difficulty is the one-player save's, and the 3D and sound buttons follow mainGame's
        /// current settings. It uses the button fields, so LoadContent must have run first. It ends
        /// by making sure the background exists.
        /// </summary>
        public void setButtonsFromSavedData()
        {
        	onePlayerSaveGameLevelIndex = mainGame.loadSavedLevelIndex(0);
            twoPlayerSaveGameLevelIndex = mainGame.loadSavedLevelIndex(1);
            onePlayerSaveGameDifficultyIndex = mainGame.loadSavedDifficultyIndex(0);
            twoPlayerSaveGameDifficultyIndex = mainGame.loadSavedDifficultyIndex(1);
            
            setPlayerMode(0);
            setDifficulty(onePlayerSaveGameDifficultyIndex);
            
            if (GameActivity.modi3D == true)
            {
                button2D.visible = false;
                button3D.visible = true;
            }
            else
            {
                button2D.visible = true;
                button3D.visible = false;
            }

            if (mainGame.noSound == false && mainGame.noMusic == false)
            {
                buttonMusicFx.visible = true;
                buttonNoSound.visible = false;
                buttonFx.visible = false;
            }
            else if (mainGame.noSound == false && mainGame.noMusic == true)
            {
                buttonMusicFx.visible = false;
                buttonNoSound.visible = false;
                buttonFx.visible = true;
            }
            else
            {
                buttonMusicFx.visible = false;
                buttonNoSound.visible = true;
                buttonFx.visible = false;
            }
            setWorldBackground();
        }
        
        /// <summary>
        /// Completion callback for the marketplace error box. It only ends the asynchronous call.
        /// </summary>
        public void ErrorMarketplace(IAsyncResult result)
        {
            Guide.EndShowMessageBox(result);
        }
        
        /// <summary>
        /// Looks through the signed-in gamers for the first one signed in to Xbox Live. The
        /// marketplace opens only if that gamer is mainGame.playerOne, and the search stops at the
        /// first Live gamer either way. If no marketplace was opened, an asynchronous error box
        /// with one OK button is shown, with the text chosen by ixleroCatalog.de.
        /// </summary>
        public void showPurchase()
        {
            isGamePurchased=false;
            
            //try to find a signed in gamer to enter marketplace (we need one to get access to marketplace, sorry)
            foreach (SignedInGamer sigendGamer in Gamer.SignedInGamers)
            {
                //is the user signed in with his live account?
                if (sigendGamer.IsSignedInToLive == true)
                {
                    //if the player entering marketplace is not the player who initialized us, don't continue (our gamer would have no permissions to charge via account)
                    if (sigendGamer.PlayerIndex != mainGame.playerOne)
                    {
                        break;
                    }
                    
                    //enter marketplace
                    Guide.ShowMarketplace(sigendGamer.PlayerIndex);
                    isGamePurchased = true;
                    break;
                }
            }

            //if we didnt found a gamer to enter with, show this error message!
            if (isGamePurchased == false)
            {
                IEnumerable<string> messageButtonLabels = new List<string> { "OK" };
                AsyncCallback errorCallback = new AsyncCallback(ErrorMarketplace);
                if(ixleroCatalog.de == false)
                {
                	Guide.BeginShowMessageBox("error entering marketplace", "couldn´t get acces to marketplace\n\nprobably your current profile have not enough permissions or you're not signed in.\n\nMaybe the gamepad you are playing with is not logged in with a live account. Please fix it and try again.", messageButtonLabels, 0, MessageBoxIcon.Error, errorCallback, null);
                }
                else
                {
                	Guide.BeginShowMessageBox("Fehler beim öffnen des Marketplace", "Konnte auf den Marketplace nicht zugreifen.\n\nEventuell hat das aktuelle GamePad-Profil nicht die benötigten Rechte oder ist in XBox Live nicht angemeldet.\n\nBitte melde dich mit deinem XBox Live Konto an und versuche es erneut.", messageButtonLabels, 0, MessageBoxIcon.Error, errorCallback, null);
                }
            }
        }

        /// <summary>
        /// Runs once per frame with the elapsed time. It handles, in order: trial Back presses,
        /// deferred background and music requests, Back closing of overlays, hover blinking,
        /// gamepad navigation, touch input, and background scrolling. The gamepad and touch
        /// sections each check the settings panel, second-controller prompt, requester and main
        /// menu in that order, so input reaches only the first visible layer.
        /// </summary>
        public void update(float time)

        {

            // In trial builds, releasing Back on pad 0 (down last frame, up now) opens the
            // marketplace. This runs independently of the isPressedBack handling below.
            if (mainGame.isTrial == true)
            {
                if (mainGame.currentGamePadState[0].IsButtonUp(Buttons.Back) == true && mainGame.previousGamePadState[0].IsButtonDown(Buttons.Back) == true)
                {
                    showPurchase();
                }
            }

            // Deferred requests are handled at the start of the frame and cleared after one use.
            if (loadMenuLoop == true)
            {
                setWorldBackground();
                loadMenuLoop = false;
            }
            if (loadMusic == true)
            {
                mainGame.playTitleSong();
                loadMusic = false;
            }

            // Back first closes whatever is open: the settings panel, then the reset dialog (focus
            // returns to Reset), then the second-controller prompt. Only when nothing is open does
            // it leave the menu, going to the purchase mode in trial builds and to the start mode
            // otherwise.
            if (mainGame.isPressedBack() == true)
            {
                if (settingsOverlay.visible == true)
                {
                    performeButtonSettingsOK();
                }
                else if (menuRequesterOverlay.visible == true)
                {
                    menuRequesterOverlay.visible = false;
                    activateResetButton();
                }
                else if (secondControlerOverlay.visible == true)
                {
                    secondControlerOverlay.visible = false;
                    // The prompt is hidden before the retry, and performeSecondControlerOKButton
                    // falls back to one player if no second pad can be set.
                    performeSecondControlerOKButton();
                }
                else
                {
                    if (mainGame.isTrial == true)
                    {
                        mainGame.switchGameMode(EGMODE.GMODE_PURCHASE);
                    }
                    else
                    {
                        mainGame.switchGameMode(EGMODE.GMODE_START);
                    }
                }
            }

            // When the countdown reaches zero, the hover images of the first active flag in this
            // chain are toggled and the countdown restarts at 0.01, in the units of time. The
            // prompt's OK button is checked before any flag, so it takes priority while the prompt
            // is open. The activate methods light all of a flag's images at once, so those images
            // blink in step.
            if (blinkTime <= 0)
            {
				if(secondControlerOverlay.visible == true)
				{
					buttonOKHoverSecondControler.visible = !buttonOKHoverSecondControler.visible;
				}
				else if (buttonPlayActivated == true)
                {
                    buttonPlayHover.visible = !buttonPlayHover.visible;
                }
                else if (buttonAwardsActivated == true)
                {
                    buttonAwardsHover.visible = !buttonAwardsHover.visible;
                }
                else if (buttonHighscoreActivated == true)
                {
                    buttonHighscoreHover.visible = !buttonHighscoreHover.visible;
                }
                else if (buttonSettingsActivated == true)
                {
                    buttonSettingsHover.visible = !buttonSettingsHover.visible;
                }
                else if (buttonShareActivated == true)
                {
                    buttonShareHover.visible = !buttonShareHover.visible;
                }
                else if (buttonExitActivated == true)
                {
                    buttonExitHover.visible = !buttonExitHover.visible;
                }
                else if (buttonHelpActivated == true)
                {
                    buttonHelpHover.visible = !buttonHelpHover.visible;
                }
                else if (buttonResetActivated == true)
                {
                    buttonResetHover.visible = !buttonResetHover.visible;
                }
                else if (buttonDifficultyActivated == true)
                {
                    buttonEasyHover.visible = !buttonEasyHover.visible;
                    buttonNormalHover.visible = !buttonNormalHover.visible;
                    buttonHardHover.visible = !buttonHardHover.visible;
                }
                else if (buttonPlayerModeActivated == true)
                {
                    buttonSinglePlayerHover.visible = !buttonSinglePlayerHover.visible;
                    buttonTwoPlayerHover.visible = !buttonTwoPlayerHover.visible;
                }
                else if (button3DActivated == true)
                {
                    button3DHover.visible = !button3DHover.visible;
                    button2DHover.visible = !button2DHover.visible;
                }
                else if (buttonScreenActivated == true)
                {
                    buttonScreenHover.visible = !buttonScreenHover.visible;
                }
                else if (buttonSoundActivated == true)
                {
                    buttonNoSoundHover.visible = !buttonNoSoundHover.visible;
                    buttonMusicFxHover.visible = !buttonMusicFxHover.visible;
                    buttonFxHover.visible = !buttonFxHover.visible;
                }
                else if (buttonSettingsOKActivated == true)
                {
                    buttonSettingsOKHover.visible = !buttonSettingsOKHover.visible;
                }
                else if (buttonMenuRequesterOKActivated == true)
                {
                    menuRequesterOKHover.visible = !menuRequesterOKHover.visible;
                }
                else if (buttonMenuRequesterCancelActivated == true)
                {
                    menuRequesterCancelHover.visible = !menuRequesterCancelHover.visible;
                }
                blinkTime = 0.01f;
            }
            else
            {
                blinkTime = blinkTime - time;
            }

            #region MenuControls

            // Per-frame input summary from gamepad 0 only. menuX and menuY are steps of -1, 0 or
            // 1, and menuActivate and menuCancel are single-frame presses of A and B.
            int menuX = 0;
            int menuY = 0;
            bool menuActivate = false;
            bool menuCancel = false;

            // The main layout is updated every frame before input is read, whether or not a pad is
            // connected.
            mainLayout.update(time);

            if (mainGame.currentGamePadState != null)
            {
                if (mainGame.currentGamePadState[0].IsConnected == true)
                {
                    // A step counts only on the frame the left stick crosses 0.3 outward, so
                    // holding the stick gives one move. Example: previous X 0.1 and current X 0.5
                    // give menuX 1, while a later frame at 0.6 after 0.5 gives nothing. Y is
                    // flipped: pushing up gives menuY -1, which the navigation treats as moving
                    // up.
                    if (mainGame.currentGamePadState[0].ThumbSticks.Left.X > 0.3 && mainGame.previousGamePadState[0].ThumbSticks.Left.X < 0.3)
                    {
                        menuX = 1;
                    }
                    else if (mainGame.currentGamePadState[0].ThumbSticks.Left.X < -0.3 && mainGame.previousGamePadState[0].ThumbSticks.Left.X > -0.3)
                    {
                        menuX = -1;
                    }

                    if (mainGame.currentGamePadState[0].ThumbSticks.Left.Y > 0.3 && mainGame.previousGamePadState[0].ThumbSticks.Left.Y < 0.3)
                    {
                        menuY = -1;
                    }
                    else if (mainGame.currentGamePadState[0].ThumbSticks.Left.Y < -0.3 && mainGame.previousGamePadState[0].ThumbSticks.Left.Y > -0.3)
                    {
                        menuY = 1;
                    }

                    // A and B count only on the frame they go down, so a held button fires once.
                    if (mainGame.currentGamePadState[0].IsButtonDown(Buttons.A) == true && mainGame.previousGamePadState[0].IsButtonDown(Buttons.A) == false)
                    {
                        menuActivate = true;
                    }
                    if (mainGame.currentGamePadState[0].IsButtonDown(Buttons.B) == true && mainGame.previousGamePadState[0].IsButtonDown(Buttons.B) == false)
                    {
                        menuCancel = true;
                    }

                }

                // With the settings panel open, its four entries are Sound, 3D, Screen and OK, and
                // Screen is skipped whenever its alpha is not 1, which is in 3D mode. B closes the
                // panel. That clears every focus flag and focuses Settings, so none of the
                // branches below act in the same frame.
                if (settingsOverlay.visible == true)
                {
                    if (menuCancel == true)
                    {
                        performeButtonSettingsOK();
                    }
                    if (buttonSoundActivated == true)
                    {
                        if (menuActivate == true)
                        {
                            performeSoundSettings();
                        }

                        // From Sound, down goes to 3D and up wraps to OK. Right goes to Screen
                        // when it is enabled and to 3D otherwise, and left always goes to 3D.
                        if (menuY > 0)
                        {
                            activate3DButton();
                        }
                        else if (menuY < 0)
                        {
                            activateSettingsOKButton();
                        }
                        else if (menuX > 0)
                        {
                            if (buttonScreen.alpha == 1)
                            {
                                activateScreenButton();
                            }
                            else
                            {
                                activate3DButton();
                            }
                        }
                        else if (menuX < 0)
                        {
                            activate3DButton();
                        }
                    }

                    else if (button3DActivated == true)
                    {
                        if (menuActivate == true)
                        {
                            performe3DMode();
                        }

                        // From 3D, down goes to OK and up goes to Sound. Both left and right go to
                        // Screen when it is enabled; otherwise right goes to OK and left to Sound.
                        if (menuY > 0)
                        {
                            activateSettingsOKButton();
                        }
                        else if (menuY < 0)
                        {
                            activateSoundButton();
                        }
                        else if (menuX > 0)
                        {
                            if (buttonScreen.alpha == 1)
                            {
                                activateScreenButton();
                            }
                            else
                            {
                                activateSettingsOKButton();
                            }
                        }
                        else if (menuX < 0)
                        {
                            if (buttonScreen.alpha == 1)
                            {
                                activateScreenButton();
                            }
                            else
                            {
                                activateSoundButton();
                            }
                        }
                    }
                    else if (buttonScreenActivated == true)
                    {
                        if (menuActivate == true)
                        {
                            performeScreen();
                        }

                        // From Screen, up goes to Sound, down goes to OK, and either side goes
                        // back to 3D.
                        if (menuY > 0)
                        {
                            activateSettingsOKButton();
                        }
                        else if (menuY < 0)
                        {
                            activateSoundButton();
                        }
                        else if (menuX > 0)
                        {
                            activate3DButton();
                        }
                        else if (menuX < 0)
                        {
                            activate3DButton();
                        }
                    }
                    else if (buttonSettingsOKActivated == true)
                    {
                        if (menuActivate == true)
                        {
                            performeButtonSettingsOK();
                        }

                        // From OK, down wraps to Sound and up goes to 3D. Right goes to Sound and
                        // left to 3D, so Screen is never reached directly from OK.
                        if (menuY > 0)
                        {
                            activateSoundButton();
                        }
                        else if (menuY < 0)
                        {
                            activate3DButton();
                        }
                        else if (menuX > 0)
                        {
                            activateSoundButton();
                        }
                        else if (menuX < 0)
                        {
                            activate3DButton();
                        }
                    }
                }
				else if (secondControlerOverlay.visible == true)
				{
					// While the second-controller prompt is open, A or B retries the pad
					// assignment, and stick moves are ignored.
					if (menuActivate == true || menuCancel == true)
					{
						performeSecondControlerOKButton();
					}
				}
				else if (menuRequesterOverlay.visible == true)
				{
					// B closes the reset dialog and focuses Reset. That clears the requester
					// flags, so the OK and Cancel branches below do nothing this frame.
					if (menuCancel == true)
					{
						menuRequesterOverlay.visible = false;
				        activateResetButton();
					}
					
					if (buttonMenuRequesterOKActivated == true)
					{
						if (menuActivate == true)
						{
						    performeMenuRequesterOK();
						}
					
						// With only two buttons, any stick direction moves focus from OK to
						// Cancel, and the block below does the reverse.
						if (menuY > 0)
						{
							activateMenuRequesterCancel();
						}
						else if (menuY < 0)
						{
							activateMenuRequesterCancel();
						}
						else if (menuX > 0)
						{
							activateMenuRequesterCancel();
						}
						else if (menuX < 0)
						{
							activateMenuRequesterCancel();
						}
					}
					else if (buttonMenuRequesterCancelActivated == true)
					{
						if (menuActivate == true)
						{
						    performeMenuRequesterCancel();
						}
					
						if (menuY > 0)
						{
							activateMenuRequesterOK();
						}
						else if (menuY < 0)
						{
							activateMenuRequesterOK();
						}
						else if (menuX > 0)
						{
							activateMenuRequesterOK();
						}
						else if (menuX < 0)
						{
							activateMenuRequesterOK();
						}
					}
				}
                else
                {
                    // Main menu. Left and right walk a ring: player mode, difficulty, play, reset,
                    // awards, highscore, settings, help, share, exit, then back to player mode.
                    // Difficulty is skipped while buttonEasy's alpha is not 1, and Reset while its
                    // alpha is not 1. Up and down move between the group from player mode to reset
                    // and the group from awards to exit.
                    if (buttonSettingsActivated == true)
                    {
                        if (menuActivate == true)
                        {
                            // Confirming Settings opens the panel with Sound focused. A touch tap
                            // on Settings opens the panel without changing focus.
                            settingsOverlay.visible = true;
                            activateSoundButton();
                        }
                        else if (menuX < 0)
                        {
                            activateHighscoreButton();
                        }
                        else if (menuX > 0)
                        {
                            activateHelpButton();
                        }
                        else if (menuY < 0)
                        {
                            activatePlayButton();
                        }
                    }
                    else if (buttonPlayerModeActivated == true)
                    {
                        if (menuActivate == true)
                        {
                            performePlayerMode();
                        }
                        else if (menuX > 0)
                        {
                            // Right skips to Play when the difficulty buttons are dimmed by a
                            // save.
                            if (buttonEasy.alpha == 1)
                            {
                                activateDifficultyButton();
                            }
                            else
                            {
                                activatePlayButton();
                            }
                        }
                        else if (menuX < 0)
                        {
                            activateExitButton();
                        }
                        else if (menuY > 0)
                        {
                            activateAwardsButton();
                        }
                    }
                    else if (buttonDifficultyActivated == true)
                    {
                        if (menuActivate == true)
                        {
                            performeDifficulty();
                        }
                        else if (menuX > 0)
                        {
                            activatePlayButton();
                        }
                        else if (menuX < 0)
                        {
                            activatePlayerModeButton();
                        }
                        else if (menuY > 0)
                        {
                            activateHighscoreButton();
                        }
                    }
                    else if (buttonResetActivated == true)
                    {
                        if (menuActivate == true)
                        {
                            performeReset();
                        }
                        else if (menuX > 0)
                        {
                            activateAwardsButton();
                        }
                        else if (menuX < 0)
                        {
                            activatePlayButton();
                        }
                        else if (menuY > 0)
                        {
                            activateHelpButton();
                        }
                    }
                    else if (buttonPlayActivated == true)
                    {
                        if (menuActivate == true)
                        {
                            performePlay();
                        }
                        else if (menuX > 0)
                        {
                            resetAllHoverButtons();
                            // Right goes to Reset only when a save exists, and otherwise straight
                            // on to Awards.
                            if (buttonReset.alpha == 1)
                            {
                                activateResetButton();
                            }
                            else
                            {
                                activateAwardsButton();
                            }
                        }
                        else if (menuX < 0)
                        {
                            resetAllHoverButtons();
                            if (buttonEasy.alpha == 1)
                            {
                                activateDifficultyButton();
                            }
                            else
                            {
                                activatePlayerModeButton();
                            }
                        }
                        else if (menuY > 0)
                        {
                            activateSettingsButton();
                        }
                    }
                    else if (buttonHighscoreActivated == true)
                    {
                        if (menuActivate == true)
                        {
                            performeHighscore();
                        }

                        // Unlike the upper entries, the lower ones test navigation even on a frame
                        // where A was pressed. A press and a stick step on the same frame
                        // therefore both take effect.
                        if (menuX < 0)
                        {
                            activateAwardsButton();
                        }
                        else if (menuX > 0)
                        {
                            activateSettingsButton();
                        }
                        else if (menuY < 0)
                        {
                            if (buttonEasy.alpha == 1)
                            {
                                activateDifficultyButton();
                            }
                            else
                            {
                                activatePlayButton();
                            }
                        }
                    }
                    else if (buttonHelpActivated == true)
                    {
                        if (menuActivate == true)
                        {
                            performeHelp();
                        }

                        if (menuX < 0)
                        {
                            activateSettingsButton();
                        }
                        else if (menuX > 0)
                        {
                            activateShareButton();
                        }
                        else if (menuY < 0)
                        {
                            if (buttonReset.alpha == 1)
                            {
                                activateResetButton();
                            }
                            else
                            {
                                activatePlayButton();
                            }
                        }
                    }
                    else if (buttonShareActivated == true)
                    {
                        if (menuActivate == true)
                        {
                            performeShare();
                        }

                        if (menuX < 0)
                        {
                            activateHelpButton();
                        }
                        else if (menuX > 0)
                        {
                            activateExitButton();
                        }
                        else if (menuY < 0)
                        {
                            if (buttonReset.alpha == 1)
                            {
                                activateResetButton();
                            }
                            else
                            {
                                activatePlayButton();
                            }
                        }
                    }
                    else if (buttonExitActivated == true)
                    {
                        if (menuActivate == true)
                        {
                            performeExit();
                        }

                        if (menuX < 0)
                        {
                            activateShareButton();
                        }
                        else if (menuX > 0)
                        {
                            activatePlayerModeButton();
                        }
                        else if (menuY < 0)
                        {
                            if (buttonReset.alpha == 1)
                            {
                                activateResetButton();
                            }
                            else
                            {
                                activatePlayButton();
                            }
                        }
                    }
                    else if (buttonAwardsActivated == true)
                    {
                        if (menuActivate == true)
                        {
                            performeAwards();
                        }
                        if (menuX > 0)
                        {
                            activateHighscoreButton();
                        }
                        else if (menuX < 0)
                        {
                            resetAllHoverButtons();
                            if (buttonReset.alpha == 1)
                            {
                                activateResetButton();
                            }
                            else
                            {
                                activatePlayButton();
                            }
                        }
                        else if (menuY < 0)
                        {
                            activatePlayerModeButton();
                        }
                    }
                }
            }
            #endregion

            #region MouseControls

            // Touch uses point 0 of the current and previous touch states. A tap fires on release,
            // the first frame with no touch after a frame with one, and is hit-tested at pos.
            // Otherwise any movement of pos only moves focus.
            Vector2 pos = mainGame.currentToucheState.Position(0);
            Vector2 lastPos = mainGame.previouseToucheState.Position(0);
            if (mainGame.currentToucheState.AnyTouch() == false && mainGame.previouseToucheState.AnyTouch() == true)
            {

                if (settingsOverlay.visible == true)
                {
                    // In the settings panel, a tap on 3D toggles the mode, on Screen (2D only)
                    // opens screen adjustment, on buttonNoSound cycles the sound, and on OK closes
                    // the panel.
                    if (button3D.pointInObj(pos.X, pos.Y) == true)
                    {
                        performe3DMode();
                    }
                    else if (buttonScreen.pointInObj(pos.X, pos.Y) == true && GameActivity.modi3D == false)
                    {
                        performeScreen();
                    }
                    else if (buttonNoSound.pointInObj(pos.X, pos.Y) == true)
                    {
                        performeSoundSettings();
                    }
                    else if (buttonSettingsOK.pointInObj(pos.X, pos.Y) == true)
                    {
                        performeButtonSettingsOK();
                    }
                }
				else if (secondControlerOverlay.visible == true)
				{
					// While the second-controller prompt is open, a release anywhere dismisses it
					// through a retry.
					performeSecondControlerOKButton();
				}
				else if (menuRequesterOverlay.visible == true)
				{
					if (menuRequesterOK.pointInObj(pos.X, pos.Y) == true)
					{
						performeMenuRequesterOK();
					}
					else if (menuRequesterCancel.pointInObj(pos.X, pos.Y) == true)
					{
						performeMenuRequesterCancel();
					}
				}
                else if (buttonEasy.pointInObj(pos.X, pos.Y) == true)
                {
                    performeDifficulty();
                }
                else if (buttonSinglePlayer.pointInObj(pos.X, pos.Y) == true)
                {
                    performePlayerMode();
                }
                else if (buttonReset.pointInObj(pos.X, pos.Y) == true && buttonReset.alpha >= 0.9f)
                {
                    performeReset();
                }
                else if (buttonPlay.pointInObj(pos.X, pos.Y) == true)
                {
                    performePlay();
                }
                else if (buttonSettings.pointInObj(pos.X, pos.Y) == true)
                {
                    settingsOverlay.visible = true;
                }
                else if (buttonHelp.pointInObj(pos.X, pos.Y) == true)
                {
                    performeHelp();
                }
                else if (buttonShare.pointInObj(pos.X, pos.Y) == true)
                {
                    performeShare();
                }
                else if (buttonExit.pointInObj(pos.X, pos.Y) == true)
                {
                    performeExit();
                }
                else if (buttonHighscore.pointInObj(pos.X, pos.Y) == true)
                {
                    performeHighscore();
                }
                else if (buttonAwards.pointInObj(pos.X, pos.Y) == true)
                {
                    performeAwards();
                }
            }
            else if(pos.X != lastPos.X || pos.Y != lastPos.Y)
            {
                // Hover: each entry is tested with its own if, so when several contain the point,
                // the last one tested keeps focus. With the prompt open, movement is ignored.
                if (settingsOverlay.visible == true)
                {
                    if (buttonNoSound.pointInObj(pos.X, pos.Y) == true)
                    {
                        activateSoundButton();
                    }
                    if (buttonSettingsOK.pointInObj(pos.X, pos.Y) == true)
                    {
                        activateSettingsOKButton();
                    }
                    if (button3D.pointInObj(pos.X, pos.Y) == true)
                    {
                        activate3DButton();
                    }
                    if (buttonScreen.pointInObj(pos.X, pos.Y) == true && GameActivity.modi3D == false)
                    {
                        activateScreenButton();
                    }
                }
				else if (secondControlerOverlay.visible == true)
				{
				}
				else if (menuRequesterOverlay.visible == true)
				{
					if (menuRequesterOK.pointInObj(pos.X, pos.Y) == true)
					{
						activateMenuRequesterOK();
					}
					else if (menuRequesterCancel.pointInObj(pos.X, pos.Y) == true)
					{
						activateMenuRequesterCancel();
					}
				}
                else
                {
                    if (buttonSinglePlayer.pointInObj(pos.X, pos.Y) == true)
                    {
                        activatePlayerModeButton();
                    }
                    // Difficulty and Reset take focus only at alpha 1.0, the same values the
                    // gamepad navigation uses to skip them.
                    if (buttonEasy.pointInObj(pos.X, pos.Y) == true && buttonEasy.alpha == 1.0f)
                    {
                        activateDifficultyButton();
                    }
                    if (buttonReset.pointInObj(pos.X, pos.Y) == true && buttonReset.alpha == 1.0f)
                    {
                        activateResetButton();
                    }
                    if (buttonPlay.pointInObj(pos.X, pos.Y) == true)
                    {
                        activatePlayButton();
                    }
                    if (buttonSettings.pointInObj(pos.X, pos.Y) == true)
                    {
                        activateSettingsButton();
                    }
                    if (buttonShare.pointInObj(pos.X, pos.Y) == true)
                    {
                        activateShareButton();
                    }
                    if (buttonExit.pointInObj(pos.X, pos.Y) == true)
                    {
                        activateExitButton();
                    }
                    if (buttonHighscore.pointInObj(pos.X, pos.Y) == true)
                    {
                        activateHighscoreButton();
                    }
                    if (buttonAwards.pointInObj(pos.X, pos.Y) == true)
                    {
                        activateAwardsButton();
                    }
                    if (buttonHelp.pointInObj(pos.X, pos.Y) == true)
                    {
                        activateHelpButton();
                    }
                }
            }
            #endregion


            // Scrolls the background by 200 units per unit of time. Once the accumulated offset
            // passes 20480, rest equals minus the whole offset, so the layout moves back by all of
            // it and backGroundOffset becomes 0. Example: an offset of 20500 gives rest = -20480 +
            // (20480 - 20500) = -20500, and the new offset is 0. This returns the layout to where
            // it was right after loading, before its 4096 shift.
            if (backgroundLayout != null)
            {
                float offsetVal = 200 * time;
                backGroundOffset = backGroundOffset + offsetVal;
                backgroundLayout.addOffsetIgnoreSpeedAll(backgroundLayout, 0, offsetVal);
                if (backGroundOffset > 20480)
                {
                    float rest = -20480 + (20480 - backGroundOffset);
                    backgroundLayout.addOffsetIgnoreSpeedAll(backgroundLayout, 0, rest);
                    backGroundOffset = backGroundOffset + rest;
                }
            }
        }
		
		/// <summary>
		/// Retries assigning the second pad. If that still fails, performePlayerMode moves the mode
		/// from two players back to one, and the new mode 0 skips the pad check. In either case the
		/// prompt is hidden afterwards.
		/// </summary>
		public void performeSecondControlerOKButton()
		{
			if(mainGame.setSecondGamePad()== false)
			{
				performePlayerMode();
				
			}
            secondControlerOverlay.visible = false;
		}
    }
}
