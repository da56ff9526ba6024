using System;
using System.Windows.Forms;
using CommonUtils;

namespace SydaLin
{
    /// <summary>
    /// Errors tab: the terminal's error buffer, one row a line, with the meaning of each code.
    /// Refresh raises Write(cfg, false) (read again), Clear raises Write(cfg, true) (clear, then read).
    /// </summary>
    public partial class CfgErrorControl : CfgControl, INational
    {
        public CfgErrorControl()
        {
            InitializeComponent();
        }

        public override void SetCfg(object cfg)
        {
            base.SetCfg(cfg);
            ShowErrors();
        }

        /// <summary>Called on a language switch: the meanings are shown again in the new language.</summary>
        public void ChangeLanguage()
        {
            ShowErrors();
        }

        private void ShowErrors()
        {
            listViewErrors.Items.Clear();
            CfgError error = GetCfg() as CfgError;
            if (error == null || error.m_ErrorBuffer == null) return;

            SellezoErrorTable table = new SellezoErrorTable(SellezoErrorTable.ErrorTableEnum.ERROR_BUFFER);
            foreach (string line in error.m_ErrorBuffer.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string row = line.Trim();
                if (row.Length == 0) continue;
                listViewErrors.Items.Add(new ListViewItem(new[] { row, GetMeaning(table, row) }));
            }
        }

        /// <summary>
        /// Meaning of a "^SCERR: code" line; empty for a line without a code.
        /// </summary>
        private static string GetMeaning(SellezoErrorTable table, string row)
        {
            string prefix = CfgError.m_ReadRowString.Trim();
            int index = row.IndexOf(prefix, StringComparison.OrdinalIgnoreCase);
            if (index < 0) return "";

            string rest = row.Substring(index + prefix.Length).TrimStart();
            int digits = 0;
            while (digits < rest.Length && char.IsDigit(rest[digits])) digits++;
            int code;
            if (!int.TryParse(rest.Substring(0, digits), out code)) return "";

            return table.GetErrorText(code) ?? Common.GetLocalizedString("CFG_ERR_UNKNOWN_CODE");
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            OnWrite(GetCfg(), false);
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            OnWrite(GetCfg(), true);
        }
    }
}
