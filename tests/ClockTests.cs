using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using GatewayController1;
using Xunit;

// The engine's clock jobs against the clock stand-in (stubs/Clock): the 480 and the 4500 of CLOCK_HOSTS, each test
// with its own CLOCKS rows. The jobs run past the licence check (no key licenses no clock), as a key would let them.
[Collection("Engine")]
public class ClockTests
{
    /// <summary>
    /// CLOCK_HOSTS is a space-separated list of ip=type. First throws if no host has the needed
    /// type.
    /// </summary>
    private static readonly string[] Hosts = (Environment.GetEnvironmentVariable("CLOCK_HOSTS") ?? "127.0.0.31=480 127.0.0.32=4500").Split(' ');
    private static readonly string Ip480 = Hosts.First(h => h.EndsWith("=480")).Split('=')[0];
    private static readonly string Ip4500 = Hosts.First(h => h.EndsWith("=4500")).Split('=')[0];

    private static string State(string ip, string file)
    {
        return Path.Combine(Engine.RunDir, "clock", ip, file);
    }

    // CLOCKS holds only these clocks ("TYPE@IP", in DEVICENAME order), each with its own CLOCKINITID (the name);
    // returns their names.
    private static string[] Clocks(params string[] typeIp)
    {
        // Every clock row is removed, so a run touches only the clocks of the current test.
        Engine.Scalar("DELETE FROM CLOCKS");
        string group = Engine.Unique("G");
        return typeIp.Select((c, i) =>
        {
            // The index prefix ("0…", "1…") makes DEVICENAME order follow the argument order, for
            // up to ten clocks.
            string name = i + Engine.Unique("CLK");
            Engine.Scalar("INSERT INTO CLOCKS (DEVICENAME, IP, TYPE, ENBL, COLLECTTYPE, DEVICEGROUP, CLOCKINITID, AUTOGENEMPLOYEEXML) VALUES (@p0, @p1, @p2, 1, 'BATCH', @p3, @p0, 1)",
                name, c.Split('@')[1], c.Split('@')[0], group);
            return name;
        }).ToArray();
    }

    // Main reads the settings and the licence (none), then refuses the argument; the tree then runs with `clocks` licensed.
    private static string RunLicensed(int prid, int clocks)
    {
        Assert.Equal(1, Program.Main(new[] { "-" }));
        // clockLicenses is a static field, so the count set here stays in place for the RunProcess
        // call below.
        typeof(Program).Assembly.GetType("GatewayController1.Clock").GetField("clockLicenses").SetValue(null, clocks);
        string post = null;
        Program.RunProcess(prid, "S", ref post);
        return Engine.Result(prid);
    }

