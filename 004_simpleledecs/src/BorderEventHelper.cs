/*
 * Keeps an area page's border controls (one BorderControls bundle) in step with an area's border:
 * fills them from its settings, follows the enable box and the colour radios, and reads the
 * chosen settings back. Each colour radio (R, RG, RGB) sits beside its own strip list; a screen
 * offers only the colours up to its own, and only the ticked colour's list is enabled. Speeds
 * are stored from 1 (list item i is speed i+1), play types by their list index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;

namespace simpleledecs
{
    public static class BorderEventHelper
    {
        public static void UpdateUI(BorderControls c, bool enabled, ScreenColorType screen, ScreenColorType borderColor,
            int index, Bitmap bmp, int effect, int speed)
        {
            c.chkEnabled.Checked = enabled;
            c.chkSingleColor.Checked = borderColor == ScreenColorType.R;
            c.chkDoubleColor.Checked = borderColor == ScreenColorType.RG;
            c.chkTripleColor.Checked = borderColor == ScreenColorType.RGB;
            BmpComboBox box = ColorBox(c);
            if (box != null && index >= 0 && index < box.Items.Count)
            {
                box.SelectedIndex = index;
            }
            if (effect >= 0 && effect < c.cboPlayType.Items.Count)
            {
                c.cboPlayType.SelectedIndex = effect;
            }
            if (c.cboPlaySpeed.Items.Count > 0)
            {
                c.cboPlaySpeed.SelectedIndex = Math.Max(0, Math.Min(speed - 1, c.cboPlaySpeed.Items.Count - 1));
            }
            EnableGroup(c, screen);
        }

        /// <summary>
        /// A border just enabled takes the border's colour when the screen can show it, else the
        /// screen's own, with the first strip of that colour.
        /// </summary>
        public static void EnableChanged(ScreenColorType screen, BorderControls c, PartitionBorder b)
        {
            if (c.chkEnabled.Checked)
            {
                ScreenColorType color = b.Color >= ScreenColorType.R && b.Color <= screen ? b.Color : screen;
                c.chkSingleColor.Checked = color == ScreenColorType.R;
                c.chkDoubleColor.Checked = color == ScreenColorType.RG;
                c.chkTripleColor.Checked = color == ScreenColorType.RGB;
                BmpComboBox box = ColorBox(c);
                if (box.Items.Count > 0)
                {
                    box.SelectedIndex = 0;
                }
            }
            EnableGroup(c, screen);
        }

        /// <summary>
        /// Enables only the ticked colour's strip list, choosing its first strip when none is.
        /// </summary>
        public static void ColorChanged(BorderControls c)
        {
            c.cboSingleColor.Enabled = c.chkEnabled.Checked && c.chkSingleColor.Checked;
            c.cboDoubleColor.Enabled = c.chkEnabled.Checked && c.chkDoubleColor.Checked;
            c.cboTripleColor.Enabled = c.chkEnabled.Checked && c.chkTripleColor.Checked;
            BmpComboBox box = ColorBox(c);
            if (box != null && box.SelectedIndex < 0 && box.Items.Count > 0)
            {
                box.SelectedIndex = 0;
            }
        }

        public static void GetUIParam(BorderControls c, out bool enabled, out ScreenColorType color, out int index,
            out Bitmap bmp, out int playType, out int speed)
        {
            enabled = c.chkEnabled.Checked;
            color = c.chkTripleColor.Checked ? ScreenColorType.RGB
                : c.chkDoubleColor.Checked ? ScreenColorType.RG : ScreenColorType.R;
            BmpComboBox box = ColorBox(c) ?? c.cboSingleColor;
            index = box.SelectedIndex;
            bmp = (Bitmap)box.SelectedItem;
            playType = Math.Max(0, c.cboPlayType.SelectedIndex);
            speed = Math.Max(0, c.cboPlaySpeed.SelectedIndex) + 1;
        }

        /// <summary>
        /// The strip list of the ticked colour; null when none is ticked.
        /// </summary>
        private static BmpComboBox ColorBox(BorderControls c)
        {
            return c.chkSingleColor.Checked ? c.cboSingleColor
                : c.chkDoubleColor.Checked ? c.cboDoubleColor
                : c.chkTripleColor.Checked ? c.cboTripleColor : null;
        }

        /// <summary>
        /// The colours, play type and speed follow the enable box; a screen offers the colours up
        /// to its own.
        /// </summary>
        private static void EnableGroup(BorderControls c, ScreenColorType screen)
        {
            bool on = c.chkEnabled.Checked;
            c.chkSingleColor.Enabled = on;
            c.chkDoubleColor.Enabled = on && screen >= ScreenColorType.RG;
            c.chkTripleColor.Enabled = on && screen >= ScreenColorType.RGB;
            c.cboPlayType.Enabled = on;
            c.cboPlaySpeed.Enabled = on;
            ColorChanged(c);
        }
    }
}
