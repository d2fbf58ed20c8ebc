/*
 * Refills an option combo box according to a label: fixed localized lists for shift-out, clear and
 * dial pointer types, localized enum names for the two border effect kinds, and a single "NA" item
 * for any other label. The previous selection index is carried over to the new list, or the last
 * item where the new list is shorter.
 */
using LEDCommon;
using LEDTools;
using System;
using System.Windows.Forms;

namespace simpleledecs
{
    public static class ComboBoxItemsHelper
    {
        public static void Load(string label, ComboBox box)
        {
            // A box with nothing selected reports -1, which is raised to 0 so the first item gets
            // chosen.
            int boxindex = box.SelectedIndex;
            boxindex = Math.Max(0, boxindex);
            box.Items.Clear();
            if (label == "ShiftOut")
            {
                box.Items.Add(Tools.GetMsgFunc("ShiftOutAll"));
                box.Items.Add(Tools.GetMsgFunc("ShiftOut34"));
                box.Items.Add(Tools.GetMsgFunc("ShiftOut12"));
                box.Items.Add(Tools.GetMsgFunc("ShiftOut14"));
                box.Items.Add(Tools.GetMsgFunc("NoShiftOut"));
            }
            else if (label == "ClearType")
            {
                box.Items.Add(Tools.GetMsgFunc("Clear"));
                box.Items.Add(Tools.GetMsgFunc("NoClear"));
            }
            else if (label == "BorderPlayType")
            {
                // Enum.GetNames lists names ordered by their values, so item positions follow that
                // order.
                foreach (var strname in Enum.GetNames(typeof(BorderEffect)))
                {
                    box.Items.Add(Tools.GetMsgFunc(strname));
                }
            }
            else if (label == "ProgramBorderPlayType")
            {
                foreach (var strname in Enum.GetNames(typeof(ProgramBorderEffect)))
                {
                    box.Items.Add(Tools.GetMsgFunc(strname));
                }
            }
            else if (label == "DialPointType")
            {
                //指针类型：Circle = 0,Rectangle = 1,Digital = 2,Roman = 3
                box.Items.Add(Tools.GetMsgFunc("Circle"));
                box.Items.Add(Tools.GetMsgFunc("Rectangle"));
                box.Items.Add(Tools.GetMsgFunc("Digital"));
                box.Items.Add(Tools.GetMsgFunc("Roman"));
            }
            else//"NA"
            {
                box.Items.Add("NA");
            }
            if (box.Items.Count > 0)
            {
                // The kept index must exist in the new list: index 3 from the five-item shift-out
                // list becomes 1, the last of the two clear options.
                box.SelectedIndex = Math.Min(boxindex, box.Items.Count - 1);
            }
        }
    }
}
