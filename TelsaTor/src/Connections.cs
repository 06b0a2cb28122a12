/*
 * Shows per-user server entries, kept as registry subkeys, in an editable grid and writes edits
 * back. The constructor builds the controls and then loads the grid from the registry, creating a
 * default Local entry if the Servers key does not exist yet. The grid is the only working copy.
 * Refresh reloads it and discards edits, Save writes each row through ModifyRegistry, and the
 * Delete item removes a subkey and reloads. A right-click selects the row under the cursor on
 * mouse down and opens the menu on mouse up, and the Copy and Encrypt Password items change only
 * the grid until Save.
 */
namespace TelsaTor
{
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Utility.ModifyRegistry;

    /// <summary>
    /// Settings window listing the watched database servers, one registry subkey per row.
    /// </summary>
    public class Connections : Form
    {
        /// <summary>
        /// Holds the context menu, which is created with this container and so is disposed with it
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.DataGridView dataGridView4;
        /// <summary>
        /// The six columns are added to the grid in the order declared here, so Host is cell 0,
        /// StatusCheck 1, ConnectionString 2, Folder 3, Client 4 and Autostart 5. Every handler
        /// reads cells by these indexes, so reordering the columns would misplace values.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Host;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConnectionString;
        private System.Windows.Forms.DataGridViewTextBoxColumn Folder;
        private System.Windows.Forms.DataGridViewTextBoxColumn Client;
        private System.Windows.Forms.DataGridViewTextBoxColumn Autostart;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripServerList;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStripMenuItem encryptPasswordToolStripMenuItem;

        public Connections()
        {
            // InitializeComponent must run first because it creates the grid that getServers
            // fills.
            this.InitializeComponent();
            this.getServers();
        }

