/*
 * Describes a background choice and turns it into an array of frame bitmaps at the display size.
 * BgEffectArgs carries the size, colours, type, spacings and source paths.
 * BgEffectGenerator.GetBitmaps switches on the type and hands the work to the GIF helpers, a modal
 * animation player, a Flash player form or the local drawing routines. The spreading pattern
 * rotates the colour list once per frame and draws mirrored chevron strips outward from the
 * centre. The splitting pattern grows tiled strips outward from the centre and then paints them
 * over in black.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using LEDCommon;
using LEDCommon.Properties;
using LEDLib;
using Resources = LEDCommon.Properties.Resources;
using LEDEffect.Properties;
using System.Windows.Forms;
using System.Linq;
using System.Drawing.Drawing2D;
using LEDTools;

namespace LEDEffect
{
    /// <summary>
    /// 背景参数
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class BgEffectArgs
    {
        #region 字段

        /// <summary>
        /// Every generated frame uses this size. Width and height decide how many cells fit in each
        /// pattern.
        /// </summary>
        private Size size;
        private Color[] colors;
        private BgType type;

        /// <summary>
        /// 为预览和判定
        /// </summary>
        private PreviewType viewType;

        /// <summary>
        /// gif的路径，主要使用在batch时，设置gif为背景，这个参数指定
        /// 路径
        /// </summary>
        string gifPath;

        // gif铺满父窗体的排列方式
        private int spaceH = 0;
        /// <summary>
        /// Both spacings default to 0 and are read only by the tiled Gif type.
        /// </summary>
        private int spaceV = 0;
        /// <summary>
        /// Passed to GifHelper.GetTiledGif together with the two spacings when a GIF is tiled over
        /// the display.
        /// </summary>
        private TextFormatFlags flag;
        ImageCellType cellType;

        /// <summary>
        /// Read only by the LeftRight type, as the cell count given to the image cell animation.
        /// </summary>
        int cellCount;

        /// <summary>
        /// Read by the Picture type, which chooses SWF, GIF or JPG handling from the extension of
        /// this path.
        /// </summary>
        string flashPath;

        /// <summary>
        /// movie指代跑马效果时的数据
        /// </summary>
        [NonSerialized]
        private SwfMovie movie;

        #endregion

        #region 属性

        /// <summary>
        /// 是否有数据，为批处理而设。
        /// 1. 当类型为gif时，如果gif不存在，返回false
        /// </summary>
        public bool DataReady
        {
            get
            {
                // Only BgType.Gif checks a file here. Every other type reports true without
                // looking at any path.
                if (this.BgType==BgType.Gif)
                {
                    return File.Exists(this.GifPath);
                    
                }
                return true;
            }
        }

        /// <summary>
        /// 播放视窗区域大小
        /// </summary>
        public Size DisplaySize
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// 背景颜色
        /// </summary>
        public Color[] Colors
        {
            get { return colors; }
            set { colors = value; }
        }

        /// <summary>
        /// 背景类型
        /// </summary>
        public BgType BgType
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// 当前预览类型
        /// </summary>
        public PreviewType ViewType
        {
            get { return viewType; }
            set { viewType = value; }
        }

        /// <summary>
        /// GIF文件路径
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string GifPath
        {
            get { return gifPath; }
            set { gifPath = value; }
        }

        /// <summary>
        /// Gif位图水平间距
        /// </summary>
        public int SpaceH
        {
            get { return spaceH; }
            set { spaceH = value; }
        }

        /// <summary>
        /// Gif位图垂直平间距
        /// </summary>
        public int SpaceV
        {
            get { return spaceV; }
            set { spaceV = value; }
        }

        public TextFormatFlags Flag
        {
            get { return flag; }
            set { flag = value; }
        }

        /// <summary>
        /// The backing field is NonSerialized, so a deserialized instance has no movie. The
        /// Animation type passes this value to AnimationPlayer.
        /// </summary>
        public SwfMovie Movie
        {
            get { return movie; }
            set { movie = value; }
        }

        /// <summary>
        /// 背景横条、点、线条、矩形格式的效果
        /// </summary>
        public ImageCellType CellType
        {
            get { return cellType; }
            set { cellType = value; }
        }

        /// <summary>
        /// 属性Cell Count
        /// </summary>
        public int CellCount
        {
            get { return cellCount; }
            set { cellCount = value; }
        }

        /// <summary>
        /// 属性Flash Path
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string FlashPath
        {
            get { return flashPath; }
            set { flashPath = value; }
        }

        #endregion
    }

    public static class BgEffectGenerator
    {
        /// <summary>
        /// Chooses the generator by BgType. A type without a case here yields null rather than an
        /// empty array.
        /// </summary>
        public static Bitmap[] GetBitmaps(BgEffectArgs args)
        {
            switch (args.BgType)
            {
                case BgType.FensanFrame:
                    return GetFensanGif(args.DisplaySize, args.Colors);
                case BgType.Gif:
                    {
                        Bitmap[] frames = GifHelper.GetGifFrames(args.GifPath);
                        // Frames are tiled over the whole display with the given spacings and
                        // flags before they are recoloured.
                        Bitmap[] tiledFrames = GifHelper.GetTiledGif(args.DisplaySize, frames, args.SpaceH, args.SpaceV, args.Flag);
                        return GifHelper.GetColoredGif(tiledFrames, args.Colors);
                    }
                case BgType.GifStretch:
                    {
                        Bitmap[] frames = GifHelper.GetGifFrames(args.GifPath);
                        // The stretch variant scales each frame to the display size instead of
                        // tiling it.
                        Bitmap[] sizedFrames = GifHelper.GetDestSizeGif(frames, args.DisplaySize);
                        return GifHelper.GetColoredGif(sizedFrames, args.Colors);
                    }
                case BgType.Animation:
                    {
                        // Blocks on a modal dialog. The frames are read from the player only after
                        // the dialog closes, and the form is disposed on leaving.
                        using (FormAmPlayer player = new FormAmPlayer())
                        {
                            player.Title = Tools.GetMsgFunc("GenerateAnimation");
                            AnimationPlayer animationPlayer = new AnimationPlayer(args.DisplaySize, args.Movie);
                            player.AddPlayer(animationPlayer);
                            player.ShowDialog();
                            return animationPlayer.Bmps;

                        }
                    }
                case BgType.DuikaiFrame:
                    // The cell type picks the splitting style. Horizontal lines use moving
                    // diagonal bars, while rectangles and points use tiled strips.
                    return GetDuikaiGif(args.DisplaySize, args.Colors, args.CellType);
                case BgType.LeftRight:
                    return GetLeftRightGif(args.CellType, args.CellCount, args.Colors, args.DisplaySize);
                case BgType.Picture:
                case BgType.ekSubTitleBg:
                    return GetResourcePictures(args.FlashPath, args.DisplaySize);
                default:
                    return null;
            }


        }

        /// <summary>
        /// Loads a picture source by its extension: SWF through the Flash player form, GIF frame by
        /// frame, and JPG as a single frame. Each frame is fitted to the display by
        /// BmpTools.AutoAdjustBmp. A path with no extension or any other extension, such as .png or
        /// .jpeg, gives an empty array.
        /// </summary>
        private static Bitmap[] GetResourcePictures(string resourcePath, Size displaySize)
        {
            List<Bitmap> bmps = new List<Bitmap>();
            string ext = Path.GetExtension(resourcePath);
            if (!string.IsNullOrEmpty(ext))
            {
                switch (ext.ToUpperInvariant())
                {
                    case ".SWF":
                        // The form renders the clip at the display size, and its captured pictures
                        // are returned before the form is disposed.
                        using(FormFlashPlayer player=new FormFlashPlayer())
                        {
                            player.LoadFlash(displaySize, resourcePath);
                            return player.Pictures;
                        }
                    case ".GIF":
                        Bitmap[] gifbitmaps = GifHelper.GetGifFrames(resourcePath);
                        foreach (Bitmap item in gifbitmaps)
                        {
                            bmps.Add(BmpTools.AutoAdjustBmp(item, displaySize));
                        }
                        break;
                    case ".JPG":
                        // Disposing the file-loaded bitmap releases the file, and the adjustment
                        // works on an in-memory copy.
                        using (Bitmap bitmap = new Bitmap(resourcePath))
                        {
                            using (Bitmap bit=bitmap.Clone() as Bitmap)
                            {
                                bmps.Add(BmpTools.AutoAdjustBmp(bit, displaySize));
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            return bmps.ToArray();
        }

        private static Bitmap[] GetLeftRightGif(ImageCellType type, int imgCellCount, Color[] color, Size displayWindowSize)
        {
            // Passes no extra cell effect, so the result depends only on the cell type, count,
            // colours and size.
            return ImageCellAnimationHelper.CreateBgAnimation(type, imgCellCount, color, ImageCellEffect.None, displayWindowSize);
        }

        /// <summary>
        /// Draws pairs of diagonal bars that move apart from the centre, one frame per step, on a
        /// single canvas kept across all colours. Take a 200 by 40 display with a 20 pixel gap. The
        /// first left bar runs from (70,0) to (110,40) and the right bar from (90,0) to (130,40).
        /// The left bar's lower end goes 110, 90, 70, 50, 30, 10, so each pass adds six frames and
        /// two colours give 24 frames.
        /// </summary>
        private static Bitmap[] GetSankaiXLineGif(Size displaySize, Color[] colors)
        {
            int gap = 20;
            List<Bitmap> frames = new List<Bitmap>();
            List<Color> passColors = new List<Color>();
            foreach (Color color in colors)
            {
                passColors.Add(color);
                // The canvas is never cleared, so the black pass after each colour paints over the
                // bars that colour just drew.
                passColors.Add(Color.Black);
            }
            using (Bitmap bitmap = ImageHelper.NewBmp(displaySize.Width, displaySize.Height))
            {
                using (Pen pen = new Pen(Color.Red))
                {
                    foreach (Color passColor in passColors)
                    {
                        pen.Color = passColor;
                        Point leftTop = new Point();
                        Point leftBottom = new Point();
                        Point rightTop = new Point();
                        Point rightBottom = new Point();
                        leftTop.X = ((displaySize.Width / 2) - (gap / 2)) - (displaySize.Height / 2);
                        rightTop.X = ((displaySize.Width / 2) + (gap / 2)) - (displaySize.Height / 2);
                        leftBottom.Y = rightBottom.Y = displaySize.Height;
                        leftBottom.X = leftTop.X + displaySize.Height;
                        rightBottom.X = rightTop.X + displaySize.Height;
                        // A pass ends once the left bar's lower end reaches x 0 or less. If it
                        // starts there, that pass adds no frame.
                        while (leftBottom.X > 0)
                        {
                            using (Graphics graphics = Graphics.FromImage(bitmap))
                            {
                                graphics.DrawLine(pen, leftTop, leftBottom);
                                graphics.DrawLine(pen, rightTop, rightBottom);
                                rightTop.X += gap;
                                rightBottom.X += gap;
                                leftTop.X -= gap;
                                leftBottom.X -= gap;
                            }
                            // A clone is stored because the same canvas keeps being drawn on by
                            // later steps and colours.
                            frames.Add(bitmap.Clone() as Bitmap);
                        }
                    }
                }
            }
            return frames.ToArray();
        }

        /// <summary>
        /// Builds one column step pixels wide and the full display height. The column is filled
        /// with rectangle cells tiled down a block whose height is the largest multiple of step.
        /// With step 16 and height 40, the block is 32 high and drawn at y 4, which leaves a 4
        /// pixel margin above and below.
        /// </summary>
        private static Bitmap GetRectCell(int step, int displayHeight, Color color)
        {
            Bitmap bitmap = ImageHelper.NewBmp(step, displayHeight);
            using (Bitmap cell = ImageCellAnimationHelper.CreateRectangleCell(new Size(step, step), 2, color))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                int height = (displayHeight / step) * step;
                using (Bitmap block = ImageHelper.NewBmp(step, height))
                {
                    using (Graphics blockGraphics = Graphics.FromImage(block))
                    {
                        using (TextureBrush brush = new TextureBrush(cell))
                        {
                            brush.WrapMode = WrapMode.Tile;
                            blockGraphics.FillRectangle(brush, new Rectangle(new Point(0, 0), block.Size));
                        }
                    }
                    graphics.DrawImage(block, new Point(0, (displayHeight - height) / 2));
                    return bitmap;
                }
            }
        }

        /// <summary>
        /// Draws one vertical line down the middle of the column from top to bottom, at x 10 for a
        /// step of 20.
        /// </summary>
        private static Bitmap GetLineCell(int step, int displayHeight, Color color)
        {
            Bitmap bitmap = ImageHelper.NewBmp(step, displayHeight);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Pen pen = new Pen(color))
            {
                graphics.DrawLine(pen, new Point { X = step / 2 }, new Point { X = step / 2, Y = bitmap.Height });
                return bitmap;
            }
        }

        /// <summary>
        /// For each colour, grows a strip of tiled cells outward from the centre in both
        /// directions, then grows a black strip the same way over it. Each pass takes width/2/step
        /// frames. With width 200 and step 20 that is 5 frames, so each colour gives 10.
        /// </summary>
        private static Bitmap[] GetDuikaiGif(Size displaySize, Color[] colors, ImageCellType cellType)
        {
            // Horizontal lines are handed to the diagonal bar routine instead of using tiled
            // strips.
            if (cellType == ImageCellType.HLine)
            {
                return GetSankaiXLineGif(displaySize, colors);
            }
            List<Bitmap> frames = new List<Bitmap>();
            int step = 20;
            foreach (Color color in colors)
            {
                Bitmap colorColumn = null;
                if (cellType == ImageCellType.Rectangle)
                {
                    // Rectangles use 16 pixel columns. The black column and the frame count below
                    // follow this step.
                    step = 0x10;
                    colorColumn = GetRectCell(step, displaySize.Height, color);
                }
                else if (cellType == ImageCellType.Point)
                {
                    colorColumn = GetLineCell(step, displaySize.Height, color);
                }
                // A black column of the same size tiles the second pass, so that pass covers the
                // coloured strip.
                Bitmap blackColumn = ImageHelper.NewBmp(step, displaySize.Height);
                using (Graphics graphics = Graphics.FromImage(blackColumn))
                {
                    graphics.Clear(Color.Black);
                }
                Bitmap[] columns = new Bitmap[] { colorColumn, blackColumn };
                int halfWidth = displaySize.Width / 2;
                // Counts whole columns that fit in half the width. A half narrower than one column
                // gives no frames for that colour.
                int maxColumns = halfWidth / step;
                // Reset for every colour, so each colour's first pass starts on an empty frame.
                Bitmap last = null;
                foreach (Bitmap column in columns)
                {
                    int columnCount = 1;
                    TextureBrush brush = new TextureBrush(column);
                    brush.WrapMode = WrapMode.Tile;

                    while (columnCount <= maxColumns)
                    {
                        Bitmap frame = ImageHelper.NewBmp(displaySize.Width, displaySize.Height);
                        using (Graphics frameGraphics = Graphics.FromImage(frame))
                        {
                            if (last != null)
                            {
                                // The previous pass's final frame is drawn first, so the black
                                // strip grows over the complete coloured pattern.
                                frameGraphics.DrawImage(last, new Point(0, 0));
                            }
                            using (Bitmap strip = ImageHelper.NewBmp(columnCount * step, displaySize.Height))
                            {
                                using (Graphics stripGraphics = Graphics.FromImage(strip))
                                {
                                    stripGraphics.FillRectangle(brush, new Rectangle(new Point(0, 0), strip.Size));
                                }
                                // The same strip is drawn once starting at the centre and once
                                // ending at the centre, so it widens evenly on both sides. At
                                // columnCount 3 and step 20 it covers 60 pixels each side.
                                frameGraphics.DrawImage(strip, new Point(displaySize.Width / 2, 0));
                                frameGraphics.DrawImage(strip, new Point((displaySize.Width / 2) - strip.Width, 0));
                            }
                        }
                        frames.Add(frame);
                        columnCount++;
                    }
                    brush.Dispose();
                    if (frames.Count > 0)
                    {
                        // The newest frame becomes the base for the next pass.
                        last = frames[frames.Count - 1];
                    }
                }
                colorColumn.Dispose();
                blackColumn.Dispose();
            }
            return frames.ToArray();
        }

        private static Bitmap[] GetFensanGif(Size size, Color[] colors)
        {
            // The spreading pattern is produced entirely by GetFensanGif2.
            return GetFensanGif2(size, colors);
        }

        /// <summary>
        /// Draws a right-pointing chevron: two lines from (evenHeight/2, evenHeight/2) back to the
        /// left edge, one at the top and one at y evenHeight. Here evenHeight is the height rounded
        /// up to even. For height 40 the apex is (20,20), the arms end at (0,0) and (0,40), and the
        /// cell is 30 wide.
        /// </summary>
        private static Bitmap GetFensanRCell(Size displaySize, Color color)
        {
            using (Pen pen = new Pen(color))
            {
                Size fensanCellSize = GetFensanCellSize(displaySize);
                Point apex = new Point();
                Point topEnd = new Point();
                Point bottomEnd = new Point();
                int evenHeight = ((fensanCellSize.Height + 2) - 1) / 2 * 2;
                apex.Y = evenHeight / 2;
                bottomEnd.Y = evenHeight;
                Bitmap bitmap = ImageHelper.NewBmp(fensanCellSize.Width, displaySize.Height);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    apex.X = evenHeight / 2;
                    apex.Y = evenHeight / 2;
                    bottomEnd.Y = evenHeight;
                    topEnd.X = 0;
                    bottomEnd.X = 0;
                    graphics.DrawLine(pen, apex, topEnd);
                    graphics.DrawLine(pen, apex, bottomEnd);
                }
                return bitmap;
            }
        }

        /// <summary>
        /// Mirrors the right cell. The apex sits on the left edge at (0, evenHeight/2) and the arms
        /// reach (evenHeight/2, 0) and (evenHeight/2, evenHeight). Height 40 therefore gives a
        /// left-pointing chevron from (0,20) to (20,0) and (20,40).
        /// </summary>
        private static Bitmap GetFensanLCell(Size displaySize, Color color)
        {
            using (Pen pen = new Pen(color))
            {
                Size fensanCellSize = GetFensanCellSize(displaySize);
                Point apex = new Point();
                Point topEnd = new Point();
                Point bottomEnd = new Point();
                int evenHeight = ((fensanCellSize.Height + 2) - 1) / 2 * 2;
                apex.Y = evenHeight / 2;
                bottomEnd.Y = evenHeight;
                Bitmap bitmap = ImageHelper.NewBmp(fensanCellSize.Width, displaySize.Height);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    apex.X = 0;
                    bottomEnd.X = topEnd.X = apex.Y;
                    graphics.DrawLine(pen, apex, topEnd);
                    graphics.DrawLine(pen, apex, bottomEnd);
                }
                return bitmap;
            }
        }

        /// <summary>
        /// Cell width is 10 plus half the height rounded up to even, which leaves 10 pixels beyond
        /// the chevron's depth. Height 40 gives a 30 by 40 cell, and height 41 gives 31 by 41.
        /// </summary>
        private static Size GetFensanCellSize(Size size)
        {
            int evenHeight = ((size.Height + 2) - 1) / 2 * 2;
            return new Size(10 + (evenHeight / 2), size.Height);
        }


        /// <summary>
        /// Makes one frame per colour rotation. The right strip is drawn starting at the centre and
        /// the left strip ending at the centre, so the chevrons point outward on both sides. The
        /// colours step one cell outward with each rotation.
        /// </summary>
        private static Bitmap[] GetFensanGif2(Size displaySize, Color[] colors)
        {
            List<Bitmap> frames = new List<Bitmap>();
            foreach (Color[] colorArray in GetFensanColor(colors))
            {
                Bitmap frame = ImageHelper.NewBmp(displaySize.Width, displaySize.Height);
                using (Graphics graphics = Graphics.FromImage(frame))
                {
                    using (Bitmap rightStrip = GetFensanRBmp(displaySize, colorArray))
                    {
                        graphics.DrawImage(rightStrip, new Point(displaySize.Width / 2, 0));
                    }
                    using (Bitmap leftStrip = GetFensanLBmp(displaySize, colorArray))
                    {
                        graphics.DrawImage(leftStrip, new Point((displaySize.Width / 2) - leftStrip.Width, 0));
                    }
                }
                frames.Add(frame);
            }
            return frames.ToArray();

        }

        /// <summary>
        /// Returns the colours as given, followed by length minus one rotations that each move the
        /// last colour to the front. [A,B,C] gives [A,B,C], [C,A,B], [B,C,A], so the frame count
        /// equals the colour count. The first entry is a copy, so later changes to the input do not
        /// alter it.
        /// </summary>
        private static Color[][] GetFensanColor(Color[] colors)
        {
            List<Color[]> rotations = new List<Color[]>();
            int length = colors.Length;
            Color[] latest = colors.Clone() as Color[];
            if (latest != null)
            {
                rotations.Add(latest);
                latest = latest.Clone() as Color[];
            }
            for (int i = 1; i < length; i++)
            {
                List<Color> rotated = new List<Color>();
                if (latest != null)
                {
                    rotated.AddRange(latest);
                    Color lastColor = rotated[rotated.Count - 1];
                    rotated.RemoveAt(rotated.Count - 1);
                    rotated.Insert(0, lastColor);
                    latest = rotated.ToArray();
                }
                rotations.Add(rotated.ToArray());
            }
            return rotations.ToArray();
        }

        /// <summary>
        /// Fills half the display width, trimmed to whole cells, with left chevrons placed from the
        /// centre side leftward. For width 200 and height 40, the half is 100, trimmed to 90. That
        /// gives three cells at x 60, 30 and 0, which take the first three colours. A half no wider
        /// than one cell is left untrimmed, and its cell count can be zero.
        /// </summary>
        private static Bitmap GetFensanLBmp(Size displaySize, Color[] colors)
        {
            Size fensanCellSize = GetFensanCellSize(displaySize);
            int width = displaySize.Width / 2;
            if (width > fensanCellSize.Width)
            {
                width = (width / fensanCellSize.Width) * fensanCellSize.Width;
            }
            Bitmap strip = ImageHelper.NewBmp(width, displaySize.Height);
            int cellCount = width / fensanCellSize.Width;
            IEnumerator<Color> enumerator = ((IEnumerable<Color>)colors).GetEnumerator();
            Point point = new Point(width - fensanCellSize.Width, 0);
            using (Graphics graphics = Graphics.FromImage(strip))
            {
                for (int i = 0; i < cellCount; i++)
                {
                    // When the colours run out, the enumerator restarts from the first colour. A
                    // list shorter than the cell count therefore repeats in order across the
                    // cells.
                    if (!enumerator.MoveNext())
                    {
                        enumerator.Reset();
                        enumerator.MoveNext();
                    }
                    Color color = enumerator.Current;
                    using (Bitmap cell = GetFensanLCell(displaySize, color))
                    {
                        graphics.DrawImage(cell, point);
                    }
                    point.X -= fensanCellSize.Width;
                }
            }
            return strip;
        }

        /// <summary>
        /// Uses the same sizing as the left strip, but places cells left to right from x 0. The
        /// first colour again sits next to the centre once the strip is drawn there.
        /// </summary>
        private static Bitmap GetFensanRBmp(Size displaySize, Color[] colors)
        {
            Size fensanCellSize = GetFensanCellSize(displaySize);
            int width = displaySize.Width / 2;
            if (width > fensanCellSize.Width)
            {
                width = (width / fensanCellSize.Width) * fensanCellSize.Width;
            }
            Bitmap strip = ImageHelper.NewBmp(width, displaySize.Height);
            int cellCount = width / fensanCellSize.Width;
            IEnumerator<Color> enumerator = ((IEnumerable<Color>)colors).GetEnumerator();
            Point point = new Point();
            using (Graphics graphics = Graphics.FromImage(strip))
            {
                for (int i = 0; i < cellCount; i++)
                {
                    // Wraps round to the first colour exactly as the left strip does, so both
                    // halves stay mirror images cell for cell.
                    if (!enumerator.MoveNext())
                    {
                        enumerator.Reset();
                        enumerator.MoveNext();
                    }
                    Color color = enumerator.Current;
                    using (Bitmap cell = GetFensanRCell(displaySize, color))
                    {
                        graphics.DrawImage(cell, point);
                    }
                    // Moving right by a full cell width keeps the chevrons touching, with no gaps
                    // between cells.
                    point.X += fensanCellSize.Width;
                }
            }
            return strip;
        }

    }
}
