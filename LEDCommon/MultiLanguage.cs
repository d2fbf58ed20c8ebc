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
        /// Gives the control and all controls within it their texts in the current language: the
        /// section named after the control's Name holds an element per child control Name with its
        /// text, and a Text attribute for the control itself. Controls the section does not name
        /// keep their texts.
        /// </summary>
        public static void HandleAllControls(Control control)
        {
            XmlElement section = GetXmlNode(control.Name) as XmlElement;
            if (section == null)
            {
                return;
            }
            if (section.HasAttribute("Text"))
            {
                control.Text = section.GetAttribute("Text");
            }
            HandleChildControls(section, control);
        }

        private static void HandleChildControls(XmlElement section, Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                XmlElement item = string.IsNullOrEmpty(child.Name) ? null : section[child.Name];
                if (item != null)
                {
                    child.Text = item.InnerText;
                }
                HandleChildControls(section, child);
            }
        }
    }
}
