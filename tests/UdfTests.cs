/*
 * Tests drive the UDF configuration control through its named child controls and through
 * ParseConditionList. After each step they compare the model's condition codes and the list box
 * items. Find locates a child by name anywhere in the control tree. The first test reads the
 * terminal's current conditions before adding any, so its assertions are relative to what was
 * already there.
 */
using System.Linq;
using System.Windows.Forms;
using SydaLin;
using SydaLin.CfgControls;
using Xunit;

namespace Tests
{
    public class UdfTests
    {
        /// <summary>
        /// Controls.Find with true searches all descendants, and Single throws on zero or several
        /// matches, so a renamed control fails the test here.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Keeps model order, so assertions compare whole sequences, not sets.
        /// </summary>
        private static string[] Codes(CfgUDFControl control)
        {
            return control.Model.Conditions.Select(c => c.Code).ToArray();
        }

        [Fact]
        public void ConditionsAreAddedRemovedAndClearedThroughTheTab()
        {
            using (StandIn standIn = new StandIn())
            using (CfgUDFControl control = new CfgUDFControl())
            {
                // Assigned before any click, so the control's commands go to standIn's
                // ExecuteAtCommand.
                control.ExecuteAtCommand = standIn.ExecuteAtCommand;
                ListBox list = Find<ListBox>(control, "listBoxConditions");
                // Read as Main does; the terminal may already hold conditions.
                control.ParseConditionList(standIn.ExecuteAtCommand(CfgUDFCommands.CmdGet())[0]);
                string[] before = Codes(control);

                // A lone condition with an action parameter.
                Find<TextBox>(control, "textBoxParam1").Text = "$DIN1";
                Find<ComboBox>(control, "comboBoxAction").SelectedItem = CfgUDFCommands.ActionTypeEnum.SMS;
                Find<TextBox>(control, "textBoxActionParamId").Text = "n";
                Find<TextBox>(control, "textBoxActionParamContent").Text = "1";
                // The parameter is added before buttonAdd; the expected "$DIN1:SMS n[1]" shows id
                // n and content 1 written as id[content].
                Find<Button>(control, "buttonAddActionParam").PerformClick();
                Find<Button>(control, "buttonAdd").PerformClick();

                // Two conditions, the first negated, joined by the operator.
                Find<CheckBox>(control, "checkBoxNeg1").Checked = true;
                Find<TextBox>(control, "textBoxParam1").Text = "$AIN1";
                Find<TextBox>(control, "textBoxParam2").Text = "$CNT2";
                Find<ComboBox>(control, "comboBoxAction").SelectedItem = CfgUDFCommands.ActionTypeEnum.SAVE;
                Find<Button>(control, "buttonAdd").PerformClick();

                Assert.Equal(before.Concat(new[] { "$DIN1:SMS n[1]", "!$AIN1&$CNT2:SAVE" }), Codes(control));
                Assert.Equal(before.Length + 2, list.Items.Count);

                // Index before.Length is the first added condition, the $DIN1 one.
                list.SelectedIndex = before.Length;
                Find<Button>(control, "buttonRemove").PerformClick();
                Assert.Equal(before.Concat(new[] { "!$AIN1&$CNT2:SAVE" }), Codes(control));
                Assert.Equal(before.Length + 1, list.Items.Count);

                // Clears the conditions read at the start as well, not only those added here.
                Find<Button>(control, "buttonRemoveAll").PerformClick();
                Assert.Empty(control.Model.Conditions);
                Assert.Empty(list.Items);
            }
        }

        [Fact]
        public void ConditionListIsParsedFromTheRowsAndEmptiedByAnEmptyReply()
        {
            using (CfgUDFControl control = new CfgUDFControl())
            {
                // Only the ^SCUDF rows become conditions: the number before ">" becomes Id and the
                // quoted text becomes Code, while the echo and OK are skipped.
                control.ParseConditionList("at^scudf?\r\r\n^SCUDF: 3> \"!$AIN1&$DIN2:SMS n[1]\"\r\n^SCUDF: 7> \"$CNT1:SAVE\"\r\nOK\r\n");
                Assert.Equal(new[] { "3", "7" }, control.Model.Conditions.Select(c => c.Id));
                Assert.Equal(new[] { "!$AIN1&$DIN2:SMS n[1]", "$CNT1:SAVE" }, Codes(control));
                Assert.Equal(2, Find<ListBox>(control, "listBoxConditions").Items.Count);

                // A reply without rows replaces the list rather than merging, emptying both model
                // and list box.
                control.ParseConditionList("at^scudf?\r\r\nOK\r\n");
                Assert.Empty(control.Model.Conditions);
                Assert.Empty(Find<ListBox>(control, "listBoxConditions").Items);
            }
        }
    }
}
