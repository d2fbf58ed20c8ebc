/*
 * Drives the update form's check and download against a local HTTP server started with python3.
 * The server runs on the port named in the shipped update link file and serves either the files
 * folder under stubs/UpdateServer or an empty one. The check's outcome is read from the form's
 * labels, Update button and description. The download is compared byte for byte with the served
 * package. The last test shows the about and help forms and checks the texts they fill in.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using LEDCommon;
using LEDTools;
using LEDUpdate;
using Xunit;

namespace simpleledecs.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// The update server stand-in (stubs/UpdateServer) over a folder, at the address of the
        /// shipped update link file; stopped on Dispose.
        /// </summary>
        private sealed class StandIn : IDisposable
        {
            private readonly Process server;

            public StandIn(string folder)
            {
                Uri uri = new Uri(File.ReadAllText(PathManager.DownloadLinkPath + "update.txt").Trim());
                server = Process.Start(new ProcessStartInfo("python3",
                    string.Format("-m http.server {0} --bind 127.0.0.1 --directory \"{1}\"", uri.Port, folder)) { UseShellExecute = false, RedirectStandardError = true });
                // Polls for up to 100 × 100 ms, about 10 s, and returns on the first accepted TCP
                // connect. If none succeeds, the constructor returns without error.
                for (int i = 0; i < 100; i++)
                {
                    try
                    {
                        using (new TcpClient("127.0.0.1", uri.Port))
                            return;
                    }
                    catch (SocketException)
                    {
                        Thread.Sleep(100);
                    }
                }
            }

            public void Dispose()
            {
                // Kill is followed by WaitForExit, so the process has ended before Dispose
                // returns.
                server.Kill();
                server.WaitForExit();
            }
        }

        private static string StandInFiles
        {
            get
            {
                DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
                    dir = dir.Parent;
                return Path.Combine(dir.FullName, "stubs", "UpdateServer", "files");
            }
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches child controls at any depth and takes the first match; if nothing matches,
            // indexing the empty result throws.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static FormUpdate CheckForUpdate()
        {
            Tools.GetMsgFunc = Form1.GetXmlString;
            FormUpdate form = new FormUpdate();
            form.Show();
            // One message pump lets the shown form finish loading before the check button is
            // clicked. Callers read the check's results as soon as the click returns.
            Application.DoEvents();
            Find<Button>(form, "buttonCheck").PerformClick();
            return form;
        }

        [Fact]
        public void CheckFindsNewerVersionAndDownloadWritesPackageWhole()
        {
            using (new StandIn(StandInFiles))
            using (FormUpdate form = CheckForUpdate())
            {
                Assert.Equal(Tools.GetMsgFunc("FindNewVersion"), Find<Label>(form, "labelState").Text);
                Assert.True(Find<Button>(form, "buttonUpdate").Enabled);
                Assert.StartsWith("V6.3", Find<TextBox>(form, "textBoxDescription").Text);

                // The old file is removed first, so the comparison can only pass for a freshly
                // written file.
                File.Delete(DownloadFileHelper.downloadFilePath);
                ProgressBar bar = Find<ProgressBar>(form, "progressBarPercent");
                Label percent = Find<Label>(form, "labelPercent");
                // Downloads from downloadLinkPath to downloadFilePath, updating the form's own bar
                // and label. The file must match the served package exactly, and both bar and
                // label must end at 100.
                DownloadFileHelper.DownloadFile(DownloadFileHelper.downloadLinkPath, DownloadFileHelper.downloadFilePath, 0, bar, percent);
                Assert.Equal(File.ReadAllBytes(Path.Combine(StandInFiles, "LEDEditor_V6.3.zip")), File.ReadAllBytes(DownloadFileHelper.downloadFilePath));
                Assert.Equal(100, bar.Value);
                Assert.Equal("100%", percent.Text);
                form.Close();
            }
        }

        [Fact]
        public void MissingFilesFailTheCheckWithItsMessageAndTheDownloadWithAnError()
        {
            string empty = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(empty);
            using (new StandIn(empty))
            using (FormUpdate form = CheckForUpdate())
            {
                // With nothing served the check fails: its message shows in labelPercent, Update
                // stays disabled and isChecked is false.
                Assert.Equal(Tools.GetMsgFunc("CheckUpdateFail"), Find<Label>(form, "labelPercent").Text);
                Assert.False(Find<Button>(form, "buttonUpdate").Enabled);
                Assert.False(DownloadFileHelper.isChecked);

                string target = Path.Combine(empty, "missing.zip");
                // Downloading missing.zip from the link in ftp.txt throws WebException.
                Assert.Throws<WebException>(() => DownloadFileHelper.DownloadFile(
                    File.ReadAllText(PathManager.DownloadLinkPath + "ftp.txt") + "missing.zip", target, 0, new ProgressBar(), new Label()));
                form.Close();
            }
            Directory.Delete(empty, true);
        }

        [Fact]
        public void AboutFillsComputerDetailsAndHelpShowsItsTexts()
        {
            Tools.GetMsgFunc = Form1.GetXmlString;
            using (FormAbout about = new FormAbout())
            {
                about.Show();
                Application.DoEvents();
                Assert.Contains(Environment.MachineName, Find<TextBox>(about, "textBoxComputer").Text);
                // The memory line must carry a real value, not 0 MB.
                Assert.DoesNotContain("Memory in use: 0 MB", Find<TextBox>(about, "textBoxComputer").Text);
                Assert.Equal("V6.2", Find<Label>(about, "labelVersion").Text);
                Assert.NotNull(Find<PictureBox>(about, "pictureBoxAndroid").Image);
                about.Close();
            }
            using (FormAdvanceInstruct help = new FormAdvanceInstruct())
            {
                Assert.Equal("Display parameters", help.Text);
                Assert.Contains(Form1.GetXmlString("DecodeIntroduction"), Find<TextBox>(help, "textBox1").Text);
            }
        }
    }
}