        /// <summary>
        /// Refresh button: reloading replaces every row with the registry contents, so edits not
        /// yet saved are lost.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            this.getServers();
        }
        private void getServers()
        {
            // Clearing first keeps a refresh from adding the rows twice.
            this.dataGridView4.Rows.Clear();
            // Servers are kept per user, under HKEY_CURRENT_USER.
            RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
            RegistryKey serversKey = currentUser.OpenSubKey(@"SOFTWARE\obnolix\PDCGateway\Monitor\Servers", true);
            // On first run a Local default entry is created, with AUTOSTART 0, STATUSCHECK 0 and
            // CLIENT 100.
            if (serversKey == null)
            {
                // CreateSubKey also creates any missing parent keys, so Servers and Local appear
                // in one call.
                RegistryKey newkey = currentUser.CreateSubKey(@"SOFTWARE\obnolix\PDCGateway\Monitor\Servers\Local");
                newkey.SetValue("AUTOSTART", "0");
                newkey.SetValue("CLIENT", "100");
                newkey.SetValue("CSTRING", "Data Source=(local);Initial Catalog=PDCGateway;User ID=obnolix;Password=PASSWORD_PLACEHOLDER;MultipleActiveResultSets=True");
                newkey.SetValue("FOLDER", @"C:\obnolix");
                newkey.SetValue("STATUSCHECK", "0");
                // The key was null before the defaults were written, so it is reopened so that the
                // loop lists the new Local entry.
                serversKey = currentUser.OpenSubKey(@"SOFTWARE\obnolix\PDCGateway\Monitor\Servers", true);
            }
            // Each subkey name becomes the Host cell. Save turns backslashes into dashes, so a
            // host entered as SQL01\INST reappears here as SQL01-INST after saving and refreshing.
            foreach (var name in serversKey.GetSubKeyNames())
            {
                // A server subkey may lack some of the five values. A missing value is read as
                // an empty string.
                string connectionString = serversKey.OpenSubKey(name).GetValue("CSTRING", "").ToString();
                string folder = serversKey.OpenSubKey(name).GetValue("FOLDER", "").ToString();
                string client = serversKey.OpenSubKey(name).GetValue("CLIENT", "").ToString();
                string statusCheck = serversKey.OpenSubKey(name).GetValue("STATUSCHECK", "").ToString();
                string autostart = serversKey.OpenSubKey(name).GetValue("AUTOSTART", "").ToString();
                // The array order must match the grid columns: Host, StatusCheck,
                // ConnectionString, Folder, Client, Autostart.
                this.dataGridView4.Rows.Add(new object[] { name, statusCheck, connectionString, folder, client, autostart });
            }

        }
        /// <summary>
        /// Writes every grid row through ModifyRegistry, with the current-user hive as base.
        /// Nothing here deletes a subkey, so a Host renamed in its cell is saved as a new entry
        /// next to the old one. Only the Delete menu item removes an entry.
        /// </summary>
        private void updateServers()
        {
            ModifyRegistry modyfyreg = new ModifyRegistry();
            modyfyreg.BaseRegistryKey = Microsoft.Win32.Registry.CurrentUser;
            for (int i = 0; i < this.dataGridView4.Rows.Count; i++)
            {
                // Rows without a Host, including the grid's empty new row, are skipped. A null
                // cell writes nothing, so the value already in the registry stays. Other values
                // are trimmed.
                if (this.dataGridView4.Rows[i].Cells[0].Value != null)
                {
                    // A backslash in a subkey name would be read as a path separator and create
                    // nested keys, so "SQL01\INST" is saved as the single subkey "SQL01-INST".
                    string serverName = this.dataGridView4.Rows[i].Cells[0].Value.ToString().Replace(@"\", @"-");
                    modyfyreg.WriteNewKey(@"SERVERS", serverName, "");
                    if (this.dataGridView4.Rows[i].Cells[2].Value != null)
                    {
                        string connection = this.dataGridView4.Rows[i].Cells[2].Value.ToString().Trim();
                        modyfyreg.WriteNewKey(@"SERVERS\" + serverName, "CSTRING", connection);
                    }
                    if (this.dataGridView4.Rows[i].Cells[3].Value != null)
                    {
                        string folder = this.dataGridView4.Rows[i].Cells[3].Value.ToString().Trim();
                        modyfyreg.WriteNewKey(@"SERVERS\" + serverName, "FOLDER", folder);
                    }
                    if (this.dataGridView4.Rows[i].Cells[1].Value != null)
                    {
                        string statusCheck = this.dataGridView4.Rows[i].Cells[1].Value.ToString().Trim();
                        modyfyreg.WriteNewKey(@"SERVERS\" + serverName, "STATUSCHECK", statusCheck);
                    }
                    if (this.dataGridView4.Rows[i].Cells[4].Value != null)
                    {
                        string client = this.dataGridView4.Rows[i].Cells[4].Value.ToString().Trim();
                        modyfyreg.WriteNewKey(@"SERVERS\" + serverName, "CLIENT", client);
                    }
                    if (this.dataGridView4.Rows[i].Cells[5].Value != null)
                    {
                        string autostart = this.dataGridView4.Rows[i].Cells[5].Value.ToString().Trim();
                        modyfyreg.WriteNewKey(@"SERVERS\" + serverName, "AUTOSTART", autostart);                        
                    }
                }
            }
        }
        /// <summary>
        /// Save button: it writes the grid without reloading it, so a displayed Host keeps any
        /// backslash until the next Refresh.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            this.updateServers();
        }

        private void Connections_Resize(object sender, EventArgs e)
        {
            // This keeps the grid 45 pixels narrower than the form, matching the starting layout:
            // 811 wide, with the grid at x 19 and 781 wide.
            this.dataGridView4.Width = this.Width - 45;
        }

        private void dataGridView4_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Selecting the row on mouse down makes a right-click act on the row under the
                // cursor, since the menu handlers use the first selected row. Outside the rows
                // RowIndex is -1, the indexer throws, and the empty catch leaves the selection
                // cleared.
                DataGridView.HitTestInfo hitTest = this.dataGridView4.HitTest(e.X, e.Y);
                this.dataGridView4.ClearSelection();
                this.dataGridView4.Rows[hitTest.RowIndex].Selected = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The menu is opened here on the right-button release rather than through the grid's
        /// ContextMenuStrip property. It also opens over empty space, where MouseDown left no row
        /// selected, and then each menu handler returns early because GetFirstRow gives -1.
        /// </summary>
        private void dataGridView4_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.contextMenuStripServerList.Show(this.dataGridView4, e.X, e.Y);
            }
        }

        /// <summary>
        /// Removes the selected server's entry after a Yes/No confirmation. Answering No leaves
        /// both the registry and the grid untouched.
        /// </summary>
        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // GetFirstRow returns -1 when no row is selected, which the check below turns into an
            // early return.
            int rowIndex = dataGridView4.Rows.GetFirstRow(DataGridViewElementStates.Selected);
            // A null Host means the row was never filled, so there is nothing to remove.
            if (rowIndex < 0 || this.dataGridView4.Rows[rowIndex].Cells[0].Value == null)
            {
                return;
            }
            string serverName = this.dataGridView4.Rows[rowIndex].Cells[0].Value.ToString();
            
                string message = "Are you sure you want to remove this server from the server list?";
                string caption = "PDC Gateway Server";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result;

                // Displays the MessageBox.

                result = MessageBox.Show(message, caption, buttons);

                if (result == DialogResult.Yes)
                {
                    ModifyRegistry modyfyreg = new ModifyRegistry();

                    modyfyreg.DeleteKeyFromSubKey(@"SERVERS", serverName);
                    // Reloading clears the grid, so unsaved edits in other rows are lost.
                    this.getServers();
                }
        }

        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int rowIndex = dataGridView4.Rows.GetFirstRow(DataGridViewElementStates.Selected);
            string serverName = this.dataGridView4.Rows[rowIndex].Cells[0].Value.ToString();
        }

        /// <summary>
        /// Duplicates the selected row in the grid only. The copy reaches the registry when Save is
        /// clicked.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int rowIndex = dataGridView4.Rows.GetFirstRow(DataGridViewElementStates.Selected);
            // The grid's empty new row has no values to copy.
            if (rowIndex < 0 || this.dataGridView4.Rows[rowIndex].IsNewRow)
            {
                return;
            }
            // The loop below fills every cell from the source row. The " Copy" suffix gives the
            // copy its own subkey name when saved, e.g. "Local" becomes "Local Copy".
            int i = dataGridView4.Rows.AddCopy(rowIndex);
            foreach (DataGridViewCell cell in this.dataGridView4.Rows[i].Cells)
            {
                if (cell.ColumnIndex == 0)
                { 
                    cell.Value = this.dataGridView4.Rows[rowIndex].Cells[cell.ColumnIndex].Value + " Copy";
                }
                else
                {
                    cell.Value = this.dataGridView4.Rows[rowIndex].Cells[cell.ColumnIndex].Value;
                }
            }
        }

