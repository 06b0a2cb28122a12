/*
 * Runs as a Windows service that takes XML punch packets from time clocks over TCP port 8888,
 * stores new punches in the CLOCKPUNCH table and answers each packet with an HTTP-framed XML
 * status naming a last record ID. OnStart must build the connection string before anything else,
 * because every static database helper, including the PutCLOCKCOMLOG logger, reads Cstring; it
 * then runs the license check and starts PunchListener on its own thread. PunchListener accepts
 * one connection at a time, and HandleAsyncConnection hands each client to ClientHandlerThread,
 * which parses the packet, validates the clock against CLOCKS and picks a reply path. The
 * per-packet fields PACKETID and DEVICEID are shared with ProcessPunchDataTable and
 * GenerateReturn, so handling is serialized under lockThis.
 */
using System;
using System.Data;
using System.ServiceProcess;
using System.Threading;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.IO;
using System.Linq;
namespace GatewayPunchReceiver
{
  
    public partial class PunchCollector : ServiceBase
    {
        /// <summary>
        /// Size of each socket read; a packet longer than this arrives over several reads and is
        /// joined in a StringBuilder before parsing.
        /// </summary>
        private const int BUFFER_SIZE = 2048;
        /// <summary>
        /// Gate between the accept loop and its callback: PunchListener resets it, starts an accept
        /// and waits, and HandleAsyncConnection sets it on every exit path. A path that returned
        /// without setting it would leave the listener thread blocked for good.
        /// </summary>
        public static ManualResetEvent tcpClientConnected = new ManualResetEvent(false);

        /// <summary>
        /// When true, a packet with punches is acknowledged before its punches are written to the
        /// database; when false, the punches are written first and the reply reports what the
        /// database then holds.
        /// </summary>
        private static bool FastResponse = false;
        private static bool GenerateLogFile = false;
        private static String LogFilePath = "";
        private static bool GenerateTRXFile = false;

        private static String TRXFilePath = "";

        /// <summary>
        /// Filled from field 7 of the decrypted server key and compared with the row count of
        /// CLOCKS in CheckSecurity.
        /// </summary>
        private static int clockLicensesAllowed = 0;
        private static bool TimeSheetProcessor = false;
        /// <summary>
        /// Fixed listening port; no registry value overrides it.
        /// </summary>
        private int port = 8888;

        private TcpListener listener;
        /// <summary>
        /// PACKETID and DEVICEID hold the id and deviceid of the packet being handled.
        /// ProcessPunchDataTable reads them instead of taking parameters, so they must be set
        /// before it runs, and PACKETID can be overwritten by GenerateReturn through its ref
        /// parameter.
        /// </summary>
        private string PACKETID;
        private string DEVICEID;
        private string lastIDCollected;
        /// <summary>
        /// Connection string shared by every static database method; it stays empty until OnStart
        /// calls GetConnectionString.
        /// </summary>
        private static String Cstring = "";
        private static bool lockout = false;
        /// <summary>
        /// Held for the whole of ClientHandlerThread so that two packets never interleave their use
        /// of the shared PACKETID and DEVICEID fields.
        /// </summary>
        private object lockThis = new object();
        /// <summary>
        /// Refers to the same TcpListener as listener; OnStop stops it through this field.
        /// </summary>
        private TcpListener _QueueServer;
        /// <summary>
        /// Volatile so the listener thread sees the value OnStop writes on the service control
        /// thread.
        /// </summary>
        private volatile bool _Stop;

        /// <summary>
        /// Written into the appId attribute of every reply. ValidateClock overwrites it for each
        /// packet from the clock's TYPE, so a reply always carries the value set for the clock
        /// validated just before it.
        /// </summary>
        private static String appId = "KR";

        /// <summary>
        /// Creates the event source and its custom log on first run if the source does not yet
        /// exist, then binds eventLog1 to them so every later WriteEntry goes to that log.
        /// </summary>
        public PunchCollector()
        {
            InitializeComponent();
            if (!System.Diagnostics.EventLog.SourceExists("PDCGatewaySource"))
            {
                System.Diagnostics.EventLog.CreateEventSource(
                    "PDCGatewaySource", "PDCGatewayLog");
            }

            eventLog1.Source = "PDCGatewaySource";
            eventLog1.Log = "PDCGatewayLog";


        }
        /// <summary>
        /// Runs the startup steps in a fixed order: connection string, then registry flags, then
        /// the license check, then the listener thread. CheckSecurity counts clocks through the
        /// database and the running messages go through PutCLOCKCOMLOG, so both need Cstring to be
        /// set first.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            try
            {
                eventLog1.WriteEntry("Starting PDC Gateway ClockCom Service");

                Cstring = GetConnectionString();
                // The returned value is the encrypted server key from the Engine subkey; it is
                // written to the event log and then passed to CheckSecurity.
                String res = SetGlobalsFromRegistry();
                eventLog1.WriteEntry(res);

                // A failed check ends the whole process with exit code 1 through Environment.Exit
                // rather than through a normal service stop.
                bool pass = CheckSecurity(res);
                if (!pass)
                {
                    eventLog1.WriteEntry("Stopping PDC Gateway Server - Invalid Security Key");
                    Environment.Exit(1);
                }

                // The accept loop blocks on tcpClientConnected, so it gets its own thread and
                // OnStart can return to the service controller.
                Thread myThread = new Thread(PunchListener);
                myThread.Name = "GatewayClockCom";
                myThread.Start();

                if (FastResponse)
                {
                    eventLog1.WriteEntry("PDC Gateway ClockCom Service is now running (fast response)");
                    PutCLOCKCOMLOG("", 1, "INDT", "PDC Gateway ClockCom Service is now running (fast response)");
                }
                else
                {
                    eventLog1.WriteEntry("PDC Gateway ClockCom Service is now running");
                    PutCLOCKCOMLOG("", 1, "INDT", "PDC Gateway ClockCom Service is now running (Asynch)");
                }
            }
            catch (Exception ex)
            {
                eventLog1.WriteEntry(ex.Message);
                _QueueServer.Stop();
                eventLog1.WriteEntry("Stopped PDC Gateway ClockCom Service");
            }
    
        }
        /// <summary>
        /// Sets _Stop before stopping the listener. Stopping completes the pending accept, and
        /// HandleAsyncConnection's checks for a missing or unbound Server socket and its catches
        /// let that last callback set the event, so the loop reaches its _Stop test and ends.
        /// </summary>
        protected override void OnStop()
        {
            try
            {              
                eventLog1.WriteEntry("Stopping PDC Gateway ClockCom Service");
                _Stop = true;
                _QueueServer.Stop();
                _QueueServer = null;
            }
            catch (Exception ex)
            {
                eventLog1.WriteEntry(ex.Message);
            }
           
        }

