/*
 * Renders a clock face preview into a new bitmap the size of a given rectangle, and records where
 * the date and weekday text were placed. GetDialBmp copies its arguments into static fields under
 * a lock. PaintHelper then derives the center and a radius from the shorter side and calls
 * ShowItem for the dial marks, the hands, the caption, the date and the weekday, in that order.
 * ShowDate and ShowWeek write the public point fields as they draw, and GetDialBmp shifts those
 * points by the rectangle's origin before returning. ShowWheel publishes the hand lengths through
 * public static fields.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using LEDCommon;

namespace LEDPlayData
{
    public static class WatchPlayDataHelper
    {
        /// <summary>
        /// These fields are overwritten at the start of every GetDialBmp call, inside the lock, and
        /// read by PaintHelper and the Show methods, which take none of these settings as
        /// parameters.
        /// </summary>
        private static Rectangle rect;
        private static string text;
        private static Font ft;
        private static bool showDate;
        private static bool showWeek;
        private static string weekHead;
        private static string week;
        private static int minutePointSize;
        private static DialPointType minutePointType;
        private static DialPointType hourPointType;
        private static DialPointType hour369PointType;
        private static Color hourPointColor;
        private static Color hour369PointColor;
        private static int hourPointSize;
        private static int hour369PointSize;
        private static Color minutePointColor;
        private static Color hourWheelColor;
        private static int hourWheelWidth;
        private static Color minuteWheelColor;
        private static int minuteWheelWidth;
        private static Color secondWheelColor;
        private static int secondWheelWidth;
        private static JetLag jetLagType;
        private static int jetLagValue;

        /// <summary>
        /// Serializes GetDialBmp so that one call cannot overwrite the shared static settings while
        /// another call is still painting with them.
        /// </summary>
        private static object SyncLock = new object();

        /// <summary>
        /// 指针长度
        /// </summary>
        public static int HourWheelLen;
        /// <summary>
        /// Set by ShowWheel as half, 0.6 and 0.8 of the radius, so they reflect the last call that
        /// painted hands (one with paintNumbers true).
        /// </summary>
        public static int MinuteWheelLen;
        public static int SecondWheelLen;

        /// <summary>
        /// 年份的左上角位置
        /// </summary>
        public static Point YearPt;
        /// <summary>
        /// Set by ShowDate to the left edge of the month and day digits, sharing YearPt's Y. After
        /// GetDialBmp returns they are in the rectangle's coordinate space, not the bitmap's.
        /// </summary>
        public static Point MonthPt;
        public static Point DayPt;
        /// <summary>
        /// 星期的左上角位置
        /// </summary>
        public static Point WeekPt;

        /// <summary>
        /// 生成预览表盘用的图片
        /// </summary>
        /// <param name="paintNumbers">是否显示内容，对于实时预览，中途有时需要隐藏内容</param>
        public static Bitmap GetDialBmp(Rectangle rect,
                                       bool paintNumbers,
                                       string text,
                                       Font ft,
                                       bool showDate,
                                       bool showWeek,
                                       string weekHead,
                                       string week,
                                       int minutePointSize,
                                       DialPointType minutePointType,
                                       Color minutePointColor,
                                       DialPointType hour369PointType,
                                       Color hour369PointColor,
                                       int hour369PointSize,
                                       Color hourPointColor,
                                       int hourPointSize,
                                       DialPointType hourPointType,
                                       Color hourWheelColor,
                                       int hourWheelWidth,
                                       Color minuteWheelColor,
                                       int minuteWheelWidth,
                                       Color secondWheelColor,
                                       int secondWheelWidth,
                                       JetLag jetLagType,
                                       int jetLagValue)
        {
            // The whole store-and-paint sequence runs under the lock, because the painting methods
            // read only the static fields assigned below.
            lock (SyncLock)
            {
                WatchPlayDataHelper.rect = rect;
                WatchPlayDataHelper.text = text;
                WatchPlayDataHelper.ft = ft;
                WatchPlayDataHelper.showDate = showDate;
                WatchPlayDataHelper.showWeek = showWeek;
                WatchPlayDataHelper.weekHead = weekHead;
                WatchPlayDataHelper.week = week;
                WatchPlayDataHelper.minutePointSize = minutePointSize;
                WatchPlayDataHelper.minutePointType = minutePointType;
                WatchPlayDataHelper.minutePointColor = minutePointColor;
                WatchPlayDataHelper.hour369PointColor = hour369PointColor;
                WatchPlayDataHelper.hour369PointSize = hour369PointSize;
                WatchPlayDataHelper.hour369PointType = hour369PointType;
                WatchPlayDataHelper.hourPointColor = hourPointColor;
                WatchPlayDataHelper.hourPointSize = hourPointSize;
                WatchPlayDataHelper.hourPointType = hourPointType;
                WatchPlayDataHelper.hourWheelColor = hourWheelColor;
                WatchPlayDataHelper.hourWheelWidth = hourWheelWidth;
                WatchPlayDataHelper.minuteWheelColor = minuteWheelColor;
                WatchPlayDataHelper.minuteWheelWidth = minuteWheelWidth;
                WatchPlayDataHelper.secondWheelColor = secondWheelColor;
                WatchPlayDataHelper.secondWheelWidth = secondWheelWidth;
                WatchPlayDataHelper.jetLagType = jetLagType;
                WatchPlayDataHelper.jetLagValue = jetLagValue;
                // The bitmap is only the rectangle's size and drawing uses local coordinates from
                // (0,0). The caller owns and must dispose the returned bitmap.
                Bitmap bmp = new Bitmap(rect.Width, rect.Height);
                // PaintHelper fills YearPt, MonthPt, DayPt and WeekPt relative to the bitmap's
                // top-left corner; those of a hidden date or weekday stay at that corner.
                YearPt = MonthPt = DayPt = WeekPt = Point.Empty;
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    PaintHelper(g, paintNumbers);
                }
                //年月日和星期都需要偏移
                YearPt.X += rect.X;
                // Adding rect's origin turns bitmap-relative points into positions in the
                // rectangle's space. For example, a year drawn at (10,40) in a rect at (100,20) is
                // recorded as (110,60).
                YearPt.Y += rect.Y;
                MonthPt.X += rect.X;
                MonthPt.Y += rect.Y;
                DayPt.X += rect.X;
                DayPt.Y += rect.Y;
                WeekPt.X += rect.X;
                WeekPt.Y += rect.Y;
                return bmp;
            }
        }

        private static void PaintHelper(Graphics g, bool paintNumbers)
        {
            // Anti-aliasing affects the hands and lines drawn through Graphics. Marks of size 1 to
            // 4 are copied from prebuilt bitmaps.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            bool offsetAdded = true;
            //中心点
            int centerX = rect.Width / 2;
            // For a 64x32 rect the center is (32,16). Integer division puts the center left of or
            // above the middle when a side is odd.
            int centerY = rect.Height / 2;
            //理论半径，减去了外面边框的宽度
            int radius;
            // DialSpace is read from the application's appSettings on every paint. int.Parse
            // throws if the key is missing or not an integer.
            int DialSpace = int.Parse(ConfigurationManager.AppSettings["DialSpace"]);
            //根据表盘的长宽，使用较短的边计算半径
            if (rect.Width > rect.Height)
            {
                // The radius is taken from the shorter side so the dial fits. For example, 64x32
                // with DialSpace 2 gives 32/2-2 = 14.
                radius = rect.Height / 2 - DialSpace;
            }
            else
            {
                radius = rect.Width / 2 - DialSpace;
            }

            //显示分针，时针，中间的圆点
            int itemX = 0;
            int itemY = 0;
            // Marks are drawn first so the hands, text and date paint over them.
            ShowItem(ItemFlag.DialFlag, centerX, centerY, radius, ref itemX, ref itemY, g, paintNumbers, ref offsetAdded);
            // Hands are skipped entirely when paintNumbers is false, so HourWheelLen and the other
            // length fields keep their previous values.
            if (paintNumbers) ShowItem(ItemFlag.ClockWheelFlag, centerX, centerY, radius, ref itemX, ref itemY, g, paintNumbers, ref offsetAdded);

            //获取显示文字的大小
            Size textSize = TextRenderer.MeasureText(text, ft,
                new Size(0, 0), TextFormatFlags.NoPadding);
            // Centers the caption horizontally and places its vertical middle at radius/2 above
            // the center, halfway into the upper half. With radius 14 and text height 8 that is
            // centerY-7-4 = centerY-11.
            itemX = centerX - textSize.Width / 2;
            itemY = centerY - radius / 2 - textSize.Height / 2;
            ShowItem(ItemFlag.DisplayTxtFlag, centerX, centerY, radius, ref itemX, ref itemY, g, paintNumbers, ref offsetAdded);

            #region 清确计算日期和星期的位置
            
            //如果日期和星期只显示1个，则在下半圆得中间显示，如果2个都显示，需要计算日期的年月日，和星期的上下2个部分的中线位置

            int numOfDateAndWeek = 0;
            // Counts the visible items to choose between one centered line and two stacked lines
            // in the lower half.
            if (showDate) numOfDateAndWeek++;
            if (showWeek) numOfDateAndWeek++;

            if (numOfDateAndWeek == 1)
            {
                if (showDate)
                {
                    // The measured string uses DateTime.Now, while ShowDate draws the jet-lag
                    // adjusted time. Only the width matters here, which depends on the digits and
                    // the separator glyphs.
                    Size dateSize = TextRenderer.MeasureText(DateTime.Now.ToString("yyyy/MM/dd"), ft,
                                new Size(0, 0), TextFormatFlags.NoPadding);
                    itemX = centerX - dateSize.Width / 2;
                    // A single item is centered at radius/2 below the center, mirroring the
                    // caption above.
                    itemY = centerY + radius / 2 - dateSize.Height / 2;
                    ShowItem(ItemFlag.DateFlag, centerX, centerY, radius, ref itemX, ref itemY, g, paintNumbers, ref offsetAdded);
                }
                else
                {
                    Size weekSize = TextRenderer.MeasureText(week, ft,
                                new Size(0, 0), TextFormatFlags.NoPadding);
                    itemX = centerX - weekSize.Width / 2;
                    itemY = centerY + radius / 2 - weekSize.Height / 2;
                    ShowItem(ItemFlag.WeekFlag, centerX, centerY, radius, ref itemX, ref itemY, g, paintNumbers, ref offsetAdded);
                }
            }
            else if (numOfDateAndWeek == 2)
            {
                int offset = 0;
                Size dateSize = TextRenderer.MeasureText(DateTime.Now.ToString("yyyy/MM/dd"), ft,
                                    new Size(0, 0), TextFormatFlags.NoPadding);
                Size weekSize = TextRenderer.MeasureText(week, ft,
                            new Size(0, 0), TextFormatFlags.NoPadding);
                //日期和星期左上角需要的偏移量
                offset = (radius - dateSize.Height - weekSize.Height) / 3;

                //日期
                itemX = centerX - dateSize.Width / 2;
                // The date's top edge sits one gap below the center. The example above gives
                // centerY+4.
                itemY = centerY + offset;
                ShowItem(ItemFlag.DateFlag, centerX, centerY, radius, ref itemX, ref itemY, g, paintNumbers, ref offsetAdded);
                //星期
                itemX = centerX - weekSize.Width / 2;
                // The weekday starts after the date's height plus another gap. The example gives
                // centerY+4+8+4 = centerY+16.
                itemY = itemY + offset + dateSize.Height;
                ShowItem(ItemFlag.WeekFlag, centerX, centerY, radius, ref itemX, ref itemY, g, paintNumbers, ref offsetAdded);
            }
            # endregion
        }

        private static void ShowItem(ItemFlag itemFlag,
                                    int centerX,
                                    int centerY,
                                    int radius,
                                    ref int itemX,
                                    ref int itemY,
                                    Graphics g,
                                    bool paintNumbers,
                                    ref bool offsetAdded)
        {
            // itemX is passed by ref so the date and weekday drawers can advance it past what they
            // draw. The dial and hands compute positions from the center and radius instead.
            switch (itemFlag)
            {
                case ItemFlag.ClockWheelFlag:
                    ShowWheel(centerX, centerY, radius, g, paintNumbers, ref offsetAdded);
                    break;
                case ItemFlag.DialFlag:
                    ShowDial(centerX, centerY, radius, g, paintNumbers, ref offsetAdded);
                    break;
                case ItemFlag.DateFlag:
                    ShowDate(ref itemX, itemY, g, paintNumbers, ref offsetAdded);
                    break;
                case ItemFlag.WeekFlag:
                    ShowWeek(ref itemX, itemY, g, paintNumbers, ref offsetAdded);
                    break;
                case ItemFlag.DisplayTxtFlag:
                    ShowDisplayTxt(ref itemX, itemY, g);
                    break;
                default :
                    break;
            }
        }

        /// <summary>
        /// A 1x1 bitmap holding one pixel of the given color, used as the smallest mark.
        /// </summary>
        private static Bitmap GetDotBmp(Color clr)
        {
            Bitmap bmp = new Bitmap(1, 1);
            bmp.SetPixel(0, 0, clr);
            return bmp;
        }

        /// <summary>
        /// A width-by-width square filled with the color. Width 1 falls back to the single-pixel
        /// bitmap.
        /// </summary>
        private static Bitmap GetRectBmp(Color clr, int width)
        {
            if (width == 1)
                return GetDotBmp(clr);
            else
            {
                Bitmap bmp = new Bitmap(width, width);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(clr);
                }
                return bmp;
            }
        }

        /// <summary>
        /// Builds small pixel-exact round marks for diameters 1 to 4, on a black background rather
        /// than a transparent one. Any other size returns null.
        /// </summary>
        private static Bitmap GetCircleBmp(Color clr, int size)
        {
            switch (size)
            {
                case 1:
                    return GetDotBmp(clr);
                case 2:
                    return GetRectBmp(clr, 2);
                case 3:
                    // Size 3 is a plus shape: the middle row and middle column set, corners left
                    // black.
                    Bitmap bmp = new Bitmap(3, 3);
                    using (Graphics g = Graphics.FromImage(bmp))
                    using (Pen pen = new Pen(clr))
                    {
                        g.Clear(Color.Black);
                        g.DrawLine(pen, new Point(0, 1), new Point(2, 1));
                        g.DrawLine(pen, new Point(1, 0), new Point(1, 2));
                    }
                    return bmp;
                case 4:
                    // Size 4 is a rounded square: the top and bottom rows lose their corners, the
                    // middle two rows are full.
                    Bitmap bmp1 = new Bitmap(4, 4);
                    using (Graphics g = Graphics.FromImage(bmp1))
                    using (Pen pen = new Pen(clr))
                    {
                        g.Clear(Color.Black);
                        g.DrawLine(pen, new Point(1, 0), new Point(2, 0));
                        g.DrawLine(pen, new Point(0, 1), new Point(3, 1));
                        g.DrawLine(pen, new Point(0, 2), new Point(3, 2));
                        g.DrawLine(pen, new Point(1, 3), new Point(2, 3));
                    }
                    return bmp1;
                default :
                    return null;
            }
        }

        private static void ShowDial(int centerX, int centerY, int radius, Graphics g, bool paintNumbers, ref bool offsetAdded)
        {
            float offx;

            int x, y;   //用于点阵居中

            //分针刻度
            if (minutePointSize != 0)
            {
                offx = minutePointSize + offset;

                x = 0;
                y = 0;
                // Walks every 6 degrees, one step per minute, clockwise from twelve o'clock.
                // Multiples of 30 are skipped because hour marks occupy them, which leaves 48
                // minute marks.
                for (int i = 6; i < 360; i += 6)
                {
                    if (i % 30 == 0)
                        continue;
                    // Angle i is measured clockwise from the top: x uses +sin and y uses -cos,
                    // since screen y grows downward. Subtracting half the size centers the mark on
                    // the circle. At i=90 this gives (centerX+radius-size/2, centerY-size/2), the
                    // three o'clock spot.
                    x = (int)(centerX + (Math.Sin(i * Math.PI / 180)) * radius - minutePointSize / 2);
                    y = (int)(centerY - (Math.Cos(i * Math.PI / 180)) * radius - minutePointSize / 2);

                    if (DialPointType.PointDial == minutePointType)
                    {
                        using (Bitmap mark = GetCircleBmp(minutePointColor, minutePointSize))
                            g.DrawImage(mark, x, y);
                    }
                    else if (DialPointType.RectDial == minutePointType)
                        using (Bitmap mark = GetRectBmp(minutePointColor, minutePointSize))
                            g.DrawImage(mark, x, y);
                }
            }

            //每隔369小时点和小时刻度突出点。
            bool sameType = hourPointType == hour369PointType && hourPointColor == hour369PointColor && hourPointSize == hour369PointSize;

            // Indexed by hour minus one. k counts 1 to 12 alongside the angle in the loop below.
            string[] RomanNumber = new string[] { "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X", "XI", "XII" };
            Color ptClr;

            //小时刻度这边附加判断，不显示369的那些点
            if (hourPointSize != 0)
            {
                offx = hourPointSize + offset;

                x = 0;
                y = 0;
                int k = 1;
                // Runs the twelve hour positions from 30 to 360 degrees, with k as the hour number
                // at that angle. At 90, 180, 270 and 360 (k = 3, 6, 9, 12) the position is skipped
                // when the 3-6-9-12 marks have their own style, and is drawn here when both styles
                // match.
                for (int i = 30; i <= 360; i += 30, k++)
                {
                    ptClr = hourPointColor;
                    if (i % 90 == 0)
                    {
                        ptClr = hour369PointColor;
                        if (!sameType)
                            continue;
                    }
                    // The same placement as the minute marks, using the hour mark size for
                    // centering.
                    x = (int)(centerX + (float)(Math.Sin(i * Math.PI / 180) * radius) - hourPointSize / 2);
                    y = (int)(centerY - (float)(Math.Cos(i * Math.PI / 180) * radius) - hourPointSize / 2);

                    if (DialPointType.PointDial == hourPointType)
                    {
                        using (Bitmap mark = GetCircleBmp(hourPointColor, hourPointSize))
                            g.DrawImage(mark, x, y);
                    }
                    else if (DialPointType.RectDial == hourPointType)
                        using (Bitmap mark = GetRectBmp(hourPointColor, hourPointSize))
                            g.DrawImage(mark, x, y);
                    else if (DialPointType.NumberDial == hourPointType)
                    {
                        // For numerals, the point is shifted again by half the text's measured
                        // size, so the number's center rather than its top-left corner lands on
                        // the circle.
                        x -= TextRenderer.MeasureText(g, k.ToString(), null, new Size(0, 0), TextFormatFlags.NoPadding).Width / 2;
                        y -= TextRenderer.MeasureText(g, k.ToString(), null, new Size(0, 0), TextFormatFlags.NoPadding).Height / 2;
                        TextRenderer.DrawText(g, k.ToString(), null, new Point(x, y), hourPointColor, TextFormatFlags.NoPadding);
                    }
                    else if (DialPointType.RomanDial == hourPointType)
                    {
                        // k is 1-based, so RomanNumber[k-1] is the numeral for the hour at this
                        // angle.
                        x -= TextRenderer.MeasureText(g, RomanNumber[k - 1], null,
                            new Size(0, 0), TextFormatFlags.NoPadding).Width / 2;
                        y -= TextRenderer.MeasureText(g, RomanNumber[k - 1], null,
                            new Size(0, 0), TextFormatFlags.NoPadding).Height / 2;

                        TextRenderer.DrawText(g, RomanNumber[k - 1], null, new Point(x, y), hourPointColor, TextFormatFlags.NoPadding);
                        
                    }
                }
            }

            // Draws only the four quarter-hour positions, which the hour loop left out because
            // their style differs.
            if (sameType == false)
            {
                //每隔369小时点和小时刻度突出点。

                if (hour369PointSize != 0)
                {
                    offx = hour369PointSize + offset;

                    x = 0;
                    y = 0;
                    int k = 2;
                    // i steps 90, 180, 270, 360 while k steps 2, 5, 8, 11. RomanNumber[k] and k+1
                    // therefore give the hours 3, 6, 9 and 12.
                    for (int i = 90; i <= 360; i += 90, k += 3)
                    {
                        x = (int)(centerX + (Math.Sin(i * Math.PI / 180)) * radius - hour369PointSize / 2);
                        y = (int)(centerY - (Math.Cos(i * Math.PI / 180)) * radius - hour369PointSize / 2);

                        if (DialPointType.PointDial == hour369PointType)
                        {
                            using (Bitmap mark = GetCircleBmp(hour369PointColor, hour369PointSize))
                                g.DrawImage(mark, x, y);
                        }
                        else if (DialPointType.RectDial == hour369PointType)
                            using (Bitmap mark = GetRectBmp(hour369PointColor, hour369PointSize))
                                g.DrawImage(mark, x, y);
                        else if (DialPointType.NumberDial == hour369PointType)
                        {
                            x -= TextRenderer.MeasureText(g, k.ToString(), null,
                                new Size(0, 0), TextFormatFlags.NoPadding).Width / 2;
                            y -= TextRenderer.MeasureText(g, k.ToString(), null,
                                new Size(0, 0), TextFormatFlags.NoPadding).Height / 2;

                            // Draws k+1 (3, 6, 9, 12), positioned from the size measured for k.
                            TextRenderer.DrawText(g, (k + 1).ToString(), null, new Point(x, y), hour369PointColor, TextFormatFlags.NoPadding);
                        }
                        else if (DialPointType.RomanDial == hour369PointType)
                        {
                            x -= TextRenderer.MeasureText(g, RomanNumber[k], null,
                                new Size(0, 0), TextFormatFlags.NoPadding).Width / 2;
                            y -= TextRenderer.MeasureText(g, RomanNumber[k], null,
                                new Size(0, 0), TextFormatFlags.NoPadding).Height / 2;

                            TextRenderer.DrawText(g, RomanNumber[k], null, new Point(x, y), hour369PointColor, TextFormatFlags.NoPadding);
                        }
                    }
                }
            }
        }

        private static readonly int offset = 0;     //表盘要点偏移

        private static void ShowWheel(int centerX, int centerY, int radius, Graphics g, bool paintNumbers, ref bool offsetAdded)
        {
            PointF startPt = new PointF();
            PointF endPt = new PointF();

            // Hands are fixed fractions of the radius. Radius 20 gives hour 10, minute 12 and
            // second 16.
            int hourWheelLen = (int)(radius * 0.5);
            int minuteWheelLen = (int)(radius * 0.6);
            int secondWheelLen = (int)(radius * 0.8);
            // This local offset hides the static field and sets how far each hand extends behind
            // the center. Hour length 10 gives a tail of 10/10+1 = 2 pixels.
            int offset = hourWheelLen / 10 + 1;
            HourWheelLen = hourWheelLen;
            MinuteWheelLen = minuteWheelLen;
            SecondWheelLen = secondWheelLen;

            // The displayed time comes from BITools.GetDatetime with the stored jet lag type and
            // value, not from DateTime.Now directly.
            DateTime dt = BITools.GetDatetime(jetLagType, jetLagValue);
            //时针
            float hourAngle = ((dt.Hour % 12) + dt.Minute / 60f + dt.Second / 3600f) / 12f * 360;
            //角度值转换为弧度
            hourAngle = (float)(hourAngle * Math.PI / 180);
            // The start point lies on the opposite side of the center from the tip, so each hand
            // is one line through the center. The tip uses the same +sin/-cos clockwise-from-top
            // convention as the dial marks.
            startPt.X = (float)(centerX - (Math.Sin(hourAngle)) * offset);
            startPt.Y = (float)(centerY + (Math.Cos(hourAngle)) * offset);

            endPt.X = (float)(centerX + (Math.Sin(hourAngle)) * hourWheelLen);
            endPt.Y = (float)(centerY - (Math.Cos(hourAngle)) * hourWheelLen);

            using (Pen pen = new Pen(hourWheelColor, hourWheelWidth))
                g.DrawLine(pen, startPt, endPt);

            //分针
            float minuteAngle = (dt.Minute + dt.Second / 60f) / 60f * 360;
            minuteAngle = (float)(minuteAngle * Math.PI / 180);
            startPt.X = (float)(centerX - (Math.Sin(minuteAngle)) * offset);
            startPt.Y = (float)(centerY + (Math.Cos(minuteAngle)) * offset);

            endPt.X = (float)(centerX + (Math.Sin(minuteAngle)) * minuteWheelLen);
            endPt.Y = (float)(centerY - (Math.Cos(minuteAngle)) * minuteWheelLen);

            using (Pen pen = new Pen(minuteWheelColor, minuteWheelWidth))
                g.DrawLine(pen, startPt, endPt);

            //秒针
            float secondsAngle = dt.Second / 60f * 360;
            secondsAngle = (float)(secondsAngle * Math.PI / 180);
            startPt.X = (float)(centerX - (Math.Sin(secondsAngle)) * offset);
            startPt.Y = (float)(centerY + (Math.Cos(secondsAngle)) * offset);

            endPt.X = (float)(centerX + (Math.Sin(secondsAngle)) * secondWheelLen);
            endPt.Y = (float)(centerY - (Math.Cos(secondsAngle)) * secondWheelLen);

            using (Pen pen = new Pen(secondWheelColor, secondWheelWidth))
                g.DrawLine(pen, startPt, endPt);
        }

        /// <summary>
        /// 显示日期，完成后日期，星期的左上角位置需要向后偏移，用来显示后续内容
        /// </summary>
        private static void ShowDate(ref int x, int y, Graphics g, bool paintNumbers, ref bool offsetAdded)
        {
            TextFormatFlags flags = TextFormatFlags.NoPadding;

            // All three date fields share one baseline. YearPt is the starting x, and the month
            // and day positions are recorded after measuring the text before them.
            WatchPlayDataHelper.DayPt.Y = WatchPlayDataHelper.MonthPt.Y = WatchPlayDataHelper.YearPt.Y = y;
            WatchPlayDataHelper.YearPt.X = x;
            DateTime dt = BITools.GetDatetime(jetLagType, jetLagValue);
            // The substrings assume a ten-character result: a four-digit year at 0, a separator at
            // 4, the month at 5, a separator at 7, and the day at 8.
            string date = dt.ToString("yyyy/MM/dd");
            // When paintNumbers is false the digits are still measured, so the recorded positions
            // and widths match a painted frame.
            if (paintNumbers)
            {
                TextRenderer.DrawText(g, date.Substring(0, 4), ft, new Point(x, y), Color.Red, flags);
            }
            Size textSize = TextRenderer.MeasureText(g, date.Substring(0, 4), ft, new Size(0, 0), flags);
            x += textSize.Width;

            // The separator is drawn whether or not paintNumbers is set.
            TextRenderer.DrawText(g, date.Substring(4, 1), ft, new Point(x, y), Color.Red, flags);
            x += TextRenderer.MeasureText(g, date.Substring(4, 1), ft, new Size(0, 0), flags).Width;
            // MonthPt.X is the x after the year and the first separator. For example, with the
            // year starting at 10, a 24-pixel year and a 4-pixel separator, it is 38.
            WatchPlayDataHelper.MonthPt.X = x;

            if (paintNumbers)
            {
                TextRenderer.DrawText(g, date.Substring(5, 2), ft, new Point(x, y), Color.Red, flags);
            }
            textSize = TextRenderer.MeasureText(g, date.Substring(5, 2), ft, new Size(0, 0), flags);
            x += textSize.Width;

            TextRenderer.DrawText(g, date.Substring(7, 1), ft, new Point(x, y), Color.Red, flags);
            x += TextRenderer.MeasureText(g, date.Substring(7, 1), ft, new Size(0, 0), flags).Width;
            // DayPt.X is taken after the month digits and the second separator, the same way.
            WatchPlayDataHelper.DayPt.X = x;

            if (paintNumbers)
            {
                TextRenderer.DrawText(g, date.Substring(8, 2), ft, new Point(x, y), Color.Red, flags);
            }
            textSize = TextRenderer.MeasureText(g, date.Substring(8, 2), ft, new Size(0, 0), flags);
            // x ends past the day digits. ShowItem's ref parameter carries that value back to the
            // caller.
            x += textSize.Width;
        }

        /// <summary>
        /// 显示星期
        /// </summary>
        private static void ShowWeek(ref int x, int y, Graphics g, bool paintNumbers, ref bool offsetAdded)
        {
            TextFormatFlags flags = TextFormatFlags.NoPadding;

            // WeekPt marks where the weekday value starts, after the optional weekHead prefix.
            WatchPlayDataHelper.WeekPt.Y = y;
            // The prefix is always drawn when present. Only the weekday value below is hidden when
            // paintNumbers is false.
            if (!string.IsNullOrEmpty(weekHead))
            {
                TextRenderer.DrawText(g, weekHead, ft, new Point(x, y), Color.Red, flags);
                x += TextRenderer.MeasureText(g, weekHead, ft, new Size(0, 0), flags).Width;
            }

            WatchPlayDataHelper.WeekPt.X = x;
            if (paintNumbers)
            {
                TextRenderer.DrawText(g, week, ft, new Point(x, y), Color.Red, flags);
            }
            // x advances by the weekday's width even when the weekday was not drawn.
            x += TextRenderer.MeasureText(g, week, ft, new Size(0, 0), flags).Width;
        }

        private static void ShowDisplayTxt(ref int x, int y, Graphics g)
        {
            // The caption is drawn in red, with default format flags, at the position PaintHelper
            // computed.
            TextRenderer.DrawText(g, text, ft, new Point(x, y), Color.Red, TextFormatFlags.Default);
        }

        /// <summary>
        /// Selects which branch ShowItem runs.
        /// </summary>
        private enum ItemFlag
        {
            DialFlag = 0,
            ClockWheelFlag = 1,
            DisplayTxtFlag = 2,
            DateFlag = 3,
            WeekFlag = 4
        }
    }
}
