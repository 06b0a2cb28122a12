/*
 * Event handlers and helpers for one form, covering component maps, clock management and test
 * tools. Recursive tree walks delete database records by node tag prefix, or recolour a branch.
 * Save buttons ask for a Yes/No confirmation, update a CPNT row and then rebuild the STRU rows
 * from the inbound or outbound tree. saveSTRUfromTree and saveSTRUfromTreenode share the form
 * field struseq as a running SEQ counter, so the outer method must reset it before the recursion
 * starts. Other handlers load a tree from a query's schema, maintain clocks and clock groups in
 * SQL, post test punches as XML and draw punch counts as text bars in listBox2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;


namespace TelsaTor
{
    public partial class Form1 : Form
    {


        #region Treeview Functions

        /// <summary>
        /// Walks the descendants of tn depth first and deletes the record behind each one. The
        /// first three characters of the Tag pick the delete call and the rest of the Tag is the
        /// ID, so a tag PRC42 calls deletePRCS("42"). IBL and OBL both call deleteCPNT. tn itself
        /// is never deleted. Every child needs a non-null Tag of at least three characters,
        /// otherwise Substring or ToString throws.
        /// </summary>
        private void deleteAllChildren(TreeNode tn)
        {
            string strID = "";
            foreach (TreeNode child in tn.Nodes)
            {
                switch (child.Tag.ToString().Substring(0, 3))
                {
                    case "PRC":
                        strID = child.Tag.ToString().Remove(0, 3);
                        deletePRCS(strID);
                        break;
                    case "IBL":
                        strID = child.Tag.ToString().Remove(0, 3);
                        deleteCPNT(strID);
                        break;
                    case "OBL":
                        strID = child.Tag.ToString().Remove(0, 3);
                        deleteCPNT(strID);
                        break;
                    case "DFL":
                        strID = child.Tag.ToString().Remove(0, 3);
                        deleteDTFL(strID);
                        break;
                }

                // The recursion runs even when the prefix matched no case, so a node with an
                // unknown tag still has its own children deleted. Each parent's record is removed
                // before those of its children.
                deleteAllChildren(child);
            }
        }
        /// <summary>
        /// Paints tn and every node below it red. makeChildrenWhite reverses this by resetting the
        /// same branch to white.
        /// </summary>
        private void makeChildrenRed(TreeNode tn)
        {
            tn.BackColor = System.Drawing.Color.Red;
            foreach (TreeNode child in tn.Nodes)
            {
                child.BackColor = System.Drawing.Color.Red;
                makeChildrenRed(child);
            }
        }
        private void makeChildrenWhite(TreeNode tn)
        {
            tn.BackColor = System.Drawing.Color.White;
            foreach (TreeNode child in tn.Nodes)
            {
                child.BackColor = System.Drawing.Color.White;
                makeChildrenWhite(child);
            }
        }

        #endregion

        #region FeedModify GUI Code

        private void labelDragDelete_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts whatever effect the drag source allows, so a drop onto this label is
            // permitted.
            e.Effect = e.AllowedEffect;
        }



        #endregion

        /// <summary>
        /// The security check runs again only after the modal registration dialog has closed. If it
        /// still fails, the whole application exits.
        /// </summary>
        private void requestSecurityKeyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RegistrationForm regform1 = new RegistrationForm();
            regform1.ShowDialog();
            if (!CheckSecurity("1"))
            {
                Application.Exit();
            }
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Only the map Save button does anything; every other item falls through to default.
        /// </summary>
        private void toolStripMap_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

            string strClickedItem = e.ClickedItem.Name;
            string IBNODENAME;
            string OBNODENAME;

            string strMessage = "";
            string strCaption = "PDC Gateway";
            MessageBoxButtons btnMessageBox = MessageBoxButtons.YesNo;
            DialogResult MsgBoxResult;//setting dialog result
            switch (strClickedItem)
            {


                case "ToolStripButtonMAPSave":
                    // The channel boxes hold text such as "IB01|Inbound", and only the part before
                    // the first '|' is kept ("IB01"). Text without a '|' is used whole.
                    string[] strsplitCHAN1 = this.toolStripTRNS_CNIN.Text.Split(new char[] { '|' });
                    IBNODENAME = (strsplitCHAN1[0]);
                    string[] strsplitCHAN2 = this.toolStripTRNS_CNOT.Text.Split(new char[] { '|' });
                    OBNODENAME = (strsplitCHAN2[0]);
                    strMessage = "Are you sure you want to save these map settings?";
                    MsgBoxResult = MessageBox.Show(strMessage, strCaption, btnMessageBox);
                    if (MsgBoxResult == DialogResult.Yes)
                    {
                        // The transaction row gets its inbound/outbound names first. The map is
                        // then saved under the same transaction ID.
                        updateTRNS_CNIN_CNOT(this.toolStripTextBoxTRNS_ID.Text, IBNODENAME, OBNODENAME, this.toolStripTRNS_TNAM.Text, this.toolStripProcessID.Text);
                        saveMap(this.toolStripTextBoxTRNS_ID.Text);
                    }
                    break;
                default:
                    break;
            }

        }



        /// <summary>
        /// Saves the inbound database component: the CPNT row is updated first, then the inbound
        /// tree is written as STRU rows for the same ID.
        /// </summary>
        private void toolStripCPNTinDB_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

            string strClickedItem = e.ClickedItem.Name;
            string strMessage = "";
            string strCaption = "PDC Gateway";
            MessageBoxButtons btnMessageBox = MessageBoxButtons.YesNo;
            DialogResult MsgBoxResult;//setting dialog result
            switch (strClickedItem)
            {


                case "toolStripCPNTinDBsave":
                    strMessage = "Are you sure you want to save these connection settings?";
                    MsgBoxResult = MessageBox.Show(strMessage, strCaption, btnMessageBox);
                    if (MsgBoxResult == DialogResult.Yes)
                    {
                        // This update uses CString. The STRU rows written afterwards go through
                        // the connection string in the connectionstr text box.
                        using (SqlConnection conn = new SqlConnection(CString))
                        {
                            conn.Open();
                            SqlCommand sqlcom = conn.CreateCommand();
                            string strSQLquery = "UPDATE CPNT SET DSCR = @DSCR,CLOC = @CLOC,ABNM = @ABNM,CNAM = @CNAM, FONL = @FONL, DPRE = @DPRE, FEXT = @FEXT WHERE ID = @ID";
                            sqlcom.CommandText = strSQLquery;
                            sqlcom.Parameters.AddWithValue("@ID", this.toolStripCPNTinDBid.Text);
                            sqlcom.Parameters.AddWithValue("@DSCR", this.toolStripCPNTinDBdscr.Text);
                            sqlcom.Parameters.AddWithValue("@CLOC", this.toolStripCPNTinDBcloc.Text);
                            sqlcom.Parameters.AddWithValue("@ABNM", this.toolStripCPNTinDBabnm.Text);
                            sqlcom.Parameters.AddWithValue("@CNAM", this.toolStripCPNTinDBcnam.Text);
                            // FONL and DPRE are always written as empty strings for this
                            // component. Whatever they held before is cleared.
                            sqlcom.Parameters.AddWithValue("@FONL", "");
                            sqlcom.Parameters.AddWithValue("@DPRE", "");
                            sqlcom.Parameters.AddWithValue("@FEXT", this.toolStripCPNTinDBfext.Text);

                            sqlcom.ExecuteNonQuery();
                        }
                        // The structure is written only after the UPDATE has run and its
                        // connection has been disposed. An exception from the UPDATE is not caught
                        // here.
                        saveSTRUfromTree(this.treeViewIB, this.toolStripCPNTinDBid.Text);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Outbound counterpart of the inbound save. It goes through updateCPNT with empty strings
        /// for the last two arguments, then writes STRU rows from treeViewOB.
        /// </summary>
        private void toolStripCPNToutDB_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

            string strClickedItem = e.ClickedItem.Name;
            string strMessage = "";
            string strCaption = "PDC Gateway";
            MessageBoxButtons btnMessageBox = MessageBoxButtons.YesNo;
            DialogResult MsgBoxResult;//setting dialog result
            switch (strClickedItem)
            {


                case "toolStripCPNToutDBsave":
                    strMessage = "Are you sure you want to save these connection settings?";
                    MsgBoxResult = MessageBox.Show(strMessage, strCaption, btnMessageBox);
                    if (MsgBoxResult == DialogResult.Yes)
                    {
                        updateCPNT(this.toolStripCPNToutDBid.Text, this.toolStripCPNToutDBdscr.Text, this.toolStripCPNToutDBcloc.Text,
                            this.toolStripCPNToutDBabnm.Text, this.toolStripCPNToutDBcnam.Text, "", "");
                        saveSTRUfromTree(this.treeViewOB, this.toolStripCPNToutDBid.Text);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Replaces the STRU rows for STID with the shape of tree. Two header rows are written: the
        /// root (NNUM 0, SEQ 1) and the root's first child (NNUM 1, SEQ 2, PNOD 0).
        /// saveSTRUfromTreenode then adds the deeper levels. The tree needs a root with at least
        /// one child; otherwise Nodes[0] throws and the message goes to the status label. No
        /// transaction wraps the delete and the inserts.
        /// </summary>
        private void saveSTRUfromTree(TreeView tree, string STID)
        {
            try
            {
                string Connstr = this.connectionstr.Text;
                string message = "";
                string caption = "PDC Gateway Server";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result;
                using (SqlConnection conn = new SqlConnection(Connstr))
                {
                    conn.Open();
                    SqlCommand sqlcomExist = conn.CreateCommand();
                    SqlCommand sqlcomDelete = conn.CreateCommand();
                    sqlcomExist.CommandText = "SELECT * From STRU where STID = @STID";
                    sqlcomExist.Parameters.AddWithValue("@STID", STID);
                    using (SqlDataReader rdrRecord = sqlcomExist.ExecuteReader())
                    {
                        // Read returns true when at least one row exists for STID. The reader is
                        // closed before the prompt because the same connection must then run the
                        // DELETE.
                        if (rdrRecord.Read())
                        {
                            rdrRecord.Close();
                            message = "Overwrite existing ODBC Structure?";
                            result = MessageBox.Show(message, caption, buttons);
                            if (result == DialogResult.Yes)
                            {
                                sqlcomDelete.CommandText = "DELETE FROM STRU where STID = @STID";
                                sqlcomDelete.Parameters.AddWithValue("@STID", STID);
                                sqlcomDelete.ExecuteNonQuery();
                            }
                            else
                            {
                                // Answering No leaves the existing rows untouched. Returning
                                // inside the using blocks still disposes the connection.
                                return;
                            }
                        }
                    }
                    SqlCommand sqlcom = conn.CreateCommand();
                    sqlcom.CommandText = "INSERT INTO STRU (STID, NNAM, NNUM, SEQ, CLNT) VALUES (@STID, @NNAM, @NNUM, @SEQ, @CLNT)";
                    sqlcom.Parameters.AddWithValue("@STID", STID);
                    sqlcom.Parameters.AddWithValue("@NNAM", tree.Nodes[0].Text);
                    sqlcom.Parameters.AddWithValue("@NNUM", "0");
                    sqlcom.Parameters.AddWithValue("@SEQ", "1");

                    sqlcom.Parameters.AddWithValue("@CLNT", this.tbClient.Text);
                    sqlcom.ExecuteNonQuery();
                    // The same command is reused. Its text changes to include PNOD, the existing
                    // parameters get new values and PNOD is added.
                    sqlcom.CommandText = "INSERT INTO STRU (STID, NNAM, NNUM, SEQ, CLNT, PNOD) VALUES (@STID, @NNAM, @NNUM, @SEQ, @CLNT, @PNOD)";
                    sqlcom.Parameters["@NNAM"].Value = tree.Nodes[0].Nodes[0].Text;
                    sqlcom.Parameters["@NNUM"].Value = "1";
                    sqlcom.Parameters["@SEQ"].Value = "2";
                    sqlcom.Parameters.AddWithValue("@PNOD", "0");
                    sqlcom.ExecuteNonQuery();

                    // struseq is a form field, not a local, so the recursive calls below continue
                    // numbering from 3 after the two header rows.
                    struseq = 3; //first row x0 S0 S1
                    // Each child of the root is passed in, but the callee writes only that child's
                    // children, with PNOD 1. The extra increment leaves a gap in SEQ between
                    // branches. For example, two leaves under the first child take SEQ 3 and 4;
                    // the counter then ends at 5 and this line moves it to 6.
                    foreach (TreeNode tn in tree.Nodes[0].Nodes)
                    {
                        //node, stid, pnode, nodenum
                        saveSTRUfromTreenode(tn, STID, 1, 1);
                        struseq++;
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are not rethrown. They show up in red in the status bar, and any rows
                // inserted before the failure stay in the table.
                toolStripStatusLabel1.ForeColor = System.Drawing.Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Inserts one STRU row per child of node and recurses into each child that has children of
        /// its own. Every call opens its own connection, so deep trees hold several connections
        /// open at once. SEQ comes from the shared struseq field, which goes up by one per insert.
        /// </summary>
        private void saveSTRUfromTreenode(TreeNode node, string STID, int pnod, int nnum)
        {
            try
            {
                string Connstr = this.connectionstr.Text;
                using (SqlConnection conn = new SqlConnection(Connstr))
                {
                    conn.Open();
                    string strSqlInsert = "INSERT INTO STRU (STID, NNAM, NNUM, SEQ, CLNT, PNOD, CLEN, IKEY) VALUES (@STID, @NNAM, @NNUM, @SEQ, @CLNT, @PNOD, @CLEN, @IKEY)";
                    //run through the remaining children
                    foreach (TreeNode tn1 in node.Nodes)
                    {
                        using (SqlCommand sqlcom = new SqlCommand(strSqlInsert, conn))
                        {
                            sqlcom.Parameters.AddWithValue("@STID", STID);
                            // The " *** KEY FIELD ***" marker is stripped from the stored name.
                            // Its presence is recorded separately in IKEY.
                            sqlcom.Parameters.AddWithValue("@NNAM", tn1.Text.Replace(" *** KEY FIELD ***", ""));
                            if (tn1.Nodes.Count > 0)
                            {
                                // Only children with children get a node number. nnum is the local
                                // parameter, so with nnum 1 on entry the first such child gets 2
                                // and the next 3; leaves store NULL.
                                nnum = nnum + 1;
                                sqlcom.Parameters.AddWithValue("@NNUM", nnum.ToString());
                            }
                            else
                            {
                                sqlcom.Parameters.AddWithValue("@NNUM", System.DBNull.Value);
                            }
                            // IKEY is "X" for marked key fields and NULL for all others.
                            if (tn1.Text.Contains(" *** KEY FIELD ***"))
                            {
                                sqlcom.Parameters.AddWithValue("@IKEY", "X");
                            }
                            else
                            {
                                sqlcom.Parameters.AddWithValue("@IKEY", System.DBNull.Value);
                            }
                            sqlcom.Parameters.AddWithValue("@SEQ", struseq.ToString());
                            sqlcom.Parameters.AddWithValue("@CLNT", this.tbClient.Text);
                            sqlcom.Parameters.AddWithValue("@PNOD", pnod.ToString());
                            //insert length (tooltiptext = size)
                            string mydata = "";
                            // A tooltip such as "Length: 10" is split on ':', and the second piece
                            // " 10" is stored with its leading space. Without "Length:" in the
                            // tooltip, CLEN is an empty string.
                            if (tn1.ToolTipText.Contains("Length:"))
                            {
                                string[] strsplit = tn1.ToolTipText.Split(new char[] { ':' });
                                mydata = (strsplit[1]);
                            }
                            sqlcom.Parameters.AddWithValue("@CLEN", mydata);
                            sqlcom.ExecuteNonQuery();
                            struseq = struseq + 1;
                            // The recursive call passes this child's NNUM as the PNOD of its
                            // children. It also passes the current struseq value as their starting
                            // nnum, and runs while this command is still undisposed.
                            if (tn1.Nodes.Count > 0)
                            {
                                //node, stid, pnode, nodenum
                                saveSTRUfromTreenode(tn1, STID, nnum, struseq);
                            }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                // Failures are reported the same way as in saveSTRUfromTree. They do not propagate
                // to the caller, so the outer loop continues with the next branch.
                toolStripStatusLabel1.ForeColor = System.Drawing.Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Rebuilds tree from the result shape of the query in DSCR, run against the connection
        /// string in CLOC. The root is named CNAM (key S0). Under it goes one node (key S1) whose
        /// text is the second schema row's value at column index 11. Under S1 goes one node per
        /// result column. The query needs at least two result columns, or Rows[1] throws; the tree
        /// then keeps only the root and the error goes to the status bar.
        /// </summary>
        private void loadTreeFromODBC(TreeView tree, string CLOC, string DSCR, string CNAM)
        {
            try
            {
                tree.Nodes.Clear();
                TreeNode tn1 = null;
                int i = 2;
                // The literal "[gateway CS]" stands for the form's own connection string in the
                // connectionstr box.
                if (CLOC == "[gateway CS]") CLOC = this.connectionstr.Text;
                // connect to the server using the connect string
                using (SqlConnection conn = new SqlConnection(CLOC))
                {

                    conn.Open();
                    SqlCommand sqlcom = conn.CreateCommand();
                    // The component description field holds the SQL text that is executed.
                    sqlcom.CommandText = DSCR;
                    tn1 = tree.Nodes.Add("S0", CNAM);
                    // The query runs twice. The KeyInfo pass supplies the text of the S1 node, and
                    // the SchemaOnly pass supplies the column list.
                    using (SqlDataReader rdrRecord = sqlcom.ExecuteReader(CommandBehavior.KeyInfo))
                    {
                        DataTable ds = rdrRecord.GetSchemaTable();
                        tn1 = tn1.Nodes.Add("S1", ds.Rows[1][11].ToString());
                    }

                    using (SqlDataReader rdrRecord = sqlcom.ExecuteReader(CommandBehavior.SchemaOnly))
                    {
                        DataTable ds = rdrRecord.GetSchemaTable();

                        foreach (DataRow r in ds.Rows)
                        {
                            // r[0] is the column name in SqlClient's schema table. i is never
                            // changed, so every field node gets the key "f2".
                            tn1.Nodes.Add("f" + i.ToString(), r[0].ToString());
                        }

                    }

                }
                // Expanding is reached only when both readers succeeded, so all field nodes are
                // visible at once.
                tree.ExpandAll();
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = System.Drawing.Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        private void toolStripCPNTinDBdscr_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On Enter in the inbound description box, shows the inbound tree and loads it from the
        /// entered query. If the map panel is not yet visible, it is docked into the right split
        /// panel and the outbound tree is hidden.
        /// </summary>
        private void toolStripCPNTinDBdscr_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                treeViewIB.Visible = true;
                //add in map and open it
                if (!pnlMap.Visible)
                {
                    splitContainer2.Panel2.Controls.Add(pnlMap);
                    pnlMap.Visible = true;
                    // The panel is sized from the split panel's current size, 20 pixels narrower
                    // and 85 pixels shorter, and placed at (3, 125).
                    pnlMap.Width = splitContainer2.Panel2.Width - 20;
                    pnlMap.Height = splitContainer2.Panel2.Height - 85;
                    pnlMap.Location = new System.Drawing.Point(3, 125);
                    treeViewOB.Visible = false;
                }
                loadTreeFromODBC(treeViewIB, this.toolStripCPNTinDBcloc.Text.ToString(), this.toolStripCPNTinDBdscr.Text.ToString(), this.toolStripCPNTinDBcnam.Text.ToString());
                try
                {
                    if (this.treeViewIB.Nodes.Count > 0)
                    {
                        this.vScrollBar1.Minimum = 0;
                        // The scroll range is the number of field nodes under S1 plus 10, so 25
                        // fields give a maximum of 35. The empty catch covers a tree without an S1
                        // node, which happens when loading failed.
                        vScrollBar1.Maximum = this.treeViewIB.Nodes[0].Nodes[0].Nodes.Count + 10;
                        vScrollBar1.Scroll += new ScrollEventHandler(vScrollBar1_Scroll);
                    }


                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Outbound mirror of the inbound Enter handler. Here the scroll maximum is the number of
        /// top-level nodes, and there is no try/catch around it.
        /// </summary>
        private void toolStripCPNToutDBdscr_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                treeViewOB.Visible = true;
                //add in map and open it
                if (!pnlMap.Visible)
                {
                    splitContainer2.Panel2.Controls.Add(pnlMap);
                    pnlMap.Visible = true;
                    pnlMap.Width = splitContainer2.Panel2.Width - 20;
                    pnlMap.Height = splitContainer2.Panel2.Height - 85;
                    pnlMap.Location = new System.Drawing.Point(3, 125);
                    treeViewIB.Visible = false;
                }
                loadTreeFromODBC(treeViewOB, this.toolStripCPNToutDBcloc.Text.ToString(), this.toolStripCPNToutDBdscr.Text.ToString(), this.toolStripCPNToutDBcnam.Text.ToString());
                if (this.treeViewOB.Nodes.Count > 0)
                {

                    this.vScrollBar2.Minimum = 0;
                    this.vScrollBar2.Maximum = this.treeViewOB.Nodes.Count;
                    this.vScrollBar2.Scroll += new ScrollEventHandler(vScrollBar2_Scroll);
                }
            }
        }

        /// <summary>
        /// Repaints the map panel whenever the outbound tree moves, so the panel follows the tree's
        /// layout.
        /// </summary>
        private void treeViewOB_Move(object sender, EventArgs e)
        {
            mapPanel.Refresh();
        }

        private void treeViewOB_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Repainting is skipped while loadingtreeOB is true.
            if (!loadingtreeOB) mapPanel.Refresh();
        }

        private void treeViewOB_AfterCollapse(object sender, TreeViewEventArgs e)
        {

            mapPanel.Refresh();
        }

        /// <summary>
        /// The inbound tree's collapse, expand and move handlers refresh the same map panel.
        /// </summary>
        private void treeViewIB_AfterCollapse(object sender, TreeViewEventArgs e)
        {

            mapPanel.Refresh();
        }

        private void treeViewIB_AfterExpand(object sender, TreeViewEventArgs e)
        {
            mapPanel.Refresh();
        }

        private void treeViewIB_Move(object sender, EventArgs e)
        {
            mapPanel.Refresh();
        }

        private void checkBoxSQLDependency_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void toolStripScriptSearch_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Replaces the trimmed password text with the hex form of its encrypted bytes, using fixed
        /// encryption arguments. Clicking again encrypts the hex text that is already there.
        /// </summary>
        private void buttonEncryptPassword_Click(object sender, EventArgs e)
        {
            txtSAPPwd.Text = Security.String2Hex(Security.Encrypt(txtSAPPwd.Text.Trim(), "PassPhrasePlaceholder", "SaltPlaceholder", "SHA1", 2, "IVPLACEHOLDER000", 256));
        }

        private void treeClocks_MouseDown(object sender, MouseEventArgs e)
        {
            // Selects the node under the cursor for any mouse button, so context menu actions
            // apply to it. The selection becomes null when the press lands on empty space.
            TreeNode node = treeClocks.GetNodeAt(e.X, e.Y);
            treeClocks.SelectedNode = node;
            this.toolStripStatusLabel1.Text = "";
        }

        /// <summary>
        /// On a right click, shows the context menu that matches the first seven characters of the
        /// node's Tag. Nodes without a tag or with shorter tags get no menu, and so do unlisted
        /// prefixes. CLK4500 and CLK480- share the clock menu.
        /// </summary>
        private void treeClocks_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            TreeNode node = treeClocks.GetNodeAt(e.X, e.Y);
            if (node == null || node.Tag == null || node.Tag.ToString().Length < 7)
            {
                return;
            }
            treeClocks.SelectedNode = node;
            switch (node.Tag.ToString().Substring(0, 7))
            {
                case "TOP----":
                    contextMenuStripClocks.Show(treeClocks, e.Location);
                    break;
                case "GROUP--":
                    contextMenuStripGroup.Show(treeClocks, e.Location);
                    break;
                case "CLK4500":
                case "CLK480-":
                    contextMenuStripClockTree.Show(treeClocks, e.Location);
                    break;
                case "MClock-":
                    contextMenuStripWindowsClock.Show(treeClocks, e.Location);
                    break;
            }
        }

        /// <summary>
        /// Load test against the collection service at the group's IP and port. 1000 IN punches and
        /// then 1000 OUT punches for device X99999 are posted as two XML packets. Each reply is
        /// shown with XmlTreeDisplay, and elapsed seconds are logged to listBox2. Finally the user
        /// may delete the device's rows from CLOCKPUNCH. Application.DoEvents lets the list repaint
        /// between the blocking steps.
        /// </summary>
        private void testCollectionServiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //test IN
            string strServerName = this.toolStripClockGroupServerIP.Text;
            string strServerPort = this.toolStripClockGroupServerPort.Text;
            string strreader = treeClocks.SelectedNode.Text;
            UInt32 ucsPunchCount;
            ucsPunchCount = 1000;
            string deviceid = "X99999";
            listBox2.Items.Add("Creating " + ucsPunchCount + " IN Punches...");
            Application.DoEvents();
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Create an empty StringBuilder to hold our results:
            StringBuilder sb = new StringBuilder();
            // Create a header for our query:
            sb.Append(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
            sb.Append("<packet id=\"526233eb\" requestId=\"\" type=\"request\" deviceId=\"" + deviceid + "\" time=\"15:10:28,000\" appId=\"" + appId + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">");
            sb.Append("<set><Data><Fifo>");
            // i runs from 1 to 1000, giving record ids 1 to 1000 and emid values 900001 to 901000.
            // locl is the local time at the moment each record is built.
            for (int i = 1; i < ucsPunchCount + 1; i++)
            {
                sb.AppendFormat(@"<Record id=""{0}"" locl=""{1}"" trxi=""10"" rtyp=""B"" rkey=""B  "" dstf=""0"" ptyp=""0"" emid=""{2}"" tola=""||||IN||"" fkey=""1"" suid=""98"" gate=""0""></Record>", i, DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"), (900000 + i).ToString());
            }
            sb.Append(@"</Fifo></Data></set></presentation></packet>");

            // The XML tree view is made visible before the first reply is displayed.
            treeINITXml.Visible = true;

            TimeSpan ts = sw.Elapsed;
            listBox2.Items.Add("Sending " + ucsPunchCount + " IN Punches... @" + ts.TotalSeconds);
            Application.DoEvents();
            string reply = Clock.PostXMLTransactionToPunchRcvr("HTTP://" + strServerName + ":" + strServerPort, sb.ToString());
            // Only the IN reply is checked for this exact text. On a match the test stops before
            // any OUT punches are built.
            if (reply == "Unable to connect to the clock") { listBox2.Items.Add(reply); return; };
            XmlTreeDisplay(reply, "Return message from Service");
            ts = sw.Elapsed;
            listBox2.Items.Add("Creating " + ucsPunchCount + " OUT Punches... @" + ts.TotalSeconds);
            Application.DoEvents();
            sb = new StringBuilder();
            sb.Append(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
            sb.Append("<packet id=\"526233ec\" requestId=\"\" type=\"request\" deviceId=\"" + deviceid + "\" time=\"15:10:28,000\" appId=\"" + appId + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">");
            sb.Append("<set><Data><Fifo>");
            for (int i = 1; i < ucsPunchCount + 1; i++)
            {
                // Record ids are offset by the count, giving 1001 to 2000. emid repeats 900001 to
                // 901000, so each IN punch has an OUT punch with the same emid.
                sb.AppendFormat(@"<Record id=""{0}"" locl=""{1}"" trxi=""10"" rtyp=""B"" rkey=""B  "" dstf=""0"" ptyp=""0"" emid=""{2}"" tola=""||||OUT||"" fkey=""5"" suid=""98"" gate=""0""></Record>", i + ucsPunchCount, DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"), (900000 + i).ToString());
            }
            sb.Append(@"</Fifo></Data></set></presentation></packet>");
            ts = sw.Elapsed;
            listBox2.Items.Add("Sending " + ucsPunchCount + " OUT Punches... @" + ts.TotalSeconds);
            Application.DoEvents();
            XmlTreeDisplay(Clock.PostXMLTransactionToPunchRcvr("HTTP://" + strServerName + ":" + strServerPort, sb.ToString()), "Return message from Service");
            ts = sw.Elapsed;
            // ucsPunchCount * 2 gives 2000. The status bar reports this figure as sent whatever
            // the replies contained.
            listBox2.Items.Add("Sent " + (ucsPunchCount * 2).ToString() + " Punches @" + ts.TotalSeconds);
            Application.DoEvents();
            sw.Stop();
            this.toolStripStatusLabel1.Text = "Successfully sent " + (ucsPunchCount * 2).ToString() + " punches";

            string msgboxmessage = "";
            string strcaption = "PDC Gateway Server";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            msgboxmessage = "Delete " + (ucsPunchCount * 2).ToString() + " newly created test punches for " + deviceid + " from punch table?";
            DialogResult msgresult = MessageBox.Show(msgboxmessage, strcaption, buttons);
            if (msgresult == DialogResult.Yes)
            {
                try
                {
                    string Connstr = this.connectionstr.Text;
                    using (SqlConnection conn = new SqlConnection(Connstr))
                    {
                        conn.Open();
                        SqlCommand sqcom = conn.CreateCommand();
                        // Deletes every CLOCKPUNCH row for X99999, not just this run's. The
                        // reported count therefore includes any rows left from earlier tests.
                        string sql = "DELETE FROM CLOCKPUNCH WHERE DEVICEID = @DEVICEID";
                        sqcom.CommandText = sql;
                        sqcom.Parameters.AddWithValue("@DEVICEID", deviceid);
                        int count = sqcom.ExecuteNonQuery();
                        this.toolStripStatusLabel1.Text = "Successfully Deleted " + count.ToString() + " Test Punches.";
                        listBox2.Items.Add("Successfully Deleted " + count.ToString() + " Test Punches.");
                    }
                }
                catch (Exception ex)
                {
                    this.toolStripStatusLabel1.Text = "Failed to delete punches :" + ex.Message;
                    listBox2.Items.Add("Failed to delete punches :" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes the IP and port boxes into the CLOCK_GROUPINGS row whose DEVICEGROUP equals the
        /// selected node's text. Success is reported even when no row matched, because the affected
        /// row count is not checked.
        /// </summary>
        private void setCollectionIPAndPortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strServerName = this.toolStripClockGroupServerIP.Text;
            string strServerPort = this.toolStripClockGroupServerPort.Text;
            string deviceGroup = this.treeClocks.SelectedNode.Text;
            try
            {
                string Connstr = this.connectionstr.Text;
                using (SqlConnection conn = new SqlConnection(Connstr))
                {
                    conn.Open();
                    SqlCommand sqlcom = conn.CreateCommand();
                    string strSqlstring = "Update CLOCK_GROUPINGS SET COLLECTIONIP = @COLLECTIONIP, COLLECTIONPORT = @COLLECTIONPORT where DEVICEGROUP = @DEVICEGROUP";
                    sqlcom.CommandText = strSqlstring;
                    sqlcom.Parameters.AddWithValue("@COLLECTIONIP", strServerName);
                    sqlcom.Parameters.AddWithValue("@COLLECTIONPORT", strServerPort);
                    sqlcom.Parameters.AddWithValue("@DEVICEGROUP", deviceGroup);
                    sqlcom.ExecuteNonQuery();
                }
                this.toolStripStatusLabel1.Text = "Successfully Updated Group settings";
            }
            catch (Exception ex)
            {
                this.toolStripStatusLabel1.Text = "Failed to Update Group. ERROR:" + ex.Message;
            }
        }

        private void initializeAllClocksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Queues a process with this name and code; the initialize-all-clocks item above
            // passes its own pair.
            addProcess("Clock Intialize", "10");
        }

        private void clockComCheckToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addProcess("Clock Com Check", "12");
        }

        /// <summary>
        /// Persists a rename in the clock tree. Label is null when the edit was cancelled, and an
        /// unchanged label does nothing. The first three tag characters pick clock or group; the ID
        /// is the tag after its first seven characters, so a tag CLK4500A17 gives "A17". Answering
        /// No does not cancel the edit, so the node keeps showing the new text.
        /// </summary>
        private void treeClocks_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label == null)
            {
                return;
            }
            String s = e.Label;
            if (s == e.Node.Text) //nothing changed
            {
                return;
            }
            string strMessage = "";
            string strCaption = "PDC Gateway";
            MessageBoxButtons btnMessageBox = MessageBoxButtons.YesNo;
            DialogResult MsgBoxResult;//setting dialog result
            switch (e.Node.Tag.ToString().Substring(0, 3))
            {
                case "CLK":
                    {
                        string SNO = e.Node.Tag.ToString().Remove(0, 7);
                        strMessage = "Are you sure you want to rename clock?";
                        MsgBoxResult = MessageBox.Show(strMessage, strCaption, btnMessageBox);
                        if (MsgBoxResult == DialogResult.Yes)
                        {
                            updateCLOCKS_DEVICENAME(SNO, s);
                            textBoxDeviceName.Text = s;
                        }
                        break;
                    }
                case "GRO":
                    {
                        string SNO = e.Node.Tag.ToString().Remove(0, 7);
                        strMessage = "Are you sure you want to rename this group and reassign all of its clocks?";
                        MsgBoxResult = MessageBox.Show(strMessage, strCaption, btnMessageBox);
                        if (MsgBoxResult == DialogResult.Yes)
                        {
                            updateCLOCKGROUPS_DEVICEGROUP(SNO, s);
                            // A group rename reloads the whole tree, since the group's clocks are
                            // moved as well. A clock rename only updates the device name box.
                            FillClockTreeGroups("");
                        }
                        break;
                    }
            }
        }

        private void createANewGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createCLOCKGROUP();
            FillClockTreeGroups("");
        }

        /// <summary>
        /// Inserts a disabled clock named NewClock, with type 4500 and an empty IP, into the
        /// selected group. Each click inserts another row with the same name unless the table
        /// forbids it.
        /// </summary>
        private void addClockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string group = treeClocks.SelectedNode.Text;
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionstr.Text))
                {
                    conn.Open();
                    SqlCommand sqlcom = conn.CreateCommand();
                    sqlcom.CommandText = "INSERT INTO CLOCKS (DEVICENAME, DEVICEGROUP, TYPE, ENBL, IP) VALUES (@DEVICENAME, @DEVICEGROUP, @TYPE, @ENBL, @IP)";
                    sqlcom.Parameters.AddWithValue("@DEVICENAME", "NewClock");
                    sqlcom.Parameters.AddWithValue("@DEVICEGROUP", group);
                    sqlcom.Parameters.AddWithValue("@TYPE", "4500");
                    sqlcom.Parameters.AddWithValue("@ENBL", 0);
                    sqlcom.Parameters.AddWithValue("@IP", "");
                    sqlcom.ExecuteNonQuery();
                }
                this.toolStripStatusLabel1.Text = "Added clock NewClock to " + group;
                FillClockTreeGroups("NewClock");
            }
            catch (Exception ex)
            {
                this.toolStripStatusLabel1.Text = "Failed to add clock. ERROR:" + ex.Message;
            }
        }

        private void commCheckGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string group = treeClocks.SelectedNode.Text;
            toolStripStatusLabel1.ForeColor = Color.Green;
            // The check result string is shown in green, and the tree is reloaded afterwards.
            toolStripStatusLabel1.Text = ClockComCheck("", group);
            FillClockTreeGroups("");
        }

        // Punch Graph of a clock: its punches per day over the last 30 days, as bars in the list.
        private void last30DaysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string DEVICENAME = treeClocks.SelectedNode.Name;
            listBox2.Items.Clear();
            listBox2.Items.Add("Punches per day for " + DEVICENAME + " (days ago)");
            int before = 0;
            for (int day = 1; day <= 30; day++)
            {
                // The count is queried with 24 * day (24, 48 ... 720), and each difference from
                // the previous total becomes one day's bar. For example, totals 12 and 30 draw 12
                // for day 0 and 18 for day 1. Bars are capped at 100 '#'. A smaller total than the
                // one before would make the repeat count negative and throw.
                int total = Convert.ToInt32(UtilClass.QueryClockPunchCount(DEVICENAME, 24 * day));
                // PadLeft(2) right-aligns the day labels, so the bars start in the same column.
                listBox2.Items.Add((day - 1).ToString().PadLeft(2) + " " + new string('#', Math.Min(total - before, 100)) + " " + (total - before));
                before = total;
            }
        }

        // Punch Graph of a group: all punches held for each of its clocks, as bars in the list.
        private void allPunchesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listBox2.Items.Clear();
            listBox2.Items.Add("All punches per clock of " + treeClocks.SelectedNode.Text);
            using (SqlConnection conn = new SqlConnection(connectionstr.Text))
            using (SqlCommand cmd = new SqlCommand("SELECT DEVICEID, COUNT(GWID) AS TOT FROM CLOCKPUNCH WHERE DEVICEID IN (SELECT DEVICENAME FROM CLOCKS WHERE DEVICEGROUP = @DEVICEGROUP) GROUP BY DEVICEID ORDER BY DEVICEID", conn))
            {
                conn.Open();
                cmd.Parameters.AddWithValue("@DEVICEGROUP", treeClocks.SelectedNode.Text);
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        int total = Convert.ToInt32(rdr["TOT"]);
                        // Each '#' stands for ten punches, capped at 100, so 437 punches draw 43
                        // marks.
                        listBox2.Items.Add(rdr["DEVICEID"].ToString().Trim() + " " + new string('#', Math.Min(total / 10, 100)) + " " + total);
                    }
                }
            }
        }

        private void pPCC2RECORDERBindingSource1_CurrentChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A click in column 9 saves the whole row through updateTIMRid. Only MESTYP is checked for
        /// a null cell value; every other cell read here must have a value.
        /// </summary>
        private void dataGridViewTIMR_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 9)
            {
                string ID = this.dataGridViewTIMR["ID", e.RowIndex].Value.ToString();
                string PRID = this.dataGridViewTIMR["PRID", e.RowIndex].Value.ToString();

                string DESC = this.dataGridViewTIMR["Desc", e.RowIndex].Value.ToString();
                string DTTM = this.dataGridViewTIMR["DTTM", e.RowIndex].Value.ToString();
                string TVAL = this.dataGridViewTIMR["TVAL", e.RowIndex].Value.ToString();
                string THRD = this.dataGridViewTIMR["THRD", e.RowIndex].Value.ToString();
                string ENBL = this.dataGridViewTIMR["ENBL", e.RowIndex].Value.ToString();
                string MESTYP = "";
                if (this.dataGridViewTIMR["MESTYP", e.RowIndex].Value != null)
                {
                    MESTYP = this.dataGridViewTIMR["MESTYP", e.RowIndex].Value.ToString();

                }
                string TIVL = "0";
                // The interval text becomes a code: Seconds 0, Minutes 1, Hours 2, Days 3. Any
                // other text keeps the default "0".
                switch (this.dataGridViewTIMR["TIVL", e.RowIndex].Value.ToString())
                {
                    case "Seconds":
                        TIVL = "0";
                        break;
                    case "Minutes":
                        TIVL = "1";
                        break;
                    case "Hours":
                        TIVL = "2";
                        break;
                    case "Days":
                        TIVL = "3";
                        break;
                }
                updateTIMRid(ID, PRID, DESC, TIVL, TVAL, DTTM, ENBL, THRD, MESTYP);
            }
        }

        private void dataGridViewTIMR_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Saves the outbound component on the KRONOS strip. FONL and DPRE come from their boxes,
        /// while BAG2 to BAG4 are always set to "1". After the update, treeViewOB is written as
        /// STRU rows for the same ID, just as the other outbound save does.
        /// </summary>
        private void toolStripCPNToutKRONOSsave_Click(object sender, EventArgs e)
        {
            string strMessage = "";
            string strCaption = "PDC Gateway";
            MessageBoxButtons btnMessageBox = MessageBoxButtons.YesNo;
            strMessage = "Are you sure you want to save these settings?";
            DialogResult MsgBoxResult = MessageBox.Show(strMessage, strCaption, btnMessageBox);
            if (MsgBoxResult == DialogResult.Yes)
            {
                using (SqlConnection conn = new SqlConnection(CString))
                {
                    conn.Open();
                    SqlCommand sqlcom = conn.CreateCommand();
                    string strSQLquery = "UPDATE CPNT SET CLOC = @CLOC,CNAM = @CNAM, FONL = @FONL, DPRE = @DPRE, BAG1 = @BAG1, BAG2 = @BAG2, BAG3 = @BAG3, BAG4 = @BAG4 WHERE ID = @ID";
                    sqlcom.CommandText = strSQLquery;
                    sqlcom.Parameters.AddWithValue("@ID", this.toolStripCPNToutKRONOSid.Text);
                    sqlcom.Parameters.AddWithValue("@CLOC", this.toolStripCPNToutKRONOScloc.Text);
                    sqlcom.Parameters.AddWithValue("@CNAM", this.toolStripCPNToutKRONOScnam.Text);
                    sqlcom.Parameters.AddWithValue("@DPRE", this.toolStripCPNToutKRONOSdpre.Text);
                    sqlcom.Parameters.AddWithValue("@FONL", this.toolStripCPNToutKRONOSfonl.Text);
                    sqlcom.Parameters.AddWithValue("@BAG1", this.toolStripCPNToutKRONOSbag1.Text);
                    sqlcom.Parameters.AddWithValue("@BAG2", "1");
                    sqlcom.Parameters.AddWithValue("@BAG3", "1");
                    sqlcom.Parameters.AddWithValue("@BAG4", "1");
                    sqlcom.ExecuteNonQuery();
                }
                saveSTRUfromTree(this.treeViewOB, this.toolStripCPNToutKRONOSid.Text);
            }

        }

        private void splitContainer3_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void pnlMap_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Moving the map splitter re-runs the form's layout routine.
            resize_stuff();
        }
    }
}
