/*
 * A WinForms control that edits an Ethernet setup kept in a CfgEthernetModel: the primary channel,
 * the LED signalization channel, DHCP or a fixed IP with mask and gateway, and two DNS servers.
 * The constructor creates the model, and UpdateGUI copies the model into the controls. Both Save
 * buttons run SubmitChanges, which checks the text boxes, writes them to the model, saves it and
 * then refreshes the controls from the model.
 */
namespace SydaLin.CfgControls {
	using System;
	using System.Windows.Forms;


	public class CfgEthernetControl : UserControl {
		private System.ComponentModel.IContainer components;
		private GroupBox groupBoxPrimaryChannel;
		private RadioButton radioButtonETH;
		private RadioButton radioButtonGSM;
		private GroupBox groupBoxIP;
		private TextBox textBoxGateway;
		private Label label3;
		private TextBox textBoxSubnet;
		private Label label2;
		private TextBox textBoxIP;
		private Label label1;
		private RadioButton radioButtonIPStatic;
		private RadioButton radioButtonIPAuto;
		private RadioButton radioButtonDNSAuto;
		private RadioButton radioButtonDNSStatic;
		private Label label5;
		private TextBox textBoxDNS1;
		private Label label4;
		private TextBox textBoxDNS2;
		private GroupBox groupBoxDNS;
		private Button buttonSaveRestart;
		private Button buttonSave;
		private GroupBox groupBoxLED;
		private RadioButton radioButtonLED_ETH;
		private RadioButton radioButtonLED_GSM;

		public CfgEthernetModel Model { get; private set; }

		/// <summary>
		/// These properties forward to Model, so they only work after the constructor has created
		/// it.
		/// </summary>
		public ExecuteAtCommandDelegate ExecuteAtCommand {
			get { return Model.ExecuteAtCommand; }
			set { Model.ExecuteAtCommand = value; }
		}

		public OpenAndCloseCommDelegate OpenAndCloseCom {
			get { return Model.OpenAndCloseCom; }
			set { Model.OpenAndCloseCom = value; }
		}

		/// <summary>
		/// This is an optional text box owned elsewhere; UpdateGUI writes Model.LocalIP into it
		/// only when it is set.
		/// </summary>
		public TextBox LocalIpEth { get; set; }

		public CfgEthernetControl() {
			this.InitializeComponent();
			this.Model = new CfgEthernetModel();
			this.Model.RegisterPersistence();
		}

