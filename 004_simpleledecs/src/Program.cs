/*
 * The program's start: hands the language lookup to the parts and runs the main window.
 */
using System;
using System.Windows.Forms;
using LEDTools;

namespace simpleledecs
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Tools.GetMsgFunc = Form1.GetXmlString;
            Application.Run(new Form1());
        }
    }
}
