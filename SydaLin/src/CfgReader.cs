/*
 * Reads settings and status from a connected device by sending AT queries through one stored
 * Device and turning the text replies into config objects or plain strings. Each public Read
 * method passes its query to LoadWholeCfg, which keeps only the text before the OK marker and
 * gives null for any other reply, then hands that text to a matching Parse helper. Values are
 * pulled out in three ways: Get for rows of comma-separated "\"KEY\",value" pairs, GetString for
 * the text after a row marker, and GetInnerString for the text left once the echoed query is cut
 * out. Missing or unparsable fields come back as null instead of throwing.
 */
using System;


namespace SydaLin
{
    public class CfgReader
    {
        /// <summary>
        /// Every query in this class goes through this device, which is set once in the
        /// constructor.
        /// </summary>
        private Device m_SellezoDevice;
        public CfgReader( Device device )
        {
            m_SellezoDevice = device;
        }
        /// <summary>
        /// Sends one AT command and returns the reply up to, but not including, the first
        /// Device.m_Ok marker. A null or empty reply, a reply without the marker, and a reply that
        /// starts with the marker all give null, so callers read null as "no usable data". The text
        /// that is returned still holds whatever came before the values, such as the echoed
        /// command, and the parsers below depend on that.
        /// </summary>
        private string LoadWholeCfg(string at)
        {
            string result = m_SellezoDevice.At( at );
            if ( !string.IsNullOrEmpty( result ) ) //get all cfg
            {
                int okIndex = result.IndexOf( Device.m_Ok );
                // Because the test is > 0 and not >= 0, a bare OK with nothing before it counts as
                // a failure.
                if ( okIndex > 0 )
                {
                    return result.Substring( 0, okIndex );
                }
                else
                {
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// Finds a key in a reply made of rows that each start with rowName. The reply is split on
        /// rowName and each piece on commas, and the first piece whose whitespace-trimmed first
        /// field exactly equals the quoted parName (case-sensitive) wins. Only the text up to the
        /// next comma is returned, so a value that contains a comma is cut short. Example: the
        /// piece "\"GPRS_APN\",\"internet\"\r\n" with parName GPRS_APN gives "\"internet\"", or
        /// "internet" when str is true. Returns null when no row matches.
        /// </summary>
        public string Get(string at, string rowName, string parName, bool str)
        {
            string[] rows = at.Split(new string[] { rowName }, StringSplitOptions.RemoveEmptyEntries);         
            if ( rows != null && rows.Length > 0 )
            {
                foreach ( string row in rows )
                {
                    string rowValue = row.TrimStart( new char[] { } );
                    rowValue = row.TrimEnd( new char[] {} );
                    // A piece with no comma, such as the echoed command before the first row, has
                    // fewer than two fields and is skipped.
                    string[] pars = rowValue.Split( new char[] { ',' } );
                    if ( rowValue != null && pars.Length > 1 )
                    {
                        pars[0] = Trim( pars[0] );
                        if ( pars[0] == "\"" + parName + "\"" )
                        {
                            string value = Trim( pars[1] );
                            // Only quotes at the two ends are removed, so any quote inside the
                            // value stays.
                            if ( str )
                            {
                                value = Trim( value, '"' );
                            }
                            return value;
                        }
                    } 
                }
            }
            return null;
        }
        /// <summary>
        /// Same as Get, but with the surrounding quotes stripped from the value.
        /// </summary>
        public string GetString(string at, string rowName, string parName)
        {
            return Get( at, rowName, parName, true );
        }
        /// <summary>
        /// A missing key gives null from Get, which also fails TryParse, so a missing value and a
        /// non-numeric value both become null.
        /// </summary>
        private int? GetNum(string at, string rowName, string parName)
        {
            string valueStr = Get( at, rowName, parName, false );
            int value = 0;
            if ( ! int.TryParse( valueStr, out value ) )
            {
                return null;
            }
            return value;
        }
        /// <summary>
        /// TrimStart and TrimEnd with an empty char array remove white space, so this has the same
        /// effect as string.Trim().
        /// </summary>
        private static string Trim( string str )
        {
            string newStr = str.TrimStart( new char[] { } );
            return newStr.TrimEnd( new char[] { } );
        }
        /// <summary>
        /// Strips every repeated c at either end, so "\"\"x\"" becomes "x".
        /// </summary>
        private static string Trim( string str, char c )
        {
            string newStr = str.TrimStart( new char[] { c } );
            return newStr.TrimEnd( new char[] { c } );
        }
      
        /// <summary>
        /// Returns the second non-empty piece after splitting on par, trimmed of white space and
        /// then of quotes. Example: "echo\r\nROW: 5\r\n" with par "ROW: " splits into "echo\r\n"
        /// and "5\r\n" and gives "5". Because empty pieces are dropped, a reply that begins with
        /// par has its value at index 0, and this method then returns the piece after a second
        /// marker, or null if there is none. The callers that check IndexOf(...) &gt; 0 avoid that
        /// case.
        /// </summary>
        private string GetString(string at, string par)
        {
            string[] strs = at.Split( new string[] { par }, StringSplitOptions.RemoveEmptyEntries );
            if ( strs != null && strs.Length > 1 )
            {
                string str = strs[1].Trim();
                return str.Trim(new char[]{'"'} );
            }
            return null;
        }
        /// <summary>
        /// Returns the first non-empty piece left after cutting out every occurrence of atName,
        /// trimmed of white space; this fits replies made of the echoed query followed by a bare
        /// value. Example: "CMD\r\nABC123\r\n" with atName "CMD" gives "ABC123". If atName appears
        /// later in the text, the piece before it is returned instead. Returns null when atName is
        /// absent or nothing else remains.
        /// </summary>
        private string GetInnerString(string at, string atName)
        {
            if (at.IndexOf( atName ) > -1 )
            {
                string[] strs = at.Split(new string[] {atName}, StringSplitOptions.RemoveEmptyEntries);
                if ( strs != null && strs.Length > 0 )
                {
                    return (strs[0]).Trim();
                }
            }
            return null;
        }

        /// <summary>
        /// Takes two round trips: the mode query, then the ring-count query. If the first fails the
        /// result is null; if the second fails, only m_RingCount is left null.
        /// </summary>
        public CfgMode ReadCfgMode()
        {
            string result = LoadWholeCfg( CfgMode.m_ReadString );
            if ( result == null ) return null;

            CfgMode res = ParseMode(result);
            if ( res != null ) res.m_RingCount = ParseRingCount( LoadWholeCfg( CfgMode.m_ReadRingCountString ) );
            return res;
        }

        /// <summary>
        /// Each key is looked up on its own in the same reply, so a missing key leaves only that
        /// field null.
        /// </summary>
        private CfgMode ParseMode(string at)
        {
            CfgMode mode = new CfgMode();
            if ( string.IsNullOrEmpty( at ) ) return null;

            mode.m_Mode  = GetString( at, CfgMode.m_ReadRowString, "MODE" );
            mode.m_Gprs_Apn = GetString( at, CfgMode.m_ReadRowString, "GPRS_APN" );
            mode.m_Gprs_User = GetString( at, CfgMode.m_ReadRowString, "GPRS_USER" );
            mode.m_Gprs_Pass = GetString( at, CfgMode.m_ReadRowString, "GPRS_PASS" );
            mode.m_Local_Ip = GetString( at, CfgMode.m_ReadRowString, "LOCAL_IP" );
            mode.m_Server_Ip = GetString( at, CfgMode.m_ReadRowString, "SERVER_IP" );
            mode.m_Server_Port = GetNum( at, CfgMode.m_ReadRowString, "SERVER_PORT" );
            mode.m_Auth_Pass  = GetString( at, CfgMode.m_ReadRowString, "AUTH_PASS" );
            mode.m_Sim_Pin = GetString( at, CfgMode.m_ReadRowString, "SIM_PIN" );
            // A missing or non-numeric ENCRYPT counts as off; any non-zero number turns it on.
            mode.m_enableEncryption = (GetNum(at, CfgMode.m_ReadRowString, "ENCRYPT") ?? 0) != 0;
            mode.m_keyHexa = GetString( at, CfgMode.m_ReadRowString, "ENCRYPT_KEY");

            return mode;
        }
        /// <summary>
        /// The ring count follows the echoed query in the reply, so the query string itself is used
        /// as the separator.
        /// </summary>
        private int? ParseRingCount(string at)
        {
            if ( string.IsNullOrEmpty( at ) ) return null;
            string ringCountStr = GetInnerString( at, CfgMode.m_ReadRingCountString );
            if (ringCountStr == null) return null;
            
            ringCountStr = ringCountStr.Trim();
            
            int ringCount = 0;
            if (int.TryParse(ringCountStr, out ringCount))
            {
                return ringCount;
            }
            return null;
        }
        /// <summary>
        /// Sends three queries in this order: port settings, command lock, startup mode. Only the
        /// first is required. If either later query fails, its field is left as ParseRs232 left it,
        /// since that method does not set it.
        /// </summary>
        public CfgRs232 ReadCfgRs232()
        {
            string result = LoadWholeCfg( CfgRs232.m_ReadString );
            if ( result == null ) return null;
            
            CfgRs232 res = ParseRs232( result );
            if ( res == null ) return res;

            result = LoadWholeCfg( CfgRs232.m_ReadLockString );
                
            if ( result != null )
            {
                res.m_LockCommands = ParseLockCommands( result );
            }

            result = LoadWholeCfg( CfgRs232.m_ReadStartupMode );

            if ( result != null )
            {
                res.m_StartupMode = ParseStartupMode( result );
            }

            return res;
        }
        private CfgRs232 ParseRs232(string at)
        {
            CfgRs232 rs232 = new CfgRs232();
            if ( string.IsNullOrEmpty( at ) ) return null;

            rs232.m_BaudRate = GetNum( at, CfgRs232.m_RowString, "BAUDRATE" );
            rs232.m_Data_Bits = GetNum( at, CfgRs232.m_RowString, "DATA_BITS" );
            rs232.m_Stop_Bits = GetNum( at, CfgRs232.m_RowString, "STOP_BITS" );
            rs232.m_Parity = GetNum( at, CfgRs232.m_RowString, "PARITY" );
            rs232.m_FlowControl = GetNum( at , CfgRs232.m_RowString, "FLOWCONTROL" );

            return rs232;
        }
        /// <summary>
        /// Parses the text after the lock row marker as an integer. Any non-numeric text, including
        /// a value followed by more comma-separated fields, gives null.
        /// </summary>
        private int? ParseLockCommands(string at)
        {
            if ( string.IsNullOrEmpty( at ) ) return null;
            string result = GetString(at, CfgRs232.m_RowLockString );
            int lockCommands = 0;
            if ( int.TryParse( result, out lockCommands ) )
            {
                return lockCommands;
            }
            return null;
        }
        private int? ParseStartupMode(string at)
        {
            if ( string.IsNullOrEmpty( at ) ) return null;
            string result = GetString( at, CfgRs232.m_RowStartupMode );
            int startupMode = 0;
            if ( int.TryParse( result, out startupMode ) )
            {
                return startupMode;
            }
            return null;
        }

        /// <summary>
        /// Works like the RS-232 read but sends only one query, with no lock or startup-mode step.
        /// </summary>
        public CfgRs485 ReadCfgRs485()
        {
            string result = LoadWholeCfg( CfgRs485.m_ReadString );
            if ( result == null ) return null;
            
            return ParseRs485( result );
        }
        private CfgRs485 ParseRs485(string at)
        {
            CfgRs485 rs485 = new CfgRs485();
            if ( string.IsNullOrEmpty( at ) ) return null;

            rs485.m_BaudRate = GetNum( at, CfgRs485.m_RowString, "BAUDRATE" );
            rs485.m_Data_Bits = GetNum( at, CfgRs485.m_RowString, "DATA_BITS" );
            rs485.m_Stop_Bits = GetNum( at, CfgRs485.m_RowString, "STOP_BITS" );
            rs485.m_Parity = GetNum( at, CfgRs485.m_RowString, "PARITY" );
            rs485.m_FlowControl = GetNum( at, CfgRs485.m_RowString, "FLOWCONTROL" );

            return rs485;
        }

        /// <summary>
        /// Returns null only when the query fails; otherwise the error text is kept as is,
        /// unparsed, in m_ErrorBuffer.
        /// </summary>
        public CfgError ReadErrors()
        {
            string result = LoadWholeCfg( CfgError.m_ReadString );
            if ( result == null ) return null;
            return ParseErrors( result );
        }
        private CfgError ParseErrors(string at)
        {
            CfgError error = new CfgError();
            if ( string.IsNullOrEmpty( at ) ) return null;

            // Skips the echoed command together with the line break that follows it.
            int errIndex = at.IndexOf(CfgError.m_ReadString);
            // When the echo is not found, the whole text before OK becomes the buffer unchanged.
            if ( errIndex > -1 ) error.m_ErrorBuffer = at.Substring(errIndex + CfgError.m_ReadString.Length).TrimStart('\r', '\n');
            else
            error.m_ErrorBuffer = at;
            return error;
        }
        
        public CfgNTRIP ReadCfgNTRIP()
        {
            string result = LoadWholeCfg( CfgNTRIP.m_ReadString );
            if ( result == null ) return null;
            return ParseNTRIP( result );
        }
        private CfgNTRIP ParseNTRIP(string at)
        {
            CfgNTRIP ntrip = new CfgNTRIP();
            if ( string.IsNullOrEmpty( at ) ) return null;

            // Only ENABLED equal to exactly 1 counts as on. A missing or non-numeric value, or any
            // other number, reads as off, unlike ENCRYPT in ParseMode.
            ntrip.m_Enabled    = GetNum( at, CfgNTRIP.m_ReadRowString, "ENABLED" ) == 1;
            ntrip.m_ServerIP   = GetString( at, CfgNTRIP.m_ReadRowString, "HOST" );
            ntrip.m_ServerPort = GetNum( at, CfgNTRIP.m_ReadRowString, "PORT" );
            ntrip.m_User       = GetString( at, CfgNTRIP.m_ReadRowString, "USER" );
            ntrip.m_Password   = GetString( at, CfgNTRIP.m_ReadRowString, "PWD" ) ;
            ntrip.m_Mountpoint = GetString( at, CfgNTRIP.m_ReadRowString, "MOUNTPOINT" );
            return ntrip; 
        }

        public string ReadDeviceType()
        {
            string result = LoadWholeCfg( Device.m_DeviceReadString );
            if ( result == null ) return null;
            return ParseDeviceType( result );
        }
        /// <summary>
        /// The device type is the bare text that follows the echoed query.
        /// </summary>
        private string ParseDeviceType(string at)
        {
            if ( ! string.IsNullOrEmpty( at ) )
            {
                return GetInnerString( at, Device.m_DeviceReadString );
            }
            return null;
        }
        /// <summary>
        /// Sends the full mode query again and keeps only LOCAL_IP, which skips the ring-count
        /// round trip that ReadCfgMode makes.
        /// </summary>
        public string ReadLocalIp()
        {
            string result = LoadWholeCfg( CfgMode.m_ReadString );
            if ( result == null ) return null;
            return ParseLocalIp( result );
        }
        private string ParseLocalIp(string at)
        {
            if ( string.IsNullOrEmpty( at ) ) return null;
            return GetString( at, CfgMode.m_ReadRowString, "LOCAL_IP" );
        }

        public string ReadSignalLevel()
        {
            string result = LoadWholeCfg( CfgMain.m_SignalLevelReadString );
            if ( result == null ) return null;
            return ParseSignalLevel( result );
        }
        private string ParseSignalLevel(string at)
        {
            if ( string.IsNullOrEmpty( at ) ) return null;
            // The > 0 check requires text before the marker, which GetString needs to find the
            // value at index 1; a reply that starts with the marker gives null.
            if ( at.IndexOf(CfgMain.m_SignalLevelRowString) > 0 )
            {
                return GetString( at, CfgMain.m_SignalLevelRowString );
            }
            else
            {
                return null;
            }
        }

        public string ReadOperator()
        {
            string result = LoadWholeCfg( CfgMain.m_OperatorReadString );
            if ( result == null ) return null;
            return ParseOperator( result );
        }
        private string ParseOperator(string at)
        {
            if ( string.IsNullOrEmpty( at ) ) return null;
            // Uses the same marker-position rule as ParseSignalLevel.
            if ( at.IndexOf(CfgMain.m_OperatorRowString) > 0 )
            {
                return GetString( at, CfgMain.m_OperatorRowString );
            }
            else
            {
                return null;
            }
        }

        public string ReadFirmware()
        {
            string result = LoadWholeCfg( CfgMain.m_FirmwareVerReadString );
            if ( result == null ) return null;
            return ParseFirmwareVer( result );
        }
        /// <summary>
        /// The firmware, serial number and module spec replies all put a bare value after the
        /// echoed query, so each one uses GetInnerString with its own query string.
        /// </summary>
        private string ParseFirmwareVer(string at)
        {
            if ( !string.IsNullOrEmpty( at ) )
            {
                return GetInnerString( at, CfgMain.m_FirmwareVerReadString );
            }
            return null;
        }

        public string ReadSerialNum()
        {
            string result = LoadWholeCfg( CfgMain.m_SerialNumReadString );
            if ( result == null ) return null;
            return ParseSerialNum( result );
        }

        private string ParseSerialNum(string at)
        {
            if ( !string.IsNullOrEmpty( at ) )
            {
                return GetInnerString( at, CfgMain.m_SerialNumReadString );
            }
            return null;
        }

        public string ReadGsmModuleSpec()
        {
            string result = LoadWholeCfg( CfgMain.m_GsmModuleSpecReadString );
            if ( result == null ) return null;
            return ParseGsmModuleSpec( result );
        }

        private string ParseGsmModuleSpec(string at)
        {
            if ( !string.IsNullOrEmpty( at ) )
            {
                return GetInnerString( at, CfgMain.m_GsmModuleSpecReadString );
            }
            return null;
        }

        public string ReadICCID()
        {
            string result = LoadWholeCfg( CfgMain.m_ICCIDReadString );
            if ( result == null ) return null;
            return ParseICCID( result );
        }

        private string ParseICCID(string at)
        {
            if ( !string.IsNullOrEmpty( at ) )
            {
                // Unlike ParseSignalLevel and ParseOperator, no marker position check is made
                // here; the result comes straight from GetString.
                return GetString( at, CfgMain.m_ICCIDRowString );
            }
            return null;
        }
    }
}
