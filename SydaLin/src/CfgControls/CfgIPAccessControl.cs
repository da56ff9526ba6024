/*
 * Reads and changes the terminal's IP access check and its list of allowed addresses. Each action
 * sends two AT commands in one CfgCommands.ExecuteAtCommand call: the change, then a read. The
 * display and Model are then rebuilt from what the terminal reports, not from what the user asked
 * for. An empty reply is taken as no connection: the list stays as it was and the check box goes
 * back to the last known state. The m_Updating flag lets code set the check box without
 * CheckedChanged sending a new state command.
 */
using System;
using System.Windows.Forms;

namespace SydaLin.CfgControls
{
    /// <summary>
    /// IP access tab: the check of incoming addresses on or off and the list of allowed addresses.
    /// Works through CfgIPAccessCommands, i.e. through CfgCommands.ExecuteAtCommand.
    /// </summary>
    public class CfgIPAccessControl : UserControl
    {
        #region Components

        private System.ComponentModel.IContainer components = null;
        private CheckBox checkBoxEnabled;
        private GroupBox groupBoxAddresses;
        private ListBox listBoxAddresses;
        private Button buttonRemove;
        private Button buttonClear;
        private Label labelAddress;
        private TextBox textBoxAddress;
        private Button buttonAdd;
        private Button buttonRefresh;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.checkBoxEnabled = new System.Windows.Forms.CheckBox();
            this.groupBoxAddresses = new System.Windows.Forms.GroupBox();
            this.listBoxAddresses = new System.Windows.Forms.ListBox();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.labelAddress = new System.Windows.Forms.Label();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.groupBoxAddresses.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxEnabled
            // 
            this.checkBoxEnabled.AutoSize = true;
            this.checkBoxEnabled.Location = new System.Drawing.Point(10, 8);
            this.checkBoxEnabled.Name = "checkBoxEnabled";
            this.checkBoxEnabled.Size = new System.Drawing.Size(262, 17);
            this.checkBoxEnabled.TabIndex = 0;
            this.checkBoxEnabled.Tag = "CFG_IPA_ENABLED";
            this.checkBoxEnabled.Text = "Accept connections only from the listed addresses";
            this.checkBoxEnabled.UseVisualStyleBackColor = true;
            this.checkBoxEnabled.CheckedChanged += new System.EventHandler(this.checkBoxEnabled_CheckedChanged);
            // 
            // groupBoxAddresses
            // 
            this.groupBoxAddresses.Controls.Add(this.listBoxAddresses);
            this.groupBoxAddresses.Controls.Add(this.buttonRemove);
            this.groupBoxAddresses.Controls.Add(this.buttonClear);
            this.groupBoxAddresses.Controls.Add(this.labelAddress);
            this.groupBoxAddresses.Controls.Add(this.textBoxAddress);
            this.groupBoxAddresses.Controls.Add(this.buttonAdd);
            this.groupBoxAddresses.Location = new System.Drawing.Point(4, 33);
            this.groupBoxAddresses.Name = "groupBoxAddresses";
            this.groupBoxAddresses.Size = new System.Drawing.Size(461, 296);
            this.groupBoxAddresses.TabIndex = 1;
            this.groupBoxAddresses.TabStop = false;
            this.groupBoxAddresses.Tag = "CFG_IPA_LIST_TITLE";
            this.groupBoxAddresses.Text = "Allowed IP addresses";
            // 
            // listBoxAddresses
            // 
            this.listBoxAddresses.FormattingEnabled = true;
            this.listBoxAddresses.Location = new System.Drawing.Point(6, 19);
            this.listBoxAddresses.Name = "listBoxAddresses";
            this.listBoxAddresses.Size = new System.Drawing.Size(320, 225);
            this.listBoxAddresses.TabIndex = 0;
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(332, 19);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(123, 23);
            this.buttonRemove.TabIndex = 1;
            this.buttonRemove.Tag = "CFG_IPA_REMOVE";
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(332, 48);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(123, 23);
            this.buttonClear.TabIndex = 2;
            this.buttonClear.Tag = "CFG_IPA_CLEAR";
            this.buttonClear.Text = "Remove all";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // labelAddress
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.Location = new System.Drawing.Point(6, 263);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(60, 13);
            this.labelAddress.TabIndex = 3;
            this.labelAddress.Tag = "CFG_IPA_ADDRESS";
            this.labelAddress.Text = "IP address:";
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Location = new System.Drawing.Point(176, 260);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new System.Drawing.Size(150, 20);
            this.textBoxAddress.TabIndex = 4;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(332, 258);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(123, 23);
            this.buttonAdd.TabIndex = 5;
            this.buttonAdd.Tag = "CFG_IPA_ADD";
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefresh.Location = new System.Drawing.Point(769, 409);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(128, 23);
            this.buttonRefresh.TabIndex = 2;
            this.buttonRefresh.Tag = "CFG_IPA_REFRESH";
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // CfgIPAccessControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.groupBoxAddresses);
            this.Controls.Add(this.checkBoxEnabled);
            this.Name = "CfgIPAccessControl";
            this.Size = new System.Drawing.Size(900, 435);
            this.groupBoxAddresses.ResumeLayout(false);
            this.groupBoxAddresses.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Holds the state and addresses last shown; the constructor replaces it with a new model
        /// before any read.
        /// </summary>
        public CfgIPAccessModel Model { get; set; }

