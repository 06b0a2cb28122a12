/*
 * Builds a field-to-field mapping between two structure trees read from the STRU table, draws the
 * links on a panel between them, and stores the mapping in GMAP; it also loads SAP destinations
 * and runs an RFC connection test. The inbound tree supplies sources and the outbound tree holds
 * targets. The state they share is each outbound node's Tag, "source,script,default". The Tag is
 * set by drag-and-drop, by loadMap and by the context menu, read by the paint code, and written to
 * the database by saveMap. Mouse-up stores the clicked node in OB_SelectedNode for the menu
 * handlers. The status label's red colour serves as the error signal between saveMap and SaveMaps.
 */
using RestSharp;
using SAP.Middleware.Connector;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Runtime;
using System.Web.Services;
using System.Windows.Forms;
using System.Xml.Linq;

namespace TelsaTor {
    public partial class Form1 : Form {

        /// <summary>
        /// tree nav
        /// </summary>
        /// <param name="STID"></param>
        /// <param name="topNodeifEmpty"></param>
        private void loadTreeInFromDB(string STID, string topNodeifEmpty)
        {
            // Reads the STRU rows for STID into the inbound tree. The first time the mapping panel
            // is shown, it is placed in the right pane at a fixed offset and the outbound tree is
            // hidden; a later loadTreeOutFromDB call makes that tree visible again.
            treeViewIB.Nodes.Clear();
            treeViewIB.Visible = true;


            if (!pnlMap.Visible)
            {
                splitContainer2.Panel2.Controls.Add(pnlMap);
                pnlMap.Visible = true;
                pnlMap.Width = splitContainer2.Panel2.Width - 20;
                pnlMap.Height = splitContainer2.Panel2.Height - 85;
                pnlMap.Location = new Point(3, 125);
                treeViewOB.Visible = false;
            }

            string connStr = connectionstr.Text;
            SqlConnection conn = new SqlConnection(connStr);

            SqlDataReader rdr;

            SqlCommand cmd = new SqlCommand();
            conn.Open();
            cmd.CommandType = (System.Data.CommandType.Text);
            cmd.Connection = (conn);

            // SEQ order matters because each row is attached to whatever node was last stored in
            // TopNode, so parents must arrive before their children.
            string s = "SELECT * FROM STRU where STID = @STID order by SEQ";
            cmd.CommandText = s;
            cmd.Parameters.AddWithValue("@STID", STID);

            TreeNode TopNode = null;
            int cnt = 0;
            using (rdr = cmd.ExecuteReader())
            {

                while (rdr.Read())
                {
                    string nodeName = rdr["NNAM"].ToString().Trim();

                    // The row with SEQ 1 becomes the root, keyed "S0".
                    if (rdr["SEQ"].ToString() == "1")
                    {
                        TopNode = treeViewIB.Nodes.Add("S0", nodeName);
                        cnt++;
                    }
                    else if (rdr["PNOD"].ToString().Trim() == "0" && !string.IsNullOrEmpty(rdr["NNUM"].ToString()))
                    {
                        // A row with PNOD 0 and an NNUM becomes a segment keyed "S"+NNUM under the
                        // current TopNode and then replaces it. A second such row therefore nests
                        // inside the first rather than sitting beside it.
                        TopNode = TopNode.Nodes.Add("S" + rdr["NNUM"].ToString(), nodeName);
                        cnt++;
                    }
                    else
                    {
                        // Any other row is a field of the current TopNode. Its Tag has three empty
                        // parts followed by the length in a fourth part, so CLEN 10 gives Tag
                        // ",,,10" and tooltip "Length:10".
                        TreeNode fieldNode = TopNode.Nodes.Add("f" + rdr["SEQ"].ToString(), nodeName);
                        fieldNode.Tag = "," + "," + "," + rdr["CLEN"].ToString();
                        fieldNode.ToolTipText = "Length:" + rdr["CLEN"].ToString();
                        cnt++;
                    }

                    treeViewIB.ExpandAll();
                }
            }

            if (treeViewIB.Nodes.Count > 0)
            {
                vScrollBar1.Minimum = 0;
                // The scroll range is the number of fields in the first segment plus ten, matching
                // vScrollBar1_Scroll, where 0 and 1 show the root and the segment and values from
                // 2 up index the fields.
                vScrollBar1.Maximum = treeViewIB.Nodes[0].Nodes[0].Nodes.Count + 10;
                vScrollBar1.Scroll += new ScrollEventHandler(vScrollBar1_Scroll);
                treeViewIB.Nodes[0].EnsureVisible();
            }
            else
            {
                // With no rows, a placeholder root and a child named "S1" are created. SaveMaps
                // stores a source that resolves to a node named "S1" as having no inbound value.
                TopNode = treeViewIB.Nodes.Add("S0", topNodeifEmpty);
                TopNode = TopNode.Nodes.Add("S1", "Structure Name");
                treeViewIB.ExpandAll();
            }

            conn.Close();
        }
        /// <summary>
        /// Builds the outbound tree from the same STRU rows but places nodes by their PNOD parent
        /// reference instead of by position, and marks key fields. Fields get Tag ",,", the empty
        /// mapping that painting and saving skip.
        /// </summary>
        private void loadTreeOutFromDB(string STID, string topNodeifEmpty)
        {
            treeViewOB.Nodes.Clear();
            treeViewOB.Visible = true;

            if (!pnlMap.Visible)
            {
                splitContainer2.Panel2.Controls.Add(pnlMap);
                pnlMap.Visible = true;
                pnlMap.Width = splitContainer2.Panel2.Width - 20;
                pnlMap.Height = splitContainer2.Panel2.Height - 85;
                pnlMap.Location = new Point(3, 125);
                treeViewIB.Visible = false;
            }

            // loadingtreeOB stays true for the whole load and is reset only after the connection
            // is closed.
            loadingtreeOB = true;
            string connStr = connectionstr.Text;
            SqlConnection conn = new SqlConnection(connStr);

            SqlDataReader rdr;

            SqlCommand cmd = new SqlCommand();
            conn.Open();
            cmd.CommandType = (System.Data.CommandType.Text);
            cmd.Connection = (conn);

            string s = "SELECT * FROM STRU where STID = @STID order by SEQ";
            cmd.CommandText = s;
            cmd.Parameters.AddWithValue("@STID", STID);

            TreeNode TopNode = null;
            TreeNode TopSeg = null;
            int cnt = 0;
            using (rdr = cmd.ExecuteReader())
            {

                while (rdr.Read())
                {
                    string nodeName = rdr["NNAM"].ToString().Trim();

                    // IKEY "X" appends the key marker to the visible text. FindNodeByTextandSEG
                    // and SaveMaps strip the marker again, so stored field names never carry it.
                    if (rdr["IKEY"].ToString() == "X")
                    {
                        nodeName += " *** KEY FIELD ***";
                    }

                    // TopSeg stays on the root for the whole load, so every segment and field with
                    // PNOD 0 hangs directly under the root.
                    if (rdr["SEQ"].ToString() == "1")
                    {
                        TopNode = treeViewOB.Nodes.Add("S0", nodeName);
                        TopSeg = TopNode;
                        cnt++;
                    }
                    else if (rdr["PNOD"].ToString().Trim() == "0" && string.IsNullOrEmpty(rdr["NNUM"].ToString()))
                    {
                        // A PNOD 0 row without an NNUM is a field directly under the root, keyed
                        // "f"+SEQ, with image 0 for an unmapped field.
                        TreeNode fieldNode = TopSeg.Nodes.Add("f" + rdr["SEQ"].ToString(), nodeName, 0);
                        fieldNode.Tag = "," + ",";
                        cnt++;
                    }
                    else if (rdr["PNOD"].ToString().Trim() == "0" && !string.IsNullOrEmpty(rdr["NNUM"].ToString()))
                    {
                        // A PNOD 0 row with an NNUM is a top-level segment keyed "S"+NNUM. Later
                        // rows with that PNOD are found through this key.
                        TopNode = TopSeg.Nodes.Add("S" + rdr["NNUM"].ToString(), nodeName);
                        cnt++;
                    }
                    else if (rdr["PNOD"].ToString().Trim() != "0" && !string.IsNullOrEmpty(rdr["NNUM"].ToString()))
                    {
                        // Nested segments and fields find their parent by node name "S"+PNOD
                        // across the whole tree. The parent row must have been read earlier in SEQ
                        // order, otherwise parentNode is null.
                        TreeNode parentNode = FindNodeByName(treeViewOB.Nodes, "S" + rdr["PNOD"].ToString().Trim());
                        TopNode = parentNode.Nodes.Add("S" + rdr["NNUM"].ToString(), nodeName);
                        cnt++;
                    }
                    else if (rdr["PNOD"].ToString().Trim() != "0" && string.IsNullOrEmpty(rdr["NNUM"].ToString()))
                    {
                        // A field below a nested segment is added under the node keyed "S"+PNOD,
                        // with the same empty Tag ",," as other fields.
                        TreeNode parentNode = FindNodeByName(treeViewOB.Nodes, "S" + rdr["PNOD"].ToString().Trim());
                        TreeNode fieldNode = parentNode.Nodes.Add("f" + rdr["NNUM"].ToString(), nodeName);
                        fieldNode.Tag = "," + ",";
                        cnt++;
                    }
                    else
                    {
                        TreeNode fieldNode = TopNode.Nodes.Add("f" + rdr["SEQ"].ToString(), nodeName, 0);
                        fieldNode.Tag = "," + ",";
                        cnt++;
                    }
                    treeViewOB.ExpandAll();
                }
            }

            // Unlike the inbound loader, the outbound scroll range uses the number of rows read,
            // so 25 rows give Maximum 35.
            if (cnt > 0)
            {
                vScrollBar2.Minimum = 0;
                vScrollBar2.Maximum = cnt + 10;
                vScrollBar2.Scroll += new ScrollEventHandler(vScrollBar2_Scroll);
                treeViewOB.Nodes[0].EnsureVisible();

            }
            else
            {
                // An empty result gets the same placeholder root and "S1" child as the inbound
                // tree.
                TopNode = treeViewOB.Nodes.Add("S0", topNodeifEmpty);
                TopNode = TopNode.Nodes.Add("S1", "Structure Name");
            }

            conn.Close();
            loadingtreeOB = false;
        }
       
