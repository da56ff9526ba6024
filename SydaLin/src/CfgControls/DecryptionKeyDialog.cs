using CommonUtils;
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SydaLin.CfgControls
{
    /// <summary>
    /// Asks for a WMBus decryption key of 32 hexadecimal digits.
    /// </summary>
    public partial class DecryptionKeyDialog : Form
    {
        private static readonly Regex KeyRegex = new Regex("^[0-9A-F]{32}$");

        /// <summary>
        /// The key in upper case; set only when OK is pressed with a valid key.
        /// </summary>
        public string DecryptionKey { get; private set; }

        public DecryptionKeyDialog()
        {
            InitializeComponent();

            this.labelKey.Text = National.GetText(this.labelKey.Tag as string);
            this.buttonOK.Text = National.GetText(this.buttonOK.Tag as string);
            this.buttonCancel.Text = National.GetText(this.buttonCancel.Tag as string);
            this.Text = National.GetText(this.Tag as string);

            DecryptionKey = "";
        }

        /// <summary>
        /// An invalid key gives a message and keeps the dialog open.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            string key = textBoxKey.Text.Trim().ToUpperInvariant();
            if (!KeyRegex.IsMatch(key))
            {
                MessageBox.Show(Common.GetLocalizedString("CFG_WM_POPUP_INCORRECT_KEY_TEXT"),
                    Common.GetLocalizedString("CFG_WM_POPUP_INCORRECT_INPUT_CAPTION"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DecryptionKey = key;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
