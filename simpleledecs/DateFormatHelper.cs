/*
 * Keeps a static list pairing each date display text with a DateFormat read from the language XML.
 * It uses that list to fill combo boxes and to map between a chosen text and its format. Load must
 * run first, because it rebuilds the list and always leaves at least one entry. GetFormat and
 * GetText fall back to the first entry when nothing matches.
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
    /// 日期格式帮助类
    /// </summary>
    public static class DateFormatHelper
    {
        /// <summary>
        /// 加载日期格式文本，如果配置文件中没有配置，则按默认格式来加载
        /// </summary>
        public static void Load()
        {
            // Clearing first makes a repeated Load replace the list rather than append to it.
            dateList.Clear();
            try
            {
                // Each child needs FormatPos, Format and Text elements; a missing one throws, the
                // catch logs it and the loop stops, but entries already added are kept.
                foreach (XmlNode node in LEDCommon.MultiLanguage.GetXmlNode("DateFormat").ChildNodes)
                {
                    FormatStringPos year = null, month = null, day = null;
                    XmlElement elem;
                    //获取年
                    elem = node["FormatPos"]["Year"];
                    // A missing Year, Month or Day element leaves that part null in the
                    // DateFormat.
                    if (elem != null)
                    {
                        year = FormatPosHelper.GetFormatStringPos(elem.InnerText);
                    }
                    //获取月
                    elem = node["FormatPos"]["Month"];
                    if (elem != null)
                    {
                        month = FormatPosHelper.GetFormatStringPos(elem.InnerText);
                    }
                    //获取日
                    elem = node["FormatPos"]["Day"];
                    if (elem != null)
                    {
                        day = FormatPosHelper.GetFormatStringPos(elem.InnerText);
                    }
                    //格式化字符串
                    string format = node["Format"].InnerText;
                    //显示文本
                    string text = node["Text"].InnerText;
                    //判断合法性
                    if (year == null && month == null && day == null && string.IsNullOrEmpty(format) && string.IsNullOrEmpty(text))
                    {
                        // An entry is dropped only when every part is empty; an entry with just a
                        // text or just a format string is kept.
                        LEDCommon.Logger.Log(string.Format("DateFormatHelper Null situation"));
                        continue;
                    }
                    DateFormat df = new DateFormat(format, year, month, day);
                    DateFormatUIItem item = new DateFormatUIItem(text, df);
                    dateList.Add(item);
                }
            }
            catch (Exception ex)
            {
                LEDCommon.Logger.Log(string.Format("DateFormatHelper Exception:{0}", ex.Message));
            }

            // Reached when the XML gave no usable entry or threw before the first one, so the list
            // is never empty after Load.
            if (dateList.Count == 0)
            {
                //默认格式
                FormatStringPos year = FormatPosHelper.GetFormatStringPos("0,4");
                FormatStringPos month = FormatPosHelper.GetFormatStringPos("5,2");
                FormatStringPos day = FormatPosHelper.GetFormatStringPos("8,2");
                // ConfigurationManager returns null for an absent DefaultDateFormat key, so in
                // that case the default entry carries a null format string.
                string format = ConfigurationManager.AppSettings["DefaultDateFormat"];
                string text = "2017/2/22";

                DateFormat df = new DateFormat(format, year, month, day);
                DateFormatUIItem item = new DateFormatUIItem(text, df);
                dateList.Add(item);
            }
        }

        private class DateFormatUIItem
        {
            public string Text { get; private set; }//在UI上显示的文本
            public DateFormat Format { get; private set; }
            public DateFormatUIItem(string text, DateFormat format)
            {
                this.Text = text;
                this.Format = format;
            }
        }
        private static List<DateFormatUIItem> dateList = new List<DateFormatUIItem>();

        /// <summary>
        /// 初始化ComboBox
        /// </summary>
        /// <param name="box"></param>
        public static void InitComboBox(ComboBox box)
        {
            // A box with no selection reports -1, which becomes 0; the old index is reused, or the
            // last item when the new list is shorter.
            int pos = box.SelectedIndex;
            pos = Math.Max(0, pos);
            box.Items.Clear();
            foreach (DateFormatUIItem duiItem in dateList)
            {
                box.Items.Add(duiItem.Text);
            }
            if (box.Items.Count > 0)
            {
                box.SelectedIndex = Math.Min(pos, box.Items.Count - 1);
            }
        }

        /// <summary>
        /// 通过当前选中的文本获取对应的日期格式数据
        /// </summary>
        /// <param name="text"></param>
        ///  <returns></returns>
        public static DateFormat GetFormat(string text)
        {
            // The match is exact and case-sensitive; when two entries share a text, the first one
            // wins.
            foreach (DateFormatUIItem duiItem in dateList)
            {
                if (text == duiItem.Text)
                {
                    return duiItem.Format;
                }
            }
            // Null is returned only when Load has not run, since Load never leaves the list empty.
            if (dateList.Count > 0)
            {
                return dateList[0].Format;
            }
            return null;
        }

        /// <summary>
        /// 通过日期格式数据获取对应的文本
        /// </summary>
        /// <param name="format"></param>
        ///  <returns></returns>
        public static string GetText(string format)
        {
            foreach (DateFormatUIItem duiItem in dateList)
            {
                // Matches on the DateFormat's Format property; a format with no match yields the
                // first entry's text.
                if (format == duiItem.Format.Format)
                {
                    return duiItem.Text;
                }
            }
            if (dateList.Count > 0)
            {
                return dateList[0].Text;
            }
            return null;
        }
    }
}
