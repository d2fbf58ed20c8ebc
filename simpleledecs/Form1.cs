/*
 * The main window: the tree of screens, shows and areas beside the screen panel, which shows the
 * selected show's picture box with its areas, and the property panel for the selected item. Its
 * menus add, delete, copy and paste screens, shows and areas, zoom, preview, save and open the
 * whole tree, and open the other windows. It also answers the program's message lookups from the
 * language file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml;
using LEDCommon;
using LEDEffect;
using LEDEntity;
using LEDTools;

namespace simpleledecs
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The zoom steps the editor offers.
        /// </summary>
        private const int MinZoom = 1;
        private const int MaxZoom = 16;

        private SubItemCounting screenCounting = new SubItemCounting(100);
        /// <summary>
        /// The area pages by the page index of the areas they edit, each made on first use, and
        /// what each kind of area (by its slot in PosAndSizeProcs) hands its position and size to.
        /// </summary>
        private readonly Dictionary<int, LEDCommon.Func<Control>> pageMakers = new Dictionary<int, LEDCommon.Func<Control>>();
        private readonly Dictionary<int, Control> pages = new Dictionary<int, Control>();
        private readonly UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs = new UpdatePartitionPosAndSizeToTextBoxDelegate[13];
        /// <summary>
        /// The show or area last copied.
        /// </summary>
        private object copied;
        /// <summary>
        /// The colour of the screen on the property panel that its areas were last told of: the
        /// grid stores a new colour before it reports the change (Mono hands the new one as the
        /// old value too), and the areas must be told while the screen holds the old one.
        /// </summary>
        private ScreenColorType panelScreenColor;

        public Form1()
        {
            InitializeComponent();
            // The shows redraw through Invoke, which needs the window's handle.
            CreateHandle();
            AddScreen();
            SwfBackgroundResourceManager.LoadBackgroundMovies(PathManager.BackgroundSwfPath);
            SwfTextResourceManager.LoadSwfTextMovies(PathManager.SwfTextPath);
            // The colour properties in the property grid offer the seven LED colours.
            System.ComponentModel.TypeDescriptor.AddAttributes(typeof(Color),
                new System.ComponentModel.EditorAttribute(typeof(MyColorEditor), typeof(System.Drawing.Design.UITypeEditor)),
                new System.ComponentModel.TypeConverterAttribute(typeof(MyColorConvertor)));
            RegisterPage(8, () =>
            {
                Page_Lunar page = new Page_Lunar();
                page.InitControls();
                page.ApplyResource();
                posAndSizeProcs[6] = page.UpdateLunarPosAndSizeToTextBox;
                return page;
            });
            RegisterPage(10, () =>
            {
                EffectEventHelper.LoadEffects();
                WeatherFormatHelper.Load();
                Page_Weather page = new Page_Weather();
                page.InitCtrols();
                page.ApplyResource();
                posAndSizeProcs[8] = page.UpdateWeatherPosAndSizeToTextBox;
                return page;
            });
        }

        /// <summary>
        /// The text of a message key in the language file's Strings section; the key itself where
        /// the file has no text for it.
        /// </summary>
        public static string GetXmlString(string key)
        {
            XmlNode strings = MultiLanguage.GetXmlNode("Strings");
            XmlElement item = strings == null || string.IsNullOrEmpty(key) ? null : strings[key];
            return item == null ? key : item.InnerText;
        }

        #region The selected item

        private TreeNode ScreenNodeOf(TreeNode node)
        {
            while (node != null && node.Parent != null)
                node = node.Parent;
            return node;
        }

        private LEDScreen SelectedScreen
        {
            get
            {
                TreeNode node = ScreenNodeOf(treeView.SelectedNode);
                return node == null ? null : node.Tag as LEDScreen;
            }
        }

        /// <summary>
        /// The selected show, the show of the selected area, or the first show of the selected
        /// screen.
        /// </summary>
        private LEDProgram SelectedProgram
        {
            get
            {
                TreeNode node = treeView.SelectedNode;
                if (node == null)
                    return null;
                if (node.Tag is Partition)
                    node = node.Parent;
                else if (node.Tag is LEDScreen)
                    node = node.Nodes.Count > 0 ? node.Nodes[0] : null;
                return node == null ? null : node.Tag as LEDProgram;
            }
        }

        private Partition SelectedPartition
        {
            get { return treeView.SelectedNode == null ? null : treeView.SelectedNode.Tag as Partition; }
        }

        private IEnumerable<LEDScreen> Screens
        {
            get
            {
                foreach (TreeNode node in treeView.Nodes)
                    yield return (LEDScreen)node.Tag;
            }
        }

        /// <summary>
        /// Shows only the selected show's picture box, marks the selected area, and puts the
        /// selected item's settings on the property panel.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            LEDProgram current = SelectedProgram;
            Partition area = SelectedPartition;
            foreach (LEDScreen screen in Screens)
            {
                foreach (LEDProgram program in screen.Programs)
                {
                    program.Selected = program == current;
                    program.DisplayCtrl.Visible = program == current;
                    foreach (TreeNode child in program.Node.Nodes)
                    {
                        Partition partition = child.Tag as Partition;
                        if (partition != null && partition.Selected != (partition == area))
                        {
                            partition.Selected = partition == area;
                            partition.Redraw();
                        }
                    }
                }
            }
            Control page = area == null ? null : Page(((IGetPropertyPageIndex)area).GetPropertyPageIndex());
            foreach (Control shown in pages.Values)
                shown.Visible = shown == page;
            propertyGrid.Visible = page == null;
            if (page != null)
                ((IReceiveObj)page).ReceiveObj(area);
            else if (area != null)
                propertyGrid.SelectedObject = area;
            else if (treeView.SelectedNode != null && treeView.SelectedNode.Tag is LEDProgram)
                propertyGrid.SelectedObject = new ProgramSettings(current, BorderStrips);
            else
            {
                propertyGrid.SelectedObject = SelectedScreen;
                if (SelectedScreen != null)
                    panelScreenColor = SelectedScreen.ScreenBasicConfig.ScreenColor;
            }
        }

        #endregion

        #region Screens and shows

        private void AddScreen()
        {
            LEDScreen screen = new LEDScreen();
            screen.Number = screenCounting.GetNextItemNum();
            screenCounting.MakeNumUsed(screen.Number);
            screen.Name = Partition.GenerateName(GetXmlString("Screen"), screen.Number);
            TreeNode node = new TreeNode(screen.Name);
            node.Tag = screen;
            screen.Node = node;
            treeView.Nodes.Add(node);
            AddProgram(node);
        }

        private void AddProgram(TreeNode screenNode)
        {
            LEDScreen screen = (LEDScreen)screenNode.Tag;
            TreeNode node = new TreeNode();
            node.ImageIndex = 1;
            node.SelectedImageIndex = 1;
            screenNode.Nodes.Add(node);
            LEDProgram program = new LEDProgram(node, screenPanel, screen.ScreenBasicConfig.ScreenWidth, screen.ScreenBasicConfig.ScreenHeight);
            node.Tag = program;
            program.Number = screen.GetNextItemNum();
            screen.MakeNumUsed(program.Number);
            JoinProgram(program, screen);
            screen.MultiProgramDefaultPlayTypeCheck();
            treeView.SelectedNode = node;
        }

        /// <summary>
        /// Joins a new, pasted or loaded show, already under its screen's node, to the window.
        /// </summary>
        private void JoinProgram(LEDProgram program, LEDScreen screen)
        {
            program.recoverNum = screen.RecoverItemNum;
            program.OnDelKey = DeleteKeyDown;
            program.ChangeName(Tools.GetMsgFunc);
            program.Zoom();
            program.ChangeSize(program.Size);
            foreach (TreeNode child in program.Node.Nodes)
                JoinPartition(program, (Partition)child.Tag);
        }

        /// <summary>
        /// Joins an area, already under its show's node and registered with it, to the window.
        /// </summary>
        private void JoinPartition(LEDProgram program, Partition partition)
        {
            partition.DragLimit = program.DragLimitInfo;
            partition.recoverNumProc = program.DeletePartition;
            ((DraggablePictureBox)partition.DisplayCtrl).OnDelKey = DeleteKeyDown;
            partition.ChangeName(Tools.GetMsgFunc);
            partition.Zoom();
        }

        /// <summary>
        /// Adds an area made by the Add menu to the selected show, at the top-left inside its
        /// border, when the show can take it; null when it is not added.
        /// </summary>
        private Partition AddPartition(LEDCommon.Func<LEDProgram, Partition> create)
        {
            LEDProgram program = SelectedProgram;
            if (program == null)
                return null;
            Partition partition = create(program);
            if (!partition.CanAddToProgram(program))
            {
                partition.Dispose();
                return null;
            }
            TreeNode node = new TreeNode();
            node.Tag = partition;
            node.ImageIndex = partition.TreeImgIndex;
            node.SelectedImageIndex = partition.TreeImgIndex;
            program.Node.Nodes.Add(node);
            partition.Node = node;
            program.AddPartition(partition);
            Size inner = program.SizeWidthoutBorder;
            partition.X = program.BorderHeight;
            partition.Y = program.BorderHeight;
            partition.Width = Math.Min(partition.DefaultSize.Width, inner.Width);
            partition.Height = Math.Min(partition.DefaultSize.Height, inner.Height);
            JoinPartition(program, partition);
            treeView.SelectedNode = node;
            return partition;
        }

        private void DeleteSelected()
        {
            TreeNode node = treeView.SelectedNode;
            if (node == null)
                return;
            Partition partition = node.Tag as Partition;
            LEDProgram program = node.Tag as LEDProgram;
            LEDScreen screen = node.Tag as LEDScreen;
            if (partition != null)
            {
                ((LEDProgram)node.Parent.Tag).DeletePartition(partition);
                partition.Dispose();
            }
            else if (program != null)
            {
                program.Dispose();
            }
            else if (screen != null)
            {
                foreach (LEDProgram p in new List<LEDProgram>(screen.Programs))
                    p.Dispose();
                screenCounting.RecoverItemNum(screen.Number);
                node.Remove();
            }
            treeView_AfterSelect(treeView, null);
        }

        private void DeleteKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                DeleteSelected();
        }

        private void CopySelected()
        {
            TreeNode node = treeView.SelectedNode;
            if (node != null && (node.Tag is LEDProgram || node.Tag is Partition))
                copied = node.Tag;
        }

        /// <summary>
        /// A copied show goes to the selected screen, a copied area to the selected show.
        /// </summary>
        private void Paste()
        {
            LEDProgram source = copied as LEDProgram;
            if (source != null && source.Node != null && SelectedScreen != null)
            {
                LEDScreen screen = SelectedScreen;
                LEDProgram program = (LEDProgram)source.Clone();
                screen.Node.Nodes.Add(program.Node);
                program.Number = screen.GetNextItemNum();
                screen.MakeNumUsed(program.Number);
                JoinProgram(program, screen);
                screen.MultiProgramDefaultPlayTypeCheck();
                treeView.SelectedNode = program.Node;
            }
            Partition area = copied as Partition;
            if (area != null && area.Node != null && SelectedProgram != null)
                AddPartition(program => (Partition)((ICloneable)area).Clone());
        }

        #endregion

        #region Zoom, preview

        private void Zoom(int step)
        {
            LEDScreen screen = SelectedScreen;
            if (screen == null)
                return;
            screen.ZoomNum = Math.Max(MinZoom, Math.Min(MaxZoom, screen.ZoomNum + step));
            screen.Zoom();
        }

        private void Preview()
        {
            LEDProgram program = SelectedProgram;
            if (program == null)
                return;
            // The areas' own controls would cover the preview frames painted on the show's.
            if (program.CanPreview)
            {
                program.HideSubControls();
                program.StartPreview();
            }
            else
            {
                program.StopPreview();
                program.ShowSubControls();
            }
        }

        #endregion

        #region The property panel

        /// <summary>
        /// The border strips offered for a colour, from its border folder in file name order.
        /// </summary>
        private static Bitmap[] BorderStrips(ScreenColorType color)
        {
            string dir = color == ScreenColorType.R ? PathManager.RBorderDir
                : color == ScreenColorType.RG ? PathManager.RGBorderDir : PathManager.RGBBorderDir;
            return Directory.Exists(dir) ? BorderCboBoxHelper.GetBorders(dir) : new Bitmap[0];
        }

        /// <summary>
        /// A screen's new size or colour reaches every show; its name, the tree; its card's
        /// address (ScreenIP, ScreenPort, ...), the network settings the IP dialog reads under the
        /// same names without "Screen".
        /// </summary>
        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            LEDScreen screen = propertyGrid.SelectedObject as LEDScreen;
            if (screen != null)
            {
                screen.Node.Text = screen.Name;
                System.ComponentModel.PropertyDescriptor changed = e.ChangedItem.PropertyDescriptor;
                System.ComponentModel.PropertyDescriptor address = changed.ComponentType != typeof(LEDTypes.ScreenBasicConfiguration) ? null
                    : System.ComponentModel.TypeDescriptor.GetProperties(screen.ScreenEthernetParameter)[changed.Name.Substring("Screen".Length)];
                if (address != null)
                    address.SetValue(screen.ScreenEthernetParameter, e.ChangedItem.Value);
                ScreenColorType color = screen.ScreenBasicConfig.ScreenColor;
                screen.ScreenBasicConfig.ScreenColor = panelScreenColor;
                foreach (LEDProgram program in screen.Programs)
                    program.ChangeColor(color);
                screen.ScreenBasicConfig.ScreenColor = color;
                foreach (LEDProgram program in screen.Programs)
                {
                    program.ChangeSize(program.Size);
                    if (color != panelScreenColor)
                        foreach (TreeNode area in program.Node.Nodes)
                            Generate((Partition)area.Tag);
                }
                panelScreenColor = color;
            }
            Partition partition = propertyGrid.SelectedObject as Partition;
            Zone_Animation animation = partition as Zone_Animation;
            if (animation != null && e.ChangedItem.PropertyDescriptor.Name == "Path")
            {
                animation.LoadFile(animation.Path);
                animation.AnimationType = BgType.Animation;
            }
            if (partition != null)
                Generate(partition);
            propertyGrid.Refresh();
        }

        #endregion

        #region Save and open

        /// <summary>
        /// Writes the screens with their shows and areas, then the files the areas keep (their
        /// texts and pictures) in the same order.
        /// </summary>
        public void SaveProject(string path)
        {
            List<object[]> screens = new List<object[]>();
            List<Partition> areas = new List<Partition>();
            foreach (LEDScreen screen in Screens)
            {
                List<object[]> programs = new List<object[]>();
                foreach (LEDProgram program in screen.Programs)
                {
                    List<Partition> partitions = new List<Partition>();
                    foreach (TreeNode child in program.Node.Nodes)
                        partitions.Add((Partition)child.Tag);
                    programs.Add(new object[] { program, partitions.ToArray() });
                    areas.AddRange(partitions);
                }
                screens.Add(new object[] { screen, programs.ToArray() });
            }
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                new BinaryFormatter().Serialize(stream, screens.ToArray());
                foreach (Partition area in areas)
                {
                    IPackFile packed = area as IPackFile;
                    if (packed != null)
                        packed.PackFile(stream);
                }
            }
        }

        /// <summary>
        /// Replaces the tree by the one saved in the file and rebuilds what was not saved.
        /// </summary>
        public void OpenProject(string path)
        {
            object[] project;
            List<Partition> areas = new List<Partition>();
            using (FileStream stream = new FileStream(path, FileMode.Open))
            {
                project = (object[])new BinaryFormatter().Deserialize(stream);
                // The areas' files follow the tree in its order; they are taken out first, so that
                // each area finds its file when it is rebuilt.
                foreach (object[] screenRecord in project)
                    foreach (object[] programRecord in (object[])screenRecord[1])
                        foreach (Partition area in (Partition[])programRecord[1])
                        {
                            IPackFile packed = area as IPackFile;
                            if (packed != null)
                                packed.UnPackFile(stream);
                        }
                foreach (LEDScreen screen in new List<LEDScreen>(Screens))
                    foreach (LEDProgram program in new List<LEDProgram>(screen.Programs))
                        program.Dispose();
                treeView.Nodes.Clear();
                screenCounting = new SubItemCounting(100);
                foreach (object[] screenRecord in project)
                    areas.AddRange(RestoreScreen(screenRecord));
            }
            // The text areas are parsed again by PartitionBackgroundWorker; the movie areas
            // render their frames here.
            foreach (Partition area in areas)
            {
                Relocate(area);
                GenerateAnimation(area);
            }
            if (treeView.Nodes.Count > 0)
                treeView.SelectedNode = treeView.Nodes[0];
        }

        private List<Partition> RestoreScreen(object[] record)
        {
            LEDScreen screen = (LEDScreen)record[0];
            TreeNode screenNode = new TreeNode(screen.Name);
            screenNode.Tag = screen;
            screen.Node = screenNode;
            screenCounting.MakeNumUsed(screen.Number);
            treeView.Nodes.Add(screenNode);
            List<Partition> areas = new List<Partition>();
            foreach (object[] programRecord in (object[])record[1])
            {
                LEDProgram program = (LEDProgram)programRecord[0];
                TreeNode node = new TreeNode();
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                node.Tag = program;
                screenNode.Nodes.Add(node);
                program.AfterDeserialize(node, screenPanel, screen.ScreenBasicConfig.ScreenWidth, screen.ScreenBasicConfig.ScreenHeight);
                foreach (Partition partition in (Partition[])programRecord[1])
                {
                    TreeNode areaNode = new TreeNode();
                    areaNode.ImageIndex = partition.TreeImgIndex;
                    areaNode.SelectedImageIndex = partition.TreeImgIndex;
                    node.Nodes.Add(areaNode);
                    ((IPartitionAfterDeserialize)partition).AfterDeserialize(areaNode, program.DragLimitInfo, PosAndSizeProcs, null, DeleteKeyDown);
                    areaNode.Tag = partition;
                    program.BuildRelation(partition);
                    areas.Add(partition);
                }
                JoinProgram(program, screen);
            }
            return areas;
        }

        /// <summary>
        /// What each kind of area hands its position and size to: its page's boxes where the kind
        /// has a page (see RegisterPage); nothing otherwise.
        /// </summary>
        private UpdatePartitionPosAndSizeToTextBoxDelegate[] PosAndSizeProcs
        {
            get
            {
                UpdatePartitionPosAndSizeToTextBoxDelegate[] procs = new UpdatePartitionPosAndSizeToTextBoxDelegate[posAndSizeProcs.Length];
                for (int i = 0; i < procs.Length; i++)
                    procs[i] = PosAndSizeProc(i);
                return procs;
            }
        }

        private UpdatePartitionPosAndSizeToTextBoxDelegate PosAndSizeProc(int kind)
        {
            return (x, y, width, height) =>
            {
                if (posAndSizeProcs[kind] != null)
                    posAndSizeProcs[kind](x, y, width, height);
            };
        }

        /// <summary>
        /// An area page, made on first use by make, for the areas whose page index is pageIndex;
        /// make also points posAndSizeProcs at the page's position boxes for its kind of area.
        /// </summary>
        private void RegisterPage(int pageIndex, LEDCommon.Func<Control> make)
        {
            pageMakers[pageIndex] = make;
        }

        private Control Page(int pageIndex)
        {
            Control page;
            if (!pages.TryGetValue(pageIndex, out page) && pageMakers.ContainsKey(pageIndex))
            {
                page = pageMakers[pageIndex]();
                page.Dock = DockStyle.Bottom;
                page.Visible = false;
                Controls.Add(page);
                pages[pageIndex] = page;
            }
            return page;
        }

        /// <summary>
        /// Gives a movie area the movie of its saved name from its library: the background
        /// movies for a background, the text movies otherwise.
        /// </summary>
        private static void Relocate(Partition area)
        {
            ISwfText text = area as ISwfText;
            if (text != null)
                text.Relocate(name => FindMovie(SwfTextResourceManager.SwfTextMovies, name));
            IAnimationable background = area as IAnimationable;
            if (background != null)
                background.Relocate(name => FindMovie(SwfBackgroundResourceManager.BackgroundMovies, name));
        }

        private static SwfMovie FindMovie(IEnumerable<SwfMovie> movies, string name)
        {
            foreach (SwfMovie movie in movies)
            {
                if (movie.MovieData.Name == name)
                    return movie;
            }
            return null;
        }

        /// <summary>
        /// Keeps an area's movie settings for saving, renders its content again (movie frames,
        /// text pages) and redraws it.
        /// </summary>
        private static void Generate(Partition area)
        {
            Zone_SubTitle subtitle = area as Zone_SubTitle;
            if (subtitle != null)
                subtitle.SaveAnimationParam();
            Zone_Animation animation = area as Zone_Animation;
            if (animation != null && animation.Movie != null)
                animation.SaveSwfXml();
            Zone_Background background = area as Zone_Background;
            if (background != null && background.Movie != null)
                background.SaveSwfBg();
            GenerateAnimation(area);
            area.Parse();
            area.Redraw();
        }

        private static void GenerateAnimation(Partition area)
        {
            if (area is ISwfText)
                ((ISwfText)area).GenerateAnimation();
            if (area is IAnimationable)
                ((IAnimationable)area).GenerateAnimation();
        }

        #endregion

        #region Menus

        private void addScreenMenuItem_Click(object sender, EventArgs e)
        {
            AddScreen();
        }

        private void addProgramMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode screenNode = ScreenNodeOf(treeView.SelectedNode);
            if (screenNode != null)
                AddProgram(screenNode);
        }

        /// <summary>
        /// A new subtitle shows the welcome text.
        /// </summary>
        private void addSubtitleMenuItem_Click(object sender, EventArgs e)
        {
            Zone_SubTitle zone = (Zone_SubTitle)AddPartition(program => new Zone_SubTitle(program.DragLimitInfo, PosAndSizeProc(0), null, 1));
            if (zone != null)
            {
                zone.SetInitText(GetXmlString("WelcomeSwftext"));
                zone.Redraw();
            }
        }

        /// <summary>
        /// A new animation plays the default text movie with its default settings.
        /// </summary>
        private void addAnimationMenuItem_Click(object sender, EventArgs e)
        {
            SwfMovie first = SwfTextResourceManager.SwfTextMovies.FirstOrDefault();
            string xml = first == null ? null : first.MovieData.Xml;
            Partition zone = AddPartition(program => new Zone_Animation(program.DragLimitInfo, PosAndSizeProc(2), xml));
            if (zone != null)
            {
                Relocate(zone);
                Generate(zone);
            }
        }

        /// <summary>
        /// A new background plays the default background movie; a show takes one background.
        /// </summary>
        private void addBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            Zone_Background zone = (Zone_Background)AddPartition(program => new Zone_Background(program.DragLimitInfo, PosAndSizeProc(3), null));
            if (zone != null)
            {
                Relocate(zone);
                zone.BgArgs.BgType = BgType.Animation;
                Generate(zone);
            }
        }

        /// <summary>
        /// A new weather area shows its name until its page fetches the forecast of its city.
        /// </summary>
        private void addWeatherMenuItem_Click(object sender, EventArgs e)
        {
            Zone_Weather zone = (Zone_Weather)AddPartition(program => new Zone_Weather(program.DragLimitInfo, PosAndSizeProc(8), null));
            if (zone != null)
            {
                zone.SetInitText(GetXmlString("Weather"));
                zone.Redraw();
            }
        }

        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelected();
        }

        private void treeView_KeyDown(object sender, KeyEventArgs e)
        {
            DeleteKeyDown(sender, e);
        }

        private void copyMenuItem_Click(object sender, EventArgs e)
        {
            CopySelected();
        }

        private void pasteMenuItem_Click(object sender, EventArgs e)
        {
            Paste();
        }

        /// <summary>
        /// The table editor for the selected screen, on its table and bitmap files in the
        /// program's temporary folder: it loads them when they exist.
        /// </summary>
        private void tableMenuItem_Click(object sender, EventArgs e)
        {
            LEDScreen screen = SelectedScreen;
            if (screen == null)
                return;
            string binPath = Tools.GetTempFileFullPath("Table-" + screen.Number + ".bin");
            string bmpPath = Tools.GetTempFileFullPath("Table-" + screen.Number + ".bmp");
            FormGrid.Mode mode = File.Exists(binPath) && File.Exists(bmpPath) ? FormGrid.Mode.Load : FormGrid.Mode.New;
            LEDTypes.ScreenBasicConfiguration config = screen.ScreenBasicConfig;
            ShowWindow(new FormGrid(mode, binPath, bmpPath, new Size(config.ScreenWidth, config.ScreenHeight), config.ScreenColor, config.ScreenGray));
        }

        private void zoomInMenuItem_Click(object sender, EventArgs e)
        {
            Zoom(1);
        }

        private void zoomOutMenuItem_Click(object sender, EventArgs e)
        {
            Zoom(-1);
        }

        private void previewMenuItem_Click(object sender, EventArgs e)
        {
            Preview();
        }

        private void addWatchMenuItem_Click(object sender, EventArgs e)
        {
            AddPartition(program => new Zone_Watch(program.DragLimitInfo, PosAndSizeProc(5)));
        }

        private void addLunarMenuItem_Click(object sender, EventArgs e)
        {
            AddPartition(program => new Zone_Lunar(program.DragLimitInfo, PosAndSizeProc(6)));
        }

        private void addIndustryMenuItem_Click(object sender, EventArgs e)
        {
            AddPartition(program => new Zone_Industry(program.DragLimitInfo, PosAndSizeProc(9)));
        }

        private void saveMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = GetXmlString("ProjectFileFilter");
                if (LEDCfg.LastSavePath != null)
                    dialog.InitialDirectory = LEDCfg.LastSavePath;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                SaveProject(dialog.FileName);
                LEDCfg.SaveLastSavePath(Path.GetDirectoryName(dialog.FileName));
            }
        }

        private void openMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = GetXmlString("ProjectFileFilter");
                if (LEDCfg.LastSavePath != null)
                    dialog.InitialDirectory = LEDCfg.LastSavePath;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                OpenProject(dialog.FileName);
                LEDCfg.SaveLastSavePath(Path.GetDirectoryName(dialog.FileName));
            }
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows a window of the menus over the main window until it is closed.
        /// </summary>
        private void ShowWindow(Form form)
        {
            using (form)
            {
                form.ShowDialog(this);
            }
        }

        private void updateMenuItem_Click(object sender, EventArgs e)
        {
            ShowWindow(new FormUpdate());
        }

        private void downloadMenuItem_Click(object sender, EventArgs e)
        {
            ShowWindow(new FormDownload());
        }

        private void advanceInstructMenuItem_Click(object sender, EventArgs e)
        {
            ShowWindow(new FormAdvanceInstruct());
        }

        private void aboutMenuItem_Click(object sender, EventArgs e)
        {
            ShowWindow(new FormAbout());
        }

        /// <summary>
        /// Sends the selected screen's shows to its card when no show has overlapping areas; the
        /// status bar shows the packages sent and the result. The Card menu waits meanwhile.
        /// </summary>
        private void sendMenuItem_Click(object sender, EventArgs e)
        {
            LEDScreen screen = SelectedScreen;
            if (screen == null)
                return;
            foreach (LEDProgram program in screen.Programs)
            {
                if (program.IsPartitionOverlapped(Tools.GetMsgFunc))
                    return;
            }
            cardMenuItem.Enabled = false;
            sendProgressBar.Value = 0;
            sendStatusLabel.Text = Tools.GetMsgFunc("Sending");
            LEDCardFunctions.CommonCardFunctions.TotalPackageCountChange += SendPackageCount;
            LEDCardFunctions.CommonCardFunctions.PerPackageSent += SendPackageSent;
            GroupSendHelper.ItemSent += SendItemSent;
            GroupSendHelper.GroupSent += SendGroupSent;
            GroupSendHelper.GroupSendProgram(new LEDScreen[] { screen });
        }

        private void SendPackageCount(int count)
        {
            BeginInvoke(new LEDCommon.Action(delegate { sendProgressBar.Maximum = count; }));
        }

        private void SendPackageSent(int package)
        {
            BeginInvoke(new LEDCommon.Action(delegate { sendProgressBar.Value = Math.Min(package, sendProgressBar.Maximum); }));
        }

        private void SendItemSent(LEDScreen screen, string result)
        {
            BeginInvoke(new LEDCommon.Action(delegate { sendStatusLabel.Text = screen.Name + ": " + Tools.GetMsgFunc(result); }));
        }

        private void SendGroupSent()
        {
            LEDCardFunctions.CommonCardFunctions.TotalPackageCountChange -= SendPackageCount;
            LEDCardFunctions.CommonCardFunctions.PerPackageSent -= SendPackageSent;
            GroupSendHelper.ItemSent -= SendItemSent;
            GroupSendHelper.GroupSent -= SendGroupSent;
            BeginInvoke(new LEDCommon.Action(delegate { cardMenuItem.Enabled = true; }));
        }

        private void brightnessMenuItem_Click(object sender, EventArgs e)
        {
            ShowWindow(new FormAdjustBrightness(treeView.Nodes));
        }

        private void ipSettingMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedScreen != null)
                ShowWindow(new FormIPSetting(SelectedScreen));
        }

        private void firmwareMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedScreen != null)
                ShowWindow(new FormFirmwareUpdate(SelectedScreen));
        }

        /// <summary>
        /// Saves the selected screen's play package to a drive.
        /// </summary>
        private void saveToUdiskMenuItem_Click(object sender, EventArgs e)
        {
            ShowWindow(new FormSavetoUdisk(SelectedScreen));
        }

        #endregion
    }
}
