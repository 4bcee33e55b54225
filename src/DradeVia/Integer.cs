/*
 * Static helpers that convert an int to a string and a string back to an int.
 */
using System;

#pragma warning disable 1591

namespace DradeVia
{
    public class Integer
    {
        public static string toString(int value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for null and throws FormatException on non-numeric text.
        /// </summary>
        public static int parseInt(string value)
        {
            return System.Convert.ToInt32(value);
        }
    }
}
