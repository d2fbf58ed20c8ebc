/*
 * Holds the settings for a weather text zone on the sign and turns its rich text into bitmap
 * frames for both playback and preview. The constructor and AfterDeserialize attach a draggable
 * picture box and hand the same frame list to the previewer. Parse renders the text pages and
 * caches the bitmaps in cacheBmpList, then rebuilds both the play-data frame and the preview
 * frames from that cache. Position and size changes are copied into playData and the previewer.
 * GetWeatherFromInternet fetches a city's data and passes it to an optional callback.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LEDCommon;
using LEDLib;
using LEDPlayData;
using LEDPreview;
using LEDTools;
using LEDTypes;

namespace LEDEntity
{
    [Serializable]
    public class Zone_Weather : Partition, IGetPropertyPageIndex, IBmpNavigation, IPackFile,
        IPartitionAfterDeserialize, ICloneable, IFullPreview
    {
        /// <summary>
        /// Not serialized, so AfterDeserialize must build a new picture box and reattach its drag
        /// and resize handlers.
        /// </summary>
        [NonSerialized] private DraggablePictureBox displayCtrl;

        /// <summary>
        /// Serialized along with the zone; its frame list and geometry are rewritten by DataParse
        /// and by the X/Y/Width/Height overrides.
        /// </summary>
        private ImageTextPlayData playData = new ImageTextPlayData();

        /// <summary>
        /// Field initializers do not run when an object is deserialized, so AfterDeserialize builds
        /// this previewer again.
        /// </summary>
        [NonSerialized] private MultiActPreviewer multiActParticipant = new MultiActPreviewer(false);

        private RtfText rtfObj;

        /// <summary>
        /// The previewer holds this exact list instance. PreviewParse therefore clears and refills
        /// it instead of assigning a new list.
        /// </summary>
        [NonSerialized] private List<FrameEachPicture> previewFrameList = new List<FrameEachPicture>();

        private FrameAttr effect;

        [NonSerialized] private UpdateNavigationCtrlDelegate updateNavigationCtrl;

        /// <summary>
        /// Stays null until Parse gets a non-null result from PartitionHelper.GetRtfBmpList. Play
        /// data, preview frames and full preview all read this same sequence.
        /// </summary>
        [NonSerialized] private IEnumerable<Bitmap> cacheBmpList;
        #region Weather related

        private Color foreColor = Color.Red;

        private string province;

        private string city;

        /// <summary>
        /// Holds the last array returned by WebXmlGetWeather. It keeps its old contents when a
        /// fetch throws.
        /// </summary>
        private string[] weatherInfo;

        private bool todayOrFuture = true;

        private bool singleOrMultiLine = true;

        private bool autoOrManual = false;

        private string fontName;

        private string fontSize;

        private AlignMode alignStyle = AlignMode.Left;

        private bool isBold = false;

        private bool isItatlic = false;

        private bool isUnderline = false;

        private bool isVfont = false;

        private bool checkBoxCityChecked = true;

        private bool checkBoxWeatherChecked = true;

        private bool checkBoxTemperatureChecked = true;

        private bool checkBoxWindChecked = true;

        private bool checkBoxReportChecked = true;

        private bool checkBoxIndexChecked = true;

        private bool checkBoxNextDayChecked = false;

        private bool checkBoxThirdDayChecked = false;

        /// <summary>
        /// Optional callback that GetWeatherFromInternet calls with each new result; it is not
        /// serialized.
        /// </summary>
        [NonSerialized] private Action<string[]> refreshWeatherInfo;
        #endregion

        public Zone_Weather(DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeProc,
            UpdateNavigationCtrlDelegate updateNavigation)
        {
            // The previewer is a text preview and is bound to previewFrameList further down, so
            // frames built by Parse show up in it.
            multiActParticipant.PvType = PreviewType.pvText;
            // The picture box calls back into IsSelected, PicturePaint and DisplayCtrlClicked.
            // Resizing it by dragging queues this zone for a background reparse.
            displayCtrl = new DraggablePictureBox(dragLimitInfo,
                IsSelected, PicturePaint, DisplayCtrlClicked);
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;
            posAndSizeToTextBox = posAndSizeProc;
            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
            updateNavigationCtrl = updateNavigation;
            rtfObj = new RtfText();

            // Sized 1x1 until SetInitText or ClientChange sets the real inner size of the zone.
            rtfObj.DisplaySize = new Size(1, 1);
            borderObj = new PartitionBorder(displayCtrl);
            multiActParticipant.SetFrameList(previewFrameList);

            // byte.Parse throws if DftTextEffect or DftTextExit is missing from the app settings
            // or is not a value from 0 to 255, so construction fails without both.
            effect.effect = byte.Parse(ConfigurationManager.AppSettings["DftTextEffect"]);
            effect.exitType = byte.Parse(ConfigurationManager.AppSettings["DftTextExit"]);
        }

        private void DisplayCtrlDragSizeChange()
        {
            PartitionBackgroundWorker.AddParseListItem(this);
        }

        public Color ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                foreColor = value;
            }
        }

        public string Province
        {
            get
            {
                return province;
            }
            set
            {
                province = value;
            }
        }

        public string City
        {
            get
            {
                return city;
            }
            set
            {
                city = value;
                // When autoOrManual is false, each new city queues this zone on
                // WeatherBackgroundWorker. Setting the province queues nothing.
                if (!autoOrManual)
                {
                    WeatherBackgroundWorker.AddParseListItem(this);
                }
            }
        }

        public Action<string[]> RefreshWeatherInfo
        { 
            get
            {
                return refreshWeatherInfo;
            }
            set
            {
                refreshWeatherInfo = value;
            }
        }

        public bool TodayOrFuture
        {
            get
            {
                return todayOrFuture;
            }
            set
            {
                todayOrFuture = value;
            }
        }

        public bool SingleOrMultiLine
        {
            get
            {
                return singleOrMultiLine;
            }
            set
            {
                singleOrMultiLine = value;
            }
        }

        public bool AutoOrManual
        {
            get
            {
                return autoOrManual;
            }
            set
            {
                autoOrManual = value;
            }
        }

        public string FontName
        {
            get
            {
                return fontName;
            }
            set
            {
                fontName = value;
            }
        }

        public string FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value;
            }
        }

        public AlignMode AlignStyle
        {
            get
            {
                return alignStyle;
            }
            set
            {
                alignStyle = value;
            }
        }

        public bool IsBold
        {
            get
            {
                return isBold;
            }
            set
            {
                isBold = value;
            }
        }

        public bool IsItatlic
        {
            get
            {
                return isItatlic;
            }
            set
            {
                isItatlic = value;
            }
        }

        public bool IsUnderline
        {
            get
            {
                return isUnderline;
            }
            set
            {
                isUnderline = value;
            }
        }

        public bool IsVfont
        {
            get
            {
                return isVfont;
            }
            set
            {
                isVfont = value;
            }
        }

        public bool CheckBoxCityChecked
        {
            get
            {
                return checkBoxCityChecked;
            }
            set
            {
                checkBoxCityChecked = value;
            }
        }

        public bool CheckBoxWeatherChecked
        {
            get
            {
                return checkBoxWeatherChecked;
            }
            set
            {
                checkBoxWeatherChecked = value;
            }
        }

        public bool CheckBoxTemperatureChecked
        {
            get
            {
                return checkBoxTemperatureChecked;
            }
            set
            {
                checkBoxTemperatureChecked = value;
            }
        }

        public bool CheckBoxWindChecked
        {
            get
            {
                return checkBoxWindChecked;
            }
            set
            {
                checkBoxWindChecked = value;
            }
        }

        public bool CheckBoxReportChecked
        {
            get
            {
                return checkBoxReportChecked;
            }
            set
            {
                checkBoxReportChecked = value;
            }
        }

        public bool CheckBoxIndexChecked
        {
            get
            {
                return checkBoxIndexChecked;
            }
            set
            {
                checkBoxIndexChecked = value;
            }
        }

        public bool CheckBoxNextDayChecked
        {
            get
            {
                return checkBoxNextDayChecked;
            }
            set
            {
                checkBoxNextDayChecked = value;
            }
        }

        public bool CheckBoxThirdDayChecked
        {
            get
            {
                return checkBoxThirdDayChecked;
            }
            set
            {
                checkBoxThirdDayChecked = value;
            }
        }

        public Color BgColor
        {
            get
            {
                return RtfObj.BgColor;
            }
            set
            {
                // Both the rich text and the play data store the background colour, and this
                // setter keeps them the same.
                RtfObj.BgColor = value;
                playData.BgColor = value;
            }
        }

        /// <summary>
        /// True, so the base class exposes height stretch and Y offset; these feed Parse,
        /// GenerateShowBmp and playData.
        /// </summary>
        public override bool BmpAdjustable
        {
            get { return true; }
        }

        public RtfText RtfObj
        {
            get
            {
                return rtfObj;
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
        #region IBmpNavigation Members

        public override Layer ShowLayer
        {
            get { return Layer.ZONE_WEATHER; }
        }

        /// <summary>
        /// A background is reported only while the border is enabled.
        /// </summary>
        public override bool HaveBackground
        {
            get
            {
                return borderObj.Enabled;
            }
        }

        /// <summary>
        /// A new weather zone is 64 cells wide and 16 high.
        /// </summary>
        public override Size DefaultSize
        {
            get
            {
                return new Size(64, 16);
            }
        }

        public override PictureBox DisplayCtrl
        {
            get { return displayCtrl; }
        }

        public bool Navigationable
        {
            get { return true; }
        }

        public int BmpFrameIndex
        {
            get { return rtfObj.BmpFrameIndex; }
            // Moving to another rendered page repaints the control right away, so the navigation
            // buttons and the view stay in step.
            set
            {
                rtfObj.BmpFrameIndex = value;
                Redraw();
            }
        }

        public KeyEventHandler OnDelKey
        {
            set
            {
                displayCtrl.OnDelKey = value;
            }
        }
        #endregion

        public override int TreeImgIndex
        {
            get { return 10; }
        }

        public FrameAttr Effect
        {
            get
            {
                return effect;
            }
            set
            {
                effect = value;
            }
        }

        public override bool CanAddToProgram(LEDProgram program)
        {
            // The program decides whether it accepts the zone, for example if it limits how many
            // weather zones it holds.
            return program.CanReceiveWeather(this);
        }

        /// <summary>
        /// Adds no play data of its own beyond what the base returns. It copies the base array into
        /// a new array.
        /// </summary>
        public override ILedPartitionPlayData[] GetPlayDatas()
        {
            List<ILedPartitionPlayData> datas = new List<ILedPartitionPlayData>();
            datas.AddRange(base.GetPlayDatas());
            return datas.ToArray();
        }

        /// <summary>
        /// Builds a new zone and copies the text file, effect, border and geometry into it. The
        /// rich text file goes into the temp directory, so the copy does not share its file with
        /// the source. The clone gets its own tree node, which points back to it through Tag. The
        /// weather and font fields are not assigned here, so the clone keeps the values its
        /// constructor and field initializers give it.
        /// </summary>
        public object Clone()
        {
            // A null DragInfo is passed, so the clone's picture box has no drag limits.
            Zone_Weather zone = new Zone_Weather(null, posAndSizeToTextBox, updateNavigationCtrl);
            zone.RtfObj.WordSpace = RtfObj.WordSpace;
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

            // The border bitmap is cloned so that the two zones do not share one Bitmap object.
            Bitmap bmp = BorderBmp;
            if (bmp != null)
            {
                bmp = bmp.Clone() as Bitmap;
            }
            zone.BorderBmp = bmp;
            zone.posAndSize = posAndSize;
            // Done last, after size and text are set, so the clone's frames, play data and preview
            // list are built for its final size.
            zone.Parse(true);
            return zone;
        }

        public override bool SizeValid()
        {
            return true;
        }

        public override void ChangeLanguage()
        {

        }

        /// <summary>
        /// Always reports zero to the program's play-count helper.
        /// </summary>
        public override void SetProgramPlayCountHelperField(ref int playCountHelper)
        {
            playCountHelper = 0;
        }

        public override IPreview[] GetPartitionPreviewInterfaces()
        {
            List<IPreview> prevList = new List<IPreview>();
            prevList.AddRange(base.GetPartitionPreviewInterfaces());
            while (prevList.Remove(null)) ;
            return prevList.ToArray();
        }

        public void SetInitText(string initText)
        {
            // The display size has to match the inner rectangle before the text is set, because
            // the pages are laid out for that size. Parse(true) then rebuilds all frames.
            rtfObj.DisplaySize = RectWithoutBorder.Size;
            rtfObj.SetInitText(initText);
            Parse(true);
        }

        public int GetPropertyPageIndex()
        {
            return 10;
        }

        public void Start()
        {
            multiActParticipant.Start();
        }

        public override void UpdateUIParamToControls()
        {
            UpdatePosAndSizeToTextBox();
            // Reloads the rich text from its file once the position and size fields have been
            // updated.
            rtfObj.LoadFile();
        }

        public void UpdateNavigationCtrl()
        {
            if (updateNavigationCtrl != null) updateNavigationCtrl(this);
        }

        public void GetWeatherFromInternet()
        {
            // An empty or null city does nothing. Any exception from the web call or from the
            // callback is swallowed. In that case weatherInfo keeps its previous value, or has
            // already been replaced if only the callback threw.
            if (!string.IsNullOrEmpty(City))
            {
                try
                {
                    weatherInfo = WeatherHelper.WebXmlGetWeather(City);
                    if (RefreshWeatherInfo != null)
                    {
                        RefreshWeatherInfo(weatherInfo);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Rebuilds everything the serializer skipped: the previewer and its shared list, the
        /// picture box, the delegates and the border's link to the control. It then places the
        /// control, queues a reparse and sets the delete-key handler.
        /// </summary>
        public void AfterDeserialize(TreeNode treeNode, DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs,
            UpdateNavigationCtrlDelegate updateNavigation, KeyEventHandler deleteKeyProc)
        {
            multiActParticipant = new MultiActPreviewer(false);
            multiActParticipant.PvType = PreviewType.pvText;
            previewFrameList = new List<FrameEachPicture>();
            multiActParticipant.SetFrameList(previewFrameList);
            updateNavigationCtrl = updateNavigation;

            node = treeNode;
            Selected = false;
            displayCtrl = new DraggablePictureBox(dragLimitInfo,
                IsSelected, PicturePaint, DisplayCtrlClicked);
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;
            // Of the position and size procedures passed in, this zone takes the one at index 8.
            posAndSizeToTextBox = posAndSizeProcs[8];
            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
            // The rich text and the border restore their own state before the border gets its
            // rectangle and the new control.
            rtfObj.AfterDeserialize();
            borderObj.AfterDeserialize();
            borderObj.SetRect(BorderRect);
            borderObj.PartitionCtrl = displayCtrl;

            // Cell coordinates are scaled to pixels by the cell width for the current zoom. For
            // example, X = 3 at a cell width of 4 gives Left = 12. The same factor is used for
            // Top, Width and Height.
            displayCtrl.Left = X * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Top = Y * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Width = Width * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Height = Height * Tools.ZoomNumToCellWidth(ZoomNum);
            PartitionBackgroundWorker.AddParseListItem(this);

            OnDelKey = deleteKeyProc;
        }

        public override void ClientChange()
        {
            // UpdateRect runs first so DisplaySize already reflects the new client area when the
            // text is rendered again and redrawn.
            UpdateRect();
            rtfObj.DisplaySize = DisplaySize;
            Parse(true);
            Redraw();
        }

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

        public void UpdateRtfDisplaySize()
        {
            rtfObj.DisplaySize = DisplaySize;
        }

        /// <summary>
        /// Rebuilds the preview frames from the cached bitmaps. Each bitmap becomes one entry with
        /// the zone's effect attributes and its effect code.
        /// </summary>
        private void PreviewParse()
        {
            previewFrameList.Clear();
            FrameEachPicture fep = new FrameEachPicture();
            fep.attr = effect;
            fep.attr.effect = (byte)Effect2;
            // Throws if cacheBmpList is null. Parse calls this only after checking for that.
            foreach (Bitmap cacheBmp in cacheBmpList)
            {
                fep.bmp = cacheBmp;
                previewFrameList.Add(fep);
            }
        }

        public override void Parse()
        {
            Parse(true);
        }

        /// <summary>
        /// When parseRtf is false, the text is not rendered again; the existing pages are only
        /// re-sliced with the current effect, stretch, offset and inner size. A null result leaves
        /// the old play data and preview frames as they were.
        /// </summary>
        public void Parse(bool parseRtf)
        {
            if (parseRtf)
            {
                // The rich text renders its pages for the effect code stored in the effect
                // attributes.
                rtfObj.UpdateBmpList((Effect)effect.effect);
            }
            cacheBmpList = PartitionHelper.GetRtfBmpList(RtfObj, Effect, BmpHeightStretch, BmpYOffset,
                RectWithoutBorder.Size);
            
            if (cacheBmpList != null)
            {
                DataParse();
                PreviewParse();
            }
        }

        private void DataParse()
        {
            // The play data always receives exactly one frame, built by GetFrameList.
            playData.SetFrameList(GetFrameList());
        }

        /// <summary>
        /// Packs every cached bitmap into a single frame. Speed, stay time and exit type come from
        /// the effect attributes. Play times and exit speed are fixed at 1, and two reserved bytes
        /// are zeroed.
        /// </summary>
        private List<Frame> GetFrameList()
        {
            List<Frame> frameList = new List<Frame>();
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
            // stayTime2 is left null just above and is then derived here from the same speed and
            // stay time.
            frame.CalcStayTime2(false, effect.speed, effect.stayTime);
            frameList.Add(frame);

            return frameList;
        }

        public void PackFile(Stream destStream)
        {
            rtfObj.PackFile(destStream);
        }

        public void UnPackFile(Stream sourceStream)
        {
            rtfObj.UnPackFile(sourceStream);
        }

        /// <summary>
        /// Builds the editor image. The current page is centred in the display size, given the
        /// height stretch and Y offset, filtered by GrayLevel, laid on the background colour and
        /// merged with the border into bmpShow.
        /// </summary>
        protected override void GenerateShowBmp()
        {
            using (Bitmap outBmp = BmpTools.ShowCenterBmp(rtfObj.CurrentPage, rtfObj.DisplaySize))
            {

                using (Bitmap newBmp = BITools.GetMicroAdjustBmp(outBmp, BmpHeightStretch, BmpYOffset, true))
                {
                    // FilterLevel is read on every redraw. If the setting is missing, the level is
                    // 100; int.Parse throws if it is present but not an integer.
                    ImageHelper.ColorFilter(newBmp, GrayLevel, int.Parse(ConfigurationManager.AppSettings["FilterLevel"] ?? "100"));
                    Bitmap bmpBg = ImageHelper.AppendBackground(newBmp, BgColor, true);
                    MergeBmp merger = new MergeBmp(Width, Height, borderObj.Bmp, bmpBg);
                    bmpShow = merger.Merge();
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
        /// Play data and previewer both work in the inner rectangle, without the border, so each
        /// one is updated before the base handler runs. The other three handlers below follow the
        /// same pattern.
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
        /// Reads the effect code through the Effect property and casts it to the Effect enum.
        /// Frames, preview and full preview all use it.
        /// </summary>
        private Effect Effect2
        {
            get { return (Effect)Effect.effect; }
        }

        /// <summary>
        /// Playback gets the same offset that Parse and GenerateShowBmp use for the pages.
        /// </summary>
        protected override void BmpYOffsetChanged()
        {
            playData.BmpYOffset = BmpYOffset;
        }

        protected override void BmpHeightStretchChanged()
        {
            playData.BmpHeightStretch = BmpHeightStretch;
        }

        public override void ChangeColor(ScreenColorType color)
        {
            // Nothing happens unless ColorIsHigh returns true for the current colour and the
            // requested one. In that case the text is set to red before the base applies the new
            // screen colour.
            if (BITools.ColorIsHigh(CurrentColor, color))
            {
                rtfObj.SetColor(Color.Red);
                base.ChangeColor(color);
            }
        }

        public override void ChangeName(LEDCommon.Func<string, string> getNameFunc)
        {
            // No node means nothing to rename. Otherwise the label comes from the localized text
            // for the key "Weather" combined with the zone's number.
            if (null == node) return;
            node.Text = GenerateName(getNameFunc("Weather"), Number);
        }

        public IEnumerable<FullPreviewData> GetFullPreviewData()
        {
            // Returns an empty sequence until Parse has produced bitmaps; otherwise it returns one
            // entry with the zone's effect and all cached bitmaps.
            List<FullPreviewData> datas = new List<FullPreviewData>();
            if (cacheBmpList != null)
            {
                datas.Add(new FullPreviewData()
                {
                    Effect = (Effect)Effect.effect,
                    Bitmaps = cacheBmpList
                });
            }
            return datas;
        }

        /// <summary>
        /// Has one string for each item that the CheckBox flags above can turn on: city, weather,
        /// temperature, wind, report, index and the next two days.
        /// </summary>
        [Serializable]
        public struct WeatherInformation
        {
            public string City;
            public string Weather;
            public string Temperature;
            public string Wind;
            public string Report;
            public string Index;
            public string NextDay;
            public string ThirdDay;
        }

        public WeatherInformation WeatherData;
    }  
}
