/*
 * Loads the inbound and outbound components of a transaction from the SQL Server tables TRNS and
 * CPNT into the form's tool strips, and handles the controls of the IDOC outbound strip. loadTrees
 * is the entry point: it reads the TRNS row and refills the two component combo boxes. For each
 * side it then picks a strip by the CPNT row's CTYP and LTYP, docks it in splitContainer2.Panel2,
 * calls the matching loadCPNT method and a tree loader. Each load method queries CPNT by ID on a
 * new connection built from connectionstr.Text and copies trimmed column values into that strip's
 * boxes. The IDOC strip also fills two grids for the selected message type, saves its fields,
 * stores its check boxes as they change, and can view or reset the records of the table named
 * after the message type. The state shared between these methods is the form's controls: the
 * connection string box, tbClient, and the strip boxes that later handlers read back.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;
using System.Web.Services;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Security.AccessControl;

namespace TelsaTor
{
    public partial class Form1 : Form
    {

     /// <summary>
     /// Fills the outbound file strip from the CPNT row whose ID is ID. If no row matches, the loop
     /// body never runs and the strip keeps whatever an earlier component left in it. If several
     /// rows match, the last one read wins. The row must supply CNAM, FEXT, CLOC, CTYP and DELI,
     /// which SELECT * returns.
     /// </summary>
     private void loadCPNToutFILE(string ID)
        {
            string sql;
            string connectionString = connectionstr.Text;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                sql = "SELECT * FROM CPNT where ID = @ID";
                using (SqlCommand myCommand = new SqlCommand(sql, connection))
                {
                    myCommand.Parameters.AddWithValue("@ID", ID);

                    using (SqlDataReader myReader = myCommand.ExecuteReader())
                    {
                        while (myReader.Read())
                        {
                            toolStripCPNToutFILEid.Text = ID;
                            toolStripCPNToutFILEcnam.Text = myReader["CNAM"].ToString().Trim();
                            toolStripCPNToutFILEfext.Text = myReader["FEXT"].ToString().Trim();
                            toolStripCPNToutFILEcloc.Text = myReader["CLOC"].ToString().Trim();

                            // CTYP picks the format label and whether the delimiter box is shown:
                            // "1" is XML, "3" is fixed length and "4" is delimited. Any other
                            // value leaves both the type text and the delimiter box's visibility
                            // as they were.
                            switch (myReader["CTYP"].ToString().Trim())
                            {
                                case "1":
                                    toolStripCPNToutFILEctyp.Text = "XML";
                                    toolStripCPNToutFILEdeli.Visible = false;
                                    break;
                                case "3":
                                    toolStripCPNToutFILEctyp.Text = "Fixed Length";
                                    toolStripCPNToutFILEdeli.Visible = false;
                                    break;
                                case "4":
                                    toolStripCPNToutFILEctyp.Text = "Delimited";
                                    toolStripCPNToutFILEdeli.Visible = true;
                                    // DELI holds a character code as a decimal number. An empty
                                    // value leaves the delimiter box with its previous text.
                                    if (myReader["DELI"].ToString().Trim() != "")
                                    {
                                        switch (myReader["DELI"].ToString().Trim())
                                        {
                                            // Tab and space are shown by name because the
                                            // characters themselves would be invisible in the box.
                                            case "9":
                                                toolStripCPNToutFILEdeli.Text = "[TAB]";
                                                break;
                                            case "32":
                                                toolStripCPNToutFILEdeli.Text = "[SPACE]";
                                                break;
                                            default:
                                                if (myReader["DELI"].ToString().Trim() != "")
                                                {
                                                    // Any other code is turned into its character: "44"
                                                    // gives Convert.ToInt16 44, which casts to ','. A
                                                    // DELI that is not a number makes Convert.ToInt16
                                                    // throw FormatException, and nothing here catches
                                                    // it.
                                                    toolStripCPNToutFILEdeli.Text = ((char)Convert.ToInt16(myReader["DELI"].ToString().Trim())).ToString();
                                                }
                                                break;
                                        }
                                    }

                                    break;
                            }

                            // Selects this component in the transaction's outbound combo, built
                            // from the ID and the trimmed name joined by "|".
                            toolStripTRNS_CNOT.SelectedItem = (ID + "|" + myReader["CNAM"].ToString().Trim());

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the same CPNT lookup as loadCPNToutFILE for the outbound SFTP strip, and also
        /// copies DSCR and BAG1 to BAG3. The CTYP and DELI handling follows the same cases as
        /// loadCPNToutFILE.
        /// </summary>
        private void loadCPNToutSFTP(string ID)
        {
            string sql;
            string connectionString = connectionstr.Text;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                sql = "SELECT * FROM CPNT where ID = @ID";
                using (SqlCommand myCommand = new SqlCommand(sql, connection))
                {
                    myCommand.Parameters.AddWithValue("@ID", ID);

                    using (SqlDataReader myReader = myCommand.ExecuteReader())
                    {
                        while (myReader.Read())
                        {
                            toolStripCPNToutSFTPid.Text = ID;
                            toolStripCPNToutSFTPcnam.Text = myReader["CNAM"].ToString().Trim();
                            toolStripCPNToutSFTPfext.Text = myReader["FEXT"].ToString().Trim();
                            toolStripCPNToutSFTPcloc.Text = myReader["CLOC"].ToString().Trim();
                            toolStripCPNToutSFTPdscr.Text = myReader["DSCR"].ToString().Trim();
                            toolStripCPNToutSFTPbag1.Text = myReader["BAG1"].ToString().Trim();
                            toolStripCPNToutSFTPbag2.Text = myReader["BAG2"].ToString().Trim();
                            toolStripCPNToutSFTPbag3.Text = myReader["BAG3"].ToString().Trim();

                            switch (myReader["CTYP"].ToString().Trim())
                            {
                                case "1":
                                    toolStripCPNToutSFTPctyp.Text = "XML";
                                    toolStripCPNToutFILEdeli.Visible = false;
                                    break;
                                case "3":
                                    toolStripCPNToutSFTPctyp.Text = "Fixed Length";
                                    toolStripCPNToutFILEdeli.Visible = false;
                                    break;
                                case "4":
                                    toolStripCPNToutSFTPctyp.Text = "Delimited";
                                    toolStripCPNToutFILEdeli.Visible = true;
                                    if (myReader["DELI"].ToString().Trim() != "")
                                    {
                                        switch (myReader["DELI"].ToString().Trim())
                                        {
                                            case "9":
                                                toolStripCPNToutFILEdeli.Text = "[TAB]";
                                                break;
                                            case "32":
                                                toolStripCPNToutFILEdeli.Text = "[SPACE]";
                                                break;
                                            default:
                                                if (myReader["DELI"].ToString().Trim() != "")
                                                {
                                                    toolStripCPNToutFILEdeli.Text = ((char)Convert.ToInt16(myReader["DELI"].ToString().Trim())).ToString();
                                                }
                                                break;
                                        }
                                    }
                                    break;
                            }

                            toolStripTRNS_CNOT.SelectedItem = (ID + "|" + myReader["CNAM"].ToString().Trim());

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the inbound SFTP strip from the CPNT row with this ID. It copies the same columns
        /// as loadCPNToutSFTP, and it selects the component in the inbound combo toolStripTRNS_CNIN
        /// rather than the outbound one.
        /// </summary>
        private void loadCPNTinSFTP(string ID)
        {
            string sql;
            string connectionString = connectionstr.Text;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                sql = "SELECT * FROM CPNT where ID = @ID";

                using (SqlCommand myCommand = new SqlCommand(sql, connection))
                {
                    myCommand.Parameters.AddWithValue("@ID", ID);

                    using (SqlDataReader myReader = myCommand.ExecuteReader())
                    {
                        while (myReader.Read())
                        {
                            toolStripCPNTinSFTPid.Text = ID;
                            toolStripCPNTinSFTPcnam.Text = myReader["CNAM"].ToString().Trim();
                            toolStripCPNTinSFTPfext.Text = myReader["FEXT"].ToString().Trim();
                            toolStripCPNTinSFTPcloc.Text = myReader["CLOC"].ToString().Trim();
                            toolStripCPNTinSFTPdscr.Text = myReader["DSCR"].ToString().Trim();
                            toolStripCPNTinSFTPbag1.Text = myReader["BAG1"].ToString().Trim();
                            toolStripCPNTinSFTPbag2.Text = myReader["BAG2"].ToString().Trim();
                            toolStripCPNTinSFTPbag3.Text = myReader["BAG3"].ToString().Trim();

                            // Same CTYP cases as the outbound loaders: "1" XML, "3" fixed length,
                            // "4" delimited with a DELI code. Other values leave the boxes
                            // untouched.
                            switch (myReader["CTYP"].ToString().Trim())
                            {
                                case "1":
                                    toolStripCPNTinSFTPctyp.Text = "XML";
                                    toolStripCPNTinFILEdeli.Visible = false;
                                    break;
                                case "3":
                                    toolStripCPNTinSFTPctyp.Text = "Fixed Length";
                                    toolStripCPNTinFILEdeli.Visible = false;
                                    break;
                                case "4":
                                    toolStripCPNTinSFTPctyp.Text = "Delimited";
                                    toolStripCPNTinFILEdeli.Visible = true;
                                    if (myReader["DELI"].ToString().Trim() != "")
                                    {
                                        switch (myReader["DELI"].ToString().Trim())
                                        {
                                            case "9":
                                                toolStripCPNTinFILEdeli.Text = "[TAB]";
                                                break;
                                            case "32":
                                                toolStripCPNTinFILEdeli.Text = "[SPACE]";
                                                break;
                                            default:
                                                if (myReader["DELI"].ToString().Trim() != "")
                                                {
                                                    toolStripCPNTinFILEdeli.Text = ((char)Convert.ToInt16(myReader["DELI"].ToString().Trim())).ToString();
                                                }
                                                break;
                                        }
                                    }
                                    break;
                            }
                            // Only the inbound combo is touched here, so loading an inbound
                            // component leaves the outbound selection alone.
                            toolStripTRNS_CNIN.SelectedItem = (ID + "|" + myReader["CNAM"].ToString().Trim());





                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies CNAM, DSCR, CLOC and ABNM of the CPNT row with this ID into the outbound DB
        /// strip.
        /// </summary>
        private void loadCPNToutDB(string ID)
        {
            string sql;
            string connectionString = connectionstr.Text;
            // This connection is not in a using block. It is closed when the reader is disposed at
            // the end of the loop.
            SqlConnection conn = new SqlConnection(connectionString);
            SqlDataReader reader;
            SqlCommand myCommand = new SqlCommand();
            conn.Open();
            // Build select
            myCommand.CommandType = CommandType.Text;
            myCommand.Connection = conn;
            sql = "SELECT * FROM CPNT where ID = @ID";
            myCommand.CommandText = sql;
            myCommand.Parameters.AddWithValue("@ID", ID);
            // Disposing the reader also closes conn.
            using (reader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
            {

                // With no matching row the strip keeps its previous values. Disposing the reader
                // still closes conn.
                while (reader.Read())
                {
                    toolStripCPNToutDBid.Text = ID;
                    toolStripCPNToutDBcnam.Text = reader["CNAM"].ToString().Trim();
                    toolStripCPNToutDBdscr.Text = reader["DSCR"].ToString().Trim();
                    toolStripCPNToutDBcloc.Text = reader["CLOC"].ToString().Trim();
                    toolStripCPNToutDBabnm.Text = reader["ABNM"].ToString().Trim();

                    toolStripTRNS_CNOT.SelectedItem = (ID + "|" + reader["CNAM"].ToString().Trim());

                }
            }
        }
        /// <summary>
        /// Follows the same pattern as loadCPNToutDB for the KRONOS strip, reading DPRE, CLOC, FONL
        /// and BAG1. conn is closed by the reader's dispose because of
        /// CommandBehavior.CloseConnection.
        /// </summary>
        private void loadCPNToutKRONOS(string ID)
        {
            string sql;
            string connectionString = connectionstr.Text;
            SqlConnection conn = new SqlConnection(connectionString);
            SqlDataReader reader;
            SqlCommand myCommand = new SqlCommand();
            conn.Open();
            // Build select
            myCommand.CommandType = CommandType.Text;
            myCommand.Connection = conn;
            sql = "SELECT * FROM CPNT where ID = @ID";
            myCommand.CommandText = sql;
            myCommand.Parameters.AddWithValue("@ID", ID);
            using (reader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
            {

                while (reader.Read())
                {
                    toolStripCPNToutKRONOSid.Text = ID;
                    toolStripCPNToutKRONOScnam.Text = reader["CNAM"].ToString().Trim();
                    toolStripCPNToutKRONOSdpre.Text = reader["DPRE"].ToString().Trim();
                    toolStripCPNToutKRONOScloc.Text = reader["CLOC"].ToString().Trim();
                    toolStripCPNToutKRONOSfonl.Text = reader["FONL"].ToString().Trim();
                    toolStripCPNToutKRONOSbag1.Text = reader["BAG1"].ToString().Trim();

                    toolStripTRNS_CNOT.SelectedItem = (ID + "|" + reader["CNAM"].ToString().Trim());

                }
            }
        }
        /// <summary>
        /// Reads the same columns as loadCPNToutKRONOS (DPRE, CLOC, FONL, BAG1) into the JSON
        /// strip, with conn closed in the same way when the reader is disposed.
        /// </summary>
        private void loadCPNToutJSON(string ID)
        {
            string sql;
            string connectionString = connectionstr.Text;
            SqlConnection conn = new SqlConnection(connectionString);
            SqlDataReader reader;
            SqlCommand myCommand = new SqlCommand();
            conn.Open();
            // Build select
            myCommand.CommandType = CommandType.Text;
            myCommand.Connection = conn;
            sql = "SELECT * FROM CPNT where ID = @ID";
            myCommand.CommandText = sql;
            myCommand.Parameters.AddWithValue("@ID", ID);
            using (reader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
            {

                while (reader.Read())
                {
                    toolStripCPNToutJSONid.Text = ID;
                    toolStripCPNToutJSONcnam.Text = reader["CNAM"].ToString().Trim();
                    toolStripCPNToutJSONdpre.Text = reader["DPRE"].ToString().Trim();
                    toolStripCPNToutJSONcloc.Text = reader["CLOC"].ToString().Trim();
                    toolStripCPNToutJSONfonl.Text = reader["FONL"].ToString().Trim();
                    toolStripCPNToutJSONbag1.Text = reader["BAG1"].ToString().Trim();

                    toolStripTRNS_CNOT.SelectedItem = (ID + "|" + reader["CNAM"].ToString().Trim());
                }
            }
        }

        /// <summary>
        /// Runs three queries one after another on a single connection, disposing each reader
        /// before the next command executes, so one open connection is enough. The two combo boxes
        /// get their choice lists first. Their Text is then set from the component's stored CLOC
        /// and ABNM.
        /// </summary>
        private void loadCPNToutBAPI(string ID)
        {
            string sql = "";
            string connectionString = connectionstr.Text;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                // Get all BAPI calls for the combo box
                toolStripCPNToutBAPIcloc.Items.Clear();
                sql = "SELECT SAPD FROM SAPD ";
                using (SqlCommand mycommand = new SqlCommand(sql, connection))
                {
                    using (SqlDataReader myReader = mycommand.ExecuteReader())
                    {
                        while (myReader.Read())
                        {
                            // Every SAPD row becomes a CLOC choice, including blank ones, unlike
                            // the ABNM list below.
                            toolStripCPNToutBAPIcloc.Items.Add(myReader[0].ToString().Trim());
                        }
                    }
                }
                // Get all Assemble Buffer Names for the combo box
                toolStripCPNToutBAPIabnm.Items.Clear();
                // ABNM names come only from CTYP 2 components, the type loadTrees shows with this
                // BAPI strip. DISTINCT and ORDER BY list each name once in sorted order, and the
                // check below drops blank names.
                sql = "SELECT DISTINCT ABNM FROM CPNT WHERE CTYP = 2 order by ABNM ";
                using (SqlCommand mycommand = new SqlCommand(sql, connection))
                {
                    using (SqlDataReader myReader = mycommand.ExecuteReader())
                    {
                        while (myReader.Read())
                        {
                            if (myReader[0].ToString().Trim() != "")
                            {
                                toolStripCPNToutBAPIabnm.Items.Add(myReader[0].ToString().Trim());
                            }
                        }
                    }
                }

                // Get Composite collection
                sql = "SELECT * FROM CPNT where ID = @ID";
                using (SqlCommand myCommand = new SqlCommand(sql, connection))
                {
                    myCommand.Parameters.AddWithValue("@ID", ID);

                    using (SqlDataReader myReader = myCommand.ExecuteReader())
                    {
                        while (myReader.Read())
                        {
                            // Runs after both lists are filled, so the stored values are set on
                            // combos that already hold their choices.
                            toolStripCPNToutBAPIid.Text = ID;
                            toolStripCPNToutBAPIcnam.Text = myReader["CNAM"].ToString().Trim();
                            toolStripCPNToutBAPIdscr.Text = myReader["DSCR"].ToString().Trim();
                            toolStripCPNToutBAPIcloc.Text = myReader["CLOC"].ToString().Trim();
                            toolStripCPNToutBAPIabnm.Text = myReader["ABNM"].ToString().Trim();

                            toolStripTRNS_CNOT.SelectedItem = (ID + "|" + myReader["CNAM"].ToString().Trim());

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Has the same three-step shape as loadCPNToutBAPI. First come the CLOC choices from SAPD
        /// behind a placeholder at index 0, then message types from the MASTER_SDATA rows of TYPE
        /// 'UP', then the CPNT row itself.
        /// </summary>
        private void loadCPNToutIDOC(string ID)
        {
            string sql = "";
            string connectionString = connectionstr.Text;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                // Get all IDOC calls for the combo box
                toolStripCPNToutIDOCcloc.Items.Clear();
                // The placeholder must stay at index 0, because
                // toolStripCPNToutIDOCcloc_SelectedIndexChanged opens a folder dialog when that
                // index is picked.
                toolStripCPNToutIDOCcloc.Items.Add("*** File Path ***");
                sql = "SELECT SAPD FROM SAPD ";
                using (SqlCommand mycommand = new SqlCommand(sql, connection))
                {
                    using (SqlDataReader myReader = mycommand.ExecuteReader())
                    {
                        while (myReader.Read())
                        {
                            toolStripCPNToutIDOCcloc.Items.Add(myReader[0].ToString().Trim());
                        }
                    }
                }
                // Get all Message Types for the combo box
                toolStripCPNToutIDOCdscr.Items.Clear();
                // The message type chosen from this list names the table idocTable returns and
                // filters both IDOC grids.
                sql = "SELECT DISTINCT MESSAGE_TYPE FROM  MASTER_SDATA WHERE TYPE = 'UP' order by MESSAGE_TYPE ";
                using (SqlCommand mycommand = new SqlCommand(sql, connection))
                {
                    using (SqlDataReader myReader = mycommand.ExecuteReader())
                    {
                        while (myReader.Read())
                        {
                            if (myReader[0].ToString().Trim() != "")
                            {
                                toolStripCPNToutIDOCdscr.Items.Add(myReader[0].ToString().Trim());
                            }
                        }
                    }
                }
                // Get IDOC Details
                sql = "SELECT * FROM CPNT where ID = @ID";

                using (SqlCommand myCommand = new SqlCommand(sql, connection))
                {
                    myCommand.Parameters.AddWithValue("@ID", ID);

                    using (SqlDataReader myReader = myCommand.ExecuteReader())
                    {
                        while (myReader.Read())
                        {
                            // The ID box is set before the check boxes below because their
                            // CheckedChanged handlers write to the CPNT row whose ID is in this
                            // box.
                            toolStripCPNToutIDOCid.Text = ID;
                            toolStripCPNToutIDOCcnam.Text = myReader["CNAM"].ToString().Trim();
                            toolStripCPNToutIDOCdscr.Text = myReader["DSCR"].ToString().Trim();
                            toolStripCPNToutIDOCcloc.Text = myReader["CLOC"].ToString().Trim();

                            // Only the exact string "true" checks a box, so empty, "True" or any
                            // other text leaves it unchecked. When a box changes state here its
                            // handler runs and stores the value just read, normalised to "true" or
                            // "false".
                            if (myReader["BAG1"].ToString().Trim() == "true")
                            {
                                checkBoxControlRecordRequired.Checked = true;
                            }
                            else
                            {
                                checkBoxControlRecordRequired.Checked = false;
                            }

                            if (myReader["BAG2"].ToString().Trim() == "true")
                            {
                                checkBoxTrailerRecordRequired.Checked = true;
                            }
                            else
                            {
                                checkBoxTrailerRecordRequired.Checked = false;
                            }
                            if (myReader["BAG3"].ToString().Trim() == "true")
                            {
                                checkBoxDataOnly.Checked = true;
                            }
                            else
                            {
                                checkBoxDataOnly.Checked = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the MASTER_SDATA rows for the message type currently in toolStripCPNToutIDOCdscr.
        /// </summary>
        private void fillSDATAgrid()
        {
            fillIDOCgrid(dataGridViewSDATA, "SELECT * FROM MASTER_SDATA WHERE MESSAGE_TYPE = @MESTYPE");
        }

        // The control records of the IDOCs already sent for this message type.
        private void fillIDOC_CONTROLgrid()
        {
            // Only the listed log columns are bound, with the highest log ID first.
            fillIDOCgrid(dataGridViewIDOC_CONTROL, "SELECT DOCNUM, MESTYPE, STATUS, CREDAT, CRETIM, RECORDCOUNT FROM IDOC_OUT_LOG WHERE MESTYPE = @MESTYPE ORDER BY ID DESC");
        }

        private void fillIDOCgrid(DataGridView grid, string sql)
        {
            DataTable dataTable = new DataTable();
            using (SqlConnection conn = new SqlConnection(connectionstr.Text))
            using (SqlDataAdapter adapter = new SqlDataAdapter(sql, conn))
            {
                adapter.SelectCommand.Parameters.AddWithValue("@MESTYPE", toolStripCPNToutIDOCdscr.Text);
                adapter.Fill(dataTable);
            }
            // Mono sizes an AllCells column as it is bound, before the new-row line has a cell for it, and throws;
            // the columns are sized once they are all there.
            DataGridViewAutoSizeColumnsMode sizing = grid.AutoSizeColumnsMode;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            grid.DataSource = new BindingSource(dataTable, null);
            grid.AutoSizeColumnsMode = sizing;
        }

        /// <summary>
        /// Picking a message type refreshes both grids. Each reads the combo's Text, which already
        /// holds the new selection.
        /// </summary>
        private void toolStripCPNToutIDOCdscr_SelectedIndexChanged(object sender, EventArgs e)
        {
            fillSDATAgrid();
            fillIDOC_CONTROLgrid();
        }

        private void toolStripCPNToutIDOCcloc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first entry stands for a folder the IDOC files are written to.
            if (toolStripCPNToutIDOCcloc.SelectedIndex == 0)
            {
                using (FolderBrowserDialog fdlg = new FolderBrowserDialog())
                {
                    if (fdlg.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen path replaces the placeholder as the box text and is what the
                        // save button stores as CLOC. If the dialog is cancelled, the placeholder
                        // text stays in the box.
                        toolStripCPNToutIDOCcloc.Text = fdlg.SelectedPath;
                    }
                }
            }
        }

        /// <summary>
        /// Continues only on a Yes answer. It writes DSCR (the message type), CLOC and CNAM to the
        /// CPNT row whose ID is in the ID box. Other columns, including BAG1 to BAG3 which the
        /// check boxes store on their own, are left as they are.
        /// </summary>
        private void toolStripCPNToutIDOCsave_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Are you sure you want to save these connection settings?", "PDC Gateway", MessageBoxButtons.YesNo);
            if (result != DialogResult.Yes)
            {
                return;
            }
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionstr.Text))
                using (SqlCommand cmd = new SqlCommand("UPDATE CPNT SET DSCR = @DSCR, CLOC = @CLOC, CNAM = @CNAM WHERE ID = @ID", conn))
                {
                    conn.Open();
                    cmd.Parameters.AddWithValue("@DSCR", toolStripCPNToutIDOCdscr.Text);
                    cmd.Parameters.AddWithValue("@CLOC", toolStripCPNToutIDOCcloc.Text);
                    cmd.Parameters.AddWithValue("@CNAM", toolStripCPNToutIDOCcnam.Text);
                    cmd.Parameters.AddWithValue("@ID", toolStripCPNToutIDOCid.Text);
                    cmd.ExecuteNonQuery();
                }
                toolStripStatusLabel1.Text = "Changes Saved";
            }
            catch (Exception ex)
            {
                // Any database error turns the status label red and shows the exception message
                // instead of the saved notice.
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        // The records of an IDOC message type wait in the table of that name.
        private string idocTable()
        {
            // SQL parameters cannot stand for table names, so the callers put this name straight
            // into their statements. The pattern accepts only ASCII letters, digits and
            // underscores, at least one of them. "ORDERS" passes, while "", "A B" or "X;Y" all
            // give null.
            string table = toolStripCPNToutIDOCdscr.Text.Trim();
            return System.Text.RegularExpressions.Regex.IsMatch(table, "^[A-Za-z0-9_]+$") ? table : null;
        }

        private void toolStripCPNToutIDOCviewSQL_Click(object sender, EventArgs e)
        {
            // Null means no message type is chosen or it has other characters. The user is told
            // and no viewer opens.
            if (idocTable() == null)
            {
                MessageBox.Show("Select a message type first");
                return;
            }
            // SQLViewer gets its query, caption and CString through properties before the modal
            // ShowDialog. idocTable reads the box again on each call and returns the same name,
            // since nothing changes the box in between.
            var SQV = new SQLViewer();
            SQV.SQLValue = "SELECT * FROM " + idocTable();
            SQV.FormCaption = "IDOC " + idocTable() + " Records";
            SQV.CString = CString;
            SQV.ShowDialog();
        }

        private void toolStripCPNToutIDOCreset_Click(object sender, EventArgs e)
        {
            string table = idocTable();
            // The || short-circuits: with no valid table the method returns without asking or
            // showing any message. Otherwise only a Yes answer goes on.
            if (table == null || MessageBox.Show("Reset all records of " + table + " to INIT?", "PDC Gateway", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionstr.Text))
                using (SqlCommand cmd = new SqlCommand("UPDATE " + table + " SET GWSTAT = @GWSTAT", conn))
                {
                    conn.Open();
                    cmd.Parameters.AddWithValue("@GWSTAT", "INIT");
                    // ExecuteNonQuery returns the number of rows changed, which goes into the
                    // status text, for example "42 records of ORDERS reset to INIT".
                    toolStripStatusLabel1.Text = cmd.ExecuteNonQuery() + " records of " + table + " reset to INIT";
                }
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        // Each box is stored as it changes, in the CPNT column addIDOCUpProcess gave it.
        private void checkBoxControlRecordRequired_CheckedChanged(object sender, EventArgs e)
        {
            // The row updated is the one whose ID is in toolStripCPNToutIDOCid. The value is
            // always "true" or "false", which are the two strings loadCPNToutIDOC distinguishes.
            UtilClass.updateField("CPNT", toolStripCPNToutIDOCid.Text, "", "BAG1", checkBoxControlRecordRequired.Checked ? "true" : "false");
        }

        private void checkBoxTrailerRecordRequired_CheckedChanged(object sender, EventArgs e)
        {
            UtilClass.updateField("CPNT", toolStripCPNToutIDOCid.Text, "", "BAG2", checkBoxTrailerRecordRequired.Checked ? "true" : "false");
        }

        private void checkBoxDataOnly_CheckedChanged(object sender, EventArgs e)
        {
            UtilClass.updateField("CPNT", toolStripCPNToutIDOCid.Text, "", "BAG3", checkBoxDataOnly.Checked ? "true" : "false");
        }

        /// <summary>
        /// Shows transaction TRID of gateway GWID. It clears both trees, reads the TRNS row for its
        /// name and its inbound (CNIN) and outbound (CNOT) component IDs, and refills the component
        /// combos. For each side it then shows one strip chosen by the CPNT row's CTYP and LTYP and
        /// loads that strip and its tree. Last, it closes conn and calls resize_stuff.
        /// </summary>
        private void loadTrees(string TRID, string GWID)
        {
            treeViewIB.Nodes.Clear();
            treeViewOB.Nodes.Clear();
            string sql;
            string connectionString = connectionstr.Text;
            SqlConnection conn = new SqlConnection(connectionString);
            SqlDataReader reader;
            SqlCommand myCommand = new SqlCommand();
            conn.Open();
            // Build select
            myCommand.CommandType = CommandType.Text;
            myCommand.Connection = conn;
            sql = "SELECT * FROM TRNS where ID = @ID";
            myCommand.CommandText = sql;
            myCommand.Parameters.AddWithValue("@ID", TRID);
            // This reader stays open while the CPNT commands below run on conn, which SqlClient
            // allows only when the connection string enables multiple active result sets. Because
            // it is opened without CloseConnection, conn stays open until conn.Close at the end.
            using (reader = myCommand.ExecuteReader())
            {
                // TRID must match a TRNS row. With none, Read returns false and the column read
                // below throws InvalidOperationException.
                reader.Read();
                String CNIN = reader["CNIN"].ToString();
                String CNOT = reader["CNOT"].ToString();



                toolStripTextBoxTRNS_ID.Text = TRID;
                toolStripTRNS_TNAM.Text = reader["TNAM"].ToString();

                // The combos are filled before any strip loads because each load method then
                // selects its component in toolStripTRNS_CNIN or toolStripTRNS_CNOT.
                fillTRNS_CPNTS(GWID, CNIN, CNOT);

                SqlCommand cpntInCommand = new SqlCommand("SELECT * FROM CPNT where ID = @ID", conn);
                cpntInCommand.Parameters.AddWithValue("@ID", CNIN);
                using (SqlDataReader reader_cpnt_in = cpntInCommand.ExecuteReader())
                    {
                        while (reader_cpnt_in.Read())
                        {
                            // CTYP and LTYP are compared untrimmed here, unlike in the load
                            // methods. For CTYP 4 or 3, LTYP "1" shows the file strip and "5" the
                            // SFTP strip, and CTYP 8 shows the DB strip. Any other combination
                            // shows no inbound strip. Inbound strips sit at y 75 and outbound ones
                            // at y 100.
                            switch (reader_cpnt_in["CTYP"].ToString())
                            {
                                case "4":
                                    if (reader_cpnt_in["LTYP"].ToString() == "1")
                                    {
                                        splitContainer2.Panel2.Controls.Add(toolStripCPNTinFILE);
                                        toolStripCPNTinFILE.Visible = true;
                                        toolStripCPNTinFILE.Location = new System.Drawing.Point(3, 75);
                                        loadCPNTinFILE(CNIN);
                                        loadTreeInFromDB(CNIN, toolStripCPNTinFILEcnam.Text);
                                    }

                                    if (reader_cpnt_in["LTYP"].ToString() == "5")
                                    {
                                        splitContainer2.Panel2.Controls.Add(toolStripCPNTinSFTP);
                                        toolStripCPNTinSFTP.Visible = true;
                                        toolStripCPNTinSFTP.Location = new System.Drawing.Point(3, 75);
                                        loadCPNTinSFTP(CNIN);
                                        loadTreeInFromDB(CNIN, toolStripCPNTinSFTPcnam.Text);
                                    }
                                    break;
                                case "3":

                                    if (reader_cpnt_in["LTYP"].ToString() == "1")
                                    {
                                        splitContainer2.Panel2.Controls.Add(toolStripCPNTinFILE);
                                        toolStripCPNTinFILE.Visible = true;
                                        toolStripCPNTinFILE.Location = new System.Drawing.Point(3, 75);
                                        loadCPNTinFILE(CNIN);
                                        loadTreeInFromDB(CNIN, toolStripCPNTinFILEcnam.Text);
                                    }

                                    if (reader_cpnt_in["LTYP"].ToString() == "5")
                                    {
                                        splitContainer2.Panel2.Controls.Add(toolStripCPNTinSFTP);
                                        toolStripCPNTinSFTP.Visible = true;
                                        toolStripCPNTinSFTP.Location = new System.Drawing.Point(3, 75);
                                        loadCPNTinSFTP(CNIN);
                                        loadTreeInFromDB(CNIN, toolStripCPNTinSFTPcnam.Text);
                                    }
                                    break;
                                case "8":
                                    // As in the other branches, the DB tree is loaded after
                                    // loadCPNTinDB, so it gets this component's name from
                                    // toolStripCPNTinDBcnam.
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNTinDB);
                                    toolStripCPNTinDB.Visible = true;
                                    toolStripCPNTinDB.Location = new System.Drawing.Point(3, 75);
                                    loadCPNTinDB(CNIN);
                                    loadTreeInFromDB(CNIN, toolStripCPNTinDBcnam.Text);
                                    break;

                            }
                        }
                    }
                SqlCommand cpntOutCommand = new SqlCommand("SELECT * FROM CPNT where ID = @ID", conn);
                cpntOutCommand.Parameters.AddWithValue("@ID", CNOT);
                using (SqlDataReader reader_cpnt_out = cpntOutCommand.ExecuteReader())
                    {
                        while (reader_cpnt_out.Read())
                        {
                            // For the outbound side, CTYP 1 always uses the file strip and 2 the
                            // BAPI strip. 3 and 4 choose by LTYP as on the inbound side, and 8,
                            // 15, 17 and 20 use the DB, KRONOS, JSON and IDOC strips. Each loader
                            // runs before its tree so the tree gets the freshly loaded name.
                            switch (reader_cpnt_out["CTYP"].ToString())
                            {
                                case "1":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutFILE);
                                    toolStripCPNToutFILE.Visible = true;
                                    toolStripCPNToutFILE.Location = new System.Drawing.Point(3, 100);
                                    loadCPNToutFILE(CNOT);
                                    loadTreeOutFromDB(CNOT, toolStripCPNToutFILEcnam.Text);
                                    break;

                                case "2":

                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutBAPI);
                                    toolStripCPNToutBAPI.Visible = true;
                                    toolStripCPNToutBAPI.Location = new System.Drawing.Point(3, 100);
                                    loadCPNToutBAPI(CNOT);
                                    loadTreeOutFromDB(CNOT, toolStripCPNToutBAPIcnam.Text);
                                    break;

                                case "3":
                                case "4":

                                    if (reader_cpnt_out["LTYP"].ToString() == "1")
                                    {
                                        splitContainer2.Panel2.Controls.Add(toolStripCPNToutFILE);
                                        toolStripCPNToutFILE.Visible = true;
                                        toolStripCPNToutFILE.Location = new System.Drawing.Point(3, 100);
                                        loadCPNToutFILE(CNOT);
                                        loadTreeOutFromDB(CNOT, toolStripCPNToutFILEcnam.Text);
                                    }

                                    if (reader_cpnt_out["LTYP"].ToString() == "5")
                                    {
                                        splitContainer2.Panel2.Controls.Add(toolStripCPNToutSFTP);
                                        toolStripCPNToutSFTP.Visible = true;
                                        toolStripCPNToutSFTP.Location = new System.Drawing.Point(3, 100);
                                        loadCPNToutSFTP(CNOT);
                                        loadTreeOutFromDB(CNOT, toolStripCPNToutSFTPcnam.Text);
                                    }
                                    break;


                                case "8":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutDB);
                                    toolStripCPNToutDB.Visible = true;
                                    toolStripCPNToutDB.Location = new System.Drawing.Point(3, 100);
                                    loadCPNToutDB(CNOT);
                                    loadTreeOutFromDB(CNOT, toolStripCPNToutDBcnam.Text);
                                    break;
                                case "15":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutKRONOS);
                                    toolStripCPNToutKRONOS.Visible = true;
                                    toolStripCPNToutKRONOS.Location = new System.Drawing.Point(3, 100);
                                    loadCPNToutKRONOS(CNOT);
                                    loadTreeOutFromDB(CNOT, toolStripCPNToutKRONOScnam.Text);
                                    break;

                                case "17":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutJSON);
                                    toolStripCPNToutJSON.Visible = true;
                                    toolStripCPNToutJSON.Location = new System.Drawing.Point(3, 100);
                                    loadCPNToutJSON(CNOT);
                                    loadTreeOutFromDB(CNOT, toolStripCPNToutJSONcnam.Text);
                                    break;

                                case "20":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutIDOC);
                                    toolStripCPNToutIDOC.Visible = true;
                                    toolStripCPNToutIDOC.Location = new System.Drawing.Point(3, 100);
                                    // This is the only branch that loads no tree. The IDOC grids
                                    // fill when a message type is picked in its combo.
                                    loadCPNToutIDOC(CNOT);
                                    break;
                            }
                        }
                    }
            }
            // Needed because the TRNS reader was opened without CloseConnection, so disposing it
            // did not close conn.
            conn.Close();

            // Called last, once the strips for both sides have been placed in Panel2.
            resize_stuff();
        }
        /// <summary>
        /// Refills both component combos with the CPNT rows of gateway GWID and the client in
        /// tbClient. IO "I" rows go to the inbound combo and "O" rows to the outbound one, each
        /// entry formatted as "ID | CNAM", for example "12 | Orders". IBID and OBID mark the
        /// entries to show as current.
        /// </summary>
        private void fillTRNS_CPNTS(String GWID, String IBID, String OBID)
        {
            string connectionString = connectionstr.Text;

            toolStripTRNS_CNIN.Items.Clear();
            toolStripTRNS_CNOT.Items.Clear();

            // Selection and text are blanked first, so if no row matches IBID or OBID below,
            // neither box still shows the previous transaction's component.
            toolStripTRNS_CNIN.SelectedItem = null;
            toolStripTRNS_CNIN.Text = "";

            toolStripTRNS_CNOT.SelectedItem = null;
            toolStripTRNS_CNOT.Text = "";
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                // Build select

                SqlCommand myCommand = connection.CreateCommand();
                myCommand.CommandText = "SELECT ID,CNAM FROM CPNT where GWID = @GWID AND IO = @IO AND CLNT=@CLNT";
                myCommand.Parameters.AddWithValue("@GWID", GWID);
                myCommand.Parameters.AddWithValue("@CLNT", tbClient.Text);
                myCommand.Parameters.AddWithValue("@IO", "I");

                using (SqlDataReader myReader = myCommand.ExecuteReader())
                {
                    while (myReader.Read())
                    {
                        toolStripTRNS_CNIN.Items.Add(myReader[0].ToString().Trim() + " | " + myReader[1].ToString().Trim());
                        // The ID is trimmed before comparing, so a padded ID column still matches.
                        // The matching entry goes into the edit text through SelectedText rather
                        // than being selected in the list.
                        if (myReader[0].ToString().Trim() == IBID)
                        {
                            toolStripTRNS_CNIN.SelectedText = myReader[0].ToString().Trim() + " | " + myReader[1].ToString().Trim();
                        }
                    }

                }


                // Runs the same query with IO "O" for the outbound combo. The first reader has
                // already been disposed, so this command can run on the same connection.
                using (SqlCommand myCommand1 = connection.CreateCommand())
                {
                    myCommand1.CommandText = "SELECT ID,CNAM FROM CPNT where GWID = @GWID AND IO = @IO AND CLNT=@CLNT";
                    myCommand1.Parameters.AddWithValue("@GWID", GWID);
                    myCommand1.Parameters.AddWithValue("@CLNT", tbClient.Text);
                    myCommand1.Parameters.AddWithValue("@IO", "O");
                    using (SqlDataReader myReader1 = myCommand1.ExecuteReader())
                    {
                        while (myReader1.Read())
                        {
                            toolStripTRNS_CNOT.Items.Add(myReader1[0].ToString().Trim() + " | " + myReader1[1].ToString().Trim());
                            if (myReader1[0].ToString().Trim() == OBID)
                            {
                                toolStripTRNS_CNOT.SelectedText = myReader1[0].ToString().Trim() + " | " + myReader1[1].ToString().Trim();
                            }
                        }
                    }
                }
            }

        }

    }

}
