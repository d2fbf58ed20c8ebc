/*
 * Refills a level combo box according to a label: the speeds of a border or an effect (item i is
 * level i+1, 1 the fastest) or the brightness levels of a screen. The previous selection index is
 * carried over to the new list.
 */
using System;
using System.Windows.Forms;

namespace simpleledecs
{
    public static class SpeedHelper
    {
        /// <summary>
        /// Speed levels of "BorderSpeed" and "EffectSpeed".
        /// </summary>
        private const int SpeedLevels = 8;

        /// <summary>
        /// Brightness levels of "Brightness"; a screen's brightness is the index of its level.
        /// </summary>
        private const int BrightnessLevels = 16;

        public static void LoadSpeed(string label, ComboBox box)
        {
            int boxindex = Math.Max(0, box.SelectedIndex);
            int count = label == "Brightness" ? BrightnessLevels : SpeedLevels;
            box.Items.Clear();
            for (int i = 1; i <= count; i++)
            {
                box.Items.Add(i.ToString());
            }
            box.SelectedIndex = boxindex;
        }
    }
}
