/*
 * Base serial port settings: empty command strings for subclasses to hide, default line values,
 * and nullable fields where null makes CfgWriter build no command.
 */
namespace SydaLin
{
    public class CfgPort
    {
        /// <summary>
        /// These are const and are hidden with new, so code that names CfgPort gets the empty
        /// strings, never a subclass's commands.
        /// </summary>
        public const string m_ReadString = "";
        public const string m_RowString = "";
        public const string m_WriteRowString = "";
        public const string m_SaveString = "";
        public const string m_RestartString = "";
        public const string m_SaveRestartString = "";
        public const int m_DefaultBaudRate = 115200;
        public const int m_DefaultDataBits = 8;
        public const int m_DefaultStopBits = 1;
        public const int m_DefaultParity = 0;
        public const int m_DefaultFlowControl = 0;

        public int? m_BaudRate;
        public int? m_Data_Bits;
        public int? m_Stop_Bits;
        public int? m_Parity;
        public int? m_FlowControl;
    }
}