        /// <summary>
        /// Restores a saved map onto an already loaded outbound tree. Each GMAP row for TRID is
        /// matched to a field by its text and its parent segment's text, and the row's source,
        /// script and default become that node's Tag. For example, FLDS "MATNR", PROC "S42" and an
        /// empty DFVD give "MATNR,S42,".
        /// </summary>
        private void loadMap(string TRID)
        {
            try
            {
                string connStr = connectionstr.Text;
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    string sql = "SELECT * FROM GMAP where TRID = @TRID";
                    SqlCommand cmd = new SqlCommand(sql, conn);
                    cmd.Parameters.AddWithValue("@TRID", TRID);
                    conn.Open();
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            string FLDD = rdr["FLDD"].ToString().Trim();
                            string SEGD = rdr["SEGD"].ToString().Trim();

                            string FLDS = "";
                            string PROC = "";
                            string DFVD = "";
                            // The source field and the script are read independently, so a row
                            // with a script but no source field keeps its script part.
                            if (!string.IsNullOrEmpty(rdr["FLDS"].ToString()))
                            {
                                FLDS = rdr["FLDS"].ToString().Trim();
                            }
                            if (rdr["PROC"].ToString().Trim() != "")
                            {
                                PROC = rdr["PROC"].ToString().Trim();
                            }
                            if (!string.IsNullOrEmpty(rdr["DFVD"].ToString()))
                            {
                                DFVD = rdr["DFVD"].ToString().Trim();
                            }

                            // A stored row whose field or segment no longer exists in the tree
                            // gives null here. Such a row is skipped and the remaining rows still
                            // load.
                            TreeNode foundNode = FindNodeByTextandSEG(treeViewOB.Nodes, FLDD, SEGD);
                            if (foundNode == null) continue;
                            foundNode.Tag = FLDS + "," + PROC + "," + DFVD;
                            // Expanding the parent shows the mapped field in the tree, so it has
                            // on-screen bounds for the line that MapPaneltreeViewOB_DrawMaps
                            // draws.
                            foundNode.Parent.Expand();
                        }
                    }
                }
                // Repainting once after all Tags are set redraws every mapping line in one pass.
                mapPanel.Refresh();
            }
            catch (Exception ex)
            {
                // Errors appear in red in the status bar. Tags set before the failure stay in
                // place.
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Writes the GMAP rows of TRID into the outbound Tags as loadMap does. The differences are
        /// that the script part is kept only when the row also has a source field, nodes are not
        /// expanded, and the panel is not repainted.
        /// </summary>
        private void CompareMap(string TRID)
        {
            try
            {
                string connStr = connectionstr.Text;
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    string sql = "SELECT * FROM GMAP where TRID = @TRID";
                    SqlCommand cmd = new SqlCommand(sql, conn);
                    cmd.Parameters.AddWithValue("@TRID", TRID);
                    conn.Open();
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            string SEGD = rdr["SEGD"].ToString().Trim();
                            string FLDD = rdr["FLDD"].ToString().Trim();

                            string FLDS = "";
                            string PROC = "";
                            string DFVD = "";
                            
                            if (!string.IsNullOrEmpty(rdr["FLDS"].ToString()))
                            {
                                FLDS = rdr["FLDS"].ToString().Trim();
                                if (rdr["PROC"].ToString().Trim() != "")
                                {
                                    PROC = rdr["PROC"].ToString().Trim();
                                }
                            }
                            if (!string.IsNullOrEmpty(rdr["DFVD"].ToString()))
                            {
                                DFVD = rdr["DFVD"].ToString().Trim();
                            }


                            TreeNode foundNode = FindNodeByTextandSEG(treeViewOB.Nodes, FLDD, SEGD);
                            foundNode.Tag = FLDS + "," + PROC + "," + DFVD;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Save Map
        /// </summary>
        /// <param name="TRID"></param>
        private void saveMap(string TRID)
        {
            // move the existing mapping rows for this TRID aside
            try
            {
                string connStr = connectionstr.Text;
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    conn.Open();
                    // Adding 900000 moves the old rows out of this TRID, so the inserts below
                    // start from an empty set; TRID 12 becomes 900012.
                    string sqlDelete = "Update GMAP Set TRID = (900000 + TRID) WHERE TRID = @TRID";
                    SqlCommand cmdDelete = new SqlCommand(sqlDelete, conn);
                    cmdDelete.Parameters.AddWithValue("@TRID", TRID);
                    cmdDelete.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // A failure here returns before any insert, leaving the earlier rows under their
                // original TRID.
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
                return;
            }

            if (treeViewOB.Nodes.Count > 0)
            {
                // The status colour doubles as an error flag. It is set to green first, SaveMaps
                // turns it red on any exception, and the success text is written only if it is
                // still green.
                toolStripStatusLabel1.ForeColor = Color.Green;
                SaveMaps(treeViewOB.Nodes[0], TRID);
                if (toolStripStatusLabel1.ForeColor != Color.Red)
                {
                    toolStripStatusLabel1.Text = "Sucessfully saved translation map.";
                }
            }
            else
            {
                // With an empty outbound tree there is nothing to insert; the old rows have
                // already been moved aside, and the trees are reloaded.
                toolStripStatusLabel1.ForeColor = Color.Green;
                toolStripStatusLabel1.Text = "Sucessfully saved connection points.";
                loadTrees(TRID, toolStripProcess.Items["toolStripProcessGWID"].Text);
            }
        }
        /// <summary>
        /// Inserts one GMAP row for each child whose Tag holds more than ",,", then recurses into
        /// children, so mapped nodes at any depth are saved. Segment nodes have no Tag and plain
        /// fields have ",,", so both are skipped. A Tag of ",,7" still inserts a row holding only
        /// the default 7. Each recursion level opens its own connection.
        /// </summary>
        private void SaveMaps(TreeNode treeNode, string TRID)
        {
            try
            {
                string connStr = connectionstr.Text;
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    conn.Open();
                    foreach (TreeNode tn in treeNode.Nodes)
                    {
                        string SEGS = "";
                        string SEGD = "";
                        string FLDS = "";
                        string FLDD = "";
                        string DFVD = "";
                        string proc = "";
                        string gdst = "";

                        // The Tag must split into at least three parts. Every Tag written in this
                        // form keeps two commas, so tagParts[2] exists.
                        if (tn.Tag != null && tn.Tag.ToString() != (",,"))
                        {
                            string[] tagParts = tn.Tag.ToString().Split(',');
                            // FLDD and SEGD are the field text without the key marker and the
                            // parent's text, the same pair loadMap uses to find the node again.
                            FLDD = tn.Text.Replace(" *** KEY FIELD ***", "");
                            SEGD = tn.Parent.Text;
                            if (tagParts[0] != "")
                            {
                                FLDS = tagParts[0];
                                // The source name is looked up only in the inbound first segment
                                // and its direct fields. SEGS is the text of the found node's
                                // parent.
                                TreeNode foundNode = findIBNodeWithText(tagParts[0]);
                                // A source that resolves to the node named "S1", such as the
                                // placeholder segment of an empty inbound tree, is stored with
                                // GDST "no in value".
                                if (foundNode.Name == "S1")
                                {
                                    gdst = "no in value";
                                }
                                SEGS = foundNode.Parent.Text;
                            }
                            if (tagParts[1] != "")
                            {
                                proc = tagParts[1];
                            }
                            if (tagParts[2] != "")
                            {
                                DFVD = tagParts[2];
                            }
                            // Create and execute Insert SQL.
                            string ins = "INSERT INTO GMAP (TRID, SEGS, FLDS, SEGD, FLDD, DFVD, [PROC],GDST) Values (@TRID, @SEGS, @FLDS, @SEGD, @FLDD, @DFVD, @PROC, @GDST)";
                            SqlCommand cmd = new SqlCommand(ins, conn);
                            cmd.Parameters.AddWithValue("@TRID", TRID);
                            cmd.Parameters.AddWithValue("@SEGS", SEGS);
                            cmd.Parameters.AddWithValue("@FLDS", FLDS);
                            cmd.Parameters.AddWithValue("@SEGD", SEGD);
                            cmd.Parameters.AddWithValue("@FLDD", FLDD);
                            cmd.Parameters.AddWithValue("@DFVD", DFVD);
                            cmd.Parameters.AddWithValue("@PROC", proc);
                            cmd.Parameters.AddWithValue("@GDST", gdst);
                            cmd.ExecuteNonQuery();
                        }
                        // Recursion keeps the same TRID, so nested fields are stored alongside
                        // top-level ones.
                        if (tn.Nodes.Count > 0)
                        {
                            SaveMaps(tn, TRID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Resets every field of the inbound first segment to black, then draws from the outbound
        /// root, which turns the source of the selected mapping red. Any exception, such as one
        /// from a tree with no nodes, ends the paint silently.
        /// </summary>
        private void mapPanel_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                System.Drawing.Graphics g = e.Graphics;

                foreach (TreeNode tn in treeViewIB.Nodes[0].Nodes[0].Nodes)
                {
                    tn.ForeColor = Color.Black;
                }

                MapPaneltreeViewOB_DrawMaps(treeViewOB.Nodes[0], e, g);
                g.Dispose();
            }
            catch { }
        }
        /// <summary>
        /// Draws one line per mapped outbound node. The line runs from the panel's left edge, at
        /// the source's y in the inbound tree, to the right edge, at the node's y in the outbound
        /// tree. The method also sets each node's icon from its Tag. The y values come from each
        /// tree's own node Bounds: 5 pixels below the source's top and 10 below the target's.
        /// </summary>
        private void MapPaneltreeViewOB_DrawMaps(TreeNode treeNode, PaintEventArgs e, System.Drawing.Graphics g)
        {
            try
            {
                // An exception ends only the remaining nodes of this level, because each child
                // call catches its own.
                int nodesY = 0;
                int sY = 0;
                int x = 0;

                System.Drawing.Pen blackPen = new System.Drawing.Pen(Color.Black, 1);
                System.Drawing.Pen redPen = new System.Drawing.Pen(Color.Red, 1);

                System.Drawing.Rectangle rect;
                foreach (TreeNode tn in treeNode.Nodes)
                {
                    if (tn.Tag != null)
                    {
                        if (tn.Tag.ToString() != ",,")
                        {
                            rect = tn.Bounds;
                            Point point = rect.Location;
                            sY = point.Y + 10;

                            string[] tagParts = tn.Tag.ToString().Split(',');
                            TreeNode foundNode;
                            if (tagParts[0] != "")
                            {
                                foundNode = findIBNodeWithText(tagParts[0]);
                                rect = foundNode.Bounds;
                                nodesY = rect.Location.Y + 5;
                                if (tn.IsSelected)
                                {
                                    // The selected outbound node's line is red and its source
                                    // turns red as well; the paint handler reset all sources to
                                    // black before this pass.
                                    g.DrawLine(redPen, x, nodesY, mapPanel.Size.Width, sY);
                                    foundNode.ForeColor = Color.Red;
                                }
                                else
                                {
                                    g.DrawLine(blackPen, x, nodesY, mapPanel.Size.Width, sY);
                                }
                            }
                            // Icons come from the Tag. A script part starting with "S" gives image
                            // 3; with no script, a default gives image 4, and otherwise image 2.
                            // So "MATNR,S42," shows 3, ",,7" shows 4 and "MATNR,," shows 2.
                            if (tagParts[1] != "")
                            {
                                if (tagParts[1].StartsWith("S"))
                                {
                                    tn.ImageIndex = 3;
                                    tn.SelectedImageIndex = 3;
                                }
                            }
                            else if (tagParts[2] != "")
                            {
                                tn.ImageIndex = 4;
                                tn.SelectedImageIndex = 4;
                            }
                            else
                            {
                                tn.ImageIndex = 2;
                                tn.SelectedImageIndex = 2;
                            }
                        }
                        else
                        {
                            // A ",," node goes back to image 0, for example after a map with no
                            // default is deleted.
                            tn.ImageIndex = 0;
                        }
                    }
                    if (tn.Nodes.Count > 0)
                    {
                        MapPaneltreeViewOB_DrawMaps(tn, e, g);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// node finder utils
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private TreeNode findIBNodeWithText(string text)
        {
            // Searches only the first segment under the inbound root and that segment's direct
            // children, by exact text, and returns null for anything else.
            if (treeViewIB.Nodes[0].Nodes[0].Text == text)
            {
                return treeViewIB.Nodes[0].Nodes[0];
            }
            foreach (TreeNode tn in treeViewIB.Nodes[0].Nodes[0].Nodes)
            {
                if (tn.Text == text) return tn;
            }
            return null;
        }
        private TreeNode findOBNodeWithText(string text)
        {
            // Searches only the direct children of the outbound root's first child, by exact text.
            foreach (TreeNode tn in treeViewOB.Nodes[0].Nodes[0].Nodes)
            {
                if (tn.Text == text) return tn;
            }
            return null;
        }
     /// <summary>
     /// Repaints the map so the red highlight follows the new selection.
     /// </summary>
     private void treeViewIB_AfterSelect(object sender, TreeViewEventArgs e)
        {
            mapPanel.Refresh();
        }

        private void treeViewIB_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Value 0 shows the root and 1 the first segment; from 2 up, value minus 2 indexes its
        /// fields. With 5 fields, value 9 gives min(7, 4) = 4, the last field.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {

            if (e.NewValue == 0)
            {
                treeViewIB.Nodes[0].EnsureVisible();
            }
            else if (e.NewValue == 1)
            {
                treeViewIB.Nodes[0].Nodes[0].EnsureVisible();
            }
            else
            {
                // Values above 1 index the fields of the first segment, counting from 2, clamped
                // to the last field as in the outbound handler.
                int p = Math.Min(e.NewValue - 2, treeViewIB.Nodes[0].Nodes[0].Nodes.Count - 1);
                if (p >= 0)
                {
                    treeViewIB.Nodes[0].Nodes[0].Nodes[p].EnsureVisible();
                }
            }

            // Repainting after the scroll redraws the lines at the nodes' new positions.
            mapPanel.Refresh();
        }
        /// <summary>
        /// Uses the same mapping as vScrollBar1_Scroll, but for the outbound tree, whose range came
        /// from the total row count. A value past the fields is clamped to the last field, and a
        /// segment without fields gives p = -1 and no scroll.
        /// </summary>
        private void vScrollBar2_Scroll(object sender, ScrollEventArgs e)
        {

            if (e.NewValue == 0)
            {
                treeViewOB.Nodes[0].EnsureVisible();
            }
            else if (e.NewValue == 1)
            {
                treeViewOB.Nodes[0].Nodes[0].EnsureVisible();
            }
            else
            {

                int p;
                p = e.NewValue - 2;
                if (p >= treeViewOB.Nodes[0].Nodes[0].Nodes.Count)
                {
                    p = treeViewOB.Nodes[0].Nodes[0].Nodes.Count - 1;
                }
                if (p >= 0)
                {
                    treeViewOB.Nodes[0].Nodes[0].Nodes[p].EnsureVisible();
                }
            }

            mapPanel.Refresh();
        }
    
        /// <summary>
        /// Depth-first search in tree order that returns the first node whose Name matches, or
        /// null. A matching node's children are not searched. loadTreeOutFromDB relies on it to
        /// find "S"+PNOD parents.
        /// </summary>
        private TreeNode FindNodeByName(TreeNodeCollection NodesCollection, string Name)
        {
            TreeNode foundTreeNode = null;

            foreach (TreeNode tn in NodesCollection)
            {
                if (tn.Name == Name)
                    foundTreeNode = tn;
                else if (tn.Nodes.Count > 0)
                {
                    foundTreeNode = FindNodeByName(tn.Nodes,Name);
                }
                if (foundTreeNode != null)
                    return foundTreeNode;
            }

            return foundTreeNode;
        }
        /// <summary>
        /// Depth-first search in tree order that returns the first node whose Text matches exactly,
        /// or null.
        /// </summary>
        private TreeNode FindNodeByText(TreeNodeCollection NodesCollection, string Text)
        {
            TreeNode foundTreeNode = null;

            foreach (TreeNode tn in NodesCollection)
            {
                if (tn.Text == Text)
                    foundTreeNode = tn;
                else if (tn.Nodes.Count > 0)
                {
                    foundTreeNode = FindNodeByText(tn.Nodes, Text);
                }
                if (foundTreeNode != null)
                    return foundTreeNode;
            }

            return foundTreeNode;
        }
        /// <summary>
        /// Matches the text with the key marker removed from both sides and the parent's exact
        /// text, so the same field name under two segments resolves to the right one. Segment texts
        /// are compared as they are stored, which matches how SaveMaps writes SEGD.
        /// </summary>
        private TreeNode FindNodeByTextandSEG(TreeNodeCollection NodesCollection, string Text, string SEG)
        {
            TreeNode foundTreeNode = null;

            foreach (TreeNode tn in NodesCollection)
            {
                if (tn.Text.Replace(" *** KEY FIELD ***", "") == Text.Replace(" *** KEY FIELD ***", "") && tn.Parent.Text == SEG)
                    foundTreeNode = tn;
                else if (tn.Nodes.Count > 0)
                {
                    foundTreeNode = FindNodeByTextandSEG(tn.Nodes, Text, SEG);
                }
                if (foundTreeNode != null)
                    return foundTreeNode;
            }

            return foundTreeNode;
        }
        /// <summary>
        /// Returns the Name of every node in pre-order, each parent before its descendants.
        /// </summary>
        private List<String> collectNodes(TreeNodeCollection Nodes)
        {
            List<String> r = new List<String>();
            foreach (TreeNode tn in Nodes)
            {

                r.Add(tn.Name);
                r.AddRange(collectNodes(tn.Nodes));
            }
            return r;
        }

        /// <summary>
        /// Repaints the map so the selected node's line turns red.
        /// </summary>
        private void treeViewOB_AfterSelect(object sender, TreeViewEventArgs e)
        {
            mapPanel.Refresh();
        }

        private void treeViewIB_DragDrop(object sender, DragEventArgs e)
        {
            Point targetPoint = new Point(e.X, e.Y);
            targetPoint = treeViewIB.PointToClient(targetPoint);

            TreeNode targetNode = treeViewIB.GetNodeAt(targetPoint);
        }
        /// <summary>
        /// Selecting on mouse down makes the pressed node the one that is dragged. A clone is sent
        /// as drag data with the Link effect, and a press on empty space starts no drag.
        /// </summary>
        private void treeViewIB_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode NewSelected = treeViewIB.GetNodeAt(e.X, e.Y);
            treeViewIB.SelectedNode = NewSelected;
            if (NewSelected != null)
            {
                treeViewIB.DoDragDrop(NewSelected.Clone(), DragDropEffects.Link);
            }
        }


        #region Drag and Drop Mapper
        /// <summary>
        /// Accepts only TreeNode data and only over a node, selecting that node to show the drop
        /// target. Anywhere else the effect stays None.
        /// </summary>
        private void treeViewOB_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (e.Data.GetData(typeof(TreeNode)) != null)
            {

                Point targetPoint = new Point(e.X, e.Y);
                targetPoint = treeViewOB.PointToClient(targetPoint);

                TreeNode targetNode = treeViewOB.GetNodeAt(targetPoint);
                if (targetNode != null)
                {
                    e.Effect = DragDropEffects.Link;
                    treeViewOB.SelectedNode = targetNode;
                }
            }
        }
        /// <summary>
        /// Stores the dragged inbound node's text as the source part of the target's Tag and drops
        /// any script or default it had, so dropping "MATNR" yields "MATNR,,". The data is the
        /// clone from treeViewIB_MouseDown, and only its Text is used.
        /// </summary>
        private void treeViewOB_DragDrop(object sender, DragEventArgs e)
        {
            Point targetPoint = new Point(e.X, e.Y);
            targetPoint = treeViewOB.PointToClient(targetPoint);

            TreeNode targetNode = treeViewOB.GetNodeAt(targetPoint);

            TreeNode DroppedNode = ((TreeNode)(e.Data.GetData(typeof(TreeNode))));
            targetNode.Tag = DroppedNode.Text + ",,";

            // The repaint draws the new line at once; the database changes only when saveMap runs.
            mapPanel.Refresh();

        }

        #endregion
        /// <summary>
        /// On first show, the script panel is placed to the right of splitContainer2, the form is
        /// widened by 400 and Projects by 450. Later calls only load a different script into the
        /// open panel.
        /// </summary>
        private void showFieldScript(string scriptID)
        {

            if (!pnlScript.Visible)
            {
                Projects.Controls.Add(pnlScript);
                pnlScript.Location = new Point(splitContainer2.Width + 20, 15);
                pnlScript.Visible = true;
                toolStripScript.Visible = true;
                pnlScript.Width = 400;
                this.Size = new Size(this.Width + 400, this.Height);
                Projects.Width = Projects.Width + 450;
            }
            loadScript(scriptID);


        }
        private void hideFieldScript()
        {
            if (pnlScript.Visible)
            {
                pnlScript.Visible = false;
                // Shrinks the form by 450 and leaves the remaining layout to resize_stuff.
                this.Size = new Size(this.Width - 450, this.Height);
                resize_stuff();
            }
        }
        /// <summary>
        /// Selects the clicked outbound node and keeps it in OB_SelectedNode for the context-menu
        /// handlers. It then shows menu items according to the node's Tag. A node without a Tag,
        /// such as a segment, shows none of the mapping items.
        /// </summary>
        private void treeViewOB_MouseUp(object sender, MouseEventArgs e)
        {
            int x, y;
            Point p;

            x = e.X;
            y = e.Y;

            p = new Point(x, y);
            TreeNode clickedNode = treeViewOB.GetNodeAt(p);

            if (clickedNode != null)
            {
                treeViewOB.SelectedNode = clickedNode;
                this.OB_SelectedNode = clickedNode;

                this.toolStripMenuItemDeleteMap.Visible = false;
                this.toolStripMenuItem1.Visible = false;
                this.toolStripMenuItemAddScript.Visible = false;
                this.toolStripTextBoxDefault.Visible = false;
                this.toolStripMenuItemSaveDefault.Visible = false;

                if (clickedNode.Tag != null)
                {
                    this.toolStripTextBoxDefault.Visible = true;
                    this.toolStripMenuItemSaveDefault.Visible = true;
                    string[] s = clickedNode.Tag.ToString().Split(',');
                    // A non-empty default part is copied into the text box for editing.
                    if (s[2] != "")
                    {
                        this.toolStripTextBoxDefault.Text = s[2];
                    }
                    // Delete Map is offered whenever a source is set.
                    if (s[0] != "")
                    {
                        this.toolStripMenuItemDeleteMap.Visible = true;
                    }
                    // With no script part, Add Script is offered and any open script panel is
                    // closed.
                    if (s[1] == "")
                    {
                        this.toolStripMenuItemAddScript.Visible = true;
                        if (pnlScript.Visible)
                        {
                            hideFieldScript();
                            resize_stuff();
                        }
                    }
                    else
                    {
                        this.toolStripMenuItemDeleteMap.Visible = true;
                        this.toolStripMenuItem1.Visible = true;
                        this.toolStripMenuItemAddScript.Visible = false;
                        // The script part is "S" plus the script ID, so dropping the first
                        // character gives the ID; "S42" opens script 42.
                        string l = s[1].Remove(0, 1);
                        if (l.Trim() != "")
                        {
                            showFieldScript(l);
                            resize_stuff();
                        }
                    }
                }

                if (e.Button == MouseButtons.Right)
                {

                    // A right click opens the context menu at the click point inside the tree.
                    this.OBNodeMenuStrip.Show(treeViewOB, p);


                }
            }
        }
        /// <summary>
        /// Reopens the script panel for the stored node's script ID, taken the same way as in
        /// treeViewOB_MouseUp.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (OB_SelectedNode != null)
            {
                string[] s = OB_SelectedNode.Tag.ToString().Split(',');
                if (s[1] != "")
                {
                    string l = s[1].Remove(0, 1);
                    if (l.Trim() != "")
                    {
                        showFieldScript(l);
                    }
                }
            }

        }

        /// <summary>
        /// Rebuilds the Tag with the text box as the default, keeping the source and script;
        /// "MATNR,S42,old" with "X" becomes "MATNR,S42,X". The change stays in memory until saveMap
        /// runs.
        /// </summary>
        private void toolStripMenuItemSaveDefault_Click(object sender, EventArgs e)
        {
            if (OB_SelectedNode != null)
            {
                string[] s = OB_SelectedNode.Tag.ToString().Split(',');
                OB_SelectedNode.Tag = s[0] + "," + s[1] + "," + toolStripTextBoxDefault.Text;
            }
        }
        /// <summary>
        /// Clears the source and script but keeps the default; "MATNR,S42,7" becomes ",,7", which
        /// SaveMaps still stores as a default-only row. Only the node's Tag changes here.
        /// </summary>
        private void toolStripMenuItemDeleteMap_Click(object sender, EventArgs e)
        {
            if (OB_SelectedNode != null)
            {
                string[] s = OB_SelectedNode.Tag.ToString().Split(',');
                OB_SelectedNode.Tag = ",," + s[2];
                mapPanel.Refresh();
            }
        }
        /// <summary>
        /// Creates a script described as "source --&gt; target", for example "MATNR --&gt; FIELD",
        /// and stores "S"+ID as the script part. The whole map is then saved straight away under
        /// the TRID in toolStripTextBoxTRNS_ID.
        /// </summary>
        private void toolStripMenuItemAddScript_Click(object sender, EventArgs e)
        {
            string[] s = OB_SelectedNode.Tag.ToString().Split(',');
            string scriptID = createScript("1", "4", s[0] + " --> " + OB_SelectedNode.Text);
            showFieldScript(scriptID);
            OB_SelectedNode.Tag = s[0] + ",S" + scriptID + "," + s[2];
            saveMap(toolStripTextBoxTRNS_ID.Text);
        }
        private void OBNodeMenuStrip_Opening(object sender, CancelEventArgs e)
        {

        }
        #region IDOC Receiver
        /// <summary>
        /// Entering the tab refreshes both grids.
        /// </summary>
        private void IDOCReceiver_Enter(object sender, EventArgs e)
        {
            this.fillTIDGrid();
            this.fillIDOCsOutGrid();
        }
        #endregion
        #region SAP
        /// <summary>
        /// Builds RFC parameters from the form's text boxes, opens the destination and shows its
        /// system attributes. It then calls STFC_CONNECTION, the standard SAP connection test, with
        /// REQUTEXT. An RFC error is shown and ends the test before "SUCCESS"; other exception
        /// types are not caught here.
        /// </summary>
        private void btnTestSAP_Click(object sender, EventArgs e)
        {
            RfcConfigParameters rfcparms = new RfcConfigParameters();
            rfcparms.Clear();
            rfcparms.Add(RfcConfigParameters.User, this.txtSAPUser.Text);
            rfcparms.Add(RfcConfigParameters.Password, this.txtSAPPwd.Text);
            rfcparms.Add(RfcConfigParameters.Client, this.txtClient.Text);
            rfcparms.Add(RfcConfigParameters.Language, this.txtLang.Text);
            rfcparms.Add(RfcConfigParameters.SystemNumber, this.txtSysNo.Text);
            rfcparms.Add(RfcConfigParameters.AppServerHost, this.txtHost.Text);
            rfcparms.Add(RfcConfigParameters.Name, this.txtSystemID.Text);

            RfcDestination destination;
            IRfcFunction myFunction;
            try
            {
                destination = RfcDestinationManager.GetDestination(rfcparms);
                this.txtMessage.Text = destination.SystemAttributes.ToString();

                myFunction = null;
                myFunction = destination.Repository.CreateFunction("STFC_CONNECTION");
                myFunction.SetValue("REQUTEXT", "Hello SAP");
                myFunction.Invoke(destination);
            }
            catch (RfcBaseException rfcEx)
            {
                MessageBox.Show(rfcEx.Message);
                return;
            }
            string txtDelivery = "SUCCESS";
            MessageBox.Show(txtDelivery);
        }
        /// <summary>
        /// Entering the tab reloads the destination list.
        /// </summary>
        private void SAP_Enter(object sender, EventArgs e)
        {
            FillSAPDest();
        }
        /// <summary>
        /// Loads all SAPD rows into the destination list, showing the SAPD column and using ID as
        /// the value, then selects the first entry. Any failure, such as an empty table, is
        /// swallowed without a message.
        /// </summary>
        private void FillSAPDest()
        {
            try
            {

                if (connectionstr.Text != "")
                {
                    string connStr = connectionstr.Text;

                    DataTable dt = new DataTable();

                    using (SqlConnection conn = new SqlConnection(connStr))
                    {
                        using (SqlDataAdapter sda = new SqlDataAdapter("SELECT * FROM SAPD", conn))
                        {
                            sda.Fill(dt);
                        }
                    }

                    listBoxSAPDest.DataSource = new BindingSource(dt, null);
                    listBoxSAPDest.DisplayMember = "SAPD";
                    listBoxSAPDest.ValueMember = "ID";
                    listBoxSAPDest.SelectedIndex = 0;
                }
                else
                {
                    MessageBox.Show("Please Select a server!");
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reloads the chosen destination by the first column of the bound row, used as its ID, and
        /// copies the row's fields into the SAP text boxes. Errors are swallowed.
        /// </summary>
        private void listBoxSAPDest_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string connStr = connectionstr.Text;
                string selected = ((DataRowView)listBoxSAPDest.SelectedItem).Row.ItemArray[0].ToString();
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    conn.Open();
                    SqlDataReader rdr = null;
                    SqlCommand cmd = new SqlCommand("SELECT * FROM SAPD where ID = @ID", conn);
                    cmd.Parameters.AddWithValue("@ID", selected);

                    rdr = cmd.ExecuteReader();
                    rdr.Read();
                    this.txtSAPUser.Text = rdr["SAPU"].ToString().Trim();
                    // A stored password longer than 12 characters is hex-decoded and decrypted
                    // through Security; a shorter one is shown as stored.
                    if (rdr["SAPP"].ToString().Length > 12)
                    {
                        this.txtSAPPwd.Text = Security.Decrypt(Security.Hex2String(rdr["SAPP"].ToString().Trim()), "PassPhrasePlaceholder", "SaltPlaceholder", "SHA1", 2, "IVPLACEHOLDER000", 256);
                    }
                    else
                    {
                        this.txtSAPPwd.Text = rdr["SAPP"].ToString();
                    }
                    this.txtSystemID.Text = rdr["SAPD"].ToString().Trim();
                    this.txtHost.Text = rdr["HOST"].ToString().Trim();
                    this.txtSysNo.Text = rdr["SYSN"].ToString().Trim();
                    this.txtClient.Text = rdr["CLNT"].ToString().Trim();
                    this.txtLang.Text = rdr["LANG"].ToString().Trim();
                }
            }
            catch
            {
            }

        }
        #endregion
    }
}
