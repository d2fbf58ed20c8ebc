/*
 * Models a display zone that draws three Chinese-calendar strings inside a rectangle with an
 * optional border: the year, the month and day, and a label for the nearest solar term.
 * UpdateDateStr computes the strings once, in the constructor. Layout, visibility, colours and
 * font live in playData, which the Align, LineMode, Ft, Show* and *Color properties read and
 * write. SizeValid, PaintHelper and GenerateShowBmp all render through
 * LunarPlayDataHelper.GetLunarBmp with the inner rectangle, so the size check, the editor image
 * and the live preview share one layout. The picture box and previewer are not serialized, so a
 * loaded zone needs AfterDeserialize before it can be shown or previewed.
 */
namespace LEDEntity
{
    using LEDCommon;
    using LEDEffect;
    using LEDPlayData;
    using LEDPreview;
    using LEDTools;
    using LEDTypes;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Drawing;
    using System.Drawing.Configuration;
    using System.IO;
    using System.IO.Ports;
    using System.Net.Sockets;
    using System.Windows.Forms;
    /// <summary>
    /// Lunar功能分区
    /// </summary>
    [Serializable]
    public class Zone_Lunar : Partition, ILanguage, IGetPropertyPageIndex, ICloneable, IPackFile, IPartitionAfterDeserialize
    {
        /// <summary>
        /// Not serialized, so it is absent on a loaded zone; AfterDeserialize builds a new one and
        /// sets its PaintProc again.
        /// </summary>
        [NonSerialized]
        private TimingFreshPreviewer previewer = new TimingFreshPreviewer();
        /// <summary>
        /// Settings read by UIParamToParam and by the single, double and treble line paint methods.
        /// The public display properties never write this struct, so it is kept apart from
        /// playData.
        /// </summary>
        [Serializable]
        public struct UIParam
        {
            public bool showYear;
            public bool showMonthDay;
            public bool showSolarTerms;
            public Color yearColor;
            public Color monthDayColor;
            public Color solarTermsColor;
            public AlignMode alignMode;
            public LineMode lineMode;
            public string fontName;
            public int fontSize;
            public Font font;
        }
        /// <summary>
        /// Backing store for the display properties below and for the inner rectangle set in the
        /// *Changed overrides; GetPlayData hands out this same instance.
        /// </summary>
        private LunarPlayData playData = new LunarPlayData();
        public UIParam uiParam;
        /// <summary>
        /// Filled piecemeal. UIParamToParam sets the area, enable flags, colours and font, while
        /// the line paint methods set the absolute item positions.
        /// </summary>
        private S_Lunar param;
        /// <summary>
        /// year, monthDay and solarTerm are set only by the private UpdateDateStr, which only the
        /// constructor calls. A zone therefore keeps the strings of the moment it was built, and a
        /// loaded zone keeps the saved ones.
        /// </summary>
        private string year;
        private string monthDay;
        private string solarTerm;
        /// <summary>
        /// Not serialized; recreated by AfterDeserialize, and both DisplayCtrl and the OnDelKey
        /// setter depend on it being present.
        /// </summary>
        [NonSerialized]
        private DraggablePictureBox displayCtrl;
        /// <summary>
        /// 默认层次
        /// </summary>
        public override Layer ShowLayer { get { return Layer.Lowest; } }
        /// <summary>
        /// 是否有边框
        /// </summary>
        public override bool HaveBackground { get { return this.borderObj.Enabled; } }
        /// <summary>
        /// 新建分区时的默认大小
        /// </summary>
        public override Size DefaultSize { get { return new Size(64, 16); } }
        public override int TreeImgIndex { get { return 8; } }


