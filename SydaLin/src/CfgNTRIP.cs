/*
 * Holds NTRIP client settings together with the fixed AT command strings used to query, write,
 * save and restart them. The query, save and restart strings already end in a carriage return.
 */
using System.Windows.Forms;
using System.IO.Ports;

namespace SydaLin
{
    public class CfgNTRIP
    {
        public const string m_ReadString = "at^scntrip?\r";
	    public const string m_ReadRowString = "^SCNTRIP:";
	    /// <summary>
	    /// Unlike the other commands, this one has no carriage return, so arguments and a
	    /// terminator must be appended before sending.
	    /// </summary>
	    public const string m_WriteRowString = "at^scntrip";
	    public const string m_SaveString = "at^scntrip=\"save\"\r";
	    public const string m_RestartString = "at^scntrip=\"restart\"\r";
        public const string m_SaveRestartString = "at^scntrip=\"srestart\"\r";
        public const int m_DefaultServerPort = 1000;
	
        public bool m_Enabled;
        public string m_ServerIP;
        /// <summary>
        /// Nullable, so the port can stay unset, unlike the constant default above.
        /// </summary>
        public int? m_ServerPort;
        public string m_User;
        public string m_Password;
        public string m_Mountpoint;
        public string m_MountPointList;
    }
}
