/*
 * A button showing one colour. A click opens its palette: the colours the screen can show, then
 * "Automatic" and "More Colors..." where allowed. Choosing one sets Color and raises Changed.
 * MainTools.SetColorMode sets the palette for a screen's colour type and gray level.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LEDTools;

namespace simpleledecs
{
    public class ColorButton : Button
    {
        private Color color = Color.Transparent;
        private Color[] palette = ColorHelper.ColorList;
        private bool automaticAllowed = true;
        private bool moreColorsAllowed = true;

        /// <summary>
        /// Raised when the user chooses a colour, not when code sets Color.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// The palette's label for Color.Transparent, the colour of no choice.
        /// </summary>
        public string Automatic { get; set; } = "Automatic";

        /// <summary>
        /// The palette's label for the colour dialog.
        /// </summary>
        public string MoreColors { get; set; } = "More Colors...";

        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Limits the palette: these colours, and whether Automatic and the colour dialog are offered.
        /// </summary>
        public void SetPalette(Color[] colors, bool automatic, bool moreColors)
        {
            palette = colors;
            automaticAllowed = automatic;
            moreColorsAllowed = moreColors;
        }

        public void ApplyResource()
        {
            Automatic = Tools.GetMsgFunc("Automatic");
            MoreColors = Tools.GetMsgFunc("MoreColors");
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (Color c in palette)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(c.Name, null, delegate { Choose(c); });
                item.Image = Swatch(c);
                menu.Items.Add(item);
            }
            if (automaticAllowed)
            {
                menu.Items.Add(Automatic, null, delegate { Choose(Color.Transparent); });
            }
            if (moreColorsAllowed)
            {
                menu.Items.Add(MoreColors, null, delegate
                {
                    using (ColorDialog dlg = new ColorDialog())
                    {
                        dlg.Color = color;
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                        {
                            Choose(dlg.Color);
                        }
                    }
                });
            }
            menu.Closed += delegate { BeginInvoke(new MethodInvoker(menu.Dispose)); };
            menu.Show(this, new Point(0, Height));
        }

        private void Choose(Color c)
        {
            Color = c;
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        private static Bitmap Swatch(Color c)
        {
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(c);
                g.DrawRectangle(Pens.Gray, 0, 0, 15, 15);
            }
            return bmp;
        }

        /// <summary>
        /// Paints the colour as a bar across the lower part of the button.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle bar = new Rectangle(4, Height - 8, Width - 8, 4);
            if (color.A != 0)
            {
                using (SolidBrush brush = new SolidBrush(color))
                {
                    e.Graphics.FillRectangle(brush, bar);
                }
            }
            e.Graphics.DrawRectangle(Pens.Gray, bar);
        }
    }
}
