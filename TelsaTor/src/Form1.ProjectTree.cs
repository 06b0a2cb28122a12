/*
 * Builds and edits a WinForms tree for one project read from SQL Server. The tree shows the
 * project, its dataflows ordered by seq, and under each dataflow an inbound, a gateway and an
 * outbound branch. fillProjectTreeView drives the build: for each dataflow row it calls fillIBF
 * and fillOBF for CPNT rows flagged IO 'I' or 'O', and fillGW for top-level PRCS rows, which
 * recurses through fillGWChildProcesses for nested processes. Each node's Tag is a three-letter
 * kind followed by a row ID, and treeView1_AfterLabelEdit reads that prefix to decide which table
 * and column a renamed label is written to. Each fill method opens its own connection from the
 * connectionstr text box, so nested queries can run while the caller's reader is still open.
 * loadToolStripProcess fills the process toolstrip from one PRCS row, and two splitter handlers
 * resize controls.
 */
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Messaging;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net.Mail;
using System.Reflection;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Xml.Serialization; 


namespace TelsaTor
{
    public partial class Form1 : Form
    {
        //CUSTOM FUNCTIONS =============================================================================

        /*==================================================================================
        PROJECT
        ================================================================================*/
        private void fillProjectTreeView(string ProjID)
        {
            // Rebuilds the tree from scratch for one project. Clearing first means a second call
            // replaces the previous project instead of adding a second root. ProjID is bound as a
            // parameter, not spliced into the SQL text.
            treeView1.Nodes.Clear();
            string connectionString;
            // The connection string is read from the connectionstr text box on each call, so a
            // change to that box takes effect on the next rebuild.
            connectionString = connectionstr.Text;
            SqlConnection conn = new SqlConnection(connectionString);
            SqlDataReader rdr;
            SqlCommand cmd = new SqlCommand();

            conn.Open();

            cmd.CommandType = CommandType.Text;
            cmd.Connection = conn;

            /*-------------------
            PROJ
            -----------------*/
            cmd.CommandText = "SELECT PNAM FROM PROJ where ID = @ID";
            // This @ID parameter stays in cmd.Parameters and is reused by the DTFL query below,
            // which is why that query needs no second AddWithValue.
            cmd.Parameters.AddWithValue("@ID", ProjID);

            // The first reader only yields the project name. If several PROJ rows share the ID,
            // each becomes its own root node, and the dataflows below all hang under the first
            // one.
            using (rdr = cmd.ExecuteReader())
            {
                while (rdr.Read())
                {
                    TreeNode TN = new TreeNode(rdr["PNAM"].ToString());
                    // The Tag is the kind prefix plus the project ID, e.g. ID 12 gives "PRO12";
                    // treeView1_AfterLabelEdit splits it back apart at three characters.
                    TN.Tag = "PRO" + ProjID;
                    TN.ImageIndex = 3;
                    treeView1.Nodes.Add(TN);
                }
            }

            /*-------------------
            GATEWAYS
            -----------------*/
            cmd.CommandText = "SELECT * FROM DTFL where PRID = @ID" + " " + "Order by seq";

            // Reusing the same command with new CommandText works because the previous reader was
            // disposed by its using block. Unless the connection string enables MARS, a
            // SqlConnection carries only one open reader at a time.
            using (rdr = cmd.ExecuteReader())
            {
                while (rdr.Read())
                {
                    string nodeProjectID;
                    // This holds the DTFL row's own ID, which the inbound, gateway and outbound
                    // branches pass on as their GWID key.
                    nodeProjectID = rdr["ID"].ToString();

                    /*-------------------
                    DATAFLOW
                    -----------------*/

                    TreeNode DFLNODE = new TreeNode(rdr["DNAM"].ToString());
                    // Concatenating the column value uses its string form, so this tag carries the
                    // same number as nodeProjectID, e.g. "DFL7" for DTFL ID 7.
                    DFLNODE.Tag = "DFL" + rdr["ID"];
                    DFLNODE.ImageIndex = 3;
                    // Nodes[0] is the project node from the PROJ query, so this step expects that
                    // query to have returned a row; every dataflow hangs under that single root.
                    treeView1.Nodes[0].Nodes.Add(DFLNODE);


                    TreeNode TNIN = new TreeNode("Inbound");
                    // The inbound, gateway and outbound nodes all carry the dataflow ID after
                    // their prefix, e.g. IBF7, GWF7 and OBF7. treeView1_AfterLabelEdit has no case
                    // for these prefixes, so its default cancels any rename of them.
                    TNIN.Tag = "IBF" + nodeProjectID;
                    TNIN.ImageIndex = 6;
                    DFLNODE.Nodes.Add(TNIN);
                    // fillIBF opens its own connection because this method's reader is still open
                    // while the loop runs; issuing that query on conn would need a second active
                    // reader.
                    this.fillIBF(nodeProjectID, TNIN);

                    // The gateway node's text shows the dataflow ID, e.g. "Gateway 7". The three
                    // branches are added as inbound, gateway, outbound, and that is the order they
                    // display in.
                    TreeNode TNGW = new TreeNode("Gateway " + nodeProjectID);
                    TNGW.Tag = "GWF" + nodeProjectID;
                    TNGW.ImageIndex = 6;
                    DFLNODE.Nodes.Add(TNGW);
                    this.fillGW(nodeProjectID, TNGW);

                    TreeNode TNOUT = new TreeNode("Outbound");
                    TNOUT.Tag = "OBF" + nodeProjectID;
                    TNOUT.ImageIndex = 6;
                    DFLNODE.Nodes.Add(TNOUT);
                    this.fillOBF(nodeProjectID, TNOUT);

                }
            }

            // The nested fill methods have already closed their own connections by this point;
            // this releases the one that read PROJ and DTFL.
            conn.Close();
            // ExpandAll opens every branch, and setting TopNode afterwards scrolls the view back
            // so the project node sits at the top.
            treeView1.ExpandAll();
            treeView1.TopNode = treeView1.Nodes[0];
        }
        /*-------------------
        IBF
        -----------------*/
        private void fillIBF(string GWID, TreeNode treenode)
        {
            // TNIBF holds the node that content rows attach to. Every case of the location switch,
            // default included, reassigns it, so a row never attaches to the previous row's node.
            TreeNode TNIBF = null;
            TreeNode TNIBFC = null;
            string connectionString;
            connectionString = connectionstr.Text;
            SqlConnection conn = new SqlConnection(connectionString);
            SqlDataReader rdr;
            SqlCommand cmd = new SqlCommand();

            conn.Open();

            cmd.CommandType = CommandType.Text;
            cmd.Connection = conn;

            // Only rows flagged IO 'I' are read here, and fillOBF runs the same query for 'O'. A
            // CPNT row with any other IO value appears in neither branch.
            cmd.CommandText = "SELECT * FROM CPNT where GWID = @GWID" + " " + "and IO = 'I'";
            cmd.Parameters.AddWithValue("@GWID", GWID);

            using (rdr = cmd.ExecuteReader())
            {
                while (rdr.Read())
                {
                    // LTYP picks the location label. For example, LTYP "5" with CLOC "  /in  "
                    // shows "SFTP File Location: /in" because of the trim, while types 1 and 2
                    // show CLOC untrimmed and type 4 shows CNAM instead.
                    switch (rdr["LTYP"].ToString())
                    {
                        case "1":
                            TNIBF = new TreeNode("Local Location: " + rdr["CLOC"].ToString());
                            // The location and content nodes of one row share the CPNT ID and
                            // differ only by the IBL and IBT prefixes. The label editor has no
                            // case for either prefix, so inbound items cannot be renamed.
                            TNIBF.Tag = "IBL" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNIBF);
                            break;

                        case "2":
                            TNIBF = new TreeNode("SAP Destination: " + rdr["CLOC"].ToString());
                            TNIBF.Tag = "IBL" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNIBF);
                            break;

                        case "4":
                            TNIBF = new TreeNode("DB Connection: " + rdr["CNAM"].ToString());
                            TNIBF.Tag = "IBL" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNIBF);
                            break;

                        case "5":
                            TNIBF = new TreeNode("SFTP File Location: " + rdr["CLOC"].ToString().Trim());
                            TNIBF.Tag = "IBL" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNIBF);
                            break;
						case "17":
							TNIBF = new TreeNode("HTTP API Service: " + rdr["CLOC"].ToString().Trim());
							TNIBF.Tag = "IBL" + rdr["ID"].ToString();
							treenode.Nodes.Add(TNIBF);
							break;
						default:
                            TNIBF = treenode;
                            break;
                    }

