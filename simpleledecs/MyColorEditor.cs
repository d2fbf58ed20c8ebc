/*
 * Replaces the designer's color drop-down with a list limited to ColorHelper.ColorList, and
 * supplies a converter whose standard values are that same list. EditValue hands the current value
 * to a reused MyColorUI and shows it as a drop-down. After it closes, EditValue takes the chosen
 * color unless none was picked. Clicking or pressing Enter in the list records the color and
 * closes the drop-down.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace simpleledecs
{
    public class MyColorEditor : ColorEditor
    {
        /// <summary>
        /// Created on the first edit and reused for every later one; Start and End reset its
        /// per-edit state.
        /// </summary>
        private MyColorUI colorUI;

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (provider != null)
            {
                IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc != null)
                {
                    if (colorUI == null)
                    {
                        colorUI = new MyColorUI(this);
                    }

                    colorUI.Start(edSvc, value);
                    // DropDownControl does not return until the drop-down closes, either through
                    // CloseDropDown in OnListClick or by the user dismissing it.
                    edSvc.DropDownControl(colorUI);
                    // If nothing was clicked, Value still holds the value passed to Start, so the
                    // property keeps its old color.
                    if ((colorUI.Value != null) && ((Color)colorUI.Value != Color.Empty))
                    {
                        value = colorUI.Value;
                    }
                    colorUI.End();
                }
            }
            return value;
        }

        private class MyColorUI : Control
        {
            private ColorEditor editor;
            private ListBox lbSystem;

            private IWindowsFormsEditorService edSvc;
            private object value;

            public MyColorUI()
            {
                InitializeComponent();
            }

            public MyColorUI(ColorEditor editor)
            {
                this.editor = editor;
                InitializeComponent();

            }

            public void Start(IWindowsFormsEditorService edSvcArg, object valueArg)
            {
                edSvc = edSvcArg;
                value = valueArg;

                // Make sure the listbox scrolls to the current value.
                if (value != null)
                {
                    // Color equality also compares whether a color is named. A red built from ARGB
                    // values therefore does not match the named Red entry, and nothing gets
                    // selected.
                    foreach (object o in lbSystem.Items)
                    {
                        if (o.Equals(value))
                        {
                            lbSystem.SelectedItem = value;
                            break;
                        }
                    }
                }
            }

            public void End()
            {
                edSvc = null;
                value = null;
            }

            public object Value
            {
                get
                {
                    return value;
                }
            }

            private void InitializeComponent()
            {
                this.Size = new System.Drawing.Size(150, 150);

                // lbSystem
                lbSystem = new ColorEditorListBox
                {
                    DrawMode = DrawMode.OwnerDrawFixed,
                    BorderStyle = BorderStyle.FixedSingle,
                    IntegralHeight = false,
                    Sorted = false,
                    Dock = DockStyle.Fill
                };
                lbSystem.Click += new EventHandler(OnListClick);
                lbSystem.DrawItem += new DrawItemEventHandler(OnListDrawItem);
                lbSystem.KeyDown += new KeyEventHandler(OnListKeyDown);
                lbSystem.Items.Clear();
                foreach (Color c in ColorHelper.ColorList)
                {
                    lbSystem.Items.Add(c);
                }
                this.Controls.Add(lbSystem);
            }

            private void OnListKeyDown(object sender, KeyEventArgs ke)
            {
                if (ke.KeyCode == Keys.Return)
                {
                    OnListClick(sender, EventArgs.Empty);
                }
            }

            private void OnListClick(object sender, EventArgs e)
            {
                ListBox lb = (ListBox)sender;

                if (lb.SelectedItem != null)
                {
                    value = (Color)lb.SelectedItem;
                }
                // Closing the drop-down lets EditValue resume and read Value.
                edSvc.CloseDropDown();
            }

            private void OnListDrawItem(object sender, DrawItemEventArgs die)
            {
                ListBox lb = (ListBox)sender;

                object item = lb.Items[die.Index];
                Font nameFont = this.Font;
                lb.ItemHeight = lb.Font.Height;

                Graphics graphics = die.Graphics;
                die.DrawBackground();

                // For example, item bounds at (0, 10) with height 15 give a 22-by-11 swatch at (2,
                // 12). The outline is one pixel narrower and shorter because DrawRectangle draws
                // width plus one pixels, and the name starts at x 26.
                editor.PaintValue(item, graphics, new Rectangle(die.Bounds.X + 2, die.Bounds.Y + 2, 22, die.Bounds.Height - 4));
                graphics.DrawRectangle(SystemPens.WindowText, new Rectangle(die.Bounds.X + 2, die.Bounds.Y + 2, 21, die.Bounds.Height - 4 - 1));
                Brush nameBrush = new SolidBrush(die.ForeColor);
                graphics.DrawString(((Color)item).Name, nameFont, nameBrush, die.Bounds.X + 26, die.Bounds.Y);
                nameBrush.Dispose();
            }

            private class ColorEditorListBox : ListBox
            {
                protected override bool IsInputKey(Keys keyData)
                {
                    // Reporting Return as an input key lets it reach OnListKeyDown instead of
                    // being taken as a dialog key by the drop-down host.
                    if (keyData == Keys.Return)
                    {
                        return true;
                    }
                    return base.IsInputKey(keyData);
                }
            }
        }
    }

    //publcil class MyColorConvertor： 可以添加一个Convertor用来做自己需要的转换
    public class MyColorConvertor : ColorConverter
    {
        // Static variables 
        private static readonly object LockOfColors = new object();
        /// <summary>
        /// Built once from ColorHelper.ColorList and shared by every converter instance for the
        /// life of the process.
        /// </summary>
        private static TypeConverter.StandardValuesCollection colors = null;

        // @Override
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Get a list of the colors.
            if (colors == null)
            {
                // Mutex Lock begin
                System.Threading.Monitor.Enter(LockOfColors);

                try
                {

                    // Get a list of the availible colors in the environment.
                    if (colors == null)
                    {
                        // Tested again inside the lock, so a thread that waited while another
                        // built the collection does not build a second one.
                        colors = new TypeConverter.StandardValuesCollection(ColorHelper.ColorList);
                    }
                }
                finally
                {

                    // Mutex Lock end
                    System.Threading.Monitor.Exit(LockOfColors);
                }
            }

            return colors;
        }
    }

}
