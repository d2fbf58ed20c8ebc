/*
 * Splits an RTF file into pieces and bitmaps sized for an LED display. Both public entry points
 * load the file into a RichTextBox and pair each text line with its start offset from
 * GetRtfLineIndex. They skip empty lines and take each line's RTF. CutRtf then halves each line
 * until every piece fits a 1000-pixel page. SingleLineRtfToBmp renders pieces of at most twenty
 * characters, trims their black margins and centres all of them on one shared vertical band.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using LEDTools;
using System.Configuration;
using LEDPlayData;
using LEDCommon;
using LEDLib;
using System.Windows.Forms;

namespace LEDEntity
{
    public static class RtfHelper
    {
        private const int MinSelLen = 20;
        // Loads of an RTF file that exists but is held by another writer, 20 ms apart.
        private const int LoadRetries = 50;

        /// <summary>
        /// Returns the pieces of every non-empty line in document order, each no wider than the
        /// page width; a piece's TextIndex is its offset in the loaded control's Text.
        /// </summary>
        public static IEnumerable<CuttedRtf> CutRtf(string rtfPath, bool rightToLeft = false)
        {
            List<CuttedRtf> cuttedRtfs = new List<CuttedRtf>();

            int pageWidth = 1000;
            using (RichTextBox rtbSrc = new RichTextBox())
            using (RichTextBox rtbSrcLine = new RichTextBox())
            using (RichTextBox rtb = new RichTextBox())
            {
                if (rightToLeft)
                {
                    rtb.RightToLeft = rtbSrc.RightToLeft = rtbSrcLine.RightToLeft = RightToLeft.Yes;
                }
                rtb.Multiline = rtbSrcLine.Multiline = false;
                rtbSrcLine.BackColor = Color.Black;

                rtb.Width = rtbSrcLine.Width = 1500;

                Rectangle contentRect = Rectangle.Empty;
                rtbSrcLine.ContentsResized += (sender, e) =>
                    {
                        contentRect = e.NewRectangle;
                    };

                // Retries the load while the file exists but cannot be read (another writer holds
                // it), up to LoadRetries times; a missing file or any other exception reaches the
                // caller.
                int tries = 0;
                while (true)
                {
                    try {
                        rtbSrc.LoadFile(rtfPath);
                        break;
                    }
                    catch (IOException) when (File.Exists(rtfPath) && ++tries < LoadRetries) { System.Threading.Thread.Sleep(20); }
                }
                
                // Both enumerators advance together even when an empty line is skipped, so the Nth
                // text line stays paired with the Nth line start; the loop ends when either one
                // runs out.
                var txtLines = rtbSrc.Lines.GetEnumerator();
                var rtfIndexes = GetRtfLineIndex(rtfPath).GetEnumerator();
                while (txtLines.MoveNext() && rtfIndexes.MoveNext())
                {
                    string txtLine = txtLines.Current as string;
                    if (string.IsNullOrEmpty(txtLine))
                    {
                        continue;//空行不生成rtf
                    }
                    rtbSrc.Select(rtfIndexes.Current, txtLine.Length);
                    var cuttedRtfTmps = CutRtfInternal(rtbSrc.SelectedRtf, rtfIndexes.Current, pageWidth, rightToLeft);
                    cuttedRtfs.AddRange(cuttedRtfTmps);
                }
            }

            return cuttedRtfs.ToArray();
        }

        //用twips因为见过用该单位打印出来和屏幕显示一样的
        public static string SetRtfWordSpace(string rtf, int twips)
        {
            // Replaces an existing \expndtw value, or else inserts one after the \viewkind word;
            // with neither present the RTF is returned unchanged. Example: "\expndtw20\f0" with
            // twips 40 becomes "\expndtw40\f0", since everything from \expndtw up to the next
            // backslash is removed and the new word is inserted at the same place.
            string toInsert = string.Format("\\expndtw{0}", twips.ToString());
            int index = rtf.IndexOf("\\expndtw");
            if (index != -1)
            {
                int endIndex = rtf.IndexOf('\\', index + 1);
                rtf = rtf.Remove(index, endIndex - index);
                return rtf.Insert(index, toInsert);
            }
            else
            {
                index = rtf.IndexOf("\\viewkind");
                if (index != -1)
                {
                    index = rtf.IndexOf("\\", index + 1);
                    return rtf.Insert(index, toInsert);
                }
            }
            return rtf;
        }

        /// <summary>
        /// Offsets of every line start in the loaded text: 0, then the position after each '\n'.
        /// For "ab\ncd\n" the result is 0, 3, 6.
        /// </summary>
        private static IEnumerable<int> GetRtfLineIndex(string rtfPath)
        {
            List<int> indices = new List<int>();
            indices.Add(0);
            int startIndex = 0;

            int lineIndex;
            using (RichTextBox rtb = new RichTextBox())
            {
                int tries = 0;
                while (true)
                {
                    try {
                        rtb.LoadFile(rtfPath);
                        break;
                    }
                    catch (IOException) when (File.Exists(rtfPath) && ++tries < LoadRetries) { System.Threading.Thread.Sleep(20); }
                }
                while ((lineIndex = rtb.Text.IndexOf('\n', startIndex)) >= 0)
                {
                    indices.Add(lineIndex + 1);
                    startIndex = lineIndex + 1;
                }
            }
            return indices;
        }

        /// <summary>
        /// Splits the RTF into consecutive pieces of at most MinSelLen characters, each measuring
        /// no more than pageWidth, and returns them as RTF strings in text order.
        /// </summary>
        private static IEnumerable<string> CutRtfByWidth(string rtf, int pageWidth, bool rightToLeft = false)
        {
            List<string> resultRtfs = new List<string>();
            int nStart = 0;
            using (RichTextBox rtbFrom = new RichTextBox())
            using (RichTextBox rtbTest = new RichTextBox())
            {
                if (rightToLeft)
                {
                    rtbTest.RightToLeft = rtbFrom.RightToLeft = RightToLeft.Yes;
                }
                // Mono measures character positions only once the box has its handle. The box is
                // wide and high enough never to scroll: Mono scrolls a window by waiting for an X
                // event that the UI thread's message loop can take first, which hangs a parse run
                // off the UI thread.
                rtbTest.Size = new Size(short.MaxValue, short.MaxValue);
                rtbTest.CreateControl();
                rtbTest.WordWrap = false;
                rtbFrom.Clear();
                rtbFrom.SelectedRtf = rtf;
                // The first try is the whole text or MinSelLen characters, whichever is shorter; a
                // 45-character line that fits yields pieces of 20, 20 and 5 characters.
                int nCut = Math.Min(rtbFrom.Text.Length, MinSelLen);
                while (nStart < rtbFrom.Text.Length)
                {
                    rtbFrom.Select(nStart, nCut);
                    rtbTest.Clear();
                    rtbTest.SelectedRtf = rtbFrom.SelectedRtf;
                    rtbTest.AppendText("");
                    string strText = rtbTest.Text;
                    // Width is the distance between the first and last characters' positions, so
                    // the last character's own width is not counted; Math.Abs keeps it positive
                    // for right-to-left layout.
                    bool overPageWidth = Math.Abs(rtbTest.GetPositionFromCharIndex(rtbTest.Text.Length - 1).X - rtbTest.GetPositionFromCharIndex(0).X) > pageWidth;
                    if (overPageWidth)
                    {
                        nCut = nCut / 2;
                        nCut = Math.Min(nCut, MinSelLen);
                        if (nCut <= 0)
                        {
                            //因为精度造成nCut可能减为0。实际并没有减满一行,正常情况下不会出现0。
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        resultRtfs.Add(rtbFrom.SelectedRtf);
                        nStart = nStart + nCut;
                        // A too-wide try is halved and retried from the same start; after a fit,
                        // the next try starts right after it with the rest of the text, capped
                        // again at MinSelLen.
                        nCut = rtbFrom.Text.Length - nStart;
                        nCut = Math.Min(nCut, MinSelLen);
                    }
                }
            }
            return resultRtfs;
        }

        /// <summary>
        /// Like CutRtfByWidth but with no character cap: it first tries the whole line and halves
        /// the try until it fits. Example: a 40-character line measuring 1600 pixels fails, 20
        /// characters measuring 800 fit, then the remaining 20 are tried whole and fit. textIndex
        /// is the line's offset, so TextIndex counts from the start of the document.
        /// </summary>
        static IEnumerable<CuttedRtf> CutRtfInternal(string rtf, int textIndex, int pageWidth, bool rightToLeft = false)
        {
            List<CuttedRtf> resultRtfs = new List<CuttedRtf>();
            int nStart = 0;
            using (RichTextBox rtbFrom = new RichTextBox())
            using (RichTextBox rtbTest = new RichTextBox())
            {
                if (rightToLeft)
                {
                    rtbTest.RightToLeft = rtbFrom.RightToLeft = RightToLeft.Yes;
                }
                // Mono measures character positions only once the box has its handle. The box is
                // wide and high enough never to scroll: Mono scrolls a window by waiting for an X
                // event that the UI thread's message loop can take first, which hangs a parse run
                // off the UI thread.
                rtbTest.Size = new Size(short.MaxValue, short.MaxValue);
                rtbTest.CreateControl();
                rtbTest.WordWrap = false;
                rtbFrom.Clear();                
                rtbFrom.SelectedRtf = rtf;
                int nCut = rtbFrom.Text.Length;
                while (nStart < rtbFrom.Text.Length)
                {
                    rtbFrom.Select(nStart, nCut);
                    rtbTest.Clear();
                    rtbTest.SelectedRtf = rtbFrom.SelectedRtf;
                    int width = Math.Abs(rtbTest.GetPositionFromCharIndex(rtbTest.Text.Length - 1).X - rtbTest.GetPositionFromCharIndex(0).X);
                    bool overPageWidth = width > pageWidth;
                    if (overPageWidth)
                    {
                        nCut = nCut / 2;
                        if (nCut <= 0)
                        {
                            //因为精度造成nCut可能减为0。实际并没有减满一行。正常情况下不会出现0。
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        resultRtfs.Add(new CuttedRtf
                        {
                            TextIndex = textIndex + nStart,
                            TextLen = nCut,
                            ContentLenInPixel = width + 100,//保守措施为打印的边缘留空白增加100像素
                            Rtf = rtbFrom.SelectedRtf,
                            Text = rtbFrom.SelectedText
                        });
                        nStart = nStart + nCut;
                        nCut = rtbFrom.Text.Length - nStart;
                    }
                }
            }
            return resultRtfs;
        }

        /// <summary>
        /// Returns one bitmap per piece, each exactly height pixels tall and centred on a band
        /// shared by all of them; wordSpace is applied before rendering.
        /// </summary>
        public static IEnumerable<Bitmap> SingleLineRtfToBmp(string rtfPath, int height, int wordSpace, bool rightToLeft = false)
        {
            List<Bitmap> bmpList = new List<Bitmap>();

            int pageWidth = 1000;

            using (RichTextBox rtbSrc = new RichTextBox())
            using (RichTextBox rtbSrcLine = new RichTextBox())
            using (RichTextBox rtb = new RichTextBox())
            {
                if (rightToLeft)
                {
                    rtb.RightToLeft = rtbSrc.RightToLeft = rtbSrcLine.RightToLeft = RightToLeft.Yes;
                }
                rtb.CreateControl();
                rtb.Multiline = rtbSrcLine.Multiline = false;
                rtbSrcLine.BackColor = Color.Black;

                rtb.Width = rtbSrcLine.Width = 1500;

                // Set by ContentsResized when rtbSrcLine's content is replaced, so after the Rtf
                // assignment below it holds that piece's content size, which sets the bitmap
                // height.
                Rectangle contentRect = Rectangle.Empty;
                rtbSrcLine.ContentsResized += (sender, e) =>
                    {
                        contentRect = e.NewRectangle;
                    };

                int tries = 0;
                while (true)
                {
                    try
                    {
                        rtbSrc.LoadFile(rtfPath);
                        break;
                    }
                    catch (IOException) when (File.Exists(rtfPath) && ++tries < LoadRetries) { System.Threading.Thread.Sleep(20); }
                }

                var txtLines = rtbSrc.Lines.GetEnumerator();
                var rtfIndexes = GetRtfLineIndex(rtfPath).GetEnumerator();//行索引和右侧文本行一一对应。

                while (txtLines.MoveNext() && rtfIndexes.MoveNext())
                {
                    string txtLine = txtLines.Current as string;
                    if (string.IsNullOrEmpty(txtLine))
                    {
                        continue;//空行不生成rtf
                    }
                    rtbSrc.Select(rtfIndexes.Current, txtLine.Length);
                    var resRtfs = CutRtfByWidth(rtbSrc.SelectedRtf, pageWidth, rightToLeft);

                    int resCount = resRtfs.Count();
                    int resIndex = 0;
                    foreach (var rtfLine in resRtfs)
                    {
                        rtbSrcLine.Clear();
                        rtb.Clear();
                        rtb.Rtf = rtbSrcLine.Rtf = rtfLine;

                        int continueLeftAdded = 100;
                        // Optional app setting for extra width beyond the measured text,
                        // defaulting to 100 pixels; a non-numeric value makes int.Parse throw.
                        var str = ConfigurationManager.AppSettings["ContinueLeftAdded"];
                        if (!string.IsNullOrEmpty(str))
                        {
                            continueLeftAdded = int.Parse(str);
                        }
                        
                        // Measured from the first character to the position after the last, so
                        // unlike CutRtfByWidth this includes the last character.
                        int width = Math.Abs(rtb.GetPositionFromCharIndex(rtb.TextLength).X - rtb.GetPositionFromCharIndex(0).X);
                        int bmpHeight = contentRect.Height + 100;
                        //需要加上两个终止符的位置（一个在末尾，一个在换行处），可以正好容多出两个字符。
                        var bmp = new Bitmap(width + continueLeftAdded, bmpHeight);

                        WordSpaceHelper.SetRtfWordSpace(rtbSrcLine, wordSpace);
                        Tools.RtfToBmp(rtbSrcLine, bmp, 0, -1);
                        resIndex++;
                        bool removeHead = rightToLeft;
                        bool removeTail = !rightToLeft;
                        // Trims black columns from the leading end for right-to-left text and from
                        // the trailing end otherwise. A null result counts as an all-black piece,
                        // and it is replaced by a blank bitmap of the measured width so its space
                        // is kept.
                        var bmpText = BITools.ClearBlackBlockHorizontally(bmp, removeHead, removeTail);
                        if (bmpText == null)
                        {
                            //空行
                            bmp.Dispose();
                            bmp = new Bitmap(width, bmpHeight);
                        }
                        else if (bmpText != bmp)
                        {
                            //如果去掉黑边块后图像有变化
                            bmp.Dispose();
                            bmp = bmpText;
                            // Pads the trimmed image back to the measured width. Example: width
                            // 300, rendered 400 and trimmed to 280 gets 20 black columns and
                            // becomes 300 wide; trimmed to 350 it gets no padding and stays 350.
                            int addLen = width - bmpText.Width;

                            //添加到空行左侧。
                            var pos = rightToLeft ? SpacePos.Left : SpacePos.Right;
                            if (addLen > 0)
                            {
                                bmp = bmp.AddSpace(addLen, Color.Black, pos, true);
                            }
                        }
                        bmpList.Add(bmp);
                    }
                }
            }
            return AlignBmpsToVerticalCenter(bmpList, height);
        }

        /// <summary>
        /// Crops every bitmap to one band, from the highest content top to the lowest content
        /// bottom among them, so pieces keep the same vertical offset relative to each other. Each
        /// input bitmap is disposed and replaced in the list. An empty list is returned as it is.
        /// </summary>
        private static IEnumerable<Bitmap> AlignBmpsToVerticalCenter(List<Bitmap> bmpList, int height)
        {
            List<Rectangle> contentRects = new List<Rectangle>();
            foreach (var bmp in bmpList)
            {
                var contentRect = bmp.GetContentRect();
                contentRects.Add(contentRect);
            }
            if (contentRects.Count > 0)
            {
                contentRects.Sort(CompareContentByTop);
                int top = contentRects[0].Top;
                contentRects.Sort(CompareContentByBottom);
                int bottom = contentRects[contentRects.Count - 1].Bottom;
                int totalHeight = bottom - top;
                int copyHeight = totalHeight;

                // Example: band 30 to 70 (40 rows) with height 64 copies rows 30–69 to rows 12–51;
                // with height 16, destTop is negative, so only rows 30–45 are copied, to the top.
                int destTop = (height - totalHeight) / 2;
                if (destTop < 0)
                {
                    copyHeight = height;
                    destTop = 0;
                }


                for (int i = 0; i < bmpList.Count; ++i)
                {
                    var bmp = bmpList[i];
                    //Both the source content and the dest content have a backcolor
                    //Else, the non-content part's appearance will be determined only by the source
                    var newBmp = ImageHelper.NewBmp(bmp.Width, height);
                    using (var g = Graphics.FromImage(newBmp))
                    {
                        g.DrawImage(bmp,
                            new Rectangle(0, destTop, bmp.Width, copyHeight),
                            new Rectangle(0, top, bmp.Width, copyHeight), GraphicsUnit.Pixel);
                    }
                    bmpList[i] = newBmp;
                    bmp.Dispose();
                }
            }
            return bmpList;
        }

        
        private static int CompareContentByTop(Rectangle r1, Rectangle r2)
        {
            return r1.Top.CompareTo(r2.Top);
        }
        private static int CompareContentByBottom(Rectangle r1, Rectangle r2)
        {
            return r1.Bottom.CompareTo(r2.Bottom);
        }

        //由右往左走, height指定显示高度.只需要处理一行的数据.
        private static Bitmap GetBmpByHeight(Bitmap source, int height, bool disposeSource = true)
        {
            if (null == source)
            {
                throw new ArgumentNullException("source is null");
            }
            // Copies source unscaled to the top-left of a new bitmap of the same width: rows past
            // height are cut off, and a taller target keeps the new bitmap's background below the
            // image. The source is disposed unless disposeSource is false.
            Bitmap newBmp = ImageHelper.NewBmp(source.Width, height);
            using (Graphics g = Graphics.FromImage(newBmp))
            {
                g.DrawImage(source, new Point(0, 0));
            }
            if (disposeSource)
            {
                source.Dispose();
            }
            return newBmp;
        }


        /// <summary>
        /// Writes text in one font, size and colour to a new RTF file in TEMP, or the current
        /// directory if TEMP is unset, and returns its path. The name comes from the time of day,
        /// so two calls in the same ten-thousandth of a second get the same path.
        /// </summary>
        public static string CreateRtfFile(string text, string font, int fontSize, Color color)
        {
            using (var rtb = new RichTextBox())
            {
                string path = Environment.GetEnvironmentVariable("TEMP");
                if (string.IsNullOrEmpty(path))
                {
                    path = ".\\";
                }
                string rtfPath = Path.Combine(path, string.Format("{0}.rtf", DateTime.Now.ToString("HH-mm-ss_ffff")));
                rtb.Clear();
                rtb.Text = text;
                rtb.SelectAll();
                using (var f = new Font(font, fontSize))
                {
                    rtb.SelectionFont = f;
                }
                rtb.SelectionColor = color;
                rtb.SaveFile(rtfPath);
                return rtfPath;
            }
           
        }

        /// <summary>
        /// Returns a pixel height for the content wrapped at displayWidth: the appended text puts
        /// "A" after two empty lines, so its Y is the content height plus two line heights.
        /// LoadFile is not retried here.
        /// </summary>
        public static int MessureRtfHeight(string rtfPath, int displayWidth)
        {
            using (var rtb = new RichTextBox())
            {
                rtb.Width = displayWidth;
                rtb.LoadFile(rtfPath);
                rtb.AppendText("\n\n\nA");
                return rtb.GetPositionFromCharIndex(rtb.Text.Length - 1).Y;
            }
        }
    }

    /// <summary>
    /// One piece from CutRtf: TextIndex and TextLen locate it in the document text, Rtf and Text
    /// hold its formatted and plain content, and ContentLenInPixel is its measured width plus a
    /// margin.
    /// </summary>
    public class CuttedRtf
    {
        public int TextIndex { get; set; }
        public int TextLen { get; set; }
        public int ContentLenInPixel { get; set; }
        public string Rtf { get; set; }
        public string Text { get; set; }
    }
}
