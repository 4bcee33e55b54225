/*
 * Works out, for each enemy and each call, an offset from its formation's path and whether the
 * enemy may fire, both chosen by the formation type of the enemy's hotspot. getFormationPos either
 * reads a precomputed spline array at an index built from the enemy's slot index and the time, or
 * evaluates sine and cosine curves over the enemy's own curTime. Along the way it updates the
 * enemy's lastIndx and doNotRotate, and for some types userData. Every result is written into the
 * shared tmpVector field and returned as a Vector2 copy, so each call overwrites the previous one.
 * isShooting first drops enemies outside a fixed box, except for one boss type, and then answers
 * per type. removeEnemy only queues an enemy in removeEnemies.
 */
namespace MACE
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.GamerServices;
    using DradeVia;
    using Microsoft.Xna.Framework.Storage;
    using System.Xml.Linq;
    using Microsoft.Xna.Framework.Graphics;

    public partial class CGameLoopScreen : GameScreen
    {
        /// <summary>
        /// Spline types turn time into a sample index. Types that wrap with modulo make the enemy
        /// loop the path. Types that clamp pin it to the last sample once it runs past the end.
        /// Curve types ignore the time argument and use enemy.curTime instead. When a spline is
        /// sampled, lastIndx keeps the index for the next call, and doNotRotate is set whenever the
        /// index did not change from that call.
        /// </summary>
        public Vector2 getFormationPos(CEnemy enemy, float time)
        {
            // Starts at 0, so any path that samples the spline without computing an index would
            // read the first point.
            int index = 0;
            switch (enemy.hotspot.type.type)
            {
            // Straight vertical run at 600 units per time unit, with no spline; at time 0.5 the
            // offset is (0, 300).
            case EFORMATIONSTYPE.ENEMY9_FORMATION1:
                this.tmpVector.X = 0f;
                this.tmpVector.Y = time * 600f;
                break;
            case EFORMATIONSTYPE.ENEMY1_FORMATION3_7:
                // enemy.index * 40 puts each member of the formation 40 samples behind the one
                // before, and time * 100 advances 100 samples per time unit. The int cast
                // truncates. Example: index 2 at time 1.5 gives 80 + 150 = 230. With a 200-point
                // spline the modulo wraps that to 30.
                index = (int)((enemy.index * 40) + time * 100f);
                // Needs a non-empty spline, because a modulo by a length of zero throws
                // DivideByZeroException.
                index %= enemy.hotspot.type.spline.Length;
                // The index stays the same when too little time has passed to reach the next
                // sample. It also stays the same once a clamped path sits on its last point.
                if (index == enemy.lastIndx)
                {
                    enemy.doNotRotate = true;
                }
                else
                {
                    enemy.doNotRotate = false;
                }
                enemy.lastIndx = index;
                this.tmpVector.X = enemy.hotspot.type.spline[index].X;
                this.tmpVector.Y = enemy.hotspot.type.spline[index].Y;
                break;
            // Clamped group: the enemy stops on the final spline point, and every member that runs
            // past the end gathers on that same point. Example: a 300-point spline, index 1, time
            // 3 gives 40 + 300 = 340, which clamps to 299. Each later call then repeats 299, so
            // doNotRotate stays true from then on.
            case EFORMATIONSTYPE.ENEMY1_FORMATION4_5:
            case EFORMATIONSTYPE.ENEMY1_FORMATION1_7:
            case EFORMATIONSTYPE.ENEMY1_FORMATION7_5:
            case EFORMATIONSTYPE.ENEMY1_FORMATION1_7B:
            case EFORMATIONSTYPE.ENEMY1_FORMATION2_7B:
            case EFORMATIONSTYPE.ENEMY1_FORMATION2_7BR:
            case EFORMATIONSTYPE.ENEMY1_FORMATION4_7B:
            case EFORMATIONSTYPE.ENEMY1_FORMATION8_5:
            case EFORMATIONSTYPE.ENEMY1_FORMATION7_5B:
            case EFORMATIONSTYPE.ENEMY1_FORMATION4_7:
            case EFORMATIONSTYPE.ENEMY1_FORMATION8_2:
            case EFORMATIONSTYPE.ENEMY1_FORMATION8_5B:
            case EFORMATIONSTYPE.ENEMY1_FORMATION2_7:
            case EFORMATIONSTYPE.ENEMY1_FORMATION8_2B:
            case EFORMATIONSTYPE.ENEMY2_FORMATION2_1:
            case EFORMATIONSTYPE.ENEMY2_FORMATION2_1B:
                index = (int)((enemy.index * 40) + (time * 100f));
                if (index >= enemy.hotspot.type.spline.Length)
                {
                    index = (enemy.hotspot.type.spline.Length - 1);
                }
                if (index == enemy.lastIndx)
                {
                    enemy.doNotRotate = true;
                }
                else
                {
                    enemy.doNotRotate = false;
                }
                enemy.lastIndx = index;
                this.tmpVector.X = enemy.hotspot.type.spline[index].X;
                this.tmpVector.Y = enemy.hotspot.type.spline[index].Y;
                break;
            case EFORMATIONSTYPE.ENEMY2_FORMATION1_1:
            case EFORMATIONSTYPE.ENEMY2_FORMATION1_1B:
                // Same clamped walk as above, but at half the speed, 50 samples per time unit.
                // Member 0 at time 2 reads sample 100.
                index = (int)((enemy.index * 40) + (time * 50f));
                if (index >= enemy.hotspot.type.spline.Length)
                {
                    index = (enemy.hotspot.type.spline.Length - 1);
                }
                if (index == enemy.lastIndx)
                {
                    enemy.doNotRotate = true;
                }
                else
                {
                    enemy.doNotRotate = false;
                }
                enemy.lastIndx = index;
                this.tmpVector.X = enemy.hotspot.type.spline[index].X;
                this.tmpVector.Y = enemy.hotspot.type.spline[index].Y;
                break;
            case EFORMATIONSTYPE.ENEMY3:
                // Uses enemy.curTime. X swings ±100 at 100 degrees per unit, a 3.6-unit period. Y
                // swings ±70 at 80 degrees per unit, a 4.5-unit period. The two different rates
                // trace a looping figure around the spawn point. At curTime 0.9, X is sin(90°) *
                // 100 = 100.
                this.tmpVector.X = ((float)Math.Sin(MathHelper.ToRadians(enemy.curTime * 100f))) * 100f;
                this.tmpVector.Y = ((float)Math.Cos(MathHelper.ToRadians(enemy.curTime * 80f))) * 70f;
                break;
            case EFORMATIONSTYPE.ENEMY8:
                // X swings ±500 at 20 degrees per unit, an 18-unit period. The +180 phase and the
                // +1 shift keep Y between 0 and 400, starting at 0 when curTime is 0 because
                // cos(180°) is -1.
                this.tmpVector.X = ((float)Math.Sin(MathHelper.ToRadians(enemy.curTime * 20f))) * 500f;
                this.tmpVector.Y = (((float)Math.Cos(MathHelper.ToRadians((enemy.curTime * 16f) + 180f))) + 1f) * 200f;
                break;
            case EFORMATIONSTYPE.ENEMY11:
            case EFORMATIONSTYPE.ENEMY7:
                this.tmpVector.X = ((float)Math.Sin(MathHelper.ToRadians(enemy.curTime * 20f))) * 500f;
                this.tmpVector.Y = (((float)Math.Cos(MathHelper.ToRadians((enemy.curTime * 16f) + 180f))) + 1f) * 200f;

                // Same curve as ENEMY8, plus a downward offset in userData. The offset grows by
                // globalTime * 200 per call while it is below userData2. There is no clamp, so the
                // last step can carry it past userData2 by up to one step.
                if (enemy.userData < enemy.userData2)
                {
                    enemy.userData += globalTime * 200;
                }
                this.tmpVector.Y += enemy.userData;
                break;
            case EFORMATIONSTYPE.ENEMY12_FORMATION3_7:
                // Same wrapping walk as ENEMY1_FORMATION3_7: 40-sample spacing, 100 samples per
                // time unit.
                index = (int)((enemy.index * 40) + (time * 100f));
                index %= enemy.hotspot.type.spline.Length;
                if (index == enemy.lastIndx)
                {
                    enemy.doNotRotate = true;
                }
                else
                {
                    enemy.doNotRotate = false;
                }
                enemy.lastIndx = index;
                this.tmpVector.X = enemy.hotspot.type.spline[index].X;
                this.tmpVector.Y = enemy.hotspot.type.spline[index].Y;
                break;
            // Same clamped walk as the ENEMY1 group. A type missing from this list, such as
            // ENEMY12_FORMATION7_5, falls through to the default branch and uses the hotspot's own
            // distance, speed and splineLoop.
            case EFORMATIONSTYPE.ENEMY12_FORMATION1_7B:
            case EFORMATIONSTYPE.ENEMY12_FORMATION1_7:
            case EFORMATIONSTYPE.ENEMY12_FORMATION4_5:
            case EFORMATIONSTYPE.ENEMY12_FORMATION2_7B:
            case EFORMATIONSTYPE.ENEMY12_FORMATION2_7BR:
            case EFORMATIONSTYPE.ENEMY12_FORMATION4_7B:
            case EFORMATIONSTYPE.ENEMY12_FORMATION8_5:
            case EFORMATIONSTYPE.ENEMY12_FORMATION7_5B:
            case EFORMATIONSTYPE.ENEMY12_FORMATION4_7:
            case EFORMATIONSTYPE.ENEMY12_FORMATION8_2:
            case EFORMATIONSTYPE.ENEMY12_FORMATION8_5B:
            case EFORMATIONSTYPE.ENEMY12_FORMATION2_7:
            case EFORMATIONSTYPE.ENEMY12_FORMATION8_2B:
                index = (int)((enemy.index * 40) + (time * 100f));
                if (index >= enemy.hotspot.type.spline.Length)
                {
                    index = (enemy.hotspot.type.spline.Length - 1);
                }
                if (index == enemy.lastIndx)
                {
                    enemy.doNotRotate = true;
                }
                else
                {
                    enemy.doNotRotate = false;
                }
                enemy.lastIndx = index;
                this.tmpVector.X = enemy.hotspot.type.spline[index].X;
                this.tmpVector.Y = enemy.hotspot.type.spline[index].Y;
                break;
            case EFORMATIONSTYPE.ENEMY14_FORMATION2_1:
            case EFORMATIONSTYPE.ENEMY14_FORMATION1_1:
            case EFORMATIONSTYPE.ENEMY14_FORMATION3_1:
            case EFORMATIONSTYPE.ENEMY14_FORMATION4_1:
            case EFORMATIONSTYPE.ENEMY14_FORMATION5_1:
                // Members are only 10 samples apart instead of 40, so this formation stays tightly
                // packed on its clamped path.
                index = (int)((enemy.index * 10) + (time * 100f));
                if (index >= enemy.hotspot.type.spline.Length)
                {
                    index = (enemy.hotspot.type.spline.Length - 1);
                }
                if (index == enemy.lastIndx)
                {
                    enemy.doNotRotate = true;
                }
                else
                {
                    enemy.doNotRotate = false;
                }
                enemy.lastIndx = index;
                this.tmpVector.X = enemy.hotspot.type.spline[index].X;
                this.tmpVector.Y = enemy.hotspot.type.spline[index].Y;
                break;
            case EFORMATIONSTYPE.BLOCK_1:
            case EFORMATIONSTYPE.BLOCK_2:
            case EFORMATIONSTYPE.BLOCK_3:
            case EFORMATIONSTYPE.BLOCK_4:
            case EFORMATIONSTYPE.BLOCK_5:
            case EFORMATIONSTYPE.BLOCK_6:
            case EFORMATIONSTYPE.BLOCK_7:
            case EFORMATIONSTYPE.BLOCK_8:
            case EFORMATIONSTYPE.BLOCK_9:
            case EFORMATIONSTYPE.ENEMY13:
                // A circle or ellipse of radius 100. Per-enemy angular rates come from userData2
                // and userData3, and phase offsets from userData4 and userData5. Example: both
                // rates 90 and both phases 0 at curTime 1 gives (sin 90°, cos 90°) * 100 = (100,
                // 0).
                this.tmpVector.X = ((float)Math.Sin(MathHelper.ToRadians((enemy.curTime * enemy.userData2) + enemy.userData4))) * 100f;
                this.tmpVector.Y = ((float)Math.Cos(MathHelper.ToRadians((enemy.curTime * enemy.userData3) + enemy.userData5))) * 100f;
                break;
            case EFORMATIONSTYPE.ENEMY5_FORMATION1_1:
            case EFORMATIONSTYPE.ENEMY5_FORMATION2_2:
                // Checks for an empty spline before the modulo and returns the origin in that
                // case. The walk wraps at 35 samples per time unit, the slowest of the fixed rates
                // here.
                if (enemy.hotspot.type.spline.Length > 0)
                {
                    index = (int)((enemy.index * 40) + (time * 35f));
                    index %= enemy.hotspot.type.spline.Length;
                    if (index == enemy.lastIndx)
                    {
                        enemy.doNotRotate = true;
                    }
                    else
                    {
                        enemy.doNotRotate = false;
                    }
                    enemy.lastIndx = index;
                    this.tmpVector.X = enemy.hotspot.type.spline[index].X;
                    this.tmpVector.Y = enemy.hotspot.type.spline[index].Y;
                }
                else
                {
                    this.tmpVector.X = 0f;
                    this.tmpVector.Y = 0f;
                }
                break;
            case EFORMATIONSTYPE.ENEMY6_FORMATION1_1:
            case EFORMATIONSTYPE.ENEMY6_FORMATION2_2:
            case EFORMATIONSTYPE.ENEMY6_FORMATION3_2:
            case EFORMATIONSTYPE.ENEMY6_FORMATION4_2:
            case EFORMATIONSTYPE.ENEMY6_FORMATION4_2B:
                if (enemy.hotspot.type.spline.Length > 0)
                {
                    // Members are 80 samples apart and the index clamps. The break inside the if
                    // returns the sampled point and skips the zeroing below, which only runs for
                    // an empty spline.
                    index = (int)((enemy.index * 80) + (time * 100f));
                    if (index >= enemy.hotspot.type.spline.Length)
                    {
                        index = (enemy.hotspot.type.spline.Length - 1);
                    }
                    if (index == enemy.lastIndx)
                    {
                        enemy.doNotRotate = true;
                    }
                    else
                    {
                        enemy.doNotRotate = false;
                    }
                    enemy.lastIndx = index;
                    this.tmpVector.X = enemy.hotspot.type.spline[index].X;
                    this.tmpVector.Y = enemy.hotspot.type.spline[index].Y;
                    break;
                }
                this.tmpVector.X = 0f;
                this.tmpVector.Y = 0f;
                break;
            case EFORMATIONSTYPE.BOSS2_FORMATION1:
                // Spacing and speed come from the hotspot type instead of constants. Example:
                // distance 20, speed 60, member 1 at time 2 gives 20 + 120 = 140, then it clamps
                // to the end.
                index = (int)(((enemy.index * enemy.hotspot.type.distance) + (time * enemy.hotspot.type.speed)));
                if (index >= enemy.hotspot.type.spline.Length)
                {
                    index = (enemy.hotspot.type.spline.Length - 1);
                }
                if (index == enemy.lastIndx)
                {
                    enemy.doNotRotate = true;
                }
                else
                {
                    enemy.doNotRotate = false;
                }
                enemy.lastIndx = index;
                this.tmpVector.X = enemy.hotspot.type.spline[index].X;
                this.tmpVector.Y = enemy.hotspot.type.spline[index].Y;
                break;
            case EFORMATIONSTYPE.BOSS2_FORMATION2:
                // Same index formula as BOSS2_FORMATION1, but it wraps, so the boss circles its
                // spline for as long as it is alive.
                index = (int)(((enemy.index * enemy.hotspot.type.distance) + (time * enemy.hotspot.type.speed)));
                index %= enemy.hotspot.type.spline.Length;
                if (index == enemy.lastIndx)
                {
                    enemy.doNotRotate = true;
                }
                else
                {
                    enemy.doNotRotate = false;
                }
                enemy.lastIndx = index;
                this.tmpVector.X = enemy.hotspot.type.spline[index].X;
                this.tmpVector.Y = enemy.hotspot.type.spline[index].Y;
                break;
            case EFORMATIONSTYPE.BOSS3_FORMATION1:
                // A linear entry from -312 at time 0 to 500 at time 1 (812 - 312).
                float askedPosY = (time * 812f) - 312;
                // Casts to CEnemyBoss3, so any enemy given this type must be a CEnemyBoss3 or the
                // cast throws InvalidCastException. A move value of 0 selects the entry-and-patrol
                // behaviour.
                if ((int)((CEnemyBoss3)enemy).move == 0)
                {
                    // For the first time unit, X is held at 1474 while Y slides down. After that
                    // the spline is read from sample 0, because (time - 1) * 100 starts at 0. This
                    // branch does not touch lastIndx or doNotRotate.
                    if (time < 1f)
                    {
                        this.tmpVector.X = 1474f;
                        this.tmpVector.Y = askedPosY;
                    }
                    else
                    {
                        index = (int)(((time - 1f) * 100f));
                        index %= enemy.hotspot.type.spline.Length;
                        this.tmpVector.X = enemy.hotspot.type.spline[index].X;
                        this.tmpVector.Y = enemy.hotspot.type.spline[index].Y;
                    }
                }
                else
                {
                    // Once move is nonzero, X still follows the spline, but Y is taken from
                    // userData.
                    index = (int)(((time - 1f) * 100f));
                    index %= enemy.hotspot.type.spline.Length;
                    // userData moves toward retreatPos by globalTime * 200 per call and is clamped
                    // so it never overshoots. Example: userData 500, retreatPos 100, step 100
                    // gives 400, 300, 200, 100, and then no further change.
                    if (enemy.userData != ((CEnemyBoss3)enemy).retreatPos)
                    {
                        if (enemy.userData > ((CEnemyBoss3)enemy).retreatPos)
                        {
                            enemy.userData -= globalTime * 200;
                            if (enemy.userData < ((CEnemyBoss3)enemy).retreatPos)
                            {
                                enemy.userData = ((CEnemyBoss3)enemy).retreatPos;
                            }
                        }
                        else if (enemy.userData < ((CEnemyBoss3)enemy).retreatPos)
                        {
                            enemy.userData += globalTime * 200;
                            if (enemy.userData > ((CEnemyBoss3)enemy).retreatPos)
                            {
                                enemy.userData = ((CEnemyBoss3)enemy).retreatPos;
                            }
                        }

                    }
                    this.tmpVector.X = enemy.hotspot.type.spline[index].X;
                    this.tmpVector.Y = enemy.userData;
                }
                break;
            case EFORMATIONSTYPE.BOSS1_FORMATION1:
                // Same wrapping index as BOSS2_FORMATION2, using the hotspot's distance and speed.
                index = (int)(((enemy.index * enemy.hotspot.type.distance) + (time * enemy.hotspot.type.speed)));
                index %= enemy.hotspot.type.spline.Length;

                // Inside the sample windows 801–1599 and 2001–2899, userData is set to 0.
                // Everywhere else it takes ROTATETOFLYDIRECTION from mainGame.gameLoop. The
                // windows only matter if the spline is longer than their lower bounds.
                if ((index > 800) && (index < 1600) || (index > 2000) && (index < 2900))
                {
                    enemy.userData = 0;
                }
                else
                {
                    enemy.userData = mainGame.gameLoop.ROTATETOFLYDIRECTION;
                }

                if (index == enemy.lastIndx)
                {
                    enemy.doNotRotate = true;
                }
                else
                {
                    enemy.doNotRotate = false;
                }
                enemy.lastIndx = index;
                this.tmpVector.X = enemy.hotspot.type.spline[index].X;
                this.tmpVector.Y = enemy.hotspot.type.spline[index].Y;
                break;
            default:
                // Types not listed above are driven by the hotspot's own data. A null spline
                // returns the origin.
                if (enemy.hotspot.type.spline != null)
                {
                    // splineLoop picks between wrapping with modulo and clamping to the last
                    // sample. Both branches use the hotspot's distance and speed.
                    if (enemy.hotspot.type.splineLoop)
                    {
                        index = (int)(((enemy.index * enemy.hotspot.type.distance) + (time * enemy.hotspot.type.speed)));
                        index %= enemy.hotspot.type.spline.Length;
                        if (index == enemy.lastIndx)
                        {
                            enemy.doNotRotate = true;
                        }
                        else
                        {
                            enemy.doNotRotate = false;
                        }
                        enemy.lastIndx = index;
                        this.tmpVector.X = enemy.hotspot.type.spline[index].X;
                        this.tmpVector.Y = enemy.hotspot.type.spline[index].Y;
                    }
                    else
                    {
                        index = (int)(((enemy.index * enemy.hotspot.type.distance) + (time * enemy.hotspot.type.speed)));
                        if (index >= enemy.hotspot.type.spline.Length)
                        {
                            index = (enemy.hotspot.type.spline.Length - 1);
                        }
                        if (index == enemy.lastIndx)
                        {
                            enemy.doNotRotate = true;
                        }
                        else
                        {
                            enemy.doNotRotate = false;
                        }
                        enemy.lastIndx = index;
                    }
                    // Shared read for both branches, using whichever index the loop or clamp
                    // branch produced.
                    this.tmpVector.X = enemy.hotspot.type.spline[index].X;
                    this.tmpVector.Y = enemy.hotspot.type.spline[index].Y;
                    break;
                }
                this.tmpVector.X = 0f;
                this.tmpVector.Y = 0f;
                break;
            }
            // Returns a copy of the shared field. Callers get a stable value, but the next call
            // overwrites tmpVector.
            return this.tmpVector;
        }

        /// <summary>
        /// Decides per call whether the enemy may fire. The curTime argument is only used by
        /// V_FORMATION11. Formation types with no case here end up returning true.
        /// </summary>
        public bool isShooting(CEnemy enemy, float curTime)
        {
            // BOSS2_FORMATION2 is exempt from the bounds check below, so it can fire from any
            // position.
            if (enemy.hotspot.type.type != EFORMATIONSTYPE.BOSS2_FORMATION2)
            {
                // Any enemy outside X -50..2700 or Y -50..1700 never fires, whatever its type.
                if ((enemy.pos.Y < -50f) || (enemy.pos.Y > 1700f) || (enemy.pos.X > 2700f) || (enemy.pos.X < -50f))
                {
                    return false;
                }
            }
            switch (enemy.hotspot.type.type)
            {
            case EFORMATIONSTYPE.ENEMY10_FORMATION1_1:
            case EFORMATIONSTYPE.ENEMY10_FORMATION2_2:
            case EFORMATIONSTYPE.ENEMY10_FORMATION3_2:
            case EFORMATIONSTYPE.ENEMY10_FORMATION4_2:
            case EFORMATIONSTYPE.ENEMY10_FORMATION4_2B:
            case EFORMATIONSTYPE.ENEMY1_FORMATION1_7:
            case EFORMATIONSTYPE.ENEMY1_FORMATION2_7:
            case EFORMATIONSTYPE.ENEMY1_FORMATION3_7:
            case EFORMATIONSTYPE.ENEMY1_FORMATION4_5:
            case EFORMATIONSTYPE.ENEMY1_FORMATION7_5:
            case EFORMATIONSTYPE.ENEMY9_FORMATION1:
            case EFORMATIONSTYPE.ENEMY1_FORMATION1_7B:
            case EFORMATIONSTYPE.ENEMY1_FORMATION2_7B:
            case EFORMATIONSTYPE.ENEMY1_FORMATION2_7BR:
            case EFORMATIONSTYPE.ENEMY1_FORMATION4_7:
            case EFORMATIONSTYPE.ENEMY1_FORMATION4_7B:
            case EFORMATIONSTYPE.ENEMY12_FORMATION3_7:
            case EFORMATIONSTYPE.ENEMY12_FORMATION4_5:
            case EFORMATIONSTYPE.ENEMY12_FORMATION7_5:
            case EFORMATIONSTYPE.ENEMY12_FORMATION1_7:
            case EFORMATIONSTYPE.ENEMY12_FORMATION2_7:
            case EFORMATIONSTYPE.ENEMY12_FORMATION1_7B:
            case EFORMATIONSTYPE.ENEMY12_FORMATION2_7B:
            case EFORMATIONSTYPE.ENEMY12_FORMATION2_7BR:
            case EFORMATIONSTYPE.ENEMY12_FORMATION4_7B:
            case EFORMATIONSTYPE.ENEMY12_FORMATION4_7:
                // Only the member whose userData equals its own slot index may fire. The float
                // userData is compared against that index.
                if (enemy.userData == enemy.index)
                {
                    return true;
                }
                return false;
            case EFORMATIONSTYPE.ENEMY2_FORMATION1_1:
            case EFORMATIONSTYPE.ENEMY2_FORMATION2_1:
            case EFORMATIONSTYPE.ENEMY2_FORMATION1_1B:
            case EFORMATIONSTYPE.ENEMY2_FORMATION2_1B:
            case EFORMATIONSTYPE.ENEMY3:
                return true;
            case EFORMATIONSTYPE.ENEMY6_FORMATION1_1:
            case EFORMATIONSTYPE.ENEMY6_FORMATION2_2:
            case EFORMATIONSTYPE.ENEMY6_FORMATION3_2:
            case EFORMATIONSTYPE.ENEMY6_FORMATION4_2:
            case EFORMATIONSTYPE.ENEMY6_FORMATION4_2B:
                return true;
            case EFORMATIONSTYPE.ENEMY7:
            case EFORMATIONSTYPE.ENEMY8:
            case EFORMATIONSTYPE.ENEMY11:
            case EFORMATIONSTYPE.ENEMY13:
                return true;
            case EFORMATIONSTYPE.V_FORMATION11:
                // Turns time into a firing window that opens 0.1 later for each slot. The enemy
                // fires only while the result lies between -0.5 and 0. Example: index 3 fires for
                // curTime strictly between 1.3 and 1.8.
                curTime = ((enemy.index * 0.1f) - curTime) + 1f;
                if ((curTime > -0.5f) && (curTime < 0f))
                {
                    return true;
                }
                return false;
            case EFORMATIONSTYPE.TOWER_1:
            case EFORMATIONSTYPE.TOWER_2:
            case EFORMATIONSTYPE.TOWER_3:
            case EFORMATIONSTYPE.TOWER_4:
            case EFORMATIONSTYPE.TOWER_5:
            case EFORMATIONSTYPE.TOWER_6:
            case EFORMATIONSTYPE.TOWER_7:
            case EFORMATIONSTYPE.TOWER_8:
            case EFORMATIONSTYPE.TOWER_9:
                return true;
            case EFORMATIONSTYPE.BOSS3_FORMATION1:
                return true;
            // BOSS2_FORMATION1 and BOSS2_FORMATION3 never fire through this check, while
            // BOSS2_FORMATION2 always does.
            case EFORMATIONSTYPE.BOSS2_FORMATION1:
                return false;
            case EFORMATIONSTYPE.BOSS2_FORMATION2:
                return true;
            case EFORMATIONSTYPE.BOSS2_FORMATION3:
                return false;
            case EFORMATIONSTYPE.BOSS1_FORMATION1:
                return true;
            // The ENEMY14 formations never fire.
            case EFORMATIONSTYPE.ENEMY14_FORMATION3_1:
            case EFORMATIONSTYPE.ENEMY14_FORMATION5_1:
            case EFORMATIONSTYPE.ENEMY14_FORMATION2_1:
            case EFORMATIONSTYPE.ENEMY14_FORMATION4_1:
            case EFORMATIONSTYPE.ENEMY14_FORMATION1_1:
                return false;
            }
            // Any type without a case above can fire once it has passed the bounds check.
            return true;
        }
        /// <summary>
        /// Does not take the enemy out of play here. It only adds it to the removeEnemies
        /// collection.
        /// </summary>
        public void removeEnemy(CEnemy cEnemy)
        {
            removeEnemies.Add(cEnemy);
        }
    }

}
