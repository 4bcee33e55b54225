/*
 * Runs a boss enemy whose guns, texture and smoke change as its health falls past two thresholds,
 * and which, once destroyed, drifts and spins off the left of the screen before ending the level.
 * shoot fires from fixed gun offsets relative to pos and drops guns as health falls; dealDamage
 * swaps the texture at each threshold and at death. update places smoke using drawVector, the
 * screen position that drawBeforeBullet stores, so each smoke puff uses the position from the
 * latest draw. Hits against bullets and the player are tested with a rotated quad built from
 * boundingBox, and draw adds flickering additive glows driven by the blink flag that update
 * toggles.
 */
namespace MACE
{
    using System;
    using DradeVia;
    using Microsoft.Xna.Framework.Media;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Content;

    public class CEnemyBoss1 : CEnemy
    {
        /// <summary>
        /// Current sprite. init sets index 0 of boss1Texture and dealDamage switches to 1, 2 and 3.
        /// Its size also drives getClipRect and the off-screen check in update.
        /// </summary>
        public Texture2D texture;

        /// <summary>
        /// These are static, so every instance shares them, and each init call overwrites health1
        /// and health2 for all bosses of this type.
        /// </summary>
        public static int healthStart = 10000;
        public static int health1 = 4800;
        public static int health2 = 2400;

        /// <summary>
        /// Seconds left before burst-mode firing may resume; update counts it down.
        /// </summary>
        public float nextBurstTimer;
        /// <summary>
        /// Volleys fired in the current burst; shoot resets it to 0 on the third.
        /// </summary>
        public int burstBulletCount;

        /// <summary>
        /// Gun offsets from pos. The "1" guns are lost first as health drops (see shoot).
        /// </summary>
        public Vector2 leftPos1;
        public Vector2 leftPos2;

        public Vector2 rightPos1;
        public Vector2 rightPos2;

        /// <summary>
        /// Used as sprite origins for the glow texture in draw, not as positions.
        /// </summary>
        public Vector2 backPos1;
        public Vector2 backPos2;

        public bool blink;
        /// <summary>
        /// Countdown to the next blink toggle; the first toggle comes after 0.05 s, later ones
        /// every 0.025 s.
        /// </summary>
        public float blinkTime;

        /// <summary>
        /// Quad in unrotated texture coordinates, filled in init.
        /// </summary>
        public CVertices2D boundingBox;
        /// <summary>
        /// Scratch quad overwritten on every hit test with the rotated, translated world-space
        /// corners of boundingBox.
        /// </summary>
        public CVertices2D outBoundingBox;

        public float explosionTimer = 0;

        /// <summary>
        /// Per-point countdowns to the next smoke puff, in seconds. Each is refilled with a random
        /// 0.05 to 0.49 s interval.
        /// </summary>
        public float left1smoke = 0;
        public float left2smoke = 0;
        public float right1smoke = 0;
        /// <summary>
        /// Smoke source offsets from the sprite's drawn position, rotated with the boss before use.
        /// </summary>
        public Vector2 smokeLeft1Vector = new Vector2(-350, 0);
        public Vector2 smokeLeft2Vector = new Vector2(-100, 0);
        public Vector2 smokeRight1Vector = new Vector2(260, 0);

        public Vector2 tempVector;
        /// <summary>
        /// Screen position from the latest drawBeforeBullet call; it stays (0,0) until the first
        /// draw.
        /// </summary>
        public Vector2 drawVector;

        public CEnemyBoss1(GameActivity mGame)
            : base(mGame)
        {
            score = 500;

            nextBurstTimer = 0;
            burstBulletCount = 0;

            leftPos1 = new Vector2(-425, 0);
            leftPos2 = new Vector2(-320, 50);

            rightPos1 = new Vector2(425, 0);
            rightPos2 = new Vector2(320, 50);

            backPos1 = new Vector2(180, 300);
            backPos2 = new Vector2(70, 300);

            blink = false;
            blinkTime = 0.05f;

            // Four corners each, matching the four setPos calls in init.
            boundingBox = new CVertices2D(4);
            outBoundingBox = new CVertices2D(4);
        }

