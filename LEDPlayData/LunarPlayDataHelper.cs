/*
 * Draws a lunar calendar area into a new bitmap the size of a rectangle: the year in stems and
 * branches, the lunar month and day and the solar term, those shown laid out on one row (Line1,
 * equal gaps), two rows (Line2: year and date above the term when all three are shown, else one
 * item a row, centred) or three rows (Line3: one item a row, placed by the alignment). Records
 * the top-left of each shown item in the rectangle's space (hidden ones get Point.Empty). The
 * points are static, so drawing and reading them happen under SyncLock.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LEDCommon;

namespace LEDPlayData
{
    public static class LunarPlayDataHelper
    {
        public static Point TgPoint;
        public static Point NlPoint;
        public static Point JqPoint;

        private static object SyncLock = new object();

        public static Bitmap GetLunarBmp(Rectangle rect, LineMode lineMode, AlignMode align,
                                         string year, string monthDay, string solarTerm, Font ft,
                                         bool showTg, bool showNl, bool showJq,
                                         Color tgColor, Color nlColor, Color jqColor)
        {
            lock (SyncLock)
            {
                string[] texts = { year ?? "", monthDay ?? "", solarTerm ?? "" };
                Color[] colours = { tgColor, nlColor, jqColor };
                List<int> shown = new[] { showTg, showNl, showJq }.Select((s, i) => s ? i : -1).Where(i => i >= 0).ToList();
                List<List<int>> rows = new List<List<int>>();
                if (lineMode == LineMode.Line1)
                    rows.Add(shown);
                else if (lineMode == LineMode.Line2 && shown.Count == 3)
                    rows.AddRange(new[] { new List<int> { 0, 1 }, new List<int> { 2 } });
                else
                    rows.AddRange(shown.Select(i => new List<int> { i }));

                Point[] pts = new Point[3];
                Bitmap bmp = new Bitmap(rect.Width, rect.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    Size[] sizes = texts.Select(t => TextRenderer.MeasureText(g, t, ft, new Size(0, 0), TextFormatFlags.NoPadding)).ToArray();
                    int h = sizes.Max(s => s.Height);
                    int gapY = (rect.Height - h * rows.Count) / (rows.Count + 1);
                    int y = gapY;
                    foreach (List<int> row in rows)
                    {
                        int gapX = (rect.Width - row.Sum(i => sizes[i].Width)) / (row.Count + 1);
                        int x = gapX;
                        if (lineMode == LineMode.Line3 && align == AlignMode.Left)
                            x = 0;
                        else if (lineMode == LineMode.Line3 && align == AlignMode.Right)
                            x = gapX * 2;
                        foreach (int i in row)
                        {
                            pts[i] = new Point(x + rect.X, y + rect.Y);
                            TextRenderer.DrawText(g, texts[i], ft, new Point(x, y), colours[i], TextFormatFlags.NoPadding);
                            x += sizes[i].Width + gapX;
                        }
                        y += h + gapY;
                    }
                }
                TgPoint = pts[0];
                NlPoint = pts[1];
                JqPoint = pts[2];
                return bmp;
            }
        }
    }
}
