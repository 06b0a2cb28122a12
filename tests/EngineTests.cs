using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using GatewayController1;
using Xunit;

// The engine's jobs, each run through GatewayController1's Main as its users start it.
[Collection("Engine")]
public class EngineTests
{
    private static string Table(string prefix, string columns)
    {
        string name = Engine.Unique(prefix);
        Engine.Scalar("CREATE TABLE " + name + " (" + columns + ")");
        return name;
    }

    private static string Source(params string[] empnoName)
    {
        string src = Table("SRC", "GWID int IDENTITY(1,1) PRIMARY KEY, GWSTAT nvarchar(60), EMPNO nvarchar(10), NAME nvarchar(50)");
        for (int i = 0; i < empnoName.Length; i += 2)
        {
            Engine.Scalar("INSERT INTO " + src + " (GWSTAT, EMPNO, NAME) VALUES ('INIT', @p0, @p1)", empnoName[i], empnoName[i + 1]);
        }
        return src;
    }

    private static int LastPsid(int prid)
    {
        return Convert.ToInt32(Engine.Scalar("SELECT MAX(ID) FROM PSID WHERE PRID = @p0", prid));
    }

    [Fact]
    public void DbToDbMapUpsertsByKeyStampsTheSourceAndRunsFieldScripts()
    {
        string src = Source("1", "ann lee", "2", "bob ray");
        string dst = Table("DST", "EMPNO nvarchar(10), FULLNAME nvarchar(50), SITE nvarchar(10)");
        Engine.Scalar("INSERT INTO " + dst + " (EMPNO, FULLNAME) VALUES ('2', 'old')");
        int upper = Engine.Script("1", "outvalue = UCase(invalue) & \"/\" & xmlin.SelectSingleNode(\"//EMPNO\").InnerText");
        int ib = Engine.Cpnt("I", 8, 4, "[gateway CS]", "SELECT * FROM " + src + " WHERE GWSTAT = 'INIT'", "PSID", "", "", src);
        int ob = Engine.Cpnt("O", 8, 4, "[gateway CS]", "", "", "", "", dst, "EMPNO*", "FULLNAME", "SITE");
        int prid = Engine.Map(ib, ob, "EMPNO>EMPNO", "NAME>FULLNAME@" + upper, ">SITE=HQ");

        Assert.Equal("S - DB_IN_to_DB_OUT Processed 1 inserted records and 1 updated records", Engine.Run(prid));
        Assert.Equal("1|ANN LEE/1|HQ;2|BOB RAY/2|HQ", Engine.Rows("SELECT EMPNO, FULLNAME, SITE FROM " + dst + " ORDER BY EMPNO"));
        string psid = LastPsid(prid).ToString();
        Assert.Equal(psid + ";" + psid, Engine.Rows("SELECT GWSTAT FROM " + src + " ORDER BY GWID"));

        // A row with no key after a keyed one is inserted.
        Engine.Scalar("INSERT INTO " + src + " (GWSTAT, EMPNO, NAME) VALUES ('INIT', '3', 'cy')");
        Engine.Scalar("INSERT INTO " + src + " (GWSTAT, EMPNO, NAME) VALUES ('INIT', '', 'dee')");
        Assert.Equal("S - DB_IN_to_DB_OUT Processed 2 inserted records and 0 updated records", Engine.Run(prid));

        // A mySQL target is written over a MySQL connection; quotes and backslashes are kept.
        Engine.Scalar("UPDATE CPNT SET ABNM = 'mySQL', CLOC = @p1 WHERE ID = @p0", ob, Engine.MySql);
        Engine.Scalar("INSERT INTO " + src + " (GWSTAT, EMPNO, NAME) VALUES ('INIT', '1', @p0), ('INIT', '4', @p1)", "a\\n", "o'k");
        Assert.Equal("S - DB_IN_to_DB_OUT Processed 1 inserted records and 1 updated records", Engine.Run(prid));
        Assert.Equal("A\\N/1;O'K/4", Engine.Rows("SELECT FULLNAME FROM " + dst + " WHERE EMPNO IN ('1', '4') ORDER BY EMPNO"));
    }

