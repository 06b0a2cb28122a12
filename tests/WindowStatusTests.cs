using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GatewayController1;
using Microsoft.Win32;
using TelsaTor;
using Xunit;
using static Window;

// TelsaTor's connect, status, statistics, grid layout and timer jobs, and its Connections, ServerSettings,
// ArchiveManager and GridViewConfigure dialogs: built on an STA thread behind the licence check, as WindowTests
// builds the window, and driven through the handlers their controls are wired to. In the engine's collection: the
// timer tests run its queue.
[Collection("Engine")]
public class WindowStatusTests
{
    [Fact]
    public void ConnectionsAreAddedEditedAndDeletedAndAServerIsPickedFromTheMenu()
    {
        string name = Engine.Unique("conn").ToLower();
        string cstring = null;
        string[] listed = null, afterDelete = null;
        string status = null;
        int dialogs = 0;
        try
        {
            Ui(() =>
            {
                using (Form1 form = new Form1())
                {
                    Call(form, "configureConnectionsToolStripMenuItem_Click", null, EventArgs.Empty);
                    cstring = (string)Registry.CurrentUser.OpenSubKey(Servers + name).GetValue("CSTRING");
                    var menu = Get<ToolStripMenuItem>(form, "connectionToolStripMenuItem");
                    listed = menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                    Call(form, "connectionToolStripMenuItem_DropDownItemClicked", null, new ToolStripItemClickedEventArgs(menu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == name)));
                    status = Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text;
                    Call(form, "configureConnectionsToolStripMenuItem_Click", null, EventArgs.Empty);
                    afterDelete = menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                }
            }, dialog =>
            {
                DataGridView grid = Get<DataGridView>(dialog, "dataGridView4");
                if (dialogs++ == 0)
                {
                    grid.Rows.Add(name, "0", Engine.CString, Engine.RunDir, "100", "0");
                    // A server saved with only its host and folder is listed again on a refresh.
                    grid.Rows.Add(name + "h", null, null, Engine.RunDir);
                    Call(dialog, "button4_Click", null, EventArgs.Empty);
                    Call(dialog, "button3_Click", null, EventArgs.Empty);
                    Select(grid, name);
                    Call(dialog, "encryptPasswordToolStripMenuItem_Click", null, EventArgs.Empty);
                    Call(dialog, "button4_Click", null, EventArgs.Empty);
                }
                else
                {
                    Select(grid, name);
                    Call(dialog, "deleteToolStripMenuItem1_Click", null, EventArgs.Empty);
                }
                dialog.Close();
            });
        }
        finally
        {
            Forget(name);
            Forget(name + "h");
        }