        public override void init(CHotspot spot, int Index)
        {
            // base.init runs first; texture must be set before getClipRect or the origin can be
            // used.
            base.init(spot, Index);

            texture = mainGame.gameLoop.boss1Texture[0];

            origin.X = texture.Width / 2f;
            origin.Y = texture.Height / 2f;

            // Selects the rotated two-gun firing mode in shoot; burst mode is used only if
            // userData is later changed.
            userData = mainGame.gameLoop.ROTATETOFLYDIRECTION;

            // Covers the full width but leaves the bottom 100 pixels out; for a 400-pixel-high
            // texture the box spans rows 0 to 300.
            boundingBox.setPos(0, 0, 0);
            boundingBox.setPos(1, texture.Width, 0);
            boundingBox.setPos(2, texture.Width, texture.Height - 100);
            boundingBox.setPos(3, 0, texture.Height - 100);

            // Thresholds scale with the game's health factor: with healthFactor 1.5, health1
            // becomes 7200 and health2 3600.
            health1 = (int)(4800 * mainGame.gameLoop.healthFactor);
            health2 = (int)(2400 * mainGame.gameLoop.healthFactor);
        }

        public override Rectangle getClipRect()
        {
            // Centred horizontally on pos.X with its bottom edge at pos.Y; for a 600x400 texture
            // at pos (1000, 800) the rect is (700, 400, 600, 400).
            rect.X = (int)(pos.X - (texture.Width / 2f));
            rect.Y = (int)(pos.Y - (texture.Height));
            rect.Width = texture.Width;
            rect.Height = texture.Height;
            return rect;
        }

        public override void shoot()
        {
            // Without a bullet type or while not present nothing fires, and the cooldown is left
            // untouched.
            if (bulletType == null) return;
            if (!isThere) return;

            if (userData != mainGame.gameLoop.ROTATETOFLYDIRECTION)
            {
                // Fires only when the cooldown reads zero and no burst pause is running. Volleys
                // one and two raise the count to 1 and 2; the third reaches 3, starts a 0.7 s
                // pause and resets the count, so the boss fires three volleys and then waits.
                if ((curshootSpeed == 0) && (nextBurstTimer <= 0))
                {
                    burstBulletCount++;
                    if (burstBulletCount >= 3)
                    {
                        nextBurstTimer = 0.7f;
                        burstBulletCount = 0;
                    }

                    // Offsets here are not rotated, but every bullet gets the same heading, a
                    // quarter turn past the boss's rotation.
                    float rot = rotation + MathHelper.PiOver2;

                    // Four guns fire above health1, three between the thresholds, two at or below
                    // health2.
                    if (this.health > health1)
                    {
                        tmpVec.X = pos.X + leftPos1.X;
                        tmpVec.Y = pos.Y + leftPos1.Y;
                        mainGame.gameLoop.addBullet(
                            bulletType,
                            tmpVec,
                            rot, null,
                            this, false, 0);
                    }

                    tmpVec.X = pos.X + leftPos2.X;
                    tmpVec.Y = pos.Y + leftPos2.Y;
                    mainGame.gameLoop.addBullet(
                        bulletType,
                        tmpVec,
                        rot, null,
                        this, false, 0);

                    tmpVec.X = pos.X + rightPos1.X;
                    tmpVec.Y = pos.Y + rightPos1.Y;
                    mainGame.gameLoop.addBullet(
                        bulletType,
                        tmpVec,
                        rot, null,
                        this, false, 0);

                    if (this.health > health2)
                    {
                        tmpVec.X = pos.X + rightPos2.X;
                        tmpVec.Y = pos.Y + rightPos2.Y;
                        mainGame.gameLoop.addBullet(
                            bulletType,
                            tmpVec,
                            rot, null,
                            this, false, 0);
                    }

                    // Restart the cooldown from the bullet type; firing waits until curshootSpeed
                    // reads zero again.
                    curshootSpeed = bulletType.shootSpeed;
                    bulletType.playSound();
                }
            }
            else
            {
                if (curshootSpeed == 0)
                {
                    // The outer left gun fires only above health1; after that its inner neighbour
                    // takes over. The right gun is always rightPos1.
                    if (this.health > health1)
                    {
                        // Offsets are rotated with the boss, then moved to world space by adding
                        // pos.
                        MathHelperExtensions.rotateVector2(rotation, leftPos1, out tmpVec);
                    }
                    else
                    {
                        MathHelperExtensions.rotateVector2(rotation, leftPos2, out tmpVec);
                    }

                    tmpVec.X += pos.X;
                    tmpVec.Y += pos.Y;
                    mainGame.gameLoop.addBullet(
                        bulletType,
                        tmpVec,
                        rotation + MathHelper.PiOver2, null,
                        this, false, 0);

                    MathHelperExtensions.rotateVector2(rotation, rightPos1, out tmpVec);
                    tmpVec.X += pos.X;
                    tmpVec.Y += pos.Y;
                    mainGame.gameLoop.addBullet(
                        bulletType,
                        tmpVec,
                        rotation + MathHelper.PiOver2, null,
                        this, false, 0);

                    curshootSpeed = bulletType.shootSpeed;
                    bulletType.playSound();
                }
            }
        }

