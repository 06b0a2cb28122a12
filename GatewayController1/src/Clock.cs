/*
 * Drives two kinds of time clocks from a gateway. One kind is reached through a UDP frame
 * exchange, the other through XML packets posted over HTTP, and device lists, setup rows, punches
 * and logs all live in SQL Server behind the static CString. The public batch methods (status
 * check, punch collection, initialization or update, time set) each walk CLOCKS in DEVICENAME
 * order, branch on TYPE and stop once the row count passes clockLicenses. UDP traffic goes through
 * AsynchSendCommand, which owns the shared socket fields for one exchange; XML traffic goes
 * through PostXMLTransaction, and each step is logged through PutCLOCKCOMLOG.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Xml;
using System.IO;
using System.Net;
using System.Xml.Linq;
using PDCScriptAPI;
using System.Net.Sockets;
using System.Globalization;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System.Data.OleDb;
using System.Web.Services.Protocols;

namespace GatewayController1
{
    /// <summary>
    /// Every member is static, so all callers in the process share the UDP socket, the reply
    /// buffer, the connection string and appId; two batch methods running at once would write to
    /// the same fields.
    /// </summary>
    class Clock
    {
        /// <summary>
        /// UDP port on the clock that every datagram from AsynchSendToClock is addressed to.
        /// </summary>
        private const int ClockPort = 1202;
        /// <summary>
        /// Reply wait limit. AsynchSendCommand resets it to 15000 on each call and replaces it with
        /// the UDPTimeout setting when that is set. It serves both as the socket ReceiveTimeout and
        /// as the number of 1 ms sleeps AsynchListener allows, so the real wait can run longer than
        /// the value in milliseconds when a sleep overshoots.
        /// </summary>
        private static int UDPTimeoutMS = 15000;
        /// <summary>
        /// Fixed local port for the UdpClient; a second bind while one exchange holds it throws a
        /// SocketException, which reaches the caller because the bind sits outside
        /// AsynchSendCommand's try block.
        /// </summary>
        private const int localPort = 4847;
        /// <summary>
        /// Folder prefix for the text log; PutCLOCKCOMLOG appends the file name to it directly, so
        /// the value needs its own trailing separator.
        /// </summary>
        internal static string LogFilePath;
        internal static string TRXFilePath;
        /// <summary>
        /// When true, PutCLOCKCOMLOG also appends each message to the text log, but only after the
        /// database insert has succeeded.
        /// </summary>
        internal static bool GenerateLogFile;
        internal static bool GenerateTRXFile;
        /// <summary>
        /// Socket shared by AsynchSendCommand, AsynchSendToClock, AsynchListener and
        /// UDP_IncomingData; AsynchSendCommand creates it, so the other three only work inside one
        /// of its calls.
        /// </summary>
        private static UdpClient udp;
        /// <summary>
        /// Local endpoint used to bind the socket; the receive callback overwrites it with the
        /// sender's address through EndReceive.
        /// </summary>
        private static IPEndPoint udp_ep;
        /// <summary>
        /// Hand-off buffer between threads: AsynchListener clears it and polls it, and
        /// UDP_IncomingData fills it with the received datagram as uppercase hex, which ends the
        /// poll.
        /// </summary>
        private static string response480;
        /// <summary>
        /// Connection string read by every database method here; it must be set before any of them
        /// run.
        /// </summary>
        public static string CString;
        /// <summary>
        /// Row limit checked by the batch methods, each of which counts CLOCKS rows and returns
        /// early once its count exceeds this value.
        /// </summary>
        public static int clockLicenses;
        /// <summary>
        /// Application id written into every XML packet header. ClockComCheck, ClockInitialize and
        /// ClockTimeSet overwrite it per clock from TYPE, and because it is static the last value
        /// stays set for later calls.
        /// </summary>
        private static string appId = "ADP";

        /// <summary>
        /// Posts an XML string as UTF-8 to the URL and returns the reply document's InnerXml. Any
        /// exception, including the WebException raised for an error status or an unreachable host,
        /// comes back as its Message text rather than being thrown, so callers tell failure from
        /// success only by inspecting the returned string.
        /// </summary>
        public static string PostXMLTransaction(string v_strURL, string strXML)
        {
            XmlDocument objResponseXML = null;
            HttpWebRequest objPost;
            System.Net.HttpWebResponse objResonse = null;
            System.IO.Stream sQryStream = null;
            System.IO.Stream sRetStream = null;
            XmlTextReader xtreader = null;


            string strResults = "";

            // Create runs outside the try, so a malformed URL throws UriFormatException to the
            // caller instead of being turned into a message string.
            objPost = (HttpWebRequest)HttpWebRequest.Create(v_strURL);

            try
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(strXML);
                
                objPost.Method = "POST";
                // With KeepAlive off, the connection is closed after each request, so every packet
                // to a clock opens a new connection.
                objPost.KeepAlive = false;
                objPost.Credentials = new NetworkCredential("superuser", "superuser");

                // The body is written and the request stream closed before GetResponse is called;
                // the request is not complete until the stream is closed.
                sQryStream = objPost.GetRequestStream();
                sQryStream.Write(data, 0, data.Length);
                sQryStream.Close();

                objResonse = (System.Net.HttpWebResponse)objPost.GetResponse();

                    // GetResponse already throws WebException for error statuses, so this branch
                    // only passes over other success or redirect codes, which leave strResults
                    // empty.
                    if (objResonse.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        sRetStream = objResonse.GetResponseStream();
                        xtreader = new XmlTextReader(sRetStream);
                        // With no resolver, the reader does not fetch any external DTD or entity
                        // named in the reply.
                        xtreader.XmlResolver = null;
                        XmlDocument objXML = new XmlDocument();
                        objXML.Load(xtreader);

                        objResponseXML = objXML;
                        xtreader.Close();

                        // XmlDocument.InnerXml includes the XML declaration when the reply has
                        // one, and callers parse this string again with XDocument.
                        strResults = objResponseXML.InnerXml;
                    }

                objResonse.Close();
            }
            catch (WebException e)
            {
                // Connection failures reach callers as message text, which is what ClockComCheck
                // and ClockTimeSet search for.
                return e.Message;
            }
            catch (System.Exception e)
            {
                return e.Message;
            }
            finally
            {
                xtreader = null;
                sQryStream = null;
                sRetStream = null;
                objResonse = null;
                objPost = null;
            }

            return strResults;
        }

        /// <summary>
        /// Converts a hex frame to bytes and sends it as one datagram to ClockPort on the given IP
        /// through the shared udp client, which AsynchSendCommand must already have created.
        /// Returns OK or the exception text. AsynchSendCommand ignores the return value, so a
        /// failed send only shows up later as a listener timeout.
        /// </summary>
        private static string AsynchSendToClock(string ip, string HexString)
        {
            bool VerboseDebug = false;

            // VERBOSE_LOG is read on every call, and only the exact text True turns on frame-level
            // logging.
            if (UtilClass.GetFromGlob("VERBOSE_LOG", "") == "True")
            {
                VerboseDebug = true;
            }

            if (VerboseDebug)
                UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Send Command ==> " + HexString);

            try
            {
                // An odd-length or non-hex frame throws here and is turned into the returned error
                // text by the catch below.
                byte[] sendByte = ConvertHexStringToByteArray(HexString);
                udp.Send(sendByte, sendByte.Length, ip, ClockPort);
            }
            catch (System.Exception err)
            {
                UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Error in AsynchSendToClock " + err.ToString());
                return err.ToString();
            }
            return "OK";
        }
        /// <summary>
        /// Waits for one reply datagram. It clears response480, starts an asynchronous receive
        /// whose callback fills that field, and polls the field every millisecond. Returns the
        /// reply as hex, or a string containing Error after the poll limit or an exception; callers
        /// test for the word Error to tell the two apart.
        /// </summary>
        private static string AsynchListener()
        {
            bool VerboseDebug = false;

            if (UtilClass.GetFromGlob("VERBOSE_LOG", "") == "True")
            {
                VerboseDebug = true;
            }

            response480 = "";
            int timeoutcnt = UDPTimeoutMS;
            try
            {
                // Only one receive is started per call, so each expected reply needs its own call;
                // a datagram that arrives while no receive is pending stays in the socket buffer
                // for the next one.
                udp.BeginReceive(new AsyncCallback(UDP_IncomingData), udp_ep);
                // The loop ends as soon as the callback stores any nonempty string; an empty
                // datagram converts to an empty string and keeps the loop waiting.
                while (response480 == "")
                {
                    // Example: with UDPTimeoutMS 15000 the counter first drops below zero after
                    // 15001 decrements, so the timeout text is returned after at least 15 seconds.
                    if (timeoutcnt < 0)
                    {
                        UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Error UDP Listener Timeout");
                        return "Error UDP Listener Timeout";
                    }
                    Thread.Sleep(1);
                    timeoutcnt--;
                }
                if (VerboseDebug)
                    UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Listener response " + response480);

                return response480;
            }
            catch (System.Exception err)
            {
                UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Error UDP Listener " + err.Message);
                return "Error UDP Listener " + err.Message ;
            }
        }
        /// <summary>
        /// Receive callback: completes the pending receive, records the sender in udp_ep and
        /// publishes the datagram as hex in response480. Exceptions are dropped, such as the one
        /// raised when the socket is closed while a receive is still pending, so response480 stays
        /// unchanged and the listener times out.
        /// </summary>
        private static void UDP_IncomingData(IAsyncResult ar)
        {
            try
            {
                Byte[] receiveBytes = udp.EndReceive(ar, ref udp_ep);

                // This assignment is the only signal AsynchListener waits for; it runs on a
                // thread-pool thread while the listener polls.
                response480 = ConvertByteArrayToHexString(receiveBytes);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Runs one full UDP conversation with a clock and returns the text the clock sends back.
        /// It binds a fresh UdpClient, sends an opening frame, a follow-up frame, the command as
        /// ASCII hex and a closing frame, then a fetch frame. It then loops over replies,
        /// acknowledging each and appending text payloads to OUTSTR until a terminating header
        /// arrives. Each frame is a four-digit hex prefix, the frame counter in hex and a fixed
        /// session number. Failures come back as text containing Error, except a failure to bind
        /// the socket.
        /// </summary>
        public static string AsynchSendCommand(string ip, string commandString)
        {
            bool VerboseDebug = false;

            if (UtilClass.GetFromGlob("VERBOSE_LOG", "") == "True")
            {
                VerboseDebug = true;
            }

            // UDPDelay is the pause in milliseconds between outbound steps, 10 when blank; a
            // nonnumeric value makes Convert.ToInt32 throw FormatException before any socket is
            // opened.
            string dbUDPDelay = UtilClass.GetFromGlob("UDPDelay", "");
            int intUDPDelay = 10;
            if (dbUDPDelay != "") {
                intUDPDelay = Convert.ToInt32(dbUDPDelay);
            }
            string dbUDPTimeout = UtilClass.GetFromGlob("UDPTimeout", "");
            // Resetting before the setting is read means a blank UDPTimeout setting brings back
            // 15000 rather than keeping a value from an earlier call.
            UDPTimeoutMS = 15000;
            if (dbUDPTimeout != "")
            {
                UDPTimeoutMS = Convert.ToInt32(dbUDPTimeout);
            }

            string OUTSTR = "";
            object sendLock = new object();
            lock (sendLock) {
                // The bind happens before the try, so a port already in use throws to the caller
                // and the finally block below does not run for this call.
                udp_ep = new IPEndPoint(IPAddress.Any, localPort);
                udp = new UdpClient(udp_ep);
                // ReceiveTimeout only governs synchronous Receive calls; the asynchronous receive
                // used by AsynchListener is bounded by its own poll count.
                udp.Client.ReceiveTimeout = UDPTimeoutMS;
                // The counter starts at 20, which ToString("X") writes as 14, so the first frame
                // is 084A14000001. Each later step increments it, giving 15, 16 and so on.
                int framecntr = 20;
                string SessionNo = "000001";
                try
                {
                    AsynchSendToClock(ip, "084A" + framecntr.ToString("X") + SessionNo);
                    string response = AsynchListener();
                    // Checking the first reply lets an unreachable clock end the call after one
                    // timeout rather than after every step has timed out.
                    if (response.Contains("Error"))
                    {
                        udp.Close();
                        return response;
                    }
                    Thread.Sleep(intUDPDelay);
                    framecntr++;
                    // Example: with the counter now 21, this frame is 044A15000001 followed by the
                    // fixed tail 4100.
                    AsynchSendToClock(ip, "044A" + framecntr.ToString("X") + SessionNo + "4100");
                    response = AsynchListener();
                    if (response.Contains("Error"))
                    {
                        return response;
                    }
                    Thread.Sleep(intUDPDelay);

                    // Send Api Command
                    if (VerboseDebug)
                        UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Sending Command = " + commandString);

                    framecntr++;
                    // The command is prefixed with the character 0 and sent as ASCII hex; for
                    // command 085# the data part is 3030383523.
                    AsynchSendToClock(ip, "044A" + framecntr.ToString("X") + SessionNo + ConvertASCIItoHEX("0" + commandString));
                    // The reply to the command frame is read but not checked, so a timeout here
                    // still lets the exchange continue.
                    response = AsynchListener();

                    Thread.Sleep(intUDPDelay);
                    framecntr++;
                    AsynchSendToClock(ip, "044A" + framecntr.ToString("X") + SessionNo + "423200");
                    // Both listener calls here only consume datagrams; their results are
                    // overwritten by the fetch reply below.
                    response = AsynchListener();
                    response = AsynchListener();
       
                    // Fetch Response
                    AsynchSendToClock(ip, "0A4A00010000");
                    // This is the reply to the fixed fetch frame above, which does not use
                    // framecntr, and it seeds the read loop.
                    response = AsynchListener();
                    string TempStr = "";
                    framecntr++;
                    // The loop runs until a reply starts with 074A or equals exactly Error.
                    // Substring(0, 4) throws ArgumentOutOfRangeException on a reply shorter than
                    // four characters, and the catch below returns that as text.
                    while (response.Substring(0, 4) != "074A" && response != "Error")
                    {
                        // frmcnt pairs the current counter with the session number, so all frames
                        // sent during one pass carry the same counter.
                        string frmcnt = framecntr.ToString("X") + SessionNo;
                        switch (response.Substring(0, 4))
                        {
                            // Characters 4 to 11 of a reply go into TempStr and are echoed back
                            // behind 064A to acknowledge it; the byte at characters 12 and 13 then
                            // selects the follow-up.
                            case "044A":
                                TempStr = response.Substring(4, 8);
                                // When that byte is 43, the code acknowledges, sends a new opening
                                // frame with the current counter and keeps reading.
                                if (response.Substring(12, 2) == "43")
                                {
                                    AsynchSendToClock(ip, "064A" + TempStr);
                                    AsynchSendToClock(ip, "084A" + frmcnt);
                                    break;
                                }
                                // When the byte's first digit is 3, everything from character 14
                                // on is hex text. For reply 044A000000023131323334 the text 1234
                                // is appended to OUTSTR before the acknowledgement and the 423300
                                // frame are sent.
                                if (response.Substring(12, 1) == "3")
                                {
                                    OUTSTR = OUTSTR + ConvertHEXtoASCII(response.Remove(0, 14));
                                    if (VerboseDebug)
                                        UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "SendCommand response = " + OUTSTR) ;
                                    AsynchSendToClock(ip, "064A" + TempStr);
                                    AsynchSendToClock(ip, "044A" + frmcnt + "423300");
                                }
                                break;
                            // 064A replies only refresh TempStr; nothing is sent back.
                            case "064A":
                                TempStr = response.Substring(4, 8);
                                break;
                            // A 0A4A reply ends the exchange at once: a closing frame with the
                            // fixed 4100 tail is sent and the text gathered so far is returned.
                            case "0A4A":
                                TempStr = response.Substring(4, 8);
                                AsynchSendToClock(ip, "044A" + frmcnt + "4100");
                                udp.Close();
                                return OUTSTR;
                        }
                        // Each pass reads the next reply and returns any listener error straight
                        // away, dropping the text gathered so far.
                        response = AsynchListener();
                        if (response.Contains("Error"))
                        {
                            udp.Close();
                            return response;
                        }
                        // The counter advances once per reply handled, not once per frame sent.
                        framecntr++;
                    }
                    udp.Close();
         
                    return OUTSTR;
                }
                catch (System.Exception err)
                {
                    // Exceptions inside the exchange, such as non-hex data from the clock or a
                    // short reply, are logged and returned as their full ToString text.
                    UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Error in SendToClock " + err.ToString());
                    return err.ToString();
                }
                finally
                {
                    // Closes the socket on every path out of the try, freeing localPort for the
                    // next call; closing an already closed UdpClient again does not throw.
                    udp.Close();
                }
            }
        }

        /// <summary>
        /// Turns each pair of hex digits into one byte, so 0A4A becomes {0x0A, 0x4A}. An odd length
        /// throws ArgumentException, and a non-hex pair makes byte.Parse throw FormatException;
        /// when called from AsynchSendToClock, both end up in its catch.
        /// </summary>
        public static byte[] ConvertHexStringToByteArray(string hexString)
        {
            if (hexString.Length % 2 != 0)
            {
                throw new ArgumentException(
                    String.Format(CultureInfo.InvariantCulture, "The binary key cannot have an odd number of digits: {0}", hexString));
            }

            byte[] HexAsBytes = new byte[hexString.Length / 2];
            for (int index = 0; index < HexAsBytes.Length; index++)
            {
                string byteValue = hexString.Substring(index * 2, 2);
                HexAsBytes[index] = byte.Parse(byteValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }

            return HexAsBytes;
        }

        /// <summary>
        /// Writes two uppercase hex digits per byte, high nibble first, into a char array twice the
        /// input length. Nibbles 0 to 9 get 0x30 added, and 10 to 15 get 0x37 (10 + 0x37 = 0x41,
        /// the letter A), so {0x0A, 0x4A} becomes 0A4A. AsynchSendCommand compares reply headers
        /// against uppercase literals, which this output matches. An empty array gives an empty
        /// string.
        /// </summary>
        public static string ConvertByteArrayToHexString(byte[] bytes)
        {

            int bytesLength = bytes.Length;

            char[] cClocks = new char[bytesLength << 1];

            int byteCount = 0;
            int strCount = 0;

            while (byteCount < bytesLength)
            {
                byte byteNumeral = (byte)(bytes[byteCount] >> 4);
                cClocks[strCount] = (char)(byteNumeral > 9 ? byteNumeral + 0x37 : byteNumeral + 0x30);
                strCount++;
                byteNumeral = (byte)(bytes[byteCount] & 0x0F);
                cClocks[strCount] = (char)(byteNumeral > 9 ? byteNumeral + 0x37 : byteNumeral + 0x30);
                byteCount++;
                strCount++;
            }
            return new string(cClocks);
        }
        /// <summary>
        /// Appends each character's code as uppercase hex with no padding, so the character 0 (48)
        /// becomes 30 and # (35) becomes 23; strings are joined once per character.
        /// </summary>
        public static string ConvertASCIItoHEX(string str)
        {
            char[] values = str.ToCharArray();
            string hexOutput = "";
            int value;

            foreach (char letter in values)
            {
                value = Convert.ToInt32(letter);
                hexOutput += String.Format("{0:X}", value);
            }
            return hexOutput;
        }

        /// <summary>
        /// Reads two hex digits at a time and appends the character with that code, so 3132 becomes
        /// 12. An odd length makes the last Substring throw ArgumentOutOfRangeException, and
        /// non-hex digits make Convert.ToUInt32 throw FormatException.
        /// </summary>
        public static string ConvertHEXtoASCII(string hexString)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < hexString.Length; i += 2)
            {
                string hs = hexString.Substring(i, 2);
                sb.Append(Convert.ToChar(Convert.ToUInt32(hs, 16)));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Takes a slash-delimited command line, in the form stored in CLOCKINIT rows, and sends
        /// only its fourth slash-separated field through AsynchSendCommand. For ///152#276#TEXT#//
        /// the split gives three empty fields and then 152#276#TEXT#, and that field is what
        /// reaches the clock. A line with fewer than three slashes throws IndexOutOfRangeException.
        /// </summary>
        public static string ProcessAFTCommandline(string ip, string commandString)
        //Executes a command received from via the ADP AFT protocol
        {
            string[] commands = commandString.Split(new char[] { '/' });

            return (AsynchSendCommand(ip, commands[3])); // The command string
 
        }

        /// <summary>
        /// Writes one row to CLOCKCOMLOG through the given connection string and, when
        /// GenerateLogFile is true, appends the trimmed message to the text log. The stored message
        /// is the trimmed text behind a GC1- prefix, cut to 199 characters when longer than 200: a
        /// 250-character result is stored as 199 characters, while a 200-character one is kept
        /// whole. Any exception is swallowed, so a failed insert also skips the file write and
        /// never reaches the caller.
        /// </summary>
        public static void PutCLOCKCOMLOG(string Cstring , string sess, short type, string clnt, string msg)
        {
            // only writes a log file if the log file setting is set for it
            UtilClass.SetGlobalsFromRegistry();


            try
            {

                string strFullFileName=  "GC1-" + msg.Trim();
                if (strFullFileName.Length >200)
                {
                    strFullFileName=strFullFileName.Substring(0,199);
                }
                

               // Every call opens its own connection, so log writes made while a batch method
               // holds an open reader do not use that reader's connection.
               SqlConnection sqlConnection = new SqlConnection(Cstring);

                sqlConnection.Open();

                // TimeStamp comes from the database server's GETDATE, not from this machine's
                // clock.
                string jsString = "INSERT INTO CLOCKCOMLOG (Type, Message, Clnt, TimeStamp, Session) Values( @Type, @Message, @Clnt, GETDATE(), @Session)";

                SqlCommand sqlComm = new SqlCommand(jsString);

                sqlComm.Connection = sqlConnection;
                sqlComm.Parameters.AddWithValue("@Type", type);
                sqlComm.Parameters.AddWithValue("@Message", strFullFileName);
                sqlComm.Parameters.AddWithValue("@Clnt", clnt);
                sqlComm.Parameters.AddWithValue("@Session", sess);

                sqlComm.ExecuteNonQuery();

                sqlConnection.Close();

                // The file gets the trimmed message without the GC1- prefix or the length cut.
                if (Clock.GenerateLogFile)
                {
                    using (StreamWriter LogFile = new StreamWriter(LogFilePath + "ClockComlog.txt", true))
                    {

                        LogFile.WriteLine(msg.Trim());
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Parses the text from a batch collect into CLOCKPUNCH rows for one device and returns a
        /// count. Z lines set the reference date for the lines after them. A and V lines are
        /// inserted unless a row with the same key already exists for the device, and B lines only
        /// add to the count. The result is inserted A and V lines plus every B line, with
        /// duplicates left out. A bad field throws out of the method after the reader and
        /// connection are disposed, and rows already inserted stay in place.
        /// </summary>
        public static int PunchFile400Parser(string intext, string Cstring, string DEVICEID)
        {
            bool Parse480PunchSeconds = false;
            // When TRUE in any letter case, each A or V line is read as carrying a seconds field
            // after the minutes, which moves every later field one place right.
            if (PDCScriptAPI.API.GetFromGlob("Parse480PunchSeconds").ToUpper() == "TRUE")
            {
                Parse480PunchSeconds = true;
            }

            bool IsDuplicate;
            string strQuery;

            int intPunches = 0;
            int existingPunch = 0;
            SqlConnection cloudConnection = new SqlConnection(Cstring);
            try
            {
                cloudConnection.Open();

                StringReader reader = new StringReader(intext);
                try
                {
                    string line = string.Empty;
                    DateTime dateRef = DateTime.Now; //Make sure it doesn't break if 'Z' line missing
                    // Until a Z line is read the reference text is empty, so the key of an early
                    // punch line is the line alone.
                    string dateRef400 = ""; 

                    do
                    {
                        line = reader.ReadLine();
                        if (line != null)
                        {
   
                            if (line.Length > 0)
                            {
                                // Spaces become field separators, and a run of spaces yields empty
                                // fields between values. Padding to 100 with * gives short lines
                                // enough empty trailing fields for the indexes used below.
                                // Example: A 600 1234 1 0 splits into A, 600, 1234, 1, 0 and then
                                // empty strings.
                                string[] lineArray = line.Replace(' ', '*').PadRight(100, '*').Split(new char[] { '*' });

                                // Only the first character chooses the handling; lines starting
                                // with any other character are ignored.
                                switch (line.Substring(0, 1))
                                {
                                    case "Z":    //Sets reference for the A or B lines
                                        dateRef = DateTime.Parse("1/1/1985");
                                        dateRef = dateRef.AddDays(System.Convert.ToDouble(line.TrimStart(new char[] { 'Z' })));
                                        // The whole Z line is kept and prefixed to each punch line
                                        // to form RECORDKEY400, so the same punch line under a
                                        // different Z line is a different key.
                                        dateRef400 = line;
                                        break;
                                    case "A":          //check for duplicate
                                        IsDuplicate = false;
                                        // The duplicate test matches the Z line plus punch line
                                        // together with the device id; a match skips the insert
                                        // and the count.
                                        strQuery = "SELECT * FROM CLOCKPUNCH where RECORDKEY400 = @RECORDKEY400 AND DEVICEID = @DEVICEID";
                                        using (SqlCommand sqlComm = new SqlCommand(strQuery, cloudConnection))
                                        {
                                            sqlComm.Parameters.AddWithValue("@DEVICEID", DEVICEID);
                                            sqlComm.Parameters.AddWithValue("@RECORDKEY400", dateRef400 + line);

                                            using (SqlDataReader rdrDb = sqlComm.ExecuteReader())
                                            {
                                                if (rdrDb.Read())
                                                {
                                                    IsDuplicate = true;
                                                    existingPunch = existingPunch + 1;
                                                }
                                            }
                                        }

                                        if (!IsDuplicate)
                                        {
                                            // Seconds are always 00 in .400 file but if a clock updates in 7.60 binary to 8.0 clock format and punch file is translated with type CLP400ADPSPECIAL
                                            // it will actually have the seconds in this position
                                            strQuery = "INSERT INTO CLOCKPUNCH (GWSTAT, COLLECTDTM, DEVICEID, PACKETID, RECORDID, LOCL, TRXI, RTYP, RKEY, DSTF, PTYP, EMID, FKEY, SUID, GATE, RAWPUNCH400, REFERENCE400, RECORDKEY400) VALUES (@GWSTAT, @COLLECTDTM, @DEVICEID, @PACKETID, @RECORDID, @LOCL, @TRXI, @RTYP, @RKEY, @DSTF, @PTYP, @EMID, @FKEY, @SUID, @GATE, @RAWPUNCH400, @REFERENCE400, @RECORDKEY400)";
                                            using (SqlCommand sqlComm = new SqlCommand(strQuery, cloudConnection))
                                            {
                                                sqlComm.Parameters.AddWithValue("@GWSTAT", "INIT");
                                                sqlComm.Parameters.AddWithValue("@COLLECTDTM", DateTime.Now);
                                                sqlComm.Parameters.AddWithValue("@PACKETID", "");
                                                sqlComm.Parameters.AddWithValue("@DEVICEID", DEVICEID);
                                                sqlComm.Parameters.AddWithValue("@RECORDID", "");
                                                sqlComm.Parameters.AddWithValue("@TRXI", "");
                                                sqlComm.Parameters.AddWithValue("@RTYP", lineArray[0]);
                                                sqlComm.Parameters.AddWithValue("@RKEY", "");
                                                sqlComm.Parameters.AddWithValue("@DSTF", "");
                                                // Without seconds, minutes are in field 1, EMID in
                                                // 2, PTYP in 3 and GATE in 5; with seconds, the
                                                // seconds take field 2 and EMID, PTYP and GATE move
                                                // to 3, 4 and 6. Example under Z31 without seconds:
                                                // A 600 1234 1 0 gives LOCL at the reference plus 31
                                                // days and 10 hours, EMID 1234, PTYP 1 and an empty
                                                // GATE.
                                                if (Parse480PunchSeconds)
                                                {
                                                    sqlComm.Parameters.AddWithValue("@EMID", lineArray[3]);
                                                    sqlComm.Parameters.AddWithValue("@PTYP", lineArray[4]);
                                                    sqlComm.Parameters.AddWithValue("@GATE", lineArray[6]);
                                                    sqlComm.Parameters.AddWithValue("@LOCL", dateRef.AddMinutes(System.Convert.ToDouble(lineArray[1])).AddSeconds(System.Convert.ToDouble(lineArray[2])).ToString("yyyy-MM-ddTHH:mm:ss"));
                                                }
                                                else
                                                {
                                                    sqlComm.Parameters.AddWithValue("@EMID", lineArray[2]);
                                                    sqlComm.Parameters.AddWithValue("@PTYP", lineArray[3]);
                                                    sqlComm.Parameters.AddWithValue("@GATE", lineArray[5]);
                                                    sqlComm.Parameters.AddWithValue("@LOCL", dateRef.AddMinutes(System.Convert.ToDouble(lineArray[1])).ToString("yyyy-MM-ddTHH:mm:ss"));
                                                }
                                                sqlComm.Parameters.AddWithValue("@FKEY", "");
                                                sqlComm.Parameters.AddWithValue("@SUID", "");
                                                sqlComm.Parameters.AddWithValue("@RAWPUNCH400", line);
                                                sqlComm.Parameters.AddWithValue("@REFERENCE400", dateRef400);
                                                sqlComm.Parameters.AddWithValue("@RECORDKEY400", dateRef400 + line);
                                                

                                                sqlComm.ExecuteNonQuery();
                                            }

                                            // Counted only when a new row was inserted.
                                            intPunches = intPunches + 1;
                                        }
                                        break;
                                    // B lines are counted but never stored or checked for
                                    // duplicates, so the same B lines are counted again on every
                                    // call that sees them.
                                    case "B":
                                        intPunches = intPunches + 1;
                                        break;
                                    // V lines use the same key and duplicate test as A lines, but
                                    // their insert has no GATE column and fills FKEY from the
                                    // line.
                                    case "V": //check for duplicate
                                        IsDuplicate = false;
                                        strQuery = "SELECT * FROM CLOCKPUNCH where RECORDKEY400 = @RECORDKEY400 AND DEVICEID = @DEVICEID";

                                        using (SqlCommand sqlComm = new SqlCommand(strQuery, cloudConnection))
                                        {
                                            sqlComm.Parameters.AddWithValue("@DEVICEID", DEVICEID);
                                            sqlComm.Parameters.AddWithValue("@RECORDKEY400", dateRef400 + line);

                                            using (SqlDataReader rdrDb = sqlComm.ExecuteReader())
                                            {
                                                if (rdrDb.Read())
                                                {
                                                    IsDuplicate = true;
                                                    existingPunch = existingPunch + 1;
                                                }
                                            }
                                        }

                                        if (!IsDuplicate)
                                        {
                                            // Seconds are always 00 in .400 file but if a clock updates in 7.60 binary to 8.0 clock format and punch file is translated with type CLP400ADPSPECIAL
                                            // it will actually have the seconds in this position
                                            strQuery = "INSERT INTO CLOCKPUNCH (GWSTAT, COLLECTDTM, DEVICEID, PACKETID, RECORDID, LOCL, TRXI, RTYP, RKEY, DSTF, PTYP, EMID, FKEY, SUID, RAWPUNCH400, REFERENCE400, RECORDKEY400) VALUES (@GWSTAT, @COLLECTDTM, @DEVICEID, @PACKETID, @RECORDID, @LOCL, @TRXI, @RTYP, @RKEY, @DSTF, @PTYP, @EMID, @FKEY, @SUID, @RAWPUNCH400, @REFERENCE400, @RECORDKEY400)";
                                            using (SqlCommand sqlComm = new SqlCommand(strQuery, cloudConnection))
                                            {
                                                sqlComm.Parameters.AddWithValue("@GWSTAT", "INIT");
                                                sqlComm.Parameters.AddWithValue("@COLLECTDTM", DateTime.Now);
                                                sqlComm.Parameters.AddWithValue("@PACKETID", "");
                                                sqlComm.Parameters.AddWithValue("@DEVICEID", DEVICEID);
                                                sqlComm.Parameters.AddWithValue("@RECORDID", "");
                                                sqlComm.Parameters.AddWithValue("@TRXI", "");
                                                sqlComm.Parameters.AddWithValue("@RTYP", lineArray[0]);
                                                sqlComm.Parameters.AddWithValue("@RKEY", "");
                                                sqlComm.Parameters.AddWithValue("@DSTF", "");
                                                sqlComm.Parameters.AddWithValue("@SUID", "");
                                                sqlComm.Parameters.AddWithValue("@RAWPUNCH400", line);
                                                sqlComm.Parameters.AddWithValue("@REFERENCE400", dateRef400);
                                                sqlComm.Parameters.AddWithValue("@RECORDKEY400", dateRef400 + line);
                                                // The V field order differs from A. Without seconds,
                                                // PTYP is field 2, EMID 3 and FKEY 4; with seconds,
                                                // each moves one place right. Example under Z31
                                                // without seconds: V 720 3 1234 9 gives LOCL at the
                                                // reference plus 31 days and 12 hours, PTYP 3, EMID
                                                // 1234 and FKEY 9.
                                                if (Parse480PunchSeconds)
                                                {
                                                    sqlComm.Parameters.AddWithValue("@PTYP", lineArray[3]);
                                                    sqlComm.Parameters.AddWithValue("@EMID", lineArray[4]);
                                                    sqlComm.Parameters.AddWithValue("@FKEY", lineArray[5]);
                                                    sqlComm.Parameters.AddWithValue("@LOCL", dateRef.AddMinutes(System.Convert.ToDouble(lineArray[1])).AddSeconds(System.Convert.ToDouble(lineArray[2])).ToString("yyyy-MM-ddTHH:mm:ss"));
                                                }
                                                else
                                                {
                                                    sqlComm.Parameters.AddWithValue("@PTYP", lineArray[2]);
                                                    sqlComm.Parameters.AddWithValue("@EMID", lineArray[3]);
                                                    sqlComm.Parameters.AddWithValue("@FKEY", lineArray[4]);
                                                    sqlComm.Parameters.AddWithValue("@LOCL", dateRef.AddMinutes(System.Convert.ToDouble(lineArray[1])).ToString("yyyy-MM-ddTHH:mm:ss"));
                                                }
                                                sqlComm.ExecuteNonQuery();
                                            }
                                            intPunches = intPunches + 1;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }

                        }
                    } while (line != null);
                }
                finally
                {
                    // Both finally blocks run when a field parse throws, so the exception leaves
                    // with the reader and the connection already disposed.
                    reader.Dispose();
                }
            }
            finally
            {
                cloudConnection.Dispose();
            }
            return intPunches;
        }
        /// <summary>
        /// Handles the request and reply like PostXMLTransaction, but sends no credentials, keeps
        /// the default KeepAlive and turns off the Expect: 100-continue handshake. When the server
        /// answers with an error status, it returns the body the server sent instead of the
        /// exception message.
        /// </summary>
        public static string PostXMLTransactionToPunchRcvr(string v_strURL, string strXML)
        {
            XmlDocument objResponseXML = null;
            HttpWebRequest objPost;
            System.Net.HttpWebResponse objResonse = null;
            System.IO.Stream sQryStream = null;
            System.IO.Stream sRetStream = null;
            XmlTextReader xtreader = null;


            string strResults = "";

            objPost = (HttpWebRequest)HttpWebRequest.Create(v_strURL);

            try
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(strXML);

                objPost.Method = "POST";
                // Without the handshake the body is sent right away. The setting lives on the
                // ServicePoint, so it also applies to later requests from this process to the same
                // host and port.
                objPost.ServicePoint.Expect100Continue = false;

                sQryStream = objPost.GetRequestStream();
                sQryStream.Write(data, 0, data.Length);
                sQryStream.Close();

                

                objResonse = (System.Net.HttpWebResponse)objPost.GetResponse();

                if (objResonse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    sRetStream = objResonse.GetResponseStream();
                    xtreader = new XmlTextReader(sRetStream);
                    xtreader.XmlResolver = null;
                    XmlDocument objXML = new XmlDocument();
                    objXML.Load(xtreader);

                    objResponseXML = objXML;
                    xtreader.Close();

                    strResults = objResponseXML.InnerXml;
                }

                objResonse.Close();
            }
            catch (WebException e)
            {
                // ProtocolError means a response with an error status arrived, so e.Response holds
                // it and its body text is returned; other failures, such as a timeout, return only
                // the message.
                if (e.Status == WebExceptionStatus.ProtocolError)
                {
                    using (var stream = e.Response.GetResponseStream())
                    using (var reader = new StreamReader(stream))
                    {
                        return (reader.ReadToEnd());
                    }
                }
                else
                {
                    return e.Message;
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
            finally
            {
                xtreader = null;
                sQryStream = null;
                sRetStream = null;
                objResonse = null;
                objPost = null;
            }

            return strResults;
        }
        /// <summary>
        /// Checks every enabled clock, stores a status line for each in CLOCKS and returns a count
        /// of enabled clocks and errors. UDP-type clocks get a status command whose raw reply is
        /// stored. XML-type clocks get a DeviceStatus request; the state code becomes text, the
        /// clock time is compared with UTC, and a clock found not collecting is sent stop and start
        /// collection commands. Problems gather in strText and are emailed at the end when the
        /// settings allow it. Any exception ends the whole check in the catch block.
        /// </summary>
        public static string ClockComCheck(int intPRID)
        {
            string strRslt = "";
            string strTime = "";
            string strResults = "";
            string strEmailList = "";
            StringBuilder strXMLRecord;
            int intRec = 0;
            int intErrors = 0;
            int rec_count = 0;
            string strText = "";

            //Settings
            string strCString = Clock.CString;
            string strSessionID = "";
            int intError = 1;
            string strClnt = "INDT";
            //Settings

            Clock.PutCLOCKCOMLOG(strCString, strSessionID, (short)intError, strClnt, "Begin Clock ComCheck @ " + System.DateTime.Now + " Licensed clocks: " + clockLicenses);
            try
            {
                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Check Connections...");
                // Connection states for clock addresses are logged, and CloseWait ones reported,
                // before any clock is contacted.
                GetTcpConnections();

                using (SqlConnection sqlConnection = new SqlConnection(Clock.CString))
                {
                    sqlConnection.Open();
                    // One reader stays open over CLOCKS for the whole loop; the updates and
                    // lookups inside the loop run on the same connection while it is open.
                    SqlDataReader rdrDb = new SqlCommand
                    {
                        CommandType = CommandType.Text,
                        Connection = sqlConnection,
                        CommandText = "SELECT * FROM CLOCKS order by DEVICENAME"
                    }.ExecuteReader();

                    using (rdrDb)
                    {
                        while (rdrDb.Read())
                        {
                            // Disabled rows are not contacted but still count toward the license
                            // check below.
                            if (rdrDb["ENBL"].ToString() == "1")
                            {
                                string DEVICENAME = rdrDb["DEVICENAME"].ToString();
                                bool ProdDeviceErr = false;

                                // ProdDeviceErr reads the status stored by the previous check: any
                                // text containing 84, as in 00084000, or the exact failure text.
                                // Some results below join the email text only when it is set, so
                                // those are reported only when they were already present last
                                // time.
                                if (rdrDb["STATUS"].ToString().Contains("84") || rdrDb["STATUS"].ToString().Trim() == "Clock Communication Failure")   //set port closed flag
                                {
                                    ProdDeviceErr = true;
                                }

                                //Do this first incase we have error emails for this clock it will include the result of the latest com check 
                                strEmailList = GetClockGrpEmailDist(rdrDb["DEVICEGROUP"].ToString());

                                // strEmailList, set just above, is replaced for every enabled row,
                                // so the email at the end goes to the group list of the last
                                // enabled clock read.
                                string deviceIP = rdrDb["IP"].ToString().Trim();
                                bool Is4500 = true;

                                switch (rdrDb["TYPE"].ToString())
                                {
                                    case "480":
                                    case "480ADP":

                                        // The reply from AsynchSendCommand, or its error text, is
                                        // stored as STATUS unchanged, so a reply containing 84
                                        // sets ProdDeviceErr on the next check.
                                        strRslt = Clock.AsynchSendCommand(deviceIP, "085#");

                                        Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", (rec_count + 1).ToString() + ") ComCheck 480 Clock:" + DEVICENAME + "- Result:" + strRslt);

                                        using (SqlCommand sqlComm = new SqlCommand("UPDATE CLOCKS SET STATUSDTM = @STATUSDTM, STATUS = @STATUS WHERE DEVICENAME = @DEVICENAME", sqlConnection))
                                        {
                                            sqlComm.Parameters.AddWithValue("@STATUSDTM", DateTime.Now);
                                            sqlComm.Parameters.AddWithValue("@STATUS", strRslt);
                                            sqlComm.Parameters.AddWithValue("@DEVICENAME", DEVICENAME);
                                            sqlComm.ExecuteNonQuery();
                                        }

                                        // Skip the 4500 Commands below.
                                        Is4500 = false;
                                        break;

                                    // appId is set from TYPE here for the packets sent below.
                                    case "4500ADP":
                                        appId = "ADP";
                                        break;
                                    case "4500":
                                        appId = "KR";
                                        if (rdrDb["TYPE"].ToString().Contains("ADP"))
                                        {
                                            appId = "ADP"; 
                                        }
                                        break;
                                    default:
                                        // if we do not identify a valid clock then skip the commands below
                                        Is4500 = false;
                                        break;
                                }

                                if (Is4500)
                                {
                                    strXMLRecord = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                                    // The packet header carries the device name, the current time
                                    // and the appId chosen above; the body asks for the
                                    // DeviceStatus report.
                                    strXMLRecord.Append("<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + DEVICENAME + "\" time=\"" + DateTime.Now.ToString("HH:mm:SS") + ",000\" appId=\"" + appId + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">");
                                    strXMLRecord.Append("<get><Report><DeviceStatus/></Report></get></presentation></packet>");
                                    strResults = Clock.PostXMLTransaction("HTTP://" + deviceIP + "/UE/M8M", strXMLRecord.ToString());

                                    // Searching for the message without its first letter matches
                                    // whatever the case of that letter, and the match starts at
                                    // index 1, so > 0 holds. Any other failure text, such as an
                                    // HTTP error message, falls through to the XML parse below,
                                    // which throws and ends the whole check in the catch block.
                                    if (strResults.IndexOf("nable to connect to the remote server") > 0 || strResults.IndexOf("he operation has timed out") > 0)
                                    {
                                        strRslt = "Clock Communication Failure";
                                        strTime = "";

                                        Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", (rec_count + 1).ToString() + ") ComCheck 4500 Clock:" +DEVICENAME  +" - Result:" + strRslt);
                                        intErrors = intErrors + 1;

                                        // A connection failure is counted every time, but it is
                                        // added to the email text only when the previous status
                                        // was already a failure or contained 84.
                                        if (ProdDeviceErr)
                                        {
                                            strText = strText + " \r\n Device " + DEVICENAME + " ERROR: " + strRslt;
                                        }
                                    }

                                    else
                                    {
                                        strTime = " Clock time is correct";
                                        // The state code is read from presentation / set / Report
                                        // / DeviceStatus, attribute state1; a missing element
                                        // throws NullReferenceException into the outer catch.
                                        string rslt = System.Xml.Linq.XDocument.Parse(strResults).Root.Element("presentation").Element("set").Element("Report").Element("DeviceStatus").Attribute("state1").Value;

                                        DateTime deviceTime = DateTime.Parse(System.Xml.Linq.XDocument.Parse(strResults).Root.Attribute("time").Value);
                                        // The offset is UTC now minus the packet's time attribute.
                                        // More than 60 seconds either way is reported: a device 90
                                        // seconds behind gives diffInSeconds 90 and the suffix
                                        // Time 90 seconds off.
                                        TimeSpan clockOffset = DateTime.UtcNow - deviceTime;
                                        double diffInSeconds = clockOffset.TotalSeconds;
                                        if (Math.Abs(diffInSeconds) > 60)
                                        {
                                            strTime = " Time " + Convert.ToInt32(diffInSeconds) + " seconds off";
                                        }

      
                                        // These codes map to the same texts as
                                        // SetClockStatusMessage. The groups differ in whether they
                                        // add to strText and intErrors, and the uncollected-punch
                                        // groups reach the email only when ProdDeviceErr is set.
                                        // An unlisted code leaves strRslt holding the previous
                                        // clock's result.
                                        switch (rslt)
                                        {
                                            case "00081001":
                                            case "00080001":
                                            case "00080002":
                                            case "00080201":
                                                strRslt = "Collecting (" + rslt + ")";
                                                break;
                                            case "00082001":
                                            case "00082002":
                                            case "00082201":
                                                strRslt = "Collecting but has uncollected biometric templates (" + rslt + ")";
                                                strText = strText + " \r\n Device " + DEVICENAME + " ERROR: " + strRslt;
                                                intErrors = intErrors + 1;
                                                break;
                                            case "00081000":
                                            case "00080000":
                                            case "00080200":
                                                strRslt = "Not Collecting (" + rslt + ")";
                                                break;
                                            case "00082000":
                                            case "00082200":
                                                strRslt = "Not Collecting (" + rslt + ")";
                                                strText = strText + " \r\n Device " + DEVICENAME + " ERROR: " + strRslt;
                                                intErrors = intErrors + 1;
                                                break;
                                            case "00084000":
                                            case "00084200":
                                                strRslt = "Not Collecting but has Uncollected Punches (" + rslt + ")";
                                                if (ProdDeviceErr)
                                                {
                                                    strText = strText + " \r\n Device " + DEVICENAME + " ERROR: " + strRslt;
                                                }
                                                intErrors = intErrors + 1;
                                                break;
                                            case "00084001":
                                            case "00084002":
                                            case "00084201":
                                                strRslt = "Collecting but has Uncollected Punches (" + rslt + ")";
                                                if (ProdDeviceErr)
                                                {
                                                    strText = strText + " \r\n Device " + DEVICENAME + " ERROR: " + strRslt;
                                                }
                                                intErrors = intErrors + 1;
                                                break;
                                        }
           
                                        Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", (rec_count + 1).ToString() + ") ComCheck 4500 Clock:" + DEVICENAME + " - Result:" + strRslt + strTime);

                                        // Any result containing Not Collecting triggers the
                                        // restart attempt, including the groups already counted as
                                        // errors above.
                                        if (strRslt.Contains("Not Collecting"))
                                        {
                                            // try to restart collection
                                            using (SqlCommand sqlComm = new SqlCommand("SELECT * FROM CLOCK_GROUPINGS WHERE DEVICEGROUP = @DG", sqlConnection))
                                            {
                                                sqlComm.Parameters.AddWithValue("@DG", rdrDb["DEVICEGROUP"].ToString());

                                                using (SqlDataReader rdrDbfg = sqlComm.ExecuteReader())
                                                {
                                                    // When the group has no CLOCK_GROUPINGS row, nothing
                                                    // is sent and strRslt keeps the result of the first
                                                    // check.
                                                    if (rdrDbfg.Read())
                                                    {
                                                        string dbIP = rdrDbfg["COLLECTIONIP"].ToString().Trim();
                                                        string dbPort = rdrDbfg["COLLECTIONPORT"].ToString().Trim();
                                                        // The default destination is this machine's address
                                                        // on port 8888; a nonblank COLLECTIONIP replaces it,
                                                        // together with COLLECTIONPORT.
                                                        string dest = "http://" + UtilClass.LocalIPAddress() + ":8888" ; //Gateway BSSPACK
                                                        if (dbIP != "")
                                                        {
                                                            dest = "http://" + dbIP + ":" + dbPort;
                                                        }

                                                        strXMLRecord = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                                                        strXMLRecord.Append("<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + DEVICENAME + "\" time=\"" + DateTime.Now.ToString("HH:mm:SS") + ",000\" appId=\"" + appId + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">");
                                                        // Stop is sent before start, with the same
                                                        // destination and timing attributes; the stop reply
                                                        // is overwritten without being checked.
                                                        strXMLRecord.Append("<set><Command><Fifo><StopCollection dest=\"" + dest + "\" throttle=\"P0,3S\" sendInterval=\"P10,0S\"/></Fifo></Command></set></presentation></packet>");
                                                        strResults = Clock.PostXMLTransaction("http://" + deviceIP + "/UE/M8M", strXMLRecord.ToString());

                                                        strXMLRecord = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                                                        strXMLRecord.Append("<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + DEVICENAME + "\" time=\"" + DateTime.Now.ToString("HH:mm:SS") + ",000\" appId=\"" + appId + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">");
                                                        strXMLRecord.Append("<set><Command><Fifo><StartCollection dest=\"" + dest + "\" throttle=\"P0,3S\" sendInterval=\"P10,0S\"/></Fifo></Command></set></presentation></packet>");
                                                        strResults = Clock.PostXMLTransaction("http://" + deviceIP + "/UE/M8M", strXMLRecord.ToString());

                                                        // Only the start reply is parsed, and its state1
                                                        // sits under presentation / Status rather than the
                                                        // Report path used above; non-XML text here, such as
                                                        // a connection error message, throws into the outer
                                                        // catch.
                                                        rslt = System.Xml.Linq.XDocument.Parse(strResults).Root.Element("presentation").Element("Status").Attribute("state1").Value;
                                                        switch (rslt)
                                                        {
                                                            case "00080001":
                                                            case "00080002":
                                                            case "00080201":
                                                                strRslt = "Collecting (" + rslt + ")";
                                                                break;

                                                            case "00082001":
                                                            case "00082002":
                                                            case "00082201":
                                                                strRslt = "Collecting but has uncollected biometric templates (" + rslt + ")";
                                                                strText = strText + " \r\n Device " + DEVICENAME + " ERROR: " + strRslt;
                                                                intErrors = intErrors + 1;
                                                                break;

                                                            case "00080000":
                                                            case "00080200":
                                                                strRslt = "STILL Not Collecting (" + rslt + ")";
                                                                strText = strText + " \r\n Device " + DEVICENAME + " Attempted Collection Restart ERROR: " + strRslt;
                                                                intErrors = intErrors + 1;
                                                                break;

                                                            case "00082000":
                                                            case "00082200":
                                                                strRslt = "STILL Not Collecting (0" + rslt + ")";
                                                                strText = strText + " \r\n Device " + DEVICENAME + " Attempted Collection Restart ERROR: " + strRslt;
                                                                intErrors = intErrors + 1;
                                                                break;

                                                            case "00084000":
                                                            case "00084200":
                                                                strRslt = "STILL Not Collecting and has uncollected punches (0" + rslt + ")";
                                                                if (ProdDeviceErr)
                                                                {
                                                                    strText = strText + " \r\n Device " + DEVICENAME + " Attempted Collection Restart ERROR: " + strRslt;
                                                                }
                                                                intErrors = intErrors + 1;
                                                                break;

                                                            case "00084001":
                                                            case "00084002":
                                                            case "00084201":
                                                                strRslt = "Collecting but has Uncollected Punches (" + rslt + ")";
                                                                if (ProdDeviceErr)
                                                                {
                                                                    strText = strText + " \r\n Device " + DEVICENAME + " ERROR: " + strRslt;
                                                                }
                                                                intErrors = intErrors + 1;
                                                                break;
                                                            // Codes not listed here, including 00081000, leave
                                                            // strRslt as the Not Collecting text from the first
                                                            // check.
                                                            default:
                                                                break;
                                                        }
                                                    }
                                                }
                                            }
                                            Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "ComCheck 4500 Clock :" + DEVICENAME + " After Restart Collection commands - Result:" + strRslt);
                                        }
                                    }

                                    // STATUS gets the result plus the time suffix, which is empty
                                    // after a connection failure and otherwise holds the
                                    // correct-time text or the offset text.
                                    using (SqlCommand sqlComm = new SqlCommand("UPDATE CLOCKS SET STATUSDTM = @STATUSDTM, STATUS = @STATUS WHERE DEVICENAME = @DEVICENAME", sqlConnection))
                                    {
                                        sqlComm.Parameters.AddWithValue("@STATUSDTM", DateTime.Now);
                                        sqlComm.Parameters.AddWithValue("@STATUS", strRslt + strTime);
                                        sqlComm.Parameters.AddWithValue("@DEVICENAME", DEVICENAME);
                                        sqlComm.ExecuteNonQuery();
                                    }
                                }
                                // intRec counts enabled rows of any TYPE, including rows of an
                                // unknown type.
                                intRec = intRec + 1;
                            }
                            rec_count = rec_count + 1;

                            #region Clock License Check

                            // rec_count counts every row after it is handled. Example: with
                            // clockLicenses 5, the sixth row is still checked and then the
                            // violation text is returned, skipping the email step.
                            if (rec_count > clockLicenses)
                            {
                                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Complete Clock ComCheck @ " + System.DateTime.Now + " - CLOCK LICENSE VIOLATION!");
                                Clock.PutCLOCKCOMLOG(Clock.CString, "", (short)1, "INDT", rec_count + " Clocks  > " + clockLicenses + " Licenses");
                                return "ERROR Clock ComCheck -> " + rec_count + " Clocks (" + clockLicenses + ") Licenses - CLOCK LICENSE VIOLATION!";
                            }
                            #endregion
                        }
                    }
                }
                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Complete Clock ComCheck @ " + System.DateTime.Now);

                #region e-mail results
                // Mail needs the setting equal to true in any letter case, a nonempty list, at
                // least one error and some gathered text; an error counted without text, such as a
                // ProdDeviceErr-gated one seen for the first time, does not send mail by itself.
                if (UtilClass.GetFromGlob("EMAIL_CLOCKCOM_ERRORS", "").ToLower() == "true" && strEmailList.Trim() != "" && intErrors > 0 && strText != "" )
                {
                    // The subject names SERVER_IDENTIFIER, or the DBServer value from
                    // UtilClass.ReadValueFromSubKey when that setting is blank.
                    string dbCust = UtilClass.GetFromGlob("SERVER_IDENTIFIER", "");
                    if (dbCust == "")
                    {
                        dbCust = UtilClass.ReadValueFromSubKey("Database", "DBServer");
                    }
                    string emailsubject = "Error message from PDC Gateway on " + dbCust;
                    UtilClass.SendEmail(emailsubject, strText, UtilClass.GetFromGlob("EMAIL_FROM", ""), strEmailList.Trim());

                }
                #endregion

                return "S - Clock ComCheck " + intRec + " Clocks " + intErrors + " Errors";
            }
            catch (System.Exception ex)
            {
                // The catch adds the exception to the email text and mails the list known at the
                // moment of failure; its setting test is an exact match on lowercase true.
                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Clock ComCheck Error:" + ex.Message);
                strText = strText + System.Environment.NewLine + " Clock ComCheck ERROR: " + ex.Message;
                intErrors = intErrors + 1;
                #region e-mail results
                if (UtilClass.GetFromGlob("EMAIL_CLOCKCOM_ERRORS", "") == "true" && strEmailList.Trim() != "" && intErrors > 0)
                {
                    string dbCust = UtilClass.GetFromGlob("SERVER_IDENTIFIER", "");
                    if (dbCust == "")
                    {
                        dbCust = UtilClass.ReadValueFromSubKey("Database", "DBServer");
                    }
                    string emailsubject = "Error message from PDC Gateway on " + dbCust;
                    UtilClass.SendEmail(emailsubject, strText, UtilClass.GetFromGlob("EMAIL_FROM", ""), strEmailList.Trim());
                }
                #endregion
                return "ERROR Clock ComCheck-> " + ex.Message;
            }

        }
        /// <summary>
        /// Lists this machine's active TCP connections and logs the state of each one whose remote
        /// address appears in CLOCKS. Connections in CloseWait are collected and, if there are any,
        /// emailed to a fixed support address under a subject naming the server. Each connection
        /// costs one CLOCKS query through IsActiveClock, so the run time grows with the number of
        /// open connections.
        /// </summary>
        static void GetTcpConnections()
        {
            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();

            TcpConnectionInformation[] connections = properties.GetActiveTcpConnections();

            string msgStr = "";
            foreach (TcpConnectionInformation c in connections)
            {
              
                // Addresses are compared as text, so a CLOCKS IP must be stored in the same form
                // that IPAddress.ToString produces.
                if (IsActiveClock(c.RemoteEndPoint.Address.ToString()))
                {
                    Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Clock: " + c.RemoteEndPoint.Address + " Active Port Status: " + c.State.ToString() );

                    // CloseWait means the clock has closed its side and the local side has not;
                    // only this state is gathered for the email.
                    if (c.State == TcpState.CloseWait)
                    {
                        msgStr = msgStr + System.Environment.NewLine + "Clock: " + c.RemoteEndPoint.Address + " Active Port Status: " + c.State.ToString();
                    }
                }
            }
            if (msgStr != "")
            {
                string dbCust = UtilClass.GetFromGlob("SERVER_IDENTIFIER", "");
                if (dbCust == "")
                {
                    dbCust = UtilClass.ReadValueFromSubKey("Database", "DBServer");
                }
                string emailsubject = dbCust + " Detected Close_Wait";
                UtilClass.SendEmail(emailsubject, msgStr, UtilClass.GetFromGlob("EMAIL_FROM", ""), "gateway.support@mail.example");
            }
        }
        /// <summary>
        /// Returns true when at least one CLOCKS row has exactly this IP text, enabled or not, and
        /// opens its own connection for each call.
        /// </summary>
        private static bool IsActiveClock(string ip)
        {
            using (SqlConnection sqlConnection = new SqlConnection(Clock.CString))
            {
                sqlConnection.Open();
                string strQuery = "SELECT DEVICENAME FROM CLOCKS WHERE IP = @IP";
                using (SqlCommand sqlComm = new SqlCommand(strQuery, sqlConnection))
                {
                    sqlComm.Parameters.AddWithValue("@IP", ip);
                    using (SqlDataReader rdrDb = sqlComm.ExecuteReader())
                    {
                        if (rdrDb.Read())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Returns EMAILERRORDISTLIST from the first matching CLOCK_GROUPINGS row, or an empty
        /// string when the group has no row, which turns off the error email in ClockComCheck.
        /// </summary>
        private static string GetClockGrpEmailDist(string DEVICEGROUP)
        {
            string Email = "";
            using (SqlConnection sqlConnection = new SqlConnection(Clock.CString))
            {
                sqlConnection.Open();
                using (SqlCommand sqlComm = new SqlCommand("SELECT EMAILERRORDISTLIST FROM CLOCK_GROUPINGS  WHERE DEVICEGROUP = @DEVICEGROUP", sqlConnection))
                {
                    sqlComm.Parameters.AddWithValue("@DEVICEGROUP", DEVICEGROUP);
                    using (SqlDataReader rdrDb = sqlComm.ExecuteReader())
                    {
                        if (rdrDb.Read())
                        {
                            Email = rdrDb["EMAILERRORDISTLIST"].ToString();
                        }
                    }
                }
            }
            return Email;
        }

        /// <summary>
        /// Tests whether the trimmed id appears in the list as a whole entry: the character on each
        /// side must be a list edge or a non-alphanumeric character. In 1,10,21 the id 1 matches at
        /// the start, 10 matches in the middle, and 2 does not match because a 1 follows it.
        /// Regex.Escape stops characters in the id from acting as pattern syntax.
        /// </summary>
        private static bool InitListHasId(string list, string id)
        {
            return Regex.IsMatch(list, @"(^|[^0-9A-Za-z])" + Regex.Escape(id.Trim()) + @"($|[^0-9A-Za-z])");
        }

        /// <summary>
        /// Collects punches from every enabled UDP-type clock whose COLLECTTYPE is BATCH. It sends
        /// the 100# command, parses the reply into CLOCKPUNCH with PunchFile400Parser, then sends
        /// 110# and stamps LASTCOLLECTDTM. A reply containing Error skips the parse, the second
        /// command and the stamp for that clock. Returns total punches and a clock count based on
        /// the rows read.
        /// </summary>
        public static string ClockCollect480(int intPRID)
        {
            string strResults;
            int intPunches = 0;
            string Date = DateTime.Now.ToOADate().ToString();
            string time = DateTime.Now.ToLongTimeString();

            Stopwatch sw = new Stopwatch();
            sw.Start();

            int rec_count = 0;

            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(Clock.CString))
                {
                    sqlConnection.Open();

                    SqlDataReader rdrDb = new SqlCommand
                    {
                        CommandType = CommandType.Text,
                        Connection = sqlConnection,
                        CommandText = "SELECT * FROM CLOCKS order by DEVICENAME"
                    }.ExecuteReader();

                    using (rdrDb)
                    {
                        while (rdrDb.Read())
                        {
                            switch (rdrDb["TYPE"].ToString())
                            {
                                case "480":
                                case "480ADP":
                                    if (rdrDb["ENBL"].ToString() == "1" && rdrDb["COLLECTTYPE"].ToString() == "BATCH")
                                    {
                                        // Collect the data and only keep response
                                        string DEVICENAME = rdrDb["DEVICENAME"].ToString();
                                        string deviceIP = rdrDb["IP"].ToString();
                                        strResults = Clock.AsynchSendCommand(deviceIP, "100#");

                                        // Any reply containing the text Error counts as a failed
                                        // collect, and that clock is left for the next run.
                                        if (strResults.Contains("Error"))
                                        {
                                            Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Clock:" + DEVICENAME + " return error - not cleared");
                                        }
                                        else
                                        {
                                            int lineTest;
                                            // A parse exception goes to the outer catch and ends
                                            // collection for all later clocks; the second command
                                            // and the timestamp are sent only after the parse
                                            // returns.
                                            lineTest = PunchFile400Parser(strResults, Clock.CString, DEVICENAME);

                                            Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Clock:" + DEVICENAME + " Collected " + lineTest.ToString() + " Punches");

                                            intPunches = intPunches + lineTest;

                                            // The reply to this command is not checked.
                                            Clock.AsynchSendCommand(deviceIP, "110#");

                                            using (SqlCommand sqlComm = new SqlCommand("UPDATE CLOCKS SET LASTCOLLECTDTM = @LASTCOLLECTDTM WHERE DEVICENAME = @DEVICENAME", sqlConnection))
                                            {
                                                sqlComm.Parameters.AddWithValue("@LASTCOLLECTDTM", DateTime.Now);
                                                sqlComm.Parameters.AddWithValue("@DEVICENAME", DEVICENAME);
                                                sqlComm.ExecuteNonQuery();
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                            rec_count = rec_count + 1;

                            #region Clock License Check

                            // rec_count counts every row of any type, and the message reports
                            // rec_count - 1. Example: with clockLicenses 3, the fourth row is
                            // collected and the method then returns with 3 in the message.
                            if (rec_count > clockLicenses)
                            {
                                return "S - " + intPunches.ToString() + " punch records collected from " + (rec_count - 1) + " Clocks - CLOCK LICENSE VIOLATION!";
                            }
                            #endregion
                        }
                    }
                }
                return "S - " + intPunches.ToString() + " punch records collected from " + (rec_count - 1) + " Clocks";
            }
            catch (System.Exception ex)
            {
                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Gateway Engine Clock Collect Error:" + ex.Message);
                return "ERROR Clock Collect-> " + ex.Message;
            }
        }
        /// <summary>
        /// Pushes setup data to every enabled clock and records the time and a result in CLOCKS.
        /// Rows to send come from CLOCKINIT for the clock's CLOCKINITID in SEQ order: all of them
        /// for a full initialization, or only INCLUDEINUPDATE rows when UpdateOnly is true. When
        /// the clock's AUTOGEN flags are set, employee rows (and, for the XML type, biometric rows)
        /// are rebuilt first so the reads below see them. UDP-type clocks get each DESCRIPTION as a
        /// command line; XML-type clocks get each InitXML in a packet, followed by a Done packet.
        /// </summary>
        public static string ClockInitialize(int intPRID, bool UpdateOnly)
        {
            string strRslt = "";
            string strQuery = "";
            string strOutStr = "";
            string strResults = "";
            string rslt = "";
            string strStatusMsg = "";
            StringBuilder strXMLRecord;
            int recCountObj = 0;
            int recCountObjDev = 0;

            if (UpdateOnly)
            {
                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Begin Clock Update @ " + System.DateTime.Now);
            }
            else
            {
                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Begin Clock Initialization @ " + System.DateTime.Now);
            }
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(Clock.CString))
                {
                    strQuery = "SELECT * FROM CLOCKS order by DEVICENAME";

                    sqlConnection.Open();

                    using (SqlCommand sqlCommClocks = new SqlCommand(strQuery, sqlConnection))
                    {
                        using (SqlDataReader rdrDb = sqlCommClocks.ExecuteReader())
                        {
                            while (rdrDb.Read())
                            {
                                // The limit is tested before the row is handled, against rows
                                // already read. Example: with clockLicenses 2, rows one to three
                                // are handled and the fourth triggers the return. Both branches
                                // return the same text; only the log line differs.
                                if (recCountObj > clockLicenses)
                                {
                                    if (UpdateOnly)
                                    {
                                        Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Complete Clock Update @ " + System.DateTime.Now + " - CLOCK LICENSE VIOLATION!");
                                        return "S - Initialized " + recCountObjDev + " Clocks - CLOCK LICENSE VIOLATION!";
                                    }
                                    else
                                    {
                                        Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Complete Clock Initialization @ " + System.DateTime.Now + " - CLOCK LICENSE VIOLATION!");
                                        return "S - Initialized " + recCountObjDev + " Clocks - CLOCK LICENSE VIOLATION!";
                                    }
                                }

                                if (rdrDb["ENBL"].ToString() == "1")
                                {
                                    string DEVICENAME = rdrDb["DEVICENAME"].ToString();
                                    string deviceIP = rdrDb["IP"].ToString();
                                    string CLOCKINITID = rdrDb["CLOCKINITID"].ToString();

                                    // Message texts and times are trimmed; a blank message text
                                    // skips that message, and a blank time skips only its
                                    // cycle-time command.
                                    string GlobalMessage1 = rdrDb["GlobalMessage1"].ToString().Trim();
                                    string GlobalMessageTime1 = rdrDb["GlobalMessageTime1"].ToString().Trim();

                                    string GlobalMessage2 = rdrDb["GlobalMessage2"].ToString().Trim();
                                    string GlobalMessageTime2 = rdrDb["GlobalMessageTime2"].ToString().Trim();

                                    // deviceId and time are fixed in this packet, unlike the other
                                    // packets, which use the device name and the current time.
                                    // appId is taken from this clock's type, the same way the 4500
                                    // branch sets it.
                                    string XMLGlobalMessage = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"123456\" time=\"22:00:00,000\" appId=\"" + (rdrDb["TYPE"].ToString().Contains("ADP") ? "ADP" : "KR") + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">";
                                    // Message text goes into the attribute as read, and each time
                                    // becomes a displayDuration of P, the time and S, so 10 gives
                                    // P10S.
                                    XMLGlobalMessage = XMLGlobalMessage + "<set><List><GlobalMessage><Record id=\"1\" text=\"" + GlobalMessage1 + "\" displayDuration=\"P" + GlobalMessageTime1 + "S\"/>";
                                    XMLGlobalMessage = XMLGlobalMessage + "<Record id=\"2\" text=\"" + GlobalMessage2 + "\" displayDuration=\"P" + GlobalMessageTime2 + "S\"/></GlobalMessage></List></set>";
                                    XMLGlobalMessage = XMLGlobalMessage + "</presentation></packet>";

                                    // UDP-type message commands use the same ///...#// shape as
                                    // CLOCKINIT rows, so ProcessAFTCommandline takes their fourth
                                    // slash-separated field like any other row.
                                    string TAGGlobalMessage1 = "///152#276#" + GlobalMessage1 + "#//";
                                    string TAGGlobalMessage2 = "///152#68#" + GlobalMessage2 + "#//";

                                    switch (rdrDb["TYPE"].ToString())
                                    {
                                        case "480":
                                        case "480ADP":

                                            // Update Employee Table (AFT commands)

                                            if (rdrDb["AUTOGENEMPLOYEEXML"].ToString() == "1")
                                            {
                                                // The command rows are rebuilt in CLOCKINIT before
                                                // the query below reads them, so new employees are
                                                // sent in this same pass.
                                                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", CreateEmployeeAFTforCLOCKINITID(CLOCKINITID));
                                            }

                                            if (UpdateOnly)
                                            {
                                                // INCLUDEINUPDATE = 1 limits an update to flagged
                                                // rows; the rows generated by the three Create
                                                // methods here are always flagged.
                                                strQuery = "SELECT * FROM CLOCKINIT where CLOCKINITID = @CLOCKINITID AND INCLUDEINUPDATE = 1 ORDER BY SEQ";
                                            }
                                            else
                                            {
                                                strQuery = "SELECT * FROM CLOCKINIT where CLOCKINITID = @CLOCKINITID ORDER BY SEQ";
                                            }

                                            using (SqlCommand sqlComm = new SqlCommand(strQuery, sqlConnection))
                                            {
                                                sqlComm.Parameters.AddWithValue("@CLOCKINITID", CLOCKINITID);

                                                using (SqlDataReader rdrDbobj = sqlComm.ExecuteReader())
                                                {
                                                    while (rdrDbobj.Read())
                                                    {
                                                        // Loop though Configurations
                                                        strOutStr = Clock.ProcessAFTCommandline(deviceIP, rdrDbobj["DESCRIPTION"].ToString().Trim());
                                                        // Each reply is only logged; no row stops the
                                                        // sequence, and the RSLT stored below is OK whatever
                                                        // the replies were.
                                                        Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Configure Clock:" + DEVICENAME + " Sending: " + rdrDbobj["DESCRIPTION"].ToString().Trim() + "- Result:" + strOutStr);
                                                    }
                                                }
                                            }

                                            // Global Messages
                                            if (GlobalMessage1 != "")
                                            {
                                                strOutStr = Clock.ProcessAFTCommandline(deviceIP, TAGGlobalMessage1);
                                                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Configure Clock:" + DEVICENAME + " Sending: Global Message 1 " + TAGGlobalMessage1 + "- Result:" + strOutStr);

                                                if (GlobalMessageTime1 != "")
                                                {
                                                    // The cycle time for message 1 is sent as given:
                                                    // time 5 gives ///90#52#6#5#//.
                                                    strOutStr = Clock.ProcessAFTCommandline(deviceIP, "///90#52#6#" + GlobalMessageTime1 + "#//");
                                                    Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Configure Clock:" + DEVICENAME + " Sending: Global Message total cycle time  " + GlobalMessageTime1 + "- Result:" + strOutStr);
                                                }
                                            }

                                            if (GlobalMessage2 != "")
                                            {
                                                strOutStr = Clock.ProcessAFTCommandline(deviceIP, TAGGlobalMessage2);
                                                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Configure Clock:" + DEVICENAME + " Sending: Global Message 2 " + TAGGlobalMessage2 + "- Result:" + strOutStr);

                                                if (GlobalMessageTime2 != "")
                                                {
                                                    // For message 2 a 0 is appended to the time: time 5
                                                    // gives ///90#52#5#50#//.
                                                    strOutStr = Clock.ProcessAFTCommandline(deviceIP, "///90#52#5#" + GlobalMessageTime2 + "0#//");
                                                    Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Configure Clock:" + DEVICENAME + " Sending: Global Message 2 total cycle time  " + GlobalMessageTime2 + "- Result:" + strOutStr);
                                                }
                                            }

                                            strRslt = "OK";

                                            if (UpdateOnly)
                                            {
                                                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Clock:" + DEVICENAME + " Updated ");
                                            }
                                            else
                                            {
                                                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Clock:" + DEVICENAME + " Initialized ");
                                            }

                                            using (SqlCommand sqlComm = new SqlCommand("UPDATE CLOCKS SET LASTUPDATE = @LASTUPDATE, RSLT = @RSLT WHERE DEVICENAME = @DEVICENAME", sqlConnection))
                                            {
                                                sqlComm.Parameters.AddWithValue("@LASTUPDATE", DateTime.Now);
                                                sqlComm.Parameters.AddWithValue("@RSLT", strRslt);
                                                sqlComm.Parameters.AddWithValue("@DEVICENAME", DEVICENAME);
                                                sqlComm.ExecuteNonQuery();
                                            }

                                            break;

                                        case "4500":
                                        case "4500ADP":
                                            
                                        // appId follows TYPE for every packet sent to this clock
                                        // and stays set for later calls.
                                        if (rdrDb["TYPE"].ToString().Contains("ADP"))
                                        {
                                            appId = "ADP";
                                        }
                                        else
                                        {
                                            appId = "KR";
                                        }

                                            // Update Employee Table (XML)
                                            if (rdrDb["AUTOGENEMPLOYEEXML"].ToString() == "1")
                                            {
                                                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", CreateEmployeeXMLforCLOCKINITID(CLOCKINITID));
                                            }

                                            // Employee rows start at SEQ 101 and biometric rows at
                                            // 201, so in SEQ order the biometric documents are
                                            // sent after the employee documents.
                                            if (rdrDb["AUTOGENBIOMETRICXML"].ToString() == "1")
                                            {
                                                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", CreateEmployeeBiometricXMLforCLOCKINITID(CLOCKINITID));
                                            }

                                            if (UpdateOnly)
                                            {
                                                strQuery = "SELECT * FROM CLOCKINIT where CLOCKINITID = @CLOCKINITID AND INCLUDEINUPDATE = 1 ORDER BY SEQ";
                                            }
                                            else
                                            {
                                                strQuery = "SELECT * FROM CLOCKINIT where CLOCKINITID = @CLOCKINITID ORDER BY SEQ";
                                            }

                                            using (SqlCommand sqlComm = new SqlCommand(strQuery, sqlConnection))
                                            {
                                                sqlComm.Parameters.AddWithValue("@CLOCKINITID", CLOCKINITID);
                                                using (SqlDataReader rdrDbobj = sqlComm.ExecuteReader())
                                                {
                                                    while (rdrDbobj.Read())
                                                    {
                                                        // Loop though Configurations
                                                        strXMLRecord = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                                                        // Each row's InitXML is inserted as is between the
                                                        // packet header and the closing tags.
                                                        strXMLRecord.Append("<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + DEVICENAME + "\" time=\"" + DateTime.Now.ToString("HH:mm:SS") + ",000\" appId=\"" + appId + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">");

                                                        strXMLRecord.Append(rdrDbobj["InitXML"].ToString());

                                                        strXMLRecord.Append("</presentation></packet>");
                                                        strResults = Clock.PostXMLTransaction("http://" + deviceIP + "/UE/M8M", strXMLRecord.ToString());
                                                        try
                                                        {
                                                            // Parsing fails on error text or a reply without
                                                            // this path; the catch then sets the status to
                                                            // Pending... instead of stopping the initialization.
                                                            rslt = System.Xml.Linq.XDocument.Parse(strResults).Root.Element("presentation").Element("Status").Attribute("state1").Value;
                                                            strStatusMsg = SetClockStatusMessage(DEVICENAME, rslt);
                                                        }
                                                        catch
                                                        {
                                                            strStatusMsg = "Pending...";
                                                        }
                                                        // OK needs the code 00080001 somewhere after the
                                                        // start of the reply text; any other code, even one
                                                        // SetClockStatusMessage reports as collecting, gives
                                                        // FAIL.
                                                        strRslt = (strResults.IndexOf("00080001") > 0) ? "OK" : "FAIL";
                                                        Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Configure Clock:" + DEVICENAME + " Sending: " + rdrDbobj["DESCRIPTION"].ToString().Trim() + "- Result:" + strRslt);
                                                    }
                                                }
                                            }

                                            // Global Messages
                                            if (GlobalMessage1 != "")
                                            {
                                                // One packet carries both message records and is
                                                // sent only when message 1 is nonblank; a blank
                                                // message 2 still goes out as a record with empty
                                                // text.
                                                strResults = Clock.PostXMLTransaction("http://" + deviceIP + "/UE/M8M", XMLGlobalMessage);
                                                try
                                                {
                                                    rslt = System.Xml.Linq.XDocument.Parse(strResults).Root.Element("presentation").Element("Status").Attribute("state1").Value;
                                                    strStatusMsg = SetClockStatusMessage(DEVICENAME, rslt);
                                                }
                                                catch
                                                {
                                                    strStatusMsg = "Pending...";
                                                }

                                                strRslt = (strResults.IndexOf("00080001") > 0) ? "OK" : "FAIL";
                                                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Configure Clock:" + DEVICENAME + " Sending: Global Messages XML - Result:" + strRslt);
                                            }

                                            // Run Initiation Complete Command
                                            strXMLRecord = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                                            // The Done packet follows all setup packets, and its
                                            // reply decides both the logged status text and the
                                            // RSLT stored below.
                                            strXMLRecord.Append("<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + DEVICENAME + "\" time=\"" + DateTime.Now.ToString("HH:mm:SS") + ",000\" appId=\"" + appId + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">");
                                            strXMLRecord.Append("<set><List><Done></Done></List></set></presentation></packet>");
                                            strResults = Clock.PostXMLTransaction("http://" + deviceIP + "/UE/M8M", strXMLRecord.ToString());
                                              try
                                            {
                                                rslt = System.Xml.Linq.XDocument.Parse(strResults).Root.Element("presentation").Element("Status").Attribute("state1").Value;
                                                strStatusMsg = SetClockStatusMessage(DEVICENAME, rslt);
                                            }
                                            catch
                                            {
                                                strStatusMsg = "Pending...";
                                            }
                                            strRslt = (strResults.IndexOf("00080001") > 0) ? "OK" : "FAIL";
                                            if (UpdateOnly)
                                            {
                                                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Clock:" + DEVICENAME + " Updated - Result:" + strStatusMsg);
                                            }
                                            else
                                            {
                                                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Clock:" + DEVICENAME + " Initialized - Result:" + strStatusMsg);
                                            }

                                            using (SqlCommand sqlComm = new SqlCommand("UPDATE CLOCKS SET LASTUPDATE = @LASTUPDATE, RSLT = @RSLT  WHERE DEVICENAME = @DEVICENAME", sqlConnection))
                                            {
                                                sqlComm.Parameters.AddWithValue("@LASTUPDATE", DateTime.Now);
                                                sqlComm.Parameters.AddWithValue("@RSLT", strRslt);
                                                sqlComm.Parameters.AddWithValue("@STATUS", strStatusMsg);
                                                sqlComm.Parameters.AddWithValue("@DEVICENAME", DEVICENAME);
                                                sqlComm.ExecuteNonQuery();
                                            }
                                            break;

                                        default:
                                            break;
                                    }
                                    // recCountObjDev counts enabled rows of any TYPE, so a clock
                                    // of an unknown type still counts as initialized.
                                    recCountObjDev = recCountObjDev + 1;
                                }
                                recCountObj = recCountObj + 1;
                            }
                        }
                    }
                }

                if (UpdateOnly)
                {
                    Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Complete Clock Update @ " + System.DateTime.Now);
                    return "S - Updated " + recCountObjDev + " Clocks";
                }
                else
                {
                    Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Complete Clock Initialization @ " + System.DateTime.Now);
                    return "S - Initialized " + recCountObjDev + " Clocks";
                }
            }
            catch (System.Exception ex)
            {
                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Gateway Engine Clock Initialize Error:" + ex.Message);
                return "ERROR Clock Initialize-> " + ex.Message;
            }
        }

        /// <summary>
        /// Rebuilds the employee command rows for one CLOCKINITID. It deletes rows whose
        /// DESCRIPTION starts with ///11#, then adds one row for each HRCC1DNPERSO employee with
        /// GWSTAT INIT whose CLOCKINITLIST names the id, with SEQ counting up from 101. Example:
        /// TIMEID_NO 1234 and EDIT_NAME NAME give ///11#1234#NAME#00#0#//. Returns a summary with
        /// the number of rows added.
        /// </summary>
        public static string CreateEmployeeAFTforCLOCKINITID(string CLOCKINITID)
        {
            string strQuery = "";
            string strXMLRecord = "";
            int repSEQ = 101;
            int empCnt = 0;

            using (SqlConnection sqlConnection = new SqlConnection(Clock.CString))
            {
                sqlConnection.Open();

                strQuery = "DELETE FROM CLOCKINIT WHERE ClockInitID = @ClockInitID AND DESCRIPTION like @Description";

                using (SqlCommand sqlComm = new SqlCommand(strQuery, sqlConnection))
                {
                    sqlComm.Parameters.AddWithValue("@ClockInitID", CLOCKINITID);
                    // The LIKE pattern matches every DESCRIPTION that begins with ///11#, the
                    // shape of the rows inserted below, so a rerun replaces them instead of adding
                    // copies.
                    sqlComm.Parameters.AddWithValue("@Description", "///11#%");
                    sqlComm.ExecuteNonQuery();
                }

                strQuery = "SELECT * FROM HRCC1DNPERSO WHERE GWSTAT = 'INIT'";

                using (SqlCommand sqlComm = new SqlCommand(strQuery, sqlConnection))
                {
                    using (SqlDataReader rdrDb = sqlComm.ExecuteReader())
                    {
                        while (rdrDb.Read())
                        {
                            // The id must appear as a whole entry in the list, so "1" does not
                            // match "10" or "21".
                            if (InitListHasId(rdrDb["CLOCKINITLIST"].ToString(), CLOCKINITID))
                            {
                                // Both fields are trimmed, and the tail 00#0#// is the same for
                                // every employee.
                                strXMLRecord = "///11#" + rdrDb["TIMEID_NO"].ToString().Trim() + "#" + rdrDb["EDIT_NAME"].ToString().Trim() + "#00#0#//";
                                empCnt = empCnt + 1;

                                strQuery = "INSERT INTO CLOCKINIT(ClockInitID, SEQ, Description, InitXML, IncludeInInitialize, IncludeInUpdate) VALUES (@ClockInitID, @SEQ, @Description, @InitXML, @IncludeInInitialize, @IncludeInUpdate)";

                                // The insert runs on the same connection while the employee reader
                                // above is still open.
                                using (SqlCommand sqlComminsert = new SqlCommand(strQuery, sqlConnection))
                                {
                                    sqlComminsert.Parameters.AddWithValue("@ClockInitID", CLOCKINITID);
                                    sqlComminsert.Parameters.AddWithValue("@SEQ", repSEQ);
                                    sqlComminsert.Parameters.AddWithValue("@Description", strXMLRecord);
                                    sqlComminsert.Parameters.AddWithValue("@InitXML", "");
                                    sqlComminsert.Parameters.AddWithValue("@IncludeInInitialize", 1);
                                    sqlComminsert.Parameters.AddWithValue("@IncludeInUpdate", 1);
                                    sqlComminsert.ExecuteNonQuery();
                                }
                                repSEQ = repSEQ + 1;
                            }
                        }
                    }
                }
            }
            return "Completed Employee Data (AFT) Generation for ClockInitID " + CLOCKINITID + " added " + empCnt + " records";
        }

        /// <summary>
        /// Rebuilds the fingerprint template documents for one CLOCKINITID as CLOCKINIT rows named
        /// BiometricN.xml, starting at SEQ 201. Every HRCC1DNPERSO row whose list names the id adds
        /// one Record per BIOFINGERSCAN row. PRIORITYNUM 1 gives a PrimaryTemplate that counts
        /// toward the batch size; any other value gives a SecondaryTemplate that does not. After
        /// each employee, a count above 25 closes the document and starts a new one, and a final
        /// document is always written.
        /// </summary>
        public static string CreateEmployeeBiometricXMLforCLOCKINITID(string CLOCKINITID)
        {
            string X;
            string strQuery = "";
            string strXMLRecord = "<?xml version=\"1.0\"?><set><Data><Biometric>";
            int Document = 1;
            int SEQ = 201;
            int empCnt = 0;

            using (SqlConnection sqlConnection = new SqlConnection(Clock.CString))
            {
                sqlConnection.Open();

                strQuery = "DELETE FROM CLOCKINIT WHERE ClockInitID = @ClockInitID AND DESCRIPTION like @Description";

                using (SqlCommand sqlCommdel = new SqlCommand(strQuery, sqlConnection))
                {
                    sqlCommdel.Parameters.AddWithValue("@ClockInitID", CLOCKINITID);
                    // Earlier Biometric rows for this id are removed, so document numbering
                    // restarts at 1.
                    sqlCommdel.Parameters.AddWithValue("@Description", "Biometric%");
                    sqlCommdel.ExecuteNonQuery();
                }

                strQuery = "SELECT * FROM HRCC1DNPERSO ";

                using (SqlCommand sqlComm = new SqlCommand(strQuery, sqlConnection))
                {
                    using (SqlDataReader rdrDb = sqlComm.ExecuteReader())
                    {
                        while (rdrDb.Read())
                        {
                            // Every employee is read here whatever GWSTAT is, and CLOCKINITLIST is
                            // matched by whole entry.
                            if (InitListHasId(rdrDb["CLOCKINITLIST"].ToString(), CLOCKINITID))
                            {
                                strQuery = "SELECT * FROM BIOFINGERSCAN WHERE TIMEID_NO = @TIMEID_NO ";

                                using (SqlCommand Tsqlcomm = new SqlCommand(strQuery, sqlConnection))
                                {
                                    Tsqlcomm.Parameters.AddWithValue("@TIMEID_NO", rdrDb["TIMEID_NO"].ToString().Trim());
                                    using (SqlDataReader TrdrDb = Tsqlcomm.ExecuteReader())
                                    {
                                        while (TrdrDb.Read())
                                        {
                                            if (TrdrDb["PRIORITYNUM"].ToString().Trim() == "1")
                                            {
                                                // Finger number and template text go into attributes
                                                // as read, and last is always false.
                                                X = "<Record id=\"" + rdrDb["TIMEID_NO"].ToString().Trim() + "\" last=\"false\">";
                                                X = X + "<PrimaryTemplate fingerId=\"" + TrdrDb["FINGERNUM"].ToString().Trim() + "\" templateModel=\"" + TrdrDb["TEMPLATETXT"].ToString().Trim() + "\"/></Record>";
                                                strXMLRecord = strXMLRecord + X;
                                                empCnt = empCnt + 1;
                                            }
                                            else
                                            {
                                                X = "<Record id=\"" + rdrDb["TIMEID_NO"].ToString().Trim() + "\" last=\"false\">";
                                                X = X + "<SecondaryTemplate fingerId=\"" + TrdrDb["FINGERNUM"].ToString().Trim() + "\" templateModel=\"" + TrdrDb["TEMPLATETXT"].ToString().Trim() + "\"/></Record>";
                                                strXMLRecord = strXMLRecord + X;
                                            }
                                        }
                                        // Checked once per employee, after all of that employee's
                                        // templates. Example: 30 employees with one primary
                                        // template each: the 26th closes Biometric1.xml with 26
                                        // records, and the other 4 go into Biometric2.xml at SEQ
                                        // 202.
                                        if (empCnt > 25)
                                        {
                                            strXMLRecord += "</Biometric></Data></set>";

                                            strQuery = "INSERT INTO CLOCKINIT(ClockInitID, SEQ, Description, InitXML, IncludeInInitialize, IncludeInUpdate) VALUES (@ClockInitID, @SEQ, @Description, @InitXML, @IncludeInInitialize, @IncludeInUpdate)";

                                            using (SqlCommand sqlComminsert = new SqlCommand(strQuery, sqlConnection))
                                            {
                                                sqlComminsert.Parameters.AddWithValue("@ClockInitID", CLOCKINITID);
                                                sqlComminsert.Parameters.AddWithValue("@SEQ", SEQ);
                                                sqlComminsert.Parameters.AddWithValue("@Description", "Biometric" + Document + ".xml");
                                                sqlComminsert.Parameters.AddWithValue("@InitXML", strXMLRecord);
                                                sqlComminsert.Parameters.AddWithValue("@IncludeInInitialize", 1);
                                                sqlComminsert.Parameters.AddWithValue("@IncludeInUpdate", 1);
                                                sqlComminsert.ExecuteNonQuery();
                                            }

                                            strXMLRecord = "<?xml version=\"1.0\"?><set><Data><Biometric>";
                                            empCnt = 0;
                                            Document = Document + 1;
                                            SEQ = SEQ + 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Closes and stores whatever is left, which is an empty Biometric list when
                // nothing matched or the last batch was just written.
                strXMLRecord += "</Biometric></Data></set>";

                strQuery = "INSERT INTO CLOCKINIT(ClockInitID, SEQ, Description, InitXML, IncludeInInitialize, IncludeInUpdate) VALUES (@ClockInitID, @SEQ, @Description, @InitXML, @IncludeInInitialize, @IncludeInUpdate)";

                using (SqlCommand sqlComminsert = new SqlCommand(strQuery, sqlConnection))
                {
                    sqlComminsert.Parameters.AddWithValue("@ClockInitID", CLOCKINITID);
                    sqlComminsert.Parameters.AddWithValue("@SEQ", SEQ);
                    sqlComminsert.Parameters.AddWithValue("@Description", "Biometric" + Document + ".xml");
                    sqlComminsert.Parameters.AddWithValue("@InitXML", strXMLRecord);
                    sqlComminsert.Parameters.AddWithValue("@IncludeInInitialize", 1);
                    sqlComminsert.Parameters.AddWithValue("@IncludeInUpdate", 1);
                    sqlComminsert.ExecuteNonQuery();
                }
            }

            return "Completed Employee XML for ClockInitID " + CLOCKINITID + " added " + (empCnt + ((Document - 1) * 25)) + " records";
        }

        /// <summary>
        /// Rebuilds the HomeEmployee list documents for one CLOCKINITID as CLOCKINIT rows named
        /// EmployeesN.xml, starting at SEQ 101. It reads HRCC1DNPERSO rows with GWSTAT INIT in
        /// TIMEID_NO order. A row is included when its TIMEID_NO is not blank and its CLOCKINITLIST
        /// names the id or contains ALL in any letter case. Names are escaped with
        /// SecurityElement.Escape before they go into the name attribute.
        /// </summary>
        public static string CreateEmployeeXMLforCLOCKINITID(string CLOCKINITID)
        {
            string strQuery = "";
            string strXMLRecord = "<?xml version=\"1.0\"?><set><List><HomeEmployee>";
            int Document = 1;
            int SEQ = 101;
            int empCnt = 0;

            using (SqlConnection sqlConnection = new SqlConnection(Clock.CString))
            {
                sqlConnection.Open();

                strQuery = "DELETE FROM CLOCKINIT WHERE ClockInitID = @ClockInitID AND DESCRIPTION like @Description";

                using (SqlCommand sqlCommdel = new SqlCommand(strQuery, sqlConnection))
                {
                    sqlCommdel.Parameters.AddWithValue("@ClockInitID", CLOCKINITID);
                    // Old Employees rows are deleted before any new ones are built, so a run that
                    // finds no employees leaves none for this id.
                    sqlCommdel.Parameters.AddWithValue("@Description", "Employees%");
                    sqlCommdel.ExecuteNonQuery();
                }

                strQuery = "SELECT * FROM HRCC1DNPERSO WHERE GWSTAT = 'INIT' ORDER BY TIMEID_NO";

                using (SqlCommand sqlComm = new SqlCommand(strQuery, sqlConnection))
                {
                    using (SqlDataReader rdrDb = sqlComm.ExecuteReader())
                    {
                        while (rdrDb.Read())
                        {
                            if (rdrDb["TIMEID_NO"].ToString().Trim() != "")
                            {
                                if (InitListHasId(rdrDb["CLOCKINITLIST"].ToString(), CLOCKINITID) || rdrDb["CLOCKINITLIST"].ToString().ToUpper().Contains("ALL") )
                                {
                                    strXMLRecord = strXMLRecord + "<Record id=\"" + rdrDb["TIMEID_NO"].ToString().Trim() + "\" isManager=\"" + rdrDb["ISMANAGER"].ToString().Trim() + "\"><Demographics gID=\"0\" rID=\"99\" name=\"" + System.Security.SecurityElement.Escape(rdrDb["EDIT_NAME"].ToString().Trim()) + "\"/></Record>";
                                    // The record is appended before the count test, so a document
                                    // closes on the record that arrives when the counter is
                                    // already 50 and holds 51 records; the counter then restarts
                                    // at 0. Example: 120 matches give Employees1.xml and
                                    // Employees2.xml with 51 records each and a final
                                    // Employees3.xml with 18.
                                    if (empCnt < 50)
                                    {
                                        empCnt = empCnt + 1;
                                    }
                                    else
                                    {
                                        strXMLRecord += "</HomeEmployee></List></set>";

                                        strQuery = "INSERT INTO CLOCKINIT(ClockInitID, SEQ, Description, InitXML, IncludeInInitialize, IncludeInUpdate) VALUES (@ClockInitID, @SEQ, @Description, @InitXML, @IncludeInInitialize, @IncludeInUpdate)";

                                        using (SqlCommand sqlComminsert = new SqlCommand(strQuery, sqlConnection))
                                        {
                                            sqlComminsert.Parameters.AddWithValue("@ClockInitID", CLOCKINITID);
                                            sqlComminsert.Parameters.AddWithValue("@SEQ", SEQ);
                                            sqlComminsert.Parameters.AddWithValue("@Description", "Employees" + Document + ".xml");
                                            sqlComminsert.Parameters.AddWithValue("@InitXML", strXMLRecord);
                                            sqlComminsert.Parameters.AddWithValue("@IncludeInInitialize", 1);
                                            sqlComminsert.Parameters.AddWithValue("@IncludeInUpdate", 1);
                                            sqlComminsert.ExecuteNonQuery();
                                        }

                                        empCnt = 0;
                                        Document = Document + 1;
                                        SEQ = SEQ + 1;
                                        strXMLRecord = "<?xml version=\"1.0\"?><set><List><HomeEmployee>";
                                    }
                                }
                            }
                        }
                        // A counter of 0 after the loop returns before the final insert; this
                        // happens when nothing matched and also when the last match just closed a
                        // document.
                        if (empCnt == 0)
                        {
                            return "No Employees for this CLOCK INIT";
                        }
                    }
                }
                strXMLRecord += "</HomeEmployee></List></set>";

                strQuery = "INSERT INTO CLOCKINIT(ClockInitID, SEQ, Description, InitXML, IncludeInInitialize, IncludeInUpdate) VALUES (@ClockInitID, @SEQ, @Description, @InitXML, @IncludeInInitialize, @IncludeInUpdate)";

                using (SqlCommand sqlComminsert = new SqlCommand(strQuery, sqlConnection))
                {
                    sqlComminsert.Parameters.AddWithValue("@ClockInitID", CLOCKINITID);
                    sqlComminsert.Parameters.AddWithValue("@SEQ", SEQ);
                    sqlComminsert.Parameters.AddWithValue("@Description", "Employees" + Document + ".xml");
                    sqlComminsert.Parameters.AddWithValue("@InitXML", strXMLRecord);
                    sqlComminsert.Parameters.AddWithValue("@IncludeInInitialize", 1);
                    sqlComminsert.Parameters.AddWithValue("@IncludeInUpdate", 1);
                    sqlComminsert.ExecuteNonQuery();
                }
            }
            return "Completed Employee XML for ClockInitID " + CLOCKINITID + " added " + (empCnt + ((Document - 1) * 50));
        }
        /// <summary>
        /// Sets the time on every enabled clock and logs the time each reports back. UDP-type
        /// clocks get local time as a day count from the fixed reference plus hours, minutes and
        /// seconds, and are then asked to read it back. XML-type clocks get the current UTC time in
        /// a DateTime configuration packet followed by a Done packet, whose reply supplies the
        /// state code and time. The summary counts enabled clocks and XML clocks that could not be
        /// reached.
        /// </summary>
        public static string ClockTimeSet(int intPRID)
        {
            string strEmailList = "";
            string strResults;
            StringBuilder strXMLRecord;
            int recCountObj = 0;
            int recCountObjDev = 0;
            int intErrors = 0;
            string strText = "";


            Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Begin Clock Time Set @ " + System.DateTime.Now);
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(Clock.CString))
                {        

                    sqlConnection.Open();

                    SqlDataReader rdrDb = new SqlCommand
                    {
                        CommandType = CommandType.Text,
                        Connection = sqlConnection,
                        CommandText = "SELECT * FROM CLOCKS order by DEVICENAME"
                    }.ExecuteReader();

                    using (rdrDb)
                    {
                        while (rdrDb.Read())
                        {
                            if (rdrDb["ENBL"].ToString() == "1")
                            {
                                string DEVICENAME = rdrDb["DEVICENAME"].ToString();
                                string deviceIP = rdrDb["IP"].ToString().Trim();
                                string TYPE = rdrDb["TYPE"].ToString().Trim();

                                appId = "KR";
                                if (TYPE.Contains("ADP"))
                                {
                                    appId = "ADP";
                                } 
    
                                // UTC is captured once per clock before the type branch, and only
                                // the XML type uses it.
                                DateTime UTCtime = DateTime.UtcNow; // gets the UTC time
                                string UTCTimeStr = UTCtime.ToString("yyyy-MM-ddTHH:mm:ss");

                                switch (TYPE)
                                {
                                    case "480":
                                    case "480ADP":
                                        DateTime TODAY = DateTime.Now;
                                        DateTime REFERENCED = DateTime.Parse("1/1/1985");
                                        TimeSpan tsCurrent = TODAY - REFERENCED;

                                        // Only whole days go in the day field, and the time of day
                                        // goes in the fields after it. Example: two days and
                                        // 14:05:09 after the reference midnight, the command is
                                        // 083#2#14:05#09#.
                                        double intDaysSinceRef = tsCurrent.Days;

                                        string sendCommand = "083#" + intDaysSinceRef + "#" + TODAY.ToString("HH:mm") + "#" + TODAY.ToString("ss") + "#";
                            
                                        // The reply to the set command is kept but not checked;
                                        // only the read-back below is logged.
                                        strResults = Clock.AsynchSendCommand(deviceIP, sendCommand);


                                        // The read-back reply is split on spaces into days,
                                        // minutes and seconds and rebuilt against the same
                                        // reference. A reply with fewer than three parts, or an
                                        // error text, throws and ends the whole time set in the
                                        // catch block.
                                        string[] result = Clock.AsynchSendCommand(deviceIP, "86#").Split(new char[] { ' ' });
                             
                                        DateTime refdateRef = REFERENCED.AddDays(System.Convert.ToDouble(result[0]));    
                                        DateTime refdatetime = refdateRef.AddMinutes(System.Convert.ToDouble(result[1]));
                                        DateTime refnewdate = refdatetime.AddSeconds(System.Convert.ToDouble(result[2]));

                                        Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Clock " + DEVICENAME + " is now set to " + refnewdate);

                                        break;

                                    case "4500":
                                    case "4500ADP":

                                        // Set Date
                                        strXMLRecord = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");

                                        strXMLRecord.Append("<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + DEVICENAME + "\" time=\"" + DateTime.Now.ToString("HH:mm:SS") + ",000\" appId=\"" + appId + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">");
                                     
                                        strXMLRecord.Append("<set><Configuration><DateTime current=\"" + UTCTimeStr + "\"/></Configuration></set></presentation></packet>");
 
                                        // Time is sent as UTC in yyyy-MM-ddTHH:mm:ss form, and the
                                        // reply to this packet is overwritten by the Done reply
                                        // without being checked.
                                        strResults = Clock.PostXMLTransaction("HTTP://" + deviceIP + "/UE/M8M", strXMLRecord.ToString());

                                        // Read Status to confirm

                                        strXMLRecord = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                                        strXMLRecord.Append("<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + DEVICENAME + "\" time=\"" + DateTime.Now.ToString("HH:mm:SS") + ",000\" appId=\"" + appId + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">");
                                        strXMLRecord.Append("<set><List><Done></Done></List></set></presentation></packet>");
                                        strResults = Clock.PostXMLTransaction("http://" + deviceIP + "/UE/M8M", strXMLRecord.ToString());

                                        // Only the unable-to-connect text counts as a failure
                                        // here; a timeout message falls through to the XML parse,
                                        // which throws and ends the method in the catch block.
                                        if (strResults.IndexOf("nable to connect to the remote server") > 0)
                                        {
                                            Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Clock Communication Failure on Device:" + DEVICENAME);
                                            intErrors = intErrors + 1;
                                            // break leaves only the switch, so this clock still
                                            // counts toward recCountObjDev below.
                                            break;
                                        }

                                        // Verify that SetTime is correct
                                        string rslt = System.Xml.Linq.XDocument.Parse(strResults).Root.Element("presentation").Element("Status").Attribute("state1").Value;
                                        // The logged time is the packet's time attribute as read
                                        // by DateTime.Parse, next to the state code.
                                        DateTime deviceTime = DateTime.Parse(System.Xml.Linq.XDocument.Parse(strResults).Root.Attribute("time").Value);

                                        Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Clock " + DEVICENAME + " is now set to " + deviceTime + " UTC  Current Status:" + rslt);

                                        break;

                                    default:
                                        break;
                                }
                                recCountObjDev = recCountObjDev + 1;
                            }
                            recCountObj = recCountObj + 1;

                            #region Clock License Check

                            // Checked after each row: with clockLicenses 4, the fifth row is set
                            // and then the violation text is returned.
                            if (recCountObj > clockLicenses)
                            {
                                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Complete Clock Time Set @ " + System.DateTime.Now + " - CLOCK LICENSE VIOLATION!");
                                return "ERROR Clock Time Set -> " + recCountObjDev + " Clocks - CLOCK LICENSE VIOLATION!";
                            }
                            #endregion
                        }
                    }
                }
                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Complete Clock Time Set @ " + System.DateTime.Now);

                return "S - Clock Time Set " + recCountObjDev + " Clocks " + intErrors + " Errors";
            }
            catch (System.Exception ex)
            {
                Clock.PutCLOCKCOMLOG(Clock.CString, "", 1, "INDT", "Clock Time Set Error:" + ex.Message);
                strText = strText + System.Environment.NewLine + " Clock Time Set ERROR: " + ex.Message;
                intErrors = intErrors + 1;
                #region e-mail results
                if (UtilClass.GetFromGlob("EMAIL_CLOCKCOM_ERRORS", "") == "true" && strEmailList.Trim() != "" && intErrors > 0)
                {
                    string dbCust = UtilClass.GetFromGlob("SERVER_IDENTIFIER", "");
                    if (dbCust == "")
                    {
                        dbCust = UtilClass.ReadValueFromSubKey("Database", "DBServer");
                    }
                    string emailsubject = "Error message from PDC Gateway on " + dbCust;
                    UtilClass.SendEmail(emailsubject, strText, UtilClass.GetFromGlob("EMAIL_FROM", ""), strEmailList.Trim());
                }
                #endregion
                return "ERROR Clock Time Set-> " + ex.Message;
            }


        }
        /// <summary>
        /// Maps a state1 code from an XML-type clock to a status text with the code in parentheses,
        /// so 00080001 gives Collecting (00080001); unlisted codes give an empty string.
        /// ClockInitialize logs the result after each packet.
        /// </summary>
        public static string SetClockStatusMessage(string DEVICEID, string currStatus)
        {
            string strRslt = "";

            switch (currStatus)
            {
                //Collecting Conditions
                case "00081001": //Set-Time Auto-Start
                case "00080001":  //Meets no error conditions
                case "00080002":  //Comm Time Time source
                case "00080201":  //Comm Time Time source
                    strRslt = "Collecting (" + currStatus + ")";
                    break;

                //Collecting Conditions with Error
                case "00082001":  //If clock was set while offline ,then turned back on  Latest punch timestamp was not properly updated.
                case "00082002":
                case "00082201":
                    strRslt = "Collecting but has uncollected biometric templates (" + currStatus + ")";
                    break;

                //Not Collecting Conditions
                case "00081000":  //Set-Time Auto-Stop
                case "00080000":  //Meets no error conditions
                case "00080200":  //Meets no error conditions
                    strRslt = "Not Collecting (" + currStatus + ")";
                    break;

                //Not Collecting Conditions with Error
                case "00082000":
                case "00082200":
                    strRslt = "Not Collecting (" + currStatus + ")";
                    break;

                //Not Collecting Conditions Partial Punches
                case "00084000":
                case "00084200":
                    strRslt = "Not Collecting but has Uncollected Punches (" + currStatus + ")";
                    break;

                //Collecting Conditions Partial Punches
                case "00084001":
                case "00084002":
                case "00084201":
                    strRslt = "Collecting but has Uncollected Punches (" + currStatus + ")";
                    break;
            }
            return strRslt;
        }
    }
}
