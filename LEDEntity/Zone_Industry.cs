/*
 * Shows a label and a formatted sensor reading, with its unit, as one zone of an LED sign, laid
 * out in one row or in two centred lines. The public settings forward to a single playData object,
 * and the X/Y/Width/Height change hooks keep that object and the timed previewer aligned with the
 * rectangle inside the border. The design-surface image, the preview and SizeValid all render
 * through IndustryPlayDataHelper.GetIndustryBmp from the same settings. DrawToItemBmp follows a
 * separate uiParam-driven layout that also records the reading's absolute position in param. After
 * deserialization, AfterDeserialize must run before the zone is shown, because it rebuilds the
 * non-serialized display control and previewer.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using LEDCommon;
using LEDTypes;
using LEDPlayData;
using LEDPreview;
using LEDTools;

namespace LEDEntity
{
    /// <summary>
    /// Zone_Industry
    /// </summary>
    [Serializable]
    public class Zone_Industry : Partition, IGetPropertyPageIndex, IPackFile, IPartitionAfterDeserialize, ILanguage, ICloneable
    {
      

        #region 具体立屏特有属性
        /// <summary>
        /// Every property in this region only reads and writes the matching member of playData, so
        /// the zone keeps no second copy of these settings.
        /// </summary>
        public Font Ft { get { return playData.Ft; } set { playData.Ft = value; } }
        public string Text { get { return playData.Text; } set { playData.Text = value; } }
        public Color NormalColor { get { return playData.NormalColor; } set { playData.NormalColor = value; } }
        public Color WarningColor { get { return playData.WarningColor; } set { playData.WarningColor = value; } }
        public string WordLib { get { return playData.WordLib; } set { playData.WordLib = value; } }
        public string DefaultWordLib { get { return playData.DefaultWordLib; } set { playData.DefaultWordLib = value; } }
        public int Alarm { get { return playData.Alarm; } set { playData.Alarm = value; } }
        public LineMode LineMode { get { return playData.LineMode; } set { playData.LineMode = value; } }
        public AlignMode AlignMode { get { return playData.AlignMode; } set { playData.AlignMode = value; } }
        public string Unit { get { return playData.Unit; } set { playData.Unit = value; } }
        public int IntBit { get { return playData.IntBit; } set { playData.IntBit = value; } }
        public int FloatBit { get { return playData.FloatBit; } set { playData.FloatBit = value; } }
        public int SensorNumber { get { return playData.SensorNumber; } set { playData.SensorNumber = value; } }
        #endregion

        #region 公共方法实现
        /// <summary>
        /// Filled by UIParamToParam and, for temperatureX/temperatureY, by ShowItem while the
        /// layout is drawn.
        /// </summary>
        private S_Industry param = new S_Industry();

        /// <summary>
        /// Not serialized; AfterDeserialize builds a new control with the drag limits and callbacks
        /// supplied at that time.
        /// </summary>
        [NonSerialized]
        private DraggablePictureBox displayCtrl = null;

        /// <summary>
        /// A struct, so assigning it (as Clone does) copies every field, while the Font inside is
        /// still a shared reference.
        /// </summary>
        public UIParam uiParam;

        public override Layer ShowLayer
        {
            get { return Layer.Layer1; }
        }

        public override bool HaveBackground
        {
            get { return true; }
        }

        public override Size DefaultSize
        {
            get { return new Size(80, 16); }
        }

        public override int TreeImgIndex
        {
            get { return 11; }
        }

        /// <summary>
        /// Forwards straight to displayCtrl, so it can be set only after the control exists;
        /// AfterDeserialize sets it last for this reason.
        /// </summary>
        public KeyEventHandler OnDelKey
        {
            set
            {
                displayCtrl.OnDelKey = value;
            }
        }

        public override PictureBox DisplayCtrl
        {
            get
            {
                return displayCtrl;
            }
        }

        /// <summary>
        /// A reading zone has a single frame, so it returns no bitmap list, reports no navigation
        /// and ignores frame-index writes, always returning -1.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public List<Bitmap> BmpList
        {
            get
            {
                return null;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool Navigationable
        {
            get
            {
                return false;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int BmpFrameIndex
        {
            get
            {
                return -1;
            }
            set
            {}
        }


        /// <summary>
        /// Whether the zone fits is decided entirely by the program.
        /// </summary>
        public override bool CanAddToProgram(LEDProgram program)
        {
            return program.CanReceiveIndustry(this);
        }

        /// <summary>
        /// The copy is built with no drag limits and the same position/size callback. It gets its
        /// own tree node whose Tag points back to it, and copies of the geometry, the reading
        /// settings and the border settings.
        /// </summary>
        public object Clone()
        {
            Zone_Industry instance = new Zone_Industry(null, this.posAndSizeToTextBox);
            instance.uiParam = this.uiParam;
            
            instance.node = new TreeNode();
            instance.node.Tag = instance;
            instance.node.ImageIndex = TreeImgIndex;
            instance.node.SelectedImageIndex = TreeImgIndex;
            instance.borderObj.UIPm = this.borderObj.UIPm;
            instance.displayCtrl.Width = this.displayCtrl.Width;
            instance.displayCtrl.Height = this.displayCtrl.Height;
            instance.posAndSize = this.posAndSize;
            instance.X = this.X;
            instance.Y = this.Y;
            instance.Width = this.Width;
            instance.Height = this.Height;
            instance.FloatBit = this.FloatBit;
            instance.Ft = this.Ft;
            instance.IntBit = this.IntBit;
            instance.LineMode = this.LineMode;
            instance.AlignMode = this.AlignMode;
            instance.DefaultWordLib = this.DefaultWordLib;
            instance.WordLib = this.WordLib;
            instance.SensorNumber = this.SensorNumber;
            instance.Text = this.Text;
            instance.NormalColor = this.NormalColor;
            instance.WarningColor = this.WarningColor;
            instance.Unit = this.Unit;
            instance.Alarm = this.Alarm;
            instance.BorderEnableFlag = this.BorderEnableFlag;
            instance.BorderEffect = this.BorderEffect;
            instance.BorderSpeed = this.BorderSpeed;
            instance.BorderIndex = this.BorderIndex;
            instance.BorderColor = this.BorderColor;

            // The border bitmap is cloned rather than shared, so disposing or editing one zone's
            // border leaves the copy's border untouched.
            Bitmap borderBmp = this.BorderBmp;
            if (null != borderBmp)
            {
                borderBmp = borderBmp.Clone() as Bitmap;
            }
            instance.BorderBmp = borderBmp;

            return instance;
        }

        public override void ChangeLanguage()
        {}

        /// <summary>
        /// Builds the content bitmap only so that IndustryPlayDataHelper.Pt can be read afterwards.
        /// The size is valid when that point lies inside the rectangle without the border, and the
        /// bitmap is disposed without being used.
        /// </summary>
        public override bool SizeValid()
        {
            using (Bitmap industryBmp = IndustryPlayDataHelper.GetIndustryBmp(
            RectWithoutBorder, true, Text, Ft, IntBit, FloatBit, LineMode, AlignMode, Unit, NormalColor))
            {
                bool valid = RectWithoutBorder.Contains(IndustryPlayDataHelper.Pt);

                return valid;
            }
        }

        #endregion

        /// <summary>
        /// Field initializers do not run when the object is deserialized, so AfterDeserialize
        /// creates this again and reattaches PreviewPaint.
        /// </summary>
        [NonSerialized]
        TimingFreshPreviewer previewer = new TimingFreshPreviewer();

        IndustryPlayData playData = new IndustryPlayData();

        /// <summary>
        /// The border object wraps the display control, so the control has to be created first.
        /// </summary>
        public Zone_Industry(DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeProc)
            : base()
        {
            displayCtrl = new DraggablePictureBox(
                dragLimitInfo, IsSelected, this.PicturePaint, this.DisplayCtrlClicked);

            displayCtrl.SizeChangeByDrag += this.DisplayCtrlDragSizeChange;

            borderObj = new PartitionBorder(displayCtrl);
            posAndSizeToTextBox = posAndSizeProc;
            displayCtrl.UpdatePosAndSize += this.UpdatePosAndSizeToTextBox;

            // Int32.Parse throws if the DftFontSize app setting is missing or not a whole number,
            // so constructing a zone needs that setting.
            Ft = new Font(Tools.GetDefaultFontname(), Int32.Parse(ConfigurationManager.AppSettings["DftFontSize"]));
            NormalColor = Color.Red;
            WarningColor = Color.Red;
            LineMode = LineMode.SingleLine;
            Unit = Tools.GetMsgFunc("Degree");
            IntBit = 2;
            FloatBit = 2;
            AlignMode = AlignMode.Center;
            Alarm = 100;
            SensorNumber = 1;
            
            previewer.PaintProc = this.PreviewPaint;
        }

        /// <summary>
        /// Lays out the label and the unit into a DisplaySize bitmap without the digits, then
        /// places that bitmap inside the border by offsetting it by the border thickness on both
        /// axes. base.DrawToItemBmp runs after the content is drawn.
        /// </summary>
        public override void DrawToItemBmp(Graphics g)
        {
            Bitmap itemBmp = new Bitmap(DisplaySize.Width, DisplaySize.Height);
            Graphics gp = Graphics.FromImage(itemBmp);

            try
            {
                DisplayImageBasePaint(gp, false);
            }
            finally
            {
                if (null != gp)
                {
                    gp.Dispose();
                }
            }

            g.DrawImage(itemBmp, X + borderObj.BorderHeight, Y + borderObj.BorderHeight);
            itemBmp.Dispose();

            base.DrawToItemBmp(g);
        }

        /// <summary>
        /// 控件参数到界面参数
        /// </summary>
        public override void UpdateUIParamToControls()
        {}
       
       

       

        #region IGetPropertyPageIndex Members

        /// <summary>
        /// A fixed page number picks this zone's property page.
        /// </summary>
        public int GetPropertyPageIndex()
        {
            return 11;
        }

        #endregion

        #region INavigation Members

        /// <summary>
        /// 更新导航条，此类中此方法为空实现
        /// </summary>
        public void UpdateNavigationCtrl()
        {}

        public void ShowPrevFrame()
        {}

        public void ShowNextFrame()
        {}

        public void ShowFirstFrame()
        {}

        public void ShowLastFrame()
        {}

        #endregion

        /// <summary>
        /// 界面参数转为对象参数
        /// </summary>
        private void UIParamToParam()
        {
            // Copies the uiParam digits, sensor and font into param. Position and size are shrunk
            // by the border on every side: with X=10 and a border of 1, x becomes 11 and width
            // becomes Width-2. The flag, the temperature switch, an alarm value of 50 and red for
            // both colours are written as constants rather than taken from the zone.
            param.flag = LedPlayDataContants.HumitureFlag;

            param.sensorNum = uiParam.sensorNum;
            param.x = X + borderObj.BorderHeight;
            param.y = Y + borderObj.BorderHeight;
            param.width = Width - borderObj.BorderHeight * 2;
            param.height = Height - borderObj.BorderHeight * 2;
            param.intDigits = uiParam.intBit;
            param.decimalDigits = uiParam.floatBit;
            param.temperatureEnable = 0;
            param.alarmValue = 50;
            param.normalColor = Tools.GetColorCode(Color.Red);
            param.alarmColor = Tools.GetColorCode(Color.Red);
            param.libraryFont = uiParam.font;

            return;
        }

        
        /// <summary>
        /// 生成以界面效果为参考的图层1图像
        /// </summary>
        protected override void GenerateShowBmp()
        {
            // Places the reading bitmap, which is the size of the rectangle inside the border,
            // together with the border bitmap on a Width by Height canvas, giving the layer-1
            // image in bmpShow.
            using (Bitmap industryBmp = IndustryPlayDataHelper.GetIndustryBmp(RectWithoutBorder,
            true, Text, Ft, IntBit, FloatBit, LineMode, AlignMode, Unit, NormalColor))
            {
                MergeBmp merge = new MergeBmp(Width, Height, borderObj.Bmp, industryBmp);
                this.bmpShow = merge.Merge();
            }
        }
        
       
       
        /// <summary>
        /// 格式化温湿度数值部分
        /// </summary>
        private string FormatHumiture(bool signBitIncluded)
        {
            // Takes the last intBit characters of "-1234" and the first floatBit characters of
            // "56". Substring throws if intBit is above 5 or floatBit is above 2. With intBit 2,
            // floatBit 2 and the sign included, the result is "34", then "-34", then "-34.56".
            // With floatBit 0 no point is added.
            string s = "-1234";
            string decimalDigits = "56";
            string value = "";

            value += s.Substring(s.Length - uiParam.intBit, uiParam.intBit);
            if (signBitIncluded)
                value = "-" + value;

            if (0 != uiParam.floatBit)
            {
                value += ("." + decimalDigits.Substring(0, uiParam.floatBit));
            }

            return value;
        }

        /// <summary>
        /// The previewer calls this on its timer and draws the same content bitmap used by
        /// GenerateShowBmp at the preview's origin.
        /// </summary>
        private void PreviewPaint(Graphics g)
        {
            using (Bitmap industryBmp = IndustryPlayDataHelper.GetIndustryBmp(RectWithoutBorder,
                true, Text, Ft, IntBit, FloatBit, LineMode, AlignMode, Unit, NormalColor))
            {
                g.DrawImage(industryBmp, 0, 0);
            }
        }

        /// <summary>
        /// 基本图像组成部分的绘制
        /// </summary>
        /// <param name="g"></param>
        private void DisplayImageBasePaint(Graphics g, bool paintNumbers)
        {
            // Both items are measured with the same font and no padding, so the gaps computed
            // below match what ShowItem draws.
            Size labelSize = TextRenderer.MeasureText(g, uiParam.displayTxt,
                uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding);

            // The reading is measured with its unit appended and after GetHumitureText, so the
            // minus sign and the point count as digit-width characters.
            Size humitureSize = TextRenderer.MeasureText(g, GetHumitureText(
                 FormatHumiture(true) + uiParam.unit), uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding);

            // One row splits the free width into three equal gaps: before the label, between the
            // label and the reading, and after the reading. With width 80, label 30 and reading
            // 26, x is 8, so the label runs from 8 to 38 and the reading starts at 46. Without a
            // label the reading is simply centred.
            if (LineMode.SingleLine == uiParam.lineMode)
            {
                int x;

                if (0 == labelSize.Width)
                {
                    x = (DisplaySize.Width - humitureSize.Width) / 2;
                }
                else
                {
                    x = (DisplaySize.Width - labelSize.Width - humitureSize.Width) / 3;
                }

                int startX = x;
                int startY = DisplaySize.Height / 2 - labelSize.Height / 2;
                if (0 != labelSize.Width)
                {
                    ShowItem(ItemFlag.Text, ref startX, startY, g, paintNumbers);
                    startX = startX + x;
                }

                startY = DisplaySize.Height / 2 - humitureSize.Height / 2;
                ShowItem(ItemFlag.Industry, ref startX, startY, g, paintNumbers);
            }
            else
            {
                int y = (DisplaySize.Height - labelSize.Height - humitureSize.Height) / 3;
                int startX = DisplaySize.Width / 2 - labelSize.Width / 2;
                int startY = y;
                ShowItem(ItemFlag.Text, ref startX, startY, g, paintNumbers);

                startY = startY + y + labelSize.Height;
                startX = DisplaySize.Width / 2 - humitureSize.Width / 2;
                ShowItem(ItemFlag.Industry, ref startX, startY, g, paintNumbers);
            }
        }

        /// <summary>
        /// Swaps every '.' and '-' for '1' so that widths are measured as if every character were a
        /// digit. For example, "-34.56" is measured as "134156".
        /// </summary>
        private string GetHumitureText(string text)
        {
            string result = text;

            if (result.Contains("."))
            {
                result = result.Replace('.', '1');
            }

            if (result.Contains("-"))
            {
                result = result.Replace('-', '1');
            }

            return result;
        }

        /// <summary>
        /// 绘制属性
        /// </summary>
        /// <param name="itemFlag"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="g"></param>
        private void ShowItem(ItemFlag itemFlag, ref int x, int y, Graphics g, bool paintNumbers)
        {
            // x is passed by reference and advanced by the width of what was drawn, which places
            // the next item right after this one.
            if (ItemFlag.Text == itemFlag)
            {
                TextRenderer.DrawText(g, uiParam.displayTxt, uiParam.font,
                    new Point(x, y), uiParam.txtColor, TextFormatFlags.NoPadding);

                x = x + TextRenderer.MeasureText(g, uiParam.displayTxt,
                    uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width;
            }
            else if (ItemFlag.Industry == itemFlag)
            {
                // Records where the digits start in whole-sign coordinates: the local x plus the
                // zone's X plus the border thickness.
                param.temperatureX = x + X + borderObj.BorderHeight;
                param.temperatureY = y + Y + borderObj.BorderHeight;
                // When paintNumbers is false, the digits are not drawn but their width is still
                // skipped, so the unit lands where it would be with the digits present.
                if (paintNumbers)
                {
                    TextRenderer.DrawText(g, FormatHumiture(true), uiParam.font,
                        new Point(x, y), uiParam.color, TextFormatFlags.NoPadding);
                }

                x = x + TextRenderer.MeasureText(g, GetHumitureText(FormatHumiture(true)),
                    uiParam.font, new Size(0, 0), TextFormatFlags.NoPadding).Width;

                if ("" != uiParam.unit)
                {
                    TextRenderer.DrawText(g, uiParam.unit,
                    uiParam.font, new Point(x, y), uiParam.color, TextFormatFlags.NoPadding);
                }
            }
        }

        protected override IPreview GetPreviewInterface()
        {
            return previewer;
        }

        /// <summary>
        /// Each geometry hook copies the rectangle without the border into playData and the
        /// previewer before the base handling runs, so playback and preview never use the outer
        /// rectangle.
        /// </summary>
        protected override void XChanged()
        {
            playData.X = RectWithoutBorder.X;
            previewer.Rect = RectWithoutBorder;
            base.XChanged();
        }

        protected override void YChanged()
        {
            playData.Y = RectWithoutBorder.Y;
            previewer.Rect = RectWithoutBorder;
            base.YChanged();
        }

        protected override void WidthChanged()
        {
            playData.Width = RectWithoutBorder.Width;
            previewer.Rect = RectWithoutBorder;
            base.WidthChanged();
        }

        protected override void HeightChanged()
        {
            playData.Height = RectWithoutBorder.Height;
            previewer.Rect = RectWithoutBorder;
            base.HeightChanged();
        }

        protected  override ILedPartitionPlayData GetPlayData()
        {
            return playData;
        }

        #region 界面UI杂项
        /// <summary>
        /// 修改分区名字
        /// </summary>
        /// <param name="getNameFunc"></param>
        public override void ChangeName(LEDCommon.Func<string,string> getNameFunc)
        {
            // Renames only when a tree node exists; the name combines the looked-up "Industry"
            // text with the zone's Number.
            if (null != node)
            {
                node.Text = Partition.GenerateName(getNameFunc("Industry"), Number);
            }
        }

        #region 界面参数定义

        /// <summary>
        /// 界面参数
        /// </summary>
        [Serializable]
        public struct UIParam
        {
            public int x;            //位置
            public int y;
            public int width;        //展示区域宽高
            public int height;
            public int sensorNum;    //工控机编号
            public int sensorNumIndex;
            public String unit;
            public int intBit;       //整数位数
            public int intBitIndex;
            public int floatBit;     //小数位数
            public int floatBitIndex;
            public String displayTxt;
            public Color txtColor;    //文本颜色
            public Font font;        //字体
            public String fontName;
            public int fontSize;     //字号
            public Color color;      //颜色
            public int colorIndex;
            public LineMode lineMode;
        }

        /// <summary>
        /// Chooses the branch taken by ShowItem.
        /// </summary>
        private enum ItemFlag
        {
            Text,
            Industry
        }

        #endregion

        #endregion

        public void PreparePreviewData()
        {}

        /// <summary>
        /// Starts the timed preview, which repaints through PreviewPaint.
        /// </summary>
        public void Start()
        {
            previewer.Start();
        }

        /// <summary>
        /// Rebuilds everything that was not serialized: the previewer, the tree node link, the
        /// display control and its handlers, and the border's control link.
        /// </summary>
        public void AfterDeserialize(TreeNode treeNode,
            DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs,
            UpdateNavigationCtrlDelegate updateNavigation, KeyEventHandler deleteKeyProc)
        {
            previewer = new TimingFreshPreviewer();
            previewer.PaintProc = this.PreviewPaint;
            node = treeNode;
            this.Selected = false;

            displayCtrl = new DraggablePictureBox(
                dragLimitInfo, IsSelected, this.PicturePaint, this.DisplayCtrlClicked);

            displayCtrl.SizeChangeByDrag += this.DisplayCtrlDragSizeChange;

            // Takes the callback at index 9 of the shared array for this kind of zone.
            this.posAndSizeToTextBox = posAndSizeProcs[9];
            displayCtrl.UpdatePosAndSize += this.UpdatePosAndSizeToTextBox;

            borderObj.PartitionCtrl = displayCtrl;                      
            borderObj.AfterDeserialize();
            borderObj.SetRect(BorderRect);
            
            // Converts cell coordinates into screen pixels at the current zoom. If
            // ZoomNumToCellWidth returns 4, X=10 gives Left=40.
            displayCtrl.Left = X * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Top = Y * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Width = Width * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Height = Height * Tools.ZoomNumToCellWidth(ZoomNum);
           
            this.OnDelKey = deleteKeyProc;

            this.previewer.Rect = RectWithoutBorder;
        }

        #region IPackFile Members

        public void PackFile(Stream destStream)
        {}

        public void UnPackFile(Stream sourceStream)
        {}

        #endregion
        /// <summary>
        /// After a drag resize, the zone is queued for background reparsing instead of being
        /// redrawn here.
        /// </summary>
        private void DisplayCtrlDragSizeChange()
        {
            PartitionBackgroundWorker.AddParseListItem(this);
        }
    }
}
