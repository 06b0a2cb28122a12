using System.Windows.Forms;

namespace TelsaTor
{
    /// <summary>
    /// The small window shown while the monitor connects or works through the clocks. Callers
    /// change its text through Controls[0] (or Controls["label1"]), so label1 is its only control.
    /// </summary>
    public partial class ConnectingWindow : Form
    {
        public ConnectingWindow()
        {
            InitializeComponent();
        }
    }
}
