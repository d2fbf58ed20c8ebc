/*
 * Turns a text area's rendered pages into the pictures it plays: each page moved and stretched as
 * the area says, centred on the area without its border (Single_Page keeps its own height).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LEDCommon;
using LEDPlayData;

namespace LEDEntity
{
    public static class PartitionHelper
    {
        /// <summary>
        /// New pictures of the text's pages; null when the text has not been rendered yet.
        /// </summary>
        public static IEnumerable<Bitmap> GetRtfBmpList(RtfText rtf, FrameAttr attr, int heightStretch, int yOffset, Size inner)
        {
            List<Bitmap> pages = rtf.Pages;
            if (pages == null)
                return null;
            List<Bitmap> result = new List<Bitmap>();
            foreach (Bitmap page in pages)
            {
                using (Bitmap adjusted = BITools.GetMicroAdjustBmp(page, heightStretch, yOffset, true))
                {
                    int height = attr.effect == (byte)Effect.Single_Page ? Math.Max(inner.Height, adjusted.Height) : inner.Height;
                    result.Add(BITools.ShowCenterBmp(adjusted, new Size(inner.Width, height)));
                }
            }
            return result;
        }
    }
}
