using System.Windows.Forms;

namespace Communication
{
    /// <summary>
    /// Log settings of a Comm (CommPref): Comm.SetCommSettingsControl sets m_Comm and loads them;
    /// a change is stored at once in CommPref.xml.
    /// </summary>
    public partial class CommSettings : UserControl
    {
        public Comm m_Comm;
        private bool m_Loading;

        public CommSettings()
        {
            InitializeComponent();
        }

        public void LoadSettings()
        {
            m_Loading = true;
            checkBoxCaptureLog.Checked = m_Comm.m_Preferences.m_CaptureLog;
            checkBoxSeparateLog.Checked = m_Comm.m_Preferences.m_LogFileMode == LogFileMode.Separate;
            m_Loading = false;
        }

        private void checkBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_Loading || m_Comm == null) return;
            m_Comm.m_Preferences.m_CaptureLog = checkBoxCaptureLog.Checked;
            m_Comm.m_Preferences.m_LogFileMode = checkBoxSeparateLog.Checked ? LogFileMode.Separate : LogFileMode.Append;
            m_Comm.SaveSettings();
        }
    }
}
