/*
 * Drives the main form's error-queue screen and project browser against a SQL Server database,
 * re-reading the connection string from a text box on every call. The error path fills two grids
 * from the PPCC2RECORDER and OPERA3 tables, filtered by GWSTAT, plant and work center. It then
 * lets the user set the selected rows to IGNORE or INIT, after which both grids are reloaded. The
 * project path lists the client's projects and builds a tree for the one picked. Each tree
 * selection first hides every editor panel and toolstrip, then reads the node's record and shows
 * only the editors its type needs. Tree node tags hold a three-letter kind prefix followed by a
 * record ID, and the selection and right-click handlers both branch on that prefix.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace TelsaTor
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Opens the about box modally, so the main form stays blocked until it is closed.
        /// </summary>
        private void aboutTelsaTorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 ab = new AboutBox1();
            ab.ShowDialog();
        }



        /// <summary>
        /// Loads the error grids when the tab is entered, but only if a connection string has been
        /// typed; with an empty box no connection is attempted.
        /// </summary>
        private void tabPage4_Enter(object sender, EventArgs e)
        {
            if (connectionstr.Text != "")
            {
                GetPPDownloadErrorList();
            }
        }

        /// <summary>
        /// Builds and runs two similar filtered SELECTs, first on PPCC2RECORDER into
        /// dataGridViewPPDownErrors, then on OPERA3 into dataGridViewPMDownErrors, sharing one
        /// connection and one set of filter text boxes. Any failure, whether a bad connection, a
        /// non-numeric row count or a missing column, is caught and shown in red in the status bar
        /// rather than thrown.
        /// </summary>
        private void GetPPDownloadErrorList()
        {
            try
            {

                string DBConnection;
                DBConnection = connectionstr.Text;

                string SQLQuery = "";
                // The returned lists give the column names in grid order; each name is later used
                // to index the data reader, so every one must exist in its table or reading the
                // first row throws.
                List<string> colOrderInPPCC = UtilClass.GenerateDGVColumns(dataGridViewPPDownErrors, "dataGridViewPPDownErrors", "PPCC2RECORDER");
                List<string> colOrderInOpera = UtilClass.GenerateDGVColumns(dataGridViewPMDownErrors, "dataGridViewPMDownErrors", "OPERA3");

                // One connection serves both queries in turn; the first reader is disposed before
                // the second command runs, because a connection without multiple active result
                // sets allows only one open reader at a time.
                using (SqlConnection conn = new SqlConnection(DBConnection))
                {
                    conn.Open();
                    SQLQuery = "SELECT";

                    // A non-empty row-count box adds TOP (@TOP), which caps how many of the newest
                    // rows come back, since the query is ordered by GWID descending.
                    if (textBoxNumberRecsPPDN.Text != "")
                    {
                        SQLQuery = SQLQuery + " TOP (@TOP)";
                    }

                    SQLQuery = SQLQuery + " * FROM PPCC2RECORDER ";

                    // Only the status filter starts the clause with WHERE; the plant and
                    // work-center filters always append AND, and the Replace below repairs the
                    // text when no status was given.
                    if (textBoxGWSTATFilterPPDN.Text.ToString().Trim() != "")
                    {
                        SQLQuery = SQLQuery + " WHERE GWSTAT = @GWSTAT ";
                    }

                    // LIKE is used with the raw trimmed text, so a user can type SQL wildcards
                    // such as % or _ to match several plants; without wildcards it behaves as an
                    // exact match.
                    if (PPDLPlant.Text.ToString().Trim() != "")
                    {
                        SQLQuery = SQLQuery + "AND PLANT LIKE @PLANT ";
                    }

                    if (PPDLWorkCntr.Text.ToString().Trim() != "")
                    {
                        SQLQuery = SQLQuery + "AND WORK_CNTR LIKE @WORK_CNTR ";
                    }


                    SQLQuery = SQLQuery + "ORDER BY GWID DESC";
                    // Turns a leading AND into WHERE when the status filter is blank. Example with
                    // status empty and plant "10%": " * FROM PPCC2RECORDER AND PLANT LIKE @PLANT
                    // ORDER BY GWID DESC" becomes "... PPCC2RECORDER WHERE PLANT LIKE @PLANT ...".
                    // With status given, the table name is followed by a space and WHERE, so
                    // nothing is replaced.
                    SQLQuery = SQLQuery.Replace("PPCC2RECORDER AND", "PPCC2RECORDER WHERE");

                    // Each parameter is added under the same condition that put its placeholder
                    // into the text, so the command never holds a placeholder without a value or a
                    // value without a placeholder.
                    using (SqlCommand cmd = new SqlCommand(SQLQuery, conn))
                    {
                        if (textBoxNumberRecsPPDN.Text != "")
                        {
                            // Convert.ToInt64 throws a FormatException for text such as "abc";
                            // that lands in the catch below and its message appears in the status
                            // bar.
                            cmd.Parameters.AddWithValue("@TOP", Convert.ToInt64(textBoxNumberRecsPPDN.Text.Trim()));
                        }

                        if (textBoxGWSTATFilterPPDN.Text.ToString().Trim() != "")
                        {
                            cmd.Parameters.AddWithValue("@GWSTAT", textBoxGWSTATFilterPPDN.Text.ToString().Trim());
                        }

                        if (PPDLPlant.Text.ToString().Trim() != "")
                        {
                            cmd.Parameters.AddWithValue("@PLANT", PPDLPlant.Text.ToString().Trim());
                        }

                        if (PPDLWorkCntr.Text.ToString().Trim() != "")
                        {
                            cmd.Parameters.AddWithValue("@WORK_CNTR", PPDLWorkCntr.Text.ToString().Trim());
                        }

                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Cells are filled in the column order returned by
                                // GenerateDGVColumns, so value i lines up with grid column i;
                                // every value is trimmed text, and a database NULL becomes an
                                // empty string.
                                string[] values = new string[colOrderInPPCC.Count];
                                int i = 0;

                                foreach (var item in colOrderInPPCC)
                                {
                                    values[i] = reader[item].ToString().Trim();
                                    i++;
                                }
                                // Rows are appended to whatever the grid already holds at this
                                // point.
                                dataGridViewPPDownErrors.Rows.Add(values);
                            }
                        }
                    }

                    //Opera

                    SQLQuery = "SELECT";

                    if (textBoxNumberRecsPPDN.Text != "")
                    {
                        SQLQuery = SQLQuery + " TOP (@TOP)";
                    }

                    // The OPERA3 query repeats the same building steps, but the plant filter maps
                    // to WERKS and the work center filter maps to ARBPL.
                    SQLQuery = SQLQuery + " * FROM OPERA3 ";

                    if (textBoxGWSTATFilterPPDN.Text.ToString().Trim() != "")
                    {
                        SQLQuery = SQLQuery + " WHERE GWSTAT = @GWSTAT ";
                    }

                    if (PPDLPlant.Text.ToString().Trim() != "")
                    {
                        SQLQuery = SQLQuery + "AND WERKS LIKE @PLANT ";
                    }

                    if (PPDLWorkCntr.Text.ToString().Trim() != "")
                    {
                        SQLQuery = SQLQuery + "AND ARBPL LIKE @WORK_CNTR ";
                    }


                    SQLQuery = SQLQuery + "ORDER BY GWID DESC";
                    // Same leading-AND repair as for the first table, keyed to the OPERA3 table
                    // name.
                    SQLQuery = SQLQuery.Replace("OPERA3 AND", "OPERA3 WHERE");

                    using (SqlCommand cmd = new SqlCommand(SQLQuery, conn))
                    {
                        if (textBoxNumberRecsPPDN.Text != "")
                        {
                            cmd.Parameters.AddWithValue("@TOP", Convert.ToInt64(textBoxNumberRecsPPDN.Text.Trim()));
                        }

                        if (textBoxGWSTATFilterPPDN.Text.ToString().Trim() != "")
                        {
                            cmd.Parameters.AddWithValue("@GWSTAT", textBoxGWSTATFilterPPDN.Text.ToString().Trim());
                        }

                        if (PPDLPlant.Text.ToString().Trim() != "")
                        {
                            cmd.Parameters.AddWithValue("@PLANT", PPDLPlant.Text.ToString().Trim());
                        }

                        if (PPDLWorkCntr.Text.ToString().Trim() != "")
                        {
                            cmd.Parameters.AddWithValue("@WORK_CNTR", PPDLWorkCntr.Text.ToString().Trim());
                        }

                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string[] values = new string[colOrderInOpera.Count];
                                int i = 0;

                                foreach (var item in colOrderInOpera)
                                {
                                    values[i] = reader[item].ToString().Trim();
                                    i++;
                                }
                                dataGridViewPMDownErrors.Rows.Add(values);
                            }
                        }
                    }

                }

                // Clears the default first-row selection, so the Ignore and Reprocess buttons act
                // only on rows the user picks.
                dataGridViewPPDownErrors.ClearSelection();
                dataGridViewPMDownErrors.ClearSelection();

                // Users who are not GUI administrators get read-only grids, so they cannot edit
                // cells in place.
                if (!this.GUIAdmin)
                {
                    dataGridViewPPDownErrors.ReadOnly = true;
                    dataGridViewPMDownErrors.ReadOnly = true;
                }

            }
            catch (Exception e2)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                // Some exceptions carry an empty message; the fixed text keeps the status bar from
                // going blank in that case.
                if (e2.Message != "")
                {
                    toolStripStatusLabel1.Text = e2.Message;
                }
                else
                {
                    toolStripStatusLabel1.Text = "Field Name Error!";
                }
            }
            
        }

        /// <summary>
        /// Manual reload of both error grids using the current filter boxes.
        /// </summary>
        private void PPDownloadRefresh_Click(object sender, EventArgs e)
        {
            GetPPDownloadErrorList();
        }

        /// <summary>
        /// Sets GWSTAT to IGNORE for every selected row in both grids, matching rows by their GWID
        /// cell, and then reloads. Each update is its own statement with no transaction, so a
        /// failure partway leaves the rows already updated changed.
        /// </summary>
        private void PPDLIgnore_Click(object sender, EventArgs e)
        {
            // Proceeds when either grid has a selection; a grid with nothing selected simply
            // contributes no updates.
            if (dataGridViewPPDownErrors.SelectedRows.Count == 0 && dataGridViewPMDownErrors.SelectedRows.Count ==0 )
            {
                MessageBox.Show("No Rows Selected!");
                return;
            }
            try
            {
                string DBConnection;
                DBConnection = connectionstr.Text;

                using (SqlConnection conn = new SqlConnection(DBConnection))
                {
                    conn.Open();
                    for (int i = 0; i <= (dataGridViewPPDownErrors.SelectedRows.Count - 1); i++)
                    {
                        using (SqlCommand cmd = new SqlCommand("Update PPCC2RECORDER SET GWSTAT = @GWSTAT WHERE GWID =  @GWID", conn))
                        {
                            cmd.Parameters.AddWithValue("@GWSTAT", "IGNORE");
                            // Reads the GWID cell by column name, so both grids must contain a
                            // column named GWID; the value is sent as a string parameter.
                            cmd.Parameters.AddWithValue("@GWID", dataGridViewPPDownErrors.SelectedRows[i].Cells["GWID"].Value.ToString());
                            cmd.ExecuteNonQuery();
                        }
                    }

                    //Opera
                    for (int i = 0; i <= (dataGridViewPMDownErrors.SelectedRows.Count - 1); i++)
                    {
                        using (SqlCommand cmd = new SqlCommand("Update OPERA3 SET GWSTAT = @GWSTAT WHERE GWID =  @GWID", conn))
                        {
                            cmd.Parameters.AddWithValue("@GWSTAT", "IGNORE");
                            cmd.Parameters.AddWithValue("@GWID", dataGridViewPMDownErrors.SelectedRows[i].Cells["GWID"].Value.ToString());
                            cmd.ExecuteNonQuery();
                        }
                    }

                }

                // Reloads so the grids reflect the new statuses and the current filter.
                GetPPDownloadErrorList();



            }
            catch (Exception e2)
            {
                // Unlike the loader, update failures are reported in a message box rather than the
                // status bar.
                MessageBox.Show("Update failed " + e2.Message.ToString());
            }
        }

        /// <summary>
        /// Same flow as Ignore, but writes INIT instead of IGNORE to the selected rows of both
        /// tables, then reloads.
        /// </summary>
        private void PPDLReprocess_Click(object sender, EventArgs e)
        {
            if (dataGridViewPPDownErrors.SelectedRows.Count == 0 && dataGridViewPMDownErrors.SelectedRows.Count == 0)
            {
                MessageBox.Show("No Rows Selected!");
                return;
            }
            try
            {
                string DBConnection;
                DBConnection = connectionstr.Text;

                using (SqlConnection conn = new SqlConnection(DBConnection))
                {
                    conn.Open();
                    for (int i = 0; i <= (dataGridViewPPDownErrors.SelectedRows.Count - 1); i++)
                    {
                        using (SqlCommand cmd = new SqlCommand("Update PPCC2RECORDER SET GWSTAT = @GWSTAT WHERE GWID =  @GWID", conn))
                        {
                            cmd.Parameters.AddWithValue("@GWSTAT", "INIT");
                            cmd.Parameters.AddWithValue("@GWID", dataGridViewPPDownErrors.SelectedRows[i].Cells["GWID"].Value.ToString());
                            cmd.ExecuteNonQuery();
                        }
                    }

                    //Opera
                    for (int i = 0; i <= (dataGridViewPMDownErrors.SelectedRows.Count - 1); i++)
                    {
                        using (SqlCommand cmd = new SqlCommand("Update OPERA3 SET GWSTAT = @GWSTAT WHERE GWID =  @GWID", conn))
                        {
                            cmd.Parameters.AddWithValue("@GWSTAT", "INIT");
                            cmd.Parameters.AddWithValue("@GWID", dataGridViewPMDownErrors.SelectedRows[i].Cells["GWID"].Value.ToString());
                            cmd.ExecuteNonQuery();
                        }
                    }

                }

                // Reloads after the status change; with a GWSTAT filter set, rows that no longer
                // match it drop out of view.
                GetPPDownloadErrorList();



            }
            catch (Exception e2)
            {
                MessageBox.Show("Update failed " + e2.Message.ToString());
            }
        }



        /// <summary>
        /// Lets the user browse for the working folder, starting from the path already in the text
        /// box.
        /// </summary>
        private void btnGetFolder_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "PDC Gateway Working Folder";
            folderBrowserDialog1.SelectedPath = workingFolder.Text;
            folderBrowserDialog1.ShowDialog();

            // The dialog result is not checked; the text box takes whatever SelectedPath holds
            // after the dialog closes.
            workingFolder.Text = folderBrowserDialog1.SelectedPath.ToString();
        }

        private void TimerLbl3_Click(object sender, EventArgs e)
        {

        }

        private void timerNextRun3_TextChanged(object sender, EventArgs e)
        {

        }

        private void bindingSource2_CurrentChanged(object sender, EventArgs e)
        {

        }

        private void bindingSource1_CurrentChanged_1(object sender, EventArgs e)
        {

        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void button3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Configures the first chart area's X axis to show blockSize points at a time, with a tick
        /// on every point and a scrollbar whose small-scroll step is also blockSize. Each click
        /// therefore pages a whole block.
        /// </summary>
        public void InitChart()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea ar;
            ar = chart1.ChartAreas[0];
            // Number sizing makes the view size and scroll step count data points rather than date
            // or time units.
            ar.AxisX.ScaleView.SizeType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            ar.AxisX.ScaleView.Size = blockSize;
            ar.AxisX.Interval = 1;
            ar.AxisX.ScrollBar.ButtonStyle = System.Windows.Forms.DataVisualization.Charting.ScrollBarButtonStyles.SmallScroll;
            ar.AxisX.ScaleView.SmallScrollMinSizeType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            ar.AxisX.ScaleView.SmallScrollSize = blockSize;
        }

        private void chart1_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Reacts to a tree selection by reading the node's tag. The first three characters pick
        /// the record kind (PRC process, IBL or OBL link component, IBT or OBT transform component)
        /// and the rest is the record ID. After clearing all editors, it opens its own connection,
        /// queries the record and shows the editors that the record's type column calls for. Tags
        /// with other prefixes do nothing.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string DBConnection;
            DBConnection = connectionstr.Text;

            string MyTag;
            // Substring(0, 3) throws if a tag has fewer than three characters, so every node
            // reaching here must carry a prefixed tag. Example: tag "PRC42" gives kind "PRC" and
            // ID "42".
            MyTag = e.Node.Tag.ToString().Substring(0, 3);

            switch (MyTag)
            {
                // Process nodes look up PRCS by ID and branch on PTYP. Map types 1 and 9 and
                // IDOC-out type 16 add extra panels, and type 15 shows the error handler. Every
                // other listed type only shows the timer toolstrip.
                case "PRC":
                    hideAllProjectToolStrips();
                    string ProcessID;
                    ProcessID = e.Node.Tag.ToString().Remove(0, 3);

                    SqlConnection con = new SqlConnection(DBConnection);
                    SqlCommand cmd = new SqlCommand();
                    con.Open();
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = con;
                    cmd.CommandText = "SELECT * FROM PRCS where ID = @ID";
                    cmd.Parameters.AddWithValue("@ID", ProcessID);

                    // The loop runs once per matching row; with a unique ID that is at most once,
                    // and with no row nothing is shown beyond the cleared state.
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {

                        while (reader.Read())
                        {
                            toolStripProcess.Visible = true;
                            // The process toolstrip is shown and loaded for every process type
                            // before the type-specific panels are added.
                            loadToolStripProcess(ProcessID);
                            
                            String myTrID;
                             
                            switch (reader["PTYP"].ToString())
                            {
                                //TYPE 1 - Generic Map
                                case "1":
                                    // Type 1 places the map panel and its toolstrip below the
                                    // process and timer strips at fixed positions. It gives the
                                    // panel's left side two thirds of its width, for example 900
                                    // of 1350 pixels. It then loads the trees and the map for the
                                    // TRID stored on the process.
                                    myTrID = reader["TRID"].ToString().Trim();
                                    splitContainer2.Panel2.Controls.Add(pnlMap);
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);
                                    pnlMap.Visible = true;
                                    toolStripMap.Visible = true;
                                    toolStripMap.Location = new Point(3, 50);
                                    pnlMap.Location = new Point(3, 125);
                                    pnlMap.SplitterDistance = pnlMap.Width * 2 / 3;
                                    // Trees are loaded before the map, and they receive both the
                                    // TRID and the process's GWID.
                                    loadTrees(myTrID, reader["GWID"].ToString());
                                    loadMap(myTrID);

                                    break;

                                // Type 2 shows the script panel at the top of the right-hand area
                                // and loads the script named by SCID. It then resets the script ID
                                // box's background to white.
                                case "2":
                                    //Type 2 - Script
                                    string mySCID;
                                    mySCID = reader["SCID"].ToString().Trim();
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);
                                    pnlScript.Location = new Point(3, 50);
                                    splitContainer2.Panel2.Controls.Add(pnlScript);
                                    pnlScript.Visible = true;
                                    toolStripScript.Visible = true;
                                    loadScript(mySCID);
                                    toolStripScript.Items["toolStripTextBoxScriptID"].BackColor = Color.White;


                                    break;

                                case "5":
                                    //type 5 - Message for Now
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);

                                    break;

                               
                                case "7":
                                    //type 7 - Delete Message for Now
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);
                                    break;

                                case "8":
                                    //Type 8 - External Job Call
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);

                                    break;

                                    //TYPE 9 - OEGranule
                                case "9":
                                    // Type 9 follows the same layout and loading steps as type 1,
                                    // only with the timer strip loaded before the map panel is
                                    // added.
                                    myTrID = reader["TRID"].ToString().Trim();
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);
                                    splitContainer2.Panel2.Controls.Add(pnlMap);
                                    pnlMap.Visible = true;
                                    toolStripMap.Visible = true;
                                    toolStripMap.Location = new Point(3, 50);
                                    pnlMap.Location = new Point(3, 125);
                                    pnlMap.SplitterDistance = pnlMap.Width * 2 / 3;
                                    loadTrees(myTrID, reader["GWID"].ToString());
                                    loadMap(myTrID);
                                    break;
                                case "10":
                                    //TYPE 10 - SbonetBOD
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);
                                    break;

                                case "11":
                                    //TYPE 11 - ADPEX
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);

                                    break;

                                case "12":
                                    //TYPE 12 - FieldScript
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);

                                    break;

                                case "13":
                                    //Type 13 - Set Variable process
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);

                                    break;
                                // Type 15 shows the error-handler panel and fills its two grids
                                // for this process; unlike the other types it does not show the
                                // timer toolstrip.
                                case "15":
                                    //Type 15 - Error Handler (Error Exit from a Point)
                                    splitContainer2.Panel2.Controls.Add(pnlErrorHandler);
                                    pnlErrorHandler.Visible = true;
                                    fillErrorHandlerGrid(ProcessID);
                                    fillRecordErrorHandlerGrid(ProcessID);
                                    
                                    break;
                                // Type 16 shows the timer and the outbound IDOC toolstrip. It
                                // loads the IDOC component named by the process's OBID column,
                                // then fills the SDATA and IDOC control grids.
                                case "16":
                                        toolStripTimer.Visible = true;
                                        loadToolStripTimer(ProcessID);
                                        splitContainer2.Panel2.Controls.Add(toolStripCPNToutIDOC);
                                        toolStripCPNToutIDOC.Visible = true;
                                        toolStripCPNToutIDOC.Location = new Point(3, 50);

                                        // Load CPNTout IDOC
                                        String OBLID;
                                        OBLID = reader["OBID"].ToString().Trim();
                                        splitContainer2.Panel2.Controls.Add(panelIDOCout);
                                        loadCPNToutIDOC(OBLID);
                                        panelIDOCout.Visible = true;

                                        fillSDATAgrid();
                                        fillIDOC_CONTROLgrid();

                                    break;
                                case "17":
                                    //Type 17 - convert csv to xml process
                                        toolStripTimer.Visible = true;
                                        loadToolStripTimer(ProcessID);
                                    break;

                                case "18":
                                    //Type 18 - convert json to xml process
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);
                                    break;

                                case "20":
                                    //Type 20 - Load File for Now
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);
                                    break;

                                case "21":
                                    //Type 21 - Zip File for Now
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);
                                    break;

                                case "22":
                                    //Type 22 - unZip File for Now
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);
                                    break;

                                case "25":
                                    //Type 25 - Win Script for Now
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);
                                    break;
                                case "30":
                                    //Type 30 - CSC Call for Now
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);
                                    break;
                                case "31":
                                    //Type 31 - Send Sap Idoc
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);
                                    break;
                                case "32":
                                    //Type 32 - Call Process as CPNT - for TRex
                                    toolStripTimer.Visible = true;
                                    loadToolStripTimer(ProcessID);
                                    break;
                            }
                        }
                    }
                    // The connection is closed only after the reader has been disposed at the end
                    // of the using block.
                    con.Close();
                    break;
                // Link nodes look up CPNT by ID and branch on LTYP. For inbound links, 1 opens the
                // file editor and 4 the database editor; other values show nothing.
                case "IBL":

                    hideAllProjectToolStrips();
                    string CPNTinLinkTag;
                    CPNTinLinkTag = e.Node.Tag.ToString().Remove(0, 3);

                    SqlConnection conIBL = new SqlConnection(DBConnection);
                    SqlCommand cmdIBL = new SqlCommand();
                    conIBL.Open();
                    cmdIBL.CommandType = CommandType.Text;
                    cmdIBL.Connection = conIBL;
                    cmdIBL.CommandText = "SELECT * FROM CPNT where ID = @ID";
                    cmdIBL.Parameters.AddWithValue("@ID", CPNTinLinkTag);
                    using (SqlDataReader reader = cmdIBL.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each editor toolstrip is added to the right-hand panel and pinned at
                            // the top-left corner (3, 3) before its loader runs.
                            switch (reader["LTYP"].ToString())
                            {
                                case "1":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNTinFILE);
                                    toolStripCPNTinFILE.Visible = true;
                                    toolStripCPNTinFILE.Location = new Point(3, 3);
                                    loadCPNTinFILE(CPNTinLinkTag);
                                    break;

                                case "4":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNTinDB);
                                    toolStripCPNTinDB.Visible = true;
                                    toolStripCPNTinDB.Location = new Point(3, 3);
                                    loadCPNTinDB(CPNTinLinkTag);
                                    break;
                            }
                        }
                    }
                    conIBL.Close();
                    break;

                // Outbound links also branch on LTYP and map 1, 2, 4, 5, 17 and 20 to the file,
                // BAPI, database, SFTP, JSON and IDOC editors.
                case "OBL":
                    hideAllProjectToolStrips();
                    string CPNToutLinkTag;
                    CPNToutLinkTag = e.Node.Tag.ToString().Remove(0, 3);

                    SqlConnection conOBL = new SqlConnection(DBConnection);
                    SqlCommand cmdOBL = new SqlCommand();
                    conOBL.Open();
                    cmdOBL.CommandType = CommandType.Text;
                    cmdOBL.Connection = conOBL;
                    cmdOBL.CommandText = "SELECT * FROM CPNT where ID = @ID";
                    cmdOBL.Parameters.AddWithValue("@ID", CPNToutLinkTag);
                    using (SqlDataReader readerOBL = cmdOBL.ExecuteReader())
                    {
                        while (readerOBL.Read())
                        {
                            switch (readerOBL["LTYP"].ToString())
                            {
                                case "1":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutFILE);
                                    toolStripCPNToutFILE.Visible = true;
                                    toolStripCPNToutFILE.Location = new Point(3, 3);
                                    loadCPNToutFILE(CPNToutLinkTag);
                                    break;
                                case "2":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutBAPI);
                                    toolStripCPNToutBAPI.Visible = true;
                                    toolStripCPNToutBAPI.Location = new Point(3, 3);
                                    loadCPNToutBAPI(CPNToutLinkTag);
                                    break;

                                case "4":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutDB);
                                    toolStripCPNToutDB.Visible = true;
                                    toolStripCPNToutDB.Location = new Point(3, 3);
                                    loadCPNToutDB(CPNToutLinkTag);
                                    break;

                                case "5":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutSFTP);
                                    toolStripCPNToutSFTP.Visible = true;
                                    toolStripCPNToutSFTP.Location = new Point(3, 3);
                                    loadCPNToutSFTP(CPNToutLinkTag);
                                    break;

                                case "17":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutJSON);
                                    toolStripCPNToutJSON.Visible = true;
                                    toolStripCPNToutJSON.Location = new Point(3, 3);
                                    loadCPNToutJSON(CPNToutLinkTag);
                                    break;

                                case "20":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutIDOC);
                                    toolStripCPNToutIDOC.Visible = true;
                                    toolStripCPNToutIDOC.Location = new Point(3, 3);
                                    loadCPNToutIDOC(CPNToutLinkTag);
                                    break;
                            }
                        }
                    }
                    conOBL.Close();
                    break;

                // Transform nodes branch on CTYP instead of LTYP. Inbound types 1, 3 and 4 all
                // open the inbound file editor.
                case "IBT":
                    hideAllProjectToolStrips();
                    string CPNTinTransTag;
                    CPNTinTransTag = e.Node.Tag.ToString().Remove(0, 3);

                    SqlConnection conIBT = new SqlConnection(DBConnection);
                    SqlCommand cmdIBT = new SqlCommand();
                    conIBT.Open();
                    cmdIBT.CommandType = CommandType.Text;
                    cmdIBT.Connection = conIBT;
                    cmdIBT.CommandText = "SELECT * FROM CPNT where ID = @ID";
                    cmdIBT.Parameters.AddWithValue("@ID", CPNTinTransTag);
                    using (SqlDataReader reader2 = cmdIBT.ExecuteReader())
                    {
                        while (reader2.Read())
                        {
                            switch (reader2["CTYP"].ToString())
                            {
                                case "1":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNTinFILE);
                                    toolStripCPNTinFILE.Visible = true;
                                    toolStripCPNTinFILE.Location = new Point(3, 3);
                                    loadCPNTinFILE(CPNTinTransTag);
                                    // The tree load runs after loadCPNTinFILE because it takes its
                                    // second argument from the cnam box that the loader fills.
                                    loadTreeInFromDB(CPNTinTransTag, toolStripCPNTinFILEcnam.Text);
                                    break;
                                case "3":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNTinFILE);
                                    toolStripCPNTinFILE.Visible = true;
                                    toolStripCPNTinFILE.Location = new Point(3, 3);
                                    loadCPNTinFILE(CPNTinTransTag);
                                    loadTreeInFromDB(CPNTinTransTag, toolStripCPNTinFILEcnam.Text);
                                    break;

                                case "4":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNTinFILE);
                                    toolStripCPNTinFILE.Visible = true;
                                    toolStripCPNTinFILE.Location = new Point(3, 3);
                                    loadCPNTinFILE(CPNTinTransTag);
                                    loadTreeInFromDB(CPNTinTransTag, toolStripCPNTinFILEcnam.Text);
                                    break;
                            }
                        }
                    }
                    conIBT.Close();
                    break;

                // Outbound transforms map CTYP 1, 3 and 4 to the file editor, 15 to the Kronos
                // editor, 16 to the IDOC editor and 17 to the JSON editor. All but IDOC also load
                // the output tree using the cnam box that their loader has just filled.
                case "OBT":
                    hideAllProjectToolStrips();
                    string CPNToutTransTag;
                    CPNToutTransTag = e.Node.Tag.ToString().Remove(0, 3);

                    SqlConnection conOBT = new SqlConnection(DBConnection);
                    SqlCommand cmdOBT = new SqlCommand();
                    conOBT.Open();
                    cmdOBT.CommandType = CommandType.Text;
                    cmdOBT.Connection = conOBT;
                    cmdOBT.CommandText = "SELECT * FROM CPNT where ID = @ID";
                    cmdOBT.Parameters.AddWithValue("@ID", CPNToutTransTag);
                    using (SqlDataReader reader3 = cmdOBT.ExecuteReader())
                    {
                        while (reader3.Read())
                        {
                            switch (reader3["CTYP"].ToString())
                            {
                                case "1":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutFILE);
                                    toolStripCPNToutFILE.Visible = true;
                                    toolStripCPNToutFILE.Location = new Point(3, 3);
                                    loadCPNToutFILE(CPNToutTransTag);
                                    loadTreeOutFromDB(CPNToutTransTag, toolStripCPNToutFILEcnam.Text);
                                    break;

                                case "3":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutFILE);
                                    toolStripCPNToutFILE.Visible = true;
                                    toolStripCPNToutFILE.Location = new Point(3, 3);
                                    loadCPNToutFILE(CPNToutTransTag);
                                    loadTreeOutFromDB(CPNToutTransTag, toolStripCPNToutFILEcnam.Text);
                                    break;

                                case "4":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutFILE);
                                    toolStripCPNToutFILE.Visible = true;
                                    toolStripCPNToutFILE.Location = new Point(3, 3);
                                    loadCPNToutFILE(CPNToutTransTag);
                                    loadTreeOutFromDB(CPNToutTransTag, toolStripCPNToutFILEcnam.Text);
                                    break;

                                case "15":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutKRONOS);
                                    toolStripCPNToutKRONOS.Visible = true;
                                    toolStripCPNToutKRONOS.Location = new Point(3, 3);
                                    loadCPNToutKRONOS(CPNToutTransTag);
                                    loadTreeOutFromDB(CPNToutTransTag, toolStripCPNToutKRONOScnam.Text);
                                    break;

                                case "16":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutIDOC);
                                    toolStripCPNToutIDOC.Visible = true;
                                    toolStripCPNToutIDOC.Location = new Point(3, 3);
                                    loadCPNToutIDOC(CPNToutTransTag);
                                    break;

                                case "17":
                                    splitContainer2.Panel2.Controls.Add(toolStripCPNToutJSON);
                                    toolStripCPNToutJSON.Visible = true;
                                    toolStripCPNToutJSON.Location = new Point(3, 3);
                                    loadCPNToutJSON(CPNToutTransTag);
                                    loadTreeOutFromDB(CPNToutTransTag, toolStripCPNToutJSONcnam.Text);
                                    break;
                            }
                        }
                    }
                    conOBT.Close();
                    break;
            }
        }
        /// <summary>
        /// On a right click, temporarily selects the node under the mouse so the context menu works
        /// on that node. It shows the menu matching the node's tag prefix, then restores the
        /// previous selection.
        /// </summary>
        private void treeView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point mouse = new Point(e.X, e.Y);
                // GetNodeAt returns null over empty space, and then nothing happens.
                TreeNode treeNode = treeView1.GetNodeAt(mouse);
                if (treeNode != null)
                {

                    // The earlier selection is saved because setting SelectedNode here raises
                    // AfterSelect, which reloads the editors for the clicked node.
                    m_OldSelectNode = treeView1.SelectedNode;
                    treeView1.SelectedNode = treeNode;
                    // PRC and GWF share the process menu, and IBF and OBF share the component
                    // menu; unlisted prefixes show no menu.
                    switch (treeNode.Tag.ToString().Substring(0, 3))
                    {
                        case "PRO":
                            contextMenuStripPROJ.Show(treeView1, mouse);
                            break;
                        case "DFL":
                            contextMenuStripInterface.Show(treeView1, mouse);
                            break;
                        case "PRC":
                            contextMenuStripProcess.Show(treeView1, mouse);
                            break;
                        case "GWF":
                            contextMenuStripProcess.Show(treeView1, mouse);
                            break;

                        case "IBF":
                            contextMenuStripCPNT.Show(treeView1, mouse);
                            break;

                        case "OBF":
                            contextMenuStripCPNT.Show(treeView1, mouse);
                            break;
                        case "OBL":
                            // An outbound link whose text begins with the Kronos prefix is pinged
                            // instead of getting a menu. The server name is the text with that
                            // prefix removed, for example "Kronos Server:host1" gives "host1".
                            if (treeNode.Text.StartsWith("Kronos Server:"))
                            {
                                string myKronosServer = treeNode.Text.Replace("Kronos Server:", "");
                                toolStripStatusLabel1.Text = "Pinging Kronos Server: " + myKronosServer + " ...";

                                // The ping result replaces the progress text set just above.
                                toolStripStatusLabel1.Text = PingKronos(myKronosServer);


                            }

                            break;

                    }

                    // Restoring the saved selection raises AfterSelect again, so the editors
                    // switch back to the previously selected node.
                    treeView1.SelectedNode = m_OldSelectNode;
                    m_OldSelectNode = null;
                }

            }
        }


        /// <summary>
        /// Reloads the project list each time the Projects tab is entered.
        /// </summary>
        private void Projects_Enter(object sender, EventArgs e)
        {
            FillProjects();
        }

        /// <summary>
        /// Lists the current client's projects by name and leaves the tree empty and all editors
        /// hidden until a project is chosen.
        /// </summary>
        private void FillProjects()
        {
            // Clearing both controls first keeps repeated tab entries from stacking duplicate
            // entries.
            listboxProjects.Items.Clear();
            treeView1.Nodes.Clear();

            string DBConnection;
            DBConnection = connectionstr.Text;

            SqlConnection con = new SqlConnection(DBConnection);
            SqlCommand cmd = new SqlCommand();
            con.Open();
            cmd.CommandType = CommandType.Text;
            cmd.Connection = con;
            // The client filter comes from tbClient as typed, without trimming.
            cmd.CommandText = "SELECT * FROM PROJ where CLNT = @CLNT order by PNAM";
            cmd.Parameters.AddWithValue("@CLNT", tbClient.Text.ToString());

            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    object myID = reader["ID"];
                    object myPNAM = reader["PNAM"];
                    // Each list entry is "PNAM: ID", for example "Payroll: 42"; loadProjectTree
                    // recovers the ID from this exact format.
                    listboxProjects.Items.Add(myPNAM.ToString() + ": " + myID.ToString());
                }
            }
            con.Close();
            // Editors are hidden after loading so no panel from a previous tree selection stays
            // visible with an empty tree.
            hideAllProjectToolStrips();

        }

        private void listboxProjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadProjectTree();
        }

        /// <summary>
        /// Rebuilds the tree for the project picked in the list box, taking its ID back out of the
        /// entry text.
        /// </summary>
        private void loadProjectTree()
        {
            //Unselected
            if (listboxProjects.SelectedItem == null)
            {
                return;
            }

            // Splitting "Payroll: 42" on ':' gives " 42", leading space included, and that piece
            // is passed on as the project ID. The ID is the second piece only while the project
            // name itself holds no colon.
            string myItemString = listboxProjects.SelectedItem.ToString();
            //Split to get PROJECT ID
            string iSplit = (myItemString.Split(':'))[1];

            //Clear all toolstrips and graphics
            hideAllProjectToolStrips();

            //Fill toolstrips with Project information and fill tree
            fillProjectTreeView(iSplit);

        }

        /// <summary>
        /// Returns the right-hand area to its empty state before another editor is shown; each
        /// selection handler calls this first so that panels from the previous selection never
        /// overlap the new ones.
        /// </summary>
        private void hideAllProjectToolStrips()
        {
            // The field-script view is closed only when splitContainer2 is exactly half the
            // Projects width (integer division, so 1001 pixels gives 500). This width check is how
            // the method detects whether that view is currently open.
            if (splitContainer2.Width == Projects.Width / 2)
            {
                hideFieldScript();
            }

            // The panels are hidden here but stay in the right-hand panel's control collection.
            pnlMap.Visible = false;
            pnlErrorHandler.Visible = false;
            panelIDOCout.Visible = false;

            pnlScript.Visible = false;
            toolStripScript.Visible = false;

            toolStripTimer.Visible = false;

            toolStripProcess.Visible = false;

            toolStripMap.Visible = false;

            //CPNT
            toolStripCPNToutDB.Visible = false;
            // Every component toolstrip that the selection handler can show is hidden here,
            // inbound and outbound alike.
            toolStripCPNTinDB.Visible = false;
            toolStripCPNToutBAPI.Visible = false;
            toolStripCPNToutIDOC.Visible = false;
            toolStripCPNToutKRONOS.Visible = false;
            toolStripCPNToutJSON.Visible = false;
            toolStripCPNToutFILE.Visible = false;
            toolStripCPNTinFILE.Visible = false;
            toolStripCPNToutSFTP.Visible = false;
            toolStripCPNTinSFTP.Visible = false;


        }
    }
}
