/*
 * Record of public fields with defaults describing a kind of hotspot: formation type, starting
 * health, speed, collision damage, an optional spline path and an explosion animation.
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
    public class CHotspotType
    {
        public bool collidable = true;
        /// <summary>
        /// Defaults to FORMATION_END, the member after the last formation.
        /// </summary>
        public EFORMATIONSTYPE type = EFORMATIONSTYPE.FORMATION_END;
        public string hotSpotName;

        public bool isThere = false;

        public int hookId = 0;
        public float colDamage = 1000;

        public bool collidableWithEnemys = false;

        public float startHealth = 20;
        public float speed = 100;
        public float distance = 40;
        public int size = 1;
        public float maxTime = 20;

        public Vector2[] spline = null;
        public bool splineLoop = false;

        /// <summary>
        /// When this is null, CBlock8.indicateExplosion produces no effects or sound.
        /// </summary>
        public CAnimObject explosionAnim = null;
    }
}
