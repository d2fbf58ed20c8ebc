namespace simpleledecs
{
    partial class FormIPSetting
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxIP4 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.textBoxIP3 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxIP2 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.textBoxIP1 = new System.Windows.Forms.TextBox();
            this.textBoxMask4 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxMask3 = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxMask2 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBoxMask1 = new System.Windows.Forms.TextBox();
            this.textBoxGate4 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxGate3 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxGate2 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxGate1 = new System.Windows.Forms.TextBox();
            this.textBoxMAC6 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxMAC5 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxMAC4 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxMAC3 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxMAC2 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.textBoxMAC1 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label28 = new System.Windows.Forms.Label();
            this.textBoxNetID = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.numericUpDownHeartBeat = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.textBoxServer4 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.textBoxServer3 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.textBoxServer2 = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.textBoxServer1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownServerPort = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelInstruct = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelCheck = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeartBeat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownServerPort)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(66, 459);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(89, 33);
            this.button9.TabIndex = 44;
            this.button9.Text = "Read";
            this.button9.UseVisualStyleBackColor = true;
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(355, 459);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(89, 33);
            this.button10.TabIndex = 43;
            this.button10.Text = "Config";
            this.button10.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxIP4);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.textBoxIP3);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.textBoxIP2);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.textBoxIP1);
            this.groupBox1.Controls.Add(this.textBoxMask4);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.textBoxMask3);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.textBoxMask2);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.textBoxMask1);
            this.groupBox1.Controls.Add(this.textBoxGate4);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.textBoxGate3);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.textBoxGate2);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.textBoxGate1);
            this.groupBox1.Controls.Add(this.textBoxMAC6);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.textBoxMAC5);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.textBoxMAC4);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.textBoxMAC3);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.textBoxMAC2);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.textBoxMAC1);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numericUpDownPort);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(511, 184);
            this.groupBox1.TabIndex = 46;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IP";
            // 
            // textBoxIP4
            // 
            this.textBoxIP4.Location = new System.Drawing.Point(301, 20);
            this.textBoxIP4.Name = "textBoxIP4";
            this.textBoxIP4.Size = new System.Drawing.Size(35, 21);
            this.textBoxIP4.TabIndex = 88;
            this.textBoxIP4.Text = "3";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(285, 25);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(11, 12);
            this.label20.TabIndex = 87;
            this.label20.Text = ":";
            // 
            // textBoxIP3
            // 
            this.textBoxIP3.Location = new System.Drawing.Point(245, 20);
            this.textBoxIP3.Name = "textBoxIP3";
            this.textBoxIP3.Size = new System.Drawing.Size(35, 21);
            this.textBoxIP3.TabIndex = 86;
            this.textBoxIP3.Text = "0";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(229, 25);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(11, 12);
            this.label21.TabIndex = 85;
            this.label21.Text = ":";
            // 
            // textBoxIP2
            // 
            this.textBoxIP2.Location = new System.Drawing.Point(189, 20);
            this.textBoxIP2.Name = "textBoxIP2";
            this.textBoxIP2.Size = new System.Drawing.Size(35, 21);
            this.textBoxIP2.TabIndex = 84;
            this.textBoxIP2.Text = "168";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(173, 25);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(11, 12);
            this.label22.TabIndex = 83;
            this.label22.Text = ":";
            // 
            // textBoxIP1
            // 
            this.textBoxIP1.Location = new System.Drawing.Point(133, 20);
            this.textBoxIP1.Name = "textBoxIP1";
            this.textBoxIP1.Size = new System.Drawing.Size(35, 21);
            this.textBoxIP1.TabIndex = 82;
            this.textBoxIP1.Text = "192";
            // 
            // textBoxMask4
            // 
            this.textBoxMask4.Location = new System.Drawing.Point(301, 47);
            this.textBoxMask4.Name = "textBoxMask4";
            this.textBoxMask4.Size = new System.Drawing.Size(35, 21);
            this.textBoxMask4.TabIndex = 81;
            this.textBoxMask4.Text = "00";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(287, 52);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(11, 12);
            this.label17.TabIndex = 80;
            this.label17.Text = ":";
            // 
            // textBoxMask3
            // 
            this.textBoxMask3.Location = new System.Drawing.Point(245, 47);
            this.textBoxMask3.Name = "textBoxMask3";
            this.textBoxMask3.Size = new System.Drawing.Size(35, 21);
            this.textBoxMask3.TabIndex = 79;
            this.textBoxMask3.Text = "255";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(230, 52);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(11, 12);
            this.label18.TabIndex = 78;
            this.label18.Text = ":";
            // 
            // textBoxMask2
            // 
            this.textBoxMask2.Location = new System.Drawing.Point(189, 47);
            this.textBoxMask2.Name = "textBoxMask2";
            this.textBoxMask2.Size = new System.Drawing.Size(35, 21);
            this.textBoxMask2.TabIndex = 77;
            this.textBoxMask2.Text = "255";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(173, 52);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(11, 12);
            this.label19.TabIndex = 76;
            this.label19.Text = ":";
            // 
            // textBoxMask1
            // 
            this.textBoxMask1.Location = new System.Drawing.Point(133, 47);
            this.textBoxMask1.Name = "textBoxMask1";
            this.textBoxMask1.Size = new System.Drawing.Size(35, 21);
            this.textBoxMask1.TabIndex = 75;
            this.textBoxMask1.Text = "255";
            // 
            // textBoxGate4
            // 
            this.textBoxGate4.Location = new System.Drawing.Point(301, 74);
            this.textBoxGate4.Name = "textBoxGate4";
            this.textBoxGate4.Size = new System.Drawing.Size(35, 21);
            this.textBoxGate4.TabIndex = 74;
            this.textBoxGate4.Text = "1";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(287, 79);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(11, 12);
            this.label14.TabIndex = 73;
            this.label14.Text = ":";
            // 
            // textBoxGate3
            // 
            this.textBoxGate3.Location = new System.Drawing.Point(245, 74);
            this.textBoxGate3.Name = "textBoxGate3";
            this.textBoxGate3.Size = new System.Drawing.Size(35, 21);
            this.textBoxGate3.TabIndex = 72;
            this.textBoxGate3.Text = "0";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(230, 79);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(11, 12);
            this.label15.TabIndex = 71;
            this.label15.Text = ":";
            // 
            // textBoxGate2
            // 
            this.textBoxGate2.Location = new System.Drawing.Point(189, 74);
            this.textBoxGate2.Name = "textBoxGate2";
            this.textBoxGate2.Size = new System.Drawing.Size(35, 21);
            this.textBoxGate2.TabIndex = 70;
            this.textBoxGate2.Text = "168";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(173, 79);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(11, 12);
            this.label16.TabIndex = 69;
            this.label16.Text = ":";
            // 
            // textBoxGate1
            // 
            this.textBoxGate1.Location = new System.Drawing.Point(133, 74);
            this.textBoxGate1.Name = "textBoxGate1";
            this.textBoxGate1.Size = new System.Drawing.Size(35, 21);
            this.textBoxGate1.TabIndex = 68;
            this.textBoxGate1.Text = "192";
            // 
            // textBoxMAC6
            // 
            this.textBoxMAC6.Location = new System.Drawing.Point(313, 126);
            this.textBoxMAC6.Name = "textBoxMAC6";
            this.textBoxMAC6.Size = new System.Drawing.Size(22, 21);
            this.textBoxMAC6.TabIndex = 67;
            this.textBoxMAC6.Text = "01";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(299, 130);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(11, 12);
            this.label13.TabIndex = 66;
            this.label13.Text = ":";
            // 
            // textBoxMAC5
            // 
            this.textBoxMAC5.Location = new System.Drawing.Point(277, 126);
            this.textBoxMAC5.Name = "textBoxMAC5";
            this.textBoxMAC5.Size = new System.Drawing.Size(22, 21);
            this.textBoxMAC5.TabIndex = 65;
            this.textBoxMAC5.Text = "00";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(264, 130);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(11, 12);
            this.label12.TabIndex = 64;
            this.label12.Text = ":";
            // 
            // textBoxMAC4
            // 
            this.textBoxMAC4.Location = new System.Drawing.Point(241, 126);
            this.textBoxMAC4.Name = "textBoxMAC4";
            this.textBoxMAC4.Size = new System.Drawing.Size(22, 21);
            this.textBoxMAC4.TabIndex = 63;
            this.textBoxMAC4.Text = "2E";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(229, 130);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(11, 12);
            this.label11.TabIndex = 62;
            this.label11.Text = ":";
            // 
            // textBoxMAC3
            // 
            this.textBoxMAC3.Location = new System.Drawing.Point(205, 126);
            this.textBoxMAC3.Name = "textBoxMAC3";
            this.textBoxMAC3.Size = new System.Drawing.Size(22, 21);
            this.textBoxMAC3.TabIndex = 61;
            this.textBoxMAC3.Text = "1E";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(194, 130);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(11, 12);
            this.label10.TabIndex = 60;
            this.label10.Text = ":";
            // 
            // textBoxMAC2
            // 
            this.textBoxMAC2.Location = new System.Drawing.Point(169, 126);
            this.textBoxMAC2.Name = "textBoxMAC2";
            this.textBoxMAC2.Size = new System.Drawing.Size(22, 21);
            this.textBoxMAC2.TabIndex = 59;
            this.textBoxMAC2.Text = "0E";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(159, 130);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(11, 12);
            this.label9.TabIndex = 58;
            this.label9.Text = ":";
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(341, 131);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(60, 16);
            this.checkBox2.TabIndex = 57;
            this.checkBox2.Text = "Manual";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // textBoxMAC1
            // 
            this.textBoxMAC1.Location = new System.Drawing.Point(133, 126);
            this.textBoxMAC1.Name = "textBoxMAC1";
            this.textBoxMAC1.Size = new System.Drawing.Size(22, 21);
            this.textBoxMAC1.TabIndex = 56;
            this.textBoxMAC1.Text = "00";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(18, 125);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 24);
            this.label7.TabIndex = 55;
            this.label7.Text = "MAC";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(18, 71);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 24);
            this.label5.TabIndex = 53;
            this.label5.Text = "GateWay";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(18, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 24);
            this.label1.TabIndex = 51;
            this.label1.Text = "NetMask";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(18, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 24);
            this.label2.TabIndex = 49;
            this.label2.Text = "IP";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Location = new System.Drawing.Point(133, 99);
            this.numericUpDownPort.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(202, 21);
            this.numericUpDownPort.TabIndex = 48;
            this.numericUpDownPort.Value = new decimal(new int[] {
            4612,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(18, 98);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 24);
            this.label3.TabIndex = 47;
            this.label3.Text = "Port";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label28);
            this.groupBox2.Controls.Add(this.textBoxNetID);
            this.groupBox2.Controls.Add(this.label27);
            this.groupBox2.Controls.Add(this.numericUpDownHeartBeat);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.textBoxServer4);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.textBoxServer3);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.textBoxServer2);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.textBoxServer1);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.textBox6);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.checkBox1);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.numericUpDownServerPort);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 184);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(511, 269);
            this.groupBox2.TabIndex = 47;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Server";
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(344, 144);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(100, 24);
            this.label28.TabIndex = 100;
            this.label28.Text = "16Chars";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxNetID
            // 
            this.textBoxNetID.Location = new System.Drawing.Point(133, 144);
            this.textBoxNetID.Name = "textBoxNetID";
            this.textBoxNetID.Size = new System.Drawing.Size(202, 21);
            this.textBoxNetID.TabIndex = 99;
            this.textBoxNetID.Text = "WLPNET_0000_0001";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(18, 141);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(100, 24);
            this.label27.TabIndex = 98;
            this.label27.Text = "NetID";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDownHeartBeat
            // 
            this.numericUpDownHeartBeat.Location = new System.Drawing.Point(133, 113);
            this.numericUpDownHeartBeat.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDownHeartBeat.Name = "numericUpDownHeartBeat";
            this.numericUpDownHeartBeat.Size = new System.Drawing.Size(202, 21);
            this.numericUpDownHeartBeat.TabIndex = 97;
            this.numericUpDownHeartBeat.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(18, 110);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(100, 24);
            this.label26.TabIndex = 96;
            this.label26.Text = "HeartBeat";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxServer4
            // 
            this.textBoxServer4.Location = new System.Drawing.Point(301, 51);
            this.textBoxServer4.Name = "textBoxServer4";
            this.textBoxServer4.Size = new System.Drawing.Size(35, 21);
            this.textBoxServer4.TabIndex = 95;
            this.textBoxServer4.Text = "68";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(285, 56);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(11, 12);
            this.label23.TabIndex = 94;
            this.label23.Text = ":";
            // 
            // textBoxServer3
            // 
            this.textBoxServer3.Location = new System.Drawing.Point(245, 51);
            this.textBoxServer3.Name = "textBoxServer3";
            this.textBoxServer3.Size = new System.Drawing.Size(35, 21);
            this.textBoxServer3.TabIndex = 93;
            this.textBoxServer3.Text = "0";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(229, 56);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(11, 12);
            this.label24.TabIndex = 92;
            this.label24.Text = ":";
            // 
            // textBoxServer2
            // 
            this.textBoxServer2.Location = new System.Drawing.Point(189, 51);
            this.textBoxServer2.Name = "textBoxServer2";
            this.textBoxServer2.Size = new System.Drawing.Size(35, 21);
            this.textBoxServer2.TabIndex = 91;
            this.textBoxServer2.Text = "168";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(173, 56);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(11, 12);
            this.label25.TabIndex = 90;
            this.label25.Text = ":";
            // 
            // textBoxServer1
            // 
            this.textBoxServer1.Location = new System.Drawing.Point(133, 51);
            this.textBoxServer1.Name = "textBoxServer1";
            this.textBoxServer1.Size = new System.Drawing.Size(35, 21);
            this.textBoxServer1.TabIndex = 89;
            this.textBoxServer1.Text = "192";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(341, 78);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(115, 25);
            this.button1.TabIndex = 53;
            this.button1.Text = "Check";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // textBox6
            // 
            this.textBox6.Location = new System.Drawing.Point(133, 198);
            this.textBox6.Multiline = true;
            this.textBox6.Name = "textBox6";
            this.textBox6.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox6.Size = new System.Drawing.Size(366, 61);
            this.textBox6.TabIndex = 52;
            this.textBox6.Text = "IPSettingInstruct";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(18, 195);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 24);
            this.label8.TabIndex = 51;
            this.label8.Text = "Instruct";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(133, 20);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(120, 16);
            this.checkBox1.TabIndex = 50;
            this.checkBox1.Text = "EnableServerMode";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(18, 51);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 24);
            this.label6.TabIndex = 48;
            this.label6.Text = "ServerIP";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDownServerPort
            // 
            this.numericUpDownServerPort.Location = new System.Drawing.Point(133, 82);
            this.numericUpDownServerPort.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDownServerPort.Name = "numericUpDownServerPort";
            this.numericUpDownServerPort.Size = new System.Drawing.Size(202, 21);
            this.numericUpDownServerPort.TabIndex = 47;
            this.numericUpDownServerPort.Value = new decimal(new int[] {
            6666,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(18, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 24);
            this.label4.TabIndex = 46;
            this.label4.Text = "ServerPort";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelInstruct,
            this.toolStripStatusLabelCheck,
            this.toolStripStatusLabelInfo});
            this.statusStrip1.Location = new System.Drawing.Point(0, 500);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(511, 22);
            this.statusStrip1.TabIndex = 48;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelInstruct
            // 
            this.toolStripStatusLabelInstruct.Name = "toolStripStatusLabelInstruct";
            this.toolStripStatusLabelInstruct.Size = new System.Drawing.Size(78, 17);
            this.toolStripStatusLabelInstruct.Text = "0123456789";
            // 
            // toolStripStatusLabelCheck
            // 
            this.toolStripStatusLabelCheck.Name = "toolStripStatusLabelCheck";
            this.toolStripStatusLabelCheck.Size = new System.Drawing.Size(26, 17);
            this.toolStripStatusLabelCheck.Text = "OK";
            // 
            // toolStripStatusLabelInfo
            // 
            this.toolStripStatusLabelInfo.Name = "toolStripStatusLabelInfo";
            this.toolStripStatusLabelInfo.Size = new System.Drawing.Size(126, 17);
            this.toolStripStatusLabelInfo.Text = "ProtocolNotSupport";
            // 
            // FormIPSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(511, 522);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.button10);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIPSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IPSetting";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeartBeat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownServerPort)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.TextBox textBoxMAC1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownPort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownServerPort;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.TextBox textBoxMAC6;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBoxMAC5;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBoxMAC4;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxMAC3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxMAC2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxGate4;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBoxGate3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBoxGate2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBoxGate1;
        private System.Windows.Forms.TextBox textBoxIP4;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox textBoxIP3;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textBoxIP2;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox textBoxIP1;
        private System.Windows.Forms.TextBox textBoxMask4;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBoxMask3;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textBoxMask2;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textBoxMask1;
        private System.Windows.Forms.TextBox textBoxServer4;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox textBoxServer3;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBoxServer2;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox textBoxServer1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelInstruct;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelCheck;
        private System.Windows.Forms.NumericUpDown numericUpDownHeartBeat;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox textBoxNetID;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelInfo;
    }
}
