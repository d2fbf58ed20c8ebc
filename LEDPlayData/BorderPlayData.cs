/*
 * Holds a program border's placement and cell settings, and serializes them with the border bitmap
 * into the controller's binary data block. Properties read and write straight through the
 * BorderAttr field. Setting TopBmp also derives the cell size and fixes the cell count at 1.
 * GenerateData writes a fixed header and attribute bytes, then, for each gray level the screen
 * supports, the bitmap's data in four rotations: 0, 90, 180 and 270 degrees.
 */
using System;
using System.IO;
using System.Drawing;
using LEDCommon;
using LEDTypes;

namespace LEDPlayData
{
    [Serializable]
    public class BorderPlayData : ILedPartitionPlayData
    {
        /// <summary>
        /// The only state: placement in attr.info, cell settings, and the border bitmap. Every
        /// property below is a direct view of one member.
        /// </summary>
        BorderAttr attr;

        #region ILedPartitionPlayData Members

        public int X
        {
            get
            {
                return attr.info.x;
            }
            set
            {
                attr.info.x = value;
            }
        }

        public int Y
        {
            get
            {
                return attr.info.y;
            }
            set
            {
                attr.info.y = value;
            }
        }

        public int Width
        {
            get
            {
                return attr.info.width;
            }
            set
            {
                attr.info.width = value;
            }
        }

        public int Height
        {
            get
            {
                return attr.info.height;
            }
            set
            {
                attr.info.height = value;
            }
        }

        public int CellWidth
        {
            get
            {
                return attr.cellWidth;
            }
            set
            {
                attr.cellWidth = value;
            }
        }

        public int CellHeight
        {
            get
            {
                return attr.cellHeight;
            }
            set
            {
                attr.cellHeight = value;
            }
        }

        public int CellCount
        {
            get
            {
                return attr.cellCount;
            }
            set
            {
                attr.cellCount = value;
            }
        }

        public int Period
        {
            get
            {
                return attr.period;
            }
            set
            {
                attr.period = value;
            }
        }

        public int Effect
        {
            get
            {
                return attr.effect;
            }
            set
            {
                attr.effect = value;
            }
        }

        public int Speed
        {
            get
            {
                return attr.speed;
            }
            set
            {
                attr.speed = value;
            }
        }

        public int Step
        {
            get
            {
                return attr.step;
            }
            set
            {
                attr.step = value;
            }
        }

        public Bitmap TopBmp
        {
            get
            {
                return attr.topBmp;
            }
            set
            {
                attr.topBmp = value;
                // The cell width is rounded up to a multiple of 8, so a 13-pixel-wide bitmap gives
                // (13+7)/8*8 = 16, and a width of 16 stays 16. The cell height is the bitmap's own
                // height.
                if (TopBmp != null)
                {
                    //CellSize设置为8的倍数，非8倍数，LED内部会按8对齐去处理
                    CellWidth = (attr.topBmp.Width + 7) / 8 * 8;
                    CellHeight = attr.topBmp.Height;
                }
                // CellCount becomes 1 on every assignment, even when null is assigned.
                CellCount = 1;          //入库方便，数据库中所有的BorderPlaydata的CellCount均为1
            }
        }

        public BorderPlayData()
        {
            // The five reserved bytes start as zeros and are written unchanged after the width and
            // height in GenerateData. The default size is 64x32.
            attr.info.reserved = new byte[5];
            attr.info.width = 64;
            attr.info.height = 32;
        }

