/*
 * Draws a label and a sample reading, built from digit counts with an optional minus sign, decimal
 * point and unit, into a new bitmap the size of a rectangle, and reports where the numeric part
 * starts. GetIndustryBmp copies every argument into static fields and then calls PaintHelper.
 * PaintHelper measures both parts, picks a one- or two-line layout and an alignment, and calls
 * ShowItem to draw each part while advancing a shared x. FormatHumiture builds the sample number,
 * and GetHumitureText swaps '.' and '-' for '1' before measuring. Because all settings live in
 * static fields, setting them and drawing must happen together under SyncLock, and Pt holds only
 * the latest call's result.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using LEDCommon;

namespace LEDPlayData
{
    /// <summary>
    /// 温湿度生成帮助类
    /// </summary>
    public static class IndustryPlayDataHelper
    {
        #region 公共方法
        /// <summary>
        /// 根据控件尺寸，控件文本，控件字体等信息生成帮助类
        /// </summary>
        /// <param name="rect">控件尺寸</param>
        /// <param name="paintNumbers">是否绘制温湿度实时数值</param>
        /// <param name="text">控件文本</param>
        /// <param name="ft">控件字体</param>
        /// <param name="intBit">整数数值位数</param>
        /// <param name="floatBit">小数数值位数</param>
        /// <param name="lineMode">布局方式,单行或多行</param>
        /// <param name="alignMode">对齐方式</param>
        /// <param name="unit">单位</param>
        /// <param name="industryColor">文本颜色</param>
        /// <returns>绘制的控件位图</returns>
        public static Bitmap GetIndustryBmp(Rectangle rect, bool paintNumbers, string text, Font ft, int intBit, int floatBit, LineMode lineMode, AlignMode alignMode, string unit, Color industryColor)
        {
            // Every helper below reads the static fields, so a second thread setting them mid-draw
            // would mix two requests; the lock keeps the copy, the drawing and the Pt update as
            // one step.
            lock (SyncLock)
            {
                IndustryPlayDataHelper.rect = rect;
                IndustryPlayDataHelper.text = text;
                IndustryPlayDataHelper.ft = ft;
                // The modulo keeps the digit counts below 9, the length of the sample strings in
                // FormatHumiture; for non-negative input 10 becomes 1 and 9 becomes 0.
                IndustryPlayDataHelper.intBit = intBit % 9;
                IndustryPlayDataHelper.floatBit = floatBit % 9;
                IndustryPlayDataHelper.lineMode = lineMode;
                IndustryPlayDataHelper.alignMode = alignMode;
                IndustryPlayDataHelper.unit = unit;
                IndustryPlayDataHelper.industryColor = industryColor;

                // Drawing coordinates are relative to this bitmap, whose origin stands for the
                // rectangle's top-left corner.
                Bitmap bmp = new Bitmap(rect.Width, rect.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    PaintHelper(g, paintNumbers);
                }
                // ShowItem left Pt in bitmap coordinates; adding the rectangle's origin moves it
                // into the rectangle's space, e.g. a reading at (30, 5) in a rectangle at (100,
                // 20) gives (130, 25).
                Pt.X += rect.X;
                Pt.Y += rect.Y;

                return bmp;
            }
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 根据设置的温湿度数据格式化字符串
        /// </summary>
        /// <returns>格式化完成的字符串</returns>
        private static string FormatHumiture()
        {
            // Sample digits drawn in place of a live value; intBit and floatBit choose how many of
            // each are taken.
            string strInt = "12345678";
            string strFloat = "87654321";
            string strRet = "";

            // With no integer digits a single '1' is used and no minus sign is added; with one or
            // more, the minus sign is always included. E.g. intBit 3, floatBit 2 gives "-123.87",
            // and intBit 0, floatBit 1 gives "1.8".
            if (intBit < 1)
            {
                strRet += strInt.Substring(0, 1);
            }
            else
            {
                strRet = strRet + "-" + strInt.Substring(0, intBit);
            }

            // A zero decimal count leaves out the point as well as the digits.
            if (0 != floatBit)
            {
                strRet = strRet + "." + strFloat.Substring(0, floatBit);
            }
            return strRet;
        }

        #region 绘制帮助方法
        /// <summary>
        /// 绘制帮助方法
        /// </summary>
        /// <param name="g">绘制句柄</param>
        /// <param name="paintNumbers">是否绘制数值</param>
        private static void PaintHelper(Graphics g, bool paintNumbers)
        {
            // 是否有含标签文本，有的情况下确定需要加空格
            if (!string.IsNullOrEmpty(text))
            {
                // A label ending in ':' is drawn with no gap; any other label gets defaultSpace
                // after it. With an empty label Space keeps its previous value, but no label is
                // then drawn in either layout.
                if (text.EndsWith(":"))
                    Space = "";
                else
                    Space = defaultSpace;
            }

            // readingSize is the size of the reading plus unit, measured with '-' and '.' replaced
            // by '1' through GetHumitureText, so the layout uses the same number width that
            // ShowItem later advances by.
            Size readingSize = TextRenderer.MeasureText(g, GetHumitureText(FormatHumiture() + unit), ft, new Size(0, 0), TextFormatFlags.NoPadding);

            // 单行布局
            if (lineMode == LineMode.Alone || string.IsNullOrEmpty(text))
            {
                // One line is used when asked for or when there is no label; without a label
                // labelSize stays zero, so only the reading is placed.
                Size labelSize;
                if (string.IsNullOrEmpty(text))
                {
                    labelSize = new Size(0, 0);
                }
                else
                {
                    labelSize = TextRenderer.MeasureText(g, text + Space, ft, new Size(0, 0), TextFormatFlags.NoPadding);

                }
                // space is half the width left after label and reading: Left starts at 0, Right at
                // twice space so all leftover is on the left, and Center at space. E.g. width 100,
                // label 30, reading 40 gives space 15, so Right starts at 30 and Center at 15; if
                // the content is wider than the bitmap, space is negative and Right or Center
                // start left of the bitmap.
                int space = ((rect.Width - labelSize.Width - readingSize.Width) / 2);
                int x = 0;
                if (alignMode == AlignMode.Left)
                {
                    x = 0;
                }
                else if (alignMode == AlignMode.Right)
                {
                    x = space * 2;
                }
                else
                {
                    x = space;
                }
                // The row is centred vertically on the reading's height, e.g. height 32 and
                // reading 20 give y 6.
                int y = (rect.Height - readingSize.Height) / 2;
                if (0 != labelSize.Width)
                {
                    // ShowItem advances x past the label and its gap, so the reading follows it on
                    // the same row.
                    ShowItem(ItemFlag.Text, ref x, y, g, paintNumbers);
                }
                ShowItem(ItemFlag.Industry, ref x, y, g, paintNumbers);
            }
            // 多行布局
            else
            {
                // Two lines: the label, measured without its gap, goes on top and the reading
                // below, each aligned on its own across the full width.
                Size labelSize = TextRenderer.MeasureText(g, text, ft, new Size(0, 0), TextFormatFlags.NoPadding);

                // 画文本，越界判断
                int space = ((rect.Width - labelSize.Width) / 2);
                // The free height is split into three equal gaps, above the label, between the
                // lines and below the reading; e.g. height 60, label 16, reading 20 gives 8, so
                // the label is at y 8 and the reading at 8*2+16 = 32.
                int ySpace = (rect.Height - labelSize.Height - readingSize.Height) / 3;
                int x = 0;
                if (alignMode == AlignMode.Left)
                {
                    x = 0;
                }
                else if (alignMode == AlignMode.Right)
                {
                    x = space * 2;
                }
                else
                {
                    x = space;
                }
                int y = ySpace;
                ShowItem(ItemFlag.Text, ref x, y, g, paintNumbers);

                // 画数值
                space = ((rect.Width - readingSize.Width) / 2);
                if (alignMode == AlignMode.Left)
                {
                    x = 0;
                }
                else if (alignMode == AlignMode.Right)
                {
                    x = space * 2;
                }
                else
                {
                    x = space;
                }
                y = ySpace * 2 + labelSize.Height;
                ShowItem(ItemFlag.Industry, ref x, y, g, paintNumbers);
            }
        }
        #endregion

        /// <summary>
        /// 将温湿度格式化的数据转化为绘制显示的定宽数据
        /// </summary>
        /// <param name="text">格式化的温湿度数据</param>
        /// <returns>转化后的定宽字符串</returns>
        private static string GetHumitureText(string text)
        {
            // Swaps '.' and '-' for '1' so the measured width is that of a string of digits, e.g.
            // "-123.87" measures as "1123187"; the result is only measured, never drawn.
            string strRet = text;

            if (strRet.Contains("."))
            {
                strRet = strRet.Replace('.', '1');
            }

            if (strRet.Contains("-"))
            {
                strRet = strRet.Replace('-', '1');
            }

            return strRet;
        }

        /// <summary>
        /// 绘制控件子元素
        /// </summary>
        /// <param name="itemFlag">是否是文本部分</param>
        /// <param name="x">绘制x坐标</param>
        /// <param name="y">绘制y坐标</param>
        /// <param name="g">绘制句柄</param>
        /// <param name="paintNumbers">是否绘制数值</param>
        private static void ShowItem(ItemFlag itemFlag, ref int x, int y, Graphics g, bool paintNumbers)
        {
            // 标签文本绘制
            if (ItemFlag.Text == itemFlag)
            {
                // The label is drawn with its gap and x moves by the width of both, so the next
                // part starts after the gap.
                TextRenderer.DrawText(g, text + Space, ft, new Point(x, y), industryColor, TextFormatFlags.NoPadding);
                x += TextRenderer.MeasureText(g, text + Space, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
            }
            // 温湿度测量值绘制
            else if (ItemFlag.Industry == itemFlag)
            {
                // Pt records the reading's top-left in bitmap coordinates even when the digits are
                // not drawn, so a caller can draw the live value there; GetIndustryBmp then
                // offsets it.
                Pt.X = x;
                Pt.Y = y;
                if (paintNumbers)
                {
                    // With paintNumbers false the reading area is left blank, but its width is
                    // still reserved below.
                    TextRenderer.DrawText(g, FormatHumiture(), ft, new Point(x, y), industryColor, TextFormatFlags.NoPadding);
                }
                // x moves by the width of the digit-only form, not of the drawn text, so the
                // unit's position depends only on intBit, floatBit and the font.
                x += TextRenderer.MeasureText(g, GetHumitureText(FormatHumiture()), ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                // An empty unit draws nothing; x is not advanced past the unit, since nothing
                // follows it.
                if ("" != unit)
                {
                    TextRenderer.DrawText(g, unit, ft, new Point(x, y), industryColor, TextFormatFlags.NoPadding);
                }
            }
        }
        #endregion

        #region 静态变量
        /// <summary>
        /// 标签文本
        /// </summary>
        private static string text;

        /// <summary>
        /// 绘制字体
        /// </summary>
        private static Font ft;

        /// <summary>
        /// 整数位数
        /// </summary>
        private static int intBit;

        /// <summary>
        /// 小数位数
        /// </summary>
        private static int floatBit;

        /// <summary>
        /// 布局方式
        /// </summary>
        private static LineMode lineMode;

        /// <summary>
        /// 对齐方式
        /// </summary>
        private static AlignMode alignMode;

        /// <summary>
        /// 控件尺寸
        /// </summary>
        private static Rectangle rect;

        /// <summary>
        /// 单位
        /// </summary>
        private static string unit;

        /// <summary>
        /// 文本颜色
        /// </summary>
        private static Color industryColor;

        /// <summary>
        /// 数值绘制位置
        /// </summary>
        public static Point Pt;

        /// <summary>
        /// 标签和数据间的间隔
        /// </summary>
        private static string Space;

        /// <summary>
        /// 绘制数据，在多线程下确保可以使用很多次帮助类
        /// </summary>
        private static object SyncLock = new object();

        /// <summary>
        /// 绘制对象枚举
        /// </summary>
        private enum ItemFlag
        {
            Text,       // 文本
            Industry    // 温湿度
        };

        /// <summary>
        /// Appended after a label that does not end in ':'; in single-line layout it counts toward
        /// the measured label width.
        /// </summary>
        private static readonly string defaultSpace = "  ";  //标签和数据间间距
        #endregion
    }
}
