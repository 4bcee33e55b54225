/*
 * An animated enemy with 200 health, worth 60 points, that never shoots and adds no movement of
 * its own to the base update. Its attack comes when damage brings health to zero or below: it then
 * creates a bullet round of its bulletType at its position, passing itself and the damaging
 * player.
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
    public class CEnemy13 : CEnemy
    {
        public CAnimObject anim;



        public CEnemy13(GameActivity mGame)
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
            rect.X = (int)(pos.X - (anim.getTexture().Width / 2));
            rect.Y = (int)(pos.Y - (anim.getTexture().Height / 2));
            rect.Width = anim.getTexture().Width;
            rect.Height = anim.getTexture().Height;
            return rect;
        }

        /// <summary>
        /// Left empty: this enemy attacks only through the round created in dealDamage.
        /// </summary>
        public override void shoot()
        {

           

        }


        public override void update(float time)
        {
            base.update(time);
            anim.update(time);

        }

        public override void dealDamage(float damage, CPlayer player)
        {

            base.dealDamage(damage, player);
            // Checked after base.dealDamage, so the health it leaves decides whether the round is
            // created; the position is copied into tmpVec before the call.
            if (health <= 0.0f)
            {
                tmpVec.X = pos.X;
                tmpVec.Y = pos.Y;
                mainGame.gameLoop.createBulletRound(bulletType, tmpVec, this,player);
            }
        }

        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector,null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);



            // Damage flash: a second additive draw of the same frame between an ended batch and a
            // restarted one.
            if (healthIndicator > 0)
            {
                mainGame.spriteBatch.End();

                mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);


                mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0);

                mainGame.spriteBatch.End();
                mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
            }
            
        }

       
    }
}
