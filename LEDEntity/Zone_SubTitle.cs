/*
 * Turns a rich-text subtitle, or an animation rendered from a movie, into one list of bitmaps and
 * feeds it to two places: the play data sent to the sign and the frame list used by the live
 * previewer. Parse decides where the bitmaps come from, stores them in cacheBmpList, and then
 * rebuilds the play data and the preview from that shared cache. Fields that cannot be serialized
 * are rebuilt in two steps after loading: OnDeserialized recreates the background and fixes its
 * flash path, and AfterDeserialize recreates the controls and queues a reparse. An optional
 * animated background zone contributes its own play data and previews only while BgEnabled is
 * true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LEDPlayData;
using LEDCommon;
using LEDTypes;
using LEDPreview;
using System.Xml;
using System.Drawing;
using LEDEffect;
using System.Configuration;
using System.IO;
using System.Globalization;
using System.Runtime.Serialization;
using LEDTools;
using LEDLib;

namespace LEDEntity
{
    [Serializable]
    public class Zone_SubTitle : Partition, IGetPropertyPageIndex, IBmpNavigation, IPackFile, IPartitionAfterDeserialize, ICloneable,IFullPreview,ISwfText
    {
        /// <summary>
        /// Not serialized, so AfterDeserialize must build a new one; members that touch it, such as
        /// OnDelKey, need it to exist first.
        /// </summary>
        [NonSerialized]
        private DraggablePictureBox displayCtrl;
        /// <summary>
        /// Holds the text and its rendered pages; it is serialized with the zone and its file
        /// travels through PackFile and UnPackFile.
        /// </summary>
        RtfText rtfObj;
        /// <summary>
        /// A value copy is made wherever it is assigned, so copies in frames or clones do not
        /// change the zone's own settings.
        /// </summary>
        FrameAttr effect;

        /// <summary>
        /// Serialized play data; DataParse replaces its frame list and the X/Y/Width/Height
        /// overrides keep its rectangle in step.
        /// </summary>
        ImageTextPlayData playData = new ImageTextPlayData();

        [NonSerialized]
        MultiActPreviewer multiActParticipant = new MultiActPreviewer(false);

        /// <summary>
        /// The previewer keeps a reference to this list, so PreviewParse refills it in place; a new
        /// list needs SetFrameList again.
        /// </summary>
        [NonSerialized]
        List<FrameEachPicture> previewFrameList = new List<FrameEachPicture>();

        /// <summary>
        /// When true, the bitmaps come from GenerateAnimation's player instead of the RTF text, and
        /// the effect is forced to splicing.
        /// </summary>
        private bool isAnimation;

        public SwfMovie Movie
        {
            get { return movie; }
            set { movie = value; }
        }
        [NonSerialized]
        private SwfMovie movie;

        /// <summary>
        /// The movie is not serialized, so its parameters and name survive a save as these two
        /// strings and are applied again by Relocate.
        /// </summary>
        private string animationParamXml;

        private string animationName;

        public Color BgColor
        {
            get
            {
                return RtfObj.BgColor;
            }
            // Writes the colour to both the text and the play data, so the preview and the output
            // use the same background.
            set
            {


                RtfObj.BgColor = value;
                playData.BgColor = value;
            }
        }

        public int LineSpace
        {
            get
            {
                return rtfObj.LineSpace;
            }
            set
            {
                rtfObj.LineSpace = value;
            }
        }

        public override bool BmpAdjustable
        {
            get { return true; }
        }

        public override Layer ShowLayer
        {
            get { return default(Layer); }
        }

        public override bool HaveBackground
        {
            get { return borderObj.Enabled; }
        }

        public override Size DefaultSize
        {
            get { return new Size(64, 16); }
        }

        public override PictureBox DisplayCtrl
        {
            get { return displayCtrl; }
        }

        public RtfText RtfObj
        {
            get { return rtfObj; }
        }

        public bool Navigationable
        {
            get { return true; }
        }

        public int BmpFrameIndex
        {
            get
            {
                return rtfObj.BmpFrameIndex;
            }
            // Moving to another page redraws straight away, so the picture box always shows the
            // selected frame.
            set
            {
                rtfObj.BmpFrameIndex = value;
                Redraw();
            }
        }

        public KeyEventHandler OnDelKey
        {
            // Forwards to the picture box, so it only works after displayCtrl has been created.
            set { displayCtrl.OnDelKey = value; }
        }

        public override int TreeImgIndex
        {
            get { return 2; }
        }

        public FrameAttr Effect
        {
            get { return effect; }
            set { effect = value; }
        }

        [NonSerialized]
        private XmlElement cacheXmlElement;

        /// <summary>
        /// Builds the picture box and border, shares the preview frame list with the previewer, and
        /// loads the default effect from app settings.
        /// </summary>
        public Zone_SubTitle(DragInfo dragLimitInfo,
            UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeProc,
            UpdateNavigationCtrlDelegate updateNavigation, int defaultSpeed)
        {
            multiActParticipant.PvType = PreviewType.eDefault;
            displayCtrl
                = new DraggablePictureBox(dragLimitInfo, IsSelected, PicturePaint, DisplayCtrlClicked);
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;

            posAndSizeToTextBox = posAndSizeProc;
            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
            updateNavigationCtrl = updateNavigation;
            rtfObj = new RtfText();
            // A 1x1 placeholder until the zone's real display size is known, as set in
            // ClientChange or SetInitText.
            rtfObj.DisplaySize = new Size(1, 1);
            borderObj = new PartitionBorder(displayCtrl);
            multiActParticipant.SetFrameList(previewFrameList);

            // byte.Parse throws if a key is missing or its value is outside 0–255, so construction
            // fails without these settings.
            effect.effect = byte.Parse(ConfigurationManager.AppSettings["DftTextEffect"]);
            effect.stayTime = byte.Parse(ConfigurationManager.AppSettings["DftTextStay"]);
            effect.exitType = byte.Parse(ConfigurationManager.AppSettings["DftTextExit"]);
            // The cast keeps only the low byte, so a speed of 300 becomes 44.
            effect.speed = (byte)defaultSpeed;

            // The background zone is created even when it is disabled, so BgEnabled and
            // BgFlashPath can use it at any time.
            CreateBg();
        }

        void DisplayCtrlDragSizeChange()
        {
            // A drag resize does not parse directly; the zone is queued on the background worker,
            // which parses it later.
            PartitionBackgroundWorker.AddParseListItem(this);
        }


        /// <summary>
        /// Rebuilds everything marked NonSerialized after loading: the previewer and its frame
        /// list, the picture box, delegates, the tree node and the delete-key handler.
        /// </summary>
        public void AfterDeserialize(TreeNode treeNode, DragInfo dragLimitInfo,
            UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs,
            UpdateNavigationCtrlDelegate updateNavigation, KeyEventHandler deleteKeyProc)
        {
            // These are null after deserialization, and PreviewParse cannot fill a list the
            // previewer does not share.
            multiActParticipant = new MultiActPreviewer(false);
            multiActParticipant.PvType = PreviewType.eDefault;
            previewFrameList = new List<FrameEachPicture>();
            multiActParticipant.SetFrameList(previewFrameList);

            updateNavigationCtrl = updateNavigation;
            node = treeNode;
            Selected = false;
            displayCtrl
                  = new DraggablePictureBox(dragLimitInfo, IsSelected, PicturePaint, DisplayCtrlClicked);
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;

            // Only the first of the given position callbacks is used for this zone.
            posAndSizeToTextBox = posAndSizeProcs[0];
            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;

            rtfObj.AfterDeserialize();
            borderObj.AfterDeserialize();
            borderObj.SetRect(BorderRect);
            borderObj.PartitionCtrl = displayCtrl;
            //设定分区位置及尺寸
            displayCtrl.Left = X * Tools.ZoomNumToCellWidth(ZoomNum);
            // Stored positions are in cells; multiplying by the cell width for the current zoom
            // gives pixels, so X = 3 at a cell width of 4 places the control at 12.
            displayCtrl.Top = Y * Tools.ZoomNumToCellWidth(ZoomNum);

            displayCtrl.Width = Width * Tools.ZoomNumToCellWidth(ZoomNum);

            displayCtrl.Height = Height * Tools.ZoomNumToCellWidth(ZoomNum);

            // Bitmaps are not serialized, so the zone is queued for a fresh parse before it can
            // preview or play.
            PartitionBackgroundWorker.AddParseListItem(this);

            // Set last because it forwards to the picture box created above.
            OnDelKey = deleteKeyProc;
        }

        #region 属性
        public int GetPropertyPageIndex()
        {
            return 2;
        }

        public void Start()
        {
            multiActParticipant.Start();
        }

        /// <summary>
        /// Pushes position and size to the text boxes, then reloads the text from its file.
        /// </summary>
        public override void UpdateUIParamToControls()
        {
            UpdatePosAndSizeToTextBox();
            rtfObj.LoadFile();
        }

        public void UpdateNavigationCtrl()
        {
            if (updateNavigationCtrl != null) updateNavigationCtrl(this);
        }

        /// <summary>
        /// Each navigation method moves the page inside the text object and redraws, so
        /// BmpFrameIndex and the picture stay in step.
        /// </summary>
        public void ShowPrevFrame()
        {
            rtfObj.ShowPrevFrame();
            Redraw();
        }

        public void ShowNextFrame()
        {
            rtfObj.ShowNextFrame();
            Redraw();
        }

        public void ShowFirstFrame()
        {
            rtfObj.ShowFirstFrame();
            Redraw();
        }

        public void ShowLastFrame()
        {
            rtfObj.ShowLastFrame();
            Redraw();
        }
        #endregion

        [NonSerialized]
        UpdateNavigationCtrlDelegate updateNavigationCtrl;
        /// <summary>
        /// The last bitmaps produced, either rendered from the text or taken from the animation
        /// player; null until the first successful Parse or GenerateAnimation.
        /// </summary>
        [NonSerialized]
        IEnumerable<Bitmap> cacheBmpList;

        /// <summary>
        /// The order matters: the rectangle must be updated before the text is given the new size,
        /// and reparsed before the redraw.
        /// </summary>
        public override void ClientChange()
        {

            UpdateRect();
            rtfObj.DisplaySize = DisplaySize;
            Parse(true);
            Redraw();
        }


        public void UpdateRtfDisplaySize()
        {
            rtfObj.DisplaySize = DisplaySize;
        }

        /// <summary>
        /// Rebuilds the preview frames from cacheBmpList: one entry per bitmap, all with the same
        /// attributes and the effect given by Effect2.
        /// </summary>
        private void PreviewParse()
        {
            previewFrameList.Clear();


            FrameEachPicture frame = new FrameEachPicture();
            frame.attr = effect;
            // This changes only the copy in the frame; the zone's stored effect keeps the user's
            // choice.
            frame.attr.effect = (byte)Effect2;

            foreach (Bitmap bmp in cacheBmpList)
            {
                frame.bmp = bmp;
                previewFrameList.Add(frame);
            }
        }


        public override void Parse()
        {
            Parse(true);
        }


        /// <summary>
        /// With parseRtf false, the RTF pages are not re-rendered and only the cached pages are
        /// adjusted again to the current stretch, offset and size.
        /// </summary>
        public void Parse(bool parseRtf)
        {
            // In animation mode the text is skipped and cacheBmpList keeps whatever
            // GenerateAnimation stored.
            if (!IsAnimation)
            {
                if (parseRtf)
                {
                    rtfObj.UpdateBmpList((LEDCommon.Effect)effect.effect);
                }
                cacheBmpList = PartitionHelper.GetRtfBmpList(RtfObj, Effect, BmpHeightStretch, BmpYOffset, RectWithoutBorder.Size);
            }
            // If no bitmaps exist yet, the play data and preview keep their previous content.
            if (cacheBmpList != null)
            {
                DataParse();
                PreviewParse();
            }
        }

        public bool BgEnabled
        {
            get { return bgEnabled; }
            // Tells the owner to switch the background's play data on or off at once, so bg must
            // already exist.
            set
            {
                bgEnabled = value;
                OnPlayDataWrapperEnableChange(bg, bg.GetPlayDataWrapper(BgEnabled));
            }
        }
        private bool bgEnabled;

        public string BgFlashPath
        {
            get { return bgFlashPath; }
            // Also copied to the background's own arguments, so the background uses the same file.
            set
            {
                bgFlashPath = value;
                if (bg != null)
                {
                    bg.BgArgs.FlashPath = value;
                }
            }
        }
        private string bgFlashPath;

        /// <summary>
        /// Not serialized; CreateBg runs again in OnDeserialized so a loaded zone has a background
        /// object.
        /// </summary>
        [NonSerialized]
        private Zone_Background bg;

        /// <summary>
        /// Creates the background only once; a later call keeps the existing one with its settings.
        /// </summary>
        private void CreateBg()
        {
            if (bg == null)
            {
                bg = new Zone_Background(null, null, null);
                bg.BgArgs.BgType = BgType.ekSubTitleBg;
                bg.Speed = 1;
            }
        }

        public override bool CanAddToProgram(LEDProgram program)
        {
            return program.CanReceiveSubtitle(this);
        }

        /// <summary>
        /// The subtitle's own play data comes first, followed by the background's only while it is
        /// enabled.
        /// </summary>
        public override ILedPartitionPlayData[] GetPlayDatas()
        {
            List<ILedPartitionPlayData> result = new List<ILedPartitionPlayData>();
            result.AddRange(base.GetPlayDatas());

            if (BgEnabled && bg != null)
            {
                result.AddRange(bg.GetPlayDatas());
            }
            return result.ToArray();
        }

        private void DataParse()
        {

            playData.SetFrameList(GetFrameList());
        }
        /// <summary>
        /// Produces a single Frame that carries every cached bitmap, so the whole subtitle plays as
        /// one frame with one effect and speed.
        /// </summary>
        private List<Frame> GetFrameList()
        {
            List<Frame> list = new List<Frame>();
            // A local struct declared without new, so every field must be assigned before use; a
            // field added to Frame has to be set here too.
            Frame frame;

            frame.effect = (byte)Effect2;
            frame.speed = effect.speed;
            frame.stayTime = effect.stayTime;
            frame.exitType = effect.exitType;
            frame.playTimes = 1;
            frame.exitSpeed = 1;
            frame.stayTime2 = null;
            frame.reserved = new byte[2];

            frame.bmps = cacheBmpList;
            // Fills stayTime2 from the speed and stay time, replacing the null set above.
            frame.CalcStayTime2(false, effect.speed, effect.stayTime);

            list.Add(frame);

            return list;
        }

        public void PackFile(Stream destStream)
        {
            rtfObj.PackFile(destStream);
        }

        public void UnPackFile(Stream sourceStream)
        {
            rtfObj.UnPackFile(sourceStream);
        }

        #region 【克隆】
        /// <summary>
        /// Makes a new zone with no drag limits, copies the settings and geometry, and parses it so
        /// it can play and preview at once.
        /// </summary>
        public object Clone()
        {
            Zone_SubTitle zone = new Zone_SubTitle(null, posAndSizeToTextBox, updateNavigationCtrl, effect.speed)
            {
                movie = movie == null ? null : movie.Clone(),
                isAnimation = isAnimation
            };
            zone.RtfObj.WordSpace = RtfObj.WordSpace;
            // The clone gets its own copy of the text file in the temp folder, so editing one
            // zone's text does not change the other's.
            zone.RtfObj.Path = Tools.CopyToTempDir(RtfObj.Path);
            zone.effect = effect;
            zone.BorderObj.UIPm = borderObj.UIPm;
            zone.rtfObj.BmpSize = rtfObj.BmpSize;
            zone.RtfObj.DisplaySize = rtfObj.DisplaySize;

            zone.node = new TreeNode();
            zone.node.ImageIndex = TreeImgIndex;
            zone.node.SelectedImageIndex = TreeImgIndex;
            zone.node.Tag = zone;
            zone.displayCtrl.Width = displayCtrl.Width;
            zone.displayCtrl.Height = displayCtrl.Height;
            zone.X = X;
            zone.Y = Y;
            zone.Width = Width;
            zone.Height = Height;
            zone.BorderEnableFlag = BorderEnableFlag;
            zone.BorderEffect = BorderEffect;
            zone.BorderSpeed = BorderSpeed;
            zone.BorderIndex = BorderIndex;
            zone.BorderColor = BorderColor;
            Bitmap bmp = BorderBmp;
            // The border bitmap is cloned so that disposing one zone's copy leaves the other's
            // intact.
            if (bmp != null) bmp = bmp.Clone() as Bitmap;
            zone.BorderBmp = bmp;


            //上面不能错，否则会引发PartitionPanel大小改变事件，导致分区位置和大小点击的append不正确，虽然AppendNodeToEnd中置了flag

            zone.posAndSize = posAndSize;

            // Rebuilds the clone's bitmaps, play data and preview from the copied text.
            zone.Parse(true);
            return zone;
        }
        #endregion

        public override bool SizeValid()
        {
            return true;
        }

        public override void ChangeLanguage()
        {
        }

        /// <summary>
        /// Subtitles set the program's play count helper to zero.
        /// </summary>
        public override void SetProgramPlayCountHelperField(ref int playCountHelper)
        {
            playCountHelper = 0;
        }


        public override IPreview[] GetPartitionPreviewInterfaces()
        {
            List<IPreview> list = new List<IPreview>();
            list.AddRange(base.GetPartitionPreviewInterfaces());
            if (BgEnabled && bg != null)
            {
                list.AddRange(bg.GetPartitionPreviewInterfaces());
            }
            // List.Remove drops only one match per call, so the loop runs until every null preview
            // has been removed.
            while (list.Remove(null)) { }
            return list.ToArray();
        }

        /// <summary>
        /// The display size must be set before the text so the first render uses the inner
        /// rectangle.
        /// </summary>
        public void SetInitText(string initText)
        {
            rtfObj.DisplaySize = RectWithoutBorder.Size;
            rtfObj.SetInitText(initText);
            Parse(true);
        }

        /// <summary>
        /// Draws the editor picture: the current page centred, adjusted, colour-filtered and set on
        /// the background colour, then merged with the border into bmpShow.
        /// </summary>
        protected override void GenerateShowBmp()
        {
            using (Bitmap bmp = BmpTools.ShowCenterBmp(rtfObj.CurrentPage, rtfObj.DisplaySize))
            {
                using (Bitmap tmpBmp = ImageHelper.NewBmp(RectWithoutBorder.Width, RectWithoutBorder.Height))
                {
                    using (Graphics g = Graphics.FromImage(tmpBmp))
                    {
                        // A placeholder showing the node's name, used in animation mode where no
                        // text page is shown.
                        string txt = node != null ? node.Text : "";
                        g.DrawString(txt, SystemFonts.CaptionFont, SystemBrushes.ControlLight,
                            new RectangleF(new PointF(), new SizeF(tmpBmp.Width, tmpBmp.Height)));
                    }


                    using (Bitmap adjustedBmp = BITools.GetMicroAdjustBmp(bmp, BmpHeightStretch, BmpYOffset, true))
                    {
                        // If FilterLevel is missing from the settings, a level of 100 is used.
                        ImageHelper.ColorFilter(adjustedBmp, GrayLevel,int.Parse(ConfigurationManager.AppSettings["FilterLevel"] ?? "100"));

                        Bitmap contentBmp = ImageHelper.AppendBackground(adjustedBmp, BgColor, true);
                        Bitmap partitionBmp = IsAnimation ? tmpBmp : contentBmp;
                        MergeBmp mergeBmp = new MergeBmp(Width, Height, borderObj.Bmp, partitionBmp);
                        bmpShow = mergeBmp.Merge();
                        contentBmp.Dispose();
                    }
                }
            }
        }



        protected override IPreview GetPreviewInterface()
        {
            return multiActParticipant;
        }

        protected override void SupportedEffectsChanged()
        {
            multiActParticipant.Effects = SupportedEffects;
        }

        /// <summary>
        /// Each geometry override sends the inner rectangle, border excluded, to both the play data
        /// and the previewer before the base handling.
        /// </summary>
        protected override void XChanged()
        {
            playData.SetX(RectWithoutBorder.X);
            multiActParticipant.Rect = RectWithoutBorder;
            base.XChanged();
        }
        protected override void YChanged()
        {
            playData.SetY(RectWithoutBorder.Y);
            multiActParticipant.Rect = RectWithoutBorder;
            base.YChanged();
        }
        protected override void WidthChanged()
        {
            playData.SetWidth(RectWithoutBorder.Width);
            multiActParticipant.Rect = RectWithoutBorder;
            base.WidthChanged();
        }
        protected override void HeightChanged()
        {
            playData.SetHeight(RectWithoutBorder.Height);
            multiActParticipant.Rect = RectWithoutBorder;
            base.HeightChanged();
        }

        protected override ILedPartitionPlayData GetPlayData()
        {
            return playData;
        }

        public int GetFrameCount()
        {
            return rtfObj.GetFrameCount();
        }

        /// <summary>
        /// Without a background, reading gives 0 and writing is ignored.
        /// </summary>
        public int BgSpeed
        {
            get
            {
                if (BgEnabled)
                {
                    return bg.Speed;
                }
                return 0;
            }
            set
            {
                if (BgEnabled)
                {
                    bg.Speed = value;
                }
            }
        }

        public PreviewType BgViewType
        {
            get
            {
                if (BgEnabled)
                {
                    return bg.BgArgs.ViewType;
                }
                // Without a background, the foreground view type is reported and writing is
                // ignored.
                return PreviewType.eForeground;
            }
            set
            {
                if (BgEnabled)
                {
                    bg.BgArgs.ViewType = value;
                }
            }
        }

        public bool IsAnimation
        {
            get { return isAnimation; }
            set { isAnimation = value; }
        }
        /// <summary>
        /// Runs during deserialization: recreates the background and moves a saved flash path into
        /// the fixed flash folder, keeping only the file name.
        /// </summary>
        [OnDeserialized()]
        void OnDeserialized(StreamingContext context)
        {
            CreateBg();
            if (!string.IsNullOrEmpty(BgFlashPath))
            {
                // For example, a saved path ending in wave.swf becomes wave.swf inside
                // PathManager.FixedFlashPath; if that file is missing, the background is turned
                // off.
                string fileName = Path.GetFileName(BgFlashPath);
                BgFlashPath = Path.Combine(PathManager.FixedFlashPath, fileName);
                if (!File.Exists(BgFlashPath))
                {
                    BgEnabled = false;
                }
                else
                {
                    bg.BgArgs.FlashPath = BgFlashPath;
                }
            }
        }

        /// <summary>
        /// The effect that is actually played: splicing in animation mode, otherwise the stored
        /// effect.
        /// </summary>
        LEDCommon.Effect Effect2
        {
            get
            {
                return IsAnimation ? LEDCommon.Effect.ekEffect_Splicing2 : (LEDCommon.Effect)Effect.effect;
            }
        }

        /// <summary>
        /// Reads the text file and copies its plain text and its first character's colour and font
        /// into the movie's parameters.
        /// </summary>
        void RefreshAnimationParam()
        {
            using (RichTextBox richTextBox = new RichTextBox())
            {
                richTextBox.LoadFile(RtfObj.Path);
                // Selecting the first character makes SelectionColor and SelectionFont report that
                // character's formatting.
                richTextBox.Select(0, 1);
                movie.MovieParam.MovieString = richTextBox.Text.Replace("\n", "");
                movie.MovieParam.MovieColor1 = richTextBox.SelectionColor;
                movie.MovieParam.MovieTextSpace = RtfObj.WordSpace.ToString();
                // The invariant culture always writes a dot as the decimal sign, so a 10.5 point
                // font becomes "10.5" whatever the system locale.
                movie.MovieParam.MovieFontSize = richTextBox.SelectionFont.Size
                    .ToString(CultureInfo.InvariantCulture);
                movie.MovieParam.MovieFontFamily = richTextBox.SelectionFont.Name;
            }
        }

        /// <summary>
        /// Created on first use and then reused by every later SaveAnimationParam call.
        /// </summary>
        XmlElement CacheXmlElement
        {
            get
            {
                return cacheXmlElement ?? (cacheXmlElement
                    = new XmlDocument().CreateElement("AnimationNew"));
            }
        }

        protected override void BmpYOffsetChanged()
        {
            playData.BmpYOffset = BmpYOffset;
        }
        protected override void BmpHeightStretchChanged()
        {
            playData.BmpHeightStretch = BmpHeightStretch;
        }

        /// <summary>
        /// Acts only when BITools.ColorIsHigh returns true for the current and new colour; the text
        /// is then made red before the base change.
        /// </summary>
        public override void ChangeColor(ScreenColorType color)
        {
            if (BITools.ColorIsHigh(CurrentColor, color))
            {
                rtfObj.SetColor(Color.Red);
                base.ChangeColor(color);
            }
        }

        public override void ChangeName(LEDCommon.Func<string, string> getNameFunc)
        {
            if (null != node)
            {
                node.Text = GenerateName(getNameFunc("Subtitle"), Number);
            }
        }

        #region ISwfData Members

        /// <summary>
        /// Returns an empty list until bitmaps exist; otherwise one entry with the stored effect
        /// rather than Effect2.
        /// </summary>
        public IEnumerable<FullPreviewData> GetFullPreviewData()
        {
            List<FullPreviewData> list = new List<FullPreviewData>();
            if (cacheBmpList != null)
            {
                list.Add(new FullPreviewData
                {
                    Effect = (LEDCommon.Effect)Effect.effect,
                    Bitmaps = cacheBmpList
                });
            }
            return list;
        }
        #endregion

        #region ISwfParam Members

        /// <summary>
        /// Stores the movie's parameters as XML and its name in serialized fields; a failure is
        /// logged and the previously saved values are kept.
        /// </summary>
        public void SaveAnimationParam()
        {
            try
            {
                if (movie != null)
                {
                    animationParamXml = movie.MovieParam.GetXmlValue(CacheXmlElement).OuterXml;
                    animationName = movie.MovieData.Name;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format(
                    "Zone_Subtitle->SaveAnimationParam:{0}", ex.Message));
            }
        }

        /// <summary>
        /// The background is generated first, sized to the full rectangle with the border; the
        /// subtitle animation then fills the inner rectangle.
        /// </summary>
        public void GenerateAnimation()
        {
            if (bg != null && BgEnabled)
            {
                bg.X = BorderRect.X;
                bg.Y = BorderRect.Y;
                bg.Width = BorderRect.Width;
                bg.Height = BorderRect.Height;
                bg.GenerateAnimation();
            }

            if (IsAnimation)
            {
                RefreshAnimationParam();
                // The player runs in a modal dialog; its bitmaps are only read after the dialog
                // closes.
                using (FormAmPlayer form = new FormAmPlayer())
                {
                    form.Title = Tools.GetMsgFunc("GenerateAnimation");
                    AnimationPlayer player = new AnimationPlayer(
                        new Size(RectWithoutBorder.Width, RectWithoutBorder.Height), movie);
                    form.AddPlayer(player);
                    form.ShowDialog();
                    cacheBmpList = player.Bmps;
                    // Since IsAnimation is true, Parse leaves the text alone and builds the play
                    // data and preview from the player's bitmaps.
                    Parse();
                }
            }
        }

        /// <summary>
        /// Looks up a movie by the saved name and, if one is found, applies the saved parameter XML
        /// to it.
        /// </summary>
        public void Relocate(LEDCommon.Func<string, SwfMovie> getMovieFunc)
        {
            SwfMovie movie = getMovieFunc(animationName);
            if (movie != null)
            {
                try
                {
                    Movie = movie;
                    animationName = Movie.MovieData.Name;
                    // Any exception is swallowed, so Movie may already be replaced even if the
                    // saved parameters were not applied.
                    Movie.MovieParam.SetXmlValue(
                    new XmlDocument() { InnerXml = animationParamXml }.DocumentElement);
                }
                catch { }
            }
		}
        #endregion

    }
}
