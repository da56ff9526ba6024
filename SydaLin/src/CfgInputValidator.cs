using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using CommonUtils;

namespace SydaLin
{
	public class CfgInputValidator
    {
		private static Regex RegexIpAddress = new Regex("^(?:(?:25[0-5]|2[0-4][0-9]|1?[0-9]?[0-9])\\.){3}(?:25[0-5]|2[0-4][0-9]|1?[0-9]?[0-9])$", RegexOptions.IgnoreCase);

		/// <summary>
		/// Checks if the given string (IPv4 only) is a valid IP address
		/// </summary>
		/// <param name="str">String to be tested for validity</param>
		/// <returns>True if the string represents valid IP address</returns>
		public static bool IsIpAddress(string str)
		{
            // A null argument throws ArgumentNullException from Regex.IsMatch.
            return RegexIpAddress.IsMatch(str);
        }
    }
}