    [Fact]
    public void ChildrenRunInOrderWhenTheResultStartsWithTheirRsltAndGetTheScriptsPost()
    {
        string src = Source("1", "ann", "2", "bob");
        string dst = Table("DST", "EMPNO nvarchar(10), FULLNAME nvarchar(50)");
        int root = Engine.Prcs(5, 0);
        int pick = Engine.Script("3", "OutCode = \"S - picked after \" & InCode\r\nOutData = \"SELECT * FROM " + src + " WHERE EMPNO = '2'\"");
        int script = Engine.Prcs(2, root, scid: pick);
        int ib = Engine.Cpnt("I", 8, 4, "[gateway CS]", "SELECT * FROM " + src, "", "", "", src);
        int ob = Engine.Cpnt("O", 8, 4, "[gateway CS]", "", "", "", "", dst, "EMPNO*", "FULLNAME");
        int map = Engine.Map(ib, ob, "EMPNO>EMPNO", "NAME>FULLNAME");
        Engine.Scalar("UPDATE PRCS SET PCID = @p0 WHERE ID = @p1", script, map);
        int disabled = Engine.Prcs(5, root, enbl: "F");
        int onError = Engine.Prcs(5, root, rslt: "E");

        Assert.StartsWith("S - Trigger", Engine.Run(root));

        Assert.Equal("S - picked after " + Engine.Result(root), Engine.Result(script));
        Assert.Equal("S - DB_IN_to_DB_OUT Processed 1 inserted records and 0 updated records", Engine.Result(map));
        Assert.Equal("2|bob", Engine.Rows("SELECT EMPNO, FULLNAME FROM " + dst));
        Assert.Equal("0", Engine.Rows("SELECT COUNT(*) FROM PSID WHERE PRID = @p0 OR PRID = @p1", disabled, onError));
    }

    [Fact]
    public void TheControllerRunsItsQueueAndDueTimersButNotADisabledProcess()
    {
        int queued = Engine.Prcs(5, 0);
        int disabled = Engine.Prcs(5, 0, enbl: "F");
        int timed = Engine.Prcs(5, 0);
        int timer = Engine.Insert("TIMR", "PRID, TIVL, TVAL, DTTM, DSCR, ENBL, CLNT, THRD", timed, 3, 1, DateTime.Now.AddDays(-1).AddMinutes(-1), "daily", 1, "100", 0);
        string controller = Program.ReadValueFromSubKey("Engine", "ControllerKey");
        foreach (int prid in new[] { queued, disabled })
        {
            // As the admin window's Run Now adds it.
            Engine.Insert("PEND", "PRID, DSCR, THRD, ADTM, TYPE", prid.ToString(), "run now", "0", DateTime.Now.ToString(), controller);
        }

        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GatewayController1.exe");
        var start = new ProcessStartInfo("mono", "\"" + exe + "\"") { WorkingDirectory = Path.GetDirectoryName(exe), UseShellExecute = false, RedirectStandardOutput = true };
        using (Process controllerProcess = Process.Start(start))
        {
            try
            {
                for (int i = 0; i < 120 && (Engine.Result(queued) == "" || Engine.Result(timed) == "" || Engine.Rows("SELECT ID FROM PEND WHERE PRID IN (@p0, @p1)", queued, disabled) != ""); i++)
                {
                    Thread.Sleep(500);
                }
            }
            finally
            {
                controllerProcess.Kill();
            }
        }

        Assert.StartsWith("S - Trigger", Engine.Result(queued));
        Assert.StartsWith("S - Trigger", Engine.Result(timed));
        Assert.Equal("", Engine.Result(disabled));
        Assert.Equal("", Engine.Rows("SELECT ID FROM PEND WHERE PRID IN (@p0, @p1, @p2)", queued, disabled, timed));
        Assert.True((DateTime)Engine.Scalar("SELECT DTTM FROM TIMR WHERE ID = @p0", timer) > DateTime.Now.AddHours(23));
    }

