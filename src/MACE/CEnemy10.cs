/*
 * An animated enemy with 200 health, worth 60 points, that fires one bullet from its centre at the
 * nearest player whenever its cooldown curshootSpeed is exactly zero, then sets the cooldown to
 * the type's shootSpeed. Each update runs the base update, steps the animation and moves it up by
 * one frame of level scrolling. anim must be set before init, because init, getClipRect and draw
 * all size themselves from its current texture.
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
    public class CEnemy10 : CEnemy
    {
        public CAnimObject anim;

   



        public CEnemy10(GameActivity mGame)
            : base(mGame)
        {
            score = 60;
            health = 200;


        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
            // With the origin at the texture centre, pos is the sprite's centre, matching the
            // centred clip rectangle.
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


                // Angle of the vector to the nearest player; a player straight below gives π/2.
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
            mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);





            if (healthIndicator > 0)
            {
                // While healthIndicator is positive the sprite is drawn a second time with
                // additive blending, which needs the batch ended and restarted; the caller's batch
                // is reopened afterwards with only the ortho matrix.
                mainGame.spriteBatch.End();

                mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);


                mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);

                mainGame.spriteBatch.End();
                mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
            }
            
        }
   
    }
}
