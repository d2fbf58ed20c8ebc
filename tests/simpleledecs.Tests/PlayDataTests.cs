/*
 * Builds play data for a one-colour red screen and compares the generated bytes with layouts
 * worked out by hand. A show's output starts with its own 23-byte settings block. Each area block
 * then follows with its length in front as four little-endian bytes, in the order the areas were
 * added. Pixel rows pack eight pixels to a byte, leftmost pixel in the high bit, padded to whole
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LEDCommon;
using LEDPlayData;
using LEDTypes;
using Xunit;

namespace simpleledecs.Tests
{
    public class PlayDataTests
    {
        private static readonly ScreenBasicConfiguration Mono = new ScreenBasicConfiguration { ScreenColor = ScreenColorType.R, ScreenGray = 1 };

        /// <summary>
        /// lit holds triples of x, y and red value; every other pixel keeps the new bitmap's
        /// default.
        /// </summary>
        private static Bitmap Picture(int w, int h, params int[] lit)
        {
            Bitmap bmp = new Bitmap(w, h);
            for (int i = 0; i < lit.Length; i += 3)
                bmp.SetPixel(lit[i], lit[i + 1], Color.FromArgb(lit[i + 2], 0, 0));
            return bmp;
        }

        private static byte[] Slice(byte[] data, int from, int count)
        {
            byte[] part = new byte[count];
            Array.Copy(data, from, part, 0, count);
            return part;
        }

        [Fact]
        public void ShowWithBorderAndTextGivesTheLayoutBytes()
        {
            BorderPlayData border = new BorderPlayData { TopBmp = Picture(8, 1, 0, 0, 255), Effect = 2, Speed = 3 };
            ImageTextPlayData text = new ImageTextPlayData();
            text.SetX(1); text.SetY(2); text.SetWidth(8); text.SetHeight(1);
            Frame frame;
            frame.effect = 9; frame.speed = 1; frame.stayTime = 4; frame.exitType = 1; frame.playTimes = 1; frame.exitSpeed = 1;
            frame.stayTime2 = null; frame.reserved = new byte[2]; frame.bmps = new[] { Picture(8, 1, 7, 0, 255) };
            frame.CalcStayTime2(false, 1, 4);
            text.SetFrameList(new List<Frame> { frame });

            LedProgramPlayData show = new LedProgramPlayData();
            // Four adds give only two area blocks: the null adds none, and the data ends after the
            // text block, so the second border add adds none either.
            show.Add(border); show.Add(null); show.Add(text); show.Add(border);
            byte[] data = show.GenerateData(Mono, new DisplayConfiguration(), 100, 100, 100);

            Assert.Equal(new byte[] { 0xBB, 0xCC, 0xDD, 0x00 }, Slice(data, 0, 4));
            Assert.Equal(2, data[22]);
            // Border: head, cell settings, the strip turned 0/90/180/270 degrees.
            byte[] expectBorder = { 0xBB, 0xCC, 0xDD, 0x01, 1, 0, 0, 0, 0, 64, 0, 32, 0, 0, 0, 0, 0, 0,
                                    8, 1, 1, 0, 2, 3, 0, 0x80, 0x80, 0, 0, 0, 0, 0, 0, 0, 0x01, 0, 0, 0, 0, 0, 0, 0, 0x80 };
            // Byte 22, the last of the show block, holds the area count 2. The border's length is
            // 43, so the text's length sits at 27 + 43 = 70.
            Assert.Equal(new byte[] { 43, 0, 0, 0 }, Slice(data, 23, 4));
            Assert.Equal(expectBorder, Slice(data, 27, 43));
            byte[] expectText = { 0xBB, 0xCC, 0xDD, 0x02, 2, 1, 0, 2, 0, 8, 0, 1, 0, 0, 0, 0, 0, 0,
                                  0, 0, 0, 1, 9, 1, 4, 1, 1, 1, 40, 0, 0, 0, 1, 0, 8, 0, 1, 0, 0x01 };
            Assert.Equal(new byte[] { (byte)expectText.Length, 0, 0, 0 }, Slice(data, 70, 4));
            // After x 1, y 2, width 8 and height 1 as little-endian pairs, the run 9, 1, 4, 1, 1,
            // 1 is the frame's effect, speed, stay time, exit type, play times and exit speed. The
            // final 0x01 is the strip with pixel 7 lit, which is the low bit of an 8-pixel row.
            Assert.Equal(expectText, Slice(data, 74, expectText.Length));
            Assert.Equal(74 + expectText.Length, data.Length);
        }

        [Fact]
        public void ImageToDataPacksOneColourAndGrayPlanes()
        {
            Bitmap bmp = Picture(10, 2, 0, 0, 0xFF, 9, 1, 0x80);
            byte[] mono = LedPlayDataHelper.ImageToData(bmp, true, LedPlayDataHelper.GetGrayLevelBits(1)[0], ScreenColorType.R,
                DataPolar.DataPositive, ColorSequence.RGB, 100, 100, 100, false, 0);
            // Worked: 10 pixels take two bytes per row. Row 0 lights only pixel 0, giving 0x80
            // 0x00. Row 1 lights only pixel 9, which is bit 0x40 of its second byte, giving 0x00
            // 0x40.
            Assert.Equal(new byte[] { 0x80, 0x00, 0x00, 0x40 }, mono);

            byte[] grayBits = LedPlayDataHelper.GetGrayLevelBits(4);
            Assert.Equal(new byte[] { 0x80, 0x40 }, grayBits);
            byte[] low = LedPlayDataHelper.ImageToData(bmp, true, grayBits[1], ScreenColorType.RG,
                DataPolar.DataNegative, ColorSequence.GRB, 100, 100, 100, false, 0);
            // Green plane first (all dark, inverted to lit), then red: only the 0xFF pixel has
            // bit 0x40, and the negative polarity inverts the pixels, not the row padding.
            Assert.Equal(new byte[] { 0xFF, 0xC0, 0xFF, 0xC0, 0x7F, 0xC0, 0xFF, 0xC0 }, low);
        }

        [Fact]
        public void ShowBlockHoldsScheduleAndPlayCount()
        {
            LedProgramPlayData show = new LedProgramPlayData
            {
                StartDate = new DateTime(2024, 3, 9), EndDate = new DateTime(2025, 12, 31),
                StartTime = DateTime.Parse("08:00:00"), EndTime = DateTime.Parse("18:30:15")
            };
            show.SetPlayMode(true, false, true);
            show.SetDisableWeek(true, true, true, true, true, false, false);
            show.SetPlayCount(300);
            byte[] data = show.GenerateData(Mono, new DisplayConfiguration(), 100, 100, 100);
            // Play mode true, false, true gives 0x05, which is bits 0 and 2. The week flags give
            // 0x60, bits 5 and 6, where the two false arguments stand. The count 300 is 0x012C,
            // written low byte first.
            Assert.Equal(new byte[] { 0xBB, 0xCC, 0xDD, 0x00, 0x05, 0xE8, 0x07, 3, 9, 0xE9, 0x07, 12, 31,
                                      8, 0, 0, 18, 30, 15, 0x60, 0x2C, 0x01, 0 }, data);
        }
    }
}
