/*
 * One frame of a text, animation or background item: its pictures and how they play. The areas
 * assign every field of an unassigned local, so it holds these fields and no others.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LEDCommon;

namespace LEDPlayData
{
    [Serializable]
    public struct Frame
    {
        public byte effect;
        public byte speed;
        /// <summary>
        /// Stay of a text page in seconds, of an animation cell in tenths of a second.
        /// </summary>
        public byte stayTime;
        public byte exitType;
        public byte playTimes;
        public byte exitSpeed;
        /// <summary>
        /// The stay in tenths of a second as the card reads it (two bytes, least significant
        /// first); CalcStayTime2 fills it.
        /// </summary>
        public byte[] stayTime2;
        public byte[] reserved;
        public IEnumerable<Bitmap> bmps;

        /// <summary>
        /// Fills stayTime2 from the stay time: a text page stays stayTime seconds; an animation
        /// cell stays stayTime tenths, or, with no stay time, speed + 1 tenths.
        /// </summary>
        public void CalcStayTime2(bool isAnimation, int speed, int stayTime)
        {
            int tenths;
            if (isAnimation)
                tenths = stayTime > 0 ? stayTime : speed + 1;
            else
                tenths = stayTime * 10;
            stayTime2 = BITools.IntToBytes(tenths, 2, DataType.Double);
        }
    }
}
