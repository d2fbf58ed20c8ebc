/*
 * Play data of a text or animation area: its place, background colour, picture offset and stretch,
 * and its frames. GenerateData writes the head and then every frame with its pictures.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using LEDTypes;

namespace LEDPlayData
{
    /// <summary>
    /// A text, animation or background area's play data; the base class writes the head, and
    /// WriteBody writes everything after it, with Flag choosing the head's flag byte.
    /// </summary>
    [Serializable]
    public class ImageTextPlayData : PartitionPlayData
    {
        /// <summary>
        /// Held by reference: an area that refills its own list is played as refilled.
        /// </summary>
        private List<Frame> frames = new List<Frame>();

        public Color BgColor { get; set; } = Color.Black;
        public int BmpYOffset { get; set; }
        public int BmpHeightStretch { get; set; }

        public ImageTextPlayData()
            : base(64, 16)
        {
        }

        public void SetX(int x) { X = x; }
        public void SetY(int y) { Y = y; }
        public void SetWidth(int width) { Width = width; }
        public void SetHeight(int height) { Height = height; }

        public void SetFrameList(List<Frame> frameList)
        {
            // A null list becomes an empty one, so WriteBody writes a frame count of 0 and
            // GetPictures yields nothing.
            frames = frameList ?? new List<Frame>();
        }

        protected override byte Flag
        {
            get { return LedPlayDataContants.ImageTextFlag; }
        }

        protected override void WriteBody(Stream ms, ScreenBasicConfiguration screen, DisplayConfiguration display,
                                          int rThreshold, int gThreshold, int bThreshold)
        {
            ms.WriteByte(LEDTools.Tools.GetColorCode(BgColor));
            // The cast through sbyte keeps the low eight bits in two's complement, so an offset of
            // -3 is written as 0xFD.
            ms.WriteByte((byte)(sbyte)BmpYOffset);
            ms.WriteByte((byte)(sbyte)BmpHeightStretch);
            // The count takes one byte, so only the low eight bits of frames.Count are written.
            ms.WriteByte((byte)frames.Count);
            foreach (Frame f in frames)
            {
                ms.WriteByte(f.effect);
                ms.WriteByte(f.speed);
                ms.WriteByte(f.stayTime);
                ms.WriteByte(f.exitType);
                ms.WriteByte(f.playTimes);
                ms.WriteByte(f.exitSpeed);
                // stayTime2 must already hold at least two bytes, which Frame.CalcStayTime2 fills,
                // because a null array throws here.
                ms.Write(f.stayTime2, 0, 2);
                // A frame without reserved bytes gets two zeros in their place.
                ms.Write(f.reserved ?? new byte[2], 0, 2);
                // The pictures are enumerated once into a list, so the count written always
                // matches the pictures written after it.
                List<Bitmap> bmps = f.bmps == null ? new List<Bitmap>() : f.bmps.ToList();
                LedPlayDataLayout.WriteInt(ms, bmps.Count, 2);
                foreach (Bitmap bmp in bmps)
                    LedPlayDataLayout.WritePicture(ms, bmp, screen, display, rThreshold, gThreshold, bThreshold);
            }
        }

        protected override IEnumerable<Bitmap> GetPictures()
        {
            // Frames without pictures are skipped; the rest give their pictures in frame order.
            return frames.Where(f => f.bmps != null).SelectMany(f => f.bmps);
        }

        public override JmEndFlag GetJmEndFlag()
        {
            // The area ends once it has played its frames, not by the clock.
            return JmEndFlag.PlayOver;
        }
    }
}