    [Fact]
    public void InitializeSendsTheStepsAndEmployeesToA4500AndTheAftLinesToA480()
    {
        string[] clock = Clocks("4500@" + Ip4500, "480@" + Ip480);
        // A random six-digit id keeps this run's records apart from those left by earlier runs.
        string id = new Random().Next(100000, 999999).ToString();
        // CLOCKINITLIST names both clocks, comma separated, so Carl goes to each.
        Engine.Scalar("INSERT INTO HRCC1DNPERSO (GWSTAT, PERNO, EDIT_NAME, TIMEID_NO, ISMANAGER, CLOCKINITLIST) VALUES ('INIT', @p0, 'Clock & Carl', @p0, '0', @p1)", id, clock[0] + "," + clock[1]);
        // Listed only for a clock whose name starts with the 4500's: not sent to the 4500.
        Engine.Scalar("INSERT INTO HRCC1DNPERSO (GWSTAT, PERNO, EDIT_NAME, TIMEID_NO, ISMANAGER, CLOCKINITLIST) VALUES ('INIT', @p0, 'Other Olga', @p0, '0', @p1)", id + "0", clock[0] + "0");
        // The 4500's step is XML in InitXML, which the run writes into devCfg.xml.
        Engine.Scalar("INSERT INTO CLOCKINIT (ClockInitID, SEQ, DESCRIPTION, InitXML) VALUES (@p0, 1, 'Bell', '<set><Configuration><Bell id=\"" + id + "\"/></Configuration></set>')", clock[0]);
        // The 480's step is held in DESCRIPTION with an empty InitXML. Its "90#52#6#id#" part ends
        // up in commands.txt, just ahead of Carl's employee line.
        Engine.Scalar("INSERT INTO CLOCKINIT (ClockInitID, SEQ, DESCRIPTION, InitXML) VALUES (@p0, 1, '///90#52#6#" + id + "#//', '')", clock[1]);

        Assert.Equal("S - Initialized 2 Clocks", RunLicensed(Engine.Prcs(10, 0), 2));

        Assert.Contains("<Bell id=\"" + id + "\" />", File.ReadAllText(State(Ip4500, "flash0/config/devCfg.xml")));
        Assert.Contains("<Record id=\"" + id + "\" isManager=\"0\"><Demographics gID=\"0\" rID=\"99\" name=\"Clock &amp; Carl\" /></Record>",
            Regex.Replace(File.ReadAllText(State(Ip4500, "flash0/db/totaldb.udb")), ">\\s+<", "><"));
        Assert.DoesNotContain("<Record id=\"" + id + "0\"", File.ReadAllText(State(Ip4500, "flash0/db/totaldb.udb")));
        Assert.EndsWith("90#52#6#" + id + "#\n11#" + id + "#Clock & Carl#00#0#\n", File.ReadAllText(State(Ip480, "commands.txt")));
    }

    [Fact]
    public void BatchCollectBringsA480sPunchesIntoClockpunchAndClearsThem()
    {
        string[] clock = Clocks("480@" + Ip480);
        // The second line has only a time and a badge; it is stored with PTYP and GATE 0.
        File.WriteAllText(State(Ip480, "punches.csv"), "2026-12-14T08:01:00,900001,1,2\n2026-12-15T17:30:00,900002\n");

        Assert.StartsWith("S - 2 punch records collected", RunLicensed(Engine.Prcs(11, 0), 1));

        Assert.Equal("900001|2026-12-14T08:01:00|1|2|Z15322A 481 900001 1 0 2;900002|2026-12-15T17:30:00|0|0|Z15323A 1050 900002 0 0 0",
            Engine.Rows("SELECT EMID, LOCL, PTYP, GATE, RECORDKEY400 FROM CLOCKPUNCH WHERE DEVICEID = @p0 ORDER BY LOCL", clock[0]));
        // An emptied file shows the collect cleared the clock after storing the punches.
        Assert.Equal("", File.ReadAllText(State(Ip480, "punches.csv")));
    }

    [Fact]
    public void ComCheckWritesTheStatusAndA4500ToldToCollectSendsItsPunchesThroughThePunchService()
    {
        // Reading Listener.Value makes sure the shared punch receiver is running before the 4500
        // is told to send.
        _ = PunchReceiverTests.Listener.Value;
        string[] clock = Clocks("480@" + Ip480, "4500@" + Ip4500);
        Engine.Scalar("INSERT INTO CLOCK_GROUPINGS (DEVICEGROUP, COLLECTIONIP, COLLECTIONPORT) SELECT DEVICEGROUP, '127.0.0.1', '8888' FROM CLOCKS WHERE DEVICENAME = @p0", clock[1]);
        File.WriteAllText(State(Ip4500, "flash0/config/devCfg.xml"), "<Configuration />");
        File.WriteAllText(State(Ip4500, "punches.csv"), "2026-12-14T08:01:00,900001\n2026-12-14T08:02:00,900002\n");

        Assert.Equal("S - Clock ComCheck 2 Clocks 2 Errors", RunLicensed(Engine.Prcs(12, 0), 2));

        // Rows are in DEVICENAME order: the 480's status first, then the 4500's.
        Assert.Matches("^OK [0-9-]+ [0-9:]+ [0-9]+ punches\\|Collecting but has Uncollected Punches \\(00084001\\) Clock time is correct$",
            Engine.Rows("SELECT STATUS FROM CLOCKS ORDER BY DEVICENAME").Replace(";", "|"));
        // The 4500's punches arrive asynchronously through the punch service. The test polls for
        // up to 40 × 250 ms = 10 s before checking them.
        for (int i = 0; i < 40 && Engine.Rows("SELECT COUNT(*) FROM CLOCKPUNCH WHERE DEVICEID = @p0", clock[1]) != "2"; i++)
        {
            Thread.Sleep(250);
        }
        Assert.Equal("1|900001|2026-12-14T08:01:00;2|900002|2026-12-14T08:02:00", Engine.Rows("SELECT RECORDID, EMID, LOCL FROM CLOCKPUNCH WHERE DEVICEID = @p0 ORDER BY RECORDID", clock[1]));
    }

