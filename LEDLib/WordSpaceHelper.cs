/*
 * Sets the letter spacing of all the text of a rich text box.
 */
using System.Windows.Forms;

namespace LEDLib
{
    public static class WordSpaceHelper
    {
        /// <summary>
        /// Rewrites the box's RTF with the spacing as \expndtw, in twips, the way
        /// RtfHelper.SetRtfWordSpace does it on RTF text.
        /// </summary>
        public static void SetRtfWordSpace(RichTextBox rtb, int twips)
        {
            rtb.Rtf = LEDEntity.RtfHelper.SetRtfWordSpace(rtb.Rtf, twips);
        }
    }
}
