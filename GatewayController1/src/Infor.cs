/*
 * Synchronises with a remote SOAP service over HTTP: GetInforEmployees pulls an employee list and
 * upserts it into HRCC1DNPERSO, and PushInforPunches claims pending CLOCKPUNCH rows and submits
 * them as swipes. Both call login first, which stores a session ID in a shared static field that
 * every later envelope carries in its SOAP header. Envelopes are built as strings and posted by
 * CallWebService through CreateWebRequest. Replies come back as raw text, transport failures
 * become strings starting with "ERROR", and fault bodies are logged through displayfault.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Authentication;
using System.Text;
using System.Xml.XPath;

namespace GatewayController1
{
    class Infor
    {
        /// <summary>
        /// Shared by every call in the class: login overwrites it, and both request builders splice
        /// it into the header, so login must succeed before a request is built.
        /// </summary>
        private static string sessionID = "";

        /// <summary>
        /// Every log line from this class, including full request envelopes and replies, is
        /// appended to this one file through Program.Logfileout.
        /// </summary>
        private static string logfile = "c:\\obnolix\\Infor.txt";

        /// <summary>
        /// Returns a status string instead of throwing: "E-" on a failed login, "S-" with counts on
        /// success, or "GetInforEmployees Error: ..." naming intPSID when anything in the try block
        /// throws.
        /// </summary>
        public static string GetInforEmployees(int intPRID, int intPSID)
        {
            Program.Logfileout(logfile, "Start GetInforEmployees @ " + DateTime.Now);

            // The counters stay at zero unless the loop runs; iCount is inserts plus updates,
            // because each employee takes exactly one of the two branches.
            string strConString = Program.GetConnectionString();
            int iCount = 0;
            int updates = 0;
            int inserts = 0;
            try
            {
                string inforbaseurl = UtilClass.GetFromGlob("INFOR_URL_BASE", "");
                string serviceurl = "wb:wsclocks-outbound";
                string strURL = inforbaseurl + "/" + serviceurl;
                string user = UtilClass.GetFromGlob("INFOR_USER", "");
                string pass = UtilClass.GetFromGlob("INFOR_PASSWORD", "");

                // Start by logging in to get the session ID
                if (!login())
                {
                    Program.Logfileout(logfile, "Login Error in GetInforEmployees @ " + DateTime.Now);
                    return "E-INFOR Login Failed";
                }
                StringBuilder sb = new StringBuilder();
                sb.Append("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"> ");
                sb.Append("<s:Header>  <ns1:sessionID s:mustUnderstand=\"0\" xmlns:ns1=\"http://core.webservices.workbrain.com/session\">");
                sb.Append(sessionID);
                sb.Append("</ns1:sessionID> </s:Header>");
                sb.Append("<s:Body s:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
                sb.Append("<ns2:getEmployeesAsString xmlns:ns2=\"http://clocks.webservices.workbrain.com\">");
                // The request asks for at most 100 employees, starting at index 1, in a single
                // call.
                sb.Append("<fromIndex xsi:type=\"xsd:long\" >1</fromIndex>");
                sb.Append("<count xsi:type=\"xsd:int\" >100</count>");
                sb.Append("</ns2:getEmployeesAsString>");
                sb.Append("");
                sb.Append("</s:Body></s:Envelope>");

                string sendThis = sb.ToString();
                string getEmpsReturn = CallWebService(sendThis,strURL);
                // If CallWebService returned an "ERROR ..." string rather than XML, Parse throws
                // here and the catch below reports it.
                System.Xml.Linq.XElement xdoc2 = System.Xml.Linq.XElement.Parse(getEmpsReturn);
                // The reply wraps the employee list as an XML string inside
                // getEmployeesAsStringReturn, so it is parsed a second time below; ElementAt(0)
                // throws if that element is missing.
                string inforEmployees = xdoc2.Descendants("getEmployeesAsStringReturn").ElementAt(0).Value;

                // Update Employee file here

                System.Xml.Linq.XElement xdoc3 = System.Xml.Linq.XElement.Parse(inforEmployees);
                // The query is lazy and runs during the foreach, so a missing attribute on any Emp
                // element throws mid-loop; because there is no transaction, rows already written
                // before it stay written.
                var emps = from item in xdoc3.Descendants("Emp")
                               // Don't care about active only terminations and events they are on their own.
                               select new
                               {
                                   // Attribute(...).Value throws when the attribute is absent, so
                                   // all seven attributes must exist on every Emp element.
                                   empId = item.Attribute("id").Value,
                                   badge = item.Attribute("badge").Value,
                                   FirstName = item.Attribute("fName").Value,
                                   LastName = item.Attribute("lName").Value,
                                   status = item.Attribute("status").Value,
                                   bio = item.Attribute("bio").Value,
                                   classification = item.Attribute("classification").Value
                               };

                int iNum = 0;
                using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(strConString))
                {
                    // One connection is opened for the whole batch, and each employee gets its own
                    // command objects.
                    con.Open();
                    foreach (var emp in emps)
                    {
                        // This is an upsert keyed on PERNO: try an UPDATE first, and only insert
                        // when no row matched. Each touched row gets GWSTAT "INIT" and
                        // CLOCKINITLIST "ALL".
                        String sqlQuery = "UPDATE HRCC1DNPERSO SET EDIT_NAME = @EDIT_NAME, TIMEID_NO = @TIMEID_NO, CUSTOMER_FIELD_2 = @CUSTOMER_FIELD_2, GWSTAT = @GWSTAT, CLOCKINITLIST = @CLOCKINITLIST WHERE PERNO =  @PERNO";
                        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sqlQuery, con))
                        {
                            cmd.Parameters.AddWithValue("@GWSTAT", "INIT");
                            // EDIT_NAME joins first and last name with one space; for example,
                            // fName "Ann" and lName "Lee" give "Ann Lee".
                            cmd.Parameters.AddWithValue("@EDIT_NAME", emp.FirstName.ToString() + " " + emp.LastName.ToString());
                            cmd.Parameters.AddWithValue("@PERNO", emp.empId.ToString());
                            cmd.Parameters.AddWithValue("@TIMEID_NO", emp.badge.ToString());
                            cmd.Parameters.AddWithValue("@CLOCKINITLIST", "ALL");
                            cmd.Parameters.AddWithValue("@CUSTOMER_FIELD_2", "");

                            // ExecuteNonQuery returns the number of rows the UPDATE affected, and
                            // that count decides the branch below.
                            iNum = cmd.ExecuteNonQuery();
                        }

                        // For example, an employee id that is not yet in HRCC1DNPERSO updates 0
                        // rows, so it is inserted and counted in inserts; an existing id updates 1
                        // row and counts as an update.
                        if (iNum == 0)
                        {
                            // The INSERT uses the same six values as the UPDATE, so an employee
                            // ends up with the same field values whichever branch is taken.
                            sqlQuery = "INSERT INTO HRCC1DNPERSO (EDIT_NAME, PERNO, TIMEID_NO, CUSTOMER_FIELD_2, GWSTAT, CLOCKINITLIST) VALUES (@EDIT_NAME, @PERNO, @TIMEID_NO, @CUSTOMER_FIELD_2, @GWSTAT, @CLOCKINITLIST)";
                            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sqlQuery, con))
                            {
                                cmd.Parameters.AddWithValue("@GWSTAT", "INIT");
                                cmd.Parameters.AddWithValue("@EDIT_NAME", emp.FirstName.ToString()+ " "+ emp.LastName.ToString());
                                cmd.Parameters.AddWithValue("@PERNO", emp.empId.ToString());
                                cmd.Parameters.AddWithValue("@TIMEID_NO", emp.badge.ToString());
                                cmd.Parameters.AddWithValue("@CLOCKINITLIST", "ALL");
                                cmd.Parameters.AddWithValue("@CUSTOMER_FIELD_2", "");

                                iNum = cmd.ExecuteNonQuery();
                                inserts += 1;
                            }
                        }
                        else
                        {
                            updates += 1;
                        }

                        iCount += 1;
                    }
                }
            }
            catch (Exception e)
            {
                // Only the exception message is kept; the stack trace is not logged.
                Program.Logfileout(logfile, "Exception Error in GetInforEmployees @ " + DateTime.Now);
                Program.Logfileout(logfile, e.Message);

                return ("GetInforEmployees Error: " + e.Message + " during " + intPSID + " execution.");
            }
            Program.Logfileout(logfile, "Complete GetInforEmployees @ " + DateTime.Now + "  -  " + iCount + " employees. ");
            return ("S-GetInforEmployees - " + iCount + " employees. Inserted:" + inserts + " Updated:" + updates);
        }

        /// <summary>
        /// Unlike GetInforEmployees, this method has no surrounding try, so exceptions from the
        /// database or from XML parsing inside login propagate to the caller.
        /// </summary>
        public static string PushInforPunches(int intPRID, int intPSID)
        {
            Program.Logfileout(logfile, "Start PushInforPunches @ " + DateTime.Now);

            string rv = "";
            // Now for the real work
            string inforbaseurl = UtilClass.GetFromGlob("INFOR_URL_BASE", "");
            string serviceurl = "wb:wsclocks-inbound";
            string user = UtilClass.GetFromGlob("INFOR_USER", "");
            string pass = UtilClass.GetFromGlob("INFOR_PASSWORD", "");

            string strConString = Program.GetConnectionString();
            int count = 0;

            // Start by logging in to get the session ID
            if (!login())
            {
                Program.Logfileout(logfile, "Login Error in PushInforPunches @ " + DateTime.Now);
                return "E-INFOR Login Failed";
            }

            StringBuilder sb = new StringBuilder();

            sb.Append("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"> ");
            sb.Append("<s:Header>  <ns1:sessionID s:mustUnderstand=\"0\" xmlns:ns1=\"http://core.webservices.workbrain.com/session\">");
            sb.Append(sessionID);
            sb.Append("</ns1:sessionID> </s:Header>");
            sb.Append("<s:Body s:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
            sb.Append("<ns2:submitSwipe xmlns:ns2=\"http://clocks.webservices.workbrain.com\">");
            sb.Append("<xmlString xsi:type=\"xsd:string\">");
            // The swipe transactions are sent as one string argument inside CDATA, so the inner
            // XML does not need escaping in the envelope.
            sb.Append("<![CDATA[<CXIXML><Transactions> ");

            using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(strConString))
            {
                // A per-run marker, for example "SENDING @ " followed by a yyyyMMdd-HHmmss stamp,
                // claims this batch of punches.
                string unique = "SENDING @ " + DateTime.Now.ToString("yyyyMMdd-HHmmss");
                int numberchange = 0;
                con.Open();
                // INIT rows are relabelled to the marker first, and only rows with that marker are
                // read afterwards. Punches inserted as INIT during the send stay INIT for the next
                // run, and each row claimed here is sent only once by this run.
                String sqlQuery = "UPDATE  CLOCKPUNCH SET GWSTAT = @GWSTATNEW WHERE GWSTAT = @GWSTAT ";
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sqlQuery, con))
                {
                    cmd.Parameters.AddWithValue("@GWSTAT", "INIT");
                    cmd.Parameters.AddWithValue("@GWSTATNEW", unique);
                    numberchange = cmd.ExecuteNonQuery();
                }

                // If no punches have changed to sending because there is not data skip all this
                if (numberchange > 0)
                {
                    sqlQuery = "SELECT * FROM CLOCKPUNCH WHERE GWSTAT = @GWSTAT";
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sqlQuery, con))
                    {
                        cmd.Parameters.AddWithValue("@GWSTAT", unique);
                        using (System.Data.SqlClient.SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                // Each row becomes one Clock element: LOCL is formatted as
                                // yyyyMMddHHmmss, and EMID is trimmed, so a badge stored as "00123
                                // " is sent as "00123". A null LOCL makes Convert.ToDateTime
                                // return DateTime.MinValue.
                                string send = "<Clock time=\"" + Convert.ToDateTime(rdr["LOCL"]).ToString("yyyyMMddHHmmss") + "\" type=\"01\" rdrName=\"IO\" badgeNo=\"" + rdr["EMID"].ToString().Trim() + "\" > </Clock>";
                                Program.Logfileout(logfile, send);
                                sb.Append(send);
                                count += 1;
                            }
                        }
                    }

                }

            }

            // These closing tags mirror the opening tags appended before the database work, and
            // they must stay in this order for the envelope to parse in CallWebService.
            sb.Append("</Transactions>");
            sb.Append("</CXIXML>]]>");
            sb.Append("</xmlString>");
            sb.Append("</ns2:submitSwipe>");
            sb.Append("");
            sb.Append("</s:Body></s:Envelope>");

            string sendThis = sb.ToString();
            Program.Logfileout(logfile, sendThis);
            string strURL = inforbaseurl + "/" + serviceurl;

            // The reply, whether it is success XML, a fault body, or an "ERROR" string, is logged
            // but not checked. Claimed rows keep their marker whatever the outcome.
            string getSwipesReturn = CallWebService(sendThis, strURL);
            Program.Logfileout(logfile, getSwipesReturn);
            Program.Logfileout(logfile, "Complete PushInforPunches @ " + DateTime.Now + "  -  " + count + " punches. " + rv);

            // Reports only the number of punches that were read and sent.
            return ("S-PushInforPunches - " + count + " punches. " + rv);
        }

        /// <summary>
        /// Returns false when CallWebService reports an "ERROR" prefix or the reply holds no
        /// logOnResponse (a refused logon answers with a SOAP fault).
        /// </summary>
        private static bool login()
        {
            // Logon goes to the same outbound endpoint used to fetch employees, built from the
            // same configuration key.
            string inforbaseurl = UtilClass.GetFromGlob("INFOR_URL_BASE", "");
            string serviceurl = "wb:wsclocks-outbound";
            string user = UtilClass.GetFromGlob("INFOR_USER","");
            string pass = UtilClass.GetFromGlob("INFOR_PASSWORD", "");
            string strURL = inforbaseurl + "/" + serviceurl;

            StringBuilder sb = new StringBuilder();

            // The logon envelope has no SOAP header, because no session exists until this call
            // returns one.
            sb.Append("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"> ");
            sb.Append("<s:Body s:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
            sb.Append("<q1:logOn xmlns:q1=\"http://clocks.webservices.workbrain.com\">");
            sb.Append("<identifier xsi:type=\"xsd:string\">OBNOLIX</identifier>");
            sb.Append("<identifierType xsi:type=\"xsd:string\">clock-server</identifierType>");
            sb.Append("<clientName xsi:type=\"xsd:string\">DEFAULT</clientName>");
            // SecurityElement.Escape replaces XML special characters in the credentials, so a
            // password such as "a<b" is sent as "a&lt;b" and cannot break the envelope.
            sb.Append("<user xsi:type=\"xsd:string\">" + System.Security.SecurityElement.Escape(user) + "</user>");
            sb.Append("<password xsi:type=\"xsd:string\">" + System.Security.SecurityElement.Escape(pass) + "</password>");
            sb.Append("</q1:logOn>");
            sb.Append("");
            sb.Append("</s:Body></s:Envelope>");

            string sendThis = sb.ToString();
            string loginReturn = CallWebService(sendThis,strURL);
            // Only transport or parse failures carry the "ERROR" prefix; an HTTP error that has a
            // fault body returns that body instead, and it is handled by the node count below.
            if (loginReturn.StartsWith("ERROR"))
            {
                return false;
            }
            System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
            // A null resolver stops LoadXml from fetching any external resource that the reply
            // references.
            xdoc.XmlResolver = null;
            xdoc.LoadXml(loginReturn);
            System.Xml.XmlNamespaceManager nsmgr = new System.Xml.XmlNamespaceManager(xdoc.NameTable);
            nsmgr.AddNamespace("ns2", "http://clocks.webservices.workbrain.com");

            // The response element is namespace-qualified, so the query needs the prefix
            // registered above; a fault reply matches nothing.
            System.Xml.XmlNodeList nodes = xdoc.SelectNodes("//ns2:logOnResponse", nsmgr);
            foreach (System.Xml.XmlNode node in nodes)
            {
                // If several responses match, the last one wins. node["logOnReturn"] is null when
                // that child is missing, and the dereference then throws.
                sessionID = node["logOnReturn"].InnerText;
            }
            // Success depends on the reply shape alone: a session ID of any value, even an empty
            // one, counts as logged in.
            return nodes.Count > 0;
        }

        /// <summary>
        /// Never throws to callers. It returns the response body on success, the fault body for an
        /// HTTP error that has one, or "ERROR " plus a message for every other failure.
        /// </summary>
        private static string CallWebService(string sendThis, string _url)
        {
            try
            {
                // The SOAPAction header is always sent empty.
                string _action = "";

                System.Xml.XmlDocument soapEnvelopeXml = new System.Xml.XmlDocument();
                // Loading the string as XML first means a malformed envelope throws here and
                // becomes an "ERROR" result before any network call is made.
                soapEnvelopeXml.LoadXml(sendThis);

                HttpWebRequest webRequest = CreateWebRequest(_url, _action);
                using (System.IO.Stream stream = webRequest.GetRequestStream())
                {
                    soapEnvelopeXml.Save(stream);
                }


                // begin async call to web request.
                IAsyncResult asyncResult = webRequest.BeginGetResponse(null, null);

                // suspend this thread until call is complete.
                asyncResult.AsyncWaitHandle.WaitOne();
                
                try
                {
                    //get the response from the completed web request.
                    using (WebResponse responsex = webRequest.EndGetResponse(asyncResult))
                    {
                        string soapResult;
                        using (System.IO.StreamReader rd = new System.IO.StreamReader(responsex.GetResponseStream()))
                        {
                            soapResult = rd.ReadToEnd();
                        }
                        return soapResult;
                    }
                }
                catch (System.Web.Services.Protocols.SoapHeaderException e)
                {
                    Program.Logfileout(logfile, e.Message);
                    return ("ERROR " + e.Message);
                }
                catch (System.Web.Services.Protocols.SoapException e)
                {
                    Program.Logfileout(logfile, e.Message);
                    return ("ERROR " + e.Message);
                }
                catch (WebException e)
                {
                    string result = "";
                    // Read the body of the Http error response if available
                    if (e.Response != null)
                    {
                        using (StreamReader strm = new StreamReader(e.Response.GetResponseStream()))
                        {
                            result = strm.ReadToEnd();
                            // If the error body is not XML, displayfault throws, and the outer
                            // catch turns that into an "ERROR" string.
                            displayfault(result);
                            return result;
                        }
                    }

                    return ("ERROR " + e.Message);
                }
                catch (Exception e)
                {
                    return ("ERROR " + e.Message);
                }
            }
            catch (Exception e)
            {
                return ("ERROR " + e.Message);
            }

        }

        /// <summary>
        /// Builds a POST request with an XML content type and the given SOAPAction; the caller
        /// writes the body and reads the response.
        /// </summary>
        private static HttpWebRequest CreateWebRequest(string url, string action)
        {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);

            webRequest.Headers.Add("SOAPAction", action);

            webRequest.ContentType = "text/xml;charset=utf-8";
            webRequest.Accept = "gzip, deflate";

            webRequest.Method = "POST";

            return webRequest;
        }

        /// <summary>
        /// Logs the most specific message it can find in a SOAP fault body:
        /// detail/faultData/message is tried first, then faultstring. Nothing is logged when
        /// neither is present.
        /// </summary>
        private static void displayfault(string xmldoc)
        {
            //XMLReader to read the below xml doc
            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(new System.IO.StringReader(xmldoc));
            System.Xml.XmlNameTable nt = reader.NameTable;
            System.Xml.XmlNamespaceManager namespaceManager = new System.Xml.XmlNamespaceManager(nt);
            namespaceManager.AddNamespace("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");
            //Xelement to load xml doc
            System.Xml.Linq.XElement root = System.Xml.Linq.XElement.Load(reader);
            System.Xml.Linq.XElement elem;
            // Only Body and Fault are namespace-qualified here; detail, faultData and message must
            // be unqualified to match.
            elem = root.XPathSelectElement("soapenv:Body/soapenv:Fault/detail/faultData/message", namespaceManager);
            if (elem != null)
            {
                Program.Logfileout(logfile, elem.Value);
                return;
            }
            elem = root.XPathSelectElement("soapenv:Body/soapenv:Fault/faultstring", namespaceManager);
            if (elem != null)
            {
                Program.Logfileout(logfile, elem.Value);
                return;
            }
        }
    }
}
