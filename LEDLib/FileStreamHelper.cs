/*
 * Writes a file straight through to its drive, so that a removable drive holds it before the
 * user takes the drive out.
 */
using System.IO;

namespace LEDLib
{
    public static class FileStreamHelper
    {
        public static void WriteThrough(string path, FileMode mode, byte[] data, int offset, int count)
        {
            using (FileStream fs = new FileStream(path, mode, FileAccess.Write, FileShare.None, 4096, FileOptions.WriteThrough))
            {
                fs.Write(data, offset, count);
                fs.Flush(true);
            }
        }
    }
}
