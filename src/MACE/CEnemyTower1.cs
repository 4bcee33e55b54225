/*
 * Defines a stationary turret that aims each shot at the nearest player and draws a stand beneath
 * a turret sprite. Health drops only once it is below y 200. Dying reports it to the game loop,
 * while a hit it survives starts a flash that the draw path shows with additive blending.
 * Explosions go to the game loop's tower handler.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using DradeVia;

namespace MACE
{
    public class CEnemyTower1 : CEnemy
    {
        public Texture2D texture;
        public Texture2D textureStand;
        public Vector2 standOrigin = new Vector2();
        public CEnemyTower1(GameActivity mGame)
            : base(mGame)
        {
            score = 30;
        }

        public override void indicateExplosion(Vector2 ppos)
        {
            mainGame.gameLoop.indicateTowerExplosion(this, ppos);
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
            texture = mainGame.gameLoop.tower1Texture;
            textureStand = mainGame.gameLoop.tower1StandTexture;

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
            // Firing needs a bullet type, isThere set and a finished cooldown; the angle is
            // Math.Atan2 of the Sub result, so (10, 0) gives angle 0.
            if (bulletType == null)
                return;
            if (!isThere)
                return;

            if (curshootSpeed == 0)
            {
                mainGame.gameLoop.getNearestPlayer(pos).pos.Sub(pos, out tmpVec);
                float angle = (float)Math.Atan2(tmpVec.Y, tmpVec.X);

                mainGame.gameLoop.addBullet(bulletType, pos, angle, null, this, false, 0);
                curshootSpeed = bulletType.shootSpeed;
                bulletType.playSound();
                return;
            }
        }

        public override void update(float time)
        {
            base.update(time);
        }

        public override void dealDamage(float damage, CPlayer player)
        {
            // Score equals the health actually lost: health 3 hit for 5 clamps to 0 and awards 3,
            // and a hit above y 200 awards 0.
            float oldHealth = health;


            if (pos.Y > 200)
                health -= damage;

            if (health <= 0f)
            {
                this.health = 0f;
                // The flash is cleared on death, since the turret sprite is no longer drawn.
                this.healthIndicator = 0f;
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
            mainGame.spriteBatch.Draw(textureStand, tmpVector, null, defaultSceneColor, 0f, standOrigin, 1f, SpriteEffects.None, 0f);
            // The stand is always drawn and the turret only while alive; the flash pass needs the
            // batch open on entry.
            if (health > 0f)
            {
                mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, 0f, origin, 1f, SpriteEffects.None, 0f);
                if (healthIndicator > 0f)
                {
                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
                    mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, 0f, origin, 1f, SpriteEffects.None, 0f);
                    mainGame.spriteBatch.End();
                    mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
                }
            }
        }
    }
}
