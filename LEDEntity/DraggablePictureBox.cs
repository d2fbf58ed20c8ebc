/*
 * The picture box of an area, inside its show's picture box. While its area is selected the mouse
 * moves it, or resizes it from the bottom-right corner, in whole LED cells and inside the show
 * less the show's border (its DragLimit). After a move or resize it raises UpdatePosAndSize, and
 * after a resize also SizeChangeByDrag. The Delete key goes to OnDelKey.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LEDTools;

namespace LEDEntity
{
    public class DraggablePictureBox : PictureBox
    {
        /// <summary>
        /// How near the bottom-right corner, in pixels, a press starts a resize.
        /// </summary>
        private const int GripSize = 6;

        private readonly IsSelectedDelegate isSelected;
        private DragInfo dragLimit;
        private KeyEventHandler onDelKey;
        private bool dragging;
        private bool resizing;
        private Point pressedAt;
        private Rectangle pressedBounds;

        public event LEDCommon.Action SizeChangeByDrag;
        public event LEDCommon.Action UpdatePosAndSize;

        public DraggablePictureBox(DragInfo dragLimit, IsSelectedDelegate isSelected, PaintEventHandler paint, MouseEventHandler click)
        {
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
            this.isSelected = isSelected;
            if (paint != null)
                Paint += paint;
            if (click != null)
                MouseDown += click;
            DragLimit = dragLimit;
        }

        /// <summary>
        /// Setting it also puts the box inside the show's picture box the limits belong to.
        /// </summary>
        public DragInfo DragLimit
        {
            get { return dragLimit; }
            set
            {
                dragLimit = value;
                if (value != null && value.Ctrl != null)
                    Parent = value.Ctrl;
            }
        }

        public KeyEventHandler OnDelKey
        {
            set { onDelKey = value; }
        }

        private int CellWidth
        {
            get { return Tools.ZoomNumToCellWidth(dragLimit == null ? 1 : dragLimit.ZoomNum); }
        }

        private bool InGrip(Point p)
        {
            return p.X >= Width - GripSize && p.Y >= Height - GripSize;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || dragLimit == null || isSelected == null || !isSelected())
                return;
            dragging = true;
            resizing = InGrip(e.Location);
            pressedAt = Control.MousePosition;
            pressedBounds = Bounds;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!dragging)
            {
                Cursor = isSelected != null && isSelected() && InGrip(e.Location) ? Cursors.SizeNWSE : Cursors.Default;
                return;
            }
            Point now = Control.MousePosition;
            int cell = CellWidth;
            int dx = (now.X - pressedAt.X) / cell * cell;
            int dy = (now.Y - pressedAt.Y) / cell * cell;
            Rectangle area = LimitArea(cell);
            Rectangle r = pressedBounds;
            if (resizing)
            {
                r.Width = Math.Max(cell, Math.Min(r.Width + dx, area.Right - r.X));
                r.Height = Math.Max(cell, Math.Min(r.Height + dy, area.Bottom - r.Y));
            }
            else
            {
                r.X = Math.Max(area.X, Math.Min(r.X + dx, area.Right - r.Width));
                r.Y = Math.Max(area.Y, Math.Min(r.Y + dy, area.Bottom - r.Height));
            }
            Bounds = r;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!dragging)
                return;
            dragging = false;
            if (Bounds == pressedBounds)
                return;
            if (resizing && SizeChangeByDrag != null)
                SizeChangeByDrag();
            if (UpdatePosAndSize != null)
                UpdatePosAndSize();
        }

        /// <summary>
        /// The show's picture less its border, in pixels.
        /// </summary>
        private Rectangle LimitArea(int cell)
        {
            Rectangle area = dragLimit.Ctrl.ClientRectangle;
            area.Inflate(-dragLimit.BorderHeight * cell, -dragLimit.BorderHeight * cell);
            return area;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (onDelKey != null)
                onDelKey(this, e);
        }
    }
}
