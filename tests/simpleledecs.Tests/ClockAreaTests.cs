/*
 * Drives the main window through its Add menu to create clock, lunar calendar and sensor areas,
 * then checks them in three ways. It reads fixed offsets out of the bytes their last play data
 * generates, compares a painted picture with those positions, and drives the lunar page's controls
 * and a save and reopen. Add returns whatever the tree selects after the click, and Bytes finds
 * the screen two tree levels above the area. Both therefore depend on the tree running screen,
 * then show, then area.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using LEDPlayData;
using LEDPreview;
using LEDTools;
using LEDTypes;
using Xunit;

namespace simpleledecs.Tests
{
    /// <summary>
    /// The clock, lunar calendar and sensor areas as the main window adds and edits them.
    /// </summary>
    public class ClockAreaTests
    {
        /// <summary>
        /// Adds an area to the selected show through the Add menu; the new area is selected.
        /// </summary>
        private static Partition Add(Form1 form, string menuItem)
        {
            ((ToolStripMenuItem)form.MainMenuStrip.Items["addMenuItem"]).DropDownItems[menuItem].PerformClick();
            // The click selects the new area's tree node, so the selected node's Tag is the area
            // just added.
            return (Partition)((TreeView)form.Controls["treeView"]).SelectedNode.Tag;
        }

        private static byte[] Bytes(Partition area, out Rectangle inner)
        {
            // The area's node sits under its show's node, which sits under its screen's node; the
            // screen supplies the basic config the bytes are generated for.
            LEDScreen screen = (LEDScreen)area.Node.Parent.Parent.Tag;
            // Only the last play data is read, and its own X, Y, width and height give the
            // rectangle the tests compare positions against.
            ILedPartitionPlayData data = area.GetPlayDatas().Last();
            inner = new Rectangle(data.X, data.Y, data.Width, data.Height);
            return data.GenerateData(screen.ScreenBasicConfig, new DisplayConfiguration(), 128, 128, 128);
        }

        /// <summary>
        /// A two-byte number of the play data, least significant byte first.
        /// </summary>
        private static int Int(byte[] data, int at)
        {
            // Shift binds tighter than OR, so this is data[at] + 256 * data[at + 1]; bytes 0x34
            // then 0x12 read as 0x1234, which is 4660.
            return data[at] | data[at + 1] << 8;
        }

        [Fact]
        public void ClockPlayDataCarriesItsHandsAndDatePositions()
        {
            Tools.GetMsgFunc = Form1.GetXmlString;
            using (Form1 form = new Form1())
            {
                Zone_Watch clock = (Zone_Watch)Add(form, "addWatchMenuItem");
                clock.Ft = new Font(clock.Ft.FontFamily, 6);
                clock.ShowDate = true;
                clock.Width = 48;
                clock.X = 8;
                Rectangle inner;
                byte[] data = Bytes(clock, out inner);
                // Only width and X were set, so Y 0 and height 32 are what a new clock starts
                // with.
                Assert.Equal(new Rectangle(8, 0, 48, 32), inner);
                // Byte 3 of the play data marks the kind of area.
                Assert.Equal(LedPlayDataContants.WatchFlag, data[3]);
                // After the 18-byte head and the time difference: year, month, day and week, each
                // shown flag (0 shown), x, y and colour; then each hand's width, colour, length.
                int at = 19;
                // Each date item is 6 bytes: a flag byte, then a two-byte x and a two-byte y, then
                // one colour byte. Item i's x therefore starts at at + 6i + 1 and its y at at + 6i
                // + 3; for the month, i = 1, so x is read from bytes 26 and 27.
                Point[] date = Enumerable.Range(0, 3).Select(i => new Point(Int(data, at + i * 6 + 1), Int(data, at + i * 6 + 3))).ToArray();
                // Year, month and day are flagged shown because ShowDate was set. The week's flag
                // at at + 18 is 1 because ShowWeek was left off.
                Assert.Equal(new byte[] { 0, 0, 0, 1 }, new[] { data[at], data[at + 6], data[at + 12], data[at + 18] });
                Assert.All(date, p => Assert.True(inner.Contains(p), p.ToString()));
                // Year, month and day run left to right, with year and day on one row.
                Assert.True(date[0].X < date[1].X && date[1].X < date[2].X && date[0].Y == date[2].Y);
                // The four date items take 24 bytes, so the hands start at at + 24. Each hand's
                // length is the third of its three bytes, at at + 26, at + 29 and at + 32.
                int[] lengths = { data[at + 26], data[at + 29], data[at + 32] };
                // The stored order runs from the shortest hand to the longest, and every hand
                // stays under 16, half of the 32-row area.
                Assert.True(0 < lengths[0] && lengths[0] < lengths[1] && lengths[1] < lengths[2] && lengths[2] < 16, string.Join(",", lengths));
                // The area's own dial paints its date.
                clock.uiParam.showDate = true;
                // The dial paint is driven through uiParam, so the date flag and font are set
                // there too. No assertion follows, so this step only checks that painting the date
                // does not throw.
                clock.uiParam.txtFont = clock.Ft;
                // The bitmap matches the area's 48 by 32 size.
                using (Bitmap dial = new Bitmap(48, 32))
                using (Graphics g = Graphics.FromImage(dial))
                    clock.PaintHelper(g, true);
                // A weekday too wide for the dial does not fit.
                Assert.True(clock.SizeValid());
                clock.ShowDate = false;
                clock.ShowWeek = true;
                // At 30 points the weekday no longer fits the 48 by 32 area, so SizeValid turns
                // false.
                clock.Ft = new Font(clock.Ft.FontFamily, 30);
                Assert.False(clock.SizeValid());
            }
        }

        [Fact]
        public void SensorDrawsItsNumberWhereItsPlayDataSays()
        {
            Tools.GetMsgFunc = Form1.GetXmlString;
            using (Form1 form = new Form1())
            {
                Zone_Industry sensor = (Zone_Industry)Add(form, "addIndustryMenuItem");
                sensor.Ft = new Font(sensor.Ft.FontFamily, 7);
                sensor.Text = "T";
                sensor.Width = 56;
                sensor.X = 8;
                sensor.Y = 8;
                Rectangle inner;
                byte[] data = Bytes(sensor, out inner);
                // Byte 3 marks this as the sensor kind.
                Assert.Equal(LedPlayDataContants.HumitureFlag, data[3]);
                // After the head: sensor, digits, alarm and colours, then where the number goes.
                Point at = new Point(Int(data, 26), Int(data, 28));
                // The number is what the area's live picture has beyond its background, the
                // picture without the number.
                Bitmap shown = new Bitmap(inner.Width, inner.Height);
                // The last preview interface paints the area's live picture into a bitmap the size
                // of the area.
                using (Graphics g = Graphics.FromImage(shown))
                    ((TimingFreshPreviewer)sensor.GetPartitionPreviewInterfaces().Last()).PaintProc(g);
                // The background is rebuilt from the same text, font, digit counts, line and
                // alignment modes, unit and colour. It can therefore differ from the live picture
                // only where the number is drawn.
                Bitmap background = IndustryPlayDataHelper.GetIndustryBmp(inner, false, sensor.Text, sensor.Ft, sensor.IntBit,
                    sensor.FloatBit, sensor.LineMode, sensor.AlignMode, sensor.Unit, sensor.NormalColor);
                // Every pixel whose ARGB differs is kept and moved from area to show coordinates
                // by adding inner.X and inner.Y, so it compares with the play data's position.
                // ToArgb compares colour values only.
                var number = (from x in Enumerable.Range(0, inner.Width)
                              from y in Enumerable.Range(0, inner.Height)
                              where shown.GetPixel(x, y).ToArgb() != background.GetPixel(x, y).ToArgb()
                              select new Point(inner.X + x, inner.Y + y)).ToList();
                Assert.NotEmpty(number);
                // The number's leftmost pixel may sit from 1 left to 2 right of the stored X, and
                // its top pixel up to 4 below the stored Y. For example, a stored Y of 30 with ink
                // starting at row 33 passes.
                Assert.InRange(number.Min(p => p.X) - at.X, -1, 2);
                Assert.InRange(number.Min(p => p.Y) - at.Y, 0, 4);
            }
        }

        [Fact]
        public void LunarPageEditsTheAreaAndItsBoxesMoveIt()
        {
            Tools.GetMsgFunc = Form1.GetXmlString;
            using (Form1 form = new Form1())
            {
                // Showing the form lets page.Visible report true, since Visible stays false while
                // a parent is hidden.
                form.Show();
                Zone_Lunar lunar = (Zone_Lunar)Add(form, "addLunarMenuItem");
                // Adding a lunar area puts its page among the form's controls; Single fails if
                // there is none or there are several.
                Page_Lunar page = form.Controls.OfType<Page_Lunar>().Single();
                Assert.True(page.Visible);
                LunarPlayData data = (LunarPlayData)lunar.GetPlayDatas().Last();
                Assert.Equal(LineMode.Line1, data.LineMode);
                // Three lines show all three items.
                ((RadioButton)page.Controls.Find("checkBoxXTrebleLine", true)[0]).Checked = true;
                Assert.Equal(LineMode.Line3, data.LineMode);
                Assert.True(data.ShowTg && data.ShowNl && data.ShowJq);
                // The boxes keep the area inside the 64 by 32 show.
                NumericUpDown width = (NumericUpDown)page.Controls.Find("numericUpDownWidth", true)[0];
                NumericUpDown x = (NumericUpDown)page.Controls.Find("numericUpDownX", true)[0];
                // Width goes in before X, so the X limit is computed for width 24: 64 - 24 = 40,
                // and an X of 50 comes back as 40.
                width.Text = "24";
                x.Text = "50";
                // DoEvents runs the queued window messages so the boxes' changes reach the area
                // before the checks.
                Application.DoEvents();
                Assert.Equal("40", x.Text);
                // Y 0 and height 16 are the new lunar area's defaults.
                Assert.Equal(new Rectangle(40, 0, 24, 16), new Rectangle(data.X, data.Y, data.Width, data.Height));
                // Alignment is offered for three lines only, also once the page shows another area.
                Control align = page.Controls.Find("groupPanel2", true)[0];
                Assert.True(align.Enabled);
                // The second area starts at one line, and the page, now showing it, disables
                // alignment.
                Add(form, "addLunarMenuItem");
                Assert.False(align.Enabled);
            }
        }

        [Fact]
        public void TheThreeAreasAreAddedSavedAndOpened()
        {
            Tools.GetMsgFunc = Form1.GetXmlString;
            // GetTempFileName creates an empty file, which SaveProject then writes into.
            string file = Path.GetTempFileName();
            using (Form1 form = new Form1())
            {
                Add(form, "addWatchMenuItem");
                Add(form, "addLunarMenuItem");
                ((Zone_Industry)Add(form, "addIndustryMenuItem")).SensorNumber = 3;
                form.SaveProject(file);
            }
            using (Form1 form = new Form1())
            {
                // A second window opens the file, so nothing carries over from the first window
                // except what was saved.
                form.OpenProject(file);
                // The tree root's first node is the screen, and its first child is the show.
                TreeNode show = ((TreeView)form.Controls["treeView"]).Nodes[0].Nodes[0];
                // Each name is its kind's name numbered from 1 per kind, and the order of adding
                // survives the round trip.
                Assert.Equal(new[] { "Clock-1", "Lunar calendar-1", "Sensor-1" }, show.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(3, ((Zone_Industry)show.Nodes[2].Tag).SensorNumber);
                // The reopened show can still be previewed with all three areas in it.
                Assert.True(((LEDProgram)show.Tag).CanPreview);
            }
            File.Delete(file);
        }
    }
}