        /// <summary>
        /// Each flag becomes true only when its registry value is exactly "True" (case-sensitive);
        /// any other value, or a missing one read as null, leaves the flag at false. Returns the
        /// Engine\ServerKey value for CheckSecurity.
        /// </summary>
        private String SetGlobalsFromRegistry()
        {
    
            // The path is joined directly to "ClockComlog.txt" in PutCLOCKCOMLOG, so it needs a
            // trailing separator: "C:\Logs\" gives "C:\Logs\ClockComlog.txt".
            LogFilePath = ReadValueFromSubKey(@"ClockCom", "LogFilePath");

            if (PunchCollector.ReadValueFromSubKey(@"ClockCom", "GenerateLogFile") == "True")
            {
                GenerateLogFile = true;
            }

            TRXFilePath = PunchCollector.ReadValueFromSubKey(@"ClockCom", "TRXFilePath");

            if (PunchCollector.ReadValueFromSubKey(@"ClockCom", "GenerateTRXFile") == "True")
            {
                GenerateTRXFile = true;
            }

            if (PunchCollector.ReadValueFromSubKey(@"ClockCom", "FastResponse") == "True")
            {
                FastResponse = true;
            }

    
            String ekey = PunchCollector.ReadValueFromSubKey(@"Engine", "ServerKey");

            return ekey;

        }

        /// <summary>
        /// Builds a SQL Server connection string from the Database subkey with
        /// MultipleActiveResultSets on. Example: DBServer "SQL01", DBName "Time" and a blank DBUser
        /// give "Data Source=SQL01;Initial Catalog=Time;Integrated
        /// Security=True;MultipleActiveResultSets=True".
        /// </summary>
        private string GetConnectionString()
        {
            String db = PunchCollector.ReadValueFromSubKey(@"Database", "DBName");

            String password = PunchCollector.ReadValueFromSubKey(@"Database", "DBPassword");

            // A password starting with "|" is treated as hex text of an encrypted value: every "|"
            // in it is removed, the hex is turned back into a string and the result is passed
            // through Security.Decrypt.
            if (password.StartsWith("|"))
            {
                String epassword = password.Replace("|", "");
                password = Security.Decrypt(Security.Hex2String(epassword), "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER_1", 256);
            }

            String server = PunchCollector.ReadValueFromSubKey(@"Database", "DBServer");

            String dbms = PunchCollector.ReadValueFromSubKey(@"Database", "DBType");

            String dbuser = PunchCollector.ReadValueFromSubKey(@"Database", "DBUser");
            // An empty or all-whitespace user name selects Windows integrated security, and the
            // password is then ignored.
            if (dbuser.Trim() == "")
            {
                return "Data Source=" + server + ";Initial Catalog=" + db + ";Integrated Security=True;MultipleActiveResultSets=True";
            }
            else
            {
                return "Data Source=" + server + ";Initial Catalog=" + db + ";User ID=" + dbuser + ";Password=" + password + ";MultipleActiveResultSets=True";
            }
    
        }

