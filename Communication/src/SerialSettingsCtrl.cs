using System.Windows.Forms;

namespace Communication
{
    /// <summary>
    /// Serial port settings: Serial.SetSettingsControl loads SerialPref into the controls,
    /// SaveSettings writes them back.
    /// </summary>
    public partial class SerialSettingsCtrl : UserControl
    {
        public SerialSettingsCtrl()
        {
            InitializeComponent();

            // The lists are filled here, so Serial.SetSettingsControl can select the saved values.
            SerialSettings.FillByComs(cbCom.Items);
            SerialSettings.FillBaudRates(cbBaudRate.Items);
            SerialSettings.FillDataBits(cbDataBits.Items);
            SerialSettings.FillStopBits(cbStopBits.Items);
            SerialSettings.FillParity(cbParity.Items);
            SerialSettings.FillHandShake(cbHandShake.Items);
        }

        /// <summary>
        /// Saves the shown values to SerialPref.xml through the Serial object that loaded them.
        /// </summary>
        public void SaveSettings()
        {
            SerialSettings.SaveSettings(cbCom, cbBaudRate, cbDataBits, cbStopBits, cbParity, cbHandShake, textBoxTimeout);
        }
    }
}
