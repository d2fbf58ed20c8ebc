namespace simpleledecs
{
	partial class FormGrid
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGrid));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonOpenXls = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripComboBoxFont = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripTextBoxFontSize = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonBold = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonItalic = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonUnderline = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonLeft = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonCenter = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonRight = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonTop = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonCenterV = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonBottom = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabelTextColor = new System.Windows.Forms.ToolStripLabel();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonAddRow = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonAddColumn = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonDelRow = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDelColumn = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonMergeCells = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSplitCells = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
			this.thinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mediumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.thickToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripComboBoxCellWidth = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripComboBoxCellHeight = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabelLineColor = new System.Windows.Forms.ToolStripLabel();
			this.panelEx1 = new System.Windows.Forms.Panel();
			this.colorButtonCell = new ColorButton();
			this.colorButtonLine = new ColorButton();
			this.toolStrip1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButtonOpenXls,
			this.toolStripSeparator8,
			this.toolStripButton4,
			this.toolStripSeparator13,
			this.toolStripButton1,
			this.toolStripSeparator9,
			this.toolStripButton2,
			this.toolStripSeparator10,
			this.toolStripButton3,
			this.toolStripSeparator1,
			this.toolStripComboBoxFont,
			this.toolStripTextBoxFontSize,
			this.toolStripSeparator2,
			this.toolStripButtonBold,
			this.toolStripButtonItalic,
			this.toolStripButtonUnderline,
			this.toolStripSeparator3,
			this.toolStripButtonLeft,
			this.toolStripButtonCenter,
			this.toolStripButtonRight,
			this.toolStripSeparator4,
			this.toolStripButtonTop,
			this.toolStripButtonCenterV,
			this.toolStripButtonBottom,
			this.toolStripSeparator12,
			this.toolStripLabelTextColor});
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			// 
			// toolStripButtonOpenXls
			// 
			resources.ApplyResources(this.toolStripButtonOpenXls, "toolStripButtonOpenXls");
			this.toolStripButtonOpenXls.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonOpenXls.Image = global::simpleledecs.Properties.Resources.excel24;
			this.toolStripButtonOpenXls.Name = "toolStripButtonOpenXls";
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
			// 
			// toolStripButton4
			// 
			resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
			this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton4.Image = global::simpleledecs.Properties.Resources.excelsave;
			this.toolStripButton4.Name = "toolStripButton4";
			this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
			// 
			// toolStripButton1
			// 
			resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = global::simpleledecs.Properties.Resources.cpy;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
			// 
			// toolStripButton2
			// 
			resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
			this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton2.Image = global::simpleledecs.Properties.Resources.cut;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
			// 
			// toolStripButton3
			// 
			resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
			this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton3.Image = global::simpleledecs.Properties.Resources.paste;
			this.toolStripButton3.Name = "toolStripButton3";
			this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// toolStripComboBoxFont
			// 
			this.toolStripComboBoxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolStripComboBoxFont.Name = "toolStripComboBoxFont";
			resources.ApplyResources(this.toolStripComboBoxFont, "toolStripComboBoxFont");
			this.toolStripComboBoxFont.Sorted = true;
			this.toolStripComboBoxFont.SelectedIndexChanged += new System.EventHandler(this.CellFontChange);
			// 
			// toolStripTextBoxFontSize
			// 
			this.toolStripTextBoxFontSize.Items.AddRange(new object[] {
			resources.GetString("toolStripTextBoxFontSize.Items"),
			resources.GetString("toolStripTextBoxFontSize.Items1"),
			resources.GetString("toolStripTextBoxFontSize.Items2"),
			resources.GetString("toolStripTextBoxFontSize.Items3"),
			resources.GetString("toolStripTextBoxFontSize.Items4"),
			resources.GetString("toolStripTextBoxFontSize.Items5"),
			resources.GetString("toolStripTextBoxFontSize.Items6"),
			resources.GetString("toolStripTextBoxFontSize.Items7"),
			resources.GetString("toolStripTextBoxFontSize.Items8"),
			resources.GetString("toolStripTextBoxFontSize.Items9"),
			resources.GetString("toolStripTextBoxFontSize.Items10"),
			resources.GetString("toolStripTextBoxFontSize.Items11"),
			resources.GetString("toolStripTextBoxFontSize.Items12"),
			resources.GetString("toolStripTextBoxFontSize.Items13"),
			resources.GetString("toolStripTextBoxFontSize.Items14")});
			this.toolStripTextBoxFontSize.Name = "toolStripTextBoxFontSize";
			resources.ApplyResources(this.toolStripTextBoxFontSize, "toolStripTextBoxFontSize");
			this.toolStripTextBoxFontSize.TextChanged += new System.EventHandler(this.CellFontChange);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// toolStripButtonBold
			// 
			resources.ApplyResources(this.toolStripButtonBold, "toolStripButtonBold");
			this.toolStripButtonBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonBold.Image = global::simpleledecs.Properties.Resources.bold24;
			this.toolStripButtonBold.Name = "toolStripButtonBold";
			this.toolStripButtonBold.Click += new System.EventHandler(this.toolStripButtonBold_Click);
			// 
			// toolStripButtonItalic
			// 
			resources.ApplyResources(this.toolStripButtonItalic, "toolStripButtonItalic");
			this.toolStripButtonItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonItalic.Image = global::simpleledecs.Properties.Resources.italic24;
			this.toolStripButtonItalic.Name = "toolStripButtonItalic";
			this.toolStripButtonItalic.Click += new System.EventHandler(this.toolStripButtonItalic_Click);
			// 
			// toolStripButtonUnderline
			// 
			resources.ApplyResources(this.toolStripButtonUnderline, "toolStripButtonUnderline");
			this.toolStripButtonUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonUnderline.Image = global::simpleledecs.Properties.Resources.underline24;
			this.toolStripButtonUnderline.Name = "toolStripButtonUnderline";
			this.toolStripButtonUnderline.Click += new System.EventHandler(this.toolStripButtonUnderline_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// toolStripButtonLeft
			// 
			resources.ApplyResources(this.toolStripButtonLeft, "toolStripButtonLeft");
			this.toolStripButtonLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonLeft.Image = global::simpleledecs.Properties.Resources.left24;
			this.toolStripButtonLeft.Name = "toolStripButtonLeft";
			this.toolStripButtonLeft.Click += new System.EventHandler(this.toolStripButtonLeft_Click);
			// 
			// toolStripButtonCenter
			// 
			resources.ApplyResources(this.toolStripButtonCenter, "toolStripButtonCenter");
			this.toolStripButtonCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonCenter.Image = global::simpleledecs.Properties.Resources.center24;
			this.toolStripButtonCenter.Name = "toolStripButtonCenter";
			this.toolStripButtonCenter.Click += new System.EventHandler(this.toolStripButtonCenter_Click);
			// 
			// toolStripButtonRight
			// 
			resources.ApplyResources(this.toolStripButtonRight, "toolStripButtonRight");
			this.toolStripButtonRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonRight.Image = global::simpleledecs.Properties.Resources.right24;
			this.toolStripButtonRight.Name = "toolStripButtonRight";
			this.toolStripButtonRight.Click += new System.EventHandler(this.toolStripButtonRight_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// toolStripButtonTop
			// 
			resources.ApplyResources(this.toolStripButtonTop, "toolStripButtonTop");
			this.toolStripButtonTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonTop.Image = global::simpleledecs.Properties.Resources.top;
			this.toolStripButtonTop.Name = "toolStripButtonTop";
			this.toolStripButtonTop.Click += new System.EventHandler(this.toolStripButtonTop_Click);
			// 
			// toolStripButtonCenterV
			// 
			resources.ApplyResources(this.toolStripButtonCenterV, "toolStripButtonCenterV");
			this.toolStripButtonCenterV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonCenterV.Image = global::simpleledecs.Properties.Resources.vcenter;
			this.toolStripButtonCenterV.Name = "toolStripButtonCenterV";
			this.toolStripButtonCenterV.Click += new System.EventHandler(this.toolStripButtonCenterV_Click);
			// 
			// toolStripButtonBottom
			// 
			resources.ApplyResources(this.toolStripButtonBottom, "toolStripButtonBottom");
			this.toolStripButtonBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonBottom.Image = global::simpleledecs.Properties.Resources.vdown;
			this.toolStripButtonBottom.Name = "toolStripButtonBottom";
			this.toolStripButtonBottom.Click += new System.EventHandler(this.toolStripButtonBottom_Click);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
			// 
			// toolStripLabelTextColor
			// 
			this.toolStripLabelTextColor.Name = "toolStripLabelTextColor";
			resources.ApplyResources(this.toolStripLabelTextColor, "toolStripLabelTextColor");
			// 
			// toolStrip2
			// 
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButtonAddRow,
			this.toolStripButtonAddColumn,
			this.toolStripSeparator5,
			this.toolStripButtonDelRow,
			this.toolStripButtonDelColumn,
			this.toolStripSeparator6,
			this.toolStripButtonMergeCells,
			this.toolStripButtonSplitCells,
			this.toolStripSeparator7,
			this.toolStripSplitButton1,
			this.toolStripSeparator11,
			this.toolStripLabel1,
			this.toolStripComboBoxCellWidth,
			this.toolStripLabel3,
			this.toolStripComboBoxCellHeight,
			this.toolStripSeparator14,
			this.toolStripLabelLineColor});
			resources.ApplyResources(this.toolStrip2, "toolStrip2");
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.MouseEnter += new System.EventHandler(this.toolStrip2_MouseEnter);
			// 
			// toolStripButtonAddRow
			// 
			resources.ApplyResources(this.toolStripButtonAddRow, "toolStripButtonAddRow");
			this.toolStripButtonAddRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonAddRow.Image = global::simpleledecs.Properties.Resources.addrow;
			this.toolStripButtonAddRow.Name = "toolStripButtonAddRow";
			this.toolStripButtonAddRow.Click += new System.EventHandler(this.toolStripButtonAddRow_Click);
			// 
			// toolStripButtonAddColumn
			// 
			resources.ApplyResources(this.toolStripButtonAddColumn, "toolStripButtonAddColumn");
			this.toolStripButtonAddColumn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonAddColumn.Image = global::simpleledecs.Properties.Resources.addcol;
			this.toolStripButtonAddColumn.Name = "toolStripButtonAddColumn";
			this.toolStripButtonAddColumn.Click += new System.EventHandler(this.toolStripButtonAddColumn_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// toolStripButtonDelRow
			// 
			resources.ApplyResources(this.toolStripButtonDelRow, "toolStripButtonDelRow");
			this.toolStripButtonDelRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDelRow.Image = global::simpleledecs.Properties.Resources.delrow;
			this.toolStripButtonDelRow.Name = "toolStripButtonDelRow";
			this.toolStripButtonDelRow.Click += new System.EventHandler(this.toolStripButtonDelRow_Click);
			// 
			// toolStripButtonDelColumn
			// 
			resources.ApplyResources(this.toolStripButtonDelColumn, "toolStripButtonDelColumn");
			this.toolStripButtonDelColumn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDelColumn.Image = global::simpleledecs.Properties.Resources.delcol;
			this.toolStripButtonDelColumn.Name = "toolStripButtonDelColumn";
			this.toolStripButtonDelColumn.Click += new System.EventHandler(this.toolStripButtonDelColumn_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// toolStripButtonMergeCells
			// 
			resources.ApplyResources(this.toolStripButtonMergeCells, "toolStripButtonMergeCells");
			this.toolStripButtonMergeCells.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonMergeCells.Image = global::simpleledecs.Properties.Resources.mergecell;
			this.toolStripButtonMergeCells.Name = "toolStripButtonMergeCells";
			this.toolStripButtonMergeCells.Click += new System.EventHandler(this.toolStripButtonMergeCells_Click);
			// 
			// toolStripButtonSplitCells
			// 
			resources.ApplyResources(this.toolStripButtonSplitCells, "toolStripButtonSplitCells");
			this.toolStripButtonSplitCells.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSplitCells.Image = global::simpleledecs.Properties.Resources.split;
			this.toolStripButtonSplitCells.Name = "toolStripButtonSplitCells";
			this.toolStripButtonSplitCells.Click += new System.EventHandler(this.toolStripButtonSplitCells_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
			// 
			// toolStripSplitButton1
			// 
			resources.ApplyResources(this.toolStripSplitButton1, "toolStripSplitButton1");
			this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.thinToolStripMenuItem,
			this.mediumToolStripMenuItem,
			this.thickToolStripMenuItem});
			this.toolStripSplitButton1.Image = global::simpleledecs.Properties.Resources.line;
			this.toolStripSplitButton1.Name = "toolStripSplitButton1";
			// 
			// thinToolStripMenuItem
			// 
			this.thinToolStripMenuItem.Name = "thinToolStripMenuItem";
			resources.ApplyResources(this.thinToolStripMenuItem, "thinToolStripMenuItem");
			this.thinToolStripMenuItem.Click += new System.EventHandler(this.thinToolStripMenuItem_Click);
			// 
			// mediumToolStripMenuItem
			// 
			this.mediumToolStripMenuItem.Name = "mediumToolStripMenuItem";
			resources.ApplyResources(this.mediumToolStripMenuItem, "mediumToolStripMenuItem");
			this.mediumToolStripMenuItem.Click += new System.EventHandler(this.mediumToolStripMenuItem_Click);
			// 
			// thickToolStripMenuItem
			// 
			this.thickToolStripMenuItem.Name = "thickToolStripMenuItem";
			resources.ApplyResources(this.thickToolStripMenuItem, "thickToolStripMenuItem");
			this.thickToolStripMenuItem.Click += new System.EventHandler(this.thickToolStripMenuItem_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
			// 
			// toolStripComboBoxCellWidth
			// 
			resources.ApplyResources(this.toolStripComboBoxCellWidth, "toolStripComboBoxCellWidth");
			this.toolStripComboBoxCellWidth.Items.AddRange(new object[] {
			resources.GetString("toolStripComboBoxCellWidth.Items"),
			resources.GetString("toolStripComboBoxCellWidth.Items1"),
			resources.GetString("toolStripComboBoxCellWidth.Items2"),
			resources.GetString("toolStripComboBoxCellWidth.Items3"),
			resources.GetString("toolStripComboBoxCellWidth.Items4"),
			resources.GetString("toolStripComboBoxCellWidth.Items5"),
			resources.GetString("toolStripComboBoxCellWidth.Items6"),
			resources.GetString("toolStripComboBoxCellWidth.Items7"),
			resources.GetString("toolStripComboBoxCellWidth.Items8")});
			this.toolStripComboBoxCellWidth.Name = "toolStripComboBoxCellWidth";
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Name = "toolStripLabel3";
			resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
			// 
			// toolStripComboBoxCellHeight
			// 
			resources.ApplyResources(this.toolStripComboBoxCellHeight, "toolStripComboBoxCellHeight");
			this.toolStripComboBoxCellHeight.Items.AddRange(new object[] {
			resources.GetString("toolStripComboBoxCellHeight.Items"),
			resources.GetString("toolStripComboBoxCellHeight.Items1"),
			resources.GetString("toolStripComboBoxCellHeight.Items2"),
			resources.GetString("toolStripComboBoxCellHeight.Items3"),
			resources.GetString("toolStripComboBoxCellHeight.Items4"),
			resources.GetString("toolStripComboBoxCellHeight.Items5"),
			resources.GetString("toolStripComboBoxCellHeight.Items6"),
			resources.GetString("toolStripComboBoxCellHeight.Items7"),
			resources.GetString("toolStripComboBoxCellHeight.Items8")});
			this.toolStripComboBoxCellHeight.Name = "toolStripComboBoxCellHeight";
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
			// 
			// toolStripLabelLineColor
			// 
			this.toolStripLabelLineColor.Name = "toolStripLabelLineColor";
			resources.ApplyResources(this.toolStripLabelLineColor, "toolStripLabelLineColor");
			// 
			// panelEx1
			// 
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.Name = "panelEx1";
			// 
			// colorButtonCell
			// 
			this.colorButtonCell.Automatic = "Automatic";
			this.colorButtonCell.Color = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.colorButtonCell, "colorButtonCell");
			this.colorButtonCell.MoreColors = "More Colors...";
			this.colorButtonCell.Name = "colorButtonCell";
			this.colorButtonCell.UseVisualStyleBackColor = true;
			// 
			// colorButtonLine
			// 
			this.colorButtonLine.Automatic = "Automatic";
			this.colorButtonLine.Color = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.colorButtonLine, "colorButtonLine");
			this.colorButtonLine.MoreColors = "More Colors...";
			this.colorButtonLine.Name = "colorButtonLine";
			this.colorButtonLine.UseVisualStyleBackColor = true;
			// 
			// FormGrid
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.colorButtonLine);
			this.Controls.Add(this.colorButtonCell);
			this.Controls.Add(this.panelEx1);
			this.Controls.Add(this.toolStrip2);
			this.Controls.Add(this.toolStrip1);
			this.Name = "FormGrid";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Frm_Grid_FormClosed);
			this.Shown += new System.EventHandler(this.Frm_Grid_Shown);
			this.MouseEnter += new System.EventHandler(this.Frm_Grid_MouseEnter);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBoxFont;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripButtonBold;
		private System.Windows.Forms.ToolStripButton toolStripButtonItalic;
		private System.Windows.Forms.ToolStripButton toolStripButtonUnderline;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolStripButtonLeft;
		private System.Windows.Forms.ToolStripButton toolStripButtonCenter;
		private System.Windows.Forms.ToolStripButton toolStripButtonRight;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton toolStripButtonTop;
		private System.Windows.Forms.ToolStripButton toolStripButtonCenterV;
		private System.Windows.Forms.ToolStripButton toolStripButtonBottom;
		private System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.ToolStripButton toolStripButtonAddRow;
		private System.Windows.Forms.ToolStripButton toolStripButtonDelRow;
		private System.Windows.Forms.ToolStripButton toolStripButtonAddColumn;
		private System.Windows.Forms.ToolStripButton toolStripButtonDelColumn;
		private System.Windows.Forms.ToolStripButton toolStripButtonMergeCells;
		private System.Windows.Forms.ToolStripButton toolStripButtonSplitCells;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
		private System.Windows.Forms.ToolStripMenuItem thinToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mediumToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem thickToolStripMenuItem;
		private System.Windows.Forms.ToolStripComboBox toolStripTextBoxFontSize;
		private System.Windows.Forms.ToolStripButton toolStripButtonOpenXls;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBoxCellWidth;
		private System.Windows.Forms.ToolStripLabel toolStripLabel3;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBoxCellHeight;
		private System.Windows.Forms.Panel panelEx1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private ColorButton colorButtonCell;
		private ColorButton colorButtonLine;
		private System.Windows.Forms.ToolStripButton toolStripButton4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		private System.Windows.Forms.ToolStripLabel toolStripLabelTextColor;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
		private System.Windows.Forms.ToolStripLabel toolStripLabelLineColor;
	}
}