		private void SubmitChanges(bool restart) {
			var isAuto = this.radioButtonIPAuto.Checked;
			var isEth = this.radioButtonETH.Checked;


			var isLEDEth = this.radioButtonLED_ETH.Checked;

			// The DNS choice is not read from the radio buttons; since this stays false, both DNS
			// boxes are always checked and stored.
			var isDNSAuto = false;

			// Each failed check shows a message and returns before any model property is assigned,
			// so a rejected submit leaves the model unchanged.
			if (!isAuto) {
				if (!CfgInputValidator.IsIpAddress(this.textBoxIP.Text)) {
					MessageBox.Show(Common.GetLocalizedString("CFG_ETH_POPUP_INCORRECT_IP"), Common.GetLocalizedString("CFG_ETH_POPUP_INCORRECT_INPUT_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				if (!CfgInputValidator.IsIpAddress(this.textBoxSubnet.Text)) {
					MessageBox.Show(Common.GetLocalizedString("CFG_ETH_POPUP_INCORRECT_SUBNET"), Common.GetLocalizedString("CFG_ETH_POPUP_INCORRECT_INPUT_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				if (!CfgInputValidator.IsIpAddress(this.textBoxGateway.Text)) {
					MessageBox.Show(Common.GetLocalizedString("CFG_ETH_POPUP_INCORRECT_GATEWAY"), Common.GetLocalizedString("CFG_ETH_POPUP_INCORRECT_INPUT_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}

			if (!isDNSAuto) {
				// Both addresses must pass; a bad value in either box shows the same message.
				if (!CfgInputValidator.IsIpAddress(this.textBoxDNS1.Text) || !CfgInputValidator.IsIpAddress(this.textBoxDNS2.Text)) {
					MessageBox.Show(Common.GetLocalizedString("CFG_ETH_POPUP_INCORRECT_DNS"), Common.GetLocalizedString("CFG_ETH_POPUP_INCORRECT_INPUT_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}
			this.Model.PrimaryChannel = isEth ? CfgEthernetModel.PrimaryChannelEnum.ETH : CfgEthernetModel.PrimaryChannelEnum.GSM;
			this.Model.LEDSignalization = isLEDEth ? CfgEthernetModel.PrimaryChannelEnum.ETH : CfgEthernetModel.PrimaryChannelEnum.GSM;
			this.Model.Method = isAuto ? CfgEthernetModel.MethodEnum.DHCP : CfgEthernetModel.MethodEnum.FIXED;
			// In DHCP mode the model keeps its earlier fixed IP, mask and gateway.
			if (!isAuto) {
				this.Model.FixedIP = this.textBoxIP.Text;
				this.Model.Mask = this.textBoxSubnet.Text;
				this.Model.Gateway = this.textBoxGateway.Text;
			}
			if (!isDNSAuto) {
				this.Model.DNS1 = this.textBoxDNS1.Text;
				this.Model.DNS2 = this.textBoxDNS2.Text;
			}
			// restart comes from the button that was clicked. Afterwards UpdateGUI shows whatever
			// the model holds once the save is done.
			this.Model.SaveData(restart);
			this.UpdateGUI();
		}

		/// <summary>
		/// Both buttons of each pair are set explicitly. When a Checked value changes,
		/// CheckedChanged fires, so the IP boxes are enabled or disabled to match.
		/// </summary>
		public void UpdateGUI() {
			this.radioButtonIPAuto.Checked = this.Model.Method == CfgEthernetModel.MethodEnum.DHCP;
			this.radioButtonIPStatic.Checked = this.Model.Method == CfgEthernetModel.MethodEnum.FIXED;
			this.textBoxIP.Text = this.Model.FixedIP;
			this.textBoxSubnet.Text = this.Model.Mask;
			this.textBoxGateway.Text = this.Model.Gateway;
			this.textBoxDNS1.Text = this.Model.DNS1;
			this.textBoxDNS2.Text = this.Model.DNS2;
			this.radioButtonGSM.Checked = this.Model.PrimaryChannel == CfgEthernetModel.PrimaryChannelEnum.GSM;
			this.radioButtonETH.Checked = this.Model.PrimaryChannel == CfgEthernetModel.PrimaryChannelEnum.ETH;
			this.radioButtonLED_GSM.Checked = this.Model.LEDSignalization == CfgEthernetModel.PrimaryChannelEnum.GSM;
			this.radioButtonLED_ETH.Checked = this.Model.LEDSignalization == CfgEthernetModel.PrimaryChannelEnum.ETH;
			if (this.LocalIpEth != null) {
				this.LocalIpEth.Text = this.Model.LocalIP;
			}
		}

		/// <summary>
		/// This handler is shared by both IP radio buttons and reads radioButtonIPAuto rather than
		/// sender, so either button gives the same result.
		/// </summary>
		private void radioButtonIP_CheckedChanged(object sender, EventArgs e) {
			var isStatic = !this.radioButtonIPAuto.Checked;
			this.textBoxIP.Enabled = isStatic;
			this.textBoxSubnet.Enabled = isStatic;
			this.textBoxGateway.Enabled = isStatic;
		}

		private void radioButtonDNS_CheckedChanged(object sender, EventArgs e) {
			var isStatic = !this.radioButtonDNSAuto.Checked;
			this.textBoxDNS1.Enabled = isStatic;
			this.textBoxDNS2.Enabled = isStatic;
		}

		/// <summary>
		/// The designer sets the initial Checked values before it attaches the handlers, so no
		/// event applies the starting enabled state; Load applies it here.
		/// </summary>
		private void CfgEthernetControl_Load(object sender, EventArgs e) {
			this.radioButtonIP_CheckedChanged(sender, e);
			this.radioButtonDNS_CheckedChanged(sender, e);
		}

		private void buttonSave_Click(object sender, EventArgs e) {
			this.SubmitChanges(false);
		}

		private void buttonSaveRestart_Click(object sender, EventArgs e) {
			this.SubmitChanges(true);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each Tag holds a key in the same form as those passed to Common.GetLocalizedString. The
		/// DNS radio buttons start hidden and disabled, with the static option checked.
		/// </summary>
		private void InitializeComponent() {
			this.groupBoxPrimaryChannel = new System.Windows.Forms.GroupBox();
			this.radioButtonETH = new System.Windows.Forms.RadioButton();
			this.radioButtonGSM = new System.Windows.Forms.RadioButton();
			this.groupBoxIP = new System.Windows.Forms.GroupBox();
			this.textBoxGateway = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxSubnet = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxIP = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.radioButtonIPStatic = new System.Windows.Forms.RadioButton();
			this.radioButtonIPAuto = new System.Windows.Forms.RadioButton();
			this.radioButtonDNSAuto = new System.Windows.Forms.RadioButton();
			this.radioButtonDNSStatic = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxDNS1 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxDNS2 = new System.Windows.Forms.TextBox();
			this.groupBoxDNS = new System.Windows.Forms.GroupBox();
			this.buttonSaveRestart = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.groupBoxLED = new System.Windows.Forms.GroupBox();
			this.radioButtonLED_ETH = new System.Windows.Forms.RadioButton();
			this.radioButtonLED_GSM = new System.Windows.Forms.RadioButton();
			this.groupBoxPrimaryChannel.SuspendLayout();
			this.groupBoxIP.SuspendLayout();
			this.groupBoxDNS.SuspendLayout();
			this.groupBoxLED.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxPrimaryChannel
			// 
			this.groupBoxPrimaryChannel.Controls.Add(this.radioButtonETH);
			this.groupBoxPrimaryChannel.Controls.Add(this.radioButtonGSM);
			this.groupBoxPrimaryChannel.Location = new System.Drawing.Point(4, 4);
			this.groupBoxPrimaryChannel.Name = "groupBoxPrimaryChannel";
			this.groupBoxPrimaryChannel.Size = new System.Drawing.Size(461, 69);
			this.groupBoxPrimaryChannel.TabIndex = 0;
			this.groupBoxPrimaryChannel.TabStop = false;
			this.groupBoxPrimaryChannel.Tag = "CFG_ETH_PRIMARY_CHANNEL_TITLE";
			this.groupBoxPrimaryChannel.Text = "Primary channel";
			// 
			// radioButtonETH
			// 
			this.radioButtonETH.AutoSize = true;
			this.radioButtonETH.Location = new System.Drawing.Point(7, 44);
			this.radioButtonETH.Name = "radioButtonETH";
			this.radioButtonETH.Size = new System.Drawing.Size(65, 17);
			this.radioButtonETH.TabIndex = 1;
			this.radioButtonETH.Text = "Ethernet";
			this.radioButtonETH.UseVisualStyleBackColor = true;
			// 
			// radioButtonGSM
			// 
			this.radioButtonGSM.AutoSize = true;
			this.radioButtonGSM.Checked = true;
			this.radioButtonGSM.Location = new System.Drawing.Point(7, 20);
			this.radioButtonGSM.Name = "radioButtonGSM";
			this.radioButtonGSM.Size = new System.Drawing.Size(49, 17);
			this.radioButtonGSM.TabIndex = 0;
			this.radioButtonGSM.TabStop = true;
			this.radioButtonGSM.Text = "GSM";
			this.radioButtonGSM.UseVisualStyleBackColor = true;
			// 
			// groupBoxIP
			// 
			this.groupBoxIP.Controls.Add(this.textBoxGateway);
			this.groupBoxIP.Controls.Add(this.label3);
			this.groupBoxIP.Controls.Add(this.textBoxSubnet);
			this.groupBoxIP.Controls.Add(this.label2);
			this.groupBoxIP.Controls.Add(this.textBoxIP);
			this.groupBoxIP.Controls.Add(this.label1);
			this.groupBoxIP.Controls.Add(this.radioButtonIPStatic);
			this.groupBoxIP.Controls.Add(this.radioButtonIPAuto);
			this.groupBoxIP.Location = new System.Drawing.Point(4, 154);
			this.groupBoxIP.Name = "groupBoxIP";
			this.groupBoxIP.Size = new System.Drawing.Size(461, 151);
			this.groupBoxIP.TabIndex = 1;
			this.groupBoxIP.TabStop = false;
			this.groupBoxIP.Tag = "CFG_ETH_IP_ADDRESS_TITLE";
			this.groupBoxIP.Text = "IP address";
			// 
			// textBoxGateway
			// 
			this.textBoxGateway.Location = new System.Drawing.Point(156, 119);
			this.textBoxGateway.Name = "textBoxGateway";
			this.textBoxGateway.Size = new System.Drawing.Size(150, 20);
			this.textBoxGateway.TabIndex = 7;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 122);
			this.label3.Margin = new System.Windows.Forms.Padding(3);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(87, 13);
			this.label3.TabIndex = 6;
			this.label3.Tag = "CFG_ETH_GATEWAY";
			this.label3.Text = "Default gateway:";
			// 
			// textBoxSubnet
			// 
			this.textBoxSubnet.Location = new System.Drawing.Point(156, 93);
			this.textBoxSubnet.Name = "textBoxSubnet";
			this.textBoxSubnet.Size = new System.Drawing.Size(150, 20);
			this.textBoxSubnet.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 96);
			this.label2.Margin = new System.Windows.Forms.Padding(3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 13);
			this.label2.TabIndex = 4;
			this.label2.Tag = "CFG_ETH_SUBNET_MASK";
			this.label2.Text = "Subnet mask:";
			// 
			// textBoxIP
			// 
			this.textBoxIP.Location = new System.Drawing.Point(156, 67);
			this.textBoxIP.Name = "textBoxIP";
			this.textBoxIP.Size = new System.Drawing.Size(150, 20);
			this.textBoxIP.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 70);
			this.label1.Margin = new System.Windows.Forms.Padding(3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 13);
			this.label1.TabIndex = 2;
			this.label1.Tag = "CFG_ETH_IP_ADDRESS";
			this.label1.Text = "IP address:";
			// 
			// radioButtonIPStatic
			// 
			this.radioButtonIPStatic.AutoSize = true;
			this.radioButtonIPStatic.Location = new System.Drawing.Point(7, 44);
			this.radioButtonIPStatic.Name = "radioButtonIPStatic";
			this.radioButtonIPStatic.Size = new System.Drawing.Size(162, 17);
			this.radioButtonIPStatic.TabIndex = 1;
			this.radioButtonIPStatic.Tag = "CFG_ETH_IP_USE_FOLLOWING";
			this.radioButtonIPStatic.Text = "Use the following IP address:";
			this.radioButtonIPStatic.UseVisualStyleBackColor = true;
			this.radioButtonIPStatic.CheckedChanged += new System.EventHandler(this.radioButtonIP_CheckedChanged);
			// 
			// radioButtonIPAuto
			// 
			this.radioButtonIPAuto.AutoSize = true;
			this.radioButtonIPAuto.Checked = true;
			this.radioButtonIPAuto.Location = new System.Drawing.Point(7, 20);
			this.radioButtonIPAuto.Name = "radioButtonIPAuto";
			this.radioButtonIPAuto.Size = new System.Drawing.Size(188, 17);
			this.radioButtonIPAuto.TabIndex = 0;
			this.radioButtonIPAuto.TabStop = true;
			this.radioButtonIPAuto.Tag = "CFG_ETH_IP_AUTO_OBTAIN";
			this.radioButtonIPAuto.Text = "Obtain an IP address automatically";
			this.radioButtonIPAuto.UseVisualStyleBackColor = true;
			this.radioButtonIPAuto.CheckedChanged += new System.EventHandler(this.radioButtonIP_CheckedChanged);
			// 
			// radioButtonDNSAuto
			// 
			this.radioButtonDNSAuto.AutoSize = true;
			this.radioButtonDNSAuto.Enabled = false;
			this.radioButtonDNSAuto.Location = new System.Drawing.Point(9, 19);
			this.radioButtonDNSAuto.Name = "radioButtonDNSAuto";
			this.radioButtonDNSAuto.Size = new System.Drawing.Size(218, 17);
			this.radioButtonDNSAuto.TabIndex = 6;
			this.radioButtonDNSAuto.Tag = "CFG_ETH_DNS_AUTO_OBTAIN";
			this.radioButtonDNSAuto.Text = "Obtain DNS server address automatically";
			this.radioButtonDNSAuto.UseVisualStyleBackColor = true;
			this.radioButtonDNSAuto.Visible = false;
			this.radioButtonDNSAuto.CheckedChanged += new System.EventHandler(this.radioButtonDNS_CheckedChanged);
			// 
			// radioButtonDNSStatic
			// 
			this.radioButtonDNSStatic.AutoSize = true;
			this.radioButtonDNSStatic.Checked = true;
			this.radioButtonDNSStatic.Enabled = false;
			this.radioButtonDNSStatic.Location = new System.Drawing.Point(9, 43);
			this.radioButtonDNSStatic.Name = "radioButtonDNSStatic";
			this.radioButtonDNSStatic.Size = new System.Drawing.Size(218, 17);
			this.radioButtonDNSStatic.TabIndex = 7;
			this.radioButtonDNSStatic.TabStop = true;
			this.radioButtonDNSStatic.Tag = "CFG_ETH_DNS_USE_FOLLOWING";
			this.radioButtonDNSStatic.Text = "Use the following DNS server addresses:";
			this.radioButtonDNSStatic.UseVisualStyleBackColor = true;
			this.radioButtonDNSStatic.Visible = false;
			this.radioButtonDNSStatic.CheckedChanged += new System.EventHandler(this.radioButtonDNS_CheckedChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 22);
			this.label5.Margin = new System.Windows.Forms.Padding(3);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(111, 13);
			this.label5.TabIndex = 8;
			this.label5.Tag = "CFG_ETH_DNS_PREFERRED";
			this.label5.Text = "Preferred DNS server:";
			// 
			// textBoxDNS1
			// 
			this.textBoxDNS1.Location = new System.Drawing.Point(156, 19);
			this.textBoxDNS1.Name = "textBoxDNS1";
			this.textBoxDNS1.Size = new System.Drawing.Size(150, 20);
			this.textBoxDNS1.TabIndex = 9;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 48);
			this.label4.Margin = new System.Windows.Forms.Padding(3);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(110, 13);
			this.label4.TabIndex = 10;
			this.label4.Tag = "CFG_ETH_DNS_ALTERNATE";
			this.label4.Text = "Alternate DNS server:";
			// 
			// textBoxDNS2
			// 
			this.textBoxDNS2.Location = new System.Drawing.Point(156, 45);
			this.textBoxDNS2.Name = "textBoxDNS2";
			this.textBoxDNS2.Size = new System.Drawing.Size(150, 20);
			this.textBoxDNS2.TabIndex = 11;
			// 
			// groupBoxDNS
			// 
			this.groupBoxDNS.Controls.Add(this.textBoxDNS2);
			this.groupBoxDNS.Controls.Add(this.label4);
			this.groupBoxDNS.Controls.Add(this.textBoxDNS1);
			this.groupBoxDNS.Controls.Add(this.label5);
			this.groupBoxDNS.Controls.Add(this.radioButtonDNSStatic);
			this.groupBoxDNS.Controls.Add(this.radioButtonDNSAuto);
			this.groupBoxDNS.Location = new System.Drawing.Point(4, 311);
			this.groupBoxDNS.Name = "groupBoxDNS";
			this.groupBoxDNS.Size = new System.Drawing.Size(461, 76);
			this.groupBoxDNS.TabIndex = 2;
			this.groupBoxDNS.TabStop = false;
			this.groupBoxDNS.Tag = "CFG_ETH_DNS_TITLE";
			this.groupBoxDNS.Text = "Domain name system";
			// 
			// buttonSaveRestart
			// 
			this.buttonSaveRestart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSaveRestart.Location = new System.Drawing.Point(769, 409);
			this.buttonSaveRestart.Name = "buttonSaveRestart";
			this.buttonSaveRestart.Size = new System.Drawing.Size(128, 23);
			this.buttonSaveRestart.TabIndex = 3;
			this.buttonSaveRestart.Tag = "CFG_ETH_SAVE_RESTART";
			this.buttonSaveRestart.Text = "Save and restart";
			this.buttonSaveRestart.UseVisualStyleBackColor = true;
			this.buttonSaveRestart.Click += new System.EventHandler(this.buttonSaveRestart_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.Location = new System.Drawing.Point(635, 409);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(128, 23);
			this.buttonSave.TabIndex = 4;
			this.buttonSave.Tag = "CFG_ETH_SAVE";
			this.buttonSave.Text = "Save";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// groupBoxLED
			// 
			this.groupBoxLED.Controls.Add(this.radioButtonLED_ETH);
			this.groupBoxLED.Controls.Add(this.radioButtonLED_GSM);
			this.groupBoxLED.Location = new System.Drawing.Point(4, 79);
			this.groupBoxLED.Name = "groupBoxLED";
			this.groupBoxLED.Size = new System.Drawing.Size(461, 69);
			this.groupBoxLED.TabIndex = 2;
			this.groupBoxLED.TabStop = false;
			this.groupBoxLED.Tag = "CFG_ETH_LED_SIGNALIZATION_TITLE";
			this.groupBoxLED.Text = "LED Signalization";
			// 
			// radioButtonLED_ETH
			// 
			this.radioButtonLED_ETH.AutoSize = true;
			this.radioButtonLED_ETH.Location = new System.Drawing.Point(7, 44);
			this.radioButtonLED_ETH.Name = "radioButtonLED_ETH";
			this.radioButtonLED_ETH.Size = new System.Drawing.Size(65, 17);
			this.radioButtonLED_ETH.TabIndex = 1;
			this.radioButtonLED_ETH.Text = "Ethernet";
			this.radioButtonLED_ETH.UseVisualStyleBackColor = true;
			// 
			// radioButtonLED_GSM
			// 
			this.radioButtonLED_GSM.AutoSize = true;
			this.radioButtonLED_GSM.Checked = true;
			this.radioButtonLED_GSM.Location = new System.Drawing.Point(7, 20);
			this.radioButtonLED_GSM.Name = "radioButtonLED_GSM";
			this.radioButtonLED_GSM.Size = new System.Drawing.Size(49, 17);
			this.radioButtonLED_GSM.TabIndex = 0;
			this.radioButtonLED_GSM.TabStop = true;
			this.radioButtonLED_GSM.Text = "GSM";
			this.radioButtonLED_GSM.UseVisualStyleBackColor = true;
			// 
			// CfgEthernetControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxLED);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonSaveRestart);
			this.Controls.Add(this.groupBoxDNS);
			this.Controls.Add(this.groupBoxIP);
			this.Controls.Add(this.groupBoxPrimaryChannel);
			this.Name = "CfgEthernetControl";
			this.Size = new System.Drawing.Size(900, 435);
			this.Load += new System.EventHandler(this.CfgEthernetControl_Load);
			this.groupBoxPrimaryChannel.ResumeLayout(false);
			this.groupBoxPrimaryChannel.PerformLayout();
			this.groupBoxIP.ResumeLayout(false);
			this.groupBoxIP.PerformLayout();
			this.groupBoxDNS.ResumeLayout(false);
			this.groupBoxDNS.PerformLayout();
			this.groupBoxLED.ResumeLayout(false);
			this.groupBoxLED.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
