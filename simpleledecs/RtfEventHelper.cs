/*
 * Applies one text attribute (font name, vertical font, style, size or colour) to the selection of
 * a RichTextBox and keeps the others: a selection mixing fonts is changed character by character,
 * each keeping its own remaining attributes. The selection is restored afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace simpleledecs
{
    public static class RtfEventHelper
    {
        /// <summary>
        /// A vertical font is the family name with a leading '@'; the name is given that prefix or
        /// stripped of it as vertical says.
        /// </summary>
        public static void ChangeVFont(string font, bool vertical, RichTextBox box)
        {
            string name = font.TrimStart('@');
            ChangeFontName(vertical ? "@" + name : name, box);
        }

        public static void ChangeFontStyle(FontStyle style, RichTextBox box)
        {
            ChangeFont(box, f => new Font(f.FontFamily, f.Size, style, f.Unit));
        }

        public static void ChangeFontColor(Color color, RichTextBox box)
        {
            box.SelectionColor = color;
        }

        public static void ChangeFontSize(int size, RichTextBox box)
        {
            ChangeFont(box, f => new Font(f.FontFamily, size, f.Style, f.Unit));
        }

        public static void ChangeFontName(string name, RichTextBox box)
        {
            ChangeFont(box, f => new Font(name, f.Size, f.Style, f.Unit));
        }

        private static void ChangeFont(RichTextBox box, Func<Font, Font> change)
        {
            int start = box.SelectionStart;
            int length = box.SelectionLength;
            if (length == 0)
            {
                box.SelectionFont = change(box.SelectionFont ?? box.Font);
                return;
            }
            for (int i = start; i < start + length; i++)
            {
                box.Select(i, 1);
                box.SelectionFont = change(box.SelectionFont ?? box.Font);
            }
            box.Select(start, length);
        }
    }
}
