using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using TelsaTor;
using Xunit;

// The Time Clocks tab of TelsaTor's window against the clock stand-in (stubs/Clock, the clocks of CLOCK_HOSTS). One
// window, built as Program.Main builds it and begun behind its licence check (Load never runs; the licensed clock
// count is set as a key would set it), connected through the Connection menu's connectServer, lives on its own STA
// thread with a message loop; each test picks a tree node and calls the handler its menu item or button is wired to,
// then reads the window, CLOCKS/CLOCKINIT/CLOCKCOMLOG and what the clock holds. The window's dialogs are answered as
// a user would: a message box Yes (or OK), a folder dialog with the folder it proposes, a file dialog with Pick.
public sealed class ClockWindow : IDisposable
{
    public readonly List<string> Said = new List<string>();
    public string Pick;
    private Form1 form;
    private Control ui;
    private System.Windows.Forms.Timer timer;

    public ClockWindow()
    {
        // The server entry the Connections dialog writes.
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\obnolix\PDCGateway\Monitor\SERVERS\ClockTests"))
        {
            foreach (string[] value in new[] { "CSTRING=" + Engine.CString, "FOLDER=" + Engine.RunDir, "STATUSCHECK=0", "CLIENT=100", "AUTOSTART=0" }.Select(v => v.Split(new[] { '=' }, 2)))
            {
                key.SetValue(value[0], value[1]);
            }
        }
        var ready = new ManualResetEvent(false);
        var thread = new Thread(() =>
        {
            form = new Form1();
            ui = new Control();
            ui.CreateControl();
            timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) => Answer();
            timer.Start();
            ready.Set();
            Application.Run();
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.IsBackground = true;
        thread.Start();
        ready.WaitOne();
        Call<object>(f => Invoke(f, "connectServer", "ClockTests"));
        // The clock tree raises its selection events, and the form takes BeginInvoke, once they have window handles
        // (made without showing the form, so Load and its licence check do not run).
        Call(f => ((TreeView)f.Controls.Find("treeClocks", true)[0]).Handle);
        Call(f => f.Handle);
    }

    // Closes the dialog a handler is waiting on: a message box (kept in Said) with Yes or OK, a folder dialog with OK
    // (the folder it opened on), a file dialog with the file Pick.
    private void Answer()
    {
        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(d => d.Modal).ToList())
        {
            FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            object common = dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog);
            if (text != null)
            {
                Said.Add((string)text.GetValue(dialog));
            }
            if (common is FileDialog)
            {
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(common)).Text = Pick;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(common)).PerformClick();
                continue;
            }
            dialog.DialogResult = dialog.Controls.OfType<Button>().Any(b => b.Text.Contains("Yes")) ? DialogResult.Yes : DialogResult.OK;
        }
    }

    public T Call<T>(Func<Form1, T> body)
    {
        Exception error = null;
        T result = default(T);
        ui.Invoke(new MethodInvoker(() =>
        {
            try
            {
                result = body(form);
            }
            catch (Exception e)
            {
                error = e;
            }
        }));
        if (error != null)
        {
            throw new Exception("in the window: " + error, error);
        }
        return result;
    }

    public static object Invoke(Form1 f, string method, params object[] args)
    {
        return typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(f, args);
    }

    public void Dispose()
    {
        Call<object>(f =>
        {
            // Its timer answers every modal dialog of the process: stopped first, so it leaves the next tests' alone.
            timer.Dispose();
            f.Dispose();
            Application.ExitThread();
            return null;
        });
    }
}

[Collection("Engine")]
public class WindowClockTests : IClassFixture<ClockWindow>
{
    private static readonly string[] Hosts = (Environment.GetEnvironmentVariable("CLOCK_HOSTS") ?? "127.0.0.31=480 127.0.0.32=4500").Split(' ');
    private static readonly string Ip480 = Hosts.First(h => h.EndsWith("=480")).Split('=')[0];
    private static readonly string Ip4500 = Hosts.First(h => h.EndsWith("=4500")).Split('=')[0];
    private readonly ClockWindow window;

    public WindowClockTests(ClockWindow window)
    {
        this.window = window;
        window.Said.Clear();
    }

    private static T Get<T>(Form1 f, string name)
    {
        return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(f);
    }

    private static string State(string ip, string file)
    {
        return Path.Combine(Engine.RunDir, "clock", ip, file);
    }

    // CLOCKS and CLOCK_GROUPINGS hold only group G (collected by this machine's punch service) with these clocks
    // ("TYPE@IP", named C<index>...), each with its own CLOCKINITID (its name), and the stand-in's clocks hold nothing;
    // the tab is entered with `licensed` clocks licensed. Returns the names.
    private string[] Clocks(int licensed, params string[] typeIp)
    {
        foreach (string ip in Hosts.Select(h => h.Split('=')[0]))
        {
            File.WriteAllText(State(ip, "punches.csv"), "");
            File.WriteAllText(State(ip, "commands.txt"), "");
            File.WriteAllText(State(ip, "flash0/config/devCfg.xml"), "<Configuration />");
            File.WriteAllText(State(ip, "flash0/db/totaldb.udb"), "<Database />");
        }
        Engine.Scalar("DELETE FROM CLOCKS");
        Engine.Scalar("DELETE FROM CLOCK_GROUPINGS");
        Engine.Scalar("INSERT INTO CLOCK_GROUPINGS (DEVICEGROUP, COLLECTIONIP, COLLECTIONPORT) VALUES ('G', '127.0.0.1', '8888')");
        string[] names = typeIp.Select((c, i) =>
        {
            string name = "C" + i + Engine.Unique("");
            Engine.Scalar("INSERT INTO CLOCKS (DEVICENAME, IP, TYPE, ENBL, DEVICEGROUP, CLOCKINITID) VALUES (@p0, @p1, @p2, 1, 'G', @p0)", name, c.Split('@')[1], c.Split('@')[0]);
            return name;
        }).ToArray();
        window.Call(f =>
        {
            typeof(Form1).GetField("clockLicenses", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, licensed);
            f.showPunchCount24 = false;
            return ClockWindow.Invoke(f, "KronosClocks_Enter", null, EventArgs.Empty);
        });
        return names;
    }

