using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// TelsaTor's window, built on an STA thread as Program.Main builds it and begun behind its licence check: the form
// is made but not shown (its Load runs the check), and the test calls what the Connection menu calls (tests/Window.cs).
public class WindowTests
{
    [Fact]
    public void ConnectedWindowShowsTheLatestRunsOnTheStatusTab()
    {
        string result = Engine.Unique("S-window ");
        Engine.Insert("PSID", "PRID, PTME, RSLT", 0, DateTime.Now, result);

        string tab = null;
        string[] shown = null;
        Window.OnWindow(form =>
        {
            tab = ((TabControl)form.Controls.Find("tabControl1", true)[0]).SelectedTab.Text;
            var grid = (DataGridView)form.Controls.Find("dataGridViewPSID", true)[0];
            shown = grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => Convert.ToString(c.Value)).ToArray();
        });

        Assert.Equal("Current Status", tab);
        Assert.Contains(result, shown);
    }
}
