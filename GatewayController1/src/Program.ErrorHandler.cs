/*
 * Applies configured error rules to the result string of a gateway process. It sends notification
 * emails and, for some process types, changes the status of failed records. ProcessErrorHandler
 * opens one database connection and looks up the process row named by the caller's ID. It follows
 * that row's PCID to a second process row, whose ID keys both rule tables. That row's PRCSERRHNDLR
 * rules are tested against the whole result text. When the result starts with "S", failed records
 * for process type 1, 7 or 8 are also tested against RECORDERRHNDLR rules, giving per-record or
 * combined emails and status resets. Every outcome ends in one summary string that reports whether
 * any email went out and how many record rule matches occurred.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Web.Services;
using System.Web.Services.Protocols;
using RestSharp;

namespace GatewayController1
{
    public static partial class Program
    {
        /// <summary>
        /// Expects strRslt in the pipe form "&lt;status&gt; |&lt;PSID&gt;| &lt;text&gt;": the first
        /// part decides whether records are handled, and the second part filters type 1 records.
        /// Returns "S |&lt;intPSID&gt;| Processed Errors - ..." with the email outcome and the
        /// record rule match count.
        /// </summary>
        private static string ProcessErrorHandler(int intPRID, string strRslt, int intPSID, ref string strPost)
        {
            string strError = "";
            // Counts rule matches, not distinct records. Each failed record is tested against
            // every record rule, so two error rows and three matching rules give 6.
            int intRecErrCnt = 0;
            // Each call is logged with its raw result before any database work, so the log shows
            // the input even when a later query throws.
            Logfileout("Process_Error_Email_Log.txt", strRslt + " @ " + DateTime.Now);

            // Set by any send path, process-level or record-level; it only decides the wording of
            // the returned summary.
            bool blnEmailed = false;
            // Split always yields at least one element, so rsltParts[0] is always present.
            // rsltParts[1] exists only when strRslt contains a '|', and only the type 1 branch
            // reads it. Example: "S |42| done" splits into "S ", "42" and " done".
            var rsltParts = strRslt.Split('|');

            // All queries below share this one connection, including rule reads and updates that
            // run while an outer reader is still open. SqlClient allows that only when the
            // connection string enables multiple active result sets.
            using (SqlConnection PDCConn = new SqlConnection(Program.CString))
            {
                PDCConn.Open();

                string strSql = string.Empty,
                    strIBID = "",
                    strDscr = "",
                    strPTYP = "",
                    strPCID = "",
                    strCondition,
                    strExpValue,
                    strAction,
                    strEmailBody,
                    strSubj,
                    strEmailDist;

                // Finds the calling process by ID to get its PCID. If several rows match, the last
                // one read wins. If none match, strPCID stays empty and the later lookups find
                // nothing.
                strSql = "SELECT * From PRCS where ID = @ID ";
                using (SqlCommand PDCComm = new SqlCommand(strSql, PDCConn))
                {
                    PDCComm.Parameters.AddWithValue("@ID", intPRID);
                    using (SqlDataReader PDCReader = PDCComm.ExecuteReader())
                        while (PDCReader.Read())
                        {
                            strPCID = PDCReader["PCID"].ToString();
                        }
                }

                // Reads the row whose ID equals the PCID just found; its IBID, DSCR and PTYP drive
                // the record handling below. An empty PCID leaves PTYP empty, so no record branch
                // runs.
                strSql = "SELECT * From PRCS where ID = @ID ";
                using (SqlCommand PDCComm2 = new SqlCommand(strSql, PDCConn))
                {
                    PDCComm2.Parameters.AddWithValue("@ID", strPCID);
                    using (SqlDataReader PDCReader2 = PDCComm2.ExecuteReader())
                        while (PDCReader2.Read())
                        {
                            strIBID = PDCReader2["IBID"].ToString();
                            strDscr = PDCReader2["DSCR"].ToString();
                            strPTYP = PDCReader2["PTYP"].ToString();
                        }
                }

                // Process-level rules are keyed by strPCID and tested against the full result
                // text. Every matching EMAILNOW rule sends its own email, so one call can produce
                // several emails.
                strSql = "SELECT * From [PRCSERRHNDLR] where PRID = @PRID ";
                using (SqlCommand PDCComm = new SqlCommand(strSql, PDCConn))
                {
                    PDCComm.Parameters.AddWithValue("@PRID", strPCID);
                    using (SqlDataReader PDCReader3 = PDCComm.ExecuteReader())
                    {
                        while (PDCReader3.Read())
                        {
                            strCondition = PDCReader3["ECONDITION"].ToString().Trim();
                            strExpValue = PDCReader3["EVALUE"].ToString().Trim();
                            strAction = PDCReader3["ACTION"].ToString().Trim();
                            // The template's [ERROR MESSAGE] token is filled with the whole result
                            // string; a template without the token is sent unchanged.
                            strEmailBody = PDCReader3["EMAILBODY"].ToString().Trim().Replace("[ERROR MESSAGE]", strRslt);
                            // The machine name replaces [SERVERNAME] and a timestamp is appended,
                            // so repeated alerts get distinct subjects.
                            strSubj = PDCReader3["EMAILSUBJECT"].ToString().Trim().Replace("[SERVERNAME]", Environment.MachineName) + " @ " + DateTime.Now;
                            strEmailDist = PDCReader3["EMAILDISTID"].ToString().Trim();

                            // Because && binds tighter than ||, each condition name pairs with its
                            // own test. Names and values compare case-sensitively, EQUALS compares
                            // the trimmed result, and an unknown condition name never matches.
                            // Example: CONTAINS with value "timeout" matches "E |7| timeout".
                            if (strCondition == "CONTAINS" && strRslt.Contains(strExpValue) || strCondition == "DOES NOT CONTAIN" && !strRslt.Contains(strExpValue) || strCondition == "EQUALS" && strRslt.Trim() == strExpValue || strCondition == "ANY VALUE")
                            {
                                // Only EMAILNOW acts at process level; any other action on a
                                // matching rule is passed over.
                                if (strAction == "EMAILNOW")
                                {
                                    PDCScriptAPI.API.SendEmail(strSubj, strEmailBody, PDCScriptAPI.API.GetFromGlob("EMAIL_FROM"), strEmailDist);
                                    Logfileout("Process_Error_Email_Log.txt", "Emailed To: " + strEmailDist + " @ " + DateTime.Now);
                                    Logfileout("Process_Error_Email_Log.txt", "Subject: " + strSubj);
                                    Logfileout("Process_Error_Email_Log.txt", "Body: " + strEmailBody);
                                    blnEmailed = true;
                                }

                            }
                        }
                    }
                }

                // Record handling runs only when the first field trims to "S". Any other status,
                // such as "E", goes straight to the summary with a record count of zero.
                if (rsltParts[0].Trim() == "S")
                {
                    // Only one PTYP branch can run per call, since PTYP holds a single value. For
                    // type 1, the failed records come from query text stored on the CPNT row named
                    // by IBID.
                    if (strPTYP == "1")
                    {
                        string strRecCnt = "";

                        // If no CPNT row matches, strRecCnt stays empty and the ExecuteReader
                        // below throws, because SqlCommand rejects empty command text.
                        strSql = "SELECT * From CPNT where ID = @ID ";
                        using (SqlCommand PDCComm = new SqlCommand(strSql, PDCConn))
                        {
                            PDCComm.Parameters.AddWithValue("@ID", strIBID);
                            using (SqlDataReader PDCReader3 = PDCComm.ExecuteReader())
                            {
                                while (PDCReader3.Read())
                                {
                                    // Every "INIT" in the stored text becomes "ERROR", then a PSID
                                    // filter and an ordering are appended, so the stored text must
                                    // end in a WHERE clause that accepts "AND". Example: "SELECT *
                                    // FROM T WHERE GWSTAT = 'INIT'" becomes "SELECT * FROM T WHERE
                                    // GWSTAT = 'ERROR' AND PSID = @PSID ORDER BY PSIDCOUNTER". The
                                    // rows it returns must have a MESSAGE column, since the rule
                                    // tests read it.
                                    strRecCnt = PDCReader3["DSCR"].ToString().Replace("INIT", "ERROR") + " AND PSID = @PSID ORDER BY PSIDCOUNTER ";
                                }
                            }
                        }

                        using (SqlCommand PDCComm = new SqlCommand(strRecCnt, PDCConn))
                        {
                            // The PSID is passed as untrimmed text: "S |42| done" gives "42", but
                            // "S | 42 | done" would give " 42 ".
                            PDCComm.Parameters.AddWithValue("@PSID", rsltParts[1]);
                            using (SqlDataReader PDCReader3 = PDCComm.ExecuteReader())
                            {
                                // sblMsg starts as the header of the combined email and also
                                // prefixes every EMAILNOW body, so per-record emails carry any
                                // combined entries already collected.
                                string sblMsg = "This is an Automated email from PDC Gateway \r\n Process Description: " + strDscr + "\r\n Process Result Message: " + strRslt + "\r\n";
                                bool blnNeedEmail = false;
                                string recSubj = "";
                                string recEdist = "";

                                // The rule table is queried again for each failed record, so every
                                // rule row is evaluated once per record.
                                while (PDCReader3.Read())
                                {
                                    strSql = "SELECT * From [RECORDERRHNDLR] where PRID = @PRID ";
                                    using (SqlCommand PDCComm2 = new SqlCommand(strSql, PDCConn))
                                    {
                                        PDCComm2.Parameters.AddWithValue("@PRID", strPCID);
                                        using (SqlDataReader PDCReader4 = PDCComm2.ExecuteReader())
                                            while (PDCReader4.Read())
                                            {
                                                strCondition = PDCReader4["ECONDITION"].ToString().Trim();
                                                strExpValue = PDCReader4["EVALUE"].ToString().Trim();
                                                strAction = PDCReader4["ACTION"].ToString().Trim();
                                                // Built for every rule row, but used only when a
                                                // matching rule's action is EMAILNOW.
                                                strEmailBody = sblMsg + PDCReader4["EMAILBODY"].ToString().Trim().Replace("[ERROR MESSAGE]", PDCReader3["MESSAGE"].ToString());

                                                // Type 1 record rules act only on CONTAINS; rules
                                                // with other conditions are read but never match
                                                // here.
                                                if (strCondition == "CONTAINS" && PDCReader3["MESSAGE"].ToString().Contains(strExpValue))
                                                {
                                                    // Counted before the action is checked, so matches
                                                    // whose action sends nothing still raise the total.
                                                    intRecErrCnt++;

                                                    // recSubj and recEdist are shared with the combined
                                                    // path. If an EMAILNOW match comes after the first
                                                    // EMAILCOMBINED match, the combined email uses the
                                                    // subject and list set last.
                                                    if (strAction == "EMAILNOW")
                                                    {
                                                        recSubj = PDCReader4["EMAILSUBJECT"].ToString().Trim().Replace("[SERVERNAME]", Environment.MachineName) + " @ " + DateTime.Now;
                                                        recEdist = PDCReader4["EMAILDISTID"].ToString().Trim();
                                                        PDCScriptAPI.API.SendEmail(recSubj, strEmailBody, PDCScriptAPI.API.GetFromGlob("EMAIL_FROM"), recEdist);
                                                        Logfileout("Process_Error_Email_Log.txt", "Emailed To: " + recEdist + " @ " + DateTime.Now);
                                                        Logfileout("Process_Error_Email_Log.txt", "Subject: " + recSubj);
                                                        Logfileout("Process_Error_Email_Log.txt", "Body: " + strEmailBody);
                                                        blnEmailed = true;
                                                    }
                                                    // EMAILCOMBINED collects records into one message
                                                    // that is sent after the loop. Only the first match
                                                    // appends the template, numbered with the current
                                                    // count.
                                                    if (strAction == "EMAILCOMBINED")
                                                    {
                                                        if (!blnNeedEmail)
                                                        {
                                                            recSubj = PDCReader4["EMAILSUBJECT"].ToString().Trim().Replace("[SERVERNAME]", Environment.MachineName) + " @ " + DateTime.Now;
                                                            recEdist = PDCReader4["EMAILDISTID"].ToString().Trim();
                                                            // The record message fills [ERROR MESSAGE], followed
                                                            // by a new [ERROR MESSAGE] token that serves as a
                                                            // slot for the next record. Example: template
                                                            // "Error: [ERROR MESSAGE]", message "bad qty" and
                                                            // count 1 append "1) Error: bad qty\r\n [ERROR
                                                            // MESSAGE] ".
                                                            sblMsg += intRecErrCnt.ToString() + ") " + PDCReader4["EMAILBODY"].ToString().Trim().Replace("[ERROR MESSAGE]", PDCReader3["MESSAGE"].ToString() + "\r\n [ERROR MESSAGE] ");
                                                            blnNeedEmail = true;
                                                        }
                                                        else
                                                        {
                                                            // Later matches fill the slot with their message
                                                            // plus a fresh token, so messages stack under the
                                                            // first entry without repeating the template or a
                                                            // number. If the template had no token, later
                                                            // messages are not added.
                                                            sblMsg = sblMsg.Replace("[ERROR MESSAGE]", PDCReader3["MESSAGE"].ToString() + "\r\n [ERROR MESSAGE] ");
                                                        }
                                                    }

                                                }

                                            }
                                    }
                                }
                                // The leftover [ERROR MESSAGE] token is removed before sending and
                                // logging; the subject and list are whatever recSubj and recEdist
                                // last held.
                                if (blnNeedEmail)
                                {
                                    PDCScriptAPI.API.SendEmail(recSubj, sblMsg.Replace("[ERROR MESSAGE]", ""), PDCScriptAPI.API.GetFromGlob("EMAIL_FROM"), recEdist);
                                    Logfileout("Process_Error_Email_Log.txt", "Emailed To: " + recEdist + " @ " + DateTime.Now);
                                    Logfileout("Process_Error_Email_Log.txt", "Subject: " + recSubj);
                                    Logfileout("Process_Error_Email_Log.txt", "Body: " + sblMsg.Replace("[ERROR MESSAGE]", ""));
                                    blnEmailed = true;
                                }
                            }
                        }
                    }
                    // Types 7 and 8 take every row in the ERROR state from their table, with no
                    // PSID filter, and can also change a row's status.
                    if (strPTYP == "7")
                    {
                        strSql = "Select * from PM_CONFIRMATIONS WHERE GWSTAT = 'ERROR'";
                        Logfileout("Process_Error_Email_Log.txt", strSql);
                        using (SqlCommand PDCComm = new SqlCommand(strSql, PDCConn))
                        {
                            using (SqlDataReader PDCReader3 = PDCComm.ExecuteReader())
                            {
                                // Unlike type 1, the description is fixed text and strDscr is not
                                // used.
                                string sblMsg = "This is an Automated email from PDC Gateway \r\n Process Description: PM Upload\r\n Result Message: " + strRslt + "\r\n";
                                bool blnNeedEmail = false;
                                string recSubj = "";
                                string recEdist = "";
                                while (PDCReader3.Read())
                                {
                                    // The rule table is queried again for each error row, using
                                    // the same connection as the open outer reader.
                                    strSql = "SELECT * From [RECORDERRHNDLR] where PRID = @PRID ";
                                    using (SqlCommand PDCComm2 = new SqlCommand(strSql, PDCConn))
                                    {
                                        PDCComm2.Parameters.AddWithValue("@PRID", strPCID);
                                        using (SqlDataReader PDCReader4 = PDCComm2.ExecuteReader())
                                            while (PDCReader4.Read())
                                            {
                                                strCondition = PDCReader4["ECONDITION"].ToString().Trim();
                                                strExpValue = PDCReader4["EVALUE"].ToString().Trim();
                                                strAction = PDCReader4["ACTION"].ToString().Trim();
                                                // Besides [ERROR MESSAGE], templates here can use
                                                // [ORDER], [OPERATION], [CONF_NO], [EMPLOYEE] and
                                                // [WORKCENTER], filled from ORDER, ACTIVITY,
                                                // CONF_NO, PERS_NO and WORK_CNTR.
                                                strEmailBody = sblMsg + PDCReader4["EMAILBODY"].ToString().Trim().Replace("[ERROR MESSAGE]", PDCReader3["MESSAGE"].ToString().Trim()).Replace("[ORDER]", PDCReader3["ORDER"].ToString()).Replace("[OPERATION]", PDCReader3["ACTIVITY"].ToString()).Replace("[CONF_NO]", PDCReader3["CONF_NO"].ToString()).Replace("[EMPLOYEE]", PDCReader3["PERS_NO"].ToString()).Replace("[WORKCENTER]", PDCReader3["WORK_CNTR"].ToString());

                                                // CONTAINS, EQUALS and ANY VALUE all apply here;
                                                // DOES NOT CONTAIN never matches. EQUALS compares
                                                // the trimmed message.
                                                if (strCondition == "CONTAINS" && PDCReader3["MESSAGE"].ToString().Contains(strExpValue) || (strCondition == "EQUALS" && PDCReader3["MESSAGE"].ToString().Trim() == strExpValue || strCondition == "ANY VALUE"))
                                                {
                                                    intRecErrCnt++;

                                                    if (strAction == "EMAILNOW")
                                                    {
                                                        recSubj = PDCReader4["EMAILSUBJECT"].ToString().Trim().Replace("[SERVERNAME]", Environment.MachineName) + " @ " + DateTime.Now;
                                                        recEdist = PDCReader4["EMAILDISTID"].ToString().Trim();
                                                        PDCScriptAPI.API.SendEmail(recSubj, strEmailBody, PDCScriptAPI.API.GetFromGlob("EMAIL_FROM"), recEdist);
                                                        Logfileout("Process_Error_Email_Log.txt", "Emailed To: " + recEdist + " @ " + DateTime.Now);
                                                        Logfileout("Process_Error_Email_Log.txt", "Subject: " + recSubj);
                                                        Logfileout("Process_Error_Email_Log.txt", "Body: " + strEmailBody);
                                                        blnEmailed = true;
                                                    }
                                                    if (strAction == "EMAILCOMBINED")
                                                    {
                                                        if (!blnNeedEmail)
                                                        {
                                                            recSubj = PDCReader4["EMAILSUBJECT"].ToString().Trim().Replace("[SERVERNAME]", Environment.MachineName) + " @ " + DateTime.Now;
                                                            recEdist = PDCReader4["EMAILDISTID"].ToString().Trim();
                                                            // The first combined entry is numbered, has all
                                                            // field tokens filled, and ends with a new [ERROR
                                                            // MESSAGE] slot.
                                                            sblMsg += intRecErrCnt.ToString() + ") " + PDCReader4["EMAILBODY"].ToString().Trim().Replace("[ERROR MESSAGE]", PDCReader3["MESSAGE"].ToString().Trim() + "\r\n[ERROR MESSAGE] ").Replace("[ORDER]", PDCReader3["ORDER"].ToString()).Replace("[OPERATION]", PDCReader3["ACTIVITY"].ToString()).Replace("[CONF_NO]", PDCReader3["CONF_NO"].ToString()).Replace("[EMPLOYEE]", PDCReader3["PERS_NO"].ToString()).Replace("[WORKCENTER]", PDCReader3["WORK_CNTR"].ToString());
                                                            blnNeedEmail = true;
                                                        }
                                                        else
                                                        {
                                                            // Later matches put a full numbered copy of the
                                                            // template into the slot, then run the field
                                                            // replacements over the whole sblMsg. Tokens filled
                                                            // earlier are already gone, so only the new entry
                                                            // takes this record's values. Example: the third
                                                            // match inserts "3) ..." with its own trailing slot.
                                                            sblMsg = sblMsg.Replace("[ERROR MESSAGE]", intRecErrCnt.ToString() + ") " + PDCReader4["EMAILBODY"].ToString().Trim().Replace("[ERROR MESSAGE]", PDCReader3["MESSAGE"].ToString().Trim() + "\r\n[ERROR MESSAGE] ")).Replace("[ORDER]", PDCReader3["ORDER"].ToString()).Replace("[OPERATION]", PDCReader3["ACTIVITY"].ToString()).Replace("[CONF_NO]", PDCReader3["CONF_NO"].ToString()).Replace("[EMPLOYEE]", PDCReader3["PERS_NO"].ToString()).Replace("[WORKCENTER]", PDCReader3["WORK_CNTR"].ToString());
                                                        }
                                                    }
                                                    // Sets the row back to INIT with a fixed message
                                                    // while the reader listing it is still open. A row
                                                    // matched by several rules gets each action in rule
                                                    // order, so the last status written wins.
                                                    if (strAction == "RESET")
                                                    {

                                                        // GWID identifies the row to update; the reset is
                                                        // logged to a separate file before the update runs.
                                                        string guid = PDCReader3["GWID"].ToString();
                                                        Logfileout("Error_Reset_Log.txt", "Reset to INIT -- PM Confirmation #: " + PDCReader3["CONF_NO"].ToString() + " with Message: " + PDCReader3["MESSAGE"].ToString().Trim() + " @ " + DateTime.Now);
                                                        strSql = "UPDATE PM_CONFIRMATIONS SET GWSTAT = @GWSTAT, MESSAGE = @MESSAGE WHERE GWID = @GWID";

                                                        using (SqlCommand PDCCommU = new SqlCommand(strSql, PDCConn))
                                                        {
                                                            PDCCommU.Parameters.AddWithValue("@GWID", guid);
                                                            PDCCommU.Parameters.AddWithValue("@GWSTAT", "INIT");
                                                            PDCCommU.Parameters.AddWithValue("@MESSAGE", "RESET by PDC Gateway Error Handler");
                                                            PDCCommU.ExecuteNonQuery();
                                                        }

                                                    }
                                                    // Unlike RESET, this changes only the status and
                                                    // keeps the row's MESSAGE.
                                                    if (strAction == "IGNORE")
                                                    {
                                                        string guid = PDCReader3["GWID"].ToString();
                                                        Logfileout("Error_Reset_Log.txt", "Reset to IGNORE -- PM Confirmation #: " + PDCReader3["CONF_NO"].ToString() + " with Message: " + PDCReader3["MESSAGE"].ToString().Trim() + " @ " + DateTime.Now);
                                                        strSql = "UPDATE PM_CONFIRMATIONS SET GWSTAT = @GWSTAT WHERE GWID = @GWID";

                                                        using (SqlCommand PDCCommU = new SqlCommand(strSql, PDCConn))
                                                        {
                                                            PDCCommU.Parameters.AddWithValue("@GWID", guid);
                                                            PDCCommU.Parameters.AddWithValue("@GWSTAT", "IGNORE");
                                                            PDCCommU.ExecuteNonQuery();
                                                        }

                                                    }
                                                }

                                            }
                                    }
                                }
                                // Sends the combined email the same way as type 1, with the
                                // leftover token removed.
                                if (blnNeedEmail)
                                {
                                    PDCScriptAPI.API.SendEmail(recSubj, sblMsg.Replace("[ERROR MESSAGE]", ""), PDCScriptAPI.API.GetFromGlob("EMAIL_FROM"), recEdist);
                                    Logfileout("Process_Error_Email_Log.txt", "Emailed To: " + recEdist + " @ " + DateTime.Now);
                                    Logfileout("Process_Error_Email_Log.txt", "Subject: " + recSubj);
                                    Logfileout("Process_Error_Email_Log.txt", "Body: " + sblMsg.Replace("[ERROR MESSAGE]", ""));
                                    blnEmailed = true;
                                }
                            }
                        }
                    }
                    // Mirrors type 7 against PPCC2PRETTICKET, where [ORDER] and [OPERATION] come
                    // from ORDERID and OPERATION.
                    if (strPTYP == "8")
                    {
                        strSql = "Select * from PPCC2PRETTICKET WHERE GWSTAT = 'ERROR'";
                        Logfileout("Process_Error_Email_Log.txt", strSql);

                        using (SqlCommand PDCComm = new SqlCommand(strSql, PDCConn))
                        {
                            using (SqlDataReader PDCReader3 = PDCComm.ExecuteReader())
                            {
                                // The header is fixed text, as in type 7, with the result string
                                // appended.
                                string sblMsg = "This is an Automated email from PDC Gateway \r\n Process Description: PP Upload\r\n Result Message: " + strRslt + "\r\n";
                                bool blnNeedEmail = false;
                                string recSubj = "";
                                string recEdist = "";
                                while (PDCReader3.Read())
                                {
                                    strSql = "SELECT * From [RECORDERRHNDLR] where PRID = @PRID ";
                                    using (SqlCommand PDCComm2 = new SqlCommand(strSql, PDCConn))
                                    {
                                        PDCComm2.Parameters.AddWithValue("@PRID", strPCID);
                                        using (SqlDataReader PDCReader4 = PDCComm2.ExecuteReader())
                                            while (PDCReader4.Read())
                                            {
                                                strCondition = PDCReader4["ECONDITION"].ToString().Trim();
                                                strExpValue = PDCReader4["EVALUE"].ToString().Trim();
                                                strAction = PDCReader4["ACTION"].ToString().Trim();
                                                strEmailBody = sblMsg + PDCReader4["EMAILBODY"].ToString().Trim().Replace("[ERROR MESSAGE]", PDCReader3["MESSAGE"].ToString().Trim()).Replace("[ORDER]", PDCReader3["ORDERID"].ToString()).Replace("[OPERATION]", PDCReader3["OPERATION"].ToString()).Replace("[CONF_NO]", PDCReader3["CONF_NO"].ToString()).Replace("[EMPLOYEE]", PDCReader3["PERS_NO"].ToString()).Replace("[WORKCENTER]", PDCReader3["WORK_CNTR"].ToString());

                                                // Uses the same condition set as type 7; DOES NOT
                                                // CONTAIN never matches.
                                                if (strCondition == "CONTAINS" && PDCReader3["MESSAGE"].ToString().Contains(strExpValue) || (strCondition == "EQUALS" && PDCReader3["MESSAGE"].ToString().Trim() == strExpValue || strCondition == "ANY VALUE"))
                                                {
                                                    intRecErrCnt++;

                                                    if (strAction == "EMAILNOW")
                                                    {
                                                        recSubj = PDCReader4["EMAILSUBJECT"].ToString().Trim().Replace("[SERVERNAME]", Environment.MachineName) + " @ " + DateTime.Now;
                                                        recEdist = PDCReader4["EMAILDISTID"].ToString().Trim();
                                                        PDCScriptAPI.API.SendEmail(recSubj, strEmailBody, PDCScriptAPI.API.GetFromGlob("EMAIL_FROM"), recEdist);
                                                        Logfileout("Process_Error_Email_Log.txt", "Emailed To: " + recEdist + " @ " + DateTime.Now);
                                                        Logfileout("Process_Error_Email_Log.txt", "Subject: " + recSubj);
                                                        Logfileout("Process_Error_Email_Log.txt", "Body: " + strEmailBody);
                                                        blnEmailed = true;
                                                    }
                                                    // The combined-entry numbering and slot handling
                                                    // work as in type 7.
                                                    if (strAction == "EMAILCOMBINED")
                                                    {
                                                        if (!blnNeedEmail)
                                                        {
                                                            recSubj = PDCReader4["EMAILSUBJECT"].ToString().Trim().Replace("[SERVERNAME]", Environment.MachineName) + " @ " + DateTime.Now;
                                                            recEdist = PDCReader4["EMAILDISTID"].ToString().Trim();
                                                            sblMsg += intRecErrCnt.ToString() + ") " + PDCReader4["EMAILBODY"].ToString().Trim().Replace("[ERROR MESSAGE]", PDCReader3["MESSAGE"].ToString().Trim() + "\r\n[ERROR MESSAGE] ").Replace("[ORDER]", PDCReader3["ORDERID"].ToString()).Replace("[OPERATION]", PDCReader3["OPERATION"].ToString()).Replace("[CONF_NO]", PDCReader3["CONF_NO"].ToString()).Replace("[EMPLOYEE]", PDCReader3["PERS_NO"].ToString()).Replace("[WORKCENTER]", PDCReader3["WORK_CNTR"].ToString());
                                                            blnNeedEmail = true;
                                                        }
                                                        else
                                                        {
                                                            sblMsg = sblMsg.Replace("[ERROR MESSAGE]", intRecErrCnt.ToString() + ") " + PDCReader4["EMAILBODY"].ToString().Trim().Replace("[ERROR MESSAGE]", PDCReader3["MESSAGE"].ToString().Trim() + "\r\n[ERROR MESSAGE] ")).Replace("[ORDER]", PDCReader3["ORDERID"].ToString()).Replace("[OPERATION]", PDCReader3["OPERATION"].ToString()).Replace("[CONF_NO]", PDCReader3["CONF_NO"].ToString()).Replace("[EMPLOYEE]", PDCReader3["PERS_NO"].ToString()).Replace("[WORKCENTER]", PDCReader3["WORK_CNTR"].ToString());
                                                        }
                                                    }
                                                    // The reset writes INIT and a fixed message to this
                                                    // table, keyed by GWID.
                                                    if (strAction == "RESET")
                                                    {

                                                        string guid = PDCReader3["GWID"].ToString();
                                                        Logfileout("Error_Reset_Log.txt", "Reset to INIT -- PP Confirmation #: " + PDCReader3["CONF_NO"].ToString() + " with Message: " + PDCReader3["MESSAGE"].ToString().Trim() + " @ " + DateTime.Now);
                                                        strSql = "UPDATE PPCC2PRETTICKET SET GWSTAT = @GWSTAT, MESSAGE = @MESSAGE WHERE GWID = @GWID";

                                                        using (SqlCommand PDCCommU = new SqlCommand(strSql, PDCConn))
                                                        {
                                                            PDCCommU.Parameters.AddWithValue("@GWID", guid);
                                                            PDCCommU.Parameters.AddWithValue("@GWSTAT", "INIT");
                                                            PDCCommU.Parameters.AddWithValue("@MESSAGE", "RESET by PDC Gateway Error Handler");
                                                            PDCCommU.ExecuteNonQuery();
                                                        }

                                                    }
                                                    // Sets only the status and keeps the row's MESSAGE.
                                                    if (strAction == "IGNORE")
                                                    {
                                                        string guid = PDCReader3["GWID"].ToString();
                                                        Logfileout("Error_Reset_Log.txt", "Reset to IGNORE -- PP Confirmation #: " + PDCReader3["CONF_NO"].ToString() + " with Message: " + PDCReader3["MESSAGE"].ToString().Trim() + " @ " + DateTime.Now);
                                                        strSql = "UPDATE PPCC2PRETTICKET SET GWSTAT = @GWSTAT WHERE GWID = @GWID";

                                                        using (SqlCommand PDCCommU = new SqlCommand(strSql, PDCConn))
                                                        {
                                                            PDCCommU.Parameters.AddWithValue("@GWID", guid);
                                                            PDCCommU.Parameters.AddWithValue("@GWSTAT", "IGNORE");
                                                            PDCCommU.ExecuteNonQuery();
                                                        }

                                                    }
                                                }

                                            }
                                    }
                                }
                                // Sends the combined email with the leftover token removed.
                                if (blnNeedEmail)
                                {
                                    PDCScriptAPI.API.SendEmail(recSubj, sblMsg.Replace("[ERROR MESSAGE]", ""), PDCScriptAPI.API.GetFromGlob("EMAIL_FROM"), recEdist);
                                    Logfileout("Process_Error_Email_Log.txt", "Emailed To: " + recEdist + " @ " + DateTime.Now);
                                    Logfileout("Process_Error_Email_Log.txt", "Subject: " + recSubj);
                                    Logfileout("Process_Error_Email_Log.txt", "Body: " + sblMsg.Replace("[ERROR MESSAGE]", ""));
                                    blnEmailed = true;
                                }
                            }
                        }
                    }
                }
            }

            // The summary always starts with "S" and the caller's PSID, whatever status was passed
            // in.
            if (blnEmailed)
            {
                strError = "S |" + intPSID + "| Processed Errors - EMAIL SENT - Record Error Count: " + intRecErrCnt;
            }
            else
            {
                strError = "S |" + intPSID + "| Processed Errors - No Email sent - Record Error Count: " + intRecErrCnt;
            }

            // Example: intPSID 42, an email sent and three record matches give "S |42| Processed
            // Errors - EMAIL SENT - Record Error Count: 3".
            return strError;
        }


    }
}