        /// <summary>
        /// Set while the check box only shows a known state, so nothing is sent.
        /// </summary>
        private bool m_Updating;

        /// <summary>
        /// The state of the check as last read from (or set on) the terminal.
        /// </summary>
        public bool IsEnabled
        {
            // Reads the model, not the check box, so it returns the last value set through this
            // property even while the box is being toggled.
            get { return Model.IsEnabled; }
            set
            {
                Model.IsEnabled = value;
                // The flag is raised before Checked changes so the CheckedChanged handler skips
                // SwitchState; without it, showing a read state would send it back to the
                // terminal.
                m_Updating = true;
                checkBoxEnabled.Checked = value;
                m_Updating = false;
            }
        }

        public CfgIPAccessControl()
        {
            InitializeComponent();

            Model = new CfgIPAccessModel();
            Model.RegisterPersistence();
        }

        /// <summary>
        /// Reads the state and the list in one connection.
        /// </summary>
        private void ReadData()
        {
            // Replies come back in command order: reply[0] answers CmdGetConfig and reply[1]
            // answers CmdGetAddresses.
            string[] reply = CfgCommands.ExecuteAtCommand(CfgIPAccessCommands.CmdGetConfig(), CfgIPAccessCommands.CmdGetAddresses());
            ParseIPAccess(reply[0], reply[1]);
        }

        /// <summary>
        /// Shows the state and the list from the replies to CmdGetConfig and CmdGetAddresses.
        /// </summary>
        public void ParseIPAccess(string configReply, string addressesReply)
        {
            // An empty reply means no connection; Main has already said why.
            if (!string.IsNullOrEmpty(configReply))
            {
                IsEnabled = CfgIPAccessCommands.IsEnabled(configReply);
                // The ok flag comes from the address reply itself, so a failed read shows the
                // error message and still replaces the list with whatever that reply parses to.
                ShowList(CfgCommands.IsOk(addressesReply), addressesReply);
            }
        }

        /// <summary>
        /// Switches the check on or off and shows the state read back.
        /// </summary>
        private void SwitchState(bool enable)
        {
            // The read after the set gives the state the terminal really has; an empty reply[1]
            // means the connection failed.
            string[] reply = CfgCommands.ExecuteAtCommand(CfgIPAccessCommands.CmdSetState(enable ? "1" : "0"), CfgIPAccessCommands.CmdGetConfig());
            if (string.IsNullOrEmpty(reply[1]))
            {
                // No connection: the check box goes back to the known state.
                IsEnabled = Model.IsEnabled;
                return;
            }
            if (!CfgCommands.IsOk(reply[0]))
            {
                // The error is shown, but the state is still read back from reply[1], so the box
                // ends at the terminal's actual state rather than the clicked one.
                CfgCommands.ShowErrorMessage();
            }
            IsEnabled = CfgIPAccessCommands.IsEnabled(reply[1]);
        }

        /// <summary>
        /// Shows the list from a get reply; true when the command before it succeeded. An empty
        /// reply means no connection (Main has already said why), so the list stays as it was.
        /// </summary>
        private bool ShowList(bool ok, string listReply)
        {
            if (string.IsNullOrEmpty(listReply))
            {
                // Returning false here makes buttonAdd_Click keep the typed address.
                return false;
            }
            if (!ok)
            {
                CfgCommands.ShowErrorMessage();
            }

            // Both the list box and Model.Addresses are emptied and refilled from the same reply,
            // so they stay in step, item for item.
            listBoxAddresses.Items.Clear();
            Model.Addresses.Clear();
            foreach (CfgIPAccessCommands.IPAccessItem item in CfgIPAccessCommands.GetIpAddressList(listReply))
            {
                // The list box keeps the whole item so buttonRemove_Click can send its Id; the
                // model keeps only the address.
                listBoxAddresses.Items.Add(item);
                Model.Addresses.Add(item.Address);
            }
            // True only when the reply was non-empty and the preceding command succeeded.
            return ok;
        }

        private void checkBoxEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_Updating)
            {
                SwitchState(checkBoxEnabled.Checked);
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            string address = textBoxAddress.Text.Trim();
            if (!CfgInputValidator.IsIpAddress(address))
            {
                MessageBox.Show(Common.GetLocalizedString("CFG_IPA_POPUP_INCORRECT_IP"),
                    Common.GetLocalizedString("CFG_IPA_POPUP_INCORRECT_INPUT_CAPTION"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string listReply;
            // AddAndGet returns whether the add succeeded and hands back the list read after it;
            // the box is cleared only when both the add and the read worked.
            if (ShowList(CfgIPAccessCommands.AddAndGet(address, out listReply), listReply))
            {
                textBoxAddress.Text = "";
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            CfgIPAccessCommands.IPAccessItem item = listBoxAddresses.SelectedItem as CfgIPAccessCommands.IPAccessItem;
            // With nothing selected, no command is sent.
            if (item != null)
            {
                string listReply;
                ShowList(CfgIPAccessCommands.RemoveAndGet(item.Id, out listReply), listReply);
            }
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            string[] reply = CfgCommands.ExecuteAtCommand(CfgIPAccessCommands.CmdClear(), CfgIPAccessCommands.CmdGetAddresses());
            // Success is judged by the clear reply, while the list comes from the read that
            // follows it.
            ShowList(CfgCommands.IsOk(reply[0]), reply[1]);
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // Reads the state and the list again in one connection.
            ReadData();
        }
    }
}
