/*
 * The language file: one XML document whose root holds a section per form or purpose. It is read
 * once, on first use, from the language folder.
 */
using System.Xml;

namespace LEDCommon
{
    public static class MultiLanguage
    {
        private static readonly object locker = new object();
        private static XmlDocument document;

        public static string LanguageFile
        {
            get { return PathManager.LanguagePath + "English.xml"; }
        }

        private static XmlElement Root
        {
            get
            {
                lock (locker)
                {
                    if (document == null)
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(LanguageFile);
                        document = doc;
                    }
                    return document.DocumentElement;
                }
            }
        }

        /// <summary>
        /// The section of the language file with this name, or null.
        /// </summary>
        public static XmlNode GetXmlNode(string name)
        {
            return Root[name];
        }
    }
}
