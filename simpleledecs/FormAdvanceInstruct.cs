/*
 * Shows seven message texts, looked up by key, as paragraphs in a read-only text box, and closes
 * when buttonKnow is clicked. The constructor order matters: controls are created first, then
 * localized, then the text is filled, and only then is the button handler attached.
 */
using LEDCommon;
using System;
using System.Windows.Forms;
using LEDTools;

namespace simpleledecs
{
    /// <summary>
    /// 高级指令菜单界面
    /// </summary>
    public partial class FormAdvanceInstruct : Form
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public FormAdvanceInstruct()
        {
            InitializeComponent();

            //加载资源
            ApplyResource();

            InitControls();

            RegControls();
        }

        //加载资源
        private void ApplyResource()
        {
            // Logs the form Name, which the designer sets, then lets
            // MultiLanguage.HandleAllControls process this form's controls.
            Logger.Log(string.Format("multilanguage:{0}", Name));
            MultiLanguage.HandleAllControls(this);
        }

        //初始化界面
        private void InitControls()
        {
            PicturesIconsManagerHelper.LoadIconToForm(this);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            System.Text.StringBuilder txt = new System.Text.StringBuilder();
            // Each AppendLine already ends the line, so the extra \r\n adds a blank line between
            // paragraphs.
            txt.AppendLine(Tools.GetMsgFunc("DataPolarIntroduction") + "\r\n");

            txt.AppendLine(Tools.GetMsgFunc("OEPolarIntroduction") + "\r\n");

            txt.AppendLine(Tools.GetMsgFunc("ColorSequenceIntroduction") + "\r\n");

            txt.AppendLine(Tools.GetMsgFunc("DecodeIntroduction") + "\r\n");

            txt.AppendLine(Tools.GetMsgFunc("FrequencyIntroduction") + "\r\n");

            txt.AppendLine(Tools.GetMsgFunc("XytimeIntroduction") + "\r\n");

            txt.AppendLine(Tools.GetMsgFunc("DispplaySupportIntroduction") + "\r\n");

            // This is set after ApplyResource, so this text is what the box shows; ReadOnly blocks
            // edits while vertical scrolling still works.
            textBox1.Text = txt.ToString();
            textBox1.ReadOnly = true;
        }

        //注册控件事件
        private void RegControls()
        {
            //退出
            buttonKnow.Click += ExitClick;
        }

        /// <summary>
        /// 返回到主界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExitClick(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
