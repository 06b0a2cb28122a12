/*
 * Lets an operator look up production confirmation tickets stored in SQL Server, compare them with
 * the confirmations SAP holds, cancel older duplicate confirmations in SAP, and run a few clock
 * maintenance actions from the clock tree. populatePPTicketGrid fills the ticket grid from
 * PPCC2PRETTICKET. Selecting a ticket feeds its confirmation number and identifiers into
 * populateConfTable, which lists SAP confirmations over RFC and enriches each row with detail
 * calls. cleanCONF_NO_EX_IDENT works on the same SAP list to cancel and commit older entries, and
 * the buttons refresh the ticket grid afterwards. SAP logon values are read from the form's text
 * boxes on every call, and database work uses the connection string held in connectionstr.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Web.Services;
using System.Data.Common;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Messaging;
using System.Xml.Serialization;
using SAP.Middleware.Connector;
using System.Security.Permissions;

namespace TelsaTor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Shows every SAP confirmation for CONF_NO in dataGridView5 and fetches one detail record
        /// per listed counter. Rows whose EX_IDENT equals the given value are shaded yellow. The
        /// row whose EX_IDENT matches and whose CONF_CNT equals MESSAGE is selected, so the caller
        /// must pass the ticket's counter as MESSAGE.
        /// </summary>
        private void populateConfTable(string CONF_NO, string EX_IDENT, string MESSAGE)
        {
            // Removing the columns left from the previous call keeps the nine added detail columns
            // from piling up, and lets the count check further down see only the freshly bound
            // columns.
            if (dataGridView5.Columns.Count != 0)
            {
                dataGridView5.Columns.Clear();
            }
            // Logon parameters are rebuilt from the text boxes on each call, so edits to the SAP
            // fields take effect on the next selection without restarting.
            RfcConfigParameters rfcparms = new RfcConfigParameters();
            rfcparms.Clear();
            rfcparms.Add("USER", txtSAPUser.Text);
            rfcparms.Add("PASSWD", txtSAPPwd.Text);
            rfcparms.Add("CLIENT", txtClient.Text);
            rfcparms.Add("LANG", txtLang.Text);
            rfcparms.Add("SYSNR", txtSysNo.Text);
            rfcparms.Add("ASHOST", txtHost.Text);
            rfcparms.Add("NAME", txtSystemID.Text);


            RfcDestination rfcDest = RfcDestinationManager.GetDestination(rfcparms);
            RfcRepository rfcRep = rfcDest.Repository;
            IRfcFunction rfcfunc;
            rfcfunc = rfcRep.CreateFunction("CO_RI_CONF_GETLIST");
            IRfcFunction rfcfunc2;
            // One detail function object serves every row below; its CONFIRMATION and
            // CONFIRMATIONCOUNTER inputs are overwritten on each pass before it is invoked again.
            rfcfunc2 = rfcRep.CreateFunction("BAPI_PRODORDCONF_GETDETAIL");

            IRfcTable rfct = rfcfunc.GetTable("CONF_RANGE");
            rfct.Append();
            rfct.SetValue("Sign", "I");
            rfct.SetValue("Option", "EQ");
            rfct.SetValue("Low", CONF_NO);
            
            rfcfunc.Invoke(rfcDest);

            IRfcStructure ret = rfcfunc.GetStructure("RETURN");
            ret.GetString("TYPE");
            ret.GetString("MESSAGE");
           

            IRfcTable output1 = rfcfunc.GetTable("CONFIRMATIONS");
            // The RFC table is copied into a DataTable of string columns so the grid can bind to
            // it.
            DataTable dt = GetDataTableFromRFCTable(output1);
            BindingSource bs = new BindingSource();
            bs.DataSource = dt;
            dataGridView5.DataSource = null;
            dataGridView5.DataSource = bs;
            // The nine detail columns are appended only when the bound list has exactly 15
            // columns, and the loop below writes to them by name, so they must exist before it
            // runs.
            if (dataGridView5.Columns.Count == 15)
            {
                dataGridView5.Columns.Add("YIELD", "YIELD");
                dataGridView5.Columns.Add("SCRAP", "SCRAP");
                dataGridView5.Columns.Add("PERS_NO", "PERS_NO");
                dataGridView5.Columns.Add("CONF_ACTIVITY1", "CONF_ACTIVITY1");
                dataGridView5.Columns.Add("CONF_ACTIVITY2", "CONF_ACTIVITY2");
                dataGridView5.Columns.Add("CONF_ACTIVITY3", "CONF_ACTIVITY3");
                dataGridView5.Columns.Add("CONF_ACTIVITY4", "CONF_ACTIVITY4");
                dataGridView5.Columns.Add("CONF_ACTIVITY5", "CONF_ACTIVITY5");
                dataGridView5.Columns.Add("CONF_ACTIVITY6", "CONF_ACTIVITY6");
            }
            foreach (DataGridViewRow row in dataGridView5.Rows)
            {
                // Scanning stops at the first row whose second cell is empty, such as a trailing
                // placeholder row.
                if (row.Cells[1].Value == null)
                    break;
               
                rfcfunc2.SetValue("CONFIRMATION", CONF_NO);
                // The counter comes from the listed row, so each detail call fetches one counter
                // of the same confirmation number.
                rfcfunc2.SetValue("CONFIRMATIONCOUNTER", row.Cells["CONF_CNT"].Value.ToString());
                rfcfunc2.Invoke(rfcDest);

                IRfcStructure conf_detail = rfcfunc2.GetStructure("CONF_DETAIL");
                IRfcStructure ret2 = rfcfunc2.GetStructure("RETURN");
                ret2.GetString("TYPE");
                row.Cells["YIELD"].Value = conf_detail.GetString("YIELD");
                row.Cells["SCRAP"].Value = conf_detail.GetString("SCRAP");
                row.Cells["PERS_NO"].Value = conf_detail.GetString("PERS_NO");
                row.Cells["CONF_ACTIVITY1"].Value = conf_detail.GetString("CONF_ACTIVITY1");
                row.Cells["CONF_ACTIVITY2"].Value = conf_detail.GetString("CONF_ACTIVITY2");
                row.Cells["CONF_ACTIVITY3"].Value = conf_detail.GetString("CONF_ACTIVITY3");
                row.Cells["CONF_ACTIVITY4"].Value = conf_detail.GetString("CONF_ACTIVITY4");
                row.Cells["CONF_ACTIVITY5"].Value = conf_detail.GetString("CONF_ACTIVITY5");
                row.Cells["CONF_ACTIVITY6"].Value = conf_detail.GetString("CONF_ACTIVITY6");

                // Green means the row is neither reversed nor a reversal, with REVERSED blank and
                // REV_CONF_CNT all zeros. A REVERSED value of X, or a reversal counter such as
                // 00000002, turns the yield cell red.
                if (row.Cells["REVERSED"].Value.ToString().Trim() == "" && row.Cells["REV_CONF_CNT"].Value.ToString().Trim() == "00000000")
                {
                    row.Cells["Yield"].Style.BackColor = Color.Green;
                }
                else
                {
                    row.Cells["Yield"].Style.BackColor = Color.Red;
                }

                // Yellow highlights the confirmations posted under the same external identifier as
                // the selected ticket; every other row is reset to white.
                if (row.Cells["EX_IDENT"].Value.ToString().Trim() == EX_IDENT.Trim() )
                {
                    row.Cells["EX_IDENT"].Style.BackColor = Color.Yellow;
                }
                else
                {
                    row.Cells["EX_IDENT"].Style.BackColor = Color.White;
                }
                if (row.Cells["EX_IDENT"].Value.ToString().Trim() == EX_IDENT.Trim() && row.Cells["CONF_CNT"].Value.ToString().Trim() == MESSAGE.Trim() )
                {
                    row.Selected = true;
                }
               
            }
        }

   
        private void pPCC2PRETTICKETBindingSource_CurrentChanged(object sender, EventArgs e)
        {
        }

        private void populatePPTicketGrid()
        {
            try
            {
                string CONF_NO   = this.textBox2.Text;
                string ORDERID = this.textBoxORDERID.Text;
                string OPERATION = this.textBoxOPERATION.Text;
          
                using (SqlConnection cur = new SqlConnection(connectionstr.Text))
                {
                    cur.Open();
                    // TOP (@RECORDS) caps the row count at the number typed in textBoxRECORDS.
                    // Text that is not an integer raises an exception, which is reported in the
                    // status bar.
                    string sql = "SELECT TOP (@RECORDS) EX_CREATED_DATE , EX_CREATED_TIME, ORDERID, OPERATION, CONF_NO, WFAREPACTYSPANID, MESSAGE, GWSTAT, YIELD, SCRAP, PERS_NO, CONF_ACTIVITY1, CONF_ACTIVITY2, CONF_ACTIVITY3, CONF_ACTIVITY4, CONF_ACTIVITY5, CONF_ACTIVITY6  FROM PPCC2PRETTICKET ";
                    if (CONF_NO != "")
                    {
                        sql = sql + " WHERE CONF_NO = @CONF_NO";
                    }
                    else if (ORDERID != "" && OPERATION != "")
                    {
                        sql = sql + " WHERE ORDERID = @ORDERID AND OPERATION = @OPERATION";
                    }
                    else if (ORDERID != "" )
                    {

                        sql = sql + " WHERE ORDERID = @ORDERID";

                    }
                    // Sorting newest first makes TOP keep the latest tickets rather than arbitrary
                    // ones.
                    sql += " ORDER BY EX_CREATED_DATE desc, EX_CREATED_TIME desc ";  
                    DataSet ds = new DataSet();
                    SqlDataAdapter adapter = new SqlDataAdapter(sql, cur);  // declere a dataAdpter
                    adapter.SelectCommand.Parameters.AddWithValue("@RECORDS", Convert.ToInt32(textBoxRECORDS.Text));
                    // All four parameters are added whatever filter was chosen; the ones the query
                    // text does not reference are simply unused.
                    adapter.SelectCommand.Parameters.AddWithValue("@CONF_NO", CONF_NO);
                    adapter.SelectCommand.Parameters.AddWithValue("@ORDERID", ORDERID);
                    adapter.SelectCommand.Parameters.AddWithValue("@OPERATION", OPERATION);
                    adapter.Fill(ds, "PPCC2PRETTICKET");             //fill the data from destination table to dataset
                    dataGridViewPPConf.DataSource = ds;             // Convert the dataset in to datagridview control.
                    // DataMember picks the table that Fill created under the same name inside the
                    // DataSet.
                    dataGridViewPPConf.DataMember = "PPCC2PRETTICKET";
                    dataGridViewPPConf.Refresh();
                    
                }

             
            }
            catch (Exception ex)
            {
               
                // Any failure here, such as opening the connection, running the query or parsing
                // the record count, is shown in red in the status bar rather than thrown.
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = ex.Message;
            }
          
        }

        /// <summary>
        /// Copies an RFC table into a DataTable whose columns follow the RFC field order, with
        /// every value stored as a string through GetString. An empty RFC table yields the columns
        /// and no rows.
        /// </summary>
        public static DataTable GetDataTableFromRFCTable(IRfcTable functionRfcTable)
        {
            DataTable dataTable = new DataTable();

            for (int i = 0; i < functionRfcTable.ElementCount; i++)
            {
                RfcElementMetadata metadata = functionRfcTable.GetElementMetadata(i);
                dataTable.Columns.Add(metadata.Name);
            }

            // Enumerating the RFC table yields each row as a structure; its fields are read by the
            // same metadata names used to create the columns.
            foreach (IRfcStructure row in functionRfcTable)
            {
                DataRow dataRow = dataTable.NewRow();

                for (int i = 0; i < functionRfcTable.ElementCount; i++)
                {
                    RfcElementMetadata metadata = functionRfcTable.GetElementMetadata(i);
                    dataRow[metadata.Name] = row.GetString(metadata.Name);
                }
                dataTable.Rows.Add(dataRow);
            }
            return dataTable;
        }

        /// <summary>
        /// Each time the SAP tab is entered, the destination combo box is reloaded from the SAPD
        /// table, showing the SAPD column and keeping ID as the value. Any exception is swallowed
        /// by the empty catch, including the one raised by SelectedIndex = 0 when SAPD has no rows.
        /// </summary>
        private void SAPPPCheck_Enter(object sender, EventArgs e)
        {
            try
            {
            if(connectionstr.Text != "")
            {
        
                DataTable sapdestinations = new DataTable();
                
                using (SqlConnection conn = new SqlConnection(connectionstr.Text))
                {
                    using (SqlDataAdapter sda = new SqlDataAdapter("SELECT * FROM SAPD", conn))
                    {
                        // Fill opens and closes the connection itself, so no explicit Open is
                        // needed here.
                        sda.Fill(sapdestinations);
                    }
                }
                
                comboBoxSAPDEST.DataSource = new BindingSource(sapdestinations, null);
                comboBoxSAPDEST.DisplayMember = "SAPD";
                comboBoxSAPDEST.ValueMember = "ID";
                comboBoxSAPDEST.SelectedIndex = 0;
            }
            else{

                MessageBox.Show("Please Select a server!");
            }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Takes the row of the first selected cell and loads its SAP confirmations. The ticket's
        /// WFAREPACTYSPANID is passed as the SAP external identifier, and MESSAGE is passed as the
        /// counter to select.
        /// </summary>
        private void dataGridViewPPConf_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridViewPPConf.SelectedCells.Count > 0)
            {
                int selectedrowindex = dataGridViewPPConf.SelectedCells[0].RowIndex;

                DataGridViewRow selectedRow = dataGridViewPPConf.Rows[selectedrowindex];

                String CONF_NO = Convert.ToString(selectedRow.Cells["CONF_NO"].Value);
                String message = Convert.ToString(selectedRow.Cells["MESSAGE"].Value);
                String EX_IDENT = Convert.ToString(selectedRow.Cells["WFAREPACTYSPANID"].Value);

                populateConfTable(CONF_NO, EX_IDENT, message);

            }
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            populatePPTicketGrid();
        }


        /// <summary>
        /// Cancels older duplicate confirmations in SAP for one confirmation number and external
        /// identifier. The method returns status lines, which it also shows in listBox3. A first
        /// pass finds the highest matching counter and that row's reversal counter. A second pass
        /// cancels older matching counters that are neither reversed nor reversals, but only when
        /// the highest one is not itself a reversal.
        /// </summary>
        private List<string> cleanCONF_NO_EX_IDENT( string CONF_NO, string EX_IDENT )
        {
         
            // If MaxConfCNT is still 0 after the first pass, the code treats it as no match.
            // RevConfCNT belongs to the same row as MaxConfCNT.
            int MaxConfCNT = 0;
            int RevConfCNT = 0;
            bool AllCancelled = false;

            RfcConfigParameters p = new RfcConfigParameters();
            p.Clear();
            p.Add("USER", txtSAPUser.Text);
            p.Add("PASSWD", txtSAPPwd.Text);
            p.Add("CLIENT", txtClient.Text);
            p.Add("LANG", txtLang.Text);
            p.Add("SYSNR", txtSysNo.Text);
            p.Add("ASHOST", txtHost.Text);
            p.Add("NAME", txtSystemID.Text);

 

            RfcDestination rfcDest = RfcDestinationManager.GetDestination(p);
            RfcRepository rfcRep = rfcDest.Repository;
            IRfcFunction rfcfunc;
            rfcfunc = rfcRep.CreateFunction("CO_RI_CONF_GETLIST");

            IRfcFunction rfcfunc2;
            rfcfunc2 = rfcRep.CreateFunction("BAPI_PRODORDCONF_GETDETAIL");

            IRfcFunction rfcfunc3;
            rfcfunc3 = rfcRep.CreateFunction("BAPI_PRODORDCONF_CANCEL");

            IRfcFunction rfcfunc4;
            rfcfunc4 = rfcRep.CreateFunction("BAPI_TRANSACTION_COMMIT");

            IRfcTable rfct = rfcfunc.GetTable("CONF_RANGE");
            rfct.Append();
            rfct.SetValue("Sign", "I");
            rfct.SetValue("Option", "EQ");
            rfct.SetValue("Low", CONF_NO);
        
            rfcfunc.Invoke(rfcDest);

            IRfcStructure ret = rfcfunc.GetStructure("RETURN");
            ret.GetString("TYPE");
            ret.GetString("MESSAGE");

            IRfcTable output1 = rfcfunc.GetTable("CONFIRMATIONS");


            // The data source is detached first because WinForms does not allow Items to be
            // changed while a list box is bound.
            listBox3.DataSource = null;
            listBox3.Items.Clear();
            List<string> sapStatus = new List<string> { };
         
            // When SAP returns no rows, the status list is returned but never bound, so listBox3
            // stays empty.
            if (output1.RowCount == 0)
            {
                sapStatus.Add(" No Previous Confirmations in SAP.");
            }
            else
            {
      

                foreach (IRfcStructure conf in output1)
                {
                          
                    string exIdent = conf["EX_IDENT"].GetString();
                            
                    if (exIdent.Trim() == EX_IDENT.Trim() )
                    {

                    
                        String confLine = " Conf Counter:" + conf["CONF_CNT"].GetString();
                    
                        if(conf["rev_conf_cnt"].GetString() != "00000")
                        {
                            confLine = confLine + " Reverses:" + conf["rev_conf_cnt"].GetString();
                        }
                        sapStatus.Add(confLine);
                        
                        // Counters are compared as integers, so a counter such as 00000003 counts
                        // as 3 and leading zeros do not affect the ordering.
                        if ( Convert.ToInt32(conf["CONF_CNT"].GetString()) > MaxConfCNT)
                        {
                            MaxConfCNT = Convert.ToInt32(conf["CONF_CNT"].GetString());
                            RevConfCNT = Convert.ToInt32(conf["rev_conf_cnt"].GetString());
                        }

                    }
                }

                if(MaxConfCNT == 0)
                {
                    sapStatus.Add(" No matching previous confirmation in SAP");
                }
                else  //there is an exsisting confirmation found in sap
                {
                    // A non-zero reversal counter on the newest match means the latest
                    // confirmation is a reversal; AllCancelled then keeps the second pass from
                    // cancelling anything.
                    if(RevConfCNT == 0)
                    {
                        sapStatus.Add(" Found matching previuos confirmation in SAP Counter: " + MaxConfCNT.ToString() );
                    }
              
                    else
                    {
                        sapStatus.Add(" Found matching previuos confirmation in SAP (Already cancelled)" + MaxConfCNT.ToString());
                        AllCancelled = true;
                    }
              
               
                    // Second pass, which depends on MaxConfCNT from the first. For example, with
                    // counters 1, 2 and 3 under the same identifier and no reversals, Max is 3 and
                    // counters 1 and 2 are cancelled.
                    foreach (IRfcStructure conf in output1)
                    {
                        string exIdent = conf["EX_IDENT"].GetString();
                        if (exIdent.Trim() == EX_IDENT.Trim() && Convert.ToInt32(conf["CONF_CNT"].GetString())  < MaxConfCNT && conf["REVERSED"].GetString() != "X" && Convert.ToInt32(conf["rev_conf_cnt"].GetString()) == 0 )   
                        {
                       
                           if(AllCancelled)
                            {
                                sapStatus.Add(" Found an un-cancelled confirmation in SAP Counter: " + conf["CONF_CNT"].GetString().TrimStart('0') + " But didnt cancel it because the previous one is" );
                            }
                            else
                            {
                                sapStatus.Add(" *Found an un-cancelled confirmation in SAP Counter: "+ conf["CONF_CNT"].GetString().TrimStart('0'));

                                // The counter is left-padded to eight digits, so 3 becomes
                                // 00000003, before it is sent as CONFIRMATIONCOUNTER.
                                String mc = conf["CONF_CNT"].GetString();
                                mc = mc.PadLeft(8, '0');

                                rfcfunc3.SetValue("CONFIRMATION", CONF_NO);
                                rfcfunc3.SetValue("CONFIRMATIONCOUNTER", mc );

                                // The stateful context makes the cancel and the commit run in the
                                // same SAP session, so the commit applies to this cancellation;
                                // EndContext then releases that session.
                                RfcSessionManager.BeginContext(rfcDest);


                                rfcfunc3.Invoke(rfcDest);
                                rfcfunc4.Invoke(rfcDest);

                                RfcSessionManager.EndContext(rfcDest);

                                // The cancel's RETURN and LOCKED outputs are read from the
                                // function object after the context ends.
                                IRfcStructure retnc = rfcfunc3.GetStructure("RETURN");
                                string ncstatus = retnc.GetString("TYPE");
                                string ncmessage = retnc.GetString("MESSAGE");

                                string RECVD = rfcfunc3.GetString("LOCKED");

                                // A non-blank LOCKED flag takes precedence over the return type.
                                // An E return adds SAP's message, and anything else is reported as
                                // a success.
                                if(RECVD.Trim() != "")
                                {
                                    sapStatus.Add(" *Skip due to locked record " + CONF_NO +"-"+ mc.TrimStart('0'));
                                }
                                else if (ncstatus.Trim() == "E")
                                {
                                    sapStatus.Add(ncmessage);
                                }
                                else
                                {
                                    sapStatus.Add("Successful Cancellation");
                                }

                                retnc = null;
                            }
                        }
                    }   
                }

                listBox3.DataSource = sapStatus;
            }
          
            return sapStatus;

        }

        /// <summary>
        /// Cleans the confirmation typed in textBox2 using the identifier in textBox3, then reloads
        /// the ticket grid to show the outcome.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            cleanCONF_NO_EX_IDENT(textBox2.Text, textBox3.Text ); 
            populatePPTicketGrid();
        }

        private void button3_Click_1(object sender, EventArgs e)
        {
            // Every ticket listed, as button2 does for the one typed in.
            foreach (DataGridViewRow row in dataGridViewPPConf.Rows)
            {
                // The grid's placeholder row for new entries holds no ticket, so it is skipped.
                if (!row.IsNewRow)
                {
                    cleanCONF_NO_EX_IDENT(Convert.ToString(row.Cells["CONF_NO"].Value), Convert.ToString(row.Cells["WFAREPACTYSPANID"].Value));
                }
            }
            // The grid is reloaded once, after every listed ticket has been processed.
            populatePPTicketGrid();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridViewPPConf.Rows)
            {
                if (!row.IsNewRow)
                {
                    // Passes each listed ticket's confirmation number, span identifier, order and
                    // operation to reportCONF_NO_EX_IDENT; unlike the clean buttons, this does not
                    // reload the grid afterwards.
                    reportCONF_NO_EX_IDENT(Convert.ToString(row.Cells["CONF_NO"].Value), Convert.ToString(row.Cells["WFAREPACTYSPANID"].Value), Convert.ToString(row.Cells["ORDERID"].Value), Convert.ToString(row.Cells["OPERATION"].Value));
                }
            }
        }

        private void cATSInsertBAPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addProcess("CATS BAPI Insert", "9");
        }

        /// <summary>
        /// Downloads a clock's database file for the clock selected in the tree. Tags that start
        /// with CLK480- are refused first, and a tag of Clock marks a group node, which is ignored.
        /// For any other tag, the first seven characters are dropped and the rest is the CLOCKS ID,
        /// so seven prefix characters followed by 12 give ID 12.
        /// </summary>
        private void backupClockDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = treeClocks.SelectedNode;

            if (selectedNode.Tag.ToString().StartsWith("CLK480-"))
            {
                MessageBox.Show("This function not supported on 400 series clocks");
                return;
            }

            textBoxResults.Clear();
            listBox2.Items.Clear();
            using (SqlConnection conn = new SqlConnection(connectionstr.Text))
            {
                conn.Open();
                string CLOCKTAG = null;

                if (selectedNode.Tag.ToString() == "Clock")
                {
                    return;
                }
                else
                {
                    string selText = selectedNode.Tag.ToString().Substring(0, 7);
                    CLOCKTAG = selectedNode.Tag.ToString().Remove(0, 7);
                    listBox2.Items.Add("Backing Up " + selectedNode.Text);
                }

                //Gets the ip for the file tranfer request
                SqlDataReader dr;
                SqlCommand cmd;
                cmd = conn.CreateCommand();
                string IP = "";
                string CLOCKINITID = "";
                string CLOCKTYPE = "";
                string DETAIL1 = "";
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT * FROM CLOCKS where ID = @ID";
                cmd.Parameters.AddWithValue("@ID", CLOCKTAG);



                // If several rows match, the last one read wins. If none match, CLOCKTYPE stays
                // empty and the switch below does nothing.
                using (dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        IP = dr["IP"].ToString().Trim();
                        CLOCKINITID = dr["CLOCKINITID"].ToString().Trim();
                        CLOCKTYPE = dr["TYPE"].ToString().Trim();

                        //CLOCK APP ID
                        {
                            // appId is a form-level field, so this lookup also changes the
                            // application id that other clock operations see. It becomes ADP when
                            // the type contains ADP and KR otherwise.
                            appId = "KR";
                            if (CLOCKTYPE.Contains("ADP"))
                            {
                                appId = "ADP";
                            }
                        }

                        DETAIL1 = dr["DEVICENAME"].ToString().Trim();
                    }
                }

                // Only the 4500 types transfer a file; the 480 types only clear the output boxes.
                switch (CLOCKTYPE.ToString())
                {
                    case "4500":
                    case "4500ADP":

                        {
                            string sourcefile = "totaldb.udb";
                            string where = "flash0/db";
                            string host = IP;
                            string userpass = "SuperUser";
                            string Password = "<CLOCK_FTP_PASSWORD>";
                            string dest = @"c:\obnolix\4500Clocks\Backups\" + DETAIL1;
                            // The transfer returns a result that is shown in listBox2. The local
                            // destination folder is named after the device name stored in CLOCKS.
                            listBox2.Items.Add(UtilClass.FTPDownload(sourcefile, where, host, userpass, Password, dest));
                        }
                    break;

                    case "480":
                    case "480ADP":
                        {
                            textBoxResults.Clear();
                            listBox2.Items.Clear();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Uploads a clock database using the same tag handling and CLOCKS lookup as the backup
        /// handler, but without its CLK480- check. It passes the backup's file name, remote folder
        /// and local path, and uses FTPUpload instead of FTPDownload.
        /// </summary>
        private void restoreClockDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textBoxResults.Clear();
            listBox2.Items.Clear();
            using (SqlConnection conn = new SqlConnection(connectionstr.Text))
            {
                conn.Open();

                TreeNode selectedNode = treeClocks.SelectedNode;
                string CLOCKTAG = null;

                if (selectedNode.Tag.ToString() == "Clock")
                {
                  return;
                }
                else
                {
                    string selText = selectedNode.Tag.ToString().Substring(0, 7);
                    CLOCKTAG = selectedNode.Tag.ToString().Remove(0, 7);
                    listBox2.Items.Add("Restoring " + selectedNode.Text);
                }

                //Gets the ip for the file tranfer request
                SqlDataReader dr;
                SqlCommand cmd;
                cmd = conn.CreateCommand();
                string IP = "";
                string CLOCKINITID = "";
                string CLOCKTYPE = "";
                string DETAIL1 = "";
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT * FROM CLOCKS where ID = @ID";
                cmd.Parameters.AddWithValue("@ID", CLOCKTAG);

                using (dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        IP = dr["IP"].ToString().Trim();
                        CLOCKINITID = dr["CLOCKINITID"].ToString().Trim();
                        CLOCKTYPE = dr["TYPE"].ToString().Trim();

                        //CLOCK APP ID
                        {
                            // This sets the shared appId field, just as the backup handler does.
                            appId = "KR";
                            if (CLOCKTYPE.Contains("ADP"))
                            {
                                appId = "ADP";
                            }
                        }

                        DETAIL1 = dr["DEVICENAME"].ToString().Trim();

                    }
                }

                switch (CLOCKTYPE.ToString())
                {
                    case "4500":
                    case "4500ADP":

                        {
                            string sourcefile = "totaldb.udb";
                            string where = "flash0/db";
                            string host = IP;
                            string userpass = "SuperUser";
                            string Password = "<CLOCK_FTP_PASSWORD>";
                            string dest = @"c:\obnolix\4500Clocks\Backups\" + DETAIL1;
                            listBox2.Items.Add(UtilClass.FTPUpload(sourcefile, where, host, userpass, Password, dest));
                        }
                        break;

                    case "480":
                    case "480ADP":
                        {
                            textBoxResults.Clear();
                            listBox2.Items.Clear();
                        }
                        break;
                }
            }
        }

        // A 480 clock is collected in batches by the engine's collection process (PTYP 11).
        private void batchCollectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The string BATCH is stored in COLLECTTYPE for the selected clock.
            setClockFlag("UPDATE CLOCKS SET COLLECTTYPE = @VALUE WHERE ID = @ID", "BATCH", "set to batch collection");
        }

        // The punch receiver re-collects a clock whose RECOLLECT is set.
        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passing true stores a set flag in RECOLLECT for the selected clock.
            setClockFlag("UPDATE CLOCKS SET RECOLLECT = @VALUE WHERE ID = @ID", true, "set to re-collect");
        }

        private void setClockFlag(string sql, object value, string done)
        {
            TreeNode node = treeClocks.SelectedNode;
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionstr.Text))
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    conn.Open();
                    cmd.Parameters.AddWithValue("@VALUE", value);
                    cmd.Parameters.AddWithValue("@ID", node.Tag.ToString().Remove(0, 7));
                    cmd.ExecuteNonQuery();
                }
                // On success the status bar reads as the node text followed by the phrase, for
                // example the clock name then set to re-collect.
                toolStripStatusLabel1.Text = node.Text + " " + done;
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.Text = "Failed to update clock. ERROR:" + ex.Message;
            }
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripStatusLabel1.ForeColor = Color.Green;
            // ClockComCheck's result is shown in green, then the clock tree groups are rebuilt.
            toolStripStatusLabel1.Text = ClockComCheck("","");
            FillClockTreeGroups("");
        }

        private void button6_Click(object sender, EventArgs e)
        {
            Form logform = new CLOCKCOMLOG("CLOCKCOMLOG", "Clock Communications Log");
            // Show(this) opens the log without blocking and makes this form its owner, so it stays
            // above this window and minimizes with it.
            logform.Show(this);
        }

    }
}
