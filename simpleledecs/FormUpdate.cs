/*
 * Shows the installed name, version and publish time, then lets the user check for a release,
 * download it and open the download folder. Check asks DownloadFileHelper for the server's version
 * data and enables Update only when that version differs from the installed one. Update runs the
 * download only after a check and passes the progress bar and percent label so the helper can show
 * progress in them. EnableControls and the downloading flag are shared state: while the buttons
 * are disabled, closing the form is cancelled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LEDCommon;
using LEDUpdate;

namespace simpleledecs
{
    public partial class FormUpdate : Form
    {
        string descriptionFilename;
        /// <summary>
        /// Always the inverse of the enabled state set by EnableControls; FormClosing reads it to
        /// decide whether to block closing.
        /// </summary>
        bool downloading = false;

        public FormUpdate()
        {
            InitializeComponent();
            this.ApplyResource();
            this.InitControls();

            this.RegControls();
        }

        #region Apply Resource
        private void ApplyResource()
        {
            Logger.Log(String.Format("multilanguage:{0}", this.Name));

            MultiLanguage.HandleAllControls(this);
        }
        #endregion

        #region Init Pages

        private void InitControls()
        {
            PicturesIconsManagerHelper.LoadIconToForm(this);

            this.labelSoftname.Text = Properties.Resources.SoftName;
            this.labelVersion.Text = Properties.Resources.CurrentVersion;
            this.labelPublishTime.Text = Properties.Resources.PublishTime;
            this.labelState.Text = null;
            this.descriptionFilename = null;
            this.downloading = false;

            this.textBoxDescription.ReadOnly = true;
            // Stays disabled until a check reports a version different from the installed one.
            this.buttonUpdate.Enabled = false;
        }

        private void RegControls()
        {
            this.buttonCheck.Click += CheckClick;
            this.buttonUpdate.Click += UpdateClick;
            this.buttonOpen.Click += OpenClick;

            this.FormClosing += FormUpdate_FormClosing;
        }
        #endregion

        private void CheckClick(Object sender, EventArgs e)
        {
            EnableControls(false);
            labelPercent.Text = LEDTools.Tools.GetMsgFunc("CheckingUpdate");

            string path;
            descriptionFilename = DownloadFileHelper.GetUpdateDescriptionFile(out path);

            // A true result leads to both the latest and the new-version branch; only false is
            // shown as a failed check.
            if (DownloadFileHelper.CheckIsLatestVersion(descriptionFilename, path))
            {
                labelPercent.Text = DownloadFileHelper.downloadLinkPath;
                // Plain string equality, so any difference from CurrentVersion, not only a higher
                // one, counts as a new release.
                if (DownloadFileHelper.ftpVersion == Properties.Resources.CurrentVersion)
                {                  
                    this.labelState.Text = LEDTools.Tools.GetMsgFunc("LatestVersion");
                    this.labelState.BackColor = Color.Empty;
                    this.buttonUpdate.Enabled = false;
                }
                else
                {
                    this.labelState.Text = LEDTools.Tools.GetMsgFunc("FindNewVersion");
                    this.labelState.BackColor = Color.Green;
                    this.textBoxDescription.Text = DownloadFileHelper.latestVersionDescription;
                    this.buttonUpdate.Enabled = true;
                }
            }
            else
            {
                labelPercent.Text = LEDTools.Tools.GetMsgFunc("CheckUpdateFail");
            }

            EnableControls(true);
        }

        private void UpdateClick(Object sender, EventArgs e)
        {
            // Downloading requires a completed check; otherwise the user is told to check first.
            if (DownloadFileHelper.isChecked)
            {
                try
                {
                    // Disabling first sets downloading, so the form cannot close while
                    // DownloadFile runs; buttonUpdate is disabled separately because
                    // EnableControls does not touch it.
                    EnableControls(false);
                    buttonUpdate.Enabled = false;
                    DownloadFileHelper.DownloadFile(DownloadFileHelper.downloadLinkPath, DownloadFileHelper.downloadFilePath, 0, progressBarPercent, labelPercent);
                    MessageBox.Show(LEDTools.Tools.GetMsgFunc("DownloadUpdateFileComplete"));
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and shown, and the controls are still re-enabled below.
                    Logger.Log(String.Format("Update Exception:{0}", ex.Message));
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                MessageBox.Show(LEDTools.Tools.GetMsgFunc("CheckUpdate"));
            }

            // Runs on every path, so Update becomes enabled again even when no check has been
            // made.
            EnableControls(true);
            buttonUpdate.Enabled = true;
        }

        private void OpenClick(Object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("Explorer.exe", PathManager.DownloadTargetPath);
        }

        private void EnableControls(bool enable)
        {
            buttonCheck.Enabled = enable;
            buttonOpen.Enabled = enable;
            // Any span with disabled buttons counts as downloading, including the update check.
            downloading = !enable;
        }

        private void FormUpdate_FormClosing(Object sender, FormClosingEventArgs e)
        {
            if(downloading)
            {
                MessageBox.Show(LEDTools.Tools.GetMsgFunc("Downloading"));
                // Cancelling the event keeps the dialog open until the download returns and the
                // buttons are enabled again.
                e.Cancel = true;
            }
        }
    }
}