        public override void update(float time)
        {
            base.update(time);

            // Move with the level's scrolling so the boss stays in place on screen.
            pos.Y -= currentLevelScollingSpeed;

            // Both vectors are passed to emitter.init for the smoke puffs below.
            tmpVec.X = 50;
            tmpVec.Y = -500;

            tmpVec2.X = -50;
            tmpVec2.Y = -200;

            // Destroyed: drift left at 500 units per second and spin at 0.5 rad per second, with
            // random explosions and smoke from all three points.
            if (health <= 0)
            {
                pos.X -= 500 * time;
                rotation += time * 0.5f;

                explosionTimer -= time;
                if (explosionTimer <= 0)
                {
                    // Random X offset of -130 to 419 around pos.X, at the boss's height.
                    tmpVec.X = pos.X + (mainGame.random.Next(550) - 130);
                    tmpVec.Y = pos.Y;
                    indicateExplosion(tmpVec);
                    // Next explosion in 0 to 0.499 s.
                    explosionTimer = mainGame.random.Next(500) / 1000.0f;
                }

                //rauch
                if (left1smoke <= 0)
                {
                    // The timer is refilled even when no free emitter is available, so that puff
                    // is skipped until the next interval.
                    CParticleEmitter emitter = mainGame.gameLoop.getFreeParticleEmitter();
                    left1smoke = mainGame.random.Next(5, 50) / 100.0f;

                    if (emitter != null)
                    {
                        emitter.hookId = 0;

                        // Smoke is placed in screen space (noOffset is set) from the drawn
                        // position plus the rotated offset.
                        MathHelperExtensions.rotateVector2(rotation, smokeLeft1Vector, out tempVector);
                        tempVector.X = drawVector.X + tempVector.X;
                        tempVector.Y = drawVector.Y + tempVector.Y;
                        emitter.init(mainGame.gameLoop.particleSmokeTexture, tempVector, tempVector, tmpVec, tmpVec2, 0.1f, 0.5f, 2.0f);
                        emitter.noOffset = true;
                        emitter.vrotation = MathHelper.ToRadians(45);
                        emitter.vscale = 0.3f;
                        emitter.fadeinTime = 0.2f;
                        emitter.emitt(1);
                        emitter.blend = BlendState.AlphaBlend;
                        mainGame.gameLoop.particleEmitter.Add(emitter);
                    }
                }
                else
                {
                    left1smoke -= time;
                }

                if (left2smoke <= 0)
                {
                    CParticleEmitter emitter = mainGame.gameLoop.getFreeParticleEmitter();
                    left2smoke = mainGame.random.Next(5, 50) / 100.0f;

                    if (emitter != null)
                    {
                        emitter.hookId = 0;

                        MathHelperExtensions.rotateVector2(rotation, smokeLeft2Vector, out tempVector);
                        tempVector.X = drawVector.X + tempVector.X;
                        tempVector.Y = drawVector.Y + tempVector.Y;
                        emitter.init(mainGame.gameLoop.particleSmokeTexture, tempVector, tempVector, tmpVec, tmpVec2, 0.1f, 0.5f, 2.0f);
                        emitter.noOffset = true;
                        emitter.vrotation = MathHelper.ToRadians(45);
                        emitter.vscale = 0.3f;
                        emitter.fadeinTime = 0.2f;
                        emitter.emitt(1);
                        emitter.blend = BlendState.AlphaBlend;
                        mainGame.gameLoop.particleEmitter.Add(emitter);
                    }
                }
                else
                {
                    left2smoke -= time;
                }

                if (right1smoke <= 0)
                {
                    CParticleEmitter emitter = mainGame.gameLoop.getFreeParticleEmitter();
                    right1smoke = mainGame.random.Next(5, 50) / 100.0f;

                    if (emitter != null)
                    {
                        emitter.hookId = 0;

                        MathHelperExtensions.rotateVector2(rotation, smokeRight1Vector, out tempVector);
                        tempVector.X = drawVector.X + tempVector.X;
                        tempVector.Y = drawVector.Y + tempVector.Y;
                        emitter.init(mainGame.gameLoop.particleSmokeTexture, tempVector, tempVector, tmpVec, tmpVec2, 0.1f, 0.5f, 2.0f);
                        emitter.noOffset = true;
                        emitter.vrotation = MathHelper.ToRadians(45);
                        emitter.vscale = 0.3f;
                        emitter.fadeinTime = 0.2f;
                        emitter.emitt(1);
                        emitter.blend = BlendState.AlphaBlend;
                        mainGame.gameLoop.particleEmitter.Add(emitter);
                    }
                }
                else
                {
                    right1smoke -= time;
                }

                // Once the sprite's drawn X is more than one texture width left of 0, the boss is
                // removed and the level ends.
                if (drawVector.X < -texture.Width)
                {
                    mainGame.gameLoop.reportEnemyRemove(this);
                    mainGame.gameLoop.endLevel();
                }
            }
            else
            {
                // Alive: below health2 both right1 and left1 smoke; between the thresholds only
                // left1 smokes; above health1 there is no smoke. These tests use < while
                // dealDamage uses <=.
                if (health < health2)
                {
                    if (right1smoke <= 0)
                    {
                        CParticleEmitter emitter = mainGame.gameLoop.getFreeParticleEmitter();
                        right1smoke = mainGame.random.Next(5, 50) / 100.0f;

                        if (emitter != null)
                        {
                            emitter.hookId = 0;

                            MathHelperExtensions.rotateVector2(rotation, smokeRight1Vector, out tempVector);
                            tempVector.X = drawVector.X + tempVector.X;
                            tempVector.Y = drawVector.Y + tempVector.Y;
                            emitter.init(mainGame.gameLoop.particleSmokeTexture, tempVector, tempVector, tmpVec, tmpVec2, 0.1f, 0.5f, 2.0f);
                            emitter.noOffset = true;
                            emitter.vrotation = MathHelper.ToRadians(45);
                            emitter.vscale = 0.3f;
                            emitter.fadeinTime = 0.2f;
                            emitter.emitt(1);
                            emitter.blend = BlendState.AlphaBlend;
                            mainGame.gameLoop.particleEmitter.Add(emitter);
                        }
                    }
                    else
                    {
                        right1smoke -= time;
                    }

                    if (left1smoke <= 0)
                    {
                        CParticleEmitter emitter = mainGame.gameLoop.getFreeParticleEmitter();
                        left1smoke = mainGame.random.Next(5, 50) / 100.0f;

                        if (emitter != null)
                        {
                            emitter.hookId = 0;
                            MathHelperExtensions.rotateVector2(rotation, smokeLeft1Vector, out tempVector);

                            tempVector.X = drawVector.X + tempVector.X;
                            tempVector.Y = drawVector.Y + tempVector.Y;
                            emitter.init(mainGame.gameLoop.particleSmokeTexture, tempVector, tempVector, tmpVec, tmpVec2, 0.1f, 0.5f, 2.0f);
                            emitter.noOffset = true;
                            emitter.vrotation = MathHelper.ToRadians(45);
                            emitter.vscale = 0.3f;
                            emitter.fadeinTime = 0.2f;
                            emitter.emitt(1);
                            emitter.blend = BlendState.AlphaBlend;
                            mainGame.gameLoop.particleEmitter.Add(emitter);
                        }
                    }
                    else
                    {
                        left1smoke -= time;
                    }
                }
                else
                {
                    if (health < health1)
                    {
                        if (left1smoke <= 0)
                        {
                            CParticleEmitter emitter = mainGame.gameLoop.getFreeParticleEmitter();
                            left1smoke = mainGame.random.Next(5, 50) / 100.0f;

                            if (emitter != null)
                            {
                                emitter.hookId = 0;
                                MathHelperExtensions.rotateVector2(rotation, smokeLeft1Vector, out tempVector);
                                tempVector.X = drawVector.X + tempVector.X;
                                tempVector.Y = drawVector.Y + tempVector.Y;
                                emitter.init(mainGame.gameLoop.particleSmokeTexture, tempVector, tempVector, tmpVec, tmpVec2, 0.1f, 0.5f, 2.0f);
                                emitter.noOffset = true;
                                emitter.vrotation = MathHelper.ToRadians(45);
                                emitter.vscale = 0.3f;
                                emitter.fadeinTime = 0.2f;
                                emitter.emitt(1);
                                emitter.blend = BlendState.AlphaBlend;
                                mainGame.gameLoop.particleEmitter.Add(emitter);
                            }
                        }
                        else
                        {
                            left1smoke -= time;
                        }
                    }
                }
            }

            // The burst pause keeps counting down in every state.
            if (nextBurstTimer > 0)
            {
                nextBurstTimer -= time;
            }

            // Blinking stops once the boss is destroyed, leaving blink in its last state.
            if (health > 0)
            {
                if (blinkTime > 0)
                {
                    blinkTime -= time;
                    // After a toggle blinkTime is refilled to a positive value, so the outer test
                    // stays true and blink toggles every 0.025 s.
                    if (blinkTime <= 0)
                    {
                        blinkTime = 0.025f;
                        blink = !blink;
                    }
                }
            }
        }

