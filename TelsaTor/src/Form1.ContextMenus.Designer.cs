namespace TelsaTor
{
    partial class Form1
    {
        private void InitializeComponentPart8()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            this.clockSimulatorSendPunchesToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.clockSimulatorSendPunchesToolStripMenuItem.Text = "Clock Simulator Send Punches";
            this.clockSimulatorSendPunchesToolStripMenuItem.Click += new System.EventHandler(this.clockSimulatorSendPunchesToolStripMenuItem_Click);
            // 
            // acuityPunchAPIToolStripMenuItem
            // 
            this.acuityPunchAPIToolStripMenuItem.Name = "acuityPunchAPIToolStripMenuItem";
            this.acuityPunchAPIToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.acuityPunchAPIToolStripMenuItem.Text = "Acuity Punch API";
            this.acuityPunchAPIToolStripMenuItem.Click += new System.EventHandler(this.acuityPunchAPIToolStripMenuItem_Click);
            // 
            // kronosWorkForceReadyPunchAPIToolStripMenuItem
            // 
            this.kronosWorkForceReadyPunchAPIToolStripMenuItem.Name = "kronosWorkForceReadyPunchAPIToolStripMenuItem";
            this.kronosWorkForceReadyPunchAPIToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.kronosWorkForceReadyPunchAPIToolStripMenuItem.Text = "Kronos WorkForce Ready Punch API";
            this.kronosWorkForceReadyPunchAPIToolStripMenuItem.Click += new System.EventHandler(this.kronosWorkForceReadyPunchAPIToolStripMenuItem_Click);
            // 
            // kronosWorkForceReadyEmployeeAPIToolStripMenuItem
            // 
            this.kronosWorkForceReadyEmployeeAPIToolStripMenuItem.Name = "kronosWorkForceReadyEmployeeAPIToolStripMenuItem";
            this.kronosWorkForceReadyEmployeeAPIToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.kronosWorkForceReadyEmployeeAPIToolStripMenuItem.Text = "Kronos WorkForce Ready Employee API";
            this.kronosWorkForceReadyEmployeeAPIToolStripMenuItem.Click += new System.EventHandler(this.kronosWorkForceReadyEmployeeAPIToolStripMenuItem_Click);
            // 
            // iNFOREmployeeAPIToolStripMenuItem
            // 
            this.iNFOREmployeeAPIToolStripMenuItem.Name = "iNFOREmployeeAPIToolStripMenuItem";
            this.iNFOREmployeeAPIToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.iNFOREmployeeAPIToolStripMenuItem.Text = "INFOR Get Employee  API";
            this.iNFOREmployeeAPIToolStripMenuItem.Click += new System.EventHandler(this.iNFOREmployeeAPIToolStripMenuItem_Click);
            // 
            // iNFORPunchInsertToolStripMenuItem
            // 
            this.iNFORPunchInsertToolStripMenuItem.Name = "iNFORPunchInsertToolStripMenuItem";
            this.iNFORPunchInsertToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.iNFORPunchInsertToolStripMenuItem.Text = "INFOR Punch Insert API";
            this.iNFORPunchInsertToolStripMenuItem.Click += new System.EventHandler(this.iNFORPunchInsertToolStripMenuItem_Click);
            // 
            // peopleSoftPunchAPIToolStripMenuItem
            // 
            this.peopleSoftPunchAPIToolStripMenuItem.Name = "peopleSoftPunchAPIToolStripMenuItem";
            this.peopleSoftPunchAPIToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.peopleSoftPunchAPIToolStripMenuItem.Text = "PeopleSoft Punch API";
            this.peopleSoftPunchAPIToolStripMenuItem.Click += new System.EventHandler(this.peopleSoftPunchAPIToolStripMenuItem_Click);
            // 
            // timeSheetProcessorToolStripMenuItem
            // 
            this.timeSheetProcessorToolStripMenuItem.Name = "timeSheetProcessorToolStripMenuItem";
            this.timeSheetProcessorToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.timeSheetProcessorToolStripMenuItem.Text = "Timesheet Processor";
            this.timeSheetProcessorToolStripMenuItem.Click += new System.EventHandler(this.timeSheetProcessorToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(172, 6);
            // 
            // toolStripMenuItemDeleteProcess
            // 
            this.toolStripMenuItemDeleteProcess.Name = "toolStripMenuItemDeleteProcess";
            this.toolStripMenuItemDeleteProcess.Size = new System.Drawing.Size(175, 22);
            this.toolStripMenuItemDeleteProcess.Text = "Delete This Process";
            this.toolStripMenuItemDeleteProcess.Click += new System.EventHandler(this.toolStripMenuItemDeleteProcess_Click);
            // 
            // runNowToolStripMenuItem
            // 
            this.runNowToolStripMenuItem.Name = "runNowToolStripMenuItem";
            this.runNowToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.runNowToolStripMenuItem.Text = "Run Now";
            this.runNowToolStripMenuItem.Click += new System.EventHandler(this.runNowToolStripMenuItem_Click);
            //
            // latestResultsToolStripMenuItem
            // 
            this.latestResultsToolStripMenuItem.Name = "latestResultsToolStripMenuItem";
            this.latestResultsToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.latestResultsToolStripMenuItem.Text = "Latest Results";
            this.latestResultsToolStripMenuItem.Click += new System.EventHandler(this.latestResultsToolStripMenuItem_Click);
            #region contextMenuStripClockTree
            // 
            // contextMenuStripClockTree
            // 
            this.contextMenuStripClockTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pingToolStripMenuItem,
            this.commTestToolStripMenuItem,
            this.importInitializationToolStripMenuItem,
            this.toolStripClockType,
            this.emulatorToolStripMenuItem,
            this.syncPunchCollectorToolStripMenuItem,
            this.deleteClockToolStripMenuItem,
            this.punchGraphToolStripMenuItem1});
            this.contextMenuStripClockTree.Name = "contextMenuStripClockTree";
            this.contextMenuStripClockTree.Size = new System.Drawing.Size(188, 185);
            this.contextMenuStripClockTree.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripClockTree_Opening);
            // 
            // pingToolStripMenuItem
            // 
            this.pingToolStripMenuItem.Name = "pingToolStripMenuItem";
            this.pingToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.pingToolStripMenuItem.Text = "Ping Test";
            this.pingToolStripMenuItem.Click += new System.EventHandler(this.pingToolStripMenuItem_Click);
            // 
            // commTestToolStripMenuItem
            // 
            this.commTestToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commTestToolStripMenuItem1,
            this.setDateTimeToolStripMenuItem,
            this.initializeToolStripMenuItem,
            this.updateToolStripMenuItem,
            this.startCollectionToolStripMenuItem,
            this.stopCollectionToolStripMenuItem,
            this.punchReportToolStripMenuItem,
            this.hardwareReportToolStripMenuItem,
            this.toolStripMenuItem3,
            this.databaseReportToolStripMenuItem,
            this.toolStripMenuItem12,
            this.getListToolStripMenuItem,
            this.toolStripTextBox1,
            this.batchCollectToolStripMenuItem,
            this.rebootToolStripMenuItem,
            this.shutdownUserInputToolStripMenuItem,
            this.backupClockDBToolStripMenuItem,
            this.restoreClockDBToolStripMenuItem,
            this.stopBiometricSyncToolStripMenuItem,
            this.biometricSynchToolStripMenuItem,
            this.downloadDevCfgxmlToolStripMenuItem,
            this.uploadDevCfgxmlToolStripMenuItem});
            this.commTestToolStripMenuItem.Name = "commTestToolStripMenuItem";
            this.commTestToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.commTestToolStripMenuItem.Text = "Communications";
            // 
            // commTestToolStripMenuItem1
            // 
            this.commTestToolStripMenuItem1.Name = "commTestToolStripMenuItem1";
            this.commTestToolStripMenuItem1.Size = new System.Drawing.Size(191, 22);
            this.commTestToolStripMenuItem1.Text = "Comm Test";
            this.commTestToolStripMenuItem1.Click += new System.EventHandler(this.commTestToolStripMenuItem1_Click);
            // 
            // setDateTimeToolStripMenuItem
            // 
            this.setDateTimeToolStripMenuItem.Name = "setDateTimeToolStripMenuItem";
            this.setDateTimeToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.setDateTimeToolStripMenuItem.Text = "Set date time";
            this.setDateTimeToolStripMenuItem.Click += new System.EventHandler(this.setDateTimeToolStripMenuItem_Click);
            // 
            // initializeToolStripMenuItem
            // 
            this.initializeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromFolderToolStripMenuItem,
            this.fromDatabaseToolStripMenuItem});
            this.initializeToolStripMenuItem.Name = "initializeToolStripMenuItem";
            this.initializeToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.initializeToolStripMenuItem.Text = "Initialize";
            this.initializeToolStripMenuItem.Click += new System.EventHandler(this.initializeToolStripMenuItem_Click);
            // 
            // fromFolderToolStripMenuItem
            // 
            this.fromFolderToolStripMenuItem.Name = "fromFolderToolStripMenuItem";
            this.fromFolderToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.fromFolderToolStripMenuItem.Text = "From Folder";
            this.fromFolderToolStripMenuItem.Click += new System.EventHandler(this.fromFolderToolStripMenuItem_Click);
            // 
            // fromDatabaseToolStripMenuItem
            // 
            this.fromDatabaseToolStripMenuItem.Name = "fromDatabaseToolStripMenuItem";
            this.fromDatabaseToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.fromDatabaseToolStripMenuItem.Text = "From Database";
            this.fromDatabaseToolStripMenuItem.Click += new System.EventHandler(this.fromDatabaseToolStripMenuItem_Click);
            // 
            // updateToolStripMenuItem
            // 
            this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
            this.updateToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.updateToolStripMenuItem.Text = "Update";
            this.updateToolStripMenuItem.Click += new System.EventHandler(this.updateToolStripMenuItem_Click);
            // 
            // startCollectionToolStripMenuItem
            // 
            this.startCollectionToolStripMenuItem.Name = "startCollectionToolStripMenuItem";
            this.startCollectionToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.startCollectionToolStripMenuItem.Text = "Start Collection";
            this.startCollectionToolStripMenuItem.Click += new System.EventHandler(this.startCollectionToolStripMenuItem_Click);
            // 
            // stopCollectionToolStripMenuItem
            // 
            this.stopCollectionToolStripMenuItem.Name = "stopCollectionToolStripMenuItem";
            this.stopCollectionToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.stopCollectionToolStripMenuItem.Text = "Stop Collection";
            this.stopCollectionToolStripMenuItem.Click += new System.EventHandler(this.stopCollectionToolStripMenuItem_Click);
            // 
            // punchReportToolStripMenuItem
            // 
            this.punchReportToolStripMenuItem.Name = "punchReportToolStripMenuItem";
            this.punchReportToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.punchReportToolStripMenuItem.Text = "FIFO Report";
            this.punchReportToolStripMenuItem.Click += new System.EventHandler(this.punchReportToolStripMenuItem_Click);
            // 
            // hardwareReportToolStripMenuItem
            // 
            this.hardwareReportToolStripMenuItem.Name = "hardwareReportToolStripMenuItem";
            this.hardwareReportToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.hardwareReportToolStripMenuItem.Text = "Ethernet Report";
            this.hardwareReportToolStripMenuItem.Click += new System.EventHandler(this.hardwareReportToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItem3.Text = "Memory Report";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // databaseReportToolStripMenuItem
            // 
            this.databaseReportToolStripMenuItem.Name = "databaseReportToolStripMenuItem";
            this.databaseReportToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.databaseReportToolStripMenuItem.Text = "Database Report";
            this.databaseReportToolStripMenuItem.Click += new System.EventHandler(this.databaseReportToolStripMenuItem_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItem12.Text = "Hardware Report";
            this.toolStripMenuItem12.Click += new System.EventHandler(this.toolStripMenuItem12_Click);
            // 
            // getListToolStripMenuItem
            // 
            this.getListToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.homeEmployeeToolStripMenuItem,
            this.restrictionProfileToolStripMenuItem,
            this.supervisorPasswordToolStripMenuItem,
            this.maintenancePasswordToolStripMenuItem,
            this.transactionsToolStripMenuItem,
            this.badgeFormatsToolStripMenuItem,
            this.globalMessageToolStripMenuItem});
            this.getListToolStripMenuItem.Name = "getListToolStripMenuItem";
            this.getListToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.getListToolStripMenuItem.Text = "Get List from Clock";
            this.getListToolStripMenuItem.Click += new System.EventHandler(this.getListToolStripMenuItem_Click);
            // 
            // homeEmployeeToolStripMenuItem
            // 
            this.homeEmployeeToolStripMenuItem.Name = "homeEmployeeToolStripMenuItem";
            this.homeEmployeeToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.homeEmployeeToolStripMenuItem.Text = "Home Employee";
            this.homeEmployeeToolStripMenuItem.Click += new System.EventHandler(this.homeEmployeeToolStripMenuItem_Click);
            // 
            // restrictionProfileToolStripMenuItem
            // 
            this.restrictionProfileToolStripMenuItem.Name = "restrictionProfileToolStripMenuItem";
            this.restrictionProfileToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.restrictionProfileToolStripMenuItem.Text = "Restriction Profile";
            this.restrictionProfileToolStripMenuItem.Click += new System.EventHandler(this.restrictionProfileToolStripMenuItem_Click);
            // 
            // supervisorPasswordToolStripMenuItem
            // 
            this.supervisorPasswordToolStripMenuItem.Name = "supervisorPasswordToolStripMenuItem";
            this.supervisorPasswordToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.supervisorPasswordToolStripMenuItem.Text = "Supervisor Password";
            this.supervisorPasswordToolStripMenuItem.Click += new System.EventHandler(this.supervisorPasswordToolStripMenuItem_Click);
            // 
            // maintenancePasswordToolStripMenuItem
            // 
            this.maintenancePasswordToolStripMenuItem.Name = "maintenancePasswordToolStripMenuItem";
            this.maintenancePasswordToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.maintenancePasswordToolStripMenuItem.Text = "Maintenance Password";
            this.maintenancePasswordToolStripMenuItem.Click += new System.EventHandler(this.maintenancePasswordToolStripMenuItem_Click);
            // 
            // transactionsToolStripMenuItem
            // 
            this.transactionsToolStripMenuItem.Name = "transactionsToolStripMenuItem";
            this.transactionsToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.transactionsToolStripMenuItem.Text = "Transactions";
            this.transactionsToolStripMenuItem.Click += new System.EventHandler(this.transactionsToolStripMenuItem_Click);
            // 
            // badgeFormatsToolStripMenuItem
            // 
            this.badgeFormatsToolStripMenuItem.Name = "badgeFormatsToolStripMenuItem";
            this.badgeFormatsToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.badgeFormatsToolStripMenuItem.Text = "Badge Formats";
            this.badgeFormatsToolStripMenuItem.Click += new System.EventHandler(this.badgeFormatsToolStripMenuItem_Click);
            // 
            // globalMessageToolStripMenuItem
            // 
            this.globalMessageToolStripMenuItem.Name = "globalMessageToolStripMenuItem";
            this.globalMessageToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.globalMessageToolStripMenuItem.Text = "Global Message";
            this.globalMessageToolStripMenuItem.Click += new System.EventHandler(this.globalMessageToolStripMenuItem_Click);
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new System.Drawing.Size(100, 23);
            // 
            // batchCollectToolStripMenuItem
            // 
            this.batchCollectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetToolStripMenuItem});
            this.batchCollectToolStripMenuItem.Name = "batchCollectToolStripMenuItem";
            this.batchCollectToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.batchCollectToolStripMenuItem.Text = "BatchCollect";
            this.batchCollectToolStripMenuItem.Click += new System.EventHandler(this.batchCollectToolStripMenuItem_Click);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.resetToolStripMenuItem.Text = "Re-Collect all Punches from Clock";
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // rebootToolStripMenuItem
            // 
            this.rebootToolStripMenuItem.Name = "rebootToolStripMenuItem";
            this.rebootToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.rebootToolStripMenuItem.Text = "Reboot";
            this.rebootToolStripMenuItem.Click += new System.EventHandler(this.rebootToolStripMenuItem_Click);
            // 
            // shutdownUserInputToolStripMenuItem
            // 
            this.shutdownUserInputToolStripMenuItem.Name = "shutdownUserInputToolStripMenuItem";
            this.shutdownUserInputToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.shutdownUserInputToolStripMenuItem.Text = "Shutdown User Input";
            this.shutdownUserInputToolStripMenuItem.Click += new System.EventHandler(this.shutdownUserInputToolStripMenuItem_Click);
            // 
            // backupClockDBToolStripMenuItem
            // 
            this.backupClockDBToolStripMenuItem.Name = "backupClockDBToolStripMenuItem";
            this.backupClockDBToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.backupClockDBToolStripMenuItem.Text = "Backup Clock DB";
            this.backupClockDBToolStripMenuItem.Click += new System.EventHandler(this.backupClockDBToolStripMenuItem_Click);
            // 
            // restoreClockDBToolStripMenuItem
            // 
            this.restoreClockDBToolStripMenuItem.Name = "restoreClockDBToolStripMenuItem";
            this.restoreClockDBToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.restoreClockDBToolStripMenuItem.Text = "Restore Clock DB";
            this.restoreClockDBToolStripMenuItem.Click += new System.EventHandler(this.restoreClockDBToolStripMenuItem_Click);
            // 
            // stopBiometricSyncToolStripMenuItem
            // 
            this.stopBiometricSyncToolStripMenuItem.Name = "stopBiometricSyncToolStripMenuItem";
            this.stopBiometricSyncToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.stopBiometricSyncToolStripMenuItem.Text = "Stop Biometric Sync";
            this.stopBiometricSyncToolStripMenuItem.Click += new System.EventHandler(this.stopBiometricSyncToolStripMenuItem_Click);
            // 
            // biometricSynchToolStripMenuItem
            // 
            this.biometricSynchToolStripMenuItem.Name = "biometricSynchToolStripMenuItem";
            this.biometricSynchToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.biometricSynchToolStripMenuItem.Text = "Start Biometric Sync";
            this.biometricSynchToolStripMenuItem.Click += new System.EventHandler(this.biometricStartSynchToolStripMenuItem_Click);
            // 
            // downloadDevCfgxmlToolStripMenuItem
            // 
            this.downloadDevCfgxmlToolStripMenuItem.Name = "downloadDevCfgxmlToolStripMenuItem";
            this.downloadDevCfgxmlToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.downloadDevCfgxmlToolStripMenuItem.Text = "Download devCfg.xml";
            this.downloadDevCfgxmlToolStripMenuItem.Click += new System.EventHandler(this.downloadDevCfgxmlToolStripMenuItem_Click);
            // 
            // uploadDevCfgxmlToolStripMenuItem
            // 
            this.uploadDevCfgxmlToolStripMenuItem.Name = "uploadDevCfgxmlToolStripMenuItem";
            this.uploadDevCfgxmlToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.uploadDevCfgxmlToolStripMenuItem.Text = "Upload devCfg.xml";
            this.uploadDevCfgxmlToolStripMenuItem.Click += new System.EventHandler(this.uploadDevCfgxmlToolStripMenuItem_Click);
            // 
            // importInitializationToolStripMenuItem
            // 
            this.importInitializationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importFromAboveFolderToolStripMenuItem,
            this.createEmployeeXMLToolStripMenuItem,
            this.createBiometricXMLToolStripMenuItem,
            this.importFromToolStripMenuItem,
            this.toolStripComboBoxImportFromSeqName,
            this.exportXMLFilesToolStripMenuItem,
            this.importBiometricXMLFilesFromFolderToolStripMenuItem,
            this.getConfigurationFromClockToolStripMenuItem});
            this.importInitializationToolStripMenuItem.Name = "importInitializationToolStripMenuItem";
            this.importInitializationToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.importInitializationToolStripMenuItem.Text = "Configuration";
            // 
            // importFromAboveFolderToolStripMenuItem
            // 
            this.importFromAboveFolderToolStripMenuItem.Name = "importFromAboveFolderToolStripMenuItem";
            this.importFromAboveFolderToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
            this.importFromAboveFolderToolStripMenuItem.Text = "Import XML files from folder";
            this.importFromAboveFolderToolStripMenuItem.Click += new System.EventHandler(this.importFromAboveFolderToolStripMenuItem_Click);
            // 
            // createEmployeeXMLToolStripMenuItem
            // 
            this.createEmployeeXMLToolStripMenuItem.Name = "createEmployeeXMLToolStripMenuItem";
            this.createEmployeeXMLToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
            this.createEmployeeXMLToolStripMenuItem.Text = "Create Employee XML";
            this.createEmployeeXMLToolStripMenuItem.Click += new System.EventHandler(this.createEmployeeXMLToolStripMenuItem_Click);
            // 
            // createBiometricXMLToolStripMenuItem
            // 
            this.createBiometricXMLToolStripMenuItem.Name = "createBiometricXMLToolStripMenuItem";
            this.createBiometricXMLToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
            this.createBiometricXMLToolStripMenuItem.Text = "Create Biometric XML";
            this.createBiometricXMLToolStripMenuItem.Click += new System.EventHandler(this.createBiometricXMLToolStripMenuItem_Click);
            // 
            // importFromToolStripMenuItem
            // 
            this.importFromToolStripMenuItem.Name = "importFromToolStripMenuItem";
            this.importFromToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
            this.importFromToolStripMenuItem.Text = "Import from Sequence Name below";
            this.importFromToolStripMenuItem.Click += new System.EventHandler(this.importFromToolStripMenuItem_Click);
            // 
            // toolStripComboBoxImportFromSeqName
            // 
            this.toolStripComboBoxImportFromSeqName.Name = "toolStripComboBoxImportFromSeqName";
            this.toolStripComboBoxImportFromSeqName.Size = new System.Drawing.Size(200, 23);
            // 
            // exportXMLFilesToolStripMenuItem
            // 
            this.exportXMLFilesToolStripMenuItem.Name = "exportXMLFilesToolStripMenuItem";
            this.exportXMLFilesToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
            this.exportXMLFilesToolStripMenuItem.Text = "Export XML Files";
            this.exportXMLFilesToolStripMenuItem.Click += new System.EventHandler(this.exportXMLFilesToolStripMenuItem_Click);
            // 
            // importBiometricXMLFilesFromFolderToolStripMenuItem
            // 
            this.importBiometricXMLFilesFromFolderToolStripMenuItem.Name = "importBiometricXMLFilesFromFolderToolStripMenuItem";
            this.importBiometricXMLFilesFromFolderToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
            this.importBiometricXMLFilesFromFolderToolStripMenuItem.Text = "Import Biometric XML files from folder";
            this.importBiometricXMLFilesFromFolderToolStripMenuItem.Click += new System.EventHandler(this.importBiometricXMLFilesFromFolderToolStripMenuItem_Click);
            // 
            // getConfigurationFromClockToolStripMenuItem
            // 
            this.getConfigurationFromClockToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateTimeFormatToolStripMenuItem,
            this.userAccessToolStripMenuItem,
            this.globalPunchToolStripMenuItem,
            this.globalFeedBackToolStripMenuItem,
            this.fifoToolStripMenuItem,
            this.laborTransferToolStripMenuItem,
            this.supervisorToolStripMenuItem,
            this.bioToolStripMenuItem,
            this.proximityReaderToolStripMenuItem,
            this.otherToolStripMenuItem});
            this.getConfigurationFromClockToolStripMenuItem.Name = "getConfigurationFromClockToolStripMenuItem";
            this.getConfigurationFromClockToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
            this.getConfigurationFromClockToolStripMenuItem.Text = "Get Configuration Rules From Clock";
            // 
            // dateTimeFormatToolStripMenuItem
            // 
            this.dateTimeFormatToolStripMenuItem.Name = "dateTimeFormatToolStripMenuItem";
            this.dateTimeFormatToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.dateTimeFormatToolStripMenuItem.Text = "DateTimeFormat";
            this.dateTimeFormatToolStripMenuItem.Click += new System.EventHandler(this.dateTimeFormatToolStripMenuItem_Click);
            // 
            // userAccessToolStripMenuItem
            // 
            this.userAccessToolStripMenuItem.Name = "userAccessToolStripMenuItem";
            this.userAccessToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.userAccessToolStripMenuItem.Text = "UserAccess";
            this.userAccessToolStripMenuItem.Click += new System.EventHandler(this.userAccessToolStripMenuItem_Click);
            // 
            // globalPunchToolStripMenuItem
            // 
            this.globalPunchToolStripMenuItem.Name = "globalPunchToolStripMenuItem";
            this.globalPunchToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.globalPunchToolStripMenuItem.Text = "GlobalPunch";
            this.globalPunchToolStripMenuItem.Click += new System.EventHandler(this.globalPunchToolStripMenuItem_Click);
            // 
            // globalFeedBackToolStripMenuItem
            // 
            this.globalFeedBackToolStripMenuItem.Name = "globalFeedBackToolStripMenuItem";
            this.globalFeedBackToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.globalFeedBackToolStripMenuItem.Text = "GlobalFeedBack";
            this.globalFeedBackToolStripMenuItem.Click += new System.EventHandler(this.globalFeedBackToolStripMenuItem_Click);
            // 
            // fifoToolStripMenuItem
            // 
            this.fifoToolStripMenuItem.Name = "fifoToolStripMenuItem";
            this.fifoToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.fifoToolStripMenuItem.Text = "Fifo";
            this.fifoToolStripMenuItem.Click += new System.EventHandler(this.fifoToolStripMenuItem_Click);
            // 
            // laborTransferToolStripMenuItem
            // 
            this.laborTransferToolStripMenuItem.Name = "laborTransferToolStripMenuItem";
            this.laborTransferToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.laborTransferToolStripMenuItem.Text = "LaborTransfer";
            this.laborTransferToolStripMenuItem.Click += new System.EventHandler(this.laborTransferToolStripMenuItem_Click);
            // 
            // supervisorToolStripMenuItem
            // 
            this.supervisorToolStripMenuItem.Name = "supervisorToolStripMenuItem";
            this.supervisorToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.supervisorToolStripMenuItem.Text = "Supervisor";
            this.supervisorToolStripMenuItem.Click += new System.EventHandler(this.supervisorToolStripMenuItem_Click);
            // 
            // bioToolStripMenuItem
            // 
            this.bioToolStripMenuItem.Name = "bioToolStripMenuItem";
            this.bioToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.bioToolStripMenuItem.Text = "Bio";
            this.bioToolStripMenuItem.Click += new System.EventHandler(this.bioToolStripMenuItem_Click);
            // 
            // proximityReaderToolStripMenuItem
            // 
            this.proximityReaderToolStripMenuItem.Name = "proximityReaderToolStripMenuItem";
            this.proximityReaderToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.proximityReaderToolStripMenuItem.Text = "Proximity Reader";
            this.proximityReaderToolStripMenuItem.Click += new System.EventHandler(this.proximityReaderToolStripMenuItem_Click);
            // 
            // otherToolStripMenuItem
            // 
            this.otherToolStripMenuItem.Name = "otherToolStripMenuItem";
            this.otherToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.otherToolStripMenuItem.Text = "Other";
            this.otherToolStripMenuItem.Click += new System.EventHandler(this.otherToolStripMenuItem_Click);
            // 
            // toolStripClockType
            // 
            this.toolStripClockType.Items.AddRange(new object[] {
            "4500",
            "480",
            "4500ADP",
            "480ADP",
            "MClock",
            "InTouch"});
            this.toolStripClockType.Name = "toolStripClockType";
            this.toolStripClockType.Size = new System.Drawing.Size(121, 23);
            this.toolStripClockType.SelectedIndexChanged += new System.EventHandler(this.toolStripClockType_SelectedIndexChanged);
            // 
            // emulatorToolStripMenuItem
            // 
            this.emulatorToolStripMenuItem.Name = "emulatorToolStripMenuItem";
            this.emulatorToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.emulatorToolStripMenuItem.Text = "Emulator";
            this.emulatorToolStripMenuItem.Click += new System.EventHandler(this.emulatorToolStripMenuItem_Click);
            // 
            // syncPunchCollectorToolStripMenuItem
            // 
            this.syncPunchCollectorToolStripMenuItem.Name = "syncPunchCollectorToolStripMenuItem";
            this.syncPunchCollectorToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.syncPunchCollectorToolStripMenuItem.Text = "Sync Punch Collector";
            this.syncPunchCollectorToolStripMenuItem.Click += new System.EventHandler(this.syncPunchCollectorToolStripMenuItem_Click);
            // 
            // deleteClockToolStripMenuItem
            // 
            this.deleteClockToolStripMenuItem.Name = "deleteClockToolStripMenuItem";
            this.deleteClockToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.deleteClockToolStripMenuItem.Text = "Delete clock";
            this.deleteClockToolStripMenuItem.Click += new System.EventHandler(this.deleteClockToolStripMenuItem_Click);
            // 
            // punchGraphToolStripMenuItem1
            // 
            this.punchGraphToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.last30DaysToolStripMenuItem});
            this.punchGraphToolStripMenuItem1.Name = "punchGraphToolStripMenuItem1";
            this.punchGraphToolStripMenuItem1.Size = new System.Drawing.Size(187, 22);
            this.punchGraphToolStripMenuItem1.Text = "Punch Graph";
            // 
            // last30DaysToolStripMenuItem
            // 
            this.last30DaysToolStripMenuItem.Name = "last30DaysToolStripMenuItem";
            this.last30DaysToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.last30DaysToolStripMenuItem.Text = "Last 30 days";
            this.last30DaysToolStripMenuItem.Click += new System.EventHandler(this.last30DaysToolStripMenuItem_Click);
            #endregion
            #region contextMenuStripGroup
            // 
            // contextMenuStripGroup
            // 
            this.contextMenuStripGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commCheckGroupToolStripMenuItem,
            this.addClockToolStripMenuItem,
            this.toolStripClockGroupServerIP,
            this.toolStripClockGroupServerPort,
            this.setCollectionIPAndPortToolStripMenuItem,
            this.testCollectionServiceToolStripMenuItem,
            this.deleteGroupToolStripMenuItem,
            this.toolStripClockGroupEmailDist,
            this.setEmailDistributionToolStripMenuItem,
            this.stopCollectionToolStripMenuItem1,
            this.startCollectionToolStripMenuItem1,
            this.punchGraphToolStripMenuItem});
            this.contextMenuStripGroup.Name = "contextMenuStripGroup";
            this.contextMenuStripGroup.Size = new System.Drawing.Size(261, 277);
            // 
            // commCheckGroupToolStripMenuItem
            // 
            this.commCheckGroupToolStripMenuItem.Name = "commCheckGroupToolStripMenuItem";
            this.commCheckGroupToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.commCheckGroupToolStripMenuItem.Text = "Comm Check Group";
            this.commCheckGroupToolStripMenuItem.Click += new System.EventHandler(this.commCheckGroupToolStripMenuItem_Click);
            // 
            // addClockToolStripMenuItem
            // 
            this.addClockToolStripMenuItem.Name = "addClockToolStripMenuItem";
            this.addClockToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.addClockToolStripMenuItem.Text = "Add Clock";
            this.addClockToolStripMenuItem.Click += new System.EventHandler(this.addClockToolStripMenuItem_Click);
            // 
            // toolStripClockGroupServerIP
            // 
            this.toolStripClockGroupServerIP.Name = "toolStripClockGroupServerIP";
            this.toolStripClockGroupServerIP.Size = new System.Drawing.Size(100, 23);
            this.toolStripClockGroupServerIP.ToolTipText = "Clock Server IP Address";
            // 
            // toolStripClockGroupServerPort
            // 
            this.toolStripClockGroupServerPort.Name = "toolStripClockGroupServerPort";
            this.toolStripClockGroupServerPort.Size = new System.Drawing.Size(100, 23);
            this.toolStripClockGroupServerPort.ToolTipText = "Clock Server Port Number";
            this.toolStripClockGroupServerPort.Click += new System.EventHandler(this.toolStripClockGroupServerPort_Click);
            // 
            // setCollectionIPAndPortToolStripMenuItem
            // 
            this.setCollectionIPAndPortToolStripMenuItem.Name = "setCollectionIPAndPortToolStripMenuItem";
            this.setCollectionIPAndPortToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.setCollectionIPAndPortToolStripMenuItem.Text = "Set Collection IP and Port";
            this.setCollectionIPAndPortToolStripMenuItem.Click += new System.EventHandler(this.setCollectionIPAndPortToolStripMenuItem_Click);
            // 
            // testCollectionServiceToolStripMenuItem
            // 
            this.testCollectionServiceToolStripMenuItem.Name = "testCollectionServiceToolStripMenuItem";
            this.testCollectionServiceToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.testCollectionServiceToolStripMenuItem.Text = "Test Collection Service";
            this.testCollectionServiceToolStripMenuItem.Click += new System.EventHandler(this.testCollectionServiceToolStripMenuItem_Click);
            // 
            // deleteGroupToolStripMenuItem
            // 
            this.deleteGroupToolStripMenuItem.Name = "deleteGroupToolStripMenuItem";
            this.deleteGroupToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.deleteGroupToolStripMenuItem.Text = "Delete Group";
            this.deleteGroupToolStripMenuItem.Click += new System.EventHandler(this.deleteGroupToolStripMenuItem_Click);
            // 
            // toolStripClockGroupEmailDist
            // 
            this.toolStripClockGroupEmailDist.Name = "toolStripClockGroupEmailDist";
            this.toolStripClockGroupEmailDist.Size = new System.Drawing.Size(200, 23);
            this.toolStripClockGroupEmailDist.ToolTipText = "Error Email Distribution List";
            // 
            // setEmailDistributionToolStripMenuItem
            // 
            this.setEmailDistributionToolStripMenuItem.Name = "setEmailDistributionToolStripMenuItem";
            this.setEmailDistributionToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.setEmailDistributionToolStripMenuItem.Text = "Set Email Distribution";
            this.setEmailDistributionToolStripMenuItem.Click += new System.EventHandler(this.setEmailDistributionToolStripMenuItem_Click);
            // 
            // stopCollectionToolStripMenuItem1
            // 
            this.stopCollectionToolStripMenuItem1.Name = "stopCollectionToolStripMenuItem1";
            this.stopCollectionToolStripMenuItem1.Size = new System.Drawing.Size(260, 22);
            this.stopCollectionToolStripMenuItem1.Text = "Stop Collection";
            this.stopCollectionToolStripMenuItem1.ToolTipText = "Send Stop Collection command to each clock in group.";
            this.stopCollectionToolStripMenuItem1.Click += new System.EventHandler(this.stopCollectionToolStripMenuItem1_Click);
            // 
            // startCollectionToolStripMenuItem1
            // 
            this.startCollectionToolStripMenuItem1.Name = "startCollectionToolStripMenuItem1";
            this.startCollectionToolStripMenuItem1.Size = new System.Drawing.Size(260, 22);
            this.startCollectionToolStripMenuItem1.Text = "Start Collection";
            this.startCollectionToolStripMenuItem1.ToolTipText = "Send Start Collection command to each clock in group.";
            this.startCollectionToolStripMenuItem1.Click += new System.EventHandler(this.startCollectionToolStripMenuItem1_Click);
            // 
            // punchGraphToolStripMenuItem
            // 
            this.punchGraphToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allPunchesToolStripMenuItem});
            this.punchGraphToolStripMenuItem.Name = "punchGraphToolStripMenuItem";
            this.punchGraphToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.punchGraphToolStripMenuItem.Text = "Punch Graph";
            this.punchGraphToolStripMenuItem.Visible = false;
            // 
            // allPunchesToolStripMenuItem
            // 
            this.allPunchesToolStripMenuItem.Name = "allPunchesToolStripMenuItem";
            this.allPunchesToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.allPunchesToolStripMenuItem.Text = "All Punches";
            this.allPunchesToolStripMenuItem.Click += new System.EventHandler(this.allPunchesToolStripMenuItem_Click);
            #endregion
            #region contextMenuStripClocks
            // 
            // contextMenuStripClocks
            // 
            this.contextMenuStripClocks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.initializeAllCheckedClocksToolStripMenuItem,
            this.createANewGroupToolStripMenuItem,
            this.refreshToolStripMenuItem,
            this.setTimeOnAllActiveClocksToolStripMenuItem,
            this.showPunchCountsInLast24HoursToolStripMenuItem,
            this.stopCollectionOnAllActiveClocksToolStripMenuItem,
            this.startCollectionOnAllActiveClocksToolStripMenuItem});
            this.contextMenuStripClocks.Name = "contextMenuStripClocks";
            this.contextMenuStripClocks.Size = new System.Drawing.Size(264, 158);
            this.contextMenuStripClocks.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripClocks_Opening);
            // 
            // initializeAllCheckedClocksToolStripMenuItem
            // 
            this.initializeAllCheckedClocksToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromFilesToolStripMenuItem,
            this.fromDatabaseToolStripMenuItem1});
            this.initializeAllCheckedClocksToolStripMenuItem.Name = "initializeAllCheckedClocksToolStripMenuItem";
            this.initializeAllCheckedClocksToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.initializeAllCheckedClocksToolStripMenuItem.Text = "Initialize all checked clocks";
            this.initializeAllCheckedClocksToolStripMenuItem.ToolTipText = "Initialize each of the clocks that are checked in the tree below.  This menu sele" +
                "ction performs this action now.";
            this.initializeAllCheckedClocksToolStripMenuItem.Click += new System.EventHandler(this.initializeAllCheckedClocksToolStripMenuItem_Click);
            // 
            // fromFilesToolStripMenuItem
            // 
            this.fromFilesToolStripMenuItem.Name = "fromFilesToolStripMenuItem";
            this.fromFilesToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.fromFilesToolStripMenuItem.Text = "From files";
            this.fromFilesToolStripMenuItem.Click += new System.EventHandler(this.fromFilesToolStripMenuItem_Click);
            // 
            // fromDatabaseToolStripMenuItem1
            // 
            this.fromDatabaseToolStripMenuItem1.Name = "fromDatabaseToolStripMenuItem1";
            this.fromDatabaseToolStripMenuItem1.Size = new System.Drawing.Size(153, 22);
            this.fromDatabaseToolStripMenuItem1.Text = "From Database";
            this.fromDatabaseToolStripMenuItem1.Click += new System.EventHandler(this.fromDatabaseToolStripMenuItem1_Click);
            // 
            // createANewGroupToolStripMenuItem
            // 
            this.createANewGroupToolStripMenuItem.Name = "createANewGroupToolStripMenuItem";
            this.createANewGroupToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.createANewGroupToolStripMenuItem.Text = "Create a New Group";
            this.createANewGroupToolStripMenuItem.Click += new System.EventHandler(this.createANewGroupToolStripMenuItem_Click);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.refreshToolStripMenuItem.Text = "CommCheck All Active Clocks";
            this.refreshToolStripMenuItem.ToolTipText = "This will perform a Communication Check on each Enabled clock and refresh the tre" +
                "e.";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // setTimeOnAllActiveClocksToolStripMenuItem
            // 
            this.setTimeOnAllActiveClocksToolStripMenuItem.Name = "setTimeOnAllActiveClocksToolStripMenuItem";
            this.setTimeOnAllActiveClocksToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.setTimeOnAllActiveClocksToolStripMenuItem.Text = "Set Time on All Active Clocks";
            this.setTimeOnAllActiveClocksToolStripMenuItem.Click += new System.EventHandler(this.setTimeOnAllActiveClocksToolStripMenuItem_Click);
            // 
            // showPunchCountsInLast24HoursToolStripMenuItem
            // 
            this.showPunchCountsInLast24HoursToolStripMenuItem.Name = "showPunchCountsInLast24HoursToolStripMenuItem";
            this.showPunchCountsInLast24HoursToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.showPunchCountsInLast24HoursToolStripMenuItem.Text = "Toggle Punch Count Display";
            this.showPunchCountsInLast24HoursToolStripMenuItem.Click += new System.EventHandler(this.showPunchCountsInLast24HoursToolStripMenuItem_Click);
            // 
            // stopCollectionOnAllActiveClocksToolStripMenuItem
            // 
            this.stopCollectionOnAllActiveClocksToolStripMenuItem.Name = "stopCollectionOnAllActiveClocksToolStripMenuItem";
            this.stopCollectionOnAllActiveClocksToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.stopCollectionOnAllActiveClocksToolStripMenuItem.Text = "Stop Collection on All Active Clocks";
            this.stopCollectionOnAllActiveClocksToolStripMenuItem.Click += new System.EventHandler(this.stopCollectionOnAllActiveClocksToolStripMenuItem_Click);
            // 
            // startCollectionOnAllActiveClocksToolStripMenuItem
            // 
            this.startCollectionOnAllActiveClocksToolStripMenuItem.Name = "startCollectionOnAllActiveClocksToolStripMenuItem";
            this.startCollectionOnAllActiveClocksToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.startCollectionOnAllActiveClocksToolStripMenuItem.Text = "Start Collection on All Active Clocks";
            this.startCollectionOnAllActiveClocksToolStripMenuItem.Click += new System.EventHandler(this.startCollectionOnAllActiveClocksToolStripMenuItem_Click);
            #endregion
            #region contextMenuStripPROJ
            // 
            // contextMenuStripPROJ
            // 
            this.contextMenuStripPROJ.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameToolStripMenuItem,
            this.importInterfaceToolStripMenuItem});
            this.contextMenuStripPROJ.Name = "contextMenuStripPROJ";
            this.contextMenuStripPROJ.Size = new System.Drawing.Size(160, 48);
            this.contextMenuStripPROJ.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripPROJ_Opening);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.renameToolStripMenuItem.Text = "Add Interface";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.contextMenuStripPROJ_Click);
            // 
            // importInterfaceToolStripMenuItem
            // 
            this.importInterfaceToolStripMenuItem.Name = "importInterfaceToolStripMenuItem";
            this.importInterfaceToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.importInterfaceToolStripMenuItem.Text = "Import Interface";
            this.importInterfaceToolStripMenuItem.Click += new System.EventHandler(this.importInterfaceToolStripMenuItem_Click);
            #endregion
            #region contextMenuStripCPNT
            // 
            // contextMenuStripCPNT
            // 
            this.contextMenuStripCPNT.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCPNT_DB,
            this.toolStripMenuItem2CPNT_File,
            this.toolStripMenuItem2CPNT_SAP,
            this.kronosAPIToolStripMenuItem,
            this.hTTPAPIToolStripMenuItem});
            this.contextMenuStripCPNT.Name = "contextMenuStripCPNT";
            this.contextMenuStripCPNT.Size = new System.Drawing.Size(157, 114);
            this.contextMenuStripCPNT.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripCPNT_Opening);
            // 
            // toolStripMenuItemCPNT_DB
            // 
            this.toolStripMenuItemCPNT_DB.Name = "toolStripMenuItemCPNT_DB";
            this.toolStripMenuItemCPNT_DB.Size = new System.Drawing.Size(156, 22);
            this.toolStripMenuItemCPNT_DB.Text = "Database Table";
            this.toolStripMenuItemCPNT_DB.Click += new System.EventHandler(this.toolStripMenuItemCPNT_DB_Click);
            // 
            // toolStripMenuItem2CPNT_File
            // 
            this.toolStripMenuItem2CPNT_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toLocalPathToolStripMenuItem,
            this.toSFTPLocationToolStripMenuItem});
            this.toolStripMenuItem2CPNT_File.Name = "toolStripMenuItem2CPNT_File";
            this.toolStripMenuItem2CPNT_File.Size = new System.Drawing.Size(156, 22);
            this.toolStripMenuItem2CPNT_File.Text = "File";
            this.toolStripMenuItem2CPNT_File.Click += new System.EventHandler(this.toolStripMenuItem2CPNT_File_Click);
            // 
            // toLocalPathToolStripMenuItem
            // 
            this.toLocalPathToolStripMenuItem.Name = "toLocalPathToolStripMenuItem";
            this.toLocalPathToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.toLocalPathToolStripMenuItem.Text = "Local Path";
            this.toLocalPathToolStripMenuItem.Click += new System.EventHandler(this.toLocalPathToolStripMenuItem_Click);
            // 
            // toSFTPLocationToolStripMenuItem
            // 
            this.toSFTPLocationToolStripMenuItem.Name = "toSFTPLocationToolStripMenuItem";
            this.toSFTPLocationToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.toSFTPLocationToolStripMenuItem.Text = "SFTP Location";
            this.toSFTPLocationToolStripMenuItem.Click += new System.EventHandler(this.toSFTPLocationToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2CPNT_SAP
            // 
            this.toolStripMenuItem2CPNT_SAP.Name = "toolStripMenuItem2CPNT_SAP";
            this.toolStripMenuItem2CPNT_SAP.Size = new System.Drawing.Size(156, 22);
            this.toolStripMenuItem2CPNT_SAP.Text = "SAP";
            this.toolStripMenuItem2CPNT_SAP.Click += new System.EventHandler(this.toolStripMenuItem2CPNT_SAP_Click);
            // 
            // kronosAPIToolStripMenuItem
            // 
            this.kronosAPIToolStripMenuItem.Name = "kronosAPIToolStripMenuItem";
            this.kronosAPIToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.kronosAPIToolStripMenuItem.Text = "Kronos API";
            this.kronosAPIToolStripMenuItem.Click += new System.EventHandler(this.kronosAPIToolStripMenuItem_Click);
            // 
            // hTTPAPIToolStripMenuItem
            // 
            this.hTTPAPIToolStripMenuItem.Name = "hTTPAPIToolStripMenuItem";
            this.hTTPAPIToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.hTTPAPIToolStripMenuItem.Text = "HTTP JSON API";
            this.hTTPAPIToolStripMenuItem.Click += new System.EventHandler(this.hTTPAPIToolStripMenuItem_Click);
            #endregion
            // 
            // pnlMap
            // 
            this.pnlMap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HelpProviderHG.SetHelpKeyword(this.pnlMap, "Form1.htm#pnlMap");
            this.HelpProviderHG.SetHelpNavigator(this.pnlMap, System.Windows.Forms.HelpNavigator.Topic);
            this.pnlMap.Location = new System.Drawing.Point(844, 285);
            this.pnlMap.Name = "pnlMap";
            this.pnlMap.Panel1.Controls.Add(this.vScrollBar1);
            this.pnlMap.Panel1.Controls.Add(this.mapPanel);
            this.pnlMap.Panel1.Controls.Add(this.treeViewIB);
            this.pnlMap.Panel2.Controls.Add(this.vScrollBar2);
            this.pnlMap.Panel2.Controls.Add(this.treeViewOB);
            this.pnlMap.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer3_Panel2_Paint);
            this.HelpProviderHG.SetShowHelp(this.pnlMap, true);
            this.pnlMap.Size = new System.Drawing.Size(756, 93);
            this.pnlMap.SplitterDistance = 500;
            this.pnlMap.TabIndex = 6;
            this.pnlMap.Visible = false;
            this.pnlMap.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.pnlMap_SplitterMoved);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Location = new System.Drawing.Point(0, 4);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 80);
            this.vScrollBar1.TabIndex = 4;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // mapPanel
            // 
            this.mapPanel.BackColor = System.Drawing.Color.Transparent;
            this.mapPanel.Location = new System.Drawing.Point(257, 3);
            this.mapPanel.Name = "mapPanel";
            this.mapPanel.Size = new System.Drawing.Size(236, 81);
            this.mapPanel.TabIndex = 5;
            this.mapPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.mapPanel_Paint);
            // 
            // vScrollBar2
            // 
            this.vScrollBar2.Location = new System.Drawing.Point(234, 4);
            this.vScrollBar2.Name = "vScrollBar2";
            this.vScrollBar2.Size = new System.Drawing.Size(17, 73);
            this.vScrollBar2.TabIndex = 6;
            this.vScrollBar2.Visible = false;
            this.vScrollBar2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar2_Scroll);
            // 
            // treeViewOB
            // 
            this.treeViewOB.AllowDrop = true;
            this.treeViewOB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.HelpProviderHG.SetHelpKeyword(this.treeViewOB, "Form1.htm#treeViewOB");
            this.HelpProviderHG.SetHelpNavigator(this.treeViewOB, System.Windows.Forms.HelpNavigator.Topic);
            this.treeViewOB.ImageIndex = 0;
            this.treeViewOB.ImageList = this.imageList1;
            this.treeViewOB.LabelEdit = true;
            this.treeViewOB.Location = new System.Drawing.Point(3, 4);
            this.treeViewOB.Name = "treeViewOB";
            this.treeViewOB.SelectedImageIndex = 0;
            this.HelpProviderHG.SetShowHelp(this.treeViewOB, true);
            this.treeViewOB.Size = new System.Drawing.Size(228, 89);
            this.treeViewOB.TabIndex = 8;
            this.treeViewOB.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeViewOB_AfterCollapse);
            this.treeViewOB.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeViewOB_AfterExpand);
            this.treeViewOB.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewOB_AfterSelect);
            this.treeViewOB.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewOB_DragDrop);
            this.treeViewOB.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewOB_DragOver);
            this.treeViewOB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewOB_MouseDown);
            this.treeViewOB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeViewOB_MouseUp);
            this.treeViewOB.Move += new System.EventHandler(this.treeViewOB_Move);
            // 
            // OBNodeMenuStrip
            // 
            this.IBNodeMenuStrip.BackColor = System.Drawing.SystemColors.ControlLight;
            this.IBNodeMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem7,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.toolStripMenuItem10,
            this.toolStripTextBoxFieldLength,
            this.createStructureFromFirstRecordToolStripMenuItem});
            this.IBNodeMenuStrip.Name = "OBNodeMenuStrip";
            this.IBNodeMenuStrip.Size = new System.Drawing.Size(254, 139);
            this.IBNodeMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.IBNodeMenuStrip_Opening);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(253, 22);
            this.toolStripMenuItem7.Text = "Add Node";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(253, 22);
            this.toolStripMenuItem8.Text = "Move Up";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(253, 22);
            this.toolStripMenuItem9.Text = "Move Down";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.toolStripMenuItem9_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(253, 22);
            this.toolStripMenuItem10.Text = "Delete Node";
            this.toolStripMenuItem10.Click += new System.EventHandler(this.toolStripMenuItem10_Click);
            // 
            // toolStripTextBoxFieldLength
            // 
            this.toolStripTextBoxFieldLength.Name = "toolStripTextBoxFieldLength";
            this.toolStripTextBoxFieldLength.Size = new System.Drawing.Size(100, 23);
            this.toolStripTextBoxFieldLength.Click += new System.EventHandler(this.toolStripTextBoxFieldLength_Click);
            this.toolStripTextBoxFieldLength.TextChanged += new System.EventHandler(this.toolStripTextBoxFieldLength_TextChanged);
            // 
            // createStructureFromFirstRecordToolStripMenuItem
            // 
            this.createStructureFromFirstRecordToolStripMenuItem.Name = "createStructureFromFirstRecordToolStripMenuItem";
            this.createStructureFromFirstRecordToolStripMenuItem.Size = new System.Drawing.Size(253, 22);
            this.createStructureFromFirstRecordToolStripMenuItem.Text = "Create Structure from First Record";
            this.createStructureFromFirstRecordToolStripMenuItem.Click += new System.EventHandler(this.createStructureFromFirstRecordToolStripMenuItem_Click);
            // 
            // contextMenuStripInterface
            // 
            this.contextMenuStripInterface.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportInterfaceToolStripMenuItem,
            this.moveDownToolStripMenuItem2,
            this.moveUpToolStripMenuItem2});
            this.contextMenuStripInterface.Name = "contextMenuStripInterface";
            this.contextMenuStripInterface.Size = new System.Drawing.Size(157, 70);
            this.contextMenuStripInterface.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripInterface_Opening);
            // 
            // exportInterfaceToolStripMenuItem
            // 
            this.exportInterfaceToolStripMenuItem.Name = "exportInterfaceToolStripMenuItem";
            this.exportInterfaceToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.exportInterfaceToolStripMenuItem.Text = "Export Interface";
            this.exportInterfaceToolStripMenuItem.Click += new System.EventHandler(this.exportInterfaceToolStripMenuItem_Click);
            // 
            // moveDownToolStripMenuItem2
            // 
            this.moveDownToolStripMenuItem2.Name = "moveDownToolStripMenuItem2";
            this.moveDownToolStripMenuItem2.Size = new System.Drawing.Size(156, 22);
            this.moveDownToolStripMenuItem2.Text = "Move Down";
            this.moveDownToolStripMenuItem2.Click += new System.EventHandler(this.moveDownToolStripMenuItem2_Click);
            // 
            // moveUpToolStripMenuItem2
            // 
            this.moveUpToolStripMenuItem2.Name = "moveUpToolStripMenuItem2";
            this.moveUpToolStripMenuItem2.Size = new System.Drawing.Size(156, 22);
            this.moveUpToolStripMenuItem2.Text = "Move Up";
            this.moveUpToolStripMenuItem2.Click += new System.EventHandler(this.moveUpToolStripMenuItem2_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // contextMenutreeINITXml
            // 
            this.contextMenutreeINITXml.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNodeToolStripMenuItem1,
            this.deleteToolStripMenuItem2,
            this.copyNodeToolStripMenuItem,
            this.pasteNodeToolStripMenuItem,
            this.addAttributeToolStripMenuItem});
            this.contextMenutreeINITXml.Name = "contextMenutreeINITXml";
            this.contextMenutreeINITXml.Size = new System.Drawing.Size(147, 114);
            // 
            // addNodeToolStripMenuItem1
            // 
            this.addNodeToolStripMenuItem1.Name = "addNodeToolStripMenuItem1";
            this.addNodeToolStripMenuItem1.Size = new System.Drawing.Size(146, 22);
            this.addNodeToolStripMenuItem1.Text = "Add Node";
            this.addNodeToolStripMenuItem1.Click += new System.EventHandler(this.addNodeToolStripMenuItem1_Click);
            // 
            // deleteToolStripMenuItem2
            // 
            this.deleteToolStripMenuItem2.Name = "deleteToolStripMenuItem2";
            this.deleteToolStripMenuItem2.Size = new System.Drawing.Size(146, 22);
            this.deleteToolStripMenuItem2.Text = "Delete";
            this.deleteToolStripMenuItem2.Click += new System.EventHandler(this.deleteToolStripMenuItem2_Click);
            // 
            // copyNodeToolStripMenuItem
            // 
            this.copyNodeToolStripMenuItem.Name = "copyNodeToolStripMenuItem";
            this.copyNodeToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.copyNodeToolStripMenuItem.Text = "Copy Node";
            this.copyNodeToolStripMenuItem.Click += new System.EventHandler(this.copyNodeToolStripMenuItem_Click);
            // 
            // pasteNodeToolStripMenuItem
            // 
            this.pasteNodeToolStripMenuItem.Name = "pasteNodeToolStripMenuItem";
            this.pasteNodeToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.pasteNodeToolStripMenuItem.Text = "Paste Node";
            this.pasteNodeToolStripMenuItem.Click += new System.EventHandler(this.pasteNodeToolStripMenuItem_Click);
            // 
            // addAttributeToolStripMenuItem
            // 
            this.addAttributeToolStripMenuItem.Name = "addAttributeToolStripMenuItem";
            this.addAttributeToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.addAttributeToolStripMenuItem.Text = "Add Attribute";
            this.addAttributeToolStripMenuItem.Click += new System.EventHandler(this.addAttributeToolStripMenuItem_Click);
            // 
            //  pnlErrorHandler
            //
            this.pnlErrorHandler.Controls.Add(this.dataGridViewRecordErrorHandler);
            this.pnlErrorHandler.Controls.Add(this.label46);
            this.pnlErrorHandler.Controls.Add(this.dataGridViewErrorHandler);
            this.pnlErrorHandler.Controls.Add(this.label45);
            this.pnlErrorHandler.Location = new System.Drawing.Point(865, 419);
            this.pnlErrorHandler.Name = "pnlErrorHandler";
            this.pnlErrorHandler.Size = new System.Drawing.Size(456, 207);
            this.pnlErrorHandler.TabIndex = 19;
            this.pnlErrorHandler.Visible = false;
            // 
            // dataGridViewRecordErrorHandler
            // 
            this.dataGridViewRecordErrorHandler.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle25.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle25.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewRecordErrorHandler.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle25;
            this.dataGridViewRecordErrorHandler.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle26.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle26.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle26.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle26.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle26.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewRecordErrorHandler.DefaultCellStyle = dataGridViewCellStyle26;
            this.HelpProviderHG.SetHelpKeyword(this.dataGridViewRecordErrorHandler, "Form1.htm#dataGridViewRecordErrorHandler");
            this.HelpProviderHG.SetHelpNavigator(this.dataGridViewRecordErrorHandler, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewRecordErrorHandler.Location = new System.Drawing.Point(14, 128);
            this.dataGridViewRecordErrorHandler.Name = "dataGridViewRecordErrorHandler";
            this.HelpProviderHG.SetShowHelp(this.dataGridViewRecordErrorHandler, true);
            this.dataGridViewRecordErrorHandler.Size = new System.Drawing.Size(429, 76);
            this.dataGridViewRecordErrorHandler.TabIndex = 22;
            this.dataGridViewRecordErrorHandler.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRecordErrorHandler_CellClick);
            this.dataGridViewRecordErrorHandler.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRecordErrorHandler_CellContentClick);
            this.dataGridViewRecordErrorHandler.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRecordErrorHandler_CellValueChanged);
            this.dataGridViewRecordErrorHandler.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewRecordErrorHandler_UserDeletingRow);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.Location = new System.Drawing.Point(11, 112);
            this.label46.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(127, 13);
            this.label46.TabIndex = 21;
            this.label46.Text = "Record Error Handler";
            // 
            // dataGridViewErrorHandler
            // 
            this.dataGridViewErrorHandler.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle27.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle27.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle27.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle27.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle27.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewErrorHandler.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle27;
            this.dataGridViewErrorHandler.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle28.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle28.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle28.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle28.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle28.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewErrorHandler.DefaultCellStyle = dataGridViewCellStyle28;
            this.HelpProviderHG.SetHelpKeyword(this.dataGridViewErrorHandler, "Form1.htm#dataGridViewErrorHandler");
            this.HelpProviderHG.SetHelpNavigator(this.dataGridViewErrorHandler, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewErrorHandler.Location = new System.Drawing.Point(14, 27);
            this.dataGridViewErrorHandler.Name = "dataGridViewErrorHandler";
            this.HelpProviderHG.SetShowHelp(this.dataGridViewErrorHandler, true);
            this.dataGridViewErrorHandler.Size = new System.Drawing.Size(429, 76);
            this.dataGridViewErrorHandler.TabIndex = 20;
        }
    }
}
