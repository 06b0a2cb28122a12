using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.DirectoryServices;

using System.Web.Services;
using System.Web.Services.Protocols;
using Microsoft.Web.Services3;
using System.Net.Mail;

namespace TelsaTor

{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Lays out the timer grid and the clock, IDOC and error tabs; Enabled cells hold "1" or
        /// "0".
        /// </summary>
        void InitializeComponentPart5()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle38.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle38.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle38.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle38.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle38.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle38.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTIMR.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle38;
            this.dataGridViewTIMR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTIMR.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ENBL,
            this.THRD,
            this.PRID,
            this.Desc,
            this.TVAL,
            this.TIVL,
            this.MESTYP,
            this.DTTM,
            this.ID,
            this.Save});
            dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle39.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle39.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle39.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle39.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle39.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTIMR.DefaultCellStyle = dataGridViewCellStyle39;
            this.HelpProviderHG.SetHelpKeyword(this.dataGridViewTIMR, "Form1.htm#dataGridViewTIMR");
            this.HelpProviderHG.SetHelpNavigator(this.dataGridViewTIMR, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewTIMR.Location = new System.Drawing.Point(4, 49);
            this.dataGridViewTIMR.Name = "dataGridViewTIMR";
            dataGridViewCellStyle40.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle40.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle40.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle40.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle40.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle40.WrapMode = System.Windows.Forms.DataGridViewTriState.False;

            this.HelpProviderHG.SetShowHelp(this.dataGridViewTIMR, true);
            this.dataGridViewTIMR.Size = new System.Drawing.Size(811, 195);
            this.dataGridViewTIMR.TabIndex = 81;
            this.dataGridViewTIMR.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTIMR_CellContentClick);
            this.dataGridViewTIMR.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTIMR_CellEndEdit);
            // 
            // ENBL
            // 
            this.ENBL.FalseValue = "0";
            this.ENBL.HeaderText = "Enabled";
            this.ENBL.Name = "ENBL";
            this.ENBL.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ENBL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ENBL.TrueValue = "1";
            this.ENBL.Width = 50;
            // 
            // THRD
            // 
            this.THRD.HeaderText = "Thread";
            this.THRD.Name = "THRD";
            this.THRD.Width = 50;
            // 
            // PRID
            // 
            this.PRID.HeaderText = "ProcessID";
            this.PRID.Name = "PRID";
            this.PRID.Width = 75;
            // 
            // Desc
            // 
            this.Desc.HeaderText = "Description";
            this.Desc.Name = "Desc";
            this.Desc.Width = 125;
            // 
            // TVAL
            // 
            this.TVAL.HeaderText = "Value";
            this.TVAL.Name = "TVAL";
            this.TVAL.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.TVAL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TVAL.Width = 50;
            // 
            // TIVL
            // 
            this.TIVL.HeaderText = "Interval";
            this.TIVL.Items.AddRange(new object[] {
            "Seconds",
            "Minutes",
            "Hours",
            "Days"});
            this.TIVL.Name = "TIVL";
            this.TIVL.Width = 75;
            // 
            // MESTYP
            // 
            this.MESTYP.HeaderText = "IDOC Trigger";
            this.MESTYP.Name = "MESTYP";
            this.MESTYP.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.MESTYP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DTTM
            // 
            this.DTTM.HeaderText = "Next ";
            this.DTTM.Name = "DTTM";
            this.DTTM.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DTTM.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DTTM.Width = 125;
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.Visible = false;
            // 
            // Save
            // 
            this.Save.HeaderText = "";
            this.Save.Name = "Save";
            this.Save.Text = "Save";
            this.Save.UseColumnTextForButtonValue = true;
            this.Save.Width = 50;

            //
            // KronosClocks
            // 
            this.KronosClocks.Controls.Add(this.panel1);
            this.KronosClocks.Controls.Add(this.checkBoxAutoGenBioXML);
            this.KronosClocks.Controls.Add(this.checkBoxAutoGenEmpXML);
            this.KronosClocks.Controls.Add(this.textBoxGLOBALMESSAGETIME2);
            this.KronosClocks.Controls.Add(this.textBoxGLOBALMESSAGETIME1);
            this.KronosClocks.Controls.Add(this.textBoxGLOBALMESSAGE2);
            this.KronosClocks.Controls.Add(this.label42);
            this.KronosClocks.Controls.Add(this.label43);
            this.KronosClocks.Controls.Add(this.textBoxGLOBALMESSAGE1);
            this.KronosClocks.Controls.Add(this.textBoxDescription);
            this.KronosClocks.Controls.Add(this.label6);
            this.KronosClocks.Controls.Add(this.button6);
            this.KronosClocks.Controls.Add(this.textBoxLastCollected);
            this.KronosClocks.Controls.Add(this.panelClockDisplay);
            this.KronosClocks.Controls.Add(this.textBoxCLOCKINITID);
            this.KronosClocks.Controls.Add(this.listBox2);
            this.KronosClocks.Controls.Add(this.dataGridViewInitSteps);
            this.KronosClocks.Controls.Add(this.label30);
            this.KronosClocks.Controls.Add(this.label31);
            this.KronosClocks.Controls.Add(this.panel480);
            this.KronosClocks.Controls.Add(this.textBoxLastUpdated);
            this.KronosClocks.Controls.Add(this.label32);
            this.KronosClocks.Controls.Add(this.label34);
            this.KronosClocks.Controls.Add(this.label35);
            this.KronosClocks.Controls.Add(this.textBoxIP);
            this.KronosClocks.Controls.Add(this.textBoxDeviceName);
            this.KronosClocks.Controls.Add(this.buttonSaveClock);
            this.KronosClocks.Controls.Add(this.textBoxUpdateResult);
            this.KronosClocks.Controls.Add(this.treeClocks);
            this.HelpProviderHG.SetHelpKeyword(this.KronosClocks, "Form1.htm#KronosClocks_5");
            this.HelpProviderHG.SetHelpNavigator(this.KronosClocks, System.Windows.Forms.HelpNavigator.Topic);
            this.KronosClocks.Location = new System.Drawing.Point(4, 22);
            this.KronosClocks.Name = "KronosClocks";
            this.KronosClocks.Padding = new System.Windows.Forms.Padding(3);
            this.HelpProviderHG.SetShowHelp(this.KronosClocks, true);
            this.KronosClocks.Size = new System.Drawing.Size(819, 661);
            this.KronosClocks.TabIndex = 9;
            this.KronosClocks.Text = "Time Clocks";
            this.KronosClocks.UseVisualStyleBackColor = true;
            this.KronosClocks.Click += new System.EventHandler(this.KronosClocks_Click);
            this.KronosClocks.Enter += new System.EventHandler(this.KronosClocks_Enter);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.Controls.Add(this.labelClocksLicensed);
            this.panel1.Controls.Add(this.label79);
            this.panel1.Controls.Add(this.labelClocksActive);
            this.panel1.Controls.Add(this.label77);
            this.panel1.Controls.Add(this.labelClockCount);
            this.panel1.Controls.Add(this.label75);
            this.panel1.Location = new System.Drawing.Point(17, 613);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(469, 29);
            this.panel1.TabIndex = 96;
            // 
            // labelClocksLicensed
            // 
            this.labelClocksLicensed.AutoSize = true;
            this.labelClocksLicensed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelClocksLicensed.Location = new System.Drawing.Point(289, 9);
            this.labelClocksLicensed.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelClocksLicensed.Name = "labelClocksLicensed";
            this.labelClocksLicensed.Size = new System.Drawing.Size(14, 13);
            this.labelClocksLicensed.TabIndex = 35;
            this.labelClocksLicensed.Text = "0";
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(229, 9);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(53, 13);
            this.label79.TabIndex = 34;
            this.label79.Text = "Licensed:";
            // 
            // labelClocksActive
            // 
            this.labelClocksActive.AutoSize = true;
            this.labelClocksActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelClocksActive.Location = new System.Drawing.Point(182, 9);
            this.labelClocksActive.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelClocksActive.Name = "labelClocksActive";
            this.labelClocksActive.Size = new System.Drawing.Size(14, 13);
            this.labelClocksActive.TabIndex = 33;
            this.labelClocksActive.Text = "0";
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(128, 9);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(40, 13);
            this.label77.TabIndex = 32;
            this.label77.Text = "Active:";
            // 
            // labelClockCount
            // 
            this.labelClockCount.AutoSize = true;
            this.labelClockCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelClockCount.Location = new System.Drawing.Point(76, 9);
            this.labelClockCount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelClockCount.Name = "labelClockCount";
            this.labelClockCount.Size = new System.Drawing.Size(14, 13);
            this.labelClockCount.TabIndex = 31;
            this.labelClockCount.Text = "0";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(3, 9);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(68, 13);
            this.label75.TabIndex = 30;
            this.label75.Text = "Clock Count:";
            // 
            // checkBoxAutoGenBioXML
            // 
            this.checkBoxAutoGenBioXML.AutoSize = true;
            this.checkBoxAutoGenBioXML.Location = new System.Drawing.Point(314, 198);
            this.checkBoxAutoGenBioXML.Name = "checkBoxAutoGenBioXML";
            this.checkBoxAutoGenBioXML.Size = new System.Drawing.Size(166, 17);
            this.checkBoxAutoGenBioXML.TabIndex = 95;
            this.checkBoxAutoGenBioXML.Text = "Auto Generate Biometric XML";
            this.checkBoxAutoGenBioXML.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoGenEmpXML
            // 
            this.checkBoxAutoGenEmpXML.AutoSize = true;
            this.checkBoxAutoGenEmpXML.Location = new System.Drawing.Point(314, 175);
            this.checkBoxAutoGenEmpXML.Name = "checkBoxAutoGenEmpXML";
            this.checkBoxAutoGenEmpXML.Size = new System.Drawing.Size(169, 17);
            this.checkBoxAutoGenEmpXML.TabIndex = 94;
            this.checkBoxAutoGenEmpXML.Text = "Auto Generate Employee XML";
            this.checkBoxAutoGenEmpXML.UseVisualStyleBackColor = true;
            // 
            // textBoxGLOBALMESSAGETIME2
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxGLOBALMESSAGETIME2, "Form1.htm#textBoxGLOBALMESSAGETIME2");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxGLOBALMESSAGETIME2, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxGLOBALMESSAGETIME2.Location = new System.Drawing.Point(469, 149);
            this.textBoxGLOBALMESSAGETIME2.Name = "textBoxGLOBALMESSAGETIME2";
            this.HelpProviderHG.SetShowHelp(this.textBoxGLOBALMESSAGETIME2, true);
            this.textBoxGLOBALMESSAGETIME2.Size = new System.Drawing.Size(17, 20);
            this.textBoxGLOBALMESSAGETIME2.TabIndex = 93;
            // 
            // textBoxGLOBALMESSAGETIME1
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxGLOBALMESSAGETIME1, "Form1.htm#textBoxGLOBALMESSAGETIME1");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxGLOBALMESSAGETIME1, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxGLOBALMESSAGETIME1.Location = new System.Drawing.Point(469, 125);
            this.textBoxGLOBALMESSAGETIME1.Name = "textBoxGLOBALMESSAGETIME1";
            this.HelpProviderHG.SetShowHelp(this.textBoxGLOBALMESSAGETIME1, true);
            this.textBoxGLOBALMESSAGETIME1.Size = new System.Drawing.Size(17, 20);
            this.textBoxGLOBALMESSAGETIME1.TabIndex = 92;
            // 
            // textBoxGLOBALMESSAGE2
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxGLOBALMESSAGE2, "Form1.htm#label42");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxGLOBALMESSAGE2, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxGLOBALMESSAGE2.Location = new System.Drawing.Point(314, 149);
            this.textBoxGLOBALMESSAGE2.Name = "textBoxGLOBALMESSAGE2";
            this.HelpProviderHG.SetShowHelp(this.textBoxGLOBALMESSAGE2, true);
            this.textBoxGLOBALMESSAGE2.Size = new System.Drawing.Size(149, 20);
            this.textBoxGLOBALMESSAGE2.TabIndex = 91;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(249, 152);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(59, 13);
            this.label42.TabIndex = 90;
            this.label42.Text = "Message 2";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(249, 128);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(59, 13);
            this.label43.TabIndex = 89;
            this.label43.Text = "Message 1";
            // 
            // textBoxGLOBALMESSAGE1
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxGLOBALMESSAGE1, "Form1.htm#label43");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxGLOBALMESSAGE1, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxGLOBALMESSAGE1.Location = new System.Drawing.Point(314, 125);
            this.textBoxGLOBALMESSAGE1.Name = "textBoxGLOBALMESSAGE1";
            this.HelpProviderHG.SetShowHelp(this.textBoxGLOBALMESSAGE1, true);
            this.textBoxGLOBALMESSAGE1.Size = new System.Drawing.Size(149, 20);
            this.textBoxGLOBALMESSAGE1.TabIndex = 88;
            // 
            // textBoxDescription
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxDescription, "Form1.htm#label6");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxDescription, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxDescription.Location = new System.Drawing.Point(355, 48);
            this.textBoxDescription.Name = "textBoxDescription";
            this.HelpProviderHG.SetShowHelp(this.textBoxDescription, true);
            this.textBoxDescription.Size = new System.Drawing.Size(131, 20);
            this.textBoxDescription.TabIndex = 87;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(249, 51);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 13);
            this.label6.TabIndex = 86;
            this.label6.Text = "Description";
            // 
            // button6
            // 
            this.HelpProviderHG.SetHelpKeyword(this.button6, "Form1.htm#button6");
            this.HelpProviderHG.SetHelpNavigator(this.button6, System.Windows.Forms.HelpNavigator.Topic);
            this.button6.Location = new System.Drawing.Point(643, 77);
            this.button6.Name = "button6";
            this.HelpProviderHG.SetShowHelp(this.button6, true);
            this.button6.Size = new System.Drawing.Size(119, 23);
            this.button6.TabIndex = 85;
            this.button6.Text = "Show ClockCom Log";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // textBoxLastCollected
            // 
            this.textBoxLastCollected.Enabled = false;
            this.HelpProviderHG.SetHelpKeyword(this.textBoxLastCollected, "Form1.htm#label32");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxLastCollected, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxLastCollected.Location = new System.Drawing.Point(601, 48);
            this.textBoxLastCollected.Name = "textBoxLastCollected";
            this.HelpProviderHG.SetShowHelp(this.textBoxLastCollected, true);
            this.textBoxLastCollected.Size = new System.Drawing.Size(131, 20);
            this.textBoxLastCollected.TabIndex = 84;
            // 
            // panelClockDisplay
            // 
            this.panelClockDisplay.Controls.Add(this.treeINITXml);
            this.panelClockDisplay.Controls.Add(this.textBoxResults);
            this.panelClockDisplay.Location = new System.Drawing.Point(498, 106);
            this.panelClockDisplay.Name = "panelClockDisplay";
            this.panelClockDisplay.Size = new System.Drawing.Size(264, 375);
            this.panelClockDisplay.TabIndex = 83;
            // 
            // treeINITXml
            // 
            this.HelpProviderHG.SetHelpKeyword(this.treeINITXml, "Form1.htm#treeINITXml");
            this.HelpProviderHG.SetHelpNavigator(this.treeINITXml, System.Windows.Forms.HelpNavigator.Topic);
            this.treeINITXml.LabelEdit = true;
            this.treeINITXml.Location = new System.Drawing.Point(3, 3);
            this.treeINITXml.Name = "treeINITXml";
            this.HelpProviderHG.SetShowHelp(this.treeINITXml, true);
            this.treeINITXml.Size = new System.Drawing.Size(190, 303);
            this.treeINITXml.TabIndex = 80;
            this.treeINITXml.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeINITXml_AfterLabelEdit);
            this.treeINITXml.MouseHover += new System.EventHandler(this.treeINITXml_MouseHover);
            this.treeINITXml.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeINITXml_MouseUp);
            // 
            // textBoxResults
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxResults, "Form1.htm#textBoxResults");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxResults, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxResults.Location = new System.Drawing.Point(3, 3);
            this.textBoxResults.Multiline = true;
            this.textBoxResults.Name = "textBoxResults";
            this.HelpProviderHG.SetShowHelp(this.textBoxResults, true);
            this.textBoxResults.Size = new System.Drawing.Size(231, 333);
            this.textBoxResults.TabIndex = 82;
            // 
            // textBoxCLOCKINITID
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxCLOCKINITID, "Form1.htm#label31");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxCLOCKINITID, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxCLOCKINITID.Location = new System.Drawing.Point(355, 99);
            this.textBoxCLOCKINITID.Name = "textBoxCLOCKINITID";
            this.HelpProviderHG.SetShowHelp(this.textBoxCLOCKINITID, true);
            this.textBoxCLOCKINITID.Size = new System.Drawing.Size(131, 20);
            this.textBoxCLOCKINITID.TabIndex = 82;
            // 
            // listBox2
            // 
            this.listBox2.BackColor = System.Drawing.SystemColors.Desktop;
            this.listBox2.ForeColor = System.Drawing.SystemColors.Info;
            this.listBox2.FormattingEnabled = true;
            this.HelpProviderHG.SetHelpKeyword(this.listBox2, "Form1.htm#listBox2");
            this.HelpProviderHG.SetHelpNavigator(this.listBox2, System.Windows.Forms.HelpNavigator.Topic);
            this.listBox2.HorizontalScrollbar = true;
            this.listBox2.Location = new System.Drawing.Point(255, 408);
            this.listBox2.Name = "listBox2";
            this.HelpProviderHG.SetShowHelp(this.listBox2, true);
            this.listBox2.Size = new System.Drawing.Size(231, 69);
            this.listBox2.TabIndex = 69;
            this.listBox2.SelectedValueChanged += new System.EventHandler(this.listBox2_SelectedValueChanged);
            // 
            // dataGridViewInitSteps
            // 
            dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle41.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle41.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle41.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle41.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle41.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewInitSteps.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle41;
            this.dataGridViewInitSteps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewInitSteps.ContextMenuStrip = this.contextMenuStripINITList;
            this.dataGridViewInitSteps.DefaultCellStyle = dataGridViewCellStyle40;
            // 
            // contextMenuStripINITList
            // 
            this.contextMenuStripINITList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.addNewToolStripMenuItem,
            this.importXMLToolStripMenuItem});
            this.contextMenuStripINITList.Name = "contextMenuStripINITList";
            this.contextMenuStripINITList.Size = new System.Drawing.Size(139, 114);
            // 
            // moveUpToolStripMenuItem
            // 
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            this.moveUpToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.moveUpToolStripMenuItem.Text = "Move up";
            this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // moveDownToolStripMenuItem
            // 
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.moveDownToolStripMenuItem.Text = "Move Down";
            this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // addNewToolStripMenuItem
            // 
            this.addNewToolStripMenuItem.Name = "addNewToolStripMenuItem";
            this.addNewToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.addNewToolStripMenuItem.Text = "Add new";
            this.addNewToolStripMenuItem.Click += new System.EventHandler(this.addNewToolStripMenuItem_Click);
            // 
            // importXMLToolStripMenuItem
            // 
            this.importXMLToolStripMenuItem.Name = "importXMLToolStripMenuItem";
            this.importXMLToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.importXMLToolStripMenuItem.Text = "Import XML";
            this.importXMLToolStripMenuItem.Click += new System.EventHandler(this.importXMLToolStripMenuItem_Click);
            this.HelpProviderHG.SetHelpKeyword(this.dataGridViewInitSteps, "Form1.htm#dataGridViewInitSteps");
            this.HelpProviderHG.SetHelpNavigator(this.dataGridViewInitSteps, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewInitSteps.Location = new System.Drawing.Point(255, 221);
            this.dataGridViewInitSteps.Name = "dataGridViewInitSteps";
            this.HelpProviderHG.SetShowHelp(this.dataGridViewInitSteps, true);
            this.dataGridViewInitSteps.Size = new System.Drawing.Size(231, 179);
            this.dataGridViewInitSteps.TabIndex = 79;
            this.toolTip1.SetToolTip(this.dataGridViewInitSteps, "Any changes made here are saved immediately to the database!");
            this.dataGridViewInitSteps.Visible = false;
            this.dataGridViewInitSteps.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewInitSteps_CellClick);
            this.dataGridViewInitSteps.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewInitSteps_CellValueChanged);
            this.dataGridViewInitSteps.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTIMR_CellEndEdit);
            this.dataGridViewInitSteps.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewInitSteps_MouseDown);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(495, 25);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(71, 13);
            this.label30.TabIndex = 35;
            this.label30.Text = "Last Updated";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(249, 102);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(102, 13);
            this.label31.TabIndex = 34;
            this.label31.Text = "Init Sequence name";
            // 
            // panel480
            // 
            this.panel480.Controls.Add(this.buttonSendCommandString);
            this.panel480.Controls.Add(this.label37);
            this.panel480.Controls.Add(this.textBoxCommandString);
            this.panel480.Location = new System.Drawing.Point(787, 7);
            this.panel480.Name = "panel480";
            this.panel480.Size = new System.Drawing.Size(234, 82);
            this.panel480.TabIndex = 76;
            this.panel480.Visible = false;
            // 
            // buttonSendCommandString
            // 
            this.HelpProviderHG.SetHelpKeyword(this.buttonSendCommandString, "Form1.htm#buttonSendCommandString");
            this.HelpProviderHG.SetHelpNavigator(this.buttonSendCommandString, System.Windows.Forms.HelpNavigator.Topic);
            this.buttonSendCommandString.Location = new System.Drawing.Point(139, 53);
            this.buttonSendCommandString.Name = "buttonSendCommandString";
            this.HelpProviderHG.SetShowHelp(this.buttonSendCommandString, true);
            this.buttonSendCommandString.Size = new System.Drawing.Size(75, 23);
            this.buttonSendCommandString.TabIndex = 77;
            this.buttonSendCommandString.Text = "Send ";
            this.buttonSendCommandString.UseVisualStyleBackColor = true;
            this.buttonSendCommandString.Click += new System.EventHandler(this.buttonSendCommandString_Click);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(15, 10);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(136, 13);
            this.label37.TabIndex = 76;
            this.label37.Text = "Enter 480 Command String:";
            // 
            // textBoxCommandString
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxCommandString, "Form1.htm#label37");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxCommandString, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxCommandString.Location = new System.Drawing.Point(18, 26);
            this.textBoxCommandString.Name = "textBoxCommandString";
            this.HelpProviderHG.SetShowHelp(this.textBoxCommandString, true);
            this.textBoxCommandString.Size = new System.Drawing.Size(196, 20);
            this.textBoxCommandString.TabIndex = 75;
            // 
            // textBoxLastUpdated
            // 
            this.textBoxLastUpdated.Enabled = false;
            this.HelpProviderHG.SetHelpKeyword(this.textBoxLastUpdated, "Form1.htm#label30");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxLastUpdated, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxLastUpdated.Location = new System.Drawing.Point(601, 22);
            this.textBoxLastUpdated.Name = "textBoxLastUpdated";
            this.HelpProviderHG.SetShowHelp(this.textBoxLastUpdated, true);
            this.textBoxLastUpdated.Size = new System.Drawing.Size(131, 20);
            this.textBoxLastUpdated.TabIndex = 33;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(495, 51);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(74, 13);
            this.label32.TabIndex = 31;
            this.label32.Text = "Last Collected";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(249, 76);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(58, 13);
            this.label34.TabIndex = 29;
            this.label34.Text = "IP Address";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(249, 27);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(72, 13);
            this.label35.TabIndex = 28;
            this.label35.Text = "Device Name";
            // 
            // textBoxIP
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxIP, "Form1.htm#label34");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxIP, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxIP.Location = new System.Drawing.Point(355, 73);
            this.textBoxIP.Name = "textBoxIP";
            this.HelpProviderHG.SetShowHelp(this.textBoxIP, true);
            this.textBoxIP.Size = new System.Drawing.Size(131, 20);
            this.textBoxIP.TabIndex = 26;
            // 
            // textBoxDeviceName
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxDeviceName, "Form1.htm#label35");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxDeviceName, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxDeviceName.Location = new System.Drawing.Point(355, 24);
            this.textBoxDeviceName.Name = "textBoxDeviceName";
            this.HelpProviderHG.SetShowHelp(this.textBoxDeviceName, true);
            this.textBoxDeviceName.Size = new System.Drawing.Size(131, 20);
            this.textBoxDeviceName.TabIndex = 25;
            // 
            // buttonSaveClock
            // 
            this.HelpProviderHG.SetHelpKeyword(this.buttonSaveClock, "Form1.htm#buttonSaveClock");
            this.HelpProviderHG.SetHelpNavigator(this.buttonSaveClock, System.Windows.Forms.HelpNavigator.Topic);
            this.buttonSaveClock.Location = new System.Drawing.Point(498, 77);
            this.buttonSaveClock.Name = "buttonSaveClock";
            this.HelpProviderHG.SetShowHelp(this.buttonSaveClock, true);
            this.buttonSaveClock.Size = new System.Drawing.Size(123, 23);
            this.buttonSaveClock.TabIndex = 23;
            this.buttonSaveClock.Text = "Save Changes";
            this.buttonSaveClock.UseVisualStyleBackColor = true;
            this.buttonSaveClock.Click += new System.EventHandler(this.buttonSaveClock_Click);
            // 
            // textBoxUpdateResult
            // 
            this.textBoxUpdateResult.Enabled = false;
            this.HelpProviderHG.SetHelpKeyword(this.textBoxUpdateResult, "Form1.htm#textBoxUpdateResult");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxUpdateResult, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxUpdateResult.Location = new System.Drawing.Point(739, 22);
            this.textBoxUpdateResult.Name = "textBoxUpdateResult";
            this.HelpProviderHG.SetShowHelp(this.textBoxUpdateResult, true);
            this.textBoxUpdateResult.Size = new System.Drawing.Size(32, 20);
            this.textBoxUpdateResult.TabIndex = 21;
            // 
            // treeClocks
            // 
            this.treeClocks.AllowDrop = true;
            this.treeClocks.CheckBoxes = true;
            this.HelpProviderHG.SetHelpKeyword(this.treeClocks, "Form1.htm#treeClocks");
            this.HelpProviderHG.SetHelpNavigator(this.treeClocks, System.Windows.Forms.HelpNavigator.Topic);
            this.treeClocks.ImageIndex = 0;
            this.treeClocks.ImageList = this.imageList1;
            this.treeClocks.LabelEdit = true;
            this.treeClocks.Location = new System.Drawing.Point(17, 24);
            this.treeClocks.Name = "treeClocks";
            this.treeClocks.SelectedImageIndex = 5;
            this.HelpProviderHG.SetShowHelp(this.treeClocks, true);
            this.treeClocks.ShowNodeToolTips = true;
            this.treeClocks.Size = new System.Drawing.Size(226, 453);
            this.treeClocks.TabIndex = 2;
            this.treeClocks.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeClocks_AfterLabelEdit);
            this.treeClocks.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeClocks_AfterCheck);
            this.treeClocks.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeClocks_ItemDrag);
            this.treeClocks.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeClocks_AfterSelect);
            this.treeClocks.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeClocks_DragDrop);
            this.treeClocks.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeClocks_DragEnter);
            this.treeClocks.DragOver += new System.Windows.Forms.DragEventHandler(this.treeClocks_DragOver);
            this.treeClocks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeClocks_MouseDown);
            this.treeClocks.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeClocks_MouseUp);
            //  
            // IDOCReceiver
            // 
            this.IDOCReceiver.Controls.Add(this.button8);
            this.IDOCReceiver.Controls.Add(this.button7);
            this.IDOCReceiver.Controls.Add(this.label47);
            this.IDOCReceiver.Controls.Add(this.dataGridViewIDOCsOut);
            this.IDOCReceiver.Controls.Add(this.btnGetFolder);
            this.IDOCReceiver.Controls.Add(this.workingFolder);
            this.IDOCReceiver.Controls.Add(this.label19);
            this.IDOCReceiver.Controls.Add(this.LastFilePPDate);
            this.IDOCReceiver.Controls.Add(this.label18);
            this.IDOCReceiver.Controls.Add(this.textBox1);
            this.IDOCReceiver.Controls.Add(this.label27);
            this.IDOCReceiver.Controls.Add(this.grdTID);
            this.HelpProviderHG.SetHelpKeyword(this.IDOCReceiver, "IDOC_Receiver_Tab.htm");
            this.HelpProviderHG.SetHelpNavigator(this.IDOCReceiver, System.Windows.Forms.HelpNavigator.Topic);
            this.IDOCReceiver.Location = new System.Drawing.Point(4, 22);
            this.IDOCReceiver.Name = "IDOCReceiver";
            this.IDOCReceiver.Padding = new System.Windows.Forms.Padding(3);
            this.HelpProviderHG.SetShowHelp(this.IDOCReceiver, true);
            this.IDOCReceiver.Size = new System.Drawing.Size(819, 661);
            this.IDOCReceiver.TabIndex = 7;
            this.IDOCReceiver.Text = "SAP IDOC Processing";
            this.IDOCReceiver.UseVisualStyleBackColor = true;
            this.IDOCReceiver.Enter += new System.EventHandler(this.IDOCReceiver_Enter);
            // 
            // button8
            // 
            this.button8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button8.Location = new System.Drawing.Point(689, 276);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(124, 26);
            this.button8.TabIndex = 39;
            this.button8.Text = "SAP Upload Log";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button7
            // 
            this.button7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button7.Location = new System.Drawing.Point(689, 8);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(124, 26);
            this.button7.TabIndex = 38;
            this.button7.Text = "SAP Download Log";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click_1);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(10, 283);
            this.label47.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label47.Name = "label47";

            this.label47.Size = new System.Drawing.Size(102, 13);
            this.label47.TabIndex = 37;
            this.label47.Text = "Outbound IDOCs";
            // 
            // dataGridViewIDOCsOut
            // 
            this.dataGridViewIDOCsOut.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle42.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle42.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle42.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle42.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle42.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle42.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle42.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewIDOCsOut.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle42;
            this.dataGridViewIDOCsOut.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle43.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle43.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle43.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle43.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle43.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle43.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewIDOCsOut.DefaultCellStyle = dataGridViewCellStyle43;
            this.HelpProviderHG.SetHelpKeyword(this.dataGridViewIDOCsOut, "IDOC_Receiver_Tab.htm");
            this.HelpProviderHG.SetHelpNavigator(this.dataGridViewIDOCsOut, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewIDOCsOut.Location = new System.Drawing.Point(13, 308);
            this.dataGridViewIDOCsOut.Name = "dataGridViewIDOCsOut";
            this.dataGridViewIDOCsOut.ReadOnly = true;
            this.dataGridViewIDOCsOut.ShowCellToolTips = false;
            this.dataGridViewIDOCsOut.ShowEditingIcon = false;
            this.HelpProviderHG.SetShowHelp(this.dataGridViewIDOCsOut, true);
            this.dataGridViewIDOCsOut.Size = new System.Drawing.Size(733, 216);
            this.dataGridViewIDOCsOut.TabIndex = 36;
            this.toolTip1.SetToolTip(this.dataGridViewIDOCsOut, "Double click file path to open file.");
            this.dataGridViewIDOCsOut.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewIDOCsOut_CellContentClick);
            this.dataGridViewIDOCsOut.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewIDOCsOut_CellContentDoubleClick);
            // 
            // btnGetFolder
            // 
            this.btnGetFolder.Enabled = false;
            this.HelpProviderHG.SetHelpKeyword(this.btnGetFolder, "Form1.htm#btnGetFolder");
            this.HelpProviderHG.SetHelpNavigator(this.btnGetFolder, System.Windows.Forms.HelpNavigator.Topic);
            this.btnGetFolder.Location = new System.Drawing.Point(654, 12);
            this.btnGetFolder.Margin = new System.Windows.Forms.Padding(2);
            this.btnGetFolder.Name = "btnGetFolder";
            this.HelpProviderHG.SetShowHelp(this.btnGetFolder, true);
            this.btnGetFolder.Size = new System.Drawing.Size(18, 21);
            this.btnGetFolder.TabIndex = 35;
            this.btnGetFolder.UseVisualStyleBackColor = true;
            this.btnGetFolder.Visible = false;
            this.btnGetFolder.Click += new System.EventHandler(this.btnGetFolder_Click);
            // 
            // workingFolder
            // 
            this.workingFolder.Enabled = false;
            this.workingFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpProviderHG.SetHelpKeyword(this.workingFolder, "Form1.htm#workingFolder");
            this.HelpProviderHG.SetHelpNavigator(this.workingFolder, System.Windows.Forms.HelpNavigator.Topic);
            this.workingFolder.Location = new System.Drawing.Point(362, 11);
            this.workingFolder.Margin = new System.Windows.Forms.Padding(2);
            this.workingFolder.Name = "workingFolder";
            this.HelpProviderHG.SetShowHelp(this.workingFolder, true);
            this.workingFolder.Size = new System.Drawing.Size(279, 23);
            this.workingFolder.TabIndex = 34;
            this.workingFolder.Visible = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Enabled = false;
            this.label19.Location = new System.Drawing.Point(128, 31);
            this.label19.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(145, 13);
            this.label19.TabIndex = 33;
            this.label19.Text = "Last PP IDOC File Processed";
            this.label19.Visible = false;

            this.LastFilePPDate.AutoSize = true;
            this.LastFilePPDate.Enabled = false;
            this.LastFilePPDate.Location = new System.Drawing.Point(274, 33);
            this.LastFilePPDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LastFilePPDate.Name = "LastFilePPDate";
            this.LastFilePPDate.Size = new System.Drawing.Size(21, 13);
            this.LastFilePPDate.TabIndex = 32;
            this.LastFilePPDate.Text = "PP";
            this.LastFilePPDate.Visible = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Enabled = false;
            this.label18.Location = new System.Drawing.Point(117, 18);
            this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(141, 13);
            this.label18.TabIndex = 31;
            this.label18.Text = "Pending Inbound IDOC Files";
            this.label18.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.Enabled = false;
            this.HelpProviderHG.SetHelpKeyword(this.textBox1, "Form1.htm#label18");
            this.HelpProviderHG.SetHelpNavigator(this.textBox1, System.Windows.Forms.HelpNavigator.Topic);
            this.textBox1.Location = new System.Drawing.Point(277, 11);
            this.textBox1.Margin = new System.Windows.Forms.Padding(2);
            this.textBox1.Name = "textBox1";
            this.HelpProviderHG.SetShowHelp(this.textBox1, true);
            this.textBox1.Size = new System.Drawing.Size(55, 20);
            this.textBox1.TabIndex = 30;
            this.textBox1.Visible = false;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(10, 21);
            this.label27.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(93, 13);
            this.label27.TabIndex = 18;
            this.label27.Text = "Inbound IDOCs";
            // 
            // grdTID
            // 
            this.grdTID.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle44.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle44.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle44.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle44.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle44.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle44.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdTID.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle44;
            this.grdTID.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle45.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle45.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle45.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle45.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle45.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle45.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdTID.DefaultCellStyle = dataGridViewCellStyle45;
            this.HelpProviderHG.SetHelpKeyword(this.grdTID, "IDOC_Receiver_Tab.htm");
            this.HelpProviderHG.SetHelpNavigator(this.grdTID, System.Windows.Forms.HelpNavigator.Topic);
            this.grdTID.Location = new System.Drawing.Point(13, 47);
            this.grdTID.Name = "grdTID";
            this.grdTID.ReadOnly = true;
            this.HelpProviderHG.SetShowHelp(this.grdTID, true);
            this.grdTID.Size = new System.Drawing.Size(733, 216);
            this.grdTID.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label59);
            this.tabPage4.Controls.Add(this.textBoxNumberRecsPPDN);
            this.tabPage4.Controls.Add(this.label60);
            this.tabPage4.Controls.Add(this.textBoxGWSTATFilterPPDN);
            this.tabPage4.Controls.Add(this.label52);
            this.tabPage4.Controls.Add(this.label51);
            this.tabPage4.Controls.Add(this.dataGridViewPMDownErrors);
            this.tabPage4.Controls.Add(this.dataGridViewPPDownErrors);
            this.tabPage4.Controls.Add(this.label16);
            this.tabPage4.Controls.Add(this.label17);
            this.tabPage4.Controls.Add(this.PPDLWorkCntr);
            this.tabPage4.Controls.Add(this.PPDLIgnore);
            this.tabPage4.Controls.Add(this.PPDLReprocess);
            this.tabPage4.Controls.Add(this.PPDLPlant);
            this.tabPage4.Controls.Add(this.PPDownloadRefresh);
            this.HelpProviderHG.SetHelpKeyword(this.tabPage4, "Form1.htm#tabPage4_7");
            this.HelpProviderHG.SetHelpNavigator(this.tabPage4, System.Windows.Forms.HelpNavigator.Topic);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Margin = new System.Windows.Forms.Padding(2);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(2);
            this.HelpProviderHG.SetShowHelp(this.tabPage4, true);
            this.tabPage4.Size = new System.Drawing.Size(819, 661);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "PP/PM Download Errors";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.tabPage4.Enter += new System.EventHandler(this.tabPage4_Enter);
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(662, 31);
            this.label59.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(99, 13);
            this.label59.TabIndex = 89;
            this.label59.Text = "Records to Display:";
            // 
            // textBoxNumberRecsPPDN
            // 
            this.HelpProviderHG.SetHelpKeyword(this.textBoxNumberRecsPPDN, "Form1.htm#label10");
            this.HelpProviderHG.SetHelpNavigator(this.textBoxNumberRecsPPDN, System.Windows.Forms.HelpNavigator.Topic);
            this.textBoxNumberRecsPPDN.Location = new System.Drawing.Point(765, 28);
            this.textBoxNumberRecsPPDN.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxNumberRecsPPDN.Name = "textBoxNumberRecsPPDN";
            this.HelpProviderHG.SetShowHelp(this.textBoxNumberRecsPPDN, true);
            this.textBoxNumberRecsPPDN.Size = new System.Drawing.Size(33, 20);
            this.textBoxNumberRecsPPDN.TabIndex = 88;
            this.textBoxNumberRecsPPDN.Text = "100";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(501, 8);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(82, 13);
            this.label60.TabIndex = 87;
            this.label60.Text = "GWSTAT Filter:";
            // 
            // textBoxGWSTATFilterPPDN
            // 
            this.textBoxGWSTATFilterPPDN.Location = new System.Drawing.Point(589, 5);
            this.textBoxGWSTATFilterPPDN.Name = "textBoxGWSTATFilterPPDN";
            this.textBoxGWSTATFilterPPDN.Size = new System.Drawing.Size(72, 20);
            this.textBoxGWSTATFilterPPDN.TabIndex = 86;
            this.textBoxGWSTATFilterPPDN.Text = "ERROR";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label52.Location = new System.Drawing.Point(7, 260);
            this.label52.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(122, 13);
            this.label52.TabIndex = 85;
            this.label52.Text = "PM Download Errors";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label51.Location = new System.Drawing.Point(9, 33);
            this.label51.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(120, 13);
            this.label51.TabIndex = 84;
            this.label51.Text = "PP Download Errors";
            // 
            // dataGridViewPMDownErrors
            // 
            this.dataGridViewPMDownErrors.AllowUserToAddRows = false;
            this.dataGridViewPMDownErrors.AllowUserToOrderColumns = true;
            this.dataGridViewPMDownErrors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPMDownErrors.Location = new System.Drawing.Point(8, 279);
            this.dataGridViewPMDownErrors.Name = "dataGridViewPMDownErrors";
            this.dataGridViewPMDownErrors.Size = new System.Drawing.Size(790, 208);
            this.dataGridViewPMDownErrors.TabIndex = 27;
            this.dataGridViewPMDownErrors.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewPMDownErrors_CellMouseClick);
            this.dataGridViewPMDownErrors.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPMDownErrors_CellValueChanged);
            this.dataGridViewPMDownErrors.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewPMDownErrors_ColumnDisplayIndexChanged);
            this.dataGridViewPMDownErrors.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewPMDownErrors_ColumnWidthChanged);
            this.dataGridViewPMDownErrors.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewPMDownErrors_UserDeletingRow);
            this.dataGridViewPMDownErrors.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewPMDownErrors_MouseUp);
            // 
            // dataGridViewPPDownErrors
            // 
            this.dataGridViewPPDownErrors.AllowUserToAddRows = false;
            this.dataGridViewPPDownErrors.AllowUserToOrderColumns = true;
            this.dataGridViewPPDownErrors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPPDownErrors.Location = new System.Drawing.Point(8, 49);
            this.dataGridViewPPDownErrors.Name = "dataGridViewPPDownErrors";
            this.dataGridViewPPDownErrors.Size = new System.Drawing.Size(790, 208);
            this.dataGridViewPPDownErrors.TabIndex = 26;
            this.dataGridViewPPDownErrors.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPPDownErrors_CellContentClick);
            this.dataGridViewPPDownErrors.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewPPDownErrors_CellMouseClick);
            this.dataGridViewPPDownErrors.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPPDownErrors_CellValueChanged);
            this.dataGridViewPPDownErrors.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewPPDownErrors_ColumnDisplayIndexChanged);
            this.dataGridViewPPDownErrors.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewPPDownErrors_ColumnWidthChanged);
            this.dataGridViewPPDownErrors.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridViewPPDownErrors_RowsRemoved);
            this.dataGridViewPPDownErrors.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridViewPPDownErrors_UserDeletedRow);
            this.dataGridViewPPDownErrors.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewPPDownErrors_UserDeletingRow);
            this.dataGridViewPPDownErrors.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewPPDownErrors_MouseUp);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(338, 8);
            this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(67, 13);
            this.label16.TabIndex = 24;
            this.label16.Text = "Work Center";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(215, 8);
            this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(31, 13);
            this.label17.TabIndex = 23;
            this.label17.Text = "Plant";
            // 
            // PPDLWorkCntr
            // 
            this.PPDLWorkCntr.FormattingEnabled = true;
            this.HelpProviderHG.SetHelpKeyword(this.PPDLWorkCntr, "Form1.htm#label16");
            this.HelpProviderHG.SetHelpNavigator(this.PPDLWorkCntr, System.Windows.Forms.HelpNavigator.Topic);
            this.PPDLWorkCntr.Location = new System.Drawing.Point(407, 6);
            this.PPDLWorkCntr.Margin = new System.Windows.Forms.Padding(2);
            this.PPDLWorkCntr.Name = "PPDLWorkCntr";
            this.HelpProviderHG.SetShowHelp(this.PPDLWorkCntr, true);
            this.PPDLWorkCntr.Size = new System.Drawing.Size(80, 21);
            this.PPDLWorkCntr.TabIndex = 22;
            // 
            // PPDLIgnore
            // 
            this.HelpProviderHG.SetHelpKeyword(this.PPDLIgnore, "Form1.htm#PPDLIgnore");
            this.HelpProviderHG.SetHelpNavigator(this.PPDLIgnore, System.Windows.Forms.HelpNavigator.Topic);
            this.PPDLIgnore.Location = new System.Drawing.Point(106, 5);
            this.PPDLIgnore.Margin = new System.Windows.Forms.Padding(2);
            this.PPDLIgnore.Name = "PPDLIgnore";
            this.HelpProviderHG.SetShowHelp(this.PPDLIgnore, true);
            this.PPDLIgnore.Size = new System.Drawing.Size(96, 20);
            this.PPDLIgnore.TabIndex = 21;
            this.PPDLIgnore.Text = "Ignore";
            this.PPDLIgnore.UseVisualStyleBackColor = true;
            this.PPDLIgnore.Click += new System.EventHandler(this.PPDLIgnore_Click);
            // 
            // PPDLReprocess
            // 
            this.HelpProviderHG.SetHelpKeyword(this.PPDLReprocess, "Form1.htm#PPDLReprocess");
            this.HelpProviderHG.SetHelpNavigator(this.PPDLReprocess, System.Windows.Forms.HelpNavigator.Topic);
            this.PPDLReprocess.Location = new System.Drawing.Point(6, 5);
            this.PPDLReprocess.Margin = new System.Windows.Forms.Padding(2);
            this.PPDLReprocess.Name = "PPDLReprocess";
            this.HelpProviderHG.SetShowHelp(this.PPDLReprocess, true);
            this.PPDLReprocess.Size = new System.Drawing.Size(96, 20);
            this.PPDLReprocess.TabIndex = 20;
            this.PPDLReprocess.Text = "Reprocess";
            this.PPDLReprocess.UseVisualStyleBackColor = true;
            this.PPDLReprocess.Click += new System.EventHandler(this.PPDLReprocess_Click);
            // 
            // PPDLPlant
            // 
            this.PPDLPlant.FormattingEnabled = true;
            this.HelpProviderHG.SetHelpKeyword(this.PPDLPlant, "Form1.htm#label17");
            this.HelpProviderHG.SetHelpNavigator(this.PPDLPlant, System.Windows.Forms.HelpNavigator.Topic);
            this.PPDLPlant.Location = new System.Drawing.Point(250, 6);
            this.PPDLPlant.Margin = new System.Windows.Forms.Padding(2);
            this.PPDLPlant.Name = "PPDLPlant";
            this.HelpProviderHG.SetShowHelp(this.PPDLPlant, true);
            this.PPDLPlant.Size = new System.Drawing.Size(74, 21);
            this.PPDLPlant.TabIndex = 19;
            // 
            // PPDownloadRefresh
            // 
            this.HelpProviderHG.SetHelpKeyword(this.PPDownloadRefresh, "Form1.htm#PPDownloadRefresh");
            this.HelpProviderHG.SetHelpNavigator(this.PPDownloadRefresh, System.Windows.Forms.HelpNavigator.Topic);
            this.PPDownloadRefresh.Location = new System.Drawing.Point(716, 6);
            this.PPDownloadRefresh.Margin = new System.Windows.Forms.Padding(2);
            this.PPDownloadRefresh.Name = "PPDownloadRefresh";
            this.HelpProviderHG.SetShowHelp(this.PPDownloadRefresh, true);
            this.PPDownloadRefresh.Size = new System.Drawing.Size(82, 21);
            this.PPDownloadRefresh.TabIndex = 1;
            this.PPDownloadRefresh.Text = "Refresh";
            this.PPDownloadRefresh.UseVisualStyleBackColor = true;
            this.PPDownloadRefresh.Click += new System.EventHandler(this.PPDownloadRefresh_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.AutoScroll = true;
            this.tabPage3.Controls.Add(this.label62);
            this.tabPage3.Controls.Add(this.textBoxNumberRecsPPUP);
            this.tabPage3.Controls.Add(this.label61);
            this.tabPage3.Controls.Add(this.textBoxGWSTATFilterPPUP);
            this.tabPage3.Controls.Add(this.label54);
            this.tabPage3.Controls.Add(this.label53);
            this.tabPage3.Controls.Add(this.dataGridViewPMUpErrors);
            this.tabPage3.Controls.Add(this.dataGridViewPPUpErrors);
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Controls.Add(this.PPULWorkCntr);
            this.tabPage3.Controls.Add(this.btnRefresh);
            this.tabPage3.Controls.Add(this.btnIgnore);
            this.tabPage3.Controls.Add(this.btnReprocess);
        }
    }
}
