/*
 * Holds AT query strings and the row prefixes used to find their answers in replies, plus a lookup
 * of error-code text resources by language and table.
 */
using System.Windows.Forms;
using SydaLin.CfgControls;

namespace SydaLin
{
    public class CfgMain
    {
        /// <summary>
        /// Query strings already end in a carriage return so they can be sent unchanged. Row
        /// strings are the prefixes that pick out the matching reply line.
        /// </summary>
        public const string m_SignalLevelReadString = "AT^SIG?\r";
        public const string m_SignalLevelRowString = "^SIG:";
        public const string m_OperatorReadString = "at^scop?\r";
        public const string m_OperatorRowString = "^SCOP:";
        public const string m_SerialNumReadString = "ATI4\r";
        public const string m_FirmwareVerReadString = "ATI3\r";
        public const string m_GsmModuleSpecReadString = "at^scms?\r";
        public const string m_ICCIDReadString = "at^iccid?\r";
        public const string m_ICCIDRowString = "^ICCID:";

        /// <summary>
        /// Returns the embedded error-code text for the language and table. Only "Cz" and "En"
        /// match, and the comparison is case-sensitive, so "cz", any other language, or any other
        /// table gives null, which callers must handle.
        /// </summary>
        public static string GetErrorCodes(string lang, SellezoErrorTable.ErrorTableEnum errorTable)
        {
            if (lang == "Cz")
            {
                switch (errorTable)
                {
                    case SellezoErrorTable.ErrorTableEnum.ERROR_BUFFER: return Properties.Resources.scerrcodes_CZ;
                    case SellezoErrorTable.ErrorTableEnum.UDF: return Properties.Resources.udf_errcodes_CZ;
                }
            }
            else if (lang == "En")
            {
                switch (errorTable)
                {
                    case SellezoErrorTable.ErrorTableEnum.ERROR_BUFFER: return Properties.Resources.scerrcodes_ENG;
                    case SellezoErrorTable.ErrorTableEnum.UDF: return Properties.Resources.udf_errcodes_ENG;
                }
            }
            return null;
        }
    }
}
