/*
 * RS-232 port settings. Port 1 AT commands hide the base strings, and command lock and startup
 * mode are added, each with its own read, set and reply-row string.
 */
namespace SydaLin
{
    public class CfgRs232 : CfgPort
    {
        public new const string m_ReadString = "at^scport1?\r";
        public new const string m_RowString = "^SCPORT1:";
        public new const string m_WriteRowString = "at^scport1";
        public new const string m_SaveString = "at^scport1=\"save\"\r";
        public new const string m_RestartString = "at^scport1=\"restart\"\r";
        public new const string m_SaveRestartString = "at^scport1=\"srestart\"\r";
        public const string m_ReadLockString = "at^sc232lock?\r";
        /// <summary>
        /// String.Format puts m_LockCommands into {0}, and m_SetStartupMode is filled the same way
        /// with m_StartupMode.
        /// </summary>
        public const string m_SaveLockString = "at^sc232lock={0}\r";
        public const string m_RowLockString = "SC232LOCK:";
        public const string m_ReadStartupMode = "at^sc232at?\r";
        public const string m_SetStartupMode = "at^sc232at={0}\r";
        public const string m_RowStartupMode = "SC232AT:";
        public new const bool m_DefaultLockCommands = false;

        /// <summary>
        /// When null, CfgWriter skips sending the lock or startup-mode command.
        /// </summary>
        public int? m_LockCommands;
        public int? m_StartupMode;
    }
}
