/*
 * A drop-down list whose items must be Bitmap objects; each item is drawn as a stretched picture
 * with its pixel height printed beside it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LEDEntity
{
    public class BmpComboBox : ComboBox
    {
        public BmpComboBox()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DrawItem += new DrawItemEventHandler(this_DrawItem);
        }

        /// <summary>
        /// Any item that is not a Bitmap makes the cast throw. The image is stretched to four
        /// fifths of the row width and twice its own height, starting a fifth of the way down. The
        /// height label sits 3 pixels to the right of the image and is centred vertically in the
        /// row. The bitmap is locked while it is read.
        /// </summary>
        private void this_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (Items.Count == 0) return;
            Rectangle bounds = e.Bounds;
            if (e.Index >= 0)
            {
                Bitmap bmp = (Bitmap)Items[e.Index];
                lock (bmp)
                {
                    Rectangle srcRect = new Rectangle(0, 0, bmp.Width, bmp.Height);
                    string txtH = bmp.Height.ToString();
                    Size szH = TextRenderer.MeasureText(txtH, Font);

                    int txtTop = (bounds.Height - szH.Height) / 2 + bounds.Top;
                    Rectangle destRect = new Rectangle(e.Bounds.X, e.Bounds.Top + e.Bounds.Height / 5,
                        e.Bounds.Width * 4 / 5, bmp.Height * 2);
                    e.Graphics.FillRectangle(Brushes.LightBlue, bounds);

                    e.Graphics.DrawImage(bmp, destRect, srcRect, GraphicsUnit.Pixel);

                    TextRenderer.DrawText(e.Graphics, txtH, Font, new Point(
                        destRect.Left + destRect.Width + 3, txtTop), Color.Black, TextFormatFlags.NoPadding);

                    e.DrawFocusRectangle();
                }
            }

            return;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
