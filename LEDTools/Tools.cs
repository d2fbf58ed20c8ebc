/*
 * Helpers shared by the whole program: the message lookup that the main window sets at start,
 * and the small conversions the parts share.
 */
using System.Drawing;

namespace LEDTools
{
    public static class Tools
    {
        /// <summary>
        /// Looks a message key up in the current language; the main window sets it at start.
        /// Until then a key stands for itself.
        /// </summary>
        public static LEDCommon.Func<string, string> GetMsgFunc = key => key;

        /// <summary>
        /// Packs a clock's time difference into the byte a watch area keeps and sends: bit 7 set
        /// means behind, bits 0-6 count quarter hours (BITools.FromJetLag unpacks it).
        /// </summary>
        public static int GetJetLag(LEDCommon.JetLag type, int minutes)
        {
            int code = (minutes / 15) & 0x7F;
            return type == LEDCommon.JetLag.Negative ? code | 0x80 : code;
        }

        /// <summary>
        /// The card's colour code of a colour: bit 0 red, bit 1 green, bit 2 blue, each set when
        /// that channel is at least half lit.
        /// </summary>
        public static byte GetColorCode(Color color)
        {
            int code = 0;
            if (color.R >= 0x80) code |= 1;
            if (color.G >= 0x80) code |= 2;
            if (color.B >= 0x80) code |= 4;
            return (byte)code;
        }

        /// <summary>
        /// The size a text takes in a font, without the padding TextRenderer adds by default.
        /// </summary>
        public static Size MeasureText(string text, Font ft)
        {
            return System.Windows.Forms.TextRenderer.MeasureText(text, ft, new Size(0, 0),
                System.Windows.Forms.TextFormatFlags.NoPadding);
        }

        /// <summary>
        /// The computer's time moved by a clock's time difference.
        /// </summary>
        public static System.DateTime GetDatetime(LEDCommon.JetLag type, int minutes)
        {
            return LEDCommon.BITools.GetDatetime(type, minutes);
        }

        /// <summary>
        /// A weekday's name in the current language (the keys are the English day names).
        /// </summary>
        public static string GetWeekStr(System.DayOfWeek day)
        {
            return GetMsgFunc(day.ToString());
        }

        /// <summary>
        /// The family name of the system's default font, the font new texts start with.
        /// </summary>
        public static string GetDefaultFontname()
        {
            return SystemFonts.DefaultFont.FontFamily.Name;
        }

        /// <summary>
        /// Draws one edge of a border: the strip turned by angle (0 top, 90 right, 180 bottom, 270
        /// left, clockwise) and repeated along r from its start, clipped to r.
        /// </summary>
        public static void ShowSingleBorder(Graphics g, Rectangle r, int angle, Bitmap strip)
        {
            if (strip == null || r.Width <= 0 || r.Height <= 0)
                return;
            Bitmap turned;
            lock (strip)
            {
                turned = strip.Clone() as Bitmap;
            }
            using (turned)
            {
                switch (((angle % 360) + 360) % 360)
                {
                    case 90: turned.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
                    case 180: turned.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
                    case 270: turned.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
                }
                Region clip = g.Clip;
                g.SetClip(r);
                for (int y = r.Y; y < r.Bottom; y += turned.Height)
                    for (int x = r.X; x < r.Right; x += turned.Width)
                        g.DrawImageUnscaled(turned, x, y);
                g.Clip = clip;
            }
        }

