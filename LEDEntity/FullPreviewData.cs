/*
 * Pairs one effect with the bitmaps it applies to; IFullPreview.GetFullPreviewData returns a
 * sequence of these.
 */
namespace LEDEntity
{
    using LEDCommon;
    using LEDEffect;
    using LEDTypes;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Configuration;
    using System.IO.Ports;
    using System.Net.Sockets;
    using System.Windows.Forms;

    public class FullPreviewData
    {
        public Effect Effect { get; set; }
        public IEnumerable<Bitmap> Bitmaps { get; set; }
    }
}
