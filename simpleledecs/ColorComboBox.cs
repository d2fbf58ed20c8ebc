/*
 * A drop-down list of colours, each item drawn as a swatch. SetMode limits the list to the colours
 * a screen's LEDs can show (red; red, green and yellow; or all seven). SelectedColor reads and
 * sets the chosen colour. A colour set that is not in the list is added to it on a screen with
 * gray levels, which can show any shade; otherwise the list colour of the same card colour code
 * (Tools.GetColorCode) is chosen, or the first.
 */
using LEDCommon;
using LEDTools;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace simpleledecs
{
    public class ColorComboBox : ComboBox
    {
        private bool gray;

        public ColorComboBox(IContainer container)
        {
            container.Add(this);
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawItem += new DrawItemEventHandler(this_DrawItem);
            SetMode(ScreenColorType.RGB, false);
        }

        /// <summary>
        /// The chosen colour, Color.Empty while none is chosen.
        /// </summary>
        public Color SelectedColor
        {
            get { return SelectedItem is Color ? (Color)SelectedItem : Color.Empty; }
            set
            {
                int index = IndexOf(value);
                if (index < 0 && gray)
                {
                    index = Items.Add(value);
                }
                for (int i = 0; i < Items.Count && index < 0; i++)
                {
                    if (Tools.GetColorCode((Color)Items[i]) == Tools.GetColorCode(value))
                    {
                        index = i;
                    }
                }
                SelectedIndex = index < 0 && Items.Count > 0 ? 0 : index;
            }
        }

        /// <summary>
        /// Refills the list for a screen's colour type and keeps the chosen colour where the new
        /// list has it.
        /// </summary>
        public void SetMode(ScreenColorType colorType, bool gray)
        {
            Color selected = SelectedColor;
            this.gray = gray;
            Items.Clear();
            foreach (Color c in ColorHelper.ColorList)
            {
                if ((colorType >= ScreenColorType.RG || c.G == 0) && (colorType >= ScreenColorType.RGB || c.B == 0))
                {
                    Items.Add(c);
                }
            }
            int index = IndexOf(selected);
            if (index >= 0)
            {
                SelectedIndex = index;
            }
        }

        /// <summary>
        /// Colours compare by their channels, so a named colour finds its unnamed equal.
        /// </summary>
        private int IndexOf(Color color)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (((Color)Items[i]).ToArgb() == color.ToArgb())
                {
                    return i;
                }
            }
            return -1;
        }

        private void this_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Width - 4, e.Bounds.Height - 4);
                using (SolidBrush brush = new SolidBrush((Color)Items[e.Index]))
                {
                    e.Graphics.FillRectangle(brush, swatch);
                }
                e.Graphics.DrawRectangle(Pens.Gray, swatch);
            }
            e.DrawFocusRectangle();
        }
    }
}