    [Fact]
    public void DelimitedFilesFromAFolderAndFromSftpAreUpsertedAndArchived()
    {
        string dst = Table("DST", "EMPNO nvarchar(10), FULLNAME nvarchar(50)");
        string folder = Engine.Folder("in"), archive = Engine.Folder("archive"), remote = Engine.SftpFolder();
        File.WriteAllText(Path.Combine(folder, "a.csv"), "1,ann\n2,bob\n");
        File.WriteAllText(Path.Combine(remote, "b.csv"), "2,bobby\n3,cy\n");
        int ob = Engine.Cpnt("O", 8, 4, "[gateway CS]", "", "", "", "", dst, "EMPNO*", "FULLNAME");
        int local = Engine.Map(Engine.Cpnt("I", 4, 1, folder, "", "*.csv", archive, "44", "EMP", "EMPNO", "NAME"), ob, "EMPNO>EMPNO", "NAME>FULLNAME");
        int sftp = Engine.Map(Engine.SftpCpnt("I", 4, "", archive, "44", remote, "EMP", "EMPNO", "NAME"), ob, "EMPNO>EMPNO", "NAME>FULLNAME");

        Assert.Equal("S - DELIM_FILE_IN_to_DB_OUT Processed 2 inserted records and 0 updated records", Engine.Run(local));
        Assert.Equal("S - DELIM_FILE_IN_to_DB_OUT Processed 1 inserted records and 1 updated records", Engine.Run(sftp));

        Assert.Equal("1|ann;2|bobby;3|cy", Engine.Rows("SELECT EMPNO, FULLNAME FROM " + dst + " ORDER BY EMPNO"));
        Assert.Empty(Directory.GetFiles(folder));
        Assert.Empty(Directory.GetFiles(remote));
        Assert.Equal(2, Directory.GetFiles(archive).Length);
        Assert.StartsWith("N", Engine.Run(local));

        // A line with a field more than the layout, and one with no key after a keyed one.
        File.WriteAllText(Path.Combine(folder, "c.csv"), "4,dee,x\n,eve\n");
        Assert.Equal("S - DELIM_FILE_IN_to_DB_OUT Processed 2 inserted records and 0 updated records", Engine.Run(local));
        Assert.Equal("|eve;1|ann;2|bobby;3|cy;4|dee", Engine.Rows("SELECT EMPNO, FULLNAME FROM " + dst + " ORDER BY EMPNO"));
        // A mySQL target, over a MySQL connection, gets a new row once and an update; quotes and backslashes are kept.
        Engine.Scalar("UPDATE CPNT SET ABNM = 'mySQL', CLOC = @p1 WHERE ID = @p0", ob, Engine.MySql);
        File.WriteAllText(Path.Combine(folder, "d.csv"), "5,fay\n2,b\\o'b\n");
        Assert.Equal("S - DELIM_FILE_IN_to_DB_OUT Processed 1 inserted records and 1 updated records", Engine.Run(local));
        Assert.Equal("1", Engine.Rows("SELECT COUNT(*) FROM " + dst + " WHERE EMPNO = '5'"));
        Assert.Equal("b\\o'b", Engine.Rows("SELECT FULLNAME FROM " + dst + " WHERE EMPNO = '2'"));
    }

