/*
 * Saves a new screen's play package to a folder presented as a drive, driving the save form
 * through reflection, then checks the files it writes. The Card program under stubs reads the
 * package into its store. That store's program and display files must equal what the screen itself
 * generates. A path that cannot be written must instead give a failure status.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LEDCardFunctions;
using LEDEntity;
using LEDTools;
using Xunit;

namespace simpleledecs.Tests
{
    /// <summary>
    /// Saving a screen's play package to a drive through FormSavetoUdisk, read back by the card
    /// stand-in (stubs/Card --read-package).
    /// </summary>
    public class UdiskTests
    {
        /// <summary>
        /// A drive standing at root: under Mono a DriveInfo is a mount point with its file system,
        /// made here through the runtime's own constructor for one.
        /// </summary>
        private static DriveInfo Drive(string root)
        {
            return (DriveInfo)Activator.CreateInstance(typeof(DriveInfo), BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new object[] { root, "vfat" }, null);
        }

        private static T Field<T>(object form, string name)
        {
            // Reads a private instance field by name; a wrong name makes GetField return null, and
            // the call then throws.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Opens the form for the first screen of a new main window, chooses drive and presses
        /// Save; the message box that follows a save is closed. Gives the form's status text.
        /// </summary>
        private static string Save(DriveInfo drive, out LEDScreen screen)
        {
            Tools.GetMsgFunc = Form1.GetXmlString;
            using (Form1 main = new Form1())
            {
                screen = (LEDScreen)Field<TreeView>(main, "treeView").Nodes[0].Tag;
                using (FormSavetoUdisk form = new FormSavetoUdisk(screen))
                using (Timer closer = new Timer { Interval = 200 })
                {
                    ComboBox drives = Field<ComboBox>(form, "comboBoxDrive");
                    // The drive list is emptied and given only the test drive, so the save goes
                    // there.
                    drives.Items.Clear();
                    drives.Items.Add(new SelfDefineDriveInfo(drive));
                    drives.SelectedIndex = 0;
                    closer.Tick += delegate
                    {
                        // Every 200 ms the newest open form is closed if it is neither the main
                        // window nor the save form. This ends the box the save opens, so SaveClick
                        // can return.
                        Form open = Application.OpenForms[Application.OpenForms.Count - 1];
                        if (open != main && open != form)
                            open.Close();
                    };
                    closer.Start();
                    // SaveClick is private, so it is invoked through reflection with a null sender
                    // and empty event arguments.
                    typeof(FormSavetoUdisk).GetMethod("SaveClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                    return Field<ToolStripStatusLabel>(form, "toolStripStatusLabelStatus").Text;
                }
            }
        }

        [Fact]
        public void SavedPackageHoldsTheShowsInFramesTheCardCarriesOut()
        {
            string root = Path.Combine(Path.GetTempPath(), "udisk-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            try
            {
                LEDScreen screen;
                Assert.Equal(Tools.GetMsgFunc("Success"), Save(Drive(root), out screen));
                string file = Path.Combine(root, "WLP", CommonCardFunctions.UPlayFileName);
                // The copy under WLP and the copy at the drive root must match byte for byte.
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(root, CommonCardFunctions.UPlayFileRoot)));

                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up from the test's base directory until it finds a folder that holds
                // stubs.
                while (!Directory.Exists(Path.Combine(dir, "stubs")))
                    dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                string card = Path.Combine(dir, "stubs", "Card", "bin", "Debug", "net48", "Card.exe");
                string store = Path.Combine(root, "card");
                // The program runs under mono with the store folder and the package path. Its
                // output becomes the failure message if it exits nonzero.
                ProcessStartInfo info = new ProcessStartInfo("mono", string.Format("\"{0}\" --store \"{1}\" --read-package \"{2}\"", card, store, file));
                info.UseShellExecute = false;
                info.RedirectStandardOutput = true;
                using (Process process = Process.Start(info))
                {
                    string log = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    Assert.True(process.ExitCode == 0, log);
                }
                // What the card stored must equal the screen's own generated program data and the
                // display settings built from its module.
                Assert.Equal(screen.GenerateData(), File.ReadAllBytes(Path.Combine(store, "program.bin")));
                Assert.Equal(CmdHelper.GetDisplayData(screen.ScreenGeneralModule.module_dc), File.ReadAllBytes(Path.Combine(store, "SetDisplay.bin")));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void DriveThatCannotBeWrittenReportsTheFailure()
        {
            LEDScreen screen;
            // /proc cannot be written, so the save fails. The status then begins with the
            // exception marker and ends with the Fail text.
            string status = Save(Drive("/proc"), out screen);
            Assert.EndsWith(Tools.GetMsgFunc("Fail"), status);
            Assert.StartsWith("Exception:", status);
        }
    }
}
