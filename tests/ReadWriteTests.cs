/*
 * Reads the Mode, RS232 and RS485 configurations of a StandIn terminal (ProEth by default) through
 * CfgReader, and writes them by pressing the tabs' buttons. Each control's Write event opens a
 * connection, calls the matching CfgWriter method and closes again, so each press is its own
 * connection. Read then reads back over a new connection, and a test passes only if the terminal
 * kept the values. Controls are placed on a shown Form, since PerformClick raises Click only on a
 * button that can be selected. The last test uses an IComm that answers ERROR to everything.
 */
using System;
using System.Windows.Forms;
using Communication;
using SydaLin;
using SydaLin.UserControls;
using Xunit;

namespace Tests
{
    // Reading Mode/RS232/RS485, and writing them through their tabs.
    public class ReadWriteTests
    {
        /// <summary>
        /// Searches all child controls by name and takes the first match; if none is found,
        /// indexing the empty array throws.
        /// </summary>
        static T Find<T>(Control c, string name) where T : Control => (T)c.Controls.Find(name, true)[0];

        /// <summary>
        /// Callers dispose the form with using, which also disposes the controls added to it.
        /// </summary>
        static Form Show(params Control[] controls)
        {
            var form = new Form();
            form.Controls.AddRange(controls);
            form.Show();
            return form;
        }

        /// <summary>
        /// All three are read in one connection, and the test fails if that connection cannot be
        /// made.
        /// </summary>
        static void Read(StandIn s, out CfgMode mode, out CfgRs232 rs232, out CfgRs485 rs485)
        {
            // Lambdas cannot capture out parameters, so the results go through locals and are
            // copied out afterwards.
            CfgMode m = null; CfgRs232 a = null; CfgRs485 b = null;
            Assert.True(s.OpenAndClose(dev =>
            {
                var reader = new CfgReader(dev);
                m = reader.ReadCfgMode();
                a = reader.ReadCfgRs232();
                b = reader.ReadCfgRs485();
            }));
            mode = m; rs232 = a; rs485 = b;
        }

        // As Main.cfgModeControl1_Write.
        static CfgModeControl ModeControl(StandIn s)
        {
            var control = new CfgModeControl();
            // The restart flag from the control is passed on to WriteCfgMode.
            control.Write += (cfg, restart) => s.OpenAndClose(dev => new CfgWriter(dev).WriteCfgMode(cfg as CfgMode, restart));
            return control;
        }

        [Fact]
        public void ReadFillsModeAndPorts()
        {
            using (var s = new StandIn())
            {
                Read(s, out CfgMode mode, out CfgRs232 rs232, out CfgRs485 rs485);
                // These are the values the ProEth terminal starts with.
                Assert.Equal(("TCPCLIENT", "internet", "", "10.8.0.2", "127.0.0.1", (int?)1560, (int?)1, false),
                    (mode.m_Mode, mode.m_Gprs_Apn, mode.m_Gprs_User, mode.m_Local_Ip, mode.m_Server_Ip, mode.m_Server_Port, mode.m_RingCount, mode.m_enableEncryption));
                Assert.Equal(((int?)115200, (int?)8, (int?)1, (int?)0, (int?)0, (int?)0, (int?)1),
                    (rs232.m_BaudRate, rs232.m_Data_Bits, rs232.m_Stop_Bits, rs232.m_Parity, rs232.m_FlowControl, rs232.m_LockCommands, rs232.m_StartupMode));
                Assert.Equal((int?)9600, rs485.m_BaudRate);
            }
        }

        [Fact]
        public void ModeWrittenAndReadBack()
        {
            using (var s = new StandIn())
            {
                var control = ModeControl(s);
                using (Show(control))
                {
                    // Encryption is marked supported, so that checkBoxEncryption is enabled for
                    // the key and flag below.
                    control.SetIsEncryptionSupported(true);
                    control.SetCfg(new CfgMode
                    {
                        m_Mode = "TCPCLIENT", m_Gprs_Apn = "apn.example", m_Gprs_User = "user", m_Gprs_Pass = "pass",
                        m_Server_Ip = "10.0.0.9", m_Server_Port = 4000, m_Local_Ip = "10.8.0.7", m_Sim_Pin = "1234",
                        m_Auth_Pass = "auth", m_RingCount = 3, m_enableEncryption = true, KeyAscii = "0123456789abcdef",
                    });
                    // The first write still uses TCPCLIENT.
                    Find<Button>(control, "buttonSave").PerformClick();
                    // Standalone from the combo, written by Save and restart.
                    Find<ComboBox>(control, "comboBoxMode").SelectedIndex = 1;
                    Find<Button>(control, "buttonSaveRestart").PerformClick();
                }

                // Only the mode changes; every other field must keep the value from the first
                // save.
                Read(s, out CfgMode m, out _, out _);
                Assert.Equal(("STANDALONE", "apn.example", "user", "pass", "10.0.0.9", (int?)4000, "10.8.0.7", "1234", "auth", (int?)3, true, "0123456789abcdef"),
                    (m.m_Mode, m.m_Gprs_Apn, m.m_Gprs_User, m.m_Gprs_Pass, m.m_Server_Ip, m.m_Server_Port, m.m_Local_Ip, m.m_Sim_Pin, m.m_Auth_Pass, m.m_RingCount, m.m_enableEncryption, m.KeyAscii));
            }
        }

