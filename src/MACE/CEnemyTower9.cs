/*
 * A tower enemy that fires volleys of three bullets: one aimed at the nearest player and two in
 * random directions. It takes damage only below a set vertical position and hands its explosion
 * effect to the game loop. init fetches the shared tower texture and centres the origin on it;
 * getClipRect and drawBeforeBullet need that texture, so init must run first. dealDamage sets
 * healthIndicator, which drawBeforeBullet reads to add an additive flash. The constructor sets its
 * score value.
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
	public class CEnemyTower9 : CEnemy
	{
		public CEnemyTower9(GameActivity mGame) : base(mGame)
		{
			InitializeInstanceFields();
		}

		
        public Texture2D texture;
        
        public override void indicateExplosion(Vector2 ppos)
        {

            // The whole explosion effect for towers is produced by the game loop's tower routine.
            mainGame.gameLoop.indicateTowerExplosion(this, ppos);
        }
        
        
        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
            texture = mainGame.gameLoop.tower9Texture;
            origin.X = texture.Width / 2.0f;
            origin.Y = texture.Height / 2.0f;
        }
        
        
        public override Rectangle getClipRect()
        {
            rect.X = (int)(pos.X - texture.Width / 2.0f);
            rect.Y = (int)(pos.Y - texture.Height / 2.0f);
            rect.Width = texture.Width;
            rect.Height = texture.Height;
            return rect;
        }

 

        
        public override void shoot()
        {
            if (bulletType == null) return;
            if (!isThere) return;

            // The whole volley fires only when the cooldown is exactly zero.
            if (curshootSpeed == 0.0f)
            {

                Vector2Extensions.Sub(
                    mainGame.gameLoop.getNearestPlayer(pos).pos, pos, out tmpVec);
                float rot = (float)Math.Atan2(
                    tmpVec.Y,
                    tmpVec.X);
                // The first bullet is aimed straight along the direction from the tower to the
                // nearest player.
                mainGame.gameLoop.addBullet(bulletType, pos, rot, null, this, false);

                // Next(360) gives a whole degree from 0 to 359, converted to radians; for example,
                // 90 becomes Pi/2. Each of the two extra bullets draws its own angle.
                rot = MathHelper.ToRadians(mainGame.random.Next(360));
                mainGame.gameLoop.addBullet(bulletType, pos, rot, null, this, false);
                rot = MathHelper.ToRadians(mainGame.random.Next(360));

                mainGame.gameLoop.addBullet(bulletType, pos, rot, null, this, false);
                // The cooldown is reloaded once per volley, not per bullet.
                curshootSpeed = bulletType.shootSpeed;
                bulletType.playSound();
            }
        }
        
        public override void update(float time)
        {
            base.update(time);
        }
        
        public override void dealDamage(float damage, CPlayer player)
        {
            // The health before the hit lets the score count only the health removed. For example,
            // health 5 hit for 8 clamps to 0 and scores 5; at Y 200 or above, the score is 0.
            float origHealth = health;

            // only if in the visible screen
            if (pos.Y > 200.0f)
                health -= damage;

            if (health <= 0.0f)
            {
                health = 0.0f;
                healthIndicator = 0.0f;
                mainGame.gameLoop.reportEnemyDestroyed(this, player);
            }
            else
                healthIndicator = 0.5f;

            if (player != null)
                player.addScore(origHealth - health);
        }
        
        
        /// <summary>
        /// Drawing happens in the before-bullet pass with a fixed rotation of 0, and only while
        /// health is above 0.
        /// </summary>
        public override void drawBeforeBullet(Vector2 tmpVector, Color defaultSceneColor)
        {
            
            if (health > 0.0f)
            {
                mainGame.spriteBatch.Draw(
                    texture,
                    tmpVector,
                    null, defaultSceneColor, 0.0f,
                    origin,
                    1.0f, SpriteEffects.None, 0.0f);

                if (healthIndicator > 0.0f)
                {
                    // The additive redraw needs the caller's batch already open, and it reopens a
                    // batch with the ortho matrix afterwards.
                    mainGame.spriteBatch.End();
					mainGame.spriteBatch.Begin(
						SpriteSortMode.BackToFront,
						GameActivity.BlendState_Add, GameActivity.orthoMatrix);
                    mainGame.spriteBatch.Draw(
                        texture,
                        tmpVector,
                        null, defaultSceneColor, 0.0f,
                        origin,
                        1.0f, SpriteEffects.None, 0.0f);
                    mainGame.spriteBatch.End();
					mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);

                }
            }
        }
		private void  InitializeInstanceFields()
		{
			// 30 points.
			score = 30;
		}
	}
}
