/*
 * Stand-in part of the Flash renderer (see README, Stand-ins): reads the frame count from a SWF
 * file's header, for AnimationPlayer and FormFlashPlayer, which draw that many plain frames.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace LEDEffect
{
    static class SwfHeader
    {
        /// <summary>
        /// The header's frame count, kept within 1..500. "FWS" files are read as they are, "CWS"
        /// ones inflated from byte 8 on (past the 2-byte zlib header); other kinds are not read.
        /// After the 8-byte start come the stage RECT (5 bits giving the field size, then four
        /// fields), the frame rate (2 bytes) and the frame count (2 bytes, low byte first).
        /// </summary>
        public static int FrameCount(byte[] swf)
        {
            byte[] body;
            string signature = System.Text.Encoding.ASCII.GetString(swf, 0, 3);
            if (signature == "FWS")
            {
                body = new byte[swf.Length - 8];
                Array.Copy(swf, 8, body, 0, body.Length);
            }
            else if (signature == "CWS")
            {
                using (DeflateStream inflate = new DeflateStream(new MemoryStream(swf, 10, swf.Length - 10), CompressionMode.Decompress))
                using (MemoryStream output = new MemoryStream())
                {
                    inflate.CopyTo(output);
                    body = output.ToArray();
                }
            }
            else
            {
                throw new InvalidDataException("Not a readable SWF file: " + signature);
            }
            int rectBytes = (5 + 4 * (body[0] >> 3) + 7) / 8;
            int frames = body[rectBytes + 2] | (body[rectBytes + 3] << 8);
            return Math.Max(1, Math.Min(500, frames));
        }
    }
}