    // Picks a node as a click does: () the root "Clocks", (g) group g, (g, c) clock c of group g.
    private TreeNode Select(params int[] path)
    {
        return window.Call(f =>
        {
            TreeView tree = Get<TreeView>(f, "treeClocks");
            TreeNode node = path.Aggregate(tree.Nodes[0], (n, i) => n.Nodes[i]);
            tree.SelectedNode = node;
            return node;
        });
    }

    private void Click(string handler, object sender = null, EventArgs e = null)
    {
        window.Call(f => ClockWindow.Invoke(f, handler, sender, e ?? EventArgs.Empty));
    }

    private string[] Listed()
    {
        return window.Call(f => Get<ListBox>(f, "listBox2").Items.Cast<object>().Select(o => o.ToString()).ToArray());
    }

    private string Status()
    {
        return window.Call(f => Get<ToolStripStatusLabel>(f, "toolStripStatusLabel1").Text);
    }

    private string Text(string box)
    {
        return window.Call(f => Get<Control>(f, box).Text);
    }

    private void SetText(string box, string text)
    {
        window.Call(f => Get<object>(f, box) is Control c ? c.Text = text : Get<ToolStripItem>(f, box).Text = text);
    }

    // The XML tree the clock's reply or a step is shown in, one line a node: indented name (and value).
    private string XmlShown()
    {
        return window.Call(f => string.Join("\n", Lines(Get<TreeView>(f, "treeINITXml").Nodes, "")));
    }

    private static IEnumerable<string> Lines(TreeNodeCollection nodes, string indent)
    {
        return nodes.Cast<TreeNode>().SelectMany(n => new[] { indent + n.Text }.Concat(Lines(n.Nodes, indent + " ")));
    }

    private static string Steps(string clockinitid)
    {
        return Engine.Rows("SELECT SEQ, DESCRIPTION, InitXML FROM CLOCKINIT WHERE ClockInitID = @p0 ORDER BY SEQ", clockinitid);
    }

    private static string Commands(string ip)
    {
        return File.ReadAllText(State(ip, "commands.txt"));
    }

    // ---- groups and clocks

    [Fact]
    public void TheTabShowsTheGroupsAndTheirClocksUpToTheLicensedCount()
    {
        string[] clock = Clocks(5, "480@" + Ip480, "4500@" + Ip4500);
        Engine.Scalar("UPDATE CLOCKS SET STATUS = 'Collecting (00080001)' WHERE DEVICENAME = @p0", clock[1]);
        Click("KronosClocks_Enter");

        Assert.Equal(new[] { "Clocks", "G", clock[0], clock[1] }, window.Call(f => Lines(Get<TreeView>(f, "treeClocks").Nodes, "").Select(l => l.Trim()).ToArray()));
        Assert.Equal("LightGreen", window.Call(f => Get<TreeView>(f, "treeClocks").Nodes[0].Nodes[0].Nodes[1].BackColor.Name));
        Assert.Equal("2|2|5", Text("labelClockCount") + "|" + Text("labelClocksActive") + "|" + Text("labelClocksLicensed"));

        // No clock licensed (no key): the tree stops after the first clock and says why.
        Clocks(0, "480@" + Ip480, "4500@" + Ip4500);
        Assert.Equal(1, window.Call(f => Get<TreeView>(f, "treeClocks").Nodes[0].Nodes[0].Nodes.Count));
        Assert.Equal(new[] { "Exceeded Clock license limit!" }, window.Said);
    }

    [Fact]
    public void NewGroupAndNewClockComeFromTheirMenus()
    {
        Clocks(5);
        Select();
        Click("createANewGroupToolStripMenuItem_Click");
        Select(0);
        Click("addClockToolStripMenuItem_Click");

        Assert.Equal("G|127.0.0.1|8888;New Group|" + System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList.First(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) + "|8888", Engine.Rows("SELECT DEVICEGROUP, COLLECTIONIP, COLLECTIONPORT FROM CLOCK_GROUPINGS ORDER BY DEVICEGROUP"));
        Assert.Equal("NewClock|G|4500|0", Engine.Rows("SELECT DEVICENAME, DEVICEGROUP, TYPE, ENBL FROM CLOCKS"));
        Assert.Equal("NewClock", window.Call(f => Get<TreeView>(f, "treeClocks").SelectedNode.Text));
    }

    [Fact]
    public void AClockIsEditedFromItsFieldsItsLabelItsCheckBoxAndItsTypeMenu()
    {
        string[] clock = Clocks(5, "4500@" + Ip4500);
        TreeNode node = Select(0, 0);
        SetText("textBoxDescription", "Front door");
        SetText("textBoxCLOCKINITID", "DOOR");
        SetText("textBoxGLOBALMESSAGE1", "Welcome");
        Click("buttonSaveClock_Click");
        Assert.Equal(new[] { "Are you sure you want to overwrite these clock settings?" }, window.Said);
        Assert.Equal("Front door|DOOR|Welcome|1", Engine.Rows("SELECT DESCRIPTION, CLOCKINITID, GLOBALMESSAGE1, ENBL FROM CLOCKS"));

        window.Call(f =>
        {
            TreeView tree = Get<TreeView>(f, "treeClocks");
            TreeNode n = tree.Nodes[0].Nodes[0].Nodes[0];
            ClockWindow.Invoke(f, "treeClocks_AfterLabelEdit", tree, new NodeLabelEditEventArgs(n, "Door"));
            n.Checked = false;
            ClockWindow.Invoke(f, "treeClocks_AfterCheck", tree, new TreeViewEventArgs(n, TreeViewAction.ByMouse));
            // The type is picked in the clock's context menu, opened by a right click on the clock.
            n = tree.Nodes[0].Nodes[0].Nodes[0];
            ClockWindow.Invoke(f, "treeClocks_MouseUp", tree, new MouseEventArgs(MouseButtons.Right, 1, n.Bounds.X + 2, n.Bounds.Y + 2, 0));
            Get<ToolStripComboBox>(f, "toolStripClockType").SelectedItem = "4500ADP";
            return 0;
        });
        Assert.Equal("Door|0|4500ADP", Engine.Rows("SELECT DEVICENAME, ENBL, TYPE FROM CLOCKS"));

        window.Call(f =>
        {
            TreeView tree = Get<TreeView>(f, "treeClocks");
            return ClockWindow.Invoke(f, "treeClocks_AfterLabelEdit", tree, new NodeLabelEditEventArgs(tree.Nodes[0].Nodes[0], "Lobby"));
        });
        Assert.Equal("Lobby", Engine.Rows("SELECT DEVICEGROUP FROM CLOCK_GROUPINGS") + Engine.Rows("SELECT DEVICEGROUP FROM CLOCKS").Replace("Lobby", ""));

        // Saved with no clock selected: the failure is shown.
        window.Call(f => Get<TreeView>(f, "treeClocks").SelectedNode = null);
        Click("buttonSaveClock_Click");
        Assert.StartsWith("Update failed", window.Said.Last());
    }