        /// <summary>
        /// Renders the content once, then checks that the anchor point of each shown item lies
        /// inside RectWithoutBorder. The Tg, Nl and Jq points are read only after GetLunarBmp has
        /// run for the current settings. Hidden items are skipped, so with all three hidden the
        /// result is true. After the first failed check the later ones are skipped and false is
        /// returned.
        /// </summary>
        public override bool SizeValid()
        {
            using (var bmp = LunarPlayDataHelper.GetLunarBmp(this.RectWithoutBorder, this.LineMode, this.Align, year, monthDay, solarTerm,
                this.Ft, this.ShowTg, this.ShowNl, this.ShowJq, this.TgColor, this.NlColor, this.JqColor))
            {
                var valid = true;

                if (this.ShowTg)
                    valid = this.RectWithoutBorder.Contains(LunarPlayDataHelper.TgPoint);
                if (this.ShowNl && valid)
                    valid = valid && this.RectWithoutBorder.Contains(LunarPlayDataHelper.NlPoint);
                if (this.ShowJq && valid)
                    valid = valid && this.RectWithoutBorder.Contains(LunarPlayDataHelper.JqPoint);

                return valid;
            }
        }

        /// <summary>
        /// Writes straight into the picture box, so setting it while displayCtrl is null throws.
        /// </summary>
        public KeyEventHandler OnDelKey { set { this.displayCtrl.OnDelKey = value; } }
        public override PictureBox DisplayCtrl { get { return this.displayCtrl; } }

        /// <summary>
        /// The zone has no frames: BmpList is null, navigation is reported off, and the frame index
        /// stays -1 because writes are ignored.
        /// </summary>
        public List<Bitmap> BmpList { get { return null; } }
        public bool Navigationable { get { return false; } }
        public int BmpFrameIndex { get { return -1; } set { } }

        /// <summary>
        /// These forward directly to playData, so changing them updates neither uiParam nor param.
        /// </summary>
        public AlignMode Align { get { return playData.Align; } set { playData.Align = value; } }
        public LineMode LineMode { get { return playData.LineMode; } set { playData.LineMode = value; } }
        public Font Ft { get { return playData.LibFont; } set { playData.LibFont = value; } }
        public bool ShowTg { get { return playData.ShowTg; } set { playData.ShowTg = value; } }
        public bool ShowNl { get { return playData.ShowNl; } set { playData.ShowNl = value; } }
        public bool ShowJq { get { return playData.ShowJq; } set { playData.ShowJq = value; } }

        public Color TgColor { get { return playData.TgColor; } set { playData.TgColor = value; } }
        public Color NlColor { get { return playData.NlColor; } set { playData.NlColor = value; } }
        public Color JqColor { get { return playData.JqColor; } set { playData.JqColor = value; } }

        /// <summary>
        /// 该分区能否接收节目(第一个分区唯一允许重叠时例外)所有类型分区通用接口
        /// </summary>
        /// <param name="program"></param>
        public override bool CanAddToProgram(LEDProgram program)
        {
            // The decision rests entirely with the program's CanReceiveLunar check.
            return program.CanReceiveLunar(this);
        }

        /// <summary>
        /// Builds a new zone with no drag limits, then copies uiParam, border settings, geometry
        /// and every display property. The copy gets its own tree node tagged with itself. Because
        /// the new zone runs its own constructor, its date strings are those of the moment of
        /// cloning, not the source's.
        /// </summary>
        public object Clone()
        {
            var zone = new Zone_Lunar(null, this.posAndSizeToTextBox);
            zone.uiParam = this.uiParam;
            zone.borderObj.UIPm = this.borderObj.UIPm;
            zone.node = new TreeNode();
            zone.node.Tag = zone;
            zone.node.ImageIndex = this.TreeImgIndex;
            zone.node.SelectedImageIndex = this.TreeImgIndex;
            zone.displayCtrl.Width = this.displayCtrl.Width;
            zone.displayCtrl.Height = this.displayCtrl.Height;
            zone.posAndSize = this.posAndSize;
            zone.X = this.X;
            zone.Y = this.Y;
            zone.Width = this.Width;
            zone.Height = this.Height;
            zone.Align = this.Align;
            zone.Ft = this.Ft;
            zone.JqColor = this.JqColor;
            zone.LineMode = this.LineMode;
            zone.NlColor = this.NlColor;
            zone.ShowJq = this.ShowJq;
            zone.ShowNl = this.ShowNl;
            zone.ShowTg = this.ShowTg;
            zone.TgColor = this.TgColor;

