/*
 * Builds AT command strings for the device and recognizes the final result codes in its replies.
 * The charger subclass composes each of its commands from one base string through CmdSet, and the
 * shared helpers classify a reply and show a localized error box.
 */
using System.Text.RegularExpressions;
using CommonUtils;
using System.Windows.Forms;

namespace SydaLin
{
    public class CfgCommands
    {
        public static ExecuteAtCommandDelegate ExecuteAtCommand { get; set; }

        /// <summary>
        /// Both patterns need the code framed by CR LF on each side, so "\r\nOK\r\n" inside a reply
        /// matches but a bare "OK" does not. IgnoreCase also accepts "ok".
        /// </summary>
        static Regex RegexOk = new Regex(@"\r\nOK\r\n", RegexOptions.IgnoreCase);
        static Regex RegexError = new Regex(@"\r\nERROR\r\n", RegexOptions.IgnoreCase);

        public static string CmdGetDeviceType()
        {
            return "ati";
        }

        protected static string quote(string str)
        {
            return "\"" + str + "\"";
        }

        public static bool IsOk(string result)
        {
            return CfgCommands.RegexOk.IsMatch(result);
        }

        public static bool IsError(string result)
        {
            return CfgCommands.RegexError.IsMatch(result);
        }

        public static void ShowErrorMessage()
        {
            string text = National.GetText("CFG_ERR_AT_EXECUTION_FAILED");
            string caption = National.GetText("CFG_ERR_ERROR_CAPTION");
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    public class CfgChargerCommands : CfgCommands
    {
        private const string atCommand = "at^scchg";

        public static string CmdGet()
        {
            return atCommand + "?";
        }

        public static string CmdSet(string param, int? value = null)
        {
            // The number is appended only when given: CmdSet("max_voltage", 12) yields
            // at^scchg="max_voltage",12, while CmdSet("stop") yields at^scchg="stop".
            return atCommand + "=" + quote(param) + (value.HasValue ? ("," + value.ToString()) : "");
        }

        public static string CmdStart()
        {
            return CmdSet("start");
        }

        public static string CmdStop()
        {
            return CmdSet("stop");
        }

        public static string CmdRestart()
        {
            return CmdSet("srestart");
        }

        public static string CmdSetVoltage(int voltage)
        {
            return CmdSet("max_voltage", voltage);
        }

        public static string CmdSetCurrent(int current)
        {
            return CmdSet("max_current", current);
        }
    }
}
