/*
 * What a show holds of each of its items (border, text, clock, ...): the item's place on the screen,
 * its number in the show, and the block of card bytes it turns into.
 */
using System.Drawing;
using LEDTypes;

namespace LEDPlayData
{
    public interface ILedPartitionPlayData
    {
        int X { get; set; }
        int Y { get; set; }
        int Width { get; set; }
        int Height { get; set; }

        /// <summary>
        /// The item's number in the show; LedProgramPlayData numbers its items before it writes
        /// them.
        /// </summary>
        int Number { get; set; }

        /// <summary>
        /// The item's block of card bytes (layout in LedPlayDataLayout).
        /// </summary>
        byte[] GenerateData(ScreenBasicConfiguration screen, DisplayConfiguration display,
                            int rThreshold, int gThreshold, int bThreshold);

        /// <summary>
        /// Draws the item's picture at its place on a picture of the whole show.
        /// </summary>
        void PaintOnBackGround(int width, int height, ref Bitmap background);

        /// <summary>
        /// Works out how many bytes the item's pictures take on a screen of the given colours.
        /// </summary>
        void CalcDataSize(LEDCommon.ScreenColorType clrType);

        JmEndFlag GetJmEndFlag();
    }
}
