using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using TelsaTor;
using Xunit;

// TelsaTor's window, built on an STA thread as Program.Main builds it and begun behind its licence check: the form
// is made but not shown (its Load runs the check), and the test calls what the Connection menu calls.
public class WindowTests
{
    [Fact]
    public void ConnectedWindowShowsTheLatestRunsOnTheStatusTab()
    {
        string result = Engine.Unique("S-window ");
        Engine.Insert("PSID", "PRID, PTME, RSLT", 0, DateTime.Now, result);
        // The server entry as the Connections dialog writes it.
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\obnolix\PDCGateway\Monitor\SERVERS\Tests"))
        {
            key.SetValue("CSTRING", Engine.CString);
            key.SetValue("FOLDER", Engine.RunDir);
            key.SetValue("STATUSCHECK", "0");
            key.SetValue("CLIENT", "100");
            key.SetValue("AUTOSTART", "0");
        }

        string tab = null;
        string[] shown = null;
        Exception error = null;
        var sta = new Thread(() =>
        {
            try
            {
                using (var form = new Form1())
                {
                    typeof(Form1).GetMethod("connectServer", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { "Tests" });
                    tab = ((TabControl)form.Controls.Find("tabControl1", true)[0]).SelectedTab.Text;
                    var grid = (DataGridView)form.Controls.Find("dataGridViewPSID", true)[0];
                    shown = grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => Convert.ToString(c.Value)).ToArray();
                }
            }
            catch (Exception e)
            {
                error = e;
            }
        });
        sta.SetApartmentState(ApartmentState.STA);
        sta.Start();
        sta.Join();

        Assert.Null(error);
        Assert.Equal("Current Status", tab);
        Assert.Contains(result, shown);
    }
}
