/*
 * Runs the main window of a configuration tool that reads and writes a device's settings over a
 * serial port or telnet. Every device operation goes through OpenAndCloseComm. It opens the port
 * and logs in through Init, passes the resulting Device to a delegate, then calls Exit and closes
 * the port. While a session is open, the flags flagOpen and flagInProgress disable the menus. The
 * constructor hands ExecuteAtCommand and OpenAndCloseComm to the configuration controls, so their
 * own device calls follow the same open, run and close path. Reading a configuration also detects
 * the device type and firmware version, and these decide which tabs are usable and whether
 * encryption is offered. Preferences such as window bounds, language, hidden tabs, command history
 * and the firmware path are written back through SaveSettings.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SydaLin;
using CommonUtils;
using Communication;
using SydaLin.CfgControls;
using SydaLin.UserControls;
using System.Text.RegularExpressions;

#endregion

namespace SydaLinProgram
{
    public partial class Main : Form
    {
        /// <summary>
        /// The order of steps matters: the designer controls must exist first, m_ConfStorage must
        /// be set before LoadSettings builds the preferences path, and m_Preferences,
        /// m_Communication and m_Telnet must all exist before the toolbar address text is assigned.
        /// </summary>
        public Main()
        {
            InitializeComponent();
            // From here on, any control that calls these static delegates opens and closes its own
            // session through this form, so each call logs in again.
            CfgCommands.ExecuteAtCommand = new ExecuteAtCommandDelegate(ExecuteAtCommand);
            Configuration.OpenAndCloseCom = new OpenAndCloseCommDelegate(OpenAndCloseComm);
            cfgWMBus1.ExecuteAtCommand = new ExecuteAtCommandDelegate(ExecuteAtCommand);
            cfgRTCSettingsControl1.ExecuteAtCommand = new ExecuteAtCommandDelegate(ExecuteAtCommand);
            cfgUDFControl1.ExecuteAtCommand = new ExecuteAtCommandDelegate(ExecuteAtCommand);
            cfgChargerControl1.ExecuteAtCommand = new ExecuteAtCommandDelegate(ExecuteAtCommand);
            cfgWMBus1.OpenAndCloseCom = OpenAndCloseComm;
            cfgEthernetControl1.OpenAndCloseCom = OpenAndCloseComm;
            cfgEthernetControl1.LocalIpEth = edLocalIpEth;

            // LoadSettings below reads the preferences file from this directory, so it must be
            // assigned first.
            m_ConfStorage = AppConfig.ApplicationDataDirectory;

            //Create tab page list
            tabPages = new List<TabPage>();
            // Keeps every page in designer order before any page is hidden, because
            // tabControl1.TabPages loses hidden pages and this list is needed to restore and
            // translate them.
            foreach (TabPage page in tabControl1.TabPages)
            {
                tabPages.Add(page);
            }

            //Load settings
            LoadSettings();

            //Create connections
            m_Communication = new Comm();
            // The Comm object reads its own settings from the same storage directory as the form's
            // preferences.
            m_Communication.StorageDir = m_ConfStorage;
            m_Communication.LoadSettings();
            // ModeChanged is called back with connection states and switches controls and the
            // status text to match.
            m_Communication.ModeChanged = new OnModeChanged(ModeChanged);
            m_Communication.m_Preferences.m_CaptureLog = true;

            // Both transports wrap the same Comm instance, and SetCommType later chooses which of
            // the two is active.
            m_Serial = new Serial(m_Communication);
            m_Serial.LoadSettings();
            m_Telnet = new Telnet(m_Communication);
            m_Telnet.LoadSettings();
            
            // Setting Text raises tbedAddress_TextChanged, which writes the host back into
            // m_TelnetPref and uses m_Communication, so both must already exist at this point.
            tbedAddress.Text = m_Telnet.m_TelnetPref.m_Host ;

            

            //Create directory for settings
            if (!Directory.Exists(m_ConfStorage))
            {
                Directory.CreateDirectory(m_ConfStorage);
            }

            //Load COM port list and selected communication port
            SerialSettings.m_Serial = m_Serial;
            // The combo box is first filled with the available ports and then set to the stored
            // selection.
            SerialSettings.FillByComs(tbcbCom.Items);
            SerialSettings.LoadSettings(tbcbCom);

            // The device timeout comes from the serial preferences whichever connection type is
            // active.
            Device.Timeout = SerialSettings.m_Serial.m_SerialPref.m_Timeout;
           // The handler is attached only after the stored port has been selected, so selecting it
           // while loading does not call SerialSettings.SaveSettings.
           tbcbCom.SelectedIndexChanged += new EventHandler(tbcbCom_SelectedIndexChanged);

            // Chooses the transport and shows either the port selector or the address box in the
            // toolbar.
            SetCommType(m_Preferences.m_CommType);
            //Language
            viewToolStripMenuItem.DropDown.Closing += new ToolStripDropDownClosingEventHandler(View_DropDown_Closing);
            // Together with the Closing handler this keeps the View menu open after a page is
            // toggled.
            viewToolStripMenuItem.DropDown.Click += new EventHandler(View_DropDown_Click);
            // The form's handler rebuilds the View menu, so it has to be attached before the
            // language is set below.
            National.OnLanguageChanged += new National.LanguageChanged(National_OnLanguageChanged);
            National.OnLanguageChanged += new National.LanguageChanged(cfgFwDownloadControl1.National_OnLanguageChanged);

            LoadLanguages();
            // SetLangs also saves the preferences file and refreshes the PRO tab captions.
            SetLangs(m_Preferences.m_Culture); // "Cz", "En" 
            SetStatusCommType(m_Preferences.m_CommType.ToString());
            SetStatusCommHost(string.Format("{0} - {1}",
                m_Communication.m_HostText, National.GetText("COMM_DISCONNECTED")));

            // Restores the saved window bounds, or falls back to the default location when they
            // are off screen.
            GetMainDimensions();
            // Each View item's Tag is a TabPage, and that page's Tag is its text key. A key listed
            // in HiddenTabs unchecks the item and removes the page just as a user click would.
            // Because ViewItem_Click adds a key only when it is missing, this replay never
            // duplicates entries.
            foreach (ToolStripButton checkItem in viewToolStripMenuItem.DropDownItems)
            {
                if (m_Preferences.HiddenTabs.Contains(((TabPage)(checkItem.Tag)).Tag as string))
                {
                    checkItem.Checked = false;
                    ViewItem_Click(checkItem, null);
                }
            }
            // Both flags are false here, so the menus start out enabled.
            updateMenuItems();
            // m_deviceType is still UNKNOWN, so the RTC, WMBus, Charger and Ethernet pages start
            // disabled and carry their restricted captions.
            UpdateGUI_PRO();
        }

        public void ModeChanged(Mode mode)
        {
            // For Disconnected and Connecting, the tab pages, the port selector and both
            // communication-settings entries are switched together. ErrorConnecting closes the
            // connecting dialog and re-enables only the menu entry, while Connected only locks the
            // settings entries. Each branch rewrites the host status text with a matching
            // localized suffix.
            switch (mode)
            {
                case Mode.Disconnected:
                    EnableControls(true);
                    tbcbCom.Enabled = true;
                    ms_Communication.Enabled = true;
                    tsb_Communication.Enabled = true;
                    SetStatusCommHost(string.Format("{0} - {1}",
                        m_Communication.m_HostText, National.GetText("COMM_DISCONNECTED")));
                    break;
                case Mode.Connecting:
                    EnableControls(false);
                    tbcbCom.Enabled = false;
                    ms_Communication.Enabled = false;
                    tsb_Communication.Enabled = false;
                    SetStatusCommHost(string.Format("{0} - {1}",
                        m_Communication.m_HostText, National.GetText("COMM_CONNECTING")));
                    // Forces a repaint of the status label so the new state appears while the
                    // connection attempt is still running.
                    tsStatus.Invalidate();
                    break;
                case Mode.ErrorConnecting:
                    HideConnecting();
                    ms_Communication.Enabled = true;
                    tsb_Communication.Enabled = false;
                    SetStatusCommHost(string.Format("{0} - {1}",
                        m_Communication.m_HostText, National.GetText("COMM_ERROR_CONNECTING")));
                    break;
                case Mode.Connected:
                    ms_Communication.Enabled = false;
                    tsb_Communication.Enabled = false;
                    SetStatusCommHost(string.Format("{0} - {1}",
                        m_Communication.m_HostText, National.GetText("COMM_CONNECTED")));
                    break;
            }
        }

        /// <summary>
        /// Switches every page currently in the tab control. Hidden pages are not in
        /// tabControl1.Controls and so keep their previous state.
        /// </summary>
        void EnableControls(bool enable)
        {
           foreach (Control control in tabControl1.Controls)
           {
              control.Enabled = enable;
           }

           // always enable upload tab. Not always serial settings could be changed
           tabPageUpload.Enabled = true;
           // The upload page itself stays enabled, but its browse, update and path controls follow
           // the flag. The stop button is the inverse, so it is usable only while the other
           // controls are locked.
           cfgFwDownloadControl1.button1.Enabled = enable;
           cfgFwDownloadControl1.button2.Enabled = enable;
           cfgFwDownloadControl1.textBox1.Enabled = enable;
           cfgFwDownloadControl1.buttonStop.Enabled = !enable;
        }

        /// <summary>
        /// flagOpen is set at the start of OpenAndCloseComm and cleared by CloseComm.
        /// flagInProgress is cleared in that method's finally block, so after a session everything
        /// is enabled again.
        /// </summary>
        void updateMenuItems()
        {
            // enable menu items only when not in "open" state or while there is no file transfer in progress
            bool allowEditAction = !flagOpen && !flagInProgress;

            menuStrip1.Enabled = allowEditAction;
            connectToolStripMenuItem.Enabled = allowEditAction;
            toolStripButtonConnect.Enabled = allowEditAction;
            contextMenuStripHistory.Enabled = allowEditAction;
        }

        private void SetCommType(CommType type)
        {
            // The cast to IComm lets the conditional expression pick either transport as the
            // active communication object.
            m_Communication.SetCommObject(type == CommType.Serial ? m_Serial : (IComm)m_Telnet);
            tbcbCom.Visible = type == CommType.Serial;
            toolStripLabel1.Visible = type == CommType.Serial;
            tbedAddress.Visible = type == CommType.Telnet;
            toolStripLabel2.Visible = type == CommType.Telnet;
            // For serial the status text is the port value followed by the baud rate, for example
            // " : 9600 Bd/s" after the port value, and m_Host holds the port alone. For telnet,
            // host and port 23 give "host:23" and m_Host holds the host alone.
            if (type == CommType.Serial)
            {
                m_Communication.m_HostText = string.Format("{0} : {1} Bd/s", 
                    m_Serial.m_SerialPref.m_Com, m_Serial.m_SerialPref.m_BaudRate);
                m_Communication.m_Host = m_Serial.m_SerialPref.m_Com.ToString();
            }
            else
            {
                m_Communication.m_HostText = string.Format("{0}:{1}",
                    m_Telnet.m_TelnetPref.m_Host, m_Telnet.m_TelnetPref.m_Port);
                m_Communication.m_Host = m_Telnet.m_TelnetPref.m_Host;
            }
        }

        

        /// <summary>
        /// The dialog is modeless and Refresh paints it at once. The main form is disabled until
        /// HideConnecting runs.
        /// </summary>
        private void ShowConnecting(string text)
        {
            m_Connecting = new Connecting(text);
            m_Connecting.StartPosition = FormStartPosition.CenterParent;
            m_Connecting.Show();
            m_Connecting.Refresh();
            this.Enabled = false;
        }

        private void HideConnecting()
        {
            // The null check makes a second call, or a call made when no dialog was shown, do
            // nothing.
            if (m_Connecting == null) return;
            this.Enabled = true;
            m_Connecting.Close();
            m_Connecting = null;
        }

        private void SetStatusCommHost(string Text)
        {
            toolStripStatusLabel3.Text = Text;
        }

        private void SetStatusCommType(string Text)
        {
            toolStripStatusLabel2.Text = Text;
        }

        public void LoadSettings()
        {
            object obj = null;
            // The file is the storage directory joined with TerminalConfig.xml. The result comes
            // back through the ref parameter and is then cast to the preferences type.
            Serializer.Deserialize(typeof(SellezoConfigPref), m_ConfStorage + '\\' + Main.m_IniFileName, ref obj);
            m_Preferences = obj as SellezoConfigPref;

            SetStatusCommType(m_Preferences.m_CommType.ToString());

            CfgFwDownload data = new CfgFwDownload();
            // Restores the last firmware file path into the upload control.
            data.m_FirmwarePath = m_Preferences.m_Firmware;
            cfgFwDownloadControl1.SetCfg(data);


            // load last used commands
            listBoxHistory.Items.Clear();
            // The stored history is shown in saved order, and newest entries come first because
            // buttonSend_Click inserts at index 0.
            listBoxHistory.Items.AddRange(m_Preferences.m_History);
        }

        public void SaveSettings()
        {
            // Newest commands sit at the top, so trimming from the end keeps the 20 most recent.
            // For example, 23 entries lose indexes 22, 21 and 20. The visible list is trimmed as
            // well, not only the saved copy.
            int maxHistoryItems = 20;
            
            // Save last update settings
            m_Preferences.m_Firmware = (cfgFwDownloadControl1.GetCfg() as CfgFwDownload).m_FirmwarePath;

            // save commands history using limitation on its size
            while (listBoxHistory.Items.Count > maxHistoryItems) // store only a few last commands
            {
                listBoxHistory.Items.RemoveAt(listBoxHistory.Items.Count - 1);
            }
            m_Preferences.m_History = new string[listBoxHistory.Items.Count];
            listBoxHistory.Items.CopyTo(m_Preferences.m_History, 0);

            // Save it to stream
            Serializer.Serialize(typeof(SellezoConfigPref), m_ConfStorage + '\\' + Main.m_IniFileName, m_Preferences);
        }

        private void ms_Communication_Click(object sender, System.EventArgs e)
        {
            // Nothing changes unless the dialog ends with OK. Then the new transport is applied
            // and saved, and the port selection, address, timeout and status bar are refreshed
            // from the updated preferences.
            CommSettings form = new CommSettings(m_Serial, m_Telnet, m_Preferences);
            if (form.ShowDialog() == DialogResult.OK)
            {
                m_Preferences.m_CommType = form.CommType;
                SetCommType(form.CommType);
                SaveSettings();

                SerialSettings.LoadSettings(tbcbCom);
               tbedAddress.Text = m_Telnet.m_TelnetPref.m_Host;
                Device.Timeout = SerialSettings.m_Serial.m_SerialPref.m_Timeout;
                SetStatusCommType(m_Preferences.m_CommType.ToString());

                SetStatusCommHost(string.Format("{0} - {1}",
                    m_Communication.m_HostText, National.GetText("COMM_DISCONNECTED")));
            }
        }

        private void GetMainDimensions()
        {
            // If the saved rectangle overlaps no screen's working area, even by a pixel, the
            // window keeps its designer size and Windows chooses the location.
            Point point = new Point(m_Preferences.m_XPos, m_Preferences.m_YPos);
            Size size = new Size(m_Preferences.m_Width, m_Preferences.m_Height);
            Rectangle rect = new Rectangle(point, size); 

            if (!IsVisibleOnAnyScreen(rect))
            {
                StartPosition = FormStartPosition.WindowsDefaultLocation;
                return;
            }
            this.Location = new Point(m_Preferences.m_XPos, m_Preferences.m_YPos);
            this.Size = new Size(m_Preferences.m_Width, m_Preferences.m_Height);
        }

        private static bool IsVisibleOnAnyScreen(Rectangle rect)
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                // Any intersection counts, so a window that is mostly off screen is still restored
                // at its saved position.
                if (screen.WorkingArea.IntersectsWith(rect))
                {
                    return true;
                }
            }
            return false;
        }

        private void SetMainDimensions()
        {
            // Copies the current bounds into the preferences, and SaveSettings must run afterwards
            // for them to reach the file.
            m_Preferences.m_XPos = this.Location.X;
            m_Preferences.m_YPos = this.Location.Y;
            m_Preferences.m_Height = this.Size.Height;
            m_Preferences.m_Width = this.Size.Width;
        }

        private void tbcbCom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The port choice is saved as soon as it changes, not only when the window closes.
            SerialSettings.SaveSettings(tbcbCom);
        }

        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The bounds are stored before saving so the written file contains them.
            SetMainDimensions();
            SaveSettings();
        }

        private void tsb_Communication_Click(object sender, EventArgs e)
        {
            // The toolbar button reuses the menu handler, which ignores its arguments.
            ms_Communication_Click(null, null);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About form = new About();
            form.ShowDialog();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both the Read menu entry and the toolbar Read button are wired to this handler.
            this.LoadConfiguration();
        }

        /// <summary>
        /// Must run inside an open session, because every call here uses dev. Plain status and
        /// configuration values are read first. Device type and firmware version are derived next,
        /// because the later branches depend on them.
        /// </summary>
        private void LoadConfigurationWithoutOpening(Device dev)
        {
            //Read data from AT commands
            CfgReader reader = new CfgReader(dev);
            CfgMode mode = reader.ReadCfgMode();
            cfgModeControl1.SetCfg(mode);

            CfgRs232 rs232 = reader.ReadCfgRs232();
            cfgRs232Control1.SetCfg(rs232);

            CfgRs485 rs485 = reader.ReadCfgRs485();
            cfgRs485Control1.SetCfg(rs485);

            CfgError error = reader.ReadErrors();
            cfgErrorControl1.SetCfg(error);

            CfgNTRIP ntrip = reader.ReadCfgNTRIP();
            cfgNTRIPControl1.SetCfg(ntrip);

            // Fills the status header above the tabs. lbFirmware.Text must be set here before
            // GetFirmwareVersion parses it.
            lbDeviceType.Text = reader.ReadDeviceType();
            lbSignalLevel.Text = reader.ReadSignalLevel();
            lbOperator.Text = reader.ReadOperator();
            lbFirmware.Text = reader.ReadFirmware();
            edLocalIp.Text = reader.ReadLocalIp();
            lbSerialNum.Text = reader.ReadSerialNum();
            lbIccid.Text = reader.ReadICCID();
            tbGsmSpec.Text = reader.ReadGsmModuleSpec();

            //Read data from xml response
            CfgWriter writer = new CfgWriter(dev);

            // Sets m_deviceType, which selects the branches below, and also refreshes the tab
            // captions.
            this.GetDeviceType(writer);
            this.GetFirmwareVersion(lbFirmware.Text);

            // UDF conditions and IP access are read for every device type.
            String response = writer.Write(CfgUDFCommands.CmdGet());
            cfgUDFControl1.ParseConditionList(response);

            // IP access
            cfgIPAccessControl1.ParseIPAccess(writer.Write(CfgIPAccessCommands.CmdGetConfig()), writer.Write(CfgIPAccessCommands.CmdGetAddresses()));

            // WMBus, RTC and Charger data are requested only from PRO and PRO_ETH devices.
            if (m_deviceType == SydaLin.ModelBase.DeviceTypeEnum.SMARTCOM_PRO || m_deviceType == SydaLin.ModelBase.DeviceTypeEnum.SMARTCOM_PRO_ETH)
            {
                // WMBus
                response = writer.Write(CfgWMBusCommands.CmdGetDevices());
                cfgWMBus1.ParseDeviceList(response);

                // SmartCOM RTC
                response = writer.Write(CfgRTCCommands.CmdGetTime());
                cfgRTCSettingsControl1.ParseSmartComTime(response);

                // Charger
                response = writer.Write(CfgChargerCommands.CmdGet());
                // The charger view is redrawn only when the response was parsed successfully, so a
                // failed reply leaves the previous display in place.
                if (cfgChargerControl1.Model.ParseGetResult(response))
                {
                   cfgChargerControl1.UpdateGUI();
                }
            }

            // Ethernet settings are read only for PRO_ETH, and the three responses are fetched
            // before any of them is parsed.
            if (m_deviceType == SydaLin.ModelBase.DeviceTypeEnum.SMARTCOM_PRO_ETH)
            {
                // Ethernet
                string responseGet = writer.Write(CfgEthernetCommands.CmdGet());
                string responseGetPrimaryChannel = writer.Write(CfgEthernetCommands.CmdGetPrimaryChannel());
                string responseGetLed = writer.Write(CfgEthernetCommands.CmdGetLED());
                cfgEthernetControl1.Model.ParseGetResult(responseGet);
                cfgEthernetControl1.Model.ParseGetPrimaryChannelResult(responseGetPrimaryChannel);
                cfgEthernetControl1.Model.ParseGetLEDResult(responseGetLed);
                cfgEthernetControl1.UpdateGUI();

                // A null local address is shown as an empty box, while other device types show
                // "N/A".
                edLocalIpEth.Text = cfgEthernetControl1.Model.LocalIP != null ? cfgEthernetControl1.Model.LocalIP : "";
            }
            else
            {
                edLocalIpEth.Text = "N/A";
            }
        }

        private void LoadConfiguration()
        {
            // If the port cannot be opened or login fails, the delegate never runs and every
            // control keeps its previous values.
            OpenAndCloseComm((dev) => {
                LoadConfigurationWithoutOpening(dev);
            });
         }
        
        private void GetDeviceType(CfgWriter writer)
        {
            // The response is matched against the constant device strings defined on Device.
            String response = writer.Write(CfgCommands.CmdGetDeviceType());
            // Captures from the first recognised device name, matched case-insensitively, up to
            // the next carriage return. If nothing matches, the group value is empty and the type
            // becomes UNKNOWN.
            String pattern = @"(?<device>(SmartCOM|iQloud)[^\r]*)";
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            Match match = regex.Match(response);

            string deviceString = match.Groups["device"].Value;

            // The switch compares exactly and with case. Different capitalisation or extra text
            // after the name also ends in UNKNOWN.
            switch (deviceString)
            {
                // The IQ, Eth and ProEth strings all map to SMARTCOM_PRO_ETH, which unlocks both
                // the PRO tabs and the Ethernet tab.
                case Device.m_DeviceStringOld:
                    m_deviceType = SydaLin.ModelBase.DeviceTypeEnum.SMARTCOM;
                    break;
                case Device.m_DeviceStringPro:
                    m_deviceType = SydaLin.ModelBase.DeviceTypeEnum.SMARTCOM_PRO;
                    break;
                case Device.m_DeviceStringIQ:
                case Device.m_DeviceStringEth:
                case Device.m_DeviceStringProEth:
                    m_deviceType = SydaLin.ModelBase.DeviceTypeEnum.SMARTCOM_PRO_ETH;
                    break;
                case Device.m_DeviceStringProVending:
                    m_deviceType = SydaLin.ModelBase.DeviceTypeEnum.SMARTCOM_PRO_VENDING;
                    break;
                default:
                    m_deviceType = SydaLin.ModelBase.DeviceTypeEnum.UNKNOWN;
                    break;
            }            
            // Runs after every detection, so an UNKNOWN result locks the PRO and Ethernet tabs
            // again.
            UpdateGUI_PRO();
        }

        private FirmwareVersion GetFirmwareVersion(String version)
        {
            // Example:
            // 1.9.17.8.2

            String pattern = @"(?<major>[0-9]+)\.(?<minor>[0-9]+)\.(?<minor2>[0-9]+)\.(?<dev1>[0-9]+)\.(?<dev2>[0-9]+)";

            // The pattern has no anchors, so text around the version is allowed and a six-part
            // version such as 1.9.17.8.2.5 matches on its first five parts.
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            Match match = regex.Match(version);
   
            // From "1.9.17.8.2" only major = 1 and minor = 9 are kept. The other three groups must
            // still be present for the pattern to match; a version that does not match counts as
            // 0.0, which offers no encryption.
            m_firmware = new FirmwareVersion()
            {
                major = match.Success ? Convert.ToInt32(match.Groups["major"].Value) : 0,
                minor = match.Success ? Convert.ToInt32(match.Groups["minor"].Value) : 0
            };


            // The parsed version is also stored in m_firmware before the encryption option on the
            // mode page is updated.
            UpdateGUI_Encryption(m_firmware);

            return m_firmware;
        }

        private void UpdateGUI_PRO()
        {
            bool isPro = m_deviceType == SydaLin.ModelBase.DeviceTypeEnum.SMARTCOM_PRO || m_deviceType == SydaLin.ModelBase.DeviceTypeEnum.SMARTCOM_PRO_ETH;
            // An unsupported device reads its tab captions from the text key plus "_PRO".
            // PRO_VENDING, like UNKNOWN, counts as non-PRO here.
            String indicator = isPro ? "" : "_PRO";

            // Disabled pages can still be selected, but their controls do not respond.
            tabPageRTC.Enabled = isPro;
            tabPageWMBus.Enabled = isPro;
            tabPageCharger.Enabled = isPro;

            // Update tab names
            tabPageRTC.Text = National.GetText(tabPageRTC.Tag + indicator);
            tabPageWMBus.Text = National.GetText(tabPageWMBus.Tag + indicator);
            tabPageCharger.Text = National.GetText(tabPageCharger.Tag + indicator);

            // Only PRO_ETH unlocks the Ethernet page, and any other type uses the caption key plus
            // "_PRO_ETH".
            bool isEthernetSupported = m_deviceType == SydaLin.ModelBase.DeviceTypeEnum.SMARTCOM_PRO_ETH;
            tabPageEth.Enabled = isEthernetSupported;
            tabPageEth.Text = National.GetText(tabPageEth.Tag + ( isEthernetSupported ? "" : "_PRO_ETH"));

            // If the page currently shown now has a caption ending in "(PRO)" or "(ETH)", the view
            // jumps to the first page so a locked page is not left on screen.
            if (IsPro(tabControl1.SelectedTab) || IsEth(tabControl1.SelectedTab))
            {
                tabControl1.SelectedIndex = 0;
            }
        }

        private void UpdateGUI_Encryption(FirmwareVersion firmware)
        {
            // Encryption is offered from firmware 1.9 upward. For example, 1.8 and 0.12 are
            // refused, while 1.9 and 2.0 are accepted.
            bool encryptionNotSupported = firmware.major < 1 || (firmware.major == 1 && firmware.minor < 9);
            cfgModeControl1.SetIsEncryptionSupported(!encryptionNotSupported);
        }
        #region VIEW MENU

        private void ViewItem_Click(object sender, EventArgs e)
        {
            ToolStripButton item = (ToolStripButton)sender;
            // The item's Tag is the TabPage assigned when the View menu was built.
            TabPage tab = (TabPage)item.Tag;
            if (item.Checked)
            {
                int insertIndex = 0;
                // Put the page back in front of the first visible page whose TabIndex is larger,
                // which restores the original order. For example, with pages 0, 1, 2 and 4
                // visible, showing page 3 inserts it at position 3. Setting insertIndex to -1 marks
                // that the insert happened; otherwise the page is appended at the end.
                foreach (TabPage tb in tabControl1.TabPages)
                {
                    // TabIndex here is the position in tabPages assigned by
                    // National_OnLanguageChanged, not the designer value.
                    if (tb.TabIndex > tab.TabIndex)
                    {
                        tabControl1.TabPages.Insert(insertIndex, tab);
                        insertIndex = -1;
                        break;
                    }
                    insertIndex++;
                }
                if (insertIndex != -1)
                    tabControl1.TabPages.Add(tab);
            }
            else
            {
                // Removing a page only takes it out of the tab control; the page object stays in
                // tabPages.
                tabControl1.TabPages.Remove(tab);
            }
            if (item.Checked)
            {
                // HiddenTabs is keyed by the page's text key. Checking removes the key, and
                // unchecking adds it at most once.
                m_Preferences.HiddenTabs.Remove((string)(tab.Tag));
            }
            else
            {
                if (!m_Preferences.HiddenTabs.Contains((string)(tab.Tag)))
                {
                    m_Preferences.HiddenTabs.Add((string)(tab.Tag));
                }
            }

        }

        private void engToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SetLangs checks the menu item, switches the texts and saves the choice.
            SetLangs("En");
        }

        private void czToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetLangs("Cz");
        }

        private void National_OnLanguageChanged(string lang_id)
        {
            National.SetText(this);
            // SetText reaches only the pages in tabControl1, so hidden pages are translated here,
            // before UpdateGUI_PRO sets the "(PRO)" captions.
            foreach (TabPage tabPage in tabPages)
                if (!tabControl1.TabPages.Contains(tabPage)) National.SetTexts(tabPage);
            // because of labels "(PRO)"
            UpdateGUI_PRO();

            // The View menu is rebuilt on every language change so its captions follow the new
            // language. Each item's check mark reflects whether the page is currently shown.
            int pageIndex = 0;
            viewToolStripMenuItem.DropDownItems.Clear();
            foreach (TabPage tabPage in tabPages)
            {
                ToolStripButton item = new ToolStripButton();
                item.Text = tabPage.Text;
                item.Tag = tabPage;
                item.CheckOnClick = true;
                item.Checked = tabControl1.TabPages.Contains(tabPage);
                item.Enabled = pageIndex != 0;    // cannot hide first tab in cfgMode
                // Renumbers the pages to their list positions, which ViewItem_Click relies on when
                // restoring a page.
                tabPage.TabIndex = pageIndex;
                pageIndex++;

                item.Click += new EventHandler(ViewItem_Click);
                viewToolStripMenuItem.DropDownItems.Add(item);
            }
        }

        private void View_DropDown_Click(object sender, EventArgs e)
        {
            // Set on any click inside the drop-down, just before it would close.
            isViewItemClicked = true;
        }

        private void View_DropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Cancels one closing after a click, so several pages can be toggled in a row, then
            // clears the flag so the next close goes ahead.
            e.Cancel = isViewItemClicked;
            isViewItemClicked = false;
        }

        #endregion

        #region LANGUAGE

        /// <summary>
		/// Load all languages defined in resource file.
		/// </summary>
		internal static void LoadLanguages()
        {
            // The language file NorviniaTerminalCfgProgram.xml is expected beside the running
            // executable.
            Assembly asm = Assembly.GetEntryAssembly();
            string AsmPath = Path.GetDirectoryName(asm.Location);
            National.LoadLanguages(AsmPath + '\\' + Main.m_LangFileName);
        }
        #endregion

        #region LANGUAGE
        /// <summary>
        /// Set desired language
        /// </summary>
        /// <param name="lg">Culture name</param>
        private void SetLangs(String lg)
        {
            // Only the item for "Cz" or "En" gets checked, so any other culture string leaves both
            // unchecked.
            czToolStripMenuItem.Checked = lg == "Cz" ? true : false;
            engToolStripMenuItem.Checked = lg == "En" ? true : false;

            // Switches the language first, so that SetText applies the newly selected texts to the
            // form.
            National.SwitchLanguage(lg);
            National.SetText(this);

            // The status text is reset to the disconnected wording in the new language.
            SetStatusCommHost(string.Format("{0} - {1}",
                m_Communication.m_HostText, National.GetText("COMM_DISCONNECTED")));
            updateMenuItems();
            // The chosen culture is saved at once, so it persists even if the program does not
            // close normally.
            m_Preferences.m_Culture = lg;
            SaveSettings();

            // because of labels "(PRO)"
            UpdateGUI_PRO();
        }
        #endregion

        #region SmartCom Communication
        public string[] ExecuteAtCommand(string cmd1, string cmd2 = null)
        {
            // Both entries start empty, so a failed session or a missing second command returns ""
            // in that position.
            string[] result = {"", ""};

            // Both commands run in one session, so they share a single login. For example,
            // ExecuteAtCommand("A", "B") returns the replies to A and B in positions 0 and 1.
            OpenAndCloseComm((dev) =>
            {
                CfgWriter writer = new CfgWriter(dev);
                result[0] = writer.Write(cmd1);
                if (cmd2 != null)
                {
                    result[1] = writer.Write(cmd2);
                }
            });

            return result;
        }

        private Boolean OpenAndCloseComm(OnComOpenedDelegate openedDel)
        {
            // The flags are raised before the port opens, so the Read buttons, the menus and the
            // history menu are disabled for the whole session.
            flagOpen = true;
            flagInProgress =  true;
            updateMenuItems();
            Device dev = null;
            Boolean result = true;
            try
            {
                // The password is stored encrypted in the preferences and decrypted for each
                // session, and the user name is always empty here.
                if (Init(m_Communication, out dev, "", CommonUtils.Security.Decrypt(this.m_Preferences.m_Password)))
                {
                    if (dev != null && openedDel != null)
                    {
                        // Exit runs after the delegate returns or throws, so the device leaves its
                        // session before the port closes.
                        try
                        {
                            openedDel(dev);
                        }
                        finally
                        {
                            Exit(m_Communication, dev);
                        }
                    }
                }
                else
                {
                  // Only a failed Init makes the result false. An exception thrown from the
                  // delegate is not caught here and passes to the caller after cleanup.
                  result = false;
                }
            }
            finally
            {
                // The port is closed and the flags cleared on the success and failure paths, and
                // when the job throws. This re-enables the menus disabled above.
                CloseComm();
                flagInProgress = false;
                updateMenuItems();
            }
            return result;
        }

        private void CloseComm()
        {
            flagOpen = false;
            // Closes whichever transport SetCommType made active.
            m_Communication.m_CommObject.Close();
        }


        /// <summary>
        /// Initialize device (open port, log in and detect device type)
        /// </summary>
        public Boolean Init(Comm com, out Device dev, string user, string password)
        {
            // Replaces the form's Comm reference with the instance passed in.
            m_Communication = com;
            dev = null;
            // An open failure is reported using the current m_Host text.
            if (!com.m_CommObject.Open())
            {
                MessageBox.Show(string.Format(National.GetText("COMM_OPEN_ERROR"), m_Communication.m_Host),
                        National.GetText("APP_NAME"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Stays Data unless the serial login path reports another state through its out
            // parameter, and it is passed on to the new Device.
            DeviceInitState init_stat = DeviceInitState.Data;
            Boolean loop;
            do
            {
                loop = false;
                DeviceState at_mode;
                // The login method is chosen from the preferred connection type in the
                // preferences, not from the type of the active communication object.
                if (m_Preferences.m_CommType == CommType.Serial)
                    at_mode = Device.SolveAtMode(m_Communication, password, out init_stat);
                else //for telnet
                    at_mode = Device.Login(m_Communication, password);
                switch (at_mode)
                {
                    case DeviceState.NotLogged:
                    case DeviceState.Error:
                        MessageBox.Show(string.Format(National.GetText("COMM_DEVICE_NOT_LOGGED"), m_Communication.m_Host),
                            National.GetText("APP_NAME"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    case DeviceState.NotRecognized:
                        MessageBox.Show(string.Format(National.GetText("COMM_DEVICE_NOT_DETECTED"), m_Communication.m_Host),
                            National.GetText("APP_NAME"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    case DeviceState.CanceledLogin:
                        return false;
                    // A wrong password opens a dialog. If the user confirms, the new password is
                    // stored encrypted, becomes the password for this attempt, and login is tried
                    // again. Cancelling the dialog ends Init with false, without a message.
                    case DeviceState.WrongPassword:
                        SydaLin.CfgControls.PasswordDialog.Argument arg = new SydaLin.CfgControls.PasswordDialog.Argument();
                        SydaLin.CfgControls.PasswordDialog password_dialog = new SydaLin.CfgControls.PasswordDialog(arg);
                        if (password_dialog.ShowDialog() != DialogResult.OK)
                            return false;
                        m_Preferences.m_Password = CommonUtils.Security.Encrypt(arg.m_password);
                        password = arg.m_password;
                        loop = true;
                        break;
                    case DeviceState.Ok:
                        break;
                }
            } while (loop);

            // Only a Sellezo device type produces a Device; any other type leads to the
            // not-detected message and closes the port.
            DeviceType dev_type = Device.GetDevice(m_Communication);
            switch (dev_type)
            {
                case DeviceType.Sellezo:
                    dev = new Device(m_Communication, dev_type, init_stat);
                    break;
            }

            if (dev == null)
            {
                MessageBox.Show(string.Format(National.GetText("COMM_DEVICE_NOT_DETECTED"), m_Communication.m_Host),
                        National.GetText("APP_NAME"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_Communication.m_CommObject.Close();
                return false;
            }
            return true;
        }

        private void Exit(Comm com, Device dev)
        {
             dev.Exit(com);
        }

        #endregion
    
        //*************** WRITE FUNCTIONS *****************
        #region Write functions

        private void cfgModeControl1_Write(Object cfg, Boolean restart)
        {
            // If cfg is not a CfgMode nothing is written, but the session is still opened and
            // closed.
            OpenAndCloseComm((dev) =>
            {
                CfgMode cfg_mode = cfg as CfgMode;
                if (cfg_mode != null)
                {
                    CfgWriter writer = new CfgWriter(dev);
                    writer.WriteCfgMode(cfg_mode, restart);
                }
            });
        }

        private void cfgRs232Control1_Write(Object cfg, Boolean restart)
        {
           // WriteCfgRs232 can hand back an action that must run only after this session's port
           // has been closed.
           Action onCommClose = null;
           OpenAndCloseComm((dev) =>
           {
              CfgRs232 cfg_rs232 = cfg as CfgRs232;
              if (cfg_rs232 != null)
              {
                 CfgWriter writer = new CfgWriter(dev);
                 writer.WriteCfgRs232(cfg_rs232, restart, out onCommClose);
              }
           });

           // Close the port immediately after attributes have been changed. If not, it could happened that order of OpenAndCommClose requests
           // (e.g. from SmartCOM) is different than the order on GUI.
           if (onCommClose != null)
           {
              onCommClose.Invoke();
           }
        }

        private void cfgRs485Control1_Write(Object cfg, Boolean restart)
        {
            OpenAndCloseComm((dev) =>
            {
                CfgRs485 cfg_rs485 = cfg as CfgRs485;
                if (cfg_rs485 != null)
                {
                    CfgWriter writer = new CfgWriter(dev);
                    writer.WriteCfgRs485(cfg_rs485, restart);
                }
            });
        }

        private void cfgErrorControl1_Write(Object cfg, Boolean restart)
        {
            // Here restart means "clear first": true clears the device's error buffer and then
            // rereads it, while false only rereads.
            if (restart)
            {
                OpenAndCloseComm((dev) =>
                {
                    CfgWriter writer = new CfgWriter(dev);
                    writer.ClearErrors();

                    CfgReader reader = new CfgReader(dev);
                    CfgError error = reader.ReadErrors();
                    cfgErrorControl1.SetCfg(error);
                });
            }
            else
            {
                OpenAndCloseComm((dev) =>
                {
                    CfgReader reader = new CfgReader(dev);
                    CfgError error = reader.ReadErrors();
                    cfgErrorControl1.SetCfg(error);
                });
            }
        }

        private void cfgNTRIPControl1_Write(Object cfg, Boolean restart)
        {
            OpenAndCloseComm((dev) =>
            {
                CfgNTRIP cfg_ntrip = cfg as CfgNTRIP;
                if (cfg_ntrip != null)
                {
                    CfgWriter writer = new CfgWriter(dev);
                    writer.WriteCfgNTRIP(cfg_ntrip, restart);
                }
            });
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            string command = textBoxCommand.Text;
            // Add typed command to the command history list
            // After this modification, it will be in the first place of history

            if (listBoxHistory.Items.Contains(command))
            {
                listBoxHistory.Items.Remove(command);
            }
            listBoxHistory.Items.Insert(0, command);

            // The command is added to the history even when the session fails, and an empty text
            // is added as well.
            SendCommand(command);
        }

        void SendCommand(string command)
        {
            OpenAndCloseComm((dev) =>
            {
                CfgWriter writer = new CfgWriter(dev);
                // AT^SCTEST is matched regardless of case and gets its own call with a 60000
                // timeout, while every other command is sent with 10000.
                if (command.Equals("AT^SCTEST", StringComparison.OrdinalIgnoreCase))
                {
                    // Replies are appended with a line break, then the caret moves to the end so
                    // the newest reply scrolls into view.
                    textBox2.Text += writer.ScTest(60000) + "\r\n";
                }
                else
                {
                    textBox2.Text += writer.Write(command, 10000) + "\r\n";
                }

                textBox2.SelectionStart = textBox2.Text.Length;
                textBox2.ScrollToCaret();

                // Auto select text in TextBox field, so you can easily write next comand with overwriting
                textBoxCommand.Focus();
                textBoxCommand.SelectAll();
            });
        }

        private void textBoxCommand_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter sends the text in the same way as the Send button, including the history
                // update.
                buttonSend_Click(null, null);
            }
        }


        Boolean checkFirmwareData(CfgFwDownload fwDownload, Byte[] fwData)
        {
            // A file shorter than the 16-byte header is rejected as wrongly sized. The header
            // checks below index up to byte 15.
            if (fwData.Length < 16)
            {
                cfgFwDownloadControl1.SetLogText(National.GetText("FW_FILE_LENGTH_INCOSISTENT") + "\r\n");
                MessageBox.Show(National.GetText("FW_FILE_LENGTH_INCOSISTENT") + ":\r\n" + fwDownload.m_FirmwarePath,
                    National.GetText("FW_UPLOAD_MESSAGE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The first two bytes must be the ASCII letters S and C.
            if (fwData[0] != (byte)'S' || fwData[1] != (byte)'C')
            {
                cfgFwDownloadControl1.SetLogText(National.GetText("FW_FILE_INVALID") + "\r\n");
                MessageBox.Show(National.GetText("FW_FILE_INVALID") + ":\r\n" + fwDownload.m_FirmwarePath,
                    National.GetText("FW_UPLOAD_MESSAGE"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // detect old firmware file
            bool recentVersion = true;
            // Byte 4 is the major and byte 5 the minor version. Files below 1.4 need a
            // confirmation whose default answer is No: 1.3 and 0.9 ask, 1.4 and 2.0 do not.
            if (fwData[4] < 1)       // major
            {
                recentVersion = false;
            }
            else if (fwData[4] == 1 && fwData[5] < 4)  // major and minor
            {
                recentVersion = false;
            }
            if (!recentVersion)
            {
                // The version shown in the warning is built from bytes 4 to 8, for example
                // 1.3.0.2.7.
                String firmwareVersion = fwData[4].ToString() + "." + fwData[5].ToString() + "." +
                    fwData[6].ToString() + "." + fwData[7].ToString() + "." + fwData[8].ToString();
                DialogResult res = MessageBox.Show(String.Format(National.GetText("FW_OLD_VERSION"), firmwareVersion),
                    National.GetText("FW_UPLOAD_MESSAGE"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (res == DialogResult.No)
                {
                    return false;
                }
            }

            // Bytes 12 to 15 are a little-endian payload length. For example, 10 27 00 00 in hex
            // gives 10000, so the file must be exactly 10016 bytes.
            Int32 fwLen = 0;
            for (int i = 0; i < 4; i++)
                fwLen |= fwData[12 + i] << (i * 8);

            if (fwLen != fwData.Length - 16)
            {
                cfgFwDownloadControl1.SetLogText(National.GetText("FW_FILE_LENGTH_INCOSISTENT") + "\r\n");
                MessageBox.Show(National.GetText("FW_FILE_LENGTH_INCOSISTENT") + ":\r\n" + fwDownload.m_FirmwarePath,
                    National.GetText("FW_UPLOAD_MESSAGE"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        Boolean getFirmwareSourceData(CfgFwDownload fwDownload, out Byte[] fwData)
        {
            fwData = null;
            cfgFwDownloadControl1.SetLogText(National.GetText("FW_FILE_LOADING") + ": ");
            // Each step writes its label first and completes the log line with OK, or with the
            // error, so the log reads "loading: OK".
            if (!File.Exists(fwDownload.m_FirmwarePath))
            {
                cfgFwDownloadControl1.SetLogText(National.GetText("FW_FILE_NOT_FOUND") + "\r\n");
                MessageBox.Show(National.GetText("FW_FILE_NOT_FOUND") + ":\r\n" + fwDownload.m_FirmwarePath,
                    National.GetText("FW_UPLOAD_MESSAGE"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            try
            {
                fwData = File.ReadAllBytes(fwDownload.m_FirmwarePath);
            }
            catch
            {
                cfgFwDownloadControl1.SetLogText(National.GetText("FW_FILE_CANNOT_LOAD") + "\r\n");
                MessageBox.Show(National.GetText("FW_FILE_CANNOT_LOAD") + ":\r\n" + fwDownload.m_FirmwarePath,
                    National.GetText("FW_UPLOAD_MESSAGE"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            cfgFwDownloadControl1.SetLogText(National.GetText("GEN_OK") + "\r\n");

            cfgFwDownloadControl1.SetLogText(National.GetText("FW_FILE_CHECKING") + ": ");
            if (!checkFirmwareData(fwDownload, fwData))
            {
                return false;
            }
            cfgFwDownloadControl1.SetLogText(National.GetText("GEN_OK") + "\r\n");
            return true;
        }

        Boolean firmwareDownload(Device dev,  Byte[] fwData)
        {
            CfgWriter writer = new CfgWriter(dev);
            // The upload control is passed along so the writer can report progress and log text to
            // it.
            return writer.WriteFirmware(cfgFwDownloadControl1, fwData);
        }

        private bool IsPro(TabPage tabPage)
        {
            // Locked pages are recognised only by their translated caption ending, so changing
            // those texts changes which pages count as locked.
            return tabPage.Text.EndsWith("(PRO)");
        }

        private bool IsEth(TabPage tabPage)
        {
            return tabPage.Text.EndsWith("(ETH)");
        }
        
        private void cfgFwDownloadControl1_ControlButtonClick(object cfg, CfgFwDownloadControl.ButtonType buttonType)
        {
            if (buttonType == CfgFwDownloadControl.ButtonType.BROWSE)
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    CfgFwDownload data = cfgFwDownloadControl1.GetCfg() as CfgFwDownload;
                    data.m_FirmwarePath = openFileDialog1.FileName;
                    cfgFwDownloadControl1.SetCfg(data);
                }

            }
            else if (buttonType == CfgFwDownloadControl.ButtonType.UPDATE)
            {
                Byte[] fwDownloadData;
                CfgFwDownload fwDownload = cfgFwDownloadControl1.GetCfg() as CfgFwDownload;
                Boolean fwDownloadSuccess = false;

                // The log and progress bar are reset before the file is checked.
                cfgFwDownloadControl1.ClearLog();
                cfgFwDownloadControl1.SetProgressBarValue(0);
                cfgFwDownloadControl1.SetLogText(National.GetText("FW_UPLOAD_INIT") + "\r\n");

                // prepare source data
                if (!getFirmwareSourceData(fwDownload, out fwDownloadData))
                {
                    cfgFwDownloadControl1.SetLogText(National.GetText("FW_UPLOAD_STOP") + "\r\n");
                    return;
                }

                // download data and reboot
                OpenAndCloseComm((dev) =>
                {
                    fwDownloadSuccess = firmwareDownload(dev, fwDownloadData);
                });

                // The stop line is logged whether the upload succeeded or failed.
                cfgFwDownloadControl1.SetLogText(National.GetText("FW_UPLOAD_STOP") + "\r\n");

            }
            else if (buttonType == CfgFwDownloadControl.ButtonType.CANCEL)
            {
                // Only writes a log line here.
                cfgFwDownloadControl1.SetLogText(National.GetText("FW_UPLOAD_CANCEL") + "\r\n");
            }
        }

        #endregion

        #region MISC

        private void lbSerialNum_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The serial number box is read-only, and a double-click selects its text for copying.
            lbSerialNum.SelectAll();
        }

        private void listBoxHistory_SelectedItemChanged(object sender, EventArgs e)
        {
            // With several entries selected, SelectedItem is the first selected one.
            if (listBoxHistory.SelectedItem != null)
            {
                textBoxCommand.Text = listBoxHistory.SelectedItem.ToString();
            }
        }

        private void textBoxCommand_TextChanged(object sender, EventArgs e)
        {
            // set history value to empty if the command field was changed manually, 
            // so actually it contains different value 
            // (e.g. select item, it will appear in command line. then resend it, 
            // the item will be on top of list. Will copy selection will be cleared)
            if (listBoxHistory.SelectedItem != null && listBoxHistory.SelectedItem.ToString() != textBoxCommand.Text)
            {
                listBoxHistory.ClearSelected();
            }
        }

        private void listBoxHistory_DoubleClick(object sender, EventArgs e)
        {
            if (listBoxHistory.SelectedItem != null)
            {
                textBoxCommand.Text = listBoxHistory.SelectedItem.ToString();
                // PerformClick goes through buttonSend_Click, so the command also moves to the top
                // of the history.
                buttonSend.PerformClick();
            } 
        }

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Both checks run, so a caption ending matches at most one of them, and cancelling
            // keeps the current page selected.
            if (IsPro(e.TabPage))
            {
                MessageBox.Show(National.GetText("MSG_PRO_REQUIRED_TEXT"),
                    National.GetText("MSG_PRO_REQUIRED_CAPTION"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
            }

            if (IsEth(e.TabPage))
            {
                MessageBox.Show(National.GetText("MSG_ETH_REQUIRED_TEXT"),
                    National.GetText("MSG_ETH_REQUIRED_CAPTION"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
            }
        }

        private void listBoxHistory_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Each removal changes the selection, so the loop continues until nothing is
                // selected.
                while (listBoxHistory.SelectedItem != null)
                {
                    listBoxHistory.Items.Remove(listBoxHistory.SelectedItem);
                }
            }
        }

        private void contextMenuStripHistory_Opening(object sender, CancelEventArgs e)
        {
            // With no selection the context menu does not open, so Send and Delete always have at
            // least one entry to act on.
            if (listBoxHistory.SelectedItems.Count == 0)
            {
                e.Cancel = true;
            }
        }

        private void contextMenuStripHistory_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Dispatch uses the Tag strings set on the menu items. Any other item throws.
            switch (e.ClickedItem.Tag as string)
            {
                case "CFG_HISTORY_MENU_ITEM_SEND":
                    // Each selected command opens its own session. Unlike the Send button, this
                    // does not reorder the history.
                    foreach (var cmd in listBoxHistory.SelectedItems)
                    {
                        SendCommand(cmd as string);
                    }
                    break;
                case "CFG_HISTORY_MENU_ITEM_DELETE":
                    while (listBoxHistory.SelectedItem != null)
                    {
                        listBoxHistory.Items.Remove(listBoxHistory.SelectedItem);
                    }
                    break;
                default:
                    throw new Exception("Invalid tag on clicked context menu item");
            }
        }

        private void factoryResetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The default answer is No, so pressing Enter does not reset the device.
            DialogResult result = MessageBox.Show(Common.GetLocalizedString("CFG_POPUP_FACTORY_RESET_TEXT"),
                Common.GetLocalizedString("CFG_POPUP_FACTORY_RESET_CAPTION"),
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button2);

            if (result == DialogResult.Yes)
            {
                // Only the first reply is used, and a success reloads the configuration in a new
                // session.
                string response = ExecuteAtCommand("at^scfres")[0];
                if (CfgCommands.IsOk(response))
                {
                    LoadConfiguration();
                }
                else
                {
                    MessageBox.Show("AT command execution failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // import configuration from xml file
            OpenFileDialog myDialog = new OpenFileDialog();
            // The dialog is created here rather than reusing openFileDialog1, which is filtered
            // for .bin files.
            myDialog.Filter = "iQloud configuration (*.xml)|*.xml|All files (*.*)|*.*";

            if (myDialog.ShowDialog() == DialogResult.OK)
            {
                Boolean rc;
                

                string message = Common.GetLocalizedString("CFG_POPUP_IMPORTING");
                SydaLin.CfgControls.WaitDialog waitDialog = new SydaLin.CfgControls.WaitDialog(message);
                waitDialog.ShowProgressBar(true);
                waitDialog.Show();

                String fileName = myDialog.FileName;
                // The branch depends on the type of the active communication object.
                if (m_Communication.m_CommObject is Serial)
                {
                    // A short session first detects the device type, which SaveToDevice then
                    // receives.
                    OpenAndCloseComm((dev) =>
                    {
                        CfgWriter writer = new CfgWriter(dev);
                        GetDeviceType(writer);
                    });

                    // connected over COM port, just imort everything from file
                    Configuration cfg = new Configuration();
                    if (!cfg.ReadFromFile(fileName))
                    {
                        MessageBox.Show("Cannot read file.", "Import failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        waitDialog.Close();
                        return;
                    }
                    // SaveToDevice gets the device type and a progress callback but no Device from
                    // this form. A fraction of 0.5 shows as 50.
                    cfg.SaveToDevice(m_deviceType, (float complete) =>
                    {
                        waitDialog.UpdateProgressBar((int)(complete * 100.0));
                    });

                    // reload configuration
                    cfgModeControl1_Write(cfg.DataModel.CompatibilityModel.CfgMode, false);
                    cfgRs232Control1_Write(cfg.DataModel.CompatibilityModel.CfgRs232, false);
                    cfgRs485Control1_Write(cfg.DataModel.CompatibilityModel.CfgRs485, false);
                    cfgNTRIPControl1_Write(cfg.DataModel.CompatibilityModel.CfgNTRIP, false);

                    LoadConfiguration();
                }
                else
                {
                    // dirty hack! Connected over telnet. Cannot rewrite settings and at commands
                    // in one time. Force to reboot between
                    Configuration cfg = new Configuration();
                    // The "1/2" and "2/2" suffixes show which of the two telnet sessions is
                    // running.
                    waitDialog.SetText(message + "1/2");
                    if (!cfg.ReadFromFile(fileName))
                    {
                        MessageBox.Show("Cannot read file.", "Import failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        waitDialog.Close();
                        return;
                    }

                    // The first session detects the type and writes the file through the already
                    // open device. The second phase runs only when this session returns true.
                    rc = OpenAndCloseComm((dev) =>
                    {
                        CfgWriter writer = new CfgWriter(dev);
                        GetDeviceType(writer);
                        cfg.SaveToDeviceWithoutOpening(dev, m_deviceType, (float complete) =>
                        {
                            waitDialog.UpdateProgressBar((int)(complete * 100.0));
                        });
                    });
                    if (rc)
                    {
                        // give the device time to restart before the second connection
                        Thread.Sleep(5000); 
                        waitDialog.UpdateProgressBar(0);
                        waitDialog.SetText(message + "2/2");
                        // The second session writes the four basic parts with 200 pauses between
                        // them and reports 25, 50, 75 and 100 percent. It then reads the whole
                        // configuration back within the same login.
                        OpenAndCloseComm((dev) =>
                        {
                            CfgWriter writer = new CfgWriter(dev);
                            GetDeviceType(writer);
                            Thread.Sleep(200);
                            writer.WriteCfgMode(cfg.DataModel.CompatibilityModel.CfgMode, false);
                            Action onCommClose = null;
                            waitDialog.UpdateProgressBar(25);
                            Thread.Sleep(200);
                            writer.WriteCfgRs232(cfg.DataModel.CompatibilityModel.CfgRs232, false, out onCommClose);
                            waitDialog.UpdateProgressBar(50);
                            Thread.Sleep(200);
                            writer.WriteCfgRs485(cfg.DataModel.CompatibilityModel.CfgRs485, false);
                            waitDialog.UpdateProgressBar(75);
                            Thread.Sleep(200);
                            writer.WriteCfgNTRIP(cfg.DataModel.CompatibilityModel.CfgNTRIP, false);
                            Thread.Sleep(200);
                            waitDialog.UpdateProgressBar(100);
                            LoadConfigurationWithoutOpening(dev);
                        });
                    }
                }
                // The wait dialog is closed on every path that reaches here, including a failed
                // first telnet session.
                waitDialog.Close();
            }
       }

        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog myDialog = new SaveFileDialog();
            myDialog.Filter = "iQloud configuration (*.xml)|*.xml|All files (*.*)|*.*";
            if (myDialog.ShowDialog() == DialogResult.OK)
            {
                String fileName = myDialog.FileName;
                // Reads the device first so the exported values match it. If that session fails,
                // the controls' current values are exported instead.
                LoadConfiguration();

                Configuration cfg = new Configuration();
                // Only the mode, RS232, RS485 and NTRIP parts go into the exported file.
                cfg.DataModel.CompatibilityModel = new CompatibilityModel();
                cfg.DataModel.CompatibilityModel.CfgMode = cfgModeControl1.GetCfg() as CfgMode;
                cfg.DataModel.CompatibilityModel.CfgRs232 = cfgRs232Control1.GetCfg() as CfgRs232;
                cfg.DataModel.CompatibilityModel.CfgRs485 = cfgRs485Control1.GetCfg() as CfgRs485;
                cfg.DataModel.CompatibilityModel.CfgNTRIP = cfgNTRIPControl1.GetCfg() as CfgNTRIP;

                if (!cfg.SaveToFile(fileName))
                {
                    MessageBox.Show("Export failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void tbedAddress_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke updates the telnet host preference, and the status shows it as
            // disconnected.
            m_Telnet.m_TelnetPref.m_Host = tbedAddress.Text;
            if (m_Communication.m_CommObject is Telnet)
            {
                // While telnet is active the host text becomes "host : port", and here m_Host
                // receives that whole text, whereas SetCommType gives m_Host the host alone.
                m_Communication.m_HostText = string.Format("{0} : {1}", m_Telnet.m_TelnetPref.m_Host, m_Telnet.m_TelnetPref.m_Port);
                m_Communication.m_Host = m_Communication.m_HostText;
            }
            SetStatusCommHost(string.Format("{0} - {1}",
                    m_Communication.m_HostText, National.GetText("COMM_DISCONNECTED")));
        }

        #endregion
    }
}
