/*
 * When a screen's card turns the display on and off by itself: with Show_Control above zero, four
 * stages, each from its open time to its close time (only the time of day counts).
 */
using System;

namespace LEDTypes
{
    [Serializable]
    public class PeriodOnOff
    {
        public int Show_Control { get; set; }
        public DateTime No1_open { get; set; } = DateTime.Today;
        public DateTime No1_close { get; set; } = DateTime.Today;
        public DateTime No2_open { get; set; } = DateTime.Today;
        public DateTime No2_close { get; set; } = DateTime.Today;
        public DateTime No3_open { get; set; } = DateTime.Today;
        public DateTime No3_close { get; set; } = DateTime.Today;
        public DateTime No4_open { get; set; } = DateTime.Today;
        public DateTime No4_close { get; set; } = DateTime.Today;
    }
}
