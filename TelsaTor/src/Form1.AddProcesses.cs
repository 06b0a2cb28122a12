/*
 * Adds process rows to the PRCS table from the node selected in treeView1, and saves or loads CCSI
 * scripts and CPNT records for the form's toolstrip editors. Each add method reads the selected
 * node's Tag, whose first three characters ("PRC" or "GWF") decide where the new row goes. It then
 * opens a SqlConnection from the connectionstr text box, inserts, and calls loadProjectTree so the
 * new row appears. Some add methods first insert a CPNT row and link the PRCS row to its generated
 * Id. Failures in the add and script methods are shown in toolStripStatusLabel1 rather than
 * thrown. insertScript and updateScript map toolstrip combo box text to numeric codes before
 * writing; the two loadCPNT methods copy one CPNT row into toolstrip fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Linq;
using System.Data.SqlClient;

namespace TelsaTor
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Adds an enabled ("T") PRCS row with the caller's DSCR and PTYP, and TRID, SCID, IBID and
        /// OBID all "0". Under a "PRC" node the row points at that process through PCID and takes
        /// the next SEQ. Under a "GWF" node it keeps PCID "0" and SEQ "1". Any other node shows a
        /// message box and inserts nothing.
        /// </summary>
        private void addProcess(string DSCR, string PTYP)
        {
            // Reading the selected node is inside the try as well. A null SelectedNode or Tag, or
            // a Tag shorter than three characters, therefore ends as a status-label message and
            // not an unhandled exception.
            try
            {
                // These defaults stand for a "GWF" node; the "PRC" case overwrites all three.
                string GWID = "0";
                string PCID = "0";
                string SEQ = "1";
                //if selected node is a folder somewhere in the Gateway -> GWF
                //if selected node is a process -> PRC
                TreeNode tn = treeView1.SelectedNode;

                // The Tag is a three-letter prefix followed by an id: "PRC42" gives the prefix
                // "PRC" and the id "42".
                switch (tn.Tag.ToString().Substring(0, 3))
                {
                    case "PRC":
                        // Remove(0, 3) drops the prefix, so "PRC42" becomes "42".
                        PCID = tn.Tag.ToString().Remove(0, 3);
                        // SEQ is one more than what UtilClass.GetPRCS_SEQ returns for the selected
                        // process, so a return of 3 gives "4".
                        SEQ = (UtilClass.GetPRCS_SEQ(PCID) + 1).ToString();
                        TreeNode tnn = tn;
                        // Climbs through Parent until it reaches an ancestor tagged "GWF". The
                        // selected node needs such an ancestor: passing the root makes tnn null,
                        // the next Tag read throws, and the catch reports it.
                        while (tnn.Tag.ToString().Substring(0, 3) != "GWF")
                        {
                            tnn = tnn.Parent;
                        }
                        // The GWID comes from the "GWF" ancestor, not from the selected process
                        // node.
                        GWID = tnn.Tag.ToString().Remove(0, 3);
                        break;
                    case "GWF":
                        GWID = tn.Tag.ToString().Remove(0, 3);
                        break;
                    default:
                        // Returns before any database work, so no row is written and the tree is
                        // not reloaded.
                        MessageBox.Show("Can't add this process to this node");
                        return;
                }

                // The connection string is read from the text box on every call, so an edit there
                // takes effect on the next insert.
                string connectionString = connectionstr.Text;

                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    SqlCommand cmd = conn.CreateCommand();
                    // Parameterized insert. Every value, including the numeric-looking ones, is
                    // passed to AddWithValue as a string.
                    string sqlquery = "INSERT INTO PRCS (CLNT, GWID, SEQ, DSCR, PTYP, TRID, SCID, PCID, RSLT, IBID, OBID, ENBL) Values(@CLNT, @GWID, @SEQ, @DSCR, @PTYP, @TRID, @SCID, @PCID, @RSLT, @IBID, @OBID, @ENBL)";
                    cmd.CommandText = sqlquery;
                    // CLNT comes from tbClient here, while the CPNT inserts further down use
                    // currClient.
                    cmd.Parameters.AddWithValue("@CLNT", tbClient.Text);
                    cmd.Parameters.AddWithValue("@GWID", GWID);
                    cmd.Parameters.AddWithValue("@SEQ", SEQ);
                    cmd.Parameters.AddWithValue("@DSCR", DSCR);
                    cmd.Parameters.AddWithValue("@PTYP", PTYP);
                    cmd.Parameters.AddWithValue("@TRID", "0");
                    cmd.Parameters.AddWithValue("@SCID", "0");
                    cmd.Parameters.AddWithValue("@PCID", PCID);
                    cmd.Parameters.AddWithValue("@RSLT", "S");
                    cmd.Parameters.AddWithValue("@IBID", "0"); ;
                    cmd.Parameters.AddWithValue("@OBID", "0");
                    cmd.Parameters.AddWithValue("@ENBL", "T");
                    cmd.ExecuteNonQuery();
                }

                // The tree is reloaded only after the insert succeeds; after an exception the
                // catch skips this call and the tree stays as it was.
                loadProjectTree();
            }
            catch (Exception ex)
            {
                // The error appears only in the status strip, and no dialog is raised.
                toolStripStatusLabel1.Text = "Failed to Add Process. ERROR:" + ex.Message;
            }
        }

        /// <summary>
        /// Resolves the node the same way as addProcess and inserts fixed values: DSCR "Simulated
        /// Clock Punch Send", PTYP "13", enabled "T".
        /// </summary>
        private void addProcessClockSimPunchSend()
        {
            try
            {
                string GWID = "0";
                string PCID = "0";
                string SEQ = "1";
                //if selected node is a folder somewhere in the Gateway -> GWF
                //if selected node is a process -> PRC
                TreeNode tn = treeView1.SelectedNode;

                // "PRC" and "GWF" are the only accepted prefixes; any other node gets the message
                // and returns.
                switch (tn.Tag.ToString().Substring(0, 3))
                {
                    case "PRC":
                        PCID = tn.Tag.ToString().Remove(0, 3);
                        // The next SEQ follows the selected process; for example, a return of 5
                        // gives "6".
                        SEQ = (UtilClass.GetPRCS_SEQ(PCID) + 1).ToString();
                        TreeNode tnn = tn;
                        // Needs a "GWF" ancestor, as in addProcess.
                        while (tnn.Tag.ToString().Substring(0, 3) != "GWF")
                        {
                            tnn = tnn.Parent;
                        }
                        GWID = tnn.Tag.ToString().Remove(0, 3);
                        break;
                    case "GWF":
                        GWID = tn.Tag.ToString().Remove(0, 3);
                        break;
                    default:
                        MessageBox.Show("Can't add this process to this node");
                        return;
                }

                string connectionString = connectionstr.Text;

                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    SqlCommand cmd = conn.CreateCommand();
                    string sqlquery = "INSERT INTO PRCS (CLNT, GWID, SEQ, DSCR, PTYP, TRID, SCID, PCID, RSLT, IBID, OBID, ENBL) Values(@CLNT, @GWID, @SEQ, @DSCR, @PTYP, @TRID, @SCID, @PCID, @RSLT, @IBID, @OBID, @ENBL)";
                    cmd.CommandText = sqlquery;
                    cmd.Parameters.AddWithValue("@CLNT", tbClient.Text);
                    cmd.Parameters.AddWithValue("@GWID", GWID);
                    cmd.Parameters.AddWithValue("@SEQ", SEQ);
                    cmd.Parameters.AddWithValue("@DSCR", "Simulated Clock Punch Send");
                    cmd.Parameters.AddWithValue("@PTYP", "13");
                    cmd.Parameters.AddWithValue("@TRID", "0");
                    cmd.Parameters.AddWithValue("@SCID", "0");
                    cmd.Parameters.AddWithValue("@PCID", PCID);
                    cmd.Parameters.AddWithValue("@RSLT", "S");
                    cmd.Parameters.AddWithValue("@IBID", "0"); ;
                    cmd.Parameters.AddWithValue("@OBID", "0");
                    cmd.Parameters.AddWithValue("@ENBL", "T");
                    cmd.ExecuteNonQuery();
                }

                loadProjectTree();
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.Text = "Failed to Add Process. ERROR:" + ex.Message;
            }
        }


        /// <summary>
        /// Creates a translation with createTRNS, then adds a disabled ("F") PRCS row of PTYP "1"
        /// that references it through TRID. Node handling matches the other add methods, except
        /// that the selected "PRC" id is held in SPCID.
        /// </summary>
        private void addMapProcess()
        {

            try
            {
                string GWID = "0";
                string PCID = "0";
                string SPCID = "0";
                string SEQ = "1";

                //if selected node is a folder somewhere in the Gateway -> GWF
                //if selected node is a process -> PRC
                TreeNode tn = treeView1.SelectedNode;

                switch (tn.Tag.ToString().Substring(0, 3))
                {
                    case "PRC":
                        // SPCID holds the selected process id, and it is written to the PCID
                        // column below.
                        SPCID = tn.Tag.ToString().Remove(0, 3);
                        SEQ = (UtilClass.GetPRCS_SEQ(SPCID) + 1).ToString();
                        TreeNode tnn = tn;
                        while (tnn.Tag.ToString().Substring(0, 3) != "GWF")
                        {
                            tnn = tnn.Parent;
                        }
                        GWID = tnn.Tag.ToString().Remove(0, 3);

                        break;
                    case "GWF":
                        GWID = tn.Tag.ToString().Remove(0, 3);
                        break;
                    default:
                        MessageBox.Show("Can't add a script to this node");
                        return;
                }

                // Runs only after the node check has passed, so an unsupported node never reaches
                // createTRNS. The local named PCID carries this return value into the TRID column.
                PCID = createTRNS("New Translation");

                string connectionString = connectionstr.Text;

                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    SqlCommand cmd = conn.CreateCommand();
                    string sqlquery = "INSERT INTO PRCS (CLNT, GWID, SEQ, DSCR, PTYP, TRID, SCID, PCID, RSLT, IBID, OBID, ENBL) Values(@CLNT, @GWID, @SEQ, @DSCR, @PTYP, @TRID, @SCID, @PCID, @RSLT, @IBID, @OBID, @ENBL)";
                    cmd.CommandText = sqlquery;
                    cmd.Parameters.AddWithValue("@CLNT", tbClient.Text);
                    cmd.Parameters.AddWithValue("@GWID", GWID);
                    cmd.Parameters.AddWithValue("@SEQ", SEQ);
                    cmd.Parameters.AddWithValue("@DSCR", "New Map Process");
                    cmd.Parameters.AddWithValue("@PTYP", "1");
                    // TRID receives the value returned by createTRNS, which ties the process row
                    // to the new translation.
                    cmd.Parameters.AddWithValue("@TRID", PCID);
                    cmd.Parameters.AddWithValue("@SCID", "0");
                    // The PCID column gets SPCID, which is the selected process id, or "0" under a
                    // "GWF" node.
                    cmd.Parameters.AddWithValue("@PCID", SPCID);
                    cmd.Parameters.AddWithValue("@RSLT", "S");
                    cmd.Parameters.AddWithValue("@IBID", "0"); ;
                    cmd.Parameters.AddWithValue("@OBID", "0");
                    // The row starts disabled, unlike the "T" that addProcess writes.
                    cmd.Parameters.AddWithValue("@ENBL", "F");
                    cmd.ExecuteNonQuery();
                }


                loadProjectTree();

            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.Text = "Failed to Add Process. ERROR:" + ex.Message;
            }
        }

        /// <summary>
        /// Runs two inserts on one connection: first an outgoing ("O") CPNT row named "SAP
        /// Connection", then a disabled PRCS row of PTYP "7" whose OBID is that CPNT row's new Id.
        /// </summary>
        private void addPMProcess()
        {

            try
            {
                string GWID = "0";
                string SPCID = "0";
                string SEQ = "1";

                //if selected node is a folder somewhere in the Gateway -> GWF
                //if selected node is a process -> PRC
                TreeNode tn = treeView1.SelectedNode;

                switch (tn.Tag.ToString().Substring(0, 3))
                {
                    case "PRC":
                        SPCID = tn.Tag.ToString().Remove(0, 3);
                        // SPCID is used here only to compute the next SEQ; the PRCS row below
                        // writes an empty PCID.
                        SEQ = (UtilClass.GetPRCS_SEQ(SPCID) + 1).ToString();
                        TreeNode tnn = tn;
                        while (tnn.Tag.ToString().Substring(0, 3) != "GWF")
                        {
                            tnn = tnn.Parent;
                        }
                        GWID = tnn.Tag.ToString().Remove(0, 3);

                        break;
                    case "GWF":
                        GWID = tn.Tag.ToString().Remove(0, 3);
                        break;
                    default:
                        MessageBox.Show("Can't add a script to this node");
                        return;
                }

                string connectionString = connectionstr.Text;
                // Filled by the CPNT insert's OUTPUT clause before the PRCS insert reads it.
                string OBID = "";


                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    // OUTPUT INSERTED.Id makes the insert return the generated Id as a result row,
                    // which ExecuteScalar then reads.
                    string sqlquery = "INSERT INTO CPNT (GWID,DSCR,CLOC,IO,CLNT,LTYP,CTYP,CNAM,ABNM) OUTPUT INSERTED.Id Values(@GWID,@DSCR,@CLOC,@IO,@CLNT,@LTYP,@CTYP,@CNAM,@ABNM) ";
                    using (SqlCommand cmd = new SqlCommand(sqlquery, conn))
                    {
                        cmd.Parameters.AddWithValue("@GWID", GWID);
                        cmd.Parameters.AddWithValue("@DSCR", "SAP Connection");
                        // CLNT on the CPNT row comes from currClient, not from tbClient.Text.
                        cmd.Parameters.AddWithValue("@CLNT", currClient);
                        cmd.Parameters.AddWithValue("@CLOC", "");
                        cmd.Parameters.AddWithValue("@IO", "O");
                        cmd.Parameters.AddWithValue("@LTYP", "2");
                        cmd.Parameters.AddWithValue("@CTYP", "2");
                        cmd.Parameters.AddWithValue("@CNAM", "SAP Connection");
                        cmd.Parameters.AddWithValue("@ABNM", "SAP PM Upload Module");
                        // ExecuteScalar returns the first column of the first row, here the new
                        // Id, as a string ready for the OBID parameter.
                        OBID = cmd.ExecuteScalar().ToString();
                    }

                    // This insert has to follow the CPNT insert, because it needs that row's Id.
                    sqlquery = "INSERT INTO PRCS (CLNT, GWID, SEQ, DSCR, PTYP, TRID, SCID, PCID, RSLT, IBID, OBID, ENBL) Values(@CLNT, @GWID, @SEQ, @DSCR, @PTYP, @TRID, @SCID, @PCID, @RSLT, @IBID, @OBID, @ENBL)";
                    using (SqlCommand cmd = new SqlCommand(sqlquery, conn))
                    {
                        cmd.Parameters.AddWithValue("@CLNT", tbClient.Text);
                        cmd.Parameters.AddWithValue("@GWID", GWID);
                        cmd.Parameters.AddWithValue("@SEQ", SEQ);
                        cmd.Parameters.AddWithValue("@DSCR", "PM Upload Module");
                        cmd.Parameters.AddWithValue("@PTYP", "7");
                        cmd.Parameters.AddWithValue("@TRID", "0");
                        cmd.Parameters.AddWithValue("@SCID", "0");
                        cmd.Parameters.AddWithValue("@PCID", "");
                        cmd.Parameters.AddWithValue("@RSLT", "S");
                        cmd.Parameters.AddWithValue("@IBID", "0");
                        // Links the process row to the CPNT row just created.
                        cmd.Parameters.AddWithValue("@OBID", OBID);
                        cmd.Parameters.AddWithValue("@ENBL", "F");
                        cmd.ExecuteNonQuery();
                    }
                }

                loadProjectTree();

            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.Text = "Failed to Add Process. ERROR:" + ex.Message;
            }
        }
        /// <summary>
        /// Performs the same two inserts as addPMProcess. The differences are ABNM "SAP PP Upload
        /// Module" on the CPNT row, and DSCR "PP Upload Module" and PTYP "8" on the PRCS row.
        /// </summary>
        private void addPPProcess()
        {

            try
            {
                string GWID = "0";
                string SPCID = "0";
                string SEQ = "1";

                //if selected node is a folder somewhere in the Gateway -> GWF
                //if selected node is a process -> PRC
                TreeNode tn = treeView1.SelectedNode;

                switch (tn.Tag.ToString().Substring(0, 3))
                {
                    case "PRC":
                        SPCID = tn.Tag.ToString().Remove(0, 3);
                        SEQ = (UtilClass.GetPRCS_SEQ(SPCID) + 1).ToString();
                        TreeNode tnn = tn;
                        while (tnn.Tag.ToString().Substring(0, 3) != "GWF")
                        {
                            tnn = tnn.Parent;
                        }
                        GWID = tnn.Tag.ToString().Remove(0, 3);

                        break;
                    case "GWF":
                        GWID = tn.Tag.ToString().Remove(0, 3);
                        break;
                    default:
                        MessageBox.Show("Can't add a script to this node");
                        return;
                }

                string connectionString = connectionstr.Text;
                string OBID = "";


                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    // OUTPUT INSERTED.Id returns the new CPNT Id for OBID.
                    string sqlquery = "INSERT INTO CPNT (GWID,DSCR,CLOC,IO,CLNT,LTYP,CTYP,CNAM,ABNM) OUTPUT INSERTED.Id Values(@GWID,@DSCR,@CLOC,@IO,@CLNT,@LTYP,@CTYP,@CNAM,@ABNM) ";
                    using (SqlCommand cmd = new SqlCommand(sqlquery, conn))
                    {
                        cmd.Parameters.AddWithValue("@GWID", GWID);
                        cmd.Parameters.AddWithValue("@DSCR", "SAP Connection");
                        cmd.Parameters.AddWithValue("@CLNT", currClient);
                        cmd.Parameters.AddWithValue("@CLOC", "");
                        cmd.Parameters.AddWithValue("@IO", "O");
                        cmd.Parameters.AddWithValue("@LTYP", "2");
                        cmd.Parameters.AddWithValue("@CTYP", "2");
                        cmd.Parameters.AddWithValue("@CNAM", "SAP Connection");
                        cmd.Parameters.AddWithValue("@ABNM", "SAP PP Upload Module");
                        // The new Id must be read here, before the PRCS insert that uses it.
                        OBID = cmd.ExecuteScalar().ToString();
                    }

                    sqlquery = "INSERT INTO PRCS (CLNT, GWID, SEQ, DSCR, PTYP, TRID, SCID, PCID, RSLT, IBID, OBID, ENBL) Values(@CLNT, @GWID, @SEQ, @DSCR, @PTYP, @TRID, @SCID, @PCID, @RSLT, @IBID, @OBID, @ENBL)";
                    using (SqlCommand cmd = new SqlCommand(sqlquery, conn))
                    {
                        cmd.Parameters.AddWithValue("@CLNT", tbClient.Text);
                        cmd.Parameters.AddWithValue("@GWID", GWID);
                        cmd.Parameters.AddWithValue("@SEQ", SEQ);
                        cmd.Parameters.AddWithValue("@DSCR", "PP Upload Module");
                        // PTYP "8" is the only thing that separates this process kind from the PM
                        // variant, whose PTYP is "7".
                        cmd.Parameters.AddWithValue("@PTYP", "8");
                        cmd.Parameters.AddWithValue("@TRID", "0");
                        cmd.Parameters.AddWithValue("@SCID", "0");
                        cmd.Parameters.AddWithValue("@PCID", "");
                        cmd.Parameters.AddWithValue("@RSLT", "S");
                        cmd.Parameters.AddWithValue("@IBID", "0");
                        cmd.Parameters.AddWithValue("@OBID", OBID);
                        cmd.Parameters.AddWithValue("@ENBL", "F");
                        cmd.ExecuteNonQuery();
                    }
                }

                loadProjectTree();

            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.Text = "Failed to Add Process. ERROR:" + ex.Message;
            }
        }

        /// <summary>
        /// Follows the PM and PP variants with a different CPNT row: LTYP "20", CTYP "16", and BAG1
        /// to BAG3 set to "true", "false" and "false" in place of ABNM. The PRCS row gets PTYP "16"
        /// and starts disabled.
        /// </summary>
        private void addIDOCUpProcess()
        {
            try
            {
                string GWID = "0";
                string SPCID = "0";
                string SEQ = "1";

                //if selected node is a folder somewhere in the Gateway -> GWF
                //if selected node is a process -> PRC
                TreeNode tn = treeView1.SelectedNode;

                switch (tn.Tag.ToString().Substring(0, 3))
                {
                    case "PRC":
                        SPCID = tn.Tag.ToString().Remove(0, 3);
                        SEQ = (UtilClass.GetPRCS_SEQ(SPCID) + 1).ToString();
                        TreeNode tnn = tn;
                        while (tnn.Tag.ToString().Substring(0, 3) != "GWF")
                        {
                            tnn = tnn.Parent;
                        }
                        GWID = tnn.Tag.ToString().Remove(0, 3);

                        break;
                    case "GWF":
                        GWID = tn.Tag.ToString().Remove(0, 3);
                        break;
                    default:
                        MessageBox.Show("Can't add this process to this node");
                        return;
                }

                string connectionString = connectionstr.Text;
                string OBID = "";


                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    // The column list adds BAG1, BAG2 and BAG3 and leaves out ABNM.
                    string sqlquery = "INSERT INTO CPNT (GWID,DSCR,CLOC,IO,CLNT,LTYP,CTYP,CNAM,BAG1, BAG2, BAG3) OUTPUT INSERTED.Id Values(@GWID,@DSCR,@CLOC,@IO,@CLNT,@LTYP,@CTYP,@CNAM, @BAG1, @BAG2, @BAG3) ";
                    using (SqlCommand cmd = new SqlCommand(sqlquery, conn))
                    {
                        cmd.Parameters.AddWithValue("@GWID", GWID);
                        // DSCR and CLOC start as prompt text for the user to replace.
                        cmd.Parameters.AddWithValue("@DSCR", "Add Message Type Here");
                        cmd.Parameters.AddWithValue("@CLNT", currClient);
                        cmd.Parameters.AddWithValue("@CLOC", "Select Destination or File Path");
                        cmd.Parameters.AddWithValue("@IO", "O");
                        cmd.Parameters.AddWithValue("@LTYP", "20");
                        cmd.Parameters.AddWithValue("@CTYP", "16");
                        cmd.Parameters.AddWithValue("@CNAM", "SAP IDOC Generator ");
                        cmd.Parameters.AddWithValue("@BAG1", "true");
                        cmd.Parameters.AddWithValue("@BAG2", "false");
                        cmd.Parameters.AddWithValue("@BAG3", "false");
                        // The generated CPNT Id becomes the OBID of the process row.
                        OBID = cmd.ExecuteScalar().ToString();
                    }

                    sqlquery = "INSERT INTO PRCS (CLNT, GWID, SEQ, DSCR, PTYP, TRID, SCID, PCID, RSLT, IBID, OBID, ENBL) Values(@CLNT, @GWID, @SEQ, @DSCR, @PTYP, @TRID, @SCID, @PCID, @RSLT, @IBID, @OBID, @ENBL)";
                    using (SqlCommand cmd = new SqlCommand(sqlquery, conn))
                    {
                        cmd.Parameters.AddWithValue("@CLNT", tbClient.Text);
                        cmd.Parameters.AddWithValue("@GWID", GWID);
                        cmd.Parameters.AddWithValue("@SEQ", SEQ);
                        cmd.Parameters.AddWithValue("@DSCR", "SAP ALE IDOC Upload");
                        // PTYP "16" matches the CTYP "16" given to the CPNT row above.
                        cmd.Parameters.AddWithValue("@PTYP", "16");
                        cmd.Parameters.AddWithValue("@TRID", "0");
                        cmd.Parameters.AddWithValue("@SCID", "0");
                        cmd.Parameters.AddWithValue("@PCID", "");
                        cmd.Parameters.AddWithValue("@RSLT", "S");
                        cmd.Parameters.AddWithValue("@IBID", "0");
                        cmd.Parameters.AddWithValue("@OBID", OBID);
                        cmd.Parameters.AddWithValue("@ENBL", "F");
                        cmd.ExecuteNonQuery();
                    }
                }

                loadProjectTree();

            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.Text = "Failed to Add Process. ERROR:" + ex.Message;
            }
        }

        /// <summary>
        /// Saves the script editor's text as a new CCSI row and returns its Id as a string. It
        /// returns "0" if any step fails. After the insert, the stored name is rewritten to end
        /// with the new Id.
        /// </summary>
        private string insertScript()
        {
            try
            {
                string ID = "0";
                string SCPT = scintilla1.Text;
                // The script name is the current text of the script-select combo box, not a
                // separate field.
                string SNAM = toolStripScript.Items["toolStripComboBoxScriptSelect"].Text;
                string LANG = "0";
                string STYP = "0";

                // The language text maps to LANG: "VBScript" gives "1", "VB.NET" gives "4", "C#"
                // gives "5". Any other text leaves "0".
                switch (toolStripScript.Items["toolStripComboBox1"].Text.ToString().Trim())
                {
                    case "VBScript": LANG = "1";
                        break;
                    case "VB.NET": LANG = "4";
                        break;
                    case "C#": LANG = "5";
                        break;
                }

                // The type text maps to STYP: "Field" gives "1", "Process" gives "3". Anything
                // else leaves "0".
                switch (toolStripScript.Items["toolStripComboBox2"].Text.ToString().Trim())
                {
                    case "Field": STYP = "1";
                        break;
                    case "Process": STYP = "3";
                        break;
                }

                string connectionString = connectionstr.Text;

                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    string sqlquery = "INSERT INTO CCSI (STYP, SCPT, SNAM, LANG, LSCH, ORDA) OUTPUT INSERTED.Id Values(@STYP, @SCPT, @SNAM, @LANG, @LSCH, @ORDA)";
                    using (SqlCommand cmd = new SqlCommand(sqlquery, conn))
                    {
                        cmd.Parameters.AddWithValue("@STYP", STYP);
                        cmd.Parameters.AddWithValue("@SCPT", SCPT);
                        cmd.Parameters.AddWithValue("@SNAM", SNAM);
                        cmd.Parameters.AddWithValue("@LANG", LANG);
                        // LSCH and ORDA both get the local time of the save.
                        cmd.Parameters.AddWithValue("@LSCH", DateTime.Now);
                        cmd.Parameters.AddWithValue("@ORDA", DateTime.Now);
                        // ExecuteScalar returns the Id produced by the OUTPUT clause.
                        ID = cmd.ExecuteScalar().ToString();
                    }

                    // The Id exists only after the insert, which is why the name needs a second
                    // statement. For example, "Calc" with new Id 17 becomes "Calc      :17": six
                    // spaces, a colon, then the Id.
                    SNAM = SNAM + "      :" + ID;
                    sqlquery = "Update CCSI SET SNAM = @SNAM where ID = @ID";
                    using (SqlCommand cmd = new SqlCommand(sqlquery, conn))
                    {
                        cmd.Parameters.AddWithValue("@SNAM", SNAM);
                        cmd.Parameters.AddWithValue("@ID", ID);
                        cmd.ExecuteNonQuery();
                    }

                }

                // The Id is returned even though the name rewrite above was a separate statement.
                return ID;
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.Text = "Failed to Add Script. ERROR:" + ex.Message;
                // Returning "0" after a failure gives callers one value to check.
                return "0";
            }
        }

        /// <summary>
        /// Overwrites an existing CCSI row's script text, name, LANG, STYP and LSCH with the
        /// editor's current state, using the same code mappings as insertScript. ORDA is left
        /// unchanged.
        /// </summary>
        private void updateScript(string ID)
        {
            string SCPT = scintilla1.Text;
            string SNAM = toolStripScript.Items["toolStripComboBoxScriptSelect"].Text;

            // Appends the Id suffix only when the name lacks ":" plus the ID. A name already
            // loaded as "Calc      :17" and saved with ID "17" therefore keeps a single suffix.
            if (!SNAM.Contains(":" + ID)) { SNAM = SNAM + "      :" + ID; }

            string LANG = "0";
            string STYP = "0";

            // Uses the same LANG codes as insertScript; unknown text gives "0".
            switch (toolStripScript.Items["toolStripComboBox1"].Text.ToString().Trim())
            {
                case "VBScript": LANG = "1";
                    break;
                case "VB.NET": LANG = "4";
                    break;
                case "C#": LANG = "5";
                    break;
            }

            switch (toolStripScript.Items["toolStripComboBox2"].Text.ToString().Trim())
            {
                case "Field": STYP = "1";
                    break;
                case "Process": STYP = "3";
                    break;
            }
            // The try covers only the database work, so exceptions from reading the toolstrip
            // controls above reach the caller.
            try
            {
                string connectionString = connectionstr.Text;
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();

                    SqlCommand cmd = conn.CreateCommand();
                    // If no row has this ID, the update changes nothing and the success message
                    // below still appears.
                    string sqlquery = "Update CCSI SET SCPT = @SCPT, SNAM = @SNAM, LANG = @LANG, STYP = @STYP, LSCH = @LSCH where ID = @ID";
                    cmd.CommandText = sqlquery;
                    cmd.Parameters.AddWithValue("@ID", ID);
                    cmd.Parameters.AddWithValue("@STYP", STYP);
                    cmd.Parameters.AddWithValue("@SCPT", SCPT);
                    cmd.Parameters.AddWithValue("@SNAM", SNAM);
                    cmd.Parameters.AddWithValue("@LANG", LANG);
                    cmd.Parameters.AddWithValue("@LSCH", DateTime.Now);
                    cmd.ExecuteNonQuery();
                }

                toolStripStatusLabel1.Text = "Successfully Updated Script";
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.Text = "Failed to Update Script. ERROR:" + ex.Message;
            }
        }

        /// <summary>
        /// Loads the CPNT row with the given ID into the toolStripCPNTinDB fields and selects its
        /// entry in toolStripTRNS_CNIN. There is no try here, so connection and query errors reach
        /// the caller.
        /// </summary>
        private void loadCPNTinDB(string ID)
        {
            string connectionString = connectionstr.Text;

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.Text;
                cmd.Connection = conn;
                cmd.CommandText = "SELECT * FROM CPNT where ID = @ID";
                cmd.Parameters.AddWithValue("@ID", ID);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // If no row matches, no field is touched, and the fields keep the values from
                    // an earlier load.
                    while (reader.Read())
                    {
                        // The id field is set from the argument, not from the row.
                        toolStripCPNTinDBid.Text = ID;
                        // DBNull.ToString() returns an empty string, so NULL columns show as blank
                        // after Trim.
                        toolStripCPNTinDBcnam.Text = reader["CNAM"].ToString().Trim();
                        toolStripCPNTinDBdscr.Text = reader["DSCR"].ToString().Trim();
                        toolStripCPNTinDBcloc.Text = reader["CLOC"].ToString().Trim();
                        toolStripCPNTinDBabnm.Text = reader["ABNM"].ToString().Trim();
                        toolStripCPNTinDBfext.Text = reader["FEXT"].ToString().Trim();
                        // The selected item is built as the ID, a pipe and the trimmed CNAM, for
                        // example "5|Orders".
                        toolStripTRNS_CNIN.SelectedItem = ID + "|" + reader["CNAM"].ToString().Trim();
                    }
                }
            }
        }

        /// <summary>
        /// Loads a CPNT row into the toolStripCPNTinFILE fields. It turns CTYP into a format name
        /// and DELI into a readable delimiter, then selects the row in toolStripTRNS_CNIN. There is
        /// no try here, so errors reach the caller.
        /// </summary>
        private void loadCPNTinFILE(string ID)
        {
            string connectionString = connectionstr.Text;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                string sqlquery = "SELECT * FROM CPNT where ID = @ID";
                using (SqlCommand cmd = new SqlCommand(sqlquery, conn))
                {
                    cmd.Parameters.AddWithValue("@ID", ID);

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            toolStripCPNTinFILEid.Text = ID;
                            toolStripCPNTinFILEcnam.Text = reader["CNAM"].ToString().Trim();
                            toolStripCPNTinFILEfext.Text = reader["FEXT"].ToString().Trim();
                            toolStripCPNTinFILEcloc.Text = reader["CLOC"].ToString().Trim();
                            toolStripCPNTinFILEfonl.Text = reader["FONL"].ToString().Trim();
                            // Only CTYP "1", "3" and "4" are handled. Any other value leaves the
                            // type text and the delimiter field's visibility as they were.
                            switch (reader["CTYP"].ToString().Trim())
                            {
                                case "1":
                                    toolStripCPNTinFILEctyp.Text = "XML";
                                    toolStripCPNTinFILEdeli.Visible = false;
                                    break;

                                case "3":
                                    toolStripCPNTinFILEctyp.Text = "Fixed Length";
                                    toolStripCPNTinFILEdeli.Visible = false;
                                    break;

                                // Only the delimited type makes the delimiter field visible.
                                case "4":
                                    toolStripCPNTinFILEctyp.Text = "Delimited";
                                    toolStripCPNTinFILEdeli.Visible = true;
                                    // An empty DELI leaves the delimiter text from a previous
                                    // load.
                                    if (reader["DELI"].ToString().Trim() != "")
                                    {
                                        // DELI holds a character code. "9" and "32" get labels
                                        // because a tab or a space would not be visible in the
                                        // field.
                                        switch (reader["DELI"].ToString().Trim())
                                        {
                                            case "9":
                                                toolStripCPNTinFILEdeli.Text = "[TAB]";
                                                break;
                                            case "32":
                                                toolStripCPNTinFILEdeli.Text = "[SPACE]";
                                                break;
                                            default:
                                                // Other codes become the character itself, so "44"
                                                // gives ",". A non-numeric or out-of-range value
                                                // makes Convert.ToInt16 throw, and nothing here
                                                // catches it.
                                                if (reader["DELI"].ToString().Trim() != "")
                                                { toolStripCPNTinFILEdeli.Text = ((char)Convert.ToInt16(reader["DELI"].ToString().Trim())).ToString(); }
                                                break;
                                        }
                                    }
                                    break;
                            }
                            // Built in the same "ID|CNAM" form as in loadCPNTinDB.
                            toolStripTRNS_CNIN.SelectedItem = ID + "|" + reader["CNAM"].ToString().Trim();
                        }
                    }
                }
            }
        }
    }
}
