using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace SydaLin
{
    /// <summary>
    /// AT commands for IP access feature.
    /// </summary>
    public class CfgIPAccessCommands : CfgCommands
    {
        /// <summary>
        /// AT command for IP access.
        /// </summary>
        private const string atCommandIp = "at^scipauth";
        /// <summary>
        /// AT command to get (enable) state of the IP access.
        /// </summary>
        private const string atCommandCfg = "at^sccfg";

        /// <summary>
        /// One row of the allowed IP address list; Id is the device's index used by the remove
        /// command.
        /// </summary>
        public class IPAccessItem
        {
            public string Id { get; set; }
            public string Address { get; set; }

            public override string ToString()
            {
                return Id + "\t" + Address;
            }
        }

        /// <summary>
        /// Get IP control settings.
        /// </summary>
        /// <returns>Command to be send to device.</returns>
        public static string CmdGetConfig()
        {
            return atCommandCfg + "?";
        }

        /// <summary>
        /// Set IP control state.
        /// </summary>
        /// <returns>Command to be send to device.</returns>
        public static string CmdSetState(string state)
        {
            // The state is passed unquoted; SetState sends "1" or "0".
            return atCommandCfg + "=" + quote( "auth_ip" ) + "," + state;
        }

      
        /// <summary>
        /// Gets the AT command to get the list of addresses allowed by IP access.
        /// </summary>
        /// <returns>AT command.</returns>
        public static string CmdGetAddresses()
        {
            return atCommandIp + "?";
        }

        /// <summary>
        /// Gets the AT command to add the address to the IP access list.
        /// </summary>
        /// <param name="address">IP address to be added.</param>
        /// <returns>AT command.</returns>
        public static string CmdAddAddress(string address)
        {
            return atCommandIp + "=" + quote("add") + "," + quote(address);
        }

        /// <summary>
        /// Gets the AT command to remove the address from the IP access list.
        /// </summary>
        /// <param name="id">Id address to be removed.</param>
        /// <returns>AT command.</returns>
        public static string CmdRemove(string id)
        {
            // The id is sent unquoted, unlike the address in the add command.
            return atCommandIp + "=" + quote("remove") + "," + id;
        }

        /// <summary>
        /// Gets the AT command to clear the IP access list.
        /// </summary>
        /// <returns>AT command.</returns>
		public static string CmdClear() 
		{ 
			return atCommandIp + "=" + quote("clear"); 
		}

        /// <summary>
        /// Deduce if IP access is enabled from configuration.
        /// </summary>
        /// <param name="result">AT command result.</param>
        /// <returns>True if enabled, else false.</returns>
        public static bool IsEnabled(string result)
        {
            // Matches a row such as "AUTH_IP",1. Any value other than exactly 1, including 11,
            // counts as disabled.
            string pattern = "\"AUTH_IP\",(?<enabled>[01]+)";
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

            Match match = regex.Match(result);
            if (!match.Success)
            {
                // A reply without the AUTH_IP row shows an error dialog and is treated as
                // disabled, so this must run on the UI thread.
                MessageBox.Show("Failed to parse AT reply.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return match.Groups["enabled"].Value == "1";
        }

        /// <summary>
        /// Gets the list of IP-addresses from AT command reply.
        /// </summary>
        /// <param name="result">AT command result.</param>
        /// <returns>List of addresses.</returns>
        public static List<IPAccessItem> GetIpAddressList(string result)
        {
            List<IPAccessItem> list = new List<IPAccessItem>();
            string pattern = "\\^SCIPAUTH: (?<id>\\d+)> \"(?<address>[0-9\\.]+)\"";
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

            MatchCollection matches = regex.Matches(result);
            foreach (Match m in matches)
            {
                IPAccessItem item = new IPAccessItem()
                {
                    Id = m.Groups["id"].Value,
                    Address = m.Groups["address"].Value
                };
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Sets state (enable/disable) of the IP access feature.
        /// </summary>
        /// <param name="state">true to enable; else false to disable.</param>
        /// <returns>True if operation was successful; otherwise false.</returns>
        public static bool SetState(bool state)
        {
            // Only the first reply is checked for OK.
            string reply = CfgCommands.ExecuteAtCommand(CmdSetState(state ? "1" : "0"))[0];
            return CfgCommands.IsOk(reply);
        }

        /// <summary>
        /// Clears the IP access list.
        /// </summary>
        /// <returns>True if operation was successful; otherwise false.</returns>
        public static bool Clear()
        {
            string reply = CfgCommands.ExecuteAtCommand(CmdClear())[0];
            return CfgCommands.IsOk(reply);
        }

        /// <summary>
        /// Removes IP address from the IP access list.
        /// </summary>
        /// <param name="id">Id number of IP address.</param>
        /// <returns>True if operation was successful; otherwise false.</returns>
        public static bool Remove(string id)
        {
            string reply = CfgCommands.ExecuteAtCommand(CmdRemove(id))[0];
            return CfgCommands.IsOk(reply);
        }

        /// <summary>
        /// Adds IP address to the IP access list.
        /// </summary>
        /// <param name="address">IP address.</param>
        /// <returns>True if operation was successful; otherwise false.</returns>
        public static bool Add(string address)
        {
            string reply = CfgCommands.ExecuteAtCommand(CmdAddAddress(address))[0];
            return CfgCommands.IsOk(reply);
        }

        /// <summary>
        /// Remove IP address from the IP access list and retrieves the updated IP list.
        /// </summary>
        /// <param name="id">Id number of IP address.</param>
        /// <param name="replyList">AT command result.</param>
        /// <returns>True if removal was successful; otherwise false.</returns>
        public static bool RemoveAndGet(string id, out string replyList)
        {
            // Both commands go out in one call, so the list reply in reply[1] reflects the state
            // after the removal, even when the removal failed.
            string[] reply = CfgCommands.ExecuteAtCommand(CmdRemove(id), CmdGetAddresses());
            replyList = reply[1];
            return CfgCommands.IsOk(reply[0]);
        }

        /// <summary>
        /// Add IP address to the IP access list and retrieves the updated IP list.
        /// </summary>
        /// <param name="address">IP address.</param>
        /// <param name="replyList">AT command result.</param>
        /// <returns>True if addition was successful; otherwise false.</returns>
        public static bool AddAndGet(string address, out string replyList)
        {
            // The list is fetched after the add whether or not it succeeded, so replyList is
            // always filled.
            string[] reply = CfgCommands.ExecuteAtCommand(CmdAddAddress(address), CmdGetAddresses());
            replyList = reply[1];
            return CfgCommands.IsOk(reply[0]);
        }
    }
}
