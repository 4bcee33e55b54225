/*
 * Shows achievements in two ways. One is a full-screen grid of ten fixed achievements, which back
 * or a shoulder button leaves. The other is a queue of pop-ups for newly earned ones.
 * setAchievement marks an achievement earned, saves it and queues it. updateLoop and drawLoop then
 * animate and draw only the head of the queue, removing it once faded so the next one starts. Both
 * paths share drawAchievement, which overwrites the tmpVec and tmpColor fields, so callers pass
 * copied values to it.
 */
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using DradeVia;

namespace MACE
{
    public class CAwardScreen : GameScreen
    {
        /// <summary>
        /// One queued pop-up. time counts only seconds spent at the head of the queue. It starts
        /// offscreen-low at Y 1800 and fully opaque.
        /// </summary>
        public class CdrawAchievement
        {
            public CAchievement achievement;
            public float time;
            public Vector2 currentDrawPos;
            public float alpha;

            public CdrawAchievement(CAchievement achievement)
            {
                this.achievement = achievement;
                time = 0;
                alpha = 1;
                currentDrawPos = new Vector2(599, 1800);
            }
        }

        Texture2D backgroundFrame;
        GameActivity mainGame;
        SpriteBatch spriteBatch;
        float xoffs;
        List<CdrawAchievement> drawingList = new List<CdrawAchievement>();

        Color tmpColor = Color.White;
        Vector2 tmpVec = new Vector2();

        public CAwardScreen(GameActivity mGame)
        {
            mainGame = mGame;
            spriteBatch = mainGame.spriteBatch;
        }

        /// <summary>
        /// Saves right away. Calling it twice for one achievement queues two pop-ups.
        /// </summary>
        public void setAchievement(CAchievement achievement)
        {
            achievement.isEarned = true;

            drawingList.Add(new CdrawAchievement(achievement));
            
            mainGame.saveAchievements();
        }

        public void LoadContent(ContentManager Content)
        {
            backgroundFrame = Content.Load<Texture2D>("gfx/awards/backgroundFrame");
        }

        /// <summary>
        /// Slides the head up at 500 units per second until Y 1100, so 1800 to 1100 takes 1.4 s.
        /// Once 3 s have passed, it fades alpha by 1 per second and removes the pop-up at 0, about
        /// 4 s in total.
        /// </summary>
        public void updateLoop(float time)
        {
            if (drawingList.Count == 0)
                return;

            CdrawAchievement cachievement = drawingList.First();
            cachievement.time += time;

            if (cachievement.currentDrawPos.Y > 1100)
            {
                cachievement.currentDrawPos.Y -= time*500;

                if (cachievement.currentDrawPos.Y < 1100)
                    cachievement.currentDrawPos.Y = 1100;
            }
            else
                if (cachievement.time > 3)
                {
                    cachievement.alpha -= time;
                    if (cachievement.alpha < 0)
                    {
                        cachievement.alpha = 0;
                        drawingList.Remove(cachievement);
                    }
                }
        }

        public void drawLoop(Color defaultSceneColor)
        {
            if (drawingList.Count == 0)
                return;
            CdrawAchievement cachievement = drawingList.First();

            spriteBatch.Begin(GameActivity.orthoMatrix);

            // Derives the pop-up colour from the scene colour and the current fade alpha.
            MiscHelper.getNewColorFromAlpha(defaultSceneColor, out tmpColor, cachievement.alpha);

            tmpVec.X = cachievement.currentDrawPos.X;
            tmpVec.Y = cachievement.currentDrawPos.Y;
            // In 3D mode the pop-up shifts by a tenth of inGameXOffset, like the grid in draw.
            if (GameActivity.modi3D)
                tmpVec.X += GameActivity.inGameXOffset*0.1f;

            drawAchievement(cachievement.achievement, tmpVec.X, tmpVec.Y, tmpColor);
            spriteBatch.End();
        }

        /// <summary>
        /// Layout relative to (x, y): icon at +2, title at +162/+42, and description 60 below the
        /// title. An unearned achievement is then covered by the frame texture again, using col
        /// with alpha 0.9.
        /// </summary>
        public void drawAchievement(CAchievement achievement, float x, float y, Color col)
        {
            tmpVec.X = x;
            tmpVec.Y = y;

            spriteBatch.Draw(backgroundFrame, tmpVec, col);

            tmpVec.X += 2;
            tmpVec.Y += 2;
            spriteBatch.Draw(achievement.texture, tmpVec, col);

            tmpVec.X += 160;
            tmpVec.Y += 40;
            spriteBatch.DrawString(mainGame.font1, achievement.title, tmpVec,
                                   col);

            tmpVec.Y += 60;
            spriteBatch.DrawString(mainGame.font1, achievement.description, tmpVec,
                                   col);

            tmpVec.X = x;
            tmpVec.Y = y;
            if (!achievement.isEarned)
            {
                MiscHelper.getNewColorFromAlpha(col, out tmpColor, 0.9f);
                spriteBatch.Draw(backgroundFrame, tmpVec, tmpColor);
            }
        }

        public  void draw(Color defaultSceneColor)
        {
            spriteBatch.Begin(GameActivity.orthoMatrix);

            spriteBatch.Draw(mainGame.standardBackTexture, Vector2.Zero, defaultSceneColor);

            if (GameActivity.modi3D)
                xoffs = GameActivity.inGameXOffset*0.1f;
            else
                xoffs = 0;
           
          // Two columns at x 158 and 1068, five rows 210 apart starting at y 253.
          drawAchievement(mainGame.achievment100k, 158 + xoffs, 253, defaultSceneColor);
          drawAchievement(mainGame.achievment300k, 158 + xoffs, 253 + 210, defaultSceneColor);
          drawAchievement(mainGame.achievment600k, 158 + xoffs, 253 + 210 * 2, defaultSceneColor);
          drawAchievement(mainGame.achievment1kKills, 158 + xoffs, 253 + 210 * 3, defaultSceneColor);
          drawAchievement(mainGame.achievment7_5kKills, 158 + xoffs, 253 + 210 * 4, defaultSceneColor);

          drawAchievement(mainGame.achievmentBulletsFired, 1068 + xoffs, 253, defaultSceneColor);
          drawAchievement(mainGame.achievmentMaximum, 1068 + xoffs, 253 + 210, defaultSceneColor);
          drawAchievement(mainGame.achievmentW1, 1068 + xoffs, 253 + 210 * 2, defaultSceneColor);
          drawAchievement(mainGame.achievmentW2, 1068 + xoffs, 253 + 210 * 3, defaultSceneColor);
          drawAchievement(mainGame.achievmentComplete, 1068 + xoffs, 253 + 210 * 4, defaultSceneColor);

            spriteBatch.End();
        }

        public void update(float time)
        {
            // Back or a fresh left shoulder press returns to the menu; a fresh right shoulder
            // press saves the config first. A press counts only when the button was up in the
            // previous pad state.
            if (mainGame.isPressedBack())
            {
                mainGame.switchGameMode(EGMODE.GMODE_MENU);
            }

            if (mainGame.currentGamePadState[0].IsButtonDown(Buttons.RightShoulder) && !mainGame.previousGamePadState[0].IsButtonDown(Buttons.RightShoulder))
            {
                mainGame.saveConfig();
                mainGame.switchGameMode(EGMODE.GMODE_MENU);
            }
            if (mainGame.currentGamePadState[0].IsButtonDown(Buttons.LeftShoulder) && !mainGame.previousGamePadState[0].IsButtonDown(Buttons.LeftShoulder))
            {
                mainGame.switchGameMode(EGMODE.GMODE_MENU);
            }
        }
    }
}
