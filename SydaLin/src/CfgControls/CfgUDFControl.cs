/*
 * The control edits a device's list of condition rules through AT commands: one group lists the
 * current rows, and the other builds one new condition from up to two negatable operands, an
 * operator, an action and accumulated action parameters. Adding, removing one row and removing all
 * rows each go through ExecuteAndRefresh, which sends the change together with
 * CfgUDFCommands.CmdGet() and rebuilds the list from the second reply. ParseConditionList fills
 * the list box and Model.Conditions with the same UDFCondition objects in the same order.
 * ExecuteAtCommand must be set before any button is used, because the handlers invoke it directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace SydaLin.CfgControls
{
    public class CfgUDFControl : UserControl
    {
        #region UDF configuration dialog

        #region Components

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxConditions;
        private ListBox listBoxConditions;
        private Button buttonRemove;
        private Button buttonRemoveAll;
        private GroupBox groupBoxAdd;
        private Label labelCondition1;
        private CheckBox checkBoxNeg1;
        private TextBox textBoxParam1;
        private Button buttonInsertKey1;
        private Label labelOperator;
        private ComboBox comboBoxOperator;
        private Label labelCondition2;
        private CheckBox checkBoxNeg2;
        private TextBox textBoxParam2;
        private Button buttonInsertKey2;
        private Label labelAction;
        private ComboBox comboBoxAction;
        private Label labelActionParam;
        private TextBox textBoxActionParamId;
        private TextBox textBoxActionParamContent;
        private Button buttonInsertKey3;
        private Button buttonAddActionParam;
        private Label labelActionParams;
        private TextBox textBoxActionParams;
        private Button buttonAdd;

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
            this.groupBoxConditions = new System.Windows.Forms.GroupBox();
            this.listBoxConditions = new System.Windows.Forms.ListBox();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonRemoveAll = new System.Windows.Forms.Button();
            this.groupBoxAdd = new System.Windows.Forms.GroupBox();
            this.labelCondition1 = new System.Windows.Forms.Label();
            this.checkBoxNeg1 = new System.Windows.Forms.CheckBox();
            this.textBoxParam1 = new System.Windows.Forms.TextBox();
            this.buttonInsertKey1 = new System.Windows.Forms.Button();
            this.labelOperator = new System.Windows.Forms.Label();
            this.comboBoxOperator = new System.Windows.Forms.ComboBox();
            this.labelCondition2 = new System.Windows.Forms.Label();
            this.checkBoxNeg2 = new System.Windows.Forms.CheckBox();
            this.textBoxParam2 = new System.Windows.Forms.TextBox();
            this.buttonInsertKey2 = new System.Windows.Forms.Button();
            this.labelAction = new System.Windows.Forms.Label();
            this.comboBoxAction = new System.Windows.Forms.ComboBox();
            this.labelActionParam = new System.Windows.Forms.Label();
            this.textBoxActionParamId = new System.Windows.Forms.TextBox();
            this.textBoxActionParamContent = new System.Windows.Forms.TextBox();
            this.buttonInsertKey3 = new System.Windows.Forms.Button();
            this.buttonAddActionParam = new System.Windows.Forms.Button();
            this.labelActionParams = new System.Windows.Forms.Label();
            this.textBoxActionParams = new System.Windows.Forms.TextBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.groupBoxConditions.SuspendLayout();
            this.groupBoxAdd.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxConditions
            // 
            this.groupBoxConditions.Controls.Add(this.listBoxConditions);
            this.groupBoxConditions.Controls.Add(this.buttonRemove);
            this.groupBoxConditions.Controls.Add(this.buttonRemoveAll);
            this.groupBoxConditions.Location = new System.Drawing.Point(3, 3);
            this.groupBoxConditions.Name = "groupBoxConditions";
            this.groupBoxConditions.Size = new System.Drawing.Size(446, 160);
            this.groupBoxConditions.TabIndex = 0;
            this.groupBoxConditions.TabStop = false;
            this.groupBoxConditions.Tag = "CFG_UDF_CONDITION_LIST";
            this.groupBoxConditions.Text = "Conditions";
            // 
            // listBoxConditions
            // 
            this.listBoxConditions.FormattingEnabled = true;
            this.listBoxConditions.HorizontalScrollbar = true;
            this.listBoxConditions.Location = new System.Drawing.Point(6, 19);
            this.listBoxConditions.Name = "listBoxConditions";
            this.listBoxConditions.Size = new System.Drawing.Size(337, 134);
            this.listBoxConditions.TabIndex = 0;
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(360, 19);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(80, 23);
            this.buttonRemove.TabIndex = 1;
            this.buttonRemove.Tag = "CFG_UDF_BUTTON_REMOVE";
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonRemoveAll
            // 
            this.buttonRemoveAll.Location = new System.Drawing.Point(360, 48);
            this.buttonRemoveAll.Name = "buttonRemoveAll";
            this.buttonRemoveAll.Size = new System.Drawing.Size(80, 23);
            this.buttonRemoveAll.TabIndex = 2;
            this.buttonRemoveAll.Tag = "CFG_UDF_BUTTON_REMOVE_ALL";
            this.buttonRemoveAll.Text = "Remove all";
            this.buttonRemoveAll.UseVisualStyleBackColor = true;
            this.buttonRemoveAll.Click += new System.EventHandler(this.buttonRemoveAll_Click);
            // 
            // groupBoxAdd
            // 
            this.groupBoxAdd.Controls.Add(this.labelCondition1);
            this.groupBoxAdd.Controls.Add(this.checkBoxNeg1);
            this.groupBoxAdd.Controls.Add(this.textBoxParam1);
            this.groupBoxAdd.Controls.Add(this.buttonInsertKey1);
            this.groupBoxAdd.Controls.Add(this.labelOperator);
            this.groupBoxAdd.Controls.Add(this.comboBoxOperator);
            this.groupBoxAdd.Controls.Add(this.labelCondition2);
            this.groupBoxAdd.Controls.Add(this.checkBoxNeg2);
            this.groupBoxAdd.Controls.Add(this.textBoxParam2);
            this.groupBoxAdd.Controls.Add(this.buttonInsertKey2);
            this.groupBoxAdd.Controls.Add(this.labelAction);
            this.groupBoxAdd.Controls.Add(this.comboBoxAction);
            this.groupBoxAdd.Controls.Add(this.labelActionParam);
            this.groupBoxAdd.Controls.Add(this.textBoxActionParamId);
            this.groupBoxAdd.Controls.Add(this.textBoxActionParamContent);
            this.groupBoxAdd.Controls.Add(this.buttonInsertKey3);
            this.groupBoxAdd.Controls.Add(this.buttonAddActionParam);
            this.groupBoxAdd.Controls.Add(this.labelActionParams);
            this.groupBoxAdd.Controls.Add(this.textBoxActionParams);
            this.groupBoxAdd.Controls.Add(this.buttonAdd);
            this.groupBoxAdd.Location = new System.Drawing.Point(3, 169);
            this.groupBoxAdd.Name = "groupBoxAdd";
            this.groupBoxAdd.Size = new System.Drawing.Size(446, 200);
            this.groupBoxAdd.TabIndex = 1;
            this.groupBoxAdd.TabStop = false;
            this.groupBoxAdd.Tag = "CFG_UDF_NEW_CONDITION";
            this.groupBoxAdd.Text = "New condition";
            // 
            // labelCondition1
            // 
            this.labelCondition1.AutoSize = true;
            this.labelCondition1.Location = new System.Drawing.Point(6, 25);
            this.labelCondition1.Name = "labelCondition1";
            this.labelCondition1.Size = new System.Drawing.Size(63, 13);
            this.labelCondition1.TabIndex = 0;
            this.labelCondition1.Tag = "CFG_UDF_CONDITION_1";
            this.labelCondition1.Text = "Condition 1:";
            // 
            // checkBoxNeg1
            // 
            this.checkBoxNeg1.Location = new System.Drawing.Point(110, 24);
            this.checkBoxNeg1.Name = "checkBoxNeg1";
            this.checkBoxNeg1.Size = new System.Drawing.Size(54, 17);
            this.checkBoxNeg1.TabIndex = 1;
            this.checkBoxNeg1.Tag = "CFG_UDF_NEGATION";
            this.checkBoxNeg1.Text = "NOT";
            this.checkBoxNeg1.UseVisualStyleBackColor = true;
            // 
            // textBoxParam1
            // 
            this.textBoxParam1.Location = new System.Drawing.Point(165, 22);
            this.textBoxParam1.Name = "textBoxParam1";
            this.textBoxParam1.Size = new System.Drawing.Size(189, 20);
            this.textBoxParam1.TabIndex = 2;
            // 
            // buttonInsertKey1
            // 
            this.buttonInsertKey1.Location = new System.Drawing.Point(360, 20);
            this.buttonInsertKey1.Name = "buttonInsertKey1";
            this.buttonInsertKey1.Size = new System.Drawing.Size(80, 23);
            this.buttonInsertKey1.TabIndex = 3;
            this.buttonInsertKey1.Tag = "CFG_UDF_BUTTON_INSERT_KEY";
            this.buttonInsertKey1.Text = "Key...";
            this.buttonInsertKey1.UseVisualStyleBackColor = true;
            this.buttonInsertKey1.Click += new System.EventHandler(this.buttonInsertKey1_Click);
            // 
            // labelOperator
            // 
            this.labelOperator.AutoSize = true;
            this.labelOperator.Location = new System.Drawing.Point(6, 52);
            this.labelOperator.Name = "labelOperator";
            this.labelOperator.Size = new System.Drawing.Size(51, 13);
            this.labelOperator.TabIndex = 4;
            this.labelOperator.Tag = "CFG_UDF_OPERATOR";
            this.labelOperator.Text = "Operator:";
            // 
            // comboBoxOperator
            // 
            this.comboBoxOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOperator.FormattingEnabled = true;
            this.comboBoxOperator.Items.AddRange(new object[] {
            "&",
            "|"});
            this.comboBoxOperator.Location = new System.Drawing.Point(165, 49);
            this.comboBoxOperator.Name = "comboBoxOperator";
            this.comboBoxOperator.Size = new System.Drawing.Size(50, 21);
            this.comboBoxOperator.TabIndex = 5;
            // 
            // labelCondition2
            // 
            this.labelCondition2.AutoSize = true;
            this.labelCondition2.Location = new System.Drawing.Point(6, 79);
            this.labelCondition2.Name = "labelCondition2";
            this.labelCondition2.Size = new System.Drawing.Size(63, 13);
            this.labelCondition2.TabIndex = 6;
            this.labelCondition2.Tag = "CFG_UDF_CONDITION_2";
            this.labelCondition2.Text = "Condition 2:";
            // 
            // checkBoxNeg2
            // 
            this.checkBoxNeg2.Location = new System.Drawing.Point(110, 78);
            this.checkBoxNeg2.Name = "checkBoxNeg2";
            this.checkBoxNeg2.Size = new System.Drawing.Size(54, 17);
            this.checkBoxNeg2.TabIndex = 7;
            this.checkBoxNeg2.Tag = "CFG_UDF_NEGATION";
            this.checkBoxNeg2.Text = "NOT";
            this.checkBoxNeg2.UseVisualStyleBackColor = true;
            // 
            // textBoxParam2
            // 
            this.textBoxParam2.Location = new System.Drawing.Point(165, 76);
            this.textBoxParam2.Name = "textBoxParam2";
            this.textBoxParam2.Size = new System.Drawing.Size(189, 20);
            this.textBoxParam2.TabIndex = 8;
            // 
            // buttonInsertKey2
            // 
            this.buttonInsertKey2.Location = new System.Drawing.Point(360, 74);
            this.buttonInsertKey2.Name = "buttonInsertKey2";
            this.buttonInsertKey2.Size = new System.Drawing.Size(80, 23);
            this.buttonInsertKey2.TabIndex = 9;
            this.buttonInsertKey2.Tag = "CFG_UDF_BUTTON_INSERT_KEY";
            this.buttonInsertKey2.Text = "Key...";
            this.buttonInsertKey2.UseVisualStyleBackColor = true;
            this.buttonInsertKey2.Click += new System.EventHandler(this.buttonInsertKey2_Click);
            // 
            // labelAction
            // 
            this.labelAction.AutoSize = true;
            this.labelAction.Location = new System.Drawing.Point(6, 106);
            this.labelAction.Name = "labelAction";
            this.labelAction.Size = new System.Drawing.Size(40, 13);
            this.labelAction.TabIndex = 10;
            this.labelAction.Tag = "CFG_UDF_ACTION";
            this.labelAction.Text = "Action:";
            // 
            // comboBoxAction
            // 
            this.comboBoxAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAction.FormattingEnabled = true;
            this.comboBoxAction.Location = new System.Drawing.Point(165, 103);
            this.comboBoxAction.Name = "comboBoxAction";
            this.comboBoxAction.Size = new System.Drawing.Size(80, 21);
            this.comboBoxAction.TabIndex = 11;
            // 
            // labelActionParam
            // 
            this.labelActionParam.AutoSize = true;
            this.labelActionParam.Location = new System.Drawing.Point(6, 133);
            this.labelActionParam.Name = "labelActionParam";
            this.labelActionParam.Size = new System.Drawing.Size(98, 13);
            this.labelActionParam.TabIndex = 12;
            this.labelActionParam.Tag = "CFG_UDF_ACTION_PARAMETER";
            this.labelActionParam.Text = "Parameter, value:";
            // 
            // textBoxActionParamId
            // 
            this.textBoxActionParamId.Location = new System.Drawing.Point(110, 130);
            this.textBoxActionParamId.Name = "textBoxActionParamId";
            this.textBoxActionParamId.Size = new System.Drawing.Size(49, 20);
            this.textBoxActionParamId.TabIndex = 13;
            // 
            // textBoxActionParamContent
            // 
            this.textBoxActionParamContent.Location = new System.Drawing.Point(165, 130);
            this.textBoxActionParamContent.Name = "textBoxActionParamContent";
            this.textBoxActionParamContent.Size = new System.Drawing.Size(103, 20);
            this.textBoxActionParamContent.TabIndex = 14;
            // 
            // buttonInsertKey3
            // 
            this.buttonInsertKey3.Location = new System.Drawing.Point(274, 128);
            this.buttonInsertKey3.Name = "buttonInsertKey3";
            this.buttonInsertKey3.Size = new System.Drawing.Size(80, 23);
            this.buttonInsertKey3.TabIndex = 15;
            this.buttonInsertKey3.Tag = "CFG_UDF_BUTTON_INSERT_KEY";
            this.buttonInsertKey3.Text = "Key...";
            this.buttonInsertKey3.UseVisualStyleBackColor = true;
            this.buttonInsertKey3.Click += new System.EventHandler(this.buttonInsertKey3_Click);
            // 
            // buttonAddActionParam
            // 
            this.buttonAddActionParam.Location = new System.Drawing.Point(360, 128);
            this.buttonAddActionParam.Name = "buttonAddActionParam";
            this.buttonAddActionParam.Size = new System.Drawing.Size(80, 23);
            this.buttonAddActionParam.TabIndex = 16;
            this.buttonAddActionParam.Tag = "CFG_UDF_BUTTON_ADD_PARAMETER";
            this.buttonAddActionParam.Text = "Add param.";
            this.buttonAddActionParam.UseVisualStyleBackColor = true;
            this.buttonAddActionParam.Click += new System.EventHandler(this.buttonAddActionParam_Click);
            // 
            // labelActionParams
            // 
            this.labelActionParams.AutoSize = true;
            this.labelActionParams.Location = new System.Drawing.Point(6, 162);
            this.labelActionParams.Name = "labelActionParams";
            this.labelActionParams.Size = new System.Drawing.Size(63, 13);
            this.labelActionParams.TabIndex = 17;
            this.labelActionParams.Tag = "CFG_UDF_ACTION_PARAMETERS";
            this.labelActionParams.Text = "Parameters:";
            // 
            // textBoxActionParams
            // 
            this.textBoxActionParams.Location = new System.Drawing.Point(110, 159);
            this.textBoxActionParams.Name = "textBoxActionParams";
            this.textBoxActionParams.Size = new System.Drawing.Size(244, 20);
            this.textBoxActionParams.TabIndex = 18;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(360, 157);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(80, 23);
            this.buttonAdd.TabIndex = 19;
            this.buttonAdd.Tag = "CFG_UDF_BUTTON_ADD";
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // CfgUDFControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.groupBoxConditions);
            this.Controls.Add(this.groupBoxAdd);
            this.Name = "CfgUDFControl";
            this.Size = new System.Drawing.Size(456, 375);
            this.groupBoxConditions.ResumeLayout(false);
            this.groupBoxAdd.ResumeLayout(false);
            this.groupBoxAdd.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties

        /// <summary>
        /// Created and registered for persistence in the constructor; ParseConditionList replaces
        /// its Conditions on every successful re-read.
        /// </summary>
        public CfgUDFModel Model { get; set; }
        /// <summary>
        /// Called with the change command and the list query; ExecuteAndRefresh reads element 0 as
        /// the reply to the change and element 1 as the reply to the list query, so at least two
        /// replies must come back.
        /// </summary>
        public ExecuteAtCommandDelegate ExecuteAtCommand { get; set; }

        #endregion

        /// <summary>
        /// One parsed list row; Id stays the digit string captured from the reply and is sent back
        /// as is when the row is removed.
        /// </summary>
        [Serializable]
        public class UDFCondition
        {
            public string Id { get; set; }
            public string Code { get; set; }

            /// <summary>
            /// For example, Id "3" and Code "x" display as "3&gt; x".
            /// </summary>
            public override string ToString()
            {
                // Same shape as the terminal's list row.
                return Id + "> " + Code;
            }
        }

        public CfgUDFControl()
        {
            InitializeComponent();

            // Index 0 is "&", so an operator is preselected.
            comboBoxOperator.SelectedIndex = 0;
            // Every action value except NONE is offered; the boxed enum values are stored, and
            // buttonAdd_Click casts SelectedItem back to the enum.
            foreach (CfgUDFCommands.ActionTypeEnum action in Enum.GetValues(typeof(CfgUDFCommands.ActionTypeEnum)))
            {
                if (action != CfgUDFCommands.ActionTypeEnum.NONE)
                {
                    comboBoxAction.Items.Add(action);
                }
            }
            // Setting index 0 needs at least one non-NONE action in the list, otherwise the setter
            // throws.
            comboBoxAction.SelectedIndex = 0;

            Model = new CfgUDFModel();
            Model.RegisterPersistence();
        }

        /// <summary>
        /// Rebuilds the list box and Model.Conditions from the reply to CfgUDFCommands.CmdGet(),
        /// rows `^SCUDF: id> "code"`. A reply without rows empties both.
        /// </summary>
        public void ParseConditionList(string atReply)
        {
            // Group 1 takes the digits after the prefix; group 2 takes everything from the first
            // quote to the last quote on that line, because .* is greedy and does not cross a
            // newline, so `^SCUDF: 2> "a"b"` gives Id "2" and Code `a"b`.
            Regex regex = new Regex(@"\^SCUDF: *(\d+)> *""(.*)""", RegexOptions.IgnoreCase);
            // A null reply is treated as empty, which leaves both lists empty.
            MatchCollection mCollection = regex.Matches(atReply ?? "");

            // Both are cleared before refilling so they keep the same count and order.
            listBoxConditions.Items.Clear();
            Model.Conditions.Clear();

            foreach (Match match in mCollection)
            {
                UDFCondition condition = new UDFCondition
                {
                    Id = match.Groups[1].Value,
                    Code = match.Groups[2].Value
                };

                listBoxConditions.Items.Add(condition);
                Model.Conditions.Add(condition);
            }
        }

        /// <summary>
        /// Sends the command, then re-reads the list. The list is only replaced when the re-read
        /// answered OK, so a lost connection does not wipe it. Returns whether the command
        /// answered OK; if not, the AT failure message is shown.
        /// </summary>
        private bool ExecuteAndRefresh(string command)
        {
            string[] atReply = ExecuteAtCommand(command, CfgUDFCommands.CmdGet());

            if (CfgCommands.IsOk(atReply[1]))
            {
                ParseConditionList(atReply[1]);
            }

            // The re-read above runs even when the change failed, so the list still shows the
            // device's state after a failed attempt.
            if (!CfgCommands.IsOk(atReply[0]))
            {
                CfgCommands.ShowErrorMessage();
                return false;
            }
            return true;
        }

        private void ShowInputWarning(string textKey)
        {
            MessageBox.Show(Common.GetLocalizedString(textKey),
                Common.GetLocalizedString("CFG_UDF_POPUP_INCORRECT_INPUT_CAPTION"),
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Opens the key dialog and puts the chosen key in place of the text box's selection.
        /// </summary>
        private void InsertKey(TextBox textBox)
        {
            InsertKeyDialog.Argument arg = new InsertKeyDialog.Argument();
            using (InsertKeyDialog dialog = new InsertKeyDialog(arg))
            {
                // arg is filled by the dialog and outlives it; a cancelled dialog or an empty key
                // leaves the text box untouched.
                if (dialog.ShowDialog(this) != DialogResult.OK || arg.Key == "")
                {
                    return;
                }
            }

            // The start is taken before replacing the selection so the caret lands after the
            // inserted key: a selection at 4 with a 3-character key puts the caret at 7.
            int start = textBox.SelectionStart;
            textBox.SelectedText = arg.Key;
            textBox.SelectionStart = start + arg.Key.Length;
            textBox.Focus();
        }

        private void buttonInsertKey1_Click(object sender, EventArgs e)
        {
            InsertKey(textBoxParam1);
        }

        private void buttonInsertKey2_Click(object sender, EventArgs e)
        {
            InsertKey(textBoxParam2);
        }

        private void buttonInsertKey3_Click(object sender, EventArgs e)
        {
            InsertKey(textBoxActionParamContent);
        }

        private void buttonAddActionParam_Click(object sender, EventArgs e)
        {
            // Only the name is trimmed and required; an empty value is accepted and the value text
            // is not trimmed.
            string id = textBoxActionParamId.Text.Trim();
            if (id == "")
            {
                ShowInputWarning("CFG_UDF_POPUP_EMPTY_PARAMETER_NAME");
                return;
            }

            // Each click appends one formatted pair to the accumulated text and then clears both
            // inputs for the next pair.
            textBoxActionParams.Text += CfgUDFCommands.FormatActionParam(id, textBoxActionParamContent.Text);
            textBoxActionParamId.Text = "";
            textBoxActionParamContent.Text = "";
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            CfgUDFCommands commands = new CfgUDFCommands
            {
                Neg1 = checkBoxNeg1.Checked,
                Param1 = textBoxParam1.Text.Trim(),
                Operator = comboBoxOperator.SelectedItem as string ?? "",
                Neg2 = checkBoxNeg2.Checked,
                Param2 = textBoxParam2.Text.Trim(),
                Action = (CfgUDFCommands.ActionTypeEnum)comboBoxAction.SelectedItem,
                ActionParams = textBoxActionParams.Text.Trim()
            };
            // ActionType carries the enum name as text.
            commands.ActionType = commands.Action.ToString();
            // The parameters are separated from the action by a space.
            if (commands.ActionParams != "")
            {
                commands.ActionParams = " " + commands.ActionParams;
            }

            // A lone first condition is sent as the condition itself.
            if (commands.Param2 == "")
            {
                // For example, Param1 "x" with NOT checked and an empty Param2 becomes Param2 "x",
                // Neg2 true, Param1 "" and Neg1 false, while the selected operator is still passed
                // along.
                commands.Param2 = commands.Param1;
                commands.Neg2 = commands.Neg1;
                commands.Param1 = "";
                commands.Neg1 = false;
            }

            // Param2 can only be empty here when both operands were empty.
            if (commands.Param2 == "")
            {
                ShowInputWarning("CFG_UDF_POPUP_EMPTY_CONDITION");
                return;
            }

            // On failure the inputs are kept so the user can correct them and retry.
            if (!ExecuteAndRefresh(commands.CmdAdd()))
            {
                return;
            }

            // Condition was added, cleaning up the inputs
            checkBoxNeg1.Checked = false;
            textBoxParam1.Text = "";
            checkBoxNeg2.Checked = false;
            textBoxParam2.Text = "";
            textBoxActionParamId.Text = "";
            textBoxActionParamContent.Text = "";
            textBoxActionParams.Text = "";
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            UDFCondition condition = listBoxConditions.SelectedItem as UDFCondition;
            // With no row selected, nothing is sent.
            if (condition == null)
            {
                return;
            }

            ExecuteAndRefresh(CfgUDFCommands.CmdRemove(condition.Id));
        }

        private void buttonRemoveAll_Click(object sender, EventArgs e)
        {
            // The reply rows of the following re-read replace the list.
            ExecuteAndRefresh(CfgUDFCommands.CmdClear());
        }
        #endregion
    }
}
