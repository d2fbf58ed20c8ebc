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
            return (Partition)((TreeView)form.Controls["treeView"]).SelectedNode.Tag;
        }

        private static byte[] Bytes(Partition area, out Rectangle inner)
        {
            LEDScreen screen = (LEDScreen)area.Node.Parent.Parent.Tag;
            ILedPartitionPlayData data = area.GetPlayDatas().Last();
            inner = new Rectangle(data.X, data.Y, data.Width, data.Height);
            return data.GenerateData(screen.ScreenBasicConfig, new DisplayConfiguration(), 128, 128, 128);
        }

        /// <summary>
        /// A two-byte number of the play data, least significant byte first.
        /// </summary>
        private static int Int(byte[] data, int at)
        {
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
                Assert.Equal(new Rectangle(8, 0, 48, 32), inner);
                Assert.Equal(LedPlayDataContants.WatchFlag, data[3]);
                // After the 18-byte head and the time difference: year, month, day and week, each
                // shown flag (0 shown), x, y and colour; then each hand's width, colour, length.
                int at = 19;
                Point[] date = Enumerable.Range(0, 3).Select(i => new Point(Int(data, at + i * 6 + 1), Int(data, at + i * 6 + 3))).ToArray();
                Assert.Equal(new byte[] { 0, 0, 0, 1 }, new[] { data[at], data[at + 6], data[at + 12], data[at + 18] });
                Assert.All(date, p => Assert.True(inner.Contains(p), p.ToString()));
                Assert.True(date[0].X < date[1].X && date[1].X < date[2].X && date[0].Y == date[2].Y);
                int[] lengths = { data[at + 26], data[at + 29], data[at + 32] };
                Assert.True(0 < lengths[0] && lengths[0] < lengths[1] && lengths[1] < lengths[2] && lengths[2] < 16, string.Join(",", lengths));
            }
        }
    }
}