    [Fact]
    public void AClockDraggedOntoAnotherGroupMovesThere()
    {
        string[] clock = Clocks(5, "480@" + Ip480, "4500@" + Ip4500);
        Engine.Scalar("INSERT INTO CLOCK_GROUPINGS (DEVICEGROUP) VALUES ('H')");
        Click("KronosClocks_Enter");
        var groups = new List<string>();
        window.Call(f =>
        {
            TreeView tree = Get<TreeView>(f, "treeClocks");
            TreeNode dragged = tree.Nodes[0].Nodes[0].Nodes[1];
            foreach (TreeNode target in new[] { tree.Nodes[0].Nodes[0].Nodes[0], tree.Nodes[0].Nodes[1] })
            {
                System.Drawing.Point at = tree.PointToScreen(new System.Drawing.Point(target.Bounds.X + 2, target.Bounds.Y + 2));
                ClockWindow.Invoke(f, "treeClocks_DragDrop", tree, new DragEventArgs(new DataObject(dragged), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move));
                groups.Add(Engine.Rows("SELECT DEVICEGROUP FROM CLOCKS WHERE DEVICENAME = @p0", clock[1]));
            }
            return 0;
        });

        // Onto a clock it is refused and its group stays G; onto H it moves.
        Assert.Equal(new[] { "Drag to Device Group to change" }, window.Said);
        Assert.Equal(new[] { "G", "H" }, groups);
    }

    [Fact]
    public void ClocksAndGroupsAreDeletedOnceConfirmed()
    {
        string[] clock = Clocks(5, "480@" + Ip480, "4500@" + Ip4500);
        Select(0, 0);
        Click("deleteClockToolStripMenuItem_Click");
        Select(0);
        Click("deleteGroupToolStripMenuItem_Click");

        Assert.Equal(new[] { "Are you sure you want to delete clock " + clock[0] + "?", "Are you sure you want to delete this group?" }, window.Said);
        Assert.Equal(clock[1] + "|G", Engine.Rows("SELECT DEVICENAME, DEVICEGROUP FROM CLOCKS"));
        Assert.Equal("", Engine.Rows("SELECT DEVICEGROUP FROM CLOCK_GROUPINGS"));
    }

    // ---- initialize sequences, INIT-XML and the configuration view

    private void Steps(string clockinitid, params string[] descriptionXml)
    {
        Engine.Scalar("DELETE FROM CLOCKINIT WHERE ClockInitID = @p0", clockinitid);
        for (int i = 0; i < descriptionXml.Length; i++)
        {
            string[] dx = descriptionXml[i].Split(new[] { '=' }, 2);
            Engine.Scalar("INSERT INTO CLOCKINIT (ClockInitID, SEQ, DESCRIPTION, InitXML, IncludeInInitialize, IncludeInUpdate) VALUES (@p0, @p1, @p2, @p3, 1, @p4)",
                clockinitid, i + 1, dx[0], dx.Length > 1 ? dx[1] : "", i % 2 == 0 ? 1 : 0);
        }
    }

    private void Row(int row)
    {
        window.Call(f =>
        {
            DataGridView grid = Get<DataGridView>(f, "dataGridViewInitSteps");
            grid.ClearSelection();
            grid.Rows[row].Selected = true;
            return 0;
        });
    }

