namespace SydaLin
{
    partial class CfgModeControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxMode;
        private System.Windows.Forms.Label labelMode;
        private System.Windows.Forms.ComboBox comboBoxMode;
        private System.Windows.Forms.GroupBox groupBoxGprs;
        private System.Windows.Forms.Label labelApn;
        private System.Windows.Forms.TextBox textBoxApn;
        private System.Windows.Forms.Label labelUser;
        private System.Windows.Forms.TextBox textBoxUser;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.GroupBox groupBoxServer;
        private System.Windows.Forms.Label labelServerIp;
        private System.Windows.Forms.TextBox textBoxServerIp;
        private System.Windows.Forms.Label labelServerPort;
        private System.Windows.Forms.NumericUpDown numericUpDownServerPort;
        private System.Windows.Forms.GroupBox groupBoxTerminal;
        private System.Windows.Forms.Label labelLocalIp;
        private System.Windows.Forms.TextBox textBoxLocalIp;
        private System.Windows.Forms.Label labelSimPin;
        private System.Windows.Forms.TextBox textBoxSimPin;
        private System.Windows.Forms.Label labelAuthPassword;
        private System.Windows.Forms.TextBox textBoxAuthPassword;
        private System.Windows.Forms.Label labelRingCount;
        private System.Windows.Forms.NumericUpDown numericUpDownRingCount;
        private System.Windows.Forms.GroupBox groupBoxEncryption;
        private System.Windows.Forms.CheckBox checkBoxEncryption;
        private System.Windows.Forms.Label labelKey;
        private System.Windows.Forms.TextBox textBoxKey;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonSaveRestart;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxMode = new System.Windows.Forms.GroupBox();
            this.labelMode = new System.Windows.Forms.Label();
            this.comboBoxMode = new System.Windows.Forms.ComboBox();
            this.groupBoxGprs = new System.Windows.Forms.GroupBox();
            this.labelApn = new System.Windows.Forms.Label();
            this.textBoxApn = new System.Windows.Forms.TextBox();
            this.labelUser = new System.Windows.Forms.Label();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.groupBoxServer = new System.Windows.Forms.GroupBox();
            this.labelServerIp = new System.Windows.Forms.Label();
            this.textBoxServerIp = new System.Windows.Forms.TextBox();
            this.labelServerPort = new System.Windows.Forms.Label();
            this.numericUpDownServerPort = new System.Windows.Forms.NumericUpDown();
            this.groupBoxTerminal = new System.Windows.Forms.GroupBox();
            this.labelLocalIp = new System.Windows.Forms.Label();
            this.textBoxLocalIp = new System.Windows.Forms.TextBox();
            this.labelSimPin = new System.Windows.Forms.Label();
            this.textBoxSimPin = new System.Windows.Forms.TextBox();
            this.labelAuthPassword = new System.Windows.Forms.Label();
            this.textBoxAuthPassword = new System.Windows.Forms.TextBox();
            this.labelRingCount = new System.Windows.Forms.Label();
            this.numericUpDownRingCount = new System.Windows.Forms.NumericUpDown();
            this.groupBoxEncryption = new System.Windows.Forms.GroupBox();
            this.checkBoxEncryption = new System.Windows.Forms.CheckBox();
            this.labelKey = new System.Windows.Forms.Label();
            this.textBoxKey = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonSaveRestart = new System.Windows.Forms.Button();
            this.groupBoxMode.SuspendLayout();
            this.groupBoxGprs.SuspendLayout();
            this.groupBoxServer.SuspendLayout();
            this.groupBoxTerminal.SuspendLayout();
            this.groupBoxEncryption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownServerPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRingCount)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxMode
            // 
            this.groupBoxMode.Controls.Add(this.labelMode);
            this.groupBoxMode.Controls.Add(this.comboBoxMode);
            this.groupBoxMode.Location = new System.Drawing.Point(3, 3);
            this.groupBoxMode.Name = "groupBoxMode";
            this.groupBoxMode.Size = new System.Drawing.Size(310, 50);
            this.groupBoxMode.TabIndex = 0;
            this.groupBoxMode.TabStop = false;
            this.groupBoxMode.Tag = "CFG_MODE_TITLE";
            this.groupBoxMode.Text = "Operating mode";
            // 
            // labelMode
            // 
            this.labelMode.AutoSize = true;
            this.labelMode.Location = new System.Drawing.Point(6, 22);
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size(30, 13);
            this.labelMode.TabIndex = 0;
            this.labelMode.Tag = "CFG_MODE_MODE";
            this.labelMode.Text = "Mode:";
            // 
            // comboBoxMode
            // 
            this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMode.FormattingEnabled = true;
            this.comboBoxMode.Location = new System.Drawing.Point(130, 19);
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.Size = new System.Drawing.Size(170, 21);
            this.comboBoxMode.TabIndex = 1;
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMode_SelectedIndexChanged);
            // 
            // groupBoxGprs
            // 
            this.groupBoxGprs.Controls.Add(this.labelApn);
            this.groupBoxGprs.Controls.Add(this.textBoxApn);
            this.groupBoxGprs.Controls.Add(this.labelUser);
            this.groupBoxGprs.Controls.Add(this.textBoxUser);
            this.groupBoxGprs.Controls.Add(this.labelPassword);
            this.groupBoxGprs.Controls.Add(this.textBoxPassword);
            this.groupBoxGprs.Location = new System.Drawing.Point(3, 59);
            this.groupBoxGprs.Name = "groupBoxGprs";
            this.groupBoxGprs.Size = new System.Drawing.Size(310, 100);
            this.groupBoxGprs.TabIndex = 1;
            this.groupBoxGprs.TabStop = false;
            this.groupBoxGprs.Tag = "CFG_MODE_GPRS";
            this.groupBoxGprs.Text = "GPRS";
            // 
            // labelApn
            // 
            this.labelApn.AutoSize = true;
            this.labelApn.Location = new System.Drawing.Point(6, 22);
            this.labelApn.Name = "labelApn";
            this.labelApn.Size = new System.Drawing.Size(24, 13);
            this.labelApn.TabIndex = 0;
            this.labelApn.Tag = "CFG_MODE_APN";
            this.labelApn.Text = "APN:";
            // 
            // textBoxApn
            // 
            this.textBoxApn.Location = new System.Drawing.Point(130, 19);
            this.textBoxApn.Name = "textBoxApn";
            this.textBoxApn.Size = new System.Drawing.Size(170, 20);
            this.textBoxApn.TabIndex = 1;
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new System.Drawing.Point(6, 48);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(30, 13);
            this.labelUser.TabIndex = 2;
            this.labelUser.Tag = "CFG_MODE_GPRS_USER";
            this.labelUser.Text = "User:";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(130, 45);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(170, 20);
            this.textBoxUser.TabIndex = 3;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(6, 74);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(54, 13);
            this.labelPassword.TabIndex = 4;
            this.labelPassword.Tag = "CFG_MODE_GPRS_PASSWORD";
            this.labelPassword.Text = "Password:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(130, 71);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(170, 20);
            this.textBoxPassword.TabIndex = 5;
            // 
            // groupBoxServer
            // 
            this.groupBoxServer.Controls.Add(this.labelServerIp);
            this.groupBoxServer.Controls.Add(this.textBoxServerIp);
            this.groupBoxServer.Controls.Add(this.labelServerPort);
            this.groupBoxServer.Controls.Add(this.numericUpDownServerPort);
            this.groupBoxServer.Location = new System.Drawing.Point(3, 165);
            this.groupBoxServer.Name = "groupBoxServer";
            this.groupBoxServer.Size = new System.Drawing.Size(310, 74);
            this.groupBoxServer.TabIndex = 2;
            this.groupBoxServer.TabStop = false;
            this.groupBoxServer.Tag = "CFG_MODE_SERVER";
            this.groupBoxServer.Text = "Server";
            // 
            // labelServerIp
            // 
            this.labelServerIp.AutoSize = true;
            this.labelServerIp.Location = new System.Drawing.Point(6, 22);
            this.labelServerIp.Name = "labelServerIp";
            this.labelServerIp.Size = new System.Drawing.Size(90, 13);
            this.labelServerIp.TabIndex = 0;
            this.labelServerIp.Tag = "CFG_MODE_SERVER_IP";
            this.labelServerIp.Text = "Server address:";
            // 
            // textBoxServerIp
            // 
            this.textBoxServerIp.Location = new System.Drawing.Point(130, 19);
            this.textBoxServerIp.Name = "textBoxServerIp";
            this.textBoxServerIp.Size = new System.Drawing.Size(170, 20);
            this.textBoxServerIp.TabIndex = 1;
            // 
            // labelServerPort
            // 
            this.labelServerPort.AutoSize = true;
            this.labelServerPort.Location = new System.Drawing.Point(6, 48);
            this.labelServerPort.Name = "labelServerPort";
            this.labelServerPort.Size = new System.Drawing.Size(72, 13);
            this.labelServerPort.TabIndex = 2;
            this.labelServerPort.Tag = "CFG_MODE_SERVER_PORT";
            this.labelServerPort.Text = "Server port:";
            // 
            // numericUpDownServerPort
            // 
            this.numericUpDownServerPort.Location = new System.Drawing.Point(130, 45);
            this.numericUpDownServerPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownServerPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownServerPort.Name = "numericUpDownServerPort";
            this.numericUpDownServerPort.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownServerPort.TabIndex = 3;
            // 
            // groupBoxTerminal
            // 
            this.groupBoxTerminal.Controls.Add(this.labelLocalIp);
            this.groupBoxTerminal.Controls.Add(this.textBoxLocalIp);
            this.groupBoxTerminal.Controls.Add(this.labelSimPin);
            this.groupBoxTerminal.Controls.Add(this.textBoxSimPin);
            this.groupBoxTerminal.Controls.Add(this.labelAuthPassword);
            this.groupBoxTerminal.Controls.Add(this.textBoxAuthPassword);
            this.groupBoxTerminal.Controls.Add(this.labelRingCount);
            this.groupBoxTerminal.Controls.Add(this.numericUpDownRingCount);
            this.groupBoxTerminal.Location = new System.Drawing.Point(319, 3);
            this.groupBoxTerminal.Name = "groupBoxTerminal";
            this.groupBoxTerminal.Size = new System.Drawing.Size(310, 126);
            this.groupBoxTerminal.TabIndex = 3;
            this.groupBoxTerminal.TabStop = false;
            this.groupBoxTerminal.Tag = "CFG_MODE_TERMINAL";
            this.groupBoxTerminal.Text = "Terminal";
            // 
            // labelLocalIp
            // 
            this.labelLocalIp.AutoSize = true;
            this.labelLocalIp.Location = new System.Drawing.Point(6, 22);
            this.labelLocalIp.Name = "labelLocalIp";
            this.labelLocalIp.Size = new System.Drawing.Size(54, 13);
            this.labelLocalIp.TabIndex = 0;
            this.labelLocalIp.Tag = "CFG_MODE_LOCAL_IP";
            this.labelLocalIp.Text = "Local IP:";
            // 
            // textBoxLocalIp
            // 
            this.textBoxLocalIp.Location = new System.Drawing.Point(130, 19);
            this.textBoxLocalIp.Name = "textBoxLocalIp";
            this.textBoxLocalIp.Size = new System.Drawing.Size(170, 20);
            this.textBoxLocalIp.TabIndex = 1;
            // 
            // labelSimPin
            // 
            this.labelSimPin.AutoSize = true;
            this.labelSimPin.Location = new System.Drawing.Point(6, 48);
            this.labelSimPin.Name = "labelSimPin";
            this.labelSimPin.Size = new System.Drawing.Size(48, 13);
            this.labelSimPin.TabIndex = 2;
            this.labelSimPin.Tag = "CFG_MODE_SIM_PIN";
            this.labelSimPin.Text = "SIM PIN:";
            // 
            // textBoxSimPin
            // 
            this.textBoxSimPin.Location = new System.Drawing.Point(130, 45);
            this.textBoxSimPin.Name = "textBoxSimPin";
            this.textBoxSimPin.Size = new System.Drawing.Size(170, 20);
            this.textBoxSimPin.TabIndex = 3;
            // 
            // labelAuthPassword
            // 
            this.labelAuthPassword.AutoSize = true;
            this.labelAuthPassword.Location = new System.Drawing.Point(6, 74);
            this.labelAuthPassword.Name = "labelAuthPassword";
            this.labelAuthPassword.Size = new System.Drawing.Size(96, 13);
            this.labelAuthPassword.TabIndex = 4;
            this.labelAuthPassword.Tag = "CFG_MODE_AUTH_PASSWORD";
            this.labelAuthPassword.Text = "Access password:";
            // 
            // textBoxAuthPassword
            // 
            this.textBoxAuthPassword.Location = new System.Drawing.Point(130, 71);
            this.textBoxAuthPassword.Name = "textBoxAuthPassword";
            this.textBoxAuthPassword.Size = new System.Drawing.Size(170, 20);
            this.textBoxAuthPassword.TabIndex = 5;
            // 
            // labelRingCount
            // 
            this.labelRingCount.AutoSize = true;
            this.labelRingCount.Location = new System.Drawing.Point(6, 100);
            this.labelRingCount.Name = "labelRingCount";
            this.labelRingCount.Size = new System.Drawing.Size(96, 13);
            this.labelRingCount.TabIndex = 6;
            this.labelRingCount.Tag = "CFG_MODE_RING_COUNT";
            this.labelRingCount.Text = "Rings to answer:";
            // 
            // numericUpDownRingCount
            // 
            this.numericUpDownRingCount.Location = new System.Drawing.Point(130, 97);
            this.numericUpDownRingCount.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownRingCount.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownRingCount.Name = "numericUpDownRingCount";
            this.numericUpDownRingCount.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownRingCount.TabIndex = 7;
            // 
            // groupBoxEncryption
            // 
            this.groupBoxEncryption.Controls.Add(this.checkBoxEncryption);
            this.groupBoxEncryption.Controls.Add(this.labelKey);
            this.groupBoxEncryption.Controls.Add(this.textBoxKey);
            this.groupBoxEncryption.Location = new System.Drawing.Point(319, 135);
            this.groupBoxEncryption.Name = "groupBoxEncryption";
            this.groupBoxEncryption.Size = new System.Drawing.Size(310, 74);
            this.groupBoxEncryption.TabIndex = 4;
            this.groupBoxEncryption.TabStop = false;
            this.groupBoxEncryption.Tag = "CFG_MODE_ENCRYPTION";
            this.groupBoxEncryption.Text = "Encryption";
            // 
            // checkBoxEncryption
            // 
            this.checkBoxEncryption.AutoSize = true;
            this.checkBoxEncryption.Location = new System.Drawing.Point(9, 19);
            this.checkBoxEncryption.Name = "checkBoxEncryption";
            this.checkBoxEncryption.Size = new System.Drawing.Size(86, 17);
            this.checkBoxEncryption.TabIndex = 0;
            this.checkBoxEncryption.Tag = "CFG_MODE_ENCRYPTION_ENABLED";
            this.checkBoxEncryption.Text = "Encrypt data";
            this.checkBoxEncryption.UseVisualStyleBackColor = true;
            this.checkBoxEncryption.CheckedChanged += new System.EventHandler(this.checkBoxEncryption_CheckedChanged);
            // 
            // labelKey
            // 
            this.labelKey.AutoSize = true;
            this.labelKey.Location = new System.Drawing.Point(6, 48);
            this.labelKey.Name = "labelKey";
            this.labelKey.Size = new System.Drawing.Size(24, 13);
            this.labelKey.TabIndex = 1;
            this.labelKey.Tag = "CFG_MODE_ENCRYPTION_KEY";
            this.labelKey.Text = "Key:";
            // 
            // textBoxKey
            // 
            this.textBoxKey.Location = new System.Drawing.Point(130, 45);
            this.textBoxKey.Name = "textBoxKey";
            this.textBoxKey.Size = new System.Drawing.Size(170, 20);
            this.textBoxKey.TabIndex = 2;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(501, 245);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(128, 23);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Tag = "CFG_MODE_SAVE";
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonSaveRestart
            // 
            this.buttonSaveRestart.Location = new System.Drawing.Point(367, 245);
            this.buttonSaveRestart.Name = "buttonSaveRestart";
            this.buttonSaveRestart.Size = new System.Drawing.Size(128, 23);
            this.buttonSaveRestart.TabIndex = 6;
            this.buttonSaveRestart.Tag = "CFG_MODE_SAVE_RESTART";
            this.buttonSaveRestart.Text = "Save and restart";
            this.buttonSaveRestart.UseVisualStyleBackColor = true;
            this.buttonSaveRestart.Click += new System.EventHandler(this.buttonSaveRestart_Click);
            // 
            // CfgModeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonSaveRestart);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupBoxEncryption);
            this.Controls.Add(this.groupBoxTerminal);
            this.Controls.Add(this.groupBoxServer);
            this.Controls.Add(this.groupBoxGprs);
            this.Controls.Add(this.groupBoxMode);
            this.Name = "CfgModeControl";
            this.Size = new System.Drawing.Size(632, 275);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownServerPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRingCount)).EndInit();
            this.groupBoxMode.ResumeLayout(false);
            this.groupBoxMode.PerformLayout();
            this.groupBoxGprs.ResumeLayout(false);
            this.groupBoxGprs.PerformLayout();
            this.groupBoxServer.ResumeLayout(false);
            this.groupBoxServer.PerformLayout();
            this.groupBoxTerminal.ResumeLayout(false);
            this.groupBoxTerminal.PerformLayout();
            this.groupBoxEncryption.ResumeLayout(false);
            this.groupBoxEncryption.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
