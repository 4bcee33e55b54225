/*
 * Drives the loading splash by counting update calls. The first image shows for the first five
 * frames, and data loading is triggered on the fifth and tenth updates, after which the second
 * image shows. Null checks let draw run before LoadContent.
 */
using DradeVia;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MACE
{
	public class CSplashScreen
	{
		public SpriteBatch spriteBatch;

		public GameActivity mainGame;

		public Texture2D backGround;

		public Texture2D backGround2;

		public float frameCount;

		public CSplashScreen(GameActivity mGame)
		{
			InitializeInstanceFields();
			mainGame = mGame;
			spriteBatch = mainGame.spriteBatch;
		}

		public void draw(Color defaultSceneColor)
		{
			spriteBatch.Begin(GameActivity.orthoMatrix);
			// Frame-based, not time-based: the switch happens after five update calls whatever the
			// frame length.
			if (frameCount < 5f)
			{
				if (backGround != null)
				{
					spriteBatch.Draw(backGround, Vector2.Zero, defaultSceneColor);
				}
			}
			else if (backGround2 != null)
			{
				spriteBatch.Draw(backGround2, Vector2.Zero, defaultSceneColor);
			}
			spriteBatch.End();
		}

		public void update(float time)
		{
			frameCount += 1f;
			// Exact float comparison is reliable because the count only ever gains whole steps of
			// 1.
			if (frameCount == 5f)
			{
				mainGame.loadGameData1();
			}
			else if (frameCount == 10f)
			{
				mainGame.loadGameData2();
			}
		}

		public void LoadContent(ContentManager Content)
		{
			backGround = Content.Load<Texture2D>("gfx/splashScreen");
			backGround2 = Content.Load<Texture2D>("gfx/splashScreen2");
		}

		private void InitializeInstanceFields()
		{
			frameCount = 0f;
		}
	}
}
