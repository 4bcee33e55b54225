/*
 * Enemy whose texture comes from its anim, which must be set before init, getClipRect or draw
 * since all three read it. The constructor sets score 60 and health 200. Each update advances the
 * animation and shifts the enemy by the level scroll speed, and shoot aims a bullet at the nearest
 * player when the cooldown is zero.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

using DradeVia;

namespace MACE
{
    public class CEnemy6 : CEnemy
    {
        public CAnimObject anim;

        public CEnemy6(GameActivity mGame)
            : base(mGame)
        {
            score = 60;
            health = 200;
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);
            // Centre origin: a 64x48 frame gives (32, 24), so rotation and drawing pivot on pos.
            origin.X = anim.getTexture().Width / 2f;
            origin.Y = anim.getTexture().Height / 2f;
        }

        public override Rectangle getClipRect()
        {
            // pos is the centre, so the box starts half a texture left and up; its size comes from
            // gameLoop.enemy6Anim rather than this instance's anim.
            rect.X = (int)(pos.X - anim.getTexture().Width / 2f);
            rect.Y = (int)(pos.Y - anim.getTexture().Height / 2f);
            rect.Width = mainGame.gameLoop.enemy6Anim.getTexture().Width;
            rect.Height = mainGame.gameLoop.enemy6Anim.getTexture().Height;
            return rect;
        }

        public override void shoot()
        {
            if (!isThere)
                return;
            if (bulletType == null)
                return;
            // curshootSpeed works as a cooldown: a shot happens only when it is exactly 0, and
            // firing sets it to bulletType.shootSpeed.
            if (curshootSpeed == 0)
            {
                // calc rotation
                Vector2Extensions.Sub(mainGame.gameLoop.getNearestPlayer(pos).pos, pos, out tmpVec);
                // Atan2 of the vector from this enemy to the nearest player gives the angle in
                // radians; a player offset by (0, 100) gives Pi/2.
                float angle = (float)Math.Atan2(tmpVec.Y, tmpVec.X);

                // add bullet
                mainGame.gameLoop.addBullet(bulletType, pos, (angle + bulletType.rotation + MathHelper.Pi), null, this, false, 0f);
                curshootSpeed = bulletType.shootSpeed;
                bulletType.playSound();
            }
        }


        public override void update(float time)
        {
            base.update(time);
            anim.update(time);
            // Y decreases by the scroll speed once per call, whatever the elapsed time.
            pos.Y -= currentLevelScollingSpeed;
        }

        public override void dealDamage(float damage, CPlayer player)
        {
            base.dealDamage(damage, player);
        }


        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            
            mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1, SpriteEffects.None, 0);
             // While healthIndicator is positive, the batch is restarted with
             // GameActivity.BlendState_Add for a second draw, then begun again with only the ortho
             // matrix so the caller's batch stays open.
             if (healthIndicator > 0)
            {
                mainGame.spriteBatch.End();
                mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
                mainGame.spriteBatch.Draw(anim.getTexture(), tmpVector, null, defaultSceneColor, rotation, origin, 1, SpriteEffects.None, 0);
                mainGame.spriteBatch.End();
                mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
            }
        }
    }
}
