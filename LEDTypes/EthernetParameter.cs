/*
 * The network settings of a screen's controller card: its address, mask, gateway, DNS and MAC,
 * the port it listens on, and the server it dials in server mode with its heartbeat and network
 * ID. The screen keeps one with its settings, the IP dialog edits it, and CmdHelper packs it for
 * the card and reads it back from the card's reply. The defaults are the IP dialog's.
 */
using System;

namespace LEDTypes
{
    [Serializable]
    public class EthernetParameter
    {
        /// <summary>
        /// Length in characters of the network ID, which the card holds in a fixed field.
        /// </summary>
        public const int NetDescriptionLength = 16;

        public byte Sign { get; set; }
        public bool Dhcp { get; set; }
        public byte Protocol { get; set; }
        public string IP { get; set; } = "192.168.0.3";
        public string NetMask { get; set; } = "255.255.255.0";
        public string GateWay { get; set; } = "192.168.0.1";
        public string DNS { get; set; } = "0.0.0.0";
        /// <summary>
        /// Six hex parts joined by ':'.
        /// </summary>
        public string MAC { get; set; } = "00:0E:1E:2E:00:01";
        public bool MACManual { get; set; }
        public int Port { get; set; } = 4612;
        /// <summary>
        /// 1 when the card dials ServerIP:ServerPort itself (server mode), else 0.
        /// </summary>
        public int Client { get; set; }
        public string ServerIP { get; set; } = "192.168.0.68";
        public int ServerPort { get; set; } = 6666;
        /// <summary>
        /// Seconds between the card's heartbeats in server mode.
        /// </summary>
        public int HeartBeat { get; set; } = 30;
        public string NetDescription { get; set; } = "WLPNET_0000_0001";
    }
}
