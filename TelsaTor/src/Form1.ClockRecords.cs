/*
 * Keeps clock, clock-group, PEND and CLOCKINIT rows in the SQL Server database named by CString,
 * and drives the Form1 menu and tool-strip handlers that edit them. Each data method opens its own
 * connection, runs parameterized statements, and shows any exception in red on
 * toolStripStatusLabel1 instead of rethrowing. The CLOCKINIT writers also set a green "Changes
 * Saved" message when they succeed. The file importers build CLOCKINIT steps from those writers by
 * inserting a row and then filling it in. The clock commands build an XML packet, post it over
 * HTTP to the address in textBoxIP and show the reply, while the treeViewOB handlers edit a field
 * tree that the connection-settings saves store through saveSTRUfromTree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Net.Security;
using RestSharp;
using System.Net.Mail;
using SAP.Middleware.Connector;
using System.Data.SqlTypes;
using System.Data.OleDb;
using System.Xml.Serialization;
using System.Windows.Forms.DataVisualization.Charting;
    

namespace TelsaTor
{
    public partial class Form1 : Form
    {        
        /// <summary>
        /// Removes the CLOCKS row whose ID matches; an ID that matches nothing deletes no rows and
        /// raises no error. The status label is left unchanged on success.
        /// </summary>
        private void deleteCLOCK(string ID)
        {
            try
            {
                // The using block closes and disposes the connection on both normal exit and
                // exception, so no connection stays open between calls.
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    SqlCommand command = conn.CreateCommand();
                    string Query = "DELETE FROM CLOCKS WHERE ID=@ID";
                    command.CommandText = Query;
                    // The ID is sent as a parameter, so quotes or other SQL characters in it are
                    // treated as data and not as part of the statement.
                    command.Parameters.AddWithValue("@ID", ID);
                    command.ExecuteNonQuery();
                }


            }
            catch (Exception ex)
            {
                // Errors are reported only through the status label and are not rethrown, so
                // callers such as deleteClockToolStripMenuItem_Click carry on as if the delete had
                // succeeded.
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Deletes every CLOCK_GROUPINGS row whose DEVICEGROUP equals ID. CLOCKS rows that carry
        /// the same DEVICEGROUP value are not changed by this method.
        /// </summary>
        private void deleteGROUP(string ID)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    SqlCommand command = conn.CreateCommand();
                    string Query = "DELETE FROM CLOCK_GROUPINGS WHERE DEVICEGROUP=@ID";
                    command.CommandText = Query;
                    command.Parameters.AddWithValue("@ID", ID);
                    command.ExecuteNonQuery();
                }


            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Deletes the DTFL row whose ID matches, using the same connection, parameter and error
        /// pattern as deleteCLOCK.
        /// </summary>
        private void deleteDTFL(string ID)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    SqlCommand command = conn.CreateCommand();
                    string Query = "DELETE FROM DTFL WHERE ID=@ID";
                    command.CommandText = Query;
                    command.Parameters.AddWithValue("@ID", ID);
                    command.ExecuteNonQuery();
                }


            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Returns the number of PEND rows for PRID as a string, read from the single row that
        /// COUNT(*) produces.
        /// </summary>
        private string countRecordsPEND(string PRID)
        {
            try
            {
                string thecount="0";

                using (SqlConnection connection = new SqlConnection(CString))
                {
                    connection.Open();

                    string sql = "SELECT count(*) as c FROM PEND where PRID = @PRID";
                    SqlCommand cmd = new SqlCommand
                    {
                        CommandType = System.Data.CommandType.Text,
                        Connection = connection,
                        CommandText = sql,
                    };
                    // A null PRID is sent as DBNull.Value, because AddWithValue cannot take a
                    // plain null.
                    cmd.Parameters.AddWithValue("@PRID", (object)PRID ?? DBNull.Value);
                    SqlDataReader sqlReader = cmd.ExecuteReader();

                    using (sqlReader)
                    {
                        // COUNT(*) with no GROUP BY always yields exactly one row, so this single
                        // Read is enough and column 0 holds the number.
                        sqlReader.Read();
                        thecount = sqlReader[0].ToString();    // int value count

                    }
                    

                }
                return thecount;

            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
                // On any failure the method returns "0", the same as a real count of zero; only
                // the red status text shows that the count failed.
                return "0";
            }
        }

        /// <summary>
        /// Deletes all PEND rows for the given PRID in one statement and returns nothing, so
        /// callers cannot tell how many rows were removed.
        /// </summary>
        private void clearPEND(string PRID)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    SqlCommand command = conn.CreateCommand();
                    string Query = "DELETE FROM PEND WHERE PRID = @PRID";
                    command.CommandText = Query;
                    command.Parameters.AddWithValue("@PRID", PRID);
                    command.ExecuteNonQuery();
                }


            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Moves one clock to a group by writing DEVICEGROUP on its CLOCKS row. The group name is
        /// not checked against CLOCK_GROUPINGS.
        /// </summary>
        private void updateCLOCKS_DEVICEGROUP(string ID, string DEVICEGROUP)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    SqlCommand command = conn.CreateCommand();
                    string Query = "UPDATE CLOCKS SET DEVICEGROUP=@DEVICEGROUP WHERE ID=@ID";
                    command.CommandText = Query;
                    command.Parameters.AddWithValue("@DEVICEGROUP", DEVICEGROUP);
                    command.Parameters.AddWithValue("@ID", ID);
                    command.ExecuteNonQuery();
                }


            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Sets the TYPE column of one CLOCKS row. The value is written as the string it arrives
        /// as.
        /// </summary>
        private void updateCLOCKS_TYPE(string ID, string TYPE)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    SqlCommand command = conn.CreateCommand();
                    string Query = "UPDATE CLOCKS SET TYPE=@TYPE WHERE ID=@ID";
                    command.CommandText = Query;
                    command.Parameters.AddWithValue("@TYPE", TYPE);
                    command.Parameters.AddWithValue("@ID", ID);
                    command.ExecuteNonQuery();
                }


            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Renames one clock by setting DEVICENAME on the CLOCKS row with this ID.
        /// </summary>
        private void updateCLOCKS_DEVICENAME(string ID, string DEVICENAME)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    SqlCommand command = conn.CreateCommand();
                    string Query = "UPDATE CLOCKS SET DEVICENAME=@DEVICENAME WHERE ID=@ID";
                    command.CommandText = Query;
                    command.Parameters.AddWithValue("@DEVICENAME", DEVICENAME);
                    command.Parameters.AddWithValue("@ID", ID);
                    command.ExecuteNonQuery();
                }


            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Renames a group by changing the old name (ID) to NEWDEVICEGROUP first in CLOCK_GROUPINGS
        /// and then on every clock in CLOCKS that points to it, so the clocks keep their
        /// membership.
        /// </summary>
        private void updateCLOCKGROUPS_DEVICEGROUP(string ID, string NEWDEVICEGROUP)
        {
            try
            {
                string Query = "";
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();

                    Query = "UPDATE CLOCK_GROUPINGS SET DEVICEGROUP=@DEVICEGROUP WHERE DEVICEGROUP=@ID";
                    using (SqlCommand command = new SqlCommand(Query, conn))
                    {
                        command.Parameters.AddWithValue("@DEVICEGROUP", NEWDEVICEGROUP);
                        // A null ID becomes an empty string, so the update then targets rows whose
                        // DEVICEGROUP is empty.
                        command.Parameters.AddWithValue("@ID", ID ?? "");
                        command.ExecuteNonQuery();
                    }
                    // Runs on the same open connection but without a transaction. If this second
                    // statement throws, the CLOCK_GROUPINGS rename has already been applied.
                    Query = "UPDATE CLOCKS SET DEVICEGROUP=@DEVICEGROUP WHERE DEVICEGROUP=@ID";
                    using (SqlCommand command = new SqlCommand(Query, conn))
                    {
                        command.Parameters.AddWithValue("@DEVICEGROUP", NEWDEVICEGROUP);
                        command.Parameters.AddWithValue("@ID", ID ?? "");
                        command.ExecuteNonQuery();
                    }
                }


            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Points one clock at a CLOCKINIT step list by setting its CLOCKINITID.
        /// </summary>
        private void updateCLOCKS_CLOCKINITID(string ID, string CLOCKINITID)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    SqlCommand command = conn.CreateCommand();
                    string Query = "UPDATE CLOCKS SET CLOCKINITID=@CLOCKINITID WHERE ID=@ID";
                    command.CommandText = Query;
                    command.Parameters.AddWithValue("@CLOCKINITID", CLOCKINITID);
                    command.Parameters.AddWithValue("@ID", ID);
                    command.ExecuteNonQuery();
                }


            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }


        /// <summary>
        /// Writes the description of step SEQ in list CLOCKINITID as an upsert: it tries an UPDATE
        /// first and inserts a new row only when nothing matched.
        /// </summary>
        private void updateCLOCKINITID_DESCRIPTION(string CLOCKINITID, string SEQ, string DESCRIPTION)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    SqlCommand command = conn.CreateCommand();
                    string Query = "UPDATE CLOCKINIT SET DESCRIPTION=@DESCRIPTION WHERE SEQ=@SEQ AND CLOCKINITID = @CLOCKINITID";
                    command.CommandText = Query;
                    command.Parameters.AddWithValue("@CLOCKINITID", CLOCKINITID);
                    command.Parameters.AddWithValue("@SEQ", SEQ);
                    command.Parameters.AddWithValue("@DESCRIPTION", DESCRIPTION);
                    // ExecuteNonQuery returns the number of rows the UPDATE changed; 0 means no
                    // row exists yet for this CLOCKINITID and SEQ pair.
                    Int32 rowsaffected = command.ExecuteNonQuery();
                    if (rowsaffected == 0)
                    {
                        // The command keeps its three parameters when CommandText is replaced, so
                        // the INSERT reuses the same values without adding them again.
                        Query = "INSERT INTO CLOCKINIT (SEQ, CLOCKINITID, DESCRIPTION ) VALUES (@SEQ, @CLOCKINITID, @DESCRIPTION)";
                        command.CommandText = Query;
                        rowsaffected = command.ExecuteNonQuery();
                    }
                }

                // This line is reached only if neither statement threw, so green "Changes Saved"
                // means the row now holds the description.
                toolStripStatusLabel1.ForeColor = Color.Green;
                toolStripStatusLabel1.Text = "Changes Saved";
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Same update-then-insert pattern as updateCLOCKINITID_DESCRIPTION, but for
        /// IncludeInUpdate. The flag arrives and is stored as a string.
        /// </summary>
        private void updateCLOCKINITID_UPDATE(string CLOCKINITID, string SEQ, string IncludeInUpdate)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    SqlCommand command = conn.CreateCommand();
                    string Query = "UPDATE CLOCKINIT SET " +
                    
                    " IncludeInUpdate=@IncludeInUpdate WHERE SEQ=@SEQ AND CLOCKINITID = @CLOCKINITID";
                    command.CommandText = Query;
                    command.Parameters.AddWithValue("@CLOCKINITID", CLOCKINITID);
                    command.Parameters.AddWithValue("@SEQ", SEQ);
                    command.Parameters.AddWithValue("@IncludeInUpdate", IncludeInUpdate);
                    Int32 rowsaffected = command.ExecuteNonQuery();
                    if (rowsaffected == 0)
                    {
                        // A row created here has only SEQ, CLOCKINITID and IncludeInUpdate set.
                        // Its other columns are left to the table's defaults.
                        Query = "INSERT INTO CLOCKINIT (SEQ, CLOCKINITID, IncludeInUpdate ) VALUES (@SEQ, @CLOCKINITID, @IncludeInUpdate)";
                        command.CommandText = Query;
                        rowsaffected = command.ExecuteNonQuery();
                    }
                }

                toolStripStatusLabel1.ForeColor = Color.Green;
                toolStripStatusLabel1.Text = "Changes Saved";
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Always inserts and does no existence check, unlike the two update methods above.
        /// insertXMLFiletoCLOCKINIT and insertAFTFiletoDB rely on it to create each step row.
        /// </summary>
        private void insertCLOCKINITID_DESCRIPTION(string CLOCKINITID, string SEQ, string DESCRIPTION)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    SqlCommand command = conn.CreateCommand();
                    string Query = "INSERT INTO CLOCKINIT (SEQ, CLOCKINITID, DESCRIPTION ) VALUES (@SEQ, @CLOCKINITID, @DESCRIPTION)";
                    command.CommandText = Query;
                    command.Parameters.AddWithValue("@CLOCKINITID", CLOCKINITID);
                    command.Parameters.AddWithValue("@SEQ", SEQ);
                    command.Parameters.AddWithValue("@DESCRIPTION", DESCRIPTION);
                    command.ExecuteNonQuery();
                }

                toolStripStatusLabel1.ForeColor = Color.Green;
                toolStripStatusLabel1.Text = "Changes Saved";
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Sets INITXML on an existing step only and has no insert fallback. If no row matches,
        /// zero rows change and the status still reads "Changes Saved".
        /// </summary>
        private void updateXMLtoCLOCKINIT(string CLOCKINITID, string SEQ, string INITXML)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    SqlCommand command = conn.CreateCommand();
                    command.CommandText = "UPDATE CLOCKINIT SET INITXML = @INITXML WHERE CLOCKINITID = @CLOCKINITID AND SEQ = @SEQ";
                    command.Parameters.AddWithValue("@INITXML", INITXML);
                    command.Parameters.AddWithValue("@CLOCKINITID", CLOCKINITID);
                    command.Parameters.AddWithValue("@SEQ", SEQ);
                    command.ExecuteNonQuery();
                }

                toolStripStatusLabel1.ForeColor = Color.Green;
                toolStripStatusLabel1.Text = "Changes Saved";
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        // One 4500 XML file becomes one step, described by its file name.
        private void insertXMLFiletoCLOCKINIT(string path, string CLOCKINITID, string SEQ, string fileName)
        {
            // The row has to be inserted first, because updateXMLtoCLOCKINIT only updates and
            // would match nothing for a new SEQ. If the insert fails, the update below still runs.
            insertCLOCKINITID_DESCRIPTION(CLOCKINITID, SEQ, fileName);
            // ReadAllText runs while the argument is evaluated, before updateXMLtoCLOCKINIT's try
            // block. A missing or unreadable file therefore throws out to the caller after the
            // description row has already been inserted.
            updateXMLtoCLOCKINIT(CLOCKINITID, SEQ, System.IO.File.ReadAllText(path));
        }

        // Each command line of a 480 AFT file becomes one step; returns the SEQ after the last.
        private int insertAFTFiletoDB(string path, string CLOCKINITID, int SEQ)
        {
            // ReadLines reads the file lazily, one line per loop pass, so the file stays open
            // until the loop ends.
            foreach (string line in System.IO.File.ReadLines(path))
            {
                // Blank and whitespace-only lines are skipped and do not use up a SEQ number. The
                // stored description is the trimmed line.
                if (line.Trim().Length > 0)
                {
                    insertCLOCKINITID_DESCRIPTION(CLOCKINITID, SEQ.ToString(), line.Trim());
                    // Example: starting SEQ 5 with lines "A", "", " B " inserts step 5 "A" and
                    // step 6 "B" and returns 7, which a caller can pass on as the next free SEQ.
                    SEQ++;
                }
            }
            return SEQ;
        }

        /// <summary>
        /// Asks for confirmation, then deletes the selected group's CLOCK_GROUPINGS rows and calls
        /// FillClockTreeGroups with an empty string.
        /// </summary>
        private void deleteGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeClocks.SelectedNode;
            // The first seven characters of the node tag are dropped to get the key, as in a tag
            // "CLK480-12" giving "12". A tag shorter than seven characters makes Remove throw.
            string ID = node.Tag.ToString().Remove(0, 7);

            string message = "";
            string title = "PDC Gateway";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            message = "Are you sure you want to delete this group?";
            DialogResult result = MessageBox.Show(message, title, buttons);

            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                // The delete runs before FillClockTreeGroups, so whatever that call reads no
                // longer contains the removed group.
                deleteGROUP(ID);
                FillClockTreeGroups("");
            }
        }

        private void deleteClockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeClocks.SelectedNode;
            string ID = node.Tag.ToString().Remove(0, 7);
            // The prompt shows the node's display text, while the delete itself uses the key taken
            // from the tag.
            DialogResult result = MessageBox.Show("Are you sure you want to delete clock " + node.Text + "?", "PDC Gateway", MessageBoxButtons.YesNo);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                deleteCLOCK(ID);
                FillClockTreeGroups("");
            }
        }

       

        private void toolStripCPNToutBAPIabnm_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Asks for confirmation, then passes the five BAPI tool-strip fields and two empty strings
        /// to updateCPNT in that argument order.
        /// </summary>
        private void toolStripCPNToutBAPIsave_Click(object sender, EventArgs e)
        {
            string message = "";
            string title = "PDC Gateway";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            message = "Are you sure you want to save these connection settings?";
            DialogResult result = MessageBox.Show(message, title, buttons);

            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                updateCPNT(toolStripCPNToutBAPIid.Text, toolStripCPNToutBAPIdscr.Text,

                    toolStripCPNToutBAPIcloc.Text, toolStripCPNToutBAPIabnm.Text, toolStripCPNToutBAPIcnam.Text, "","");
            }
        }

       
        

        /// <summary>
        /// Sends the downloadComplete system command to the selected clock as an XML request
        /// packet. Nodes whose tag starts with "CLK480-" are refused before anything is sent.
        /// </summary>
        private void rebootToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeClocks.SelectedNode;
            if (node.Tag.ToString().StartsWith("CLK480-"))
            {
                MessageBox.Show("This function not supported on 400 series clocks");
                return;
            }
            string message = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
            // deviceId takes the node text exactly as it is, and time is the local clock time with
            // ",000" appended, as in 14:05:09 becoming "14:05:09,000".
            message = message + "<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + node.Text + "\" time=\"" +
                System.DateTime.Now.ToString("HH:mm:ss") +
                ",000\" appId=\"" + appId + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">";

            // The set/Command/System element is the only part that differs from
            // shutdownUserInputToolStripMenuItem_Click.
            message = message + "<set><Command><System><downloadComplete/></System></Command></set>";
            
            message = message + "</presentation></packet>";
            treeINITXml.Visible = true;
            // Clock.PostXMLTransaction posts the packet to the /UE/M8M path on the host typed in
            // textBoxIP. The tree is made visible first so that XmlTreeDisplay's output of the
            // reply can be seen.
            XmlTreeDisplay(Clock.PostXMLTransaction("HTTP://" + textBoxIP.Text + "/UE/M8M", message), "Return message from clock");
        }

        /// <summary>
        /// Builds the same packet as rebootToolStripMenuItem_Click but with a shutdownUserInput
        /// command, using the same "CLK480-" refusal and the same endpoint.
        /// </summary>
        private void shutdownUserInputToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeClocks.SelectedNode;
            if (node.Tag.ToString().StartsWith("CLK480-"))
            {
                MessageBox.Show("This function not supported on 400 series clocks");
                return;
            }
            string message = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
            message = message + "<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + node.Text + "\" time=\"" +
                System.DateTime.Now.ToString("HH:mm:ss") +
                ",000\" appId=\"" + appId + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">";

            message = message + "<set><Command><System><shutdownUserInput/></System></Command></set>";
            
            message = message + "</presentation></packet>";
            treeINITXml.Visible = true;
            XmlTreeDisplay(Clock.PostXMLTransaction("HTTP://" + textBoxIP.Text + "/UE/M8M", message), "Return message from clock");
        }

        /// <summary>
        /// Saves the file-type connection settings to the CPNT row with the shown ID, then stores
        /// the field tree for that same ID.
        /// </summary>
        private void toolStripCPNToutFILEsave_Click(object sender, EventArgs e)
        {
            string message = "";
            string title = "PDC Gateway";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            message = "Are you sure you want to save these connection settings?";
            DialogResult result = MessageBox.Show(message, title, buttons);

            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    string DELI = "";
                    // The delimiter is stored as its character code: "[TAB]" becomes "9",
                    // "[SPACE]" becomes "32", and a typed "," becomes "44".
                    if(toolStripCPNToutFILEdeli.Text == "[TAB]"){
                        DELI = "9";
                    }else if (toolStripCPNToutFILEdeli.Text == "[SPACE]")
                    {
                        DELI = "32";
                    }else{
                        // Convert.ToChar(string) accepts only a one-character string. An empty box
                        // or longer text throws, which the catch below reports, and CPNT is not
                        // updated.
                        int a = Convert.ToChar(toolStripCPNToutFILEdeli.Text);
                        DELI = a.ToString();
                    }

                    // The format code defaults to "1", becomes "3" for "Fixed Length" and "4" for
                    // "Delimited". Any other text keeps "1".
                    string ctype = "1";

                    if (toolStripCPNToutFILEctyp.Text == "Fixed Length")
                    {
                        ctype = "3";
                    }
                    if (toolStripCPNToutFILEctyp.Text == "Delimited")
                    {
                        ctype = "4";
                    }

                    using (SqlConnection conn = new SqlConnection(CString))
                    {
                        conn.Open();
                        SqlCommand command = conn.CreateCommand();
                        string Query = "UPDATE CPNT SET DSCR = @DSCR, CTYP = @CTYP, CLOC = @CLOC,FEXT = @FEXT,CNAM = @CNAM, FONL = @FONL, DELI = @DELI WHERE ID = @ID";
                        command.CommandText = Query;
                        command.Parameters.AddWithValue("@ID", toolStripCPNToutFILEid.Text);
                        command.Parameters.AddWithValue("@CTYP", ctype);
                        command.Parameters.AddWithValue("@CLOC", toolStripCPNToutFILEcloc.Text);
                        command.Parameters.AddWithValue("@FEXT", toolStripCPNToutFILEfext.Text);
                        command.Parameters.AddWithValue("@CNAM", toolStripCPNToutFILEcnam.Text);
                        command.Parameters.AddWithValue("@DSCR", toolStripCPNToutFILEcnam.Text);
                        command.Parameters.AddWithValue("@FONL",  "");
                        command.Parameters.AddWithValue("@DELI", DELI);
                        command.ExecuteNonQuery();
                    }

                    // Runs only after the CPNT update completed without throwing, and it always
                    // runs here even when treeViewOB has no nodes.
                    saveSTRUfromTree(treeViewOB,toolStripCPNToutFILEid.Text);

                }
                catch (Exception ex)
                {
                    toolStripStatusLabel1.ForeColor = Color.Red;
                    toolStripStatusLabel1.Text = ex.Message;
                }

            }

        }

        /// <summary>
        /// Saves the SFTP connection settings, including BAG1 to BAG3, to CPNT. It then stores the
        /// field tree, but only if the tree has nodes.
        /// </summary>
        private void toolStripCPNToutSFTPsave_Click(object sender, EventArgs e)
        {
            string message = "";
            string title = "PDC Gateway";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            message = "Are you sure you want to save these connection settings?";
            DialogResult result = MessageBox.Show(message, title, buttons);

            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    string DELI = "";
                    if (toolStripCPNToutSFTPdeli.Text == "[TAB]")
                    {
                        DELI = "9";
                    }
                    else if (toolStripCPNToutSFTPdeli.Text == "[SPACE]")
                    {
                        DELI = "32";
                    }
                    else
                    {
                        int a = Convert.ToChar(toolStripCPNToutSFTPdeli.Text);
                        DELI = a.ToString();
                    }

                    string ctype = "1";

                    if (toolStripCPNToutSFTPctyp.Text == "Fixed Length")
                    {
                        ctype = "3";
                    }
                    if (toolStripCPNToutSFTPctyp.Text == "Delimited")
                    {
                        ctype = "4";
                    }

                    string cnam = toolStripCPNToutSFTPcnam.Text;

                    // When the field tree has a root node, its text replaces the typed CNAM value,
                    // so renaming the root in the tree changes the stored CNAM.
                    if (treeViewOB.Nodes.Count > 0)
                    {
                        cnam = treeViewOB.Nodes[0].Text;
                    }

                    using (SqlConnection conn = new SqlConnection(CString))
                    {
                        conn.Open();
                        SqlCommand command = conn.CreateCommand();
                        string Query = "UPDATE CPNT SET DSCR = @DSCR, CTYP = @CTYP, CLOC = @CLOC,FEXT = @FEXT,CNAM = @CNAM, FONL = @FONL, DELI = @DELI, BAG1 = @BAG1, BAG2 = @BAG2, BAG3 = @BAG3 WHERE ID = @ID";
                        command.CommandText = Query;
                        command.Parameters.AddWithValue("@ID", toolStripCPNToutSFTPid.Text);
                        command.Parameters.AddWithValue("@CTYP", ctype);
                        command.Parameters.AddWithValue("@CLOC", toolStripCPNToutSFTPcloc.Text);
                        command.Parameters.AddWithValue("@FEXT", toolStripCPNToutSFTPfext.Text);
                        command.Parameters.AddWithValue("@CNAM", cnam);
                        command.Parameters.AddWithValue("@DSCR", toolStripCPNToutSFTPdscr.Text);
                        command.Parameters.AddWithValue("@FONL", "");
                        command.Parameters.AddWithValue("@DELI", DELI);
                        command.Parameters.AddWithValue("@BAG1", toolStripCPNToutSFTPbag1.Text);
                        command.Parameters.AddWithValue("@BAG2", toolStripCPNToutSFTPbag2.Text);
                        command.Parameters.AddWithValue("@BAG3", toolStripCPNToutSFTPbag3.Text);
                        command.ExecuteNonQuery();
                    }
        
                    // With an empty tree, the structure save is skipped, unlike
                    // toolStripCPNToutFILEsave_Click, which always calls saveSTRUfromTree.
                    if (treeViewOB.Nodes.Count > 0)
                    {
                        saveSTRUfromTree(treeViewOB, toolStripCPNToutSFTPid.Text);
                    }

                }
                catch (Exception ex)
                {
                    toolStripStatusLabel1.ForeColor = Color.Red;
                    toolStripStatusLabel1.Text = ex.Message;
                }

            }

        }

       
        /// <summary>
        /// Adds a numbered child field under the selected treeViewOB node. The new name uses the
        /// child count plus one, so a node with 3 children gets "Field4".
        /// </summary>
        private void addNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = treeViewOB.SelectedNode;
            if (selectedNode == null)
            {
                return;
            }

            // Level counts from 0 at the root. While the file tool strip is visible with Fixed
            // Length or Delimited, level 2 nodes get no children, which keeps those layouts to a
            // single field level.
            if (selectedNode.Level == 2)
            {
                if (toolStripCPNToutFILE.Visible && toolStripCPNToutFILEctyp.Text == "Fixed Length")
                {
                    MessageBox.Show("Fixed Length file is one level only.  Cannot add a node to this field.");
                    return;
                }
                if (toolStripCPNToutFILE.Visible && toolStripCPNToutFILEctyp.Text == "Delimited")
                {
                    MessageBox.Show("Delimited file is one level only.  Cannot add a node to this field.");
                    return;
                }
            }

            if (toolStripCPNToutFILE.Visible && toolStripCPNToutFILEctyp.Text == "Fixed Length")
            {
                // A Fixed Length field starts with a length of 10 written into its text, for
                // example "Field4 (Length:10)". Other layouts get just the plain name.
                selectedNode.Nodes.Add("Field" + (selectedNode.Nodes.Count + 1).ToString()+" (Length:10)");
                return;
            }
            selectedNode.Nodes.Add("Field" + (selectedNode.Nodes.Count + 1).ToString());
        }

        /// <summary>
        /// Moves the selected field one place up among its siblings.
        /// </summary>
        private void moveUpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = treeViewOB.SelectedNode;
            MoveUp(selectedNode);
        }

        /// <summary>
        /// Moves the selected field one place down among its siblings.
        /// </summary>
        private void moveDownToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = treeViewOB.SelectedNode;
            MoveDown(selectedNode);
        }
 
        /// <summary>
        /// Removes the selected field node together with all of its child nodes.
        /// </summary>
        private void deleteNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.treeViewOB.SelectedNode.Remove();
        }

        private void treeViewOB_MouseDown(object sender, MouseEventArgs e)
        {
            

            // Selects the node under the pointer on any mouse button, so a right-click sets the
            // node that the context-menu handlers act on. A click on empty space sets SelectedNode
            // to null.
            TreeNode node = treeViewOB.GetNodeAt(e.X, e.Y);
            treeViewOB.SelectedNode = node;
        }

        /// <summary>
        /// Example: children [A, B, C] and MoveUp(B) find index 1, remove B to leave [A, C], then
        /// insert it at 0 to give [B, A, C]. Root-level nodes and a first child stay where they
        /// are.
        /// </summary>
        public void MoveUp(TreeNode node)
        {
            TreeNode parentNode = node.Parent;

            // NULL, if the node is at the root level
            if (parentNode != null)
            {
                //Looking for the index of the current node we want to move within the Children collection
                int index = parentNode.Nodes.IndexOf(node);

                // if we are not at index 0 already we remove the node and reinsert it above it's predecessor
                if (index > 0)
                {
                    // The node has to be removed before it is inserted again, because a TreeNode
                    // can belong to only one collection at a time.
                    parentNode.Nodes.RemoveAt(index);
                    parentNode.Nodes.Insert(index - 1, node);

                    // It appears that you have to explicitly set the selected node
                    node.TreeView.SelectedNode = node;
                }
            }
        }

        /// <summary>
        /// Mirror of MoveUp. Example: children [A, B, C] and MoveDown(B) remove B to leave [A, C],
        /// then insert it at 2 to give [A, C, B]. A last child stays where it is.
        /// </summary>
        public void MoveDown(TreeNode node)
        {
            TreeNode parentNode = node.Parent;

            // NULL, if the node is at the root level
            if (parentNode != null)
            {
                int index = parentNode.Nodes.IndexOf(node);

                // if we are not at the bottom we remove the node and reinsert one below
                if (index < parentNode.Nodes.Count - 1)
                {
                    parentNode.Nodes.RemoveAt(index);
                    parentNode.Nodes.Insert(index + 1, node);

                    // It appears that you have to explicitly set the selected node
                    node.TreeView.SelectedNode = node;
                }
            }
        }

        private void toolStripOBfieldLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

       
        
        /// <summary>
        /// Calls addPEND with the process ID, its description and the thread text, then calls
        /// loadToolStripTimer for the same process ID, so the reload happens after the add.
        /// </summary>
        private void runNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addPEND(toolStripProcess.Items["toolStripProcessID"].Text,  toolStripTextBoxProcessDSCR.Text, toolStripTimer.Items["toolStripTextBoxThread"].Text);
            loadToolStripTimer(toolStripProcess.Items["toolStripProcessID"].Text);
        }

        private void toolStripCPNToutFILEcloc_DoubleClick(object sender, EventArgs e)
        {
            string d = toolStripCPNToutFILEcloc.Text;
            // The dialog opens at the folder currently typed in the box.
            FolderBrowserDialog fd = new FolderBrowserDialog();
            fd.SelectedPath = d;
            DialogResult result = fd.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                d = fd.SelectedPath;
            }
            // A cancelled dialog leaves d at the old text, so the box only changes when a folder
            // is picked, and it is never set to empty.
            if (d != "")
            {
                toolStripCPNToutFILEcloc.Text = d;
            }
        }

        

        private void toolStripTRNS_CNIN_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The tag's first three characters decide the direction and the rest is the key, so a tag
        /// "IBF42" calls createCPNT("42", "I", "1", "4") and any other prefix passes "O".
        /// loadProjectTree runs afterwards.
        /// </summary>
        private void toLocalPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string TRNSID = treeView1.SelectedNode.Tag.ToString().Remove(0, 3);
            if (treeView1.SelectedNode.Tag.ToString().Substring(0, 3) == "IBF")
            {
                createCPNT(TRNSID, "I", "1", "4");
            }
            else
            {
                createCPNT(TRNSID, "O", "1", "4");
            }
            loadProjectTree();
        }

        /// <summary>
        /// Same as toLocalPathToolStripMenuItem_Click except that the third argument to createCPNT
        /// is "5" instead of "1".
        /// </summary>
        private void toSFTPLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string TRNSID = treeView1.SelectedNode.Tag.ToString().Remove(0, 3);
            if (treeView1.SelectedNode.Tag.ToString().Substring(0, 3) == "IBF")
            {
                createCPNT(TRNSID, "I", "5", "4");
            }
            else
            {
                createCPNT(TRNSID, "O", "5", "4");
            }
            loadProjectTree();
        }

        /// <summary>
        /// resize_stuff is called each time focus leaves the field tree.
        /// </summary>
        private void treeViewOB_Leave(object sender, EventArgs e)
        {
            resize_stuff();
        }

    }
}
