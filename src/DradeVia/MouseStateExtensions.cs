/*
 * Treats the mouse as touch input: a left press counts as a touch, and positions are mapped from
 * window pixels back to the game's unscaled coordinates.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

using MACE;

namespace DradeVia
{
    public static class MouseStateExtensions
    {
        public static bool AnyTouch(this MouseState mouseState)
        {
            if (mouseState.LeftButton == ButtonState.Pressed)
                return true;

            return false;
        }

        /// <summary>
        /// Example: scaleFactor 0.5, mouse X 100 and scaledXOffset 20 give 100 / 0.5 − 20 = 180.
        /// </summary>
        public static Vector2 Position(this MouseState mouseState, int stub)
        {
            Vector3 input = new Vector3(mouseState.X, mouseState.Y, 0);  

            // Apply the inverse of the XNA resolution scale. 
            input *= 1.0f / GameActivity.scaleFactor;

            // Remove the scaled screen offsets.
            input.Y = input.Y - GameActivity.scaledYOffset;
            input.X = input.X - GameActivity.scaledXOffset;

            return new Vector2(input.X, input.Y);
        }
    }
}
