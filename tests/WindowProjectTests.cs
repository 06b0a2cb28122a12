/*
 * Drives the Projects tab of Form1 by calling its private event handlers through the shared Window
 * helpers, then checks each step against the PROJ, DTFL, PRCS, CCSI, PEND and PSID rows and
 * against the tree view. InWindow builds the form, enters the Projects tab and creates the tree's
 * handle before it hands a Window wrapper to each test's steps. The wrapper holds the answer given
 * to every message box and the list of their texts. Tree nodes are found by tags made of a
 * three-letter prefix such as DFL, GWF or PRC followed by a database id, which Id strips off
 * again. The steps of a test share one window, so each step relies on the tree and selection that
 * the earlier steps left.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TelsaTor;
using Xunit;

// The Projects tab of TelsaTor's window: projects, interfaces and processes made, changed and deleted through the
// handlers the tab's controls are wired to, with the window built behind its licence check as tests/WindowTests.cs
// builds it. Message boxes and file dialogs are answered from a timer on the window's thread, as a user would.
[Collection("Engine")]
public class WindowProjectTests
{
    [Fact]
    public void ProjectsAndInterfacesAreAddedRenamedMovedAndDeletedInTheTree()
    {
        InWindow(w =>
        {
            string project = w.NewProject();
            // A new project starts with one interface named "New Interface". As the expectations
            // read, Engine.Rows joins a row's columns with "|" and separate rows with ";".
            Assert.Equal("New Project|New Interface", Engine.Rows("SELECT PNAM, DNAM FROM PROJ JOIN DTFL ON DTFL.PRID = PROJ.ID WHERE PROJ.ID = @p0", project));
            w.Tree.SelectedNode = w.Tree.Nodes[0];
            // The project context item, clicked with the project node selected, adds a second
            // interface. The project then has two child nodes, taken below as first and second.
            w.Click("contextMenuStripPROJ_Click");
            TreeNode first = w.Tree.Nodes[0].Nodes[0], second = w.Tree.Nodes[0].Nodes[1];
            string firstId = Id(first), secondId = Id(second);

            // Answer is still Yes, so the project rename and the second interface's rename both go
            // through.
            w.Call("treeView1_AfterLabelEdit", w.Tree, new NodeLabelEditEventArgs(w.Tree.Nodes[0], "Payroll"));
            w.Call("treeView1_AfterLabelEdit", w.Tree, new NodeLabelEditEventArgs(second, "Punches"));
            w.Answer = DialogResult.No;
            // With the answer switched to No, the first interface keeps its name, as the DTFL
            // check below shows.
            w.Call("treeView1_AfterLabelEdit", w.Tree, new NodeLabelEditEventArgs(first, "Kept"));
            // The first interface's second child cannot be renamed: the handler shows a refusal
            // and sets CancelEdit instead of asking.
            var gateway = new NodeLabelEditEventArgs(first.Nodes[1], "Renamed gateway");
            w.Call("treeView1_AfterLabelEdit", w.Tree, gateway);
            // Three rename questions are asked, two answered Yes and one No, and then comes the
            // refusal, which is the only message that is not a question.
            Assert.Equal(new[] { "Do you want to rename this Project?", "Do you want to rename this Interface?", "Do you want to rename this Interface?", "Rename not allowed for this item" }, w.Messages);
            Assert.True(gateway.CancelEdit);
            // The project list shows each entry as "name: id", the same form that Pick relies on.
            Assert.Contains("Payroll: " + project, w.Get<ListBox>("listboxProjects").Items.Cast<string>());
            Assert.Equal("New Interface;Punches", Engine.Rows("SELECT DNAM FROM DTFL WHERE PRID = @p0 ORDER BY ID", project));

            w.Pick(project);
            w.Tree.SelectedNode = w.Node("DFL" + firstId);
            // Moving the first interface down leaves the second at SEQ 1 and the first at SEQ 2.
            w.Click("moveDownToolStripMenuItem2_Click");
            Assert.Equal(secondId + "|1;" + firstId + "|2", Engine.Rows("SELECT ID, SEQ FROM DTFL WHERE PRID = @p0 ORDER BY SEQ", project));

            w.Tree.SelectedNode = w.Node("GWF" + secondId);
            // A trigger is added on the second interface's gateway, so deleting that interface
            // must also remove a process row.
            w.Click("triggerToolStripMenuItem_Click");
            w.Answer = DialogResult.Yes;
            // Dropping the interface node on the delete label with Move deletes it, because the
            // confirmation is answered Yes.
            w.Call("labelDragDelete_DragDrop", null, Drag(w.Node("DFL" + secondId), 0, 0, DragDropEffects.Move));
            Assert.Equal(firstId, Engine.Rows("SELECT ID FROM DTFL WHERE PRID = @p0", project));
            // No PRCS row keeps the deleted interface's id as its GWID, so its trigger went with
            // it.
            Assert.Equal("0", Engine.Rows("SELECT COUNT(*) FROM PRCS WHERE GWID = @p0", secondId));
            // The tree is left with only the first interface under the project.
            Assert.Equal(new[] { "DFL" + firstId }, w.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Tag));
        });
    }

    [Fact]
    public void AnExportedInterfaceImportsAsACopyAndAFileThatIsNoInterfaceIsRefused()
    {
        InWindow(w =>
        {
            w.NewProject();
            // Tag of the first interface's gateway node, kept as a string because the node is
            // looked up again after each change.
            string gateway = "GWF" + Id(w.Tree.Nodes[0].Nodes[0]);
            w.Tree.SelectedNode = w.Node(gateway);
            w.Click("triggerToolStripMenuItem_Click");
            // The trigger added above is the gateway's first child. A VB.NET script added with it
            // selected becomes that trigger's child process.
            w.Tree.SelectedNode = w.Node(gateway).Nodes[0];
            w.Click("vBNETToolStripMenuItem_Click");
            // Script text of the process whose parent (PCID) is the trigger, kept so it can be
            // compared with the imported copy.
            string script = Engine.Rows("SELECT SCPT FROM CCSI WHERE ID = (SELECT SCID FROM PRCS WHERE PCID = @p0)", Id(w.Node(gateway).Nodes[0]));

            // Answerer types this one path into both the save and the open dialog, so the import
            // reads back the file the export just wrote.
            w.FileName = Path.Combine(Engine.Folder("export"), "interface.xml");
            w.Tree.SelectedNode = w.Tree.Nodes[0].Nodes[0];
            w.Click("exportInterfaceToolStripMenuItem_Click");
            Assert.Equal("Exported Interface Successfully", w.Status);
            w.Tree.SelectedNode = w.Tree.Nodes[0];
            w.Click("importInterfaceToolStripMenuItem_Click");
            Assert.Equal("Imported Interface Successfully", w.Status);

            // The import appends the copy as the project's second interface under the original's
            // name.
            TreeNode copy = w.Tree.Nodes[0].Nodes[1];
            Assert.Equal("New Interface", copy.Text);
            // The copy's second child holds exactly one process, the copied trigger. Its text is
            // trimmed before the comparison.
            TreeNode trigger = copy.Nodes[1].Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Trigger: New Process Trigger", trigger.Text.Trim());
            // The process under the copied trigger has type 2, is enabled, and has the same script
            // text as the original, so the child and its script came across with the interface.
            Assert.Equal("2|T|" + script, Engine.Rows("SELECT PTYP, ENBL, SCPT FROM PRCS JOIN CCSI ON CCSI.ID = PRCS.SCID WHERE PCID = @p0", Id(trigger)));

            // A file with a DTFL root whose only content is an empty GATEWAY element is refused:
            // the status turns red and no third interface is added.
            File.WriteAllText(w.FileName, "<DTFL><GATEWAY /></DTFL>");
            w.Click("importInterfaceToolStripMenuItem_Click");
            Assert.Equal(System.Drawing.Color.Red, w.Get<ToolStripStatusLabel>("toolStripStatusLabel1").ForeColor);
            Assert.Equal(2, w.Tree.Nodes[0].Nodes.Count);
        });
    }

    [Fact]
    public void TheAddProcessMenuAddsEachOfItsProcessTypes()
    {
        // The menu's items in order and the process type each adds; the Error Handler goes on the process before it.
        string[] items = { "scriptToolStripMenuItem:2", "vbScriptToolStripMenuItem:2", "vBNETToolStripMenuItem:2", "cToolStripMenuItem:2",
            "mapToolStripMenuItem:1", "triggerToolStripMenuItem:5", "errorHandlerToolStripMenuItem:15", "pPModuleToolStripMenuItem:8",
            "pMModuleToolStripMenuItem:7", "cATSInsertBAPIToolStripMenuItem:9", "iDOCUploadToolStripMenuItem:16",
            "updateEnabledClocksToolStripMenuItem:17", "initializeAllClocksToolStripMenuItem:10", "clockCollectionToolStripMenuItem:11",
            "clockComCheckToolStripMenuItem:12", "globalClockTimeSetToolStripMenuItem:22", "clockSimulatorSendPunchesToolStripMenuItem:13",
            "acuityPunchAPIToolStripMenuItem:18", "kronosWorkForceReadyPunchAPIToolStripMenuItem:20",
            "kronosWorkForceReadyEmployeeAPIToolStripMenuItem:21", "iNFOREmployeeAPIToolStripMenuItem:31",
            "iNFORPunchInsertToolStripMenuItem:30", "peopleSoftPunchAPIToolStripMenuItem:32", "timeSheetProcessorToolStripMenuItem:25" };
        InWindow(w =>
        {
            w.NewProject();
            string gateway = Id(w.Tree.Nodes[0].Nodes[0]);
            foreach (string item in items)
            {
                // Every item is clicked with the gateway selected, except the Error Handler. It is
                // clicked with the gateway's last node selected, which is the trigger added just
                // before it.
                w.Tree.SelectedNode = item.StartsWith("errorHandler") ? w.Node("GWF" + gateway).LastNode : w.Node("GWF" + gateway);
                w.Click(item.Split(':')[0] + "_Click");
            }
            // The PRCS rows, read in id order, carry the process types in menu order, one row per
            // item.
            Assert.Equal(string.Join(";", items.Select(i => i.Split(':')[1])), Engine.Rows("SELECT PTYP FROM PRCS WHERE GWID = @p0 ORDER BY ID", gateway));
            // Only four of the new processes join to a CCSI script row, with languages 1, 1, 4 and
            // 5 in process order.
            Assert.Equal("1;1;4;5", Engine.Rows("SELECT LANG FROM CCSI JOIN PRCS ON PRCS.SCID = CCSI.ID WHERE GWID = @p0 ORDER BY PRCS.ID", gateway));
            TreeNode[] shown = w.Node("GWF" + gateway).Nodes.Cast<TreeNode>().ToArray();
            // The gateway shows one node fewer than there are items, because the error handler
            // sits under the trigger. The trigger is the sixth item, so it is shown[5].
            Assert.Equal(items.Length - 1, shown.Length);
            Assert.Equal("Process Error Handler: Error Handler", shown[5].Nodes.Cast<TreeNode>().Single().Text);
            // The IDOC upload also shows a node with its placeholder text, two levels below the
            // interface's third child.
            Assert.Equal("SAP IDOC Upload: Add Message Type Here", w.Tree.Nodes[0].Nodes[0].Nodes[2].LastNode.FirstNode.Text);
            // Each opens in the process strip when picked (a CATS insert is opened as a map and needs one: left out).
            var strip = w.Get<ToolStrip>("toolStripProcess");
            foreach (TreeNode process in shown.Where(n => !n.Text.StartsWith("CATS")))
            {
                w.Tree.SelectedNode = process;
                // Picking a process puts its id in the process strip. This happens through the
                // selection event, which needs the tree's handle that InWindow creates.
                Assert.Equal(Id(process), strip.Items["toolStripProcessID"].Text);
            }
            // A module process renamed keeps its name without the tree's label.
            TreeNode check = shown.Single(n => n.Text.StartsWith("Clock Com Check Module: "));
            // The label keeps the "Clock Com Check Module: " prefix, but only the part after it is
            // stored, so "...: Nightly" is stored as "Nightly".
            w.Call("treeView1_AfterLabelEdit", w.Tree, new NodeLabelEditEventArgs(check, "Clock Com Check Module: Nightly"));
            Assert.Equal("Nightly", Engine.Rows("SELECT DSCR FROM PRCS WHERE ID = @p0", Id(check)));
            // Added on a node that takes no process, it is refused and nothing is stored.
            string orphans = Engine.Rows("SELECT COUNT(*) FROM PRCS WHERE GWID = 0");
            // The interface node itself takes no process.
            w.Tree.SelectedNode = w.Tree.Nodes[0].Nodes[0];
            w.Click("pMModuleToolStripMenuItem_Click");
            Assert.Equal("Can't add a script to this node", w.Messages.Last());
            Assert.Equal(orphans, Engine.Rows("SELECT COUNT(*) FROM PRCS WHERE GWID = 0"));
        });
    }

    [Fact]
    public void AProcessIsEditedSwitchedOffMovedAndDeletedInTheTree()
    {
        InWindow(w =>
        {
            w.NewProject();
            string gateway = "GWF" + Id(w.Tree.Nodes[0].Nodes[0]);
            // Two triggers and then a VBScript are added on the gateway, which gives ids[0],
            // ids[1] and ids[2] in tree order.
            foreach (string item in new[] { "triggerToolStripMenuItem_Click", "triggerToolStripMenuItem_Click", "vbScriptToolStripMenuItem_Click" })
            {
                w.Tree.SelectedNode = w.Node(gateway);
                w.Click(item);
            }
            string[] ids = w.Node(gateway).Nodes.Cast<TreeNode>().Select(Id).ToArray();
            var strip = w.Get<ToolStrip>("toolStripProcess");
            w.Tree.SelectedNode = w.Node("PRC" + ids[0]);
            // A new trigger starts out Enabled.
            Assert.Equal(ids[0] + "|Enabled", strip.Items["toolStripProcessID"].Text + "|" + strip.Items["toolStripProcessToggleButton"].Text);
            // With the answer Yes, the toggle disables the process, the result becomes "E", and
            // the rename stores only "Start", giving the row Start|F|E.
            w.Call("toolStripProcess_ItemClicked", strip, new ToolStripItemClickedEventArgs(strip.Items["toolStripProcessToggleButton"]));
            strip.Items["toolStripTextBoxProcessRSLT"].Text = "E";
            w.Call("toolStripTextBoxProcessRSLT_TextChanged", strip.Items["toolStripTextBoxProcessRSLT"], EventArgs.Empty);
            w.Call("treeView1_AfterLabelEdit", w.Tree, new NodeLabelEditEventArgs(w.Node("PRC" + ids[0]), "Trigger: Start"));
            Assert.Equal("Start|F|E", Engine.Rows("SELECT DSCR, ENBL, RSLT FROM PRCS WHERE ID = @p0", ids[0]));
            Assert.Equal("Disabled", strip.Items["toolStripProcessToggleButton"].Text);

            // A Copy drop is refused with "copy not allowed". The Move drop then makes ids[1] a
            // child of ids[0], in PCID and in the tree.
            w.DropOn("PRC" + ids[1], "PRC" + ids[0], DragDropEffects.Copy);
            w.DropOn("PRC" + ids[1], "PRC" + ids[0], DragDropEffects.Move);
            Assert.Equal(ids[0], Engine.Rows("SELECT PCID FROM PRCS WHERE ID = @p0", ids[1]));
            Assert.Equal("PRC" + ids[1], w.Node("PRC" + ids[0]).FirstNode.Tag);
            // Dropping it back on the gateway resets its PCID to 0 and sets its GWID to the
            // gateway's id.
            w.DropOn("PRC" + ids[1], gateway, DragDropEffects.Move);
            Assert.Equal("0|" + gateway.Substring(3), Engine.Rows("SELECT PCID, GWID FROM PRCS WHERE ID = @p0", ids[1]));

            // With the answer No, both delete paths ask and then stop. The dragged node stays in
            // the tree with a white background.
            w.Answer = DialogResult.No;
            w.Tree.SelectedNode = w.Node("PRC" + ids[2]);
            w.Click("toolStripMenuItemDeleteProcess_Click");
            w.Call("labelDragDelete_DragDrop", null, Drag(w.Node("PRC" + ids[1]), 0, 0, DragDropEffects.Move));
            Assert.Equal(System.Drawing.Color.White, w.Node("PRC" + ids[1]).BackColor);
            // With the answer Yes, the menu deletes ids[2] and the drop deletes ids[1], which
            // leaves only ids[0] on the gateway.
            w.Answer = DialogResult.Yes;
            w.Tree.SelectedNode = w.Node("PRC" + ids[2]);
            w.Click("toolStripMenuItemDeleteProcess_Click");
            w.Call("labelDragDelete_DragDrop", null, Drag(w.Node("PRC" + ids[1]), 0, 0, DragDropEffects.Move));
            Assert.Equal(ids[0], Engine.Rows("SELECT ID FROM PRCS WHERE GWID = @p0", gateway.Substring(3)));
            Assert.Equal(new[] { "PRC" + ids[0] }, w.Node(gateway).Nodes.Cast<TreeNode>().Select(n => n.Tag));
            // Each delete asks twice: first "Do you want", then "Are you sure". Messages are
            // compared only up to their first "?".
            Assert.Equal(new[] { "Are you sure you want to disable this process", "Do you want to change the RESULT value", "Do you want to rename this Process",
                "copy not allowed", "Do you want to delete this Process", "Are you sure you want to delete this process", "Do you want to delete this Process",
                "Are you sure you want to delete this process" }, w.Messages.Select(m => m.Split('?')[0]));
        });
    }

    [Fact]
    public void RunNowIsRunByTheControllerAndLatestResultsListsTheRun()
    {
        InWindow(w =>
        {
            w.NewProject();
            // The interface's second child is where processes go, so the trigger is added there
            // and then selected.
            w.Tree.SelectedNode = w.Tree.Nodes[0].Nodes[0].Nodes[1];
            w.Click("triggerToolStripMenuItem_Click");
            w.Tree.SelectedNode = w.Tree.Nodes[0].Nodes[0].Nodes[1].FirstNode;
            string prid = Id(w.Tree.SelectedNode);
            // Run Now queues a PEND row for the process, with THRD 0, RUNG 0 and TYPE equal to the
            // value the controller's Program reads for Engine and ControllerKey. The timer strip
            // then counts one pending record.
            w.Click("runNowToolStripMenuItem_Click");
            Assert.Equal(prid + "|New Process Trigger|0|" + GatewayController1.Program.ReadValueFromSubKey("Engine", "ControllerKey") + "|0",
                Engine.Rows("SELECT PRID, DSCR, THRD, TYPE, RUNG FROM PEND WHERE PRID = @p0", prid));
            Assert.Equal("1", w.Get<ToolStrip>("toolStripTimer").Items["toolStripLabelRecordsInPend"].Text);

            // The controller, as the README starts it: GatewayController1.exe with no argument works its queue.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GatewayController1.exe");
            // The path is quoted so the argument survives spaces in it, and the working directory
            // is set to the program's folder.
            var start = new System.Diagnostics.ProcessStartInfo("mono", "\"" + exe + "\"") { WorkingDirectory = Path.GetDirectoryName(exe), UseShellExecute = false };
            using (var controller = System.Diagnostics.Process.Start(start))
            {
                // Polls up to 120 times, 500 ms apart (about a minute), until the PEND row is
                // gone. The controller is then killed whether or not the row went.
                for (int i = 0; i < 120 && Engine.Rows("SELECT ID FROM PEND WHERE PRID = @p0", prid) != ""; i++)
                {
                    Thread.Sleep(500);
                }
                controller.Kill();
            }
            string run = Engine.Rows("SELECT ID, RSLT FROM PSID WHERE PRID = @p0", prid);
            // The run leaves one PSID row, whose result names the trigger with an "S - " prefix.
            Assert.Matches("^[0-9]+\\|S - Trigger New Process Trigger$", run);

            w.Click("latestResultsToolStripMenuItem_Click");
            // The newest open PRIDLog is the one just opened. The using block disposes it once it
            // has been checked.
            using (PRIDLog log = Application.OpenForms.OfType<PRIDLog>().Last())
            {
                Assert.Equal("Process Results for New Process Trigger PRID:" + prid, log.Text);
                DataGridViewRow row = ((DataGridView)log.Controls[0]).Rows.Cast<DataGridViewRow>().Single();
                // The log's only grid row shows the same id in its first cell and the same result
                // in its third cell as the PSID row.
                Assert.Equal(run, row.Cells[0].Value + "|" + row.Cells[2].Value);
            }
        });
    }

    static string Id(TreeNode node)
    {
        // Tags are a three-letter prefix followed by an id, so "PRC42" gives "42".
        return node.Tag.ToString().Substring(3);
    }

    // The drag data of a tree node dropped at a screen point.
    static DragEventArgs Drag(TreeNode node, int x, int y, DragDropEffects effect)
    {
        // The node itself is the drag data. The key state is 0, and the given effect is both the
        // allowed and the current effect.
        return new DragEventArgs(new DataObject(node), 0, x, y, effect, effect);
    }

    /// <summary>
    /// State shared between a test's steps and the callbacks that answer its dialogs on the
    /// window's thread.
    /// </summary>
    class Window
    {
        public Form1 Form;
        public List<string> Messages = new List<string>();
        /// <summary>
        /// Read each time a message box opens, so setting it between steps changes how the boxes
        /// after that point are answered.
        /// </summary>
        public DialogResult Answer = DialogResult.Yes;
        /// <summary>
        /// Path that Answerer types into the file dialogs.
        /// </summary>
        public string FileName;

        public T Get<T>(string name)
        {
            // global:: is needed because this nested class is also named Window and would
            // otherwise hide the shared helper class.
            return global::Window.Get<T>(Form, name);
        }

        public object Call(string name, params object[] args)
        {
            return global::Window.Call(Form, name, args);
        }

        public void Click(string handler)
        {
            // Handlers take a sender and EventArgs, so a click passes no sender and empty
            // arguments.
            Call(handler, null, EventArgs.Empty);
        }

        // "+" on the Projects tab, then the new project picked from the list; returns its id.
        public string NewProject()
        {
            Click("button13_Click_1");
            // The highest PROJ id is taken to be the project the "+" button just made.
            string id = Engine.Rows("SELECT MAX(ID) FROM PROJ");
            Pick(id);
            return id;
        }

        public void Pick(string project)
        {
            var list = Get<ListBox>("listboxProjects");
            // Single throws if no list entry, or more than one, ends with ": id".
            list.SelectedItem = list.Items.Cast<string>().Single(i => i.EndsWith(": " + project));
        }

        // A tree node dragged onto another and dropped there.
        public void DropOn(string dragged, string target, DragDropEffects effect)
        {
            // A point 2 pixels inside the target's bounds, turned into screen coordinates because
            // DragEventArgs carries screen coordinates.
            System.Drawing.Rectangle at = Node(target).Bounds;
            System.Drawing.Point point = Tree.PointToScreen(new System.Drawing.Point(at.X + 2, at.Y + 2));
            Call("treeView1_DragDrop", Tree, Drag(Node(dragged), point.X, point.Y, effect));
        }

        public TreeView Tree
        {
            get { return Get<TreeView>("treeView1"); }
        }

        public string Status
        {
            get { return Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text; }
        }

        public TreeNode Node(string tag)
        {
            // First throws when no node has the tag. Convert.ToString turns a null tag into an
            // empty string, so such a node never matches.
            return All(Tree.Nodes).First(n => Convert.ToString(n.Tag) == tag);
        }

        static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            // Lists each node before its children, recursively, so Node finds the first match in
            // depth-first order.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        // Fills the file dialog open on the window's thread with FileName and confirms it.
        public void Answerer(Form open)
        {
            // Both dialogs are checked. The one whose private form field is the form being opened
            // is the dialog now shown.
            foreach (string name in new[] { "openFileDialog1", "saveFileDialog1" })
            {
                var dialog = Get<FileDialog>(name);
                if (typeof(FileDialog).GetField("form", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog) == open)
                {
                    // Into FileName's folder first: Mono's dialog opens in the last folder any program's dialog was left in
                    // (~/.mono/mwf_config), which may be gone.
                    object view = typeof(FileDialog).GetField("mwfFileView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string), typeof(string) })
                        .Invoke(view, new object[] { null, Path.GetDirectoryName(FileName), null });
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = FileName;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                }
            }
        }
    }

    // Form1 built on an STA thread as Program.Main builds it, connected to the test database as the Connection menu
    // connects it (tests/Window.cs), on its Projects tab; message boxes are answered w.Answer and noted in w.Messages.
    static void InWindow(Action<Window> steps)
    {
        var w = new Window();
        global::Window.OnWindow(form =>
        {
            w.Form = form;
            // The tab's Enter handler is called directly because no user enters the tab.
            w.Call("Projects_Enter", null, EventArgs.Empty);
            // The tree on screen: a tree view raises its selection events once it has its window.
            w.Tree.Handle.ToString();
            steps(w);
        }, w.Answerer, text =>
        {
            // Every message box text is recorded and answered with the current Answer.
            w.Messages.Add(text);
            return w.Answer;
        });
    }
}
