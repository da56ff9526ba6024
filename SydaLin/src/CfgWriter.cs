using System;
using System.Windows.Forms;
using SydaLin.CfgControls;
using System.IO.Ports;
using CommonUtils;
using System.Collections.Generic;

namespace SydaLin
{
	public class CfgWriter
    {
        private Device m_SellezoDevice;


        /// <summary>
        /// Upgrade respond codes
        /// </summary>
        enum upgAtRespCode
        {
            // AT^SCUPGAT is accepted
            UPG_AT_RESP_OK,
            // Data request response
            UPG_AT_RESP_DATA_REQUEST,
            // CRC in received firmware image is checked and compared against CRC in the AT^SCUPGAT command. 
            // OK is returned if CRC is OK and device start to flash image, error code is returned, otherwise.
            UPG_AT_RESP_CRC_CHECKED,
            // Firmware upload error response
            UPG_AT_RESP_ERROR
        }

        /// <summary>
        /// Firmware upgrade error codes
        /// </summary>
        enum upgErrorCode
        {
            // No error
            UPG_RESP_OK,
            // Upgrade/Downgrade finished succesfully
            UPG_RESP_FINISHED,
            // Http download error
            UPG_RESP_HTTP_ERROR,
            // Given target is wrong
            UPG_RESP_TARGET_ERROR,
            // Invalid port number
            UPG_RESP_PORT_ERROR,
            // Invalid file path
            UPG_RESP_PATH_ERROR,
            // Target host header found, but not expected
            UPG_RESP_TARGET_HEADER_ERROR,
            // Invalid hw version in firmware image
            UPG_RESP_HW_VERSION_ERROR,
            // Upgrade timeout
            UPG_RESP_TIMEOUT_ERROR,
            // Invalid firmware mark in received firmware data
            UPG_RESP_FW_MARK_ERROR,
            // CRC in received firmware image is invalid
            UPG_RESP_CRC_CHECK_ERROR,
            // Invalid firmware length in received firmware data
            UPG_RESP_FW_LENGTH_ERROR
        }

        public CfgWriter(Device device)
        {
            m_SellezoDevice = device;
        }

