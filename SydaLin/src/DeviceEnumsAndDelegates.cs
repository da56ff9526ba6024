/*
 * Declares enums for the device kind, the init phase and the connection or login outcome, plus
 * delegates that open a device connection around a callback or run one or two AT commands.
 */
using System.Windows.Forms;

namespace SydaLin
{
    public enum DeviceType
    {
        Sellezo,
        None
    }

    public enum DeviceInitState
    {
        Data,
        Commands
    }

    public enum DeviceState
    {
        Ok,

        NotLogged,
        CanceledLogin,
        NotRecognized,
        WrongPassword,

        Error
    }

    public delegate void OnComOpenedDelegate(Device device);
    public delegate bool OpenAndCloseCommDelegate(OnComOpenedDelegate onComOpened);
    public delegate string[] ExecuteAtCommandDelegate(string cmd1, string cmd2 = null);
}
