/*
 * Play data of a clock area: the dial's marks, hands, caption, date and weekday settings and the
 * time difference. GenerateData draws the dial without its changing parts as the background and
 * writes where the card puts the date and week, the hands, and the glyphs it draws them with.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LEDCommon;
using LEDTypes;

namespace LEDPlayData
{
    [Serializable]
    public class WatchPlayData : PartitionPlayData
    {
        public byte JetLag { get; set; }
        public Color HourWheelColor { get; set; } = Color.Red;
        public Color MinuteWheelColor { get; set; } = Color.Red;
        public Color SecondWheelColor { get; set; } = Color.Red;
        public Color HourPointColor { get; set; } = Color.Red;
        public Color MinutePointColor { get; set; } = Color.Red;
        public Color Hour369PointColor { get; set; } = Color.Red;
        public int HourPointSize { get; set; } = 3;
        public int MinutePointSize { get; set; } = 1;
        public int Hour369PointSize { get; set; } = 3;
        public int HourWheelWidth { get; set; } = 1;
        public int MinuteWheelWidth { get; set; } = 1;
        public int SecondWheelWidth { get; set; } = 1;
        public Font LibFont { get; set; } = Control.DefaultFont;
        public string Text { get; set; } = string.Empty;
        public string WeekHead { get; set; }
        public string Week { get; set; } = string.Empty;
        public DialPointType HourPointType { get; set; }
        public DialPointType MinutePointType { get; set; }
        public DialPointType Hour369PointType { get; set; }
        public bool ShowWeek { get; set; }
        public bool ShowDate { get; set; }
        public DateFormat DateFormat2 { get; set; }
        public WeekFormat WeekFormat2 { get; set; }

        public WatchPlayData()
            : base(64, 64)
        {
        }

        protected override byte Flag
        {
            get { return LedPlayDataContants.WatchFlag; }
        }

        /// <summary>
        /// The dial as WatchPlayDataHelper draws it at the area's place; with paintNumbers it
        /// also sets the date and week points and the hand lengths.
        /// </summary>
        private Bitmap GetDial(bool paintNumbers)
        {
            JetLag type;
            int minutes;
            BITools.FromJetLag(JetLag, out type, out minutes);
            return WatchPlayDataHelper.GetDialBmp(new Rectangle(X, Y, Width, Height), paintNumbers, Text, LibFont,
                ShowDate, ShowWeek, WeekHead, Week, MinutePointSize, MinutePointType, MinutePointColor,
                Hour369PointType, Hour369PointColor, Hour369PointSize, HourPointColor, HourPointSize, HourPointType,
                HourWheelColor, HourWheelWidth, MinuteWheelColor, MinuteWheelWidth, SecondWheelColor, SecondWheelWidth,
                type, minutes);
        }

        /// <summary>
        /// The glyphs the card draws the date and week with: the ten digits, then the week names.
        /// </summary>
        private List<string> GetLib()
        {
            List<string> lib = Enumerable.Range(0, 10).Select(i => i.ToString()).ToList();
            if (WeekFormat2 != null && WeekFormat2.WeekLib != null)
                lib.AddRange(WeekFormat2.WeekLib);
            return lib;
        }

        protected override void WriteBody(Stream ms, ScreenBasicConfiguration screen, DisplayConfiguration display,
                                          int rThreshold, int gThreshold, int bThreshold)
        {
            Point[] points;
            int[] lengths;
            // The points and lengths are read before the background call, which leaves them as
            // they are only while nothing else draws a dial.
            using (GetDial(true))
            {
                points = new[] { WatchPlayDataHelper.YearPt, WatchPlayDataHelper.MonthPt, WatchPlayDataHelper.DayPt, WatchPlayDataHelper.WeekPt };
                lengths = new[] { WatchPlayDataHelper.HourWheelLen, WatchPlayDataHelper.MinuteWheelLen, WatchPlayDataHelper.SecondWheelLen };
            }
            ms.WriteByte(JetLag);
            byte dateColour = LEDTools.Tools.GetColorCode(Color.Red);
            for (int i = 0; i < points.Length; i++)
            {
                bool shown = i < 3 ? ShowDate : ShowWeek;
                ms.WriteByte((byte)(shown ? 0 : 1));
                LedPlayDataLayout.WriteInt(ms, points[i].X, PartitionPublicInfo.LenOfXY);
                LedPlayDataLayout.WriteInt(ms, points[i].Y, PartitionPublicInfo.LenOfXY);
                ms.WriteByte(dateColour);
            }
            int[] widths = { HourWheelWidth, MinuteWheelWidth, SecondWheelWidth };
            Color[] colours = { HourWheelColor, MinuteWheelColor, SecondWheelColor };
            for (int i = 0; i < 3; i++)
            {
                ms.WriteByte((byte)widths[i]);
                ms.WriteByte(LEDTools.Tools.GetColorCode(colours[i]));
                ms.WriteByte((byte)lengths[i]);
            }
            using (Bitmap dial = GetDial(false))
                LedPlayDataLayout.WriteGlyphs(ms, dial, GetLib(), LibFont, Color.Red,
                    screen, display, rThreshold, gThreshold, bThreshold);
        }

        protected override IEnumerable<Bitmap> GetPictures()
        {
            yield return GetDial(false);
        }
    }
}
