namespace Communication
{
    partial class SerialSettingsCtrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.labelCom = new System.Windows.Forms.Label();
            this.cbCom = new System.Windows.Forms.ComboBox();
            this.labelBaudRate = new System.Windows.Forms.Label();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.labelDataBits = new System.Windows.Forms.Label();
            this.cbDataBits = new System.Windows.Forms.ComboBox();
            this.labelStopBits = new System.Windows.Forms.Label();
            this.cbStopBits = new System.Windows.Forms.ComboBox();
            this.labelParity = new System.Windows.Forms.Label();
            this.cbParity = new System.Windows.Forms.ComboBox();
            this.labelHandShake = new System.Windows.Forms.Label();
            this.cbHandShake = new System.Windows.Forms.ComboBox();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.textBoxTimeout = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelCom
            // 
            this.labelCom.Location = new System.Drawing.Point(3, 9);
            this.labelCom.Name = "labelCom";
            this.labelCom.Size = new System.Drawing.Size(100, 13);
            this.labelCom.TabIndex = 0;
            this.labelCom.Tag = "COMM_CFG_SERIAL_PORT";
            this.labelCom.Text = "Port";
            // 
            // cbCom
            // 
            this.cbCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCom.FormattingEnabled = true;
            this.cbCom.Location = new System.Drawing.Point(110, 6);
            this.cbCom.Name = "cbCom";
            this.cbCom.Size = new System.Drawing.Size(140, 21);
            this.cbCom.TabIndex = 1;
            // 
            // labelBaudRate
            // 
            this.labelBaudRate.Location = new System.Drawing.Point(3, 36);
            this.labelBaudRate.Name = "labelBaudRate";
            this.labelBaudRate.Size = new System.Drawing.Size(100, 13);
            this.labelBaudRate.TabIndex = 2;
            this.labelBaudRate.Tag = "COMM_CFG_SERIAL_BAUDRATE";
            this.labelBaudRate.Text = "Baud rate";
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRate.FormattingEnabled = true;
            this.cbBaudRate.Location = new System.Drawing.Point(110, 33);
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.Size = new System.Drawing.Size(140, 21);
            this.cbBaudRate.TabIndex = 3;
            // 
            // labelDataBits
            // 
            this.labelDataBits.Location = new System.Drawing.Point(3, 63);
            this.labelDataBits.Name = "labelDataBits";
            this.labelDataBits.Size = new System.Drawing.Size(100, 13);
            this.labelDataBits.TabIndex = 4;
            this.labelDataBits.Tag = "COMM_CFG_SERIAL_DATABITS";
            this.labelDataBits.Text = "Data bits";
            // 
            // cbDataBits
            // 
            this.cbDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDataBits.FormattingEnabled = true;
            this.cbDataBits.Location = new System.Drawing.Point(110, 60);
            this.cbDataBits.Name = "cbDataBits";
            this.cbDataBits.Size = new System.Drawing.Size(140, 21);
            this.cbDataBits.TabIndex = 5;
            // 
            // labelStopBits
            // 
            this.labelStopBits.Location = new System.Drawing.Point(3, 90);
            this.labelStopBits.Name = "labelStopBits";
            this.labelStopBits.Size = new System.Drawing.Size(100, 13);
            this.labelStopBits.TabIndex = 6;
            this.labelStopBits.Tag = "COMM_CFG_SERIAL_STOPBITS";
            this.labelStopBits.Text = "Stop bits";
            // 
            // cbStopBits
            // 
            this.cbStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStopBits.FormattingEnabled = true;
            this.cbStopBits.Location = new System.Drawing.Point(110, 87);
            this.cbStopBits.Name = "cbStopBits";
            this.cbStopBits.Size = new System.Drawing.Size(140, 21);
            this.cbStopBits.TabIndex = 7;
            // 
            // labelParity
            // 
            this.labelParity.Location = new System.Drawing.Point(3, 117);
            this.labelParity.Name = "labelParity";
            this.labelParity.Size = new System.Drawing.Size(100, 13);
            this.labelParity.TabIndex = 8;
            this.labelParity.Tag = "COMM_CFG_SERIAL_PARITY";
            this.labelParity.Text = "Parity";
            // 
            // cbParity
            // 
            this.cbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParity.FormattingEnabled = true;
            this.cbParity.Location = new System.Drawing.Point(110, 114);
            this.cbParity.Name = "cbParity";
            this.cbParity.Size = new System.Drawing.Size(140, 21);
            this.cbParity.TabIndex = 9;
            // 
            // labelHandShake
            // 
            this.labelHandShake.Location = new System.Drawing.Point(3, 144);
            this.labelHandShake.Name = "labelHandShake";
            this.labelHandShake.Size = new System.Drawing.Size(100, 13);
            this.labelHandShake.TabIndex = 10;
            this.labelHandShake.Tag = "COMM_CFG_SERIAL_FLOWCONTROL";
            this.labelHandShake.Text = "Flow control";
            // 
            // cbHandShake
            // 
            this.cbHandShake.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHandShake.FormattingEnabled = true;
            this.cbHandShake.Location = new System.Drawing.Point(110, 141);
            this.cbHandShake.Name = "cbHandShake";
            this.cbHandShake.Size = new System.Drawing.Size(140, 21);
            this.cbHandShake.TabIndex = 11;
            // 
            // labelTimeout
            // 
            this.labelTimeout.Location = new System.Drawing.Point(3, 171);
            this.labelTimeout.Name = "labelTimeout";
            this.labelTimeout.Size = new System.Drawing.Size(100, 13);
            this.labelTimeout.TabIndex = 12;
            this.labelTimeout.Tag = "COMM_CFG_SERIAL_TIMEOUT";
            this.labelTimeout.Text = "Timeout [ms]";
            // 
            // textBoxTimeout
            // 
            this.textBoxTimeout.Location = new System.Drawing.Point(110, 168);
            this.textBoxTimeout.Name = "textBoxTimeout";
            this.textBoxTimeout.Size = new System.Drawing.Size(140, 20);
            this.textBoxTimeout.TabIndex = 13;
            // 
            // SerialSettingsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbCom);
            this.Controls.Add(this.labelCom);
            this.Controls.Add(this.cbBaudRate);
            this.Controls.Add(this.labelBaudRate);
            this.Controls.Add(this.cbDataBits);
            this.Controls.Add(this.labelDataBits);
            this.Controls.Add(this.cbStopBits);
            this.Controls.Add(this.labelStopBits);
            this.Controls.Add(this.cbParity);
            this.Controls.Add(this.labelParity);
            this.Controls.Add(this.cbHandShake);
            this.Controls.Add(this.labelHandShake);
            this.Controls.Add(this.textBoxTimeout);
            this.Controls.Add(this.labelTimeout);
            this.Name = "SerialSettingsCtrl";
            this.Size = new System.Drawing.Size(256, 192);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelCom;
        public System.Windows.Forms.ComboBox cbCom;
        private System.Windows.Forms.Label labelBaudRate;
        public System.Windows.Forms.ComboBox cbBaudRate;
        private System.Windows.Forms.Label labelDataBits;
        public System.Windows.Forms.ComboBox cbDataBits;
        private System.Windows.Forms.Label labelStopBits;
        public System.Windows.Forms.ComboBox cbStopBits;
        private System.Windows.Forms.Label labelParity;
        public System.Windows.Forms.ComboBox cbParity;
        private System.Windows.Forms.Label labelHandShake;
        public System.Windows.Forms.ComboBox cbHandShake;
        private System.Windows.Forms.Label labelTimeout;
        public System.Windows.Forms.TextBox textBoxTimeout;
    }
}
