using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// The jobs that talk to Acuity, the Kronos XML API and the mail server, through the engine's Main against the
// stand-ins (stubs/Acuity, stubs/Kronos, stubs/Smtp) and the settings setup.sh writes.
[Collection("Engine")]
public class AcuityKronosMailTests
{
    // A source table as the maps stamp it, with two INIT rows.
    private static string Source()
    {
        string src = Engine.Unique("SRC");
        Engine.Scalar("CREATE TABLE " + src + " (GWID int IDENTITY(1,1) PRIMARY KEY, GWSTAT nvarchar(60), MESSAGE nvarchar(255), PSID int, PSIDCOUNTER int, EMPNO nvarchar(10), FIRST nvarchar(20), LAST nvarchar(20))");
        foreach (string first in new[] { "Ann", "Bob" })
        {
            Engine.Scalar("INSERT INTO " + src + " (GWSTAT, EMPNO, FIRST, LAST) VALUES ('INIT', @p0, @p1, 'Lee')", Engine.Unique("E"), first);
        }
        return src;
    }

    private static int SourceCpnt(string src)
    {
        return Engine.Cpnt("I", 8, 4, "[gateway CS]", "SELECT * FROM " + src + " WHERE GWSTAT = 'INIT' ORDER BY GWID", "PSID", "", "", src);
    }

    private static string Psid(string result)
    {
        return result.Split('|')[1];
    }

    // A DB to Kronos XML API map adding people (DPRE ADDONLY, BAG1 the object) with the given password.
    private static int KronosMap(string src, string password)
    {
        int ob = Engine.Cpnt("O", 15, 15, "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("KRONOS_PORT") ?? "8095") + "/wfc/XmlService;gateway;" + password,
            "", "", "", "", "Person", "PersonNumber", "FullName");
        Engine.Scalar("UPDATE CPNT SET DPRE = @p0, BAG1 = @p1 WHERE ID = @p2", "ADDONLY", "Person", ob);
        return Engine.Map(SourceCpnt(src), ob, "EMPNO>PersonNumber", "FIRST>FullName");
    }

