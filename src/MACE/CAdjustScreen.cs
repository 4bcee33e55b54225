/*
 * Full-screen step where the player resizes the picture until it fits the display. The constructor
 * fixes four corner positions from mainGame.tileSafeArea. LoadContent picks German or English
 * instructions and centers them on the standard background, and draw renders the background, four
 * mirrored arrows and the text, so LoadContent must run before draw. Each update turns keyboard
 * plus and minus, or gamepad 0's left stick, into mainGame.scaleScreenUp or scaleScreenDown calls.
 * A saves the config and leaves, and B leaves without saving; both go to advertising when arriving
 * from the start screen in trial mode, otherwise to the menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


using DradeVia;


namespace MACE
{
    public class CAdjustScreen : GameScreen
    {
        GameActivity mainGame;
        SpriteBatch spriteBatch;

        Vector2 upperLeftCorner;
        Vector2 upperRightCorner;
        Vector2 bottomLeftCorner;
        Vector2 bottomRightCorner;
        Texture2D sizeArrow;


        string adjustString;
        Vector2 adjustStringPos;

        public CAdjustScreen(GameActivity mGame)
        {
            mainGame = mGame;
            spriteBatch = mainGame.spriteBatch;

            // Corners are computed once here, so later changes to tileSafeArea do not move the
            // arrows. The right and bottom corners sit 100 units in from its width and height,
            // while the left corners use X 0 rather than the safe area's X.
            upperLeftCorner = new Vector2(0.0f, mainGame.tileSafeArea.Y);
            upperRightCorner = new Vector2(mainGame.tileSafeArea.Width - 100.0f, mainGame.tileSafeArea.Y);
            bottomLeftCorner = new Vector2(0.0f, mainGame.tileSafeArea.Height - 100.0f);
            bottomRightCorner = new Vector2(mainGame.tileSafeArea.Width - 100.0f, mainGame.tileSafeArea.Height - 100.0f);
        }

        public void LoadContent(Microsoft.Xna.Framework.Content.ContentManager Content)
        {
            sizeArrow = Content.Load<Texture2D>("gfx/sizeArrow");

            // ixleroCatalog.de selects the German text; any other value gives English.
            if (ixleroCatalog.de)
            {
                adjustString = "Bitte justieren Sie die Screengröße mit Ihrem GamePad,\nbis das Bild vollständig zu sehen ist.\n\nBestätigen sie mit dem A Knopf";
            }
            else
            {
                adjustString = "Please adjust the sceensize with your GamePad,\nto see the complete screen.\n\nContinue with the A Button";
            }

            // Centers the text on the background as (background size - text size) / 2; for
            // example, 1280x720 and 600x100 give (340, 310).
            adjustStringPos.X = mainGame.standardBackTexture.Width;
            adjustStringPos.Y = mainGame.standardBackTexture.Height;
            adjustStringPos -= mainGame.font1.MeasureString(adjustString);
            adjustStringPos /= 2.0f;
        }

        public void draw(Color defaultSceneColor)
        {
            spriteBatch.Begin(GameActivity.orthoMatrix);
            spriteBatch.Draw(mainGame.standardBackTexture, Vector2.Zero, defaultSceneColor);
            spriteBatch.Draw(sizeArrow, upperLeftCorner, defaultSceneColor);
            // The one arrow texture is mirrored horizontally, vertically or both, so each corner
            // shows a mirror image of the upper-left arrow.
            spriteBatch.Draw(sizeArrow, upperRightCorner, null, defaultSceneColor, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.FlipHorizontally, 0.0f);
            spriteBatch.Draw(sizeArrow, bottomLeftCorner, null, defaultSceneColor, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.FlipVertically, 0.0f);
            spriteBatch.Draw(sizeArrow, bottomRightCorner, null, defaultSceneColor, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.FlipVertically | SpriteEffects.FlipHorizontally, 0.0f);

            spriteBatch.DrawString(mainGame.font1, adjustString, adjustStringPos, defaultSceneColor);
            

            spriteBatch.End();

        }

        public void update(float time)
        {
            // Keys act only on the frame they go down (down now, up last frame), so holding a key
            // scales once.
            if (mainGame.currentKeyboardState.IsKeyDown(Keys.Subtract) && mainGame.previousKeyboardState.IsKeyUp(Keys.Subtract))
            {
                mainGame.scaleScreenDown();
            }

            if (mainGame.currentKeyboardState.IsKeyDown(Keys.Add) && mainGame.previousKeyboardState.IsKeyUp(Keys.Add))
            {
                mainGame.scaleScreenUp();
            }


            // Back returns to the menu without saving, whatever the trial state.
            if (mainGame.isPressedBack())
            {
                mainGame.switchGameMode(EGMODE.GMODE_MENU);
            }

            if (mainGame.currentGamePadState != null)
            {
                if (mainGame.currentGamePadState[0].IsConnected)
                {
                    // The stick acts when an axis crosses 0.3 from below, or -0.3 from above, so
                    // each push counts once. Right or up scales up, and left or down scales down.
                    // X and Y are tested separately, so a diagonal push scales twice in one frame.
                    if (mainGame.currentGamePadState[0].ThumbSticks.Left.X > 0.3 && mainGame.previousGamePadState[0].ThumbSticks.Left.X < 0.3)
                    {
                        mainGame.scaleScreenUp();
                    }
                    else if (mainGame.currentGamePadState[0].ThumbSticks.Left.X < -0.3 && mainGame.previousGamePadState[0].ThumbSticks.Left.X > -0.3)
                    {
                        mainGame.scaleScreenDown();
                    }

                    if (mainGame.currentGamePadState[0].ThumbSticks.Left.Y > 0.3 && mainGame.previousGamePadState[0].ThumbSticks.Left.Y < 0.3)
                    {
                        mainGame.scaleScreenUp();
                    }
                    else if (mainGame.currentGamePadState[0].ThumbSticks.Left.Y < -0.3 && mainGame.previousGamePadState[0].ThumbSticks.Left.Y > -0.3)
                    {
                        mainGame.scaleScreenDown();
                    }

                    // A saves the configuration before switching screens; B below takes the same
                    // route without saving.
                    if (mainGame.currentGamePadState[0].IsButtonDown(Buttons.A) && mainGame.previousGamePadState[0].IsButtonUp(Buttons.A))
                    {
                        mainGame.saveConfig();
                        if (mainGame.lastGameMode == EGMODE.GMODE_START && mainGame.isTrial)
                        {
                            mainGame.switchGameMode(EGMODE.GMODE_ADVERTISING);
                        }
                        else
                        {
                            mainGame.switchGameMode(EGMODE.GMODE_MENU);
                        }
                    }

                    if (mainGame.currentGamePadState[0].IsButtonDown(Buttons.B) && mainGame.previousGamePadState[0].IsButtonUp(Buttons.B))
                    {
                        if (mainGame.lastGameMode == EGMODE.GMODE_START && mainGame.isTrial)
                        {
                            mainGame.switchGameMode(EGMODE.GMODE_ADVERTISING);
                        }
                        else
                        {
                            mainGame.switchGameMode(EGMODE.GMODE_MENU);
                        }
                    }
                }
            }
        }
    }
}
