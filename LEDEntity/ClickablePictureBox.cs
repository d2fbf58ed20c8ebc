/*
 * The picture box that shows a whole show on the screen panel: a click selects the show, and it
 * takes the focus so that the Delete key reaches it. The Delete key goes to OnDelKey when one is
 * set, otherwise it raises deleteItem.
 */
using System;
using System.Windows.Forms;

namespace LEDEntity
{
    public class ClickablePictureBox : PictureBox
    {
        private KeyEventHandler onDelKey;

        public event LEDCommon.Action deleteItem;

        public ClickablePictureBox(EventHandler click)
        {
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
            if (click != null)
                Click += click;
        }

        public KeyEventHandler OnDelKey
        {
            set { onDelKey = value; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (onDelKey != null)
                onDelKey(this, e);
            else if (e.KeyCode == Keys.Delete && deleteItem != null)
                deleteItem();
        }
    }
}
