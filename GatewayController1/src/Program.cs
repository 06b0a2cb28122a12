/*
 * Runs gateway processes stored in SQL Server tables, either once for a process id given on the
 * command line or as a polling controller that runs until stopped. Main loads the connection
 * string and registry settings into shared statics that Clock and the script API also read. Each
 * pass of WorkQueue turns due TIMR rows into PEND rows, claims this controller's PEND rows and
 * hands each to RunProcess. RunProcess records a PSID row, dispatches by process type to a runner
 * such as a compiled VB script or a clock module, then recurses into child processes whose
 * expected result matches. The connection string must be set before any of these database calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Data.SqlClient;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Timers;
using Microsoft.VisualBasic;
using System.Net.Sockets;
using System.Diagnostics;
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Dynamic;
using System.Web.Services;
using WinSCP;


namespace GatewayController1
{
    static public partial class Program
    {
        /// <summary>
        /// GatewayController1.exe &lt;PRCS.ID&gt; runs that process tree once and prints its result.
        /// Without an argument it works the PEND queue of its Engine\ControllerKey, and the TIMR
        /// timers that are due, every Engine\Frequency seconds until it is stopped.
        /// </summary>
        public static int Main(string[] args)
        {
            // The connection string is read first because every later step depends on it,
            // including the copies handed to other classes below; a failure here exits with code 1
            // before any database work.
            try
            {
                CString = GetConnectionString();
            }
            catch (Exception ex)
            {
                Console.WriteLine("PDC Gateway Controller: no gateway database settings (HKLM\\SOFTWARE\\obnolix\\PDCGateway\\Database): " + ex.Message);
                return 1;
            }
            // Clock and the script API keep their own copies of the connection string, so these
            // assignments must come before any RunProcess call that reaches them.
            Clock.CString = CString;
            PDCScriptAPI.API.CString = CString;
            // A missing LogFilePath becomes an empty string; logging is switched on only when the
            // stored value is exactly "True", so "true" or "1" leave it off.
            LogFilePath = ReadValueFromSubKey("Engine", "LogFilePath") ?? "";
            GenerateLogFile = ReadValueFromSubKey("Engine", "GenerateLogFile") == "True";
            // The clock licence count is computed once at startup, so a changed ServerKey takes
            // effect only after a restart.
            Clock.clockLicenses = LicensedClocks(ReadValueFromSubKey("Engine", "ServerKey"));

            // Any argument switches to single-run mode: the tree starting at that PRCS.ID runs
            // with an initial result of "S" and a null hand-on value, and the exit code is 0
            // whatever result is printed.
            if (args.Length > 0)
            {
                int intPRID;
                if (!int.TryParse(args[0], out intPRID))
                {
                    Console.WriteLine("Usage: GatewayController1.exe [PRCS.ID]");
                    return 1;
                }
                string strPost = null;
                Console.WriteLine(RunProcess(intPRID, "S", ref strPost));
                return 0;
            }

            // Without a ControllerKey this instance serves the TYPE "1" rows of PEND and TIMR.
            string strControllerKey = ReadValueFromSubKey("Engine", "ControllerKey") ?? "1";
            int intFrequency;
            // A missing, non-numeric, zero or negative Frequency falls back to 5 seconds.
            if (!int.TryParse(ReadValueFromSubKey("Engine", "Frequency"), out intFrequency) || intFrequency < 1)
            {
                intFrequency = 5;
            }
            Console.WriteLine("PDC Gateway Controller " + strControllerKey + " working its queue every " + intFrequency + " seconds");
            while (true)
            {
                // An exception escaping a pass is printed and the loop carries on after the usual
                // sleep, so a bad row or a lost database connection does not end the controller.
                try
                {
                    WorkQueue(strControllerKey);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("PDC Gateway Controller queue error: " + ex.Message);
                }
                // The wait is counted from the end of a pass: a pass taking 20 seconds with
                // Frequency 5 starts the next one 25 seconds after it began.
                System.Threading.Thread.Sleep(intFrequency * 1000);
            }
        }

        /// <summary>
        /// The licensed clock count: field 7 of the decrypted Engine\ServerKey, as the punch
        /// service reads it, when the key names an up network adapter of this machine (field 3)
        /// and has not expired (field 4, yyyyMMdd). No key or an invalid one licenses no clocks.
        /// </summary>
        static int LicensedClocks(string ekey)
        {
            // Any failure while decrypting or splitting the key lands in the empty catch and
            // yields 0, such as a null key, too few '|' fields, or an unparsable date or count.
            try
            {
                string sk = DataToolsPDC.Security.Decrypt(ekey, "LICENSE_PASSPHRASE_PLACEHOLDER", "LICENSE_SALT_PLACEHOLDER", "MD5", 2, "LICENSE_IV_PLCHD", 256);
                string[] parts = sk.Split('|');
                // PhysicalAddress.ToString gives bare hex digits with no separators, so field 3
                // must be stored in that form; adapters with an empty address are skipped.
                bool mpass = NetworkInterface.GetAllNetworkInterfaces().Any(adapter => adapter.OperationalStatus == OperationalStatus.Up
                    && adapter.GetPhysicalAddress().GetAddressBytes().Length > 0
                    && parts[3].Trim() == adapter.GetPhysicalAddress().ToString().Trim());
                string expd = parts[4];
                // The yyyyMMdd field is reordered into a month/day/year string before parsing. The
                // parsed value is midnight, so the key stops counting at the start of its expiry
                // day.
                DateTime cexpd = DateTime.Parse(expd.Substring(4, 2) + "/" + expd.Substring(6, 2) + "/" + expd.Substring(0, 4));
                if (mpass && cexpd >= DateTime.Now)
                {
                    // Field 7 goes through a 16-bit conversion, so a count outside the short range
                    // throws and, through the catch, licenses nothing.
                    return Convert.ToInt16(parts[7]);
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Queues the due timers, then runs this controller's waiting PEND rows (TYPE =
        /// ControllerKey, RUNG = 0) in ID order: each is marked running with this process id,
        /// its tree is run and the row is deleted.
        /// </summary>
        public static void WorkQueue(string strControllerKey)
        {
            // Timers are queued before PEND is read, so a timer that comes due is run in the same
            // pass.
            QueueDueTimers(strControllerKey);

            // Rows are read in full and the reader closed first, because each row then opens its
            // own connections for claiming, running and deleting.
            List<int[]> lstPEND = new List<int[]>();
            using (SqlConnection cn = new SqlConnection(CString))
            {
                cn.Open();
                using (SqlCommand cmd = new SqlCommand("SELECT ID, PRID FROM PEND WHERE TYPE = @TYPE AND RUNG = 0 ORDER BY ID", cn))
                {
                    cmd.Parameters.AddWithValue("@TYPE", strControllerKey);
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Each entry pairs the PEND ID at index 0 with the process id to run
                            // at index 1.
                            lstPEND.Add(new int[] { Convert.ToInt32(dr["ID"]), Convert.ToInt32(dr["PRID"]) });
                        }
                    }
                }
            }

            foreach (int[] pend in lstPEND)
            {
                using (SqlConnection cn = new SqlConnection(CString))
                {
                    cn.Open();
                    // The RUNG = 0 condition makes the claim a single conditional update. If
                    // another controller process with the same key has already marked the row, or
                    // the row is gone, no row is updated and this one is skipped.
                    using (SqlCommand cmd = new SqlCommand("UPDATE PEND SET RUNG = 1, PID = @PID WHERE ID = @ID AND RUNG = 0", cn))
                    {
                        cmd.Parameters.AddWithValue("@PID", Process.GetCurrentProcess().Id);
                        cmd.Parameters.AddWithValue("@ID", pend[0]);
                        if (cmd.ExecuteNonQuery() == 0)
                        {
                            continue;
                        }
                    }
                }

                string strPost = null;
                // The PEND ID is passed so RunProcess can write the new PSID onto the queue row;
                // the child processes of the tree are not given it.
                Console.WriteLine("PEND " + pend[0] + ": " + RunProcess(pend[1], "S", ref strPost, pend[0]));

                // The row is deleted whatever the result. An exception thrown out of RunProcess
                // instead leaves the row marked RUNG = 1 with this process id and goes on to
                // Main's catch.
                using (SqlConnection cn = new SqlConnection(CString))
                {
                    cn.Open();
                    using (SqlCommand cmd = new SqlCommand("DELETE FROM PEND WHERE ID = @ID", cn))
                    {
                        cmd.Parameters.AddWithValue("@ID", pend[0]);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Adds a PEND row, as the admin window's Run Now does, for every enabled timer of this
        /// controller whose next run (DTTM; none yet means now) has come, and moves DTTM on by
        /// TVAL units of TIVL (0 seconds, 1 minutes, 2 hours, 3 days, 4 weeks) past now.
        /// </summary>
        static void QueueDueTimers(string strControllerKey)
        {
            using (SqlConnection cn = new SqlConnection(CString))
            {
                cn.Open();
                // Timers are buffered so the reader is closed before the INSERT and UPDATE
                // commands reuse the same connection. The array indexes are 0 ID, 1 PRID, 2 DSCR,
                // 3 THRD, 4 TIVL, 5 TVAL and 6 DTTM.
                List<object[]> lstTIMR = new List<object[]>();
                using (SqlCommand cmd = new SqlCommand("SELECT * FROM TIMR WHERE ENBL = @ENBL AND TYPE = @TYPE ORDER BY ID", cn))
                {
                    cmd.Parameters.AddWithValue("@ENBL", "1");
                    cmd.Parameters.AddWithValue("@TYPE", strControllerKey);
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            lstTIMR.Add(new object[] { dr["ID"], dr["PRID"], dr["DSCR"], dr["THRD"], dr["TIVL"], dr["TVAL"], dr["DTTM"] });
                        }
                    }
                }

                // One timestamp serves every timer in the pass, so all rows queued together carry
                // the same ADTM.
                DateTime now = DateTime.Now;
                foreach (object[] timr in lstTIMR)
                {
                    DateTime next;
                    // DTTM may come back as a DateTime or as text. A NULL or unparsable value
                    // reads as now, which makes the timer due at once.
                    if (timr[6] is DateTime)
                    {
                        next = (DateTime)timr[6];
                    }
                    else if (!DateTime.TryParse(timr[6].ToString(), out next))
                    {
                        next = now;
                    }
                    if (next > now)
                    {
                        continue;
                    }

                    double dblValue;
                    // A TVAL that does not parse leaves dblValue at 0, which gives a zero
                    // interval.
                    double.TryParse(timr[5].ToString(), out dblValue);
                    TimeSpan interval;
                    switch (timr[4].ToString().Trim())
                    {
                        case "0":
                            interval = TimeSpan.FromSeconds(dblValue);
                            break;
                        case "1":
                            interval = TimeSpan.FromMinutes(dblValue);
                            break;
                        case "2":
                            interval = TimeSpan.FromHours(dblValue);
                            break;
                        case "3":
                            interval = TimeSpan.FromDays(dblValue);
                            break;
                        // The default branch covers TIVL "4" and any other code, all treated as
                        // weeks.
                        default:
                            interval = TimeSpan.FromDays(7 * dblValue);
                            break;
                    }
                    // A zero or negative interval sets the next run to now, so the timer is due
                    // again on the following pass. Otherwise the next run steps on from the old
                    // DTTM rather than from now, which keeps its phase: TIVL "1", TVAL 15, DTTM
                    // 10:02 and now 10:40 step through 10:17 and 10:32 and stop at 10:47.
                    next = interval > TimeSpan.Zero ? next : now;
                    while (next <= now && interval > TimeSpan.Zero)
                    {
                        next = next.Add(interval);
                    }

                    using (SqlCommand cmd = new SqlCommand("INSERT INTO PEND (PRID,DSCR,THRD,ADTM,TYPE) Values(@PRID,@DSCR,@THRD,@ADTM,@TYPE)", cn))
                    {
                        cmd.Parameters.AddWithValue("@PRID", timr[1]);
                        cmd.Parameters.AddWithValue("@DSCR", timr[2]);
                        cmd.Parameters.AddWithValue("@THRD", timr[3]);
                        cmd.Parameters.AddWithValue("@ADTM", now.ToString());
                        cmd.Parameters.AddWithValue("@TYPE", strControllerKey);
                        cmd.ExecuteNonQuery();
                    }
                    using (SqlCommand cmd = new SqlCommand("UPDATE TIMR SET DTTM = @DTTM WHERE ID = @ID", cn))
                    {
                        // DTTM is written as text in the current culture's format, and
                        // DateTime.TryParse above reads it back with the same culture.
                        cmd.Parameters.AddWithValue("@DTTM", next.ToString());
                        cmd.Parameters.AddWithValue("@ID", timr[0]);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the process PRCS.ID = intPRID unless it is disabled (ENBL 'F'): a PSID row records
        /// the run, the runner for its PTYP is called with the result of the process before it
        /// (strRslt) and the data handed on (strPost), and the result is stored on the PSID row.
        /// Then the children (PCID = intPRID) run in SEQ order, each when the result starts with
        /// its RSLT ("S" when blank). Returns the result.
        /// </summary>
        public static string RunProcess(int intPRID, string strRslt, ref string strPost, int intPENDID = 0)
        {
            // PTYP selects the runner, SCID names the script for type "2", DSCR labels the
            // messages, and an ENBL of "F" disables the process.
            string strPTYP = "";
            string strSCID = "";
            string strDSCR = "";
            string strENBL = "";
            int intPSID;
            List<KeyValuePair<int, string>> lstChildren = new List<KeyValuePair<int, string>>();

            using (SqlConnection cn = new SqlConnection(CString))
            {
                cn.Open();
                using (SqlCommand cmd = new SqlCommand("SELECT * FROM PRCS WHERE ID = @ID", cn))
                {
                    cmd.Parameters.AddWithValue("@ID", intPRID);
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (!dr.Read())
                        {
                            // A missing process returns an "E" result without writing a PSID row,
                            // so nothing records the attempt and no children run.
                            return "E - Process " + intPRID + " not found";
                        }
                        strPTYP = dr["PTYP"].ToString().Trim();
                        strSCID = dr["SCID"].ToString().Trim();
                        strDSCR = dr["DSCR"].ToString().Trim();
                        strENBL = dr["ENBL"].ToString().Trim();
                    }
                }
                // Only the exact value "F" disables. A disabled process also returns before a PSID
                // row is created and before its children are looked at.
                if (strENBL == "F")
                {
                    return "N - Process " + intPRID + " (" + strDSCR + ") is disabled";
                }

                // OUTPUT INSERTED.ID returns the new row's identity in the same statement; the
                // runners and the final result update use that id.
                using (SqlCommand cmd = new SqlCommand("INSERT INTO PSID (PRID, PTME) OUTPUT INSERTED.ID VALUES (@PRID, @PTME)", cn))
                {
                    cmd.Parameters.AddWithValue("@PRID", intPRID);
                    cmd.Parameters.AddWithValue("@PTME", DateTime.Now);
                    intPSID = Convert.ToInt32(cmd.ExecuteScalar());
                }
                if (intPENDID > 0)
                {
                    using (SqlCommand cmd = new SqlCommand("UPDATE PEND SET PSID = @PSID WHERE ID = @ID", cn))
                    {
                        cmd.Parameters.AddWithValue("@PSID", intPSID);
                        cmd.Parameters.AddWithValue("@ID", intPENDID);
                        cmd.ExecuteNonQuery();
                    }
                }
            }

            // In the result strings built here, the leading letters decide which children run: "S"
            // for success, "N" for nothing done, and "E" or "ERROR" for a failure.
            string rtnExecute;
            try
            {
                // PTYP is compared as trimmed text, so "01" would not match "1" and would fall to
                // the unknown-type branch.
                switch (strPTYP)
                {
                    case "1":
                        rtnExecute = ExecuteTranslation(intPRID, strRslt, intPSID, ref strPost);
                        break;
                    case "2":
                        rtnExecute = ExecuteScript(strSCID, strRslt, intPSID, ref strPost);
                        break;
                    case "5":
                        rtnExecute = "S - Trigger " + strDSCR;
                        break;
                    // Types "10" and "17" share one initializer and differ only by its flag.
                    case "10":
                        rtnExecute = Clock.ClockInitialize(intPRID, false);
                        break;
                    case "11":
                        rtnExecute = Clock.ClockCollect480(intPRID);
                        break;
                    case "12":
                        rtnExecute = Clock.ClockComCheck(intPRID);
                        break;
                    case "13":
                        rtnExecute = SimClockSendPunches(intPRID);
                        break;
                    case "15":
                        rtnExecute = ProcessErrorHandler(intPRID, strRslt, intPSID, ref strPost);
                        break;
                    case "17":
                        rtnExecute = Clock.ClockInitialize(intPRID, true);
                        break;
                    case "18":
                        rtnExecute = Acuity.GetNewAcuityPunches(intPRID, intPSID);
                        break;
                    case "20":
                        rtnExecute = KronosReady.PushKronosWorkforceReadyPunches(intPRID, intPSID);
                        break;
                    case "21":
                        rtnExecute = KronosReady.GetKronosWorkforceReadyEmployees(intPRID, intPSID);
                        break;
                    case "22":
                        rtnExecute = Clock.ClockTimeSet(intPRID);
                        break;
                    case "30":
                        rtnExecute = Infor.PushInforPunches(intPRID, intPSID);
                        break;
                    case "31":
                        rtnExecute = Infor.GetInforEmployees(intPRID, intPSID);
                        break;
                    case "32":
                        rtnExecute = PeopleSoftModule.PushPeopleSoftPunches(intPRID, intPSID);
                        break;
                    case "7":
                    case "8":
                    case "9":
                    case "16":
                    case "25":
                        rtnExecute = "N - Process type " + strPTYP + " (SAP) has no runner in this controller";
                        break;
                    default:
                        rtnExecute = "E - Unknown process type " + strPTYP;
                        break;
                }
            }
            catch (Exception ex)
            {
                // A runner that throws gives an "ERROR..." result. That result starts with "E", so
                // children with an RSLT of "E" still run, for example as error handlers.
                rtnExecute = "ERROR Process " + intPRID + "-> " + ex.Message;
            }
            // A null result becomes empty so the StartsWith test below cannot throw. An empty
            // result matches no child, since a blank RSLT is read as "S".
            if (rtnExecute == null)
            {
                rtnExecute = "";
            }

            // The parent's PSID row gets its result before any child runs.
            new PDCScriptAPI.API().updatePSID(intPSID, rtnExecute);

            using (SqlConnection cn = new SqlConnection(CString))
            {
                cn.Open();
                // Children are buffered before any of them runs, because each recursive call opens
                // its own connections.
                using (SqlCommand cmd = new SqlCommand("SELECT ID, RSLT FROM PRCS WHERE PCID = @PCID ORDER BY SEQ", cn))
                {
                    cmd.Parameters.AddWithValue("@PCID", intPRID);
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            lstChildren.Add(new KeyValuePair<int, string>(Convert.ToInt32(dr["ID"]), dr["RSLT"].ToString().Trim()));
                        }
                    }
                }
            }
            foreach (KeyValuePair<int, string> child in lstChildren)
            {
                // The whole result is matched by prefix. With the result "S - Trigger Daily",
                // children whose RSLT is "S", "S - T" or blank run, while one with "E" does not.
                // Each child gets this result as its strRslt and shares strPost by reference, so
                // data set by one child is seen by the next sibling.
                if (rtnExecute.StartsWith(child.Value == "" ? "S" : child.Value))
                {
                    RunProcess(child.Key, rtnExecute, ref strPost);
                }
            }
            return rtnExecute;
        }

        internal static string ToVBStringLiteral(string value)
        {
            // Printable ASCII from space to tilde, except the double quote, is copied as is. Any
            // other character becomes a ChrW call, so a"b gives "a" & ChrW(34) & "b", and a null
            // input gives "".
            StringBuilder sb = new StringBuilder("\"");
            foreach (char c in value ?? "")
            {
                if (c >= ' ' && c <= '~' && c != '"')
                    sb.Append(c);
                else
                    sb.Append("\" & ChrW(").Append((int)c).Append(") & \"");
            }
            return sb.Append('"').ToString();
        }

        static string ExecuteScript(string SCID, string inCode, int intPSID, ref string strPost)
        {
            try
            {

                using (SqlConnection cn = new SqlConnection(CString))
                {
                cn.Open();
                string thisSQLarg = "";
                string whatScript = "";
                bool PDATA = false;
                thisSQLarg = "SELECT * From CCSI where ID = @ID";
                string Lang;
                string strOut;
                SqlDataReader dr = null;
                SqlCommand cmd = new SqlCommand(thisSQLarg, cn);
                // A null SCID is sent as DBNull, which matches no row in SQL and leads to the "N"
                // result below.
                cmd.Parameters.AddWithValue("@ID", (object)SCID ?? DBNull.Value);
                dr = cmd.ExecuteReader();

                if (dr.Read())
                {
                    whatScript = dr["SCPT"].ToString();
                    Lang = Convert.ToString(dr["LANG"]).Trim();
                    // PDAT decides whether the script sees the handed-on data in InData; without
                    // it InData stays Nothing.
                    if (Convert.ToBoolean(dr["PDAT"]))
                    {
                        PDATA = true;
                    }
                    // The reader and connection are closed before compiling, so no connection is
                    // held during the compile and the script run.
                    dr.Close();
                    cn.Close();
                        
                    strOut = "VB.NET";

                    if (String.Compare(strOut, "VB.NET") == 0)
                    { //build it on the fly      
                        // strPost is normalised even when PDAT is off: it is trimmed, its double
                        // quotes become single quotes, and a null value becomes empty.
                        if (strPost != null)
                        {
                            strPost = strPost.Trim();
                            strPost = strPost.Replace("\"", "'");
                            strPost = strPost.Replace("\n\r", "");
                        }
                        else
                        {
                            strPost = "";
                        }

                        try
                        {
                            bool db2Support = false;
                            if (PDCScriptAPI.API.GetFromGlob("DB2Support") == "true")
                            {
                                db2Support = true;
                            }


                            CodeDomProvider codeProvider = new Microsoft.VisualBasic.VBCodeProvider();
                            // ScriptHost supplies the compiler references and the opening of the
                            // generated source. The End lines appended below close the Function,
                            // Class and Namespace that this opening leaves open.
                            CompilerParameters parameters = ScriptHost.Parameters(db2Support);
                            StringBuilder buffer = ScriptHost.Source(db2Support);
                            

                            buffer.Append(" Dim InData as Object \r\n");
                            buffer.Append(" Dim InCode as Object \r\n");
                            buffer.Append(" Dim OutCode as Object \r\n");
                            buffer.Append(" Dim PSID as Object \r\n");
                            
                            //Other Locals;
                            buffer.Append(" Dim OutData as Object \r\n");
                            // InCode carries the previous process's result so the script can
                            // branch on it; ToVBStringLiteral keeps any quotes or line breaks in
                            // it from ending the literal.
                            buffer.Append(" InCode = " + ToVBStringLiteral(inCode) + " \r\n");
                            // PSID reaches the script as a string holding the number.
                            buffer.Append(" PSID = \"" + intPSID.ToString() + "\" \r\n");

                            if (PDATA == true)
                                buffer.Append(" InData = " + ToVBStringLiteral(strPost) + " \r\n");
                            buffer.Append(" Dim iapi as Object \r\n");
                            buffer.Append(" iapi = New API() \r\n");
                            // The stored script body is pasted verbatim between the setup and the
                            // closing lines. It sets OutCode for the process result and OutData
                            // for the data handed on.
                            buffer.Append(whatScript + "\r\n");
                            // The generated code itself writes the script's OutCode to the PSID
                            // row.
                            buffer.Append(" Call iapi.updatePSID(" + intPSID + ",OutCode )\n\r");

                            //End the functions at bottom
                            buffer.Append(" Return OutData \r\n");
                            buffer.Append(" End Function \r\n");
                            buffer.Append(" End Class \r\n");
                            buffer.Append(" End Namespace \r\n");

                            // Each run compiles the script afresh; nothing is cached between
                            // calls.
                            CompilerResults results = codeProvider.CompileAssemblyFromSource(parameters, buffer.ToString());
                            if (results.Errors.Count == 0)
                            {
                                Assembly assem = results.CompiledAssembly;
                                // The type name created here has to match the class declared by
                                // ScriptHost.Source.
                                object o = assem.CreateInstance("GatewayController1.ScriptingHost");

                                Type t = o.GetType();
                                MethodInfo meth = t.GetMethod("EvalCode");
                                object s = meth.Invoke(o, null);
                                // The script's OutData becomes the hand-on data for the child
                                // processes. A non-string value makes this cast throw, and the
                                // catch below turns that into an empty result.
                                strPost = (string)s;
                                // The result is read back from the PSID row that the generated
                                // updatePSID call wrote. The script's OutCode therefore becomes
                                // the process result that decides which children run.
                                return PDCScriptAPI.API.GetRSLTfromPSID(intPSID);
                            }
                            else
                            {
                                // Compile errors are appended to ScriptCompileError.txt under the
                                // script id. The empty result returned afterwards lets no child
                                // run.
                                Logfileout("ScriptCompileError.txt", "**** Process Script Compile Errors (script # " + SCID + ") ****");
                                foreach (CompilerError CompErr in results.Errors)
                                {
                                    Logfileout("ScriptCompileError.txt", CompErr.ErrorText + " @ Line " + (CompErr.Line - 22));
                                }
                                return "";
                            }
                        }
                        catch
                        {
                            // Any failure while building, loading or running the script returns an
                            // empty result, so no child runs.
                            cn.Close();
                            return "";
                        }
                    }
                    else
                    {
                        return "N-No Script or invalid Script Type";
                    }
                }
                else
                {
                    dr.Close();
                    cn.Close();
                    return "N-No Script or invalid Scipt Type";
                }
                }
            }
            catch (Exception ex)
            {
               
                // Failures before compiling, such as opening the connection or reading CCSI,
                // return the exception text as the result. Children then run only if the message
                // happens to begin with their RSLT.
                return ex.Message;
            }
        }
    }
}
