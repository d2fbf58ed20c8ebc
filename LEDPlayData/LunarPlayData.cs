/*
 * Play data of a lunar calendar area: the year in stems and branches (Tg), the lunar month and day
 * (Nl) and the next solar term (Jq), each shown or not in its colour, on one to three rows.
 * GenerateData writes for each where the card puts it and its text as a picture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LEDCommon;
using LEDTypes;

namespace LEDPlayData
{
    /// <summary>
    /// The lunar area's body holds three fixed entries in the order year, month and day, and solar
    /// term; an entry is written even when it is hidden.
    /// </summary>
    [Serializable]
    public class LunarPlayData : PartitionPlayData
    {
        public AlignMode Align { get; set; } = AlignMode.HCenter;
        public LineMode LineMode { get; set; }
        public Font LibFont { get; set; } = Control.DefaultFont;
        public bool ShowTg { get; set; }
        public bool ShowNl { get; set; }
        public bool ShowJq { get; set; } = true;
        public Color TgColor { get; set; } = Color.Red;
        public Color NlColor { get; set; } = Color.Red;
        public Color JqColor { get; set; } = Color.Red;
        public string Tg { get; set; } = string.Empty;
        public string Nl { get; set; } = string.Empty;
        public string Jq { get; set; } = string.Empty;

        public LunarPlayData()
            : base(64, 16)
        {
        }

        protected override byte Flag
        {
            get { return LedPlayDataContants.LunarFlag; }
        }

        private Bitmap GetLunar()
        {
            // Drawing the area also sets LunarPlayDataHelper's static TgPoint, NlPoint and
            // JqPoint, which WriteBody reads right after this call.
            return LunarPlayDataHelper.GetLunarBmp(new Rectangle(X, Y, Width, Height), LineMode, Align, Tg, Nl, Jq,
                LibFont, ShowTg, ShowNl, ShowJq, TgColor, NlColor, JqColor);
        }

        protected override void WriteBody(Stream ms, ScreenBasicConfiguration screen, DisplayConfiguration display,
                                          int rThreshold, int gThreshold, int bThreshold)
        {
            // The drawn bitmap itself is not written; the call is made only to set the points, and
            // the bitmap is disposed when the block ends.
            using (GetLunar())
            {
                // Hidden entries get Point.Empty from the helper, so each one is still written
                // with x and y of 0.
                Point[] points = { LunarPlayDataHelper.TgPoint, LunarPlayDataHelper.NlPoint, LunarPlayDataHelper.JqPoint };
                bool[] shown = { ShowTg, ShowNl, ShowJq };
                Color[] colours = { TgColor, NlColor, JqColor };
                string[] texts = { Tg, Nl, Jq };
                for (int i = 0; i < 3; i++)
                {
                    // The flag is the inverse of Show: 0 means shown and 1 means hidden.
                    ms.WriteByte((byte)(shown[i] ? 0 : 1));
                    // The points include the area's own place, so text drawn at x 4 in an area at
                    // X 10 is written as x 14.
                    LedPlayDataLayout.WriteInt(ms, points[i].X, PartitionPublicInfo.LenOfXY);
                    LedPlayDataLayout.WriteInt(ms, points[i].Y, PartitionPublicInfo.LenOfXY);
                    ms.WriteByte(LEDTools.Tools.GetColorCode(colours[i]));
                    // Each text is measured in LibFont, and a null text is measured as empty.
                    Size size = LEDTools.Tools.MeasureText(texts[i] ?? string.Empty, LibFont);
                    // An empty text measures 0 by 0, and a Bitmap cannot have a zero size, so each
                    // side is at least 1 pixel.
                    using (Bitmap bmp = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height)))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                            TextRenderer.DrawText(g, texts[i], LibFont, new Point(0, 0), colours[i], TextFormatFlags.NoPadding);
                        // Each text picture is written with its width and height, then its planes
                        // for each gray bit of the screen.
                        LedPlayDataLayout.WritePicture(ms, bmp, screen, display, rThreshold, gThreshold, bThreshold);
                    }
                }
            }
        }

        protected override IEnumerable<Bitmap> GetPictures()
        {
            // The preview uses the same drawing, and that drawing also refreshes the helper's
            // static points.
            yield return GetLunar();
        }
    }
}
