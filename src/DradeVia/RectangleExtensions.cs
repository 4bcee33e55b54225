/*
 * Extension method on Rectangle that tests whether a Vector2 point lies inside the rectangle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#pragma warning disable 1591

namespace DradeVia
{
    public static class RectangleExtensions
    {
        public static bool Intersects(this Rectangle _this, Vector2 point)
        {

            if (point.X < _this.X)
                return false;

            // Edges count as inside: with X 10 and Width 20, points from X 10 through 30 pass, and
            // the same holds vertically.
            if (point.X > _this.X + _this.Width)
                return false;

            if (point.Y < _this.Y)
                return false;

            if (point.Y > _this.Y + _this.Height)
                return false;

            return true;
        }

    }
}