            zone.BorderEnableFlag = this.BorderEnableFlag;
            zone.BorderEffect = this.BorderEffect;
            zone.BorderSpeed = this.BorderSpeed;
            zone.BorderIndex = this.BorderIndex;
            zone.BorderColor = this.BorderColor;
            // When a border bitmap exists it is cloned, so the two zones are not handed the same
            // Bitmap instance; null passes through unchanged.
            var bmp = this.BorderBmp;
            if (bmp != null)
            {
                bmp = bmp.Clone() as Bitmap;
            }
            zone.BorderBmp = bmp;

            return zone;
        }

        /// <summary>
        /// Handler for displayCtrl.SizeChangeByDrag; it only queues this zone with
        /// PartitionBackgroundWorker.AddParseListItem.
        /// </summary>
        private void DisplayCtrlDragSizeChange()
        {
            PartitionBackgroundWorker.AddParseListItem(this);
        }

        public Zone_Lunar(DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeProc)
        {
            this.displayCtrl = new DraggablePictureBox(dragLimitInfo, this.IsSelected, this.PicturePaint, this.DisplayCtrlClicked);
            this.displayCtrl.SizeChangeByDrag += this.DisplayCtrlDragSizeChange;
            // PartitionBorder is bound to the picture box, so it must be created after
            // displayCtrl.
            this.borderObj = new PartitionBorder(this.displayCtrl);

            // Computes the date strings once and copies them into playData's Tg, Nl and Jq.
            UpdateDateStr();
            playData.Tg = year; playData.Nl = monthDay; playData.Jq = solarTerm;

            this.posAndSizeToTextBox = posAndSizeProc;
            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
            // Defaults for a new zone: centred on a single line, only the solar-term label shown,
            // all three colours red.
            this.Align = AlignMode.HCenter;
            this.LineMode = LineMode.SingleLine;
            this.ShowNl = false;
            this.ShowJq = true;
            this.ShowTg = false;
            this.TgColor = Color.Red;
            this.NlColor = Color.Red;
            this.JqColor = Color.Red;
            // The size comes from the DftFontSize app setting. int.Parse throws if the key is
            // missing or not a whole number, which makes construction fail.
            this.Ft = new Font(Tools.GetDefaultFontname(), int.Parse(ConfigurationManager.AppSettings["DftFontSize"]));

            // The previewer draws through PaintHelper, the same renderer that SizeValid and
            // GenerateShowBmp use.
            this.previewer.PaintProc = PaintHelper;
        }

        public override void UpdateUIParamToControls()
        {
        }

        public void UpdateNavigationCtrl()
        {
        }

        public void ShowPrevFrame() { }
        public void ShowNextFrame() { }
        public void ShowFirstFrame() { }
        public void ShowLastFrame() { }

        public int GetPropertyPageIndex() { return 8; }


        /// <summary>
        /// Translates uiParam into param for the inner area: the border thickness is added to X and
        /// Y and subtracted twice from width and height. Example: X 10, Y 0, Width 64, Height 16
        /// and BorderHeight 1 give x 11, y 1, width 62, height 14. A shown item is encoded as
        /// enable 0 and a hidden one as 1; colours are converted by Tools.GetColorCode.
        /// </summary>
        private void UIParamToParam()
        {
            this.param.flag = LedPlayDataContants.LunarFlag;
            this.param.x = this.X + this.borderObj.BorderHeight;
            this.param.y = this.Y + this.borderObj.BorderHeight;
            this.param.width = this.Width - this.borderObj.BorderHeight * 2;
            this.param.height = this.Height - this.borderObj.BorderHeight * 2;
            if (this.uiParam.showYear)
            {
                this.param.heavenlyStemsEnable = 0;
            }
            else
            {
                this.param.heavenlyStemsEnable = 1;
            }
            this.param.heavenlyStemsColor = Tools.GetColorCode(this.uiParam.yearColor);
            if (this.uiParam.showMonthDay)
            {
                this.param.lunarEnable = 0;
            }
            else
            {
                this.param.lunarEnable = 1;
            }
            this.param.lunarColor = Tools.GetColorCode(this.uiParam.monthDayColor);
            if (this.uiParam.showSolarTerms)
            {
                this.param.solarTermsEnable = 0;
            }
            else
            {
                this.param.solarTermsEnable = 1;
            }
            this.param.solarTermsColor = Tools.GetColorCode(this.uiParam.solarTermsColor);
            this.param.libraryFont = this.uiParam.font;
        }

