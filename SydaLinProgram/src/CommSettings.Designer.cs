namespace SydaLinProgram
{
    partial class CommSettings
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxType;
        private System.Windows.Forms.RadioButton radioButtonTelnet;
        private System.Windows.Forms.RadioButton radioButtonSerial;
        private System.Windows.Forms.GroupBox groupBoxSerial;
        private Communication.SerialSettingsCtrl serialSettingsCtrl;
        private System.Windows.Forms.GroupBox groupBoxTelnet;
        private Communication.TelnetSettings telnetSettings;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBoxType = new System.Windows.Forms.GroupBox();
            this.radioButtonTelnet = new System.Windows.Forms.RadioButton();
            this.radioButtonSerial = new System.Windows.Forms.RadioButton();
            this.groupBoxSerial = new System.Windows.Forms.GroupBox();
            this.serialSettingsCtrl = new Communication.SerialSettingsCtrl();
            this.groupBoxTelnet = new System.Windows.Forms.GroupBox();
            this.telnetSettings = new Communication.TelnetSettings();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxType.SuspendLayout();
            this.groupBoxSerial.SuspendLayout();
            this.groupBoxTelnet.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxType
            // 
            this.groupBoxType.Controls.Add(this.radioButtonSerial);
            this.groupBoxType.Controls.Add(this.radioButtonTelnet);
            this.groupBoxType.Location = new System.Drawing.Point(12, 12);
            this.groupBoxType.Name = "groupBoxType";
            this.groupBoxType.Size = new System.Drawing.Size(538, 48);
            this.groupBoxType.TabIndex = 0;
            this.groupBoxType.TabStop = false;
            this.groupBoxType.Tag = "COMM_CFG_TYPE";
            this.groupBoxType.Text = "Connection";
            // 
            // radioButtonTelnet
            // 
            this.radioButtonTelnet.Location = new System.Drawing.Point(12, 20);
            this.radioButtonTelnet.Name = "radioButtonTelnet";
            this.radioButtonTelnet.Size = new System.Drawing.Size(240, 17);
            this.radioButtonTelnet.TabIndex = 0;
            this.radioButtonTelnet.TabStop = true;
            this.radioButtonTelnet.Tag = "COMM_CFG_TYPE_TELNET";
            this.radioButtonTelnet.Text = "TCP/IP";
            this.radioButtonTelnet.UseVisualStyleBackColor = true;
            // 
            // radioButtonSerial
            // 
            this.radioButtonSerial.Location = new System.Drawing.Point(284, 20);
            this.radioButtonSerial.Name = "radioButtonSerial";
            this.radioButtonSerial.Size = new System.Drawing.Size(240, 17);
            this.radioButtonSerial.TabIndex = 1;
            this.radioButtonSerial.TabStop = true;
            this.radioButtonSerial.Tag = "COMM_CFG_TYPE_SERIAL";
            this.radioButtonSerial.Text = "Serial port";
            this.radioButtonSerial.UseVisualStyleBackColor = true;
            // 
            // groupBoxTelnet
            // 
            this.groupBoxTelnet.Controls.Add(this.telnetSettings);
            this.groupBoxTelnet.Location = new System.Drawing.Point(12, 66);
            this.groupBoxTelnet.Name = "groupBoxTelnet";
            this.groupBoxTelnet.Size = new System.Drawing.Size(266, 84);
            this.groupBoxTelnet.TabIndex = 1;
            this.groupBoxTelnet.TabStop = false;
            this.groupBoxTelnet.Tag = "COMM_CFG_TELNET";
            this.groupBoxTelnet.Text = "TCP/IP settings";
            // 
            // telnetSettings
            // 
            this.telnetSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.telnetSettings.Location = new System.Drawing.Point(3, 16);
            this.telnetSettings.Name = "telnetSettings";
            this.telnetSettings.Size = new System.Drawing.Size(260, 65);
            this.telnetSettings.TabIndex = 0;
            // 
            // groupBoxSerial
            // 
            this.groupBoxSerial.Controls.Add(this.serialSettingsCtrl);
            this.groupBoxSerial.Location = new System.Drawing.Point(284, 66);
            this.groupBoxSerial.Name = "groupBoxSerial";
            this.groupBoxSerial.Size = new System.Drawing.Size(266, 216);
            this.groupBoxSerial.TabIndex = 2;
            this.groupBoxSerial.TabStop = false;
            this.groupBoxSerial.Tag = "COMM_CFG_SERIAL";
            this.groupBoxSerial.Text = "Serial port settings";
            // 
            // serialSettingsCtrl
            // 
            this.serialSettingsCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serialSettingsCtrl.Location = new System.Drawing.Point(3, 16);
            this.serialSettingsCtrl.Name = "serialSettingsCtrl";
            this.serialSettingsCtrl.Size = new System.Drawing.Size(260, 197);
            this.serialSettingsCtrl.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(394, 292);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Tag = "GEN_OK";
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(475, 292);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Tag = "GEN_CANCEL";
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // CommSettings
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(562, 327);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBoxSerial);
            this.Controls.Add(this.groupBoxTelnet);
            this.Controls.Add(this.groupBoxType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "COMM_CFG_TITLE";
            this.Text = "Communication settings";
            this.Load += new System.EventHandler(this.CommSettings_Load);
            this.groupBoxType.ResumeLayout(false);
            this.groupBoxSerial.ResumeLayout(false);
            this.groupBoxTelnet.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
