/*
 * Hands out game objects from fixed-size pools and registers them in the active lists. A pooled
 * enemy, block or bullet is any array slot whose flag (isThere for enemies, inQueue for bullets)
 * is false. addNewHotspot reads a hotspot's formation type and its member count. For each member
 * it picks the pool with the matching getFree method, calls init with the member's index, and adds
 * the result to both the global enemies list and the hotspot's own list. The getFree methods reset
 * the per-type score and random userData fields, and getFormationRotation later reads those
 * fields. Items are created fresh for each drop, and bullets can spawn one level of sub-bullets
 * through addBullet.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Xml.Linq;

using DradeVia;
#endregion

namespace MACE
{
    public partial class CGameLoopScreen : GameScreen
    {
        /* getFreeEnemy Methods */
        public CEnemy getFreeEnemy1()
        {
            // Scans the pool in index order and returns the array element itself, not a copy, at
            // the first slot whose isThere is false. The method never sets isThere, so until
            // something marks the slot as used, repeated calls return the same object. The score
            // field is left as it is here, unlike most of the other pools.
            for (int i = 0; i < enemy1ArraySize; i++)
            {
                if (enemy1Array[i].isThere == false)
                {
                    return enemy1Array[i];
                }
            }
            // Every slot is in use, so the pool is full. addNewHotspot then skips this formation
            // member instead of growing the pool.
            return null;
        }
        /// <summary>
        /// Uses the same first-free scan as getFreeEnemy1. A reused object still carries the score
        /// of its last life, so each pool that sets a score writes it again on every hand-out.
        /// </summary>
        public CEnemy getFreeEnemy2()
        {
            for (int i = 0; i < enemy2ArraySize; i++)
            {
                if (enemy2Array[i].isThere == false)
                {
                    enemy2Array[i].score = 100;
                    return enemy2Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemy3()
        {
            for (int i = 0; i < enemy3ArraySize; i++)
            {
                if (enemy3Array[i].isThere == false)
                {
                    enemy3Array[i].score = 100;
                    return enemy3Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemy4()
        {
            for (int i = 0; i < enemy4ArraySize; i++)
            {
                if (enemy4Array[i].isThere == false)
                {
                    enemy4Array[i].score = 50;
                    return enemy4Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemy5()
        {
            for (int i = 0; i < enemy5ArraySize; i++)
            {
                if (enemy5Array[i].isThere == false)
                {
                    enemy5Array[i].score = 200;
                    return enemy5Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemy6()
        {
            for (int i = 0; i < enemy6ArraySize; i++)
            {
                if (enemy6Array[i].isThere == false)
                {
                    enemy6Array[i].score = 20;
                    return enemy6Array[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Besides the score, this resets userData to 0 and draws a fresh userData2, so a reused
        /// enemy does not continue from its old values.
        /// </summary>
        public CEnemy getFreeEnemy7()
        {
            for (int i = 0; i < enemy7ArraySize; i++)
            {
                if (enemy7Array[i].isThere == false)
                {
                    enemy7Array[i].userData = 0;
                    // With the exclusive upper bound of Random.Next, userData2 falls in 20..299.
                    enemy7Array[i].userData2 = mainGame.random.Next(20,300);
                    enemy7Array[i].score = 75;
                    return enemy7Array[i];
                }
            }
            return null;
        }
        /// <summary>
        /// userData becomes a random spin rate that getFormationRotation multiplies by time for
        /// ENEMY8 formations.
        /// </summary>
        public CEnemy getFreeEnemy8()
        {
            for (int i = 0; i < enemy8ArraySize; i++)
            {
                if (enemy8Array[i].isThere == false)
                {
                    // Next(-50, 50) yields -50..49, so the rate falls in -0.50..0.49. For example,
                    // a draw of -50 gives -0.5 and a draw of 25 gives 0.25.
                    enemy8Array[i].userData = mainGame.random.Next(-50, 50) / 100f;
                    enemy8Array[i].score = 40;
                    return enemy8Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemy9()
        {
            for (int i = 0; i < enemy9ArraySize; i++)
            {
                if (enemy9Array[i].isThere == false)
                {
                    enemy9Array[i].score = 20;
                    return enemy9Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemy10()
        {
            for (int i = 0; i < enemy10ArraySize; i++)
            {
                if (enemy10Array[i].isThere == false)
                {
                    enemy10Array[i].score = 15;
                    return enemy10Array[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Initialises userData and userData2 exactly as getFreeEnemy7 does, with the same score of
        /// 75.
        /// </summary>
        public CEnemy getFreeEnemy11()
        {
            for (int i = 0; i < enemy11ArraySize; i++)
            {
                if (enemy11Array[i].isThere == false)
                {
                    enemy11Array[i].userData = 0;
                    enemy11Array[i].userData2 = mainGame.random.Next(20, 300);
                    enemy11Array[i].score = 75;
                    return enemy11Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemy12()
        {
            for (int i = 0; i < enemy12ArraySize; i++)
            {
                if (enemy12Array[i].isThere == false)
                {
                    enemy12Array[i].score = 50;
                    return enemy12Array[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Draws five random values per hand-out. userData is the spin rate that
        /// getFormationRotation uses for ENEMY13.
        /// </summary>
        public CEnemy getFreeEnemy13()
        {
            for (int i = 0; i < enemy13ArraySize; i++)
            {
                if (enemy13Array[i].isThere == false)
                {
                    enemy13Array[i].userData = mainGame.random.Next(-50, 50) / 100f;
                    // userData2 and userData3 each fall in -70..69.
                    enemy13Array[i].userData2 = mainGame.random.Next(-70, 70);
                    enemy13Array[i].userData3 = mainGame.random.Next(-70, 70);
                    // Next(32) gives 0..31, so userData4 and userData5 fall in 0.0..3.1 in steps
                    // of 0.1. For example, a draw of 17 gives 1.7.
                    enemy13Array[i].userData4 = mainGame.random.Next(32) / 10f;
                    enemy13Array[i].userData5 = mainGame.random.Next(32) / 10f;
                    enemy13Array[i].score = 40;
                    return enemy13Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemy14()
        {
            for (int i = 0; i < enemy14ArraySize; i++)
            {
                if (enemy14Array[i].isThere == false)
                {
                    enemy14Array[i].score = 40;
                    return enemy14Array[i];
                }
            }
            return null;
        }
        /// <summary>
        /// userData is not set here, yet getFormationRotation returns this enemy's userData
        /// directly as the BOSS1_FORMATION1 angle. That angle is therefore whatever userData
        /// already holds when init runs.
        /// </summary>
        public CEnemy getFreeEnemyBoss1()
        {
            for (int i = 0; i < enemyBoss1ArraySize; i++)
            {
                if (enemyBoss1Array[i].isThere == false)
                {
                    enemyBoss1Array[i].score = 500;
                    return enemyBoss1Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemyBoss2()
        {
            for (int i = 0; i < enemyBoss2ArraySize; i++)
            {
                if (enemyBoss2Array[i].isThere == false)
                {
                    enemyBoss2Array[i].score = 1000;
                    return enemyBoss2Array[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Only the free slot is found here. Neither score nor userData is written, so both keep
        /// the values the object already holds.
        /// </summary>
        public CEnemy getFreeEnemyBoss2b()
        {
            for (int i = 0; i < enemyBoss2bArraySize; i++)
            {
                if (enemyBoss2bArray[i].isThere == false)
                {
                    return enemyBoss2bArray[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemyBoss3()
        {
            for (int i = 0; i < enemyBoss3ArraySize; i++)
            {
                if (enemyBoss3Array[i].isThere == false)
                {
                    enemyBoss3Array[i].score = 1500;
                    return enemyBoss3Array[i];
                }
            }
            return null;
        }
        /// <summary>
        /// The tower pools differ only in the score they assign (50, 75, 100 or 40). Their rotation
        /// is chosen by formation type in getFormationRotation.
        /// </summary>
        public CEnemy getFreeEnemyTower1()
        {
            for (int i = 0; i < enemyTower1ArraySize; i++)
            {
                if (enemyTower1Array[i].isThere == false)
                {
                    enemyTower1Array[i].score = 50;
                    return enemyTower1Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemyTower2()
        {
            for (int i = 0; i < enemyTower2ArraySize; i++)
            {
                if (enemyTower2Array[i].isThere == false)
                {
                    enemyTower2Array[i].score = 75;
                    return enemyTower2Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemyTower3()
        {
            for (int i = 0; i < enemyTower3ArraySize; i++)
            {
                if (enemyTower3Array[i].isThere == false)
                {
                    enemyTower3Array[i].score = 50;
                    return enemyTower3Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemyTower4()
        {
            for (int i = 0; i < enemyTower4ArraySize; i++)
            {
                if (enemyTower4Array[i].isThere == false)
                {
                    enemyTower4Array[i].score = 75;
                    return enemyTower4Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemyTower5()
        {
            for (int i = 0; i < enemyTower5ArraySize; i++)
            {
                if (enemyTower5Array[i].isThere == false)
                {
                    enemyTower5Array[i].score = 100;
                    return enemyTower5Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemyTower6()
        {
            for (int i = 0; i < enemyTower6ArraySize; i++)
            {
                if (enemyTower6Array[i].isThere == false)
                {
                    enemyTower6Array[i].score = 75;
                    return enemyTower6Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemyTower7()
        {
            for (int i = 0; i < enemyTower7ArraySize; i++)
            {
                if (enemyTower7Array[i].isThere == false)
                {
                    enemyTower7Array[i].score = 100;
                    return enemyTower7Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemyTower8()
        {
            for (int i = 0; i < enemyTower8ArraySize; i++)
            {
                if (enemyTower8Array[i].isThere == false)
                {
                    enemyTower8Array[i].score = 75;
                    return enemyTower8Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeEnemyTower9()
        {
            for (int i = 0; i < enemyTower9ArraySize; i++)
            {
                if (enemyTower9Array[i].isThere == false)
                {
                    enemyTower9Array[i].score = 40;
                    return enemyTower9Array[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Blocks 1 to 9 get the same five random values as getFreeEnemy13, with a score of 25.
        /// userData is their spin rate in getFormationRotation.
        /// </summary>
        public CEnemy getFreeBlock1()
        {
            for (int i = 0; i < block1ArraySize; i++)
            {
                if (block1Array[i].isThere == false)
                {
                    block1Array[i].userData = mainGame.random.Next(-50, 50) / 100f;
                    block1Array[i].userData2 = mainGame.random.Next(-70, 70);
                    block1Array[i].userData3 = mainGame.random.Next(-70, 70);
                    block1Array[i].userData4 = mainGame.random.Next(32) / 10f;
                    block1Array[i].userData5 = mainGame.random.Next(32) / 10f;
                    block1Array[i].score = 25;
                    return block1Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeBlock2()
        {
            for (int i = 0; i < block2ArraySize; i++)
            {
                if (block2Array[i].isThere == false)
                {
                    block2Array[i].userData = mainGame.random.Next(-50, 50) / 100f;
                    block2Array[i].userData2 = mainGame.random.Next(-70, 70);
                    block2Array[i].userData3 = mainGame.random.Next(-70, 70);
                    block2Array[i].userData4 = mainGame.random.Next(32) / 10f;
                    block2Array[i].userData5 = mainGame.random.Next(32) / 10f;
                    block2Array[i].score = 25;
                    return block2Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeBlock3()
        {
            for (int i = 0; i < block3ArraySize; i++)
            {
                if (block3Array[i].isThere == false)
                {
                    block3Array[i].userData = mainGame.random.Next(-50, 50) / 100f;
                    block3Array[i].userData2 = mainGame.random.Next(-70, 70);
                    block3Array[i].userData3 = mainGame.random.Next(-70, 70);
                    block3Array[i].userData4 = mainGame.random.Next(32) / 10f;
                    block3Array[i].userData5 = mainGame.random.Next(32) / 10f;
                    block3Array[i].score = 25;
                    return block3Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeBlock4()
        {
            for (int i = 0; i < block4ArraySize; i++)
            {
                if (block4Array[i].isThere == false)
                {
                    block4Array[i].userData = mainGame.random.Next(-50, 50) / 100f;
                    block4Array[i].userData2 = mainGame.random.Next(-70, 70);
                    block4Array[i].userData3 = mainGame.random.Next(-70, 70);
                    block4Array[i].userData4 = mainGame.random.Next(32) / 10f;
                    block4Array[i].userData5 = mainGame.random.Next(32) / 10f;
                    block4Array[i].score = 25;
                    return block4Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeBlock5()
        {
            for (int i = 0; i < block5ArraySize; i++)
            {
                if (block5Array[i].isThere == false)
                {
                    block5Array[i].userData = mainGame.random.Next(-50, 50) / 100f;
                    block5Array[i].userData2 = mainGame.random.Next(-70, 70);
                    block5Array[i].userData3 = mainGame.random.Next(-70, 70);
                    block5Array[i].userData4 = mainGame.random.Next(32) / 10f;
                    block5Array[i].userData5 = mainGame.random.Next(32) / 10f;
                    block5Array[i].score = 25;
                    return block5Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeBlock6()
        {
            for (int i = 0; i < block6ArraySize; i++)
            {
                if (block6Array[i].isThere == false)
                {
                    block6Array[i].userData = mainGame.random.Next(-50, 50) / 100f;
                    block6Array[i].userData2 = mainGame.random.Next(-70, 70);
                    block6Array[i].userData3 = mainGame.random.Next(-70, 70);
                    block6Array[i].userData4 = mainGame.random.Next(32) / 10f;
                    block6Array[i].userData5 = mainGame.random.Next(32) / 10f;
                    block6Array[i].score = 25;
                    return block6Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeBlock7()
        {
            for (int i = 0; i < block7ArraySize; i++)
            {
                if (block7Array[i].isThere == false)
                {
                    block7Array[i].userData = mainGame.random.Next(-50, 50) / 100f;
                    block7Array[i].userData2 = mainGame.random.Next(-70, 70);
                    block7Array[i].userData3 = mainGame.random.Next(-70, 70);
                    block7Array[i].userData4 = mainGame.random.Next(32) / 10f;
                    block7Array[i].userData5 = mainGame.random.Next(32) / 10f;
                    block7Array[i].score = 25;
                    return block7Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeBlock8()
        {
            for (int i = 0; i < block8ArraySize; i++)
            {
                if (block8Array[i].isThere == false)
                {
                    block8Array[i].userData = mainGame.random.Next(-50, 50) / 100f;
                    block8Array[i].userData2 = mainGame.random.Next(-70, 70);
                    block8Array[i].userData3 = mainGame.random.Next(-70, 70);
                    block8Array[i].userData4 = mainGame.random.Next(32) / 10f;
                    block8Array[i].userData5 = mainGame.random.Next(32) / 10f;
                    block8Array[i].score = 25;
                    return block8Array[i];
                }
            }
            return null;
        }
        public CEnemy getFreeBlock9()
        {
            for (int i = 0; i < block9ArraySize; i++)
            {
                if (block9Array[i].isThere == false)
                {
                    block9Array[i].userData = mainGame.random.Next(-50, 50) / 100f;
                    block9Array[i].userData2 = mainGame.random.Next(-70, 70);
                    block9Array[i].userData3 = mainGame.random.Next(-70, 70);
                    block9Array[i].userData4 = mainGame.random.Next(32) / 10f;
                    block9Array[i].userData5 = mainGame.random.Next(32) / 10f;
                    block9Array[i].score = 25;
                    return block9Array[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Only the score is set. BLOCK_10 has a fixed rotation of 0 in getFormationRotation, so no
        /// spin rate is drawn.
        /// </summary>
        public CEnemy getFreeBlock10()
        {
            for (int i = 0; i < block10ArraySize; i++)
            {
                if (block10Array[i].isThere == false)
                {
                    block10Array[i].score = 25;
                    return block10Array[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Spawns every member of one hotspot's formation. Member i receives init(spot, i), so each
        /// member can be placed by its index within the formation.
        /// </summary>
        public void addNewHotspot(CHotspot spot)
        {
            CEnemy enemy = null;
            // -1 marks "not drawn yet", so the shared random index is drawn at most once per call.
            int randomId = -1;
            // spot.type.size gives the member count, and each pass tries to take one object from a
            // pool.
            for (int i=0;i<spot.type.size;i++)
            {
                // The formation type is the same on every pass, so every member of a hotspot comes
                // from the same pool.
                switch (spot.type.type)
                {
                    case EFORMATIONSTYPE.ENEMY1_FORMATION1_7:
                    case EFORMATIONSTYPE.ENEMY1_FORMATION1_7B:
                    case EFORMATIONSTYPE.ENEMY1_FORMATION2_7:
                    case EFORMATIONSTYPE.ENEMY1_FORMATION2_7B:
                    case EFORMATIONSTYPE.ENEMY1_FORMATION2_7BR:
                    case EFORMATIONSTYPE.ENEMY1_FORMATION3_7:
                    case EFORMATIONSTYPE.ENEMY1_FORMATION4_5:
                    case EFORMATIONSTYPE.ENEMY1_FORMATION4_7:
                    case EFORMATIONSTYPE.ENEMY1_FORMATION4_7B:
                    case EFORMATIONSTYPE.ENEMY1_FORMATION7_5:
                    case EFORMATIONSTYPE.ENEMY1_FORMATION7_5B:
                    case EFORMATIONSTYPE.ENEMY1_FORMATION8_2:
                    case EFORMATIONSTYPE.ENEMY1_FORMATION8_2B:
                    case EFORMATIONSTYPE.ENEMY1_FORMATION8_5:
                    case EFORMATIONSTYPE.ENEMY1_FORMATION8_5B:
                    case EFORMATIONSTYPE.V_FORMATION11:

                    // The index is drawn once, then copied into userData of every member. For
                    // example, with size 7 the draw is 0..6, and all seven members get the same
                    // number. For these formation types getFormationRotation reaches its default
                    // branch, so this userData is not read there as a rotation.
                    if (randomId == -1)
                        {
                            randomId = mainGame.random.Next(spot.type.size);
                        }
                        // V_FORMATION11 shares the enemy1 pool with the ENEMY1 formations.
                        enemy = getFreeEnemy1();
                        if (enemy != null)
                        {
                            enemy.userData = randomId;
                        }
                        break;
                    case EFORMATIONSTYPE.ENEMY2_FORMATION1_1:
                    case EFORMATIONSTYPE.ENEMY2_FORMATION1_1B:
                    case EFORMATIONSTYPE.ENEMY2_FORMATION2_1:
                    case EFORMATIONSTYPE.ENEMY2_FORMATION2_1B:
                        enemy = getFreeEnemy2();
                        break;
                    case EFORMATIONSTYPE.ENEMY3:
                        enemy = getFreeEnemy3();
                        break;
                    case EFORMATIONSTYPE.ENEMY4_FORMATION1_2:
                    case EFORMATIONSTYPE.ENEMY4_FORMATION1_2B:
                    case EFORMATIONSTYPE.ENEMY4_FORMATION2_1:
                    case EFORMATIONSTYPE.ENEMY4_FORMATION2_1B:
                    case EFORMATIONSTYPE.ENEMY4_FORMATION3_2:
                    case EFORMATIONSTYPE.ENEMY4_FORMATION3_2B:
                        enemy = getFreeEnemy4();
                        break;
                    case EFORMATIONSTYPE.ENEMY5_FORMATION1_1:
                    case EFORMATIONSTYPE.ENEMY5_FORMATION2_2:
                        enemy = getFreeEnemy5();
                        break;
                    case EFORMATIONSTYPE.ENEMY6_FORMATION1_1:
                    case EFORMATIONSTYPE.ENEMY6_FORMATION2_2:
                    case EFORMATIONSTYPE.ENEMY6_FORMATION3_2:
                    case EFORMATIONSTYPE.ENEMY6_FORMATION4_2:
                    case EFORMATIONSTYPE.ENEMY6_FORMATION4_2B:
                        enemy = getFreeEnemy6();
                        break;
                    case EFORMATIONSTYPE.ENEMY7:
                        enemy = getFreeEnemy7();
                        break;
                    case EFORMATIONSTYPE.ENEMY8:
                        enemy = getFreeEnemy8();
                        break;
                    case EFORMATIONSTYPE.ENEMY9_FORMATION1:
                        // Uses the same once-per-hotspot shared index as the enemy1 formations,
                        // stored in userData of each enemy9 member.
                        if (randomId == -1)
                        {
                            randomId = mainGame.random.Next(spot.type.size);
                        }
                        enemy = getFreeEnemy9();
                        if (enemy != null)
                        {
                            enemy.userData = randomId;
                        }
                        break;
                    case EFORMATIONSTYPE.ENEMY10_FORMATION1_1:
                    case EFORMATIONSTYPE.ENEMY10_FORMATION2_2:
                    case EFORMATIONSTYPE.ENEMY10_FORMATION3_2:
                    case EFORMATIONSTYPE.ENEMY10_FORMATION4_2:
                    case EFORMATIONSTYPE.ENEMY10_FORMATION4_2B:
                        // The enemy10 formations also share one random index across all members.
                        if (randomId == -1)
                        {
                            randomId = mainGame.random.Next(spot.type.size);
                        }
                        enemy = getFreeEnemy10();
                        if (enemy != null)
                        {
                            enemy.userData = randomId;
                        }
                        break;
                    case EFORMATIONSTYPE.ENEMY11:
                        enemy = getFreeEnemy11();
                        break;
                    case EFORMATIONSTYPE.ENEMY12_FORMATION1_7:
                    case EFORMATIONSTYPE.ENEMY12_FORMATION1_7B:
                    case EFORMATIONSTYPE.ENEMY12_FORMATION2_7:
                    case EFORMATIONSTYPE.ENEMY12_FORMATION2_7B:
                    case EFORMATIONSTYPE.ENEMY12_FORMATION2_7BR:
                    case EFORMATIONSTYPE.ENEMY12_FORMATION3_7:
                    case EFORMATIONSTYPE.ENEMY12_FORMATION4_5:
                    case EFORMATIONSTYPE.ENEMY12_FORMATION4_7:
                    case EFORMATIONSTYPE.ENEMY12_FORMATION4_7B:
                    case EFORMATIONSTYPE.ENEMY12_FORMATION7_5:
                    case EFORMATIONSTYPE.ENEMY12_FORMATION7_5B:
                    case EFORMATIONSTYPE.ENEMY12_FORMATION8_2:
                    case EFORMATIONSTYPE.ENEMY12_FORMATION8_2B:
                    case EFORMATIONSTYPE.ENEMY12_FORMATION8_5:
                    case EFORMATIONSTYPE.ENEMY12_FORMATION8_5B:
                        enemy = getFreeEnemy12();
                        break;
                    case EFORMATIONSTYPE.ENEMY13:
                        enemy = getFreeEnemy13();
                        break;
                    case EFORMATIONSTYPE.ENEMY14_FORMATION1_1:
                    case EFORMATIONSTYPE.ENEMY14_FORMATION2_1:
                    case EFORMATIONSTYPE.ENEMY14_FORMATION3_1:
                    case EFORMATIONSTYPE.ENEMY14_FORMATION4_1:
                    case EFORMATIONSTYPE.ENEMY14_FORMATION5_1:
                        enemy = getFreeEnemy14();
                        break;
                    case EFORMATIONSTYPE.TOWER_1:
                        enemy = getFreeEnemyTower1();
                        break;
                    case EFORMATIONSTYPE.TOWER_2:
                        enemy = getFreeEnemyTower2();
                        break;
                    case EFORMATIONSTYPE.TOWER_3:
                        enemy = getFreeEnemyTower3();
                        break;
                    case EFORMATIONSTYPE.TOWER_4:
                        enemy = getFreeEnemyTower4();
                        break;
                    case EFORMATIONSTYPE.TOWER_5:
                        enemy = getFreeEnemyTower5();
                        break;
                    case EFORMATIONSTYPE.TOWER_6:
                        enemy = getFreeEnemyTower6();
                        break;
                    case EFORMATIONSTYPE.TOWER_7:
                        enemy = getFreeEnemyTower7();
                        break;
                    case EFORMATIONSTYPE.TOWER_8:
                        enemy = getFreeEnemyTower8();
                        break;
                    case EFORMATIONSTYPE.TOWER_9:
                        enemy = getFreeEnemyTower9();
                        break;
                    case EFORMATIONSTYPE.BLOCK_1:
                        enemy = getFreeBlock1();
                        break;
                    case EFORMATIONSTYPE.BLOCK_2:
                        enemy = getFreeBlock2();
                        break;
                    case EFORMATIONSTYPE.BLOCK_3:
                        enemy = getFreeBlock3();
                        break;
                    case EFORMATIONSTYPE.BLOCK_4:
                        enemy = getFreeBlock4();
                        break;
                    case EFORMATIONSTYPE.BLOCK_5:
                        enemy = getFreeBlock5();
                        break;
                    case EFORMATIONSTYPE.BLOCK_6:
                        enemy = getFreeBlock6();
                        break;
                    case EFORMATIONSTYPE.BLOCK_7:
                        enemy = getFreeBlock7();
                        break;
                    case EFORMATIONSTYPE.BLOCK_8:
                        enemy = getFreeBlock8();
                        break;
                    case EFORMATIONSTYPE.BLOCK_9:
                        enemy = getFreeBlock9();
                        break;
                    case EFORMATIONSTYPE.BLOCK_10:
                        enemy = getFreeBlock10();
                        break;
                    case EFORMATIONSTYPE.BOSS1_FORMATION1:
                        enemy = getFreeEnemyBoss1();
                        break;
                    case EFORMATIONSTYPE.BOSS2_FORMATION1:
                    case EFORMATIONSTYPE.BOSS2_FORMATION2:
                        enemy = getFreeEnemyBoss2();
                        break;
                    case EFORMATIONSTYPE.BOSS2_FORMATION3:
                        enemy = getFreeEnemyBoss2b();
                        break;
                    case EFORMATIONSTYPE.BOSS3_FORMATION1:
                        enemy = getFreeEnemyBoss3();
                        break; 
                }
                // When a pool is full the member is skipped, yet i still advances. The next member
                // keeps its own index, so a formation can end up with gaps.
                if (enemy != null)
                {
                    // init runs before the enemy enters either list, so both lists only ever see
                    // initialised members.
                    enemy.init(spot, i);
                    enemies.Add(enemy);
                    // The same object goes into the global enemies list and into the hotspot's own
                    // list, so it is tracked in both places.
                    spot.enemies.Add(enemy);
                }
                // Clears the reference so that each pass starts with no enemy and only the object
                // found on that pass gets added.
                enemy = null;
            }
        }

        /// <summary>
        /// Drops one item at the enemy's position. The item is given a random upward-signed
        /// vertical speed, a given horizontal speed and the enemy's hotspot.
        /// </summary>
        public void addItem(CEnemy enemy, EITEM type, int xvelocity)
        {
            // Items are not pooled; every call allocates a new CItem.
            CItem item = new CItem();
     
            item.isThere = true;
            // A cast value of -1 means "random type". Any other value picks the item type
            // directly.
            if ((int)type == -1)
            {
                // Next((int)EITEM.END) gives 0..10, which matches exactly the cases in
                // getItemfromIndex.
                getItemfromIndex(mainGame.random.Next((int)EITEM.END), item);
            }
            else
            {
                // The cast assumes that each EITEM value's number equals the case that sets that
                // same type. If it does not, the item gets the type and image of whichever case
                // its number hits.
                getItemfromIndex((int)type, item);
            }
            item.pos.X = enemy.pos.X;
            item.velocity.X = xvelocity;
            // Next(500) yields 0..499, so velocity.Y falls in -1000..-501 and is always negative.
            // For example, a draw of 200 gives -800.
            item.velocity.Y = mainGame.random.Next(500) - 1000;
            item.pos.Y = enemy.pos.Y;
            // idleAngle falls in 0..179.
            item.idleAngle = mainGame.random.Next(180);
            // Copying the enemy's hotspot ties the item to the same hotspot as the enemy that
            // dropped it.
            item.hotspot = enemy.hotspot;
            items.Add(item);
        }

        /// <summary>
        /// Sets both the type and its matching image for indices 0 to 10. For any other index the
        /// switch changes nothing, and the origin lines then read whatever image the item already
        /// holds.
        /// </summary>
        public void getItemfromIndex(int index,CItem item)
        {
            switch (index)
            {
                
                case 0:
                    item.type = EITEM.GUN;
                    item.image = itemGun;
                    break;
                case 1:
                    item.type = EITEM.MAGMA;
                    item.image = itemMagma;
                    break;
                case 2:
                    item.type = EITEM.PLASMA;
                    item.image = itemPlasma;
                    break;
                case 3:
                    item.type = EITEM.LASER;
                    item.image = itemLaser;
                    break;
                case 4:
                    item.type = EITEM.SONIC;
                    item.image = itemSonic;
                    break;
                case 5:
                    item.type = EITEM.HEALTH;
                    item.image = itemHealth;
                    break;
                case 6:
                    item.type = EITEM.ONEUP;
                    item.image = item1Up;
                    break;
                case 7:
                    item.type = EITEM.SHIELD;
                    item.image = itemShield;
                    break;
                case 8:
                    item.type = EITEM.COMPANION;
                    item.image = itemCompanion;
                    break;
                 
                case 9:
                    item.type = EITEM.ROCKET;
                    item.image = itemRocket;
                    break;
                case 10:
                    item.type = EITEM.BOMB;
                    item.image = itemBomb;
                    break;

            }
            // Centres the origin on the image. For example, a 32x24 image gives an origin of (16,
            // 12).
            item.origin.X = item.image.Width / 2f;
            item.origin.Y = item.image.Height / 2f;
        }

        // Add bullet to array, either from player or enemy
        public void addBullet(CBulletType type, Vector2 pos, float rotation, CPlayer player, CEnemy enemy, bool noSubBullets = false, float maxTime = 0)
        {
            CBullet bullet = null;
            // The shot is counted before a free slot is searched for, so it counts even when the
            // pool is full. Each sub-bullet call also counts: one shot with two sub-types adds 3.
            if (player != null)
            {
                player.bulletsFired++;
            }
           // Free bullet slots are found by inQueue, not isThere. Because inQueue is set before
           // any recursion, sub-bullets cannot take this same slot.
           for (int i = 0; i < bulletArraySize; i++)
            {
                if (bulletArray[i].inQueue == false)
                {
                    bullet = bulletArray[i];
                    bullet.maxTime = maxTime;
                    bullet.inQueue = true;
                    // The drawn rotation adds the type's own offset plus a quarter turn to the
                    // firing angle.
                    bullet.rotation = rotation + type.rotation + MathHelper.PiOver2;
                    // The velocity comes from getSinCos using the firing angle plus the type's
                    // flyRotation and the type's moveSpeed. Movement can therefore point in a
                    // different direction from the drawn rotation.
                    MathHelperExtensions.getSinCos((rotation + type.flyRotation), type.moveSpeed, out bullet.velocity);
                    // setBulletType has to run before the position lines, because those read the
                    // offset from bullet.type.
                    bullet.setBulletType(type);
                    bullet.isThere = true;
                    bullet.pos.X = pos.X + bullet.type.pos.X;
                    bullet.pos.Y = pos.Y + bullet.type.pos.Y;
                    bullet.player = player;
                    bullet.enemy = enemy;  
                    // Enemy bullets take their hookId from the enemy's hotspot type, which
                    // requires that the hotspot is set. Player bullets use 0.
                    if (enemy != null)
                    {
                        bullet.hookId = enemy.hotspot.type.hookId;
                    }
                    else
                    {
                        bullet.hookId = 0;
                    }
                    // Sub-bullets are fired with noSubBullets true, so the recursion goes only one
                    // level deep.
                    if (noSubBullets == true) break;
                        // Each sub-type is fired from the original pos and rotation, not from the
                        // parent's adjusted values. Each gets its own later slot and inherits
                        // maxTime.
                        foreach (CBulletType subType in type.bulletList)
                        {
                            addBullet(subType, pos, rotation, player, enemy, true, maxTime);
                        }
                    break;
                }
            }
            // bullet stays null when every slot is in use. Because this add runs after the
            // recursion, sub-bullets enter the bullets list before their parent.
            if (bullet != null)
            {
                bullets.Add(bullet);
            }
        }

        /// <summary>
        /// Gives the rotation for an enemy based on its hotspot's formation type. The result is
        /// either a fixed 0, a spin of userData times time, userData itself, or one of the
        /// constants ROTATETOPLAYER or ROTATETOFLYDIRECTION, which are returned as is.
        /// </summary>
        public float getFormationRotation(CEnemy enemy, float time)
        {
            float rotate = 0;
            switch(enemy.hotspot.type.type)
            {
                case EFORMATIONSTYPE.V_FORMATION11:
                case EFORMATIONSTYPE.TOWER_3:
                case EFORMATIONSTYPE.TOWER_5:
                    rotate = 0;
                    break;
                case EFORMATIONSTYPE.ENEMY2_FORMATION1_1:
                case EFORMATIONSTYPE.ENEMY2_FORMATION1_1B:
                case EFORMATIONSTYPE.ENEMY2_FORMATION2_1:
                case EFORMATIONSTYPE.ENEMY2_FORMATION2_1B:           
                case EFORMATIONSTYPE.ENEMY3:
                case EFORMATIONSTYPE.ENEMY7:            
                case EFORMATIONSTYPE.ENEMY11:
                    rotate = 0;
                    break;
                case EFORMATIONSTYPE.ENEMY8:            
                    // userData here is the spin rate drawn in getFreeEnemy8. For example, a rate
                    // of 0.3 at time 2 gives 0.6.
                    rotate = enemy.userData * time;
                    break;
                case EFORMATIONSTYPE.TOWER_1:
                case EFORMATIONSTYPE.TOWER_9:
                    rotate = 0;
                    break;
                case EFORMATIONSTYPE.TOWER_2:
                case EFORMATIONSTYPE.TOWER_4:
                case EFORMATIONSTYPE.TOWER_6:
                case EFORMATIONSTYPE.TOWER_7:
                case EFORMATIONSTYPE.TOWER_8:
                    // These tower types return the ROTATETOPLAYER constant rather than a computed
                    // angle.
                    rotate = ROTATETOPLAYER;
                    break;
                case EFORMATIONSTYPE.ENEMY13:
                case EFORMATIONSTYPE.BLOCK_1:
                case EFORMATIONSTYPE.BLOCK_2:
                case EFORMATIONSTYPE.BLOCK_3:
                case EFORMATIONSTYPE.BLOCK_4:
                case EFORMATIONSTYPE.BLOCK_5:
                case EFORMATIONSTYPE.BLOCK_6:
                case EFORMATIONSTYPE.BLOCK_7:
                case EFORMATIONSTYPE.BLOCK_8:
                case EFORMATIONSTYPE.BLOCK_9:
                    // ENEMY13 and blocks 1 to 9 spin by their own random userData rate, so each
                    // piece turns at its own speed and direction.
                    rotate = enemy.userData * time;
                    break;
                case EFORMATIONSTYPE.BLOCK_10:
                    rotate = 0;
                    break;
                case EFORMATIONSTYPE.BOSS1_FORMATION1:
                    // The angle is userData itself, with no dependence on time.
                    rotate = enemy.userData;
                    break;
                case EFORMATIONSTYPE.BOSS3_FORMATION1:
                    rotate = 0;
                    break;
                default:
                    // Every formation type not listed here falls to this branch, including the
                    // ENEMY1, ENEMY4, ENEMY9, ENEMY10, ENEMY12 and ENEMY14 formations and BOSS2.
                    rotate = ROTATETOFLYDIRECTION;
                    break;

            }
            return rotate;
        }



    }
}