        public byte[] GenerateData(ScreenBasicConfiguration screen,
                                    DisplayConfiguration display,
                                    int rThreshold, int gThreshold, int bThreshold)
        {
            MemoryStream ms = new MemoryStream();
            // Layout: header, border flag, partition number, x and y (LenOfXY bytes each), width
            // and height (LenOfWH bytes each), reserved bytes, then the seven cell settings below.
            ms.Write(LedPlayDataContants.Header, 0, LedPlayDataContants.Header.Length);
            ms.WriteByte(LedPlayDataContants.ProgramBorderFlag);
            ms.WriteByte(attr.info.number);
            byte[] x = BITools.IntToBytes(attr.info.x, PartitionPublicInfo.LenOfXY, DataType.Double);
            byte[] y = BITools.IntToBytes(attr.info.y, PartitionPublicInfo.LenOfXY, DataType.Double);
            byte[] width = BITools.IntToBytes(attr.info.width, PartitionPublicInfo.LenOfWH, DataType.Double);
            byte[] height = BITools.IntToBytes(attr.info.height, PartitionPublicInfo.LenOfWH, DataType.Double);
            ms.Write(x, 0, x.Length);
            ms.Write(y, 0, y.Length);
            ms.Write(width, 0, width.Length);
            ms.Write(height, 0, height.Length);
            ms.Write(attr.info.reserved, 0, attr.info.reserved.Length);
            // Each setting is written as a single byte through an unchecked cast, which keeps only
            // the low 8 bits, so 300 is written as 44.
            ms.WriteByte((byte)CellWidth);
            ms.WriteByte((byte)CellHeight);
            ms.WriteByte((byte)CellCount);
            ms.WriteByte((byte)Period);
            ms.WriteByte((byte)Effect);
            ms.WriteByte((byte)Speed);
            ms.WriteByte((byte)Step);
            //cell属性写完毕,使用兼容CellCount=0的处理方式，取代原有的CellCount个数据
            Bitmap rotated90 = TopBmp.Clone() as Bitmap;
            Bitmap rotated180 = TopBmp.Clone() as Bitmap;
            Bitmap rotated270 = TopBmp.Clone() as Bitmap;
            if (rotated90 != null && rotated180 != null && rotated270 != null)
            {
                rotated90.RotateFlip(RotateFlipType.Rotate90FlipNone);
                rotated180.RotateFlip(RotateFlipType.Rotate180FlipNone);
                rotated270.RotateFlip(RotateFlipType.Rotate270FlipNone);

                // The bitmap data is repeated once per gray level the screen's gray setting
                // yields, as given by LedPlayDataHelper.GetGrayLevelBits.
                byte[] gray = LedPlayDataHelper.GetGrayLevelBits(screen.ScreenGray);
                for (int i = 0; i < gray.Length; i++)
                {
                    byte gl = gray[i];
                    //每一级灰度都需要输出
                    byte[] topData = LedPlayDataHelper.ImageToData(TopBmp,
                                        true, gl, screen.ScreenColor, 
                                        display.datapolar, display.colorsequence,
                                        rThreshold, gThreshold, bThreshold,
                                        false, 0);
                    byte[] data90 = LedPlayDataHelper.ImageToData(rotated90,
                                        true, gl, screen.ScreenColor,
                                        display.datapolar, display.colorsequence,
                                        rThreshold, gThreshold, bThreshold,
                                        false, 0);
                    byte[] data180 = LedPlayDataHelper.ImageToData(rotated180,
                                        true, gl, screen.ScreenColor,
                                        display.datapolar, display.colorsequence,
                                        rThreshold, gThreshold, bThreshold,
                                        false, 0);
                    byte[] data270 = LedPlayDataHelper.ImageToData(rotated270,
                                        true, gl, screen.ScreenColor,
                                        display.datapolar, display.colorsequence,
                                        rThreshold, gThreshold, bThreshold,
                                        false, 0);

                    // Within each gray level the order is fixed: unrotated, 90, 180, 270. The
                    // receiver depends on this order to tell the four rotations apart.
                    ms.Write(topData, 0, topData.Length);
                    ms.Write(data90, 0, data90.Length);
                    ms.Write(data180, 0, data180.Length);
                    ms.Write(data270, 0, data270.Length);
                }
                rotated90.Dispose();
                rotated180.Dispose();
                rotated270.Dispose();
            }
            else
            {
                throw new InvalidDataException("Clone Border bmp error");
            }
            
            //输出节目数据
            ms.Seek(0, SeekOrigin.Begin);
            byte[] data = new byte[ms.Length];
            ms.Read(data, 0, (int)ms.Length);
            return data;
        }
        public void PaintOnBackGround(int width, int height, ref Bitmap background)
        {
            
        }

        public void CalcDataSize(ScreenColorType clrType)
        {

        }

        #endregion

        #region ILedPartitionPlayData Members
        /// <summary>
        /// Stored as a byte, so values above 255 keep only their low 8 bits. GenerateData writes it
        /// right after the border flag.
        /// </summary>
        public int Number
        {
            get
            {
                return attr.info.number;
            }
            set
            {
                attr.info.number = (byte)value;
            }
        }
        #endregion
        /// <summary>
        /// Always reports JmEndFlag.DateTime for borders.
        /// </summary>
        public JmEndFlag GetJmEndFlag()
        {
            return JmEndFlag.DateTime;
        }
    }
}
