/*
 * Composes three previewers into one 16×12 frame and samples one pixel inside each: red text at
 * (3,3), the lime clock in its rectangle from (10,2) at (11,4), and the blue clockwise border at
 * corner (15,11). The manager is started and a frame showing all three is awaited. It is then
 * stopped, and its exit event is awaited.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using LEDPlayData;
using LEDPreview;
using Xunit;

namespace simpleledecs.Tests
{
    public class PreviewTests
    {
        internal static Bitmap Filled(int w, int h, Color c)
        {
            Bitmap bmp = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bmp))
                g.Clear(c);
            return bmp;
        }

        [Fact]
        public void ManagerComposesEachPreviewerAtItsPlaceAndExitsAfterStop()
        {
            MultiActPreviewer text = new MultiActPreviewer(false) { Rect = new Rectangle(0, 0, 8, 8), PvType = PreviewType.eDefault };
            FrameEachPicture picture = new FrameEachPicture { bmp = Filled(8, 8, Color.Red) };
            picture.attr.stayTime = 5;
            text.SetFrameList(new List<FrameEachPicture> { picture });
            TimingFreshPreviewer clock = new TimingFreshPreviewer { Rect = new Rectangle(10, 2, 4, 4), PaintProc = g => g.Clear(Color.Lime) };
            BorderPreviewer border = new BorderPreviewer { Rect = new Rectangle(0, 0, 16, 12), PvType = PreviewType.Base };
            border.SetBorder(Filled(4, 1, Color.Blue), BorderEffect.Clockwise, 1);

            PreviewMgr mgr = new PreviewMgr { Size = new Size(16, 12) };
            // The list holds a null and the text previewer twice, yet the composed frame must
            // still show all three colours.
            mgr.AddRange(new IPreview[] { text, clock, border, null, text });
            Color textAt = Color.Empty, clockAt = Color.Empty, borderAt = Color.Empty;
            ManualResetEvent seen = new ManualResetEvent(false);
            mgr.Previewing += frame =>
            {
                textAt = frame.GetPixel(3, 3);
                clockAt = frame.GetPixel(11, 4);
                borderAt = frame.GetPixel(15, 11);
                // The handler only records the samples; seen is set once a single frame holds all
                // three colours at once.
                if (textAt.ToArgb() == Color.Red.ToArgb() && clockAt.ToArgb() == Color.Lime.ToArgb() && borderAt.ToArgb() == Color.Blue.ToArgb())
                    seen.Set();
            };
            bool exited = false;
            mgr.PreviewExit += () => exited = true;

            mgr.Start();
            // CanPreview is false while a preview runs and true again after the exit event.
            Assert.False(mgr.CanPreview);
            Assert.True(seen.WaitOne(5000), string.Format("text {0}, clock {1}, border {2}", textAt, clockAt, borderAt));
            mgr.Stop();
            // Pumps the message queue while waiting for PreviewExit, for up to 500 × 20 ms = 10 s.
            for (int i = 0; i < 500 && !exited; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(exited);
            Assert.True(mgr.CanPreview);
        }
    }
}
