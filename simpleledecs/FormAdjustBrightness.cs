/*
 * Shows the screens held in a tree node collection as checkable grid rows, lets the operator pick
 * a brightness level and sends it to the ticked screens through the shared GroupSendHelper. The
 * constructor builds the rows, then subscribes the form's own handlers, in that order. A send
 * subscribes three handlers to GroupSendHelper's static events, sets the sending flag and disables
 * the button. Progress callbacks update each row's result cell through Invoke. The GroupSent
 * callback removes the handlers, clears the flag and re-enables the button, and the form cannot
 * close while the flag is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using LEDEntity;
using LEDCommon;
using LEDTools;

namespace simpleledecs
{
	public class FormAdjustBrightness : Form,ILanguage
	{
		private TreeNodeCollection nodes;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
		private System.Windows.Forms.CheckBox checkBoxXSelectall;
		private System.Windows.Forms.Label labelX1;
		private System.Windows.Forms.Button buttonXSend;
		private System.Windows.Forms.ComboBox comboBox1;
		public void ChangeLanguage()
		{
		}
		
		/// <summary>
		/// Runs after HandleAllControls so the column headers get their text from message keys
		/// rather than from the generic control pass.
		/// </summary>
		private void ApplyResource()
		{
			Logger.Log(string.Format("multilanguage:{0}",Name));
			MultiLanguage.HandleAllControls(this);
			Column1.HeaderText = Tools.GetMsgFunc("check");
			Column2.HeaderText = Tools.GetMsgFunc("name");
			Column3.HeaderText = Tools.GetMsgFunc("size");
			Column4.HeaderText = Tools.GetMsgFunc("communication");
			Column5.HeaderText = Tools.GetMsgFunc("result");
			
		}
		
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// The grid must be filled before the brightness index is read from its first row.
		/// SpeedHelper.LoadSpeed runs before SelectedIndex is set, since an index must refer to an
		/// existing item.
		/// </summary>
		public FormAdjustBrightness(TreeNodeCollection nodes)
		{
			InitializeComponent();
			ApplyResource();
			PicturesIconsManagerHelper.LoadIconToForm(this);
			this.nodes = nodes;
			LoadScreensInfo();
			SpeedHelper.LoadSpeed("Brightness",comboBox1);

			// The brightness level is used directly as the combo index: a first screen with
			// ScreenBrightness 5 selects the sixth entry.
			if(this.dataGridView1.Rows.Count>0)
			{
				this.comboBox1.SelectedIndex = (this.dataGridView1.Rows[0].Tag as LEDScreen).ScreenBrightness;
			}else
			{
				this.comboBox1.SelectedIndex = 0;
			}
			
			
			// The handler is attached before Checked is set, so the change re-ticks every row
			// through checkBoxXSelectall_CheckedChanged.
			this.checkBoxXSelectall.CheckedChanged += new EventHandler(checkBoxXSelectall_CheckedChanged);
			this.checkBoxXSelectall.Checked = true;
			this.Closing += FormAdjustBrightness_Closing;
			this.Load += FormLoaded;
			this.buttonXSend.Click+=new EventHandler(buttonXSend_Click);
		}
		
		/// <summary>
		/// With no rows there is nothing to send, and setting DialogResult closes the form when it
		/// is shown as a modal dialog.
		/// </summary>
		void FormLoaded(object sender,EventArgs e)
		{
			if(this.dataGridView1.Rows.Count==0)
			{
				MessageBox.Show(Tools.GetMsgFunc("NoScreensToSend"));
				base.DialogResult = DialogResult.Cancel;
			}
		}
		
		/// <summary>
		/// Blocks closing while a group send is running; sending is cleared only by
		/// GroupSendHelper_GroupSent.
		/// </summary>
		void FormAdjustBrightness_Closing(object sender,CancelEventArgs e)
		{
			if(this.sending)
			{
				MessageBox.Show(Tools.GetMsgFunc("WaitForComm"));
				e.Cancel = true;
			}
		}
		
		private bool sending = false;
		
		/// <summary>
		/// Only nodes whose Tag is an LEDScreen become rows. Cell order must match the five columns
		/// (check, name, size, mode, result), because other methods read cell 0 and write cell 4.
		/// The row Tag keeps the same screen object, so later lookups and brightness writes act on
		/// the tree's screens.
		/// </summary>
		private void LoadScreensInfo()
		{
			this.dataGridView1.Rows.Clear();
			foreach (TreeNode treeNode in this.nodes)
			{
				LEDScreen screen = treeNode.Tag as LEDScreen;
				if (screen == null)
				{
					continue;
				}
				DataGridViewRow row = new DataGridViewRow();
				row.Cells.Add(new DataGridViewCheckBoxCell());
				row.Cells[0].Value = true;
				DataGridViewTextBoxCell nameCell=new DataGridViewTextBoxCell();
				nameCell.Value = screen.Name;
				row.Cells.Add(nameCell);
				DataGridViewTextBoxCell sizeCell = new DataGridViewTextBoxCell();
				// Produces text such as "128 * 32" from width and height.
				sizeCell.Value = screen.ScreenBasicConfig.ScreenWidth + " * " + screen.ScreenBasicConfig.ScreenHeight;
				row.Cells.Add(sizeCell);
				DataGridViewTextBoxCell modeCell = new DataGridViewTextBoxCell();
				modeCell.Value = Tools.GetMsgFunc(screen.ScreenCommunicationMode.ToString());
				row.Cells.Add(modeCell);
				DataGridViewTextBoxCell resultCell=new DataGridViewTextBoxCell();
				resultCell.Value = Tools.GetMsgFunc("Ready");
				row.Cells.Add(resultCell);
				row.Tag = screen;
				this.dataGridView1.Rows.Add(row);
			}
		}
		
		private void checkBoxXSelectall_CheckedChanged(object sender, EventArgs e)
		{
			bool selection = this.checkBoxXSelectall.Checked;
			foreach(DataGridViewRow row in this.dataGridView1.Rows)
			{
				row.Cells[0].Value=selection;
			}
		}
		/// <summary>
		/// Because GroupSendHelper's events are static, the handlers are added for each send and
		/// removed again in GroupSendHelper_GroupSent. The button stays disabled until then, which
		/// keeps a second click from subscribing twice.
		/// </summary>
		private void buttonXSend_Click(object sender, EventArgs e)
		{
			bool anySelected = false;
			for (int i = 0; i < this.GetSendItemCount(); i++)
			{
				if (this.GetSendItemChecked(i))
				{
					anySelected = true;
				}
			}
			if (!anySelected)
			{
				MessageBox.Show(Tools.GetMsgFunc("NoScreenSelected"), Tools.GetRemindString(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			
			GroupSendHelper.ItemSending +=new System.Action<LEDScreen>(GroupSendHelper_ItemSending);
			GroupSendHelper.ItemSent +=new LEDCommon.Action<LEDScreen,string>(GroupSendHelper_ItemSent);
			GroupSendHelper.GroupSent +=new LEDCommon.Action(GroupSendHelper_GroupSent);
			this.sending = true;
			this.buttonXSend.Enabled = false;
			GroupSendHelper.GroupAdjustBright(this.GetSelection());
		}
		/// <summary>
		/// Reading the combo through Invoke lets this run from any thread; on the UI thread Invoke
		/// runs the delegate directly.
		/// </summary>
		int GetBright()
		{
			return (int)Invoke(new LEDCommon.Func<int>(
				delegate {return this.comboBox1.SelectedIndex;}));
		}
		/// <summary>
		/// Removing with new delegate instances works because delegate equality compares target and
		/// method. The Visible checks here and below skip control updates once the form is hidden.
		/// </summary>
		void GroupSendHelper_GroupSent()
		{
			GroupSendHelper.ItemSending -=new System.Action<LEDScreen>(GroupSendHelper_ItemSending);
			GroupSendHelper.ItemSent -=new LEDCommon.Action<LEDScreen,string>(GroupSendHelper_ItemSent);
			GroupSendHelper.GroupSent -=new LEDCommon.Action(GroupSendHelper_GroupSent);
			this.sending = false;
			if(this.Visible)
				Invoke(new LEDCommon.Action(
					delegate{
						this.buttonXSend.Enabled = true;
						MessageBox.Show(Tools.GetMsgFunc("SendFinished"));
					}));
		}
		
		void GroupSendHelper_ItemSent(LEDScreen screen, string result)
		{
			if(this.Visible)
				Invoke(new LEDCommon.Action(
					delegate{ this.ShowCommResult(this.GetIndexByScreen(screen), result);}
				));
		}
		
		void GroupSendHelper_ItemSending(LEDScreen screen)
		{
			if(this.Visible)
			Invoke(new LEDCommon.Action(
				delegate{this.ShowCommResult(this.GetIndexByScreen(screen), Tools.GetMsgFunc("Sending"));}));
		}
		/// <summary>
		/// Matches by reference against the row Tags and returns -1 when no row holds the screen.
		/// </summary>
		int GetIndexByScreen(LEDScreen screen)
		{
			for (int i = 0; i < this.GetSendItemCount(); i++)
			{
				if (this.GetSendingScreen(i) == screen)
				{
					return i;
				}
			}
			return -1;
		}
		/// <summary>
		/// Writes the chosen brightness into each ticked screen object before returning it, so the
		/// change is visible wherever that screen is referenced.
		/// </summary>
		IEnumerable<LEDScreen> GetSelection()
		{
			List<LEDScreen> list = new List<LEDScreen>();
			for (int i = 0; i < this.GetSendItemCount(); i++)
			{
				if (this.GetSendItemChecked(i))
				{
				    this.GetSendingScreen(i).ScreenBrightness= GetBright();
					list.Add(this.GetSendingScreen(i));
				}
			}
			return list;
		}
		private void EnableBtn(bool enable)
		{
			this.buttonXSend.Enabled = enable;
		}
		private int GetSendItemCount()
		{
			return this.dataGridView1.Rows.Count;
		}
		/// <summary>
		/// The cast relies on cell 0 always holding a bool, which LoadScreensInfo and the
		/// select-all handler ensure.
		/// </summary>
		private bool GetSendItemChecked(int index)
		{
			return (bool)this.dataGridView1.Rows[index].Cells[0].Value;
		}
		private LEDScreen GetSendingScreen(int index)
		{
			return this.dataGridView1.Rows[index].Tag as LEDScreen;
		}
		/// <summary>
		/// Invalidate followed by Update repaints the grid at once instead of waiting for the next
		/// paint cycle.
		/// </summary>
		private void ShowCommResult(int sendIndex, string result)
		{
			this.dataGridView1.Rows[sendIndex].Cells[4].Value = Tools.GetMsgFunc(result);
			this.dataGridView1.Invalidate();
			this.dataGridView1.Update();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Column order in AddRange fixes the cell indices used elsewhere. Sizes, positions and
		/// texts come from the form's resources through ApplyResources.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdjustBrightness));
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.checkBoxXSelectall = new System.Windows.Forms.CheckBox();
			this.labelX1 = new System.Windows.Forms.Label();
			this.buttonXSend = new System.Windows.Forms.Button();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			base.SuspendLayout();
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
			{
				this.Column1,
				this.Column2,
				this.Column3,
				this.Column4,
				this.Column5
			});
			resources.ApplyResources(this.dataGridView1, "dataGridView1");
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.RowTemplate.Height = 23;
			resources.ApplyResources(this.Column1, "Column1");
			this.Column1.Name = "Column1";
			this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			resources.ApplyResources(this.Column2, "Column2");
			this.Column2.Name = "Column2";
			resources.ApplyResources(this.Column3, "Column3");
			this.Column3.Name = "Column3";
			resources.ApplyResources(this.Column4, "Column4");
			this.Column4.Name = "Column4";
			resources.ApplyResources(this.Column5, "Column5");
			this.Column5.Name = "Column5";
			resources.ApplyResources(this.checkBoxXSelectall, "checkBoxXSelectall");
			this.checkBoxXSelectall.Name = "checkBoxXSelectall";
			this.checkBoxXSelectall.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.Name = "labelX1";
			this.buttonXSend.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.buttonXSend, "buttonXSend");
			this.buttonXSend.Name = "buttonXSend";
			this.buttonXSend.UseVisualStyleBackColor = true;
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox1, "comboBox1");
			this.comboBox1.Name = "comboBox1";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.comboBox1);
			base.Controls.Add(this.buttonXSend);
			base.Controls.Add(this.labelX1);
			base.Controls.Add(this.checkBoxXSelectall);
			base.Controls.Add(this.dataGridView1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FormAdjustBrightness";
			base.ShowInTaskbar = false;
			base.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
