/*
 * The Chinese words the lunar calendar area shows: the heavenly stems and earthly branches of a
 * sexagenary year, the names of the lunar months and days, the twenty-four solar terms, and the
 * "today" prefix of a solar term that falls on the current day.
 */
namespace LEDCommon
{
    public static class ChineseWordHelper
    {
        public static readonly string Today = "今天";

        public static readonly string Year = "年";

        public static readonly string Leap = "闰";

        public static readonly string[] CelestialStems = { "甲", "乙", "丙", "丁", "戊", "己", "庚", "辛", "壬", "癸" };

        public static readonly string[] TerrestrialBranches = { "子", "丑", "寅", "卯", "辰", "巳", "午", "未", "申", "酉", "戌", "亥" };

        /// <summary>
        /// The lunar months from the first (正月) to the twelfth (腊月).
        /// </summary>
        public static readonly string[] Months = { "正月", "二月", "三月", "四月", "五月", "六月", "七月", "八月", "九月", "十月", "冬月", "腊月" };

        /// <summary>
        /// The lunar days from the first (初一) to the thirtieth (三十).
        /// </summary>
        public static readonly string[] Days =
        {
            "初一", "初二", "初三", "初四", "初五", "初六", "初七", "初八", "初九", "初十",
            "十一", "十二", "十三", "十四", "十五", "十六", "十七", "十八", "十九", "二十",
            "廿一", "廿二", "廿三", "廿四", "廿五", "廿六", "廿七", "廿八", "廿九", "三十"
        };

        /// <summary>
        /// The solar terms in calendar-year order, from 小寒 (the sun at 285 degrees, early
        /// January) in steps of 15 degrees to 冬至 (270 degrees, late December): the terms of
        /// Gregorian month m are entries 2(m-1) and 2(m-1)+1.
        /// </summary>
        public static readonly string[] SolarTerms =
        {
            "小寒", "大寒", "立春", "雨水", "惊蛰", "春分", "清明", "谷雨", "立夏", "小满", "芒种", "夏至",
            "小暑", "大暑", "立秋", "处暑", "白露", "秋分", "寒露", "霜降", "立冬", "小雪", "大雪", "冬至"
        };
    }
}
