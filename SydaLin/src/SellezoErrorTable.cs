using System;
using System.Collections.Generic;
using CommonUtils;

namespace SydaLin
{
    /// <summary>
    /// Code-to-text table of the terminal's error codes in the current language. The table text
    /// has one "code;text" pair a line.
    /// </summary>
    public class SellezoErrorTable
    {
        public enum ErrorTableEnum
        {
            ERROR_BUFFER,
            UDF
        }

        private Dictionary<int, string> m_Texts = new Dictionary<int, string>();

        public SellezoErrorTable(ErrorTableEnum table)
        {
            string lang = National.TwoLetterISOLanguageName ?? "En";
            string codes = CfgMain.GetErrorCodes(lang, table) ?? CfgMain.GetErrorCodes("En", table);
            if (codes == null) return;

            foreach (string line in codes.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int sep = line.IndexOf(';');
                int code;
                if (sep > 0 && int.TryParse(line.Substring(0, sep).Trim(), out code))
                {
                    m_Texts[code] = line.Substring(sep + 1).Trim();
                }
            }
        }

        /// <summary>
        /// Returns null for a code the table does not know.
        /// </summary>
        public string GetErrorText(int code)
        {
            string text;
            return m_Texts.TryGetValue(code, out text) ? text : null;
        }
    }
}
