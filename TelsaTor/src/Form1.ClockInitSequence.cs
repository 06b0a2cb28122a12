/*
 * Handlers on the main form edit and apply clock initialization sequences: ordered CLOCKINIT rows
 * keyed by CLOCKINITID and SEQ, each optionally holding an INITXML document. Steps can be filled
 * by importing a folder of files, and the step grid's context menu adds, deletes, reorders or
 * re-imports single steps. Each of those actions writes to the database and then calls
 * populateInitGrid to reload the grid from it. The clock tree uses node Tags of the form
 * seven-character prefix plus clock ID. Its drag-drop moves clocks between device groups, and its
 * menu items save clock settings, change a clock's type or start folder, database or update
 * initialization. Every database call opens its own connection from connectionstr.Text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.IO;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Timers;



namespace TelsaTor
{
    public partial class Form1 : Form
    {



        /// <summary>
        /// Replaces the whole sequence named in textBoxCLOCKINITID with one built from the files of
        /// a chosen folder. Nothing is deleted until the user has confirmed and picked a folder, so
        /// cancelling either dialog leaves the old steps in place.
        /// </summary>
        private void importFromAboveFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {          

            string message = "Do you want to import data from files in a folder into the clock initialization sequence " + textBoxCLOCKINITID.Text + "?  This will overwrite previous sequence information.";
            string title = "PDC Gateway Server";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result = MessageBox.Show(message, title, buttons);

            string folder = "";
            if (result == DialogResult.Yes)
            {
                using (FolderBrowserDialog fdlg = new FolderBrowserDialog())
                {
                   
                    //Read the path settings from the registry                  
                    Utility.ModifyRegistry.ModifyRegistry _ModifyRegistry = new Utility.ModifyRegistry.ModifyRegistry();

                    // The last folder used is kept in the registry under "4500ClocksPath", and the
                    // dialog starts there; an empty or missing value falls back to the fixed
                    // default below.
                    string folderpath = _ModifyRegistry.Read("4500ClocksPath");

                    if (folderpath == null || folderpath == "")
                    {
                        folderpath = @"c:\obnolix\4500Clocks";
                    }

                    fdlg.SelectedPath = folderpath;
                    if (fdlg.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            // folder is set before the registry write, so if the write throws, the
                            // error is shown and the import still runs on the chosen folder.
                            folder = fdlg.SelectedPath;
                            //write last path to the registry
                            _ModifyRegistry.Write("4500ClocksPath", folder);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                        }
                    }
                    else
                    {
                        //quit
                        return;
                    }
                }

                listBox2.Items.Add("Deleting previous initialization data...");
                // The old rows go before any insert, because the new steps reuse SEQ values from 1
                // upward and would otherwise mix with the old ones.
                deleteInitSequence(textBoxCLOCKINITID.Text);

                int  seq;

                listBox2.Items.Add("Begin folder import...");
                listBox2.Items.Add("Opening Folder for initialization data...");

                DirectoryInfo dir = new DirectoryInfo(folder);
                seq = 1;
                // Files are taken in the order GetFiles returns them, and that order becomes the
                // step order.
                foreach (FileInfo f in dir.GetFiles())
                {
                    listBox2.Items.Add("Processing " + f.Name);
                    // 4500-type and InTouch clocks get exactly one step per file, numbered 1, 2, 3
                    // in turn. For other types insertAFTFiletoDB is given the next free SEQ and
                    // returns the one after its last insert, so one file may add several steps.
                    // For example, a file that adds three steps from seq 4 returns 7.
                    if (toolStripClockType.Text.Contains("4500") || toolStripClockType.Text == "InTouch")
                    {
                        insertXMLFiletoCLOCKINIT( f.FullName, textBoxCLOCKINITID.Text, seq.ToString(), f.Name);
                        seq++;
                    }
                    else
                    {
                        seq = insertAFTFiletoDB(f.FullName, textBoxCLOCKINITID.Text, seq);
                    }
                }             
               
                // Reloads the grid from the database so it shows the imported steps.
                populateInitGrid(textBoxCLOCKINITID.Text);
                listBox2.Items.Add("Folder import complete");
            }
        }

        /// <summary>
        /// Removes every CLOCKINIT row of one sequence. Any failure, including a bad connection
        /// string, is swallowed with no message, and the caller carries on as if the rows were
        /// gone.
        /// </summary>
        private void deleteInitSequence(string CLOCKINITID) {

            try
            {
                string connectionString = connectionstr.Text;
                using (SqlConnection myConnection = new SqlConnection(connectionString))
                {
                    myConnection.Open();

                    SqlCommand sqlCommand = myConnection.CreateCommand();
                    string dataSQL = @"DELETE FROM CLOCKINIT WHERE CLOCKINITID = @CLOCKINITID";
                    sqlCommand.CommandText = dataSQL;
                    sqlCommand.Parameters.AddWithValue("@CLOCKINITID", CLOCKINITID);                   
                    sqlCommand.ExecuteNonQuery();                                      
                }
            }
            catch
            {

            }
        }



        #region Clock Tree Drag Drop

        // Left Drag and Drop - Group Nodes
        private void treeClocks_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            // Set the drag node and initiate the DragDrop
            if (e.Button == MouseButtons.Left)
            {
                // The left button starts a move and the right button starts a copy;
                // treeClocks_DragDrop accepts only the move.
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
            else if (e.Button == MouseButtons.Right)
            {
                DoDragDrop(e.Item, DragDropEffects.Copy);
            }
        }

        private void treeClocks_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts whichever effect the drag started with, so the Move/Copy choice made in
            // ItemDrag reaches DragDrop unchanged.
            e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// Selecting the node under the pointer on every DragOver highlights the node that would
        /// receive the drop.
        /// </summary>
        private void treeClocks_DragOver(object sender, DragEventArgs e)
        {
            // Retrieve the client coordinates of the mouse position.
            Point targetPoint = treeClocks.PointToClient(new Point(e.X, e.Y));

            // Select the node at the mouse position.
            treeClocks.SelectedNode = treeClocks.GetNodeAt(targetPoint);

        }

        /// <summary>
        /// Moves a clock node under a device group in the tree and then stores the new group in the
        /// database. The target node is found from the drop point rather than from the selection.
        /// </summary>
        private void treeClocks_DragDrop(object sender, DragEventArgs e)
        {

            // Retrieve the client coordinates of the drop location.
            Point targetPoint = treeClocks.PointToClient(new Point(e.X, e.Y));

            // Retrieve the node at the drop location.
            TreeNode targetNode = treeClocks.GetNodeAt(targetPoint);

            // Retrieve the node that was dragged.
            TreeNode draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));

            // Confirm that the node at the drop location is not 
            // the dragged node or a descendant of the dragged node.
            if (targetNode != null && !draggedNode.Equals(targetNode) && !ContainsNode(draggedNode, targetNode))
            {
                // Only Move effects reach the re-parenting; the Copy branch below shows a message
                // and returns without changing the tree or the database.
                if (e.Effect == DragDropEffects.Move)
                {

                    // Tags are expected to start with a 7-character prefix, "GROUP--" for groups.
                    // A Tag shorter than 7 characters is not a group.
                    if (targetNode.Tag.ToString().StartsWith("GROUP--", StringComparison.Ordinal))
                    {
                        // Remove the node from its current 
                        // location and add it to the node at the drop location.
                        draggedNode.Remove();
                        // Removing first detaches the node from its old parent, so it appears only
                        // once in the tree after the add.
                        targetNode.Nodes.Add(draggedNode);
                    }
                    else
                    {
                        // This branch returns, so the expand and the database update below do not
                        // run with a non-group target.
                        MessageBox.Show("Drag to Device Group to change");
                        // Nothing has changed yet at this point, so returning leaves the tree and
                        // the server as they were.
                        return;
                    }
                    
                } 
                else if (e.Effect == DragDropEffects.Copy)
                {
                    // A right-button drag ends here, so copying clocks between groups is never
                    // applied.
                    MessageBox.Show("copy not allowed");
                    return;
                }

                // Expand the node at the location 
                // to show the dropped node.
                targetNode.Expand();

                // Update the server
                updateCLOCKS_DEVICEGROUP(draggedNode.Tag.ToString().Remove(0, 7), targetNode.Text.Trim());                
            }
        }

        // Determine whether one node is a parent 
        // or ancestor of a second node.
        private bool ContainsNode(TreeNode node1, TreeNode node2)
        {
            // Check the parent node of the second node.
            if (node2.Parent == null) return false;
            // Walks up from node2 one parent at a time until it reaches node1 or the root. For
            // example, with the chain A > B > C, ContainsNode(A, C) checks B, then A, and returns
            // true. This test keeps a node from being dropped into its own subtree.
            if (node2.Parent.Equals(node1)) return true;

            // If the parent node is not null or equal to the first node, 
            // call the ContainsNode method recursively using the parent of 
            // the second node.
            return ContainsNode(node1, node2.Parent);
        }
        #endregion
              

        /// <summary>
        /// Changes the stored type of the tree's selected clock when a type is picked in the combo
        /// box. The change is written only while the tree's context menu is open; a change made
        /// while the menu is hidden is ignored.
        /// </summary>
        private void toolStripClockType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (contextMenuStripClockTree.Visible)
            {
                ToolStripComboBox comboBox = (ToolStripComboBox)sender;
                TreeNode n = treeClocks.SelectedNode;

                // Tag minus its seven-character prefix is the clock's ID in CLOCKS.
                string setID = n.Tag.ToString().Remove(0, 7);
                string t = comboBox.SelectedItem.ToString();

                updateCLOCKS_TYPE(setID, t);
                // The menu is closed before the tree is rebuilt. FillClockTreeGroups("") then
                // reloads the groups so the node shows its new type.
                contextMenuStripClockTree.Close();
                FillClockTreeGroups("");
            }

        }

        /// <summary>
        /// After confirmation, writes the clock edit boxes back to the CLOCKS row of the selected
        /// tree node, then saves the edited step XML. Any exception in either part, including a
        /// missing selection, ends in one "Update failed" message.
        /// </summary>
        private void buttonSaveClock_Click(object sender, EventArgs e)
        {
            try
            {
                string message = "Are you sure you want to overwrite these clock settings?";
                string title = "PDC Gateway Server";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result = MessageBox.Show(message, title, buttons);
                if (result == DialogResult.Yes)
                {
                    TreeNode n = treeClocks.SelectedNode;
                    // The clock ID is the selected node's Tag without its 7-character prefix. If
                    // no node is selected, n is null and the catch below shows the failure.
                    string setID = n.Tag.ToString().Remove(0, 7);

                    // The text boxes are sent exactly as typed; a value the column cannot accept
                    // makes ExecuteNonQuery throw, and the catch reports it.
                    string connectionString = connectionstr.Text;
                    using (SqlConnection myConnection = new SqlConnection(connectionString))
                    {
                        myConnection.Open();

                        SqlCommand sqlCommand = myConnection.CreateCommand();
                        string dataSQL = @"UPDATE CLOCKS SET DeviceName = @DeviceName, IP = @IP, CLOCKINITID = @CLOCKINITID, DESCRIPTION = @DESCRIPTION, GLOBALMESSAGE1 = @GLOBALMESSAGE1,GLOBALMESSAGETIME1 = @GLOBALMESSAGETIME1, GLOBALMESSAGE2 = @GLOBALMESSAGE2, GLOBALMESSAGETime2 = @GLOBALMESSAGETIME2, AUTOGENEMPLOYEEXML = @AUTOGENEMPLOYEEXML, AUTOGENBIOMETRICXML = @AUTOGENBIOMETRICXML WHERE ID=@ID";
                        sqlCommand.CommandText = dataSQL;
                        sqlCommand.Parameters.AddWithValue("@DeviceName", textBoxDeviceName.Text);
                        sqlCommand.Parameters.AddWithValue("@IP", textBoxIP.Text);
                        sqlCommand.Parameters.AddWithValue("@CLOCKINITID", textBoxCLOCKINITID.Text);
                        sqlCommand.Parameters.AddWithValue("@ID", setID);

                        sqlCommand.Parameters.AddWithValue("@DESCRIPTION", textBoxDescription.Text);

                        sqlCommand.Parameters.AddWithValue("@GLOBALMESSAGE1", textBoxGLOBALMESSAGE1.Text);
                        sqlCommand.Parameters.AddWithValue("@GLOBALMESSAGETIME1", textBoxGLOBALMESSAGETIME1.Text);
                        sqlCommand.Parameters.AddWithValue("@GLOBALMESSAGE2", textBoxGLOBALMESSAGE2.Text);
                        sqlCommand.Parameters.AddWithValue("@GLOBALMESSAGETIME2", textBoxGLOBALMESSAGETIME2.Text);

                        // The two checkboxes are stored as the strings "1" and "0".
                        sqlCommand.Parameters.AddWithValue("@AUTOGENEMPLOYEEXML", checkBoxAutoGenEmpXML.Checked ? "1" : "0");
                        sqlCommand.Parameters.AddWithValue("@AUTOGENBIOMETRICXML", checkBoxAutoGenBioXML.Checked ? "1" : "0");
                        sqlCommand.ExecuteNonQuery();

                    }

                    //also save the XML doc
                    saveTreeINITXml();
                     // Rebuilding the tree afterwards makes a changed DeviceName show on the node.
                     FillClockTreeGroups("");

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Update failed " + ex.Message);
            }
            
        }


        #region Clock Initialization

        /// <summary>
        /// Stores the XML tree view as the INITXML of the step selected in the grid. It does
        /// nothing when the tree is empty. When the tree has nodes, it needs a selected grid row,
        /// because it reads SelectedRows[0].
        /// </summary>
        private void saveTreeINITXml() {

            if (treeINITXml.Nodes.Count > 0)
            {
                //Convert Tree to XML
                ConvertTreeViewToXml(treeINITXml);

                //Write XML to the CLOCKINIT Table.
                string currentdetailSeq = dataGridViewInitSteps["Seq", dataGridViewInitSteps.SelectedRows[0].Index].Value.ToString();
               // ConvertTreeViewToXml is called first, and only then is treexmlDoc.OuterXml read
               // and written to the row keyed by the sequence ID and the selected step's Seq.
               updateXMLtoCLOCKINIT(textBoxCLOCKINITID.Text, currentdetailSeq, treexmlDoc.OuterXml);
            }
        }

        /// <summary>
        /// Swaps the selected step with the one before it, using SEQ 0 as a parking number, because
        /// at any moment only one row may hold a given SEQ. For example, if step 3 is selected,
        /// step 2 is set to 0, step 3 is set to 2, and then the row at 0 is set to 3.
        /// </summary>
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = dataGridViewInitSteps.Rows.GetFirstRow(DataGridViewElementStates.Selected);
            string celldata = dataGridViewInitSteps.Rows[index].Cells[0].Value.ToString();

            int seq = Convert.ToInt32(celldata);
            int newSeq = seq - 1;


            //switch the 2
            //update the sequence to 0
            //update the old to the new number
            //update the 0 to the old number


            string connectionString = connectionstr.Text;
            // The three UPDATEs share one command. Their text is the same each time, and only the
            // two SEQ values change; @CLOCKINITID keeps its first value throughout.
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            {
                myConnection.Open();

                SqlCommand sqlCommand = myConnection.CreateCommand();
               
                sqlCommand.CommandText = "UPDATE CLOCKINIT SET SEQ = @NEWSEQ WHERE SEQ=@SEQ and CLOCKINITID = @CLOCKINITID";
                sqlCommand.Parameters.AddWithValue("@SEQ", newSeq.ToString());
                sqlCommand.Parameters.AddWithValue("@NEWSEQ", "0");
                sqlCommand.Parameters.AddWithValue("@CLOCKINITID", textBoxCLOCKINITID.Text);
                sqlCommand.ExecuteNonQuery();
                               
                sqlCommand.CommandText = "UPDATE CLOCKINIT SET SEQ = @NEWSEQ WHERE SEQ=@SEQ and CLOCKINITID = @CLOCKINITID";
                sqlCommand.Parameters["@NEWSEQ"].Value = newSeq.ToString();
                sqlCommand.Parameters["@SEQ"].Value = celldata;
                sqlCommand.ExecuteNonQuery();

                sqlCommand.CommandText = "UPDATE CLOCKINIT SET SEQ = @NEWSEQ WHERE SEQ=@SEQ and CLOCKINITID = @CLOCKINITID";
                sqlCommand.Parameters["@NEWSEQ"].Value = celldata;
                sqlCommand.Parameters["@SEQ"].Value = "0";
                sqlCommand.ExecuteNonQuery();
            }           

            // The grid is reloaded from the database, so the moved step appears at its new
            // position.
            populateInitGrid(textBoxCLOCKINITID.Text);
            
        }

        /// <summary>
        /// The mirror of moving up: the following step is parked at SEQ 0, the selected one takes
        /// its number, and the parked row takes the selected number. For example, with step 3
        /// selected, 4 goes to 0, 3 goes to 4, and 0 goes to 3.
        /// </summary>
        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = dataGridViewInitSteps.Rows.GetFirstRow(DataGridViewElementStates.Selected);
            string celldata = dataGridViewInitSteps.Rows[index].Cells[0].Value.ToString();

            int seq = Convert.ToInt32(celldata);
            int newSeq = seq + 1;

            string connectionString = connectionstr.Text;
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            {
                myConnection.Open();

                SqlCommand sqlCommand = myConnection.CreateCommand();

                sqlCommand.CommandText = "UPDATE CLOCKINIT SET SEQ = @NEWSEQ WHERE SEQ=@SEQ and CLOCKINITID = @CLOCKINITID";
                sqlCommand.Parameters.AddWithValue("@SEQ", newSeq.ToString());
                sqlCommand.Parameters.AddWithValue("@NEWSEQ", "0");
                sqlCommand.Parameters.AddWithValue("@CLOCKINITID", textBoxCLOCKINITID.Text);
                sqlCommand.ExecuteNonQuery();

                sqlCommand.CommandText = "UPDATE CLOCKINIT SET SEQ = @NEWSEQ WHERE SEQ=@SEQ and CLOCKINITID = @CLOCKINITID";
                sqlCommand.Parameters["@NEWSEQ"].Value = newSeq.ToString();
                sqlCommand.Parameters["@SEQ"].Value = celldata;
                sqlCommand.ExecuteNonQuery();

                sqlCommand.CommandText = "UPDATE CLOCKINIT SET SEQ = @NEWSEQ WHERE SEQ=@SEQ and CLOCKINITID = @CLOCKINITID";
                sqlCommand.Parameters["@NEWSEQ"].Value = celldata;
                sqlCommand.Parameters["@SEQ"].Value = "0";
                sqlCommand.ExecuteNonQuery();
            }

            populateInitGrid(textBoxCLOCKINITID.Text);
        }

        /// <summary>
        /// Deletes the selected step after confirmation and then closes the gap in the numbering.
        /// The SEQ comes from the first column of the first selected row.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = dataGridViewInitSteps.Rows.GetFirstRow(DataGridViewElementStates.Selected);
            string celldata = dataGridViewInitSteps.Rows[index].Cells[0].Value.ToString();

            string message = "Are you sure you want to delete this initialization step?";
            string title = "PDC Gateway Server";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result = MessageBox.Show(message, title, buttons);
            if (result == DialogResult.Yes)
            {
                //delete grid data from server
                string connectionString = connectionstr.Text;
                using (SqlConnection myConnection = new SqlConnection(connectionString))
                {
                    myConnection.Open();

                    SqlCommand sqlCommand = myConnection.CreateCommand();
                    sqlCommand.CommandText = "DELETE FROM CLOCKINIT WHERE SEQ=@SEQ and CLOCKINITID = @CLOCKINITID";
                    sqlCommand.Parameters.AddWithValue("@SEQ", celldata);
                    sqlCommand.Parameters.AddWithValue("@CLOCKINITID", textBoxCLOCKINITID.Text);
                    sqlCommand.ExecuteNonQuery();

                }

                //Update the next items
                reSequenceCLOCKINIT(textBoxCLOCKINITID.Text);

                populateInitGrid(textBoxCLOCKINITID.Text);
            }

        }

        /// <summary>
        /// Inserts a blank step named "New" at the selected row's position and pushes that step and
        /// all later ones down by one. On an empty grid it creates step 1.
        /// </summary>
        private void addNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = dataGridViewInitSteps.Rows.GetFirstRow(DataGridViewElementStates.Selected);

            string connectionString = connectionstr.Text;
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            {
                myConnection.Open();

                // The grid's new row at index 0 means no steps yet: the first step gets SEQ 1.
                // Any other selected row goes through the shifting path below.
                if (index == 0 && dataGridViewInitSteps.Rows[0].IsNewRow)
                {
                    SqlCommand sqlCommand = myConnection.CreateCommand();
                    sqlCommand.CommandText = "INSERT INTO CLOCKINIT (SEQ, CLOCKINITID, DESCRIPTION ) VALUES (@SEQ, @CLOCKINITID, @DESCRIPTION)";
                    sqlCommand.Parameters.AddWithValue("@SEQ", "1");
                    sqlCommand.Parameters.AddWithValue("@DESCRIPTION", "New");
                    sqlCommand.Parameters.AddWithValue("@CLOCKINITID", textBoxCLOCKINITID.Text);
                    sqlCommand.ExecuteNonQuery();
                }
                else
                {
                    // The first column of the selected row holds its SEQ, and the new step will
                    // take that number.
                    string celldata = dataGridViewInitSteps.Rows[index].Cells[0].Value.ToString();
                    int seq = Convert.ToInt32(celldata);

                    SqlCommand sqlCommand = myConnection.CreateCommand();
                    // Rows are read in descending SEQ order so each increment moves into a number
                    // that has already been vacated. For example, with steps 1, 2 and 3 and step 2
                    // selected, 3 becomes 4 and then 2 becomes 3, and no two rows ever share a
                    // SEQ. Ascending order would try to turn 2 into 3 while 3 still existed.
                    sqlCommand.CommandText =    @"SELECT SEQ FROM CLOCKINIT where CLOCKINITID = @CLOCKINITID ORDER BY SEQ DESC";
                    sqlCommand.Parameters.AddWithValue("@CLOCKINITID", textBoxCLOCKINITID.Text);    

                    using (SqlDataReader sdr = sqlCommand.ExecuteReader())
                {
                    while (sdr.Read())
                    {
                        if (Convert.ToInt32(sdr["SEQ"]) >= seq)
                        {

                            SqlCommand sqlCommand2 = myConnection.CreateCommand();
                            int newSeq = Convert.ToInt32(sdr["SEQ"]) + 1;
                            sqlCommand2.CommandText = "UPDATE CLOCKINIT SET SEQ = @NEWSEQ WHERE SEQ=@SEQ and CLOCKINITID = @CLOCKINITID";
                            sqlCommand2.Parameters.AddWithValue("@SEQ", sdr["SEQ"]);
                            sqlCommand2.Parameters.AddWithValue("@NEWSEQ", newSeq.ToString());
                            sqlCommand2.Parameters.AddWithValue("@CLOCKINITID", textBoxCLOCKINITID.Text);
                            sqlCommand2.ExecuteNonQuery();
                        }

                    }
                }

                    // The selected SEQ is free now, since every row from that number up has moved
                    // down one.
                    SqlCommand sqlCommand3 = myConnection.CreateCommand();
                    sqlCommand3.CommandText = "INSERT INTO CLOCKINIT (SEQ, CLOCKINITID, DESCRIPTION ) VALUES (@SEQ, @CLOCKINITID, @DESCRIPTION)";
                    sqlCommand3.Parameters.AddWithValue("@SEQ", celldata);
                    sqlCommand3.Parameters.AddWithValue("@DESCRIPTION", "New");
                    sqlCommand3.Parameters.AddWithValue("@CLOCKINITID", textBoxCLOCKINITID.Text);
                    sqlCommand3.ExecuteNonQuery();

                }


            }

            // Reloads the grid so the "New" row appears in its place.
            populateInitGrid(textBoxCLOCKINITID.Text);
        }

        //Import existing .xml file to an existing 
        private void importXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {


            // GetFirstRow returns -1 when no row is selected, and then there is no step to import into.
            int index = dataGridViewInitSteps.Rows.GetFirstRow(DataGridViewElementStates.Selected);
            // A selection is needed because the file replaces the INITXML of exactly that step.
            if (index < 0)
            {
                return;
            }
            string celldata = dataGridViewInitSteps.Rows[index].Cells[0].Value.ToString();

            string connectionString = connectionstr.Text;
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            {
                myConnection.Open();
            }

                // From here the flow works like the folder import, but for a single file. The
                // file's full text goes into the selected step only when the clock type contains
                // "4500"; for other types it is read and not stored.
                string message = "Do you want to import data from a file into this clock initialization step?  This will overwrite previous information.";
                string title = "PDC Gateway Server";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result = MessageBox.Show(message, title, buttons);

                string filePath = "";
                if (result == DialogResult.Yes)
                {
                    //Read the path settings from the registry
                    
                    Utility.ModifyRegistry.ModifyRegistry _ModifyRegistry = new Utility.ModifyRegistry.ModifyRegistry();

                    string folderpath = _ModifyRegistry.Read("4500ClocksPath");

                    if (folderpath == null || folderpath == "")
                    {
                        folderpath = @"c:\obnolix\4500Clocks";
                    }

                    OpenFileDialog openFileDialog1 = new OpenFileDialog();
                    openFileDialog1.InitialDirectory = folderpath;
                    openFileDialog1.Filter = "XML Files (.xml)|*.xml|All Files (*.*)|*.*";
                    openFileDialog1.FilterIndex = 1;
                    openFileDialog1.Multiselect = false;
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // The file is read into a string up front, and the XML is stored as text
                        // without being parsed here.
                        Stream reader = openFileDialog1.OpenFile();

                        string strfile = "";

                        using (StreamReader readFile = new StreamReader(reader))
                        {
                            strfile = readFile.ReadToEnd();

                        }

                        reader.Close();
                        filePath = openFileDialog1.FileName;
                     
                        if (toolStripClockType.Text.Contains("4500"))
                        {
                            listBox2.Items.Add("Processing " + filePath);
                            updateXMLtoCLOCKINIT(textBoxCLOCKINITID.Text, celldata, strfile);
                        }
                    }

                    // The grid is reloaded and "complete" is logged whenever the user confirmed,
                    // even if the file dialog was cancelled.
                    populateInitGrid(textBoxCLOCKINITID.Text);
                    listBox2.Items.Add("File import complete");
                }
            

        }

        /// <summary>
        /// Selects the row under the mouse on any button press, so a right-click context-menu
        /// action applies to the row that was clicked. A press outside the rows gives RowIndex -1;
        /// indexing Rows with it throws, and the empty catch ignores it and leaves nothing
        /// selected.
        /// </summary>
        private void dataGridViewInitSteps_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
            DataGridView.HitTestInfo hit = dataGridViewInitSteps.HitTest(e.X, e.Y);
            dataGridViewInitSteps.ClearSelection();
            dataGridViewInitSteps.Rows[hit.RowIndex].Selected = true;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Loads the clicked step's INITXML into both the config view and the XML tree. Header
        /// clicks and the empty new row are skipped.
        /// </summary>
        private void dataGridViewInitSteps_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || dataGridViewInitSteps.Rows[e.RowIndex].Cells[0].Value == null)
            {
                return;
            }
            string seq = dataGridViewInitSteps.Rows[e.RowIndex].Cells[0].Value.ToString();
            using (SqlConnection conn = new SqlConnection(connectionstr.Text))
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT INITXML FROM CLOCKINIT WHERE CLOCKINITID = @CLOCKINITID AND SEQ = @SEQ";
                cmd.Parameters.AddWithValue("@CLOCKINITID", textBoxCLOCKINITID.Text);
                cmd.Parameters.AddWithValue("@SEQ", seq);
                // Convert.ToString makes a missing row or a NULL INITXML an empty string, so both
                // viewers always get a string.
                string initXML = Convert.ToString(cmd.ExecuteScalar());
                LoadConfigViewFromCLOCKINIT(initXML, seq);
                XmlTreeDisplay(initXML, "Step " + seq);
            }
        }

        /// <summary>
        /// Writes a grid edit straight back to CLOCKINIT for the edited row, then reloads the grid.
        /// Column 0 holds SEQ, the key, and is never written back. Column 2 goes through
        /// updateCLOCKINITID_UPDATE, and every other column is saved as the description.
        /// </summary>
        private void dataGridViewInitSteps_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {


            DataGridView dataGrid = (DataGridView)sender;


            int rowIndex, colIndex;
            string keyValue;
            Point currentIndex = dataGrid.CurrentCellAddress;
            rowIndex = currentIndex.Y;
            // A current row of -1 means no cell is current, so there is no row to write.
            if (rowIndex < 0)
            {
                return;
            }

            colIndex = dataGrid.CurrentCellAddress.X;

            // The key is read from column 0 of the same row before any write.
            keyValue = dataGridViewInitSteps[0, rowIndex].Value.ToString();
            if (colIndex == 0)
            {
                //no new value for reference column
            }
            else if (colIndex == 2)
            {
                updateCLOCKINITID_UPDATE(textBoxCLOCKINITID.Text, keyValue, dataGrid.CurrentCell.Value.ToString());
            }
            else
            {
                updateCLOCKINITID_DESCRIPTION(textBoxCLOCKINITID.Text, keyValue, dataGrid.CurrentCell.Value.ToString());
            }
            populateInitGrid(textBoxCLOCKINITID.Text);

        }




        /// <summary>
        /// Renumbers the steps of one sequence to 1, 2, 3 and so on, keeping their order. Rows are
        /// read in ascending SEQ order, so each new number is at most the old one and was already
        /// vacated. For example, after deleting 2 from 1 to 4, the rows become 1→1, 3→2 and 4→3.
        /// </summary>
        private void reSequenceCLOCKINIT(string CLOCKINITID) {

            string connectionString = connectionstr.Text;
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            {
                myConnection.Open();

                SqlCommand sqlCommand = myConnection.CreateCommand();
                sqlCommand.CommandText = @"SELECT SEQ FROM CLOCKINIT where CLOCKINITID = @CLOCKINITID ORDER BY SEQ ";
                sqlCommand.Parameters.AddWithValue("@CLOCKINITID", CLOCKINITID);

                int i = 1;
                using (SqlDataReader sdr = sqlCommand.ExecuteReader())
                {
                    while (sdr.Read())
                    {
                       
                            // Each row gets its own UPDATE while the reader is still open on the
                            // same connection; i counts rows read, so the result has no gaps.
                            SqlCommand sqlCommand2 = myConnection.CreateCommand();                            
                            sqlCommand2.CommandText = "UPDATE CLOCKINIT SET SEQ = @NEWSEQ WHERE SEQ=@SEQ and CLOCKINITID = @CLOCKINITID";
                            sqlCommand2.Parameters.AddWithValue("@SEQ", sdr["SEQ"]);
                            sqlCommand2.Parameters.AddWithValue("@NEWSEQ", i.ToString());
                            sqlCommand2.Parameters.AddWithValue("@CLOCKINITID", CLOCKINITID);
                            sqlCommand2.ExecuteNonQuery();
                        
                            i++;
                    }
                }

            }
        }
        #endregion



        #region Clock Control
        /// <summary>
        /// Saving starts at the first root node of the clock tree and covers everything beneath it.
        /// </summary>
        private void saveClockStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Save all top nodes
            SaveAllChildNodes(treeClocks.Nodes[0]);
        }

        /// <summary>
        /// Clears both output panes, then initializes from the first root node down; what counts as
        /// enabled is decided by InitializeAllChildNodesFromFiles.
        /// </summary>
        private void initializeAllCheckedClocksToolStripMenuItem_Click(object sender, EventArgs e)
        {

            textBoxResults.Clear();
            listBox2.Items.Clear();
            listBox2.Items.Add("Begin Global Initalization of all enabled clocks...");

            InitializeAllChildNodesFromFiles(treeClocks.Nodes[0]);

            listBox2.Items.Add("Completed Global Initalization of all enabled clocks...");
        }

        /// <summary>
        /// Initializes the one selected clock from a chosen folder. The clock's CLOCKS row supplies
        /// its IP, its default folder and its type, and the type then picks the 4500 or 480 folder
        /// routine.
        /// </summary>
        private void fromFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {

            //Initialize an individual clock from a folder.
            
            string connectionString = connectionstr.Text;
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            {
                myConnection.Open();

                //Get the settings for this clock and then start the process
                TreeNode treeNode;

                treeNode = treeClocks.SelectedNode;

                // A Tag of exactly "Clock" has no ID after a prefix, so there is no clock to
                // initialize.
                if (treeNode.Tag.ToString() == "Clock")
                {
                    return;
                }

                string[] datavalues = treeNode.Tag.ToString().Split(new string[] { "--" }, StringSplitOptions.None);

                // Strips the seven-character prefix, leaving the CLOCKS ID.
                string setID = treeNode.Tag.ToString().Remove(0, 7);
                listBox2.Items.Add("Initializing " + treeNode.Text);

                SqlCommand sqlCommand = myConnection.CreateCommand();
                SqlDataReader sdr;

                string folder = "";
                string strIPAddress = "";
                string type = "";
                sqlCommand.CommandType = CommandType.Text;
                sqlCommand.CommandText = "SELECT * FROM CLOCKS where ID = @ID";
                sqlCommand.Parameters.AddWithValue("@ID", setID);
                // If several rows match, the last one read wins. If none match, the values stay
                // empty and the switch below does nothing.
                using (sdr = sqlCommand.ExecuteReader())
                {
                    while (sdr.Read())
                    {
                        strIPAddress = sdr["IP"].ToString().Trim();
                        folder = sdr["FOLDER"].ToString().Trim();
                        type = sdr["TYPE"].ToString().Trim();
                        // appId is shared form state: "KR" unless the type name contains "ADP". It
                        // is set here, before the routines that follow run.
                        appId = "KR"; //default
                        if (type.Contains("ADP"))
                        {
                            appId = "ADP";
                        }
                    }
                }

                string message = "Do you want to initialize this clock from XML files in a folder?  This will overwrite previous configuration.";
                string title = "PDC Gateway Server";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result = MessageBox.Show(message, title, buttons);

                if (result == DialogResult.Yes)
                {
                    using (FolderBrowserDialog fdlg = new FolderBrowserDialog())
                    {
                        // The dialog starts at the FOLDER stored for this clock rather than at the
                        // registry path used elsewhere.
                        string folderpath = folder;
                        fdlg.SelectedPath = folderpath;
                        if (fdlg.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                folder = fdlg.SelectedPath;
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                            }
                        }
                        else
                        {
                            //quit
                            return;
                        }
                    }       

                    //Finally process
                    switch (type)
                    {
                        case "4500":
                        case "4500ADP":                            
                            textBoxResults.Clear();
                            listBox2.Items.Clear();
                            // The 4500 routine also gets the node text, the clock's display name;
                            // the 480 routine gets only the IP and the folder.
                            initialize4500Folder(strIPAddress, folder, treeNode.Text);                            
                            break;
                        case "480":
                        case "480ADP":                           
                            textBoxResults.Clear();
                            listBox2.Items.Clear();
                            initialize480Folder(strIPAddress, folder);
                            break;                        
                    }  
                }
            }
        }

        /// <summary>
        /// Initializes the selected clock from its stored sequence in the database. The clock's
        /// TYPE chooses the routine, and each routine gets only the clock ID, looking up the rest
        /// itself.
        /// </summary>
        private void fromDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {

            //get the initalization from the server
                        
            string connectionString = connectionstr.Text;
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            {
                myConnection.Open();


                TreeNode treeNode;

                treeNode = treeClocks.SelectedNode;

                // The tree's "Clock" node carries no ID, so it is skipped, as in the folder path.
                if (treeNode.Tag.ToString() == "Clock")
                {
                    return;
                }

                string[] datavalues = treeNode.Tag.ToString().Split(new string[] { "--" }, StringSplitOptions.None);

                string setID = treeNode.Tag.ToString().Remove(0, 7);
                listBox2.Items.Add("Initializing " + treeNode.Text);
               

                SqlCommand sqlCommand = myConnection.CreateCommand();
                SqlDataReader sdr;


                string ipaddress = "";
                string initId = "";
                string type = "";
                sqlCommand.CommandType = CommandType.Text;
                sqlCommand.CommandText = "SELECT * FROM CLOCKS where ID = @ID";
                sqlCommand.Parameters.AddWithValue("@ID", setID);
                using (sdr = sqlCommand.ExecuteReader())
                {
                    while (sdr.Read())
                    {
                        ipaddress = sdr["IP"].ToString().Trim();
                        initId = sdr["CLOCKINITID"].ToString().Trim();
                        type = sdr["TYPE"].ToString().Trim();
                        // Sets the shared appId in the same way as the folder path, so the routine
                        // called below sees the right value.
                        appId = "KR"; //default
                        if (type.Contains("ADP"))
                        {
                            appId = "ADP";
                        }
                    }
                }
                // InTouch clocks go to the 9000 routine. A type outside the listed cases leaves
                // the output panes untouched and starts nothing.
                switch (type)
                {

                    case "InTouch":
                            
                            textBoxResults.Clear();
                            listBox2.Items.Clear();
                            initialize9000DB(setID);                       

                        break;

                    case "4500":
                    case "4500ADP":                            
                            textBoxResults.Clear();
                            listBox2.Items.Clear();
                            initialize4500DB(setID);                       

                        break;

                    case "480":
                    case "480ADP":
                                                   
                            textBoxResults.Clear();
                            listBox2.Items.Clear();
                            initialize480DB(setID);                      

                        break;
                    

                } //end switch
                            
  
            }

        }

        private void initializeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clicking the parent item opens its submenu of initialization sources.
            initializeToolStripMenuItem.ShowDropDown();
        }

        /// <summary>
        /// Sends an update to the selected clock. It uses the IP and sequence ID in the edit boxes
        /// rather than values read from the database, so it works on whatever clock was last loaded
        /// into them.
        /// </summary>
        private void updateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The clock picked in the tree has its IP and init sequence in the boxes.
            textBoxResults.Clear();
            listBox2.Items.Clear();
            // Here appId comes from the type combo box instead of the CLOCKS row.
            appId = toolStripClockType.Text.Contains("ADP") ? "ADP" : "KR";
            // A 480 clock node's Tag starts with "CLK480-", seven characters, the same length as
            // the prefix stripped elsewhere; any other Tag is sent down the 4500 path.
            if (treeClocks.SelectedNode.Tag.ToString().StartsWith("CLK480-"))
            {
                update480DB(textBoxIP.Text, textBoxCLOCKINITID.Text);
            }
            else
            {
                update4500DB(textBoxIP.Text, textBoxCLOCKINITID.Text);
            }
        }
        #endregion

    }

}
