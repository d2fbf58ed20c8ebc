/*
 * Binds the screen's network settings to this dialog, checks them, and sends them to or reads them
 * from the controller card. The constructor fills the controls from screen.ScreenEthernetParameter
 * and only then attaches the input handlers. Those handlers filter keystrokes and trim text that
 * breaks the limits, and act only while Events is enabled. Config copies the controls back into
 * the parameter object, validates it, and starts an asynchronous write. Read starts an
 * asynchronous read whose completion handler copies the card's values into the screen and
 * refreshes the controls. Each transfer disables the whole form until its completion handler
 * re-enables it on the UI thread.
 */
using LEDCommon;
using LEDCommunication;
using LEDEntity;
using LEDCardFunctions;
using LEDTools;
using LEDTypes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace simpleledecs
{
    public partial class FormIPSetting : Form
    {
        /// <summary>
        /// Set to true when a read or write is started and back to false in the matching completion
        /// handler.
        /// </summary>
        bool sending = false;
        /// <summary>
        /// The TextChanged handlers act only while this is enabled, so ParameterToUI can fill the
        /// boxes without trimming or status messages.
        /// </summary>
        EventSwitchEx Events = new EventSwitchEx();
        /// <summary>
        /// The screen object passed in, not a copy. UIToParameter and the read handler write
        /// straight into its ScreenEthernetParameter and ScreenBasicConfig, so the caller sees
        /// every change, including the save made on close.
        /// </summary>
        LEDScreen screen;
        public FormIPSetting(LEDScreen screen)
        {
            // Order matters here. Controls must exist before the translations, defaults and loaded
            // values are applied. Handlers are attached only after ParameterToUI, so loading
            // values does not fire validation. Events is switched on last.
            InitializeComponent();

            ApplyResource();

            this.screen = screen;

            InitControls();
            // Overwrites the defaults that InitControls just set with the values stored on the
            // screen.
            ParameterToUI();
            RegControls();

            Events.Enable();
        }

        private void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            // Walks the form's controls to replace their texts with translated ones, so it must
            // run after InitializeComponent.
            MultiLanguage.HandleAllControls(this);
        }

        private void InitControls()
        {
            PicturesIconsManagerHelper.LoadIconToForm(this);
            //手工编辑需要设置窗体大小可变
            FormBorderStyle = FormBorderStyle.SizableToolWindow;

            //normal
            numericUpDownPort.Maximum = new decimal(65535);
            // Maximum is lowered to 65535 before Value is set, so a NumericUpDown cannot hold
            // 65536, which is not a valid TCP port.
            numericUpDownPort.Value = new decimal(4612);

            //server
            checkBox1.Checked = false;
            numericUpDownServerPort.Maximum = new decimal(65535);
            numericUpDownServerPort.Value = new decimal(6666);

            // The server fields start disabled because checkBox1 was just cleared.
            // ServerModeChanged keeps them in step once it is attached in RegControls.
            textBoxServer1.Enabled = checkBox1.Checked;
            textBoxServer2.Enabled = checkBox1.Checked;
            textBoxServer3.Enabled = checkBox1.Checked;
            textBoxServer4.Enabled = checkBox1.Checked;

            numericUpDownServerPort.Enabled = checkBox1.Checked;

            button1.Enabled = checkBox1.Checked;

            numericUpDownHeartBeat.Enabled = checkBox1.Checked;

            textBoxNetID.Enabled = checkBox1.Checked;

            // The MAC boxes can be edited only when manual MAC entry is ticked.
            textBoxMAC1.Enabled = checkBox2.Checked;
            textBoxMAC2.Enabled = checkBox2.Checked;
            textBoxMAC3.Enabled = checkBox2.Checked;
            textBoxMAC4.Enabled = checkBox2.Checked;
            textBoxMAC5.Enabled = checkBox2.Checked;
            textBoxMAC6.Enabled = checkBox2.Checked;
            //ReadOnly


            textBox6.ReadOnly = true;


            toolStripStatusLabelInfo.BackColor = Color.Green;
            // When no message function is set, GetMsgFunc throws here, because unlike the other
            // call sites this one is invoked without ?. (the null-conditional operator).
            toolStripStatusLabelInfo.Text = Tools.GetMsgFunc("ProtocolNotSupport");


        }

        private void RegControls()
        {
            // Closing the dialog always writes the current control values back into the screen,
            // even when nothing was sent to the card.
            this.FormClosing += FormIPSetting_FormClosing;

            // The Check button tests the server port, Config (button10) writes to the card, and
            // Read (button9) reads from it.
            button1.Click += CheckPort;
            button10.Click += ConfigIP;
            button9.Click += ReadIP;

            // The four octet boxes of the IP, mask, gateway and server address all share one
            // digit-only key filter and one 0 to 255 range check.
            textBoxIP1.KeyPress += IPKindInput;
            textBoxIP2.KeyPress += IPKindInput;
            textBoxIP3.KeyPress += IPKindInput;
            textBoxIP4.KeyPress += IPKindInput;
            textBoxMask1.KeyPress += IPKindInput;
            textBoxMask2.KeyPress += IPKindInput;
            textBoxMask3.KeyPress += IPKindInput;
            textBoxMask4.KeyPress += IPKindInput;
            textBoxGate1.KeyPress += IPKindInput;
            textBoxGate2.KeyPress += IPKindInput;
            textBoxGate3.KeyPress += IPKindInput;
            textBoxGate4.KeyPress += IPKindInput;
            textBoxServer1.KeyPress += IPKindInput;
            textBoxServer2.KeyPress += IPKindInput;
            textBoxServer3.KeyPress += IPKindInput;
            textBoxServer4.KeyPress += IPKindInput;


            // The six MAC boxes accept only hex digits and at most two characters each.
            textBoxMAC1.KeyPress += MACKindInput;
            textBoxMAC2.KeyPress += MACKindInput;
            textBoxMAC3.KeyPress += MACKindInput;
            textBoxMAC4.KeyPress += MACKindInput;
            textBoxMAC5.KeyPress += MACKindInput;
            textBoxMAC6.KeyPress += MACKindInput;

            textBoxNetID.KeyPress += NetIDKindInput;

            textBoxIP1.TextChanged += IPKindChanged;
            textBoxIP2.TextChanged += IPKindChanged;
            textBoxIP3.TextChanged += IPKindChanged;
            textBoxIP4.TextChanged += IPKindChanged;
            textBoxMask1.TextChanged += IPKindChanged;
            textBoxMask2.TextChanged += IPKindChanged;
            textBoxMask3.TextChanged += IPKindChanged;
            textBoxMask4.TextChanged += IPKindChanged;
            textBoxGate1.TextChanged += IPKindChanged;
            textBoxGate2.TextChanged += IPKindChanged;
            textBoxGate3.TextChanged += IPKindChanged;
            textBoxGate4.TextChanged += IPKindChanged;
            textBoxServer1.TextChanged += IPKindChanged;
            textBoxServer2.TextChanged += IPKindChanged;
            textBoxServer3.TextChanged += IPKindChanged;
            textBoxServer4.TextChanged += IPKindChanged;

            textBoxMAC1.TextChanged += MACKindChanged;
            textBoxMAC2.TextChanged += MACKindChanged;
            textBoxMAC3.TextChanged += MACKindChanged;
            textBoxMAC4.TextChanged += MACKindChanged;
            textBoxMAC5.TextChanged += MACKindChanged;
            textBoxMAC6.TextChanged += MACKindChanged;

            textBoxNetID.TextChanged += NetIDKindChanged;

            // Server mode and manual MAC each enable or disable their group of inputs.
            checkBox1.CheckedChanged += ServerModeChanged;

            checkBox2.CheckedChanged += MACManualChanged;
        }

        private void FormIPSetting_FormClosing(object sender, EventArgs e)
        {
            // UIToParameter shows InputError and leaves the stored values unchanged if any
            // required box is empty. The form still closes.
            UIToParameter();
        }

        private void ServerModeChanged(object sender, EventArgs e)
        {
            textBoxServer1.Enabled = checkBox1.Checked;
            textBoxServer2.Enabled = checkBox1.Checked;
            textBoxServer3.Enabled = checkBox1.Checked;
            textBoxServer4.Enabled = checkBox1.Checked;
            numericUpDownServerPort.Enabled = checkBox1.Checked;
            button1.Enabled = checkBox1.Checked;
            numericUpDownHeartBeat.Enabled = checkBox1.Checked;
            textBoxNetID.Enabled = checkBox1.Checked;
        }

        private void MACManualChanged(object sender, EventArgs e)
        {
            textBoxMAC1.Enabled = checkBox2.Checked;
            textBoxMAC2.Enabled = checkBox2.Checked;
            textBoxMAC3.Enabled = checkBox2.Checked;
            textBoxMAC4.Enabled = checkBox2.Checked;
            textBoxMAC5.Enabled = checkBox2.Checked;
            textBoxMAC6.Enabled = checkBox2.Checked;
        }

        private void CheckPort(object sender, EventArgs e)
        {
            bool portInUse = false;
            //Look through the active TCP listeners; "portInUse" is set when the server port is already in use.
            IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
            // Only TCP listeners on this computer are checked. Ports that are only in use by UDP
            // or by outgoing connections are not seen.
            IPEndPoint[] tcpConnInfoArray = ipGlobalProperties.GetActiveTcpListeners();

            foreach (IPEndPoint tcpi in tcpConnInfoArray)
            {
                // Port is an int, so it is cast to decimal to compare it with NumericUpDown.Value.
                if ((decimal)tcpi.Port == numericUpDownServerPort.Value)
                {
                    portInUse = true;
                    break;
                }
            }

            // With ?. the message is null when no message function is set, and the box then shows
            // no text.
            MessageBox.Show(portInUse ? Tools.GetMsgFunc?.Invoke("PortNotAvaiable") : Tools.GetMsgFunc?.Invoke("PortAvaiable"));
        }

        private void IPKindInput(object sender, KeyPressEventArgs e)
        {
            // 48 to 57 are the character codes of '0' to '9', and 8 is Backspace. Any other key is
            // swallowed, and the status bar lists the allowed characters.
            if (e.KeyChar < 48 || e.KeyChar > 57)
            {
                if (e.KeyChar != 8)
                {
                    e.Handled = true;
                    toolStripStatusLabelInstruct.Text = "0,1,2,3,4,5,6,7,8,9";
                    toolStripStatusLabelInstruct.BackColor = Color.Green;
                }
                else
                {
                    toolStripStatusLabelInstruct.BackColor = Color.Empty;
                }
            }
            else
            {
                toolStripStatusLabelInstruct.BackColor = Color.Empty;
            }
        }

        private void MACKindInput(object sender, KeyPressEventArgs e)
        {
            // Stops a third character when the box already has two and no text is selected to be
            // replaced. Backspace is still allowed.
            if ((sender as TextBox).Text.Length >= 2 && (sender as TextBox).SelectionLength == 0 && (e.KeyChar != 8))
            { e.Handled = true; }
            // Accepts a to f (97 to 102), A to F (65 to 70) and 0 to 9. Later branches only
            // recolour the status label and never clear a Handled set by the length rule above.
            if ((e.KeyChar < 97 || e.KeyChar > 102) && (e.KeyChar < 65 || e.KeyChar > 70) && (e.KeyChar < 48 || e.KeyChar > 57))
            {
                if (e.KeyChar != 8)
                {
                    e.Handled = true;
                    toolStripStatusLabelInstruct.Text = "0,1,2,3,4,5,6,7,8,9,a,b,c,d,e,f,A,B,C,D,E,F";
                    toolStripStatusLabelInstruct.BackColor = Color.Green;
                }
                else
                {
                    toolStripStatusLabelInstruct.BackColor = Color.Empty;
                }
            }
            else
            {
                toolStripStatusLabelInstruct.BackColor = Color.Empty;
            }


        }

        private void NetIDKindInput(object sender, KeyPressEventArgs e)
        {
            // Same length cap as the MAC filter, but the limit is
            // EthernetParameter.NetDescriptionLength.
            if ((sender as TextBox).Text.Length >= EthernetParameter.NetDescriptionLength && (sender as TextBox).SelectionLength == 0 && (e.KeyChar != 8))
            { e.Handled = true; }
            // Rejects any character whose code is 256 or above, so only characters from the first
            // 256 code points can be typed.
            if (e.KeyChar >= 256)
            {
                if (e.KeyChar != 8)
                {
                    e.Handled = true;
                    toolStripStatusLabelInstruct.Text = "Chars";
                    toolStripStatusLabelInstruct.BackColor = Color.Green;
                }
            }
            else
            {
                toolStripStatusLabelInstruct.BackColor = Color.Empty;
            }
        }

        private void IPKindChanged(object sender, EventArgs e)
        {
            if (Events.Enabled)
            {
                // Putting "0" in front makes an empty box parse as 0 instead of failing. For
                // example, "" gives 0 and "25" gives 25.
                // If typing "6" after "25" gives 256, the last character is removed and the box
                // goes back to "25". Pasted text that is no number, as "25a", is cut back the same
                // way. The handler is detached around that assignment so setting Text does not
                // call it again.
                if (!Int32.TryParse("0" + (sender as TextBox).Text, out int octet) || octet > 0xFF)
                {
                    toolStripStatusLabelInstruct.Text = "c <= 255";
                    toolStripStatusLabelInstruct.BackColor = Color.Red;

                    (sender as TextBox).TextChanged -= IPKindChanged;
                    (sender as TextBox).Text = (sender as TextBox).Text.Substring(0, (sender as TextBox).Text.Length - 1);
                    (sender as TextBox).TextChanged += IPKindChanged;
                }
            }
        }

        private void MACKindChanged(object sender, EventArgs e)
        {
            if (Events.Enabled)
            {
                int len = (sender as TextBox).Text.Length;
                // Works like IPKindChanged but only checks length. It catches text that reaches
                // three characters even though MACKindInput filters keys.
                if (len > 2)
                {
                    toolStripStatusLabelInstruct.Text = "00 <= c <= FF";
                    toolStripStatusLabelInstruct.BackColor = Color.Red;

                    (sender as TextBox).TextChanged -= MACKindChanged;
                    (sender as TextBox).Text = (sender as TextBox).Text.Substring(0, (sender as TextBox).Text.Length - 1);
                    (sender as TextBox).TextChanged += MACKindChanged;
                }
            }
        }

        private void NetIDKindChanged(object sender, EventArgs e)
        {
            if (Events.Enabled)
            {
                int len = (sender as TextBox).Text.Length;
                // Cuts the text back by one character when it grows past the Net ID length. The
                // handler is detached during the change to avoid re-entry.
                if (len > EthernetParameter.NetDescriptionLength)
                {
                    toolStripStatusLabelInstruct.Text = Tools.GetMsgFunc?.Invoke("Chars16");
                    toolStripStatusLabelInstruct.BackColor = Color.Red;

                    (sender as TextBox).TextChanged -= NetIDKindChanged;
                    (sender as TextBox).Text = (sender as TextBox).Text.Substring(0, (sender as TextBox).Text.Length - 1);
                    (sender as TextBox).TextChanged += NetIDKindChanged;
                }
            }
        }

        private void ConfigIP(object sender, EventArgs e)
        {
            // The connection goes to the address the card has now, so it is made before
            // UIToParameter moves the screen to the typed one.
            bool reached = MainTools.InitCommunication(screen, out string commError, out CommunicationBase commTemp);
            // Must come before the checks: ethernet_parameter_check and GetEthernetData both read
            // screen.ScreenEthernetParameter, not the controls.
            UIToParameter();
            string error;
            if (ethernet_parameter_check(out error))
            {
                // When InitCommunication succeeds but returns no object, nothing is sent, no
                // message is shown, and the form stays enabled.
                if (reached)
                {
                    if (commTemp != null)
                    {
                        CommonCardFunctions.SetCommunication(commTemp);
                        CommonCardFunctions.Connect(ref error);
                        // The completion handler is attached before the write starts so the result
                        // cannot arrive unheard. It detaches itself, so repeated clicks do not
                        // pile up handlers.
                        CommonCardFunctions.CommonSetEthernetComplete += CommonCardFunctions_CommonSetEthernetComplete;
                        sending = true;
                        // Disables the whole form until the completion handler runs, so a second
                        // Config or Read cannot start meanwhile.
                        EnableCtrls(false);
                        // The final false is passed straight to CommonSetEthernet. The packed
                        // parameter bytes come from GetEthernetData.
                        CommonCardFunctions.CommonSetEthernet(screen.ScreenBasicConfig.ScreenAddress, GetEthernetData(), false);
                    }
                }
                else
                {
                    MessageBox.Show(commError);
                }
            }
            else
            {
                MessageBox.Show(error);
            }
        }

        private void CommonCardFunctions_CommonSetEthernetComplete(CommonWriteDataCompleteArgs obj)
        {
            string error;
            // Invoke takes a Delegate, so the anonymous method needs a concrete delegate type.
            // Assigning it to this Action variable gives it one.
            LEDCommon.Action af = null;

            // Detaching first makes this a one-shot handler for the current write.
            CommonCardFunctions.CommonSetEthernetComplete -= CommonCardFunctions_CommonSetEthernetComplete;
            CommonCardFunctions.Close(out error);

            sending = false;

            // The result text is used as a key for GetMsgFunc to get the message the user sees.
            string result = obj.WriteDataResult.ResultData.Text;

            // Invoke runs the message box and the re-enabling on the form's UI thread. If the form
            // is hidden, for example already closed, nothing is shown and the controls are not
            // re-enabled.
            if (this.Visible)
                this.Invoke(af = delegate ()
                {
                    MessageBox.Show(Tools.GetMsgFunc?.Invoke(result));
                    EnableCtrls(true);
                });
        }

        private void ReadIP(object sender, EventArgs e)
        {
            string error;
            if (MainTools.InitCommunication(screen, out error, out CommunicationBase commTemp))
            {
                if (commTemp != null)
                {
                    CommonCardFunctions.SetCommunication(commTemp);
                    CommonCardFunctions.Connect(ref error);
                    // Same sequence as ConfigIP. Attach the one-shot completion handler, mark the
                    // transfer, lock the form, then start the asynchronous read.
                    CommonCardFunctions.CommonReadEthernetComplete += CommonCardFunctions_CommonReadEthernetComplete;
                    sending = true;
                    EnableCtrls(false);
                    CommonCardFunctions.CommonReadEthernet(screen.ScreenBasicConfig.ScreenAddress, false);
                }
            }
            else
            {
                MessageBox.Show(error);
            }


        }

        private void CommonCardFunctions_CommonReadEthernetComplete(CommonReadDataCompleteArgs obj)
        {
            string error;
            LEDCommon.Action af = null;

            // Detach before anything else so a later read does not run this handler twice.
            CommonCardFunctions.CommonReadEthernetComplete -= CommonCardFunctions_CommonReadEthernetComplete;
            CommonCardFunctions.Close(out error);

            // Stays null unless the read succeeded, which later decides whether the controls are
            // refreshed.
            EthernetParameter parseData = null;

            sending = false;

            string result = obj.Data.CommResult.ResultData.Text;
            if (obj.Data.CommResult.Result == LedCommunicationResult.Success)
            {
                parseData = obj.Data.ParsedData as EthernetParameter;

                // Copies field by field into the existing parameter object rather than swapping
                // objects, so other holders of that object see the new values. MACManual is not
                // among the copied fields, so the manual MAC checkbox keeps its local value.
                screen.ScreenEthernetParameter.Sign = parseData.Sign;
                screen.ScreenEthernetParameter.Dhcp = parseData.Dhcp;
                screen.ScreenEthernetParameter.Protocol = parseData.Protocol;

                screen.ScreenEthernetParameter.IP = parseData.IP;
                screen.ScreenEthernetParameter.NetMask = parseData.NetMask;
                screen.ScreenEthernetParameter.GateWay = parseData.GateWay;
                screen.ScreenEthernetParameter.DNS = parseData.DNS;
                screen.ScreenEthernetParameter.MAC = parseData.MAC;
                screen.ScreenEthernetParameter.Port = parseData.Port;


                screen.ScreenEthernetParameter.Client = parseData.Client;
                screen.ScreenEthernetParameter.ServerIP = parseData.ServerIP;
                screen.ScreenEthernetParameter.ServerPort = parseData.ServerPort;
                screen.ScreenEthernetParameter.HeartBeat = parseData.HeartBeat;
                screen.ScreenEthernetParameter.NetDescription = parseData.NetDescription;

                // Mirrors the freshly read addresses into ScreenBasicConfig, in the same way
                // UIToParameter does after an edit.
                screen.ScreenBasicConfig.ScreenIP = screen.ScreenEthernetParameter.IP;
                screen.ScreenBasicConfig.ScreenNetMask = screen.ScreenEthernetParameter.NetMask;
                screen.ScreenBasicConfig.ScreenGateWay = screen.ScreenEthernetParameter.GateWay;
                screen.ScreenBasicConfig.ScreenPort = screen.ScreenEthernetParameter.Port;
                screen.ScreenBasicConfig.ScreenServerIP = screen.ScreenEthernetParameter.ServerIP;
                screen.ScreenBasicConfig.ScreenServerPort = screen.ScreenEthernetParameter.ServerPort;
                screen.ScreenBasicConfig.ScreenMAC = screen.ScreenEthernetParameter.MAC;


            }

            // ParameterToUI touches controls, so it runs inside Invoke with the message box and
            // only when a parsed result exists.
            if (this.Visible)
                this.Invoke(af = delegate ()
                {
                    MessageBox.Show(Tools.GetMsgFunc?.Invoke(result));
                    if (parseData != null)
                    {
                        ParameterToUI();
                    }
                    EnableCtrls(true);
                });
        }

        private void ParameterToUI()
        {
            if (screen != null)
            {
                // Suspends the TextChanged checks while the boxes are filled, so loaded values are
                // not trimmed and the status bar is not changed.
                Events.TryDisable();

                try
                {
                    // Splitting on ':', '-' and '.' accepts dotted addresses as well as dash- or
                    // colon-separated ones. Any count other than four parts is logged, and those
                    // boxes keep their old text.
                    string[] octets = screen.ScreenEthernetParameter.IP.Split(new char[] { ':', '-', '.' });
                    if (octets.Length == 4)
                    {
                        textBoxIP1.Text = octets[0];
                        textBoxIP2.Text = octets[1];
                        textBoxIP3.Text = octets[2];
                        textBoxIP4.Text = octets[3];
                    }
                    else
                    {
                        Logger.Log(string.Format("IP ERROR:{0}", screen.ScreenEthernetParameter.IP));
                    }

                    octets = screen.ScreenEthernetParameter.NetMask.Split(new char[] { ':', '-', '.' });
                    if (octets.Length == 4)
                    {
                        textBoxMask1.Text = octets[0];
                        textBoxMask2.Text = octets[1];
                        textBoxMask3.Text = octets[2];
                        textBoxMask4.Text = octets[3];
                    }
                    else
                    {
                        Logger.Log(string.Format("NetMask ERROR:{0}", screen.ScreenEthernetParameter.NetMask));
                    }

                    octets = screen.ScreenEthernetParameter.GateWay.Split(new char[] { ':', '-', '.' });
                    if (octets.Length == 4)
                    {
                        textBoxGate1.Text = octets[0];
                        textBoxGate2.Text = octets[1];
                        textBoxGate3.Text = octets[2];
                        textBoxGate4.Text = octets[3];
                    }
                    else
                    {
                        Logger.Log(string.Format("GateWay ERROR:{0}", screen.ScreenEthernetParameter.GateWay));
                    }



                    // The NumericUpDown throws if the stored port is outside its range. The catch
                    // below then logs it, and the remaining fields stay unfilled.
                    numericUpDownPort.Value = screen.ScreenEthernetParameter.Port;

                    string[] macParts = screen.ScreenEthernetParameter.MAC.Split(new char[] { ':', '-', '.' });
                    // A MAC needs exactly six parts. For example, "00:0E:1E:2E:00:01" fills the
                    // six boxes in order.
                    if (macParts.Length == 6)
                    {
                        textBoxMAC1.Text = macParts[0];
                        textBoxMAC2.Text = macParts[1];
                        textBoxMAC3.Text = macParts[2];
                        textBoxMAC4.Text = macParts[3];
                        textBoxMAC5.Text = macParts[4];
                        textBoxMAC6.Text = macParts[5];
                    }
                    else
                    {
                        Logger.Log(string.Format("MAC ERROR:{0}", screen.ScreenEthernetParameter.MAC));
                    }


                    checkBox2.Checked = screen.ScreenEthernetParameter.MACManual;
                    // Enabled is set directly here because the same rule is also applied in
                    // MACManualChanged.
                    textBoxMAC1.Enabled = checkBox2.Checked;
                    textBoxMAC2.Enabled = checkBox2.Checked;
                    textBoxMAC3.Enabled = checkBox2.Checked;
                    textBoxMAC4.Enabled = checkBox2.Checked;
                    textBoxMAC5.Enabled = checkBox2.Checked;
                    textBoxMAC6.Enabled = checkBox2.Checked;
                    //server
                    checkBox1.Checked = screen.ScreenEthernetParameter.Client == 1;

                    octets = screen.ScreenEthernetParameter.ServerIP.Split(new char[] { ':', '-', '.' });
                    if (octets.Length == 4)
                    {
                        textBoxServer1.Text = octets[0];
                        textBoxServer2.Text = octets[1];
                        textBoxServer3.Text = octets[2];
                        textBoxServer4.Text = octets[3];
                    }
                    else
                    {
                        Logger.Log(string.Format("ServerIP ERROR:{0}", screen.ScreenEthernetParameter.ServerIP));
                    }

                    numericUpDownServerPort.Value = screen.ScreenEthernetParameter.ServerPort;
                    numericUpDownHeartBeat.Value = screen.ScreenEthernetParameter.HeartBeat;
                    textBoxNetID.Text = screen.ScreenEthernetParameter.NetDescription;
                }
                catch (Exception ex)
                {
                    Logger.Log(ex.Message);
                }

                // Reached even after an exception, because the catch only logs, so validation is
                // switched back on.
                Events.Enable();
            }

        }



        private void UIToParameter()
        {
            if (screen != null)
            {
                // Only checks that no box is empty. Ranges and address rules are left to
                // ethernet_parameter_check, which ConfigIP runs afterwards.
                if (checkInputData())
                {
                    try
                    {
                        screen.ScreenEthernetParameter.IP = string.Format("{0}.{1}.{2}.{3}", textBoxIP1.Text, textBoxIP2.Text, textBoxIP3.Text, textBoxIP4.Text);
                        screen.ScreenEthernetParameter.NetMask = string.Format("{0}.{1}.{2}.{3}", textBoxMask1.Text, textBoxMask2.Text, textBoxMask3.Text, textBoxMask4.Text);
                        screen.ScreenEthernetParameter.GateWay = string.Format("{0}.{1}.{2}.{3}", textBoxGate1.Text, textBoxGate2.Text, textBoxGate3.Text, textBoxGate4.Text);
                        screen.ScreenEthernetParameter.Port = (int)numericUpDownPort.Value;
                        screen.ScreenEthernetParameter.MAC = string.Format("{0}:{1}:{2}:{3}:{4}:{5}", textBoxMAC1.Text, textBoxMAC2.Text, textBoxMAC3.Text, textBoxMAC4.Text, textBoxMAC5.Text, textBoxMAC6.Text);
                        screen.ScreenEthernetParameter.MACManual = checkBox2.Checked;
                        // Stores server mode as 1 or 0, which ParameterToUI reads back with Client
                        // == 1.
                        screen.ScreenEthernetParameter.Client = checkBox1.Checked ? 1 : 0;
                        screen.ScreenEthernetParameter.ServerIP = string.Format("{0}.{1}.{2}.{3}", textBoxServer1.Text, textBoxServer2.Text, textBoxServer3.Text, textBoxServer4.Text);
                        screen.ScreenEthernetParameter.ServerPort = (int)numericUpDownServerPort.Value;
                        screen.ScreenEthernetParameter.HeartBeat = (int)numericUpDownHeartBeat.Value;
                        screen.ScreenEthernetParameter.NetDescription = textBoxNetID.Text;

                        // Keeps ScreenBasicConfig in step with the parameter object so both show
                        // the same addresses.
                        screen.ScreenBasicConfig.ScreenIP = screen.ScreenEthernetParameter.IP;
                        screen.ScreenBasicConfig.ScreenNetMask = screen.ScreenEthernetParameter.NetMask;
                        screen.ScreenBasicConfig.ScreenGateWay = screen.ScreenEthernetParameter.GateWay;
                        screen.ScreenBasicConfig.ScreenPort = screen.ScreenEthernetParameter.Port;
                        screen.ScreenBasicConfig.ScreenServerIP = screen.ScreenEthernetParameter.ServerIP;
                        screen.ScreenBasicConfig.ScreenServerPort = screen.ScreenEthernetParameter.ServerPort;
                        screen.ScreenBasicConfig.ScreenMAC = screen.ScreenEthernetParameter.MAC;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex.Message);
                    }
                }
                else
                {
                    MessageBox.Show(Tools.GetMsgFunc?.Invoke("InputError"));
                }
            }

        }
        private bool checkInputData()
        {
            // Each |= adds one more empty-box test, so one empty box anywhere makes the result
            // false. The Net ID box is not tested here.
            bool error = false;

            error |= String.IsNullOrEmpty(textBoxIP1.Text);
            error |= String.IsNullOrEmpty(textBoxIP2.Text);
            error |= String.IsNullOrEmpty(textBoxIP3.Text);
            error |= String.IsNullOrEmpty(textBoxIP4.Text);

            error |= String.IsNullOrEmpty(textBoxMask1.Text);
            error |= String.IsNullOrEmpty(textBoxMask2.Text);
            error |= String.IsNullOrEmpty(textBoxMask3.Text);
            error |= String.IsNullOrEmpty(textBoxMask4.Text);

            error |= String.IsNullOrEmpty(textBoxGate1.Text);
            error |= String.IsNullOrEmpty(textBoxGate2.Text);
            error |= String.IsNullOrEmpty(textBoxGate3.Text);
            error |= String.IsNullOrEmpty(textBoxGate4.Text);

            error |= String.IsNullOrEmpty(textBoxMAC1.Text);
            error |= String.IsNullOrEmpty(textBoxMAC2.Text);
            error |= String.IsNullOrEmpty(textBoxMAC3.Text);
            error |= String.IsNullOrEmpty(textBoxMAC4.Text);
            error |= String.IsNullOrEmpty(textBoxMAC5.Text);
            error |= String.IsNullOrEmpty(textBoxMAC6.Text);

            error |= String.IsNullOrEmpty(textBoxServer1.Text);
            error |= String.IsNullOrEmpty(textBoxServer2.Text);
            error |= String.IsNullOrEmpty(textBoxServer3.Text);
            error |= String.IsNullOrEmpty(textBoxServer4.Text);

            return !error;
        }

        private byte[] GetEthernetData()
        {
            // Packs the values stored on the screen, not the controls, so the parameters must
            // already have been updated by UIToParameter.
            return CmdHelper.GetEthernetData(screen.ScreenEthernetParameter);
        }

        private void EnableCtrls(bool enable)
        {
            // Disabling the form disables every child control at once. Each transfer's completion
            // handler reverses it.
            this.Enabled = enable;
        }

        private bool ethernet_parameter_check(out string error)
        {
            error = null;
            int ip;
            int firstOctet;
            // For IPv4, GetAddressBytes returns the four octets in written order. firstOctet keeps the
            // first octet for the reserved-range test further down.
            if (IPAddress.TryParse(screen.ScreenEthernetParameter.IP, out IPAddress result))
            {
                byte[] octets = result.GetAddressBytes();
                firstOctet = octets[0];
                // BITools.BytesToInt turns each address into one 32-bit int, so mask, network and
                // broadcast can be found with bit operations.
                ip = BITools.BytesToInt(octets, 0, 4, DataType.Endian);
            }
            else
            {
                return false;
            }
            int netMask;
            if (IPAddress.TryParse(screen.ScreenEthernetParameter.NetMask, out result))
            {
                netMask = BITools.BytesToInt(result.GetAddressBytes(), 0, 4, DataType.Endian);
            }
            else
            {
                return false;
            }
            int gateWay;
            if (IPAddress.TryParse(screen.ScreenEthernetParameter.GateWay, out result))
            {
                gateWay = BITools.BytesToInt(result.GetAddressBytes(), 0, 4, DataType.Endian);
            }
            else
            {
                return false;
            }

            // A mask integer whose two lowest bits are not both zero is rejected before the shape
            // test.
            if ((netMask & 3) != 0)
            {
                error = Tools.GetMsgFunc?.Invoke("NetMaskError");
                return false;
            }

            //1111 1111 1111 1111 1111 1111 0000 0000
            byte runState = 0x00;
            int maskBits = netMask;
            // Scans all 32 bits from bit 0 upward. runState goes from 0 to 1 at the first set bit,
            // and from 1 to 2 at a clear bit seen after that. It ends at 1 only if the set bits
            // form one unbroken run up to bit 31. For example, 0xFFFFFF00 passes. 0xFFFF00FF
            // reaches 2 at bit 8 and fails, and 0 never leaves 0 and fails.
            for (byte j = 0; j < 32; j++)
            {
                if ((maskBits & 1) == 1)
                {
                    if (runState == 0x00)
                    {
                        runState = 0x01;
                    }
                }
                if ((maskBits & 1) == 0)
                {
                    if (runState == 0x01)
                    {
                        runState = 0x02;
                    }
                }
                // A right shift on int copies the sign bit, but after exactly 32 passes each
                // original bit has been looked at once, so the copied bits are never read.
                maskBits = maskBits >> 1;
            }

            if (runState != 0x01)
            {
                error = Tools.GetMsgFunc?.Invoke("NetMaskError");
                return false;
            }


            // Rejects addresses whose first octet is 0, 127 or 255.
            switch (firstOctet)
            {
                case 0x00:
                case 0x7f://127
                case 0xff://255
                    {
                        error = Tools.GetMsgFunc?.Invoke("IPError");
                        return false;
                    }
            }

            // network is the network address (host bits all 0), broadcast the broadcast one (host
            // bits all 1).
            int network = ip & netMask;
            int broadcast = ip | ~netMask;

            // The mask passed the shape test, so bit 31 is set. ip, network and broadcast therefore share
            // the same sign, and the signed comparison orders them by host bits alone. For a mask
            // with eight host bits, host part 3 lies between 0 and 255 and passes, while 0 or 255
            // fails.
            if (ip <= network || ip >= broadcast)
            {
                error = Tools.GetMsgFunc?.Invoke("IPError");
                return false;
            }


            int gatewayNetwork = gateWay & netMask;
            // The gateway must be in the same network as the IP, and must not be the network
            // address, the broadcast address, or the IP itself.
            if (gatewayNetwork != network || gateWay == network || gateWay == broadcast || gateWay == ip)
            {
                error = Tools.GetMsgFunc?.Invoke("GateWayError");
                return false;
            }

            string[] items = screen.ScreenEthernetParameter.MAC.Split(new char[] { ':', '-', '.' });
            if (items.Length != 6)
            {
                return false;
            }

            string[] hexParts = new string[items.Length];
            for (byte i = 0; i < 6; i++)
            {
                // Each part is read as hex and reduced modulo 256, then written as two upper-case
                // digits. For example, "e" becomes "0E", so differently typed forms of the same
                // MAC compare equal below.
                hexParts[i] = ((int.Parse(items[i], NumberStyles.AllowHexSpecifier)) % 256).ToString("X2");
            }
            string mac = string.Format("{0}:{1}:{2}:{3}:{4}:{5}", hexParts[0], hexParts[1], hexParts[2], hexParts[3], hexParts[4], hexParts[5]);
            // The all-zero and all-FF addresses are rejected.
            if (mac == "00:00:00:00:00:00")
            {
                error = Tools.GetMsgFunc?.Invoke("MACError");
                return false;
            }
            if (mac == "FF:FF:FF:FF:FF:FF")
            {
                error = Tools.GetMsgFunc?.Invoke("MACError");
                return false;
            }


            // The Net ID must be exactly NetDescriptionLength characters, not just at most. The
            // key and text filters only enforce the upper limit.
            if (screen.ScreenEthernetParameter.NetDescription.Length != EthernetParameter.NetDescriptionLength)
            {
                error = Tools.GetMsgFunc?.Invoke("NetIDError");
                return false;
            }


            return true;

        }


    }
}
