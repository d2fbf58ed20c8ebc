/*
 * Helpers the main window's forms and pages share for their controls, and the transport to a
 * screen's card.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using LEDCommon;
using LEDCommunication;
using LEDEntity;
using LEDTools;
using LEDTypes;

namespace simpleledecs
{
    public static class MainTools
    {
        /// <summary>
        /// Gives a colour button the palette of a screen: the colours its LEDs can show (red; red,
        /// green and yellow; or all seven), any other shade through the colour dialog only when the
        /// screen has gray levels, and the Automatic entry when automatic is set.
        /// </summary>
        public static void SetColorMode(ColorButton button, ScreenColorType colorType, bool hasGray, bool automatic)
        {
            List<Color> colors = new List<Color>();
            foreach (Color c in ColorHelper.ColorList)
            {
                if ((colorType >= ScreenColorType.RG || c.G == 0) && (colorType >= ScreenColorType.RGB || c.B == 0))
                {
                    colors.Add(c);
                }
            }
            button.SetPalette(colors.ToArray(), automatic, hasGray);
        }

        /// <summary>
        /// The position and size boxes of an area page: each keeps its box's value so that the
        /// area stays inside the show, less the show's border, writes a corrected value back to
        /// the box, and moves or sizes the area's control; the page then reads the control back.
        /// The width and height keep the far edge inside from the given x or y.
        /// </summary>
        public static void PartitionXTextChanged(PictureBox ctrl, LEDProgram program, NumericUpDown box)
        {
            int cell = program.ZoomMultiple;
            ctrl.Left = Clamp(box, program.BorderHeight, program.Width - program.BorderHeight - ctrl.Width / cell) * cell;
        }

        public static void PartitionYTextChanged(PictureBox ctrl, LEDProgram program, NumericUpDown box)
        {
            int cell = program.ZoomMultiple;
            ctrl.Top = Clamp(box, program.BorderHeight, program.Height - program.BorderHeight - ctrl.Height / cell) * cell;
        }

        public static void PartitionWidthTextChanged(PictureBox ctrl, LEDProgram program, NumericUpDown box, int x)
        {
            ctrl.Width = Clamp(box, 1, program.Width - program.BorderHeight - x) * program.ZoomMultiple;
        }

        public static void PartitionHeightTextChanged(PictureBox ctrl, LEDProgram program, NumericUpDown box, int y)
        {
            ctrl.Height = Clamp(box, 1, program.Height - program.BorderHeight - y) * program.ZoomMultiple;
        }

        /// <summary>
        /// The box's number, as typed, kept within min and max (min where they cross); a text that
        /// is no number yet leaves the box's last value.
        /// </summary>
        private static int Clamp(NumericUpDown box, int min, int max)
        {
            int value;
            if (!int.TryParse(box.Text, out value))
            {
                value = (int)box.Value;
            }
            int kept = Math.Max(min, Math.Min(value, max));
            if (kept != value)
            {
                box.Value = kept;
                box.Text = kept.ToString();
            }
            return kept;
        }

        /// <summary>
        /// The one TCP server: cards in server mode dial it, and it keeps listening between
        /// operations so that they stay connected.
        /// </summary>
        private static TcpServerCommunication tcpServer;

        /// <summary>
        /// The transport to a screen's card by its communication mode: a TCP client to the
        /// screen's IP and port (network client mode, Wi-Fi), the TCP server on the screen's server
        /// port (network server mode), or its serial ports. A mode with no transport (U disk,
        /// network broadcast), an IP that does not parse or a server port in use gives false and
        /// the message.
        /// </summary>
        public static bool InitCommunication(LEDScreen screen, out string error, out CommunicationBase comm)
        {
            error = null;
            comm = null;
            ScreenBasicConfiguration config = screen.ScreenBasicConfig;
            CommunicationModeEnum mode = screen.ScreenCommunicationMode;
            CommunicationEthernetModeEnum ethernetMode = screen.ScreenEthernetMode;
            if (mode == CommunicationModeEnum.SerialPort)
            {
                SerialportCommunication serial = new SerialportCommunication(null);
                serial.Init(screen.ScreenPortNames.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                comm = serial;
            }
            else if (mode == CommunicationModeEnum.EtherNet && ethernetMode == CommunicationEthernetModeEnum.Server)
            {
                if (!ListenOn(config.ScreenServerPort))
                {
                    error = Tools.GetMsgFunc("PortNotAvaiable");
                    return false;
                }
                comm = tcpServer;
            }
            else if (mode == CommunicationModeEnum.Wifi || (mode == CommunicationModeEnum.EtherNet && ethernetMode == CommunicationEthernetModeEnum.Client))
            {
                IPAddress ip;
                if (!IPAddress.TryParse(config.ScreenIP, out ip))
                {
                    error = Tools.GetMsgFunc("IPError");
                    return false;
                }
                TcpClientCommunication client = new TcpClientCommunication(null);
                client.Init(null, new IPEndPoint(ip, config.ScreenPort));
                comm = client;
            }
            else
            {
                error = Tools.GetMsgFunc("ProtocolNotSupport");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Keeps the TCP server listening on port, moving it there from another port. When no card
        /// is connected yet, it gives one the time of a reply to dial in.
        /// </summary>
        private static bool ListenOn(int port)
        {
            bool listening;
            if (tcpServer == null)
            {
                tcpServer = new TcpServerCommunication(null);
            }
            if (tcpServer.IsClientConnect && tcpServer.ListenPort != port)
            {
                tcpServer.Listen(out listening);
            }
            if (!tcpServer.IsClientConnect)
            {
                tcpServer.Init(new IPEndPoint(IPAddress.Any, port), null);
                if (!tcpServer.Listen(out listening))
                {
                    return false;
                }
            }
            for (int waited = 0; waited < LEDCardFunctions.CommonCardFunctions.ReplyTimeout && tcpServer.AcceptEndPoint == null; waited += 100)
            {
                Thread.Sleep(100);
            }
            return true;
        }
    }
}
