using System;
using System.Collections.Generic;

namespace SydaLin
{
    [Serializable]
    public class CfgIPAccessModel : ModelBase
    {
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Allowed addresses in the terminal's order; their ids are the terminal's and not kept.
        /// </summary>
        public List<string> Addresses { get; set; }

        public CfgIPAccessModel()
        {
            Addresses = new List<string>();
        }

        public override List<string> ToDevice(DeviceTypeEnum deviceType)
        {
            // This device variant has no AT command interface.
            if (deviceType == DeviceTypeEnum.SMARTCOM_PRO_VENDING)
            {
                return new List<string>();
            }

            List<string> commands = new List<string>();
            commands.Add(CfgIPAccessCommands.CmdSetState(IsEnabled ? "1" : "0"));
            // Cleared first so the terminal ends up holding exactly this list.
            commands.Add(CfgIPAccessCommands.CmdClear());
            foreach (string address in Addresses)
            {
                commands.Add(CfgIPAccessCommands.CmdAddAddress(address));
            }
            return commands;
        }
    }
}
