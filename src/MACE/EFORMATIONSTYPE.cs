/*
 * Hotspot kinds a level can place: enemy formations grouped by enemy number, boss formations,
 * towers and blocks, closed by FORMATION_END. Values run from zero in declaration order, so
 * inserting or reordering a member changes the numeric value of every member after it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

using DradeVia;

namespace MACE
{
    public enum EFORMATIONSTYPE
    {
        // enemy1 types
        ENEMY1_FORMATION1_7 = 0,
        /// <summary>
        /// Each member is one more than the one before, so this is 1 and ENEMY1_FORMATION8_5B
        /// closes the first group at 14.
        /// </summary>
        ENEMY1_FORMATION1_7B,
        ENEMY1_FORMATION2_7,
        ENEMY1_FORMATION2_7B,
        ENEMY1_FORMATION2_7BR,
        ENEMY1_FORMATION3_7,
        ENEMY1_FORMATION4_5,
        ENEMY1_FORMATION4_7,
        ENEMY1_FORMATION4_7B,
        ENEMY1_FORMATION7_5,
        ENEMY1_FORMATION7_5B,
        ENEMY1_FORMATION8_2,
        ENEMY1_FORMATION8_2B,
        ENEMY1_FORMATION8_5,
        ENEMY1_FORMATION8_5B,
        // enemy2 types
        ENEMY2_FORMATION1_1,
        ENEMY2_FORMATION1_1B,
        ENEMY2_FORMATION2_1,
        ENEMY2_FORMATION2_1B,
        // enemy3 types
        ENEMY3,
        // enemy4 types
        ENEMY4_FORMATION1_2,
        ENEMY4_FORMATION1_2B,
        ENEMY4_FORMATION2_1,
        ENEMY4_FORMATION2_1B,
        ENEMY4_FORMATION3_2,
        ENEMY4_FORMATION3_2B,
        // enemy 5 types
        ENEMY5_FORMATION1_1,
        ENEMY5_FORMATION2_2,
        // enemy 6 types
        ENEMY6_FORMATION1_1,
        ENEMY6_FORMATION2_2,
        ENEMY6_FORMATION3_2,
        ENEMY6_FORMATION4_2,
        ENEMY6_FORMATION4_2B,
        // enemy 7 types
        ENEMY7,
        // enemy 8 types
        ENEMY8,
        // enemy9
        ENEMY9_FORMATION1,
		// enemy10 types
        ENEMY10_FORMATION1_1,
        /// <summary>
        /// ENEMY10 uses the same suffixes as ENEMY6; this member is 37.
        /// </summary>
        ENEMY10_FORMATION2_2,
        ENEMY10_FORMATION3_2,
        ENEMY10_FORMATION4_2,
        ENEMY10_FORMATION4_2B,
        // enemy 11 types
        ENEMY11,
        // enemy 12 types
        ENEMY12_FORMATION1_7,
        ENEMY12_FORMATION1_7B,
        ENEMY12_FORMATION2_7,
        ENEMY12_FORMATION2_7B,
        ENEMY12_FORMATION2_7BR,
        ENEMY12_FORMATION3_7,
        ENEMY12_FORMATION4_5,
        ENEMY12_FORMATION4_7,
        ENEMY12_FORMATION4_7B,
        ENEMY12_FORMATION7_5,
        ENEMY12_FORMATION7_5B,
        ENEMY12_FORMATION8_2,
        ENEMY12_FORMATION8_2B,
        ENEMY12_FORMATION8_5,
        ENEMY12_FORMATION8_5B,
        // enemy 13 types
        ENEMY13,
        // enemy 14 types
        ENEMY14_FORMATION1_1,
        ENEMY14_FORMATION2_1,
        ENEMY14_FORMATION3_1,
        ENEMY14_FORMATION4_1,
        ENEMY14_FORMATION5_1,
        // boss formations
        BOSS1_FORMATION1,
        /// <summary>
        /// Bosses occupy 63 to 67, with this member at 64.
        /// </summary>
        BOSS2_FORMATION1,
        BOSS2_FORMATION2,
        BOSS2_FORMATION3,
        BOSS3_FORMATION1,
		
        /// <summary>
        /// Value 68, between the boss group and the towers.
        /// </summary>
        V_FORMATION11,
        //towers
        TOWER_1,
        TOWER_2,
        TOWER_3,
        TOWER_4,
        TOWER_5,
        TOWER_6,
        TOWER_7,
        TOWER_8,
        TOWER_9,
		
		//Blocks
		BLOCK_1,
		/// <summary>
		/// Towers take 69 to 77, so blocks run from 78 for BLOCK_1 to 87 for BLOCK_10.
		/// </summary>
		BLOCK_2,
		BLOCK_3,
		BLOCK_4,
		BLOCK_5,
		BLOCK_6,
		BLOCK_7,
		BLOCK_8,
		BLOCK_9,
		BLOCK_10,
		
        /// <summary>
        /// Value 88, one past BLOCK_10; CHotspotType.type starts out with this value.
        /// </summary>
        FORMATION_END
    }
}
