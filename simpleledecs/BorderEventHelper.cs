/*
 * Shows an area's border settings in a page's border controls and reads them back. Each colour
 * radio (R, RG, RGB) sits beside its own strip picker; only the colours the screen can show are
 * offered, only the ticked colour's picker is usable, and the whole group is usable only while the
 * border is enabled. The play type is the border effect's value; the speed is a level counted from
 * one, the speed box's index plus one.
 */
using LEDCommon;
using LEDEntity;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace simpleledecs
{
    public static class BorderEventHelper
    {
        public static void UpdateUI(BorderControls c, bool enabled, ScreenColorType screen, ScreenColorType borderColor, int index, Bitmap bmp, int effect, int speed)
        {
            c.chkEnabled.Checked = enabled;
            RadioOf(c, borderColor).Checked = true;
            Select(PickerOf(c, borderColor), index);
            Select(c.cboPlayType, effect);
            Select(c.cboPlaySpeed, speed - 1);
            UpdateState(c, screen);
        }

        /// <summary>
        /// An enabled border gets the ticked colour if the screen shows it, else red, and that
        /// colour's first strip unless one is chosen.
        /// </summary>
        public static void EnableChanged(ScreenColorType screen, BorderControls c, PartitionBorder b)
        {
            if (c.chkEnabled.Checked)
            {
                ScreenColorType color = GetColor(c);
                if (color > screen)
                    color = ScreenColorType.R;
                RadioOf(c, color).Checked = true;
                if (PickerOf(c, color).SelectedIndex < 0)
                    Select(PickerOf(c, color), 0);
            }
            UpdateState(c, screen);
        }

        public static void ColorChanged(BorderControls c)
        {
            ComboBox picker = PickerOf(c, GetColor(c));
            if (picker.SelectedIndex < 0)
                Select(picker, 0);
            foreach (ScreenColorType color in new[] { ScreenColorType.R, ScreenColorType.RG, ScreenColorType.RGB })
                PickerOf(c, color).Enabled = c.chkEnabled.Checked && RadioOf(c, color).Checked;
        }

        public static void GetUIParam(BorderControls c, out bool enabled, out ScreenColorType color, out int index, out Bitmap bmp, out int playType, out int speed)
        {
            enabled = c.chkEnabled.Checked;
            color = GetColor(c);
            index = PickerOf(c, color).SelectedIndex;
            bmp = (Bitmap)PickerOf(c, color).SelectedItem;
            playType = Math.Max(0, c.cboPlayType.SelectedIndex);
            speed = Math.Max(0, c.cboPlaySpeed.SelectedIndex) + 1;
        }

        private static void UpdateState(BorderControls c, ScreenColorType screen)
        {
            bool enabled = c.chkEnabled.Checked;
            c.chkSingleColor.Enabled = enabled;
            c.chkDoubleColor.Enabled = enabled && screen >= ScreenColorType.RG;
            c.chkTripleColor.Enabled = enabled && screen >= ScreenColorType.RGB;
            c.cboPlayType.Enabled = enabled;
            c.cboPlaySpeed.Enabled = enabled;
            ColorChanged(c);
        }

        private static ScreenColorType GetColor(BorderControls c)
        {
            if (c.chkTripleColor.Checked)
                return ScreenColorType.RGB;
            return c.chkDoubleColor.Checked ? ScreenColorType.RG : ScreenColorType.R;
        }

        private static RadioButton RadioOf(BorderControls c, ScreenColorType color)
        {
            return color == ScreenColorType.RGB ? c.chkTripleColor : color == ScreenColorType.RG ? c.chkDoubleColor : c.chkSingleColor;
        }

        private static ComboBox PickerOf(BorderControls c, ScreenColorType color)
        {
            return color == ScreenColorType.RGB ? c.cboTripleColor : color == ScreenColorType.RG ? c.cboDoubleColor : c.cboSingleColor;
        }

        /// <summary>
        /// Selects the item at index, or the first where index is out of the list.
        /// </summary>
        private static void Select(ComboBox box, int index)
        {
            if (box.Items.Count > 0)
                box.SelectedIndex = index >= 0 && index < box.Items.Count ? index : 0;
        }
    }
}