        /// <summary>
        /// Fills a font list with the installed family names, sorted, and selects the default font,
        /// else Arial, else the first.
        /// </summary>
        public static void InitFontComboBox(System.Windows.Forms.ComboBox box)
        {
            System.Collections.Generic.List<string> names = LEDLib.GdiStruct.GetFonts();
            names.Sort();
            box.Items.Clear();
            foreach (string name in names)
            {
                box.Items.Add(name);
            }
            box.SelectedItem = GetDefaultFontname();
            if (box.SelectedIndex < 0)
            {
                box.SelectedItem = "Arial";
            }
            if (box.SelectedIndex < 0 && box.Items.Count > 0)
            {
                box.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills a font size list with the sizes 8 to 100 as text and selects the DftFontSize
        /// setting, else the first.
        /// </summary>
        public static void InitFontSizeComboBox(System.Windows.Forms.ComboBox box)
        {
            box.Items.Clear();
            for (int i = 8; i <= 100; i++)
            {
                box.Items.Add(i.ToString());
            }
            box.SelectedItem = System.Configuration.ConfigurationManager.AppSettings["DftFontSize"];
            if (box.SelectedIndex < 0)
            {
                box.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills a stay time list with every value a byte holds, as text, in seconds.
        /// </summary>
        public static void InitStayCboBox(System.Windows.Forms.ComboBox box)
        {
            box.Items.Clear();
            for (int i = 0; i <= byte.MaxValue; i++)
            {
                box.Items.Add(i.ToString());
            }
        }

        /// <summary>
        /// A font's family name without the @ that marks the vertical form of a font.
        /// </summary>
        public static string GetOrginFontName(Font ft)
        {
            return ft.FontFamily.Name.TrimStart('@');
        }

        /// <summary>
        /// The folder of the user's settings files (created if missing), with a trailing separator.
        /// </summary>
        public static string GetConfigFileDir()
        {
            string dir = System.IO.Path.Combine(System.Environment.GetFolderPath(
                System.Environment.SpecialFolder.ApplicationData), "simpleledecs");
            System.IO.Directory.CreateDirectory(dir);
            return dir + System.IO.Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// The width in pixels of one LED cell at a zoom step: the step itself, and 1 for the steps
        /// below 1, so that a cell is never empty.
        /// </summary>
        public static int ZoomNumToCellWidth(int zoomNum)
        {
            return System.Math.Max(1, zoomNum);
        }

        /// <summary>
        /// Pixels on the editor back to LED cells at a zoom step.
        /// </summary>
        public static int GetActualSize(int pixels, int zoomNum)
        {
            return pixels / ZoomNumToCellWidth(zoomNum);
        }

        /// <summary>
        /// The caption of the program's message boxes.
        /// </summary>
        public static string GetRemindString()
        {
            return GetMsgFunc("Remind");
        }

        /// <summary>
        /// A file name no other call gives: the time and a fresh unique number.
        /// </summary>
        public static string GenerateNewFileName()
        {
            return System.DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + System.Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// A path in the program's temporary folder, made on first use.
        /// </summary>
        public static string GetTempFileFullPath(string fileName)
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "simpleledecs");
            System.IO.Directory.CreateDirectory(dir);
            return System.IO.Path.Combine(dir, fileName);
        }

        /// <summary>
        /// A copy of the file under a new name in the program's temporary folder, with the same
        /// extension; the path itself when there is no such file.
        /// </summary>
        public static string CopyToTempDir(string path)
        {
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
                return path;
            string copy = GetTempFileFullPath(GenerateNewFileName() + System.IO.Path.GetExtension(path));
            System.IO.File.Copy(path, copy);
            return copy;
        }

        /// <summary>
        /// Draws the text of the box from character from to character to (-1: to the end) into the
        /// bitmap, from its top-left corner, on the box's background colour. Mono's rich text box
        /// has no EM_FORMATRANGE, so the range goes into a borderless box of the bitmap's size,
        /// which draws itself.
        /// </summary>
        public static void RtfToBmp(System.Windows.Forms.RichTextBox rtb, Bitmap bmp, int from, int to)
        {
            int end = to < 0 || to > rtb.TextLength ? rtb.TextLength : to;
            string rtf;
            if (from <= 0 && end == rtb.TextLength)
            {
                rtf = rtb.Rtf;
            }
            else
            {
                rtb.Select(from, end - from);
                rtf = rtb.SelectedRtf;
            }
            using (System.Windows.Forms.RichTextBox page = new System.Windows.Forms.RichTextBox())
            {
                // Mono lays the text out only once the box has its handle.
                page.CreateControl();
                page.BorderStyle = System.Windows.Forms.BorderStyle.None;
                page.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
                page.Multiline = rtb.Multiline;
                page.WordWrap = rtb.WordWrap;
                page.RightToLeft = rtb.RightToLeft;
                page.BackColor = rtb.BackColor;
                page.Size = bmp.Size;
                page.Rtf = rtf;
                page.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
            }
        }
    }
}
