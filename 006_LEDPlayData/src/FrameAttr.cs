/*
 * How one page of an item plays: its effect, speed, stay time and exit. Copied by value, so an
 * edited copy must be written back.
 */
using System;

namespace LEDPlayData
{
    [Serializable]
    public struct FrameAttr
    {
        public byte effect;
        public byte speed;
        public byte stayTime;
        public byte exitType;
        public byte reserved;
    }
}
