/*
 * Starts the punch listener inside the test process and talks to it over raw TCP, as a clock
 * would. It then checks the stored punches, the log table and the XML acknowledgement. Listener
 * reads the connection string through the service's private method, stores it in the static field
 * the service reads, loads its globals, and starts PunchListener on a background thread. Those
 * steps must run in that order, before anything connects. AddClock registers a device, Post sends
 * a packet and collects the reply, and Scalar reads one value through a single @VALUE parameter.
 */
using System;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using GatewayPunchReceiver;
using Xunit;

// The punch job of 002 behind its licence check: PunchListener on TCP 8888 with the connection string the service
// builds from the registry settings (setup.sh), over the SQL Server stand-in and the PDCGateway schema scripts.
[Collection("Engine")]
public class PunchReceiverTests
{
    /// <summary>
    /// Lazy makes this setup run once, even though several facts and EngineTests touch it. The
    /// connection string it returns serves every helper here.
    /// </summary>
    internal static readonly Lazy<string> Listener = new Lazy<string>(() =>
    {
        var service = new PunchCollector();
        var flags = BindingFlags.NonPublic | BindingFlags.Instance;
        string cs = (string)typeof(PunchCollector).GetMethod("GetConnectionString", flags).Invoke(service, null);
        // Sets Cstring before SetGlobalsFromRegistry runs and before the listener starts, so both
        // see it.
        typeof(PunchCollector).GetField("Cstring", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, cs);
        typeof(PunchCollector).GetMethod("SetGlobalsFromRegistry", flags).Invoke(service, null);
        // A background thread never keeps the test host alive after the facts finish.
        new Thread(service.PunchListener) { IsBackground = true }.Start();
        return cs;
    });

    internal static string AddClock()
    {
        // T plus 12 hex characters from a new Guid keeps device names unique across runs.
        string device = "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
        using (SqlConnection cn = new SqlConnection(Listener.Value))
        {
            cn.Open();
            using (SqlCommand cmd = new SqlCommand("INSERT INTO CLOCKS (DEVICENAME, IP, TYPE, ENBL) VALUES (@DEVICENAME, @IP, @TYPE, @ENBL)", cn))
            {
                cmd.Parameters.AddWithValue("@DEVICENAME", device);
                cmd.Parameters.AddWithValue("@IP", "127.0.0.1");
                cmd.Parameters.AddWithValue("@TYPE", "4500");
                cmd.Parameters.AddWithValue("@ENBL", 1);
                cmd.ExecuteNonQuery();
            }
        }
        return device;
    }

