using System.Windows.Forms;


using SydaLin;

namespace SydaLin.CfgControls
{
    /// <summary>
    /// Defines the delegate to stop charging in charger tester tab.
    /// </summary>
    public delegate void StopChargingDelegate();
}
