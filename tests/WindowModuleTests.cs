using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelsaTor;
using Xunit;
using static Window;

// TelsaTor's data grids, the timesheet viewer and the module forms of its Local Server menu, from the window connected
// to the stand-in database (as WindowTests does, behind the licence check), against the SaaSHR and PeopleSoft stand-ins.
[Collection("Engine")]
public class WindowModuleTests
{
    private readonly List<string> shown = new List<string>();

    // Runs act on the window connected (tests/Window.cs); each modal form opened meanwhile goes to dialog once, then
    // is closed; a message box is kept in shown and answered Yes or OK.
    private void OnWindow(Action<Form1> act, Action<Form> dialog = null)
    {
        shown.AddRange(Window.OnWindow(act, dialog));
    }

    private static T Get<T>(Control form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    private static string Rows(DataGridView grid, params string[] columns)
    {
        return string.Join(";", grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
            .Select(r => string.Join("|", columns.Select(c => Convert.ToString(r.Cells[c].Value)))));
    }

    [Fact]
    public void PunchesGridShowsTheFilteredPunchesAndWritesAnEditedCell()
    {
        string device = Engine.Unique("W");
        foreach (string emid in new[] { "7001", "7002" })
        {
            Engine.Scalar("INSERT INTO CLOCKPUNCH (GWSTAT, DEVICEID, EMID, LOCL, COLLECTDTM) VALUES ('DONE', @p0, @p1, '2026-03-02T08:00:00', GETDATE())", device, emid);
        }
        string count = null, rows = null;
        OnWindow(form =>
        {
            Get<TextBox>(form, "textBoxClockPunches").Text = device;
            Get<TextBox>(form, "textBoxEmployeePunches").Text = "7002";
            Call(form, "buttonPunchesRefresh_Click");
            count = Get<TextBox>(form, "textBox5").Text;
            var grid = Get<DataGridView>(form, "dataGridViewPunches");
            rows = Rows(grid, "EMID", "DEVICEID", "GWSTAT");
            grid.CurrentCell = grid.Rows[0].Cells["GWSTAT"];
            grid.CurrentCell.Value = "HOLD";
        });

        Assert.Empty(shown);
        Assert.Equal("1", count);
        Assert.Equal("7002|" + device + "|DONE", rows);
        Assert.Equal("7001|DONE;7002|HOLD", Engine.Rows("SELECT EMID, GWSTAT FROM CLOCKPUNCH WHERE DEVICEID = @p0 ORDER BY EMID", device));
    }

    [Fact]
    public void EmployeesGridFiltersByStatusAndANewRowIsInserted()
    {
        string status = Engine.Unique("E");
        Engine.Scalar("INSERT INTO HRCC1DNPERSO (GWSTAT, PERNO, EDIT_NAME) VALUES (@p0, 'W7001', 'Grid Gail')", status);
        string perno = Engine.Unique("N");
        string count = null, rows = null;
        OnWindow(form =>
        {
            form.Handle.ToString();
            Get<TextBox>(form, "textBoxGWSTATEmployees").Text = status;
            Call(form, "buttonRefreshEmployees_Click");
            count = Get<TextBox>(form, "textBox6").Text;
            var grid = Get<DataGridView>(form, "dataGridViewEmployees");
            rows = Rows(grid, "PERNO", "EDIT_NAME");
            // A value typed into the grid's new row, the cell then left for another (the window's handle made, as when
            // shown, for the reload it defers until the edit has ended).
            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["PERNO"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = perno;
            grid.CurrentCell = grid.Rows[0].Cells["PERNO"];
            Application.DoEvents();
            rows += ";" + grid.IsCurrentCellInEditMode;
        });

        Assert.Empty(shown);
        Assert.Equal("1|W7001|Grid Gail;False", count + "|" + rows);
        Assert.Equal("1", Engine.Rows("SELECT COUNT(*) FROM HRCC1DNPERSO WHERE PERNO = @p0", perno));

        // Of two selected rows, OK to the grid's question for one deletes that one only.
        Engine.Scalar("INSERT INTO HRCC1DNPERSO (GWSTAT, PERNO, EDIT_NAME) VALUES (@p0, 'W7002', 'Grid Glen')", status);
        OnWindow(form =>
        {
            Get<TextBox>(form, "textBoxGWSTATEmployees").Text = status;
            Call(form, "buttonRefreshEmployees_Click");
            var grid = Get<DataGridView>(form, "dataGridViewEmployees");
            grid.Rows[0].Selected = grid.Rows[1].Selected = true;
            Call(form, "dataGridViewEmployees_UserDeletingRow", grid, new DataGridViewRowCancelEventArgs(grid.Rows[0]));
        });
        Assert.Equal("1", Engine.Rows("SELECT COUNT(*) FROM HRCC1DNPERSO WHERE GWSTAT = @p0", status));
    }

    [Fact]
    public void TimesheetFromTheEmployeesGridTotalsTheDaysWithOvertimeOverEightHours()
    {
        string perno = Engine.Unique("T");
        Engine.Scalar("INSERT INTO HRCC1DNPERSO (GWSTAT, PERNO, EDIT_NAME, TIMEID_NO) VALUES (@p0, @p1, @p1, '7101')", perno, perno);
        Engine.Scalar("INSERT INTO PAYPERIODS (STARTDATE, ENDDATE) VALUES (@p0, @p1)", DateTime.Today.AddDays(-3), DateTime.Today.AddDays(4));
        foreach (string[] pair in new[] { new[] { "08:00", "12:00" }, new[] { "12:30", "18:00" } })
        {
            Engine.Scalar("INSERT INTO TIMEPAIRS (GWSTAT, EMPLOYEENUMBER, WORKDATESTART, STARTTIME, WORKDATEEND, ENDTIME) VALUES ('INIT', @p0, @p1, @p2, @p1, @p3)",
                perno, DateTime.Today.AddDays(-1), pair[0], pair[1]);
        }
        string totals = null, rows = null;
        OnWindow(form =>
        {
            Get<TextBox>(form, "textBoxGWSTATEmployees").Text = perno;
            Call(form, "buttonRefreshEmployees_Click");
            var grid = Get<DataGridView>(form, "dataGridViewEmployees");
            grid.CurrentCell = grid.Rows[0].Cells["PERNO"];
            Call(form, "timesheetToolStripMenuItem_Click");
            using (Form viewer = Application.OpenForms.OfType<TimeSheetViewer>().Last())
            {
                totals = string.Join("|", new[] { "Total", "Regular", "OT" }.Select(t => Get<TextBox>(viewer, "textBox" + t + "HoursDisplayed").Text));
                rows = Rows(Get<DataGridView>(viewer, "dataGridViewWeekTimesheet"), "STARTTIME", "ENDTIME", "TOTALHOURS", "REGULARHOURS", "OT_HOURS");
            }
        });

        Assert.Empty(shown);
        Assert.Equal("9.5|8|1.5", totals);
        Assert.Equal("08:00:00|12:00:00|4|4|0;12:30:00|18:00:00|5.5|4|1.5", rows);

        // With overtime over 8 hours a day saved off, the day's hours are all regular.
        Engine.Scalar("INSERT INTO PDC_GLOB (FNAM, FVAL, CLNT, ENCRYPT) VALUES ('TS_OT_OVER_8', 'False', '0', 0)");
        try
        {
            OnWindow(form =>
            {
                Get<TextBox>(form, "textBoxGWSTATEmployees").Text = perno;
                Call(form, "buttonRefreshEmployees_Click");
                var grid = Get<DataGridView>(form, "dataGridViewEmployees");
                grid.CurrentCell = grid.Rows[0].Cells["PERNO"];
                Call(form, "timesheetToolStripMenuItem_Click");
                using (Form viewer = Application.OpenForms.OfType<TimeSheetViewer>().Last())
                {
                    totals = string.Join("|", new[] { "Total", "Regular", "OT" }.Select(t => Get<TextBox>(viewer, "textBox" + t + "HoursDisplayed").Text));
                }
            });
        }
        finally
        {
            Engine.Scalar("DELETE FROM PDC_GLOB WHERE FNAM = 'TS_OT_OVER_8'");
        }
        Assert.Equal("9.5|9.5|0", totals);
    }

    // Local Server > Kronos Ready Module, its settings typed in: the settings tab's text boxes, then act.
    private void OnKronosReadyModule(string password, Action<Form> act)
    {
        OnWindow(form => Call(form, "kronosReadyModuleToolStripMenuItem_Click"), module =>
        {
            Get<TextBox>(module, "textBoxURL").Text = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("SAASHR_PORT") ?? "8091") + "/ta/GATEWAY.soap";
            Get<TextBox>(module, "textBoxUserId").Text = "gateway";
            Get<TextBox>(module, "textBoxPassword").Text = password;
            act(module);
        });
    }

    [Fact]
    public void KronosReadyModuleSavesItsSettingsAndCallsWorkforceReady()
    {
        // The module's fixed sample punch, sent anew.
        string imported = Path.Combine(Engine.RunDir, "saashr", "punches.csv");
        if (File.Exists(imported))
        {
            File.WriteAllLines(imported, File.ReadAllLines(imported).Where(l => !l.StartsWith("654321,")));
        }
        string status = Engine.Unique("K");
        Engine.Scalar("INSERT INTO WORKFORCEREADYPUNCH (GWSTAT, BadgeId, EIN, [LocalTime]) VALUES (@p0, '000101', 'E1001', GETDATE())", status);
        string[] said = null;
        string report = null, punches = null;
        OnKronosReadyModule("gateway-secret", module =>
        {
            Call(module, "button2_Click");
            Call(module, "button1_Click");
            Call(module, "button3_Click");
            Call(module, "buttonGetAcuityEpmployees_Click");
            Get<TextBox>(module, "textBoxGWSTATPunches").Text = status;
            Call(module, "button4_Click_1");
            said = Get<ListBox>(module, "listBox1").Items.Cast<object>().Select(Convert.ToString).ToArray();
            report = Get<TextBox>(module, "textBoxResult").Text;
            DataGridView grid = Get<DataGridView>(module, "dataGridViewWFRPunches");
            punches = Rows(grid, "BadgeId", "EIN");
            // A value typed into a row that has no record yet writes nothing.
            grid.CurrentCell = grid.Rows[grid.Rows.Add()].Cells["EIN"];
            grid.CurrentCell.Value = "E1002";
        });

        Assert.Empty(shown);
        Assert.Equal("Hello World, gateway", said[0]);
        Assert.Equal(new[] { "Post punches...", "2 | INFO | PunchImported | Punch imported.", "2 | INFO | NumRowsNotProcessed | 0 of 1 rows not processed.", "Querying employees...", "OK" }, said.Skip(2));
        Assert.Contains("654321,2015-10-26 17:00,OUT,APS5866 Sample Company,", File.ReadAllText(imported));
        Assert.Contains("&lt;col&gt;Clark&lt;/col&gt;&lt;col&gt;Cara&lt;/col&gt;&lt;col&gt;E1003&lt;/col&gt;&lt;col&gt;654321&lt;/col&gt;", report);
        Assert.Equal("000101|E1001", punches);
        Assert.Equal("000101|E1001", Engine.Rows("SELECT BadgeId, EIN FROM WORKFORCEREADYPUNCH WHERE GWSTAT = @p0", status));
        // The password is stored encrypted, and the engine reads it back.
        Assert.Equal("True", Engine.Rows("SELECT ENCRYPT FROM PDC_GLOB WHERE FNAM = 'WORKFORCE_READY_PASSWORD'"));
        PDCScriptAPI.API.CString = Engine.CString;
        Assert.Equal("gateway-secret", PDCScriptAPI.API.GetFromGlob("WORKFORCE_READY_PASSWORD"));
    }

    [Fact]
    public void KronosReadyModuleShowsTheFaultOfARefusedPassword()
    {
        string error = null, report = null;
        OnKronosReadyModule("wrong", module =>
        {
            Call(module, "button1_Click");
            Call(module, "buttonGetAcuityEpmployees_Click");
            error = Get<TextBox>(module, "textBox2").Text;
            report = Get<TextBox>(module, "textBoxResult").Text;
        });

        Assert.StartsWith("SoapHeaderException System.Web.Services.Protocols.SoapHeaderException: The security token could not be authenticated or authorized: wrong user name or password.", error);
        Assert.Contains("<faultstring>The security token could not be authenticated or authorized: wrong user name or password.</faultstring>", report);

        // An error page that is not XML, and a URL left blank, are shown as they come.
        string url = Engine.ErrorPageServer(), blank = null;
        OnKronosReadyModule("gateway-secret", module =>
        {
            Get<TextBox>(module, "textBoxURL").Text = url;
            Call(module, "button1_Click");
            Call(module, "buttonGetAcuityEpmployees_Click");
            error = Get<TextBox>(module, "textBox2").Text;
            report = Get<TextBox>(module, "textBoxResult").Text;
            Get<TextBox>(module, "textBoxURL").Text = "";
            Call(module, "buttonGetAcuityEpmployees_Click");
            blank = Get<TextBox>(module, "textBoxResult").Text;
        });
        Assert.StartsWith("The request failed with HTTP status", error);
        Assert.Equal("<html><body>Bad Gateway<br></html>", report);
        Assert.NotEqual(report, blank);
    }

    // A PeopleSoft punch alone in INIT; returns its GWID.
    private static int PeopleSoftPunch(DateTime time)
    {
        Engine.Scalar("UPDATE PEOPLESOFTPUNCH SET GWSTAT = 'OLD' WHERE GWSTAT = 'INIT'");
        return Convert.ToInt32(Engine.Scalar("INSERT INTO PEOPLESOFTPUNCH (GWSTAT, BADGEID, DEVICEID, TYPE, JOBCODE, PUNCHTIME) OUTPUT INSERTED.GWID VALUES ('INIT', '2001', 'TCD9', 'IN', '0', @p0)", time));
    }

    [Fact]
    public void PeopleSoftModuleSendsTheTopPunchAndKeepsItsTransactionId()
    {
        DateTime time = new DateTime(2000, 1, 1).AddMinutes(new Random().Next(10000000));
        int gwid = PeopleSoftPunch(time);
        string settings = null, result = null;
        OnWindow(form => Call(form, "peopleSoftModuleToolStripMenuItem_Click"), module =>
        {
            settings = Get<TextBox>(module, "textBoxDESTINATIONNODE").Text + " " + Get<TextBox>(module, "textBoxURL").Text;
            Call(module, "button1_Click");
            result = Get<TextBox>(module, "textBox2").Text;
        });

        Assert.Equal("PSFT_HR http://127.0.0.1:" + (Environment.GetEnvironmentVariable("PEOPLESOFT_PORT") ?? "8094") + "/ib", settings);
        Assert.Equal("S-PushKronosWorkforceReadyPunches - 1 punch. ", result);
        string[] row = Engine.Rows("SELECT GWSTAT, MESSAGE, STATUSCODE, TRANSACTIONID FROM PEOPLESOFTPUNCH WHERE GWID = @p0", gwid).Split('|');
        Assert.StartsWith("SENDING @ ", row[0]);
        Assert.Equal("success|0", row[1] + "|" + row[2]);
        Assert.Contains("<BADGE_ID>2001</BADGE_ID><EMPL_RCD>0</EMPL_RCD><PUNCH_DTTM>" + time.ToString("yyyy-MM-ddTHH:mm:ss.000000zz00") + "</PUNCH_DTTM><PUNCH_TYPE>0</PUNCH_TYPE><OVERRIDE_RSN_CD>IN</OVERRIDE_RSN_CD><TCD_ID>TCD9</TCD_ID>",
            File.ReadAllText(Path.Combine(Engine.RunDir, "peoplesoft", "requests", row[3] + ".xml")));
    }

    [Fact]
    public void PeopleSoftPunchRefusedGoesBackToInitAndAnEmptyUrlLeavesItSending()
    {
        int gwid = PeopleSoftPunch(DateTime.Now);
        var results = new List<string>();
        OnWindow(form => Call(form, "peopleSoftModuleToolStripMenuItem_Click"), module =>
        {
            Get<TextBox>(module, "textBoxDESTINATIONNODE").Text = "NOWHERE";
            Call(module, "button1_Click");
            results.Add(Get<TextBox>(module, "textBox2").Text + "|" + Engine.Rows("SELECT GWSTAT, MESSAGE FROM PEOPLESOFTPUNCH WHERE GWID = @p0", gwid));
            // Nothing listening: Mono's words for it are no XML reply, and the punch goes back to INIT too.
            Get<TextBox>(module, "textBoxURL").Text = "http://127.0.0.1:1/ib";
            Call(module, "button1_Click");
            results.Add(Engine.Rows("SELECT GWSTAT FROM PEOPLESOFTPUNCH WHERE GWID = @p0", gwid));
            Get<TextBox>(module, "textBoxURL").Text = "";
            Call(module, "button1_Click");
            results.Add(Get<TextBox>(module, "textBox2").Text);
        });

        Assert.Equal("S-PushKronosWorkforceReadyPunches - 0 punch. |INIT|error", results[0]);
        Assert.Equal("INIT", results[1]);
        Assert.StartsWith("'PushPeopleSoftPunches Error: ", results[2]);
        Assert.StartsWith("SENDING @ ", Engine.Rows("SELECT GWSTAT FROM PEOPLESOFTPUNCH WHERE GWID = @p0", gwid));
    }

    [Fact]
    public void AcuityAndInforModulesStoreTheirPasswordsEncryptedForTheEngine()
    {
        var settings = new List<string>();
        try
        {
            OnWindow(form =>
            {
                Call(form, "acuityModuleToolStripMenuItem_Click");
                Call(form, "inforModuleToolStripMenuItem_Click");
            }, module =>
            {
                settings.Add(string.Join(" ", new[] { "URL", "UserId", "Password" }.Select(t => Get<TextBox>(module, "textBox" + t).Text)));
                Call(module, "buttonSave_Click");
            });

            Assert.Equal(new[] { "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("ACUITY_PORT") ?? "8092") + "/ gateway@mail.example acuity-secret",
                "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("INFOR_PORT") ?? "8093") + "/services gateway infor-secret" }, settings);
            Assert.Equal("ACUITY_PASSWORD|True;INFOR_PASSWORD|True", Engine.Rows("SELECT FNAM, ENCRYPT FROM PDC_GLOB WHERE FNAM IN ('ACUITY_PASSWORD', 'INFOR_PASSWORD') AND FVAL NOT LIKE '%secret' ORDER BY FNAM"));
            PDCScriptAPI.API.CString = Engine.CString;
            Assert.Equal("acuity-secret infor-secret", PDCScriptAPI.API.GetFromGlob("ACUITY_PASSWORD") + " " + PDCScriptAPI.API.GetFromGlob("INFOR_PASSWORD"));
        }
        finally
        {
            // The other tests' settings, as setup.sh writes them.
            Engine.Scalar("UPDATE PDC_GLOB SET FVAL = 'acuity-secret', ENCRYPT = 0 WHERE FNAM = 'ACUITY_PASSWORD'");
            Engine.Scalar("UPDATE PDC_GLOB SET FVAL = 'infor-secret', ENCRYPT = 0 WHERE FNAM = 'INFOR_PASSWORD'");
        }
    }
}
