/*
 * Edits the serial parameters of a CfgPort through five drop-down lists and turns both buttons
 * into OnWrite calls. The constructor fills each list and selects CfgPort's defaults. SetCfg
 * copies a CfgPort's fields in through FillControls, and GetCfg builds a fresh object through the
 * virtual FillCfg, so a subclass chooses the type while GetFromControls fills the shared fields.
 * Every field travels as a nullable int: Select maps a value onto a list item, and Selected maps
 * the chosen item back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SydaLin.UserControls
{
    /// <summary>
    /// Base of the serial port tabs: baud rate, data bits, stop bits, parity and flow control.
    /// Save raises Write(cfg, false), Save and restart raises Write(cfg, true).
    /// </summary>
    public partial class CfgPortControl : CfgControl
    {
        /// <summary>
        /// This flag is read only when GetFromControls runs, so hiding the list changes the next
        /// GetCfg result, not any earlier one.
        /// </summary>
        private bool m_ShowFlowControl = true;

        public CfgPortControl()
        {
            InitializeComponent();

            // Each list holds CfgComboObjectItem entries whose value is the int stored in the
            // configuration; data bits get the four values 5 to 8.
            foreach (int baudRate in Communication.SerialSettings.m_BaudRatesDefs)
                comboBoxBaudRate.Items.Add(new CfgComboObjectItem(baudRate.ToString(), baudRate, false));
            for (int dataBits = 5; dataBits <= 8; dataBits++)
                comboBoxDataBits.Items.Add(new CfgComboObjectItem(dataBits.ToString(), dataBits, false));
            // Stop bits, parity and flow control store the int of the matching System.IO.Ports
            // enum member, so the saved numbers follow that enum.
            comboBoxStopBits.Items.Add(new CfgComboObjectItem("COMM_CFG_SERIAL_STOPBITS_ONE", (int)System.IO.Ports.StopBits.One));
            comboBoxStopBits.Items.Add(new CfgComboObjectItem("COMM_CFG_SERIAL_STOPBITS_TWO", (int)System.IO.Ports.StopBits.Two));
            comboBoxParity.Items.Add(new CfgComboObjectItem("COMM_CFG_RS_232_PARITY_NONE", (int)System.IO.Ports.Parity.None));
            comboBoxParity.Items.Add(new CfgComboObjectItem("COMM_CFG_RS_232_PARITY_ODD", (int)System.IO.Ports.Parity.Odd));
            comboBoxParity.Items.Add(new CfgComboObjectItem("COMM_CFG_RS_232_PARITY_EVEN", (int)System.IO.Ports.Parity.Even));
            comboBoxParity.Items.Add(new CfgComboObjectItem("COMM_CFG_RS_232_PARITY_ONE", (int)System.IO.Ports.Parity.Mark));
            comboBoxParity.Items.Add(new CfgComboObjectItem("COMM_CFG_RS_232_PARITY_ZERO", (int)System.IO.Ports.Parity.Space));
            comboBoxFlowControl.Items.Add(new CfgComboObjectItem("COMM_CFG_SERIAL_FLOWCONTROL_NONE", (int)System.IO.Ports.Handshake.None));
            comboBoxFlowControl.Items.Add(new CfgComboObjectItem("COMM_CFG_SERIAL_FLOWCONTROL_XONXOFF", (int)System.IO.Ports.Handshake.XOnXOff));
            comboBoxFlowControl.Items.Add(new CfgComboObjectItem("COMM_CFG_SERIAL_FLOWCONTROL_REQTOSEND", (int)System.IO.Ports.Handshake.RequestToSend));

            // The starting selections come from CfgPort's defaults, so a control never given
            // SetCfg reports those values from GetCfg; a null default leaves that list without a
            // selection.
            Select(comboBoxBaudRate, CfgPort.m_DefaultBaudRate);
            Select(comboBoxDataBits, CfgPort.m_DefaultDataBits);
            Select(comboBoxStopBits, CfgPort.m_DefaultStopBits);
            Select(comboBoxParity, CfgPort.m_DefaultParity);
            Select(comboBoxFlowControl, CfgPort.m_DefaultFlowControl);
        }

        /// <summary>
        /// False hides the flow control and leaves it out of the configuration (m_FlowControl null).
        /// </summary>
        [DefaultValue(true)]
        public bool ShowFlowControl
        {
            get { return m_ShowFlowControl; }
            // Only the visibility and the flag change; the list keeps its selection, so showing it
            // again restores the earlier choice.
            set
            {
                m_ShowFlowControl = value;
                labelFlowControl.Visible = value;
                comboBoxFlowControl.Visible = value;
            }
        }

        public override void SetCfg(object cfg)
        {
            // The base call comes first; a cfg that is not a CfgPort leaves the lists as they are.
            base.SetCfg(cfg);
            CfgPort port = cfg as CfgPort;
            if (port != null)
                FillControls(port);
        }

        public override object GetCfg()
        {
            // Each call builds a new object through FillCfg, so a caller never shares one instance
            // with the control.
            return FillCfg();
        }

        public virtual void FillControls(CfgPort cfg)
        {
            // A null field keeps the list's current selection, so a CfgPort with m_FlowControl
            // null shows whatever flow control was selected before.
            Select(comboBoxBaudRate, cfg.m_BaudRate);
            Select(comboBoxDataBits, cfg.m_Data_Bits);
            Select(comboBoxStopBits, cfg.m_Stop_Bits);
            Select(comboBoxParity, cfg.m_Parity);
            Select(comboBoxFlowControl, cfg.m_FlowControl);
        }

        protected virtual CfgPort FillCfg()
        {
            CfgPort cfg = new CfgPort();
            GetFromControls(cfg);
            return cfg;
        }

        /// <summary>Copies the port fields from the controls into cfg; nothing selected gives null.</summary>
        protected void GetFromControls(CfgPort cfg)
        {
            cfg.m_BaudRate = Selected(comboBoxBaudRate);
            cfg.m_Data_Bits = Selected(comboBoxDataBits);
            cfg.m_Stop_Bits = Selected(comboBoxStopBits);
            cfg.m_Parity = Selected(comboBoxParity);
            // When flow control is hidden, the field is null whatever the list shows.
            cfg.m_FlowControl = m_ShowFlowControl ? Selected(comboBoxFlowControl) : null;
        }

        /// <summary>
        /// Selects the item of the value; a value the list lacks is added as a plain number, so what
        /// was read is written back unchanged. Null leaves the selection as it is.
        /// </summary>
        private static void Select(ComboBox box, int? value)
        {
            if (value == null) return;
            CfgComboObjectItem.SetSelectedValue(box, value.Value);
            CfgComboObjectItem selected = box.SelectedItem as CfgComboObjectItem;
            // This check covers both no selection and a selection holding another value after
            // SetSelectedValue; in either case a baud rate of 250000 missing from the list, for
            // example, becomes a new item with text "250000" and is selected.
            if (selected == null || !selected.m_Value.Equals(value.Value))
            {
                CfgComboObjectItem item = new CfgComboObjectItem(value.Value.ToString(), value.Value, false);
                box.Items.Add(item);
                box.SelectedItem = item;
            }
        }

        private static int? Selected(ComboBox box)
        {
            CfgComboObjectItem item = box.SelectedItem as CfgComboObjectItem;
            // The result is null when nothing is selected; otherwise it is the item's m_Value as
            // int.
            return item == null ? (int?)null : (int)item.m_Value;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Both buttons read the current lists through GetCfg, so OnWrite receives whatever
            // type a subclass's FillCfg builds; the flag is false here and true for button2.
            OnWrite(GetCfg(), false);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            OnWrite(GetCfg(), true);
        }
    }
}
