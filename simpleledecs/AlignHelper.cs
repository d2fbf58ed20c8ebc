/*
 * Makes three toolbar buttons act as one exclusive alignment choice and applies the chosen
 * alignment to the RichTextBox selection.
 */
using System.Windows.Forms;

namespace simpleledecs
{
    public static class AlignHelper
    {
        public static void LineMode(object sender, ToolStripButton leftAlignBtn, ToolStripButton centerAlignBtn, ToolStripButton rightAlignBtn, RichTextBox rtfBox)
        {
            // All three are cleared first, so exactly one stays checked when sender is one of
            // them. Any other ToolStripButton leaves all three unchecked and the alignment
            // unchanged.
            leftAlignBtn.Checked = false;
            centerAlignBtn.Checked = false;
            rightAlignBtn.Checked = false;

            (sender as ToolStripButton).Checked = true;

            if (leftAlignBtn.Checked)
            {
                rtfBox.SelectionAlignment = HorizontalAlignment.Left;
                centerAlignBtn.Checked = false;
                rightAlignBtn.Checked = false;
            }
            else if (centerAlignBtn.Checked)
            {
                rtfBox.SelectionAlignment = HorizontalAlignment.Center;
                leftAlignBtn.Checked = false;
                rightAlignBtn.Checked = false;
            }
            else if (rightAlignBtn.Checked)
            {
                rtfBox.SelectionAlignment = HorizontalAlignment.Right;
                leftAlignBtn.Checked = false;
                centerAlignBtn.Checked = false;
            }
        }
    }
}
