/*
 * Copies data from a configured source to a configured destination for one gateway process.
 * ExecuteTranslation reads the process row from PRCS and the inbound and outbound CPNT rows, then
 * picks a transfer method by the pair of connection types. Each transfer method reads its settings
 * from CPNT and STRU on the gateway database (CString) and runs the source query. It then maps
 * every source row field by field through the GMAP rows of the translation id, where
 * ExecuteFieldScript may compute a value. DB_IN_to_DB_OUT writes each mapped row with an UPDATE on
 * key columns, falling back to an INSERT; DB_IN_to_WFA_OUT posts the rows as XML requests over
 * HTTP within one cookie session.
 */
using Microsoft.Web.Services3.Messaging;
using Microsoft.Web.Services3;

using PDCScriptAPI;

using System;
using System.Diagnostics;

using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using MySqlConnector;
using System.Net.Mail;

using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

using System.Xml;
using System.Xml.Schema;
using System.Xml.Linq;

using System.Web;
using RestSharp;

namespace GatewayController1
{
    public static partial class Program
    {
        /// <summary>
        /// Runs process intPRID and returns the chosen handler's status string, or an exception
        /// message if the lookups fail. intPSID and strPost are passed to the handler unchanged,
        /// and strPost stays a ref so the handler can use it. The PRCS row supplies trid (the GMAP
        /// translation id), DSCR (the process description), ibid and obid (the CPNT ids of the two
        /// ends). Only the CTYP of each CPNT row decides which handler runs.
        /// </summary>
        private static String ExecuteTranslation(int intPRID, string strRslt, int intPSID, ref string strPost)
        {
            DataSet ds = new DataSet();
            SqlConnection con = new SqlConnection(CString);
            string SQLString;

            con.Open();

            int intTRID;
            int intIBID;
            int intOBID;

            string strTransName;
            SqlDataAdapter myCommand;

            string retStr;
            try
            {
                string strONM = "";
                string strRetStr = "";

                // Rows[0] throws when no PRCS row has this ID; the catch below turns that into the
                // returned message.
                SQLString = "SELECT * From PRCS where ID = " + intPRID.ToString();
                myCommand = new SqlDataAdapter(SQLString, con);
                myCommand.Fill(ds);
                DataTable myTable = ds.Tables[0];

                intTRID = Convert.ToInt32(myTable.Rows[0]["trid"]);
                strTransName = Convert.ToString(myTable.Rows[0]["DSCR"]);
                intIBID = Convert.ToInt32(myTable.Rows[0]["ibid"]);
                intOBID = Convert.ToInt32(myTable.Rows[0]["obid"]);

                // Every Fill goes into the same DataSet and so into the same default table, which
                // keeps its rows and only gains the new query's columns. Clearing the rows first
                // makes Rows[0] the row the next query just returned and not the PRCS row.
                myTable.Clear();
                ds.Clear();

                SQLString = "SELECT * From CPNT where ID = " + intIBID.ToString();
                myCommand = new SqlDataAdapter(SQLString, con);
                myCommand.Fill(ds);
                myTable = ds.Tables[0];
                int intIBconnectionType;
                string strIBconnectionLoc;

                // A missing inbound component ends the run with an error string, and no handler is
                // called.
                if (myTable.Rows.Count != 0)
                {
                    intIBconnectionType = Convert.ToInt32(myTable.Rows[0]["CTYP"]);
                    strIBconnectionLoc = myTable.Rows[0]["Cloc"].ToString().Trim();
                }
                else
                {
                    retStr = "Error - missing inbound connection point";
                    return retStr;
                }
                myTable.Clear();
                ds.Clear();

                SQLString = "SELECT * From CPNT where ID = " + Convert.ToString(intOBID);
                myCommand = new SqlDataAdapter(SQLString, con);
                myCommand.Fill(ds);
                myTable = ds.Tables[0];
                int intOBconnectionType;
                int intOBlanguageType;
                string strOBconnectionLoc;

                if (myTable.Rows.Count != 0)
                {
                    intOBconnectionType = Convert.ToInt32(myTable.Rows[0]["CTYP"]);
                    intOBlanguageType = Convert.ToInt32(myTable.Rows[0]["LTYP"]);
                    strOBconnectionLoc = myTable.Rows[0]["Cloc"].ToString().Trim();
                }
                else
                {
                    retStr = "Error - missing outbound connection point";
                    return retStr;
                }
                myTable.Clear();
                ds.Clear();

                // From here each matched pair closes the gateway connection and returns the
                // handler's string unchanged. Type 8 at both ends goes to the database-to-database
                // copy.
                if (intIBconnectionType == 8 && intOBconnectionType == 8)//we need to move and translate ms sequel records
                {
                    strRetStr = DB_IN_to_DB_OUT(intIBID, intOBID, intTRID, intPSID, ref strPost);

                    con.Close();
                    retStr = strRetStr;
                    return retStr;
                }

                // && binds tighter than ||, so this reads (8 and 4) or (8 and 3): a type 8 source
                // with either file type as destination.
                if (intIBconnectionType == 8 && intOBconnectionType == 4 || intIBconnectionType == 8 && intOBconnectionType == 3)//we need to move and translate ms sequel records 
                {                                                                                                               //To file with the specified delimiter
                    strRetStr = DB_IN_to_FILE_OUT(intIBID, intOBID, intTRID, intPSID, ref strPost);

                    con.Close();
                    retStr = strRetStr;
                    return retStr;
                }
                // A type 3 source goes to the fixed-length reader for a file destination of type 4
                // or 3.
                if (intIBconnectionType == 3 && intOBconnectionType == 4 || intIBconnectionType == 3 && intOBconnectionType == 3)//we need to move and translate fixed length file to destination file 
                {                                                                                                         //The name will use the field definitions for the position of the characters 
                    strRetStr = FIXEDLENGTH_FILE_IN_to_FILE_OUT(intIBID, intOBID, intTRID, intPSID, ref strPost);

                    con.Close();
                    retStr = strRetStr;
                    return retStr;
                }
                // A type 4 source goes to the delimited reader for a file destination of type 4 or
                // 3.
                if (intIBconnectionType == 4 && intOBconnectionType == 4 || intIBconnectionType == 4 && intOBconnectionType == 3)//we need to move and translate flatfile to destination flatfile 
                {                                                                                                       //The name will use the field definitions for the position of the characters 
                    strRetStr = DELIM_FILE_IN_to_File_OUT(intIBID, intOBID, intTRID, intPSID, ref strPost);

                    con.Close();
                    retStr = strRetStr;
                    return retStr;
                }
                if (intIBconnectionType == 4 && intOBconnectionType == 8)//we need to move and translate delimited files to ms sequel records            
                {
                    strRetStr = DELIM_FILE_IN_to_DB_OUT(intIBID, intOBID, intTRID, intPSID, ref strPost);

                    con.Close();
                    retStr = strRetStr;
                    return retStr;
                }

                if (intIBconnectionType == 3 && intOBconnectionType == 8)//we need to move and translate fixed length to ms sequel records            
                {
                    strRetStr = FIXEDLENGTH_FILE_IN_to_DB_OUT(intIBID, intOBID, intTRID, intPSID, ref strPost);

                    con.Close();
                    retStr = strRetStr;
                    return retStr;
                }

                // Type 15 destinations also get strTransName, the PRCS description, which the
                // handler can place into its status stamp.
                if (intIBconnectionType == 8 && intOBconnectionType == 15)//we need to move and translate 
                {
                    strRetStr = DB_IN_to_WFA_OUT(intIBID, intOBID, intTRID, intPSID, ref strPost, strTransName);

                    con.Close();
                    retStr = strRetStr;
                    return retStr;
                }

                // Type 17 destinations are handled by a method on another class, which gets the
                // same arguments as the type 15 handler.
                if (intIBconnectionType == 8 && intOBconnectionType == 17)//we need to move and translate 
                {
                    strRetStr = Acuity.DB_IN_to_ACUITY_OUT(intIBID, intOBID, intTRID, intPSID, ref strPost, strTransName);

                    con.Close();
                    retStr = strRetStr;
                    return retStr;
                }

                if (strONM.Substring(0, 1) == "E")//we had an error post
                {
                    retStr = strONM;
                    return retStr;
                }

                if (strONM.Substring(0, 1) == "N")//nothing to post
                {
                    retStr = strONM;
                    return retStr;
                }

                con.Close();
                retStr = strONM + "->" + strRetStr;
            }
            catch (Exception ex)
            {
                // Any exception before or during dispatch becomes the return value, so callers get
                // text in place of a status string.
                retStr = ex.Message;
            }



            return retStr;

        }

