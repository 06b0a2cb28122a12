/*
 * Moves data between the gateway's SQL Server database and a REST time-and-attendance service,
 * reached with HTTP basic authentication from a base URL and credentials read through
 * API.GetFromGlob. GetNewAcuityPunches asks for punches newer than the newest one already stored
 * and inserts each one whose Id is not yet in ACUITYPUNCH. DB_IN_to_ACUITY_OUT reads component
 * (CPNT), structure (STRU) and field-map (GMAP) configuration, runs a source query, maps each row
 * (optionally through field scripts) into a user reconciliation request, marks the source rows,
 * and posts the batch as JSON. Both methods catch exceptions and report the outcome as a returned
 * string; the classes at the end are the JSON shapes sent and received.
 */
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Addressing;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Security.Permissions;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using PDCScriptAPI;
using WinSCP;
using RestSharp;
using JsonSerializer = RestSharp.Serialization.Json.JsonSerializer;
using JsonDeserializer = RestSharp.Serialization.Json.JsonDeserializer;



namespace GatewayController1
{
    /// <summary>
    /// The class holds no instance state: both methods are static, and each reads its own
    /// connection string and glob settings on every call.
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]  // Force obfuscation of all class members
    [System.Reflection.Obfuscation(Feature = "Apply to member * when field and internal: renaming", Exclude = true)]
    [System.Reflection.Obfuscation(Feature = "Apply to member * when method: renaming", Exclude = true)]
    [System.Reflection.Obfuscation(Feature = "properties renaming")]
    class Acuity
    {
        #region Acuity Get Punches

        /// <summary>
        /// Returns "S-..." with the number of inserted punches, "N-..." when the response carries
        /// no data, or error text when anything throws. intPSID is written into the PSID column of
        /// every inserted row.
        /// </summary>
        public static string GetNewAcuityPunches(int intPRID, int intPSID)
        {
            string strURL = API.GetFromGlob("ACUITY_URL_BASE");
            string strResource = "api/punches";
            string strUser = API.GetFromGlob("ACUITY_USER");  // Email Address
            string strPassword = API.GetFromGlob("ACUITY_PASSWORD");
            string strConnLocal = Program.GetConnectionString();
            // Used only when ACUITYPUNCH has no rows, so the first run asks for every punch since
            // this fixed starting point.
            string strStartingDate = "2016-01-01 00:01:00.000";
            int intRowCount = 0;
            int intDupRowCount = 0;

            try
            {
                using (SqlConnection sqlConnLocal = new SqlConnection(strConnLocal))
                {
                    sqlConnLocal.Open();
                    // Only the first row of this ordering is read, and its PunchDateTimeUtc
                    // becomes the start of the query window.
                    string strSQLIn  = "SELECT PunchDateTimeUtc From ACUITYPUNCH ORDER BY PunchDateTime DESC";

                    using (SqlCommand sqlRecordCpnt1 = new SqlCommand(strSQLIn, sqlConnLocal))
                    {
                        using (SqlDataReader myReader1 = sqlRecordCpnt1.ExecuteReader())
                        {
                            if (myReader1.Read())
                            {
                                // First, we must retrieve the last punch date in our database punch table TIME MUST BE DOWN TO MS!
                                DateTime lastPunchUtc = Convert.ToDateTime(myReader1[0]);
                                // The quoted literals keep every separator fixed whatever the
                                // thread culture is, giving text in the shape yyyy-MM-dd
                                // HH:mm:ss.fffZ with a space between date and time.
                                strStartingDate = lastPunchUtc.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss'.'fff'Z'");
                            }
                        }
                    }

                    // A new client is built on each call, with basic authentication from the glob
                    // settings.
                    var client = new RestClient(strURL);
                    client.Authenticator = new HttpBasicAuthenticator(strUser, strPassword);
                    // The window runs from the newest stored punch up to now (UTC).
                    var request = new RestRequest(strResource, Method.GET).AddQueryParameter("StartDateTimeUtc", strStartingDate).AddQueryParameter("EndDateTimeUtc", DateTime.UtcNow.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss'.'fff'Z'"));
                    // Execute does not throw on HTTP or parsing failures; such a failure shows up
                    // as null Data, which leads to the N result below rather than to the catch
                    // block.
                    var response = client.Execute<ResultHeader<PunchListQueryModel>>(request);  //Needs to be T, where T is a class type which defines the structure of the response string
                    UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Executed Acuity Punch Query...");

                    if (response.Data != null)   // if any punches returned to parse
                    {
                        // Logs the number of punches returned before any of them is written.
                        UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "loop" + response.Data.Results.Count());

                        foreach (var pnch in response.Data.Results)
                        {
                            // Insert punch if the punch is not already found in the database

                            Boolean bDupFound = false;  // Search for the duplicate before inserting
                            // Each lookup and insert runs on the same open connection. Every
                            // reader is closed by its using block before the next command runs,
                            // because a SqlConnection allows only one open reader unless the
                            // connection string enables multiple active result sets.
                            strSQLIn = "SELECT * FROM ACUITYPUNCH WHERE Id = @Id";
                            using (SqlCommand sqlSearchDups = new SqlCommand(strSQLIn, sqlConnLocal))
                            {
                                sqlSearchDups.Parameters.AddWithValue("@Id", pnch.Id.ToString());
                                using (SqlDataReader myReaderDups = sqlSearchDups.ExecuteReader())
                                {
                                    if (myReaderDups.Read())
                                    {
                                        bDupFound = true;
                                        intDupRowCount++;
                                    }
                                }
                            }

                            // A punch whose Id already exists is only counted in intDupRowCount
                            // and is left unchanged in the table.
                            if (bDupFound == false)
                            {
                                strSQLIn = "INSERT INTO ACUITYPUNCH(GWSTAT, PSID, Id, PunchDateTime, PunchDateTimeUtc, PunchType, UserBadge, UserId) VALUES (@GWSTAT, @PSID, @Id, @PunchDateTime, @PunchDateTimeUtc, @PunchType, @UserBadge, @UserId)";
                                using (SqlCommand sqlInsert = new SqlCommand(strSQLIn, sqlConnLocal))  // create INIT record
                                {
                                    // Every newly inserted punch starts with GWSTAT set to INIT
                                    // and carries the caller's PSID.
                                    sqlInsert.Parameters.AddWithValue("@GWSTAT", "INIT");
                                    sqlInsert.Parameters.AddWithValue("@PSID", intPSID.ToString());
                                    sqlInsert.Parameters.AddWithValue("@Id", pnch.Id.ToString());
                                    // Both timestamps are stored exactly as the service returned
                                    // them as strings; any conversion happens in the database when
                                    // the row is inserted.
                                    sqlInsert.Parameters.AddWithValue("@PunchDateTime", pnch.PunchDateTime);
                                    sqlInsert.Parameters.AddWithValue("@PunchDateTimeUtc", pnch.PunchDateTimeUtc);
                                    sqlInsert.Parameters.AddWithValue("@PunchType", pnch.PunchType);
                                    // The service's UserBadgeNumber is stored in the UserBadge
                                    // column.
                                    sqlInsert.Parameters.AddWithValue("@UserBadge", pnch.UserBadgeNumber);
                                    sqlInsert.Parameters.AddWithValue("@UserId", pnch.UserId.ToString());
                                    sqlInsert.ExecuteNonQuery();
                                    intRowCount++;
                                }
                            }
                        }

                        // For example, 3 inserted punches and 2 duplicates give "S-Acuity Punch
                        // Capture - 3 new punches. Duplicates found:2". With no duplicates the
                        // suffix is dropped.
                        return "S-Acuity Punch Capture - " + intRowCount + " new punches." + ((intDupRowCount > 0) ? (" Duplicates found:" + intDupRowCount) : "");
                    }
                    else 
                    {
                        // Returned when Data is null, which covers both an empty or unparseable
                        // body and a failed request.
                        return "N-Acuity Punch Capture - No Data Results";     // if no attendance data to import
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including a database error halfway through the loop, ends the run
                // with this message. Punches inserted before the failure stay in the table.
                return "'GetAcuityPunches Error: " + e.Message + " during " + intPSID + " execution.";
            }
        }

        #endregion


        #region DB_IN to ACUITY_OUT

        /// <summary>
        /// intIBID selects the source CPNT row and its STRU rows, intOBID selects the destination
        /// CPNT row, and intTRID selects the GMAP field map. PSID is written onto marked source
        /// rows. A non-null strPost replaces the configured source query. PRCS_DSCR is substituted
        /// into the FEXT file-name pattern.
        /// </summary>
        public static string DB_IN_to_ACUITY_OUT(int intIBID,  // intGwctCpnt1ID
                                        int intOBID,   // intGwctCpnt2ID
                                        int intTRID,   // intTranID 
                                        int PSID, ref string strPost, string PRCS_DSCR)
        {
            try
            {
                CreateUserReconciliation requestBody = new CreateUserReconciliation();

                string strCpntInCLOC = "";
                string strCpntInDSCR = "";
                string strCpntOutCLOC = "";
                string strCpntOutDSCR = "";
                string strOBAG;
                string strINApplicationName = "";
                string strIBFEXT = "";
                string strOBREMPath = "";

                string strINSQL = "";
                string strSourceSQL;
                string strURL = API.GetFromGlob("ACUITY_URL_BASE");
                string strFileName = "";

                string strUser = API.GetFromGlob("ACUITY_USER");  // Email Address
                string strPassword = API.GetFromGlob("ACUITY_PASSWORD");
                string strConnLocal = Program.GetConnectionString();

                var client = new RestClient(strURL);
                string strOBFONL = "";
                int intRowCount = 0;
                int intRowCntSkipped = 0;

                string strINObjName = "";

                XmlDocument xmlOutDoc = new XmlDocument();
                XmlDocument extractReturnDoc = new XmlDocument();
                List<string> xmlAppendEnum = new List<string>();
                // Configuration for both components is read first on the local gateway connection.
                // Only after that is the source database queried.
                List<string> rejectReasons = new List<string>();  // Will describe reasons the reconcilation item was not inserted into repository.

                // Prepare initial business object, CreateUserReconciliation . 
                using (SqlConnection sqlConnLocal = new SqlConnection(strConnLocal))  // First, pull all config records that call this translation process
                {
                    sqlConnLocal.Open();
                    strINSQL = "SELECT * FROM CPNT where ID = @ID";

                    #region start of GwctCpnt1  determination  

                    using (SqlCommand sqlRecordCpnt1 = new SqlCommand(strINSQL, sqlConnLocal))
                    {
                        sqlRecordCpnt1.Parameters.AddWithValue("@ID", intIBID);
                        using (SqlDataReader myReader4 = sqlRecordCpnt1.ExecuteReader())
                        {
                            // If several CPNT rows match, the last one wins. If none match,
                            // strCpntInCLOC stays empty and opening the source connection below
                            // throws, which ends in the inner catch.
                            while (myReader4.Read())
                            {
                                strCpntInCLOC = myReader4["CLOC"].ToString().Trim();

                                // The reserved token means the source data lives in the gateway's
                                // own database.
                                if (strCpntInCLOC == "[gateway CS]")  // What is the Database location to extract data for the export?
                                {
                                    strCpntInCLOC = strConnLocal;  // change from GW Reserved to actual GW Database Connection string
                                }

                                strCpntInDSCR = myReader4["DSCR"].ToString().Trim();  // source query, unless one is supplied by the caller
                                strINApplicationName = myReader4["ABNM"].ToString().Trim();  // no longer used....is the resident GW process that called on this oubound integration.
                                // A database NULL comes back as DBNull rather than null, and its
                                // ToString is empty, so a NULL FEXT leaves strIBFEXT empty and
                                // disables source-row marking later.
                                if (myReader4["FEXT"] != null)
                                {
                                    strIBFEXT = myReader4["FEXT"].ToString().Trim();
                                }

                                // FEXT either holds the literal PSID or a DateTime format pattern.
                                // The pattern is run through DateTime.Now.ToString after the
                                // process description is put in, so unquoted format letters in
                                // that description are also read as format specifiers.
                                if (strIBFEXT == "PSID")
                                {
                                    strFileName = PSID.ToString();
                                }
                                else
                                {
                                    strFileName = DateTime.Now.ToString(strIBFEXT.Replace("PRCS_DSCR", PRCS_DSCR.Trim()));   // Example strFileName = "PC_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt";
                                }
                            }
                        }
                    }

                    // Begin strCpntInCLOC doc selection - This provides structure and XML nod to underpin datafill

                    strINSQL = "SELECT NNAM From STRU where STID = @STID and seq = @SEQ";

                    // The STRU row with sequence 2 for the inbound component gives NNAM. It serves
                    // both as the root element name of each row's XML and as the table name in the
                    // status UPDATE. An empty NNAM makes the XElement constructor throw.
                    using (SqlCommand sqlRecordStru2 = new SqlCommand(strINSQL, sqlConnLocal))
                    {
                        sqlRecordStru2.Parameters.AddWithValue("@STID", intIBID);
                        sqlRecordStru2.Parameters.AddWithValue("@SEQ", 2);
                        using (SqlDataReader myReader2 = sqlRecordStru2.ExecuteReader())
                        {
                            while (myReader2.Read())
                            {
                                // If more than one row matches, the last name read is kept.
                                strINObjName = myReader2["NNAM"].ToString().Trim();  // this retrieves the source struct doc capability
                            }
                        }
                    }

                    strINSQL = "SELECT * FROM CPNT where ID = @ID";

                    using (SqlCommand sqlRecordCpntOBID = new SqlCommand(strINSQL, sqlConnLocal))
                    {
                        sqlRecordCpntOBID.Parameters.AddWithValue("@ID", intOBID);
                        using (SqlDataReader myReader3 = sqlRecordCpntOBID.ExecuteReader())
                        {
                            while (myReader3.Read())
                            {
                                // The outbound CLOC is the resource path, relative to the base
                                // URL, that the JSON batch is posted to.
                                strCpntOutCLOC = myReader3["CLOC"].ToString().Trim();
                                strCpntOutDSCR = strCpntOutCLOC;  // resource path to post to
                                strOBAG = myReader3["BAG1"].ToString().Trim();
                                strOBREMPath = myReader3["DPRE"].ToString().Trim();
                                strOBFONL = myReader3["FONL"].ToString().Trim();
                            }
                        }
                    }

                    #endregion


                    // The authenticator is set once here; the same client is reused for the POST
                    // after all rows are mapped.
                    client.Authenticator = new HttpBasicAuthenticator(strUser, strPassword);  // now open the connection
                    // The record list starts empty; records are added only for rows that are not
                    // skipped.
                    requestBody = new CreateUserReconciliation() { UserReconciliationRecords = new List<CreateUserReconciliation.CreateUserReconciliationRecord>(), };
                }

                // A caller-supplied query takes priority; only a null strPost falls back to the
                // configured CPNT DSCR query.
                if (strPost == null)   // When the Gateway C2 to C1 call is not infused by the script...then take the attributed SQL.  When not, take that which was provided already. 
                {
                    strSourceSQL = strCpntInDSCR;
                }
                else
                {
                    strSourceSQL = strPost;
                }

                // Then, we must write the created record to the XML file by properly transferring data from records to XML doc

                try
                {
                    // The status UPDATE further down runs on this connection while csReader is
                    // still open, which SqlClient allows only when the source connection string
                    // enables multiple active result sets.
                    using (SqlConnection sqlConnCpnt1 = new SqlConnection(strCpntInCLOC))   // Build the inbound transaction command object 
                    using (SqlCommand csGateway = new SqlCommand(strSourceSQL, sqlConnCpnt1))
                    {
                        sqlConnCpnt1.Open();

                        using (SqlDataReader csReader = csGateway.ExecuteReader())   // Issue the command 
                        {
                            while (csReader.Read())   // who have we got in the Results
                            {
                                // One reconciliation record is built per source row, but it is
                                // added to the batch only if no mapped field returned SKIP.
                                var model = new CreateUserReconciliation.CreateUserReconciliationRecord();

                                Boolean bSkipper = false;
                                string strTransVal = "";
                                // The XML document is rebuilt for every row, so field scripts see
                                // only the current row's columns.
                                xmlOutDoc = new XmlDocument();

                                // Load the XInDocument with the struct-defined element selected with Stru ID
                                XDocument xOutDocument = new XDocument(new XElement(strINObjName));

                                // These gateway status columns are left out of the script XML, so
                                // scripts never see them even when the source query returns them.
                                xmlAppendEnum = new List<string>() { "GWSTAT", "MESSAGE", "PSID", "PSIDCOUNTER" };

                                // Each remaining column becomes a child element named after the
                                // column, so every column name must be a valid XML name or
                                // XElement throws.
                                for (int i = 0; i < csReader.FieldCount; i++)  // what were the results - returned
                                {
                                    // exclude potential name collision with gateway built-in fields
                                    if (!(xmlAppendEnum.Contains(csReader.GetName(i))))
                                    {
                                        // Values are escaped by hand before XElement escapes them
                                        // again. A value such as "A&B" therefore reaches scripts
                                        // as "A&amp;B" once the XML is read back.
                                        xOutDocument.Element(strINObjName).Add(new XElement(csReader.GetName(i), csReader.GetValue(i).ToString()
                                                .Replace("&", "&amp;")
                                                .Replace("'", "&apos;")
                                                .Replace("\"", "&quot;")
                                                .Replace("<", "&lt;")
                                                .Replace(">", "&gt;")));  // add the element containing the value
                                    }
                                }
                                // Field scripts receive this XmlDocument form of the current row.
                                xmlOutDoc = Program.ToXmlDocument(xOutDocument);

                                // Proceed to map DB1 fields to DB2 fields within GMAP association with IntTranID

                                using (var conn = new SqlConnection(strConnLocal))  // connect
                                {
                                    // A fresh local connection is opened and the GMAP map is read
                                    // again for every source row.
                                    conn.Open();

                                    strINSQL = "select *  from GMAP where TRID = @TRID ";


                                    using (var cmd = new SqlCommand(strINSQL, conn))
                                    {
                                        // The GMAP rows for this translation are applied in
                                        // whatever order the query returns them. When two rows
                                        // target the same destination field, the later one
                                        // overwrites the earlier.
                                        cmd.Parameters.AddWithValue("@TRID", intTRID);

                                        using (var reader = cmd.ExecuteReader())
                                        {

                                            int localCount = 0;

                                            while (reader.Read())
                                            {
                                                // START of formatted dataline for within each field set
                                                string strSDVA = reader["SEGD"].ToString().Trim();
                                                // Upper-cased so it matches the switch below; a
                                                // destination name the switch does not list is only
                                                // logged.
                                                string strAFLD = reader["FLDD"].ToString().Trim().ToUpper();  // destination field
                                                string strDFVD = reader["DFVD"].ToString().Trim();  // input config('s) default
                                                string strDFVDScrpt = reader["PROC"].ToString();

                                                // If it has a GDST value of 'no in value' then this is a fully hard-pasted translation 
                                                if (reader["GDST"].ToString().Trim() == "no in value" && reader["PROC"].ToString().Trim() != "")
                                                {
                                                    // The script name is taken from the nine characters
                                                    // after the first character of PROC, then trimmed. A
                                                    // PROC shorter than ten characters makes Substring
                                                    // throw and stops the whole run.
                                                    strDFVD = Program.ExecuteFieldScript(strDFVDScrpt.Substring(1, 9).Trim(), "", xmlOutDoc);
                                                }
                                                else if (reader["FLDS"] != null && reader["FLDS"].ToString().Trim() != "")
                                                {
                                                    string inFieldValue = "";
                                                    string strASRC = reader["FLDS"].ToString().Trim().ToUpper();  //source field

                                                    // The source column named by FLDS must exist in the
                                                    // query result, or the indexer throws and the whole
                                                    // run stops. The value reaches the script
                                                    // XML-escaped, and the JSON destination as it is.
                                                    inFieldValue = csReader[strASRC].ToString().Trim().Replace("&", "&amp;")
                                                            .Replace("'", "&apos;")
                                                            .Replace("\"", "&quot;")
                                                            .Replace("<", "&lt;")
                                                            .Replace(">", "&gt;");  // VALUE OF REQUESTED SOURCE FIELD VALUE 

                                                    // Call the field script with the input value
                                                    if (reader["PROC"].ToString().Trim() != "")
                                                    {
                                                        // Same naming rule as above; the script receives the
                                                        // escaped source value plus the row XML.
                                                        strDFVD = Program.ExecuteFieldScript(strDFVDScrpt.Substring(1, 9).Trim(), inFieldValue, xmlOutDoc);
                                                    }
                                                    else
                                                    {
                                                        // Without a script, the raw trimmed source value is
                                                        // used, without XML escaping.
                                                        strDFVD = csReader[strASRC].ToString().Trim();
                                                    }
                                                }  // No processing requird by field level...complete sequentially as source values exist

                                                // When neither branch applies, the mapped value is
                                                // the DFVD default from the map row.
                                                strTransVal = strDFVD;

                                                // Any mapped value equal to SKIP, ignoring case and
                                                // surrounding spaces, marks the whole source row as
                                                // skipped. Mapping still continues, and SKIP is
                                                // still assigned to that field.
                                                if (strTransVal.Trim().ToUpper() == "SKIP")
                                                {
                                                    bSkipper = true;
                                                }


                                                // Every destination field and its final value is
                                                // appended to the translation log for every row.
                                                Program.Logfileout("TranslationSQL.txt", strAFLD + " = " + strTransVal);

                                                // END of formatted dataline for within each field set

                                                switch (strAFLD)
                                                {
                                                    // The first four cases fill the per-row record; the
                                                    // remaining cases set request-level values.
                                                    case "EMPLOYEENUMBER":
                                                        {
                                                            model.EMPLOYEENUMBER = strTransVal;
                                                            break;
                                                        }
                                                    case "BADGENUMBER": 
                                                        {
                                                            model.BADGENUMBER = strTransVal;
                                                            break;
                                                        }

                                                    case "FIRSTNAME":
                                                        {
                                                            model.FIRSTNAME = strTransVal;
                                                            break;
                                                        }
                                                    case "LASTNAME":
                                                        {
                                                            model.LASTNAME = strTransVal;
                                                            break;
                                                        }
                                                    // OUTBOUND DATA
                                                    case "ORGANIZATIONID":
                                                        {
                                                            // Request-level values are overwritten on every
                                                            // source row, so the last row's mapped value is the
                                                            // one sent. Convert.ToInt16 throws on empty,
                                                            // non-numeric or out-of-range text (outside -32768
                                                            // to 32767), and that ends the run.
                                                            requestBody.OrganizationId = Convert.ToInt16(strTransVal);
                                                            break;
                                                        }
                                                    case "DEACTIVATEDUPLICATEBADGENUMBERS":
                                                        {
                                                            // Convert.ToBoolean accepts only "true" or "false"
                                                            // in any case. Text such as "1" or "yes" throws
                                                            // FormatException.
                                                            requestBody.DeactivateDuplicateBadgeNumbers = Convert.ToBoolean(strTransVal);
                                                            break;
                                                        }
                                                    case "DEACTIVATEOMITTEDUSERS":
                                                        {
                                                            requestBody.DeactivateOmittedUsers = Convert.ToBoolean(strTransVal);
                                                            break;
                                                        }
                                                    case "POSTPROCESSINGRESULTSTOEMAIL":
                                                        {
                                                            requestBody.PostProcessingResultsToEmail = strTransVal;
                                                            break;
                                                        }
                                                    case "STATUS":
                                                        {
                                                            requestBody.Status = strTransVal;
                                                            break;
                                                        }

                                                }

                                                localCount++;
                                            }//while read segments
                                        }


                                        conn.Close();
                                    }
                                }

                                // The end of populating the out-bound document object.

                                if (bSkipper)
                                    intRowCntSkipped++;
                                else
                                {
                                    // Only records from rows that were not skipped go into the
                                    // batch and add to intRowCount.
                                    requestBody.UserReconciliationRecords.Add(model);
                                    intRowCount++;
                                }


                                // Source rows are marked only when FEXT is configured. The source
                                // query must then return a GWID column, and the NNAM table must
                                // have the four status columns.
                                if (strIBFEXT != "")
                                {
                                    string strEditID = csReader["GWID"].ToString();  // reader of specifics
                                    string strEditSQL = "UPDATE " + strINObjName + " SET GWSTAT = @GWSTAT, MESSAGE = @MESSAGE, PSID = @PSID, PSIDCOUNTER = @PSIDCOUNTER WHERE GWID = @GWID";  // UPDATE (The source name) record with (source)GWID
                                    using (SqlCommand csUpdate = new SqlCommand(strEditSQL, sqlConnCpnt1))
                                    {
                                        csUpdate.Parameters.AddWithValue("@GWID", strEditID);
                                        csUpdate.Parameters.AddWithValue("@MESSAGE", "SENDING ");
                                        csUpdate.Parameters.AddWithValue("@PSID", PSID);
                                        // Holds the running count of records added so far. For
                                        // example, if rows 1 and 2 are added and row 3 is skipped,
                                        // the counters written are 1, 2 and 2.
                                        csUpdate.Parameters.AddWithValue("@PSIDCOUNTER", intRowCount);
                                        // The status is the computed file name, with " - SKIP"
                                        // appended for skipped rows.
                                        csUpdate.Parameters.AddWithValue("@GWSTAT", strFileName + (bSkipper ? " - SKIP" : ""));
                                        csUpdate.ExecuteNonQuery();
                                    }
                                }
                            }

                            // Reached after every source row has been read. If every row was
                            // skipped, no POST is made and the N result is returned, even though
                            // the rows were already marked.
                            if (intRowCount > 0)
                            {
                                var serializer = new JsonSerializer();
                                // The whole request is serialized, including request-level fields
                                // that no map row set, which go out with their default values.
                                string jsonResults = serializer.Serialize(requestBody);


                                //below for the POST
                                var request2 = new RestRequest(strCpntOutDSCR, Method.POST);

                                // The JSON is sent as the raw request body with content type
                                // text/json.
                                request2.AddParameter("text/json", jsonResults, ParameterType.RequestBody);
                                IRestResponse response2 = client.Execute(request2);

                                Program.Logfileout("TranslationSQL.txt", response2.Content);
                                // Source rows were marked before this POST, so a failed post
                                // leaves them marked. The error text is the transport error when
                                // there is one, otherwise the HTTP status and body.
                                if (!response2.IsSuccessful)
                                {
                                    return "E |" + PSID + "| DB_IN to ACUITY_OUT - " + (response2.ErrorMessage ?? response2.StatusCode + " " + response2.Content);
                                }

                                var deserializer = new JsonDeserializer();

                                // Only DateCreated is read from the parsed reply, and it is
                                // written to the log.
                                CreateUserReconciliationReturn response1 = deserializer.Deserialize<CreateUserReconciliationReturn>(response2);

                                Program.Logfileout("TranslationSQL.txt", response1.DateCreated);

                                // For example, PSID 42 with three posted records returns "S |42|
                                // DB_IN to ACUITY_OUT Processed 3".
                                return "S |" + PSID + "| DB_IN to ACUITY_OUT Processed " + intRowCount.ToString();
                            }
                            else
                            {
                                return "N |" + PSID + "| DB_IN to ACUITY_OUT - No records to process";
                            }
                        }
                    }
                }
                catch (Exception e)
                {

                    // Catches failures from the source connection onward, including scripts,
                    // conversions and the POST, and returns the bare exception message with no
                    // status prefix.
                    Program.Logfileout("TranslationError.txt", "Error (1) Detected during translation process DB_IN_to_ACUITY_OUT @ " + System.DateTime.Now);
                    Program.Logfileout("TranslationError.txt", e.Message);
                    if (e.InnerException != null)
                    {
                        Program.Logfileout("TranslationError.txt", e.InnerException.Message);
                    }

                    return e.Message;
                }
            }
            catch (Exception e)  // outer try catch to capture all process-halting errors
            {
                // Catches failures while reading configuration, before the source query runs. The
                // returned text includes the stack trace.
                string extractEmergencyMessage = e.Message + e.StackTrace;

                Program.Logfileout("TranslationError.txt", "Error (2) Detected during translation process DB_IN_to_ACUITY_OUT @ " + System.DateTime.Now);
                Program.Logfileout("TranslationError.txt", extractEmergencyMessage);
                return "ERROR DB_IN_to_ACUITY_OUT->" + extractEmergencyMessage;
            }
        }

        #endregion
    }

    #region Acuity Data Classes

    /// <summary>
    /// The paging envelope returned by the service. Only Results is read here; Offset and Total are
    /// deserialized but not used by these methods.
    /// </summary>
    public class ResultHeader<T>
    {
        public int Offset { get; set; }
        public int Total { get; set; }
        public List<T> Results { get; set; }
    }

    /// <summary>
    /// A user as embedded in a Punch; values are filled by property name during JSON
    /// deserialization.
    /// </summary>
    public class User
    {
        public int Id { get; set; }
        public int OrganizationId { get; set; }
        public string Timezone { get; set; }
        public string EmployeeNumber { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName { get; set; }
        public string BadgeNumber { get; set; }
        public string Status { get; set; }
    }

    /// <summary>
    /// The flat punch row returned by the punch query. GetNewAcuityPunches stores only Id, UserId,
    /// PunchDateTime, PunchDateTimeUtc, PunchType and UserBadgeNumber.
    /// </summary>
    public class PunchListQueryModel
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string UserFirstName { get; set; }
        public string UserLaststName { get; set; }
        public string UserFullName { get; set; }
        public int UserOrganizationId { get; set; }
        public int? UserSiteId { get; set; }
        public int? UserManagerId { get; set; }
        public string UserBadgeNumber { get; set; }
        public string UserEmployeeNumber { get; set; }
        public string UserTimezone { get; set; }
        /// <summary>
        /// Times are kept as strings and passed to SQL unchanged, so no time-zone conversion
        /// happens in this code.
        /// </summary>
        public string PunchDateTime { get; set; }
        public string PunchDateTimeUtc { get; set; }  // DateTime Utc Time Zone
        public string PunchType { get; set; }
        public int? SessionId { get; set; }

        public string SessionTo { get; set; }
        public string SessionFrom { get; set; }
        public string SessionCommunicationChannel { get; set; }
        public string SessionStatus { get; set; }
        public string SessionStartTime { get; set; }
        public string SessionStartTimeUtc { get; set; }
        public string SessionLastInteraction { get; set; }
        public string SessionLastInteractionUtc { get; set; }
        public string SessionEndTime { get; set; }
        public string SessionEndTimeUtc { get; set; }
        public string SessionEnteredBadgeNumber { get; set; }
        public string SessionEnteredPin { get; set; }
        public string SessionBadgeAttempts { get; set; }
        public string SessionPinAttempts { get; set; }
    }

    /// <summary>
    /// A nested punch shape, with the user and session as child objects instead of the flattened
    /// fields of PunchListQueryModel.
    /// </summary>
    public class Punch
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public User User { get; set; }
        public string PunchDateTime { get; set; }
        public string PunchDateTimeUtc { get; set; }  // DateTime Utc Time Zone
        public string PunchType { get; set; }
        public SessionA SessionA { get; set; }
    }

    /// <summary>
    /// Session details for a punch. EndTimeUtc is typed DateTime, while every other time here is a
    /// string.
    /// </summary>
    public class SessionA
    {
        public int Id { get; set; }
        public string CommunicationChannel { get; set; }  // "VOICE"
        public string Status { get; set; }  // "PROCESSED",
        public string State { get; set; }  // "ACCEPTED",
        public string SelectedLanguageCode { get; set; }
        public string StartTime { get; set; }
        public string StartTimeUtc { get; set; }  // "2017-05-01T17:30:39.2104424Z",
        public string LastInteraction { get; set; }  // "2017-05-01T17:30:50.1479847Z",
        public string LastInteractionUtc { get; set; }  // "2017-05-01T17:30:50.1479847Z",
        public string EndTime { get; set; }
        public DateTime EndTimeUtc { get; set; }
        public string From { get; set; }
        public int UserId { get; set; }
        public string To { get; set; }
        public int EndpointProfileId { get; set; }
        public string EnteredBadgeNumber { get; set; }
        public int BadgeAttempts { get; set; }  // 1,
        public int PinAttempts { get; set; }  // 0,
        public string CallSid { get; set; }
        public string CallStatus { get; set; }  // "completed",
        public int Duration { get; set; }  // 16,
        public double Price { get; set; }  // 0,
        public string Uri { get; set; }  // "",
        public int PunchId { get; set; }
    }

    /// <summary>
    /// The service's reply to a reconciliation POST; DB_IN_to_ACUITY_OUT reads only DateCreated
    /// from it.
    /// </summary>
    public class CreateUserReconciliationReturn
    {
        public int Id { get; set; }
        public int OrganizationId { get; set; }
        public string DateCreated { get; set; }
        public DateTime DateCreatedUtc { get; set; }
        public string SourceIpAddress { get; set; }
        public bool DeactivateDuplicateBadgeNumbers { get; set; }
        public bool DeactivateOmittedUsers { get; set; }
        public string PostProcessingResultsToEmail { get; set; }
        public string Status { get; set; }
    }

    /// <summary>
    /// The JSON body of the reconciliation POST. The constructor creates the record list so that
    /// Add never meets a null list.
    /// </summary>
    public class CreateUserReconciliation
    {
        public CreateUserReconciliation() { UserReconciliationRecords = new List<CreateUserReconciliationRecord>(); }
        public int OrganizationId { get; set; }
        public string Name { get; set; }
        public bool DeactivateDuplicateBadgeNumbers { get; set; }
        public bool DeactivateOmittedUsers { get; set; }
        public string PostProcessingCallbackUrl { get; set; }
        public string PostProcessingResultsToEmail { get; set; }
        public string Status { get; set; }
        public List<CreateUserReconciliationRecord> UserReconciliationRecords { get; set; }

        /// <summary>
        /// One user line in the reconciliation. The GMAP switch fills only EMPLOYEENUMBER,
        /// BADGENUMBER, FIRSTNAME and LASTNAME, so the other three are serialized with their
        /// default null values.
        /// </summary>
        public class CreateUserReconciliationRecord
        {
            public string EMPLOYEENUMBER { get; set; }
            public string REFERENCE { get; set; }
            public string SITENAME { get; set; }
            public string FIRSTNAME { get; set; }
            public string LASTNAME { get; set; }
            public string BADGENUMBER { get; set; }
            public string PINNUMBER { get; set; }
        }
    }
    #endregion

}
