/*
 * Fills a border picker with the border strips of one folder, each image file a Bitmap item, in
 * file name order.
 */
using LEDEntity;
using System;
using System.Drawing;
using System.IO;

namespace simpleledecs
{
    public static class BorderCboBoxHelper
    {
        public static void LoadBorders(string dir, BmpComboBox box)
        {
            box.Items.Clear();
            box.Items.AddRange(GetBorders(dir));
        }

        /// <summary>
        /// The strips of a folder in file name order. Each strip is copied out of its file, so the
        /// file is not held open.
        /// </summary>
        public static Bitmap[] GetBorders(string dir)
        {
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files, StringComparer.Ordinal);
            Bitmap[] strips = new Bitmap[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                using (Bitmap strip = new Bitmap(files[i]))
                {
                    strips[i] = new Bitmap(strip);
                }
            }
            return strips;
        }
    }
}
