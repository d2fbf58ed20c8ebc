/*
 * Turns pictures into the card's bit planes: GetGrayLevelBits gives the gray bits a screen shows,
 * ImageToData packs a picture's pixels for one of them, one plane per colour of the screen. Also
 * measures the cell a glyph library needs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using LEDCommon;
using LEDTypes;

namespace LEDPlayData
{
    public static class LedPlayDataHelper
    {
        /// <summary>
        /// The channel bit of each gray plane, most significant first: a screen of 1 level (on or
        /// off) gives { 0 } (pixels pass by threshold), 4 levels { 0x80, 0x40 }, 8 levels
        /// { 0x80, 0x40, 0x20 }, and so on up to 256 levels.
        /// </summary>
        public static byte[] GetGrayLevelBits(int screenGray)
        {
            int bits = 0;
            while (bits < 8 && (1 << bits) < screenGray)
                bits++;
            if (bits == 0)
                return new byte[] { 0 };
            byte[] masks = new byte[bits];
            for (int i = 0; i < bits; i++)
                masks[i] = (byte)(0x80 >> i);
            return masks;
        }

        /// <summary>
        /// Packs a picture's pixels 8 to a byte, row by row from firstRow, one plane per colour of
        /// the screen in the module's colour order. With grayBit 0 a pixel is lit when its channel
        /// exceeds the threshold, else when the channel has grayBit set; a negative data polarity
        /// inverts the pixels. With alignRows each row starts a new byte (the row padded with
        /// zeros), else the rows run on in one bit stream. lsbFirst puts the leftmost pixel in the
        /// lowest bit instead of the highest.
        /// </summary>
        public static byte[] ImageToData(Bitmap bmp, bool alignRows, byte grayBit, ScreenColorType screenColor,
                                         DataPolar datapolar, ColorSequence colorsequence,
                                         int rThreshold, int gThreshold, int bThreshold,
                                         bool lsbFirst, int firstRow)
        {
            int w = bmp.Width, h = Math.Max(0, bmp.Height - firstRow);
            int[] pixels = new int[bmp.Width * bmp.Height];
            using (Bitmap argb = bmp.Clone(new Rectangle(0, 0, bmp.Width, bmp.Height), PixelFormat.Format32bppArgb))
            {
                BitmapData bd = argb.LockBits(new Rectangle(0, 0, w, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                for (int row = 0; row < bmp.Height; row++)
                    Marshal.Copy(bd.Scan0 + row * bd.Stride, pixels, row * w, w);
                argb.UnlockBits(bd);
            }
            int rowBits = alignRows ? (w + 7) / 8 * 8 : w;
            int planeBytes = (rowBits * h + 7) / 8;
            string order = colorsequence.ToString();
            string colours = "RGB".Substring(0, (int)screenColor);
            byte[] data = new byte[planeBytes * colours.Length];
            int plane = 0;
            foreach (char c in order)
            {
                if (colours.IndexOf(c) < 0)
                    continue;
                int shift = c == 'R' ? 16 : c == 'G' ? 8 : 0;
                int threshold = c == 'R' ? rThreshold : c == 'G' ? gThreshold : bThreshold;
                for (int y = 0; y < h; y++)
                {
                    for (int x = 0; x < w; x++)
                    {
                        int channel = (pixels[(y + firstRow) * w + x] >> shift) & 0xFF;
                        bool on = grayBit == 0 ? channel > threshold : (channel & grayBit) != 0;
                        if (datapolar == DataPolar.DataNegative)
                            on = !on;
                        if (!on)
                            continue;
                        int bit = y * rowBits + x;
                        int mask = lsbFirst ? 1 << (bit % 8) : 0x80 >> (bit % 8);
                        data[plane * planeBytes + bit / 8] |= (byte)mask;
                    }
                }
                plane++;
            }
            return data;
        }

        /// <summary>
        /// The cell that holds every entry of a glyph library in a font: the widest width and the
        /// tallest height.
        /// </summary>
        public static Size GetLibSize(IEnumerable<string> lib, Font ft)
        {
            Size size = new Size(0, 0);
            foreach (string s in lib)
            {
                Size one = LEDTools.Tools.MeasureText(s, ft);
                size.Width = Math.Max(size.Width, one.Width);
                size.Height = Math.Max(size.Height, one.Height);
            }
            return size;
        }
    }
}
