/*
 * Serializable model of WMBus settings: a mode, a decryption flag and a device list. ToDevice
 * turns these into an ordered list of command strings.
 */
using static SydaLin.CfgControls.CfgWMBusControl;
using System;
using System.Collections.Generic;

namespace SydaLin
{
    [Serializable]
    public class CfgWMBusModel : ModelBase
    {
        public List<WMBusDevice> Devices { get; set; }

        public int Mode { get; set; }
        public bool Decrypt { get; set; }

        public CfgWMBusModel()
            : base()
        {
            Devices = new List<WMBusDevice>();
        }

        public override List<string> ToDevice(DeviceTypeEnum deviceType)
        {
            // SMARTCOM and SMARTCOM_PRO_VENDING get an empty list, so nothing is sent for them.
            switch (deviceType)
            {
                case DeviceTypeEnum.SMARTCOM:
                    return new List<string>();
                case DeviceTypeEnum.SMARTCOM_PRO_VENDING:
                    return new List<string>();
            }

            // Order is mode, decryption, clear, then one add per device. The clear comes before
            // the adds, so earlier entries are removed before the current Devices are added.
            List<string> res = new List<string>();
            res.Add(CfgWMBusCommands.CmdSetMode(this.Mode));
            res.Add(CfgWMBusCommands.CmdSetDecryption(this.Decrypt));
            res.Add(CfgWMBusCommands.CmdClearDevices());
            foreach (var item in this.Devices)
            {
                res.Add(CfgWMBusCommands.CmdAddDevice(item.Code, item.SerialNumber, item.Timeout, item.Version, item.Device));
            }

            return res;
        }
    }
}
