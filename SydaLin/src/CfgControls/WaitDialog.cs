/*
 * Shows a fixed-size, centered wait window with a message and an optional progress bar. The
 * constructor builds the controls, passes the form to CommonUtils.National.SetTexts, then sets the
 * message and hides the bar. Callers then change the message and the progress as work goes on.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SydaLin.CfgControls
{
    public class WaitDialog : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.ProgressBar progressBar1;


        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMsg = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // labelMsg
            // 
            this.labelMsg.AutoSize = true;
            this.labelMsg.Location = new System.Drawing.Point(12, 9);
            this.labelMsg.Margin = new System.Windows.Forms.Padding(3);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(49, 13);
            this.labelMsg.TabIndex = 0;
            this.labelMsg.Text = "labelMsg";
            this.labelMsg.UseWaitCursor = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.progressBar1.Location = new System.Drawing.Point(12, 28);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(292, 22);
            this.progressBar1.TabIndex = 1;
            this.progressBar1.Visible = false;
            // 
            // WaitDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 58);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labelMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "WaitDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "CFG_DIALOG_TITLE_WAIT";
            this.Text = "WaitDialog";
            this.UseWaitCursor = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public WaitDialog(string msg)
        {
            InitializeComponent();
            CommonUtils.National.SetTexts(this);
            SetText(msg);
            // Hiding the bar here also sets the compact window height.
            ShowProgressBar(false);
        }

        public void SetText(string msg)
        {
            labelMsg.Text = msg;
        }

        public void ShowProgressBar(bool show)
        {
            progressBar1.Visible = show;
            if (show)
            {
                // The taller height leaves room for the bar below the label; 58 is the height
                // without it.
                Height = 86;
            }
            else
            {
                Height = 58;
            }
        }

        public void UpdateProgressBar(int percentage)
        {
            // Value must lie within the bar's Minimum and Maximum, 0 to 100 unless changed, or
            // WinForms throws.
            progressBar1.Value = percentage;
        }
    }
}
