/*
 * The program's start: hands the language lookup to the parts and runs the main window, with the
 * areas' background workers running while it is open.
 */
using System;
using System.Windows.Forms;
using LEDEntity;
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
            PartitionBackgroundWorker.Run();
            WeatherBackgroundWorker.Run();
            Application.Run(new Form1());
            PartitionBackgroundWorker.Stop();
            WeatherBackgroundWorker.Stop();
        }
    }
}
