/*
 * Event handlers and helpers on the main form. They walk a compiled XML schema into a tree view
 * and query a CATS queue table in SQL Server. They fetch the matching time sheet records over an
 * RFC destination, send commands to clock devices, and generate clock initialization rows in the
 * CLOCKINIT table from the HRCC1DNPERSO and BIOFINGERSCAN tables. All state is shared through the
 * form's controls: the connectionstr box supplies every SQL connection, textBoxIP addresses the
 * clock, the tree selection picks the clock type, and listBox2 and the status label collect
 * results. The builders must run first to write CLOCKINIT rows, because the initialize menu then
 * posts those rows to the clock in SEQ order. Selections in the CATS queue grid feed
 * populateCATSTable with one employee and one day.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.ServiceProcess;
using System.ComponentModel;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Security.Policy;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace TelsaTor {
    public partial class Form1 : Form {

        #region Generate XML
        /// <summary>
        /// Adds one tree node per schema element found under the given particle, recursing through
        /// nested particles with the same parent node. Named types whose name ends in Type are
        /// handed to LoadSchematoTreeviewOB to be filled under the new node.
        /// </summary>
        private static void OutputElements(XmlSchemaParticle particle, TreeNode Parentnode, XmlSchema xmlSchema) {
            // Any exception ends the walk silently, leaving in place whatever nodes were already
            // added.
            try {
                // Each as-cast yields null unless the particle is that compositor, so at most one
                // of the three branches below runs.
                XmlSchemaSequence sequence = particle as XmlSchemaSequence;
                XmlSchemaChoice choice = particle as XmlSchemaChoice;
                XmlSchemaAll all = particle as XmlSchemaAll;
                if (sequence != null) {
                    for (int SequenceIndex = 0; SequenceIndex < sequence.Items.Count; SequenceIndex++) {
                        // Items that are not elements, such as a nested sequence or choice, are
                        // recursed with the same parent, so their elements appear as siblings of
                        // this level.
                        XmlSchemaElement element = sequence.Items[SequenceIndex] as XmlSchemaElement;
                        if (element != null) {
                            TreeNode Childnode = null;
                            string ParentNode;
                            // ElementSchemaType is filled in only after the schema has been
                            // compiled. On an uncompiled schema it is null, and every element
                            // takes the plain S branch.
                            if (element.ElementSchemaType != null) {
                                if (element.ElementSchemaType.Name != null) {
                                    // The name suffix decides the node kind. An element of type
                                    // addressType becomes an S node expanded from that type, while
                                    // one of a built-in type such as string becomes an F leaf.
                                    if (element.ElementSchemaType.Name.EndsWith("Type")) {
                                        // The key is the prefix plus the position in the sequence,
                                        // so the third item here gets key S2 and shows the element
                                        // name in upper case.
                                        Childnode = Parentnode.Nodes.Add("S" + SequenceIndex, element.Name.ToUpper());
                                        ParentNode = element.ElementSchemaType.Name;
                                        LoadSchematoTreeviewOB(xmlSchema, ParentNode, Childnode);
                                    } else {
                                        // F marks a leaf field. For example, an element called
                                        // code of type string at position 4 gets key F4 and text
                                        // CODE.
                                        Childnode = Parentnode.Nodes.Add("F" + SequenceIndex, element.Name.ToUpper());
                                    }
                                } else {
                                    // A null type name means an anonymous type, which is still
                                    // added as an S node.
                                    Childnode = Parentnode.Nodes.Add("S" + SequenceIndex, element.Name.ToUpper());
                                }
                            } else {
                                Childnode = Parentnode.Nodes.Add("S" + SequenceIndex, element.Name.ToUpper());
                            }
                            // SchemaType is set only for a type declared inline in the element. In
                            // that case its particle is walked with the new node as parent.
                            XmlSchemaType type = element.SchemaType;
                            XmlSchemaComplexType complexType = type as XmlSchemaComplexType;
                            if (complexType != null) {
                                particle = complexType.Particle;
                                OutputElements(particle, Childnode, xmlSchema);
                            }
                        } else OutputElements(sequence.Items[SequenceIndex] as XmlSchemaParticle, Parentnode, xmlSchema);

                    }
                } else if (choice != null) {
                    // The Console lines are diagnostic output only and do not affect the tree.
                    Console.Out.WriteLine("  Choice");
                    for (int ChoiceIndex = 0; ChoiceIndex < choice.Items.Count; ChoiceIndex++) {
                        XmlSchemaElement element = choice.Items[ChoiceIndex] as XmlSchemaElement;
                        if (element != null) {
                            Console.Out.WriteLine("    Element/Type: {0}:{1}", element.Name.ToUpper(), element.SchemaTypeName.Name);

                            TreeNode Childnode = null;
                            // Uses the same S and F keying rule as the sequence branch, with the
                            // index counting choice items.
                            if (element.ElementSchemaType.Name != null) {
                                if (element.ElementSchemaType.Name.EndsWith("Type")) {
                                    Childnode = Parentnode.Nodes.Add("S" + ChoiceIndex, element.Name.ToUpper());
                                    string ParentNode = element.ElementSchemaType.Name;
                                    LoadSchematoTreeviewOB(xmlSchema, ParentNode, Childnode);
                                } else {
                                    Childnode = Parentnode.Nodes.Add("F" + ChoiceIndex, element.Name.ToUpper());
                                }
                            } else {
                                Childnode = Parentnode.Nodes.Add("S" + ChoiceIndex, element.Name.ToUpper());
                            }

                        } else OutputElements(choice.Items[ChoiceIndex] as XmlSchemaParticle, Parentnode, xmlSchema);
                    }
                } else if (all != null) {
                    Console.Out.WriteLine("  All");
                    for (int ElementIndex = 0; ElementIndex < all.Items.Count; ElementIndex++) {
                        XmlSchemaElement element = all.Items[ElementIndex] as XmlSchemaElement;
                        // Nested particles inside xs:all are recursed under the same parent.
                        if (element == null) OutputElements(all.Items[ElementIndex] as XmlSchemaParticle, Parentnode, xmlSchema);

                    }
                }
            } catch {/*ignore*/}
        }
        #endregion Generate XML

        #region CATS Queue

        /// <summary>
        /// Fills the PDC CATS grid from CATSQUEUE, using the employee and date text boxes as
        /// optional filters and textBoxCATSRECORDS as the row limit. Any failure, including a
        /// non-numeric limit or a bad connection string, is shown in red on the status label.
        /// </summary>
        private void populatedataGridViewPDCCATS() {
            try {
                // An empty text box means no filter for that field.
                string EMPLOYEENUMBER = textBoxEmployeeNumber.Text;
                string FROMDATE = textBoxFromDate.Text;
                string TODATE = textBoxToDate.Text;
                string connectionString = connectionstr.Text;

                using (SqlConnection sqlConnection = new SqlConnection(connectionString)) {
                    sqlConnection.Open();
                    // TOP (@TOP) caps the result at the number typed in the records box.
                    String queryCATS = "SELECT TOP (@TOP) EMPLOYEENUMBER, WORKDATE, CATSHOURS, STARTTIME, ENDTIME, MESSAGE, GWSTAT, EXTDOCUMENTNO  FROM CATSQUEUE ";

                    // The WHERE clause depends on which boxes are filled. For example, employee
                    // 123 with only a to-date gives WHERE EMPLOYEENUMBER = @EMPLOYEENUMBER AND
                    // WORKDATE <= @TODATE.
                    if (EMPLOYEENUMBER != "") {
                        queryCATS += " WHERE EMPLOYEENUMBER = @EMPLOYEENUMBER";
                        if (FROMDATE != "") {
                            queryCATS += " AND WORKDATE >= @FROMDATE";
                        }
                        if (TODATE != "") {
                            queryCATS += " AND WORKDATE <= @TODATE";
                        }
                    } else {
                        // Without an employee, a to-date is applied only when a from-date is also
                        // given. A to-date on its own adds no filter.
                        if (FROMDATE != "") {
                            queryCATS += " WHERE WORKDATE >= @FROMDATE";
                            if (TODATE != "") {
                                queryCATS += " AND WORKDATE <= @TODATE";
                            }
                        }
                    }

                    // Newest work dates come first, with ties ordered by employee number.
                    queryCATS += " ORDER BY WORKDATE desc, EMPLOYEENUMBER " ;

                    DataSet dataSetCATS = new DataSet();
                    SqlDataAdapter adaptCATS = new SqlDataAdapter(queryCATS, sqlConnection);
                    // All four parameters are added even when the query text does not reference
                    // them. Convert.ToInt32 throws on a blank or non-numeric limit, which lands in
                    // the catch below.
                    adaptCATS.SelectCommand.Parameters.AddWithValue("@TOP", Convert.ToInt32(textBoxCATSRECORDS.Text));
                    adaptCATS.SelectCommand.Parameters.AddWithValue("@EMPLOYEENUMBER", EMPLOYEENUMBER);
                    adaptCATS.SelectCommand.Parameters.AddWithValue("@FROMDATE", FROMDATE);
                    adaptCATS.SelectCommand.Parameters.AddWithValue("@TODATE", TODATE);
                    adaptCATS.Fill(dataSetCATS, "CATSQUEUE");
                    // The grid binds to the CATSQUEUE table inside the DataSet through DataMember.
                    dataGridViewPDCCATS.DataSource = dataSetCATS;
                    dataGridViewPDCCATS.DataMember = "CATSQUEUE";
                    dataGridViewPDCCATS.Refresh();
                }
            } catch (Exception ex) {
                // The exception message replaces the status text, and the grid keeps its previous
                // contents.
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Runs the CATS queue lookup with the current filter boxes.
        /// </summary>
        private void buttonCATSLookup_Click(object sender, EventArgs e) {
            populatedataGridViewPDCCATS();
        }


        /// <summary>
        /// Takes the row of the first selected cell and shows the time sheet records for that
        /// employee. The work date is passed as both bounds, so the range covers just that one day.
        /// </summary>
        private void dataGridViewPDCCATS_SelectionChanged(object sender, EventArgs e) {
            if (dataGridViewPDCCATS.SelectedCells.Count > 0) {
                int selectedrowindex = dataGridViewPDCCATS.SelectedCells[0].RowIndex;

                DataGridViewRow selectedRow = dataGridViewPDCCATS.Rows[selectedrowindex];

                // Cell values are converted to text before being passed on as RFC parameters.
                string EMPLOYEENUMBER = Convert.ToString(selectedRow.Cells["EMPLOYEENUMBER"].Value);
                string WORKDATE = Convert.ToString(selectedRow.Cells["WORKDATE"].Value);

                populateCATSTable(EMPLOYEENUMBER, WORKDATE, WORKDATE);
            }
        }

        /// <summary>
        /// Calls BAPI_CATIMESHEETRECORD_GETLIST over an RFC destination built from the login text
        /// boxes, for one employee and a date range. Records go to the SAP CATS grid and extension
        /// rows go to the extension grid.
        /// </summary>
        private void populateCATSTable(string EMPLOYEENUMBER, string FROMDATE, string TODATE) {
            // The wait cursor is reset both on the early return for an unreachable destination and
            // at the normal end.
            this.Cursor = Cursors.WaitCursor;
            // Old columns are cleared first, so a grid does not keep the previous result's layout.
            if (this.dataGridViewSAPCATS.Columns.Count != 0) {
                this.dataGridViewSAPCATS.Columns.Clear();
            }
            if (this.dataGridViewExtensionOut.Columns.Count != 0) {
                this.dataGridViewExtensionOut.Columns.Clear();
            }


            // Each connection setting is read from its text box, so the destination reflects
            // whatever the user last typed.
            SAP.Middleware.Connector.RfcConfigParameters rfcparms = new SAP.Middleware.Connector.RfcConfigParameters();
            rfcparms.Clear();
            rfcparms.Add(global::SAP.Middleware.Connector.RfcConfigParameters.User, this.txtSAPUser.Text);
            rfcparms.Add(global::SAP.Middleware.Connector.RfcConfigParameters.Password, this.txtSAPPwd.Text);
            rfcparms.Add(global::SAP.Middleware.Connector.RfcConfigParameters.Client, this.txtClient.Text);
            rfcparms.Add(global::SAP.Middleware.Connector.RfcConfigParameters.Language, this.txtLang.Text);
            rfcparms.Add(global::SAP.Middleware.Connector.RfcConfigParameters.SystemNumber, this.txtSysNo.Text);
            rfcparms.Add(global::SAP.Middleware.Connector.RfcConfigParameters.AppServerHost, this.txtHost.Text);
            rfcparms.Add(global::SAP.Middleware.Connector.RfcConfigParameters.Name, this.txtSystemID.Text);

            // GetDestination builds the destination from these parameters.
            SAP.Middleware.Connector.RfcDestination dest = global::SAP.Middleware.Connector.RfcDestinationManager.GetDestination(rfcparms);
            SAP.Middleware.Connector.RfcRepository rfcrep = null;
            try {
                // Reading the repository is where a wrong host or bad login first fails. That case
                // is reported on the status label and the method stops.
                rfcrep = dest.Repository;
            } catch (Exception) {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = "SAP Destination not available";
                this.Cursor = Cursors.Default;
                return;
            }
            // The function's metadata comes from the repository.
            SAP.Middleware.Connector.IRfcFunction rfcfunc = rfcrep.CreateFunction("BAPI_CATIMESHEETRECORD_GETLIST");

            SAP.Middleware.Connector.IRfcTable table = rfcfunc.GetTable("SEL_EMPLOYEE");
            table.Append();
            table.SetValue("SIGN", "I");
            table.SetValue("OPTION", "EQ");
            table.SetValue("LOW", EMPLOYEENUMBER);

            // The dates are passed as text, in whatever form they came from the text boxes or grid
            // cells.
            rfcfunc.SetValue("FROMDATE", FROMDATE);
            rfcfunc.SetValue("TODATE", TODATE);

            // Invoke runs the call on the destination and fills the function's output tables.
            rfcfunc.Invoke(dest);

            SAP.Middleware.Connector.IRfcTable rettable = rfcfunc.GetTable("RETURN");
            if (rettable.RowCount > 0) {
                string retTYPE = rettable.GetString("TYPE");
                string retMESSAGE = rettable.GetString("MESSAGE");
            }


            // Both output tables are read after the call, and each one is bound only if it has
            // rows.
            SAP.Middleware.Connector.IRfcTable CATSRECORDS_OUT = rfcfunc.GetTable("CATSRECORDS_OUT");
            SAP.Middleware.Connector.IRfcTable EXTENSIONOUT = rfcfunc.GetTable("EXTENSIONOUT");

            if (CATSRECORDS_OUT.RowCount > 0) {
                // GetDataTableFromRFCTable turns the RFC table into a DataTable for binding.
                DataTable dt = GetDataTableFromRFCTable(CATSRECORDS_OUT);

                // Adds a running row number starting at 1 and moves it to the first column. Three
                // records show as 1, 2 and 3 on the left.
                dt.Columns.Add("Index", typeof(int));
                int i = 1;

                foreach (DataRow row in dt.Rows) {
                    row["Index"] = i++;
                }

                dt.Columns["Index"].SetOrdinal(0);

                BindingSource bs = new BindingSource();
                bs.DataSource = dt;
                // Setting DataSource to null before the new BindingSource makes the grid rebind
                // from scratch.
                this.dataGridViewSAPCATS.DataSource = null;
                this.dataGridViewSAPCATS.DataSource = bs;
                dataGridViewSAPCATS.Refresh();
            }

            // Extension rows are shown unchanged, without an index column.
            if (EXTENSIONOUT.RowCount > 0) {
                DataTable dtEXT = GetDataTableFromRFCTable(EXTENSIONOUT);
                BindingSource bs2 = new BindingSource();
                bs2.DataSource = dtEXT;

                this.dataGridViewExtensionOut.DataSource = null;
                this.dataGridViewExtensionOut.DataSource = bs2;
                dataGridViewExtensionOut.Refresh();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs when the CATS area is entered. It loads every row of SAPD into the destination
        /// combo box, showing the SAPD column and using ID as the value.
        /// </summary>
        private void SAPCATS_Enter(object sender, EventArgs e) {
            try {
                if (connectionstr.Text != "") {
                    string connectionString = connectionstr.Text;
                    DataTable sapdestinations = new DataTable();
                    using (SqlConnection connection = new SqlConnection(connectionString)) {
                        // The adapter opens and closes the connection itself during Fill.
                        using (SqlDataAdapter adapter = new SqlDataAdapter(
                            "SELECT * FROM SAPD", connection)) {
                            adapter.Fill(sapdestinations);
                        }
                    }
                    comboBoxCATSSAPDEST.DataSource = new BindingSource(sapdestinations, null);
                    comboBoxCATSSAPDEST.DisplayMember = "SAPD";
                    comboBoxCATSSAPDEST.ValueMember = "ID";
                    // Picks the first destination. If SAPD is empty this throws, and the empty
                    // catch swallows the error.
                    comboBoxCATSSAPDEST.SelectedIndex = 0;
                } else {
                    // Without a connection string, no lookup is attempted.
                    MessageBox.Show("Please Select a server!");
                }
            } catch { /*ignore*/}
        }

        /// <summary>
        /// Uses the filter boxes directly as the employee and date range for the RFC query. Unlike
        /// a grid click, this allows a multi-day range.
        /// </summary>
        private void buttonQuerySAPCATS_Click(object sender, EventArgs e) {
            string EMPLOYEENUMBER = textBoxEmployeeNumber.Text;
            string FROMDATE = textBoxFromDate.Text;
            string TODATE = textBoxToDate.Text;

            populateCATSTable(EMPLOYEENUMBER, FROMDATE, TODATE);
        }

        /// <summary>
        /// Does the same as the selection-change handler, so a click on an already selected row
        /// still reloads that employee's day.
        /// </summary>
        private void dataGridViewPDCCATS_CellClick(object sender, DataGridViewCellEventArgs e) {
            if (dataGridViewPDCCATS.SelectedCells.Count > 0) {
                int selectedrowindex = dataGridViewPDCCATS.SelectedCells[0].RowIndex;

                DataGridViewRow selectedRow = dataGridViewPDCCATS.Rows[selectedrowindex];

                string EMPLOYEENUMBER = Convert.ToString(selectedRow.Cells["EMPLOYEENUMBER"].Value);
                string WORKDATE = Convert.ToString(selectedRow.Cells["WORKDATE"].Value);

                populateCATSTable(EMPLOYEENUMBER, WORKDATE, WORKDATE);
            }
        }

        #endregion CATS Queue

        #region clockMenu Actions
        /// <summary>
        /// Starts the clock simulator punch send process.
        /// </summary>
        private void clockSimulatorSendPunchesToolStripMenuItem_Click(object sender, EventArgs e) {
            addProcessClockSimPunchSend();
        }

        /// <summary>
        /// Opens the emulator window for the selected clock.
        /// </summary>
        private void emulatorToolStripMenuItem_Click(object sender, EventArgs e) {
            TreeNode tn = treeClocks.SelectedNode;
            // Tags starting with CLK480- belong to 400 series clocks, which this command rejects.
            if (tn.Tag.ToString().StartsWith("CLK480-")) {
                MessageBox.Show("This function not supported on 400 series clocks");
                return;
            }
            // Drops the first seven characters of the tag, the same length as the CLK480- prefix,
            // and passes the rest on as the clock address.
            string ClockIP = tn.Tag.ToString().Remove(0, 7);
            string connection = connectionstr.Text;
            _4500ClockEmulator _4500ClockEmulator = new _4500ClockEmulator(connection, ClockIP);
            _4500ClockEmulator.Show();
        }


        /// <summary>
        /// Looks up the collection address for the selected clock's device group, then asks the
        /// clock at textBoxIP to start biometric sync toward it.
        /// </summary>
        private void biometricStartSynchToolStripMenuItem_Click(object sender, EventArgs e) {
            TreeNode tn = treeClocks.SelectedNode;
            if (tn.Tag.ToString().StartsWith("CLK480-")) {
                MessageBox.Show("This function not supported on 400 series clocks");
                return;
            }

            string strCLOCKCOLLDATAIP = "";
            string strCLOCKCOLLDATAPORT = "";

            string connection = connectionstr.Text;
            using (SqlConnection connectionSQL = new SqlConnection(connection)) {
                // CLOCK_GROUPINGS is keyed by device group, and the group comes from the text of
                // the clock node's parent.
                using (SqlCommand cmd = new SqlCommand("SELECT * FROM CLOCK_GROUPINGS WHERE DEVICEGROUP = @DG", connectionSQL)) {
                    connectionSQL.Open();
                    string readerNode = tn.Parent.Text;
                    cmd.Parameters.AddWithValue("@DG", readerNode);


                    using (SqlDataReader reader = cmd.ExecuteReader()) {
                        // Only the first matching row is used. If no row matches, the address and
                        // port stay empty and the command is still sent.
                        if (reader.Read()) {
                            strCLOCKCOLLDATAIP = reader["COLLECTIONIP"].ToString().Trim();
                            strCLOCKCOLLDATAPORT = reader["COLLECTIONPORT"].ToString().Trim();
                        }
                    }
                }
            }
            // The clock is addressed through textBoxIP, not through the selected node's tag.
            StartBIOSynch(textBoxIP.Text, strCLOCKCOLLDATAIP, strCLOCKCOLLDATAPORT);
        }

        /// <summary>
        /// Mirrors the start handler, except that it sends the stop command.
        /// </summary>
        private void stopBiometricSyncToolStripMenuItem_Click(object sender, EventArgs e) {

            TreeNode tn = treeClocks.SelectedNode;
            if (tn.Tag.ToString().StartsWith("CLK480-")) {
                MessageBox.Show("This function not supported on 400 series clocks");
                return;
            }

            string strCLOCKCOLLDATAIP = "";
            string strCLOCKCOLLDATAPORT = "";

            string connection = connectionstr.Text;
            using (SqlConnection connectionSQL = new SqlConnection(connection)) {
                using (SqlCommand cmd = new SqlCommand("SELECT * FROM CLOCK_GROUPINGS WHERE DEVICEGROUP = @DG", connectionSQL)) {
                    connectionSQL.Open();
                    string readerNode = tn.Parent.Text;
                    cmd.Parameters.AddWithValue("@DG", readerNode);

                    using (SqlDataReader reader = cmd.ExecuteReader()) {
                        if (reader.Read()) {
                            strCLOCKCOLLDATAIP = reader["COLLECTIONIP"].ToString().Trim();
                            strCLOCKCOLLDATAPORT = reader["COLLECTIONPORT"].ToString().Trim();
                        }
                    }
                }
            }

            StopBIOSynch(textBoxIP.Text, strCLOCKCOLLDATAIP, strCLOCKCOLLDATAPORT);
        }

        /// <summary>
        /// Wraps StartSynch in a Biometric element, with the destination built by collectionDest.
        /// The clock's reply is logged in listBox2.
        /// </summary>
        private void StartBIOSynch(string ip, string colIP, string colPort) {
            listBox2.Items.Add("Start Biometric Sync: " + sendClockCommand(ip, "<Biometric><StartSynch dest=\"" + collectionDest(colIP, colPort) + "\"/></Biometric>"));
        }

        /// <summary>
        /// Same shape as StartBIOSynch, but with a StopSynch element.
        /// </summary>
        private void StopBIOSynch(string ip, string colIP, string colPort) {
            listBox2.Items.Add("Stop Biometric Sync: " + sendClockCommand(ip, "<Biometric><StopSynch dest=\"" + collectionDest(colIP, colPort) + "\"/></Biometric>"));
        }
        #endregion clockMenu Actions

        #region Web and Windows clock menus

        /// <summary>
        /// Opens the clock's address as an http URL with the default handler.
        /// </summary>
        private void browseToolStripMenuItem_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start("http://" + textBoxIP.Text);
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e) {
            // Starts in-place editing of the selected node's label.
            treeClocks.SelectedNode.BeginEdit();
        }

        // A Windows clock takes the 4500 packets over its own HTTP post.
        private void postToMClock(string body, string caption) {
            // Wraps the body with clockPacket for the device name and posts it to the /UE/M8M path
            // on the clock address. The reply is written to the comm log and then shown as a tree
            // under the caption.
            string reply = Clock.PostXMLTransactionMClock("HTTP://" + textBoxIP.Text + "/UE/M8M", clockPacket(textBoxDeviceName.Text, body));
            UtilClass.PutCLOCKCOMLOG("", 1, "INDT", caption + " " + textBoxDeviceName.Text + " - Result:" + reply);
            XmlTreeDisplay(reply, caption);
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e) {
            // A device status report request serves as the communication test.
            postToMClock("<get><Report><DeviceStatus/></Report></get>", "Comm Test");
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e) {
            // Sends the current UTC time in the yyyy-MM-ddTHH:mm:ss form, with no zone suffix.
            postToMClock("<set><Configuration><DateTime current=\"" + DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss") + "\"/></Configuration></set>", "Set date time");
        }

        /// <summary>
        /// Replays the stored initialization for textBoxCLOCKINITID. Each CLOCKINIT row flagged for
        /// initialize is posted in turn, and progress is logged.
        /// </summary>
        private void toolStripMenuItem11_Click(object sender, EventArgs e) {
            listBox2.Items.Clear();
            using (SqlConnection conn = new SqlConnection(connectionstr.Text)) {
                conn.Open();
                // ORDER BY SEQ sets the send order. The builders below number employee rows from
                // 101 and biometric rows from 201, so employee lists reach the clock before
                // templates.
                using (SqlCommand cmd = new SqlCommand("SELECT * FROM CLOCKINIT where CLOCKINITID = @CLOCKINITID AND INCLUDEININITIALIZE = 1 ORDER BY SEQ", conn)) {
                    cmd.Parameters.AddWithValue("@CLOCKINITID", textBoxCLOCKINITID.Text);
                    using (SqlDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            listBox2.Items.Add("Processing " + reader["DESCRIPTION"].ToString());
                            // Each row is posted and its reply handled before the next row is
                            // read.
                            postToMClock(reader["InitXML"].ToString(), "Initialize");
                        }
                    }
                }
            }
            listBox2.Items.Add("Initialize complete. ");
        }

        private void toolStripMenuItem20_Click(object sender, EventArgs e) {
            postToMClock("<get><Report><Database/></Report></get>", "Database Report");
        }

        private void configurationAppSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            postToMClock("<get><Configuration><AppSettings/></Configuration></get>", "Configuration AppSettings");
        }

        private void stopClockAppToolStripMenuItem_Click(object sender, EventArgs e) {
            postToMClock("<set><Command><System><stopClockApp/></System></Command></set>", "Stop Clock App");
        }
        #endregion Web and Windows clock menus

        #region clockMenu Xml Actions

        /// <summary>
        /// Builds the employee initialization rows for the current init ID, then refreshes the init
        /// grid. 400 series clocks get AFT records and other clocks get XML files.
        /// </summary>
        private void createEmployeeXMLToolStripMenuItem_Click(object sender, EventArgs e) {
            string CLOCKINITID = textBoxCLOCKINITID.Text;
            TreeNode tn = treeClocks.SelectedNode;
            if (tn.Tag.ToString().StartsWith("CLK480-")) {
                listBox2.Items.Add("Create Employee Data (AFT) records for Clock Init Sequence " + CLOCKINITID);
                listBox2.Items.Add(CreateEmployeeAFTforCLOCKINITID(CLOCKINITID));
                populateInitGrid(CLOCKINITID);
            } else {
                listBox2.Items.Add("Create Employee XML for Clock Init Sequence " + CLOCKINITID);
                listBox2.Items.Add(CreateEmployeeXMLforCLOCKINITID(CLOCKINITID));
                populateInitGrid(CLOCKINITID);
            }
        }

        /// <summary>
        /// Checks whether the id occurs in the list as a whole token, with no letter or digit
        /// directly before or after it. The id is trimmed and regex-escaped first.
        /// </summary>
        private static bool InitListHasId(string list, string id) {
            // Example: the list 1,10,21 matches id 1 at its start. The list 10,21 does not,
            // because the 1 in 10 is followed by 0 and the 1 in 21 follows 2.
            return System.Text.RegularExpressions.Regex.IsMatch(list, @"(^|[^0-9A-Za-z])" + System.Text.RegularExpressions.Regex.Escape(id.Trim()) + @"($|[^0-9A-Za-z])");
        }

        /// <summary>
        /// Replaces this init ID's AFT employee rows in CLOCKINIT with one row per INIT person
        /// whose list contains the ID, and returns a summary line.
        /// </summary>
        private string CreateEmployeeAFTforCLOCKINITID(string CLOCKINITID) {
            string connectionString = connectionstr.Text;
            string query = "";
           
            string nextXML = "";
            // Rows are numbered from 101 in read order.
            int seqnextId = 101;
            int recordCount = 0;

            using (SqlConnection connection = new SqlConnection(connectionString)) {
                connection.Open();

                // Earlier AFT rows for the same init ID are removed first, so rerunning does not
                // duplicate them.
                query = "DELETE FROM CLOCKINIT WHERE ClockInitID = @ClockInitID AND DESCRIPTION like @Description";
                using (SqlCommand delCommand = new SqlCommand(query, connection)) {
                    delCommand.Parameters.AddWithValue("@ClockInitID", CLOCKINITID);
                    // The LIKE pattern matches descriptions starting with ///11#. The only
                    // wildcard in it is the trailing percent sign.
                    delCommand.Parameters.AddWithValue("@Description", "///11#%");
                    delCommand.ExecuteNonQuery();
                }
              

                // No ORDER BY is used, so the SEQ order follows the reader's row order.
                query = "SELECT * FROM HRCC1DNPERSO WHERE GWSTAT = 'INIT'" ;

                using (SqlCommand cmd = new SqlCommand(query, connection)) {
                    using (SqlDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            // The id must appear as a whole entry in the list; unlike the XML
                            // builder, ALL is not honored here and blank TIMEID_NO rows are not skipped.
                            if (InitListHasId(reader["CLOCKINITLIST"].ToString(), CLOCKINITID)) {
                                
                                // Example: TIMEID_NO 42 and EDIT_NAME NAME give
                                // ///11#42#NAME#00#0#//, with both values trimmed.
                                nextXML = "///11#" + reader["TIMEID_NO"].ToString().Trim() + "#" + reader["EDIT_NAME"].ToString().Trim() + "#" + "00" + "#" + "0" + "#//";
                                recordCount += 1;
                                query = "INSERT INTO CLOCKINIT(ClockInitID, SEQ, Description, InitXML, IncludeInInitialize, IncludeInUpdate) VALUES (@ClockInitID, @SEQ, @Description, @InitXML, @IncludeInInitialize, @IncludeInUpdate)";
                                using (SqlCommand insertCommand = new SqlCommand(query, connection)) {
                                    insertCommand.Parameters.AddWithValue("@ClockInitID", CLOCKINITID);
                                    insertCommand.Parameters.AddWithValue("@SEQ", seqnextId);
                                    insertCommand.Parameters.AddWithValue("@Description", nextXML);
                                    // The record text is kept in Description, and InitXML is left
                                    // empty.
                                    insertCommand.Parameters.AddWithValue("@InitXML", "");
                                    insertCommand.Parameters.AddWithValue("@IncludeInInitialize", 1);
                                    insertCommand.Parameters.AddWithValue("@IncludeInUpdate", 1);
                                    insertCommand.ExecuteNonQuery();
                                }
                                seqnextId += 1;
                            }
                        }
                    }
                }
            }
            // The count is the number of rows inserted.
            return "Completed Employee Data (AFT) Generation for ClockInitID " + CLOCKINITID + " added " + recordCount + " records";
        }
        /// <summary>
        /// Replaces this init ID's Employees files in CLOCKINIT with HomeEmployee lists of INIT
        /// people, split across several rows. Returns a summary line.
        /// </summary>
        private string CreateEmployeeXMLforCLOCKINITID(string CLOCKINITID) {
            string connectionString = connectionstr.Text;
            string query = ""; ;
            
            // Each file starts with an XML declaration and opens set, List and HomeEmployee. The
            // closing tags are added when the file is flushed.
            string nextXML = "<?xml version=\"1.0\"?><set><List><HomeEmployee>";
            int nextName = 1;
            int seqnextId = 101;
            int recordCount = 0;
            using (SqlConnection connection = new SqlConnection(connectionString)) {
                connection.Open();

                // Rows whose description starts with Employees are deleted first, so a rerun
                // replaces the files.
                query = "DELETE FROM CLOCKINIT WHERE ClockInitID = @ClockInitID AND DESCRIPTION like @Description";
                using (SqlCommand delCommand = new SqlCommand(query, connection)) {
                    delCommand.Parameters.AddWithValue("@ClockInitID", CLOCKINITID);
                    delCommand.Parameters.AddWithValue("@Description", "Employees%");
                    delCommand.ExecuteNonQuery();
                }
                // Sorting by TIMEID_NO puts the records in id order across the files.
                query = "SELECT * FROM HRCC1DNPERSO WHERE GWSTAT = 'INIT' ORDER BY TIMEID_NO";
                using (SqlCommand cmd = new SqlCommand(query, connection)){
                    using (SqlDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            // People with a blank time ID are skipped.
                            if (reader["TIMEID_NO"].ToString().Trim() != "") {
                                // A person is included if the list holds the init ID as a token,
                                // or if it contains ALL anywhere, in any case.
                                if (InitListHasId(reader["CLOCKINITLIST"].ToString(), CLOCKINITID) || reader["CLOCKINITLIST"].ToString().ToUpper().Contains("ALL")) {
                                    string isManager = reader["ISMANAGER"].ToString().Trim();
                                    // A blank ISMANAGER value is sent as n.
                                    if (isManager == "") { isManager = "n"; }
                                    // Every record gets the same rID value of 20.
                                    string fpTemplateId = "20";
                                    // EDIT_NAME is XML-escaped, so characters like ampersand or
                                    // quote in a name still yield a file that parses.
                                    nextXML = nextXML + "<Record id=\"" + reader["TIMEID_NO"].ToString().Trim() + "\" isManager=\"" + isManager + "\"><Demographics gID=\"0\" rID=\"" + fpTemplateId + "\" name=\"" + System.Security.SecurityElement.Escape(reader["EDIT_NAME"].ToString().Trim()) + "\"/></Record>";
                                    // The record is appended before this check. A file is flushed
                                    // when a record arrives while the counter is already 50, so
                                    // each flushed file holds 51 records.
                                    if (recordCount < 50) {
                                        recordCount++;
                                    } else {
                                        // The flushed file is closed and stored under the next
                                        // SEQ, named Employees1.xml, then Employees2.xml and so
                                        // on.
                                        nextXML = nextXML + "</HomeEmployee></List></set>";
                                        query = "INSERT INTO CLOCKINIT(ClockInitID, SEQ, Description, InitXML, IncludeInInitialize, IncludeInUpdate) VALUES (@ClockInitID, @SEQ, @Description, @InitXML, @IncludeInInitialize, @IncludeInUpdate)";
                                        using (SqlCommand insertCommand = new SqlCommand(query, connection)) {
                                            insertCommand.Parameters.AddWithValue("@ClockInitID", CLOCKINITID);
                                            insertCommand.Parameters.AddWithValue("@SEQ", seqnextId);
                                            insertCommand.Parameters.AddWithValue("@Description", "Employees"  + nextName + ".xml");
                                            insertCommand.Parameters.AddWithValue("@InitXML", nextXML);
                                            insertCommand.Parameters.AddWithValue("@IncludeInInitialize", 1);
                                            insertCommand.Parameters.AddWithValue("@IncludeInUpdate", 1);
                                            insertCommand.ExecuteNonQuery();
                                        }

                                        recordCount = 0;
                                        nextName = nextName + 1;
                                        seqnextId += 1;
                                        // A fresh file is started after each flush, with the
                                        // counter back at 0.
                                        nextXML = "<?xml version=\"1.0\"?><set><List><HomeEmployee>";
                                    }
                                }
                            }
                        }
                    }
                }
                // The last file is always written, even with no records. With no matches,
                // Employees1.xml holds an empty HomeEmployee list.
                nextXML = nextXML + "</HomeEmployee></List></set>";
                query = "INSERT INTO CLOCKINIT(ClockInitID, SEQ, Description, InitXML, IncludeInInitialize, IncludeInUpdate) VALUES (@ClockInitID, @SEQ, @Description, @InitXML, @IncludeInInitialize, @IncludeInUpdate)";
                using (SqlCommand insertCommand = new SqlCommand(query, connection)) {
                    insertCommand.Parameters.AddWithValue("@ClockInitID", CLOCKINITID);
                    insertCommand.Parameters.AddWithValue("@SEQ", seqnextId);
                    insertCommand.Parameters.AddWithValue("@Description", "Employees" + nextName + ".xml");
                    insertCommand.Parameters.AddWithValue("@InitXML", nextXML);
                    insertCommand.Parameters.AddWithValue("@IncludeInInitialize", 1);
                    insertCommand.Parameters.AddWithValue("@IncludeInUpdate", 1);
                    insertCommand.ExecuteNonQuery();
                }
            }
            // The reported total is the counter plus 50 per flushed file. For example, nextName 3
            // and a counter of 7 report 107.
            return "Completed Employee XML for ClockInitID " + CLOCKINITID + " added " + (recordCount + ((nextName - 1) * 50)) + " records";
        }

        /// <summary>
        /// Builds the biometric template files for the current init ID and refreshes the init grid.
        /// 400 series clocks are refused.
        /// </summary>
        private void createBiometricXMLToolStripMenuItem_Click(object sender, EventArgs e) {
            TreeNode tn = treeClocks.SelectedNode;
            if (tn.Tag.ToString().StartsWith("CLK480-")) {
                MessageBox.Show("This function not supported on 400 series clocks");
                return;
            }

            string CLOCKINITID = textBoxCLOCKINITID.Text;
            listBox2.Items.Add("Create Employee Biometric XML for Clock Init Sequence " + CLOCKINITID);
            listBox2.Items.Add(CreateEmployeeBiometricXMLforCLOCKINITID(CLOCKINITID));
            populateInitGrid(CLOCKINITID);
        }

        /// <summary>
        /// Replaces this init ID's Biometric files in CLOCKINIT with template records for every
        /// person whose list holds the ID, split into several rows.
        /// </summary>
        private string CreateEmployeeBiometricXMLforCLOCKINITID(string CLOCKINITID) {
            string connectionString = connectionstr.Text;
            string query = ""; ;

            string nextXML = "<?xml version=\"1.0\"?><set><Data><Biometric>";
            int nextName = 1;
            // Biometric rows are numbered from 201, after the employee rows, so an initialize
            // sends them later.
            int seqnextId = 201;
            int recordCount = 0;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                query = "DELETE FROM CLOCKINIT WHERE ClockInitID = @ClockInitID AND DESCRIPTION like @Description";
                using (SqlCommand delCommand = new SqlCommand(query, connection))
                {
                    delCommand.Parameters.AddWithValue("@ClockInitID", CLOCKINITID);
                    delCommand.Parameters.AddWithValue("@Description", "Biometric%");
                    delCommand.ExecuteNonQuery();
                }
                // Every person row is read, whatever its GWSTAT.
                query = "SELECT * FROM HRCC1DNPERSO ";
                using (SqlCommand cmd = new SqlCommand(query, connection))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The id must appear as a whole entry, so an init ID such as 1 does not
                            // match lists mentioning 10 or 21; no GWSTAT filter is applied here, unlike
                            // the employee builders.
                            if (InitListHasId(reader["CLOCKINITLIST"].ToString(), CLOCKINITID))
                            {
                                // Fetches every finger scan for the person. Opening this reader,
                                // and running the inserts below, while the outer reader is still
                                // open needs a connection with MultipleActiveResultSets enabled.
                                query = "SELECT * FROM BIOFINGERSCAN WHERE TIMEID_NO = @TIMEID_NO ";
                                using (SqlCommand cmd7 = new SqlCommand(query, connection))
                                {
                                    cmd7.Parameters.AddWithValue("@TIMEID_NO", reader["TIMEID_NO"].ToString().Trim());
                                    using (SqlDataReader reader7 = cmd7.ExecuteReader())
                                    {
                                        while (reader7.Read())
                                        {
                                            // A PRIORITYNUM of 1 marks the primary template. Only
                                            // primaries increase the counter, so secondaries do
                                            // not count toward the split.
                                            if (reader7["PRIORITYNUM"].ToString().Trim() == "1") //primary
                                            {
                                                // Each template gets its own Record element with
                                                // last set to false. The template text is inserted
                                                // without escaping.
                                                nextXML = nextXML + "<Record id=\"" + reader["TIMEID_NO"].ToString().Trim() + "\" last=\"false\">";
                                                nextXML = nextXML + "<PrimaryTemplate fingerId=\"" + reader7["FINGERNUM"].ToString().Trim() + "\" templateModel=\"" + reader7["TEMPLATETXT"].ToString().Trim() + "\"/></Record>";
                                                recordCount++;
                                            }
                                            else //secondary
                                            {
                                                nextXML = nextXML + "<Record id=\"" + reader["TIMEID_NO"].ToString().Trim() + "\" last=\"false\">";
                                                nextXML = nextXML + "<SecondaryTemplate fingerId=\"" + reader7["FINGERNUM"].ToString().Trim() + "\" templateModel=\"" + reader7["TEMPLATETXT"].ToString().Trim() + "\"/></Record>";
                                            }

                                            // The check runs after every template, so a file is
                                            // flushed once the 26th primary has been added,
                                            // together with any secondaries that came before it.
                                            if (recordCount > 25) //25 records should be about max size file for upload, go ahead and split it
                                            {
                                                nextXML = nextXML + "</Biometric></Data></set>";
                                                query = "INSERT INTO CLOCKINIT(ClockInitID, SEQ, Description, InitXML, IncludeInInitialize, IncludeInUpdate) VALUES (@ClockInitID, @SEQ, @Description, @InitXML, @IncludeInInitialize, @IncludeInUpdate)";
                                                using (SqlCommand insertCommand = new SqlCommand(query, connection))
                                                {
                                                    insertCommand.Parameters.AddWithValue("@ClockInitID", CLOCKINITID);
                                                    insertCommand.Parameters.AddWithValue("@SEQ", seqnextId);
                                                    insertCommand.Parameters.AddWithValue("@Description", "Biometric" + nextName + ".xml");
                                                    insertCommand.Parameters.AddWithValue("@InitXML", nextXML);
                                                    insertCommand.Parameters.AddWithValue("@IncludeInInitialize", 1);
                                                    insertCommand.Parameters.AddWithValue("@IncludeInUpdate", 1);
                                                    insertCommand.ExecuteNonQuery();
                                                }

                                                // The next file starts empty, with the counter reset
                                                // to 0.
                                                nextXML = "<?xml version=\"1.0\"?><set><Data><Biometric>";
                                                recordCount = 0;
                                                nextName = nextName + 1;
                                                seqnextId += 1;

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The last file is always written, even if it holds no records.
                nextXML = nextXML + "</Biometric></Data></set>";
                query = "INSERT INTO CLOCKINIT(ClockInitID, SEQ, Description, InitXML, IncludeInInitialize, IncludeInUpdate) VALUES (@ClockInitID, @SEQ, @Description, @InitXML, @IncludeInInitialize, @IncludeInUpdate)";
                using (SqlCommand insertCommand = new SqlCommand(query, connection))
                {
                    insertCommand.Parameters.AddWithValue("@ClockInitID", CLOCKINITID);
                    insertCommand.Parameters.AddWithValue("@SEQ", seqnextId);
                    insertCommand.Parameters.AddWithValue("@Description", "Biometric" + nextName + ".xml");
                    insertCommand.Parameters.AddWithValue("@InitXML", nextXML);
                    insertCommand.Parameters.AddWithValue("@IncludeInInitialize", 1);
                    insertCommand.Parameters.AddWithValue("@IncludeInUpdate", 1);
                    insertCommand.ExecuteNonQuery();
                }
            }
            // The total is the primary counter plus 25 per flushed file. For example, two flushes
            // and a counter of 4 report 54.
            return "Completed Employee XML for ClockInitID " + CLOCKINITID + " added " + (recordCount + ((nextName - 1) * 25)) + " records";
        }

        /// <summary>
        /// Parses an employee list held as text. Each HomeEmployee Record is loaded into its own
        /// DataSet.
        /// </summary>
        private void LoadConfigViewFromCLOCKINIT(string strXML, string topNodeName) {

            // The text must start exactly with set and contain a HomeEmployee tag further on. A
            // leading XML declaration makes IndexOf of set greater than 0, so such text is passed
            // over.
            if (strXML.IndexOf("<HomeEmployee>") > 0 && strXML.IndexOf("<set>") == 0) {
                XmlDocument xDoc = new XmlDocument();
                // A null XmlResolver keeps the parser from fetching external resources while
                // loading.
                xDoc.XmlResolver = null;
                xDoc.LoadXml(strXML);

                XmlElement root = xDoc.DocumentElement;
                XmlNodeList nl = root.SelectNodes("//HomeEmployee/Record");

                foreach (XmlNode chNode in nl)
                {
                    DataSet ds = new DataSet();
                    // Each record's inner XML is read as an element fragment, with DTDs prohibited
                    // and no resolver.
                    XmlTextReader xtr = new XmlTextReader(chNode.InnerXml, XmlNodeType.Element, null);
                    xtr.XmlResolver = null;
                    xtr.DtdProcessing = DtdProcessing.Prohibit;
                    ds.ReadXml(xtr);
                }
            }
        }
        #endregion clockMenu Xml Actions

        /// <summary>
        /// This handler takes no action and leaves e.Cancel unset, so the menu opens normally.
        /// </summary>
        private void contextMenuStripCPNT_Opening(object sender, CancelEventArgs e) {

        }
    }
}
