namespace simpleledecs
{
    partial class Form1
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
            this.treeView = new System.Windows.Forms.TreeView();
            this.screenPanel = new System.Windows.Forms.Panel();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addScreenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addProgramMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addWatchMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addLunarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addIndustryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomInMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advanceInstructMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addSubtitleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addAnimationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addBackgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.brightnessMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ipSettingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToUdiskMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.sendProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.sendStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.addWeatherMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView.HideSelection = false;
            this.treeView.Name = "treeView";
            this.treeView.Width = 200;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyDown);
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Right;
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Width = 300;
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            // 
            // screenPanel
            // 
            this.screenPanel.AutoScroll = true;
            this.screenPanel.BackColor = System.Drawing.Color.DimGray;
            this.screenPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.screenPanel.Name = "screenPanel";
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.editMenuItem,
            this.addMenuItem,
            this.viewMenuItem,
            this.cardMenuItem,
            this.helpMenuItem});
            this.menuStrip.Name = "menuStrip";
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openMenuItem,
            this.saveMenuItem,
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Text = "File";
            // 
            // openMenuItem
            // 
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openMenuItem.Text = "Open...";
            this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveMenuItem.Text = "Save...";
            this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Text = "Exit";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // editMenuItem
            // 
            this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addScreenMenuItem,
            this.addProgramMenuItem,
            this.deleteMenuItem,
            this.copyMenuItem,
            this.pasteMenuItem,
            this.tableMenuItem});
            this.editMenuItem.Name = "editMenuItem";
            this.editMenuItem.Text = "Edit";
            // 
            // addScreenMenuItem
            // 
            this.addScreenMenuItem.Name = "addScreenMenuItem";
            this.addScreenMenuItem.Text = "Add screen";
            this.addScreenMenuItem.Click += new System.EventHandler(this.addScreenMenuItem_Click);
            // 
            // addProgramMenuItem
            // 
            this.addProgramMenuItem.Name = "addProgramMenuItem";
            this.addProgramMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.addProgramMenuItem.Text = "Add show";
            this.addProgramMenuItem.Click += new System.EventHandler(this.addProgramMenuItem_Click);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Text = "Delete";
            this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Name = "copyMenuItem";
            this.copyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyMenuItem.Text = "Copy";
            this.copyMenuItem.Click += new System.EventHandler(this.copyMenuItem_Click);
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Name = "pasteMenuItem";
            this.pasteMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteMenuItem.Text = "Paste";
            this.pasteMenuItem.Click += new System.EventHandler(this.pasteMenuItem_Click);
            // 
            // tableMenuItem
            // 
            this.tableMenuItem.Name = "tableMenuItem";
            this.tableMenuItem.Text = "Table editor...";
            this.tableMenuItem.Click += new System.EventHandler(this.tableMenuItem_Click);
            // 
            // addMenuItem
            // 
            this.addMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addSubtitleMenuItem,
            this.addAnimationMenuItem,
            this.addBackgroundMenuItem,
            this.addWatchMenuItem,
            this.addLunarMenuItem,
            this.addIndustryMenuItem,
            this.addWeatherMenuItem});
            this.addMenuItem.Name = "addMenuItem";
            this.addMenuItem.Text = "Add";
            // 
            // addSubtitleMenuItem
            // 
            this.addSubtitleMenuItem.Name = "addSubtitleMenuItem";
            this.addSubtitleMenuItem.Text = "Add subtitle";
            this.addSubtitleMenuItem.Click += new System.EventHandler(this.addSubtitleMenuItem_Click);
            // 
            // addAnimationMenuItem
            // 
            this.addAnimationMenuItem.Name = "addAnimationMenuItem";
            this.addAnimationMenuItem.Text = "Add animation";
            this.addAnimationMenuItem.Click += new System.EventHandler(this.addAnimationMenuItem_Click);
            // 
            // addBackgroundMenuItem
            // 
            this.addBackgroundMenuItem.Name = "addBackgroundMenuItem";
            this.addBackgroundMenuItem.Text = "Add background";
            this.addBackgroundMenuItem.Click += new System.EventHandler(this.addBackgroundMenuItem_Click);
            // 
            // addWatchMenuItem
            // 
            this.addWatchMenuItem.Name = "addWatchMenuItem";
            this.addWatchMenuItem.Text = "Add clock";
            this.addWatchMenuItem.Click += new System.EventHandler(this.addWatchMenuItem_Click);
            // 
            // addLunarMenuItem
            // 
            this.addLunarMenuItem.Name = "addLunarMenuItem";
            this.addLunarMenuItem.Text = "Add lunar calendar";
            this.addLunarMenuItem.Click += new System.EventHandler(this.addLunarMenuItem_Click);
            // 
            // addIndustryMenuItem
            // 
            this.addIndustryMenuItem.Name = "addIndustryMenuItem";
            this.addIndustryMenuItem.Text = "Add sensor reading";
            this.addIndustryMenuItem.Click += new System.EventHandler(this.addIndustryMenuItem_Click);
            // 
            // addWeatherMenuItem
            // 
            this.addWeatherMenuItem.Name = "addWeatherMenuItem";
            this.addWeatherMenuItem.Text = "Add weather";
            this.addWeatherMenuItem.Click += new System.EventHandler(this.addWeatherMenuItem_Click);
            // 
            // viewMenuItem
            // 
            this.viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInMenuItem,
            this.zoomOutMenuItem,
            this.previewMenuItem});
            this.viewMenuItem.Name = "viewMenuItem";
            this.viewMenuItem.Text = "View";
            // 
            // zoomInMenuItem
            // 
            this.zoomInMenuItem.Name = "zoomInMenuItem";
            this.zoomInMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Oemplus)));
            this.zoomInMenuItem.Text = "Zoom in";
            this.zoomInMenuItem.Click += new System.EventHandler(this.zoomInMenuItem_Click);
            // 
            // zoomOutMenuItem
            // 
            this.zoomOutMenuItem.Name = "zoomOutMenuItem";
            this.zoomOutMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.OemMinus)));
            this.zoomOutMenuItem.Text = "Zoom out";
            this.zoomOutMenuItem.Click += new System.EventHandler(this.zoomOutMenuItem_Click);
            // 
            // previewMenuItem
            // 
            this.previewMenuItem.Name = "previewMenuItem";
            this.previewMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.previewMenuItem.Text = "Preview";
            this.previewMenuItem.Click += new System.EventHandler(this.previewMenuItem_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateMenuItem,
            this.downloadMenuItem,
            this.advanceInstructMenuItem,
            this.aboutMenuItem});
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Text = "Help";
            // 
            // updateMenuItem
            // 
            this.updateMenuItem.Name = "updateMenuItem";
            this.updateMenuItem.Text = "Update";
            this.updateMenuItem.Click += new System.EventHandler(this.updateMenuItem_Click);
            // 
            // downloadMenuItem
            // 
            this.downloadMenuItem.Name = "downloadMenuItem";
            this.downloadMenuItem.Text = "Download";
            this.downloadMenuItem.Click += new System.EventHandler(this.downloadMenuItem_Click);
            // 
            // advanceInstructMenuItem
            // 
            this.advanceInstructMenuItem.Name = "advanceInstructMenuItem";
            this.advanceInstructMenuItem.Text = "Display parameters";
            this.advanceInstructMenuItem.Click += new System.EventHandler(this.advanceInstructMenuItem_Click);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Text = "About";
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            // 
            // cardMenuItem
            // 
            this.cardMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendMenuItem,
            this.brightnessMenuItem,
            this.ipSettingMenuItem,
            this.firmwareMenuItem,
            this.saveToUdiskMenuItem});
            this.cardMenuItem.Name = "cardMenuItem";
            this.cardMenuItem.Text = "Card";
            // 
            // sendMenuItem
            // 
            this.sendMenuItem.Name = "sendMenuItem";
            this.sendMenuItem.Text = "Send";
            this.sendMenuItem.Click += new System.EventHandler(this.sendMenuItem_Click);
            // 
            // brightnessMenuItem
            // 
            this.brightnessMenuItem.Name = "brightnessMenuItem";
            this.brightnessMenuItem.Text = "Brightness...";
            this.brightnessMenuItem.Click += new System.EventHandler(this.brightnessMenuItem_Click);
            // 
            // ipSettingMenuItem
            // 
            this.ipSettingMenuItem.Name = "ipSettingMenuItem";
            this.ipSettingMenuItem.Text = "Network settings...";
            this.ipSettingMenuItem.Click += new System.EventHandler(this.ipSettingMenuItem_Click);
            // 
            // firmwareMenuItem
            // 
            this.firmwareMenuItem.Name = "firmwareMenuItem";
            this.firmwareMenuItem.Text = "Firmware update...";
            this.firmwareMenuItem.Click += new System.EventHandler(this.firmwareMenuItem_Click);
            // 
            // saveToUdiskMenuItem
            // 
            this.saveToUdiskMenuItem.Name = "saveToUdiskMenuItem";
            this.saveToUdiskMenuItem.Text = "Save to drive";
            this.saveToUdiskMenuItem.Click += new System.EventHandler(this.saveToUdiskMenuItem_Click);
            // 
            // statusStrip: the progress and result of sending
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendProgressBar,
            this.sendStatusLabel});
            this.statusStrip.Name = "statusStrip";
            this.sendProgressBar.Name = "sendProgressBar";
            this.sendStatusLabel.Name = "sendStatusLabel";
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.screenPanel);
            this.Controls.Add(this.propertyGrid);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LED Editor";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Panel screenPanel;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addScreenMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addProgramMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tableMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addWatchMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addLunarMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addIndustryMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomInMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadMenuItem;
        private System.Windows.Forms.ToolStripMenuItem advanceInstructMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addSubtitleMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addAnimationMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addBackgroundMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cardMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendMenuItem;
        private System.Windows.Forms.ToolStripMenuItem brightnessMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ipSettingMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firmwareMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripProgressBar sendProgressBar;
        private System.Windows.Forms.ToolStripStatusLabel sendStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem saveToUdiskMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addWeatherMenuItem;
    }
}
