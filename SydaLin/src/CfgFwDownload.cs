/*
 * Holds the command that starts a firmware upgrade, the prefix marking upgrade responses, and a
 * firmware path.
 */
using System.Windows.Forms;
using CommonUtils;
using SydaLin.CfgControls;

namespace SydaLin
{
    public class CfgFwDownload
    {
        public const string m_StartFwUpgrade = "AT^SCUPGAT\r";
        public const string m_FwUpgradeResponse = "^SCUPGAT:";

        public string m_FirmwarePath;
    }
}
