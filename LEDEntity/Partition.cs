/*
 * Abstract base for one display area on the screen. It keeps the area's position and size in
 * unscaled units. The X, Y, Width and Height setters push scaled pixel values onto the subclass's
 * DisplayCtrl and then call hooks that mirror each value onto the optional border. Zoom and
 * UpdateRect copy geometry in the opposite directions between the fields and the control. Zoom
 * level, colour type and gray level come from the Tag objects two and one levels up the owning
 * TreeNode. Play data and preview interfaces are gathered border first, then the area itself.
 * Painting runs PicturePaint, then GenerateShowBmp, then SetShowedBmp, which clips the area to the
 * visible screen panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LEDCommon;
using LEDTypes;
using LEDTools;
using LEDPlayData;
using LEDPreview;

namespace LEDEntity
{
    /// <summary>
    /// Fields marked NonSerialized (node, bmpShow, supportedEffects, the event handler and
    /// posAndSizeToTextBox) come back null after deserialization and must be attached again before
    /// the members that use them are called.
    /// </summary>
    [Serializable]
    public abstract class Partition:IDisposable,ISelect,IIntersectsWith,ILanguage,IZoomObserver,IChangeColor,IChangeSize,IChangeName
    {
        /// <summary>
        /// Subclasses supply the control. The coordinate setters skip it when it is null, but Rect,
        /// DisplaySize, Zoom, UpdateRect and SetShowedBmp read it directly and so need it to exist.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public abstract PictureBox DisplayCtrl { get; }

        /// <summary>
        /// 在哪一层显示
        /// </summary>
        public abstract Layer ShowLayer { get; }

        /// <summary>
        /// 在program树中的图标
        /// </summary>
        public abstract int TreeImgIndex { get; }


        /// <summary>
        /// 是否有背景
        /// </summary>
        public abstract bool HaveBackground { get; }
        /// <summary>
        /// May return null; GetPartitionPreviewInterfaces removes null entries before it returns
        /// the array.
        /// </summary>
        protected abstract IPreview GetPreviewInterface(); 
        public abstract bool CanAddToProgram(LEDProgram program);
        public abstract bool SizeValid();


        /// <summary>
        /// x, y, width and height are unscaled units. The control's pixel geometry is each value
        /// times Tools.ZoomNumToCellWidth(ZoomNum), and a new area starts at 64 by 16.
        /// </summary>
        private int x;
        private int y;
        int width = 64;
        int height = 16;
        int number;
        int bmpYOffset;
        int bmpHeightStretch;

        /// <summary>
        /// 序号
        /// </summary>
        public int Number
        {
            get { return number; }
            set { number = value; }
        }

        /// <summary>
        /// The setter always calls BmpYOffsetChanged, even when the value is unchanged; subclasses
        /// react there.
        /// </summary>
        public int BmpYOffset
        {
            get { return bmpYOffset; }
            set
            {
                bmpYOffset = value;
                BmpYOffsetChanged();
            } 
        }

        [NonSerialized]
        protected TreeNode node;

        public S_PosAndSize posAndSize;

        /// <summary>
        /// Not serialized, so it is null after loading; PicturePaint regenerates it on demand when
        /// it is null.
        /// </summary>
        [NonSerialized]
        protected Bitmap bmpShow;

        /// <summary>
        /// 边框
        /// </summary>
        protected PartitionBorder borderObj;

        /// <summary>
        /// 颜色改变时，刷新当前分区的边框
        /// </summary>
        public virtual void ChangeColor(ScreenColorType color)
        {
            // The base class only recolours the border; subclasses override this to recolour their
            // content.
            if (this.borderObj != null)
            {
                this.borderObj.ChangeColor(color);
            }
        }

        /// <summary>
        /// 改变尺寸，调整分区大小，防止其超出屏范围
        /// </summary>
        public virtual void ChangeSize(Size sz)
        {
            // The border is resized against the new screen size before this area is clipped to it.
            if (this.borderObj != null)
            {
                this.borderObj.ChangeSize(sz);
            }

            // Example with a 128x32 screen and BorderHeight 2: X=100, Width=64 gives 164>128, so
            // tempWidth=128-100-4=24 and Width becomes 24. With X=126, tempWidth=-2, so the border
            // is disabled and Width=2 fills to the edge. X or Y at or past the edge is first reset
            // to 0.
            bool clipped = false;
            if (this.X >= sz.Width)
                this.X = 0;
            if (this.Y >= sz.Height)
                this.Y = 0;
            int borderHeight = 0;
            if (this.borderObj != null)
            {
                borderHeight = this.borderObj.BorderHeight;
            }
            if (this.X + this.Width > sz.Width)
            {
                int tempWidth = sz.Width - this.X - borderHeight * 2;
                if (tempWidth <= 0)
                {
                    // This branch reads borderObj without a null check, so it needs a border
                    // object.
                    this.borderObj.Enabled = false;
                    this.Width = sz.Width - this.X;
                }
                else
                {
                    this.Width = tempWidth;
                }
                clipped = true;
            }
            if (this.Y + this.Height > sz.Height)
            {
                int tempHeight = sz.Height - this.Y - borderHeight * 2;
                if (tempHeight <= 0)
                {
                    this.borderObj.Enabled = false;
                    this.Height = sz.Height - this.Y;
                }
                else
                {
                    this.Height = tempHeight;
                }
                clipped = true;
            }

            // Only width or height clipping sets clipped. A reset of X or Y alone updates the control
            // through the setter but does not call ClientChange.
            if (clipped)
            {
                this.ClientChange();
            }
        }
        /// <summary>
        /// 解析，解析过了之后分区就固定了，以后都不能再拖动了
        /// </summary>
        public virtual void Parse()
        { }

        /// <summary>
        /// Empty hooks that subclasses override to react to offset or stretch changes.
        /// </summary>
        protected virtual void BmpYOffsetChanged() { }
        protected virtual void BmpHeightStretchChanged() { }
        public int BmpHeightStretch
        {
            get { return this.bmpHeightStretch; }
            set
            {
                this.bmpHeightStretch = value;
                BmpHeightStretchChanged();
            }
        }
        /// <summary>
        /// The control is updated before XChanged runs, so the border sees the new value. Example:
        /// if ZoomNumToCellWidth returns 4, X=10 gives Left=40.
        /// </summary>
        public int X
        {
            get { return x; }
            set
            {
                x = value;
                if (DisplayCtrl != null)
                    DisplayCtrl.Left = x * Tools.ZoomNumToCellWidth(ZoomNum);
                XChanged();
            }
        }
        public int Y
        {
            get { return y; }
            set
            {
                y = value;
                if (DisplayCtrl != null)
                    DisplayCtrl.Top = y * Tools.ZoomNumToCellWidth(ZoomNum);
                YChanged();
            }
        }
        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                if (DisplayCtrl != null)
                    DisplayCtrl.Width = width * Tools.ZoomNumToCellWidth(ZoomNum);
                WidthChanged();
            }
        }
        public int Height
        {
            get { return height; }
            set
            {
                height = value;
                if (DisplayCtrl != null)
                    DisplayCtrl.Height = height * Tools.ZoomNumToCellWidth(ZoomNum);
                HeightChanged();
            }
        }

        /// <summary>
        /// 是否允许拉伸调整播放
        /// </summary>
        public virtual bool BmpAdjustable { get { return false; } }


        #region border properties
        /// <summary>
        /// Each of these properties reads or writes straight through to borderObj, so borderObj
        /// must be non-null before any of them is used; the property panel, which reads every
        /// property of an area (a background has no border), does not show them.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool BorderEnableFlag
        {
            get { return borderObj.Enabled; }
            set { borderObj.Enabled = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public ScreenColorType BorderColor
        {
            get { return borderObj.Color; }
            set { borderObj.Color = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public int BorderIndex
        {
            get { return borderObj.Index; }
            set { borderObj.Index = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public Bitmap BorderBmp
        {
            get { return borderObj.Bmp; }
            set { borderObj.Bmp = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public int BorderEffect
        {
            get { return borderObj.Effect; }
            set { borderObj.Effect = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public int BorderSpeed
        {
            get { return borderObj.Speed; }
            set { borderObj.Speed = value; }
        }
        #endregion

        #region position changed
        /// <summary>
        /// The position hooks keep the border's geometry equal to the area's outer rectangle;
        /// overrides should call the base method to keep that link.
        /// </summary>
        protected virtual void XChanged()
        {
            if (this.borderObj != null)
            {
                this.borderObj.X = this.X;
            }
        }
        protected virtual void YChanged()
        {
            if (this.borderObj != null)
            {
                this.borderObj.Y = this.Y;
            }
        }
        protected virtual void WidthChanged()
        {
            if (this.borderObj != null)
            {
                this.borderObj.Width = this.Width;
            }
        }
        protected virtual void HeightChanged()
        {
            if (this.borderObj != null)
            {
                this.borderObj.Height = this.Height;
            }
        }
        #endregion

        /// <summary>
        /// 分区支持的播放效果。
        /// </summary>
        [NonSerialized]
        int[] supportedEffects;

        /// <summary>
        /// 分区支持的播放效果。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int[] SupportedEffects
        {
            // A set array is returned as the same reference. When none is set, a new array holding
            // every Effect value is built on each call.
            get
            {
                if (supportedEffects != null)
                    return supportedEffects;
                else
                {
                    System.Collections.Generic.List<int> returnValue = new System.Collections.Generic.List<int>();
                    returnValue.Clear();
                    // One entry is added per enum name, so two names that share a value give that
                    // value twice.
                    foreach (string name in Enum.GetNames(typeof(Effect)))
                    {
                        returnValue.Add((int)Enum.Parse(typeof(Effect), name));
                    }
                    return returnValue.ToArray();
                }
            }
            set
            {
                supportedEffects = value;
                SupportedEffectsChanged();
            }
        }

        #region 属性
        public void SetBorderBmp(Bitmap bmp)
        {
            if (this.borderObj != null)
            {
                this.borderObj.SetBmp(bmp);
            }
        }
        #endregion

        /// <summary>
        /// 更新控件显示坐标，总是显示的是边框外部的区域
        /// </summary>
        public void UpdateDisplayPanelLocation()
        {
            // Places the control at the outer corner (X, Y) of BorderRect, which includes the
            // border, scaled to pixels at the screen's zoom.
            if (DisplayCtrl != null)
                DisplayCtrl.Location = new Point(BorderRect.X * ZoomMultiple, BorderRect.Y * ZoomMultiple);
        }
        [NonSerialized]
        private EventHandler<PlayDataWrapperEnabledChangeArgs> playDataWrapperEnableChangeHandler;
        /// <summary>
        /// Handlers are added both locally and to the border, but only if the border exists at the
        /// moment of subscription. OnPlayDataWrapperEnableChange raises the local list.
        /// </summary>
        public event EventHandler<PlayDataWrapperEnabledChangeArgs> PlayDataWrapperEnableChanged
        {
            add 
            {
                if (borderObj != null)
                {
                    borderObj.PlayDataWrapperEnableChanged += value;
                }
                playDataWrapperEnableChangeHandler += value;
            }
            remove 
            {
                if (borderObj != null)
                {
                    borderObj.PlayDataWrapperEnableChanged -= value;
                }
                playDataWrapperEnableChangeHandler -= value;
            }
        }

        protected virtual void SupportedEffectsChanged() { }

        #region Rect属性

        /// <summary>
        /// 显示区域的实际矩形大小
        /// </summary>
        public Rectangle Rect
        {
            // Pixel geometry of the control; IntersectsWith compares these values, while
            // BorderRect uses unscaled units.
            get { return new Rectangle(DisplayCtrl.Location, DisplayCtrl.Size); }
        }

        /// <summary>
        /// 显示区域的实际矩形大小，不包含拉伸系数。矩形大小包含边框
        /// </summary>
        public Rectangle BorderRect
        {
            get { return new Rectangle(this.X, this.Y, this.Width, this.Height); }
        }

        /// <summary>
        /// 显示区域的实际矩形大小，不包含拉伸系数
        /// </summary>
        public Rectangle RectWithoutBorder
        {
            get
            {
                // Example: BorderRect (0,0,64,16) with BorderHeight 2 gives (2,2,60,12). With
                // BorderHeight 10 the height would be -4, so it is clamped to 1.
                if (this.borderObj != null && this.borderObj.Enabled)
                {
                    int borderHeight = this.borderObj.BorderHeight;
                    int width = this.BorderRect.Width - 2 * borderHeight;
                    int height = this.BorderRect.Height - 2 * borderHeight;
                    return new Rectangle(this.BorderRect.X + borderHeight, this.BorderRect.Y + borderHeight, width <= 0 ? 1 : width, height <= 0 ? 1 : height);
                }
                else
                    return this.BorderRect;
            }
        }

        public Size DisplaySize
        {
            get
            {
                if (borderObj != null)
                {
                    // The border width is subtracted whenever a border object exists, even if it
                    // is disabled. Both sides are taken off in pixels and the result is converted
                    // back to units.
                    int width = Tools.GetActualSize(DisplayCtrl.Width - borderObj.BorderHeight * 2 * Tools.ZoomNumToCellWidth(ZoomNum), ZoomNum);
                    int height = Tools.GetActualSize(DisplayCtrl.Height - borderObj.BorderHeight * 2 * Tools.ZoomNumToCellWidth(ZoomNum), ZoomNum);
                    // Exactly zero shows the localized "WidthOrHeightToSmall" message. Zero and
                    // negative results are then clamped to 1 without further notice.
                    if (width == 0 || height == 0)
                    {
                        MessageBox.Show(Tools.GetMsgFunc("WidthOrHeightToSmall"));
                    }
                    return new Size(width <= 0 ? 1 : width, height <= 0 ? 1 : height);
                }
                else
                {
                    return new Size(Tools.GetActualSize(DisplayCtrl.Size.Width, ZoomNum), Tools.GetActualSize(DisplayCtrl.Size.Height, ZoomNum));
                }
            }
        }
        #endregion

        /// <summary>
        /// 缩放显示
        /// </summary>
        public virtual void Zoom()
        {
            // Sets the control directly instead of going through the setters, so the *Changed
            // hooks do not run; the border learns the new zoom through ZoomNum instead.
            DisplayCtrl.Left = X * Tools.ZoomNumToCellWidth(ZoomNum);
            DisplayCtrl.Top = Y * Tools.ZoomNumToCellWidth(ZoomNum);
            DisplayCtrl.Width = Width * Tools.ZoomNumToCellWidth(ZoomNum);
            DisplayCtrl.Height = Height * Tools.ZoomNumToCellWidth(ZoomNum);
            if(borderObj != null) borderObj.ZoomNum = ZoomNum;
            Redraw();
        }


        /// <summary>
        /// 获取分区（含边框）的所有播放数据
        /// </summary>
        public virtual ILedPartitionPlayData[] GetPlayDatas()
        {
            // The border's data comes first, then the area's own. The base GetPlayData returns
            // null, so without an override the array ends with a null entry.
            System.Collections.Generic.List<ILedPartitionPlayData> returnValue = new System.Collections.Generic.List<ILedPartitionPlayData>();
            if (this.borderObj != null && this.borderObj.Enabled)
            {
                returnValue.Add(this.borderObj.GetPlayData());
            }
            returnValue.Add(this.GetPlayData());
            return returnValue.ToArray();
        }

        /// <summary>
        /// 获取分区的播放数据
        /// </summary>
        protected virtual ILedPartitionPlayData GetPlayData()
        {
            return null;
        }


        /// <summary>
        /// Raises only the handlers stored locally by the PlayDataWrapperEnableChanged accessor,
        /// passing the caller's sender through.
        /// </summary>
        protected void OnPlayDataWrapperEnableChange(object sender, PlayDataWrapperEnabledChangeArgs args)
        {
            if (playDataWrapperEnableChangeHandler != null)
                playDataWrapperEnableChangeHandler(sender, args);
        }

        [System.ComponentModel.Browsable(false)]
        public DragInfo DragLimit
        {
            // Needs DisplayCtrl to be a DraggablePictureBox; with any other control the cast
            // yields null and the access throws.
            get { return (this.DisplayCtrl as DraggablePictureBox).DragLimit; }
            set { (this.DisplayCtrl as DraggablePictureBox).DragLimit = value; }
        }

        #region Property
        [System.ComponentModel.Browsable(false)]
        public PartitionBorder BorderObj
        {
            get { return borderObj; }
        }

        [System.ComponentModel.Browsable(false)]
        public TreeNode Node
        {
            get { return node; }
            set
            {
                // ZoomNum is read through the node's ancestors, so once the node changes the
                // border is given the zoom of the new screen.
                node = value;
                if(borderObj != null) borderObj.ZoomNum = ZoomNum;
            }
        }

        bool selected;
        /// <summary>
        /// 是否正在被选择中
        /// </summary>
        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }
        /// <summary>
        /// 当前颜色类型
        /// </summary>
        public ScreenColorType CurrentColor
        {
            // The tree runs screen, then program, then area: the program is the parent node's Tag
            // and the screen is the grandparent's. Both properties need the node to be attached.
            get { return ((LEDProgram)node.Parent.Tag).CurrentColor; }
        }
        /// <summary>
        /// 灰度蒙板灰度级别值
        /// </summary>
        public int GrayLevel
        {
            get { return ((LEDScreen)node.Parent.Parent.Tag).ScreenBasicConfig.ScreenGray; }
        }


        /// <summary>
        /// 缩放倍数。
        /// 缩放倍数不会引起实际显示尺寸的变化。
        /// </summary>
        public int ZoomNum
        {
            get
            {
                // A detached node, or one missing either ancestor, gives zoom 1, so the scaled
                // geometry equals the unscaled geometry.
                if (node == null || node.Parent == null || node.Parent.Parent == null)
                    return 1;
                else
                    return (node.Parent.Parent.Tag as LEDScreen).ZoomNum;
            }
        }

        public int ZoomMultiple
        {
            get { return Tools.ZoomNumToCellWidth(ZoomNum); }
        }
        #endregion

        /// <summary>
        /// 画到单个分区的BMP上
        /// </summary>
        public virtual void DrawToItemBmp(Graphics g)
        {
            if (this.borderObj != null)
                this.borderObj.DrawToItemBmp(g);
        }

        /// <summary>
        /// 产生节点命名
        /// </summary>
        /// <param name="type">节点类型名称</param>
        /// <param name="num">序号</param>
        public static string GenerateName(string type, int num)
        {
            // Example: GenerateName("Text", 3) returns "Text-3".
            return type + '-' + num;
        }
        /// <summary>
        /// 获得播放分区的预览接口，这是一个多层对象。
        /// 因此返回一个数组。
        /// </summary>
        public virtual IPreview[] GetPartitionPreviewInterfaces()
        {
            // Border first, then the area itself. The loop removes one null per pass until
            // List.Remove reports none left.
            System.Collections.Generic.List<IPreview> returnValue = new System.Collections.Generic.List<IPreview>();

            if (borderObj != null && borderObj.Enabled)
                returnValue.Add(borderObj.GetPreviewInterface());
            returnValue.Add(GetPreviewInterface());

            bool removed = true;
            while (removed)
            {
                removed = returnValue.Remove(null);
            }

            return returnValue.ToArray();
        }

        /// <summary>
        /// 包含几个对象，有边框的，包括边框在内
        /// </summary>
        public virtual int Count()
        {
            // Counts this area plus whatever the border reports about itself.
            if (borderObj != null)
                return 1 + borderObj.Count();
            else
                return 1;
        }

        /// <summary>
        /// 编辑区域发生改变时调用
        /// </summary>
        public virtual void ClientChange()
        {
            // UpdateRect runs first so the fields match the dragged or resized control before the
            // bitmap is regenerated at that size.
            UpdateRect();
            Redraw();
        }

        /// <summary>
        /// 设置播放数目记录辅助字段
        /// </summary>
        /// <param name="playCountHelper">记录辅助字段</param>
        public virtual void SetProgramPlayCountHelperField(ref int playCountHelper)
        {
        }

        /// <summary>
        /// 返回分区的默认尺寸，这个不好从公共地方拿到，只有选中这个分区之后再设
        /// </summary>
        public virtual Size DefaultSize
        {
            get
            {                
                // Subclasses override this; the base value of 64x64 differs from the 64x16 field
                // defaults.
                return new Size(64, 64);
            }
        }

        /// <summary>
        /// 更新矩形size属性
        /// </summary>
        public void UpdateRect()
        {
            // The reverse of the setters: pixel values are converted back to units, and each
            // assignment goes through its setter, which rescales the control and updates the
            // border.
            this.X = Tools.GetActualSize(DisplayCtrl.Left, ZoomNum);
            this.Y = Tools.GetActualSize(DisplayCtrl.Top, ZoomNum);
            this.Width = Tools.GetActualSize(DisplayCtrl.Width, ZoomNum);
            this.Height = Tools.GetActualSize(DisplayCtrl.Height, ZoomNum);
        }
        /// <summary>
        /// 判断当前分区是否被选中
        /// </summary>
        public bool IsSelected()
        {
            return Selected;
        }
        /// <summary>
        /// 显示分区
        /// </summary>
        public virtual void Redraw()
        {
            // Regenerates the bitmap, then invalidates the control. When the control is visible,
            // Invoke runs Update on its UI thread so the paint happens at once.
            GenerateShowBmp();
            if (DisplayCtrl != null)
            {
                DisplayCtrl.Invalidate();
                if (DisplayCtrl.Visible)
                    DisplayCtrl.Invoke(new LEDCommon.Action(() => DisplayCtrl.Update()));
            }
        }
        /// <summary>
        /// 判断分区是否可被解析
        /// </summary>
        public bool PartitionCanBeParsed
        {
            get
            {
                // True only when the node has both a parent and a grandparent, which are the
                // program and screen levels the other members read.
                bool canBeParsed = false;
                if (this.Node != null)
                {
                    if (this.Node.Parent != null)
                    {
                        if (this.Node.Parent.Parent != null)
                        {
                            canBeParsed = true;
                        }
                    }
                }
                return canBeParsed;
            }
        }

        /// <summary>
        /// 释放内存中的对象，释放之后，不能对分区进行任何引用操作
        /// </summary>
        public virtual void Dispose()
        {
            // 必须为true
            Dispose(true);

            // 通知垃圾回收器不再调用终结器（Finalizer）
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Refreshes the fields from the control first, then hands them to the delegate, which is
        /// not serialized and must be set beforehand.
        /// </summary>
        public void UpdatePosAndSizeToTextBox()
        {
            this.UpdateRect();
            posAndSizeToTextBox(this.x, this.y, this.Width, this.Height);
        }

        #region 碰撞检测
        /// <summary>
        /// Only Text with Text or Picture with Picture can collide; every other layer combination
        /// returns false.
        /// </summary>
        public bool IntersectsWith(IIntersectsWith iIntersect)
        {
            switch (this.ShowLayer)
            {
                case Layer.Text:
                    if (iIntersect.ShowLayer == Layer.Text)
                        return this.Rect.IntersectsWith(iIntersect.Rect);
                    break;
                case Layer.Picture:
                    if (iIntersect.ShowLayer == Layer.Picture)
                        return this.Rect.IntersectsWith(iIntersect.Rect);
                    break;
                default:
                    break;
            }
            return false;
        }
        #endregion

        protected void PicturePaint(object sender, PaintEventArgs e)
        {
            // Regenerates lazily, because bmpShow is null after loading or before the first
            // Redraw.
            if(bmpShow == null)
                GenerateShowBmp();
            this.SetShowedBmp(bmpShow, e.Graphics);
        }

        /// <summary>
        /// 产生显示bmp
        /// </summary>
        protected virtual void GenerateShowBmp()
        {
        }

        /// <summary>
        /// Draws only the part of the area lying inside the screen panel, which is the control's
        /// grandparent. Positions are measured in units relative to that panel.
        /// </summary>
        protected void SetShowedBmp(Bitmap source, Graphics picG)
        {
            Control screenPanel = this.DisplayCtrl.Parent.Parent;
            Rectangle rect_Screen = new Rectangle(0, 0, Tools.GetActualSize(screenPanel.Width, ZoomNum), Tools.GetActualSize(screenPanel.Height, ZoomNum));

            var p1 = new Point(Tools.GetActualSize(this.DisplayCtrl.Left + this.DisplayCtrl.Parent.Left, ZoomNum),
                Tools.GetActualSize(this.DisplayCtrl.Top + this.DisplayCtrl.Parent.Top, ZoomNum));
            var p2 = new Point(Tools.GetActualSize(this.DisplayCtrl.Right + this.DisplayCtrl.Parent.Left, ZoomNum),
                Tools.GetActualSize(this.DisplayCtrl.Bottom + this.DisplayCtrl.Parent.Top, ZoomNum));
            Rectangle rect_thisPanel = new Rectangle(p1, new Size(p2.X - p1.X, p2.Y - p1.Y));
            if (source != null && rect_Screen.IntersectsWith(rect_thisPanel))
            {
                Rectangle bmpRect = new Rectangle();
                // Example: panel-relative p1=(-5,2), size 64x16, screen 100x32. The intersection
                // is 59x16, so bmpRect=(5,0,59,16): source columns 5 to 63 are copied and drawn
                // starting at offset 5 inside the control.
                if (p1.X > 0)
                    bmpRect.X = 0;
                else
                    bmpRect.X = Math.Abs(p1.X);

                if (p1.Y > 0)
                    bmpRect.Y = 0;
                else
                    bmpRect.Y = Math.Abs(p1.Y);

                var tempRect = rect_thisPanel;
                tempRect.Intersect(rect_Screen);

                bmpRect.Width = tempRect.Width;
                bmpRect.Height = tempRect.Height;

                using (Bitmap bg = BITools.NewBmp(bmpRect.Width, bmpRect.Height))
                {
                    // At zoom 1 the dashed selection border is drawn straight onto the source
                    // bitmap itself. At other zooms it is drawn on the enlarged copy, and the
                    // offset is scaled by the cell width.
                    if (this.ZoomNum == 1)
                    {
                        using (Graphics sourceG = Graphics.FromImage(source))
                        {
                            BmpTools.ShowDashLineBorder(sourceG, source.Size, this.Selected);
                        }
                    }
                    using (Graphics picTempG = Graphics.FromImage(bg))
                    {
                        picTempG.DrawImage(source, new Rectangle(0, 0, bmpRect.Width, bmpRect.Height), bmpRect, GraphicsUnit.Pixel);
                    }
                    if (this.ZoomNum == 1)
                    {
                        picG.DrawImage(bg, bmpRect.X, bmpRect.Y);
                    }
                    else
                    {
                        using (Bitmap bmpTemp = BmpTools.GetCelledBmp(bg, this.ZoomNum))
                        {
                            using (Graphics picTempG = Graphics.FromImage(bmpTemp))
                            {
                                BmpTools.ShowDashLineBorder(picTempG, bmpTemp.Size, this.Selected);
                            }
                            picG.DrawImage(bmpTemp, bmpRect.X * Tools.ZoomNumToCellWidth(ZoomNum), bmpRect.Y * Tools.ZoomNumToCellWidth(ZoomNum));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Selects this area's node in its TreeView; the node must be attached to a tree.
        /// </summary>
        protected void DisplayCtrlClicked(object sender, MouseEventArgs e)
        {
            this.node.TreeView.SelectedNode = this.node;
        }

        protected bool disposed = false;
        /// <summary>
        /// The node is removed from the tree and the control disposed only when disposing is true.
        /// The node is cleared and the disposed flag set in every case, so a second call does
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.node != null)
                    {
                        this.node.Remove();
                    }
                    if (this.DisplayCtrl != null)
                    {
                        DisplayCtrl.Dispose();
                    }
                }

                this.node = null;
                this.disposed = true;
            }
        }

        public virtual void ChangeName(LEDCommon.Func<string, string> getNameFunc)
        {
        }

        public abstract void ChangeLanguage();

        public abstract void UpdateUIParamToControls();

        /// <summary>
        /// Not marked NonSerialized, so this delegate and its target are serialized along with the
        /// area.
        /// </summary>
        public RecoverPartitionNumDelegate recoverNumProc;
        [NonSerialized]
        protected UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeToTextBox;
    }
}
