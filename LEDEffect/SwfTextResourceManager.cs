/*
 * The library of text movies, the twin of SwfBackgroundResourceManager: LoadSwfTextMovies reads
 * every .swf of a folder with the .xml of the same name, whose root element holds the movie's
 * default SwfTextParam settings. Callers read the list through SwfTextMovies.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace LEDEffect
{
    public static class SwfTextResourceManager
    {
        static List<SwfMovie> swfTextMovies = new List<SwfMovie>();

        public static IEnumerable<SwfMovie> SwfTextMovies
        {
            get { return swfTextMovies; }
        }

        /// <summary>
        /// Replaces the list with the text movies of the folder, in file name order.
        /// </summary>
        public static void LoadSwfTextMovies(string path)
        {
            swfTextMovies.Clear();
            string[] files = Directory.GetFiles(path, "*.swf");
            System.Array.Sort(files);
            foreach (string file in files)
            {
                EffectData data = new EffectData();
                data.Data = File.ReadAllBytes(file);
                data.Name = Path.GetFileNameWithoutExtension(file);
                data.Xml = File.ReadAllText(Path.ChangeExtension(file, ".xml"));
                SwfTextParam param = new SwfTextParam();
                param.SetXmlValue(new XmlDocument() { InnerXml = data.Xml }.DocumentElement);
                swfTextMovies.Add(new SwfMovie(data, param));
            }
        }
    }
}
