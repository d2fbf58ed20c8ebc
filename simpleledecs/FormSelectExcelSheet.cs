/*
 * Lets the user pick one sheet of a workbook by name; the first is selected at the start, and a
 * double click chooses like OK.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LEDCommon;

namespace simpleledecs
{
    /// <summary>
    /// A fixed dialog listing sheet names. OK, Cancel and a double click each set DialogResult,
    /// which closes the form when it is shown with ShowDialog. SheetName then gives the choice.
    /// </summary>
    public class FormSelectExcelSheet : Form
    {
        private ListBox listBoxSheets;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// The names are listed in the order given. An empty list leaves OK disabled, so Cancel or
        /// Esc is the way out.
        /// </summary>
        public FormSelectExcelSheet(List<string> sheetNames)
        {
            this.listBoxSheets = new ListBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.listBoxSheets.Name = "listBoxSheets";
            this.listBoxSheets.Location = new Point(12, 12);
            this.listBoxSheets.Size = new Size(260, 160);
            // A double click ends the dialog only while some item is selected, so it gives the
            // same result as pressing OK.
            this.listBoxSheets.DoubleClick += (s, e) => { if (this.listBoxSheets.SelectedIndex >= 0) this.DialogResult = DialogResult.OK; };
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.buttonOK.Location = new Point(116, 182);
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Location = new Point(197, 182);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.ClientSize = new Size(284, 217);
            this.Controls.Add(this.listBoxSheets);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            // Enter presses OK and Esc presses Cancel.
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FormSelectExcelSheet";
            this.Text = "Select a sheet";
            this.ResumeLayout(false);
            MultiLanguage.HandleAllControls(this);

            foreach (string name in sheetNames)
            {
                this.listBoxSheets.Items.Add(name);
            }
            // Setting SelectedIndex to 0 on an empty ListBox would throw
            // ArgumentOutOfRangeException. That is why the first item is selected only when there
            // is one.
            if (this.listBoxSheets.Items.Count > 0)
            {
                this.listBoxSheets.SelectedIndex = 0;
            }
            // OK stays disabled for an empty list, so no OK click can come with nothing to select.
            this.buttonOK.Enabled = this.listBoxSheets.Items.Count > 0;
        }

        /// <summary>
        /// The selected sheet's name; null when none is selected.
        /// </summary>
        public string SheetName
        {
            // Items hold the strings as added. The `as` cast turns "nothing selected" into null.
            get { return this.listBoxSheets.SelectedItem as string; }
        }
    }
}
