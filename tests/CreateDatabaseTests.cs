using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using TelsaTor;
using Xunit;

// TelsaTor's Server Settings dialog, opened as the window's Local Server menu opens it (Form1 built behind its
// licence check on an STA thread). A timer on the UI thread plays the user: it fills the dialog, calls a button's
// handler, answers each message box and folder dialog the handler shows with Yes (a folder dialog so keeps its
// preset folder) and notes their texts. In the "Engine" collection: IntegratedLoginTests blanks DBUser meanwhile.
[Collection("Engine")]
public class CreateDatabaseTests
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    [Fact]
    public void CreateNewDbBuildsTheDatabaseAndTheWindowConnectsToIt()
    {
        string name = Engine.Unique("PDCNEW");
        string server = (string)Registry.LocalMachine.OpenSubKey(@"SOFTWARE\obnolix\PDCGateway\Database").GetValue("DBServer");
        string tab = null, status = null;
        List<string> shown = null, log = null;
        Run(form =>
        {
            shown = Dialog(form, "button4_Click", name, out log);
            typeof(Form1).GetMethod("connectServer", Private).Invoke(form, new object[] { server });
            tab = ((TabControl)form.Controls.Find("tabControl1", true)[0]).SelectedTab.Text;
            status = form.toolStripStatusLabel1.Text;
        });
        string servers = @"SOFTWARE\obnolix\PDCGateway\Monitor\SERVERS\" + server;
        string cstring = (string)Registry.CurrentUser.OpenSubKey(servers).GetValue("CSTRING");
        try
        {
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
            Registry.CurrentUser.DeleteSubKeyTree(servers);
        }
    }

    [Fact]
    public void CheckDbExistenceTellsAMissingDatabaseByTheServersReason()
    {
        string missing = Engine.Unique("PDCMISSING");
        List<string> there = null, notThere = null;
        Run(form =>
        {
            there = Dialog(form, "button3_Click", null, out _);
            notThere = Dialog(form, "button3_Click", missing, out _);
        });

        Assert.Equal(new[] { "Database Available" }, there);
        Assert.StartsWith("Database NOT Available ERROR:Cannot open database \"" + missing + "\"", Assert.Single(notThere));
    }

    // Builds Form1 on an STA thread and runs the job on it.
    static void Run(Action<Form1> job)
    {
        Exception error = null;
        var sta = new Thread(() =>
        {
            try
            {
                using (var form = new Form1())
                {
                    job(form);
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
    }

    // Opens ServerSettings from the window's menu item, types the database name (null: the one it shows), calls the
    // handler, closes the dialog; returns the texts of the dialogs shown, and the dialog's progress list.
    static List<string> Dialog(Form1 form, string handler, string dbName, out List<string> log)
    {
        var shown = new List<string>();
        var progress = new List<string>();
        var seen = new Dictionary<Form, DateTime>();
        bool started = false;
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                if (open is ServerSettings settings && !started)
                {
                    started = true;
                    if (dbName != null)
                    {
                        settings.Controls.Find("textBoxDBName", true)[0].Text = dbName;
                    }
                    settings.BeginInvoke((Action)(() =>
                    {
                        typeof(ServerSettings).GetMethod(handler, Private).Invoke(settings, new object[] { null, EventArgs.Empty });
                        progress.AddRange(((ListBox)settings.Controls.Find("listBox2", true)[0]).Items.Cast<object>().Select(Convert.ToString));
                        settings.Close();
                    }));
                }
                else if (open.Modal && !(open is ServerSettings) && open.DialogResult == DialogResult.None)
                {
                    // A folder dialog is answered after 6 s, as a user picks a folder: the existence check's failed
                    // login blocks its connection pool for 5 s (SqlClient), and a quicker answer fails each script batch.
                    FieldInfo text = open.GetType().GetField("msgbox_text", Private);
                    if (!seen.ContainsKey(open))
                    {
                        seen[open] = DateTime.Now;
                    }
                    if (text == null && DateTime.Now < seen[open].AddSeconds(6))
                    {
                        continue;
                    }
                    shown.Add(text == null ? open.Text : (string)text.GetValue(open));
                    open.DialogResult = DialogResult.Yes;
                }
            }
        };
        timer.Start();
        typeof(Form1).GetMethod("databaseSettingsToolStripMenuItem_Click", Private).Invoke(form, new object[] { null, EventArgs.Empty });
        timer.Dispose();
        log = progress;
        return shown;
    }
}
