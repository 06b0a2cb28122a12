/*
 * Sends commands to time clocks over HTTP and UDP, and provides conversion and formatting helpers.
 * The HTTP helpers POST an XML payload to a URL and return one string: the response body, the body
 * of an error response, or an exception message. The UDP path runs a fixed exchange under a lock.
 * AsynchSendCommand opens a shared UdpClient, AsynchSendToClock sends hex-encoded packets to the
 * clock port, and AsynchListener waits for UDP_IncomingData to fill a shared static reply string.
 * Hex data packets from the clock are decoded to text and concatenated into the command's result.
 * The other helpers count punch lines, build an XML request packet, turn a FOR XML query into a
 * string and map status codes to messages.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Data.SqlClient;
using System.Text;
using System.Threading;
namespace TelsaTor
{
	class Clock
	{

        /// <summary>
        /// Destination UDP port on the clock; AsynchSendToClock sends every UDP packet here.
        /// </summary>
        const int ClockPort = 1202;
		/// <summary>
		/// Poll budget for AsynchListener, counted in 1 ms sleeps. AsynchSendCommand overwrites it
		/// on each call from the UDPTimeout setting, or 15000 if that setting is empty.
		/// </summary>
		private static int UDPTimeoutMS = 15000;
		/// <summary>
		/// Local UDP port bound by both AsynchSendCommand and StartListener; only one socket can
		/// hold it at a time.
		/// </summary>
		private const int localPort = 4847;
        /// <summary>
        /// Socket shared by AsynchSendCommand, AsynchSendToClock, AsynchListener and
        /// UDP_IncomingData. It is created and closed inside the sendLock block, so it is only
        /// valid during a command.
        /// </summary>
        private static UdpClient udp;
        private static IPEndPoint udp_ep;
        /// <summary>
        /// Hex text of the last datagram, written by the receive callback and polled by
        /// AsynchListener; an empty string means no reply yet.
        /// </summary>
        private static string response480;
        /// <summary>
        /// Serialises AsynchSendCommand calls, because the socket, endpoint and reply fields are
        /// static and one exchange would corrupt another.
        /// </summary>
        private static readonly object sendLock = new object();
        private int clockLicenses;

        /// <summary>
        /// Returns a string in every case. With an OK status it is the parsed XML, or the raw text
        /// if parsing fails; an HTTP error status gives the server's error body; other failures
        /// give the exception message. Callers must tell results from errors by their content.
        /// </summary>
        public static string PostXMLTransaction(string v_strURL, string strXML)
		{
			bool verboseLog = false;
			// Logging is on only when the VERBOSE_LOG setting is exactly "True"; any other value,
			// or an empty one, disables it.
			if (UtilClass.GetFromGlob("VERBOSE_LOG", "") == "True")
				verboseLog = true;
			if (verboseLog)
				UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Send Command ==> " + strXML);
			XmlDocument responseDoc = null;
			HttpWebRequest request;

			HttpWebResponse response = null;
			Stream requestStream = null;
			Stream responseStream = null;
			try
			{
				request = (HttpWebRequest)WebRequest.Create(v_strURL);
			}
			catch (Exception excp)
			{
				// An invalid or unsupported URL is returned as the exception text, and no request
				// is sent.
				return excp.Message;
			}
            string strResponseXML = "";
            string resp = "";
            try
			{
				byte[] bytes = System.Text.Encoding.UTF8.GetBytes(strXML);
				request.Method = "POST";
				// The 15 second request timeout is fixed here and does not follow the UDPTimeout
				// setting.
				request.Timeout = 15000;
                request.ProtocolVersion = HttpVersion.Version11;
                request.UserAgent = "WDM4500";
				request.ContentType = "text/xml";
				request.KeepAlive = false;
                request.Accept = "text/html, image/gif, image/jpeg, *; q=.2, */*; q=.2";
                // Turning off Expect100Continue sends the body at once instead of waiting for an
                // interim 100 reply.
                request.ServicePoint.Expect100Continue = false; 
				request.Credentials = new NetworkCredential("superuser", "<password>");
				requestStream = request.GetRequestStream();
				requestStream.Write(bytes, 0, bytes.Length);
				requestStream.Close();
				// GetResponse throws WebException for 4xx/5xx statuses, so those cases are handled
				// in the catch below, not by the status check.
				response = (HttpWebResponse)request.GetResponse();

				if (response.StatusCode == HttpStatusCode.OK)
				{
					responseStream = response.GetResponseStream();
					string encod = response.CharacterSet;
					Encoding encoding;
					// If the response names no character set, the platform default encoding
					// decodes it; otherwise the named charset is used.
					if (String.IsNullOrEmpty(encod))
						encoding = System.Text.Encoding.Default;
					else
						encoding = Encoding.GetEncoding(encod);

					StreamReader sr = new StreamReader(responseStream, encoding);
					strResponseXML = sr.ReadToEnd();
					XmlDocument doc = new XmlDocument();
                    // A null resolver stops the parser from fetching external DTDs or entities
                    // referenced by the response.
                    doc.XmlResolver = null;
                    try
                    {
                        doc.LoadXml(strResponseXML);
                        responseDoc = doc;
                        resp = responseDoc.InnerXml;
                    }
                    catch
                    {
                        // A body that is not well-formed XML is returned as it is, so plain-text
                        // replies still reach the caller.
                        resp = strResponseXML;
                    }
				}
				response.Close();
			}
            catch (WebException WebEx)
            {
                // ProtocolError means the server answered with an error status; its body is
                // returned as the result, not the exception message.
                if (WebEx.Status == WebExceptionStatus.ProtocolError)
                {
                    WebResponse errResp = WebEx.Response;
                    using (var r = new StreamReader(errResp.GetResponseStream()))
                    {
                        return r.ReadToEnd();
                    }                        
                }
                else
                {
                    if (verboseLog)
                        UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "ERROR ==> " + WebEx.Message);
                    return WebEx.Message;
                }
            }
			catch (Exception excp)
			{
                // This check matches the exact English message text of an XmlException; with other
                // message wording it falls through to returning the message.
                if (excp.Message == "Root element is missing.")
                {
                    return strResponseXML;
                }
		       	if (verboseLog)
    				UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "ERROR ==> " + excp.Message);
                return excp.Message;
			}
            finally
			{
				requestStream = null;
				responseStream = null;
				response = null;
				request = null;
			}
			// resp stays empty when the status is not OK, so such responses return an empty
			// string.
			if (verboseLog)
                UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Received ==> " + resp);

            return resp;
		}
        
        /// <summary>
        /// Same POST-and-read flow as PostXMLTransaction, but it sets no timeout, headers or
        /// credentials and writes no log. An invalid URL throws to the caller here, because
        /// WebRequest.Create sits outside the try.
        /// </summary>
        public static string PostXMLTransactionMClock(string v_strURL, string strXML)
        {
            XmlDocument responseDoc = null;
            HttpWebRequest request;
            HttpWebResponse response = null;
            Stream requestStream = null;
            Stream responseStream = null; 
            string resp = "";
            string strResponseXML = "";          

            request = (HttpWebRequest)WebRequest.Create(v_strURL);

            try
            {
                // Send Request
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(strXML);
                request.Method = "POST";
                request.KeepAlive = false;
                requestStream = request.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();

                // Get the response    
                response = (HttpWebResponse)request.GetResponse();
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    responseStream = response.GetResponseStream();

                    string encod = response.CharacterSet;
                    Encoding encoding;
                    if (String.IsNullOrEmpty(encod))
                        encoding = System.Text.Encoding.Default;
                    else
                        encoding = Encoding.GetEncoding(encod);
                
                    // Read the response.
                    StreamReader sr = new StreamReader(responseStream, encoding);
                    strResponseXML = sr.ReadToEnd();

                    // This reader is created on the stream that ReadToEnd has already read; if
                    // loading fails, the catch returns the text read above.
                    XmlReader xmlResponse = XmlReader.Create(responseStream);
                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        doc.Load(xmlResponse);
                        responseDoc = doc;
                        xmlResponse.Close();
                        resp = responseDoc.InnerXml;
                    }
                    catch
                    {// If the response is plain text and not an xml object
                        xmlResponse.Close();
                        resp = strResponseXML;
                    }
                }
                response.Close();
            }
            catch (WebException WebEx)
            {
                if (WebEx.Status == WebExceptionStatus.ProtocolError)
                {
                    WebResponse errResp = WebEx.Response;
                    using (var r = new StreamReader(errResp.GetResponseStream()))
                    {
                        return r.ReadToEnd();
                    }
                }
                else
                {
                    return WebEx.Message;
                }
            }
            catch (Exception excp)
            {
                if (excp.Message == "Root element is missing.")
                {
                    return strResponseXML;
                }                
                return excp.Message;
            }
            finally
            {                
                requestStream = null;
                responseStream = null;
                response = null;
                request = null;
            }
            return resp;
        }
        //----------------------------------------
        #region AsynchUDP
        //----------------------------------------
        private static string AsynchSendToClock(string ip, string HexString)
        {
            bool verboseLog = false;
            if (UtilClass.GetFromGlob("VERBOSE_LOG", "") == "True")
                verboseLog = true;
            if (verboseLog)
                UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Send Command ==> " + HexString);
            try
            {
                // An odd-length or non-hex string throws here and becomes the error result instead
                // of a send.
                Byte[] outArray = ConvertHexStringToByteArray(HexString);
                udp.Send(outArray, outArray.Length, ip, ClockPort);
            }
            catch (Exception exc)
            {
                UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Error in AsynchSendToClock " + exc.ToString());
                return exc.ToString();
            }
            return "OK";            
        }

        /// <summary>
        /// Starts one asynchronous receive and busy-waits until the callback fills response480.
        /// Each loop step sleeps about 1 ms and decrements the budget. With the default 15000 the
        /// wait lasts at least about 15 s before the timeout text comes back.
        /// </summary>
        private static string AsynchListener()
        {
            bool verboseLog = false;
            if (UtilClass.GetFromGlob("VERBOSE_LOG", "") == "True")
                verboseLog = true;
            // Clears the previous reply before BeginReceive, so the loop waits for a new datagram
            // rather than returning the old one.
            response480 = "";
            int to = UDPTimeoutMS;
            try
            {
                udp.BeginReceive(new AsyncCallback(UDP_IncomingData), udp_ep);
                while (response480 == "")
                {
                    if (to < 0)
                    {
                        UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Error UDP Listener Timeout");
                        // Both error texts contain "Error", which is what AsynchSendCommand checks
                        // to abort an exchange.
                        return "Error UDP Listener Timeout";
                    }
                    System.Threading.Thread.Sleep(1);
                    to--;
                }
                if (verboseLog)
                    UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Listener response " + response480);
                return response480;
            }
            catch (Exception exc)
            {
                UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Error UDP Listener " + exc.Message);
                return "Error UDP Listener " + exc.Message;
            }
        }

        /// <summary>
        /// Blocking alternative to AsynchListener. It binds its own UdpClient to localPort, waits
        /// for one datagram until the receive timeout, and returns it as hex text or a "Listener
        /// Error" message. The loop body runs only once, because stopListener is set after the
        /// first receive.
        /// </summary>
        private static string StartListener()
        {
            bool verboseLog = false;
            if (UtilClass.GetFromGlob("VERBOSE_LOG", "") == "True")
                verboseLog = true;
            int iListenerTimeoutMS;
            string strListenerTimeoutMS = UtilClass.GetFromGlob("UDPTimeout", "");
            iListenerTimeoutMS = 15000;
            if (strListenerTimeoutMS != "")
                iListenerTimeoutMS = Convert.ToInt32(strListenerTimeoutMS);
            bool stopListener = false;
            string returnLine = "";
            UdpClient udpServer = new UdpClient(localPort);
            udpServer.Client.ReceiveTimeout = iListenerTimeoutMS;

            IPEndPoint from = new IPEndPoint(IPAddress.Any, ClockPort);
            try
            {
                while (!stopListener)
                {
                    Byte[] inArray = udpServer.Receive(ref from);
                    returnLine = ConvertByteArrayToHexString(inArray);
                    stopListener = true;
                }
            }
            catch (Exception exc)
            {
                returnLine = "Listener Error " + exc.Message;
            }
            finally
            {
                // Closing the socket in finally releases localPort for the next listener or
                // command on every path.
                udpServer.Close();
            }
            if (verboseLog)
                UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Listener response " + returnLine);
            return returnLine;
        }


        /// <summary>
        /// Parses each pair of hex digits into one byte; for example "0A4A" gives {0x0A, 0x4A}.
        /// Non-hex characters throw FormatException from byte.Parse.
        /// </summary>
        public static byte[] ConvertHexStringToByteArray(string hexString)
        {
            if (hexString.Length % 2 != 0)
            {
                throw new ArgumentException(String.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "The binary key cannot have an odd number of digits: {0}", hexString));
            }

            byte[] HexAsBytes = new byte[hexString.Length / 2];
            for (int index = 0; index < HexAsBytes.Length; index++)
            {
                string byteValue = hexString.Substring(index * 2, 2);
                HexAsBytes[index] = byte.Parse(byteValue, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
            }
            return HexAsBytes;
        }

        /// <summary>
        /// Writes two uppercase hex digits per byte; for example 0x3C gives "3C" and 0xAF gives
        /// "AF".
        /// </summary>
        public static string ConvertByteArrayToHexString(byte[] bytes)
        {
            int byteArrayLength = bytes.Length;
            char[] results = new char[byteArrayLength * 2];
            int charPtr = 0;
            for (int i = 0; i < byteArrayLength; i++)
            {
                byte nibble = (byte)(bytes[i] >> 4);
                // Digits 0 to 9 add 0x30 to reach '0' to '9'. Values 10 to 15 add 0x37 to reach
                // 'A' to 'F', since 10 + 0x37 = 0x41 = 'A'.
                results[charPtr] = (char)(nibble > 9 ? nibble + 0x37 : nibble + 0x30);
                charPtr++;
                nibble = (byte)(bytes[i] & 0x0F);
                results[charPtr] = (char)(nibble > 9 ? nibble + 0x37 : nibble + 0x30);
                charPtr++;
            }
            return new string(results);
        }

        /// <summary>
        /// Appends the uppercase hex value of each character without zero padding; for example "0A"
        /// gives "3041". A character below 16 yields only one digit.
        /// </summary>
        public static string ConvertASCIItoHEX(string str)
        {
            char[] values = str.ToCharArray();
            string val = "";
            foreach (char letter in values)
            {
                int value = Convert.ToInt32(letter);
                val += String.Format("{0:X}", value);
            }
            return val;
        }

        /// <summary>
        /// Reads two hex digits at a time into one char; for example "3041" gives "0A". An
        /// odd-length input throws when Substring reads past the end.
        /// </summary>
        public static string ConvertHEXtoASCII(string hexString)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < hexString.Length; i += 2)
            {
                string hexChar = hexString.Substring(i, 2);
                sb.Append((char)Convert.ToUInt32(hexChar, 16));
            }
            return sb.ToString();
        }
        #region SendCommand
        /// <summary>
        /// Runs the complete UDP exchange for one text command and returns the decoded text the
        /// clock sends back. It returns an error or exception text if a step fails. Settings are
        /// read before the lock, so a non-numeric UDPDelay or UDPTimeout throws to the caller.
        /// </summary>
        public static string AsynchSendCommand(string ip, string commandString)
        {
            bool verboseLog = false;
            if (UtilClass.GetFromGlob("VERBOSE_LOG", "") == "True")
                verboseLog = true;
            string dbUDPDelay = UtilClass.GetFromGlob("UDPDelay", "");
            // Pause in milliseconds between handshake messages, 10 by default or the UDPDelay
            // setting.
            int commandDelay = 10;
            if (dbUDPDelay != "")
                commandDelay = Convert.ToInt32(dbUDPDelay);
            string dbUDPTimeout = UtilClass.GetFromGlob("UDPTimeout", "");
            UDPTimeoutMS = 15000;
            if (dbUDPTimeout != "")
                UDPTimeoutMS = Convert.ToInt32(dbUDPTimeout);
            string OUTSTR = "";
            // The lock object is shared by all calls.
            lock (sendLock)
            {
                // The socket is rebound on localPort for each command and closed in finally, so no
                // socket outlives a call.
                udp_ep = new IPEndPoint(IPAddress.Any, localPort);
                udp = new UdpClient(udp_ep);
                udp.Client.ReceiveTimeout = UDPTimeoutMS;
                string sReturn = "";

                // Each message carries an incrementing command number as unpadded hex after the
                // header. For example, 20 gives "14", so the first message is "084A14000001" and
                // the next uses "15".
                int commandNumber = 20;
                string seqNummer = "000001";
                try
                {
                    //	establish connection 08 4A -> 19 4A
                    //	first message = "084A" & HEX(command number) & HEX(@ID)
                    AsynchSendToClock(ip, "084A" + commandNumber.ToString("X") + seqNummer);
                    // Each send is followed by a wait on the shared reply, so the clock's answer
                    // is consumed before the next message goes out.
                    sReturn = AsynchListener();
                    if (sReturn.Contains("Error"))
                    {
                        udp.Close();
                        return sReturn;
                    }
                    System.Threading.Thread.Sleep(commandDelay);
                    commandNumber += 1;
                    //	second message = "044A" & HEX(command number) & HEX(@ID) & "4100"
                    AsynchSendToClock(ip, "044A" + commandNumber.ToString("X") + seqNummer + "4100");
                    //data-packet received({ 085812 } )"064A335812"
                    sReturn = AsynchListener();
                    if (sReturn.Contains("Error"))
                    {
                        return sReturn;
                    }
                    System.Threading.Thread.Sleep(commandDelay);
                    if (verboseLog)
                        UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Sending Command = " + commandString);
                    //  quadro message1 = "044A" & HEX(command number) & HEX(@ID) & "0" & commandstring
                    commandNumber += 1;
                    AsynchSendToClock(ip, "044A" + commandNumber.ToString("X") + seqNummer + ConvertASCIItoHEX("0" + commandString));
                    //	data packet received("0A4A00010000")
                    sReturn = AsynchListener();
                    System.Threading.Thread.Sleep(commandDelay);
                    //	quadro message2 = "044A" & HEX(command number) & HEX(@ID) & "4232" & "00"
                    commandNumber += 1;
                    AsynchSendToClock(ip, "044A" + commandNumber.ToString("X") + seqNummer + "423200");
                    // data-packet received({ 085812 } )"064A335812"
                    sReturn = AsynchListener();
                    // data packet received("0A4A00010000")
                    sReturn = AsynchListener();
                    // {23 4A 00 01 00 00} but it may vary
                    AsynchSendToClock(ip, "0A4A00010000");
                    //	Receive response
                    sReturn = AsynchListener();
                    string numMissingPacket = "";
                    commandNumber += 1;
                    // first character of data-packet is either "0" or "07" so check for 1st 4 chars.
                    while (sReturn.Substring(0, 4) != "074A" && sReturn != "Error")
                    {
                        // The sequence for any packet sent in this pass uses the current command
                        // number, which rises by one for each reply handled.
                        string seq = commandNumber.ToString("X") + seqNummer;
                        // if received packet is data-packet (04 4A x1 x2 ... )
                        switch (sReturn.Substring(0, 4))
                        {
                            case "044A":
                                // data section of received packet is set to "numMissingPacket"
                                // if the data section of the received packet is "431x"  respond  {06 4A  & numMissingPacket}
                                // and respond {08 4A & seq}

                                numMissingPacket = sReturn.Substring(4, 8);
                                // Character positions 12 to 13 hold the seventh byte of the
                                // packet. For example, in "044A000000014331..." the characters at
                                // 4 to 11 are "00000001" and the value at 12 is "43".
                                if (sReturn.Substring(12, 2) == "43")
                                {
                                    AsynchSendToClock(ip, "064A" + numMissingPacket);
                                    AsynchSendToClock(ip, "084A" + seq);
                                }
                                else
                                {
                                    // if the data section of the received packet is any other pattern remain silent.
                                    if (sReturn.Substring(12, 1) == "3")
                                    {
                                        // append the trimmed first 7 bytes of data packet to object
                                        sReturn = sReturn.Remove(0, 14);
                                        // form the received packet XML
                                        OUTSTR += ConvertHEXtoASCII(sReturn);
                                        // and respond 
                                        // 06 4A + data part of received packet
                                        // followed by
                                        // 04 x1 x2 423300
                                        if (verboseLog)
                                            UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "SendCommand response = " + OUTSTR);
                                        AsynchSendToClock(ip, "064A" + numMissingPacket);
                                        AsynchSendToClock(ip, "044A" + seq + "423300");
                                    }
                                }
                                break;
                            case "064A":
                                // data section of received packet is set to "numMissingPacket"
                                numMissingPacket = sReturn.Substring(4, 8);
                                break;
                            case "0A4A":
                                // data section of received packet is set to "numMissingPacket"
                                numMissingPacket = sReturn.Substring(4, 8);
                                AsynchSendToClock(ip, "044A" + seq + "4100");
                                // A "0A4A" packet ends the exchange early, and the text collected
                                // so far is returned after a final "4100" message.
                                udp.Close();
                                return OUTSTR;
                        }
                        sReturn = AsynchListener();
                        if (sReturn.Contains("Error"))
                        {
                            udp.Close();
                            return sReturn;
                        }
                        commandNumber += 1;
                    }
                    udp.Close();
                    return OUTSTR;
                }
                catch (Exception excp)
                {
                    // Exceptions are logged and returned as text. The finally block still closes
                    // the socket, so localPort is freed for the next call.
                    UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Error in SendToClock " + excp.ToString());
                    return excp.ToString();
                }
                finally
                {
                    udp.Close();
                }
            }
        }
        #endregion
        //----------------------------------------
        //Receiving Acknowledgement from the Device
        private static void UDP_IncomingData(IAsyncResult ar)
        {
            try
            {
                Byte[] resivedBytes = udp.EndReceive(ar, ref udp_ep);
                response480 = ConvertByteArrayToHexString(resivedBytes);
            }
            catch { }
        }

        /// <summary>
        /// Sends the fourth '/'-separated segment as the command; for example "a/b/c/CMD" sends
        /// "CMD". Fewer than four segments throws IndexOutOfRangeException.
        /// </summary>
        public static string ProcessAFTCommandline(string ip, string commandString)
		{
			string[] commandParts = commandString.Split('/');
            return AsynchSendCommand(ip, commandParts[3]);
		}

        #endregion

        /// <summary>
        /// Counts lines whose first character is A, B or V; for example "A..\nZ123\nV.." gives 2.
        /// An empty line throws because Substring(0, 1) has no character to read. Z lines and any
        /// other first characters leave the count unchanged.
        /// </summary>
        public static int PunchFile400Parser(string intext)
        {
            int punchcount = 0;
            using (StringReader rdr = new StringReader(intext))
            {
                string lines = string.Empty;
                DateTime lastorigpunch = System.DateTime.Now;
                do
                {
                    lines = rdr.ReadLine();
                    if (lines != null)
                    {
                        int dtlen = lines.Length;
                        int newlen = 100;
                        // Spaces become '*' and the line is padded to 100 characters, so the split
                        // gives fields separated by '*'.
                        string outtext = lines.Replace(' ', '*').PadRight(newlen, '*');
                        string[] outpu = outtext.Split('*');

                        switch (lines.Substring(0, 1))
                        {
                            case "Z":                                
                                DateTime epoch = System.DateTime.Parse("1/1/1985");
                                // DateTime is immutable, so AddDays returns a new value and epoch
                                // itself stays at the parsed date.
                                epoch.AddDays(Convert.ToDouble(lines.TrimStart('Z')));
                                break;                            
                            case "A":
                                punchcount += 1;
                                break;
                            case "B":
                                punchcount += 1;
                                break;
                            case "V":
                                punchcount += 1;
                                break;
                        }
                    }
                }
                while (lines != null);
            }
            return punchcount;
        }        

        #region RawXMLPOST
        /// <summary>
		/// Function for sending out raw XML over the wire to a callback URL
		/// </summary>
		/// <param name="v_strURL">URL of the server and webservice to be consumed</param>
		/// <param name="strXML">XML Packet</param>
		/// <returns>xml response from inbound</returns>
		public static string PostXMLTransactionToPunchRcvr(string v_strURL, string strXML)
		{
            XmlDocument responseDoc = null;
            HttpWebRequest request;
            HttpWebResponse response = null;
            Stream requestStream = null;
            Stream responseStream = null;

            request = (HttpWebRequest)WebRequest.Create(v_strURL);

            string resp = "";

            try
            {
                // Send Request
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(strXML);
                request.Method = "POST";
                request.ServicePoint.Expect100Continue = false; 
                // Any response that is not well-formed XML makes doc.Load throw. The catch then
                // returns the exception message instead of the body.
                requestStream = request.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();

                // Get the response    
                response = (HttpWebResponse)request.GetResponse();
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    responseStream = response.GetResponseStream();

                    // Read the response.
                    XmlTextReader xmlResponse = new XmlTextReader(responseStream);
                    xmlResponse.XmlResolver = null;
                    XmlDocument doc = new XmlDocument();
                    doc.Load(xmlResponse);
                    responseDoc = doc;
                    xmlResponse.Close();
                    resp = responseDoc.InnerXml;
                }
                response.Close();
            }
            catch (WebException WebEx)
            {
                return WebEx.Message;
            }
            catch (Exception excp)
            {
                return excp.Message;
            }
            finally
            {
                requestStream = null;
                responseStream = null;
                response = null;
                request = null;
            }

            return resp;
		}
