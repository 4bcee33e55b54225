/*
 * Records one spawn point in the level layout: its hotspot type, the layout node it came from, the
 * enemies it holds, and which pickup items it drops, with dropItem counting how many item flags
 * the loader set.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace MACE
{
    public class CHotspot
    {
        public CHotspotType type;
        public bool isThere;
        /// <summary>
        /// Starts at the type's size.
        /// </summary>
        public int count;
        /// <summary>
        /// Enemies belonging to this hotspot.
        /// </summary>
        public List<CEnemy> enemies = new List<CEnemy>();
         public CLevelLayoutObj Object;

         public bool item1Up = false;
         public bool itemBomb = false;
         public bool itemCompanion = false;
         public bool itemHealth = false;
         public bool itemGun = false;
         public bool itemLaser = false;
         public bool itemMagma = false;
         public bool itemPlasma = false;
         public bool itemRocket = false;
         public bool itemShield = false;
         public bool itemSonic = false;
         /// <summary>
         /// Number of item flags set to true.
         /// </summary>
         public int dropItem = 0;

         public CHotspot(CHotspotType hotspotType, CLevelLayoutObj Object)
        {
               
            this.Object = Object;
            count = hotspotType.size;
            type = hotspotType;
           

        }

    }
}
