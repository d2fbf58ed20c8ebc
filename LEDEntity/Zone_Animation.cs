/*
 * Holds an animation zone whose frames come either from a text movie rendered in a modal player
 * dialog or from an image file played through AnimateImage. GenerateAnimation drives the pipeline:
 * GetBitmaps fills cacheBitmaps, DataParse hands them to playData as one frame, and PreviewParse
 * scales and color-filters them into previewFrameList, which the previewer reads by reference.
 * While a file is loaded, each frame change redraws the on-screen bitmap through GenerateShowBmp.
 * Non-serialized fields are rebuilt in AfterDeserialize, and Relocate reattaches the movie by its
 * saved name, so both must run after loading before the zone is drawn, previewed or cloned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using LEDCommon;
using LEDCommon.SwfXmlParser;
using LEDEffect;
using LEDLib;
using LEDPlayData;
using LEDPreview;
using LEDTools;
using LEDTypes;
using System.Xml;
using System.Configuration;

namespace LEDEntity
{
    /// <summary>
    /// 动画分区
    /// </summary>
    [Serializable]
    public class Zone_Animation : Partition, ISwfText, IGetPropertyPageIndex, IPackFile, IPartitionAfterDeserialize, ICloneable
    {
        /// <summary>
        /// Name of the text movie, written by SaveSwfXml and used by Relocate as the lookup key;
        /// the initial value is only what gets looked up when nothing was saved.
        /// </summary>
        private string swfName = "Explode";

        /// <summary>
        /// Chooses the frame source in GetBitmaps: Text renders the movie, Animation uses the
        /// loaded file's frames, and any other value yields an empty list. The constructor starts
        /// it at Text.
        /// </summary>
        private BgType type;
        /// <summary>
        /// Movie parameters as XML text; Clone and Relocate parse it back into a document, so it
        /// must hold a well-formed element whenever they run.
        /// </summary>
        private string swfParamXml;

        /// <summary>
        /// Not serialized, so after loading it stays null until Relocate supplies one; SaveSwfXml
        /// and Clone read it.
        /// </summary>
        [NonSerialized]
        private SwfMovie movie;

        /// <summary>
        /// Field initializers don't run on deserialization, so AfterDeserialize creates this
        /// previewer again and relinks it to previewFrameList.
        /// </summary>
        [NonSerialized]
        private MultiActPreviewer multiActParticipant = new MultiActPreviewer(true);

        /// <summary>
        /// Frames from the last GenerateAnimation call, shared by DataParse and PreviewParse; both
        /// need it filled first.
        /// </summary>
        [NonSerialized]
        private IEnumerable<Bitmap> cacheBitmaps;

        [NonSerialized]
        private XmlElement cacheXmlElement;

        [NonSerialized]
        private DraggablePictureBox displayCtrl;

        /// <summary>
        /// Player for the loaded file; null until LoadFile, and FrameCount reports 0 while it is
        /// null.
        /// </summary>
        [NonSerialized]
        private AnimateImage animate;

        /// <summary>
        /// PreviewParse clears and refills this same list in place, so the previewer linked by
        /// SetFrameList keeps seeing current frames.
        /// </summary>
        [NonSerialized]
        private List<FrameEachPicture> previewFrameList = new List<FrameEachPicture>();

        private ImageTextPlayData playData = new ImageTextPlayData();

        private string path;
        /// <summary>
        /// Per-channel thresholds passed to BmpTools.ColorFilter for both preview frames and the
        /// on-screen bitmap; the constructor starts each at 1.
        /// </summary>
        private int rThreshold;
        private int gThreshold;
        private int bThreshold;

        public int RThreshold
        {
            get { return this.rThreshold; }
            set { this.rThreshold = value; }
        }

        public int GThreshold
        {
            get { return this.gThreshold; }
            set { this.gThreshold = value; }
        }

        public int BThreshold
        {
            get { return this.bThreshold; }
            set { this.bThreshold = value; }
        }

        [System.ComponentModel.Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Path
        {
            get { return this.path; }
            set { this.path = value; }
        }

        public int FrameCount
        {
            get
            {
                if (this.animate != null)
                {
                    return this.animate.FrameCount;
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Cast to byte when stored in frames, so only its low eight bits reach the frame data.
        /// </summary>
        private int speed;

        public int Speed
        {
            get => this.speed;
            set => this.speed = value;
        }

        public void SaveSwfXml()
        {
            // Captures the movie's current parameters and its name so Relocate can restore them
            // after the zone is reloaded; movie must be set.
            this.swfParamXml = this.movie.MovieParam.GetXmlValue(this.CacheXmlElement).OuterXml;
            this.swfName = this.movie.MovieData.Name;
        }

        public override Layer ShowLayer
        {
            get { return Layer.PictureAndText; }
        }

        public override bool HaveBackground
        {
            // The zone counts as having a background only while its border is enabled.
            get { return this.borderObj.Enabled; }
        }

        public override int TreeImgIndex => 4;

        public KeyEventHandler OnDelKey
        {
            // Write-only and forwarded straight to displayCtrl, which must already exist.
            set { this.displayCtrl.OnDelKey = value; }
        }

        public override PictureBox DisplayCtrl => this.displayCtrl;

        public bool Navigationable
        {
            get { return false; }
        }

        public int BmpFrameIndex
        {
            // Always reports -1 and ignores writes.
            get { return -1; }
            set { }
        }

        public BgType AnimationType
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public SwfMovie Movie
        {
            get { return this.movie; }
            set { this.movie = value; }
        }

        private XmlElement CacheXmlElement
        {
            // Created on first use from a throwaway XmlDocument and reused by every later
            // SaveSwfXml call.
            get { return (this.cacheXmlElement ?? (this.cacheXmlElement = new XmlDocument().CreateElement("AnimationNew"))); }
        }

        public override bool CanAddToProgram(LEDProgram program)
        {
            return program.CanReceiveAnimation(this);
        }

        public object Clone()
        {
            // The clone's movie shares MovieData but gets fresh parameters built from swfParamXml.
            // The clone gets a new tree node and no drag-limit info, since null is passed here.
            var result = new Zone_Animation(null, this.posAndSizeToTextBox, this.swfParamXml)
            {
                RThreshold = this.RThreshold,
                GThreshold = this.GThreshold,
                BThreshold = this.BThreshold,
                Speed = this.Speed,
                type = this.type,
                movie = new SwfMovie(movie.MovieData, new SwfTextParam()),
                swfParamXml = this.swfParamXml,
            };
            result.movie.MovieParam.MovieString = this.movie.MovieParam.MovieString;
            result.movie.MovieParam.SetXmlValue((new XmlDocument() { InnerXml = this.swfParamXml }).DocumentElement);

            result.node = new TreeNode() { Tag = result, ImageIndex = this.TreeImgIndex, SelectedImageIndex = this.TreeImgIndex };
            result.borderObj.UIPm = this.borderObj.UIPm;
            result.displayCtrl.Width = this.displayCtrl.Width;
            result.displayCtrl.Height = this.displayCtrl.Height;
            result.posAndSize = this.posAndSize;
            result.X = this.X;
            result.Y = this.Y;
            result.Width = this.Width;
            result.Height = this.Height;

            // Only an existing file is carried over; its path goes through Tools.CopyToTempDir and
            // the returned path is loaded, otherwise the clone has no path and no player.
            if (System.IO.File.Exists(this.Path))
            {
                result.Path = Tools.CopyToTempDir(this.Path);
                result.LoadFile(result.Path);
            }

            result.BorderEnableFlag = this.BorderEnableFlag;
            result.BorderEffect = this.BorderEffect;
            result.BorderSpeed = this.BorderSpeed;
            result.BorderIndex = this.BorderIndex;
            result.BorderColor = this.BorderColor;

            // The border bitmap is cloned when present, so each zone holds its own border image
            // instead of sharing one instance.
            var bmp = this.BorderBmp;
            if (bmp != null)
            {
                bmp = bmp.Clone() as Bitmap;
            }
            result.BorderBmp = bmp;
            return result;
        }

        public override void ChangeLanguage()
        {
        }

        public override void ClientChange()
        {
            this.UpdateRect();
            this.Redraw();
        }

        public override bool SizeValid()
        {
            return true;
        }

        public override void SetProgramPlayCountHelperField(ref int playCountHelper)
        {
            // Overwrites the caller's counter with 0 whatever it held.
            playCountHelper = 0;
        }

        /// <summary>
        /// Rebuilds every non-serialized member; posAndSizeProcs needs at least three entries
        /// because index 2 is this zone's callback.
        /// </summary>
        public void AfterDeserialize(TreeNode treeNode, DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs, UpdateNavigationCtrlDelegate updateNavigation, KeyEventHandler deleteKeyProc)
        {
            this.multiActParticipant = new MultiActPreviewer(true);
            this.previewFrameList = new List<FrameEachPicture>();
            this.multiActParticipant.SetFrameList(this.previewFrameList);

            this.node = treeNode;
            this.Selected = false;
            //
            //displayCtrl
            //
            this.displayCtrl = new DraggablePictureBox(dragLimitInfo,
                new IsSelectedDelegate(IsSelected), PicturePaint, new MouseEventHandler(DisplayCtrlClicked));
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;

            posAndSizeToTextBox = posAndSizeProcs[2];

            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
            //
            //borderObj
            //
            this.borderObj.AfterDeserialize();
            this.borderObj.SetRect(this.BorderRect);
            this.borderObj.PartitionCtrl = this.displayCtrl;

            // Control bounds are grid cells times the pixel width of one cell at the current zoom;
            // for example, X = 3 with a cell width of 4 puts the control at left 12.
            this.displayCtrl.Left = this.X * Tools.ZoomNumToCellWidth(this.ZoomNum);
            this.displayCtrl.Top = this.Y * Tools.ZoomNumToCellWidth(this.ZoomNum);
            this.displayCtrl.Width = this.Width * Tools.ZoomNumToCellWidth(this.ZoomNum);
            this.displayCtrl.Height = this.Height * Tools.ZoomNumToCellWidth(this.ZoomNum);
            // Reloading the saved file recreates the player and restarts playback.
            if (this.Path != null)
                this.LoadFile(this.Path);
            this.OnDelKey = deleteKeyProc;
            // Set after the border rectangle is restored, so the previewer gets the inner
            // rectangle.
            this.multiActParticipant.Rect = this.RectWithoutBorder;
        }

        public void PackFile(System.IO.Stream destStream)
        {
            // Nothing is written when Path is null; otherwise PackFileHelper packs from the path
            // returned by Tools.CopyToTempDir.
            if (this.Path != null)
            {
                var tempFilePath = Tools.CopyToTempDir(this.Path);
                PackFileHelper.Path = tempFilePath;
                PackFileHelper.PackFile(destStream);
            }
        }

        public void UnPackFile(System.IO.Stream sourceStream)
        {
            // Reads only when a path is already recorded; afterwards Path is whatever
            // PackFileHelper reports, replacing the earlier value.
            if (this.Path != null)
            {
                PackFileHelper.UnPackFile(sourceStream);
                this.Path = PackFileHelper.Path;
            }
        }

        private void DisplayCtrlDragSizeChange()
        {
            // Queues this zone for regeneration on the background worker after a drag resize.
            PartitionBackgroundWorker.AddParseListItem(this);
        }

        /// <summary>
        /// 图文特效
        /// </summary>
        /// <param name="dragLimitInfo"></param>
        /// <param name="posAndSizeProc"></param>
        /// <param name="swfParamXmlArg"></param>
        public Zone_Animation(DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeProc, string swfParamXmlArg)
        {
            // Clone passes null for dragLimitInfo. Speed starts at 0 and each threshold at 1.
            this.type = BgType.Text;
            this.swfParamXml = swfParamXmlArg;
            this.displayCtrl = new DraggablePictureBox(dragLimitInfo,
                new IsSelectedDelegate(IsSelected), PicturePaint, new MouseEventHandler(DisplayCtrlClicked));
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;

            this.borderObj = new PartitionBorder(this.displayCtrl);

            this.posAndSizeToTextBox = posAndSizeProc;

            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;

            this.Speed = 0;
            this.RThreshold = 1;
            this.GThreshold = 1;
            this.BThreshold = 1;

            // The list is linked once; later regenerations refill the same list object.
            this.multiActParticipant.SetFrameList(this.previewFrameList);
        }

        public override void UpdateUIParamToControls()
        {
        }

        public int GetPropertyPageIndex()
        {
            return (int)PropertyPageIndex.Animation;
        }

        public void UpdateRgbThresholdValue(int r, int g, int b)
        {
            this.RThreshold = r;
            this.GThreshold = g;
            this.BThreshold = b;
        }

        public void LoadFile(string path)
        {
            // Any previous player is stopped before it is replaced.
            if (this.animate != null)
                this.animate.Stop();
            this.animate = new AnimateImage(Image.FromFile(path));
            this.animate.OnFrameChanged += this.FrameChanged;
            this.Path = path;

            // Playback starts right away, and every frame change redraws the zone through
            // FrameChanged.
            this.animate.Play();
        }

        private void PreviewParse()
        {
            // Needs cacheBitmaps from GenerateAnimation. Each bitmap is fitted to DisplaySize and
            // color-filtered, then stored with fixed attributes.
            this.previewFrameList.Clear();
            // FrameEachPicture is a struct reused across the loop; each Add stores a copy, so
            // overwriting fields on the next pass leaves earlier entries unchanged.
            FrameEachPicture fep = default(FrameEachPicture);
            Bitmap pic;
            ScreenColorType col;
            try
            {
                // If CurrentColor throws, RG is used instead.
                col = this.CurrentColor;
            }
            catch
            {
                col = ScreenColorType.RG;
            }
            foreach (var item in this.cacheBitmaps)
            {
                pic = BmpTools.AutoAdjustBmp(item, DisplaySize);
                BmpTools.ColorFilter(col, pic, this.RThreshold, this.GThreshold, this.BThreshold);
                fep.bmp = pic;
                fep.attr.effect = 9;
                fep.attr.exitType = 1;
                fep.attr.reserved = 1;
                fep.attr.speed = (byte)this.Speed;
                // The preview stay time comes from AnimationPlayerConfiuration, while GetFrameList
                // reads the Stay2 app setting, so preview and play data can differ.
                fep.attr.stayTime = (byte)AnimationPlayerConfiuration.AnimationStay;

                this.previewFrameList.Add(fep);
            }
        }

        private void DataParse()
        {
            // Replaces the play data's frames with a one-frame list built from cacheBitmaps.
            this.playData.SetFrameList(this.GetFrameList());
        }

        private IEnumerable<Bitmap> GetBitmaps()
        {
            List<Bitmap> result = new List<Bitmap>();
            result.Clear();
            switch (type)
            {
                case BgType.Text:
                    // For Text, a modal dialog renders the movie at the inner zone size and blocks
                    // until it is closed; whatever bitmaps the player collected by then become the
                    // frames.
                    using (FormAmPlayer form = new FormAmPlayer())
                    {
                        form.Title = Tools.GetMsgFunc("GenerateAnimation");
                        var player = new AnimationPlayer(new Size(this.RectWithoutBorder.Width, this.RectWithoutBorder.Height), movie);
                        form.AddPlayer(player);
                        form.ShowDialog();
                        result.AddRange(player.Bmps);
                    }
                    break;
                case BgType.Animation:
                    if (this.animate != null)
                    {
                        foreach (var p in this.animate.Bmps)
                        {
                            // Each file frame is fitted to the inner rectangle size.
                            result.Add(BmpTools.AutoAdjustBmp(p, this.RectWithoutBorder.Size));
                        }
                    }
                    break;
            }
            return result;
        }

        private List<Frame> GetFrameList()
        {
            List<Frame> lst = new List<Frame>();
            // Frame is a struct declared without new, so every field is assigned before it is
            // used.
            Frame frame;
            frame.effect = 9;
            frame.speed = (byte)this.Speed;
            // Reads the Stay2 app setting, or "10" when it is absent; a value that isn't a number
            // from 0 to 255 makes byte.Parse throw.
            frame.stayTime = byte.Parse(ConfigurationManager.AppSettings["Stay2"] ?? "10");
            frame.exitType = 1;
            frame.playTimes = 1;
            frame.exitSpeed = 1;
            frame.reserved = new byte[2];
            frame.stayTime2 = null;

            // All cached bitmaps go into this single frame.
            frame.bmps = this.cacheBitmaps;
            // stayTime2 starts null and is left to CalcStayTime2, which gets the speed and stay
            // time.
            frame.CalcStayTime2(true, this.Speed, frame.stayTime);
            lst.Add(frame);
            return lst;
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.animate != null)
                        this.animate.Stop();
                    if (this.node != null)
                    {
                        this.node.Remove();
                    }
                    if (this.DisplayCtrl != null)
                    {
                        this.DisplayCtrl.Dispose();
                    }
                }
                // The tree node reference is dropped even when called without disposing.
                this.node = null;
                disposed = true;
            }
        }

        private void FrameChanged(object sender, EventArgs e)
        {
            // Frame events arriving after disposal are ignored, so the disposed control is not
            // touched.
            if (!this.disposed)
            {
                this.GenerateShowBmp();
                this.displayCtrl.Invalidate();
            }
        }

        protected override void GenerateShowBmp()
        {
            // With a loaded file, draws the current frame; otherwise draws the node's name as
            // placeholder text on a blank bitmap of Width by Height. Either result is
            // color-filtered and merged with the border into bmpShow.
            Bitmap bgroundBmp = null;
            if (this.animate != null)
            {
                // Locks the image object so it isn't read while other code holding the same lock
                // changes it.
                lock (this.animate.Image)
                {
                    bgroundBmp = new Bitmap(DisplaySize.Width, DisplaySize.Height);
                    using (var g = Graphics.FromImage(bgroundBmp))
                    {
                        // Source and destination both cover the whole image, so a frame is
                        // stretched without keeping its aspect ratio; for example, a 100×100 frame
                        // fills a 64×32 zone.
                        Rectangle desRect = new Rectangle(0, 0, bgroundBmp.Width, bgroundBmp.Height);
                        Rectangle srcRect = new Rectangle(0, 0, animate.Image.Width, animate.Image.Height);
                        g.DrawImage(this.animate.Image, desRect, srcRect, GraphicsUnit.Pixel);
                    }
                }
            }
            else
            {
                bgroundBmp = ImageHelper.NewBmp(this.Width, this.Height);
                using (var g = Graphics.FromImage(bgroundBmp))
                {
                    string str = node != null ? node.Text : "";
                    g.DrawString(str, SystemFonts.CaptionFont, SystemBrushes.ControlLight, new RectangleF(new PointF(), new SizeF(bgroundBmp.Width, bgroundBmp.Height)));
                }
            }

            ScreenColorType col;
            try
            {
                col = this.CurrentColor;
            }
            catch
            {
                col = ScreenColorType.RG;
            }
            if (bgroundBmp != null)
            {
                BmpTools.ColorFilter(col, bgroundBmp,
                    this.RThreshold, this.GThreshold, this.BThreshold);
            }
            // The border bitmap and the content are combined at the zone's Width and Height.
            MergeBmp mergeBmp = new MergeBmp(this.Width, this.Height, this.borderObj.Bmp, bgroundBmp);
            this.bmpShow = mergeBmp.Merge();
            bgroundBmp.Dispose();
        }

        protected override IPreview GetPreviewInterface()
        {
            return multiActParticipant;
        }

        protected override void SupportedEffectsChanged()
        {
            this.multiActParticipant.Effects = this.SupportedEffects;
        }

        protected override void XChanged()
        {
            // Each position or size change pushes the new inner rectangle to playData and the
            // previewer before the base handler runs.
            this.playData.SetX(RectWithoutBorder.X);
            this.multiActParticipant.Rect = RectWithoutBorder;
            base.XChanged();
        }

        protected override void YChanged()
        {
            this.playData.SetY(RectWithoutBorder.Y);
            this.multiActParticipant.Rect = RectWithoutBorder;
            base.YChanged();
        }

        protected override void WidthChanged()
        {
            this.playData.SetWidth(RectWithoutBorder.Width);
            this.multiActParticipant.Rect = RectWithoutBorder;
            base.WidthChanged();
        }

        protected override void HeightChanged()
        {
            this.playData.SetHeight(RectWithoutBorder.Height);
            this.multiActParticipant.Rect = RectWithoutBorder;
            base.HeightChanged();
        }

        protected override ILedPartitionPlayData GetPlayData()
        {
            return this.playData;
        }

        public override void ChangeName(LEDCommon.Func<string, string> getNameFunc)
        {
            if (!(null == this.node))
            {
                this.node.Text = GenerateName(getNameFunc("Animation"), this.Number);
            }
        }

        /// <summary>
        /// 产生内容,包括产生预览内容、产生PLA内容..
        /// </summary>
        public void GenerateAnimation()
        {
            // Order matters: DataParse and PreviewParse both read the bitmaps cached here.
            this.cacheBitmaps = this.GetBitmaps();

            this.DataParse();
            this.PreviewParse();
        }

        public void Relocate(LEDCommon.Func<string, SwfMovie> getMovieFunc)
        {
            // A movie found by name gets its parameters back from swfParamXml and its text reset
            // to the localized welcome string.
            var movie = getMovieFunc(this.swfName);
            if (movie != null)
            {
                this.movie = movie;

                if (this.movie.MovieParam != null)
                {
                    this.movie.MovieParam.SetXmlValue((new XmlDocument() { InnerXml = this.swfParamXml }).DocumentElement);
                    this.movie.MovieParam.MovieString = Tools.GetMsgFunc("WelcomeSwftext");
                }
            }
            else
            {
                // If no movie has that name, the first movie of SwfTextResourceManager is used,
                // with only its text set.
                var e = SwfTextResourceManager.SwfTextMovies.GetEnumerator();
                e.Reset();
                e.MoveNext();
                this.movie = e.Current;
                if (this.movie.MovieParam != null)
                {
                    this.movie.MovieParam.MovieString = Tools.GetMsgFunc("WelcomeSwftext");
                }
            }
        }
    }
}
