/*
 * Lets the user load a .bin firmware image, pads it with 0xFF to a whole number of kilobytes, and
 * hands it to CommonCardFunctions to send to the screen's address. Opening a file fills updateData
 * and enables the update button. Clicking update sets up the link, subscribes three events and
 * starts CommonUpdate. The package-count and per-package events drive the progress bar and status
 * labels through Invoke. The completion event unsubscribes them, closes the link, clears sending
 * and shows a summary of each command, while sending keeps the closing handler from letting the
 * form close mid-transfer.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.IO;
using LEDEntity;
using LEDCommon;
using LEDTools;
using LEDCommunication;
using LEDCardFunctions;

namespace simpleledecs
{
    public partial class FormFirmwareUpdate : Form
    {
        /// <summary>
        /// Screen whose address, card type and communication mode the dialog reads; set once in the
        /// constructor.
        /// </summary>
        LEDScreen screen;
        /// <summary>
        /// Padded image from the last opened file; stays null until a file is opened, and while it
        /// is null the update click does nothing.
        /// </summary>
        byte[] updateData;
        /// <summary>
        /// File length divided by 256, shown in the info box only; the progress maximum comes from
        /// the TotalPackageCountChange event instead.
        /// </summary>
        int totalBags;
        /// <summary>
        /// Set when the package count arrives; elapsed time, speed and the time estimate are all
        /// measured from it.
        /// </summary>
        DateTime startDT;
        /// <summary>
        /// True from starting CommonUpdate until the completion handler runs; the closing handler
        /// checks it.
        /// </summary>
        bool sending = false;
        bool canceled = false;
        public FormFirmwareUpdate(LEDScreen screen)
        {
            InitializeComponent();
            this.ApplyResource();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            this.screen = screen;
            this.LoadScreenInfo();
            this.progressBarX1.Value = 0;
            // These boxes are filled by code, so the user cannot edit the path or the screen info.
            this.textBoxType.ReadOnly = textBoxComm.ReadOnly = textBoxPath.ReadOnly = textBoxInfo.ReadOnly = true;
            this.buttonXOpen.Click += new EventHandler(buttonXOpen_Click);
            this.buttonXUpdate.Click += new EventHandler(buttonXUpdate_Click);
            this.FormClosing += new FormClosingEventHandler(FormFirmwareUpdate_FormClosing);
        }
        private void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}",this.Name));
            MultiLanguage.HandleAllControls(this);
            // Captions are localized here and replaced by numbers once packages start arriving.
            this.toolStripStatusLabelBag.Text = Tools.GetMsgFunc("bags");
            this.toolStripStatusLabelSpeed.Text = Tools.GetMsgFunc("SendSpeed");
            this.toolStripStatusLabelTime.Text = Tools.GetMsgFunc("NeedTime");
        }
        /// <summary>
        /// 打开文件
        /// </summary>
        void buttonXOpen_Click(object sender, EventArgs e) {
            OpenFileDialog filedlg = new OpenFileDialog();
            filedlg.Filter = "FirmwareFiles(*.bin)|*.bin";  //文件后缀名过滤
            if (DialogResult.OK == filedlg.ShowDialog()) {
                textBoxPath.Text = filedlg.FileName;  //使文本框显示选择文件的路径
                using(FileStream fs = new FileStream(textBoxPath.Text,FileMode.Open,FileAccess.Read))
	            {
                    int fileLength = (int)fs.Length;
                    // Rounds up to the next multiple of 1024: a 1500-byte file gives ((1500 +
                    // 1023) / 1024) * 1024 = 2048.
                    if(fs.Length % 1024 != 0) {
                        fileLength = ((fileLength + 1023) / 1024 )* 1024;
                    }
		            updateData = new byte[fileLength];
                    fs.Read(updateData, 0, (int)fs.Length);
                    // Bytes from the real file length up to the padded length get 0xFF; for the
                    // 1500-byte example that is bytes 1500 to 2047.
                    for (int i = (int)fs.Length;i < fileLength;i++)
                    {
                        updateData[i] = 0xff;
                    }
                    this.buttonXUpdate.Enabled = true;
                    // Counts 256-byte packages: 2048 bytes gives 8, and the info box shows
                    // FileSize:2KB,TotalBags:8.
                    this.totalBags = fileLength / CommonCardFunctions.PackageSize;
                    this.textBoxInfo.Text = string.Format("FileSize:{0}KB,TotalBags:{1}", fileLength / 1024, totalBags);
	            }
            }
        }

        private void buttonXUpdate_Click(object sender, EventArgs e)
        {
            if (this.updateData == null) return;
            string error;
            CommunicationBase commu;
            // On failure the error is shown; on success with a null commu nothing happens and the
            // button stays enabled.
            if (MainTools.InitCommunication(this.screen, out error, out commu))
            {
                if (commu != null)
                {
                    CommonCardFunctions.SetCommunication(commu);
                    CommonCardFunctions.Connect(ref error);
                    // The handlers are added on every run and removed in the completion handler,
                    // so each run holds one subscription as long as the previous run completed.
                    CommonCardFunctions.CommonUpdateComplete += new Action<CommonGroupWriteDataCompleteArgs>(CommonCardFunctions_CommonUpdateComplete);
                    CommonCardFunctions.TotalPackageCountChange += new Action<int>(CommonCardFunctions_TotalPackageCountChange);
                    CommonCardFunctions.PerPackageSent += new Action<int>(CommonCardFunctions_PerPackageSent);
                    // sending is set and the button disabled before the call, so a second click
                    // and closing are blocked during the transfer.
                    sending = true;
                    EnableBtn(false);
                    CommonCardFunctions.CommonUpdate(screen.ScreenBasicConfig.ScreenAddress,this.updateData, false);
                }
            }
            else
            {
                MessageBox.Show(error);
            }
        }
        void CommonCardFunctions_PerPackageSent(int sent)
        {
            // Controls are changed only through Invoke, so the event may be raised from another
            // thread; nothing is updated while the form is hidden.
            if (this.Visible)
            {
                LEDCommon.Action a = delegate()
                {
                    // The modulo keeps Value within 0..Maximum: with Maximum 8, sent 8 gives 8 and
                    // sent 9 would give 0.
                    this.progressBarX1.Value = sent % (this.progressBarX1.Maximum + 1);
                    var elapsedTime = DateTime.Now - this.startDT;
                    this.toolStripStatusLabelBag.Text = string.Format("{0}/{1}", sent, this.progressBarX1.Maximum);
                    // Assumes 256 bytes per package: 4 packages after 2 seconds gives 4 * 256 /
                    // 1024 / 2 = 0.50 KB/S.
                    this.toolStripStatusLabelSpeed.Text = string.Format("{0}KB/S", (sent * CommonCardFunctions.PackageSize / 1024f / elapsedTime.TotalSeconds).ToString("f2"));
                    // The packages left at the time each sent one took: with Maximum 8, sent 2 and 0.5
                    // minutes elapsed, 0.5 * 6 / 2 = 1.5 minutes, shown below as 90 seconds.
                    var remainTime = elapsedTime.TotalMinutes * (this.progressBarX1.Maximum - sent) / sent;
                    this.toolStripStatusLabelTime.Text = string.Format("{0}/{1}{2}", (int)(elapsedTime.TotalMinutes * 60), (int)(remainTime * 60), Tools.GetMsgFunc("Seconds"));
                };
                this.Invoke(a);
            }
        }
        void CommonCardFunctions_TotalPackageCountChange(int total)
        {
            if (this.Visible)
            {
                LEDCommon.Action a = delegate()
                {
                    // Restarts the clock and sets the range that the per-package handler uses for
                    // the bar and the estimate.
                    this.startDT = DateTime.Now;
                    this.progressBarX1.Maximum = total;
                };
                this.Invoke(a);
            }
        }

        void CommonCardFunctions_CommonUpdateComplete(CommonGroupWriteDataCompleteArgs args)
        {
            string error;
            // Removing with a new delegate works because delegates with the same target and method
            // compare equal, so a later click does not add duplicate handlers.
            CommonCardFunctions.CommonUpdateComplete -= new Action<CommonGroupWriteDataCompleteArgs>(CommonCardFunctions_CommonUpdateComplete);
            CommonCardFunctions.TotalPackageCountChange -= new Action<int>(CommonCardFunctions_TotalPackageCountChange);
            CommonCardFunctions.PerPackageSent -= new Action<int>(CommonCardFunctions_PerPackageSent);
            CommonCardFunctions.Close(out error);
            sending = false;
            string result = null;
            StringBuilder stb = new StringBuilder();
            // result collects "Cmd:OK " or "Cmd:ER " per command for the log, and stb collects
            // each command's label, text and hex data for the message box.
            foreach(CmdCommResult cmdComm in args.WriteDataResultList){
                switch(cmdComm.Cmd){
                    case CommunicationOrderTypes.Hello:
                        stb.AppendFormat("{0}:{1}-->{2}", "CheckOnline", cmdComm.CommResult.ResultData.Text, BITools.BytesToHex(cmdComm.CommResult.ResultData.Data));
                        result += cmdComm.Cmd + (cmdComm.CommResult.Result == LedCommunicationResult.success ? ":OK " : ":ER ");
                        stb.AppendLine(); break;
                    case CommunicationOrderTypes.BeginUpdateCode:
                        stb.AppendFormat("{0}:{1}-->{2}", "CodeUpdateTotalBags", cmdComm.CommResult.ResultData.Text, BITools.BytesToHex(cmdComm.CommResult.ResultData.Data));
                        result += cmdComm.Cmd + (cmdComm.CommResult.Result == LedCommunicationResult.success ? ":OK " : ":ER ");
                        stb.AppendLine(); break;
                    case CommunicationOrderTypes.SendCodeData:
                        stb.AppendFormat("{0}:{1}-->{2}", "CodeUpdateTotalBags", cmdComm.CommResult.ResultData.Text, BITools.BytesToHex(cmdComm.CommResult.ResultData.Data));
                        result += cmdComm.Cmd + (cmdComm.CommResult.Result == LedCommunicationResult.success ? ":OK " : ":ER ");
                        stb.AppendLine();
                        // The finished message follows the code-data entry with no line break
                        // after it.
                        stb.Append(Tools.GetMsgFunc("UpdateFileSendFinished")); break;
                    default:
                        stb.AppendFormat("{0}:{1}-->{2}", "Other", cmdComm.CommResult.ResultData.Text, BITools.BytesToHex(cmdComm.CommResult.ResultData.Data));
                        result += cmdComm.Cmd + (cmdComm.CommResult.Result == LedCommunicationResult.success ? ":OK " : ":ER ");
                        stb.AppendLine(); break;
                }
            }
            Logger.Log(result);
            // result is reused to carry the message text into the delegate.
            result = stb.ToString();
            if (this.Visible)
            {
                // The message box and re-enabling the button run on the UI thread; if the form is
                // hidden, neither happens.
                LEDCommon.Action a = delegate()
                {
                    MessageBox.Show(result);
                    EnableBtn(true);
                };
                this.Invoke(a);
            }
        }
        void EnableBtn(bool enable){
            // Only the update button is toggled; the open button stays enabled during a transfer.
            this.buttonXUpdate.Enabled = enable;
        }
        /// <summary>
        /// 设置进度条最大值
        /// </summary>
        /// <param name="max"></param>
        private void SetProgressMax(int max)
        {
            this.progressBarX1.Value = 0;
            this.progressBarX1.Maximum = max;
        }
        //使能按键
        private void EnabledBtn(bool enable)
        {
            // Unlike EnableBtn, toggles both buttons.
            buttonXUpdate.Enabled = enable;
            buttonXOpen.Enabled = enable;
        }
        /// <summary>
        /// 加载屏信息
        /// </summary>
        private void LoadScreenInfo()
        {
            this.textBoxType.Text = screen.ScreenCardType;
            // The communication mode name is used as a message key to get its localized text.
            this.textBoxComm.Text = Tools.GetMsgFunc(screen.ScreenCommunicationMode.ToString());
            this.buttonXUpdate.Enabled = false;
        }
        private void FormFirmwareUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While a transfer runs, a message is shown and closing is cancelled; only the
            // completion handler clears sending.
            if (sending)
            {
                MessageBox.Show(Tools.GetMsgFunc("WaitForComm"));
                e.Cancel = true;
            }
        }
    }
}
