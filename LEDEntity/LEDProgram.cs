/*
 * Models one show on an LED screen inside the editor. Its parts are a black picture box sized in
 * zoomed cells, a border object, and the areas stored as Tags of the child nodes under its tree
 * node. AddPartition gives each area a per-type number and hands the area's previewers and play
 * data to the preview manager and the aggregated play data. DeletePartition reverses both steps,
 * and enable-change events from the border and from each area keep those two lists in step. Every
 * schedule setter writes both uiParam and playData. After deserialization, AfterDeserialize must
 * run before use, because it rebuilds the controls, the preview manager and the event wiring, none
 * of which are serialized.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LEDCommon;
using LEDTools;
using LEDPreview;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LEDLib;
using LEDPlayData;
using System.Configuration;

namespace LEDEntity{
    /// <summary>
    /// Fields marked NonSerialized come back null after deserialization: the preview manager,
    /// display control, drag info, shown bitmap and recoverNum. AfterDeserialize and PicturePaint
    /// recreate all of them except recoverNum.
    /// </summary>
    [Serializable]
    public class LEDProgram : IDisposable, IGetPropertyPageIndex, ICounting, ILanguage, ICloneable, IZoomObserver, IChangeColor, IChangeSize,IChangeName{
        /// <summary>
        /// Keeps one number pool for one concrete area type. The Type field is not serialized, so
        /// typeName keeps the full name and OnDeserialized resolves it back into type.
        /// </summary>
        [Serializable]
        struct CountingGroup{
            public string typeName;
            [NonSerialized]
            public Type type;
            public Counting counting;
            /// <summary>
            /// 为分区增加计数
            /// </summary>
            /// <param name="partition"></param>
            public void AddCounting(Partition partition) {
                // Takes the next number from the pool, stores it on the area, and only then marks
                // it used in the pool.
                int number = counting.GetNextNumber();
                partition.Number = number;
                counting.CountIt(number);
            }
            /// <summary>
            /// 为分区删除计数
            /// </summary>
            /// <param name="partition"></param>
            public void DeleteCounting(Partition partition) {
                // Gives the area's number back to the pool so a later AddCounting can hand it out
                // again.
                counting.RecoverNumber(partition.Number);
            }
        }
        //最大分区数量
        private const int MAX_PARTITION_COUNT = 100;
        /// <summary>
        /// Used as the limit meaning "unlimited". The CanReceive checks compare used count &lt;
        /// limit, so these slots only refuse once their count reaches int.MaxValue.
        /// </summary>
        private const int PartitionCount_NoLimit = int.MaxValue;
        /// <summary>
        /// The tree node owning this show. Its Parent.Tag is the LEDScreen and its child nodes'
        /// Tags are the areas. Many getters go through it, so they throw NullReferenceException
        /// once Dispose has set it to null.
        /// </summary>
        private TreeNode node=null;
        [NonSerialized]
        private PreviewMgr previewMgr=new PreviewMgr();
        /// <summary>
        /// Play content for the whole show. The border's and each enabled area's play data are
        /// added here and removed again when disabled or deleted.
        /// </summary>
        private LedProgramPlayData playData = new LedProgramPlayData();
        /// <summary>
        /// Holds one entry per concrete area type, created the first time an area of that type is
        /// added.
        /// </summary>
        private List<CountingGroup> counting=new List<CountingGroup>();//用于记录分区的个数，以便实现数量限制
        /// <summary>
        /// SetPlayCount sends this value instead of PlayCount whenever the mode is EndlessPlay.
        /// </summary>
        private readonly int EndlessPlayCount = 0; //无限次以及时间内重复播放的播放次数为0
        private bool disposed = false;
        [NonSerialized]
        private ClickablePictureBox displayCtrl = null;
        /// <summary>
        /// Writes straight through to the display control, so it throws if called after Dispose has
        /// cleared displayCtrl.
        /// </summary>
        public KeyEventHandler OnDelKey {
            set { displayCtrl.OnDelKey = value; }
        }
        //标识当前实体类型
        public int TreeImgIndex {
            get { return 1; }
        }
        public TreeNode Node {
            get { return node; }
        }
        public PictureBox DisplayCtrl {
            get { return displayCtrl; }
        }
        public bool CanPreview {
            get { return previewMgr.CanPreview; }
        }
        public Size DisplaySize {
            // Subtracts the border thickness on both sides whether or not the border is enabled,
            // unlike SizeWidthoutBorder and BorderHeight, which check Enabled.
            get {return new Size(displayCtrl.Width - borderObj.BorderHeight * 2, displayCtrl.Height - borderObj.BorderHeight * 2); }
        }
        /// <summary>
        /// Returns true when the group whose type exactly equals the area's runtime type has at
        /// least one number counted. A subclass gets its own group, so it is not matched by its
        /// base type's group.
        /// </summary>
        public bool PartitionExist(Partition partition) {
            foreach(CountingGroup cg in counting) {
                if (cg.type == partition.GetType() && cg.counting.GetCountedNumberCount() > 0) {
                    return true;
                }
            }
            return false;
        }
        private bool selected = false;
        private ProgramBorder borderObj = null;
        [NonSerialized]
        private DragInfo dragInfo;
        public DragInfo DragLimitInfo {
            get { return dragInfo; }
        }
        public ProgramBorder BorderObj {
            get { return borderObj; }
        }
        public bool Selected { get { return selected; } set { selected = value; } }
        /// <summary>
        /// These pass-through properties dereference borderObj without a null check. The
        /// constructor always creates it, and deserialization restores it with the rest of the
        /// object.
        /// </summary>
        public bool BorderEnableFlag {
            get { return borderObj.Enabled; }
            set { borderObj.Enabled = value; }
        }
        public ScreenColorType BorderColor {
            get {return borderObj.Color; }
            set { borderObj.Color = value; }
        }
        public int BorderIndex {
            get { return borderObj.Index; }
            set { borderObj.Index = value; }
        }
        public Bitmap BorderBmp {
            get { return borderObj.Bmp; }
            set { borderObj.Bmp = value; }
        }
        public int BorderEffect {
            get { return borderObj.Effect; }
            set { borderObj.Effect = value; }
        }
        public int BorderSpeed {
            get { return borderObj.Speed; }
            set { borderObj.Speed = value; }
        }
        public LedProgramPlayData GetPlayData() { return playData; }
        public bool Navigationable {
            get { return false; }
        }
        /// <summary>
        /// 需要实现此属性，否则会在编辑框上出现白屏
        /// </summary>
        public List<Bitmap> BmpList {
            get {
                return null;
            }
        }
        /// <summary>
        /// 需要实现此属性，否则会在编辑框上出现白屏
        /// </summary>
        public int BmpFrameIndex {
            get { return -1; }
            set { }
        }
        [NonSerialized]
        public RecoverItemNumDelegate recoverNum;
        private int ao;
        /// <summary>
        /// Read by ChangeName to build the node text, and handed back through recoverNum when the
        /// show is disposed.
        /// </summary>
        public int Number {
            get { return ao; }
            set { ao = value; }
        }
        public int DragInfoZoomNum {
            set {
                this.dragInfo.ZoomNum = value;
            }
        }
        public ScreenColorType CurrentColor {
            // Casts the parent screen directly, so it throws InvalidCastException when the parent
            // Tag is not an LEDScreen. Width and Height use "as" and fall back to 0 instead.
            get { return ((LEDScreen)node.Parent.Tag).ScreenBasicConfig.ScreenColor; }
        }
        public int ZoomNum {
            get { return ((LEDScreen)node.Parent.Tag).ZoomNum; }
        }
        public int ZoomMultiple {
            // Turns the screen's zoom step into the pixel width of one LED cell. Zoom, ChangeSize
            // and AdjustPartitionPosAndSize all multiply cell counts by this factor.
            get { return Tools.ZoomNumToCellWidth(ZoomNum); }
        }
        /// <summary>
        /// Returns 0 when there is no border or it is disabled, so callers can subtract it without
        /// checking Enabled.
        /// </summary>
        public int BorderHeight {
            get {
                if (borderObj != null && borderObj.Enabled) {
                    return borderObj.BorderHeight;
                } else {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Screen width in LED cells, taken from the parent screen. It returns 0 when the parent
        /// Tag is not a screen, but still throws if the node or its parent is null.
        /// </summary>
        public int Width {
            get {
                LEDScreen screen = node.Parent.Tag as LEDScreen;
                if (null != screen) return screen.ScreenBasicConfig.ScreenWidth;
                else return 0;
            }
        }
        public int Height {
            get {
                LEDScreen screen = node.Parent.Tag as LEDScreen;
                if (null != screen) return screen.ScreenBasicConfig.ScreenHeight;
                else return 0;
            }
        }
        public Size Size {
            get {return new Size(Width,Height);}
        }
        /// <summary>
        /// With a 128x32 screen and an enabled border of height 2, the result is 124x28; with the
        /// border disabled it stays 128x32.
        /// </summary>
        public Size SizeWidthoutBorder {
            get {
                if (null != borderObj && borderObj.Enabled) {
                    int borderHeight = borderObj.BorderHeight;
                    return new Size(Width - borderHeight * 2, Height - borderHeight * 2);
                } else {
                    return new Size(Width, Height);
                }
            }
        }
        /// <summary>
        /// Unlike the BorderBmp setter, this one ignores the call when no border object exists.
        /// </summary>
        public void SetBorderBmp(Bitmap bmp) {
            if (null != borderObj) {
                borderObj.Bmp = bmp;
            }
        }
        public bool BackgroundExist() { return playData.BackgroundExist(); }
        #region 播放控制
        /// <summary>
        /// Each setter pushes the effective count to playData at once, so the two never disagree
        /// after a property write.
        /// </summary>
        public PlayCountMode PlayCountMode {
            get { return uiParam.playCountMode; }
            set {
                uiParam.playCountMode = value;
                SetPlayCount();
            }
        }
        public int PlayCount {
            get { return uiParam.playCount; }
            set {
                uiParam.playCount = value;
                SetPlayCount();
            }
        }
        /// <summary>
        /// Raw values as the property page shows them. Writing these fields directly, instead of
        /// through the properties, does not update playData.
        /// </summary>
        [Serializable]
        public struct UIParam {
            public PlayCountMode playCountMode;
            public int playCount;
            public bool playByDate;
            public bool playByTime;
            public bool playByWeek;
            public DateTime dateBegin;
            public DateTime dateEnd;
            public DateTime timeBegin;
            public DateTime timeEnd;
            public bool monday;
            public bool tuesday;
            public bool wednesday;
            public bool thursday;
            public bool friday;
            public bool saturday;
            public bool sunday;
        }
        /// <summary>
        /// Public and a struct, so reading it yields a copy. Clone therefore copies the schedule
        /// through the properties, which also keeps the clone's playData in sync.
        /// </summary>
        public UIParam uiParam; 
        /// <summary>
        /// The three mode flags are always sent together, so changing one resends the current state
        /// of the other two.
        /// </summary>
        public bool PlayByDate {
            get { return uiParam.playByDate; }
            set {
                uiParam.playByDate = value;
                SetPlayMode();
            }
        }
        public bool PlayByTime {
            get { return uiParam.playByTime; }
            set {
                uiParam.playByTime = value;
                SetPlayMode();
            }
        }
        /// <summary>
        /// Also resends the weekday mask, because week play depends on both the mode flag and the
        /// seven day flags.
        /// </summary>
        public bool PlayByWeek {
            get { return uiParam.playByWeek; }
            set {
                uiParam.playByWeek = value;
                SetPlayMode();
                SetDisabledWeek();
            }
        }
        /// <summary>
        /// Dates and times are stored twice: in uiParam for the UI and in playData for playback.
        /// </summary>
        public DateTime BeginDate {
            get { return uiParam.dateBegin; }
            set {
                uiParam.dateBegin = value; 
                playData.StartDate = value;
            }
        }
        public DateTime EndDate {
            get { return uiParam.dateEnd; }
            set {
                uiParam.dateEnd = value; 
                playData.EndDate = value;
            }
        }
        public DateTime BeginTime {
            get { return uiParam.timeBegin; }
            set {
                uiParam.timeBegin = value; 
                playData.StartTime = value;
            }
        }
        public DateTime EndTime {
            get { return uiParam.timeEnd; }
            set {
                uiParam.timeEnd = value; 
                playData.EndTime = value;
            }
        }
        /// <summary>
        /// Each weekday setter resends all seven flags, not just the one that changed.
        /// </summary>
        public bool Monday {
            get { return uiParam.monday; }
            set {
                uiParam.monday = value; 
                SetDisabledWeek();
            }
        }
        public bool Tuesday {
            get { return uiParam.tuesday; }
            set {
                uiParam.tuesday = value; 
                SetDisabledWeek();
            }
        }
        public bool Wednesday {
            get { return uiParam.wednesday; }
            set {
                uiParam.wednesday = value; 
                SetDisabledWeek();
            }
        }
        public bool Thursday {
            get { return uiParam.thursday; }
            set {
                uiParam.thursday = value; 
                SetDisabledWeek();
            }
        }
        public bool Friday {
            get { return uiParam.friday; }
            set {
                uiParam.friday = value; 
                SetDisabledWeek();
            }
        }
        public bool Saturday {
            get { return uiParam.saturday; }
            set {
                uiParam.saturday = value; 
                SetDisabledWeek();
            }
        }
        public bool Sunday {
            get { return uiParam.sunday; }
            set {
                uiParam.sunday = value; 
                SetDisabledWeek();
            }
        }
        /// <summary>
        /// Flags go out Monday to Sunday, matching the parameter order of SetDisableWeek.
        /// </summary>
        private void SetDisabledWeek() {
            playData.SetDisableWeek(Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday);
        }
        private void SetPlayMode() {
            playData.SetPlayMode(PlayByDate, PlayByTime, PlayByWeek);
        }
        /// <summary>
        /// With mode EndlessPlay and PlayCount 5, playData receives 0. With any other mode and
        /// PlayCount 5, it receives 5.
        /// </summary>
        private void SetPlayCount() {
            int count;
            if (PlayCountMode == LEDEntity.PlayCountMode.EndlessPlay) {
                count = EndlessPlayCount;
            } else {
                count = PlayCount;
            }
            playData.SetPlayCount(count);
        }
        #endregion
        /// <summary>
        /// Detaches the normal paint handler so the control shows only frames pushed by
        /// previewMgr_Previewing; previewMgr_PreviewExit attaches it again. The preview size is
        /// reset to the current screen size in cells before every start.
        /// </summary>
        public void StartPreview() {
            this.displayCtrl.Paint -= new PaintEventHandler(this.PicturePaint);
            previewMgr.Size = Size;
            previewMgr.Start();
        }
        public void StopPreview() {
            previewMgr.Stop();
        }
        /// <summary>
        /// For a 64x32 screen with a cell width of 3, the control becomes 192x96 pixels. Drag
        /// limits take the same zoom, and the picture is merged and painted again.
        /// </summary>
        public void Zoom() {
            displayCtrl.Width = Width * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Height = Height * Tools.ZoomNumToCellWidth(ZoomNum);
            dragInfo.ZoomNum = ZoomNum;
            Redraw();
        }
        /// <summary>
        /// width and height become both the preview size and the control's first pixel size.
        /// Schedule defaults go through the properties so they also reach playData: today for both
        /// dates, 08:00 to 18:00 on today's date, and all seven days.
        /// </summary>
        public LEDProgram(TreeNode treenode, Control parent, int width, int height) {
            this.previewMgr.Size = new Size(width, height);
            node = treenode;
            displayCtrl = new ClickablePictureBox(new EventHandler(this.DisplayCtrlClicked));
            dragInfo = new DragInfo(displayCtrl);
            this.displayCtrl.Paint += new PaintEventHandler(this.PicturePaint);
            displayCtrl.deleteItem += new LEDCommon.Action(OnDeletePressed);
            displayCtrl.Parent = parent;
            displayCtrl.BackColor = Color.Black;
            displayCtrl.Width = width;
            displayCtrl.Height = height;
            displayCtrl.Left = 0;
            displayCtrl.Top = 0;
            // The border is created before its events are wired and gets a rectangle covering the
            // whole control. Drag limits read its thickness so areas cannot be dragged over it.
            borderObj = new ProgramBorder();
            dragInfo.BorderHeight = borderObj.BorderHeight;
            borderObj.borderChanged += new LEDCommon.Action(OnBorderChanged);
            borderObj.createBorder += new CreateBorderQueryDelegate(AdjustPartitionPosAndSizeQuery);
            borderObj.PlayDataWrapperEnableChanged += new EventHandler<PlayDataWrapperEnabledChangeArgs>(PartitionPlayDataWrapperEnableChange);
            borderObj.SetRect(new Rectangle(0, 0, width, height));
            BeginDate = DateTime.Now;
            EndDate = DateTime.Now;
            BeginTime = DateTime.Parse("08:00:00");
            EndTime = DateTime.Parse("18:00:00");
            Monday = true;
            Tuesday = true;
            Wednesday = true;
            Thursday = true;
            Friday = true;
            Saturday = true;
            Sunday = true;
            // Creates one counting slot per entry of partitionLimitCount, 13 in all, each with a
            // pool of MAX_PARTITION_COUNT numbers. Every limit is unlimited except index 10, which
            // allows 1.
            partitionCounting = new List<S_PartitionCounting>();
            partitionLimitCount = new int[]{PartitionCount_NoLimit,PartitionCount_NoLimit,PartitionCount_NoLimit,PartitionCount_NoLimit
                                            ,PartitionCount_NoLimit,PartitionCount_NoLimit,PartitionCount_NoLimit,PartitionCount_NoLimit
                                            ,PartitionCount_NoLimit,PartitionCount_NoLimit ,1,PartitionCount_NoLimit,PartitionCount_NoLimit
            };
            for (int i = 0; i < 13; i++) {
                var slot = new S_PartitionCounting();
                slot.counting = new SubItemCounting(MAX_PARTITION_COUNT);
                slot.nodes = new List<TreeNode>();
                partitionCounting.Add(slot);
            }
            // Preview frames arrive through previewMgr_Previewing, and previewMgr_PreviewExit
            // restores normal painting when the preview ends.
            previewMgr.Previewing+=new System.Action<Bitmap>(previewMgr_Previewing);
            previewMgr.PreviewExit+=new LEDCommon.Action(previewMgr_PreviewExit);
        }
        /// <summary>
        /// Adds the border's previewer and play data when it is enabled and removes them when it is
        /// disabled, in the same way PartitionPlayDataWrapperEnableChange handles areas.
        /// </summary>
        private void BorderEnableChanged(Border border) {
            if (border.Enabled) {
                previewMgr.Add(border.GetPreviewInterface());
                playData.Add(border.GetPlayData());
            } else {
                previewMgr.Remove(border.GetPreviewInterface());
                playData.Remove(border.GetPlayData());
            }
        }
        /// <summary>
        /// The last merged frame painted by PicturePaint. It is not serialized, so PicturePaint
        /// regenerates it when it is null.
        /// </summary>
        [NonSerialized]
        private Bitmap showBmp=null;

        /// <summary>
        /// Removing the handler before adding it leaves exactly one PicturePaint subscription, even
        /// when StartPreview never removed it, because removing an absent handler does nothing. The
        /// image is then cleared and a fresh merge is painted.
        /// </summary>
        void previewMgr_PreviewExit() {
            this.displayCtrl.Paint -= new PaintEventHandler(this.PicturePaint);
            this.displayCtrl.Paint += new PaintEventHandler(this.PicturePaint);
            displayCtrl.Image = null;
            Redraw();
        }
        /// <summary>
        /// Invoke runs the drawing on the control's UI thread and blocks the caller until it
        /// finishes. The frame bitmap is locked while it is painted, and drawing goes straight
        /// through CreateGraphics rather than the Paint event.
        /// </summary>
        void previewMgr_Previewing(Bitmap frame) {
            displayCtrl.Invoke((LEDCommon.Action)(() => {
                using (var g = displayCtrl.CreateGraphics()) {
                    lock (frame) {
                        this.PaintVisible(frame, g);
                    }
                }
            }));
        }
        /// <summary>
        /// Redraw(true) skips GenerateShowBmp, so the stored preview frame is painted instead of
        /// being replaced by a fresh merge. The image stays locked during the redraw.
        /// </summary>
        private void ShowPreivewImage(Bitmap img) {
            this.showBmp = img;
            lock (img) {
                Redraw(true);
            }
        }

        /// <summary>
        /// 判断当前Program对象所以包含的分区是否有重合
        /// </summary>
        /// <returns>true:有重合 false:没有重合</returns>
        public bool IsPartitionOverlapped(LEDCommon.Func<string, string> getMsgFunc) {
            IIntersectsWith pre,next;
            bool isSame = false;
            for (int i = 0; i < node.Nodes.Count; i++) {
                pre = node.Nodes[i].Tag as IIntersectsWith;
                for (int j = i + 1; j < node.Nodes.Count; j++) {
                    next = node.Nodes[j].Tag as IIntersectsWith;
                    isSame = pre.IntersectsWith(next);
                    if (isSame) {
                        MessageBox.Show(
                            string.Format("{0}\r\n{1}\r\n{2}",
                            getMsgFunc.Invoke("Intersect"),
                            string.Format("[{0}][{1}][{2}]", node.Parent.Text, node.Text, node.Nodes[i].Text),
                            string.Format("[{0}][{1}][{2}]", node.Parent.Text, node.Text, node.Nodes[j].Text)),
                            Tools.GetRemindString(),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk
                        );
                        return isSame;
                    }
                }
            }
            return isSame;
        }

        /// <summary>
        /// 节目是否有边框
        /// </summary>
        /// <returns>0:无边框;1:有边框</returns>
        public int zoneBorder() {
            return this.borderObj.Enabled ? 1 : 0;
        }
        /// <summary>
        /// 按协议要求，发送文件数组中的数组第二项是节目名，第三项必须是NULL
        /// </summary>
        /// <returns></returns>
        public object getParam() {
            return null;
        }

        public void DrawToItemBmp(Graphics g) {
            
        }

        /// <summary>
        /// Besides adding the area's current previewers and play data, it subscribes to the area's
        /// enable changes so later toggles add or remove them through
        /// PartitionPlayDataWrapperEnableChange.
        /// </summary>
        public void BuildRelation(Partition partition) {
            //有新item插入时调用，增加重建预览，播放内容
            previewMgr.AddRange(partition.GetPartitionPreviewInterfaces());
            playData.AddRange(partition.GetPlayDatas());

            partition.PlayDataWrapperEnableChanged += new EventHandler<PlayDataWrapperEnabledChangeArgs>(PartitionPlayDataWrapperEnableChange);
        }

        /// <summary>
        /// Shared by the border and every area. The event args carry the previewer and play data to
        /// add or remove together, keeping preview and playback content matched.
        /// </summary>
        private void PartitionPlayDataWrapperEnableChange(object sender, PlayDataWrapperEnabledChangeArgs e) {
            if (e.Enabled) {
                previewMgr.Add(e.Previewer);
                playData.Add(e.PlayData);
            } else {
                previewMgr.Remove(e.Previewer);
                playData.Remove(e.PlayData);
            }
        }

        /// <summary>
        /// Numbers the area within its type's pool first, then wires its preview and play content.
        /// </summary>
        public void AddPartition(Partition partition) {
            AddCounting(partition);
            BuildRelation(partition);
        }
        /// <summary>
        /// 为program对象的分区项节点增加计数
        /// </summary>
        /// <param name="partition"></param>
        private void AddCounting(Partition partition) {
            bool found = false;
            CountingGroup group=new CountingGroup();
            foreach (CountingGroup cg in counting) {
                group = cg;
                if (group.type == partition.GetType()) {
                    found = true;
                    group.AddCounting(partition);
                    break;
                }
            }
            if (!found) {
                group.counting = new Counting(int.Parse(ConfigurationManager.AppSettings["MaxPartitionCount"]));
                group.type = partition.GetType();
                group.typeName = group.type.FullName;
                group.AddCounting(partition);
                counting.Add(group);
            }
        }
        /// <summary>
        /// 为program对象的分区项节点删除计数
        /// </summary>
        /// <param name="partition"></param>
        private void DeleteCounting(Partition partition) {
            // Only the first group with the exact runtime type is touched; when no group matches,
            // nothing happens.
            foreach (CountingGroup group in counting) {
                if (group.type == partition.GetType()) {
                    group.DeleteCounting(partition);
                    break;
                }
            }
        }
        /// <summary>
        /// Runs after the object graph is rebuilt. The element is written back into the list
        /// because cg is a copy of a struct. A name that cannot be resolved leaves type null, so
        /// that group matches no area afterwards.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context) {
            CountingGroup cg;
            for (int i = 0; i < counting.Count; i++) {
                cg = counting[i];
                cg.type = Type.GetType(cg.typeName);
                counting[i] = cg;
            }
        }
        /// <summary>
        /// 当program下的分区删除时被调用，移除不需要的预览和播放数据
        /// </summary>
        /// <param name="partition"></param>
        public void DeletePartition(Partition partition) {
            DeleteCounting(partition);

            var pis = partition.GetPartitionPreviewInterfaces();
            foreach (var pi in pis) { 
                previewMgr.Remove(pi); 
            }

            playData.RemoveRange(partition.GetPlayDatas());
            partition.PlayDataWrapperEnableChanged -= new EventHandler<PlayDataWrapperEnabledChangeArgs>(PartitionPlayDataWrapperEnableChange);
        }
        /// <summary>
        /// 解序列化后被调用，用于恢复播放内容以及预览
        /// </summary>
        public void AfterDeserialize(TreeNode treenode, Control parent, int width, int height) {
            this.previewMgr = new PreviewMgr();
            previewMgr.Size = new Size(width, height);
            previewMgr.Previewing += new System.Action<Bitmap>(previewMgr_Previewing);
            previewMgr.PreviewExit += new LEDCommon.Action(previewMgr_PreviewExit);

            node = treenode;
            displayCtrl = new ClickablePictureBox(new EventHandler(this.DisplayCtrlClicked));
            dragInfo = new DragInfo(displayCtrl);
            this.displayCtrl.Paint += new PaintEventHandler(this.PicturePaint);
            displayCtrl.deleteItem += new LEDCommon.Action(OnDeletePressed);
            displayCtrl.Parent = parent;
            displayCtrl.BackColor = Color.Black;


            displayCtrl.Width = width;
            displayCtrl.Height = height;
            int left = (parent.Width - width) / 2;
            int top = (parent.Height - height) / 2;
            left = Math.Max(0, left);
            top = Math.Max(0, top);
            displayCtrl.Left = left;
            displayCtrl.Top = top;
            // The border restores its own state before its thickness is read for the drag limits
            // and before its events are wired again.
            borderObj.AfterDeserialize();
            
            dragInfo.BorderHeight = borderObj.BorderHeight;
            borderObj.borderChanged += new LEDCommon.Action(OnBorderChanged);
            borderObj.createBorder += new CreateBorderQueryDelegate(AdjustPartitionPosAndSizeQuery);
            borderObj.PlayDataWrapperEnableChanged += new EventHandler<PlayDataWrapperEnabledChangeArgs>(PartitionPlayDataWrapperEnableChange);
            borderObj.SetRect(new Rectangle(0, 0, width, height));

            // The node lists are not serialized and arrive null, so each slot gets an empty list
            // while its serialized counting is kept. The struct is written back because spc is a
            // copy.
            S_PartitionCounting spc = new S_PartitionCounting();
            for (int i = 0; i < partitionCounting.Count; i++) {
                spc = partitionCounting[i];
                spc.nodes = new List<TreeNode>();
                partitionCounting[i] = spc;
            }
            // Replays the border's current enabled state through the shared handler. An enabled
            // border gets its previewer and play data added to the fresh previewMgr and to
            // playData; a disabled one has them removed.
            this.PartitionPlayDataWrapperEnableChange(borderObj, new PlayDataWrapperEnabledChangeArgs {
                Enabled = borderObj.Enabled,
                PlayData =borderObj.GetPlayData(), 
                Previewer=borderObj.GetPreviewInterface()
            });
        }

        public static void InitVersion() { 
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        public int GetPropertyPageIndex() {
            return 1;
        }

        public void AddParticipants() {
        }

        public void UpdateNavigationCtrl() {
        }

        public void ShowPrevFrame()
        {
        }

        public void ShowNextFrame()
        {
        }

        public void ShowFirstFrame()
        {
        }

        public void ShowLastFrame()
        {
        }

        public static string GenerateProgramText(int number) {
            return null;
        }

        /// <summary>
        /// Unless a preview frame is being shown, the merged picture is rebuilt first. Invalidate
        /// followed by Update through Invoke forces the paint to happen at once on the UI thread.
        /// </summary>
        public void Redraw(bool previewing=false) {
            if (!previewing) {
                GenerateShowBmp();
            }
            displayCtrl.Invalidate();
            displayCtrl.Invoke((LEDCommon.Action)(() => displayCtrl.Update()));
        }

        /// <summary>
        /// Casts every child Tag to Partition, so a child with any other Tag throws.
        /// </summary>
        public void HideSubControls() {
            for (int i = 0; i < node.Nodes.Count; i++) {
                ((Partition)node.Nodes[i].Tag).DisplayCtrl.Visible = false;
            }
        }

        public void ShowSubControls() {
            for (int i =0; i < node.Nodes.Count; i++) {
                ((Partition)node.Nodes[i].Tag).DisplayCtrl.Visible = true;
            }
        }
        /// <summary>
        /// The screen is captured before node.Remove() because Parent is null afterwards, and it is
        /// still needed for MultiProgramDefaultPlayTypeCheck. recoverNum is called without a null
        /// check, and it is not serialized. Children are disposed from last to first, so indexes
        /// stay valid if disposing a child removes its node. The fields are cleared and disposed is
        /// set even when disposing is false, so repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!this.disposed) {
                if (disposing) {
                    if (this.node != null && displayCtrl!=null) {
                        LEDScreen screen = node.Parent.Tag as LEDScreen;

                        recoverNum(Number);
                        Partition item = null;
                        for (int i = node.Nodes.Count - 1; i >= 0; i--) {
                            item = (Partition)node.Nodes[i].Tag;
                            item.Dispose();
                        }
                        playData.Clear();
                        this.displayCtrl.Dispose();
                        node.Remove();
                        screen.MultiProgramDefaultPlayTypeCheck();
                    }
                }
                displayCtrl = null;
                node = null;
                disposed = true;
            }
        }
        
        /// <summary>
        /// Does nothing until the node sits under a screen. The border bitmap is locked while it is
        /// merged. Any exception, including a null border bitmap while the border is enabled, is
        /// swallowed and leaves the previous showBmp in place.
        /// </summary>
        private void GenerateShowBmp() {
            try {
                if (Node == null || Node.Parent == null) return;
                MergeBmp m;
                if (borderObj.Enabled) {
                    lock (borderObj.Bmp) {
                        m = new MergeBmp(Width, Height, borderObj.Bmp, null);
                    }
                } else {
                    m = new MergeBmp(Width, Height, null, null);
                }
                this.showBmp = m.Merge();
            } catch { }
        }

        private void SetPlayCountHelperField() {
        }

        /// <summary>
        /// Selecting the tree node drives the property page, and focusing the control lets it
        /// receive the Delete key that leads to OnDeletePressed.
        /// </summary>
        private void DisplayCtrlClicked(object sender, EventArgs e) {
            node.TreeView.SelectedNode = this.node;
            displayCtrl.Focus();
        }

        

        /// <summary>
        /// The Delete key disposes the whole show, which also disposes its areas and removes its
        /// node.
        /// </summary>
        private void OnDeletePressed() {
            Dispose();
        }

        /// <summary>
        /// Draws only the part visible inside the parent. src is in screen pixels: its offset is
        /// the absolute Left and Top of the control, and its size is the parent's size. That region
        /// is converted to LED cells with Tools.GetActualSize, copied into a temporary bitmap,
        /// expanded into zoomed cells by BmpTools.GetCelledBmp, and drawn at src.Location. Nothing
        /// is drawn when src is all zero.
        /// </summary>
        private void PaintVisible(Bitmap bmp, Graphics g) {
            Rectangle src = Rectangle.Empty;
            src.X = Math.Abs(displayCtrl.Left);
            src.Y = Math.Abs(displayCtrl.Top);
            src.Width = displayCtrl.Parent.Width;
            src.Height = displayCtrl.Parent.Height;
            
            if (src == Rectangle.Empty) {
            } else {
                Rectangle actualRect = new Rectangle();
                actualRect.X = Tools.GetActualSize(src.X, ZoomNum);
                actualRect.Y = Tools.GetActualSize(src.Y, ZoomNum);
                actualRect.Width = Tools.GetActualSize(src.Width, ZoomNum);
                actualRect.Height = Tools.GetActualSize(src.Height, ZoomNum);
                using (Bitmap tmpBmp = new Bitmap(Tools.GetActualSize(src.Width, ZoomNum), Tools.GetActualSize(src.Height, ZoomNum))) {
                    using (Graphics tmpG = Graphics.FromImage(tmpBmp)) {
                        tmpG.DrawImage(bmp, new Rectangle(0, 0, tmpBmp.Width, tmpBmp.Height),
                                    actualRect,
                                    GraphicsUnit.Pixel);

                    }
                    using (Bitmap celledBmp = BmpTools.GetCelledBmp(tmpBmp, ZoomNum)) {
                        g.DrawImage(celledBmp, src.Location);
                    }
                }
            }

        }
        /// <summary>
        /// The bitmap is null on the first paint after construction or loading, and again after a
        /// failed merge leaves it unset, so it is generated here on demand; while it stays unset
        /// nothing is painted.
        /// </summary>
        private void PicturePaint(object sender, PaintEventArgs e) {
            if(showBmp == null) GenerateShowBmp();
            if(showBmp != null) PaintVisible(showBmp, e.Graphics);
        }
        /// <summary>
        /// 调整节目边框，查询调整分区尺寸的模式
        /// </summary>
        /// <returns>True:当节目边框调整后，分区尺寸和位置保持不变。
        /// False:当节目边框调整后，分区会同时调整尺寸使其适应节目边框内部区域</returns>
        private bool AdjustPartitionPosAndSizeQuery() {
            bool re = true;
            if (node.Nodes.Count > 0) {
                re = DialogResult.Yes == MessageBox.Show(Tools.GetMsgFunc.Invoke("CreateProgramBorder"), Tools.GetRemindString(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            return re;
        }
        /// <summary>
        /// 放缩边框，程序界面会同时调整所含有的分区的尺寸和位置
        /// </summary>
        private void AdjustPartitionPosAndSize() {
            Size size = this.displayCtrl.Size;
            int cellWidth = Tools.ZoomNumToCellWidth(ZoomNum);
            size.Width = size.Width - borderObj.BorderHeight * 2 * cellWidth;
            size.Height = size.Height - borderObj.BorderHeight * 2 * cellWidth;
            Partition pt = null;
            for (int i = 0; i < node.Nodes.Count; i++) {
                pt = (Partition)node.Nodes[i].Tag;
                //限制最大尺寸:长和高均不能大于边框内部的尺寸
                if (pt.DisplayCtrl.Width > size.Width) {
                    pt.DisplayCtrl.Width = size.Width;
                    PartitionBackgroundWorker.AddParseListItem(pt);
                }
                if (pt.DisplayCtrl.Size.Height > size.Height) {
                    pt.DisplayCtrl.Height = size.Height;
                    PartitionBackgroundWorker.AddParseListItem(pt);
                }
                //调整位置:右下角位置的定位，以及左上角位置的定位
                if (pt.DisplayCtrl.Left < borderObj.BorderHeight * cellWidth) {
                    pt.DisplayCtrl.Left = borderObj.BorderHeight * cellWidth;
                }
                if (pt.DisplayCtrl.Top < borderObj.BorderHeight * cellWidth) {
                    pt.DisplayCtrl.Top = borderObj.BorderHeight * cellWidth;
                }
                if (pt.DisplayCtrl.Right > this.displayCtrl.Width - borderObj.BorderHeight * cellWidth) {
                    pt.DisplayCtrl.Left = this.displayCtrl.Width
                        - borderObj.BorderHeight * cellWidth
                        - pt.DisplayCtrl.Width;
                }
                if (pt.DisplayCtrl.Bottom > this.displayCtrl.Height - borderObj.BorderHeight * cellWidth) {
                    pt.DisplayCtrl.Top = this.displayCtrl.Height
                        - borderObj.BorderHeight * cellWidth
                        - pt.DisplayCtrl.Height;
                }
                pt.UpdateRect();
            }
        }
        /// <summary>
        /// The drag limits take the new thickness before the areas are moved, so later drags
        /// respect the same margin.
        /// </summary>
        public void OnBorderChanged() {
            dragInfo.BorderHeight = borderObj.BorderHeight;
            AdjustPartitionPosAndSize();
        }

        #region interface
        #region IChangeColor 成员
        /// <summary>
        /// foreach over TreeNodeCollection yields object, hence the casts. A child whose Tag is not
        /// a Partition makes the cast yield null and the call throw.
        /// </summary>
        public void ChangeColor(ScreenColorType color) {
            if (borderObj != null) {
                borderObj.ChangeColor(color);
            }
            //分区
            if (node != null && node.Nodes.Count > 0) {
                foreach (var tvNode in node.Nodes) {
                    ((tvNode as TreeNode).Tag as Partition).ChangeColor(color);
                }
            }
        }
        #endregion
        #region IChangeSize 成员
        /// <summary>
        /// sz is in LED cells. The preview and the border take sz as it is. Areas receive sz minus
        /// the border thickness once in each dimension, and only when both sides exceed it: 128x32
        /// with a border of 2 gives 126x30. The control becomes sz times the cell width, for
        /// example 128 x 3 = 384 pixels. Children without a Partition Tag are skipped.
        /// </summary>
        public void ChangeSize(Size sz) {
            Size partitionSize = sz;
            previewMgr.Size = sz;
            if (borderObj != null) {
                borderObj.ChangeSize(sz);
                if (sz.Width > borderObj.BorderHeight && sz.Height > borderObj.BorderHeight) {
                    partitionSize = new Size(sz.Width - borderObj.BorderHeight, sz.Height - borderObj.BorderHeight);
                }
            }
            DisplayCtrl.Width = sz.Width * Tools.ZoomNumToCellWidth(ZoomNum);
            DisplayCtrl.Height = sz.Height * Tools.ZoomNumToCellWidth(ZoomNum);
            if (node != null && node.Nodes.Count > 0) {
                foreach (var tvNode in node.Nodes) {
                    TreeNode nd = tvNode as TreeNode;
                    if (nd != null) {
                        Partition pt = nd.Tag as Partition;
                        if (pt != null) {
                            pt.ChangeSize(partitionSize);
                        }
                    }
                }
            }
            Redraw();
        }
        #endregion
        #region IChangeName 成员
        /// <summary>
        /// The text combines the localized "Program" string with this show's Number through
        /// Partition.GenerateName.
        /// </summary>
        public void ChangeName(LEDCommon.Func<string, string> getNameFunc) {
            if (node != null) {
                node.Text = Partition.GenerateName(getNameFunc.Invoke("Program"), Number);
            }
        }
        #endregion
        #region ILanguage 成员
        public void ChangeLanguage() {
        }
        #endregion
        #region ICloneable 成员
        /// <summary>
        /// Builds the copy on a new tree node that has no parent yet, so getters going through
        /// node.Parent throw until the node is placed under a screen. The control's pixel size is
        /// reused, and the drag info made by the constructor is replaced by one carrying this
        /// show's border thickness.
        /// </summary>
        public object Clone() {
            TreeNode newNode = new TreeNode();
            newNode.ImageIndex = this.node.ImageIndex;
            newNode.SelectedImageIndex = this.node.ImageIndex;
            LEDProgram newProgram = new LEDProgram(newNode, this.displayCtrl.Parent, this.displayCtrl.Width, this.displayCtrl.Height);
            newProgram.dragInfo = new DragInfo(newProgram.displayCtrl);
            newProgram.dragInfo.BorderHeight = this.dragInfo.BorderHeight;
            newNode.Tag = newProgram;
            Partition item=null;
            // Each area is cloned, its node attached to the new tree, its drag limits pointed at
            // the new show, and then it is registered through AddPartition, so it is numbered in
            // the copy's own pools.
            for (int i = 0; i < node.Nodes.Count; i++) {
                item = (node.Nodes[i].Tag as ICloneable).Clone() as Partition;
                newNode.Nodes.Add(item.Node);
                item.DragLimit = newProgram.dragInfo;
                newProgram.AddPartition(item);
                item.ChangeLanguage();
            }
            newProgram.ChangeLanguage();
            // The border's UI parameters are copied first, then the individual settings on top of
            // them. The bitmap is cloned so the two shows do not share one Bitmap that either
            // could change or dispose.
            newProgram.borderObj.UIPm = this.borderObj.UIPm;
            newProgram.BorderEnableFlag = this.BorderEnableFlag;
            newProgram.BorderEffect = this.BorderEffect;
            newProgram.BorderSpeed = this.BorderSpeed;
            newProgram.BorderIndex = this.BorderIndex;
            newProgram.BorderColor = this.BorderColor;
            Bitmap borderBmp = this.BorderBmp;
            if (borderBmp != null) {
                borderBmp = (Bitmap)borderBmp.Clone();
            }
            newProgram.BorderBmp = borderBmp;
            // The schedule is copied through the properties so the copy's playData is updated as
            // well. Both play-count setters call SetPlayCount, so the result is the same in either
            // order. Number is not copied.
            newProgram.BeginDate = this.BeginDate;
            newProgram.BeginTime = this.BeginTime;
            newProgram.EndDate = this.EndDate;
            newProgram.EndTime = this.EndTime;
            newProgram.Friday = this.Friday;
            newProgram.Monday = this.Monday;
            newProgram.PlayByDate = this.PlayByDate;
            newProgram.PlayByTime = this.PlayByTime;
            newProgram.PlayByWeek = this.PlayByWeek;
            newProgram.PlayCountMode = this.PlayCountMode;
            newProgram.PlayCount = this.PlayCount;
            newProgram.Saturday = this.Saturday;
            newProgram.Sunday = this.Sunday;
            newProgram.Thursday = this.Thursday;
            newProgram.Tuesday = this.Tuesday;
            newProgram.Wednesday = this.Wednesday;

            return newProgram;
        }
        #endregion
        #endregion
        #region ani
        /// <summary>
        /// Like every CanReceive check, this reads a fixed slot of partitionCounting and
        /// partitionLimitCount and ignores the partition argument. It only reads counts and never
        /// changes them.
        /// </summary>
        public bool CanReceiveAnimation(Partition partition) {
            return partitionCounting[2].counting.GetUsedNumCount() < partitionLimitCount[2];
        }
        #endregion
        #region subitem max
        /// <summary>
        /// Per-slot caps, indexed the same way as partitionCounting and serialized with the show.
        /// Reordering either list changes which kind of content each CanReceive method limits.
        /// </summary>
        int[] partitionLimitCount;
        [Serializable]
        struct S_PartitionCounting {
            public SubItemCounting counting;
            [NonSerialized]
            public List<TreeNode> nodes;
        }
        List<S_PartitionCounting> partitionCounting;
        public bool CanReceiveSubtitle(Partition partition) {
            return partitionCounting[0].counting.GetUsedNumCount() < partitionLimitCount[0];
        }

        public bool CanReceiveImageText(Partition partition) {
            return partitionCounting[1].counting.GetUsedNumCount() < partitionLimitCount[1];
        }

        public bool CanReceiveDial(Partition partition) {
            return partitionCounting[5].counting.GetUsedNumCount() < partitionLimitCount[5];
        }

        public bool CanReceiveDatetime(Partition partition) {
            return partitionCounting[4].counting.GetUsedNumCount() < partitionLimitCount[4];
        }

        public bool CanReceiveLunar(Partition partition) {
            return partitionCounting[6].counting.GetUsedNumCount() < partitionLimitCount[6];
        }

        public bool CanReceiveIndustry(Partition partition) {
            return partitionCounting[9].counting.GetUsedNumCount() < partitionLimitCount[9];
        }
        public bool CanReceiveCount(Partition partition) {
            return partitionCounting[7].counting.GetUsedNumCount() < partitionLimitCount[7];
        }

        public bool CanReceiveBackground(Partition partition) {
            return partitionCounting[3].counting.GetUsedNumCount() < partitionLimitCount[3];
        }

        public bool CanReceiveWeather(Partition partition) {
            return partitionCounting[8].counting.GetUsedNumCount() < partitionLimitCount[8];
        }
        /// <summary>
        /// Adds up each area's own Count(), so a single area can contribute more than one. A child
        /// whose Tag is not a Partition makes the "as" cast yield null and the call throw.
        /// </summary>
        public int GetPartitionCount() {
            int count = 0;
            for (int i = 0; i < node.Nodes.Count; i++) {
                count += (node.Nodes[i].Tag as Partition).Count();
            }
            return count;
        }
        #endregion
        /// <summary>
        /// Every area receives the same array instance, so changing its contents later affects all
        /// of them. Children whose Tag is not a Partition are skipped.
        /// </summary>
        public void UpdatePartitionsCardInfo(int[] effects) {
            foreach (TreeNode childNode in node.Nodes) {
                Partition p = childNode.Tag as Partition;
                if (p != null) {
                    p.SupportedEffects = effects;
                }
            }
        }
    }
}
