/*
 * Loads one delimited text file into a database table, one row per line, driven by configuration
 * rows in the gateway database (CString). The inbound component row picks a local or SFTP source
 * file, and the STRU rows give the column names. The outbound component row gives the target
 * connection and dialect, plus the target table and key columns. For each line, the GMAP rows of
 * the translation compute one value per target column from a default, a matching source column or
 * a field script. The values are assembled into UPDATE and INSERT text: an UPDATE is tried when a
 * key column has a value, and an INSERT follows when it touched no rows. The counts are reported
 * in a status string, the file may be moved to an archive folder, and every stage logs to text
 * files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Web.Services3;
using System.Web.Services.Protocols;
using System.Data.Common;
using System.Data.SqlClient;
using MySqlConnector;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using RestSharp;
using PDCScriptAPI;

namespace GatewayController1
{
    public static partial class Program
    {
        /// <summary>
        /// Returns a status string: "N- ..." when no file is found, "E- ..." when the SFTP fetch
        /// reports failure, "S - ..." with insert and update counts on success, and an error text
        /// otherwise. intIBID selects the inbound CPNT and STRU rows, intOBID the outbound ones,
        /// and intTRID the GMAP mapping rows.
        /// </summary>
        private static string DELIM_FILE_IN_to_DB_OUT(int intIBID, int intOBID, int intTRID, int PSID, ref string strPost) {
            string sqlA;
            string FileName = "";
            string DirectoryName = "";
            string SFTPSshFingerPrint = "";
            string DTyp = "";
            string strTxtLen = "";
            string strConnect = "";
            string strReturn = "";
            string DirectoryOutLoc = "";
            string strDELI = "";
            // Replaced by the outbound row's ABNM value. "mySQL" (exact case) selects
            // MySqlConnection, and every other value uses SqlConnection. "DB2" gets its own
            // statement text branch.
            string typeType = "SQL";
            string strBlobFilter = "";
            string strSQLA = "";
            string strTXDataIn = "";
            string NodeName = "";
            string[] arrFLoc = null;
            // Set per line when a mapped target column with a non-empty value is also in KeyField;
            // it gates the UPDATE attempt.
            bool KeyFound = false;
           
            
            string FEXT = "";
            string strFONL = "";
            string strOBTable = "";
            string SFTPUsername = "", SFTPPassword = "", SFTPSDirectory = "";
           
            string BagUsed = "";
            // UpdAff counts lines whose UPDATE reported affected rows; InsAff counts lines that
            // went to the insert branch. Both appear in the success message.
            int UpdAff = 0, InsAff = 0;
            // Target column names whose STRU row has IKEY "X"; compared later against upper-cased
            // FLDD values, so they must be stored in upper case to match.
            List<string> KeyField = new List<string>();
            // Inbound field names with spaces, slashes and percent signs removed; position i is
            // paired with column i of each split line.
            List<string> MapSource = new List<string>();
            List<string> LenDestin = new List<string>();
            List<string> Specs = new List<string>();

            List<string> LenSource = new List<string>();

           
            try
            {
                // All configuration reads share this one gateway connection, which is closed
                // before the target database is opened.
                using (SqlConnection connection = new SqlConnection(CString))
                {
                    connection.Open();
                    sqlA = "SELECT * FROM CPNT where ID = @ID";
                    using (SqlCommand command = new SqlCommand(sqlA, connection))
                    {
                        command.Parameters.AddWithValue("@ID", intIBID);
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            // Each row read overwrites the settings. With an LTYP other than "1"
                            // or "5", FileName stays empty and opening the reader later throws,
                            // which the inner catch returns as its message.
                            while (reader.Read())
                            {
                                // gett the directory infor for retrieving  the export file
                                BagUsed = reader["LTYP"].ToString().Trim();
                                if (BagUsed == "1")
                                {
                                    DirectoryName = reader["CLOC"].ToString().Trim();
                                    FEXT = reader["FEXT"].ToString().Trim();
                                    DTyp = reader["CTYP"].ToString().Trim();
                                    strDELI = reader["DELI"].ToString().Trim();
                                    strFONL = reader["FONL"].ToString().Trim();
                                    // FEXT is used as a search pattern such as "*.txt"; only the
                                    // first returned file is handled per call, so a folder of
                                    // several files needs several calls.
                                    string[] flist = Directory.GetFiles(DirectoryName, FEXT);
                                    if (flist.Length > 0){
                                        FileName = flist[0];
                                    } else {
                                         strReturn = "N- No files to process";
                                        return strReturn;
                                    }
                                }
                                if (BagUsed == "5")
                                {
                                    // CLOC is split on ':' into two parts that go to the SFTP
                                    // helpers. A value without a colon makes arrFLoc[1] throw, and
                                    // the outer catch turns that into an "ERROR ..." result.
                                    arrFLoc = reader["CLOC"].ToString().Trim().Split(':');
                                    SFTPSshFingerPrint = reader["DSCR"].ToString().Trim();
                                    SFTPUsername = reader["BAG1"].ToString().Trim();
                                    SFTPPassword = reader["BAG2"].ToString().Trim();
                                    SFTPSDirectory = reader["BAG3"].ToString().Trim();
                                    FEXT = reader["FEXT"].ToString().Trim();
                                    DTyp = reader["CTYP"].ToString().Trim();
                                    strDELI = reader["DELI"].ToString().Trim();
                                    strFONL = reader["FONL"].ToString().Trim();

                                    List<string> files = GetSFTPDirectoryList(arrFLoc[0], arrFLoc[1], SFTPUsername, SFTPPassword, SFTPSshFingerPrint, SFTPSDirectory);
                                    if (files.Count() > 0){
                                        // The remote file is downloaded to LogFilePath plus its
                                        // name. GetSFTP's return is kept in DirectoryName only so
                                        // that a leading "E" can be read as failure.
                                        FileName = LogFilePath + files[0];
                                        DirectoryName = GetSFTP(FileName, arrFLoc[0], arrFLoc[1], SFTPUsername, SFTPPassword, SFTPSshFingerPrint, SFTPSDirectory + "/" + files[0]);
                                        if (DirectoryName.StartsWith("E")) { strReturn = "E- Error in SFTP process"; return strReturn; }
                                    }
                                    else
                                    {
                                        strReturn = "N- No files to process";
                                        return strReturn;
                                    }
                                }
                               
                               
                            }
                        }
                    }

                    // Structure info for Import File
                    sqlA = "SELECT NNAM, CLEN, SEQ, PNOD From STRU where STID = @STID order by seq";
                    using (SqlCommand command = new SqlCommand(sqlA, connection))
                    {
                        command.Parameters.AddWithValue("@STID", intIBID);
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // The SEQ 2 row names the record element, used as the root node of
                                // the per-line XML handed to field scripts.
                                if (reader["SEQ"].ToString() == "2")
                                {
                                    NodeName = reader["NNAM"].ToString().Trim();
                                }
                                // PNOD "1" rows are the leaf fields. Because the query orders by
                                // seq, that order must match the column order in the file.
                                if (reader["PNOD"].ToString() == "1")
                                {
                                    MapSource.Add(reader["NNAM"].ToString().Replace(" ", "").Replace("/", "").Replace("%", ""));
                                   
                                    if (reader["CLEN"] != null)
                                    {
                                        LenSource.Add(reader["CLEN"].ToString());
                                    }
                                }
                            }
                        }
                    }

                    //get the DB Out Settings
                    sqlA = "SELECT * FROM CPNT where ID = @ID";
                    using (SqlCommand command = new SqlCommand(sqlA, connection))
                    {
                        command.Parameters.AddWithValue("@ID", intOBID);
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                strConnect = reader["CLOC"].ToString().Trim();
                                // The literal "[gateway CS]" means the target is the gateway's own
                                // database, so its connection string is reused.
                                if (strConnect == "[gateway CS]") { strConnect = CString; }
                                strTxtLen = reader["DSCR"].ToString().Trim();
                                typeType = reader["ABNM"].ToString().Trim();
                                if (reader["FEXT"] != null)
                                { DirectoryOutLoc = reader["FEXT"].ToString().Trim(); }


                                if (DirectoryOutLoc == "PSID")
                                {
                                    PSID.ToString();
                                }
                                else
                                {
                                    

                                    DateTime NowDate = DateTime.Now;
                                    NowDate.ToString(DirectoryOutLoc);

                                }
                            }
                        }
                    }

                    // Build Import Filter
                    sqlA = "SELECT NNAM, CLEN, PNOD, IKEY, SEQ From STRU where STID = @STID order by seq";
                    using (SqlCommand command = new SqlCommand(sqlA, connection))
                    {
                        command.Parameters.AddWithValue("@STID", intOBID);
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                if (reader["IKEY"].ToString() == "X")
                                {
                                    KeyField.Add(reader["NNAM"].ToString());
                                    
                                }
                                //Get the control file ; mas seq =2 mean second level node in the XML
                                if (reader["SEQ"].ToString() == "2")
                                {
                                    strOBTable = reader["NNAM"].ToString().Trim();
                                }
                                if (reader["PNOD"].ToString() == "1")
                                {
                                    LenDestin.Add(reader["NNAM"].ToString());
                                    if (reader["CLEN"] != null)
                                    {
                                        Specs.Add(reader["CLEN"].ToString());
                                    }
                                }
                            }
                        }
                    } 
                    connection.Close();
                }  

                //Lets talk to SQL get input file.
                try
                {   // Open the output SQL Connection
                    // The provider is picked once for the whole file, and the later casts to
                    // MySqlConnection or SqlConnection rely on this same typeType test.
                    using (DbConnection SQLOutConnection = typeType == "mySQL" ? new MySqlConnection(strConnect) : new SqlConnection(strConnect))
                    {
                        SQLOutConnection.Open();
                        // Open the Input File
                        using (System.IO.StreamReader file = new System.IO.StreamReader(FileName))
                        {
                        //create SQL strings; string for field names; string for values; string for Where condition
                        string strSQLNames = "";
                        string strSQLVals = "";
                        string strSQLFlt = "";
                        int stAffected = 0;
                        
                        string line;
               
                        // Every line is treated as a record; there is no header skipping, so a
                        // header line is mapped and written like data.
                        while ((line = file.ReadLine()) != null)
                        {
                            bool isSkip = false;
                            // DELI holds the delimiter as a numeric character code, e.g. "44"
                            // gives ',' and "9" gives a tab. A non-numeric DELI throws here and
                            // ends the run through the inner catch.
                            string[] InData = line.Split(Convert.ToChar(Convert.ToInt16(strDELI)));

                            //Clean out strings
                            stAffected = 0;
                            strSQLNames = "";
                            strSQLVals = "";
                            strSQLFlt = "";
                            strBlobFilter = string.Empty;
                            KeyFound = false;

                            #region  XMl work

                            //Set up Xml document for Xpath retreivalon field target
                            XmlDocument doc = new XmlDocument();
                            SqlDataReader getBag = null;

                            // A fresh gateway connection re-reads the GMAP rows for intTRID on
                            // every line; each mapping row contributes at most one target column.
                            using (SqlConnection xmlConnectoin = new SqlConnection(CString))
                            {
                                xmlConnectoin.Open();

                                sqlA = "select *  from GMAP where trid = " + Convert.ToString(intTRID);
                                using (SqlCommand getXMLBag = new SqlCommand(sqlA, xmlConnectoin))
                                {
                                    getBag = getXMLBag.ExecuteReader();
                                    while (getBag.Read())
                                    {

                                        string strPathIn = "";
                                        string strDefault = getBag["DFVD"].ToString().Trim();
                                        string strProcessX = getBag["PROC"].ToString();
                                        string strFieldD = getBag["FLDD"].ToString().Trim().ToUpper();
                                        //Look for a defual value as that shuld indicating a static situation
                                        XDocument element = new XDocument(
                                          new XElement(NodeName)
                                          );
                                        // Only the first min(columns, field names) pairs are
                                        // added: extra columns are ignored, and fields beyond the
                                        // line's length are absent from the XML.
                                        for (int ms = 0; ms < InData.Count() && ms < MapSource.Count; ms++)
                                        {
                                            element.Element(NodeName).Add(new XElement(MapSource[ms].Trim().Replace(" ", "").Replace("/", "").Replace("%", ""), InData[ms])
                                            );
                                        }
                                        doc = ToXmlDocument(element);

                                        //Get the field name in the other side of the Transaltion; the field to update
                                        if (getBag["GDST"].ToString().Trim() == "no in value" && strProcessX.Trim() != "")
                                        {
                                            strDefault = ExecuteFieldScript(strProcessX.Substring(1, 9).Trim(), "", doc);
                                        }
                                        else
                                            if (getBag["FLDS"] != null && getBag["FLDS"].ToString().Trim() != "")
                                            {
                                                // read the segment feild to see if we have a match
                                                for (int ms = 0; ms < MapSource.Count; ms++)
                                                {
                                                    if (MapSource[ms].Trim().ToUpper() == getBag["FLDS"].ToString().Trim().ToUpper().Replace(" ", "").Replace("/", "").Replace("%", ""))
                                                    {
                                                        if (ms < InData.Length) { strDefault = InData[ms].Trim(); }
                                                        break;
                                                    }
                                                }
                                                // Any PROC then transforms the chosen value, with
                                                // the line's XML available to the script.
                                                if (getBag["PROC"].ToString().Trim() != "")
                                                {
                                                    strDefault = ExecuteFieldScript(strProcessX.Substring(1, 9).Trim(), strDefault, doc);
                                                }
                                            }
                                        strPathIn = strDefault;
                                        // A value of "SKIP" in any case on any mapping marks the
                                        // whole line. isSkip stays true for the remaining
                                        // mappings, and the line is neither written nor counted.
                                        if (strPathIn.Trim().ToUpper() == "SKIP") { isSkip = true; }
                                        // Every computed assignment is appended to a fixed log
                                        // path, including empty values that are then left out of
                                        // the SQL.
                                        API.Logfileout("C:\\obnolix\\TranslationSQL.txt", strFieldD + " = " + strPathIn);
                                        if (typeType == "DB2")
                                        {
                                            // An empty value drops the column from the names, the
                                            // values, the SET list and the key filter, so a target
                                            // default or the existing value applies.
                                            if (strPathIn != "")
                                            {
                                                for (int ms = 0; ms < KeyField.Count(); ms++)
                                                {
                                                    if (KeyField[ms].Trim() == strFieldD)
                                                    { KeyFound = true; strBlobFilter = strBlobFilter + " AND " + strFieldD + " = '" + strPathIn + "'"; }
                                                }
                                                strSQLNames = strSQLNames + "," + strFieldD;
                                                // CURRENT TIMESTAMP is emitted unquoted so the
                                                // database evaluates it; any other value is wrapped
                                                // in single quotes.
                                                if (strPathIn == "CURRENT TIMESTAMP")
                                                {
                                                    strSQLVals = strSQLVals + "," + "CURRENT TIMESTAMP";
                                                    strSQLFlt = strSQLFlt + "," + strFieldD + " = CURRENT TIMESTAMP";
                                                }
                                                else
                                                {
                                                    strSQLVals = strSQLVals + ",'" + strPathIn + "'";
                                                    strSQLFlt = strSQLFlt + "," + strFieldD + " = '" + strPathIn + "'";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Each fragment starts with a separator so the
                                            // statement builder can strip one prefix. E.g. columns
                                            // A=1 and B=2 give strSQLFlt ",A = '1',B = '2'" and
                                            // names ",A,B".
                                            if (strPathIn != "")
                                            {
                                                for (int ms = 0; ms < KeyField.Count(); ms++)
                                                {
                                                    if (KeyField[ms].Trim() == strFieldD)
                                                    { KeyFound = true; strBlobFilter = strBlobFilter + " AND " + OutName(typeType, strFieldD) + " = '" + OutText(typeType, strPathIn) + "'"; }
                                                }
                                                strSQLNames = strSQLNames + "," + OutName(typeType, strFieldD);
                                                // The value passed through OutText is reused for
                                                // VALUES, SET and the key filter, so all three carry
                                                // the same text.
                                                strPathIn = OutText(typeType, strPathIn);
                                                strSQLVals = strSQLVals + ",'" + strPathIn + "'";
                                                strSQLFlt = strSQLFlt + "," + OutName(typeType, strFieldD) + " = '" + strPathIn + "'";
                                            }
                                        }

                                    }
                                    getBag.Close();
                                    xmlConnectoin.Close();
                                }
                            }
                            #endregion

                            //Build Insert Verion in case Update fails i.e. row does not exist]
                            string TargetTable = "";
                            if (typeType == "DB2") { Logfileout("TranslationSQL.txt", "Set clockfile : " + TargetTable); }
                            // An UPDATE is tried only when at least one key column received a
                            // value; stAffected then holds the rows it changed.
                            if (KeyFound && isSkip == false)
                            {
                                if (typeType == "mySQL")
                                {
                                    // Substring(1) drops the leading comma of the SET list, and
                                    // Substring(4) drops " AND" from the key filter.
                                    strSQLA = "UPDATE `" + strOBTable + "` SET " + strSQLFlt.Substring(1) + " ";
                                    strSQLA = strSQLA + "WHERE " + strBlobFilter.Substring(4);
                                    using (MySqlCommand insertA = new MySqlCommand(strSQLA, (MySqlConnection)SQLOutConnection))
                                        stAffected = insertA.ExecuteNonQuery();
                                }
                                else
                                {
                                    if (typeType == "DB2")
                                    {
                                        // For DB2 the statement text is built with "CLOCTEST" in
                                        // the table name replaced, and it is written to the log
                                        // below.
                                        strSQLA = "UPDATE " + strOBTable.Replace("CLOCTEST", TargetTable) + " SET " + strSQLFlt.Substring(1) + " ";
                                        strSQLA = strSQLA + "WHERE " + strBlobFilter.Substring(4);
                                    }
                                    else
                                    {
                                        stAffected = 0;
                                        strSQLA = "UPDATE [" + strOBTable + "] SET " + strSQLFlt.Substring(1) + " ";
                                            strSQLA = strSQLA + "WHERE " + strBlobFilter.Substring(4);
                                            using (SqlCommand insertA = new SqlCommand(strSQLA, (SqlConnection)SQLOutConnection))
                                                stAffected = insertA.ExecuteNonQuery();
                                    }
                                }//END UPDATE STATEMENT

                                Logfileout("TranslationSQL.txt", strSQLA);
                                Logfileout("TranslationSQL.txt", "Aff" + stAffected.ToString());
                            }
                            // The insert branch runs when there was no key value or the UPDATE
                            // matched no rows. An insert needs at least one non-empty column.
                            if (stAffected == 0 && isSkip == false)
                            {
                                if (typeType == "mySQL" && strSQLNames != "")
                                {
                                    strSQLA = "INSERT INTO `" + strOBTable + "` (" + strSQLNames.Substring(1) + ") ";
                                    strSQLA = strSQLA + "VALUES (" + strSQLVals.Substring(1).Trim() + ") ";

                                    using (MySqlCommand insertA = new MySqlCommand(strSQLA, (MySqlConnection)SQLOutConnection))
                                        stAffected = insertA.ExecuteNonQuery();
                                }
                                else if (typeType != "DB2")
                                {
                                    if (strSQLNames != "")
                                    {
                                        // The SQL Server form brackets the table name, and the
                                        // MySQL form uses backticks; column names come from
                                        // OutName as built above.
                                        strSQLA = "INSERT INTO [" + strOBTable + "] (" + strSQLNames.Substring(1).Trim() + ") ";
                                        strSQLA = strSQLA + "VALUES (" + strSQLVals.Substring(1).Trim() + ") ";

                                        using (SqlCommand insertA = new SqlCommand(strSQLA, (SqlConnection)SQLOutConnection))
                                            stAffected = insertA.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    if (strSQLNames != "")
                                    {
                                        strSQLA = "INSERT INTO " + strOBTable.Replace("CLOCTEST", TargetTable) + " (" + strSQLNames.Substring(1) + ") ";
                                        strSQLA = strSQLA + "VALUES (" + strSQLVals.Substring(1).Trim() + ") ";
                                    }
                                }
                                Logfileout("TranslationSQL.txt", strSQLA);
                                Logfileout("TranslationSQL.txt", "Aff" + stAffected.ToString());
                                InsAff++;
                            }
                            else
                            {
                                // A line counts as updated only when its UPDATE reported affected
                                // rows and it was not skipped.
                                if (isSkip == false) { UpdAff++; }
                            }

                        }
                        }

                        // move file location if specified 
                        if (strFONL != "")
                        {
                            // Only after every line is processed is the file copied to FONL and
                            // deleted from its source. Its new name is prefixed with the current
                            // OLE Automation date number, e.g. "45123.5" plus the file name. Any
                            // exception before this point leaves the file in place, so the next
                            // call reads it again.
                            string fileLoc = Path.Combine(strFONL, DateTime.Now.ToOADate() + Path.GetFileName(FileName));
                            File.Copy(FileName, fileLoc, true);
                            File.Delete(FileName);
                        }
                        SQLOutConnection.Close();
                        
                    }//end of connect

                }
                catch (Exception e)
                {
                    // Failures while opening the target or processing lines land here. The raw
                    // exception message is returned without a prefix, the file is not moved, and
                    // rows written by earlier lines remain because each statement ran on its own.
                    Logfileout("TranslationError.txt", "Error (2) Detected during translation process DELIM_FILE_IN_to_DB_OUT @ " + DateTime.Now);
                    Logfileout("TranslationError.txt", e.Message);
                    if (e.InnerException != null)
                    {
                        Logfileout("TranslationError.txt", e.InnerException.ToString());
                    }
                    strReturn = e.Message;
                    return strReturn;
                }

                // Reached only when every line completed; the counts are per line, not per
                // affected row.
                strReturn = "S - DELIM_FILE_IN_to_DB_OUT Processed " + InsAff + " inserted records and " + UpdAff + " updated records";

            }

            catch (Exception g)
            {

                // Failures in the configuration or SFTP stage, and anything the inner handler does
                // not return, end here. The message and stack trace are logged and returned after
                // the "ERROR DELIM_FILE_IN_to_DB_OUT->" prefix.
                strTXDataIn = (g.Message + g.StackTrace);
                Logfileout("TranslationError.txt", "Error (2) Detected during translation process DELIM_FILE_IN_to_DB_OUT @ " + DateTime.Now);
                Logfileout("TranslationError.txt", strTXDataIn);

                strReturn = "ERROR DELIM_FILE_IN_to_DB_OUT->" + strTXDataIn;

            }
            return strReturn;
        }  //DELIM_FILE_IN_to_DB_OUT
    }
}
