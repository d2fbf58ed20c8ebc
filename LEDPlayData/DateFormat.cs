/*
 * Date, time and weekday formats each hold a format text and one FormatStringPos per field, and
 * any of these may be null. GetPosList returns the non-null positions in a fixed field order,
 * year-month-day or hour-minute-second, not sorted by Index, for use as the position list of a
 * FormatString. WeekFormat also picks today's weekday name from WeekLib and puts it in place of
 * the field text. It can also measure the space the weekday text needs for a given font.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LEDPlayData
{
    /// <summary>
    /// 国际化日期类
    /// </summary>
    [Serializable]
    public class DateFormat
    {
        #region 初始化
        /// <summary>
        /// 生成国际化日期类
        /// </summary>
        /// <param name="format">格式化日期字符串</param>
        /// <param name="y">年格式化数据位置</param>
        /// <param name="m">月格式化数据位置</param>
        /// <param name="d">日格式化数据位置</param>
        public DateFormat(string format, FormatStringPos y, FormatStringPos m, FormatStringPos d)
        {
            // Any position may be null; GetPosList leaves it out.
            Format = format;
            YearPos = y;
            MonthPos = m;
            DayPos = d;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 日期格式化字符串
        /// </summary>
        private string format;
        public string Format
        {
            get { return format; }
            private set { format = value; }
        }

        /// <summary>
        /// 年数据位置
        /// </summary>
        private FormatStringPos yearPos;
        public FormatStringPos YearPos
        {
            get { return yearPos; }
            private set { yearPos = value; }
        }

        /// <summary>
        /// 月数据位置
        /// </summary>        
        private FormatStringPos monthPos;
        public FormatStringPos MonthPos
        {
            get { return monthPos; }
            private set { monthPos = value; }
        }

        /// <summary>
        /// 日数据位置
        /// </summary>
        private FormatStringPos dayPos;
        public FormatStringPos DayPos
        {
            get { return dayPos; }
            private set { dayPos = value; }
        }
        #endregion

        #region 共有方法
        /// <summary>
        /// 获取数据位置列表
        /// </summary>
        /// <returns>数据位置列表</returns>
        public IEnumerable<FormatStringPos> GetPosList()
        {
            // The order is year, month, day whatever their indexes; FormatString.Split walks the
            // list in this order, so the result suits formats whose fields appear in that order.
            List<FormatStringPos> retObj = new List<FormatStringPos>();

            // 加上日期数据位置
            if (null != YearPos)
            {
                retObj.Add(YearPos);
            }
            if (null != MonthPos)
            {
                retObj.Add(MonthPos);
            }
            if (null != DayPos)
            {
                retObj.Add(DayPos);
            }
            return retObj;
        }
        #endregion
    }

    /// <summary>
    /// 国际化时间类
    /// </summary>
    [Serializable]
    public class TimeFormat
    {
        #region 属性
        /// <summary>
        /// 时间格式化字符串
        /// </summary>
        private string format;
        public string Format
        {
            get { return format; }
            private set { format = value; }
        }

        /// <summary>
        /// 时格式化数据位置
        /// </summary>
        private FormatStringPos hourPos;
        public FormatStringPos HourPos
        {
            get { return hourPos; }
            private set { hourPos = value; }
        }

        /// <summary>
        /// 分格式化数据位置
        /// </summary>
        private FormatStringPos minutePos;
        public FormatStringPos MinutePos
        {
            get { return minutePos; }
            private set { minutePos = value; }
        }

        /// <summary>
        /// 秒格式化数据位置
        /// </summary>
        private FormatStringPos secondPos;
        public FormatStringPos SecondPos
        {
            get { return secondPos; }
            private set { secondPos = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 生成国际化时间类
        /// </summary>
        /// <param name="format">格式化时间字符串</param>
        /// <param name="h">时格式化数据位置</param>
        /// <param name="m">分格式化数据位置</param>
        /// <param name="s">秒格式化数据位置</param>
        public TimeFormat(string format, FormatStringPos h, FormatStringPos m, FormatStringPos s)
        {
            Format = format;
            HourPos = h;
            MinutePos = m;
            SecondPos = s;
        }
        #endregion

        #region 共有方法

        /// <summary>
        /// 获取数据位置列表
        /// </summary>
        /// <returns>数据位置列表</returns>

        public IEnumerable<FormatStringPos> GetPosList()
        {
            // Hour, minute, second, in that order, with nulls left out; an empty list makes Split
            // treat the whole format as literal text.
            List<FormatStringPos> retObj = new List<FormatStringPos>();
            if (null != HourPos)
            {
                retObj.Add(HourPos);
            }
            if (null != MinutePos)
            {
                retObj.Add(MinutePos);
            }
            if (null != SecondPos)
            {
                retObj.Add(SecondPos);
            }
            return retObj;
        }
        #endregion
    }

    /// <summary>
    /// 国际化周类
    /// </summary>
    [Serializable]
    public class WeekFormat
    {
        #region 属性
        /// <summary>
        /// 周头部
        /// </summary>
        private string weekHead;
        public string WeekHead
        {
            get { return weekHead; }
            set { weekHead = value; }
        }

        /// <summary>
        /// 周几列表
        /// </summary>
        private IEnumerable<string> weekLib;
        public IEnumerable<string> WeekLib
        {
            get { return weekLib; }
            set { weekLib = value; }
        }

        /// <summary>
        /// 周格式化字符串
        /// </summary>
        private string format;
        public string Format
        {
            get { return format; }
            private set { format = value; }
        }

        /// <summary>
        /// 周几格式化数据位置
        /// </summary>
        private FormatStringPos weekPos;
        public FormatStringPos WeekPos
        {
            get { return weekPos; }
            private set { weekPos = value; }
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 生成国际化周类
        /// </summary>
        /// <param name="format">格式化周几字符串</param>
        /// <param name="weekhead">周几头部</param>
        /// <param name="lib">周几显示列表</param>
        /// <param name="pos">周几数据位置</param>
        public WeekFormat(string format, string weekhead, IEnumerable<string> lib, FormatStringPos pos)
        {
            Format = format;
            WeekPos = pos;
            WeekHead = weekhead;
            WeekLib = lib;
        }

        /// <summary>
        /// 从库中查询得到周几显示字符串
        /// </summary>
        /// <returns>当天对应的周几显示字符串</returns>
        public string GetWeekString()
        {
            // Needs a non-null WeekPos. The field's text is read at WeekPos, every occurrence of
            // it in Format is replaced by "{0}", and string.Format fills that with the weekday
            // name; e.g. "Day: X" with WeekPos (5,1) becomes "Day: {0}".
            int length = FormatPosHelper.GetFormatStringLen(Format, WeekPos);
            string from = Format.Substring(WeekPos.Index, length);
            string newFormat = Format.Replace(from, "{0}");
            IEnumerator<string> ie = WeekLib.GetEnumerator();
            // DayOfWeek counts Sunday as 0 up to Saturday as 6, and the loop calls MoveNext
            // number+1 times, so the first WeekLib entry is used on Sundays. E.g. Tuesday is 2:
            // the loop moves three times and stops with the third entry current.
            int number = (int)DateTime.Now.DayOfWeek;
            while (number-- >= 0 && ie.MoveNext()) ;
            return string.Format(newFormat, ie.Current);
        }

        /// <summary>
        /// 获取周几最大尺寸
        /// </summary>
        /// <param name="ft">字体</param>
        /// <returns>周几最大尺寸</returns>
        public System.Drawing.Size GetWeekSize(System.Drawing.Font ft)
        {
            // The size of the whole weekday text is the size GetLibSize gives for WeekLib, widened
            // by the width of the format's fixed text and as tall as the taller of the two.
            int length = FormatPosHelper.GetFormatStringLen(Format, WeekPos);
            string from = Format.Substring(WeekPos.Index, length);
            // The fixed text is Format with the field's text removed everywhere; it is empty when
            // the field is the whole format, and then only the WeekLib size is returned.
            string to = Format.Replace(from, "");
            System.Drawing.Size retObj = LedPlayDataHelper.GetLibSize(WeekLib, ft);
            if (!string.IsNullOrEmpty(to))
            {
                System.Drawing.Size retSub = LEDTools.Tools.MeasureText(to, ft);
                retObj.Width += retSub.Width;
                retObj.Height = Math.Max(retObj.Height, retSub.Height);
            }
            return retObj;
        }
        #endregion

        #region 共有方法

        /// <summary>
        /// 获取数据位置列表
        /// </summary>
        /// <returns>数据位置列表</returns>
        public IEnumerable<FormatStringPos> GetPosList()
        {
            List<FormatStringPos> retObj = new List<FormatStringPos>();
            // Holds at most one position; the list is empty when WeekPos is null.
            if (null != WeekPos)
            {
                retObj.Add(WeekPos);
            }
            return retObj;
        }
        #endregion
    }
}
