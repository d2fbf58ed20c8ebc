/*
 * Builds an about window: the designer layout comes first, then the shared multi-language pass,
 * then the product name, version, publish time, company text, two QR-code images and the window
 * icon are filled in. The Shown handler is registered last, so the computer details box is filled
 * only after the window first appears. The upper group is docked to the top at a fixed height and
 * the computer group fills the rest of the client area.
 */
using System;
using System.Windows.Forms;
using simpleledecs.Properties;
using LEDLib;

namespace simpleledecs
{
    /// <summary>
    /// 版本
    /// </summary>
    public class FormAbout : Form
    {
        /// <summary>
        /// 版本信息
        /// </summary>
        private GroupBox groupBoxVeriosn;
        /// <summary>
        /// 产品描述
        /// </summary>
        private TextBox textBoxDescription;
        /// <summary>
        /// 产品描述
        /// </summary>
        private Label labelDescription;
        /// <summary>
        /// 网址
        /// </summary>
        private Label labelCurrentState;
        /// <summary>
        /// 发布时间
        /// </summary>
        private Label labelPublishTime;
        /// <summary>
        /// 当前发布时间
        /// </summary>
        private Label labelCurrentPublishTime;
        /// <summary>
        /// 软件名
        /// </summary>
        private Label labelSoftname;
        /// <summary>
        /// 当前软件名
        /// </summary>
        private Label labelCurrentSoftname;
        /// <summary>
        /// 版本
        /// </summary>
        private Label labelVersion;
        /// <summary>
        /// 当前版本
        /// </summary>
        private Label labelCurrentVersion;
        /// <summary>
        /// 微信
        /// </summary>
        private PictureBox pictureBoxWechat;
        /// <summary>
        /// 安卓手机
        /// </summary>
        private PictureBox pictureBoxAndroid;
        /// <summary>
        /// 电脑版本
        /// </summary>
        private GroupBox groupBoxComputer;
        /// <summary>
        /// 电脑信息
        /// </summary>
        private TextBox textBoxComputer;
        /// <summary>
        /// 公司网址
        /// </summary>
        private TextBox textBoxMyWebsite;
        /// <summary>
        /// required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormAbout()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Order matters: InitControls runs after the multi-language pass, so the texts it
            // assigns to the three value labels are the ones left on screen, replacing the
            // designer placeholders.
            ApplyResource();
            InitControls();
            RegControls();
        }

        private void ApplyResource()
        {
            LEDCommon.Logger.Log(string.Format("multilanguage:{0}", this.Name));
            LEDCommon.MultiLanguage.HandleAllControls(this);//多语言化
        }

