using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelsaTor;
using Xunit;
using static Window;

// The Projects tab's components, structures, maps, scripts and error handlers, built through the handlers the window's
// controls are wired to (Form1 on an STA thread, behind its licence check), and the processes so built run by the
// engine as its users start it.
[Collection("Engine")]
public class WindowComponentTests
{
    // The window connected with the engine's log folder as its server's folder (tests/Window.cs).
    private static List<string> OnWindow(Action<Form1> body, Action<Form> dialog = null, Func<string, DialogResult> answer = null)
    {
        return Window.OnWindow(body, dialog, answer, GatewayController1.Program.ReadValueFromSubKey("Engine", "LogFilePath"));
    }

    private static string Text(Form1 form, string item)
    {
        return Get<ToolStripItem>(form, item).Text;
    }

    private static void Set(Form1 form, params string[] itemValue)
    {
        for (int i = 0; i < itemValue.Length; i += 2)
        {
            Get<ToolStripItem>(form, itemValue[i]).Text = itemValue[i + 1];
        }
    }

    // A click on a tool strip button: the strip's ItemClicked handler with that item.
    private static void Click(Form1 form, string handler, string item)
    {
        Call(form, handler, null, new ToolStripItemClickedEventArgs(Get<ToolStripItem>(form, item)));
    }

    private static void Menu(Form1 form, string handler)
    {
        Call(form, handler, null, EventArgs.Empty);
    }

    private static string Status(Form1 form)
    {
        return Text(form, "toolStripStatusLabel1");
    }

    private static TreeView Tree(Form1 form, string name = "treeView1")
    {
        return Get<TreeView>(form, name);
    }

    private static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
    {
        foreach (TreeNode node in nodes)
        {
            yield return node;
            foreach (TreeNode child in All(node.Nodes))
            {
                yield return child;
            }
        }
    }

    private static TreeNode Node(TreeView tree, string text)
    {
        return All(tree.Nodes).First(n => n.Text.Replace(" *** KEY FIELD ***", "") == text);
    }

    // A click on a node of the Projects tree (the handler its AfterSelect is wired to).
    private static void Select(Form1 form, string tag)
    {
        TreeNode node = All(Tree(form).Nodes).First(n => n.Tag.ToString() == tag);
        Tree(form).SelectedNode = node;
        Call(form, "treeView1_AfterSelect", Tree(form), new TreeViewEventArgs(node));
    }

    // A menu item of the node's context menu; returns the tag of the node it added with that prefix.
    private static string Add(Form1 form, string on, string handler, string prefix)
    {
        var before = All(Tree(form).Nodes).Select(n => n.Tag.ToString()).ToList();
        Tree(form).SelectedNode = All(Tree(form).Nodes).First(n => n.Tag.ToString() == on);
        Menu(form, handler);
        return All(Tree(form).Nodes).Select(n => n.Tag.ToString()).Single(t => t.StartsWith(prefix) && !before.Contains(t));
    }

    private static MouseEventArgs At(TreeNode node, MouseButtons button)
    {
        node.EnsureVisible();
        return new MouseEventArgs(button, 1, node.Bounds.X + 5, node.Bounds.Y + 5, 0);
    }

    // "+" on the Projects tab, then the new project picked from the list; returns its first interface's id.
    private static string NewInterface(Form1 form)
    {
        Menu(form, "button13_Click_1");
        var projects = Get<ListBox>(form, "listboxProjects");
        projects.SelectedItem = projects.Items.Cast<object>().OrderBy(p => int.Parse(p.ToString().Split(':')[1])).Last();
        return All(Tree(form).Nodes).First(n => n.Tag.ToString().StartsWith("IBF")).Tag.ToString().Substring(3);
    }

    // Database Table under Inbound or Outbound, its fields read from its query (Enter), key fields marked, saved.
    private static string DbComponent(Form1 form, string folder, string query, params string[] keys)
    {
        string io = folder.StartsWith("IBF") ? "in" : "out";
        string node = Add(form, folder, "toolStripMenuItemCPNT_DB_Click", io == "in" ? "IBL" : "OBL");
        Select(form, node);
        Set(form, "toolStripCPNT" + io + "DBcnam", "Employees " + io, "toolStripCPNT" + io + "DBcloc", "[gateway CS]", "toolStripCPNT" + io + "DBdscr", query);
        if (io == "in")
        {
            Set(form, "toolStripCPNTinDBfext", "PSID");
        }
        Call(form, "toolStripCPNT" + io + "DBdscr_KeyPress", null, new KeyPressEventArgs((char)13));
        foreach (string key in keys)
        {
            Tree(form, "treeViewOB").SelectedNode = Node(Tree(form, "treeViewOB"), key);
            Menu(form, "yesToolStripMenuItem_Click");
        }
        Click(form, "toolStripCPNT" + io + "DB_ItemClicked", "toolStripCPNT" + io + "DBsave");
        return node.Substring(3);
    }

    // The record of a file structure (the tree's second node) renamed and its fields added with Add Node and named as
    // the tree's label edit names them; "NAME:3" gets the length 3 in the node menu's length box.
    private static void FileStructure(Form1 form, TreeView tree, string addNode, string record, params string[] fields)
    {
        TreeNode segment = tree.Nodes[0].Nodes[0];
        segment.Text = record;
        foreach (string field in fields)
        {
            tree.SelectedNode = segment;
            Menu(form, addNode);
            TreeNode added = segment.LastNode;
            added.Text = field.Split(':')[0];
            if (field.Contains(":"))
            {
                tree.SelectedNode = added;
                Set(form, "toolStripTextBoxFieldLength", field.Split(':')[1]);
            }
        }
    }

