/*
 * Stand-in for the LED controller card, which cannot be had here. A console program that speaks
 * the card protocol (frame layout in LEDCardFunctions/CardFrame.cs, linked in) on this
 * machine only, over any of:
 *   --listen PORT   TCP on 127.0.0.1:PORT, for the program's TCP client mode
 *   --dial PORT     dials the program's TCP server mode on 127.0.0.1:PORT, again after each drop;
 *                   once set to server mode, on the server port of its network settings
 *   --serial DIR    a pty made by socat at DIR/COM1, for the program's serial mode
 *   --store DIR     where it keeps what it is set to (default: card-state beside the exe)
 *   --read-package FILE  reads a play package saved to a drive (UPLAY.BIN) as the card does:
 *                   carries out each frame as if received, then exits 0 when all were done
 * It checks each frame, answers each request once, keeps its brightness, network settings
 * (ethernet.bin, 52 bytes as CmdHelper packs them), the last firmware image (firmware.bin) and the
 * last show received (program.bin), and logs each decoded frame on standard output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LEDCardFunctions;

namespace CardStandIn
{
    public static class Program
    {
        private static readonly object stateLock = new object();
        private static string store;
        /// <summary>
        /// The transfer in progress (firmware or show): its package count, bytes and next package.
        /// </summary>
        private static int transferCount;
        private static byte[] transferData;
        private static int transferNext;

        public static int Main(string[] args)
        {
            store = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "card-state");
            List<Thread> links = new List<Thread>();
            string package = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string value = args[i + 1];
                switch (args[i])
                {
                    case "--listen": links.Add(new Thread(() => Listen(int.Parse(value)))); break;
                    case "--dial": links.Add(new Thread(() => Dial(int.Parse(value)))); break;
                    case "--serial": links.Add(new Thread(() => Serial(value))); break;
                    case "--store": store = value; break;
                    case "--read-package": package = value; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            if (package != null)
            {
                Directory.CreateDirectory(store);
                return ReadPackage(package);
            }
            if (links.Count == 0)
            {
                Console.Error.WriteLine("usage: Card.exe [--listen PORT] [--dial PORT] [--serial DIR] [--store DIR] [--read-package FILE]");
                return 2;
            }
            Directory.CreateDirectory(store);
            foreach (Thread link in links)
            {
                link.Start();
            }
            foreach (Thread link in links)
            {
                link.Join();
            }
            return 0;
        }

        private static void Log(string format, params object[] args)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + string.Format(format, args));
        }

        private static void Listen(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Log("listening on 127.0.0.1:{0}", port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Log("accepted {0}", client.Client.RemoteEndPoint);
                new Thread(() => Serve(client.GetStream(), client.GetStream(), "tcp " + port)).Start();
            }
        }

        /// <summary>
        /// Dials port, or once its network settings put it in server mode, their server port.
        /// </summary>
        private static void Dial(int port)
        {
            Log("dialing 127.0.0.1:{0}", port);
            while (true)
            {
                int target = port;
                lock (stateLock)
                {
                    byte[] settings = StoredEthernet();
                    if (settings[27] == 1)
                        target = (settings[32] << 8) | settings[33];
                }
                try
                {
                    using (TcpClient client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, target);
                        Log("connected to 127.0.0.1:{0}", target);
                        Serve(client.GetStream(), client.GetStream(), "dial " + target);
                    }
                }
                catch (SocketException)
                {
                }
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// socat joins a pty at DIR/COM1 to its own standard streams, which the card reads and
        /// writes. socat ends when the program closes the port, so it is started again.
        /// </summary>
        private static void Serial(string dir)
        {
            Directory.CreateDirectory(dir);
            string link = Path.Combine(dir, "COM1");
            Log("serial port {0}", link);
            while (true)
            {
                ProcessStartInfo info = new ProcessStartInfo("socat", string.Format("pty,raw,echo=0,link={0} stdio", link));
                info.UseShellExecute = false;
                info.RedirectStandardInput = true;
                info.RedirectStandardOutput = true;
                using (Process socat = Process.Start(info))
                {
                    Serve(socat.StandardOutput.BaseStream, socat.StandardInput.BaseStream, "serial");
                    socat.WaitForExit();
                }
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// The network settings the card was last set to, as CmdHelper packs them; zeros before.
        /// </summary>
        private static byte[] StoredEthernet()
        {
            string file = Path.Combine(store, "ethernet.bin");
            return File.Exists(file) ? File.ReadAllBytes(file) : new byte[52];
        }

        /// <summary>
        /// Reads frames from input until it ends and writes one reply to each on output.
        /// </summary>
        private static void Serve(Stream input, Stream output, string name)
        {
            List<byte> buffer = new List<byte>();
            byte[] chunk = new byte[4096];
            try
            {
                int n;
                while ((n = input.Read(chunk, 0, chunk.Length)) > 0)
                {
                    for (int i = 0; i < n; i++)
                    {
                        buffer.Add(chunk[i]);
                    }
                    CardFrame frame;
                    while (CardFrame.TryRead(buffer, out frame))
                    {
                        byte[] answer;
                        lock (stateLock)
                        {
                            try
                            {
                                answer = Answer(frame, name);
                            }
                            catch (Exception ex)
                            {
                                Log("{0}: refused {1}, payload of {2} bytes: {3}", name, frame.Command, frame.Payload.Length, ex.Message);
                                answer = new byte[] { 1 };
                            }
                        }
                        byte[] bytes = CardFrame.Build(frame.Address, (byte)(frame.Command | CardFrame.ReplyFlag), frame.Sequence, answer);
                        output.Write(bytes, 0, bytes.Length);
                        output.Flush();
                    }
                }
            }
            catch (IOException)
            {
            }
            Log("{0}: link closed", name);
        }

        /// <summary>
        /// Carries out one request and gives the reply payload: status 0 (done) or 1 (refused),
        /// then any data asked for.
        /// </summary>
        private static byte[] Answer(CardFrame frame, string name)
        {
            byte[] p = frame.Payload;
            CommunicationOrderTypes cmd = (CommunicationOrderTypes)frame.Command;
            string prefix = string.Format("{0}: address {1} #{2} {3}", name, frame.Address, frame.Sequence, cmd);
            switch (cmd)
            {
                case CommunicationOrderTypes.Hello:
                    Log("{0}", prefix);
                    return new byte[] { 0 };
                case CommunicationOrderTypes.AdjustTime:
                    Log("{0} {1}-{2}-{3} {4}:{5}:{6}", prefix, (p[0] << 8) | p[1], p[2], p[3], p[4], p[5], p[6]);
                    return new byte[] { 0 };
                case CommunicationOrderTypes.SetConfiguration:
                case CommunicationOrderTypes.SetDisplay:
                case CommunicationOrderTypes.SetPeriodPower:
                case CommunicationOrderTypes.SetPeriodBrightness:
                    Log("{0} {1}", prefix, BitConverter.ToString(p));
                    File.WriteAllBytes(Path.Combine(store, cmd + ".bin"), p);
                    return new byte[] { 0 };
                case CommunicationOrderTypes.SetBrightness:
                    Log("{0} level {1}", prefix, p[0]);
                    File.WriteAllText(Path.Combine(store, "brightness.txt"), p[0].ToString());
                    return new byte[] { 0 };
                case CommunicationOrderTypes.SetEthernet:
                    Log("{0} ip {1}.{2}.{3}.{4} port {5} id {6}", prefix, p[3], p[4], p[5], p[6], (p[25] << 8) | p[26], Encoding.ASCII.GetString(p, 36, 16).TrimEnd('\0'));
                    File.WriteAllBytes(Path.Combine(store, "ethernet.bin"), p);
                    return new byte[] { 0 };
                case CommunicationOrderTypes.ReadEthernet:
                    {
                        byte[] settings = StoredEthernet();
                        Log("{0}", prefix);
                        byte[] answer = new byte[1 + settings.Length];
                        settings.CopyTo(answer, 1);
                        return answer;
                    }
                case CommunicationOrderTypes.BeginUpdateCode:
                case CommunicationOrderTypes.BeginSendProgram:
                    transferCount = (p[0] << 8) | p[1];
                    transferData = new byte[(p[2] << 24) | (p[3] << 16) | (p[4] << 8) | p[5]];
                    transferNext = 1;
                    Log("{0} {1} packages, {2} bytes", prefix, transferCount, transferData.Length);
                    return new byte[] { 0 };
                case CommunicationOrderTypes.SendCodeData:
                case CommunicationOrderTypes.SendProgramData:
                    {
                        int index = (p[0] << 8) | p[1];
                        int offset = (index - 1) * 256;
                        if (transferData == null || index != transferNext || offset + p.Length - 2 > transferData.Length)
                        {
                            Log("{0} package {1} refused (expected {2})", prefix, index, transferNext);
                            return new byte[] { 1 };
                        }
                        Array.Copy(p, 2, transferData, offset, p.Length - 2);
                        transferNext++;
                        if (cmd == CommunicationOrderTypes.SendCodeData && index == transferCount)
                        {
                            File.WriteAllBytes(Path.Combine(store, "firmware.bin"), transferData);
                            Log("{0} package {1}/{2}: firmware image complete, {3} bytes", prefix, index, transferCount, transferData.Length);
                        }
                        return new byte[] { 0 };
                    }
                case CommunicationOrderTypes.EndSendProgram:
                    if (transferData == null || transferNext != transferCount + 1)
                    {
                        Log("{0} refused: {1} of {2} packages", prefix, transferNext - 1, transferCount);
                        return new byte[] { 1 };
                    }
                    File.WriteAllBytes(Path.Combine(store, "program.bin"), transferData);
                    Log("{0} show complete, {1} bytes in {2} packages", prefix, transferData.Length, transferCount);
                    return new byte[] { 0 };
                default:
                    Log("{0} not supported, {1} bytes", prefix, p.Length);
                    return new byte[] { 1 };
            }
        }

        /// <summary>
        /// Carries out every frame of a play package file in turn; returns 0 when the file holds
        /// frames and the card did them all, else 1.
        /// </summary>
        private static int ReadPackage(string file)
        {
            List<byte> buffer = new List<byte>(File.ReadAllBytes(file));
            int done = 0, refused = 0;
            CardFrame frame;
            while (CardFrame.TryRead(buffer, out frame))
            {
                if (Answer(frame, "package")[0] == 0)
                    done++;
                else
                    refused++;
            }
            Log("package: {0} frames done, {1} refused, {2} bytes left over", done, refused, buffer.Count);
            return done > 0 && refused == 0 && buffer.Count == 0 ? 0 : 1;
        }
    }
}
