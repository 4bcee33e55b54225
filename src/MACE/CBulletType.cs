/*
 * Describes a kind of bullet: texture or animation, speeds, damage, blend state, collision
 * rectangle and behaviour flags. The constructors run Initialize to set defaults, and the copy
 * constructor then copies from a source. Fields that copy skips, such as rotationsSpeed,
 * isBlinking, glow and bulletList, keep their field-initializer values rather than the source's.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

using DradeVia;

namespace MACE
{
    public class CBulletType
    {
        public bool homing = false;

        public float damageLevelFactor = 1.2f;

        public EITEM type = EITEM.GUN;

        public Texture2D image;

        public CAnimObject anim = null;

        public Rectangle colRect;

        public Vector2 velocity;

        public Vector2 pos;

        public float rotation = 0;

        public Vector2 origin;

        public float shootSpeed=0;

        public float moveSpeed = 0;
        public bool doNotDestroy = false;

        public CTimedSound sound;

        public float damage = 0;

        public BlendState blend;

        public float rotationsSpeed = 2;

        public bool doNotScroll = true;

        public float flyRotation = 0;

        public bool damageAll = false;
        public bool isBlinking = false;

        public bool hasTail = false;
        public Texture2D glow;
        public Vector2 glowOrigin;

        /// <summary>
        /// Each instance starts with its own empty list; neither Initialize nor copy changes it.
        /// </summary>
        public List<CBulletType> bulletList = new List<CBulletType>();

        public CBulletType()
        {
            Initialize();
        }

        public void Initialize()
        {
            homing = false;
            damageLevelFactor = 1.2f;
            type = EITEM.GUN;
            image = null;
            velocity = new Vector2();
            pos = new Vector2();
            rotation = 0;
            origin = new Vector2();
            // Overrides the field initializer's 0, so every constructed instance starts with
            // shootSpeed 0.2.
            shootSpeed = 0.2f;
            moveSpeed = 0;
            doNotDestroy = false;
            sound = null;
            damage = 0;
            blend = BlendState.AlphaBlend;
            colRect = new Rectangle();
        }
        public CBulletType(CBulletType src)
        {
            Initialize();
            copy(src);
        }

        /// <summary>
        /// sound is null after Initialize, so calling this requires a sound to have been assigned
        /// or copied in first.
        /// </summary>
        public void playSound()
        {
            sound.play();
        }


        public void copy(CBulletType src)
        {
            // blend and image are XNA class objects assigned by reference, so source and copy
            // share them.
            blend = src.blend;
            shootSpeed = src.shootSpeed;
            anim = src.anim;
            homing = src.homing;
            rotation = src.rotation;
            sound = src.sound;
            damage = src.damage;
            type = src.type;
            moveSpeed = src.moveSpeed;
            doNotDestroy = src.doNotDestroy;
            // Vector and rectangle components are copied one by one, giving the copy its own
            // values.
            velocity.X = src.velocity.X;
            velocity.Y = src.velocity.Y;
            image = src.image;
            origin.X = src.origin.X;
            origin.Y = src.origin.Y;
            pos.X = src.pos.X;
            pos.Y = src.pos.Y;
            damageLevelFactor = src.damageLevelFactor;
            damageAll = src.damageAll;
            colRect.X = src.colRect.X;
            colRect.Y = src.colRect.Y;
            colRect.Width = src.colRect.Width;
            colRect.Height = src.colRect.Height;
            hasTail = src.hasTail;
        }
    }
}
