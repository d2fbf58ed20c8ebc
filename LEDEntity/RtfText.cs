/*
 * The rich text of a text area: its .rtf file, and the pages it renders for the area's display
 * size and effect. The single-line effects render the text as one line cut into display-wide
 * pages (RtfHelper.SingleLineRtfToBmp, RtfSingleLinePagesMgr); the others wrap it at the display
 * width and lay its lines on display-high pages LineSpace rows apart (Single_Page: one page,
 * however tall). It keeps the page shown on the editor, recolours the text, and travels with the
 * area's file through PackFileHelper. The pages are not saved; AfterDeserialize leaves them to the
 * next UpdateBmpList.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LEDCommon;
using LEDTools;

namespace LEDEntity
{
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class RtfText
    {
        private string path;
        private Color bgColor = Color.Black;
        private int lineSpace;
        private int wordSpace;
        private int bmpFrameIndex;
        private Size displaySize;
        private Size bmpSize;

        /// <summary>
        /// Null until the first UpdateBmpList; replaced whole, so a reader keeps a full list.
        /// </summary>
        [NonSerialized]
        private List<Bitmap> pages;

        [NonSerialized]
        private RichTextBox editor;

        /// <summary>
        /// The .rtf file holding the text.
        /// </summary>
        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        public Color BgColor
        {
            get { return bgColor; }
            set { bgColor = value; }
        }

        /// <summary>
        /// Rows between two lines of text on a page.
        /// </summary>
        public int LineSpace
        {
            get { return lineSpace; }
            set { lineSpace = value; }
        }

        /// <summary>
        /// Letter spacing of the single-line effects, in twips.
        /// </summary>
        public int WordSpace
        {
            get { return wordSpace; }
            set { wordSpace = value; }
        }

        /// <summary>
        /// The page shown on the editor, kept within the pages.
        /// </summary>
        public int BmpFrameIndex
        {
            get { return bmpFrameIndex; }
            set { bmpFrameIndex = Math.Max(0, Math.Min(value, GetFrameCount() - 1)); }
        }

        /// <summary>
        /// The size of the pages: the area without its border.
        /// </summary>
        public Size DisplaySize
        {
            get { return displaySize; }
            set { displaySize = value; }
        }

        /// <summary>
        /// The size of the pages last rendered.
        /// </summary>
        public Size BmpSize
        {
            get { return bmpSize; }
            set { bmpSize = value; }
        }

        /// <summary>
        /// The rich text box of the area's page, which LoadFile fills from the file.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public RichTextBox Editor
        {
            get { return editor; }
            set { editor = value; }
        }

        /// <summary>
        /// The page shown on the editor; null when there is none.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Bitmap CurrentPage
        {
            get
            {
                List<Bitmap> list = pages;
                return list == null || list.Count == 0 ? null : list[Math.Min(bmpFrameIndex, list.Count - 1)];
            }
        }

        /// <summary>
        /// The rendered pages; null before the first UpdateBmpList.
        /// </summary>
        internal List<Bitmap> Pages
        {
            get { return pages; }
        }

        /// <summary>
        /// The colour of the text's first character, as the palette's entry where it is one (the
        /// property grid reports a change only when it reads back the colour it set); setting it
        /// gives all the text the colour.
        /// </summary>
        public Color TextColor
        {
            get
            {
                if (!File.Exists(path))
                    return Color.Red;
                using (RichTextBox rtb = new RichTextBox())
                {
                    rtb.LoadFile(path);
                    rtb.Select(0, 1);
                    Color color = rtb.SelectionColor;
                    Color listed = Array.Find(simpleledecs.ColorHelper.ColorList, c => c.ToArgb() == color.ToArgb());
                    return listed.IsEmpty ? color : listed;
                }
            }
            set { SetColor(value); }
        }

        public int GetFrameCount()
        {
            List<Bitmap> list = pages;
            return list == null ? 0 : list.Count;
        }

        public void ShowPrevFrame()
        {
            BmpFrameIndex = bmpFrameIndex - 1;
        }

        public void ShowNextFrame()
        {
            BmpFrameIndex = bmpFrameIndex + 1;
        }

        public void ShowFirstFrame()
        {
            BmpFrameIndex = 0;
        }

        public void ShowLastFrame()
        {
            BmpFrameIndex = GetFrameCount() - 1;
        }

        /// <summary>
        /// Loads the file into the editor, when there are both.
        /// </summary>
        public void LoadFile()
        {
            if (editor == null || !File.Exists(path))
                return;
            while (true)
            {
                try
                {
                    editor.LoadFile(path);
                    break;
                }
                catch (IOException) { }
            }
        }

        /// <summary>
        /// Writes the text to a new .rtf file in the default font and size (DftFontSize), in red.
        /// </summary>
        public void SetInitText(string text)
        {
            string file = Tools.GetTempFileFullPath(Tools.GenerateNewFileName() + ".rtf");
            using (RichTextBox rtb = new RichTextBox())
            using (Font font = new Font(Tools.GetDefaultFontname(), float.Parse(ConfigurationManager.AppSettings["DftFontSize"] ?? "12")))
            {
                rtb.Text = text;
                rtb.SelectAll();
                rtb.SelectionFont = font;
                rtb.SelectionColor = Color.Red;
                rtb.SaveFile(file);
            }
            path = file;
            LoadFile();
        }

        /// <summary>
        /// Gives all the text the colour, in the file.
        /// </summary>
        public void SetColor(Color color)
        {
            if (!File.Exists(path))
                return;
            using (RichTextBox rtb = new RichTextBox())
            {
                rtb.LoadFile(path);
                rtb.SelectAll();
                rtb.SelectionColor = color;
                rtb.SaveFile(path);
            }
            LoadFile();
        }

        /// <summary>
        /// Renders the pages for the effect at DisplaySize and keeps the page index within them.
        /// A missing file gives no pages.
        /// </summary>
        public void UpdateBmpList(Effect effect)
        {
            List<Bitmap> list = new List<Bitmap>();
            if (File.Exists(path))
            {
                Size size = displaySize;
                if (effect == Effect.Single_ || effect == Effect.Single_X)
                {
                    List<Bitmap> pieces = new List<Bitmap>(RtfHelper.SingleLineRtfToBmp(path, size.Height, wordSpace));
                    RtfSingleLinePagesMgr mgr = new RtfSingleLinePagesMgr(pieces, 0, size);
                    for (int i = 0; i < mgr.GetFrameCount(); i++)
                        list.Add(mgr.GetFrameEx(i));
                }
                else
                {
                    Bitmap full = RenderWrapped(size.Width);
                    if (effect == Effect.Single_Page)
                    {
                        Bitmap page = GraphicHelper.GetFullBmp(full, size, lineSpace);
                        if (page != null)
                            list.Add(page);
                    }
                    else
                    {
                        list.AddRange(BITools.CutBmpByHeight(full, size.Height, lineSpace));
                    }
                }
                if (list.Count > 0)
                    bmpSize = list[0].Size;
            }
            pages = list;
            BmpFrameIndex = bmpFrameIndex;
        }

        /// <summary>
        /// The whole text wrapped at the width, on black, tall enough for its lines spread
        /// LineSpace apart.
        /// </summary>
        private Bitmap RenderWrapped(int width)
        {
            using (RichTextBox rtb = new RichTextBox())
            {
                // Mono measures the text only once the box has its handle.
                rtb.CreateControl();
                rtb.BorderStyle = BorderStyle.None;
                rtb.ScrollBars = RichTextBoxScrollBars.None;
                rtb.BackColor = Color.Black;
                rtb.WordWrap = true;
                rtb.Width = width;
                rtb.LoadFile(path);
                int lines = rtb.GetLineFromCharIndex(rtb.TextLength) + 1;
                int height = rtb.GetPositionFromCharIndex(rtb.TextLength).Y + 100 + lines * Math.Max(0, lineSpace);
                Bitmap full = new Bitmap(width, height);
                Tools.RtfToBmp(rtb, full, 0, -1);
                return full;
            }
        }

        public void PackFile(Stream destStream)
        {
            PackFileHelper.Path = path;
            PackFileHelper.PackFile(destStream);
        }

        public void UnPackFile(Stream sourceStream)
        {
            PackFileHelper.UnPackFile(sourceStream);
            path = PackFileHelper.Path;
        }

        /// <summary>
        /// After loading: no pages until the next UpdateBmpList.
        /// </summary>
        public void AfterDeserialize()
        {
            pages = null;
        }
    }
}
