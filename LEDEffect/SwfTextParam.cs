/*
 * The settings of a text movie: its text, colour, letter spacing, font size and font family. They
 * are kept as attributes of an XML element, so a saved area can give them back to the movie.
 */
using System.Drawing;
using System.Xml;

namespace LEDEffect
{
    public class SwfTextParam
    {
        public string MovieString { get; set; }
        public Color MovieColor1 { get; set; }
        public string MovieTextSpace { get; set; }
        public string MovieFontSize { get; set; }
        public string MovieFontFamily { get; set; }

        /// <summary>
        /// Writes the settings as attributes of target and returns it; a reused element has its
        /// attributes overwritten, not repeated. A setting left null is not written.
        /// </summary>
        public XmlElement GetXmlValue(XmlElement target)
        {
            SetAttribute(target, "MovieString", MovieString);
            SetAttribute(target, "MovieColor1", ColorTranslator.ToHtml(MovieColor1));
            SetAttribute(target, "MovieTextSpace", MovieTextSpace);
            SetAttribute(target, "MovieFontSize", MovieFontSize);
            SetAttribute(target, "MovieFontFamily", MovieFontFamily);
            return target;
        }

        /// <summary>
        /// Reads back what GetXmlValue wrote; a setting the element lacks keeps its value.
        /// </summary>
        public void SetXmlValue(XmlElement source)
        {
            if (source.HasAttribute("MovieString"))
                MovieString = source.GetAttribute("MovieString");
            if (source.HasAttribute("MovieColor1"))
                MovieColor1 = ColorTranslator.FromHtml(source.GetAttribute("MovieColor1"));
            if (source.HasAttribute("MovieTextSpace"))
                MovieTextSpace = source.GetAttribute("MovieTextSpace");
            if (source.HasAttribute("MovieFontSize"))
                MovieFontSize = source.GetAttribute("MovieFontSize");
            if (source.HasAttribute("MovieFontFamily"))
                MovieFontFamily = source.GetAttribute("MovieFontFamily");
        }

        public SwfTextParam Clone()
        {
            return (SwfTextParam)MemberwiseClone();
        }

        private static void SetAttribute(XmlElement target, string name, string value)
        {
            if (value != null)
                target.SetAttribute(name, value);
        }
    }
}
