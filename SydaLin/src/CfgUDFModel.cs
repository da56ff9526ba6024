/*
 * Holds a serializable list of UDF conditions and turns it into device command strings: one clear
 * command followed by one add command per condition code, in list order.
 */
using SydaLin.CfgControls;
using static SydaLin.CfgControls.CfgUDFControl;
using System;
using System.Collections.Generic;

namespace SydaLin
{
    [Serializable]
    public class CfgUDFModel : ModelBase
    {
        public List<UDFCondition> Conditions { get; set; }

        public CfgUDFModel() 
        {
            Conditions = new List<UDFCondition>();

        }

        public override List<string> ToDevice(DeviceTypeEnum deviceType)
        {
            // SMARTCOM_PRO_VENDING gets an empty list, so not even the clear command is produced.
            if (deviceType == DeviceTypeEnum.SMARTCOM_PRO_VENDING) 
            {
                return new List<string>();
            }

            List<string> commands = new List<string>();
            // The clear comes first, so an empty Conditions list still yields exactly one command.
            commands.Add(CfgUDFCommands.CmdClear());
            foreach (UDFCondition condition in Conditions) 
            {
                commands.Add(CfgUDFCommands.CmdAdd(condition.Code));
            }

            return commands;
        }
    }
}
