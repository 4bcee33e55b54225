/*
 * Keeps a ten-entry high score table ordered from highest to lowest, seeded with placeholder
 * scores 100 down to 10. A finished game's score goes to setScore, which asks the game for a
 * player name only if the score beats some entry. The name is then inserted by
 * setHighscoreForName. draw renders rank, name and score columns, and update returns to the menu
 * on back, A or B.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
	/// <summary>
	/// Pairs a player name with a score.
	/// </summary>
	public class highScoreItem
	{
		public int score;

		public string name;

		public highScoreItem(string name, int score)
		{
			this.score = score;
			this.name = name;
		}
	}
	public class CHighscoreScreen : GameScreen
	{
		private GameActivity mainGame;

		private SpriteBatch spriteBatch;

		/// <summary>
		/// Assumed to hold at least ten entries sorted descending; draw and the insert logic depend
		/// on both.
		/// </summary>
		public List<highScoreItem> scoreList = new List<highScoreItem>();

		private Vector2 RankPos = new Vector2(560f, 360f);

		private string RankStr = "Rank";

		private Vector2 NamePos = new Vector2(840f, 360f);

		private Vector2 ScorePos = new Vector2(1260f, 360f);

		private string ScoreString = "Score";

		private Vector2 tmpVec = default(Vector2);

		public CHighscoreScreen(GameActivity mGame)
		{
			mainGame = mGame;
			spriteBatch = mainGame.spriteBatch;
		}

		public void resetHighscoreLists()
		{
			scoreList.Clear();
			scoreList.Add(new highScoreItem("Pilot", 100));
			scoreList.Add(new highScoreItem("Pilot", 90));
			scoreList.Add(new highScoreItem("Pilot", 80));
			scoreList.Add(new highScoreItem("Pilot", 70));
			scoreList.Add(new highScoreItem("Pilot", 60));
			scoreList.Add(new highScoreItem("Pilot", 50));
			scoreList.Add(new highScoreItem("Pilot", 40));
			scoreList.Add(new highScoreItem("Pilot", 30));
			scoreList.Add(new highScoreItem("Pilot", 20));
			scoreList.Add(new highScoreItem("Pilot", 10));
		}

		/// <summary>
		/// When ixleroCatalog.de is set, the Rank and Score column labels are swapped for other
		/// text before the list is reset.
		/// </summary>
		public void LoadContent(ContentManager Content)
		{
			if (ixleroCatalog.de)
			{
				RankStr = "Platz";
				ScoreString = "Punkte";
			}
			resetHighscoreLists();
		}

		public void draw(Color defaultSceneColor)
		{
			spriteBatch.Begin(GameActivity.orthoMatrix);
			spriteBatch.Draw(mainGame.standardBackTexture, Vector2.Zero, defaultSceneColor);
			spriteBatch.DrawString(mainGame.font1, RankStr, RankPos, defaultSceneColor);
			spriteBatch.DrawString(mainGame.font1, "Name", NamePos, defaultSceneColor);
			spriteBatch.DrawString(mainGame.font1, ScoreString, ScorePos, defaultSceneColor);
			// First row sits at 360 + 20 + 70 = 450, and each next row 70 lower, so the tenth is
			// at 1080.
			tmpVec.Y = RankPos.Y + 20f;
			for (int i = 0; i < 10; i++)
			{
				// Reads exactly ten entries; a shorter list would throw here.
				highScoreItem entry = scoreList.ElementAt(i);
				tmpVec.Y += 70f;
				tmpVec.X = RankPos.X;
				spriteBatch.DrawString(mainGame.font1, (i + 1).ToString(), tmpVec, defaultSceneColor);
				tmpVec.X = NamePos.X;
				spriteBatch.DrawString(mainGame.font1, entry.name, tmpVec, defaultSceneColor);
				tmpVec.X = ScorePos.X;
				spriteBatch.DrawString(mainGame.font1, entry.score.ToString(), tmpVec, defaultSceneColor);
			}
			spriteBatch.End();
		}

		public void setScore(int score)
		{
			foreach (highScoreItem entry in scoreList)
			{
				// An equal score does not beat an existing entry; only a strictly lower entry
				// qualifies.
				if (entry.score >= score)
				{
					continue;
				}
				// Only requests the name; the table changes later in setHighscoreForName.
				mainGame.getPlayerName(score);
				break;
			}
		}

		public void setHighscoreForName(int score, string name)
		{
			foreach (highScoreItem entry in scoreList)
			{
				if (entry.score >= score)
				{
					continue;
				}
				// Inserts before the first lower entry: with 100..10, a score of 75 lands at index
				// 3 ahead of 70, and 10 drops off.
				int index = scoreList.IndexOf(entry);
				// The stored name is taken from mainGame.playerName.
				scoreList.Insert(index, new highScoreItem(mainGame.playerName, score));
				scoreList.RemoveAt(10);
				mainGame.saveHighscore();
				// Leaving the loop is required, since the list was modified and continuing the
				// enumeration would throw.
				break;
			}
		}

		public void update(float time)
		{
			if (mainGame.isPressedBack())
			{
				mainGame.switchGameMode(EGMODE.GMODE_MENU);
			}
			// Edge detection: acts only on the frame the button goes from up to down.
			if (mainGame.currentGamePadState[0].IsButtonDown(Buttons.A) && !mainGame.previousGamePadState[0].IsButtonDown(Buttons.A))
			{
				mainGame.saveConfig();
				mainGame.switchGameMode(EGMODE.GMODE_MENU);
			}
			if (mainGame.currentGamePadState[0].IsButtonDown(Buttons.B) && !mainGame.previousGamePadState[0].IsButtonDown(Buttons.B))
			{
				mainGame.switchGameMode(EGMODE.GMODE_MENU);
			}
		}
	}
}
