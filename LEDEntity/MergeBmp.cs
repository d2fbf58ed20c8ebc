/*
 * Builds a picture of a given size on black, optionally framed by four strips cut from one border
 * image and rotated 0, 90, 180 and 270 degrees, with a main picture centred inside. Each Merge
 * call returns a new bitmap.
 */
using System.Drawing;
using LEDCommon;
using LEDTools;

namespace LEDEntity
{
    public class MergeBmp
    {
        int width;
        int height;
        Bitmap borderBmp;
        Bitmap centerBmp;
        public MergeBmp(int width, int height, Bitmap border, Bitmap center)
        {
            this.width = width;
            this.height = height;
            this.borderBmp = border;
            this.centerBmp = center;                      
        }

        public Bitmap Merge()
        {
            Bitmap destBmp = LEDLib.ImageHelper.NewBmp(width, height);
            Graphics g=null;
            using (var gDest = Graphics.FromImage(destBmp))
            {
                gDest.Clear(Color.Black);          
            }

            if (borderBmp == null)
            {
                if (centerBmp == null)
                {
                    return destBmp;
                }

                g = Graphics.FromImage(destBmp);
                // A picture larger than the canvas in either direction is drawn from the top-left
                // corner and cut off at the right and bottom; otherwise it is centred.
                if (centerBmp.Width > width || centerBmp.Height > height)
                {
                    g.DrawImage(centerBmp, 0, 0);
                }
                else
                {
                    g.DrawImage(centerBmp, (width - centerBmp.Width) / 2, (height - centerBmp.Height) / 2);
                }
                g.Dispose();
                return destBmp;
            }
            
            g = Graphics.FromImage(destBmp);
            int borderWidth = 0;

            lock (borderBmp)
            {
                // The border image's height sets the border thickness on all four sides. It is
                // read under a lock on that bitmap instance, so the read waits for any other code
                // holding the same lock.
                borderWidth = borderBmp.Height;
            }
            Rectangle topRect = new Rectangle(0, 0, width, borderWidth);
            Rectangle rightRect = new Rectangle(width - borderWidth, 0, borderWidth, height);
            Rectangle bottomRect = new Rectangle(0, height - borderWidth, width, borderWidth);
            Rectangle leftRect = new Rectangle(0, 0, borderWidth, height);

            Tools.ShowSingleBorder(g, topRect, 0, borderBmp);
            Tools.ShowSingleBorder(g, rightRect, 90, borderBmp);
            Tools.ShowSingleBorder(g, bottomRect, 180, borderBmp);
            Tools.ShowSingleBorder(g, leftRect, 270, borderBmp);

            // For example, a 64×32 canvas with a 2-pixel border leaves 60×28, and a 40×16 picture
            // is drawn at (12, 8). A picture too big for this area is clipped to it, so it cannot
            // paint over the border.
            int contentWidth = width - borderWidth * 2;
            int contentHeight = height - borderWidth * 2;

            if (centerBmp != null)
            {
                if (centerBmp.Width > contentWidth || centerBmp.Height > contentHeight)
                {
                    using (Region clip = new Region(new Rectangle(borderWidth, borderWidth, contentWidth, contentHeight)))
                    {
                        g.Clip = clip;
                        g.DrawImage(centerBmp, borderWidth, borderWidth);
                    }
                }
                else
                {
                    g.DrawImage(centerBmp, borderWidth + (contentWidth - centerBmp.Width) / 2, borderWidth + (contentHeight - centerBmp.Height) / 2);
                }
            }

            g.Dispose();
            return destBmp;
        }
    }
}
