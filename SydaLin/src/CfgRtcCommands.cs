using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SydaLin
{
	/// <summary>
	/// For setting the terminal internal clock
	/// </summary>
	public class CfgRTCCommands : CfgCommands
    {
		#region Constants

		private const string atCommand = "at^scclk";

		#endregion Constants

		#region Static properties

		/// <summary>
		/// Date and time format info object, based on the en-US culture, 
		/// but uses '/' as date separator and ':' as time separator. 
		/// </summary>
		public static DateTimeFormatInfo DateTimeFormatInfo
		{
			get
			{
				// create info based on the en-US culture
				// (we cannot use CultureInfo.InvariantCulture, 
				// because we want to modify it)
				CultureInfo ci = new CultureInfo("en-US");
				// Changing the separators on this fresh instance leaves other en-US cultures
				// untouched; a new object is built on every get.
				DateTimeFormatInfo info = ci.DateTimeFormat;
				info.DateSeparator = "/";
				info.TimeSeparator = ":";
				return info;
			}
		}

		/// <summary>
		/// Simple AT date-time format string, such as '@yy/MM/dd,HH:mm:ss@'
		/// </summary>
		public static string DateTimeFormat
		{
			// Two-digit year and 24-hour clock, e.g. 4 Aug 2020 11:50:04 formats as
			// "20/08/04,11:50:04".
			get { return "yy/MM/dd,HH:mm:ss"; }
		}

		#endregion Statis properties

		#region Static functions

		/// <summary>
		/// Returns command that retrieves date-time from device clock
		/// </summary>
		/// <returns></returns>
		public static string CmdGetTime()
		{
			return atCommand + "?";
		}

		/// <summary>
		/// Returns command that sets device clock to specified date and time
		/// </summary>
		/// <param name="dateTime">Date and time to be set</param>
		/// <param name="zoneOffset">Time zone</param>
		/// <returns></returns>
		public static string CmdSetTime(DateTime dateTime, TimeSpan zoneOffset)
		{
			// SC specific date and time format
            var info = DateTimeFormatInfo;
            // format the timezone offset to something like "+03:00:00"
            string offsetStr = zoneOffset.ToString("c");
            // add a '+' in front
            if (zoneOffset.TotalMinutes >= 0) offsetStr = "+" + offsetStr;
            // take the sign, hours and minutes of the offset, so something like
            // "+0300" is appended at the end of the string:
            string regexps = "(?<hour>[\\-\\+][0-9]{2}):(?<minute>[0-9]{2}):[0-9]{2}";
            // Offset "+03:00:00" gives hour "+03" and minute "00"; a negative offset formats as
            // "-03:00:00" and already carries its sign.
            var regex = new Regex(regexps);
            var match = regex.Match(offsetStr);
            // format into a string (such as "20/08/04,11:50:04")
            string time = dateTime.ToString(DateTimeFormat, info);
            // Appends the offset without a colon, e.g. "20/08/04,11:50:04+0300". If the pattern
            // fails to match, both groups are empty and no offset is appended.
            time = time + match.Groups["hour"].Value + match.Groups["minute"].Value;
			// form the at^scclk command
            return atCommand + "=" + quote(time);
        }
        #endregion Static functions
    }
}