    [Fact]
    public void DbRowsAreWrittenToADelimitedFileAndAFixedLengthFileSentBySftp()
    {
        string src = Source("1", "ann", "2", "bob");
        string folder = Engine.Folder("out"), remote = Engine.SftpFolder();
        int ib = Engine.Cpnt("I", 8, 4, "[gateway CS]", "SELECT * FROM " + src + " WHERE GWSTAT = 'INIT' ORDER BY GWID", "'SENT'", "", "", src);
        int local = Engine.Map(ib, Engine.Cpnt("O", 4, 1, folder, "", "'emp.csv'", "", "44", "EMP", "EMPNO", "NAME"), "EMPNO>EMPNO", "NAME>NAME");
        int ob = Engine.SftpCpnt("O", 3, "'emp.dat'", "", "", remote, "EMP", "EMPNO:3", "NAME:6");
        int sftp = Engine.Map(ib, ob, "EMPNO>EMPNO", "NAME>NAME");

        Assert.Equal("S - DB_IN to FILE_OUT Processed 2 records", Engine.Run(local));
        Assert.Equal("1,ann\n2,bob\n", File.ReadAllText(Path.Combine(folder, "emp.csv")));
        Assert.Equal("SENT;SENT", Engine.Rows("SELECT GWSTAT FROM " + src));

        Engine.Scalar("UPDATE " + src + " SET GWSTAT = 'INIT'");
        Assert.Equal("S - DB_IN to FILE_OUT Processed 2 records - successful SFTP - Local file deleted", Engine.Run(sftp));
        Assert.Equal("  1   ann\n  2   bob\n", File.ReadAllText(Path.Combine(remote, "emp.dat")));

        Engine.Scalar("UPDATE " + src + " SET GWSTAT = 'INIT'");
        Engine.Scalar("UPDATE CPNT SET BAG2 = @p0 WHERE ID = @p1", "wrong", ob);
        Assert.Contains("FAILED SFTP PROCESS", Engine.Run(sftp));
        Assert.Contains("E-Authentication failed", File.ReadAllText(Path.Combine(Program.LogFilePath, "TranslationError.txt")));
    }

    [Fact]
    public void FixedLengthFilesAreReadIntoTheDatabaseAndIntoADelimitedFile()
    {
        string dst = Table("DST", "EMPNO nvarchar(10), FULLNAME nvarchar(50)");
        string folder = Engine.Folder("fixed"), archive = Engine.Folder("archive"), outFolder = Engine.Folder("out");
        File.WriteAllText(Path.Combine(folder, "emp.dat"), "001ann   \n002bob   \n");
        int ob = Engine.Cpnt("O", 8, 4, "[gateway CS]", "", "", "", "", dst, "EMPNO*", "FULLNAME");
        int toDb = Engine.Map(Engine.Cpnt("I", 3, 1, folder, "", "emp.dat", "", "", "EMP", "EMPNO:3", "NAME:6"), ob, "EMPNO>EMPNO", "NAME>FULLNAME");
        int toFile = Engine.Map(Engine.Cpnt("I", 3, 1, folder, "", "*.dat", archive, "", "EMP", "EMPNO:3", "NAME:6"),
            Engine.Cpnt("O", 4, 1, outFolder, "", "'emp.csv'", "", "59", "EMP", "NAME", "EMPNO"), "NAME>NAME", "EMPNO>EMPNO");

        Assert.StartsWith("S", Engine.Run(toDb));
        Assert.Equal("001|ann;002|bob", Engine.Rows("SELECT EMPNO, FULLNAME FROM " + dst + " ORDER BY EMPNO"));

        Assert.StartsWith("S - FIXEDLENGTH_FILE_IN_to_File_OUT Processed 2 records", Engine.Run(toFile));
        Assert.Equal("ann;001\nbob;002\n", File.ReadAllText(Path.Combine(outFolder, "emp.csv")));
        Assert.Single(Directory.GetFiles(archive));

        // A line with no key after a keyed one is inserted.
        File.WriteAllText(Path.Combine(folder, "emp.dat"), "003cy    \n   dee   \n");
        Assert.Equal("S - FIXEDLENGTH_FILE_IN_to_DB_OUT Processed 2 inserted records and 0 updated records", Engine.Run(toDb));

        // A mySQL target is written over a MySQL connection; quotes and backslashes are kept.
        Engine.Scalar("UPDATE CPNT SET ABNM = 'mySQL', CLOC = @p1 WHERE ID = @p0", ob, Engine.MySql);
        File.WriteAllText(Path.Combine(folder, "emp.dat"), "001a\\n'y \n004eve   \n");
        Assert.Equal("S - FIXEDLENGTH_FILE_IN_to_DB_OUT Processed 1 inserted records and 1 updated records", Engine.Run(toDb));
        Assert.Equal("001|a\\n'y;004|eve", Engine.Rows("SELECT EMPNO, FULLNAME FROM " + dst + " WHERE EMPNO IN ('001', '004') ORDER BY EMPNO"));
    }

