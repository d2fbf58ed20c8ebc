/*
 * Fills a combo box with two entries looked up by key through Tools.GetMsgFunc and keeps the
 * previous selection index, with -1 becoming 0.
 */
using LEDTools;
using System;
using System.Windows.Forms;

namespace simpleledecs
{

    /// <summary>
    /// 时差格式帮助类
    /// </summary>
    public static class JetLagFormatHelper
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
            // Index 0 is the positive offset and index 1 the negative one.
            box.Items.Add(Tools.GetMsgFunc("PositiveJet"));
            box.Items.Add(Tools.GetMsgFunc("NegativeJet"));
            if (box.Items.Count > 0)
            {
                box.SelectedIndex = pos;
            }
        }
    }
}
