/*
 * Moves one projectile for a player or an enemy: each update counts down an optional lifetime,
 * emits trail smoke, steps the animation, moves the bullet and adds level scroll. Non-homing
 * bullets follow velocity. Homing ones fly straight for targetTime seconds, then turn toward the
 * nearest enemy at a capped rate and travel along rotation. setBulletType must run before update
 * or getClipRect, because both read type. Particles, enemy search, the removal list and scroll
 * speed are shared through mainGame.gameLoop.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System;
using System.Linq;
using DradeVia;
namespace MACE
{
    public class CBullet
    {
        public Vector2 pos, velocity;
        
        private Rectangle rect;

        public static float BLINK = 0.05f;

        public CBulletType type;

        public int hookId;

        public CEnemy enemy = null;

        public bool isThere = false;

        /// <summary>
        /// Null marks a bullet with no owning player; the magma trail then sits above the bullet
        /// instead of below it.
        /// </summary>
        public CPlayer player;

        public float rotation=0;

        public GameActivity mainGame;

        /// <summary>
        /// Homing target; it is cleared by clearTarget or when its isThere is false, and is then
        /// replaced by the nearest enemy.
        /// </summary>
        public CEnemy target=null;

        public Vector2 enemyPos;

        public CAnimObject anim = null;

        public Texture2D image = null;
         
        /// <summary>
        /// Point being steered at, copied from the target's nearest position each frame.
        /// </summary>
        public Vector2 targetPos;

		public Vector2 tmpVec;
		public Vector2 tmpVec2;
		
        public float tailTime;

        /// <summary>
        /// Seconds of straight flight before homing starts; update clamps it to exactly 0, which is
        /// the value the steering check compares against.
        /// </summary>
        public float targetTime = 0.5f;

        /// <summary>
        /// Remaining lifetime in seconds; a value of zero or below is never counted down, so the
        /// bullet then has no time limit.
        /// </summary>
        public float maxTime;

        public float damage;

        public bool inQueue = false;


            
        public float userData = 0;

        public CBullet(GameActivity mGame)
        {
            mainGame = mGame;
        }


   


        /// <summary>
        /// Drops the target only if it is the given enemy, so bullets aimed at other enemies keep
        /// theirs.
        /// </summary>
        public void clearTarget(CEnemy cleartarget)
        {
            if (cleartarget == target)
            {
                target = null;
            }
        }



        /// <summary>
        /// Multiplies base damage by type.damageLevelFactor once per weapon level the player has
        /// for this bullet's item type; a null player or an unlisted item type gives the base
        /// value. Example: damage 10, factor 1.5, level 2 gives 10 × 1.5 × 1.5 = 22.5. The damage
        /// field itself is not changed.
        /// </summary>
        public float getDamage(CPlayer player)
        {

            float mDamage = damage;

            if (player != null)
            {

                int WeaponLevel = 0;

                switch (type.type)
                {
                    case EITEM.GUN: WeaponLevel = player.weaponLevelGun;
                        break;
                    case EITEM.MAGMA: WeaponLevel = player.weaponLevelMagma;
                        break;
                    case EITEM.LASER: WeaponLevel = player.weaponLevelLaser;
                        break;
                    case EITEM.PLASMA: WeaponLevel = player.weaponLevelPlasma;
                        break;
                    case EITEM.SONIC: WeaponLevel = player.weaponLevelSonic;
                        break;
                }

                for (int i = 0; i < WeaponLevel; i++)
                {
                    mDamage *= type.damageLevelFactor;
                }




            }
            return mDamage;
        }


        /// <summary>
        /// Collision box: type.colRect shifted by the position and truncated to whole pixels;
        /// Rectangle is a struct, so callers receive a copy of the reused field.
        /// </summary>
        public Rectangle getClipRect()
        {
            rect.X = (int)(this.pos.X + type.colRect.X);
            rect.Y = (int)(this.pos.Y + type.colRect.Y);
            rect.Width = type.colRect.Width;
            rect.Height = type.colRect.Height;

            return rect;
        }

        public void update(float time)
        {

            // On expiry the bullet marks itself gone, queues itself in removeBullets and skips the
            // rest of the frame.
            if (maxTime > 0)
            {
                maxTime -= time;
                if (maxTime <= 0)
                {
                    isThere = false;
                    mainGame.gameLoop.removeBullets.Add(this);
                    return;
                }
            }

            if (type.hasTail && mainGame.detailLevel > 0)
            {
                tailTime -= time;
                {
                    if (type.type == EITEM.MAGMA)
                    {
                        if (tailTime <= 0)
                        {
                            CParticleEmitter emitter = mainGame.gameLoop.getFreeParticleEmitter();
                            if (emitter != null)
                            {
                                tmpVec.X = pos.X;
                                // Magma puffs start 70 below the bullet with vertical speed 250
                                // for player bullets, mirrored upward when player is null; other
                                // types puff at pos with zero velocity.
                                tmpVec.Y = pos.Y + (this.player == null ? -70 : 70);
                                tmpVec2.X = 0;
                                tmpVec2.Y = (this.player == null ? -250 : +250);

                                
                                emitter.init(mainGame.gameLoop.particleSmokeTexture, tmpVec, tmpVec, tmpVec2, tmpVec2, 0.1f, 0.3f, 0.5f, 0, 0);
                                emitter.vrotation = MathHelper.ToRadians(45);
                                emitter.vscale = 0.8f;
                                emitter.emitt(1);
                                emitter.blend = BlendState.AlphaBlend;
                                mainGame.gameLoop.particleEmitter.Add(emitter);
                            }
                            // The timer restarts even if no emitter was free, so a missed puff is
                            // not retried on the next frame.
                            tailTime = 0.06f;
                        }
                    }
                    else
                    {
                        if (tailTime <= 0)
                        {
                            CParticleEmitter emitter = mainGame.gameLoop.getFreeParticleEmitter();
                            if (emitter != null)
                            {
                                emitter.init(mainGame.gameLoop.particleSmokeTexture,pos , pos, Vector2.Zero, Vector2.Zero, 0.1f, 0.3f, 0.5f, 0, 0);
                                emitter.vrotation = MathHelper.ToRadians(45);
                                emitter.vscale = 0.8f;
                                emitter.emitt(1);
                                emitter.blend = BlendState.AlphaBlend;
                                mainGame.gameLoop.particleEmitter.Add(emitter);
                            }
                            tailTime = 0.06f;
                        }
                    }
                }
            }


            if (anim != null)
            {
                anim.update(time);
                image = anim.getTexture();
            }


  
            // Clamping to 0 lets the steering block below start in this same frame.
            if (type.homing && targetTime > 0)
            {
                pos.Y += velocity.Y * time;
                pos.X += velocity.X * time;
                targetTime -= time;
                if (targetTime <= 0)
                    targetTime = 0;
            }
            else if (!type.homing)
            {
                pos.Y += velocity.Y * time;
                pos.X += velocity.X * time;
            }
            else
            {
                // If no enemy is found, targetPos keeps its previous value and the steering block
                // flies along rotation.
                if (target == null)
                {
                    CEnemy nrstEnemy = mainGame.gameLoop.getNearestEnemy(pos);
                    if (target == null)
                        target = nrstEnemy;

                    if (target != null)
                    {
                        enemyPos = target.getNearestPos(pos);
                        targetPos.X = enemyPos.X;
                        targetPos.Y = enemyPos.Y;
                    }
                }
                else
                {
                    // The target's nearest point is read again each frame, shifted by one frame
                    // of scrolling, so the bullet follows the enemy.
                    enemyPos = target.getNearestPos(pos);
                    targetPos.X = enemyPos.X;
                    targetPos.Y = enemyPos.Y - mainGame.gameLoop.levelScrollingSpeed * time;
                }
            }

            if (type.homing && targetTime == 0)
            {
                if (target != null)
                    if (!target.isThere)
                        target = null;

                if (target == null)
                {
                    // sin(-r-π) equals sin r and cos(-r-π) equals -cos r, so the step is along
                    // (sin r, -cos r): rotation 0 moves toward negative Y, and π/2 moves toward
                    // positive X.
                    pos.X += (float)Math.Sin(-rotation - MathHelper.Pi) * type.moveSpeed * time;
                    pos.Y += (float)Math.Cos(-rotation - MathHelper.Pi) * type.moveSpeed * time;
                }
                else
                {

                    targetPos.Sub(pos, out tmpVec);
                    tmpVec.Normalize();


                    // Both angles are wrapped into 0..2π so they can be compared; atan2 + π/2
                    // below is the inverse of the movement direction above.
                    while (rotation > MathHelper.Pi * 2)
                        rotation -= MathHelper.Pi * 2;

                    while (rotation < 0)
                        rotation += MathHelper.Pi * 2;

                    float newRotation;

                    newRotation = (float)(Math.Atan2(tmpVec.Y, tmpVec.X) + Math.PI / 2);
                    while (newRotation < 0) newRotation += MathHelper.Pi * 2;
                    while (newRotation > MathHelper.Pi * 2) newRotation -= MathHelper.Pi * 2;

                    // Turns along the shorter arc: rotation 0.2 and newRotation 6.0 differ by 5.8,
                    // which is more than π, so rotation decreases through zero.
                    if (newRotation > rotation)
                    {
                        if (newRotation - rotation > MathHelper.Pi)
                            rotation -= time * type.rotationsSpeed;
                        else
                            rotation += time * type.rotationsSpeed;
                    }
                    else if (newRotation < rotation)
                    {
                        if (rotation - newRotation > MathHelper.Pi)
                            rotation += time * type.rotationsSpeed;
                        else
                            rotation -= time * type.rotationsSpeed;
                    }

                    // Within 0.1 radian the heading snaps to the target angle instead of stepping
                    // past it.
                    if (MathHelper.Max(newRotation, rotation) - MathHelper.Min(newRotation, rotation) < 0.1)
                        rotation = newRotation;

                    pos.X += (float)Math.Sin(-rotation - MathHelper.Pi) * type.moveSpeed * time;
                    pos.Y += (float)Math.Cos(-rotation - MathHelper.Pi) * type.moveSpeed * time;



                }
            }

            // Added once per update, not scaled by time.
            if (!type.doNotScroll)
                pos.Y += mainGame.gameLoop.curLevelScrollingSpeed;
        }

        public void setBulletType(CBulletType bulletType)
        {
            type = bulletType;
            damage = type.damage;
            userData = 0;
            if (type.homing)
            {
                targetTime = 0.5f;
                // Next(40) gives 0..39, so the start heading is -20 to 19 degrees.
                rotation = MathHelper.ToRadians(mainGame.random.Next(40) - 20);

                // The straight-phase velocity comes from getSinCos at a quarter turn less than
                // rotation, with moveSpeed.
                MathHelperExtensions.getSinCos(MathHelper.Pi / -2.0f + rotation, bulletType.moveSpeed, out this.velocity);
            }

            // The previous animation is disposed before the new type's animation or image is set.
            if (anim != null)
            {
                anim = anim.dispose();
                anim = null;
            }

            if (bulletType.anim != null)
            {
                anim = new CAnimObject(bulletType.anim, mainGame);
                image = anim.getTexture();
            }
            else
                image = bulletType.image;


        }

    }
}