    // File > Local Path under Inbound, edited on the inbound file strip and saved.
    private static string FileComponent(Form1 form, string ibf, string type, string folder, string mask, string archive, params string[] fields)
    {
        string id = Add(form, ibf, "toLocalPathToolStripMenuItem_Click", "IBL").Substring(3);
        Select(form, "IBT" + id);
        Set(form, "toolStripCPNTinFILEcnam", "Employee file", "toolStripCPNTinFILEctyp", type, "toolStripCPNTinFILEcloc", folder, "toolStripCPNTinFILEfext", mask, "toolStripCPNTinFILEfonl", archive);
        FileStructure(form, Tree(form, "treeViewIB"), "toolStripMenuItem7_Click", "EMP", fields);
        Menu(form, "toolStripCPNTinFILEsave_Click");
        return id;
    }

    // Add Process > Map under the node, its connection points picked and saved (the trees then show their structures).
    private static string NewMap(Form1 form, string under, string ibid, string obid)
    {
        string map = Add(form, under, "mapToolStripMenuItem_Click", "PRC");
        Select(form, map);
        foreach (string combo in new[] { "toolStripTRNS_CNIN", "toolStripTRNS_CNOT" })
        {
            var box = Get<ToolStripComboBox>(form, combo);
            box.SelectedItem = box.Items.Cast<object>().First(i => i.ToString().StartsWith((combo.EndsWith("IN") ? ibid : obid) + " |"));
        }
        Click(form, "toolStripMap_ItemClicked", "ToolStripButtonMAPSave");
        return map;
    }

