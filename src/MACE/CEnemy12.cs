/*
 * An animated enemy using the base class's health and score. It fires one bullet toward the
 * nearest player when its cooldown is zero, adding the bullet type's rotation plus π to the aim
 * angle. Once isThere is false after the base update, update stops there, freezing its animation
 * and position; otherwise it moves up by one frame of scroll. Collision and drawing follow the
 * current animation frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System;
using DradeVia;
namespace MACE
{
    public class CEnemy12 : CEnemy
    {
        public CAnimObject anim;

   


        public CEnemy12(GameActivity mGame)
            : base(mGame)
        {

        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
            // Origin at the frame centre, so rotation and position refer to the sprite's middle.
            origin.X = anim.getTexture().Width / 2;
            origin.Y = anim.getTexture().Height / 2;
        }

        public override Rectangle getClipRect()
        {
            rect.X = (int)(pos.X - (anim.getTexture().Width / 2));
            rect.Y = (int)(pos.Y - (anim.getTexture().Height / 2));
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

                mainGame.gameLoop.getNearestPlayer(pos).pos.Sub(pos, out tmpVec);


                float angle = (float)Math.Atan2(tmpVec.Y, tmpVec.X);

                // Example: a player straight below gives angle π/2; with bulletType.rotation 0 the
                // bullet is launched at 3π/2.
                mainGame.gameLoop.addBullet(bulletType, this.pos, angle+(bulletType.rotation+MathHelper.Pi), null, this, false,0);
                curshootSpeed = bulletType.shootSpeed;
                bulletType.playSound();
            }
        }


        public override void update(float time)
        {
            base.update(time);

            // isThere is read after base.update, so the state that call leaves decides whether the
            // animation and move run.
            if (!isThere)
                return;
            anim.update(time);


            //up:
            pos.Y -= currentLevelScollingSpeed;
        }

        public override void dealDamage(float damage, CPlayer player)
        {

            base.dealDamage(damage, player);

        }

        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            {

                mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector,null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);

                if (healthIndicator > 0)
                {
                    // Ends the normal batch to redraw the sprite additively while the damage
                    // indicator is positive, then reopens the batch with orthoMatrix.
                    mainGame.spriteBatch.End();

                    mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);


                    mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);

                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
                }


            }
        }

	
    }
}
