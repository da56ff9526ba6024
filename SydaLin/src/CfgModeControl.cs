/*
 * Edits a CfgMode on a tab. The constructor fills the mode list and selects TCP client. SetCfg
 * copies a loaded configuration into the controls, and GetCfg builds a new CfgMode from them.
 * UpdateEnabled decides which controls are editable and is rerun from the constructor, SetCfg,
 * SetIsEncryptionSupported and both change handlers. Both save buttons pass GetCfg's result to
 * OnWrite and differ only in the restart flag.
 */
using System;
using System.Windows.Forms;

namespace SydaLin
{
    /// <summary>
    /// Mode tab: operating mode, GPRS access, server, local IP, SIM PIN, authentication password,
    /// ring count and encryption. Save raises Write(cfg, false), Save and restart Write(cfg, true).
    /// </summary>
    public partial class CfgModeControl : CfgControl
    {
        /// <summary>
        /// Starts true, so the encryption controls are enabled and read until
        /// SetIsEncryptionSupported(false) is called.
        /// </summary>
        private bool m_IsEncryptionSupported = true;

        public CfgModeControl()
        {
            InitializeComponent();

            comboBoxMode.Items.Add(new CfgComboObjectItem("CFG_MODE_TCPCLIENT", CfgMode.m_ParamModeTcpclient));
            comboBoxMode.Items.Add(new CfgComboObjectItem("CFG_MODE_STANDALONE", CfgMode.m_ParamModeStandalone));
            CfgComboObjectItem.SetSelectedValue(comboBoxMode, CfgMode.m_ParamModeTcpclient);
            // This default port stays shown until SetCfg brings a configuration whose port is set.
            numericUpDownServerPort.Value = CfgMode.m_DefaultServerPort;
            UpdateEnabled();
        }

        /// <summary>
        /// Encryption needs firmware 1.9 or newer; unsupported disables its controls and leaves it
        /// out of GetCfg (encryption off, no key).
        /// </summary>
        public void SetIsEncryptionSupported(bool supported)
        {
            m_IsEncryptionSupported = supported;
            UpdateEnabled();
        }

        public override void SetCfg(object cfg)
        {
            base.SetCfg(cfg);
            CfgMode mode = cfg as CfgMode;
            // A null or non-CfgMode object leaves every control as it was, though the base call
            // has already stored it.
            if (mode == null) return;

            CfgComboObjectItem.SetSelectedValue(comboBoxMode, mode.m_Mode);
            textBoxApn.Text = mode.m_Gprs_Apn;
            textBoxUser.Text = mode.m_Gprs_User;
            textBoxPassword.Text = mode.m_Gprs_Pass;
            textBoxServerIp.Text = mode.m_Server_Ip;
            // A null port keeps the current box value; Limit clamps first so assigning Value
            // cannot throw, e.g. port 70000 shows as 65535.
            if (mode.m_Server_Port != null)
                numericUpDownServerPort.Value = Limit(numericUpDownServerPort, mode.m_Server_Port.Value);
            textBoxLocalIp.Text = mode.m_Local_Ip;
            textBoxSimPin.Text = mode.m_Sim_Pin;
            textBoxAuthPassword.Text = mode.m_Auth_Pass;
            if (mode.m_RingCount != null)
                numericUpDownRingCount.Value = Limit(numericUpDownRingCount, mode.m_RingCount.Value);
            checkBoxEncryption.Checked = mode.m_enableEncryption;
            textBoxKey.Text = mode.KeyAscii;
            UpdateEnabled();
        }

        public override object GetCfg()
        {
            // A new object on each call, so CfgMode fields this tab does not show are not carried
            // over from the object given to SetCfg.
            CfgMode cfg = new CfgMode();
            CfgComboObjectItem mode = comboBoxMode.SelectedItem as CfgComboObjectItem;
            // With no item selected the mode is null.
            cfg.m_Mode = mode != null ? (string)mode.m_Value : null;
            cfg.m_Gprs_Apn = textBoxApn.Text;
            cfg.m_Gprs_User = textBoxUser.Text;
            cfg.m_Gprs_Pass = textBoxPassword.Text;
            cfg.m_Server_Ip = textBoxServerIp.Text;
            cfg.m_Server_Port = (int)numericUpDownServerPort.Value;
            cfg.m_Local_Ip = textBoxLocalIp.Text;
            cfg.m_Sim_Pin = textBoxSimPin.Text;
            cfg.m_Auth_Pass = textBoxAuthPassword.Text;
            cfg.m_RingCount = (int)numericUpDownRingCount.Value;
            if (m_IsEncryptionSupported)
            {
                cfg.m_enableEncryption = checkBoxEncryption.Checked;
                // An empty box gives an empty key, which is not written; the stored key stays.
                cfg.m_keyHexa = textBoxKey.Text.AsciiToHex() ?? "";
            }
            return cfg;
        }

        private static decimal Limit(NumericUpDown box, int value)
        {
            // Clamps into the box's range, e.g. a ring count of 300 becomes 255 and -3 becomes 0.
            return Math.Max(box.Minimum, Math.Min(box.Maximum, value));
        }

        private void UpdateEnabled()
        {
            CfgComboObjectItem mode = comboBoxMode.SelectedItem as CfgComboObjectItem;
            // Server address and port are editable only while the selected value equals the TCP
            // client value.
            bool client = mode != null && CfgMode.m_ParamModeTcpclient.Equals(mode.m_Value);
            textBoxServerIp.Enabled = client;
            numericUpDownServerPort.Enabled = client;
            checkBoxEncryption.Enabled = m_IsEncryptionSupported;
            // The key box needs support and a ticked box; unticking disables it but keeps its
            // text, which GetCfg still reads.
            textBoxKey.Enabled = m_IsEncryptionSupported && checkBoxEncryption.Checked;
        }

        private void comboBoxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
        }

        private void checkBoxEncryption_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            OnWrite(GetCfg(), false);
        }

        private void buttonSaveRestart_Click(object sender, EventArgs e)
        {
            OnWrite(GetCfg(), true);
        }
    }
}
