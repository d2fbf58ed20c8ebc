/*
 * Runs the TCP server and client classes against each other on the loopback address. Each test
 * picks a free port, starts a listening server and connects clients. What each side's DataReceived
 * hands on is collected into byte lists, which are locked because the handlers fill them from
 * other threads while the test polls them. On connecting, the server receives a greeting starting
 * "I Find You" plus the client's address, and the client one starting "I GET YOU". For that reason
 * tests wait for these greetings before sending. Shutdown closes the clients first, then calls
 * Listen again on the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LEDCommunication;
using Xunit;

namespace simpleledecs.Tests
{
    public class TransportTests
    {
        /// <summary>
        /// Binding port 0 lets the system choose an unused port. The listener is stopped at once so
        /// that the server under test can take the port.
        /// </summary>
        internal static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // Polls up to 100 times with 50 ms between, about 5 s. It then checks a last time, so
            // a condition met during the final sleep still counts.
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
            return condition();
        }

        private static string Text(List<byte> bytes)
        {
            lock (bytes)
                return Encoding.ASCII.GetString(bytes.ToArray());
        }

        private static bool EndsWith(List<byte> bytes, params byte[] tail)
        {
            // Compares only the last tail.Length bytes; a list shorter than the tail gives false.
            lock (bytes)
                return bytes.Count >= tail.Length && bytes.Skip(bytes.Count - tail.Length).SequenceEqual(tail);
        }

        [Fact]
        public void ServerAndClientExchangeBytesOnLoopbackAndLogBothDirections()
        {
            int port = FreePort();
            LEDCommon.Func<object, object, object, object> status = (a, b, c) => null;
            string serverLog = Path.GetTempFileName(), clientLog = Path.GetTempFileName();
            TcpServerCommunication server = new TcpServerCommunication(status) { CommLog = new CommunicationLog(serverLog) };
            TcpClientCommunication client = new TcpClientCommunication(status) { CommLog = new CommunicationLog(clientLog) };
            List<byte> atServer = new List<byte>(), atClient = new List<byte>();
            server.DataReceived += d => { lock (atServer) atServer.AddRange(d); };
            client.DataReceived += d => { lock (atClient) atClient.AddRange(d); };
            server.Init(new IPEndPoint(IPAddress.Loopback, port), null);
            client.Init(null, new IPEndPoint(IPAddress.Loopback, port));
            bool listening;
            string error;
            try
            {
                Assert.True(server.Listen(out listening));
                Assert.True(listening);
                Assert.True(client.Connect(out error));
                Assert.Equal(port, client.RemoteEp.Port);

                client.Send(new byte[] { 0x55, 0xAA, 0x01 });
                Assert.True(WaitFor(() => EndsWith(atServer, 0x55, 0xAA, 0x01)));
                // The server's data starts with the greeting and the client's address, ahead of
                // the three bytes sent.
                Assert.StartsWith("I Find You127.0.0.1:" + port, Text(atServer));
                Assert.True(WaitFor(() => Text(atClient).StartsWith("I GET YOU")));

                server.Send(new byte[] { 0x10, 0x20 });
                Assert.True(WaitFor(() => EndsWith(atClient, 0x10, 0x20)));
            }
            finally
            {
                client.Close(out error);
                // Calling Listen again is how these tests shut the server down, as Stop below also
                // does. The logs are read only after both ends are closed.
                server.Listen(out listening);
            }
            string serverText = File.ReadAllText(serverLog), clientText = File.ReadAllText(clientLog);
            Assert.Contains("Recv: ", serverText);
            Assert.Contains("55 AA 01", serverText);
            Assert.Contains("Send->", serverText);
            Assert.Contains("10 20", serverText);
            // Client log lines name the remote end as address:port and give the bytes as spaced
            // hex pairs.
            Assert.Contains("Send->127.0.0.1:" + port + ": 55 AA 01", clientText);
            Assert.Contains("Recv: 10 20", clientText);
        }

        private static readonly LEDCommon.Func<object, object, object, object> NoStatus = (a, b, c) => null;

        internal static TcpServerCommunication Listening(int port)
        {
            TcpServerCommunication server = new TcpServerCommunication(NoStatus);
            server.Init(new IPEndPoint(IPAddress.Loopback, port), null);
            bool listening;
            Assert.True(server.Listen(out listening));
            return server;
        }

        private static TcpClientCommunication Connected(int port, List<byte> received)
        {
            TcpClientCommunication client = new TcpClientCommunication(NoStatus);
            client.DataReceived += d => { lock (received) received.AddRange(d); };
            client.Init(null, new IPEndPoint(IPAddress.Loopback, port));
            string error;
            Assert.True(client.Connect(out error));
            return client;
        }

        private static void Stop(TcpServerCommunication server, params TcpClientCommunication[] clients)
        {
            string error;
            bool listening;
            // Null entries are skipped, so a client whose connect failed before assignment does
            // not keep the server from being shut down.
            foreach (TcpClientCommunication client in clients.Where(c => c != null))
                client.Close(out error);
            server.Listen(out listening);
        }

        private static int Count(List<byte> bytes, string text)
        {
            // Counts occurrences by splitting: text that appears twice leaves three pieces, giving
            // 2.
            return Text(bytes).Split(new[] { text }, StringSplitOptions.None).Length - 1;
        }

        /// <summary>
        /// A handler's reply goes to the client whose request it handles, and a client whose
        /// connection is reset leaves the server's list.
        /// </summary>
        [Fact]
        public void ServerRepliesToTheClientThatSpokeAndDropsAResetClient()
        {
            int port = FreePort();
            TcpServerCommunication server = Listening(port);
            List<byte> atServer = new List<byte>(), atFirst = new List<byte>(), atSecond = new List<byte>();
            server.DataReceived += d =>
            {
                lock (atServer) atServer.AddRange(d);
                // Only one-byte data is answered, so the longer greetings get no reply. The reply
                // is 'r' followed by the byte received.
                if (d.Length == 1)
                    server.Send(new byte[] { (byte)'r', d[0] });
            };
            TcpClientCommunication first = null, second = null;
            try
            {
                first = Connected(port, atFirst);
                Assert.True(WaitFor(() => Count(atServer, "I Find You") == 1));
                second = Connected(port, atSecond);
                Assert.True(WaitFor(() => Count(atServer, "I Find You") == 2));

                first.Send(new byte[] { (byte)'x' });
                // server.Send is called from inside the handler for first's byte, and the reply
                // reaches first and not second.
                Assert.True(WaitFor(() => Text(atFirst).EndsWith("rx")));
                second.Send(new byte[] { (byte)'y' });
                Assert.True(WaitFor(() => Text(atSecond).EndsWith("ry")));
                Assert.DoesNotContain("rx", Text(atSecond));

                using (TcpClient reset = new TcpClient())
                {
                    reset.Connect(IPAddress.Loopback, port);
                    // A plain TcpClient joins as a third accepted end point.
                    Assert.True(WaitFor(() => server.AcceptEndPoint.Count == 3));
                    // Linger on with a zero timeout makes the socket close send a reset rather
                    // than a normal close. The server must then drop this client, leaving two.
                    reset.Client.LingerState = new LingerOption(true, 0);
                }
                Assert.True(WaitFor(() => server.AcceptEndPoint.Count == 2));
            }
            finally
            {
                Stop(server, first, second);
            }
        }

        /// <summary>
        /// While a handler still works on one piece of a client's data, the next piece waits for
        /// it, so the pieces are handed on in the order they came.
        /// </summary>
        [Fact]
        public void ServerHandsOnAClientsDataInTheOrderItCame()
        {
            int port = FreePort();
            TcpServerCommunication server = Listening(port);
            List<byte> atServer = new List<byte>();
            ManualResetEvent firstBegun = new ManualResetEvent(false), secondHandled = new ManualResetEvent(false);
            server.DataReceived += d =>
            {
                // The handler for 'A' signals, then blocks up to 1 s waiting for 'B' to be
                // handled. If 'B' were handed on during that wait, it would be added first. If the
                // pieces are handed on in order, 'B' waits, 'A' times out after 1 s, and the list
                // ends "AB".
                if (d[0] == 'A')
                {
                    firstBegun.Set();
                    secondHandled.WaitOne(1000);
                }
                lock (atServer) atServer.AddRange(d);
                if (d[0] == 'B')
                    secondHandled.Set();
            };
            TcpClientCommunication client = Connected(port, new List<byte>());
            try
            {
                Assert.True(WaitFor(() => Text(atServer).StartsWith("I Find You")));
                client.Send(new byte[] { (byte)'A' });
                // 'B' is sent only once the 'A' handler is running, so 'B' arrives while 'A' is
                // still being handled.
                Assert.True(firstBegun.WaitOne(5000));
                client.Send(new byte[] { (byte)'B' });
                Assert.True(WaitFor(() => Text(atServer).Contains("A") && Text(atServer).Contains("B")));
                Assert.EndsWith("AB", Text(atServer));
            }
            finally
            {
                Stop(server, client);
            }
        }

        /// <summary>
        /// The client reads whatever the server sends, asked or not, and Close reports the
        /// connection ended.
        /// </summary>
        [Fact]
        public void ClientReadsWhatTheServerSendsUnaskedAndClosesTheConnection()
        {
            int port = FreePort();
            TcpServerCommunication server = Listening(port);
            List<byte> atClient = new List<byte>();
            TcpClientCommunication client = Connected(port, atClient);
            try
            {
                Assert.True(WaitFor(() => Text(atClient).StartsWith("I GET YOU")));
                // Each byte is sent only after the previous one has arrived, so each in turn must
                // be the last byte received.
                for (byte b = 1; b <= 3; b++)
                {
                    server.Send(new byte[] { b });
                    Assert.True(WaitFor(() => EndsWith(atClient, b)));
                }
                string error;
                // Close reports success and the connection flag drops; the finally block still
                // closes it again through Stop.
                Assert.True(client.Close(out error));
                Assert.False(client.IsTcpClientConnect);
            }
            finally
            {
                Stop(server, client);
            }
        }
    }
}
