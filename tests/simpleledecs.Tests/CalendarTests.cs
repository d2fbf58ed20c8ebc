using System;
using LEDCommon;
using Xunit;

namespace simpleledecs.Tests
{
    public class CalendarTests
    {
        [Fact]
        public void ChinaCalendarGivesLunarDateAndSolarTermsOfTheMonth()
        {
            // date, year, month, day, first term (date, name), second term (date, name)
            object[][] cases =
            {
                // Before the new year of 2024 (Feb 10): still the twelfth month of 癸卯.
                new object[] { new DateTime(2024, 2, 4), "癸卯年", "腊月", "廿五", 4, "立春", 19, "雨水" },
                new object[] { new DateTime(2025, 1, 29), "乙巳年", "正月", "初一", 5, "小寒", 20, "大寒" },
                // 2025 repeats its sixth month: the leap month starts on Jul 25.
                new object[] { new DateTime(2025, 7, 24), "乙巳年", "六月", "三十", 7, "小暑", 22, "大暑" },
                new object[] { new DateTime(2025, 8, 1), "乙巳年", "闰六月", "初八", 7, "立秋", 23, "处暑" },
                new object[] { new DateTime(2025, 8, 23), "乙巳年", "七月", "初一", 7, "立秋", 23, "处暑" },
                // The winter solstice of 2025 falls at 23:03 Beijing time, late on Dec 21.
                new object[] { new DateTime(2025, 12, 21), "乙巳年", "冬月", "初二", 7, "大雪", 21, "冬至" },
                new object[] { new DateTime(2026, 3, 20), "丙午年", "二月", "初二", 5, "惊蛰", 20, "春分" },
                new object[] { new DateTime(1949, 10, 1), "己丑年", "八月", "初十", 8, "寒露", 24, "霜降" },
            };
            foreach (object[] c in cases)
            {
                DateTime date = (DateTime)c[0];
                ChinaCalendar calendar = new ChinaCalendar();
                calendar.GetDatetime = date;
                string got = calendar.GetChinaYear + " " + calendar.GetChinaMonth + " " + calendar.GetChinaDay;
                ChinaCalendar.SolarTerm[] terms = calendar.GetSolarTerm;
                got += " " + terms[0].DateTime.ToString("yyyy-MM-dd") + terms[0].Name + " " + terms[1].DateTime.ToString("yyyy-MM-dd") + terms[1].Name;
                string want = string.Format("{1} {2} {3} {0:yyyy-MM}-{4:00}{5} {0:yyyy-MM}-{6:00}{7}", c);
                Assert.Equal(want, got);
            }
        }
    }
}