        /// <summary>
        /// Fills the three ref strings from the CPNT row with this ID, trimmed. If several rows
        /// match, the last one read wins. If none match, the refs keep the values the caller passed
        /// in. The method returns true whenever it does not throw.
        /// </summary>
        static Boolean getCPNT(int ID, ref string strCLOC, ref string strDSCR, ref string strABNM)
        {
            using (SqlConnection DBConn = new SqlConnection(CString))
            {
                DBConn.Open();
                string SQLString;
                SQLString = "SELECT * FROM CPNT where ID = @ID";
                using (SqlCommand DBcmd = new SqlCommand(SQLString, DBConn))
                {
                    DBcmd.Parameters.AddWithValue("@ID", ID);
                    using (SqlDataReader DBReader = DBcmd.ExecuteReader())
                    {
                        while (DBReader.Read())
                        {

                            strCLOC = Convert.ToString(DBReader["cloc"]).Trim();
                            strDSCR = Convert.ToString(DBReader["dscr"]).Trim();
                            strABNM = Convert.ToString(DBReader["ABNM"]).Trim();
                        }

                    }
                }
                DBConn.Close();
                return true;
            }
        }

        // A column of an outbound table as its type quotes it: `NAME` for mySQL, [NAME] otherwise.
        private static string OutName(string type, string name)
        {
            // For example, OutName("mySQL", "EMPNO") gives `EMPNO`, and OutName("SQL", "EMPNO") or
            // any other type gives [EMPNO].
            return type == "mySQL" ? "`" + name + "`" : "[" + name + "]";
        }

        // A value for a quoted string of an outbound table's SQL: quotes doubled, and backslashes too for mySQL,
        // which reads a backslash as an escape.
        private static string OutText(string type, string value)
        {
            // For example, "it's" becomes "it''s" for any type. For mySQL, "a\b" also becomes
            // "a\\b", and the quote step then runs on that result.
            return (type == "mySQL" ? value.Replace("\\", "\\\\") : value).Replace("'", "''");
        }