        private void contextMenuStripServerList_Opening(object sender, CancelEventArgs e)
        {
           
        }

        /// <summary>
        /// Replaces the plain password in the selected row's connection string with an encrypted,
        /// hex-encoded form wrapped between pipe characters.
        /// </summary>
        private void encryptPasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int rowIndex = dataGridView4.Rows.GetFirstRow(DataGridViewElementStates.Selected);
            if (rowIndex < 0 || this.dataGridView4.Rows[rowIndex].Cells[2].Value == null)
            {
                return;
            }
            string oldConnectionString =  this.dataGridView4.Rows[rowIndex].Cells[2].Value.ToString();
            string newConnectionString = oldConnectionString;
            // Only a segment starting with "Password" is rewritten, e.g. "Password=abc" becomes
            // "Password=|<hex>|". The change stays in the grid until Save is clicked.
            string[] list = oldConnectionString.Split(';');
            foreach (string row in list)
            {
                // The test is case-sensitive, so a segment such as password=abc or Pwd=abc is left
                // unchanged.
                if (row.StartsWith("Password"))
                {
                    // Only the literal text Password= is removed, so for the segment Password=abc
                    // the value encrypted is abc.
                    string password = row.Replace("Password=", "");
                    // The hex form lets the encrypted bytes be kept as plain text in the
                    // connection string.
                    var hexEncryptedPassword = Security.String2Hex(Security.Encrypt(password, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "INIT_VECTOR_0016", 256));
                    // Replace swaps the whole segment text within the full string, keeping the
                    // other segments and their order.
                    newConnectionString = oldConnectionString.Replace(row, "Password=|"+ hexEncryptedPassword+"|");
                }
            }
            this.dataGridView4.Rows[rowIndex].Cells[2].Value = newConnectionString;
        }

        /// <summary>
        /// The container's components, including the context menu, are released only when called
        /// with disposing true rather than from a finalizer. The base form then releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their layout and styles, and hooks up the button, grid, menu
        /// and resize handlers. The grid uses full-row selection, so setting one row's Selected in
        /// MouseDown highlights the whole row that the menu handlers act on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.button3 = new System.Windows.Forms.Button();
            this.dataGridView4 = new System.Windows.Forms.DataGridView();
            this.Host = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StatusCheck = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConnectionString = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Folder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Client = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Autostart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button4 = new System.Windows.Forms.Button();
            this.contextMenuStripServerList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label4 = new System.Windows.Forms.Label();
            this.encryptPasswordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView4)).BeginInit();
            this.contextMenuStripServerList.SuspendLayout();
            this.SuspendLayout();
            // 
            // button3
            // 
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.Location = new System.Drawing.Point(546, 14);
            this.button3.Margin = new System.Windows.Forms.Padding(2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(108, 30);
            this.button3.TabIndex = 36;
            this.button3.Text = "Refresh";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // dataGridView4
            // 
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dataGridView4.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView4.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridView4.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView4.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Host,
            this.StatusCheck,
            this.ConnectionString,
            this.Folder,
            this.Client,
            this.Autostart});
            this.dataGridView4.EnableHeadersVisualStyles = false;
            this.dataGridView4.Location = new System.Drawing.Point(19, 48);
            this.dataGridView4.Margin = new System.Windows.Forms.Padding(2);
            this.dataGridView4.Name = "dataGridView4";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView4.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dataGridView4.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView4.RowTemplate.Height = 24;
            this.dataGridView4.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView4.Size = new System.Drawing.Size(781, 344);
            this.dataGridView4.TabIndex = 35;
            this.dataGridView4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView4_MouseDown);
            this.dataGridView4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView4_MouseUp);
            // 
            // Host
            // 
            this.Host.HeaderText = "Host";
            this.Host.Name = "Host";
            // 
            // StatusCheck
            // 
            this.StatusCheck.DataPropertyName = "StatusCheck";
            this.StatusCheck.FillWeight = 20F;
            this.StatusCheck.HeaderText = "X";
            this.StatusCheck.Name = "StatusCheck";
            this.StatusCheck.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.StatusCheck.Width = 20;
            // 
            // ConnectionString
            // 
            this.ConnectionString.FillWeight = 500F;
            this.ConnectionString.HeaderText = "Connection String";
            this.ConnectionString.Name = "ConnectionString";
            this.ConnectionString.Width = 500;
            // 
            // Folder
            // 
            this.Folder.HeaderText = "Folder";
            this.Folder.Name = "Folder";
            // 
            // Client
            // 
            this.Client.HeaderText = "Client";
            this.Client.Name = "Client";
            // 
            // Autostart
            // 
            this.Autostart.DataPropertyName = "ServerName";
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Autostart.DefaultCellStyle = dataGridViewCellStyle4;
            this.Autostart.HeaderText = "Auto Start";
            this.Autostart.Name = "Autostart";
            // 
            // button4
            // 
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4.Location = new System.Drawing.Point(714, 14);
            this.button4.Margin = new System.Windows.Forms.Padding(2);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(56, 30);
            this.button4.TabIndex = 34;
            this.button4.Text = "Save";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // contextMenuStripServerList
            // 
            this.contextMenuStripServerList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem1,
            this.copyToolStripMenuItem,
            this.encryptPasswordToolStripMenuItem});
            this.contextMenuStripServerList.Name = "contextMenuStripServerList";
            this.contextMenuStripServerList.Size = new System.Drawing.Size(168, 92);
            this.contextMenuStripServerList.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripServerList_Opening);
            // 
            // deleteToolStripMenuItem1
            // 
            this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            this.deleteToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.deleteToolStripMenuItem1.Text = "Delete";
            this.deleteToolStripMenuItem1.Click += new System.EventHandler(this.deleteToolStripMenuItem1_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(16, 23);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(190, 13);
            this.label4.TabIndex = 72;
            this.label4.Text = "PDC Gateway Database Servers";
            // 
            // encryptPasswordToolStripMenuItem
            // 
            this.encryptPasswordToolStripMenuItem.Name = "encryptPasswordToolStripMenuItem";
            this.encryptPasswordToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.encryptPasswordToolStripMenuItem.Text = "Encrypt Password";
            this.encryptPasswordToolStripMenuItem.Click += new System.EventHandler(this.encryptPasswordToolStripMenuItem_Click);
            // 
            // Connections
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(811, 452);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.dataGridView4);
            this.Controls.Add(this.button4);
            this.Name = "Connections";
            this.Text = "Connections";
            this.Resize += new System.EventHandler(this.Connections_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView4)).EndInit();
            this.contextMenuStripServerList.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
