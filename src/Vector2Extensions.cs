/*
 * Adds a Vector2 subtraction helper returning vector1 minus vector2 through an out parameter.
 */
using Microsoft.Xna.Framework;

public static class Vector2Extensions
{
    public static void Sub(this Vector2 vector1, Vector2 vector2, out Vector2 result)
    {
        result = Vector2.Subtract(vector1, vector2);
    }
}
