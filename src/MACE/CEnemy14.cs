/*
 * Defines a multi-part enemy whose members share one pool of health held by the member with index
 * 0. A hit on any member is forwarded to every member of its hotspot. The first member takes the
 * damage and awards score, and every member flashes briefly. When that first member's health
 * reaches zero, every member of the hotspot is reported destroyed and removed together, and each
 * update subtracts the level's scrolling speed from Y.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DradeVia;

namespace MACE
{
    public class CEnemy14 : CEnemy
    {
        public Texture2D texture;
        public CEnemy14(GameActivity mGame)
            : base(mGame)
        {
            score = 500;
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);

            // The first member gets texture 2, the last (Index equal to the hotspot type's size
            // minus one) gets texture 0, and all others get texture 1.
            if (this.index == 0)
            {
                this.texture = this.mainGame.gameLoop.enemy14Texture[2];
            }
            else if (Index == spot.type.size - 1)
            {
                this.texture = this.mainGame.gameLoop.enemy14Texture[0];
            }
            else
            {
                this.texture = this.mainGame.gameLoop.enemy14Texture[1];
            }
            this.origin.X = this.texture.Width / 2f;
            this.origin.Y = this.texture.Height / 2f;
        }

        public override Rectangle getClipRect()
        {
            this.rect.X = (int)(this.pos.X - this.texture.Width / 2f);
            this.rect.Y = (int)(this.pos.Y - this.texture.Height / 2f);
            this.rect.Width = this.texture.Width;
            this.rect.Height = this.texture.Height;
            return this.rect;
        }

        public override void update(float time)
        {
            base.update(time);
            this.pos.Y -= this.currentLevelScollingSpeed;
        }


        public void dealDamageIntern(float damage, CPlayer player)
        {
            // Damage counts only once the first member is below y 200, and the score is the health
            // actually lost; health 5 hit for 8 clamps to 0 and awards 5.
            if (this.index == 0)
            {
                float oldHealth = this.health;
                if (this.pos.Y > 200f)
                {
                    this.health -= damage;
                }
                if (this.health <= 0f)
                {
                    this.health = 0f;
                    foreach (CEnemy cEnemy in this.hotspot.enemies)
                    {
                        this.mainGame.gameLoop.reportEnemyDestroyed(cEnemy, player);
                        this.mainGame.gameLoop.reportEnemyRemove(cEnemy);
                    }
                }
                if (player != null)
                {
                    player.addScore(oldHealth - this.health);
                }
            }
            this.healthIndicator = 0.1f;
        }


        public override void dealDamage(float damage, CPlayer player)
        {
            // Every enemy in the hotspot is cast to CEnemy14, so a hotspot that holds another
            // enemy type throws InvalidCastException here.
            foreach (CEnemy c in this.hotspot.enemies)
            {
                ((CEnemy14)c).dealDamageIntern(damage, player);
            }
        }
        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            this.mainGame.spriteBatch.Draw(this.texture, tmpVector, null, defaultSceneColor, this.rotation, this.origin, 1f, SpriteEffects.None, 0f);
            if (this.healthIndicator > 0f)
            {
                // The caller must have begun the batch; the flash restarts it with additive
                // blending to redraw the sprite brighter, then begins it again with the plain
                // matrix.
                this.mainGame.spriteBatch.End();
                this.mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
                this.mainGame.spriteBatch.Draw(this.texture, tmpVector, null, defaultSceneColor, this.rotation, this.origin, 1f, SpriteEffects.None, 0f);
                this.mainGame.spriteBatch.End();
                this.mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
            }
        }
    }
}
