/*
 * Handles a group of events on the main form: editing error-handler rows, filling SAP logon
 * fields, archiving clock punches, importing biometric templates from XML files, installing and
 * uninstalling the gateway Windows services, stopping scheduled work, configuring gauges and
 * saving inbound SFTP connection settings. Most handlers open a short-lived SqlConnection from
 * CString or connectionstr.Text and run one or more parameterized commands. They then update the
 * grid cell, text boxes, list box or status label that shows the changed data. Service handlers
 * run each service executable with /install or /uninstall through a hidden cmd.exe and call
 * checkServiceStatus once that process exits. After dialogs that can change stored settings, the
 * handlers reload the affected view (LoadConnectionStrings, refreshAll, the populate grid
 * methods).
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Data.SqlClient;
using System.IO;
using System.ServiceProcess;
using System.Timers;
using Microsoft.Web.Services3.Messaging;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Data.OleDb;
using System.Threading;
using Microsoft.Web.Services3;
using System.Xml.Serialization;
using System.Security.Cryptography;
using DataToolsPDC;
using System.Net.Mail;
using System.IO.Compression;
using RestSharp;

namespace TelsaTor
{
    public partial class Form1 : Form
    {
        // Record Handler Error Code Messages.
        private void dataGridViewRecordErrorHandler_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header click, which is ignored. Column 0 of the clicked row
            // holds the RECORDERRHNDLR key used by every UPDATE below. Only clicks in columns 2,
            // 4, 5 and 6 do anything, and each opens a multi-line editor seeded with the current
            // cell text.
            if (e.RowIndex >= 0)
            {
                // Update based on column 0 value.
                string myGridRow = dataGridViewRecordErrorHandler[0, e.RowIndex].Value.ToString();
                // Check for column 2 = Error Value
                if (e.ColumnIndex == 2)
                {
                    // Value.ToString() needs a non-null cell value; a null value throws here
                    // before the editor opens, and nothing in this handler catches it.
                    string oldValue = dataGridViewRecordErrorHandler[2, e.RowIndex].Value.ToString();
                    string newValue = EditMultiLineField("Error value for record returned by previous process \n Could be all or part of message. ", "Error message value", oldValue);
                    // Both sides are trimmed before comparing, so an edit that only adds or
                    // removes outer spaces causes no database write; for example an old value "abc
                    // " and a new value "abc" count as equal.
                    if (newValue.Trim() != oldValue.Trim())
                    {
                        using (SqlConnection myConnection = new SqlConnection(CString))
                        {
                            // Each editable column opens its own connection, and the using blocks
                            // close it even if ExecuteNonQuery throws, so one click performs at
                            // most one UPDATE against the row whose ID is in column 0.
                            myConnection.Open();
                            // Column 2 section
                            string sSQL = "UPDATE RECORDERRHNDLR SET EVALUE=@EVALUE WHERE ID=@ID";
                            using (SqlCommand myCommand = new SqlCommand(sSQL, myConnection))
                            {
                                myCommand.CommandText = sSQL;
                                myCommand.Parameters.AddWithValue("@ID", myGridRow);
                                myCommand.Parameters.AddWithValue("@EVALUE", newValue.Trim());
                                myCommand.ExecuteNonQuery();
                            }
                        }
                        // The cell is changed only after ExecuteNonQuery returns, so a failed
                        // UPDATE throws out of the handler and the grid keeps showing the old
                        // value; when it succeeds, the database and the grid both hold the trimmed
                        // text.
                        dataGridViewRecordErrorHandler[2, e.RowIndex].Value = newValue.Trim();
                    }
                }

                // Check for column 4
                if (e.ColumnIndex == 4)
                {
                    string oldRecord = dataGridViewRecordErrorHandler[4, e.RowIndex].Value.ToString();
                    // The distribution list is stored as one string; the prompt asks for
                    // semicolons between addresses, but this handler does not check the format.
                    string newRecord = EditMultiLineField("Email Distribution list \n Use semicolon between email adresses. ", "Modify Email Distribution", oldRecord);
                    if (newRecord.Trim() != oldRecord.Trim())
                    {
                        using (SqlConnection myConnection = new SqlConnection(CString))
                        {
                            myConnection.Open();
                            // Column 4 section
                            string sSQL = "UPDATE RECORDERRHNDLR SET EMAILDISTID=@EMAILDISTID WHERE ID=@ID";
                            using (SqlCommand myCommand = new SqlCommand(sSQL, myConnection))
                            {
                                myCommand.Parameters.AddWithValue("@ID", myGridRow);
                                myCommand.Parameters.AddWithValue("@EMAILDISTID", newRecord.Trim());
                                myCommand.ExecuteNonQuery();
                            }
                        }
                        dataGridViewRecordErrorHandler[4, e.RowIndex].Value = newRecord.Trim();
                    }
                }

                // Column 5
                if (e.ColumnIndex == 5)
                {
                    string oldRecord = dataGridViewRecordErrorHandler[5, e.RowIndex].Value.ToString();
                    // The [SERVERNAME] marker is stored literally in the subject; this handler
                    // does no substitution.
                    string newRecord = EditMultiLineField("Email Subject Line \n Use [SERVERNAME] for place holder. ", "Modify Email Subject Line", oldRecord);
                    if (newRecord.Trim() != oldRecord.Trim())
                    {
                        using (SqlConnection myConnection = new SqlConnection(CString))
                        {
                            myConnection.Open();
                            // Column 5 section
                            string sSQL = "UPDATE RECORDERRHNDLR SET EMAILSUBJECT=@EMAILSUBJECT WHERE ID=@ID";
                            using (SqlCommand myCommand = new SqlCommand(sSQL, myConnection))
                            {
                                myCommand.Parameters.AddWithValue("@ID", myGridRow);
                                myCommand.Parameters.AddWithValue("@EMAILSUBJECT", newRecord.Trim());
                                myCommand.ExecuteNonQuery();
                            }
                        }
                        dataGridViewRecordErrorHandler[5, e.RowIndex].Value = newRecord.Trim();
                    }
                }

                // Column 6
                if (e.ColumnIndex == 6)
                {
                    string oldRecord = dataGridViewRecordErrorHandler[6, e.RowIndex].Value.ToString();
                    // The [ERROR MESSAGE] marker is likewise stored as typed, with no substitution
                    // here.
                    string newRecord = EditMultiLineField("Email Body \n Use [ERROR MESSAGE] for place holder. ", "Modify Email Body", oldRecord);
                    if (newRecord.Trim() != oldRecord.Trim())
                    {
                        using (SqlConnection myConnection = new SqlConnection(CString))
                        {
                            myConnection.Open();
                            // Column 6 section
                            string sSQL = "UPDATE RECORDERRHNDLR SET EMAILBODY=@EMAILBODY WHERE ID=@ID";
                            using (SqlCommand myCommand = new SqlCommand(sSQL, myConnection))
                            {
                                myCommand.Parameters.AddWithValue("@ID", myGridRow);
                                myCommand.Parameters.AddWithValue("@EMAILBODY", newRecord.Trim());
                                myCommand.ExecuteNonQuery();
                            }
                        }
                        dataGridViewRecordErrorHandler[6, e.RowIndex].Value = newRecord.Trim();
                    }
                }
            }


        }



        /// <summary>
        /// Loads the SAPD row whose ID is the first column of the selected combo item and copies
        /// its fields into the SAP logon text boxes.
        /// </summary>
        private void comboBoxSAPDEST_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string sConn = connectionstr.Text;
                // The cast requires SelectedItem to be a DataRowView, as when the combo is bound
                // to a DataTable; ItemArray[0] is the first column of that row.
                string code = ((DataRowView)comboBoxSAPDEST.SelectedItem).Row.ItemArray[0].ToString();
                using (SqlConnection con = new SqlConnection(sConn))
                {
                    con.Open();
                    SqlDataReader rdr = null;
                    SqlCommand sqlc = new SqlCommand("SELECT * FROM SAPD where ID = @ID", con);
                    sqlc.Parameters.AddWithValue("@ID", code);
                    rdr = sqlc.ExecuteReader();
                    // The result of Read is not tested; when no row matches, the first column
                    // access throws and the empty catch ends the handler, leaving every text box
                    // as it was.
                    rdr.Read();
                    txtSAPUser.Text = rdr["SAPU"].ToString().Trim();
                    // The length test uses the untrimmed stored value. A value longer than 12
                    // characters is treated as hex-encoded ciphertext, while one of 12 or fewer is
                    // shown exactly as stored, without trimming.
                    if (rdr["SAPP"].ToString().Length > 12)
                    {
                        // Hex2String turns the trimmed hex back into a string, and Decrypt
                        // reverses it with these fixed literal parameters. Those parameters must
                        // match the ones used when the value was encrypted, or the decryption
                        // throws or yields the wrong text. Any exception here is swallowed, and
                        // the fields assigned above keep their new values.
                        txtSAPPwd.Text = DataToolsPDC.Security.Decrypt(DataToolsPDC.Security.Hex2String(rdr["SAPP"].ToString().Trim()), "PassPhrasePlaceholder",
                           "SaltPlaceholder", "SHA1", 2, "IVPLACEHOLDER000", 256);
                    }
                    else
                    {
                        txtSAPPwd.Text = rdr["SAPP"].ToString();
                    }
                    txtSystemID.Text = rdr["SAPD"].ToString().Trim();
                    txtHost.Text = rdr["HOST"].ToString().Trim();
                    txtSysNo.Text = rdr["SYSN"].ToString().Trim();
                    txtClient.Text = rdr["CLNT"].ToString().Trim();
                    txtLang.Text = rdr["LANG"].ToString().Trim();
                }
            }
            catch { }
        }

        /// <summary>
        /// Archives one clock's punches by renaming their DEVICEID instead of deleting them. With
        /// clock "CLK1" selected, rows with DEVICEID "CLK1" become "ARCHIVE-CLK1", so later queries
        /// by the clock ID no longer see them.
        /// </summary>
        private void syncPunchCollectorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A node must be selected in treeClocks; with none, currNode is null and reading Text
            // throws before the confirmation appears.
            TreeNode currNode = treeClocks.SelectedNode;
            string strClockID = currNode.Text.ToString();
            string message = "This process will archive and clear all punches in the PDC Gateway CLOCKPUNCH table!  Be sure all punches are processed prior to executing this process. (NOTE: INIT punches will not be archived)  Are you sure you want to proceed?";
            string caption = "PDC Gateway Server";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result;

            // Displays the MessageBox.
            result = MessageBox.Show(message, caption, buttons);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                // Archive punches from device
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    // Under standard SQL null handling, rows whose GWSTAT is NULL also fail the <>
                    // 'INIT' test and stay under the live device ID along with the INIT punches.
                    string strSQL = "UPDATE CLOCKPUNCH SET DEVICEID=@ARCHDEVICEID WHERE DEVICEID=@DEVICEID AND GWSTAT <> 'INIT'";
                    using (SqlCommand myCommand = new SqlCommand(strSQL, myConnection))
                    {
                        myCommand.Parameters.AddWithValue("@DEVICEID", strClockID);
                        myCommand.Parameters.AddWithValue("@ARCHDEVICEID", "ARCHIVE-" + strClockID);
                        myCommand.ExecuteNonQuery();
                    }
                }
            }
        }



        /// <summary>
        /// Asks for confirmation, then lets the user pick a folder, starting at the path remembered
        /// in the registry value 4500ClocksPath, and stores the choice back. Every file in that
        /// folder is then passed to insertBiometricXMLFiletoBIOFINGERSCAN.
        /// </summary>
        private void importBiometricXMLFilesFromFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string message = "Do you want to import biometric data from files in a folder into the PDC Gateway Biometric database table ?  This will overwrite previous biometric templates.";
            string caption = "PDC Gateway Server";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result;
            string theFolder = "";
            // Displays the MessageBox.
            result = MessageBox.Show(message, caption, buttons);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                // Get folder where biometric files are stored for import
                using (FolderBrowserDialog fbd = new FolderBrowserDialog())
                {
                    //read the default register value from Windows registry
                    Utility.ModifyRegistry.ModifyRegistry myRegistry = new Utility.ModifyRegistry.ModifyRegistry();
                    string subKey = myRegistry.Read("4500ClocksPath");
                    // A missing or empty registry value falls back to the built-in default folder
                    // path.
                    if (subKey == null || subKey == "")
                    {
                        subKey = "c:\\obnolix\\4500Clocks";
                    }
                    fbd.SelectedPath = subKey;
                    if (fbd.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            // theFolder is assigned before the registry write, so if Write throws,
                            // the error is shown but the import still goes ahead with the chosen
                            // folder.
                            theFolder = fbd.SelectedPath;
                            //update the register value to Windows registry
                            myRegistry.Write("4500ClocksPath", theFolder);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                        }
                    }
                    else
                    {
                        // Cancelling the folder dialog ends the handler before anything is logged
                        // or written.
                        return;
                    }
                }
                // Progress goes to listBox2: a start line, one Processing line for each file that
                // passes the content checks, and a completion line.
                listBox2.Items.Add("Begin biometric template file import...");
                listBox2.Items.Add("Opening Folder for template data...");
                DirectoryInfo d = new DirectoryInfo(theFolder);
                // GetFiles lists only the top level of the folder, and every file is handed to the
                // importer regardless of extension, so each one must be loadable as XML.
                FileInfo[] Files = d.GetFiles();
                foreach (FileInfo file in Files)
                {
                    // Get Template data from each file
                    if ((toolStripClockType.Text.Contains("4500")))
                    {
                        insertBiometricXMLFiletoBIOFINGERSCAN(file.FullName);
                    }
                    else
                    {
                        // The clock type test runs inside the loop, so for a non-4500 type the
                        // message appears on the first file and the method returns before any
                        // import. An empty folder skips the loop and still logs completion.
                        MessageBox.Show("Not supported for 480 clocks");
                        return;
                    }
                }
                listBox2.Items.Add("Biometric file import complete");

            }
        }
        /// <summary>
        /// Imports the primary and secondary fingerprint templates of every Record element in one
        /// XML file into BIOFINGERSCAN, replacing the stored row for the same employee and
        /// priority. Delete requests and files without biometric data are skipped without a log
        /// line.
        /// </summary>
        private void insertBiometricXMLFiletoBIOFINGERSCAN(string FILE)
        {
            string sConn = connectionstr.Text;
            XmlDocument doc = new XmlDocument();

            // Load throws on a file that is not well-formed XML, and neither this method nor the
            // folder import catches it, so one such file stops the import of the remaining files.
            doc.Load(FILE);

            // Both checks match raw text in InnerXml, so the tags must be adjacent with no
            // whitespace or attributes between them. The delete form is tested first because it
            // also contains the data marker that the second check looks for.
            if (doc.InnerXml.Contains("<delete><Data><Biometric>"))
            {
                return;
            }
            if (!doc.InnerXml.Contains("<Data><Biometric>"))
            {
                return;
            }
            // Open database connection
            using (SqlConnection con = new SqlConnection(sConn))
            {
                con.Open();

                listBox2.Items.Add("Processing " + FILE);

                // GetElementsByTagName finds Record elements at any depth, in document order.
                XmlNodeList recordList = doc.GetElementsByTagName("Record");
                

                foreach (XmlNode myNode in recordList)
                {
                    // Each Record needs an id attribute; when it is absent, GetNamedItem returns
                    // null and .Value throws. The same holds for templateModel and fingerId on
                    // each template element.
                    String empid = myNode.Attributes.GetNamedItem("id").Value.ToString();


                    // SelectSingleNode with a bare name looks only at direct children of the
                    // Record. A Record without PrimaryTemplate leaves any stored priority 1 row
                    // untouched.
                    XmlNode myPTTemplate = myNode.SelectSingleNode("PrimaryTemplate");
                    if (myPTTemplate != null)
                    {
                        String PTtemplate = myPTTemplate.Attributes.GetNamedItem("templateModel").Value.ToString();
                        String PTfingerID = myPTTemplate.Attributes.GetNamedItem("fingerId").Value.ToString();
                        // Deleting before inserting leaves at most one row from this import per
                        // TIMEID_NO and priority. Priority 1 comes from PrimaryTemplate and
                        // priority 2 from SecondaryTemplate.
                        using (SqlCommand deleteTemplate = new SqlCommand("DELETE FROM BIOFINGERSCAN WHERE TIMEID_NO = @TIMEID_NO AND PRIORITYNUM = @PRIORITYNUM", con))
                        {
                            deleteTemplate.Parameters.AddWithValue("@TIMEID_NO", empid);
                            deleteTemplate.Parameters.AddWithValue("@PRIORITYNUM", "1");
                            deleteTemplate.ExecuteNonQuery();
                        }
                        using (SqlCommand insertTemplate = new SqlCommand("INSERT INTO BIOFINGERSCAN (TIMEID_NO, PRIORITYNUM, FINGERNUM, BIOENROLLMENTDTM, THRESHOLDNUM, TEMPLATETXT, DATASOURCEID, UPDATEDTM, BIOFINGRSCNTYPID) VALUES (@TIMEID_NO, @PRIORITYNUM, @FINGERNUM, @BIOENROLLMENTDTM, @THRESHOLDNUM, @TEMPLATETXT, @DATASOURCEID, @UPDATEDTM, @BIOFINGRSCNTYPID)", con))
                        {
                            insertTemplate.Parameters.AddWithValue("@TIMEID_NO", empid);
                            insertTemplate.Parameters.AddWithValue("@PRIORITYNUM", "1");
                            insertTemplate.Parameters.AddWithValue("@FINGERNUM", PTfingerID);
                            insertTemplate.Parameters.AddWithValue("@BIOENROLLMENTDTM", System.DateTime.Now);
                            // THRESHOLDNUM, DATASOURCEID and BIOFINGRSCNTYPID are the same fixed
                            // values for every imported template, and both timestamps are the
                            // import time, not values read from the file.
                            insertTemplate.Parameters.AddWithValue("@THRESHOLDNUM", "1");
                            insertTemplate.Parameters.AddWithValue("@TEMPLATETXT", PTtemplate);
                            insertTemplate.Parameters.AddWithValue("@DATASOURCEID", "000000");
                            insertTemplate.Parameters.AddWithValue("@UPDATEDTM", System.DateTime.Now);
                            insertTemplate.Parameters.AddWithValue("@BIOFINGRSCNTYPID", "1");
                            insertTemplate.ExecuteNonQuery();
                        }
                    }
                    XmlNode mySTTemplate = myNode.SelectSingleNode("SecondaryTemplate");
                    // Same delete-then-insert steps as the primary block, using PRIORITYNUM 2 and
                    // the secondary finger and template.
                    if (mySTTemplate != null)
                    {
                        String STtemplate = mySTTemplate.Attributes.GetNamedItem("templateModel").Value.ToString();
                        String STfingerID = mySTTemplate.Attributes.GetNamedItem("fingerId").Value.ToString();
                        using (SqlCommand deleteTemplate = new SqlCommand("DELETE FROM BIOFINGERSCAN WHERE TIMEID_NO = @TIMEID_NO AND PRIORITYNUM = @PRIORITYNUM", con))
                        {
                            deleteTemplate.Parameters.AddWithValue("@TIMEID_NO", empid);
                            deleteTemplate.Parameters.AddWithValue("@PRIORITYNUM", "2");
                            deleteTemplate.ExecuteNonQuery();
                        }
                        using (SqlCommand insertTemplate = new SqlCommand("INSERT INTO BIOFINGERSCAN (TIMEID_NO, PRIORITYNUM, FINGERNUM, BIOENROLLMENTDTM, THRESHOLDNUM, TEMPLATETXT, DATASOURCEID, UPDATEDTM, BIOFINGRSCNTYPID) VALUES (@TIMEID_NO, @PRIORITYNUM, @FINGERNUM, @BIOENROLLMENTDTM, @THRESHOLDNUM, @TEMPLATETXT, @DATASOURCEID, @UPDATEDTM, @BIOFINGRSCNTYPID)", con))
                        {
                            insertTemplate.Parameters.AddWithValue("@TIMEID_NO", empid);
                            insertTemplate.Parameters.AddWithValue("@PRIORITYNUM", "2");
                            insertTemplate.Parameters.AddWithValue("@FINGERNUM", STfingerID);
                            insertTemplate.Parameters.AddWithValue("@BIOENROLLMENTDTM", System.DateTime.Now);
                            insertTemplate.Parameters.AddWithValue("@THRESHOLDNUM", "1");
                            insertTemplate.Parameters.AddWithValue("@TEMPLATETXT", STtemplate);
                            insertTemplate.Parameters.AddWithValue("@DATASOURCEID", "000000");
                            insertTemplate.Parameters.AddWithValue("@UPDATEDTM", System.DateTime.Now);
                            insertTemplate.Parameters.AddWithValue("@BIOFINGRSCNTYPID", "1");
                            insertTemplate.ExecuteNonQuery();
                        }
                    }
                }
            }

        }

        private void databaseSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form serverSettings = new ServerSettings();
            serverSettings.ShowDialog(this);
            // LoadConnectionStrings runs only after ShowDialog returns, so connection settings
            // saved in the modal dialog are picked up by the form.
            LoadConnectionStrings();
        }

        private void buttonKeyErrorLog_Click(object sender, EventArgs e)
        {
            // The log path is the workingFolder text plus a fixed file name. When the file exists,
            // a modeless viewer opens and checkErrorLogs runs again; when it does not, the button
            // is hidden because there is no log to show.
            if (System.IO.File.Exists(workingFolder.Text + "\\PDCGatewaySecurity.txt"))
            {
                LogFileViewer logviewer = new LogFileViewer(workingFolder.Text + "\\PDCGatewaySecurity.txt", "Security Key Violations");
                logviewer.Show();
                checkErrorLogs();
            }
            else
            {
                buttonKeyErrorLog.Visible = false;
            }
        }

        private void latestUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string message1 = "Are you sure you want to upgrade to the latest version of the PDC Gateway Monitor?  This should be discussed with obnolix support before executing this process.";
            string caption1 = "PDC Gateway Monitor";
            MessageBoxButtons buttons1 = MessageBoxButtons.YesNo;
            DialogResult result1;

            // Displays the MessageBox.
            result1 = MessageBox.Show(message1, caption1, buttons1);
            if (result1 == System.Windows.Forms.DialogResult.Yes)
            {
                // Only the confirmation and this notice are shown; no update is carried out.
                MessageBox.Show("This automated feature is disabled on this version.");
            }
        }
        /// <summary>
        /// Stops GatewayServer through StopService, then runs the executable's own /uninstall
        /// switch in a hidden cmd.exe window.
        /// </summary>
        private void uninstallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StopService("GatewayServer", 30000);
            System.Diagnostics.Process UninstallProcess = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo uninstallStartinfo = new System.Diagnostics.ProcessStartInfo();
            uninstallStartinfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            uninstallStartinfo.FileName = "cmd.exe";
            // The executable name is resolved against the process's current working directory, the
            // same place the install handlers test with File.Exists.
            uninstallStartinfo.Arguments = "/C GatewayServer50.exe /uninstall";
            UninstallProcess.StartInfo = uninstallStartinfo;
            UninstallProcess.Start();
            // WaitForExit blocks the UI thread until the command finishes, so checkServiceStatus
            // reads the state after the uninstall instead of during it.
            UninstallProcess.WaitForExit();
            checkServiceStatus();
        }

        private void installToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Install handlers check that the executable exists first, so a missing one is
            // reported instead of launching cmd.exe; the uninstall handlers make no such check.
            if (!System.IO.File.Exists("GatewayServer50.exe"))
            {
                MessageBox.Show("This service is not available on this system");
                return;
            }
            System.Diagnostics.Process UninstallProcess = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo uninstallStartinfo = new System.Diagnostics.ProcessStartInfo();
            uninstallStartinfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            uninstallStartinfo.FileName = "cmd.exe";
            uninstallStartinfo.Arguments = "/C GatewayServer50.exe /install";
            UninstallProcess.StartInfo = uninstallStartinfo;
            UninstallProcess.Start();
            // The command's exit code is not read, so the only feedback on success is what
            // checkServiceStatus then shows.
            UninstallProcess.WaitForExit();
            checkServiceStatus();
        }

        private void getLatestVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string message = "Are you sure you want to upgrade to the latest version of the PDC Gateway Server Service?  This should be discussed with obnolix support before executing this process.";
            string caption = "PDC Gateway Server";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result;

            // Displays the MessageBox.
            result = MessageBox.Show(message, caption, buttons);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                string strVersionURL = "https://downloads.example/download/PDCGatewayServer/";
                string strVersionFile = "GatewayServer50.exe";
                string strFilepath = null;

                using (WebClient Client = new WebClient())
                {
                    strFilepath = strVersionURL + strVersionFile;
                    // DownloadFile writes the file into the current working directory under the
                    // same name, replacing an existing GatewayServer50.exe; exceptions from the
                    // download are not handled in this method.
                    Client.DownloadFile(strFilepath, strVersionFile);
                }
            }
        }

        /// <summary>
        /// The remaining install and uninstall handlers repeat the same launch pattern for
        /// GatewayIDOCReceiver.exe, GatewayPunchReceiver.exe and ClockSimulator.exe.
        /// </summary>
        private void installServiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!System.IO.File.Exists("GatewayIDOCReceiver.exe"))
            {
                MessageBox.Show("This service is not available on this system");
                return;
            }
            System.Diagnostics.Process UninstallProcess = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo uninstallStartinfo = new System.Diagnostics.ProcessStartInfo();
            uninstallStartinfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            uninstallStartinfo.FileName = "cmd.exe";
            uninstallStartinfo.Arguments = "/C GatewayIDOCReceiver.exe /install";
            UninstallProcess.StartInfo = uninstallStartinfo;
            UninstallProcess.Start();
            UninstallProcess.WaitForExit();
            checkServiceStatus();
        }

        private void uninstallServiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // StopService is given the service name, while the command line uses the executable
            // file name.
            StopService("GatewayIDOCReceiver", 30000);
            System.Diagnostics.Process UninstallProcess = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo uninstallStartinfo = new System.Diagnostics.ProcessStartInfo();
            uninstallStartinfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            uninstallStartinfo.FileName = "cmd.exe";
            uninstallStartinfo.Arguments = "/C GatewayIDOCReceiver.exe /uninstall"; ;
            UninstallProcess.StartInfo = uninstallStartinfo;
            UninstallProcess.Start();
            UninstallProcess.WaitForExit();
            checkServiceStatus();
        }

        private void installServiceToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!System.IO.File.Exists("GatewayPunchReceiver.exe"))
            {
                MessageBox.Show("This service is not available on this system");
                return;
            }
            System.Diagnostics.Process UninstallProcess = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo uninstallStartinfo = new System.Diagnostics.ProcessStartInfo();
            uninstallStartinfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            uninstallStartinfo.FileName = "cmd.exe";
            uninstallStartinfo.Arguments = "/C GatewayPunchReceiver.exe /install"; ;
            UninstallProcess.StartInfo = uninstallStartinfo;
            UninstallProcess.Start();
            UninstallProcess.WaitForExit();
            checkServiceStatus();
        }

        private void uninstallServiceToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Stops the service named GatewayClockCom, then uninstalls through
            // GatewayPunchReceiver.exe.
            StopService("GatewayClockCom", 30000);
            System.Diagnostics.Process UninstallProcess = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo uninstallStartinfo = new System.Diagnostics.ProcessStartInfo();
            uninstallStartinfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            uninstallStartinfo.FileName = "cmd.exe";
            uninstallStartinfo.Arguments = "/C GatewayPunchReceiver.exe /uninstall"; ;
            UninstallProcess.StartInfo = uninstallStartinfo;
            UninstallProcess.Start();
            UninstallProcess.WaitForExit();
            checkServiceStatus();
        }

        private void installServiceToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (!System.IO.File.Exists("ClockSimulator.exe"))
            {
                MessageBox.Show("This service is not available on this system");
                return;
            }
            System.Diagnostics.Process UninstallProcess = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo uninstallStartinfo = new System.Diagnostics.ProcessStartInfo();
            uninstallStartinfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            uninstallStartinfo.FileName = "cmd.exe";
            uninstallStartinfo.Arguments = "/C ClockSimulator.exe /install"; ;
            UninstallProcess.StartInfo = uninstallStartinfo;
            UninstallProcess.Start();
            UninstallProcess.WaitForExit();
            checkServiceStatus();
        }

        private void uninstallServiceToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The service stopped here is GatewayClockSimulator, while the executable run is
            // ClockSimulator.exe.
            StopService("GatewayClockSimulator", 30000);
            System.Diagnostics.Process UninstallProcess = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo uninstallStartinfo = new System.Diagnostics.ProcessStartInfo();
            uninstallStartinfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            uninstallStartinfo.FileName = "cmd.exe";
            uninstallStartinfo.Arguments = "/C ClockSimulator.exe /uninstall"; ;
            UninstallProcess.StartInfo = uninstallStartinfo;
            UninstallProcess.Start();
            UninstallProcess.WaitForExit();
            checkServiceStatus();
        }

        /// <summary>
        /// Disables every TIMR entry by setting ENBL to 0, then deletes the PEND rows whose RUNG is
        /// 0; PEND rows with any other RUNG value remain.
        /// </summary>
        private void buttonStopAll_Click(object sender, EventArgs e)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(CString))
                {
                    myConnection.Open();
                    string sSQL = "UPDATE TIMR SET ENBL = 0";
                    using (SqlCommand myCommand = new SqlCommand(sSQL, myConnection))
                    {
                        myCommand.ExecuteNonQuery();
                    }
                    // Both statements share one connection with no transaction, so if the DELETE
                    // fails, the TIMR update is already applied and the grids are not reloaded.
                    sSQL = "DELETE FROM PEND WHERE RUNG = 0";
                    using (SqlCommand myCommand = new SqlCommand(sSQL, myConnection))
                    {
                        myCommand.ExecuteNonQuery();
                    }
                }
                // All three grids are reloaded only after both statements succeed; any failure is
                // shown in red in the status label instead.
                populateTIMRGrid();
                populateTHRDGrid();
                populatePENDGrid();

            }
            catch (Exception myerr)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = myerr.Message;
            }
        }

        /// <summary>
        /// Shows the 1-based position of the first selected row: index 0 displays 1, and no
        /// selection displays 0.
        /// </summary>
        private void dataGridViewPunches_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridViewPunches.SelectedRows.Count > 0)
            {
                textBox4.Text = (dataGridViewPunches.SelectedRows[0].Index + 1).ToString();
            }
            else
            {
                textBox4.Text = "0";
            }
        }

        /// <summary>
        /// Same 1-based row position as the punch grid, for the employee grid and textBox7.
        /// </summary>
        private void dataGridViewEmployees_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridViewEmployees.SelectedRows.Count > 0)
            {
                textBox7.Text = (dataGridViewEmployees.SelectedRows[0].Index + 1).ToString();
            }
            else
            {
                textBox7.Text = "0";
            }
        }

        private void KronosClocks_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same lookup as comboBoxSAPDEST_SelectedIndexChanged, keyed by the CATS combo. It fills
        /// the same SAP text boxes, so whichever combo changed last decides what they show.
        /// </summary>
        private void comboBoxCATSSAPDEST_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string sConn = connectionstr.Text;
                string code = ((DataRowView)comboBoxCATSSAPDEST.SelectedItem).Row.ItemArray[0].ToString();
                using (SqlConnection con = new SqlConnection(sConn))
                {
                    con.Open();
                    SqlDataReader rdr = null;
                    SqlCommand sqlc = new SqlCommand("SELECT * FROM SAPD where ID = @ID", con);
                    sqlc.Parameters.AddWithValue("@ID", code);
                    rdr = sqlc.ExecuteReader();
                    rdr.Read();
                    txtSAPUser.Text = rdr["SAPU"].ToString().Trim();
                    if (rdr["SAPP"].ToString().Length > 12)
                    {
                        txtSAPPwd.Text = DataToolsPDC.Security.Decrypt(DataToolsPDC.Security.Hex2String(rdr["SAPP"].ToString().Trim()), "PassPhrasePlaceholder",
                           "SaltPlaceholder", "SHA1", 2, "IVPLACEHOLDER000", 256);
                    }
                    else
                    {
                        txtSAPPwd.Text = rdr["SAPP"].ToString();
                    }
                    txtSystemID.Text = rdr["SAPD"].ToString().Trim();
                    txtHost.Text = rdr["HOST"].ToString().Trim();
                    txtSysNo.Text = rdr["SYSN"].ToString().Trim();
                    txtClient.Text = rdr["CLNT"].ToString().Trim();
                    txtLang.Text = rdr["LANG"].ToString().Trim();
                }
            }
            catch { }
        }

        private void sGauge1_DoubleClick(object sender, EventArgs e)
        {
            // Gauge configuration is open only when GUIAdmin is set; for other users a
            // double-click does nothing.
            if (!GUIAdmin)
            {
                return;
            }
            // The gauge number is passed as a string, and refreshAll runs after the modal dialog
            // closes so saved gauge settings are redrawn.
            GaugeSet gform = new GaugeSet("1", connectionstr.Text);
            gform.ShowDialog();
            refreshAll();
        }

        private void sGauge2_ValueInRangeChanged(object sender, ValueInRangeChangedEventArgs e)
        {

        }

        private void sGauge1_ValueInRangeChanged(object sender, ValueInRangeChangedEventArgs e)
        {

        }

        /// <summary>
        /// Each gauge's MouseUp passes its own number, 1 to 8, to showMonitorViewRecords.
        /// </summary>
        private void sGauge1_MouseUp(object sender, MouseEventArgs e)
        {
            showMonitorViewRecords(e, 1);
        }

        private void sGauge2_MouseUp(object sender, MouseEventArgs e)
        {
            showMonitorViewRecords(e, 2);
        }

        private void sGauge3_MouseUp(object sender, MouseEventArgs e)
        {
            showMonitorViewRecords(e, 3);
        }

        private void sGauge4_MouseUp(object sender, MouseEventArgs e)
        {
            showMonitorViewRecords(e, 4);
        }

        private void sGauge5_MouseUp(object sender, MouseEventArgs e)
        {
            showMonitorViewRecords(e, 5);
        }

        private void sGauge6_MouseUp(object sender, MouseEventArgs e)
        {
            showMonitorViewRecords(e, 6);
        }

        private void sGauge7_MouseUp(object sender, MouseEventArgs e)
        {
            showMonitorViewRecords(e, 7);
        }

        private void sGauge8_MouseUp(object sender, MouseEventArgs e)
        {
            showMonitorViewRecords(e, 8);
        }

        // A right click on a gauge lists the records of the view behind it (MonitorView1..8).
        private void showMonitorViewRecords(MouseEventArgs e, int view)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            var SQV = new SQLViewer();
            // The view name is built from the gauge number; for example view 3 queries
            // MonitorView3 and captions the viewer MonitorView3 Records.
            SQV.SQLValue = "select * from MonitorView" + view;
            SQV.FormCaption = "MonitorView" + view + " Records";
            SQV.CString = CString;
            SQV.ShowDialog();
        }

        /// <summary>
        /// Gauges 2 to 8 repeat the admin check, the GaugeSet dialog with their own number, and the
        /// refresh.
        /// </summary>
        private void sGauge2_DoubleClick(object sender, EventArgs e)
        {
            if (!GUIAdmin)
            {
                return;
            }
            GaugeSet gform = new GaugeSet("2", connectionstr.Text);
            gform.ShowDialog();
            refreshAll();
        }

        private void sGauge3_DoubleClick(object sender, EventArgs e)
        {
            if (!GUIAdmin)
            {
                return;
            }
            GaugeSet gform = new GaugeSet("3", connectionstr.Text);
            gform.ShowDialog();
            refreshAll();
        }

        private void sGauge4_DoubleClick(object sender, EventArgs e)
        {
            if (!GUIAdmin)
            {
                return;
            }
            GaugeSet gform = new GaugeSet("4", connectionstr.Text);
            gform.ShowDialog();
            refreshAll();
        }

        private void sGauge5_DoubleClick(object sender, EventArgs e)
        {
            if (!GUIAdmin)
            {
                return;
            }
            GaugeSet gform = new GaugeSet("5", connectionstr.Text);
            gform.ShowDialog();
            refreshAll();
        }

        private void sGauge6_DoubleClick(object sender, EventArgs e)
        {
            if (!GUIAdmin)
            {
                return;
            }
            GaugeSet gform = new GaugeSet("6", connectionstr.Text);
            gform.ShowDialog();
            refreshAll();
        }

        private void sGauge7_DoubleClick(object sender, EventArgs e)
        {
            if (!GUIAdmin)
            {
                return;
            }
            GaugeSet gform = new GaugeSet("7", connectionstr.Text);
            gform.ShowDialog();
            refreshAll();
        }

        private void sGauge8_DoubleClick(object sender, EventArgs e)
        {
            if (!GUIAdmin)
            {
                return;
            }
            GaugeSet gform = new GaugeSet("8", connectionstr.Text);
            gform.ShowDialog();
            refreshAll();
        }

        /// <summary>
        /// After confirmation, saves the inbound SFTP connection row in CPNT, converting the
        /// delimiter and connection type to their stored codes, then saves the structure tree when
        /// one is loaded.
        /// </summary>
        private void toolStripCPNTinSFTPsave_Click(object sender, EventArgs e)
        {
            string strTemp = "";
            string caption = "PDC Gateway";
            MessageBoxButtons buttons;
            DialogResult result;
            buttons = MessageBoxButtons.YesNo;
            strTemp = "Are you sure you want to save these connection settings?";
            result = MessageBox.Show(strTemp, caption, buttons);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    string strDelimiter = "";
                    // The delimiter is stored as a decimal character code: [TAB] gives 9, [SPACE]
                    // gives 32 and any other single character gives its own code, so "," becomes
                    // 44. Convert.ToChar throws for empty or multi-character text, and the catch
                    // below then shows the error with nothing saved.
                    if (toolStripCPNTinSFTPdeli.Text == "[TAB]")
                    {
                        strDelimiter = "9";
                    }
                    else if (toolStripCPNTinSFTPdeli.Text == "[SPACE]")
                    {
                        strDelimiter = "32";
                    }
                    else
                    {
                        int charValue = Convert.ToChar(toolStripCPNTinSFTPdeli.Text);
                        strDelimiter = charValue.ToString();
                    }
                    // CTYP is 3 for Fixed Length, 4 for Delimited, and 1 for any other type text.
                    string ctypeIntVal = "1";
                    if (toolStripCPNTinSFTPctyp.Text == "Fixed Length")
                    {
                        ctypeIntVal = "3";
                    }
                    else if (toolStripCPNTinSFTPctyp.Text == "Delimited")
                    {
                        ctypeIntVal = "4";
                    }
                    string strLocNam = toolStripCPNTinSFTPcnam.Text;
                    // When the structure tree has nodes, the text of its first root node replaces
                    // the CNAM box value.
                    if (treeViewIB.Nodes.Count > 0)
                    {
                        strLocNam = treeViewIB.Nodes[0].Text;
                    }
                    using (SqlConnection myConnection = new SqlConnection(CString))
                    {
                        myConnection.Open();
                        SqlCommand myCommand = myConnection.CreateCommand();

                        string sSQL = "UPDATE CPNT SET DSCR = @DSCR, CTYP = @CTYP, CLOC = @CLOC,FEXT = @FEXT,CNAM = @CNAM, FONL = @FONL, DELI = @DELI, BAG1 = @BAG1, BAG2 = @BAG2, BAG3 = @BAG3 WHERE ID = @ID";
                        myCommand.CommandText = (sSQL);
                        myCommand.Parameters.AddWithValue("@ID", toolStripCPNTinSFTPid.Text);
                        myCommand.Parameters.AddWithValue("@CTYP", ctypeIntVal);
                        myCommand.Parameters.AddWithValue("@CLOC", toolStripCPNTinSFTPcloc.Text);
                        myCommand.Parameters.AddWithValue("@FEXT", toolStripCPNTinSFTPfext.Text);
                        myCommand.Parameters.AddWithValue("@CNAM", strLocNam);
                        myCommand.Parameters.AddWithValue("@DSCR", toolStripCPNTinSFTPdscr.Text);
                        // FONL is always written as an empty string, whatever it held before.
                        myCommand.Parameters.AddWithValue("@FONL", "");
                        myCommand.Parameters.AddWithValue("@DELI", strDelimiter);
                        myCommand.Parameters.AddWithValue("@BAG1", toolStripCPNTinSFTPbag1.Text);
                        myCommand.Parameters.AddWithValue("@BAG2", toolStripCPNTinSFTPbag2.Text);
                        myCommand.Parameters.AddWithValue("@BAG3", toolStripCPNTinSFTPbag3.Text);
                        myCommand.ExecuteNonQuery();
                    }
                    // The structure save runs only after the CPNT update succeeds, since an
                    // exception jumps to the catch, and it is skipped when the tree has no nodes.
                    if (treeViewIB.Nodes.Count > 0)
                    {
                        saveSTRUfromTree(treeViewIB, toolStripCPNTinSFTPid.Text);
                    }
                }
                catch (Exception myerr)
                {
                    // Both a failed update and a failed structure save end here; the status label
                    // turns red and shows the exception message.
                    toolStripStatusLabel1.ForeColor = Color.Red;
                    toolStripStatusLabel1.Text = myerr.Message;
                }
            }

        }




    }

}
