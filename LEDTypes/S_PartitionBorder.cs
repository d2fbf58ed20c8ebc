/*
 * An area's border as the card's old border command carries it.
 */
using System;

namespace LEDTypes
{
    [Serializable]
    public struct S_PartitionBorder
    {
        public int flag;
        public int x;
        public int y;
        public int width;
        public int height;
        public int picItemWidth;
        public int picItemHeight;
        public int picItemCount;
        public int effect;
        public int speed;
    }
}
