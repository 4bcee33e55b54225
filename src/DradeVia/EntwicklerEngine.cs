/*
 * Adds two SpriteBatch.Begin overloads that fix the sampler to LinearClamp, turn depth testing off
 * and take the rasterizer state from GameActivity.rasterizerState. Callers then supply only the
 * transform matrix, plus sort mode and blend in the second overload. It also wraps bool-to-string
 * conversion in both directions.
 */
using System;

using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DradeVia
{
    public static class SpriteBatchExtensions
    {
        public static void Begin(this SpriteBatch @this, Matrix matrix)
        {
            @this.Begin(
                    SpriteSortMode.Immediate,
                    BlendState.AlphaBlend,
                    SamplerState.LinearClamp,
                    DepthStencilState.None,
                    MACE.GameActivity.rasterizerState, null,
                    matrix);
        }

        public static void Begin(this SpriteBatch @this, SpriteSortMode sortmode, BlendState blend, Matrix matrix)
        {
            @this.Begin(
                    sortmode,
                    blend,
                    SamplerState.LinearClamp,
                    DepthStencilState.None,
                    MACE.GameActivity.rasterizerState, null,
                    matrix);
        }
    }

    public class Bool 
    {


        public static string toString(bool value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Convert.ToBoolean accepts "true" or "false" in any letter case; null gives false, and
        /// any other text throws FormatException.
        /// </summary>
        public static bool parseBool(string value)
        {
            return Convert.ToBoolean(value);
        }
    }
 
    
}
