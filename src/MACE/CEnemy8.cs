/*
 * An animated enemy that drifts at 0.8 of the level scroll speed and fires a ring of bullets from
 * its centre whenever its shot timer is at 0. The base enemy handles damage, and draw adds an
 * additive flash pass while healthIndicator is positive. anim must be set before init, which takes
 * the rotation origin from the current frame.
 */
using System;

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
    public class CEnemy8 : CEnemy
    {
        public CAnimObject anim;

        public CEnemy8(GameActivity mGame)
            : base(mGame)
        {
            score = 45;
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);

            origin.X = anim.getTexture().Width/2f;
            origin.Y = anim.getTexture().Height/2f;
        }

        /// <summary>
        /// Rebuilt from the current frame on each call, so frames of different sizes give different
        /// hit boxes, each centred on pos.
        /// </summary>
        public override Rectangle getClipRect()
        {
            rect.X = (int) (pos.X - anim.getTexture().Width/2f);
            rect.Y = (int) (pos.Y - anim.getTexture().Height/2f);
            rect.Width = anim.getTexture().Width;
            rect.Height = anim.getTexture().Height;

            return rect;
        }

        public override void shoot()
        {
            if (!isThere)
                return;

            if (bulletType == null)
                return;
 

            if (curshootSpeed == 0)
            {
                tmpVec.X = pos.X;
                tmpVec.Y = pos.Y;

                // Angles 0 to 330 in 30-degree steps, so 12 bullets per volley.
                for (int a = 0; a < 360; a += 30)
                    mainGame.gameLoop.addBullet(bulletType, tmpVec, MathHelper.ToRadians(a), null, this, false, 0);

                // The next volley fires only once curshootSpeed is back at 0.
                curshootSpeed = bulletType.shootSpeed;
                bulletType.playSound();
            }
        }

        public override void update(float time)
        {
            base.update(time);

            anim.update(time);

            // Not time-scaled: 0.8 of the scroll speed per update.
            pos.Y -= currentLevelScollingSpeed*0.8f;
        }

        public override void dealDamage(float damage, CPlayer player)
        {
            base.dealDamage(damage, player);
        }

        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1f, SpriteEffects.None, 0);

            if (healthIndicator > 0)
            {
                // Ends the running batch, redraws additively, then begins a new batch with
                // orthoMatrix for whatever is drawn next.
                mainGame.spriteBatch.End();

                mainGame.spriteBatch.Begin(SpriteSortMode.Immediate, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
                mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1, SpriteEffects.None,
                                          0);
                mainGame.spriteBatch.End();

                mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
            }
        }
    }
}
