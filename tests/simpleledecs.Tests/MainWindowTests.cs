/*
 * Opens a new main window, checks that its tree starts with one screen named Screen-1, then closes
 * it and checks that it is disposed.
 */
using System.Windows.Forms;
using LEDTools;
using Xunit;

namespace simpleledecs.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowOpensWithOneScreenAndClosesCleanly()
        {
            Tools.GetMsgFunc = Form1.GetXmlString;
            using (Form1 form = new Form1())
            {
                form.Show();
                Application.DoEvents();
                TreeView tree = (TreeView)form.Controls["treeView"];
                Assert.Equal(1, tree.Nodes.Count);
                Assert.Equal("Screen-1", tree.Nodes[0].Text);
                form.Close();
                Application.DoEvents();
                Assert.True(form.IsDisposed);
            }
            // After the window is gone the message lookup still works, and a key it lacks comes
            // back as its own text.
            Assert.Equal("NoSuchKey", Tools.GetMsgFunc("NoSuchKey"));
        }
    }
}