    // mono GatewayController1.exe <id> from its folder, as its users start it, so that the mail port is read from its own
    // configuration file: in the test host, once RestSharp has loaded System.Web, Mono reads another program's.
    private static string RunProgram(int prid)
    {
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GatewayController1.exe");
        using (Process program = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + prid) { WorkingDirectory = Path.GetDirectoryName(exe), UseShellExecute = false }))
        {
            Assert.True(program.WaitForExit(60000));
        }
        return Engine.Result(prid);
    }

    [Fact]
    public void AcuityPunchesAreCapturedOnce()
    {
        Engine.Scalar("DELETE FROM ACUITYPUNCH");
        int prid = Engine.Prcs(18, 0);

        Assert.Equal("S-Acuity Punch Capture - 3 new punches.", Engine.Run(prid));
        string psid = Engine.Scalar("SELECT MAX(ID) FROM PSID WHERE PRID = @p0", prid).ToString();
        Assert.Equal("7001|501|000101|IN|INIT|" + psid + ";7002|502|000102|IN|INIT|" + psid + ";7003|501|000101|OUT|INIT|" + psid,
            Engine.Rows("SELECT Id, UserId, UserBadge, PunchType, GWSTAT, PSID FROM ACUITYPUNCH ORDER BY Id"));
        // The next run asks from the newest punch on, which comes back and is known already.
        Assert.Equal("S-Acuity Punch Capture - 0 new punches. Duplicates found:1", Engine.Run(prid));
    }

    [Fact]
    public void AcuityPunchesOfTodayAreAskedForUpToNow()
    {
        string file = Path.Combine(Engine.RunDir, "acuity", "punches.csv"), given = File.ReadAllText(file);
        Func<int, int, string> punch = (id, minutes) =>
        {
            DateTime utc = DateTime.UtcNow.AddMinutes(-minutes);
            return "\n" + id + ",501,000101,E1001,Ann,Adams," + utc.ToLocalTime().ToString("s") + "," + utc.ToString("s") + ".000Z,IN";
        };
        try
        {
            Engine.Scalar("DELETE FROM ACUITYPUNCH");
            string second = punch(8002, 20);
            File.WriteAllText(file, given.Split('\n')[0] + punch(8001, 30) + second + second);
            int prid = Engine.Prcs(18, 0);
            Assert.Equal("S-Acuity Punch Capture - 2 new punches. Duplicates found:1", Engine.Run(prid));
            File.AppendAllText(file, punch(8003, 1));
            Assert.Equal("S-Acuity Punch Capture - 1 new punches. Duplicates found:2", Engine.Run(prid));
            Assert.Equal("8001;8002;8003", Engine.Rows("SELECT Id FROM ACUITYPUNCH ORDER BY Id"));
        }
        finally
        {
            File.WriteAllText(file, given);
        }
    }

    [Fact]
    public void DbRowsArePostedToAcuityAsOneUserReconciliation()
    {
        string src = Source();
        int ob = Engine.Cpnt("O", 17, 17, "api/userreconciliations", "", "", "", "", "USERS");
        int prid = Engine.Map(SourceCpnt(src), ob, "EMPNO>EMPLOYEENUMBER", "FIRST>FIRSTNAME", "LAST>LASTNAME", ">ORGANIZATIONID=12");
        Engine.Scalar("UPDATE " + src + " SET LAST = 'O''Lee & Co' WHERE FIRST = 'Bob'");

        string result = Engine.Run(prid);
        Assert.Equal("S |" + Psid(result) + "| DB_IN to ACUITY_OUT Processed 2", result);
        Assert.Equal(Psid(result) + "|SENDING|1;" + Psid(result) + "|SENDING|2", Engine.Rows("SELECT GWSTAT, MESSAGE, PSIDCOUNTER FROM " + src + " ORDER BY GWID"));
        string empno = Engine.Rows("SELECT EMPNO FROM " + src + " WHERE FIRST = 'Bob'");
        string kept = Directory.GetFiles(Path.Combine(Engine.RunDir, "acuity", "reconciliations")).Select(File.ReadAllText).Single(f => f.Contains(empno));
        Assert.Contains("\"OrganizationId\":12,", kept);
        Assert.Contains("{\"EMPLOYEENUMBER\":\"" + empno + "\",\"REFERENCE\":null,\"SITENAME\":null,\"FIRSTNAME\":\"Bob\",\"LASTNAME\":\"O'Lee & Co\"", kept);

        // A resource the service doesn't have ends the run in error.
        Engine.Scalar("UPDATE " + src + " SET GWSTAT = 'INIT'");
        Engine.Scalar("UPDATE CPNT SET CLOC = 'api/nowhere' WHERE ID = @p0", ob);
        Assert.Matches("^E \\|[0-9]+\\| DB_IN to ACUITY_OUT - NotFound .*No resource", Engine.Run(prid));
    }

    [Fact]
    public void DbRowsAreAddedThroughTheKronosXmlApiAndRefusedRowsMarked()
    {
        string src = Source();
        int prid = KronosMap(src, "kronos-secret");

        Assert.EndsWith("| DB_IN to WFA_OUT Processed 2 - 0 refused - 0 skipped", Engine.Run(prid));
        string ann = Engine.Rows("SELECT EMPNO FROM " + src + " WHERE FIRST = 'Ann'");
        Assert.Contains("<Person>\n    <PersonNumber>" + ann + "</PersonNumber>\n    <FullName>Ann</FullName>\n  </Person>",
            File.ReadAllText(Path.Combine(Engine.RunDir, "kronos", "objects.xml")).Replace("\r", ""));

        // Sent again, Ann is refused as added already.
        Engine.Scalar("UPDATE " + src + " SET GWSTAT = 'INIT' WHERE FIRST = 'Ann'");
        string result = Engine.Run(prid);
        Assert.Equal("S |" + Psid(result) + "| DB_IN to WFA_OUT Processed 1 - 1 refused - 0 skipped", result);
        Assert.Equal("ERROR|Person " + ann + " already exists.", Engine.Rows("SELECT GWSTAT, MESSAGE FROM " + src + " WHERE FIRST = 'Ann'"));
    }

    [Fact]
    public void AKronosLogonRefusedEndsInErrorAndTheErrorHandlerMailsIt()
    {
        string src = Source();
        int prid = KronosMap(src, "wrong");
        Engine.Prcs(15, prid, rslt: "E");
        string to = Engine.Unique("ops") + "@mail.example";
        Engine.Insert("PRCSERRHNDLR", "PRID, GWID, CLNT, ECONDITION, EVALUE, ACTION, EMAILDISTID, EMAILSUBJECT, EMAILBODY",
            prid, 0, "100", "CONTAINS", "Logon refused", "EMAILNOW", to, "Kronos refused", "[ERROR MESSAGE]");

        string result = RunProgram(prid);
        Assert.Equal("E |" + Psid(result) + "| DB_IN to WFA_OUT - Kronos Logon refused: Logon failed: the user name or password is wrong.", result);
        // The rows keep the stamp they were given before the logon.
        Assert.Equal(Psid(result) + "|SENDING;" + Psid(result) + "|SENDING", Engine.Rows("SELECT GWSTAT, MESSAGE FROM " + src + " ORDER BY GWID"));
        string mail = Directory.GetFiles(Path.Combine(Engine.RunDir, "smtp"), "*.eml").Select(File.ReadAllText).Single(m => m.Contains("To: " + to));
        Assert.Contains("From: pdc.gateway@mail.example", mail);
        Assert.Contains("Subject: Kronos refused @ ", mail);
        Assert.Contains(result, mail);
    }
}
