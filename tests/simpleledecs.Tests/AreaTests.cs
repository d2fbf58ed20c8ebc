/*
 * Drives Form1 as a user would, clicking its private menu items reached by reflection, and checks
 * what each kind of area then holds: the frames of its own play data, its settings after copy and
 * paste, and what survives saving and reopening a show. Each test starts from NewForm, which sets
 * the message lookup and starts the background workers before the form exists. Add and
 * CopyAndPaste read the new area back from the tree's selected node. Frames, Lit and HasCells then
 * inspect those frames pixel by pixel. RtfSingleLinePagesMgr and RtfHelper are also called
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LEDEffect;
using LEDEntity;
using LEDPlayData;
using LEDTools;
using Xunit;

namespace simpleledecs.Tests
{
    /// <summary>
    /// The subtitle, animation and background areas as Form1's Add menu makes them.
    /// </summary>
    public class AreaTests
    {
        /// <summary>
        /// A 4x4 GIF of three frames: red, green, blue (libgdiplus writes no multi-frame GIF).
        /// </summary>
        private const string ThreeFrameGif = "R0lGODlhBAAEAIEAAAAAAP8AAAD/AAAA/yH/C05FVFNDQVBFMi4wAwEAAAAh+QQACgAAACwAAAAABAAEAAACCkyYMGHChAkTJgUAIfkEAAoAAAAsAAAAAAQABAAAAgqUKFGiRIkSJUoFACH5BAAKAAAALAAAAAAEAAQAAAIK3Lhx48aNGzduBQA7";

        private static Form1 NewForm()
        {
            // Set before the form is constructed, so any message lookup the form makes from then
            // on goes through Form1.GetXmlString.
            Tools.GetMsgFunc = Form1.GetXmlString;
            BackgroundWorkers.Start();
            Form1 form = new Form1();
            form.Show();
            return form;
        }

        private static TreeView Tree(Form1 form)
        {
            // The field is private, so it is read by reflection; if no field has this name,
            // GetField returns null and the GetValue call throws.
            return (TreeView)typeof(Form1).GetField("treeView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Clicks an Add menu item and returns the area it selected, whose settings the property
        /// panel then shows, each read.
        /// </summary>
        private static T Add<T>(Form1 form, string item) where T : Partition
        {
            ((ToolStripMenuItem)typeof(Form1).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
            PropertyGrid grid = (PropertyGrid)typeof(Form1).GetField("propertyGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            // The click must both select the new area's node and put that same object on the
            // property grid; Assert.Same compares references, not values.
            Assert.Same(Tree(form).SelectedNode.Tag, grid.SelectedObject);
            grid.ExpandAllGridItems();
            // The cast throws if the click selected a different kind of area.
            return (T)Tree(form).SelectedNode.Tag;
        }

        private static List<Partition> Areas(Form1 form)
        {
            // Only the children of the first node under the screen node (Nodes[0]) are listed, in
            // tree order, so areas pasted into another show are not counted.
            return Tree(form).Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => (Partition)n.Tag).ToList();
        }

        /// <summary>
        /// The frames of an area's own play data (the last of its play data).
        /// </summary>
        private static List<Frame> Frames(Partition area)
        {
            // Last() throws when the area has no play data, and the last one must be an
            // ImageTextPlayData for its private frames field to be read.
            ILedPartitionPlayData data = area.GetPlayDatas().Last();
            return (List<Frame>)typeof(ImageTextPlayData).GetField("frames", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(data);
        }

        private static bool Lit(Bitmap bmp)
        {
            // An image is lit as soon as one pixel has red above 100; pixels that are only green
            // or blue never count.
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                    if (bmp.GetPixel(x, y).R > 100)
                        return true;
            return false;
        }

        private static string WriteGif()
        {
            // A new random name on each call, so every test writes its own copy of the GIF.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".gif");
            File.WriteAllBytes(file, Convert.FromBase64String(ThreeFrameGif));
            return file;
        }

        [Fact]
        public void SubtitleTextBecomesPagesOfTheAreasSizeAndOneFrameOfThem()
        {
            using (Form1 form = NewForm())
            {
                Zone_SubTitle zone = Add<Zone_SubTitle>(form, "addSubtitleMenuItem");
                // Pages are compared with the area's size inside its border.
                Size size = zone.RectWithoutBorder.Size;
                Frame frame = Frames(zone).Single();
                List<Bitmap> pages = frame.bmps.ToList();
                // The frame must hold exactly as many pages as the area reports through
                // GetFrameCount.
                Assert.Equal(zone.GetFrameCount(), pages.Count);
                Assert.NotEmpty(pages);
                Assert.All(pages, page => Assert.Equal(size, page.Size));
                Assert.Contains(pages, Lit);

                // A pasted copy has the same pages.
                Assert.Equal(pages.Count, Frames(CopyAndPaste(form, zone)).Single().bmps.Count());

                // A page effect lays the wrapped lines of a longer text on several pages.
                zone.RtfObj.SetInitText("One\nTwo\nThree");
                FrameAttr attr = zone.Effect;
                attr.effect = (byte)LEDCommon.Effect.瓜落下;
                zone.Effect = attr;
                // Parse is called directly so the pages are rebuilt from the new text and effect
                // before the frames are read again.
                zone.Parse();
                pages = Frames(zone).Single().bmps.ToList();
                // Each of the three lines lands on its own page, and every page keeps the area's
                // size and has lit pixels.
                Assert.Equal(3, pages.Count);
                Assert.All(pages, page => Assert.True(page.Size == size && Lit(page)));
            }
        }

        [Fact]
        public void SingleLinePiecesLieSideBySideAcrossThePages()
        {
            // 10 + 2 + 10 + 2 + 10 columns make two pages of 20: red 0-9 and green 12-19, then
            // green 20-21 and blue 24-33.
            RtfSingleLinePagesMgr mgr = new RtfSingleLinePagesMgr(new[] { Color.Red, Color.Lime, Color.Blue }.Select(c => PreviewTests.Filled(10, 4, c)).ToList(), 2, new Size(20, 4));
            Assert.Equal(2, mgr.GetFrameCount());
            // GetFrameEx and GetFrame must draw the same pages.
            foreach (Func<int, Bitmap> page in new Func<int, Bitmap>[] { mgr.GetFrameEx, mgr.GetFrame })
            {
                // On page 0, column 5 falls in the red piece (0-9) and column 15 in the green one
                // (12-19).
                Assert.Equal(new[] { Color.Red.ToArgb(), Color.Lime.ToArgb() }, new[] { 5, 15 }.Select(x => page(0).GetPixel(x, 0).ToArgb()));
                // On page 1, column 1 is overall column 21 (green 20-21) and column 10 is overall
                // column 30 (blue 24-33).
                Assert.Equal(new[] { Color.Lime.ToArgb(), Color.Blue.ToArgb() }, new[] { 1, 10 }.Select(x => page(1).GetPixel(x, 0).ToArgb()));
            }
        }

        [Fact]
        public void RtfFileThatIsMissingOrHeldFailsTheCutInsteadOfWaiting()
        {
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".rtf");
            // GetTempFileName creates an empty file; opening it with FileShare.None makes any
            // other open of it fail while the using block lasts.
            string held = Path.GetTempFileName();
            using (new FileStream(held, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                // ToList enumerates each result, so any work the call defers still runs inside the
                // lambda.
                foreach (System.Action cut in new System.Action[] { () => RtfHelper.CutRtf(missing).ToList(),
                    () => RtfHelper.SingleLineRtfToBmp(missing, 16, 0).ToList(), () => RtfHelper.SingleLineRtfToBmp(held, 16, 0).ToList() })
                {
                    // Each call runs on a task so that a hang shows as a failed ten-second Wait
                    // instead of a stuck test; Record.Exception gives the thrown exception, or
                    // null when nothing is thrown.
                    System.Threading.Tasks.Task<Exception> run = System.Threading.Tasks.Task.Run(() => Record.Exception(cut));
                    Assert.True(run.Wait(10000));
                    // A null result fails here as well; both a missing file and a held one must
                    // raise an IOException or a type derived from it.
                    Assert.IsAssignableFrom<IOException>(run.Result);
                }
            }
        }

        [Fact]
        public void AnimationFromAnImageFileGivesOneFramePerImageFrame()
        {
            using (Form1 form = NewForm())
            {
                Zone_Animation zone = Add<Zone_Animation>(form, "addAnimationMenuItem");
                // A new animation area already has frames before any file is loaded.
                Assert.NotEmpty(Frames(zone).Single().bmps);
                zone.LoadFile(WriteGif());
                zone.AnimationType = BgType.Animation;
                // The type is set before GenerateAnimation runs; the frames are then checked at
                // each bitmap's centre against the GIF's red, green and blue, in that order.
                zone.GenerateAnimation();
                List<Bitmap> bmps = Frames(zone).Single().bmps.ToList();
                Assert.Equal(3, zone.FrameCount);
                Assert.Equal(new[] { Color.Red.ToArgb(), Color.Lime.ToArgb(), Color.Blue.ToArgb() },
                    bmps.Select(b => b.GetPixel(b.Width / 2, b.Height / 2).ToArgb()));
                Assert.All(bmps, b => Assert.Equal(zone.RectWithoutBorder.Size, b.Size));
            }
        }

        /// <summary>
        /// Copy on the Edit menu, then the other menu items (Add show to paste into a new show,
        /// Paste): the pasted area is selected.
        /// </summary>
        private static T CopyAndPaste<T>(Form1 form, T area, params string[] items) where T : Partition
        {
            // Copy acts on the selected node, so the area's node is selected first.
            Tree(form).SelectedNode = area.Node;
            foreach (string item in new[] { "copyMenuItem" }.Concat(items).Concat(new[] { "pasteMenuItem" }))
                ((ToolStripMenuItem)typeof(Form1).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
            // The paste must select a new object, not the original area.
            Assert.NotSame(area, Tree(form).SelectedNode.Tag);
            return (T)Tree(form).SelectedNode.Tag;
        }

        [Fact]
        public void PastedCopyKeepsTheAreasContentAndSettings()
        {
            using (Form1 form = NewForm())
            {
                Zone_Animation animation = Add<Zone_Animation>(form, "addAnimationMenuItem");
                animation.LoadFile(WriteGif());
                animation.AnimationType = BgType.Animation;
                Zone_Animation animationCopy = CopyAndPaste(form, animation);
                Assert.Equal(BgType.Animation, animationCopy.AnimationType);
                Assert.Equal(3, animationCopy.FrameCount);

                Zone_Background background = Add<Zone_Background>(form, "addBackgroundMenuItem");
                background.BgArgs.BgType = BgType.FensanFrame;
                // The copied background goes into a newly added show, because a show that already
                // has a background refuses a second one.
                Assert.Equal(BgType.FensanFrame, CopyAndPaste(form, background, "addProgramMenuItem").BgArgs.BgType);

                Zone_Industry sensor = Add<Zone_Industry>(form, "addIndustryMenuItem");
                sensor.Alarm = 70;
                Assert.Equal(70, CopyAndPaste(form, sensor).Alarm);
            }
        }

        [Fact]
        public void BackgroundGivesFramesOfItsSizeAndAShowTakesOnlyOne()
        {
            using (Form1 form = NewForm())
            {
                Zone_Background zone = Add<Zone_Background>(form, "addBackgroundMenuItem");
                List<Bitmap> bmps = Frames(zone).Single().bmps.ToList();
                Assert.NotEmpty(bmps);
                Assert.All(bmps, b => Assert.Equal(zone.RectWithoutBorder.Size, b.Size));

                // The second background is refused with a message, which the timer closes.
                Timer closer = new Timer { Interval = 200 };
                // Each tick closes every open form except the main one, which dismisses the
                // refusal message so PerformClick can return; ToList copies OpenForms before
                // closing changes it.
                closer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                        open.Close();
                };
                closer.Start();
                ((ToolStripMenuItem)typeof(Form1).GetField("addBackgroundMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
                closer.Stop();
                // The refused click must leave exactly one background in the show.
                Assert.Single(Areas(form).OfType<Zone_Background>());
            }
        }

        /// <summary>
        /// Selects the node and commits a value to the named property on the property panel the
        /// way the grid's editors do (Mono's GridEntry.SetValue), which reports the change.
        /// </summary>
        internal static void SetOnPanel(Form1 form, TreeNode node, string name, object value)
        {
            Tree(form).SelectedNode = node;
            PropertyGrid grid = (PropertyGrid)typeof(Form1).GetField("propertyGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            grid.ExpandAllGridItems();
            GridItem root = grid.SelectedGridItem;
            // Climbs to the grid's root so that every property is searched, not only those under
            // the current selection.
            while (root.Parent != null)
                root = root.Parent;
            Func<GridItem, IEnumerable<GridItem>> all = null;
            // The delegate is declared as null first so the lambda can call itself; it lists an
            // item, then all of its descendants, depth first.
            all = item => new[] { item }.Concat(item.GridItems.Cast<GridItem>().SelectMany(all));
            // The first match in depth-first order wins, and First throws if no property has this
            // name.
            GridItem entry = all(root).First(item => item.PropertyDescriptor != null && item.PropertyDescriptor.Name == name);
            object[] args = { value, null };
            // args holds the new value and the by-ref slot for the error text; SetValue is looked
            // up on the entry's runtime type, and it must return true.
            Assert.True((bool)entry.GetType().GetMethod("SetValue", new[] { typeof(object), typeof(string).MakeByRefType() }).Invoke(entry, args));
        }

        private static bool HasCells(Partition area, Func<Color, bool> lit)
        {
            // Every pixel is visited through one index: x = i % width and y = i / width, so with a
            // width of 64, i = 130 is pixel (2, 2).
            return Frames(area).Single().bmps.Any(bmp => Enumerable.Range(0, bmp.Width * bmp.Height).Any(i => lit(bmp.GetPixel(i % bmp.Width, i / bmp.Width))));
        }

        [Fact]
        public void TextColourFromThePanelAndASingleColourScreenReachTheSubtitle()
        {
            using (Form1 form = NewForm())
            {
                Zone_SubTitle zone = Add<Zone_SubTitle>(form, "addSubtitleMenuItem");
                TreeNode screen = Tree(form).Nodes[0];
                // The screen is made full colour first, so the lime text colour is kept as given.
                SetOnPanel(form, screen, "ScreenColor", LEDCommon.ScreenColorType.RGB);
                SetOnPanel(form, zone.Node, "TextColor", Color.Lime);
                // Lime text gives green cells and no red ones.
                Assert.True(HasCells(zone, c => c.G > 100));
                Assert.False(HasCells(zone, c => c.R > 100));

                // Made single-colour, the screen turns the text red.
                SetOnPanel(form, screen, "ScreenColor", LEDCommon.ScreenColorType.R);
                Assert.Equal(Color.Red.ToArgb(), zone.RtfObj.TextColor.ToArgb());
                Assert.False(HasCells(zone, c => c.G > 100));
                Assert.True(HasCells(zone, c => c.R > 100));
            }
        }

        [Fact]
        public void SavedAndReopenedShowKeepsEachAreasContent()
        {
            // GetTempFileName creates an empty file, which SaveProject then writes the show into.
            string file = Path.GetTempFileName();
            using (Form1 form = NewForm())
            {
                Add<Zone_SubTitle>(form, "addSubtitleMenuItem").RtfObj.SetInitText("Kept text");
                ((ToolStripMenuItem)typeof(Form1).GetField("addWeatherMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
                Zone_Animation animation = Add<Zone_Animation>(form, "addAnimationMenuItem");
                animation.Y = 16;
                animation.LoadFile(WriteGif());
                animation.AnimationType = BgType.Animation;
                Add<Zone_Background>(form, "addBackgroundMenuItem").BgArgs.BgType = BgType.FensanFrame;
                form.SaveProject(file);
            }
            using (Form1 form = NewForm())
            {
                // The reopened subtitle is parsed again by the worker, which redraws through the
                // window: the window runs until it is done.
                bool parsed = false;
                // The handler only sets the flag; it is removed again after the wait.
                LEDCommon.Action done = () => parsed = true;
                PartitionBackgroundWorker.ParseComplete += done;
                form.OpenProject(file);
                // Waits up to 400 rounds of 50 ms, about 20 seconds, pumping window messages each
                // round so the worker can finish redrawing through the window.
                for (int i = 0; i < 400 && !parsed; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                // Unsubscribed before the assert, so a failed wait does not leave this handler on
                // the static event.
                PartitionBackgroundWorker.ParseComplete -= done;
                Assert.True(parsed);
                List<Partition> areas = Areas(form);
                using (RichTextBox text = new RichTextBox())
                {
                    // The subtitle's text lives in the RTF file at RtfObj.Path and is read back
                    // through a RichTextBox; TrimEnd drops any trailing line break or space.
                    text.LoadFile(areas.OfType<Zone_SubTitle>().Single().RtfObj.Path);
                    Assert.Equal("Kept text", text.Text.TrimEnd());
                }
                Zone_Animation animation = areas.OfType<Zone_Animation>().Single();
                Assert.Equal(3, animation.FrameCount);
                // Both the reported frame count and the frames actually drawn must match the GIF's
                // three frames.
                Assert.Equal(3, Frames(animation).Single().bmps.Count());
                Zone_Background background = areas.OfType<Zone_Background>().Single();
                Assert.Equal(BgType.FensanFrame, background.BgArgs.BgType);
                Assert.NotEmpty(Frames(background).Single().bmps);
                // The text areas preview in their layers again.
                Assert.Equal(LEDCommon.PreviewType.eDefault, areas.OfType<Zone_SubTitle>().Single().GetPartitionPreviewInterfaces().Last().PvType);
                // The weather area's last preview interface must be of the text type.
                Assert.Equal(LEDCommon.PreviewType.pvText, areas.OfType<Zone_Weather>().Single().GetPartitionPreviewInterfaces().Last().PvType);
            }
        }
    }
}