        private void InitControls()
        {
            this.labelSoftname.Text = Resources.SoftName;
            this.labelVersion.Text = Resources.CurrentVersion;
            this.labelPublishTime.Text = Resources.PublishTime;
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.Text = LEDTools.Tools.GetMsgFunc("CorporationIntroduction");
            // The image file names are appended directly, so QrcodePath must already end with a
            // directory separator for these paths to resolve.
            string androidpath = LEDCommon.PathManager.QrcodePath + @"android.png";
            string wechatpath = LEDCommon.PathManager.QrcodePath + @"wechat.png";
            this.textBoxComputer.ReadOnly = true;
            PicturesIconsManagerHelper.LoadImageToPictureBox(androidpath, this.pictureBoxAndroid);
            PicturesIconsManagerHelper.LoadImageToPictureBox(wechatpath, this.pictureBoxWechat);
            PicturesIconsManagerHelper.LoadIconToForm(this);
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        private void RegControls()
        {
            this.Shown += new EventHandler(this.FormAbout_Shown);
        }

        /// <summary>
        /// 获取电脑软硬件信息
        /// </summary>
        private void FormAbout_Shown(object sender, EventArgs e)
        {
            // Shown is raised on the UI thread, so Invoke runs the delegate synchronously on that
            // same thread, and the window is already visible when the system details are written.
            this.Invoke(new LEDCommon.Action(() =>
            {
                this.textBoxComputer.Text = SystemHardWareAndSoftWareHelper.GetSystemInfomation();
            }));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so this step does nothing here and
            // base.Dispose releases the form and its child controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// SuspendLayout and BeginInit bracket the setup so the controls and picture boxes are laid
        /// out once, when ResumeLayout and EndInit run at the end.
        /// </summary>
        void InitializeComponent()
        {
            this.groupBoxVeriosn = new System.Windows.Forms.GroupBox();
            this.pictureBoxWechat = new System.Windows.Forms.PictureBox();
            this.pictureBoxAndroid = new System.Windows.Forms.PictureBox();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelCurrentState = new System.Windows.Forms.Label();
            this.labelPublishTime = new System.Windows.Forms.Label();
            this.labelCurrentPublishTime = new System.Windows.Forms.Label();
            this.labelSoftname = new System.Windows.Forms.Label();
            this.labelCurrentSoftname = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCurrentVersion = new System.Windows.Forms.Label();
            this.groupBoxComputer = new System.Windows.Forms.GroupBox();
            this.textBoxComputer = new System.Windows.Forms.TextBox();
            this.textBoxMyWebsite = new System.Windows.Forms.TextBox();
            this.groupBoxVeriosn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWechat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAndroid)).BeginInit();
            this.groupBoxComputer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxVeriosn
            // 
            this.groupBoxVeriosn.Controls.Add(this.textBoxMyWebsite);
            this.groupBoxVeriosn.Controls.Add(this.pictureBoxWechat);
            this.groupBoxVeriosn.Controls.Add(this.pictureBoxAndroid);
            this.groupBoxVeriosn.Controls.Add(this.textBoxDescription);
            this.groupBoxVeriosn.Controls.Add(this.labelDescription);
            this.groupBoxVeriosn.Controls.Add(this.labelCurrentState);
            this.groupBoxVeriosn.Controls.Add(this.labelPublishTime);
            this.groupBoxVeriosn.Controls.Add(this.labelCurrentPublishTime);
            this.groupBoxVeriosn.Controls.Add(this.labelSoftname);
            this.groupBoxVeriosn.Controls.Add(this.labelCurrentSoftname);
            this.groupBoxVeriosn.Controls.Add(this.labelVersion);
            this.groupBoxVeriosn.Controls.Add(this.labelCurrentVersion);
            this.groupBoxVeriosn.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxVeriosn.Location = new System.Drawing.Point(0, 0);
            this.groupBoxVeriosn.Name = "groupBoxVeriosn";
            this.groupBoxVeriosn.Size = new System.Drawing.Size(623, 275);
            this.groupBoxVeriosn.TabIndex = 2;
            this.groupBoxVeriosn.TabStop = false;
            this.groupBoxVeriosn.Text = "Version";
            // 
            // pictureBoxWechat
            // 
            this.pictureBoxWechat.Location = new System.Drawing.Point(491, 20);
            this.pictureBoxWechat.Name = "pictureBoxWechat";
            this.pictureBoxWechat.Size = new System.Drawing.Size(120, 143);
            this.pictureBoxWechat.TabIndex = 12;
            this.pictureBoxWechat.TabStop = false;
            // 
            // pictureBoxAndroid
            // 
            this.pictureBoxAndroid.Location = new System.Drawing.Point(330, 20);
            this.pictureBoxAndroid.Name = "pictureBoxAndroid";
            this.pictureBoxAndroid.Size = new System.Drawing.Size(120, 143);
            this.pictureBoxAndroid.TabIndex = 11;
            this.pictureBoxAndroid.TabStop = false;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxDescription.Location = new System.Drawing.Point(3, 172);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDescription.Size = new System.Drawing.Size(617, 100);
            this.textBoxDescription.TabIndex = 9;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(12, 142);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(71, 12);
            this.labelDescription.TabIndex = 8;
            this.labelDescription.Text = "Description";
            // 
            // labelCurrentState
            // 
            this.labelCurrentState.AutoSize = true;
            this.labelCurrentState.Location = new System.Drawing.Point(12, 114);
            this.labelCurrentState.Name = "labelCurrentState";
            this.labelCurrentState.Size = new System.Drawing.Size(47, 12);
            this.labelCurrentState.TabIndex = 6;
            this.labelCurrentState.Text = "Website";
            // 
            // labelPublishTime
            // 
            this.labelPublishTime.AutoSize = true;
            this.labelPublishTime.Location = new System.Drawing.Point(144, 86);
            this.labelPublishTime.Name = "labelPublishTime";
            this.labelPublishTime.Size = new System.Drawing.Size(65, 12);
            this.labelPublishTime.TabIndex = 5;
            this.labelPublishTime.Text = "2017/05/01";
            // 
            // labelCurrentPublishTime
            // 
            this.labelCurrentPublishTime.AutoSize = true;
            this.labelCurrentPublishTime.Location = new System.Drawing.Point(12, 86);
            this.labelCurrentPublishTime.Name = "labelCurrentPublishTime";
            this.labelCurrentPublishTime.Size = new System.Drawing.Size(71, 12);
            this.labelCurrentPublishTime.TabIndex = 4;
            this.labelCurrentPublishTime.Text = "PublishTime";
            // 
            // labelSoftname
            // 
            this.labelSoftname.AutoSize = true;
            this.labelSoftname.Location = new System.Drawing.Point(144, 30);
            this.labelSoftname.Name = "labelSoftname";
            this.labelSoftname.Size = new System.Drawing.Size(77, 12);
            this.labelSoftname.TabIndex = 3;
            this.labelSoftname.Text = "LED-ECS 2017";
            // 
            // labelCurrentSoftname
            // 
            this.labelCurrentSoftname.AutoSize = true;
            this.labelCurrentSoftname.Location = new System.Drawing.Point(12, 30);
            this.labelCurrentSoftname.Name = "labelCurrentSoftname";
            this.labelCurrentSoftname.Size = new System.Drawing.Size(53, 12);
            this.labelCurrentSoftname.TabIndex = 2;
            this.labelCurrentSoftname.Text = "Softname";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(144, 58);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(29, 12);
            this.labelVersion.TabIndex = 1;
            this.labelVersion.Text = "V6.2";
            // 
            // labelCurrentVersion
            // 
            this.labelCurrentVersion.AutoSize = true;
            this.labelCurrentVersion.Location = new System.Drawing.Point(12, 58);
            this.labelCurrentVersion.Name = "labelCurrentVersion";
            this.labelCurrentVersion.Size = new System.Drawing.Size(89, 12);
            this.labelCurrentVersion.TabIndex = 0;
            this.labelCurrentVersion.Text = "CurrentVersion";
            // 
            // groupBoxComputer
            // 
            this.groupBoxComputer.Controls.Add(this.textBoxComputer);
            this.groupBoxComputer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxComputer.Location = new System.Drawing.Point(0, 275);
            this.groupBoxComputer.Name = "groupBoxComputer";
            this.groupBoxComputer.Size = new System.Drawing.Size(623, 268);
            this.groupBoxComputer.TabIndex = 3;
            this.groupBoxComputer.TabStop = false;
            this.groupBoxComputer.Text = "Computer";
            // 
            // textBoxComputer
            // 
            this.textBoxComputer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxComputer.Location = new System.Drawing.Point(3, 17);
            this.textBoxComputer.Multiline = true;
            this.textBoxComputer.Name = "textBoxComputer";
            this.textBoxComputer.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxComputer.Size = new System.Drawing.Size(617, 248);
            this.textBoxComputer.TabIndex = 10;
            // 
            // textBoxMyWebsite
            // 
            this.textBoxMyWebsite.Location = new System.Drawing.Point(146, 111);
            this.textBoxMyWebsite.Name = "textBoxMyWebsite";
            this.textBoxMyWebsite.ReadOnly = true;
            this.textBoxMyWebsite.Size = new System.Drawing.Size(156, 21);
            this.textBoxMyWebsite.TabIndex = 13;
            this.textBoxMyWebsite.Text = "MyWebsite";
            // 
            // FormAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 543);
            this.Controls.Add(this.groupBoxComputer);
            this.Controls.Add(this.groupBoxVeriosn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.Text = "About";
            this.groupBoxVeriosn.ResumeLayout(false);
            this.groupBoxVeriosn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWechat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAndroid)).EndInit();
            this.groupBoxComputer.ResumeLayout(false);
            this.groupBoxComputer.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
