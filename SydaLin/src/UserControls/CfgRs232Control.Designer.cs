namespace SydaLin.UserControls
{
    partial class CfgRs232Control
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBoxStartupMode;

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
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBoxStartupMode = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(344, 204);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(210, 204);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(6, 133);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(80, 17);
            this.checkBox2.TabIndex = 3;
            this.checkBox2.Tag = "CFG_RS_232_LOCK_COMMANDS";
            this.checkBox2.Text = "checkBox2";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBoxStartupMode
            // 
            this.checkBoxStartupMode.AutoSize = true;
            this.checkBoxStartupMode.Location = new System.Drawing.Point(6, 156);
            this.checkBoxStartupMode.Name = "checkBoxStartupMode";
            this.checkBoxStartupMode.Size = new System.Drawing.Size(128, 17);
            this.checkBoxStartupMode.TabIndex = 4;
            this.checkBoxStartupMode.Tag = "CFG_RS_232_START_UP_MODE";
            this.checkBoxStartupMode.Text = "AT mode after startup";
            this.checkBoxStartupMode.UseVisualStyleBackColor = true;
            // 
            // CfgRs232Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxStartupMode);
            this.Controls.Add(this.checkBox2);
            this.Name = "CfgRs232Control";
            this.Size = new System.Drawing.Size(475, 230);
            this.Controls.SetChildIndex(this.checkBox2, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.button2, 0);
            this.Controls.SetChildIndex(this.checkBoxStartupMode, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
