using System.Windows.Forms;

namespace Catalina_Debug_Host
{
    /// <summary>
    /// A small notice window that the main window places and fills while it is busy.
    /// </summary>
    public partial class InfoDisplayForm : Form
    {
        public InfoDisplayForm()
        {
            InitializeComponent();
        }

        public void SetInfoLabel(string info)
        {
            labelInfo.Text = info;
            labelInfo.Refresh();
        }
    }
}
