/*
 * Turns "index,len" text into a FormatStringPos and works out how many characters a position
 * covers.
 */
using System;

namespace LEDPlayData
{
    /// <summary>
    /// 格式化数据位置帮助类
    /// </summary>
    public static class FormatPosHelper
    {
        /// <summary>
        /// 生成格式化字符串格式化数据位置
        /// </summary>
        /// <param name="text">格式化数据</param>
        /// <returns>生成的数据位置类</returns>
        public static FormatStringPos GetFormatStringPos(string text)
        {
            // E.g. "5,2" gives Index 5 and Len 2; text without a comma, or with a part that is not
            // a number, throws.
            string[] tmp = text.Split(',');
            return new FormatStringPos(int.Parse(tmp[0]), int.Parse(tmp[1]));
        }


        /// <summary>
        /// 获取格式化字符串数据长度
        /// </summary>
        /// <param name="format">格式化字符串</param>
        /// <param name="pos">格式化字符串数据位置</param>
        /// <returns>数据长度</returns>
        public static int GetFormatStringLen(string format, FormatStringPos pos)
        {
            // A Len of -1 runs from Index to the end of the format.
            return pos.Len == -1 ? format.Length - pos.Index : pos.Len;
        }
    }
}
