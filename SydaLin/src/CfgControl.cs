using System;
using System.Windows.Forms;

namespace SydaLin
{
    /// <summary>
    /// Base of the configuration tab controls: shows a configuration object and raises Write
    /// when the user asks to store it in the terminal.
    /// </summary>
    public class CfgControl : UserControl
    {
        public delegate void WriteDel(Object cfg, Boolean restart);

        /// <summary>Raised by Save (restart false) and Save and restart (restart true).</summary>
        public event WriteDel Write;

        private Object m_Cfg;

        /// <summary>Shows cfg in the controls; cfg is null when the read failed.</summary>
        public virtual void SetCfg(Object cfg)
        {
            m_Cfg = cfg;
        }

        /// <summary>Returns the configuration as edited in the controls.</summary>
        public virtual Object GetCfg()
        {
            return m_Cfg;
        }

        protected void OnWrite(Object cfg, Boolean restart)
        {
            WriteDel handler = Write;
            if (handler != null)
                handler(cfg, restart);
        }
    }
}
