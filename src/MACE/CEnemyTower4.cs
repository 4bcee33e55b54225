/*
 * A two-part tower enemy: a stand at pos and a turret offset by (+56, -12). That offset is used
 * for the clip box, muzzle, explosion point and turret drawing. While the tower is alive,
 * drawBeforeBullet paints the stand and draw paints the turret, so the two are drawn in separate
 * passes; once it is dead, draw shows only the stand. shoot aims at the nearest player whenever
 * the curshootSpeed cooldown is zero, then restarts the cooldown from the bullet type. Hits count
 * only below y = 200, and a kill is reported to the game loop.
 */
using System;
using Microsoft.Xna.Framework;
using DradeVia;
using Microsoft.Xna.Framework.Graphics;

namespace MACE
{
    public class CEnemyTower4 : CEnemy
    {
        public Texture2D textureStand;
        public Texture2D texture;

        public Vector2 standOrigin = new Vector2();


        public CEnemyTower4(GameActivity mGame)
            : base(mGame)
        {
            score = 30;
        }

        public override void indicateExplosion(Vector2 ppos)
        {
            // The explosion is centred on the turret, not on pos.
            tmpVec2.X = ppos.X + 56;
            tmpVec2.Y = ppos.Y - 12;

            mainGame.gameLoop.indicateTowerExplosion(this, tmpVec2);
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
            texture = mainGame.gameLoop.tower4Texture;
            textureStand = mainGame.gameLoop.tower4StandTexture;

            origin.X = texture.Width/2.0f;
            origin.Y = texture.Height / 2.0f; 
            standOrigin.X = textureStand.Width/2.0f;
            standOrigin.Y = textureStand.Height/2.0f;
            
        }

        /// <summary>
        /// For example, a 40x40 turret at pos (100, 300) gives (136, 268, 40, 40).
        /// </summary>
        public override Rectangle getClipRect()
        {
            // Centred on the turret offset, as the turret is drawn.
            rect.X = (int)(pos.X + 56 - texture.Width / 2f);
            rect.Y = (int)(pos.Y - 12 - texture.Height / 2f);
            rect.Width = texture.Width;
            rect.Height = texture.Height;

            return rect;
        }

        public override void shoot()
        {
            tmpVec2.X = pos.X + 56;
            tmpVec2.Y = pos.Y - 12;

            if (bulletType == null)
                return;

            if (isThere == false)
                return;


            // Fires only when curshootSpeed is exactly 0; any other value skips the shot on this
            // call.
            if (curshootSpeed == 0.0f)
            {
                // The nearest player is chosen relative to pos, not the muzzle. Atan2 turns the
                // vector between the muzzle and that player into an angle in radians, with 0
                // pointing along +X.
                mainGame.gameLoop.getNearestPlayer(pos).pos.Sub(tmpVec2, out tmpVec);
                float angle = (float)Math.Atan2(tmpVec.Y, tmpVec.X);
                mainGame.gameLoop.addBullet(bulletType, tmpVec2, angle, null, this);
                // Starts the cooldown from the bullet type's shootSpeed.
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
            float lastHealth;


            lastHealth = health;

            // At or above y = 200 health stays unchanged, but the checks below still run.
            if (pos.Y > 200)
            {
                health -= damage;
            }

            if (health <= 0)
            {
                health = 0;
                healthIndicator = 0.0f;
                mainGame.gameLoop.reportEnemyDestroyed(this, player);
            }
            else
            {
                healthIndicator = 0.5f;
            }

            // The award equals the health removed, so overkill damage earns nothing extra and hits
            // at or above y = 200 earn 0.
            if (player != null)
                player.addScore(lastHealth - health);
        }

        public override  void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            if (health > 0)
            {
                tmpVec.X = tmpVector.X + 56;
                tmpVec.Y = tmpVector.Y - 12;

                mainGame.spriteBatch.Draw(texture, tmpVec, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0.0f);

                if (healthIndicator > 0.0f)
                {
                   
                    // Ends the batch to redraw the turret with additive blend as a hit flash, then
                    // restarts it with the default AlphaBlend Begin.
                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);

                    mainGame.spriteBatch.Draw(texture, tmpVec, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0.0f);

                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(GameActivity.orthoMatrix); 
                }
            }
            else
            {
                // A dead tower leaves only its stand, drawn without rotation.
                mainGame.spriteBatch.Draw(textureStand, tmpVector, null, defaultSceneColor, 0.0f, standOrigin, 1.0f, SpriteEffects.None, 0.0f);
            }
        }

        public override void drawBeforeBullet(Vector2 tmpVector, Color defaultSceneColor)
        {
            if (health > 0)
            {
                // The stand always uses zero rotation; only the turret turns.
                mainGame.spriteBatch.Draw(textureStand, tmpVector, null, defaultSceneColor, 0.0f, standOrigin, 1.0f, SpriteEffects.None, 0.0f);
            }
        }


    }
}
