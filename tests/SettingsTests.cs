/*
 * Writes a DBName value into a Tests subkey under HKEY_LOCAL_MACHINE and checks that
 * PunchCollector.ReadValueFromSubKey reads it back.
 */
using GatewayPunchReceiver;
using Microsoft.Win32;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void PunchReceiverFindsAValueWrittenInAnotherCase()
    {
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\obnolix\PDCGateway\Tests"))
        {
            key.SetValue("DBName", "PDCGateway");
        }
        Assert.Equal("PDCGateway", PunchCollector.ReadValueFromSubKey("Tests", "DBName"));
    }
}
