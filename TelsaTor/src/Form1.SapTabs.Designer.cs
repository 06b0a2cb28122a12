using System.Windows.Forms;
using System;
using System.Security.Principal;
using System.Data.SqlClient;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.Web.Services3.Messaging;
using System.Net.Mail;
using System.Net.Mime;
using System.ServiceProcess;
using System.Drawing;
using System.Diagnostics.PerformanceData;
using System.Timers;
using SAP.Middleware.Connector;
using ScintillaNET;
using System.DirectoryServices.AccountManagement;

namespace TelsaTor {
    public partial class Form1 : Form {
        /// <summary>
        /// Builds the upload-error, PP confirmation, SAP destination, CATS and globals tabs and
        /// wires their handlers; the ten cell styles serve the grids.
        /// </summary>
        private void InitializeComponentPart6()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle46 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle47 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle48 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle49 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle50 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle51 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle52 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle53 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle54 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle55 = new System.Windows.Forms.DataGridViewCellStyle();
            tabPage3.Controls.Add(this.PPULPlant);
            this.HelpProviderHG.SetHelpKeyword(this.tabPage3, "Form1.htm#tabPage3_9");
            this.HelpProviderHG.SetHelpNavigator(this.tabPage3, System.Windows.Forms.HelpNavigator.Topic);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.HelpProviderHG.SetShowHelp(this.tabPage3, true);
            this.tabPage3.Size = new System.Drawing.Size(819, 661);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "PP/PM Upload Errors";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.Enter += new System.EventHandler(tabPage3_Enter);
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(669, 29);
            this.label62.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(99, 13);
            this.label62.TabIndex = 91;
            this.label62.Text = "Records to Display:";
            // 
            // textBoxNumberRecsPPUP
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxNumberRecsPPUP, "Form1.htm#label10");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxNumberRecsPPUP, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxNumberRecsPPUP.Location = new System.Drawing.Point(772, 26);
            this.textBoxNumberRecsPPUP.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.textBoxNumberRecsPPUP.Name = "textBoxNumberRecsPPUP";
            this.HelpProviderHG.SetShowHelp(this.textBoxNumberRecsPPUP, true);
            this.textBoxNumberRecsPPUP.Size = new System.Drawing.Size(33, 20);
            this.textBoxNumberRecsPPUP.TabIndex = 90;
            this.textBoxNumberRecsPPUP.Text = "100";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(501, 10);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(82, 13);
            this.label61.TabIndex = 89;
            this.label61.Text = "GWSTAT Filter:";
            // 
            // textBoxGWSTATFilterPPUP
            // 
            this.textBoxGWSTATFilterPPUP.Location = new System.Drawing.Point(589, 7);
            this.textBoxGWSTATFilterPPUP.Name = "textBoxGWSTATFilterPPUP";
            this.textBoxGWSTATFilterPPUP.Size = new System.Drawing.Size(72, 20);
            this.textBoxGWSTATFilterPPUP.TabIndex = 88;
            this.textBoxGWSTATFilterPPUP.Text = "ERROR";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label54.Location = new System.Drawing.Point(7, 263);
            this.label54.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(106, 13);
            this.label54.TabIndex = 86;
            this.label54.Text = "PM Upload Errors";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label53.Location = new System.Drawing.Point(7, 33);
            this.label53.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(104, 13);
            this.label53.TabIndex = 85;
            this.label53.Text = "PP Upload Errors";
            // 
            // dataGridViewPMUpErrors
            // 
            this.dataGridViewPMUpErrors.AllowUserToOrderColumns = true;
            this.dataGridViewPMUpErrors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPMUpErrors.Location = new System.Drawing.Point(8, 279);
            this.dataGridViewPMUpErrors.Name = "dataGridViewPMUpErrors";
            this.dataGridViewPMUpErrors.Size = new System.Drawing.Size(797, 208);
            this.dataGridViewPMUpErrors.TabIndex = 20;
            this.dataGridViewPMUpErrors.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewPMUpErrors_CellMouseClick);
            this.dataGridViewPMUpErrors.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPMUpErrors_CellValueChanged);
            this.dataGridViewPMUpErrors.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewPMUpErrors_ColumnDisplayIndexChanged);
            this.dataGridViewPMUpErrors.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewPMUpErrors_ColumnWidthChanged);
            this.dataGridViewPMUpErrors.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewPMUpErrors_UserDeletingRow);
            this.dataGridViewPMUpErrors.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewPMUpErrors_MouseUp);
            // 
            // dataGridViewPPUpErrors
            // 
            this.dataGridViewPPUpErrors.AllowUserToOrderColumns = true;
            this.dataGridViewPPUpErrors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPPUpErrors.Location = new System.Drawing.Point(8, 49);
            this.dataGridViewPPUpErrors.Name = "dataGridViewPPUpErrors";
            this.dataGridViewPPUpErrors.Size = new System.Drawing.Size(797, 208);
            this.dataGridViewPPUpErrors.TabIndex = 19;
            this.dataGridViewPPUpErrors.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPPUpErrors_CellContentClick);
            this.dataGridViewPPUpErrors.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewPPUpErrors_CellMouseClick);
            this.dataGridViewPPUpErrors.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPPUpErrors_CellValueChanged);
            this.dataGridViewPPUpErrors.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewPPUpErrors_ColumnDisplayIndexChanged);
            this.dataGridViewPPUpErrors.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewPPUpErrors_ColumnWidthChanged);
            this.dataGridViewPPUpErrors.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewPPUpErrors_UserDeletingRow);
            this.dataGridViewPPUpErrors.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewPPUpErrors_MouseUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(338, 9);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Work Center";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(215, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Plant";
            // 
            // PPULWorkCntr
            // 
            this.PPULWorkCntr.DisplayMember = "WORK_CNTR";
            this.PPULWorkCntr.FormattingEnabled = true;
            this.HelpProviderHG.SetHelpKeyword(this.PPULWorkCntr, "Form1.htm#label2");
            this.HelpProviderHG.SetHelpNavigator(this.PPULWorkCntr, System.Windows.Forms.HelpNavigator.Topic);
            this.PPULWorkCntr.Location = new System.Drawing.Point(407, 6);
            this.PPULWorkCntr.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.PPULWorkCntr.Name = "PPULWorkCntr";
            this.HelpProviderHG.SetShowHelp(this.PPULWorkCntr, true);
            this.PPULWorkCntr.Size = new System.Drawing.Size(76, 21);
            this.PPULWorkCntr.TabIndex = 5;
            this.PPULWorkCntr.ValueMember = "WORK_CNTR";
            this.PPULWorkCntr.SelectedIndexChanged += new System.EventHandler(this.PPULWorkCntr_SelectedIndexChanged);
            // 
            // btnRefresh
            // 
            this.HelpProviderHG.SetHelpKeyword(this.btnRefresh, "Form1.htm#btnRefresh");
            this.HelpProviderHG.SetHelpNavigator(this.btnRefresh, System.Windows.Forms.HelpNavigator.Topic);
            this.btnRefresh.Location = new System.Drawing.Point(716, 6);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnRefresh.Name = "btnRefresh";
            this.HelpProviderHG.SetShowHelp(this.btnRefresh, true);
            this.btnRefresh.Size = new System.Drawing.Size(89, 20);
            this.btnRefresh.TabIndex = 4;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnIgnore
            // 
            this.HelpProviderHG.SetHelpKeyword(this.btnIgnore, "Form1.htm#btnIgnore");
            this.HelpProviderHG.SetHelpNavigator(this.btnIgnore, System.Windows.Forms.HelpNavigator.Topic);
            this.btnIgnore.Location = new System.Drawing.Point(106, 6);
            this.btnIgnore.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnIgnore.Name = "btnIgnore";
            this.HelpProviderHG.SetShowHelp(this.btnIgnore, true);
            this.btnIgnore.Size = new System.Drawing.Size(96, 20);
            this.btnIgnore.TabIndex = 3;
            this.btnIgnore.Text = "Ignore";
            this.btnIgnore.UseVisualStyleBackColor = true;
            this.btnIgnore.Click += new System.EventHandler(this.btnIgnore_Click);
            // 
            // btnReprocess
            // 
            this.HelpProviderHG.SetHelpKeyword(this.btnReprocess, "Form1.htm#btnReprocess");
            this.HelpProviderHG.SetHelpNavigator(this.btnReprocess, System.Windows.Forms.HelpNavigator.Topic);
            this.btnReprocess.Location = new System.Drawing.Point(6, 6);
            this.btnReprocess.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnReprocess.Name = "btnReprocess";
            this.HelpProviderHG.SetShowHelp(this.btnReprocess, true);
            this.btnReprocess.Size = new System.Drawing.Size(96, 20);
            this.btnReprocess.TabIndex = 2;
            this.btnReprocess.Text = "Reprocess";
            this.btnReprocess.UseVisualStyleBackColor = true;
            this.btnReprocess.Click += new System.EventHandler(this.btnReprocess_Click);
            // 
            // PPULPlant
            // 
            this.PPULPlant.DisplayMember = "PLANT";
            this.PPULPlant.FormattingEnabled = true;
            this.HelpProviderHG.SetHelpKeyword(this.PPULPlant, "Form1.htm#label1");
            this.HelpProviderHG.SetHelpNavigator(this.PPULPlant, System.Windows.Forms.HelpNavigator.Topic);
            this.PPULPlant.Location = new System.Drawing.Point(250, 6);
            this.PPULPlant.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.PPULPlant.Name = "PPULPlant";
            this.HelpProviderHG.SetShowHelp(this.PPULPlant, true);
            this.PPULPlant.Size = new System.Drawing.Size(74, 21);
            this.PPULPlant.TabIndex = 1;
            this.PPULPlant.ValueMember = "PLANT";
            this.PPULPlant.SelectedIndexChanged += new System.EventHandler(this.Plant_SelectedIndexChanged);
            // 
            // SAPPPCheck
            // 
            this.SAPPPCheck.Controls.Add(this.button4);
            this.SAPPPCheck.Controls.Add(this.button3);
            this.SAPPPCheck.Controls.Add(this.textBoxTestAndRepairQuery);
            this.SAPPPCheck.Controls.Add(this.label65);
            this.SAPPPCheck.Controls.Add(this.comboBoxSAPDEST);
            this.SAPPPCheck.Controls.Add(this.label28);
            this.SAPPPCheck.Controls.Add(this.textBoxRECORDS);
            this.SAPPPCheck.Controls.Add(this.label15);
            this.SAPPPCheck.Controls.Add(this.textBoxOPERATION);
            this.SAPPPCheck.Controls.Add(this.label12);
            this.SAPPPCheck.Controls.Add(this.textBoxORDERID);
            this.SAPPPCheck.Controls.Add(this.label14);
            this.SAPPPCheck.Controls.Add(this.label13);
            this.SAPPPCheck.Controls.Add(this.label11);
            this.SAPPPCheck.Controls.Add(this.label7);
            this.SAPPPCheck.Controls.Add(this.button2);
            this.SAPPPCheck.Controls.Add(this.dataGridViewPPConf);
            this.SAPPPCheck.Controls.Add(this.dataGridView5);
            this.SAPPPCheck.Controls.Add(this.listBox3);
            this.SAPPPCheck.Controls.Add(this.textBox3);
            this.SAPPPCheck.Controls.Add(this.button1);
            this.SAPPPCheck.Controls.Add(this.textBox2);
            this.HelpProviderHG.SetHelpKeyword(this.SAPPPCheck, "Form1.htm#SAPPPCheck_8");
            this.HelpProviderHG.SetHelpNavigator(this.SAPPPCheck, System.Windows.Forms.HelpNavigator.Topic);
            this.SAPPPCheck.Location = new System.Drawing.Point(4, 22);
            this.SAPPPCheck.Name = "SAPPPCheck";
            this.SAPPPCheck.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.HelpProviderHG.SetShowHelp(this.SAPPPCheck, true);
            this.SAPPPCheck.Size = new System.Drawing.Size(819, 661);
            this.SAPPPCheck.TabIndex = 10;
            this.SAPPPCheck.Text = "SAP PP Confirmations";
            this.SAPPPCheck.UseVisualStyleBackColor = true;
            this.SAPPPCheck.Enter += new System.EventHandler(this.SAPPPCheck_Enter);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(748, 545);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(65, 53);
            this.button4.TabIndex = 97;
            this.button4.Text = "Generate Report";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.HelpProviderHG.SetHelpKeyword(this.button3, "Form1.htm#button2");
            this.HelpProviderHG.SetHelpNavigator(this.button3, System.Windows.Forms.HelpNavigator.Topic);
            this.button3.Location = new System.Drawing.Point(250, 563);
            this.button3.Name = "button3";
            this.HelpProviderHG.SetShowHelp(this.button3, true);
            this.button3.Size = new System.Drawing.Size(195, 23);
            this.button3.TabIndex = 96;
            this.button3.Text = "Confirmation Cleanup This list --->";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click_1);
            // 
            // textBoxTestAndRepairQuery
            // 
            this.textBoxTestAndRepairQuery.Location = new System.Drawing.Point(451, 536);
            this.textBoxTestAndRepairQuery.Multiline = true;
            this.textBoxTestAndRepairQuery.Name = "textBoxTestAndRepairQuery";
            this.textBoxTestAndRepairQuery.Size = new System.Drawing.Size(281, 96);
            this.textBoxTestAndRepairQuery.TabIndex = 95;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(573, 43);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(87, 13);
            this.label65.TabIndex = 94;
            this.label65.Text = "SAP Destination:";
            // 
            // comboBoxSAPDEST
            // 
            this.comboBoxSAPDEST.FormattingEnabled = true;
            this.comboBoxSAPDEST.Location = new System.Drawing.Point(676, 40);
            this.comboBoxSAPDEST.Name = "comboBoxSAPDEST";
            this.comboBoxSAPDEST.Size = new System.Drawing.Size(127, 21);
            this.comboBoxSAPDEST.TabIndex = 93;
            this.comboBoxSAPDEST.SelectedIndexChanged += new System.EventHandler(this.comboBoxSAPDEST_SelectedIndexChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(573, 19);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(97, 13);
            this.label28.TabIndex = 92;
            this.label28.Text = "Records Returned:";
            // 
            // textBoxRECORDS
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxRECORDS, "Form1.htm#label28");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxRECORDS, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxRECORDS.Location = new System.Drawing.Point(676, 16);
            this.textBoxRECORDS.Name = "textBoxRECORDS";
            this.HelpProviderHG.SetShowHelp(this.textBoxRECORDS, true);
            this.textBoxRECORDS.Size = new System.Drawing.Size(46, 20);
            this.textBoxRECORDS.TabIndex = 91;
            this.textBoxRECORDS.Text = "50";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(389, 19);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(56, 13);
            this.label15.TabIndex = 90;
            this.label15.Text = "Operation:";
            // 
            // textBoxOPERATION
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxOPERATION, "Form1.htm#label15");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxOPERATION, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxOPERATION.Location = new System.Drawing.Point(451, 16);
            this.textBoxOPERATION.Name = "textBoxOPERATION";
            this.HelpProviderHG.SetShowHelp(this.textBoxOPERATION, true);
            this.textBoxOPERATION.Size = new System.Drawing.Size(53, 20);
            this.textBoxOPERATION.TabIndex = 89;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(226, 19);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(46, 13);
            this.label12.TabIndex = 88;
            this.label12.Text = "Order #:";
            // 
            // textBoxORDERID
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxORDERID, "Form1.htm#label12");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxORDERID, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxORDERID.Location = new System.Drawing.Point(278, 16);
            this.textBoxORDERID.Name = "textBoxORDERID";
            this.HelpProviderHG.SetShowHelp(this.textBoxORDERID, true);
            this.textBoxORDERID.Size = new System.Drawing.Size(105, 20);
            this.textBoxORDERID.TabIndex = 87;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(7, 348);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(297, 13);
            this.label14.TabIndex = 86;
            this.label14.Text = "Currently in SAP for Selected Confirmation Number:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(7, 49);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(221, 13);
            this.label13.TabIndex = 85;
            this.label13.Text = "PP Confirmation Records in Interface:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 539);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(62, 13);
            this.label11.TabIndex = 83;
            this.label11.Text = "External ID:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(78, 13);
            this.label7.TabIndex = 82;
            this.label7.Text = "Confirmation #:";
            // 
            // button2
            // 
            this.HelpProviderHG.SetHelpKeyword(this.button2, "Form1.htm#button2");
            this.HelpProviderHG.SetHelpNavigator(this.button2, System.Windows.Forms.HelpNavigator.Topic);
            this.button2.Location = new System.Drawing.Point(277, 534);
            this.button2.Name = "button2";
            this.HelpProviderHG.SetShowHelp(this.button2, true);
            this.button2.Size = new System.Drawing.Size(133, 23);
            this.button2.TabIndex = 81;
            this.button2.Text = "Confirmation Cleanup";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // dataGridViewPPConf
            // 
            this.dataGridViewPPConf.AllowUserToAddRows = false;
            this.dataGridViewPPConf.AllowUserToDeleteRows = false;
            this.dataGridViewPPConf.AllowUserToOrderColumns = true;
            this.dataGridViewPPConf.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle46.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle46.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle46.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle46.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle46.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle46.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle46.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPPConf.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle46;
            this.dataGridViewPPConf.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle47.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle47.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle47.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle47.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle47.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle47.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle47.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewPPConf.DefaultCellStyle = dataGridViewCellStyle47;
            this.HelpProviderHG.SetHelpKeyword(this.dataGridViewPPConf, "Form1.htm#dataGridViewPPConf");
            this.HelpProviderHG.SetHelpNavigator(this.dataGridViewPPConf, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewPPConf.Location = new System.Drawing.Point(8, 68);
            this.dataGridViewPPConf.Name = "dataGridViewPPConf";
            this.dataGridViewPPConf.ReadOnly = true;
            this.HelpProviderHG.SetShowHelp(this.dataGridViewPPConf, true);
            this.dataGridViewPPConf.Size = new System.Drawing.Size(826, 273);
            this.dataGridViewPPConf.TabIndex = 80;
            this.dataGridViewPPConf.SelectionChanged += new System.EventHandler(this.dataGridViewPPConf_SelectionChanged);
            // 
            // dataGridView5
            // 
            dataGridViewCellStyle48.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle48.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle48.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle48.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle48.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle48.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle48.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView5.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle48;
            this.dataGridView5.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle49.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle49.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle49.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle49.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle49.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle49.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle49.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView5.DefaultCellStyle = dataGridViewCellStyle49;
            this.HelpProviderHG.SetHelpKeyword(this.dataGridView5, "Form1.htm#dataGridView5");
            this.HelpProviderHG.SetHelpNavigator(this.dataGridView5, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridView5.Location = new System.Drawing.Point(8, 364);
            this.dataGridView5.Name = "dataGridView5";
            this.dataGridView5.ReadOnly = true;
            this.HelpProviderHG.SetShowHelp(this.dataGridView5, true);
            this.dataGridView5.Size = new System.Drawing.Size(811, 164);
            this.dataGridView5.TabIndex = 32;
            // 
            // listBox3
            // 
            this.listBox3.FormattingEnabled = true;
            this.HelpProviderHG.SetHelpKeyword(this.listBox3, "Form1.htm#listBox3");
            this.HelpProviderHG.SetHelpNavigator(this.listBox3, System.Windows.Forms.HelpNavigator.Topic);
            this.listBox3.Location = new System.Drawing.Point(8, 589);
            this.listBox3.Name = "listBox3";
            this.HelpProviderHG.SetShowHelp(this.listBox3, true);
            this.listBox3.Size = new System.Drawing.Size(437, 43);
            this.listBox3.TabIndex = 31;
            // 
            // textBox3
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBox3, "Form1.htm#label11");
            this.HelpProviderHG.SetHelpNavigator(this.textBox3, System.Windows.Forms.HelpNavigator.Topic);
            this.textBox3.Location = new System.Drawing.Point(74, 536);
            this.textBox3.Name = "textBox3";
            this.HelpProviderHG.SetShowHelp(this.textBox3, true);
            this.textBox3.Size = new System.Drawing.Size(197, 20);
            this.textBox3.TabIndex = 30;
            // 
            // button1
            // 
            this.HelpProviderHG.SetHelpKeyword(this.button1, "Form1.htm#button1");
            this.HelpProviderHG.SetHelpNavigator(this.button1, System.Windows.Forms.HelpNavigator.Topic);
            this.button1.Location = new System.Drawing.Point(728, 14);
            this.button1.Name = "button1";
            this.HelpProviderHG.SetShowHelp(this.button1, true);
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 29;
            this.button1.Text = "Query";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // textBox2
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBox2, "Form1.htm#label7");
            this.HelpProviderHG.SetHelpNavigator(this.textBox2, System.Windows.Forms.HelpNavigator.Topic);
            this.textBox2.Location = new System.Drawing.Point(100, 16);
            this.textBox2.Name = "textBox2";
            this.HelpProviderHG.SetShowHelp(this.textBox2, true);
            this.textBox2.Size = new System.Drawing.Size(105, 20);
            this.textBox2.TabIndex = 28;
            // 
            // SAP
            // 
            this.SAP.Controls.Add(this.button10);
            this.SAP.Controls.Add(this.button9);
            this.SAP.Controls.Add(this.buttonEncryptPassword);
            this.SAP.Controls.Add(this.label26);
            this.SAP.Controls.Add(this.btnAddNew);
            this.SAP.Controls.Add(this.btnDelete);
            this.SAP.Controls.Add(this.label24);
            this.SAP.Controls.Add(this.label25);
            this.SAP.Controls.Add(this.txtLang);
            this.SAP.Controls.Add(this.txtClient);
            this.SAP.Controls.Add(this.label23);
            this.SAP.Controls.Add(this.label22);
            this.SAP.Controls.Add(this.label21);
            this.SAP.Controls.Add(this.label20);
            this.SAP.Controls.Add(this.label8);
            this.SAP.Controls.Add(this.txtSysNo);
            this.SAP.Controls.Add(this.txtHost);
            this.SAP.Controls.Add(this.txtSystemID);
            this.SAP.Controls.Add(this.txtMessage);
            this.SAP.Controls.Add(this.btnUpdate);
            this.SAP.Controls.Add(this.listBoxSAPDest);
            this.SAP.Controls.Add(this.btnTestSAP);
            this.SAP.Controls.Add(this.txtSAPPwd);
            this.SAP.Controls.Add(this.txtSAPUser);
            this.HelpProviderHG.SetHelpKeyword(this.SAP, "Form1.htm#SAP_10");
            this.HelpProviderHG.SetHelpNavigator(this.SAP, System.Windows.Forms.HelpNavigator.Topic);
            this.SAP.Location = new System.Drawing.Point(4, 22);
            this.SAP.Name = "SAP";
            this.SAP.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.HelpProviderHG.SetShowHelp(this.SAP, true);
            this.SAP.Size = new System.Drawing.Size(819, 661);
            this.SAP.TabIndex = 8;
            this.SAP.Text = "SAP Destinations";
            this.SAP.UseVisualStyleBackColor = true;
            this.SAP.Enter += new System.EventHandler(this.SAP_Enter);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(457, 80);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(115, 26);
            this.button10.TabIndex = 40;
            this.button10.Text = "SAP Upload Log";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(457, 43);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(115, 26);
            this.button9.TabIndex = 39;
            this.button9.Text = "SAP Download Log";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // buttonEncryptPassword
            // 
            this.HelpProviderHG.SetHelpKeyword(this.buttonEncryptPassword, "Form1.htm#buttonEncryptPassword");
            this.HelpProviderHG.SetHelpNavigator(this.buttonEncryptPassword, System.Windows.Forms.HelpNavigator.Topic);
            this.buttonEncryptPassword.Location = new System.Drawing.Point(290, 205);
            this.buttonEncryptPassword.Name = "buttonEncryptPassword";
            this.HelpProviderHG.SetShowHelp(this.buttonEncryptPassword, true);
            this.buttonEncryptPassword.Size = new System.Drawing.Size(75, 23);
            this.buttonEncryptPassword.TabIndex = 22;
            this.buttonEncryptPassword.Text = "Encrypt";
            this.buttonEncryptPassword.UseVisualStyleBackColor = true;
            this.buttonEncryptPassword.Visible = false;
            this.buttonEncryptPassword.Click += new System.EventHandler(this.buttonEncryptPassword_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(17, 18);
            this.label26.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(105, 13);
            this.label26.TabIndex = 21;
            this.label26.Text = "SAP Destinations";
            // 
            // btnAddNew
            // 
            this.HelpProviderHG.SetHelpKeyword(this.btnAddNew, "Form1.htm#btnAddNew");
            this.HelpProviderHG.SetHelpNavigator(this.btnAddNew, System.Windows.Forms.HelpNavigator.Topic);
            this.btnAddNew.Location = new System.Drawing.Point(20, 244);
            this.btnAddNew.Name = "btnAddNew";
            this.HelpProviderHG.SetShowHelp(this.btnAddNew, true);
            this.btnAddNew.Size = new System.Drawing.Size(75, 23);
            this.btnAddNew.TabIndex = 20;
            this.btnAddNew.Text = "Add New";
            this.btnAddNew.UseVisualStyleBackColor = true;
            this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
            // 
            // btnDelete
            // 
            this.HelpProviderHG.SetHelpKeyword(this.btnDelete, "Form1.htm#btnDelete");
            this.HelpProviderHG.SetHelpNavigator(this.btnDelete, System.Windows.Forms.HelpNavigator.Topic);
            this.btnDelete.Location = new System.Drawing.Point(110, 244);
            this.btnDelete.Name = "btnDelete";
            this.HelpProviderHG.SetShowHelp(this.btnDelete, true);
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 19;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(160, 156);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(55, 13);
            this.label24.TabIndex = 18;
            this.label24.Text = "Language";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(160, 130);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(33, 13);
            this.label25.TabIndex = 17;
            this.label25.Text = "Client";
            // 
            // txtLang
            // 
            this.HelpProviderHG.SetHelpKeyword(this.txtLang, "Form1.htm#label24");
            this.HelpProviderHG.SetHelpNavigator(this.txtLang, System.Windows.Forms.HelpNavigator.Topic);
            this.txtLang.Location = new System.Drawing.Point(234, 153);
            this.txtLang.Name = "txtLang";
            this.HelpProviderHG.SetShowHelp(this.txtLang, true);
            this.txtLang.Size = new System.Drawing.Size(131, 20);
            this.txtLang.TabIndex = 16;
            this.txtLang.Text = "EN";
            // 
            // txtClient
            // 
            this.HelpProviderHG.SetHelpKeyword(this.txtClient, "Form1.htm#label25");
            this.HelpProviderHG.SetHelpNavigator(this.txtClient, System.Windows.Forms.HelpNavigator.Topic);
            this.txtClient.Location = new System.Drawing.Point(234, 127);
            this.txtClient.Name = "txtClient";
            this.HelpProviderHG.SetShowHelp(this.txtClient, true);
            this.txtClient.Size = new System.Drawing.Size(131, 20);
            this.txtClient.TabIndex = 15;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(160, 208);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 13);
            this.label23.TabIndex = 14;
            this.label23.Text = "Password";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(160, 182);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(60, 13);
            this.label22.TabIndex = 13;
            this.label22.Text = "User Name";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(160, 104);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(61, 13);
            this.label21.TabIndex = 12;
            this.label21.Text = "System No.";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(160, 77);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 13);
            this.label20.TabIndex = 11;
            this.label20.Text = "SAP Host";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(160, 50);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "System ID";
            // 
            // txtSysNo
            // 
            this.HelpProviderHG.SetHelpKeyword(this.txtSysNo, "Form1.htm#label21");
            this.HelpProviderHG.SetHelpNavigator(this.txtSysNo, System.Windows.Forms.HelpNavigator.Topic);
            this.txtSysNo.Location = new System.Drawing.Point(234, 101);
            this.txtSysNo.Name = "txtSysNo";
            this.HelpProviderHG.SetShowHelp(this.txtSysNo, true);
            this.txtSysNo.Size = new System.Drawing.Size(131, 20);
            this.txtSysNo.TabIndex = 9;
            // 
            // txtHost
            // 
            this.HelpProviderHG.SetHelpKeyword(this.txtHost, "Form1.htm#label20");
            this.HelpProviderHG.SetHelpNavigator(this.txtHost, System.Windows.Forms.HelpNavigator.Topic);
            this.txtHost.Location = new System.Drawing.Point(234, 74);
            this.txtHost.Name = "txtHost";
            this.HelpProviderHG.SetShowHelp(this.txtHost, true);
            this.txtHost.Size = new System.Drawing.Size(131, 20);
            this.txtHost.TabIndex = 8;
            // 
            // txtSystemID
            // 
            this.HelpProviderHG.SetHelpKeyword(this.txtSystemID, "Form1.htm#label8");
            this.HelpProviderHG.SetHelpNavigator(this.txtSystemID, System.Windows.Forms.HelpNavigator.Topic);
            this.txtSystemID.Location = new System.Drawing.Point(234, 47);
            this.txtSystemID.Name = "txtSystemID";
            this.HelpProviderHG.SetShowHelp(this.txtSystemID, true);
            this.txtSystemID.Size = new System.Drawing.Size(131, 20);
            this.txtSystemID.TabIndex = 7;
            // 
            // txtMessage
            // 
            this.HelpProviderHG.SetHelpKeyword(this.txtMessage, "Form1.htm#txtMessage");
            this.HelpProviderHG.SetHelpNavigator(this.txtMessage, System.Windows.Forms.HelpNavigator.Topic);
            this.txtMessage.Location = new System.Drawing.Point(20, 282);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.HelpProviderHG.SetShowHelp(this.txtMessage, true);
            this.txtMessage.Size = new System.Drawing.Size(669, 88);
            this.txtMessage.TabIndex = 6;
            // 
            // btnUpdate
            // 
            this.HelpProviderHG.SetHelpKeyword(this.btnUpdate, "Form1.htm#btnUpdate");
            this.HelpProviderHG.SetHelpNavigator(this.btnUpdate, System.Windows.Forms.HelpNavigator.Topic);
            this.btnUpdate.Location = new System.Drawing.Point(200, 244);
            this.btnUpdate.Name = "btnUpdate";
            this.HelpProviderHG.SetShowHelp(this.btnUpdate, true);
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 5;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // listBoxSAPDest
            // 
            this.listBoxSAPDest.FormattingEnabled = true;
            this.HelpProviderHG.SetHelpKeyword(this.listBoxSAPDest, "Form1.htm#label26");
            this.HelpProviderHG.SetHelpNavigator(this.listBoxSAPDest, System.Windows.Forms.HelpNavigator.Topic);
            this.listBoxSAPDest.Location = new System.Drawing.Point(20, 47);
            this.listBoxSAPDest.Name = "listBoxSAPDest";
            this.HelpProviderHG.SetShowHelp(this.listBoxSAPDest, true);
            this.listBoxSAPDest.Size = new System.Drawing.Size(120, 186);
            this.listBoxSAPDest.TabIndex = 4;
            this.listBoxSAPDest.SelectedIndexChanged += new System.EventHandler(this.listBoxSAPDest_SelectedIndexChanged);
            // 
            // btnTestSAP
            // 
            this.HelpProviderHG.SetHelpKeyword(this.btnTestSAP, "Form1.htm#btnTestSAP");
            this.HelpProviderHG.SetHelpNavigator(this.btnTestSAP, System.Windows.Forms.HelpNavigator.Topic);
            this.btnTestSAP.Location = new System.Drawing.Point(290, 244);
            this.btnTestSAP.Name = "btnTestSAP";
            this.HelpProviderHG.SetShowHelp(this.btnTestSAP, true);
            this.btnTestSAP.Size = new System.Drawing.Size(75, 23);
            this.btnTestSAP.TabIndex = 2;
            this.btnTestSAP.Text = "Test";
            this.btnTestSAP.UseVisualStyleBackColor = true;
            this.btnTestSAP.Click += new System.EventHandler(this.btnTestSAP_Click);
            // 
            // txtSAPPwd
            // 
            this.HelpProviderHG.SetHelpKeyword(this.txtSAPPwd, "Form1.htm#txtSAPPwd");
            this.HelpProviderHG.SetHelpNavigator(this.txtSAPPwd, System.Windows.Forms.HelpNavigator.Topic);
            this.txtSAPPwd.Location = new System.Drawing.Point(234, 205);
            this.txtSAPPwd.Name = "txtSAPPwd";
            this.txtSAPPwd.PasswordChar = '*';
            this.HelpProviderHG.SetShowHelp(this.txtSAPPwd, true);
            this.txtSAPPwd.Size = new System.Drawing.Size(131, 20);
            this.txtSAPPwd.TabIndex = 1;
            // 
            // txtSAPUser
            // 
            this.HelpProviderHG.SetHelpKeyword(this.txtSAPUser, "Form1.htm#label22");
            this.HelpProviderHG.SetHelpNavigator(this.txtSAPUser, System.Windows.Forms.HelpNavigator.Topic);
            this.txtSAPUser.Location = new System.Drawing.Point(234, 179);
            this.txtSAPUser.Name = "txtSAPUser";
            this.HelpProviderHG.SetShowHelp(this.txtSAPUser, true);
            this.txtSAPUser.Size = new System.Drawing.Size(131, 20);
            this.txtSAPUser.TabIndex = 0;
            // 
            // SAPCATS
            // 
            this.SAPCATS.Controls.Add(this.label71);
            this.SAPCATS.Controls.Add(this.comboBoxCATSSAPDEST);
            this.SAPCATS.Controls.Add(this.label70);
            this.SAPCATS.Controls.Add(this.dataGridViewExtensionOut);
            this.SAPCATS.Controls.Add(this.buttonQuerySAPCATS);
            this.SAPCATS.Controls.Add(this.label29);
            this.SAPCATS.Controls.Add(this.textBoxCATSRECORDS);
            this.SAPCATS.Controls.Add(this.label33);
            this.SAPCATS.Controls.Add(this.textBoxToDate);
            this.SAPCATS.Controls.Add(this.label36);
            this.SAPCATS.Controls.Add(this.textBoxFromDate);
            this.SAPCATS.Controls.Add(this.label39);
            this.SAPCATS.Controls.Add(this.label40);
            this.SAPCATS.Controls.Add(this.label41);
            this.SAPCATS.Controls.Add(this.dataGridViewPDCCATS);
            this.SAPCATS.Controls.Add(this.dataGridViewSAPCATS);
            this.SAPCATS.Controls.Add(this.buttonCATSLookup);
            this.SAPCATS.Controls.Add(this.textBoxEmployeeNumber);
            this.HelpProviderHG.SetHelpKeyword(this.SAPCATS, "Form1.htm#SAPCATS_11");
            this.HelpProviderHG.SetHelpNavigator(this.SAPCATS, System.Windows.Forms.HelpNavigator.Topic);
            this.SAPCATS.Location = new System.Drawing.Point(4, 22);
            this.SAPCATS.Name = "SAPCATS";
            this.SAPCATS.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.HelpProviderHG.SetShowHelp(this.SAPCATS, true);
            this.SAPCATS.Size = new System.Drawing.Size(819, 661);
            this.SAPCATS.TabIndex = 11;
            this.SAPCATS.Text = "SAP CATS";
            this.SAPCATS.UseVisualStyleBackColor = true;
            this.SAPCATS.Enter += new System.EventHandler(this.SAPCATS_Enter);
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(478, 44);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(87, 13);
            this.label71.TabIndex = 110;
            this.label71.Text = "SAP Destination:";
            // 
            // comboBoxCATSSAPDEST
            // 
            this.comboBoxCATSSAPDEST.FormattingEnabled = true;
            this.comboBoxCATSSAPDEST.Location = new System.Drawing.Point(581, 41);
            this.comboBoxCATSSAPDEST.Name = "comboBoxCATSSAPDEST";
            this.comboBoxCATSSAPDEST.Size = new System.Drawing.Size(127, 21);
            this.comboBoxCATSSAPDEST.TabIndex = 109;
            this.comboBoxCATSSAPDEST.SelectedIndexChanged += new System.EventHandler(this.comboBoxCATSSAPDEST_SelectedIndexChanged);
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label70.Location = new System.Drawing.Point(2, 537);
            this.label70.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(159, 13);
            this.label70.TabIndex = 108;
            this.label70.Text = "EXTENSIONOUT Records:";
            // 
            // dataGridViewExtensionOut
            // 
            // No new-row line in this list of SAP's answer: Mono sizes AllCells columns over the new row too, which
            // lacks the cells of the columns bound after it, and binding the table threw there.
            this.dataGridViewExtensionOut.AllowUserToAddRows = false;
            this.dataGridViewExtensionOut.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridViewCellStyle50.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle50.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle50.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle50.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle50.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle50.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle50.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewExtensionOut.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle50;
            this.dataGridViewExtensionOut.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle51.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle51.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle51.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle51.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle51.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle51.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle51.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewExtensionOut.DefaultCellStyle = dataGridViewCellStyle51;
            this.HelpProviderHG.SetHelpKeyword(this.dataGridViewExtensionOut, "Form1.htm#dataGridViewSAPCATS");
            this.HelpProviderHG.SetHelpNavigator(this.dataGridViewExtensionOut, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewExtensionOut.Location = new System.Drawing.Point(3, 553);
            this.dataGridViewExtensionOut.Name = "dataGridViewExtensionOut";
            this.HelpProviderHG.SetShowHelp(this.dataGridViewExtensionOut, true);
            this.dataGridViewExtensionOut.Size = new System.Drawing.Size(811, 75);
            this.dataGridViewExtensionOut.TabIndex = 107;
            // 
            // buttonQuerySAPCATS
            // 
            this.HelpProviderHG.SetHelpKeyword(this.buttonQuerySAPCATS, "Form1.htm#buttonQuerySAPCATS");
            this.HelpProviderHG.SetHelpNavigator(this.buttonQuerySAPCATS, System.Windows.Forms.HelpNavigator.Topic);
            this.buttonQuerySAPCATS.Location = new System.Drawing.Point(714, 39);
            this.buttonQuerySAPCATS.Name = "buttonQuerySAPCATS";
            this.HelpProviderHG.SetShowHelp(this.buttonQuerySAPCATS, true);
            this.buttonQuerySAPCATS.Size = new System.Drawing.Size(99, 23);
            this.buttonQuerySAPCATS.TabIndex = 106;
            this.buttonQuerySAPCATS.Text = "Query SAP";
            this.buttonQuerySAPCATS.UseVisualStyleBackColor = true;
            this.buttonQuerySAPCATS.Click += new System.EventHandler(this.buttonQuerySAPCATS_Click);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(559, 19);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(97, 13);
            this.label29.TabIndex = 105;
            this.label29.Text = "Records Returned:";
            // 
            // textBoxCATSRECORDS
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxCATSRECORDS, "Form1.htm#label29");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxCATSRECORDS, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxCATSRECORDS.Location = new System.Drawing.Point(662, 16);
            this.textBoxCATSRECORDS.Name = "textBoxCATSRECORDS";
            this.HelpProviderHG.SetShowHelp(this.textBoxCATSRECORDS, true);
            this.textBoxCATSRECORDS.Size = new System.Drawing.Size(46, 20);
            this.textBoxCATSRECORDS.TabIndex = 104;
            this.textBoxCATSRECORDS.Text = "500";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(394, 19);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(49, 13);
            this.label33.TabIndex = 103;
            this.label33.Text = "To Date:";
            // 
            // textBoxToDate
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxToDate, "Form1.htm#label33");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxToDate, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxToDate.Location = new System.Drawing.Point(452, 16);
            this.textBoxToDate.Name = "textBoxToDate";
            this.HelpProviderHG.SetShowHelp(this.textBoxToDate, true);
            this.textBoxToDate.Size = new System.Drawing.Size(96, 20);
            this.textBoxToDate.TabIndex = 102;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(221, 19);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(59, 13);
            this.label36.TabIndex = 101;
            this.label36.Text = "From Date:";
            // 
            // textBoxFromDate
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxFromDate, "Form1.htm#label36");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxFromDate, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxFromDate.Location = new System.Drawing.Point(284, 16);
            this.textBoxFromDate.Name = "textBoxFromDate";
            this.HelpProviderHG.SetShowHelp(this.textBoxFromDate, true);
            this.textBoxFromDate.Size = new System.Drawing.Size(94, 20);
            this.textBoxFromDate.TabIndex = 100;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(2, 348);
            this.label39.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(257, 13);
            this.label39.TabIndex = 99;
            this.label39.Text = "Currently in SAP for Selected CATS Record:";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(2, 49);
            this.label40.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(163, 13);
            this.label40.TabIndex = 98;
            this.label40.Text = "CATS Records in Interface:";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(11, 19);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(66, 13);
            this.label41.TabIndex = 97;
            this.label41.Text = "Employee #:";
            // 
            // dataGridViewPDCCATS
            // 
            this.dataGridViewPDCCATS.AllowUserToAddRows = false;
            this.dataGridViewPDCCATS.AllowUserToDeleteRows = false;
            this.dataGridViewPDCCATS.AllowUserToOrderColumns = true;
            this.dataGridViewPDCCATS.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle52.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle52.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle52.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle52.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle52.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle52.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle52.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPDCCATS.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle52;
            this.dataGridViewPDCCATS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle53.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle53.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle53.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle53.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle53.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle53.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle53.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewPDCCATS.DefaultCellStyle = dataGridViewCellStyle53;
            this.HelpProviderHG.SetHelpKeyword(this.dataGridViewPDCCATS, "Form1.htm#dataGridViewPDCCATS");
            this.HelpProviderHG.SetHelpNavigator(this.dataGridViewPDCCATS, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewPDCCATS.Location = new System.Drawing.Point(3, 68);
            this.dataGridViewPDCCATS.Name = "dataGridViewPDCCATS";
            this.HelpProviderHG.SetShowHelp(this.dataGridViewPDCCATS, true);
            this.dataGridViewPDCCATS.Size = new System.Drawing.Size(826, 273);
            this.dataGridViewPDCCATS.TabIndex = 96;
            this.dataGridViewPDCCATS.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPDCCATS_CellClick);
            // 
            // dataGridViewSAPCATS
            // 
            dataGridViewCellStyle54.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle54.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle54.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle54.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle54.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle54.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle54.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSAPCATS.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle54;
            this.dataGridViewSAPCATS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle55.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle55.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle55.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle55.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle55.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle55.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle55.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSAPCATS.DefaultCellStyle = dataGridViewCellStyle55;
            this.HelpProviderHG.SetHelpKeyword(this.dataGridViewSAPCATS, "Form1.htm#dataGridViewSAPCATS");
            this.HelpProviderHG.SetHelpNavigator(this.dataGridViewSAPCATS, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewSAPCATS.Location = new System.Drawing.Point(3, 364);
            this.dataGridViewSAPCATS.Name = "dataGridViewSAPCATS";
            this.HelpProviderHG.SetShowHelp(this.dataGridViewSAPCATS, true);
            this.dataGridViewSAPCATS.Size = new System.Drawing.Size(811, 164);
            this.dataGridViewSAPCATS.TabIndex = 95;
            // 
            // buttonCATSLookup
            // 
            this.HelpProviderHG.SetHelpKeyword(this.buttonCATSLookup, "Form1.htm#buttonCATSLookup");
            this.HelpProviderHG.SetHelpNavigator(this.buttonCATSLookup, System.Windows.Forms.HelpNavigator.Topic);
            this.buttonCATSLookup.Location = new System.Drawing.Point(714, 14);
            this.buttonCATSLookup.Name = "buttonCATSLookup";
            this.HelpProviderHG.SetShowHelp(this.buttonCATSLookup, true);
            this.buttonCATSLookup.Size = new System.Drawing.Size(99, 23);
            this.buttonCATSLookup.TabIndex = 94;
            this.buttonCATSLookup.Text = "Query Interface";
            this.buttonCATSLookup.UseVisualStyleBackColor = true;
            this.buttonCATSLookup.Click += new System.EventHandler(this.buttonCATSLookup_Click);
            // 
            // textBoxEmployeeNumber
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxEmployeeNumber, "Form1.htm#label41");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxEmployeeNumber, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxEmployeeNumber.Location = new System.Drawing.Point(95, 16);
            this.textBoxEmployeeNumber.Name = "textBoxEmployeeNumber";
            this.HelpProviderHG.SetShowHelp(this.textBoxEmployeeNumber, true);
            this.textBoxEmployeeNumber.Size = new System.Drawing.Size(105, 20);
            this.textBoxEmployeeNumber.TabIndex = 93;
            // 
            // tabPageGlobals
            // 
            this.tabPageGlobals.Controls.Add(this.buttonTestEmailNow);
            this.tabPageGlobals.Controls.Add(this.label44);
            this.tabPageGlobals.Controls.Add(this.dataGridViewGLOB);
            this.HelpProviderHG.SetHelpKeyword(this.tabPageGlobals, "Form1.htm#tabPageGlobals_12");
            this.HelpProviderHG.SetHelpNavigator(this.tabPageGlobals, System.Windows.Forms.HelpNavigator.Topic);
            this.tabPageGlobals.Location = new System.Drawing.Point(4, 22);
            this.tabPageGlobals.Name = "tabPageGlobals";
            this.tabPageGlobals.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.HelpProviderHG.SetShowHelp(this.tabPageGlobals, true);
            this.tabPageGlobals.Size = new System.Drawing.Size(819, 661);
            this.tabPageGlobals.TabIndex = 12;
            this.tabPageGlobals.Text = "Globals";
            this.tabPageGlobals.UseVisualStyleBackColor = true;
            this.tabPageGlobals.Enter += new System.EventHandler(this.tabPageGlobals_Enter);
            // 
            // buttonTestEmailNow
            // 
            this.HelpProviderHG.SetHelpKeyword(this.buttonTestEmailNow, "Form1.htm#buttonTestEmailNow");
            this.HelpProviderHG.SetHelpNavigator(this.buttonTestEmailNow, System.Windows.Forms.HelpNavigator.Topic);
            this.buttonTestEmailNow.Location = new System.Drawing.Point(351, 10);
            this.buttonTestEmailNow.Name = "buttonTestEmailNow";
            this.HelpProviderHG.SetShowHelp(this.buttonTestEmailNow, true);
            this.buttonTestEmailNow.Size = new System.Drawing.Size(75, 23);
            this.buttonTestEmailNow.TabIndex = 20;
            this.buttonTestEmailNow.Text = "Test Email";
            this.buttonTestEmailNow.UseVisualStyleBackColor = true;
            this.buttonTestEmailNow.Click += new System.EventHandler(this.buttonTestEmailNow_Click);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(7, 14);
        }
    }
}
