/*
 * Defines a rotating turret that fires bursts of two shots from a muzzle point offset from its
 * centre. Timing uses the per-shot cooldown curshootSpeed plus nextBurstTimer, which update counts
 * down and shoot sets after every second shot. Damage, score and death reporting follow the
 * single-shot tower's rules. The stand switches to a dead texture once health reaches zero.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DradeVia;

namespace MACE
{
    public class CEnemyTower2 : CEnemy
    {
        public Texture2D textureStand;
        public Texture2D texture;
        public Vector2 standOrigin = new Vector2();
        /// <summary>
        /// The pause before the next burst; shoot is blocked while it is above 0, and counting down
        /// may leave it slightly negative.
        /// </summary>
        public float nextBurstTimer;
        public int burstBulletCount;
        /// <summary>
        /// Muzzle offset from the turret centre, 120 units along its unrotated X axis.
        /// </summary>
        public Vector2 posOffset;

        public CEnemyTower2(GameActivity mGame)
            : base(mGame)
        {
            score = 30;
            nextBurstTimer = 0f;
            burstBulletCount = 0;
            posOffset = new Vector2(120f, 0f);
        }

        public override void indicateExplosion(Vector2 ppos)
        {
            mainGame.gameLoop.indicateTowerExplosion(this, ppos);
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
            texture = mainGame.gameLoop.tower2Texture;
            textureStand = mainGame.gameLoop.tower2StandTexture;

            origin.X = texture.Width / 2f;
            origin.Y = texture.Height / 2f;

            standOrigin.X = textureStand.Width / 2f;
            standOrigin.Y = textureStand.Height / 2f;
        }

        public override Rectangle getClipRect()
        {
            rect.X = (int)(pos.X - texture.Width / 2f);
            rect.Y = (int)(pos.Y - texture.Height / 2f);
            rect.Width = texture.Width;
            rect.Height = texture.Height;
            return rect;
        }

        public override void shoot()
        {
            if (bulletType == null)
            {
                return;
            }
            if (curshootSpeed == 0f && nextBurstTimer <= 0f)
            {
                // The count goes from 0 to 1 on the first shot and from 1 to 2 on the second,
                // which sets nextBurstTimer to 2 and resets the count, so each burst fires two
                // bullets.
                burstBulletCount++;
                if (burstBulletCount >= 2)
                {
                    nextBurstTimer = 2f;
                    burstBulletCount = 0;
                }
                // The offset is rotated by rotation + π/2 and added to pos, and the bullet is
                // launched along that same angle.
                MathHelperExtensions.rotateVector2(rotation + (float)(Math.PI / 2.0), posOffset, out tmpVec);
                tmpVec.X += pos.X;
                tmpVec.Y += pos.Y;
                mainGame.gameLoop.addBullet(bulletType, tmpVec, rotation + (float)(Math.PI / 2.0), null, this, false, 0f);
                curshootSpeed = bulletType.shootSpeed;
                bulletType.playSound();
            }
        }

        public override void update(float time)
        {
            base.update(time);
            if (nextBurstTimer > 0f)
            {
                nextBurstTimer -= time;
            }
        }

        public override void dealDamage(float damage, CPlayer player)
        {
            float oldHealth = health;
            // Hits count only below y 200, and the awarded score is the health actually lost.
            if (pos.Y > 200f)
            {
                health -= damage;
            }
            if (health <= 0f)
            {
                health = 0f;
                healthIndicator = 0f;
                mainGame.gameLoop.reportEnemyDestroyed(this, player);
            }
            else
            {
                healthIndicator = 0.5f;
            }
            if (player != null)
            {
                player.addScore(oldHealth - health);
            }
        }

        public override void drawBeforeBullet(Vector2 tmpVector, Color defaultSceneColor)
        {
            // The dead stand texture reuses standOrigin from the live stand, so both are centred
            // alike only if they share a size.
            if (health > 0f)
            {
                mainGame.spriteBatch.Draw(textureStand, tmpVector, null, defaultSceneColor, 0f, standOrigin, 1f, SpriteEffects.None, 0f);
            }
            else
            {
                mainGame.spriteBatch.Draw(mainGame.gameLoop.tower2StandDeadTexture, tmpVector, null, defaultSceneColor, 0f, standOrigin, 1f, SpriteEffects.None, 0f);
            }
        }

        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            if (health > 0f)
            {
                mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1f, SpriteEffects.None, 0f);
                // The hit flash ends the open batch, redraws the turret additively, then restarts
                // the batch with the plain matrix.
                if (healthIndicator > 0f)
                {
                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
                    mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1f, SpriteEffects.None, 0f);
                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
                }
            }
        }
    }
}
