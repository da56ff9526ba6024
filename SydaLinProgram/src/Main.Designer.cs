#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommonUtils;
using SydaLin;
using SydaLin.CfgControls;
using SydaLin.UserControls;

using System.Collections.Generic;
using Communication;

#endregion

namespace SydaLinProgram
{
    public partial class Main : Form
    {
        
        public const string m_IniFileName = "TerminalConfig.xml";
        public const string m_LangFileName = "NorviniaTerminalCfgProgram.xml";

        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem ms_Communication;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem connectToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripButton toolStripButtonConnect;
        private ToolStripMenuItem engToolStripMenuItem;
        private ToolStripMenuItem czToolStripMenuItem;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripComboBox tbcbCom;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private CfgModeControl cfgModeControl1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private CfgRs232Control cfgRs232Control1;
        private CfgRs485Control cfgRs485Control1;
        private ToolStripLabel toolStripLabel1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Label lbOperator;
        private Label label5;
        private Label lbSignalLevel;
        private Label label3;
        private Label label8;
        private Label label10;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label15;
        private TextBox textBoxCommand;
        private Button buttonSend;
        private ToolStripButton tsb_Communication;
        private ToolStripSeparator toolStripSeparator1;
        private TabPage tabPage5;
        private LineSeparator lineSeparator1;
        private LineSeparator lineSeparator2;
        private Label label2;
        private Label lbIccid;
        private Label label4;
        private Label tbGsmSpec;
        private TextBox edLocalIp;
        private Label lbFirmware;
        private TextBox lbSerialNum;
        private TabPage tabPage4;
        private CfgErrorControl cfgErrorControl1;
        private TabPage tabPageUpload;
        private CfgFwDownloadControl cfgFwDownloadControl1;
        private Label label6;
        private Label lbDeviceType;
        private TabPage tabPageWMBus;
        private SydaLin.CfgControls.CfgWMBusControl cfgWMBus1;
        private TableLayoutPanel tableLayoutPanel3;
        private ListBox listBoxHistory;
        private TextBox textBox2;

        private TabPage tabPageRTC;
        private SydaLin.CfgControls.CfgRTCSettingsControl cfgRTCSettingsControl1;

        private TabPage tabPageUDF;
        private SydaLin.CfgControls.CfgUDFControl cfgUDFControl1;

        private ToolStripStatusLabel tsStatus;
        private ToolStripStatusLabel tsExtra;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private StatusStrip statusStrip1;
        private OpenFileDialog openFileDialog1;
        private ContextMenuStrip contextMenuStripHistory;
        private ToolStripMenuItem menuItemSend;
        private ToolStripMenuItem menuItemDelete;
        private TabPage tabPageCharger;
        private SydaLin.CfgControls.CfgChargerControl cfgChargerControl1;
        private ToolStripMenuItem factoryResetToolStripMenuItem;

        private SydaLin.ModelBase.DeviceTypeEnum m_deviceType = SydaLin.ModelBase.DeviceTypeEnum.UNKNOWN;
        private TabPage tabPageEth;
        private SydaLin.CfgControls.CfgEthernetControl cfgEthernetControl1;
        private TextBox edLocalIpEth;
        private Label label7;
        private ToolStripMenuItem viewToolStripMenuItem;
        private TabPage tabPageIPA;
        private SydaLin.CfgControls.CfgIPAccessControl cfgIPAccessControl1;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox tbedAddress;

        private FirmwareVersion m_firmware;
        private class FirmwareVersion
        {
            public int major;
            public int minor;
        }
        
        private bool flagOpen = false;
        private bool flagInProgress = false;

