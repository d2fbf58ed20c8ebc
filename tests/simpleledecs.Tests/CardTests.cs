using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LEDCardFunctions;
using LEDCommunication;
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
        private static readonly LEDCommon.Func<object, object, object, object> NoStatus = (a, b, c) => null;

        /// <summary>
        /// Starts the stand-in card with its state in a fresh folder and waits for its first line.
        /// </summary>
        private static Process StartCard(string store, string args)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            string exe = Path.Combine(dir, "stubs", "Card", "bin", "Debug", "net48", "Card.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", string.Format("\"{0}\" --store \"{1}\" {2}", exe, store, args));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            Process card = Process.Start(info);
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
            T args = default(T);
            ManualResetEvent done = new ManualResetEvent(false);
            Action<T> handler = a => { args = a; done.Set(); };
            subscribe(handler);
            try
            {
                start();
                Assert.True(done.WaitOne(20000), "no completion event");
            }
            finally
            {
                unsubscribe(handler);
            }
            return args;
        }

        private static string Connect(CommunicationBase comm)
        {
            string error = null;
            CommonCardFunctions.SetCommunication(comm);
            Assert.True(CommonCardFunctions.Connect(ref error), error);
            return error;
        }

        [Fact]
        public void ShowBytesSentOverServerModeArriveAtTheCard()
        {
            int port = TransportTests.FreePort();
            string store = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            TcpServerCommunication server = new TcpServerCommunication(NoStatus);
            server.Init(new IPEndPoint(IPAddress.Loopback, port), null);
            bool listening;
            Assert.True(server.Listen(out listening));
            Process card = StartCard(store, "--dial " + port);
            try
            {
                for (int i = 0; i < 100 && server.AcceptEndPoint == null; i++)
                    Thread.Sleep(50);
                Connect(server);
                byte[] show = new byte[700];
                new Random(7).NextBytes(show);
                CommonGroupWriteDataCompleteArgs args = Complete<CommonGroupWriteDataCompleteArgs>(
                    h => CommonCardFunctions.CommonSendProgramComplete += h, h => CommonCardFunctions.CommonSendProgramComplete -= h,
                    () => CommonCardFunctions.CommonSendProgram(1, show, false));
                string error;
                CommonCardFunctions.Close(out error);

                Assert.Equal("BeginSendProgram SendProgramData EndSendProgram", string.Join(" ", args.WriteDataResultList.Select(r => r.Cmd)));
                Assert.All(args.WriteDataResultList, r => Assert.Equal(LedCommunicationResult.success, r.CommResult.Result));
                Assert.Equal(show, File.ReadAllBytes(Path.Combine(store, "program.bin")));
            }
            finally
            {
                Stop(card);
                server.Listen(out listening);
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
                EthernetParameter written = new EthernetParameter
                {
                    Dhcp = true, IP = "127.0.0.5", NetMask = "255.0.0.0", GateWay = "127.0.0.1", DNS = "127.0.0.53",
                    MAC = "02:0E:1E:2E:AB:01", Port = 5001, Client = 1, ServerIP = "127.0.0.1", ServerPort = 6001,
                    HeartBeat = 12, NetDescription = "WLPNET_0000_0042"
                };
                string error;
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
            CommonCardFunctions.TotalPackageCountChange += onCount;
            CommonCardFunctions.PerPackageSent += onSent;
            try
            {
                byte[] image = new byte[3 * 1024];
                new Random(3).NextBytes(image);
                Connect(ClientTo(port));
                CommonGroupWriteDataCompleteArgs args = Complete<CommonGroupWriteDataCompleteArgs>(
                    h => CommonCardFunctions.CommonUpdateComplete += h, h => CommonCardFunctions.CommonUpdateComplete -= h,
                    () => CommonCardFunctions.CommonUpdate(1, image, false));
                string error;
                CommonCardFunctions.Close(out error);

                Assert.Equal("Hello BeginUpdateCode SendCodeData", string.Join(" ", args.WriteDataResultList.Select(r => r.Cmd)));
                Assert.All(args.WriteDataResultList, r => Assert.Equal(LedCommunicationResult.success, r.CommResult.Result));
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
                Assert.Equal(LedCommunicationResult.TimeOut, write.WriteDataResult.Result);
                Assert.Equal("TimeOut", write.WriteDataResult.ResultData.Text);
            }
            finally
            {
                silent.Stop();
            }

            error = null;
            CommonCardFunctions.SetCommunication(ClientTo(TransportTests.FreePort()));
            Assert.False(CommonCardFunctions.Connect(ref error));
            CommonGroupWriteDataCompleteArgs update = Complete<CommonGroupWriteDataCompleteArgs>(
                h => CommonCardFunctions.CommonUpdateComplete += h, h => CommonCardFunctions.CommonUpdateComplete -= h,
                () => CommonCardFunctions.CommonUpdate(1, new byte[1024], false));
            CmdCommResult only = Assert.Single(update.WriteDataResultList);
            Assert.Equal(LedCommunicationResult.NoConnection, only.CommResult.Result);
            Assert.NotNull(only.CommResult.ResultData.Data);
        }
    }
}