        public override void dealDamage(float damage, CPlayer player)
        {
            float oldhealth = health;

            // Damage only applies while pos.Y is above 100; earlier hits remove nothing and give
            // no score.
            if (pos.Y > 100)
            {
                this.health -= damage;
            }

            // Health is clamped at 0 and the destruction is reported from here.
            if (health <= 0)
            {
                health = 0;
                healthIndicator = 0;

                mainGame.gameLoop.reportEnemyDestroyed(this, player);
            }

            if (player != null)
            {
                // Score is the health actually removed after clamping: at 30 health, a 50-damage
                // hit gives 30 points.
                player.addScore(oldhealth - health);
            }

            // Crossing health1 swaps to texture 1 with an explosion 330 units left of pos. The
            // return ends the call, so a hit that crosses several thresholds at once only gets the
            // first of these effects.
            if (health <= health1 && oldhealth >= health1)
            {
                tmpVec.X = pos.X - 330;
                tmpVec.Y = pos.Y;
                this.texture = mainGame.gameLoop.boss1Texture[1];
                indicateExplosion(tmpVec);
                return;
            }

            // Crossing health2 swaps to texture 2 with an explosion 270 units right of pos.
            if ((health <= health2) && (oldhealth >= health2))
            {
                tmpVec.X = pos.X + 270;
                tmpVec.Y = pos.Y;
                this.texture = mainGame.gameLoop.boss1Texture[2];
                indicateExplosion(tmpVec);
                return;
            }

            // Death swaps to texture 3 and resets rotation so the tumble in update starts from 0.
            if (health <= 0 && oldhealth > 0)
            {
                this.texture = mainGame.gameLoop.boss1Texture[3];
                indicateExplosion(pos);
                this.rotation = 0;
            }
        }

