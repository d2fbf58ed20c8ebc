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
        /// <summary>
        /// Each strip is copied out of its file, so the file is not held open.
        /// </summary>
        public static void LoadBorders(string dir, BmpComboBox box)
        {
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files, StringComparer.Ordinal);
            box.Items.Clear();
            foreach (string file in files)
            {
                using (Bitmap strip = new Bitmap(file))
                {
                    box.Items.Add(new Bitmap(strip));
                }
            }
        }
    }
}
