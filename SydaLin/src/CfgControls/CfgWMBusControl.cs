/*
 * Configures a wireless M-Bus receiver through AT commands: it lists the registered devices, adds
 * and removes them, reads, deletes and exports stored messages, and sets the radio mode and
 * decryption. Most actions send their command through the ExecuteAtCommand delegate together with
 * the get-devices command. The second reply then goes to ParseDeviceList or UpdateMessageCount,
 * which rebuild the list box, Model.Devices, the counters, the mode radio buttons and the
 * decryption box from that text. The owner must assign ExecuteAtCommand (and OpenAndCloseCom for
 * export) before any button is used, because the constructor sets neither. Export is the
 * exception: it opens the port once and drives a CfgWriter directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;

namespace SydaLin.CfgControls
{
    public class CfgWMBusControl : UserControl
    {
        #region WMBus configuration dialog

        #region Components

        private System.ComponentModel.IContainer components = null;
        private ListBox listBoxDevices;
        private Button buttonRemove;
        private Button buttonRemoveAll;
        private Label labelCode;
        private TextBox textBoxCode;
        private Label labelSerial;
        private TextBox textBoxSerial;
        private Label labelTimeout;
        private CheckBox checkBoxTimeout;
        private NumericUpDown numericUpDownTimeout;
        private Button buttonAdd;
        private Button buttonGetMsg;
        private Button buttonDeleteMsg;
        private TextBox textBoxMessage;
        private GroupBox groupBoxAdd;
        private GroupBox groupBoxMessage;
        private GroupBox groupBoxDevices;
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelMsgCount;
        private Label labelMsgCountValue;
        private Label labelFreeSpace;
        private Label labelFreeSpaceValue;
        private Button buttonDeleteAllMsgs;
        private Button buttonExport;
        private GroupBox groupBoxDeviceMode;
        private TableLayoutPanel tableLayoutPanel2;
        private RadioButton radioButtonT1;
        private RadioButton radioButtonS1;
        private RadioButton radioButtonC1;
        private RadioButton radioButtonT1C;
        private Button buttonSetMode;
        private Label labelDevice;
        private Label labelVersion;
        private TextBox textBoxDevice;
        private TextBox textBoxVersion;
        private CheckBox checkBoxDecryption;
        private Button buttonAddKey;

        /// <summary>
        /// Disposes the designer container only when called from Dispose() and the container
        /// exists, then lets the base Control dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds four group boxes (mode, device list, add device, messages) and wires every click
        /// and change handler used below. Each caption control carries a key string in Tag, such as
        /// CFG_WM_REMOVE, while its Text is set to its own name.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxDevices = new System.Windows.Forms.ListBox();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonRemoveAll = new System.Windows.Forms.Button();
            this.labelCode = new System.Windows.Forms.Label();
            this.textBoxCode = new System.Windows.Forms.TextBox();
            this.labelSerial = new System.Windows.Forms.Label();
            this.textBoxSerial = new System.Windows.Forms.TextBox();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.checkBoxTimeout = new System.Windows.Forms.CheckBox();
            this.numericUpDownTimeout = new System.Windows.Forms.NumericUpDown();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonGetMsg = new System.Windows.Forms.Button();
            this.buttonDeleteMsg = new System.Windows.Forms.Button();
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            this.groupBoxAdd = new System.Windows.Forms.GroupBox();
            this.labelDevice = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.textBoxDevice = new System.Windows.Forms.TextBox();
            this.textBoxVersion = new System.Windows.Forms.TextBox();
            this.groupBoxMessage = new System.Windows.Forms.GroupBox();
            this.buttonDeleteAllMsgs = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelMsgCount = new System.Windows.Forms.Label();
            this.labelMsgCountValue = new System.Windows.Forms.Label();
            this.labelFreeSpace = new System.Windows.Forms.Label();
            this.labelFreeSpaceValue = new System.Windows.Forms.Label();
            this.buttonExport = new System.Windows.Forms.Button();
            this.groupBoxDevices = new System.Windows.Forms.GroupBox();
            this.groupBoxDeviceMode = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonS1 = new System.Windows.Forms.RadioButton();
            this.radioButtonC1 = new System.Windows.Forms.RadioButton();
            this.radioButtonT1C = new System.Windows.Forms.RadioButton();
            this.radioButtonT1 = new System.Windows.Forms.RadioButton();
            this.buttonSetMode = new System.Windows.Forms.Button();
            this.checkBoxDecryption = new System.Windows.Forms.CheckBox();
            this.buttonAddKey = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).BeginInit();
            this.groupBoxAdd.SuspendLayout();
            this.groupBoxMessage.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxDevices.SuspendLayout();
            this.groupBoxDeviceMode.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxDevices
            // 
            this.listBoxDevices.FormattingEnabled = true;
            this.listBoxDevices.Location = new System.Drawing.Point(6, 19);
            this.listBoxDevices.Name = "listBoxDevices";
            this.listBoxDevices.Size = new System.Drawing.Size(337, 95);
            this.listBoxDevices.TabIndex = 9;
            this.listBoxDevices.SelectedValueChanged += new System.EventHandler(this.listBoxDevices_SelectedValueChanged);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(360, 19);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(80, 23);
            this.buttonRemove.TabIndex = 10;
            this.buttonRemove.Tag = "CFG_WM_REMOVE";
            this.buttonRemove.Text = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonRemoveAll
            // 
            this.buttonRemoveAll.Location = new System.Drawing.Point(360, 48);
            this.buttonRemoveAll.Name = "buttonRemoveAll";
            this.buttonRemoveAll.Size = new System.Drawing.Size(80, 23);
            this.buttonRemoveAll.TabIndex = 11;
            this.buttonRemoveAll.Tag = "CFG_WM_REMOVE_ALL";
            this.buttonRemoveAll.Text = "buttonRemoveAll";
            this.buttonRemoveAll.UseVisualStyleBackColor = true;
            this.buttonRemoveAll.Click += new System.EventHandler(this.buttonRemoveAll_Click);
            // 
            // labelCode
            // 
            this.labelCode.AutoSize = true;
            this.labelCode.Location = new System.Drawing.Point(6, 27);
            this.labelCode.Name = "labelCode";
            this.labelCode.Size = new System.Drawing.Size(54, 13);
            this.labelCode.TabIndex = 8;
            this.labelCode.Tag = "CFG_WM_CODE";
            this.labelCode.Text = "labelCode";
            // 
            // textBoxCode
            // 
            this.textBoxCode.Location = new System.Drawing.Point(6, 44);
            this.textBoxCode.Name = "textBoxCode";
            this.textBoxCode.Size = new System.Drawing.Size(40, 20);
            this.textBoxCode.TabIndex = 1;
            // 
            // labelSerial
            // 
            this.labelSerial.AutoSize = true;
            this.labelSerial.Location = new System.Drawing.Point(63, 27);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Size = new System.Drawing.Size(55, 13);
            this.labelSerial.TabIndex = 10;
            this.labelSerial.Tag = "CFG_WM_ID";
            this.labelSerial.Text = "labelSerial";
            // 
            // textBoxSerial
            // 
            this.textBoxSerial.Location = new System.Drawing.Point(63, 44);
            this.textBoxSerial.Name = "textBoxSerial";
            this.textBoxSerial.Size = new System.Drawing.Size(70, 20);
            this.textBoxSerial.TabIndex = 2;
            // 
            // labelTimeout
            // 
            this.labelTimeout.AutoSize = true;
            this.labelTimeout.Location = new System.Drawing.Point(144, 27);
            this.labelTimeout.Name = "labelTimeout";
            this.labelTimeout.Size = new System.Drawing.Size(67, 13);
            this.labelTimeout.TabIndex = 12;
            this.labelTimeout.Tag = "CFG_WM_TIMEOUT";
            this.labelTimeout.Text = "labelTimeout";
            // 
            // checkBoxTimeout
            // 
            this.checkBoxTimeout.AutoSize = true;
            this.checkBoxTimeout.Location = new System.Drawing.Point(147, 47);
            this.checkBoxTimeout.Name = "checkBoxTimeout";
            this.checkBoxTimeout.Size = new System.Drawing.Size(15, 14);
            this.checkBoxTimeout.TabIndex = 3;
            this.checkBoxTimeout.UseVisualStyleBackColor = true;
            // 
            // numericUpDownTimeout
            // 
            this.numericUpDownTimeout.Location = new System.Drawing.Point(168, 44);
            this.numericUpDownTimeout.Maximum = new decimal(new int[] {
            31536000,
            0,
            0,
            0});
            this.numericUpDownTimeout.Name = "numericUpDownTimeout";
            this.numericUpDownTimeout.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownTimeout.TabIndex = 4;
            this.numericUpDownTimeout.ValueChanged += new System.EventHandler(this.numericUpDownTimeout_ValueChanged);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(360, 42);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(80, 23);
            this.buttonAdd.TabIndex = 7;
            this.buttonAdd.Tag = "CFG_WM_ADD";
            this.buttonAdd.Text = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonGetMsg
            // 
            this.buttonGetMsg.Location = new System.Drawing.Point(9, 19);
            this.buttonGetMsg.Name = "buttonGetMsg";
            this.buttonGetMsg.Size = new System.Drawing.Size(139, 23);
            this.buttonGetMsg.TabIndex = 8;
            this.buttonGetMsg.Tag = "CFG_WM_GET_OLDEST_MESSAGE";
            this.buttonGetMsg.Text = "buttonGetMsg";
            this.buttonGetMsg.UseVisualStyleBackColor = true;
            this.buttonGetMsg.Click += new System.EventHandler(this.buttonGetMsg_Click);
            // 
            // buttonDeleteMsg
            // 
            this.buttonDeleteMsg.Location = new System.Drawing.Point(301, 19);
            this.buttonDeleteMsg.Name = "buttonDeleteMsg";
            this.buttonDeleteMsg.Size = new System.Drawing.Size(139, 23);
            this.buttonDeleteMsg.TabIndex = 10;
            this.buttonDeleteMsg.Tag = "CFG_WM_DELETE_OLDEST_MESSAGE";
            this.buttonDeleteMsg.Text = "buttonDeleteMsg";
            this.buttonDeleteMsg.UseVisualStyleBackColor = true;
            this.buttonDeleteMsg.Click += new System.EventHandler(this.buttonDeleteMsg_Click);
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxMessage.Location = new System.Drawing.Point(9, 49);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Size = new System.Drawing.Size(431, 76);
            this.textBoxMessage.TabIndex = 18;
            this.textBoxMessage.DoubleClick += new System.EventHandler(this.textBoxMessage_DoubleClick);
            // 
            // groupBoxAdd
            // 
            this.groupBoxAdd.Controls.Add(this.labelDevice);
            this.groupBoxAdd.Controls.Add(this.labelVersion);
            this.groupBoxAdd.Controls.Add(this.textBoxDevice);
            this.groupBoxAdd.Controls.Add(this.textBoxVersion);
            this.groupBoxAdd.Controls.Add(this.labelCode);
            this.groupBoxAdd.Controls.Add(this.textBoxCode);
            this.groupBoxAdd.Controls.Add(this.labelSerial);
            this.groupBoxAdd.Controls.Add(this.textBoxSerial);
            this.groupBoxAdd.Controls.Add(this.buttonAdd);
            this.groupBoxAdd.Controls.Add(this.labelTimeout);
            this.groupBoxAdd.Controls.Add(this.numericUpDownTimeout);
            this.groupBoxAdd.Controls.Add(this.checkBoxTimeout);
            this.groupBoxAdd.Location = new System.Drawing.Point(3, 192);
            this.groupBoxAdd.Name = "groupBoxAdd";
            this.groupBoxAdd.Size = new System.Drawing.Size(446, 87);
            this.groupBoxAdd.TabIndex = 19;
            this.groupBoxAdd.TabStop = false;
            this.groupBoxAdd.Tag = "CFG_WM_ADD_DEVICE";
            this.groupBoxAdd.Text = "groupBoxAdd";
            // 
            // labelDevice
            // 
            this.labelDevice.AutoSize = true;
            this.labelDevice.Location = new System.Drawing.Point(299, 27);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Size = new System.Drawing.Size(44, 13);
            this.labelDevice.TabIndex = 16;
            this.labelDevice.Tag = "CFG_WM_DEVICE_ABR";
            this.labelDevice.Text = "Device:";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(243, 27);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(45, 13);
            this.labelVersion.TabIndex = 15;
            this.labelVersion.Tag = "CFG_WM_VERSION_ABR";
            this.labelVersion.Text = "Version:";
            // 
            // textBoxDevice
            // 
            this.textBoxDevice.Location = new System.Drawing.Point(299, 44);
            this.textBoxDevice.Name = "textBoxDevice";
            this.textBoxDevice.Size = new System.Drawing.Size(40, 20);
            this.textBoxDevice.TabIndex = 6;
            // 
            // textBoxVersion
            // 
            this.textBoxVersion.Location = new System.Drawing.Point(243, 44);
            this.textBoxVersion.Name = "textBoxVersion";
            this.textBoxVersion.Size = new System.Drawing.Size(40, 20);
            this.textBoxVersion.TabIndex = 5;
            // 
            // groupBoxMessage
            // 
            this.groupBoxMessage.Controls.Add(this.buttonDeleteAllMsgs);
            this.groupBoxMessage.Controls.Add(this.tableLayoutPanel1);
            this.groupBoxMessage.Controls.Add(this.buttonGetMsg);
            this.groupBoxMessage.Controls.Add(this.buttonDeleteMsg);
            this.groupBoxMessage.Controls.Add(this.textBoxMessage);
            this.groupBoxMessage.Location = new System.Drawing.Point(3, 285);
            this.groupBoxMessage.Name = "groupBoxMessage";
            this.groupBoxMessage.Size = new System.Drawing.Size(446, 168);
            this.groupBoxMessage.TabIndex = 20;
            this.groupBoxMessage.TabStop = false;
            this.groupBoxMessage.Tag = "CFG_WM_GET_MESSAGE";
            this.groupBoxMessage.Text = "groupBoxMessage";
            // 
            // buttonDeleteAllMsgs
            // 
            this.buttonDeleteAllMsgs.Location = new System.Drawing.Point(155, 19);
            this.buttonDeleteAllMsgs.Name = "buttonDeleteAllMsgs";
            this.buttonDeleteAllMsgs.Size = new System.Drawing.Size(139, 23);
            this.buttonDeleteAllMsgs.TabIndex = 9;
            this.buttonDeleteAllMsgs.Tag = "CFG_WM_DELETE_ALL_MESSAGES";
            this.buttonDeleteAllMsgs.Text = "buttonDeleteAllMsgs";
            this.buttonDeleteAllMsgs.UseVisualStyleBackColor = true;
            this.buttonDeleteAllMsgs.Click += new System.EventHandler(this.buttonDeleteAllMsgs_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.labelMsgCount, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelMsgCountValue, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelFreeSpace, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelFreeSpaceValue, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonExport, 5, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 132);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(431, 30);
            this.tableLayoutPanel1.TabIndex = 19;
            // 
            // labelMsgCount
            // 
            this.labelMsgCount.AutoSize = true;
            this.labelMsgCount.Location = new System.Drawing.Point(3, 8);
            this.labelMsgCount.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.labelMsgCount.Name = "labelMsgCount";
            this.labelMsgCount.Size = new System.Drawing.Size(77, 13);
            this.labelMsgCount.TabIndex = 20;
            this.labelMsgCount.Tag = "CFG_WM_MESSAGE_COUNT";
            this.labelMsgCount.Text = "labelMsgCount";
            // 
            // labelMsgCountValue
            // 
            this.labelMsgCountValue.AutoSize = true;
            this.labelMsgCountValue.Location = new System.Drawing.Point(86, 8);
            this.labelMsgCountValue.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.labelMsgCountValue.Name = "labelMsgCountValue";
            this.labelMsgCountValue.Size = new System.Drawing.Size(0, 13);
            this.labelMsgCountValue.TabIndex = 21;
            // 
            // labelFreeSpace
            // 
            this.labelFreeSpace.AutoSize = true;
            this.labelFreeSpace.Location = new System.Drawing.Point(160, 8);
            this.labelFreeSpace.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.labelFreeSpace.Name = "labelFreeSpace";
            this.labelFreeSpace.Size = new System.Drawing.Size(81, 13);
            this.labelFreeSpace.TabIndex = 22;
            this.labelFreeSpace.Tag = "CFG_WM_FREE_SPACE";
            this.labelFreeSpace.Text = "labelFreeSpace";
            // 
            // labelFreeSpaceValue
            // 
            this.labelFreeSpaceValue.AutoSize = true;
            this.labelFreeSpaceValue.Location = new System.Drawing.Point(247, 8);
            this.labelFreeSpaceValue.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.labelFreeSpaceValue.Name = "labelFreeSpaceValue";
            this.labelFreeSpaceValue.Size = new System.Drawing.Size(0, 13);
            this.labelFreeSpaceValue.TabIndex = 23;
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(327, 3);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(100, 23);
            this.buttonExport.TabIndex = 11;
            this.buttonExport.Tag = "CFG_WM_EXPORT_MESSAGES";
            this.buttonExport.Text = "buttonExport";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // groupBoxDevices
            // 
            this.groupBoxDevices.Controls.Add(this.buttonAddKey);
            this.groupBoxDevices.Controls.Add(this.listBoxDevices);
            this.groupBoxDevices.Controls.Add(this.buttonRemove);
            this.groupBoxDevices.Controls.Add(this.buttonRemoveAll);
            this.groupBoxDevices.Location = new System.Drawing.Point(3, 60);
            this.groupBoxDevices.Name = "groupBoxDevices";
            this.groupBoxDevices.Size = new System.Drawing.Size(446, 126);
            this.groupBoxDevices.TabIndex = 21;
            this.groupBoxDevices.TabStop = false;
            this.groupBoxDevices.Tag = "CFG_WM_LIST_OF_DEVICES";
            this.groupBoxDevices.Text = "groupBoxDevices";
            // 
            // groupBoxDeviceMode
            // 
            this.groupBoxDeviceMode.Controls.Add(this.tableLayoutPanel2);
            this.groupBoxDeviceMode.Location = new System.Drawing.Point(4, 4);
            this.groupBoxDeviceMode.Name = "groupBoxDeviceMode";
            this.groupBoxDeviceMode.Size = new System.Drawing.Size(445, 50);
            this.groupBoxDeviceMode.TabIndex = 22;
            this.groupBoxDeviceMode.TabStop = false;
            this.groupBoxDeviceMode.Tag = "CFG_WM_DEVICE_MODE";
            this.groupBoxDeviceMode.Text = "groupBoxDeviceMode";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.72727F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.72727F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.72727F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 31.81818F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.radioButtonS1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.radioButtonC1, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.radioButtonT1C, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.radioButtonT1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonSetMode, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxDecryption, 4, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(439, 31);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // radioButtonS1
            // 
            this.radioButtonS1.AutoSize = true;
            this.radioButtonS1.Location = new System.Drawing.Point(65, 6);
            this.radioButtonS1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.radioButtonS1.Name = "radioButtonS1";
            this.radioButtonS1.Size = new System.Drawing.Size(38, 17);
            this.radioButtonS1.TabIndex = 1;
            this.radioButtonS1.TabStop = true;
            this.radioButtonS1.Text = "S1";
            this.radioButtonS1.UseVisualStyleBackColor = true;
            // 
            // radioButtonC1
            // 
            this.radioButtonC1.AutoSize = true;
            this.radioButtonC1.Location = new System.Drawing.Point(127, 6);
            this.radioButtonC1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.radioButtonC1.Name = "radioButtonC1";
            this.radioButtonC1.Size = new System.Drawing.Size(38, 17);
            this.radioButtonC1.TabIndex = 2;
            this.radioButtonC1.TabStop = true;
            this.radioButtonC1.Text = "C1";
            this.radioButtonC1.UseVisualStyleBackColor = true;
            // 
            // radioButtonT1C
            // 
            this.radioButtonT1C.AutoSize = true;
            this.radioButtonT1C.Location = new System.Drawing.Point(189, 6);
            this.radioButtonT1C.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.radioButtonT1C.Name = "radioButtonT1C";
            this.radioButtonT1C.Size = new System.Drawing.Size(57, 17);
            this.radioButtonT1C.TabIndex = 3;
            this.radioButtonT1C.TabStop = true;
            this.radioButtonT1C.Text = "T1 + C";
            this.radioButtonT1C.UseVisualStyleBackColor = true;
            // 
            // radioButtonT1
            // 
            this.radioButtonT1.AutoSize = true;
            this.radioButtonT1.Location = new System.Drawing.Point(3, 6);
            this.radioButtonT1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.radioButtonT1.Name = "radioButtonT1";
            this.radioButtonT1.Size = new System.Drawing.Size(38, 17);
            this.radioButtonT1.TabIndex = 0;
            this.radioButtonT1.TabStop = true;
            this.radioButtonT1.Text = "T1";
            this.radioButtonT1.UseVisualStyleBackColor = true;
            // 
            // buttonSetMode
            // 
            this.buttonSetMode.Location = new System.Drawing.Point(359, 3);
            this.buttonSetMode.Name = "buttonSetMode";
            this.buttonSetMode.Size = new System.Drawing.Size(75, 23);
            this.buttonSetMode.TabIndex = 4;
            this.buttonSetMode.Tag = "CFG_WM_SET_MODE";
            this.buttonSetMode.Text = "buttonSetMode";
            this.buttonSetMode.UseVisualStyleBackColor = true;
            this.buttonSetMode.Click += new System.EventHandler(this.buttonSetMode_Click);
            // 
            // checkBoxDecryption
            // 
            this.checkBoxDecryption.AutoSize = true;
            this.checkBoxDecryption.Location = new System.Drawing.Point(276, 7);
            this.checkBoxDecryption.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.checkBoxDecryption.Name = "checkBoxDecryption";
            this.checkBoxDecryption.Size = new System.Drawing.Size(77, 17);
            this.checkBoxDecryption.TabIndex = 5;
            this.checkBoxDecryption.Tag = "CFG_WM_DECRYPTION";
            this.checkBoxDecryption.Text = "Decryption";
            this.checkBoxDecryption.UseVisualStyleBackColor = true;
            // 
            // buttonAddKey
            // 
            this.buttonAddKey.Location = new System.Drawing.Point(360, 78);
            this.buttonAddKey.Name = "buttonAddKey";
            this.buttonAddKey.Size = new System.Drawing.Size(80, 23);
            this.buttonAddKey.TabIndex = 12;
            this.buttonAddKey.Tag = "CFG_WM_ADD_DECRYPTION_KEY";
            this.buttonAddKey.Text = "buttonAddKey";
            this.buttonAddKey.UseVisualStyleBackColor = true;
            this.buttonAddKey.Click += new System.EventHandler(this.buttonAddKey_Click);
            // 
            // CfgWMBusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.groupBoxDeviceMode);
            this.Controls.Add(this.groupBoxDevices);
            this.Controls.Add(this.groupBoxMessage);
            this.Controls.Add(this.groupBoxAdd);
            this.Name = "CfgWMBusControl";
            this.Size = new System.Drawing.Size(456, 495);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).EndInit();
            this.groupBoxAdd.ResumeLayout(false);
            this.groupBoxAdd.PerformLayout();
            this.groupBoxMessage.ResumeLayout(false);
            this.groupBoxMessage.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBoxDevices.ResumeLayout(false);
            this.groupBoxDeviceMode.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties

        /// <summary>
        /// Mirrors what the module reports: ParseDeviceList refills Devices, and GetDeviceMode and
        /// GetDecryptionMode set Mode and Decrypt.
        /// </summary>
        public CfgWMBusModel Model { get; set; }
        /// <summary>
        /// Takes one or more commands and returns one reply per command in the same order, since
        /// callers read [0] for the first command and [1] for the second.
        /// </summary>
        public ExecuteAtCommandDelegate ExecuteAtCommand { get; set; }
        /// <summary>
        /// Runs a callback with an open Device so export can send many commands in one session
        /// instead of one per call.
        /// </summary>
        public OpenAndCloseCommDelegate OpenAndCloseCom { get; set; }

        #endregion

        /// <summary>
        /// One parsed row of the get-devices reply. Every field stays as the raw regex text, so
        /// Timeout and Version are never converted to numbers.
        /// </summary>
        [Serializable]
        public class WMBusDevice
        {
            public string Id { get; set; }
            public string Code { get; set; }
            public string SerialNumber { get; set; }
            public string Timeout { get; set; }
            public string Version { get; set; }
            public string Device { get; set; }

            /// <summary>
            /// Tab separators line the row up under the list box header
            /// "Id:\tCode:\tSN:\t\tT:\tV:\tD:". For example, Id 2, Code ABC, SN 12345678, T 0, V
            /// 1A, D 07 gives "2\tABC\t12345678\t0\t1A\t07".
            /// </summary>
            public override string ToString()
            {
                return Id + "\t" + Code + "\t" + SerialNumber + "\t" + Timeout + "\t" + Version + "\t" + Device;
            }
        }

        public CfgWMBusControl()
        {
            InitializeComponent();

            // The model is created here, so any Model the owner assigned earlier is replaced.
            Model = new CfgWMBusModel();
            Model.RegisterPersistence();
        }

        private void RefreshDeviceList()
        {
            // Sends only the get-devices command and parses its single reply.
            string atReply = ExecuteAtCommand(CfgWMBusCommands.CmdGetDevices())[0];
            ParseDeviceList(atReply);
        }

        /// <summary>
        /// Rebuilds the list from scratch on every call. A reply line such as ^SCWMBUS: 2&gt;
        /// "ABC",12345678,0,1A,07 yields Id 2, Code ABC, SN 12345678, Timeout 0, Version 1A, Device
        /// 07. Because of IgnoreCase, lowercase codes and hex digits also match.
        /// </summary>
        public void ParseDeviceList(string atReply)
        {
            // Regular expression for parsing AT command reply
            string matchPattern = @"\^SCWMBUS: (\d+)> ""([A-Z]{3})"",(\d+),(\d+),([0-9A-F]+),([0-9A-F]+)";
            Regex regex = new Regex(matchPattern, RegexOptions.IgnoreCase);
            MatchCollection mCollection = regex.Matches(atReply);

            // Both the list box and Model.Devices are emptied first, so devices absent from this
            // reply disappear from both.
            listBoxDevices.Items.Clear();
            Model.Devices.Clear();
            // The header is a plain string item, which is why the selection handlers below test
            // SelectedItem as WMBusDevice.
            listBoxDevices.Items.Add("Id:\tCode:\tSN:\t\tT:\tV:\tD:");

            foreach (Match match in mCollection)
            {
                // Check that regular expression have too many matches and could not detect that
                // pattern is not according to write on AT command reply
                if (match.Groups.Count != 7)
                {
                    throw new Exception("Regular expression matcher returned an unexpected result.");
                }

                WMBusDevice device = new WMBusDevice
                {
                    Id = match.Groups[1].Value,
                    Code = match.Groups[2].Value,
                    SerialNumber = match.Groups[3].Value,
                    Timeout = match.Groups[4].Value,
                    Version = match.Groups[5].Value,
                    Device = match.Groups[6].Value
                };

                listBoxDevices.Items.Add(device);
                Model.Devices.Add(device);
            }

            // The same get-devices reply also carries the MESS_CNT, GET_SPACE, MODE and DECRYPT
            // lines, so one reply refreshes the whole panel.
            UpdateMessageCount(atReply);
            GetDeviceMode(atReply);
            GetDecryptionMode(atReply);
        }

        private void UpdateMessageCount(string getDevicesReply)
        {
            labelMsgCountValue.Text = GetMessageCount(getDevicesReply);
            labelFreeSpaceValue.Text = GetFreeSpace(getDevicesReply);
        }

        /// <summary>
        /// When no MESS_CNT line is present, the failed match yields an empty group value, so the
        /// label goes blank and export's uint.TryParse fails.
        /// </summary>
        private string GetMessageCount(string getDevicesReply)
        {
            // Regular expression for parsing AT command reply
            string matchPattern = @"\^SCWMBUS: ""MESS_CNT"",(?<msgCount>\d+)";
            Regex regex = new Regex(matchPattern, RegexOptions.IgnoreCase);

            Match match = regex.Match(getDevicesReply);
            return match.Groups["msgCount"].Value;
        }

        private string GetFreeSpace(string getDevicesReply)
        {
            // Regular expression for parsing AT command reply
            string matchPattern = @"\^SCWMBUS: ""GET_SPACE"",(?<freeSpace>\d+)";
            Regex regex = new Regex(matchPattern, RegexOptions.IgnoreCase);

            Match match = regex.Match(getDevicesReply);
            return match.Groups["freeSpace"].Value;
        }

        /// <summary>
        /// Maps the reported code to a radio button: 1 is T1, 3 is S1, 8 is C1 and 11 is T1 + C.
        /// buttonSetMode_Click uses the same numbers, so the two must change together.
        /// </summary>
        private void GetDeviceMode(string getDevicesReply)
        {
            // Regular expression for parsing AT command reply
            string matchPattern = @"\^SCWMBUS: ""MODE"",(?<mode>\d+)";
            Regex regex = new Regex(matchPattern, RegexOptions.IgnoreCase);

            Match match = regex.Match(getDevicesReply);
            string modeAsText = match.Groups["mode"].Value;

            int mode;
            if (int.TryParse(modeAsText, out mode))
            {
                // Any parsed number is stored, but an unmapped code such as 5 leaves the radio
                // buttons as they were. A reply with no MODE line changes nothing at all.
                Model.Mode = mode;
                switch (mode)
                {
                    case 1:
                        radioButtonT1.Checked = true;
                        break;
                    case 3:
                        radioButtonS1.Checked = true;
                        break;
                    case 8:
                        radioButtonC1.Checked = true;
                        break;
                    case 11:
                        radioButtonT1C.Checked = true;
                        break;
                    default:
                        break;
                }
            }
        }

        private void GetDecryptionMode(string getDevicesReply)
        {
            // Regular expression for parsing AT command reply
            string matchPattern = @"\^SCWMBUS: ""DECRYPT"",(?<mode>\d+)";
            Regex regex = new Regex(matchPattern, RegexOptions.IgnoreCase);

            Match match = regex.Match(getDevicesReply);
            string modeAsText = match.Groups["mode"].Value;

            int mode;
            if (int.TryParse(modeAsText, out mode))
            {
                // Any nonzero value counts as enabled: 2 sets Decrypt true, and only 0 clears it.
                Model.Decrypt = (mode != 0);
                if (mode == 0)
                {
                    checkBoxDecryption.Checked = false;
                }
                else
                {
                    checkBoxDecryption.Checked = true;
                }
            }
        }

        private string GetOldestMessage(out string getDevicesReply)
        {
            // Reads the oldest message and then the device summary in one exchange. The out value
            // lets the caller refresh the counters that the read may have changed.
            string[] atReply = ExecuteAtCommand(CfgWMBusCommands.CmdGetOldestMessage(), CfgWMBusCommands.CmdGetDevices());
            string message = ParseOldestMessageReply(atReply[0]);
            getDevicesReply = atReply[1];

            return message;
        }

        /// <summary>
        /// Returns text only when exactly one CRLF-enclosed segment is found. Matches do not
        /// overlap, so the closing CRLF of one match cannot open the next. Zero or several segments
        /// give null, which callers treat as a failed read.
        /// </summary>
        private string ParseOldestMessageReply(string atReply)
        {
            // Regular expression for parsing AT command reply
            string matchPattern = @"\r\n(?<message>.*)\r\n";
            Regex regex = new Regex(matchPattern, RegexOptions.IgnoreCase);
            MatchCollection mCollection = regex.Matches(atReply);

            if (mCollection.Count == 1)
            {
                return mCollection[0].Groups["message"].Value;
            }
            return null;
        }

        private bool DeleteOldestMessage(out string getReply)
        {
            string[] atReply = ExecuteAtCommand(CfgWMBusCommands.CmdDeleteOldestMessage(),
                CfgWMBusCommands.CmdGetDevices());

            // The get-devices reply is handed back even when the delete failed, so callers refresh
            // the counters either way.
            getReply = atReply[1];

            return CfgCommands.IsOk(atReply[0]);
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            // Nothing selected, or the header row selected, gives null and the handler does
            // nothing.
            WMBusDevice device = listBoxDevices.SelectedItem as WMBusDevice;
            if (device == null)
            {
                return;
            }

            listBoxDevices.Items.Remove(listBoxDevices.SelectedItem);
            Model.Devices.Remove(device);
            // Sends remove plus get-devices and rebuilds from the second reply. The list therefore
            // ends up as the module reports it, not as the local removal above left it.
            ParseDeviceList(ExecuteAtCommand(CfgWMBusCommands.CmdRemoveDevice(device.Id), CfgWMBusCommands.CmdGetDevices())[1]);
        }

        private void buttonRemoveAll_Click(object sender, EventArgs e)
        {
            // Clears locally and sends the clear command without rereading the device list or
            // counters.
            listBoxDevices.Items.Clear();
            Model.Devices.Clear();
            ExecuteAtCommand(CfgWMBusCommands.CmdClearDevices());
        }

        private void buttonGetMsg_Click(object sender, EventArgs e)
        {
            string getDevicesReply;
            string message = GetOldestMessage(out getDevicesReply);

            // A null or empty parse result shows the error text. The counters are refreshed
            // whether or not the read succeeded.
            textBoxMessage.Text = (!String.IsNullOrEmpty(message)) ? message : "ERROR: failed to read message.";
            UpdateMessageCount(getDevicesReply);
        }

        private void buttonDeleteMsg_Click(object sender, EventArgs e)
        {
            string getDevicesReply;
            if (DeleteOldestMessage(out getDevicesReply))
            {
                textBoxMessage.Text = "";
            }
            else
            {
                // The box text is left unchanged on failure, and the counters below are still
                // refreshed.
                MessageBox.Show(Common.GetLocalizedString("CFG_WM_POPUP_DELETING_FAILED"),
                    Common.GetLocalizedString("CFG_WM_POPUP_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            UpdateMessageCount(getDevicesReply);
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // The code box is uppercased in place before validation, so "abc" is shown and sent as
            // "ABC".
            textBoxCode.Text = textBoxCode.Text.ToUpper();

            // The Id set here is not sent; CmdAddDevice receives only code, serial, timeout,
            // version and device. The Timeout is an empty string unless the checkbox is ticked.
            WMBusDevice device = new WMBusDevice
            {
                Id = "0",
                Code = textBoxCode.Text,
                SerialNumber = textBoxSerial.Text,
                Timeout = checkBoxTimeout.Checked ? numericUpDownTimeout.Value.ToString() : "",
                Version = textBoxVersion.Text,
                Device = textBoxDevice.Text
            };

            // Make sure that code is correct
            string codePattern = @"^[A-Z]{3}$";
            Regex codeRegex = new Regex(codePattern, RegexOptions.IgnoreCase);
            if (!codeRegex.IsMatch(device.Code))
            {
                MessageBox.Show(Common.GetLocalizedString("CFG_WM_POPUP_INCORRECT_DEVICE_CODE_TEXT"),
                    Common.GetLocalizedString("CFG_WM_POPUP_INCORRECT_INPUT_CAPTION"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Make sure that serial number is between 1 and 8 numbers
            string serialNumberPattern = @"^[0-9]{1,8}$";
            Regex serialNumberRegex = new Regex(serialNumberPattern, RegexOptions.IgnoreCase);
            if (!serialNumberRegex.IsMatch(device.SerialNumber))
            {
                MessageBox.Show(Common.GetLocalizedString("CFG_WM_POPUP_INCORRECT_SERIAL_NUMBER_TEXT"),
                    Common.GetLocalizedString("CFG_WM_POPUP_INCORRECT_INPUT_CAPTION"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Make sure that Version/Device is hexadecimal value if given
            if (!String.IsNullOrEmpty(device.Version) || !String.IsNullOrEmpty(device.Device))
            {
                string versionDevice = @"^[0-9A-F]{2}$";
                Regex versionDeviceRegex = new Regex(versionDevice, RegexOptions.IgnoreCase);

                if (!versionDeviceRegex.IsMatch(device.Version))
                {
                    MessageBox.Show(Common.GetLocalizedString("CFG_WM_POPUP_INCORRECT_VERSION_TEXT"),
                        Common.GetLocalizedString("CFG_WM_POPUP_INCORRECT_INPUT_CAPTION"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (!versionDeviceRegex.IsMatch(device.Device))
                {
                    MessageBox.Show(Common.GetLocalizedString("CFG_WM_POPUP_INCORRECT_DEVICE_TEXT"),
                        Common.GetLocalizedString("CFG_WM_POPUP_INCORRECT_INPUT_CAPTION"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // Populate the device
            string[] atReply = ExecuteAtCommand(CfgWMBusCommands.CmdAddDevice(device.Code, device.SerialNumber,
                device.Timeout, device.Version, device.Device), CfgWMBusCommands.CmdGetDevices());

            // Look for device self test result
            string matchPattern = @"\r\n(.*)\r\n";
            Regex regex = new Regex(matchPattern, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            MatchCollection mCollection = regex.Matches(atReply[0]);

            // The result stays empty unless exactly one CRLF segment exists. The comparison below
            // is case-sensitive, so only "OK" counts as success.
            string result = "";
            if (mCollection.Count == 1)
            {
                result = mCollection[0].Groups[1].Value;
            }

            // The list is reparsed before the result check, so it reflects the module even when
            // the add failed.
            ParseDeviceList(atReply[1]);

            // Check new device test result if it was ok
            if (result != "OK")
            {
                MessageBox.Show(Common.GetLocalizedString("CFG_WM_POPUP_FAILED_TO_ADD_DEVICE"),
                    Common.GetLocalizedString("CFG_WM_POPUP_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            // Device was added, cleaning up textboxes
            textBoxCode.Text = "";
            textBoxSerial.Text = "";
            textBoxVersion.Text = "";
            textBoxDevice.Text = "";
            // Resetting the value fires ValueChanged when it changes, which ticks the checkbox.
            // The checkbox must therefore be cleared after this line, not before.
            numericUpDownTimeout.Value = 0;
            checkBoxTimeout.Checked = false;
        }

        private void numericUpDownTimeout_ValueChanged(object sender, EventArgs e)
        {
            // Editing the timeout ticks the box so the value is actually sent by buttonAdd_Click.
            checkBoxTimeout.Checked = true;
        }

        private void textBoxMessage_DoubleClick(object sender, EventArgs e)
        {
            ((TextBox) sender).SelectAll();
        }

        /// <summary>
        /// When no localized text exists, the key strings themselves are shown as message and
        /// caption.
        /// </summary>
        private void buttonDeleteAllMsgs_Click(object sender, EventArgs e)
        {
            string txtConfirmation = "CFG_WM_DELETE_ALL_CONFIRMATION_TEXT";
            string captionConfirmation = "CFG_WM_DELETE_ALL_CONFIRMATION_CAPTION";
            
            if (CommonUtils.National.TextExists(txtConfirmation))
            {
                txtConfirmation = CommonUtils.National.GetText(txtConfirmation);
            }

            if (CommonUtils.National.TextExists(captionConfirmation))
            {
                captionConfirmation = CommonUtils.National.GetText(captionConfirmation);
            }

            DialogResult result = MessageBox.Show(txtConfirmation, captionConfirmation,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);


            if (result == DialogResult.OK)
            {
                string[] atReply = ExecuteAtCommand(CfgWMBusCommands.CmdDeleteAllMessages(),
                    CfgWMBusCommands.CmdGetDevices());
                // Counters refresh only on success. On failure the displayed message and counts
                // stay as they were.
                if (CfgCommands.IsOk(atReply[0]))
                {
                    UpdateMessageCount(atReply[1]);
                    textBoxMessage.Clear();
                }
                else
                {
                    MessageBox.Show("AT command execution failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show(
                Common.GetLocalizedString("CFG_WM_POPUP_CONFIRM_EXPORT_TEXT"), 
                Common.GetLocalizedString("CFG_WM_POPUP_CONFIRM_EXPORT_CAPTION"),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

            if (dialogResult != DialogResult.OK)
            {
                return;
            }

            WaitDialog waitDialog = new WaitDialog(Common.GetLocalizedString("CFG_WM_POPUP_EXPORTING"));
            waitDialog.ShowProgressBar(true);
            waitDialog.Show();

            // i and count live outside the delegate so the checks after OpenAndCloseCom can see
            // how far the export got.
            int i = 0;
            uint count = 0;

            // The name uses a timestamp down to hundredths of a second, and the directory and name
            // are joined by plain string concatenation.
            string fileName = "TC_MESSAGES_" + DateTime.Now.ToString("yyyy-MM-dd_THH-mm-ss-ff");
            string path = AppConfig.UserDocumentsDirectory + fileName + ".txt";

            OpenAndCloseCom(delegate(Device dev)
            {
                CfgWriter writer = new CfgWriter(dev);
                string getDevicesReply = writer.Write(CfgWMBusCommands.CmdGetDevices());
                string msgCount = GetMessageCount(getDevicesReply);
                // A failed parse leaves count at 0, which the code after the call relies on to
                // stay silent.
                if (!uint.TryParse(msgCount, out count))
                {
                    MessageBox.Show(Common.GetLocalizedString("CFG_WM_POPUP_ERROR_UNEXPECTED_REPLY"),
                        Common.GetLocalizedString("CFG_WM_POPUP_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (count == 0)
                {
                    MessageBox.Show(Common.GetLocalizedString("CFG_WM_POPUP_NO_MESSAGES_TEXT"),
                        Common.GetLocalizedString("CFG_WM_POPUP_NO_MESSAGES_CAPTION"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Each pass reads the oldest message and then deletes it, so the next pass's
                // oldest is the following message. The delete must come after the message is
                // stored in the file, or a message could be lost without being exported.
                for (i = 0; i < count; i++)
                {
                    // int times uint is computed as long. With count 4, passes i = 0 to 3 show 25,
                    // 50, 75 and 100.
                    waitDialog.UpdateProgressBar((int)(100 * (i + 1) / count));
                    string getOldestMsgReply = writer.Write(CfgWMBusCommands.CmdGetOldestMessage());
                    string message = ParseOldestMessageReply(getOldestMsgReply);
                    if (message == null)
                    {
                        MessageBox.Show(Common.GetLocalizedString("CFG_WM_POPUP_READING_FAILED"),
                            Common.GetLocalizedString("CFG_WM_POPUP_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    try
                    {
                        // The first append creates the file, and each later pass adds one line per
                        // message.
                        File.AppendAllLines(path, new[] { message });
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(Common.GetLocalizedString("CFG_WM_POPUP_CREATE_FILE_FAILED"),
                            Common.GetLocalizedString("CFG_WM_POPUP_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Resetting count makes the code after the call return without a second
                        // message box.
                        count = 0;
                        return;
                    }

                    string deleteMsgReply = writer.Write(CfgWMBusCommands.CmdDeleteOldestMessage());
                    if (!CfgCommands.IsOk(deleteMsgReply))
                    {
                        MessageBox.Show(Common.GetLocalizedString("CFG_WM_POPUP_DELETING_FAILED"),
                            Common.GetLocalizedString("CFG_WM_POPUP_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }
                }
                // Counters are refreshed only when every pass completed. Early returns skip this.
                getDevicesReply = writer.Write(CfgWMBusCommands.CmdGetDevices());
                UpdateMessageCount(getDevicesReply);
            });

            // The wait dialog is closed on every path, because the delegate's returns only leave
            // the callback.
            waitDialog.Close();

            // A failed uint.TryParse also leaves count at 0, and a file that cannot be written sets
            // it back to 0. So this covers the unparsable reply, the empty store and the file, and
            // the delegate has already shown the matching message box.
            if (count == 0)
            {
                return;
            }

            // A count above 0 with i still 0 means the first read or delete failed, so the export
            // is reported as failed.
            if (i == 0)
            {
                MessageBox.Show(Common.GetLocalizedString("CFG_WM_POPUP_WMBUS_NOT_RESPONDING"),
                    Common.GetLocalizedString("CFG_WM_POPUP_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The arguments are passes done, messages reported and file path. i counts passes that
            // finished both write and delete: with count 5 and a read failing on the third pass, i
            // is 2.
            MessageBox.Show(string.Format(Common.GetLocalizedString("CFG_WM_POPUP_EXPORT_COMPLETED_TEXT"), i, count, path),
                Common.GetLocalizedString("CFG_WM_POPUP_EXPORT_COMPLETED_CAPTION"),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void listBoxDevices_SelectedValueChanged(object sender, EventArgs e)
        {
            // Any non-device item, in practice the header string, is deselected, so Remove and Add
            // key get null and do nothing.
            if (listBoxDevices.SelectedItem is WMBusDevice == false)
            {
                listBoxDevices.SelectedItem = null;
            }
        }

        private void buttonSetMode_Click(object sender, EventArgs e)
        {
            // Stays -1 when no radio is checked, for example after a reply with no MODE line or
            // with an unmapped code.
            int mode = -1;
            if (radioButtonT1.Checked)
            {
                mode = 1;
            }
            if (radioButtonS1.Checked)
            {
                mode = 3;
            }
            if (radioButtonC1.Checked)
            {
                mode = 8;
            }
            if (radioButtonT1C.Checked)
            {
                mode = 11;
            }

            bool decrypt = checkBoxDecryption.Checked;
            // With no mode chosen, only decryption is sent. Replies are not checked here and Model
            // is not updated.
            if (mode >= 0)
            {
                ExecuteAtCommand(CfgWMBusCommands.CmdSetMode(mode), CfgWMBusCommands.CmdSetDecryption(decrypt));
            }
            else
            {
                ExecuteAtCommand(CfgWMBusCommands.CmdSetDecryption(decrypt));
            }
        }

        private void buttonAddKey_Click(object sender, EventArgs e)
        {
            // A key can be added only for a device selected in the list, and the key is sent under
            // that device's Id.
            WMBusDevice device = this.listBoxDevices.SelectedItem as WMBusDevice;
            if (device == null)
            {
                return;
            }

            DecryptionKeyDialog keyDialog = new DecryptionKeyDialog();
            if (keyDialog.ShowDialog() == DialogResult.OK)
            {
                string[] atReply = ExecuteAtCommand(CfgWMBusCommands.CmdAddDecryptionKey(
                    device.Id, keyDialog.DecryptionKey));

                if (!CfgCommands.IsOk(atReply[0]))
                {
                    MessageBox.Show("AT command execution failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion
    }
}