                    // The content node attaches to TNIBF, the location node set by the switch
                    // above. An LTYP that matches no case hangs the content node directly under
                    // the inbound node.
                    switch (rdr["CTYP"].ToString())
                    {
                        case "1":
                            TNIBFC = new TreeNode("XML Document: " + rdr["DSCR"].ToString());
                            TNIBFC.Tag = "IBT" + rdr["ID"].ToString();
                            TNIBF.Nodes.Add(TNIBFC);
                            break;

                        case "3":
                            TNIBFC = new TreeNode("Fixed Length: " + rdr["DSCR"].ToString().Trim());
                            TNIBFC.Tag = "IBT" + rdr["ID"].ToString();
                            TNIBF.Nodes.Add(TNIBFC);
                            break;

                        case "4":
                            TNIBFC = new TreeNode("Delimited: " + rdr["DSCR"].ToString().Trim());
                            TNIBFC.Tag = "IBT" + rdr["ID"].ToString();
                            TNIBF.Nodes.Add(TNIBFC);
                            break;

                        case "17":
                            TNIBFC = new TreeNode("REST JSON API: " + rdr["DSCR"].ToString().Trim());
                            TNIBFC.Tag = "IBT" + rdr["ID"].ToString();
                            TNIBF.Nodes.Add(TNIBFC);
                            break;
                        // An unmatched CTYP adds no content node, so a matched location can appear
                        // with no child.
                        default:
                            break;
                    }

                }
            }
            // The reader was already disposed by the using block; closing hands control back to
            // fillProjectTreeView's loop with no connection left open here.
            conn.Close();
        }

        /*-------------------
        OBF
        -----------------*/
        private void fillOBF(string GWID, TreeNode treenode)
        {
            // As in fillIBF, the location switch sets TNOBF on every row before the content switch
            // uses it. Its default case points TNOBF at the outbound branch itself, so the content
            // node then attaches there directly.
            TreeNode TNOBF = null;
            TreeNode TNOBFC = null;
            string connectionString;
            connectionString = connectionstr.Text;
            SqlConnection conn = new SqlConnection(connectionString);
            SqlDataReader rdr;
            SqlCommand cmd = new SqlCommand();

            conn.Open();

            cmd.CommandType = CommandType.Text;
            cmd.Connection = conn;

            // Same table and GWID key as fillIBF, but restricted to outbound rows.
            cmd.CommandText = "SELECT * FROM CPNT where GWID = @GWID" + " " + "and IO = 'O'";
            cmd.Parameters.AddWithValue("@GWID", GWID);

            using (rdr = cmd.ExecuteReader())
            {
                while (rdr.Read())
                {
                    // Outbound location types add 15 and 20 to the inbound set. Types 2 and 20
                    // produce the same "SAP Destination" label and image 25, and that label text
                    // is what treeView1_AfterLabelEdit checks before it allows an OBL rename.
                    switch (rdr["LTYP"].ToString())
                    {
                        case "1":
                            TNOBF = new TreeNode("Local File Location: " + rdr["CLOC"].ToString().Trim());
                            // OBL tags carry the CPNT ID. A confirmed rename of an SAP Destination
                            // node writes the new text to CPNT.CLOC for that ID.
                            TNOBF.Tag = "OBL" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNOBF);
                            break;

                        case "2":
                            TNOBF = new TreeNode("SAP Destination: " + rdr["CLOC"].ToString().Trim());
                            TNOBF.Tag = "OBL" + rdr["ID"].ToString();
                            TNOBF.ImageIndex = 25;
                            treenode.Nodes.Add(TNOBF);
                            break;

                        case "4":
                            TNOBF = new TreeNode("ODBC Connection: " + rdr["CNAM"].ToString().Trim());
                            TNOBF.Tag = "OBL" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNOBF);
                            break;

                        case "5":
                            TNOBF = new TreeNode("SFTP File Location: " + rdr["CLOC"].ToString().Trim());
                            TNOBF.Tag = "OBL" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNOBF);
                            break;

                        case "15":
                            TNOBF = new TreeNode("Kronos Server: " + rdr["CLOC"].ToString().Trim());
                            TNOBF.Tag = "OBL" + rdr["ID"].ToString();
                            TNOBF.ImageIndex = 26;
                            treenode.Nodes.Add(TNOBF);
                            break;

                        case "17":
                            TNOBF = new TreeNode("HTTP API Service: " + rdr["CLOC"].ToString().Trim());
                            TNOBF.Tag = "OBL" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNOBF);
                            break;

                        case "20":
                            TNOBF = new TreeNode("SAP Destination: " + rdr["CLOC"].ToString().Trim());
                            TNOBF.Tag = "OBL" + rdr["ID"].ToString();
                            TNOBF.ImageIndex = 25;
                            treenode.Nodes.Add(TNOBF);
                            break;

                        default:
                            TNOBF = treenode;
                            break;
                    }

                    // Content labels here read CNAM for types 1, 3 and 4, and DSCR for types 2,
                    // 15, 16 and 17. This matters when editing, because only the type 16 label is
                    // written back, and it goes to CPNT.DSCR.
                    switch (rdr["CTYP"].ToString())
                    {
                        case "1":
                            TNOBFC = new TreeNode("XML: " + rdr["CNAM"].ToString().Trim());
                            TNOBFC.Tag = "OBT" + rdr["ID"].ToString();
                            TNOBF.Nodes.Add(TNOBFC);
                            break;

                        case "2":
                            TNOBFC = new TreeNode("SAP BAPI: " + rdr["DSCR"].ToString().Trim());
                            TNOBFC.Tag = "OBT" + rdr["ID"].ToString();
                            TNOBF.ImageIndex = 25;
                            TNOBF.Nodes.Add(TNOBFC);
                            break;

                        case "3":
                            TNOBFC = new TreeNode("Fixed Length: " + rdr["CNAM"].ToString().Trim());
                            TNOBFC.Tag = "OBT" + rdr["ID"].ToString();
                            TNOBF.Nodes.Add(TNOBFC);
                            break;

                        case "4":
                            TNOBFC = new TreeNode("Delimited: " + rdr["CNAM"].ToString().Trim());
                            TNOBFC.Tag = "OBT" + rdr["ID"].ToString();
                            TNOBF.Nodes.Add(TNOBFC);
                            break;

                        case "15":
                            TNOBFC = new TreeNode("Kronos WFA API: " + rdr["DSCR"].ToString().Trim());
                            TNOBFC.Tag = "OBT" + rdr["ID"].ToString();
                            TNOBFC.ImageIndex = 26;
                            TNOBF.Nodes.Add(TNOBFC);
                            break;

                        case "16":
                            // treeView1_AfterLabelEdit looks for the "SAP IDOC Upload" prefix. Its
                            // OBT case strips the prefix and stores the rest as CPNT.DSCR, which
                            // is the field shown here.
                            TNOBFC = new TreeNode("SAP IDOC Upload: " + rdr["DSCR"].ToString().Trim());
                            TNOBFC.Tag = "OBT" + rdr["ID"].ToString();
                            TNOBFC.ImageIndex = 25;
                            TNOBF.Nodes.Add(TNOBFC);
                            break;

                        case "17":
                            TNOBFC = new TreeNode("REST JSON API: " + rdr["DSCR"].ToString().Trim());
                            TNOBFC.Tag = "OBT" + rdr["ID"].ToString();
                            TNOBF.Nodes.Add(TNOBFC);
                            break;
                        // Unknown content types add nothing.
                        default:
                            break;
                    }

                }
            }
            // Reader and connection are both finished here, so fillProjectTreeView's loop moves to
            // the next dataflow with this connection closed.
            conn.Close();
        }

        /*-------------------
        GW
        -----------------*/
        private void fillGW(string GWID, TreeNode treenode)
        {
            // TNGW is non-null after every row because the default case also creates a node, so
            // the recursive call below always has a parent to attach to.
            TreeNode TNGW = null;
            string connectionString;
            connectionString = connectionstr.Text;
            SqlConnection conn = new SqlConnection(connectionString);
            SqlDataReader rdr;
            SqlCommand cmd = new SqlCommand();

            conn.Open();

            cmd.CommandType = CommandType.Text;
            cmd.Connection = conn;

            // PCID = 0 selects processes with no parent. fillGWChildProcesses adds their children,
            // found where PCID equals a parent's ID. Rows come back ordered by seq, so that column
            // sets the display order.
            cmd.CommandText = "SELECT * FROM PRCS where GWID = @GWID" + " " + "and PCID = 0 order by seq";
            cmd.Parameters.AddWithValue("@GWID", GWID);

            using (rdr = cmd.ExecuteReader())
            {
                while (rdr.Read())
                {
                    // PTYP selects a label prefix and sometimes an image, and the label is prefix
                    // plus DSCR, e.g. PTYP "2" with DSCR "Load" shows "Script: Load".
                    // treeView1_AfterLabelEdit strips these same prefixes before saving a PRC
                    // rename.
                    switch (rdr["PTYP"].ToString())
                    {
                        case "1":
                            TNGW = new TreeNode("Translation Map: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            TNGW.ImageIndex = 27;
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "2":
                            TNGW = new TreeNode("Script: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            TNGW.ImageIndex = 14;
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "5":
                            TNGW = new TreeNode("Trigger: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            TNGW.ImageIndex = 2;
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "7":
                            TNGW = new TreeNode("PM Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            TNGW.ImageIndex = 25;
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "8":
                            TNGW = new TreeNode("PP Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            TNGW.ImageIndex = 25;
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "9":
                            TNGW = new TreeNode("CATS Insert Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            TNGW.ImageIndex = 25;
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "10":
                            TNGW = new TreeNode("Clock Initialization Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "11":
                            TNGW = new TreeNode("Clock Collect Module (400 Series): " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "12":
                            TNGW = new TreeNode("Clock Com Check Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "13":
                            TNGW = new TreeNode("Simulated Clock Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "16":
                            TNGW = new TreeNode("SAP Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            TNGW.ImageIndex = 25;
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "17":
                            TNGW = new TreeNode("Clock Update Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "18":
                            // Type 18 has a case only at this top level. In fillGWChildProcesses
                            // it falls to the default and shows DSCR alone.
                            TNGW = new TreeNode("Acuity Punch Capture: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "20":
                            TNGW = new TreeNode("Kronos Workforce Ready Punch API: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "21":
                            TNGW = new TreeNode("Kronos Workforce Ready Employee API: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "22":
                            TNGW = new TreeNode("Clock Time Set Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "25":
                            TNGW = new TreeNode("Timesheet Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "30":
                            TNGW = new TreeNode("INFOR Punch API: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "31":
                            TNGW = new TreeNode("INFOR Employee API: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "32":
                            TNGW = new TreeNode("PeopleSoft Punch API: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        default:
                            // Unlisted types show the bare DSCR with no prefix, so a rename of
                            // such a node saves the text exactly as typed, apart from any listed
                            // prefix it happens to contain.
                            TNGW = new TreeNode(rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;
                    }

                    // The recursion runs while this reader is still open, so each level of nesting
                    // holds its own open connection until its loop finishes.
                    this.fillGWChildProcesses(rdr["ID"].ToString(), TNGW);

                }
            }
            conn.Close();
        }

        /// <summary>
        /// Adds every PRCS row whose PCID is the given process ID under that process's node, then
        /// recurses on each child, so the tree's depth follows the PCID chain. Recursion stops at a
        /// process that no row names as its parent. Unlike fillGW, this query has no GWID filter;
        /// the parent ID alone selects the rows.
        /// </summary>
        private void fillGWChildProcesses(string PCID, TreeNode treenode)
        {
            TreeNode TNGW = null;
            string connectionString;
            connectionString = connectionstr.Text;
            SqlConnection conn = new SqlConnection(connectionString);
            SqlDataReader rdr;
            SqlCommand cmd = new SqlCommand();

            conn.Open();

            cmd.CommandType = CommandType.Text;
            cmd.Connection = conn;

            cmd.CommandText = "SELECT * FROM PRCS where PCID = @PCID" + " " + "order by seq";
            cmd.Parameters.AddWithValue("@PCID", PCID);

            using (rdr = cmd.ExecuteReader())
            {
                while (rdr.Read())
                {
                    switch (rdr["PTYP"].ToString())
                    {
                        case "1":
                            TNGW = new TreeNode("Translation Map: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            TNGW.ImageIndex = 27;
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "2":
                            TNGW = new TreeNode("Script: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            TNGW.ImageIndex = 14;
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "5":
                            TNGW = new TreeNode("Trigger: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            TNGW.ImageIndex = 2;
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "7":
                            TNGW = new TreeNode("PM Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            TNGW.ImageIndex = 25;
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "8":
                            TNGW = new TreeNode("PP Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            TNGW.ImageIndex = 25;
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "9":
                            TNGW = new TreeNode("CATS Insert Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            TNGW.ImageIndex = 25;
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "10":
                            TNGW = new TreeNode("Clock Initialization Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "11":
                            TNGW = new TreeNode("Clock Collect Module (400 Series): " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "12":
                            TNGW = new TreeNode("Clock Com Check Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "13":
                            TNGW = new TreeNode("Simulated Clock Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        // Type 15 is labelled only at this nested level. A top-level row of type
                        // 15 in fillGW falls to that method's default and shows DSCR alone.
                        case "15":
                            TNGW = new TreeNode("Process Error Handler: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            TNGW.ImageIndex = 24;
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "16":
                            TNGW = new TreeNode("SAP Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            TNGW.ImageIndex = 25;
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "17":
                            TNGW = new TreeNode("Clock Update Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "20":
                            TNGW = new TreeNode("Kronos Workforce Ready Punch API: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "21":
                            TNGW = new TreeNode("Kronos Workforce Ready Employee API: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "25":
                            TNGW = new TreeNode("Timesheet Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "22":
                            TNGW = new TreeNode("Clock Time Set Module: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "30":
                            TNGW = new TreeNode("INFOR Punch API: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "31":
                            TNGW = new TreeNode("INFOR Employee API: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        case "32":
                            TNGW = new TreeNode("PeopleSoft Punch API: " + rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;

                        default:
                            TNGW = new TreeNode(rdr["DSCR"].ToString());
                            TNGW.Tag = "PRC" + rdr["ID"].ToString();
                            treenode.Nodes.Add(TNGW);
                            break;
                    }

                    // Each child becomes the parent for the next level. For example, top-level
                    // process 40 with child 41, whose own child is 42, gives the chain 40 > 41 >
                    // 42, with one connection opened per level.
                    this.fillGWChildProcesses(rdr["ID"].ToString(), TNGW);

                }
            }
            // Deeper levels have already closed their connections, so connections unwind in
            // reverse order of opening.
            conn.Close();
        }

        /*------------------------
        Tag Munger
        ----------------------*/
        private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            /*-----------------------
            START
            ---------------------*/

            //return if no change requested
            if (e.Label == null)
            {
                // A null Label means the edit ended without new text, so there is nothing to
                // compare or save.
                return;
            }
            string newlabel = e.Label;

            // An edit that leaves the text unchanged returns early, so no dialog appears and
            // nothing is written.
            if (newlabel == e.Node.Text)
            {
                return;
            }
            // "Script: " is stripped before the tag switch, so it comes off for every kind of
            // node; e.g. renaming a project to "Script: Demo" saves "Demo".
            newlabel = newlabel.Replace("Script: ", "");

            string message = "";
            string caption = "PDC Gateway Server";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result;

            // The first three characters of the Tag name the kind of row and the rest is its ID,
            // e.g. "PRC105" splits into "PRC" and "105". Each node built in this file has a tag of
            // this shape.
            switch (e.Node.Tag.ToString().Substring(0, 3))
            {
                case "PRO":
                    string PROVALUE = e.Node.Tag.ToString().Remove(0, 3);
                    message = "Do you want to rename this Project?";
                    result = MessageBox.Show(message, caption, buttons);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Only a Yes answer writes. On No the edit is not cancelled, so the tree
                        // keeps showing the new text until the next rebuild.
                        updatePROJ_PNAM(PROVALUE, newlabel);
                        FillProjects();
                    }
                    break;

                case "OBT":
                    string OBTVALUE = e.Node.Tag.ToString().Remove(0, 3);
                    // Only nodes whose edited text still contains "SAP IDOC Upload" reach the
                    // dialog. Any other outbound content edit gets no dialog and no write, and the
                    // edit is not cancelled.
                    if (newlabel.Contains("SAP IDOC Upload"))
                    {
                        message = "Do you want to change the Message Type?";
                        result = MessageBox.Show(message, caption, buttons);
                        if (result == System.Windows.Forms.DialogResult.Yes)
                        {
                            // Removing the prefix leaves just the message type, e.g. "SAP IDOC
                            // Upload: ABC01" becomes "ABC01", which fillOBF then reads back from
                            // DSCR.
                            newlabel = newlabel.Replace("SAP IDOC Upload: ", "");
                            string connectionString;
                            connectionString = connectionstr.Text;
                            // The using block disposes the connection once the update has run,
                            // which also closes it.
                            using (SqlConnection conn = new SqlConnection(connectionString))
                            {
                                conn.Open();
                                var cmd = conn.CreateCommand();
                                string UpdateCmd = "UPDATE CPNT SET DSCR = @DSCR WHERE ID = @ID ";
                                cmd.CommandText = UpdateCmd;
                                cmd.Parameters.AddWithValue("@ID", OBTVALUE);
                                cmd.Parameters.AddWithValue("@DSCR", newlabel);
                                cmd.ExecuteNonQuery();
                            }

                        }
                    }
                    break;

                case "OBL":
                    string OBLVALUE = e.Node.Tag.ToString().Remove(0, 3);
                    // Only location labels built from LTYP 2 or 20 contain "SAP Destination", so
                    // those are the only outbound locations written from here. The new text goes
                    // to CLOC, the field fillOBF shows for them.
                    if (newlabel.Contains("SAP Destination"))
                    {
                        message = "Do you want to change the Destination (Or File Location)?";
                        result = MessageBox.Show(message, caption, buttons);
                        if (result == System.Windows.Forms.DialogResult.Yes)
                        {
                            newlabel = newlabel.Replace("SAP Destination: ", "");
                            string connectionString;
                            connectionString = connectionstr.Text;
                            using (SqlConnection conn = new SqlConnection(connectionString))
                            {
                                conn.Open();
                                var cmd = conn.CreateCommand();
                                string UpdateCmd = "UPDATE CPNT SET CLOC = @CLOC WHERE ID = @ID ";
                                cmd.CommandText = UpdateCmd;
                                cmd.Parameters.AddWithValue("@ID", OBLVALUE);
                                cmd.Parameters.AddWithValue("@CLOC", newlabel);
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                    break;

                case "DFL":
                    // The ID after DFL is the DTFL row ID, the same one fillProjectTreeView put in
                    // the tag. The new label goes to updateDTFL_DNAM with the prefix already
                    // stripped.
                    string DSCRVALUE = e.Node.Tag.ToString().Remove(0, 3);
                    message = "Do you want to rename this Interface?";
                    result = MessageBox.Show(message, caption, buttons);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        updateDTFL_DNAM(DSCRVALUE, newlabel);
                        FillProjects();
                    }
                    break;

                case "PRC":
                    // The ID after PRC is the PRCS row ID, for top-level and nested processes
                    // alike.
                    string PRCVALUE = e.Node.Tag.ToString().Remove(0, 3);
                    message = "Do you want to rename this Process?";
                    result = MessageBox.Show(message, caption, buttons);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Tree labels carry a display prefix that is not part of the stored DSCR,
                        // so the known prefixes are removed before saving. A prefix not listed
                        // here stays in the saved text. Replace also
                        // strips the phrase if it appears in the middle of the label.
                        newlabel = newlabel.Replace("Script: ", "");
                        newlabel = newlabel.Replace("Translation Map: ", "");
                        newlabel = newlabel.Replace("Trigger: ", "");
                        newlabel = newlabel.Replace("PP Module: ", "");
                        newlabel = newlabel.Replace("PM Module: ", "");
                        // This does not match the "Clock Collect Module (400 Series): " label,
                        // because the bracketed text sits before the colon; the loop below removes
                        // that longer form.
                        newlabel = newlabel.Replace("Clock Collect Module: ", "");
                        // Each prefix is removed in array order. The list matches the label
                        // prefixes that fillGW and fillGWChildProcesses produce, e.g. "INFOR Punch
                        // API: Site A" is saved as "Site A".
                        foreach (string prefix in new string[] { "Clock Collect Module (400 Series): ", "CATS Insert Module: ", "Clock Initialization Module: ", "Clock Com Check Module: ", "Simulated Clock Module: ", "Process Error Handler: ", "SAP Module: ", "Clock Update Module: ", "Acuity Punch Capture: ", "Kronos Workforce Ready Punch API: ", "Kronos Workforce Ready Employee API: ", "Clock Time Set Module: ", "Timesheet Module: ", "INFOR Punch API: ", "INFOR Employee API: ", "PeopleSoft Punch API: " })
                            newlabel = newlabel.Replace(prefix, "");
                        string connectionString;
                        connectionString = connectionstr.Text;
                        using (SqlConnection conn = new SqlConnection(connectionString))
                        {
                            conn.Open();
                            var cmd = conn.CreateCommand();
                            // The WHERE clause matches on ID, bound from @PRID, so only rows with
                            // that ID change.
                            string UpdateCmd = "UPDATE PRCS SET DSCR = @DSCR WHERE ID = @PRID ";
                            cmd.CommandText = UpdateCmd;
                            cmd.Parameters.AddWithValue("@PRID", PRCVALUE);
                            cmd.Parameters.AddWithValue("@DSCR", newlabel);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    break;
                default:
                    // Any other prefix (IBF, GWF, OBF, IBL, IBT) cancels the edit, which puts the
                    // node's previous text back.
                    e.CancelEdit = true;
                    MessageBox.Show("Rename not allowed for this item");
                    break;
            }
        }


        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Both controls are set 45 pixels narrower than their panels, e.g. a 300-pixel Panel1
            // gives a 255-pixel project list.
            listboxProjects.Width = splitContainer1.Panel1.Width - 45;
            treeView1.Width = splitContainer1.Panel2.Width - 45;
        }

        private void splitContainer2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Sizing after the second splitter moves is left entirely to resize_stuff.
            resize_stuff();
            return;
        }

        private void loadToolStripProcess(string PRID)
        {
            // The ID is shown before the query runs. An ID with no PRCS row still appears, while
            // the other fields keep whatever the previously loaded process left in them.
            toolStripProcess.Items["toolStripProcessID"].Text = PRID;

            string connectionString;
            connectionString = connectionstr.Text;
            SqlConnection conn = new SqlConnection(connectionString);
            SqlDataReader rdr;
            SqlCommand cmd = new SqlCommand();

            conn.Open();

            cmd.CommandType = CommandType.Text;
            cmd.Connection = conn;

            cmd.CommandText = "SELECT * FROM PRCS where ID = @ID";
            cmd.Parameters.AddWithValue("@ID", PRID);

            using (rdr = cmd.ExecuteReader())
            {
                while (rdr.Read())
                {
                    // ENBL is trimmed before the comparison, so "T " counts as enabled. Any other
                    // value, including an empty or null column, shows Disabled.
                    switch (rdr["ENBL"].ToString().Trim())
                    {
                        case "T":
                            toolStripProcess.Items["toolStripProcessToggleButton"].Text = "Enabled";
                            break;
                        default:
                            toolStripProcess.Items["toolStripProcessToggleButton"].Text = "Disabled";
                            break;
                    }
                    // DSCR, RSLT and GWID are trimmed before display so any trailing padding does
                    // not appear in the text boxes.
                    toolStripProcess.Items["toolStripTextBoxProcessDSCR"].Text = rdr["DSCR"].ToString().Trim();
                    toolStripProcess.Items["toolStripTextBoxProcessRSLT"].Text = rdr["RSLT"].ToString().Trim();
                    toolStripProcess.Items["toolStripProcessGWID"].Text = rdr["GWID"].ToString().Trim();

                    // The combo uses its own names rather than the tree prefixes, e.g. PTYP 7
                    // shows "SAP PM Module" here but "PM Module" in the tree. Types with no case,
                    // such as 18, 20, 21, 22, 25, 30, 31 and 32, leave the combo text unchanged
                    // from the last process loaded.
                    switch (rdr["PTYP"].ToString().Trim())
                    {
                        case "1":
                            toolStripProcess.Items["toolStripComboBoxPTYP"].Text = "Translation Map";
                            break;

                        case "2":
                            toolStripProcess.Items["toolStripComboBoxPTYP"].Text = "Script";
                            break;

                        case "5":
                            toolStripProcess.Items["toolStripComboBoxPTYP"].Text = "Trigger";
                            break;

                        case "7":
                            toolStripProcess.Items["toolStripComboBoxPTYP"].Text = "SAP PM Module";
                            break;

                        case "8":
                            toolStripProcess.Items["toolStripComboBoxPTYP"].Text = "SAP PP Module";
                            break;

                        case "9":
                            toolStripProcess.Items["toolStripComboBoxPTYP"].Text = "CATS INSERT Module";
                            break;

                        case "10":
                            toolStripProcess.Items["toolStripComboBoxPTYP"].Text = "Clock Initialize";
                            break;

                        case "11":
                            toolStripProcess.Items["toolStripComboBoxPTYP"].Text = "Clock Batch Collect";
                            break;

                        case "12":
                            toolStripProcess.Items["toolStripComboBoxPTYP"].Text = "Clock Com Check";
                            break;

                        case "13":
                            toolStripProcess.Items["toolStripComboBoxPTYP"].Text = "Simulated Punch Send";
                            break;

                        case "15":
                            toolStripProcess.Items["toolStripComboBoxPTYP"].Text = "Process Error Handler";
                            break;

                        case "16":
                            toolStripProcess.Items["toolStripComboBoxPTYP"].Text = "SAP IDOC Module";
                            break;

                        case "17":
                            toolStripProcess.Items["toolStripComboBoxPTYP"].Text = "Clock Update";
                            break;



                    }

                }
            }
            // If several rows matched the ID, the loop would run once for each, and the last row
            // read would be the one left showing in the toolstrip.
            conn.Close();
        }
    }
}
