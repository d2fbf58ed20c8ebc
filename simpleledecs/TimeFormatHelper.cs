/*
 * Keeps a static list pairing each time display text with a TimeFormat built from the language
 * XML's TimeFormat node. The list fills combo boxes and converts between a selected text and its
 * format. Load must be called before the other methods, because it rebuilds the list and
 * guarantees at least one entry. Lookups that find no match return the first entry.
 */
using LEDCommon;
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
    /// 时间格式帮助类
    /// </summary>
    public static class TimeFormatHelper
    {
        /// <summary>
        /// 加载时间格式文本，如果配置文件中没有配置，则按默认格式来加载
        /// </summary>
        public static void Load()
        {
            // Emptying the list first means a second call to Load replaces the entries instead of
            // duplicating them.
            timeList.Clear();
            try
            {
                // Every child must contain FormatPos, Format and Text; if one is missing the
                // access throws, the catch logs the message and the remaining nodes are skipped,
                // while earlier entries stay.
                foreach (XmlNode node in MultiLanguage.GetXmlNode("TimeFormat").ChildNodes)
                {
                    FormatStringPos hour = null, minute = null, second = null;
                    XmlElement elem;
                    //获取小时
                    elem = node["FormatPos"]["Hour"];
                    // Hour, Minute and Second are each optional; an absent element leaves that
                    // position null.
                    if (elem != null)
                    {
                        hour = FormatPosHelper.GetFormatStringPos(elem.InnerText);
                    }
                    //获取分
                    elem = node["FormatPos"]["Minute"];
                    if (elem != null)
                    {
                        minute = FormatPosHelper.GetFormatStringPos(elem.InnerText);
                    }
                    //获取秒
                    elem = node["FormatPos"]["Second"];
                    if (elem != null)
                    {
                        second = FormatPosHelper.GetFormatStringPos(elem.InnerText);
                    }
                    //格式化字符串
                    string format = node["Format"].InnerText;
                    //显示文本
                    string text = node["Text"].InnerText;
                    //判断合法性
                    if (hour == null && minute == null && second == null && string.IsNullOrEmpty(format) && string.IsNullOrEmpty(text))
                    {
                        // Only a node with every part empty is skipped; a partly filled node still
                        // becomes an entry.
                        Logger.Log(string.Format("TimeFormatHelper Null situation"));
                        continue;
                    }
                    TimeFormat tf = new TimeFormat(format, hour, minute, second);
                    TimeFormatUIItem item = new TimeFormatUIItem(text, tf);
                    timeList.Add(item);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("TimeFormatHelper Exception:{0}", ex.Message));
            }

            // True both when no usable node was found and when an exception hit before the first
            // add, so the list never ends up empty.
            if (timeList.Count == 0)
            {
                //默认格式
                FormatStringPos hour = FormatPosHelper.GetFormatStringPos("0,2");
                FormatStringPos minute = FormatPosHelper.GetFormatStringPos("3,2");
                FormatStringPos second = FormatPosHelper.GetFormatStringPos("6,2");
                // An absent DefaultTimeFormat key makes AppSettings return null, which gives the
                // default entry a null format string.
                string format = ConfigurationManager.AppSettings["DefaultTimeFormat"];
                string text = "12:23:30";

                TimeFormat tf = new TimeFormat(format, hour, minute, second);
                TimeFormatUIItem item = new TimeFormatUIItem(text, tf);
                timeList.Add(item);
            }
        }

        private class TimeFormatUIItem
        {
            public string Text { get; private set; }//在UI上显示的文本
            public TimeFormat Format { get; private set; }
            public TimeFormatUIItem(string text, TimeFormat format)
            {
                this.Text = text;
                this.Format = format;
            }
        }

        private static List<TimeFormatUIItem> timeList = new List<TimeFormatUIItem>();
        /// <summary>
        /// 初始化ComboBox
        /// </summary>
        /// <param name="box"></param>
        public static void InitComboBox(ComboBox box)
        {
            // The current index, or 0 when nothing is selected (-1), is restored after refilling,
            // or the last item when the new list is shorter.
            int pos = box.SelectedIndex;
            pos = Math.Max(0, pos);
            box.Items.Clear();
            foreach (TimeFormatUIItem tuiItem in timeList)
            {
                box.Items.Add(tuiItem.Text);
            }
            if (box.Items.Count > 0)
            {
                box.SelectedIndex = Math.Min(pos, box.Items.Count - 1);
            }
        }

        /// <summary>
        /// 通过当前选中的文本获取对应的时间格式数据
        /// </summary>
        /// <param name="text"></param>
        ///  <returns></returns>
        public static TimeFormat GetFormat(string text)
        {
            // The text comparison is exact; if two entries share a text, the earlier one is
            // returned.
            foreach (TimeFormatUIItem tuiItem in timeList)
            {
                if (text == tuiItem.Text)
                {
                    return tuiItem.Format;
                }
            }
            if (timeList.Count > 0)
            {
                return timeList[0].Format;
            }
            // Reachable only before Load, because Load always leaves at least one entry.
            return null;
        }

        /// <summary>
        /// 通过时间格式数据获取对应的文本
        /// </summary>
        /// <param name="format"></param>
        ///  <returns></returns>
        public static string GetText(string format)
        {
            foreach (TimeFormatUIItem tuiItem in timeList)
            {
                // Compares against TimeFormat.Format; when no entry matches, the first entry's
                // text is returned.
                if (format == tuiItem.Format.Format)
                {
                    return tuiItem.Text;
                }
            }
            if (timeList.Count > 0)
            {
                return timeList[0].Text;
            }
            return null;
        }
    }
}
