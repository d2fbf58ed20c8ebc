using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LEDCardFunctions;
using LEDCommunication;
using LEDEntity;
using LEDTools;
using LEDTypes;
using Xunit;

namespace simpleledecs.Tests
{
    /// <summary>
    /// The card protocol through CommonCardFunctions and the program's transports, against the
    /// card stand-in (stubs/Card) started on 127.0.0.1 for each test.
    /// </summary>
    public class CardTests
    {
        /// <summary>
        /// Status callback handed to each client transport; it ignores its three arguments and
        /// returns null.
        /// </summary>
        private static readonly LEDCommon.Func<object, object, object, object> NoStatus = (a, b, c) => null;

        /// <summary>
        /// Starts the stand-in card with its state in a fresh folder and waits for its first line.
        /// </summary>
        private static Process StartCard(string store, string args)
        {
            // Climbs from the test output folder until a folder holding "stubs" is found, so the
            // card's path does not depend on where the tests run from.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            string exe = Path.Combine(dir, "stubs", "Card", "bin", "Debug", "net48", "Card.exe");
            // The card runs under mono, gets its state folder after --store, and then the test's
            // own --listen or --dial arguments.
            ProcessStartInfo info = new ProcessStartInfo("mono", string.Format("\"{0}\" --store \"{1}\" {2}", exe, store, args));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            Process card = Process.Start(info);
            // Blocks until the card writes its first line; null means it exited before writing
            // anything.
            string first = card.StandardOutput.ReadLine();
            // The rest of its log is drained so that the card never blocks on a full pipe.
            new Thread(() => card.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
            if (first == null || !first.Contains("127.0.0.1"))
            {
                Stop(card);
                Assert.True(false, "card did not start: " + first);
            }
            return card;
        }

        private static void Stop(Process card)
        {
            if (!card.HasExited)
                card.Kill();
            // Waiting after Kill makes sure the process is gone before the test returns and its
            // ports can be reused.
            card.WaitForExit();
        }

        private static TcpClientCommunication ClientTo(int port)
        {
            TcpClientCommunication client = new TcpClientCommunication(NoStatus);
            client.Init(null, new IPEndPoint(IPAddress.Loopback, port));
            return client;
        }

        /// <summary>
        /// Runs start, waiting for the completion event that subscribe attaches.
        /// </summary>
        private static T Complete<T>(Action<Action<T>> subscribe, Action<Action<T>> unsubscribe, Action start)
        {
            // Stays default(T) only if the assertion below has already thrown, so a returned value
            // always comes from the event.
            T args = default(T);
            ManualResetEvent done = new ManualResetEvent(false);
            Action<T> handler = a => { args = a; done.Set(); };
            // Attaching before start means a completion raised during start itself is still
            // caught.
            subscribe(handler);
            try
            {
                start();
                Assert.True(done.WaitOne(20000), "no completion event");
            }
            finally
            {
                // Detaching in finally keeps this handler off the static event, where it would
                // otherwise catch completions meant for later tests.
                unsubscribe(handler);
            }
            return args;
        }

        private static string Connect(CommunicationBase comm)
        {
            string error = null;
            // The communication is static on CommonCardFunctions and replaces whatever the
            // previous call set.
            CommonCardFunctions.SetCommunication(comm);
            Assert.True(CommonCardFunctions.Connect(ref error), error);
            return error;
        }

        [Fact]
        public void ShowBytesSentOverServerModeArriveAtTheCard()
        {
            int port = TransportTests.FreePort();
            string store = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            TcpServerCommunication server = TransportTests.Listening(port);
            Process card = StartCard(store, "--dial " + port);
            try
            {
                // Waits at most 100 × 50 ms = 5 s for the card to dial into the test's server;
                // Connect below then asserts the result.
                for (int i = 0; i < 100 && server.AcceptEndPoint == null; i++)
                    Thread.Sleep(50);
                Connect(server);
                byte[] show = new byte[700];
                // A fixed seed makes the 700 bytes the same on every run.
                new Random(7).NextBytes(show);
                CommonGroupWriteDataCompleteArgs args = Complete<CommonGroupWriteDataCompleteArgs>(
                    h => CommonCardFunctions.CommonSendProgramComplete += h, h => CommonCardFunctions.CommonSendProgramComplete -= h,
                    () => CommonCardFunctions.CommonSendProgram(1, show, false));
                string error;
                CommonCardFunctions.Close(out error);

                // A show goes out as exactly three commands in this order, each acknowledged by
                // the card.
                Assert.Equal("BeginSendProgram SendProgramData EndSendProgram", string.Join(" ", args.WriteDataResultList.Select(r => r.Cmd)));
                Assert.All(args.WriteDataResultList, r => Assert.Equal(LedCommunicationResult.success, r.CommResult.Result));
                // The card keeps the received show bytes in program.bin in its state folder.
                Assert.Equal(show, File.ReadAllBytes(Path.Combine(store, "program.bin")));
            }
            finally
            {
                Stop(card);
                server.Listen(out bool listening);
            }
        }

        [Fact]
        public void NetworkSettingsWrittenAreReadBackEqual()
        {
            int port = TransportTests.FreePort();
            string store = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Process card = StartCard(store, "--listen " + port);
            try
            {
                // Every field is set to a value other than its default, so a field that is lost on
                // the way shows up in the comparison.
                EthernetParameter written = new EthernetParameter
                {
                    Dhcp = true, IP = "127.0.0.5", NetMask = "255.0.0.0", GateWay = "127.0.0.1", DNS = "127.0.0.53",
                    MAC = "02:0E:1E:2E:AB:01", Port = 5001, Client = 1, ServerIP = "127.0.0.1", ServerPort = 6001,
                    HeartBeat = 12, NetDescription = "WLPNET_0000_0042"
                };
                string error;
                // Write and read use separate connections, so the read-back comes from what the
                // card kept, not from the write's own reply.
                Connect(ClientTo(port));
                CommonWriteDataCompleteArgs write = Complete<CommonWriteDataCompleteArgs>(
                    h => CommonCardFunctions.CommonSetEthernetComplete += h, h => CommonCardFunctions.CommonSetEthernetComplete -= h,
                    () => CommonCardFunctions.CommonSetEthernet(1, CmdHelper.GetEthernetData(written), false));
                CommonCardFunctions.Close(out error);
                Assert.Equal(LedCommunicationResult.Success, write.WriteDataResult.Result);

                Connect(ClientTo(port));
                CommonReadDataCompleteArgs read = Complete<CommonReadDataCompleteArgs>(
                    h => CommonCardFunctions.CommonReadEthernetComplete += h, h => CommonCardFunctions.CommonReadEthernetComplete -= h,
                    () => CommonCardFunctions.CommonReadEthernet(1, false));
                CommonCardFunctions.Close(out error);

                Assert.Equal(LedCommunicationResult.Success, read.Data.CommResult.Result);
                EthernetParameter back = (EthernetParameter)read.Data.ParsedData;
                // The fields are compared one by one as object arrays, so the check does not rely
                // on how EthernetParameter defines equality.
                Assert.Equal(
                    new object[] { written.Dhcp, written.IP, written.NetMask, written.GateWay, written.DNS, written.MAC, written.Port, written.Client, written.ServerIP, written.ServerPort, written.HeartBeat, written.NetDescription },
                    new object[] { back.Dhcp, back.IP, back.NetMask, back.GateWay, back.DNS, back.MAC, back.Port, back.Client, back.ServerIP, back.ServerPort, back.HeartBeat, back.NetDescription });
            }
            finally
            {
                Stop(card);
            }
        }

        [Fact]
        public void FirmwareImageArrivesWholeInTheAnnouncedPackages()
        {
            int port = TransportTests.FreePort();
            string store = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Process card = StartCard(store, "--listen " + port);
            List<int> sent = new List<int>();
            int announced = 0;
            Action<int> onCount = n => announced = n;
            Action<int> onSent = i => sent.Add(i);
            // The package events are static; both handlers are removed in the finally block.
            CommonCardFunctions.TotalPackageCountChange += onCount;
            CommonCardFunctions.PerPackageSent += onSent;
            try
            {
                byte[] image = new byte[3 * 1024];
                new Random(3).NextBytes(image);
                // The update dialog loads the image while another program has it open for reading.
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
                File.WriteAllBytes(file, image);
                byte[] loaded;
                // Holding the file open with FileShare.Read means the dialog's load succeeds only
                // if it opens the file in a way that allows another reader.
                using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (FormFirmwareUpdate dialog = new FormFirmwareUpdate(new LEDScreen()))
                using (System.Windows.Forms.Timer chooser = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    // buttonXOpen_Click is called synchronously, so this tick can only run inside
                    // a message loop that the handler's file window runs; the tick takes the last
                    // open form as that window, types the path into its empty combo box and
                    // presses its accept button.
                    chooser.Tick += delegate
                    {
                        chooser.Stop();
                        Form files = Application.OpenForms[Application.OpenForms.Count - 1];
                        files.Controls.OfType<ComboBox>().First(c => c.Text.Length == 0).Text = file;
                        ((Button)files.AcceptButton).PerformClick();
                    };
                    chooser.Start();
                    Call(dialog, "buttonXOpen_Click");
                    // The image is taken from the dialog's private field, so the bytes sent are
                    // the ones the dialog loaded rather than the test's array.
                    loaded = Get<byte[]>(dialog, "updateData");
                }
                File.Delete(file);
                Connect(ClientTo(port));
                CommonGroupWriteDataCompleteArgs args = Complete<CommonGroupWriteDataCompleteArgs>(
                    h => CommonCardFunctions.CommonUpdateComplete += h, h => CommonCardFunctions.CommonUpdateComplete -= h,
                    () => CommonCardFunctions.CommonUpdate(1, loaded, false));
                string error;
                CommonCardFunctions.Close(out error);

                // A firmware update starts with Hello, and the whole image then travels under
                // SendCodeData.
                Assert.Equal("Hello BeginUpdateCode SendCodeData", string.Join(" ", args.WriteDataResultList.Select(r => r.Cmd)));
                Assert.All(args.WriteDataResultList, r => Assert.Equal(LedCommunicationResult.success, r.CommResult.Result));
                // The 3 × 1024 = 3072 bytes are expected to be announced as 12 packages, each
                // numbered 1 to 12 reported once, in order.
                Assert.Equal(12, announced);
                Assert.Equal(Enumerable.Range(1, 12), sent);
                Assert.Equal(image, File.ReadAllBytes(Path.Combine(store, "firmware.bin")));
            }
            finally
            {
                CommonCardFunctions.TotalPackageCountChange -= onCount;
                CommonCardFunctions.PerPackageSent -= onSent;
                Stop(card);
            }
        }

        [Fact]
        public void CardThatDoesNotAnswerOrCannotBeReachedEndsInFailureAndCompletion()
        {
            // Port 0 lets the system choose a free port; the listener never accepts or answers, so
            // the card side stays silent.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            string error;
            try
            {
                Connect(ClientTo(((IPEndPoint)silent.LocalEndpoint).Port));
                CommonWriteDataCompleteArgs write = Complete<CommonWriteDataCompleteArgs>(
                    h => CommonCardFunctions.CommonSetEthernetComplete += h, h => CommonCardFunctions.CommonSetEthernetComplete -= h,
                    () => CommonCardFunctions.CommonSetEthernet(1, CmdHelper.GetEthernetData(new EthernetParameter()), false));
                CommonCardFunctions.Close(out error);
                // With no reply the write ends in TimeOut, and the completion event is still
                // raised.
                Assert.Equal(LedCommunicationResult.TimeOut, write.WriteDataResult.Result);
                Assert.Equal("TimeOut", write.WriteDataResult.ResultData.Text);
            }
            finally
            {
                silent.Stop();
            }

            // Connect takes error by ref, so it is reset before the second attempt.
            error = null;
            // A port with nothing listening on it makes the connect fail outright.
            CommonCardFunctions.SetCommunication(ClientTo(TransportTests.FreePort()));
            Assert.False(CommonCardFunctions.Connect(ref error));
            CommonGroupWriteDataCompleteArgs update = Complete<CommonGroupWriteDataCompleteArgs>(
                h => CommonCardFunctions.CommonUpdateComplete += h, h => CommonCardFunctions.CommonUpdateComplete -= h,
                () => CommonCardFunctions.CommonUpdate(1, new byte[1024], false));
            // After a failed connect the update reports a single NoConnection result instead of a
            // command list, and it still raises its completion event.
            CmdCommResult only = Assert.Single(update.WriteDataResultList);
            Assert.Equal(LedCommunicationResult.NoConnection, only.CommResult.Result);
            Assert.NotNull(only.CommResult.ResultData.Data);
        }

        private static object Call(object target, string method)
        {
            // Calls a private event handler with a null sender and empty EventArgs, as a click
            // would.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { null, EventArgs.Empty });
        }

        private static T Get<T>(object target, string field)
        {
            // Reads a private instance field of the window, casting it to T.
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Pumps the window messages until done holds, at most 20 seconds.
        /// </summary>
        private static void WaitFor(Func<bool> done)
        {
            // Runs at most 400 × 50 ms = 20 s; DoEvents lets work queued to this thread's window
            // messages run while the test waits.
            for (int i = 0; i < 400 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // done is checked again, so a condition that became true on the last pass still
            // passes.
            Assert.True(done(), "timed out");
        }

        /// <summary>
        /// Card > Send in the window reports Success and the card keeps the screen's shows.
        /// </summary>
        private static void SendDeliversTheShows(Form1 form, LEDScreen screen, string store)
        {
            Call(form, "sendMenuItem_Click");
            // The end of the send is taken to be the moment cardMenuItem is enabled again.
            WaitFor(() => Get<ToolStripMenuItem>(form, "cardMenuItem").Enabled);
            // The status label must end with the localized Success text after ": ".
            Assert.EndsWith(": " + Tools.GetMsgFunc("Success"), Get<ToolStripStatusLabel>(form, "sendStatusLabel").Text);
            // What the card kept must equal the bytes the screen itself generates for its shows.
            Assert.Equal(screen.GenerateData(), File.ReadAllBytes(Path.Combine(store, "program.bin")));
        }

        [Fact]
        public void SendFromTheMainWindowDeliversTheScreensShows()
        {
            int port = TransportTests.FreePort();
            string store = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Process card = StartCard(store, "--listen " + port);
            try
            {
                using (Form1 form = new Form1())
                {
                    // The window's first tree node carries the screen it sends; pointing it at the
                    // card on loopback is all the setup the send needs.
                    LEDScreen screen = (LEDScreen)Get<TreeView>(form, "treeView").Nodes[0].Tag;
                    screen.ScreenBasicConfig.ScreenIP = "127.0.0.1";
                    screen.ScreenBasicConfig.ScreenPort = port;
                    SendDeliversTheShows(form, screen, store);
                }
            }
            finally
            {
                Stop(card);
            }
        }

        [Fact]
        public void BrightnessOfSeveralScreensIsReportedForEachByItsTransport()
        {
            int listen = TransportTests.FreePort(), dial = TransportTests.FreePort();
            string store = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // The card has dialed in (and so also listens) once the server screen is reached.
            Process card = StartCard(store, string.Format("--listen {0} --dial {1}", listen, dial));
            LEDScreen client = new LEDScreen { Name = "client", ScreenBrightness = 3 };
            client.ScreenBasicConfig.ScreenIP = "127.0.0.1";
            client.ScreenBasicConfig.ScreenPort = listen;
            LEDScreen server = new LEDScreen { Name = "server", ScreenBrightness = 9, ScreenEthernetMode = CommunicationEthernetModeEnum.Server };
            server.ScreenBasicConfig.ScreenServerPort = dial;
            LEDScreen drive = new LEDScreen { Name = "drive", ScreenCommunicationMode = CommunicationModeEnum.UDisk };
            List<string> events = new List<string>();
            ManualResetEvent done = new ManualResetEvent(false);
            System.Action<LEDScreen> sending = s => events.Add(s.Name);
            // The helper's events use the LEDCommon delegate types, except ItemSending, which
            // takes System.Action.
            LEDCommon.Action<LEDScreen, string> sent = (s, result) => events.Add(s.Name + ":" + result);
            LEDCommon.Action groupSent = () => done.Set();
            GroupSendHelper.ItemSending += sending;
            GroupSendHelper.ItemSent += sent;
            GroupSendHelper.GroupSent += groupSent;
            try
            {
                GroupSendHelper.GroupAdjustBright(new[] { server, client, drive });
                Assert.True(done.WaitOne(20000), "no GroupSent");
                // Screens are reported in the order given, each with its result; the UDisk screen
                // gets ProtocolNotSupport and is still reported.
                Assert.Equal(new[] { "server", "server:Success", "client", "client:Success", "drive", "drive:" + Tools.GetMsgFunc("ProtocolNotSupport") }, events);
                // "3" is the client's brightness, sent after the server's 9, so the card kept the
                // later value.
                Assert.Equal("3", File.ReadAllText(Path.Combine(store, "brightness.txt")));
            }
            finally
            {
                GroupSendHelper.ItemSending -= sending;
                GroupSendHelper.ItemSent -= sent;
                GroupSendHelper.GroupSent -= groupSent;
                Stop(card);
            }
        }

        [Fact]
        public void NetworkSettingsDialogWritesAndReadsBackTheCardsSettings()
        {
            int dial = TransportTests.FreePort();
            string store = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Process card = StartCard(store, "--dial " + dial);
            LEDScreen screen = new LEDScreen { ScreenEthernetMode = CommunicationEthernetModeEnum.Server };
            screen.ScreenBasicConfig.ScreenServerPort = dial;
            // p is checked after ReadIP below, so the dialog has to fill this same object that the
            // screen holds.
            EthernetParameter p = screen.ScreenEthernetParameter;
            p.IP = "198.51.100.7";
            p.GateWay = "198.51.100.1";
            p.MAC = "02:0E:1E:2E:00:07";
            p.Client = 1;
            p.ServerIP = "127.0.0.1";
            p.ServerPort = dial;
            p.NetDescription = "WLPNET_0000_0042";
            try
            {
                using (FormIPSetting form = new FormIPSetting(screen))
                {
                    Call(form, "ConfigIP");
                    // The dialog's private sending flag turning false marks the end of the write.
                    WaitFor(() => !Get<bool>(form, "sending"));
                    // The card has to keep the exact bytes that CmdHelper encodes from the
                    // screen's parameter.
                    Assert.Equal(CmdHelper.GetEthernetData(p), File.ReadAllBytes(Path.Combine(store, "ethernet.bin")));

                    // These values are cleared so that only a successful read from the card can
                    // bring them back.
                    screen.ScreenBasicConfig.ScreenIP = p.IP = p.NetDescription = string.Empty;
                    Call(form, "ReadIP");
                    WaitFor(() => !Get<bool>(form, "sending"));
                    // The read sets both the card's IP and the screen's own address from the
                    // card's answer.
                    Assert.Equal(new[] { "198.51.100.7", "198.51.100.7", "WLPNET_0000_0042" }, new[] { p.IP, screen.ScreenBasicConfig.ScreenIP, p.NetDescription });

                    // Pasted text that is no number is cut back like a value past 255.
                    TextBox octet = Get<TextBox>(form, "textBoxIP4");
                    octet.Text = "7a";
                    Assert.Equal("7", octet.Text);
                }
            }
            finally
            {
                Stop(card);
            }
        }

        [Fact]
        public void NewServerPortIsWrittenOverTheCardsOldPortAndTheCardIsReachedOnTheNewOne()
        {
            int dial = TransportTests.FreePort(), moved = TransportTests.FreePort();
            string store = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Process card = StartCard(store, "--dial " + dial);
            try
            {
                using (Form1 form = new Form1())
                {
                    // The window is shown before the panel edits below are made.
                    form.Show();
                    TreeNode node = Get<TreeView>(form, "treeView").Nodes[0];
                    LEDScreen screen = (LEDScreen)node.Tag;
                    screen.ScreenEthernetMode = CommunicationEthernetModeEnum.Server;
                    // The address set on the panel is the one the dialog opens on and leaves.
                    AreaTests.SetOnPanel(form, node, "ScreenIP", "192.168.0.9");
                    AreaTests.SetOnPanel(form, node, "ScreenPort", 4700);
                    AreaTests.SetOnPanel(form, node, "ScreenServerPort", dial);
                    using (FormIPSetting dialog = new FormIPSetting(screen))
                    {
                        dialog.Show();
                        // The dialog opens on the port and server port set on the panel.
                        Assert.Equal(new decimal[] { 4700, dial }, new[] { Get<NumericUpDown>(dialog, "numericUpDownPort").Value, Get<NumericUpDown>(dialog, "numericUpDownServerPort").Value });
                        dialog.Close();
                    }
                    // Closing the dialog without writing leaves the screen's address and ports as
                    // they were set on the panel.
                    Assert.Equal(new object[] { "192.168.0.9", 4700, dial },
                        new object[] { screen.ScreenBasicConfig.ScreenIP, screen.ScreenBasicConfig.ScreenPort, screen.ScreenBasicConfig.ScreenServerPort });

                    // A new server port goes to the card at its old one; the screen then uses it.
                    using (FormIPSetting dialog = new FormIPSetting(screen))
                    {
                        // The new server port is written with checkBox1 checked.
                        Get<CheckBox>(dialog, "checkBox1").Checked = true;
                        Get<NumericUpDown>(dialog, "numericUpDownServerPort").Value = moved;
                        // The write is awaited through the library's completion event rather than
                        // through the dialog's sending flag.
                        CommonWriteDataCompleteArgs written = Complete<CommonWriteDataCompleteArgs>(
                            h => CommonCardFunctions.CommonSetEthernetComplete += h, h => CommonCardFunctions.CommonSetEthernetComplete -= h,
                            () => Call(dialog, "ConfigIP"));
                        Assert.Equal("Success", written.WriteDataResult.ResultData.Text);
                    }
                    // The card's stored settings, decoded from offset 0, now hold the new server
                    // port.
                    Assert.Equal(moved, CmdHelper.GetEthernetParameter(File.ReadAllBytes(Path.Combine(store, "ethernet.bin")), 0).ServerPort);
                    Assert.Equal(moved, screen.ScreenBasicConfig.ScreenServerPort);

                    // The send succeeds only if the card is reached again through the moved server
                    // port.
                    SendDeliversTheShows(form, screen, store);
                }
            }
            finally
            {
                Stop(card);
            }
        }
    }
}
