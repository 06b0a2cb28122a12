/*
 * Two routines translate one source file into one output file, line by line. The source is the
 * first file found in a local folder or the first name in an SFTP directory listing. Each routine
 * first reads its setup from the database in a fixed order: the inbound CPNT row, the inbound STRU
 * fields, the outbound CPNT row and the outbound STRU fields. For every input line and every
 * outbound field, it then reads the GMAP row for the translation and field. The value comes from a
 * default, from a named input field or from ExecuteFieldScript, and the line is written as
 * delimited (CTYP 4) or fixed-width (CTYP 3) text. After translation the source can be archived to
 * FONL, and an SFTP output is uploaded and then deleted or archived locally. Most returned status
 * strings begin with N for nothing to do, S for success or E for error.
 */
using WinSCP;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Xml;
using System.Xml.Linq;
using PDCScriptAPI;
using System.Net.Mail;
using RestSharp;
using System.Web.Services.Protocols;
using System.Security.Cryptography;
using Microsoft.Web.Services3.Messaging;

namespace GatewayController1
{
    public static partial class Program
    {
        /// <summary>
        /// Splits each input line on the character whose numeric code is stored in the inbound DELI
        /// column, and maps the pieces by position onto the inbound STRU fields that have PNOD 1.
        /// intIBID and intOBID select the inbound and outbound CPNT and STRU rows, and intTRID
        /// selects the GMAP mapping rows.
        /// </summary>
        private static string DELIM_FILE_IN_to_File_OUT(int intIBID, int intOBID, int intTRID, int PSID, ref string strPost)
        {
            // The outer try covers the setup phase (database reads, directory listing, SFTP
            // download) and returns "ERROR ..." with message and stack trace; errors during
            // translation are caught by the inner try further down instead.
            try
            {
                        string sql = "";
                        string strTableNameOUT = "";
                        string strCLOCIn = "";
                        string strFEXT = "";
                        string strDELI = "";
                        string strFONL = "";
                        string strLTYPIn = "";
                        string strLTYPOut = "";
                        string strFEXTOut = "";
                        string strDELIOut = "";
                        string strCTYPOut = "";
                        string strFONLOut = "";
                        // Only one source file is processed per call; strOutFile is where the
                        // translated lines are written.
                        string strSrcFile = "";
                        string strOutFile = "";

                        // These SFTP settings are shared by the inbound and outbound reads; when
                        // both sides are type 5 the outbound row overwrites them after the
                        // download has finished, so the later upload uses the outbound connection.
                        string SFTPServer = "";
                        string SFTPUsername = "";
                        string SFTPPassword = "";
                        string SFTPSshFingerPrint = "";
                        string SFTPPort = "";
                        string SFTPSDirectory = "";

                        string strPnodName = "";
                        int intRecs = 0;


                        bool bVerbose = false;
                        // Verbose logging is enabled only when the global VERBOSE_LOG value is
                        // exactly "True".
                        if (UtilClass.GetFromGlob("VERBOSE_LOG","") == "True") { bVerbose = true; }

                        // lTagNames and lTagLen describe the inbound fields in sequence order, and
                        // lTagNames1 and lTagLen1 the outbound fields; a list index lines up with
                        // the value position in a record.
                        List<string> lTagNames = new List<string> { };
                        List<string> lTagLen = new List<string> { };
                        List<string> lTagNames1 = new List<string> { };
                        List<string> lTagLen1 = new List<string> { };

                        using (SqlConnection dbConn = new SqlConnection(CString))
                        {
                            // This one connection serves all four setup queries; the per-field
                            // lookups during translation open their own connections.
                            dbConn.Open();
                            //Get input structure 
                            sql = "SELECT * FROM CPNT where ID = @ID";
                            using (var command = new SqlCommand(sql, dbConn))
                            {

                                command.Parameters.AddWithValue("@ID", intIBID);

                                using (SqlDataReader dr = command.ExecuteReader())
                                {

                                    // If the ID matched more than one CPNT row, each later row
                                    // overwrites the settings taken from the one before.
                                    while (dr.Read())
                                    {
                                        strLTYPIn = dr["LTYP"].ToString().Trim();
                                        // LTYP 1 is a local folder: CLOC is the directory and FEXT
                                        // is the search pattern handed to Directory.GetFiles.
                                        if (strLTYPIn == "1")
                                        {
                                            strCLOCIn = dr["CLOC"].ToString().Trim();
                                            strFEXT = dr["FEXT"].ToString().Trim();
                                            dr["CTYP"].ToString().Trim();
                                            strDELI = dr["DELI"].ToString().Trim();
                                            strFONL = dr["FONL"].ToString().Trim();
                                            // Only the first path returned is used;
                                            // Directory.GetFiles does not promise an order, so
                                            // which file is handled first depends on the file
                                            // system.
                                            string[] strFiles = Directory.GetFiles(strCLOCIn, strFEXT);
                                            if (strFiles.Length > 0)
                                                strSrcFile = strFiles[0];
                                            else
                                                return "N- No files to process";
                                        }

                                        // LTYP 5 is SFTP: CLOC holds "host:port", DSCR the SSH
                                        // host key fingerprint, and BAG1, BAG2 and BAG3 the user
                                        // name, password and remote directory.
                                        if (strLTYPIn == "5")
                                        {
                                            // Example: CLOC "host:22" gives server "host" and port
                                            // "22"; a CLOC with no colon leaves a single element,
                                            // so reading index 1 throws and the outer catch
                                            // returns the error.
                                            string[] strSFTP = dr["CLOC"].ToString().Trim().Split(':');
                                            SFTPServer = strSFTP[0];
                                            SFTPPort = strSFTP[1];
                                            SFTPSshFingerPrint = dr["DSCR"].ToString().Trim();
                                            SFTPUsername = dr["BAG1"].ToString().Trim();
                                            SFTPPassword = dr["BAG2"].ToString().Trim();
                                            SFTPSDirectory = dr["BAG3"].ToString().Trim();
                                            strFEXT = dr["FEXT"].ToString().Trim();
                                            dr["CTYP"].ToString().Trim();
                                            strDELI = dr["DELI"].ToString().Trim();
                                            strFONL = dr["FONL"].ToString().Trim();

                                            // Only the first remote name in the listing is
                                            // downloaded; the remote file itself is not removed by
                                            // this method.
                                            var files = GetSFTPDirectoryList(SFTPServer, SFTPPort, SFTPUsername, SFTPPassword, SFTPSshFingerPrint, SFTPSDirectory);

                                            if (files.Count() > 0)
                                            {
                                                // LogFilePath is concatenated directly with the
                                                // remote name, so it must end with a path separator
                                                // for the local copy to land inside that folder.
                                                strSrcFile = LogFilePath + files[0];
                                                string getsftpresult = GetSFTP(strSrcFile, SFTPServer, SFTPPort, SFTPUsername, SFTPPassword, SFTPSshFingerPrint, SFTPSDirectory + "/" + files[0]);


                                                // GetSFTP signals failure with a result starting
                                                // with "E"; returning here stops the run before any
                                                // output file is opened.
                                                if (getsftpresult.StartsWith("E"))
                                                    return "E- Error in SFTP process";
                                            }
                                            else
                                            {
                                                // An empty remote directory ends the call with an N
                                                // status and no output file.
                                                return "N- No files to process";
                                            }



                                        }
                                    }
                                }
                            }

                            //Get Pnodes in the input structure

                            sql = "SELECT NNAM, CLEN, SEQ, PNOD From STRU where STID = @STID order by seq";

                            // This lists every STRU row of the inbound structure by seq; the same
                            // rows supply both the root element name and the data field list.
                            using (var command = new SqlCommand(sql, dbConn))
                            {

                                command.Parameters.AddWithValue("@STID", intIBID);

                                using (SqlDataReader dr = command.ExecuteReader())
                                {
                                    while (dr.Read())
                                    {
                                        // The NNAM of the SEQ 2 row becomes the root element name
                                        // of the per-line XML document built for field scripts.
                                        if (dr["SEQ"].ToString() == "2")
                                        {
                                            strPnodName = dr["NNAM"].ToString().Trim();
                                        }

                                        // Only PNOD 1 rows are data fields, and their seq order
                                        // decides which split value each name receives. Spaces,
                                        // "/" and "%" are removed because each name later becomes
                                        // an XElement name, and XML names cannot contain those
                                        // characters.
                                        if (dr["PNOD"].ToString() == "1")
                                        {
                                            lTagNames.Add(dr["NNAM"].ToString().Replace(" ", "").Replace("/", "").Replace("%", ""));
                                            if (dr["CLEN"] != null)
                                                lTagLen.Add(dr["CLEN"].ToString());
                                        }
                                    }


                                }
                            }

                            //Get output structure


                            sql = "SELECT * FROM CPNT where ID = @ID";

                            using (var command = new SqlCommand(sql, dbConn))
                            {

                                command.Parameters.AddWithValue("@ID", intOBID);

                                using (SqlDataReader dr = command.ExecuteReader())
                                {

                                    while (dr.Read())
                                    {
                                        // The output settings are read from the outbound CPNT row
                                        // in the same way as the input settings.
                                        strLTYPOut = dr["LTYP"].ToString().Trim();
                                        // For a local output, CLOC is the target directory and
                                        // FEXT is a DateTime format string for the file name. For
                                        // example, "'OUT'yyyyMMddHHmmss'.txt'" yields OUT, the
                                        // current timestamp digits and .txt. FONL is not read for
                                        // this type, so local outputs are never archived.
                                        if (strLTYPOut == "1")
                                        {
                                            strTableNameOUT = dr["CLOC"].ToString().Trim();
                                            strFEXTOut = dr["FEXT"].ToString().Trim();
                                            strCTYPOut = dr["CTYP"].ToString().Trim();
                                            strDELIOut = dr["DELI"].ToString().Trim();
                                            // A backslash is inserted here, so CLOC should be
                                            // given without a trailing one.
                                            strOutFile = strTableNameOUT + "\\" + DateTime.Now.ToString(strFEXTOut);
                                        }

                                        // For an SFTP output the file is first written under
                                        // LogFilePath and uploaded after translation.
                                        if (strLTYPOut == "5")
                                        {
                                            string[] strSFTP = dr["CLOC"].ToString().Trim().Split(':');
                                            SFTPServer = strSFTP[0];
                                            SFTPPort = strSFTP[1];
                                            SFTPSshFingerPrint = dr["DSCR"].ToString().Trim();
                                            SFTPUsername = dr["BAG1"].ToString().Trim();
                                            SFTPPassword = dr["BAG2"].ToString().Trim();
                                            SFTPSDirectory = dr["BAG3"].ToString().Trim();
                                            strFEXTOut = dr["FEXT"].ToString().Trim();
                                            strFONLOut = dr["FONL"].ToString().Trim();
                                            strCTYPOut = dr["CTYP"].ToString().Trim();
                                            strDELIOut = dr["DELI"].ToString().Trim();
                                            strOutFile = LogFilePath + DateTime.Now.ToString(strFEXTOut);
                                        }

                                    }
                                }
                            }


                            //Get output Pnodes

                            sql = "SELECT NNAM, CLEN From STRU where STID = @STID and PNOD = @PNOD order by seq";


                            // The outbound field names are kept as stored (only trimmed later)
                            // because they are matched against GMAP.FLDD, and their CLEN values
                            // are the fixed widths used for CTYP 3.
                            using (var command = new SqlCommand(sql, dbConn))
                            {

                                command.Parameters.AddWithValue("@STID", intOBID);
                                command.Parameters.AddWithValue("@PNOD", 1);

                                using (SqlDataReader dr = command.ExecuteReader())
                                {

                                    while (dr.Read())
                                    {
                                        lTagNames1.Add(dr["NNAM"].ToString());
                                        if (dr["CLEN"] != null)
                                            lTagLen1.Add(dr["CLEN"].ToString());
                                        else
                                            lTagLen1.Add("0");
                                    }
                                }
                            }


                            // The setup connection closes before any file is opened.
                            dbConn.Close();
                        }

                        // Errors from here on (file I/O, delimiter parsing, field scripts,
                        // archiving, upload) are logged with any inner exception, and the message
                        // is returned.
                        try
                        {
                        // The output file is created, or overwritten, even if no line is written;
                        // a zero count later leads to its deletion.
                        using (StreamWriter sw = new StreamWriter(strOutFile))
                        {
                            using (StreamReader sr = new StreamReader(File.OpenRead(strSrcFile)))
                            {

                                string strLine = "";

                                while ((strLine = sr.ReadLine()) != null)
                                {
                                    bool bSkipOut = false;
                                    // DELI holds a character code rather than the character
                                    // itself. For example, "44" gives ',', "9" gives a tab and
                                    // "124" gives '|'. An empty or non-numeric DELI throws on the
                                    // first line. Split keeps empty pieces, so "a,,c" yields three
                                    // values.
                                    string[] strVals = strLine.Split((char)Convert.ToInt16(strDELI));


                                    StringBuilder sbBuildString = new StringBuilder() { };

                                    // Output fields are produced in outbound STRU seq order, and
                                    // each one is resolved independently from its own GMAP row.
                                    for (int ii = 0; ii < lTagNames1.Count; ii++)
                                    {

                                        string strOPNM = lTagNames1[ii].Trim();
                                        string strProcVal = "";
                                        // A new connection and query are made for each output
                                        // field of each line; for example, 1000 lines with 10
                                        // output fields means 10,000 GMAP lookups.
                                        using (SqlConnection dbConn = new SqlConnection(CString))
                                        {
                                            dbConn.Open();

                                            sql = "select *  from GMAP where TRID = @TRID and FLDD = @FLDD";

                                            using (var command = new SqlCommand(sql, dbConn))
                                            {

                                                command.Parameters.AddWithValue("@TRID", intTRID);
                                                command.Parameters.AddWithValue("@FLDD", strOPNM);



                                                using (SqlDataReader dr1 = command.ExecuteReader())
                                                {
                                                    // Only the first matching GMAP row is used; with no
                                                    // row, strProcVal stays empty, and the field is
                                                    // written empty (or as all spaces in fixed width).
                                                    if (dr1.Read())
                                                    {
                                                        // DFVD supplies a default value, which a FLDS field
                                                        // value or a script result may replace below.
                                                        if (dr1["DFVD"] != null && dr1["DFVD"].ToString().Trim() != "")
                                                        {

                                                            strProcVal = dr1["DFVD"].ToString().Trim();
                                                        }

                                                        string sFieldEval = "";

                                                        XmlDocument fieldDoc = new XmlDocument();
                                                        // When FLDS names an input field, its value replaces
                                                        // the default, even when no inbound name matches. In
                                                        // that case sFieldEval stays "" and the field ends
                                                        // up empty. The match is made on trimmed names,
                                                        // ignoring case.
                                                        if (dr1["FLDS"] != null && dr1["FLDS"].ToString().Trim() != "")
                                                        {
                                                            string strField = dr1["FLDS"].ToString().Trim().ToUpper();
                                                            



                                                            // The XML holds the whole current line: a root named
                                                            // after strPnodName with one child per inbound field
                                                            // and its raw split value, so a script can read
                                                            // fields other than the mapped one.
                                                            XDocument xmlDoc = new XDocument(

                                                            new XElement(strPnodName)
                                                            );

                                                            // A line with fewer pieces than inbound fields
                                                            // throws IndexOutOfRangeException here, and the
                                                            // inner catch ends the whole file.
                                                            for (int i = 0; i < lTagNames.Count; i++)
                                                            {


                                                                xmlDoc.Element(strPnodName).Add(new XElement(lTagNames[i].Trim(), strVals[i]));
                                                                if (lTagNames[i].Trim().ToUpper() == strField)
                                                                {
                                                                    sFieldEval = strVals[i].Trim();
                                                                }
                                                            }

                                                           

                                                            strProcVal = sFieldEval;
                                                            // ToXmlDocument converts the XDocument for
                                                            // ExecuteFieldScript; when FLDS is empty the script
                                                            // receives the empty XmlDocument created above.
                                                            fieldDoc = ToXmlDocument(xmlDoc);

                                                        }

                                                        // The script name is the nine characters starting at
                                                        // index 1 of PROC, trimmed. For example, PROC
                                                        // "#ABCDEFGHI" gives "ABCDEFGHI". A non-empty PROC
                                                        // shorter than ten characters makes Substring throw.
                                                        string strPROC = dr1["PROC"].ToString();

                                                        if (dr1["PROC"].ToString().Trim() != "")
                                                        {
                                                            // When GDST reads "no in value", the script is
                                                            // called with an empty input value; otherwise it
                                                            // gets the FLDS value. In both cases the result
                                                            // replaces the current value.
                                                            if (dr1["GDST"].ToString().Trim() == "no in value")
                                                            {
                                                                strProcVal = ExecuteFieldScript(strPROC.Substring(1, 9).Trim(), "", fieldDoc);
                                                            }
                                                            else
                                                            {
                                                                if (dr1["FLDS"] != null && dr1["PROC"].ToString().Trim() != "")
                                                                {
                                                                    strProcVal = ExecuteFieldScript(strPROC.Substring(1, 9).Trim(), sFieldEval, fieldDoc);

                                                                }
                                                            }
                                                        }
                                                        // Any field whose final value is "SKIP" (trimmed,
                                                        // any case) marks the whole line to be left out, but
                                                        // the remaining fields are still evaluated.
                                                        if (strProcVal.Trim().ToUpper() == "SKIP")
                                                        {
                                                            bSkipOut = true;
                                                        }


                                                    }
                                                }

                                                dbConn.Close();
                                            }

                                            


                                          }



                                        // Each output field and its value are written to a fixed
                                        // log path through API.Logfileout.
                                        if (bVerbose) { API.Logfileout("C:\\obnolix\\TranslationSQL.txt", lTagNames1[ii].Trim() + " = " + strProcVal); }


                                        // CTYP 4 is delimited output. Values are joined with the
                                        // character whose code is in the outbound DELI, and the
                                        // first value gets no leading delimiter. For example, DELI
                                        // "44" with A, B and C gives "A,B,C".
                                        if (strCTYPOut == "4")
                                        {
                                            if (sbBuildString.Length == 0)
                                                sbBuildString.Append(strProcVal);
                                            else
                                                sbBuildString.Append((char)Convert.ToInt16(strDELIOut) + strProcVal);
                                        }
                                        

                                        // CTYP 3 is fixed-width output; the outbound CLEN of this
                                        // field must parse as a 16-bit integer.
                                        if (strCTYPOut == "3")
                                        {

                                            //pad the field
                                            int iTemp1 = Convert.ToInt16(lTagLen1[ii]);
                                            // The value is cut to the width first, then trimmed
                                            // and right-aligned with leading spaces. With width 5,
                                            // "AB" becomes "   AB" and "ABCDEFG" becomes "ABCDE",
                                            // while " ABCDE" becomes " ABCD", because the trim
                                            // happens after the cut.
                                            if (strProcVal.Length > iTemp1)
                                                strProcVal = strProcVal.Substring(0, iTemp1);
                                            sbBuildString.Append(strProcVal.Trim().PadLeft(iTemp1, ' '));
                                        }
                                    }

                                    // Lines are written only for CTYP 3 or 4; with any other type
                                    // no record is counted and the empty output is deleted.
                                    if (strCTYPOut == "4" || strCTYPOut == "3")
                                    {
                                        if (!bSkipOut)
                                        {
                                            // intRecs counts only written lines and decides
                                            // between the upload, N and S outcomes below.
                                            intRecs = intRecs + 1;
                                            sw.WriteLine(sbBuildString.ToString());

                                        }
                                    }

                                }
                            }
                        }




                        // This runs after the reader and writer are closed, and it runs even when
                        // no records were written. FONL moves the source aside with the numeric
                        // OLE Automation date as a name prefix, so names do not collide. For
                        // example, 45000.5 and "in.txt" give "45000.5in.txt". Without FONL, a
                        // local source stays in CLOC.
                        if (strFONL != "")
                        {
                            string sNewDir = Path.Combine(strFONL, DateTime.Now.ToOADate() + Path.GetFileName(strSrcFile));

                            // Copying with overwrite and then deleting acts as a move; for an SFTP
                            // input this removes the downloaded local copy.
                            File.Copy(strSrcFile, sNewDir, true);

                            File.Delete(strSrcFile);


                        }


                        // Upload happens only for an SFTP output that has at least one record; an
                        // SFTP output with zero records goes to the else branch and is deleted.
                        if (strLTYPOut == "5" && intRecs > 0)
                        {
                            string retValue = SendSFTP(strOutFile, SFTPServer, SFTPPort, SFTPUsername, SFTPPassword, SFTPSshFingerPrint, SFTPSDirectory);
                            if (retValue.StartsWith("E"))
                            {
                                Logfileout("TranslationError.txt", "Error Detected during SFTP process DB_IN_to_FILE_OUT @ " + DateTime.Now);
                                Logfileout("TranslationError.txt", retValue);
                                // On upload failure the local output file is kept, and its path is
                                // included in the returned message.
                                return "E - DELIM_FILE_to_FILE_OUT Processed " + intRecs + " records ***** FAILED SFTP PROCESS " + strOutFile + " *****";
                            }
                            else
                            {
                                // With no outbound FONL the uploaded file is deleted locally;
                                // otherwise it is copied under the same name into FONL and then
                                // deleted.
                                if (strFONLOut == "")
                                {
                                    Logfileout("TranslationSQL.txt", "Delete local file: " + strOutFile);
                                    File.Delete(strOutFile);
                                    return "S - DELIM_FILE_IN_to_File_OUT Processed " + intRecs + " records - successful SFTP - Local file deleted";

                                }
                                else
                                {

                                    //Copy to folder
                                    string sNewDir = Path.Combine(strFONLOut, Path.GetFileName(strOutFile));

                                    Logfileout("TranslationSQL.txt", "Archive local file: " + strOutFile + " to " + sNewDir);

                                    File.Copy(strOutFile, sNewDir, true);

                                    Logfileout("TranslationSQL.txt", "Delete local file: " + strOutFile);

                                    File.Delete(strOutFile);
                                    return "S - DELIM_FILE_IN_to_File_OUT Processed " + intRecs + " records - successful SFTP - Local file archived";

                                }
                            }
                        }
                        else
                        {
                            // For a local output, a zero count deletes the empty file; otherwise
                            // the file remains in the CLOC directory.
                            if (intRecs == 0)
                            {
                                File.Delete(strOutFile);
                                return "N - DELIM_FILE_IN_to_FILE_OUT Processed 0 records ";
                            }
                            else
                                return "S - DELIM_FILE_IN_to_File_OUT Processed " + intRecs + " records";
                        }

                    } catch (Exception er1) {

                        // If an error stops translation before archiving, the output file may hold
                        // part of the lines, and the source file stays where it was. The returned
                        // value here is the bare exception message, without a status prefix.
                        Logfileout("TranslationError.txt", "Error (2) Detected during translation process DELIM_FILE_IN_to_File_OUT @ " + DateTime.Now);
                        Logfileout("TranslationError.txt", er1.Message);
                        if (er1.InnerException != null)
                            Logfileout("TranslationError.txt", er1.InnerException.ToString());

                        return er1.Message ;

                    }


                    


            }
            catch (Exception ex)
            {

                // Setup errors include the stack trace both in the log and in the returned text.
                string msg = ex.Message + ex.StackTrace;
                Logfileout("TranslationError.txt", "Error (2) Detected during translation process DELIM_FILE_IN_to_File_OUT @ " + DateTime.Now);
                Logfileout("TranslationError.txt", msg);

                return "ERROR DELIM_FILE_IN_to_File_OUT->" + msg;
            }

         }

