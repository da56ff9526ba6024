using System.Net;
using System.Windows.Forms;

namespace Communication
{
    /// <summary>
    /// TCP settings: Telnet.SetSettingsControl sets m_Telnet and loads host and port,
    /// SaveSettings writes them back to TelnetPref.xml.
    /// </summary>
    public partial class TelnetSettings : UserControl
    {
        public Telnet m_Telnet;

        public TelnetSettings()
        {
            InitializeComponent();
        }

        public void LoadSettings()
        {
            textBoxHost.Text = m_Telnet.m_TelnetPref.m_Host;
            textBoxPort.Text = m_Telnet.m_TelnetPref.m_Port.ToString();
        }

        /// <summary>
        /// Returns false and saves nothing unless the host is an IP address (Telnet connects to
        /// IPAddress.Parse(host)) and the port is 1 to 65535.
        /// </summary>
        public bool SaveSettings()
        {
            IPAddress address;
            int port;
            string host = textBoxHost.Text.Trim();
            if (!IPAddress.TryParse(host, out address) || !int.TryParse(textBoxPort.Text.Trim(), out port)
                || port < 1 || port > 65535)
            {
                return false;
            }
            m_Telnet.m_TelnetPref.m_Host = host;
            m_Telnet.m_TelnetPref.m_Port = port;
            m_Telnet.SaveSettings();
            return true;
        }
    }
}
