/*
 * Frames of an animated GIF and the ways a background lays them over the display: tiled with
 * spacings, stretched to the display, and recoloured. Every result is a set of new bitmaps.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace LEDLib
{
    public static class GifHelper
    {
        /// <summary>
        /// Every frame of the file, in play order (one frame for a still picture).
        /// </summary>
        public static Bitmap[] GetGifFrames(string path)
        {
            using (Image img = Image.FromFile(path))
            {
                FrameDimension time = new FrameDimension(img.FrameDimensionsList[0]);
                Bitmap[] frames = new Bitmap[img.GetFrameCount(time)];
                for (int i = 0; i < frames.Length; i++)
                {
                    img.SelectActiveFrame(time, i);
                    frames[i] = new Bitmap(img);
                }
                return frames;
            }
        }

        /// <summary>
        /// Each frame repeated over a black bitmap of the given size, spaceH and spaceV pixels
        /// apart, as many whole copies as fit (at least one); the block of copies sits left, centred
        /// or right and top, centred or bottom as the flags say.
        /// </summary>
        public static Bitmap[] GetTiledGif(Size size, Bitmap[] frames, int spaceH, int spaceV, TextFormatFlags flag)
        {
            Bitmap[] result = new Bitmap[frames.Length];
            for (int i = 0; i < frames.Length; i++)
            {
                Bitmap cell = frames[i];
                int cols = System.Math.Max(1, (size.Width + spaceH) / (cell.Width + spaceH));
                int rows = System.Math.Max(1, (size.Height + spaceV) / (cell.Height + spaceV));
                int x0 = Offset(size.Width - (cols * (cell.Width + spaceH) - spaceH),
                    (flag & TextFormatFlags.HorizontalCenter) != 0, (flag & TextFormatFlags.Right) != 0);
                int y0 = Offset(size.Height - (rows * (cell.Height + spaceV) - spaceV),
                    (flag & TextFormatFlags.VerticalCenter) != 0, (flag & TextFormatFlags.Bottom) != 0);
                result[i] = ImageHelper.NewBmp(size.Width, size.Height);
                using (Graphics g = Graphics.FromImage(result[i]))
                {
                    for (int r = 0; r < rows; r++)
                        for (int c = 0; c < cols; c++)
                            g.DrawImage(cell, x0 + c * (cell.Width + spaceH), y0 + r * (cell.Height + spaceV), cell.Width, cell.Height);
                }
            }
            return result;
        }

        private static int Offset(int free, bool center, bool far)
        {
            return center ? free / 2 : far ? free : 0;
        }

        /// <summary>
        /// Each frame stretched to the given size.
        /// </summary>
        public static Bitmap[] GetDestSizeGif(Bitmap[] frames, Size size)
        {
            Bitmap[] result = new Bitmap[frames.Length];
            for (int i = 0; i < frames.Length; i++)
            {
                result[i] = ImageHelper.NewBmp(size.Width, size.Height);
                using (Graphics g = Graphics.FromImage(result[i]))
                {
                    g.DrawImage(frames[i], new Rectangle(Point.Empty, size));
                }
            }
            return result;
        }

        /// <summary>
        /// Copies of the frames whose lit (non-black) pixels take the colours in turn, frame i the
        /// colour i modulo their count; with no colours the copies keep theirs.
        /// </summary>
        public static Bitmap[] GetColoredGif(Bitmap[] frames, Color[] colors)
        {
            Bitmap[] result = new Bitmap[frames.Length];
            for (int i = 0; i < frames.Length; i++)
            {
                result[i] = new Bitmap(frames[i]);
                if (colors == null || colors.Length == 0)
                    continue;
                Color color = colors[i % colors.Length];
                for (int y = 0; y < result[i].Height; y++)
                {
                    for (int x = 0; x < result[i].Width; x++)
                    {
                        Color c = result[i].GetPixel(x, y);
                        if (c.A != 0 && (c.R | c.G | c.B) != 0)
                            result[i].SetPixel(x, y, color);
                    }
                }
            }
            return result;
        }
    }
}
