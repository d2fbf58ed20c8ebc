/*
 * Puts the program's pictures on its windows: the window icon from the icon folder, and pictures
 * from files into picture boxes. A missing file leaves the window or box as it is.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LEDCommon;

namespace simpleledecs
{
    public static class PicturesIconsManagerHelper
    {
        private const string iconFilename = "app.ico";

        public static void LoadIconToForm(Form form)
        {
            string path = PathManager.IconPath + iconFilename;
            if (File.Exists(path))
            {
                form.Icon = new Icon(path);
            }
        }

        public static void LoadImageToPictureBox(string path, PictureBox pictureBox)
        {
            if (File.Exists(path))
            {
                pictureBox.Image = Image.FromFile(path);
            }
        }
    }
}