    [Fact]
    public void AFixedLengthFileIsFetchedBySftpIntoTheDatabase()
    {
        string dst = Table("DST", "EMPNO nvarchar(10), FULLNAME nvarchar(50)"), remote = Engine.SftpFolder();
        File.WriteAllText(Path.Combine(remote, "emp.dat"), "001ann   \n002bob   \n");
        int ib = Engine.SftpCpnt("I", 3, "'" + Engine.Unique("emp") + ".dat'", "", "", remote, "EMP", "EMPNO:3", "NAME:6");
        int prid = Engine.Map(ib, Engine.Cpnt("O", 8, 4, "[gateway CS]", "", "", "", "", dst, "EMPNO*", "FULLNAME"), "EMPNO>EMPNO", "NAME>FULLNAME");

        Assert.Equal("S - FIXEDLENGTH_FILE_IN_to_DB_OUT Processed 2 inserted records and 0 updated records", Engine.Run(prid));
        Assert.Equal("001|ann;002|bob", Engine.Rows("SELECT EMPNO, FULLNAME FROM " + dst + " ORDER BY EMPNO"));
        Assert.Empty(Directory.GetFiles(remote));

        File.WriteAllText(Path.Combine(remote, "emp.dat"), "003cy    \n");
        Engine.Scalar("UPDATE CPNT SET BAG2 = @p0 WHERE ID = @p1", "wrong", ib);
        Assert.Equal("N- No files to process", Engine.Run(prid));
    }

    [Fact]
    public void TheErrorHandlerChildActsOnItsParentsFailure()
    {
        int ib = Engine.Cpnt("I", 8, 4, "[gateway CS]", "SELECT * FROM PRCS", "", "", "", "PRCS");
        int ob = Engine.Cpnt("O", 8, 4, "no such server", "", "", "", "", "PRCS", "ID*");
        int map = Engine.Map(ib, ob, "ID>ID");
        int handler = Engine.Prcs(15, map, rslt: "ERROR");
        string to = Engine.Unique("ops") + "@mail.example";
        Engine.Insert("PRCSERRHNDLR", "PRID, GWID, CLNT, ECONDITION, EVALUE, ACTION, EMAILDISTID, EMAILSUBJECT, EMAILBODY",
            map, 0, "100", "CONTAINS", "DB_OUT", "EMAILNOW", to, "Gateway error on [SERVERNAME]", "Failed: [ERROR MESSAGE]");

        Assert.StartsWith("ERROR DB_IN to DB_OUT->", Engine.Run(map));

        Assert.Equal("S |" + LastPsid(handler) + "| Processed Errors - EMAIL SENT - Record Error Count: 0", Engine.Result(handler));
        Assert.Contains("Emailed To: " + to, File.ReadAllText(Path.Combine(Program.LogFilePath, "Process_Error_Email_Log.txt")));
    }

