using System.Windows.Forms;

namespace Montage
{
    /// <summary>
    /// The program's name, its version and whether this copy is registered.
    /// </summary>
    public partial class About : UserControl
    {
        public About()
        {
            InitializeComponent();

            lblVersion.Text = "Version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            lblRegistration.Text = Common.IsFull == 0 ? "This copy is unregistered." : "This copy is registered.";
        }
    }
}
