namespace TelsaTor
{
    public partial class Form1 
    {

        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();

            this.toolStripCPNTinFILE.Name = "toolStripCPNTinFILE";
            this.toolStripCPNTinFILE.Size = new System.Drawing.Size(732, 25);
            this.toolStripCPNTinFILE.TabIndex = 25;
            this.toolStripCPNTinFILE.Text = "toolStripInboundFILECPNT";
            this.toolStripCPNTinFILE.Visible = false;
            // 
            // toolStripLabel18
            // 
            this.toolStripLabel18.AutoSize = false;
            this.toolStripLabel18.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel18.Name = "toolStripLabel18";
            this.toolStripLabel18.Size = new System.Drawing.Size(120, 22);
            this.toolStripLabel18.Text = "Inbound File:  ";
            this.toolStripLabel18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripCPNTinFILEid
            // 
            this.toolStripCPNTinFILEid.Name = "toolStripCPNTinFILEid";
            this.toolStripCPNTinFILEid.Size = new System.Drawing.Size(13, 22);
            this.toolStripCPNTinFILEid.Text = "1";
            // 
            // toolStripSeparator32
            // 
            this.toolStripSeparator32.Name = "toolStripSeparator32";
            this.toolStripSeparator32.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCPNTinFILEcnam
            // 
            this.toolStripCPNTinFILEcnam.Name = "toolStripCPNTinFILEcnam";
            this.toolStripCPNTinFILEcnam.Size = new System.Drawing.Size(125, 25);
            // 
            // toolStripCPNTinFILEctyp
            // 
            this.toolStripCPNTinFILEctyp.Items.AddRange(new object[] {
            "XML",
            "Fixed Length",
            "Delimited"});
            this.toolStripCPNTinFILEctyp.Name = "toolStripCPNTinFILEctyp";
            this.toolStripCPNTinFILEctyp.Size = new System.Drawing.Size(90, 25);
            this.toolStripCPNTinFILEctyp.Text = "CSV";
            this.toolStripCPNTinFILEctyp.ToolTipText = "Select file format";
            // 
            // toolStripCPNTinFILEcloc
            // 
            this.toolStripCPNTinFILEcloc.Name = "toolStripCPNTinFILEcloc";
            this.toolStripCPNTinFILEcloc.Size = new System.Drawing.Size(100, 25);
            this.toolStripCPNTinFILEcloc.ToolTipText = "Path to file";
            this.toolStripCPNTinFILEcloc.DoubleClick += new System.EventHandler(this.toolStripCPNTinFILEcloc_DoubleClick);
            // 
            // toolStripCPNTinFILEfext
            // 
            this.toolStripCPNTinFILEfext.Name = "toolStripCPNTinFILEfext";
            this.toolStripCPNTinFILEfext.Size = new System.Drawing.Size(50, 25);
            this.toolStripCPNTinFILEfext.Text = "*.*";
            this.toolStripCPNTinFILEfext.ToolTipText = "Filter for inbound file selection";
            // 
            // toolStripSeparator33
            // 
            this.toolStripSeparator33.Name = "toolStripSeparator33";
            this.toolStripSeparator33.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCPNTinFILEdeli
            // 
            this.toolStripCPNTinFILEdeli.Items.AddRange(new object[] {
            "[TAB]",
            "[SPACE]",
            ",",
            "*",
            "|",
            ":",
            ";"});
            this.toolStripCPNTinFILEdeli.Name = "toolStripCPNTinFILEdeli";
            this.toolStripCPNTinFILEdeli.Size = new System.Drawing.Size(75, 25);
            this.toolStripCPNTinFILEdeli.Text = ",";
            this.toolStripCPNTinFILEdeli.ToolTipText = "Select Delimiter";
            // 
            // toolStripCPNTinFILEfonl
            // 
            this.toolStripCPNTinFILEfonl.Name = "toolStripCPNTinFILEfonl";
            this.toolStripCPNTinFILEfonl.Size = new System.Drawing.Size(100, 25);
            this.toolStripCPNTinFILEfonl.ToolTipText = "Path to Archive Folder.";
            this.toolStripCPNTinFILEfonl.DoubleClick += new System.EventHandler(this.toolStripCPNTinFILEfonl_DoubleClick);
            // 
            // toolStripCPNTinFILEsave
            // 
            this.toolStripCPNTinFILEsave.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripCPNTinFILEsave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCPNTinFILEsave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCPNTinFILEsave.Image")));
            this.toolStripCPNTinFILEsave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCPNTinFILEsave.Name = "toolStripCPNTinFILEsave";
            this.toolStripCPNTinFILEsave.Size = new System.Drawing.Size(23, 22);
            this.toolStripCPNTinFILEsave.Text = "&Save";
            this.toolStripCPNTinFILEsave.ToolTipText = "Save Connection Point";
            this.toolStripCPNTinFILEsave.Click += new System.EventHandler(this.toolStripCPNTinFILEsave_Click);
            // 
            // toolStripCPNToutSFTP
            // 
            this.toolStripCPNToutSFTP.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripCPNToutSFTP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel17,
            this.toolStripCPNToutSFTPid,
            this.toolStripSeparator30,
            this.toolStripCPNToutSFTPcnam,
            this.toolStripCPNToutSFTPctyp,
            this.toolStripCPNToutSFTPcloc,
            this.toolStripCPNToutSFTPfext,
            this.toolStripSeparator31,
            this.toolStripCPNToutSFTPdeli,
            this.toolStripCPNToutSFTPsave,
            this.toolStripCPNToutSFTPdscr,
            this.toolStripCPNToutSFTPbag1,
            this.toolStripCPNToutSFTPbag2,
            this.toolStripCPNToutSFTPbag3});
            this.toolStripCPNToutSFTP.Location = new System.Drawing.Point(-5, 132);
            this.toolStripCPNToutSFTP.Name = "toolStripCPNToutSFTP";
            this.toolStripCPNToutSFTP.Size = new System.Drawing.Size(1188, 25);
            this.toolStripCPNToutSFTP.TabIndex = 24;
            this.toolStripCPNToutSFTP.Visible = false;
            // 
            // toolStripLabel17
            // 
            this.toolStripLabel17.AutoSize = false;
            this.toolStripLabel17.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel17.Name = "toolStripLabel17";
            this.toolStripLabel17.Size = new System.Drawing.Size(120, 22);
            this.toolStripLabel17.Text = "Outbound SFTP:  ";
            this.toolStripLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripCPNToutSFTPid
            // 
            this.toolStripCPNToutSFTPid.Name = "toolStripCPNToutSFTPid";
            this.toolStripCPNToutSFTPid.Size = new System.Drawing.Size(13, 22);
            this.toolStripCPNToutSFTPid.Text = "1";
            // 
            // toolStripSeparator30
            // 
            this.toolStripSeparator30.Name = "toolStripSeparator30";
            this.toolStripSeparator30.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCPNToutSFTPcnam
            // 
            this.toolStripCPNToutSFTPcnam.Name = "toolStripCPNToutSFTPcnam";
            this.toolStripCPNToutSFTPcnam.Size = new System.Drawing.Size(125, 25);
            // 
            // toolStripCPNToutSFTPctyp
            // 
            this.toolStripCPNToutSFTPctyp.Items.AddRange(new object[] {
            "XML",
            "Fixed Length",
            "Delimited"});
            this.toolStripCPNToutSFTPctyp.Name = "toolStripCPNToutSFTPctyp";
            this.toolStripCPNToutSFTPctyp.Size = new System.Drawing.Size(90, 25);
            this.toolStripCPNToutSFTPctyp.Text = "CSV";
            this.toolStripCPNToutSFTPctyp.ToolTipText = "Select file format";
            // 
            // toolStripCPNToutSFTPcloc
            // 
            this.toolStripCPNToutSFTPcloc.Name = "toolStripCPNToutSFTPcloc";
            this.toolStripCPNToutSFTPcloc.Size = new System.Drawing.Size(100, 25);
            this.toolStripCPNToutSFTPcloc.ToolTipText = "IP and Port of SFTP server location";
            // 
            // toolStripCPNToutSFTPfext
            // 
            this.toolStripCPNToutSFTPfext.Items.AddRange(new object[] {
            "MMddyyyy-HHmmss\'.txt\'",
            "yyyyMMdd-HHmmss\'.txt\'",
            "MMddyyyy\'.txt\'",
            "dddd\'.txt\'",
            "\'MMMM.txt\'",
            "\'MyFilename.txt\'",
            "\'MyCommaDelimited.csv\'"});
            this.toolStripCPNToutSFTPfext.Name = "toolStripCPNToutSFTPfext";
            this.toolStripCPNToutSFTPfext.Size = new System.Drawing.Size(200, 25);
            this.toolStripCPNToutSFTPfext.ToolTipText = "Format of filename ";
            // 
            // toolStripSeparator31
            // 
            this.toolStripSeparator31.Name = "toolStripSeparator31";
            this.toolStripSeparator31.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCPNToutSFTPdeli
            // 
            this.toolStripCPNToutSFTPdeli.Items.AddRange(new object[] {
            "[TAB]",
            "[SPACE]",
            ",",
            "*",
            "|",
            ":",
            ";"});
            this.toolStripCPNToutSFTPdeli.Name = "toolStripCPNToutSFTPdeli";
            this.toolStripCPNToutSFTPdeli.Size = new System.Drawing.Size(75, 25);
            this.toolStripCPNToutSFTPdeli.Text = ",";
            this.toolStripCPNToutSFTPdeli.ToolTipText = "Select Delimiter";
            // 
            // toolStripCPNToutSFTPsave
            // 
            this.toolStripCPNToutSFTPsave.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripCPNToutSFTPsave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCPNToutSFTPsave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCPNToutSFTPsave.Image")));
            this.toolStripCPNToutSFTPsave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCPNToutSFTPsave.Name = "toolStripCPNToutSFTPsave";
            this.toolStripCPNToutSFTPsave.Size = new System.Drawing.Size(23, 22);
            this.toolStripCPNToutSFTPsave.Text = "&Save";
            this.toolStripCPNToutSFTPsave.ToolTipText = "Save Connection Point";
            this.toolStripCPNToutSFTPsave.Click += new System.EventHandler(this.toolStripCPNToutSFTPsave_Click);
            // 
            // toolStripCPNToutSFTPdscr
            // 
            this.toolStripCPNToutSFTPdscr.Name = "toolStripCPNToutSFTPdscr";
            this.toolStripCPNToutSFTPdscr.Size = new System.Drawing.Size(100, 25);
            this.toolStripCPNToutSFTPdscr.ToolTipText = "Ssh Host Key Fingerprint";
            // 
            // toolStripCPNToutSFTPbag1
            // 
            this.toolStripCPNToutSFTPbag1.Name = "toolStripCPNToutSFTPbag1";
            this.toolStripCPNToutSFTPbag1.Size = new System.Drawing.Size(100, 25);
            this.toolStripCPNToutSFTPbag1.ToolTipText = "User name";
            // 
            // toolStripCPNToutSFTPbag2
            // 
            this.toolStripCPNToutSFTPbag2.Name = "toolStripCPNToutSFTPbag2";
            this.toolStripCPNToutSFTPbag2.Size = new System.Drawing.Size(100, 25);
            this.toolStripCPNToutSFTPbag2.ToolTipText = "Password";
            // 
            // toolStripCPNToutSFTPbag3
            // 
            this.toolStripCPNToutSFTPbag3.Name = "toolStripCPNToutSFTPbag3";
            this.toolStripCPNToutSFTPbag3.Size = new System.Drawing.Size(100, 25);
            this.toolStripCPNToutSFTPbag3.ToolTipText = "Remote Path";
            // 
            // toolStripCPNToutFILE
            // 
            this.toolStripCPNToutFILE.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripCPNToutFILE.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel16,
            this.toolStripCPNToutFILEid,
            this.toolStripSeparator28,
            this.toolStripCPNToutFILEcnam,
            this.toolStripCPNToutFILEctyp,
            this.toolStripCPNToutFILEcloc,
            this.toolStripCPNToutFILEfext,
            this.toolStripSeparator29,
            this.toolStripCPNToutFILEdeli,
            this.toolStripCPNToutFILEsave});
            this.toolStripCPNToutFILE.Location = new System.Drawing.Point(-34, 132);
            this.toolStripCPNToutFILE.Name = "toolStripCPNToutFILE";
            this.toolStripCPNToutFILE.Size = new System.Drawing.Size(701, 25);
            this.toolStripCPNToutFILE.TabIndex = 23;
            this.toolStripCPNToutFILE.Text = "toolStripInboundDBCPNT";
            this.toolStripCPNToutFILE.Visible = false;
            // 
            // toolStripLabel16
            // 
            this.toolStripLabel16.AutoSize = false;
            this.toolStripLabel16.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel16.Name = "toolStripLabel16";
            this.toolStripLabel16.Size = new System.Drawing.Size(120, 22);
            this.toolStripLabel16.Text = "Outbound File:  ";
            this.toolStripLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripCPNToutFILEid
            // 
            this.toolStripCPNToutFILEid.Name = "toolStripCPNToutFILEid";
            this.toolStripCPNToutFILEid.Size = new System.Drawing.Size(13, 22);
            this.toolStripCPNToutFILEid.Text = "1";
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            this.toolStripSeparator28.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCPNToutFILEcnam
            // 
            this.toolStripCPNToutFILEcnam.Name = "toolStripCPNToutFILEcnam";
            this.toolStripCPNToutFILEcnam.Size = new System.Drawing.Size(125, 25);
            // 
            // toolStripCPNToutFILEctyp
            // 
            this.toolStripCPNToutFILEctyp.Items.AddRange(new object[] {
            "XML",
            "Fixed Length",
            "Delimited"});
            this.toolStripCPNToutFILEctyp.Name = "toolStripCPNToutFILEctyp";
            this.toolStripCPNToutFILEctyp.Size = new System.Drawing.Size(90, 25);
            this.toolStripCPNToutFILEctyp.Text = "CSV";
            this.toolStripCPNToutFILEctyp.ToolTipText = "Select file format";
            // 
            // toolStripCPNToutFILEcloc
            // 
            this.toolStripCPNToutFILEcloc.Name = "toolStripCPNToutFILEcloc";
            this.toolStripCPNToutFILEcloc.Size = new System.Drawing.Size(100, 25);
            this.toolStripCPNToutFILEcloc.ToolTipText = "Path to file";
            this.toolStripCPNToutFILEcloc.DoubleClick += new System.EventHandler(this.toolStripCPNToutFILEcloc_DoubleClick);
            // 
            // toolStripCPNToutFILEfext
            // 
            this.toolStripCPNToutFILEfext.Items.AddRange(new object[] {
            "\"MMddyyyy-HHmmss\\\'.txt\\\'\"",
            "\"yyyyMMdd-HHmmss\\\'.txt\\\'\"",
            "\"MMddyyyy\\\'.txt\\\'\"",
            "\"dddd\\\'.txt\\\'\"",
            "\"\\\'MMMM.txt\\\'\"",
            "\"\\\'MyFilename.txt\\\'\"",
            "\"\\\'MyCommaDelimited.csv\\\'\""});
            this.toolStripCPNToutFILEfext.Name = "toolStripCPNToutFILEfext";
            this.toolStripCPNToutFILEfext.Size = new System.Drawing.Size(121, 25);
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            this.toolStripSeparator29.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCPNToutFILEdeli
            // 
            this.toolStripCPNToutFILEdeli.Items.AddRange(new object[] {
            "[TAB]",
            "[SPACE]",
            ",",
            "*",
            "|",
            ":",
            ";"});
            this.toolStripCPNToutFILEdeli.Name = "toolStripCPNToutFILEdeli";
            this.toolStripCPNToutFILEdeli.Size = new System.Drawing.Size(75, 25);
            this.toolStripCPNToutFILEdeli.Text = ",";
            this.toolStripCPNToutFILEdeli.ToolTipText = "Select Delimiter";
            // 
            // toolStripCPNToutFILEsave
            // 
            this.toolStripCPNToutFILEsave.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripCPNToutFILEsave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCPNToutFILEsave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCPNToutFILEsave.Image")));
            this.toolStripCPNToutFILEsave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCPNToutFILEsave.Name = "toolStripCPNToutFILEsave";
            this.toolStripCPNToutFILEsave.Size = new System.Drawing.Size(23, 22);
            this.toolStripCPNToutFILEsave.Text = "&Save";
            this.toolStripCPNToutFILEsave.ToolTipText = "Save Connection Point";
            this.toolStripCPNToutFILEsave.Click += new System.EventHandler(this.toolStripCPNToutFILEsave_Click);
            // 
            // toolStripCPNToutBAPI
            // 
            this.toolStripCPNToutBAPI.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripCPNToutBAPI.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel4,
            this.toolStripCPNToutBAPIid,
            this.toolStripSeparator6,
            this.toolStripCPNToutBAPIcnam,
            this.toolStripCPNToutBAPIcloc,
            this.toolStripCPNToutBAPIabnm,
            this.toolStripCPNToutBAPIdscr,
            this.toolStripSeparator7,
            this.toolStripCPNToutBAPIsave});
            this.toolStripCPNToutBAPI.Location = new System.Drawing.Point(19, 137);
            this.toolStripCPNToutBAPI.Name = "toolStripCPNToutBAPI";
            this.toolStripCPNToutBAPI.Size = new System.Drawing.Size(786, 25);
            this.toolStripCPNToutBAPI.TabIndex = 22;
            this.toolStripCPNToutBAPI.Text = "toolStripInboundBAPICPNT";
            this.toolStripCPNToutBAPI.Visible = false;
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.AutoSize = false;
            this.toolStripLabel4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(120, 22);
            this.toolStripLabel4.Text = "Outbound SAP BAPI:";
            this.toolStripLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripCPNToutBAPIid
            // 
            this.toolStripCPNToutBAPIid.Name = "toolStripCPNToutBAPIid";
            this.toolStripCPNToutBAPIid.Size = new System.Drawing.Size(13, 22);
            this.toolStripCPNToutBAPIid.Text = "1";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCPNToutBAPIcnam
            // 
            this.toolStripCPNToutBAPIcnam.Name = "toolStripCPNToutBAPIcnam";
            this.toolStripCPNToutBAPIcnam.Size = new System.Drawing.Size(200, 25);
            // 
            // toolStripCPNToutBAPIcloc
            // 
            this.toolStripCPNToutBAPIcloc.Name = "toolStripCPNToutBAPIcloc";
            this.toolStripCPNToutBAPIcloc.Size = new System.Drawing.Size(100, 25);
            this.toolStripCPNToutBAPIcloc.ToolTipText = "Select SAP Destination";
            // 
            // toolStripCPNToutBAPIabnm
            // 
            this.toolStripCPNToutBAPIabnm.AutoCompleteCustomSource.AddRange(new string[] {
            "SQL Server",
            "DB2"});
            this.toolStripCPNToutBAPIabnm.Name = "toolStripCPNToutBAPIabnm";
            this.toolStripCPNToutBAPIabnm.Size = new System.Drawing.Size(300, 25);
            this.toolStripCPNToutBAPIabnm.ToolTipText = "Select Structure";
            this.toolStripCPNToutBAPIabnm.TextChanged += new System.EventHandler(this.toolStripCPNToutBAPIabnm_TextChanged);
            // 
            // toolStripCPNToutBAPIdscr
            // 
            this.toolStripCPNToutBAPIdscr.Name = "toolStripCPNToutBAPIdscr";
            this.toolStripCPNToutBAPIdscr.Size = new System.Drawing.Size(200, 25);
            this.toolStripCPNToutBAPIdscr.Visible = false;
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCPNToutBAPIsave
            // 
            this.toolStripCPNToutBAPIsave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCPNToutBAPIsave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCPNToutBAPIsave.Image")));
            this.toolStripCPNToutBAPIsave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCPNToutBAPIsave.Name = "toolStripCPNToutBAPIsave";
            this.toolStripCPNToutBAPIsave.Size = new System.Drawing.Size(23, 22);
            this.toolStripCPNToutBAPIsave.Text = "&Save";
            this.toolStripCPNToutBAPIsave.ToolTipText = "Save Connection Point";
            this.toolStripCPNToutBAPIsave.Click += new System.EventHandler(this.toolStripCPNToutBAPIsave_Click);
            // 
            // toolStripCPNToutDB
            // 
            this.toolStripCPNToutDB.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripCPNToutDB.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel12,
            this.toolStripCPNToutDBid,
            this.toolStripSeparator23,
            this.toolStripCPNToutDBcnam,
            this.toolStripCPNToutDBabnm,
            this.toolStripCPNToutDBcloc,
            this.toolStripCPNToutDBdscr,
            this.toolStripSeparator22,
            this.toolStripCPNToutDBsave});
            this.toolStripCPNToutDB.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripCPNToutDB.Location = new System.Drawing.Point(3, 194);
            this.toolStripCPNToutDB.Name = "toolStripCPNToutDB";
            this.toolStripCPNToutDB.Size = new System.Drawing.Size(757, 25);
            this.toolStripCPNToutDB.TabIndex = 21;
            this.toolStripCPNToutDB.Text = "toolStripInboundDBCPNT";
            this.toolStripCPNToutDB.Visible = false;
            this.toolStripCPNToutDB.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripCPNToutDB_ItemClicked);
            // 
            // toolStripLabel12
            // 
            this.toolStripLabel12.AutoSize = false;
            this.toolStripLabel12.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel12.Name = "toolStripLabel12";
            this.toolStripLabel12.Size = new System.Drawing.Size(50, 22);
            this.toolStripLabel12.Text = "Out DB:";
            this.toolStripLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripCPNToutDBid
            // 
            this.toolStripCPNToutDBid.Name = "toolStripCPNToutDBid";
            this.toolStripCPNToutDBid.Size = new System.Drawing.Size(13, 15);
            this.toolStripCPNToutDBid.Text = "1";
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripCPNToutDBcnam
            // 
            this.toolStripCPNToutDBcnam.Name = "toolStripCPNToutDBcnam";
            this.toolStripCPNToutDBcnam.Size = new System.Drawing.Size(150, 23);
            // 
            // toolStripCPNToutDBabnm
            // 
            this.toolStripCPNToutDBabnm.AutoCompleteCustomSource.AddRange(new string[] {
            "SQL Server",
            "DB2"});
            this.toolStripCPNToutDBabnm.Items.AddRange(new object[] {
            "SQL Server",
            "DB2"});
            this.toolStripCPNToutDBabnm.Name = "toolStripCPNToutDBabnm";
            this.toolStripCPNToutDBabnm.Size = new System.Drawing.Size(100, 23);
            this.toolStripCPNToutDBabnm.Text = "SQL Server";
            // 
            // toolStripCPNToutDBcloc
            // 
            this.toolStripCPNToutDBcloc.Items.AddRange(new object[] {
            "[gateway CS]",
            "[kronos CS]"});
            this.toolStripCPNToutDBcloc.Name = "toolStripCPNToutDBcloc";
            this.toolStripCPNToutDBcloc.Size = new System.Drawing.Size(200, 23);
            this.toolStripCPNToutDBcloc.ToolTipText = "Select database connection string";
            // 
            // toolStripCPNToutDBdscr
            // 
            this.toolStripCPNToutDBdscr.Name = "toolStripCPNToutDBdscr";
            this.toolStripCPNToutDBdscr.Size = new System.Drawing.Size(200, 23);
            this.toolStripCPNToutDBdscr.ToolTipText = "SQL Query - Double Click to View";
            this.toolStripCPNToutDBdscr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripCPNToutDBdscr_KeyPress);
            this.toolStripCPNToutDBdscr.DoubleClick += new System.EventHandler(this.toolStripCPNToutDBdscr_DoubleClick);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripCPNToutDBsave
            // 
            this.toolStripCPNToutDBsave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCPNToutDBsave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCPNToutDBsave.Image")));
            this.toolStripCPNToutDBsave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCPNToutDBsave.Name = "toolStripCPNToutDBsave";
            this.toolStripCPNToutDBsave.Size = new System.Drawing.Size(23, 20);
            this.toolStripCPNToutDBsave.Text = "&Save";
            this.toolStripCPNToutDBsave.ToolTipText = "Save Connection Point";
            // 
            // toolStripCPNTinDB
            // 
            this.toolStripCPNTinDB.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripCPNTinDB.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel13,
            this.toolStripCPNTinDBid,
            this.toolStripSeparator24,
            this.toolStripCPNTinDBcnam,
            this.toolStripCPNTinDBabnm,
            this.toolStripCPNTinDBcloc,
            this.toolStripCPNTinDBdscr,
            this.toolStripSeparator21,
            this.toolStripCPNTinDBfext,
            this.toolStripCPNTinDBsave});
            this.toolStripCPNTinDB.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripCPNTinDB.Location = new System.Drawing.Point(3, 136);
            this.toolStripCPNTinDB.Name = "toolStripCPNTinDB";
            this.toolStripCPNTinDB.Size = new System.Drawing.Size(714, 25);
            this.toolStripCPNTinDB.TabIndex = 20;
            this.toolStripCPNTinDB.Text = "toolStripInboundDBCPNT";
            this.toolStripCPNTinDB.Visible = false;
            this.toolStripCPNTinDB.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripCPNTinDB_ItemClicked);
            // 
            // toolStripLabel13
            // 
            this.toolStripLabel13.AutoSize = false;
            this.toolStripLabel13.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel13.Name = "toolStripLabel13";
            this.toolStripLabel13.Size = new System.Drawing.Size(50, 22);
            this.toolStripLabel13.Text = "In DB:  ";
            this.toolStripLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripCPNTinDBid
            // 
            this.toolStripCPNTinDBid.Name = "toolStripCPNTinDBid";
            this.toolStripCPNTinDBid.Size = new System.Drawing.Size(13, 15);
            this.toolStripCPNTinDBid.Text = "1";
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripCPNTinDBcnam
            // 
            this.toolStripCPNTinDBcnam.Name = "toolStripCPNTinDBcnam";
            this.toolStripCPNTinDBcnam.Size = new System.Drawing.Size(100, 23);
            // 
            // toolStripCPNTinDBabnm
            // 
            this.toolStripCPNTinDBabnm.Items.AddRange(new object[] {
            "SQL Server",
            "DB2"});
            this.toolStripCPNTinDBabnm.Name = "toolStripCPNTinDBabnm";
            this.toolStripCPNTinDBabnm.Size = new System.Drawing.Size(80, 23);
            this.toolStripCPNTinDBabnm.Text = "SQL Server";
            // 
            // toolStripCPNTinDBcloc
            // 
            this.toolStripCPNTinDBcloc.Items.AddRange(new object[] {
            "[gateway CS]",
            "[kronos CS]"});
            this.toolStripCPNTinDBcloc.Name = "toolStripCPNTinDBcloc";
            this.toolStripCPNTinDBcloc.Size = new System.Drawing.Size(150, 23);
            this.toolStripCPNTinDBcloc.ToolTipText = "Select database connection string";
            // 
            // toolStripCPNTinDBdscr
            // 
            this.toolStripCPNTinDBdscr.AcceptsReturn = true;
            this.toolStripCPNTinDBdscr.Name = "toolStripCPNTinDBdscr";
            this.toolStripCPNTinDBdscr.Size = new System.Drawing.Size(175, 23);
            this.toolStripCPNTinDBdscr.Text = "SELECT * FROM ...";
            this.toolStripCPNTinDBdscr.ToolTipText = "SQL Query - Double Click to View";
            this.toolStripCPNTinDBdscr.Leave += new System.EventHandler(this.toolStripCPNTinDBdscr_Leave);
            this.toolStripCPNTinDBdscr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripCPNTinDBdscr_KeyPress);
            this.toolStripCPNTinDBdscr.DoubleClick += new System.EventHandler(this.toolStripCPNTinDBdscr_DoubleClick);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripCPNTinDBfext
            // 
            this.toolStripCPNTinDBfext.DropDownWidth = 200;
            this.toolStripCPNTinDBfext.Items.AddRange(new object[] {
            "MMddyyyy-HHmmss",
            "yyyyMMdd-HHmmss",
            "\'SENT @ \' yyyyMMdd-HHmmss",
            "PSID",
            "\'PRCS_DSCR @ \' yyyyMMdd-HHmmss"});
            this.toolStripCPNTinDBfext.Name = "toolStripCPNTinDBfext";
            this.toolStripCPNTinDBfext.Size = new System.Drawing.Size(100, 23);
            this.toolStripCPNTinDBfext.ToolTipText = "Value to be set in inbound table GWSTAT field for processed records.  Must have a" +
    " GWID and GWSTAT field in the inbound table";
            // 
            // toolStripCPNTinDBsave
            // 
            this.toolStripCPNTinDBsave.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripCPNTinDBsave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCPNTinDBsave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCPNTinDBsave.Image")));
            this.toolStripCPNTinDBsave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCPNTinDBsave.Name = "toolStripCPNTinDBsave";
            this.toolStripCPNTinDBsave.Size = new System.Drawing.Size(23, 20);
            this.toolStripCPNTinDBsave.Text = "&Save";
            this.toolStripCPNTinDBsave.ToolTipText = "Save Connection Point";
            // 
            // toolStripMap
            // 
            this.toolStripMap.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripMap.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel7,
            this.toolStripTextBoxTRNS_ID,
            this.toolStripSeparator3,
            this.toolStripTRNS_TNAM,
            this.toolStripSeparator8,
            this.toolStripLabel14,
            this.toolStripTRNS_CNIN,
            this.toolStripSeparator13,
            this.toolStripLabel15,
            this.toolStripTRNS_CNOT,
            this.toolStripSeparator17,
            this.toolStripSeparator18,
            this.ToolStripButtonMAPSave});
            this.toolStripMap.Location = new System.Drawing.Point(2, 102);
            this.toolStripMap.Name = "toolStripMap";
            this.toolStripMap.Size = new System.Drawing.Size(746, 25);
            this.toolStripMap.TabIndex = 13;
            this.toolStripMap.Text = "toolStrip3";
            this.toolStripMap.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripMap_ItemClicked);
            // 
            // toolStripLabel7
            // 
            this.toolStripLabel7.AutoSize = false;
            this.toolStripLabel7.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel7.Name = "toolStripLabel7";
            this.toolStripLabel7.Size = new System.Drawing.Size(50, 22);
            this.toolStripLabel7.Text = "Map:";
            this.toolStripLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripTextBoxTRNS_ID
            // 
            this.toolStripTextBoxTRNS_ID.Name = "toolStripTextBoxTRNS_ID";
            this.toolStripTextBoxTRNS_ID.Size = new System.Drawing.Size(13, 22);
            this.toolStripTextBoxTRNS_ID.Text = "1";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripTRNS_TNAM
            // 
            this.toolStripTRNS_TNAM.Name = "toolStripTRNS_TNAM";
            this.toolStripTRNS_TNAM.Size = new System.Drawing.Size(150, 25);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel14
            // 
            this.toolStripLabel14.Name = "toolStripLabel14";
            this.toolStripLabel14.Size = new System.Drawing.Size(38, 22);
            this.toolStripLabel14.Text = "From:";
            // 
            // toolStripTRNS_CNIN
            // 
            this.toolStripTRNS_CNIN.Name = "toolStripTRNS_CNIN";
            this.toolStripTRNS_CNIN.Size = new System.Drawing.Size(200, 25);
            this.toolStripTRNS_CNIN.TextChanged += new System.EventHandler(this.toolStripTRNS_CNIN_TextChanged);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel15
            // 
            this.toolStripLabel15.Name = "toolStripLabel15";
            this.toolStripLabel15.Size = new System.Drawing.Size(24, 22);
            this.toolStripLabel15.Text = "To:";
            // 
            // toolStripTRNS_CNOT
            // 
            this.toolStripTRNS_CNOT.Name = "toolStripTRNS_CNOT";
            this.toolStripTRNS_CNOT.Size = new System.Drawing.Size(200, 25);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(6, 25);
            // 
            // ToolStripButtonMAPSave
            // 
            this.ToolStripButtonMAPSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripButtonMAPSave.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButtonMAPSave.Image")));
            this.ToolStripButtonMAPSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonMAPSave.Name = "ToolStripButtonMAPSave";
            this.ToolStripButtonMAPSave.Size = new System.Drawing.Size(23, 22);
            this.ToolStripButtonMAPSave.Text = "&Save";
            // 
            // toolStripProcess
            // 
            this.toolStripProcess.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel6,
            this.toolStripProcessID,
            this.toolStripSeparator11,
            this.toolStripTextBoxProcessDSCR,
            this.toolStripSeparator10,
            this.toolStripComboBoxPTYP,
            this.toolStripSeparator9,
            this.toolStripLabel8,
            this.toolStripTextBoxProcessRSLT,
            this.toolStripSeparator19,
            this.toolStripProcessToggleButton,
            this.toolStripProcessGWID});
            this.toolStripProcess.Location = new System.Drawing.Point(0, 0);
            this.toolStripProcess.Name = "toolStripProcess";
            this.toolStripProcess.Size = new System.Drawing.Size(771, 25);
            this.toolStripProcess.TabIndex = 11;
            this.toolStripProcess.Text = "toolStrip5";
            this.toolStripProcess.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripProcess_ItemClicked);
            // 
            // toolStripLabel6
            // 
            this.toolStripLabel6.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel6.Name = "toolStripLabel6";
            this.toolStripLabel6.Size = new System.Drawing.Size(52, 22);
            this.toolStripLabel6.Text = "Process:";
            // 
            // toolStripProcessID
            // 
            this.toolStripProcessID.Name = "toolStripProcessID";
            this.toolStripProcessID.Size = new System.Drawing.Size(13, 22);
            this.toolStripProcessID.Text = "1";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripTextBoxProcessDSCR
            // 
            this.toolStripTextBoxProcessDSCR.Enabled = false;
            this.toolStripTextBoxProcessDSCR.Name = "toolStripTextBoxProcessDSCR";
            this.toolStripTextBoxProcessDSCR.Size = new System.Drawing.Size(250, 25);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripComboBoxPTYP
            // 
            this.toolStripComboBoxPTYP.AutoCompleteCustomSource.AddRange(new string[] {
            "Script",
            "Translation Map",
            "SAP PP Module",
            "SAP PM Module",
            "SAP CATS Module",
            "Kronos Clock Collect Module"});
            this.toolStripComboBoxPTYP.DropDownWidth = 150;
            this.toolStripComboBoxPTYP.Enabled = false;
            this.toolStripComboBoxPTYP.Items.AddRange(new object[] {
            "Seconds",
            "Minutes",
            "Hours",
            "Days",
            "Weeks"});
            this.toolStripComboBoxPTYP.Name = "toolStripComboBoxPTYP";
            this.toolStripComboBoxPTYP.Size = new System.Drawing.Size(125, 25);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel8
            // 
            this.toolStripLabel8.Name = "toolStripLabel8";
            this.toolStripLabel8.Size = new System.Drawing.Size(42, 22);
            this.toolStripLabel8.Text = "Result:";
            // 
            // toolStripTextBoxProcessRSLT
            // 
            this.toolStripTextBoxProcessRSLT.Name = "toolStripTextBoxProcessRSLT";
            this.toolStripTextBoxProcessRSLT.Size = new System.Drawing.Size(35, 25);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripProcessToggleButton
            // 
            this.toolStripProcessToggleButton.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripProcessToggleButton.CheckOnClick = true;
            this.toolStripProcessToggleButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripProcessToggleButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripProcessToggleButton.Image")));
            this.toolStripProcessToggleButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripProcessToggleButton.Name = "toolStripProcessToggleButton";
            this.toolStripProcessToggleButton.Size = new System.Drawing.Size(56, 22);
            this.toolStripProcessToggleButton.Text = "Disabled";
            // 
            // toolStripProcessGWID
            // 
            this.toolStripProcessGWID.Name = "toolStripProcessGWID";
            this.toolStripProcessGWID.Size = new System.Drawing.Size(0, 22);
            this.toolStripProcessGWID.Visible = false;
            // 
            // toolStripTimer
            // 
            this.toolStripTimer.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripTimer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel10,
            this.toolStripSeparator14,
            this.toolStripTimerToggleButton,
            this.toolStripSeparator15,
            this.toolStripTextBoxDSCR,
            this.toolStripTextBoxTVAL,
            this.toolStripComboBoxTIVL,
            this.toolStripLabel11,
            this.toolStripTextBoxThread,
            this.toolStripButtonTIMRSave,
            this.toolStripSeparator16,
            this.toolStripTextBoxNextRun,
            this.toolStripButtonRunNow,
            this.toolStripButtonTIMRDelete,
            this.toolStripSeparator20,
            this.toolStripLabel9,
            this.toolStripLabelRecordsInPend,
            this.toolStripButtonClearPEND});
            this.toolStripTimer.Location = new System.Drawing.Point(0, 25);
            this.toolStripTimer.Name = "toolStripTimer";
            this.toolStripTimer.Size = new System.Drawing.Size(778, 25);
            this.toolStripTimer.TabIndex = 10;
            this.toolStripTimer.Text = "toolStrip5";
            this.toolStripTimer.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripTimer_ItemClicked);
            // 
            // toolStripLabel10
            // 
            this.toolStripLabel10.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel10.Name = "toolStripLabel10";
            this.toolStripLabel10.Size = new System.Drawing.Size(43, 22);
            this.toolStripLabel10.Text = "Timer:";
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripTimerToggleButton
            // 
            this.toolStripTimerToggleButton.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripTimerToggleButton.CheckOnClick = true;
            this.toolStripTimerToggleButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripTimerToggleButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripTimerToggleButton.Image")));
            this.toolStripTimerToggleButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripTimerToggleButton.Name = "toolStripTimerToggleButton";
            this.toolStripTimerToggleButton.Size = new System.Drawing.Size(56, 22);
            this.toolStripTimerToggleButton.Text = "Disabled";
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripTextBoxDSCR
            // 
            this.toolStripTextBoxDSCR.Name = "toolStripTextBoxDSCR";
            this.toolStripTextBoxDSCR.Size = new System.Drawing.Size(125, 25);
            // 
            // toolStripTextBoxTVAL
            // 
            this.toolStripTextBoxTVAL.Name = "toolStripTextBoxTVAL";
            this.toolStripTextBoxTVAL.Size = new System.Drawing.Size(30, 25);
            // 
            // toolStripComboBoxTIVL
            // 
            this.toolStripComboBoxTIVL.DropDownWidth = 150;
            this.toolStripComboBoxTIVL.Items.AddRange(new object[] {
            "Seconds",
            "Minutes",
            "Hours",
            "Days",
            "Weeks"});
            this.toolStripComboBoxTIVL.Name = "toolStripComboBoxTIVL";
            this.toolStripComboBoxTIVL.Size = new System.Drawing.Size(75, 25);
            // 
            // toolStripLabel11
            // 
            this.toolStripLabel11.Name = "toolStripLabel11";
            this.toolStripLabel11.Size = new System.Drawing.Size(47, 22);
            this.toolStripLabel11.Text = "Thread:";
            // 
            // toolStripTextBoxThread
            // 
            this.toolStripTextBoxThread.Name = "toolStripTextBoxThread";
            this.toolStripTextBoxThread.Size = new System.Drawing.Size(15, 25);
            // 
            // toolStripButtonTIMRSave
            // 
            this.toolStripButtonTIMRSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTIMRSave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTIMRSave.Image")));
            this.toolStripButtonTIMRSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTIMRSave.Name = "toolStripButtonTIMRSave";
            this.toolStripButtonTIMRSave.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTIMRSave.Text = "&Save";
            this.toolStripButtonTIMRSave.ToolTipText = "Save Timer Settings";
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripTextBoxNextRun
            // 
            this.toolStripTextBoxNextRun.Name = "toolStripTextBoxNextRun";
            this.toolStripTextBoxNextRun.Size = new System.Drawing.Size(90, 25);
            this.toolStripTextBoxNextRun.ToolTipText = "Date and time of next timer trigger event";
            // 
            // toolStripButtonRunNow
            // 
            this.toolStripButtonRunNow.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripButtonRunNow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonRunNow.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRunNow.Image")));
            this.toolStripButtonRunNow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRunNow.Name = "toolStripButtonRunNow";
            this.toolStripButtonRunNow.Size = new System.Drawing.Size(60, 22);
            this.toolStripButtonRunNow.Text = "Run Now";
            // 
            // toolStripButtonTIMRDelete
            // 
            this.toolStripButtonTIMRDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonTIMRDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTIMRDelete.Image")));
            this.toolStripButtonTIMRDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTIMRDelete.Name = "toolStripButtonTIMRDelete";
            this.toolStripButtonTIMRDelete.Size = new System.Drawing.Size(44, 22);
            this.toolStripButtonTIMRDelete.Text = "Delete";
            this.toolStripButtonTIMRDelete.ToolTipText = "Delete this timer record";
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel9
            // 
            this.toolStripLabel9.Name = "toolStripLabel9";
            this.toolStripLabel9.Size = new System.Drawing.Size(54, 22);
            this.toolStripLabel9.Text = "Pending:";
            // 
            // toolStripLabelRecordsInPend
            // 
            this.toolStripLabelRecordsInPend.Name = "toolStripLabelRecordsInPend";
            this.toolStripLabelRecordsInPend.Size = new System.Drawing.Size(30, 25);
            // 
            // toolStripButtonClearPEND
            // 
            this.toolStripButtonClearPEND.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonClearPEND.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonClearPEND.Image")));
            this.toolStripButtonClearPEND.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonClearPEND.Name = "toolStripButtonClearPEND";
            this.toolStripButtonClearPEND.Size = new System.Drawing.Size(38, 22);
            this.toolStripButtonClearPEND.Text = "Clear";
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(this.buttonStopAll);
            tabPage2.Controls.Add(this.label50);
            tabPage2.Controls.Add(this.dataGridViewPEND);
            tabPage2.Controls.Add(this.buttonRefreshTimerPage);
            tabPage2.Controls.Add(this.label49);
            tabPage2.Controls.Add(this.label48);
            tabPage2.Controls.Add(this.dataGridViewTHRD);
            tabPage2.Controls.Add(this.dataGridViewTIMR);
            HelpProviderHG.SetHelpKeyword(this.tabPage2, "Form1.htm#tabPage2_4");
            HelpProviderHG.SetHelpNavigator(this.tabPage2, System.Windows.Forms.HelpNavigator.Topic);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(2);
            HelpProviderHG.SetShowHelp(this.tabPage2, true);
            this.tabPage2.Size = new System.Drawing.Size(819, 661);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Timers";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Enter += new System.EventHandler(this.tabPage2_Enter);
            //
            // buttonStopAll
            //
            this.buttonStopAll.BackColor = System.Drawing.Color.Red;
            this.buttonStopAll.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonStopAll.FlatAppearance.BorderSize = 2;
            this.buttonStopAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStopAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStopAll.ForeColor = System.Drawing.Color.White;
            this.buttonStopAll.Location = new System.Drawing.Point(638, 3);
            this.buttonStopAll.Name = "buttonStopAll";
            this.buttonStopAll.Size = new System.Drawing.Size(109, 40);
            this.buttonStopAll.TabIndex = 88;
            this.buttonStopAll.Text = "Stop Timers Clear Pending";
            this.buttonStopAll.UseVisualStyleBackColor = false;
            this.buttonStopAll.Click += new System.EventHandler(this.buttonStopAll_Click);
            //
            // label50
            //
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.Location = new System.Drawing.Point(7, 439);
            this.label50.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(115, 13);
            this.label50.TabIndex = 87;
            this.label50.Text = "Pending Processes";
            //
            // dataGridViewPEND
            //
            this.dataGridViewPEND.AllowUserToAddRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPEND.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewPEND.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPEND.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PEND_PRID,
            this.PEND_DSCR,
            this.PEND_THRD,
            this.PEND_RUNG,
            this.PEND_PSID,
            this.PEND_ADTM,
            this.PEND_PID,
            this.PEND_DELETE,
            this.PEND_ID});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewPEND.DefaultCellStyle = dataGridViewCellStyle2;
            HelpProviderHG.SetHelpKeyword(this.dataGridViewPEND, "Form1.htm#dataGridViewTIMR");
            HelpProviderHG.SetHelpNavigator(this.dataGridViewPEND, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewPEND.Location = new System.Drawing.Point(4, 455);
            this.dataGridViewPEND.Name = "dataGridViewPEND";
            HelpProviderHG.SetShowHelp(this.dataGridViewPEND, true);
            this.dataGridViewPEND.Size = new System.Drawing.Size(811, 153);
            this.dataGridViewPEND.TabIndex = 86;
            this.dataGridViewPEND.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPEND_CellContentClick);
            //
            // PEND_PRID
            //
            this.PEND_PRID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.PEND_PRID.DefaultCellStyle = dataGridViewCellStyle3;
            this.PEND_PRID.HeaderText = "Process ID";
            this.PEND_PRID.Name = "PEND_PRID";
            this.PEND_PRID.Width = 84;
            //
            // PEND_DSCR
            //
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Silver;
            this.PEND_DSCR.DefaultCellStyle = dataGridViewCellStyle4;
            this.PEND_DSCR.HeaderText = "Description";
            this.PEND_DSCR.Name = "PEND_DSCR";
            this.PEND_DSCR.Width = 125;
            //
            // PEND_THRD
            //
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Silver;
            this.PEND_THRD.DefaultCellStyle = dataGridViewCellStyle5;
            this.PEND_THRD.HeaderText = "Thread";
            this.PEND_THRD.Name = "PEND_THRD";
            this.PEND_THRD.Width = 50;
            //
            // PEND_RUNG
            //
            this.PEND_RUNG.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.PEND_RUNG.DefaultCellStyle = dataGridViewCellStyle6;
            this.PEND_RUNG.HeaderText = "Status";
            this.PEND_RUNG.Name = "PEND_RUNG";
            this.PEND_RUNG.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PEND_RUNG.Width = 62;
            //
            // PEND_PSID
            //
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.Silver;
            this.PEND_PSID.DefaultCellStyle = dataGridViewCellStyle7;
            this.PEND_PSID.HeaderText = "PSID";
            this.PEND_PSID.Name = "PEND_PSID";
            //
            // PEND_ADTM
            //
            this.PEND_ADTM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.PEND_ADTM.DefaultCellStyle = dataGridViewCellStyle8;
            this.PEND_ADTM.HeaderText = "Queue Time";
            this.PEND_ADTM.Name = "PEND_ADTM";
            this.PEND_ADTM.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PEND_ADTM.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PEND_ADTM.Width = 71;
            //
            // PEND_PID
            //
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.Silver;
            this.PEND_PID.DefaultCellStyle = dataGridViewCellStyle9;
            this.PEND_PID.HeaderText = "Windows PID";
            this.PEND_PID.Name = "PEND_PID";
            //
            // PEND_DELETE
            //
            this.PEND_DELETE.HeaderText = "";
            this.PEND_DELETE.Name = "PEND_DELETE";
            this.PEND_DELETE.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PEND_DELETE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.PEND_DELETE.Text = "Delete";
            this.PEND_DELETE.UseColumnTextForButtonValue = true;
            this.PEND_DELETE.Width = 50;
            //
            // PEND_ID (hidden)
            //
            this.PEND_ID.HeaderText = "";
            this.PEND_ID.Name = "PEND_ID";
            this.PEND_ID.Visible = false;
            //
            // buttonRefreshTimerPage
            //
            this.buttonRefreshTimerPage.Location = new System.Drawing.Point(451, 20);
            this.buttonRefreshTimerPage.Name = "buttonRefreshTimerPage";
            this.buttonRefreshTimerPage.Size = new System.Drawing.Size(75, 23);
            this.buttonRefreshTimerPage.TabIndex = 85;
            this.buttonRefreshTimerPage.Text = "Refresh";
            this.buttonRefreshTimerPage.UseVisualStyleBackColor = true;
            this.buttonRefreshTimerPage.Click += new System.EventHandler(this.buttonRefreshTimerPage_Click);
            //
            // label49
            //
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.Location = new System.Drawing.Point(7, 254);
            this.label49.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(102, 13);
            this.label49.TabIndex = 84;
            this.label49.Text = "Process Threads";
            //
            // label48
            //
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.Location = new System.Drawing.Point(7, 33);
            this.label48.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(93, 13);
            this.label48.TabIndex = 83;
            this.label48.Text = "Process Timers";
            //
            // dataGridViewTHRD
            //
            this.dataGridViewTHRD.AllowUserToAddRows = false;
            this.dataGridViewTHRD.AllowUserToDeleteRows = false;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTHRD.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTHRD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTHRD.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.THRD_THRD,
            this.THRD_ACTV,
            this.THRD_DSCR,
            this.THRD_RUNG,
            this.THRDSave,
            this.THRD_PEND_Clear,
            this.THRD_PRID,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewButtonColumn1,
            this.StartTime});
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTHRD.DefaultCellStyle = dataGridViewCellStyle11;
            HelpProviderHG.SetHelpKeyword(this.dataGridViewTHRD, "Form1.htm#dataGridViewTIMR");
            HelpProviderHG.SetHelpNavigator(this.dataGridViewTHRD, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewTHRD.Location = new System.Drawing.Point(4, 270);
            this.dataGridViewTHRD.Name = "dataGridViewTHRD";
            HelpProviderHG.SetShowHelp(this.dataGridViewTHRD, true);
            this.dataGridViewTHRD.Size = new System.Drawing.Size(811, 157);
            this.dataGridViewTHRD.TabIndex = 82;
            this.dataGridViewTHRD.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTHRD_CellContentClick);
            //
            // THRD_THRD
            //
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.Silver;
            this.THRD_THRD.DefaultCellStyle = dataGridViewCellStyle12;
            this.THRD_THRD.HeaderText = "Thread";
            this.THRD_THRD.Name = "THRD_THRD";
            this.THRD_THRD.ReadOnly = true;
            this.THRD_THRD.Width = 50;
            //
            // THRD_ACTV
            //
            this.THRD_ACTV.FalseValue = "0";
            this.THRD_ACTV.HeaderText = "Active";
            this.THRD_ACTV.Name = "THRD_ACTV";
            this.THRD_ACTV.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.THRD_ACTV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.THRD_ACTV.TrueValue = "1";
            this.THRD_ACTV.Width = 50;
            //
            // THRD_DSCR
            //
            this.THRD_DSCR.HeaderText = "Description";
            this.THRD_DSCR.Name = "THRD_DSCR";
            this.THRD_DSCR.Width = 125;
            //
            // THRD_RUNG
            //
            this.THRD_RUNG.HeaderText = "Running";
            this.THRD_RUNG.Name = "THRD_RUNG";
            this.THRD_RUNG.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.THRD_RUNG.Width = 50;
            //
            // THRDSave
            //
            this.THRDSave.HeaderText = "";
            this.THRDSave.Name = "THRDSave";
            this.THRDSave.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.THRDSave.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.THRDSave.Text = "Save";
            this.THRDSave.UseColumnTextForButtonValue = true;
            this.THRDSave.Width = 50;
            //
            // THRD_PEND_Clear
            //
            this.THRD_PEND_Clear.HeaderText = "";
            this.THRD_PEND_Clear.Name = "THRD_PEND_Clear";
            this.THRD_PEND_Clear.Text = "Clear Pend";
            this.THRD_PEND_Clear.UseColumnTextForButtonValue = true;
            this.THRD_PEND_Clear.Width = 75;
            //
            // THRD_PRID
            //
            this.THRD_PRID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.THRD_PRID.DefaultCellStyle = dataGridViewCellStyle13;
            this.THRD_PRID.HeaderText = "Process ID";
            this.THRD_PRID.Name = "THRD_PRID";
            this.THRD_PRID.Width = 84;
            //
            // dataGridViewTextBoxColumn9
            //
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.Silver;
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewTextBoxColumn9.HeaderText = "Windows PID";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            //
            // dataGridViewButtonColumn1
            //
            this.dataGridViewButtonColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewButtonColumn1.DefaultCellStyle = dataGridViewCellStyle15;
            this.dataGridViewButtonColumn1.HeaderText = "Start Time";
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.ReadOnly = true;
            this.dataGridViewButtonColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewButtonColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewButtonColumn1.Width = 61;
            //
            // StartTime (PSID column in THRD grid)
            //
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.Silver;
            this.StartTime.DefaultCellStyle = dataGridViewCellStyle16;
            this.StartTime.HeaderText = "PSID";
            this.StartTime.Name = "StartTime";
            this.StartTime.ReadOnly = true;
            //
            // dataGridViewTIMR
            //
            this.dataGridViewTIMR.AllowUserToAddRows = false;
        }
    }
}
