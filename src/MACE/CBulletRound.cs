using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MACE
{
    /// <summary>
    /// Class for a round (a row)  of bullets (enemies too)
    /// </summary>
    public class CBulletRound
    {
        public CBulletType bulletType;
        public CPlayer player;
        public Vector2 pos;

        /// <summary>
        /// if != null then this round can be manipulated with the status (custom value) of enemy
        /// </summary>
        public CEnemy enemy;
    }
}
