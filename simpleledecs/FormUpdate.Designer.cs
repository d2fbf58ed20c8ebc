namespace simpleledecs
{
    partial class FormUpdate
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxVeriosn = new System.Windows.Forms.GroupBox();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelState = new System.Windows.Forms.Label();
            this.labelCurrentState = new System.Windows.Forms.Label();
            this.labelPublishTime = new System.Windows.Forms.Label();
            this.labelCurrentPublishTime = new System.Windows.Forms.Label();
            this.labelSoftname = new System.Windows.Forms.Label();
            this.labelCurrentSoftname = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCurrentVersion = new System.Windows.Forms.Label();
            this.buttonCheck = new System.Windows.Forms.Button();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.labelPercent = new System.Windows.Forms.Label();
            this.progressBarPercent = new System.Windows.Forms.ProgressBar();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.groupBoxVeriosn.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxVeriosn
            // 
            this.groupBoxVeriosn.Controls.Add(this.textBoxDescription);
            this.groupBoxVeriosn.Controls.Add(this.labelDescription);
            this.groupBoxVeriosn.Controls.Add(this.labelState);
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
            this.groupBoxVeriosn.Size = new System.Drawing.Size(492, 376);
            this.groupBoxVeriosn.TabIndex = 1;
            this.groupBoxVeriosn.TabStop = false;
            this.groupBoxVeriosn.Text = "Version";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxDescription.Location = new System.Drawing.Point(3, 159);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDescription.Size = new System.Drawing.Size(486, 214);
            this.textBoxDescription.TabIndex = 9;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(12, 144);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(71, 12);
            this.labelDescription.TabIndex = 8;
            this.labelDescription.Text = "Description";
            // 
            // labelState
            // 
            this.labelState.AutoSize = true;
            this.labelState.Location = new System.Drawing.Point(142, 112);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(83, 12);
            this.labelState.TabIndex = 7;
            this.labelState.Text = "LatestVersion";
            // 
            // labelCurrentState
            // 
            this.labelCurrentState.AutoSize = true;
            this.labelCurrentState.Location = new System.Drawing.Point(12, 112);
            this.labelCurrentState.Name = "labelCurrentState";
            this.labelCurrentState.Size = new System.Drawing.Size(77, 12);
            this.labelCurrentState.TabIndex = 6;
            this.labelCurrentState.Text = "CurrentState";
            // 
            // labelPublishTime
            // 
            this.labelPublishTime.AutoSize = true;
            this.labelPublishTime.Location = new System.Drawing.Point(142, 82);
            this.labelPublishTime.Name = "labelPublishTime";
            this.labelPublishTime.Size = new System.Drawing.Size(65, 12);
            this.labelPublishTime.TabIndex = 5;
            this.labelPublishTime.Text = "2017/05/01";
            // 
            // labelCurrentPublishTime
            // 
            this.labelCurrentPublishTime.AutoSize = true;
            this.labelCurrentPublishTime.Location = new System.Drawing.Point(12, 82);
            this.labelCurrentPublishTime.Name = "labelCurrentPublishTime";
            this.labelCurrentPublishTime.Size = new System.Drawing.Size(71, 12);
            this.labelCurrentPublishTime.TabIndex = 4;
            this.labelCurrentPublishTime.Text = "PublishTime";
            // 
            // labelSoftname
            // 
            this.labelSoftname.AutoSize = true;
            this.labelSoftname.Location = new System.Drawing.Point(142, 30);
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
            this.labelVersion.Location = new System.Drawing.Point(142, 54);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(29, 12);
            this.labelVersion.TabIndex = 1;
            this.labelVersion.Text = "V6.2";
            // 
            // labelCurrentVersion
            // 
            this.labelCurrentVersion.AutoSize = true;
            this.labelCurrentVersion.Location = new System.Drawing.Point(12, 54);
            this.labelCurrentVersion.Name = "labelCurrentVersion";
            this.labelCurrentVersion.Size = new System.Drawing.Size(89, 12);
            this.labelCurrentVersion.TabIndex = 0;
            this.labelCurrentVersion.Text = "CurrentVersion";
            // 
            // buttonCheck
            // 
            this.buttonCheck.Location = new System.Drawing.Point(178, 382);
            this.buttonCheck.Name = "buttonCheck";
            this.buttonCheck.Size = new System.Drawing.Size(125, 34);
            this.buttonCheck.TabIndex = 2;
            this.buttonCheck.Text = "Check";
            this.buttonCheck.UseVisualStyleBackColor = true;
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Location = new System.Drawing.Point(353, 382);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(125, 34);
            this.buttonUpdate.TabIndex = 3;
            this.buttonUpdate.Text = "UpdateDownload";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            // 
            // labelPercent
            // 
            this.labelPercent.AutoSize = true;
            this.labelPercent.Location = new System.Drawing.Point(12, 433);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(35, 12);
            this.labelPercent.TabIndex = 11;
            this.labelPercent.Text = "Ready";
            // 
            // progressBarPercent
            // 
            this.progressBarPercent.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarPercent.Location = new System.Drawing.Point(0, 458);
            this.progressBarPercent.Name = "progressBarPercent";
            this.progressBarPercent.Size = new System.Drawing.Size(492, 23);
            this.progressBarPercent.TabIndex = 10;
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new System.Drawing.Point(3, 382);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(125, 34);
            this.buttonOpen.TabIndex = 10;
            this.buttonOpen.Text = "OpenDownload";
            this.buttonOpen.UseVisualStyleBackColor = true;
            // 
            // FormUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 481);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.labelPercent);
            this.Controls.Add(this.progressBarPercent);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.buttonCheck);
            this.Controls.Add(this.groupBoxVeriosn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update";
            this.groupBoxVeriosn.ResumeLayout(false);
            this.groupBoxVeriosn.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxVeriosn;
        private System.Windows.Forms.Label labelCurrentVersion;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelSoftname;
        private System.Windows.Forms.Label labelCurrentSoftname;
        private System.Windows.Forms.Label labelPublishTime;
        private System.Windows.Forms.Label labelCurrentPublishTime;
        private System.Windows.Forms.Label labelState;
        private System.Windows.Forms.Label labelCurrentState;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Button buttonCheck;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Label labelPercent;
        private System.Windows.Forms.ProgressBar progressBarPercent;
        private System.Windows.Forms.Button buttonOpen;        
    }
}
