/*
 * Shows the connection type and the serial and TCP settings controls, which the constructor hands
 * to the Serial and Telnet objects through SetSettingsControl. CommType starts as the preference's
 * type and changes only when OK succeeds, so a cancelled dialog leaves it unchanged.
 */
using System;
using System.Windows.Forms;
using CommonUtils;
using Communication;

namespace SydaLinProgram
{
    /// <summary>
    /// Settings > Communication: the connection type, the serial port settings and the TCP host
    /// and port. OK saves both transports' settings and returns the chosen type in CommType.
    /// </summary>
    public partial class CommSettings : Form
    {
        private Serial m_Serial;
        private Telnet m_Telnet;

        public CommType CommType { get; private set; }

        public CommSettings(Serial serial, Telnet telnet, SellezoConfigPref preferences)
        {
            InitializeComponent();
            m_Serial = serial;
            m_Telnet = telnet;
            CommType = preferences.m_CommType;
            radioButtonSerial.Checked = CommType == CommType.Serial;
            radioButtonTelnet.Checked = CommType == CommType.Telnet;
            m_Serial.SetSettingsControl(serialSettingsCtrl);
            m_Telnet.SetSettingsControl(telnetSettings);
        }

        private void CommSettings_Load(object sender, EventArgs e)
        {
            National.SetText(this);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The TCP settings are checked first; on false the warning is shown and the dialog
            // stays open, with the serial settings not yet saved and CommType unchanged.
            if (!telnetSettings.SaveSettings())
            {
                MessageBox.Show(National.GetText("COMM_CFG_TELNET_WRONG_SETTINGS"), National.GetText("APP_NAME"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            serialSettingsCtrl.SaveSettings();
            // If neither radio button is checked, this counts as Telnet.
            CommType = radioButtonSerial.Checked ? CommType.Serial : CommType.Telnet;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