        /// <summary>
        /// Decrypts the server key and splits it on "|"; field 3 is compared with the machine's MAC
        /// addresses, field 4 is an expiry date and field 7 is the clock license count. A key with
        /// fewer than eight fields throws, and the exception reaches OnStart's catch. Returns true
        /// only when all three checks pass.
        /// </summary>
        private bool CheckSecurity(String ekey)
        {

            string sk = Security.Decrypt(ekey, "LICENSE_PASSPHRASE_PLACEHOLDER", "LICENSE_SALT_PLACEHOLDER", "MD5", 2, "LICENSE_IV_PLCHD", 256);
            
            String[] parts = sk.Split('|');

            String serverMacAddress = parts[3];

            // Used only in the failure message, to report the address of the first interface that
            // is up.
            string firstMacAddress = NetworkInterface
                .GetAllNetworkInterfaces()
                .Where(nic => nic.OperationalStatus == OperationalStatus.Up)
                .Select(nic => nic.GetPhysicalAddress().ToString())
                .FirstOrDefault();
        

            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
         
           
            bool mpass = false;
            // Checks every interface that is up and has a non-empty hardware address.
            // PhysicalAddress.ToString() gives uppercase hex with no separators, such as
            // "001A2B3C4D5E", so field 3 must be written the same way; only surrounding whitespace
            // is trimmed.
            foreach (NetworkInterface adapter in nics)
            {
                if (adapter.OperationalStatus == OperationalStatus.Up && adapter.GetPhysicalAddress().GetAddressBytes().Length>0)
                {
                    if (serverMacAddress.Trim() == adapter.GetPhysicalAddress().ToString().Trim())
                    {
                        mpass = true;
                    }
                }
            }

            if (!mpass)
            {
                eventLog1.WriteEntry("PDC Gateway ClockCom Installation not valid. Contact support@obnolix.com for valid software key. Message: 1651 - " + firstMacAddress);
                return false;
            }
            else
            {

                string expd = parts[4];
                // Reorders a yyyyMMdd field into MM/dd/yyyy before DateTime.Parse, which uses the
                // current culture, so this reads as intended only where that culture puts month
                // first. The result is midnight, and comparing it with DateTime.Now means the key
                // already fails on its expiry day.
                DateTime cexpd = DateTime.Parse(expd.Substring(4, 2) + "/" + expd.Substring(6, 2) + "/" + expd.Substring(0, 4));
                if (cexpd < DateTime.Now)
                {
                    eventLog1.WriteEntry("PDC Gateway ClockCom Installation not valid. Contact support@obnolix.com for valid software key. Message: 1652");
                    return false;
                }
                else
                {

                    // Convert.ToInt16 throws on a non-numeric field or one above 32767.
                    clockLicensesAllowed = Convert.ToInt16(parts[7]);

                    // Counts every row in CLOCKS; a count equal to the license number passes, and
                    // only a larger count fails.
                    int count = activeClockCount();
                    eventLog1.WriteEntry("PDC Gateway ClockCom Clock Licenses: " + clockLicensesAllowed + "  Active Clock Count : " + count);
                    if (clockLicensesAllowed < count)
                    {
                        eventLog1.WriteEntry("PDC Gateway ClockCom Installation not valid. Clock License exceeded! Contact support@obnolix.com for valid software key. Message: 1655");
                         return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
         }
        /// <summary>
        /// Binds to all local addresses on the port. Each pass starts one asynchronous accept and
        /// blocks until its callback finishes, so connections are handled one after another. An
        /// exception is logged and ends the thread.
        /// </summary>
        public void PunchListener()
        {

            try
            {
                    _QueueServer = listener = new TcpListener(IPAddress.Any, port);
                    listener.Start();

                    while (!_Stop)
                    {
                        tcpClientConnected.Reset();
                        // The listener is passed as state, but the callback reads the listener
                        // field instead.
                        listener.BeginAcceptTcpClient(new AsyncCallback(HandleAsyncConnection), listener);
                        tcpClientConnected.WaitOne();
                    }
                }
            catch (Exception ex)
            {
                eventLog1.WriteEntry("PDC Gateway ClockCom " + ex.Message);
            }
        }
        /// <summary>
        /// Runs on the thread that completes the accept. The client is handled synchronously here
        /// before the event is set, which is what keeps PunchListener from starting the next accept
        /// early. Every early return also sets the event so the loop can continue or see _Stop.
        /// </summary>
        private void HandleAsyncConnection(IAsyncResult res)
        {
            if (listener.Server == null)
            {
                tcpClientConnected.Set();
                return;
            }
            if (!listener.Server.IsBound)
            {
                tcpClientConnected.Set();
                return;
            }
            TcpClient client = null;
            try
            {
                client = listener.EndAcceptTcpClient(res);
            }
            catch (SocketException)
            {
                tcpClientConnected.Set();
                return;
            }
            catch (ObjectDisposedException)
            {
                tcpClientConnected.Set();
                return;
            }
            // Despite its name this is a plain method call on the callback's thread; no new thread
            // is started.
            ClientHandlerThread(client);
            tcpClientConnected.Set();
        }

        /// <summary>
        /// Reads from the client until the accumulated text ends with "packet&gt;", then parses it
        /// as a DataSet, validates the clock and takes one of three reply paths: a status query, a
        /// fast acknowledgment, or storing first and then replying. Reading goes on after the reply
        /// until the client closes the stream or the 30-second receive timeout makes Read throw,
        /// and that exception lands in the inner catch.
        /// </summary>
        private void ClientHandlerThread(object newClient)
        {
            lock (lockThis)
            {
                try
                {
                    Stopwatch watch = new Stopwatch();
                    watch.Start();

                    lockout = true;
                    Byte[] bytes = new Byte[BUFFER_SIZE];
                    TcpClient client = newClient as TcpClient;
                    if (client != null)
                    {
                        try
                        {
                            Byte[] rbytes = new Byte[BUFFER_SIZE];
                            StringBuilder sb = new StringBuilder();
                            client.NoDelay = true;
                            // A Read that waits 30000 ms with no data throws an IOException, which
                            // ends the connection through the inner catch.
                            client.ReceiveTimeout = 30000;

                            using (NetworkStream stream = client.GetStream())
                            {
                                int i;

                                while ((i = stream.Read(bytes, 0, bytes.Length)) != 0)
                                {
                                    // Translate data bytes to a UTF-8 string.
                                    sb.AppendFormat("{0}", Encoding.UTF8.GetString(bytes, 0, i));

                                    if (sb.ToString().EndsWith("packet>"))
                                    {
                                        var span = watch.Elapsed;
                                        // TimeSpan.Milliseconds is only the millisecond component
                                        // from 0 to 999, not the total: an elapsed time of 1.25 s
                                        // logs 250. The same applies to every runtime logged
                                        // below.
                                        PutCLOCKCOMLOG("", 1, "INDT", "*** Clock Packet Received - Runtime: " + span.Milliseconds + " milliseconds ");
                                        watch.Stop();

                                        Stopwatch stdbWatch = new Stopwatch();
                                        stdbWatch.Start();

                                        // Process the data sent by the client

                                        String xml = sb.ToString();

                                        bool setCompare = false;
                                        bool reCollect = false;
                                        String CLOCKLastCollectedId = "0";


                                        // Drops whatever text comes before the first "<packet" so
                                        // that ReadXml starts at the packet element. If the marker
                                        // is missing, IndexOf returns -1 and Substring throws.
                                        int findstr = xml.IndexOf("<packet");
                                        String nxml = xml.Substring(findstr, xml.Length - findstr);

                                        StringReader str = new StringReader(nxml);
                                        DataSet ds = new DataSet();
                                        // InferSchema takes the tables from the packet's elements and ignores any schema it carries.
                                        ds.ReadXml(str, XmlReadMode.InferSchema);

                                        // Depends on the table order that schema inference
                                        // produces: Tables[0] must carry the packet's id and
                                        // deviceid columns, and Tables[5] holds the records used
                                        // below.
                                        PACKETID = ds.Tables[0].Rows[0]["id"].ToString();
                                        DEVICEID = ds.Tables[0].Rows[0]["deviceid"].ToString();

                                        String lastRecordIDCollected = "0";



                                        // An unknown device gets no reply. The return still
                                        // disposes the stream through the using block, and the
                                        // finally block clears lockout.
                                        if (!ValidateClock(DEVICEID, out setCompare, out reCollect, out CLOCKLastCollectedId))
                                        {
                                            PutCLOCKCOMLOG("", 1, "INDT", "Invalid Device ID " + DEVICEID);
                                            return;
                                        }

                                        // A first cell of "true" in Tables[5] marks a request that
                                        // carries "last" and "mode" and no punches to store; any
                                        // other value makes every row of Tables[5] a punch record
                                        // with an "id".
                                        if (ds.Tables[5].Rows[0][0].ToString() == "true")
                                        {                                      
                                            String last = ds.Tables[5].Rows[0]["last"].ToString();
                                            String mode = ds.Tables[5].Rows[0]["mode"].ToString();

                                            String lastPacketId = "";



                                            PutCLOCKCOMLOG("", 1, "INDT", "From Device : " + DEVICEID + " Last : " + last + " Collection mode: " + mode);



                                            // In batch mode with the compare flag set, the clock
                                            // is told to start again from record 1; otherwise, and
                                            // in every other mode, the reply reports the newest
                                            // record held in the database for this device.
                                            if (mode == "batch")
                                            {
                                                if (setCompare)
                                                {


                                                    PutCLOCKCOMLOG("", 1, "INDT", "RESET CLOCK TO RESEND ALL PUNCHES -- Device : " + DEVICEID +  " ");
                                                    // updateClock also clears PUNCH_COMPARE_FLAG, so the
                                                    // reset is sent only once; the next batch query
                                                    // takes the ordinary path.
                                                    updateClock(DEVICEID, "1");

                                                    String resetstr = "RESET1";

                                                    // "RESET1" makes GenerateReturn send msg="1";
                                                    // lastPacketId is empty, so the reply's requestId is
                                                    // empty too.
                                                    rbytes = Encoding.UTF8.GetBytes(GenerateReturn(DEVICEID, ref resetstr, ref lastPacketId));
                                                    stream.Write(rbytes, 0, rbytes.Length);
                                                    span = stdbWatch.Elapsed;
                                                    PutCLOCKCOMLOG("", 1, "INDT", "Response sent to device - Runtime: " + span.Milliseconds + " milliseconds ");

                                                }

                                                else
                                                {
                                                    // The "0" sentinel makes GenerateReturn look up the
                                                    // newest RECORDID and PACKETID for the device, and
                                                    // the ref variable comes back holding that database
                                                    // value for the log line.
                                                    String rlastRecordIDCollected = "0";
                                                    String reply1 = GenerateReturn(DEVICEID, ref rlastRecordIDCollected, ref lastPacketId);
                                                    span = stdbWatch.Elapsed;
                                                    PutCLOCKCOMLOG("", 1, "INDT", "*Device : " + DEVICEID + " Last Record ID collected in database: " + rlastRecordIDCollected + " Last Record ID reported by Clock: " + last + " Runtime: " + span.Milliseconds + " milliseconds");

                                                    rbytes = Encoding.UTF8.GetBytes(reply1);
                                                    stream.Write(rbytes, 0, rbytes.Length);
                                                    span = stdbWatch.Elapsed;
                                                    PutCLOCKCOMLOG("", 1, "INDT", "Response sent to device - Runtime: " + span.Milliseconds + " milliseconds ");
                                                }
                                            }
                                            else
                                            {
                                                String rlastRecordIDCollected = "0";
                                                String reply1 = GenerateReturn(DEVICEID, ref rlastRecordIDCollected, ref lastPacketId);
                                                span = stdbWatch.Elapsed;
                                                PutCLOCKCOMLOG("", 1, "INDT", "**Device : " + DEVICEID + " Last Record ID collected in database: " + rlastRecordIDCollected + " Last Record ID reported by Clock: " + last + " Runtime: " + span.Milliseconds + " milliseconds");

                                                rbytes = Encoding.UTF8.GetBytes(reply1);
                                                stream.Write(rbytes, 0, rbytes.Length);
                                                span = stdbWatch.Elapsed;
                                                PutCLOCKCOMLOG("", 1, "INDT", "Response sent to device - Runtime: " + span.Milliseconds + " milliseconds ");

                                            }
                                        }
                                        else
                                        {

                                            // Takes the id of the last row in packet order as the
                                            // value to acknowledge and to check against later.
                                            lastRecordIDCollected = ds.Tables[5].Rows[ds.Tables[5].Rows.Count - 1]["id"].ToString();

                                            // Send back a response.
                                            if (FastResponse)
                                            {

                                                    // reCollect was set by an earlier mismatch. This
                                                    // packet's punches are not stored; the reply reports
                                                    // the database's newest record so the clock resends
                                                    // from there, and the flag is then cleared so the
                                                    // next packet is handled normally.
                                                    if (reCollect)
                                                    {
                                                        String lastPacketId = "";
                                                        String mlastRecordIDCollected = "0";
                                                        String reply1 = GenerateReturn(DEVICEID, ref mlastRecordIDCollected, ref lastPacketId);


                                                        span = stdbWatch.Elapsed;
                                                        PutCLOCKCOMLOG("", 1, "INDT", "Device : " + DEVICEID + " | Last Record ID just collected: " + lastRecordIDCollected + " | Punches Collected: " + ds.Tables[5].Rows.Count.ToString() + " | Runtime: " + span.Milliseconds + " milliseconds ");
   
                                                        PutCLOCKCOMLOG("", 1, "INDT", "**** RESETTING Clock to recollect previous packet due to missmatch in database.  Setting last record ID to: " + CLOCKLastCollectedId);

                                                        rbytes = Encoding.UTF8.GetBytes(reply1);
                                                        stream.Write(rbytes, 0, rbytes.Length);
                                                        span = stdbWatch.Elapsed;
                                                        PutCLOCKCOMLOG("", 1, "INDT", "Response sent to device - Runtime: " + span.Milliseconds + " milliseconds ");

                                                        resetClockRecollectFlag(DEVICEID, false);
                                                    }
                                                    else
                                                    {



                                                        // The acknowledgment is built and sent before any
                                                        // database write, echoing this packet's last record
                                                        // ID and PACKETID. Because the ID is not "0",
                                                        // GenerateReturn does no lookup here.
                                                        rbytes = Encoding.UTF8.GetBytes(GenerateReturn(DEVICEID, ref lastRecordIDCollected, ref PACKETID));
                                                        span = stdbWatch.Elapsed;
                                                        PutCLOCKCOMLOG("", 1, "INDT", "Device : " + DEVICEID + " | Last Record ID just collected: " + lastRecordIDCollected + " | Punches Collected: " + ds.Tables[5].Rows.Count.ToString() + " | Runtime: " + span.Milliseconds + " milliseconds ");

                                                        stream.Write(rbytes, 0, rbytes.Length);
                                                        span = stdbWatch.Elapsed;
                                                        PutCLOCKCOMLOG("", 1, "INDT", "Response sent to device - Runtime: " + span.Milliseconds + " milliseconds ");


                                                        // Process all Punches for PACKET then call back

                           
                                                        String lastRecordID = ProcessPunchDataTable(ds);

                                                        String LastPacketIdReceived = "";
                                                        // Confirms the stored state after inserting:
                                                        // GetLastRecordID returns the row with the newest
                                                        // COLLECTDTM. On a match the clock row is advanced;
                                                        // otherwise RECOLLECT is set so the next packet from
                                                        // this clock takes the recollect path above.
                                                        String lastRecordIDFromDB = GetLastRecordID(DEVICEID, ref LastPacketIdReceived);

                                                        // A plain string comparison; the database value is
                                                        // trimmed but the packet value is not.
                                                        if (lastRecordID == lastRecordIDFromDB)
                                                        {
                                                            PutCLOCKCOMLOG("", 1, "INDT", "Last Record ID in database for Device ID:" + DEVICEID + " confirmed as:" + lastRecordIDFromDB);
                                                            updateClock(DEVICEID, lastRecordIDCollected);
                                                        }
                                                        else
                                                        {
                                                            PutCLOCKCOMLOG("", 1, "INDT", "****** ERROR: Last Record ID in database for Device ID:" + DEVICEID + " confirmed as:" + lastRecordIDFromDB +" DOES NOT MATCH what was in the last packet! --> " + lastRecordIDCollected);
                                                            resetClockRecollectFlag(DEVICEID, true);
                                                        }




                                                    }

              
                                                
                                            }
                                            else
                                            {

                                                // Stores the punches first and then replies with the
                                                // "0" sentinel, so the reply reports the database's
                                                // newest record. Because PACKETID is passed by ref,
                                                // the lookup also overwrites it with the newest
                                                // stored PACKETID for the device. The CLOCKS row is
                                                // then advanced to the packet's last ID, not to the
                                                // database value.
                                                String lastRecordIDCollectedLocal = "0";


                                                String lastRecordID = ProcessPunchDataTable(ds);



                                                rbytes = Encoding.UTF8.GetBytes(GenerateReturn(DEVICEID, ref lastRecordIDCollectedLocal, ref PACKETID));
                                                stream.Write(rbytes, 0, rbytes.Length);
                                                span = stdbWatch.Elapsed;
                                                PutCLOCKCOMLOG("", 1, "INDT", "Last Record id in database for Device ID:" + DEVICEID + " confirmed as:" + lastRecordIDCollectedLocal);
                                                PutCLOCKCOMLOG("", 1, "INDT", "Response sent to device - Runtime: " + span.Milliseconds + " milliseconds ");
                                                updateClock(DEVICEID, lastRecordID);

                                            }
                                        }

                                        span = stdbWatch.Elapsed;
                                        PutCLOCKCOMLOG("", 1, "INDT", "*** Punch Process END - Total Processing Runtime: " + span.Milliseconds + " milliseconds ");
                                        stdbWatch.Stop();

                                    }

                                }

                                // Shutdown and end connection
                            }
                            // Reached only when Read returns 0; a path that throws or returns
                            // early skips this call and relies on the stream's disposal.
                            client.Close();
                            lockout = false;
                        }
                    

                        catch (Exception ex)
                        {
                            PutCLOCKCOMLOG("", 1, "INDT", "ClientHandler Error:" + ex.Message);
                            eventLog1.WriteEntry("PDC Gateway ClockCom (ClientHandler) Error: " + ex.Message);
                        }
                        finally
                        {
                            // Clears lockout on every exit, including the early return for an
                            // unknown device.
                            lockout = false;
                        }


                    }
                }
                catch (Exception ex)
                {

                    // Catches what escapes the inner handler, for example an exception raised by
                    // the logging inside the inner catch.
                    eventLog1.WriteEntry(ex.Message);
                }
            }

        }



        /// <summary>
        /// Walks the rows of Tables[5] in packet order and inserts each one that
        /// checkForExistingPunch does not find. The columns id, locl, rtyp, dstf and emid must
        /// exist, or the row access throws and stops the loop, leaving rows already inserted in
        /// place. Optional columns default to "". Returns the id of the last row whether it was
        /// inserted or skipped, and "0" for an empty table.
        /// </summary>
        private String ProcessPunchDataTable(DataSet ds)
        {
            String lastID = "0";
            Stopwatch stdbWatch = new Stopwatch();
            stdbWatch.Start();

            DataTable PunchTable = ds.Tables[5];
            int insertedCount = 0;
            int updatedCount = 0;

            foreach (DataRow dr in PunchTable.Rows)
            {
                String RecordID = dr["id"].ToString();
                String locl = dr["locl"].ToString();
                String trxi = "";
                if (PunchTable.Columns.Contains("trxi"))
                    trxi = dr["trxi"].ToString();
                String rtyp = dr["rtyp"].ToString();
                String rkey = "";
                if (PunchTable.Columns.Contains("rkey"))
                    rkey = dr["rkey"].ToString();

                String dstf = dr["dstf"].ToString();
                String ptyp = "";
                if (PunchTable.Columns.Contains("ptyp"))
                    ptyp = dr["ptyp"].ToString();
                String emid = dr["emid"].ToString();

                String fkey = "";
                if (PunchTable.Columns.Contains("fkey"))
                    fkey = dr["fkey"].ToString();

                String suid = "";
                if (PunchTable.Columns.Contains("suid"))
                    suid = dr["suid"].ToString();

                String gate = "";
                if (PunchTable.Columns.Contains("gate"))
                    gate = dr["gate"].ToString();

                String tola = "";
                if (PunchTable.Columns.Contains("tola"))
                    tola = dr["tola"].ToString();

                String rtrx = "";
                if (PunchTable.Columns.Contains("rtrx"))
                    rtrx = dr["rtrx"].ToString();

                String _Fifo_Id = "";

                if (PunchTable.Columns.Contains("Fifo_Id"))
                    _Fifo_Id = dr["Fifo_Id"].ToString();



                // check for existing punch


                if (checkForExistingPunch(DEVICEID, RecordID, fkey, emid, locl, rtyp))
                {
                    // Counts both kinds of match: rows whose COLLECTDTM was refreshed by RECORDID,
                    // and rows matched by content, which are left unchanged.
                    updatedCount++;
                    // skip
                }
                else
                {     // insert
                    insertedCount++;
                    // Uses the PACKETID and DEVICEID fields set by ClientHandlerThread for this
                    // packet.
                    InsertNewPunch(PACKETID, DEVICEID, RecordID, locl, trxi, rtyp, rkey, dstf, ptyp, emid, fkey, suid, gate, tola);

                }
                lastID = RecordID;
            }

            var span = stdbWatch.Elapsed;
            stdbWatch.Stop();
            PutCLOCKCOMLOG("", 1, "INDT", "Device : " + DEVICEID + " | Last Record ID just processed: " + lastID + "  | Punches Inserted: " + insertedCount + "  | Punches Updated:  " + updatedCount + "  |" + " DB insert Runtime: " + span.Milliseconds + " milliseconds ");

            return lastID;
        }


        /// <summary>
        /// Two-step duplicate test on one connection. The first step updates COLLECTDTM on any row
        /// with the same RECORDID and DEVICEID, and any affected row counts as a match. Otherwise a
        /// row with the same EMID, LOCL, FKEY, RTYP and DEVICEID counts as a match, which catches
        /// the same punch resent under another record ID. Example: a clock that resends record 57
        /// after a reset hits the first step and is not inserted again.
        /// </summary>
        private static bool checkForExistingPunch(String DEVICEID, String RECORDID, String FKEY, String EMID, String LOCL, String RTYP)
        {
            bool exists = false;
            using (SqlConnection cn = new SqlConnection(Cstring))
            {

                cn.Open();
                using (SqlCommand cmdupd = new SqlCommand("Update CLOCKPUNCH SET COLLECTDTM = @COLLECTDTM  where RECORDID = @RECORDID AND DEVICEID = @DEVICEID", cn))
                {
                    cmdupd.Parameters.AddWithValue("@COLLECTDTM", DateTime.Now);
                    cmdupd.Parameters.AddWithValue("@DEVICEID", DEVICEID);
                    cmdupd.Parameters.AddWithValue("@RECORDID", RECORDID);

                    // The refreshed COLLECTDTM moves the row to the front of GetLastRecordID's
                    // ordering, which the post-insert check in ClientHandlerThread depends on.
                    if (cmdupd.ExecuteNonQuery() > 0)
                        exists = true;
                }

                if (!exists)
                {
                    using (SqlCommand cmd = new SqlCommand("SELECT * FROM CLOCKPUNCH where EMID = @EMID AND LOCL = @LOCL AND FKEY = @FKEY AND RTYP = @RTYP AND DEVICEID = @DEVICEID", cn))
                    {

                        cmd.Parameters.AddWithValue("@FKEY", FKEY);
                        cmd.Parameters.AddWithValue("@EMID", EMID);
                        cmd.Parameters.AddWithValue("@LOCL", LOCL);
                        cmd.Parameters.AddWithValue("@RTYP", RTYP);
                        cmd.Parameters.AddWithValue("@DEVICEID", DEVICEID);

                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                exists = true;
                            }
                        }
                    }
                }
            }
            return exists;
        }
        /// <summary>
        /// Writes one CLOCKPUNCH row with GWSTAT "INIT" and the local time as COLLECTDTM. Every
        /// value is passed as a string, so AddWithValue sends them as nvarchar parameters.
        /// </summary>
        private static void InsertNewPunch(String PACKETID, String DEVICEID, String RECORDID, String LOCL, String TRXI, String RTYP, String RKEY, String DSTF, String PTYP, String EMID, String FKEY, String SUID, String GATE, String TOLA)
        {
            using (SqlConnection cn = new SqlConnection(Cstring))
            {

                cn.Open();
                using (SqlCommand cmd = new SqlCommand("INSERT INTO CLOCKPUNCH (GWSTAT, COLLECTDTM, DEVICEID, PACKETID, RECORDID, LOCL, TRXI, RTYP, RKEY, DSTF, PTYP, EMID, FKEY, SUID, GATE, TOLA) VALUES (@GWSTAT, @COLLECTDTM, @DEVICEID, @PACKETID, @RECORDID, @LOCL, @TRXI, @RTYP, @RKEY, @DSTF, @PTYP, @EMID, @FKEY, @SUID, @GATE, @TOLA)", cn))
                {
            
                    cmd.Parameters.AddWithValue("@GWSTAT", "INIT");
                    cmd.Parameters.AddWithValue("@COLLECTDTM", DateTime.Now);
                    cmd.Parameters.AddWithValue("@PACKETID", PACKETID);
                    cmd.Parameters.AddWithValue("@DEVICEID", DEVICEID);
                    cmd.Parameters.AddWithValue("@RECORDID", RECORDID);
                    cmd.Parameters.AddWithValue("@LOCL", LOCL);
                    cmd.Parameters.AddWithValue("@TRXI", TRXI);
                    cmd.Parameters.AddWithValue("@RTYP", RTYP);
                    cmd.Parameters.AddWithValue("@RKEY", RKEY);
                    cmd.Parameters.AddWithValue("@DSTF", DSTF);
                    cmd.Parameters.AddWithValue("@PTYP", PTYP);
                    cmd.Parameters.AddWithValue("@EMID", EMID);
                    cmd.Parameters.AddWithValue("@FKEY", FKEY);
                    cmd.Parameters.AddWithValue("@SUID", SUID);
                    cmd.Parameters.AddWithValue("@GATE", GATE);
                    cmd.Parameters.AddWithValue("@TOLA", TOLA);


                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the RECORDID of the device's most recently collected row, with GWID breaking
        /// ties on COLLECTDTM, and sets lastPACKETID from the same row. With no rows it returns "0"
        /// and leaves lastPACKETID unchanged. Both values are trimmed.
        /// </summary>
        private static String GetLastRecordID(String DEVICEID, ref String lastPACKETID)
        {
            String lastID = "0";

            using (SqlConnection cn = new SqlConnection(Cstring))
            {
                String stmt = "SELECT TOP 1 PACKETID, RECORDID FROM CLOCKPUNCH WHERE DEVICEID = @DEVICEID ORDER BY COLLECTDTM DESC, GWID DESC";


                cn.Open();
                using (SqlCommand cmd = new SqlCommand(stmt, cn))
                {

                    cmd.Parameters.AddWithValue("@DEVICEID", DEVICEID);

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            lastPACKETID = dr["PACKETID"].ToString().Trim();
                            lastID = dr["RECORDID"].ToString().Trim();
                        }

                    }
                }
            }

            return lastID;
        }

         /// <summary>
         /// Picks the reply from the ref value: "RESET1" sends msg="1", "0" is replaced by the
         /// database's newest RECORDID (and lastPACKETID by its PACKETID), and any other value is
         /// echoed. Changes to both ref arguments are visible to the caller. The XML is wrapped in
         /// an HTTP 200 header whose lines end in a space and a bare "\n".
         /// </summary>
         private static String GenerateReturn(String DEVICEID, ref String lastRecordIDCollected, ref String lastPACKETID)
        {
            if (lastRecordIDCollected == "RESET1")
            {

                // The time format prints the local time and then the literal text ",000", for
                // example "14:05:09,000".
                String resetReply = @"<?xml version=""1.0"" encoding=""UTF-8""?><packet id=""12"" requestId=""" + lastPACKETID + @""" type=""response"" deviceId=""" + DEVICEID + @""" time=""" +
                    DateTime.Now.ToString("HH:mm:ss,000") +
                           @""" appId=""" + appId + @""" version=""1.0"" hostVersion=""5.2.0""><presentation compression=""none"" encryption=""none""><Status id=""40000000"" msg=""1""/></presentation></packet>";

                // Content-length is the length of the XML string in characters; callers send it as
                // UTF-8, so it equals the number of bytes sent while the XML is all ASCII.
                int iResetLength = resetReply.Length;
                String httpReset = "HTTP/1.1 200 OK \nDate: " + DateTime.UtcNow.ToString("ddd, d MMM yyyy HH:mm:ss 'GMT'") + " \n" +
                    "Server: httpSvr \nContent-Type: text/html \n" +
                          "Content-length: " + iResetLength.ToString() + " \n" +
                          "Connection: Close \n\n" + resetReply;

                return httpReset;
            }

            // If the device has no stored punches, GetLastRecordID returns "0" and the reply
            // carries msg="0".
            if (lastRecordIDCollected == "0")
            {
                lastRecordIDCollected = GetLastRecordID(DEVICEID, ref lastPACKETID);
      
                // No new punches, return the last punch collected so they know where to start
                String reply1 = @"<?xml version=""1.0"" encoding=""UTF-8""?><packet id=""12"" requestId=""" + lastPACKETID + @""" type=""response"" deviceId=""" + DEVICEID + @""" time=""" +
                    DateTime.Now.ToString("HH:mm:ss,000") +
                           @""" appId=""" + appId + @""" version=""1.0"" hostVersion=""5.2.0""><presentation compression=""none"" encryption=""none""><Status id=""40000000"" msg=""" + lastRecordIDCollected + @"""/></presentation></packet>";

                int iResLength1 = reply1.Length;
                String httpResponse1 = "HTTP/1.1 200 OK \nDate: " + DateTime.UtcNow.ToString("ddd, d MMM yyyy HH:mm:ss 'GMT'") + " \n" +
                    "Server: httpSvr \nContent-Type: text/html \n" +
                          "Content-length: " + iResLength1.ToString() + " \n" +
                          "Connection: Close \n\n" + reply1;

                return httpResponse1;
            }



            // send back a response with the last collected ID
            String reply2 = @"<?xml version=""1.0"" encoding=""UTF-8""?><packet id=""12"" requestId=""" + lastPACKETID + @""" type=""response"" deviceId=""" + DEVICEID + @""" time=""" +
                    DateTime.Now.ToString("HH:mm:ss,000") +
                           @""" appId=""" + appId + @""" version=""1.0"" hostVersion=""5.2.0""><presentation compression=""none"" encryption=""none""><Status id=""40000000"" msg=""" + lastRecordIDCollected + @"""/></presentation></packet>";

            // Same framing as the other two branches: a 300-character XML body produces
            // "Content-length: 300".
            int iResLength = reply2.Length;
            String httpResponse = "HTTP/1.1 200 OK \nDate: " + DateTime.UtcNow.ToString("ddd, d MMM yyyy HH:mm:ss 'GMT'") + " \n" +
                "Server: httpSvr \nContent-Type: text/html \n" +
                      "Content-length: " + iResLength.ToString() + " \n" +
                      "Connection: Close \n\n" + reply2;

            return httpResponse;
        }

      


        /// <summary>
        /// Writes a log row to CLOCKCOMLOG with the server's GETDATE() as its timestamp and, when
        /// GenerateLogFile is on, appends the trimmed message without the prefix to
        /// ClockComlog.txt. Any failure in the database write is swallowed after the same file
        /// append, so logging can proceed before Cstring works; an exception from that file append
        /// in the catch still reaches the caller.
        /// </summary>
        public static void PutCLOCKCOMLOG(String sess, short type, String clnt, String msg)
        {
            try
            {
                String msg2 = "PR1-" + msg.Trim();

                // Messages up to 200 characters after the "PR1-" prefix are kept whole; longer
                // ones are cut to 199, so a 250-character message is stored as its first 199
                // characters.
                if (msg2.Length > 200)
                {
                    msg2 = msg2.Substring(0, 199);
                }

                using (SqlConnection cn = new SqlConnection(Cstring))
                {
                    cn.Open();

                    String stmt = "INSERT INTO CLOCKCOMLOG (Type, Message, Clnt, TimeStamp, Session) Values( @Type, @Message, @Clnt, GETDATE(), @Session)";

                    using (SqlCommand cmd = new SqlCommand(stmt, cn))
                    {

                        cmd.Connection = cn;

                        cmd.Parameters.AddWithValue("@Type", type);
                        cmd.Parameters.AddWithValue("@Message", msg2);
                        cmd.Parameters.AddWithValue("@Clnt", clnt);
                        cmd.Parameters.AddWithValue("@Session", sess);
                        cmd.ExecuteNonQuery();


                    }
                }
                if (GenerateLogFile)
                {
                    using (StreamWriter writer = new StreamWriter(LogFilePath + "ClockComlog.txt", true))
                    {
                        writer.WriteLine(msg.Trim());
                    }
                }
            }
            catch (Exception)
            {

                if (GenerateLogFile)
                {
                    using (StreamWriter writer = new StreamWriter(LogFilePath + "ClockComlog.txt", true))
                    {
                        writer.WriteLine(msg.Trim());
                    }
                }


            }
        }
        /// <summary>
        /// Counts every row in CLOCKS, with no filter on ENBL. The count is converted through its
        /// string form with Convert.ToInt16.
        /// </summary>
        public static int activeClockCount()
        {

            using (SqlConnection cn = new SqlConnection(Cstring))
            {
                cn.Open();

                String stmt = "SELECT count(*) as c FROM CLOCKS";

                using (SqlCommand cmd = new SqlCommand(stmt, cn))
                {

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            return Convert.ToInt16(dr[0].ToString());
                        }
                        else
                        {
                            return 0;
                        }

                    }
                }
            }


            
        }
        /// <summary>
        /// Reads a value under HKLM SOFTWARE\...\PDCGateway\SubKey. The value name is matched
        /// ignoring case, and the code falls back to KeyName when no name matches. Returns null
        /// when the subkey or the value is missing, or when the value is not a string and the cast
        /// throws.
        /// </summary>
        public static string ReadValueFromSubKey(string SubKey, string KeyName)
        {
            
            var hklm = Registry.LocalMachine;

            var key = hklm.OpenSubKey(@"SOFTWARE\obnolix\PDCGateway");

            var subKey = key.OpenSubKey(SubKey);

            if (subKey == null)
                return null;

            try
            {
                return (string)subKey.GetValue(subKey.GetValueNames().FirstOrDefault(n => string.Equals(n, KeyName, StringComparison.OrdinalIgnoreCase)) ?? KeyName);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Advances the clock's CLOCKS row, matched on DEVICENAME = device ID: it stores the last
        /// collected ID and the time and clears both PUNCH_COMPARE_FLAG and RECOLLECT. With no
        /// matching row nothing changes.
        /// </summary>
        private static void updateClock(String DEVICEID, String lastIDCollected)
        {

            using (SqlConnection cn = new SqlConnection(Cstring))
            {
                cn.Open();

                using (SqlCommand cmd = new SqlCommand("UPDATE CLOCKS SET LASTCOLLECTDTM = @LASTCOLLECTDTM, LASTCOLLECTEDID = @LASTCOLLECTEDID, PUNCH_COMPARE_FLAG = @PUNCH_COMPARE_FLAG, RECOLLECT = @RECOLLECT  WHERE DEVICENAME = @DEVICENAME", cn))
                {
                    cmd.Parameters.AddWithValue("@LASTCOLLECTDTM", DateTime.Now);
                    cmd.Parameters.AddWithValue("@DEVICENAME", DEVICEID);
                    cmd.Parameters.AddWithValue("@LASTCOLLECTEDID", lastIDCollected);
                    cmd.Parameters.AddWithValue("@PUNCH_COMPARE_FLAG", false);
                    cmd.Parameters.AddWithValue("@RECOLLECT", false);
                    
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Sets only RECOLLECT: true after a mismatch between the packet and the database, false
        /// once the recollect reply has been sent.
        /// </summary>
        private static void resetClockRecollectFlag(String DEVICEID, bool flag)
        {

            using (SqlConnection cn = new SqlConnection(Cstring))
            {
                cn.Open();

                using (SqlCommand cmdupd = new SqlCommand("UPDATE CLOCKS SET RECOLLECT = @RECOLLECT  WHERE DEVICENAME = @DEVICENAME", cn))
                {
                    cmdupd.Parameters.AddWithValue("@DEVICENAME", DEVICEID);
                    cmdupd.Parameters.AddWithValue("@RECOLLECT", flag);

                    cmdupd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns false only when no CLOCKS row has this DEVICENAME; the existence of that row is
        /// the only condition for true. It also sets the static appId to "ADP" when TYPE contains
        /// "ADP" and to "KR" otherwise. A bit column converts to the string "True" or "False", and
        /// a NULL gives an empty string, so each flag is true only for a stored true value.
        /// </summary>
        private static Boolean ValidateClock(String DEVICEID, out Boolean setCompare, out Boolean reCollect, out String CLOCKLastCollectedId)
        {

            using (SqlConnection cn = new SqlConnection(Cstring))
            {
                cn.Open();

                using (SqlCommand cmd = new SqlCommand("Select ENBL, TYPE, PUNCH_COMPARE_FLAG, IP, LASTCOLLECTEDID, RECOLLECT FROM CLOCKS WHERE DEVICENAME = @DEVICENAME", cn))
                {
                    cmd.Parameters.AddWithValue("@DEVICENAME", DEVICEID);

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (!dr.Read())
                        {
                            PutCLOCKCOMLOG("", 1, "INDT", "Device : " + DEVICEID + " Not a licensed clock!");
                            setCompare = false;
                            reCollect = false;
                            CLOCKLastCollectedId = "";
                            return false;
                        }


                        appId = "KR";
                        String t = dr["TYPE"].ToString();

                        CLOCKLastCollectedId = "0";
                        // A database NULL arrives as DBNull.Value rather than null, and its
                        // ToString() is empty, so a NULL LASTCOLLECTEDID gives an empty string
                        // here.
                        if (dr["LASTCOLLECTEDID"] != null)
                        {
                            CLOCKLastCollectedId = dr["LASTCOLLECTEDID"].ToString();
                        }

                        if (t.Contains("ADP"))
                        {
                            appId = "ADP";
                        }

                        if (dr["PUNCH_COMPARE_FLAG"].ToString() == "True")
                        {
                            setCompare = true;
                        }
                        else
                        {
                            setCompare = false;
                        }

                        if (dr["RECOLLECT"].ToString() == "True")
                        {
                            reCollect = true;
                        }
                        else
                        {
                            reCollect = false;
                        }
                    }
                }
            }
            return true;
        }
    }
}
