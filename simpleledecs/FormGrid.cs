/*
 * Hosts a native table-grid window from Grid.dll inside panelEx1 and drives it from two toolbars.
 * The control is created only in Frm_Grid_Shown, and its handle is then the target of every edit
 * command. Structural commands are sent as bare window messages. Font, alignment and colour
 * changes travel as a FontParam packed into a WM_COPYDATA message. The grid reports the current
 * cell's formatting back the same way through DefWndProc. eventSwitchex is switched off while code
 * fills the toolbar, so those updates do not echo back to the grid as edits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LEDCommon;
using NPOI.SS.UserModel;
using LEDLib;
using LEDTools;
using simpleledecs.Properties;

namespace simpleledecs
{
	public partial class FormGrid : Form
	{
		/// <summary>
		/// Private messages the grid window understands, WM_USER (1024) plus 2 through 15; each
		/// value has to match what Grid.dll expects.
		/// </summary>
		const int Msg_MergeCells = 1026;
		const int Msg_SplitCells = 1027;
		const int Msg_AddRow = 1028;
		const int Msg_DelRow = 1029;
		const int Msg_AddColumn = 1030;
		const int Msg_DelColumn = 1031;
		const int Msg_LineWidth = 1032;
		const int Msg_LineColor = 1033;
		const int Msg_CellWidth = 1034;
		const int Msg_CellHeight = 1035;
		const int Msg_Copy = 1036;
		const int Msg_Paste = 1037;
		const int Msg_Cut = 1038;
		const int Msg_Font = 1039;
		public enum Mode
		{
			New,
			Load
		}

		/// <summary>
		/// Sequential layout, so its bytes match the structure Grid.dll reads and writes; field
		/// order and types must not change. name is marshalled as a pointer to a UTF-16 string.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct FontParam
		{
			/// <summary>
			/// Tells the grid which property triggered the message: 1 font name, 2 size, 3
			/// bold/italic/underline, 4 horizontal alignment, 5 vertical alignment, 6 cell colour,
			/// 7 line colour, and 0 when CellFontChange is called by any other sender.
			/// </summary>
			public int mask;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string name;
			public int size;
			public int bold;
			public int italic;
			public int underline;
			public int alignH;
			public int alignV;
			public int cellColor;
			public int gridLineColor;
		};

		/// <summary>
		/// Values stored in alignH and alignV; 0 means no button in that group is checked.
		/// </summary>
		const int AlignH_Left = 1;
		const int AlignH_Center = 2;
		const int AlignH_Right = 3;
		const int AlignV_Top = 1;
		const int AlignV_Center = 2;
		const int AlignV_Bottom = 3;

		[DllImport("Grid.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		static extern IntPtr NewCtrl();

		/// <summary>
		/// SetBinPath, SetBmpPath, LoadFile, Save and SetSize take no window handle, so they act on
		/// state held inside Grid.dll rather than on a named control.
		/// </summary>
		[DllImport("Grid.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		static extern void SetBinPath(string binPath);

		[DllImport("Grid.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		static extern void SetBmpPath(string bmpPath);

		[DllImport("Grid.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		static extern void LoadFile();

		[DllImport("Grid.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		static extern void Save();

		[DllImport("Grid.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		static extern void SetSize(int width, int height);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, ref FontParam wParam, Int32 lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		static extern IntPtr SetFocus(IntPtr hWnd);

		/// <summary>
		/// Zero until Frm_Grid_Shown calls NewCtrl; every command message is sent to this handle.
		/// </summary>
		IntPtr gridCtrlHandle;
		string binPath;
		string bmpPath;
		Mode mode;
		/// <summary>
		/// Set only after the control exists and is sized, so panel resizes before that point do
		/// not call SetSize.
		/// </summary>
		bool shown = false;
		private EventSwitchEx eventSwitchex = new EventSwitchEx();

		Size sz;
		/// <summary>
		/// Replaces the text of every toolbar item, and of the line-width drop-down, with the
		/// string for the current UI language; all drop-down items are ToolStripMenuItem, which the
		/// cast relies on.
		/// </summary>
		private void ApplyResource()
		{
			 Logger.Log(string.Format("multilanguage:{0}", this.Name));

			foreach (ToolStripItem item in toolStrip1.Items)
			{
				item.Text = MultiLanguage.GetUIString(this, item);
			}
			foreach(ToolStripItem item in toolStrip2.Items)
			{
				item.Text=MultiLanguage.GetUIString(this,item);
			}

			foreach (ToolStripMenuItem item in toolStripSplitButton1.DropDownItems)
			{
				item.Text =  MultiLanguage.GetUIString(this, item);
			}
		

			MultiLanguage.HandleAllControls(this);

			this.colorButtonCell.ApplyResource();
			this.colorButtonLine.ApplyResource();
		}

		public FormGrid(Mode mode, string binPath, string bmpPath, Size sz, ScreenColorType clrType, int grayLevel)
		{
			InitializeComponent();
			PicturesIconsManagerHelper.LoadIconToForm(this);
			ApplyResource();
			this.mode = mode;
			this.binPath = binPath;
			this.bmpPath = bmpPath;
			this.sz = sz;
			this.clrType = clrType;
			this.grayLevel = grayLevel;
			// Suppresses CellFontChange while the initial colours are set and handlers attached;
			// Enable runs only if this call was the one that disabled the switch.
			var disabled = this.eventSwitchex.TryDisable();
			
			ChangeColor();
			this.colorButtonCell.Color = Color.Red;
			this.colorButtonLine.Color = Color.Red;

			this.colorButtonCell.Changed += new EventHandler(CellFontChange);
			this.colorButtonLine.Changed += new EventHandler(CellFontChange);
			this.toolStripButtonOpenXls.Click += new EventHandler(OpenXlsClick);
			this.toolStripComboBoxCellWidth.TextChanged += new EventHandler(CellWidthChange);
			this.toolStripComboBoxCellHeight.TextChanged += new EventHandler(CellHeightChange);
			this.panelEx1.ClientSizeChanged += new EventHandler(panelEx1_ClientSizeChanged);
			if (disabled)
            {
                this.eventSwitchex.Enable();
            }
           
            // These run after the switch is re-enabled, so selecting default font, size and
            // cell-size items raises their change events.
            InitFontCbo();
			InitFontsizeComboBox();
			InitCellSizeComboBox();

		}

		/// <summary>
		/// Reconfigures both colour buttons for the screen colour type and for whether grayLevel
		/// allows gray shades.
		/// </summary>
		public void ChangeColor()
		{
			MainTools.SetColorMode(this.colorButtonCell, this.clrType, BITools.HasGrayLevel(this.grayLevel), false);
			MainTools.SetColorMode(this.colorButtonLine, this.clrType, BITools.HasGrayLevel(this.grayLevel), false);
		}
		
		/// <summary>
		/// Parses the typed width and clamps bad input to 50, then sends it as both message
		/// parameters. For example "120" gives 120, while "600" and "abc" both give 50; 0 through
		/// 500 pass unchanged.
		/// </summary>
		private void CellWidthChange(object sender,EventArgs e)
		{
			int width = 50;
			try
			{
				width = int.Parse(this.toolStripComboBoxCellWidth.Text);
				
			}
			catch
			{
				width = 50;
			}
			if (width > 500 || width < 0)
			{
				width = 50;
			}
			GdiStruct.SendMessage(this.gridCtrlHandle, Msg_CellWidth, width, (IntPtr)width);
		}

		private void CellHeightChange(object sender, EventArgs e)
		{
			int height = 50;
			try
			{
				height = int.Parse(this.toolStripComboBoxCellHeight.Text);

			}
			catch
			{
				height = 50;
			}
			if (height > 500 || height < 0)
			{
				height = 50;
			}
			GdiStruct.SendMessage(this.gridCtrlHandle, Msg_CellHeight, height, (IntPtr)height);
		}


		/// <summary>
		/// Loads an Excel file, lets the user pick a sheet, and inserts the sheet's text content
		/// into the grid. A failed open or an empty sheet shows a message and stops.
		/// </summary>
		private void OpenXlsClick(object sender,EventArgs e)
		{
			string errstr;
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = Properties.Resources.ExcelFileFilter;
				if (DialogResult.OK == dlg.ShowDialog())
				{
					bool ret=ExcelHelper.OpenExcel(dlg.FileName,out errstr);
					if (!ret)
					{
                        MessageBox.Show(string.Format("{0}:\n\n{1}", Form1.GetXmlString("OpenFileFail"), errstr));
                        return;
					}
					using (FormSelectExcelSheet frm = new FormSelectExcelSheet(ExcelHelper.GetSheetNames()))
					if (DialogResult.OK == frm.ShowDialog())
					{				
						string sheetstring=ExcelHelper.GetSheetStringContent(frm.SheetName);
						if (string.IsNullOrEmpty(sheetstring))
						{
                            MessageBox.Show(Form1.GetXmlString("EmptyExcelSheet"));
							return;
						}
						//把表格数据存入剪贴板再从剪贴板容插入到表格控件中
						Clipboard.SetText(sheetstring);
						toolStripButton3_Click(null, EventArgs.Empty);		
						
						var sheet=ExcelHelper.GetSheet(frm.SheetName);
						if (null != sheet)
						{
							for (int i = 0; i < sheet.NumMergedRegions; ++i)
							{
								var region = sheet.GetMergedRegion(i);
							}
						}
					}
				}
			
			}
		}

		/// <summary>
		/// Fills the font list in sorted order and selects the default font. Because the box is a
		/// DropDownList, setting Text to a name that is not in the list leaves SelectedIndex at -1.
		/// In that case it falls back to Arial, and then to the first font.
		/// </summary>
		private void InitFontCbo()
		{
			List<string> lst = GdiStruct.GetFonts();
			lst.Sort();
			this.toolStripComboBoxFont.Items.Clear();
			foreach (string item in lst)
			{
				this.toolStripComboBoxFont.Items.Add(item);
			}
			
			this.toolStripComboBoxFont.Text = Tools.GetDefaultFontname();
			Logger.Log(string.Format("default fontname:{0}", Tools.GetDefaultFontname()));
			//!!!特别注意:SelectedIndex是从0开始的，0就是选择了第一项，而不是不选择。
			if (this.toolStripComboBoxFont.SelectedIndex < 0)
			{
				this.toolStripComboBoxFont.Text = "Arial";
				if (this.toolStripComboBoxFont.SelectedIndex < 0)
				{
					this.toolStripComboBoxFont.SelectedIndex = 0;
				}
			}

		}

		/// <summary>
		/// Replaces the designer's size items with 8 to 100 inclusive (93 entries) and selects 8.
		/// </summary>
		private void InitFontsizeComboBox()
		{
			this.toolStripTextBoxFontSize.Items.Clear();
			for (int i = 8; i < 101; ++i)
			{
				this.toolStripTextBoxFontSize.Items.Add(i);
			}
			this.toolStripTextBoxFontSize.SelectedIndex = 0;
		}

		/// <summary>
		/// Offers 10, 20, …, 500 (50 entries) for both width and height, inside the 0–500 range
		/// CellWidthChange accepts, and selects 10.
		/// </summary>
		private void InitCellSizeComboBox()
		{
			this.toolStripComboBoxCellWidth.Items.Clear();
			this.toolStripComboBoxCellHeight.Items.Clear();
			for (int i = 10; i < 501; i += 10)
			{
				this.toolStripComboBoxCellWidth.Items.Add(i);
				this.toolStripComboBoxCellHeight.Items.Add(i);
			}
			this.toolStripComboBoxCellWidth.SelectedIndex = 0;
			this.toolStripComboBoxCellHeight.SelectedIndex = 0;
		}

		/// <summary>
		/// Sends the full current formatting state, not just the changed field, with mask naming
		/// the field that changed. Ignored while eventSwitchex is disabled.
		/// </summary>
		private void CellFontChange(object sender, EventArgs e)
		{
			if (this.eventSwitchex.Enabled)
			{
				FontParam fp = new FontParam();
				if (sender == this.toolStripComboBoxFont)
				{
					fp.mask = 1;
				}
				else if (sender == this.toolStripTextBoxFontSize)
				{
					fp.mask = 2;
				}
				else if (sender == this.toolStripButtonBold || sender == this.toolStripButtonItalic || sender == this.toolStripButtonUnderline)
				{
					fp.mask = 3;
				}
				else if (sender == this.toolStripButtonLeft || sender == this.toolStripButtonCenter || sender == this.toolStripButtonRight)
				{
					fp.mask = 4;
				}
				else if (sender == this.toolStripButtonTop || sender == this.toolStripButtonCenterV || sender == this.toolStripButtonBottom)
				{
					fp.mask = 5;
				}
				else if (sender == this.colorButtonCell)
				{
					fp.mask = 6;
				}
				else if (sender == this.colorButtonLine)
				{
					fp.mask = 7;
				}
				
				fp.name = this.toolStripComboBoxFont.Text;
				try
				{
					// An unparsable size falls back to 9. Setting the text to "9" raises
					// TextChanged and re-enters this method once, and that call parses
					// successfully.
					fp.size = Convert.ToInt32(this.toolStripTextBoxFontSize.Text);

				}
				catch
				{
					fp.size = 9;
					this.toolStripTextBoxFontSize.Text = "9";
				}
				
				if (this.toolStripButtonBold.Checked)
					fp.bold = 1;
				else fp.bold = 0;

				if (this.toolStripButtonItalic.Checked)
					fp.italic = 1;
				else fp.italic = 0;

				if (this.toolStripButtonUnderline.Checked)
					fp.underline = 1;
				else fp.underline = 0;
				
				// Only one button per group is kept checked by the click handlers; if none is
				// checked, alignH or alignV stays 0.
				if (this.toolStripButtonLeft.Checked)
					fp.alignH = AlignH_Left;
				else if (this.toolStripButtonCenter.Checked)
					fp.alignH = AlignH_Center;
				else if (this.toolStripButtonRight.Checked)
					fp.alignH = AlignH_Right;

				if (this.toolStripButtonTop.Checked)
					fp.alignV = AlignV_Top;
				else if (this.toolStripButtonCenterV.Checked)
					fp.alignV = AlignV_Center;
				else if (this.toolStripButtonBottom.Checked)
					fp.alignV = AlignV_Bottom;

				// Sent as Win32 colours, 0x00BBGGRR, red in the low byte as the grid reports them
				// back in DefWndProc.
				fp.cellColor = ColorTranslator.ToWin32(this.colorButtonCell.Color);
				fp.gridLineColor = ColorTranslator.ToWin32(this.colorButtonLine.Color);

				GdiStruct.COPYDATASTRUCT copy = new GdiStruct.COPYDATASTRUCT();

				// The struct is marshalled into a pinned byte buffer so the native string pointer
				// for name and the other fields sit at a fixed address for WM_COPYDATA.
				int FontParamSize = Marshal.SizeOf(typeof(FontParam));

				byte[] buffer = new byte[FontParamSize];

				GCHandle pin = GCHandle.Alloc(buffer, GCHandleType.Pinned);

				IntPtr ptr = pin.AddrOfPinnedObject();

				Marshal.StructureToPtr(fp, ptr, false);
				
				copy.lpData = ptr.ToInt32();
				copy.cbData = FontParamSize;

				// 0x4A is WM_COPYDATA. SendMessage returns only after the receiver has handled the
				// copied data, so the buffer can be released right after.
				GdiStruct.SendMessage(this.gridCtrlHandle.ToInt32(), 0x4A, 0, ref copy);
				// Frees the native string that StructureToPtr allocated for name; this must happen
				// before the pin is released, while ptr is still valid.
				Marshal.DestroyStructure(ptr, typeof(FontParam));
				pin.Free();
			}
		}

		private void toolStripButtonMergeCells_Click(object sender, EventArgs e)
		{
			GdiStruct.SendMessage(this.gridCtrlHandle, Msg_MergeCells, 0, (IntPtr)0);
		}
		
		private void toolStripButtonSplitCells_Click(object sender, EventArgs e)
		{
			GdiStruct.SendMessage(this.gridCtrlHandle, Msg_SplitCells, 0, (IntPtr)0);
		}

		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			GdiStruct.SendMessage(this.gridCtrlHandle, Msg_Copy, 0, (IntPtr)0);
		}

		private void toolStripButtonAddColumn_Click(object sender, EventArgs e)
		{
			GdiStruct.SendMessage(this.gridCtrlHandle, Msg_AddColumn, 0, (IntPtr)0);
		}

		private void toolStripButtonDelColumn_Click(object sender, EventArgs e)
		{
			GdiStruct.SendMessage(this.gridCtrlHandle, Msg_DelColumn, 0, (IntPtr)0);
		}

		private void toolStripButtonAddRow_Click(object sender, EventArgs e)
		{
			GdiStruct.SendMessage(this.gridCtrlHandle, Msg_AddRow, 0, (IntPtr)0);
		}

		private void toolStripButtonDelRow_Click(object sender, EventArgs e)
		{
			GdiStruct.SendMessage(this.gridCtrlHandle, Msg_DelRow, 0, (IntPtr)0);
		}

		/// <summary>
		/// Style buttons toggle their own checked state; the alignment handlers below instead check
		/// one button and clear the other two in the group.
		/// </summary>
		private void toolStripButtonBold_Click(object sender, EventArgs e)
		{
			this.toolStripButtonBold.Checked = !this.toolStripButtonBold.Checked;
			CellFontChange(sender, null);
		}

		private void toolStripButtonItalic_Click(object sender, EventArgs e)
		{
			this.toolStripButtonItalic.Checked = !this.toolStripButtonItalic.Checked;
			CellFontChange(sender, null);
		}

		private void toolStripButtonUnderline_Click(object sender, EventArgs e)
		{
			this.toolStripButtonUnderline.Checked = !this.toolStripButtonUnderline.Checked;
			CellFontChange(sender, null);
		}
		
		private void toolStripButtonLeft_Click(object sender, EventArgs e)
		{
			this.toolStripButtonLeft.Checked = true;
			this.toolStripButtonCenter.Checked = false;
			this.toolStripButtonRight.Checked = false;
			CellFontChange(sender, null);
		}

		private void toolStripButtonCenter_Click(object sender, EventArgs e)
		{
			this.toolStripButtonCenter.Checked = true;
			this.toolStripButtonLeft.Checked = false;
			this.toolStripButtonRight.Checked = false;
			CellFontChange(sender, null);
		}
		
		private void toolStripButtonRight_Click(object sender, EventArgs e)
		{
			this.toolStripButtonRight.Checked = true;
			this.toolStripButtonCenter.Checked = false;
			this.toolStripButtonLeft.Checked = false;
			CellFontChange(sender, null);
		}

		private void toolStripButtonTop_Click(object sender, EventArgs e)
		{
			this.toolStripButtonTop.Checked = true;
			this.toolStripButtonCenterV.Checked = false;
			this.toolStripButtonBottom.Checked = false;
			CellFontChange(sender, null);
		}

		private void toolStripButtonCenterV_Click(object sender, EventArgs e)
		{
			this.toolStripButtonCenterV.Checked = true;
			this.toolStripButtonTop.Checked = false;
			this.toolStripButtonBottom.Checked = false;
			CellFontChange(sender, null);
		}

		private void toolStripButtonBottom_Click(object sender, EventArgs e)
		{
			this.toolStripButtonBottom.Checked = true;
			this.toolStripButtonCenterV.Checked = false;
			this.toolStripButtonTop.Checked = false;
			CellFontChange(sender, null);
		}

		/// <summary>
		/// Closing the window always saves, the same as the save button.
		/// </summary>
		private void Frm_Grid_FormClosed(object sender, FormClosedEventArgs e)
		{
			Save();
		}

		private void Frm_Grid_MouseEnter(object sender, EventArgs e)
		{
		}

		private void toolStrip2_MouseEnter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Line width levels 1, 2 and 3 are passed as both message parameters.
		/// </summary>
		private void thinToolStripMenuItem_Click(object sender, EventArgs e)
		{
			GdiStruct.SendMessage(this.gridCtrlHandle, Msg_LineWidth, 1, (IntPtr)1);
		}
		private void mediumToolStripMenuItem_Click(object sender, EventArgs e)
		{
			GdiStruct.SendMessage(this.gridCtrlHandle, Msg_LineWidth, 2, (IntPtr)2);
		}
		private void thickToolStripMenuItem_Click(object sender, EventArgs e)
		{
			GdiStruct.SendMessage(this.gridCtrlHandle, Msg_LineWidth, 3, (IntPtr)3);
		}

		//剪切
		private void toolStripButton2_Click(object sender, EventArgs e)
		{
			GdiStruct.SendMessage(this.gridCtrlHandle, Msg_Cut, 0, (IntPtr)0);
		}

		//粘贴
		private void toolStripButton3_Click(object sender, EventArgs e)
		{
			GdiStruct.SendMessage(this.gridCtrlHandle, Msg_Paste, 0, (IntPtr)0);
		}

		/// <summary>
		/// The grid reports the selected cell's formatting with WM_COPYDATA. The form copies it
		/// into the toolbar with eventSwitchex disabled, so setting Text and Checked does not send
		/// the values straight back through CellFontChange.
		/// </summary>
		protected override void DefWndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case 0x4A:
					{
						GdiStruct.COPYDATASTRUCT cs = (GdiStruct.COPYDATASTRUCT)m.GetLParam(typeof(GdiStruct.COPYDATASTRUCT));
						// Reading fp.name marshals the UTF-16 string the grid's pointer refers to.
						FontParam fp = (FontParam)Marshal.PtrToStructure((IntPtr)cs.lpData, typeof(FontParam));
						var disabled = this.eventSwitchex.TryDisable();
						this.toolStripComboBoxFont.Text = fp.name;
						this.toolStripTextBoxFontSize.Text = fp.size.ToString();
						this.toolStripButtonBold.Checked = (fp.bold == 1);
						this.toolStripButtonItalic.Checked = (fp.italic == 1);
						this.toolStripButtonUnderline.Checked = (fp.underline == 1);
						this.toolStripButtonLeft.Checked = (fp.alignH == AlignH_Left);
						this.toolStripButtonCenter.Checked = (fp.alignH == AlignH_Center);
						this.toolStripButtonRight.Checked = (fp.alignH == AlignH_Right);
						this.toolStripButtonTop.Checked = (fp.alignV == AlignV_Top);
						this.toolStripButtonCenterV.Checked = (fp.alignV == AlignV_Center);
						this.toolStripButtonBottom.Checked = (fp.alignV == AlignV_Bottom);

						

						// The low byte becomes red, the next byte green and the third byte blue,
						// with alpha forced to 0xFF. For example, 0x00FF8040 gives 0xFF4080FF. The
						// line colour field is not read back.
						byte red = (byte)fp.cellColor;
						byte green = (byte)(fp.cellColor >> 8);
						byte blue = (byte)(fp.cellColor >> 16);
						this.colorButtonCell.Color = Color.FromArgb(unchecked((int)0xff000000) + (red << 16) + (green << 8) + blue);

						if (disabled)
						{
							this.eventSwitchex.Enable();
						}
					}
					break;
				default:
					base.DefWndProc(ref m);
					break;
			}
		}

		private ScreenColorType clrType;
		private int grayLevel;
		
		private void Frm_Grid_Shown(object sender, EventArgs e)
		{
			// The order matters: create the control, place it inside panelEx1, give it its paths,
			// then size it. LoadFile comes after the paths, since it relies on what SetBinPath and
			// SetBmpPath set.
			this.gridCtrlHandle = NewCtrl();
			GdiStruct.SetParent(gridCtrlHandle, panelEx1.Handle);
			SetBmpPath(this.bmpPath);
			SetBinPath(this.binPath);
			GridSizeChange();
			if (this.mode == Mode.Load)
			{	
				//一定要显示窗口之后，再从文件中读数据显示，如果没有显示窗口就加载文件，可能取得的控件大小不对
				//,可能造成加载文件数据之后又把控件变大到显示窗口的大小，调用GridSizeChange也没用，
				//因为读文件完成之后才变大，如果读文件完成之后的控件变大，读文件在前，可能会覆盖读文件在前的数据
				LoadFile();
			}
			shown = true;
		}

		private void panelEx1_ClientSizeChanged(object sender, EventArgs e)
		{
			if (this.shown)
				GridSizeChange();
		}

		private void GridSizeChange()
		{
			//把包容它的size参数传给子控件，这样如果连接时到包容表格控件的每个小格间有相交的线
			//就不会超出滚动条的灰色底色，否则还是会超出滚动条的灰色底色
			SetSize(this.panelEx1.Width, this.panelEx1.Height);

		}

		private void toolStripButton4_Click(object sender, EventArgs e)
		{
			Save();
		}
	}
}
