/*
 * Runs the punch-push and employee-pull jobs for two external HR services through the engine. It
 * checks what reaches the services' recorded files and the rows left behind. Each fact starts a
 * fresh process with Engine.Run and stages its rows as the only INIT rows, so the counts stay
 * exact. Facts that change a shared PDC_GLOB setting restore it in finally, so later facts in the
 * collection see the value setup wrote.
 */
using System;
using System.IO;
using Xunit;

// The Infor (Workbrain) and PeopleSoft jobs through the engine's Main, against the stand-ins stubs/Infor and
// stubs/PeopleSoft and the PDC_GLOB settings setup.sh writes.
[Collection("Engine")]
public class InforPeopleSoftTests
{
    // A clock punch waiting for the Infor job, alone in INIT; returns its GWID.
    private static int ClockPunch(string badge, DateTime time)
    {
        // Older INIT punches are set to OLD first, so the job sees only this one.
        Engine.Scalar("UPDATE CLOCKPUNCH SET GWSTAT = 'OLD' WHERE GWSTAT = 'INIT'");
        return Convert.ToInt32(Engine.Scalar("INSERT INTO CLOCKPUNCH (GWSTAT, DEVICEID, EMID, LOCL) OUTPUT INSERTED.GWID VALUES ('INIT', 'INFOR', @p0, @p1)",
            badge, time.ToString("yyyy-MM-ddTHH:mm:ss")));
    }

    private static DateTime SomeMinute()
    {
        // Returns a random minute out of ten million from a fixed start, so each run sends a punch
        // time the service is unlikely to have seen.
        return new DateTime(2000, 1, 1).AddMinutes(new Random().Next(10000000));
    }

    [Fact]
    public void InforPunchesAreSentAsSwipesAndKeepTheirSendingTag()
    {
        DateTime time = SomeMinute();
        int gwid = ClockPunch("2002", time);

        Assert.Equal("S-PushInforPunches - 1 punches.", Engine.Run(Engine.Prcs(30, 0)).Trim());
        // The service logs the swipe with the badge, the time to the second, and fixed fields
        // after it.
        Assert.Contains("2002," + time.ToString("yyyy-MM-dd HH:mm:ss") + ",01,IO,", File.ReadAllText(Path.Combine(Engine.RunDir, "infor", "swipes.csv")));
        // After sending, GWSTAT holds a SENDING tag with a timestamp.
        Assert.StartsWith("SENDING @ ", Engine.Rows("SELECT GWSTAT FROM CLOCKPUNCH WHERE GWID = @p0", gwid));
    }

    [Fact]
    public void AnInforLogonWithAWrongPasswordFailsTheJobAndLeavesThePunchesWaiting()
    {
        int gwid = ClockPunch("2002", SomeMinute());
        // Changes the stored password. The finally block puts back the value setup wrote, even
        // when the assertion fails.
        Engine.Scalar("UPDATE PDC_GLOB SET FVAL = 'wrong' WHERE FNAM = 'INFOR_PASSWORD'");
        try
        {
            Assert.Equal("E-INFOR Login Failed", Engine.Run(Engine.Prcs(30, 0)));
        }
        finally
        {
            Engine.Scalar("UPDATE PDC_GLOB SET FVAL = 'infor-secret' WHERE FNAM = 'INFOR_PASSWORD'");
        }
        // A failed logon sends nothing, so the punch is still INIT.
        Assert.Equal("INIT", Engine.Rows("SELECT GWSTAT FROM CLOCKPUNCH WHERE GWID = @p0", gwid));
    }