    internal static string Post(string device, string packetId, int records)
    {
        var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><packet id=\"" + packetId + "\" requestId=\"\" type=\"request\" deviceId=\"" + device
            + "\" time=\"15:10:28,000\" appId=\"KR\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\"><set><Data><Fifo>");
        // Record i carries EMID 90000i and minute i, so three records give 900001 to 900003 at
        // minutes 1 to 3.
        for (int i = 1; i <= records; i++)
        {
            xml.Append("\n<Record id=\"" + i + "\" locl=\"2026-12-14T08:0" + i + ":00\" trxi=\"10\" rtyp=\"B\" rkey=\"B  \" dstf=\"0\" ptyp=\"0\" emid=\"90000" + i
                + "\" tola=\"||||IN||\" fkey=\"1\" suid=\"98\" gate=\"0\"></Record>");
        }
        xml.Append("\n</Fifo></Data></set></presentation></packet>");
        // A bare HTTP POST with only a Content-Type header, written straight to the socket.
        byte[] request = Encoding.UTF8.GetBytes("POST / HTTP/1.1\r\nContent-Type: text/xml\r\n\r\n" + xml);
        // Retries on SocketException up to 50 times, 200 ms apart, roughly 10 seconds while the
        // listener thread starts. The next failure is thrown to the caller.
        for (int attempt = 0; ; attempt++)
        {
            try
            {
                using (var client = new TcpClient("127.0.0.1", 8888))
                {
                    // A 60-second read timeout stops a reply that never finishes from hanging the
                    // fact.
                    client.ReceiveTimeout = 60000;
                    NetworkStream stream = client.GetStream();
                    stream.Write(request, 0, request.Length);
                    var reply = new StringBuilder();
                    var buffer = new byte[4096];
                    int n;
                    // Reads until the reply ends with </packet> or the server closes the socket.
                    // When the server closes without a reply, as for an unknown device, the result
                    // is an empty string.
                    while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        reply.Append(Encoding.UTF8.GetString(buffer, 0, n));
                        if (reply.ToString().EndsWith("</packet>"))
                        {
                            break;
                        }
                    }
                    return reply.ToString();
                }
            }
            catch (SocketException) when (attempt < 50)
            {
                Thread.Sleep(200);
            }
        }
    }

    private static string Scalar(string sql, string value)
    {
        using (SqlConnection cn = new SqlConnection(Listener.Value))
        {
            cn.Open();
            using (SqlCommand cmd = new SqlCommand(sql, cn))
            {
                cmd.Parameters.AddWithValue("@VALUE", value);
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }
    }

    [Fact]
    public void PunchesAreStoredLoggedAndAcknowledged_ThenRepeatedAsDuplicates()
    {
        string device = AddClock();

        string reply = Post(device, "P1", 3);

        // msg carries the number of records accepted, and requestId echoes the packet id.
        Assert.Contains("<Status id=\"40000000\" msg=\"3\"/>", reply);
        Assert.Contains("requestId=\"P1\"", reply);
        Assert.Equal("3", Scalar("SELECT COUNT(*) FROM CLOCKPUNCH WHERE DEVICEID = @VALUE AND GWSTAT = 'INIT'", device));
        Assert.Equal("900002", Scalar("SELECT EMID FROM CLOCKPUNCH WHERE DEVICEID = @VALUE AND RECORDID = '2'", device));
        // Each packet leaves one CLOCKCOMLOG line naming the device and the insert and update
        // counts.
        Assert.Contains("Punches Inserted: 3  | Punches Updated:  0", Scalar("SELECT Message FROM CLOCKCOMLOG WHERE Message LIKE @VALUE", "%Device : " + device + " |%"));

        // A connection that sends nothing holds the listener only until its read times out.
        string again;
        // An idle connection is opened first. The listener must time it out before it serves P2,
        // and P2 must still succeed.
        using (new TcpClient("127.0.0.1", 8888))
        {
            again = Post(device, "P2", 3);
        }

        Assert.Contains("<Status id=\"40000000\" msg=\"3\"/>", again);
        // The same three records are updated rather than added, so the count stays 3.
        Assert.Equal("3", Scalar("SELECT COUNT(*) FROM CLOCKPUNCH WHERE DEVICEID = @VALUE", device));
        Assert.Equal("1", Scalar("SELECT COUNT(*) FROM CLOCKCOMLOG WHERE Message LIKE @VALUE", "%Device : " + device + " |%Punches Inserted: 0  | Punches Updated:  3%"));
    }

    [Fact]
    public void APacketFromADeviceNotInClocksGetsNoReply()
    {
        string device = "U" + Guid.NewGuid().ToString("N").Substring(0, 12);
        // Ensures the listener is up, though no clock is added.
        _ = Listener.Value;

        Assert.Equal("", Post(device, "P1", 1));
        Assert.Equal("0", Scalar("SELECT COUNT(*) FROM CLOCKPUNCH WHERE DEVICEID = @VALUE", device));
        // The unknown device is logged with the PR1 prefix, and no punch is stored.
        Assert.Equal("PR1-Invalid Device ID " + device, Scalar("SELECT Message FROM CLOCKCOMLOG WHERE Message LIKE @VALUE", "%Invalid Device ID " + device));
    }
}
