/*
 * Menu and toolbar handlers for the main form that drive time clocks, run an SAP confirmation
 * check and save CPNT settings. Most handlers read clock rows from the CLOCKS and CLOCK_GROUPINGS
 * tables through the connection string in connectionstr.Text. They then either post XML packets
 * over HTTP to 4500 and InTouch clocks, through clockPacket, sendClockCommand and
 * getRecordFromClock, or send strings to 480 clocks through Clock.AsynchSendCommand. The form
 * field appId is shared state: each path sets it from the clock's TYPE before building a packet,
 * because the packet builders copy it into the header. The module menu items first check that
 * CString is set, then open their dialogs modally.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TelsaTor

{
    public partial class Form1 : Form
    {
        #region Init Stuff

        #region ReportCONF_NO_EX_IDENT

        /// <summary>
        /// Lists the earlier SAP confirmations for CONF_NO whose EX_IDENT matches, and returns the
        /// lines it shows in listBox3. A first pass finds the highest matching confirmation counter
        /// and its reversal counter. A second pass looks at older matching confirmations that are
        /// neither flagged REVERSED nor carry a reversal counter. For each of these it either notes
        /// that it left the confirmation alone or reads its detail and appends a line to the
        /// duplicates file.
        /// </summary>
        private List<string> reportCONF_NO_EX_IDENT(string CONF_NO,string EX_IDENT,string ORDERID,string OPERATION)
        {
            // Stays 0 when no row matches EX_IDENT, and the code takes that to mean there is no
            // matching previous confirmation.
            var MaxConfCNT = 0;
            var RevConfCNT = 0;
            // Set when the newest matching confirmation already has a reversal counter; older open
            // confirmations are then only reported.
            var AllCancelled = false;

            // The logon parameters come straight from the form's SAP text boxes, so those fields
            // must be filled in before this runs.
            global::SAP.Middleware.Connector.RfcConfigParameters rfcparms = new global::SAP.Middleware.Connector.RfcConfigParameters();
            rfcparms.Clear();
            rfcparms.Add("USER", txtSAPUser.Text);
            rfcparms.Add("PASSWD", txtSAPPwd.Text);
            rfcparms.Add("CLIENT", txtClient.Text);
            rfcparms.Add("LANG", txtLang.Text);
            rfcparms.Add("SYSNR", txtSysNo.Text);
            rfcparms.Add("ASHOST", txtHost.Text);
            rfcparms.Add("NAME", txtSystemID.Text);
            global::SAP.Middleware.Connector.RfcDestination rfcdest = global::SAP.Middleware.Connector.RfcDestinationManager.GetDestination(rfcparms);
            global::SAP.Middleware.Connector.RfcRepository rfcrep = rfcdest.Repository;

            global::SAP.Middleware.Connector.IRfcFunction confget;
            global::SAP.Middleware.Connector.IRfcFunction _PRODORDCONF_GETDETAIL;
            global::SAP.Middleware.Connector.IRfcFunction _PRODORDCONF_CANCEL;
            global::SAP.Middleware.Connector.IRfcFunction _TRANSACTION_COMMIT;

            confget = rfcrep.CreateFunction("CO_RI_CONF_GETLIST");
            _PRODORDCONF_GETDETAIL = rfcrep.CreateFunction("BAPI_PRODORDCONF_GETDETAIL");
            _PRODORDCONF_CANCEL = rfcrep.CreateFunction("BAPI_PRODORDCONF_CANCEL");
            _TRANSACTION_COMMIT = rfcrep.CreateFunction("BAPI_TRANSACTION_COMMIT");

            // A single range row with sign I, option EQ and Low set to CONF_NO selects exactly
            // that confirmation number.
            global::SAP.Middleware.Connector.IRfcTable CONF_RANGE = confget.GetTable("CONF_RANGE");
            CONF_RANGE.Append();
            CONF_RANGE.SetValue("Sign", "I");
            CONF_RANGE.SetValue("Option", "EQ");
            CONF_RANGE.SetValue("Low", CONF_NO);
            confget.Invoke(rfcdest);

            global::SAP.Middleware.Connector.IRfcStructure RETURN = confget.GetStructure("RETURN");
            var t1 = RETURN.GetString("TYPE");
            var err = RETURN.GetString("MESSAGE");
            global::SAP.Middleware.Connector.IRfcTable tabResults = confget.GetTable(@"CONFIRMATIONS");

            // The DataSource has to be cleared first, because a ListBox that is bound to a data
            // source throws when its Items collection is changed.
            listBox3.DataSource = null;
            listBox3.Items.Clear();

            List<string> logList = new List<string>();

            // With no rows the returned list holds one line, but listBox3 stays empty, because it
            // is only bound in the else branch.
            if (tabResults.RowCount == 0)
            {
                logList.Add(" No Previous Confirmations in SAP.");
            }
            else
            {
                foreach (global::SAP.Middleware.Connector.IRfcStructure row in tabResults)
                {
                    var exIdent = row["EX_IDENT"].GetString();
                    // Both sides are trimmed, so an identifier that SAP pads with spaces still
                    // matches.
                    if (exIdent.Trim() == EX_IDENT.Trim())
                    {
                        var confLine = " Conf Counter:" + row["CONF_CNT"].GetString();
                        // The reversal counter is compared as the five-character text "00000". A
                        // row with CONF_CNT "00003" and rev_conf_cnt "00000" adds " Conf
                        // Counter:00003" with no Reverses part.
                        if (row["rev_conf_cnt"].GetString() != "00000")
                        {
                            confLine = confLine + " Reverses:" + row["rev_conf_cnt"].GetString();
                        }

                        logList.Add(confLine);

                        // Convert.ToInt32 throws FormatException on a non-numeric counter, and
                        // nothing in this method catches it.
                        if (Convert.ToInt32(row["CONF_CNT"].GetString()) > MaxConfCNT)
                        {
                            // The reversal count is taken from the same row as the maximum. With
                            // rows 1/0, 2/0 and 3/2 (counter/reversals), MaxConfCNT ends at 3 and
                            // RevConfCNT at 2, so AllCancelled is set.
                            MaxConfCNT = Convert.ToInt32(row["CONF_CNT"].GetString());
                            RevConfCNT = Convert.ToInt32(row["rev_conf_cnt"].GetString());
                        }
                    }
                }

                if (MaxConfCNT == 0)
                {
                    logList.Add(" No matching previous confirmation in SAP");
                }
                else
                {
                    if (RevConfCNT == 0)
                    {
                        logList.Add(" Found matching previuos confirmation in SAP Counter: " + MaxConfCNT);
                    }
                    else
                    {
                        logList.Add(" Found matching previuos confirmation in SAP (Already cancelled)" +
                                    MaxConfCNT);
                        AllCancelled = true;
                    }

                    {
                        // The second pass reads the same result table again and only considers
                        // counters below the maximum found in the first pass.
                        foreach (global::SAP.Middleware.Connector.IRfcStructure row in tabResults)
                        {
                            var exIdent = row["EX_IDENT"].GetString();
                            // With matching rows 1 (not reversed, 0 reversals), 2 (REVERSED "X")
                            // and 3 (the maximum), only counter 1 passes these four tests.
                            if (exIdent.Trim() == EX_IDENT.Trim() &&
                                Convert.ToInt32(row["CONF_CNT"].GetString()) < MaxConfCNT &&
                                row["REVERSED"].GetString() != "X" &&
                                Convert.ToInt32(row["rev_conf_cnt"].GetString()) == 0)
                            {
                                if (AllCancelled)
                                {
                                    logList.Add(" Found an un-cancelled confirmation in SAP Counter: " +
                                                row["CONF_CNT"].GetString().TrimStart('0') +
                                                " But didnt cancel it because the previous one is");
                                }
                                else
                                {
                                    // The counter keeps its leading zeros for the RFC call;
                                    // TrimStart('0') is only used for the message, so "00001" is
                                    // shown as "1".
                                    var cancelConf = row["CONF_CNT"].GetString();
                                    logList.Add(" *Found an un-cancelled confirmation in SAP Counter: " +
                                                cancelConf.TrimStart('0'));

                                    // The detail lookup is keyed by the confirmation number
                                    // together with the counter of the older confirmation.
                                    _PRODORDCONF_GETDETAIL.SetValue("CONFIRMATION", CONF_NO);
                                    _PRODORDCONF_GETDETAIL.SetValue("CONFIRMATIONCOUNTER", cancelConf);
                                    _PRODORDCONF_GETDETAIL.Invoke(rfcdest);
                                    global::SAP.Middleware.Connector.IRfcStructure SAPDETAIL =
                                        _PRODORDCONF_GETDETAIL.GetStructure("CONF_DETAIL");
                                    global::SAP.Middleware.Connector.IRfcStructure RETURN1 =
                                        _PRODORDCONF_GETDETAIL.GetStructure("RETURN");
                                    var errortype = RETURN1.GetString("TYPE");
                                    // The writer is opened in append mode, so each call adds lines
                                    // to the file. The constructor throws
                                    // DirectoryNotFoundException if the folder is missing.
                                    using (System.IO.StreamWriter log =
                                        new System.IO.StreamWriter(@"C:\obnolix\CONFIRMATION_DUPLICATES.TXT", true))
                                    {
                                        // Each record is comma-separated: order, operation,
                                        // CONF_ACTIVITY2, PERS_NO, confirmation number and the
                                        // zero-padded counter.
                                        log.WriteLine(ORDERID + ", " + OPERATION + ", " +
                                                      SAPDETAIL.GetString("CONF_ACTIVITY2") + ", " +
                                                      SAPDETAIL.GetString("PERS_NO") + "," + CONF_NO + ", " +
                                                      cancelConf);
                                    }
                                }
                            }
                        }
                    }
                }
                // Binding happens after both passes, so the list box shows every message added
                // above.
                listBox3.DataSource = logList;
            }
            return logList;
        }
        #endregion

        #endregion

        #region Subroutines to replace Click events

        private void updateEnabledClocksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Queues a named process with its code through addProcess, as the other process menu
            // items do.
            addProcess("Clock Update", "17");
        }

        /// <summary>
        /// After a Yes answer, writes the CPNT fields from the tool strip to the row whose ID is in
        /// toolStripCPNToutJSONid. It then saves the structure tree for that same ID.
        /// </summary>
        private void toolStripCPNToutJSONsave_Click(object sender, EventArgs e)
        {
            var msgboxMSG = "";
            var msgboxTitle = "PDC Gateway";
            var msgboxButtons = MessageBoxButtons.YesNo;

            msgboxMSG = "Are you sure you want to save these settings?";
            var result = MessageBox.Show(msgboxMSG, msgboxTitle, msgboxButtons);
            if (result == DialogResult.Yes)
            {
                using (var con = new SqlConnection(CString))
                using (SqlCommand cmd = con.CreateCommand())
                {
                    con.Open();
                    // The update uses SQL parameters, so the field values in the text boxes are
                    // never joined into the SQL text.
                    var query = "UPDATE CPNT SET CLOC = @CLOC,CNAM = @CNAM, FONL = @FONL, DPRE = @DPRE, BAG1 = @BAG1, BAG2 = @BAG2, BAG3 = @BAG3, BAG4 = @BAG4 WHERE ID = @ID";
                    cmd.CommandText = query;
                    cmd.Parameters.AddWithValue("@ID", toolStripCPNToutJSONid.Text);
                    cmd.Parameters.AddWithValue("@CLOC", toolStripCPNToutJSONcloc.Text);
                    cmd.Parameters.AddWithValue("@CNAM", toolStripCPNToutJSONcnam.Text);
                    cmd.Parameters.AddWithValue("@DPRE", toolStripCPNToutJSONdpre.Text);
                    cmd.Parameters.AddWithValue("@FONL", toolStripCPNToutJSONfonl.Text);
                    cmd.Parameters.AddWithValue("@BAG1", toolStripCPNToutJSONbag1.Text);
                    // BAG2 to BAG4 are always written as "1", whatever was stored before; only
                    // BAG1 comes from the form.
                    cmd.Parameters.AddWithValue("@BAG2", "1");
                    cmd.Parameters.AddWithValue("@BAG3", "1");
                    cmd.Parameters.AddWithValue("@BAG4", "1");
                    cmd.ExecuteNonQuery();
                }
                // Runs only after the row update has completed and its connection has been
                // disposed, and only when the user chose Yes.
                saveSTRUfromTree(treeViewOB, toolStripCPNToutJSONid.Text);
            }
        }

        /// <summary>
        /// The selected node's Tag is a three-character prefix followed by the device ID. A tag of
        /// "IBF42" gives device "42" and direction "I"; any other prefix gives "O". A tag shorter
        /// than three characters throws.
        /// </summary>
        private void hTTPAPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var deviceID = treeView1.SelectedNode.Tag.ToString().Remove(0, 3);
            if (treeView1.SelectedNode.Tag.ToString().Substring(0, 3) == "IBF")
            {
                createCPNT(deviceID, "I", "17", "17");
            }
            else
            {
                createCPNT(deviceID, "O", "17", "17");
            }

            // The project tree is reloaded so that the new CPNT entry appears in it.
            loadProjectTree();
        }

        /// <summary>
        /// Each time the combo box is entered, its items are replaced with the single entry
        /// CreateUserReconciliation.
        /// </summary>
        private void toolStripCPNToutJSONbag1_Enter(object sender, EventArgs e)
        {
            toolStripCPNToutJSONbag1.Items.Clear();
            toolStripCPNToutJSONbag1.Items.Add("CreateUserReconciliation");
        }

        /// <summary>
        /// Rebuilds treeViewOB from the public properties of Acuity.CreateUserReconciliation. The
        /// root S0 and its child S1 carry the chosen name. The UserReconciliationRecords property
        /// becomes an S2 node holding the record type's properties, and every other property
        /// becomes a field node under S1. All names are upper-cased.
        /// </summary>
        private void toolStripCPNToutJSONbag1_SelectedIndexChanged(object sender, EventArgs e)
        {
            treeViewOB.Nodes.Clear();
            var tNode = treeViewOB.Nodes.Add("S0", toolStripCPNToutJSONbag1.Text.ToUpper());
            var cNode = tNode.Nodes.Add("S1", toolStripCPNToutJSONbag1.Text.ToUpper());
            // The CPNT name field is set to the same upper-cased text, which the save handler
            // writes as CNAM.
            toolStripCPNToutJSONcnam.Text = toolStripCPNToutJSONbag1.Text.ToUpper();
            int i = 1;
            foreach (
                System.Reflection.PropertyInfo info in typeof(Acuity.CreateUserReconciliation).GetProperties())
            {
                if (info.Name == "UserReconciliationRecords")
                {
                    var sNode = cNode.Nodes.Add("S2", info.Name.ToUpper());
                    foreach (
                        System.Reflection.PropertyInfo info2 in
                        typeof(Acuity.CreateUserReconciliation.CreateUserReconciliationRecord).GetProperties())
                    {
                        sNode.Nodes.Add(("F" + i), info2.Name.ToUpper());
                    }
                }
                else
                {
                    cNode.Nodes.Add(("F" + i), info.Name.ToUpper());
                }
            }
            tNode.ExpandAll();
        }

        private void acuityPunchAPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addProcess("Acuity Punch Capture", "18");
        }

        /// <summary>
        /// Module dialogs need a selected server connection string. With CString null the user is
        /// told to pick one and nothing opens; otherwise the dialog opens modally, owned by this
        /// form.
        /// </summary>
        private void acuityModuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CString == null)
            {
                MessageBox.Show("Select a Server!");
                return;
            }
            Form frm = new AcuityModule(CString);
            frm.ShowDialog(this);
        }

        private void inforModuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CString == null)
            {
                MessageBox.Show("Select a Server!");
                return;
            }
            Form frm = new INFORModule(CString);
            frm.ShowDialog(this);
        }

        private void cMIModuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("This feature not licensed");
        }

        private void supremaModuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("This feature not licensed");
        }

        private void dataGridViewPPDownErrors_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void kronosReadyModuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CString == null)
            {
                MessageBox.Show("Select a Server!");
                return;
            }
            Form frm = new KronosReadyModule(CString);
            frm.ShowDialog(this);
        }

        private void peopleSoftModuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CString == null)
            {
                MessageBox.Show("Select a Server!");
                return;
            }
            Form frm = new PeopleSoftModule(CString);
            frm.ShowDialog(this);
        }

        private void timesheetViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CString == null)
            {
                MessageBox.Show("Select a Server!");
                return;
            }
            Form frm = new TimeSheetViewer(CString, "");
            // The viewer closes itself when the database has no pay periods.
            if (!frm.IsDisposed)
            {
                frm.ShowDialog(this);
            }
        }

        private void kronosWorkForceReadyPunchAPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addProcess("WFR Push Punches", "20");
        }

        private void kronosWorkForceReadyEmployeeAPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addProcess("Get Employees", "21");
        }

        private void globalClockTimeSetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addProcess("Global Clock Time Set", "22");
        }

        private void iNFORPunchInsertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addProcess("INFOR Punch Insert", "30");
        }

        private void iNFOREmployeeAPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addProcess("INFOR Get Employees", "31");
        }

        private void peopleSoftPunchAPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addProcess("PeopleSoft Punch API", "32");
        }

        private void timeSheetProcessorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addProcess("Timesheet Processor", "25");
        }

        /// <summary>
        /// Sends a stop-collection command to every enabled 4500 clock in the group selected in
        /// treeClocks. The group's collector address is read first and used for every clock. A
        /// failure at any step ends the loop and shows the exception message in the status bar.
        /// </summary>
        private void stopCollectionToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            listBox2.Items.Clear();
            var cgroup = treeClocks.SelectedNode.Text;

            var colip = "";
            var colport = "";

            try
            {
                string cs = connectionstr.Text;



                using (var con = new SqlConnection(cs))
                {
                    con.Open();

                    // Only the first grouping row is read. With no row, colip stays empty, and
                    // collectionDest then points the clocks at this machine.
                    using (var cmdcol = new SqlCommand("SELECT * FROM CLOCK_GROUPINGS WHERE DEVICEGROUP = @DEVICEGROUP",
                        con))
                    {
                        cmdcol.Parameters.AddWithValue("@DEVICEGROUP", cgroup);
                        using (SqlDataReader rdrcol = cmdcol.ExecuteReader())
                        {
                            if (rdrcol.Read())
                            {
                                colip = rdrcol["COLLECTIONIP"].ToString().Trim();
                                colport = rdrcol["COLLECTIONPORT"].ToString().Trim();
                            }
                        }
                    }

                    using (
                        var cmd =
                            new SqlCommand("Select * FROM CLOCKS where DEVICEGROUP = @DEVICEGROUP AND ENBL = 1", con))
                    {
                        cmd.Parameters.AddWithValue("@DEVICEGROUP", cgroup);
                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                string cip = rdr["IP"].ToString().Trim();
                                string ctype = rdr["TYPE"].ToString().Trim();
                                // appId is reset for each clock, because the packet that
                                // StopCollection4500 builds reads it. A type of "4500ADP" gives
                                // "ADP" and also passes the "4500" test.
                                appId = "KR";
                                if (ctype.Contains("ADP"))
                                {
                                    appId = "ADP";
                                }
                                if (ctype.Contains("4500"))
                                {
                                    listBox2.Items.Add("Sending Stop Command to " + rdr["DEVICENAME"]);
                                    // The handler runs synchronously on the UI thread, so Refresh
                                    // repaints the list box between clocks.
                                    Refresh();
                                    string mess = StopCollection4500(cip, colip, colport);
                                    // The clock's reply is turned into a status message and stored
                                    // against the device name in the clock status field.
                                    string statusMess = Clock.SetClockStatusMessage(rdr["DEVICENAME"].ToString(),mess);
                                    UtilClass.updateClockStatusField(rdr["DEVICENAME"].ToString(), statusMess);
                                    Refresh();
                                }
                            }
                        }
                    }
                }
                // Only reached when every enabled clock in the group was sent the command without
                // an exception.
                toolStripStatusLabel1.Text = "Successfully Updated Group settings";
            }
            catch (Exception e1)
            {
                toolStripStatusLabel1.Text = "Failed to send command. ERROR:" + e1.Message;
            }
        }

        /// <summary>
        /// Same steps as the group stop handler, but it sends StartCollection and adds a summary
        /// line once the loop ends.
        /// </summary>
        private void startCollectionToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            listBox2.Items.Clear();
            var cgroup = treeClocks.SelectedNode.Text;

            var colip = "";
            var colport = "";

            try
            {
                string cs = connectionstr.Text;



                using (var con = new SqlConnection(cs))
                {
                    con.Open();

                    using (var cmdcol = new SqlCommand("SELECT * FROM CLOCK_GROUPINGS WHERE DEVICEGROUP = @DEVICEGROUP",
                        con))
                    {
                        cmdcol.Parameters.AddWithValue("@DEVICEGROUP", cgroup);
                        using (SqlDataReader rdrcol = cmdcol.ExecuteReader())
                        {
                            if (rdrcol.Read())
                            {
                                colip = rdrcol["COLLECTIONIP"].ToString().Trim();
                                colport = rdrcol["COLLECTIONPORT"].ToString().Trim();
                            }
                        }
                    }

                    using (
                        var cmd =
                            new SqlCommand("Select * FROM CLOCKS where DEVICEGROUP = @DEVICEGROUP AND ENBL = 1", con))
                    {
                        cmd.Parameters.AddWithValue("@DEVICEGROUP", cgroup);
                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                string cip = rdr["IP"].ToString().Trim();
                                string ctype = rdr["TYPE"].ToString().Trim();
                                appId = "KR";
                                if (ctype.Contains("ADP"))
                                {
                                    appId = "ADP";
                                }
                                if (ctype.Contains("4500"))
                                {
                                    listBox2.Items.Add("Sending Start Command to " + rdr["DEVICENAME"]);
                                    Refresh();
                                    string mess = StartCollection4500(cip, colip, colport);
                                    string statusMess = Clock.SetClockStatusMessage(rdr["DEVICENAME"].ToString(), mess);
                                    UtilClass.updateClockStatusField(rdr["DEVICENAME"].ToString(), statusMess);
                                    Refresh();
                                }
                            }
                        }
                    }
                    listBox2.Items.Add("All Enabled clocks in group were updated");
                }
                toolStripStatusLabel1.Text = "Successfully Updated Group settings";
            }
            catch (Exception e1)
            {
                toolStripStatusLabel1.Text = "Failed to send command. ERROR:" + e1.Message;
            }
        }

        /// <summary>
        /// Downloads devCfg.xml from the selected 4500 clock over FTP into a backup folder named
        /// after the clock's DEVICENAME.
        /// </summary>
        private void downloadDevCfgxmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var tNode = treeClocks.SelectedNode;
            // Tags starting with "CLK480-" are rejected before the "Clock" check that follows.
            if (tNode.Tag.ToString().StartsWith("CLK480-"))
            {
                MessageBox.Show("This function not supported on 400 series clocks");
                return;
            }

            textBoxResults.Clear();
            listBox2.Items.Clear();
            String CString = connectionstr.Text;
            using (var con = new SqlConnection(CString))
            {
                con.Open();

                // A tag of exactly "Clock" returns here, before Substring(0, 7), which would throw
                // on a five-character tag.
                if (tNode.Tag.ToString() == "Clock")
                {
                    return;
                }
                // The first seven characters of the tag are split off, and the rest is the clock
                // ID, so "ABCDEFG12" gives ID "12".
                var tType = tNode.Tag.ToString().Substring(0, 7);
                var clockid = tNode.Tag.ToString().Remove(0, 7);
                listBox2.Items.Add("Backing Up " + tNode.Text);
                SqlDataReader rdr;
                SqlCommand cmd = con.CreateCommand();
                var cip = "";
                var cinit = "";
                var ctype = "";
                var cName = "";
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "SELECT * FROM CLOCKS where ID = @ID";
                cmd.Parameters.AddWithValue("@ID", clockid);
                using (rdr = cmd.ExecuteReader())
                {
                    // If several rows share the ID, the last row read supplies the values.
                    while (rdr.Read())
                    {
                        cip = rdr["IP"].ToString().Trim();
                        cinit = rdr["CLOCKINITID"].ToString().Trim();
                        ctype = rdr["TYPE"].ToString().Trim();
                        appId = "KR";
                        if (ctype.Contains("ADP"))
                        {
                            appId = "ADP";
                        }
                        cName = rdr["DEVICENAME"].ToString().Trim();
                    }
                }

                // Only 4500 and 4500ADP clocks are backed up. The 480 types just clear the output
                // boxes, and any other type does nothing.
                switch (ctype)
                {
                    case "4500":
                    case "4500ADP":
                        String loc_FN = "devCfg.xml";
                        String rem_FN = "flash0/config";
                        String FTPsite = cip;
                        String FTPuser = "SuperUser";
                        String FTPpass = "<FTP_PASSWORD>";
                        // The upload handler rebuilds this path from the tree node's text, so a
                        // restore finds the backup only when that text equals DEVICENAME.
                        string localPath = "c:\\obnolix\\4500Clocks\\Backups\\" + cName;
                        // The string that FTPDownload returns is added to the list as it comes
                        // back.
                        listBox2.Items.Add(UtilClass.FTPDownload(loc_FN, rem_FN, FTPsite, FTPuser, FTPpass, localPath));
                        break;
                    case "480":
                    case "480ADP":
                        textBoxResults.Clear();
                        listBox2.Items.Clear();
                        break;
                }
            }
        }

        private void startCollectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            sendCollectionCommand(true);
        }

        private void stopCollectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            sendCollectionCommand(false);
        }

        // The group items' start and stop for the one clock picked in the tree, sent to its
        // group's collection IP and port.
        private void sendCollectionCommand(bool start)
        {
            // Works on the single clock picked in the tree. Its group is the parent node's text,
            // and its IP and type come from textBoxIP and toolStripClockType, so those controls
            // must show the selected clock. A top-level node has no parent, which throws; the
            // catch reports it in the status bar.
            TreeNode tn = treeClocks.SelectedNode;
            var colip = "";
            var colport = "";
            try
            {
                using (var con = new SqlConnection(connectionstr.Text))
                using (var cmdcol = new SqlCommand("SELECT * FROM CLOCK_GROUPINGS WHERE DEVICEGROUP = @DEVICEGROUP", con))
                {
                    con.Open();
                    cmdcol.Parameters.AddWithValue("@DEVICEGROUP", tn.Parent.Text);
                    using (SqlDataReader rdrcol = cmdcol.ExecuteReader())
                    {
                        if (rdrcol.Read())
                        {
                            colip = rdrcol["COLLECTIONIP"].ToString().Trim();
                            colport = rdrcol["COLLECTIONPORT"].ToString().Trim();
                        }
                    }
                }
                // appId must be set before the command is built, because clockPacket copies it
                // into the packet header.
                appId = toolStripClockType.Text.Contains("ADP") ? "ADP" : "KR";
                string mess = start ? StartCollection4500(textBoxIP.Text, colip, colport) : StopCollection4500(textBoxIP.Text, colip, colport);
                string statusMess = Clock.SetClockStatusMessage(tn.Text, mess);
                UtilClass.updateClockStatusField(tn.Text, statusMess);
                // The status message is shown when there is one; otherwise the raw reply is shown.
                listBox2.Items.Add(tn.Text + ": " + (statusMess != "" ? statusMess : mess));
            }
            catch (Exception e1)
            {
                toolStripStatusLabel1.Text = "Failed to send command. ERROR:" + e1.Message;
            }
        }

        private string StartCollection4500(string ip, string colIP, string colPort)
        {
            // The throttle and sendInterval attribute values are sent exactly as written here;
            // only dest changes from call to call.
            return sendClockCommand(ip, "<Fifo><StartCollection dest=\"" + collectionDest(colIP, colPort) + "\" throttle=\"P0,3S\" sendInterval=\"P10,0S\"/></Fifo>");
        }

        private string StopCollection4500(string ip, string colIP, string colPort)
        {
            return sendClockCommand(ip, "<Fifo><StopCollection dest=\"" + collectionDest(colIP, colPort) + "\" throttle=\"P0,3S\" sendInterval=\"P10,0S\"/></Fifo>");
        }

        // The collector a 4500 clock sends to: the group's IP and port, or this machine's punch
        // receiver (port 8888) when the group has no IP.
        private static string collectionDest(string colIP, string colPort)
        {
            // A non-empty group IP is combined with the group port. An empty IP ignores the port
            // and uses this machine's address on port 8888.
            return colIP != "" ? "http://" + colIP + ":" + colPort : "http://" + Clock.LocalIPAddress() + ":8888";
        }

        // Sends <set><Command>command</Command></set> to the 4500 clock at ip, named in the packet by
        // its DEVICENAME as the other packets name it, and returns its status code (state1), or the
        // reply as it came when it carries none.
        private string sendClockCommand(string ip, string command)
        {
            // The device ID is looked up by IP from CLOCKS. With no matching row, ExecuteScalar
            // returns null and Convert.ToString turns that into an empty string.
            string deviceId;
            using (var con = new SqlConnection(connectionstr.Text))
            using (var cmd = new SqlCommand("SELECT DEVICENAME FROM CLOCKS WHERE IP = @IP", con))
            {
                con.Open();
                cmd.Parameters.AddWithValue("@IP", ip);
                deviceId = Convert.ToString(cmd.ExecuteScalar()).Trim();
            }
            // The command is wrapped in set and Command elements before clockPacket adds the
            // packet envelope.
            string reply = Clock.PostXMLTransaction("HTTP://" + ip + "/UE/M8M", clockPacket(deviceId, "<set><Command>" + command + "</Command></set>"));
            try
            {
                // Reads the state1 attribute of presentation/Status under the root. A reply that
                // fails to parse throws XmlException, and a missing element throws
                // NullReferenceException.
                return System.Xml.Linq.XDocument.Parse(reply).Root.Element("presentation").Element("Status").Attribute("state1").Value;
            }
            catch (Exception)
            {
                // Both kinds of failure land here, so the caller receives the unchanged reply
                // text, such as an error message.
                return reply;
            }
        }

        /// <summary>
        /// Wraps body in the packet envelope, with a fixed packet id and requestId, the given
        /// deviceId, the shared appId and the current local time. At 14:05:07 the time attribute
        /// reads "14:05:07,000".
        /// </summary>
        private string clockPacket(string deviceId, string body)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + deviceId + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">" + body + "</presentation></packet>";
        }

        /// <summary>
        /// Sends the backup kept for the selected clock back to flash0/config/devCfg.xml, using the
        /// IP in textBoxIP.
        /// </summary>
        private void uploadDevCfgxmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var tNode = treeClocks.SelectedNode;
            if (tNode.Tag.ToString().StartsWith("CLK480-"))
            {
                MessageBox.Show("This function not supported on 400 series clocks");
                return;
            }
            textBoxResults.Clear();
            listBox2.Items.Clear();
            listBox2.Items.Add("Restoring devCfg.xml to " + tNode.Text);
            // The file the download keeps for this clock goes back to the same place on the clock.
            string localPath = "c:\\obnolix\\4500Clocks\\Backups\\" + tNode.Text;
            listBox2.Items.Add(UtilClass.FTPUpload("devCfg.xml", "flash0/config", textBoxIP.Text, "SuperUser", "<FTP_PASSWORD>", localPath));
        }

        private void toolStripMenuItem12_Click(object sender, EventArgs e)
        {
            getClockReport("HardwareProfile");
        }

        private void toolStripMenuItem13_Click(object sender, EventArgs e)
        {
            getClockReport("CapabilityProfile");
        }

        /// <summary>
        /// Collects Record elements from the selected clock into one document with four lists and
        /// saves it as Transactions.xml. Each id is a separate request. A reply without a Record is
        /// skipped, but a reply that is not XML, such as the empty string a 480 clock gives, makes
        /// LoadXml throw.
        /// </summary>
        private void transactionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listBox2.Items.Add("Building Transaction.xml file...");

            var xmldoc = new System.Xml.XmlDocument();
            xmldoc.LoadXml("<set><List><Transactions></Transactions><TransactionStepData></TransactionStepData><GroupStep></GroupStep><Softkey></Softkey></List></set>");

            System.Xml.XmlNode transnode;
            System.Xml.XmlNode stnode;
            System.Xml.XmlNode gsnode;
            System.Xml.XmlNode snode;

            transnode = xmldoc.SelectSingleNode("//Transactions");
            var ndoc = new System.Xml.XmlDocument();

            string hold = "";
            System.Xml.XmlNode found1;
            System.Xml.XmlDocumentFragment fra1 = xmldoc.CreateDocumentFragment();

            // The bound is exclusive, so this asks for 16 transaction ids, from 1200 to 1215.
            for (int j = 1200; j < 1216; j++)
            {
                hold = getRecordFromClock("<get><List><Transactions><Record trxId=\"" + j.ToString() + "\"></Record></Transactions></List></get>");
                ndoc.LoadXml(hold);
                found1 = ndoc.SelectSingleNode("//Record");
                if (found1 != null)
                {
                    // Setting InnerXml parses the record into xmldoc's context. AppendChild then
                    // moves the fragment's children into the list and leaves the fragment empty,
                    // which is why one fragment can be reused.
                    fra1.InnerXml = found1.OuterXml;
                    transnode.AppendChild(fra1);
                }
            }

            //Transaction Step Data
            stnode = xmldoc.SelectSingleNode("//TransactionStepData");
            // Step 1008 is requested on its own before the 16 step ids from 1200 to 1215.
            hold = getRecordFromClock("<get><List><TransactionStepData><Record stepId=\"" + 1008.ToString() + "\"></Record></TransactionStepData></List></get>");
            ndoc.LoadXml(hold);
            found1 = ndoc.SelectSingleNode("//Record");
            if (found1 != null)
            {
                fra1.InnerXml = found1.OuterXml;
                stnode.AppendChild(fra1);
            }
            for (int j = 1200; j < 1216; j++)
            {
                hold = getRecordFromClock("<get><List><TransactionStepData><Record stepId=\"" + j.ToString() + "\"></Record></TransactionStepData></List></get>");
                ndoc.LoadXml(hold);
                found1 = ndoc.SelectSingleNode("//Record");
                if (found1 != null)
                {
                    fra1.InnerXml = found1.OuterXml;
                    stnode.AppendChild(fra1);
                }
            }

            //GroupStep
            gsnode = xmldoc.SelectSingleNode("//GroupStep");
            hold = getRecordFromClock("<get><List><GroupStep><Record groupId = \"1\"></Record></GroupStep></List></get>");
            ndoc.LoadXml(hold);
            found1 = ndoc.SelectSingleNode("//Record");
            if (found1 != null)
            {
                fra1.InnerXml = found1.OuterXml;
                gsnode.AppendChild(fra1);
            }

            //Softkey
            snode = xmldoc.SelectSingleNode("//Softkey");
            // This loop asks for 15 softkey ids, from 1001 to 1015.
            for (int j = 1001; j < 1016; j++)
            {
                hold = getRecordFromClock("<get><List><Softkey><Record trxId=\"" + j.ToString() + "\"></Record></Softkey></List></get>");
                ndoc.LoadXml(hold);
                found1 = ndoc.SelectSingleNode("//Record");
                if (found1 != null)
                {
                    fra1.InnerXml = found1.OuterXml;
                    snode.AppendChild(fra1);
                }
            }


            // Save replaces any earlier file at this path.
            xmldoc.Save("C:\\obnolix\\Transactions.xml");
            listBox2.Items.Add("Transaction.xml file completed");
        }

        private void dateTimeFormatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getConfigurationRules("DateTimeFormat");
        }

        private void userAccessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getConfigurationRules("UserAccess");
        }

        private void globalPunchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getConfigurationRules("GlobalPunch");
        }

        private void globalFeedBackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getConfigurationRules("GlobalFeedback");
        }

        private void fifoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getConfigurationRules("Fifo");
        }

        private void laborTransferToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getConfigurationRules("LaborTransfer");
        }

        private void supervisorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getConfigurationRules("Supervisor");
        }

        private void bioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getConfigurationRules("Bio");
        }

        private void badgeFormatsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getClockList("BadgeFormat");
        }

        private void globalMessageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getClockList("GlobalMessage");
        }

        /// <summary>
        /// Five proximity reader records and three remote prox records, each requested and shown
        /// separately under its own caption.
        /// </summary>
        private void proximityReaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getFromClock(
                "<get><Configuration><ProximityReader><Record id= \"1\"/></ProximityReader></Configuration></get>",
                "ProximityReader1");
            getFromClock(
                "<get><Configuration><ProximityReader><Record id= \"2\"/></ProximityReader></Configuration></get>",
                "ProximityReader2");
            getFromClock(
                "<get><Configuration><ProximityReader><Record id= \"3\"/></ProximityReader></Configuration></get>",
                "ProximityReader3");
            getFromClock(
                "<get><Configuration><ProximityReader><Record id= \"4\"/></ProximityReader></Configuration></get>",
                "ProximityReader4");
            getFromClock(
                "<get><Configuration><ProximityReader><Record id= \"5\"/></ProximityReader></Configuration></get>",
                "ProximityReader5");

            getFromClock("<get><Configuration><RemoteProx><Record id= \"1\"/></RemoteProx></Configuration></get>",
                "RemoteProx1");
            getFromClock("<get><Configuration><RemoteProx><Record id= \"2\"/></RemoteProx></Configuration></get>",
                "RemoteProx2");
            getFromClock("<get><Configuration><RemoteProx><Record id= \"3\"/></RemoteProx></Configuration></get>",
                "RemoteProx3");
        }

        private void otherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Whatever XML the user enters is sent unchanged inside the packet, and the reply is
            // shown under the caption "Other".
            getFromClock(InputBox("Enter XML", "PDC Gateway", "<get><Configuration> --- </Configuration></get>"), "Other");
        }

        // returns what it got from the clock
        private string getRecordFromClock(string getWhat)
        {
            // Stays empty for 480 clocks and for unknown types, so callers get "" back in those
            // cases.
            var clockReturn = "";
            var vlevel = UtilClass.GetFromGlob("VERBOSE_LOG", "") == "True";

            // The results box is cleared on every call, including each request in the transactions
            // loop.
            textBoxResults.Clear();
            String CString = connectionstr.Text;
            using (var con = new SqlConnection(CString))
            {
                con.Open();
                var tNode = treeClocks.SelectedNode;
                // The tag needs at least seven characters here; the rest of the tag is the clock
                // ID used in the query.
                var tType = tNode.Tag.ToString().Substring(0, 7);
                var clockid = tNode.Tag.ToString().Remove(0, 7);
                listBox2.Items.Add("Getting Configuration Rules for " + tNode.Text);
                SqlDataReader rdr;
                SqlCommand cmd = con.CreateCommand();
                var cip = "";
                var cfolder = "";
                var ctype = "";
                var cName = "";
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "SELECT * FROM CLOCKS where ID = @ID";
                cmd.Parameters.AddWithValue("@ID", clockid);
                using (rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        cip = rdr["IP"].ToString().Trim();
                        cfolder = rdr["FOLDER"].ToString().Trim();
                        ctype = rdr["TYPE"].ToString().Trim();
                        appId = "KR";
                        if (ctype.Contains("ADP"))
                        {
                            appId = "ADP";
                        }
                        cName = rdr["DEVICENAME"].ToString().Trim();
                    }
                }

                // InTouch, 4500 and 4500ADP clocks are sent the request over HTTP at the address
                // in textBoxIP, not the IP read from the row. Their reply is returned.
                switch (ctype)
                {
                    case "InTouch":
                    case "4500":
                    case "4500ADP":
                        listBox2.Items.Clear();
                        string postData =
                            @"<?xml version=""1.0"" encoding=""UTF-8""?>";
                        // Builds the same envelope that clockPacket builds, but with packet id "1"
                        // and the DEVICENAME read above.
                        postData = postData + "<packet id=\"1\" requestId=\"1\" type=\"request\" deviceId=\"" + cName + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">";
                        postData += getWhat;
                        postData += "</presentation></packet>";

                        clockReturn = Clock.PostXMLTransaction("HTTP://" + textBoxIP.Text + "/UE/M8M", postData);
                       
                        break;
                    case "480":
                    case "480ADP":
                        // 480 clocks get this string through the asynchronous sender. Its reply
                        // goes to listBox2 and is not returned.
                        var txString = "085#";
                        listBox2.Items.Clear();
                        listBox2.Items.Add("Not enabled for Kronos 480 clock...");
                        listBox2.Items.Add(Clock.AsynchSendCommand(textBoxIP.Text, txString));
                        break;
                }
            }

            return clockReturn;
        }

        /// <summary>
        /// Displays the clock's reply as a tree under the given caption.
        /// </summary>
        private void getFromClock(string getWhat, string caption)
        {
            XmlTreeDisplay(getRecordFromClock(getWhat), caption);
        }

        private void getConfigurationRules(string ruleName)
        {
            // getConfigurationRules("Fifo") sends
            // "<get><Configuration><Fifo/></Configuration></get>".
            getFromClock("<get><Configuration><" + ruleName + "/></Configuration></get>", ruleName);
        }

        // The menu names a list as "Home Employee"; the clock's element is HomeEmployee.
        private void getClockList(string listName)
        {
            getFromClock("<get><List><" + listName.Replace(" ", "") + "/></List></get>", listName);
        }

        private void getClockReport(string reportName)
        {
            // getClockReport("HardwareProfile") sends
            // "<get><Report><HardwareProfile/></Report></get>".
            getFromClock("<get><Report><" + reportName + "/></Report></get>", reportName);
        }
        #endregion

        private void setTimeOnAllActiveClocksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The label turns green whatever text ClockTimeSet returns, including its error
            // results.
            toolStripStatusLabel1.ForeColor = System.Drawing.Color.Green;
            toolStripStatusLabel1.Text = ClockTimeSet();
        }

        private void commTestToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            TreeNode tn = treeClocks.SelectedNode;
            toolStripStatusLabel1.ForeColor = System.Drawing.Color.Green;
            // The communication check runs for the selected node's clock name, with an empty
            // second argument.
            toolStripStatusLabel1.Text = ClockComCheck(tn.Text, "");
            // The tree shows the clock's new status; the check's list and reply stay on screen.
            clockSelectDefeat = true;
            FillClockTreeGroups(tn.Text);
        }

        private void setDateTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sets the time on the selected clock, using the IP and type shown on the form.
            listBox2.Items.Add(setClockTime(treeClocks.SelectedNode.Text, textBoxIP.Text, toolStripClockType.Text));
        }

        // Sets the time on every enabled clock, as the engine's clock time set process does.
        private string ClockTimeSet()
        {
            // clocks counts enabled clocks that were sent a time; errors counts those whose result
            // reports a communication failure.
            int clocks = 0;
            int errors = 0;
            UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Begin Clock Time Set @ " + DateTime.Now);
            try
            {
                // This uses CString, not connectionstr.Text, so a server must already be selected.
                using (var con = new SqlConnection(CString))
                using (var cmd = new SqlCommand("SELECT * FROM CLOCKS order by DEVICENAME", con))
                {
                    con.Open();
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        int rows = 0;
                        while (rdr.Read())
                        {
                            if (rdr["ENBL"].ToString() == "1")
                            {
                                string result = setClockTime(rdr["DEVICENAME"].ToString().Trim(), rdr["IP"].ToString().Trim(), rdr["TYPE"].ToString().Trim());
                                listBox2.Items.Add(result);
                                // Only the "Clock Communication Failure" text that setClockTime
                                // produces for 4500 clocks counts as an error; any other reply
                                // counts as a success.
                                if (result.Contains("Clock Communication Failure"))
                                {
                                    errors++;
                                }
                                clocks++;
                            }
                            rows++;
                            // Every row counts against clockLicenses, enabled or not, and the
                            // check runs after the row has been handled. With clockLicenses 2 and
                            // three rows, the third clock is still set before the method returns
                            // the violation error.
                            if (rows > clockLicenses)
                            {
                                UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Complete Clock Time Set @ " + DateTime.Now + " - CLOCK LICENSE VIOLATION!");
                                return "ERROR Clock Time Set -> " + clocks + " Clocks - CLOCK LICENSE VIOLATION!";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "PDC Gateway Monitor Clock Time Set Error:" + ex.Message);
                // An exception stops the run; clocks already handled keep their new time.
                return "ERROR Clock Time Set -> " + ex.Message;
            }
            UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Complete Clock Time Set @ " + DateTime.Now);
            // With 5 clocks and 1 error the result is "E - Clock Time Set 5 Clocks, 1 Errors";
            // with no errors it starts with "S".
            return (errors == 0 ? "S" : "E") + " - Clock Time Set " + clocks + " Clocks, " + errors + " Errors";
        }

        // One clock: a 480 gets days since 1/1/1985 and the local time over UDP, a 4500 the UTC
        // time in a DateTime configuration packet.
        private string setClockTime(string DEVICENAME, string ip, string type)
        {
            // Set before the switch, because clockPacket reads appId when it builds the 4500
            // packet.
            appId = type.Contains("ADP") ? "ADP" : "KR";
            string result;
            switch (type)
            {
                case "480":
                case "480ADP":
                    DateTime today = DateTime.Now;
                    // Days are counted from midnight on 1 January 1985 to now, in whole days; 11
                    // January 1985 gives 10, so the string reads "083#10#HH:mm#ss#" with local
                    // hours, minutes and seconds.
                    int days = (today - new DateTime(1985, 1, 1)).Days;
                    result = Clock.AsynchSendCommand(ip, "083#" + days + "#" + today.ToString("HH:mm") + "#" + today.ToString("ss") + "#");
                    break;
                case "4500":
                case "4500ADP":
                    // The time is UTC, written in the form yyyy-MM-ddTHH:mm:ss with no zone
                    // suffix.
                    result = Clock.PostXMLTransaction("HTTP://" + ip + "/UE/M8M", clockPacket(DEVICENAME, "<set><Configuration><DateTime current=\"" + DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss") + "\"/></Configuration></set>"));
                    // The first letter of each message is left out, so both "Unable" and "unable"
                    // match. The test needs the match to start after position 0, which holds
                    // whenever that letter is present.
                    if (result.IndexOf("nable to connect to the remote server") > 0 || result.IndexOf("he operation has timed out") > 0)
                    {
                        result = "Clock Communication Failure";
                    }
                    break;
                default:
                    // Unknown types return here and write no log entry.
                    return DEVICENAME + ": no time set for type " + type;
            }
            // Each clock that was handled writes its own log line, tagged with its device name.
            UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Clock Time Set " + DEVICENAME + " - Result:" + result);
            return DEVICENAME + ": " + result;
        }
    }
}
