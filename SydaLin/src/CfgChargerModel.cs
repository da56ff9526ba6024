/*
 * Holds a charger's voltage and current settings and its reported state, and moves them to and
 * from the device through AT commands. LoadData, SaveData and SendCommand go through the
 * ExecuteAtCommand delegate, which must be assigned first. LoadData and SendCommand both end in
 * ParseGetResult, which fills all three properties from a status reply. ToDevice instead returns
 * the set commands as strings for the caller to send.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SydaLin
{

    [Serializable]
    public class CfgChargerModel : ModelBase
    {
        public int Voltage { get; set; }
        public int Current { get; set; }

        [XmlIgnore]
        public string State { get; set; }

        /// <summary>
        /// Sends up to two commands and returns their replies in the same order; XmlIgnore keeps
        /// it, like State, out of serialized settings.
        /// </summary>
        [XmlIgnore]
        public ExecuteAtCommandDelegate ExecuteAtCommand { get; set; }

        public override List<string> ToDevice(DeviceTypeEnum deviceType)
        {
            // These two device types get no charger commands.
            if (deviceType == DeviceTypeEnum.UNKNOWN ||
                deviceType == DeviceTypeEnum.SMARTCOM_PRO_VENDING)
            {
                return new List<string>();
            }

            return new List<string>()
            {
                CfgChargerCommands.CmdSetVoltage(Voltage),
                CfgChargerCommands.CmdSetCurrent(Current)
            };
        }

        public bool LoadData()
        {
            // Only one command is sent, so only the first reply is read.
            string atReply = ExecuteAtCommand(CfgChargerCommands.CmdGet(), null)[0];
            return ParseGetResult(atReply);
        }


        public bool SaveData()
        {
            string[] replies = ExecuteAtCommand(CfgChargerCommands.CmdSetVoltage(Voltage), CfgChargerCommands.CmdSetCurrent(Current));
            // Both the voltage reply and the current reply must be OK for the save to count.
            return CfgCommands.IsOk(replies[0]) && CfgCommands.IsOk(replies[1]);
        }



        public bool ParseGetResult(string atReply)
        {
            // Fields must appear in this order, and Singleline lets .* skip any lines between
            // them; for example, STATE "ON", then MAX_VOLTAGE 48, then MAX_CURRENT 10 give State
            // ON, Voltage 48, Current 10.
            string strPattern = "\"STATE\",\"(?<state>[A-Z]+)\"\\r\\n.*" +
                                "\"MAX_VOLTAGE\",(?<voltage>[0-9]+)\\r\\n.*" +
                                "\"MAX_CURRENT\",(?<current>[0-9]+)";
            const RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline;

            Regex r = new Regex(strPattern, options);
            if (!r.IsMatch(atReply))
            {
                // On no match the properties are reset rather than left at earlier values.
                Voltage = 0;
                Current = 0;
                State = "UNKNOWN";
                return false;
            }

            Match m = r.Match(atReply);
            Voltage = Int32.Parse(m.Groups["voltage"].Value);
            Current = Int32.Parse(m.Groups["current"].Value);
            State = m.Groups["state"].Value;

            return true;
        }

        public enum CommandsEnum { START, STOP, RESTART }

        public bool SendCommand(CommandsEnum cmd)
        {
            string atCmd;
            switch (cmd)
            {
                case CommandsEnum.START:
                    atCmd = CfgChargerCommands.CmdStart();
                    break;

                case CommandsEnum.STOP:
                    atCmd = CfgChargerCommands.CmdStop();
                    break;

                case CommandsEnum.RESTART:
                    atCmd = CfgChargerCommands.CmdRestart();
                    break;

                default:
                    throw new Exception("Charger command not supported");
            }

            // The status query runs after the command so the result reflects the charger's state
            // afterwards; its reply is the second one.
            string[] replies = ExecuteAtCommand(atCmd, CfgChargerCommands.CmdGet());
            return ParseGetResult(replies[1]);
        }

    }
}
