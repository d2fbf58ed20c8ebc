/*
 * Fetches files from the update and download server. The update link file names the address of
 * the update description, an XML file holding the latest Version, its Description and the package
 * File that sits beside it on the server. A check fills the public fields the update window reads;
 * DownloadFile saves one address to a file while it shows its progress.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using LEDCommon;

namespace LEDUpdate
{
    public static class DownloadFileHelper
    {
        private const string updateLinkFilename = "update.txt";

        /// <summary>
        /// The version on the server, from the last check.
        /// </summary>
        public static string ftpVersion;
        public static string latestVersionDescription;
        /// <summary>
        /// The address of the package, from the last check.
        /// </summary>
        public static string downloadLinkPath;
        /// <summary>
        /// Where the package is saved.
        /// </summary>
        public static string downloadFilePath;
        /// <summary>
        /// Whether the last check succeeded.
        /// </summary>
        public static bool isChecked;

        /// <summary>
        /// Downloads the update description named by the update link file into the download
        /// folder and gives its file, or null when it cannot be had; path is the server folder
        /// that holds it, ending with '/'.
        /// </summary>
        public static string GetUpdateDescriptionFile(out string path)
        {
            path = null;
            try
            {
                string url = File.ReadAllText(PathManager.DownloadLinkPath + updateLinkFilename, Encoding.Default).Trim();
                path = url.Substring(0, url.LastIndexOf('/') + 1);
                string filename = PathManager.DownloadTargetPath + url.Substring(url.LastIndexOf('/') + 1);
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, filename);
                }
                return filename;
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("GetUpdateDescriptionFile Exception:{0}", ex.Message));
                return null;
            }
        }

        /// <summary>
        /// Reads the update description; true when it could be read, with the fields set.
        /// </summary>
        public static bool CheckIsLatestVersion(string descriptionFilename, string path)
        {
            isChecked = false;
            if (descriptionFilename == null)
            {
                return false;
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(descriptionFilename);
                XmlElement root = doc.DocumentElement;
                string file = root["File"].InnerText.Trim();
                ftpVersion = root["Version"].InnerText.Trim();
                latestVersionDescription = root["Description"].InnerText.Trim();
                downloadLinkPath = path + file;
                downloadFilePath = PathManager.DownloadTargetPath + file;
                isChecked = true;
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("CheckIsLatestVersion Exception:{0}", ex.Message));
            }
            return isChecked;
        }

        /// <summary>
        /// Saves the file at url to target, showing the share received in the progress bar and
        /// as "NN%" in the label; returns when the file is whole and throws when it cannot be had.
        /// The callers pass 0 for n.
        /// </summary>
        public static void DownloadFile(string url, string target, int n, ProgressBar progressBar, Label label)
        {
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            progressBar.Value = 0;
            WebRequest request = WebRequest.Create(url.Trim());
            using (WebResponse response = request.GetResponse())
            using (Stream input = response.GetResponseStream())
            using (FileStream output = new FileStream(target, FileMode.Create, FileAccess.Write))
            {
                long total = response.ContentLength;
                long received = 0;
                byte[] buffer = new byte[8192];
                int count;
                while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, count);
                    received += count;
                    int percent = total > 0 ? (int)(received * 100 / total) : 0;
                    progressBar.Value = Math.Min(percent, 100);
                    label.Text = progressBar.Value + "%";
                    Application.DoEvents();
                }
                if (total >= 0 && received != total)
                {
                    throw new IOException(string.Format("{0}: {1} of {2} bytes", url.Trim(), received, total));
                }
                progressBar.Value = 100;
                label.Text = "100%";
            }
        }
    }
}
