/*
 * How one page of an item plays: its effect, speed, stay time and exit. Copied by value, so an
 * edited copy must be written back.
 */
using System;

namespace LEDPlayData
{
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public struct FrameAttr
    {
        public byte effect;
        public byte speed;
        public byte stayTime;
        public byte exitType;
        public byte reserved;

        /// <summary>
        /// The fields as properties, for the property panel.
        /// </summary>
        public LEDCommon.Effect Effect
        {
            get { return (LEDCommon.Effect)effect; }
            set { effect = (byte)value; }
        }

        public byte Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        public byte StayTime
        {
            get { return stayTime; }
            set { stayTime = value; }
        }

        public byte ExitType
        {
            get { return exitType; }
            set { exitType = value; }
        }
    }
}