        public override void drawBeforeBullet(Vector2 tmpVector, Color defaultSceneColor)
        {
            // Draws the sprite centred on origin at scale 1, then records the screen position used
            // by update for smoke and the off-screen check.
            mainGame.spriteBatch.Draw(texture, tmpVector, null, defaultSceneColor, rotation, origin, 1, 0, 0);
            drawVector.X = tmpVector.X;
            drawVector.Y = tmpVector.Y;
        }

        public override void draw(Vector2 tmpVector, Color defaultSceneColor)
        {
            // The open batch is ended and reopened with additive blending to draw two glows, then
            // restarted with GameActivity.orthoMatrix so later drawing goes on in a batch. With
            // backPos1 as origin, glow pixel (180, 300) lands on the boss's screen position.
            if (blink)
            {
                mainGame.spriteBatch.End();
                mainGame.spriteBatch.Begin(SpriteSortMode.BackToFront, GameActivity.BlendState_Add, GameActivity.orthoMatrix);
                mainGame.spriteBatch.Draw(mainGame.gameLoop.particleTextureGlow3, tmpVector, null, defaultSceneColor, rotation, backPos1, 1, 0, 0);
                mainGame.spriteBatch.Draw(mainGame.gameLoop.particleTextureGlow3, tmpVector, null, defaultSceneColor, rotation, backPos2, 1, 0, 0);
                mainGame.spriteBatch.End();
                mainGame.spriteBatch.Begin(GameActivity.orthoMatrix);
            }
        }

