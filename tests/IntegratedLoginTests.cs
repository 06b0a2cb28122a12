using System.Reflection;
using GatewayPunchReceiver;
using Microsoft.Win32;
using Xunit;

// 002 and 001 with a blank Database\DBUser log in with Integrated Security: the Kerberos ticket of the user who runs
// them (the realm of stubs/Kerberos/start.sh), which the SQL Server stand-in takes as that user's login.
[Collection("Engine")]
public class IntegratedLoginTests
{
    [Fact]
    public void ABlankDbUserStoresPunchesAndRunsATreeWithTheUsersTicket()
    {
        _ = PunchReceiverTests.Listener.Value;
        FieldInfo cstring = typeof(PunchCollector).GetField("Cstring", BindingFlags.NonPublic | BindingFlags.Static);
        RegistryKey db = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\obnolix\PDCGateway\Database");
        object user = db.GetValue("DBUser");
        db.SetValue("DBUser", "");
        db.Flush();
        try
        {
            string cs = (string)typeof(PunchCollector).GetMethod("GetConnectionString", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new PunchCollector(), null);
            cstring.SetValue(null, cs);
            string device = PunchReceiverTests.AddClock();

            Assert.Contains("Integrated Security=True", cs);
            Assert.Contains("<Status id=\"40000000\" msg=\"2\"/>", PunchReceiverTests.Post(device, "K1", 2));
            Assert.StartsWith("S - Trigger", Engine.Run(Engine.Prcs(5, 0)));
        }
        finally
        {
            db.SetValue("DBUser", user);
            db.Flush();
            cstring.SetValue(null, PunchReceiverTests.Listener.Value);
        }
    }
}
