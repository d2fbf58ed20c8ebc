/*
 * Downloads one companion file per button click: the button picks a link file under
 * PathManager.DownloadLinkPath, that file's text becomes the URL, and the URL's last segment names
 * the file saved under PathManager.DownloadTargetPath. EnableControls disables every input while a
 * download runs and sets the downloading flag, which FormDownload_FormClosing reads to refuse
 * closing the window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LEDCommon;
using LEDTools;
using LEDUpdate;

namespace simpleledecs
{
    public partial class FormDownload : Form
    {
        /// <summary>
        /// These link file names are joined to PathManager.DownloadLinkPath by plain string
        /// concatenation, so no separator is inserted between the two.
        /// </summary>
        private const string androidFilename = "android.txt";
        private const string helpFilename = "help.txt";
        private const string driverFilename = "driver.txt";
        private const string flashFilename = "flash.txt";
        private const string vilpsdkFilename = "vilpsdk.txt";
        private const string winrarFilename = "winrar.txt";
        private const string ftpFilename = "ftp.txt";

        /// <summary>
        /// A link file of this many bytes or more is not read; the click then ends without a
        /// message and only re-enables the controls.
        /// </summary>
        private const int maxLinkChars = 1024;

        private bool downloading = false;

        public FormDownload()
        {
            InitializeComponent();
            ApplyResource();
            InitControls();
            RegControls();
        }

        /// <summary>
        /// 加载资源
        /// </summary>
        private void ApplyResource()
        {
            Logger.Log(String.Format("multilanguage:{0}", Name));
            MultiLanguage.HandleAllControls(this);
        }

        private void InitControls()
        {
            PicturesIconsManagerHelper.LoadIconToForm(this);
            downloading = false;
        }

        private void RegControls()
        {
            buttonAndroid.Click += DownloadClick;
            buttonHelp.Click += DownloadClick;
            buttonDriver.Click += DownloadClick;
            buttonFlash.Click += DownloadClick;
            buttonSdk.Click += DownloadClick;
            buttonWinrar.Click += DownloadClick;
            buttonSelf.Click += DownloadClick;

            buttonOpen.Click += OpenClick;

            FormClosing += FormDownload_FormClosing;
        }

        private void OpenClick(object sender, EventArgs e)
        {
            Process.Start("Explorer.exe", PathManager.DownloadTargetPath);
        }

        private void DownloadClick(object sender, EventArgs e)
        {
            string downloadLinkPath = PathManager.DownloadLinkPath;
            // The buttons are told apart by comparing sender, and any other sender returns before
            // a file is opened.
            if (sender as Button == buttonAndroid)
            {
                downloadLinkPath += androidFilename;
            }
            else if (sender as Button == buttonHelp)
            {
                downloadLinkPath += helpFilename;
            }
            else if (sender as Button == buttonDriver)
            {
                downloadLinkPath += driverFilename;
            }
            else if (sender as Button == buttonFlash)
            {
                downloadLinkPath += flashFilename;
            }
            else if (sender as Button == buttonSdk)
            {
                downloadLinkPath += vilpsdkFilename;
            }
            else if (sender as Button == buttonWinrar)
            {
                downloadLinkPath += winrarFilename;
            }
            else if (sender as Button == buttonSelf)
            {
                downloadLinkPath += ftpFilename;
                // The typed name must contain a dot, as in "demo.zip". A name like "demo" shows
                // the FilenameError message and returns with the controls untouched.
                if (!textBoxSelf.Text.Contains("."))
                {
                    MessageBox.Show(Tools.GetMsgFunc("FilenameError"));
                    return;
                }
            }
            else
            {
                return;
            }

            try
            {
                using (FileStream stream = new FileStream(downloadLinkPath, FileMode.Open, FileAccess.Read))
                if (stream.Length < maxLinkChars)
                {
                    byte[] bytes = new byte[stream.Length];
                    stream.Read(bytes, 0, Convert.ToInt32(stream.Length));
                    // The bytes are decoded with the system's default ANSI code page, and the
                    // whole content, including any trailing line break, becomes the URL.
                    string url = Encoding.Default.GetString(bytes);
                    if (sender as Button == buttonSelf)
                    {
                        // For example, a link file holding ".../pub/" and a typed "demo.zip" give
                        // ".../pub/demo.zip".
                        url += textBoxSelf.Text;
                    }
                    // Keeps the text after the last '/', so ".../pub/demo.zip" is saved as
                    // "demo.zip". With no '/', LastIndexOf gives -1, and the whole URL becomes the
                    // file name.
                    string target = PathManager.DownloadTargetPath + url.Substring(url.LastIndexOf('/')+1);
                    EnableControls(false);
                    DownloadFileHelper.DownloadFile(url, target, 0, progressBarPercent, labelPercent);
                    // Shown as soon as DownloadFile returns without throwing.
                    MessageBox.Show(Tools.GetMsgFunc("DownloadComplete"));
                }
            }
            catch (Exception ex)
            {
                // Failures such as a missing link file or a download error are logged and shown,
                // and execution falls through to re-enable the controls.
                Logger.Log(ex.Message);
                MessageBox.Show(ex.Message);
            }
            EnableControls(true);
        }

        private void EnableControls(bool enable)
        {
            buttonAndroid.Enabled = enable;
            buttonHelp.Enabled = enable;
            buttonDriver.Enabled = enable;
            buttonFlash.Enabled = enable;
            buttonSdk.Enabled = enable;
            buttonWinrar.Enabled = enable;
            buttonSelf.Enabled = enable;
            buttonOpen.Enabled = enable;
            textBoxSelf.Enabled = enable;

            // The flag is derived from the enabled state, so disabling the controls is what marks
            // a download as running.
            downloading = !enable;
        }

        private void FormDownload_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (downloading)
            {
                MessageBox.Show(Tools.GetMsgFunc("Downloading"));
                e.Cancel = true;
            }
        }
    }
}
