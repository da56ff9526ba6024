using System.Reflection;
using System.Windows.Forms;
using CommonUtils;

namespace SydaLinProgram
{
    /// <summary>
    /// Help > About: the program's name and version.
    /// </summary>
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            National.SetText(this);
            labelVersion.Text = string.Format(National.GetText("ABOUT_VERSION"), Assembly.GetExecutingAssembly().GetName().Version);
        }
    }
}