        public override bool bulletHitUpdate(CBullet bullet, float time)
        {
            if (health <= 0) return false;

            // Rotate the box about origin, then shift it by pos minus origin to get world-space
            // corners in outBoundingBox.
            boundingBox.getRotatedVertices(rotation, origin, outBoundingBox);
            tmpVec.X = pos.X - origin.X;
            tmpVec.Y = pos.Y - origin.Y;
            outBoundingBox.translate(tmpVec);

            if (outBoundingBox.Intersects(bullet.getClipRect()))
            {
                mainGame.gameLoop.indicateDamage(bullet, 0, 0, this.hotspot.type.hookId);
                // Damage is multiplied by the frame time, so a bullet that overlaps for several
                // frames deals damage at a per-second rate.
                dealDamage(bullet.getDamage(bullet.player) * time, bullet.player);
                return true;
            }

            return false;
        }

        public override bool playerHitUpdate(CPlayer player, float time)
        {
            // A destroyed boss never reports contact.
            if (health <= 0) return false;

            boundingBox.getRotatedVertices(rotation, origin, outBoundingBox);
            tmpVec.X = pos.X - origin.X;
            tmpVec.Y = pos.Y - origin.Y;
            outBoundingBox.translate(tmpVec);

            // Returns true on overlap with the player's rect; this method applies no damage
            // itself.
            if (outBoundingBox.Intersects(player.getClipRect()))
            {
                return true;
            }

            return false;
        }
    }
}
