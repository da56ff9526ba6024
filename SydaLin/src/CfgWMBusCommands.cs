using System;

namespace SydaLin
{
	/// <summary>
	/// For getting and setting WMBus variables
	/// </summary>
	public class CfgWMBusCommands : CfgCommands
    {
		#region Constants

		private const string atCommand = "at^scwmbus";

        #endregion Constants

        #region Static functions

        /// <summary>
        /// Returns command that retrieves currently added devices.
        /// </summary>
        /// <returns></returns>
        public static string CmdGetDevices()
        {
            // The query form carries no "=", unlike the setters below.
            return atCommand + "?";
        }

        /// <summary>
        /// Returns command that adds specified devices to the list associated with the ks1. 
        /// </summary>
        /// <param name="code">Manufacturer code or name</param>
        /// <param name="serialNumber">Serial number [dec]</param>
        /// <param name="timeout">Device timeout in seconds</param>
        /// <param name="version">Version is not necessary for devices bought in EU (we are working in EU), 
        /// but is a must for devices bought in US. One example value is "4c" for ELS or "31" for SMOKE.</param>
        /// <param name="device">Device type; for WMbus devices bought in EU, 
        /// this is always "1" – "other“ for ELS.</param>
        /// <returns></returns>
        public static string CmdAddDevice(string code, string serialNumber, string timeout, string version, string device)
        {
            //Syntax:
            //Add the device to the list:
            //AT^SCWMBUS="dev_add",<code>,<serial_num>[,<timeout>[,<version>,<dev_type>]]
            // 
            //EXAMPLE
            //- Default timeout (60 seconds) 
            //AT^SCWMBUS="dev_add","LSE",59721090“
            //AT^SCWMBUS="dev_add","LSE",59721090,0"
            // 
            //- Custom timeout (400 seconds) 
            //AT^SCWMBUS="dev_add","LSE",59721090,400"

            //Specifically for US devices, we need to add version and device value, as follows:
            //AT^SCWMBUS="dev_add","LSE",59721090,0,"4c",1

            return atCommand + "=" + quote("dev_add") + "," + quote(code) + "," + serialNumber + (string.IsNullOrEmpty(timeout)?",0": ","+timeout) + 
                (string.IsNullOrEmpty(version) ? "" : "," + quote(version) + "," + device);
        }

        /// <summary>
        /// Returns command that removes specified device from the list.
        /// </summary>
        /// <param name="id">ID of the device in the list</param>
        /// <returns></returns>
        public static string CmdRemoveDevice(string id)
        {
            //Syntax: 
            // Remove the device from your list:
            // AT^SCWMBUS="dev_remove",<id>
            //
            //EXAMPLE
            //AT^SCWMBUS="dev_remove",0

            return atCommand + "=" + quote("dev_remove") + "," + id;
        }

        /// <summary>
        /// Returns command that removes all devices from the list.
        /// </summary>
        /// <returns></returns>
        public static string CmdClearDevices()
        {
            //Syntax:
            //UART port 2:  AT^SCWMBUS="dev_clear"
            //telnet port:  AT^SCWMBUS="dev_clear"
            //hayes menu:  wmbus config - clear devices

            return atCommand + "=" + quote("dev_clear");
        }

        /// <summary>
        /// Returns command that gets OLDEST mesage from WMBus device.
        /// </summary>
        /// <returns></returns>
        public static string CmdGetOldestMessage()
        {
            //Requesting OLDEST message
            //AT^SCWMBUS="get_oldest"
            //^SCWMBUS: 15, "len",20, "data","1C48656C6C6F20576F726C6421"

            //HINT: In case there is no more message data #13 is returned:
            //^SCWMBUS: 13, "no message"

            return atCommand + "=" + quote("get_oldest");
        }

        /// <summary>
        /// Returns command that deletes OLDEST mesage from WMBus device.
        /// </summary>
        /// <returns></returns>
        public static string CmdDeleteOldestMessage()
        {
            //Deleting OLDEST message
            //AT^SCWMBUS="del_oldest"
            //^SCWMBUS: 16

            return atCommand + "=" + quote("del_oldest");
        }

        /// <summary>
        /// Returns command that deletes all messages from WMBus device.
        /// </summary>
        /// <returns></returns>
        public static string CmdDeleteAllMessages()
        {
            // Unlike get_oldest and del_oldest, this clears the whole message store.
            return atCommand + "=" + quote("del_all");
        }

        /// <summary>
        /// Returns command that sets WM-Bus operating mode.
        /// </summary>
        /// <param name="mode">Mode number, see the table below</param>
        /// <returns></returns>
        public static string CmdSetMode(int mode)
        {
            //Modes:
            //DEC   HEX    Mode 
            //0     0x00   S1 / S2
            //1     0x01   T1 / T2
            //2     0x02   RS232 encrypted communication

            return atCommand + "=" + quote("mode") + "," + mode;
        }

        /// <summary>
        /// Returns command that sets decryption flag.
        /// </summary>
        /// <param name="decrypt">True to enable decryption, false to disable it.</param>
        /// <returns></returns>
        public static string CmdSetDecryption(bool decrypt)
        {
            //Enabling decryption
            //AT^SCWMBUS="decrypt",1

            return atCommand + "=" + quote("decrypt") + "," + (decrypt ? "1" : "0");
        }

        /// <summary>
        /// Returns command that adds a decryption key.
        /// </summary>
        /// <param name="id">ID of the key. Each device has default IV (aes-ctr initial value), which is 
        /// BCD(manufacturer-id),BCD(serial),version,device,0x00,0x00,0x00,0x00, so too device with dec. 
        /// serial 59721090, manufacturer “LSE“, version 0, device 0 has IV 2655D923000000000000000000000000.</param>
        /// <param name="key">Decryption key</param>
        /// <returns></returns>
        public static string CmdAddDecryptionKey(string id, string key)
        {
            //Syntax:
            //UART port 2:  AT^SCWMBUS="key_add",2,0102030405060708090A0B0C0D0E0F11
            //telnet port:  AT^SCWMBUS="key_add",2,0102030405060708090A0B0C0D0E0F11
            //hayes menu:  wmbus config - change key

            return atCommand + "=" + quote("key_add") + "," + id + "," + key;
        }

        #endregion Static functions
    }
}
