using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using TelsaTor;
using Xunit;
using static Window;

// TelsaTor's Server Settings dialog, opened as the window's Local Server menu opens it (Form1 built behind its
// licence check on an STA thread). A timer on the UI thread plays the user: it fills the dialog, calls a button's
// handler, answers each message box and folder dialog the handler shows with Yes (a folder dialog so keeps its
// preset folder) and notes their texts. In the "Engine" collection: IntegratedLoginTests blanks DBUser meanwhile.
[Collection("Engine")]
public class CreateDatabaseTests
{
    [Fact]
    public void CreateNewDbBuildsTheDatabaseAndTheWindowConnectsToIt()
    {
        string name = Engine.Unique("PDCNEW");
        string server = (string)Registry.LocalMachine.OpenSubKey(@"SOFTWARE\obnolix\PDCGateway\Database").GetValue("DBServer");
        string servers = Servers + server;
        string tab = null, status = null;
        var log = new List<string>();
        try
        {
            List<string> shown = Settings("button4_Click", name, log, form =>
            {
                Call(form, "connectServer", server);
                tab = ((TabControl)form.Controls.Find("tabControl1", true)[0]).SelectedTab.Text;
                status = form.toolStripStatusLabel1.Text;
            });
            string cstring = (string)Registry.CurrentUser.OpenSubKey(servers).GetValue("CSTRING");
            Assert.StartsWith("Are you sure you want to generate a blank database", shown[0]);
            Assert.Equal("PDC Gateway Database Generation Complete", shown.Last());
            Assert.Equal("Success", log[log.FindIndex(l => l.StartsWith("Sending - CREATE USER [obnolix]")) + 1]);
            Assert.Contains("Initial Catalog=" + name + ";", cstring);
            using (var cn = new SqlConnection(cstring))
            {
                cn.Open();
                Assert.True(Convert.ToInt32(new SqlCommand("SELECT COUNT(*) FROM GRIDVIEWSETUP", cn).ExecuteScalar()) > 0);
                new SqlCommand("INSERT INTO PRCS (DSCR) VALUES ('new')", cn).ExecuteNonQuery();
                Assert.Equal("T", new SqlCommand("SELECT ENBL FROM PRCS", cn).ExecuteScalar());
            }
            Assert.Equal("Current Status", tab);
            Assert.StartsWith("Current time on DB server", status);
        }
        finally
        {
            Engine.Scalar("DROP DATABASE [" + name + "]");
            Registry.CurrentUser.DeleteSubKeyTree(servers, false);
        }
    }

    [Fact]
    public void CheckDbExistenceTellsAMissingDatabaseByTheServersReason()
    {
        string missing = Engine.Unique("PDCMISSING");
        List<string> there = Settings("button3_Click", null, new List<string>());
        List<string> notThere = Settings("button3_Click", missing, new List<string>());

        Assert.Equal(new[] { "Database Available" }, there);
        Assert.StartsWith("Database NOT Available ERROR:Cannot open database \"" + missing + "\"", Assert.Single(notThere));
    }

    // Opens ServerSettings from the window's menu item (tests/Window.cs), types the database name (null: the one it
    // shows), calls the handler, adds the dialog's progress list to log and closes the dialog; then runs after on the
    // window. Returns the texts of the message boxes shown.
    static List<string> Settings(string handler, string dbName, List<string> log, Action<Form1> after = null)
    {
        return Ui(() =>
        {
            using (var form = new Form1())
            {
                Call(form, "databaseSettingsToolStripMenuItem_Click");
                after?.Invoke(form);
            }
        }, dialog =>
        {
            if (dialog is ServerSettings)
            {
                if (dbName != null)
                {
                    dialog.Controls.Find("textBoxDBName", true)[0].Text = dbName;
                }
                Call(dialog, handler);
                log.AddRange(((ListBox)dialog.Controls.Find("listBox2", true)[0]).Items.Cast<object>().Select(Convert.ToString));
                return;
            }
            // A folder dialog is answered after 6 s, as a user picks a folder (so keeping its preset folder): the
            // existence check's failed login blocks its connection pool for 5 s (SqlClient), and a quicker answer fails
            // each script batch.
            Thread.Sleep(6000);
            dialog.DialogResult = DialogResult.Yes;
        });
    }
}
