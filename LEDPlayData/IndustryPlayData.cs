/*
 * Play data of a sensor reading area (temperature, humidity): label, unit, digits, colours and the
 * alarm value. GenerateData draws the label and unit as the background and writes which sensor
 * the card reads, where and how it draws the number, and the glyphs it draws it with.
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
    public class IndustryPlayData : PartitionPlayData
    {
        /// <summary>
        /// The glyphs of a reading when the area names no word library.
        /// </summary>
        private const string NumberLib = "0123456789.-";

        public Font Ft { get; set; } = Control.DefaultFont;
        public string Text { get; set; } = string.Empty;
        public string WordLib { get; set; }
        public string DefaultWordLib { get; set; }
        public string Unit { get; set; } = string.Empty;
        public Color NormalColor { get; set; } = Color.Red;
        /// <summary>
        /// The colour of a reading above Alarm.
        /// </summary>
        public Color WarningColor { get; set; } = Color.Red;
        public int Alarm { get; set; } = 100;
        public int IntBit { get; set; } = 2;
        public int FloatBit { get; set; } = 2;
        public int SensorNumber { get; set; } = 1;
        public LineMode LineMode { get; set; }
        public AlignMode AlignMode { get; set; } = AlignMode.Center;

        public IndustryPlayData()
            : base(64, 16)
        {
        }

        protected override byte Flag
        {
            get { return LedPlayDataContants.HumitureFlag; }
        }

        private Bitmap GetReading(bool paintNumbers)
        {
            return IndustryPlayDataHelper.GetIndustryBmp(new Rectangle(X, Y, Width, Height), paintNumbers, Text, Ft,
                IntBit, FloatBit, LineMode, AlignMode, Unit, NormalColor);
        }

        protected override void WriteBody(Stream ms, ScreenBasicConfiguration screen, DisplayConfiguration display,
                                          int rThreshold, int gThreshold, int bThreshold)
        {
            string lib = !string.IsNullOrEmpty(WordLib) ? WordLib
                       : !string.IsNullOrEmpty(DefaultWordLib) ? DefaultWordLib : NumberLib;
            using (Bitmap background = GetReading(false))
            {
                Point pt = IndustryPlayDataHelper.Pt;
                ms.WriteByte((byte)SensorNumber);
                ms.WriteByte((byte)IntBit);
                ms.WriteByte((byte)FloatBit);
                ms.WriteByte(0);
                LedPlayDataLayout.WriteInt(ms, Alarm, 2);
                ms.WriteByte(LEDTools.Tools.GetColorCode(NormalColor));
                ms.WriteByte(LEDTools.Tools.GetColorCode(WarningColor));
                LedPlayDataLayout.WriteInt(ms, pt.X, PartitionPublicInfo.LenOfXY);
                LedPlayDataLayout.WriteInt(ms, pt.Y, PartitionPublicInfo.LenOfXY);
                LedPlayDataLayout.WriteGlyphs(ms, background, lib.Select(c => c.ToString()).ToList(), Ft, NormalColor,
                    screen, display, rThreshold, gThreshold, bThreshold);
            }
        }

        protected override IEnumerable<Bitmap> GetPictures()
        {
            yield return GetReading(true);
        }
    }
}