    [Fact]
    public void TheSimulatedClockSendsItsInitPunchesToThePunchService()
    {
        _ = PunchReceiverTests.Listener.Value;
        string device = Engine.Unique("SIM");
        Engine.Scalar("INSERT INTO CLOCKS (DEVICENAME, IP, TYPE, ENBL) VALUES (@p0, '127.0.0.1', '4500', 1)", device);
        Engine.Scalar("DELETE FROM CLOCKSIMCONFIG");
        Engine.Scalar("INSERT INTO CLOCKSIMCONFIG (CollectionURL, DeviceStatus, DeviceID, LastIdCollected) VALUES ('http://127.0.0.1:8888/', '00080001', @p0, '')", device);
        Engine.Scalar("UPDATE CLOCKSIMPUNCH SET GWSTAT = 'OLD' WHERE GWSTAT = 'INIT'");
        foreach (string emid in new[] { "900001", "900002" })
        {
            Engine.Scalar("INSERT INTO CLOCKSIMPUNCH (GWSTAT, LOCL, TRXI, RTYP, RKEY, DSTF, PTYP, EMID, TOLA, FKEY, SUID, GATE) "
                + "VALUES ('INIT', '2026-12-14T08:01:00', '10', 'B', 'B', '0', '0', @p0, '||||IN||', '1', '98', '0')", emid);
        }

        Assert.Equal("S - Simulated Clock Sent 2 Punches", Engine.Run(Engine.Prcs(13, 0)));

        Assert.Equal("900001;900002", Engine.Rows("SELECT EMID FROM CLOCKPUNCH WHERE DEVICEID = @p0 ORDER BY EMID", device));
        Assert.Equal("0", Engine.Rows("SELECT COUNT(*) FROM CLOCKSIMPUNCH WHERE GWSTAT = 'INIT' OR GWSTAT LIKE 'SEND %'"));

        // A punch the service did not take goes back to INIT for the next run.
        Engine.Scalar("UPDATE CLOCKSIMCONFIG SET CollectionURL = 'http://127.0.0.1:1/'");
        Engine.Scalar("INSERT INTO CLOCKSIMPUNCH (GWSTAT, LOCL, TRXI, RTYP, RKEY, DSTF, PTYP, EMID, TOLA, FKEY, SUID, GATE) "
            + "VALUES ('INIT', '2026-12-14T08:03:00', '10', 'B', 'B', '0', '0', '900003', '||||IN||', '1', '98', '0')");
        Assert.StartsWith("ERROR SimClockSendPunches-> 1 Punches not accepted", Engine.Run(Engine.Prcs(13, 0)));
        Assert.Equal("900003", Engine.Rows("SELECT EMID FROM CLOCKSIMPUNCH WHERE GWSTAT = 'INIT'"));
    }

    // The Workforce Ready settings the jobs read from PDC_GLOB, pointing at the stand-in (stubs/SaasHR).
    private static void WorkforceReady(string password)
    {
        string[] settings = { "WORKFORCE_READY_URL_BASE", "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("SAASHR_PORT") ?? "8091") + "/ta/GATEWAY.soap",
            "WORKFORCE_READY_USER", "gateway", "WORKFORCE_READY_PASSWORD", password };
        for (int i = 0; i < settings.Length; i += 2)
        {
            Engine.Scalar("DELETE FROM PDC_GLOB WHERE FNAM = @p0", settings[i]);
            Engine.Scalar("INSERT INTO PDC_GLOB (FNAM, FVAL, CLNT, ENCRYPT) VALUES (@p0, @p1, '0', 0)", settings[i], settings[i + 1]);
        }
    }

