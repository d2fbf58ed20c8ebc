/*
 * When a screen's card changes its brightness by itself: with Bright_Control above zero, four
 * stages, each setting its grade (a brightness level) from its time of day on.
 */
using System;

namespace LEDTypes
{
    [Serializable]
    public class PeriodBrightness
    {
        public int Bright_Control { get; set; }
        public DateTime No1_time { get; set; } = DateTime.Today;
        public DateTime No2_time { get; set; } = DateTime.Today;
        public DateTime No3_time { get; set; } = DateTime.Today;
        public DateTime No4_time { get; set; } = DateTime.Today;
        public int No1_grade { get; set; }
        public int No2_grade { get; set; }
        public int No3_grade { get; set; }
        public int No4_grade { get; set; }
    }
}
