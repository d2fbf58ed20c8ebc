/*
 * Holds the screen background zone: BgEffectArgs says whether it shows a color, a picture or an
 * animated effect, and GenerateAnimation turns those arguments into bitmaps through
 * BgEffectGenerator. The bitmaps are stored as one play-data frame in frameList and as one preview
 * entry each in previewFrameList. playData and the previewer hold those lists by reference, so the
 * lists are cleared and refilled in place. Restoring after loading takes two steps: OnDeserialized
 * rebuilds the previewer and repoints saved file paths, then AfterDeserialize recreates the
 * display control and frame list. Position and size changes keep playData, the previewer and the
 * effect's display size on the inner rectangle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using LEDCommon;
using LEDEffect;
using LEDLib;
using LEDPlayData;
using LEDPreview;
using LEDTools;
using LEDTypes;
using System.Runtime.Serialization;

namespace LEDEntity
{
	/// <summary>
	/// 背景分区
	/// </summary>
	[Serializable]
	public class Zone_Background : Partition, IGetPropertyPageIndex, IAnimationable, IPartitionAfterDeserialize, ICloneable
	{
        #region 参数
        /// <summary>
        /// 背景界面参数
        /// </summary>
        private BgEffectArgs bgArgs = new BgEffectArgs();
        /// <summary>
        /// Each call makes a new wrapper, but the play data and previewer inside it are this zone's
        /// own objects.
        /// </summary>
        public PlayDataWrapperEnabledChangeArgs GetPlayDataWrapper(bool enabled)
        {
            return new PlayDataWrapperEnabledChangeArgs()
            {
                Enabled = enabled,
                PlayData = this.GetPlayData(),
                Previewer = this.GetPreviewInterface()
            };
        }

        /// <summary>
        /// 背景Swf属性
        /// </summary>
        private LEDLib.PropertyList swfBgProperties;

        public void SetSwfData(EffectData e)
        {
            // movie must already exist; the effect name is recorded too, so Relocate can find the
            // movie again.
            this.movie.MovieData = e;
            this.effectName = e.Name;
        }

        [NonSerialized]
        private SwfMovie movie;

        /// <summary>
        /// 动画效果
        /// </summary>
        [NonSerialized]
        private List<Frame> frameList = new List<Frame>();

        /// <summary>
        /// Field initializers don't run on deserialization, so OnDeserialized creates this
        /// previewer again.
        /// </summary>
        [NonSerialized]
        private MultiActPreviewer multiActParticipant = new MultiActPreviewer(true);

        /// <summary>
        /// Filled by GenerateAnimation with one entry per bitmap.
        /// </summary>
        [NonSerialized]
        private List<FrameEachPicture> previewFrameList = new List<FrameEachPicture>();

        /// <summary>
        /// 动画播放速度
        /// </summary>
        private int speed;
        #endregion

        /// <summary>
        /// Key used by Relocate; written by SetSwfData and SaveSwfBg.
        /// </summary>
        private string effectName = "Star";
        private BackgroundPlayData playData = new BackgroundPlayData();

        /// <summary>
        /// 范围
        /// </summary>
        [NonSerialized]
        private DraggablePictureBox displayCtrl;

        /// <summary>
        /// 更新导航控件
        /// </summary>
        [NonSerialized]
        public UpdateNavigationCtrlDelegate updateNavigationCtrl;

        public int Speed
        {
            // The constructor starts it at 1; it is cast to byte for frames, so only the low eight
            // bits are kept.
            get { return this.speed; }
            set { this.speed = value; }
        }

        public void SaveSwfBg()
        {
            // Stores the movie's name and properties so Relocate can restore them after loading.
            this.effectName = this.movie.MovieData.Name;
            this.swfBgProperties = this.movie.BgProperties;
        }

        [NonSerialized]
        private AxHost.State st;

        [OnDeserialized()]
        void OnDeserialized(StreamingContext context)
        {
            if (this.bgArgs == null)
            {
                this.bgArgs = new BgEffectArgs()
                {
                    Colors = new[] { Color.Red }
                };
            }
            this.multiActParticipant = new MultiActPreviewer(true)
            {
                Rect = this.BorderRect
            };
            this.previewFrameList = new List<FrameEachPicture>();
            this.multiActParticipant.PvType = PreviewType.PowerOn;
            this.multiActParticipant.Effects = new[] { 9 };
            this.multiActParticipant.SetFrameList(previewFrameList);
            string fileName;
            if (this.BgArgs.BgType == BgType.Gif)
            {
                if (!string.IsNullOrEmpty(this.BgArgs.GifPath))
                {
                    // Only the file name of a saved path is kept and re-rooted; for example, a
                    // path ending in a.gif becomes a.gif under BackgroundGifCellPath.
                    fileName = Path.GetFileName(this.BgArgs.GifPath);
                    this.BgArgs.GifPath = Path.Combine(PathManager.BackgroundGifCellPath, fileName);
                    // If the file is missing there, the background falls back to a plain color.
                    if (!File.Exists(this.BgArgs.GifPath))
                    {
                        this.BgArgs.BgType = BgType.Color;
                    }
                }
            }
            else if (this.BgArgs.BgType == BgType.EffactBmp)
            {
                if (!string.IsNullOrEmpty(this.BgArgs.GifPath))
                {
                    fileName = Path.GetFileName(this.BgArgs.GifPath);
                    // Effect pictures are re-rooted under BackgroundPromotionPath in the same way.
                    this.BgArgs.GifPath = Path.Combine(PathManager.BackgroundPromotionPath, fileName);
                    if (!File.Exists(this.BgArgs.GifPath))
                    {
                        this.BgArgs.BgType = BgType.Color;
                    }
                }
            }
        }

        public Zone_Background(DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeProc, UpdateNavigationCtrlDelegate updateNavigation)
        {
            // A new zone starts as a red color background.
            this.bgArgs.BgType = BgType.Color;
            this.bgArgs.Colors = new[] { Color.Red };
            this.displayCtrl = new DraggablePictureBox(dragLimitInfo,
                new IsSelectedDelegate(this.IsSelected), PicturePaint, new MouseEventHandler(this.DisplayCtrlClicked));
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;

            posAndSizeToTextBox = posAndSizeProc;

            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;

            this.updateNavigationCtrl = updateNavigation;

            // Both lists are linked once here; GenerateAnimation later refills them in place.
            this.playData.SetFrameList(this.frameList);
            this.multiActParticipant.SetFrameList(this.previewFrameList);
            this.multiActParticipant.PvType = PreviewType.PowerOn;
            this.multiActParticipant.Effects = new[] { 9 };
            this.Speed = 1;
        }

        protected override void GenerateShowBmp()
        {
            // Draws only the node's name as placeholder text on a blank bitmap of the zone's size.
            bmpShow = ImageHelper.NewBmp(this.Width, this.Height);
            using (var g = Graphics.FromImage(this.bmpShow))
            {
                string str = this.node != null ? node.Text : "";
                g.DrawString(str, SystemFonts.CaptionFont, SystemBrushes.ControlLight, new RectangleF(new PointF(), new SizeF(this.bmpShow.Width, this.bmpShow.Height)));
            }
        }

        public override PictureBox DisplayCtrl
        {
            get { return displayCtrl; }
        }

        public override Layer ShowLayer
        {
            get { return Layer.Background; }
        }

        public override int TreeImgIndex => 5;

        public override bool HaveBackground { get { return false; } }

        public SwfMovie Movie
        {
            get { return this.movie; }
            // The movie is written into bgArgs as well, so the effect generator sees it.
            set { this.bgArgs.Movie = this.movie = value; }
        }

        public BgEffectArgs BgArgs
        {
            get
            {
                return this.bgArgs;
            }
        }

        public override bool CanAddToProgram(LEDProgram program)
        {
            // Refuses the add when program.PartitionExist returns true for this zone, and shows an
            // information box first.
            bool result = !program.PartitionExist(this);
            if (!result)
            {
                MessageBox.Show(Tools.GetMsgFunc("BackgroundExist"),
                    Tools.GetRemindString(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return result;
        }

        public override bool SizeValid()
        {
            return true;
        }

        public override void ChangeLanguage()
        {
        }

        public override void UpdateUIParamToControls()
        {
            this.UpdatePosAndSizeToTextBox();
        }

        public int GetPropertyPageIndex()
        {
            return (int)PropertyPageIndex.Background;
        }

        public void GenerateAnimation()
        {
            // When the generator returns null, nothing is touched and the previous frames stay.
            var bmps = LEDEffect.BgEffectGenerator.GetBitmaps(this.bgArgs);
            if (bmps != null)
            {
                this.frameList.Clear();
                var half = false;
                // Only a Test background previewed in Sync mode sets half, which selects effect
                // 249 instead of 9.
                if (this.BgArgs.BgType == BgType.Test)
                {
                    if (this.BgArgs.ViewType == PreviewType.Sync)
                    {
                        half = true;
                    }
                }
                byte effect = (half ? (byte)249 : (byte)9);
                int stayTime = 0;
                byte exitType = 1;

                var frame = new Frame
                {
                    effect = effect,
                    speed = (byte)this.speed,
                    stayTime = (byte)stayTime,
                    exitType = exitType,
                    playTimes = 1,
                    exitSpeed = 1,
                    stayTime2 = null,
                    reserved = new byte[2],
                    bmps = bmps
                };
                // stayTime is 0 here; stayTime2 is left to CalcStayTime2.
                frame.CalcStayTime2(true, this.speed, stayTime);

                this.previewFrameList.Clear();
                // FrameEachPicture is a struct reused across the loop; each Add stores a copy.
                // Each entry copies the frame's attributes, with reserved set to 0.
                FrameEachPicture fep = default(FrameEachPicture);
                foreach (var item in bmps)
                {
                    fep.bmp = item;
                    fep.attr.effect = frame.effect;
                    fep.attr.exitType = frame.exitType;
                    fep.attr.reserved = 0;
                    fep.attr.speed = frame.speed;
                    fep.attr.stayTime = frame.stayTime;
                    this.previewFrameList.Add(fep);
                }

                this.frameList.Add(frame);
            }
        }

        public void AfterDeserialize(TreeNode treeNode, DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs, UpdateNavigationCtrlDelegate updateNavigation, KeyEventHandler deleteKeyProc)
        {
            // Replaces the frame list and relinks it to playData below; the previewer was already
            // rebuilt in OnDeserialized.
            this.frameList = new List<Frame>();
            this.node = treeNode;
            this.updateNavigationCtrl = updateNavigation;
            //
            //displayCtrl
            //

            this.displayCtrl = new DraggablePictureBox(dragLimitInfo,
                new IsSelectedDelegate(IsSelected), PicturePaint, new MouseEventHandler(DisplayCtrlClicked));
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;
            // Grid cells times the pixel width of one cell at the current zoom give the control
            // bounds.
            this.displayCtrl.Left = this.X * Tools.ZoomNumToCellWidth(this.ZoomNum);
            this.displayCtrl.Top = this.Y * Tools.ZoomNumToCellWidth(this.ZoomNum);
            this.displayCtrl.Width = this.Width * Tools.ZoomNumToCellWidth(this.ZoomNum);
            this.displayCtrl.Height = this.Height * Tools.ZoomNumToCellWidth(this.ZoomNum);

            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
            // posAndSizeProcs needs at least four entries; index 3 is this zone's callback.
            posAndSizeToTextBox = posAndSizeProcs[3];

            this.playData.SetFrameList(this.frameList);
        }

        private void DisplayCtrlDragSizeChange()
        {
            PartitionBackgroundWorker.AddParseListItem(this);
        }

        public void Relocate(LEDCommon.Func<string, SwfMovie> getMovieFunc)
        {
            // Saved properties are applied only to a movie found by name.
            var movie = getMovieFunc(this.effectName);
            if (movie != null)
            {
                this.Movie = movie;
                if (this.swfBgProperties != null)
                {
                    this.movie.BgProperties = this.swfBgProperties;
                }
            }
            else
            {
                // If no movie has that name, the first background movie is used through the Movie
                // setter, so bgArgs is updated as well.
                using (var e = SwfBackgroundResourceManager.BackgroundMovies.GetEnumerator())
                {
                    e.Reset();
                    e.MoveNext();
                    this.Movie = e.Current;
                }
            }
        }

        public object Clone()
        {
            // The clone gets a new SwfMovie that shares MovieData, plus a new tree node; null is
            // passed for drag-limit info.
            var result = new Zone_Background(null, this.posAndSizeToTextBox, this.updateNavigationCtrl)
            {
                Movie = new SwfMovie()
            };
            result.SetSwfData(movie.MovieData);
            result.movie.BgProperties = movie.BgProperties;
            result.swfBgProperties = this.swfBgProperties;
            // The clone gets its own copy of the background settings, with its own movie.
            result.bgArgs = new BgEffectArgs
            {
                DisplaySize = bgArgs.DisplaySize, Colors = bgArgs.Colors, BgType = bgArgs.BgType, ViewType = bgArgs.ViewType,
                GifPath = bgArgs.GifPath, SpaceH = bgArgs.SpaceH, SpaceV = bgArgs.SpaceV, Flag = bgArgs.Flag,
                CellType = bgArgs.CellType, CellCount = bgArgs.CellCount, FlashPath = bgArgs.FlashPath, Movie = result.movie
            };
            result.effectName = this.effectName;
            result.st = this.st;
            result.speed = this.speed;
            result.updateNavigationCtrl = this.updateNavigationCtrl;
            result.node = new TreeNode() { ImageIndex = this.TreeImgIndex, SelectedImageIndex = this.TreeImgIndex, Tag = result };
            result.displayCtrl.Width = this.displayCtrl.Width;
            result.displayCtrl.Height = this.displayCtrl.Height;
            result.X = this.X;
            result.Y = this.Y;
            result.Width = this.Width;
            result.Height = this.Height;
            result.posAndSize = this.posAndSize;
            return result;
        }


        protected override IPreview GetPreviewInterface()
        {
            return multiActParticipant;
        }

        /// <summary>
        /// 刷新参照矩形
        /// </summary>
        private void RefreshRefRect()
        {
            // Keeps the effect's display size equal to the inner rectangle, so generated bitmaps
            // match the zone.
            this.multiActParticipant.Rect = RectWithoutBorder;
            this.bgArgs.DisplaySize = RectWithoutBorder.Size;
        }

        protected override void XChanged()
        {
            // Each position or size change updates playData and the reference rectangle before the
            // base handler runs.
            this.playData.SetX(RectWithoutBorder.X);
            this.RefreshRefRect();
            base.XChanged();
        }

        protected override void YChanged()
        {
            this.playData.SetY(RectWithoutBorder.Y);
            this.RefreshRefRect();
            base.YChanged();
        }

        protected override void WidthChanged()
        {
            this.playData.SetWidth(RectWithoutBorder.Width);
            this.RefreshRefRect();
            base.WidthChanged();
        }

        protected override void HeightChanged()
        {
            this.playData.SetHeight(RectWithoutBorder.Height);
            this.RefreshRefRect();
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
                this.node.Text = GenerateName(getNameFunc("Background"), this.Number);
            }
        }
    }
}