    // An inbound field dragged onto an outbound one, shown (the handler the outbound tree's DragDrop is wired to).
    private static void Drag(Form1 form, string from, string to)
    {
        TreeView ob = Tree(form, "treeViewOB");
        TreeNode target = Node(ob, to);
        target.EnsureVisible();
        Point screen = ob.PointToScreen(new Point(target.Bounds.X + 5, target.Bounds.Y + 5));
        var data = new DataObject(Node(Tree(form, "treeViewIB"), from).Clone());
        Call(form, "treeViewOB_DragDrop", ob, new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Link, DragDropEffects.Link));
    }

    // Inbound fields dragged onto outbound ones ("FROM>TO") and defaults saved on outbound fields (">TO=value"), then
    // Save on the map's strip.
    private static void MapFields(Form1 form, params string[] maps)
    {
        foreach (string map in maps)
        {
            string[] fromTo = map.Split('>');
            if (fromTo[0] != "")
            {
                Drag(form, fromTo[0], fromTo[1]);
                continue;
            }
            RightClick(form, fromTo[1].Split('=')[0]);
            Set(form, "toolStripTextBoxDefault", fromTo[1].Split('=')[1]);
            Menu(form, "toolStripMenuItemSaveDefault_Click");
        }
        Click(form, "toolStripMap_ItemClicked", "ToolStripButtonMAPSave");
    }

    // A right click on an outbound field (its menu acts on it).
    private static void RightClick(Form1 form, string field)
    {
        Call(form, "treeViewOB_MouseUp", Tree(form, "treeViewOB"), At(Node(Tree(form, "treeViewOB"), field), MouseButtons.Right));
    }

    private static void SaveScript(Form1 form, string text)
    {
        Get<Control>(form, "scintilla1").Text += text;
        Click(form, "toolStripScript_ItemClicked", "saveToolStripButton");
    }

    // The process strip's Enabled/Disabled button of the process.
    private static void Enable(Form1 form, string prc)
    {
        Select(form, prc);
        Click(form, "toolStripProcess_ItemClicked", "toolStripProcessToggleButton");
    }

    private static int Id(string tag)
    {
        return int.Parse(tag.Substring(3));
    }

    // mono GatewayController1.exe <id> in its own folder, as the README starts it; returns what it prints.
    private static string RunProgram(string prc)
    {
        string dir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../GatewayController1/bin/Debug/net48"));
        var start = new ProcessStartInfo("mono", "GatewayController1.exe " + Id(prc)) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
        using (Process program = Process.Start(start))
        {
            string printed = program.StandardOutput.ReadToEnd();
            Assert.True(program.WaitForExit(120000));
            return printed.Trim();
        }
    }

    private static string Table(string prefix, string columns, params string[] rows)
    {
        string name = Engine.Unique(prefix);
        Engine.Scalar("CREATE TABLE " + name + " (" + columns + ")");
        foreach (string row in rows)
        {
            Engine.Scalar("INSERT INTO " + name + " VALUES (" + row + ")");
        }
        return name;
    }

    [Fact]
    public void ATreeBuiltInTheWindowRunsAsTheEngineRunsIt()
    {
        string src = Table("SRC", "GWID int IDENTITY(1,1) PRIMARY KEY, GWSTAT nvarchar(60), EMPNO nvarchar(10), NAME nvarchar(50)");
        Engine.Scalar("INSERT INTO " + src + " (GWSTAT, EMPNO, NAME) VALUES ('INIT', '1', 'ann lee'), ('INIT', '2', 'bob ray'), ('DONE', '3', 'cy')");
        string dst = Table("DST", "EMPNO nvarchar(10), FULLNAME nvarchar(50), SITE nvarchar(10)", "'2', 'old', NULL");
        string fileDst = Table("DST", "EMPNO nvarchar(10), FULLNAME nvarchar(50)");
        string folder = Engine.Folder("in"), archive = Engine.Folder("archive");
        File.WriteAllText(Path.Combine(folder, "a.csv"), "1,ann\n2,bob\n");
        string trigger = null, script = null, dbMap = null, fileMap = null;

        OnWindow(form =>
        {
            string dfl = NewInterface(form);
            string ib = DbComponent(form, "IBF" + dfl, "SELECT * FROM " + src);
            string ob = DbComponent(form, "OBF" + dfl, "SELECT * FROM " + dst, "EMPNO");
            string file = FileComponent(form, "IBF" + dfl, "Delimited", folder, "*.csv", archive, "EMPNO", "NAME");
            string fileOb = DbComponent(form, "OBF" + dfl, "SELECT * FROM " + fileDst, "EMPNO");

            trigger = Add(form, "GWF" + dfl, "triggerToolStripMenuItem_Click", "PRC");
            script = Add(form, trigger, "vBNETToolStripMenuItem_Click", "PRC");
            Select(form, script);
            SaveScript(form, "OutCode = \"S - picked after \" & InCode\r\nOutData = \"SELECT * FROM " + src + " WHERE GWSTAT = 'INIT'\"\r\n");

            dbMap = NewMap(form, script, ib, ob);
            MapFields(form, "EMPNO>EMPNO", "NAME>FULLNAME", ">SITE=HQ");
            RightClick(form, "FULLNAME");
            Menu(form, "toolStripMenuItemAddScript_Click");
            SaveScript(form, "outvalue = UCase(invalue) & \"/\" & xmlin.SelectSingleNode(\"//EMPNO\").InnerText\r\n");
            Enable(form, dbMap);

            fileMap = NewMap(form, trigger, file, fileOb);
            MapFields(form, "EMPNO>EMPNO", "NAME>FULLNAME");
            Enable(form, fileMap);
        });

        string result = RunProgram(trigger);

        Assert.StartsWith("S - Trigger", result);
        Assert.Equal("S - picked after " + result, Engine.Result(Id(script)));
        Assert.Equal("S - DB_IN_to_DB_OUT Processed 1 inserted records and 1 updated records", Engine.Result(Id(dbMap)));
        Assert.Equal("1|ANN LEE/1|HQ;2|BOB RAY/2|HQ", Engine.Rows("SELECT EMPNO, FULLNAME, SITE FROM " + dst + " ORDER BY EMPNO"));
        string psid = Engine.Scalar("SELECT MAX(ID) FROM PSID WHERE PRID = @p0", Id(dbMap)).ToString();
        Assert.Equal(psid + ";" + psid + ";DONE", Engine.Rows("SELECT GWSTAT FROM " + src + " ORDER BY GWID"));
        Assert.Equal("S - DELIM_FILE_IN_to_DB_OUT Processed 2 inserted records and 0 updated records", Engine.Result(Id(fileMap)));
        Assert.Equal("1|ann;2|bob", Engine.Rows("SELECT EMPNO, FULLNAME FROM " + fileDst + " ORDER BY EMPNO"));
        Assert.Empty(Directory.GetFiles(folder));
        Assert.Single(Directory.GetFiles(archive));
    }

    private static string Port(string name, string standard)
    {
        return Environment.GetEnvironmentVariable(name) ?? standard;
    }

    [Fact]
    public void FileComponentsOnSftpAndOfFixedLengthRunAsTheirMapsReadThem()
    {
        string src = Table("SRC", "GWID int IDENTITY(1,1) PRIMARY KEY, GWSTAT nvarchar(60), EMPNO nvarchar(10), NAME nvarchar(50)");
        Engine.Scalar("INSERT INTO " + src + " (GWSTAT, EMPNO, NAME) VALUES ('INIT', '1', 'ann'), ('INIT', '2', 'bob')");
        string dst = Table("DST", "EMPNO nvarchar(10), FULLNAME nvarchar(50)", "'2', 'old'");
        string remoteIn = Engine.SftpFolder(), remoteOut = Engine.SftpFolder(), folder = Engine.Folder("fixed");
        File.WriteAllText(Path.Combine(remoteIn, "b.csv"), "2,bobby\n3,cy\n");
        File.WriteAllText(Path.Combine(folder, "emp.dat"), "004dan   \n");
        string host = "127.0.0.1:" + Port("SFTP_PORT", "2222"), fingerprint = File.ReadAllText(Path.Combine(Engine.RunDir, "sftp", "fingerprint")).Trim();
        string fromSftp = null, toSftp = null, fixedLength = null;

        OnWindow(form =>
        {
            string dfl = NewInterface(form);
            string ib = DbComponent(form, "IBF" + dfl, "SELECT * FROM " + src + " WHERE GWSTAT = 'INIT' ORDER BY GWID");
            string ob = DbComponent(form, "OBF" + dfl, "SELECT * FROM " + dst, "EMPNO");
            string sftpIn = Add(form, "IBF" + dfl, "toSFTPLocationToolStripMenuItem_Click", "IBL").Substring(3);
            string sftpOut = Add(form, "OBF" + dfl, "toSFTPLocationToolStripMenuItem_Click", "OBL").Substring(3);
            string fixedIn = FileComponent(form, "IBF" + dfl, "Fixed Length", folder, "emp.dat", "", "EMPNO:3", "NAME:6");

            // An SFTP location is edited on its strip where a map shows it.
            fromSftp = NewMap(form, "GWF" + dfl, sftpIn, ob);
            Set(form, "toolStripCPNTinSFTPcloc", host, "toolStripCPNTinSFTPdscr", fingerprint, "toolStripCPNTinSFTPbag1", "pdcsftp", "toolStripCPNTinSFTPbag2", "pdcsftp",
                "toolStripCPNTinSFTPbag3", remoteIn, "toolStripCPNTinSFTPctyp", "Delimited");
            FileStructure(form, Tree(form, "treeViewIB"), "toolStripMenuItem7_Click", "EMP", "EMPNO", "NAME");
            Menu(form, "toolStripCPNTinSFTPsave_Click");
            MapFields(form, "EMPNO>EMPNO", "NAME>FULLNAME");
            Enable(form, fromSftp);

            toSftp = NewMap(form, "GWF" + dfl, ib, sftpOut);
            Set(form, "toolStripCPNToutSFTPcloc", host, "toolStripCPNToutSFTPdscr", fingerprint, "toolStripCPNToutSFTPbag1", "pdcsftp", "toolStripCPNToutSFTPbag2", "pdcsftp",
                "toolStripCPNToutSFTPbag3", remoteOut, "toolStripCPNToutSFTPfext", "'emp.csv'", "toolStripCPNToutSFTPctyp", "Delimited");
            FileStructure(form, Tree(form, "treeViewOB"), "addNodeToolStripMenuItem_Click", "EMP", "EMPNO", "NAME");
            Menu(form, "toolStripCPNToutSFTPsave_Click");
            MapFields(form, "EMPNO>EMPNO", "NAME>NAME");
            Enable(form, toSftp);

            fixedLength = NewMap(form, "GWF" + dfl, fixedIn, ob);
            MapFields(form, "EMPNO>EMPNO", "NAME>FULLNAME");
            Enable(form, fixedLength);
        });

        Assert.Equal("S - DELIM_FILE_IN_to_DB_OUT Processed 1 inserted records and 1 updated records", Engine.Run(Id(fromSftp)));
        Assert.Equal("S - DB_IN to FILE_OUT Processed 2 records - successful SFTP - Local file deleted", Engine.Run(Id(toSftp)));
        Assert.Equal("S - FIXEDLENGTH_FILE_IN_to_DB_OUT Processed 1 inserted records and 0 updated records", Engine.Run(Id(fixedLength)));
        Assert.Equal("004|dan;2|bobby;3|cy", Engine.Rows("SELECT EMPNO, FULLNAME FROM " + dst + " ORDER BY EMPNO"));
        Assert.Empty(Directory.GetFiles(remoteIn));
        Assert.Equal("1,ann\n2,bob\n", File.ReadAllText(Path.Combine(remoteOut, "emp.csv")));
    }

    [Fact]
    public void KronosAndAcuityComponentsTakeTheirFieldsFromTheSchemaAndTheReconciliation()
    {
        string src = Table("SRC", "GWID int IDENTITY(1,1) PRIMARY KEY, GWSTAT nvarchar(60), MESSAGE nvarchar(255), PSID int, PSIDCOUNTER int, EMPNO nvarchar(10), FIRST nvarchar(20), LAST nvarchar(20)");
        string ann = Engine.Unique("E"), bob = Engine.Unique("E");
        Engine.Scalar("INSERT INTO " + src + " (GWSTAT, EMPNO, FIRST, LAST) VALUES ('INIT', @p0, 'Ann', 'Lee'), ('INIT', @p1, 'Bob', 'Lee')", ann, bob);
        // The Kronos XML API schema the component's object list is read from (PDC_GLOB XMLAPISchema).
        string schema = Path.Combine(Engine.Folder("xsd"), "WFC.xsd");
        File.WriteAllText(schema, "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"Kronos_WFC\" type=\"Kronos_WFCType\"/>"
            + "<xs:complexType name=\"Kronos_WFCType\"><xs:sequence><xs:element name=\"Person\" type=\"PersonType\"/></xs:sequence></xs:complexType>"
            + "<xs:complexType name=\"PersonType\"><xs:sequence><xs:element name=\"PersonNumber\" type=\"xs:string\"/><xs:element name=\"FullName\" type=\"xs:string\"/></xs:sequence></xs:complexType></xs:schema>");
        Engine.Scalar("DELETE FROM PDC_GLOB WHERE FNAM = 'XMLAPISchema'");
        Engine.Scalar("INSERT INTO PDC_GLOB (FNAM, FVAL, CLNT, ENCRYPT) VALUES ('XMLAPISchema', @p0, '0', 0)", schema);
        string kronosMap = null, acuityMap = null;

        OnWindow(form =>
        {
            string dfl = NewInterface(form);
            string ib = DbComponent(form, "IBF" + dfl, "SELECT * FROM " + src + " WHERE GWSTAT = 'INIT' ORDER BY GWID");
            string kronos = Add(form, "OBF" + dfl, "kronosAPIToolStripMenuItem_Click", "OBL").Substring(3);
            Select(form, "OBT" + kronos);
            Set(form, "toolStripCPNToutKRONOScloc", "http://127.0.0.1:" + Port("KRONOS_PORT", "8095") + "/wfc/XmlService;gateway;kronos-secret", "toolStripCPNToutKRONOSdpre", "ADDONLY");
            Call(form, "toolStripCPNToutKRONOSbag1_Enter", null, EventArgs.Empty);
            Get<ToolStripComboBox>(form, "toolStripCPNToutKRONOSbag1").SelectedItem = "Person";
            Menu(form, "toolStripCPNToutKRONOSsave_Click");
            string acuity = Add(form, "OBF" + dfl, "hTTPAPIToolStripMenuItem_Click", "OBL").Substring(3);
            Select(form, "OBT" + acuity);
            Set(form, "toolStripCPNToutJSONcloc", "api/userreconciliations", "toolStripCPNToutJSONdpre", "POST");
            Call(form, "toolStripCPNToutJSONbag1_Enter", null, EventArgs.Empty);
            Get<ToolStripComboBox>(form, "toolStripCPNToutJSONbag1").SelectedItem = "CreateUserReconciliation";
            Menu(form, "toolStripCPNToutJSONsave_Click");

            kronosMap = NewMap(form, "GWF" + dfl, ib, kronos);
            MapFields(form, "EMPNO>PERSONNUMBER", "FIRST>FULLNAME");
            Enable(form, kronosMap);
            acuityMap = NewMap(form, "GWF" + dfl, ib, acuity);
            MapFields(form, "EMPNO>EMPLOYEENUMBER", "FIRST>FIRSTNAME", "LAST>LASTNAME", ">ORGANIZATIONID=12");
            Enable(form, acuityMap);
        });

        Assert.EndsWith("| DB_IN to WFA_OUT Processed 2 - 0 refused - 0 skipped", Engine.Run(Id(kronosMap)));
        Assert.Contains("<Person>\n    <PERSONNUMBER>" + ann + "</PERSONNUMBER>\n    <FULLNAME>Ann</FULLNAME>\n  </Person>",
            File.ReadAllText(Path.Combine(Engine.RunDir, "kronos", "objects.xml")).Replace("\r", ""));
        Engine.Scalar("UPDATE " + src + " SET GWSTAT = 'INIT'");
        Assert.EndsWith("| DB_IN to ACUITY_OUT Processed 2", Engine.Run(Id(acuityMap)));
        string kept = Directory.GetFiles(Path.Combine(Engine.RunDir, "acuity", "reconciliations")).Select(File.ReadAllText).Single(f => f.Contains(bob));
        Assert.Contains("\"OrganizationId\":12,", kept);
        Assert.Contains("{\"EMPLOYEENUMBER\":\"" + bob + "\",\"REFERENCE\":null,\"SITENAME\":null,\"FIRSTNAME\":\"Bob\",\"LASTNAME\":\"Lee\"", kept);
    }

    private static Control Find(Form form, string name)
    {
        return form.Controls.Find(name, true)[0];
    }

    [Fact]
    public void TheSqlViewerShowsAComponentsRowsAndGivesBackTheQueryEditedInIt()
    {
        string src = Table("SRC", "GWID int IDENTITY(1,1) PRIMARY KEY, GWSTAT nvarchar(60), EMPNO nvarchar(10), NAME nvarchar(50)");
        Engine.Scalar("INSERT INTO " + src + " (GWSTAT, EMPNO, NAME) VALUES ('INIT', '1', 'ann'), ('INIT', '2', 'bob')");
        var seen = new List<string>();
        string query = null, id = null;

        OnWindow(form =>
        {
            id = DbComponent(form, "IBF" + NewInterface(form), "SELECT EMPNO, NAME FROM " + src);
            Call(form, "toolStripCPNTinDBdscr_DoubleClick", null, EventArgs.Empty);
            query = Text(form, "toolStripCPNTinDBdscr");
        }, dialog =>
        {
            if (dialog is SQLViewer)
            {
                var rows = ((DataGridView)Find(dialog, "dataGridViewResults")).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow);
                seen.Add(dialog.Text + ": " + Find(dialog, "labelStatus").Text + " " + string.Join(";", rows.Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value)));
                Find(dialog, "textBoxSQL").Text = "SELECT * FROM NOSUCHTABLE";
                Call(dialog, "buttonRun_Click", null, EventArgs.Empty);
                seen.Add(Find(dialog, "labelStatus").Text);
                Find(dialog, "textBoxSQL").Text = "SELECT EMPNO, NAME FROM " + src + " WHERE EMPNO = '2'";
                Call(dialog, "buttonRun_Click", null, EventArgs.Empty);
                seen.Add(Find(dialog, "labelStatus").Text);
                dialog.DialogResult = DialogResult.OK;
            }
        });

        Assert.Equal("Inbound Database Query Results: 2 rows 1|ann;2|bob", seen[0]);
        Assert.Contains("NOSUCHTABLE", seen[1].ToUpper());
        Assert.Equal("1 rows", seen[2]);
        Assert.Equal("SELECT EMPNO, NAME FROM " + src + " WHERE EMPNO = '2'", query);
        Assert.Equal("EMPNO;NAME", Engine.Rows("SELECT NNAM FROM STRU WHERE STID = @p0 AND SEQ > 2 ORDER BY SEQ", int.Parse(id)));
    }

    [Fact]
    public void AFileStructureComesFromTheFirstRecordAndIsOverwrittenOnlyWhenConfirmed()
    {
        string folder = Engine.Folder("in");
        File.WriteAllText(Path.Combine(folder, "a.txt"), "EMP NO;FIRST/LAST NAME;SITE\n1;ann;HQ\n");
        string id = null, status = null;
        int overwrites = 0;
        var shown = OnWindow(form =>
        {
            id = FileComponent(form, "IBF" + NewInterface(form), "Delimited", folder, "*.txt", "");
            Get<ToolStripComboBox>(form, "toolStripCPNTinFILEdeli").SelectedItem = ";";
            TreeView ib = Tree(form, "treeViewIB");
            ib.SelectedNode = ib.Nodes[0].Nodes[0];
            Menu(form, "createStructureFromFirstRecordToolStripMenuItem_Click");
            ib.SelectedNode = Node(ib, "SITE");
            Menu(form, "toolStripMenuItem8_Click");
            ib.SelectedNode = Node(ib, "EMP_NO");
            Menu(form, "toolStripMenuItem10_Click");
            Menu(form, "toolStripCPNTinFILEsave_Click");
            // Saved again, the structure is kept when its overwrite is refused; a delimiter of two characters saves nothing.
            ib.SelectedNode = ib.Nodes[0].Nodes[0];
            Menu(form, "toolStripMenuItem7_Click");
            Menu(form, "toolStripCPNTinFILEsave_Click");
            Set(form, "toolStripCPNTinFILEdeli", ";;", "toolStripCPNTinFILEfext", "*.csv");
            Menu(form, "toolStripCPNTinFILEsave_Click");
            status = Status(form);
        }, answer: text => text == "Overwrite existing ODBC Structure?" && ++overwrites == 2 ? DialogResult.No : DialogResult.Yes);

        Assert.Equal("EMP;SITE;FIRST_LAST_NAME", Engine.Rows("SELECT NNAM FROM STRU WHERE STID = @p0 AND SEQ > 1 ORDER BY SEQ", int.Parse(id)));
        Assert.Equal("4|59|*.txt", Engine.Rows("SELECT CTYP, DELI, FEXT FROM CPNT WHERE ID = @p0", int.Parse(id)));
        Assert.Equal(2, shown.Count(t => t == "Overwrite existing ODBC Structure?"));
        Assert.Contains("one character", status);
    }

    [Fact]
    public void TheScriptEditorSavesWhatIsConfirmedAndTheEngineReportsItsCompileErrors()
    {
        string prc = null, scid = null, log = null, refused = null;
        var shown = OnWindow(form =>
        {
            prc = Add(form, "GWF" + NewInterface(form), "vBNETToolStripMenuItem_Click", "PRC");
            Select(form, prc);
            scid = Text(form, "toolStripTextBoxScriptID");
            SaveScript(form, "OutCode = \"S - kept out\"\r\n");
            refused = Engine.Rows("SELECT SCPT FROM CCSI WHERE ID = @p0", int.Parse(scid));
            Set(form, "toolStripComboBoxScriptSelect", "Broken");
            SaveScript(form, "OutCode = \"S - \" &\r\n");

            Engine.Run(Id(prc));
            Menu(form, "buttonScriptCompileErrorLog_Click");
            log = Find(Application.OpenForms.OfType<LogFileViewer>().Last(), "textBoxLog").Text;
        }, answer: text => text.StartsWith("The script text has been changed") || text.StartsWith("The script name has been changed") ? DialogResult.No : DialogResult.Yes);

        Assert.Equal(new[] { "The script text has been changed. Do you want to overwrite this script?",
            "The script name has been changed. Do you want to create a new script with this name and assign it to this process? (No will overwrite the existing scripts name)" },
            shown.Where(t => t.StartsWith("The script")));
        string saved = Engine.Rows("SELECT SNAM, SCPT FROM CCSI WHERE ID = @p0", int.Parse(scid));
        Assert.EndsWith("' End of comment. Start scripting below.", refused);
        Assert.StartsWith("Broken      :" + scid + "|", saved);
        Assert.EndsWith("\"S - kept out\"\r\nOutCode = \"S - \" &", saved);
        Assert.Contains("**** Process Script Compile Errors (script # " + scid + ") ****\nExpression expected. @ Line", log.Replace("\r", ""));
    }

    // Another script picked from the script list on a window where no map field was clicked: loaded, then saved as shown.
    [Fact]
    public void AScriptPickedFromTheListIsLoadedAndSavedUnderItsId()
    {
        int other = Engine.Script("3", "OutCode = \"S - other\"\r\n");
        string picked = null, shown = null;
        OnWindow(form =>
        {
            string prc = Add(form, "GWF" + NewInterface(form), "vBNETToolStripMenuItem_Click", "PRC");
            Select(form, prc);
            var list = Get<ToolStripComboBox>(form, "toolStripComboBoxScriptSelect").ComboBox;
            list.SelectedIndex = list.Items.Cast<DataRowView>().ToList().FindIndex(r => (int)r["ID"] == other);
            picked = Text(form, "toolStripTextBoxScriptID") + "|" + Get<ToolStripItem>(form, "toolStripTextBoxScriptID").BackColor.Name;
            shown = Get<Control>(form, "scintilla1").Text;
            SaveScript(form, "' edited");
        }, answer: text => text.StartsWith("The script number") ? DialogResult.No : DialogResult.Yes);

        Assert.Equal(other + "|Red", picked);
        Assert.Equal("OutCode = \"S - other\"\r\n", shown);
        Assert.Equal(shown + "' edited", Engine.Rows("SELECT SCPT FROM CCSI WHERE ID = @p0", other));
    }

    // The record a value typed into a grid's last, new row makes: .NET's grid adds it to its source, a row with no ID
    // yet. (Mono's grid, once its new row is edited, shows none of the rows of a source it is bound to again.) The grid
    // gets the size the window's layout gives it when shown; not shown, its panel is 0 wide.
    private static void NewRecord(DataGridView grid)
    {
        grid.Size = new Size(429, 76);
        var source = (BindingSource)grid.DataSource;
        ((DataTable)source.DataSource).Rows.Add();
        grid.DataSource = null;
        grid.DataSource = source;
    }

    // A value put into a cell of the grid, the cell current as when it is typed in.
    private static void Type(DataGridView grid, int column, int row, string value)
    {
        grid.CurrentCell = grid[column, row];
        grid.CurrentCell.Value = value;
    }

    [Fact]
    public void ErrorHandlerRulesEditedInItsGridsMailTheMapsFailure()
    {
        string src = Table("SRC", "GWID int IDENTITY(1,1) PRIMARY KEY, GWSTAT nvarchar(60), EMPNO nvarchar(10)");
        Engine.Scalar("INSERT INTO " + src + " (GWSTAT, EMPNO) VALUES ('INIT', '1')");
        string dst = Table("DST", "EMPNO nvarchar(10), NAME nvarchar(50)");
        string to = Engine.Unique("ops") + "@mail.example";
        var typed = new Queue<string>(new[] { "DB_OUT", to, "Gateway error on [SERVERNAME]", "Failed: [ERROR MESSAGE]" });
        string map = null, handler = null;

        OnWindow(form =>
        {
            string dfl = NewInterface(form);
            string ib = DbComponent(form, "IBF" + dfl, "SELECT * FROM " + src);
            string ob = DbComponent(form, "OBF" + dfl, "SELECT * FROM " + dst, "EMPNO");
            // The target's server is gone.
            Select(form, "OBL" + ob);
            Set(form, "toolStripCPNToutDBcloc", "no such server");
            Click(form, "toolStripCPNToutDB_ItemClicked", "toolStripCPNToutDBsave");
            map = NewMap(form, "GWF" + dfl, ib, ob);
            MapFields(form, "EMPNO>EMPNO");
            Enable(form, map);

            handler = Add(form, map, "errorHandlerToolStripMenuItem_Click", "PRC");
            Select(form, handler);
            Set(form, "toolStripTextBoxProcessRSLT", "E");
            Call(form, "toolStripTextBoxProcessRSLT_TextChanged", Get<ToolStripItem>(form, "toolStripTextBoxProcessRSLT"), EventArgs.Empty);
            var grid = Get<DataGridView>(form, "dataGridViewErrorHandler");
            // The first value typed makes the rule, keyed to the handler's parent, and is kept.
            NewRecord(grid);
            Type(grid, 1, 0, "CONTAINS");
            Type(grid, 3, 0, "EMAILNOW");
            foreach (int column in new[] { 2, 4, 5, 6 })
            {
                Call(form, "dataGridViewErrorHandler_CellContentClick", grid, new DataGridViewCellEventArgs(column, 0));
            }
            var records = Get<DataGridView>(form, "dataGridViewRecordErrorHandler");
            NewRecord(records);
            Type(records, 1, 0, "ANY VALUE");
            Type(records, 3, 0, "IGNORE");
        }, dialog =>
        {
            if (dialog is MultiLineFieldEdit)
            {
                Find(dialog, "textBoxInput").Text = typed.Dequeue();
                ((Button)Find(dialog, "buttonOK")).PerformClick();
            }
        });

        Assert.Equal("CONTAINS|DB_OUT|EMAILNOW|" + to + "|Gateway error on [SERVERNAME]|Failed: [ERROR MESSAGE]",
            Engine.Rows("SELECT ECONDITION, EVALUE, ACTION, EMAILDISTID, EMAILSUBJECT, EMAILBODY FROM PRCSERRHNDLR WHERE PRID = @p0", Id(map)));
        Assert.Equal("ANY VALUE||IGNORE|||", Engine.Rows("SELECT ECONDITION, EVALUE, ACTION, EMAILDISTID, EMAILSUBJECT, EMAILBODY FROM RECORDERRHNDLR WHERE PRID = @p0", Id(map)));
        Assert.StartsWith("ERROR DB_IN to DB_OUT->", RunProgram(map));
        Assert.Equal("S |" + Engine.Scalar("SELECT MAX(ID) FROM PSID WHERE PRID = @p0", Id(handler)) + "| Processed Errors - EMAIL SENT - Record Error Count: 0", Engine.Result(Id(handler)));
        string mail = Directory.GetFiles(Path.Combine(Engine.RunDir, "smtp"), "*.eml").Select(File.ReadAllText).Single(m => m.Contains("To: " + to));
        Assert.Contains("Subject: Gateway error on ", mail);
        Assert.Contains("Failed: ERROR DB_IN to DB_OUT->", mail);
    }

    // A field's script renamed and saved as a new script: the field map takes the new script, the map's process keeps its own.
    [Fact]
    public void AFieldScriptSavedUnderANewNameBecomesTheFieldsScript()
    {
        string src = Table("SRC", "GWID int IDENTITY(1,1) PRIMARY KEY, GWSTAT nvarchar(60), EMPNO nvarchar(10), NAME nvarchar(50)");
        string dst = Table("DST", "EMPNO nvarchar(10), FULLNAME nvarchar(50)");
        string map = null, scid = null, back = null;
        OnWindow(form =>
        {
            string dfl = NewInterface(form);
            map = NewMap(form, "GWF" + dfl, DbComponent(form, "IBF" + dfl, "SELECT * FROM " + src), DbComponent(form, "OBF" + dfl, "SELECT * FROM " + dst, "EMPNO"));
            MapFields(form, "EMPNO>EMPNO", "NAME>FULLNAME");
            RightClick(form, "FULLNAME");
            Menu(form, "toolStripMenuItemAddScript_Click");
            Set(form, "toolStripComboBoxScriptSelect", "Renamed");
            SaveScript(form, "' renamed");
            scid = Text(form, "toolStripTextBoxScriptID");
            // The field clicked again, another script picked, then the field's own: its text is back in the editor.
            RightClick(form, "FULLNAME");
            var list = Get<ToolStripComboBox>(form, "toolStripComboBoxScriptSelect").ComboBox;
            list.SelectedIndex = list.Items.Cast<DataRowView>().ToList().FindIndex(r => r["ID"].ToString() != scid);
            list.SelectedIndex = list.Items.Cast<DataRowView>().ToList().FindIndex(r => r["ID"].ToString() == scid);
            back = Get<ToolStripItem>(form, "toolStripTextBoxScriptID").BackColor.Name + "|" + Get<Control>(form, "scintilla1").Text;
        });

        int trid = Convert.ToInt32(Engine.Scalar("SELECT TRID FROM PRCS WHERE ID = @p0", Id(map)));
        Assert.Equal("S" + scid, Engine.Rows("SELECT [PROC] FROM GMAP WHERE TRID = @p0 AND FLDD = 'FULLNAME'", trid));
        Assert.StartsWith("Renamed", Engine.Rows("SELECT SNAM FROM CCSI WHERE ID = @p0", int.Parse(scid)));
        Assert.Equal("0", Engine.Rows("SELECT SCID FROM PRCS WHERE ID = @p0", Id(map)));
        Assert.Equal("White|" + Engine.Rows("SELECT SCPT FROM CCSI WHERE ID = @p0", int.Parse(scid)), back);
    }

    [Fact]
    public void AMapSavedAgainSetsItsFormerFieldsAsideAndDeleteMapLeavesTheDefault()
    {
        string src = Table("SRC", "GWID int IDENTITY(1,1) PRIMARY KEY, GWSTAT nvarchar(60), EMPNO nvarchar(10), NAME nvarchar(50)");
        string dst = Table("DST", "EMPNO nvarchar(10), FULLNAME nvarchar(50), SITE nvarchar(10)");
        string map = null;

        OnWindow(form =>
        {
            string dfl = NewInterface(form);
            map = NewMap(form, "GWF" + dfl, DbComponent(form, "IBF" + dfl, "SELECT * FROM " + src), DbComponent(form, "OBF" + dfl, "SELECT * FROM " + dst, "EMPNO"));
            MapFields(form, "EMPNO>EMPNO", "NAME>FULLNAME", ">FULLNAME=nobody");
            RightClick(form, "FULLNAME");
            Menu(form, "toolStripMenuItemDeleteMap_Click");
            Click(form, "toolStripMap_ItemClicked", "ToolStripButtonMAPSave");
        });

        int trid = Convert.ToInt32(Engine.Scalar("SELECT TRID FROM PRCS WHERE ID = @p0", Id(map)));
        Assert.Equal("EMPNO|EMPNO|;|FULLNAME|nobody", Engine.Rows("SELECT FLDS, FLDD, DFVD FROM GMAP WHERE TRID = @p0 ORDER BY FLDD", trid));
        Assert.Equal("EMPNO|EMPNO|;NAME|FULLNAME|nobody", Engine.Rows("SELECT FLDS, FLDD, DFVD FROM GMAP WHERE TRID = @p0 ORDER BY FLDD", 900000 + trid));

        // A script on the field with no source field is loaded with the map, so saving it again keeps it.
        OnWindow(form =>
        {
            Call(form, "FillProjects");
            var projects = Get<ListBox>(form, "listboxProjects");
            projects.SelectedItem = projects.Items.Cast<object>().OrderBy(p => int.Parse(p.ToString().Split(':')[1])).Last();
            Select(form, map);
            RightClick(form, "FULLNAME");
            Menu(form, "toolStripMenuItemAddScript_Click");
            Select(form, map);
            Click(form, "toolStripMap_ItemClicked", "ToolStripButtonMAPSave");
        });
        Assert.StartsWith("S", Engine.Rows("SELECT [PROC] FROM GMAP WHERE TRID = @p0 AND FLDD = 'FULLNAME'", trid));
    }
}
