using System.Reflection;
using System.Windows.Forms;

namespace GrfSyncCommunicator
{
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            var assembly = Assembly.GetExecutingAssembly();
            lb_ProductName.Text = assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
            lb_Version.Text = "版本 " + assembly.GetName().Version;
            lb_Copyright.Text = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;
        }
    }
}
