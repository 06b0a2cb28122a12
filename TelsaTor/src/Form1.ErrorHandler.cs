/*
 * Event handlers on the main form for several tabs: choosing a folder path for a tool strip text
 * box, opening error log files in a viewer, editing an XML tree through a context menu, keeping a
 * globals grid in step with the PDC_GLOB table, and loading and editing two error-handler grids
 * whose rows live in PRCSERRHNDLR and RECORDERRHNDLR. Most database handlers open a SqlConnection
 * from CString or connectionstr.Text, run one parameterized command and dispose it, so each edit
 * is written at once and not batched. Grid handlers read cells by column position, so they depend
 * on the column order fixed by the fill queries, where column 0 is the hidden ID. Combo cells in
 * both error-handler grids write a changed Condition or Action through one shared
 * SelectedIndexChanged handler, which picks the table by the grid's Name. Timer, pending and
 * service handlers pass work to other form methods and then refresh grids or status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Sockets;
using System.Resources;
using System.Security.Authentication;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Web.Services3;
using Microsoft.Win32;
using TelsaTor;
using TelsaTor.Properties;
using SAP.Middleware.Connector;
using ScintillaNET;

namespace TelsaTor
{
    public partial class Form1 : Form
    {
        #region CPNToutKSBFONL TEXT DOUBLE CLICK - KRONOS FOUNDATION PATH

        /// <summary>
        /// Lets the user pick a folder for the tool strip text box by double-clicking it. The
        /// dialog opens at the path already in the box.
        /// </summary>
        private void toolStripCPNToutKRONOSfonl_DoubleClick(object sender, EventArgs e)
        {
            var strPath = toolStripCPNToutKRONOSfonl.Text;
            var fbd = new FolderBrowserDialog();
            fbd.SelectedPath = strPath;
            var result = fbd.ShowDialog();
            // On Cancel strPath keeps the old text, so the next line writes the same text back.
            // The empty test only skips a write when the box was empty and no folder was chosen.
            if (result == DialogResult.OK) strPath = fbd.SelectedPath;
            if (strPath != "") toolStripCPNToutKRONOSfonl.Text = strPath;
        }

        #endregion CPNToutKSBFONL TEXT DOUBLE CLICK - KRONOS FOUNDATION PATH

        #region FIELD SCRIPT ERROR LOG BUTTON CLICK EVENT

        /// <summary>
        /// Opens the field script error log in a viewer that is not modal. If the file is gone, the
        /// button is hidden, so a button left over from an earlier check goes away on its first
        /// click. Example: workingFolder "C:\Work" gives the path C:\Work\FieldScriptError.txt.
        /// </summary>
        private void buttonScriptErrorLog_Click(object sender, EventArgs e)
        {
            if (File.Exists(workingFolder.Text + "\\FieldScriptError.txt"))
            {
                var FLV = new LogFileViewer(workingFolder.Text + "\\FieldScriptError.txt", "Field Script Errors");
                FLV.Show();
                // Show returns at once, so checkErrorLogs runs while the viewer is still open.
                checkErrorLogs();
            }
            else
            {
                buttonScriptErrorLog.Visible = false;
            }
        }

        #endregion FIELD SCRIPT ERROR LOG BUTTON CLICK EVENT

        #region TRANSLATION ERROR LOG BUTTON CLICK EVENT

        /// <summary>
        /// Same pattern as the field script log button, for TranslationError.txt in the working
        /// folder.
        /// </summary>
        private void buttonTranslationErrorLog_Click(object sender, EventArgs e)
        {
            if (File.Exists(workingFolder.Text + "\\TranslationError.txt"))
            {
                var FLV = new LogFileViewer(workingFolder.Text + "\\TranslationError.txt", "Translation Errors");
                FLV.Show();
                checkErrorLogs();
            }
            else
            {
                buttonTranslationErrorLog.Visible = false;
            }
        }

        #endregion TRANSLATION ERROR LOG BUTTON CLICK EVENT

        #region INI XML MENU EVENTS

        /// <summary>
        /// Shows the tree's context menu only on a right-click over a node; a right-click on empty
        /// space does nothing. e.X and e.Y are client coordinates, so the same point serves both to
        /// find the node and to place the menu.
        /// </summary>
        private void treeINITXml_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var point = new Point(e.X, e.Y);
                var selectedNode = treeINITXml.GetNodeAt(point);
                if (selectedNode != null)
                {
                    // The node under the cursor is selected only while the menu is shown, then the
                    // earlier selection is put back once the chosen action has run.
                    m_OldSelectNodeClock = treeINITXml.SelectedNode;
                    treeINITXml.SelectedNode = selectedNode;
                    ToolStripDropDownClosedEventHandler onClosed = null;
                    onClosed = (s, a) =>
                    {
                        // The handler unhooks itself first, so each menu opening adds exactly one
                        // handler and repeated right-clicks do not pile up restores.
                        contextMenutreeINITXml.Closed -= onClosed;
                        // Deferring with BeginInvoke lets the menu item's Click handler, which
                        // reads SelectedNode, run against the right-clicked node before the old
                        // selection returns.
                        BeginInvoke((Action)(() =>
                        {
                            // A node deleted by the chosen action has a null TreeView, so it is
                            // not restored; the selection is then left as the tree set it. A null
                            // old selection is restored as no selection.
                            if (m_OldSelectNodeClock == null || m_OldSelectNodeClock.TreeView == treeINITXml)
                                treeINITXml.SelectedNode = m_OldSelectNodeClock;
                            // Cleared so the next menu opening starts with no saved node.
                            m_OldSelectNodeClock = null;
                        }));
                    };
                    contextMenutreeINITXml.Closed += onClosed;
                    contextMenutreeINITXml.Show(treeINITXml, point);
                }
            }
        }

        /// <summary>
        /// Cursor.Position is in screen coordinates, so it is converted to the tree's client
        /// coordinates before the lookup. With no node or no Tag under the cursor, the label keeps
        /// its previous text.
        /// </summary>
        private void treeINITXml_MouseHover(object sender, EventArgs e)
        {
            // The hovered node's kind, name and value, as its tag holds them.
            TreeNode node = treeINITXml.GetNodeAt(treeINITXml.PointToClient(Cursor.Position));
            if (node != null && node.Tag != null)
            {
                toolStripStatusLabel1.Text = node.Tag.ToString();
            }
        }

        /// <summary>
        /// Adds a child element under the selected node. It relies on SelectedNode being set; the
        /// right-click handler sets it before the menu shows.
        /// </summary>
        private void addNodeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            var selectedNode = treeINITXml.SelectedNode;
            var oMyNewNode = new TreeNode();
            oMyNewNode.Text = "NewNode";
            // The Tag holds three comma-separated parts: kind, name and value. A new element is
            // named after its label and has an empty value.
            oMyNewNode.Tag = "ELEMENT,NewNode,";
            selectedNode.Nodes.Add(oMyNewNode);
            // Every tree edit in this group is followed by saveTreeINITXml and ExpandAll, so there
            // is no separate save step and the tree is shown fully open after each change.
            saveTreeINITXml();
            treeINITXml.ExpandAll();
        }

        private void deleteToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            var selectedNode = treeINITXml.SelectedNode;
            if (selectedNode != null)
            {
                // TreeNode.Remove takes the node's whole subtree with it.
                selectedNode.Remove();
                saveTreeINITXml();
                treeINITXml.ExpandAll();
            }
        }

        private void copyNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var selectedNode = treeINITXml.SelectedNode;
            // TreeNode.Clone copies the node together with its subtree, and the copy is not
            // attached to any tree. Later edits to the original do not alter copynode, which stays
            // available for any number of pastes.
            copynode = (TreeNode)selectedNode.Clone();
        }

        private void pasteNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var selectedNode = treeINITXml.SelectedNode;
            // Nothing happens until Copy Node has filled copynode.
            if (copynode == null) return;
            // The node is cloned again on each paste: a TreeNode can have only one parent, so
            // adding copynode itself a second time would fail.
            selectedNode.Nodes.Add((TreeNode)copynode.Clone());
            saveTreeINITXml();
            treeINITXml.ExpandAll();
        }

        private void addAttributeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var selectedNode = treeINITXml.SelectedNode;
            var oMyNewNode = new TreeNode();
            oMyNewNode.Text = "NewAttribute = value";
            // Label in "name = value" form; Tag in the same kind,name,value layout as elements,
            // with kind ATTRIBUTE.
            oMyNewNode.Tag = "ATTRIBUTE,NewAttribute,value";
            selectedNode.Nodes.Add(oMyNewNode);
            saveTreeINITXml();
            treeINITXml.ExpandAll();
        }

        #endregion INI XML MENU EVENTS

        #region TAB PAGE GLOBAL GRID

        /// <summary>
        /// The grid is reloaded from the database each time the Globals tab gets focus.
        /// </summary>
        private void tabPageGlobals_Enter(object sender, EventArgs e)
        {
            fillGLOBGrid();
        }

        /// <summary>
        /// Writes a globals grid edit straight to PDC_GLOB. Cells map by position: 0 ID, 1 FNAM, 2
        /// FVAL, 3 CLNT, 4 ENCRYPT. The row comes from the current cell address; edits to the ID
        /// column and events with no current row are ignored.
        /// </summary>
        private void dataGridViewGLOB_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var dgv = (DataGridView)sender;
            int row, col;
            var pos = dgv.CurrentCellAddress;
            row = pos.Y;
            if (row < 0) return;
            col = dgv.CurrentCellAddress.X;
            if (col == 0) return;
            // Mono's grid reads a row typed into its new row as empty until the row is committed to the table it shows.
            if (row == dgv.NewRowIndex) ((BindingSource)dgv.DataSource).EndEdit();
            // An empty ID marks a row not yet in the table, so it is inserted; any other ID
            // updates that row. Example: a row typed into the new row has ID "" and is inserted,
            // while a row loaded with ID "42" becomes UPDATE ... WHERE ID=42.
            var PID = dgv[0, row].Value.ToString();
            if (PID == "")
            {
                using (var connection = new SqlConnection(CString))
                {
                    connection.Open();
                    var command = connection.CreateCommand();
                    var sql = "INSERT INTO PDC_GLOB (FNAM,FVAL,CLNT,ENCRYPT) VALUES (@FNAM, @FVAL, @CLNT, @ENCRYPT)";
                    command.CommandText = sql;
                    command.Parameters.AddWithValue("@FNAM", dgv[1, row].Value.ToString());
                    // Only the exact text "True" in the ENCRYPT cell turns on encryption; "False",
                    // an empty cell or any other text stores FVAL as typed.
                    if (dgv[4, row].Value.ToString() == "True")
                    {
                        // The trimmed value goes to Security.Encrypt with fixed arguments, and the
                        // result of Security.String2Hex on it is what FVAL stores.
                        var input = dgv[2, row].Value.ToString().Trim();
                        command.Parameters.AddWithValue("@FVAL",
                            Security.String2Hex(Security.Encrypt(input, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2,
                                "IV_PLACEHOLDER16", 256)));
                    }
                    else
                    {
                        // The insert stores FNAM, CLNT and a plain FVAL without trimming, while
                        // the update branch below trims them.
                        command.Parameters.AddWithValue("@FVAL", dgv[2, row].Value.ToString());
                    }

                    command.Parameters.AddWithValue("@CLNT", dgv[3, row].Value.ToString());
                    // ENCRYPT is stored as the cell's text, so the same "True" test applies when
                    // the row is read back.
                    command.Parameters.AddWithValue("@ENCRYPT", dgv[4, row].Value.ToString());
                    command.ExecuteNonQuery();
                }
                // The grid is reloaded so the newly inserted row shows the ID the database
                // assigned. Without this, a further edit on that row would see an empty ID and
                // insert it a second time. It is reloaded once the grid has ended the edit: a new
                // DataSource meanwhile commits the edit again, which raises this handler again. Mono's
                // grid, left with its new row pending, first has it cancelled, else the reload shows
                // the last row blank as its new row.
                BeginInvoke(new MethodInvoker(() => { dgv.CurrentCell = dgv[1, dgv.NewRowIndex]; dgv.CancelEdit(); fillGLOBGrid(); }));
            }
            else
            {
                // Same column mapping and encryption rule as the insert, keyed by the row's ID.
                using (var connection = new SqlConnection(CString))
                {
                    connection.Open();
                    var command = connection.CreateCommand();
                    var sql = "UPDATE PDC_GLOB SET FNAM=@FNAM, FVAL=@FVAL, CLNT=@CLNT, ENCRYPT=@ENCRYPT WHERE ID=@ID";
                    command.CommandText = sql;
                    // The ID goes in as the text shown in column 0.
                    command.Parameters.AddWithValue("@ID", PID);
                    command.Parameters.AddWithValue("@FNAM", dgv[1, row].Value.ToString().Trim());
                    if (dgv[4, row].Value.ToString() == "True")
                    {
                        var input = dgv[2, row].Value.ToString().Trim();
                        command.Parameters.AddWithValue("@FVAL",
                                 Security.String2Hex(Security.Encrypt(input, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256)));
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@FVAL", dgv[2, row].Value.ToString().Trim());
                    }

                    command.Parameters.AddWithValue("@CLNT", dgv[3, row].Value.ToString().Trim());
                    command.Parameters.AddWithValue("@ENCRYPT", dgv[4, row].Value.ToString().Trim());
                    command.ExecuteNonQuery();
                }

                // The grid is reloaded, once the edit has ended, so encrypted values show as stored, not as typed. A new
                // row that Enter left pending as the current row is cancelled first, as above. With none pending the
                // current cell stays put: moving onto the new row would start one.
                BeginInvoke(new MethodInvoker(() => { if (dgv.CurrentRow?.DataBoundItem is DataRowView { IsNew: true }) { dgv.CurrentCell = dgv[1, dgv.NewRowIndex]; dgv.CancelEdit(); } fillGLOBGrid(); }));
            }
        }

        /// <summary>
        /// Database deletion happens in dataGridViewGLOB_UserDeletingRow, before the grid drops the
        /// row; nothing is done here.
        /// </summary>
        private void dataGridViewGLOB_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
        }

        private void dataGridViewGLOB_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// UserDeletingRow fires before the row leaves the grid, so its ID in cell 0 can still be
        /// read. The event is not cancelled, so the grid removes the row after the DELETE. With
        /// several rows selected it fires once per row, giving one DELETE each.
        /// </summary>
        private void dataGridViewGLOB_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            var sDeleteID = e.Row.Cells[0].Value.ToString();
            using (var connection = new SqlConnection(CString))
            {
                connection.Open();
                var command = connection.CreateCommand();
                var sql = "DELETE FROM PDC_GLOB WHERE ID=@ID";
                command.CommandText = sql;
                command.Parameters.AddWithValue("@ID", sDeleteID);
                command.ExecuteNonQuery();
            }
        }

        #endregion TAB PAGE GLOBAL GRID

        #region Email Test

        /// <summary>
        /// Sends one test message to an address the user types. An empty answer stops before
        /// anything is sent.
        /// </summary>
        private void TestEmail()
        {
            var emailTo = InputBox("Enter email address", "Test Email", "");
            if (emailTo == "") return;
            // The subject carries dbServerName.Text, so the test shows which server sent it.
            var strSubject = "Test Email for PDC Gateway server - " + dbServerName.Text;
            var strBody = "Testing 123...";
            // The sender address comes from UtilClass.GetFromGlob under the key EMAIL_FROM.
            // Whatever SendEmail returns is shown to the user as is.
            MessageBox.Show(UtilClass.SendEmail(strSubject, strBody, UtilClass.GetFromGlob("EMAIL_FROM", ""), emailTo.Trim()));
        }

        private void buttonTestEmailNow_Click(object sender, EventArgs e)
        {
            TestEmail();
        }

        #endregion Email Test

        #region ERROR HANDLER

        /// <summary>
        /// Passes the label "Error Handler" and the code "15" to addProcess.
        /// </summary>
        private void errorHandlerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addProcess("Error Handler", "15");
        }

        //populate Error Handler grid
        private void fillErrorHandlerGrid(string PRID)
        {
            // Loads the error-handler rows for a process in two steps: first the PCID of the PRCS
            // row whose ID is PRID, then the PRCSERRHNDLR rows whose PRID equals that PCID.
            // Example: PRID "12" on a PRCS row with PCID "7" loads the handler rows with PRID 7.
            // With several PRCS matches the last one read wins; with none, sPRID stays "" and the
            // second query runs with that.
            if (connectionstr.Text != "")
            {
                var strSQL = "";
                var sPRID = "";
                var connstring = connectionstr.Text;
                var dt = new DataTable();
                using (var sqlConn = new SqlConnection(connstring))
                {
                    sqlConn.Open();
                    strSQL = "Select PCID from PRCS where ID = @ID";
                    using (var myCommand = new SqlCommand(strSQL, sqlConn))
                    {
                        myCommand.Parameters.AddWithValue("@ID", PRID);
                        using (var reader = myCommand.ExecuteReader())
                        {
                            while (reader.Read()) sPRID = reader["PCID"].ToString();
                        }
                    }

                    using (var ad = new SqlDataAdapter(
                               "SELECT ID, ECONDITION, EVALUE, ACTION, EMAILDISTID, EMAILSUBJECT, EMAILBODY FROM PRCSERRHNDLR WHERE PRID = @PRID order by ID",
                               sqlConn))
                    {
                        ad.SelectCommand.Parameters.AddWithValue("@PRID", sPRID);
                        ad.Fill(dt);
                        // Headers are set by index, matching the SELECT's column order; ID stays
                        // in column 0, hidden, because the edit handlers read it there.
                        dataGridViewErrorHandler.DataSource = new BindingSource(dt, null);
                        // Each fill adds one more subscription. The handler unhooks before it
                        // hooks, so the editing combo still ends up with a single
                        // SelectedIndexChanged handler.
                        dataGridViewErrorHandler.EditingControlShowing += dataGridViewErrorHandler_EditingControlShowing;
                        dataGridViewErrorHandler.Columns[1].HeaderText = "Condition";
                        dataGridViewErrorHandler.Columns[2].HeaderText = "Value";
                        dataGridViewErrorHandler.Columns[3].HeaderText = "Action";
                        dataGridViewErrorHandler.Columns[4].HeaderText = "EMail Distribution List";
                        dataGridViewErrorHandler.Columns[5].HeaderText = "EMail Subject";
                        dataGridViewErrorHandler.Columns[6].HeaderText = "EMail Body";
                        dataGridViewErrorHandler.Columns[0].Visible = false;
                    }

                    sqlConn.Close();
                }

                // The bound Condition and Action cells are swapped for combo cells, and each keeps
                // the value it was loaded with. The error-handler Action list offers two choices,
                // EMAILNOW and IGNORE.
                foreach (DataGridViewRow eachrow in dataGridViewErrorHandler.Rows)
                {
                    var cboAction = new DataGridViewComboBoxCell();
                    cboAction.Items.Add("EMAILNOW");
                    cboAction.Items.Add("IGNORE");
                    if (eachrow.Cells[3].Value != null)
                    {
                        var selactCB = eachrow.Cells[3].Value.ToString();
                        cboAction.Value = selactCB;
                    }

                    eachrow.Cells[3] = cboAction;

                    var cboECondition = new DataGridViewComboBoxCell();
                    cboECondition.Items.Add("CONTAINS");
                    cboECondition.Items.Add("DOES NOT CONTAIN");
                    cboECondition.Items.Add("EQUALS");
                    cboECondition.Items.Add("ANY VALUE");
                    if (eachrow.Cells[1].Value != null)
                    {
                        var selactCB = eachrow.Cells[1].Value.ToString();
                        cboECondition.Value = selactCB;
                    }

                    eachrow.Cells[1] = cboECondition;
                }
            }
            else
            {
                // Without a connection string nothing is loaded and the grid keeps its old rows.
                MessageBox.Show("Please Select a server!");
            }
        }

        #endregion ERROR HANDLER

        #region RECORD ERROR HANDLER

        //populate Record Error Handler grid
        private void fillRecordErrorHandlerGrid(string PRID)
        {
            // Same two-step load as fillErrorHandlerGrid, from RECORDERRHNDLR into the record
            // grid: PRCS.PCID for the given ID, then the handler rows with that PRID.
            if (connectionstr.Text != "")
            {
                var strSQL = "";
                var sPRID = "";
                var connstring = connectionstr.Text;
                var dt = new DataTable();
                using (var sqlConn = new SqlConnection(connstring))
                {
                    sqlConn.Open();
                    strSQL = "Select PCID from PRCS where ID = @ID";
                    using (var myCommand = new SqlCommand(strSQL, sqlConn))
                    {
                        myCommand.Parameters.AddWithValue("@ID", PRID);
                        using (var reader = myCommand.ExecuteReader())
                        {
                            while (reader.Read()) sPRID = reader["PCID"].ToString();
                        }
                    }

                    using (var ad = new SqlDataAdapter(
                               "SELECT ID, ECONDITION, EVALUE, ACTION, EMAILDISTID, EMAILSUBJECT, EMAILBODY FROM RECORDERRHNDLR WHERE PRID = @PRID order by ID",
                               sqlConn))
                    {
                        ad.SelectCommand.Parameters.AddWithValue("@PRID", sPRID);
                        ad.Fill(dt);
                        dataGridViewRecordErrorHandler.DataSource = new BindingSource(dt, null);
                        dataGridViewRecordErrorHandler.EditingControlShowing += dataGridViewRecordErrorHandler_EditingControlShowing;
                        dataGridViewRecordErrorHandler.Columns[1].HeaderText = "Condition";
                        dataGridViewRecordErrorHandler.Columns[2].HeaderText = "Value";
                        dataGridViewRecordErrorHandler.Columns[3].HeaderText = "Action";
                        dataGridViewRecordErrorHandler.Columns[4].HeaderText = "EMail Distribution List";
                        dataGridViewRecordErrorHandler.Columns[5].HeaderText = "EMail Subject";
                        dataGridViewRecordErrorHandler.Columns[6].HeaderText = "EMail Body";
                        dataGridViewRecordErrorHandler.Columns[0].Visible = false;
                    }

                    sqlConn.Close();
                }

                // As in the process grid, Condition and Action become combo cells that keep their
                // loaded values. Here the Action list has four choices, adding EMAILCOMBINED and
                // RESET to EMAILNOW and IGNORE.
                foreach (DataGridViewRow eachrow in dataGridViewRecordErrorHandler.Rows)
                {
                    var cboAction = new DataGridViewComboBoxCell();
                    cboAction.Items.Add("EMAILNOW");
                    cboAction.Items.Add("EMAILCOMBINED");
                    cboAction.Items.Add("IGNORE");
                    cboAction.Items.Add("RESET");
                    if (eachrow.Cells[3].Value != null)
                    {
                        var selactCB = eachrow.Cells[3].Value.ToString();
                        cboAction.Value = selactCB;
                    }

                    eachrow.Cells[3] = cboAction;

                    var cboECondition = new DataGridViewComboBoxCell();
                    cboECondition.Items.Add("CONTAINS");
                    cboECondition.Items.Add("DOES NOT CONTAIN");
                    cboECondition.Items.Add("EQUALS");
                    cboECondition.Items.Add("ANY VALUE");
                    if (eachrow.Cells[1].Value != null)
                    {
                        var selactCB = eachrow.Cells[1].Value.ToString();
                        cboECondition.Value = selactCB;
                    }

                    eachrow.Cells[1] = cboECondition;
                }
            }
            else
            {
                MessageBox.Show("Please Select a server!");
            }
        }

        #endregion RECORD ERROR HANDLER

        #region ERROR HANDLER DATAGRID EVENTS

        /// <summary>
        /// EditingControlShowing fires each time a cell starts editing, and the grid reuses one
        /// editing control across cells. Removing before adding keeps exactly one
        /// SelectedIndexChanged handler on it. Text cells give a TextBox, so the cast yields null
        /// and nothing is hooked.
        /// </summary>
        private void dataGridViewErrorHandler_EditingControlShowing(object sender,
            DataGridViewEditingControlShowingEventArgs e)
        {
            var combo = e.Control as ComboBox;
            if (combo != null)
            {
                combo.SelectedIndexChanged -= ComboBox_SelectedIndexChanged;
                combo.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Same hooking as the process grid; both grids share ComboBox_SelectedIndexChanged.
        /// </summary>
        private void dataGridViewRecordErrorHandler_EditingControlShowing(object sender,
            DataGridViewEditingControlShowingEventArgs e)
        {
            var combo = e.Control as ComboBox;
            if (combo != null)
            {
                combo.SelectedIndexChanged -= ComboBox_SelectedIndexChanged;
                combo.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Saves a combo choice as soon as it is picked, not when the edit ends. The column comes
        /// from the grid's current cell and the ID from column 0 of the editing row. Only columns 1
        /// (Condition) and 3 (Action) are written, and the grid's Name decides the table. Example:
        /// choosing RESET in the record grid's Action cell runs UPDATE RECORDERRHNDLR SET
        /// ACTION='RESET' for that row's ID.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cb = (DataGridViewComboBoxEditingControl)sender;
            var dgv = cb.EditingControlDataGridView;
            var RowNumber = cb.EditingControlRowIndex;
            var iCol = dgv.CurrentCell.ColumnIndex;
            // SelectedIndexChanged also fires while the editing control is loaded with the cell's
            // own value; comparing with the cell's stored value skips that write, so only a real
            // change reaches the database.
            if (dgv[iCol, RowNumber].Value.ToString() != cb.Text && cb.Text != null)
            {
                var sERRID = dgv[0, RowNumber].Value.ToString();
                using (var sqlConn = new SqlConnection(CString))
                {
                    sqlConn.Open();
                    // A grid with any other Name falls through both blocks and nothing is written,
                    // though a connection is still opened.
                    if (dgv.Name == "dataGridViewErrorHandler")
                    {
                        if (iCol == 1)
                        {
                            var sql = "UPDATE PRCSERRHNDLR SET ECONDITION=@ECONDITION WHERE ID=@ID";
                            using (var command = new SqlCommand(sql, sqlConn))
                            {
                                command.Parameters.AddWithValue("@ID", sERRID);
                                command.Parameters.AddWithValue("@ECONDITION", cb.Text);
                                command.ExecuteNonQuery();
                            }
                        }

                        if (iCol == 3)
                        {
                            var sql = "UPDATE PRCSERRHNDLR SET ACTION=@ACTION WHERE ID=@ID";
                            using (var command = new SqlCommand(sql, sqlConn))
                            {
                                command.Parameters.AddWithValue("@ID", sERRID);
                                command.Parameters.AddWithValue("@ACTION", cb.Text);
                                command.ExecuteNonQuery();
                            }
                        }
                    }

                    if (dgv.Name == "dataGridViewRecordErrorHandler")
                    {
                        if (iCol == 1)
                        {
                            var sql = "UPDATE RECORDERRHNDLR SET ECONDITION=@ECONDITION WHERE ID=@ID";
                            using (var command = new SqlCommand(sql, sqlConn))
                            {
                                command.Parameters.AddWithValue("@ID", sERRID);
                                command.Parameters.AddWithValue("@ECONDITION", cb.Text);
                                command.ExecuteNonQuery();
                            }
                        }

                        if (iCol == 3)
                        {
                            var sql = "UPDATE RECORDERRHNDLR SET ACTION=@ACTION WHERE ID=@ID";
                            using (var command = new SqlCommand(sql, sqlConn))
                            {
                                command.Parameters.AddWithValue("@ID", sERRID);
                                command.Parameters.AddWithValue("@ACTION", cb.Text);
                                command.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the multiline editor modally and returns the edited text only on OK. Any other
        /// result returns defaultValue unchanged, so callers that compare against the original see
        /// no change and write nothing.
        /// </summary>
        private string EditMultiLineField(string prompt, string title, string defaultValue)
        {
            var dlg = new MultiLineFieldEdit();
            dlg.FormPrompt = prompt;
            dlg.FormCaption = title;
            dlg.DefaultValue = defaultValue;
            dlg.ShowDialog();
            var instring = defaultValue;
            if (dlg.DialogResult == DialogResult.OK)
                instring = dlg.InputResponse;
            dlg.Close();
            return instring;
        }

        /// <summary>
        /// Edits the process error-handler text columns in a dialog and not in the cell: 2 Value, 4
        /// distribution list, 5 subject, 6 body. Each write is trimmed and goes to PRCSERRHNDLR by
        /// the row's ID.
        /// </summary>
        private void dataGridViewErrorHandler_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row arrive with RowIndex -1 and are skipped.
            if (e.RowIndex >= 0)
            {
                var sERRID = dataGridViewErrorHandler[0, e.RowIndex].Value.ToString();
                //click on Error Value
                if (e.ColumnIndex == 2)
                {
                    var origEVAL = dataGridViewErrorHandler[2, e.RowIndex].Value.ToString();
                    var sVAL = EditMultiLineField(
                        "Error value returned by previous process \n Could be all or part of message. ",
                        "Error message value", origEVAL);
                    // Both sides are trimmed before the compare, so a change in leading or
                    // trailing spaces alone is not written. Example: "Timeout" edited to "Timeout
                    // " compares equal.
                    if (sVAL.Trim() != origEVAL.Trim())
                    {
                        using (var sqlConn = new SqlConnection(CString))
                        {
                            sqlConn.Open();
                            var sql = "UPDATE PRCSERRHNDLR SET EVALUE=@EVALUE WHERE ID=@ID";
                            using (var command = new SqlCommand(sql, sqlConn))
                            {
                                command.Parameters.AddWithValue("@ID", sERRID);
                                command.Parameters.AddWithValue("@EVALUE", sVAL.Trim());
                                command.ExecuteNonQuery();
                            }
                        }

                        // The cell is set from the same trimmed text after the database write, so
                        // the grid matches the table without a reload.
                        dataGridViewErrorHandler[2, e.RowIndex].Value = sVAL.Trim();
                    }
                }

                //click on Email Distribution List
                if (e.ColumnIndex == 4)
                {
                    var origEDIST = dataGridViewErrorHandler[4, e.RowIndex].Value.ToString();
                    var sEDIST = EditMultiLineField("Email Distribution list \n Use semicolon between email adresses. ",
                        "Modify Email Distribution", origEDIST);
                    // Same compare-then-write pattern for the distribution list; addresses are
                    // kept as one semicolon-separated string.
                    if (sEDIST.Trim() != origEDIST.Trim())
                    {
                        using (var sqlConn = new SqlConnection(CString))
                        {
                            sqlConn.Open();
                            var sql = "UPDATE PRCSERRHNDLR SET EMAILDISTID=@EMAILDISTID WHERE ID=@ID";
                            using (var command = new SqlCommand(sql, sqlConn))
                            {
                                command.Parameters.AddWithValue("@ID", sERRID);
                                command.Parameters.AddWithValue("@EMAILDISTID", sEDIST.Trim());
                                command.ExecuteNonQuery();
                            }
                        }

                        dataGridViewErrorHandler[4, e.RowIndex].Value = sEDIST.Trim();
                    }
                }

                //click on Email Subject
                if (e.ColumnIndex == 5)
                {
                    var origESUB = dataGridViewErrorHandler[5, e.RowIndex].Value.ToString();
                    var sESUB = EditMultiLineField(
                        "Email Subject Line \n Use [SERVERNAME] for place holder. ",
                        "Modify Email Subject Line", origESUB);
                    // Same pattern for the subject. The [SERVERNAME] marker from the prompt is
                    // stored as typed.
                    if (sESUB.Trim() != origESUB.Trim())
                    {
                        using (var sqlConn = new SqlConnection(CString))
                        {
                            sqlConn.Open();
                            var sql = "UPDATE PRCSERRHNDLR SET EMAILSUBJECT=@EMAILSUBJECT WHERE ID=@ID";
                            using (var command = new SqlCommand(sql, sqlConn))
                            {
                                command.Parameters.AddWithValue("@ID", sERRID);
                                command.Parameters.AddWithValue("@EMAILSUBJECT", sESUB.Trim());
                                command.ExecuteNonQuery();
                            }
                        }

                        dataGridViewErrorHandler[5, e.RowIndex].Value = sESUB.Trim();
                    }
                }

                //click on Email Body
                if (e.ColumnIndex == 6)
                {
                    var origEBDY = dataGridViewErrorHandler[6, e.RowIndex].Value.ToString();
                    var sEBDY = EditMultiLineField(
                        "Email Body \n Use [ERROR MESSAGE] for place holder. ",
                        "Modify Email Body", origEBDY);
                    // Same pattern for the body. The [ERROR MESSAGE] marker from the prompt is
                    // stored as typed.
                    if (sEBDY.Trim() != origEBDY.Trim())
                    {
                        using (var sqlConn = new SqlConnection(CString))
                        {
                            sqlConn.Open();
                            var sql = "UPDATE PRCSERRHNDLR SET EMAILBODY=@EMAILBODY WHERE ID=@ID";
                            using (var command = new SqlCommand(sql, sqlConn))
                            {
                                command.Parameters.AddWithValue("@ID", sERRID);
                                command.Parameters.AddWithValue("@EMAILBODY", sEBDY.Trim());
                                command.ExecuteNonQuery();
                            }
                        }

                        dataGridViewErrorHandler[6, e.RowIndex].Value = sEBDY.Trim();
                    }
                }
            }
        }

        #endregion ERROR HANDLER DATAGRID EVENTS

        #region RECORD ERROR HANDLER DATAGRID EVENTS

        /// <summary>
        /// The record error-handler grid has no dialog editing on click; its combo cells are saved
        /// through ComboBox_SelectedIndexChanged.
        /// </summary>
        private void dataGridViewRecordErrorHandler_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        #endregion RECORD ERROR HANDLER DATAGRID EVENTS

        #region LATEST RESULTS

        private void latestResultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The process ID and description are read from tool strip items by name, so both must
            // exist in toolStripProcess.
            var sPRID = toolStripProcess.Items["toolStripProcessID"].Text;
            var sDSCR = toolStripProcess.Items["toolStripTextBoxProcessDSCR"].Text;
            var PRL = new PRIDLog
            {
                PRIDValue = sPRID,
                FormCaption = "Process Results for " + sDSCR + " PRID:" + sPRID
            };
            // The results window is shown without blocking and is owned by this form.
            PRL.Show(this);
        }

        #endregion LATEST RESULTS

        #region DATABASE QUERY DOUBLE CLICK EVENTS

        /// <summary>
        /// Runs the inbound query text in an SQL viewer and offers to keep any change made there.
        /// The location text "[gateway CS]" means the form's own CString; any other text is used as
        /// the connection string itself.
        /// </summary>
        private void toolStripCPNTinDBdscr_DoubleClick(object sender, EventArgs e)
        {
            var SQV = new SQLViewer();
            SQV.SQLValue = toolStripCPNTinDBdscr.Text;
            SQV.FormCaption = "Inbound Database Query Results";
            if (toolStripCPNTinDBcloc.Text == "[gateway CS]")
                SQV.CString = CString;
            else
            {
                SQV.CString = toolStripCPNTinDBcloc.Text;
            }
            SQV.ShowDialog();
            var instring = SQV.SQLValue;
            // The text box changes only if the query text differs and the user answers Yes.
            // Closing the viewer with the text as it was asks nothing.
            if (instring != toolStripCPNTinDBdscr.Text)
            {
                var message = "";
                var cap = "PDC Gateway";
                var buttons = MessageBoxButtons.YesNo;
                message = "Do you want to change the SQL Query string?";
                var result = MessageBox.Show(message, cap, buttons);
                if (result == DialogResult.Yes)
                {
                    toolStripCPNTinDBdscr.Text = instring;
                }
            }
        }

        /// <summary>
        /// Same flow as the inbound query, for the outbound query text and its location box.
        /// </summary>
        private void toolStripCPNToutDBdscr_DoubleClick(object sender, EventArgs e)
        {
            var SQV = new SQLViewer();
            SQV.SQLValue = toolStripCPNToutDBdscr.Text;
            SQV.FormCaption = "Outbound Database Query Results";
            if (toolStripCPNToutDBcloc.Text == "[gateway CS]")
                SQV.CString = CString;
            else
            {
                SQV.CString = toolStripCPNToutDBcloc.Text;
            }
            SQV.ShowDialog();
            var instring = SQV.SQLValue;
            if (instring != toolStripCPNToutDBdscr.Text)
            {
                var message = "";
                var cap = "PDC Gateway";
                var buttons = MessageBoxButtons.YesNo;
                message = "Do you want to change the SQL Query string?";
                var result = MessageBox.Show(message, cap, buttons);
                if (result == DialogResult.Yes)
                {
                    toolStripCPNToutDBdscr.Text = instring;
                }
            }
        }

        #endregion DATABASE QUERY DOUBLE CLICK EVENTS

        #region Connection

        private void connectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        #endregion Connection

        #region SAVE BUTTON

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
        }

        #endregion SAVE BUTTON

        #region COMBOSCRIPT CHANGE EVENT

        /// <summary>
        /// Saves the script language chosen in the combo to the CCSI row whose ID is in
        /// toolStripTextBoxScriptID. Text maps to codes VBScript 1, VB.NET 4, C# 5; any other text
        /// stores 0. SelectedIndexChanged also fires on changes made in code, so setting the combo
        /// when a script loads writes LANG back as well.
        /// </summary>
        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var mylang = "0";
            switch (toolStripScript.Items["toolStripComboBox1"].Text.ToString().Trim())
            {
                case "VBScript":
                    mylang = "1";
                    break;
                case "VB.NET":
                    mylang = "4";
                    break;
                case "C#":
                    mylang = "5";
                    break;
            }

            var connstring = connectionstr.Text;
            using (var sqlConn = new SqlConnection(connstring))
            {
                sqlConn.Open();
                var inpstring = "Update CCSI SET LANG = @LANG WHERE ID=@ID";
                using (var myCommand = new SqlCommand(inpstring, sqlConn))
                {
                    myCommand.Parameters.AddWithValue("@ID", toolStripScript.Items["toolStripTextBoxScriptID"].Text);
                    myCommand.Parameters.AddWithValue("@LANG", mylang);
                    myCommand.ExecuteNonQuery();
                }
            }
        }

        #endregion COMBOSCRIPT CHANGE EVENT

        #region IDOC UPLOAD

        private void iDOCUploadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Adding an IDOC upload process is left to addIDOCUpProcess.
            addIDOCUpProcess();
        }

        #endregion IDOC UPLOAD

        #region TIMER PAGE EVENTS

        /// <summary>
        /// Column 4 saves the thread row through updateTHRD. EditedFormattedValue is read for the
        /// two check boxes because, while CellContentClick runs, a check box's new state is not yet
        /// committed to Value. Checked becomes "1" and unchecked "0".
        /// </summary>
        private void dataGridViewTHRD_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 4)
            {
                var thrd = dataGridViewTHRD["THRD_THRD", e.RowIndex].Value.ToString();
                var prid = dataGridViewTHRD["THRD_PRID", e.RowIndex].Value.ToString();
                var dscr = dataGridViewTHRD["THRD_DSCR", e.RowIndex].Value.ToString();
                var actv = Convert.ToBoolean(dataGridViewTHRD["THRD_ACTV", e.RowIndex].EditedFormattedValue) ? "1" : "0";
                var rung = Convert.ToBoolean(dataGridViewTHRD["THRD_RUNG", e.RowIndex].EditedFormattedValue) ? "1" : "0";
                updateTHRD(prid, dscr, rung, actv, thrd);
            }

            // Column 5 removes the thread's pending entries through deleteTHRDfromPEND, then
            // reloads only the pending grid.
            if (e.ColumnIndex == 5)
            {
                var thrd = dataGridViewTHRD["THRD_THRD", e.RowIndex].Value.ToString();
                deleteTHRDfromPEND(thrd);
                populatePENDGrid();
            }
        }

        /// <summary>
        /// Reloads the timer, thread and pending grids, in that order.
        /// </summary>
        private void buttonRefreshTimerPage_Click(object sender, EventArgs e)
        {
            populateTIMRGrid();
            populateTHRDGrid();
            populatePENDGrid();
        }

        private void tabPage2_Enter(object sender, EventArgs e)
        {
            // Refreshes only when a connection string is set, so entering the tab with no server
            // chosen leaves the grids alone.
            if (connectionstr.Text != "")
            {
                buttonRefreshTimerPage_Click(sender, e);
            }
        }

        #endregion TIMER PAGE EVENTS

        #region PEND EVENTS

        /// <summary>
        /// Column 7 deletes the pending entry by its PEND_ID and then reloads the pending grid.
        /// </summary>
        private void dataGridViewPEND_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 7)
            {
                var pend = dataGridViewPEND["PEND_ID", e.RowIndex].Value.ToString();
                deletePEND(pend);
                populatePENDGrid();
            }
        }

        #endregion PEND EVENTS

        #region Process Script ERROR LOG BUTTON CLICK EVENT

        /// <summary>
        /// Same pattern as the other log buttons, for ProcessScriptError.txt in the working folder.
        /// </summary>
        private void buttonProcessScriptErrorLog_Click(object sender, EventArgs e)
        {
            if (File.Exists(workingFolder.Text + "\\ProcessScriptError.txt"))
            {
                var FLV = new LogFileViewer(workingFolder.Text + "\\ProcessScriptError.txt", "Process Script Errors");
                FLV.Show();
                checkErrorLogs();
            }
            else
            {
                buttonProcessScriptErrorLog.Visible = false;
            }
        }

        #endregion Process Script ERROR LOG BUTTON CLICK EVENT

        #region Script Compile ERROR LOG BUTTON CLICK EVENT

        /// <summary>
        /// Same pattern, for ScriptCompileError.txt; the button is hidden when the file no longer
        /// exists.
        /// </summary>
        private void buttonScriptCompileErrorLog_Click(object sender, EventArgs e)
        {
            if (File.Exists(workingFolder.Text + "\\ScriptCompileError.txt"))
            {
                var FLV = new LogFileViewer(workingFolder.Text + "\\ScriptCompileError.txt", "Script Compile Errors");
                FLV.Show();
                checkErrorLogs();
            }
            else
            {
                buttonScriptCompileErrorLog.Visible = false;
            }
        }

        #endregion Script Compile ERROR LOG BUTTON CLICK EVENT

        #region Test Service Menu

        /// <summary>
        /// The start, stop and restart items act on the service named GatewayServer, passing 30000
        /// to the service helper. Each then calls checkServiceStatus, so the shown status follows
        /// the action.
        /// </summary>
        private void startToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartService("GatewayServer", 30000);
            checkServiceStatus();
        }

        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StopService("GatewayServer", 30000);
            checkServiceStatus();
        }

        private void restartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RestartService("GatewayServer", 30000);
            checkServiceStatus();
        }
        #endregion
    }
}
