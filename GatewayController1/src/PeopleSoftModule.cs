/*
 * Sends queued time punches from the PEOPLESOFTPUNCH table to a remote HTTP endpoint as XML and
 * writes each outcome back onto its row. PushPeopleSoftPunches claims a batch of INIT rows by
 * stamping them with a run-specific SENDING value, reads back exactly those rows, builds one
 * request document per row and passes it to PostXMLtoPeopleSoft. PostXMLtoPeopleSoft performs the
 * POST and returns text: the response XML, a raw body, or an exception message. The caller tells
 * these apart with IsXml and two fixed connection messages. It then sets the row back to INIT,
 * sets it to ERROR, or stores the transaction details. Batch size, destination node and URL come
 * from UtilClass.GetFromGlob.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Text;
using System.Net;
using System.Data.SqlClient;
using System.Xml.Linq;

namespace GatewayController1
{
    /// <summary>
    /// Holds static methods only. The one piece of state they share is the PEOPLESOFTPUNCH table,
    /// whose GWSTAT column decides which rows a run picks up.
    /// </summary>
    class PeopleSoftModule
    {
        /// <summary>
        /// Returns a status string whose prefix tells the outcome. N- means no INIT rows were
        /// claimed, S- means a claimed batch was read to the end, and E- means an exception ended
        /// the run. The number in the text counts rows that got a success response.
        /// </summary>
        public static string PushPeopleSoftPunches(int intPRID, int intPSID)
        {
            string ls_ConnString = Program.GetConnectionString();
            string logFileName = "PeopleSoftPunches.txt";
            Program.Logfileout(logFileName, "Start PushPeopleSoftPunches @ " + System.DateTime.Now);
            // Only rows answered with type success are counted; requeued and ERROR rows are not.
            int thiscount = 0;

                string strError = "";
                try
                {
                    using (SqlConnection conn = new SqlConnection(ls_ConnString))
                    {
                        string l_gwid = "0";
                        string strGWSTATSEND = "SENDING @ ";
                        // The stamp identifies this run's batch. The claim UPDATE writes it into
                        // GWSTAT and the SELECT filters on it, so only rows claimed here are read.
                        // Its form is "SENDING @ " followed by the yyyyMMdd-HHmmss clock value,
                        // precise to the second.
                        string l_sendstatus = strGWSTATSEND + System.DateTime.Now.ToString("yyyyMMdd-HHmmss");

                        // The throttle text goes through Convert.ToInt32, so a value that is not
                        // an integer throws FormatException and the run ends with E- before any
                        // row is touched.
                        String PeopleSoftThrottle = UtilClass.GetFromGlob("PEOPLESOFT_THROTTLE", "");
                        int rowsAffected = 0;
                        conn.Open();

                        // UPDATE TOP(n) moves at most n INIT rows and has no ORDER BY, so SQL
                        // Server chooses which rows when more are waiting. For example, a throttle
                        // of 50 with 120 waiting rows claims 50 and leaves 70 for later runs. A
                        // throttle of 0 claims none and leads to the N- return.
                        String strSelect = "UPDATE top(@THROTTLE) PEOPLESOFTPUNCH SET GWSTAT = @GWSTATNEW WHERE GWSTAT = @GWSTAT ";
                        using (SqlCommand cmdOne = new SqlCommand(strSelect, conn))
                        {
                            cmdOne.Parameters.AddWithValue("@THROTTLE", Convert.ToInt32(PeopleSoftThrottle));
                            cmdOne.Parameters.AddWithValue("@GWSTAT", "INIT");
                            cmdOne.Parameters.AddWithValue("@GWSTATNEW", l_sendstatus);
                            rowsAffected = cmdOne.ExecuteNonQuery();
                        }
                        // The claim count decides the path: zero skips all sending and returns N-
                        // at once.
                        if(rowsAffected > 0) 
                        {
                            // Filters on the run stamp rather than INIT, because the claim has
                            // already moved the batch out of INIT.
                            strSelect = "SELECT * FROM PEOPLESOFTPUNCH WHERE GWSTAT = @GWSTAT";
                            using (SqlCommand cmdOne = new SqlCommand(strSelect, conn))
                            {
                                cmdOne.Parameters.AddWithValue("@GWSTAT", l_sendstatus);
                    
                                using (SqlDataReader reader = cmdOne.ExecuteReader())
                                {

                                    while (reader.Read())
                                    {
                                        string l_badgeid = reader["BADGEID"].ToString().Trim();
                                        // In this DateTime format, T and the 000000 run are copied
                                        // literally, zz gives the signed hour offset, and the
                                        // trailing 00 is literal. So 14:30:05 local time at offset
                                        // -05:00 becomes ...T14:30:05.000000-0500.
                                        string l_PunchTime = Convert.ToDateTime(reader["PUNCHTIME"]).ToString("yyyy-MM-ddTHH:mm:ss.000000zz00").Trim();
                                        string l_DeviceID = reader["DEVICEID"].ToString().Trim();
                                        string l_type = reader["TYPE"].ToString().Trim();
                                        // JOBCODE is sent in the EMPL_RCD element of the request.
                                        string l_jobcode = reader["JOBCODE"].ToString().Trim();

                                        // Read again for every row. The node name is written into
                                        // DestinationNode and also serves as the key for a second
                                        // lookup that yields the post URL.
                                        String DesNode = UtilClass.GetFromGlob("PEOPLESOFT_DESTINATIONNODE", "");
                                        String URL = UtilClass.GetFromGlob(DesNode, "");


                                        // GWID keys every status UPDATE below, so each outcome is
                                        // written to this row only.
                                        l_gwid = reader["GWID"].ToString();

                        
                                        // Builds an outer request envelope whose Data element
                                        // carries a second XML document inside CDATA. The inner
                                        // document travels as text, so its own declaration does
                                        // not clash with the outer one.
                                        StringBuilder sb = new StringBuilder();
                                        sb.Append("<?xml version = \"1.0\"?>");
                                        sb.Append("<IBRequest>");
                                        sb.Append("<MessageName>UR_PUNCHED_TIME_ADD</MessageName>");
                                        sb.Append("<MessageType/>");
                                        sb.Append("<From>");
                                        sb.Append("<RequestingNode>KRONOS</RequestingNode>");
                                        sb.Append("<OrigUser/>");
                                        sb.Append("<Password/>");
                                        sb.Append("<OrigNode>KRONOS</OrigNode>");
                                        sb.Append("<OrigProcess/>");
                                        sb.Append("<OrigTimeStamp/>");
                                        sb.Append("</From>");
                                        sb.Append("<To>");
                                        sb.Append("<FinalDestination/>");
                                        sb.Append("<DestinationNode>" + DesNode + "</DestinationNode>");
                                        sb.Append("</To>");
                                        sb.Append("<ContentSections>");
                                        sb.Append("<ContentSection>");
                                        sb.Append("<NonRepudiation>N</NonRepudiation>");
                                        sb.Append("<MessageVersion>VERSION_1</MessageVersion>");
                                        sb.Append("<Data>");
                                        // The CDATA section opened here closes with ]]> right
                                        // after the inner closing root tag.
                                        sb.Append("<![CDATA[<?xml version = \"1.0\"?>");
                                        sb.Append("<UR_PUNCHED_TIME_ADD>");
                                        sb.Append("<FieldTypes>");
                                        sb.Append("<TL_PUNCH_INTFC class=\"R\">");
                                        sb.Append("<BADGE_ID type=\"CHAR\" />");
                                        sb.Append("<EMPL_RCD type=\"NUMBER\" />");
                                        sb.Append("<PUNCH_DTTM type=\"DATETIME\" />");
                                        sb.Append("<PUNCH_TYPE type=\"CHAR\" />");
                                        sb.Append("<OVERRIDE_RSN_CD type=\"CHAR\" />");
                                        sb.Append("<TCD_ID type=\"CHAR\" />");
                                        sb.Append("<ADD_DELETE_IND type=\"CHAR\" />");
                                        sb.Append("</TL_PUNCH_INTFC>");
                                        sb.Append("</FieldTypes>");
                                        sb.Append("<MsgData>");
                                        sb.Append("<Transaction>");
                                        // FieldTypes declared each column's type. MsgData now
                                        // carries one Transaction with the values for those same
                                        // columns.
                                        sb.Append("<TL_PUNCH_INTFC class=\"R\">");
                                        sb.Append("<BADGE_ID>" + l_badgeid + "</BADGE_ID>");
                                        sb.Append("<EMPL_RCD>" + l_jobcode + "</EMPL_RCD>");
                                        sb.Append("<PUNCH_DTTM>" + l_PunchTime + "</PUNCH_DTTM>");
                                        // PUNCH_TYPE is fixed at 0 and ADD_DELETE_IND at A for
                                        // every row. Only badge, job code, time, type and device
                                        // vary.
                                        sb.Append("<PUNCH_TYPE>0</PUNCH_TYPE>");
                                        sb.Append("<OVERRIDE_RSN_CD>" + l_type + "</OVERRIDE_RSN_CD>");
                                        sb.Append("<TCD_ID>" + l_DeviceID + "</TCD_ID>");
                                        sb.Append("<ADD_DELETE_IND>A</ADD_DELETE_IND>");
                                        sb.Append("</TL_PUNCH_INTFC>");
                                        sb.Append("</Transaction>");
                                        sb.Append("</MsgData>");
                                        sb.Append("</UR_PUNCHED_TIME_ADD>]]>");
                                        sb.Append("</Data>");
                                        sb.Append("</ContentSection>");
                                        sb.Append("</ContentSections>");
                                        sb.Append("</IBRequest>");

                                        string strPostData = sb.ToString();

                                        Program.Logfileout(logFileName, "Sending punch message to " + DesNode);
                                        // The returned string may be response XML, an error body
                                        // or an exception message; the branches below sort it out.
                                        string strResult = PostXMLtoPeopleSoft(URL, strPostData);


                                        // These two exact texts are WebException messages returned
                                        // by PostXMLtoPeopleSoft. The row goes back to INIT so
                                        // that a later run sends it again. A result that is not
                                        // XML is requeued the same way. Any other result is
                                        // treated as an XML response.
                                        if (strResult == "Unable to connect to the remote server" || strResult == "The operation has timed out" || !IsXml(strResult))
                                        {
                                            Program.Logfileout(logFileName, strResult);
                                            // Resetting GWSTAT to INIT makes the row eligible for
                                            // the next run's claim. MESSAGE keeps the failure text
                                            // with the local time appended and is overwritten on
                                            // each retry.
                                            strSelect = "UPDATE  PEOPLESOFTPUNCH SET GWSTAT = @GWSTATNEW, MESSAGE = @MESSAGE WHERE GWID = @GWID ";
                                            using (SqlCommand cmdUPD = new SqlCommand(strSelect, conn))
                                            {
                                                cmdUPD.Parameters.AddWithValue("@GWID", l_gwid);
                                                cmdUPD.Parameters.AddWithValue("@GWSTATNEW", "INIT");
                                                cmdUPD.Parameters.AddWithValue("@MESSAGE", strResult + " @ " + DateTime.Now.ToString());
                                                rowsAffected = cmdUPD.ExecuteNonQuery();
                                            }
                                        }
                                        else
                                        {
                                            // The result is known to parse as XML here.
                                            XDocument xmlresult = XDocument.Parse(strResult);

                                            var thisNode = xmlresult.Root;
                                            // The outcome comes from the root's type attribute.
                                            // Only the exact text success counts as success; any
                                            // other value goes to the ERROR branch.
                                            string strStatus = thisNode.Attribute("type").Value;
                                            if (strStatus == "success")
                                            {

                                                // The // XPath finds TransactionID and StatusCode
                                                // anywhere in the response, and the first match of
                                                // each is stored.
                                                XmlDocument responseDoc = new XmlDocument();
                                                responseDoc.LoadXml(strResult);
                                                string transaction_ID = responseDoc.SelectSingleNode("//TransactionID").InnerText;
                                                string statuscode = responseDoc.SelectSingleNode("//StatusCode").InnerText;
                                                // GWSTAT is left unchanged here, so the row keeps
                                                // this run's SENDING stamp. This method does not
                                                // claim it again, because claims take only INIT
                                                // rows.
                                                strSelect = "UPDATE  PEOPLESOFTPUNCH SET MESSAGE = @MESSAGE, STATUSCODE = @STATUSCODE, TRANSACTIONID = @TRANSACTIONID WHERE GWID = @GWID ";
                                                using (SqlCommand cmdUPD = new SqlCommand(strSelect, conn))
                                                {
                                                    cmdUPD.Parameters.AddWithValue("@GWID", l_gwid);
                                                    cmdUPD.Parameters.AddWithValue("@MESSAGE", strStatus);
                                                    cmdUPD.Parameters.AddWithValue("@TRANSACTIONID", transaction_ID);
                                                    cmdUPD.Parameters.AddWithValue("@STATUSCODE", statuscode);
                                                    rowsAffected = cmdUPD.ExecuteNonQuery();
                                                }
                                                thiscount++;
                                                Program.Logfileout(logFileName, "Success!");
                                            }
                                            else
                                            {
                                                // Sets GWSTAT to ERROR, which this method never
                                                // claims, so the row is not resent by this method.
                                                // MESSAGE holds the type value that was received.
                                                strSelect = "UPDATE  PEOPLESOFTPUNCH SET GWSTAT = @GWSTATNEW, MESSAGE = @MESSAGE WHERE GWID = @GWID ";
                                                using (SqlCommand cmdUPD = new SqlCommand(strSelect, conn))
                                                {
                                                    cmdUPD.Parameters.AddWithValue("@GWID", l_gwid);
                                                    cmdUPD.Parameters.AddWithValue("@GWSTATNEW", "ERROR");
                                                    cmdUPD.Parameters.AddWithValue("@MESSAGE", strStatus);
                                                    rowsAffected = cmdUPD.ExecuteNonQuery();
                                                }

                                                
                                                Program.Logfileout(logFileName, "Error - " + strStatus);
                                            }
                                        }
                                    }
                                }
                            }
                        
                        }
                        else
                        {
                            // Nothing was claimed on this path, so the count in the N- text is 0.
                            Program.Logfileout(logFileName, "Complete PushPeopleSoftPunches @ " + System.DateTime.Now + "  -  " + thiscount + " punches. " + strError);
                            return "N-PushPeopleSoftPunches - " + thiscount + " punches. " + strError;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception anywhere, including mid-batch, ends the whole run.
                    // ex.ToString() logs the stack trace, while only ex.Message goes into the
                    // returned E- text.
                    Program.Logfileout(logFileName, "Exception Error in PushPeopleSoftPunches @ " + System.DateTime.Now);
                    Program.Logfileout(logFileName, ex.ToString());
                    return "E-PushPeopleSoftPunches Error: " + ex.Message;
                }
            // Reached only after a claimed batch has been read to the end.
            Program.Logfileout(logFileName, "Complete PushPeopleSoftPunches @ " + System.DateTime.Now + "  -  " + thiscount + " punches. " + strError);
            return "S-PushPeopleSoftPunches - " + thiscount + " punches. " + strError;
        
        }

        /// <summary>
        /// Posts the XML string as UTF-8 and returns one of four texts: the parsed response
        /// re-serialized through InnerXml, the raw body when it does not parse, the body of an HTTP
        /// error response, or an exception message. No status code is returned, so callers can tell
        /// these apart only by content.
        /// </summary>
        public static string PostXMLtoPeopleSoft(string v_strURL, string strXML)
        {
            bool bVerbose = false;
            // Verbose logging turns on only for the exact setting text True, and its log entries
            // include the full request and response.
            if (UtilClass.GetFromGlob("VERBOSE_LOG", "") == "True") { bVerbose = true; }

            if (bVerbose) { UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Send to PeopleSoft ==> " + strXML); }

            XmlDocument objResponseXml = null;
            HttpWebRequest objPostRequest;
            HttpWebResponse objResponse = null;
            System.IO.Stream objRequestStream = null;
            System.IO.Stream objResponseStream = null;
            string strResult = "";
            string strResponse = "";

            objPostRequest = (HttpWebRequest)System.Net.WebRequest.Create(v_strURL);

            try
            {
                byte[] bytSentData = System.Text.Encoding.UTF8.GetBytes(strXML);

                objPostRequest.Method = "POST";
                objPostRequest.ContentType = "text/xml";
                // 30000 ms is 30 seconds, covering both obtaining the request stream and waiting
                // for the response. When the limit is exceeded, the WebException message is
                // returned.
                objPostRequest.Timeout = 30000;

                objRequestStream = objPostRequest.GetRequestStream();
                objRequestStream.Write(bytSentData, 0, bytSentData.Length);
                objRequestStream.Close();

                objResponse = (HttpWebResponse)objPostRequest.GetResponse();
                // A successful status other than OK leaves strResult empty. The caller then
                // requeues the row because the empty string is not XML.
                if (objResponse.StatusCode == HttpStatusCode.OK)
                {
                    objResponseStream = objResponse.GetResponseStream();
                    // When the response declares no charset, the body is decoded with
                    // Encoding.Default.
                    string v_charset = objResponse.CharacterSet;
                    Encoding v_encoding;
                    if (string.IsNullOrEmpty(v_charset))
                    {
                        v_encoding = Encoding.Default;
                    }
                    else
                    {
                        v_encoding = Encoding.GetEncoding(v_charset);
                    }

                    StreamReader objStreamReader = new StreamReader(objResponseStream, v_encoding);
                    strResponse = objStreamReader.ReadToEnd();

                    XmlDocument v_xmlDoc = new XmlDocument();
                    try
                    {
                        // A body that parses is returned through InnerXml, which re-serializes it.
                        // A body that does not parse is returned unchanged, and the caller's IsXml
                        // check then sends the row back to INIT.
                        v_xmlDoc.LoadXml(strResponse);
                        objResponseXml = v_xmlDoc;
                        strResult = objResponseXml.InnerXml;
                    }
                    catch
                    {
                        strResult = strResponse;
                    }
                }
                objResponse.Close();

            }
            catch (WebException webEx)
            {
                // ProtocolError means the server answered with an HTTP error status. Its body is
                // returned as is, so an XML error document still reaches the caller's type
                // attribute check.
                if (webEx.Status == WebExceptionStatus.ProtocolError)
                {
                    WebResponse response = webEx.Response;
                    using (var stream = new StreamReader(response.GetResponseStream()))
                    {

                        return stream.ReadToEnd();
                    }
                }

                // Other failures, such as a refused connection or a timeout, return the exception
                // message, which the caller compares against fixed texts.
                if (bVerbose) { UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "ERROR ==> " + webEx.Message); }
                return webEx.Message;
            }
            catch (Exception ex)
            {
                // For this message the body read so far is returned instead of the error text. It
                // is still empty if nothing was read.
                if (ex.Message == "Root element is missing.") { return strResponse; }

                if (bVerbose) { UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "ERROR ==> " + ex.Message); }
                return ex.Message;
            }
            finally
            {
                // This block also runs on the early returns in the catch blocks. It only drops the
                // references.
                objRequestStream = null;
                objResponseStream = null;
                objResponse = null;
                objPostRequest = null;
            }

            // Reached only on the normal path, so the early returns in the catch blocks skip this
            // log entry.
            if (bVerbose) { UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Received from PeopleSoft ==> " + strResult); }

            return strResult;
        }

        /// <summary>
        /// Returns true when s parses as an XML document. An empty string or plain text throws
        /// XmlException and yields false; no other exception type is caught.
        /// </summary>
        private static bool IsXml(string s)
        {
            try { XDocument.Parse(s); return true; }
            catch (XmlException) { return false; }
        }


    }
}
