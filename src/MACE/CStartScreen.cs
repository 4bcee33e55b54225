/*
 * A title screen that waits for Start on one of four gamepads, or for Enter, binds the matching
 * signed-in gamer and asks for a storage device. initSaveGame sets showSelector and opens the
 * asynchronous device selector with mainGame.storageDeviceFunc as its callback. From then on,
 * update only polls performeSelector each frame until GameActivity.container is non-null; then
 * config, saved buttons, highscore and achievements load and the game mode switches. If the
 * pressing pad has no signed-in gamer, the sign-in guide opens instead. reset disposes any
 * container and clears showSelector so selection can start again.
 */
using System;

using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using DradeVia;

namespace MACE
{
    public class CStartScreen : GameScreen 
    {
        GameActivity mainGame;
        SpriteBatch spriteBatch;
        Texture2D startScreenTexture;
        bool startPlayerSelected = false;
        Texture2D videoTexture;
        public bool showSelector = false;
        public SignedInGamer currentSignedInGamer;

        public CStartScreen(GameActivity game)
        {
            mainGame = game;
            spriteBatch = mainGame.spriteBatch;
        }

        public void LoadContent(ContentManager Content)
        {
            startScreenTexture = Content.Load<Texture2D>("gfx\\start");
        }

       

        public void draw(Color defaultSceneColor)
        {
            spriteBatch.Begin(GameActivity.orthoMatrix);
            spriteBatch.Draw(startScreenTexture, Vector2.Zero, defaultSceneColor);
            
            if (videoTexture != null)
            {
                // Centres the frame on the native resolution: 1280x720 with a 640x360 frame gives
                // (320, 180).
                Vector2 tmpVect = new Vector2((mainGame.nativeWidth - videoTexture.Width) / 2, (mainGame.nativeHeight - videoTexture.Height) / 2);
                 spriteBatch.Draw(videoTexture, tmpVect, defaultSceneColor);
            }
                
            spriteBatch.End();
        }

        public void initSaveGame(PlayerIndex playerIndex)
        {
            
            // Set before the asynchronous call so that later updates poll for the container
            // instead of reading input again.
            showSelector = true;
            StorageDevice.BeginShowSelector(playerIndex, 
                new System.AsyncCallback(mainGame.storageDeviceFunc), null);
        }

        public void reset()
        {
             showSelector = false;

            // Dropping the container makes performeSelector return false until a new device is
            // chosen.
            if (GameActivity.container != null)
            {
                GameActivity.container.Dispose();
                GameActivity.container = null;
            }
            
        }


        public bool performeSelector()
        {
                // A null container means the selector has not delivered a device yet; returning
                // false makes update try again next frame.
                if (GameActivity.container != null)
                {
                   
                    bool configLoaded = mainGame.loadConfig();

                    mainGame.menuScreen.setButtonsFromSavedData();
                    // currentSignedInGamer must already be set, which the Start and Enter paths do.
                    mainGame.playerName = currentSignedInGamer.Gamertag;
                    mainGame.loadHighscore();
                    mainGame.loadAchievements();
                    // With no saved config the player adjusts the screen first; otherwise trial
                    // builds go to advertising and full builds to the menu.
                    if (configLoaded==false)
                    {
                        mainGame.switchGameMode(EGMODE.GMODE_ADJUSTSCREEN);
                    }
                    else if (mainGame.isTrial == true)
                    {
                        mainGame.switchGameMode(EGMODE.GMODE_ADVERTISING);
                    }
                    else
                        mainGame.switchGameMode(EGMODE.GMODE_MENU);

                    return true;
                } 
                return false;
        }

        

        public void update(float time)
        {
              // While the Guide overlay is up, every input is ignored, including Back.
              if(Guide.IsVisible)
                  return;

              // Exit does not return, so the rest of this update still runs.
              if (mainGame.isPressedBack())
              {
                  mainGame.Exit();
              }

            // While device selection is pending, no Start or Enter press is read.
            if (showSelector == true)
            {
                performeSelector();
                return;
            }

            // The keyboard path takes player one's gamer and leaves mainGame.playerOne unchanged.
            if (Keyboard.GetState().IsKeyDown(Keys.Enter))
            {
                    currentSignedInGamer = Gamer.SignedInGamers[PlayerIndex.One];
                    initSaveGame(PlayerIndex.One);
            }


            // Pads are checked in order from One to Four and each handled branch returns, so the
            // lowest-numbered pad that is pressed wins.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed)
            {
                foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
                {
                    if (signedInGamer.PlayerIndex == PlayerIndex.One)
                    {
                        mainGame.playerOne = PlayerIndex.One;
                        initSaveGame(mainGame.playerOne);
                        // Setting the gamer after initSaveGame still works, because
                        // performeSelector reads it no earlier than the next update.
                        currentSignedInGamer = signedInGamer;
                        
                        return;
                    }
                }


                // With no gamer on this pad, this opens a one-pane sign-in that also allows local
                // profiles, unless the Guide is already up, and records the pad.
                if (Guide.IsVisible == true)
                    return;

               
                Guide.ShowSignIn(1, false);
                mainGame.playerOne = PlayerIndex.One;
                startPlayerSelected = true;

                return;
            }


            // Pad Two follows the same flow, except the gamer is stored before the selector opens.
            if (GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed)
            {
                foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
                {
                    if (signedInGamer.PlayerIndex == PlayerIndex.Two)
                    {
                        currentSignedInGamer = signedInGamer;
                        mainGame.playerOne = PlayerIndex.Two;
                        initSaveGame(mainGame.playerOne);
                        return;
                    }
                }


                if (Guide.IsVisible == true)
                    return;

              
                Guide.ShowSignIn(1, false);
                mainGame.playerOne = PlayerIndex.Two;
                startPlayerSelected = true;

                return;
            }

            // Pad Three follows the same flow as pad Two.
            if (GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed)
            {
                foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
                {
                    if (signedInGamer.PlayerIndex == PlayerIndex.Three)
                    {
                        currentSignedInGamer = signedInGamer;
                        mainGame.playerOne = PlayerIndex.Three;
                        initSaveGame(mainGame.playerOne);
                        return;
                    }
                }


                if (Guide.IsVisible == true)
                    return;

              
                Guide.ShowSignIn(1, false);
                mainGame.playerOne = PlayerIndex.Three;
                startPlayerSelected = true;
                return;
            }

            // Pad Four is checked last, so its branch needs no trailing return.
            if (GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed)
            {
                foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
                {
                    if (signedInGamer.PlayerIndex == PlayerIndex.Four)
                    {
                        currentSignedInGamer = signedInGamer;
                        mainGame.playerOne = PlayerIndex.Four;
                        initSaveGame(mainGame.playerOne);
                        return;
                    }
                }


                if (Guide.IsVisible == true)
                    return;

            
                Guide.ShowSignIn(1, false);
                mainGame.playerOne = PlayerIndex.Four;
                startPlayerSelected = true;
            }

           
        }

    }
}
