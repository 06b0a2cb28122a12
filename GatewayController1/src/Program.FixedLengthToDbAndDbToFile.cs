/*
 * Two batch translations and a script helper, all driven by configuration rows that are read over
 * CString. FIXEDLENGTH_FILE_IN_to_DB_OUT reads CPNT and STRU rows for the inbound and outbound
 * ids, then cuts each line of a fixed-width file into fields. It maps the fields to destination
 * columns through the GMAP rows for the translation id, optionally passing them through
 * ExecuteFieldScript, and writes each line as an UPDATE keyed on the IKEY "X" columns, or as an
 * INSERT when nothing matched. DB_IN_to_FILE_OUT runs a query against a source database and writes
 * each result row as a delimited or fixed-width line using the same GMAP mapping. It can stamp a
 * GWSTAT column per row, and it can hand the finished file to SendSFTP before archiving or
 * deleting it. Both methods return a status string; most paths start it with "S", "N", "E" or
 * "ERROR".
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Data.Common;
using System.Data.SqlClient;
using MySqlConnector;
using System.IO;


using System.Data;
using System.Runtime.Remoting;

using WinSCP;


namespace GatewayController1
{
    public static partial class Program
    {

        #region Fixed Length File to Database

        /// <summary>
        /// Copies a fixed-width file into a table. intIBID names the inbound CPNT row and STRU
        /// layout, intOBID the outbound ones, and intTRID selects the GMAP rows. PSID replaces the
        /// date stamp when the outbound FEXT is "PSID". Configuration is read first on one
        /// connection and closed before any file line is processed. After that, each line reopens
        /// CString to read the mapping again. The result is a summary string, an "N-" or "E-"
        /// string from the fetch step, the bare exception message from the row loop, or an "ERROR"
        /// string with a stack trace.
        /// </summary>
        private static string FIXEDLENGTH_FILE_IN_to_DB_OUT(int intIBID, int intOBID, int intTRID, int PSID, ref string strPost)
        {

            string sql;
            string DB_IN_IOC = "";
            string SQL_TABL = "";
            string PATH = "";
            string PFIX = "";
            string DELE = "";
            string FLAGS = "";
            string clockfield = "";

            string DB_IN_PATH = "";
            string DB_IN_DSCR = "";
            string DB_IN_BAG1 = "";
            string DB_IN_BAG2 = "";
            string DB_IN_BAG3 = "";
            string[] DB_IN_PATH_VECTOR = null;

            string DB_OUT_PATH = "";
            string DB_OUT_PFIX = "";
            // Replaced by the outbound CPNT ABNM value. Only the exact strings "mySQL" and "DB2"
            // are treated specially; every other value, including this default, uses SqlConnection
            // with bracketed names.
            string DB_OUT_POST = "SQL";
            string DB_OUT_TABL = "";
            bool boolUpdate = false;
            string clockfile = "";


            string ValueSeperator;


            // These counters are reported in the summary. A line lands in insertCount when its
            // UPDATE affected no rows or was not attempted; otherwise it lands in updateCount.
            int insertCount = 0;
            int updateCount = 0;


            string strValue;
            string FieldDest;
            string FieldSource;
            string FieldValue;
            string StoreProc;

            string SQLInsert_FIELDS;
            string SQLUpdate_SET;
            string SQLInsert_VALUES;
            string SQLFilter;
            string strResults;

            // These two lists are filled from the inbound STRU rows with PNOD 1, in seq order, and
            // are paired by index. Entry k gives the name and width of the k-th slice of every
            // file line.
            List<string> DB_IN_FIELD_NAME_COL = new List<string>();
            List<string> DB_IN_FIELD_SIZE_COL = new List<string>();
            // Holds the outbound STRU field names flagged IKEY "X". A mapped destination whose
            // name equals one of these entries becomes part of the UPDATE's WHERE clause.
            List<string> DB_IN_FIELD_NAME_SWL = new List<string>();

            List<string> DB_IN_FIELD_IN_NAME_COL = new List<string>();
            List<string> DB_IN_FIELD_IN_SIZE_COL = new List<string>();

            int k = 0;
            int p = 0;

            Int32 iCurField = 0;


            try
            {

                // All four configuration queries share this one connection on CString. It is
                // closed before the target connection is opened.
                using (SqlConnection pdcConn = new SqlConnection(CString))
                {
                    pdcConn.Open();
                    sql = "SELECT * FROM CPNT where ID = @ID";

                    using (SqlCommand pdcCommand1 = new SqlCommand(sql, pdcConn))
                    {
                        pdcCommand1.Parameters.AddWithValue("@ID", intIBID);
                        using (SqlDataReader pdcReader1 = pdcCommand1.ExecuteReader())
                        {
                            // Every matching row is visited, so if more than one CPNT row has this
                            // ID, the last row's values win.
                            while (pdcReader1.Read())
                            {
                                DB_IN_IOC = pdcReader1["LTYP"].ToString().Trim();
                                // With LTYP "1" the input is a local file, and FEXT is used as a
                                // literal file name. For example, CLOC "C:\in" and FEXT
                                // "orders.txt" give "C:\in\orders.txt".
                                if (DB_IN_IOC == "1")
                                {
                                    PATH = pdcReader1["CLOC"].ToString().Trim();
                                    PFIX = pdcReader1["FEXT"].ToString().Trim();
                                    FLAGS = pdcReader1["CTYP"].ToString().Trim();
                                    ValueSeperator = pdcReader1["DELI"].ToString().Trim();
                                    DB_IN_PATH = PATH + "\\" + PFIX;
                                }
                                // With LTYP "5" the file is fetched before it is read. CLOC must
                                // contain a ':' so that both parts exist; with no ':' the [1]
                                // index throws and the outer catch returns an "ERROR" string. Here
                                // FEXT is a DateTime format, so the local copy is LogFilePath
                                // followed by the current time formatted by FEXT.
                                if ((DB_IN_IOC == "5"))
                                {
                                    DB_IN_PATH_VECTOR = pdcReader1["CLOC"].ToString().Trim().Split(':');
                                    DB_IN_DSCR = pdcReader1["DSCR"].ToString().Trim();
                                    DB_IN_BAG1 = pdcReader1["BAG1"].ToString().Trim();
                                    DB_IN_BAG2 = pdcReader1["BAG2"].ToString().Trim();
                                    DB_IN_BAG3 = pdcReader1["BAG3"].ToString().Trim();
                                    PFIX = pdcReader1["FEXT"].ToString().Trim();
                                    FLAGS = pdcReader1["CTYP"].ToString().Trim();
                                    DELE = pdcReader1["DELI"].ToString().Trim();
                                    DB_IN_PATH = (LogFilePath + DateTime.Now.ToString(PFIX));
                                    // An empty listing ends the whole method at once with "N- No
                                    // files to process". The later STRU and outbound reads do not
                                    // run, and the using blocks dispose the open reader and
                                    // connection.
                                    List<string> files = GetSFTPDirectoryList(DB_IN_PATH_VECTOR[0], DB_IN_PATH_VECTOR[1], DB_IN_BAG1, DB_IN_BAG2, DB_IN_DSCR, DB_IN_BAG3);
                                    if (files.Count == 0) { return "N- No files to process"; }
                                    // Only files[0] is downloaded, from the BAG3 directory joined
                                    // with "/", into DB_IN_PATH. Any result starting with "E"
                                    // aborts with a fixed error string, and the detail is not
                                    // kept.
                                    if (GetSFTP(DB_IN_PATH, DB_IN_PATH_VECTOR[0], DB_IN_PATH_VECTOR[1], DB_IN_BAG1, DB_IN_BAG2, DB_IN_DSCR, DB_IN_BAG3 + "/" + files[0]).StartsWith("E")) { return "E- Error in SFTP process"; }
                                }

                            }
                        }
                    }

                    // Reads the inbound layout. Ordering by seq matters because the widths are
                    // summed in this order to find each field's offset in a line.
                    sql = "SELECT NNAM, CLEN, SEQ, PNOD From STRU where STID = @STID order by seq";

                    using (SqlCommand pdcCommand1 = new SqlCommand(sql, pdcConn))
                    {
                        pdcCommand1.Parameters.AddWithValue("@STID", intIBID);
                        using (SqlDataReader pdcReader1 = pdcCommand1.ExecuteReader())
                        {
                            while (pdcReader1.Read())
                            {
                                // The name on the SEQ 2 row becomes clockfield, the root element
                                // of the XML that is built for scripts. It must be a valid XML
                                // name, or building the XDocument throws.
                                if (pdcReader1["SEQ"].ToString() == "2")
                                {
                                    clockfield = pdcReader1["NNAM"].ToString().Trim();
                                }

                                if ((pdcReader1["PNOD"].ToString() == "1"))
                                {
                                    DB_IN_FIELD_NAME_COL.Add(pdcReader1["NNAM"].ToString());
                                    if ((pdcReader1["CLEN"] != null))
                                    {
                                        DB_IN_FIELD_SIZE_COL.Add(pdcReader1["CLEN"].ToString());
                                    }
                                }
                            }
                        }
                    }

                    // Reads the outbound component. CLOC is the target connection string, and the
                    // placeholder "[gateway CS]" is swapped for CString so that the gateway's own
                    // database can be the target.
                    sql = "SELECT * FROM CPNT where ID = @ID";

                    using (SqlCommand pdcCommand1 = new SqlCommand(sql, pdcConn))
                    {

                        pdcCommand1.Parameters.AddWithValue("@ID", intOBID);
                        using (SqlDataReader pdcReader1 = pdcCommand1.ExecuteReader())
                        {
                            while (pdcReader1.Read())
                            {
                                SQL_TABL = pdcReader1["CLOC"].ToString().Trim();
                                if (SQL_TABL == "[gateway CS]")
                                {
                                    SQL_TABL = CString;
                                }
                                DB_OUT_PATH = pdcReader1["DSCR"].ToString().Trim();
                                DB_OUT_POST = pdcReader1["ABNM"].ToString().Trim();
                                if (pdcReader1["FEXT"] != null)
                                {
                                    DB_OUT_PFIX = pdcReader1["FEXT"].ToString().Trim();
                                }

                                // clockfile is either the PSID number or the current time
                                // formatted by FEXT. For example, FEXT "yyyyMMdd" yields eight
                                // date digits. It is used only to replace "CLOCTEST" in DB2 table
                                // names and in a DB2 log line.
                                if ((DB_OUT_PFIX == "PSID"))
                                {
                                    clockfile = PSID.ToString();
                                }
                                else
                                {
                                    clockfile = DateTime.Now.ToString(DB_OUT_PFIX);
                                }

                            }
                        }
                    }

                    // Reads the outbound layout. IKEY "X" marks the key columns, and the SEQ 2 row
                    // supplies DB_OUT_TABL, the destination table name.
                    sql = "SELECT NNAM, CLEN, PNOD, IKEY, SEQ From STRU where STID = @STID order by seq";


                    using (SqlCommand pdcCommand1 = new SqlCommand(sql, pdcConn))
                    {
                        pdcCommand1.Parameters.AddWithValue("@STID", intOBID);
                        using (SqlDataReader pdcReader1 = pdcCommand1.ExecuteReader())
                        {
                            while (pdcReader1.Read())
                            {
                                if ((pdcReader1["IKEY"].ToString() == "X"))
                                {
                                    DB_IN_FIELD_NAME_SWL.Add(pdcReader1["NNAM"].ToString());
                                }

                                if (pdcReader1["SEQ"].ToString() == "2")
                                {
                                    DB_OUT_TABL = pdcReader1["NNAM"].ToString().Trim();
                                }

                                if ((pdcReader1["PNOD"].ToString() == "1"))
                                {
                                    DB_IN_FIELD_IN_NAME_COL.Add(pdcReader1["NNAM"].ToString());
                                    if ((pdcReader1["CLEN"] != null))
                                    {
                                        DB_IN_FIELD_IN_SIZE_COL.Add(pdcReader1["CLEN"].ToString());
                                    }
                                }


                            }
                        }
                    }




                    pdcConn.Close();

                }
                // Retrieved Destination Table
                // Retrieved Source Fields
                // Retrieved Destination Fields

                string strFileLine;
                string[] strFields;
                int TotalFieldListLen;
                int FieldLen;
                Int32 dupMatchCount = 0;


                try
                {
                    // Picks the provider from DB_OUT_POST. Only an exact, case-sensitive "mySQL"
                    // gets MySqlConnection; DB2 and every other value open a SqlConnection on
                    // SQL_TABL.
                    using (DbConnection pdcConnTarget = DB_OUT_POST == "mySQL" ? new MySqlConnection(SQL_TABL) : new SqlConnection(SQL_TABL))
                    {
                        pdcConnTarget.Open();
                        using (StreamReader objReader = new StreamReader(DB_IN_PATH))
                        {

                            // Each line of the input file is one record. There is no header
                            // skipping, so every line, including blank lines, goes through
                            // slicing.
                            while (((strFileLine = objReader.ReadLine()) != null))
                            {
                                // The array has one slot more than there are fields; only the
                                // first Count slots are filled.
                                strFields = new string[(DB_IN_FIELD_NAME_COL.Count + 1)];
                                TotalFieldListLen = 0;
                                // Slices the line by cumulative width. With widths 5, 3 and 10,
                                // the slices are Substring(0,5), Substring(5,3) and
                                // Substring(8,10). A line shorter than the sum of the widths, or a
                                // CLEN that is not numeric, throws into the inner catch, which
                                // stops all remaining lines.
                                for (k = 0; k <= (Convert.ToInt16(DB_IN_FIELD_NAME_COL.Count) - 1); k++)
                                {
                                    FieldLen = Convert.ToInt16(DB_IN_FIELD_SIZE_COL[k]);
                                    strFields[k] = strFileLine.Substring(TotalFieldListLen, FieldLen);
                                    TotalFieldListLen = (TotalFieldListLen + FieldLen);
                                }


                                // The statement fragments and flags are reset per line, so each
                                // line produces its own UPDATE or INSERT.
                                dupMatchCount = 0;
                                boolUpdate = false;
                                SQLInsert_FIELDS = "";
                                SQLUpdate_SET = "";
                                SQLInsert_VALUES = "";

                                SQLFilter = "";


                                XmlDocument doc = new XmlDocument();
                                SqlDataReader pdcReader2 = null;

                                // A separate connection on CString is opened for every file line,
                                // and all GMAP rows for intTRID are read again each time.
                                using (SqlConnection pdcConn = new SqlConnection(CString))
                                {

                                    pdcConn.Open();

                                    sql = "select *  from GMAP where trid = " + Convert.ToString(intTRID);
                                    using (SqlCommand pdcCommand2 = new SqlCommand(sql, pdcConn))
                                    {

                                        pdcReader2 = pdcCommand2.ExecuteReader();
                                        while (pdcReader2.Read())
                                        {
                                            // FLDD is uppercased, so it matches IKEY names only
                                            // when those are stored in upper case, because the SWL
                                            // entries are only trimmed. DFVD is the value a field
                                            // keeps when neither the script nor the source branch
                                            // replaces it.
                                            strValue = "";
                                            FieldDest = pdcReader2["FLDD"].ToString().Trim().ToUpper();
                                            FieldValue = pdcReader2["DFVD"].ToString().Trim();
                                            StoreProc = pdcReader2["PROC"].ToString();


                                            // The XML is rebuilt for every GMAP row. It has a
                                            // clockfield root and one child per inbound field
                                            // holding the untrimmed slice, so a script sees the
                                            // whole line. Inbound field names must be valid XML
                                            // element names.
                                            XDocument xdoc = new XDocument(
                                                new XElement(clockfield));
                                            for (k = 0; (k <= (DB_IN_FIELD_NAME_COL.Count - 1)); k++)
                                            {
                                                xdoc.Element(clockfield).Add(new XElement(DB_IN_FIELD_NAME_COL[k].Trim(), strFields[k]));
                                            }

                                            doc = ToXmlDocument(xdoc);


                                            // GDST "no in value" together with a non-blank PROC
                                            // makes the field purely scripted: the script gets an
                                            // empty input value and only the XML of the line.
                                            if (pdcReader2["GDST"].ToString().Trim() == "no in value" && pdcReader2["PROC"].ToString().Trim() != "")
                                            {
                                                // The script ID is the nine characters after the
                                                // first character of PROC, trimmed. For example,
                                                // "x42       " gives "42". A PROC shorter than ten
                                                // characters throws.
                                                FieldValue = ExecuteFieldScript(StoreProc.Substring(1, 9).Trim(), "", doc);
                                            }
                                            else if (pdcReader2["FLDS"] != null && pdcReader2["FLDS"].ToString().Trim() != "")
                                            {
                                                FieldSource = pdcReader2["FLDS"].ToString().Trim().ToUpper();
                                                for (p = 0; (p <= (DB_IN_FIELD_NAME_COL.Count - 1)); p++)
                                                {
                                                    if (DB_IN_FIELD_NAME_COL[p].Trim().ToUpper() == FieldSource)
                                                    {
                                                        FieldValue = strFields[p].Trim();
                                                        break;
                                                    }
                                                }
                                                if (pdcReader2["PROC"].ToString().Trim() != "")
                                                {
                                                    FieldValue = ExecuteFieldScript(StoreProc.Substring(1, 9).Trim(), FieldValue, doc);
                                                }

                                            }
                                            strValue = FieldValue;

                                            // Every mapped value is logged to a fixed absolute
                                            // path through PDCScriptAPI.API.Logfileout, not to the
                                            // TranslationSQL.txt used elsewhere in this method.
                                            PDCScriptAPI.API.Logfileout("C:\\obnolix\\TranslationSQL.txt", FieldDest + " = " + strValue);


                                            // In the DB2 branch, names and values go into the text
                                            // as they are, wrapped in single quotes. The exception
                                            // is the literal value "CURRENT TIMESTAMP", which
                                            // stays unquoted so that the database evaluates it.
                                            if (DB_OUT_POST == "DB2")
                                            {
                                                // An empty value drops the field from the INSERT
                                                // list, the SET list and the key filter alike. An
                                                // empty key therefore never triggers an update.
                                                if (strValue != "")
                                                {
                                                    for (iCurField = 0; (iCurField <= (DB_IN_FIELD_NAME_SWL.Count - 1)); iCurField++)
                                                    {
                                                        if (DB_IN_FIELD_NAME_SWL[iCurField].Trim() == FieldDest)
                                                        {
                                                            boolUpdate = true;
                                                            // Every key builds " AND NAME = 'v'". The leading "
                                                            // AND" is stripped later with Substring(4), so two
                                                            // keys A=1 and B=2 end up as " A = '1' AND B = '2'".
                                                            SQLFilter = (SQLFilter + (" AND " + (FieldDest + (" = '" + (strValue + "'")))));

                                                        }
                                                    }

                                                    //  Field list for Insert or Key Test for Update



                                                    SQLInsert_FIELDS = SQLInsert_FIELDS + "," + FieldDest;
                                                    if (strValue == "CURRENT TIMESTAMP")
                                                    {
                                                        SQLInsert_VALUES = SQLInsert_VALUES + ",CURRENT TIMESTAMP";
                                                        SQLUpdate_SET = SQLUpdate_SET + "," + FieldDest + " = CURRENT TIMESTAMP";
                                                    }
                                                    else
                                                    {
                                                        SQLInsert_VALUES = (SQLInsert_VALUES + (",'" + (strValue + "'")));
                                                        SQLUpdate_SET = (SQLUpdate_SET + ("," + (FieldDest + (" = '" + (strValue + "'")))));
                                                    }

                                                }
                                            }
                                            else
                                            {
                                                // In the non-DB2 branch, names go through OutName
                                                // and values through OutText, chosen by DB_OUT_POST.
                                                // The key filter, the INSERT lists and the SET list
                                                // all use the same formatting.
                                                if (strValue != "")
                                                {
                                                    for (iCurField = 0; (iCurField <= (DB_IN_FIELD_NAME_SWL.Count - 1)); iCurField++)
                                                    {
                                                        if (DB_IN_FIELD_NAME_SWL[iCurField].Trim() == FieldDest)
                                                        {
                                                            boolUpdate = true;
                                                            SQLFilter = (SQLFilter + (" AND " + (OutName(DB_OUT_POST, FieldDest) + (" = '" + (OutText(DB_OUT_POST, strValue) + "'")))));
                                                        }
                                                    }
                                                    //  Field list for Insert or Key Test for Update
                                                    SQLInsert_FIELDS = (SQLInsert_FIELDS + ("," + OutName(DB_OUT_POST, FieldDest)));
                                                    // strValue is reassigned to its formatted form so
                                                    // that the VALUES list and the SET list use
                                                    // identical text.
                                                    strValue = OutText(DB_OUT_POST, strValue);
                                                    SQLInsert_VALUES = (SQLInsert_VALUES + (",'" + (strValue + "'")));
                                                    SQLUpdate_SET = (SQLUpdate_SET + ("," + OutName(DB_OUT_POST, FieldDest) + (" = '" + (strValue + "'"))));
                                                }
                                            }
                                        }

                                        // The reader is not in a using block, so it is closed here
                                        // before the connection.
                                        pdcReader2.Close();
                                        pdcConn.Close();
                                    }
                                }
                                if (DB_OUT_POST == "DB2")
                                {
                                    Logfileout("TranslationSQL.txt", "Set clockfile : " + clockfile);
                                }

                                // An UPDATE is tried only when at least one key field had a
                                // non-empty value. Substring(1) removes the leading comma from the
                                // SET list; for example, ",A = '1',B = '2'" becomes "A = '1',B =
                                // '2'".
                                if (boolUpdate == true)
                                {
                                    if (DB_OUT_POST == "mySQL")
                                    {
                                        sql = ("UPDATE `" + (DB_OUT_TABL + ("` SET " + (SQLUpdate_SET.Substring(1) + " "))));
                                        sql = sql + ("WHERE " + SQLFilter.Substring(4));

                                        using (MySqlCommand pdcCommandY = new MySqlCommand(sql, (MySqlConnection)pdcConnTarget))
                                        {
                                            // The number of affected rows decides what happens
                                            // next. Any non-zero count skips the INSERT and counts
                                            // the line as an update.
                                            dupMatchCount = pdcCommandY.ExecuteNonQuery();
                                        }
                                    }
                                    else if (DB_OUT_POST == "DB2")
                                    {
                                        // For DB2, every "CLOCTEST" in the table name is replaced
                                        // by clockfile, so one configured name can address a table
                                        // per date or per PSID.
                                        sql = ("UPDATE " + (DB_OUT_TABL.Replace("CLOCTEST", clockfile) + (" SET " + (SQLUpdate_SET.Substring(1) + " "))));
                                        sql = sql + "WHERE " + SQLFilter.Substring(4);
                                    }
                                    else
                                    {
                                        sql = ("UPDATE [" + (DB_OUT_TABL + ("] SET " + (SQLUpdate_SET.Substring(1) + " "))));
                                        sql = sql + ("WHERE " + SQLFilter.Substring(4));

                                        using (SqlCommand iomSQLCommand = new SqlCommand(sql, (SqlConnection)pdcConnTarget))
                                        {
                                            dupMatchCount = iomSQLCommand.ExecuteNonQuery();
                                        }
                                    }
                                    Logfileout("TranslationSQL.txt", sql);

                                }
                                // An INSERT follows when the UPDATE matched nothing or was never
                                // attempted. Each dialect skips the statement when no field had a
                                // value.
                                if (dupMatchCount == 0)
                                {
                                    if ((DB_OUT_POST == "mySQL") && (SQLInsert_FIELDS != ""))
                                    {
                                        sql = ("INSERT INTO `" + (DB_OUT_TABL + ("` (" + (SQLInsert_FIELDS.Substring(1) + ") "))));
                                        sql = (sql + ("VALUES (" + (SQLInsert_VALUES.Substring(1).Trim() + ") ")));

                                        using (MySqlCommand pdcCommandX = new MySqlCommand(sql, (MySqlConnection)pdcConnTarget))
                                        {
                                            dupMatchCount = pdcCommandX.ExecuteNonQuery();
                                        }
                                    }
                                    else if (DB_OUT_POST == "DB2")
                                    {
                                        if ((SQLInsert_FIELDS != ""))
                                        {
                                            sql = ("INSERT INTO " + (DB_OUT_TABL.Replace("CLOCTEST", clockfile) + (" (" + (SQLInsert_FIELDS.Substring(1) + ") "))));
                                            sql = (sql + ("VALUES (" + (SQLInsert_VALUES.Substring(1).Trim() + ") ")));
                                        }

                                    }

                                    else if ((SQLInsert_FIELDS != ""))
                                    {
                                        sql = ("INSERT INTO [" + (DB_OUT_TABL + ("] (" + (SQLInsert_FIELDS.Substring(1).Trim() + ") "))));
                                        sql = (sql + ("VALUES (" + (SQLInsert_VALUES.Substring(1).Trim() + ") ")));

                                        using (SqlCommand iomSQLCommandX = new SqlCommand(sql, (SqlConnection)pdcConnTarget))
                                        {
                                            dupMatchCount = iomSQLCommandX.ExecuteNonQuery();
                                        }
                                    }

                                    Logfileout("TranslationSQL.txt", sql);

                                    insertCount = insertCount + 1;
                                }

                                else
                                {
                                    updateCount = (updateCount + 1);
                                }
                            }
                        }

                        pdcConnTarget.Close();
                    }

                    // The success summary is returned only when every line of the file went
                    // through without an exception.
                    strResults = "S - FIXEDLENGTH_FILE_IN_to_DB_OUT Processed " + insertCount + " inserted records and " + updateCount + " updated records";
                }
                catch (Exception exc)
                {
                    Logfileout("TranslationError.txt", "Error (2) Detected during translation process FIXEDLENGTH_FILE_IN_to_DB_OUT @ " + DateTime.Now);
                    Logfileout("TranslationError.txt", exc.Message);
                    if (exc.InnerException != null)
                    {
                        Logfileout("TranslationError.txt", exc.InnerException.ToString());
                    }

                    strResults = exc.Message;
                }





            }
            catch (Exception exc)
            {
                // The outer catch covers configuration reads, the fetch step and bad CLOC values.
                // It adds the stack trace to the returned "ERROR" string.
                string errorResults = exc.Message + exc.StackTrace;
                Logfileout("TranslationError.txt", "Error (2) Detected during translation process FIXEDLENGTH_FILE_IN_to_DB_OUT @ " + DateTime.Now);
                Logfileout("TranslationError.txt", errorResults);

                strResults = "ERROR FIXEDLENGTH_FILE_IN_to_DB_OUT->" + errorResults;

            }

            return strResults;
        }



        #endregion


        #region Database to File

        /// <summary>
        /// Writes the result of a source query to a file. The inbound CPNT row gives the connection
        /// string (CLOC), the default query (DSCR) and the GWSTAT stamp format (FEXT). The outbound
        /// CPNT row and STRU layout give the destination and the column order and widths. A
        /// non-null strPost replaces the configured query text. The file is always created, is
        /// deleted again when no rows came back, and is optionally sent through SendSFTP, then
        /// archived or deleted.
        /// </summary>
        private static string DB_IN_to_FILE_OUT(int intIBID, int intOBID, int intTRID, int PSID, ref string strPost)
        {
            string sql;
            string DB_SQL_TABL = "";
            string PATH = "";
            string PFIX = "";
            string POST = "";
            string DELE = "";
            string BAG1 = "";
            string BAG2 = "";
            string BAG3 = "";
            string DB_IN_POST = "";
            string strFONLOut = "";
            string[] DB_IN_PATH_VECTOR = null;

            string DB_OUT_IOC = "";
            string DB_OUT_DSCR = "";
            string DB_OUT_PATH = "";

            List<string> DB_OUT_FIELD_NAME_COLL = new List<string>();
            List<string> DB_OUT_FIELD_SIZE_COLL = new List<string>();


            string ClockTable = "";


            int RecordCount = 0;
            bool ignoreLine = false;


            string strDB_TABL = "";
            string strSQL;

            string SQLPostValue = "";

            string clockfile = "";
            string clockID;

            string FieldValue;
            string FieldDest;
            string FieldSource;
            string StoreProc;
            string strInValue;
            int k;
            int p;
            int intFieldLen;
            string strResults;



            try
            {

                using (SqlConnection BPdcConn = new SqlConnection(CString))
                {
                    BPdcConn.Open();
                    sql = "SELECT * FROM CPNT where ID = @ID";

                    using (SqlCommand pdcCommand1 = new SqlCommand(sql, BPdcConn))
                    {
                        pdcCommand1.Parameters.AddWithValue("@ID", intIBID);
                        using (SqlDataReader pdcReader1 = pdcCommand1.ExecuteReader())
                        {
                            while (pdcReader1.Read())
                            {
                                // "[gateway CS]" in CLOC means the source database is the
                                // gateway's own CString database.
                                DB_SQL_TABL = pdcReader1["CLOC"].ToString().Trim();
                                if (DB_SQL_TABL == "[gateway CS]")
                                {
                                    DB_SQL_TABL = CString;
                                }
                                strDB_TABL = pdcReader1["DSCR"].ToString().Trim();
                                DB_IN_POST = pdcReader1["ABNM"].ToString().Trim();
                                if (pdcReader1["FEXT"] != null)
                                {
                                    SQLPostValue = pdcReader1["FEXT"].ToString().Trim();
                                }

                                // clockfile is the value written to GWSTAT for every exported row:
                                // the PSID number when FEXT is "PSID", otherwise the current time
                                // formatted by FEXT. An empty FEXT turns the stamping off
                                // entirely.
                                if (SQLPostValue == "PSID")
                                {
                                    clockfile = PSID.ToString();
                                }
                                else
                                {
                                    clockfile = DateTime.Now.ToString(SQLPostValue);
                                }




                            }
                        }
                    }

                    // The SEQ 2 row of the inbound layout supplies ClockTable. It serves as the
                    // root element of the script XML and as the table that receives the GWSTAT
                    // update.
                    sql = "SELECT NNAM From STRU where STID = @STID and seq = @SEQ";


                    using (SqlCommand pdcCommand1 = new SqlCommand(sql, BPdcConn))
                    {
                        pdcCommand1.Parameters.AddWithValue("@STID", intIBID);
                        pdcCommand1.Parameters.AddWithValue("@SEQ", 2);
                        using (SqlDataReader pdcReader1 = pdcCommand1.ExecuteReader())
                        {
                            while (pdcReader1.Read())
                            {
                                ClockTable = pdcReader1["NNAM"].ToString().Trim();
                            }


                        }
                    }

                    sql = "SELECT * FROM CPNT where ID = @ID";

                    using (SqlCommand pdcCommand1 = new SqlCommand(sql, BPdcConn))
                    {

                        pdcCommand1.Parameters.AddWithValue("@ID", intOBID);
                        using (SqlDataReader pdcReader1 = pdcCommand1.ExecuteReader())
                        {
                            while (pdcReader1.Read())
                            {
                                DB_OUT_IOC = pdcReader1["LTYP"].ToString().Trim();
                                // With LTYP "1" the file is written to CLOC joined with the
                                // current time formatted by FEXT. CTYP becomes POST and chooses
                                // the line format; DELI holds the delimiter as a numeric character
                                // code.
                                if (DB_OUT_IOC == "1")
                                {
                                    PATH = pdcReader1["CLOC"].ToString().Trim();
                                    PFIX = pdcReader1["FEXT"].ToString().Trim();
                                    POST = pdcReader1["CTYP"].ToString().Trim();
                                    DELE = pdcReader1["DELI"].ToString().Trim();
                                    DB_OUT_PATH = (PATH + ("\\" + DateTime.Now.ToString(PFIX)));
                                }
                                // With LTYP "5" the file is first written under LogFilePath and
                                // sent after the loop. CLOC must hold two ':'-separated parts for
                                // SendSFTP, and FONL, when not blank, is the directory where the
                                // local file is archived.
                                if ((DB_OUT_IOC == "5"))
                                {
                                    DB_IN_PATH_VECTOR = pdcReader1["CLOC"].ToString().Trim().Split(':');
                                    DB_OUT_DSCR = pdcReader1["DSCR"].ToString().Trim();
                                    BAG1 = pdcReader1["BAG1"].ToString().Trim();
                                    BAG2 = pdcReader1["BAG2"].ToString().Trim();
                                    BAG3 = pdcReader1["BAG3"].ToString().Trim();
                                    strFONLOut = pdcReader1["FONL"].ToString().Trim();
                                    PFIX = pdcReader1["FEXT"].ToString().Trim();
                                    POST = pdcReader1["CTYP"].ToString().Trim();
                                    DELE = pdcReader1["DELI"].ToString().Trim();
                                    DB_OUT_PATH = (LogFilePath + DateTime.Now.ToString(PFIX));
                                }

                            }


                        }
                    }

                    // Only the outbound STRU rows with PNOD 1 define output columns, in seq order.
                    // Widths pair with names by index and are used only in fixed-width mode.
                    sql = "SELECT NNAM, CLEN From STRU where STID = @STID and PNOD = @PNOD order by seq";

                    using (SqlCommand pdcCommand1 = new SqlCommand(sql, BPdcConn))
                    {

                        pdcCommand1.Parameters.AddWithValue("@STID", intOBID);
                        pdcCommand1.Parameters.AddWithValue("@PNOD", 1);
                        using (SqlDataReader pdcReader1 = pdcCommand1.ExecuteReader())
                        {
                            while (pdcReader1.Read())
                            {
                                DB_OUT_FIELD_NAME_COLL.Add(pdcReader1["NNAM"].ToString());
                                if (pdcReader1["CLEN"] != null)
                                {
                                    DB_OUT_FIELD_SIZE_COLL.Add(pdcReader1["CLEN"].ToString());
                                }
                            }


                        }
                    }
                    BPdcConn.Close();
                }


                // A caller-supplied strPost takes priority over the DSCR query stored on the
                // inbound component.
                if (strPost == null)
                {
                    strSQL = strDB_TABL;
                }
                else
                {
                    strSQL = strPost;
                }


                try
                {

                    using (SqlConnection BPdcConn = new SqlConnection(DB_SQL_TABL))
                    {
                        using (SqlCommand BOMSQLCommand = new SqlCommand(strSQL, BPdcConn))
                        {
                            BPdcConn.Open();
                            using (SqlDataReader BOMSQLReader = BOMSQLCommand.ExecuteReader())
                            {
                                // Opening the StreamWriter creates or overwrites the output file
                                // before any row is read. That is why a zero-row run has to delete
                                // the file afterwards.
                                using (StreamWriter BFileStream = new StreamWriter(DB_OUT_PATH))
                                {
                                    while ((BOMSQLReader.Read()))
                                    {
                                        ignoreLine = false;
                                        StringBuilder fileLineBuilder = new StringBuilder();
                                        // Builds one output line from the outbound field list.
                                        // Each field is looked up in GMAP separately, so a run
                                        // costs one extra connection and query per field per
                                        // source row.
                                        for (k = 0; (k <= (DB_OUT_FIELD_NAME_COLL.Count - 1)); k++)
                                        {
                                            FieldDest = DB_OUT_FIELD_NAME_COLL[k].Trim();

                                            FieldValue = "";

                                            using (SqlConnection WpdcConn = new SqlConnection(CString))
                                            {
                                                WpdcConn.Open();
                                                // Only the first GMAP row for this TRID and FLDD is
                                                // used. A field with no GMAP row writes an empty
                                                // value.
                                                sql = "select *  from GMAP where TRID = @TRID and FLDD = @FLDD";
                                                using (SqlCommand pdcCommand2 = new SqlCommand(sql, WpdcConn))
                                                {
                                                    pdcCommand2.Parameters.AddWithValue("@TRID", intTRID);
                                                    pdcCommand2.Parameters.AddWithValue("@FLDD", FieldDest);
                                                    using (SqlDataReader pdcReader2 = pdcCommand2.ExecuteReader())
                                                    {
                                                        if (pdcReader2.Read())
                                                        {
                                                            // A non-blank DFVD is the default value. A non-blank
                                                            // FLDS then replaces it with that source column's
                                                            // trimmed text, even when the text is empty.
                                                            if (pdcReader2["DFVD"] != null)
                                                            {
                                                                if (pdcReader2["DFVD"].ToString().Trim() != "")
                                                                {
                                                                    FieldValue = pdcReader2["DFVD"].ToString().Trim();
                                                                }
                                                            }
                                                            strInValue = "";
                                                            if (pdcReader2["FLDS"] != null)
                                                            {
                                                                if (pdcReader2["FLDS"].ToString().Trim() != "")
                                                                {
                                                                    FieldSource = pdcReader2["FLDS"].ToString().Trim().ToUpper();
                                                                    // The uppercased FLDS is looked up by name in the
                                                                    // current row. A column that is not found throws
                                                                    // into the inner catch and stops the export.
                                                                    strInValue = BOMSQLReader[FieldSource].ToString().Trim();
                                                                    FieldValue = strInValue;
                                                                }
                                                            }

                                                            StoreProc = (pdcReader2["PROC"].ToString());
                                                            if (pdcReader2["PROC"].ToString().Trim() != "")
                                                            {
                                                                // For scripted fields, the XML holds every column of
                                                                // the current source row, as text, under a
                                                                // ClockTable root. Source column names must
                                                                // therefore be valid XML names.
                                                                XmlDocument doc = new XmlDocument();
                                                                XDocument xdoc = new XDocument(
                                                                    new XElement(ClockTable));
                                                                for (p = 0; (p <= (BOMSQLReader.FieldCount - 1)); p++)
                                                                {
                                                                    xdoc.Element(ClockTable).Add(new XElement(BOMSQLReader.GetName(p), BOMSQLReader.GetValue(p).ToString()));
                                                                }
                                                                doc = ToXmlDocument(xdoc);
                                                                // With GDST "no in value" the script gets an empty
                                                                // input. Otherwise it gets strInValue, which stays
                                                                // empty when FLDS is blank.
                                                                if (pdcReader2["GDST"].ToString().Trim() == "no in value")
                                                                {
                                                                    FieldValue = ExecuteFieldScript(StoreProc.Substring(1, 9).Trim(), "", doc);
                                                                }
                                                                else if (pdcReader2["FLDS"] != null && pdcReader2["PROC"].ToString().Trim() != "")
                                                                {
                                                                    FieldValue = ExecuteFieldScript(StoreProc.Substring(1, 9).Trim(), strInValue, doc);
                                                                }
                                                                // Only a scripted result can mark a row. A trimmed,
                                                                // case-insensitive "SKIP" keeps the whole line out
                                                                // of the file, while the remaining fields are still
                                                                // evaluated and the row is still stamped and
                                                                // counted.
                                                                if (FieldValue.Trim().ToUpper() == "SKIP")
                                                                {
                                                                    ignoreLine = true;
                                                                    Logfileout("TranslationSQL.txt", FieldDest + " = SKIP");
                                                                }
                                                            }

                                                        }
                                                    }

                                                    WpdcConn.Close();
                                                }



                                            }




                                            // In delimited mode (POST "4"), the delimiter is added
                                            // only once the builder already holds text. For
                                            // example, with DELE "124" ('|'), the values "", "A"
                                            // and "B" produce "A|B", because a leading empty field
                                            // adds no separator.
                                            if (POST == "4")
                                            {
                                                if ((fileLineBuilder.Length == 0))
                                                {
                                                    fileLineBuilder.Append(FieldValue);
                                                }
                                                else
                                                {
                                                    fileLineBuilder.Append((char)Convert.ToInt16(DELE) + FieldValue);
                                                }
                                            }
                                            else if ((POST == "3"))
                                            {
                                                // In fixed-width mode (POST "3"), the value is cut
                                                // to CLEN, trimmed and right-aligned. With CLEN 6,
                                                // "ab" becomes "    ab" and "abcdefgh" becomes
                                                // "abcdef".
                                                intFieldLen = Convert.ToInt16(DB_OUT_FIELD_SIZE_COLL[k]);
                                                if ((FieldValue.Length > intFieldLen))
                                                {
                                                    FieldValue = FieldValue.Substring(0, intFieldLen);
                                                }
                                                fileLineBuilder.Append(FieldValue.Trim().PadLeft(intFieldLen, ' '));
                                            }
                                        }
                                        // With any POST other than "3" or "4", no line is written,
                                        // but the row is still stamped and counted.
                                        if ((POST == "4") || (POST == "3"))
                                        {
                                            if (!ignoreLine)
                                            {
                                                BFileStream.WriteLine(fileLineBuilder.ToString());
                                            }
                                        }

                                        // Stamping needs a GWID column in the source row. The
                                        // UPDATE runs on BPdcConn while BOMSQLReader is still open
                                        // on it, which SqlClient allows only when the connection
                                        // string enables multiple active result sets. Skipped rows
                                        // get "SKIP" instead of clockfile, so they can be told
                                        // apart from exported rows.
                                        if (SQLPostValue != "")
                                        {
                                            clockID = BOMSQLReader["GWID"].ToString();
                                            string sql1 = "UPDATE " + ClockTable + " SET GWSTAT = @GWSTAT WHERE GWID = @GWID";
                                            using (var sqlCommand = new SqlCommand(sql1, BPdcConn))
                                            {
                                                sqlCommand.Parameters.AddWithValue("@GWID", clockID);
                                                if (ignoreLine)
                                                {
                                                    sqlCommand.Parameters.AddWithValue("@GWSTAT", "SKIP");
                                                }
                                                else
                                                {
                                                    sqlCommand.Parameters.AddWithValue("@GWSTAT", clockfile);
                                                }
                                                sqlCommand.ExecuteNonQuery();
                                            }
                                        }

                                        // RecordCount counts every source row read, skipped rows
                                        // included, and it is the count that decides whether the
                                        // file is sent or deleted.
                                        RecordCount = (RecordCount + 1);
                                    }
                                }
                            }
                        }

                        BPdcConn.Close();
                    }

                    // The send happens after the using block has closed the writer, so the file is
                    // complete. An "E" result leaves the local file in place and returns an "E"
                    // summary.
                    if (DB_OUT_IOC == "5" && RecordCount > 0)
                    {
                        string SFTPResult = SendSFTP(DB_OUT_PATH, DB_IN_PATH_VECTOR[0], DB_IN_PATH_VECTOR[1], BAG1, BAG2, DB_OUT_DSCR, BAG3);
                        if (SFTPResult.StartsWith("E"))
                        {
                            Logfileout("TranslationError.txt", "Error Detected during SFTP process DB_IN_to_FILE_OUT @ " + DateTime.Now);
                            Logfileout("TranslationError.txt", SFTPResult);

                            strResults = "E - DB_IN to FILE_OUT Processed " + RecordCount + " records ***** FAILED SFTP PROCESS " + DB_OUT_PATH + " *****";
                        }
                        else
                        {
                            // After a successful send, a blank FONL deletes the local file.
                            // Otherwise the file is first copied into FONL under the same name,
                            // overwriting any earlier copy, and then deleted.
                            if (strFONLOut == "")
                            {
                                Logfileout("TranslationSQL.txt", "Delete local file: " + DB_OUT_PATH);
                                System.IO.File.Delete(DB_OUT_PATH);
                                strResults = "S - DB_IN to FILE_OUT Processed " + RecordCount + " records - successful SFTP - Local file deleted";
                            }
                            else
                            {
                                string archiveDir = Path.Combine(strFONLOut, Path.GetFileName(DB_OUT_PATH));
                                Logfileout("TranslationSQL.txt", "Archive local file: " + DB_OUT_PATH + " to " + archiveDir);
                                System.IO.File.Copy(DB_OUT_PATH, archiveDir, true);
                                Logfileout("TranslationSQL.txt", "Delete local file: " + DB_OUT_PATH);
                                System.IO.File.Delete(DB_OUT_PATH);
                                strResults = "S - DB_IN to FILE_OUT Processed " + RecordCount + " records - successful SFTP - Local file archived";
                            }
                        }
                    }
                    else if (RecordCount == 0)
                    {
                        System.IO.File.Delete(DB_OUT_PATH);
                        strResults = "N - DB_IN to FILE_OUT Processed 0 records";
                    }

                    else
                    {
                        // For LTYP "1" with rows, the file is left at DB_OUT_PATH.
                        strResults = "S - DB_IN to FILE_OUT Processed " + RecordCount + " records";
                    }

                }
                catch (Exception exc)
                {
                    Logfileout("TranslationError.txt", "Error (2) Detected during translation process DB_IN_to_FILE_OUT @ " + DateTime.Now);
                    Logfileout("TranslationError.txt", exc.Message);
                    if (exc.InnerException != null)
                    {
                        Logfileout("TranslationError.txt", exc.InnerException.ToString());
                    }

                    strResults = exc.Message;
                }
            }
            catch (Exception exc)
            {
                string errorResults = exc.Message + exc.StackTrace;
                Logfileout("TranslationError.txt", "Error (2) Detected during translation process DB_IN_to_FILE_OUT @ " + DateTime.Now);
                Logfileout("TranslationError.txt", errorResults);

                strResults = "ERROR DB_IN_to_FILE_OUT->" + errorResults;

            }
            return strResults;
        }


#endregion



        /// <summary>
        /// Runs the CCSI script whose ID is strSCID. It passes strInValue and the InnerXml of
        /// allnode to ScriptHost.EvalVB under the script's SNAM name. It returns "" when no CCSI
        /// row exists, when SCPT is the literal "empty", or when evaluation throws; otherwise it
        /// returns the script's result.
        /// </summary>
        public static string ExecuteFieldScript(string strSCID, string strInValue, XmlDocument allnode)
        {
            string sql;
            string strLanguage;
            SqlDataReader pdcReader;
            string strAllNodes;
            string strScript;
            string strScriptName;
            string strScriptReturn;

            // The connection is closed in the finally block, so every return path releases it.
            SqlConnection pdcConn = new SqlConnection(CString);
            try
            {
            pdcConn.Open();

            strAllNodes = allnode.InnerXml;

            sql = "SELECT * From CCSI where ID = @ID";

            pdcReader = null;
            SqlCommand iomSQLCommand = new SqlCommand(sql, pdcConn);
            iomSQLCommand.Parameters.AddWithValue("@ID", strSCID);
            pdcReader = iomSQLCommand.ExecuteReader();

            if (pdcReader.Read())
            {
                strScript = pdcReader["SCPT"].ToString();
                strLanguage = Convert.ToString(pdcReader["LANG"]).Trim();
                strScriptName = pdcReader["SNAM"].ToString();
                // The reader and connection are closed before the script runs, so no database
                // connection is held during evaluation.
                pdcReader.Close();
                pdcConn.Close();
                // The LANG value that was read is replaced here, so every script found goes to
                // ScriptHost.EvalVB.
                strLanguage = "VB.NET";

                if (strLanguage == "VB.NET")
                {
                    if (strScript != "empty")
                    {
                        try
                        {
                            strScriptReturn = ScriptHost.EvalVB(strScript, strInValue, strAllNodes, strScriptName);
                        }
                        catch (Exception)
                        {
                            strScriptReturn = "";
                        }
                    }
                    else
                    {
                        pdcReader.Close();
                        pdcConn.Close();
                        return "";
                    }
                }
                else
                {
                    return "";
                }

            }
            else
            {
                return "";
            }

            return strScriptReturn;
            }
            finally
            {
                pdcConn.Close();
            }
        }
    }
}
