/*
 * Shows a full-screen purchase image and reads the first gamepad each frame. Releasing Y hands
 * control to the menu screen's showPurchase, while pressing A or the back action exits the game.
 * LoadContent must run before draw, which begins and ends its own sprite batch.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using DradeVia;

namespace MACE
{
    public class CPurchase : GameScreen
    {
        private GameActivity mainGame;
        private SpriteBatch spriteBatch;
        private Texture2D texture;
        public CPurchase(GameActivity mGame)
        {
            mainGame = mGame;
            spriteBatch = mGame.spriteBatch;
        }

        public void LoadContent(ContentManager Content)
        {
            texture = Content.Load<Texture2D>("gfx/purchase");
        }

        public void draw(Color defaultSceneColor)
        {
            spriteBatch.Begin(GameActivity.orthoMatrix);
            spriteBatch.Draw(texture, Vector2.Zero, defaultSceneColor);
            spriteBatch.End();
            return;
        }

        public void update(float time)
        {
            // Y acts on release (down last frame, up now) and A acts on press (up last frame, down
            // now), so each fires once per tap.
            if ((mainGame.currentGamePadState[0].IsButtonUp(Buttons.Y)) && (mainGame.previousGamePadState[0].IsButtonDown(Buttons.Y)))
            {
                mainGame.menuScreen.showPurchase();
            }
            if ((mainGame.currentGamePadState[0].IsButtonDown(Buttons.A)) && (mainGame.previousGamePadState[0].IsButtonUp(Buttons.A)))
            {
                mainGame.Exit();
            }
            if (mainGame.isPressedBack())
            {
                mainGame.Exit();
            }
        }
    }
}
