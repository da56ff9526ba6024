using System;


namespace SydaLin
{
    /// <summary>
    /// Reads modem settings by sending AT query commands through the device and parsing the text
    /// replies into configuration objects.
    /// </summary>
    public class CfgReader
    {
        private Device m_SellezoDevice;
        public CfgReader( Device device )
        {
            m_SellezoDevice = device;
        }
        /// <summary>
        /// Returns the reply text before the final OK line, or null when the reply is empty or has
        /// no OK after its first character; an error reply therefore yields null.
        /// </summary>
        private string LoadWholeCfg(string at)
        {
            string result = m_SellezoDevice.At( at );
            if ( !string.IsNullOrEmpty( result ) ) //get all cfg
            {
                // The echoed command and the data rows come before this terminator, so cutting
                // here keeps only the payload.
                int okIndex = result.IndexOf( "\r\nOK\r\n" );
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
        /// Splits the reply on the row prefix and returns the second comma field of the first row
        /// whose first field is the quoted parameter name, e.g. row ^SCCFG: "MODE",2 gives "2".
        /// Returns null when no row matches.
        /// </summary>
        public string Get(string at, string rowName, string parName, bool str)
        {
            // The chunk before the first prefix (the echoed command) is also scanned, but it never
            // matches a quoted name followed by a comma.
            string[] rows = at.Split(new string[] { rowName }, StringSplitOptions.RemoveEmptyEntries);         
            if ( rows != null && rows.Length > 0 )
            {
                foreach ( string row in rows )
                {
                    string rowValue = row.TrimStart( new char[] { } );
                    rowValue = row.TrimEnd( new char[] {} );
                    // Only the first comma is significant for the value; a value containing commas
                    // is cut at the first one.
                    string[] pars = rowValue.Split( new char[] { ',' } );
                    if ( rowValue != null && pars.Length > 1 )
                    {
                        pars[0] = Trim( pars[0] );
                        // Names are compared with their quotes and case-sensitively, so parName
                        // must match the device's spelling exactly.
                        if ( pars[0] == "\"" + parName + "\"" )
                        {
                            string value = Trim( pars[1] );
                            if ( str )
                            {
                                // For string values the surrounding quotes are stripped; numeric
                                // values keep them, so a quoted number fails to parse in GetNum.
                                value = Trim( value, '"' );
                            }
                            return value;
                        }
                    } 
                }
            }
            return null;
        }
        public string GetString(string at, string rowName, string parName)
        {
            return Get( at, rowName, parName, true );
        }
        /// <summary>
        /// Null when the parameter is missing or its value is not a plain integer.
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
        /// An empty trim set trims whitespace, so this behaves like String.Trim.
        /// </summary>
        private static string Trim( string str )
        {
            string newStr = str.TrimStart( new char[] { } );
            return newStr.TrimEnd( new char[] { } );
        }
        private static string Trim( string str, char c )
        {
            string newStr = str.TrimStart( new char[] { c } );
            return newStr.TrimEnd( new char[] { c } );
        }
      
        /// <summary>
        /// Returns the text after the first occurrence of par, with whitespace and quotes trimmed,
        /// or null when par does not occur.
        /// </summary>
        private string GetString(string at, string par)
        {
            // RemoveEmptyEntries drops an empty leading chunk, so if the reply starts with par the
            // second part is taken from after a later occurrence.
            string[] strs = at.Split( new string[] { par }, StringSplitOptions.RemoveEmptyEntries );
            if ( strs != null && strs.Length > 1 )
            {
                string str = strs[1].Trim();
                return str.Trim(new char[]{'"'} );
            }
            return null;
        }
        /// <summary>
        /// Returns the trimmed text before the first occurrence of atName, unless atName starts the
        /// reply, in which case the text after it is returned.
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

        public CfgMode ReadCfgMode()
        {
            string result = LoadWholeCfg( "at^sccfg?\r" );
            if ( result == null ) return null;

            CfgMode res = ParseMode(result);
            if ( res != null ) res.m_RingCount = ParseRingCount( LoadWholeCfg( CfgMode.m_ReadRingCountString ) );
            return res;
        }

        private CfgMode ParseMode(string at)
        {
            CfgMode mode = new CfgMode();
            if ( string.IsNullOrEmpty( at ) ) return null;

            mode.m_Mode  = GetString( at, "^SCCFG:", "MODE" );
            mode.m_Gprs_Apn = GetString( at, "^SCCFG:", "GPRS_APN" );
            mode.m_Gprs_User = GetString( at, "^SCCFG:", "GPRS_USER" );
            mode.m_Gprs_Pass = GetString( at, "^SCCFG:", "GPRS_PASS" );
            mode.m_Local_Ip = GetString( at, "^SCCFG:", "LOCAL_IP" );
            mode.m_Server_Ip = GetString( at, "^SCCFG:", "SERVER_IP" );
            mode.m_Server_Port = GetNum( at, "^SCCFG:", "SERVER_PORT" );
            mode.m_Auth_Pass  = GetString( at, "^SCCFG:", "AUTH_PASS" );
            mode.m_Sim_Pin = GetString( at, "^SCCFG:", "SIM_PIN" );
            // A missing or unparsable value counts as disabled; any nonzero number counts as
            // enabled.
            mode.m_enableEncryption = (GetNum(at, "^SCCFG:", "ENCRYPT") ?? 0) != 0;
            mode.m_keyHexa = GetString( at, "^SCCFG:", "ENCRYPT_KEY");

            return mode;
        }
        /// <summary>
        /// Reads the number that follows the echoed ats0? command in the reply.
        /// </summary>
        private int? ParseRingCount(string at)
        {
            if ( string.IsNullOrEmpty( at ) ) return null;
            string ringCountStr = GetInnerString( at, "ats0?\r" );
            if (ringCountStr == null) return null;
            
            ringCountStr = ringCountStr.Trim();
            
            int ringCount = 0;
            if (int.TryParse(ringCountStr, out ringCount))
            {
                return ringCount;
            }
            return null;
        }
        public CfgRs232 ReadCfgRs232()
        {
            string result = LoadWholeCfg( "at^scport1?\r" );
            if ( result == null ) return null;
            
            CfgRs232 res = ParseRs232( result );
            // A failed port reply stops here; the lock and startup queries are made only when the
            // port settings were read.
            if ( res == null ) return res;

            // Lock and startup settings are optional: if either query fails, that field stays
            // unset and the port settings are still returned.
            result = LoadWholeCfg( "at^sc232lock?\r" );
                
            if ( result != null )
            {
                res.m_LockCommands = ParseLockCommands( result );
            }

            result = LoadWholeCfg( "at^sc232at?\r" );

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

            rs232.m_BaudRate = GetNum( at, "^SCPORT1:", "BAUDRATE" );
            rs232.m_Data_Bits = GetNum( at, "^SCPORT1:", "DATA_BITS" );
            rs232.m_Stop_Bits = GetNum( at, "^SCPORT1:", "STOP_BITS" );
            rs232.m_Parity = GetNum( at, "^SCPORT1:", "PARITY" );
            rs232.m_FlowControl = GetNum( at , "^SCPORT1:", "FLOWCONTROL" );

            return rs232;
        }
        private int? ParseLockCommands(string at)
        {
            if ( string.IsNullOrEmpty( at ) ) return null;
            string result = GetString(at, "SC232LOCK:" );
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
            string result = GetString( at, "SC232AT:" );
            int lockCommands = 0;
            if ( int.TryParse( result, out lockCommands ) )
            {
                return lockCommands;
            }
            return null;
        }

        public CfgRs485 ReadCfgRs485()
        {
            string result = LoadWholeCfg( "at^scport2?\r" );
            if ( result == null ) return null;
            
            CfgRs485 res = ParseRs485( result );
            return res;
        }
        private CfgRs485 ParseRs485(string at)
        {
            CfgRs485 rs485 = new CfgRs485();
            if ( string.IsNullOrEmpty( at ) ) return null;

            rs485.m_BaudRate = GetNum( at, "^SCPORT2:", "BAUDRATE" );
            rs485.m_Data_Bits = GetNum( at, "^SCPORT2:", "DATA_BITS" );
            rs485.m_Stop_Bits = GetNum( at, "^SCPORT2:", "STOP_BITS" );
            rs485.m_Parity = GetNum( at, "^SCPORT2:", "PARITY" );
            rs485.m_FlowControl = GetNum( at, "^SCPORT2:", "FLOWCONTROL" );

            return rs485;
        }

        public CfgError ReadErrors()
        {
            string result = LoadWholeCfg( "at^scerr?\r" );
            if ( result == null ) return null;
            CfgError res = ParseErrors( result );

            return res;
        }
        private CfgError ParseErrors(string at)
        {
            CfgError error = new CfgError();
            if ( string.IsNullOrEmpty( at ) ) return null;

            // Skips the echoed command together with the line break that follows it.
            int errIndex = at.IndexOf(CfgError.m_ReadString);
            if ( errIndex > -1 ) error.m_ErrorBuffer = at.Substring(errIndex + CfgError.m_ReadString.Length).TrimStart('\r', '\n');
            else
            error.m_ErrorBuffer = at;
            return error;
        }
        
        public CfgNTRIP ReadCfgNTRIP()
        {
            string result = LoadWholeCfg( "at^scntrip?\r" );
            if ( result == null ) return null;
            CfgNTRIP res = ParseNTRIP( result );

            return res;
        }
        private CfgNTRIP ParseNTRIP(string at)
        {
            CfgNTRIP ntrip = new CfgNTRIP();
            if ( string.IsNullOrEmpty( at ) ) return null;

            // Only an exact value of 1 enables the stream; a missing or unparsable value counts as
            // disabled.
            ntrip.m_Enabled    = GetNum( at, "^SCNTRIP:", "ENABLED" ) == 1;
            ntrip.m_ServerIP   = GetString( at, "^SCNTRIP:", "HOST" );
            ntrip.m_ServerPort = GetNum( at, "^SCNTRIP:", "PORT" );
            ntrip.m_User       = GetString( at, "^SCNTRIP:", "USER" );
            ntrip.m_Password   = GetString( at, "^SCNTRIP:", "PWD" ) ;
            ntrip.m_Mountpoint = GetString( at, "^SCNTRIP:", "MOUNTPOINT" );
            return ntrip; 
        }

        public string ReadDeviceType()
        {
            string result = LoadWholeCfg( "ATI\r" );
            if ( result == null ) return null;
            string res = ParseDeviceType( result );
            return res;
        }
        private string ParseDeviceType(string at)
        {
            if ( ! string.IsNullOrEmpty( at ) )
            {
                return GetInnerString( at, "ATI\r" );
            }
            return null;
        }
        public string ReadLocalIp()
        {
            string result = LoadWholeCfg( "at^sccfg?\r" );
            if ( result == null ) return null;
            string res = ParseLocalIp( result );

            return res;
        }
        private string ParseLocalIp(string at)
        {
            if ( string.IsNullOrEmpty( at ) ) return null;
            return GetString( at, "^SCCFG:", "LOCAL_IP" );
        }

        public string ReadSignalLevel()
        {
            string result = LoadWholeCfg( "AT^SIG?\r" );
            if ( result == null ) return null;
            string res = ParseSignalLevel( result );

            return res;
        }
        private string ParseSignalLevel(string at)
        {
            if ( string.IsNullOrEmpty( at ) ) return null;
            // A prefix at index 0 also gives null, because the reply is expected to start with the
            // echoed command.
            if ( at.IndexOf("^SIG:") > 0 )
            {
                return GetString( at, "^SIG:" );
            }
            else
            {
                return null;
            }
        }

        public string ReadOperator()
        {
            string result = LoadWholeCfg( "at^scop?\r" );
            if ( result == null ) return null;
            string res = ParseOperator( result );
            return res;
        }
        private string ParseOperator(string at)
        {
            if ( string.IsNullOrEmpty( at ) ) return null;
            if ( at.IndexOf("^SCOP:") > 0 )
            {
                return GetString( at, "^SCOP:" );
            }
            else
            {
                return null;
            }
        }

        public string ReadFirwmare()
        {
            string result = LoadWholeCfg( "ATI3\r" );
            if ( result == null ) return null;
            string res = ParseFirmwareVer( result );
            return res;
        }
        private string ParseFirmwareVer(string at)
        {
            if ( !string.IsNullOrEmpty( at ) )
            {
                return GetInnerString( at, "ATI3\r" );
            }
            return null;
        }

        public string ReadSerialNum()
        {
            string result = LoadWholeCfg( "ATI4\r" );
            if ( result == null ) return null;
            string res = ParseSerialNum( result );
            return res;
        }

        private string ParseSerialNum(string at)
        {
            if ( !string.IsNullOrEmpty( at ) )
            {
                return GetInnerString( at, "ATI4\r" );
            }
            return null;
        }

        public string ReadGsmModuleSpec()
        {
            string result = LoadWholeCfg( "at^scms?\r" );
            if ( result == null ) return null;
            string res = ParseGsmModuleSpec( result );
            return res;
        }

        private string ParseGsmModuleSpec(string at)
        {
            if ( !string.IsNullOrEmpty( at ) )
            {
                return GetInnerString( at, "at^scms?\r" );
            }
            return null;
        }

        public string ReadICCID()
        {
            string result = LoadWholeCfg( "at^iccid?\r" );
            if ( result == null ) return null;
            string res = ParseICCID( result );
            return res;
        }

        private string ParseICCID(string at)
        {
            if ( !string.IsNullOrEmpty( at ) )
            {
                return GetString( at, "^ICCID:" );
            }
            return null;
        }
    }
}
