/*
 * Builds the payloads of the card's requests and reads the card's replies back into values.
 * Network settings (52 bytes): Sign, Dhcp, Protocol (1 each), IP, NetMask, GateWay, DNS (4 each),
 * MAC (6), Port (2), Client (1), ServerIP (4), ServerPort (2), HeartBeat (2) and NetDescription
 * (16, ASCII, padded with 0). Time (8 bytes): year (2), month, day, hour, minute, second, day of
 * week. Numbers are big-endian, as in CardFrame.
 */
using System;
using System.Globalization;
using System.Net;
using System.Text;
using LEDCommon;
using LEDTypes;

namespace LEDCardFunctions
{
    public static class CmdHelper
    {
        public const int EthernetDataLength = 52;

        public static byte[] GetEthernetData(EthernetParameter p)
        {
            byte[] data = new byte[EthernetDataLength];
            data[0] = p.Sign;
            data[1] = (byte)(p.Dhcp ? 1 : 0);
            data[2] = p.Protocol;
            PutAddress(data, 3, p.IP);
            PutAddress(data, 7, p.NetMask);
            PutAddress(data, 11, p.GateWay);
            PutAddress(data, 15, p.DNS);
            string[] mac = (p.MAC ?? string.Empty).Split(new char[] { ':', '-', '.' });
            for (int i = 0; i < 6 && i < mac.Length; i++)
            {
                data[19 + i] = (byte)int.Parse(mac[i], NumberStyles.AllowHexSpecifier);
            }
            PutUInt16(data, 25, p.Port);
            data[27] = (byte)p.Client;
            PutAddress(data, 28, p.ServerIP);
            PutUInt16(data, 32, p.ServerPort);
            PutUInt16(data, 34, p.HeartBeat);
            byte[] id = Encoding.ASCII.GetBytes(p.NetDescription ?? string.Empty);
            Array.Copy(id, 0, data, 36, Math.Min(id.Length, EthernetParameter.NetDescriptionLength));
            return data;
        }

        /// <summary>
        /// The inverse of GetEthernetData, reading from offset; MACManual is not held by the card.
        /// </summary>
        public static EthernetParameter GetEthernetParameter(byte[] data, int offset)
        {
            EthernetParameter p = new EthernetParameter();
            p.Sign = data[offset];
            p.Dhcp = data[offset + 1] != 0;
            p.Protocol = data[offset + 2];
            p.IP = GetAddress(data, offset + 3);
            p.NetMask = GetAddress(data, offset + 7);
            p.GateWay = GetAddress(data, offset + 11);
            p.DNS = GetAddress(data, offset + 15);
            string[] mac = new string[6];
            for (int i = 0; i < 6; i++)
            {
                mac[i] = data[offset + 19 + i].ToString("X2");
            }
            p.MAC = string.Join(":", mac);
            p.Port = BITools.BytesToInt(data, offset + 25, 2, DataType.Endian);
            p.Client = data[offset + 27];
            p.ServerIP = GetAddress(data, offset + 28);
            p.ServerPort = BITools.BytesToInt(data, offset + 32, 2, DataType.Endian);
            p.HeartBeat = BITools.BytesToInt(data, offset + 34, 2, DataType.Endian);
            p.NetDescription = Encoding.ASCII.GetString(data, offset + 36, EthernetParameter.NetDescriptionLength).TrimEnd('\0');
            return p;
        }

        public static byte[] GetAdjustTimeData(DateTime time)
        {
            byte[] data = new byte[8];
            PutUInt16(data, 0, time.Year);
            data[2] = (byte)time.Month;
            data[3] = (byte)time.Day;
            data[4] = (byte)time.Hour;
            data[5] = (byte)time.Minute;
            data[6] = (byte)time.Second;
            data[7] = (byte)time.DayOfWeek;
            return data;
        }

        /// <summary>
        /// An address that does not parse is sent as 0.0.0.0.
        /// </summary>
        private static void PutAddress(byte[] data, int offset, string address)
        {
            IPAddress ip;
            if (IPAddress.TryParse(address, out ip))
            {
                ip.GetAddressBytes().CopyTo(data, offset);
            }
        }

        private static string GetAddress(byte[] data, int offset)
        {
            return string.Format("{0}.{1}.{2}.{3}", data[offset], data[offset + 1], data[offset + 2], data[offset + 3]);
        }

        private static void PutUInt16(byte[] data, int offset, int value)
        {
            BITools.IntToBytes(value, 2, DataType.Endian).CopyTo(data, offset);
        }

        /// <summary>
        /// Screen settings (9 bytes): address (2), width (2), height (2), colour count (1), gray
        /// levels (2).
        /// </summary>
        public static byte[] GetConfigurationData(ScreenBasicConfiguration config)
        {
            byte[] data = new byte[9];
            PutUInt16(data, 0, config.ScreenAddress);
            PutUInt16(data, 2, config.ScreenWidth);
            PutUInt16(data, 4, config.ScreenHeight);
            data[6] = (byte)config.ScreenColor;
            PutUInt16(data, 7, config.ScreenGray);
            return data;
        }

        /// <summary>
        /// Module settings (11 bytes): scan (1), data polarity, OE polarity, colour order, decoding,
        /// shift edge, transport direction (1 each), frequency (2), row blanking time (2).
        /// </summary>
        public static byte[] GetDisplayData(DisplayConfiguration dc)
        {
            byte[] data = new byte[11];
            data[0] = (byte)dc.st.ScanNumber;
            data[1] = (byte)dc.datapolar;
            data[2] = (byte)dc.oepolar;
            data[3] = (byte)dc.colorsequence;
            data[4] = (byte)dc.decode;
            data[5] = (byte)dc.shift;
            data[6] = (byte)dc.transport;
            PutUInt16(data, 7, dc.frequency);
            PutUInt16(data, 9, dc.xytime);
            return data;
        }

        /// <summary>
        /// Timed on and off (25 bytes): Show_Control (1), then for each of the four stages its open
        /// and its close time of day (hour, minute, second each).
        /// </summary>
        public static byte[] GetPeriodPowerData(PeriodOnOff period)
        {
            DateTime[] times = { period.No1_open, period.No1_close, period.No2_open, period.No2_close, period.No3_open, period.No3_close, period.No4_open, period.No4_close };
            byte[] data = new byte[1 + times.Length * 3];
            data[0] = (byte)period.Show_Control;
            for (int i = 0; i < times.Length; i++)
            {
                PutTimeOfDay(data, 1 + i * 3, times[i]);
            }
            return data;
        }

        /// <summary>
        /// Timed brightness (17 bytes): Bright_Control (1), then for each of the four stages its
        /// time of day (hour, minute, second) and its grade (1).
        /// </summary>
        public static byte[] GetPeriodBrightnessData(PeriodBrightness period)
        {
            DateTime[] times = { period.No1_time, period.No2_time, period.No3_time, period.No4_time };
            int[] grades = { period.No1_grade, period.No2_grade, period.No3_grade, period.No4_grade };
            byte[] data = new byte[1 + times.Length * 4];
            data[0] = (byte)period.Bright_Control;
            for (int i = 0; i < times.Length; i++)
            {
                PutTimeOfDay(data, 1 + i * 4, times[i]);
                data[4 + i * 4] = (byte)grades[i];
            }
            return data;
        }

        private static void PutTimeOfDay(byte[] data, int offset, DateTime time)
        {
            data[offset] = (byte)time.Hour;
            data[offset + 1] = (byte)time.Minute;
            data[offset + 2] = (byte)time.Second;
        }
    }
}
