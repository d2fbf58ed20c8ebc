/*
 * Drawn cell backgrounds: a row of cells (lines, points or rectangles) across the display in the
 * given colours, moving one cell to the right each frame.
 */
using System.Drawing;

namespace LEDLib
{
    public static class ImageCellAnimationHelper
    {
        /// <summary>
        /// cellCount cells share the width (at least one pixel each), cell i coloured colors[i
        /// modulo their count]; frame f shifts the colours f cells to the right, so cellCount
        /// frames make one pass.
        /// </summary>
        public static Bitmap[] CreateBgAnimation(ImageCellType type, int cellCount, Color[] colors, ImageCellEffect effect, Size size)
        {
            int count = System.Math.Max(1, cellCount);
            Size cellSize = new Size(System.Math.Max(1, size.Width / count), size.Height);
            Bitmap[] frames = new Bitmap[count];
            for (int f = 0; f < count; f++)
            {
                frames[f] = ImageHelper.NewBmp(size.Width, size.Height);
                using (Graphics g = Graphics.FromImage(frames[f]))
                {
                    for (int i = 0; i < count; i++)
                    {
                        Color color = colors[((i - f) % colors.Length + colors.Length) % colors.Length];
                        using (Bitmap cell = CreateCell(type, cellSize, color))
                        {
                            g.DrawImage(cell, i * cellSize.Width, 0, cellSize.Width, cellSize.Height);
                        }
                    }
                }
            }
            return frames;
        }

        /// <summary>
        /// A black cell of the given size holding a filled rectangle of the colour, space pixels
        /// smaller in each direction and centred.
        /// </summary>
        public static Bitmap CreateRectangleCell(Size size, int space, Color color)
        {
            Bitmap bmp = ImageHelper.NewBmp(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, space / 2, space / 2, size.Width - space, size.Height - space);
            }
            return bmp;
        }

        private static Bitmap CreateCell(ImageCellType type, Size size, Color color)
        {
            if (type == ImageCellType.Rectangle)
                return CreateRectangleCell(size, 2, color);
            Bitmap bmp = ImageHelper.NewBmp(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush brush = new SolidBrush(color))
            {
                if (type == ImageCellType.HLine)
                    g.FillRectangle(brush, 0, size.Height / 2, size.Width, 1);
                else
                    g.FillRectangle(brush, size.Width / 2, size.Height / 2, 1, 1);
            }
            return bmp;
        }
    }
}
