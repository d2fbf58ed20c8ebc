/*
 * One picture of the preview with the way it plays.
 */
using System;
using System.Drawing;

namespace LEDPlayData
{
    [Serializable]
    public struct FrameEachPicture
    {
        public Bitmap bmp;
        public FrameAttr attr;
    }
}
