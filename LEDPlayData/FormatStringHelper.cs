/*
 * Draws the pieces of a FormatString from left to right and moves the caller's x by each piece's
 * measured width. It also stores each data piece's start point in its FormatStringPos, so live
 * values can be placed there later.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LEDPlayData
{
    /// <summary>
    /// 格式化字符串显示帮助类
    /// </summary>
    public static class FormatStringHelper
    {
        /// <summary>
        /// 显示格式化字符串
        /// </summary>
        /// <param name="text">格式化字符串</param>
        /// <param name="x">绘制x坐标</param>
        /// <param name="y">绘制y坐标</param>
        /// <param name="g">绘制句柄</param>
        /// <param name="ft">绘制格式字体</param>
        /// <param name="color">字体颜色</param>
        /// <param name="paintNumbers">是否绘制数值</param>
        /// <param name="libSize">显示字符大小</param>
        /// <param name="useLibSize">是否使用显示字符大小作为对齐方式</param>
        public static void ShowFormatString(FormatString text, ref int x, int y, Graphics g, Font ft, Color color, bool paintNumbers, Size libSize, bool useLibSize)
        {
            // The same NoPadding flag is used for measuring and drawing, so the advanced widths
            // match what is drawn.
            TextFormatFlags flags = TextFormatFlags.NoPadding;
            foreach (FormatStringItem item in text.Split())
            {
                Size textSize = TextRenderer.MeasureText(g, item.Text, ft, new Size(0, 0), flags);
                Point pt = new Point(x, y);
                // 需要格式化数据
                if (item.IsFormatString)
                {
                    // Pt keeps the unshifted start, taken before any centring below, and is stored
                    // even when paintNumbers is false.
                    item.Pos.Pt = pt;
                    if (paintNumbers)
                    {
                        // 是否设置对齐显示
                        if (useLibSize)
                        {
                            // Centres the sample text in a box libSize wide, e.g. box 40 and text
                            // 30 shift it by 5; x still advances by the text's own width.
                            pt.X = pt.X + (libSize.Width - textSize.Width) / 2;
                        }
                        TextRenderer.DrawText(g, item.Text, ft, pt, color, flags);
                    }
                }
                else
                {
                    TextRenderer.DrawText(g, item.Text, ft, pt, color, flags);
                }
                // x advances for every piece, drawn or not, so later pieces keep their places.
                x += textSize.Width;
            }
        }
    }
}