    private string Grid()
    {
        return window.Call(f => string.Join(";", Get<DataGridView>(f, "dataGridViewInitSteps").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
            .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value))))));
    }

    [Fact]
    public void InitStepsAreAddedMovedRenamedAndDeletedInTheGrid()
    {
        string[] clock = Clocks(5, "4500@" + Ip4500);
        Steps(clock[0], "A", "B", "C");
        Select(0, 0);
        Assert.Equal("1|A|True;2|B|False;3|C|True", Grid());

        Row(1);
        Click("addNewToolStripMenuItem_Click");
        Row(2);
        Click("moveUpToolStripMenuItem_Click");
        Row(0);
        Click("moveDownToolStripMenuItem_Click");
        window.Call(f =>
        {
            DataGridView grid = Get<DataGridView>(f, "dataGridViewInitSteps");
            grid.CurrentCell = grid.Rows[3].Cells[1];
            grid.CurrentCell.Value = "D";
            return 0;
        });
        Assert.Equal("1|B|False;2|A|True;3|New|True;4|D|True", Grid());
        Row(2);
        Click("deleteToolStripMenuItem_Click");

        Assert.Equal(new[] { "Are you sure you want to delete this initialization step?" }, window.Said);
        Assert.Equal("1|B|;2|A|;3|D|", Steps(clock[0]));

        // A step added at the first row goes before step 1; one added to an empty sequence is step 1.
        Row(0);
        Click("addNewToolStripMenuItem_Click");
        Assert.Equal("1|New|;2|B|;3|A|;4|D|", Steps(clock[0]));
        Engine.Scalar("DELETE FROM CLOCKINIT WHERE ClockInitID = @p0", clock[0]);
        Select(0);
        Select(0, 0);
        Row(0);
        Click("addNewToolStripMenuItem_Click");
        Assert.Equal("1|New|", Steps(clock[0]));

        // A sequence imported into itself keeps its steps.
        SetText("toolStripComboBoxImportFromSeqName", clock[0]);
        Click("importFromToolStripMenuItem_Click");
        Assert.Equal("1|New|", Steps(clock[0]));
    }

    [Fact]
    public void AStepShowsItsXmlAndTheXmlTreeEditsAreSaved()
    {
        string[] clock = Clocks(5, "4500@" + Ip4500);
        Steps(clock[0], "Bell=<set><Configuration><Bell id=\"1\"><Tone>2</Tone></Bell></Configuration></set>");
        Select(0, 0);
        Row(0);
        Click("dataGridViewInitSteps_CellClick", null, new DataGridViewCellEventArgs(1, 0));
        Assert.Equal("set\n Configuration\n  Bell\n   1\n   Tone = 2", XmlShown());

        window.Call(f =>
        {
            TreeView tree = Get<TreeView>(f, "treeINITXml");
            TreeNode bell = tree.Nodes[0].Nodes[0].Nodes[0];
            tree.SelectedNode = bell;
            ClockWindow.Invoke(f, "addAttributeToolStripMenuItem_Click", null, EventArgs.Empty);
            tree.SelectedNode = bell.Nodes[1];
            ClockWindow.Invoke(f, "copyNodeToolStripMenuItem_Click", null, EventArgs.Empty);
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            ClockWindow.Invoke(f, "pasteNodeToolStripMenuItem_Click", null, EventArgs.Empty);
            tree.SelectedNode = bell.Nodes[1];
            return ClockWindow.Invoke(f, "deleteToolStripMenuItem2_Click", null, EventArgs.Empty);
        });

        Assert.Equal("1|Bell|<set><Configuration><Bell id=\"1\" NewAttribute=\"NewAttribute = value\" /><Tone>2</Tone></Configuration></set>", Steps(clock[0]));

        // An attribute's label is its value, an element's its name (also of one added by Add Node): each edit is saved
        // once the tree has taken the new label.
        window.Call(f =>
        {
            TreeView tree = Get<TreeView>(f, "treeINITXml");
            TreeNode bell = tree.Nodes[0].Nodes[0].Nodes[0];
            tree.SelectedNode = bell;
            ClockWindow.Invoke(f, "addNodeToolStripMenuItem1_Click", null, EventArgs.Empty);
            foreach (var edit in new[] { Tuple.Create(bell.Nodes[0], "5"), Tuple.Create(bell.LastNode, "Volume"), Tuple.Create(bell, "Chime") })
            {
                ClockWindow.Invoke(f, "treeINITXml_AfterLabelEdit", tree, new NodeLabelEditEventArgs(edit.Item1, edit.Item2));
                edit.Item1.Text = edit.Item2;
            }
            return 0;
        });
        Assert.Equal("1|Bell|<set><Configuration><Chime id=\"5\" NewAttribute=\"NewAttribute = value\"><Volume></Volume></Chime><Tone>2</Tone></Configuration></set>",
            window.Call(f => Steps(clock[0])));
    }

    // ---- employee and biometric XML

    [Fact]
    public void EmployeeAndBiometricStepsAreBuiltFromTheEmployeesAndTemplatesAndTemplatesReadFromFiles()
    {
        string[] clock = Clocks(5, "4500@" + Ip4500, "480@" + Ip480);
        string id = new Random().Next(100000, 999999).ToString();
        Engine.Scalar("DELETE FROM HRCC1DNPERSO WHERE CLOCKINITLIST LIKE 'C%'");
        Engine.Scalar("INSERT INTO HRCC1DNPERSO (GWSTAT, PERNO, EDIT_NAME, TIMEID_NO, ISMANAGER, CLOCKINITLIST) VALUES ('INIT', @p0, 'Clock & Carl', @p0, '1', @p1)", id, clock[0] + "," + clock[1]);
        // Listed only for a clock whose name starts with the 480's: not in the 480's steps.
        Engine.Scalar("INSERT INTO HRCC1DNPERSO (GWSTAT, PERNO, EDIT_NAME, TIMEID_NO, ISMANAGER, CLOCKINITLIST) VALUES ('INIT', @p0, 'Other Olga', @p0, '0', @p1)", id + "0", clock[1] + "0");
        Engine.Scalar("DELETE FROM BIOFINGERSCAN WHERE TIMEID_NO = @p0", id);
        Engine.Scalar("INSERT INTO BIOFINGERSCAN (TIMEID_NO, PRIORITYNUM, FINGERNUM, TEMPLATETXT) VALUES (@p0, 1, '3', 'T0')", id);
        Select(0, 0);
        Click("createEmployeeXMLToolStripMenuItem_Click");
        Click("createBiometricXMLToolStripMenuItem_Click");
        Assert.Equal("101|Employees1.xml|True;201|Biometric1.xml|True", Grid());
        Select(0, 1);
        Click("createEmployeeXMLToolStripMenuItem_Click");

        // Employees listed for every clock ("ALL"), as other tests' imports leave them, are in the XML too: only this one's record is compared.
        string own = Regex.Replace(Steps(clock[0]), "<Record id=\"(?!" + id + "\")[^\"]*\".*?</Record>", "");
        Assert.Equal("101|Employees1.xml|<?xml version=\"1.0\"?><set><List><HomeEmployee><Record id=\"" + id + "\" isManager=\"1\"><Demographics gID=\"0\" rID=\"20\" name=\"Clock &amp; Carl\"/></Record></HomeEmployee></List></set>;"
            + "201|Biometric1.xml|<?xml version=\"1.0\"?><set><Data><Biometric><Record id=\"" + id + "\" last=\"false\"><PrimaryTemplate fingerId=\"3\" templateModel=\"T0\"/></Record></Biometric></Data></set>", own);
        Assert.Equal("101|///11#" + id + "#Clock & Carl#00#0#//|", Steps(clock[1]));

        // A folder of biometric files replaces the templates of the employees in them.
        string folder = Engine.Folder("bio");
        new Utility.ModifyRegistry.ModifyRegistry().Write("4500ClocksPath", folder);
        File.WriteAllText(Path.Combine(folder, "Biometric1.xml"), "<?xml version=\"1.0\"?><set><Data><Biometric><Record id=\"" + id + "\"><PrimaryTemplate fingerId=\"4\" templateModel=\"T1\"/><SecondaryTemplate fingerId=\"5\" templateModel=\"T2\"/></Record></Biometric></Data></set>");
        Select(0, 0);
        Click("importBiometricXMLFilesFromFolderToolStripMenuItem_Click");
        Assert.Equal("1|4|T1;2|5|T2", Engine.Rows("SELECT PRIORITYNUM, FINGERNUM, TEMPLATETXT FROM BIOFINGERSCAN WHERE TIMEID_NO = @p0 ORDER BY PRIORITYNUM", id));
    }

    // ---- clock commands

    [Fact]
    public void CommCheckWritesEachClocksStatusForAllAGroupOrOneClock()
    {
        string[] clock = Clocks(5, "480@" + Ip480, "4500@" + Ip4500);
        File.WriteAllText(State(Ip4500, "punches.csv"), "2026-12-14T08:01:00,900001\n");
        Select();
        Click("refreshToolStripMenuItem_Click");
        Assert.Equal("S - ComCheck 2 Clocks", Status());
        Assert.Matches("^OK [0-9-]+ [0-9:]+ 0 punches\\|Not Collecting but has Uncollected Punches \\(00084000\\) Clock time is correct$",
            Engine.Rows("SELECT STATUS FROM CLOCKS ORDER BY DEVICENAME").Replace(";", "|"));

        File.WriteAllText(State(Ip4500, "punches.csv"), "");
        Select(0);
        Click("commCheckGroupToolStripMenuItem_Click");
        Assert.Equal("Not Collecting (00080000) Clock time is correct", Engine.Rows("SELECT STATUS FROM CLOCKS WHERE DEVICENAME = @p0", clock[1]));

        Select(0, 1);
        Click("commTestToolStripMenuItem1_Click");
        Assert.Contains("Not collecting", Listed());
        Assert.Contains("DeviceStatus", XmlShown());
        Assert.Equal("S - ComCheck 1 Clocks", Status());
    }

    [Fact]
    public void AClockThatDoesNotAnswerOrHasNoAddressIsReported()
    {
        // The 480 at the 4500's address, which does not answer UDP; a 4500 at an address nothing serves; one with no IP.
        string[] clock = Clocks(5, "480@" + Ip4500, "4500@127.0.0.79", "4500@");
        Engine.Scalar("UPDATE PDC_GLOB SET FVAL = '300' WHERE FNAM = 'UDPTimeout'");
        Select();
        Click("refreshToolStripMenuItem_Click");
        Engine.Scalar("UPDATE PDC_GLOB SET FVAL = '15000' WHERE FNAM = 'UDPTimeout'");

        Assert.Equal("Error UDP Listener TimeoutError UDP Listener Timeout", Engine.Rows("SELECT STATUS FROM CLOCKS WHERE DEVICENAME = @p0", clock[0]));
        // Mono words a refused connection "Error: ConnectFailure (Connection refused)", which the check does not
        // take for a communication failure: it reads the text as the clock's XML, reports the error for that clock and goes on.
        Assert.Contains("Result: ERROR Data at the root level is invalid. Line 1, position 1.", Listed());
        Assert.Equal("S - ComCheck 3 Clocks", Status());
        Select(0, 2);
        Click("toolStripMenuItem3_Click");
        Assert.Equal("Memory: Invalid URI: The hostname could not be parsed.", Text("textBoxResults"));
    }

    [Fact]
    public void InitializeSendsTheSequenceToAClockAllCheckedClocksOrJustTheUpdateSteps()
    {
        string[] clock = Clocks(5, "4500@" + Ip4500, "480@" + Ip480);
        string id = new Random().Next(100000, 999999).ToString();
        Steps(clock[0], "Bell=<set><Configuration><Bell id=\"" + id + "\"/></Configuration></set>", "Tone=<set><Configuration><Tone id=\"" + id + "\"/></Configuration></set>");
        Steps(clock[1], "///90#52#6#" + id + "#//", "///90#52#5#" + id + "#//");
        Engine.Scalar("UPDATE CLOCKS SET GLOBALMESSAGE1 = 'Hello', GLOBALMESSAGETIME1 = '5'");

        Select(0, 0);
        Click("fromDatabaseToolStripMenuItem_Click");
        Assert.Equal("Initialize complete. ", Listed().Last());
        Assert.Contains("<Bell id=\"" + id + "\" />", File.ReadAllText(State(Ip4500, "flash0/config/devCfg.xml")));
        Assert.Contains("<Record id=\"1\" text=\"Hello\" displayDuration=\"P5S\" />", File.ReadAllText(State(Ip4500, "flash0/db/totaldb.udb")));
        Assert.Equal("MON", Engine.Rows("SELECT RSLT FROM CLOCKS WHERE DEVICENAME = @p0", clock[0]));

        // Update sends only the steps marked for it; every checked clock is initialized from the root.
        File.WriteAllText(State(Ip4500, "flash0/config/devCfg.xml"), "<Configuration />");
        Click("updateToolStripMenuItem_Click");
        Assert.DoesNotContain("<Tone", File.ReadAllText(State(Ip4500, "flash0/config/devCfg.xml")));
        Select();
        Click("fromDatabaseToolStripMenuItem1_Click");
        Assert.Contains("<Tone id=\"" + id + "\" />", File.ReadAllText(State(Ip4500, "flash0/config/devCfg.xml")));
        Assert.Equal("90#52#6#" + id + "#\n90#52#5#" + id + "#\n152#276#Hello#\n90#52#6#5#\n", Commands(Ip480));
    }

    [Fact]
    public void InitializeFromFilesSendsAFoldersFiles()
    {
        string[] clock = Clocks(5, "4500@" + Ip4500, "480@" + Ip480);
        string id = new Random().Next(100000, 999999).ToString();
        string xml = Engine.Folder("init4500"), aft = Engine.Folder("init480");
        File.WriteAllText(Path.Combine(xml, "bell.xml"), "<set><Configuration><Bell id=\"" + id + "\"/></Configuration></set>");
        File.WriteAllText(Path.Combine(xml, "devCfg.xml"), "<set><Configuration><Bell id=\"0\"/></Configuration></set>");
        File.WriteAllText(Path.Combine(aft, "clock.aft"), "///90#52#6#" + id + "#//\n");
        Engine.Scalar("UPDATE CLOCKS SET FOLDER = CASE TYPE WHEN '4500' THEN @p0 ELSE @p1 END", xml, aft);

        Select(0, 0);
        Click("fromFolderToolStripMenuItem_Click");
        Assert.Contains("<Bell id=\"" + id + "\" />", File.ReadAllText(State(Ip4500, "flash0/config/devCfg.xml")));
        Assert.Contains("Ignoring Non-XML file devCfg.xml", Listed());
        Select();
        Click("fromFilesToolStripMenuItem_Click");
        Assert.Equal("90#52#6#" + id + "#\n", Commands(Ip480));
    }

    [Fact]
    public void SetTimeSetsOneClockOrAllUpToTheLicensedCount()
    {
        string[] clock = Clocks(5, "480@" + Ip480, "4500@" + Ip4500);
        foreach (string ip in new[] { Ip480, Ip4500 })
        {
            File.WriteAllText(State(ip, "flash0/config/devCfg.xml"), "<Configuration offset=\"-86400\" />");
        }
        Select(0, 1);
        Click("setDateTimeToolStripMenuItem_Click");
        Assert.InRange(double.Parse(System.Xml.Linq.XElement.Load(State(Ip4500, "flash0/config/devCfg.xml")).Attribute("offset").Value), -60, 60);

        Select();
        Click("setTimeOnAllActiveClocksToolStripMenuItem_Click");
        Assert.Equal("S - Clock Time Set 2 Clocks, 0 Errors", Status());
        Assert.InRange(double.Parse(System.Xml.Linq.XElement.Load(State(Ip480, "flash0/config/devCfg.xml")).Attribute("offset").Value), -60, 60);

        window.Call(f => { typeof(Form1).GetField("clockLicenses", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, 1); return 0; });
        Click("setTimeOnAllActiveClocksToolStripMenuItem_Click");
        Assert.Equal("ERROR Clock Time Set -> 2 Clocks - CLOCK LICENSE VIOLATION!", Status());
    }

    [Fact]
    public void ReportsListsAndRulesShowWhatTheClockHolds()
    {
        string[] clock = Clocks(5, "4500@" + Ip4500, "480@" + Ip480);
        File.WriteAllText(State(Ip4500, "flash0/db/totaldb.udb"), "<Database><HomeEmployee><Record id=\"7\" isManager=\"0\" /></HomeEmployee><Memory free=\"10\" /></Database>");
        File.WriteAllText(State(Ip4500, "flash0/config/devCfg.xml"), "<Configuration><Bio level=\"3\" /></Configuration>");
        Select(0, 0);
        Click("homeEmployeeToolStripMenuItem_Click");
        Assert.EndsWith("List\n    HomeEmployee\n     Record\n      7\n      0", XmlShown());
        Click("toolStripMenuItem3_Click");
        Assert.EndsWith("Report\n    Memory\n     10", XmlShown());
        Click("bioToolStripMenuItem_Click");
        Assert.EndsWith("Configuration\n    Bio\n     3", XmlShown());
        Assert.Equal("Bio", Status());

        // Transactions gathers the transaction lists' records into C:\obnolix\Transactions.xml (here, with Mono, in the
        // folder C: of the current folder).
        File.WriteAllText(State(Ip4500, "flash0/db/totaldb.udb"), "<Database><Transactions><Record trxId=\"1200\" name=\"In\" /><Record trxId=\"1300\" /></Transactions>"
            + "<Softkey><Record trxId=\"1001\" label=\"F1\" /></Softkey></Database>");
        Directory.CreateDirectory(Path.Combine("C:", "obnolix"));
        Click("transactionsToolStripMenuItem_Click");
        Assert.Equal("<set><List><Transactions><Record trxId=\"1200\" name=\"In\" /></Transactions><TransactionStepData></TransactionStepData><GroupStep></GroupStep><Softkey><Record trxId=\"1001\" label=\"F1\" /></Softkey></List></set>",
            System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(Path.Combine("C:", "obnolix", "Transactions.xml")), ">\\s+<", "><"));

        File.WriteAllText(State(Ip480, "punches.csv"), "2026-12-14T08:01:00,900001\n2026-12-14T08:02:00,900002\n");
        Select(0, 1);
        Click("punchReportToolStripMenuItem_Click");
        Assert.Equal("2 punches in the FIFO of " + clock[1], Listed().Last());
        Assert.Equal(2, File.ReadAllLines(State(Ip480, "punches.csv")).Length);
    }

    [Fact]
    public void CollectionIsStartedAndStoppedForAClockAGroupOrAllAndItsPunchesArrive()
    {
        _ = PunchReceiverTests.Listener.Value;
        string[] clock = Clocks(5, "4500@" + Ip4500, "480@" + Ip480);
        File.WriteAllText(State(Ip4500, "punches.csv"), "2026-12-14T08:01:00,900001\n");
        Select(0, 0);
        Click("startCollectionToolStripMenuItem_Click");
        Assert.Equal(clock[0] + ": Collecting but has Uncollected Punches (00084001)", Listed().Last());
        for (int i = 0; i < 40 && Engine.Rows("SELECT COUNT(*) FROM CLOCKPUNCH WHERE DEVICEID = @p0", clock[0]) != "1"; i++)
        {
            Thread.Sleep(250);
        }
        Assert.Equal("900001|2026-12-14T08:01:00", Engine.Rows("SELECT EMID, LOCL FROM CLOCKPUNCH WHERE DEVICEID = @p0", clock[0]));

        Select(0);
        Click("stopCollectionToolStripMenuItem1_Click");
        Assert.Equal("Not Collecting (00080000)", Engine.Rows("SELECT STATUS FROM CLOCKS WHERE DEVICENAME = @p0", clock[0]));
        Click("startCollectionToolStripMenuItem1_Click");
        Assert.Equal("Collecting (00080001)", Engine.Rows("SELECT STATUS FROM CLOCKS WHERE DEVICENAME = @p0", clock[0]));
        Select();
        Click("stopCollectionOnAllActiveClocksToolStripMenuItem_Click");
        Assert.Equal("Not Collecting (00080000)", Engine.Rows("SELECT STATUS FROM CLOCKS WHERE DEVICENAME = @p0", clock[0]));
        Assert.Contains("<Fifo><StopCollection dest=\"http://127.0.0.1:8888\" throttle=\"P0,3S\" sendInterval=\"P10,0S\" /></Fifo>", Commands(Ip4500));
    }

    [Fact]
    public void BiometricSyncIsStartedAndStopped()
    {
        string[] clock = Clocks(5, "4500@" + Ip4500, "480@" + Ip480);
        Select(0, 0);
        Click("biometricStartSynchToolStripMenuItem_Click");
        Click("stopBiometricSyncToolStripMenuItem_Click");
        Assert.Equal(new[] { "Start Biometric Sync: 00080000", "Stop Biometric Sync: 00080000" }, Listed());
        Assert.Contains("<Biometric><StopSynch dest=\"http://127.0.0.1:8888\" /></Biometric>", Commands(Ip4500));

        Select(0, 1);
        Click("biometricStartSynchToolStripMenuItem_Click");
        Assert.Equal(new[] { "This function not supported on 400 series clocks" }, window.Said);
    }

    [Fact]
    public void TheClockDatabaseAndDevCfgAreBackedUpAndRestoredOverFtp()
    {
        string[] clock = Clocks(5, "4500@" + Ip4500);
        string held = "<Database><HomeEmployee><Record id=\"" + clock[0] + "\" /></HomeEmployee></Database>";
        File.WriteAllText(State(Ip4500, "flash0/db/totaldb.udb"), held);
        File.WriteAllText(State(Ip4500, "flash0/config/devCfg.xml"), "<Configuration><Bell id=\"1\" /></Configuration>");
        Select(0, 0);
        Click("backupClockDBToolStripMenuItem_Click");
        Click("downloadDevCfgxmlToolStripMenuItem_Click");
        Assert.Equal(new[] { "Backing Up " + clock[0], "Successfully Downloaded file" }, Listed());
        File.WriteAllText(State(Ip4500, "flash0/db/totaldb.udb"), "<Database />");

        Click("restoreClockDBToolStripMenuItem_Click");
        Click("uploadDevCfgxmlToolStripMenuItem_Click");
        Assert.Equal(new[] { "Restoring devCfg.xml to " + clock[0], "Successfully Uploaded file" }, Listed());
        Assert.Equal(held, File.ReadAllText(State(Ip4500, "flash0/db/totaldb.udb")));
        Assert.Equal("<Configuration><Bell id=\"1\" /></Configuration>", File.ReadAllText(State(Ip4500, "flash0/config/devCfg.xml")));
    }

    [Fact]
    public void A480TakesARawCommandAndA4500ARebootAndShutdown()
    {
        string[] clock = Clocks(5, "480@" + Ip480, "4500@" + Ip4500);
        File.WriteAllText(State(Ip480, "punches.csv"), "2026-12-14T08:01:00,900001\n");
        Select(0, 0);
        SetText("textBoxCommandString", "85#");
        Click("buttonSendCommandString_Click");
        Assert.Matches("^OK [0-9-]+ [0-9:]+ 1 punches$", Text("textBoxResults"));

        Select(0, 1);
        Click("rebootToolStripMenuItem_Click");
        Click("shutdownUserInputToolStripMenuItem_Click");
        Assert.Contains("<Command><System><downloadComplete /></System></Command>\n<Command><System><shutdownUserInput /></System></Command>\n", Commands(Ip4500));
        Assert.Equal("Return message from clock", Status());
    }

    [Fact]
    public void ClockAndGroupMenuItemsSetFlagsArchivePunchesAndGroupSettings()
    {
        string[] clock = Clocks(5, "480@" + Ip480);
        Engine.Scalar("INSERT INTO CLOCKPUNCH (DEVICEID, EMID, LOCL, GWSTAT) VALUES (@p0, '900001', '2026-12-14T08:01:00', 'NEW')", clock[0]);
        Select(0, 0);
        Click("batchCollectToolStripMenuItem_Click");
        Click("resetToolStripMenuItem_Click");
        Click("syncPunchCollectorToolStripMenuItem_Click");
        Click("pingToolStripMenuItem_Click");
        Assert.Equal("BATCH|True", Engine.Rows("SELECT COLLECTTYPE, RECOLLECT FROM CLOCKS"));
        Assert.Equal("1", Engine.Rows("SELECT COUNT(*) FROM CLOCKPUNCH WHERE DEVICEID = @p0", "ARCHIVE-" + clock[0]));
        Assert.Equal("Ping " + Ip480 + " succeeded", Listed().Last());

        Select(0);
        SetText("toolStripClockGroupServerIP", "127.0.0.1");
        SetText("toolStripClockGroupServerPort", "8889");
        SetText("toolStripClockGroupEmailDist", "clocks@mail.example");
        Click("setCollectionIPAndPortToolStripMenuItem_Click");
        Click("setEmailDistributionToolStripMenuItem_Click");
        Assert.Equal("127.0.0.1|8889|clocks@mail.example", Engine.Rows("SELECT COLLECTIONIP, COLLECTIONPORT, EMAILERRORDISTLIST FROM CLOCK_GROUPINGS"));
    }

    [Fact]
    public void PunchCountsAndGraphsComeFromTheCollectedPunches()
    {
        string[] clock = Clocks(5, "480@" + Ip480);
        foreach (double hoursAgo in new[] { 0.5, 30, 1440 })
        {
            Engine.Scalar("INSERT INTO CLOCKPUNCH (DEVICEID, EMID, COLLECTDTM, GWSTAT) VALUES (@p0, '900001', @p1, 'NEW')", clock[0], DateTime.Now.AddHours(-hoursAgo));
        }
        Select();
        Click("showPunchCountsInLast24HoursToolStripMenuItem_Click");
        Assert.Equal(new[] { "Hour:1", "Day:1", "Week:2", "Month:2" }, window.Call(f => Get<TreeView>(f, "treeClocks").Nodes[0].Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
        Click("showPunchCountsInLast24HoursToolStripMenuItem_Click");

        Select(0, 0);
        Click("last30DaysToolStripMenuItem_Click");
        Assert.Equal(new[] { " 0 # 1", " 1 # 1", " 2  0" }, Listed().Skip(1).Take(3));
        Select(0);
        Click("allPunchesToolStripMenuItem_Click");
        Assert.Equal(new[] { "All punches per clock of G", clock[0] + "  3" }, Listed());
    }

    [Fact]
    public void TheGroupsCollectionServiceIsTestedWithPunchesItThenDeletes()
    {
        _ = PunchReceiverTests.Listener.Value;
        Clocks(5);
        Engine.Scalar("INSERT INTO CLOCKS (DEVICENAME, IP, TYPE, ENBL, DEVICEGROUP) VALUES ('X99999', '127.0.0.1', '4500', 1, 'H')");
        Select(0);
        Click("testCollectionServiceToolStripMenuItem_Click");

        Assert.Equal(new[] { "Delete 2000 newly created test punches for X99999 from punch table?" }, window.Said);
        Assert.Equal("Successfully Deleted 2000 Test Punches.", Listed().Last());
        Assert.Equal("0", Engine.Rows("SELECT COUNT(*) FROM CLOCKPUNCH WHERE DEVICEID = 'X99999'"));
    }

    [Fact]
    public void AWindowsClockTakesItsMenuItems()
    {
        string[] clock = Clocks(5, "MClock@" + Ip4500);
        Steps(clock[0], "Bell=<set><Configuration><Bell id=\"9\"/></Configuration></set>");
        File.WriteAllText(State(Ip4500, "flash0/config/devCfg.xml"), "<Configuration offset=\"-86400\" />");
        Select(0, 0);
        Click("toolStripMenuItem5_Click");
        Assert.Contains("DeviceStatus", XmlShown());
        Click("toolStripMenuItem6_Click");
        Click("toolStripMenuItem11_Click");
        Assert.Equal(new[] { "Processing Bell", "Initialize complete. " }, Listed());
        Click("stopClockAppToolStripMenuItem_Click");

        System.Xml.Linq.XElement cfg = System.Xml.Linq.XElement.Load(State(Ip4500, "flash0/config/devCfg.xml"));
        Assert.InRange(double.Parse(cfg.Attribute("offset").Value), -60, 60);
        Assert.Equal("9", cfg.Element("Bell").Attribute("id").Value);
        Assert.EndsWith("<Command><System><stopClockApp /></System></Command>\n", Commands(Ip4500));
    }

    [Fact]
    public void TheEmulatorPunchesAsTheClockThroughThePunchService()
    {
        _ = PunchReceiverTests.Listener.Value;
        string[] clock = Clocks(5, "4500@" + Ip4500);
        Select(0, 0);
        Click("emulatorToolStripMenuItem_Click");
        string[] log = window.Call(f =>
        {
            Form emulator = Application.OpenForms.OfType<_4500ClockEmulator>().Single();
            emulator.Controls["textBoxBadge"].Text = "900007";
            ((Button)emulator.Controls["buttonPunchIn"]).PerformClick();
            string[] lines = ((ListBox)emulator.Controls["listBoxLog"]).Items.Cast<string>().ToArray();
            emulator.Close();
            return lines;
        });
        Assert.Equal("900007|||||IN||", Engine.Rows("SELECT EMID, TOLA FROM CLOCKPUNCH WHERE DEVICEID = @p0", clock[0]));
        Assert.Contains("40000000", log.Last());
    }

    [Fact]
    public void TheClockComLogShowsTheLatestEntries()
    {
        string[] clock = Clocks(5, "480@" + Ip480);
        Select(0, 0);
        // The log's own connections, one at a time: each write gives its connection back.
        FieldInfo log = typeof(Form1).Assembly.GetType("TelsaTor.UtilClass").GetField("CString");
        string connection = (string)log.GetValue(null);
        log.SetValue(null, connection + ";Max Pool Size=1;Connect Timeout=1");
        string first;
        try
        {
            Click("commTestToolStripMenuItem1_Click");
            Click("button6_Click");
            first = window.Call(f =>
            {
                Form shown = Application.OpenForms.OfType<CLOCKCOMLOG>().Single();
                string message = Convert.ToString(((DataGridView)shown.Controls["dataGridViewLog"]).Rows[0].Cells["Message"].Value);
                shown.Close();
                return message;
            });
        }
        finally
        {
            log.SetValue(null, connection);
        }
        Assert.StartsWith("MON-Complete Clock ComCheck @ ", first);
    }
}
