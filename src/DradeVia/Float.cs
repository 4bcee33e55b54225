/*
 * Converts floats to and from strings; parsing first swaps dots for commas when
 * GameActivity.convertToComma is set.
 */
using System;

namespace DradeVia
{
    public class Float
    {
        public static String toString(float value){
            return "" + value;
        }
        public static float parseFloat(String value){
            if(MACE.GameActivity.convertToComma) value = value.Replace(".", ",");
            return (float)Convert.ToDouble(value);
        }
    
    
    }
}
