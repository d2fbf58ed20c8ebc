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
                Assert.StartsWith("I Find You127.0.0.1:" + port, Text(atServer));
                Assert.True(WaitFor(() => Text(atClient).StartsWith("I GET YOU")));

                server.Send(new byte[] { 0x10, 0x20 });
                Assert.True(WaitFor(() => EndsWith(atClient, 0x10, 0x20)));
            }
            finally
            {
                client.Close(out error);
                server.Listen(out listening);
            }
            string serverText = File.ReadAllText(serverLog), clientText = File.ReadAllText(clientLog);
            Assert.Contains("Recv: ", serverText);
            Assert.Contains("55 AA 01", serverText);
            Assert.Contains("Send->", serverText);
            Assert.Contains("10 20", serverText);
            Assert.Contains("Send->127.0.0.1:" + port + ": 55 AA 01", clientText);
            Assert.Contains("Recv: 10 20", clientText);
        }
    }
}