        Assert.Matches(@";Password=\|[0-9A-F]+\|;", cstring);
        Assert.DoesNotContain(";Password=obnolix;", cstring);
        Assert.Contains(name, listed);
        Assert.StartsWith("Current time on DB server: ", status);
        Assert.Null(Registry.CurrentUser.OpenSubKey(Servers + name));
        Assert.DoesNotContain(name, afterDelete);
    }

    [Fact]
    public void AServerMarkedAutoStartIsConnectedAtStart()
    {
        string name = Server(Engine.CString, "true");
        string picked = null, time = null;
        try
        {
            Ui(() =>
            {
                using (Form1 form = new Form1())
                {
                    // Form1_Load past its licence check.
                    picked = (string)Call(form, "LoadConnectionStrings");
                    time = (string)Call(form, "GetServerTime");
                }
            });
        }
        finally
        {
            Forget(name);
        }

        Assert.Equal(name, picked);
        Assert.Equal("OK", time);
    }

    [Fact]
    public void AServerThatCannotBeReachedShowsUnableToConnect()
    {
        string name = Server("Data Source=127.0.0.1,1;Initial Catalog=PDCGateway;User ID=obnolix;Password=obnolix;Connect Timeout=3", "0");
        string shown = null;
        System.Drawing.Color color = default;
        try
        {
            Ui(() =>
            {
                using (Form1 form = new Form1())
                {
                    Call(form, "connectServer", name);
                    color = Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").ForeColor;
                    Form connecting = Application.OpenForms.OfType<ConnectingWindow>().Last();
                    shown = connecting.Controls[0].Text;
                    connecting.Close();
                }
            });
        }
        finally
        {
            Forget(name);
        }

        Assert.Equal("Unable to connect.", shown);
        Assert.Equal(System.Drawing.Color.Red, color);
    }

    [Fact]
    public void GaugesShowTheMonitorViewsAndGaugeSetChangesTheirRange()
    {
        Engine.Insert("PEND", "PRID, DSCR, THRD, ADTM, TYPE", 0, "gauge", 0, DateTime.Now, 99);
        float value = -1, max = 0, greenTo = 0;
        string pending = null, viewRows = null;
        Ui(() =>
        {
            using (Form1 form = Connected())
            {
                var gauge = Get<AGauge>(form, "sGauge1");
                value = gauge.Value;
                pending = Engine.Scalar("SELECT COUNT(*) FROM PEND").ToString();
                Set(form, "GUIAdmin", true);
                Call(form, "sGauge1_DoubleClick", null, EventArgs.Empty);
                max = gauge.MaxValue;
                greenTo = gauge.GaugeRanges[1].EndValue;
                Call(form, "sGauge1_MouseUp", null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            }
        }, dialog =>
        {
            if (dialog is GaugeSet)
            {
                Get<NumericUpDown>(dialog, "numericMaxValue").Value = 150;
                Get<NumericUpDown>(dialog, "numericGreenRangeMax").Value = 40;
                Call(dialog, "buttonSave_Click", null, EventArgs.Empty);
            }
            else
            {
                viewRows = Get<Label>(dialog, "labelStatus").Text;
                dialog.Close();
            }
        });
        Engine.Scalar("DELETE FROM PEND WHERE TYPE = 99");

        Assert.Equal(pending, value.ToString());
        Assert.Equal("150|40", Engine.Rows("SELECT [MaxValue], [GreenRangeMax] FROM GAUGES WHERE ID = 1"));
        Assert.Equal(150, max);
        Assert.Equal(40, greenTo);
        Assert.Equal("1 rows", viewRows);
    }

    [Fact]
    public void TheStatisticsChartAddsAPointEachRefreshAndClearStartsAgain()
    {
        var counts = new List<int>();
        string series = null;
        Ui(() =>
        {
            using (Form1 form = Connected())
            {
                var chart = Get<System.Windows.Forms.DataVisualization.Charting.Chart>(form, "chart1");
                counts.Add(chart.Series[0].Points.Count);
                Call(form, "btnStatus_Refresh_Click", null, EventArgs.Empty);
                counts.Add(chart.Series[0].Points.Count);
                Call(form, "buttonClearChart_Click", null, EventArgs.Empty);
                counts.Add(chart.Series[0].Points.Count);
                series = chart.Series[0].Name + " " + chart.Series[3].Name;
            }
        });

        Assert.Equal(new[] { 1, 2, 1 }, counts);
        Assert.Equal("Pending NewPunches", series);
    }

    [Fact]
    public void TheErrorLogButtonShowsTheEnginesScriptCompileErrors()
    {
        int scid = Engine.Script("P", "this is no VB");
        Engine.Run(Engine.Prcs(2, 0, scid: scid));
        string log = null;
        Ui(() =>
        {
            using (Form1 form = Connected(Path.Combine(Engine.RunDir, "engine")))
            {
                Call(form, "buttonScriptCompileErrorLog_Click", null, EventArgs.Empty);
                LogFileViewer viewer = Application.OpenForms.OfType<LogFileViewer>().Last();
                log = Get<TextBox>(viewer, "textBoxLog").Text;
                viewer.Close();
            }
        });

        Assert.Contains("**** Process Script Compile Errors (script # " + scid + ") ****", log);
    }

    [Fact]
    public void GridColumnsAreDeletedAddedAndResizedFromTheGridMenu()
    {
        string[] deleted = null, added = null;
        Ui(() =>
        {
            using (Form1 form = Connected())
            {
                Set(form, "GUIAdmin", true);
                var grid = Get<DataGridView>(form, "dataGridViewPSID");
                Call(form, "dataGridViewPSID_CellMouseClick", grid, new DataGridViewCellMouseEventArgs(grid.Columns["PTME"].Index, 0, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                Call(form, "deleteColumnToolStripMenuItem_Click", null, EventArgs.Empty);
                deleted = grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name).ToArray();
                var add = (ToolStripMenuItem)Get<ContextMenuStrip>(form, "contextMenuStripGridConfig").Items[1];
                Call(form, "addColumnToolStripMenuItem_DropDownItemClicked", add, new ToolStripItemClickedEventArgs(add.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "PTME")));
                added = grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name).ToArray();
                grid.Columns["PTME"].Width = 123;
            }
        });

        Assert.DoesNotContain("PTME", deleted);
        Assert.Equal("PTME", added.Last());
        Assert.Equal("123", Engine.Rows("SELECT Width FROM GRIDVIEWSETUP WHERE GridName = 'dataGridViewPSID' AND FieldName = 'PTME'"));
    }

    [Fact]
    public void GridViewConfigureEditsMovesAndDeletesALayoutsColumns()
    {
        string grid = Engine.Unique("grid");
        var shown = OnGridViewConfigure(grid, new[] { "ID", "PRID", "RSLT" }, dialog =>
        {
            DataGridView columns = Get<DataGridView>(dialog, "dataGridViewColumns");
            columns.CurrentCell = columns.Rows[1].Cells["ColumnName"];
            columns.CurrentCell.Value = "Process";
            Select(columns, "3");
            Call(dialog, "moveUpToolStripMenuItem_Click", null, EventArgs.Empty);
            Select(columns, "1");
            Call(dialog, "deleteToolStripMenuItem_Click", null, EventArgs.Empty);
            Select(columns, "1");
            Call(dialog, "dataGridViewColumns_UserDeletingRow", columns, new DataGridViewRowCancelEventArgs(columns.Rows[0]));
            // A right click on the grid's empty area leaves no row selected: the menu's items do nothing.
            columns.ClearSelection();
            foreach (string item in new[] { "moveUpToolStripMenuItem_Click", "moveDownToolStripMenuItem_Click", "deleteToolStripMenuItem_Click" })
            {
                Call(dialog, item, null, EventArgs.Empty);
            }
            dialog.Close();
        });

        Assert.Equal("Are you sure you want to delete this column?", shown[0]);
        Assert.Equal("PRID|Process|2", Engine.Rows("SELECT FieldName, ColumnName, Seq FROM GRIDVIEWSETUP WHERE GridName = @p0", grid));
    }

    // Add New with the first row selected goes in before it; with no row selected, before the first row as well.
    [Fact]
    public void GridViewConfigureAddsANewColumnBeforeTheSelectedOne()
    {
        string grid = Engine.Unique("grid");
        OnGridViewConfigure(grid, new[] { "ID", "PRID" }, dialog =>
        {
            DataGridView columns = Get<DataGridView>(dialog, "dataGridViewColumns");
            Select(columns, "1");
            Call(dialog, "addNewToolStripMenuItem_Click", null, EventArgs.Empty);
            columns.ClearSelection();
            Call(dialog, "addNewToolStripMenuItem_Click", null, EventArgs.Empty);
            dialog.Close();
        });

        Assert.Equal("New|1;New|2;ID|3;PRID|4", Engine.Rows("SELECT ColumnName, Seq FROM GRIDVIEWSETUP WHERE GridName = @p0 ORDER BY Seq, ColumnName", grid));
    }

    // The grid's layout, its fields at Seq 1, 2, ..., opened in Edit Columns and handed to dialog.
    static List<string> OnGridViewConfigure(string grid, string[] fields, Action<Form> dialog)
    {
        for (int i = 0; i < fields.Length; i++)
        {
            Engine.Insert("GRIDVIEWSETUP", "TableName, GridName, FieldName, ColumnName, FieldType, Seq", "ioPSID", grid, fields[i], fields[i], "TEXTBOX", i + 1);
        }
        return Ui(() =>
        {
            using (Form1 form = new Form1())
            {
                Set(form, "CurrentDGV", grid);
                Set(form, "CString", Engine.CString);
                Call(form, "editColumnsToolStripMenuItem_Click", null, EventArgs.Empty);
            }
        }, dialog);
    }

    [Fact]
    public void ServerSettingsSavesWhatTheEngineReadsAndChecksTheDatabase()
    {
        string saved = null, engine = Program.GetConnectionString();
        var shown = Ui(() =>
        {
            using (ServerSettings settings = new ServerSettings())
            {
                Call(settings, "button3_Click", null, EventArgs.Empty);
                TextBox password = Get<TextBox>(settings, "textBoxDBPassword");
                string right = password.Text;
                password.Text = "wrong";
                Call(settings, "button3_Click", null, EventArgs.Empty);
                password.Text = right;
                Call(settings, "button1_Click", null, EventArgs.Empty);
                saved = (string)Registry.LocalMachine.OpenSubKey(@"SOFTWARE\obnolix\PDCGateway\Database").GetValue("DBPassword");
            }
        });

        Assert.Equal("Database Available", shown[0]);
        Assert.StartsWith("Database NOT Available ERROR:", shown[1]);
        Assert.Matches(@"^\|[0-9A-F]+\|$", saved);
        Assert.Equal(engine, Program.GetConnectionString());
    }

    [Fact]
    public void ArchiveManagerLoadsAndSavesARule()
    {
        string rule = Engine.Unique("rule");
        int gwid = Convert.ToInt32(Engine.Scalar("INSERT INTO ARCHIVE_RULES (ARCHIVE_NAME, TABLE_NAME, NUMBER_OF_DAYS, DATE_FIELD_NAME, ENABLED, ENABLE_ARCHIVE_FIRST) OUTPUT INSERTED.GWID VALUES (@p0, 'PSID', 30, 'PTME', 1, 0)", rule));
        string table = null;
        Ui(() =>
        {
            using (ServerSettings settings = new ServerSettings())
            {
                Call(settings, "buttonArchiver_Click", null, EventArgs.Empty);
            }
        }, dialog =>
        {
            ComboBox rules = Get<ComboBox>(dialog, "comboBoxArchiveRules");
            rules.SelectedValue = gwid;
            Call(dialog, "comboBoxArchiveRules_SelectionChangeCommitted", null, EventArgs.Empty);
            table = Get<TextBox>(dialog, "textBoxTableName").Text;
            Get<TextBox>(dialog, "textBoxDays").Text = "60";
            Call(dialog, "buttonGenerateSQL_Click", null, EventArgs.Empty);
            Call(dialog, "buttonSave_Click", null, EventArgs.Empty);
            dialog.Close();
        });

        Assert.Equal("PSID", table);
        Assert.Equal("60|True|SELECT * FROM...|DELETE FROM ...", Engine.Rows("SELECT NUMBER_OF_DAYS, ENABLED, SELECT_QUERY, DELETE_QUERY FROM ARCHIVE_RULES WHERE GWID = @p0", gwid));
    }

    [Fact]
    public void ATimerAddedInTheWindowIsRunByTheEnginesQueueThenEditedAndDeleted()
    {
        int prid = Engine.Prcs(5, 0);
        string[] timer = null;
        string tvalAfterEdit = null, afterDelete = null;
        Ui(() =>
        {
            using (Form1 form = Connected())
            {
                Call(form, "treeView1_AfterSelect", null, new TreeViewEventArgs(new TreeNode { Tag = "PRC" + prid }));
                ToolStrip bar = Get<ToolStrip>(form, "toolStripTimer");
                Timer(form, "toolStripTimerToggleButton");
                bar.Items["toolStripComboBoxTIVL"].Text = "Days";
                bar.Items["toolStripTextBoxTVAL"].Text = "1";
                bar.Items["toolStripTextBoxNextRun"].Text = DateTime.Now.AddMinutes(-1).ToString();
                Timer(form, "toolStripTimerToggleButton");
                Timer(form, "toolStripButtonTIMRSave");

                RunQueue(prid);

                Call(form, "tabPage2_Enter", null, EventArgs.Empty);
                DataGridView grid = Get<DataGridView>(form, "dataGridViewTIMR");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["PRID"].Value == prid.ToString());
                timer = new[] { "ENBL", "TIVL", "TVAL", "DTTM" }.Select(c => (string)row.Cells[c].Value).ToArray();
                row.Cells["TVAL"].Value = "2";
                Call(form, "dataGridViewTIMR_CellContentClick", grid, new DataGridViewCellEventArgs(9, row.Index));
                tvalAfterEdit = Engine.Rows("SELECT TVAL FROM TIMR WHERE PRID = @p0", prid);
                Timer(form, "toolStripButtonTIMRDelete");
                afterDelete = Engine.Rows("SELECT ID FROM TIMR WHERE PRID = @p0", prid);
            }
        });

        Assert.StartsWith("S - Trigger", Engine.Result(prid));
        Assert.Equal(new[] { "1", "Days", "1" }, timer.Take(3));
        Assert.True(DateTime.Parse(timer[3]) > DateTime.Now.AddHours(23));
        Assert.Equal("2", tvalAfterEdit);
        Assert.Equal("", afterDelete);
    }

    [Fact]
    public void RunNowQueuesTheProcessForTheEngineAndThePendingGridFollowsTheQueue()
    {
        int prid = Engine.Prcs(5, 0), other = Engine.Prcs(5, 0);
        string controller = Program.ReadValueFromSubKey("Engine", "ControllerKey");
        string queued = null, left = null;
        var shown = Ui(() =>
        {
            using (Form1 form = Connected())
            {
                Call(form, "treeView1_AfterSelect", null, new TreeViewEventArgs(new TreeNode { Tag = "PRC" + prid }));
                Timer(form, "toolStripButtonRunNow");
                queued = Engine.Rows("SELECT TYPE, RUNG FROM PEND WHERE PRID = @p0", prid);
                RunQueue(prid);

                Call(form, "treeView1_AfterSelect", null, new TreeViewEventArgs(new TreeNode { Tag = "PRC" + other }));
                Call(form, "runNowToolStripMenuItem_Click", null, EventArgs.Empty);
                Call(form, "buttonRefreshTimerPage_Click", null, EventArgs.Empty);
                DataGridView grid = Get<DataGridView>(form, "dataGridViewPEND");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["PEND_PRID"].Value == other.ToString());
                Call(form, "dataGridViewPEND_CellContentClick", grid, new DataGridViewCellEventArgs(7, row.Index));
                left = string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["PEND_PRID"].Value));
            }
        });

        Assert.Equal(controller + "|0", queued);
        Assert.Equal("Process added to process queue.", shown.Last());
        Assert.StartsWith("S - Trigger", Engine.Result(prid));
        Assert.Equal("", Engine.Rows("SELECT ID FROM PEND WHERE PRID IN (@p0, @p1)", prid, other));
        Assert.DoesNotContain(other.ToString(), left.Split(','));
    }

    [Fact]
    public void ThreadsAreSavedFromTheirGridAndStopAllDisablesTimersAndClearsWaitingRuns()
    {
        int thrd = new Random().Next(100000, 999999);
        Engine.Scalar("INSERT INTO THRD (THRD, DSCR, ACTV, RUNG, PRID) VALUES (@p0, 'thread', 0, 0, 0)", thrd);
        int timer = Engine.Insert("TIMR", "PRID, TIVL, TVAL, DTTM, DSCR, ENBL, CLNT, THRD", 0, 3, 1, DateTime.Now.AddDays(1), "stop", 1, "100", thrd);
        Engine.Insert("PEND", "PRID, DSCR, THRD, ADTM, TYPE", 0, "waiting", thrd, DateTime.Now, 99);
        Ui(() =>
        {
            using (Form1 form = Connected())
            {
                Call(form, "buttonRefreshTimerPage_Click", null, EventArgs.Empty);
                DataGridView grid = Get<DataGridView>(form, "dataGridViewTHRD");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["THRD_THRD"].Value == thrd.ToString());
                row.Cells["THRD_ACTV"].Value = "true";
                row.Cells["THRD_DSCR"].Value = "renamed";
                Call(form, "dataGridViewTHRD_CellContentClick", grid, new DataGridViewCellEventArgs(4, row.Index));
                Call(form, "buttonStopAll_Click", null, EventArgs.Empty);
            }
        });

        Assert.Equal("renamed|1", Engine.Rows("SELECT DSCR, ACTV FROM THRD WHERE THRD = @p0", thrd));
        Assert.Equal("0", Engine.Rows("SELECT ENBL FROM TIMR WHERE ID = @p0", timer));
        Assert.Equal("", Engine.Rows("SELECT ID FROM PEND WHERE THRD = @p0", thrd));
    }

    // The engine's queue mode as the README starts it (mono GatewayController1.exe in its folder), until the processes
    // have run and left the queue.
    static void RunQueue(int prid)
    {
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GatewayController1.exe");
        using (Process engine = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { WorkingDirectory = Path.GetDirectoryName(exe), UseShellExecute = false }))
        {
            for (int i = 0; i < 120 && (Engine.Result(prid) == "" || Engine.Rows("SELECT ID FROM PEND WHERE PRID = @p0", prid) != ""); i++)
            {
                Thread.Sleep(500);
            }
            engine.Kill();
        }
    }

    // The timer bar's toggle while the script pane shows a script number that is also another process's ID.
    [Fact]
    public void TheTimerToggleSwitchesItsOwnTimerOnly()
    {
        int other = Engine.Prcs(5, 0, enbl: "F"), prid = Engine.Prcs(5, 0, enbl: "F");
        string before = Engine.Rows("SELECT ID, ENBL FROM PRCS ORDER BY ID"), toggle = null;
        Ui(() =>
        {
            using (Form1 form = Connected())
            {
                Call(form, "treeView1_AfterSelect", null, new TreeViewEventArgs(new TreeNode { Tag = "PRC" + prid }));
                Get<ToolStrip>(form, "toolStripScript").Items["toolStripTextBoxScriptID"].Text = other.ToString();
                // Two connections at a time, as selecting a process needs: each load of the timer bar gives its connection back.
                Get<TextBox>(form, "connectionstr").Text += ";Max Pool Size=2;Connect Timeout=1";
                Timer(form, "toolStripTimerToggleButton");
                Timer(form, "toolStripTimerToggleButton");
                Call(form, "treeView1_AfterSelect", null, new TreeViewEventArgs(new TreeNode { Tag = "PRC" + prid }));
                toggle = Get<ToolStrip>(form, "toolStripTimer").Items["toolStripTimerToggleButton"].Text;
            }
        });

        Assert.Equal("Enabled", toggle);
        Assert.Equal("1", Engine.Rows("SELECT ENBL FROM TIMR WHERE PRID = @p0", prid));
        Assert.Equal(before, Engine.Rows("SELECT ID, ENBL FROM PRCS ORDER BY ID"));
    }

    // A click on a button of the timer bar.
    static void Timer(Form1 form, string item)
    {
        Call(form, "toolStripTimer_ItemClicked", null, new ToolStripItemClickedEventArgs(Get<ToolStrip>(form, "toolStripTimer").Items[item]));
    }

    // Selects the grid row whose first cell holds the text.
    static void Select(DataGridView grid, string first)
    {
        grid.ClearSelection();
        grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == first).Selected = true;
    }
}