        /// <summary>
        /// Renders into a temporary bitmap and draws it at the origin of the given Graphics; the
        /// bitmap is disposed straight after drawing, so nothing is kept between frames.
        /// </summary>
        private void PaintHelper(Graphics g)
        {
            using (var bmp = LunarPlayDataHelper.GetLunarBmp(this.RectWithoutBorder, this.LineMode, this.Align, year, monthDay,
                solarTerm, this.Ft, this.ShowTg, this.ShowNl, this.ShowJq, this.TgColor, this.NlColor, this.JqColor))
                g.DrawImage(bmp, 0, 0);
        }

        /// <summary>
        /// Merges the border bitmap and the content into a Width by Height image stored in bmpShow.
        /// The content bitmap is disposed when the using block ends, so Merge has to finish with it
        /// inside the block.
        /// </summary>
        protected override void GenerateShowBmp()
        {
            using (var bmp = LunarPlayDataHelper.GetLunarBmp(this.RectWithoutBorder, this.LineMode, this.Align, year, monthDay,
                solarTerm, this.Ft, this.ShowTg, this.ShowNl, this.ShowJq, this.TgColor, this.NlColor, this.JqColor))
            {
                MergeBmp m = new MergeBmp(this.Width, this.Height, this.borderObj.Bmp, bmp);
                this.bmpShow = m.Merge();
            }
        }

