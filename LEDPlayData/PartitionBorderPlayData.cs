/*
 * Play data of an area's border: the program border's settings and block, under the area border
 * flag.
 */
using System;
using LEDTypes;

namespace LEDPlayData
{
    [Serializable]
    public class PartitionBorderPlayData : BorderPlayData, ILedPartitionPlayData
    {
        /// <summary>
        /// The program border's block with the flag byte (after the header) set to the area
        /// border flag.
        /// </summary>
        public new byte[] GenerateData(ScreenBasicConfiguration screen, DisplayConfiguration display,
                                       int rThreshold, int gThreshold, int bThreshold)
        {
            byte[] data = base.GenerateData(screen, display, rThreshold, gThreshold, bThreshold);
            data[LedPlayDataContants.Header.Length] = LedPlayDataContants.PartitionBorderFlag;
            return data;
        }
    }
}
