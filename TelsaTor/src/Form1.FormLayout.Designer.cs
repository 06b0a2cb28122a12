using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Media;
using System.Timers;
using System.Management;
using System.Runtime.InteropServices;
using System.DirectoryServices.AccountManagement;
using Microsoft.Web.Services3;
using System.Security.Cryptography;
using System.Linq;
using RestSharp;
using RestSharp.Authenticators;
using ScintillaNET;

namespace TelsaTor
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must run after every control's BeginInit and SuspendLayout, since it ends both. Controls
        /// added earlier sit higher in z-order, so these panels overlay tabControl1.
        /// </summary>
        void InitializeComponentPart9()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewErrorHandler.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewErrorHandler_CellContentClick);
            this.dataGridViewErrorHandler.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewErrorHandler_CellValueChanged);
            this.dataGridViewErrorHandler.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewErrorHandler_UserDeletingRow);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(11, 11);
            this.label45.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(131, 13);
            this.label45.TabIndex = 19;
            this.label45.Text = "Process Error Handler";
            // 
            // HelpProviderHG
            // 
            this.HelpProviderHG.HelpNamespace = "TelsaTor.chm";
            // 
            // btnStatus_Refresh
            // 
            this.btnStatus_Refresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.HelpProviderHG.SetHelpKeyword(this.btnStatus_Refresh, "Form1.htm#btnStatus_Refresh");
            this.HelpProviderHG.SetHelpNavigator(this.btnStatus_Refresh, System.Windows.Forms.HelpNavigator.Topic);
            this.btnStatus_Refresh.Location = new System.Drawing.Point(1078, 9);
            this.btnStatus_Refresh.Margin = new System.Windows.Forms.Padding(2);
            this.btnStatus_Refresh.Name = "btnStatus_Refresh";
            this.HelpProviderHG.SetShowHelp(this.btnStatus_Refresh, true);
            this.btnStatus_Refresh.Size = new System.Drawing.Size(87, 19);
            this.btnStatus_Refresh.TabIndex = 126;
            this.btnStatus_Refresh.Text = "Refresh All";
            this.btnStatus_Refresh.UseVisualStyleBackColor = true;
            this.btnStatus_Refresh.Click += new System.EventHandler(this.btnStatus_Refresh_Click);
            // 
            // dataGridViewSDATA
            // 
            this.dataGridViewSDATA.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSDATA.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewSDATA.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSDATA.DefaultCellStyle = dataGridViewCellStyle4;
            this.HelpProviderHG.SetHelpKeyword(this.dataGridViewSDATA, "Form1.htm#dataGridViewRecordErrorHandler");
            this.HelpProviderHG.SetHelpNavigator(this.dataGridViewSDATA, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewSDATA.Location = new System.Drawing.Point(14, 128);
            this.dataGridViewSDATA.Name = "dataGridViewSDATA";
            this.HelpProviderHG.SetShowHelp(this.dataGridViewSDATA, true);
            this.dataGridViewSDATA.Size = new System.Drawing.Size(429, 76);
            this.dataGridViewSDATA.TabIndex = 22;
            // 
            // dataGridViewIDOC_CONTROL
            // 
            this.dataGridViewIDOC_CONTROL.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewIDOC_CONTROL.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewIDOC_CONTROL.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewIDOC_CONTROL.DefaultCellStyle = dataGridViewCellStyle10;
            this.HelpProviderHG.SetHelpKeyword(this.dataGridViewIDOC_CONTROL, "Form1.htm#dataGridViewRecordErrorHandler");
            this.HelpProviderHG.SetHelpNavigator(this.dataGridViewIDOC_CONTROL, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewIDOC_CONTROL.Location = new System.Drawing.Point(15, 57);
            this.dataGridViewIDOC_CONTROL.Name = "dataGridViewIDOC_CONTROL";
            this.HelpProviderHG.SetShowHelp(this.dataGridViewIDOC_CONTROL, true);
            this.dataGridViewIDOC_CONTROL.Size = new System.Drawing.Size(429, 51);
            this.dataGridViewIDOC_CONTROL.TabIndex = 25;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(363, 7);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 120;
            this.label5.Text = "Server:";
            // 
            // dbServerName
            // 
            this.dbServerName.AutoSize = true;
            this.dbServerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dbServerName.Location = new System.Drawing.Point(624, 5);
            this.dbServerName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.dbServerName.Name = "dbServerName";
            this.dbServerName.Size = new System.Drawing.Size(115, 17);
            this.dbServerName.TabIndex = 119;
            this.dbServerName.Text = "Not Connected";
            // 
            // contextMenuStripGridConfig
            // 
            this.contextMenuStripGridConfig.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editColumnsToolStripMenuItem,
            this.addColumnToolStripMenuItem,
            this.deleteColumnToolStripMenuItem});
            this.contextMenuStripGridConfig.Name = "contextMenuStripGridConfig";
            this.contextMenuStripGridConfig.Size = new System.Drawing.Size(154, 70);
            this.contextMenuStripGridConfig.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripGridConfig_Opening);
            // 
            // editColumnsToolStripMenuItem
            // 
            this.editColumnsToolStripMenuItem.Name = "editColumnsToolStripMenuItem";
            this.editColumnsToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.editColumnsToolStripMenuItem.Text = "Edit Columns";
            this.editColumnsToolStripMenuItem.Click += new System.EventHandler(this.editColumnsToolStripMenuItem_Click);
            // 
            // addColumnToolStripMenuItem
            // 
            this.addColumnToolStripMenuItem.Name = "addColumnToolStripMenuItem";
            this.addColumnToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.addColumnToolStripMenuItem.Text = "Add Column";
            this.addColumnToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.addColumnToolStripMenuItem_DropDownItemClicked);
            this.addColumnToolStripMenuItem.Click += new System.EventHandler(this.addColumnToolStripMenuItem_Click);
            // 
            // deleteColumnToolStripMenuItem
            // 
            this.deleteColumnToolStripMenuItem.Name = "deleteColumnToolStripMenuItem";
            this.deleteColumnToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.deleteColumnToolStripMenuItem.Text = "Delete Column";
            this.deleteColumnToolStripMenuItem.Click += new System.EventHandler(this.deleteColumnToolStripMenuItem_Click);
            // 
            // panelCover
            // 
            this.panelCover.BackColor = System.Drawing.Color.DarkGray;
            this.panelCover.Controls.Add(this.labelContext);
            this.panelCover.Controls.Add(this.labelWelcome);
            this.panelCover.Controls.Add(this.label73);
            this.panelCover.Location = new System.Drawing.Point(832, 313);
            this.panelCover.Name = "panelCover";
            this.panelCover.Size = new System.Drawing.Size(342, 209);
            this.panelCover.TabIndex = 122;
            // 
            // labelContext
            // 
            this.labelContext.AutoSize = true;
            this.labelContext.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelContext.Location = new System.Drawing.Point(145, 117);
            this.labelContext.Name = "labelContext";
            this.labelContext.Size = new System.Drawing.Size(126, 31);
            this.labelContext.TabIndex = 2;
            this.labelContext.Text = "Welcome";
            this.labelContext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelWelcome
            // 
            this.labelWelcome.AutoSize = true;
            this.labelWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWelcome.Location = new System.Drawing.Point(145, 72);
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.Size = new System.Drawing.Size(126, 31);
            this.labelWelcome.TabIndex = 1;
            this.labelWelcome.Text = "Welcome";
            this.labelWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label73.Location = new System.Drawing.Point(145, 159);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(412, 31);
            this.label73.TabIndex = 0;
            this.label73.Text = "Please Select Server Connection";
            this.label73.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxSimService
            // 
            this.pictureBoxSimService.Image = global::TelsaTor.Properties.Resources.flag_red;
            this.pictureBoxSimService.Location = new System.Drawing.Point(332, 4);
            this.pictureBoxSimService.Name = "pictureBoxSimService";
            this.pictureBoxSimService.Size = new System.Drawing.Size(17, 20);
            this.pictureBoxSimService.TabIndex = 118;
            this.pictureBoxSimService.TabStop = false;
            this.pictureBoxSimService.Click += new System.EventHandler(this.pictureBoxSimService_Click);
            // 
            // pictureBoxPunchService
            // 
            this.pictureBoxPunchService.Image = global::TelsaTor.Properties.Resources.flag_red;
            this.pictureBoxPunchService.Location = new System.Drawing.Point(309, 4);
            this.pictureBoxPunchService.Name = "pictureBoxPunchService";
            this.pictureBoxPunchService.Size = new System.Drawing.Size(17, 20);
            this.pictureBoxPunchService.TabIndex = 117;
            this.pictureBoxPunchService.TabStop = false;
            this.pictureBoxPunchService.Click += new System.EventHandler(this.pictureBoxPunchService_Click);
            // 
            // pictureBoxIDOCService
            // 
            this.pictureBoxIDOCService.Image = global::TelsaTor.Properties.Resources.flag_red;
            this.pictureBoxIDOCService.Location = new System.Drawing.Point(286, 4);
            this.pictureBoxIDOCService.Name = "pictureBoxIDOCService";
            this.pictureBoxIDOCService.Size = new System.Drawing.Size(17, 20);
            this.pictureBoxIDOCService.TabIndex = 116;
            this.pictureBoxIDOCService.TabStop = false;
            this.pictureBoxIDOCService.Click += new System.EventHandler(this.pictureBoxIDOCService_Click);
            // 
            // pictureBoxGWService
            // 
            this.pictureBoxGWService.Image = global::TelsaTor.Properties.Resources.flag_red;
            this.pictureBoxGWService.Location = new System.Drawing.Point(263, 4);
            this.pictureBoxGWService.Name = "pictureBoxGWService";
            this.pictureBoxGWService.Size = new System.Drawing.Size(17, 20);
            this.pictureBoxGWService.TabIndex = 115;
            this.pictureBoxGWService.TabStop = false;
            this.pictureBoxGWService.Click += new System.EventHandler(this.pictureBoxGWService_Click);
            // 
            // contextMenuStripWEBCLOCK
            // 
            this.contextMenuStripWEBCLOCK.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.browseToolStripMenuItem,
            this.editToolStripMenuItem});
            this.contextMenuStripWEBCLOCK.Name = "contextMenuStripWEBCLOCK";
            this.contextMenuStripWEBCLOCK.Size = new System.Drawing.Size(113, 48);
            // 
            // browseToolStripMenuItem
            // 
            this.browseToolStripMenuItem.Name = "browseToolStripMenuItem";
            this.browseToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.browseToolStripMenuItem.Text = "Browse";
            this.browseToolStripMenuItem.Click += new System.EventHandler(this.browseToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // contextMenuStripWindowsClock
            // 
            this.contextMenuStripWindowsClock.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem4,
            this.toolStripMenuItem33,
            this.toolStripComboBox4,
            this.toolStripMenuItem40,
            this.toolStripMenuItem41});
            this.contextMenuStripWindowsClock.Name = "contextMenuStripClockTree";
            this.contextMenuStripWindowsClock.Size = new System.Drawing.Size(188, 141);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItem2.Text = "Delete clock";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem11,
            this.toolStripMenuItem20,
            this.toolStripMenuItem21,
            this.stopClockAppToolStripMenuItem});
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItem4.Text = "Communications";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(175, 22);
            this.toolStripMenuItem5.Text = "Comm Test";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(175, 22);
            this.toolStripMenuItem6.Text = "Set date time";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(175, 22);
            this.toolStripMenuItem11.Text = "Initialize";
            this.toolStripMenuItem11.Click += new System.EventHandler(this.toolStripMenuItem11_Click);
            // 
            // toolStripMenuItem20
            // 
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            this.toolStripMenuItem20.Size = new System.Drawing.Size(175, 22);
            this.toolStripMenuItem20.Text = "Database Report";
            this.toolStripMenuItem20.Click += new System.EventHandler(this.toolStripMenuItem20_Click);
            // 
            // toolStripMenuItem21
            // 
            this.toolStripMenuItem21.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem22,
            this.configurationAppSettingsToolStripMenuItem});
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            this.toolStripMenuItem21.Size = new System.Drawing.Size(175, 22);
            this.toolStripMenuItem21.Text = "Get List from Clock";
            // 
            // toolStripMenuItem22
            // 
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            this.toolStripMenuItem22.Size = new System.Drawing.Size(215, 22);
            this.toolStripMenuItem22.Text = "Home Employee";
            // 
            // configurationAppSettingsToolStripMenuItem
            // 
            this.configurationAppSettingsToolStripMenuItem.Name = "configurationAppSettingsToolStripMenuItem";
            this.configurationAppSettingsToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.configurationAppSettingsToolStripMenuItem.Text = "Configuration AppSettings";
            this.configurationAppSettingsToolStripMenuItem.Click += new System.EventHandler(this.configurationAppSettingsToolStripMenuItem_Click);
            // 
            // stopClockAppToolStripMenuItem
            // 
            this.stopClockAppToolStripMenuItem.Name = "stopClockAppToolStripMenuItem";
            this.stopClockAppToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.stopClockAppToolStripMenuItem.Text = "Stop Clock App";
            this.stopClockAppToolStripMenuItem.Click += new System.EventHandler(this.stopClockAppToolStripMenuItem_Click);
            // 
            // toolStripMenuItem33
            // 
            this.toolStripMenuItem33.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem37,
            this.toolStripComboBox3});
            this.toolStripMenuItem33.Name = "toolStripMenuItem33";
            this.toolStripMenuItem33.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItem33.Text = "Configuration";
            // 
            // toolStripMenuItem37
            // 
            this.toolStripMenuItem37.Name = "toolStripMenuItem37";
            this.toolStripMenuItem37.Size = new System.Drawing.Size(263, 22);
            this.toolStripMenuItem37.Text = "Import from Sequence Name below";
            // 
            // toolStripComboBox3
            // 
            this.toolStripComboBox3.Name = "toolStripComboBox3";
            this.toolStripComboBox3.Size = new System.Drawing.Size(200, 23);
            // 
            // toolStripComboBox4
            // 
            this.toolStripComboBox4.Items.AddRange(new object[] {
            "4500",
            "480",
            "4500ADP",
            "480ADP",
            "MClock"});
            this.toolStripComboBox4.Name = "toolStripComboBox4";
            this.toolStripComboBox4.Size = new System.Drawing.Size(121, 23);
            // 
            // toolStripMenuItem40
            // 
            this.toolStripMenuItem40.Name = "toolStripMenuItem40";
            this.toolStripMenuItem40.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItem40.Text = "Emulator";
            // 
            // toolStripMenuItem41
            // 
            this.toolStripMenuItem41.Name = "toolStripMenuItem41";
            this.toolStripMenuItem41.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItem41.Text = "Sync Punch Collector";
            // 
            // toolStripCPNToutJSON
            // 
            this.toolStripCPNToutJSON.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripCPNToutJSON.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel20,
            this.toolStripCPNToutJSONid,
            this.toolStripSeparator36,
            this.toolStripCPNToutJSONcnam,
            this.toolStripCPNToutJSONcloc,
            this.toolStripCPNToutJSONfonl,
            this.toolStripCPNToutJSONbag1,
            this.toolStripCPNToutJSONdpre,
            this.toolStripSeparator37,
            this.toolStripCPNToutJSONsave});
            this.toolStripCPNToutJSON.Location = new System.Drawing.Point(159, 354);
            this.toolStripCPNToutJSON.Name = "toolStripCPNToutJSON";
            this.toolStripCPNToutJSON.Size = new System.Drawing.Size(1036, 25);
            this.toolStripCPNToutJSON.TabIndex = 123;
            this.toolStripCPNToutJSON.Visible = false;
            // 
            // toolStripLabel20
            // 
            this.toolStripLabel20.AutoSize = false;
            this.toolStripLabel20.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel20.Name = "toolStripLabel20";
            this.toolStripLabel20.Size = new System.Drawing.Size(125, 22);
            this.toolStripLabel20.Text = "Out JSON API:";
            this.toolStripLabel20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripCPNToutJSONid
            // 
            this.toolStripCPNToutJSONid.Name = "toolStripCPNToutJSONid";
            this.toolStripCPNToutJSONid.Size = new System.Drawing.Size(13, 22);
            this.toolStripCPNToutJSONid.Text = "1";
            // 
            // toolStripSeparator36
            // 
            this.toolStripSeparator36.Name = "toolStripSeparator36";
            this.toolStripSeparator36.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCPNToutJSONcnam
            // 
            this.toolStripCPNToutJSONcnam.Name = "toolStripCPNToutJSONcnam";
            this.toolStripCPNToutJSONcnam.Size = new System.Drawing.Size(150, 25);
            // 
            // toolStripCPNToutJSONcloc
            // 
            this.toolStripCPNToutJSONcloc.Name = "toolStripCPNToutJSONcloc";
            this.toolStripCPNToutJSONcloc.Size = new System.Drawing.Size(275, 25);
            this.toolStripCPNToutJSONcloc.ToolTipText = "Kronos Server;User;Password (i.e. http://192.168.1.121/wfc/XmlService;import;<pa" +
    "ssword>)";
            // 
            // toolStripCPNToutJSONfonl
            // 
            this.toolStripCPNToutJSONfonl.Name = "toolStripCPNToutJSONfonl";
            this.toolStripCPNToutJSONfonl.Size = new System.Drawing.Size(220, 25);
            this.toolStripCPNToutJSONfonl.ToolTipText = "Location of XML files";
            // 
            // toolStripCPNToutJSONbag1
            // 
            this.toolStripCPNToutJSONbag1.Name = "toolStripCPNToutJSONbag1";
            this.toolStripCPNToutJSONbag1.Size = new System.Drawing.Size(121, 25);
            this.toolStripCPNToutJSONbag1.SelectedIndexChanged += new System.EventHandler(this.toolStripCPNToutJSONbag1_SelectedIndexChanged);
            this.toolStripCPNToutJSONbag1.Enter += new System.EventHandler(this.toolStripCPNToutJSONbag1_Enter);
            // 
            // toolStripCPNToutJSONdpre
            // 
            this.toolStripCPNToutJSONdpre.Items.AddRange(new object[] {
            "GET",
            "POST",
            "PUT",
            "DELETE"});
            this.toolStripCPNToutJSONdpre.Name = "toolStripCPNToutJSONdpre";
            this.toolStripCPNToutJSONdpre.Size = new System.Drawing.Size(75, 25);
            // 
            // toolStripSeparator37
            // 
            this.toolStripSeparator37.Name = "toolStripSeparator37";
            this.toolStripSeparator37.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCPNToutJSONsave
            // 
            this.toolStripCPNToutJSONsave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCPNToutJSONsave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCPNToutJSONsave.Image")));
            this.toolStripCPNToutJSONsave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCPNToutJSONsave.Name = "toolStripCPNToutJSONsave";
            this.toolStripCPNToutJSONsave.Size = new System.Drawing.Size(23, 22);
            this.toolStripCPNToutJSONsave.Text = "&Save";
            this.toolStripCPNToutJSONsave.ToolTipText = "Save Connection Point";
            this.toolStripCPNToutJSONsave.Click += new System.EventHandler(this.toolStripCPNToutJSONsave_Click);
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label74.Location = new System.Drawing.Point(560, 7);
            this.label74.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(69, 13);
            this.label74.TabIndex = 124;
            this.label74.Text = "DB Server:";
            // 
            // serverName
            // 
            this.serverName.AutoSize = true;
            this.serverName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serverName.Location = new System.Drawing.Point(406, 5);
            this.serverName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.serverName.Name = "serverName";
            this.serverName.Size = new System.Drawing.Size(115, 17);
            this.serverName.TabIndex = 125;
            this.serverName.Text = "Not Connected";
            // 
            // contextMenuStripEmployees
            // 
            this.contextMenuStripEmployees.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.timesheetToolStripMenuItem});
            this.contextMenuStripEmployees.Name = "contextMenuStripEmployees";
            this.contextMenuStripEmployees.Size = new System.Drawing.Size(130, 26);
            this.contextMenuStripEmployees.Text = "Employee";
            // 
            // timesheetToolStripMenuItem
            // 
            this.timesheetToolStripMenuItem.Name = "timesheetToolStripMenuItem";
            this.timesheetToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.timesheetToolStripMenuItem.Text = "Timesheet";
            this.timesheetToolStripMenuItem.Click += new System.EventHandler(this.timesheetToolStripMenuItem_Click);
            // 
            // panelIDOCout
            // 
            this.panelIDOCout.Controls.Add(this.checkBoxDataOnly);
            this.panelIDOCout.Controls.Add(this.checkBoxTrailerRecordRequired);
            this.panelIDOCout.Controls.Add(this.dataGridViewIDOC_CONTROL);
            this.panelIDOCout.Controls.Add(this.checkBoxControlRecordRequired);
            this.panelIDOCout.Controls.Add(this.label80);
            this.panelIDOCout.Controls.Add(this.dataGridViewSDATA);
            this.panelIDOCout.Controls.Add(this.label76);
            this.panelIDOCout.Controls.Add(this.label78);
            this.panelIDOCout.Location = new System.Drawing.Point(835, 262);
            this.panelIDOCout.Name = "panelIDOCout";
            this.panelIDOCout.Size = new System.Drawing.Size(617, 207);
            this.panelIDOCout.TabIndex = 127;
            this.panelIDOCout.Visible = false;
            // 
            // checkBoxDataOnly
            // 
            this.checkBoxDataOnly.AutoSize = true;
            this.checkBoxDataOnly.Checked = true;
            this.checkBoxDataOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDataOnly.Location = new System.Drawing.Point(475, 34);
            this.checkBoxDataOnly.Name = "checkBoxDataOnly";
            this.checkBoxDataOnly.Size = new System.Drawing.Size(86, 17);
            this.checkBoxDataOnly.TabIndex = 27;
            this.checkBoxDataOnly.Text = "SDATA Only";
            this.checkBoxDataOnly.UseVisualStyleBackColor = true;
            this.checkBoxDataOnly.CheckedChanged += new System.EventHandler(this.checkBoxDataOnly_CheckedChanged);
            // 
            // checkBoxTrailerRecordRequired
            // 
            this.checkBoxTrailerRecordRequired.AutoSize = true;
            this.checkBoxTrailerRecordRequired.Checked = true;
            this.checkBoxTrailerRecordRequired.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTrailerRecordRequired.Location = new System.Drawing.Point(330, 34);
            this.checkBoxTrailerRecordRequired.Name = "checkBoxTrailerRecordRequired";
            this.checkBoxTrailerRecordRequired.Size = new System.Drawing.Size(139, 17);
            this.checkBoxTrailerRecordRequired.TabIndex = 26;
            this.checkBoxTrailerRecordRequired.Text = "Trailer Record Required";
            this.checkBoxTrailerRecordRequired.UseVisualStyleBackColor = true;
            this.checkBoxTrailerRecordRequired.CheckedChanged += new System.EventHandler(this.checkBoxTrailerRecordRequired_CheckedChanged);
            // 
            // checkBoxControlRecordRequired
            // 
            this.checkBoxControlRecordRequired.AutoSize = true;
            this.checkBoxControlRecordRequired.Checked = true;
            this.checkBoxControlRecordRequired.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxControlRecordRequired.Location = new System.Drawing.Point(176, 34);
            this.checkBoxControlRecordRequired.Name = "checkBoxControlRecordRequired";
            this.checkBoxControlRecordRequired.Size = new System.Drawing.Size(143, 17);
            this.checkBoxControlRecordRequired.TabIndex = 24;
            this.checkBoxControlRecordRequired.Text = "Control Record Required";
            this.checkBoxControlRecordRequired.UseVisualStyleBackColor = true;
            this.checkBoxControlRecordRequired.CheckedChanged += new System.EventHandler(this.checkBoxControlRecordRequired_CheckedChanged);
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label80.Location = new System.Drawing.Point(12, 35);
            this.label80.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(126, 13);
            this.label80.TabIndex = 22;
            this.label80.Text = "IDOC Control Record";
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label76.Location = new System.Drawing.Point(11, 112);
            this.label76.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(104, 13);
            this.label76.TabIndex = 21;
            this.label76.Text = "SDATA Structure";
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label78.Location = new System.Drawing.Point(11, 11);
            this.label78.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(196, 13);
            this.label78.TabIndex = 19;
            this.label78.Text = "SAP IDOC -- Outbound Processor";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(1354, 733);
            this.Controls.Add(this.panelIDOCout);
            this.Controls.Add(this.btnStatus_Refresh);
            this.Controls.Add(this.serverName);
            this.Controls.Add(this.label74);
            this.Controls.Add(this.toolStripCPNToutJSON);
            this.Controls.Add(this.panelCover);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.checkBoxSQLDependency);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dbServerName);
            this.Controls.Add(this.pictureBoxSimService);
            this.Controls.Add(this.pictureBoxPunchService);
            this.Controls.Add(this.pictureBoxIDOCService);
            this.Controls.Add(this.pictureBoxGWService);
            this.Controls.Add(this.pnlErrorHandler);
            this.Controls.Add(this.pnlMap);
            this.Controls.Add(this.pnlScript);
            this.Controls.Add(this.tbClient);
            this.Controls.Add(this.connectionstr);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.csIndex);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.ToolStrip1);
            this.HelpProviderHG.SetHelpKeyword(this, "Form1.htm");
            this.HelpProviderHG.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Form1";
            this.HelpProviderHG.SetShowHelp(this, true);
            this.Text = "PDC Gateway Monitor ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPSID)).EndInit();
            this.panelStatusQueries.ResumeLayout(false);
            this.panelStatusQueries.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.Projects.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.toolStripCPNToutKRONOS.ResumeLayout(false);
            this.toolStripCPNToutKRONOS.PerformLayout();
            this.toolStripCPNToutIDOC.ResumeLayout(false);
            this.toolStripCPNToutIDOC.PerformLayout();
            this.toolStripCPNTinSFTP.ResumeLayout(false);
            this.toolStripCPNTinSFTP.PerformLayout();
            this.toolStripCPNTinFILE.ResumeLayout(false);
            this.toolStripCPNTinFILE.PerformLayout();
            this.toolStripCPNToutSFTP.ResumeLayout(false);
            this.toolStripCPNToutSFTP.PerformLayout();
            this.toolStripCPNToutFILE.ResumeLayout(false);
            this.toolStripCPNToutFILE.PerformLayout();
            this.toolStripCPNToutBAPI.ResumeLayout(false);
            this.toolStripCPNToutBAPI.PerformLayout();
            this.toolStripCPNToutDB.ResumeLayout(false);
            this.toolStripCPNToutDB.PerformLayout();
            this.toolStripCPNTinDB.ResumeLayout(false);
            this.toolStripCPNTinDB.PerformLayout();
            this.toolStripMap.ResumeLayout(false);
            this.toolStripMap.PerformLayout();
            this.toolStripProcess.ResumeLayout(false);
            this.toolStripProcess.PerformLayout();
            this.toolStripTimer.ResumeLayout(false);
            this.toolStripTimer.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPEND)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTHRD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTIMR)).EndInit();
            this.KronosClocks.ResumeLayout(false);
            this.KronosClocks.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelClockDisplay.ResumeLayout(false);
            this.panelClockDisplay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInitSteps)).EndInit();
            this.contextMenuStripINITList.ResumeLayout(false);
            this.panel480.ResumeLayout(false);
            this.panel480.PerformLayout();
            this.IDOCReceiver.ResumeLayout(false);
            this.IDOCReceiver.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIDOCsOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTID)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPMDownErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPPDownErrors)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPMUpErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPPUpErrors)).EndInit();
            this.SAPPPCheck.ResumeLayout(false);
            this.SAPPPCheck.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPPConf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView5)).EndInit();
            this.SAP.ResumeLayout(false);
            this.SAP.PerformLayout();
            this.SAPCATS.ResumeLayout(false);
            this.SAPCATS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewExtensionOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPDCCATS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSAPCATS)).EndInit();
            this.tabPageGlobals.ResumeLayout(false);
            this.tabPageGlobals.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGLOB)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPunches)).EndInit();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEmployees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet11)).EndInit();
            this.pnlScript.ResumeLayout(false);
            this.pnlScript.PerformLayout();
            this.toolStripScript.ResumeLayout(false);
            this.toolStripScript.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scintilla1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.OBNodeMenuStrip.ResumeLayout(false);
            this.OBNodeMenuStrip.PerformLayout();
            this.contextMenuStripProcess.ResumeLayout(false);
            this.contextMenuStripClockTree.ResumeLayout(false);
            this.contextMenuStripGroup.ResumeLayout(false);
            this.contextMenuStripGroup.PerformLayout();
            this.contextMenuStripClocks.ResumeLayout(false);
            this.contextMenuStripPROJ.ResumeLayout(false);
            this.contextMenuStripCPNT.ResumeLayout(false);
            this.pnlMap.Panel1.ResumeLayout(false);
            this.pnlMap.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMap)).EndInit();
            this.pnlMap.ResumeLayout(false);
            this.IBNodeMenuStrip.ResumeLayout(false);
            this.IBNodeMenuStrip.PerformLayout();
            this.contextMenuStripInterface.ResumeLayout(false);
            this.contextMenutreeINITXml.ResumeLayout(false);
            this.pnlErrorHandler.ResumeLayout(false);
            this.pnlErrorHandler.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRecordErrorHandler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewErrorHandler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSDATA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIDOC_CONTROL)).EndInit();
            this.contextMenuStripGridConfig.ResumeLayout(false);
            this.panelCover.ResumeLayout(false);
            this.panelCover.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSimService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPunchService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIDOCService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGWService)).EndInit();
            this.contextMenuStripWEBCLOCK.ResumeLayout(false);
            this.contextMenuStripWindowsClock.ResumeLayout(false);
            this.toolStripCPNToutJSON.ResumeLayout(false);
            this.toolStripCPNToutJSON.PerformLayout();
            this.contextMenuStripEmployees.ResumeLayout(false);
            this.panelIDOCout.ResumeLayout(false);
            this.panelIDOCout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