        /// <summary>
        /// Copies the rows returned by the inbound query into the outbound table, one mapped row at
        /// a time. Each row is updated on its key columns when any key has a value, and inserted
        /// when nothing was updated. The return string begins with "N" when no row was processed
        /// and "S" otherwise. The inner catch returns a bare message, and errors while reading the
        /// settings return a string beginning with "ERROR".
        /// </summary>
        private static string DB_IN_to_DB_OUT(int intIBID, int intOBID, int intTRID, int PSID, ref string strPost)
        {
            DbConnection DBConn = null;
            string SQLString;
            string strIBLOC = "";
            string strIBQuery = "";
            string strIBTable = "";
            string strOBLOC = "";
            string strOBTable = "";
            string strOBSTATFormat = "";
            string strOBSTAT = "";

            int recF = 0;
            int recI = 0;
            List<String> lstOBKEY = new List<String>();
            List<String> lstPNOD = new List<String>();
            List<String> lstCLEN = new List<String>();
            bool makeItUpdate = false;

            // Set from the outbound ABNM below. "mySQL" and "DB2" each select their own SQL text,
            // and any other value is treated as SQL Server.
            string typeType = "SQL";

            try
            {
                using (SqlConnection DBConn1 = new SqlConnection(CString))
                {
                    DBConn1.Open();
                    SQLString = "SELECT * FROM CPNT where ID = @ID";
                    using (SqlCommand DBcmd = new SqlCommand(SQLString, DBConn1))
                    {
                        DBcmd.Parameters.AddWithValue("@ID", intIBID);
                        using (SqlDataReader DBReader = DBcmd.ExecuteReader())
                        {
                            while (DBReader.Read())
                            {
                                strIBLOC = DBReader["CLOC"].ToString().Trim();
                                // The literal "[gateway CS]" in CLOC stands for the gateway's own
                                // connection string.
                                if (strIBLOC == "[gateway CS]")
                                {
                                    strIBLOC = CString;
                                }
                                strIBQuery = DBReader["DSCR"].ToString().Trim();
                                DBReader["ABNM"].ToString().Trim();
                                if (DBReader["FEXT"] != null)
                                {
                                    strOBSTATFormat = DBReader["FEXT"].ToString().Trim();
                                }
                                // The stamp is computed once, so every source row gets the same
                                // GWSTAT. With FEXT "PSID" the stamp is the run id, and with any
                                // other FEXT it is the current time formatted by FEXT. An empty
                                // FEXT turns the stamping step off further down.
                                if (strOBSTATFormat == "PSID")
                                {
                                    strOBSTAT = PSID.ToString();
                                }
                                else
                                {
                                    DateTime now = DateTime.Now;
                                    strOBSTAT = now.ToString(strOBSTATFormat);
                                }
                            }
                        }
                    }

                    // The STRU row with SEQ 2 of the inbound component names the source table.
                    // That name becomes the root element of each row's XML and the target of the
                    // GWSTAT update.
                    SQLString = "SELECT NNAM From STRU where STID = @STID and seq = @SEQ";
                    using (SqlCommand DBcmd = new SqlCommand(SQLString, DBConn1))
                    {
                        DBcmd.Parameters.AddWithValue("@STID", intIBID);
                        DBcmd.Parameters.AddWithValue("@SEQ", 2);
                        using (SqlDataReader DBReader = DBcmd.ExecuteReader())
                        {
                            while (DBReader.Read())
                            {
                                strIBTable = DBReader["NNAM"].ToString().Trim();
                            }
                        }
                    }

                    SQLString = "SELECT * FROM CPNT where ID = @ID";
                    using (SqlCommand DBcmd = new SqlCommand(SQLString, DBConn1))
                    {
                        DBcmd.Parameters.AddWithValue("@ID", intOBID);
                        using (SqlDataReader DBReader = DBcmd.ExecuteReader())
                        {
                            while (DBReader.Read())
                            {
                                strOBLOC = DBReader["CLOC"].ToString().Trim();
                                if (strOBLOC == "[gateway CS]")
                                {
                                    strOBLOC = CString;
                                }
                                DBReader["DSCR"].ToString().Trim();
                                typeType = DBReader["ABNM"].ToString().Trim();

                            }
                        }
                    }

                    // Read in SEQ order. Rows with IKEY "X" are the outbound key columns, the SEQ
                    // 2 row names the outbound table, and rows with PNOD "1" are gathered with
                    // their CLEN. Key names are compared after trimming against the uppercased
                    // FLDD, so a key only matches if its NNAM is stored in upper case.
                    SQLString = "SELECT NNAM, CLEN, PNOD, IKEY, SEQ From STRU where STID = @STID order by seq";
                    using (SqlCommand DBcmd = new SqlCommand(SQLString, DBConn1))
                    {
                        DBcmd.Parameters.AddWithValue("@STID", intOBID);
                        using (SqlDataReader DBReader = DBcmd.ExecuteReader())
                        {
                            while (DBReader.Read())
                            {
                                if (DBReader["IKEY"].ToString() == "X")
                                {
                                    lstOBKEY.Add(DBReader["NNAM"].ToString());
                                }
                                if (DBReader["SEQ"].ToString() == "2")
                                {
                                    strOBTable = DBReader["NNAM"].ToString().Trim();
                                }

                                if (DBReader["PNOD"].ToString() == "1")
                                {
                                    lstPNOD.Add(DBReader["NNAM"].ToString());
                                    if (DBReader["CLEN"] != null)
                                    {
                                        lstCLEN.Add(DBReader["CLEN"].ToString());
                                    }
                                }
                            }
                        }
                    }
                    DBConn1.Close();
                }

                // No connection is opened for DB2. The other types open a MySqlConnection or a
                // SqlConnection behind the DbConnection variable, and the commands cast it back to
                // the concrete type.
                if (typeType != "DB2")
                {
                    DBConn = typeType == "mySQL" ? new MySqlConnection(strOBLOC) : new SqlConnection(strOBLOC);
                    DBConn.Open();
                }

                string query;
                // A non-null strPost replaces the query stored in the inbound DSCR.
                if (strPost == null)
                { query = strIBQuery; }
                else { query = strPost; }// use script post
                try
                {
                    // The source is always read through SqlClient, whatever the outbound type is.
                    using (SqlConnection myConnection1 = new SqlConnection(strIBLOC))
                    using (SqlCommand myCommand1 = new SqlCommand(query, myConnection1))
                    {
                        myConnection1.Open();
                        using (SqlDataReader myReader = myCommand1.ExecuteReader())
                        {
                            string strOBFIELDList;
                            string strOBValueList;
                            string strOBDeleteValue;
                            string strOBUpdateValue;
                            int ret;
                            ret = 0;
                            while (myReader.Read())
                            {
                                // Every per-row accumulator starts empty, so nothing from the
                                // previous row's statement carries over.
                                ret = 0;
                                makeItUpdate = false;
                                strOBFIELDList = "";
                                strOBValueList = "";
                                strOBDeleteValue = "";
                                strOBUpdateValue = "";
                                XmlDocument doc = new XmlDocument();
                                SqlDataReader result = null;
                                // GMAP is read again for every source row, on its own gateway
                                // connection, while the source reader stays open.
                                SqlConnection theDBCon2 = new SqlConnection(CString);
                                try
                                {
                                    theDBCon2.Open();
                                    SQLString = "select *  from GMAP where trid = " + Convert.ToString(intTRID);

                                    SqlCommand DBcmd2 = new SqlCommand(SQLString, theDBCon2);
                                    result = DBcmd2.ExecuteReader();
                                    while (result.Read())
                                    {
                                        string strOBFIELD = "";
                                        // FLDD names the destination column in upper case. DFVD is
                                        // the value used when neither branch below assigns one.
                                        string strFieldD = result["FLDD"].ToString().Trim().ToUpper();
                                        string strFieldDefault = result["DFVD"].ToString().Trim();
                                        string scriptName = result["PROC"].ToString();

                                        // The whole source row is rebuilt as XML, one element per
                                        // column, for each GMAP row, and scripts receive it.
                                        // Column names and the inbound table name must therefore
                                        // be valid XML element names.
                                        XDocument doc2 = new XDocument(
                                                         new XElement(strIBTable));

                                        for (int i = 0; i < myReader.FieldCount; i++)
                                        {
                                            doc2.Element(strIBTable).Add(new XElement(myReader.GetName(i), myReader.GetValue(i).ToString()));
                                        }

                                        doc = ToXmlDocument(doc2);


                                        // A row with GDST "no in value" and a PROC gets its value
                                        // from the script alone. Otherwise a FLDS column is read
                                        // from the source and may then pass through the script.
                                        // The script name is characters 1 to 9 of PROC, trimmed,
                                        // so PROC must be at least ten characters long. For
                                        // example, " SCRIPT01 x" gives "SCRIPT01".
                                        if (result["GDST"].ToString().Trim() == "no in value" && result["PROC"].ToString().Trim() != "")
                                        {
                                            strFieldDefault = ExecuteFieldScript(scriptName.Substring(1, 9).Trim(), "", doc);

                                        }
                                        else if (result["FLDS"] != null && result["FLDS"].ToString().Trim() != "")
                                        {
                                            string strFIELDS = result["FLDS"].ToString().Trim().ToUpper();
                                            strFieldDefault = myReader[strFIELDS].ToString().Trim();
                                            if (result["PROC"].ToString().Trim() != "")
                                            {
                                                strFieldDefault = ExecuteFieldScript(scriptName.Substring(1, 9).Trim(), strFieldDefault, doc);
                                            }
                                        }
                                        strOBFIELD = strFieldDefault;


                                        PDCScriptAPI.API.Logfileout(@"C:\obnolix\TranslationSQL.txt", strFieldD + " = " + strOBFIELD);
                                        // DB2 uses bare column names and quoted values, with no
                                        // escaping step.
                                        if (typeType == "DB2")
                                        {
                                            // An empty mapped value leaves the column out of the
                                            // INSERT, the SET list and the key match. The
                                            // destination column then keeps its current value or
                                            // its default.
                                            if (strOBFIELD != "")
                                            {
                                                for (int j = 0; j < lstOBKEY.Count; j++)
                                                {
                                                    if (lstOBKEY[j].Trim() == strFieldD)
                                                    {
                                                        makeItUpdate = true;
                                                        strOBDeleteValue = strOBDeleteValue + " AND " + strFieldD + " = '" + strOBFIELD + "'";

                                                    }
                                                }

                                                strOBFIELDList = strOBFIELDList + "," + strFieldD;
                                                // The value CURRENT TIMESTAMP goes in unquoted, so
                                                // DB2 reads it as the server's clock and not as
                                                // text.
                                                if (strOBFIELD == "CURRENT TIMESTAMP")
                                                {
                                                    strOBValueList += ",CURRENT TIMESTAMP";
                                                    strOBUpdateValue = strOBUpdateValue + "," + strFieldD + " = CURRENT TIMESTAMP";
                                                }
                                                else
                                                {
                                                    strOBValueList = strOBValueList + ",'" + strOBFIELD + "'";
                                                    strOBUpdateValue = strOBUpdateValue + "," + strFieldD + " = '" + strOBFIELD + "'";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // SQL Server and mySQL quote column names and escape
                                            // values through OutName and OutText. Escaping happens
                                            // once, before the value is used in both the WHERE and
                                            // the SET text.
                                            if (strOBFIELD != "")
                                            {
                                                strOBFIELD = OutText(typeType, strOBFIELD);
                                                for (int j = 0; j < lstOBKEY.Count; j++)
                                                {
                                                    if (lstOBKEY[j].Trim() == strFieldD)
                                                    {
                                                        makeItUpdate = true;
                                                        // Each key column with a value adds " AND [COL] =
                                                        // 'v'", and a single key is enough to make the row
                                                        // an update. For example, EMPNO 12 gives " AND
                                                        // [EMPNO] = '12'".
                                                        strOBDeleteValue = strOBDeleteValue + " AND " + OutName(typeType, strFieldD) + " = '" + strOBFIELD + "'";

                                                    }

                                                }
                                                // Each list is built with a leading comma that
                                                // Substring(1) removes later. For example, two
                                                // fields give ",[A],[B]" and ",'1','2'", which
                                                // become "[A],[B]" and "'1','2'".
                                                strOBFIELDList = strOBFIELDList + "," + OutName(typeType, strFieldD);
                                                strOBValueList = strOBValueList + ",'" + strOBFIELD + "'";
                                                strOBUpdateValue = strOBUpdateValue + "," + OutName(typeType, strFieldD) + " = '" + strOBFIELD + "'";

                                            }
                                        }
                                    }
                                    result.Close();
                                    theDBCon2.Close();
                                }
                                finally
                                {
                                    if (theDBCon2 != null)
                                    {
                                        theDBCon2.Dispose();
                                    }
                                }



                                string Clockfile = "";
                                //change the table name for existing clockfile or new one
                                if (typeType == "DB2")
                                {
                                    Logfileout("TranslationSQL.txt", "Set clockfile : " + Clockfile);


                                }
                                // The update is tried first only when some key column got a value.
                                // ret then holds the number of rows it changed.
                                if (makeItUpdate)
                                {
                                    if (typeType == "mySQL")
                                    {
                                        // Substring(4) drops the first " AND" and keeps the space
                                        // after it. For example, " AND `K` = '1' AND `L` = '2'"
                                        // becomes " `K` = '1' AND `L` = '2'".
                                        SQLString = "UPDATE `" + strOBTable + "` SET " + strOBUpdateValue.Substring(1) + " ";
                                        SQLString += "WHERE " + strOBDeleteValue.Substring(4);
                                        using (MySqlCommand DBcmd = new MySqlCommand(SQLString, (MySqlConnection)DBConn))
                                        {
                                            ret = DBcmd.ExecuteNonQuery();
                                        }
                                    }
                                    else if (typeType == "DB2")
                                    {
                                        // For DB2, the table name has CLOCTEST replaced by
                                        // Clockfile. The statement text is built here and then
                                        // written to the log.
                                        SQLString = "UPDATE " + strOBTable.Replace("CLOCTEST", Clockfile)
                                                           + " SET " + strOBUpdateValue.Substring(1) + " ";
                                        SQLString += "WHERE " + strOBDeleteValue.Substring(4);//for new clockfile
                                    }
                                    else
                                    {
                                        SQLString = "UPDATE [" + strOBTable + "] SET " + strOBUpdateValue.Substring(1) + " ";
                                        SQLString += "WHERE " + strOBDeleteValue.Substring(4);
                                        using (SqlCommand DBcmd = new SqlCommand(SQLString, (SqlConnection)DBConn))
                                        {
                                            ret = DBcmd.ExecuteNonQuery();
                                        }
                                    }
                                    Logfileout("TranslationSQL.txt", SQLString);

                                }

                                // An insert is tried when no key had a value or when the update
                                // changed no row. Each row that reaches this branch counts as
                                // inserted, and each row the update changed counts in recF.
                                if (ret == 0)//we did not find anything to update
                                {
                                    if (typeType == "mySQL" && strOBFIELDList != "")
                                    {
                                        SQLString = "INSERT INTO `" + strOBTable + "` (" + strOBFIELDList.Substring(1) + ") ";
                                        SQLString += "VALUES (" + strOBValueList.Substring(1).Trim() + ") ";
                                        using (MySqlCommand DBcmd = new MySqlCommand(SQLString, (MySqlConnection)DBConn))
                                        {
                                            ret = DBcmd.ExecuteNonQuery();//so lets insert
                                        }

                                    }
                                    else if (typeType == "DB2")
                                    {
                                        if (strOBFIELDList != "")
                                        {
                                            SQLString = "INSERT INTO " + strOBTable.Replace("CLOCTEST", Clockfile)
                                                              + " (" + strOBFIELDList.Substring(1) + ") ";
                                            SQLString += "VALUES (" + strOBValueList.Substring(1).Trim() + ") ";
                                        }

                                    }
                                    else
                                    {
                                        if (strOBFIELDList != "")
                                        {
                                            SQLString = "INSERT INTO [" + strOBTable + "] (" + strOBFIELDList.Substring(1).Trim() + ") ";
                                            SQLString += "VALUES (" + strOBValueList.Substring(1).Trim() + ") ";

                                            using (SqlCommand DBcmd = new SqlCommand(SQLString, (SqlConnection)DBConn))
                                            {
                                                ret = DBcmd.ExecuteNonQuery();//so lets insert
                                            }
                                        }

                                    }
                                    Logfileout("TranslationSQL.txt", SQLString);
                                    recI++;
                                }
                                else
                                {
                                    recF++;

                                }
                                // With a stamp format set, the source row is marked through its
                                // GWID column, so the source query must return GWID. The UPDATE
                                // runs on the source connection while its reader is still open,
                                // and SqlClient allows that only when the connection string
                                // enables multiple active result sets.
                                if (strOBSTATFormat != "")
                                {

                                    string strOBRECID = myReader["GWID"].ToString();
                                    SQLString = "UPDATE " + strIBTable + " SET GWSTAT = @GWSTAT WHERE GWID = @GWID";
                                    using (SqlCommand DBcmd = new SqlCommand(SQLString, myConnection1))
                                    {
                                        DBcmd.Parameters.AddWithValue("@GWID", strOBRECID);
                                        DBcmd.Parameters.AddWithValue("@GWSTAT", strOBSTAT);
                                        DBcmd.ExecuteNonQuery();
                                    }
                                }

                            }
                        }

                        if (DBConn != null)
                        { DBConn.Close(); }


                    }

                    // "N" means the query returned no rows. Otherwise the counts are reported,
                    // with recF labelled as updated records.
                    if (recI == 0 && recF == 0)
                    {
                        return "N - DB_IN_to_DB_OUT Processed 0 inserted records and 0 updated records";
                    }
                    else
                    {
                        return "S - DB_IN_to_DB_OUT Processed " + recI + " inserted records and " + recF + " updated records";
                    }
                }
                catch (Exception ex)
                {
                    // Failures after the settings were read are logged with any inner exception.
                    // Only the message is returned, without the "ERROR" prefix the outer catch
                    // uses.
                    Logfileout("TranslationError.txt", "Error (2) Detected during translation process @ " + DateTime.Now);
                    Logfileout("TranslationError.txt", ex.Message);
                    if (ex.InnerException != null)
                    {
                        Logfileout("TranslationError.txt", ex.InnerException.ToString());
                    }
                    return ex.Message;
                }
                finally
                {
                    // The outbound connection is closed here on every exit from the inner block,
                    // including its early returns.
                    if (DBConn != null)
                    {
                        DBConn.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                // The stack trace is appended to the message, so the returned string carries both.
                string strErrMsg = ex.Message + ex.StackTrace;

                Logfileout("TranslationError.txt", "Error (2) Detected during translation process DB_IN_to_DB_OUT @ " + DateTime.Now);
                Logfileout("TranslationError.txt", strErrMsg);
                return "ERROR DB_IN to DB_OUT->" + strIBTable + " " + strErrMsg;
            }

        }

        /// <summary>
        /// Sends the source rows of the inbound DB component to a Kronos WFC XML API (CTYP 15).
        /// The outbound component holds CLOC "url;user;password", DPRE the action (UPDATE,
        /// ADDONLY or DELETE), BAG1 the API object type (e.g. Person) and FONL a folder that keeps
        /// the XML sent; its STRU rows give the object's elements (PNOD = the NNUM of the parent,
        /// 1 = the object). Each row is mapped through GMAP as in the other maps into one
        /// Request of a Kronos_WFC document, posted after a Logon request in the same session.
        /// When the inbound FEXT is set, each row is stamped as DB_IN_to_ACUITY_OUT does and the
        /// rows the API refuses get GWSTAT 'ERROR' with the API's message.
        /// </summary>
        private static string DB_IN_to_WFA_OUT(int intIBID, int intOBID, int intTRID, int PSID, ref string strPost, string PRCS_DSCR)
        {
            string strIBLOC = "";
            string strIBQuery = "";
            string strIBTable = "";
            string strIBFEXT = "";
            string strStamp = "";
            string strOBLOC = "";
            string strOBAction = "";
            string strOBObject = "";
            string strOBFONL = "";
            int intRowCount = 0;
            int intRowCntSkipped = 0;
            int intErrors = 0;
            // STRU field rows of the outbound object: name, NNUM, PNOD.
            List<string[]> lstOBSTRU = new List<string[]>();
            List<string> lstGWID = new List<string>();

            try
            {
                using (SqlConnection DBConn1 = new SqlConnection(CString))
                {
                    DBConn1.Open();
                    using (SqlCommand DBcmd = new SqlCommand("SELECT * FROM CPNT where ID = @ID", DBConn1))
                    {
                        DBcmd.Parameters.AddWithValue("@ID", intIBID);
                        using (SqlDataReader DBReader = DBcmd.ExecuteReader())
                        {
                            while (DBReader.Read())
                            {
                                strIBLOC = DBReader["CLOC"].ToString().Trim();
                                if (strIBLOC == "[gateway CS]")
                                {
                                    strIBLOC = CString;
                                }
                                strIBQuery = DBReader["DSCR"].ToString().Trim();
                                strIBFEXT = DBReader["FEXT"].ToString().Trim();
                                // The stamp is computed once for the whole run. Any FEXT other
                                // than "PSID" is a date format with the token PRCS_DSCR replaced
                                // by the process description first. Letters of that description
                                // are then read as format characters unless FEXT quotes the token.
                                if (strIBFEXT == "PSID")
                                {
                                    strStamp = PSID.ToString();
                                }
                                else
                                {
                                    strStamp = DateTime.Now.ToString(strIBFEXT.Replace("PRCS_DSCR", PRCS_DSCR.Trim()));
                                }
                            }
                        }
                    }

                    using (SqlCommand DBcmd = new SqlCommand("SELECT NNAM From STRU where STID = @STID and seq = @SEQ", DBConn1))
                    {
                        DBcmd.Parameters.AddWithValue("@STID", intIBID);
                        DBcmd.Parameters.AddWithValue("@SEQ", 2);
                        using (SqlDataReader DBReader = DBcmd.ExecuteReader())
                        {
                            while (DBReader.Read())
                            {
                                strIBTable = DBReader["NNAM"].ToString().Trim();
                            }
                        }
                    }

                    using (SqlCommand DBcmd = new SqlCommand("SELECT * FROM CPNT where ID = @ID", DBConn1))
                    {
                        DBcmd.Parameters.AddWithValue("@ID", intOBID);
                        using (SqlDataReader DBReader = DBcmd.ExecuteReader())
                        {
                            while (DBReader.Read())
                            {
                                strOBLOC = DBReader["CLOC"].ToString().Trim();
                                strOBAction = DBReader["DPRE"].ToString().Trim().ToUpper();
                                strOBObject = DBReader["BAG1"].ToString().Trim();
                                strOBFONL = DBReader["FONL"].ToString().Trim();
                            }
                        }
                    }

                    using (SqlCommand DBcmd = new SqlCommand("SELECT NNAM, NNUM, PNOD, SEQ From STRU where STID = @STID order by seq", DBConn1))
                    {
                        DBcmd.Parameters.AddWithValue("@STID", intOBID);
                        using (SqlDataReader DBReader = DBcmd.ExecuteReader())
                        {
                            while (DBReader.Read())
                            {
                                // Only STRU rows with SEQ above 2 become elements. Each entry
                                // keeps its name, NNUM and PNOD, in SEQ order.
                                if (Convert.ToInt32(DBReader["SEQ"]) > 2)
                                {
                                    lstOBSTRU.Add(new string[] { DBReader["NNAM"].ToString().Trim(), DBReader["NNUM"].ToString().Trim(), DBReader["PNOD"].ToString().Trim() });
                                }
                            }
                        }
                    }
                }

                // DPRE is compared in upper case. ADDONLY and DELETE map to their request actions,
                // and any other value, empty included, sends Update.
                string strAction = "Update";
                if (strOBAction == "ADDONLY")
                {
                    strAction = "AddOnly";
                }
                if (strOBAction == "DELETE")
                {
                    strAction = "Delete";
                }
                // Field 0 is the URL, field 1 the user and field 2 the password. When the user or
                // password is missing, an empty attribute is sent in its place.
                string[] arrOBLOC = strOBLOC.Split(';');
                XElement xRequests = new XElement("Kronos_WFC", new XAttribute("version", "1.0"));

                string query;
                if (strPost == null)
                { query = strIBQuery; }
                else { query = strPost; }// use script post

                using (SqlConnection myConnection1 = new SqlConnection(strIBLOC))
                using (SqlCommand myCommand1 = new SqlCommand(query, myConnection1))
                {
                    myConnection1.Open();
                    using (SqlDataReader myReader = myCommand1.ExecuteReader())
                    {
                        while (myReader.Read())
                        {
                            bool bSkipper = false;
                            XDocument doc2 = new XDocument(new XElement(strIBTable));
                            for (int i = 0; i < myReader.FieldCount; i++)
                            {
                                doc2.Element(strIBTable).Add(new XElement(myReader.GetName(i), myReader.GetValue(i).ToString()));
                            }
                            // As in DB_IN_to_DB_OUT, each source row becomes an XML document named
                            // after the inbound table, and field scripts receive it.
                            XmlDocument doc = ToXmlDocument(doc2);

                            // The object element with one child per STRU row; parents are the rows
                            // whose NNUM a row's PNOD names, 1 being the object itself.
                            XElement xObject = new XElement(strOBObject);
                            // Maps an NNUM to the element created for it. Key "1" is set
                            // beforehand to the object element, so STRU rows with PNOD 1 attach
                            // directly under the object.
                            Dictionary<string, XElement> dicNodes = new Dictionary<string, XElement>();
                            dicNodes["1"] = xObject;
                            Dictionary<string, string> dicValues = new Dictionary<string, string>();

                            using (SqlConnection theDBCon2 = new SqlConnection(CString))
                            {
                                theDBCon2.Open();
                                using (SqlCommand DBcmd2 = new SqlCommand("select * from GMAP where trid = @TRID", theDBCon2))
                                {
                                    DBcmd2.Parameters.AddWithValue("@TRID", intTRID);
                                    using (SqlDataReader result = DBcmd2.ExecuteReader())
                                    {
                                        while (result.Read())
                                        {
                                            string strFieldD = result["FLDD"].ToString().Trim().ToUpper();
                                            string strFieldDefault = result["DFVD"].ToString().Trim();
                                            string scriptName = result["PROC"].ToString();
                                            // Values are chosen by the same rules as in
                                            // DB_IN_to_DB_OUT, including the ten-character minimum
                                            // for PROC. Values are keyed by uppercased FLDD, so a
                                            // later GMAP row with the same FLDD replaces an
                                            // earlier value.
                                            if (result["GDST"].ToString().Trim() == "no in value" && scriptName.Trim() != "")
                                            {
                                                strFieldDefault = ExecuteFieldScript(scriptName.Substring(1, 9).Trim(), "", doc);
                                            }
                                            else if (result["FLDS"].ToString().Trim() != "")
                                            {
                                                strFieldDefault = myReader[result["FLDS"].ToString().Trim().ToUpper()].ToString().Trim();
                                                if (scriptName.Trim() != "")
                                                {
                                                    strFieldDefault = ExecuteFieldScript(scriptName.Substring(1, 9).Trim(), strFieldDefault, doc);
                                                }
                                            }
                                            // A mapped value of SKIP, in any case and ignoring
                                            // spaces, marks the whole source row as not to be
                                            // sent.
                                            if (strFieldDefault.Trim().ToUpper() == "SKIP")
                                            {
                                                bSkipper = true;
                                            }
                                            dicValues[strFieldD] = strFieldDefault;
                                            Logfileout("TranslationSQL.txt", strFieldD + " = " + strFieldDefault);
                                        }
                                    }
                                }
                            }

                            // Each STRU row becomes an element holding the mapped value of its
                            // uppercased name. The element is registered under its NNUM, when it
                            // has one, and added under the element registered for its PNOD. A
                            // parent must come earlier in SEQ order, or the child is never
                            // attached. For example, A (NNUM 5, PNOD 1) and then B (PNOD 5) give
                            // an object element containing A, which contains B.
                            foreach (string[] stru in lstOBSTRU)
                            {
                                XElement xNode = new XElement(stru[0]);
                                if (dicValues.ContainsKey(stru[0].ToUpper()))
                                {
                                    xNode.Value = dicValues[stru[0].ToUpper()];
                                }
                                if (stru[1] != "")
                                {
                                    dicNodes[stru[1]] = xNode;
                                }
                                if (dicNodes.ContainsKey(stru[2]))
                                {
                                    dicNodes[stru[2]].Add(xNode);
                                }
                            }
                            // Elements with neither a value nor a child with one are left out.
                            foreach (XElement xEmpty in xObject.Descendants().Reverse().ToList())
                            {
                                if (!xEmpty.HasElements && xEmpty.Value == "")
                                {
                                    xEmpty.Remove();
                                }
                            }

                            // A skipped row sends no request but is still stamped below, with " -
                            // SKIP" appended to its GWSTAT.
                            if (bSkipper)
                            {
                                intRowCntSkipped++;
                            }
                            else
                            {
                                xRequests.Add(new XElement("Request", new XAttribute("Action", strAction), xObject));
                                // lstGWID grows in step with the requests, so index i in lstGWID
                                // belongs to the i-th request. The GWID is stored only when
                                // stamping is on, because only then is it used.
                                lstGWID.Add(strIBFEXT != "" ? myReader["GWID"].ToString() : "");
                                intRowCount++;
                            }

                            if (strIBFEXT != "")
                            {
                                // PSIDCOUNTER is the number of requests queued so far. A skipped
                                // row therefore gets the same counter as the sent row before it.
                                // This UPDATE also runs on the source connection while its reader
                                // is still open.
                                string strEditSQL = "UPDATE " + strIBTable + " SET GWSTAT = @GWSTAT, MESSAGE = @MESSAGE, PSID = @PSID, PSIDCOUNTER = @PSIDCOUNTER WHERE GWID = @GWID";
                                using (SqlCommand csUpdate = new SqlCommand(strEditSQL, myConnection1))
                                {
                                    csUpdate.Parameters.AddWithValue("@GWID", myReader["GWID"].ToString());
                                    csUpdate.Parameters.AddWithValue("@MESSAGE", "SENDING ");
                                    csUpdate.Parameters.AddWithValue("@PSID", PSID);
                                    csUpdate.Parameters.AddWithValue("@PSIDCOUNTER", intRowCount);
                                    csUpdate.Parameters.AddWithValue("@GWSTAT", strStamp + (bSkipper ? " - SKIP" : ""));
                                    csUpdate.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    // When no row was queued, the method returns before any HTTP call. Rows
                    // already stamped keep their stamps.
                    if (intRowCount == 0)
                    {
                        return "N |" + PSID + "| DB_IN to WFA_OUT - No records to process";
                    }

                    XDocument xSend = new XDocument(new XDeclaration("1.0", "UTF-8", null), xRequests);
                    if (strOBFONL != "")
                    {
                        // When FONL is set, a copy of the exact request document is written there
                        // first, named by the run id.
                        xSend.Save(Path.Combine(strOBFONL, "WFA_" + PSID + ".xml"));
                    }

                    // Logon, the requests and Logoff in one session (the API keeps it by cookie).
                    CookieContainer cookies = new CookieContainer();
                    // The logon request uses the same root element and version as the batch.
                    XElement xLogon = new XElement("Kronos_WFC", new XAttribute("version", "1.0"),
                        new XElement("Request", new XAttribute("Object", "System"), new XAttribute("Action", "Logon"),
                            new XAttribute("Username", arrOBLOC.Length > 1 ? arrOBLOC[1] : ""), new XAttribute("Password", arrOBLOC.Length > 2 ? arrOBLOC[2] : "")));
                    // The reply must be XML, or Parse throws and the outer catch reports the
                    // failure.
                    XElement xReply = XElement.Parse(PostXMLtoWFC(arrOBLOC[0], xLogon.ToString(), cookies));
                    XElement xLogonResponse = xReply.Element("Response");
                    // Anything other than a first Response with Status "Success" stops the run
                    // with an "E" string. In that case the batch is never posted.
                    if (xLogonResponse == null || (string)xLogonResponse.Attribute("Status") != "Success")
                    {
                        Logfileout("TranslationError.txt", "Kronos Logon refused @ " + DateTime.Now + " " + xReply.ToString());
                        return "E |" + PSID + "| DB_IN to WFA_OUT - Kronos Logon refused: " + (xLogonResponse == null ? "" : (string)xLogonResponse.Attribute("Message"));
                    }

                    // The declaration's text is placed in front of the element, so the UTF-8 named
                    // in it matches the encoding PostXMLtoWFC sends.
                    string strReply = PostXMLtoWFC(arrOBLOC[0], xSend.Declaration + xRequests.ToString(), cookies);
                    Logfileout("TranslationSQL.txt", strReply);
                    List<XElement> lstResponses = XElement.Parse(strReply).Elements("Response").ToList();

                    // The logoff reply is not read. It is sent before the responses are checked,
                    // because checking them needs only the reply already received.
                    PostXMLtoWFC(arrOBLOC[0], new XElement("Kronos_WFC", new XAttribute("version", "1.0"),
                        new XElement("Request", new XAttribute("Object", "System"), new XAttribute("Action", "Logoff"))).ToString(), cookies);

                    // Responses answer the requests in order.
                    for (int i = 0; i < lstGWID.Count; i++)
                    {
                        // Responses are matched to requests by position. A request with no
                        // response at its position counts as refused.
                        string strStatus = i < lstResponses.Count ? (string)lstResponses[i].Attribute("Status") : "";
                        if (strStatus == "Success")
                        {
                            continue;
                        }
                        intErrors++;
                        if (strIBFEXT != "")
                        {
                            // ?: binds looser than ??, so this reads i < count ? (Message ??
                            // response text) : "No response". The response text is used only when
                            // a response has no Message attribute.
                            string strMessage = i < lstResponses.Count ? (string)lstResponses[i].Attribute("Message") ?? lstResponses[i].Value : "No response";
                            using (SqlCommand csUpdate = new SqlCommand("UPDATE " + strIBTable + " SET GWSTAT = @GWSTAT, MESSAGE = @MESSAGE WHERE GWID = @GWID", myConnection1))
                            {
                                csUpdate.Parameters.AddWithValue("@GWSTAT", "ERROR");
                                csUpdate.Parameters.AddWithValue("@MESSAGE", strMessage);
                                csUpdate.Parameters.AddWithValue("@GWID", lstGWID[i]);
                                csUpdate.ExecuteNonQuery();
                            }
                        }
                    }
                }
                // The refused count includes rows that failed whether or not stamping was on.
                // Skipped rows are not counted in Processed.
                return "S |" + PSID + "| DB_IN to WFA_OUT Processed " + intRowCount + " - " + intErrors + " refused - " + intRowCntSkipped + " skipped";
            }
            catch (Exception ex)
            {
                // As in DB_IN_to_DB_OUT, the returned string carries the message, the stack trace
                // and the inbound table name.
                string strErrMsg = ex.Message + ex.StackTrace;
                Logfileout("TranslationError.txt", "Error (2) Detected during translation process DB_IN_to_WFA_OUT @ " + DateTime.Now);
                Logfileout("TranslationError.txt", strErrMsg);
                return "ERROR DB_IN to WFA_OUT->" + strIBTable + " " + strErrMsg;
            }
        }

        /// <summary>
        /// Posts a Kronos_WFC document and returns the reply body (an HTTP error's body too).
        /// </summary>
        private static string PostXMLtoWFC(string strURL, string strXML, CookieContainer cookies)
        {
            // The shared CookieContainer carries the session cookie from the logon reply into the
            // later posts of the same run.
            HttpWebRequest objPost = (HttpWebRequest)WebRequest.Create(strURL);
            objPost.Method = "POST";
            objPost.ContentType = "text/xml";
            objPost.CookieContainer = cookies;
            byte[] bytes = Encoding.UTF8.GetBytes(strXML);
            // ContentLength is the UTF-8 byte count, which can exceed the character count when the
            // text is not plain ASCII.
            objPost.ContentLength = bytes.Length;
            using (Stream sQryStream = objPost.GetRequestStream())
            {
                sQryStream.Write(bytes, 0, bytes.Length);
            }
            try
            {
                using (WebResponse objResponse = objPost.GetResponse())
                using (StreamReader sRetStream = new StreamReader(objResponse.GetResponseStream()))
                {
                    return sRetStream.ReadToEnd();
                }
            }
            catch (WebException webEx)
            {
                // A WebException without a response, such as a failed connection, is rethrown. One
                // with a response, such as an HTTP 500, returns that body so the caller can parse
                // its error XML.
                if (webEx.Response == null)
                {
                    throw;
                }
                using (StreamReader sRetStream = new StreamReader(webEx.Response.GetResponseStream()))
                {
                    return sRetStream.ReadToEnd();
                }
            }
        }
    }
}
