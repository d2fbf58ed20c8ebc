namespace simpleledecs
{
    partial class FormAdvanceInstruct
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

        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.buttonKnow = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBox1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(548, 346);
            this.textBox1.TabIndex = 0;
            // 
            // buttonKnow
            // 
            this.buttonKnow.Location = new System.Drawing.Point(133, 365);
            this.buttonKnow.Name = "buttonKnow";
            this.buttonKnow.Size = new System.Drawing.Size(259, 33);
            this.buttonKnow.TabIndex = 37;
            this.buttonKnow.Text = "Return";
            this.buttonKnow.UseVisualStyleBackColor = true;
            // 
            // FormAdvanceInstruct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 410);
            this.Controls.Add(this.buttonKnow);
            this.Controls.Add(this.textBox1);
            this.Name = "AdvanceInstruct";
            this.Text = "AdvanceInstruct";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button buttonKnow;
    }
}
