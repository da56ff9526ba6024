/*
 * Builds the text of at^scudf commands that add, list, clear or remove rules on the module,
 * returned without a line terminator. The instance CmdAdd assembles one rule line from the
 * settable properties and hands it to the static CmdAdd for wrapping; the other static builders
 * need no instance and no property values.
 */
using System;
using System.Windows.Forms;
using SydaLin;

namespace SydaLin
{
    public class CfgUDFCommands : CfgCommands
    {
        public enum ActionTypeEnum
        {
            SAVE,
            SMS,
            TCP,
            REL,
            CNT,
            NONE
        }
        private const string atCommand = "at^scudf";

        public Boolean Neg1 { get; set; }
        public Boolean Neg2 { get; set; }
        public String Param1 { get; set; }
        public String Param2 { get; set; }
        public String Operator { get; set; }
        public String ActionType { get; set; }
        public String ActionParams { get; set; }
        public ActionTypeEnum Action { get; set; }

        public CfgUDFCommands()
        {
            Neg1 = false;
            Neg2 = false;
            Param1 = "";
            Param2 = "";
            Operator = "";
            ActionType = "";
            ActionParams = "";
            Action = ActionTypeEnum.NONE;
        }

        /// <summary>
        /// Only the ActionType string goes into the line, not the Action enum value; for example
        /// Param1 "A", Operator "&amp;", Param2 "B", ActionType "REL", ActionParams "" gives
        /// A&amp;B:REL.
        /// </summary>
        public string CmdAdd()
        {
            string line = "";
            // With Param1 empty, Neg1 and Operator are dropped too, so the line holds a single
            // condition such as !B:REL.
            if (Param1 != "")
            {
                line += (Neg1 ? "!" : "") + Param1 + Operator;
            }
            line += (Neg2 ? "!" : "") + Param2 + ":" + ActionType + ActionParams;
            return CmdAdd(line);
        }

        public static string CmdAdd(string code)
        {
            // For example CmdAdd("A:REL") gives at^scudf="add","A:REL".
            return atCommand + "=\"add\",\"" + code + "\"";
        }

        public static string CmdGet()
        {
            return atCommand + "?";
        }

        public static string CmdClear()
        {
            return atCommand + "=\"clear\""; 
        }

        public static string CmdRemove(string id)
        {
            // The id is appended unquoted, unlike the add code.
            return atCommand + "=\"remove\"," + id;
        }

        public static string FormatActionParam(string id, string content)
        {
            // The leading space lets results be concatenated straight onto an action type, for
            // example ("t", "5") gives " t[5]".
            return " " + id + "[" + content + "]";
        }
    }
}
