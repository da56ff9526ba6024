/*
 * RS-485 port settings with no fields of their own. Port 2 AT commands hide the base strings and
 * have the same shapes as the RS-232 ones.
 */
namespace SydaLin
{
    public class CfgRs485 : CfgPort
    {
        public new const string m_ReadString = "at^scport2?\r";
        public new const string m_RowString = "^SCPORT2:";
        public new const string m_WriteRowString = "at^scport2";
        public new const string m_SaveString = "at^scport2=\"save\"\r";
        public new const string m_RestartString = "at^scport2=\"restart\"\r";
        public new const string m_SaveRestartString = "at^scport2=\"srestart\"\r";
    }
}
