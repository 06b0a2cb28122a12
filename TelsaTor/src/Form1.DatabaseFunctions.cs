/*
 * Database helpers on the main form that insert, update and delete rows in the SQL Server tables
 * for projects, interfaces, connection points, timers, pending entries, threads, scripts,
 * transforms and processes. Each method opens its own connection from the form's CString and runs
 * one or two parameterized statements. The connection closes when its using block ends. No method
 * shares a connection or a transaction with another, so when a multi-step operation fails partway,
 * the earlier statements stay committed. New rows are stamped with the form's currClient value.
 * Every method catches any exception and shows its message in red on toolStripStatusLabel1 without
 * rethrowing. Callers therefore get no failure signal beyond the "0" or false that the
 * value-returning methods give back.
 */
using System;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Data;
using System.Security.Principal;
using Microsoft.Win32;
using System.ServiceProcess;

namespace TelsaTor
{
    public partial class Form1 : Form
    {
        #region database functions
        /// <summary>
        /// Inserts one clock grouping row named "New Group" with an empty subsystem grouping. The
        /// collection IP is this machine's address from UtilClass.LocalIPAddress, and the
        /// collection port is the string "8888". Nothing is returned, and nothing stops repeated
        /// calls from adding more rows with the same name.
        /// </summary>
        private void createCLOCKGROUP()
        {
            try
            {
                // Created here only to supply the local IP address for the COLLECTIONIP column.
                UtilClass uc = new UtilClass();

                // The using block disposes the connection on both the success path and the
                // exception path, before the catch runs.
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    string oString = "INSERT INTO CLOCK_GROUPINGS " +
                                     "(DEVICEGROUP, SUBSYSTEM_GROUPING, COLLECTIONIP, COLLECTIONPORT) " +
                                     "Values(@DEVICEGROUP, @SUBSYSTEM_GROUPING, @COLLECTIONIP, @COLLECTIONPORT)";

                    using (SqlCommand myCommand = new SqlCommand(oString, myConnection))
                    {
                        myCommand.Parameters.AddWithValue("@DEVICEGROUP", "New Group");
                        myCommand.Parameters.AddWithValue("@SUBSYSTEM_GROUPING", "");
                        myCommand.Parameters.AddWithValue("@CLNT", currClient);
                        myCommand.Parameters.AddWithValue("@COLLECTIONIP", uc.LocalIPAddress());
                        // The port is passed as text; AddWithValue infers the parameter type from
                        // the .NET value, so any conversion to the column's type happens on the
                        // server.
                        myCommand.Parameters.AddWithValue("@COLLECTIONPORT", "8888");
                        myCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors only recolour and rewrite the status label; the form stays open and the
                // caller continues as if the call had returned.
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Creates a project named "New Project" for currClient, then gives it a first interface
        /// through createDTFL, so a successful call leaves one PROJ row and one DTFL row. The
        /// OUTPUT INSERTED.Id clause makes the INSERT return the new key as a one-row result, which
        /// ExecuteScalar reads.
        /// </summary>
        private void createPROJ()
        {
            try
            {
                // Declared outside the using block so the id is still available after the
                // connection is disposed and can be passed on.
                string projid = "";
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                    
                    string pString = "INSERT INTO PROJ (PNAM,CLNT) OUTPUT INSERTED.Id " +
                                     " Values(@PNAM,@CLNT)";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@PNAM", "New Project");
                    pcmd.Parameters.AddWithValue("@CLNT", currClient);
                    // If the insert throws, control jumps straight to the catch and createDTFL is
                    // never reached, so no interface is created without its project.
                    projid = pcmd.ExecuteScalar().ToString();
                }
                // Runs after the project connection has closed and opens its own. If this insert
                // fails, the project row already exists without an interface, and only the status
                // label shows it.
                createDTFL(projid);
            }
            catch (System.Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Adds an interface row named "New Interface" under project PROJID for currClient, with
        /// SEQ fixed at "1". The id arrives as text, because createPROJ converts the scalar result
        /// with ToString.
        /// </summary>
        private void createDTFL(String PROJID)
        {
            try
            {

                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                   
                    string pString = "INSERT INTO DTFL (PRID,DNAM,CLNT,SEQ) Values(@PRID,@DNAM,@CLNT,@SEQ)";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@PRID", PROJID);
                    pcmd.Parameters.AddWithValue("@DNAM", "New Interface");
                    pcmd.Parameters.AddWithValue("@CLNT", currClient);
                    // SEQ is always "1" here, so calling this twice for the same project gives two
                    // rows with the same sequence value unless the table rejects it.
                    pcmd.Parameters.AddWithValue("@SEQ", "1");
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Renames interface row ID to DNAM. An ID that matches no row updates zero rows without
        /// raising an error, so the caller cannot tell a miss from a success.
        /// </summary>
        private void updateDTFL_DNAM(String ID, String DNAM)
        {
            try
            {

                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                   
                    string pString = "UPDATE DTFL SET DNAM=@DNAM WHERE ID=@ID";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@DNAM", DNAM);
                    pcmd.Parameters.AddWithValue("@ID", ID);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Renames project row ID to PNAM. An unknown ID updates nothing and reports nothing, as in
        /// updateDTFL_DNAM.
        /// </summary>
        private void updatePROJ_PNAM(String ID, String PNAM)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                    string pString = "UPDATE PROJ SET PNAM=@PNAM WHERE ID=@ID";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@PNAM", PNAM);
                    pcmd.Parameters.AddWithValue("@ID", ID);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {

                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Adds a connection point under GWID for currClient. DIR is stored in the IO column, and
        /// LTYP and CTYP are stored as given. DSCR and CNAM both start as "New Connection Point",
        /// and CLOC starts empty. ABNM, FONL and DPRE, which updateCPNT writes, are not set here
        /// and take the table's defaults.
        /// </summary>
        private void createCPNT(String GWID, String DIR, String LTYP, String CTYP)
        {
            try
            {

                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                    
                    string pString = "INSERT INTO CPNT (GWID,DSCR,CLOC,IO,CLNT,LTYP,CTYP,CNAM) Values(@GWID,@DSCR,@CLOC,@IO,@CLNT,@LTYP,@CTYP,@CNAM)";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@GWID", GWID);
                    pcmd.Parameters.AddWithValue("@DSCR", "New Connection Point");
                    pcmd.Parameters.AddWithValue("@CLNT", currClient);
                    pcmd.Parameters.AddWithValue("@CLOC", "");
                    pcmd.Parameters.AddWithValue("@IO", DIR);
                    pcmd.Parameters.AddWithValue("@LTYP", LTYP);
                    pcmd.Parameters.AddWithValue("@CTYP", CTYP);
                    pcmd.Parameters.AddWithValue("@CNAM", "New Connection Point");
                    pcmd.ExecuteNonQuery();

                }
            }
            catch (System.Exception ex)
            {

                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }

        }
        /// <summary>
        /// Overwrites all six editable columns of connection point ID in one statement. The caller
        /// must pass the current value for any field it is not changing, because no column is
        /// skipped. A null argument gives a parameter with no value, and the command then fails
        /// into the catch.
        /// </summary>
        private void updateCPNT(String ID, String DSCR, String CLOC, String ABNM, String CNAM, String FONL, String DPRE)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                    
                    string pString = "UPDATE CPNT SET DSCR = @DSCR,CLOC = @CLOC,ABNM = @ABNM,CNAM = @CNAM, FONL = @FONL, DPRE = @DPRE " +
                                   "WHERE ID = @ID";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@ID", ID);
                    pcmd.Parameters.AddWithValue("@DSCR", DSCR);
                    pcmd.Parameters.AddWithValue("@CLOC", CLOC);
                    pcmd.Parameters.AddWithValue("@ABNM", ABNM);
                    pcmd.Parameters.AddWithValue("@CNAM", CNAM);
                    pcmd.Parameters.AddWithValue("@FONL", FONL);
                    pcmd.Parameters.AddWithValue("@DPRE", DPRE);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {

                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }

        }
        /// <summary>
        /// Queues a pending row for process PRID and thread THRD. ADTM is the current local time as
        /// text, and TYPE is the ControllerKey value read from the registry. The registry is read
        /// before any connection opens. If a key or the value is missing, a null dereference
        /// throws, the catch reports it, and no row is inserted.
        /// </summary>
        private void addPEND(String PRID, String DSCR, String THRD)
        {
            try
            {
                // Despite its name, CurrentUser is assigned Registry.LocalMachine below, so the
                // lookup reads the machine-wide hive.
                RegistryKey CurrentUser, RestOfPath, MyPDCGW_key;
                String AMC_Key;
                CurrentUser = Registry.LocalMachine;
                RestOfPath = CurrentUser.OpenSubKey(@"SOFTWARE\obnolix\PDCGateway");
                // OpenSubKey returns null when the key is absent, so on a machine without these
                // keys the next dereference throws.
                MyPDCGW_key = RestOfPath.OpenSubKey(@"Engine");
                
                // GetValue returns null for a missing value name, and ToString on it throws before
                // the insert.
                AMC_Key = MyPDCGW_key.GetValue("ControllerKey").ToString();
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                    
                    string pString = "INSERT INTO PEND (PRID,DSCR,THRD,ADTM,TYPE) Values(@PRID,@DSCR,@THRD,@ADTM,@TYPE)";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@PRID", PRID);
                    // DateTime.Now.ToString uses the current culture's format, so the stored text
                    // depends on the machine's regional settings. createScript instead passes
                    // DateTime values.
                    pcmd.Parameters.AddWithValue("@ADTM", System.DateTime.Now.ToString());
                    pcmd.Parameters.AddWithValue("@DSCR", DSCR);
                    pcmd.Parameters.AddWithValue("@THRD", THRD);
                    pcmd.Parameters.AddWithValue("@TYPE", AMC_Key);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {

                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Adds a timer for PRID with fixed defaults: TIVL "1", TVAL "5", an empty DTTM, DSCR as
        /// given, THRD "0" and ENBL "0". The new timer therefore starts disabled until updateTIMR
        /// or updateTIMR_ENBL switches it on.
        /// </summary>
        private void createTIMR(String PRID, String DSCR)
        {
            try
            {

                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                   
                    // updateTIMR, updateTIMR_ENBL and deleteTIMR find timers by PRID. If this is
                    // called twice for one PRID, those methods act on both rows.
                    String pString = "INSERT INTO TIMR (PRID,TIVL,TVAL,DTTM,DSCR,ENBL,CLNT,THRD) Values(@PRID,@TIVL,@TVAL,@DTTM,@DSCR,@ENBL,@CLNT,@THRD)";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@PRID", PRID);
                    pcmd.Parameters.AddWithValue("@TIVL", "1");
                    pcmd.Parameters.AddWithValue("@TVAL", "5");
                    pcmd.Parameters.AddWithValue("@DTTM", "");
                    pcmd.Parameters.AddWithValue("@DSCR", DSCR);
                    pcmd.Parameters.AddWithValue("@ENBL", "0");
                    pcmd.Parameters.AddWithValue("@CLNT", currClient);
                    pcmd.Parameters.AddWithValue("@THRD", "0");
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {

                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Rewrites every timer row whose PRID matches, not one row by id. updateTIMRid is the
        /// variant keyed on ID; it can also move a timer to another PRID and set MESTYP.
        /// </summary>
        private void updateTIMR(String PRID, String DSCR, String TIVL, String TVAL, String DTTM, String ENBL, String THRD)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                    
                    // PRID appears only in the WHERE clause, so this statement cannot reassign a
                    // timer to a different process.
                    string pString = "UPDATE TIMR SET TIVL=@TIVL,TVAL=@TVAL,DTTM=@DTTM,DSCR=@DSCR,ENBL=@ENBL,THRD=@THRD WHERE PRID=@PRID";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@PRID", PRID);
                    pcmd.Parameters.AddWithValue("@TIVL", TIVL);
                    pcmd.Parameters.AddWithValue("@TVAL", TVAL);
                    pcmd.Parameters.AddWithValue("@DTTM", DTTM);
                    pcmd.Parameters.AddWithValue("@DSCR", DSCR);
                    pcmd.Parameters.AddWithValue("@ENBL", ENBL);
                    pcmd.Parameters.AddWithValue("@THRD", THRD);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {

                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Updates the thread row whose THRD column equals THRD, setting its description, RUNG and
        /// ACTV flags, and the process PRID it belongs to. A THRD with no row updates nothing and
        /// raises no error.
        /// </summary>
        private void updateTHRD(String PRID, String DSCR, String RUNG, String ACTV, String THRD)
        {
            try
            {

                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                    string pString = "UPDATE THRD SET DSCR=@DSCR,ACTV=@ACTV,RUNG=@RUNG,PRID=@PRID WHERE THRD=@THRD";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@PRID", PRID);
                    pcmd.Parameters.AddWithValue("@RUNG", RUNG);
                    pcmd.Parameters.AddWithValue("@ACTV", ACTV);
                    pcmd.Parameters.AddWithValue("@DSCR", DSCR);
                    pcmd.Parameters.AddWithValue("@THRD", THRD);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {

                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Targets exactly one timer by its ID. Here PRID is a new value written to the row rather
        /// than a filter. This is the only method in this file that writes MESTYP.
        /// </summary>
        private void updateTIMRid(String ID, String PRID, String DSCR, String TIVL, String TVAL, String DTTM, String ENBL, String THRD, String MESTYP)
        {
            try
            {

                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                    string pString = "UPDATE TIMR SET TIVL=@TIVL,TVAL=@TVAL,DTTM=@DTTM,DSCR=@DSCR,ENBL=@ENBL,THRD=@THRD, PRID=@PRID, MESTYP=@MESTYP " +
                                   "WHERE ID=@ID";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@ID", ID);
                    pcmd.Parameters.AddWithValue("@PRID", PRID);
                    pcmd.Parameters.AddWithValue("@TIVL", TIVL);
                    pcmd.Parameters.AddWithValue("@TVAL", TVAL);
                    pcmd.Parameters.AddWithValue("@DTTM", DTTM);
                    pcmd.Parameters.AddWithValue("@DSCR", DSCR);
                    pcmd.Parameters.AddWithValue("@ENBL", ENBL);
                    pcmd.Parameters.AddWithValue("@THRD", THRD);
                    pcmd.Parameters.AddWithValue("@MESTYP", MESTYP);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {

                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Removes every timer whose PRID matches, which is all rows createTIMR added for that
        /// process. Zero matches is not an error.
        /// </summary>
        private void deleteTIMR(String PRID)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();

                    string pString = "DELETE FROM TIMR WHERE PRID = @PRID";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@PRID", PRID);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Builds a starter script whose header comment depends on LANG, inserts it into CCSI for
        /// currClient, and returns the new id as text, or "0" on any failure. LANG "1" gives a
        /// VBScript header. LANG "4" gives a VB.NET process header when STYP is "3" and a field
        /// header otherwise. LANG "5" gives a C# header. After the insert, the id is appended to
        /// the stored name.
        /// </summary>
        private String createScript(String STYP, String LANG, String SNAM)
        {
            try
            {
                // Starts at the same "0" that the catch returns, so callers can use one sentinel
                // for "no script".
                string ID = "0";

                StringBuilder defaultScript = new StringBuilder();

                // There is no default case. Any other LANG leaves the builder empty, and an empty
                // SCPT is inserted with the given name.
                switch (LANG)
                {
                    case "1": //Do VBScript Default
                        defaultScript.AppendLine("'**************** Business Gateway Process VBScript *****************");
                        defaultScript.AppendLine("' Variables:");
                        defaultScript.AppendLine("'     InCode -- Processing result code from last process.");
                        defaultScript.AppendLine("'     OutCode -- Processing result code to be sent to next process");
                        defaultScript.AppendLine("'     InData -- Data string passed from last process (if enabled)");
                        defaultScript.AppendLine("'     OutData -- Data string to be sent to next process.");
                        defaultScript.AppendLine("'******************************************************************");
                        defaultScript.AppendLine();
                        defaultScript.AppendLine("' Field Script: " + SNAM);
                        defaultScript.AppendLine("' End of comment. Start scripting below.");
                        break;
                    case "4":         //vb.net
                        // Only STYP "3" selects the process header with InCode, OutCode, InData
                        // and OutData. Every other STYP under VB.NET gets the field header with
                        // invalue, outvalue and xmlin.
                        if (STYP == "3")
                        {
                            defaultScript.AppendLine("'**************** Business Gateway Process VB.NET Script **********");
                            defaultScript.AppendLine("' Variables:");
                            defaultScript.AppendLine("'     InCode -- Processing result code from last process.");
                            defaultScript.AppendLine("'     OutCode -- Processing result code to be sent to next process");
                            defaultScript.AppendLine("'     InData -- Data string passed from last process (if enabled)");
                            defaultScript.AppendLine("'     OutData -- Data string to be sent to next process.");
                            defaultScript.AppendLine("'******************************************************************");
                            defaultScript.AppendLine();
                            defaultScript.AppendLine("' Process Script: " + SNAM);
                            defaultScript.AppendLine("' End of comment. Start scripting below.");
                        }
                        else
                        {
                            defaultScript.AppendLine("'**************** Business Gateway Field VB.NET Script ************");
                            defaultScript.AppendLine("' Variables:");
                            defaultScript.AppendLine("'   invalue -- Value of incoming data");
                            defaultScript.AppendLine("'   outvalue -- Desired Value to send to mapped field ");
                            defaultScript.AppendLine("'   xmlin -- XML container with all inbound values");
                            // The SKIP convention is written into the template text only; nothing
                            // in this method reads or enforces it.
                            defaultScript.AppendLine("'   NOTE: To ignore record and skip to next set outvalue to SKIP.");
                            defaultScript.AppendLine("'******************************************************************");
                            defaultScript.AppendLine();
                            defaultScript.AppendLine("' Field Script: " + SNAM);
                            defaultScript.AppendLine("' End of comment. Start scripting below.");
                        }
                        break;
                    case "5": //Do C# Default
                        defaultScript.AppendLine("//**************** Business Gateway Process C# Script **************");
                        defaultScript.AppendLine("// Variables:");
                        defaultScript.AppendLine("//     InCode -- Processing result code from last process.");
                        defaultScript.AppendLine("//     OutCode -- Processing result code to be sent to next process");
                        defaultScript.AppendLine("//     InData -- Data string passed from last process (if enabled)");
                        defaultScript.AppendLine("//     OutData -- Data string to be sent to next process.");
                        defaultScript.AppendLine("//******************************************************************");
                        defaultScript.AppendLine();
                        defaultScript.AppendLine("// Field Script: " + SNAM);
                        defaultScript.AppendLine("// End of comment. Start scripting below.");

                        break;
                }

                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();

                    // OUTPUT INSERTED.Id returns the identity of the new row as a one-row result,
                    // so ExecuteScalar below gets the id without a second query.
                    string IString = "INSERT INTO CCSI (STYP, SCPT, SNAM, LANG, LSCH, ORDA, PDAT, CLNT) OUTPUT INSERTED.Id " +
                                   "Values(@STYP, @SCPT, @SNAM, @LANG, @LSCH, @ORDA, @PDAT, @CLNT)";
                    using (SqlCommand icmd = new SqlCommand(IString, myConnection))
                    {
                        icmd.Parameters.AddWithValue("@STYP", STYP);
                        icmd.Parameters.AddWithValue("@SCPT", defaultScript.ToString());
                        icmd.Parameters.AddWithValue("@SNAM", SNAM);
                        icmd.Parameters.AddWithValue("@LANG", LANG);
                        // Unlike addPEND, the times are passed as DateTime values, so no
                        // culture-specific text formatting is involved.
                        icmd.Parameters.AddWithValue("@LSCH", DateTime.Now);
                        icmd.Parameters.AddWithValue("@ORDA", DateTime.Now);
                        // PDAT starts false; a bool is passed, which SqlClient sends as a bit.
                        icmd.Parameters.AddWithValue("@PDAT", false);
                        icmd.Parameters.AddWithValue("@CLNT", currClient);
                        // ToString is applied so the id can travel as text like every other id in
                        // this file. The second statement needs it for both the name and the WHERE
                        // clause.
                        ID = icmd.ExecuteScalar().ToString();
                    }
                    // The suffix is six spaces, a colon and the id. For SNAM "Map" and a new id
                    // 42, the stored name becomes "Map", then six spaces, then ":42". This keeps
                    // names distinct even when the same SNAM is passed twice.
                    SNAM = SNAM + "      :" + ID;
                    IString = "Update CCSI SET SNAM = @SNAM where ID = @ID";
                    // Runs on the same open connection. If it fails, the script row remains under
                    // the bare name, and the catch still returns "0".
                    using (SqlCommand icmd = new SqlCommand(IString, myConnection))
                    {
                        icmd.Parameters.AddWithValue("@SNAM", SNAM);
                        icmd.Parameters.AddWithValue("@ID", ID);
                        icmd.ExecuteNonQuery();
                    }
                }
                return ID;
            }
            catch (System.Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
                return "0";
            }
        }
        /// <summary>
        /// Inserts a transform named TNAM for currClient with CNIN and CNOT both "0", and returns
        /// the new id as text. It returns "0" if anything throws. updateTRNS_CNIN_CNOT later
        /// replaces the two "0" links.
        /// </summary>
        private String createTRNS(String TNAM)
        {

            try
            {
                string TID = "0";
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                   
                    string pString = "INSERT INTO TRNS (TNAM, CLNT, CNIN, CNOT) OUTPUT INSERTED.Id " +
                                     " Values(@TNAM, @CLNT, @CNIN, @CNOT)";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@CLNT", currClient);
                    pcmd.Parameters.AddWithValue("@TNAM", TNAM);
                    pcmd.Parameters.AddWithValue("@CNIN", "0");
                    pcmd.Parameters.AddWithValue("@CNOT", "0");
                    // ExecuteScalar reads the single value produced by the OUTPUT clause.
                    TID = pcmd.ExecuteScalar().ToString();


                }
                return TID;
            }
            catch (System.Exception ex)
            {

                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
                return "0";
            }
        }
        /// <summary>
        /// Returns true only when the trimmed SNAM stored for script ID equals newText exactly. The
        /// comparison is case-sensitive, and newText itself is not trimmed. It returns false when
        /// the names differ, when no row matches, or on any error.
        /// </summary>
        private Boolean compareScriptName(String ID, String newText)
        {
            try
            {

                using (SqlConnection sqlCon = new SqlConnection(CString))
                {
                    sqlCon.Open();
                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.Connection = sqlCon;
                    sqlCmd.CommandText = "SELECT SNAM FROM CCSI where ID = @ID";
                    // A null ID is sent as SQL NULL. Because ID = NULL matches nothing, a null ID
                    // ends in the no-row path and returns false.
                    sqlCmd.Parameters.AddWithValue("@ID", (object)ID ?? DBNull.Value);
                    using (SqlDataReader rd = sqlCmd.ExecuteReader())
                    {
                        // When Read finds no row, the indexer below throws. The catch then reports
                        // the error and returns false, as if the names differed.
                        rd.Read();
                        // For a stored name "Map", six spaces and ":42", Trim removes only outer
                        // whitespace, so newText must include the ":42" suffix to match.
                        if (newText == rd["SNAM"].ToString().Trim())
                        {
                            return true;
                        }

                    }
                }
                return false;


            }
            catch (System.Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Same lookup as compareScriptName, but against SCPT and without trimming. A difference of
        /// a single trailing space or newline therefore counts as a change. No row or any error
        /// returns false.
        /// </summary>
        private Boolean compareScriptText(String ID, String newText)
        {

            try
            {
                using (SqlConnection sqlCon = new SqlConnection(CString))
                {
                    sqlCon.Open();
                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.CommandType = CommandType.Text;
                    sqlCmd.Connection = sqlCon;
                    sqlCmd.CommandText = "SELECT SCPT FROM CCSI where ID = @ID";
                    // A null ID becomes SQL NULL and matches no row.
                    sqlCmd.Parameters.AddWithValue("@ID", (object)ID ?? DBNull.Value);
                    using (SqlDataReader rd = sqlCmd.ExecuteReader())
                    {
                        rd.Read();
                        // The comparison is exact and case-sensitive, and includes every line
                        // ending in the stored text.
                        if (newText == rd["SCPT"].ToString())
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (System.Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Removes script row ID from CCSI. Any PRCS.SCID set by updatePRCS_SCID is not changed by
        /// this method.
        /// </summary>
        private void deleteScript(String ID)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                   
                    string pString = "DELETE FROM CCSI WHERE ID = @ID";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@ID", ID);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Attaches script SCID to a process. The argument named PRID is matched against PRCS.ID,
        /// not against a PRID column.
        /// </summary>
        private void updatePRCS_SCID(String PRID, String SCID)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                   
                    string pString = "UPDATE PRCS SET SCID=@SCID WHERE ID=@ID";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@SCID", SCID);
                    pcmd.Parameters.AddWithValue("@ID", PRID);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Stores PCID in the PCID column of process PRID and copies the GWID of process PCID onto
        /// process PRID. The order matters: the GWID of PCID is read first, then both columns are
        /// written in one UPDATE.
        /// </summary>
        private void updatePRCS_PCID(String PRID, String PCID)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    String SC_GWID = "";
                    SqlCommand pcmd = myConnection.CreateCommand();
                    
                    pcmd.CommandText = "SELECT GWID FROM PRCS where ID = @PID";
                    pcmd.Parameters.AddWithValue("@PID", PCID);
                    // If PCID matches no row, reading GWID throws. The UPDATE never runs, and the
                    // catch reports the error.
                    using (SqlDataReader rd = pcmd.ExecuteReader())
                    {
                        rd.Read();
                        // The value is trimmed before it is copied; a NULL GWID becomes an empty
                        // string through ToString.
                        SC_GWID = rd["GWID"].ToString().Trim();
                    }

                    // The same command object is reused, so @PID from the SELECT stays in its
                    // parameter list next to the three added below. The UPDATE text does not
                    // reference it.
                    pcmd.CommandText = "UPDATE PRCS SET PCID=@PCID, GWID=@GWID WHERE ID=@ID";
                    pcmd.Parameters.AddWithValue("@PCID", PCID);
                    pcmd.Parameters.AddWithValue("@GWID", SC_GWID);
                    pcmd.Parameters.AddWithValue("@ID", PRID);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {

                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }

        }
        /// <summary>
        /// Performs the same UPDATE as updatePRCS_PCID, but takes GWID from the caller instead of
        /// reading it from process PCID, so no lookup query runs.
        /// </summary>
        private void updatePRCS_GWIDPCID(String PRID, String PCID, String GWID)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                   
                    string pString = "UPDATE PRCS SET PCID=@PCID, GWID=@GWID WHERE ID=@ID";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@PCID", PCID);
                    pcmd.Parameters.AddWithValue("@GWID", GWID);
                    pcmd.Parameters.AddWithValue("@ID", PRID);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }

        }
        /// <summary>
        /// Switches the process's timer on ("1") or off ("0"), keyed on PRID as updateTIMR is.
        /// </summary>
        private void updateTIMR_ENBL(String PRID, String ENBL)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                    pcmd.CommandText = "UPDATE TIMR SET ENBL=@ENBL WHERE PRID=@PRID";
                    pcmd.Parameters.AddWithValue("@ENBL", ENBL);
                    pcmd.Parameters.AddWithValue("@PRID", PRID);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Sets ENBL on the PRCS row whose ID equals PRID. TIMR.ENBL is a separate column, changed
        /// by updateTIMR_ENBL.
        /// </summary>
        private void updatePRCS_ENBL(String PRID, String ENBL)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                    
                    string pString = "UPDATE PRCS SET ENBL=@ENBL WHERE ID=@ID";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@ENBL", ENBL);
                    pcmd.Parameters.AddWithValue("@ID", PRID);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }

        }
        /// <summary>
        /// Writes a transform's CNIN, CNOT and name, then copies the same two values onto process
        /// PRCSID as IBID and OBID. The two UPDATEs share a connection but run without a
        /// transaction. If the second one fails, the transform is changed and the process is not.
        /// </summary>
        private void updateTRNS_CNIN_CNOT(String TRNSID, String CNIN, String CNOT, String TNAM, String PRCSID)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    string pString = "UPDATE TRNS SET CNIN=@CNIN, CNOT=@CNOT, TNAM=@TNAM WHERE ID=@ID";
                    using (SqlCommand pcmd = new SqlCommand(pString, myConnection))
                    {
                        pcmd.Parameters.AddWithValue("@CNIN", CNIN);
                        pcmd.Parameters.AddWithValue("@CNOT", CNOT);
                        pcmd.Parameters.AddWithValue("@TNAM", TNAM);
                        pcmd.Parameters.AddWithValue("@ID", TRNSID);
                        pcmd.ExecuteNonQuery();
                    }
                    // CNIN maps to IBID and CNOT maps to OBID; exchanging them would swap the
                    // process's inbound and outbound ids.
                    pString = "UPDATE PRCS SET IBID=@IBID, OBID=@OBID WHERE ID=@ID";
                    using (SqlCommand pcmd2 = new SqlCommand(pString, myConnection))
                    {
                        pcmd2.Parameters.AddWithValue("@IBID", CNIN);
                        pcmd2.Parameters.AddWithValue("@OBID", CNOT);
                        pcmd2.Parameters.AddWithValue("@ID", PRCSID);
                        pcmd2.ExecuteNonQuery();
                    }

                }
            }
            catch (System.Exception ex)
            {

                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }

        }
        /// <summary>
        /// Stores RSLT on the PRCS row whose ID equals PRID. A missing row updates nothing and
        /// raises no error.
        /// </summary>
        private void updatePRCS_RSLT(String PRID, String RSLT)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                  
                    string pString = "UPDATE PRCS SET RSLT=@RSLT WHERE ID=@ID";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@RSLT", RSLT);
                    pcmd.Parameters.AddWithValue("@ID", PRID);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }


        }
        /// <summary>
        /// Deletes only the PRCS row. Timers, pending entries and scripts tied to the process are
        /// removed, if at all, by deleteTIMR, deleteTHRDfromPEND, deletePEND and deleteScript.
        /// </summary>
        private void deletePRCS(String ID)
        {


            try
            {
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                  
                    string pString = "DELETE FROM PRCS WHERE ID=@ID";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@ID", ID);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }



        }
        /// <summary>
        /// Removes one pending row by its ID. deleteTHRDfromPEND removes all rows of a thread
        /// instead.
        /// </summary>
        private void deletePEND(String ID)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                  
                    string pString = "DELETE FROM PEND WHERE ID=@ID";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@ID", ID);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Clears every pending row queued under thread THRD by addPEND, whichever process each
        /// belongs to.
        /// </summary>
        private void deleteTHRDfromPEND(String THRD)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                   
                    string pString = "DELETE FROM PEND WHERE THRD=@THRD";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@THRD", THRD);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Removes connection point ID from CPNT. An unknown ID deletes nothing and raises no
        /// error.
        /// </summary>
        private void deleteCPNT(String ID)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    SqlCommand pcmd = myConnection.CreateCommand();
                   
                    String pString = "DELETE FROM CPNT WHERE ID=@ID";
                    pcmd.CommandText = pString;
                    pcmd.Parameters.AddWithValue("@ID", ID);
                    pcmd.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {

                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        #endregion
    }
}
