/*
 * Stand-in for the hidden Flash player window that renders a SWF file frame by frame (see README,
 * Stand-ins): LoadFlash reads the file's frame count from its header and gives that many black
 * frames of the display size at once; the frames stay usable after the form is disposed.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LEDLib;

namespace LEDEffect
{
    public class FormFlashPlayer : Form
    {
        private Bitmap[] pictures = new Bitmap[0];

        public Bitmap[] Pictures
        {
            get { return pictures; }
        }

        public void LoadFlash(Size displaySize, string swfPath)
        {
            pictures = new Bitmap[SwfHeader.FrameCount(File.ReadAllBytes(swfPath))];
            for (int i = 0; i < pictures.Length; i++)
            {
                pictures[i] = ImageHelper.NewBmp(displaySize.Width, displaySize.Height);
            }
        }
    }
}
