/*
 * What the play data of the areas share: the head (number, place, size), the block it starts
 * (LedPlayDataLayout), painting the item's picture on the show and counting its picture bytes.
 * Each item adds its flag, its own fields and its pictures.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using LEDCommon;
using LEDTypes;

namespace LEDPlayData
{
    [Serializable]
    public abstract class PartitionPlayData : ILedPartitionPlayData
    {
        protected PartitionPublicInfo info;

        protected PartitionPlayData(int width, int height)
        {
            info.reserved = new byte[5];
            info.width = width;
            info.height = height;
        }

        public int X { get { return info.x; } set { info.x = value; } }
        public int Y { get { return info.y; } set { info.y = value; } }
        public int Width { get { return info.width; } set { info.width = value; } }
        public int Height { get { return info.height; } set { info.height = value; } }
        public int Number { get { return info.number; } set { info.number = (byte)value; } }

        /// <summary>
        /// Bytes the item's pictures take per gray bit, as CalcDataSize last worked out.
        /// </summary>
        public int DataSize { get; private set; }

        protected abstract byte Flag { get; }

        /// <summary>
        /// The item's fields and pictures after the head.
        /// </summary>
        protected abstract void WriteBody(Stream ms, ScreenBasicConfiguration screen, DisplayConfiguration display,
                                          int rThreshold, int gThreshold, int bThreshold);

        /// <summary>
        /// The item's pictures, the one shown first leading.
        /// </summary>
        protected abstract IEnumerable<Bitmap> GetPictures();

        public byte[] GenerateData(ScreenBasicConfiguration screen, DisplayConfiguration display,
                                   int rThreshold, int gThreshold, int bThreshold)
        {
            MemoryStream ms = new MemoryStream();
            LedPlayDataLayout.WriteHead(ms, Flag, info);
            WriteBody(ms, screen, display, rThreshold, gThreshold, bThreshold);
            return ms.ToArray();
        }

        public void PaintOnBackGround(int width, int height, ref Bitmap background)
        {
            if (background == null)
                background = new Bitmap(width, height);
            Bitmap picture = GetPictures().FirstOrDefault();
            if (picture != null)
            {
                using (Graphics g = Graphics.FromImage(background))
                    g.DrawImage(picture, X, Y, picture.Width, picture.Height);
            }
        }

        public void CalcDataSize(ScreenColorType clrType)
        {
            DataSize = GetPictures().Sum(b => (b.Width + 7) / 8 * b.Height * (int)clrType);
        }

        public virtual JmEndFlag GetJmEndFlag()
        {
            return JmEndFlag.DateTime;
        }
    }
}