        /// <summary>
        /// Places the shown items side by side on one row with equal gaps, and centres the row
        /// vertically. The gap is the free width divided by the item count plus one. Example:
        /// DisplaySize 64 by 16, line height 12 and two items 20 and 24 wide give a gap of
        /// (64-44)/3 = 6, so the items start at 6 and 32 and 8 pixels remain on the right after
        /// rounding; y is (16-12)/2 = 2. Hidden items get 0,0 in param; shown ones are stored
        /// absolutely by adding X or Y and BorderHeight.
        /// </summary>
        private void SingleLinePaint(Graphics g)
        {
            // The line height is measured on the year string and applied to all three items.
            int lineHeight = TextRenderer.MeasureText(g, this.year, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Height;
            int totalWidth = 0;
            int shownCount = 0;
            if (this.uiParam.showYear)
            {
                totalWidth += TextRenderer.MeasureText(g, this.year, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                shownCount++;
            }
            if (this.uiParam.showMonthDay)
            {
                totalWidth += TextRenderer.MeasureText(g, this.monthDay, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                shownCount++;
            }
            if (this.uiParam.showSolarTerms)
            {
                totalWidth += TextRenderer.MeasureText(g, this.solarTerm, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                shownCount++;
            }
            // With nothing shown the divisor is 1. If the text is wider than the zone, the gap
            // goes negative and the first item starts left of the area.
            int gap = (this.DisplaySize.Width - totalWidth) / (shownCount + 1);
            int x = gap;
            int y = (this.DisplaySize.Height - lineHeight) / 2;
            if (this.uiParam.showYear)
            {
                this.param.heavenlyStemsX = x + this.X + this.borderObj.BorderHeight;
                this.param.heavenlyStemsY = y + this.Y + this.borderObj.BorderHeight;
                // ShowItem already advances x past the drawn text, so only the gap is added
                // here.
                this.ShowItem(this.year, ref x, y, g, this.uiParam.yearColor);
                x += gap;
            }
            else
            {
                this.param.heavenlyStemsX = 0;
                this.param.heavenlyStemsY = 0;
            }
            if (this.uiParam.showMonthDay)
            {
                this.param.lunarX = x + this.X + this.borderObj.BorderHeight;
                this.param.lunarY = y + this.Y + this.borderObj.BorderHeight;
                this.ShowItem(this.monthDay, ref x, y, g, this.uiParam.monthDayColor);
                x += gap;
            }
            else
            {
                this.param.lunarX = 0;
                this.param.lunarY = 0;
            }
            if (this.uiParam.showSolarTerms)
            {
                this.param.solarTermsX = x + this.X + this.borderObj.BorderHeight;
                this.param.solarTermsY = y + this.Y + this.borderObj.BorderHeight;
                this.ShowItem(this.solarTerm, ref x, y, g, this.uiParam.solarTermsColor);
            }
            else
            {
                this.param.solarTermsX = 0;
                this.param.solarTermsY = 0;
            }
        }

        /// <summary>
        /// Lays the items out on two rows and splits the leftover height into three equal gaps,
        /// (Height - 2 * lineHeight) / 3. Example: height 32 and line height 12 give a gap of 2, so
        /// the top row sits at y 2 and the bottom row at 2 + 12 + 2 = 16.
        /// </summary>
        private void DoubleLinePaint(Graphics g)
        {
            int lineHeight = TextRenderer.MeasureText(g, this.year, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Height;
            int shownCount = 0;
            if (this.uiParam.showYear)
            {
                shownCount++;
            }
            if (this.uiParam.showMonthDay)
            {
                shownCount++;
            }
            if (this.uiParam.showSolarTerms)
            {
                shownCount++;
            }
            // With all three shown, year and month-day share the top row, with the free width
            // split into three gaps, and the solar term is centred alone on the bottom row.
            if (shownCount == 3)
            {
                int topRowWidth = TextRenderer.MeasureText(g, this.year, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width + TextRenderer.MeasureText(g, this.monthDay, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                int solarTermWidth = TextRenderer.MeasureText(g, this.solarTerm, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                int topGap = (this.DisplaySize.Width - topRowWidth) / 3;
                int solarTermX = (this.DisplaySize.Width - solarTermWidth) / 2;
                int rowGap = (this.DisplaySize.Height - lineHeight * 2) / 3;
                int x = topGap;
                int y = rowGap;
                this.param.heavenlyStemsX = x + this.X + this.borderObj.BorderHeight;
                this.param.heavenlyStemsY = y + this.Y + this.borderObj.BorderHeight;
                this.ShowItem(this.year, ref x, y, g, this.uiParam.yearColor);
                x += topGap;
                this.param.lunarX = x + this.X + this.borderObj.BorderHeight;
                this.param.lunarY = y + this.Y + this.borderObj.BorderHeight;
                this.ShowItem(this.monthDay, ref x, y, g, this.uiParam.monthDayColor);
                x = solarTermX;
                y += lineHeight + rowGap;
                this.param.solarTermsX = x + this.X + this.borderObj.BorderHeight;
                this.param.solarTermsY = y + this.Y + this.borderObj.BorderHeight;
                this.ShowItem(this.solarTerm, ref x, y, g, this.uiParam.solarTermsColor);
            }
            else
            {
                // With fewer than three shown, each shown item is centred on its own row. The year
                // always goes on top, the month-day goes on top only when the year is hidden, and
                // the solar term always goes on the bottom row; topRowTaken records that the top row
                // is taken.
                bool topRowTaken = false;
                int textWidth = 0;
                int y = (this.DisplaySize.Height - lineHeight * 2) / 3;
                if (this.uiParam.showYear)
                {
                    textWidth = TextRenderer.MeasureText(g, this.year, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                    int x = (this.DisplaySize.Width - textWidth) / 2;
                    y = (this.DisplaySize.Height - lineHeight * 2) / 3;
                    this.param.heavenlyStemsX = x + this.X + this.borderObj.BorderHeight;
                    this.param.heavenlyStemsY = y + this.Y + this.borderObj.BorderHeight;
                    this.ShowItem(this.year, ref x, y, g, this.uiParam.yearColor);
                    topRowTaken = true;
                }
                else
                {
                    this.param.heavenlyStemsX = 0;
                    this.param.heavenlyStemsY = 0;
                }
                if (this.uiParam.showMonthDay)
                {
                    textWidth = TextRenderer.MeasureText(g, this.monthDay, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                    int x = (this.DisplaySize.Width - textWidth) / 2;
                    if (topRowTaken)
                    {
                        // The bottom row's y is two gaps plus one line height. The division
                        // happens before the doubling, so height 33 and line height 12 give a gap
                        // of 3 and y = 18.
                        y = (this.DisplaySize.Height - lineHeight * 2) / 3 * 2 + lineHeight;
                    }
                    else
                    {
                        y = (this.DisplaySize.Height - lineHeight * 2) / 3;
                    }
                    this.param.lunarX = x + this.X + this.borderObj.BorderHeight;
                    this.param.lunarY = y + this.Y + this.borderObj.BorderHeight;
                    this.ShowItem(this.monthDay, ref x, y, g, this.uiParam.monthDayColor);
                }
                else
                {
                    this.param.lunarX = 0;
                    this.param.lunarY = 0;
                }
                if (this.uiParam.showSolarTerms)
                {
                    textWidth = TextRenderer.MeasureText(g, this.solarTerm, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                    int x = (this.DisplaySize.Width - textWidth) / 2;
                    y = (this.DisplaySize.Height - lineHeight * 2) / 3 * 2 + lineHeight;
                    this.param.solarTermsX = x + this.X + this.borderObj.BorderHeight;
                    this.param.solarTermsY = y + this.Y + this.borderObj.BorderHeight;
                    this.ShowItem(this.solarTerm, ref x, y, g, this.uiParam.solarTermsColor);
                }
                else
                {
                    this.param.solarTermsX = 0;
                    this.param.solarTermsY = 0;
                }
            }
        }

        /// <summary>
        /// Draws all three items on three rows whatever the show flags say, splitting the leftover
        /// height into four gaps g, so the rows sit at g, 2g + h and 3g + 2h. Example: height 48
        /// and line height 12 give g = 3 and rows at 3, 18 and 33. The x position follows
        /// uiParam.alignMode; any value other than Left, HCenter or Right draws nothing and leaves
        /// param unchanged.
        /// </summary>
        private void TrebleLinePaint(Graphics g)
        {
            int lineHeight = TextRenderer.MeasureText(g, this.year, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Height;
            int gap = (this.DisplaySize.Height - lineHeight * 3) / 4;
            int x = 0;
            int y = gap;
            switch (this.uiParam.alignMode)
            {
                case AlignMode.Left:
                    x = 0;
                    this.param.heavenlyStemsX = x + this.X + this.borderObj.BorderHeight;
                    this.param.heavenlyStemsY = y + this.Y + this.borderObj.BorderHeight;
                    this.ShowItem(this.year, ref x, y, g, this.uiParam.yearColor);
                    // Each row step adds one gap plus one line height; x is reset to 0 because
                    // ShowItem moved it.
                    y += gap + lineHeight;
                    x = 0;
                    this.param.lunarX = x + this.X + this.borderObj.BorderHeight;
                    this.param.lunarY = y + this.Y + this.borderObj.BorderHeight;
                    this.ShowItem(this.monthDay, ref x, y, g, this.uiParam.monthDayColor);
                    y += gap + lineHeight;
                    x = 0;
                    this.param.solarTermsX = x + this.X + this.borderObj.BorderHeight;
                    this.param.solarTermsY = y + this.Y + this.borderObj.BorderHeight;
                    this.ShowItem(this.solarTerm, ref x, y, g, this.uiParam.solarTermsColor);
                    break;
                case AlignMode.HCenter:
                    {
                        // Each item's width is measured separately, so every line is centred on
                        // its own.
                        int textWidth = TextRenderer.MeasureText(g, this.year, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                        x = (this.DisplaySize.Width - textWidth) / 2;
                        this.param.heavenlyStemsX = x + this.X + this.borderObj.BorderHeight;
                        this.param.heavenlyStemsY = y + this.Y + this.borderObj.BorderHeight;
                        this.ShowItem(this.year, ref x, y, g, this.uiParam.yearColor);
                        y += gap + lineHeight;
                        textWidth = TextRenderer.MeasureText(g, this.monthDay, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                        x = (this.DisplaySize.Width - textWidth) / 2;
                        this.param.lunarX = x + this.X + this.borderObj.BorderHeight;
                        this.param.lunarY = y + this.Y + this.borderObj.BorderHeight;
                        this.ShowItem(this.monthDay, ref x, y, g, this.uiParam.monthDayColor);
                        y += gap + lineHeight;
                        textWidth = TextRenderer.MeasureText(g, this.solarTerm, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                        x = (this.DisplaySize.Width - textWidth) / 2;
                        this.param.solarTermsX = x + this.X + this.borderObj.BorderHeight;
                        this.param.solarTermsY = y + this.Y + this.borderObj.BorderHeight;
                        this.ShowItem(this.solarTerm, ref x, y, g, this.uiParam.solarTermsColor);
                        break;
                    }
                case AlignMode.Right:
                    {
                        int textWidth = TextRenderer.MeasureText(g, this.year, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                        // Right alignment puts each text's right edge at the display width.
                        x = this.DisplaySize.Width - textWidth;
                        this.param.heavenlyStemsX = x + this.X + this.borderObj.BorderHeight;
                        this.param.heavenlyStemsY = y + this.Y + this.borderObj.BorderHeight;
                        this.ShowItem(this.year, ref x, y, g, this.uiParam.yearColor);
                        y += gap + lineHeight;
                        textWidth = TextRenderer.MeasureText(g, this.monthDay, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                        x = this.DisplaySize.Width - textWidth;
                        this.param.lunarX = x + this.X + this.borderObj.BorderHeight;
                        this.param.lunarY = y + this.Y + this.borderObj.BorderHeight;
                        this.ShowItem(this.monthDay, ref x, y, g, this.uiParam.monthDayColor);
                        y += gap + lineHeight;
                        textWidth = TextRenderer.MeasureText(g, this.solarTerm, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                        x = this.DisplaySize.Width - textWidth;
                        this.param.solarTermsX = x + this.X + this.borderObj.BorderHeight;
                        this.param.solarTermsY = y + this.Y + this.borderObj.BorderHeight;
                        this.ShowItem(this.solarTerm, ref x, y, g, this.uiParam.solarTermsColor);
                        break;
                    }
            }
        }

        /// <summary>
        /// Draws text at x, y and then moves x right by the text's measured width, which is how the
        /// layout methods chain items on a row. Drawing uses TextFormatFlags.Default, while the
        /// advance uses NoPadding, the same flag the callers use when measuring widths for their
        /// gaps.
        /// </summary>
        private void ShowItem(string text, ref int x, int y, Graphics g, Color clr)
        {
            TextRenderer.DrawText(g, text, this.uiParam.font, new Point(x, y), clr, TextFormatFlags.Default);
            x += TextRenderer.MeasureText(g, text, this.uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width;
        }

        /// <summary>
        /// Builds the three strings from ChinaCalendar: the year text, the month and day joined by
        /// a space, and a solar-term label. The code compares entries 0 and 1 of GetSolarTerm with
        /// today. If GetSolarTerm returns null, solarTerm is not assigned, which leaves a new zone
        /// with null.
        /// </summary>
        private void UpdateDateStr()
        {
            ChinaCalendar chinaCalendar = new ChinaCalendar();
            this.year = chinaCalendar.GetChinaYear;
            this.monthDay = chinaCalendar.GetChinaMonth + " " + chinaCalendar.GetChinaDay;
            ChinaCalendar.SolarTerm[] solarTerms = chinaCalendar.GetSolarTerm;
            if (solarTerms != null)
            {
                // The date-only checks come first, so a term falling later today gets the Today
                // prefix rather than the upcoming-term form that the time comparisons below would
                // produce.
                if (solarTerms[0].DateTime.Date == DateTime.Now.Date)
                {
                    this.solarTerm = ChineseWordHelper.Today + solarTerms[0].Name;
                }
                else if (solarTerms[1].DateTime.Date == DateTime.Now.Date)
                {
                    this.solarTerm = ChineseWordHelper.Today + solarTerms[1].Name;
                }
                else if (DateTime.Now < solarTerms[0].DateTime)
                {
                    chinaCalendar.GetDatetime = solarTerms[0].DateTime;
                    this.solarTerm = chinaCalendar.GetChinaDay + solarTerms[0].Name;
                }
                else if (DateTime.Now < solarTerms[1].DateTime)
                {
                    chinaCalendar.GetDatetime = solarTerms[1].DateTime;
                    this.solarTerm = chinaCalendar.GetChinaDay + solarTerms[1].Name;
                }
                else
                {
                    chinaCalendar.GetDatetime = DateTime.Now.AddMonths(1);
                    solarTerms = chinaCalendar.GetSolarTerm;
                    chinaCalendar.GetDatetime = solarTerms[0].DateTime;
                    this.solarTerm = chinaCalendar.GetChinaDay + solarTerms[0].Name;
                }
            }
        }

        protected override IPreview GetPreviewInterface() { return previewer; }

        /// <summary>
        /// Play data and previewer both hold the inner rectangle without the border; the base
        /// handler runs last, after both are updated.
        /// </summary>
        protected override void XChanged() { playData.X = this.RectWithoutBorder.X; previewer.Rect = this.RectWithoutBorder; base.XChanged(); }
        protected override void YChanged() { playData.Y = this.RectWithoutBorder.Y; previewer.Rect = this.RectWithoutBorder; base.YChanged(); }
        protected override void WidthChanged() { playData.Width = this.RectWithoutBorder.Width; previewer.Rect = this.RectWithoutBorder; base.WidthChanged(); }
        protected override void HeightChanged() { playData.Height = this.RectWithoutBorder.Height; previewer.Rect = this.RectWithoutBorder; base.HeightChanged(); }

        protected override ILedPartitionPlayData GetPlayData() { return playData; }

        public override void ChangeName(LEDCommon.Func<string, string> getNameFunc)
        {
            // node can still be null, for example straight after the constructor, which does not
            // set it; renaming is then skipped.
            if (null != node) node.Text = Partition.GenerateName(getNameFunc("Lunar"), Number);
        }

        public override void ClientChange()
        {
            UpdateRect();
            Redraw();
        }

        public override void ChangeLanguage()
        {
        }

        public void Start()
        {
            // On a loaded zone, previewer exists only after AfterDeserialize has run, because it
            // is not restored from the saved stream.
            previewer.Start();
        }

        public void PreparePreviewData() { }

        /// <summary>
        /// Rebuilds what serialization skips. It attaches the given tree node, clears the selection
        /// and creates a new picture box with its drag and size handlers. It takes the position
        /// callback at index 6 of posAndSizeProcs, so the array must hold at least seven entries.
        /// Finally it rebinds the border and creates a fresh previewer on the inner rectangle.
        /// </summary>
        public void AfterDeserialize(TreeNode treeNode, DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs, UpdateNavigationCtrlDelegate updateNavigation, KeyEventHandler deleteKeyProc)
        {
            this.node = treeNode;
            this.Selected = false;
            //播放控件
            displayCtrl = new DraggablePictureBox(dragLimitInfo, IsSelected, PicturePaint, DisplayCtrlClicked);
            this.displayCtrl.SizeChangeByDrag += this.DisplayCtrlDragSizeChange;
            this.posAndSizeToTextBox = posAndSizeProcs[6];
            this.displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
            // The border is restored first, then given the border rectangle, then bound to the new
            // picture box.
            this.borderObj.AfterDeserialize();
            this.borderObj.SetRect(this.BorderRect);
            this.borderObj.PartitionCtrl = this.displayCtrl;
            //尺寸
            this.displayCtrl.Left = this.X * Tools.ZoomNumToCellWidth(this.ZoomNum);
            this.displayCtrl.Top = this.Y * Tools.ZoomNumToCellWidth(this.ZoomNum);
            this.displayCtrl.Width = this.Width * Tools.ZoomNumToCellWidth(this.ZoomNum);
            this.displayCtrl.Height = this.Height * Tools.ZoomNumToCellWidth(this.ZoomNum);
            //预览
            previewer = new TimingFreshPreviewer();
            this.previewer.PaintProc = PaintHelper;
            previewer.Rect = this.RectWithoutBorder;

            // Assigned only after displayCtrl exists, because the OnDelKey setter writes into it.
            this.OnDelKey = deleteKeyProc;
        }

        public void PackFile(Stream destStream)
        {

        }

        public void UnPackFile(Stream sourceStream)
        {

        }

    }
}
