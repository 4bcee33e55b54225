/*
 * Drives a pair of helper sprites that sit 150 units left and right of a player, glide toward
 * targets set by setPlayer and moveTo, and fire paired bullets. setPlayer must run before update,
 * shoot or draw, because they read the player and its speed; it also links the player back to this
 * companion. Each update moves the four coordinates separately toward their targets, snapping on
 * overshoot, and counts down the cooldown that shoot sets.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DradeVia;

namespace MACE
{
    public class CCompanion
    {
        public CAnimObject anim;
        public GameActivity mainGame;

        public Vector2 posLeft = new Vector2();
        public Vector2 endPosLeft = new Vector2();
        public Vector2 posRight = new Vector2();
        public Vector2 endPosRight = new Vector2();
        public Vector2 origin = new Vector2();
        /// <summary>
        /// Cooldown left before the next shot, in the units of update's time; update counts it down
        /// and clamps it to exactly 0, the value shoot tests.
        /// </summary>
        public float curshootSpeed = 0f;
        /// <summary>
        /// Scratch vectors shared by update, shoot and draw; each call overwrites them, so nothing
        /// in them survives between calls.
        /// </summary>
        public Vector2 tmpVec = new Vector2();
        public Vector2 tmpVec2 = new Vector2();
        public CBulletType bulletType;
        public CPlayer player;
        public float speedLeftX = 0f;
        public float speedRightX = 0f;
        public float speedLeftY = 0f;
        public float speedRightY = 0f;
        public float damping = 0.7f;

        public CCompanion(GameActivity game, CAnimObject Anim, CBulletType BulletType)
        {
            anim = new CAnimObject(Anim, game);
            mainGame = game;
            origin.X = anim.getTexture().Width / 2f;
            origin.Y = anim.getTexture().Height / 2f;
            bulletType = BulletType;
        }

        public void setPlayer(CPlayer Player)
        {
            player = Player;
            player.companion = this;
            // Both companions start at their final horizontal offsets, so at first only the entry
            // from y 1700 toward the player's y is animated.
            endPosLeft.X = posLeft.X = player.pos.X - 150f;
            endPosRight.X = posRight.X = player.pos.X + 150f;
            posRight.Y = (posLeft.Y = 1700f);
            endPosLeft.Y = endPosRight.Y = player.pos.Y;
            speedLeftY = (speedRightY = (speedLeftX = (speedRightX = player.speed)));
        }

        public void update(float time)
        {
            anim.update(time);
            if (curshootSpeed > 0f)
            {
                curshootSpeed -= time;
                if (curshootSpeed < 0f)
                {
                    curshootSpeed = 0f;
                }
            }
            float diff = 0f;
            if (posLeft.X != endPosLeft.X)
            {
                // Horizontal distance to the player, never negative. At 200 and above, or at 110
                // and below, the full player speed is used; in between the damped speed applies,
                // so a distance of 150 with speed 10 gives 7.
                diff = Math.Max(player.pos.X, posLeft.X) - Math.Min(player.pos.X, posLeft.X);
                if (diff >= 200f)
                {
                    speedLeftX = player.speed;
                }
                else
                {
                    if (diff <= 110f)
                    {
                        speedLeftX = player.speed;
                    }
                    else
                    {
                        speedLeftX = player.speed * damping;
                    }
                }
                // The step uses the normalized 2D result of Sub, so the X pass moves only by the X
                // share of that direction; a result of (30, 40) gives an X step of 0.6 * time *
                // speed.
                endPosLeft.Sub(posLeft, out tmpVec);
                tmpVec.Normalize();
                posLeft.X += tmpVec.X * time * speedLeftX;
                endPosLeft.Sub(posLeft, out tmpVec2);
                tmpVec2.Normalize();
                // If the X direction changes sign between before and after the step, the move
                // passed the target, so the coordinate snaps onto it and the outer inequality
                // stops further moves.
                if ((tmpVec.X < 0f && tmpVec2.X > 0f) || (tmpVec.X > 0f && tmpVec2.X < 0f))
                {
                    posLeft.X = endPosLeft.X;
                }
            }
            if (posLeft.Y != endPosLeft.Y)
            {
                // Vertical distance to the player chooses between full and damped speed for Y,
                // with 100 as the full-speed threshold.
                diff = Math.Max(player.pos.Y, posLeft.Y) - Math.Min(player.pos.Y, posLeft.Y);
                if (diff >= 100f)
                {
                    speedLeftY = player.speed;
                }
                else
                {
                    if (diff <= -200f)
                    {
                        speedLeftY = player.speed;
                    }
                    else
                    {
                        speedLeftY = player.speed * damping;
                    }
                }
                endPosLeft.Sub(posLeft, out tmpVec);
                tmpVec.Normalize();
                posLeft.Y += tmpVec.Y * time * speedLeftY;
                endPosLeft.Sub(posLeft, out tmpVec2);
                tmpVec2.Normalize();
                if ((tmpVec.Y < 0f && tmpVec2.Y > 0f) || (tmpVec.Y > 0f && tmpVec2.Y < 0f))
                {
                    posLeft.Y = endPosLeft.Y;
                }
            }
            // The right companion repeats the left one's X and Y steps against posRight and
            // endPosRight, with the same thresholds.
            if (posRight.X != endPosRight.X)
            {
                diff = Math.Max(player.pos.X, posRight.X) - Math.Min(player.pos.X, posRight.X);
                if (diff >= 200f)
                {
                    speedRightX = player.speed;
                }
                else
                {
                    if (diff <= 110f)
                    {
                        speedRightX = player.speed;
                    }
                    else
                    {
                        speedRightX = player.speed * damping;
                    }
                }
                endPosRight.Sub(posRight, out tmpVec);
                tmpVec.Normalize();
                posRight.X += tmpVec.X * time * speedRightX;
                endPosRight.Sub(posRight, out tmpVec2);
                tmpVec2.Normalize();
                if ((tmpVec.X < 0f && tmpVec2.X > 0f) || (tmpVec.X > 0f && tmpVec2.X < 0f))
                {
                    posRight.X = endPosRight.X;
                }
            }
            if (posRight.Y != endPosRight.Y)
            {
                diff = Math.Max(player.pos.Y, posRight.Y) - Math.Min(player.pos.Y, posRight.Y);
                if (diff >= 100f)
                {
                    speedRightY = player.speed;
                }
                else
                {
                    if (diff <= -200f)
                    {
                        speedRightY = player.speed;
                    }
                    else
                    {
                        speedRightY = player.speed * damping;
                    }
                }
                endPosRight.Sub(posRight, out tmpVec);
                tmpVec.Normalize();
                posRight.Y += tmpVec.Y * time * speedRightY;
                endPosRight.Sub(posRight, out tmpVec2);
                tmpVec2.Normalize();
                if ((tmpVec.Y < 0f && tmpVec2.Y > 0f) || (tmpVec.Y > 0f && tmpVec2.Y < 0f))
                {
                    posRight.Y = endPosRight.Y;
                }
            }
        }

        /// <summary>
        /// Only sets targets, and update then moves the companions there; both share the y and sit
        /// 300 apart, so xPos 400 gives targets 250 and 550.
        /// </summary>
        public void moveTo(float xPos, float yPos)
        {
            endPosRight.X = xPos + 150f;
            endPosLeft.X = xPos - 150f;
            endPosLeft.Y = endPosRight.Y = yPos;
        }

        public void shoot()
        {
            // Both bullets spawn at the left companion's height plus 80, travel at angle -π/2 with
            // the player as owner, and the bullet type's shootSpeed restarts the cooldown.
            if (curshootSpeed == 0f)
            {
                tmpVec.X = posLeft.X;
                tmpVec2.X = posRight.X;
                tmpVec.Y = (tmpVec2.Y = posLeft.Y + 80f);
                mainGame.gameLoop.addBullet(bulletType, tmpVec, -(float)Math.PI / 2, player, null, false, 0f);
                mainGame.gameLoop.addBullet(bulletType, tmpVec2, -(float)Math.PI / 2, player, null, false, 0f);
                curshootSpeed = bulletType.shootSpeed;
                bulletType.playSound();
            }
        }

        public void draw(Color defaultSceneColor, float xOffset)
        {
            // xOffset shifts only the horizontal position; the current animation frame is drawn at
            // both positions unrotated and unscaled.
            tmpVec.X = posLeft.X + xOffset;
            tmpVec2.X = posRight.X + xOffset;
            tmpVec.Y = posLeft.Y;
            tmpVec2.Y = posRight.Y;
            mainGame.spriteBatch.Draw(anim.getTexture(), tmpVec, null, defaultSceneColor, 0f, origin, 1f, SpriteEffects.None, 0f);
            mainGame.spriteBatch.Draw(anim.getTexture(), tmpVec2, null, defaultSceneColor, 0f, origin, 1f, SpriteEffects.None, 0f);
        }
    }
}
