/*
 * Holds one device configuration as public fields, along with the AT-style command texts used to
 * read, write, save and restart it. The encryption key is kept only as hex in m_keyHexa, and
 * KeyAscii converts it to and from text.
 */
using System;

namespace SydaLin
{
    public class CfgMode
    {
        public string m_Mode;
        public const string m_ReadString = "at^sccfg?\r";
        public const string m_ReadRowString = "^SCCFG:";
        public const string m_WriteRowString = "at^sccfg";

        public string m_Gprs_Apn;
        public string m_Gprs_User;
        public string m_Gprs_Pass;

        public string m_Server_Ip;
        public string m_Local_Ip;
        public Int32? m_Server_Port;
        
        public string m_Auth_Pass;
        
        public string m_Sim_Pin;
        
        public Int32? m_RingCount;

        public bool m_enableEncryption;
        public string m_keyHexa;
        /// <summary>
        /// Returns null when decoding throws or the decoded text has any character outside
        /// printable ASCII; setting null clears m_keyHexa.
        /// </summary>
        public string KeyAscii
        {
            get
            {
                try
                {
                    var ascii = m_keyHexa.HexToAscii();
                    return Validators.ValidPrintableAsciiCharacters.IsMatch(ascii) ? ascii : null;
                }
                catch
                {
                    return null;
                }
            }
            set
            {
                m_keyHexa = value != null ? value.AsciiToHex() : null;
            }
        }

        public const string m_SaveString = "at^sccfg=\"save\"\r";
        public const string m_RestartString = "at^sccfg=\"restart\"\r";
        public const string m_SaveRestartString = "at^sccfg=\"srestart\"\r";

        public const string m_ReadRingCountString = "ats0?\r"; 
        /// <summary>
        /// {0} takes the ring count, so 3 gives ats0=3 followed by a carriage return.
        /// </summary>
        public const string m_WriteRingCountString = "ats0={0}\r"; 
        
        public const string m_ParamModeTcpclient = "TCPCLIENT"; 
        public const string m_ParamModeStandalone = "STANDALONE";
        public const int m_DefaultServerPort = 1560;
    }
}
