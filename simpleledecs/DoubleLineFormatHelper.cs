/*
 * Fills a combo box with four style names looked up through Tools.GetMsgFunc and restores the
 * previous selection index, treating no selection (-1) as 0.
 */
using LEDTools;
using System;
using System.Windows.Forms;

namespace simpleledecs
{

    /// <summary>
    /// 双行格式帮助类
    /// </summary>
    public static class DoubleLineFormatHelper
    {
        /// <summary>
        /// 初始化ComboBox
        /// </summary>
        /// <param name="box"></param>
        public static void InitComboBox(ComboBox box)
        {
            int pos = box.SelectedIndex;
            pos = Math.Max(0, pos);
            box.Items.Clear();
            // The entries take indexes 0 to 3 in this order, and a restored index must be one of
            // these.
            box.Items.Add(Tools.GetMsgFunc("Style1"));
            box.Items.Add(Tools.GetMsgFunc("Style2"));
            box.Items.Add(Tools.GetMsgFunc("Style3"));
            box.Items.Add(Tools.GetMsgFunc("Style4"));
            if (box.Items.Count > 0)
            {
                box.SelectedIndex = pos;
            }
        }
    }
}
