/*
 * The language file: one XML document whose root holds a section per form or purpose. It is read
 * once, on first use, from the language folder.
 */
using System.Windows.Forms;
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

        /// <summary>
        /// The text of a tool strip item: the element named after the item in the section named
        /// after its owner; the item's own text where the file has none.
        /// </summary>
        public static string GetUIString(Control owner, ToolStripItem item)
        {
            XmlNode section = GetXmlNode(owner.Name);
            XmlElement text = section == null || string.IsNullOrEmpty(item.Name) ? null : section[item.Name];
            return text == null ? item.Text : text.InnerText;
        }

        /// <summary>
        /// Sets the texts of a form or control and of all controls inside it from the section named
        /// after it: its own from the section's Text attribute, each other's from the element named
        /// after the control. Controls the section does not name keep their text.
        /// </summary>
        public static void HandleAllControls(Control owner)
        {
            XmlElement section = GetXmlNode(owner.Name) as XmlElement;
            if (section == null)
                return;
            if (section.HasAttribute("Text"))
                owner.Text = section.GetAttribute("Text");
            HandleChildren(section, owner);
        }

        private static void HandleChildren(XmlElement section, Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                XmlElement text = string.IsNullOrEmpty(c.Name) ? null : section[c.Name];
                if (text != null)
                    c.Text = text.InnerText;
                HandleChildren(section, c);
            }
        }
    }
}
