/*
 * An animated enemy that moves with the level scroll and fires aimed shots at the nearest player
 * on a cooldown. The constructor sets its score value. init centres the origin on the animation's
 * current texture. update advances the animation and shifts the position by the scroll speed each
 * frame. shoot fires only when curshootSpeed is exactly zero, then reloads it from the bullet
 * type. draw renders the current frame, plus an additive overlay while healthIndicator is
 * positive. Damage is left entirely to the base class.
 */
using System;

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
	public class CEnemy4 : CEnemy
	{
		public CEnemy4(GameActivity mGame) : base(mGame)
		{
			InitializeInstanceFields();
		}

       
        /// <summary>
        /// This field is not assigned in this class, yet init, getClipRect, update and draw all
        /// dereference it, so it must be set before init runs.
        /// </summary>
        public DradeVia.CAnimObject anim;
     

    
        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
       
            origin.X = anim.getTexture().Width / 2.0f;
            origin.Y = anim.getTexture().Height / 2.0f;
   
        }
        
        
        public override Rectangle getClipRect()
        {
            rect.X = (int)(pos.X - anim.getTexture().Width / 2.0f);
            rect.Y = (int)(pos.Y - anim.getTexture().Height / 2.0f);
            // Width and height come from the game loop's shared enemy4Anim, while X and Y come
            // from this instance's anim. The rectangle stays centred only when both textures have
            // the same size.
            rect.Width = mainGame.gameLoop.enemy4Anim.getTexture().Width;
            rect.Height = mainGame.gameLoop.enemy4Anim.getTexture().Height;
            return rect;
        }

        
        public override void shoot()
        {
            
            if (!isThere) return;
            if (bulletType == null) return;
            // A shot happens only once the countdown has reached exactly zero.
            if (curshootSpeed == 0.0f)
            {

                Vector2Extensions.Sub(
                    mainGame.gameLoop.getNearestPlayer(pos).pos, pos, out tmpVec);
                // Atan2 gives the angle from this enemy to the nearest player; for example, a
                // player directly to the right gives 0 and one directly below gives Pi/2. The
                // bullet type's own rotation and a half turn are then added.
                float rot = (float)Math.Atan2(
                    tmpVec.Y,
                    tmpVec.X);
                mainGame.gameLoop.addBullet(bulletType, pos, rot+
                    bulletType.rotation + MathHelper.Pi, null, this, false);
                curshootSpeed = bulletType.shootSpeed;
                bulletType.playSound();
            }
        }
        
        public override void update(float time)
        {
            base.update(time);

            anim.update(time);

            
            // Each update moves the enemy up by the level's current scrolling speed.
            pos.Y -= currentLevelScollingSpeed;

 
        
        }
        
        public override void dealDamage(float damage, CPlayer player)
        {
            base.dealDamage(damage, player);        
        }
        
        
        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {

            mainGame.spriteBatch.Draw(
                anim.getTexture(),
                tmpVector,
                null, defaultSceneColor, rotation,
                origin,
                1.0f, SpriteEffects.None, 0.0f);

            // While healthIndicator is positive, the frame is drawn a second time with additive
            // blending between a matching End and Begin.
            if (healthIndicator > 0.0f)
            {
                mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(
					SpriteSortMode.BackToFront,
					GameActivity.BlendState_Add, GameActivity.orthoMatrix);
                mainGame.spriteBatch.Draw(
                    anim.getTexture(),
                    tmpVector,
                    null, defaultSceneColor, rotation,
                    origin,
                    1.0f, SpriteEffects.None, 0.0f);
                mainGame.spriteBatch.End();
				mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);

            }
        }


		private void  InitializeInstanceFields()
		{
			// 40 points.
			score = 40;
		}
	}
}