#endregion

        #region Common
        /// <summary>
        /// Returns the first IPv4 address listed for this host's DNS name, or an empty string if it
        /// has none; IPv6 addresses are skipped.
        /// </summary>
        public static string LocalIPAddress()
        {
            IPHostEntry host;
            string localIP = "";
            host = Dns.GetHostEntry(Dns.GetHostName());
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

        /// <summary>
        /// Builds the packet by string concatenation and parses it, so Contents must be well-formed
        /// XML. A DeviceID or DeviceType containing quotes or markup makes LoadXml throw
        /// XmlException to the caller.
        /// </summary>
        public static XmlDocument createRequestPacket(string Contents, string DeviceID, string DeviceType)
        {
            XmlDocument requestPkt = new XmlDocument();

            StringBuilder requestPktStr = new StringBuilder();

            requestPktStr.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");

            requestPktStr.Append("<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"");
            requestPktStr.Append(DeviceID);
            requestPktStr.Append("\" time=\"");
            // Only the local time of day is sent, followed by a fixed ",000" for milliseconds; for
            // example "14:05:09,000".
            requestPktStr.Append(DateTime.Now.ToString("HH:mm:ss") + ",000\" ");

            requestPktStr.Append("appId=\"");
            // application format ID
            requestPktStr.Append(DeviceType);
            requestPktStr.Append("\" version=\"1.0\" >");

            requestPktStr.Append("<presentation compression=\"none\" encryption=\"none\">");

            requestPktStr.Append(Contents);

            requestPktStr.Append("</presentation></packet>");
            requestPkt.LoadXml(requestPktStr.ToString());
            return requestPkt;
        }
        /// <summary>
        /// createXMLfromQuery
        /// takes a sql connection string and an sql query and returns the results of the query as an XML document
        /// </summary>
        public static string createXMLfromQuery(string ConString, string strSQL)
        {
            string XMLresult = "";
            try
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                using (SqlConnection sqlConnection = new SqlConnection(ConString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(strSQL, sqlConnection))
                    {
                        sqlConnection.Open();
                        // ExecuteXmlReader needs a query that returns XML, such as FOR XML. Any
                        // other result, like a connection or SQL error, ends in the catch.
                        using (XmlReader xmlReader = sqlCommand.ExecuteXmlReader())
                        {
                            while (xmlReader.Read())
                            {
                                // Load reads the reader's remaining content into the document, so
                                // the loop normally loads the whole result in its first pass.
                                xmlDoc.Load(xmlReader);
                            }
                        }
                    }
                    XMLresult = xmlDoc.OuterXml;
                }


            }
            catch (Exception ex)
            {
                // Errors are returned as the message text in place of XML, so callers tell the two
                // apart by content.
                XMLresult = ex.Message;
            }
            return XMLresult;
        }

        /// <summary>
        /// Maps known status codes to a display message that ends with the code in parentheses; for
        /// example "00080001" gives "Collecting (00080001)". Any unlisted code returns an empty
        /// string.
        /// </summary>
        public static string SetClockStatusMessage(string DEVICEID, string currStatus)
        {
            string strMessage  = "";

            switch (currStatus)
            {
                // Collecting
                case "00081001":
                case "00080001":
                case "00080002":
                case "00080201":
                    strMessage = "Collecting (" + currStatus + ")";
                    break;
                // Collecting but has Uncollected Biometric Templates
                case "00082001":
                case "00082002":
                case "00082201":
                    strMessage = "Collecting but has uncollected biometric templates (" + currStatus + ")";
                    break;
                // Not Collecting 
                case "00081000":
                case "00080000":
                case "00080200":
                    strMessage = "Not Collecting (" + currStatus + ")";
                    break;
                // Not Collecting 
                case "00082000":
                case "00082200":
                    strMessage = "Not Collecting (" + currStatus + ")";
                    break;
                // Not Collecting but has Uncollected Punches
                case "00084000":
                case "00084200":
                    strMessage = "Not Collecting but has Uncollected Punches (" + currStatus + ")";
                    break;
                // Collecting but has Uncollected Punches
                case "00084001":
                case "00084002":
                case "00084201":
                    strMessage = "Collecting but has Uncollected Punches (" + currStatus + ")";
                    break;
            }
            return strMessage;
        }
        #endregion

    }
}
