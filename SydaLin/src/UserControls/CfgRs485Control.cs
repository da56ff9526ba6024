/*
 * Same port editor as its base, but GetCfg yields a CfgRs485 filled with the same port fields.
 */
namespace SydaLin.UserControls
{
    public partial class CfgRs485Control : CfgPortControl
    {
        public CfgRs485Control()
        {
            InitializeComponent();
        }

        protected override CfgPort FillCfg()
        {
            CfgRs485 cfg = new CfgRs485();
            GetFromControls(cfg);
            return cfg;
        }
    }
}
