/*
 * Exercises the SAP tabs, the Globals grid, test mail, About and security-key entry on Form1. It
 * uses the static helpers of Window, imported with using static, to call handlers by name and read
 * grids, status labels, database rows and the SAP system file. The constructor gives each test its
 * own copy of the system file and points SAP_SYSTEM_FILE at it, so changes a test makes, such as
 * cancellations, stay with that test. OnWindow answers every dialog with no user involved. Most
 * tests capture values inside the job and assert on them only after the window has closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using TelsaTor;
using Xunit;
using static Window;

// TelsaTor's SAP tabs, globals, test mail, About and licence key entry, run from the window as WindowTests builds it
// (behind the licence check, on an STA thread, connected to the stand-in database): each test calls the handlers
// the controls are wired to and reads the window, the database and the stand-ins (the SAP system is a copy of
// stubs/SapNco/system.txt for each test).
public class WindowSapTests
{
    /// <summary>
    /// This test's own copy of the SAP system file, which is read again after a cancellation to see
    /// what changed.
    /// </summary>
    private readonly string sapFile;

    public WindowSapTests()
    {
        sapFile = Path.Combine(Engine.Folder("sap"), "system.txt");
        File.Copy(Path.Combine(Engine.RunDir, "..", "stubs", "SapNco", "system.txt"), sapFile);
        // The variable is set for the whole process, so everything run in it, the window included,
        // reads this copy.
        Environment.SetEnvironmentVariable("SAP_SYSTEM_FILE", sapFile);
    }

    // Runs the job on a new Form1 connected to the database (tests/Window.cs); the dialogs it opens are answered: a
    // message box is read and closed, an input box or the registration form gets the next answer and its OK or Save,
    // any other dialog is read (its title) and closed. Returns what the dialogs said.
    private static List<string> OnWindow(Action<Form1> job, params string[] answers)
    {
        var said = new List<string>();
        // Answers are used in the order dialogs appear. Dequeue throws if more input or
        // registration dialogs open than answers were given.
        var queue = new Queue<string>(answers);
        Window.OnWindow(job, dialog =>
        {
            if (dialog is InputBoxDialog || dialog is RegistrationForm)
            {
                // The two dialog types name their text box and confirm button differently, so the
                // names are chosen by type.
                Get<TextBox>(dialog, dialog is InputBoxDialog ? "textBoxInput" : "textBoxKey").Text = queue.Dequeue();
                Get<Button>(dialog, dialog is InputBoxDialog ? "buttonOK" : "buttonSave").PerformClick();
            }
            else
            {
                said.Add(dialog.Text);
            }
        }, text =>
        {
            said.Add(text);
            // Every message box is recorded and answered Cancel.
            return DialogResult.Cancel;
        });
        return said;
    }

    private static void Type(Form1 form, string field, string text)
    {
        Get<Control>(form, field).Text = text;
    }

    private static string[] Cells(DataGridView grid, string column)
    {
        // Skips the grid's new row. Convert.ToString turns a null or DBNull cell into an empty
        // string, and every value is trimmed.
        return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[column].Value).Trim()).ToArray();
    }

    // A destination entered on the SAP Destinations tab, added (Add New) and picked in its list.
    private static string AddDestination(Form1 form, string password)
    {
        // A unique name keeps destinations from earlier runs in the same database from matching.
        string name = Engine.Unique("GW");
        Type(form, "txtSystemID", name);
        Type(form, "txtHost", "127.0.0.1");
        Type(form, "txtSysNo", "00");
        Type(form, "txtClient", "100");
        Type(form, "txtLang", "EN");
        Type(form, "txtSAPUser", "gateway");
        Type(form, "txtSAPPwd", password);
        Call(form, "btnAddNew_Click");
        Pick(form, "listBoxSAPDest", name);
        return name;
    }

    // Picks the destination in a tab's destination list, as the user does.
    private static void Pick(Form1 form, string list, string name)
    {
        var box = Get<ListControl>(form, list);
        // Finds the row whose trimmed SAPD equals the name in the list's BindingSource, giving -1
        // when it is absent.
        box.SelectedIndex = ((BindingSource)box.DataSource).List.Cast<System.Data.DataRowView>().ToList().FindIndex(r => r["SAPD"].ToString().Trim() == name);
    }

    [Fact]
    public void SapDestinationIsAddedWithItsPasswordEncryptedAndTestLogsOn()
    {
        string stored = null, shown = null, message = null;
        List<string> said = OnWindow(form =>
        {
            string name = AddDestination(form, "sap-secret");
            stored = Engine.Rows("SELECT SAPP FROM SAPD WHERE SAPD = @p0", name);
            shown = Get<Control>(form, "txtSAPPwd").Text;
            Call(form, "btnTestSAP_Click");
            message = Get<Control>(form, "txtMessage").Text;
        });

        // The stored password differs from the one typed and is longer than 12 characters, while
        // the box still shows it in clear text.
        Assert.NotEqual("sap-secret", stored);
        Assert.True(stored.Length > 12);
        Assert.Equal("sap-secret", shown);
        // The test logon's message names the system file this test copied, and the only dialog
        // says SUCCESS.
        Assert.Contains("Data=" + sapFile, message);
        Assert.Equal(new[] { "SUCCESS" }, said);
    }

    [Fact]
    public void RefusedSapLogonIsReportedByTestAndByQuerySap()
    {
        string status = null;
        int rows = -1;
        List<string> said = OnWindow(form =>
        {
            string name = AddDestination(form, "wrong-secret");
            Call(form, "btnTestSAP_Click");
            Call(form, "SAPCATS_Enter");
            Pick(form, "comboBoxCATSSAPDEST", name);
            Type(form, "textBoxEmployeeNumber", "00001001");
            // The CATS query with the wrong password reports only through the status label and
            // leaves the grid empty. The one dialog comes from the test logon before it.
            Call(form, "buttonQuerySAPCATS_Click");
            status = Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text;
            rows = Get<DataGridView>(form, "dataGridViewSAPCATS").Rows.Count;
        });

        Assert.Equal(new[] { "Name or password is incorrect (repeat logon)" }, said);
        Assert.Equal("SAP Destination not available", status);
        Assert.Equal(0, rows);
    }

    [Fact]
    public void QuerySapListsTheEmployeesCatsRecords()
    {
        string[] dates = null, extension = null;
        OnWindow(form =>
        {
            string name = AddDestination(form, "sap-secret");
            Call(form, "SAPCATS_Enter");
            Pick(form, "comboBoxCATSSAPDEST", name);
            Type(form, "textBoxEmployeeNumber", "1001");
            Type(form, "textBoxFromDate", "20240305");
            Type(form, "textBoxToDate", "20240331");
            Call(form, "buttonQuerySAPCATS_Click");
            // Work dates are read as the grid shows them, in year-month-day form with dashes.
            dates = Cells(Get<DataGridView>(form, "dataGridViewSAPCATS"), "WORKDATE");
            extension = Cells(Get<DataGridView>(form, "dataGridViewExtensionOut"), "VALUE");
        });

        Assert.Equal(new[] { "2024-03-05", "2024-03-06" }, dates);
        Assert.Equal(new[] { "000101" }, extension);
    }

    [Fact]
    public void ConfirmationCleanupCancelsTheEarlierConfirmationsOfTheListedTickets()
    {
        // Earlier rows for this confirmation number are removed first, so each run starts with
        // exactly one ticket.
        Engine.Scalar("DELETE FROM PPCC2PRETTICKET WHERE CONF_NO = @p0", "0000012345");
        Engine.Scalar("INSERT INTO PPCC2PRETTICKET (GWSTAT, MESSAGE, EX_CREATED_DATE, EX_CREATED_TIME, ORDERID, OPERATION, CONF_NO, WFAREPACTYSPANID) " +
            "VALUES ('ERROR', '3', '20240305', '082000', '000001000123', '0010', @p0, 'WFR-7001')", "0000012345");
        string[] tickets = null, inSap = null, lines = null;
        OnWindow(form =>
        {
            string name = AddDestination(form, "sap-secret");
            Call(form, "SAPPPCheck_Enter");
            Pick(form, "comboBoxSAPDEST", name);
            Type(form, "textBox2", "0000012345");
            // Lists the tickets for the typed confirmation number, together with that
            // confirmation's records in the SAP system.
            Call(form, "button1_Click_1");
            tickets = Cells(Get<DataGridView>(form, "dataGridViewPPConf"), "WFAREPACTYSPANID");
            inSap = Cells(Get<DataGridView>(form, "dataGridView5"), "CONF_CNT");
            // The cleanup cancels the earlier confirmations: counters 1 and 2 get X in their tenth
            // comma-separated field, and 3 and 4 are left alone.
            Call(form, "button3_Click_1");
            lines = Get<ListBox>(form, "listBox3").Items.Cast<string>().ToArray();
        });

        Assert.Equal(new[] { "WFR-7001" }, tickets);
        Assert.Equal(new[] { "00000001", "00000002", "00000003", "00000004" }, inSap);
        Assert.Equal(new[] { "00000001", "00000002" }, File.ReadAllLines(sapFile).Select(l => l.Split(','))
            .Where(f => f.Length > 9 && f[0] == "0000012345" && f[9] == "X").Select(f => f[1]));
        // One "Successful Cancellation" line is shown per cancelled confirmation.
        Assert.Equal(2, lines.Count(l => l == "Successful Cancellation"));
    }

    [Fact]
    public void IdocTabListsTheOutboundIdocsAndOpensTheirFile()
    {
        // A unique document number keeps the rows and the file of this run apart from those of
        // earlier runs.
        string doc = Engine.Unique("D");
        string path = Path.Combine(Engine.Folder("idoc"), doc + ".txt");
        File.WriteAllText(path, "EDI_DC40 " + doc);
        Engine.Insert("IDOC_OUT_LOG", "STATUS, MESTYPE, DOCNUM, CREDAT, CRETIM, RECORDCOUNT, FILEPATH", "03", "HRMD_A", doc, "20240305", "081500", 2, path);
        string[] tid = null;
        string status = null, viewer = null;
        OnWindow(form =>
        {
            Call(form, "IDOCReceiver_Enter");
            tid = Cells(Get<DataGridView>(form, "grdTID"), "DOCNUM");
            var grid = Get<DataGridView>(form, "dataGridViewIDOCsOut");
            int row = Array.IndexOf(Cells(grid, "DOCNUM"), doc);
            // Clicking the fourth column shows the IDOC's file path in the status label.
            Call(form, "dataGridViewIDOCsOut_CellContentClick", grid, new DataGridViewCellEventArgs(3, row));
            status = Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text;
            // A double click opens a LogFileViewer titled "IDOC number - path" with the file's
            // text in it. The viewer is closed in the job so that the window can end.
            Call(form, "dataGridViewIDOCsOut_CellContentDoubleClick", grid, new DataGridViewCellEventArgs(3, row));
            Form shown = Application.OpenForms.OfType<LogFileViewer>().Single(v => v.Text.StartsWith("IDOC " + doc + " "));
            viewer = shown.Text + ": " + Get<TextBox>(shown, "textBoxLog").Text;
            shown.Close();
        });

        Assert.Contains(doc, tid);
        Assert.Equal(path, status);
        Assert.Equal("IDOC " + doc + " - " + path + ": EDI_DC40 " + doc, viewer);
    }

    [Fact]
    public void PpPmDownloadErrorsAreIgnoredAndUploadErrorsReprocessedFromTheirLists()
    {
        // A unique plant scopes all four error lists to this test's rows.
        string plant = Engine.Unique("P");
        Engine.Scalar("INSERT INTO PPCC2RECORDER (GWSTAT, MESSAGE, PLANT, WORK_CNTR) VALUES ('ERROR', 'Order not found', @p0, 'ASSY01')", plant);
        Engine.Scalar("INSERT INTO OPERA3 (GWSTAT, MESSAGE, WERKS, ARBPL) VALUES ('ERROR', 'Operation locked', @p0, 'PACK02')", plant);
        Engine.Scalar("INSERT INTO PPCC2PRETTICKET (GWSTAT, MESSAGE, CONF_NO, PLANT, WORK_CNTR) VALUES ('ERROR', 'Confirmation locked', '0000099999', @p0, 'ASSY01')", plant);
        Engine.Scalar("INSERT INTO PM_CONFIRMATIONS (GWSTAT, MESSAGE, CONF_NO, PLANT, WORK_CNTR) VALUES ('ERROR', 'Order closed', '0000099998', @p0, 'PACK02')", plant);
        var shown = new List<string>();
        OnWindow(form =>
        {
            Type(form, "PPDLPlant", plant);
            Call(form, "tabPage4_Enter");
            Get<DataGridView>(form, "dataGridViewPPDownErrors").Rows[0].Selected = true;
            // Ignoring the selected PP download error marks it IGNORE, which leaves only the
            // OPERA3 error across the two download lists.
            Call(form, "PPDLIgnore_Click");
            shown.Add(string.Join("|", Cells(Get<DataGridView>(form, "dataGridViewPPDownErrors"), "MESSAGE").Concat(Cells(Get<DataGridView>(form, "dataGridViewPMDownErrors"), "MESSAGE"))));
            Type(form, "PPULPlant", plant);
            Call(form, "tabPage3_Enter");
            Get<DataGridView>(form, "dataGridViewPMUpErrors").Rows[0].Selected = true;
            // Reprocessing the selected PM upload error sets it to INIT, which leaves only the
            // ticket error across the two upload lists.
            Call(form, "btnReprocess_Click");
            shown.Add(string.Join("|", Cells(Get<DataGridView>(form, "dataGridViewPPUpErrors"), "MESSAGE").Concat(Cells(Get<DataGridView>(form, "dataGridViewPMUpErrors"), "MESSAGE"))));
        });

        Assert.Equal(new[] { "Operation locked", "Confirmation locked" }, shown);
        Assert.Equal("IGNORE;ERROR;ERROR;INIT", Engine.Rows("SELECT GWSTAT FROM PPCC2RECORDER WHERE PLANT = @p0 UNION ALL SELECT GWSTAT FROM OPERA3 WHERE WERKS = @p0 " +
            "UNION ALL SELECT GWSTAT FROM PPCC2PRETTICKET WHERE PLANT = @p0 UNION ALL SELECT GWSTAT FROM PM_CONFIRMATIONS WHERE PLANT = @p0", plant));
    }

    // The Globals grid as a user edits it: a value typed over in the last stored row, a new global's name then its
    // value typed into the new row, each ended with Enter; a click on Encrypt, its cell then left for another (the
    // window's handle made, as when shown, for what it defers until the edit has ended).
    [Fact]
    public void GlobalsTypedInTheGridAreStoredOnceShownAsStoredAndAnEncryptedOneIsReadBackInClear()
    {
        string name = Engine.Unique("GLOB_SECRET_"), added = Engine.Unique("GLOB_NEW_");
        Engine.Scalar("INSERT INTO PDC_GLOB (FNAM, FVAL, CLNT, ENCRYPT) VALUES (@p0, 'old', '100', 0)", name);
        string shown = null, listed = null, window = null;
        OnWindow(form =>
        {
            // Creating the handle lets the grid run the work it defers until an edit has ended.
            form.Handle.ToString();
            Call(form, "tabPageGlobals_Enter");
            var grid = Get<DataGridView>(form, "dataGridViewGLOB");
            Func<string, int> row = global => Array.IndexOf(Cells(grid, "FNAM"), global);
            Action<string> type = text => { grid.BeginEdit(true); grid.EditingControl.Text = text; };
            // ProcessDialogKey is invoked by name with Enter, which ends the edit and commits the
            // cell as a key press would.
            Action enter = () => Call(grid, "ProcessDialogKey", Keys.Enter);
            Action<int, int, Action, Action> edit = (column, at, act, end) =>
            {
                grid.CurrentCell = grid[column, at];
                act();
                end();
                // Runs the messages queued during the step so the deferred work finishes before
                // the next step.
                Application.DoEvents();
            };
            // Column indexes 1, 2 and 4 are used below for name, value and Encrypt.
            edit(2, row(name), () => type("glob-secret"), enter);
            edit(1, grid.NewRowIndex, () => type(added), enter);
            edit(2, row(added), () => type("new-value"), enter);
            // After Encrypt is clicked, moving the current cell to the first row's name leaves the
            // edited cell.
            edit(4, row(name), () => Call(grid, "OnCellContentClick", new DataGridViewCellEventArgs(4, row(name))), () => grid.CurrentCell = grid[1, 0]);
            // The grid shows the stored encrypted text and is out of edit mode, and the new global
            // is listed.
            shown = Cells(grid, "FVAL")[row(name)] + "|" + grid.IsCurrentCellInEditMode + "|" + Cells(grid, "FNAM").Contains(added);
            listed = string.Join(";", Cells(grid, "FNAM").Zip(Cells(grid, "FVAL"), (n, v) => n + "|" + v)) + ";" + grid.Rows[grid.Rows.Count - 1].IsNewRow;
            // The program's own UtilClass.GetFromGlob, found by reflection, reads the encrypted
            // global back in clear text.
            window = (string)typeof(Form1).Assembly.GetType("TelsaTor.UtilClass").GetMethod("GetFromGlob").Invoke(null, new object[] { name, "" });
        });

        Assert.Equal(Engine.Rows("SELECT FVAL, 'False', 'True' FROM PDC_GLOB WHERE FNAM = @p0", name), shown);
        Assert.DoesNotContain("glob-secret", shown);
        // The new global is stored once, with an empty client and not encrypted.
        Assert.Equal("new-value||False", Engine.Rows("SELECT FVAL, CLNT, ENCRYPT FROM PDC_GLOB WHERE FNAM = @p0", added));
        // The grid lists every PDC_GLOB row in id order and ends with the new row.
        Assert.Equal(Engine.Rows("SELECT FNAM, FVAL FROM PDC_GLOB ORDER BY ID") + ";True", listed);
        Assert.Equal("glob-secret", window);
        // The script API, given the same connection string, also reads the value back in clear
        // text.
        PDCScriptAPI.API.CString = Engine.CString;
        Assert.Equal("glob-secret", PDCScriptAPI.API.GetFromGlob(name));
    }

    // The mail port is read from the program's configuration file (TelsaTor.exe.config, where setup.sh writes it), so
    // the window runs here in a domain configured as TelsaTor.exe is.
    [Fact]
    public void TestEmailIsSentToTheAddressTyped()
    {
        string to = Engine.Unique("mail").ToLower() + "@mail.example";
        string bin = AppDomain.CurrentDomain.BaseDirectory;
        // The domain gets the program's folder and configuration file, so the configuration it
        // reads is TelsaTor.exe.config.
        AppDomain program = AppDomain.CreateDomain("TelsaTor", null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = Path.Combine(bin, "TelsaTor.exe.config") });
        string[] said;
        try
        {
            // Values cross between domains through SetData and GetData, because SendTestEmail is a
            // static method with no captured state.
            program.SetData("to", to);
            program.DoCallBack(SendTestEmail);
            said = (string[])program.GetData("said");
        }
        finally
        {
            // Unloading in finally removes the domain even when the callback throws.
            AppDomain.Unload(program);
        }

        Assert.Equal(new[] { "Message Sent" }, said);
        // Sent mail is written as .eml files under the run folder's smtp directory. One of them
        // must contain the address typed.
        Assert.Contains(Directory.GetFiles(Path.Combine(Engine.RunDir, "smtp"), "*.eml"), f => File.ReadAllText(f).Contains(to));
    }

    private static void SendTestEmail()
    {
        // The single answer is the address, typed into the input box the button opens.
        AppDomain.CurrentDomain.SetData("said", OnWindow(form => Call(form, "buttonTestEmailNow_Click"), (string)AppDomain.CurrentDomain.GetData("to")).ToArray());
    }

    [Fact]
    public void AboutShowsTheProgramsBox()
    {
        // The About box is not a message box, so it is read by its title and closed.
        Assert.Equal(new[] { "About TelsaTor" }, OnWindow(form => Call(form, "aboutTelsaTorToolStripMenuItem_Click")));
    }

    // Help > Request Security Key: the key typed is stored where the licence check reads it, and the check still
    // refuses it (a key that does not decrypt throws there, as it does in Form1_Load, which then ends the program).
    [Fact]
    public void LicenceKeyEntryStoresTheKeyTypedAndTheCheckRefusesIt()
    {
        const string Monitor = @"SOFTWARE\obnolix\PDCGateway\Monitor";
        // The current value is kept so the job can restore it. A null value means none existed,
        // and the value is then deleted instead.
        object before = Registry.CurrentUser.CreateSubKey(Monitor).GetValue("SecurityKey");
        Exception refused = null;
        string stored = null;
        OnWindow(form =>
        {
            // Record.Exception keeps the throw from ending the job before the registry is
            // restored.
            refused = Record.Exception(() => Call(form, "requestSecurityKeyToolStripMenuItem_Click"));
            using (RegistryKey monitor = Registry.CurrentUser.OpenSubKey(Monitor, true))
            {
                stored = (string)monitor.GetValue("SecurityKey");
                if (before == null)
                {
                    monitor.DeleteValue("SecurityKey");
                }
                else
                {
                    monitor.SetValue("SecurityKey", before);
                }
            }
        }, "NOT-A-VALID-KEY");

        Assert.Equal("NOT-A-VALID-KEY", stored);
        Assert.IsType<FormatException>(refused);
    }
}
