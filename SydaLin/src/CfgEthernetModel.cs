using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace SydaLin
{
    [Serializable]
    public class CfgEthernetModel : ModelBase
    {
        public enum PrimaryChannelEnum { GSM, ETH }

        public enum MethodEnum { DHCP, FIXED }

        /// <summary>
        /// The enum values are null when the terminal's reply lacks their row.
        /// </summary>
        public PrimaryChannelEnum? PrimaryChannel { get; set; }
        public PrimaryChannelEnum? LEDSignalization { get; set; }
        public MethodEnum? Method { get; set; }
        public string FixedIP { get; set; }
        public string Mask { get; set; }
        public string Gateway { get; set; }
        public string DNS1 { get; set; }
        public string DNS2 { get; set; }

        /// <summary>
        /// The address the terminal holds on Ethernet; read only.
        /// </summary>
        [XmlIgnore]
        public string LocalIP { get; set; }

        [XmlIgnore]
        public ExecuteAtCommandDelegate ExecuteAtCommand { get; set; }

        [XmlIgnore]
        public OpenAndCloseCommDelegate OpenAndCloseCom { get; set; }

        public override List<string> ToDevice(DeviceTypeEnum deviceType)
        {
            // Only this device type has the Ethernet interface.
            if (deviceType != DeviceTypeEnum.SMARTCOM_PRO_ETH)
            {
                return new List<string>();
            }

            List<string> cmds = SetCommands();
            cmds.Add(CfgEthernetCommands.CmdSave());
            return cmds;
        }

        /// <summary>
        /// Writes the settings, saves them (or saves and restarts) and reads them back, all in one
        /// connection. True when the connection opened and every write answered OK.
        /// </summary>
        public bool SaveData(bool restart)
        {
            List<string> cmds = SetCommands();
            cmds.Add(restart ? CfgEthernetCommands.CmdRestart() : CfgEthernetCommands.CmdSave());

            bool written = true;
            string[] replies = null;
            OpenAndCloseCom((Device dev) =>
            {
                CfgWriter w = new CfgWriter(dev);
                foreach (string cmd in cmds)
                {
                    written &= CfgCommands.IsOk(w.Write(cmd));
                }
                replies = new string[]
                {
                    w.Write(CfgEthernetCommands.CmdGet()),
                    w.Write(CfgEthernetCommands.CmdGetPrimaryChannel()),
                    w.Write(CfgEthernetCommands.CmdGetLED())
                };
            });

            // No connection: the model keeps the values that were to be written.
            if (replies == null)
            {
                return false;
            }
            ParseGetResult(replies[0]);
            ParseGetPrimaryChannelResult(replies[1]);
            ParseGetLEDResult(replies[2]);
            return written;
        }

        /// <summary>
        /// Fields without a value are not written.
        /// </summary>
        private List<string> SetCommands()
        {
            List<string> cmds = new List<string>();
            if (PrimaryChannel != null) cmds.Add(CfgEthernetCommands.CmdSetPrimaryChannel(PrimaryChannel.ToString()));
            if (LEDSignalization != null) cmds.Add(CfgEthernetCommands.CmdSetLED(LEDSignalization.ToString()));
            if (Method != null) cmds.Add(CfgEthernetCommands.CmdSetMethod(Method.ToString()));
            if (FixedIP != null) cmds.Add(CfgEthernetCommands.CmdSetIP(FixedIP));
            if (Mask != null) cmds.Add(CfgEthernetCommands.CmdSetMask(Mask));
            if (Gateway != null) cmds.Add(CfgEthernetCommands.CmdSetGateway(Gateway));
            if (DNS1 != null) cmds.Add(CfgEthernetCommands.CmdSetDNS1(DNS1));
            if (DNS2 != null) cmds.Add(CfgEthernetCommands.CmdSetDNS2(DNS2));
            return cmds;
        }

        /// <summary>
        /// Reads the ^SCETH: rows. Each field takes its row's value or null when the row is
        /// missing, so stale values never outlive a bad reply. True when the METHOD row was found.
        /// </summary>
        public bool ParseGetResult(string atReply)
        {
            Method = ToEnum<MethodEnum>(Value(atReply, "\\^SCETH: \"METHOD\","));
            FixedIP = Value(atReply, "\\^SCETH: \"IP\",");
            Mask = Value(atReply, "\\^SCETH: \"MASK\",");
            Gateway = Value(atReply, "\\^SCETH: \"GATEWAY\",");
            DNS1 = Value(atReply, "\\^SCETH: \"DNS1\",");
            DNS2 = Value(atReply, "\\^SCETH: \"DNS2\",");
            LocalIP = Value(atReply, "\\^SCETH: \"LOCAL_IP\",");
            return Method != null;
        }

        public bool ParseGetPrimaryChannelResult(string atReply)
        {
            PrimaryChannel = ToEnum<PrimaryChannelEnum>(Value(atReply, "\\^SCETHCH: "));
            return PrimaryChannel != null;
        }

        public bool ParseGetLEDResult(string atReply)
        {
            LEDSignalization = ToEnum<PrimaryChannelEnum>(Value(atReply, "\\^SCETHLED: "));
            return LEDSignalization != null;
        }

        /// <summary>
        /// The quoted value that follows the given prefix pattern, or null.
        /// </summary>
        private static string Value(string atReply, string prefix)
        {
            Match m = Regex.Match(atReply ?? "", prefix + "\"(?<value>[^\"\\r\\n]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups["value"].Value : null;
        }

        private static T? ToEnum<T>(string text) where T : struct
        {
            foreach (T v in Enum.GetValues(typeof(T)))
            {
                if (string.Equals(v.ToString(), text, StringComparison.OrdinalIgnoreCase))
                {
                    return v;
                }
            }
            return null;
        }
    }
}
