/*
 * Defines a passive boss part that picks one of three textures by its place in its hotspot group,
 * moves by the level's scrolling speed each update, and never fires.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DradeVia;

namespace MACE
{
    public class CEnemyBoss2b : CEnemy
    {
        public Texture2D texture;
        public CVertices2D outBoundingBox = new CVertices2D(4);

        public CEnemyBoss2b(GameActivity mGame)
            : base(mGame)
        {
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);

            // The first member uses texture 2, the last uses texture 0, and the others use texture
            // 1, as CEnemy14 does.
            if (this.index == 0)
            {
                this.texture = this.mainGame.gameLoop.boss2bTexture[2];
            }
            else if (Index == spot.type.size - 1)
            {
                this.texture = this.mainGame.gameLoop.boss2bTexture[0];
            }
            else
            {
                this.texture = this.mainGame.gameLoop.boss2bTexture[1];
            }
            this.origin.X = this.texture.Width / 2f;
            this.origin.Y = this.texture.Width / 2f;
        }

        public override Rectangle getClipRect()
        {
            this.rect.X = (int)(this.pos.X - this.texture.Width / 2f);
            this.rect.Y = (int)(this.pos.Y - this.texture.Height / 2f);
            this.rect.Width = this.texture.Width;
            this.rect.Height = this.texture.Height;
            return this.rect;
        }

        /// <summary>
        /// The empty override replaces the base shooting behaviour, so this part never shoots.
        /// </summary>
        public override void shoot()
        {
        }

        public override void update(float time)
        {
            base.update(time);
            this.pos.Y -= this.currentLevelScollingSpeed;
        }

        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            // Draws with its rotation and origin and no hit flash.
            this.mainGame.spriteBatch.Draw(this.texture, tmpVector, null, defaultSceneColor, this.rotation, this.origin, 1f, SpriteEffects.None, 0f);
        }
    }
}
