/*
 * Moves time data between a SQL Server database and the SaaSHRService web service, signing each
 * call with a plain-text WS-Security username token built from three global settings. The punch
 * push claims every WORKFORCEREADYPUNCH row in status INIT by restamping it with a per-run SENDING
 * value. It then sends the claimed rows as quoted comma-separated lines and writes each per-line
 * error the service returns back onto the matching row. The employee pull runs a saved report as
 * XML and upserts each row into HRCC1DNPERSO, keyed on PERNO. Both methods log to their own text
 * file through Program.Logfileout and return a status string that starts with S- on success or E-
 * after a caught exception, and displayfault turns a SOAP fault body from a WebException into one
 * readable line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.SqlClient;
using System.Net;
using System.Xml.Linq;
using System.Xml.XPath;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Security.Tokens;



namespace GatewayController1
{
    /// <summary>
    /// Holds no fields, so each call builds its own service client and its own database
    /// connections.
    /// </summary>
    internal class KronosReady
    {
        /// <summary>
        /// Returns S- with the number of punches read plus the service's NumRowsNotProcessed text,
        /// or E- with the exception message and intPSID. Nothing is sent unless the claim update
        /// changes at least one row.
        /// </summary>
        public static string PushKronosWorkforceReadyPunches(int intPRID, int intPSID)
        {
            string logfilename = "KronosReadyPunches.txt";

            Program.Logfileout(logfilename, "Start PushKronosWorkforceReadyPunches @ " + DateTime.Now);

            string strSummaryMessage = "";

            // Endpoint and credentials come from global settings; the employee method reads the
            // same three keys.
            string strWEBSERVICESURLBASE = PDCScriptAPI.API.GetFromGlob("WORKFORCE_READY_URL_BASE");
            string strWEBSERVICESUSER = PDCScriptAPI.API.GetFromGlob("WORKFORCE_READY_USER");
            string strWEBSERVICESPASSWORD = PDCScriptAPI.API.GetFromGlob("WORKFORCE_READY_PASSWORD");
            string strKronosDaysConnectionString = Program.GetConnectionString();
            int intRecordCounter = 0;


            // The client is set up before the try, so an exception thrown here reaches the caller
            // without the logging and status handling below.
            SaaSHRService SaaSHRWebService = new SaaSHRService();
            SaaSHRWebService.Url = strWEBSERVICESURLBASE;
            // PasswordOption.SendPlainText puts the password itself, not a digest, in the SOAP
            // security header.
            UsernameToken kusernameToken = new UsernameToken(strWEBSERVICESUSER, strWEBSERVICESPASSWORD, PasswordOption.SendPlainText);
            kusernameToken.Id = "UsernameToken-2";
            SaaSHRWebService.SetClientCredential(kusernameToken);
            SaaSHRWebService.SetPolicy(new WSEPolicy());  // just require username token

            runDataImport_RawTimePunchesType runDataImport_RawTimePunches = new runDataImport_RawTimePunchesType();
            runDataImport_RawTimePunches.version = 1;

            DataImportRequest DataImportRequest = new DataImportRequest();


            // Second-resolution stamp that names this run's batch: the claim UPDATE writes it, the
            // SELECT reads by it, and every catch block moves rows from it to an ERROR stamp. Two
            // runs starting in the same second would share one stamp.
            string strGWSTAT = "SENDING @ " + DateTime.Now.ToString("yyyyMMdd-HHmmss");


            try
            {
                using (SqlConnection c = new SqlConnection(strKronosDaysConnectionString))
                {
                    int result = 0;
                    c.Open();

                    // Mark Status at Record

                    string commandString = "UPDATE WORKFORCEREADYPUNCH SET GWSTAT = @GWSTATNEW WHERE GWSTAT = @GWSTAT ";
                    // Claiming first fixes the batch. Punches added as INIT after this update wait
                    // for the next run, and result holds the claimed count used to size the
                    // arrays.
                    using (SqlCommand cmd = new SqlCommand(commandString, c))
                    {
                        cmd.Parameters.AddWithValue("@GWSTAT", "INIT");
                        cmd.Parameters.AddWithValue("@GWSTATNEW", strGWSTAT);
                        result = cmd.ExecuteNonQuery();
                    }

                    // If marked record discovered

                    if (result > 0)
                    {

                        // One slot more than the claimed count because index 0 holds the header
                        // line, so gwidRecords[0] stays 0. With 3 claimed rows, indexes 1 to 3
                        // hold the punches.
                        string[] dataRecords = new string[result + 1];
                        int[] gwidRecords = new int[result + 1];

                        // add headers
                        dataRecords[0] = " \"Badge Id\",\"Local Time\",\"EIN Name\"";

                        int recordcount = 1;

                        commandString = "SELECT * FROM WORKFORCEREADYPUNCH WHERE GWSTAT = @GWSTAT";

                        using (SqlCommand cmd = new SqlCommand(commandString, c))
                        {
                            cmd.Parameters.AddWithValue("@GWSTAT", strGWSTAT);

                            using (SqlDataReader reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // GWID is stored at the same index as the line text, so a
                                    // service message's line number can be mapped back to its
                                    // database row.
                                    gwidRecords[recordcount] = (int)reader["GWID"];

                                    // Each field is trimmed and double-quoted. The time uses a
                                    // 12-hour clock and the first character of the AM/PM
                                    // designator, so 2:05 PM ends in 02:05P.
                                    dataRecords[recordcount] =
                                      "\"" + reader["BadgeId"].ToString().Trim() + "\", \"" +
                                      Convert.ToDateTime(reader["LocalTime"]).ToString("MM/dd/yyyy hh:mmt") + "\", \"" +
                                      reader["EIN"].ToString().Trim() + "\"";

                                    recordcount++;
                                    intRecordCounter++;
                                }
                            }
                        }

                        // Set the data to transmit
                        DataImportRequest.DataLine = dataRecords;

                        // transmit

                        runDataImport_RawTimePunches.DataImportRequest = DataImportRequest;
                        // One call sends the header and every claimed punch together.
                        runDataImport_ResponseType PunchResult = SaaSHRWebService.runDataImport_RawTimePunches(
                            runDataImport_RawTimePunches
                        );

                        // A non-null errorMessage is only logged. The code still reads
                        // DataImportResult, and the batch is not marked ERROR.
                        if (PunchResult.errorMessage != null)
                        {
                            Program.Logfileout(logfilename, "Error in PushKronosWorkforceReadyPunches @ " + DateTime.Now);
                            Program.Logfileout(logfilename, PunchResult.errorMessage);
                        }

                        msg[] importResult = PunchResult.DataImportResult;

                        // process error lines

                        // Messages are paired with sent lines by their line number: line 1 is
                        // the header, dataRecords[0], so line n is dataRecords[n - 1].
                        foreach (msg message in importResult)
                        {
                            string linenum = message.linenum.ToString();
                            string type = message.type;
                            string id = message.id;
                            string text = message.text;

                            Program.Logfileout(logfilename, linenum + " | " + type + " | " + id + " | " + text);

                            // Only these two ids are tied to a row. NumRowsNotProcessed is kept
                            // for the summary, and any other id is only logged.
                            if (id == "RowError" || id == "PreviouslyImportedPunch")
                            {
                                // recordcount is reused as the array index. For example, linenum 3
                                // gives index 2, which is the second punch and its GWID.
                                recordcount = message.linenum - 1;
                                Program.Logfileout(logfilename, "Save Row Message GWID="+gwidRecords[recordcount] + ") " + dataRecords[recordcount] +" --> " + linenum + " | " + type + " | " + id + " | " + text);
                                commandString = "UPDATE WORKFORCEREADYPUNCH SET MESSAGE = @MESSAGE WHERE GWID = @GWID";

                                using (SqlCommand cmd = new SqlCommand(commandString, c))
                                {
                                    cmd.Parameters.AddWithValue("@GWID", gwidRecords[recordcount]);
                                    // Stores type and text in MESSAGE and leaves the row's GWSTAT
                                    // at the SENDING stamp.
                                    cmd.Parameters.AddWithValue("@MESSAGE", type+" | "+text);
                                    result = cmd.ExecuteNonQuery();
                                }

                            }
                            else
                            {
                                if (id == "NumRowsNotProcessed")
                                {
                                    // A later NumRowsNotProcessed message replaces an earlier one,
                                    // and the text is appended to the success return.
                                    strSummaryMessage = text;
                                }
                            }
                        }
                    } // end if headers and punches discovered
                }
            }

            catch (System.Web.Services.Protocols.SoapHeaderException ex)
            {

                // SoapHeaderException derives from SoapException, so its catch must come first; C#
                // rejects the reverse order as unreachable. A fresh connection is opened because
                // the try block's connection was disposed by its using.
                using (SqlConnection c = new SqlConnection(strKronosDaysConnectionString))
                {
                   
                    c.Open();

                    // Mark Status at Record

                    string commandString = "UPDATE WORKFORCEREADYPUNCH SET GWSTAT = @GWSTATNEW, Message = @Message WHERE GWSTAT = @GWSTAT ";
                    using (SqlCommand cmd = new SqlCommand(commandString, c))
                    {
                        cmd.Parameters.AddWithValue("@GWSTAT", strGWSTAT);
                        // Each catch block moves this run's batch from the SENDING stamp to a new
                        // ERROR stamp. The rows are then neither INIT nor SENDING, so a later
                        // claim does not pick them up.
                        cmd.Parameters.AddWithValue("@GWSTATNEW", "ERROR @ " + DateTime.Now.ToString("yyyyMMdd-HHmmss"));
                        // Message gets at most 100 characters. The test trims but the cut does
                        // not, and a trimmed length over 100 means the untrimmed string is longer
                        // too, so Substring(0, 100) stays in range.
                        if (ex.Message.Trim().Length > 100)
                        {
                            cmd.Parameters.AddWithValue("@MESSAGE", ex.Message.Substring(0, 100));
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("@MESSAGE", ex.Message);
                        }
                        cmd.ExecuteNonQuery();
                    }
                }
                               
                Program.Logfileout(logfilename, "SoapHeaderException Error in PushKronosWorkforceReadyPunches @ " + DateTime.Now);
                Program.Logfileout(logfilename, ex.ToString());
                // If the database update above throws, that exception leaves the method instead of
                // this E- string.
                return "E-PushKronosWorkforceReadyPunches Error: " + ex.Message + " during " + intPSID + " execution.";

            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                // Same handling as the header-fault block, for the remaining SOAP faults.
                using (SqlConnection c = new SqlConnection(strKronosDaysConnectionString))
                {
                   
                    c.Open();

                    // Mark Status at Record

                    string commandString = "UPDATE WORKFORCEREADYPUNCH SET GWSTAT = @GWSTATNEW, Message = @Message WHERE GWSTAT = @GWSTAT ";
                    using (SqlCommand cmd = new SqlCommand(commandString, c))
                    {
                        cmd.Parameters.AddWithValue("@GWSTAT", strGWSTAT);
                        cmd.Parameters.AddWithValue("@GWSTATNEW", "ERROR @ " + DateTime.Now.ToString("yyyyMMdd-HHmmss"));
                        if (ex.Message.Trim().Length > 100)
                        {
                            cmd.Parameters.AddWithValue("@MESSAGE", ex.Message.Substring(0, 100));
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("@MESSAGE", ex.Message);
                        }
                        cmd.ExecuteNonQuery();
                    }
                }
                                        
                Program.Logfileout(logfilename, "SoapException Error in PushKronosWorkforceReadyPunches @ " + DateTime.Now);
                Program.Logfileout(logfilename, ex.ToString());
                return "E-PushKronosWorkforceReadyPunches Error: " + ex.Message + " during " + intPSID + " execution.";

            }
            catch (System.Net.WebException wex)
            {

                string xmlstring = "";

                // Response is non-null when the server answered, for example with an HTTP error
                // status and a fault body. With no response nothing is read, and only the
                // exception itself is logged below.
                if (wex.Response != null)
                {
                    using (var reader = new StreamReader(wex.Response.GetResponseStream()))
                    {
                        xmlstring = reader.ReadToEnd();
                        Program.Logfileout(logfilename, "WebException Error in PushKronosWorkforceReadyPunches @ " + DateTime.Now);
                        // displayfault parses the response as XML; a body that is not XML has no fault message.
                        Program.Logfileout(logfilename, displayfault(xmlstring));
                    }

                }
                // The batch is marked ERROR whether or not a response body was read.
                using (SqlConnection c = new SqlConnection(strKronosDaysConnectionString))
                {
                   
                    c.Open();

                    // Mark Status at Record

                    string commandString = "UPDATE WORKFORCEREADYPUNCH SET GWSTAT = @GWSTATNEW, Message = @Message WHERE GWSTAT = @GWSTAT ";
                    using (SqlCommand cmd = new SqlCommand(commandString, c))
                    {
                        cmd.Parameters.AddWithValue("@GWSTAT", strGWSTAT);
                        cmd.Parameters.AddWithValue("@GWSTATNEW", "ERROR @ " + DateTime.Now.ToString("yyyyMMdd-HHmmss"));
                        if (wex.Message.Trim().Length > 100)
                        {
                            cmd.Parameters.AddWithValue("@MESSAGE", wex.Message.Substring(0, 100));
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("@MESSAGE", wex.Message);
                        }
                        cmd.ExecuteNonQuery();
                    }
                }
                                
                Program.Logfileout(logfilename, "Exception Error in PushKronosWorkforceReadyPunches @ " + DateTime.Now);
                Program.Logfileout(logfilename, wex.ToString());
                return "E-PushKronosWorkforceReadyPunches Error: " + wex.Message + " during " + intPSID + " execution.";
            }
            catch (Exception ex)
            {

                // Catches everything else, including failures after the claim such as the SELECT
                // or the message updates. This update overwrites Message for the whole batch,
                // including rows that already got a row message.
                using (SqlConnection c = new SqlConnection(strKronosDaysConnectionString))
                {
                   
                    c.Open();

                    // Mark Status at Record

                    string commandString = "UPDATE WORKFORCEREADYPUNCH SET GWSTAT = @GWSTATNEW, Message = @Message WHERE GWSTAT = @GWSTAT ";
                    using (SqlCommand cmd = new SqlCommand(commandString, c))
                    {
                        cmd.Parameters.AddWithValue("@GWSTAT", strGWSTAT);
						cmd.Parameters.AddWithValue("@GWSTATNEW", "ERROR @ " + DateTime.Now.ToString("yyyyMMdd-HHmmss"));
                        if (ex.Message.Trim().Length > 100)
                        {
                            cmd.Parameters.AddWithValue("@MESSAGE", ex.Message.Substring(0, 100));
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("@MESSAGE", ex.Message);
                        }
                        cmd.ExecuteNonQuery();
                    }
                }
                                
                Program.Logfileout(logfilename, "Exception Error in PushKronosWorkforceReadyPunches @ " + DateTime.Now);
                Program.Logfileout(logfilename, ex.ToString());
                return "E-PushKronosWorkforceReadyPunches Error: " + ex.Message + " during " + intPSID + " execution.";
            }

            // Reached only when no exception was caught. With no INIT rows the count is 0 and
            // nothing was sent.
            Program.Logfileout(logfilename, "Complete PushKronosWorkforceReadyPunches @ " + DateTime.Now + "  -  " + intRecordCounter + " punches. " + strSummaryMessage);

            return "S-PushKronosWorkforceReadyPunches - " + intRecordCounter + " punches. " + strSummaryMessage;
        }




        /// <summary>
        /// Upserts the saved report's rows into HRCC1DNPERSO and returns S- with the row, inserted
        /// and updated counts, or E- after a caught exception. The catch blocks write nothing to
        /// the database, and rows written before an exception stay written.
        /// </summary>
        public static string GetKronosWorkforceReadyEmployees(int intPRID, int intPSID)
        {

            string logfilename = "KronosReadyEmployees.txt";
            
            Program.Logfileout(logfilename, "Start GetKronosWorkforceReadyEmployees @ " + DateTime.Now);

            string strWEBSERVICESURLBASE = PDCScriptAPI.API.GetFromGlob("WORKFORCE_READY_URL_BASE");
            string strWEBSERVICESUSER = PDCScriptAPI.API.GetFromGlob("WORKFORCE_READY_USER");
            string strWEBSERVICESPASSWORD = PDCScriptAPI.API.GetFromGlob("WORKFORCE_READY_PASSWORD");
            string strKronosDaysConnectionString = Program.GetConnectionString();
            int intRecordCounter = 0;
            int updated = 0;
            int inserted = 0;

            try
            {

                // Here the client setup is inside the try, so its failures are logged and returned
                // as E-.
                SaaSHRService SaaSHRWebService = new SaaSHRService();
                SaaSHRWebService.Url = strWEBSERVICESURLBASE;
                UsernameToken kusernameToken = new UsernameToken(strWEBSERVICESUSER, strWEBSERVICESPASSWORD, PasswordOption.SendPlainText);
                kusernameToken.Id = "UsernameToken-2";
                SaaSHRWebService.SetClientCredential(kusernameToken);
                SaaSHRWebService.SetPolicy(new WSEPolicy());  // just require username token
                // Get Clock Employees
                // ----------------------------------
                //   Retrieve Master Employee List (WINDOWS E-PATH ID, Badge, LAST NAME, FIRST NAME, WIN PATH ID, BADGE ID)

                runReport_ByNameType runReport_ByName = new runReport_ByNameType();
                // The report is looked up by name, saved name and category together.
                runReport_ByName.reportName = "Employee List";
                runReport_ByName.reportSavedName = "Employees for Clock";
                runReport_ByName.reportCategory = "Employee Lists";

                // Under XmlSerializer's Specified convention, outputType is only sent when this
                // flag is true.
                runReport_ByName.outputTypeSpecified = true;

                runReport_ByName.outputType = runReport_ByNameTypeOutputType.XML;

                runReport_ByName.version = 1;  // No version currently, this is for the future.
                runReportResponseType runReport_ByName_Result =
                    SaaSHRWebService.runReport_ByName(runReport_ByName);

                string rb_errorMessage = runReport_ByName_Result.errorMessage;
                // reportData is the report's XML text. A null or non-XML value makes LoadXml
                // throw, and the run ends in the general catch.
                string reportData = runReport_ByName_Result.reportData;                

                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                // With no resolver, DTDs and external entities named in the report are not
                // fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(reportData);

                System.Xml.XmlElement root = xmlDoc.DocumentElement;

                // Get Header
                System.Xml.XmlNodeList header_cols = root.SelectNodes("header/col");
                // Rows come from body/row under the root element. Fields are matched by column
                // position, not by header names.
                System.Xml.XmlNodeList body_rows = root.SelectNodes("body/row");

                int result = 0;

                using (SqlConnection c = new SqlConnection(strKronosDaysConnectionString))
                {
                   
                    c.Open();


                    foreach (System.Xml.XmlNode row in body_rows)
                    {
                        // Six slots, one per expected column, all starting empty, so a short row
                        // yields empty strings. The report must give each row at most six col
                        // elements.
                        object[] data = { "", "", "", "", "", "" };

                        // Get Body
                        System.Xml.XmlNodeList body_cols = row.SelectNodes("col");

                        int colIndex = 0;

                        foreach (System.Xml.XmlNode col in body_cols)
                        {
                            data[colIndex] = col.InnerText;

                            colIndex++;
                        }

                        // insert table values
                        // [LAST NAME], [FIRST NAME], ID WINDOWSPATH, ID BADGE

                        string commandString = "UPDATE HRCC1DNPERSO SET EDIT_NAME = @EDIT_NAME, TIMEID_NO = @TIMEID_NO, CUSTOMER_FIELD_2 = @CUSTOMER_FIELD_2, GWSTAT = @GWSTAT, CLOCKINITLIST = @CLOCKINITLIST WHERE PERNO =  @PERNO";

                        // The update, keyed on PERNO, runs first, and its affected-row count
                        // decides whether to insert.
                        using (SqlCommand cmd = new SqlCommand(commandString, c))
                        {
                            // GWSTAT is set to INIT on every update and insert, so every employee
                            // in the report is flagged again on each run.
                            cmd.Parameters.AddWithValue("@GWSTAT", "INIT");
                            // EDIT_NAME joins the first two columns with a space, so A and B give
                            // "A B".
                            cmd.Parameters.AddWithValue("@EDIT_NAME", data[0].ToString() + " " + data[1].ToString());
                            cmd.Parameters.AddWithValue("@PERNO", data[2].ToString());
                            // Leading zeros are stripped, so 000123 becomes 123 and an all-zero
                            // value becomes empty.
                            cmd.Parameters.AddWithValue("@TIMEID_NO", data[3].ToString().TrimStart(new Char[] { '0' }));
                            cmd.Parameters.AddWithValue("@CLOCKINITLIST", data[4].ToString());
                            cmd.Parameters.AddWithValue("@CUSTOMER_FIELD_2", data[5].ToString());

                            result = cmd.ExecuteNonQuery();
                        }

                        // Zero rows affected means no record has this PERNO. If several records
                        // share it, all are updated and counted once.
                        if (result == 0)
                        {

                            commandString = "INSERT INTO HRCC1DNPERSO (EDIT_NAME, PERNO, TIMEID_NO, CUSTOMER_FIELD_2, GWSTAT, CLOCKINITLIST) VALUES (@EDIT_NAME, @PERNO, @TIMEID_NO, @CUSTOMER_FIELD_2, @GWSTAT, @CLOCKINITLIST)";

                            using (SqlCommand cmd = new SqlCommand(commandString, c))
                            {
                                cmd.Parameters.AddWithValue("@GWSTAT", "INIT");
                                cmd.Parameters.AddWithValue("@EDIT_NAME", data[0].ToString() + " " + data[1].ToString());
                                cmd.Parameters.AddWithValue("@PERNO", data[2].ToString());
                                cmd.Parameters.AddWithValue("@TIMEID_NO", data[3].ToString().TrimStart(new Char[] { '0' }));
                                cmd.Parameters.AddWithValue("@CLOCKINITLIST", data[4].ToString());
                                cmd.Parameters.AddWithValue("@CUSTOMER_FIELD_2", data[5].ToString());

                                result = cmd.ExecuteNonQuery();
                                // inserted rises only after ExecuteNonQuery returns. An insert
                                // that throws ends the loop in a catch block.
                                inserted++;
                            }



                        }
                        else
                        {
                            updated++;
                        }

                        // When the loop completes, intRecordCounter equals inserted plus updated.
                        intRecordCounter++;
                    }

                }
            }

            catch (System.Web.Services.Protocols.SoapHeaderException ex)
            {
                // Errors here are only logged and returned; no table status changes.
                Program.Logfileout(logfilename, "SoapHeaderException Error in GetKronosWorkforceReadyEmployees @ " + DateTime.Now);
                Program.Logfileout(logfilename, ex.ToString());
                return "E-GetKronosWorkforceReadyEmployees Error: " + ex.Message + " during " + intPSID + " execution.";

            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Program.Logfileout(logfilename, "SoapException Error in GetKronosWorkforceReadyEmployees @ " + DateTime.Now);
                Program.Logfileout(logfilename, ex.ToString());
                return "E-GetKronosWorkforceReadyEmployees Error: " + ex.Message + " during " + intPSID + " execution.";

            }
            catch (System.Net.WebException wex)
            {

                string xmlstring = "";

                // A body is read only when the server sent a response.
                if (wex.Response != null)
                {
                    using (var reader = new StreamReader(wex.Response.GetResponseStream()))
                    {
                        xmlstring = reader.ReadToEnd();
                        Program.Logfileout(logfilename, "WebException Error in GetKronosWorkforceReadyEmployees @ " + DateTime.Now);
                        Program.Logfileout(logfilename, displayfault(xmlstring));
                    }

                }
                Program.Logfileout(logfilename, "Exception Error in GetKronosWorkforceReadyEmployees @ " + DateTime.Now);
                Program.Logfileout(logfilename, wex.ToString());
                return "E-GetKronosWorkforceReadyEmployees Error: " + wex.Message + " during " + intPSID + " execution.";
            }
            catch (Exception ex)
            {
                Program.Logfileout(logfilename, "Exception Error in GetKronosWorkforceReadyEmployees @ " + DateTime.Now);
                Program.Logfileout(logfilename, ex.ToString());
                return "E-GetKronosWorkforceReadyEmployees Error: " + ex.Message + " during " + intPSID + " execution.";
            }

            Program.Logfileout(logfilename, "Complete GetKronosWorkforceReadyEmployees @ " + DateTime.Now + "  -  " + intRecordCounter + " employees. ");

            return "S-GetKronosWorkforceReadyEmployees - " + intRecordCounter + " employees. Inserted:" + inserted + " Updated:" + updated;

        }

        /// <summary>
        /// Returns the detailed fault message when one is present, otherwise the SOAP faultstring,
        /// otherwise, and for a body that is not XML, a fixed text. The paths assume the root
        /// element is the SOAP Envelope. The detail elements are matched without a namespace.
        /// </summary>
        static string displayfault(string xmldoc)
        {
            try
            {
                // The soapenv prefix is registered on a manager that shares the reader's name
                // table, so the XPath prefixes below resolve to the envelope namespace.
                System.Xml.XmlReader xmlreader = System.Xml.XmlReader.Create(new StringReader(xmldoc));
                System.Xml.XmlNameTable nt = xmlreader.NameTable;
                System.Xml.XmlNamespaceManager xnm = new System.Xml.XmlNamespaceManager(nt);

                xnm.AddNamespace("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");

                // Load throws XmlException for an empty or non-XML body, which the catch below
                // turns into the fixed text.
                XElement doc = XElement.Load(xmlreader);
                // The detail path is tried first, so a fault with faultData/message reports that
                // text rather than the general faultstring.
                XElement elem = doc.XPathSelectElement("soapenv:Body/soapenv:Fault/detail/faultData/message", xnm);
                if (elem != null) { return elem.Value; };
                elem = doc.XPathSelectElement("soapenv:Body/soapenv:Fault/faultstring", xnm);
                if (elem != null){ return elem.Value;  }; 
            }
            catch (System.Xml.XmlException)
            {
            }

            return "no fault message";
        }
    }
}
