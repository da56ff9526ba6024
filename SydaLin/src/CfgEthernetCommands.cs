namespace SydaLin
{
    /// <summary>
    /// AT commands for the Ethernet interface.
    /// </summary>
    public class CfgEthernetCommands : CfgCommands
    {
        private const string atCommand = "at^sceth";
        private const string atCommandChannel = "at^scethch";
        private const string atCommandLED = "at^scethled";

        public static string CmdGet()
        {
            return atCommand + "?";
        }

        public static string CmdGetPrimaryChannel()
        {
            return atCommandChannel + "?";
        }

        public static string CmdGetLED()
        {
            return atCommandLED + "?";
        }

        /// <summary>
        /// E.g. ("IP", "10.0.0.5") gives at^sceth="IP","10.0.0.5".
        /// </summary>
        public static string CmdSet(string param, string value)
        {
            return atCommand + "=" + quote(param) + "," + quote(value);
        }

        public static string CmdSetMethod(string method)
        {
            return CmdSet("METHOD", method);
        }

        public static string CmdSetIP(string ip)
        {
            return CmdSet("IP", ip);
        }

        public static string CmdSetMask(string mask)
        {
            return CmdSet("MASK", mask);
        }

        public static string CmdSetGateway(string gateway)
        {
            return CmdSet("GATEWAY", gateway);
        }

        public static string CmdSetDNS1(string dns)
        {
            return CmdSet("DNS1", dns);
        }

        public static string CmdSetDNS2(string dns)
        {
            return CmdSet("DNS2", dns);
        }

        public static string CmdSetPrimaryChannel(string channel)
        {
            return atCommandChannel + "=" + quote(channel);
        }

        public static string CmdSetLED(string channel)
        {
            return atCommandLED + "=" + quote(channel);
        }

        public static string CmdSave()
        {
            return atCommand + "=" + quote("save");
        }

        public static string CmdRestart()
        {
            return atCommand + "=" + quote("srestart");
        }
    }
}
