/*
 * Edits an NTRIP client configuration and fetches the caster's mountpoints. SetCfg fills the
 * controls from a CfgNTRIP, or from a new one when none is given, and clamps the port to the spin
 * box range. GetCfg builds a fresh CfgNTRIP from the controls, and both save buttons pass it to
 * OnWrite with a restart flag. The mountpoint button starts a source table request whose callback
 * parses the "STR" rows. The result is marshalled with Invoke to ShowMountpoints, which re-enables
 * the button and fills the combo box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace SydaLin.CfgControls
{
    /// <summary>
    /// NTRIP tab: caster host, port, user, password and mountpoint. The mountpoint list is fetched
    /// from the caster's source table and offered in the mountpoint combo box.
    /// </summary>
    public class CfgNTRIPControl : CfgControl
    {
        #region Components

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxCaster;
        private CheckBox checkBoxEnabled;
        private Label labelHost;
        private TextBox textBoxHost;
        private Label labelPort;
        private NumericUpDown numericUpDownPort;
        private Label labelUser;
        private TextBox textBoxUser;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Label labelMountpoint;
        private ComboBox comboBoxMountpoint;
        private Button buttonMountpoints;
        private Button buttonSave;
        private Button buttonSaveRestart;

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
            this.groupBoxCaster = new System.Windows.Forms.GroupBox();
            this.checkBoxEnabled = new System.Windows.Forms.CheckBox();
            this.labelHost = new System.Windows.Forms.Label();
            this.textBoxHost = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.labelUser = new System.Windows.Forms.Label();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelMountpoint = new System.Windows.Forms.Label();
            this.comboBoxMountpoint = new System.Windows.Forms.ComboBox();
            this.buttonMountpoints = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonSaveRestart = new System.Windows.Forms.Button();
            this.groupBoxCaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxCaster
            // 
            this.groupBoxCaster.Controls.Add(this.checkBoxEnabled);
            this.groupBoxCaster.Controls.Add(this.labelHost);
            this.groupBoxCaster.Controls.Add(this.textBoxHost);
            this.groupBoxCaster.Controls.Add(this.labelPort);
            this.groupBoxCaster.Controls.Add(this.numericUpDownPort);
            this.groupBoxCaster.Controls.Add(this.labelUser);
            this.groupBoxCaster.Controls.Add(this.textBoxUser);
            this.groupBoxCaster.Controls.Add(this.labelPassword);
            this.groupBoxCaster.Controls.Add(this.textBoxPassword);
            this.groupBoxCaster.Controls.Add(this.labelMountpoint);
            this.groupBoxCaster.Controls.Add(this.comboBoxMountpoint);
            this.groupBoxCaster.Controls.Add(this.buttonMountpoints);
            this.groupBoxCaster.Location = new System.Drawing.Point(4, 4);
            this.groupBoxCaster.Name = "groupBoxCaster";
            this.groupBoxCaster.Size = new System.Drawing.Size(470, 185);
            this.groupBoxCaster.TabIndex = 0;
            this.groupBoxCaster.TabStop = false;
            this.groupBoxCaster.Tag = "CFG_NTRIP_CASTER";
            this.groupBoxCaster.Text = "NTRIP caster";
            // 
            // checkBoxEnabled
            // 
            this.checkBoxEnabled.AutoSize = true;
            this.checkBoxEnabled.Location = new System.Drawing.Point(12, 20);
            this.checkBoxEnabled.Name = "checkBoxEnabled";
            this.checkBoxEnabled.Size = new System.Drawing.Size(127, 17);
            this.checkBoxEnabled.TabIndex = 0;
            this.checkBoxEnabled.Tag = "CFG_NTRIP_ENABLED";
            this.checkBoxEnabled.Text = "NTRIP client enabled";
            this.checkBoxEnabled.UseVisualStyleBackColor = true;
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Location = new System.Drawing.Point(12, 49);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new System.Drawing.Size(32, 13);
            this.labelHost.TabIndex = 1;
            this.labelHost.Tag = "CFG_NTRIP_HOST";
            this.labelHost.Text = "Host:";
            // 
            // textBoxHost
            // 
            this.textBoxHost.Location = new System.Drawing.Point(156, 46);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size(150, 20);
            this.textBoxHost.TabIndex = 2;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(12, 75);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(29, 13);
            this.labelPort.TabIndex = 3;
            this.labelPort.Tag = "CFG_NTRIP_PORT";
            this.labelPort.Text = "Port:";
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Location = new System.Drawing.Point(156, 72);
            this.numericUpDownPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDownPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(150, 20);
            this.numericUpDownPort.TabIndex = 4;
            this.numericUpDownPort.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new System.Drawing.Point(12, 101);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(32, 13);
            this.labelUser.TabIndex = 5;
            this.labelUser.Tag = "CFG_NTRIP_USER";
            this.labelUser.Text = "User:";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(156, 98);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(150, 20);
            this.textBoxUser.TabIndex = 6;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(12, 127);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(56, 13);
            this.labelPassword.TabIndex = 7;
            this.labelPassword.Tag = "CFG_NTRIP_PASSWORD";
            this.labelPassword.Text = "Password:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(156, 124);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(150, 20);
            this.textBoxPassword.TabIndex = 8;
            // 
            // labelMountpoint
            // 
            this.labelMountpoint.AutoSize = true;
            this.labelMountpoint.Location = new System.Drawing.Point(12, 153);
            this.labelMountpoint.Name = "labelMountpoint";
            this.labelMountpoint.Size = new System.Drawing.Size(63, 13);
            this.labelMountpoint.TabIndex = 9;
            this.labelMountpoint.Tag = "CFG_NTRIP_MOUNTPOINT";
            this.labelMountpoint.Text = "Mountpoint:";
            // 
            // comboBoxMountpoint
            // 
            this.comboBoxMountpoint.FormattingEnabled = true;
            this.comboBoxMountpoint.Location = new System.Drawing.Point(156, 150);
            this.comboBoxMountpoint.Name = "comboBoxMountpoint";
            this.comboBoxMountpoint.Size = new System.Drawing.Size(150, 21);
            this.comboBoxMountpoint.TabIndex = 10;
            // 
            // buttonMountpoints
            // 
            this.buttonMountpoints.Location = new System.Drawing.Point(312, 149);
            this.buttonMountpoints.Name = "buttonMountpoints";
            this.buttonMountpoints.Size = new System.Drawing.Size(150, 23);
            this.buttonMountpoints.TabIndex = 11;
            this.buttonMountpoints.Tag = "CFG_NTRIP_GET_MOUNTPOINTS";
            this.buttonMountpoints.Text = "Get mountpoints";
            this.buttonMountpoints.UseVisualStyleBackColor = true;
            this.buttonMountpoints.Click += new System.EventHandler(this.buttonMountpoints_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Location = new System.Drawing.Point(695, 431);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(128, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Tag = "CFG_NTRIP_SAVE";
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonSaveRestart
            // 
            this.buttonSaveRestart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveRestart.Location = new System.Drawing.Point(829, 431);
            this.buttonSaveRestart.Name = "buttonSaveRestart";
            this.buttonSaveRestart.Size = new System.Drawing.Size(128, 23);
            this.buttonSaveRestart.TabIndex = 2;
            this.buttonSaveRestart.Tag = "CFG_NTRIP_SAVE_RESTART";
            this.buttonSaveRestart.Text = "Save and restart";
            this.buttonSaveRestart.UseVisualStyleBackColor = true;
            this.buttonSaveRestart.Click += new System.EventHandler(this.buttonSaveRestart_Click);
            // 
            // CfgNTRIPControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxCaster);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonSaveRestart);
            this.Name = "CfgNTRIPControl";
            this.Size = new System.Drawing.Size(963, 463);
            this.groupBoxCaster.ResumeLayout(false);
            this.groupBoxCaster.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        public CfgNTRIPControl()
        {
            InitializeComponent();
        }

        public override void SetCfg(object cfg)
        {
            base.SetCfg(cfg);
            // A null cfg or one of another type falls back to a new CfgNTRIP, so the controls
            // still get filled.
            CfgNTRIP ntrip = cfg as CfgNTRIP ?? new CfgNTRIP();
            checkBoxEnabled.Checked = ntrip.m_Enabled;
            textBoxHost.Text = ntrip.m_ServerIP ?? "";
            // A missing port takes the default; the clamp keeps the value within 1..65535, e.g. 0
            // becomes 1 and 70000 becomes 65535, since NumericUpDown would throw outside its
            // range.
            int port = ntrip.m_ServerPort ?? CfgNTRIP.m_DefaultServerPort;
            numericUpDownPort.Value = Math.Max(numericUpDownPort.Minimum, Math.Min(numericUpDownPort.Maximum, port));
            textBoxUser.Text = ntrip.m_User ?? "";
            textBoxPassword.Text = ntrip.m_Password ?? "";
            // Drops a mountpoint selected before, so that the text read is the one shown.
            comboBoxMountpoint.SelectedIndex = -1;
            // Set after SelectedIndex = -1, so the stored mountpoint text replaces any earlier
            // selection.
            comboBoxMountpoint.Text = ntrip.m_Mountpoint ?? "";
        }

        /// <summary>Returns the configuration as edited in the controls.</summary>
        public override object GetCfg()
        {
            // A new object on every call; host and mountpoint are trimmed, but user and password
            // are kept exactly as typed.
            CfgNTRIP ntrip = new CfgNTRIP();
            ntrip.m_Enabled = checkBoxEnabled.Checked;
            ntrip.m_ServerIP = textBoxHost.Text.Trim();
            // The cast cannot overflow because the spin box is limited to 1..65535.
            ntrip.m_ServerPort = (int)numericUpDownPort.Value;
            ntrip.m_User = textBoxUser.Text;
            ntrip.m_Password = textBoxPassword.Text;
            ntrip.m_Mountpoint = comboBoxMountpoint.Text.Trim();
            return ntrip;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            OnWrite(GetCfg(), false);
        }

        private void buttonSaveRestart_Click(object sender, EventArgs e)
        {
            OnWrite(GetCfg(), true);
        }

        /// <summary>
        /// Starts the source table request; the answer comes through SourceTableDone on a worker thread.
        /// </summary>
        private void buttonMountpoints_Click(object sender, EventArgs e)
        {
            // Signalled by the callback, so the click handler can tell whether an answer arrived
            // even though no request is pending.
            ManualResetEvent answered = new ManualResetEvent(false);
            bool pending;
            string error = null;
            try
            {
                pending = NTRIPGetSourceTable.GetListSourceTable(textBoxHost.Text.Trim(), (uint)numericUpDownPort.Value,
                    (ok, stream, code, message) =>
                    {
                        // Set before SourceTableDone because that method blocks in Invoke until
                        // the UI thread is free; the UI thread may be waiting below, and
                        // signalling later would make that wait run the full second.
                        answered.Set();
                        SourceTableDone(ok, stream, code, message);
                    });
            }
            catch (Exception ex)
            {
                // Treated like a request that was not started, so the exception text becomes the
                // failure message.
                pending = false;
                error = ex.Message;
            }
            // A request that ended before GetListSourceTable returned may still have answered.
            if (!pending && !answered.WaitOne(1000))
            {
                // Shows the failure at once and leaves the button enabled; the error may be empty
                // when GetListSourceTable just returned false.
                ShowMountpoints(null, error ?? "");
                return;
            }
            // Disabled until ShowMountpoints runs, so a second request is not started meanwhile.
            buttonMountpoints.Enabled = false;
        }

        private void SourceTableDone(bool ok, Stream stream, int code, string message)
        {
            List<NTRIPGetSourceTableRow> rows = null;
            // Failure text is the message or, without one, the status, e.g. code 404 gives "HTTP
            // 404"; on success it starts empty.
            string error = ok ? "" : (message ?? "HTTP " + code);
            if (ok)
            {
                try
                {
                    // The stream is disposed here after parsing; a parse exception leaves rows
                    // null, so the fetch is shown as failed.
                    using (stream)
                    {
                        rows = NTRIPGetSourceTable.ParseLinesFromSourceTable(stream, "STR");
                    }
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                }
            }
            try
            {
                // Runs ShowMountpoints on the UI thread because the controls may only be touched
                // there.
                Invoke((MethodInvoker)(() => ShowMountpoints(rows, error)));
            }
            catch (InvalidOperationException)
            {
                // The control is gone (window closed).
            }
        }

        /// <summary>
        /// Offers the fetched mountpoints; rows is null when the fetch failed.
        /// </summary>
        private void ShowMountpoints(List<NTRIPGetSourceTableRow> rows, string error)
        {
            // Re-enabled first, so the button works again after a failure too.
            buttonMountpoints.Enabled = true;
            // Names the caster in messages, e.g. "caster.example:2101".
            string caster = textBoxHost.Text.Trim() + ":" + numericUpDownPort.Value;
            if (rows == null)
            {
                MessageBox.Show(string.Format(Common.GetLocalizedString("CFG_NTRIP_POPUP_SOURCETABLE_FAILED"), caster, error),
                    Common.GetLocalizedString("CFG_ERR_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The current text is kept and put back after the items are replaced, so a typed
            // mountpoint survives the refresh.
            string mountpoint = comboBoxMountpoint.Text;
            comboBoxMountpoint.Items.Clear();
            foreach (NTRIPGetSourceTableRow row in rows)
            {
                // Rows whose text is empty are skipped, since they would show as blank entries.
                if (!string.IsNullOrEmpty(row.ToString())) comboBoxMountpoint.Items.Add(row);
            }
            comboBoxMountpoint.Text = mountpoint;

            // A table without usable rows counts as an answer, not a failure, so it gets an
            // information message.
            if (comboBoxMountpoint.Items.Count == 0)
            {
                MessageBox.Show(string.Format(Common.GetLocalizedString("CFG_NTRIP_POPUP_NO_MOUNTPOINTS"), caster),
                    Common.GetLocalizedString("CFG_NTRIP_TAB_NAME"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            comboBoxMountpoint.Focus();
            // Opens the list so the user can pick a mountpoint straight away.
            comboBoxMountpoint.DroppedDown = true;
        }
    }
}
