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

        public static string IconPath
        {
            get { return Folder("Icon"); }
        }

        public static string WeatherPath
        {
            get { return Folder("Weather"); }
        }
    }
}
