using Microsoft.Web.Services3.Messaging;
using Microsoft.Web.Services3;

using PDCScriptAPI;

using System;
using System.Diagnostics;

using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;

using System.Collections.Generic;

using System.Xml;
using System.Xml.Schema;
using System.Xml.Linq;

using System.Web;
using RestSharp;

namespace GatewayController1
{
    public static partial class Program
    {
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

                SQLString = "SELECT * From PRCS where ID = " + intPRID.ToString();
                myCommand = new SqlDataAdapter(SQLString, con);
                myCommand.Fill(ds);
                DataTable myTable = ds.Tables[0];

                intTRID = Convert.ToInt32(myTable.Rows[0]["trid"]);
                strTransName = Convert.ToString(myTable.Rows[0]["DSCR"]);
                intIBID = Convert.ToInt32(myTable.Rows[0]["ibid"]);
                intOBID = Convert.ToInt32(myTable.Rows[0]["obid"]);

                myTable.Clear();
                ds.Clear();

                SQLString = "SELECT * From CPNT where ID = " + intIBID.ToString();
                myCommand = new SqlDataAdapter(SQLString, con);
                myCommand.Fill(ds);
                myTable = ds.Tables[0];
                int intIBconnectionType;
                string strIBconnectionLoc;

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

                if (intIBconnectionType == 8 && intOBconnectionType == 8)//we need to move and translate ms sequel records
                {
                    strRetStr = DB_IN_to_DB_OUT(intIBID, intOBID, intTRID, intPSID, ref strPost);

                    con.Close();
                    retStr = strRetStr;
                    return retStr;
                }

                if (intIBconnectionType == 8 && intOBconnectionType == 4 || intIBconnectionType == 8 && intOBconnectionType == 3)//we need to move and translate ms sequel records 
                {                                                                                                               //To file with the specified delimiter
                    strRetStr = DB_IN_to_FILE_OUT(intIBID, intOBID, intTRID, intPSID, ref strPost);

                    con.Close();
                    retStr = strRetStr;
                    return retStr;
                }
                if (intIBconnectionType == 3 && intOBconnectionType == 4 || intIBconnectionType == 3 && intOBconnectionType == 3)//we need to move and translate fixed length file to destination file 
                {                                                                                                         //The name will use the field definitions for the position of the characters 
                    strRetStr = FIXEDLENGTH_FILE_IN_to_FILE_OUT(intIBID, intOBID, intTRID, intPSID, ref strPost);

                    con.Close();
                    retStr = strRetStr;
                    return retStr;
                }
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

                if (intIBconnectionType == 8 && intOBconnectionType == 15)//we need to move and translate 
                {
                    strRetStr = DB_IN_to_WFA_OUT(intIBID, intOBID, intTRID, intPSID, ref strPost, strTransName);

                    con.Close();
                    retStr = strRetStr;
                    return retStr;
                }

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
                retStr = ex.Message.ToString();
            }



