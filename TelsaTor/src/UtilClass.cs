/*
 * Static helpers for a WinForms app backed by SQL Server. Most methods open their own
 * SqlConnection from the shared CString, run one or a few parameterized commands, and return a
 * value or a status string. The grid methods read and write GRIDVIEWSETUP rows to build
 * DataGridView columns and to save column order and width. The settings methods read and upsert
 * PDC_GLOB rows, encrypting some through Security, and SendEmail takes its SMTP settings from them
 * through GetFromGlob. CString must be assigned before any database call. Several methods catch
 * exceptions and return the message text, so callers must inspect the returned strings.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.DirectoryServices.AccountManagement;
using System.Net.Mail;
using System.Net;
using System.Net.Sockets;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;


namespace TelsaTor
{
    class UtilClass
    {
        /// <summary>
        /// Shared connection string for every database method here. GenerateDGVColumns returns an
        /// empty list while it is null. GetFromGlob only tests for an empty string, so with null
        /// the connection fails to open and the caught exception message is returned instead.
        /// </summary>
        public static string CString = null;

        /// <summary>
        /// Binds to the domain with the caller's own credentials and looks up the group and the
        /// user by SAM account name. The membership check runs inside the using block because the
        /// principals depend on the context, which is disposed afterwards.
        /// </summary>
        private bool IsInRole(string domain, string username, string password, string role)
        {
            using (var context = new PrincipalContext(ContextType.Domain, domain, username, password))
            {
                var group = GroupPrincipal.FindByIdentity(context, IdentityType.SamAccountName, role);
                var user = UserPrincipal.FindByIdentity(context, IdentityType.SamAccountName, username);
                return IsInGroup(user, group);
            }
        }

        /// <summary>
        /// Checks direct membership first, then recurses into every group the principal belongs to.
        /// Nested membership therefore counts: if user U is in group A and A is in group B, asking
        /// about B fails the direct test for U, then succeeds when recursing into A.
        /// </summary>
        private bool IsInGroup(Principal principal,
           GroupPrincipal group)
        {
            if (principal.IsMemberOf(group))
                return true;

            foreach (Principal childPrincipal in principal.GetGroups())
            {
                if (IsInGroup(childPrincipal, group))
                    return true;
            }
            return false;
        }

        private static bool IsSafeIdentifier(string name)
        {
            // Requires a leading letter or underscore, followed only by letters, digits,
            // underscores or dots. For example, "dbo.CLOCKS" and "_x1" pass, while "1ABC", "A B",
            // "A;B", an empty string and null fail. It guards names that are concatenated into SQL
            // text, since identifiers cannot be passed as parameters.
            return name != null && Regex.IsMatch(name, @"^[A-Za-z_][A-Za-z0-9_\.]*$");
        }

        /// <summary>
        /// Returns "Message Sent" or an error string and never lets an exception escape. The first
        /// try covers reading settings and building the message, and the second covers only the
        /// network send, so the prefix of the returned text tells which stage failed.
        /// </summary>
        public static string SendEmail(string Subject, string Body, string From, string To)
        {
            string ret;
            SmtpClient client = new SmtpClient();
            MailMessage message = new MailMessage();

            try
            {
                client.Host = GetFromGlob("SMTP_HOST", "");
                // The literal value "none" means send without authentication. Any other value,
                // including an empty one, becomes the user name, paired with SMTP_PWD.
                if (GetFromGlob("SMTP_USER", "") != "none")
                {
                    NetworkCredential Cred = new NetworkCredential(GetFromGlob("SMTP_USER", ""), GetFromGlob("SMTP_PWD", ""));
                    client.Credentials = Cred;
                }
                else
                {
                    client.UseDefaultCredentials = false;
                }
                string[] eTo = To.Split(';');
                foreach (string ETo in eTo)
                {
                    if (ETo.Length > 0)
                    {
                        message.To.Add(ETo);
                    }
                }
                message.From = new MailAddress(From);
                message.Subject = Subject;
                message.Body = Body;
            }
            catch (Exception ex1)
            {
                ret = "Error sending e-mail - " + ex1.Message;
                return ret;
            }
            try
            {
                client.Send(message);
                ret = "Message Sent";
            }
            catch (Exception ex2)
            {
                // The inner exception's message is appended after " -> ". When there is no inner
                // exception, nothing follows the arrow.
                ret = "Error sending e-mail - " + ex2.Message + " -> " + (ex2.InnerException != null ? ex2.InnerException.Message : "");
            }

            return ret;
        }

        /// <summary>
        /// Resolves this machine's own host name and returns the first IPv4 address in the order
        /// DNS lists them. Returns an empty string when the host has only IPv6 addresses.
        /// </summary>
        public string LocalIPAddress()
        {
            IPHostEntry host;
            string localIP = "";
            host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    localIP = ip.ToString();
                    break;
                }
            }
            return localIP;
        }

        public static void updateForm1Status(string txt, Color clr)
        {
            // Looks up the open form whose Name is "Form1". When that form is not open, the lookup
            // yields null and the status update is silently skipped.
            Form1 tForm = (Form1)Application.OpenForms["Form1"];

            if (tForm != null)
            {
                tForm.toolStripStatusLabel1.Text = txt;
                tForm.toolStripStatusLabel1.ForeColor = clr;
            }
        }

        /// <summary>
        /// Rebuilds DGV's columns from the GRIDVIEWSETUP rows for DGVID in Seq order and returns
        /// the field names in the same order. When those rows produce no column, it builds plain
        /// text columns from the table's schema instead. It also saves them as GRIDVIEWSETUP rows,
        /// so the next call for the same grid finds a stored setup.
        /// </summary>
        public static List<string> GenerateDGVColumns(DataGridView DGV, string DGVID, string TableName)
        {
            List<string> ret = new List<string>();

            if (UtilClass.CString == null)
            {
                return ret;
            }

            // ClearOut the DGV
            if (DGV.Rows.Count > 0)
            {
                DGV.Rows.Clear();
            }

            if (DGV.Columns.Count > 0)
            {
                DGV.Columns.Clear();
            }

            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();

                using (SqlCommand queryGRIDVIEWSETUP = new SqlCommand("SELECT * FROM GRIDVIEWSETUP WHERE GridName = @GridName  order by Seq", conn))
                {
                    queryGRIDVIEWSETUP.Parameters.AddWithValue("@GridName", DGVID);

                    using (SqlDataReader sdrGRIDVIEWSETUP = queryGRIDVIEWSETUP.ExecuteReader())
                    {
                        while (sdrGRIDVIEWSETUP.Read())
                        {
                            // The name is added for every setup row before FieldType is checked. A
                            // row whose type is neither TEXTBOX nor CHECKBOX still appears in the
                            // returned list but gets no column.
                            ret.Add(sdrGRIDVIEWSETUP["FieldName"].ToString().Trim());

                            if (sdrGRIDVIEWSETUP["FieldType"].ToString().Trim() == "TEXTBOX")
                            {
                                DataGridViewTextBoxColumn Col = new DataGridViewTextBoxColumn();
                                DataGridViewTextBoxCell CellEdit = new DataGridViewTextBoxCell();

                                Col.CellTemplate = CellEdit;
                                Col.Name = sdrGRIDVIEWSETUP["FieldName"].ToString().Trim();
                                Col.HeaderText = sdrGRIDVIEWSETUP["ColumnName"].ToString().Trim();
                                // A flag is true only when the stored value's text is exactly "1".
                                // Any other text, including DBNull (which prints as an empty
                                // string), gives false.
                                Col.Visible = sdrGRIDVIEWSETUP["Visible"].ToString() == "1" ? true : false;
                                Col.ReadOnly = sdrGRIDVIEWSETUP["ReadOnly"].ToString() == "1" ? true : false;
                                // Convert.ToInt16 throws FormatException on empty or non-numeric
                                // text and OverflowException above 32767. Nothing here catches
                                // either, so the exception leaves the method with the grid only
                                // partly built.
                                Col.Width = Convert.ToInt16(sdrGRIDVIEWSETUP["Width"].ToString());

                                DGV.Columns.Add(Col);
                            }
                            else if (sdrGRIDVIEWSETUP["FieldType"].ToString().Trim() == "CHECKBOX")
                            {
                                DataGridViewCheckBoxColumn Col = new DataGridViewCheckBoxColumn();
                                DataGridViewCheckBoxCell CellEdit = new DataGridViewCheckBoxCell();

                                Col.CellTemplate = CellEdit;
                                Col.Name = sdrGRIDVIEWSETUP["FieldName"].ToString().Trim();
                                Col.HeaderText = sdrGRIDVIEWSETUP["ColumnName"].ToString().Trim();
                                Col.Visible = sdrGRIDVIEWSETUP["Visible"].ToString() == "1" ? true : false;
                                Col.ReadOnly = sdrGRIDVIEWSETUP["ReadOnly"].ToString() == "1" ? true : false;
                                Col.Width = Convert.ToInt16(sdrGRIDVIEWSETUP["Width"].ToString());

                                DGV.Columns.Add(Col);
                            }
                        }
                    }
                }

                // No Setup found so build one on the fly
                if (DGV.ColumnCount == 0)
                {
                    int seqCount = 1;
                    // This fallback also runs when setup rows exist but none had a known
                    // FieldType, and in that case their names are already in ret. The schema query
                    // filters only by TABLE_NAME, so same-named tables in different schemas all
                    // contribute columns.
                    string getTableColumnNamesSQL = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @TABLE_NAME ORDER BY ORDINAL_POSITION ASC; ";

                    using (SqlCommand queryTableColumnNames = new SqlCommand(getTableColumnNamesSQL, conn))
                    {
                        queryTableColumnNames.Parameters.AddWithValue("@TABLE_NAME", TableName);

                        using (SqlDataReader sdrTableColumnNames = queryTableColumnNames.ExecuteReader())
                        {
                            while (sdrTableColumnNames.Read())
                            {
                                ret.Add(sdrTableColumnNames[0].ToString().Trim());
                                DataGridViewTextBoxColumn Col = new DataGridViewTextBoxColumn();
                                DataGridViewTextBoxCell CellEdit = new DataGridViewTextBoxCell();

                                Col.CellTemplate = CellEdit;
                                Col.Name = sdrTableColumnNames[0].ToString().Trim();
                                Col.HeaderText = sdrTableColumnNames[0].ToString().Trim();
                                Col.Visible = true;
                                Col.ReadOnly = false;
                                Col.Width = 100;

                                DGV.Columns.Add(Col);

                                string SQL = "INSERT INTO GRIDVIEWSETUP (TableName, Seq, GridName,FieldName, Width, ColumnName,FieldType, ReadOnly, KeyField, Visible ) " +
                                             "VALUES (@TableName, @Seq, @GridName, @FieldName, @Width, @ColumnName, @FieldType, @ReadOnly, @KeyField, @Visible )";

                                // This insert runs on the same connection while
                                // sdrTableColumnNames is still open. SqlClient allows that only
                                // when CString enables MultipleActiveResultSets; otherwise
                                // ExecuteNonQuery throws InvalidOperationException.
                                using (SqlCommand insetCMD = new SqlCommand(SQL, conn))
                                {
                                    insetCMD.Parameters.AddWithValue("@TableName", TableName);
                                    insetCMD.Parameters.AddWithValue("@GridName", DGVID);
                                    insetCMD.Parameters.AddWithValue("@FieldName", sdrTableColumnNames[0].ToString().Trim());
                                    insetCMD.Parameters.AddWithValue("@ColumnName", sdrTableColumnNames[0].ToString().Trim());
                                    // Seq follows the schema order starting at 1. For a table with
                                    // columns ID, NAME and CODE, this stores 1, 2 and 3 with width
                                    // 100, matching the columns just added to the grid.
                                    insetCMD.Parameters.AddWithValue("@Seq", seqCount.ToString());
                                    insetCMD.Parameters.AddWithValue("@Width", 100);
                                    insetCMD.Parameters.AddWithValue("@FieldType", "TEXTBOX");
                                    insetCMD.Parameters.AddWithValue("@ReadOnly", 0);
                                    insetCMD.Parameters.AddWithValue("@KeyField", 0);
                                    insetCMD.Parameters.AddWithValue("@Visible", 1);

                                    insetCMD.ExecuteNonQuery();
                                }
                                seqCount++;
                            }
                        }
                    }
                }

            }
            return ret;
        }

        /// <summary>
        /// Converts the zero-based display index to the one-based Seq used for ordering, so
        /// newIndex 0 stores "1". Only the moved field's row changes, so other rows keep their old
        /// Seq and two rows can share a value until they are also updated.
        /// </summary>
        public static void updateGridViewDisplayIndex(string grid, string fieldName, int newIndex)
        {
            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();

                using (SqlCommand insetCMD = new SqlCommand("UPDATE GRIDVIEWSETUP SET Seq = @Seq WHERE GridName = @GridName AND FieldName = @FieldName", conn))
                {
                    insetCMD.Parameters.AddWithValue("@GridName", grid);
                    insetCMD.Parameters.AddWithValue("@FieldName", fieldName);
                    insetCMD.Parameters.AddWithValue("@Seq", (newIndex + 1).ToString());

                    insetCMD.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Saves a width for one grid and field pair. If no row matches, nothing changes and no
        /// error is raised.
        /// </summary>
        public static void updateGridViewColumnWidth(string grid, string fieldName, int newWidth)
        {
            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();

                using (SqlCommand insetCMD = new SqlCommand("UPDATE GRIDVIEWSETUP SET Width = @Width WHERE GridName = @GridName AND FieldName = @FieldName", conn))
                {
                    insetCMD.Parameters.AddWithValue("@GridName", grid);
                    insetCMD.Parameters.AddWithValue("@FieldName", fieldName);
                    insetCMD.Parameters.AddWithValue("@Width", newWidth.ToString());

                    insetCMD.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Clears parent's submenu and refills it with the table's columns in schema order,
        /// skipping names already in currentCols. A null currentCols lists every column. Matching
        /// uses exact, case-sensitive string comparison on untrimmed names. parent.Tag receives
        /// GridName.
        /// </summary>
        public static void showAvailableFields(string TableName, List<string> currentCols, string GridName, ToolStripMenuItem parent)
        {
            parent.Tag = GridName;
            parent.DropDownItems.Clear();

            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();

                string getTableColumnNamesSQL = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @TABLE_NAME ORDER BY ORDINAL_POSITION ASC; ";

                using (SqlCommand queryTableColumnNames = new SqlCommand(getTableColumnNamesSQL, conn))
                {
                    queryTableColumnNames.Parameters.AddWithValue("@TABLE_NAME", TableName);

                    using (SqlDataReader sdrTableColumnNames = queryTableColumnNames.ExecuteReader())
                    {
                        while (sdrTableColumnNames.Read())
                        {
                            if (currentCols == null)
                            {
                                ToolStripMenuItem subs = new ToolStripMenuItem();
                                subs.Text = sdrTableColumnNames[0].ToString();
                                parent.DropDownItems.Add(subs);
                            }
                            else if (!currentCols.Contains(sdrTableColumnNames[0].ToString()))
                            {
                                ToolStripMenuItem subs = new ToolStripMenuItem();
                                subs.Text = sdrTableColumnNames[0].ToString();
                                parent.DropDownItems.Add(subs);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Appends a column to the end of the grid's setup: it reads the highest Seq and inserts at
        /// that value plus 1. For example, with an existing maximum of 7 the new row gets Seq 8,
        /// and with no rows newSeq stays "0" so the row gets Seq 1. The reader is closed before the
        /// insert, so the same connection can be reused.
        /// </summary>
        public static void AddClickedItemToGridGonfig(string Grid, string Column)
        {
            string newSeq = "0";

            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();
                using (SqlCommand queryGRIDVIEWSETUP = new SqlCommand("SELECT * FROM GRIDVIEWSETUP WHERE GridName = @GridName  order by Seq DESC", conn))
                {
                    queryGRIDVIEWSETUP.Parameters.AddWithValue("@GridName", Grid);

                    using (SqlDataReader sdrGRIDVIEWSETUP = queryGRIDVIEWSETUP.ExecuteReader())
                    {
                        if (sdrGRIDVIEWSETUP.Read())
                        {
                            newSeq = sdrGRIDVIEWSETUP["Seq"].ToString();
                            string TableName = sdrGRIDVIEWSETUP["TableName"].ToString();
                        }
                    }
                }

                string SQL = "INSERT INTO GRIDVIEWSETUP (SEQ, GRIDNAME, ColumnName, FieldName, FieldType, ReadOnly, KeyField,Visible, Width ) VALUES (@SEQ, @GRIDNAME, @ColumnName, @FieldName, @FieldType, @ReadOnly, @KeyField, @Visible, @Width)";
                using (SqlCommand insetCMD = new SqlCommand(SQL, conn))
                {
                    // A stored Seq that is empty or non-numeric makes Convert.ToInt32 throw
                    // FormatException, and because nothing catches it, the insert is skipped.
                    insetCMD.Parameters.AddWithValue("@SEQ", (Convert.ToInt32(newSeq) + 1).ToString());
                    insetCMD.Parameters.AddWithValue("@ColumnName", Column);
                    insetCMD.Parameters.AddWithValue("@FieldName", Column);
                    insetCMD.Parameters.AddWithValue("@GRIDNAME", Grid);
                    insetCMD.Parameters.AddWithValue("@FieldType", "TEXTBOX");
                    insetCMD.Parameters.AddWithValue("@ReadOnly", "0");
                    insetCMD.Parameters.AddWithValue("@KeyField", "0");
                    insetCMD.Parameters.AddWithValue("@Visible", "1");
                    insetCMD.Parameters.AddWithValue("@Width", "50");

                    insetCMD.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Reads one PDC_GLOB value by name, optionally narrowed by client. The return value can be
        /// the value itself, "error 601" when CString is empty, an exception message on failure, or
        /// "E" when no row matches. Callers therefore cannot tell error text from a stored value by
        /// type alone.
        /// </summary>
        public static string GetFromGlob(string FieldName, string Client)
        {
            string ret = "E";

            if (CString == "")
            {
                return "error 601";
            }

            try
            {
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    string strSQL = "SELECT * FROM PDC_GLOB WHERE FNAM = @FNAM";
                    // A blank or whitespace Client drops the CLNT condition. With no ORDER BY,
                    // when several clients share FNAM, whichever row the server returns first is
                    // used.
                    if (Client.Trim() != "")
                    {
                        strSQL = "SELECT * FROM PDC_GLOB WHERE FNAM = @FNAM AND CLNT = @CLNT";
                    }
                    using (SqlCommand query = new SqlCommand(strSQL, conn))
                    {
                        query.Parameters.AddWithValue("@FNAM", FieldName.Trim());
                        if (Client.Trim() != "")
                        {
                            query.Parameters.AddWithValue("@CLNT", Client.Trim());
                        }
                        using (SqlDataReader sdr = query.ExecuteReader())
                        {
                            if (sdr.Read())
                            {
                                // ENCRYPT is read as text, so a bit column gives "True" or
                                // "False". DBNull gives an empty string and is treated as plain
                                // text.
                                if (sdr["ENCRYPT"].ToString() == "True")
                                {
                                    string EncryedString = sdr["FVAL"].ToString().Trim();
                                    // FVAL holds hex text. Hex2String turns it back into the
                                    // cipher string before Decrypt runs. The literal arguments
                                    // must match those UpdateGlob passes to Encrypt, or stored
                                    // values will not decrypt.
                                    string DeEncryedString = Security.Decrypt(Security.Hex2String(EncryedString), "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256);

                                    return DeEncryedString;
                                }
                                else
                                {
                                    string strRet = sdr["FVAL"].ToString().Trim();
                                    return strRet;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// Upsert that first tries an UPDATE and inserts only when no row was affected. The UPDATE
        /// filters by FNAM alone, so every row with that name receives the new FVAL, CLNT and
        /// ENCRYPT values.
        /// </summary>
        public static void UpdateGlob(string FNAM, string FVAL, string CLNT, bool ENCRYPT)
        {
            int RecCount = 0;

            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();
                
                string Query = "UPDATE PDC_GLOB SET FVAL=@FVAL, CLNT=@CLNT, ENCRYPT=@ENCRYPT WHERE FNAM=@FNAM";
                
                using (SqlCommand update = new SqlCommand(Query, conn))
                {
                    update.Parameters.AddWithValue("@FNAM", FNAM);
                    update.Parameters.AddWithValue("@CLNT", CLNT);

                    if (ENCRYPT)
                    {
                        // Encrypted values are hex-encoded after encryption, mirroring the
                        // Hex2String call in GetFromGlob.
                        update.Parameters.AddWithValue("@FVAL", Security.String2Hex(Security.Encrypt(FVAL, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256)));
                    }
                    else
                    {
                        update.Parameters.AddWithValue("@FVAL", FVAL);
                    }
                    
                    update.Parameters.AddWithValue("@ENCRYPT", ENCRYPT);

                    RecCount = update.ExecuteNonQuery();
                }

                // Zero affected rows means no row has this FNAM yet, so the same values are
                // inserted with the same encryption path.
                if (RecCount == 0)
                {
                    Query = "INSERT INTO PDC_GLOB (FNAM,FVAL,CLNT,ENCRYPT) VALUES (@FNAM, @FVAL, @CLNT, @ENCRYPT)";

                    using (SqlCommand update = new SqlCommand(Query, conn))
                    {
                        update.Parameters.AddWithValue("@FNAM", FNAM);
                        update.Parameters.AddWithValue("@CLNT", CLNT);
                        
                        if (ENCRYPT)
                        {
                            
                            update.Parameters.AddWithValue("@FVAL", Security.String2Hex(Security.Encrypt(FVAL, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256)));
                        }
                        else
                        {
                            update.Parameters.AddWithValue("@FVAL", FVAL);
                        }
                        
                        update.Parameters.AddWithValue("@ENCRYPT", ENCRYPT);

                        RecCount = update.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Stamps STATUSDTM with this machine's local time rather than the server clock. DEVICEID
        /// is matched against the DEVICENAME column, and an unknown device updates nothing.
        /// </summary>
        public static void updateClockStatusField(string DEVICEID, string STATUS)
        {
            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();

                using (SqlCommand insetCMD = new SqlCommand("UPDATE CLOCKS SET STATUSDTM = @STATUSDTM, STATUS = @STATUS WHERE DEVICENAME = @DEVICENAME", conn))
                {
                    insetCMD.Parameters.AddWithValue("@STATUSDTM", DateTime.Now);
                    insetCMD.Parameters.AddWithValue("@STATUS", STATUS);
                    insetCMD.Parameters.AddWithValue("@DEVICENAME", DEVICEID);

                    insetCMD.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Table and Field are checked by IsSafeIdentifier and then concatenated, while the value
        /// and key go in as parameters. A non-empty ID selects the row by ID; otherwise GWID is
        /// used. Returns "S-" plus the affected count, so a missing row gives "S-0". Errors are
        /// shown in red on Form1's status bar and returned as text.
        /// </summary>
        public static string updateField(string Table, string ID, string GWID, string Field, string Value)
        {
            int outVal;

            try
            {
                if (!IsSafeIdentifier(Table) || !IsSafeIdentifier(Field))
                {
                    throw new ArgumentException("Invalid table or field name");
                }

                string SQL = "";
                using (SqlConnection conn = new SqlConnection(UtilClass.CString))
                {
                    conn.Open();

                    if (ID != "")
                    {
                        SQL = "UPDATE " + Table + " SET " + Field + " =@val WHERE ID=@ID";
                    }
                    else
                    {
                        SQL = "UPDATE " + Table + " SET " + Field + " =@val WHERE GWID=@GWID";
                    }

                    using (SqlCommand update = new SqlCommand(SQL, conn))
                    {
                        // Value is always sent as a string, so SQL Server converts it to the
                        // column's type. Text that does not convert ends up in the catch block.
                        update.Parameters.AddWithValue("@val", Value);

                        if (ID != "")
                        {
                            update.Parameters.AddWithValue("@ID", ID);
                        }
                        else
                        {
                            update.Parameters.AddWithValue("@GWID", GWID);
                        }

                        outVal = update.ExecuteNonQuery();
                    }
                }

                return "S-" + outVal.ToString();
            }
            catch (Exception ex)
            {
                updateForm1Status(ex.Message, Color.Red);
                return ex.Message;
            }
        }

        /// <summary>
        /// Uses the same key choice as updateField, preferring ID over GWID. Returns "S-" plus the
        /// deleted count, or the exception message after showing it on the status bar.
        /// </summary>
        public static string deleteRecord(string Table, string ID, string GWID)
        {
            int outVal;

            try
            {
                if (!IsSafeIdentifier(Table))
                {
                    throw new ArgumentException("Invalid table name");
                }

                string SQL = "";

                using (SqlConnection conn = new SqlConnection(UtilClass.CString))
                {
                    conn.Open();

                    if (ID != "")
                    {
                        SQL = "DELETE FROM " + Table + " WHERE ID=@ID";
                    }
                    else
                    {
                        SQL = "DELETE FROM " + Table + " WHERE GWID=@GWID";
                    }

                    using (SqlCommand update = new SqlCommand(SQL, conn))
                    {
                        if (ID != "")
                        {
                            update.Parameters.AddWithValue("@ID", ID);
                        }
                        else
                        {
                            update.Parameters.AddWithValue("@GWID", GWID);
                        }

                        outVal = update.ExecuteNonQuery();
                    }
                }

                return "S-" + outVal.ToString();
            }
            catch (Exception ex)
            {
                updateForm1Status(ex.Message, Color.Red);
                return ex.Message;
            }
        }

        /// <summary>
        /// Returns the ID of the last matching row read, which is arbitrary when several match
        /// because there is no ORDER BY. Returns "0" when nothing matches.
        /// </summary>
        public static string GetCPNTID(string GWID, string DSCR, string IO)
        {
            string ret = "0";

            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();

                string SQL = "SELECT ID FROM CPNT where GWID = @GWID and DSCR = @DSCR and IO = @IO";

                using (SqlCommand query = new SqlCommand(SQL, conn))
                {
                    query.Parameters.AddWithValue("@GWID", GWID);
                    query.Parameters.AddWithValue("@DSCR", DSCR);
                    query.Parameters.AddWithValue("@IO", IO);

                    using (SqlDataReader sdr = query.ExecuteReader())
                    {
                        while (sdr.Read())
                        {
                            ret = sdr["ID"].ToString();
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the process row's GWID, or "0" when the ID is not found.
        /// </summary>
        public static string GetGWID(string PRID)
        {
            string ret = "0";

            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();

                string SQL = "SELECT GWID FROM PRCS where ID = @ID";

                using (SqlCommand query = new SqlCommand(SQL, conn))
                {
                    query.Parameters.AddWithValue("@ID", PRID);

                    using (SqlDataReader sdr = query.ExecuteReader())
                    {
                        while (sdr.Read())
                        {
                            ret = sdr["GWID"].ToString();
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns an empty string, not "0", when no clock has this IP.
        /// </summary>
        public static string GetClockType(string IP)
        {
            string ret = "";

            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();

                string SQL = "SELECT TYPE FROM CLOCKS where IP = @IP";

                using (SqlCommand query = new SqlCommand(SQL, conn))
                {
                    query.Parameters.AddWithValue("@IP", IP);

                    using (SqlDataReader sdr = query.ExecuteReader())
                    {
                        while (sdr.Read())
                        {
                            ret = sdr["TYPE"].ToString();
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the process row's PCID, or "0" when the ID is not found.
        /// </summary>
        public static string GetPCID(string PRID)
        {
            string ret = "0";

            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();

                string SQL = "SELECT PCID FROM PRCS where ID = @ID";

                using (SqlCommand query = new SqlCommand(SQL, conn))
                {
                    query.Parameters.AddWithValue("@ID", PRID);

                    using (SqlDataReader sdr = query.ExecuteReader())
                    {
                        while (sdr.Read())
                        {
                            ret = sdr["PCID"].ToString();
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads only the first row and returns 0 when none is found. A NULL SEQ prints as an empty
        /// string, which makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public static int GetPRCS_SEQ(string ID)
        {
            int ret = 0;

            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();

                string SQL = "SELECT SEQ FROM PRCS where ID = @ID";

                using (SqlCommand query = new SqlCommand(SQL, conn))
                {
                    query.Parameters.AddWithValue("@ID", ID);

                    using (SqlDataReader sdr = query.ExecuteReader())
                    {
                        if (sdr.Read())
                        {
                            ret = Convert.ToInt32(sdr["SEQ"].ToString());
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// MAX over zero DTFL rows still returns one row holding NULL. Read therefore succeeds, and
        /// converting the empty text throws FormatException instead of returning 0.
        /// </summary>
        public static int GetMAX_PRCS_SEQ(string PRID)
        {
            int ret = 0;

            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();

                string SQL = "SELECT MAX(SEQ) as MAX FROM DTFL where PRID = @PRID";

                using (SqlCommand query = new SqlCommand(SQL, conn))
                {
                    query.Parameters.AddWithValue("@PRID", PRID);

                    using (SqlDataReader sdr = query.ExecuteReader())
                    {
                        if (sdr.Read())
                        {
                            ret = Convert.ToInt32(sdr["MAX"].ToString());
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Counts punches whose COLLECTDTM falls within the last hours hours of the server's clock.
        /// For example, hours 24 counts punches collected since this time yesterday. COUNT(GWID)
        /// skips rows whose GWID is NULL, and the count comes back as text.
        /// </summary>
        public static string QueryClockPunchCount(string deviceID, int hours)
        {
            string ret = "0";

            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();

                string SQL = "SELECT COUNT(GWID) AS TOT FROM CLOCKPUNCH WHERE (COLLECTDTM > DATEADD(hour, - @hours, GETDATE())) AND (DEVICEID = @DEVICEID)";

                using (SqlCommand query = new SqlCommand(SQL, conn))
                {
                    query.Parameters.AddWithValue("@DEVICEID", deviceID);
                    query.Parameters.AddWithValue("@hours", hours);

                    using (SqlDataReader sdr = query.ExecuteReader())
                    {
                        if (sdr.Read())
                        {
                            ret = sdr["TOT"].ToString();
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Writes one log row whose message is prefixed "MON-" and whose timestamp comes from the
        /// server. Every exception, including a null msg, is swallowed, so logging never interrupts
        /// the caller. The using declaration closes the connection at the end of the try block.
        /// </summary>
        public static void PutCLOCKCOMLOG(string sess, short type, string clnt, string msg)
        {
            try
            {
                string outMsg = "MON-" + msg.Trim();

                using SqlConnection myConnection = new SqlConnection(CString);
                myConnection.Open();
                string SQL = "INSERT INTO CLOCKCOMLOG (Type, Message, Clnt, TimeStamp, Session) Values( @Type, @Message, @Clnt, GETDATE(), @Session)";
                SqlCommand oCmd = new SqlCommand(SQL);
                oCmd.Connection = myConnection;
                oCmd.Parameters.AddWithValue("@Type", type);
                oCmd.Parameters.AddWithValue("@Message", outMsg);
                oCmd.Parameters.AddWithValue("@Clnt", clnt);
                oCmd.Parameters.AddWithValue("@Session", sess);
                oCmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each column is added only when it is missing, so repeated runs make no changes once the
        /// upgrade has been applied. GetFromGlob and UpdateGlob both read or write
        /// PDC_GLOB.ENCRYPT.
        /// </summary>
        public static void doSQLTableUpgrade()
        {

            if (isValidField("PDC_GLOB", "ENCRYPT") == false)
            {
                addField("PDC_GLOB", "ENCRYPT", "bit", "0");
            }

            if (isValidField("CLOCKS", "PUNCH_COMPARE_FLAG") == false)
            {
                addField("CLOCKS", "PUNCH_COMPARE_FLAG", "bit", "0");
            }

            if (isValidField("CLOCKS", "RECOLLECT") == false)
            {
                addField("CLOCKS", "RECOLLECT", "bit", "0");
            }

            if (isValidField("IDOC_OUT_LOG", "FILEPATH") == false)
            {
                // columnDefault is inserted as raw SQL, so a text default must carry its own
                // quotes, here a single space.
                addField("IDOC_OUT_LOG", "FILEPATH", "varchar(MAX)", "' '");
            }
        }

        /// <summary>
        /// ExecuteScalar returns null when the query yields no row, so any non-null result means
        /// the column exists. The match uses only table and column name, regardless of schema.
        /// </summary>
        public static bool isValidField(string tableName, string columnName)
        {
            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();

                string SQL = "SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @tableName AND COLUMN_NAME = @columnName";

                using (SqlCommand query = new SqlCommand(SQL, conn))
                {
                    query.Parameters.AddWithValue("@tableName", tableName);
                    query.Parameters.AddWithValue("@columnName", columnName);

                    object resultObj = query.ExecuteScalar();

                    return (resultObj != null);

                }
            }
        }

        /// <summary>
        /// Only the two names are validated. columnType and columnDefault are concatenated as raw
        /// SQL fragments such as "bit" and "0". Invalid names and every SQL error end silently,
        /// with no column added.
        /// </summary>
        public static void addField(string tableName, string columnName, string columnType, string columnDefault)
        {
            try
            {
                if (!IsSafeIdentifier(tableName) || !IsSafeIdentifier(columnName))
                {
                    return;
                }

                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();

                    string SQL = "ALTER TABLE " + tableName + " ADD [" + columnName + "] " + columnType + " DEFAULT " + columnDefault;

                    using (SqlCommand query = new SqlCommand(SQL, conn))
                    {
                        query.ExecuteScalar();
                    }

                    // A column added with only a DEFAULT clause leaves existing rows NULL when it
                    // is nullable. This UPDATE fills those rows with the default value.
                    SQL = "UPDATE " + tableName + " SET " + columnName + " = " + columnDefault;

                    using (SqlCommand query = new SqlCommand(SQL, conn))
                    {
                        query.ExecuteScalar();
                    }

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Downloads one file over active-mode FTP (UsePassive false) in binary, with no proxy and
        /// without keeping the control connection alive. It saves the file under localDestnDir
        /// using the same relative name and returns a success text or the exception message.
        /// </summary>
        public static string FTPDownload(string file, string remoteDir, string ftpServerIP, string ftpUserID, string ftpPassword, string localDestnDir)
        {
            var ftpPath = "ftp://" + ftpServerIP + "/" + remoteDir + "/" + file;

            try
            {
                Uri serverUri = new Uri(ftpPath);

                if (serverUri.Scheme != Uri.UriSchemeFtp)
                {
                    return "error";
                }
                FtpWebRequest reqFTP;
                reqFTP = (FtpWebRequest)FtpWebRequest.Create(new Uri("ftp://" + ftpServerIP + "/" + remoteDir + "/" + @file));
                reqFTP.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                reqFTP.KeepAlive = false;
                reqFTP.Method = WebRequestMethods.Ftp.DownloadFile;
                reqFTP.UseBinary = true;
                reqFTP.Proxy = null;
                reqFTP.UsePassive = false;
                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                Stream s = response.GetResponseStream();

                // Creates the destination folder, plus any subfolder named in file, before
                // writing. CreateDirectory does nothing when the folder already exists, and
                // FileMode.Create overwrites an existing file.
                Directory.CreateDirectory(Path.GetDirectoryName(localDestnDir + "\\" + @file));

                using (FileStream outputStream = new FileStream(localDestnDir + "\\" + @file, FileMode.Create))
                {
                    int bufferSize = 2048;
                    byte[] buffer = new byte[bufferSize];

                    // Copies in 2048-byte chunks until Read returns 0, which marks the end of the
                    // response stream.
                    int readCount = s.Read(buffer, 0, bufferSize);
                    while (readCount > 0)
                    {
                        outputStream.Write(buffer, 0, readCount);
                        readCount = s.Read(buffer, 0, bufferSize);
                    }
                    response.Close();

                }

                return "Successfully Downloaded file";
            }
            catch (WebException wex)
            {
                return wex.Message;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Uploads one local file in binary with no proxy and no timeout (Timeout -1), leaving
        /// passive mode at its default. Returns a success text or the exception message.
        /// </summary>
        public static string FTPUpload(string file, string remoteDir, string ftpServerIP, string ftpUserID, string ftpPassword, string localSourceDir)
        {
            try
            {
                var ftpPath = "ftp://" + ftpServerIP + "/" + remoteDir + "/" + file;
                Uri serverUri = new Uri(ftpPath);

                if (serverUri.Scheme != Uri.UriSchemeFtp)
                {
                    return "error";
                }
                FtpWebRequest reqFTP;
                reqFTP = (FtpWebRequest)FtpWebRequest.Create(new Uri("ftp://" + ftpServerIP + "/" + remoteDir + "/" + @file));
                reqFTP.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                reqFTP.KeepAlive = false;
                reqFTP.Method = WebRequestMethods.Ftp.UploadFile;
                reqFTP.UseBinary = true;
                reqFTP.Proxy = null;
                reqFTP.Timeout = -1;

                // The whole file is loaded into a single array sized from its length before the
                // FTP request stream is opened, so memory use equals the file size.
                FileStream fs = File.OpenRead(localSourceDir + "\\" + @file);
                byte[] buffer = new byte[fs.Length];
                fs.Read(buffer, 0, buffer.Length);
                fs.Close();
                fs = null;
                // The upload is complete once the request stream is closed.
                using (Stream requestStream = reqFTP.GetRequestStream())
                {
                    requestStream.Write(buffer, 0, buffer.Length);
                }
                reqFTP = null;
                  
                return "Successfully Uploaded file";
            }
            catch (WebException wex)
            {
                return wex.Message;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
