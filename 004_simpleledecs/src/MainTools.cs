/*
 * Helpers the main window's forms and pages share for their controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using LEDTools;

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

        /// <summary>
        /// An area page's X box moved: the value is kept so that the area stays inside the show
        /// (corrected in the box), and the area's picture box moves there.
        /// </summary>
        public static void PartitionXTextChanged(PictureBox ctrl, LEDProgram p, NumericUpDown box)
        {
            int width = Tools.GetActualSize(ctrl.Width, p.ZoomNum);
            ctrl.Left = BoxValue(box, 0, p.Width - width) * Tools.ZoomNumToCellWidth(p.ZoomNum);
        }

        public static void PartitionYTextChanged(PictureBox ctrl, LEDProgram p, NumericUpDown box)
        {
            int height = Tools.GetActualSize(ctrl.Height, p.ZoomNum);
            ctrl.Top = BoxValue(box, 0, p.Height - height) * Tools.ZoomNumToCellWidth(p.ZoomNum);
        }

        /// <summary>
        /// The width box: at least 1, and no further than the show's right edge from x.
        /// </summary>
        public static void PartitionWidthTextChanged(PictureBox ctrl, LEDProgram p, NumericUpDown box, int x)
        {
            ctrl.Width = BoxValue(box, 1, p.Width - x) * Tools.ZoomNumToCellWidth(p.ZoomNum);
        }

        public static void PartitionHeightTextChanged(PictureBox ctrl, LEDProgram p, NumericUpDown box, int y)
        {
            ctrl.Height = BoxValue(box, 1, p.Height - y) * Tools.ZoomNumToCellWidth(p.ZoomNum);
        }

        /// <summary>
        /// The box's typed value kept within min and max (min when max is smaller), written back
        /// when it was out of range.
        /// </summary>
        private static int BoxValue(NumericUpDown box, int min, int max)
        {
            int typed;
            int.TryParse(box.Text, out typed);
            int v = Math.Max(min, Math.Min(typed, max));
            if (v != typed)
            {
                box.Text = v.ToString();
            }
            return v;
        }
    }
}
