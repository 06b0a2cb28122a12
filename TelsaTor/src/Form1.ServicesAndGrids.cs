/*
 * Runs the main window's service controls and data grids. Menu handlers start, stop or restart
 * named Windows services through ServiceController, then re-check their status. The grid handlers
 * load rows from SQL tables and pass single-cell edits to UtilClass.updateField and deletions to
 * UtilClass.deleteRecord, each keyed by the row's GWID. They also fill a column-picker submenu
 * from INFORMATION_SCHEMA. Handlers share form state: CurrentDGV names the grid whose context menu
 * was last opened, GUIAdmin gates edits to the error grids, and connectionstr supplies the
 * connection string. The tab strip is owner drawn, and its tabs can be reordered by dragging one
 * over another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaTor
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Starts the service and blocks the UI thread until it reports Running or the timeout
        /// passes. A failure to start lands in the catch, as does the wait running out, since
        /// WaitForStatus then throws a timeout exception. The catch only shows a message, so the
        /// caller gets no result and cannot tell success from failure.
        /// </summary>
        public  void StartService(string serviceName, int timeoutMilliseconds)
        {
            System.ServiceProcess.ServiceController service = new System.ServiceProcess.ServiceController(serviceName);
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);
                // The wait cursor covers the blocking wait and is set back only after the service
                // reached the target status.
                Cursor.Current = Cursors.WaitCursor;
                service.Start();
                service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, timeout);
                Cursor.Current = Cursors.Default;

            }
            catch
            {
                // Every exception ends here, including an unknown service name, missing rights or
                // the wait timing out.
                MessageBox.Show("Error Starting Service -- See Windows Application Event Log - PDC Gateway Log");
            }
        }

        /// <summary>
        /// Mirrors StartService: it stops the service and blocks until Stopped or the timeout, with
        /// every failure reported by one message box.
        /// </summary>
        public  void StopService(string serviceName, int timeoutMilliseconds)
        {
            System.ServiceProcess.ServiceController service = new System.ServiceProcess.ServiceController(serviceName);
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);
                Cursor.Current = Cursors.WaitCursor;
                service.Stop();
                service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, timeout);
                Cursor.Current = Cursors.Default;
            }
            catch
            {
                MessageBox.Show("Error Stopping Service -- See Windows Application Event Log - PDC Gateway Log");
            }
        }

        /// <summary>
        /// Stops and then starts the service within one overall time budget, rather than giving
        /// each step the full timeout.
        /// </summary>
        public  void RestartService(string serviceName, int timeoutMilliseconds)
        {
            System.ServiceProcess.ServiceController service = new System.ServiceProcess.ServiceController(serviceName);
            try
            {
                int millisec1 = Environment.TickCount;
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                Cursor.Current = Cursors.WaitCursor;
                service.Stop();
                service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, timeout);

                // count the rest of the timeout
                int millisec2 = Environment.TickCount;
                // The start wait gets only what the stop left over. Example: with 30000 ms and a
                // stop that took 12000 ms by TickCount, the start wait is 18000 ms.
                timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds - (millisec2 - millisec1));

                // Start is issued only after the stop wait returned; if that wait timed out, the
                // exception skips the start entirely.
                service.Start();
                service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, timeout);
                Cursor.Current = Cursors.Default;
            }
            catch
            {
                MessageBox.Show("Error Restarting Service -- See Windows Application Event Log - PDC Gateway Log");
            }
        }

        /// <summary>
        /// Each status icon click runs the same checkServiceStatus call, with nothing passed to
        /// tell which icon was clicked.
        /// </summary>
        private void pictureBoxGWService_Click(object sender, EventArgs e)
        {
            checkServiceStatus();
        }

        private void pictureBoxIDOCService_Click(object sender, EventArgs e)
        {
            checkServiceStatus();
        }

        private void pictureBoxPunchService_Click(object sender, EventArgs e)
        {
            checkServiceStatus();
        }

        private void pictureBoxSimService_Click(object sender, EventArgs e)
        {
            checkServiceStatus();
        }

        /// <summary>
        /// Menu item numbers do not follow the service. GatewayIDOCReceiver uses start 1, stop 2
        /// and restart 2, GatewayClockCom uses start 2, stop 1 and restart 1, and
        /// GatewayClockSimulator uses 3 for all three. Each handler waits up to 30 seconds and then
        /// re-checks status. The re-check runs even when the action failed, because the service
        /// helpers catch their own errors.
        /// </summary>
        private void startToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            StartService("GatewayIDOCReceiver", 30000);
            checkServiceStatus();
        }

        private void stopToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            StopService("GatewayIDOCReceiver", 30000);
            checkServiceStatus();
        }

        private void restartToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            RestartService("GatewayIDOCReceiver", 30000);
            checkServiceStatus();
        }

        private void startToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            StartService("GatewayClockCom", 30000);
            checkServiceStatus();
        }

        private void stopToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            StopService("GatewayClockCom", 30000);
            checkServiceStatus();

        }

        private void restartToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            RestartService("GatewayClockCom", 30000);
            checkServiceStatus();
        }

        private void startToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            StartService("GatewayClockSimulator", 30000);
            checkServiceStatus();
        }

        private void stopToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            StopService("GatewayClockSimulator", 30000);
            checkServiceStatus();
        }

        private void restartToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            RestartService("GatewayClockSimulator", 30000);
            checkServiceStatus();
        }

        /// <summary>
        /// Buttons 7 and 9 open the same download log view, and 8 and 10 the same upload log view.
        /// Each click creates a new non-modal window owned by this form.
        /// </summary>
        private void button7_Click_1(object sender, EventArgs e)
        {
            CLOCKCOMLOG f = new CLOCKCOMLOG("PPDNLOG","SAP Download Log");
            f.Show(this);

        }

        private void button8_Click(object sender, EventArgs e)
        {
            CLOCKCOMLOG f = new CLOCKCOMLOG("PPUPLOG","SAP Upload Log");
            f.Show(this);
        }

        private void button9_Click(object sender, EventArgs e)
        {
            CLOCKCOMLOG f = new CLOCKCOMLOG("PPDNLOG","SAP Download Log");
            f.Show(this);
        }

        private void button10_Click(object sender, EventArgs e)
        {
            CLOCKCOMLOG f = new CLOCKCOMLOG("PPUPLOG","SAP Upload Log");
            f.Show(this);
        }

        private void yesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The marker text is appended to the node's label; the Contains test keeps a second
            // click from appending it twice.
            if (treeViewOB.SelectedNode.Text.Contains(" *** KEY FIELD ***")) return;
            treeViewOB.SelectedNode.Text = treeViewOB.SelectedNode.Text + " *** KEY FIELD ***";
        }

        private void noToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Replace removes every occurrence of the marker and leaves a label without one
            // unchanged.
            treeViewOB.SelectedNode.Text = treeViewOB.SelectedNode.Text.Replace(" *** KEY FIELD ***", "");
        }

        /// <summary>
        /// Draws each tab header itself, filling it with the page's back color and writing its text
        /// in the page's fore color.
        /// </summary>
        private void tabControl1_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabPage page = tabControl1.TabPages[e.Index];
            e.Graphics.FillRectangle(new SolidBrush(page.BackColor), e.Bounds);
            Rectangle paddedBounds = e.Bounds;
            // Text on the selected tab sits 2 pixels higher and on the others 1 pixel lower, all
            // shifted 1 pixel right, so the selected tab's text looks raised.
            int yOffset = (e.State == DrawItemState.Selected) ? -2 : 1;
            paddedBounds.Offset(1, yOffset);
            TextRenderer.DrawText(e.Graphics, page.Text, Font, paddedBounds, page.ForeColor);
        }

        private void configureConnectionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog closes, so the connection list is reloaded only
            // after the user is done with it.
            Form f = new Connections();
            f.ShowDialog(this);
            LoadConnectionStrings();
        }

        private void contextMenuStripGridConfig_Opening(object sender, CancelEventArgs e)
        {

        }

        private void editColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog receives the grid name stored by the last right-click handler, so it
            // edits whichever grid opened the context menu.
            Form f = new TelsaTor.GridViewConfigure(CurrentDGV, CString);
            f.ShowDialog(this);
        }

        /// <summary>
        /// Right-click on an error grid, for admins only. It records this grid as current and fills
        /// the column submenu with every column of the backing table, since null excludes nothing.
        /// It then opens the menu at the click point. The three handlers below repeat this for
        /// their own tables.
        /// </summary>
        private void dataGridViewPPDownErrors_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (GUIAdmin == false) return;
                CurrentDGV = dataGridViewPPDownErrors.Name;
                showAvailableFields("PPCC2RECORDER", null, "dataGridViewPPDownErrors");
                contextMenuStripGridConfig.Show(dataGridViewPPDownErrors, e.X, e.Y);
            }
        }

        private void dataGridViewPMDownErrors_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (GUIAdmin == false) return;
                CurrentDGV = dataGridViewPMDownErrors.Name;
                showAvailableFields("OPERA3", null, "dataGridViewPMDownErrors");
                contextMenuStripGridConfig.Show(dataGridViewPMDownErrors, e.X, e.Y);
            }
        }

        private void dataGridViewPPUpErrors_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (GUIAdmin == false) return;
                CurrentDGV = dataGridViewPPUpErrors.Name;
                showAvailableFields("PPCC2PRETTICKET", null, "dataGridViewPPUpErrors");
                contextMenuStripGridConfig.Show(dataGridViewPPUpErrors, e.X, e.Y);
            }
        }

        private void dataGridViewPMUpErrors_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
            if (GUIAdmin == false) return;
                CurrentDGV = dataGridViewPMUpErrors.Name;
                showAvailableFields("PM_Confirmations", null, "dataGridViewPMUpErrors");
                contextMenuStripGridConfig.Show(dataGridViewPMUpErrors, e.X, e.Y);
            }
        }
        private string insertRecordWithGWID(string Table, string FieldName, string FieldValue)
        {
            string GWID = "";
            try
            {
                string sql;
                string connectionString = connectionstr.Text;
                //insert new record
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                {
                    conn.Open();
                    sql = "INSERT INTO " + Table + " (" + FieldName + ") OUTPUT INSERTED.GWID VALUES (@" + FieldName + ")  ";
                    using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sql, conn))
                    {
                        command.Parameters.AddWithValue("@" + FieldName, FieldValue);
                        // ExecuteScalar returns the first column of the first row, which here is
                        // the single OUTPUT value.
                        GWID = command.ExecuteScalar().ToString();
                    }
                }
            }
            catch (Exception p)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = p.Message;
                return "0";
            }
            return GWID;
        }

        /// <summary>
        /// Sends the edited cell of an error grid to UtilClass.updateField, keyed by the row's GWID
        /// and the column name. Edits by non-admins stay in the grid only. The position comes from
        /// CurrentCellAddress, which is (-1,-1) when there is no current cell; the Row check
        /// returns in that case.
        /// </summary>
        private void dataGridViewPPDownErrors_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (GUIAdmin == false) return;
            DataGridView d = (DataGridView)sender;
            int Row, Col;
            Row = d.CurrentCellAddress.Y;
            Col = d.CurrentCellAddress.X;
            if (Row < 0) return;
            // The grid must have a GWID column holding a value for the edited row; the other three
            // error grids follow the same pattern for their tables.
            UtilClass.updateField("PPCC2RECORDER", "", d.Rows[Row].Cells["GWID"].Value.ToString(), d.CurrentCell.OwningColumn.Name, d.CurrentCell.Value.ToString());
        }

        private void dataGridViewPMDownErrors_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (GUIAdmin == false) return;
            DataGridView d = (DataGridView)sender;
            int Row, Col;
            Row = d.CurrentCellAddress.Y;
            Col = d.CurrentCellAddress.X;
            if (Row < 0) return;
            UtilClass.updateField("OPERA3", "", d.Rows[Row].Cells["GWID"].Value.ToString(), d.CurrentCell.OwningColumn.Name, d.CurrentCell.Value.ToString());
           }

        private void dataGridViewPPUpErrors_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dataGridViewPPUpErrors_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (GUIAdmin == false) return;
            DataGridView d = (DataGridView)sender;
            int Row, Col;
            Row = d.CurrentCellAddress.Y;
            Col = d.CurrentCellAddress.X;
            if (Row < 0) return;
            UtilClass.updateField("PPCC2PRETTICKET", "", d.Rows[Row].Cells["GWID"].Value.ToString(), d.CurrentCell.OwningColumn.Name, d.CurrentCell.Value.ToString());
         }

        private void dataGridViewPMUpErrors_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (GUIAdmin == false) return;
            DataGridView d = (DataGridView)sender;
            int Row, Col;
            Row = d.CurrentCellAddress.Y;
            Col = d.CurrentCellAddress.X;
            if (Row < 0) return;
            UtilClass.updateField("PM_CONFIRMATIONS", "", d.Rows[Row].Cells["GWID"].Value.ToString(), d.CurrentCell.OwningColumn.Name, d.CurrentCell.Value.ToString());
            
        }

        private void dataGridViewPPDownErrors_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {

        }

        /// <summary>
        /// Cancelling keeps the row in the grid. On OK the row is deleted from the database by its
        /// GWID before the grid removes it.
        /// </summary>
        private void dataGridViewPPDownErrors_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (MessageBox.Show("Do you want really to delete the selected row", "Confirm", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                // Cancel keeps the row in the grid. The grid raises this event once per row, so
                // deleting several rows prompts once for each of them.
                e.Cancel = true;
                return;
            }
            string gwid;
            // The loop covers all selected rows, but the grid raises this event once for each row
            // it deletes, so only e.Row is removed from the database here.
            foreach (DataGridViewRow r in dataGridViewPPDownErrors.SelectedRows) // deleting the selected rows from DB
            {
                if (r != e.Row) continue;
                gwid = r.Cells["GWID"].Value.ToString();
                UtilClass.deleteRecord("PPCC2RECORDER", "", gwid);
            }
        }

        private void dataGridViewPPDownErrors_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {

        }

        /// <summary>
        /// Same confirm-then-delete as the recorder error grid, against OPERA3; only the row this
        /// event is for is deleted in the database.
        /// </summary>
        private void dataGridViewPMDownErrors_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (MessageBox.Show("Do you want really to delete the selected row", "Confirm", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                e.Cancel = true;
                return;
            }
            string gwid;
            foreach (DataGridViewRow r in dataGridViewPMDownErrors.SelectedRows) // deleting the selected rows from DB
            {
                if (r != e.Row) continue;
                gwid = r.Cells["GWID"].Value.ToString();
                UtilClass.deleteRecord("OPERA3", "", gwid);
            }

        }

        /// <summary>
        /// Same confirm-then-delete as the recorder error grid, against PPCC2PRETTICKET.
        /// </summary>
        private void dataGridViewPPUpErrors_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (MessageBox.Show("Do you want really to delete the selected row", "Confirm", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                e.Cancel = true;
                return;
            }
            string gwid;
            foreach (DataGridViewRow r in dataGridViewPPUpErrors.SelectedRows) // deleting the selected rows from DB
            {
                if (r != e.Row) continue;
                gwid = r.Cells["GWID"].Value.ToString();
                UtilClass.deleteRecord("PPCC2PRETTICKET", "", gwid);
            }

        }

        /// <summary>
        /// Same confirm-then-delete as the recorder error grid, against PM_CONFIRMATIONS.
        /// </summary>
        private void dataGridViewPMUpErrors_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (MessageBox.Show("Do you want really to delete the selected row", "Confirm", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                e.Cancel = true;
                return;
            }
            string gwid;
            foreach (DataGridViewRow r in dataGridViewPMUpErrors.SelectedRows) // deleting the selected rows from DB
            {
                if (r != e.Row) continue;
                gwid = r.Cells["GWID"].Value.ToString();
                UtilClass.deleteRecord("PM_CONFIRMATIONS", "", gwid);
            }

        }

        /// <summary>
        /// Reloads the punch grid. UtilClass.GenerateDGVColumns sets up the grid's columns and
        /// returns the field names. The method then counts matching records into textBox5 and reads
        /// the records themselves. Any failure is shown in one message box, such as a field name
        /// with no matching result column, where the reader indexer throws.
        /// </summary>
        private void fillPunchGrid()
        {
            try
            {
                // With no connection selected, the grid is left as it is without a message.
                if (connectionstr.Text == "") return;
                string connectionString = connectionstr.Text;
                string sql = "";
                List<string> fields = UtilClass.GenerateDGVColumns(dataGridViewPunches, "dataGridViewPunches", "CLOCKPUNCH");
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                {
                    conn.Open();
                    sql = "SELECT count(*) as cnt " +
                          "FROM CLOCKPUNCH ";
                    // Each filter box adds a clause only when it is non-blank after trimming; the
                    // first clause starts with WHERE and later ones with AND. Example: a blank
                    // status, employee 123 and clock 7 give FROM CLOCKPUNCH WHERE EMID = @EMID AND
                    // DEVICEID = @DEVICEID.
                    if (textBoxGWSTATPunches.Text.ToString().Trim() != "") sql = sql + " WHERE GWSTAT = @GWSTAT ";
                    if (textBoxEmployeePunches.Text.ToString().Trim() != "")
                    {
                        if (sql.Contains("WHERE"))
                        {
                            sql = sql + " AND EMID = @EMID ";
                        }
                        else
                        {
                            sql = sql + " WHERE EMID = @EMID ";
                        }
                    }
                    if (textBoxClockPunches.Text.ToString().Trim() != "")
                    {
                        if (sql.Contains("WHERE"))
                        {
                            sql = sql + " AND DEVICEID = @DEVICEID ";
                        }
                        else
                        {
                            sql = sql + " WHERE DEVICEID = @DEVICEID ";
                        }
                    }

                    using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sql, conn))
                    {
                        // Parameters are added under exactly the same conditions as their clauses,
                        // so every placeholder in the text gets a value.
                        if (textBoxGWSTATPunches.Text.ToString().Trim() != "")
                        {
                            command.Parameters.AddWithValue("@GWSTAT", textBoxGWSTATPunches.Text.ToString().Trim());
                        }
                        if (textBoxEmployeePunches.Text.ToString().Trim() != "")
                        {
                            command.Parameters.AddWithValue("@EMID", textBoxEmployeePunches.Text.ToString().Trim());
                        }
                        if (textBoxClockPunches.Text.ToString().Trim() != "")
                        {
                            command.Parameters.AddWithValue("@DEVICEID", textBoxClockPunches.Text.ToString().Trim());
                        }
                        using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // The count covers every matching record, whatever TOP limit
                                // applies to the rows loaded below.
                                textBox5.Text = reader["cnt"].ToString();
                            }
                        }
                    }

                    
                    // The data query repeats the count query's filters so the two agree.
                    sql = "SELECT";
                    int topPunches;
                    // TOP is added only when the box parses as an integer; blank or non-numeric
                    // text such as "abc" loads every matching row. The parsed number, not the raw
                    // text, goes into the SQL.
                    if (textBoxNumberRecsPunches.Text != "" && int.TryParse(textBoxNumberRecsPunches.Text.Trim(), out topPunches)) sql = sql + " TOP " + topPunches;
                    sql = sql + " * FROM CLOCKPUNCH";
                    if (textBoxGWSTATPunches.Text.ToString().Trim() != "") sql = sql + " WHERE GWSTAT = @GWSTAT ";
                    if (textBoxEmployeePunches.Text.ToString().Trim() != "")
                    {
                        if (sql.Contains("WHERE"))
                        {
                            sql = sql + " AND EMID = @EMID ";
                        }
                        else
                        {
                            sql = sql + " WHERE EMID = @EMID ";
                        }
                    }
                    if (textBoxClockPunches.Text.ToString().Trim() != "")
                    {
                        if (sql.Contains("WHERE"))
                        {
                            sql = sql + " AND DEVICEID = @DEVICEID ";
                        }
                        else
                        {
                            sql = sql + " WHERE DEVICEID = @DEVICEID ";
                        }
                    }
                    // Newest collection times come first, so a TOP limit keeps the most recent
                    // punches.
                    sql = sql + " ORDER BY COLLECTDTM DESC ";
                    
                    using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sql, conn))
                    {
                        if (textBoxGWSTATPunches.Text.ToString().Trim() != "")
                        {
                            command.Parameters.AddWithValue("@GWSTAT", textBoxGWSTATPunches.Text.ToString().Trim());
                        }
                        if (textBoxEmployeePunches.Text.ToString().Trim() != "")
                        {
                            command.Parameters.AddWithValue("@EMID", textBoxEmployeePunches.Text.ToString().Trim());
                        }
                        if (textBoxClockPunches.Text.ToString().Trim() != "")
                        {
                            command.Parameters.AddWithValue("@DEVICEID", textBoxClockPunches.Text.ToString().Trim());
                        }

                        using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Values are collected in the order of fields. Rows.Add fills
                                // cells by column position, so the grid's columns must be in that
                                // same order. A NULL column yields an empty string, since
                                // DBNull.ToString returns one.
                                String[] values = new String[fields.Count];
                                int x = 0;
                                foreach (var f in fields)
                                {
                                    values[x] = reader[f].ToString().Trim();
                                    x++;
                                }
                                dataGridViewPunches.Rows.Add(values);
                            }
                        }
                    }
                }
                // No row is left highlighted after loading, and the column submenu then offers
                // only table columns not already in fields.
                dataGridViewPunches.ClearSelection();
                showAvailableFields("CLOCKPUNCH", fields, "dataGridViewPunches");
            }
            catch (Exception e)
            {
                MessageBox.Show("Punches Display Page -  " + e.Message.ToString());
            }

        }

        private void buttonPunchesRefresh_Click(object sender, EventArgs e)
        {
            fillPunchGrid();
        }

        /// <summary>
        /// Entering the punches tab reloads it every time; with no server chosen, it asks for one
        /// instead.
        /// </summary>
        private void tabPage5_Enter(object sender, EventArgs e)
        {
            if (connectionstr.Text == "")
            {
                MessageBox.Show("Please Select a server!");
                return;
            }
            fillPunchGrid();
        }

        /// <summary>
        /// Fills the second item of the grid context menu with the table's column names, in table
        /// order, skipping those already in currentCols; null currentCols lists them all. The
        /// item's Tag records which grid the list belongs to. There is no try block, so connection
        /// or query failures pass to the caller. The two fill methods catch them, but the
        /// right-click handlers do not.
        /// </summary>
        private void showAvailableFields(string TableName, List<string> currentCols, string GridName)
        {
            // first fill context list and skip already used columns
            string connectionString = connectionstr.Text;
            // The submenu is found by position, so this entry must stay second in the context
            // menu's item order.
            ToolStripMenuItem t = contextMenuStripGridConfig.Items[1] as ToolStripMenuItem;
            t.Tag = GridName;
            t.DropDownItems.Clear();
            
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
            {
                conn.Open();
                string sql = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @TABLE_NAME ORDER BY ORDINAL_POSITION ASC; ";
                using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sql, conn))
                {
                    command.Parameters.AddWithValue("@TABLE_NAME", TableName);
                    using (System.Data.SqlClient.SqlDataReader r = command.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            if (currentCols == null)
                            {
                                ToolStripMenuItem subitem = new ToolStripMenuItem();
                                subitem.Text = r[0].ToString();
                                t.DropDownItems.Add(subitem);
                            }
                            else
                            {
                                // List.Contains compares strings exactly, so a column held in
                                // fields under a different letter case would still be offered.
                                if (currentCols.Contains(r[0].ToString()) == false)
                                {
                                    ToolStripMenuItem s = new ToolStripMenuItem();
                                    s.Text = r[0].ToString();
                                    t.DropDownItems.Add(s);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the error grids, this handler has no admin check and does not refill the column
        /// submenu; it keeps what the last showAvailableFields call put there.
        /// </summary>
        private void dataGridViewPunches_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                CurrentDGV = dataGridViewPunches.Name;
                contextMenuStripGridConfig.Show(dataGridViewPunches, e.X, e.Y);
            }

        }

        /// <summary>
        /// Punch edits go to UtilClass.updateField the same way as the error grids, but without the
        /// GUIAdmin check.
        /// </summary>
        private void dataGridViewPunches_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView d = (DataGridView)sender;
            int Row, Col;
            Row = d.CurrentCellAddress.Y;
            Col = d.CurrentCellAddress.X;
            if (Row < 0) return;
            UtilClass.updateField("CLOCKPUNCH", "", d.Rows[Row].Cells["GWID"].Value.ToString(), d.CurrentCell.OwningColumn.Name, d.CurrentCell.Value.ToString());
        }

        /// <summary>
        /// Same confirm-then-delete as the other grids, against CLOCKPUNCH.
        /// </summary>
        private void dataGridViewPunches_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (MessageBox.Show("Do you want really to delete the selected row", "Confirm", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                e.Cancel = true;
                return;
            }
            string gwid;
            foreach (DataGridViewRow r in dataGridViewPunches.SelectedRows) // deleting the selected rows from DB
            {
                if (r != e.Row) continue;
                gwid = r.Cells["GWID"].Value.ToString();
                UtilClass.deleteRecord("CLOCKPUNCH", "", gwid);
            }
        }

        private void dataGridViewPSID_MouseUp(object sender, MouseEventArgs e)
        {
            // The admin check comes before the button test, so non-admins get no menu at all; the
            // column submenu is not refilled here.
            if (GUIAdmin == false) return;
            if (e.Button == MouseButtons.Right)
            {
                CurrentDGV = dataGridViewPSID.Name;
                contextMenuStripGridConfig.Show(dataGridViewPSID, e.X, e.Y);
            }

        }

        /// <summary>
        /// Starts dragging a tab once the left button moves past the system drag distance from
        /// DragStartPosition, which this code only reads and clears.
        /// </summary>
        private void tabControl1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            Rectangle dragRect = new Rectangle(DragStartPosition, Size.Empty);
            // Inflate grows the empty rectangle by DragSize on each side. Example: DragSize 4x4
            // and start (100,10) give a box at (96,6) of size 8x8, and the drag begins once the
            // pointer leaves it.
            dragRect.Inflate(SystemInformation.DragSize);

            TabPage tp = HoverTab();
            if (tp != null && !dragRect.Contains(e.X, e.Y))
                tabControl1.DoDragDrop(tp, DragDropEffects.All);

             DragStartPosition = Point.Empty;
        }

        /// <summary>
        /// Reorders tabs live during the drag: when the pointer is over another tab, the dragged
        /// page takes its place at once rather than on drop.
        /// </summary>
        private void tabControl1_DragOver(object sender, DragEventArgs e)
        {
            TabPage HoverTabPage = HoverTab();

            if (HoverTabPage == null)
            {
                // Off the tab strip, the drop is refused.
                e.Effect = DragDropEffects.None;
                return;
            }

            if (e.Data.GetDataPresent(typeof(TabPage)))
            {
                e.Effect = DragDropEffects.Move;

                TabPage DraggedPage = (TabPage)e.Data.GetData(typeof(TabPage));
                // Move is set before this return, so hovering over the dragged tab itself still
                // shows the move cursor. After a swap the dragged page sits under the pointer, so
                // later DragOver events stop here instead of swapping back.
                if (HoverTabPage == DraggedPage) return;

                // Check the Hover rect in case of drag sizes < 1.
                Rectangle HoverRect = tabControl1.GetTabRect(tabControl1.TabPages.IndexOf(HoverTabPage));
                // Shrinking by 3 pixels on each side means a swap happens only well inside the
                // target tab, not at its edge.
                HoverRect.Inflate(-3, -3);

                // DragEventArgs X and Y are screen coordinates, so they are converted to the tab
                // control's client space before the test.
                if (HoverRect.Contains(tabControl1.PointToClient(new Point(e.X, e.Y))))
                {
                    SwapTabPages(DraggedPage, HoverTabPage);
                    // Selecting the moved page keeps its content shown while its tab changes
                    // position.
                    tabControl1.SelectedTab = DraggedPage;
                }
            }
        }

        /// <summary>
        /// Returns the first tab whose header contains the mouse, or null when the pointer is over
        /// the page body or outside the strip. It reads Control.MousePosition, so it works the same
        /// from mouse and drag events.
        /// </summary>
        private TabPage HoverTab()
        {
            for (int i = 0; i <= tabControl1.TabCount - 1; i++)
            {
                if (tabControl1.GetTabRect(i).Contains(tabControl1.PointToClient(Control.MousePosition)))
                    return tabControl1.TabPages[i];
            }

            return null;
        }

        private void SwapTabPages(TabPage tp1, TabPage tp2)
        {
            // Both indexes are looked up before either assignment, so each page goes to the
            // other's former position.
            int Index1 = tabControl1.TabPages.IndexOf(tp1);
            int Index2 = tabControl1.TabPages.IndexOf(tp2);
            tabControl1.TabPages[Index1] = tp2;
            tabControl1.TabPages[Index2] = tp1;
        }

        private void buttonRefreshEmployees_Click(object sender, EventArgs e)
        {
            fillEmployeeGrid();
        }

        /// <summary>
        /// Same load pattern as fillPunchGrid, for HRCC1DNPERSO, with only the status filter and
        /// with the count going to textBox6.
        /// </summary>
        private void fillEmployeeGrid()
        {
            try
            {
                if (connectionstr.Text == "") return;
                string connectionString = connectionstr.Text;
                string sql = "";
                List<string> fields = UtilClass.GenerateDGVColumns(dataGridViewEmployees, "dataGridViewEmployees", "HRCC1DNPERSO");
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                {
                    conn.Open();
                    sql = "SELECT count(*) as cnt " +
                          "FROM HRCC1DNPERSO ";
                    if (textBoxGWSTATEmployees.Text.ToString().Trim() != "") sql = sql + " WHERE GWSTAT = @GWSTAT ";
                    using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sql, conn))
                    {
                        if (textBoxGWSTATEmployees.Text.ToString().Trim() != "")
                        {
                            command.Parameters.AddWithValue("@GWSTAT", textBoxGWSTATEmployees.Text.ToString().Trim());
                        }
                        using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                textBox6.Text = reader["cnt"].ToString();
                            }
                        }
                    }


                    sql = "SELECT";
                    int topEmployees;
                    if (textBoxNumberRecsEmployees.Text != "" && int.TryParse(textBoxNumberRecsEmployees.Text.Trim(), out topEmployees)) sql = sql + " TOP " + topEmployees;
                    // There is no ORDER BY here, so which rows a TOP limit keeps is up to the
                    // database.
                    sql = sql + " * FROM HRCC1DNPERSO";
                    // With only one filter, its clause always opens the WHERE.
                    if (textBoxGWSTATEmployees.Text.ToString().Trim() != "") sql = sql + " WHERE GWSTAT = @GWSTAT ";

                    using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sql, conn))
                    {
                        if (textBoxGWSTATEmployees.Text.ToString().Trim() != "")
                        {
                            command.Parameters.AddWithValue("@GWSTAT", textBoxGWSTATEmployees.Text.ToString().Trim());
                        }

                        using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                String[] values = new String[fields.Count];
                                int x = 0;
                                foreach (var f in fields)
                                {
                                    values[x] = reader[f].ToString().Trim();
                                    x++;
                                }
                                dataGridViewEmployees.Rows.Add(values);
                            }
                        }
                    }
                }
                dataGridViewEmployees.ClearSelection();
                showAvailableFields("HRCC1DNPERSO", fields, "dataGridViewEmployees");
            }
            catch (Exception e)
            {
                MessageBox.Show("Employees Display Page -  " + e.Message.ToString());
            }

        }

        private void tabPage7_Enter(object sender, EventArgs e)
        {
            if (connectionstr.Text == "")
            {
                MessageBox.Show("Please Select a server!");
                return;
            }
            fillEmployeeGrid();
        }

        private void dataGridViewEmployees_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            // Employee edits are not limited to admins.
            DataGridView d = (DataGridView)sender;
            int Row, Col;
            Row = d.CurrentCellAddress.Y;
            Col = d.CurrentCellAddress.X;
            if (Row < 0) return;

            // A row without a GWID has not been stored yet, so the first edited cell creates the
            // database record. The grid is then reloaded, once the grid has ended the edit, so the
            // new row shows the GWID the database assigned. The value is read as edited: while the
            // edit of the new row is committed, Mono's grid reads that row's cells as empty.
            if (d.Rows[Row].Cells["GWID"].Value == null)
            {
                insertRecordWithGWID("HRCC1DNPERSO", d.CurrentCell.OwningColumn.Name, d.CurrentCell.EditedFormattedValue.ToString());
                BeginInvoke(new MethodInvoker(fillEmployeeGrid));
            }
            else
            {
                // Stored rows are updated by GWID, the same way as in the other grids.
                UtilClass.updateField("HRCC1DNPERSO", "", d.Rows[Row].Cells["GWID"].Value.ToString(), d.CurrentCell.OwningColumn.Name, d.CurrentCell.Value.ToString());
            }

        }


        private void dataGridViewEmployees_MouseUp(object sender, MouseEventArgs e)
        {
            // With ModifyGrid checked, the right click opens the column configuration menu;
            // otherwise it opens the employee menu. The configuration path sets CurrentDGV by
            // literal name and uses the submenu that fillEmployeeGrid last filled.
            if (e.Button == MouseButtons.Right)
            {
                if (ModifyGrid.Checked)
                {
                    CurrentDGV = "dataGridViewEmployees";
                    contextMenuStripGridConfig.Show(dataGridViewEmployees, e.X, e.Y);
                }
                else
                {
                    contextMenuStripEmployees.Show(dataGridViewEmployees, e.X, e.Y);
                }
            }
        }

        private void dataGridViewEmployees_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click picks the row under the mouse for the employee menu.
            DataGridView.HitTestInfo hit = dataGridViewEmployees.HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Right && hit.RowIndex >= 0 && hit.ColumnIndex >= 0)
            {
                // MouseDown runs before MouseUp opens the menu, so the menu's actions see this row
                // as CurrentRow. Clicks on headers give a negative index and change nothing.
                dataGridViewEmployees.CurrentCell = dataGridViewEmployees.Rows[hit.RowIndex].Cells[hit.ColumnIndex];
            }
        }

        private void timesheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the time sheet for the current row's PERNO value. Nothing happens when there
            // is no current row or the column has been removed from the grid. Convert.ToString
            // turns a null cell into an empty string before the trim.
            DataGridViewRow row = dataGridViewEmployees.CurrentRow;
            if (row == null || !dataGridViewEmployees.Columns.Contains("PERNO"))
            {
                return;
            }
            var tsv = new TimeSheetViewer(CString, Convert.ToString(row.Cells["PERNO"].Value).Trim());
            // The viewer closes itself when the database has no pay periods.
            if (!tsv.IsDisposed)
            {
                // Show on a disposed form would throw ObjectDisposedException, hence the check
                // above.
                tsv.Show();
            }
        }



    }
}