        /// <summary>
        /// Same flow as the delimited routine. Each input line is cut into consecutive pieces whose
        /// widths are the inbound STRU CLEN values in seq order. Inbound names are used as stored,
        /// there is no verbose logging, and translation errors return "E-" and the message.
        /// </summary>
        private static string FIXEDLENGTH_FILE_IN_to_FILE_OUT(int intIBID, int intOBID, int intTRID, int PSID, ref string strPost)
        {
            // As in the delimited routine, this outer try covers only setup, and translation
            // errors are handled by the inner try.
            try
            {
                string sql = "";
                string strTableNameOUT = "";
                string strCLOCIn = "";
                string strFEXT = "";
                string strFONL = "";
                string strLTYPIn = "";
                string strLTYPOut = "";
                string strFEXTOut = "";
                string strDELIOut = "";
                string strCTYPOut = "";
                string strFONLOut = "";
                string strSrcFile = "";
                string strOutFile = "";

                string SFTPServer = "";
                string SFTPUsername = "";
                string SFTPPassword = "";
                string SFTPSshFingerPrint = "";
                string SFTPPort = "";
                string SFTPSDirectory = "";

                string strPnodName = "";
                int intRecs = 0;
                // lTagLen supplies the slice widths, so each inbound PNOD 1 field needs a numeric
                // CLEN.
                List<string> lTagNames = new List<string> { };
                List<string> lTagLen = new List<string> { };
                List<string> lTagNames1 = new List<string> { };
                List<string> lTagLen1 = new List<string> { };


                // The setup queries run in the same order and against the same tables as in the
                // delimited routine.
                using (SqlConnection dbConn = new SqlConnection(CString))
                {
                    dbConn.Open();
                    //Get input structure 
                    sql = "SELECT * FROM CPNT where ID = @ID";


                    using (var command = new SqlCommand(sql, dbConn))
                    {

                        command.Parameters.AddWithValue("@ID", intIBID);


                        using (SqlDataReader dr = command.ExecuteReader())
                        {

                            while (dr.Read())
                            {
                                strLTYPIn = dr["LTYP"].ToString().Trim();
                                // DELI and CTYP of the input are read but not kept, because
                                // positions come only from field widths.
                                if (strLTYPIn == "1")
                                {
                                    strCLOCIn = dr["CLOC"].ToString().Trim();
                                    strFEXT = dr["FEXT"].ToString().Trim();
                                    dr["CTYP"].ToString().Trim();
                                    dr["DELI"].ToString().Trim();
                                    strFONL = dr["FONL"].ToString().Trim();
                                    string[] strFiles = Directory.GetFiles(strCLOCIn, strFEXT);
                                    if (strFiles.Length > 0)
                                        strSrcFile = strFiles[0];
                                    else
                                        return "N- No files to process";
                                }

                                // SFTP input is downloaded to LogFilePath exactly as in the
                                // delimited routine, and the first listed name becomes the source.
                                if (strLTYPIn == "5")
                                {
                                    string[] strSFTP = dr["CLOC"].ToString().Trim().Split(':');
                                    SFTPServer = strSFTP[0];
                                    SFTPPort = strSFTP[1];
                                    SFTPSshFingerPrint = dr["DSCR"].ToString().Trim();
                                    SFTPUsername = dr["BAG1"].ToString().Trim();
                                    SFTPPassword = dr["BAG2"].ToString().Trim();
                                    SFTPSDirectory = dr["BAG3"].ToString().Trim();
                                    strFEXT = dr["FEXT"].ToString().Trim();
                                    dr["CTYP"].ToString().Trim();
                                    dr["DELI"].ToString().Trim();
                                    strFONL = dr["FONL"].ToString().Trim();

                                    var files = GetSFTPDirectoryList(SFTPServer, SFTPPort, SFTPUsername, SFTPPassword, SFTPSshFingerPrint, SFTPSDirectory);

                                    if (files.Count() > 0)
                                    {
                                        strSrcFile = LogFilePath + files[0];
                                        string getsftpresult = GetSFTP(strSrcFile, SFTPServer, SFTPPort, SFTPUsername, SFTPPassword, SFTPSshFingerPrint, SFTPSDirectory + "/" + files[0]);

                                        if (getsftpresult.StartsWith("E"))
                                            return "E- Error in SFTP process";
                                    }
                                    else
                                    {
                                        return "N- No files to process";
                                    }



                                }
                            }
                        }
                    }

                    //Get Pnodes in the input structure

                    sql = "SELECT NNAM, CLEN, SEQ, PNOD From STRU where STID = @STID order by seq";

                    using (var command = new SqlCommand(sql, dbConn))
                    {

                        command.Parameters.AddWithValue("@STID", intIBID);

                        using (SqlDataReader dr = command.ExecuteReader())
                        {

                            while (dr.Read())
                            {

                                if (dr["SEQ"].ToString() == "2")
                                {
                                    strPnodName = dr["NNAM"].ToString().Trim();
                                }

                                // Names are not stripped of spaces, "/" or "%" here, so each must
                                // already be a valid XML element name, or building the per-line
                                // XML throws.
                                if (dr["PNOD"].ToString() == "1")
                                {
                                    lTagNames.Add(dr["NNAM"].ToString());
                                    if (dr["CLEN"] != null)
                                        lTagLen.Add(dr["CLEN"].ToString());
                                }

                            }


                        }
                    }

                    //Get output structure


                    sql = "SELECT * FROM CPNT where ID = @ID";

                    using (var command = new SqlCommand(sql, dbConn))
                    {

                        command.Parameters.AddWithValue("@ID", intOBID);

                        using (SqlDataReader dr = command.ExecuteReader())
                        {

                            while (dr.Read())
                            {
                                // Output settings follow the same rules as in the delimited
                                // routine: a FEXT date format for the name, and FONL used only for
                                // SFTP outputs.
                                strLTYPOut = dr["LTYP"].ToString().Trim();
                                if (strLTYPOut == "1")
                                {
                                    strTableNameOUT = dr["CLOC"].ToString().Trim();
                                    strFEXTOut = dr["FEXT"].ToString().Trim();
                                    strCTYPOut = dr["CTYP"].ToString().Trim();
                                    strDELIOut = dr["DELI"].ToString().Trim();
                                    strOutFile = strTableNameOUT + "\\" + DateTime.Now.ToString(strFEXTOut);
                                }


                                if (strLTYPOut == "5")
                                {
                                    string[] strSFTP = dr["CLOC"].ToString().Trim().Split(':');
                                    SFTPServer = strSFTP[0];
                                    SFTPPort = strSFTP[1];
                                    SFTPSshFingerPrint = dr["DSCR"].ToString().Trim();
                                    SFTPUsername = dr["BAG1"].ToString().Trim();
                                    SFTPPassword = dr["BAG2"].ToString().Trim();
                                    SFTPSDirectory = dr["BAG3"].ToString().Trim();
                                    strFEXTOut = dr["FEXT"].ToString().Trim();
                                    strFONLOut = dr["FONL"].ToString().Trim();
                                    strCTYPOut = dr["CTYP"].ToString().Trim();
                                    strDELIOut = dr["DELI"].ToString().Trim();
                                    strOutFile = LogFilePath + DateTime.Now.ToString(strFEXTOut);

                                }

                            }
                        }
                    }


                    //Get output Pnodes

                    sql = "SELECT NNAM, CLEN From STRU where STID = @STID and PNOD = @PNOD order by seq";


                    using (var command = new SqlCommand(sql, dbConn))
                    {

                        command.Parameters.AddWithValue("@STID", intOBID);
                        command.Parameters.AddWithValue("@PNOD", 1);

                        // The outbound widths in lTagLen1 drive CTYP 3 padding, just as the
                        // inbound widths drive slicing.
                        using (SqlDataReader dr = command.ExecuteReader())
                        {

                            while (dr.Read())
                            {
                                lTagNames1.Add(dr["NNAM"].ToString());
                                if (dr["CLEN"] != null)
                                    lTagLen1.Add(dr["CLEN"].ToString());
                                else
                                    lTagLen1.Add("0");
                            }
                        }
                    }

                    // The setup connection closes before the files are opened.
                    dbConn.Close();
                }

                try
                {
                // The output file is created before reading and, as in the delimited routine, is
                // deleted later if no line is written.
                using (StreamWriter sw = new StreamWriter(strOutFile))
                {
                    using (StreamReader sr = new StreamReader(File.OpenRead(strSrcFile)))
                    {

                        string strLine = "";

                        while ((strLine = sr.ReadLine()) != null)
                        {
                            bool bSkipOut = false;

                            // pos is the start of the next field within the current line.
                            int pos = 0;
                            List<string> strVals = new List<string>() { };

                            // For example, widths 3, 5 and 2 on "ABC12345XY" give "ABC", "12345"
                            // and "XY". A line shorter than the total width throws in Substring,
                            // and characters beyond it are ignored.
                            for (int i = 0; i < lTagNames.Count; i++)
                            {
                                //get numeric value
                                int tempLen = Convert.ToInt16(lTagLen[i]);

                                // Pieces keep their padding here; they are trimmed only when
                                // picked as the FLDS value.
                                strVals.Add(strLine.Substring(pos, tempLen));
                                
                                pos = pos + tempLen;
                            }



                            StringBuilder sbBuildString = new StringBuilder() { };

                            // From here on, each output field is resolved from GMAP exactly as in
                            // the delimited routine, against the sliced values.
                            for (int ii = 0; ii < lTagNames1.Count; ii++)
                            {

                                string strOPNM = lTagNames1[ii].Trim();
                                string strProcVal = "";
                                // One connection and GMAP query per output field per line, as
                                // before.
                                using (SqlConnection dbConn = new SqlConnection(CString))
                                {
                                    dbConn.Open();

                                    sql = "select *  from GMAP where TRID = @TRID and FLDD = @FLDD";

                                    using (var command = new SqlCommand(sql, dbConn))
                                    {

                                        command.Parameters.AddWithValue("@TRID", intTRID);
                                        command.Parameters.AddWithValue("@FLDD", strOPNM);



                                        using (SqlDataReader dr1 = command.ExecuteReader())
                                        {
                                            // With no GMAP row the field stays empty, and it is
                                            // blank or all spaces in the output.
                                            if (dr1.Read())
                                            {
                                                if (dr1["DFVD"] != null && dr1["DFVD"].ToString().Trim() != "")
                                                {

                                                    strProcVal = dr1["DFVD"].ToString().Trim();
                                                }

                                                string sFieldEval = "";
                                                XmlDocument fieldDoc=new XmlDocument();
                                                // A non-empty FLDS replaces the default with the
                                                // matched input value, or with "" when no inbound
                                                // name matches it case-insensitively.
                                                if (dr1["FLDS"] != null && dr1["FLDS"].ToString().Trim() != "")
                                                {
                                                        string strField = dr1["FLDS"].ToString().Trim().ToUpper();


                                                        XDocument xmlDoc = new XDocument(

                                                        new XElement(strPnodName)
                                                        );

                                                        

                                                        for (int i = 0; i < lTagNames.Count; i++)
                                                        {
                                                            // The XML children hold the untrimmed slices, so a
                                                            // script sees any padding spaces.
                                                            xmlDoc.Element(strPnodName).Add(new XElement(lTagNames[i].Trim(),  strVals[i]));
                                                                if (lTagNames[i].Trim().ToUpper() == strField)
                                                                {
                                                                    sFieldEval = strVals[i].Trim();
                                                                }

                                                        }
                                                   //GENERATE XML FOR SCRIPT FIELD EVALS

                                                    strProcVal = sFieldEval;

                                                        // The converted document goes to ExecuteFieldScript;
                                                        // without FLDS the script gets an empty XmlDocument.
                                                        fieldDoc = ToXmlDocument(xmlDoc);
                                                    
                                                }

                                                // The script name is again taken as characters 1 to
                                                // 9 of PROC, trimmed, so a shorter non-empty PROC
                                                // throws.
                                                string strPROC = dr1["PROC"].ToString();

                                                if (dr1["PROC"].ToString().Trim() != "")
                                                {
                                                    // "no in value" passes an empty input to the script;
                                                    // otherwise the FLDS value is passed, and the result
                                                    // replaces the current value.
                                                    if (dr1["GDST"].ToString().Trim() == "no in value")
                                                    {
                                                        strProcVal = ExecuteFieldScript(strPROC.Substring(1, 9).Trim(), "", fieldDoc);
                                                    }
                                                    else
                                                    {
                                                        if (dr1["FLDS"] != null && dr1["PROC"].ToString().Trim() != "")
                                                        {
                                                            strProcVal = ExecuteFieldScript(strPROC.Substring(1, 9).Trim(), sFieldEval, fieldDoc);

                                                        }
                                                    }
                                                }
                                                // A "SKIP" result in any field leaves out the whole
                                                // line.
                                                if (strProcVal.Trim().ToUpper() == "SKIP")
                                                {
                                                        bSkipOut = true;
                                                }


                                             }
                                        }

                                        dbConn.Close();
                                    }

                                }






                                // Delimited output joins values with the outbound DELI character
                                // code, as in the delimited routine.
                                if (strCTYPOut == "4")
                                {
                                    if (sbBuildString.Length == 0)
                                        sbBuildString.Append(strProcVal);
                                    else
                                        sbBuildString.Append((char)Convert.ToInt16(strDELIOut) + strProcVal);
                                }


                                // Fixed-width output cuts, trims and left-pads to the outbound
                                // CLEN, as in the delimited routine.
                                if (strCTYPOut == "3")
                                {

                                    //pad the field
                                    int iTemp1 = Convert.ToInt16(lTagLen1[ii]);
                                    if (strProcVal.Length > iTemp1)
                                        strProcVal = strProcVal.Substring(0, iTemp1);
                                    sbBuildString.Append(strProcVal.Trim().PadLeft(iTemp1, ' '));
                                }
                            }

                            // Only CTYP 3 and 4 produce lines, and only lines that were not
                            // skipped are counted.
                            if (strCTYPOut == "4" || strCTYPOut == "3")
                            {
                                if (!bSkipOut)
                                {
                                    intRecs = intRecs + 1;
                                    sw.WriteLine(sbBuildString.ToString());

                                }
                            }

                        }
                    }
                }




                // FONL archives the source with an OLE Automation date prefix, even when zero
                // records were written; without FONL a local source stays in place.
                if (strFONL != "")
                {
                    string sNewDir = Path.Combine(strFONL, DateTime.Now.ToOADate() + Path.GetFileName(strSrcFile));

                    File.Copy(strSrcFile, sNewDir, true);

                    File.Delete(strSrcFile);


                }

                // The upload runs only for SFTP output with records, and the local file is then
                // deleted or archived to the outbound FONL.
                if (strLTYPOut == "5" && intRecs > 0)
                {
                    string retValue = SendSFTP(strOutFile, SFTPServer, SFTPPort, SFTPUsername, SFTPPassword, SFTPSshFingerPrint, SFTPSDirectory);
                    if (retValue.StartsWith("E"))
                    {
                        Logfileout("TranslationError.txt", "Error Detected during SFTP process DB_IN_to_FILE_OUT @ " + DateTime.Now);
                        Logfileout("TranslationError.txt", retValue);
                        // A failed upload leaves the local output in place and reports its path.
                        return "E - FIXEDLENGTH_FILE_IN_to_FILE_OUT Processed " + intRecs + " records ***** FAILED SFTP PROCESS " + strOutFile + " *****";
                    }
                    else
                    {
                        if (strFONLOut == "")
                        {
                            Logfileout("TranslationSQL.txt", "Delete local file: " + strOutFile);
                            File.Delete(strOutFile);
                            return "S - FIXEDLENGTH_FILE_IN_to_FILE_OUT Processed " + intRecs + " records - successful SFTP - Local file deleted";

                        }
                        else
                        {

                            //Copy to folder
                            string sNewDir = Path.Combine(strFONLOut, Path.GetFileName(strOutFile));

                            Logfileout("TranslationSQL.txt", "Archive local file: " + strOutFile + " to " + sNewDir);

                            File.Copy(strOutFile, sNewDir, true);

                            Logfileout("TranslationSQL.txt", "Delete local file: " + strOutFile);

                            File.Delete(strOutFile);
                            return "S - FIXEDLENGTH_FILE_IN_to_File_OUT Processed " + intRecs + " records - successful SFTP - Local file archived";

                        }

                    }
                }
                else
                {
                    // A local or SFTP output with zero records is deleted; a local output with
                    // records stays in its CLOC directory.
                    if (intRecs == 0)
                    {
                        File.Delete(strOutFile);
                        return "N - FIXEDLENGTH_FILE_IN_to_FILE_OUT Processed 0 records ";

                    }
                    else
                        return "S - FIXEDLENGTH_FILE_IN_to_File_OUT Processed " + intRecs + " records ";

                }

                }
                catch (Exception er1)
                {
                    // A translation failure leaves any partial output and the source file where
                    // they are, and logs the message and the inner exception.
                    Logfileout("TranslationError.txt", "Error (2) Detected during translation process FIXEDLENGTH_FILE_IN_to_FILE_OUT @ " + DateTime.Now);
                    Logfileout("TranslationError.txt", er1.Message);
                    if (er1.InnerException != null)
                        Logfileout("TranslationError.txt", er1.InnerException.ToString());

                    // Unlike the delimited routine, the message is prefixed with "E-", so callers
                    // testing the first letter see an error.
                    return "E-" + er1.Message;
                }



            }
            catch (Exception ex)
            {

                // Setup failures return the message with the stack trace, after logging both.
                string msg = ex.Message + ex.StackTrace;
                Logfileout("TranslationError.txt", "Error (2) Detected during translation process FIXEDLENGTH_FILE_IN_to_FILE_OUT @ " + DateTime.Now);
                Logfileout("TranslationError.txt", msg);

                return "ERROR FIXEDLENGTH_FILE_IN_to_FILE_OUT->" + msg;
            }

        }
    }
}
