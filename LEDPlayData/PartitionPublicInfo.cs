/*
 * The head every item block shares: the item's number, place and size, and reserved bytes.
 * LenOfXY and LenOfWH are the byte counts of the position and size fields.
 */
using System;

namespace LEDPlayData
{
    [Serializable]
    public struct PartitionPublicInfo
    {
        public const int LenOfXY = 2;
        public const int LenOfWH = 2;

        public byte number;
        public int x;
        public int y;
        public int width;
        public int height;
        public byte[] reserved;
    }
}
