/*
 * Speaks the card protocol (CardFrame) over the current transport. SetCommunication chooses the
 * transport, Connect and Close open and end it. Each operation (firmware update, show sending,
 * network settings write and read, brightness) runs on a worker thread, one at a time, sends one
 * request and waits for its one reply before the next, stops at the first failure, and always
 * ends by raising its completion event, also when there is no connection or no reply. Long
 * writes are cut into packages of PackageSize bytes, announced by TotalPackageCountChange and
 * counted by PerPackageSent.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using LEDCommon;
using LEDCommunication;

namespace LEDCardFunctions
{
    public static class CommonCardFunctions
    {
        /// <summary>
        /// Bytes of data in one package of a firmware image or show.
        /// </summary>
        public const int PackageSize = 256;
        /// <summary>
        /// Milliseconds to wait for the card's reply to one request.
        /// </summary>
        public const int ReplyTimeout = 3000;

        private static CommunicationBase communication;
        private static bool connected;
        /// <summary>
        /// Held for a whole operation, so operations started together run one after the other.
        /// </summary>
        private static readonly object operationLock = new object();
        /// <summary>
        /// Received bytes not yet taken as frames; it also guards the fields of the awaited reply.
        /// </summary>
        private static readonly List<byte> received = new List<byte>();
        private static readonly ManualResetEvent replyArrived = new ManualResetEvent(false);
        private static byte sequence;
        private static byte expectedCommand;
        private static CardFrame reply;

        public static event Action<int> TotalPackageCountChange;
        public static event Action<int> PerPackageSent;
        public static event Action<CommonGroupWriteDataCompleteArgs> CommonUpdateComplete;
        public static event Action<CommonGroupWriteDataCompleteArgs> CommonSendProgramComplete;
        public static event Action<CommonWriteDataCompleteArgs> CommonSetEthernetComplete;
        public static event Action<CommonWriteDataCompleteArgs> CommonSetBrightnessComplete;
        public static event Action<CommonReadDataCompleteArgs> CommonReadEthernetComplete;

        public static void SetCommunication(CommunicationBase comm)
        {
            if (communication != null)
            {
                communication.DataReceived -= Communication_DataReceived;
            }
            communication = comm;
            connected = false;
            if (communication != null)
            {
                communication.DataReceived += Communication_DataReceived;
            }
        }

        public static bool Connect(ref string error)
        {
            if (communication == null)
            {
                error = "NoConnection";
                return false;
            }
            string connectError;
            connected = communication.Connect(out connectError);
            if (!connected)
            {
                error = connectError;
            }
            return connected;
        }

        public static bool Close(out string error)
        {
            error = null;
            connected = false;
            return communication == null || communication.Close(out error);
        }

        /// <summary>
        /// Firmware update: Hello, then the image in packages.
        /// </summary>
        public static void CommonUpdate(int address, byte[] data, bool broadcast)
        {
            Run(delegate ()
            {
                List<CmdCommResult> results = new List<CmdCommResult>();
                try
                {
                    CmdCommResult hello = Exchange(address, broadcast, CommunicationOrderTypes.Hello, new byte[0]);
                    results.Add(hello);
                    if (hello.CommResult.Result == LedCommunicationResult.Success)
                    {
                        SendPackages(address, broadcast, data, CommunicationOrderTypes.BeginUpdateCode, CommunicationOrderTypes.SendCodeData, results);
                    }
                }
                catch (Exception ex)
                {
                    results.Add(Failed(CommunicationOrderTypes.SendCodeData, ex));
                }
                Raise(CommonUpdateComplete, new CommonGroupWriteDataCompleteArgs { WriteDataResultList = results });
            });
        }

        /// <summary>
        /// Sends a screen's show data in packages, then ends the transfer.
        /// </summary>
        public static void CommonSendProgram(int address, byte[] data, bool broadcast)
        {
            Run(delegate ()
            {
                List<CmdCommResult> results = new List<CmdCommResult>();
                try
                {
                    if (SendPackages(address, broadcast, data, CommunicationOrderTypes.BeginSendProgram, CommunicationOrderTypes.SendProgramData, results))
                    {
                        results.Add(Exchange(address, broadcast, CommunicationOrderTypes.EndSendProgram, new byte[0]));
                    }
                }
                catch (Exception ex)
                {
                    results.Add(Failed(CommunicationOrderTypes.SendProgramData, ex));
                }
                Raise(CommonSendProgramComplete, new CommonGroupWriteDataCompleteArgs { WriteDataResultList = results });
            });
        }

        /// <summary>
        /// Writes the network settings packed by CmdHelper.GetEthernetData.
        /// </summary>
        public static void CommonSetEthernet(int address, byte[] data, bool broadcast)
        {
            Run(delegate ()
            {
                CmdCommResult result = Send(address, broadcast, CommunicationOrderTypes.SetEthernet, data);
                Raise(CommonSetEthernetComplete, new CommonWriteDataCompleteArgs { WriteDataResult = result.CommResult });
            });
        }

        public static void CommonSetBrightness(int address, int brightness, bool broadcast)
        {
            Run(delegate ()
            {
                CmdCommResult result = Send(address, broadcast, CommunicationOrderTypes.SetBrightness, new byte[] { (byte)brightness });
                Raise(CommonSetBrightnessComplete, new CommonWriteDataCompleteArgs { WriteDataResult = result.CommResult });
            });
        }

        /// <summary>
        /// Reads the network settings; on success ParsedData holds them as an EthernetParameter.
        /// </summary>
        public static void CommonReadEthernet(int address, bool broadcast)
        {
            Run(delegate ()
            {
                CmdCommResult result = Send(address, broadcast, CommunicationOrderTypes.ReadEthernet, new byte[0]);
                byte[] reply = result.CommResult.ResultData.Data;
                if (result.CommResult.Result == LedCommunicationResult.Success)
                {
                    if (reply.Length == 1 + CmdHelper.EthernetDataLength)
                    {
                        result.ParsedData = CmdHelper.GetEthernetParameter(reply, 1);
                    }
                    else
                    {
                        result.CommResult = MakeResult(LedCommunicationResult.Fail, reply);
                    }
                }
                Raise(CommonReadEthernetComplete, new CommonReadDataCompleteArgs { Data = result });
            });
        }

        private static void Run(LEDCommon.Action work)
        {
            Thread worker = new Thread(delegate ()
            {
                lock (operationLock)
                {
                    work();
                }
            });
            worker.IsBackground = true;
            worker.Start();
        }

        /// <summary>
        /// Exchange of one command whose failure by exception still gives a result.
        /// </summary>
        private static CmdCommResult Send(int address, bool broadcast, CommunicationOrderTypes cmd, byte[] payload)
        {
            try
            {
                return Exchange(address, broadcast, cmd, payload);
            }
            catch (Exception ex)
            {
                return Failed(cmd, ex);
            }
        }

        /// <summary>
        /// Announces the package count, sends begin (count and total length), then each package
        /// (its number from 1 and its bytes). Adds the begin result and the last package's result;
        /// returns whether all succeeded.
        /// </summary>
        private static bool SendPackages(int address, bool broadcast, byte[] data, CommunicationOrderTypes begin, CommunicationOrderTypes package, List<CmdCommResult> results)
        {
            int count = PackageCount(data);
            Action<int> countChanged = TotalPackageCountChange;
            if (countChanged != null)
            {
                countChanged(count);
            }
            CmdCommResult result = Exchange(address, broadcast, begin, PackagesHead(data));
            results.Add(result);
            if (result.CommResult.Result != LedCommunicationResult.Success)
            {
                return false;
            }
            for (int i = 1; i <= count; i++)
            {
                result = Exchange(address, broadcast, package, Package(data, i));
                if (result.CommResult.Result != LedCommunicationResult.Success)
                {
                    break;
                }
                Action<int> sent = PerPackageSent;
                if (sent != null)
                {
                    sent(i);
                }
            }
            results.Add(result);
            return result.CommResult.Result == LedCommunicationResult.Success;
        }

        /// <summary>
        /// Sends one request and waits for its reply.
        /// </summary>
        private static CmdCommResult Exchange(int address, bool broadcast, CommunicationOrderTypes cmd, byte[] payload)
        {
            CommunicationBase comm = communication;
            if (comm == null || !connected)
            {
                return new CmdCommResult { Cmd = cmd, CommResult = MakeResult(LedCommunicationResult.NoConnection, null) };
            }
            byte[] frame;
            lock (received)
            {
                received.Clear();
                sequence++;
                expectedCommand = (byte)((byte)cmd | CardFrame.ReplyFlag);
                reply = null;
                replyArrived.Reset();
                frame = CardFrame.Build(broadcast ? CardFrame.BroadcastAddress : (ushort)address, (byte)cmd, sequence, payload);
            }
            comm.Send(frame);
            CardFrame answer = null;
            if (replyArrived.WaitOne(ReplyTimeout))
            {
                lock (received)
                {
                    answer = reply;
                }
            }
            if (answer == null)
            {
                Logger.Log(string.Format("Card: no reply to {0}", cmd));
                return new CmdCommResult { Cmd = cmd, CommResult = MakeResult(LedCommunicationResult.TimeOut, null) };
            }
            bool done = answer.Payload.Length > 0 && answer.Payload[0] == 0;
            return new CmdCommResult { Cmd = cmd, CommResult = MakeResult(done ? LedCommunicationResult.Success : LedCommunicationResult.Fail, answer.Payload) };
        }

        /// <summary>
        /// Takes the awaited reply out of the received bytes; anything else is dropped.
        /// </summary>
        private static void Communication_DataReceived(byte[] data)
        {
            lock (received)
            {
                received.AddRange(data);
                CardFrame frame;
                while (CardFrame.TryRead(received, out frame))
                {
                    if (reply == null && frame.Command == expectedCommand && frame.Sequence == sequence)
                    {
                        reply = frame;
                        replyArrived.Set();
                    }
                }
            }
        }

        private static CommunicationResult MakeResult(LedCommunicationResult result, byte[] data)
        {
            // success and Success share a value, so the key is named here rather than by ToString.
            string text = result == LedCommunicationResult.Success ? "Success" : result.ToString();
            return new CommunicationResult { Result = result, ResultData = new CommunicationResultData { Text = text, Data = data ?? new byte[0] } };
        }

        private static CmdCommResult Failed(CommunicationOrderTypes cmd, Exception ex)
        {
            Logger.Log(string.Format("Card: {0} failed->{1}", cmd, ex.Message));
            return new CmdCommResult { Cmd = cmd, CommResult = MakeResult(LedCommunicationResult.Fail, null) };
        }

        private static void Raise<T>(Action<T> handler, T args)
        {
            if (handler != null)
            {
                handler(args);
            }
        }

        /// <summary>
        /// The play package's file in the drive's WLP folder, and its copy at the drive's root.
        /// </summary>
        public static readonly string UPlayFileName = "UPLAY.BIN";
        public static readonly string UPlayFileRoot = "UPLAY.BIN";

        /// <summary>
        /// The play package that a card reads from a drive: the requests it would receive over a
        /// link, one frame after the other with sequence numbers from 1: set the time, the screen
        /// settings, the module settings, the timed on and off, the timed brightness, then the
        /// shows in packages as CommonSendProgram sends them.
        /// </summary>
        public static byte[] GetUPlayData(int address, byte[] time, byte[] config, byte[] display, byte[] periodPower, byte[] periodBright, byte[] program)
        {
            List<CommunicationOrderTypes> commands = new List<CommunicationOrderTypes> { CommunicationOrderTypes.AdjustTime, CommunicationOrderTypes.SetConfiguration, CommunicationOrderTypes.SetDisplay, CommunicationOrderTypes.SetPeriodPower, CommunicationOrderTypes.SetPeriodBrightness, CommunicationOrderTypes.BeginSendProgram };
            List<byte[]> payloads = new List<byte[]> { time, config, display, periodPower, periodBright, PackagesHead(program) };
            for (int i = 1; i <= PackageCount(program); i++)
            {
                commands.Add(CommunicationOrderTypes.SendProgramData);
                payloads.Add(Package(program, i));
            }
            commands.Add(CommunicationOrderTypes.EndSendProgram);
            payloads.Add(new byte[0]);
            List<byte> package = new List<byte>();
            for (int i = 0; i < commands.Count; i++)
            {
                package.AddRange(CardFrame.Build((ushort)address, (byte)commands[i], (byte)(i + 1), payloads[i]));
            }
            return package.ToArray();
        }

        private static int PackageCount(byte[] data)
        {
            return (data.Length + PackageSize - 1) / PackageSize;
        }

        /// <summary>
        /// The payload that begins a transfer: the package count (2) and the total length (4).
        /// </summary>
        private static byte[] PackagesHead(byte[] data)
        {
            byte[] head = new byte[6];
            BITools.IntToBytes(PackageCount(data), 2, DataType.Endian).CopyTo(head, 0);
            BITools.IntToBytes(data.Length, 4, DataType.Endian).CopyTo(head, 2);
            return head;
        }

        /// <summary>
        /// Package i (from 1) of a transfer: its number (2), then its bytes.
        /// </summary>
        private static byte[] Package(byte[] data, int i)
        {
            int length = Math.Min(PackageSize, data.Length - (i - 1) * PackageSize);
            byte[] payload = new byte[2 + length];
            BITools.IntToBytes(i, 2, DataType.Endian).CopyTo(payload, 0);
            Array.Copy(data, (i - 1) * PackageSize, payload, 2, length);
            return payload;
        }
    }
}