        private TabPage tabPageNTRIP;
        private SydaLin.CfgControls.CfgNTRIPControl cfgNTRIPControl1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.factoryResetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ms_Communication = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.engToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.czToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tbcbCom = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tbedAddress = new System.Windows.Forms.ToolStripTextBox();
            this.tsb_Communication = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cfgModeControl1 = new SydaLin.CfgModeControl();
            this.tabPageEth = new System.Windows.Forms.TabPage();
            this.cfgEthernetControl1 = new SydaLin.CfgControls.CfgEthernetControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cfgRs232Control1 = new SydaLin.UserControls.CfgRs232Control();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.cfgRs485Control1 = new SydaLin.UserControls.CfgRs485Control();
            this.tabPageWMBus = new System.Windows.Forms.TabPage();
            this.cfgWMBus1 = new SydaLin.CfgControls.CfgWMBusControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.cfgErrorControl1 = new SydaLin.CfgErrorControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxCommand = new System.Windows.Forms.TextBox();
            this.buttonSend = new System.Windows.Forms.Button();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.listBoxHistory = new System.Windows.Forms.ListBox();
            this.contextMenuStripHistory = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemSend = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.tabPageUpload = new System.Windows.Forms.TabPage();
            this.cfgFwDownloadControl1 = new SydaLin.CfgFwDownloadControl();
            this.tabPageUDF = new System.Windows.Forms.TabPage();
            this.cfgUDFControl1 = new SydaLin.CfgControls.CfgUDFControl();
            this.tabPageRTC = new System.Windows.Forms.TabPage();
            this.cfgRTCSettingsControl1 = new SydaLin.CfgControls.CfgRTCSettingsControl();
            this.tabPageCharger = new System.Windows.Forms.TabPage();
            this.cfgChargerControl1 = new SydaLin.CfgControls.CfgChargerControl();
            this.tabPageIPA = new System.Windows.Forms.TabPage();
            this.cfgIPAccessControl1 = new SydaLin.CfgControls.CfgIPAccessControl();
            this.tabPageNTRIP = new System.Windows.Forms.TabPage();
            this.cfgNTRIPControl1 = new SydaLin.CfgControls.CfgNTRIPControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.edLocalIpEth = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lbDeviceType = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbGsmSpec = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbIccid = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbSerialNum = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lbFirmware = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lbOperator = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbSignalLevel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.edLocalIp = new System.Windows.Forms.TextBox();
            this.lineSeparator2 = new CommonUtils.LineSeparator();
            this.lineSeparator1 = new CommonUtils.LineSeparator();
            this.tsStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsExtra = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPageEth.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPageWMBus.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.contextMenuStripHistory.SuspendLayout();
            this.tabPageUpload.SuspendLayout();
            this.tabPageUDF.SuspendLayout();
            this.tabPageRTC.SuspendLayout();
            this.tabPageCharger.SuspendLayout();
            this.tabPageIPA.SuspendLayout();
            this.tabPageNTRIP.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(982, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.factoryResetToolStripMenuItem,
            this.toolStripMenuItem1,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Tag = "MAIN_MENU_FILE";
            this.fileToolStripMenuItem.Text = "File";
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Image = global::SydaLinProgram.Properties.Resources.read_config;
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.connectToolStripMenuItem.Tag = "MAIN_MENU_READ_CONFIG";
            this.connectToolStripMenuItem.Text = "Read";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.importToolStripMenuItem.Tag = "MAIN_MENU_IMPORT";
            this.importToolStripMenuItem.Text = "Import";
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.exportToolStripMenuItem.Tag = "MAIN_MENU_EXPORT";
            this.exportToolStripMenuItem.Text = "Export";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // factoryResetToolStripMenuItem
            // 
            this.factoryResetToolStripMenuItem.Name = "factoryResetToolStripMenuItem";
            this.factoryResetToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.factoryResetToolStripMenuItem.Tag = "MAIN_MENU_FACTORY_RESET";
            this.factoryResetToolStripMenuItem.Text = "Factory reset";
            this.factoryResetToolStripMenuItem.Click += new System.EventHandler(this.factoryResetToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(138, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.closeToolStripMenuItem.Tag = "MAIN_MENU_EXIT";
            this.closeToolStripMenuItem.Text = "Exit";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ms_Communication,
            this.languageToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Tag = "MAIN_MENU_OPTIONS";
            this.settingsToolStripMenuItem.Text = "Options";
            // 
            // ms_Communication
            // 
            this.ms_Communication.Image = global::SydaLinProgram.Properties.Resources.comm_settings;
            this.ms_Communication.Name = "ms_Communication";
            this.ms_Communication.Size = new System.Drawing.Size(217, 22);
            this.ms_Communication.Tag = "MAIN_MENU_COM_SETTINGS";
            this.ms_Communication.Text = "Communication settings ...";
            this.ms_Communication.Click += new System.EventHandler(this.ms_Communication_Click);
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.engToolStripMenuItem,
            this.czToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.languageToolStripMenuItem.Tag = "MAIN_MENU_LANGS";
            this.languageToolStripMenuItem.Text = "Language";
            // 
            // engToolStripMenuItem
            // 
            this.engToolStripMenuItem.Image = global::SydaLinProgram.Properties.Resources.EN;
            this.engToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.engToolStripMenuItem.Name = "engToolStripMenuItem";
            this.engToolStripMenuItem.Size = new System.Drawing.Size(87, 22);
            this.engToolStripMenuItem.Text = "En";
            this.engToolStripMenuItem.Click += new System.EventHandler(this.engToolStripMenuItem_Click);
            // 
            // czToolStripMenuItem
            // 
            this.czToolStripMenuItem.Image = global::SydaLinProgram.Properties.Resources.CZ;
            this.czToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.czToolStripMenuItem.Name = "czToolStripMenuItem";
            this.czToolStripMenuItem.Size = new System.Drawing.Size(87, 22);
            this.czToolStripMenuItem.Text = "Cz";
            this.czToolStripMenuItem.Click += new System.EventHandler(this.czToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Tag = "MAIN_MENU_VIEW";
            this.viewToolStripMenuItem.Text = "View";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Tag = "MAIN_MENU_HELP";
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Tag = "MAIN_MENU_ABOUT";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tbcbCom,
            this.toolStripLabel2,
            this.tbedAddress,
            this.tsb_Communication,
            this.toolStripSeparator1,
            this.toolStripButtonConnect});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(982, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(35, 22);
            this.toolStripLabel1.Tag = "COMM_PORT";
            this.toolStripLabel1.Text = "Port :";
            // 
            // tbcbCom
            // 
            this.tbcbCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tbcbCom.Name = "tbcbCom";
            this.tbcbCom.Size = new System.Drawing.Size(121, 25);
            this.tbcbCom.Sorted = true;
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(62, 22);
            this.toolStripLabel2.Tag = "COMM_IP_ADDRESS";
            this.toolStripLabel2.Text = "IP Adresa :";
            this.toolStripLabel2.Visible = false;
            // 
            // tbedAddress
            // 
            this.tbedAddress.Name = "tbedAddress";
            this.tbedAddress.Size = new System.Drawing.Size(121, 25);
            this.tbedAddress.Visible = false;
            this.tbedAddress.TextChanged += new System.EventHandler(this.tbedAddress_TextChanged);
            // 
            // tsb_Communication
            // 
            this.tsb_Communication.Image = global::SydaLinProgram.Properties.Resources.comm_settings;
            this.tsb_Communication.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_Communication.Name = "tsb_Communication";
            this.tsb_Communication.Size = new System.Drawing.Size(147, 22);
            this.tsb_Communication.Tag = "MAIN_MENU_COM_SETTINGS";
            this.tsb_Communication.Text = "Nastavení komunikace";
            this.tsb_Communication.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsb_Communication.Click += new System.EventHandler(this.tsb_Communication_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonConnect
            // 
            this.toolStripButtonConnect.Image = global::SydaLinProgram.Properties.Resources.read_config;
            this.toolStripButtonConnect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonConnect.Name = "toolStripButtonConnect";
            this.toolStripButtonConnect.Size = new System.Drawing.Size(179, 22);
            this.toolStripButtonConnect.Tag = "MAIN_MENU_READ_CONFIG";
            this.toolStripButtonConnect.Text = "MAIN_MENU_READ_CONFIG";
            this.toolStripButtonConnect.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.toolStripButtonConnect.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 23);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 23);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPageEth);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPageWMBus);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPageUpload);
            this.tabControl1.Controls.Add(this.tabPageUDF);
            this.tabControl1.Controls.Add(this.tabPageRTC);
            this.tabControl1.Controls.Add(this.tabPageCharger);
            this.tabControl1.Controls.Add(this.tabPageIPA);
            this.tabControl1.Controls.Add(this.tabPageNTRIP);
            this.tabControl1.Location = new System.Drawing.Point(7, 264);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(971, 489);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cfgModeControl1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(963, 463);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Tag = "CFG_GENERAL";
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cfgModeControl1
            // 
            this.cfgModeControl1.AutoScroll = true;
            this.cfgModeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgModeControl1.Location = new System.Drawing.Point(3, 3);
            this.cfgModeControl1.Name = "cfgModeControl1";
            this.cfgModeControl1.Size = new System.Drawing.Size(957, 457);
            this.cfgModeControl1.TabIndex = 0;
            this.cfgModeControl1.Write += new SydaLin.CfgControl.WriteDel(this.cfgModeControl1_Write);
            // 
            // tabPageEth
            // 
            this.tabPageEth.Controls.Add(this.cfgEthernetControl1);
            this.tabPageEth.Location = new System.Drawing.Point(4, 22);
            this.tabPageEth.Name = "tabPageEth";
            this.tabPageEth.Size = new System.Drawing.Size(963, 463);
            this.tabPageEth.TabIndex = 10;
            this.tabPageEth.Tag = "CFG_ETH_TAB_NAME";
            this.tabPageEth.Text = "Ethernet";
            this.tabPageEth.UseVisualStyleBackColor = true;
            // 
            // cfgEthernetControl1
            // 
            this.cfgEthernetControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgEthernetControl1.ExecuteAtCommand = null;
            this.cfgEthernetControl1.LocalIpEth = null;
            this.cfgEthernetControl1.Location = new System.Drawing.Point(0, 0);
            this.cfgEthernetControl1.Name = "cfgEthernetControl1";
            this.cfgEthernetControl1.OpenAndCloseCom = null;
            this.cfgEthernetControl1.Size = new System.Drawing.Size(963, 463);
            this.cfgEthernetControl1.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cfgRs232Control1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(963, 463);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Tag = "CFG_RS232";
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cfgRs232Control1
            // 
            this.cfgRs232Control1.AutoScroll = true;
            this.cfgRs232Control1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgRs232Control1.Location = new System.Drawing.Point(3, 3);
            this.cfgRs232Control1.Name = "cfgRs232Control1";
            this.cfgRs232Control1.Size = new System.Drawing.Size(957, 457);
            this.cfgRs232Control1.TabIndex = 0;
            this.cfgRs232Control1.Write += new SydaLin.CfgControl.WriteDel(this.cfgRs232Control1_Write);

            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.cfgRs485Control1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(963, 463);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Tag = "CFG_RS485";
            this.tabPage3.Text = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // cfgRs485Control1
            // 
            this.cfgRs485Control1.AutoScroll = true;
            this.cfgRs485Control1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgRs485Control1.Location = new System.Drawing.Point(3, 3);
            this.cfgRs485Control1.Name = "cfgRs485Control1";
            this.cfgRs485Control1.ShowFlowControl = false;
            this.cfgRs485Control1.Size = new System.Drawing.Size(957, 457);
            this.cfgRs485Control1.TabIndex = 0;
            this.cfgRs485Control1.Write += new SydaLin.CfgControl.WriteDel(this.cfgRs485Control1_Write);
            // 
            // tabPageWMBus
            // 
            this.tabPageWMBus.Controls.Add(this.cfgWMBus1);
            this.tabPageWMBus.Location = new System.Drawing.Point(4, 22);
            this.tabPageWMBus.Name = "tabPageWMBus";
            this.tabPageWMBus.Size = new System.Drawing.Size(963, 463);
            this.tabPageWMBus.TabIndex = 6;
            this.tabPageWMBus.Tag = "CFG_WMBUS";
            this.tabPageWMBus.Text = "tabPageWMBus";
            this.tabPageWMBus.UseVisualStyleBackColor = true;
            // 
            // cfgWMBus1
            // 
            this.cfgWMBus1.BackColor = System.Drawing.Color.Transparent;
            this.cfgWMBus1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgWMBus1.ExecuteAtCommand = null;
            this.cfgWMBus1.Location = new System.Drawing.Point(0, 0);
            this.cfgWMBus1.Name = "cfgWMBus1";
            this.cfgWMBus1.OpenAndCloseCom = null;
            this.cfgWMBus1.Size = new System.Drawing.Size(963, 463);
            this.cfgWMBus1.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.cfgErrorControl1);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(963, 463);
            this.tabPage4.TabIndex = 4;
            this.tabPage4.Tag = "CFG_ERROR_BUFFER";
            this.tabPage4.Text = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // cfgErrorControl1
            // 
            this.cfgErrorControl1.AutoScroll = true;
            this.cfgErrorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgErrorControl1.Location = new System.Drawing.Point(0, 0);
            this.cfgErrorControl1.Name = "cfgErrorControl1";
            this.cfgErrorControl1.Size = new System.Drawing.Size(963, 463);
            this.cfgErrorControl1.TabIndex = 0;
            this.cfgErrorControl1.Write += new SydaLin.CfgControl.WriteDel(this.cfgErrorControl1_Write);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.tableLayoutPanel2);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(963, 463);
            this.tabPage5.TabIndex = 3;
            this.tabPage5.Tag = "CFG_OWN_AT";
            this.tabPage5.Text = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.label15, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.textBoxCommand, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonSend, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(957, 457);
            this.tableLayoutPanel2.TabIndex = 15;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label15.Location = new System.Drawing.Point(3, 6);
            this.label15.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(61, 23);
            this.label15.TabIndex = 0;
            this.label15.Tag = "CFG_OWN_AT_AT";
            this.label15.Text = "AT příkaz :";
            // 
            // textBoxCommand
            // 
            this.textBoxCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxCommand.Location = new System.Drawing.Point(70, 3);
            this.textBoxCommand.Name = "textBoxCommand";
            this.textBoxCommand.Size = new System.Drawing.Size(803, 20);
            this.textBoxCommand.TabIndex = 0;
            this.textBoxCommand.TextChanged += new System.EventHandler(this.textBoxCommand_TextChanged);
            this.textBoxCommand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCommand_KeyDown);
            // 
            // buttonSend
            // 
            this.buttonSend.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonSend.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSend.Location = new System.Drawing.Point(879, 3);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(75, 23);
            this.buttonSend.TabIndex = 1;
            this.buttonSend.Tag = "CFG_OWN_AT_SEND";
            this.buttonSend.Text = "atCmdSend";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel2.SetColumnSpan(this.tableLayoutPanel3, 3);
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel3.Controls.Add(this.listBoxHistory, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.textBox2, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 32);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(951, 422);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // listBoxHistory
            // 
            this.listBoxHistory.ContextMenuStrip = this.contextMenuStripHistory;
            this.listBoxHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxHistory.FormattingEnabled = true;
            this.listBoxHistory.Location = new System.Drawing.Point(573, 3);
            this.listBoxHistory.Name = "listBoxHistory";
            this.listBoxHistory.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxHistory.Size = new System.Drawing.Size(375, 416);
            this.listBoxHistory.TabIndex = 5;
            this.listBoxHistory.SelectedValueChanged += new System.EventHandler(this.listBoxHistory_SelectedItemChanged);
            this.listBoxHistory.DoubleClick += new System.EventHandler(this.listBoxHistory_DoubleClick);
            this.listBoxHistory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBoxHistory_KeyDown);
            // 
            // contextMenuStripHistory
            // 
            this.contextMenuStripHistory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemSend,
            this.menuItemDelete});
            this.contextMenuStripHistory.Name = "contextMenuStrip1";
            this.contextMenuStripHistory.Size = new System.Drawing.Size(108, 48);
            this.contextMenuStripHistory.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripHistory_Opening);
            this.contextMenuStripHistory.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripHistory_ItemClicked);
            // 
            // menuItemSend
            // 
            this.menuItemSend.Image = global::SydaLinProgram.Properties.Resources.read_config;
            this.menuItemSend.Name = "menuItemSend";
            this.menuItemSend.Size = new System.Drawing.Size(107, 22);
            this.menuItemSend.Tag = "CFG_HISTORY_MENU_ITEM_SEND";
            this.menuItemSend.Text = "Send";
            // 
            // menuItemDelete
            // 
            this.menuItemDelete.Image = global::SydaLinProgram.Properties.Resources.context_delete;
            this.menuItemDelete.Name = "menuItemDelete";
            this.menuItemDelete.Size = new System.Drawing.Size(107, 22);
            this.menuItemDelete.Tag = "CFG_HISTORY_MENU_ITEM_DELETE";
            this.menuItemDelete.Text = "Delete";
            // 
            // textBox2
            // 
            this.textBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox2.Location = new System.Drawing.Point(3, 3);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox2.Size = new System.Drawing.Size(564, 416);
            this.textBox2.TabIndex = 4;
            // 
            // tabPageUpload
            // 
            this.tabPageUpload.Controls.Add(this.cfgFwDownloadControl1);
            this.tabPageUpload.Location = new System.Drawing.Point(4, 22);
            this.tabPageUpload.Name = "tabPageUpload";
            this.tabPageUpload.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUpload.Size = new System.Drawing.Size(963, 463);
            this.tabPageUpload.TabIndex = 5;
            this.tabPageUpload.Tag = "FW_UPLOAD";
            this.tabPageUpload.Text = "tabPage6";
            this.tabPageUpload.UseVisualStyleBackColor = true;
            // 
            // cfgFwDownloadControl1
            // 
            this.cfgFwDownloadControl1.AutoScroll = true;
            this.cfgFwDownloadControl1.CancelUpgrade = false;
            this.cfgFwDownloadControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgFwDownloadControl1.Location = new System.Drawing.Point(3, 3);
            this.cfgFwDownloadControl1.Name = "cfgFwDownloadControl1";
            this.cfgFwDownloadControl1.Size = new System.Drawing.Size(957, 457);
            this.cfgFwDownloadControl1.TabIndex = 0;
            this.cfgFwDownloadControl1.ControlButtonClick += new SydaLin.CfgFwDownloadControl.ButtonClickDel(this.cfgFwDownloadControl1_ControlButtonClick);
            // 
            // tabPageUDF
            // 
            this.tabPageUDF.Controls.Add(this.cfgUDFControl1);
            this.tabPageUDF.Location = new System.Drawing.Point(4, 22);
            this.tabPageUDF.Name = "tabPageUDF";
            this.tabPageUDF.Size = new System.Drawing.Size(963, 463);
            this.tabPageUDF.TabIndex = 8;
            this.tabPageUDF.Tag = "CFG_UDF";
            this.tabPageUDF.Text = "tabPageUDF";
            this.tabPageUDF.UseVisualStyleBackColor = true;
            //
            // cfgUDFControl1
            // 
            this.cfgUDFControl1.AutoScroll = true;
            this.cfgUDFControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgUDFControl1.ExecuteAtCommand = null;
            this.cfgUDFControl1.Location = new System.Drawing.Point(0, 0);
            this.cfgUDFControl1.Name = "cfgUDFControl1";
            this.cfgUDFControl1.Size = new System.Drawing.Size(963, 463);
            this.cfgUDFControl1.TabIndex = 0;
            //
            // tabPageRTC
            // 
            this.tabPageRTC.Controls.Add(this.cfgRTCSettingsControl1);
            this.tabPageRTC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabPageRTC.Location = new System.Drawing.Point(4, 22);
            this.tabPageRTC.Name = "tabPageRTC";
            this.tabPageRTC.Size = new System.Drawing.Size(963, 463);
            this.tabPageRTC.TabIndex = 7;
            this.tabPageRTC.Tag = "CFG_RTC_SETTINGS";
            this.tabPageRTC.Text = "tabPageRTC";
            this.tabPageRTC.UseVisualStyleBackColor = true;
            // 
            // cfgRTCSettingsControl1
            // 
            this.cfgRTCSettingsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgRTCSettingsControl1.ExecuteAtCommand = null;
            this.cfgRTCSettingsControl1.Location = new System.Drawing.Point(0, 0);
            this.cfgRTCSettingsControl1.Name = "cfgRTCSettingsControl1";
            this.cfgRTCSettingsControl1.Size = new System.Drawing.Size(963, 463);
            this.cfgRTCSettingsControl1.TabIndex = 0;
            // 
            // tabPageCharger
            // 
            this.tabPageCharger.Controls.Add(this.cfgChargerControl1);
            this.tabPageCharger.Location = new System.Drawing.Point(4, 22);
            this.tabPageCharger.Name = "tabPageCharger";
            this.tabPageCharger.Size = new System.Drawing.Size(963, 463);
            this.tabPageCharger.TabIndex = 9;
            this.tabPageCharger.Tag = "CFG_CHARGER_TAB_NAME";
            this.tabPageCharger.Text = "tabPageCharger";
            this.tabPageCharger.UseVisualStyleBackColor = true;
            // 
            // cfgChargerControl1
            // 
            this.cfgChargerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgChargerControl1.ExecuteAtCommand = null;
            this.cfgChargerControl1.Location = new System.Drawing.Point(0, 0);
            this.cfgChargerControl1.Name = "cfgChargerControl1";
            this.cfgChargerControl1.Size = new System.Drawing.Size(963, 463);
            this.cfgChargerControl1.TabIndex = 0;
            // 
            // tabPageIPA
            // 
            this.tabPageIPA.Controls.Add(this.cfgIPAccessControl1);
            this.tabPageIPA.Location = new System.Drawing.Point(4, 22);
            this.tabPageIPA.Name = "tabPageIPA";
            this.tabPageIPA.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageIPA.Size = new System.Drawing.Size(963, 463);
            this.tabPageIPA.TabIndex = 11;
            this.tabPageIPA.Tag = "CFG_IPA_TAB_NAME";
            this.tabPageIPA.Text = "tabPageIPA";
            this.tabPageIPA.UseVisualStyleBackColor = true;
            // 
            // cfgIPAccessControl1
            // 
            this.cfgIPAccessControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgIPAccessControl1.IsEnabled = false;
            this.cfgIPAccessControl1.Location = new System.Drawing.Point(3, 3);
            this.cfgIPAccessControl1.Name = "cfgIPAccessControl1";
            this.cfgIPAccessControl1.Size = new System.Drawing.Size(957, 457);
            this.cfgIPAccessControl1.TabIndex = 0;
            // 
            // tabPageNTRIP
            // 
            this.tabPageNTRIP.Controls.Add(this.cfgNTRIPControl1);
            this.tabPageNTRIP.Location = new System.Drawing.Point(4, 22);
            this.tabPageNTRIP.Name = "tabPageNTRIP";
            this.tabPageNTRIP.Size = new System.Drawing.Size(963, 463);
            this.tabPageNTRIP.TabIndex = 12;
            this.tabPageNTRIP.Tag = "CFG_NTRIP_TAB_NAME";
            this.tabPageNTRIP.Text = "tabPageNTRIP";
            this.tabPageNTRIP.UseVisualStyleBackColor = true;
            // 
            // cfgNTRIPControl1
            // 
            this.cfgNTRIPControl1.AutoScroll = true;
            this.cfgNTRIPControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgNTRIPControl1.Location = new System.Drawing.Point(0, 0);
            this.cfgNTRIPControl1.Name = "cfgNTRIPControl1";
            this.cfgNTRIPControl1.Size = new System.Drawing.Size(963, 463);
            this.cfgNTRIPControl1.TabIndex = 0;
            this.cfgNTRIPControl1.Write += new SydaLin.CfgControl.WriteDel(this.cfgNTRIPControl1_Write);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.edLocalIpEth, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbDeviceType, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.label6, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.tbGsmSpec, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbIccid, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbSerialNum, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label8, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbFirmware, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.label10, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lbOperator, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.label5, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbSignalLevel, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.edLocalIp, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(4, 80);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(971, 141);
            this.tableLayoutPanel1.TabIndex = 14;
            // 
            // edLocalIpEth
            // 
            this.edLocalIpEth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edLocalIpEth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.edLocalIpEth.Location = new System.Drawing.Point(153, 28);
            this.edLocalIpEth.Name = "edLocalIpEth";
            this.edLocalIpEth.ReadOnly = true;
            this.edLocalIpEth.Size = new System.Drawing.Size(127, 20);
            this.edLocalIpEth.TabIndex = 17;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(3, 31);
            this.label7.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(144, 19);
            this.label7.TabIndex = 16;
            this.label7.Tag = "CFG_STATUS_LOCAL_IP_ETH";
            this.label7.Text = "Lokální IP Adresa (Ethernet):";
            // 
            // lbDeviceType
            // 
            this.lbDeviceType.AutoSize = true;
            this.lbDeviceType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbDeviceType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbDeviceType.Location = new System.Drawing.Point(368, 56);
            this.lbDeviceType.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lbDeviceType.Name = "lbDeviceType";
            this.lbDeviceType.Size = new System.Drawing.Size(1, 19);
            this.lbDeviceType.TabIndex = 15;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(286, 56);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 19);
            this.label6.TabIndex = 14;
            this.label6.Tag = "CFG_STATUS_TYPE";
            this.label6.Text = "Typ :";
            // 
            // tbGsmSpec
            // 
            this.tbGsmSpec.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.tbGsmSpec, 8);
            this.tbGsmSpec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbGsmSpec.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbGsmSpec.Location = new System.Drawing.Point(3, 101);
            this.tbGsmSpec.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.tbGsmSpec.Name = "tbGsmSpec";
            this.tbGsmSpec.Size = new System.Drawing.Size(965, 40);
            this.tbGsmSpec.TabIndex = 13;
            this.tbGsmSpec.Tag = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(3, 81);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(144, 14);
            this.label4.TabIndex = 12;
            this.label4.Tag = "CFG_GSM_MODULE_SPEC";
            this.label4.Text = "GSM module specification :";
            // 
            // lbIccid
            // 
            this.lbIccid.AutoSize = true;
            this.lbIccid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbIccid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbIccid.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbIccid.Location = new System.Drawing.Point(438, 31);
            this.lbIccid.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lbIccid.Name = "lbIccid";
            this.lbIccid.Size = new System.Drawing.Size(1, 19);
            this.lbIccid.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(374, 31);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 19);
            this.label2.TabIndex = 10;
            this.label2.Tag = "CFG_STATUS_ICCID";
            this.label2.Text = "Firmware : ";
            // 
            // lbSerialNum
            // 
            this.lbSerialNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSerialNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbSerialNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbSerialNum.Location = new System.Drawing.Point(153, 53);
            this.lbSerialNum.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lbSerialNum.Name = "lbSerialNum";
            this.lbSerialNum.ReadOnly = true;
            this.lbSerialNum.Size = new System.Drawing.Size(127, 20);
            this.lbSerialNum.TabIndex = 1;
            this.lbSerialNum.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbSerialNum_MouseDoubleClick);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(286, 31);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(76, 19);
            this.label8.TabIndex = 8;
            this.label8.Tag = "CFG_STATUS_FW";
            this.label8.Text = "Výrobní číslo :";
            // 
            // lbFirmware
            // 
            this.lbFirmware.AutoSize = true;
            this.lbFirmware.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbFirmware.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbFirmware.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbFirmware.Location = new System.Drawing.Point(368, 31);
            this.lbFirmware.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lbFirmware.Name = "lbFirmware";
            this.lbFirmware.Size = new System.Drawing.Size(1, 19);
            this.lbFirmware.TabIndex = 7;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(3, 56);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(144, 19);
            this.label10.TabIndex = 6;
            this.label10.Tag = "CFG_STATUS_SERIAL_NUM";
            this.label10.Text = "Firmware : ";
            // 
            // lbOperator
            // 
            this.lbOperator.AutoSize = true;
            this.lbOperator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbOperator.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbOperator.Location = new System.Drawing.Point(438, 6);
            this.lbOperator.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lbOperator.Name = "lbOperator";
            this.lbOperator.Size = new System.Drawing.Size(1, 19);
            this.lbOperator.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(374, 6);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 19);
            this.label5.TabIndex = 4;
            this.label5.Tag = "CFG_STATUS_OPERATOR";
            this.label5.Text = "Operátor :";
            // 
            // lbSignalLevel
            // 
            this.lbSignalLevel.AutoSize = true;
            this.lbSignalLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSignalLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbSignalLevel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbSignalLevel.Location = new System.Drawing.Point(368, 6);
            this.lbSignalLevel.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lbSignalLevel.Name = "lbSignalLevel";
            this.lbSignalLevel.Size = new System.Drawing.Size(1, 19);
            this.lbSignalLevel.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(286, 6);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 19);
            this.label3.TabIndex = 2;
            this.label3.Tag = "CFG_STATUS_SIGNAL_LEVEL";
            this.label3.Text = "Síla signálu :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 19);
            this.label1.TabIndex = 0;
            this.label1.Tag = "CFG_STATUS_LOCAL_IP_GSM";
            this.label1.Text = "Lokální IP Adresa (GSM):";
            // 
            // edLocalIp
            // 
            this.edLocalIp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edLocalIp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.edLocalIp.Location = new System.Drawing.Point(153, 3);
            this.edLocalIp.Name = "edLocalIp";
            this.edLocalIp.ReadOnly = true;
            this.edLocalIp.Size = new System.Drawing.Size(127, 20);
            this.edLocalIp.TabIndex = 0;
            // 
            // lineSeparator2
            // 
            this.lineSeparator2.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.lineSeparator2.Location = new System.Drawing.Point(4, 230);
            this.lineSeparator2.Name = "lineSeparator2";
            this.lineSeparator2.Size = new System.Drawing.Size(974, 28);
            this.lineSeparator2.TabIndex = 18;
            this.lineSeparator2.Tag = "CFG_PARAMETRES";
            this.lineSeparator2.Text = "Parametry :";
            // 
            // lineSeparator1
            // 
            this.lineSeparator1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.lineSeparator1.Location = new System.Drawing.Point(4, 54);
            this.lineSeparator1.Name = "lineSeparator1";
            this.lineSeparator1.Size = new System.Drawing.Size(978, 28);
            this.lineSeparator1.TabIndex = 2;
            this.lineSeparator1.Tag = "CFG_STATUS";
            this.lineSeparator1.Text = "Stav :";
            // 
            // tsStatus
            // 
            this.tsStatus.Name = "tsStatus";
            this.tsStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // tsExtra
            // 
            this.tsExtra.Name = "tsExtra";
            this.tsExtra.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel2.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(4, 17);
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel3.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(4, 17);
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel4.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(4, 17);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsStatus,
            this.tsExtra,
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel4});
            this.statusStrip1.Location = new System.Drawing.Point(0, 767);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(982, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Bin files|*.bin|All files|*.*";
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(982, 789);
            this.Controls.Add(this.lineSeparator2);
            this.Controls.Add(this.lineSeparator1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(850, 816);
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "APP_NAME";
            this.Text = "BRILEVIO Smartcom terminal configuration program";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPageEth.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPageWMBus.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.contextMenuStripHistory.ResumeLayout(false);
            this.tabPageUpload.ResumeLayout(false);
            this.tabPageUDF.ResumeLayout(false);
            this.tabPageRTC.ResumeLayout(false);
            this.tabPageCharger.ResumeLayout(false);
            this.tabPageIPA.ResumeLayout(false);
            this.tabPageNTRIP.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        public string m_ConfStorage;
        private Comm m_Communication;
        private Telnet m_Telnet;
        private Serial m_Serial;
        private SellezoConfigPref m_Preferences = null;
        private Connecting m_Connecting = null;
        private List<TabPage> tabPages;
        private bool isViewItemClicked;
    }
}