    [Fact]
    public void InforEmployeesFillTheEmployeeTable()
    {
        Engine.Scalar("DELETE FROM HRCC1DNPERSO WHERE PERNO IN ('I2001', 'I2002', 'I2003')");
        Engine.Scalar("INSERT INTO HRCC1DNPERSO (GWSTAT, PERNO, EDIT_NAME) VALUES ('DONE', 'I2002', 'old')");

        // Two of the three employees are new and the seeded one is updated.
        Assert.Equal("S-GetInforEmployees - 3 employees. Inserted:2 Updated:1", Engine.Run(Engine.Prcs(31, 0)));
        // These employees get an empty CUSTOMER_FIELD_2 and a TIMEID_NO equal to their number.
        Assert.Equal("I2001|Dana Evans|2001|ALL||INIT;I2002|Eli Ford|2002|ALL||INIT;I2003|Fay Gray|2003|ALL||INIT",
            Engine.Rows("SELECT PERNO, EDIT_NAME, TIMEID_NO, CLOCKINITLIST, CUSTOMER_FIELD_2, GWSTAT FROM HRCC1DNPERSO WHERE PERNO IN ('I2001', 'I2002', 'I2003') ORDER BY PERNO"));
    }

    [Fact]
    public void PeopleSoftPunchesArePostedAndGetTheTransactionId()
    {
        Engine.Scalar("UPDATE PEOPLESOFTPUNCH SET GWSTAT = 'OLD' WHERE GWSTAT = 'INIT'");
        DateTime time = SomeMinute();
        int gwid = Convert.ToInt32(Engine.Scalar("INSERT INTO PEOPLESOFTPUNCH (GWSTAT, BADGEID, DEVICEID, TYPE, JOBCODE, PUNCHTIME) OUTPUT INSERTED.GWID VALUES ('INIT', '2001', 'TCD7', 'IN', '0', @p0)", time));

        Assert.Equal("S-PushPeopleSoftPunches - 1 punches.", Engine.Run(Engine.Prcs(32, 0)).Trim());
        // Fields are split on |: status, message, status code and transaction id.
        string[] row = Engine.Rows("SELECT GWSTAT, MESSAGE, STATUSCODE, TRANSACTIONID FROM PEOPLESOFTPUNCH WHERE GWID = @p0", gwid).Split('|');
        Assert.StartsWith("SENDING @ ", row[0]);
        Assert.Equal("success|0", row[1] + "|" + row[2]);
        // The service stores each request under its transaction id, so the test can read back the
        // XML it was sent.
        string sent = File.ReadAllText(Path.Combine(Engine.RunDir, "peoplesoft", "requests", row[3] + ".xml"));
        // PUNCH_DTTM is sent with six fractional digits and the offset hours followed by 00.
        Assert.Contains("<BADGE_ID>2001</BADGE_ID><EMPL_RCD>0</EMPL_RCD><PUNCH_DTTM>" + time.ToString("yyyy-MM-ddTHH:mm:ss.000000zz00"), sent);

        // A post answered with no XML (nothing listens) sends the punch back to INIT for the next run.
        string url = Engine.Rows("SELECT FVAL FROM PDC_GLOB WHERE FNAM = 'PSFT_HR'");
        int waiting = Convert.ToInt32(Engine.Scalar("INSERT INTO PEOPLESOFTPUNCH (GWSTAT, BADGEID, DEVICEID, TYPE, JOBCODE, PUNCHTIME) OUTPUT INSERTED.GWID VALUES ('INIT', '2001', 'TCD7', 'IN', '0', @p0)", time));
        // Nothing listens on port 1, so the post gets no XML back.
        Engine.Scalar("UPDATE PDC_GLOB SET FVAL = 'http://127.0.0.1:1/ib' WHERE FNAM = 'PSFT_HR'");
        // A run tags its batch with the time to the second.
        System.Threading.Thread.Sleep(1000);
        try
        {
            Engine.Run(Engine.Prcs(32, 0));
        }
        finally
        {
            Engine.Scalar("UPDATE PDC_GLOB SET FVAL = @p0 WHERE FNAM = 'PSFT_HR'", url);
        }
        // The punch that got no reply is back in INIT for the next run.
        Assert.Equal("INIT", Engine.Rows("SELECT GWSTAT FROM PEOPLESOFTPUNCH WHERE GWID = @p0", waiting));
    }
}
