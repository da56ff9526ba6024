/*
 * A Windows Forms port control that adds lock-commands and AT-startup-mode check boxes and
 * converts them to and from the 0/1 flags of a CfgRs232.
 */
using System.Windows.Forms;

namespace SydaLin.UserControls
{
    public partial class CfgRs232Control : CfgPortControl
    {
        public CfgRs232Control()
        {
            InitializeComponent();
            checkBox2.Checked = false;
        }

        protected override CfgPort FillCfg()
        {
            CfgRs232 cfg = new CfgRs232();
            // The check boxes become 1 or 0; GetFromControls fills the remaining fields.
            cfg.m_LockCommands = checkBox2.Checked ? 1 : 0;
            cfg.m_StartupMode = checkBoxStartupMode.Checked ? 1 : 0;
            GetFromControls(cfg);
            return cfg;
        }

        public override void FillControls(CfgPort cfg)
        {
            base.FillControls(cfg);
            // The cast requires a CfgRs232, and any flag value other than 1 leaves the box
            // unchecked.
            checkBox2.Checked = ((CfgRs232)cfg).m_LockCommands == 1;
            checkBoxStartupMode.Checked = ((CfgRs232)cfg).m_StartupMode == 1;
        }
    }
}
