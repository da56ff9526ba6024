using System;
using System.Collections.Generic;
using System.Linq;

namespace SydaLin
{
    [Serializable]
    public class CompatibilityModel : ModelBase
    {
        //initial configuration read from device
        public CfgMode CfgMode { get; set; }
        /// <summary>
        /// These hold the initial configuration read from the device, kept alongside Models.
        /// </summary>
        public CfgRs232 CfgRs232 { get; set; }
        public CfgRs485 CfgRs485 { get; set; }
        public CfgNTRIP CfgNTRIP { get; set; }

        /// <summary>
        /// Sends nothing: Main writes these four sections itself through CfgWriter.
        /// </summary>
        public override List<string> ToDevice(DeviceTypeEnum deviceType)
        {
            return new List<string>();
        }
    }
}
