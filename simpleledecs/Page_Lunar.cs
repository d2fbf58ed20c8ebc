/*
 * Edits one lunar-calendar zone. ReceiveObj binds a Zone_Lunar and copies its settings into the
 * controls, and each control's handler writes its change back to the zone and asks the zone to
 * re-layout or redraw. Position and size fields go through MainTools against the owning
 * LEDProgram. Border controls go through BorderEventHelper as one BorderControls bundle, and the
 * display, line and alignment choices are copied over by RetrieveUIParam. All handlers share the
 * lunar field and check eventSwitchex, which is turned off while the page fills its own controls
 * so that filling does not echo back into the zone.
 */
using LEDCommon;
using LEDEntity;
using LEDTools;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace simpleledecs
{
	/// <summary>
	/// Implements IReceiveObj so the editor can hand it the zone being edited, and ILanguage so its
	/// texts and localized lists can be reloaded.
	/// </summary>
	public class Page_Lunar : UserControl, IReceiveObj, ILanguage
	{
		/// <summary>
		/// Translates the controls, then reloads the localized border play-type and speed lists
		/// with handlers suppressed, so any selection change during the reload is not written back
		/// into the zone.
		/// </summary>
		public void ApplyResource()
		{
			Logger.Log(string.Format("multilanguage:{0}", Name));
			MultiLanguage.HandleAllControls(this);
			bool disabled = eventSwitchex.TryDisable();
			ComboBoxItemsHelper.Load("BorderPlayType", comboBoxExBorderPlayType);
			SpeedHelper.LoadSpeed("BorderSpeed", comboBoxExBorderSpeed);
			// Enable is called only when TryDisable returned true, so a switch that was already
			// off stays off.
			if (disabled)
			{
				eventSwitchex.Enable();
			}
		}

		/// <summary>
		/// These accessors expose the border bitmap pickers and the play-type and speed combos to
		/// code outside the page.
		/// </summary>
		public BmpComboBox CboSingleColor
		{
			get { return this.bmpComboBoxSingleColor; }
		}

		public BmpComboBox CboDoubleColor
		{
			get { return this.bmpComboBoxDoubleColor; }
		}

		public BmpComboBox CboFullColor
		{
			get { return this.bmpComboBoxFullColor; }
		}

		public ComboBox CboBorderPlayType
		{
			get { return this.comboBoxExBorderPlayType; }
		}

		public ComboBox CboBorderPlaySpeed
		{
			get { return this.comboBoxExBorderSpeed; }
		}

		/// <summary>
		/// Setting Text raises TextChanged, so XTextChanged and the other size handlers run unless
		/// eventSwitchex is off at the time of the call.
		/// </summary>
		public void UpdateLunarPosAndSizeToTextBox(int x, int y, int width, int height)
		{
			this.numericUpDownX.Text = x.ToString();
			this.numericUpDownY.Text = y.ToString();
			this.numericUpDownWidth.Text = width.ToString();
			this.numericUpDownHeight.Text = height.ToString();
		}

		public Page_Lunar()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The as cast leaves lunar null when obj is not a Zone_Lunar. Colour modes are applied
		/// before the values are copied, and handlers stay suppressed throughout, so filling the
		/// controls does not write half-loaded values back to the zone.
		/// </summary>
		public void ReceiveObj(object obj)
		{
			lunar = (obj as Zone_Lunar);
			bool disabled = eventSwitchex.TryDisable();
			ChangeColor();
			UpdateObjParamToControls();
			if (disabled)
			{
				eventSwitchex.Enable();
			}
		}

		/// <summary>
		/// Switches the three item colour pickers to the zone's CurrentColor mode; it does nothing
		/// when no zone is bound.
		/// </summary>
		public void ChangeColor()
		{
			if (lunar != null)
			{
				colorPickerButtonYear.SetMode(lunar.CurrentColor, true);
				colorPickerButtonMonthDay.SetMode(lunar.CurrentColor, true);
				colorPickerButtonSolarTerm.SetMode(lunar.CurrentColor, true);
			}
		}

		/// <summary>
		/// Copies every zone setting into the controls and dereferences lunar, so it expects a
		/// bound zone and should run with eventSwitchex off, as ReceiveObj does.
		/// </summary>
		public void UpdateObjParamToControls()
		{
			BorderEventHelper.UpdateUI(GetBorderCtrls(), lunar.BorderEnableFlag, lunar.CurrentColor, lunar.BorderColor, lunar.BorderIndex, lunar.BorderBmp, lunar.BorderEffect, lunar.BorderSpeed);
			lunar.UpdatePosAndSizeToTextBox();
			// Value is set before Text, and Value must lie within the designer range of 8 to 200.
			numericUpDownFontSize.Value = (decimal)lunar.Ft.Size;
			numericUpDownFontSize.Text = lunar.Ft.Size.ToString();
			comboBoxExFont.Text = lunar.Ft.Name;
			checkBoxXShowYear.Checked = lunar.ShowTg;
			checkBoxXShowMonthday.Checked = lunar.ShowNl;
			checkBoxXShowSolarTerm.Checked = lunar.ShowJq;
			colorPickerButtonMonthDay.SelectedColor = lunar.NlColor;
			colorPickerButtonSolarTerm.SelectedColor = lunar.JqColor;
			colorPickerButtonYear.SelectedColor = lunar.TgColor;
			switch (lunar.LineMode)
			{
				// Checking one radio button clears the others in its group box, so only the
				// matching mode stays selected; an unknown mode leaves the previous selection.
				case LineMode.Line1:
					checkBoxXSingleLine.Checked = true;
					break;
				case LineMode.Line2:
					checkBoxXDoubleLine.Checked = true;
					break;
				case LineMode.Line3:
					checkBoxXTrebleLine.Checked = true;
					break;
			}
			// OnLineModeChange does not run while the switch is off, so the alignment group
			// follows the zone's line mode here.
			groupPanel2.Enabled = checkBoxXTrebleLine.Checked;
			switch (lunar.Align)
			{
				case AlignMode.Left:
					checkBoxXAlignLeft.Checked = true;
					return;
				case AlignMode.Middle:
					checkBoxXAlignCenter.Checked = true;
					return;
				case AlignMode.Right:
					checkBoxXAlignRight.Checked = true;
					return;
				// An Align value outside the three cases leaves the alignment radios unchanged.
				default:
					return;
			}
		}

		/// <summary>
		/// Same list reload as ApplyResource, but it does not run MultiLanguage over the controls,
		/// and ChangeLabelLanguage is empty.
		/// </summary>
		public void ChangeLanguage()
		{
			ChangeLabelLanguage();
			bool disabled = eventSwitchex.TryDisable();
			ComboBoxItemsHelper.Load("BorderPlayType", comboBoxExBorderPlayType);
			SpeedHelper.LoadSpeed("BorderSpeed", CboBorderPlaySpeed);
			if (disabled)
			{
				eventSwitchex.Enable();
			}
		}

		/// <summary>
		/// Must run once before the page is used: it fills the font, play-type, speed and
		/// border-bitmap lists and then subscribes the handlers. Running it again would subscribe
		/// every handler a second time.
		/// </summary>
		public void InitControls()
		{
			// Raises the upper limit to int.MaxValue so that large positions and sizes are not
			// clamped by NumericUpDown's default maximum of 100.
			numericUpDownX.Maximum = int.MaxValue;
			numericUpDownY.Maximum = int.MaxValue;
			numericUpDownWidth.Maximum = int.MaxValue;
			numericUpDownHeight.Maximum = int.MaxValue;
			Tools.InitFontComboBox(comboBoxExFont);
			ComboBoxItemsHelper.Load("BorderPlayType", comboBoxExBorderPlayType);
			SpeedHelper.LoadSpeed("BorderSpeed", CboBorderPlaySpeed);
			BorderCboBoxHelper.LoadBorders(PathManager.RBorderDir, bmpComboBoxSingleColor);
			BorderCboBoxHelper.LoadBorders(PathManager.RGBorderDir, bmpComboBoxDoubleColor);
			BorderCboBoxHelper.LoadBorders(PathManager.RGBBorderDir, bmpComboBoxFullColor);
			// Handlers are subscribed last, so filling the lists above raises none of them.
			RegisterEvents();
		}

		private void RegisterEvents()
		{
			// TextChanged fires as the user types, not only when the value is committed.
			numericUpDownX.TextChanged += XTextChanged;
			numericUpDownY.TextChanged += YTextChanged;
			numericUpDownWidth.TextChanged += WidthTextChanged;
			numericUpDownHeight.TextChanged += HeightTextChanged;
			chkBoxXEnabled.CheckedChanged += chkBoxXEnabled_CheckedChanged;
			bmpComboBoxSingleColor.SelectedIndexChanged += BorderBmpChanged;
			bmpComboBoxDoubleColor.SelectedIndexChanged += BorderBmpChanged;
			bmpComboBoxFullColor.SelectedIndexChanged += BorderBmpChanged;
			checkBoxXSingleColor.CheckedChanged += BorderColorChanged;
			checkBoxXDoubleColor.CheckedChanged += BorderColorChanged;
			checkBoxXFullColor.CheckedChanged += BorderColorChanged;
			comboBoxExBorderPlayType.SelectedIndexChanged += BorderPlayTypeOrSpeedChanged;
			comboBoxExBorderSpeed.SelectedIndexChanged += BorderPlayTypeOrSpeedChanged;
			checkBoxXShowYear.CheckedChanged += ItemCheckedChanged;
			checkBoxXShowSolarTerm.CheckedChanged += ItemCheckedChanged;
			checkBoxXShowMonthday.CheckedChanged += ItemCheckedChanged;
			checkBoxXSingleLine.CheckedChanged += OnLineModeChange;
			checkBoxXDoubleLine.CheckedChanged += OnLineModeChange;
			checkBoxXTrebleLine.CheckedChanged += OnLineModeChange;
			checkBoxXAlignLeft.CheckedChanged += UIEventHandler;
			checkBoxXAlignCenter.CheckedChanged += UIEventHandler;
			checkBoxXAlignRight.CheckedChanged += UIEventHandler;
			comboBoxExFont.SelectedIndexChanged += UIEventHandler;
			numericUpDownFontSize.TextChanged += UIEventHandler;
			colorPickerButtonYear.SelectedIndexChanged += UIEventHandler;
			colorPickerButtonMonthDay.SelectedIndexChanged += UIEventHandler;
			colorPickerButtonSolarTerm.SelectedIndexChanged += UIEventHandler;
		}

		/// <summary>
		/// Used for alignment, font, font size and item colours: each change copies the whole UI
		/// back to the zone and redraws it.
		/// </summary>
		private void UIEventHandler(object sender, EventArgs e)
		{
			if (eventSwitchex.Enabled)
			{
				OnUIChanged();
			}
		}

		/// <summary>
		/// Keeps the line mode consistent with how many items are shown. For example, with year and
		/// month-day checked and solar term unchecked, shownItems is 2, so a triple-line selection becomes
		/// double-line and alignment is forced to centre. Zero or one item forces single line.
		/// Three items force triple line and centre. Each radio change made here raises its own
		/// handler and redraw before the final OnUIChanged.
		/// </summary>
		private void ItemCheckedChanged(object sender, EventArgs e)
		{
			if (eventSwitchex.Enabled)
			{
				int shownItems = 0;
				if (checkBoxXShowYear.Checked)
				{
					shownItems++;
				}
				if (checkBoxXShowMonthday.Checked)
				{
					shownItems++;
				}
				if (checkBoxXShowSolarTerm.Checked)
				{
					shownItems++;
				}
				switch (shownItems)
				{
					case 0:
					case 1:
						checkBoxXSingleLine.Checked = true;
						break;
					case 2:
						if (checkBoxXTrebleLine.Checked)
						{
							checkBoxXDoubleLine.Checked = true;
						}
						if (!checkBoxXAlignCenter.Checked)
						{
							checkBoxXAlignCenter.Checked = true;
						}
						break;
					case 3:
						checkBoxXTrebleLine.Checked = true;
						checkBoxXAlignCenter.Checked = true;
						break;
				}
				OnUIChanged();
			}
		}

		/// <summary>
		/// Triple-line mode enables the alignment group and checks all three items; any other mode
		/// disables the alignment group. Every item box that changes here raises
		/// ItemCheckedChanged, because the switch stays on.
		/// </summary>
		private void OnLineModeChange(object sender, EventArgs e)
		{
			if (eventSwitchex.Enabled)
			{
				if (checkBoxXTrebleLine.Checked)
				{
					groupPanel2.Enabled = true;
					checkBoxXShowYear.Checked = true;
					checkBoxXShowSolarTerm.Checked = true;
					checkBoxXShowMonthday.Checked = true;
				}
				else
				{
					groupPanel2.Enabled = false;
				}
				OnUIChanged();
			}
		}

		/// <summary>
		/// The settings are retrieved first so that Redraw paints with the new values.
		/// </summary>
		private void OnUIChanged()
		{
			RetrieveUIParam();
			lunar.Redraw();
		}

		/// <summary>
		/// The helper reacts to the enable toggle first; the border settings are then copied to the
		/// zone and the zone is re-laid out, since the border changes its inner area.
		/// </summary>
		private void chkBoxXEnabled_CheckedChanged(object sender, EventArgs e)
		{
			if (eventSwitchex.Enabled)
			{
				BorderEventHelper.EnableChanged(lunar.CurrentColor, GetBorderCtrls(), lunar.BorderObj);
				UpdateBorderUIParam();
				ReParseBecauseBorder();
			}
		}

		private void BorderBmpChanged(object sender, EventArgs e)
		{
			if (eventSwitchex.Enabled)
			{
				UpdateBorderUIParam();
				ReParseBecauseBorder();
			}
		}

		private void BorderColorChanged(object sender, EventArgs e)
		{
			if (eventSwitchex.Enabled)
			{
				BorderEventHelper.ColorChanged(GetBorderCtrls());
				UpdateBorderUIParam();
				ReParseBecauseBorder();
			}
		}

		/// <summary>
		/// Play type and speed change only the animation, so the zone is neither re-laid out nor
		/// redrawn here.
		/// </summary>
		private void BorderPlayTypeOrSpeedChanged(object sender, EventArgs e)
		{
			if (eventSwitchex.Enabled)
			{
				UpdateBorderUIParam();
			}
		}

		/// <summary>
		/// Reads every border control at once through the helper and stores the results on the
		/// zone, including the chosen bitmap.
		/// </summary>
		private void UpdateBorderUIParam()
		{
			bool borderEnabled;
			ScreenColorType colorType;
			int index;
			Bitmap border;
			int playMode;
			int playSpeedLevel;
			BorderEventHelper.GetUIParam(GetBorderCtrls(), out borderEnabled, out colorType, out index, out border, out playMode, out playSpeedLevel);
			lunar.BorderEnableFlag = borderEnabled;
			lunar.BorderColor = colorType;
			lunar.BorderIndex = index;
			lunar.BorderEffect = playMode;
			lunar.BorderSpeed = playSpeedLevel;
			lunar.BorderBmp = border;
		}

		private void ReParseBecauseBorder()
		{
			lunar.UpdateRect();
			lunar.Redraw();
		}

		/// <summary>
		/// BorderControls is a struct filled field by field, so every field must be assigned before
		/// it is returned; adding a field means assigning it here too.
		/// </summary>
		private BorderControls GetBorderCtrls()
		{
			BorderControls result;
			result.chkEnabled = chkBoxXEnabled;
			result.chkSingleColor = checkBoxXSingleColor;
			result.chkDoubleColor = checkBoxXDoubleColor;
			result.chkTripleColor = checkBoxXFullColor;
			result.cboSingleColor = bmpComboBoxSingleColor;
			result.cboDoubleColor = bmpComboBoxDoubleColor;
			result.cboTripleColor = bmpComboBoxFullColor;
			result.cboPlayType = comboBoxExBorderPlayType;
			result.cboPlaySpeed = comboBoxExBorderSpeed;
			return result;
		}

		/// <summary>
		/// The zone's tree node must have a parent whose Tag is an LEDProgram, or the cast throws.
		/// MainTools checks the new X against the program and the display, and UpdateRect then
		/// moves the zone.
		/// </summary>
		private void XTextChanged(object sender, EventArgs e)
		{
			if (lunar != null && eventSwitchex.Enabled)
			{
				LEDProgram ledprogram = (LEDProgram)lunar.Node.Parent.Tag;
				MainTools.PartitionXTextChanged(lunar.DisplayCtrl, ledprogram, numericUpDownX);
				lunar.UpdateRect();
			}
		}

		private void YTextChanged(object sender, EventArgs e)
		{
			if (lunar != null && eventSwitchex.Enabled)
			{
				LEDProgram ledprogram = (LEDProgram)lunar.Node.Parent.Tag;
				MainTools.PartitionYTextChanged(lunar.DisplayCtrl, ledprogram, numericUpDownY);
				lunar.UpdateRect();
			}
		}

		/// <summary>
		/// The current X is passed with the width so the helper can check the right edge;
		/// ClientChange is used instead of UpdateRect because the size changed.
		/// </summary>
		private void WidthTextChanged(object sender, EventArgs e)
		{
			if (lunar != null && eventSwitchex.Enabled)
			{
				LEDProgram ledprogram = (LEDProgram)lunar.Node.Parent.Tag;
				MainTools.PartitionWidthTextChanged(lunar.DisplayCtrl, ledprogram, numericUpDownWidth, (int)numericUpDownX.Value);
				lunar.ClientChange();
			}
		}

		private void HeightTextChanged(object sender, EventArgs e)
		{
			if (lunar != null && eventSwitchex.Enabled)
			{
				LEDProgram ledprogram = (LEDProgram)lunar.Node.Parent.Tag;
				// Y plays the same part for the height that X plays for the width.
				MainTools.PartitionHeightTextChanged(lunar.DisplayCtrl, ledprogram, numericUpDownHeight, (int)numericUpDownY.Value);
				lunar.ClientChange();
			}
		}

		/// <summary>
		/// Routes by the sender's parent: controls placed directly in the border group go to border
		/// handling, and all others go to lunar item handling.
		/// </summary>
		private void SubControlsEventHandler(object sender, EventArgs e)
		{
			if (lunar != null && eventSwitchex.Enabled)
			{
				if (((Control)sender).Parent == groupPanel4)
				{
					BorderCtrlsEventProc(sender);
					return;
				}
				LunarEventProc(sender);
			}
		}

		/// <summary>
		/// Passes the change to the zone's Border object and lets it re-read its UI. Play type and
		/// speed skip re-layout and redraw.
		/// </summary>
		private void BorderCtrlsEventProc(object sender)
		{
			((Border)lunar.BorderObj).BorderCtrlsEventProc(sender);
			((Border)lunar.BorderObj).RetrieveBorderUIParam();
			if (sender != CboBorderPlaySpeed && sender != CboBorderPlayType)
			{
				lunar.UpdateRect();
				lunar.Redraw();
			}
		}

		/// <summary>
		/// Like ItemCheckedChanged, but it also limits which line modes may be picked: with zero or
		/// one item only single line is allowed and centre is forced; with two items double line is
		/// allowed but triple is not; with three items all modes are allowed.
		/// </summary>
		private void LunarEventProc(object sender)
		{
			if (sender == checkBoxXShowYear || sender == checkBoxXShowMonthday || sender == checkBoxXShowSolarTerm)
			{
				int shownItems = 0;
				if (checkBoxXShowYear.Checked)
				{
					shownItems++;
				}
				if (checkBoxXShowMonthday.Checked)
				{
					shownItems++;
				}
				if (checkBoxXShowSolarTerm.Checked)
				{
					shownItems++;
				}
				switch (shownItems)
				{
					case 0:
					case 1:
						checkBoxXSingleLine.Checked = true;
						checkBoxXDoubleLine.Enabled = false;
						checkBoxXTrebleLine.Enabled = false;
						checkBoxXAlignCenter.Checked = true;
						break;
					case 2:
						if (checkBoxXTrebleLine.Checked)
						{
							checkBoxXDoubleLine.Checked = true;
						}
						if (!checkBoxXAlignCenter.Checked)
						{
							checkBoxXAlignCenter.Checked = true;
						}
						checkBoxXDoubleLine.Enabled = true;
						checkBoxXTrebleLine.Enabled = false;
						break;
					case 3:
						checkBoxXDoubleLine.Enabled = true;
						checkBoxXTrebleLine.Enabled = true;
						break;
				}
			}
			// The alignment group is usable only in triple-line mode, whatever the sender was.
			groupPanel2.Enabled = checkBoxXTrebleLine.Checked;
			RetrieveUIParam();
			lunar.Redraw();
		}

		/// <summary>
		/// When no radio in a group is checked, the zone keeps its previous Align or LineMode.
		/// </summary>
		private void RetrieveUIParam()
		{
			if (lunar != null)
			{
				if (checkBoxXAlignLeft.Checked)
				{
					lunar.Align = AlignMode.Left;
				}
				else if (checkBoxXAlignCenter.Checked)
				{
					lunar.Align = AlignMode.Middle;
				}
				else if (checkBoxXAlignRight.Checked)
				{
					lunar.Align = AlignMode.Right;
				}
				if (checkBoxXSingleLine.Checked)
				{
					lunar.LineMode = LineMode.Line1;
				}
				else if (checkBoxXDoubleLine.Checked)
				{
					lunar.LineMode = LineMode.Line2;
				}
				else if (checkBoxXTrebleLine.Checked)
				{
					lunar.LineMode = LineMode.Line3;
				}
				lunar.ShowTg = checkBoxXShowYear.Checked;
				lunar.ShowNl = checkBoxXShowMonthday.Checked;
				lunar.ShowJq = checkBoxXShowSolarTerm.Checked;
				lunar.TgColor = colorPickerButtonYear.SelectedColor;
				lunar.NlColor = colorPickerButtonMonthDay.SelectedColor;
				lunar.JqColor = colorPickerButtonSolarTerm.SelectedColor;
				// The int cast drops any fraction of the font size, so 12.7 gives a 12-point font.
				// A new Font is created on every call.
				lunar.Ft = new Font(comboBoxExFont.Text, (int)numericUpDownFontSize.Value);
			}
		}

		private void ChangeLabelLanguage()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out five group boxes docked left: location, display items, line mode, alignment and
		/// border. It starts with single line, centre alignment and the R border colour selected,
		/// and limits font size to 8 through 200.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			attribute_panel = new System.Windows.Forms.Panel();
			panelEx1 = new System.Windows.Forms.Panel();
			groupPanel4 = new System.Windows.Forms.GroupBox();
			bmpComboBoxFullColor = new LEDEntity.BmpComboBox();
			bmpComboBoxDoubleColor = new LEDEntity.BmpComboBox();
			bmpComboBoxSingleColor = new LEDEntity.BmpComboBox();
			labelX12 = new System.Windows.Forms.Label();
			checkBoxXFullColor = new System.Windows.Forms.RadioButton();
			labelX11 = new System.Windows.Forms.Label();
			checkBoxXDoubleColor = new System.Windows.Forms.RadioButton();
			checkBoxXSingleColor = new System.Windows.Forms.RadioButton();
			comboBoxExBorderSpeed = new System.Windows.Forms.ComboBox();
			comboBoxExBorderPlayType = new System.Windows.Forms.ComboBox();
			chkBoxXEnabled = new System.Windows.Forms.CheckBox();
			groupPanel2 = new System.Windows.Forms.GroupBox();
			checkBoxXAlignRight = new System.Windows.Forms.RadioButton();
			checkBoxXAlignCenter = new System.Windows.Forms.RadioButton();
			checkBoxXAlignLeft = new System.Windows.Forms.RadioButton();
			groupBox3 = new System.Windows.Forms.GroupBox();
			checkBoxXTrebleLine = new System.Windows.Forms.RadioButton();
			checkBoxXDoubleLine = new System.Windows.Forms.RadioButton();
			checkBoxXSingleLine = new System.Windows.Forms.RadioButton();
			groupBox2 = new System.Windows.Forms.GroupBox();
			colorPickerButtonSolarTerm = new ColorComboBox(components);
			colorPickerButtonMonthDay = new ColorComboBox(components);
			colorPickerButtonYear = new ColorComboBox(components);
			numericUpDownFontSize = new System.Windows.Forms.NumericUpDown();
			comboBoxExFont = new System.Windows.Forms.ComboBox();
			checkBoxXShowSolarTerm = new System.Windows.Forms.CheckBox();
			checkBoxXShowMonthday = new System.Windows.Forms.CheckBox();
			checkBoxXShowYear = new System.Windows.Forms.CheckBox();
			groupBox1 = new System.Windows.Forms.GroupBox();
			numericUpDownHeight = new System.Windows.Forms.NumericUpDown();
			labelX4 = new System.Windows.Forms.Label();
			numericUpDownWidth = new System.Windows.Forms.NumericUpDown();
			labelX3 = new System.Windows.Forms.Label();
			numericUpDownY = new System.Windows.Forms.NumericUpDown();
			labelX2 = new System.Windows.Forms.Label();
			numericUpDownX = new System.Windows.Forms.NumericUpDown();
			labelX1 = new System.Windows.Forms.Label();
			attribute_panel.SuspendLayout();
			panelEx1.SuspendLayout();
			groupPanel4.SuspendLayout();
			groupPanel2.SuspendLayout();
			groupBox3.SuspendLayout();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)numericUpDownFontSize).BeginInit();
			groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)numericUpDownHeight).BeginInit();
			((System.ComponentModel.ISupportInitialize)numericUpDownWidth).BeginInit();
			((System.ComponentModel.ISupportInitialize)numericUpDownY).BeginInit();
			((System.ComponentModel.ISupportInitialize)numericUpDownX).BeginInit();
			SuspendLayout();
			// 
			// attribute_panel
			// 
			attribute_panel.Controls.Add(panelEx1);
			attribute_panel.Dock = System.Windows.Forms.DockStyle.Fill;
			attribute_panel.Location = new System.Drawing.Point(0, 0);
			attribute_panel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			attribute_panel.Name = "attribute_panel";
			attribute_panel.Size = new System.Drawing.Size(866, 236);
			attribute_panel.TabIndex = 0;
			// 
			// panelEx1
			// 
			panelEx1.Controls.Add(groupPanel4);
			panelEx1.Controls.Add(groupPanel2);
			panelEx1.Controls.Add(groupBox3);
			panelEx1.Controls.Add(groupBox2);
			panelEx1.Controls.Add(groupBox1);
			panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			panelEx1.Location = new System.Drawing.Point(0, 0);
			panelEx1.Name = "panelEx1";
			panelEx1.Size = new System.Drawing.Size(866, 236);
			panelEx1.TabIndex = 0;
			// 
			// groupPanel4
			// 
			groupPanel4.Controls.Add(bmpComboBoxFullColor);
			groupPanel4.Controls.Add(bmpComboBoxDoubleColor);
			groupPanel4.Controls.Add(bmpComboBoxSingleColor);
			groupPanel4.Controls.Add(labelX12);
			groupPanel4.Controls.Add(checkBoxXFullColor);
			groupPanel4.Controls.Add(labelX11);
			groupPanel4.Controls.Add(checkBoxXDoubleColor);
			groupPanel4.Controls.Add(checkBoxXSingleColor);
			groupPanel4.Controls.Add(comboBoxExBorderSpeed);
			groupPanel4.Controls.Add(comboBoxExBorderPlayType);
			groupPanel4.Controls.Add(chkBoxXEnabled);
			groupPanel4.Dock = System.Windows.Forms.DockStyle.Left;
			groupPanel4.Location = new System.Drawing.Point(629, 0);
			groupPanel4.Name = "groupPanel4";
			groupPanel4.Size = new System.Drawing.Size(222, 236);
			groupPanel4.TabIndex = 4;
			groupPanel4.TabStop = false;
			groupPanel4.Text = "Border";
			// 
			// bmpComboBoxFullColor
			// 
			bmpComboBoxFullColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			bmpComboBoxFullColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			bmpComboBoxFullColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			bmpComboBoxFullColor.FormattingEnabled = true;
			bmpComboBoxFullColor.Location = new System.Drawing.Point(95, 118);
			bmpComboBoxFullColor.Name = "bmpComboBoxFullColor";
			bmpComboBoxFullColor.Size = new System.Drawing.Size(104, 22);
			bmpComboBoxFullColor.TabIndex = 11;
			// 
			// bmpComboBoxDoubleColor
			// 
			bmpComboBoxDoubleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			bmpComboBoxDoubleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			bmpComboBoxDoubleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			bmpComboBoxDoubleColor.FormattingEnabled = true;
			bmpComboBoxDoubleColor.Location = new System.Drawing.Point(95, 78);
			bmpComboBoxDoubleColor.Name = "bmpComboBoxDoubleColor";
			bmpComboBoxDoubleColor.Size = new System.Drawing.Size(104, 22);
			bmpComboBoxDoubleColor.TabIndex = 11;
			// 
			// bmpComboBoxSingleColor
			// 
			bmpComboBoxSingleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			bmpComboBoxSingleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			bmpComboBoxSingleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			bmpComboBoxSingleColor.FormattingEnabled = true;
			bmpComboBoxSingleColor.Location = new System.Drawing.Point(95, 38);
			bmpComboBoxSingleColor.Name = "bmpComboBoxSingleColor";
			bmpComboBoxSingleColor.Size = new System.Drawing.Size(104, 22);
			bmpComboBoxSingleColor.TabIndex = 11;
			// 
			// labelX12
			// 
			labelX12.Location = new System.Drawing.Point(31, 202);
			labelX12.Name = "labelX12";
			labelX12.Size = new System.Drawing.Size(58, 16);
			labelX12.TabIndex = 3;
			labelX12.Text = "Speed";
			labelX12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkBoxXFullColor
			// 
			checkBoxXFullColor.AutoSize = true;
			checkBoxXFullColor.Location = new System.Drawing.Point(33, 122);
			checkBoxXFullColor.Name = "checkBoxXFullColor";
			checkBoxXFullColor.Size = new System.Drawing.Size(41, 16);
			checkBoxXFullColor.TabIndex = 10;
			checkBoxXFullColor.Text = "RGB";
			checkBoxXFullColor.UseVisualStyleBackColor = true;
			// 
			// labelX11
			// 
			labelX11.Location = new System.Drawing.Point(31, 162);
			labelX11.Name = "labelX11";
			labelX11.Size = new System.Drawing.Size(58, 16);
			labelX11.TabIndex = 2;
			labelX11.Text = "Style";
			labelX11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkBoxXDoubleColor
			// 
			checkBoxXDoubleColor.AutoSize = true;
			checkBoxXDoubleColor.Location = new System.Drawing.Point(33, 82);
			checkBoxXDoubleColor.Name = "checkBoxXDoubleColor";
			checkBoxXDoubleColor.Size = new System.Drawing.Size(35, 16);
			checkBoxXDoubleColor.TabIndex = 9;
			checkBoxXDoubleColor.Text = "RG";
			checkBoxXDoubleColor.UseVisualStyleBackColor = true;
			// 
			// checkBoxXSingleColor
			// 
			checkBoxXSingleColor.AutoSize = true;
			checkBoxXSingleColor.Checked = true;
			checkBoxXSingleColor.Location = new System.Drawing.Point(33, 42);
			checkBoxXSingleColor.Name = "checkBoxXSingleColor";
			checkBoxXSingleColor.Size = new System.Drawing.Size(29, 16);
			checkBoxXSingleColor.TabIndex = 8;
			checkBoxXSingleColor.TabStop = true;
			checkBoxXSingleColor.Text = "R";
			checkBoxXSingleColor.UseVisualStyleBackColor = true;
			// 
			// comboBoxExBorderSpeed
			// 
			comboBoxExBorderSpeed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			comboBoxExBorderSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxExBorderSpeed.FormattingEnabled = true;
			comboBoxExBorderSpeed.Location = new System.Drawing.Point(95, 198);
			comboBoxExBorderSpeed.Name = "comboBoxExBorderSpeed";
			comboBoxExBorderSpeed.Size = new System.Drawing.Size(104, 20);
			comboBoxExBorderSpeed.TabIndex = 5;
			// 
			// comboBoxExBorderPlayType
			// 
			comboBoxExBorderPlayType.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			comboBoxExBorderPlayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxExBorderPlayType.FormattingEnabled = true;
			comboBoxExBorderPlayType.Location = new System.Drawing.Point(95, 159);
			comboBoxExBorderPlayType.Name = "comboBoxExBorderPlayType";
			comboBoxExBorderPlayType.Size = new System.Drawing.Size(104, 20);
			comboBoxExBorderPlayType.TabIndex = 5;
			// 
			// chkBoxXEnabled
			// 
			chkBoxXEnabled.AutoSize = true;
			chkBoxXEnabled.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
			chkBoxXEnabled.Location = new System.Drawing.Point(83, 18);
			chkBoxXEnabled.Name = "chkBoxXEnabled";
			chkBoxXEnabled.Size = new System.Drawing.Size(60, 16);
			chkBoxXEnabled.TabIndex = 4;
			chkBoxXEnabled.Text = "Border";
			chkBoxXEnabled.UseVisualStyleBackColor = true;
			// 
			// groupPanel2
			// 
			groupPanel2.Controls.Add(checkBoxXAlignRight);
			groupPanel2.Controls.Add(checkBoxXAlignCenter);
			groupPanel2.Controls.Add(checkBoxXAlignLeft);
			groupPanel2.Dock = System.Windows.Forms.DockStyle.Left;
			groupPanel2.Location = new System.Drawing.Point(475, 0);
			groupPanel2.Name = "groupPanel2";
			groupPanel2.Size = new System.Drawing.Size(154, 236);
			groupPanel2.TabIndex = 3;
			groupPanel2.TabStop = false;
			groupPanel2.Text = "Align";
			// 
			// checkBoxXAlignRight
			// 
			checkBoxXAlignRight.AutoSize = true;
			checkBoxXAlignRight.Location = new System.Drawing.Point(38, 200);
			checkBoxXAlignRight.Name = "checkBoxXAlignRight";
			checkBoxXAlignRight.Size = new System.Drawing.Size(53, 16);
			checkBoxXAlignRight.TabIndex = 0;
			checkBoxXAlignRight.Text = "Right";
			checkBoxXAlignRight.UseVisualStyleBackColor = true;
			// 
			// checkBoxXAlignCenter
			// 
			checkBoxXAlignCenter.AutoSize = true;
			checkBoxXAlignCenter.Checked = true;
			checkBoxXAlignCenter.Location = new System.Drawing.Point(38, 116);
			checkBoxXAlignCenter.Name = "checkBoxXAlignCenter";
			checkBoxXAlignCenter.Size = new System.Drawing.Size(59, 16);
			checkBoxXAlignCenter.TabIndex = 0;
			checkBoxXAlignCenter.TabStop = true;
			checkBoxXAlignCenter.Text = "Center";
			checkBoxXAlignCenter.UseVisualStyleBackColor = true;
			// 
			// checkBoxXAlignLeft
			// 
			checkBoxXAlignLeft.AutoSize = true;
			checkBoxXAlignLeft.Location = new System.Drawing.Point(38, 32);
			checkBoxXAlignLeft.Name = "checkBoxXAlignLeft";
			checkBoxXAlignLeft.Size = new System.Drawing.Size(47, 16);
			checkBoxXAlignLeft.TabIndex = 0;
			checkBoxXAlignLeft.Text = "Left";
			checkBoxXAlignLeft.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(checkBoxXTrebleLine);
			groupBox3.Controls.Add(checkBoxXDoubleLine);
			groupBox3.Controls.Add(checkBoxXSingleLine);
			groupBox3.Dock = System.Windows.Forms.DockStyle.Left;
			groupBox3.Location = new System.Drawing.Point(299, 0);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(176, 236);
			groupBox3.TabIndex = 2;
			groupBox3.TabStop = false;
			groupBox3.Text = "Mode";
			// 
			// checkBoxXTrebleLine
			// 
			checkBoxXTrebleLine.AutoSize = true;
			checkBoxXTrebleLine.Location = new System.Drawing.Point(45, 200);
			checkBoxXTrebleLine.Name = "checkBoxXTrebleLine";
			checkBoxXTrebleLine.Size = new System.Drawing.Size(83, 16);
			checkBoxXTrebleLine.TabIndex = 0;
			checkBoxXTrebleLine.Text = "TripleLine";
			checkBoxXTrebleLine.UseVisualStyleBackColor = true;
			// 
			// checkBoxXDoubleLine
			// 
			checkBoxXDoubleLine.AutoSize = true;
			checkBoxXDoubleLine.Location = new System.Drawing.Point(45, 116);
			checkBoxXDoubleLine.Name = "checkBoxXDoubleLine";
			checkBoxXDoubleLine.Size = new System.Drawing.Size(83, 16);
			checkBoxXDoubleLine.TabIndex = 0;
			checkBoxXDoubleLine.Text = "DoubleLine";
			checkBoxXDoubleLine.UseVisualStyleBackColor = true;
			// 
			// checkBoxXSingleLine
			// 
			checkBoxXSingleLine.AutoSize = true;
			checkBoxXSingleLine.Checked = true;
			checkBoxXSingleLine.Location = new System.Drawing.Point(45, 32);
			checkBoxXSingleLine.Name = "checkBoxXSingleLine";
			checkBoxXSingleLine.Size = new System.Drawing.Size(83, 16);
			checkBoxXSingleLine.TabIndex = 0;
			checkBoxXSingleLine.TabStop = true;
			checkBoxXSingleLine.Text = "SingleLine";
			checkBoxXSingleLine.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(colorPickerButtonSolarTerm);
			groupBox2.Controls.Add(colorPickerButtonMonthDay);
			groupBox2.Controls.Add(colorPickerButtonYear);
			groupBox2.Controls.Add(numericUpDownFontSize);
			groupBox2.Controls.Add(comboBoxExFont);
			groupBox2.Controls.Add(checkBoxXShowSolarTerm);
			groupBox2.Controls.Add(checkBoxXShowMonthday);
			groupBox2.Controls.Add(checkBoxXShowYear);
			groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
			groupBox2.Location = new System.Drawing.Point(106, 0);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(193, 236);
			groupBox2.TabIndex = 1;
			groupBox2.TabStop = false;
			groupBox2.Text = "Display";
			// 
			// colorPickerButtonSolarTerm
			// 
			colorPickerButtonSolarTerm.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			colorPickerButtonSolarTerm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			colorPickerButtonSolarTerm.FormattingEnabled = true;
			colorPickerButtonSolarTerm.Location = new System.Drawing.Point(113, 144);
			colorPickerButtonSolarTerm.Name = "colorPickerButtonSolarTerm";
			colorPickerButtonSolarTerm.SelectedColor = System.Drawing.Color.Black;
			colorPickerButtonSolarTerm.Size = new System.Drawing.Size(45, 20);
			colorPickerButtonSolarTerm.TabIndex = 2;
			// 
			// colorPickerButtonMonthDay
			// 
			colorPickerButtonMonthDay.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			colorPickerButtonMonthDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			colorPickerButtonMonthDay.FormattingEnabled = true;
			colorPickerButtonMonthDay.Location = new System.Drawing.Point(113, 88);
			colorPickerButtonMonthDay.Name = "colorPickerButtonMonthDay";
			colorPickerButtonMonthDay.SelectedColor = System.Drawing.Color.Black;
			colorPickerButtonMonthDay.Size = new System.Drawing.Size(45, 20);
			colorPickerButtonMonthDay.TabIndex = 2;
			// 
			// colorPickerButtonYear
			// 
			colorPickerButtonYear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			colorPickerButtonYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			colorPickerButtonYear.FormattingEnabled = true;
			colorPickerButtonYear.Location = new System.Drawing.Point(113, 32);
			colorPickerButtonYear.Name = "colorPickerButtonYear";
			colorPickerButtonYear.SelectedColor = System.Drawing.Color.Black;
			colorPickerButtonYear.Size = new System.Drawing.Size(45, 20);
			colorPickerButtonYear.TabIndex = 2;
			// 
			// numericUpDownFontSize
			// 
			numericUpDownFontSize.Location = new System.Drawing.Point(102, 196);
			numericUpDownFontSize.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
			numericUpDownFontSize.Minimum = new decimal(new int[] { 8, 0, 0, 0 });
			numericUpDownFontSize.Name = "numericUpDownFontSize";
			numericUpDownFontSize.Size = new System.Drawing.Size(56, 21);
			numericUpDownFontSize.TabIndex = 1;
			numericUpDownFontSize.Value = new decimal(new int[] { 8, 0, 0, 0 });
			// 
			// comboBoxExFont
			// 
			comboBoxExFont.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			comboBoxExFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxExFont.FormattingEnabled = true;
			comboBoxExFont.Location = new System.Drawing.Point(27, 197);
			comboBoxExFont.Name = "comboBoxExFont";
			comboBoxExFont.Size = new System.Drawing.Size(69, 20);
			comboBoxExFont.TabIndex = 1;
			// 
			// checkBoxXShowSolarTerm
			// 
			checkBoxXShowSolarTerm.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			checkBoxXShowSolarTerm.Location = new System.Drawing.Point(18, 148);
			checkBoxXShowSolarTerm.Name = "checkBoxXShowSolarTerm";
			checkBoxXShowSolarTerm.Size = new System.Drawing.Size(77, 16);
			checkBoxXShowSolarTerm.TabIndex = 0;
			checkBoxXShowSolarTerm.Text = "Jieqi";
			checkBoxXShowSolarTerm.UseVisualStyleBackColor = true;
			// 
			// checkBoxXShowMonthday
			// 
			checkBoxXShowMonthday.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			checkBoxXShowMonthday.Location = new System.Drawing.Point(18, 92);
			checkBoxXShowMonthday.Name = "checkBoxXShowMonthday";
			checkBoxXShowMonthday.Size = new System.Drawing.Size(77, 16);
			checkBoxXShowMonthday.TabIndex = 0;
			checkBoxXShowMonthday.Text = "Longli";
			checkBoxXShowMonthday.UseVisualStyleBackColor = true;
			// 
			// checkBoxXShowYear
			// 
			checkBoxXShowYear.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			checkBoxXShowYear.Location = new System.Drawing.Point(18, 36);
			checkBoxXShowYear.Name = "checkBoxXShowYear";
			checkBoxXShowYear.Size = new System.Drawing.Size(77, 16);
			checkBoxXShowYear.TabIndex = 0;
			checkBoxXShowYear.Text = "Tiangan";
			checkBoxXShowYear.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(numericUpDownHeight);
			groupBox1.Controls.Add(labelX4);
			groupBox1.Controls.Add(numericUpDownWidth);
			groupBox1.Controls.Add(labelX3);
			groupBox1.Controls.Add(numericUpDownY);
			groupBox1.Controls.Add(labelX2);
			groupBox1.Controls.Add(numericUpDownX);
			groupBox1.Controls.Add(labelX1);
			groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
			groupBox1.Location = new System.Drawing.Point(0, 0);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(106, 236);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "Location";
			// 
			// numericUpDownHeight
			// 
			numericUpDownHeight.Location = new System.Drawing.Point(8, 199);
			numericUpDownHeight.Name = "numericUpDownHeight";
			numericUpDownHeight.Size = new System.Drawing.Size(82, 21);
			numericUpDownHeight.TabIndex = 1;
			// 
			// labelX4
			// 
			labelX4.Location = new System.Drawing.Point(6, 180);
			labelX4.Name = "labelX4";
			labelX4.Size = new System.Drawing.Size(58, 16);
			labelX4.TabIndex = 0;
			labelX4.Text = "H";
			labelX4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericUpDownWidth
			// 
			numericUpDownWidth.Location = new System.Drawing.Point(8, 145);
			numericUpDownWidth.Name = "numericUpDownWidth";
			numericUpDownWidth.Size = new System.Drawing.Size(82, 21);
			numericUpDownWidth.TabIndex = 1;
			// 
			// labelX3
			// 
			labelX3.Location = new System.Drawing.Point(6, 126);
			labelX3.Name = "labelX3";
			labelX3.Size = new System.Drawing.Size(58, 16);
			labelX3.TabIndex = 0;
			labelX3.Text = "W";
			labelX3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericUpDownY
			// 
			numericUpDownY.Location = new System.Drawing.Point(8, 91);
			numericUpDownY.Name = "numericUpDownY";
			numericUpDownY.Size = new System.Drawing.Size(82, 21);
			numericUpDownY.TabIndex = 1;
			// 
			// labelX2
			// 
			labelX2.Location = new System.Drawing.Point(6, 72);
			labelX2.Name = "labelX2";
			labelX2.Size = new System.Drawing.Size(58, 16);
			labelX2.TabIndex = 0;
			labelX2.Text = "Y";
			labelX2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericUpDownX
			// 
			numericUpDownX.Location = new System.Drawing.Point(8, 37);
			numericUpDownX.Name = "numericUpDownX";
			numericUpDownX.Size = new System.Drawing.Size(82, 21);
			numericUpDownX.TabIndex = 1;
			// 
			// labelX1
			// 
			labelX1.Location = new System.Drawing.Point(6, 18);
			labelX1.Name = "labelX1";
			labelX1.Size = new System.Drawing.Size(58, 16);
			labelX1.TabIndex = 0;
			labelX1.Text = "X";
			labelX1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Page_Lunar
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(attribute_panel);
			Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			Name = "Page_Lunar";
			Size = new System.Drawing.Size(866, 236);
			attribute_panel.ResumeLayout(false);
			panelEx1.ResumeLayout(false);
			groupPanel4.ResumeLayout(false);
			groupPanel4.PerformLayout();
			groupPanel2.ResumeLayout(false);
			groupPanel2.PerformLayout();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)numericUpDownFontSize).EndInit();
			groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)numericUpDownHeight).EndInit();
			((System.ComponentModel.ISupportInitialize)numericUpDownWidth).EndInit();
			((System.ComponentModel.ISupportInitialize)numericUpDownY).EndInit();
			((System.ComponentModel.ISupportInitialize)numericUpDownX).EndInit();
			ResumeLayout(false);
		}

		/// <summary>
		/// The zone being edited. It is set only by ReceiveObj, and every handler reads or writes
		/// it.
		/// </summary>
		private Zone_Lunar lunar;

		/// <summary>
		/// While this switch is off, every handler returns without touching the zone.
		/// </summary>
		private EventSwitchEx eventSwitchex = new EventSwitchEx();

		/// <summary>
		/// Owns the colour combo boxes created with it, and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel attribute_panel;

		private System.Windows.Forms.Panel panelEx1;

		private System.Windows.Forms.GroupBox groupBox1;

		private System.Windows.Forms.NumericUpDown numericUpDownHeight;

		private System.Windows.Forms.Label labelX4;

		private System.Windows.Forms.NumericUpDown numericUpDownWidth;

		private System.Windows.Forms.Label labelX3;

		private System.Windows.Forms.NumericUpDown numericUpDownY;

		private System.Windows.Forms.Label labelX2;

		private System.Windows.Forms.NumericUpDown numericUpDownX;

		private System.Windows.Forms.Label labelX1;

		private System.Windows.Forms.GroupBox groupBox2;

		private System.Windows.Forms.NumericUpDown numericUpDownFontSize;

		private System.Windows.Forms.ComboBox comboBoxExFont;

		private System.Windows.Forms.CheckBox checkBoxXShowSolarTerm;

		private System.Windows.Forms.CheckBox checkBoxXShowMonthday;

		private System.Windows.Forms.CheckBox checkBoxXShowYear;

		/// <summary>
		/// SubControlsEventHandler compares a sender's parent with this box to tell border controls
		/// from the others.
		/// </summary>
		private System.Windows.Forms.GroupBox groupPanel4;

		private System.Windows.Forms.Label labelX12;

		private System.Windows.Forms.RadioButton checkBoxXFullColor;

		private System.Windows.Forms.Label labelX11;

		private System.Windows.Forms.RadioButton checkBoxXDoubleColor;

		private System.Windows.Forms.RadioButton checkBoxXSingleColor;

		private System.Windows.Forms.ComboBox comboBoxExBorderSpeed;

		private System.Windows.Forms.ComboBox comboBoxExBorderPlayType;

		private System.Windows.Forms.CheckBox chkBoxXEnabled;

		/// <summary>
		/// Enabled only while triple-line mode is selected.
		/// </summary>
		private System.Windows.Forms.GroupBox groupPanel2;

		private System.Windows.Forms.RadioButton checkBoxXAlignRight;

		private System.Windows.Forms.RadioButton checkBoxXAlignCenter;

		private System.Windows.Forms.RadioButton checkBoxXAlignLeft;

		private System.Windows.Forms.GroupBox groupBox3;

		private System.Windows.Forms.RadioButton checkBoxXTrebleLine;

		private System.Windows.Forms.RadioButton checkBoxXDoubleLine;

		private System.Windows.Forms.RadioButton checkBoxXSingleLine;

		private ColorComboBox colorPickerButtonSolarTerm;

		private ColorComboBox colorPickerButtonMonthDay;

		private ColorComboBox colorPickerButtonYear;

		private BmpComboBox bmpComboBoxFullColor;

		private BmpComboBox bmpComboBoxDoubleColor;

		private BmpComboBox bmpComboBoxSingleColor;
	}
}