        [Fact]
        public void PortsWrittenAndReadBack_Rs485WithoutFlowControl()
        {
            using (var s = new StandIn())
            {
                // As Main: cfgRs232Control1_Write / cfgRs485Control1_Write, RS485 with ShowFlowControl false.
                var rs232 = new CfgRs232Control();
                var rs485 = new CfgRs485Control { ShowFlowControl = false };
                // The Action that WriteCfgRs232 gives out is discarded.
                rs232.Write += (cfg, restart) => s.OpenAndClose(dev => new CfgWriter(dev).WriteCfgRs232(cfg as CfgRs232, restart, out Action _));
                rs485.Write += (cfg, restart) => s.OpenAndClose(dev => new CfgWriter(dev).WriteCfgRs485(cfg as CfgRs485, restart));
                using (Show(rs232, rs485))
                {
                    rs232.SetCfg(new CfgRs232 { m_BaudRate = 9600, m_Data_Bits = 7, m_Stop_Bits = 2, m_Parity = 2, m_FlowControl = 2, m_LockCommands = 1, m_StartupMode = 1 });
                    rs485.SetCfg(new CfgRs485 { m_BaudRate = 19200, m_Data_Bits = 7, m_Stop_Bits = 2, m_Parity = 1, m_FlowControl = 2 });
                    // button1 and button2 raise the Write events of the RS232 and RS485 tabs.
                    Find<Button>(rs232, "button1").PerformClick();
                    Find<Button>(rs485, "button2").PerformClick();
                }

                Read(s, out _, out CfgRs232 a, out CfgRs485 b);
                Assert.Equal(((int?)9600, (int?)7, (int?)2, (int?)2, (int?)2, (int?)1, (int?)1),
                    (a.m_BaudRate, a.m_Data_Bits, a.m_Stop_Bits, a.m_Parity, a.m_FlowControl, a.m_LockCommands, a.m_StartupMode));
                // Flow control is left out of the RS485 write: the terminal keeps its 0.
                Assert.Equal(((int?)19200, (int?)7, (int?)2, (int?)1, (int?)0),
                    (b.m_BaudRate, b.m_Data_Bits, b.m_Stop_Bits, b.m_Parity, b.m_FlowControl));
            }
        }

        [Fact]
        public void EncryptionLeftOutWhenUnsupported()
        {
            // The firmware is older than StandIn's default "1.9.17.8.2".
            using (var s = new StandIn(firmware: "1.8.3.0.0"))
            {
                // Encryption and a key are set on the terminal directly, before any control is
                // involved.
                s.ExecuteAtCommand("at^sccfg=\"ENCRYPT\",1", "at^sccfg=\"ENCRYPT_KEY\",4142");
                var control = ModeControl(s);
                using (Show(control))
                {
                    control.SetIsEncryptionSupported(false);
                    Read(s, out CfgMode mode, out _, out _);
                    control.SetCfg(mode);
                    // With support set to false, the encryption checkbox is disabled even though
                    // the configuration read has encryption on.
                    Assert.False(Find<CheckBox>(control, "checkBoxEncryption").Enabled);
                    Find<Button>(control, "buttonSave").PerformClick();
                }

                Read(s, out CfgMode m, out _, out _);
                // Saving from a tab that cannot show encryption must leave the terminal's flag and
                // key as the raw commands set them.
                Assert.Equal((true, "4142"), (m.m_enableEncryption, m.m_keyHexa));
            }
        }

        // A terminal that answers ERROR to everything.
        class ErrorTerminal : IComm
        {
            public Comm m_Comm;
            /// <summary>
            /// Write passes the command back through DataReceived with ERROR after it, so every
            /// query fails at once.
            /// </summary>
            public bool Write(string s) { m_Comm.DataReceived(s + "\r\nERROR\r\n"); return true; }
            public bool Open() => true;
            public void Close() { }
            /// <summary>
            /// Byte writes get no reply.
            /// </summary>
            public bool Write(byte[] bytes) => true;
            public void SetSettingsControl(UserControl control) { }
            public void LoadSettingsEvdaza() { }
            public void LoadSettings() { }
            public void SaveSettings() { }
        }

        [Fact]
        public void FailedReadGivesNull_SetCfgNullKeepsTabs()
        {
            var comm = new Comm();
            comm.SetCommObject(new ErrorTerminal { m_Comm = comm });
            // This Device is built on the Comm alone, with no login or device detection before the
            // reader's queries.
            var reader = new CfgReader(new Device(comm));
            // An ERROR reply makes each read give null.
            Assert.Null(reader.ReadCfgMode());
            Assert.Null(reader.ReadCfgRs232());
            Assert.Null(reader.ReadCfgRs485());

            var mode = new CfgModeControl();
            var rs485 = new CfgRs485Control();
            // SetCfg(null) must not throw, and it must leave the tabs able to build a
            // configuration.
            mode.SetCfg(null);
            rs485.SetCfg(null);
            // Export (Main) casts GetCfg with "as": the tabs still give their configuration.
            Assert.NotNull(mode.GetCfg() as CfgMode);
            Assert.NotNull(rs485.GetCfg() as CfgRs485);
        }
    }
}
