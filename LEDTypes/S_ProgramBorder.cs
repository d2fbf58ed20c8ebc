/*
 * The program border as the card's old border command carries it: four pictures, one per edge.
 */
using System;
using System.Drawing;

namespace LEDTypes
{
    [Serializable]
    public struct S_ProgramBorder
    {
        public int flag;
        public int width;
        public int height;
        public int count;
        public int effect;
        public int speed;
        public int step;
        public Bitmap[] bmps;
    }
}
