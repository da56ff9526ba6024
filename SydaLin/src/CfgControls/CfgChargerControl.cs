/*
 * Shows the charger's state and its voltage and current limits, and lets the user save the limits,
 * reload them, or start, stop or restart the charger. All of the work goes through the
 * CfgChargerModel that the constructor creates. Each button handler calls one Model method and
 * shows CfgCommands.ShowErrorMessage when that method returns false. It then calls UpdateGUI to
 * copy State, Voltage and Current back into the controls.
 */
using System;
using System.Windows.Forms;

namespace SydaLin.CfgControls
{
    /// <summary>
    /// Shows the charger's state and limits; saves the limits and starts, stops or restarts it.
    /// </summary>
    public class CfgChargerControl : UserControl
    {
        #region Components

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxState;
        private Label labelState;
        private Label labelStateValue;
        private Button buttonStart;
        private Button buttonStop;
        private Button buttonRestart;
        private Button buttonRefresh;
        private GroupBox groupBoxLimits;
        private Label labelVoltage;
        private NumericUpDown numericUpDownVoltage;
        private Label labelCurrent;
        private NumericUpDown numericUpDownCurrent;
        private Button buttonSave;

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
            this.groupBoxState = new System.Windows.Forms.GroupBox();
            this.labelState = new System.Windows.Forms.Label();
            this.labelStateValue = new System.Windows.Forms.Label();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonRestart = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.groupBoxLimits = new System.Windows.Forms.GroupBox();
            this.labelVoltage = new System.Windows.Forms.Label();
            this.numericUpDownVoltage = new System.Windows.Forms.NumericUpDown();
            this.labelCurrent = new System.Windows.Forms.Label();
            this.numericUpDownCurrent = new System.Windows.Forms.NumericUpDown();
            this.buttonSave = new System.Windows.Forms.Button();
            this.groupBoxState.SuspendLayout();
            this.groupBoxLimits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCurrent)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxState
            // 
            this.groupBoxState.Controls.Add(this.labelState);
            this.groupBoxState.Controls.Add(this.labelStateValue);
            this.groupBoxState.Controls.Add(this.buttonStart);
            this.groupBoxState.Controls.Add(this.buttonStop);
            this.groupBoxState.Controls.Add(this.buttonRestart);
            this.groupBoxState.Controls.Add(this.buttonRefresh);
            this.groupBoxState.Location = new System.Drawing.Point(3, 3);
            this.groupBoxState.Name = "groupBoxState";
            this.groupBoxState.Size = new System.Drawing.Size(446, 85);
            this.groupBoxState.TabIndex = 0;
            this.groupBoxState.TabStop = false;
            this.groupBoxState.Tag = "CFG_CHG_CHARGER";
            this.groupBoxState.Text = "Charger";
            // 
            // labelState
            // 
            this.labelState.AutoSize = true;
            this.labelState.Location = new System.Drawing.Point(6, 24);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(35, 13);
            this.labelState.TabIndex = 0;
            this.labelState.Tag = "CFG_CHG_STATE";
            this.labelState.Text = "State:";
            // 
            // labelStateValue
            // 
            this.labelStateValue.AutoSize = true;
            this.labelStateValue.Location = new System.Drawing.Point(130, 24);
            this.labelStateValue.Name = "labelStateValue";
            this.labelStateValue.Size = new System.Drawing.Size(0, 13);
            this.labelStateValue.TabIndex = 1;
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(9, 50);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(80, 23);
            this.buttonStart.TabIndex = 2;
            this.buttonStart.Tag = "CFG_CHG_START";
            this.buttonStart.Text = "Start";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(95, 50);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(80, 23);
            this.buttonStop.TabIndex = 3;
            this.buttonStop.Tag = "CFG_CHG_STOP";
            this.buttonStop.Text = "Stop";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonRestart
            // 
            this.buttonRestart.Location = new System.Drawing.Point(181, 50);
            this.buttonRestart.Name = "buttonRestart";
            this.buttonRestart.Size = new System.Drawing.Size(80, 23);
            this.buttonRestart.TabIndex = 4;
            this.buttonRestart.Tag = "CFG_CHG_RESTART";
            this.buttonRestart.Text = "Restart";
            this.buttonRestart.UseVisualStyleBackColor = true;
            this.buttonRestart.Click += new System.EventHandler(this.buttonRestart_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(360, 50);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(80, 23);
            this.buttonRefresh.TabIndex = 5;
            this.buttonRefresh.Tag = "CFG_CHG_REFRESH";
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // groupBoxLimits
            // 
            this.groupBoxLimits.Controls.Add(this.labelVoltage);
            this.groupBoxLimits.Controls.Add(this.numericUpDownVoltage);
            this.groupBoxLimits.Controls.Add(this.labelCurrent);
            this.groupBoxLimits.Controls.Add(this.numericUpDownCurrent);
            this.groupBoxLimits.Controls.Add(this.buttonSave);
            this.groupBoxLimits.Location = new System.Drawing.Point(3, 94);
            this.groupBoxLimits.Name = "groupBoxLimits";
            this.groupBoxLimits.Size = new System.Drawing.Size(446, 80);
            this.groupBoxLimits.TabIndex = 1;
            this.groupBoxLimits.TabStop = false;
            this.groupBoxLimits.Tag = "CFG_CHG_LIMITS";
            this.groupBoxLimits.Text = "Limits";
            // 
            // labelVoltage
            // 
            this.labelVoltage.AutoSize = true;
            this.labelVoltage.Location = new System.Drawing.Point(6, 24);
            this.labelVoltage.Name = "labelVoltage";
            this.labelVoltage.Size = new System.Drawing.Size(94, 13);
            this.labelVoltage.TabIndex = 0;
            this.labelVoltage.Tag = "CFG_CHG_MAX_VOLTAGE";
            this.labelVoltage.Text = "Maximum voltage:";
            // 
            // numericUpDownVoltage
            // 
            this.numericUpDownVoltage.Location = new System.Drawing.Point(130, 22);
            this.numericUpDownVoltage.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownVoltage.Name = "numericUpDownVoltage";
            this.numericUpDownVoltage.Size = new System.Drawing.Size(90, 20);
            this.numericUpDownVoltage.TabIndex = 1;
            // 
            // labelCurrent
            // 
            this.labelCurrent.AutoSize = true;
            this.labelCurrent.Location = new System.Drawing.Point(6, 50);
            this.labelCurrent.Name = "labelCurrent";
            this.labelCurrent.Size = new System.Drawing.Size(93, 13);
            this.labelCurrent.TabIndex = 2;
            this.labelCurrent.Tag = "CFG_CHG_MAX_CURRENT";
            this.labelCurrent.Text = "Maximum current:";
            // 
            // numericUpDownCurrent
            // 
            this.numericUpDownCurrent.Location = new System.Drawing.Point(130, 48);
            this.numericUpDownCurrent.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownCurrent.Name = "numericUpDownCurrent";
            this.numericUpDownCurrent.Size = new System.Drawing.Size(90, 20);
            this.numericUpDownCurrent.TabIndex = 3;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(360, 46);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(80, 23);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Tag = "CFG_CHG_SAVE";
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // CfgChargerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.groupBoxState);
            this.Controls.Add(this.groupBoxLimits);
            this.Name = "CfgChargerControl";
            this.Size = new System.Drawing.Size(456, 180);
            this.groupBoxState.ResumeLayout(false);
            this.groupBoxState.PerformLayout();
            this.groupBoxLimits.ResumeLayout(false);
            this.groupBoxLimits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCurrent)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Components

