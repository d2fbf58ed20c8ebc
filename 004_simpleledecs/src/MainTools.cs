/*
 * Helpers the main window's forms and pages share for their controls.
 */
using System.Collections.Generic;
using System.Drawing;
using LEDCommon;

namespace simpleledecs
{
    public static class MainTools
    {
        /// <summary>
        /// Gives a colour button the palette of a screen: the colours its LEDs can show (red; red,
        /// green and yellow; or all seven), any other shade through the colour dialog only when the
        /// screen has gray levels, and the Automatic entry when automatic is set.
        /// </summary>
        public static void SetColorMode(ColorButton button, ScreenColorType colorType, bool hasGray, bool automatic)
        {
            List<Color> colors = new List<Color>();
            foreach (Color c in ColorHelper.ColorList)
            {
                if ((colorType >= ScreenColorType.RG || c.G == 0) && (colorType >= ScreenColorType.RGB || c.B == 0))
                {
                    colors.Add(c);
                }
            }
            button.SetPalette(colors.ToArray(), automatic, hasGray);
        }
    }
}
