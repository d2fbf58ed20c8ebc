/*
 * The Chinese calendar of a Gregorian date: its sexagenary year, lunar month (with the leap mark)
 * and lunar day from System.Globalization.ChineseLunisolarCalendar, and the two solar terms of
 * its Gregorian month, computed from the sun's apparent longitude (low-precision solar
 * coordinates, good to a few minutes of time) and given in Beijing time, as the calendar counts.
 */
using System;
using System.Globalization;

namespace LEDCommon
{
    public class ChinaCalendar
    {
        /// <summary>
        /// A solar term: the moment the sun reaches its longitude, in Beijing time, and its name.
        /// </summary>
        public class SolarTerm
        {
            public DateTime DateTime;
            public string Name;
        }

        private static readonly ChineseLunisolarCalendar calendar = new ChineseLunisolarCalendar();

        /// <summary>
        /// Starts at the computer's current time.
        /// </summary>
        public ChinaCalendar()
        {
            GetDatetime = DateTime.Now;
        }

        /// <summary>
        /// The Gregorian date the other properties describe.
        /// </summary>
        public DateTime GetDatetime { get; set; }

        /// <summary>
        /// The sexagenary year, stem and branch, e.g. 乙巳年; it turns at the lunar new year.
        /// </summary>
        public string GetChinaYear
        {
            get
            {
                int year = calendar.GetSexagenaryYear(GetDatetime);
                return ChineseWordHelper.CelestialStems[calendar.GetCelestialStem(year) - 1]
                    + ChineseWordHelper.TerrestrialBranches[calendar.GetTerrestrialBranch(year) - 1]
                    + ChineseWordHelper.Year;
            }
        }

        /// <summary>
        /// The lunar month, 正月 to 腊月, with 闰 before a leap month. The calendar numbers a
        /// year's months 1 to 13 in a leap year, the leap month following the month it repeats.
        /// </summary>
        public string GetChinaMonth
        {
            get
            {
                int month = calendar.GetMonth(GetDatetime);
                int leapMonth = calendar.GetLeapMonth(calendar.GetYear(GetDatetime));
                if (leapMonth > 0 && month >= leapMonth)
                {
                    string name = ChineseWordHelper.Months[month - 2];
                    return month == leapMonth ? ChineseWordHelper.Leap + name : name;
                }
                return ChineseWordHelper.Months[month - 1];
            }
        }

        /// <summary>
        /// The lunar day, 初一 to 三十.
        /// </summary>
        public string GetChinaDay
        {
            get { return ChineseWordHelper.Days[calendar.GetDayOfMonth(GetDatetime) - 1]; }
        }

        /// <summary>
        /// The two solar terms of GetDatetime's Gregorian month, in date order.
        /// </summary>
        public SolarTerm[] GetSolarTerm
        {
            get
            {
                int first = (GetDatetime.Month - 1) * 2;
                SolarTerm[] terms = new SolarTerm[2];
                for (int i = 0; i < 2; i++)
                {
                    double longitude = (285 + (first + i) * 15) % 360;
                    terms[i] = new SolarTerm
                    {
                        DateTime = SunReaches(longitude, new DateTime(GetDatetime.Year, GetDatetime.Month, 1)),
                        Name = ChineseWordHelper.SolarTerms[first + i]
                    };
                }
                return terms;
            }
        }

        private static readonly DateTime J2000 = new DateTime(2000, 1, 1, 12, 0, 0);

        /// <summary>
        /// When after start, within the month, the sun's apparent longitude reaches longitude:
        /// Newton steps on the mean motion from start. The difference between dynamical and
        /// universal time (about a minute) is left out; Beijing time is universal time plus 8 hours.
        /// </summary>
        private static DateTime SunReaches(double longitude, DateTime start)
        {
            double days = (start.AddHours(-8) - J2000).TotalDays;
            for (int i = 0; i < 20; i++)
            {
                double diff = longitude - SunLongitude(days);
                diff -= 360 * Math.Floor((diff + 180) / 360);
                double step = diff * 365.2422 / 360;
                days += step;
                if (Math.Abs(step) < 1e-6)
                {
                    break;
                }
            }
            return J2000.AddDays(days).AddHours(8);
        }

        /// <summary>
        /// The sun's apparent longitude in degrees, days after J2000.0: mean longitude and anomaly,
        /// the equation of centre, nutation and aberration (Meeus, Astronomical Algorithms, ch. 25).
        /// </summary>
        private static double SunLongitude(double days)
        {
            double t = days / 36525;
            double l0 = 280.46646 + 36000.76983 * t + 0.0003032 * t * t;
            double m = Radians(357.52911 + 35999.05029 * t - 0.0001537 * t * t);
            double c = (1.914602 - 0.004817 * t - 0.000014 * t * t) * Math.Sin(m)
                + (0.019993 - 0.000101 * t) * Math.Sin(2 * m) + 0.000289 * Math.Sin(3 * m);
            double omega = Radians(125.04 - 1934.136 * t);
            return l0 + c - 0.00569 - 0.00478 * Math.Sin(omega);
        }

        private static double Radians(double degrees)
        {
            return degrees * Math.PI / 180;
        }
    }
}
