/*
 * Groups references to one border's settings controls so they can be passed and read together as a
 * single value.
 */
using LEDEntity;



using System.Windows.Forms;

namespace simpleledecs
{
    /// <summary>
    /// Copying this struct copies only the references, so every copy points to the same control
    /// instances.
    /// </summary>
    public struct BorderControls
    {
        public CheckBox chkEnabled;

        public RadioButton chkSingleColor;

        public RadioButton chkDoubleColor;

        public RadioButton chkTripleColor;

        public BmpComboBox cboSingleColor;

        public BmpComboBox cboDoubleColor;

        public BmpComboBox cboTripleColor;

        public ComboBox cboPlayType;

        public ComboBox cboPlaySpeed;
    }
}
