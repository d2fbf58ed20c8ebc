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
    }
}
