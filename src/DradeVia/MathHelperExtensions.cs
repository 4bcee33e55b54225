/*
 * Static 2D helpers: an axis-aligned box overlap test, a conversion from angle and length to a
 * vector, and a rotation about the origin.
 */
using Microsoft.Xna.Framework;

namespace DradeVia
{
    public static class MathHelperExtensions
    {
        /// <summary>
        /// Boxes are given as top-left corner and size. They overlap unless one starts past the
        /// other's far edge, so boxes that only touch edges count as colliding.
        /// </summary>
        public static bool collision2D(float x1, float y1, float sx1, float sy1, float x2, float y2, float sx2, float sy2)
        {
            if (x1 > x2 + sx2)
                return false;
         
            if (y1 > y2 + sy2)
                return false;
         
            if (x2 > x1 + sx1)
                return false;
         
            if (y2 > y1 + sy1)
                return false;
         
            return true;
        }

        /// <summary>
        /// Gives a vector of length scale at angle rotation, e.g. rotation 0 and scale 2 give (2,
        /// 0).
        /// </summary>
        public static void getSinCos(float rotation, float scale, out Vector2 outVec)
        {
            outVec = Vector2.Zero;
            outVec.Y = (float) System.Math.Sin(rotation)*scale;
            outVec.X = (float) System.Math.Cos(rotation)*scale;
        }

        /// <summary>
        /// Rotation matrix about the origin, e.g. (1, 0) rotated by π/2 gives about (0, 1).
        /// </summary>
        public static void rotateVector2(float rotation, Vector2 point, out Vector2 outVec)
        {
            outVec = Vector2.Zero;

            float cos = (float) System.Math.Cos(rotation);
            float sin = (float) System.Math.Sin(rotation);

            outVec.X = point.X*cos - point.Y*sin;
            outVec.Y = point.Y*cos + point.X*sin;
        }

    }
}
