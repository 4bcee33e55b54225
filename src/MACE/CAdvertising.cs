/*
 * Shows three full-screen images in turn and then switches to the menu. An image advances after 4
 * seconds, or when A on gamepad 0 is released. The previous image is then drawn over the new one
 * with alpha falling from 1 at 2.74 per second, a cross-fade of about 0.36 seconds. LoadContent
 * must run before draw or update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


using DradeVia;

namespace MACE
{
    public class CAdvertising : GameScreen
    {
        GameActivity mainGame;
        SpriteBatch spriteBatch;

        Texture2D[] texture;
        float alpha;
        float timer;
        int currentIndex;
        Color tmpColor = Color.White;

        public CAdvertising(GameActivity mGame)
        {
            mainGame = mGame;
            spriteBatch = mGame.spriteBatch;
        }

        public void LoadContent(Microsoft.Xna.Framework.Content.ContentManager Content)
        {
            texture = new Texture2D[3];
            texture[0] = Content.Load<Texture2D>("gfx/xboxAdvertising1");
            texture[1] = Content.Load<Texture2D>("gfx/xboxAdvertising2");
            texture[2] = Content.Load<Texture2D>("gfx/xboxAdvertising3");
        }

        public void draw(Color defaultSceneColor)
        {
            // Once currentIndex reaches the image count, nothing is drawn while the menu switch
            // takes effect.
            if (currentIndex >= texture.Length)
            {
                return;
            }

            spriteBatch.Begin(GameActivity.orthoMatrix);
            spriteBatch.Draw(texture[currentIndex], Vector2.Zero, defaultSceneColor);

            // alpha is only above zero after an advance, so currentIndex is at least 1 here.
            if (alpha > 0.0f)
            {
                MiscHelper.getNewColorFromAlpha(defaultSceneColor, out tmpColor, alpha);
                spriteBatch.Draw(texture[currentIndex-1], Vector2.Zero, tmpColor);
            }

            spriteBatch.End();
        }

        public void update(float time)
        {
            timer += time;

            // A counts on release (up now, down last frame), and every advance resets the timer.
            if (timer >= 4.0f || (mainGame.currentGamePadState[0].IsButtonUp(Buttons.A) && mainGame.previousGamePadState[0].IsButtonDown(Buttons.A)))
            {
                currentIndex++;
                alpha = 1.0f;
                timer = 0.0f;
            }

            if (alpha > 0.0f)
            {
                alpha -= time * 2.74f;

                if (alpha < 0.0f)
                {
                    alpha = 0.0f;
                }
            }

            if (currentIndex == texture.Length)
            {
                mainGame.switchGameMode(EGMODE.GMODE_MENU);
            }
        }
    }
}
