/*
 * Handles the form's grid and menu events. It saves each grid's column layout and visibility,
 * copies and exports clock initialization sequences, saves error-handler rules as cells are
 * edited, and updates a few settings. The right-click handlers of the grids all record the cell
 * under the pointer in the shared clickedCell field, which the delete-column menu reads later, so
 * a right-click must come before that menu action. Width and order changes are written back
 * through UtilClass keyed by grid and column name, while the add and delete column actions end by
 * refilling the affected grid. Clock sequence rows live in CLOCKINIT ordered by SEQ and are
 * exported either as one XML file per row or, for clocks whose TYPE contains "480", as a single
 * text file.
 */
using Microsoft.Web.Services3.Messaging;
using RestSharp;
using SAP.Middleware.Connector;
using ScintillaNET;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Web.Services;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace TelsaTor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs before the grid removes a row; answering Cancel sets e.Cancel, so the row stays in
        /// the grid and nothing is deleted from the database.
        /// </summary>
        private void dataGridViewEmployees_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (MessageBox.Show("Do you want really to delete the selected row", "Confirm", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                e.Cancel = true;
                return;
            }

            // Only the row this event names is deleted from HRCC1DNPERSO by its GWID. The event
            // fires for each row the grid removes.
            foreach (DataGridViewRow row in new[] { e.Row })
            {
                // A null GWID cell throws here.
                var gwid = row.Cells["GWID"].Value.ToString();
                UtilClass.deleteRecord("HRCC1DNPERSO", "", gwid);
            }
        }

        /// <summary>
        /// This copies every CLOCKINIT row of the sequence named in the combo box into the sequence
        /// in textBoxCLOCKINITID, keeping SEQ and DESCRIPTION. The target's old rows are deleted
        /// first; importing a sequence into itself changes nothing.
        /// </summary>
        private void importFromToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The source name is read from the combo box as typed, while the target is always the
            // sequence ID shown in textBoxCLOCKINITID.
            string sequenceName = toolStripComboBoxImportFromSeqName.Text;

            string userMessage = "Do you want to import data from an existing clock initialization sequence in the current database to replace " + textBoxCLOCKINITID.Text + "?  This will overwrite previous sequence information.";
            string programMessage = "PDC Gateway Server";
            MessageBoxButtons button = MessageBoxButtons.YesNo;

            DialogResult answer;
            answer = MessageBox.Show(userMessage, programMessage, button);

            if (answer == DialogResult.Yes)
            {
                // The comparison trims trailing spaces and ignores case, so "INIT1 " and "init1"
                // count as the same sequence and the method returns before deleting anything, with
                // no message shown.
                if (string.Equals(sequenceName.TrimEnd(), textBoxCLOCKINITID.Text.TrimEnd(), StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
                listBox2.Items.Add("Deleting previous initialization data...");
                // The target's rows are removed before the source is read, so if the read or an
                // insert below fails, the target keeps only the rows inserted so far.
                deleteInitSequence(textBoxCLOCKINITID.Text);

                listBox2.Items.Add("Begin existing sequence import...");

                int count = 0;
                String connectionString = connectionstr.Text;
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    // Source rows are read in SEQ order, and each is re-inserted under the target
                    // ID with its SEQ, DESCRIPTION and InitXML unchanged, so the copy keeps the
                    // same step order.
                    using (SqlCommand command = new SqlCommand("SELECT * FROM CLOCKINIT WHERE CLOCKINITID = @CLOCKINITID ORDER BY SEQ", connection))
                    {
                        command.Parameters.AddWithValue("@CLOCKINITID", sequenceName);
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                //get init blob
                                string initXML = "";
                                // A NULL InitXML arrives as DBNull rather than null, and DBNull's
                                // ToString gives an empty string, so the copy stores an empty
                                // string in place of NULL.
                                if (reader["InitXML"] != null)
                                {
                                    initXML = reader["InitXML"].ToString();
                                }

                                // The insert runs on the same connection while the reader is still
                                // open, which SqlClient allows only when MultipleActiveResultSets
                                // is enabled in the connection string.
                                using (SqlCommand insertCommand = new SqlCommand("INSERT INTO CLOCKINIT (INITXML, SEQ, CLOCKINITID, DESCRIPTION ) VALUES (@INITXML, @SEQ, @CLOCKINITID, @DESCRIPTION)", connection))
                                {
                                    listBox2.Items.Add("Copy " + reader["DESCRIPTION"].ToString());

                                    insertCommand.Parameters.AddWithValue("@INITXML", initXML);
                                    insertCommand.Parameters.AddWithValue("@CLOCKINITID", textBoxCLOCKINITID.Text);
                                    insertCommand.Parameters.AddWithValue("@SEQ", reader["SEQ"].ToString());
                                    insertCommand.Parameters.AddWithValue("@DESCRIPTION", reader["DESCRIPTION"].ToString());
                                    insertCommand.ExecuteNonQuery();
                                    // count tracks inserted rows, so a three-row source ends with
                                    // "3 Records copied." in the log.
                                    count++;
                                }
                            }
                        }
                    }
                }
                //refresh grid
                populateInitGrid(textBoxCLOCKINITID.Text);

                // The grid has just been refilled for the target ID, so it shows the copied rows
                // before this summary line is logged.
                listBox2.Items.Add("Initializaion sequence copy complete. " + count + " Records copied.");
            }
        }

        /// <summary>
        /// Exports the sequence shown in textBoxCLOCKINITID for the clock selected in the tree, and
        /// the clock's TYPE decides whether XML files or one text file are written.
        /// </summary>
        private void exportXMLFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // choice of where to put files
            string initPath = "";
            using (var folderBrowserDialog1 = new FolderBrowserDialog())
            {
                Utility.ModifyRegistry.ModifyRegistry myRegistry = new Utility.ModifyRegistry.ModifyRegistry();
                // The last chosen folder is kept in the registry value 4500ClocksPath; when that
                // value is missing or empty, the dialog starts at a fixed default folder.
                var pathString = myRegistry.Read("4500ClocksPath");
                if (pathString == null || pathString == "")
                {
                    pathString = @"c:\obnolix\4500Clocks";
                }

                folderBrowserDialog1.SelectedPath = pathString;
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        initPath = folderBrowserDialog1.SelectedPath;
                        // initPath is assigned before the registry write, so a failed write still
                        // lets the export continue into the chosen folder after the error box
                        // closes.
                        myRegistry.Write("4500ClocksPath", initPath);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                    }
                }
                else
                {
                    // Cancelling the folder dialog ends the method before anything is logged or
                    // exported.
                    return;
                }
            }

            listBox2.Items.Add("Begin exporting initialization sequence " + textBoxCLOCKINITID.Text);

            int count = 0;

            // figure out which process
            TreeNode selectedNode = treeClocks.SelectedNode;

            // The clock ID is the selected node's Tag text without its first seven characters. A
            // Tag shorter than seven characters throws ArgumentOutOfRangeException, and having no
            // selected node throws NullReferenceException.
            string pid = selectedNode.Tag.ToString().Remove(0, 7);
            string clockType = "4500";
            string connectionString = connectionstr.Text;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                // find out if 480
                using (SqlCommand scommand = new SqlCommand("SELECT TYPE FROM CLOCKS where ID = @id", connection))
                {
                    scommand.Parameters.AddWithValue("@id", pid);
                    using (SqlDataReader rdr = scommand.ExecuteReader())
                    {
                        // The result of Read is not checked, so when no CLOCKS row has this ID,
                        // reading TYPE throws and the export stops.
                        rdr.Read();
                        // TYPE is trimmed and then tested with Contains, so any type with "480"
                        // anywhere in it, such as "480" or "4480", takes the text-file route.
                        clockType = rdr["TYPE"].ToString().Trim();
                    }
                }

                // export to single file
                if (clockType.Contains("480"))
                {
                    // The text file is named after the sequence ID plus .txt and is written
                    // through a second connection while this one stays open; this route skips the
                    // grid refresh and the completion message below.
                    writeDBtoAFTFile(initPath + "\\" + textBoxCLOCKINITID.Text + ".txt", textBoxCLOCKINITID.Text);
                    return; // this is an abnormal return point that avoids the reset of the original function for 480 clock decision.
                }

                //export to xml
                using (SqlCommand command = new SqlCommand("SELECT * FROM CLOCKINIT WHERE CLOCKINITID = @CLOCKINITID ORDER BY SEQ", connection))
                {
                    command.Parameters.AddWithValue("@CLOCKINITID", textBoxCLOCKINITID.Text);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            //get init blob
                            string initXML = "";
                            // As in the import, a NULL InitXML becomes an empty string here, which
                            // LoadXml rejects, so such a row is logged as failed.
                            if (reader["InitXML"] != null)
                            {
                                initXML = reader["InitXML"].ToString();
                            }

                            //save as xml
                            string fileName = initPath + "\\" + reader["DESCRIPTION"].ToString();

                            // The file name is the row's DESCRIPTION with no extension added, so
                            // each description must form a valid file name, and Save overwrites
                            // any existing file with that name.
                            listBox2.Items.Add("Exporting " + fileName);
                            try
                            {
                                //give yourself a new XML document
                                XmlDocument XmlDoc = new XmlDocument();

                                //set the document's content to a string containing XML
                                XmlDoc.LoadXml(initXML);

                                // LoadXml throws XmlException on empty or malformed text, and the
                                // catch below logs it and moves on to the next row.
                                XmlDoc.Save(fileName);
                            }
                            catch (Exception ex)
                            {
                                listBox2.Items.Add("Failed Exporting " + fileName + " ERROR: " + ex.Message);
                            }
                            // count rises for every row read, failed ones included, so the final
                            // number counts rows processed rather than files written.
                            count++;
                        }
                    }
                }
            }

            //refresh grid
            populateInitGrid(textBoxCLOCKINITID.Text);

            listBox2.Items.Add("Initializaion sequence export complete. " + count + " Init records processed.");
        }

        // The reverse of the AFT import: the steps of a 480 sequence, one command line each.
        private void writeDBtoAFTFile(string path, string CLOCKINITID)
        {
            // Opens its own connection and writes only DESCRIPTION, trimmed of surrounding spaces,
            // one per line in SEQ order; InitXML is not written to this file.
            using (SqlConnection connection = new SqlConnection(connectionstr.Text))
            using (SqlCommand command = new SqlCommand("SELECT DESCRIPTION FROM CLOCKINIT where CLOCKINITID = @CLOCKINITID ORDER BY SEQ", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@CLOCKINITID", CLOCKINITID);
                // A StreamWriter opened with only a path creates the file or overwrites an
                // existing one, and disposing it at the end of the block flushes it before the log
                // line is added.
                using (SqlDataReader reader = command.ExecuteReader())
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(path))
                {
                    while (reader.Read())
                    {
                        file.WriteLine(reader["DESCRIPTION"].ToString().Trim());
                    }
                }
            }
            listBox2.Items.Add("Exported " + path);
        }

        private void getListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clicking the parent item opens its drop-down so that the list choices can be picked.
            getListToolStripMenuItem.ShowDropDown();
        }

        private void homeEmployeeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each of these four items passes a fixed list name to getClockList, and that name is
            // the only difference between them.
            getClockList("Home Employee");
        }

        private void restrictionProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getClockList("Restriction Profile");
        }

        private void supervisorPasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getClockList("Supervisor Password");
        }

        private void maintenancePasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getClockList("Maintenance Password");
        }

        private void addColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void addColumnToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clicked item's text is taken as the column name, and the Tag of the menu item
            // that owns it holds the grid's name; a null Tag throws NullReferenceException.
            var colString = e.ClickedItem.Text;
            var gridName = e.ClickedItem.OwnerItem.Tag.ToString();

            // put this is a funct. This changes flags in db to display or not.
            UtilClass.AddClickedItemToGridGonfig(gridName, colString);

            // After the config change, the matching grid is refilled so its columns follow the new
            // settings. The two PM grids are refilled through the same methods as the PP grids,
            // and a grid name missing from this list is changed in the config but not refilled.
            if (gridName == "dataGridViewPunches")
            {
                fillPunchGrid();
                return;
            }
            if (gridName == "dataGridViewEmployees")
            {
                fillEmployeeGrid();
                return;
            }

            if (gridName == "dataGridViewPSID")
            {
                GetPSIDList();
                return;
            }
            if (gridName == "dataGridViewPPDownErrors")
            {
                GetPPDownloadErrorList();
                return;
            }
            if (gridName == "dataGridViewPPUpErrors")
            {
                GetPPUploadErrorList();
                return;
            }
            if (gridName == "dataGridViewPMDownErrors")
            {
                GetPPDownloadErrorList();
                return;
            }
            if (gridName == "dataGridViewPMUpErrors")
            {
                GetPPUploadErrorList();
            }
        }

        private void deleteColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //catching random mouse clicks, no funcion
            if (clickedCell == null)
                return;
            // A cell that is not attached to a grid has no DataGridView, so the method stops
            // instead of deleting a setup row for an unknown grid.
            if (clickedCell.DataGridView == null)
                return;

            // clickedCell is set only by the right-click handlers below, so this acts on the
            // column of the most recent right-click, whichever grid it was in.
            var colIndex = clickedCell.ColumnIndex;

            var gridName = clickedCell.DataGridView.Name;
            var columnName = clickedCell.DataGridView.Columns[colIndex].Name;

            String connectionString = connectionstr.Text;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                // 2. Set up command.
                using (SqlCommand command = new SqlCommand("DELETE FROM GRIDVIEWSETUP WHERE GridName = @GridName AND FieldName = @FieldName", connection))
                {
                    // Deleting the GRIDVIEWSETUP row for this grid and column drops the column
                    // from that grid's stored layout, and when no row matches, nothing changes.
                    command.Parameters.AddWithValue("@GridName", gridName);
                    command.Parameters.AddWithValue("@FieldName", columnName);
                    command.ExecuteNonQuery();
                }
            }


            // This refill list is the same as the one in the add-column handler, so the removed
            // column goes away when the grid reloads.
            if (gridName == "dataGridViewPunches")
            {
                fillPunchGrid();
                return;
            }
            if (gridName == "dataGridViewEmployees")
            {
                fillEmployeeGrid();
                return;
            }

            if (gridName == "dataGridViewPSID")
            {
                GetPSIDList();
                return;
            }
            if (gridName == "dataGridViewPPDownErrors")
            {
                GetPPDownloadErrorList();
                return;
            }
            if (gridName == "dataGridViewPPUpErrors")
            {
                GetPPUploadErrorList();
                return;
            }
            if (gridName == "dataGridViewPMDownErrors")
            {
                GetPPDownloadErrorList();
                return;
            }
            if (gridName == "dataGridViewPMUpErrors")
            {
                GetPPUploadErrorList();
            }
        }

        /// <summary>
        /// Only right clicks update clickedCell, and other buttons leave it as it was.
        /// </summary>
        private void dataGridViewEmployees_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                DataGridView dataGridView = (DataGridView)sender;

                // Check for the right mouse button so the context menu displays only if you click over a cell
                if (e.Button == MouseButtons.Right)
                {
                    //Figure out which cell is clicked
                    if (e.RowIndex >= 0)
                    {
                        clickedCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                    else
                    {
                        // A header click has RowIndex -1, so row 0's cell in the same column
                        // stands in for it. A grid with no rows throws here, and a row-header
                        // click (ColumnIndex -1) throws on Cells; both are caught below with
                        // clickedCell left unchanged.
                        clickedCell = dataGridView.Rows[0].Cells[e.ColumnIndex];
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go only to the console, so the user sees nothing and a later
                // delete-column acts on the earlier cell.
                Console.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Tracks the right-clicked cell of the punch grid in the same way as the employee grid
        /// handler.
        /// </summary>
        private void dataGridViewPunches_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                DataGridView dataGridView = (DataGridView)sender;

                // Check for the right mouse button so the context menu displays only if you click over a cell
                if (e.Button == MouseButtons.Right)
                {
                    //Figure out which cell is clicked
                    if (e.RowIndex >= 0)
                    {
                        clickedCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                    else
                    {
                        clickedCell = dataGridView.Rows[0].Cells[e.ColumnIndex];
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Tracks the right-clicked cell of the PSID grid in the same way, with the same header-row
        /// and empty-grid cases.
        /// </summary>
        private void dataGridViewPSID_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                DataGridView dataGridView = (DataGridView)sender;

                // Check for the right mouse button so the context menu displays only if you click over a cell
                if (e.Button == MouseButtons.Right)
                {
                    //Figure out which cell is clicked
                    if (e.RowIndex >= 0)
                    {
                        clickedCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                    else
                    {
                        clickedCell = dataGridView.Rows[0].Cells[e.ColumnIndex];
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// ColumnWidthChanged also fires when code sets a width, for example while a grid is being
        /// filled, so stored widths follow programmatic changes too. Punch and employee layout
        /// changes are saved for every user.
        /// </summary>
        private void dataGridViewPunches_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // e - tells you which column was changed
            UtilClass.updateGridViewColumnWidth(e.Column.DataGridView.Name, e.Column.Name, e.Column.Width);
        }

        /// <summary>
        /// The new DisplayIndex is stored per grid and column name, so the column order can be
        /// rebuilt when the grid is loaded.
        /// </summary>
        private void dataGridViewPunches_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // e - tells you which column was changed
            UtilClass.updateGridViewDisplayIndex(e.Column.DataGridView.Name, e.Column.Name, e.Column.DisplayIndex);
        }

        private void dataGridViewEmployees_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // e - tells you which column was changed
            UtilClass.updateGridViewColumnWidth(e.Column.DataGridView.Name, e.Column.Name, e.Column.Width);
        }

        private void dataGridViewEmployees_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // e - tells you which column was changed
            UtilClass.updateGridViewDisplayIndex(e.Column.DataGridView.Name, e.Column.Name, e.Column.DisplayIndex);
        }

        /// <summary>
        /// For the PSID and error grids, layout changes are stored only when GUIAdmin is true;
        /// other users can still move and resize columns, but their changes are not written back.
        /// </summary>
        private void dataGridViewPSID_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (GUIAdmin == true)
            {
                // e - tells you which column was changed
                UtilClass.updateGridViewDisplayIndex(e.Column.DataGridView.Name, e.Column.Name, e.Column.DisplayIndex);
            }
        }

        private void dataGridViewPSID_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (GUIAdmin == true)
            {
                // e - tells you which column was changed
                UtilClass.updateGridViewColumnWidth(e.Column.DataGridView.Name, e.Column.Name, e.Column.Width);
            }
        }

        /// <summary>
        /// Tracks the right-clicked cell of the PP upload error grid in the same way as the other
        /// grids.
        /// </summary>
        private void dataGridViewPPUpErrors_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                DataGridView dataGridView = (DataGridView)sender;

                // Check for the right mouse button so the context menu displays only if you click over a cell
                if (e.Button == MouseButtons.Right)
                {
                    //Figure out which cell is clicked
                    if (e.RowIndex >= 0)
                    {
                        clickedCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                    else
                    {
                        clickedCell = dataGridView.Rows[0].Cells[e.ColumnIndex];
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// The grid name is passed as a literal rather than read from the column, so the stored key
        /// is always "dataGridViewPPUpErrors" whatever the control is named.
        /// </summary>
        private void dataGridViewPPUpErrors_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (GUIAdmin == true)
            {
                // e - tells you which column was changed
                UtilClass.updateGridViewColumnWidth("dataGridViewPPUpErrors", e.Column.Name, e.Column.Width);
            }
        }

        private void dataGridViewPPUpErrors_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (GUIAdmin == true)
            {
                // e - tells you which column was changed
                UtilClass.updateGridViewDisplayIndex("dataGridViewPPUpErrors", e.Column.Name, e.Column.DisplayIndex);
            }
        }

        /// <summary>
        /// Tracks the right-clicked cell of the PP download error grid in the same way as the other
        /// grids.
        /// </summary>
        private void dataGridViewPPDownErrors_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                DataGridView dataGridView = (DataGridView)sender;

                // Check for the right mouse button so the context menu displays only if you click over a cell
                if (e.Button == MouseButtons.Right)
                {
                    //Figure out which cell is clicked
                    if (e.RowIndex >= 0)
                    {
                        clickedCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                    else
                    {
                        clickedCell = dataGridView.Rows[0].Cells[e.ColumnIndex];
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void dataGridViewPPDownErrors_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (GUIAdmin == true)
            {
                // e - tells you which column was changed
                UtilClass.updateGridViewColumnWidth("dataGridViewPPDownErrors", e.Column.Name, e.Column.Width);
            }
        }

        private void dataGridViewPPDownErrors_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (GUIAdmin == true)
            {
                // e - tells you which column was changed
                UtilClass.updateGridViewDisplayIndex("dataGridViewPPDownErrors", e.Column.Name, e.Column.DisplayIndex);
            }
        }

        /// <summary>
        /// Tracks the right-clicked cell of the PM download error grid in the same way as the other
        /// grids.
        /// </summary>
        private void dataGridViewPMDownErrors_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                DataGridView dataGridView = (DataGridView)sender;

                // Check for the right mouse button so the context menu displays only if you click over a cell
                if (e.Button == MouseButtons.Right)
                {
                    //Figure out which cell is clicked
                    if (e.RowIndex >= 0)
                    {
                        clickedCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                    else
                    {
                        clickedCell = dataGridView.Rows[0].Cells[e.ColumnIndex];
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void dataGridViewPMDownErrors_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (GUIAdmin == true)
            {
                // e - tells you which column was changed
                UtilClass.updateGridViewDisplayIndex("dataGridViewPMDownErrors", e.Column.Name, e.Column.DisplayIndex);
            }
        }

        private void dataGridViewPMDownErrors_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (GUIAdmin == true)
            {
                // e - tells you which column was changed
                UtilClass.updateGridViewColumnWidth("dataGridViewPMDownErrors", e.Column.Name, e.Column.Width);
            }
        }

        /// <summary>
        /// Tracks the right-clicked cell of the PM upload error grid in the same way as the other
        /// grids.
        /// </summary>
        private void dataGridViewPMUpErrors_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                DataGridView dataGridView = (DataGridView)sender;

                // Check for the right mouse button so the context menu displays only if you click over a cell
                if (e.Button == MouseButtons.Right)
                {
                    //Figure out which cell is clicked
                    if (e.RowIndex >= 0)
                    {
                        clickedCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                    else
                    {
                        clickedCell = dataGridView.Rows[0].Cells[e.ColumnIndex];
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void dataGridViewPMUpErrors_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (GUIAdmin == true)
            {
                // e - tells you which column was changed
                UtilClass.updateGridViewDisplayIndex("dataGridViewPMUpErrors", e.Column.Name, e.Column.DisplayIndex);
            }
        }

        private void dataGridViewPMUpErrors_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (GUIAdmin == true)
            {
                // e - tells you which column was changed
                UtilClass.updateGridViewColumnWidth("dataGridViewPMUpErrors", e.Column.Name, e.Column.Width);
            }
        }

        private void tabPage6_Enter(object sender, EventArgs e)
        {
        }

        private void buttonClearChart_Click(object sender, EventArgs e)
        {
            // The first twelve series are cleared by index, so the chart must have at least twelve
            // series or Series[x] throws.
            for (int x = 0; x < 12; x++)
            {
                chart1.Series[x].Points.Clear();
            }
            // currentTick and blockSize are reset to 0 and 20 before Count_Stuff runs, so it
            // starts again from those values.
            currentTick = 0;
            blockSize = 20;

            Count_Stuff(); // update charts
        }

        private void toolStripClockGroupServerPort_Click(object sender, EventArgs e)
        {
        }

        private void setEmailDistributionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var email = toolStripClockGroupEmailDist.Text;
            // The group is the text of the selected tree node; with no node selected this throws
            // before the try, so no status message is shown.
            var clockGroup = treeClocks.SelectedNode.Text;

            try
            {
                String connectionString = connectionstr.Text;
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    // Every CLOCK_GROUPINGS row with this DEVICEGROUP gets the text as typed. When
                    // no row matches, nothing is updated, but the success message is still shown.
                    string sqlstring = "Update CLOCK_GROUPINGS SET EMAILERRORDISTLIST = @EMAILERRORDISTLIST where DEVICEGROUP = @DEVICEGROUP";
                    command.CommandText = sqlstring;
                    command.Parameters.AddWithValue("@EMAILERRORDISTLIST", email);
                    command.Parameters.AddWithValue("@DEVICEGROUP", clockGroup);
                    command.ExecuteNonQuery();
                }
                toolStripStatusLabel1.Text = "Successfully Updated Group settings";
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.Text = "Failed to Update Group. ERROR:" + ex.Message;
            }
        }

        /// <summary>
        /// Column 0 holds the PRCSERRHNDLR Id. Editing another cell of a row with no Id first
        /// inserts a keyed row with CLNT, GWID and PRID, then saves the row's values into it. The
        /// grid is then reloaded.
        /// </summary>
        private void dataGridViewErrorHandler_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            // The row and column come from CurrentCellAddress rather than from e, so they describe
            // the current cell, and -1 means there is no current cell.
            Int32 Rowindex = dataGridView.CurrentCellAddress.Y;

            if (Rowindex < 0)
            {
                return;
            }

            Int32 column = dataGridView.CurrentCellAddress.X;

            // Edits to column 0, the Id, are not saved, but the grid is still refilled at the end.
            if (column != 0)
            {
                // A null Id cell throws NullReferenceException here, outside any try, so the
                // handler stops before saving or refilling.
                var id = dataGridView[0, Rowindex].Value.ToString();

                var processName = toolStripProcessID.Text;
                // The process name maps to a PCID and the PCID maps to a GWID. GetPCID must run
                // first, and both values go into a newly inserted row.
                string pcid = UtilClass.GetPCID(processName);
                var gwid = UtilClass.GetGWID(pcid);

                if (id == "")
                {
                    // fetch some key fields for snsert
                    try
                    {
                        using (SqlConnection conn = new SqlConnection(CString))
                        {
                            conn.Open();
                            using (SqlCommand cmd = conn.CreateCommand())
                            {
                                var cmdString = "INSERT INTO PRCSERRHNDLR (CLNT, GWID, PRID) OUTPUT INSERTED.Id Values(@CLNT, @GWID, @PRID)";
                                cmd.CommandText = cmdString;
                                cmd.Parameters.AddWithValue("@CLNT", currClient);
                                cmd.Parameters.AddWithValue("@GWID", gwid);
                                cmd.Parameters.AddWithValue("@PRID", pcid);
                                // OUTPUT INSERTED.Id makes ExecuteScalar return the new row's Id,
                                // which the update below uses; a new Id of 57, for example, turns
                                // the following UPDATE into one on ID 57.
                                id = cmd.ExecuteScalar().ToString();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        toolStripStatusLabel1.ForeColor = Color.Red;
                        toolStripStatusLabel1.Text = ex.Message;
                    }
                }
                // If the insert failed, id is still empty and the update is skipped, and the error
                // stays in the status label in red.
                if (id != "")
                {
                    // Columns 1 to 6 map, in order, to the six fields below, and a null cell is
                    // saved as an empty string.
                    string ECONDITION = "";
                    string EVALUE = "";
                    string ACTION = "";
                    string EMAILDISTID = "";
                    string EMAILSUBJECT = "";
                    string EMAILBODY = "";

                    // safely pull out fields from grid possibly empty
                    if (dataGridView[1, Rowindex].Value != null)
                    { ECONDITION = dataGridView[1, Rowindex].Value.ToString(); }
                    if (dataGridView[2, Rowindex].Value != null)
                    { EVALUE = dataGridView[2, Rowindex].Value.ToString(); }
                    if (dataGridView[3, Rowindex].Value != null)
                    { ACTION = dataGridView[3, Rowindex].Value.ToString(); }
                    if (dataGridView[4, Rowindex].Value != null)
                    { EMAILDISTID = dataGridView[4, Rowindex].Value.ToString(); }
                    if (dataGridView[5, Rowindex].Value != null)
                    { EMAILSUBJECT = dataGridView[5, Rowindex].Value.ToString(); }
                    if (dataGridView[6, Rowindex].Value != null)
                    { EMAILBODY = dataGridView[6, Rowindex].Value.ToString(); }

                    //update
                    try
                    {
                        using (SqlConnection conn = new SqlConnection(CString))
                        {
                            conn.Open();
                            using (SqlCommand cmd = conn.CreateCommand())
                            {
                                var cmdString = "UPDATE PRCSERRHNDLR SET ECONDITION = @ECONDITION, EVALUE = @EVALUE, ACTION = @ACTION, EMAILDISTID = @EMAILDISTID, EMAILSUBJECT  =@EMAILSUBJECT, EMAILBODY = @EMAILBODY WHERE ID = @ID";
                                cmd.CommandText = cmdString;
                                cmd.Parameters.AddWithValue("@ID", id);
                                cmd.Parameters.AddWithValue("@ECONDITION", ECONDITION);
                                cmd.Parameters.AddWithValue("@EVALUE", EVALUE);
                                cmd.Parameters.AddWithValue("@ACTION", ACTION);
                                cmd.Parameters.AddWithValue("@EMAILDISTID", EMAILDISTID);
                                cmd.Parameters.AddWithValue("@EMAILSUBJECT", EMAILSUBJECT);
                                cmd.Parameters.AddWithValue("@EMAILBODY", EMAILBODY);
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        toolStripStatusLabel1.ForeColor = Color.Red;
                        toolStripStatusLabel1.Text = ex.Message;
                    }
                }
            }
            // The grid is refilled for the process after every edit, whether or not anything was
            // saved.
            fillErrorHandlerGrid(toolStripProcessID.Text);
        }

        private void dataGridViewErrorHandler_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // The count check returns early when the grid is empty. There is no confirmation
            // prompt and e.Cancel is never set, so the row leaves the grid even when the database
            // delete fails.
            if (dataGridViewErrorHandler.Rows.Count == 0)
            {
                return;
            }

            try
            {
                // The Id in column 0 keys the delete, and a null cell throws inside the try and
                // shows in the status label.
                var id = e.Row.Cells[0].Value.ToString();
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    SqlCommand cmd = conn.CreateCommand();
                    string sqlCommand = "DELETE FROM PRCSERRHNDLR WHERE ID = @ID";
                    cmd.CommandText = sqlCommand;
                    cmd.Parameters.AddWithValue("@ID", id);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Unlike the process error handler, this one inserts a new RECORDERRHNDLR row with all
        /// field values in one statement and updates only rows that already have an Id.
        /// </summary>
        private void dataGridViewRecordErrorHandler_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            Int32 Rowindex = dataGridView.CurrentCellAddress.Y;

            if (Rowindex < 0)
            {
                return;
            }

            Int32 column = dataGridView.CurrentCellAddress.X;

            if (column != 0)
            {
                string ECONDITION = "";
                string EVALUE = "";
                string ACTION = "";
                string EMAILDISTID = "";
                string EMAILSUBJECT = "";
                string EMAILBODY = "";

                // safely pull out fields from grid possibly empty
                if (dataGridView[1, Rowindex].Value != null)
                { ECONDITION = dataGridView[1, Rowindex].Value.ToString(); }
                if (dataGridView[2, Rowindex].Value != null)
                { EVALUE = dataGridView[2, Rowindex].Value.ToString(); }
                if (dataGridView[3, Rowindex].Value != null)
                { ACTION = dataGridView[3, Rowindex].Value.ToString(); }
                if (dataGridView[4, Rowindex].Value != null)
                { EMAILDISTID = dataGridView[4, Rowindex].Value.ToString(); }
                if (dataGridView[5, Rowindex].Value != null)
                { EMAILSUBJECT = dataGridView[5, Rowindex].Value.ToString(); }
                if (dataGridView[6, Rowindex].Value != null)
                { EMAILBODY = dataGridView[6, Rowindex].Value.ToString(); }

                // Here the Id is read after the fields; a null Id cell throws
                // NullReferenceException outside any try, which skips both the save and the
                // refill.
                var id = dataGridView[0, Rowindex].Value.ToString();

                var processName = toolStripProcessID.Text;
                string pcid = UtilClass.GetPCID(processName);
                var gwid = UtilClass.GetGWID(pcid);

                if (id == "")
                {
                    //insert
                    try
                    {
                        using (SqlConnection conn = new SqlConnection(CString))
                        {
                            conn.Open();
                            using (SqlCommand cmd = conn.CreateCommand())
                            {
                                var cmdString = "INSERT INTO RECORDERRHNDLR (CLNT, GWID, PRID, ECONDITION, EVALUE, ACTION, EMAILDISTID, EMAILSUBJECT, EMAILBODY) OUTPUT INSERTED.Id Values(@CLNT, @GWID, @PRID, @ECONDITION, @EVALUE, @ACTION, @EMAILDISTID, @EMAILSUBJECT, @EMAILBODY)";
                                cmd.CommandText = cmdString;
                                cmd.Parameters.AddWithValue("@CLNT", currClient);
                                cmd.Parameters.AddWithValue("@GWID", gwid);
                                cmd.Parameters.AddWithValue("@PRID", pcid);
                                cmd.Parameters.AddWithValue("@ECONDITION", ECONDITION);
                                cmd.Parameters.AddWithValue("@EVALUE", EVALUE);
                                cmd.Parameters.AddWithValue("@ACTION", ACTION);
                                cmd.Parameters.AddWithValue("@EMAILDISTID", EMAILDISTID);
                                cmd.Parameters.AddWithValue("@EMAILSUBJECT", EMAILSUBJECT);
                                cmd.Parameters.AddWithValue("@EMAILBODY", EMAILBODY);
                                // The returned Id is not put into the grid by this method, and the
                                // grid is refilled below.
                                id = cmd.ExecuteScalar().ToString();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        toolStripStatusLabel1.ForeColor = Color.Red;
                        toolStripStatusLabel1.Text = ex.Message;
                    }
                }
                else
                {
                    //update
                    try
                    {
                        using (SqlConnection conn = new SqlConnection(CString))
                        {
                            conn.Open();
                            using (SqlCommand cmd = conn.CreateCommand())
                            {
                                var cmdString = "UPDATE RECORDERRHNDLR SET ECONDITION = @ECONDITION, EVALUE = @EVALUE, ACTION = @ACTION, EMAILDISTID = @EMAILDISTID, EMAILSUBJECT  =@EMAILSUBJECT, EMAILBODY = @EMAILBODY WHERE ID = @ID";
                                cmd.CommandText = cmdString;
                                cmd.Parameters.AddWithValue("@ID", id);
                                cmd.Parameters.AddWithValue("@ECONDITION", ECONDITION);
                                cmd.Parameters.AddWithValue("@EVALUE", EVALUE);
                                cmd.Parameters.AddWithValue("@ACTION", ACTION);
                                cmd.Parameters.AddWithValue("@EMAILDISTID", EMAILDISTID);
                                cmd.Parameters.AddWithValue("@EMAILSUBJECT", EMAILSUBJECT);
                                cmd.Parameters.AddWithValue("@EMAILBODY", EMAILBODY);
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        toolStripStatusLabel1.ForeColor = Color.Red;
                        toolStripStatusLabel1.Text = ex.Message;
                    }
                }
            }
            // As with the process error handler, the grid is refilled after every edit, including
            // edits to column 0.
            fillRecordErrorHandlerGrid(toolStripProcessID.Text);
        }

        private void dataGridViewRecordErrorHandler_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Works like the process error handler's delete: no prompt, the delete is keyed by the
            // column 0 Id, and the row leaves the grid even if the delete fails.
            if (dataGridViewRecordErrorHandler.Rows.Count == 0)
            {
                return;
            }

            try
            {
                var id = e.Row.Cells[0].Value.ToString();
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    SqlCommand cmd = conn.CreateCommand();
                    string sqlCommand = "DELETE FROM RECORDERRHNDLR WHERE ID = @ID";
                    cmd.CommandText = sqlCommand;
                    cmd.Parameters.AddWithValue("@ID", id);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
    }
}
