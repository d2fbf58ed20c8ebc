/*
 * Keeps a static list pairing each weekday display text with a WeekFormat built from the language
 * XML's WeekFormat node. Each WeekFormat also carries the list of localized day names it uses.
 * Load must run before the combo box and lookup methods, because it rebuilds the list and always
 * leaves at least one entry. GetFormat and GetText fall back to the first entry when nothing
 * matches.
 */
using LEDPlayData;
using LEDTools;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using System.Xml;

namespace simpleledecs
{

    /// <summary>
    /// 星期格式帮助类
    /// </summary>
    public static class WeekFormatHelper
    {
        /// <summary>
        /// 加载星期格式文本，如果配置文件中没有配置，则按默认格式来加载
        /// </summary>
        public static void Load()
        {
            // Clearing first lets a repeated Load replace the list instead of growing it.
            weekList.Clear();
            try
            {
                // Enumerating the XmlNode itself walks its child nodes, the same set that
                // ChildNodes would give.
                foreach (XmlNode node in LEDCommon.MultiLanguage.GetXmlNode("WeekFormat"))
                {
                    FormatStringPos week = null;
                    XmlElement elem;
                    //获取星期
                    elem = node["FormatPos"]["Week"];
                    // An absent Week element leaves the position null.
                    if (elem != null)
                    {
                        week = FormatPosHelper.GetFormatStringPos(elem.InnerText);
                    }
                    //获取本地化字符集合
                    List<string> libs = new List<string>();

                    // Libs is required; each child's text is added in document order, so the
                    // WeekFormat receives the names in the order the XML lists them.
                    foreach (XmlNode child in node["Libs"].ChildNodes)
                    {
                        libs.Add(child.InnerText);
                    }

                    //格式化字符串
                    string format = node["Format"].InnerText;
                    //显示文本
                    string text = node["Text"].InnerText;
                    // WeekHead is also required, yet it plays no part in the empty-entry check
                    // below.
                    string weekhead = node["WeekHead"].InnerText;
                    //判断合法性
                    if (week == null && libs.Count == 0 && string.IsNullOrEmpty(format) && string.IsNullOrEmpty(text))
                    {
                        // A node is skipped only when position, names, format string and text are
                        // all empty.
                        LEDCommon.Logger.Log(string.Format("WeekFormatHelper Null situation"));
                        continue;
                    }
                    WeekFormat wf = new WeekFormat(format, weekhead, libs, week);
                    WeekFormatUIItem item = new WeekFormatUIItem(text, wf);
                    weekList.Add(item);
                }
            }
            catch (Exception ex)
            {
                // Any missing element lands here and ends the loop, with earlier entries kept.
                LEDCommon.Logger.Log(string.Format("WeekFormatHelper Exception:{0}", ex.Message));
            }

            // Reached when nothing usable was read, including a throw before the first add.
            if (weekList.Count == 0)
            {
                //默认格式
                FormatStringPos week = FormatPosHelper.GetFormatStringPos("0,-1");
                // The default names are English and start with Sunday, and the default WeekHead is
                // empty.
                List<string> libs = new List<string>();
                libs.Add("Sunday");
                libs.Add("Monday");
                libs.Add("Tuesday");
                libs.Add("Wednesday");
                libs.Add("Thursday");
                libs.Add("Friday");
                libs.Add("Saturday");
                // An absent DefaultWeekFormat key yields null from AppSettings, so the default
                // entry's format string is then null.
                string format = ConfigurationManager.AppSettings["DefaultWeekFormat"];
                string text = "Sunday";
                string weekhead = "";
                WeekFormat wf = new WeekFormat(format, weekhead, libs, week);
                WeekFormatUIItem item = new WeekFormatUIItem(text, wf);
                weekList.Add(item);
            }
        }

        private class WeekFormatUIItem
        {
            public string Text { get; private set; }//在UI上显示的文本
            public WeekFormat Format { get; private set; }
            public WeekFormatUIItem(string text, WeekFormat format)
            {
                this.Text = text;
                this.Format = format;
            }
        }

        private static List<WeekFormatUIItem> weekList = new List<WeekFormatUIItem>();
        /// <summary>
        /// 初始化ComboBox
        /// </summary>
        /// <param name="box"></param>
        public static void InitComboBox(ComboBox box)
        {
            // -1 (no selection) becomes 0, and the old index is reapplied after refilling, or the
            // last item when the new list is shorter.
            int pos = box.SelectedIndex;
            pos = Math.Max(0, pos);
            box.Items.Clear();
            foreach (WeekFormatUIItem wuiItem in weekList)
            {
                box.Items.Add(wuiItem.Text);
            }
            if (box.Items.Count > 0)
            {
                box.SelectedIndex = Math.Min(pos, box.Items.Count - 1);
            }
        }

        /// <summary>
        /// 通过当前选中的文本获取对应的星期格式数据
        /// </summary>
        /// <param name="text"></param>
        ///  <returns></returns>
        public static WeekFormat GetFormat(string text)
        {
            foreach (WeekFormatUIItem wuiItem in weekList)
            {
                // The text match is exact; duplicate texts resolve to the earlier entry.
                if (text == wuiItem.Text)
                {
                    return wuiItem.Format;
                }
            }
            if (weekList.Count > 0)
            {
                return weekList[0].Format;
            }
            return null;
        }

        /// <summary>
        /// 通过星期格式数据获取对应的文本
        /// </summary>
        /// <param name="format"></param>
        ///  <returns></returns>
        public static string GetText(string format)
        {
            foreach (WeekFormatUIItem wuiItem in weekList)
            {
                // Returns the text of the first entry whose WeekFormat.Format equals the argument,
                // or else the first entry's text.
                if (format == wuiItem.Format.Format)
                {
                    return wuiItem.Text;
                }
            }
            if (weekList.Count > 0)
            {
                return weekList[0].Text;
            }
            return null;
        }
    }
}
