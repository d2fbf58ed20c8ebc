/*
 * Bitmap extensions for the text pieces: widening a piece with empty columns and finding the
 * bounds of its lit content.
 */
using System.Drawing;

namespace LEDLib
{
    public static class BitmapExt
    {
        /// <summary>
        /// A new bitmap len columns wider, the added columns filled with color on the pos side;
        /// with disposeSource the source is disposed.
        /// </summary>
        public static Bitmap AddSpace(this Bitmap bmp, int len, Color color, SpacePos pos, bool disposeSource)
        {
            Bitmap result = new Bitmap(bmp.Width + len, bmp.Height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(color);
                g.DrawImage(bmp, new Rectangle(pos == SpacePos.Left ? len : 0, 0, bmp.Width, bmp.Height),
                    new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
            }
            if (disposeSource)
                bmp.Dispose();
            return result;
        }

        /// <summary>
        /// The smallest rectangle holding every pixel that is not black; empty when all are black.
        /// </summary>
        public static Rectangle GetContentRect(this Bitmap bmp)
        {
            int left = bmp.Width, top = bmp.Height, right = -1, bottom = -1;
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    if (!IsBlack(bmp.GetPixel(x, y)))
                    {
                        if (x < left) left = x;
                        if (x > right) right = x;
                        if (y < top) top = y;
                        if (y > bottom) bottom = y;
                    }
                }
            }
            return right < 0 ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        /// <summary>
        /// Unlit: black or fully transparent.
        /// </summary>
        public static bool IsBlack(Color c)
        {
            return c.A == 0 || (c.R == 0 && c.G == 0 && c.B == 0);
        }
    }
}
