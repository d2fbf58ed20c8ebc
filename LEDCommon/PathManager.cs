/*
 * The folders the program reads its data from: one data folder beside the program, holding a
 * folder per kind of data. Every path ends with a separator, because callers append file names.
 */
using System;
using System.IO;

namespace LEDCommon
{
    public static class PathManager
    {
        private static string Folder(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name) + Path.DirectorySeparatorChar;
        }

        public static string LanguagePath
        {
            get { return Folder("Language"); }
        }

        /// <summary>
        /// The link files of the downloads, each holding one address.
        /// </summary>
        public static string DownloadLinkPath
        {
            get { return Folder("DownloadLink"); }
        }

        /// <summary>
        /// Where downloads are saved; made on first use.
        /// </summary>
        public static string DownloadTargetPath
        {
            get
            {
                string path = Folder("Downloads");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string QrcodePath
        {
            get { return Folder("Qrcode"); }
        }

        public static string IconPath
        {
            get { return Folder("Icon"); }
        }

        /// <summary>
        /// The background movie library: each .swf with its .xml, and Property.xml.
        /// </summary>
        public static string BackgroundSwfPath
        {
            get { return Folder("BackgroundSwf"); }
        }

        /// <summary>
        /// The text movie library: each .swf with the .xml of its default settings.
        /// </summary>
        public static string SwfTextPath
        {
            get { return Folder("SwfText"); }
        }

        public static string BackgroundGifCellPath
        {
            get { return Folder("BackgroundGifCell"); }
        }

        public static string BackgroundPromotionPath
        {
            get { return Folder("BackgroundPromotion"); }
        }

        /// <summary>
        /// The Flash files a subtitle can play behind its text.
        /// </summary>
        public static string FixedFlashPath
        {
            get { return Folder("FixedFlash"); }
        }

        /// <summary>
        /// Border strips for single-colour (red) screens.
        /// </summary>
        public static string RBorderDir
        {
            get { return Folder(Path.Combine("Border", "R")); }
        }

        /// <summary>
        /// Border strips for red-green screens.
        /// </summary>
        public static string RGBorderDir
        {
            get { return Folder(Path.Combine("Border", "RG")); }
        }

        /// <summary>
        /// Border strips for full-colour screens.
        /// </summary>
        public static string RGBBorderDir
        {
            get { return Folder(Path.Combine("Border", "RGB")); }
        }

        /// <summary>
        /// The weather cache, weather.xml.
        /// </summary>
        public static string WeatherPath
        {
            get { return Folder("Weather"); }
        }
    }
}
