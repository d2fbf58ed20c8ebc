/*
 * Lets the user pick a drive, shows the chosen screen's settings as text, and on Save builds one
 * play package from those settings and writes it to that drive. The constructor loads the
 * controls, shows the settings, lists the drives and only then wires the event handlers. After
 * that, a checkbox toggle or a matching window message rebuilds the drive list, and a selection
 * change updates the drive label. SaveClick reads the selected drive and the `screen` field,
 * writes two copies of the package and reports each step on the progress bar and status strip.
 */
namespace simpleledecs
{
    using LEDEntity;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using LEDCardFunctions;
    using LEDTools;
    using LEDCommon;
    using LEDLib;
    using System.Collections.Generic;

    public class FormSavetoUdisk : Form , ILanguage
    {
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private GroupBox groupBox7;
        /// <summary>
        /// Items are SelfDefineDriveInfo wrappers whose `d` member holds the DriveInfo;
        /// GetDrivePath and ShowDriveInformation rely on that type when casting SelectedItem.
        /// </summary>
        private ComboBox comboBoxDrive;
        private CheckBox checkBoxHardDrive;
        private Label labelParameter;
        private Label labelDisplay;
        private Label labelPeriodPower;
        private Label labelPeriodBrightness;
        private Label labelVerify;
        private CheckBox checkBoxVerify;
        private DateTimePicker dateTimePicker1;
        private IContainer components;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabelSize;
        private ToolStripStatusLabel toolStripStatusLabelStatus;
        private Button buttonSave;
        private Label labelInfo;
        private ProgressBar progressBar1;
        /// <summary>
        /// Set once in the constructor before InitControls, because LoadScreenInfo and SaveClick
        /// read it; when null, the summaries stay at their designer text and Save only reports that
        /// no screen is available.
        /// </summary>
        private LEDScreen screen;
        private Label labelUdisk;

		/// <summary>
		/// Handlers are attached last, so the checkbox and picker values set in InitControls raise
		/// no events that would run LoadDriveInfo a second time.
		/// </summary>
		public FormSavetoUdisk(LEDScreen selScreen)
		{
			this.InitializeComponent();
			this.ApplyResource();
			this.screen = selScreen;
			this.InitControls();
			this.RegControls();
		}

		private void ApplyResource()
		{
			Logger.Log(string.Format("multilanguage:{0}", base.Name));
			MultiLanguage.HandleAllControls(this);
		}

		private void RegControls()
		{
			this.buttonSave.Click += new EventHandler(this.SaveClick);
			this.checkBoxHardDrive.CheckedChanged += new EventHandler(this.checkBoxHardDrive_CheckedChanged);
			this.comboBoxDrive.SelectedIndexChanged += new EventHandler(this.comboBoxDrive_SelectedIndexChanged);
			this.checkBoxVerify.CheckedChanged += new EventHandler(this.checkBoxVerify_CheckedChanged);
		}

		private void checkBoxHardDrive_CheckedChanged(object sender, EventArgs e)
		{
			this.LoadDriveInfo();
		}

		private void checkBoxVerify_CheckedChanged(object sender, EventArgs e)
		{
			this.dateTimePicker1.Enabled = this.checkBoxVerify.Checked;
		}

		private void comboBoxDrive_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.ShowDriveInformation();
		}

		/// <summary>
		/// The drive combo box stays usable while saving. Re-enabling fills the progress bar to its
		/// maximum on every path, including failures.
		/// </summary>
		private void EnableControls(bool enable)
		{
			this.checkBoxHardDrive.Enabled = enable;
			this.checkBoxVerify.Enabled = enable;
			this.buttonSave.Enabled = enable;
			if (enable)
			{
				this.progressBar1.Value = this.progressBar1.Maximum;
			}
			else
			{
				this.progressBar1.Value = 0;
			}
		}

