using System;
using System.Data;
using System.Net.Mail;
using System.IO;
using System.ServiceProcess;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.DirectoryServices.AccountManagement;
using System.Collections.Generic;
using System.Threading;
using RestSharp;
using System.Net.Mail;

namespace TelsaTor
{
    public partial class Form1 : Form
    {
        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            label44.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label44.Name = "label44";
            label44.Size = new System.Drawing.Size(99, 13);
            label44.TabIndex = 19;
            label44.Text = "Global Variables";
            //
            // dataGridViewGLOB
            //
            this.dataGridViewGLOB.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewGLOB.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewGLOB.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewGLOB.DefaultCellStyle = dataGridViewCellStyle3;
            this.HelpProviderHG.SetHelpKeyword(this.dataGridViewGLOB, "Form1.htm#dataGridViewGLOB");
            this.HelpProviderHG.SetHelpNavigator(this.dataGridViewGLOB, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewGLOB.Location = new System.Drawing.Point(8, 39);
            this.dataGridViewGLOB.Name = "dataGridViewGLOB";
            this.HelpProviderHG.SetShowHelp(this.dataGridViewGLOB, true);
            this.dataGridViewGLOB.Size = new System.Drawing.Size(795, 321);
            this.dataGridViewGLOB.TabIndex = 0;
            this.dataGridViewGLOB.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewGLOB_CellValueChanged);
            this.dataGridViewGLOB.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridViewGLOB_RowsRemoved);
            this.dataGridViewGLOB.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewGLOB_UserDeletingRow);
            this.dataGridViewGLOB.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridViewGLOB_KeyUp);
            //
            // tabPage5
            //
            this.tabPage5.Controls.Add(this.label81);
            this.tabPage5.Controls.Add(this.textBoxClockPunches);
            this.tabPage5.Controls.Add(this.label72);
            this.tabPage5.Controls.Add(this.textBoxEmployeePunches);
            this.tabPage5.Controls.Add(this.label67);
            this.tabPage5.Controls.Add(this.label66);
            this.tabPage5.Controls.Add(this.textBox5);
            this.tabPage5.Controls.Add(this.textBox4);
            this.tabPage5.Controls.Add(this.label56);
            this.tabPage5.Controls.Add(this.textBoxNumberRecsPunches);
            this.tabPage5.Controls.Add(this.label55);
            this.tabPage5.Controls.Add(this.textBoxGWSTATPunches);
            this.tabPage5.Controls.Add(this.buttonPunchesRefresh);
            this.tabPage5.Controls.Add(this.dataGridViewPunches);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(819, 661);
            this.tabPage5.TabIndex = 13;
            this.tabPage5.Text = "Clock Punches";
            this.tabPage5.UseVisualStyleBackColor = true;
            this.tabPage5.Enter += new System.EventHandler(this.tabPage5_Enter);

            //
            // label81
            //
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(214, 30);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(62, 13);
            this.label81.TabIndex = 26;
            this.label81.Text = "Clock Filter:";
            //
            // textBoxClockPunches
            //
            this.textBoxClockPunches.Location = new System.Drawing.Point(283, 27);
            this.textBoxClockPunches.Name = "textBoxClockPunches";
            this.textBoxClockPunches.Size = new System.Drawing.Size(80, 20);
            this.textBoxClockPunches.TabIndex = 25;
            //
            // label72
            //
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(195, 11);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(81, 13);
            this.label72.TabIndex = 24;
            this.label72.Text = "Employee Filter:";
            //
            // textBoxEmployeePunches
            //
            this.textBoxEmployeePunches.Location = new System.Drawing.Point(283, 7);
            this.textBoxEmployeePunches.Name = "textBoxEmployeePunches";
            this.textBoxEmployeePunches.Size = new System.Drawing.Size(80, 20);
            this.textBoxEmployeePunches.TabIndex = 23;
            //
            // label67
            //
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(519, 11);
            this.label67.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(45, 13);
            this.label67.TabIndex = 22;
            this.label67.Text = "Record:";
            //
            // label66
            //
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(639, 10);
            this.label66.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(16, 13);
            this.label66.TabIndex = 21;
            this.label66.Text = "of";
            //
            // textBox5
            //
            this.textBox5.Location = new System.Drawing.Point(660, 7);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(72, 20);
            this.textBox5.TabIndex = 20;
            //
            // textBox4
            //
            this.textBox4.Location = new System.Drawing.Point(564, 7);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(70, 20);
            this.textBox4.TabIndex = 19;
            //
            // label56
            //
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(368, 9);
            this.label56.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(99, 13);
            this.label56.TabIndex = 18;
            this.label56.Text = "Records to Display:";
            //
            // textBoxNumberRecsPunches
            //
            this.HelpProviderHG.SetHelpKeyword(this.textBoxNumberRecsPunches, "Form1.htm#label10");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxNumberRecsPunches, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxNumberRecsPunches.Location = new System.Drawing.Point(471, 6);
            this.textBoxNumberRecsPunches.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxNumberRecsPunches.Name = "textBoxNumberRecsPunches";
            this.HelpProviderHG.SetShowHelp(this.textBoxNumberRecsPunches, true);
            this.textBoxNumberRecsPunches.Size = new System.Drawing.Size(33, 20);
            this.textBoxNumberRecsPunches.TabIndex = 17;
            this.textBoxNumberRecsPunches.Text = "5000";
            //
            // label55
            //
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(8, 11);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(82, 13);
            this.label55.TabIndex = 3;
            this.label55.Text = "GWSTAT Filter:";
            //
            // textBoxGWSTATPunches
            //
            this.textBoxGWSTATPunches.Location = new System.Drawing.Point(96, 7);
            this.textBoxGWSTATPunches.Name = "textBoxGWSTATPunches";
            this.textBoxGWSTATPunches.Size = new System.Drawing.Size(80, 20);
            this.textBoxGWSTATPunches.TabIndex = 2;
            //
            // buttonPunchesRefresh
            //
            this.buttonPunchesRefresh.Location = new System.Drawing.Point(768, 6);
            this.buttonPunchesRefresh.Name = "buttonPunchesRefresh";
            this.buttonPunchesRefresh.Size = new System.Drawing.Size(87, 23);
            this.buttonPunchesRefresh.TabIndex = 1;
            this.buttonPunchesRefresh.Text = "Refresh";
            this.buttonPunchesRefresh.UseVisualStyleBackColor = true;
            this.buttonPunchesRefresh.Click += new System.EventHandler(this.buttonPunchesRefresh_Click);
            //
            // dataGridViewPunches
            //
            this.dataGridViewPunches.AllowUserToOrderColumns = true;
            this.dataGridViewPunches.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPunches.Location = new System.Drawing.Point(8, 49);
            this.dataGridViewPunches.Name = "dataGridViewPunches";
            this.dataGridViewPunches.Size = new System.Drawing.Size(805, 328);
            this.dataGridViewPunches.TabIndex = 0;
            this.dataGridViewPunches.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewPunches_CellMouseClick);
            this.dataGridViewPunches.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPunches_CellValueChanged);
            this.dataGridViewPunches.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewPunches_ColumnDisplayIndexChanged);
            this.dataGridViewPunches.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewPunches_ColumnWidthChanged);
            this.dataGridViewPunches.SelectionChanged += new System.EventHandler(this.dataGridViewPunches_SelectionChanged);
            this.dataGridViewPunches.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewPunches_UserDeletingRow);
            this.dataGridViewPunches.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewPunches_MouseUp);

            //
            // tabPage7
            //
            this.tabPage7.Controls.Add(this.ModifyGrid);
            this.tabPage7.Controls.Add(this.label68);
            this.tabPage7.Controls.Add(this.label69);
            this.tabPage7.Controls.Add(this.textBox6);
            this.tabPage7.Controls.Add(this.textBox7);
            this.tabPage7.Controls.Add(this.label57);
            this.tabPage7.Controls.Add(this.textBoxNumberRecsEmployees);
            this.tabPage7.Controls.Add(this.label58);
            this.tabPage7.Controls.Add(this.textBoxGWSTATEmployees);
            this.tabPage7.Controls.Add(this.dataGridViewEmployees);
            this.tabPage7.Controls.Add(this.buttonRefreshEmployees);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(819, 661);
            this.tabPage7.TabIndex = 14;
            this.tabPage7.Text = "Employees";
            this.tabPage7.UseVisualStyleBackColor = true;
            this.tabPage7.Enter += new System.EventHandler(this.tabPage7_Enter);
            //
            // ModifyGrid
            //
            this.ModifyGrid.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ModifyGrid.AutoSize = true;
            this.ModifyGrid.Location = new System.Drawing.Point(745, 424);
            this.ModifyGrid.Name = "ModifyGrid";
            this.ModifyGrid.Size = new System.Drawing.Size(58, 17);
            this.ModifyGrid.TabIndex = 127;
            this.ModifyGrid.Text = "Layout";
            this.ModifyGrid.UseVisualStyleBackColor = true;
            //
            // label68
            //
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(503, 13);
            this.label68.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(45, 13);
            this.label68.TabIndex = 26;
            this.label68.Text = "Record:";
            //
            // label69
            //
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(623, 12);
            this.label69.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(16, 13);
            this.label69.TabIndex = 25;
            this.label69.Text = "of";
            //
            // textBox6
            //
            this.textBox6.Location = new System.Drawing.Point(644, 9);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(72, 20);
            this.textBox6.TabIndex = 24;
            //
            // textBox7
            //
            this.textBox7.Location = new System.Drawing.Point(548, 9);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new System.Drawing.Size(70, 20);
            this.textBox7.TabIndex = 23;
            //
            // label57
            //
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(356, 11);
            this.label57.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(99, 13);
            this.label57.TabIndex = 22;
            this.label57.Text = "Records to Display:";
            //
            // textBoxNumberRecsEmployees
            //
            this.HelpProviderHG.SetHelpKeyword(this.textBoxNumberRecsEmployees, "Form1.htm#label10");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxNumberRecsEmployees, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxNumberRecsEmployees.Location = new System.Drawing.Point(459, 8);
            this.textBoxNumberRecsEmployees.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxNumberRecsEmployees.Name = "textBoxNumberRecsEmployees";
            this.HelpProviderHG.SetShowHelp(this.textBoxNumberRecsEmployees, true);
            this.textBoxNumberRecsEmployees.Size = new System.Drawing.Size(33, 20);
            this.textBoxNumberRecsEmployees.TabIndex = 21;
            this.textBoxNumberRecsEmployees.Text = "1000";
            //
            // label58
            //
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(65, 12);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(82, 13);
            this.label58.TabIndex = 20;
            this.label58.Text = "GWSTAT Filter:";
            //
            // textBoxGWSTATEmployees
            //
            this.textBoxGWSTATEmployees.Location = new System.Drawing.Point(153, 8);
            this.textBoxGWSTATEmployees.Name = "textBoxGWSTATEmployees";
            this.textBoxGWSTATEmployees.Size = new System.Drawing.Size(180, 20);
            this.textBoxGWSTATEmployees.TabIndex = 19;
            //
            // dataGridViewEmployees
            //
            this.dataGridViewEmployees.AllowUserToOrderColumns = true;
            this.dataGridViewEmployees.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEmployees.Location = new System.Drawing.Point(8, 36);
            this.dataGridViewEmployees.Name = "dataGridViewEmployees";
            this.dataGridViewEmployees.Size = new System.Drawing.Size(795, 382);
            this.dataGridViewEmployees.TabIndex = 1;
            this.dataGridViewEmployees.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewEmployees_CellMouseClick);
            this.dataGridViewEmployees.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEmployees_CellValueChanged);
            this.dataGridViewEmployees.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewEmployees_ColumnDisplayIndexChanged);
            this.dataGridViewEmployees.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewEmployees_ColumnWidthChanged);
            this.dataGridViewEmployees.SelectionChanged += new System.EventHandler(this.dataGridViewEmployees_SelectionChanged);
            this.dataGridViewEmployees.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewEmployees_UserDeletingRow);
            this.dataGridViewEmployees.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewEmployees_MouseDown);
            this.dataGridViewEmployees.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewEmployees_MouseUp);
            //
            // buttonRefreshEmployees
            //
            this.buttonRefreshEmployees.Location = new System.Drawing.Point(728, 6);
            this.buttonRefreshEmployees.Name = "buttonRefreshEmployees";
            this.buttonRefreshEmployees.Size = new System.Drawing.Size(75, 23);
            this.buttonRefreshEmployees.TabIndex = 0;
            this.buttonRefreshEmployees.Text = "Refresh";
            this.buttonRefreshEmployees.UseVisualStyleBackColor = true;
            this.buttonRefreshEmployees.Click += new System.EventHandler(this.buttonRefreshEmployees_Click);
            // 
            // listBox1
            // 
            this.listBox1.BackColor = System.Drawing.SystemColors.Desktop;
            this.listBox1.ForeColor = System.Drawing.SystemColors.Info;
            this.listBox1.FormattingEnabled = true;
            this.HelpProviderHG.SetHelpKeyword(this.listBox1, "Form1.htm#listBox1");
            this.HelpProviderHG.SetHelpNavigator(this.listBox1, System.Windows.Forms.HelpNavigator.Topic);
            this.listBox1.Location = new System.Drawing.Point(868, 178);
            this.listBox1.Name = "listBox1";
            this.HelpProviderHG.SetShowHelp(this.listBox1, true);
            this.listBox1.Size = new System.Drawing.Size(229, 95);
            this.listBox1.TabIndex = 111;
            this.listBox1.Visible = false;
            // 
            // checkBoxSQLDependency
            // 
            this.checkBoxSQLDependency.AutoSize = true;
            this.HelpProviderHG.SetHelpKeyword(this.checkBoxSQLDependency, "Form1.htm#checkBoxSQLDependency");
            this.HelpProviderHG.SetHelpNavigator(this.checkBoxSQLDependency, System.Windows.Forms.HelpNavigator.Topic);
            this.checkBoxSQLDependency.Location = new System.Drawing.Point(1143, 219);
            this.checkBoxSQLDependency.Name = "checkBoxSQLDependency";
            this.HelpProviderHG.SetShowHelp(this.checkBoxSQLDependency, true);
            this.checkBoxSQLDependency.Size = new System.Drawing.Size(111, 17);
            this.checkBoxSQLDependency.TabIndex = 112;
            this.checkBoxSQLDependency.Text = "SQL Dependency";
            this.checkBoxSQLDependency.UseVisualStyleBackColor = true;
            this.checkBoxSQLDependency.Visible = false;
            // 
            // bindingSource2
            // 
            this.bindingSource2.DataMember = "DataTable1";
            this.bindingSource2.DataSource = this.bindingSource1;
            this.bindingSource2.CurrentChanged += new System.EventHandler(this.bindingSource2_CurrentChanged);
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = this.dataSet11;
            this.bindingSource1.Position = 0;
            this.bindingSource1.CurrentChanged += new System.EventHandler(this.bindingSource1_CurrentChanged_1);
            // 
            // dataSet11
            // 
            this.dataSet11.DataSetName = "DataSet1";
            this.dataSet11.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // treeViewIB
            // 
            this.treeViewIB.AllowDrop = true;
            this.treeViewIB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.HelpProviderHG.SetHelpKeyword(this.treeViewIB, "Form1.htm#treeViewIB");
            this.HelpProviderHG.SetHelpNavigator(this.treeViewIB, System.Windows.Forms.HelpNavigator.Topic);
            this.treeViewIB.LabelEdit = true;
            this.treeViewIB.Location = new System.Drawing.Point(20, 0);
            this.treeViewIB.Name = "treeViewIB";
            this.treeViewIB.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.HelpProviderHG.SetShowHelp(this.treeViewIB, true);
            this.treeViewIB.Size = new System.Drawing.Size(235, 93);
            this.treeViewIB.TabIndex = 0;
            this.treeViewIB.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeViewIB_AfterCollapse);
            this.treeViewIB.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeViewIB_AfterExpand);
            this.treeViewIB.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewIB_AfterSelect);
            this.treeViewIB.Click += new System.EventHandler(this.treeViewIB_Click);
            this.treeViewIB.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewIB_DragDrop);
            this.treeViewIB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewIB_MouseDown);
            this.treeViewIB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeViewIB_MouseUp);
            this.treeViewIB.Move += new System.EventHandler(this.treeViewIB_Move);
            //
            // pnlScript
            //
            this.pnlScript.Controls.Add(this.toolStripScript);
            this.pnlScript.Controls.Add(this.scintilla1);
            this.pnlScript.Location = new System.Drawing.Point(865, 57);
            this.pnlScript.Name = "pnlScript";
            this.pnlScript.Size = new System.Drawing.Size(456, 106);
            this.pnlScript.TabIndex = 0;
            this.pnlScript.Visible = false;
            this.pnlScript.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            //
            // toolStripScript
            //
            this.toolStripScript.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.toolStripTextBoxScriptID,
            this.toolStripLabel1,
            this.toolStripComboBoxScriptSelect,
            this.toolStripSeparator1,
            this.toolStripComboBox1,
            this.toolStripSeparator2,
            this.toolStripSeparator4,
            this.toolStripLabel3,
            this.toolStripComboBox2,
            this.toolStripSeparator5,
            this.toolStripScriptSearch,
            this.toolStripSearchButton,
            this.toolStripSeparator25,
            this.saveToolStripButton,
            this.toolStripButtonDelete});
            this.toolStripScript.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripScript.Location = new System.Drawing.Point(0, 0);
            this.toolStripScript.Name = "toolStripScript";
            this.toolStripScript.Size = new System.Drawing.Size(456, 46);
            this.toolStripScript.TabIndex = 13;
            this.toolStripScript.Text = "toolStrip2";
            this.toolStripScript.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripScript_ItemClicked);
            this.toolStripScript.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            //
            // toolStripLabel2
            //
            this.toolStripLabel2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(43, 15);
            this.toolStripLabel2.Text = "Script:";
            //
            // toolStripTextBoxScriptID
            //
            this.toolStripTextBoxScriptID.Name = "toolStripTextBoxScriptID";
            this.toolStripTextBoxScriptID.ReadOnly = true;
            this.toolStripTextBoxScriptID.Size = new System.Drawing.Size(35, 23);
            //
            // toolStripLabel1
            //
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(75, 15);
            this.toolStripLabel1.Text = "Script Name:";
            //
            // toolStripComboBoxScriptSelect
            //
            this.toolStripComboBoxScriptSelect.Name = "toolStripComboBoxScriptSelect";
            this.toolStripComboBoxScriptSelect.Size = new System.Drawing.Size(175, 23);
            this.toolStripComboBoxScriptSelect.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxScriptSelect_SelectedIndexChanged);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            //
            // toolStripComboBox1
            //
            this.toolStripComboBox1.Items.AddRange(new object[] {
            "C#",
            "VB.NET",
            "VBScript"});
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new System.Drawing.Size(100, 23);
            this.toolStripComboBox1.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            //
            // toolStripSeparator4
            //
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 23);
            //
            // toolStripLabel3
            //
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(69, 15);
            this.toolStripLabel3.Text = "Script Type:";
            //
            // toolStripComboBox2
            //
            this.toolStripComboBox2.Items.AddRange(new object[] {
            "Process",
            "Field"});
            this.toolStripComboBox2.Name = "toolStripComboBox2";
            this.toolStripComboBox2.Size = new System.Drawing.Size(100, 23);
            //
            // toolStripSeparator5
            //
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 23);
            //
            // toolStripScriptSearch
            //
            this.toolStripScriptSearch.Name = "toolStripScriptSearch";
            this.toolStripScriptSearch.Size = new System.Drawing.Size(100, 23);
            this.toolStripScriptSearch.ToolTipText = "Enter text for search";
            this.toolStripScriptSearch.Click += new System.EventHandler(this.toolStripScriptSearch_Click);
            //
            // toolStripSearchButton
            //
            this.toolStripSearchButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripSearchButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSearchButton.Image")));
            this.toolStripSearchButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSearchButton.Name = "toolStripSearchButton";
            this.toolStripSearchButton.Size = new System.Drawing.Size(23, 4);
            this.toolStripSearchButton.Text = "find";
            //
            // toolStripSeparator25
            //
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new System.Drawing.Size(6, 23);
            //
            // saveToolStripButton
            //
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.saveToolStripButton.Text = "&Save";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            //
            // toolStripButtonDelete
            //
            this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDelete.Image")));
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(44, 19);
            this.toolStripButtonDelete.Text = "Delete";
            // 
            // scintilla1
            // 
            this.scintilla1.ConfigurationManager.Language = "vbscript";
            this.HelpProviderHG.SetHelpKeyword(this.scintilla1, "Form1.htm#scintilla1");
            this.HelpProviderHG.SetHelpNavigator(this.scintilla1, System.Windows.Forms.HelpNavigator.Topic);
            this.scintilla1.Location = new System.Drawing.Point(3, 49);
            this.scintilla1.Margins.Margin0.Width = 30;
            this.scintilla1.Margins.Margin2.Width = 20;
            this.scintilla1.Name = "scintilla1";
            this.HelpProviderHG.SetShowHelp(this.scintilla1, true);
            this.scintilla1.Size = new System.Drawing.Size(758, 54);
            this.scintilla1.TabIndex = 2;
            this.scintilla1.Zoom = 1;
            // 
            // timer2
            // 
            this.timer2.Interval = 10000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // csIndex
            // 
            this.csIndex.AutoSize = true;
            this.csIndex.Location = new System.Drawing.Point(285, 9);
            this.csIndex.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.csIndex.Name = "csIndex";
            this.csIndex.Size = new System.Drawing.Size(0, 13);
            this.csIndex.TabIndex = 11;
            this.csIndex.Visible = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.connectionToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.localServicesToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(1354, 24);
            this.menuStrip1.TabIndex = 12;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // connectionToolStripMenuItem
            // 
            this.connectionToolStripMenuItem.DoubleClickEnabled = true;
            this.connectionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configureConnectionsToolStripMenuItem});
            this.connectionToolStripMenuItem.Name = "connectionToolStripMenuItem";
            this.connectionToolStripMenuItem.Size = new System.Drawing.Size(81, 20);
            this.connectionToolStripMenuItem.Text = "Connection";
            this.connectionToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.connectionToolStripMenuItem_DropDownItemClicked);
            this.connectionToolStripMenuItem.Click += new System.EventHandler(this.connectionToolStripMenuItem_Click);
            // 
            // configureConnectionsToolStripMenuItem
            // 
            this.configureConnectionsToolStripMenuItem.Name = "configureConnectionsToolStripMenuItem";
            this.configureConnectionsToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.configureConnectionsToolStripMenuItem.Text = "Configure Connections";
            this.configureConnectionsToolStripMenuItem.Click += new System.EventHandler(this.configureConnectionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutTelsaTorToolStripMenuItem,
            this.requestSecurityKeyToolStripMenuItem,
            this.latestUpdateToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutTelsaTorToolStripMenuItem
            // 
            this.aboutTelsaTorToolStripMenuItem.Name = "aboutTelsaTorToolStripMenuItem";
            this.aboutTelsaTorToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.aboutTelsaTorToolStripMenuItem.Text = "About PDC gateway Monitor";
            this.aboutTelsaTorToolStripMenuItem.Click += new System.EventHandler(this.aboutTelsaTorToolStripMenuItem_Click);
            // 
            // requestSecurityKeyToolStripMenuItem
            // 
            this.requestSecurityKeyToolStripMenuItem.Name = "requestSecurityKeyToolStripMenuItem";
            this.requestSecurityKeyToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.requestSecurityKeyToolStripMenuItem.Text = "Request Security Key";
            this.requestSecurityKeyToolStripMenuItem.Click += new System.EventHandler(this.requestSecurityKeyToolStripMenuItem_Click);
            // 
            // latestUpdateToolStripMenuItem
            // 
            this.latestUpdateToolStripMenuItem.Name = "latestUpdateToolStripMenuItem";
            this.latestUpdateToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.latestUpdateToolStripMenuItem.Text = "Latest Update";
            this.latestUpdateToolStripMenuItem.Click += new System.EventHandler(this.latestUpdateToolStripMenuItem_Click);
            // 
            // localServicesToolStripMenuItem
            // 
            this.localServicesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pDCGatewayServerToolStripMenuItem,
            this.iDOCReceiverToolStripMenuItem,
            this.punchReceiverToolStripMenuItem,
            this.clockSimulatorToolStripMenuItem,
            this.databaseSettingsToolStripMenuItem,
            this.acuityModuleToolStripMenuItem,
            this.inforModuleToolStripMenuItem,
            this.cMIModuleToolStripMenuItem,
            this.supremaModuleToolStripMenuItem,
            this.kronosReadyModuleToolStripMenuItem,
            this.peopleSoftModuleToolStripMenuItem,
            this.timesheetViewerToolStripMenuItem});
            this.localServicesToolStripMenuItem.Name = "localServicesToolStripMenuItem";
            this.localServicesToolStripMenuItem.Size = new System.Drawing.Size(82, 20);
            this.localServicesToolStripMenuItem.Text = "Local Server";
            // 
            // pDCGatewayServerToolStripMenuItem
            // 
            this.pDCGatewayServerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startToolStripMenuItem,
            this.stopToolStripMenuItem,
            this.restartToolStripMenuItem,
            this.installToolStripMenuItem,
            this.uninstallToolStripMenuItem});
            this.pDCGatewayServerToolStripMenuItem.Name = "pDCGatewayServerToolStripMenuItem";
            this.pDCGatewayServerToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.pDCGatewayServerToolStripMenuItem.Text = "PDC Gateway Server";
            // 
            // startToolStripMenuItem
            // 
            this.startToolStripMenuItem.Name = "startToolStripMenuItem";
            this.startToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.startToolStripMenuItem.Text = "Start";
            this.startToolStripMenuItem.Click += new System.EventHandler(this.startToolStripMenuItem_Click);
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.stopToolStripMenuItem.Text = "Stop";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
            // 
            // restartToolStripMenuItem
            // 
            this.restartToolStripMenuItem.Name = "restartToolStripMenuItem";
            this.restartToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.restartToolStripMenuItem.Text = "Restart";
            this.restartToolStripMenuItem.Click += new System.EventHandler(this.restartToolStripMenuItem_Click);
            // 
            // installToolStripMenuItem
            // 
            this.installToolStripMenuItem.Name = "installToolStripMenuItem";
            this.installToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.installToolStripMenuItem.Text = "Install Service";
            this.installToolStripMenuItem.Click += new System.EventHandler(this.installToolStripMenuItem_Click);
            // 
            // uninstallToolStripMenuItem
            // 
            this.uninstallToolStripMenuItem.Name = "uninstallToolStripMenuItem";
            this.uninstallToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.uninstallToolStripMenuItem.Text = "Uninstall Service";
            this.uninstallToolStripMenuItem.Click += new System.EventHandler(this.uninstallToolStripMenuItem_Click);
            // 
            // iDOCReceiverToolStripMenuItem
            // 
            this.iDOCReceiverToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startToolStripMenuItem1,
            this.stopToolStripMenuItem2,
            this.restartToolStripMenuItem2,
            this.installServiceToolStripMenuItem,
            this.uninstallServiceToolStripMenuItem});
            this.iDOCReceiverToolStripMenuItem.Enabled = false;
            this.iDOCReceiverToolStripMenuItem.Name = "iDOCReceiverToolStripMenuItem";
            this.iDOCReceiverToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.iDOCReceiverToolStripMenuItem.Text = "IDOC Receiver";
            // 
            // startToolStripMenuItem1
            // 
            this.startToolStripMenuItem1.Name = "startToolStripMenuItem1";
            this.startToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.startToolStripMenuItem1.Text = "Start";
            this.startToolStripMenuItem1.Click += new System.EventHandler(this.startToolStripMenuItem1_Click);
            // 
            // stopToolStripMenuItem2
            // 
            this.stopToolStripMenuItem2.Name = "stopToolStripMenuItem2";
            this.stopToolStripMenuItem2.Size = new System.Drawing.Size(160, 22);
            this.stopToolStripMenuItem2.Text = "Stop";
            this.stopToolStripMenuItem2.Click += new System.EventHandler(this.stopToolStripMenuItem2_Click);
            // 
            // restartToolStripMenuItem2
            // 
            this.restartToolStripMenuItem2.Name = "restartToolStripMenuItem2";
            this.restartToolStripMenuItem2.Size = new System.Drawing.Size(160, 22);
            this.restartToolStripMenuItem2.Text = "Restart";
            this.restartToolStripMenuItem2.Click += new System.EventHandler(this.restartToolStripMenuItem2_Click);
            // 
            // installServiceToolStripMenuItem
            // 
            this.installServiceToolStripMenuItem.Name = "installServiceToolStripMenuItem";
            this.installServiceToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.installServiceToolStripMenuItem.Text = "Install Service";
            this.installServiceToolStripMenuItem.Click += new System.EventHandler(this.installServiceToolStripMenuItem_Click);
            // 
            // uninstallServiceToolStripMenuItem
            // 
            this.uninstallServiceToolStripMenuItem.Name = "uninstallServiceToolStripMenuItem";
            this.uninstallServiceToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.uninstallServiceToolStripMenuItem.Text = "Uninstall Service";
            this.uninstallServiceToolStripMenuItem.Click += new System.EventHandler(this.uninstallServiceToolStripMenuItem_Click);
            // 
            // punchReceiverToolStripMenuItem
            // 
            this.punchReceiverToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startToolStripMenuItem2,
            this.stopToolStripMenuItem1,
            this.restartToolStripMenuItem1,
            this.installServiceToolStripMenuItem1,
            this.uninstallServiceToolStripMenuItem1});
            this.punchReceiverToolStripMenuItem.Name = "punchReceiverToolStripMenuItem";
            this.punchReceiverToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.punchReceiverToolStripMenuItem.Text = "Punch Receiver";
            // 
            // startToolStripMenuItem2
            // 
            this.startToolStripMenuItem2.Name = "startToolStripMenuItem2";
            this.startToolStripMenuItem2.Size = new System.Drawing.Size(160, 22);
            this.startToolStripMenuItem2.Text = "Start";
            this.startToolStripMenuItem2.Click += new System.EventHandler(this.startToolStripMenuItem2_Click);
            // 
            // stopToolStripMenuItem1
            // 
            this.stopToolStripMenuItem1.Name = "stopToolStripMenuItem1";
            this.stopToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.stopToolStripMenuItem1.Text = "Stop";
            this.stopToolStripMenuItem1.Click += new System.EventHandler(this.stopToolStripMenuItem1_Click);
            // 
            // restartToolStripMenuItem1
            // 
            this.restartToolStripMenuItem1.Name = "restartToolStripMenuItem1";
            this.restartToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.restartToolStripMenuItem1.Text = "Restart";
            this.restartToolStripMenuItem1.Click += new System.EventHandler(this.restartToolStripMenuItem1_Click);
            // 
            // installServiceToolStripMenuItem1
            // 
            this.installServiceToolStripMenuItem1.Name = "installServiceToolStripMenuItem1";
            this.installServiceToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.installServiceToolStripMenuItem1.Text = "Install Service";
            this.installServiceToolStripMenuItem1.Click += new System.EventHandler(this.installServiceToolStripMenuItem1_Click);
            // 
            // uninstallServiceToolStripMenuItem1
            // 
            this.uninstallServiceToolStripMenuItem1.Name = "uninstallServiceToolStripMenuItem1";
            this.uninstallServiceToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.uninstallServiceToolStripMenuItem1.Text = "Uninstall Service";
            this.uninstallServiceToolStripMenuItem1.Click += new System.EventHandler(this.uninstallServiceToolStripMenuItem1_Click);
            // 
            // clockSimulatorToolStripMenuItem
            this.clockSimulatorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startToolStripMenuItem3,
            this.stopToolStripMenuItem3,
            this.restartToolStripMenuItem3,
            this.installServiceToolStripMenuItem2,
            this.uninstallServiceToolStripMenuItem2});
            this.clockSimulatorToolStripMenuItem.Enabled = false;
            this.clockSimulatorToolStripMenuItem.Name = "clockSimulatorToolStripMenuItem";
            this.clockSimulatorToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.clockSimulatorToolStripMenuItem.Text = "Clock Simulator";
            // 
            // startToolStripMenuItem3
            // 
            this.startToolStripMenuItem3.Name = "startToolStripMenuItem3";
            this.startToolStripMenuItem3.Size = new System.Drawing.Size(160, 22);
            this.startToolStripMenuItem3.Text = "Start";
            this.startToolStripMenuItem3.Click += new System.EventHandler(this.startToolStripMenuItem3_Click);
            // 
            // stopToolStripMenuItem3
            // 
            this.stopToolStripMenuItem3.Name = "stopToolStripMenuItem3";
            this.stopToolStripMenuItem3.Size = new System.Drawing.Size(160, 22);
            this.stopToolStripMenuItem3.Text = "Stop";
            this.stopToolStripMenuItem3.Click += new System.EventHandler(this.stopToolStripMenuItem3_Click);
            // 
            // restartToolStripMenuItem3
            // 
            this.restartToolStripMenuItem3.Name = "restartToolStripMenuItem3";
            this.restartToolStripMenuItem3.Size = new System.Drawing.Size(160, 22);
            this.restartToolStripMenuItem3.Text = "Restart";
            this.restartToolStripMenuItem3.Click += new System.EventHandler(this.restartToolStripMenuItem3_Click);
            // 
            // installServiceToolStripMenuItem2
            // 
            this.installServiceToolStripMenuItem2.Name = "installServiceToolStripMenuItem2";
            this.installServiceToolStripMenuItem2.Size = new System.Drawing.Size(160, 22);
            this.installServiceToolStripMenuItem2.Text = "Install Service";
            this.installServiceToolStripMenuItem2.Click += new System.EventHandler(this.installServiceToolStripMenuItem2_Click);
            // 
            // uninstallServiceToolStripMenuItem2
            // 
            this.uninstallServiceToolStripMenuItem2.Name = "uninstallServiceToolStripMenuItem2";
            this.uninstallServiceToolStripMenuItem2.Size = new System.Drawing.Size(160, 22);
            this.uninstallServiceToolStripMenuItem2.Text = "Uninstall Service";
            this.uninstallServiceToolStripMenuItem2.Click += new System.EventHandler(this.uninstallServiceToolStripMenuItem2_Click);
            // 
            this.databaseSettingsToolStripMenuItem.Name = "databaseSettingsToolStripMenuItem";
            this.databaseSettingsToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.databaseSettingsToolStripMenuItem.Text = "Server Settings";
            this.databaseSettingsToolStripMenuItem.Click += new System.EventHandler(this.databaseSettingsToolStripMenuItem_Click);
            // 
            // acuityModuleToolStripMenuItem
            // 
            this.acuityModuleToolStripMenuItem.Enabled = false;
            this.acuityModuleToolStripMenuItem.Name = "acuityModuleToolStripMenuItem";
            this.acuityModuleToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.acuityModuleToolStripMenuItem.Text = "ACUITY Module";
            this.acuityModuleToolStripMenuItem.Click += new System.EventHandler(this.acuityModuleToolStripMenuItem_Click);
            // 
            // inforModuleToolStripMenuItem
            // 
            this.inforModuleToolStripMenuItem.Enabled = false;
            this.inforModuleToolStripMenuItem.Name = "inforModuleToolStripMenuItem";
            this.inforModuleToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.inforModuleToolStripMenuItem.Text = "INFOR Module";
            this.inforModuleToolStripMenuItem.Click += new System.EventHandler(this.inforModuleToolStripMenuItem_Click);
            //
            // cMIModuleToolStripMenuItem
            //
            this.cMIModuleToolStripMenuItem.Enabled = false;
            this.cMIModuleToolStripMenuItem.Name = "cMIModuleToolStripMenuItem";
            this.cMIModuleToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.cMIModuleToolStripMenuItem.Text = "CMI Module";
            this.cMIModuleToolStripMenuItem.Click += new System.EventHandler(this.cMIModuleToolStripMenuItem_Click);
            // 
            //supremaModuleToolStripMenuItem
            //
            this.supremaModuleToolStripMenuItem.Enabled = false;
            this.supremaModuleToolStripMenuItem.Name = "supremaModuleToolStripMenuItem";
            this.supremaModuleToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.supremaModuleToolStripMenuItem.Text = "SUPREMA Module";
            this.supremaModuleToolStripMenuItem.Click += new System.EventHandler(this.supremaModuleToolStripMenuItem_Click);
            // 
            // kronosReadyModuleToolStripMenuItem
            // 
            this.kronosReadyModuleToolStripMenuItem.Enabled = false;
            this.kronosReadyModuleToolStripMenuItem.Name = "kronosReadyModuleToolStripMenuItem";
            this.kronosReadyModuleToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.kronosReadyModuleToolStripMenuItem.Text = "Kronos Ready Module";
            this.kronosReadyModuleToolStripMenuItem.Click += new System.EventHandler(this.kronosReadyModuleToolStripMenuItem_Click);
            // 
            // peopleSoftModuleToolStripMenuItem
            // 
            this.peopleSoftModuleToolStripMenuItem.Enabled = false;
            this.peopleSoftModuleToolStripMenuItem.Name = "peopleSoftModuleToolStripMenuItem";
            this.peopleSoftModuleToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.peopleSoftModuleToolStripMenuItem.Text = "PeopleSoft Module";
            this.peopleSoftModuleToolStripMenuItem.Click += new System.EventHandler(this.peopleSoftModuleToolStripMenuItem_Click);
            // 
            // timesheetViewerToolStripMenuItem
            // 
            this.timesheetViewerToolStripMenuItem.Enabled = false;
            this.timesheetViewerToolStripMenuItem.Name = "timesheetViewerToolStripMenuItem";
            this.timesheetViewerToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.timesheetViewerToolStripMenuItem.Text = "Timesheet Viewer";
            this.timesheetViewerToolStripMenuItem.Click += new System.EventHandler(this.timesheetViewerToolStripMenuItem_Click);
            //
            // statusStrip1
            //
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 711);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 10, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1354, 22);
            this.statusStrip1.TabIndex = 13;
            this.statusStrip1.Text = "statusStrip1";
            //
            // toolStripStatusLabel1
            //
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(88, 17);
            this.toolStripStatusLabel1.Text = "Not Connected";
            //
            // toolStripProgressBar1
            //
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(75, 16);
            this.toolStripProgressBar1.Visible = false;
            //
            // folderBrowserDialog1
            //
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // connectionstr
            // 
            this.connectionstr.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpProviderHG.SetHelpKeyword(this.connectionstr, "Form1.htm#csIndex");
            this.HelpProviderHG.SetHelpNavigator(this.connectionstr, System.Windows.Forms.HelpNavigator.Topic);
            this.connectionstr.Location = new System.Drawing.Point(903, 11);
            this.connectionstr.Margin = new System.Windows.Forms.Padding(2);
            this.connectionstr.Name = "connectionstr";
            this.HelpProviderHG.SetShowHelp(this.connectionstr, true);
            this.connectionstr.Size = new System.Drawing.Size(200, 23);
            this.connectionstr.TabIndex = 17;
            this.connectionstr.Visible = false;
            // 
            // tbClient
            // 
            this.HelpProviderHG.SetHelpKeyword(this.tbClient, "Form1.htm#tbClient");
            this.HelpProviderHG.SetHelpNavigator(this.tbClient, System.Windows.Forms.HelpNavigator.Topic);
            this.tbClient.Location = new System.Drawing.Point(1120, 11);
            this.tbClient.Name = "tbClient";
            this.HelpProviderHG.SetShowHelp(this.tbClient, true);
            this.tbClient.Size = new System.Drawing.Size(45, 20);
            this.tbClient.TabIndex = 18;
            this.tbClient.Visible = false;
            // 
            // OBNodeMenuStrip
            //
            this.OBNodeMenuStrip.BackColor = System.Drawing.SystemColors.ControlLight;
            this.OBNodeMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItemAddScript,
            this.toolStripMenuItemDeleteMap,
            this.toolStripTextBoxDefault,
            this.toolStripMenuItemSaveDefault,
            this.addNodeToolStripMenuItem,
            this.moveUpToolStripMenuItem1,
            this.moveDownToolStripMenuItem1,
            this.deleteNodeToolStripMenuItem,
            this.keyFieldToolStripMenuItem});
            this.OBNodeMenuStrip.Name = "OBNodeMenuStrip";
            this.OBNodeMenuStrip.Size = new System.Drawing.Size(211, 227);
            this.OBNodeMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.OBNodeMenuStrip_Opening);
            //
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(210, 22);
            this.toolStripMenuItem1.Text = "Edit Script";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItemAddScript
            // 
            this.toolStripMenuItemAddScript.Name = "toolStripMenuItemAddScript";
            this.toolStripMenuItemAddScript.Size = new System.Drawing.Size(210, 22);
            this.toolStripMenuItemAddScript.Text = "Add Script";
            this.toolStripMenuItemAddScript.Click += new System.EventHandler(this.toolStripMenuItemAddScript_Click);
            // 
            // toolStripMenuItemDeleteMap
            // 
            this.toolStripMenuItemDeleteMap.Name = "toolStripMenuItemDeleteMap";
            this.toolStripMenuItemDeleteMap.Size = new System.Drawing.Size(210, 22);
            this.toolStripMenuItemDeleteMap.Text = "Delete Map";
            this.toolStripMenuItemDeleteMap.Click += new System.EventHandler(this.toolStripMenuItemDeleteMap_Click);
            // 
            // toolStripTextBoxDefault
            // 
            this.toolStripTextBoxDefault.Name = "toolStripTextBoxDefault";
            this.toolStripTextBoxDefault.Size = new System.Drawing.Size(150, 23);
            this.toolStripTextBoxDefault.ToolTipText = "Enter Default Value";
            // 
            // toolStripMenuItemSaveDefault
            // 
            this.toolStripMenuItemSaveDefault.Name = "toolStripMenuItemSaveDefault";
            this.toolStripMenuItemSaveDefault.Size = new System.Drawing.Size(210, 22);
            this.toolStripMenuItemSaveDefault.Text = "Save Default Value";
            this.toolStripMenuItemSaveDefault.Click += new System.EventHandler(this.toolStripMenuItemSaveDefault_Click);
            // 
            // addNodeToolStripMenuItem
            // 
            this.addNodeToolStripMenuItem.Name = "addNodeToolStripMenuItem";
            this.addNodeToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.addNodeToolStripMenuItem.Text = "Add Node";
            this.addNodeToolStripMenuItem.Click += new System.EventHandler(this.addNodeToolStripMenuItem_Click);
            // 
            // moveUpToolStripMenuItem1
            // 
            this.moveUpToolStripMenuItem1.Name = "moveUpToolStripMenuItem1";
            this.moveUpToolStripMenuItem1.Size = new System.Drawing.Size(210, 22);
            this.moveUpToolStripMenuItem1.Text = "Move Up";
            this.moveUpToolStripMenuItem1.Click += new System.EventHandler(this.moveUpToolStripMenuItem1_Click);
            // 
            // moveDownToolStripMenuItem1
            // 
            this.moveDownToolStripMenuItem1.Name = "moveDownToolStripMenuItem1";
            this.moveDownToolStripMenuItem1.Size = new System.Drawing.Size(210, 22);
            this.moveDownToolStripMenuItem1.Text = "Move Down";
            this.moveDownToolStripMenuItem1.Click += new System.EventHandler(this.moveDownToolStripMenuItem1_Click);
            // 
            // deleteNodeToolStripMenuItem
            // 
            this.deleteNodeToolStripMenuItem.Name = "deleteNodeToolStripMenuItem";
            this.deleteNodeToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.deleteNodeToolStripMenuItem.Text = "Delete Node";
            this.deleteNodeToolStripMenuItem.Click += new System.EventHandler(this.deleteNodeToolStripMenuItem_Click);
            // 
            // keyFieldToolStripMenuItem
            // 
            this.keyFieldToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.yesToolStripMenuItem,
            this.noToolStripMenuItem});
            this.keyFieldToolStripMenuItem.Name = "keyFieldToolStripMenuItem";
            this.keyFieldToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.keyFieldToolStripMenuItem.Text = "Key Field";
            // 
            // yesToolStripMenuItem
            // 
            this.yesToolStripMenuItem.Name = "yesToolStripMenuItem";
            this.yesToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            this.yesToolStripMenuItem.Text = "Yes";
            this.yesToolStripMenuItem.Click += new System.EventHandler(this.yesToolStripMenuItem_Click);
            // 
            // noToolStripMenuItem
            // 
            this.noToolStripMenuItem.Name = "noToolStripMenuItem";
            this.noToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            this.noToolStripMenuItem.Text = "No";
            this.noToolStripMenuItem.Click += new System.EventHandler(this.noToolStripMenuItem_Click);
            // 
            // contextMenuStripProcess
            //
            this.contextMenuStripProcess.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddProcess,
            this.toolStripSeparator12,
            this.toolStripMenuItemDeleteProcess,
            this.runNowToolStripMenuItem,
            this.latestResultsToolStripMenuItem});
            this.contextMenuStripProcess.Name = "contextMenuStripProcess";
            this.contextMenuStripProcess.Size = new System.Drawing.Size(176, 98);
            this.contextMenuStripProcess.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripProcess_Opening);
            // 
            // toolStripMenuItemAddProcess
            // 
            this.toolStripMenuItemAddProcess.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scriptToolStripMenuItem,
            this.mapToolStripMenuItem,
            this.triggerToolStripMenuItem,
            this.errorHandlerToolStripMenuItem,
            this.pPModuleToolStripMenuItem,
            this.pMModuleToolStripMenuItem,
            this.cATSInsertBAPIToolStripMenuItem,
            this.iDOCUploadToolStripMenuItem,
            this.updateEnabledClocksToolStripMenuItem,
            this.initializeAllClocksToolStripMenuItem,
            this.clockCollectionToolStripMenuItem,
            this.clockComCheckToolStripMenuItem,
            this.globalClockTimeSetToolStripMenuItem,
            this.clockSimulatorSendPunchesToolStripMenuItem,
            this.acuityPunchAPIToolStripMenuItem,
            this.kronosWorkForceReadyPunchAPIToolStripMenuItem,
            this.kronosWorkForceReadyEmployeeAPIToolStripMenuItem,
            this.iNFOREmployeeAPIToolStripMenuItem,
            this.iNFORPunchInsertToolStripMenuItem,
            this.peopleSoftPunchAPIToolStripMenuItem,
            this.timeSheetProcessorToolStripMenuItem});
            this.toolStripMenuItemAddProcess.Name = "toolStripMenuItemAddProcess";
            this.toolStripMenuItemAddProcess.Size = new System.Drawing.Size(175, 22);
            this.toolStripMenuItemAddProcess.Text = "Add Process";
            // 
            // scriptToolStripMenuItem
            //
            this.scriptToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vbScriptToolStripMenuItem,
            this.vBNETToolStripMenuItem,
            this.cToolStripMenuItem});
            this.scriptToolStripMenuItem.Name = "scriptToolStripMenuItem";
            this.scriptToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.scriptToolStripMenuItem.Text = "Script";
            this.scriptToolStripMenuItem.Click += new System.EventHandler(this.scriptToolStripMenuItem_Click);
            // 
            // vbScriptToolStripMenuItem
            // 
            this.vbScriptToolStripMenuItem.Name = "vbScriptToolStripMenuItem";
            this.vbScriptToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.vbScriptToolStripMenuItem.Text = "VBScript";
            this.vbScriptToolStripMenuItem.Click += new System.EventHandler(this.vbScriptToolStripMenuItem_Click);
            // 
            // vBNETToolStripMenuItem
            // 
            this.vBNETToolStripMenuItem.Name = "vBNETToolStripMenuItem";
            this.vBNETToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.vBNETToolStripMenuItem.Text = "VB.NET";
            this.vBNETToolStripMenuItem.Click += new System.EventHandler(this.vBNETToolStripMenuItem_Click);
            // 
            // cToolStripMenuItem
            // 
            this.cToolStripMenuItem.Name = "cToolStripMenuItem";
            this.cToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.cToolStripMenuItem.Text = "C#";
            this.cToolStripMenuItem.Click += new System.EventHandler(this.cToolStripMenuItem_Click);
            // 
            // mapToolStripMenuItem
            // 
            this.mapToolStripMenuItem.Name = "mapToolStripMenuItem";
            this.mapToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.mapToolStripMenuItem.Text = "Map";
            this.mapToolStripMenuItem.Click += new System.EventHandler(this.mapToolStripMenuItem_Click);
            // 
            // triggerToolStripMenuItem
            // 
            this.triggerToolStripMenuItem.Name = "triggerToolStripMenuItem";
            this.triggerToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.triggerToolStripMenuItem.Text = "Trigger";
            this.triggerToolStripMenuItem.Click += new System.EventHandler(this.triggerToolStripMenuItem_Click);
            // 
            // errorHandlerToolStripMenuItem
            // 
            this.errorHandlerToolStripMenuItem.Name = "errorHandlerToolStripMenuItem";
            this.errorHandlerToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.errorHandlerToolStripMenuItem.Text = "Error Handler";
            this.errorHandlerToolStripMenuItem.Click += new System.EventHandler(this.errorHandlerToolStripMenuItem_Click);
            // 
            // pPModuleToolStripMenuItem
            // 
            this.pPModuleToolStripMenuItem.Name = "pPModuleToolStripMenuItem";
            this.pPModuleToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.pPModuleToolStripMenuItem.Text = "SAP PP Module";
            this.pPModuleToolStripMenuItem.Click += new System.EventHandler(this.pPModuleToolStripMenuItem_Click);
            // 
            // pMModuleToolStripMenuItem
            // 
            this.pMModuleToolStripMenuItem.Name = "pMModuleToolStripMenuItem";
            this.pMModuleToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.pMModuleToolStripMenuItem.Text = "SAP PM Module";
            this.pMModuleToolStripMenuItem.Click += new System.EventHandler(this.pMModuleToolStripMenuItem_Click);
            // 
            // cATSInsertBAPIToolStripMenuItem
            // 
            this.cATSInsertBAPIToolStripMenuItem.Name = "cATSInsertBAPIToolStripMenuItem";
            this.cATSInsertBAPIToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.cATSInsertBAPIToolStripMenuItem.Text = "SAP CATS Insert BAPI";
            this.cATSInsertBAPIToolStripMenuItem.Click += new System.EventHandler(this.cATSInsertBAPIToolStripMenuItem_Click);
            // 
            // iDOCUploadToolStripMenuItem
            // 
            this.iDOCUploadToolStripMenuItem.Name = "iDOCUploadToolStripMenuItem";
            this.iDOCUploadToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.iDOCUploadToolStripMenuItem.Text = "SAP IDOC Upload";
            this.iDOCUploadToolStripMenuItem.Click += new System.EventHandler(this.iDOCUploadToolStripMenuItem_Click);
            // 
            // updateEnabledClocksToolStripMenuItem
            // 
            this.updateEnabledClocksToolStripMenuItem.Name = "updateEnabledClocksToolStripMenuItem";
            this.updateEnabledClocksToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.updateEnabledClocksToolStripMenuItem.Text = "Update Enabled Clocks";
            this.updateEnabledClocksToolStripMenuItem.Click += new System.EventHandler(this.updateEnabledClocksToolStripMenuItem_Click);
            // 
            // initializeAllClocksToolStripMenuItem
            // 
            this.initializeAllClocksToolStripMenuItem.Name = "initializeAllClocksToolStripMenuItem";
            this.initializeAllClocksToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.initializeAllClocksToolStripMenuItem.Text = "Initialize Enabled Clocks";
            this.initializeAllClocksToolStripMenuItem.Click += new System.EventHandler(this.initializeAllClocksToolStripMenuItem_Click);
            // 
            // clockCollectionToolStripMenuItem
            // 
            this.clockCollectionToolStripMenuItem.Name = "clockCollectionToolStripMenuItem";
            this.clockCollectionToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.clockCollectionToolStripMenuItem.Text = "Clock Collection (400 Series)";
            this.clockCollectionToolStripMenuItem.Click += new System.EventHandler(this.clockCollectionToolStripMenuItem_Click);
            // 
            // clockComCheckToolStripMenuItem
            // 
            this.clockComCheckToolStripMenuItem.Name = "clockComCheckToolStripMenuItem";
            this.clockComCheckToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.clockComCheckToolStripMenuItem.Text = "Clock Com Check";
            this.clockComCheckToolStripMenuItem.Click += new System.EventHandler(this.clockComCheckToolStripMenuItem_Click);
            // 
            // globalClockTimeSetToolStripMenuItem
            // 
            this.globalClockTimeSetToolStripMenuItem.Name = "globalClockTimeSetToolStripMenuItem";
            this.globalClockTimeSetToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.globalClockTimeSetToolStripMenuItem.Text = "Global Clock Time Set";
            this.globalClockTimeSetToolStripMenuItem.Click += new System.EventHandler(this.globalClockTimeSetToolStripMenuItem_Click);
            // 
            // clockSimulatorSendPunchesToolStripMenuItem
            //
            this.clockSimulatorSendPunchesToolStripMenuItem.Name = "clockSimulatorSendPunchesToolStripMenuItem";
        }
    }
}
