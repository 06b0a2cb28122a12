/*
 * Drives the clock-management screen. Selecting a node in the clock tree loads that clock's or
 * group's row from SQL Server into the editing controls, and loads the clock's ordered init steps
 * into a grid. Checking nodes writes an enabled flag back to the CLOCKS table, and then the tree
 * is rebuilt. Node tags carry a seven-character kind prefix followed by a database ID, and every
 * handler here splits them the same way. Other methods fill the timer, thread and pending grids,
 * marking running rows by whether the recorded process ID exists on this machine. The
 * initialization walkers recurse through checked nodes, set the shared appId field from each
 * clock's type, and start either a database-driven routine or a folder push to the clock.
 */
using System;
using System.Collections.Generic;
using Microsoft.Web.Services3;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Net.Sockets;
using System.Web.Services.Protocols;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Threading;
using System.Linq;
using System.Xml.Linq;
using System.Security.Principal;
using TelsaTor;
using System.DirectoryServices.AccountManagement;
using System.Windows.Forms.DataVisualization.Charting;
using System.Web;
using ScintillaNET;
using System.Runtime.ExceptionServices;
using System.Security;
using SAP.Middleware.Connector;
using RestSharp;
using System.ServiceProcess;

namespace TelsaTor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Handles a click in the clock tree. The first seven characters of the node tag pick the
        /// kind of node and the rest is the database ID, so a tag of CLK480-17 loads CLOCKS row ID
        /// 17 as a 480 clock. The output panes are cleared before anything else, so results from a
        /// previous clock never stay on screen, even when the new node has an empty tag.
        /// </summary>
        private void treeClocks_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // This event gets triggered when clocklistbox_redraw() is called.
            if (clockSelectDefeat)
            {
                // The flag is one-shot: it suppresses exactly one selection event and is reset so
                // the next real click loads normally.
                clockSelectDefeat = false;
                return;
            }

            listBox2.Items.Clear();
            treeINITXml.Nodes.Clear();
            textBoxResults.Text = "";

            // Nodes with an empty tag carry no clock or group. The handler stops here after
            // clearing the result panes and leaves the menu item and the form fields as they were.
            if (e.Node.Tag.ToString() == "")
                return;

            // Hidden for every node kind and turned back on only in the 480 branch below.
            punchReportToolStripMenuItem.Visible = false;

            clearClockform();
            string connectionString = connectionstr.Text;
            // Tags are expected to be at least seven characters long. MClock-, CLK4500, CLK480-
            // and GROUP-- are each exactly seven, which is why Remove(0, 7) below leaves just the
            // ID.
            string ClockOutputType = e.Node.Tag.ToString().Substring(0, 7);
            if (ClockOutputType == "MClock-")
            {
                panel480.Visible = false;

                // For a tag of MClock-5, the ID passed to the query is 5.
                string idtag = e.Node.Tag.ToString().Remove(0, 7);
                // Set each field to its defaults
                using (SqlConnection conn = new SqlConnection(connectionString))
                using (SqlCommand cmd = new SqlCommand("SELECT * FROM CLOCKS where ID = @ID", conn))
                {
                    conn.Open();
                    cmd.Parameters.AddWithValue("@ID", idtag);
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        // ID is expected to match one row; if several came back, each would
                        // overwrite the fields and the last one would stay.
                        while (rdr.Read())
                        {
                            textBoxDeviceName.Text = rdr["DEVICENAME"].ToString().Trim();
                            textBoxDescription.Text = rdr["DESCRIPTION"].ToString().Trim();
                            textBoxIP.Text = rdr["IP"].ToString().Trim();
                            textBoxLastUpdated.Text = rdr["LASTUPDATE"].ToString().Trim();
                            textBoxLastCollected.Text = rdr["LASTCOLLECTDTM"].ToString().Trim();
                            textBoxUpdateResult.Text = rdr["RSLT"].ToString().Trim();
                            textBoxCLOCKINITID.Text = rdr["CLOCKINITID"].ToString().Trim();
                            toolStripClockType.Text = rdr["TYPE"].ToString().Trim();
                            // populateInitGrid opens its own connection while this reader is still
                            // open, so it does not share this connection.
                            populateInitGrid(rdr["CLOCKINITID"].ToString().Trim());
                            textBoxGLOBALMESSAGE1.Text = rdr["GLOBALMESSAGE1"].ToString().Trim();
                            textBoxGLOBALMESSAGETIME1.Text = rdr["GLOBALMESSAGETIME1"].ToString().Trim();
                            textBoxGLOBALMESSAGE2.Text = rdr["GLOBALMESSAGE2"].ToString().Trim();
                            textBoxGLOBALMESSAGETIME2.Text = rdr["GLOBALMESSAGETIME2"].ToString().Trim();
                            // Only the exact text 1 ticks the box; 0, NULL (which reads as empty
                            // text) or any other value leaves it clear.
                            if (rdr["AUTOGENEMPLOYEEXML"].ToString() == "1")
                                checkBoxAutoGenEmpXML.Checked = true;
                            else
                                checkBoxAutoGenEmpXML.Checked = false;
                            if (rdr["AUTOGENBIOMETRICXML"].ToString() == "1")
                                checkBoxAutoGenBioXML.Checked = true;
                            else
                                checkBoxAutoGenBioXML.Checked = false;
                        }
                    }
                }
            }
            else if (ClockOutputType == "CLK4500")
            {
                // Same load as the MClock- branch; the two differ only in the tag prefix that
                // selects them.
                panel480.Visible = false;

                string idtag = e.Node.Tag.ToString().Remove(0, 7);
                // Set each field to its defaults
                using (SqlConnection conn = new SqlConnection(connectionString))
                using (SqlCommand cmd = new SqlCommand("SELECT * FROM CLOCKS where ID = @ID", conn))
                {
                    conn.Open();
                    cmd.Parameters.AddWithValue("@ID", idtag);
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            textBoxDeviceName.Text = rdr["DEVICENAME"].ToString().Trim();
                            textBoxDescription.Text = rdr["DESCRIPTION"].ToString().Trim();
                            textBoxIP.Text = rdr["IP"].ToString().Trim();
                            textBoxLastUpdated.Text = rdr["LASTUPDATE"].ToString().Trim();
                            textBoxLastCollected.Text = rdr["LASTCOLLECTDTM"].ToString().Trim();
                            textBoxUpdateResult.Text = rdr["RSLT"].ToString().Trim();
                            textBoxCLOCKINITID.Text = rdr["CLOCKINITID"].ToString().Trim();
                            toolStripClockType.Text = rdr["TYPE"].ToString().Trim();
                            populateInitGrid(rdr["CLOCKINITID"].ToString().Trim());
                            textBoxGLOBALMESSAGE1.Text = rdr["GLOBALMESSAGE1"].ToString().Trim();
                            textBoxGLOBALMESSAGETIME1.Text = rdr["GLOBALMESSAGETIME1"].ToString().Trim();
                            textBoxGLOBALMESSAGE2.Text = rdr["GLOBALMESSAGE2"].ToString().Trim();
                            textBoxGLOBALMESSAGETIME2.Text = rdr["GLOBALMESSAGETIME2"].ToString().Trim();
                            if (rdr["AUTOGENEMPLOYEEXML"].ToString() == "1")
                                checkBoxAutoGenEmpXML.Checked = true;
                            else
                                checkBoxAutoGenEmpXML.Checked = false;
                            if (rdr["AUTOGENBIOMETRICXML"].ToString() == "1")
                                checkBoxAutoGenBioXML.Checked = true;
                            else
                                checkBoxAutoGenBioXML.Checked = false; 
                        }
                    }
                }
            }
            else if (ClockOutputType == "CLK480-")
            {
                // Only 480 clocks show the extra panel and the punch report menu item.
                panel480.Visible = true;
                punchReportToolStripMenuItem.Visible = true;

                // The biometric option is forced off and hidden for 480 clocks, and this branch
                // never reads AUTOGENBIOMETRICXML.
                checkBoxAutoGenBioXML.Checked = false;
                checkBoxAutoGenBioXML.Visible = false;
                string idtag = e.Node.Tag.ToString().Remove(0, 7);
                // Set each field to its defaults
                using (SqlConnection conn = new SqlConnection(connectionString))
                using (SqlCommand cmd = new SqlCommand("SELECT * FROM CLOCKS where ID = @ID", conn))
                {
                    conn.Open();
                    cmd.Parameters.AddWithValue("@ID", idtag);
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            textBoxDeviceName.Text = rdr["DEVICENAME"].ToString().Trim();
                            textBoxDescription.Text = rdr["DESCRIPTION"].ToString().Trim();
                            textBoxIP.Text = rdr["IP"].ToString().Trim();
                            textBoxLastUpdated.Text = rdr["LASTUPDATE"].ToString().Trim();
                            toolStripClockType.Text = rdr["TYPE"].ToString().Trim();
                            textBoxUpdateResult.Text = rdr["RSLT"].ToString().Trim();
                            textBoxCLOCKINITID.Text = rdr["CLOCKINITID"].ToString().Trim();
                            populateInitGrid(rdr["CLOCKINITID"].ToString().Trim());
                            textBoxLastCollected.Text = rdr["LASTCOLLECTDTM"].ToString().Trim();
                            textBoxGLOBALMESSAGE1.Text = rdr["GLOBALMESSAGE1"].ToString().Trim();
                            textBoxGLOBALMESSAGETIME1.Text = rdr["GLOBALMESSAGETIME1"].ToString().Trim();
                            textBoxGLOBALMESSAGE2.Text = rdr["GLOBALMESSAGE2"].ToString().Trim();
                            textBoxGLOBALMESSAGETIME2.Text = rdr["GLOBALMESSAGETIME2"].ToString().Trim();
                            if (rdr["AUTOGENEMPLOYEEXML"].ToString() == "1")
                                checkBoxAutoGenEmpXML.Checked = true;
                            else
                                checkBoxAutoGenEmpXML.Checked = false;  
                        }
                    }
                }
            }
            else if (ClockOutputType == "GROUP--")
            {
                // Clock Grouping set values
                toolStripClockGroupServerIP.Text = "";
                // Both fields are blanked first, so a group with no CLOCK_GROUPINGS row shows
                // empty collection settings.
                toolStripClockGroupServerPort.Text = "";

                using (SqlConnection conn = new SqlConnection(connectionString))
                using (SqlCommand command = new SqlCommand("SELECT * FROM CLOCK_GROUPINGS WHERE DEVICEGROUP = @DG", conn))
                {
                    conn.Open();

                    // Groups are looked up by the selected node's display text matched against
                    // DEVICEGROUP, not by the part of the tag after its prefix.
                    TreeNode node = treeClocks.SelectedNode;
                    string group = node.Text;

                    command.Parameters.AddWithValue("@DG", group);
                    using (SqlDataReader rdr = command.ExecuteReader())
                    {
                        // Only the first matching grouping row is used.
                        if (rdr.Read())
                        {
                            toolStripClockGroupServerIP.Text = rdr["COLLECTIONIP"].ToString().Trim();
                            toolStripClockGroupServerPort.Text = rdr["COLLECTIONPORT"].ToString().Trim();
                            toolStripClockGroupEmailDist.Text=rdr["EMAILERRORDISTLIST"].ToString().Trim();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the init-steps grid with one row per CLOCKINIT record for the given ID, ordered
        /// by SEQ. Any failure, including a bad connection string, is shown in red in the status
        /// label rather than thrown, and rows added before the failure stay in the grid.
        /// </summary>
        private void populateInitGrid(string CLOCKINITID)
        {
            try
            {
                // Clearing first means an empty or unknown ID leaves the grid empty.
                dataGridViewInitSteps.Rows.Clear();
                string connectionString = connectionstr.Text;

                using (SqlConnection SQLconn = new SqlConnection(connectionString))
                {
                    SQLconn.Open();
                    SqlCommand cmd = SQLconn.CreateCommand();
                    cmd.CommandText = "SELECT * FROM CLOCKINIT where CLOCKINITID = @CLOCKINITID ORDER BY SEQ";
                    cmd.Parameters.AddWithValue("@CLOCKINITID", CLOCKINITID);
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            // Cells go in by position, so their order must match the grid's
                            // columns: sequence, description, then a checkbox.
                            DataGridViewRow r = new DataGridViewRow();
                            DataGridViewTextBoxCell c = new DataGridViewTextBoxCell();
                            c.Value = rdr["Seq"].ToString().Trim();
                            r.Cells.Add(c);

                            DataGridViewTextBoxCell c1 = new DataGridViewTextBoxCell();
                            c1.Value = rdr["Description"].ToString().Trim();
                            r.Cells.Add(c1);

                            DataGridViewCheckBoxCell c2 = new DataGridViewCheckBoxCell();
                            // NULL shows as unticked. Any other value is converted from its text,
                            // and Convert.ToBoolean accepts only True or False (any case); other
                            // text such as 1 throws and ends the load through the catch below.
                            if (rdr["IncludeInUpdate"] == DBNull.Value)
                                c2.Value = false;
                            else
                                c2.Value = Convert.ToBoolean(rdr["IncludeInUpdate"].ToString());
                            r.Cells.Add(c2);
                            dataGridViewInitSteps.Rows.Add(r);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = error.Message;
            }
        }
        /// <summary>
        /// Reloads the timer grid from the TIMR table ordered by THRD, one row per record, each
        /// built as a nine-string array. Errors are shown in the status label instead of being
        /// thrown.
        /// </summary>
        private void populateTIMRGrid()
        {
            try
            {
                if (dataGridViewTIMR.Rows.Count > 0)
                    dataGridViewTIMR.Rows.Clear();

                string connectionString = connectionstr.Text;

                using (SqlConnection SQLconn = new SqlConnection(connectionString))
                {
                    SQLconn.Open();
                    SqlCommand cmd = SQLconn.CreateCommand();
                    cmd.CommandText = "SELECT * FROM TIMR ORDER BY THRD";
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {

                            string[] values;

                            // Array order is the grid's column order: enable, thread, PRID,
                            // description, value, interval unit, message type, timestamp, and the
                            // record ID last.
                            values = new string[9] { rdr["ENBL"].ToString().Trim(),
                                              rdr["THRD"].ToString().Trim(),
                                              rdr["PRID"].ToString().Trim(),
                                              rdr["DSCR"].ToString().Trim(),
                                              rdr["TVAL"].ToString().Trim(),
                                              rdr["TIVL"].ToString().Trim(),
                                              rdr["MESTYP"].ToString().Trim(),
                                              rdr["DTTM"].ToString().Trim(),
                                              rdr["ID"].ToString().Trim()};

                            // The interval unit is stored as a code. 0 through 3 become Seconds,
                            // Minutes, Hours and Days, so a stored 2 shows as Hours; any other
                            // code is shown as stored.
                            switch (values[5].Trim())
                            {
                                case "0":
                                    values[5] = "Seconds";
                                    break;
                                case "1":
                                    values[5] = "Minutes";
                                    break;
                                case "2":
                                    values[5] = "Hours";
                                    break;
                                case "3":
                                    values[5] = "Days";
                                    break;
                            }

                            dataGridViewTIMR.Rows.Add(values);
                        }
                    }
                }
                // Clearing the selection after a refresh means no row appears picked.
                dataGridViewTIMR.ClearSelection();

            }
            catch (Exception error)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = error.Message;
            }
        }
        /// <summary>
        /// Reloads the thread grid from THRD and turns the ACTV and RUNG flags into true or false
        /// text. Rows marked running are coloured by whether their recorded PID still exists on
        /// this computer.
        /// </summary>
        private void populateTHRDGrid()
        {
            try
            {
                if (dataGridViewTHRD.Rows.Count > 0)
                    dataGridViewTHRD.Rows.Clear();
                string connectionString = connectionstr.Text;

                using (SqlConnection SQLconn = new SqlConnection(connectionString))
                {
                    SQLconn.Open();
                    SqlCommand cmd = SQLconn.CreateCommand();
                    cmd.CommandText = "SELECT * FROM THRD ORDER BY THRD";
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {

                            string[] values;

                            // Columns 4 and 5 are filled with empty text, and the PID sits at
                            // index 7.
                            values = new string[10] { rdr["THRD"].ToString().Trim(),
                                              rdr["ACTV"].ToString().Trim(),
                                              rdr["DSCR"].ToString().Trim(),
                                              rdr["RUNG"].ToString().Trim(),
                                              "",
                                              "",
                                              rdr["PRID"].ToString().Trim(),
                                              rdr["PID"].ToString().Trim(),
                                              rdr["TIME"].ToString().Trim(),
                                              rdr["PSID"].ToString().Trim()};
                            
                            // Only the exact text 1 becomes true; 0, NULL and anything else become
                            // false.
                            values[1] = values[1] == "1" ? "true" : "false";
                            values[3] = values[3] == "1" ? "true" : "false";

                            // Rows.Add returns the new row's index, which is then used to style
                            // that row's cells.
                            int i=dataGridViewTHRD.Rows.Add(values);
                            if (dataGridViewTHRD.Rows[i].Cells[3].Value.ToString() == "true")
                            {
                                // A running row with PID 4120 turns green if a local process 4120
                                // exists, otherwise white with a silver PID cell. An empty or
                                // non-numeric PID makes Convert.ToInt32 throw, which stops the
                                // load and leaves the rows added so far.
                                if (ProcessExists(Convert.ToInt32(values[7])))
                                {
                                    dataGridViewTHRD.Rows[i].Cells[3].Style.BackColor = System.Drawing.Color.Green;
                                    dataGridViewTHRD.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.Green;
                                }
                                else
                                {
                                    dataGridViewTHRD.Rows[i].Cells[3].Style.BackColor = System.Drawing.Color.White;
                                    dataGridViewTHRD.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.Silver;
                                }
                            }
                        }
                    }
                }
                dataGridViewTHRD.ClearSelection();

            }
            catch (Exception error)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = error.Message;
            }
        }
        /// <summary>
        /// Reloads the pending grid from PEND ordered by ID and shows RUNNING for rows whose RUNG
        /// is 1. Those rows turn green when their PID is a live local process and red when it is
        /// not.
        /// </summary>
        private void populatePENDGrid()
        {
            try
            {
                if (dataGridViewPEND.Rows.Count > 0)
                    dataGridViewPEND.Rows.Clear();
                string connectionString = connectionstr.Text;

                using (SqlConnection SQLconn = new SqlConnection(connectionString))
                {
                    SQLconn.Open();
                    SqlCommand cmd = SQLconn.CreateCommand();
                    cmd.CommandText = "SELECT * FROM PEND ORDER BY ID ";
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {

                            string[] values;

                            // The PID is at index 6, and index 7 is left empty.
                            values = new string[9] { rdr["PRID"].ToString().Trim(),
                                              rdr["DSCR"].ToString().Trim(),
                                              rdr["THRD"].ToString().Trim(),
                                              rdr["RUNG"].ToString().Trim(),
                                              rdr["PSID"].ToString().Trim(),
                                              rdr["ADTM"].ToString().Trim(),
                                              rdr["PID"].ToString().Trim(),
                                              "",
                                              rdr["ID"].ToString().Trim()};

                            // Rows that are not running show a blank status and are never
                            // coloured.
                            values[3] = values[3] == "1" ? "RUNNING" : "";

                            int i=dataGridViewPEND.Rows.Add(values);
                            if (dataGridViewPEND.Rows[i].Cells[3].Value.ToString() == "RUNNING")
                            {
                                if (ProcessExists(Convert.ToInt32(values[6])))
                                {
                                    dataGridViewPEND.Rows[i].Cells[3].Style.BackColor = System.Drawing.Color.Green;
                                    dataGridViewPEND.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.Green;
                                }
                                else
                                {
                                    dataGridViewPEND.Rows[i].Cells[3].Style.BackColor = System.Drawing.Color.Red;
                                    dataGridViewPEND.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.Red;
                                }
                            }
                        }
                    }
                }
                dataGridViewPEND.ClearSelection();

            }
            catch (Exception error)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = error.Message;
            }
        }

        /// <summary>
        /// Returns true if any process on this computer has the given ID. It takes a snapshot of
        /// every process on each call, so a grid refresh pays that cost once per running row. The
        /// match is by number only, so a PID reused by an unrelated process also counts as present.
        /// </summary>
        private bool ProcessExists(int id)
        {
            return Process.GetProcesses().Any(x => x.Id == id);
        }

        /// <summary>
        /// Sends the free-text command to the IP shown in the form and puts the clock's reply in
        /// the results box. The XML tree view is hidden and the text box shown first so the reply
        /// is visible.
        /// </summary>
        private void buttonSendCommandString_Click(object sender, EventArgs e)
        {
            textBoxResults.Clear();
            listBox2.Items.Clear();
            listBox2.Items.Add("Send command string to Kronos 480 clock...");
                treeINITXml.Visible = false;
                textBoxResults.Visible = true;
                textBoxResults.Text = Clock.AsynchSendCommand
                    (textBoxIP.Text, textBoxCommandString.Text);
            listBox2.Items.Add("Send command complete.");

        }

        private void listBox2_SelectedValueChanged(object sender, EventArgs e)
        {
            // A clock reply is often longer than the list is wide.
            if (listBox2.SelectedItem != null)
            {
                // Copies the selected entry in full into the results box.
                textBoxResults.Text = listBox2.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Saves a check-box change to CLOCKS.ENBL and then rebuilds the tree. Only user actions
        /// pass the Action check: setting Checked from code, as CheckAllChildNodes does, raises
        /// this event with TreeViewAction.Unknown, so the cascade does not re-enter this handler
        /// for every child.
        /// </summary>
        private void treeClocks_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown)
            {
                // Ticking a parent first pushes its state down the whole subtree and then writes
                // every CLK-tagged descendant, so all the writes finish before the tree is
                // rebuilt.
                if (e.Node.Nodes.Count > 0)
                {
                    /* Calls the CheckAllChildNodes method, passing in the current 
                    Checked value of the TreeNode whose checked state changed. */
                    this.CheckAllChildNodes(e.Node, e.Node.Checked);
                    //If this was a parent change then save all the children
                    SaveAllChildNodes(e.Node);
                }

                string connectionString = connectionstr.Text;
                using (SqlConnection SQLconn = new SqlConnection(connectionString))
                {
                    SQLconn.Open();

                    // Only tags that start with "CLK" are saved, so clocks tagged "MClock-" are
                    // never enabled or disabled from the tree.
                    if (e.Node.Tag.ToString().StartsWith("CLK", StringComparison.Ordinal))
                    {
                        string ClockOutputType = e.Node.Tag.ToString().Substring(0, 7);
                        string id = e.Node.Tag.ToString().Remove(0, 7);
                        SqlCommand cmd = SQLconn.CreateCommand();
                        cmd.CommandText = "Update Clocks SET ENBL = @enbl where ID = @id";
                        cmd.CommandType = CommandType.Text;
                        // A checked node stores 1 and an unchecked one stores 0. A tag of CLK4500
                        // followed by 12 updates row 12.
                        cmd.Parameters.AddWithValue("@enbl", e.Node.Checked ? 1 : 0);
                        cmd.Parameters.AddWithValue("@id", id);
                        cmd.ExecuteNonQuery();
                    }
                }
                FillClockTreeGroups("");
            }
        }

        /// <summary>
        /// Sets every descendant, at any depth, to the given state. Because these changes are made
        /// in code, the AfterCheck events they raise carry TreeViewAction.Unknown and are ignored
        /// by treeClocks_AfterCheck.
        /// </summary>
        private void CheckAllChildNodes(TreeNode treeNode, Boolean nodeChecked)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (node.Nodes.Count > 0)
                {
                    // If the current node has child nodes, call the CheckAllChildsNodes method recursively.
                    this.CheckAllChildNodes(node, nodeChecked);
                }
            }
        }
        /// <summary>
        /// Writes the checked state of each CLK-tagged descendant to CLOCKS.ENBL as 1 or 0. Each
        /// level of recursion opens its own connection. Nodes with other prefixes, such as group
        /// nodes, are not written, but their children are still visited.
        /// </summary>
        private void SaveAllChildNodes(TreeNode treeNode)
        {
            string connectionString = connectionstr.Text;
            using (SqlConnection SQLconn = new SqlConnection(connectionString))
            {
                SQLconn.Open();

                foreach (TreeNode node in treeNode.Nodes)
                {
                    // Convert.ToString turns a null tag into empty text, so untagged nodes are
                    // skipped instead of throwing.
                    if (Convert.ToString(node.Tag).StartsWith("CLK", StringComparison.Ordinal))
                    {
                        string ClockOutputType = node.Tag.ToString().Substring(0, 7);
                        string id = node.Tag.ToString().Remove(0, 7);
                        SqlCommand cmd = SQLconn.CreateCommand();
                        cmd.CommandText = "Update Clocks SET ENBL = @enbl where ID = @id";
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@enbl", node.Checked ? 1 : 0);
                        cmd.Parameters.AddWithValue("@id", id);
                        cmd.ExecuteNonQuery();
                    }
                    SaveAllChildNodes(node);

                }
            }
        }

        /// <summary>
        /// Walks the subtree and, for each checked node with a tag, looks up the clock's TYPE and
        /// calls the database-driven initializer for the 4500 or 480 types. A progress window stays
        /// open for the whole walk. Each recursive call shows its own window, so nested levels add
        /// extra windows that close as their level finishes. An unchecked parent does not stop the
        /// walk, so checked clocks beneath it are still initialized.
        /// </summary>
        private void InitializeAllChildNodesFromDB(TreeNode treeNode)
        {
            ConnectingWindow cw = new ConnectingWindow();
            cw.Show();
            cw.Controls["label1"].Text = "Initializing...";

            string connectionString = connectionstr.Text;
            using (SqlConnection SQLconn = new SqlConnection(connectionString))
            {
                SQLconn.Open();
                foreach (TreeNode node in treeNode.Nodes)
                {
                    // A checked node tagged CLK480-9 looks up CLOCKS ID 9. Nodes with empty tags
                    // are skipped here but still recursed into below.
                    if (node.Tag.ToString() != "" && node.Checked == true)
                    {
                        string ClockOutputType = node.Tag.ToString().Substring(0, 7);
                        string id = node.Tag.ToString().Remove(0, 7);
                        listBox2.Items.Add("Initializing " + node.Text);
                        cw.Controls["label1"].Text = "Initializing "+  node.Text;
                        // The loop runs on the UI thread, so the window is repainted explicitly;
                        // otherwise the new label text would not appear until the walk ends.
                        cw.Update();

                        SqlCommand cmd = SQLconn.CreateCommand();
                        string ip = "";
                        string initid = "";
                        string type = "";
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "SELECT * FROM CLOCKS where ID = @id";
                        cmd.Parameters.AddWithValue("@id", id);
                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                ip = rdr["IP"].ToString().Trim();
                                initid = rdr["CLOCKINITID"].ToString().Trim();
                                type = rdr["TYPE"].ToString().Trim();
                                
                                // appId is a form field, so it carries this clock's value into the
                                // calls that follow. A TYPE containing the tested substring sets
                                // appId to that substring, and any other TYPE sets KR.
                                if (type.Contains("ADP"))
                                        appId = "ADP";
                                    else
                                        appId = "KR";
                            }
                        }
                        // Only these four exact types are initialized. A missing CLOCKS row leaves
                        // type empty, so nothing is sent for that node.
                        switch (type)
                        {
                            case "4500":
                            case "4500ADP":
                                    initialize4500DB(id);
                                break;
                            case "480":
                            case "480ADP":
                                    initialize480DB(id);
                                break;
                        }
                        // Pauses 100 ms after each clock, blocking the UI thread.
                        Thread.Sleep(100);
                    }
                    InitializeAllChildNodesFromDB(node);
                }
            }
            cw.Close();
        }
        /// <summary>
        /// Same walk as the database version, but each checked clock is initialized from the files
        /// in its FOLDER column and sent to its IP. For 4500 types, the node's display text is used
        /// as the device ID in the packets. No progress window is shown and there is no pause
        /// between clocks.
        /// </summary>
        private void InitializeAllChildNodesFromFiles(TreeNode treeNode)
        {
            string connectionString = connectionstr.Text;
            using (SqlConnection SQLconn = new SqlConnection(connectionString))
            {
                SQLconn.Open();
                foreach (TreeNode node in treeNode.Nodes)
                {
                    if (node.Tag.ToString() != "" && node.Checked == true)
                    {
                        string ClockOutputType = node.Tag.ToString().Substring(0, 7);
                        string id = node.Tag.ToString().Remove(0, 7);
                        listBox2.Items.Add("Initializing " + node.Text);

                        SqlCommand cmd = SQLconn.CreateCommand();
                        string ip = "";
                        string path = "";
                        string type = "";
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "SELECT * FROM CLOCKS where ID = @id";
                        cmd.Parameters.AddWithValue("@id", id);
                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                ip = rdr["IP"].ToString().Trim();
                                path = rdr["FOLDER"].ToString().Trim();
                                type = rdr["TYPE"].ToString().Trim();
                                
                                if (type.Contains("ADP"))
                                        appId = "ADP";
                                    else
                                        appId = "KR";
                            }
                        }

                        switch (type)
                        {
                            case "4500":
                            case "4500ADP":
                                initialize4500Folder(ip, path,node.Text);
                                break;
                            case "480":
                            case "480ADP":
                                initialize480Folder(ip, path);
                                break;
                        }
                    }
                    InitializeAllChildNodesFromFiles(node);
                }
            }
        }

        /// <summary>
        /// Pushes one XML packet per configuration file to the clock's HTTP endpoint. The file
        /// packets come after a beginInit config-state packet and before a List Done packet and an
        /// endInit packet, in that order. Every packet uses the same envelope built from the device
        /// ID, the current appId field and a time stamp, and each reply is listed in listBox2.
        /// </summary>
        private void initialize4500Folder(string ip, string path,string DEVICEID)
        {
            listBox2.Items.Add("Begin Initalize Kronos 4500 clock...");
            listBox2.Items.Add("Opening Folder (" + path + ") for initialization data...");
            DirectoryInfo theFolder = new DirectoryInfo(path);
            string kronosXml = "";

            kronosXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
            kronosXml = kronosXml + "<packet id=\"148\" requestId=\"1\" type=\"request\" " + "deviceId=\""+DEVICEID+"\" time=\"" +
                                    DateTime.Now.ToString("HH:mm:SS") + ",000\" " + "appId=\""+appId+"\" " + "version=\"1.0\" " +
                                    "><presentation compression=\"none\" encryption=\"none\">";

               kronosXml = kronosXml + "<set><Command><System><ConfigState state=\"beginInit\"></ConfigState></System></Command></set></presentation></packet>";
               // beginInit is sent once, before any file packet.
               listBox2.Items.Add(Clock.PostXMLTransaction("HTTP://" + ip + "/UE/M8M", kronosXml));
            // Do file first to get a sense of the work that is to be done
            foreach (FileInfo file in theFolder.GetFiles())
            {
                // The extension test is case-sensitive, so a file named A.XML is skipped, and
                // devCfg.xml is skipped by name even though it is XML.
                if (file.Extension != ".xml" || file.Name == "devCfg.xml")
                {
                    listBox2.Items.Add("Ignoring Non-XML file " + file.Name);
                    continue;

                }
                // Files are sent in the order GetFiles returns them, which the framework does not
                // sort.
                listBox2.Items.Add("Processing " + file.Name);

                XmlDocument fileDoc = new XmlDocument();
                // A file that is not well-formed XML makes Load throw. Nothing here catches that,
                // so the remaining files and the closing packets are not sent.
                fileDoc.Load(file.FullName);


                kronosXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
                kronosXml = kronosXml + "<packet id=\"148\" requestId=\"1\" type=\"request\" " + "deviceId=\"" + DEVICEID + "\" time=\"" +
                                        DateTime.Now.ToString("HH:mm:SS") + ",000\" " + "appId=\""+appId+"\" " + "version=\"1.0\" " +
                                        "><presentation compression=\"none\" encryption=\"none\">";
                // The file's markup is inserted unchanged between the envelope and its closing
                // tags.
                kronosXml = kronosXml + fileDoc.InnerXml;
                   kronosXml = kronosXml + "</presentation></packet>";
                   listBox2.Items.Add(Clock.PostXMLTransaction("HTTP://" + ip + "/UE/M8M", kronosXml));
            }

            kronosXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
            kronosXml = kronosXml + "<packet id=\"148\" requestId=\"1\" type=\"request\" " + "deviceId=\""+DEVICEID+"\" time=\"" +
                                    DateTime.Now.ToString("HH:mm:SS") + ",000\" " + "appId=\""+appId+"\" " + "version=\"1.0\" " +
                                    "><presentation compression=\"none\" encryption=\"none\">";

            // After the last file, the List Done packet goes out, and then endInit, each with a
            // fresh envelope and time stamp.
            kronosXml = kronosXml + "<set><List><Done></Done></List></set></presentation></packet>";
            listBox2.Items.Add("Finalizing...");
                listBox2.Items.Add(Clock.PostXMLTransaction("HTTP://" + ip + "/UE/M8M", kronosXml));



            kronosXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
            kronosXml = kronosXml + "<packet id=\"148\" requestId=\"1\" type=\"request\" " + "deviceId=\"" + DEVICEID + "\" time=\"" +
                                    DateTime.Now.ToString("HH:mm:SS") + ",000\" " + "appId=\""+appId+"\" " + "version=\"1.0\" " +
                                    "><presentation compression=\"none\" encryption=\"none\">";
            kronosXml = kronosXml + "<set><Command><System><ConfigState state=\"endInit\"></ConfigState></System></Command></set></presentation></packet>";
            listBox2.Items.Add("Finalizing...");
                listBox2.Items.Add(Clock.PostXMLTransaction("HTTP://" + ip + "/UE/M8M", kronosXml));

        }
        /// <summary>
        /// Sends every non-empty line of every file in the folder, whatever its extension, as a
        /// separate command to the clock's IP. Each line is also listed in listBox2, while
        /// textBoxResults is overwritten by each reply, so only the last reply stays visible.
        /// </summary>
        private void initialize480Folder(string ip, string path)
        {
            listBox2.Items.Add("Begin Initalize Kronos 480 clock...");
            listBox2.Items.Add("Opening Folder for initialization data...");
            DirectoryInfo theFolder = new DirectoryInfo(path);

            // Do file first to get a sense of the work that is to be done
            foreach (FileInfo file in theFolder.GetFiles())
            {
                listBox2.Items.Add("Processing " + file.Name);
                // ReadLines streams the file, so each file is held open only while its lines are
                // being sent.
                var lines = File.ReadLines(file.FullName);
                foreach (var line in lines)
                {
                    if (line.Length > 0)
                    {
                        listBox2.Items.Add(line);

                        textBoxResults.Text = Clock.ProcessAFTCommandline(ip, line);
                    }
                }
            }
        }
    }
}
