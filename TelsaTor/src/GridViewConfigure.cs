/*
 * Edits the GRIDVIEWSETUP entries that describe one named grid. Each entry gives a column's field
 * name, header text, type, visibility, read-only flag and position (Seq). The editor's own columns
 * are built from the entries stored under the name "dataGridViewColumns". Its rows are the entries
 * for the grid named in the constructor, which label1.Text holds and every query filters on. Cell
 * edits are written back by the row's ID. Move, delete and add rewrite Seq values in the table and
 * then call fillColumnDGV to reload the grid. Each operation opens its own connection from
 * Cstring.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.ComponentModel;

namespace TelsaTor
{
    public partial class GridViewConfigure : Form
    {
        /// <summary>
        /// Connection string used by every database call in this form; the constructor sets it
        /// before any query runs.
        /// </summary>
        public string Cstring = "";

        /// <summary>
        /// DGVName is the GRIDNAME whose entries are edited. It is stored in label1.Text before
        /// fillColumnDGV runs, because every later query reads the filter from that label.
        /// </summary>
        public GridViewConfigure(string DGVName, string Cs)
        {
            InitializeComponent();
            label1.Text = DGVName;
            Cstring = Cs;
            fillColumnDGV();
        }

        /// <summary>
        /// GenerateDGVColumns rebuilds the columns and returns their FieldNames in column order.
        /// The rows for this grid are then read in Seq order, and each cell is filled from the
        /// database column of the same name.
        /// </summary>
        private void fillColumnDGV()
        {
            List<string> headers = GenerateDGVColumns(dataGridViewColumns, "dataGridViewColumns");
            using (SqlConnection sqlCon = new SqlConnection(Cstring))
            {
                sqlCon.Open();

                string sql = "SELECT * FROM GRIDVIEWSETUP WHERE GRIDNAME = @GRIDNAME ORDER BY Seq ";

                using (SqlCommand command = new SqlCommand(sql, sqlCon))
                {
                    command.Parameters.AddWithValue("@GRIDNAME", label1.Text);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // headers and the grid's columns were added one for one, so index i in
                            // row lines up with column i of dataGridViewColumns.
                            string[] row = new string[headers.Count];
                            int i = 0;
                            foreach (string header in headers)
                            {
                                // An entry with an empty FieldName has no source column to read,
                                // so its cell is left null.
                                if (header != "")
                                {
                                    row[i] = reader[header].ToString().Trim();
                                }
                                i++;
                            }
                            dataGridViewColumns.Rows.Add(row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears DGV and adds one text-box column for each GRIDVIEWSETUP entry under DGVID, in Seq
        /// order. It returns their FieldNames in the same order so callers can map reader fields to
        /// column indexes.
        /// </summary>
        private List<string> GenerateDGVColumns(DataGridView DGV, string DGVID)
        {
            List<string> headers = new List<string>();
            if (DGV.Rows.Count > 0)
            {
                DGV.Rows.Clear();
            }
            if (DGV.Columns.Count > 0)
            {
                DGV.Columns.Clear();
            }

            using (SqlConnection sqlCon = new SqlConnection(Cstring))
            {
                sqlCon.Open();

                using (SqlCommand command = new SqlCommand("SELECT * FROM GRIDVIEWSETUP WHERE GridName = @GridName order by Seq", sqlCon))
                {
                    command.Parameters.AddWithValue("@GridName", DGVID);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The header is added for every entry, even one whose FieldType is not
                            // TEXTBOX, so the returned list keeps the same length as the column
                            // list.
                            headers.Add(reader["FieldName"].ToString().Trim());
                            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                            // Only TEXTBOX entries get a name, header, visibility and read-only
                            // flag; any other type still adds a column but with default settings.
                            if (reader["FieldType"].ToString().Trim() == "TEXTBOX")
                            {
                                DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                                column.CellTemplate = cell;
                                column.Name = reader["FieldName"].ToString().Trim();
                                column.HeaderText = reader["ColumnName"].ToString().Trim();
                                // Visible and ReadOnly compare the raw text with "1", so any other
                                // value, including null, gives false.
                                column.Visible = (reader["Visible"].ToString() == "1" ? true : false);
                                column.ReadOnly = (reader["ReadOnly"].ToString() == "1" ? true : false);
                            }

                            DGV.Columns.Add(column);
                        }
                    }
                }
            }
            return headers;
        }

        /// <summary>
        /// Keeps the grid 50 pixels narrower and 100 shorter than the form; a 566 by 520 form gives
        /// a 516 by 420 grid.
        /// </summary>
        private void GridViewConfigure_Resize(object sender, EventArgs e)
        {
            dataGridViewColumns.Width = this.Width - 50;
            dataGridViewColumns.Height = this.Height - 100;
        }

        /// <summary>
        /// A right click opens the menu at the pointer, in grid coordinates, after MouseDown has
        /// already selected the row under it.
        /// </summary>
        private void dataGridViewColumns_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                contextMenuStrip1.Show(dataGridViewColumns, e.X, e.Y);
        }

        /// <summary>
        /// Selects only the row under the pointer so the menu handlers act on it. Off any row,
        /// HitTest gives RowIndex -1 and the indexer throws; the catch swallows that, and the
        /// selection stays cleared.
        /// </summary>
        private void dataGridViewColumns_MouseDown(object sender, MouseEventArgs e)
        {
            try {
                DataGridView.HitTestInfo Hit = dataGridViewColumns.HitTest(e.X, e.Y);
                dataGridViewColumns.ClearSelection();
                dataGridViewColumns.Rows[Hit.RowIndex].Selected = true;
            }
            catch { }
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Works on the selected row, whose "Seq" cell holds an integer; MouseDown selects the row
        /// under the pointer before MouseUp opens the menu. With no row selected nothing happens.
        /// </summary>
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // GetFirstRow returns -1 when nothing is selected.
            int Idx = dataGridViewColumns.Rows.GetFirstRow(DataGridViewElementStates.Selected);
            if (Idx < 0) return;
            string CSEQ = dataGridViewColumns.Rows[Idx].Cells["Seq"].Value.ToString();
            int Seq = System.Convert.ToInt32(CSEQ);
            // Swaps Seq with the row above in three updates, parking the neighbour at 0 so the two
            // rows never share a number. For Seq 3: 2 becomes 0, 3 becomes 2, then 0 becomes 3.
            // For Seq 1, TSeq is 0, and the steps move 1 to 0 and back, so nothing changes. This
            // relies on no entry already holding Seq 0.
            int TSeq = Seq - 1;
            using (SqlConnection sqlCon = new SqlConnection(Cstring))
            {
                sqlCon.Open();

                SqlCommand command = sqlCon.CreateCommand();
                command.CommandText = "UPDATE GRIDVIEWSETUP SET SEQ = @NEWSEQ WHERE SEQ=@SEQ and GRIDNAME = @GRIDNAME";
                command.Parameters.AddWithValue("@SEQ", TSeq.ToString());
                command.Parameters.AddWithValue("@NEWSEQ", "0");
                command.Parameters.AddWithValue("@GRIDNAME", label1.Text);
                command.ExecuteNonQuery();
                command.CommandText = "UPDATE GRIDVIEWSETUP SET SEQ = @NEWSEQ WHERE SEQ=@SEQ and GRIDNAME = @GRIDNAME";
                // The same command and parameters are reused; only the values change between the
                // three statements.
                command.Parameters["@NEWSEQ"].Value = TSeq.ToString();
                command.Parameters["@SEQ"].Value = CSEQ;
                command.ExecuteNonQuery();
                command.CommandText = "UPDATE GRIDVIEWSETUP SET SEQ = @NEWSEQ WHERE SEQ=@SEQ and GRIDNAME = @GRIDNAME";
                command.Parameters["@NEWSEQ"].Value = CSEQ;
                command.Parameters["@SEQ"].Value = "0";
                command.ExecuteNonQuery();
            }
            // The grid is rebuilt from the table so the rows show the new order.
            fillColumnDGV();
        }

        /// <summary>
        /// Mirror of moveUp with TSeq = Seq + 1, again parking the neighbour at 0. On the last row
        /// no entry holds Seq + 1, so the row goes to 0 and straight back.
        /// </summary>
        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int Idx = dataGridViewColumns.Rows.GetFirstRow(DataGridViewElementStates.Selected);
            if (Idx < 0) return;
            string CSEQ = dataGridViewColumns.Rows[Idx].Cells["Seq"].Value.ToString();
            int Seq = System.Convert.ToInt32(CSEQ);
            int TSeq = Seq + 1;
            using (SqlConnection sqlCon = new SqlConnection(Cstring))
            {
                sqlCon.Open();

                SqlCommand command = sqlCon.CreateCommand();
                command.CommandText = "UPDATE GRIDVIEWSETUP SET SEQ = @NEWSEQ WHERE SEQ=@SEQ and GRIDNAME = @GRIDNAME";
                command.Parameters.AddWithValue("@SEQ", TSeq.ToString());
                command.Parameters.AddWithValue("@NEWSEQ", "0");
                command.Parameters.AddWithValue("@GRIDNAME", label1.Text);
                command.ExecuteNonQuery();
                command.CommandText = "UPDATE GRIDVIEWSETUP SET SEQ = @NEWSEQ WHERE SEQ=@SEQ and GRIDNAME = @GRIDNAME";
                command.Parameters["@NEWSEQ"].Value = TSeq.ToString();
                command.Parameters["@SEQ"].Value = CSEQ;
                command.ExecuteNonQuery();
                command.CommandText = "UPDATE GRIDVIEWSETUP SET SEQ = @NEWSEQ WHERE SEQ=@SEQ and GRIDNAME = @GRIDNAME";
                command.Parameters["@NEWSEQ"].Value = CSEQ;
                command.Parameters["@SEQ"].Value = "0";
                command.ExecuteNonQuery();
            }
            fillColumnDGV();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int Idx = dataGridViewColumns.Rows.GetFirstRow(DataGridViewElementStates.Selected);
            if (Idx < 0) return;
            // The Seq to delete is read from the first grid column (Cells[0]) rather than by name.
            string CSEQ = dataGridViewColumns.Rows[Idx].Cells[0].Value.ToString();

            string message = "Are you sure you want to delete this column?";
            string title = "TELNODOR Gateway Server";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result = MessageBox.Show(message, title, buttons);
            if (result == DialogResult.Yes)
            {
                using (SqlConnection sqlCon = new SqlConnection(Cstring))
                {
                    sqlCon.Open();

                    SqlCommand command = sqlCon.CreateCommand();
                    command.CommandText = "DELETE FROM GRIDVIEWSETUP WHERE SEQ=@SEQ and GRIDNAME = @GRIDNAME";
                    command.Parameters.AddWithValue("@SEQ", CSEQ);
                    command.Parameters.AddWithValue("@GRIDNAME", label1.Text);
                    command.ExecuteNonQuery();
                }
                // Deleting leaves a gap in Seq; renumbering closes it, so 1, 2, 4 becomes 1, 2, 3,
                // and the Seq ± 1 swaps of move up and down stay valid.
                reSequenceCOLUMNS();
                fillColumnDGV();
            }
        }

        /// <summary>
        /// Renumbers this grid's rows 1..n in Seq order. Ascending order matters: rows already
        /// visited hold numbers below seqCount, and rows not yet visited hold numbers at or above
        /// it, so an update never hits a second row. This assumes the existing Seq values are
        /// unique.
        /// </summary>
        private void reSequenceCOLUMNS()
        {
            using (SqlConnection sqlCon = new SqlConnection(Cstring))
            {
                sqlCon.Open();

                SqlCommand command = sqlCon.CreateCommand();
                // The SEQ values are read in ascending order; the class summary explains why that
                // order keeps each update on one row.
                command.CommandText = "SELECT SEQ FROM GRIDVIEWSETUP where GRIDNAME = @GRIDNAME ORDER BY SEQ ";
                command.Parameters.AddWithValue("@GRIDNAME", label1.Text);
                int seqCount = 1;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        SqlCommand command1 = sqlCon.CreateCommand();
                        command1.CommandText = "UPDATE GRIDVIEWSETUP SET SEQ = @NEWSEQ WHERE SEQ=@SEQ and GRIDNAME = @GRIDNAME";
                        command1.Parameters.AddWithValue("@SEQ", reader["SEQ"]);
                        command1.Parameters.AddWithValue("@NEWSEQ", seqCount.ToString());
                        command1.Parameters.AddWithValue("@GRIDNAME", label1.Text);
                        command1.ExecuteNonQuery();
                        seqCount = seqCount + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a row named "New" at the selected position and pushes that row and all later
        /// ones down by one. The insert writes only SEQ, GRIDNAME and ColumnName, so other columns
        /// take their database defaults.
        /// </summary>
        private void addNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int Idx = dataGridViewColumns.Rows.GetFirstRow(DataGridViewElementStates.Selected);
            using (SqlConnection sqlCon = new SqlConnection(Cstring))
            {
                sqlCon.Open();

                // An empty grid takes the new row as Seq 1. With rows and none selected, it goes in
                // before the first row.
                if (dataGridViewColumns.Rows.Count == 0)
                {
                    SqlCommand command = sqlCon.CreateCommand();
                    command.CommandText = "INSERT INTO GRIDVIEWSETUP (SEQ, GRIDNAME, ColumnName ) VALUES (@SEQ, @GRIDNAME, @ColumnName)";
                    command.Parameters.AddWithValue("@SEQ", "1");
                    command.Parameters.AddWithValue("@ColumnName", "New");
                    command.Parameters.AddWithValue("@GRIDNAME", label1.Text);
                    command.ExecuteNonQuery();
                }
                else
                {
                    // Math.Max turns the -1 from no selection into row 0. The position comes from
                    // the first grid column, which is read as the Seq.
                    string CSEQ = dataGridViewColumns.Rows[Math.Max(Idx, 0)].Cells[0].Value.ToString();
                    int Seq = System.Convert.ToInt32(CSEQ);
                    SqlCommand sqlCommand1 = sqlCon.CreateCommand();
                    // Shifting runs from the highest Seq down, so each +1 lands on a number
                    // already vacated. With Seqs 1 to 4 and Seq 2 chosen, 4 becomes 5, 3 becomes 4
                    // and 2 becomes 3, and the insert then takes 2.
                    sqlCommand1.CommandText = "SELECT SEQ FROM GRIDVIEWSETUP where GRIDNAME = @GRIDNAME ORDER BY SEQ DESC";
                    sqlCommand1.Parameters.AddWithValue("@GRIDNAME", label1.Text);
                    using (SqlDataReader reader1 = sqlCommand1.ExecuteReader())
                    {
                        while (reader1.Read())
                        {
                            if (System.Convert.ToInt32(reader1["SEQ"]) >= Seq)
                            {
                                SqlCommand command1 = sqlCon.CreateCommand();
                                int TSEQ = System.Convert.ToInt32(reader1["SEQ"]);
                                TSEQ = TSEQ + 1;
                                command1.CommandText = "UPDATE GRIDVIEWSETUP SET SEQ = @NEWSEQ WHERE SEQ=@SEQ and GRIDNAME = @GRIDNAME";
                                command1.Parameters.AddWithValue("@SEQ", reader1["SEQ"]);
                                command1.Parameters.AddWithValue("@NEWSEQ", TSEQ.ToString());
                                command1.Parameters.AddWithValue("@GRIDNAME", label1.Text);
                                command1.ExecuteNonQuery();
                            }
                        }
                    }
                    SqlCommand command2 = sqlCon.CreateCommand();
                    command2.CommandText = "INSERT INTO GRIDVIEWSETUP (SEQ, GRIDNAME, ColumnName ) VALUES (@SEQ, @GRIDNAME, @ColumnName)";
                    command2.Parameters.AddWithValue("@SEQ", CSEQ);
                    command2.Parameters.AddWithValue("@ColumnName", "New");
                    command2.Parameters.AddWithValue("@GRIDNAME", label1.Text);
                    command2.ExecuteNonQuery();
                }
            }
            fillColumnDGV();
        }

        /// <summary>
        /// Uses the current cell rather than e's indexes to find the edited row and column. The
        /// column's Name is the entry's FieldName, which updateField uses as the database column.
        /// This needs a grid column named ID.
        /// </summary>
        private void dataGridViewColumns_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            int iRow = dgv.CurrentCellAddress.Y;

            int iCol = dgv.CurrentCellAddress.X;

            if (iRow < 0)
            {
                return;
            }
            // A row with no ID has nothing to match in the table, so the edit is not written.
            if (dgv.Rows[iRow].Cells["ID"].Value != null)
            {
                updateField("GRIDVIEWSETUP", dgv.Rows[iRow].Cells["ID"].Value.ToString(), "", dgv.CurrentCell.OwningColumn.Name, dgv.CurrentCell.Value.ToString());
            }
        }

        /// <summary>
        /// Wraps a name in square brackets and doubles any "]" inside it, so "a]b" becomes "[a]]b]"
        /// and null becomes "[]". This is needed because the table and column names are joined into
        /// the SQL text.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Sets one column of one row, matched by ID when ID is non-empty, otherwise by GWID. It
        /// returns "S-" plus the affected row count, such as "S-1", or the exception message if
        /// anything fails.
        /// </summary>
        private string updateField(string Table, string ID, string GWID, string Field, string Value)
        {
            try
            {
                string Sql = "";
                int R;
                using (SqlConnection sqlCon = new SqlConnection(Cstring))
                {
                    sqlCon.Open();

                    if (ID != "")
                    {
                        Sql = "UPDATE " + QuoteIdentifier(Table) + " SET " + QuoteIdentifier(Field) + " =@val WHERE ID=@ID";
                    }
                    else
                    {
                        Sql = "UPDATE " + QuoteIdentifier(Table) + " SET " + QuoteIdentifier(Field) + " =@val WHERE GWID=@GWID";
                    }
                    using (SqlCommand command1 = new SqlCommand(Sql, sqlCon))
                    {
                        command1.Parameters.AddWithValue("@val", Value);
                        if (ID != "")
                        {
                            command1.Parameters.AddWithValue("@ID", ID);
                        }
                        else
                        {
                            command1.Parameters.AddWithValue("@GWID", GWID);
                        }

                        R = command1.ExecuteNonQuery();
                    }
                }
                // "S-0" means the statement ran but no row matched.
                return "S-" + R;
            }
            catch (Exception e1)
            {
                return e1.Message;
            }
        }

        /// <summary>
        /// Deletes by ID when it is non-empty, otherwise by GWID. Like updateField, it returns "S-"
        /// plus the row count, or the exception message.
        /// </summary>
        private string deleteRecord(string Table, string ID, string GWID)
        {
            try
            {
                string Sql = "";
                int R;
                using (SqlConnection sqlCon = new SqlConnection(Cstring))
                {
                    sqlCon.Open();

                    if (ID != "")
                    {
                        Sql = "DELETE FROM " + QuoteIdentifier(Table) + " WHERE ID=@ID";
                    }
                    else
                    {
                        Sql = "DELETE FROM " + QuoteIdentifier(Table) + " WHERE GWID=@GWID";
                    }

                    using (SqlCommand command1 = new SqlCommand(Sql, sqlCon))
                    {
                        if (ID != "")
                        {
                            command1.Parameters.AddWithValue("@ID", ID);
                        }
                        else
                        {
                            command1.Parameters.AddWithValue("@GWID", GWID);
                        }
                        R = command1.ExecuteNonQuery();
                    }
                }
                return "S-" + R;
            }
            catch (Exception e1)
            {
                return e1.Message;
            }
        }
    
        /// <summary>
        /// Runs before the grid removes the row. Cancelling the prompt sets e.Cancel, so the row
        /// stays. Otherwise each selected row's record is deleted by its ID cell, and the grid then
        /// drops the row itself.
        /// </summary>
        private void dataGridViewColumns_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (MessageBox.Show("Do you want really to delete the selected row", "Confirm", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                e.Cancel = true;
                return;
            }

            string id;
            foreach (DataGridViewRow row in dataGridViewColumns.SelectedRows)
            {
                id = row.Cells["ID"].Value.ToString();
                deleteRecord("GRIDVIEWSETUP", id, "");
            }
        }

        private void dataGridViewColumns_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
        }

        private void dataGridViewColumns_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            
        }
    }
}
