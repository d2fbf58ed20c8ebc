/*
 * Lays a row of images end to end with a fixed gap between them, as one long strip, and cuts that
 * strip into pages exactly as wide as the display. The constructor counts the pages once.
 * GetFrameEx and GetFrame then walk the same image sequence again to paint the requested page, so
 * the sequence must yield the same images in the same order on every pass. Each call returns a new
 * display-sized bitmap, or null when there are no pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using LEDCommon;

namespace LEDEntity
{
    public class RtfSingleLinePagesMgr
    {
        IEnumerable<Bitmap> bmps;

        int count;
        int space;
        Size displaySize;
        public RtfSingleLinePagesMgr(IEnumerable<Bitmap> bmps, int space, Size displaySize)
        {
            this.bmps = bmps;
            this.space = space;
            this.displaySize = displaySize;
            CalcPageCount();
        }

        void CalcPageCount()
        {
            int width = 0;
            foreach (var bmp in bmps)
            {
                width += bmp.Width + space;
            }
            width -= space;

            // This is ceiling division by the display width, which must be positive. For example,
            // widths 40 and 30 with space 4 give 74 columns, and (74 + 63) / 64 gives 2 pages on a
            // 64-wide display. An empty sequence gives a width of -space, which yields 0 pages
            // while space is below the display width.
            count = (width + displaySize.Width - 1) / displaySize.Width;
        }

        public int GetFrameCount()
        {
            return count;
        }

        public Bitmap GetFrameEx(int index)
        {
            if (count == 0)
                return null;
            if (index >= count || index < 0)
                throw new ArgumentOutOfRangeException();

            Bitmap bmp = new Bitmap(displaySize.Width, displaySize.Height);

            int pageLeft = index * displaySize.Width;
            int pageRight = (index + 1) * displaySize.Width;
            int x = 0, maxX=0;
            using (Graphics g = Graphics.FromImage(bmp))
            {
                foreach (var item in bmps)
                {
                    maxX = x + item.Width;
                    // Any image that overlaps the page, even partly, is drawn at x - pageLeft,
                    // and the bitmap bounds clip the rest. For example, on page 1 of a 64-wide
                    // display, an image 30 wide at x 44 is drawn at -20 and shows its last 10
                    // columns.
                    bool between = maxX > pageLeft && x < pageRight;
                    if (between)
                    {
                        g.DrawImage(item, new Point(x - pageLeft, 0));
                    }
                    x += item.Width + space;
                }
            }

            return bmp;
        }

        public Bitmap GetFrame(int index)
        {
            if (count == 0)
                return null;
            if (index >= count || index < 0)
                throw new ArgumentOutOfRangeException();

            Bitmap bmp = new Bitmap(displaySize.Width, displaySize.Height);

            int pageLeft = index * displaySize.Width;
            int x = 0;
            Rectangle src = Rectangle.Empty;
            Rectangle dest = Rectangle.Empty;
            src.Height = dest.Height = displaySize.Height;

            int prevRemainWidth=0;
            int remainWidth = displaySize.Width;

            using (Graphics g = Graphics.FromImage(bmp))
            {
                foreach (var item in bmps)
                {

                    if (x > pageLeft)
                    {
                        // The image starts inside the page: drawn from its first column at
                        // x - pageLeft, up to the page's right edge.
                        src.X = 0;
                        dest.X = x - pageLeft;
                        remainWidth = displaySize.Width - dest.X;
                        src.Width = Math.Min(item.Width, remainWidth);
                        dest.Width = src.Width;
                        g.DrawImage(item, dest, src, GraphicsUnit.Pixel);
                        if (item.Width + space >= remainWidth)
                        {
                            break;
                        }
                        x += item.Width + space;
                    }
                    else if (x + item.Width + space > pageLeft)
                    {
                        // The image straddles the page start, so only its part right of pageLeft
                        // is copied. For example, x 44, width 30 and page start 64 give
                        // prevRemainWidth 10 and src.X 20, so columns 20 to 29 land at the page's
                        // left edge.
                        if (x + item.Width > pageLeft)
                        {
                            prevRemainWidth = x + item.Width - pageLeft;
                            src.X = item.Width - prevRemainWidth;
                            src.Width = Math.Min(prevRemainWidth, remainWidth);
                            dest.Width = src.Width;
                            g.DrawImage(item, dest, src, GraphicsUnit.Pixel);

                            if (prevRemainWidth + space > remainWidth)
                            {
                                break;
                            }
                            remainWidth -= prevRemainWidth + space;
                            x += item.Width + space;
                        }
                        else
                        {
                            // Only the gap after this image reaches into the page, so dest.X
                            // becomes the column where the next image begins. For example, x 30,
                            // width 30, space 8 and start 64 give dest.X 4, leaving 60 columns.
                            if (space - (pageLeft-x-item.Width) > remainWidth)
                            {
                                break;
                            }
                            dest.X = x + item.Width + space - pageLeft;
                            remainWidth -= dest.X;
                            x += item.Width + space;
                        }

                    }
                    else
                    {
                        x += item.Width + space;
                    }
                }
            }
            return bmp;
        }
    }
}
