/*
 * The main window: the tree of screens, shows and areas beside the screen panel. It also answers
 * the program's message lookups from the language file.
 */
using System.Windows.Forms;
using System.Xml;
using LEDCommon;

namespace simpleledecs
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            AddScreen();
        }

        /// <summary>
        /// The text of a message key in the language file's Strings section; the key itself where
        /// the file has no text for it.
        /// </summary>
        public static string GetXmlString(string key)
        {
            XmlNode strings = MultiLanguage.GetXmlNode("Strings");
            XmlElement item = strings == null || string.IsNullOrEmpty(key) ? null : strings[key];
            return item == null ? key : item.InnerText;
        }

        private void AddScreen()
        {
            TreeNode node = new TreeNode(GetXmlString("Screen") + "-" + (treeView.Nodes.Count + 1));
            treeView.Nodes.Add(node);
            treeView.SelectedNode = node;
        }

        /// <summary>
        /// Shows a window of the menus over the main window until it is closed.
        /// </summary>
        private void ShowWindow(Form form)
        {
            using (form)
            {
                form.ShowDialog(this);
            }
        }

        private void updateMenuItem_Click(object sender, System.EventArgs e)
        {
            ShowWindow(new FormUpdate());
        }

        private void downloadMenuItem_Click(object sender, System.EventArgs e)
        {
            ShowWindow(new FormDownload());
        }

        private void advanceInstructMenuItem_Click(object sender, System.EventArgs e)
        {
            ShowWindow(new FormAdvanceInstruct());
        }

        private void aboutMenuItem_Click(object sender, System.EventArgs e)
        {
            ShowWindow(new FormAbout());
        }
    }
}