    [Fact]
    public void TimeSetSetsBothKindsOfClock()
    {
        string[] clock = Clocks("480@" + Ip480, "4500@" + Ip4500);
        foreach (string ip in new[] { Ip480, Ip4500 })
        {
            // Both clocks start from the same fresh configuration, so the time set meets identical
            // state.
            File.WriteAllText(State(ip, "flash0/config/devCfg.xml"), "<Configuration offset=\"-86400\" />");
        }

        Assert.Equal("S - Clock Time Set 2 Clocks 0 Errors", RunLicensed(Engine.Prcs(22, 0), 2));

        string set480 = Engine.Rows("SELECT Message FROM CLOCKCOMLOG WHERE Message LIKE @p0", "GC1-Clock " + clock[0] + " is now set to %");
        // The 480 reports local time; it must be within 60 s of now.
        Assert.InRange((DateTime.Now - DateTime.Parse(set480.Substring(set480.IndexOf(" to ") + 4))).TotalSeconds, -60, 60);
        string set4500 = Engine.Rows("SELECT Message FROM CLOCKCOMLOG WHERE Message LIKE @p0", "GC1-Clock " + clock[1] + " is now set to %");
        // The 4500 reports UTC followed by " UTC". The suffix is cut off before parsing and the
        // value is compared with UtcNow.
        Assert.InRange((DateTime.UtcNow - DateTime.Parse(set4500.Substring(set4500.IndexOf(" to ") + 4).Split(new[] { " UTC" }, 0)[0])).TotalSeconds, -60, 60);
    }

    [Fact]
    public void WithNoLicenceTheRunnerStopsAfterTheFirstClockAndAClockThatDoesNotAnswerTimesOut()
    {
        // The first clock, a 480 at the 4500's address, does not answer UDP.
        string[] clock = Clocks("480@" + Ip4500, "480@" + Ip480);
        Engine.Scalar("DELETE FROM PDC_GLOB WHERE FNAM = 'UDPTimeout'");
        // A short UDPTimeout for this run, so the clock that does not answer fails quickly.
        Engine.Scalar("INSERT INTO PDC_GLOB (FNAM, FVAL, CLNT, ENCRYPT) VALUES ('UDPTimeout', '300', '0', 0)");

        // Engine.Run sets no licences, so the runner handles one clock and then reports the
        // violation.
        Assert.Equal("ERROR Clock ComCheck -> 1 Clocks (0) Licenses - CLOCK LICENSE VIOLATION!", Engine.Run(Engine.Prcs(12, 0)));

        // Put back to 15000 because the PDC_GLOB row persists into later tests.
        Engine.Scalar("UPDATE PDC_GLOB SET FVAL = '15000' WHERE FNAM = 'UDPTimeout'");
        // Only the first clock got a status. The second, never reached, keeps an empty one, which
        // gives the trailing "|".
        Assert.Equal("Error UDP Listener Timeout|", Engine.Rows("SELECT STATUS FROM CLOCKS ORDER BY DEVICENAME").Replace(";", "|"));
    }
}
