/*
 * Builds one shared table of text effects keyed by code, preferring the localized list from the
 * multi-language XML and falling back to the Effect enum; LoadEffects must run before anything
 * else. The reload methods fill an effect combo box from a caller-chosen set of codes and select
 * one, while the exit-option box is refilled through ComboBoxItemsHelper from the chosen effect's
 * exit label. The combo box holds only names, so codes are recovered by matching text.
 */
using LEDCommon;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace simpleledecs
{
    public static class EffectEventHelper
    {
        private static Dictionary<int, EffectCboItem> allEffects = new Dictionary<int, EffectCboItem>();

        public static void LoadEffects()
        {
            allEffects.Clear();
            EffectCboItem item;
            int code;
            string text, exittypelabel;
            #region 多语言动态支持
            try
            {
                // Each child node needs Value, Text and ClearTypeLabel elements; a missing element
                // or a repeated code throws, is logged, and ends the XML pass with the entries
                // read so far.
                XmlNodeList list = MultiLanguage.GetXmlNode("SubtitleEffect").ChildNodes;
                foreach (XmlNode node in list)
                {
                    code = int.Parse(node["Value"].InnerText ?? "0");
                    text = node["Text"].InnerText ?? "NA";
                    exittypelabel = node["ClearTypeLabel"].InnerText ?? "ClearType";
                    item = new EffectCboItem(code, text, exittypelabel);
                    allEffects.Add(item.Code, item);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("LoadEffects Exception:{0}", ex.Message));
            }
            #endregion
            #region 静态加载
            // The enum fallback runs only when the XML pass produced nothing, so a partial XML
            // load is kept as it is.
            if (allEffects.Count == 0)
            {
                var effectType = typeof(Effect);
                foreach (var strname in Enum.GetNames(effectType))
                {
                    code = (int)Enum.Parse(effectType, strname);
                    text = strname;
                    // Codes above 250 get the shift-out options: 251 maps to ShiftOut, 250 to
                    // ClearType.
                    exittypelabel = code > 250 ? "ShiftOut" : "ClearType";
                    item = new EffectCboItem(code, text, exittypelabel);
                    allEffects.Add(item.Code, item);
                }
            }
            #endregion
        }

        private static void UpdateClearTypeCboBox(ComboBox clearTypeBox, string exitTypeLabel)
        {
            // Clearing first resets SelectedIndex to -1, which Load clamps to 0, so the previous
            // exit choice is not carried over.
            clearTypeBox.Items.Clear();
            ComboBoxItemsHelper.Load(exitTypeLabel, clearTypeBox);
        }

        public static void ReloadAndSetEffect(ComboBox effectBox, int[] effects, int effectCode)
        {
            effectBox.Items.Clear();
            foreach (var key in effects)
            {
                try
                {
                    // Codes missing from the table are logged and skipped, so the box can hold
                    // fewer items than requested.
                    effectBox.Items.Add(allEffects[key].Text);
                }
                catch (Exception ex)
                {
                    Logger.Log(string.Format("Weather Effect Not Support :{0},{1}", key, ex.Message));
                }
            }
            EffectCboItem item;
            // An effectCode missing from the table sets no text.
            allEffects.TryGetValue(effectCode, out item);
            if (item != null)
            {
                effectBox.Text = item.Text;
            }
        }

        public static void ReloadAndSetEffectAndClearTypeCboIndex(ComboBox effectBox, int[] effects, int effectCode, ComboBox clearTypeBox, int clearTypeIndex)
        {
            effectBox.Items.Clear();
            foreach (var key in effects)
            {
                try
                {
                    effectBox.Items.Add(allEffects[key].Text);
                }
                catch (Exception ex)
                {
                    Logger.Log(string.Format("Effect Code Not Support:{0},{1}", key, ex.Message));
                }
            }
            // This indexer requires effectCode to be in the table; an unknown code throws
            // KeyNotFoundException before the exit box is refilled.
            var item = allEffects[effectCode];
            UpdateClearTypeCboBox(clearTypeBox, item.ExitTypeLabel);
            SetEffectAndClearTypeCboIndex(effectBox, effectCode, clearTypeBox, clearTypeIndex);
        }

        /// <summary>
        /// 效果渐变类型clearType加载显示
        /// </summary>
        /// <param name="effectCode"></param>
        public static void SetEffectAndClearTypeCboIndex(ComboBox effectBox, int effectCode, ComboBox clearTypeBox, int clearTypeIndex)
        {
            EffectCboItem item;
            allEffects.TryGetValue(effectCode, out item);
            if (item != null)
            {
                effectBox.Text = item.Text;
                // The modulo keeps a stored index inside the current list: index 3 selects 1 among
                // two clear options and 3 among five shift-out options. The box must hold at least
                // one item, or the modulo divides by zero.
                clearTypeBox.SelectedIndex = clearTypeIndex % clearTypeBox.Items.Count;
            }
        }

        public static int GetEffectCboCodeByText(string text)
        {
            // Returns the first effect whose text matches exactly, or 0 when none does.
            foreach (EffectCboItem e in EffectEventHelper.allEffects.Values)
            {
                if (e.Text == text)
                {
                    return e.Code;
                }
            }
            return 0;
        }

        /// <summary>
        /// 效果渐变类型改变时调整退出方式的下拉列表和选中项
        /// </summary>
        /// <param name="effectBox"></param>
        /// <param name="clearTypeBox"></param>
        public static void EffectCboIndexChanged(ComboBox effectBox, ComboBox clearTypeBox)
        {
            //通过选择的文本取得效果类型
            int code = EffectEventHelper.GetEffectCboCodeByText(effectBox.Text);
            EffectCboItem item;
            allEffects.TryGetValue(code, out item);
            //根据效果类型加载显示退出方式label
            if (item != null)
            {
                #region 显示出来
                UpdateClearTypeCboBox(clearTypeBox, item.ExitTypeLabel);
                #endregion
                #region 设置默认值
                // Default exit choice: 瓜落下 and 瓜升起 take the last item, 右移 takes index 1, and every
                // other effect takes index 0; index 1 needs the exit list to hold at least two
                // items.
                switch (code)
                {
                    case (int)Effect.瓜落下:
                    case (int)Effect.瓜升起:
                        clearTypeBox.SelectedIndex = clearTypeBox.Items.Count - 1;//左右
                        break;
                    case (int)Effect.右移:
                        clearTypeBox.SelectedIndex = 1;//不清
                        break;
                    default:
                        clearTypeBox.SelectedIndex = 0;//清除
                        break;
                }
                #endregion
            }
        }
    }

    /// <summary>
    /// Pairs an effect code with its display text and the exit label that picks its exit-option
    /// list; all three are fixed outside the constructor.
    /// </summary>
    class EffectCboItem
    {
        private int code;
        private string text;
        private string exittypelabel;

        public int Code { get => code; private set => code = value; }
        public string Text { get => text; private set => text = value; }
        public string ExitTypeLabel { get => exittypelabel; private set => exittypelabel = value; }

        public EffectCboItem(int code, string text, string exitTypeLabel)
        {
            this.Code = code;
            this.Text = text;
            this.ExitTypeLabel = exitTypeLabel;
        }
    }
}
