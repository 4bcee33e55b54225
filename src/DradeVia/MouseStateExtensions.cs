using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

using MACE;

namespace DradeVia
{
    public static class MouseStateExtensions
    {
        /// <summary>
        /// Touch is treated as the left mouse button.
        /// </summary>
        public static bool AnyTouch(this MouseState mouseState)
        {
            if (mouseState.LeftButton == ButtonState.Pressed)
                return true;

            return false;
        }

        /// <summary>
        /// stub is unused. Maps window coordinates to game coordinates by dividing by the scale and
        /// then removing the offset. Example: scale 0.5 and X 300 give 600, minus scaledXOffset.
        /// </summary>
        public static Vector2 Position(this MouseState mouseState, int stub)
        {
            Vector3 input1 = new Vector3(mouseState.X, mouseState.Y, 0);  

            // Apply the inverse of the XNA resolution scale. 
            input1 *= 1.0f / GameActivity.scaleFactor;

            // Remove the scaled screen offsets.
            input1.Y = input1.Y - GameActivity.scaledYOffset;
            input1.X = input1.X - GameActivity.scaledXOffset;

            Vector2 input2 = new Vector2(input1.X, input1.Y);

            return input2;
        }
    }
}
