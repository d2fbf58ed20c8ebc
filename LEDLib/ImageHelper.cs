/*
 * Bitmap helpers for area pictures: a new black bitmap, the gray-level filter that shows what a
 * screen can light, and setting a picture on a background colour.
 */
using System.Drawing;

namespace LEDLib
{
    public static class ImageHelper
    {
        /// <summary>
        /// A new bitmap of the given size, filled with black.
        /// </summary>
        public static Bitmap NewBmp(int w, int h)
        {
            Bitmap bmp = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
            }
            return bmp;
        }

        /// <summary>
        /// In place: on a screen of one gray level a channel is lit fully when above filterLevel,
        /// else dark; with more levels each channel keeps only the top bits the levels give (4
        /// levels: 2 bits).
        /// </summary>
        public static void ColorFilter(Bitmap bmp, int grayLevel, int filterLevel)
        {
            int bits = 0;
            while (bits < 8 && (1 << bits) < grayLevel)
                bits++;
            int mask = (0xFF00 >> bits) & 0xFF;
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    Color c = bmp.GetPixel(x, y);
                    bmp.SetPixel(x, y, bits == 0
                        ? Color.FromArgb(c.A, c.R > filterLevel ? 255 : 0, c.G > filterLevel ? 255 : 0, c.B > filterLevel ? 255 : 0)
                        : Color.FromArgb(c.A, c.R & mask, c.G & mask, c.B & mask));
                }
            }
        }

        /// <summary>
        /// A new bitmap of the picture's size filled with the colour, the picture drawn over it;
        /// with blackIsTransparent its black pixels let the colour show.
        /// </summary>
        public static Bitmap AppendBackground(Bitmap bmp, Color color, bool blackIsTransparent)
        {
            Bitmap result = new Bitmap(bmp.Width, bmp.Height);
            using (Graphics g = Graphics.FromImage(result))
            using (Bitmap top = new Bitmap(bmp))
            {
                g.Clear(color);
                if (blackIsTransparent)
                    top.MakeTransparent(Color.Black);
                g.DrawImage(top, 0, 0, bmp.Width, bmp.Height);
            }
            return result;
        }
    }
}
