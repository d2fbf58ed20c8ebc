/*
 * Holds the words for an automatic choice and for day, hour, minute and second, with English
 * defaults until Load replaces them through Tools.GetMsgFunc. It also fills a combo box with the
 * automatic entry followed by the digits 1 to 8.
 */
using LEDTools;
using System;
using System.Windows.Forms;

namespace simpleledecs
{

    /// <summary>
    /// 计时格式
    /// </summary>
    public static class CountFormatHelper
    {
        /// <summary>
        /// These English words stay in effect if Load is never called; the public setters also let
        /// other code replace them.
        /// </summary>
        private static string autoString = "Auto";
        private static string defaultDayFormat = "Day";
        private static string defaultHourFormat = "Hour";
        private static string defaultMinuteFormat = "Minute";
        private static string defaultSecondFormat = "Second";


        public static string AutoString
        {
            get
            {
                return autoString;
            }

            set
            {
                autoString = value;
            }
        }

        public static string DefaultDayFormat
        {
            get
            {
                return defaultDayFormat;
            }

            set
            {
                defaultDayFormat = value;
            }
        }

        public static string DefaultHourFormat
        {
            get
            {
                return defaultHourFormat;
            }

            set
            {
                defaultHourFormat = value;
            }
        }

        public static string DefaultMinuteFormat
        {
            get
            {
                return defaultMinuteFormat;
            }

            set
            {
                defaultMinuteFormat = value;
            }
        }

        public static string DefaultSecondFormat
        {
            get
            {
                return defaultSecondFormat;
            }

            set
            {
                defaultSecondFormat = value;
            }
        }

        public static void Load()
        {
            // Each property is overwritten with the text found under the matching key, so Load
            // should run before InitComboBox for the box to show that text.
            AutoString = Tools.GetMsgFunc("Auto");
            DefaultDayFormat = Tools.GetMsgFunc("Day");
            DefaultHourFormat = Tools.GetMsgFunc("Hour");
            DefaultMinuteFormat = Tools.GetMsgFunc("Minute");
            DefaultSecondFormat = Tools.GetMsgFunc("Second");
        }


        /// <summary>
        /// 初始化ComboBox
        /// </summary>
        /// <param name="box"></param>
        public static void InitComboBox(ComboBox box)
        {
            int pos = box.SelectedIndex;
            pos = Math.Max(0, pos);
            box.Items.Clear();
            // The auto text is read at fill time, so calling InitComboBox again after Load
            // refreshes it.
            box.Items.Add(AutoString);
            // There are nine entries in all: index 0 is the auto entry and index n holds the digit
            // n, for example index 3 shows "3".
            box.Items.Add("1");
            box.Items.Add("2");
            box.Items.Add("3");
            box.Items.Add("4");
            box.Items.Add("5");
            box.Items.Add("6");
            box.Items.Add("7");
            box.Items.Add("8");
            if (box.Items.Count > 0)
            {
                box.SelectedIndex = pos;
            }
        }
    }
}
