/*
 * Second boss, built from a formation of CEnemyBoss2 segments: index 0 is the tail, the last index
 * is the head and the rest are body. The static head field links them. The head's lastIndx selects
 * the gun mode, and its userData and curshootSpeed pick and pace the body segment that fires side
 * shots. Damage to any segment reaches every segment's dealDamageIntern, but only the head
 * subtracts health, so the head holds the boss's health pool. Crossing health1 swaps all textures
 * to damaged ones, and zero destroys every segment, which then sink dropping explosions until the
 * head passes Y 2700 and ends the level.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


using DradeVia;


namespace MACE
{
    public class CEnemyBoss2 : CEnemy
    {
        public static int healthStart = 15000;
        /// <summary>
        /// Health threshold for the damaged look. init overwrites it with 7500 times
        /// gameLoop.healthFactor; a factor of 1.2 gives 9000.
        /// </summary>
        public static int health1 = 7500;

        /// <summary>
        /// Muzzle offsets in segment space, rotated by rotation + PiOver2 and added to pos in
        /// shoot; shotPos lies 220 units ahead of the head.
        /// </summary>
        public static Vector2 shotPos = new Vector2(220.0f, 0.0f);
        public static Vector2 shot2Pos = new Vector2(-85.0f, 125.0f);
        public static Vector2 shot3Pos = new Vector2(-85.0f, -125.0f);
        /// <summary>
        /// Static, so it holds the head of the most recently initialized formation and is shared by
        /// all instances.
        /// </summary>
        public static CEnemyBoss2 head = null;

        public Texture2D texture;
        /// <summary>
        /// Seconds left in the pause after a five-shot burst; the head fires in GunMode1 only once
        /// this is zero or less.
        /// </summary>
        public float nextBurstTimer;
        public int burstBulletCount;
        /// <summary>
        /// Reused four-vertex buffer for the rotated hit polygon, rebuilt on each hit test.
        /// </summary>
        public CVertices2D outBoundingBox;
        /// <summary>
        /// Countdown to the next explosion while dead.
        /// </summary>
        public float explosionTimer;

        public CEnemyBoss2(GameActivity mGame)
            : base(mGame)
        {
            // Paid once, on top of the damage score, when the boss dies.
            score = 500;
            nextBurstTimer = 0.0f;
            burstBulletCount = 0;
            outBoundingBox = new CVertices2D(4);
            explosionTimer = 0.0f;
        }

        public override void init(CHotspot spot, int Index)
        {
            base.init(spot, Index);

            if (index == 0)
            {
                texture = mainGame.gameLoop.boss2Texture[2];
            }
            else if (Index == (spot.type.size - 1))
            {
                texture = mainGame.gameLoop.boss2Texture[0];
                head = this;
                // Next(size - 1) gives 0 to size - 2, and the clamp narrows that to 1 to size - 2,
                // so neither tail nor head is chosen. With size 6, a roll of 0 becomes 1.
                head.userData = mainGame.random.Next(hotspot.type.size - 1);
                head.userData = MathHelper.Clamp(head.userData, 1.0f, (float)hotspot.type.size - 2);
                
            }
            else
            {
                texture = mainGame.gameLoop.boss2Texture[1];
            }

            origin.X = texture.Width / 2.0f;
            origin.Y = texture.Height / 2.0f;


            // Staggers the first shot: with size 6 the head starts at 0.1 and the tail at 0.6.
            curshootSpeed = (((float)spot.type.size) - index)/ 10.0f;
            health1 = (int)(7500.0f * mainGame.gameLoop.healthFactor);

        }

        public override Rectangle getClipRect()
        {
            rect.X = (int)(pos.X - (texture.Width / 2.0f));
            rect.Y = (int)(pos.Y - (texture.Height / 2.0f));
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

            // GunMode1 windows of head.lastIndx. Inside them only the head fires, and the other
            // segments stay silent.
            if ((head.lastIndx > 500 && head.lastIndx <= 1000) ||
                (head.lastIndx > 2050 && head.lastIndx <= 2200) ||
                (head.lastIndx > 3800 && head.lastIndx <= 4600))   //GunMode1
            {
                if (this == head && curshootSpeed == 0.0f && nextBurstTimer <= 0.0f)
                {
                    // Shots 1 to 4 use bulletType. The fifth uses bulletGunBoss2_2, resets the
                    // count and starts a 2-second pause.
                    burstBulletCount++;
                    bool isRapidMode = false;
                    if (burstBulletCount >= 5)
                    {
                        nextBurstTimer = 2.0f;
                        isRapidMode = true;
                        burstBulletCount = 0;
                    }

                    MathHelperExtensions.rotateVector2(rotation + MathHelper.PiOver2, shotPos, out tmpVec);
                    tmpVec.X = tmpVec.X + pos.X;
                    tmpVec.Y = tmpVec.Y + pos.Y;
                    mainGame.gameLoop.addBullet(isRapidMode ? mainGame.gameLoop.bulletGunBoss2_2 : bulletType, tmpVec, rotation + MathHelper.PiOver2, null, this, false, 0.0f);
                    curshootSpeed = bulletType.shootSpeed;
                    bulletType.playSound();
                }
            }
            else if (index == head.userData && head.curshootSpeed == 0.0f)  //GunMode2
            {
                // Reached only by the body segment whose index equals head.userData, once the
                // head's curshootSpeed is zero, so the head's value acts as one shared cooldown.
                // In these windows the segment fires one shot from shot2Pos at rotation + Pi.
                if ((head.lastIndx > 2500 && head.lastIndx <= 3300) ||
                    (head.lastIndx > 5900 && head.lastIndx <= 6300))
                {
                    MathHelperExtensions.rotateVector2(rotation + MathHelper.PiOver2, shot2Pos, out tmpVec);
                    tmpVec.X = tmpVec.X + pos.X;
                    tmpVec.Y = tmpVec.Y + pos.Y;
                    mainGame.gameLoop.addBullet(mainGame.gameLoop.bulletGunBoss2_3, tmpVec, rotation + MathHelper.PiOver2 + MathHelper.PiOver2, null, this, false, 0.0f);
                    head.curshootSpeed = mainGame.gameLoop.bulletGunBoss2_3.shootSpeed;
                }
                else
                {

                    // Outside those windows, two shots leave shot2Pos and shot3Pos in opposite
                    // directions, at rotation + Pi and at rotation, with half the usual cooldown.
                    MathHelperExtensions.rotateVector2(rotation + MathHelper.PiOver2, shot2Pos, out tmpVec);
                    tmpVec.X = tmpVec.X + pos.X;
                    tmpVec.Y = tmpVec.Y + pos.Y;
                    mainGame.gameLoop.addBullet(mainGame.gameLoop.bulletGunBoss2_3, tmpVec, rotation + MathHelper.PiOver2 + MathHelper.PiOver2, null, this, false, 0.0f);

                    MathHelperExtensions.rotateVector2(rotation + MathHelper.PiOver2, shot3Pos, out tmpVec);
                    tmpVec.X = tmpVec.X + pos.X;
                    tmpVec.Y = tmpVec.Y + pos.Y;
                    mainGame.gameLoop.addBullet(mainGame.gameLoop.bulletGunBoss2_3, tmpVec, rotation + MathHelper.PiOver2 - MathHelper.PiOver2, null, this, false, 0.0f);
                    head.curshootSpeed = mainGame.gameLoop.bulletGunBoss2_3.shootSpeed / 2;
                }
                mainGame.gameLoop.bulletGunBoss2_3.playSound();

                // After each side volley, a new body segment is picked the same way as in init.
                head.userData = mainGame.random.Next(hotspot.type.size - 1);
                head.userData = MathHelper.Clamp(head.userData, 1.0f, (float)hotspot.type.size - 2);
            }
        }

        public override void update(float time)
        {
            base.update(time);
            // Subtracts the level scroll speed from pos.Y each frame, after the base update.
            pos.Y -= currentLevelScollingSpeed;

            if (nextBurstTimer > 0.0f)
            {
                nextBurstTimer -= time;
            }

            if (health <= 0.0f)
            {
                // While dead, explosions appear at random X offsets from -130 to 419 around pos,
                // every 0 to 0.499 seconds.
                explosionTimer -= time;

                if (explosionTimer <= 0.0f)
                {
                    tmpVec.X = pos.X + (mainGame.random.Next(550) - 130);
                    tmpVec.Y = pos.Y;
                    indicateExplosion(tmpVec);

                    explosionTimer = (mainGame.random.Next(500) / 1000.0f);
                }


                // Sink speed grows with index, at 50 + 50 * index per second; with size 6 the tail
                // moves 50 and the head 300.
                absolutePos.Y += (50.0f + (index * 50.0f)) * time;

                // Only the head ends the level, once its pos.Y passes 2700.
                if (index == hotspot.type.size - 1)
                {
                    if (pos.Y > 2700.0f)
                    {
                        mainGame.gameLoop.endLevel();
                    }
                }
            }
        }

        public void dealDamageIntern(float damage, CPlayer player)
        {
            // Only segments of a BOSS2_FORMATION2 formation react, and among them only the head
            // changes health.
            if (hotspot.type.type == EFORMATIONSTYPE.BOSS2_FORMATION2)
            {
                if (index == hotspot.type.size - 1)
                {
                    float oldHealth = health;
                    health -= damage;

                    // True only on the hit that crosses health1 from above, so the texture swap
                    // and explosions happen once: tail 5, head 3, body 4.
                    if (oldHealth >= health1 && health <= health1)
                    {
                        foreach (CEnemy enemy in hotspot.enemies)
                        {
                            if (enemy.index == 0)
                            {
                                ((CEnemyBoss2)enemy).texture = mainGame.gameLoop.boss2Texture[5];
                            }
                            else if (enemy.index == (hotspot.type.size - 1))
                            {
                                ((CEnemyBoss2)enemy).texture = mainGame.gameLoop.boss2Texture[3];
                            }
                            else
                            {
                                ((CEnemyBoss2)enemy).texture = mainGame.gameLoop.boss2Texture[4];
                            }

                            enemy.indicateExplosion(enemy.pos);
                        }
                    }

                    // The oldHealth > 0 check makes the kill run once: health clamps to 0, the
                    // bonus is paid, and every segment is zeroed and reported destroyed.
                    if (health <= 0.0f && oldHealth > 0)
                    {
                        health = 0.0f;
                        if (player != null)
                        {
                            player.addScore(score);
                        }

                        foreach (CEnemy enemy in hotspot.enemies)
                        {
                            enemy.health = 0.0f;
                            mainGame.gameLoop.reportEnemyDestroyed(enemy, player);
                        }
                    }

                    // Damage score is the health removed, capped by the clamp; a head with 100
                    // health hit for 300 pays 100 plus the 500 bonus.
                    if (player != null && oldHealth > 0)
                    {
                        player.addScore(oldHealth - health);
                    }
                }

                // Every formation segment sets its own flash value, because dealDamage calls each
                // one.
                healthIndicator = 0.1f;
            }
        }

        public override bool bulletHitUpdate(CBullet bullet, float time)
        {
            if (health <= 0.0f)
            {
                return false;
            }

            // Picks the polygon for tail, head or body and rotates it about origin, then shifts it
            // by pos - origin into world space.
            if (index == 0)
            {
                mainGame.gameLoop.boss2BoundingBoxBodyEnd.getRotatedVertices(rotation, origin, outBoundingBox);

            }
            else if (index == (hotspot.type.size - 1))
            {
                mainGame.gameLoop.boss2BoundingBoxHead.getRotatedVertices(rotation, origin, outBoundingBox);
            }
            else
            {
                mainGame.gameLoop.boss2BoundingBoxBody.getRotatedVertices(rotation, origin, outBoundingBox);
            }

            tmpVec.X = pos.X - origin.X;
            tmpVec.Y = pos.Y - origin.Y;
            outBoundingBox.translate(tmpVec);

            if (outBoundingBox.Intersects(bullet.getClipRect()))
            {
                mainGame.gameLoop.indicateDamage(bullet, 0, 0, hotspot.type.hookId);
                // Damage is per second, scaled by the frame time, and lasers deal a seventh.
                // Damage 70 at 0.016 s gives 1.12, or 0.16 for a laser.
                if (bullet.type.type == EITEM.LASER)
                {
                    dealDamage((bullet.getDamage(bullet.player) / 7.0f) * time, bullet.player);
                }
                else
                {
                    dealDamage(bullet.getDamage(bullet.player) * time, bullet.player);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs the same polygon test as bulletHitUpdate against another enemy's rectangle, without
        /// dealing damage.
        /// </summary>
        public override bool enemyHitUpdate(CEnemy enemy, float time)
        {
            if (health <= 0.0f)
            {
                return false;
            }

            if (index == 0)
            {
                mainGame.gameLoop.boss2BoundingBoxBodyEnd.getRotatedVertices(rotation, origin, outBoundingBox);

            }
            else if (index == (hotspot.type.size - 1))
            {
                mainGame.gameLoop.boss2BoundingBoxHead.getRotatedVertices(rotation, origin, outBoundingBox);
            }
            else
            {
                mainGame.gameLoop.boss2BoundingBoxBody.getRotatedVertices(rotation, origin, outBoundingBox);
            }

            tmpVec.X = pos.X - origin.X;
            tmpVec.Y = pos.Y - origin.Y;
            outBoundingBox.translate(tmpVec);


            if (outBoundingBox.Intersects(enemy.getClipRect()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs the same polygon test against the player's rectangle, again without damage.
        /// </summary>
        public override bool playerHitUpdate(CPlayer player, float time)
        {
            if (health <= 0.0f)
            {
                return false;
            }

            if (index == 0)
            {
                mainGame.gameLoop.boss2BoundingBoxBodyEnd.getRotatedVertices(rotation, origin, outBoundingBox);

            }
            else if (index == (hotspot.type.size - 1))
            {
                mainGame.gameLoop.boss2BoundingBoxHead.getRotatedVertices(rotation, origin, outBoundingBox);
            }
            else
            {
                mainGame.gameLoop.boss2BoundingBoxBody.getRotatedVertices(rotation, origin, outBoundingBox);
            }

            tmpVec.X = pos.X - origin.X;
            tmpVec.Y = pos.Y - origin.Y;
            outBoundingBox.translate(tmpVec);


            if (outBoundingBox.Intersects(player.getClipRect()))
            {
                return true;
            }

            return false;
        }

        public override void dealDamage(float damage, CPlayer player)
        {
            // Passes the hit to every segment, which requires each enemy in the formation to be a
            // CEnemyBoss2.
            foreach (CEnemy enemy in hotspot.enemies)
            {
                ((CEnemyBoss2)enemy).dealDamageIntern(damage, player);
            }
        }

        /// <summary>
        /// There is no health check, so segments stay drawn while they sink after death.
        /// </summary>
        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1.0f, SpriteEffects.None, 0.0f);
        }
    }
}
