/*
 * Loads the program's icon and pictures from the data folder into forms and picture boxes. A
 * missing or unreadable file leaves the form or box as it is.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LEDCommon;

namespace simpleledecs
{
    public static class PicturesIconsManagerHelper
    {
        public static string IconFile
        {
            get { return PathManager.IconPath + "app.ico"; }
        }

        public static void LoadIconToForm(Form form)
        {
            if (!File.Exists(IconFile))
                return;
            try
            {
                form.Icon = new Icon(IconFile);
            }
            catch (ArgumentException)
            {
            }
        }

        public static void LoadImageToPictureBox(string path, PictureBox box)
        {
            if (!File.Exists(path))
                return;
            try
            {
                using (Image img = Image.FromFile(path))
                {
                    box.Image = new Bitmap(img);
                }
            }
            catch (OutOfMemoryException)
            {
            }
        }
    }
}