        public CfgChargerModel Model { get; private set; }

        /// <summary>
        /// Forwards to Model, which the constructor creates.
        /// </summary>
        public ExecuteAtCommandDelegate ExecuteAtCommand
        {
            // Model is created in the constructor, so this property can be read or set at any time
            // after construction.
            get { return Model.ExecuteAtCommand; }
            set { Model.ExecuteAtCommand = value; }
        }

        public CfgChargerControl()
        {
            InitializeComponent();
            Model = new CfgChargerModel();
            Model.RegisterPersistence();
        }

        /// <summary>
        /// Both NumericUpDown controls accept 0 to int.MaxValue, since Minimum keeps its default of
        /// 0. A Model value outside that range makes the Value setter throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void UpdateGUI()
        {
            labelStateValue.Text = Model.State;
            numericUpDownVoltage.Value = Model.Voltage;
            numericUpDownCurrent.Value = Model.Current;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The edited limits go into Model before SaveData so that the save uses them.
            // UpdateGUI runs even after a failure and shows whatever Model holds at that point.
            Model.Voltage = (int)numericUpDownVoltage.Value;
            Model.Current = (int)numericUpDownCurrent.Value;
            if (!Model.SaveData())
            {
                CfgCommands.ShowErrorMessage();
            }
            UpdateGUI();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            if (!Model.LoadData())
            {
                CfgCommands.ShowErrorMessage();
            }
            UpdateGUI();
        }

        /// <summary>
        /// Start, Stop and Restart share this path and differ only in the CommandsEnum value they
        /// pass.
        /// </summary>
        private void SendCommand(CfgChargerModel.CommandsEnum cmd)
        {
            if (!Model.SendCommand(cmd))
            {
                CfgCommands.ShowErrorMessage();
            }
            UpdateGUI();
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            SendCommand(CfgChargerModel.CommandsEnum.START);
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            SendCommand(CfgChargerModel.CommandsEnum.STOP);
        }

        private void buttonRestart_Click(object sender, EventArgs e)
        {
            SendCommand(CfgChargerModel.CommandsEnum.RESTART);
        }
    }
}
