/*
 * Shows one employee's time pairs from the TIMEPAIRS table for a chosen date range, recalculates
 * their regular and overtime hours, and lets the user edit, insert, delete and approve lines in
 * the grid. Choosing an employee (by number, badge, name or list) or a pay period sets textBoxEMID
 * and the two date pickers. fillTimesheetGrid then runs totalTimesheet, which calls
 * CalculateTimesheet once per distinct work date to write TOTALHOURS, REGULARHOURS and OT_HOURS
 * back to the database before the rows are read into the grid. The form-wide totalHoursForPeriod
 * carries hours from one date to the next, so the weekly limit applies across the whole range.
 * Nearly every edit writes straight to the database and then reloads the grid, so the grid shows
 * stored rows rather than pending changes.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace TelsaTor{

    /// <summary>
    /// Each handler opens its own SqlConnection from CString and disposes it before returning, so
    /// no connection is held between events.
    /// </summary>
    public class TimeSheetViewer : Form
    {
        /// <summary>
        /// Running hour count that totalTimesheet resets to zero and CalculateTimesheet raises pair
        /// by pair; it is not reset between dates, so the weekly limit is checked against
        /// everything counted earlier in the range.
        /// </summary>
        public double totalHoursForPeriod;
        /// <summary>
        /// Cell last right-clicked in the grid, captured by CellMouseClick and read by
        /// deleteColumnToolStripMenuItem_Click to know which column to remove; null until the first
        /// right-click.
        /// </summary>
        private DataGridViewCell clickedCell;

        /// <summary>
        /// Grid name stored when the layout menu opens, later passed to GridViewConfigure by Edit
        /// Columns.
        /// </summary>
        public string CurrentDGV;

        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage3;
        private Button buttonSaveSettings;
        private Label label4;
        private Label label1;
        private TabPage tabPage2;
        private Label label5;
        private CustomDataGridView dataGridViewWeekTimesheet;
        private TextBox textBoxEMID;
        private Label label7;
        private Button buttonGetAcuityEpmployees;
        private ContextMenuStrip contextMenuStripGridConfig;
        private ToolStripMenuItem editColumnsToolStripMenuItem;
        private ToolStripMenuItem addColumnToolStripMenuItem;
        private ToolStripMenuItem deleteColumnToolStripMenuItem;
        private DateTimePicker dateTimePicker1;
        private DateTimePicker dateTimePicker2;
        private Label label3;
        private Label label2;
        private GroupBox groupBox1;
        private Label label6;
        private TextBox textBoxBadge;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private CheckBox ModifyGrid;
        private ContextMenuStrip contextMenuStripTimeSheet;
        private ToolStripMenuItem changeOutPunchToNewInPunchToolStripMenuItem;
        private Label label8;
        private TextBox textBoxEmployeeName;
        private ToolStripMenuItem addPunchBelToolStripMenuItem;
        private ToolStripMenuItem deleteLineToolStripMenuItem;
        private ToolStripMenuItem setSupervisorApprovalOnAllDisplayedRecordsToolStripMenuItem;
        private ToolStripMenuItem setManagerApprovalOnAllRecordsToolStripMenuItem;
        private ListBox listBoxPayPeriod;
        private Label label9;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        private ToolStripMenuItem addLineAboveToolStripMenuItem;
        private Panel panel1;
        private Label label10;
        private TextBox textBoxOTHoursDisplayed;
        private TextBox textBoxRegularHoursDisplayed;
        private TextBox textBoxTotalHoursDisplayed;
        private ToolStripMenuItem showRawInPunchAndOutPunchToolStripMenuItem;
        private ListBox listBoxEmployees;

        /// <summary>
        /// Connection string used by every query in the form; the constructor sets it before any
        /// data is loaded.
        /// </summary>
        public string CString = "";
        /// <summary>
        /// When false, column moves and resizes still happen on screen but are not stored; it
        /// starts as true.
        /// </summary>
        public bool GUIAdmin = true;

        /// <summary>
        /// Order matters here: settings load first so the overtime checkboxes are set before any
        /// calculation, and the pay period list is filled before the employee list, so the date
        /// pickers already hold a period when an employee selection loads the grid. If the
        /// STARTDATE field is not available, the form closes itself and the employee list is never
        /// filled.
        /// </summary>
        public TimeSheetViewer(string Cs, string PERNO_IN)
        {
            CString = Cs;
            
            InitializeComponent();
            loadSettings();
            if (!fillPayPeriod())
            {
                Close();
                return;
            }
            fillEmployeesListBox();

            // A non-empty PERNO_IN selects that employee; the list's SelectedIndexChanged handler
            // then loads the employee fields and the timesheet.
            if(PERNO_IN!="")
            {
                listBoxEmployees.SelectedValue = PERNO_IN;
            }
        }

        /// <summary>
        /// Any stored value other than the exact text False, including an empty or missing setting,
        /// leaves the rule ticked; buttonSaveSettings_Click writes the True or False text that is
        /// read here.
        /// </summary>
        private void loadSettings()
        {
            if(UtilClass.GetFromGlob("TS_OT_OVER_8", "") != "False") { checkBox1.Checked = true;} else{ checkBox1.Checked = false;}
            if (UtilClass.GetFromGlob("TS_OT_OVER_40", "") != "False") { checkBox2.Checked = true; }else{ checkBox2.Checked = false;}
        }

        /// <summary>
        /// Binds the employee list to every HRCC1DNPERSO row sorted by name, showing EDIT_NAME and
        /// carrying PERNO as the value that other handlers set through SelectedValue.
        /// </summary>
        private void fillEmployeesListBox()
        {
            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();
                
                string query = "SELECT * FROM HRCC1DNPERSO ORDER BY EDIT_NAME  ";

                using (SqlCommand comm = new SqlCommand(query, conn))
                {
                    SqlDataAdapter da3 = new SqlDataAdapter(comm);
                    DataTable dt3 = new DataTable();
                    da3.Fill(dt3);

                    listBoxEmployees.DisplayMember = "EDIT_NAME"; // The property to display text
                    listBoxEmployees.ValueMember = "PERNO";      // Optional: The hidden value
                    listBoxEmployees.DataSource = dt3;
                }
            }
        }

        /// <summary>
        /// Adds one entry per PAYPERIODS row and preselects the period containing the current time.
        /// It returns false without querying when the STARTDATE field is not available, and the
        /// constructor then closes the form.
        /// </summary>
        private bool fillPayPeriod()
        {
            if (UtilClass.isValidField("PAYPERIODS", "STARTDATE") == false) { MessageBox.Show("This feature is not available"); return false; }
            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();

                string query = "SELECT * FROM PAYPERIODS ORDER BY STARTDATE  ";

                using (SqlCommand comm = new SqlCommand(query, conn))
                {
                    string selectedPeriod = "";
                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            DateTime start = Convert.ToDateTime(dr["STARTDATE"]);
                            DateTime end = Convert.ToDateTime(dr["ENDDATE"]);
                            // Each entry starts with two fixed-width MM/dd/yyyy dates around " TO
                            // ". listBoxPayPeriod_SelectedIndexChanged relies on this layout when
                            // it cuts the dates back out by position.
                            string thisPeriod = start.ToString("MM/dd/yyyy") + " TO " + end.ToString("MM/dd/yyyy");
                            
                            // A period is current when start <= now < end. At the exact end moment
                            // it no longer matches, and a following period that starts at that
                            // moment matches instead.
                            if(DateTime.Now >= start && DateTime.Now < end) 
                            {
                                thisPeriod = thisPeriod + "  **** CURRENT PAY PERIOD ****";
                                selectedPeriod = thisPeriod;
                            }

                            listBoxPayPeriod.Items.Add(thisPeriod);
                        }

                        // Selecting by the marked text raises SelectedIndexChanged, which copies
                        // the period's dates into the two pickers.
                        listBoxPayPeriod.SelectedIndex = listBoxPayPeriod.FindString(selectedPeriod);
                    }
                }
            }

                return true;
        }

        /// <summary>
        /// Looks up the employee whose PERNO equals the trimmed employee number and fills the badge
        /// and name boxes, or shows a red message in the status bar when no row matches. The status
        /// text is cleared first so an earlier message does not linger.
        /// </summary>
        private void fillEmployeeFields()
        {
            toolStripStatusLabel1.Text = "";

            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();

                string query = "SELECT * FROM HRCC1DNPERSO WHERE PERNO = @PERNO  ";

                using (SqlCommand comm = new SqlCommand(query, conn))
                {
                    comm.Parameters.AddWithValue("@PERNO", textBoxEMID.Text.ToString().Trim());
                    using (SqlDataReader dr = comm.ExecuteReader())
                    {

                        if (dr.Read())
                        {
                            textBoxBadge.Text =  dr["TIMEID_NO"].ToString().Trim();
                            // The name is left alone while the user is typing in the name box, so
                            // this refresh does not overwrite the text that
                            // textBoxEmployeeName_TextChanged is searching with.
                            if(!textBoxEmployeeName.Focused)
                            {
                                textBoxEmployeeName.Text = dr["EDIT_NAME"].ToString().Trim();
                            }
                        }
                        else
                        {
                            toolStripStatusLabel1.ForeColor = Color.Red;
                            toolStripStatusLabel1.Text = "Employee Does not Exist";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recalculates stored hours for every day in the selected range. It resets the period
        /// total, then calls CalculateTimesheet for each distinct WORKDATESTART in date order, so
        /// earlier days count toward the weekly limit before later ones. WORKDATESTART must be at
        /// or after the From picker value and before the To picker value.
        /// </summary>
        private void totalTimesheet()
        {
            totalHoursForPeriod = 0;
            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();


                string query = "SELECT Distinct WORKDATESTART FROM TIMEPAIRS";
                query += " WHERE EMPLOYEENUMBER = @EMPLOYEENUMBER ";
                query += " AND WORKDATESTART >= @WORKDATE1 AND WORKDATESTART < @WORKDATE2 ";
                query += " ORDER BY WORKDATESTART ";

                using (SqlCommand comm = new SqlCommand(query, conn))
                {
                    comm.Parameters.AddWithValue("@EMPLOYEENUMBER", textBoxEMID.Text.ToString().Trim());
                    comm.Parameters.AddWithValue("@WORKDATE1", dateTimePicker1.Value.ToString());
                    comm.Parameters.AddWithValue("@WORKDATE2", dateTimePicker2.Value.ToString());
                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // CalculateTimesheet opens its own connection, so this reader stays
                            // open on the outer one while the updates run.
                            CalculateTimesheet(dr["WORKDATESTART"].ToString(), textBoxEMID.Text.ToString().Trim());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the grid. Hours are recalculated and written first, then the columns come from
        /// UtilClass.GenerateDGVColumns and each TIMEPAIRS row in the range is copied in, ordered
        /// by date and start time. While copying, it sums TOTALHOURS, REGULARHOURS and OT_HOURS and
        /// finds where those columns sit, so the three summary boxes in panel1 can be placed
        /// directly under them.
        /// </summary>
        private void fillTimesheetGrid()
        {
            totalTimesheet();


            int totalHoursX = 0;
            int totalHoursWidth = 0;
            // Left edge of the next column as measured for the summary boxes; it starts at 41
            // pixels and grows by the width of each visible column as the columns are walked.
            int columnX = 8+33;
            double totalHoursSum = 0.0;

            int regularHoursX  = 0;
            int regularHoursWidth = 0;
            double regularHoursSum = 0.0;

            int otHoursX = 0;
            int otHoursWidth = 0;
            double otHoursSum = 0.0;

            string Query = "";
            List<string> dgvColumns = UtilClass.GenerateDGVColumns(dataGridViewWeekTimesheet, "dataGridViewWeekTimesheet", "TIMEPAIRS");
            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();
                

                Query = "SELECT * FROM TIMEPAIRS";
                Query += " WHERE EMPLOYEENUMBER = @EMPLOYEENUMBER ";
                Query += " AND WORKDATESTART >= @WORKDATE1 AND WORKDATESTART < @WORKDATE2 ";
                Query += " ORDER BY WORKDATESTART, STARTTIME ";

                using (SqlCommand comm = new SqlCommand(Query, conn))
                {
                    comm.Parameters.AddWithValue("@EMPLOYEENUMBER", textBoxEMID.Text.ToString().Trim());
                    comm.Parameters.AddWithValue("@WORKDATE1", dateTimePicker1.Value.ToString());
                    comm.Parameters.AddWithValue("@WORKDATE2", dateTimePicker2.Value.ToString());
                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Cell values are filled in the order of dgvColumns, the list
                            // GenerateDGVColumns returned for this grid.
                            string[] row = new string[dgvColumns.Count];
                            int i = 0;
                            foreach (string dgvColumn in dgvColumns)
                            {
                                // Date columns are shown as M/d/yyyy with no time part. A null
                                // date leaves the cell value null rather than empty text.
                                if (dgvColumn == "WORKDATESTART" || dgvColumn == "WORKDATEEND")
                                {
                                    if(dr[dgvColumn] != DBNull.Value)
                                    {
                                        row[i] = Convert.ToDateTime(dr[dgvColumn]).ToString("M/d/yyyy");
                                    }
                                }else
                                {

                                    row[i] = dr[dgvColumn].ToString().Trim();
                                }
                                i++;

                               if (dgvColumn == "TOTALHOURS") {
                                    if (dr[dgvColumn].ToString() != "") { totalHoursSum += Convert.ToDouble(dr[dgvColumn].ToString()); }
                                    // The position and width are captured only once, while the
                                    // width is still zero. Because columnX is read before this
                                    // column's own width is added, it marks the column's left
                                    // edge. Example: visible columns of width 100 and 80 before
                                    // TOTALHOURS put its box at 41 + 100 + 80 = 221.
                                    if (totalHoursWidth == 0)
                                    {
                                        totalHoursX = columnX;
                                        totalHoursWidth = dataGridViewWeekTimesheet.Columns[dgvColumn].Width;
                                    }
                                }

                                if (dgvColumn == "REGULARHOURS") {
                                    if(dr[dgvColumn].ToString() != "") { regularHoursSum += Convert.ToDouble(dr[dgvColumn].ToString()); }
                                    if (regularHoursWidth == 0)
                                    {
                                        regularHoursX = columnX;
                                        regularHoursWidth = dataGridViewWeekTimesheet.Columns[dgvColumn].Width;
                                    }
                                }

                                if (dgvColumn == "OT_HOURS") {
                                    if (dr[dgvColumn].ToString() != "") { otHoursSum += Convert.ToDouble(dr[dgvColumn].ToString()); }
                                    if (otHoursWidth == 0)
                                    {
                                        otHoursX = columnX;
                                        otHoursWidth = dataGridViewWeekTimesheet.Columns[dgvColumn].Width;
                                    }
                                }
                                // Hidden columns add no width, so the summary boxes line up with
                                // the columns that are actually drawn.
                                if (dataGridViewWeekTimesheet.Columns[dgvColumn].Visible)
                                {
                                    columnX = columnX + dataGridViewWeekTimesheet.Columns[dgvColumn].Width;
                                }
                            }

                            dataGridViewWeekTimesheet.Rows.Add(row);
                        }
                    }
                }
            }

            dataGridViewWeekTimesheet.ClearSelection();
            // Items[1] is the Add Column entry, by the order set in InitializeComponent;
            // showAvailableFields receives it together with the grid's current column list.
            ToolStripMenuItem tsmenu = (contextMenuStripGridConfig.Items[1] as ToolStripMenuItem);
            UtilClass.showAvailableFields("TIMEPAIRS", dgvColumns, "dataGridViewWeekTimesheet", tsmenu);
            // With no rows in the range, the captured widths and positions stay zero, so the
            // summary boxes shrink to zero width at the panel's left edge and hold 0.
            textBoxTotalHoursDisplayed.Width = totalHoursWidth;
            textBoxTotalHoursDisplayed.Location = new System.Drawing.Point(totalHoursX, 12);
            textBoxTotalHoursDisplayed.Text = totalHoursSum.ToString();

            textBoxRegularHoursDisplayed.Width = regularHoursWidth;
            textBoxRegularHoursDisplayed.Location = new System.Drawing.Point(regularHoursX, 12);
            textBoxRegularHoursDisplayed.Text = regularHoursSum.ToString();

            textBoxOTHoursDisplayed.Width = otHoursWidth;
            textBoxOTHoursDisplayed.Location = new System.Drawing.Point(otHoursX, 12);
            textBoxOTHoursDisplayed.Text = otHoursSum.ToString();

        }

        /// <summary>
        /// Reload Timesheet button: recalculates and redraws for the current employee and pickers,
        /// which is how a hand-edited date range takes effect.
        /// </summary>
        private void buttonGetAcuityEpmployees_Click(object sender, System.EventArgs e)
        {
            fillTimesheetGrid();
        }

        /// <summary>
        /// Records the right-clicked cell for Delete Column. A header click has row index -1, so
        /// the same column's cell in row 0 is used instead. With no rows, or a click on the
        /// row-header column, the indexing throws; the exception is only written to the console and
        /// clickedCell keeps its old value.
        /// </summary>
        private void dataGridViewWeekTimesheet_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                DataGridView sentBy = (DataGridView)sender;
                if(e.Button == MouseButtons.Right) 
                {
                    if(e.RowIndex >= 0) { clickedCell = sentBy.Rows[e.RowIndex].Cells[e.ColumnIndex]; } else
                    {
                        clickedCell = sentBy.Rows[0].Cells[e.ColumnIndex];
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes an edited cell straight to TIMEPAIRS by its GWID, then reloads the grid so the
        /// recalculated hours show. The row and column come from CurrentCellAddress rather than
        /// from the event arguments.
        /// </summary>
        private void dataGridViewWeekTimesheet_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView sentBy = (DataGridView)sender;
            int r;
            r = sentBy.CurrentCellAddress.Y;
            if (r < 0){return;} // this would be the case if you clikced on the column header and not a row.
            int c = sentBy.CurrentCellAddress.X;

            // if the text got erased, we want to remove the value in the DB, so we update with an empty string
            if (sentBy.CurrentCell.Value == null)
            {
                UtilClass.updateField("TIMEPAIRS", "", sentBy.Rows[r].Cells["GWID"].Value.ToString(), sentBy.CurrentCell.OwningColumn.Name, "");
            }
            else if(sentBy.Rows[r].Cells["GWID"].Value != null)
            {
                // A row that already has a GWID is an existing record; only the column named like
                // the edited grid column is updated.
                UtilClass.updateField("TIMEPAIRS", "", sentBy.Rows[r].Cells["GWID"].Value.ToString(), sentBy.CurrentCell.OwningColumn.Name, sentBy.CurrentCell.Value.ToString());
            }
            else
            {
                // A row with no GWID is the grid's new row. A record is created only once a work
                // date is typed: it becomes an in punch on that date with an empty time and no
                // device. Edits to any other column of that row are dropped without a reload.
                if(sentBy.CurrentCell.OwningColumn.Name == "WORKDATESTART")
                {
                    InsertNewInPunch("", sentBy.CurrentCell.Value.ToString(), "", textBoxEMID.Text, "", "", "", "", "", "", "");
                }
                else
                {
                    return;
                }
            }

            fillTimesheetGrid();
        }

        /// <summary>
        /// Stores a dragged column's new position for this grid, only when GUIAdmin is set.
        /// </summary>
        private void dataGridViewWeekTimesheet_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if(!GUIAdmin){return;}
            UtilClass.updateGridViewDisplayIndex(e.Column.DataGridView.Name, e.Column.Name, e.Column.DisplayIndex);
        }

        /// <summary>
        /// Stores the new width when GUIAdmin is set, and always reloads so the summary boxes move
        /// to match the new column layout.
        /// </summary>
        private void dataGridViewWeekTimesheet_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if(GUIAdmin)
            {
                UtilClass.updateGridViewColumnWidth(e.Column.DataGridView.Name, e.Column.Name, e.Column.Width);
            }
            fillTimesheetGrid();
        }

        /// <summary>
        /// A right-click opens one of two menus. With the Layout checkbox ticked it is the grid
        /// layout menu; otherwise it is the timesheet menu, whose first item (Change Out Punch)
        /// shows only when the current cell is in the ENDTIME column.
        /// </summary>
        private void dataGridViewWeekTimesheet_MouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                if(ModifyGrid.Checked)
                {
                    CurrentDGV = dataGridViewWeekTimesheet.Name;
                    contextMenuStripGridConfig.Show(dataGridViewWeekTimesheet, new System.Drawing.Point(e.X, e.Y));
                }else
                {
                    if(dataGridViewWeekTimesheet.CurrentCell != null && dataGridViewWeekTimesheet.CurrentCell.OwningColumn.Name == "ENDTIME")
                    {
                        contextMenuStripTimeSheet.Items[0].Visible = true;
                    }else
                    {
                        contextMenuStripTimeSheet.Items[0].Visible = false;
                    }

                    contextMenuStripTimeSheet.Show(dataGridViewWeekTimesheet, new System.Drawing.Point(e.X, e.Y));
                }
            }
        }

        private void dataGridViewWeekTimesheet_SelectionChanged(object sender, EventArgs e)
        {

        }

        private void dataGridViewWeekTimesheet_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Asks once, then deletes the record of every selected row by GWID and reloads. Choosing
        /// Cancel sets e.Cancel, so the grid keeps the row.
        /// </summary>
        private void dataGridViewWeekTimesheet_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (MessageBox.Show("Do you want really to delete the selected row", "Confirm", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                
                foreach (DataGridViewRow r in dataGridViewWeekTimesheet.SelectedRows)
                {
                    string id = r.Cells["GWID"].Value.ToString();
                    UtilClass.deleteRecord("TIMEPAIRS", "", id);
                }
                fillTimesheetGrid();
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Removes the GRIDVIEWSETUP entry that matches the grid name and column name of the
        /// remembered right-clicked cell, then reloads so the grid is rebuilt without that column.
        /// </summary>
        private void deleteColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(clickedCell == null) {return;} // in the case that there is no data in the grid yet.
            if(clickedCell.DataGridView == null) {return;} // in the case that there is no data in the grid yet.

            int col = clickedCell.ColumnIndex;
            string grid = clickedCell.DataGridView.Name;
            string name = clickedCell.DataGridView.Columns[col].Name;

            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();
                using (SqlCommand comm = new SqlCommand("DELETE FROM GRIDVIEWSETUP WHERE GridName = @GridName AND FieldName = @FieldName", conn))
                {
                    comm.Parameters.AddWithValue("@GridName", grid);
                    comm.Parameters.AddWithValue("@FieldName", name);
                    comm.ExecuteNonQuery();
                }
            }
            fillTimesheetGrid();
        }

        /// <summary>
        /// Opens the column editor modally for the grid named in CurrentDGV, which MouseUp set when
        /// it showed the layout menu.
        /// </summary>
        private void editColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form gridViewConfigure = new GridViewConfigure(CurrentDGV, CString);
            gridViewConfigure.ShowDialog(this);
        }

        /// <summary>
        /// Adds the chosen field to the grid configuration. The field is the clicked item's text
        /// and the grid name is the Tag of its parent Add Column item; the grid is then rebuilt
        /// with the new column.
        /// </summary>
        private void addColumnToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            String ClickedItem = e.ClickedItem.Text;

            string gridName = e.ClickedItem.OwnerItem.Tag.ToString();
            UtilClass.AddClickedItemToGridGonfig(gridName, ClickedItem);
            fillTimesheetGrid();
        }

        /// <summary>
        /// Keeps the tab control, grid and totals panel sized to the window. Example: a form 600
        /// pixels tall gives a grid 200 tall and puts the panel at Y 400, so the panel follows the
        /// grid as the window grows.
        /// </summary>
        private void TimeSheetViewer_Resize(object sender, EventArgs e)
        {
            tabControl1.Width = this.Width - 10;
            tabControl1.Height = this.Height - 75;
            dataGridViewWeekTimesheet.Width = this.Width - 45;
            dataGridViewWeekTimesheet.Height = this.Height - 400;


            panel1.Width = this.Width - 45;
            panel1.Location = new System.Drawing.Point(8, dataGridViewWeekTimesheet.Height + 200);
        }

        /// <summary>
        /// Enter in the employee number box selects that PERNO in the list, and the list's
        /// SelectedIndexChanged does the loading. Suppressing the key keeps the Enter from reaching
        /// the text box.
        /// </summary>
        private void textBoxEMID_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter)
            {
                listBoxEmployees.SelectedValue = textBoxEMID.Text;
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Selects the whole row under the pointer on any mouse press, so the menu actions that
        /// read SelectedRows[0] act on the clicked row. A press outside any row gives index -1; the
        /// resulting exception is swallowed, leaving nothing selected.
        /// </summary>
        private void dataGridViewWeekTimesheet_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                var hitTestInfo = dataGridViewWeekTimesheet.HitTest(e.X, e.Y);
                dataGridViewWeekTimesheet.ClearSelection();
                dataGridViewWeekTimesheet.Rows[hitTestInfo.RowIndex].Selected = true;
            }
            catch { }
        }

        /// <summary>
        /// Splits one pair in two. This line's out punch becomes one minute after its in punch on
        /// the start date. A new manual line (type M) then starts at the old out time, on the old
        /// end date, with the old out clock. Example: an 08:00 to 17:00 line becomes 08:00 to
        /// 08:01, plus a new line starting at 17:00.
        /// </summary>
        private void changeOutPunchToNewInPunchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each of these cells must hold a value or ToString throws; they are all read before
            // the updates below change the record.
            string ID = dataGridViewWeekTimesheet.SelectedRows[0].Cells["GWID"].Value.ToString();
            string ENDTIME = dataGridViewWeekTimesheet.SelectedRows[0].Cells["ENDTIME"].Value.ToString();
            string STARTTIME = dataGridViewWeekTimesheet.SelectedRows[0].Cells["STARTTIME"].Value.ToString();
            string WORKDATESTART = dataGridViewWeekTimesheet.SelectedRows[0].Cells["WORKDATESTART"].Value.ToString();
            string WORKDATEEND = dataGridViewWeekTimesheet.SelectedRows[0].Cells["WORKDATEEND"].Value.ToString();
            string EMPLOYEENUMBER = dataGridViewWeekTimesheet.SelectedRows[0].Cells["EMPLOYEENUMBER"].Value.ToString();
            string OUTCLOCK = dataGridViewWeekTimesheet.SelectedRows[0].Cells["OUTCLOCK"].Value.ToString();

            DateTime t = Convert.ToDateTime(STARTTIME);
            DateTime newt = t.AddMinutes(1);
            string newStartTime = newt.ToString("HH:mm:ss");

            if (MessageBox.Show("Do you really want to change this out punch (" + ENDTIME + ") to a new in punch below? \nThis will create a new out punch for this line at one minute after the in punch (" + newStartTime + ") which can then be edited. ", "Confirm", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                UtilClass.updateField("TIMEPAIRS", "", ID, "ENDTIME", newStartTime);
                UtilClass.updateField("TIMEPAIRS", "", ID, "WORKDATEEND", WORKDATESTART);

                string FEEDBACK = InsertNewInPunch(OUTCLOCK, WORKDATEEND, ENDTIME, EMPLOYEENUMBER, "M", "", "", "", "","","");
                fillTimesheetGrid();

                statusStrip1.ForeColor = System.Drawing.Color.Green;
                statusStrip1.Text = FEEDBACK;

            }
        }

        /// <summary>
        /// Inserts a TIMEPAIRS row holding only in-punch data, marked GWSTAT INIT, and returns a
        /// status message stamped with the current local time. Out-punch and hours columns are left
        /// to the table's defaults. A database error passes to the caller.
        /// </summary>
        public string InsertNewInPunch(string DeviceID, string workDate, string punchTime, string EmployeeNumber, string PunchType, string L1, string L2, string L3, string L4, string L5, string L6)
        {
            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();

                string query = "INSERT INTO TIMEPAIRS (GWSTAT, INCLOCK, WORKDATESTART, STARTTIME, EMPLOYEENUMBER, PUNCHTYPE, LEVEL1, LEVEL2, LEVEL3, LEVEL4, LEVEL5, LEVEL6) VALUES (@GWSTAT, @INCLOCK, @WORKDATESTART, @STARTTIME, @EMPLOYEENUMBER, @PUNCHTYPE, @LEVEL1, @LEVEL2, @LEVEL3, @LEVEL4, @LEVEL5, @LEVEL6)";
                using (SqlCommand comm = new SqlCommand(query, conn))
                {
                    comm.Parameters.AddWithValue("@GWSTAT", "INIT");
                    comm.Parameters.AddWithValue("@INCLOCK", DeviceID);
                    comm.Parameters.AddWithValue("@WORKDATESTART", workDate);
                    comm.Parameters.AddWithValue("@STARTTIME", punchTime);
                    comm.Parameters.AddWithValue("@EMPLOYEENUMBER", EmployeeNumber);
                    comm.Parameters.AddWithValue("@PUNCHTYPE", PunchType);
                    comm.Parameters.AddWithValue("@LEVEL1", L1);
                    comm.Parameters.AddWithValue("@LEVEL2", L2);
                    comm.Parameters.AddWithValue("@LEVEL3", L3);
                    comm.Parameters.AddWithValue("@LEVEL4", L4);
                    comm.Parameters.AddWithValue("@LEVEL5", L5);
                    comm.Parameters.AddWithValue("@LEVEL6", L6);
                    comm.ExecuteNonQuery();
                    return "Inserted as In Punch @ " + DateTime.Now.ToString("yyyyMMdd-HHmmss");
                }
            }
        }

        /// <summary>
        /// Splits each completed pair on one work date into regular and overtime hours and writes
        /// TOTALHOURS, REGULARHOURS and OT_HOURS back by GWID. Pairs are taken in ENDTIME order.
        /// currentTotal counts this day, and totalHoursForPeriod counts the whole range so far. An
        /// unticked rule turns its limit into Double.MaxValue, which no total can exceed, so with
        /// both rules off every pair is all regular.
        /// </summary>
        public void CalculateTimesheet(string WorkDate, string EmployeeNumber)
        {
            bool firstrec = false;
            Double currentTotal = 0.0;
            Double dayLimit = checkBox1.Checked ? 8 : Double.MaxValue;
            Double weekLimit = checkBox2.Checked ? 40 : Double.MaxValue;
            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();
                string query = "SELECT * FROM TIMEPAIRS " +
                               " WHERE EMPLOYEENUMBER = @EMPLOYEENUMBER AND WORKDATESTART = @WORKDATESTART order by ENDTIME";

                using (SqlCommand comm = new SqlCommand(query, conn))
                {
                    comm.Parameters.AddWithValue("@EMPLOYEENUMBER", EmployeeNumber);
                    comm.Parameters.AddWithValue("@WORKDATESTART", WorkDate);
                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Only pairs with both an end time and an end date are counted; any
                            // other pair keeps its stored hours and adds nothing to either running
                            // total.
                            if (!string.IsNullOrEmpty(dr["ENDTIME"].ToString()) && !string.IsNullOrEmpty(dr["WORKDATEEND"].ToString()))
                            {
                                // Each side is built from its date column plus the time of day
                                // from its time column, so a pair that crosses midnight works.
                                // Example: 22:00 on the start date and 06:00 on the following end
                                // date give 8 hours.
                                DateTime workdatetemp = DateTime.Parse(dr["WORKDATESTART"].ToString());
                                DateTime starttimetemp = DateTime.Parse(dr["STARTTIME"].ToString());
                                DateTime combined1 = workdatetemp.Add(starttimetemp.TimeOfDay);
                                workdatetemp = DateTime.Parse(dr["WORKDATEEND"].ToString());
                                starttimetemp = DateTime.Parse(dr["ENDTIME"].ToString());
                                DateTime combined2 = workdatetemp.Add(starttimetemp.TimeOfDay);

                                Double totalHours = (combined2 - combined1).TotalHours;
                                // The whole pair fits under both limits, so all of it is regular
                                // time.
                                if (currentTotal + totalHours <= dayLimit && (totalHoursForPeriod + totalHours) <= weekLimit)
                                {
                                    totalHoursForPeriod = totalHoursForPeriod + totalHours;
                                    currentTotal = currentTotal + totalHours;
                                    //update query for hours
                                    query = "UPDATE TIMEPAIRS SET TOTALHOURS = @TOTALHOURS, OT_HOURS = @OT_HOURS, REGULARHOURS = @REGULARHOURS WHERE GWID = @GWID";
                                    using (SqlCommand comm2 = new SqlCommand(query, conn))
                                    {
                                        comm2.Parameters.AddWithValue("@GWID", dr["GWID"]);
                                        comm2.Parameters.AddWithValue("@TOTALHOURS", totalHours);
                                        comm2.Parameters.AddWithValue("@REGULARHOURS", totalHours);
                                        comm2.Parameters.AddWithValue("@OT_HOURS", "0");
                                        comm2.ExecuteNonQuery();
                                    }
                                    continue;
                                }

                                //calculate with OT
                                Double REGULARHOURSVAR = 0;
                                Double OTHOURSVAR = 0;

                                // The day or the period was already past a limit before this pair,
                                // so all of it is overtime.
                                if (currentTotal > dayLimit || totalHoursForPeriod > weekLimit)
                                {
                                    REGULARHOURSVAR = 0;
                                    OTHOURSVAR = totalHours;
                                }
                                else
                                {
                                    //figure out which was more OT hours day vs week
                                    if(((currentTotal+totalHours)-dayLimit) > ((totalHoursForPeriod + totalHours) - weekLimit))
                                    {
                                        // Otherwise the pair crosses a limit, and overtime is the
                                        // larger of the two overshoots. Example with both rules
                                        // on: 5 hours already today, 36 this period and a 4-hour
                                        // pair give a day overshoot of 9 - 8 = 1 and a week
                                        // overshoot of 40 - 40 = 0. That makes 1 hour overtime and
                                        // 3 regular.
                                        OTHOURSVAR = (currentTotal + totalHours) - dayLimit;
                                    }
                                    else
                                    {
                                        OTHOURSVAR = (totalHoursForPeriod + totalHours) - weekLimit;
                                    }
                                    // A day already at exactly 8 hours reaches this branch too:
                                    // the overshoot equals the whole pair, so regular hours come
                                    // out as zero.
                                    REGULARHOURSVAR = totalHours - OTHOURSVAR;
                                }

                                // Both running totals grow by the whole pair, however it was
                                // split, so the next pair is judged against the true hours worked.
                                totalHoursForPeriod = totalHoursForPeriod + totalHours;
                                currentTotal = currentTotal + totalHours;

                                //update query for hours
                                query = "UPDATE TIMEPAIRS SET TOTALHOURS = @TOTALHOURS, OT_HOURS = @OT_HOURS, REGULARHOURS = @REGULARHOURS WHERE GWID = @GWID";
                                using (SqlCommand comm2 = new SqlCommand(query, conn))
                                {
                                    comm2.Parameters.AddWithValue("@GWID", dr["GWID"]);
                                    comm2.Parameters.AddWithValue("@TOTALHOURS", totalHours);
                                    comm2.Parameters.AddWithValue("@REGULARHOURS", REGULARHOURSVAR);
                                    comm2.Parameters.AddWithValue("@OT_HOURS", OTHOURSVAR);
                                    comm2.ExecuteNonQuery();
                                }


                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Click handler for rows that have a GWID. Clicking an empty ENDTIME fills it with one
        /// minute after the start time, on the start date. Clicking a work date cell tags every
        /// WORKDATESTART and WORKDATEEND cell equal to that date light green and the rest white;
        /// SetCellBackColor turns those tags into background colors.
        /// </summary>
        private void dataGridViewWeekTimesheet_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView sentBy = (DataGridView)sender;
            int r;
            r = sentBy.CurrentCellAddress.Y;
            if (r < 0) { return; } // this would be the case if you clikced on the column header and not a row.
            int c = sentBy.CurrentCellAddress.X;

            if (sentBy.Rows[r].Cells["GWID"].Value == null) { return; }

            string primerykey = sentBy.Rows[r].Cells["GWID"].Value.ToString();

            string edited = sentBy.CurrentCell.OwningColumn.Name;
            if (edited == "ENDTIME")
            {
                if (sentBy.CurrentCell.Value == (object)"")
                {
                    string StartTime = sentBy.Rows[r].Cells["STARTTIME"].Value.ToString();
                    string WorkDate = sentBy.Rows[r].Cells["WORKDATESTART"].Value.ToString();

                    // Example: a start of 08:00 gives an end of 08:01 on the start date; the
                    // reload that follows recalculates the hours.
                    UtilClass.updateField("TIMEPAIRS", "", primerykey, "ENDTIME", Convert.ToDateTime(StartTime).AddMinutes(1).ToString());
                    UtilClass.updateField("TIMEPAIRS", "", primerykey, "WORKDATEEND", WorkDate);
                    fillTimesheetGrid();
                }
            }else if(edited == "WORKDATESTART")
            {
                if (sentBy.CurrentCell.Value.ToString() == "") { return; }
                string WorkDateStart = sentBy.CurrentCell.Value.ToString();
                // Dates are compared as the grid's M/d/yyyy text, so only cells showing exactly
                // the same text are highlighted.
                foreach(DataGridViewRow row in sentBy.Rows)
                {
                    if(row.Cells["WORKDATESTART"].Value != null)
                    {
                        if (row.Cells["WORKDATESTART"].Value.ToString() == WorkDateStart)
                        {
                            row.Cells["WORKDATESTART"].Tag = System.Drawing.Color.LightGreen;
                        }
                        else
                        {
                            row.Cells["WORKDATESTART"].Tag = System.Drawing.Color.White;
                        }
                    }
                    if (row.Cells["WORKDATEEND"].Value != null)
                    {
                        if (row.Cells["WORKDATEEND"].Value.ToString() == WorkDateStart)
                        {
                            row.Cells["WORKDATEEND"].Tag = System.Drawing.Color.LightGreen;
                        }
                        else
                        {
                            row.Cells["WORKDATEEND"].Tag = System.Drawing.Color.White;
                        }
                    }
                    // Refresh runs once per row inside the loop, repainting the grid so the new
                    // tag colors show.
                    dataGridViewWeekTimesheet.Refresh();
                }
            }
            else if (edited == "WORKDATEEND")
            {
                // Same highlighting as above, keyed on the clicked end date.
                if (sentBy.CurrentCell.Value.ToString() == "") { return; }
                string WorkDateend = sentBy.CurrentCell.Value.ToString();
                foreach (DataGridViewRow row in sentBy.Rows)
                {
                    if (row.Cells["WORKDATESTART"].Value != null)
                    {
                        if (row.Cells["WORKDATESTART"].Value.ToString() == WorkDateend)
                        {
                            row.Cells["WORKDATESTART"].Tag = System.Drawing.Color.LightGreen;
                        }
                        else
                        {
                            row.Cells["WORKDATESTART"].Tag = System.Drawing.Color.White;
                        }
                    }
                    if (row.Cells["WORKDATEEND"].Value != null)
                    {
                        if (row.Cells["WORKDATEEND"].Value.ToString() == WorkDateend)
                        {
                            row.Cells["WORKDATEEND"].Tag = System.Drawing.Color.LightGreen;
                        }
                        else
                        {
                            row.Cells["WORKDATEEND"].Tag = System.Drawing.Color.White;
                        }
                    }
                    dataGridViewWeekTimesheet.Refresh();
                }
            }
        }

        private void TimeSheetViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            textBoxEMID.Focus();
        }

        /// <summary>
        /// Adds a manual line (type M) on the same start date whose in punch equals this line's out
        /// time. For example, after a line ending at 12:00 the new line starts at 12:00. It then
        /// reloads and shows the insert message.
        /// </summary>
        private void addPunchBelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string ID = dataGridViewWeekTimesheet.SelectedRows[0].Cells["GWID"].Value.ToString();
            string ENDTIME = dataGridViewWeekTimesheet.SelectedRows[0].Cells["ENDTIME"].Value.ToString();
            string STARTTIME = dataGridViewWeekTimesheet.SelectedRows[0].Cells["STARTTIME"].Value.ToString();
            string WORKDATESTART = dataGridViewWeekTimesheet.SelectedRows[0].Cells["WORKDATESTART"].Value.ToString();
            string EMPLOYEENUMBER = dataGridViewWeekTimesheet.SelectedRows[0].Cells["EMPLOYEENUMBER"].Value.ToString();

            DateTime t = Convert.ToDateTime(STARTTIME);
            DateTime newt = t.AddMinutes(1);
            string newStartTime = newt.ToString("HH:mm:ss");

            if (MessageBox.Show("Do you want really want to add a new line below this one? \nThis will create a new record with an in punch of " + ENDTIME + " which can then be edited. ", "Confirm", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                string FEEDBACK = InsertNewInPunch("", WORKDATESTART, ENDTIME, EMPLOYEENUMBER, "M", "", "", "", "", "", "");
                fillTimesheetGrid();

                statusStrip1.ForeColor = System.Drawing.Color.Green;
                    statusStrip1.Text = FEEDBACK;

            }
        }

        /// <summary>
        /// Menu form of row deletion: the same confirmation and GWID-based delete as
        /// UserDeletingRow, then a reload.
        /// </summary>
        private void deleteLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do you want really to delete the selected row", "Confirm", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {

                foreach (DataGridViewRow r in dataGridViewWeekTimesheet.SelectedRows)
                {
                    string id = r.Cells["GWID"].Value.ToString();
                    UtilClass.deleteRecord("TIMEPAIRS", "", id);
                }
                fillTimesheetGrid();
            }
        }

        /// <summary>
        /// Shows the password prompt, then flips supervisor approval on every displayed record: a
        /// cell reading exactly False becomes True, and any other value becomes False. A mix of
        /// approved and unapproved rows is therefore inverted rather than all set. Rows without a
        /// GWID, such as the new row, are skipped.
        /// </summary>
        private void setSupervisorApprovalOnAllDisplayedRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string PIN = InputBox("Enter Your Supervisor Password?", "TELNODOR Gateway", "");
            
            foreach (DataGridViewRow r in dataGridViewWeekTimesheet.Rows)
            {

                if (r.Cells["GWID"].Value != null) {
                    if (r.Cells["SUP_APPROVAL"].Value.ToString() == "False"){
                        UtilClass.updateField("TIMEPAIRS", "", r.Cells["GWID"].Value.ToString(), "SUP_APPROVAL", "True");
                    }
                    else
                    {
                        UtilClass.updateField("TIMEPAIRS", "", r.Cells["GWID"].Value.ToString(), "SUP_APPROVAL", "False");
                    }
                    
                }
            }
            fillTimesheetGrid();

        }

        /// <summary>
        /// Shows InputBoxDialog modally with the given prompt, caption and default, and returns its
        /// InputResponse once the dialog is dismissed.
        /// </summary>
        private string InputBox(string prompt, string title, string defaultValue)
        {
            InputBoxDialog ibd = new InputBoxDialog();
            ibd.FormPrompt = prompt;
            ibd.FormCaption = title;
            ibd.DefaultValue = defaultValue;
            ibd.ShowDialog();
            string tmp = ibd.InputResponse;
            ibd.Close();
            return tmp;
        }

        /// <summary>
        /// Same toggle as the supervisor action, applied to MGR_APPROVAL.
        /// </summary>
        private void setManagerApprovalOnAllRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string PIN = InputBox("Enter Your Manger Password?", "TELNODOR Gateway", "");
            foreach (DataGridViewRow r in dataGridViewWeekTimesheet.Rows)
            {

                if (r.Cells["GWID"].Value != null)
                {
                    if (r.Cells["MGR_APPROVAL"].Value.ToString() == "False")
                    {
                        UtilClass.updateField("TIMEPAIRS", "", r.Cells["GWID"].Value.ToString(), "MGR_APPROVAL", "True");
                    }
                    else
                    {
                        UtilClass.updateField("TIMEPAIRS", "", r.Cells["GWID"].Value.ToString(), "MGR_APPROVAL", "False");
                    }

                }
            }
            fillTimesheetGrid();
        }

        /// <summary>
        /// Cuts both dates out of the selected entry by position. Characters 0 to 9 are the start
        /// date; after that ten-character date and the four-character " TO ", characters 14 to 23
        /// are the end date. The timesheet reloads only when an employee number is already set,
        /// which is not yet the case during construction.
        /// </summary>
        private void listBoxPayPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            DateTime d1 = Convert.ToDateTime(listBoxPayPeriod.SelectedItem.ToString().Substring(0, 10));
            DateTime d2 = Convert.ToDateTime(listBoxPayPeriod.SelectedItem.ToString().Substring(14, 10));

            dateTimePicker1.Value = d1;
            dateTimePicker2.Value = d2;
            if (textBoxEMID.Text != "")
            {
                fillTimesheetGrid();
            }
        }

        /// <summary>
        /// Stores both overtime rules as True or False text for loadSettings. A changed checkbox
        /// already takes effect on the next recalculation, because CalculateTimesheet reads the
        /// checkboxes directly.
        /// </summary>
        private void buttonSaveSettings_Click(object sender, EventArgs e)
        {
            UtilClass.UpdateGlob("TS_OT_OVER_8", checkBox1.Checked.ToString(), "0", false);
            UtilClass.UpdateGlob("TS_OT_OVER_40", checkBox2.Checked.ToString(), "0", false);
        }

        /// <summary>
        /// Adds a manual line on the same start date with an in punch one minute before this line's
        /// start. For example, 08:00 gives 07:59:00, so the new line sorts just above when the grid
        /// orders by date and start time.
        /// </summary>
        private void addLineAboveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string ID = dataGridViewWeekTimesheet.SelectedRows[0].Cells["GWID"].Value.ToString();
            string ENDTIME = dataGridViewWeekTimesheet.SelectedRows[0].Cells["ENDTIME"].Value.ToString();
            string STARTTIME = dataGridViewWeekTimesheet.SelectedRows[0].Cells["STARTTIME"].Value.ToString();
            string WORKDATESTART = dataGridViewWeekTimesheet.SelectedRows[0].Cells["WORKDATESTART"].Value.ToString();
            string EMPLOYEENUMBER = dataGridViewWeekTimesheet.SelectedRows[0].Cells["EMPLOYEENUMBER"].Value.ToString();

            DateTime t = Convert.ToDateTime(STARTTIME);
            string newStartTime = t.AddMinutes(-1).ToString("HH:mm:ss");

            if (MessageBox.Show("Do you want really want to add a new line above this one? \nThis will create a new record with an in punch of " + newStartTime + " which can then be edited. ", "Confirm", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                string FEEDBACK = InsertNewInPunch("", WORKDATESTART, newStartTime, EMPLOYEENUMBER, "M", "", "", "", "", "", "");
                fillTimesheetGrid();

                statusStrip1.ForeColor = System.Drawing.Color.Green;
                statusStrip1.Text = FEEDBACK;

            }
        }

        /// <summary>
        /// Looks up the CLOCKPUNCH rows behind this pair by the INPUNCHID and OUTPUNCHID cells and
        /// shows their LOCL time and device in one message. Any id that is not found gets a No
        /// Clock line instead.
        /// </summary>
        private void showRawInPunchAndOutPunchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string OUTPUNCHID = dataGridViewWeekTimesheet.SelectedRows[0].Cells["OUTPUNCHID"].Value.ToString();
            string INPUNCHID = dataGridViewWeekTimesheet.SelectedRows[0].Cells["INPUNCHID"].Value.ToString();

            string query = "";
            string ReturnInfo = "";

            using (SqlConnection conn = new SqlConnection(CString))
            {
                conn.Open();
                query = "SELECT * FROM CLOCKPUNCH WHERE GWID = @GWID";
                using (SqlCommand comm = new SqlCommand(query, conn))
                {
                    comm.Parameters.AddWithValue("@GWID", INPUNCHID);
                    using (SqlDataReader dr = comm.ExecuteReader())
                    {

                        if (dr.Read())
                        {
                            // Every T in LOCL is replaced by a space, so a timestamp written with
                            // a T between date and time reads as date, space, time.
                            ReturnInfo = "In Punch @  " + dr["LOCL"].ToString().Replace("T"," ") + " on Device " + dr["DEVICEID"].ToString() + "\n";
                        }
                        else
                        {
                            ReturnInfo = "No Clock In Punch\n";
                        }
                    }
                }
                // A second command reuses the same query text with the out-punch id; the first
                // reader is already disposed, so one open connection serves both.
                using (SqlCommand comm = new SqlCommand(query, conn))
                {
                    comm.Parameters.AddWithValue("@GWID", OUTPUNCHID);
                    using (SqlDataReader dr = comm.ExecuteReader())
                    {

                        if (dr.Read())
                        {
                            ReturnInfo =ReturnInfo + "Out Punch @ " + dr["LOCL"].ToString().Replace("T", " ") + " on Device " + dr["DEVICEID"].ToString() + "\n";
                        }
                        else
                        {
                            ReturnInfo += "No Clock Out Punch\n";
                        }
                    }
                }
            }

            MessageBox.Show(ReturnInfo,"Original Clock Punches",MessageBoxButtons.OK);
        }

        /// <summary>
        /// Central point for changing employee: copies PERNO into the number box, refreshes the
        /// badge and name, and reloads the grid. A null SelectedValue, as when no list item is
        /// selected, does nothing.
        /// </summary>
        private void listBoxEmployees_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxEmployees.SelectedValue != null)
            {
                textBoxEMID.Text = listBoxEmployees.SelectedValue.ToString();

                fillEmployeeFields();
                fillTimesheetGrid();
            }
        }

        /// <summary>
        /// Enter in the badge box looks up the employee by TIMEID_NO and selects them in the list,
        /// which loads their timesheet. An unknown badge sets SelectedValue to empty text.
        /// </summary>
        private void textBoxBadge_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();

                    string query = "SELECT * FROM HRCC1DNPERSO WHERE TIMEID_NO = @TIMEID_NO";

                    using (SqlCommand comm = new SqlCommand(query, conn))
                    {
                        comm.Parameters.AddWithValue("@TIMEID_NO", textBoxBadge.Text);
                        using (SqlDataReader dr = comm.ExecuteReader())
                        {

                            if (dr.Read())
                            {
                                listBoxEmployees.SelectedValue = dr["PERNO"].ToString();
                            }
                            else
                            {
                                listBoxEmployees.SelectedValue = "";
                            }
                        }
                    }
                }
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Enter replaces the typed text with the full name of the list item the search selected.
        /// </summary>
        private void textBoxEmployeeName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                textBoxEmployeeName.Text = listBoxEmployees.Text;
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Incremental search: each change selects the first list item whose name starts with the
        /// typed text, which in turn loads that employee. Text with no match leaves the previous
        /// selection in place.
        /// </summary>
        private void textBoxEmployeeName_TextChanged(object sender, EventArgs e)
        {
            if(textBoxEmployeeName.Text != String.Empty)
            {
                int idx = listBoxEmployees.FindString(textBoxEmployeeName.Text);
                if (idx != -1)
                {
                    listBoxEmployees.SetSelected(idx, true);
                }
            }
        }

        /// <summary>
        /// On leaving the box, the partial text is replaced by the selected employee's full name.
        /// </summary>
        private void textBoxEmployeeName_Leave(object sender, EventArgs e)
        {
            textBoxEmployeeName.Text = listBoxEmployees.Text;
        }

        /// <summary>
        /// Supplies background colors for CustomDataGridView. A cell whose Tag holds a Color, as
        /// set by the date highlighting in CellClick, gets that color; other cells keep their
        /// default.
        /// </summary>
        private void dataGridViewWeekTimesheet_SetCellBackColor(object sender, CellBackColorEventArgs e)
        {
            if(dataGridViewWeekTimesheet[e.ColIndex, e.RowIndex].Tag !=null)
            {
                e.BackColor = (Color)dataGridViewWeekTimesheet[e.ColIndex, e.RowIndex].Tag;
            }
        }

        /// <summary>
        /// Disposes the designer component container, which owns the two context menus, before the
        /// base form cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires every event handler above. Several handlers
        /// pick menu items by position, so the order here matters: Items[0] of the timesheet menu
        /// is Change Out Punch, and Items[1] of the grid layout menu is Add Column.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxOTHoursDisplayed = new System.Windows.Forms.TextBox();
            this.textBoxRegularHoursDisplayed = new System.Windows.Forms.TextBox();
            this.textBoxTotalHoursDisplayed = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.listBoxPayPeriod = new System.Windows.Forms.ListBox();
            this.ModifyGrid = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBoxEmployees = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxEmployeeName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxBadge = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxEMID = new System.Windows.Forms.TextBox();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.dataGridViewWeekTimesheet = new TelsaTor.CustomDataGridView();
            this.buttonGetAcuityEpmployees = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.buttonSaveSettings = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuStripGridConfig = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStripTimeSheet = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.changeOutPunchToNewInPunchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addLineAboveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addPunchBelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setSupervisorApprovalOnAllDisplayedRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setManagerApprovalOnAllRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showRawInPunchAndOutPunchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWeekTimesheet)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.contextMenuStripGridConfig.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStripTimeSheet.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(0, 13);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(857, 503);
            this.tabControl1.TabIndex = 88;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.listBoxPayPeriod);
            this.tabPage2.Controls.Add(this.ModifyGrid);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.dateTimePicker2);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.dateTimePicker1);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.dataGridViewWeekTimesheet);
            this.tabPage2.Controls.Add(this.buttonGetAcuityEpmployees);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(849, 477);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Timesheet Viewer";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.textBoxOTHoursDisplayed);
            this.panel1.Controls.Add(this.textBoxRegularHoursDisplayed);
            this.panel1.Controls.Add(this.textBoxTotalHoursDisplayed);
            this.panel1.Location = new System.Drawing.Point(8, 373);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(807, 45);
            this.panel1.TabIndex = 112;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(51, 15);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(145, 13);
            this.label10.TabIndex = 115;
            this.label10.Text = "Displayed Period Totals:";
            // 
            // textBoxOTHoursDisplayed
            // 
            this.textBoxOTHoursDisplayed.Location = new System.Drawing.Point(519, 12);
            this.textBoxOTHoursDisplayed.Name = "textBoxOTHoursDisplayed";
            this.textBoxOTHoursDisplayed.Size = new System.Drawing.Size(84, 20);
            this.textBoxOTHoursDisplayed.TabIndex = 114;
            // 
            // textBoxRegularHoursDisplayed
            // 
            this.textBoxRegularHoursDisplayed.Location = new System.Drawing.Point(429, 12);
            this.textBoxRegularHoursDisplayed.Name = "textBoxRegularHoursDisplayed";
            this.textBoxRegularHoursDisplayed.Size = new System.Drawing.Size(84, 20);
            this.textBoxRegularHoursDisplayed.TabIndex = 113;
            // 
            // textBoxTotalHoursDisplayed
            // 
            this.textBoxTotalHoursDisplayed.Location = new System.Drawing.Point(339, 12);
            this.textBoxTotalHoursDisplayed.Name = "textBoxTotalHoursDisplayed";
            this.textBoxTotalHoursDisplayed.Size = new System.Drawing.Size(84, 20);
            this.textBoxTotalHoursDisplayed.TabIndex = 112;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(14, 133);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 13);
            this.label9.TabIndex = 107;
            this.label9.Text = "Pay Period";
            // 
            // listBoxPayPeriod
            // 
            this.listBoxPayPeriod.FormattingEnabled = true;
            this.listBoxPayPeriod.Location = new System.Drawing.Point(135, 127);
            this.listBoxPayPeriod.Name = "listBoxPayPeriod";
            this.listBoxPayPeriod.Size = new System.Drawing.Size(527, 30);
            this.listBoxPayPeriod.TabIndex = 106;
            this.listBoxPayPeriod.SelectedIndexChanged += new System.EventHandler(this.listBoxPayPeriod_SelectedIndexChanged);
            // 
            // ModifyGrid
            // 
            this.ModifyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ModifyGrid.AutoSize = true;
            this.ModifyGrid.Location = new System.Drawing.Point(783, 454);
            this.ModifyGrid.Name = "ModifyGrid";
            this.ModifyGrid.Size = new System.Drawing.Size(58, 17);
            this.ModifyGrid.TabIndex = 105;
            this.ModifyGrid.Text = "Layout";
            this.ModifyGrid.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listBoxEmployees);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.textBoxEmployeeName);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.textBoxBadge);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.textBoxEMID);
            this.groupBox1.Location = new System.Drawing.Point(17, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(798, 86);
            this.groupBox1.TabIndex = 104;
            this.groupBox1.TabStop = false;
            // 
            // listBoxEmployees
            // 
            this.listBoxEmployees.FormattingEnabled = true;
            this.listBoxEmployees.Location = new System.Drawing.Point(580, 19);
            this.listBoxEmployees.Name = "listBoxEmployees";
            this.listBoxEmployees.Size = new System.Drawing.Size(212, 56);
            this.listBoxEmployees.TabIndex = 100;
            this.listBoxEmployees.SelectedIndexChanged += new System.EventHandler(this.listBoxEmployees_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(225, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 13);
            this.label8.TabIndex = 98;
            this.label8.Text = "Employee Name";
            // 
            // textBoxEmployeeName
            // 
            this.textBoxEmployeeName.Location = new System.Drawing.Point(333, 19);
            this.textBoxEmployeeName.Name = "textBoxEmployeeName";
            this.textBoxEmployeeName.Size = new System.Drawing.Size(223, 20);
            this.textBoxEmployeeName.TabIndex = 99;
            this.textBoxEmployeeName.TextChanged += new System.EventHandler(this.textBoxEmployeeName_TextChanged);
            this.textBoxEmployeeName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEmployeeName_KeyDown);
            this.textBoxEmployeeName.Leave += new System.EventHandler(this.textBoxEmployeeName_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(78, 13);
            this.label6.TabIndex = 96;
            this.label6.Text = "Badge Number";
            // 
            // textBoxBadge
            // 
            this.textBoxBadge.Location = new System.Drawing.Point(118, 46);
            this.textBoxBadge.Name = "textBoxBadge";
            this.textBoxBadge.Size = new System.Drawing.Size(84, 20);
            this.textBoxBadge.TabIndex = 97;
            this.textBoxBadge.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxBadge_KeyDown);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 13);
            this.label7.TabIndex = 94;
            this.label7.Text = "Employee Number";
            // 
            // textBoxEMID
            // 
            this.textBoxEMID.Location = new System.Drawing.Point(118, 19);
            this.textBoxEMID.Name = "textBoxEMID";
            this.textBoxEMID.Size = new System.Drawing.Size(84, 20);
            this.textBoxEMID.TabIndex = 95;
            this.textBoxEMID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEMID_KeyDown);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(462, 165);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker2.TabIndex = 103;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(340, 167);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 13);
            this.label3.TabIndex = 102;
            this.label3.Text = "Date Range - To:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 167);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(118, 13);
            this.label2.TabIndex = 101;
            this.label2.Text = "Date Range - From:";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(135, 165);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker1.TabIndex = 100;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(14, 19);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 13);
            this.label5.TabIndex = 99;
            this.label5.Text = "Timesheet Viewer";
            // 
            // dataGridViewWeekTimesheet
            // 
            this.dataGridViewWeekTimesheet.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewWeekTimesheet.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewWeekTimesheet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewWeekTimesheet.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewWeekTimesheet.Location = new System.Drawing.Point(8, 193);
            this.dataGridViewWeekTimesheet.Name = "dataGridViewWeekTimesheet";
            this.dataGridViewWeekTimesheet.Size = new System.Drawing.Size(807, 174);
            this.dataGridViewWeekTimesheet.TabIndex = 98;
            this.dataGridViewWeekTimesheet.SetCellBackColor += new System.EventHandler<TelsaTor.CellBackColorEventArgs>(this.dataGridViewWeekTimesheet_SetCellBackColor);
            this.dataGridViewWeekTimesheet.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewWeekTimesheet_CellClick);
            this.dataGridViewWeekTimesheet.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewWeekTimesheet_CellContentClick);
            this.dataGridViewWeekTimesheet.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewWeekTimesheet_CellMouseClick);
            this.dataGridViewWeekTimesheet.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewWeekTimesheet_CellValueChanged);
            this.dataGridViewWeekTimesheet.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewWeekTimesheet_ColumnDisplayIndexChanged);
            this.dataGridViewWeekTimesheet.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewWeekTimesheet_ColumnWidthChanged);
            this.dataGridViewWeekTimesheet.SelectionChanged += new System.EventHandler(this.dataGridViewWeekTimesheet_SelectionChanged);
            this.dataGridViewWeekTimesheet.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewWeekTimesheet_UserDeletingRow);
            this.dataGridViewWeekTimesheet.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewWeekTimesheet_MouseDown);
            this.dataGridViewWeekTimesheet.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewWeekTimesheet_MouseUp);
            // 
            // buttonGetAcuityEpmployees
            // 
            this.buttonGetAcuityEpmployees.Location = new System.Drawing.Point(703, 162);
            this.buttonGetAcuityEpmployees.Name = "buttonGetAcuityEpmployees";
            this.buttonGetAcuityEpmployees.Size = new System.Drawing.Size(112, 23);
            this.buttonGetAcuityEpmployees.TabIndex = 93;
            this.buttonGetAcuityEpmployees.Text = "Reload Timesheet";
            this.buttonGetAcuityEpmployees.UseVisualStyleBackColor = true;
            this.buttonGetAcuityEpmployees.Click += new System.EventHandler(this.buttonGetAcuityEpmployees_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.checkBox2);
            this.tabPage3.Controls.Add(this.checkBox1);
            this.tabPage3.Controls.Add(this.buttonSaveSettings);
            this.tabPage3.Controls.Add(this.label4);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(849, 477);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Settings and Rules";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(27, 120);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(198, 17);
            this.checkBox2.TabIndex = 109;
            this.checkBox2.Text = "Overtime for hours over 40 per week";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(27, 97);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(183, 17);
            this.checkBox1.TabIndex = 108;
            this.checkBox1.Text = "Overtime for hours over 8 per day";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // buttonSaveSettings
            // 
            this.buttonSaveSettings.Location = new System.Drawing.Point(715, 424);
            this.buttonSaveSettings.Name = "buttonSaveSettings";
            this.buttonSaveSettings.Size = new System.Drawing.Size(101, 23);
            this.buttonSaveSettings.TabIndex = 107;
            this.buttonSaveSettings.Text = "Save Settings";
            this.buttonSaveSettings.UseVisualStyleBackColor = true;
            this.buttonSaveSettings.Click += new System.EventHandler(this.buttonSaveSettings_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(24, 20);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(119, 13);
            this.label4.TabIndex = 104;
            this.label4.Text = "Timesheet Settings ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(24, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 13);
            this.label1.TabIndex = 100;
            this.label1.Text = "Simple Pay Rules";
            // 
            // contextMenuStripGridConfig
            // 
            this.contextMenuStripGridConfig.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editColumnsToolStripMenuItem,
            this.addColumnToolStripMenuItem,
            this.deleteColumnToolStripMenuItem});
            this.contextMenuStripGridConfig.Name = "contextMenuStripGridConfig";
            this.contextMenuStripGridConfig.Size = new System.Drawing.Size(154, 70);
            // 
            // editColumnsToolStripMenuItem
            // 
            this.editColumnsToolStripMenuItem.Name = "editColumnsToolStripMenuItem";
            this.editColumnsToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.editColumnsToolStripMenuItem.Text = "Edit Columns";
            this.editColumnsToolStripMenuItem.Click += new System.EventHandler(this.editColumnsToolStripMenuItem_Click);
            // 
            // addColumnToolStripMenuItem
            // 
            this.addColumnToolStripMenuItem.Name = "addColumnToolStripMenuItem";
            this.addColumnToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.addColumnToolStripMenuItem.Text = "Add Column";
            this.addColumnToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.addColumnToolStripMenuItem_DropDownItemClicked);
            // 
            // deleteColumnToolStripMenuItem
            // 
            this.deleteColumnToolStripMenuItem.Name = "deleteColumnToolStripMenuItem";
            this.deleteColumnToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.deleteColumnToolStripMenuItem.Text = "Delete Column";
            this.deleteColumnToolStripMenuItem.Click += new System.EventHandler(this.deleteColumnToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 531);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(863, 22);
            this.statusStrip1.TabIndex = 89;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // contextMenuStripTimeSheet
            // 
            this.contextMenuStripTimeSheet.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeOutPunchToNewInPunchToolStripMenuItem,
            this.addLineAboveToolStripMenuItem,
            this.addPunchBelToolStripMenuItem,
            this.deleteLineToolStripMenuItem,
            this.setSupervisorApprovalOnAllDisplayedRecordsToolStripMenuItem,
            this.setManagerApprovalOnAllRecordsToolStripMenuItem,
            this.showRawInPunchAndOutPunchToolStripMenuItem});
            this.contextMenuStripTimeSheet.Name = "contextMenuStripTimeSheet";
            this.contextMenuStripTimeSheet.Size = new System.Drawing.Size(354, 158);
            // 
            // changeOutPunchToNewInPunchToolStripMenuItem
            // 
            this.changeOutPunchToNewInPunchToolStripMenuItem.Name = "changeOutPunchToNewInPunchToolStripMenuItem";
            this.changeOutPunchToNewInPunchToolStripMenuItem.Size = new System.Drawing.Size(353, 22);
            this.changeOutPunchToNewInPunchToolStripMenuItem.Text = "Change Out Punch to new In Punch";
            this.changeOutPunchToNewInPunchToolStripMenuItem.Click += new System.EventHandler(this.changeOutPunchToNewInPunchToolStripMenuItem_Click);
            // 
            // addLineAboveToolStripMenuItem
            // 
            this.addLineAboveToolStripMenuItem.Name = "addLineAboveToolStripMenuItem";
            this.addLineAboveToolStripMenuItem.Size = new System.Drawing.Size(353, 22);
            this.addLineAboveToolStripMenuItem.Text = "Add Line Above";
            this.addLineAboveToolStripMenuItem.Click += new System.EventHandler(this.addLineAboveToolStripMenuItem_Click);
            // 
            // addPunchBelToolStripMenuItem
            // 
            this.addPunchBelToolStripMenuItem.Name = "addPunchBelToolStripMenuItem";
            this.addPunchBelToolStripMenuItem.Size = new System.Drawing.Size(353, 22);
            this.addPunchBelToolStripMenuItem.Text = "Add Line Below";
            this.addPunchBelToolStripMenuItem.Click += new System.EventHandler(this.addPunchBelToolStripMenuItem_Click);
            // 
            // deleteLineToolStripMenuItem
            // 
            this.deleteLineToolStripMenuItem.Name = "deleteLineToolStripMenuItem";
            this.deleteLineToolStripMenuItem.Size = new System.Drawing.Size(353, 22);
            this.deleteLineToolStripMenuItem.Text = "Delete Line";
            this.deleteLineToolStripMenuItem.Click += new System.EventHandler(this.deleteLineToolStripMenuItem_Click);
            // 
            // setSupervisorApprovalOnAllDisplayedRecordsToolStripMenuItem
            // 
            this.setSupervisorApprovalOnAllDisplayedRecordsToolStripMenuItem.Name = "setSupervisorApprovalOnAllDisplayedRecordsToolStripMenuItem";
            this.setSupervisorApprovalOnAllDisplayedRecordsToolStripMenuItem.Size = new System.Drawing.Size(353, 22);
            this.setSupervisorApprovalOnAllDisplayedRecordsToolStripMenuItem.Text = "Toggle Supervisor Approval on All Displayed Records";
            this.setSupervisorApprovalOnAllDisplayedRecordsToolStripMenuItem.Click += new System.EventHandler(this.setSupervisorApprovalOnAllDisplayedRecordsToolStripMenuItem_Click);
            // 
            // setManagerApprovalOnAllRecordsToolStripMenuItem
            // 
            this.setManagerApprovalOnAllRecordsToolStripMenuItem.Name = "setManagerApprovalOnAllRecordsToolStripMenuItem";
            this.setManagerApprovalOnAllRecordsToolStripMenuItem.Size = new System.Drawing.Size(353, 22);
            this.setManagerApprovalOnAllRecordsToolStripMenuItem.Text = "Toggle Manager Approval on All Displayed Records";
            this.setManagerApprovalOnAllRecordsToolStripMenuItem.Click += new System.EventHandler(this.setManagerApprovalOnAllRecordsToolStripMenuItem_Click);
            // 
            // showRawInPunchAndOutPunchToolStripMenuItem
            // 
            this.showRawInPunchAndOutPunchToolStripMenuItem.Name = "showRawInPunchAndOutPunchToolStripMenuItem";
            this.showRawInPunchAndOutPunchToolStripMenuItem.Size = new System.Drawing.Size(353, 22);
            this.showRawInPunchAndOutPunchToolStripMenuItem.Text = "Show Raw In Punch and Out Punch";
            this.showRawInPunchAndOutPunchToolStripMenuItem.Click += new System.EventHandler(this.showRawInPunchAndOutPunchToolStripMenuItem_Click);
            // 
            // TimeSheetViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(863, 553);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl1);
            this.Name = "TimeSheetViewer";
            this.Text = "TimeSheetViewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TimeSheetViewer_FormClosing);
            this.Resize += new System.EventHandler(this.TimeSheetViewer_Resize);
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWeekTimesheet)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.contextMenuStripGridConfig.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStripTimeSheet.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
