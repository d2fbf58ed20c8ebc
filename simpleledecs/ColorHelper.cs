/*
 * Holds the seven-color palette shared by the color editor and the converter; each read returns a
 * freshly built array.
 */
using System.Drawing;

namespace simpleledecs
{
    internal class ColorHelper
    {
        public static Color[] ColorList
        {
            get 
            {
                return new Color[]{
                    Color.Red, Color.Lime, Color.Yellow, Color.Aqua, Color.Blue, Color.Fuchsia, Color.White
                };
            }
        }
    }
}
