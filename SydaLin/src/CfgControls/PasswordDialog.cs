using CommonUtils;
using System;
using System.Windows.Forms;

namespace SydaLin.CfgControls
{
    /// <summary>
    /// Asks for the terminal's password when it rejects the stored one.
    /// </summary>
    public partial class PasswordDialog : Form
    {
        /// <summary>
        /// Carries the entered password back to the caller; it is set only when OK is pressed.
        /// </summary>
        public class Argument
        {
            public string m_password;

            public Argument()
            {
                m_password = "";
            }
        }

        private Argument m_arg;

        public PasswordDialog(Argument arg)
        {
            InitializeComponent();
            National.SetText(this);
            m_arg = arg;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            m_arg.m_password = textBoxPassword.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