            return retStr;

        }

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

        private static string DB_IN_to_DB_OUT(int intIBID, int intOBID, int intTRID, int PSID, ref string strPost)
        {
            SqlConnection DBConn = null;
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

                if (typeType != "DB2")
                {
                    DBConn = new SqlConnection(strOBLOC);
                    DBConn.Open();
                }

                string query;
                if (strPost == null)
                { query = strIBQuery; }
                else { query = strPost; }// use script post
                try
                {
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
                                ret = 0;
                                strOBFIELDList = "";
                                strOBValueList = "";
                                strOBDeleteValue = "";
                                strOBUpdateValue = "";
                                XmlDocument doc = new XmlDocument();
                                SqlDataReader result = null;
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
                                        string strFieldD = result["FLDD"].ToString().Trim().ToUpper();
                                        string strFieldDefault = result["DFVD"].ToString().Trim();
                                        string scriptName = result["PROC"].ToString();

                                        XDocument doc2 = new XDocument(
                                                         new XElement(strIBTable));

                                        for (int i = 0; i < myReader.FieldCount; i++)
                                        {
                                            doc2.Element(strIBTable).Add(new XElement(myReader.GetName(i), myReader.GetValue(i).ToString()));
                                        }

                                        doc = ToXmlDocument(doc2);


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
                                        if (typeType == "DB2")
                                        {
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
                                            if (strOBFIELD != "")
                                            {
                                                strOBFIELD = strOBFIELD.Replace("'", "''");
                                                for (int j = 0; j < lstOBKEY.Count; j++)
                                                {
                                                    if (lstOBKEY[j].Trim() == strFieldD)
                                                    {
                                                        makeItUpdate = true;
                                                        strOBDeleteValue = strOBDeleteValue + " AND [" + strFieldD + "] = '" + strOBFIELD + "'";

                                                    }

                                                }
                                                strOBFIELDList = strOBFIELDList + ",[" + strFieldD + "]";
                                                strOBValueList = strOBValueList + ",'" + strOBFIELD + "'";
                                                strOBUpdateValue = strOBUpdateValue + ",[" + strFieldD + "] = '" + strOBFIELD + "'";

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
                                if (makeItUpdate)
                                {
                                    if (typeType == "mySQL")
                                    {
                                        SQLString = "UPDATE `" + strOBTable + "` SET " + strOBUpdateValue.Substring(1) + " ";
                                        SQLString += "WHERE " + strOBDeleteValue.Substring(4);
                                        using (SqlCommand DBcmd = new SqlCommand(SQLString, DBConn))
                                        {
                                            ret = (int)DBcmd.ExecuteNonQuery();
                                        }
                                    }
                                    else if (typeType == "DB2")
                                    {
                                        SQLString = "UPDATE " + strOBTable.Replace("CLOCTEST", Clockfile)
                                                           + " SET " + strOBUpdateValue.Substring(1) + " ";
                                        SQLString += "WHERE " + strOBDeleteValue.Substring(4);//for new clockfile
                                    }
                                    else
                                    {
                                        SQLString = "UPDATE [" + strOBTable + "] SET " + strOBUpdateValue.Substring(1) + " ";
                                        SQLString += "WHERE " + strOBDeleteValue.Substring(4);
                                        using (SqlCommand DBcmd = new SqlCommand(SQLString, DBConn))
                                        {
                                            ret = (int)DBcmd.ExecuteNonQuery();
                                        }
                                    }
                                    Logfileout("TranslationSQL.txt", SQLString);

                                }

                                if (ret == 0)//we did not find anything to update
                                {
                                    if (typeType == "mySQL" && strOBFIELDList != "")
                                    {
                                        SQLString = "INSERT INTO `" + strOBTable + "` (" + strOBFIELDList.Substring(1) + ") ";
                                        SQLString += "VALUES (" + strOBValueList.Substring(1).Trim() + ") ";
                                        using (SqlCommand DBcmd = new SqlCommand(SQLString, DBConn))
                                        {
                                            ret = (int)DBcmd.ExecuteNonQuery();//so lets insert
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

                                            using (SqlCommand DBcmd = new SqlCommand(SQLString, DBConn))
                                            {
                                                ret = (int)DBcmd.ExecuteNonQuery();//so lets insert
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
                    Logfileout("TranslationError.txt", "Error (2) Detected during translation process @ " + DateTime.Now);
                    Logfileout("TranslationError.txt", ex.Message.ToString());
                    if (ex.InnerException != null)
                    {
                        Logfileout("TranslationError.txt", ex.InnerException.ToString());
                    }
                    return ex.Message;
                }
                finally
                {
                    if (DBConn != null)
                    {
                        DBConn.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                string strErrMsg = ex.Message + ex.StackTrace;

                Logfileout("TranslationError.txt", "Error (2) Detected during translation process DB_IN_to_DB_OUT @ " + DateTime.Now);
                Logfileout("TranslationError.txt", strErrMsg);
                return "ERROR DB_IN to DB_OUT->" + strIBTable + " " + strErrMsg;
            }

        }
    }
}