		/// <summary>
		/// Write a single AT command to device and return response
		/// </summary>
		/// <param name="cmd">AT command to be passed to the device</param>
		/// <returns></returns>
		public string Write(string cmd)
        {
            // Null or empty commands are never sent and give a null response; callers must treat
            // null as "not sent".
            if (!String.IsNullOrEmpty(cmd))
            {
                return m_SellezoDevice.Write(cmd + "\r");
            }
            else 
            {
                return null;
            }

        }

        
        /// <summary>
        /// Write a single AT command to device, wait a given amount of time and return response
        /// </summary>
        /// <param name="cmd">AT command to be passed to the device</param>
        /// <param name="wait">Time in milliseconds to wait after writing</param>
        /// <returns></returns>
        public string Write(string cmd, int wait)
        {
            if (!String.IsNullOrEmpty(cmd))
            {
                return m_SellezoDevice.Write(cmd + "\r", wait);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Write SCTEST command to device, wait a given amount of time and return response
        /// </summary>
        /// <param name="wait">Time in milliseconds to wait after writing</param>
        /// <returns></returns>
        public string ScTest(int wait)
        {
            // Falls back to an empty text when the key has no translation.
            string waitText = (National.TextExists("CFG_DIALOG_MESSAGE_SCTEST")) 
                ? National.GetText("CFG_DIALOG_MESSAGE_SCTEST") : "";
            WaitDialog dlg = new WaitDialog(waitText);
            // The dialog is closed only when ScTest returns normally; an exception leaves it open.
            dlg.Show();
            string resp = m_SellezoDevice.ScTest(wait);
            dlg.Close();
            return resp;
        }

        #region Private methods

        /// <summary>
        /// Returns a device setter command with string value
        /// </summary>
        private string SetString(string rowName, string parName, string value)
        {
            // A null value gives a null command, so that setting is skipped, e.g.
            // ("at^sccfg","MODE","TCPCLIENT") gives at^sccfg="MODE","TCPCLIENT".
            if (value == null)
                return null;
            
            return String.Format("{0}=\"{1}\",\"{2}\"", rowName, parName, value);
        }
        
        /// <summary>
        /// Returns a device setter command with string value without quotes after the comma
        /// </summary>
        private string SetStringNoQuotes(string rowName, string parName, string value)
        {
            if (value == null)
                return null;
            
            // Used for values such as the hex key, which the device expects without quotes.
            return String.Format("{0}=\"{1}\",{2}", rowName, parName, value);
        }
        
        /// <summary>
        /// Returns a device setter command with numeric value
        /// </summary>
        private string SetNum(string rowName, string parName, int? value)
        {
            if (!value.HasValue)
                return null;
            
            return String.Format("{0}=\"{1}\",{2}", rowName, parName, value.Value);
        }
        #endregion

        /// <summary>
        /// Always returns true; the counted errors are not used in the result.
        /// </summary>
        public bool WriteCfgMode(CfgMode cfg, bool restart)
        {
            int errors = 0;
            errors += m_SellezoDevice.Cmd(SetString(CfgMode.m_WriteRowString, "GPRS_APN", cfg.m_Gprs_Apn));
            errors += m_SellezoDevice.Cmd(SetString(CfgMode.m_WriteRowString, "GPRS_PASS", cfg.m_Gprs_Pass));
            errors += m_SellezoDevice.Cmd(SetString(CfgMode.m_WriteRowString, "GPRS_USER", cfg.m_Gprs_User));
            errors += m_SellezoDevice.Cmd(SetString(CfgMode.m_WriteRowString, "LOCAL_IP", cfg.m_Local_Ip));
            // The server address and port are sent only in TCPCLIENT mode.
            if (cfg.m_Mode == CfgMode.m_ParamModeTcpclient)
            {
                errors += m_SellezoDevice.Cmd(SetString(CfgMode.m_WriteRowString, "SERVER_IP", cfg.m_Server_Ip));
                errors += m_SellezoDevice.Cmd(SetNum(CfgMode.m_WriteRowString, "SERVER_PORT", cfg.m_Server_Port));
            }
            errors += m_SellezoDevice.Cmd(SetString(CfgMode.m_WriteRowString, "SIM_PIN", cfg.m_Sim_Pin));
            errors += m_SellezoDevice.Cmd(SetString(CfgMode.m_WriteRowString, "AUTH_PASS", cfg.m_Auth_Pass));
            errors += m_SellezoDevice.Cmd(SetString(CfgMode.m_WriteRowString, "MODE", cfg.m_Mode));
            if (cfg.m_RingCount.HasValue)
                errors += m_SellezoDevice.Cmd(String.Format(CfgMode.m_WriteRingCountString, cfg.m_RingCount));
            // Encryption is left out when the configuration carries none (off and no key).
            if (cfg.m_enableEncryption || cfg.m_keyHexa != null)
                errors += m_SellezoDevice.Cmd(SetNum(CfgMode.m_WriteRowString, "ENCRYPT", (cfg.m_enableEncryption ? 1 : 0)));

            //write the encryption key
            if (cfg.m_enableEncryption && !string.IsNullOrEmpty(cfg.m_keyHexa))
            {
                errors += m_SellezoDevice.Cmd(SetStringNoQuotes(CfgMode.m_WriteRowString, "ENCRYPT_KEY", cfg.m_keyHexa));
            }

            //and restart/save again, to make the settings work
            errors += m_SellezoDevice.Cmd(restart ? CfgMode.m_SaveRestartString : CfgMode.m_SaveString + "\r");

            return true;
        }

        /// <summary>
        /// Null fields produce null commands, which are skipped. restart is not used here; the
        /// callers send the save or restart command.
        /// </summary>
        int WritePortCfg(CfgPort cfg, string writeRowString, bool restart)
        {
            int errors = 0;

            //If the setting is not null, write it to device
            errors += m_SellezoDevice.Cmd(SetNum(writeRowString, "BAUDRATE", cfg.m_BaudRate));
            errors += m_SellezoDevice.Cmd(SetNum(writeRowString, "DATA_BITS", cfg.m_Data_Bits));
            errors += m_SellezoDevice.Cmd(SetNum(writeRowString, "FLOWCONTROL", cfg.m_FlowControl));
            errors += m_SellezoDevice.Cmd(SetNum(writeRowString, "PARITY", cfg.m_Parity));
            errors += m_SellezoDevice.Cmd(SetNum(writeRowString, "STOP_BITS", cfg.m_Stop_Bits));

            return errors;
        }

        public bool WriteCfgRs232(CfgRs232 cfg, bool restart, out Action onCommClose)
        {
            int errors;
            onCommClose = null;

            errors = WritePortCfg(cfg, CfgRs232.m_WriteRowString, restart);
            if (cfg.m_LockCommands != null)
            {
                errors += m_SellezoDevice.Cmd(String.Format(CfgRs232.m_SaveLockString, cfg.m_LockCommands));
            }
                        
            if (cfg.m_StartupMode != null)
            {
                errors += m_SellezoDevice.Cmd(String.Format(CfgRs232.m_SetStartupMode, cfg.m_StartupMode));
            }

            // The extra "\r" is appended only to the save string, because of operator precedence.
            errors += m_SellezoDevice.Cmd(restart ? CfgRs232.m_SaveRestartString : CfgRs232.m_SaveString + "\r");

            //if baud rate is written, we have to switch to another baud rate API so the com works after restart
            //the switching has to happen after closing the com, which is done in the serial object
            if (cfg.m_BaudRate != null)
            {
                // The baud-rate change is applied only when the caller runs onCommClose after
                // closing the port. Switching earlier would break the current link.
                onCommClose = () => {
                    Communication.SerialSettings.m_Serial.m_SerialPref.m_BaudRate = (int)cfg.m_BaudRate;
                    Communication.SerialSettings.m_Serial.SaveSettings();
                };
            }
            
            return true;
        }


        public bool WriteCfgRs485(CfgRs485 cfg, bool restart)
        {
            int errors;

            errors = WritePortCfg(cfg, CfgRs485.m_WriteRowString, restart);

            errors += m_SellezoDevice.Cmd(restart ? CfgRs485.m_SaveRestartString : CfgRs485.m_SaveString + "\r");

            return true;
        }

        public bool ClearErrors()
        {
            //at^scerrclear
            m_SellezoDevice.Cmd(CfgError.m_ClearString);
            return true;
        }

		public bool WriteCfgNTRIP(CfgNTRIP cfg, bool restart)
		{
			int errors = m_SellezoDevice.Cmd(SetNum(CfgNTRIP.m_WriteRowString, "ENABLED", (cfg.m_Enabled == true) ? 1 : 0));
			errors += m_SellezoDevice.Cmd(SetString(CfgNTRIP.m_WriteRowString, "HOST", cfg.m_ServerIP));
			errors += m_SellezoDevice.Cmd(SetNum(CfgNTRIP.m_WriteRowString, "PORT", cfg.m_ServerPort));
			errors += m_SellezoDevice.Cmd(SetString(CfgNTRIP.m_WriteRowString, "USER", cfg.m_User));
			errors += m_SellezoDevice.Cmd(SetString(CfgNTRIP.m_WriteRowString, "PWD", cfg.m_Password));
			errors += m_SellezoDevice.Cmd(SetString(CfgNTRIP.m_WriteRowString, "MOUNTPOINT", cfg.m_Mountpoint));
			errors += m_SellezoDevice.Cmd(restart ? CfgNTRIP.m_SaveRestartString : CfgNTRIP.m_SaveString + "\r");
			return true;
		}


        // Firmware upgrade response parsing
        private bool logError(CfgFwDownloadControl fwDownloadControl, string textKey)
        {
            fwDownloadControl.SetLogText(National.GetText(textKey) + "\r\n");
            return false;
        }
        private bool parseFirmwareResponse(CfgFwDownloadControl fwDownloadControl, ref string response, out upgAtRespCode respCode, out object respValue)
        {
            string[] fwRespDataArray = new string[0];
            respCode = upgAtRespCode.UPG_AT_RESP_ERROR;
            respValue = null;

            // response must be received
            if (string.IsNullOrEmpty(response))
                return logError(fwDownloadControl, "FW_ERROR_INVALID_OR_NO_RESPONSE");

            // separate responses with new line
            string[] responsesArray;

            // find firmware responses
            try
            {
                // Empty entries are dropped, so CR and LF pairs give no blank lines.
                responsesArray = response.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                // Each consumed line is cut from the front of response, and 2 characters are
                // assumed for the line ending. A single "\n" ending or blank lines would misalign
                // this, and an out-of-range Remove is caught below.
                foreach (string singleResponse in responsesArray)
                {
                    // remove entry from response
                    response = response.Remove(0, singleResponse.Length + 2);

                    // find firmware response
                    var startIndex = singleResponse.IndexOf(CfgFwDownload.m_FwUpgradeResponse);
                    // Only the first ^SCUPGAT: line is parsed; any later ones stay in response.
                    if (startIndex != -1)
                    {
                        // split string to response code and parameters
                        fwRespDataArray = singleResponse.Substring(startIndex + CfgFwDownload.m_FwUpgradeResponse.Length).Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                        break;
                    }
                }

            }
            catch
            {
                return logError(fwDownloadControl, "FW_ERROR_INVALID_RESPONSE");
            }

            // firmware response format not found
            if (fwRespDataArray.Length < 1)
                return logError(fwDownloadControl, "FW_ERROR_INVALID_RESPONSE");

            // firmware response codes
            try
            {
                // Any integer parses and casts, even one outside the enum; such a value falls
                // through the switch and still returns true.
                respCode = (upgAtRespCode)int.Parse(fwRespDataArray[0]);
            }
            catch
            {
                return logError(fwDownloadControl, "FW_ERROR_INVALID_RESPONSE");
            }

            switch (respCode)
            {
                case upgAtRespCode.UPG_AT_RESP_DATA_REQUEST:
                    {
                        // The data request must be exactly code plus "start-end", e.g. "1,0-1023".
                        if (fwRespDataArray.Length != 2) return logError(fwDownloadControl, "FW_ERROR_INVALID_RESPONSE");

                        // block parameters
                        var fwDataArray = fwRespDataArray[1].Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                        // Splitting on '-' gives ["0","1023"]. More than two parts throws
                        // IndexOutOfRangeException, which is not caught here, while a single part
                        // leaves the end at 0.
                        var fwByteRange2Array = new int[2];

                        // data range
                        try
                        {
                            for (int i = 0; i < fwDataArray.Length; i++)
                            {
                                fwByteRange2Array[i] = int.Parse(fwDataArray[i]);
                            }
                        }
                        catch
                        {
                            return logError(fwDownloadControl, "FW_ERROR_INVALID_RESPONSE");
                        }
                        respValue = fwByteRange2Array;
                        break;
                    }

                case upgAtRespCode.UPG_AT_RESP_ERROR:
                    {
                        // The error reply is code 3 followed by an upgErrorCode number, e.g. "3,9"
                        // means UPG_RESP_FW_MARK_ERROR.
                        if (fwRespDataArray.Length != 2) return logError(fwDownloadControl, "FW_ERROR_INVALID_RESPONSE");

                        // error code
                        try
                        {
                            int errorCode = int.Parse(fwRespDataArray[1]);
                            respValue = (upgErrorCode)errorCode;
                        }
                        catch
                        {
                            return logError(fwDownloadControl, "FW_ERROR_INVALID_RESPONSE");
                        }
                        break;
                    }
            }
            return true;
        }
        // Firmware upgrade sending firware data
        string sendFirmwareData(CfgFwDownloadControl fwDownloadControl, List<byte> fwDownloadDataList, object fwBlockBoundsObj)
        {
            // Block bounds are inclusive: [0,1023] sends 1024 bytes.
            int[] fwBlockBounds = fwBlockBoundsObj as int[];
            byte[] firmwareBlock;
            string response;

            try
            {
                // block data
                firmwareBlock = fwDownloadDataList.GetRange(fwBlockBounds[0], fwBlockBounds[1] - fwBlockBounds[0] + 1).ToArray();
                // Progress is shown in tenths of a percent, 0 to 1000, e.g. end 511 out of 2048
                // bytes gives 249.
                fwDownloadControl.SetProgressBarValue((int)((long)fwBlockBounds[1] * 1000 / fwDownloadDataList.Count));
                fwDownloadControl.SetLogText(National.GetText("FW_UPLOAD_BLOCK") + ": 0x" + fwBlockBounds[0].ToString("X") + "-" + "0x" + fwBlockBounds[1].ToString("X") + ", " + National.GetText("FW_BLOCK_SIZE") + ": " + firmwareBlock.Length.ToString() + "\r\n");

                // next response
                response = m_SellezoDevice.Write(firmwareBlock, 5000, new string[] { CfgFwDownload.m_FwUpgradeResponse }, true);
            }
            catch
            {
                // Any failure, including bounds out of range, sends nothing and gives a null
                // response, which the next parse reports as an invalid or missing response.
                response = null;
            }
            return response;
        }
		
        /// <summary>
        /// Firmware upgrade
        /// </summary>
        /// <returns>Firmware download result. True if components writing succesfully, false otherwise.</returns>
        public bool WriteFirmware(CfgFwDownloadControl fwDownloadControl, byte[] fwDownloadData)
        {
            // response
            string response = null;

            fwDownloadControl.SetLogText(National.GetText("FW_UPLOAD_START") + "\r\n");

            // first response
            response = m_SellezoDevice.At(CfgFwDownload.m_StartFwUpgrade, 5000, new string[] { CfgFwDownload.m_FwUpgradeResponse }, true);

            // check firware upgrade response
            while (true)
            {
                // cancelled
                if (fwDownloadControl.CancelUpgrade)
                {
                    fwDownloadControl.CancelUpgrade = false;
                    return false;
                }

                // parse firmware response
                upgAtRespCode upgAtResp;
                object upgRespValue;
                // Any parse failure ends the upgrade; the error is already logged.
                if (!parseFirmwareResponse(fwDownloadControl, ref response, out upgAtResp, out upgRespValue)) return false;

                // firmware download data
                List<byte> fwDownloadDataList = new List<byte>(fwDownloadData);

                switch (upgAtResp)
                {
                    // send firmware data
                    case upgAtRespCode.UPG_AT_RESP_DATA_REQUEST:
                        response = sendFirmwareData(fwDownloadControl, fwDownloadDataList, upgRespValue);
                        break;

                    // upgrade accepted and finished
                    case upgAtRespCode.UPG_AT_RESP_OK:
                        fwDownloadControl.SetProgressBarValue(1000);
                        fwDownloadControl.SetLogText(National.GetText("FW_UPLOAD_FINISHED") + "\r\n");
                        return true;

                    // firmware CRC OK
                    case upgAtRespCode.UPG_AT_RESP_CRC_CHECKED:
                        fwDownloadControl.SetProgressBarValue(1000);
                        fwDownloadControl.SetLogText(National.GetText("FW_CHECKSUM") + ": OK\r\n");
                        fwDownloadControl.SetLogText(National.GetText("FW_UPLOAD_FINISHED") + "\r\n");
                        return true;

                    // firmware download fail
                    case upgAtRespCode.UPG_AT_RESP_ERROR:
                        // Codes not listed are logged by enum name, or as the bare number when
                        // they are outside the enum.
                        switch ((upgErrorCode)upgRespValue)
                        {
                            case upgErrorCode.UPG_RESP_HW_VERSION_ERROR:
                                fwDownloadControl.SetLogText(National.GetText("FW_ERROR_INVALID_HW_VERSION") + "\r\n");
                                break;
                            case upgErrorCode.UPG_RESP_TIMEOUT_ERROR:
                                fwDownloadControl.SetLogText(National.GetText("FW_ERROR_TIMEOUT") + "\r\n");
                                break;
                            case upgErrorCode.UPG_RESP_FW_MARK_ERROR:
                                fwDownloadControl.SetLogText(National.GetText("FW_ERROR_FW_MARK") + "\r\n");
                                break;
                            case upgErrorCode.UPG_RESP_CRC_CHECK_ERROR:
                                fwDownloadControl.SetLogText(National.GetText("FW_CHECKSUM") + ": ERROR\r\n");
                                break;
                            case upgErrorCode.UPG_RESP_FW_LENGTH_ERROR:
                                fwDownloadControl.SetLogText(National.GetText("FW_ERROR_FW_LENGTH") + "\r\n");
                                break;
                            default:
                                fwDownloadControl.SetLogText(National.GetText("FW_ERROR_UNKNOWN") + "[" + ((upgErrorCode)upgRespValue).ToString() + "]\r\n");
                                break;
                        }
                        // firmware download fail
                        return false;
                }
			}
		}
    }
}
