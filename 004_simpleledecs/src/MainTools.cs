/*
 * Helpers the main window's forms and pages share for their controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;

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
        /// The position and size boxes of an area page: each keeps its box's value so that the
        /// area stays inside the show, less the show's border, writes a corrected value back to
        /// the box, and moves or sizes the area's control; the page then reads the control back.
        /// The width and height keep the far edge inside from the given x or y.
        /// </summary>
        public static void PartitionXTextChanged(PictureBox ctrl, LEDProgram program, NumericUpDown box)
        {
            int cell = program.ZoomMultiple;
            ctrl.Left = Clamp(box, program.BorderHeight, program.Width - program.BorderHeight - ctrl.Width / cell) * cell;
        }

        public static void PartitionYTextChanged(PictureBox ctrl, LEDProgram program, NumericUpDown box)
        {
            int cell = program.ZoomMultiple;
            ctrl.Top = Clamp(box, program.BorderHeight, program.Height - program.BorderHeight - ctrl.Height / cell) * cell;
        }

        public static void PartitionWidthTextChanged(PictureBox ctrl, LEDProgram program, NumericUpDown box, int x)
        {
            ctrl.Width = Clamp(box, 1, program.Width - program.BorderHeight - x) * program.ZoomMultiple;
        }

        public static void PartitionHeightTextChanged(PictureBox ctrl, LEDProgram program, NumericUpDown box, int y)
        {
            ctrl.Height = Clamp(box, 1, program.Height - program.BorderHeight - y) * program.ZoomMultiple;
        }

        /// <summary>
        /// The box's number, as typed, kept within min and max (min where they cross); a text that
        /// is no number yet leaves the box's last value.
        /// </summary>
        private static int Clamp(NumericUpDown box, int min, int max)
        {
            int value;
            if (!int.TryParse(box.Text, out value))
            {
                value = (int)box.Value;
            }
            int kept = Math.Max(min, Math.Min(value, max));
            if (kept != value)
            {
                box.Value = kept;
                box.Text = kept.ToString();
            }
            return kept;
        }
    }
}
