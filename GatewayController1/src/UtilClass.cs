using System;
using System.Net;
using System.Net.Sockets;

namespace GatewayController1
{
    /// <summary>
    /// The shared helpers the clock and module runners call: PDC_GLOB settings, CLOCKCOMLOG,
    /// the ClockCom log settings, registry values, mail and this host's address.
    /// </summary>
    static class UtilClass
    {
        public static string GetFromGlob(string FieldName, string Client)
        {
            return PDCScriptAPI.API.GetFromGlob(FieldName, Client);
        }

        public static void PutCLOCKCOMLOG(string sess, short type, string clnt, string msg)
        {
            Clock.PutCLOCKCOMLOG(Program.CString, sess, type, clnt, msg);
        }

        /// <summary>
        /// Loads the ClockCom log settings (as the punch service reads them) into Clock.
        /// </summary>
        public static void SetGlobalsFromRegistry()
        {
            Clock.LogFilePath = ReadValueFromSubKey("ClockCom", "LogFilePath");
            Clock.GenerateLogFile = ReadValueFromSubKey("ClockCom", "GenerateLogFile") == "True";
            Clock.TRXFilePath = ReadValueFromSubKey("ClockCom", "TRXFilePath");
            Clock.GenerateTRXFile = ReadValueFromSubKey("ClockCom", "GenerateTRXFile") == "True";
        }

        public static string ReadValueFromSubKey(string SubKey, string KeyName)
        {
            return Program.ReadValueFromSubKey(SubKey, KeyName);
        }

        public static string SendEmail(string Subject, string Body, string From, string To)
        {
            return PDCScriptAPI.API.SendEmail(Subject, Body, From, To);
        }

        /// <summary>
        /// Returns the first IPv4 address of this host, or an empty string if it has none.
        /// </summary>
        public static string LocalIPAddress()
        {
            string localIP = "";
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    localIP = ip.ToString();
                    break;
                }
            }
            return localIP;
        }
    }
}
