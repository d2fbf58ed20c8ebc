/*
 * Exercises the show editor below the menus by attaching a minimal area type straight to the first
 * show of a new main window, bypassing the Add menu. It then checks per-kind numbering, border
 * play data, the background parse worker, zoom, and saving and reopening a screen. FirstProgram
 * reads the window's private tree by reflection, and ItemCount regenerates the show's play data,
 * so both reflect the state at the moment they are called. SlowArea counts how often the worker
 * parses it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LEDEntity;
using LEDPreview;
using LEDTools;
using LEDTypes;
using Xunit;

namespace simpleledecs.Tests
{
    public class EditorTests
    {
        /// <summary>
        /// The least area the show's contract needs: a picture box of its own and no content.
        /// </summary>
        [Serializable]
        private class PlainArea : Partition
        {
            /// <summary>
            /// NonSerialized keeps the picture box, a WinForms control, out of the binary
            /// serialization that the Serializable attribute applies to every other field.
            /// </summary>
            [NonSerialized]
            private DraggablePictureBox box;

            public PlainArea(DragInfo limit)
            {
                // The box is bound to the show's drag limit and wired to the area's own selection
                // test, paint handler and click handler.
                box = new DraggablePictureBox(limit, IsSelected, PicturePaint, DisplayCtrlClicked);
            }

            /// <summary>
            /// The overrides give the least the show needs: text layer, tree icon 2, no background,
            /// no preview, always addable, always a valid size, and nothing to update on a language
            /// or parameter change.
            /// </summary>
            public override PictureBox DisplayCtrl { get { return box; } }
            public override Layer ShowLayer { get { return Layer.Text; } }
            public override int TreeImgIndex { get { return 2; } }
            public override bool HaveBackground { get { return false; } }
            protected override IPreview GetPreviewInterface() { return null; }
            public override bool CanAddToProgram(LEDProgram program) { return true; }
            public override bool SizeValid() { return true; }
            public override void ChangeLanguage() { }
            public override void UpdateUIParamToControls() { }
        }

        /// <summary>
        /// An area whose parse takes a while and is counted.
        /// </summary>
        private class SlowArea : PlainArea
        {
            /// <summary>
            /// This is a public field so that Interlocked can increment it by reference.
            /// </summary>
            public int Parsed;

            public SlowArea(DragInfo limit) : base(limit) { }

            public override void ClientChange()
            {
                // The 150 ms sleep makes four parses take at least 600 ms when run one after
                // another, which the worker test's 1500 ms wait must cover.
                System.Threading.Thread.Sleep(150);
                // Interlocked is used because ClientChange runs on the worker's thread while the
                // test thread reads the count.
                System.Threading.Interlocked.Increment(ref Parsed);
            }
        }

        private static T Field<T>(Form1 form, string name)
        {
            // Reads a private instance field of Form1 by name. GetField returns null for an
            // unknown name, so a wrong name fails here with a NullReferenceException.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static LEDProgram FirstProgram(Form1 form)
        {
            // The tree's first root node is the screen, and its first child is the show the window
            // starts with.
            return (LEDProgram)Field<TreeView>(form, "treeView").Nodes[0].Nodes[0].Tag;
        }

        private static int ItemCount(LEDProgram program)
        {
            LEDScreen screen = (LEDScreen)program.Node.Parent.Tag;
            // Generates the show's whole play data and returns the byte at offset 22, which the
            // border test sees go from 0 to 1 when a border is enabled.
            return program.GetPlayData().GenerateData(screen.ScreenBasicConfig, new DisplayConfiguration(), 128, 128, 128)[22];
        }

        private static PlainArea AddArea(LEDProgram program, int x, int y, PlainArea area = null)
        {
            // Callers may pass a subclass such as SlowArea; otherwise a PlainArea bounded by the
            // show's drag limit is made.
            area = area ?? new PlainArea(program.DragLimitInfo);
            // The node and area are linked both ways, node Tag to area and area.Node to node. The
            // node is placed under the show's node before AddPartition, so the area is already in
            // the tree when the show takes it.
            TreeNode node = new TreeNode { Tag = area };
            program.Node.Nodes.Add(node);
            area.Node = node;
            program.AddPartition(area);
            // The position is set only after the area has joined the show.
            area.X = x;
            area.Y = y;
            return area;
        }

        [Fact]
        public void AreasAreNumberedPerKindAndGiveTheirNumbersBack()
        {
            Tools.GetMsgFunc = Form1.GetXmlString;
            using (Form1 form = new Form1())
            {
                LEDProgram program = FirstProgram(form);
                PlainArea first = AddArea(program, 0, 0), second = AddArea(program, 0, 20);
                // Numbers count from 1 for each kind of area.
                Assert.Equal(new[] { 1, 2 }, new[] { first.Number, second.Number });
                // The area's picture box is placed on the show's own display control.
                Assert.True(first.DisplayCtrl.Parent == program.DisplayCtrl);
                // Deleting removes the area's tree node too, leaving only the second area, and
                // frees number 1 for the next area of the kind.
                program.DeletePartition(first);
                first.Dispose();
                Assert.Single(program.Node.Nodes.Cast<TreeNode>());
                Assert.Equal(1, AddArea(program, 0, 0).Number);
            }
        }

        [Fact]
        public void ProgramBorderPlayDataFollowsItsEnabledFlag()
        {
            using (Form1 form = new Form1())
            {
                LEDProgram program = FirstProgram(form);
                // The factory returns one 4 by 1 bitmap for any colour. The border's height
                // follows that bitmap: 1 here, and 2 with the save test's 4 by 2.
                ProgramSettings settings = new ProgramSettings(program, color => new[] { new Bitmap(4, 1) });
                // With no border, the show's play data holds 0 at offset 22.
                Assert.Equal(0, ItemCount(program));
                settings.BorderEnabled = true;
                Assert.Equal(1, ItemCount(program));
                Assert.Equal(1, program.BorderHeight);
                // Turning the border off takes its entry out again.
                settings.BorderEnabled = false;
                Assert.Equal(0, ItemCount(program));
            }
        }

        [Fact]
        public void WorkerStoppedAndRunAgainParsesEachQueuedAreaOnce()
        {
            BackgroundWorkers.Start();
            using (Form1 form = new Form1())
            {
                LEDProgram program = FirstProgram(form);
                SlowArea[] areas = Enumerable.Range(0, 4).Select(i => (SlowArea)AddArea(program, 0, i * 8, new SlowArea(program.DragLimitInfo))).ToArray();
                // Stop then Run restarts the partition worker, and the four areas are queued only
                // after the restart.
                PartitionBackgroundWorker.Stop();
                PartitionBackgroundWorker.Run();
                foreach (SlowArea area in areas)
                    PartitionBackgroundWorker.AddParseListItem(area);
                // 1500 ms leaves room for four 150 ms parses run one by one.
                System.Threading.Thread.Sleep(1500);
                // Each count is exactly 1, so no area was skipped and none was parsed twice,
                // whether by the adding above, the restart or the queue.
                Assert.Equal(new[] { 1, 1, 1, 1 }, areas.Select(a => a.Parsed));
            }
        }

        [Fact]
        public void ZoomKeepsAnAreasPlaceInCells()
        {
            using (Form1 form = new Form1())
            {
                LEDProgram program = FirstProgram(form);
                LEDScreen screen = (LEDScreen)program.Node.Parent.Tag;
                PlainArea area = AddArea(program, 3, 2);
                // A ZoomNum of 2 doubles each cell, so the area's control moves from cell (3, 2)
                // to pixel (6, 4).
                screen.ZoomNum = 2;
                screen.Zoom();
                Assert.Equal(new Point(6, 4), area.DisplayCtrl.Location);
                // UpdateRect keeps BorderRect in unscaled cells, at a new area's 64 by 16 size.
                area.UpdateRect();
                Assert.Equal(new Rectangle(3, 2, 64, 16), area.BorderRect);
                // Recomputing the panel location from the cells gives the same pixels, so zoom is
                // applied once and not compounded.
                area.UpdateDisplayPanelLocation();
                Assert.Equal(new Point(6, 4), area.DisplayCtrl.Location);
            }
        }

        [Fact]
        public void ScreenWithAShowSavesAndOpensWithItsSettings()
        {
            string file = Path.GetTempFileName();
            using (Form1 form = new Form1())
            {
                LEDProgram program = FirstProgram(form);
                LEDScreen screen = (LEDScreen)program.Node.Parent.Tag;
                screen.ScreenBasicConfig.ScreenWidth = 128;
                screen.ScreenEthernetParameter.Port = 5000;
                program.PlayByWeek = true;
                program.Sunday = false;
                // The settings object is needed only to turn the border on; its 4 by 2 bitmaps
                // give a border height of 2 that must survive saving.
                new ProgramSettings(program, color => new[] { new Bitmap(4, 2) }).BorderEnabled = true;
                form.SaveProject(file);
            }
            using (Form1 form = new Form1())
            {
                form.OpenProject(file);
                LEDProgram program = FirstProgram(form);
                LEDScreen screen = (LEDScreen)program.Node.Parent.Tag;
                // The default screen and show names survive the reopen.
                Assert.Equal("Screen-1", screen.Node.Text);
                Assert.Equal("Show-1", program.Node.Text);
                Assert.Equal(128, screen.ScreenBasicConfig.ScreenWidth);
                Assert.Equal(5000, screen.ScreenEthernetParameter.Port);
                Assert.True(program.PlayByWeek);
                Assert.False(program.Sunday);
                Assert.Equal(2, program.BorderHeight);
                Assert.Equal(1, ItemCount(program));
                // The show's display control is four pixels per column of the 128-column screen,
                // 512 in all, so its width follows the saved screen width.
                Assert.Equal(128 * 4, program.DisplayCtrl.Width);
            }
        }
    }
}
