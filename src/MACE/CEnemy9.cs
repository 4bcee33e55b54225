/*
 * Defines an animated enemy with 200 health, worth 60 points, that aims one bullet at the nearest
 * player each time its cooldown curshootSpeed is exactly zero, then sets the cooldown to the
 * bullet type's shootSpeed. update runs the base update, steps the animation and subtracts one
 * frame of level scrolling from pos.Y. init, getClipRect and draw all read anim's current texture,
 * so anim must be assigned first.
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
    public class CEnemy9 : CEnemy
    {
        public CAnimObject anim;

    



        public CEnemy9(GameActivity mGame)
            : base(mGame)
        {
            score = 60;
            health = 200;


        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
            origin.X = anim.getTexture().Width / 2;
            origin.Y = anim.getTexture().Height / 2;
        }

        public override Rectangle getClipRect()
        {
            // The clip box is the current frame's size centred on pos, so it follows any change in
            // frame size.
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

                // The nearest player's position minus ours gives the aim vector; for a player 100
                // to the right it is (100, 0) and the angle is 0.
                mainGame.gameLoop.getNearestPlayer(pos).pos.Sub(pos, out tmpVec);


                float angle = (float)Math.Atan2(tmpVec.Y, tmpVec.X);

                mainGame.gameLoop.addBullet(bulletType, this.pos, angle, null, this, false,0);
                curshootSpeed = bulletType.shootSpeed;
                bulletType.playSound();
            }

        }


        public override void update(float time)
        {
            base.update(time);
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
            mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector,null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);



            if (healthIndicator > 0)
            {
                // Additive redraw for the damage flash: the batch is ended, begun with
                // BlendState_Add, then restarted with orthoMatrix so the caller can go on drawing.
                mainGame.spriteBatch.End();

                mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);


                mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);

                mainGame.spriteBatch.End();
                mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
            }
            
        }

        
    }
}
