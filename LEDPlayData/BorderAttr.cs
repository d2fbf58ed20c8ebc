/*
 * A border's settings: its place, the cell of the border strip (size and count), how it moves
 * (period, effect, speed, step) and the strip picture itself.
 */
using System;
using System.Drawing;

namespace LEDPlayData
{
    [Serializable]
    public struct BorderAttr
    {
        public PartitionPublicInfo info;
        public int cellWidth;
        public int cellHeight;
        public int cellCount;
        public int period;
        public int effect;
        public int speed;
        public int step;
        public Bitmap topBmp;
    }
}