		/// <summary>
		/// Returns the root name of the selected drive, such as "E:\" (or "/media/usb/" under
		/// Mono, which names a mount point without the closing separator), or null when nothing is
		/// selected.
		/// </summary>
		private string GetDrivePath()
		{
			string path = null;
			SelfDefineDriveInfo selectedItem = this.comboBoxDrive.SelectedItem as SelfDefineDriveInfo;
			if (selectedItem != null)
			{
				path = selectedItem.d.Name;
				if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					path += Path.DirectorySeparatorChar;
				}
			}
			return path;
		}

		/// <summary>
		/// With "E:\" selected this gives "E:\WLP\". With no selection it concatenates to just
		/// "WLP\", so SaveClick checks the drive path before calling this.
		/// </summary>
		private string GetWLPDir()
		{
			return (this.GetDrivePath() + "WLP" + Path.DirectorySeparatorChar);
		}

		private void InitControls()
		{
			PicturesIconsManagerHelper.LoadIconToForm(this);
			this.checkBoxHardDrive.Checked = false;
			this.checkBoxVerify.Checked = false;
			this.dateTimePicker1.Value = DateTime.Now;
			this.dateTimePicker1.Enabled = this.checkBoxVerify.Checked;
			// The drive list comes before the screen summary and the status text, but each step is
			// independent of the others.
			this.LoadDriveInfo();
			this.LoadScreenInfo();
			this.ShowMessage(Tools.GetMsgFunc("DataSize"), Tools.GetMsgFunc("ready"));
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new GroupBox();
			this.labelUdisk = new Label();
			this.checkBoxHardDrive = new CheckBox();
			this.comboBoxDrive = new ComboBox();
			this.groupBox2 = new GroupBox();
			this.labelParameter = new Label();
			this.groupBox3 = new GroupBox();
			this.labelDisplay = new Label();
			this.groupBox4 = new GroupBox();
			this.labelPeriodPower = new Label();
			this.groupBox5 = new GroupBox();
			this.labelPeriodBrightness = new Label();
			this.groupBox6 = new GroupBox();
			this.checkBoxVerify = new CheckBox();
			this.dateTimePicker1 = new DateTimePicker();
			this.labelVerify = new Label();
			this.groupBox7 = new GroupBox();
			this.progressBar1 = new ProgressBar();
			this.buttonSave = new Button();
			this.labelInfo = new Label();
			this.statusStrip1 = new StatusStrip();
			this.toolStripStatusLabelSize = new ToolStripStatusLabel();
			this.toolStripStatusLabelStatus = new ToolStripStatusLabel();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			base.SuspendLayout();
			this.groupBox1.Controls.Add(this.labelUdisk);
			this.groupBox1.Controls.Add(this.checkBoxHardDrive);
			this.groupBox1.Controls.Add(this.comboBoxDrive);
			this.groupBox1.Dock = DockStyle.Top;
			this.groupBox1.Location = new Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(0x288, 60);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Drives";
			this.labelUdisk.Dock = DockStyle.Right;
			this.labelUdisk.Location = new Point(0x148, 0x11);
			this.labelUdisk.Name = "labelUdisk";
			this.labelUdisk.Size = new Size(0x13d, 40);
			this.labelUdisk.TabIndex = 0x18;
			this.labelUdisk.Text = "FormatSize";
			this.checkBoxHardDrive.AutoSize = true;
			this.checkBoxHardDrive.Location = new Point(0xd4, 0x16);
			this.checkBoxHardDrive.Name = "checkBoxHardDrive";
			this.checkBoxHardDrive.Size = new Size(0x4e, 0x10);
			this.checkBoxHardDrive.TabIndex = 10;
			this.checkBoxHardDrive.Text = "HardDrive";
			this.checkBoxHardDrive.UseVisualStyleBackColor = true;
			this.comboBoxDrive.FormattingEnabled = true;
			this.comboBoxDrive.Location = new Point(12, 20);
			this.comboBoxDrive.Name = "comboBoxDrive";
			this.comboBoxDrive.Size = new Size(170, 20);
			this.comboBoxDrive.TabIndex = 9;
			this.groupBox2.Controls.Add(this.labelParameter);
			this.groupBox2.Dock = DockStyle.Top;
			this.groupBox2.Location = new Point(0, 60);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(0x288, 60);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Parameter";
			this.labelParameter.Dock = DockStyle.Fill;
			this.labelParameter.Location = new Point(3, 0x11);
			this.labelParameter.Name = "labelParameter";
			this.labelParameter.Size = new Size(0x282, 40);
			this.labelParameter.TabIndex = 0;
			this.labelParameter.Text = "Parameter";
			this.groupBox3.Controls.Add(this.labelDisplay);
			this.groupBox3.Dock = DockStyle.Top;
			this.groupBox3.Location = new Point(0, 120);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new Size(0x288, 60);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Display";
			this.labelDisplay.Dock = DockStyle.Fill;
			this.labelDisplay.Location = new Point(3, 0x11);
			this.labelDisplay.Name = "labelDisplay";
			this.labelDisplay.Size = new Size(0x282, 40);
			this.labelDisplay.TabIndex = 1;
			this.labelDisplay.Text = "Display";
			this.groupBox4.Controls.Add(this.labelPeriodPower);
			this.groupBox4.Dock = DockStyle.Top;
			this.groupBox4.Location = new Point(0, 180);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new Size(0x288, 60);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "PeriodPower";
			this.labelPeriodPower.Dock = DockStyle.Fill;
			this.labelPeriodPower.Location = new Point(3, 0x11);
			this.labelPeriodPower.Name = "labelPeriodPower";
			this.labelPeriodPower.Size = new Size(0x282, 40);
			this.labelPeriodPower.TabIndex = 1;
			this.labelPeriodPower.Text = "AdvancePeriodPower";
			this.groupBox5.Controls.Add(this.labelPeriodBrightness);
			this.groupBox5.Dock = DockStyle.Top;
			this.groupBox5.Location = new Point(0, 240);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new Size(0x288, 60);
			this.groupBox5.TabIndex = 4;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "PeriodBrightness";
			this.labelPeriodBrightness.Dock = DockStyle.Fill;
			this.labelPeriodBrightness.Location = new Point(3, 0x11);
			this.labelPeriodBrightness.Name = "labelPeriodBrightness";
			this.labelPeriodBrightness.Size = new Size(0x282, 40);
			this.labelPeriodBrightness.TabIndex = 1;
			this.labelPeriodBrightness.Text = "AdvancePeriodBrightness";
			this.groupBox6.Controls.Add(this.checkBoxVerify);
			this.groupBox6.Controls.Add(this.dateTimePicker1);
			this.groupBox6.Controls.Add(this.labelVerify);
			this.groupBox6.Dock = DockStyle.Top;
			this.groupBox6.Location = new Point(0, 300);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new Size(0x288, 60);
			this.groupBox6.TabIndex = 5;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "VerifyTime";
			this.checkBoxVerify.AutoSize = true;
			this.checkBoxVerify.ImeMode = ImeMode.NoControl;
			this.checkBoxVerify.Location = new Point(190, 0x20);
			this.checkBoxVerify.Name = "checkBoxVerify";
			this.checkBoxVerify.Size = new Size(0x60, 0x10);
			this.checkBoxVerify.TabIndex = 5;
			this.checkBoxVerify.Text = "ManualVerify";
			this.checkBoxVerify.UseVisualStyleBackColor = true;
			this.dateTimePicker1.CustomFormat = "yyyy-MM-dd HH:mm:ss";
			this.dateTimePicker1.Format = DateTimePickerFormat.Custom;
			this.dateTimePicker1.Location = new Point(0x1d, 0x1c);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.ShowUpDown = true;
			this.dateTimePicker1.Size = new Size(0x99, 0x15);
			this.dateTimePicker1.TabIndex = 4;
			this.labelVerify.Dock = DockStyle.Right;
			this.labelVerify.Location = new Point(0x138, 0x11);
			this.labelVerify.Name = "labelVerify";
			this.labelVerify.Size = new Size(0x14d, 40);
			this.labelVerify.TabIndex = 2;
			this.labelVerify.Text = "DatetimeForwardInstruct";
			this.groupBox7.Controls.Add(this.progressBar1);
			this.groupBox7.Controls.Add(this.buttonSave);
			this.groupBox7.Controls.Add(this.labelInfo);
			this.groupBox7.Dock = DockStyle.Top;
			this.groupBox7.Location = new Point(0, 360);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new Size(0x288, 0x5d);
			this.groupBox7.TabIndex = 6;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Save";
			this.progressBar1.Dock = DockStyle.Bottom;
			this.progressBar1.Location = new Point(3, 0x43);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new Size(0x282, 0x17);
			this.progressBar1.TabIndex = 0x19;
			this.buttonSave.Location = new Point(0x215, 13);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new Size(0x67, 0x30);
			this.buttonSave.TabIndex = 0x18;
			this.buttonSave.Text = "Save";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.labelInfo.Location = new Point(3, 0x15);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new Size(0x1a8, 0x2b);
			this.labelInfo.TabIndex = 0x17;
			this.labelInfo.Text = "SupportFat32orFat";
			this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabelSize, this.toolStripStatusLabelStatus });
			this.statusStrip1.Location = new Point(0, 0x1ce);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new Size(0x288, 0x16);
			this.statusStrip1.TabIndex = 7;
			this.statusStrip1.Text = "statusStrip1";
			this.toolStripStatusLabelSize.Name = "toolStripStatusLabelSize";
			this.toolStripStatusLabelSize.Size = new Size(0x1f, 0x11);
			this.toolStripStatusLabelSize.Text = "Size";
			this.toolStripStatusLabelStatus.Name = "toolStripStatusLabelStatus";
			this.toolStripStatusLabelStatus.Size = new Size(0x2b, 0x11);
			this.toolStripStatusLabelStatus.Text = "Status";
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(0x288, 0x1e4);
			base.Controls.Add(this.statusStrip1);
			base.Controls.Add(this.groupBox7);
			base.Controls.Add(this.groupBox6);
			base.Controls.Add(this.groupBox5);
			base.Controls.Add(this.groupBox4);
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.groupBox1);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FormSavetoUdisk";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "SavetoUdisk";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Rebuilds the list from scratch. Fixed drives come first when the checkbox is ticked,
		/// then removable ones, and drives that are not ready are skipped.
		/// </summary>
		private void LoadDriveInfo()
		{
			IEnumerable<DriveInfo> drives;
			this.comboBoxDrive.Items.Clear();
			this.comboBoxDrive.Text = null;
			if (this.checkBoxHardDrive.Checked)
			{
				drives = HardDrive.EnumDrives(DriveType.Fixed);
				foreach (DriveInfo drive in drives)
				{
					if (drive.IsReady)
					{
						this.comboBoxDrive.Items.Add(new SelfDefineDriveInfo(drive));
					}
				}
			}
			drives = HardDrive.EnumDrives(DriveType.Removable);
			foreach (DriveInfo drive in drives)
			{
				if (drive.IsReady)
				{
					this.comboBoxDrive.Items.Add(new SelfDefineDriveInfo(drive));
				}
			}
			// Selecting index 0 also raises SelectedIndexChanged once handlers are attached, so
			// the drive label may be refreshed more than once.
			if (0 != this.comboBoxDrive.Items.Count)
			{
				this.comboBoxDrive.SelectedIndex = 0;
				this.ShowDriveInformation();
			}
			// This runs even when the list is empty. ShowDriveInformation then sees index -1 and
			// resets the drive label to the "ready" text.
			this.comboBoxDrive_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Fills four labels with comma-terminated lists. Enum values are converted to strings and
		/// passed through GetMsgFunc, so their names act as lookup keys.
		/// </summary>
		private void LoadScreenInfo()
		{
			if (this.screen != null)
			{
				StringBuilder builder = new StringBuilder();
				builder.Remove(0, builder.Length);
				builder.Append(string.Format("{0}:{1},", Tools.GetMsgFunc("CardType"), this.screen.ScreenCardType));
				builder.Append(string.Format("{0}:{1},", Tools.GetMsgFunc("Address"), this.screen.ScreenBasicConfig.ScreenAddress));
				builder.Append(string.Format("{0}:{1},", Tools.GetMsgFunc("Width"), this.screen.ScreenBasicConfig.ScreenWidth));
				builder.Append(string.Format("{0}:{1},", Tools.GetMsgFunc("Height"), this.screen.ScreenBasicConfig.ScreenHeight));
				builder.Append(string.Format("{0}:{1},", Tools.GetMsgFunc("Color"), Tools.GetMsgFunc(this.screen.ScreenBasicConfig.ScreenColor.ToString())));
				builder.Append(string.Format("{0}:{1},", Tools.GetMsgFunc("Gray"), this.screen.ScreenBasicConfig.ScreenGray));
				this.labelParameter.Text = builder.ToString();
				builder.Remove(0, builder.Length);
				builder.Append(string.Format("{0}S,", this.screen.ScreenGeneralModule.module_dc.st.ScanNumber));
				builder.Append(string.Format("{0},", Tools.GetMsgFunc(this.screen.ScreenGeneralModule.module_dc.st.Infomation)));
				builder.Append(string.Format("{0},", Tools.GetMsgFunc(this.screen.ScreenGeneralModule.module_dc.datapolar.ToString())));
				builder.Append(string.Format("{0},", Tools.GetMsgFunc(this.screen.ScreenGeneralModule.module_dc.oepolar.ToString())));
				builder.Append(string.Format("{0},", Tools.GetMsgFunc(this.screen.ScreenGeneralModule.module_dc.colorsequence.ToString())));
				builder.Append(string.Format("{0},", Tools.GetMsgFunc(this.screen.ScreenGeneralModule.module_dc.decode.ToString())));
				builder.Append(string.Format("{0},", Tools.GetMsgFunc(this.screen.ScreenGeneralModule.module_dc.shift.ToString())));
				builder.Append(string.Format("{0},", Tools.GetMsgFunc(this.screen.ScreenGeneralModule.module_dc.transport.ToString())));
				builder.Append(string.Format("{0}:{1},", Tools.GetMsgFunc("Frequency"), this.screen.ScreenGeneralModule.module_dc.frequency));
				builder.Append(string.Format("{0}:{1},", Tools.GetMsgFunc("XyTime"), this.screen.ScreenGeneralModule.module_dc.xytime));
				this.labelDisplay.Text = builder.ToString();
				builder.Remove(0, builder.Length);
				// A Show_Control above zero lists all four open/close stages and colors the label
				// red. Otherwise a single "not working" message is shown in the inherited color.
				if (this.screen.ScreenPeriodOnOff.Show_Control > 0)
				{
					builder.Append(string.Format("{0}:{1}->{2},", Tools.GetMsgFunc("Stage1"), this.screen.ScreenPeriodOnOff.No1_open.TimeOfDay, this.screen.ScreenPeriodOnOff.No1_close.TimeOfDay));
					builder.Append(string.Format("{0}:{1}->{2},", Tools.GetMsgFunc("Stage2"), this.screen.ScreenPeriodOnOff.No2_open.TimeOfDay, this.screen.ScreenPeriodOnOff.No2_close.TimeOfDay));
					builder.Append(string.Format("{0}:{1}->{2},", Tools.GetMsgFunc("Stage3"), this.screen.ScreenPeriodOnOff.No3_open.TimeOfDay, this.screen.ScreenPeriodOnOff.No3_close.TimeOfDay));
					builder.Append(string.Format("{0}:{1}->{2},", Tools.GetMsgFunc("Stage4"), this.screen.ScreenPeriodOnOff.No4_open.TimeOfDay, this.screen.ScreenPeriodOnOff.No4_close.TimeOfDay));
					this.labelPeriodPower.ForeColor = Color.Red;
				}
				else
				{
					builder.Append(string.Format("{0}", Tools.GetMsgFunc("FunctionNotWork")));
					this.labelPeriodPower.ForeColor = Color.Empty;
				}
				this.labelPeriodPower.Text = builder.ToString();
				builder.Remove(0, builder.Length);
				// Works like the power section: a Bright_Control above zero lists four
				// time-to-grade stages.
				if (this.screen.ScreenPeriodBrightness.Bright_Control > 0)
				{
					builder.Append(string.Format("{0}:{1}->{2},", Tools.GetMsgFunc("Stage1"), this.screen.ScreenPeriodBrightness.No1_time.TimeOfDay, this.screen.ScreenPeriodBrightness.No1_grade));
					builder.Append(string.Format("{0}:{1}->{2},", Tools.GetMsgFunc("Stage2"), this.screen.ScreenPeriodBrightness.No2_time.TimeOfDay, this.screen.ScreenPeriodBrightness.No2_grade));
					builder.Append(string.Format("{0}:{1}->{2},", Tools.GetMsgFunc("Stage3"), this.screen.ScreenPeriodBrightness.No3_time.TimeOfDay, this.screen.ScreenPeriodBrightness.No3_grade));
					builder.Append(string.Format("{0}:{1}->{2},", Tools.GetMsgFunc("Stage4"), this.screen.ScreenPeriodBrightness.No4_time.TimeOfDay, this.screen.ScreenPeriodBrightness.No4_grade));
					this.labelPeriodBrightness.ForeColor = Color.Red;
				}
				else
				{
					builder.Append(string.Format("{0}", Tools.GetMsgFunc("FunctionNotWork")));
					this.labelPeriodBrightness.ForeColor = Color.Empty;
				}
				this.labelPeriodBrightness.Text = builder.ToString();
			}
		}

        /// <summary>
        /// For the listed message and parameter codes the drive list is rebuilt. Errors are shown
        /// in a message box, and base.WndProc still runs afterwards for every message.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == 0x219)
                {
                    switch (((int)m.WParam))
                    {
                        case 0x219:
                            break;
                        case 0x8000:
                        case 0x8004:
                            this.LoadDriveInfo();
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
            base.WndProc(ref m);
        }

		/// <summary>
		/// Moves the progress bar through 0–6 as each step completes. Any step that fails leaves it
		/// at the last value, until EnableControls(true) fills it.
		/// </summary>
		private void SaveClick(object sender, EventArgs e)
		{
			this.progressBar1.Maximum = 6;
			this.progressBar1.Value = 0;
			this.EnableControls(false);
			if (this.screen != null)
			{
				this.progressBar1.Value = 1;
				if (this.comboBoxDrive.SelectedIndex < 0)
				{
					this.ShowMessage(null, string.Format(Tools.GetMsgFunc("NoAvaliableDrive")));
					MessageBox.Show(string.Format(Tools.GetMsgFunc("NoAvaliableDrive")));
				}
				else
				{
					try
					{
						byte[] uPlayData = null;
						// Without manual verification, the time sent is the moment Save is
						// clicked, not the moment the dialog opened.
						DateTime verify = this.checkBoxVerify.Checked ? this.dateTimePicker1.Value : DateTime.Now;
						string drivePath = this.GetDrivePath();
						this.progressBar1.Value = 2;
						if (string.IsNullOrEmpty(drivePath))
						{
							this.ShowMessage(null, string.Format(Tools.GetMsgFunc("ErrorDrive")));
							MessageBox.Show(string.Format(Tools.GetMsgFunc("ErrorDrive")));
						}
						else
						{
							this.progressBar1.Value = 3;
							string wlpDir = this.GetWLPDir();
							if (!Directory.Exists(wlpDir))
							{
								Directory.CreateDirectory(wlpDir);
							}
							this.progressBar1.Value = 4;
							// All sections are built from the current screen object: time,
							// configuration, display, period power, period brightness and the
							// generated program data. The screen address is passed as well.
							uPlayData = CommonCardFunctions.GetUPlayData(this.screen.ScreenBasicConfig.ScreenAddress, CmdHelper.GetAdjustTimeData(verify), CmdHelper.GetConfigurationData(this.screen.ScreenBasicConfig), CmdHelper.GetDisplayData(this.screen.ScreenGeneralModule.module_dc), CmdHelper.GetPeriodPowerData(this.screen.ScreenPeriodOnOff), CmdHelper.GetPeriodBrightnessData(this.screen.ScreenPeriodBrightness), this.screen.GenerateData());
							this.progressBar1.Value = 5;
							// Writes the same bytes twice: into the WLP folder under
							// UPlayFileName, then at the drive root under UPlayFileRoot. A failure
							// on the second write still leaves the first file in place.
							FileStreamHelper.WriteThrough(wlpDir + CommonCardFunctions.UPlayFileName, FileMode.Create, uPlayData, 0, uPlayData.Length);
							this.progressBar1.Value = 6;
							FileStreamHelper.WriteThrough(drivePath + CommonCardFunctions.UPlayFileRoot, FileMode.Create, uPlayData, 0, uPlayData.Length);
							this.ShowMessage(BITools.GetSpaceSize(uPlayData.Length), Tools.GetMsgFunc("Success"));
							MessageBox.Show(Tools.GetMsgFunc("UDiskSaveTip"));
						}
					}
					catch (Exception exception)
					{
						this.ShowMessage("0", string.Format("Exception:{0},{1}", exception.Message, Tools.GetMsgFunc("Fail")));
					}
				}
			}
			else
			{
				this.ShowMessage("0", Tools.GetMsgFunc("NoScreenAvailable"));
			}
			this.EnableControls(true);
		}

		/// <summary>
		/// Sizes use integer division by 1,048,576 bytes. For example, a total of 8,004,304,896
		/// bytes gives 7633, shown as "FAT32,7633MB" when the format is FAT32.
		/// </summary>
		private void ShowDriveInformation()
		{
			if (this.comboBoxDrive.SelectedIndex < 0)
			{
				this.labelUdisk.Text = Tools.GetMsgFunc("ready");
			}
			else
			{
				SelfDefineDriveInfo selectedItem = this.comboBoxDrive.SelectedItem as SelfDefineDriveInfo;
				this.labelUdisk.Text = string.Format("{0},{1}MB", selectedItem.d.DriveFormat, selectedItem.d.TotalSize / 0x100000);
			}
		}

		/// <summary>
		/// A null argument leaves that status label unchanged. When called off the UI thread, each
		/// update goes through Invoke so it runs on the thread that owns the form.
		/// </summary>
		private void ShowMessage(object size, object status)
		{
			if (size != null)
			{
				if (this.InvokeRequired)
				{
					this.Invoke(new LEDCommon.Action(() => this.toolStripStatusLabelSize.Text = size.ToString()));
				}
				else
				{
					this.toolStripStatusLabelSize.Text = size.ToString();
				}
			}
			if (status != null)
			{
				if (this.InvokeRequired)
				{
					this.Invoke(new LEDCommon.Action(() => this.toolStripStatusLabelStatus.Text = status.ToString()));
				}
				else
				{
					this.toolStripStatusLabelStatus.Text = status.ToString();
				}
			}
		}

		/// <summary>
		/// Disposes the designer container when there is one, then the form itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		public void ChangeLanguage()
		{
		}
	}
}
