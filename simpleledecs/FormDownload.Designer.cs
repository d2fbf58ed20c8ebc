namespace simpleledecs
{
    partial class FormDownload
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBoxInternet = new System.Windows.Forms.GroupBox();
            this.labelInternet = new System.Windows.Forms.Label();
            this.groupBoxAndroid = new System.Windows.Forms.GroupBox();
            this.buttonAndroid = new System.Windows.Forms.Button();
            this.labelAndroid = new System.Windows.Forms.Label();
            this.groupBoxHelp = new System.Windows.Forms.GroupBox();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.labelHelp = new System.Windows.Forms.Label();
            this.groupBoxDriver = new System.Windows.Forms.GroupBox();
            this.buttonDriver = new System.Windows.Forms.Button();
            this.labelDriver = new System.Windows.Forms.Label();
            this.groupBoxFlash = new System.Windows.Forms.GroupBox();
            this.buttonFlash = new System.Windows.Forms.Button();
            this.labelFlash = new System.Windows.Forms.Label();
            this.groupBoxSdk = new System.Windows.Forms.GroupBox();
            this.buttonSdk = new System.Windows.Forms.Button();
            this.labelSdk = new System.Windows.Forms.Label();
            this.groupBoxWinrar = new System.Windows.Forms.GroupBox();
            this.buttonWinrar = new System.Windows.Forms.Button();
            this.labelWinrar = new System.Windows.Forms.Label();
            this.groupBoxSelf = new System.Windows.Forms.GroupBox();
            this.textBoxSelf = new System.Windows.Forms.TextBox();
            this.buttonSelf = new System.Windows.Forms.Button();
            this.labelSelf = new System.Windows.Forms.Label();
            this.progressBarPercent = new System.Windows.Forms.ProgressBar();
            this.labelPercent = new System.Windows.Forms.Label();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.groupBoxInternet.SuspendLayout();
            this.groupBoxAndroid.SuspendLayout();
            this.groupBoxHelp.SuspendLayout();
            this.groupBoxDriver.SuspendLayout();
            this.groupBoxFlash.SuspendLayout();
            this.groupBoxSdk.SuspendLayout();
            this.groupBoxWinrar.SuspendLayout();
            this.groupBoxSelf.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxInternet
            // 
            this.groupBoxInternet.Controls.Add(this.labelInternet);
            this.groupBoxInternet.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxInternet.Location = new System.Drawing.Point(0, 0);
            this.groupBoxInternet.Name = "groupBoxInternet";
            this.groupBoxInternet.Size = new System.Drawing.Size(629, 59);
            this.groupBoxInternet.TabIndex = 0;
            this.groupBoxInternet.TabStop = false;
            this.groupBoxInternet.Text = "Internet";
            // 
            // labelInternet
            // 
            this.labelInternet.AutoSize = true;
            this.labelInternet.Location = new System.Drawing.Point(12, 27);
            this.labelInternet.Name = "labelInternet";
            this.labelInternet.Size = new System.Drawing.Size(113, 12);
            this.labelInternet.TabIndex = 0;
            this.labelInternet.Text = "KeepInternetActive";
            // 
            // groupBoxAndroid
            // 
            this.groupBoxAndroid.Controls.Add(this.buttonAndroid);
            this.groupBoxAndroid.Controls.Add(this.labelAndroid);
            this.groupBoxAndroid.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxAndroid.Location = new System.Drawing.Point(0, 59);
            this.groupBoxAndroid.Name = "groupBoxAndroid";
            this.groupBoxAndroid.Size = new System.Drawing.Size(629, 59);
            this.groupBoxAndroid.TabIndex = 1;
            this.groupBoxAndroid.TabStop = false;
            this.groupBoxAndroid.Text = "Android";
            // 
            // buttonAndroid
            // 
            this.buttonAndroid.Location = new System.Drawing.Point(502, 20);
            this.buttonAndroid.Name = "buttonAndroid";
            this.buttonAndroid.Size = new System.Drawing.Size(92, 30);
            this.buttonAndroid.TabIndex = 1;
            this.buttonAndroid.Text = "DownLoad";
            this.buttonAndroid.UseVisualStyleBackColor = true;
            // 
            // labelAndroid
            // 
            this.labelAndroid.AutoSize = true;
            this.labelAndroid.Location = new System.Drawing.Point(12, 27);
            this.labelAndroid.Name = "labelAndroid";
            this.labelAndroid.Size = new System.Drawing.Size(113, 12);
            this.labelAndroid.TabIndex = 0;
            this.labelAndroid.Text = "DownloadAndroidApp";
            // 
            // groupBoxHelp
            // 
            this.groupBoxHelp.Controls.Add(this.buttonHelp);
            this.groupBoxHelp.Controls.Add(this.labelHelp);
            this.groupBoxHelp.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxHelp.Location = new System.Drawing.Point(0, 118);
            this.groupBoxHelp.Name = "groupBoxHelp";
            this.groupBoxHelp.Size = new System.Drawing.Size(629, 59);
            this.groupBoxHelp.TabIndex = 2;
            this.groupBoxHelp.TabStop = false;
            this.groupBoxHelp.Text = "Help";
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(502, 20);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(92, 30);
            this.buttonHelp.TabIndex = 1;
            this.buttonHelp.Text = "DownLoad";
            this.buttonHelp.UseVisualStyleBackColor = true;
            // 
            // labelHelp
            // 
            this.labelHelp.AutoSize = true;
            this.labelHelp.Location = new System.Drawing.Point(12, 27);
            this.labelHelp.Name = "labelHelp";
            this.labelHelp.Size = new System.Drawing.Size(101, 12);
            this.labelHelp.TabIndex = 0;
            this.labelHelp.Text = "DownloadHelpFile";
            // 
            // groupBoxDriver
            // 
            this.groupBoxDriver.Controls.Add(this.buttonDriver);
            this.groupBoxDriver.Controls.Add(this.labelDriver);
            this.groupBoxDriver.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxDriver.Location = new System.Drawing.Point(0, 177);
            this.groupBoxDriver.Name = "groupBoxDriver";
            this.groupBoxDriver.Size = new System.Drawing.Size(629, 59);
            this.groupBoxDriver.TabIndex = 3;
            this.groupBoxDriver.TabStop = false;
            this.groupBoxDriver.Text = "Driver";
            // 
            // buttonDriver
            // 
            this.buttonDriver.Location = new System.Drawing.Point(502, 20);
            this.buttonDriver.Name = "buttonDriver";
            this.buttonDriver.Size = new System.Drawing.Size(92, 30);
            this.buttonDriver.TabIndex = 1;
            this.buttonDriver.Text = "DownLoad";
            this.buttonDriver.UseVisualStyleBackColor = true;
            // 
            // labelDriver
            // 
            this.labelDriver.AutoSize = true;
            this.labelDriver.Location = new System.Drawing.Point(12, 27);
            this.labelDriver.Name = "labelDriver";
            this.labelDriver.Size = new System.Drawing.Size(95, 12);
            this.labelDriver.TabIndex = 0;
            this.labelDriver.Text = "DownloadDrivers";
            // 
            // groupBoxFlash
            // 
            this.groupBoxFlash.Controls.Add(this.buttonFlash);
            this.groupBoxFlash.Controls.Add(this.labelFlash);
            this.groupBoxFlash.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxFlash.Location = new System.Drawing.Point(0, 236);
            this.groupBoxFlash.Name = "groupBoxFlash";
            this.groupBoxFlash.Size = new System.Drawing.Size(629, 59);
            this.groupBoxFlash.TabIndex = 4;
            this.groupBoxFlash.TabStop = false;
            this.groupBoxFlash.Text = "Flash";
            // 
            // buttonFlash
            // 
            this.buttonFlash.Location = new System.Drawing.Point(502, 20);
            this.buttonFlash.Name = "buttonFlash";
            this.buttonFlash.Size = new System.Drawing.Size(92, 30);
            this.buttonFlash.TabIndex = 1;
            this.buttonFlash.Text = "DownLoad";
            this.buttonFlash.UseVisualStyleBackColor = true;
            // 
            // labelFlash
            // 
            this.labelFlash.AutoSize = true;
            this.labelFlash.Location = new System.Drawing.Point(12, 27);
            this.labelFlash.Name = "labelFlash";
            this.labelFlash.Size = new System.Drawing.Size(119, 12);
            this.labelFlash.TabIndex = 0;
            this.labelFlash.Text = "DownloadFlashPlayer";
            // 
            // groupBoxSdk
            // 
            this.groupBoxSdk.Controls.Add(this.buttonSdk);
            this.groupBoxSdk.Controls.Add(this.labelSdk);
            this.groupBoxSdk.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSdk.Location = new System.Drawing.Point(0, 295);
            this.groupBoxSdk.Name = "groupBoxSdk";
            this.groupBoxSdk.Size = new System.Drawing.Size(629, 59);
            this.groupBoxSdk.TabIndex = 5;
            this.groupBoxSdk.TabStop = false;
            this.groupBoxSdk.Text = "Sdk";
            // 
            // buttonSdk
            // 
            this.buttonSdk.Location = new System.Drawing.Point(502, 20);
            this.buttonSdk.Name = "buttonSdk";
            this.buttonSdk.Size = new System.Drawing.Size(92, 30);
            this.buttonSdk.TabIndex = 1;
            this.buttonSdk.Text = "DownLoad";
            this.buttonSdk.UseVisualStyleBackColor = true;
            // 
            // labelSdk
            // 
            this.labelSdk.AutoSize = true;
            this.labelSdk.Location = new System.Drawing.Point(12, 27);
            this.labelSdk.Name = "labelSdk";
            this.labelSdk.Size = new System.Drawing.Size(71, 12);
            this.labelSdk.TabIndex = 0;
            this.labelSdk.Text = "DownloadSDK";
            // 
            // groupBoxWinrar
            // 
            this.groupBoxWinrar.Controls.Add(this.buttonWinrar);
            this.groupBoxWinrar.Controls.Add(this.labelWinrar);
            this.groupBoxWinrar.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxWinrar.Location = new System.Drawing.Point(0, 354);
            this.groupBoxWinrar.Name = "groupBoxWinrar";
            this.groupBoxWinrar.Size = new System.Drawing.Size(629, 59);
            this.groupBoxWinrar.TabIndex = 6;
            this.groupBoxWinrar.TabStop = false;
            this.groupBoxWinrar.Text = "Winrar";
            // 
            // buttonWinrar
            // 
            this.buttonWinrar.Location = new System.Drawing.Point(502, 20);
            this.buttonWinrar.Name = "buttonWinrar";
            this.buttonWinrar.Size = new System.Drawing.Size(92, 30);
            this.buttonWinrar.TabIndex = 1;
            this.buttonWinrar.Text = "DownLoad";
            this.buttonWinrar.UseVisualStyleBackColor = true;
            // 
            // labelWinrar
            // 
            this.labelWinrar.AutoSize = true;
            this.labelWinrar.Location = new System.Drawing.Point(12, 27);
            this.labelWinrar.Name = "labelWinrar";
            this.labelWinrar.Size = new System.Drawing.Size(89, 12);
            this.labelWinrar.TabIndex = 0;
            this.labelWinrar.Text = "DownloadWinrar";
            // 
            // groupBoxSelf
            // 
            this.groupBoxSelf.Controls.Add(this.textBoxSelf);
            this.groupBoxSelf.Controls.Add(this.buttonSelf);
            this.groupBoxSelf.Controls.Add(this.labelSelf);
            this.groupBoxSelf.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSelf.Location = new System.Drawing.Point(0, 413);
            this.groupBoxSelf.Name = "groupBoxSelf";
            this.groupBoxSelf.Size = new System.Drawing.Size(629, 59);
            this.groupBoxSelf.TabIndex = 7;
            this.groupBoxSelf.TabStop = false;
            this.groupBoxSelf.Text = "Winrar";
            // 
            // textBoxSelf
            // 
            this.textBoxSelf.Location = new System.Drawing.Point(297, 24);
            this.textBoxSelf.Name = "textBoxSelf";
            this.textBoxSelf.Size = new System.Drawing.Size(160, 21);
            this.textBoxSelf.TabIndex = 2;
            // 
            // buttonSelf
            // 
            this.buttonSelf.Location = new System.Drawing.Point(502, 20);
            this.buttonSelf.Name = "buttonSelf";
            this.buttonSelf.Size = new System.Drawing.Size(92, 30);
            this.buttonSelf.TabIndex = 1;
            this.buttonSelf.Text = "DownLoad";
            this.buttonSelf.UseVisualStyleBackColor = true;
            // 
            // labelSelf
            // 
            this.labelSelf.AutoSize = true;
            this.labelSelf.Location = new System.Drawing.Point(12, 27);
            this.labelSelf.Name = "labelSelf";
            this.labelSelf.Size = new System.Drawing.Size(101, 12);
            this.labelSelf.TabIndex = 0;
            this.labelSelf.Text = "InputFilenamType";
            // 
            // progressBarPercent
            // 
            this.progressBarPercent.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarPercent.Location = new System.Drawing.Point(0, 531);
            this.progressBarPercent.Name = "progressBarPercent";
            this.progressBarPercent.Size = new System.Drawing.Size(629, 23);
            this.progressBarPercent.TabIndex = 8;
            // 
            // labelPercent
            // 
            this.labelPercent.AutoSize = true;
            this.labelPercent.Location = new System.Drawing.Point(6, 505);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(35, 12);
            this.labelPercent.TabIndex = 9;
            this.labelPercent.Text = "Ready";
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new System.Drawing.Point(436, 487);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(158, 30);
            this.buttonOpen.TabIndex = 10;
            this.buttonOpen.Text = "OpenDownload";
            this.buttonOpen.UseVisualStyleBackColor = true;
            // 
            // FormDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 554);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.labelPercent);
            this.Controls.Add(this.progressBarPercent);
            this.Controls.Add(this.groupBoxSelf);
            this.Controls.Add(this.groupBoxWinrar);
            this.Controls.Add(this.groupBoxSdk);
            this.Controls.Add(this.groupBoxFlash);
            this.Controls.Add(this.groupBoxDriver);
            this.Controls.Add(this.groupBoxHelp);
            this.Controls.Add(this.groupBoxAndroid);
            this.Controls.Add(this.groupBoxInternet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDownload";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Download";
            this.groupBoxInternet.ResumeLayout(false);
            this.groupBoxInternet.PerformLayout();
            this.groupBoxAndroid.ResumeLayout(false);
            this.groupBoxAndroid.PerformLayout();
            this.groupBoxHelp.ResumeLayout(false);
            this.groupBoxHelp.PerformLayout();
            this.groupBoxDriver.ResumeLayout(false);
            this.groupBoxDriver.PerformLayout();
            this.groupBoxFlash.ResumeLayout(false);
            this.groupBoxFlash.PerformLayout();
            this.groupBoxSdk.ResumeLayout(false);
            this.groupBoxSdk.PerformLayout();
            this.groupBoxWinrar.ResumeLayout(false);
            this.groupBoxWinrar.PerformLayout();
            this.groupBoxSelf.ResumeLayout(false);
            this.groupBoxSelf.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxInternet;
        private System.Windows.Forms.Label labelInternet;
        private System.Windows.Forms.GroupBox groupBoxAndroid;
        private System.Windows.Forms.Label labelAndroid;
        private System.Windows.Forms.Button buttonAndroid;
        private System.Windows.Forms.GroupBox groupBoxHelp;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Label labelHelp;
        private System.Windows.Forms.GroupBox groupBoxDriver;
        private System.Windows.Forms.Button buttonDriver;
        private System.Windows.Forms.Label labelDriver;
        private System.Windows.Forms.GroupBox groupBoxFlash;
        private System.Windows.Forms.Button buttonFlash;
        private System.Windows.Forms.Label labelFlash;
        private System.Windows.Forms.GroupBox groupBoxSdk;
        private System.Windows.Forms.Button buttonSdk;
        private System.Windows.Forms.Label labelSdk;
        private System.Windows.Forms.GroupBox groupBoxWinrar;
        private System.Windows.Forms.Button buttonWinrar;
        private System.Windows.Forms.Label labelWinrar;
        private System.Windows.Forms.GroupBox groupBoxSelf;
        private System.Windows.Forms.Button buttonSelf;
        private System.Windows.Forms.Label labelSelf;
        private System.Windows.Forms.TextBox textBoxSelf;
        private System.Windows.Forms.ProgressBar progressBarPercent;
        private System.Windows.Forms.Label labelPercent;
        private System.Windows.Forms.Button buttonOpen;
    }
}