    [Fact]
    public void WorkforceReadyPunchesAreImportedOnceAndAWrongPasswordMarksTheBatch()
    {
        WorkforceReady("gateway-secret");
        Engine.Scalar("UPDATE WORKFORCEREADYPUNCH SET GWSTAT = 'OLD' WHERE GWSTAT = 'INIT'");
        DateTime time = new DateTime(2000, 1, 1).AddMinutes(new Random().Next(10000000));
        Func<int> punch = () => (int)Engine.Scalar("INSERT INTO WORKFORCEREADYPUNCH (GWSTAT, BadgeId, EIN, [LocalTime]) OUTPUT INSERTED.GWID VALUES ('INIT', '000101', 'E1001', @p0)", time);
        int prid = Engine.Prcs(20, 0);
        // A run tags its batch with the time to the second: runs a second apart, as the job's comment asks.
        Func<string> run = () => { Thread.Sleep(1000); return Engine.Run(prid); };

        int first = punch();
        Assert.Equal("S-PushKronosWorkforceReadyPunches - 1 punches. 0 of 1 rows not processed.", run());
        Assert.Contains("000101," + time.ToString("yyyy-MM-dd HH:mm") + ",,E1001,", File.ReadAllText(Path.Combine(Engine.RunDir, "saashr", "punches.csv")));
        int again = punch();
        Assert.Equal("S-PushKronosWorkforceReadyPunches - 1 punches. 1 of 1 rows not processed.", run());
        Assert.Matches("^SENDING @ [0-9-]+\\|;SENDING @ [0-9-]+\\|WARNING \\| Punch previously imported\\.$",
            Engine.Rows("SELECT GWSTAT, MESSAGE FROM WORKFORCEREADYPUNCH WHERE GWID IN (@p0, @p1) ORDER BY GWID", first, again));

        WorkforceReady("wrong");
        int refused = punch();
        Assert.Matches("^E-PushKronosWorkforceReadyPunches Error: .*wrong user name or password\\. during [0-9]+ execution\\.$", run());
        Assert.Matches("^ERROR @ [0-9-]+\\|.*wrong user name or password\\.$", Engine.Rows("SELECT GWSTAT, MESSAGE FROM WORKFORCEREADYPUNCH WHERE GWID = @p0", refused));

        // Every waiting punch goes out in one run's batch.
        WorkforceReady("gateway-secret");
        time = time.AddMinutes(1);
        punch();
        time = time.AddMinutes(1);
        punch();
        Assert.Equal("S-PushKronosWorkforceReadyPunches - 2 punches. 0 of 2 rows not processed.", run());

        // An error page that is not XML marks the batch as well.
        Engine.Scalar("UPDATE PDC_GLOB SET FVAL = @p0 WHERE FNAM = 'WORKFORCE_READY_URL_BASE'", Engine.ErrorPageServer());
        time = time.AddMinutes(1);
        int paged = punch();
        Assert.StartsWith("E-PushKronosWorkforceReadyPunches Error: ", run());
        Assert.StartsWith("ERROR @ ", Engine.Rows("SELECT GWSTAT FROM WORKFORCEREADYPUNCH WHERE GWID = @p0", paged));
        WorkforceReady("gateway-secret");
    }

    [Fact]
    public void WorkforceReadyEmployeesFillTheEmployeeTable()
    {
        WorkforceReady("gateway-secret");
        Engine.Scalar("DELETE FROM HRCC1DNPERSO WHERE PERNO IN ('E1001', 'E1002', 'E1003')");
        Engine.Scalar("INSERT INTO HRCC1DNPERSO (GWSTAT, PERNO, EDIT_NAME) VALUES ('DONE', 'E1002', 'old')");

        Assert.Equal("S-GetKronosWorkforceReadyEmployees - 3 employees. Inserted:2 Updated:1", Engine.Run(Engine.Prcs(21, 0)));
        Assert.Equal("E1001|Adams Ann|101|ALL|CC10|INIT;E1002|Baker Bob|102|1,2|CC20|INIT;E1003|Clark Cara|654321|ALL|CC10|INIT",
            Engine.Rows("SELECT PERNO, EDIT_NAME, TIMEID_NO, CLOCKINITLIST, CUSTOMER_FIELD_2, GWSTAT FROM HRCC1DNPERSO WHERE PERNO IN ('E1001', 'E1002', 'E1003') ORDER BY PERNO"));
    }
}
