/*
 * A modal dialog lets the user pick one placeholder key from a fixed list and hands the choice
 * back through the Argument object given to its constructor. The constructor localizes the
 * captions from the Tag ids set by InitializeComponent, fills the combo box, then selects the
 * first item. That selection fires the handler which shows the item's localized description.
 * Insert writes the selected key's text into Argument.Key and closes with OK, while Cancel closes
 * without touching it.
 */
using CommonUtils;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SydaLin.CfgControls
{
    public partial class InsertKeyDialog : Form
    {
        public class Argument
        {
            public string Key { get; set; }

            public Argument()
            {
                // Starts empty, so a caller reading Key after Cancel sees an empty string rather
                // than null.
                Key = "";
            }
        }

        public class KeyItem
        {
            public string m_key { get; set; }
            public int m_num { get; set; }
            public string m_descriptionLocId { get; set; }

            public override string ToString()
            {
                // This is the text handed back to the caller: m_key "CNT" with m_num 3 gives
                // "$CNT3".
                return "$" + m_key + m_num;
            }

            public string Description()
            {
                return National.GetText(m_descriptionLocId) + " " + m_num;
            }
        }

        private class KeyHelper
        {
            public KeyHelper(string key, int count)
            {
                m_key = key;
                m_count = count;
            }

            public string m_key { get; set; }
            public int m_count { get; set; }
        }

        private Argument m_arg;

        public InsertKeyDialog(Argument arg)
        {
            InitializeComponent();

            this.buttonCancel.Text = CommonUtils.National.GetText(this.buttonCancel.Tag as string);
            this.buttonInsert.Text = CommonUtils.National.GetText(this.buttonInsert.Tag as string);
            this.Text = CommonUtils.National.GetText(this.Tag as string); 

            m_arg = arg;

            // Each helper expands to items numbered 1 to count, giving 2+2+2+5+10 = 21 entries in
            // this order.
            KeyHelper[] keys = { new KeyHelper("AIN", 2),
                                 new KeyHelper("DIN", 2),
                                 new KeyHelper("PUL", 2),
                                 new KeyHelper("CNT", 5),
                                 new KeyHelper("CON", 10) };

            foreach (KeyHelper keyHelper in keys)
            {
                for (int i = 0; i < keyHelper.m_count; i++)
                {
                    KeyItem item = new KeyItem()
                    {
                        m_key = keyHelper.m_key,
                        m_num = i + 1,
                        m_descriptionLocId = "CFG_UDF_KEY_" + keyHelper.m_key                        
                    };
                    comboBoxKey.Items.Add(item);
                }
            }
            // This must follow the fill loop, because index 0 is out of range on an empty list.
            // Setting it is what first fills the description box through the SelectedIndexChanged
            // handler.
            comboBoxKey.SelectedIndex = 0;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void buttonInsert_Click(object sender, EventArgs e)
        {
            if (comboBoxKey.SelectedItem != null)
                m_arg.Key = comboBoxKey.SelectedItem.ToString();

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void comboBoxKey_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxKey.SelectedItem != null)
            {
                textBoxDescription.Text = ((KeyItem)comboBoxKey.SelectedItem).Description();
            }
            else
            {
                textBoxDescription.Text = "Select an item...";
            }
        }
    }
}
