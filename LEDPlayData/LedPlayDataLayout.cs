/*
 * The card's play data layout, written once here; the play-data classes write it and the card
 * stand-in reads it. Numbers are least significant byte first (DataType.Double) unless said; a
 * "picture" is  width:2 height:2  then, for each gray bit of the screen
 * (LedPlayDataHelper.GetGrayLevelBits), ImageToData(bmp, true, grayBit, ...) : rows padded to
 * 8 pixels, one plane per colour of the screen in the module's colour order.
 *
 * Show (LedProgramPlayData), flag ProgramFlag 0x00:
 *   BB CC DD | 00 | playMode:1 (bit0 by date, bit1 by time, bit2 by weekday)
 *   | startDate: year:2 month:1 day:1 | endDate: year:2 month:1 day:1
 *   | startTime: hour:1 minute:1 second:1 | endTime: hour:1 minute:1 second:1
 *   | disabledWeek:1 (bit0 Monday .. bit6 Sunday set = not played) | playCount:2 (0 = endless)
 *   | itemCount:1 | for each item: length:4, item block (items numbered 1.. in the show's order)
 *
 * Every item block starts with the head (18 bytes):
 *   BB CC DD | flag:1 | number:1 | x:2 y:2 width:2 height:2 | reserved:5 (zeros)
 * and goes on by its flag:
 *   01 program border (BorderPlayData), 0B area border (PartitionBorderPlayData):
 *      cellWidth:1 cellHeight:1 cellCount:1 period:1 effect:1 speed:1 step:1, then for each gray
 *      bit the strip's planes turned 0, 90, 180 and 270 degrees (no width/height before them)
 *   02 text and animation (ImageTextPlayData), 0C background (BackgroundPlayData):
 *      bgColor:1 (colour code: bit0 R, bit1 G, bit2 B) yOffset:1 (signed) heightStretch:1 (signed)
 *      | frameCount:1 | each frame: effect:1 speed:1 stayTime:1 exitType:1 playTimes:1
 *        exitSpeed:1 stayTime2:2 reserved:2 pictureCount:2 picture...
 *   06 clock (WatchPlayData): jetLag:1 (bit7 behind, bits0-6 quarter hours)
 *      | year, month, day, week: hidden:1 (0 shown, 1 hidden) x:2 y:2 colour:1 (screen position)
 *      | hour, minute, second hand: width:1 colour:1 length:1
 *      | cellWidth:1 cellHeight:1 | dial picture | glyphCount:1 glyph pictures ("0".."9", then
 *        the week names)
 *   07 lunar calendar (LunarPlayData): year (stems and branches), month and day, solar term:
 *      hidden:1 x:2 y:2 colour:1 text picture
 *   0A sensor reading (IndustryPlayData): sensor:1 intDigits:1 decimalDigits:1 hidden:1 alarm:2
 *      (signed) normalColour:1 alarmColour:1 numberX:2 numberY:2 | cellWidth:1 cellHeight:1
 *      | background picture (label and unit) | glyphCount:1 glyph pictures (the word library)
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LEDCommon;
using LEDTypes;

namespace LEDPlayData
{
    public static class LedPlayDataLayout
    {
        /// <summary>
        /// The head every item block starts with.
        /// </summary>
        public static void WriteHead(Stream ms, byte flag, PartitionPublicInfo info)
        {
            ms.Write(LedPlayDataContants.Header, 0, LedPlayDataContants.Header.Length);
            ms.WriteByte(flag);
            ms.WriteByte(info.number);
            WriteInt(ms, info.x, PartitionPublicInfo.LenOfXY);
            WriteInt(ms, info.y, PartitionPublicInfo.LenOfXY);
            WriteInt(ms, info.width, PartitionPublicInfo.LenOfWH);
            WriteInt(ms, info.height, PartitionPublicInfo.LenOfWH);
            byte[] reserved = info.reserved ?? new byte[5];
            ms.Write(reserved, 0, reserved.Length);
        }

        public static void WriteInt(Stream ms, int value, int len)
        {
            ms.Write(BITools.IntToBytes(value, len, DataType.Double), 0, len);
        }

        /// <summary>
        /// A picture: its size, then its planes for each gray bit of the screen.
        /// </summary>
        public static void WritePicture(Stream ms, Bitmap bmp, ScreenBasicConfiguration screen, DisplayConfiguration display,
                                        int rThreshold, int gThreshold, int bThreshold)
        {
            WriteInt(ms, bmp.Width, 2);
            WriteInt(ms, bmp.Height, 2);
            foreach (byte gl in LedPlayDataHelper.GetGrayLevelBits(screen.ScreenGray))
            {
                byte[] data = LedPlayDataHelper.ImageToData(bmp, true, gl, screen.ScreenColor,
                    display.datapolar, display.colorsequence, rThreshold, gThreshold, bThreshold, false, 0);
                ms.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// The cell of a glyph library, the background the card draws the glyphs on, and each
        /// glyph drawn in the cell.
        /// </summary>
        public static void WriteGlyphs(Stream ms, Bitmap background, List<string> lib, Font ft, Color colour,
                                       ScreenBasicConfiguration screen, DisplayConfiguration display,
                                       int rThreshold, int gThreshold, int bThreshold)
        {
            Size cell = LedPlayDataHelper.GetLibSize(lib, ft);
            ms.WriteByte((byte)cell.Width);
            ms.WriteByte((byte)cell.Height);
            WritePicture(ms, background, screen, display, rThreshold, gThreshold, bThreshold);
            ms.WriteByte((byte)lib.Count);
            foreach (string glyph in lib)
            {
                using (Bitmap bmp = new Bitmap(Math.Max(1, cell.Width), Math.Max(1, cell.Height)))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                        TextRenderer.DrawText(g, glyph, ft, new Point(0, 0), colour, TextFormatFlags.NoPadding);
                    WritePicture(ms, bmp, screen, display, rThreshold, gThreshold, bThreshold);
                }
            }
        }
    }
}
