using System.Windows.Forms;

namespace SydaLinProgram
{
    /// <summary>
    /// Small window that shows the given text while a connection is being made.
    /// </summary>
    public partial class Connecting : Form
    {
        public Connecting(string text)
        {
            InitializeComponent();
            labelText.Text = text;
        }
    }
}
