namespace Communication
{
    partial class CommSettings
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
            this.checkBoxCaptureLog = new System.Windows.Forms.CheckBox();
            this.checkBoxSeparateLog = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBoxCaptureLog
            // 
            this.checkBoxCaptureLog.Location = new System.Drawing.Point(3, 6);
            this.checkBoxCaptureLog.Name = "checkBoxCaptureLog";
            this.checkBoxCaptureLog.Size = new System.Drawing.Size(250, 17);
            this.checkBoxCaptureLog.TabIndex = 0;
            this.checkBoxCaptureLog.Tag = "COMM_CFG_CAPTURE_LOG";
            this.checkBoxCaptureLog.Text = "Write the communication log";
            this.checkBoxCaptureLog.UseVisualStyleBackColor = true;
            this.checkBoxCaptureLog.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxSeparateLog
            // 
            this.checkBoxSeparateLog.Location = new System.Drawing.Point(3, 29);
            this.checkBoxSeparateLog.Name = "checkBoxSeparateLog";
            this.checkBoxSeparateLog.Size = new System.Drawing.Size(250, 17);
            this.checkBoxSeparateLog.TabIndex = 1;
            this.checkBoxSeparateLog.Tag = "COMM_CFG_LOG_SEPARATE";
            this.checkBoxSeparateLog.Text = "A new log file for each connection";
            this.checkBoxSeparateLog.UseVisualStyleBackColor = true;
            this.checkBoxSeparateLog.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // CommSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxSeparateLog);
            this.Controls.Add(this.checkBoxCaptureLog);
            this.Name = "CommSettings";
            this.Size = new System.Drawing.Size(256, 52);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxCaptureLog;
        private System.Windows.Forms.CheckBox checkBoxSeparateLog;
    }
}
