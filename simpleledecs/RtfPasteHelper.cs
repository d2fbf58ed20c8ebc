/*
 * Colors a newly pasted span red in a RichTextBox, strips line breaks from the clipboard before a
 * paste, and turns black runs red. Clipboard content is measured or rewritten through temporary
 * RichTextBox instances that are disposed at once.
 */
using System.Drawing;
using System.Windows.Forms;

namespace simpleledecs
{
    public static class RtfPasteHelper
    {
        /// <summary>更改从发生pasteStart操作以后进入剪切板的文本的颜色为红色，以使与原有颜色区分开来</summary>
        public static void ResetPastedTextColor(int pasteStart, RichTextBox box)
        {
            string format = null;
            int pasteLength = 0;
            bool rtfFormat = Clipboard.ContainsData(DataFormats.Rtf);
            bool textFormat = Clipboard.ContainsData(DataFormats.Text);
            //优先取rtf格式剪切板信息，因为如果有rtf格式信息，那么就会既有rtf，又有文本格式信息
            if (rtfFormat)
            {
                format = DataFormats.Rtf;
                using (RichTextBox rtfBox = new RichTextBox()) //借用了一个RTBox控件实例，依此来取得从Rtf格式转换过来的文本长度
                {
                    rtfBox.Rtf = Clipboard.GetData(format) as string;
                    pasteLength = rtfBox.Text.Length;
                }
            }
            // Plain text is measured only without RTF: it counts two characters for each "\r\n"
            // line break, which the box holds as one.
            else if (textFormat)
            {
                format = DataFormats.Text;
                string text = Clipboard.GetData(format) as string;
                if (!string.IsNullOrEmpty(text))
                {
                    pasteLength = text.Length;
                }
            }
            if (rtfFormat || textFormat)
            {
                // For example, pasteStart 10 and a pasted "abc" color characters 10 to 12 red,
                // then leave the caret at 13 with nothing selected.
                box.Select(pasteStart, pasteLength);
                box.SelectionColor = Color.Red;
                box.Select(pasteStart + pasteLength, 0);
            }
        }

        public static void ClearClipboardRtfNewLines()
        {
            if (Clipboard.ContainsData(DataFormats.Rtf))
            {
                using (RichTextBox rbox = new RichTextBox())
                {
                    rbox.BackColor = Color.Black;
                    string orgStrBack = Clipboard.GetData(DataFormats.Rtf) as string;
                    if (orgStrBack != null)
                    {
                        rbox.Rtf = orgStrBack;
                        // Only '\n' is removed. The control's text uses '\n' for line breaks,
                        // while plain clipboard text keeps the '\r' of any '\r\n' pair.
                        rbox.Text = rbox.Text.Replace("\n", "");
                        rbox.SelectAll();

                        // SelectAll makes SelectedRtf cover the whole rewritten content, which
                        // then replaces the RTF on the clipboard.
                        Clipboard.SetData(DataFormats.Rtf, rbox.SelectedRtf);
                    }
                }
            }
            else if (Clipboard.ContainsData(DataFormats.Text))
            {
                string orgStrBack = Clipboard.GetData(DataFormats.Text) as string;
                if (!string.IsNullOrEmpty(orgStrBack))
                {
                    Clipboard.SetData(DataFormats.Text, orgStrBack.Replace("\n", ""));
                }
            }
        }

        /// <summary>
        /// 将start到end的文字之中颜色为黑色的文字颜色设置为红色
        /// 用二分法进行
        /// </summary>
        public static void ResetRtfSelectionColor(RichTextBox box, int start, int end)
        {
            box.Select(start, end - start);
            // A range holding several colors reports Color.Empty (Mono: the color of its first
            // character), so only a single character's color stops the recursion. A color read
            // back from the box is not the named Color.Black, so the values are compared. Mono
            // counts a selection that reaches the last line break one longer, so the range's
            // own length is used.
            if (end - start < 1
                || end - start == 1 && box.SelectionColor.ToArgb() != Color.Black.ToArgb())
            {
                return;
            }

            if (end - start == 1)
            {
                box.SelectionColor = Color.Red;
            }
            else
            {
                // For example, a range 0 to 4 splits into 0-2 and 2-4, then into single characters,
                // each black one set red.
                int middle = (start + end) / 2;
                ResetRtfSelectionColor(box, start, middle);
                ResetRtfSelectionColor(box, middle, end);
            }
        }
    }
}
