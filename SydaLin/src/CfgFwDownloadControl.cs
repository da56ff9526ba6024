using System;
using System.Windows.Forms;
using CommonUtils;

namespace SydaLin
{
    /// <summary>
    /// Upload tab: firmware file path, Browse / Upload / Stop buttons, progress and log.
    /// The upload itself is run by the owner through ControlButtonClick and CfgWriter.WriteFirmware.
    /// </summary>
    public partial class CfgFwDownloadControl : CfgControl
    {
        public enum ButtonType { BROWSE, UPDATE, CANCEL }

        public delegate void ButtonClickDel(object cfg, ButtonType buttonType);

        public event ButtonClickDel ControlButtonClick;

        /// <summary>Set by Stop; the upload loop reads it and resets it.</summary>
        public bool CancelUpgrade { get; set; }

        public CfgFwDownloadControl()
        {
            InitializeComponent();
        }

        public override void SetCfg(object cfg)
        {
            base.SetCfg(cfg);
            CfgFwDownload data = cfg as CfgFwDownload;
            textBox1.Text = (data != null && data.m_FirmwarePath != null) ? data.m_FirmwarePath : "";
        }

        /// <summary>Returns the shown configuration with the path as edited in textBox1.</summary>
        public override object GetCfg()
        {
            CfgFwDownload data = base.GetCfg() as CfgFwDownload;
            if (data == null)
            {
                data = new CfgFwDownload();
                base.SetCfg(data);
            }
            data.m_FirmwarePath = textBox1.Text;
            return data;
        }

        /// <summary>Appends text to the log; callers add the line ends themselves.</summary>
        public void SetLogText(string text)
        {
            textBoxLog.AppendText(text);
            // Mono does not follow the caret of an unfocused box on its own.
            textBoxLog.SelectionStart = textBoxLog.TextLength;
            textBoxLog.ScrollToCaret();
        }

        public void ClearLog()
        {
            textBoxLog.Clear();
        }

        /// <summary>Progress on a 0-1000 scale.</summary>
        public void SetProgressBarValue(int value)
        {
            progressBar1.Value = value;
        }

        public void National_OnLanguageChanged(string lang_id)
        {
            National.SetText(this);
        }

        private void OnControlButtonClick(ButtonType buttonType)
        {
            ButtonClickDel handler = ControlButtonClick;
            if (handler != null)
                handler(GetCfg(), buttonType);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            OnControlButtonClick(ButtonType.BROWSE);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // A Stop pressed while no upload ran must not cancel this one.
            CancelUpgrade = false;
            OnControlButtonClick(ButtonType.UPDATE);
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            CancelUpgrade = true;
            OnControlButtonClick(ButtonType.CANCEL);
        }
    }
}
