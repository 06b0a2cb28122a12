/*
 * Handles part of the main admin form: editing rows of the SAPD table, filling the TID, outbound
 * IDOC and PDC_GLOB grids, keeping listBox1 in step with PEND through SQL Server query
 * notifications, building the clock tree from CLOCK_GROUPINGS and CLOCKS, and ping checks. Every
 * query uses the connection string in connectionstr, except fillTreeClocks, which uses CString.
 * FillClockTreeGroups and fillTreeClocks share clock counts through label text and stop once
 * clockLicenses is passed. SetSQLDependency and dep_onchange re-register each other after every
 * notification.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Security.Permissions;
using System.Net.NetworkInformation;
using Microsoft.Web.Services3.Messaging;
using System.Web.Services.Protocols;
namespace TelsaTor {
	public partial class Form1 : Form {

		/// <summary>
		/// Rewrites every column of the selected SAPD row, keyed by the ID in the first column of
		/// the bound row; with nothing selected, SelectedItem is null and the handler throws before
		/// any connection opens.
		/// </summary>
		private void btnUpdate_Click(object sender, EventArgs e) {
			string strSQLConnection = connectionstr.Text;
			string selSAPDID = ((DataRowView)listBoxSAPDest.SelectedItem).Row.ItemArray[0].ToString();
			int selID = listBoxSAPDest.SelectedIndex;
			using (SqlConnection conn = new SqlConnection(strSQLConnection)) {
				conn.Open();
				SqlCommand DBCmd6 = new SqlCommand("UPDATE SAPD SET SAPP = @SAPP, SAPU = @SAPU, HOST = @HOST, SYSN = @SYSN, CLNT = @CLNT, LANG = @LANG, SAPD = @SAPD where ID = @ID", conn);
				DBCmd6.Parameters.AddWithValue("@ID", selSAPDID);
				DBCmd6.Parameters.AddWithValue("@SAPD", txtSystemID.Text.Trim());
				DBCmd6.Parameters.AddWithValue("@SAPU", txtSAPUser.Text.Trim());
				// The password is trimmed, encrypted with Security.Encrypt and stored as hex from
				// String2Hex, using the same fixed arguments as btnAddNew_Click so both paths
				// store it alike.
				String strHexPwd = Security.String2Hex(Security.Encrypt(txtSAPPwd.Text.Trim(), "PassPhrasePlaceholder", "SaltPlaceholder", "SHA1", 2, "IVPLACEHOLDER000", 256));
				DBCmd6.Parameters.AddWithValue("@SAPP", strHexPwd);
				DBCmd6.Parameters.AddWithValue("@HOST", txtHost.Text.ToString().Trim());
				DBCmd6.Parameters.AddWithValue("@SYSN", txtSysNo.Text.ToString().Trim());
				DBCmd6.Parameters.AddWithValue("@CLNT", txtClient.Text.ToString().Trim());
				DBCmd6.Parameters.AddWithValue("@LANG", txtLang.Text.ToString().Trim());
				DBCmd6.ExecuteNonQuery();
				FillSAPDest();
			}
			// FillSAPDest rebinds the list, so the selection is put back by position; it lands on
			// the edited row only if the refilled list keeps the same order.
			listBoxSAPDest.SelectedIndex = selID;
		}
		/// <summary>
		/// Deletes the selected row by ID at once, with no confirmation, and then refills the list;
		/// like update, it needs a selected item.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e) {
			string strSQLConnection = connectionstr.Text;
			string selSAPDID = ((DataRowView)listBoxSAPDest.SelectedItem).Row.ItemArray[0].ToString();
			using (SqlConnection conn = new SqlConnection(strSQLConnection)) {
				conn.Open();
				SqlCommand DBCmd6 = new SqlCommand("Delete From SAPD where ID = @ID", conn);
				DBCmd6.Parameters.AddWithValue("@ID", selSAPDID);
				DBCmd6.ExecuteNonQuery();
				FillSAPDest();
			}
		}

		/// <summary>
		/// Inserts only when no row already has the trimmed system ID in SAPD; a duplicate shows a
		/// message and writes nothing.
		/// </summary>
		private void btnAddNew_Click(object sender, EventArgs e) {
			string strSQLConnection = connectionstr.Text;
			using (SqlConnection conn = new SqlConnection(strSQLConnection)) {
				conn.Open();
				SqlDataReader dr = null;
				SqlCommand cmd = new SqlCommand("SELECT * FROM SAPD where SAPD = @SAPD", conn);
				cmd.Parameters.AddWithValue("@SAPD", txtSystemID.Text.Trim());
				dr = cmd.ExecuteReader();
				bool exists = dr.HasRows;
				// The reader must be closed before the insert runs, because the connection by
				// default allows only one open reader at a time.
				dr.Close();
				if (exists) {
					MessageBox.Show("System ID must be unique!");
				} else {
					SqlCommand DBCmd6 = new SqlCommand("INSERT INTO SAPD (SAPP, SAPU, HOST, SYSN, CLNT, LANG, SAPD) Values (@SAPP, @SAPU, @HOST, @SYSN, @CLNT, @LANG, @SAPD)", conn);
					DBCmd6.Parameters.AddWithValue("@SAPD", txtSystemID.Text.Trim());
					DBCmd6.Parameters.AddWithValue("@SAPU", txtSAPUser.Text.Trim());
					String strHexPwd = Security.String2Hex(Security.Encrypt(txtSAPPwd.Text.Trim(), "PassPhrasePlaceholder", "SaltPlaceholder", "SHA1", 2, "IVPLACEHOLDER000", 256));
					DBCmd6.Parameters.AddWithValue("@SAPP", strHexPwd);
					DBCmd6.Parameters.AddWithValue("@HOST", txtHost.Text.ToString().Trim());
					DBCmd6.Parameters.AddWithValue("@SYSN", txtSysNo.Text.ToString().Trim());
					DBCmd6.Parameters.AddWithValue("@CLNT", txtClient.Text.ToString().Trim());
					DBCmd6.Parameters.AddWithValue("@LANG", txtLang.Text.ToString().Trim());
					DBCmd6.ExecuteNonQuery();
					FillSAPDest();
				}
			}
		}

		/// <summary>
		/// Shows every TIDView column with the newest ID first; the adapter opens and closes the
		/// connection itself, and an empty connection string only shows a message.
		/// </summary>
		private void fillTIDGrid() {
			if (connectionstr.Text != "") {
				string strSQLConn = connectionstr.Text;
				DataTable dataTable = new DataTable();
				using (SqlConnection conn = new SqlConnection(strSQLConn)) {
					using (SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM TIDView order by ID desc", conn)) {
						adapter.Fill(dataTable);
						grdTID.DataSource = new BindingSource(dataTable, null);
					}
				}
			} else {
				MessageBox.Show("Please Select a server!");
			}
		}

		private void fillIDOCsOutGrid() {
			if (connectionstr.Text != "") {
				try {
					string strSQLConn = connectionstr.Text;
					DataTable dataTable = new DataTable();
					using (SqlConnection conn = new SqlConnection(strSQLConn)) {
						// Headers are set by column position, so they depend on the order of this
						// SELECT list; the ID in column 0 stays in the table but is hidden. Any
						// exception in this block is discarded without a message.
						using (SqlDataAdapter adapter = new SqlDataAdapter("SELECT ID, STATUS, MESTYPE, DOCNUM, CREDAT, CRETIM, RECORDCOUNT, FILEPATH FROM IDOC_OUT_LOG order by ID desc", conn)) {
							adapter.Fill(dataTable);
							dataGridViewIDOCsOut.DataSource = new BindingSource(dataTable, null);
							dataGridViewIDOCsOut.Columns[1].HeaderText = "Status";
							dataGridViewIDOCsOut.Columns[2].HeaderText = "Message Type";
							dataGridViewIDOCsOut.Columns[3].HeaderText = "Doc Number";
							dataGridViewIDOCsOut.Columns[4].HeaderText = "Create Date";
							dataGridViewIDOCsOut.Columns[5].HeaderText = "Create Time";
							dataGridViewIDOCsOut.Columns[6].HeaderText = "Record Count";
							dataGridViewIDOCsOut.Columns[7].HeaderText = "File Path";
							dataGridViewIDOCsOut.Columns[0].Visible = false;
						}
					}
				} catch {; }
			} else {
				MessageBox.Show("Please Select a server!");
			}
		}

		private void dataGridViewIDOCsOut_CellContentClick(object sender, DataGridViewCellEventArgs e) {
			if (e.RowIndex >= 0) {
				// RowIndex is -1 for the header row, so header clicks are ignored; the FILEPATH
				// cell is found by column name, not by position.
				toolStripStatusLabel1.Text = dataGridViewIDOCsOut.Rows[e.RowIndex].Cells["FILEPATH"].Value.ToString().Trim();
			}
		}

		private void dataGridViewIDOCsOut_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e) {
			if (e.RowIndex < 0) {
				return;
			}
			DataGridViewRow row = dataGridViewIDOCsOut.Rows[e.RowIndex];
			string path = row.Cells["FILEPATH"].Value.ToString().Trim();
			// A missing file only changes the status text; an existing file opens a LogFileViewer
			// titled with the row's DOCNUM.
			if (File.Exists(path)) {
				var FLV = new LogFileViewer(path, "IDOC " + row.Cells["DOCNUM"].Value.ToString().Trim());
				FLV.Show();
			} else {
				toolStripStatusLabel1.Text = "IDOC file not found: " + path;
			}
		}

		private void fillGLOBGrid() {
			if (connectionstr.Text != "") {
				string strSQLConn = connectionstr.Text;
				DataTable dataTable = new DataTable();
				using (SqlConnection conn = new SqlConnection(strSQLConn)) {
					// Rows are ordered by ID ascending, and the headers assume columns 1 to 4 are
					// name, value, client and encrypt; unlike the IDOC grid, errors here are not
					// caught.
					using (SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM PDC_GLOB order by ID", conn)) {
						adapter.Fill(dataTable);
						dataGridViewGLOB.DataSource = new BindingSource(dataTable, null);
						dataGridViewGLOB.Columns[1].HeaderText = "Name";
						dataGridViewGLOB.Columns[2].HeaderText = "Value";
						dataGridViewGLOB.Columns[3].HeaderText = "Client";
						dataGridViewGLOB.Columns[4].HeaderText = "Encrypt";
						dataGridViewGLOB.Columns[0].Visible = false;
					}
				}
			} else {
				MessageBox.Show("Please Select a server!");
			}
		}

		private void button5_Click(object sender, EventArgs e) {
			// Refreshes both transfer grids; each one shows its own message when no server is
			// chosen, so an empty connection string gives two messages.
			fillTIDGrid();
			fillIDOCsOutGrid();
		}

		private bool DoesUserHavePermission() {
			try {
				// Demanding unrestricted SqlClientPermission either succeeds or throws; any
				// exception counts as no permission, and SetSQLDependency then does nothing.
				SqlClientPermission perm = new SqlClientPermission(PermissionState.Unrestricted);
				perm.Demand();
				return true;
			} catch {
				return false;
			}
		}

		private void SetSQLDependency() {
			if (!DoesUserHavePermission()) {
				return;
			}
			string strSQLConnection = connectionstr.Text;
			listBox1.Items.Clear();
			// Calling Stop and then Start leaves one running notification listener for this
			// connection string, and it is restarted on every refresh.
			if (checkBoxSQLDependency.Checked) {
				sqldependency = true;
				SqlDependency.Stop(strSQLConnection);
				SqlDependency.Start(strSQLConnection);
			}
			using (SqlConnection conn = new SqlConnection(strSQLConnection))//Connection string
			using (SqlCommand cmd = conn.CreateCommand()) {
				cmd.CommandType = CommandType.Text;
				// Query notifications need an explicit column list and a two-part table name,
				// which is why the query names its columns and DBO.PEND.
				cmd.CommandText = "SELECT THRD, DSCR, PRID FROM DBO.PEND ";
				cmd.Notification = null;
				if (checkBoxSQLDependency.Checked) {
					// The dependency must be created on the command before ExecuteReader, because
					// the notification is registered when the query runs. With the box unchecked,
					// the query never runs and listBox1 stays empty.
					SqlDependency dep = new SqlDependency(cmd);
					dep.OnChange += new OnChangeEventHandler(dep_onchange);
					conn.Open();
					using (SqlDataReader reader = cmd.ExecuteReader()) {
						while (reader.Read()) {

							listBox1.Items.Add("Thread #:" + reader["THRD"].ToString().Trim() + " - " + reader["DSCR"].ToString().Trim() + " Process #:" + reader["PRID"].ToString().Trim());
						}
					}
				}
			}
		}


		private void dep_onchange(object sender, SqlNotificationEventArgs e) {
			//Update the GUI  
			if (this.InvokeRequired) {
				// The change event arrives on a worker thread, so the refresh is marshalled to the
				// UI thread; the refresh builds a new dependency because each one fires only once.
				listBox1.BeginInvoke(new MethodInvoker(SetSQLDependency));
			} else {
				SetSQLDependency();
			}
			SqlDependency dependency = sender as SqlDependency;
			// Unsubscribing from the dependency that fired detaches the handler from it; the new
			// dependency carries its own subscription.
			dependency.OnChange -= dep_onchange;
		}

		private void Form1_FormClosing(object sender, FormClosingEventArgs e) {
			// Stops the listener only if the box is still checked at closing, and the close is
			// never cancelled here.
			if (checkBoxSQLDependency.Checked) {
				SqlDependency.Stop(connectionstr.Text);
			}
			e.Cancel = false;
		}
		private void KronosClocks_Enter(object sender, EventArgs e) {
			if (connectionstr.Text != "") {
				// Entering the clock page rebuilds the tree with no clock to reselect.
				FillClockTreeGroups("");
			}
		}

		private void FillClockTreeGroups(string selected) {
			// Fill Treeview with clocks from database
			try {
				// The counters live in label text that fillTreeClocks increments, so they must be
				// reset to 0 before any group is read.
				labelClockCount.Text = "0";
				labelClocksActive.Text = "0";
				labelClocksLicensed.Text = clockLicenses.ToString();
				// With clockSelectDefeat set, the clock detail fields keep their contents during
				// the rebuild.
				if (clockSelectDefeat == false) {
					clearClockform();
				}
				string strSQLConnection = connectionstr.Text;
				SqlConnection DBConn = new SqlConnection(strSQLConnection);
				SqlDataReader DBRdr;
				SqlCommand DBCmd = new SqlCommand();
				DBConn.Open();
				DBCmd.CommandType = CommandType.Text;
				DBCmd.Connection = DBConn;
				DBCmd.CommandText = "SELECT DEVICEGROUP FROM CLOCK_GROUPINGS Order by DEVICEGROUP";
				using (DBRdr = DBCmd.ExecuteReader()) {
					treeClocks.Nodes.Clear();
					TreeNode mainNode = new TreeNode("Clocks");
					// Every node Tag starts with a seven-character kind prefix (TOP----, GROUP--,
					// CLK4500, CLK480-, MClock-), followed by a group name or clock ID.
					mainNode.Tag = "TOP----";
					mainNode.ImageIndex = 22;
					treeClocks.Nodes.Add(mainNode);
					mainNode.HideCheckBox();
					while (DBRdr.Read()) {
						string selectedItem = DBRdr["DEVICEGROUP"].ToString().Trim();
						mainNode = new TreeNode(DBRdr["DEVICEGROUP"].ToString().Trim());
						mainNode.ImageIndex = 6;
						mainNode.Tag = "GROUP--" + selectedItem;
						mainNode.Name = selectedItem;
						treeClocks.Nodes[0].Nodes.Add(mainNode);
						// Each group reads its clocks on a separate connection while this reader
						// stays open; a true result means the license limit was passed, and no
						// further groups are added.
						bool exceededLicense = fillTreeClocks(selectedItem, mainNode, selected);
						if (exceededLicense == true) {
							break;
						}
					}
				}
				DBConn.Close();
				treeClocks.ExpandAll();
				treeClocks.TopNode = treeClocks.Nodes[0];
			} catch (Exception ex) {
				// Any failure, including a missing table, shows this message with the exception
				// text; the tree keeps whatever nodes were added before the failure.
				MessageBox.Show("Clocks not configured on this system" + ex.ToString());
			}
		}

		private bool fillTreeClocks(string DEVICEGROUP, TreeNode treenode, string selected) {
			//Treeview object for clocks
			TreeNode myNode = null;
			// Returns true once the running clock count passes clockLicenses; the clocks come from
			// the database named by CString, not from connectionstr.
			using (SqlConnection conn = new SqlConnection(CString)) {
				conn.Open();
				string strSQLStmt = "SELECT * FROM CLOCKS where DEVICEGROUP = @DEVICEGROUP order by DEVICENAME";
				using (SqlCommand cmdSQL = new SqlCommand(strSQLStmt, conn)) {
					cmdSQL.Parameters.AddWithValue("@DEVICEGROUP", DEVICEGROUP);//Assign values
					using (SqlDataReader rdrSQL = cmdSQL.ExecuteReader()) {
						int x = 1;
						while (rdrSQL.Read()) {
							if (rdrSQL["ENBL"].ToString() == "1") {
								labelClocksActive.Text = (Convert.ToInt16(labelClocksActive.Text) + 1).ToString();
							}
							// A TYPE not listed here gets no node, but it still counts toward the
							// license total below.
							switch (rdrSQL["TYPE"].ToString()) {
								case "InTouch":
								case "4500":
								case "4500ADP":
									myNode = new TreeNode(rdrSQL["DEVICENAME"].ToString().Trim());
									myNode.ImageIndex = 12;
									myNode.BackColor = Color.White;
									myNode.Tag = "CLK4500" + rdrSQL["ID"].ToString();
									if (rdrSQL["ENBL"].ToString() == "1") {
										myNode.Checked = true;
									}
									myNode.Name = rdrSQL["DEVICENAME"].ToString().Trim();
									myNode.ToolTipText = "";
									if (rdrSQL["STATUS"].ToString().Trim() != null) {
										// Status text and color appear only for an enabled clock
										// with a non-empty STATUS; otherwise the tooltip reads
										// "Status Not Available" and the node stays white.
										if (rdrSQL["STATUS"].ToString() != "" && rdrSQL["ENBL"].ToString() == "1") {
											myNode.ToolTipText = rdrSQL["STATUS"].ToString().Trim() + " - Last checked @ " + rdrSQL["STATUSDTM"].ToString().Trim();
											// The first substring that matches, in this order,
											// sets the color; a status that matches none keeps
											// white and shows only the status tooltip.
											if (rdrSQL["STATUS"].ToString().Contains("00084001")) {
												myNode.BackColor = Color.Orange;
											} else if (rdrSQL["STATUS"].ToString().Contains("00084000")) {
												myNode.BackColor = Color.Yellow;
											} else if (rdrSQL["STATUS"].ToString().Contains("00080001")) {
												myNode.BackColor = Color.LightGreen;
											} else if (rdrSQL["STATUS"].ToString().Contains("00081001")) {
												myNode.BackColor = Color.LightGreen;
											} else if (rdrSQL["STATUS"].ToString().Contains("00082001")) {
												myNode.BackColor = Color.Yellow;
											} else if (rdrSQL["STATUS"].ToString().Contains("00082000")) {
												myNode.BackColor = Color.Yellow;
											} else if (rdrSQL["STATUS"].ToString().Contains("00081000")) {
												myNode.BackColor = Color.Yellow;
											} else if (rdrSQL["STATUS"].ToString().Contains("00080000")) {
												myNode.BackColor = Color.Yellow;
											} else if (rdrSQL["STATUS"].ToString().Contains("Clock Communication Failure")) {
												myNode.ToolTipText = "Clock Communication Failure @ " + rdrSQL["STATUSDTM"].ToString().Trim();
												if (myNode.Checked) {
													myNode.BackColor = Color.Red;
												}
											} else if (rdrSQL["STATUS"].ToString().Contains(" **** DEVICE ID MISMATCH!!! ****") && myNode.Checked) {
												myNode.BackColor = Color.Crimson;
											}
										} else {
											myNode.ToolTipText = "Status Not Available";
										}
									} else {
										myNode.ToolTipText = "Status Not Available";
									}
									treenode.Nodes.Add(myNode);
									if (myNode.Text == selected) {
										treeClocks.SelectedNode = myNode;
									}
									//Add Punch Counts
									if (showPunchCount24 == true) {
										// Four child nodes show punch counts over 1, 24, 168 (7 ×
										// 24) and 730 hours, where 730 is a twelfth of an
										// 8760-hour year.
										TreeNode subnode;
										subnode = new TreeNode("Hour:" + UtilClass.QueryClockPunchCount(rdrSQL["DEVICENAME"].ToString().Trim(), 1));
										subnode.ImageIndex = 23;
										myNode.Nodes.Add(subnode);
										subnode.HideCheckBox();
										subnode = new TreeNode("Day:" + UtilClass.QueryClockPunchCount(rdrSQL["DEVICENAME"].ToString().Trim(), 24));
										subnode.ImageIndex = 23;
										myNode.Nodes.Add(subnode);
										subnode.HideCheckBox();
										subnode = new TreeNode("Week:" + UtilClass.QueryClockPunchCount(rdrSQL["DEVICENAME"].ToString().Trim(), 168));
										subnode.ImageIndex = 23;
										myNode.Nodes.Add(subnode);
										subnode.HideCheckBox();
										subnode = new TreeNode("Month:" + UtilClass.QueryClockPunchCount(rdrSQL["DEVICENAME"].ToString().Trim(), 730));
										subnode.ImageIndex = 23;
										myNode.Nodes.Add(subnode);
										subnode.HideCheckBox();
									}
									break;
								case "480":
								case "480ADP":
									myNode = new TreeNode(rdrSQL["DEVICENAME"].ToString().Trim());
									myNode.BackColor = Color.White;
									myNode.ImageIndex = 13;
									myNode.Tag = "CLK480-" + rdrSQL["ID"].ToString();
									// For 480 types, a disabled clock gets no tooltip or color
									// change; an enabled one is red when STATUS contains "Error",
									// green for any other status, and yellow with "Status Not
									// Available" when STATUS is empty.
									if (rdrSQL["ENBL"].ToString() == "1") {
										myNode.Checked = true;
										if (rdrSQL["STATUS"].ToString().Trim() != null) {
											if (rdrSQL["STATUS"].ToString() != "") {
												myNode.ToolTipText = rdrSQL["STATUS"].ToString().Trim() + " @ " + rdrSQL["STATUSDTM"].ToString().Trim();
												if (rdrSQL["STATUS"].ToString().Contains("Error")) {
													myNode.BackColor = Color.Red;
												} else {
													myNode.BackColor = Color.Green;
												}

											} else {
												myNode.ToolTipText = "Status Not Available";
												myNode.BackColor = Color.Yellow;
											}
										}
									}
									myNode.Name = rdrSQL["DEVICENAME"].ToString().Trim();
									treenode.Nodes.Add(myNode);
									if (myNode.Text == selected) {
										treeClocks.SelectedNode = myNode;
									}
									//Add Punch Counts
									if (showPunchCount24 == true) {
										TreeNode subnode;
										subnode = new TreeNode("Hour:" + UtilClass.QueryClockPunchCount(rdrSQL["DEVICENAME"].ToString().Trim(), 1));
										subnode.ImageIndex = 23;
										myNode.Nodes.Add(subnode);
										subnode.HideCheckBox();
										subnode = new TreeNode("Day:" + UtilClass.QueryClockPunchCount(rdrSQL["DEVICENAME"].ToString().Trim(), 24));
										subnode.ImageIndex = 23;
										myNode.Nodes.Add(subnode);
										subnode.HideCheckBox();
										subnode = new TreeNode("Week:" + UtilClass.QueryClockPunchCount(rdrSQL["DEVICENAME"].ToString().Trim(), 168));
										subnode.ImageIndex = 23;
										myNode.Nodes.Add(subnode);
										subnode.HideCheckBox();
										subnode = new TreeNode("Month:" + UtilClass.QueryClockPunchCount(rdrSQL["DEVICENAME"].ToString().Trim(), 730));
										subnode.ImageIndex = 23;
										myNode.Nodes.Add(subnode);
										subnode.HideCheckBox();
									}
									break;
								case "MClock":
									// MClock nodes get no status color or tooltip and, unlike the
									// other types, are never reselected by name.
									myNode = new TreeNode(rdrSQL["DEVICENAME"].ToString().Trim());
									myNode.ImageIndex = 12;
									myNode.BackColor = Color.White;
									myNode.Tag = "MClock-" + rdrSQL["ID"].ToString();
									if (rdrSQL["ENBL"].ToString() == "1") {
										myNode.Checked = true;
									}
									myNode.Name = rdrSQL["DEVICENAME"].ToString().Trim();
									myNode.ToolTipText = "";
									treenode.Nodes.Add(myNode);
									//Add Punch Counts
									if (showPunchCount24 == true) {
										TreeNode subnode;
										subnode = new TreeNode("Hour:" + UtilClass.QueryClockPunchCount(rdrSQL["DEVICENAME"].ToString().Trim(), 1));
										subnode.ImageIndex = 23;
										myNode.Nodes.Add(subnode);
										subnode.HideCheckBox();
										subnode = new TreeNode("Day:" + UtilClass.QueryClockPunchCount(rdrSQL["DEVICENAME"].ToString().Trim(), 24));
										subnode.ImageIndex = 23;
										myNode.Nodes.Add(subnode);
										subnode.HideCheckBox();
										subnode = new TreeNode("Week:" + UtilClass.QueryClockPunchCount(rdrSQL["DEVICENAME"].ToString().Trim(), 168));
										subnode.ImageIndex = 23;
										myNode.Nodes.Add(subnode);
										subnode.HideCheckBox();
										subnode = new TreeNode("Month:" + UtilClass.QueryClockPunchCount(rdrSQL["DEVICENAME"].ToString().Trim(), 730));
										subnode.ImageIndex = 23;
										myNode.Nodes.Add(subnode);
										subnode.HideCheckBox();
									}
									break;
								default:
									break;
							}
							x = x + 1;
							// Example: with clockLicenses at 10, the eleventh row raises the count
							// to 11, shows the message and returns true after its node has already
							// been added. Counts are parsed back from the label as Int16, so a
							// count above 32767 no longer converts.
							labelClockCount.Text = (Convert.ToInt16(labelClockCount.Text) + 1).ToString();
							if (Convert.ToInt16(labelClockCount.Text) > clockLicenses) {
								MessageBox.Show("Exceeded Clock license limit!");
								return true;
							}
						}
					}
				}
			}

			return false;
		}
		private void clearClockform() {
			textBoxDeviceName.Text = "";
			textBoxDescription.Text = "";
			textBoxIP.Text = "";
			textBoxLastUpdated.Text = "";
			textBoxLastCollected.Text = ""; ;
			textBoxUpdateResult.Text = "";
			textBoxCLOCKINITID.Text = "";
			toolStripClockType.Text = "";
			textBoxGLOBALMESSAGE1.Text = "";
			textBoxGLOBALMESSAGETIME1.Text = "";
			textBoxGLOBALMESSAGE2.Text = "";
			textBoxGLOBALMESSAGETIME2.Text = "";
			checkBoxAutoGenBioXML.Checked = false;
			checkBoxAutoGenEmpXML.Checked = false;
			dataGridViewInitSteps.Rows.Clear();
			// Turning AutoGenerateColumns off before setting ColumnCount keeps the grid to three
			// unbound columns, Seq, Description and Update, at widths 35, 125 and 45.
			dataGridViewInitSteps.AutoGenerateColumns = false;
			dataGridViewInitSteps.ColumnCount = 3;
			dataGridViewInitSteps.Columns[0].Name = "Seq";
			dataGridViewInitSteps.Columns[1].Name = "Description";
			dataGridViewInitSteps.Columns[2].Name = "Update";
			dataGridViewInitSteps.Columns[0].Width = 35;
			dataGridViewInitSteps.Columns[1].Width = 125;
			dataGridViewInitSteps.Columns[2].Width = 45;
		}

		#region Environment Setup
	public static bool PingHost ( string nameOrAddress){
		// Sends one ICMP echo with the default timeout; an unreachable or unresolvable host gives
		// false, while the argument error for a null or empty name is not caught.
		bool pingable = false;
		Ping pinger = new Ping();
		try {
			PingReply reply = pinger.Send(nameOrAddress);
			pingable = reply.Status == IPStatus.Success;
		}
		catch (PingException) {
			// Discard PingExceptions and return false;
		}
		return pingable;
	}

	private void pingToolStripMenuItem_Click(object sender, EventArgs e) {
		// Logs the result for the address in textBoxIP to listBox2; the call waits for the reply
		// on the UI thread.
		listBox2.Items.Add("Ping " + textBoxIP.Text + (PingHost(textBoxIP.Text) ? " succeeded" : " failed"));
	}

	// The Kronos server of an "OBL" node may be a host name or a URL.
	private string PingKronos(string server) {
		string host = server.Trim();
		if (host.Contains("://")) {
			host = new Uri(host).Host;
		}
		return "Kronos Server " + server + (PingHost(host) ? " answers ping" : " does not answer ping");
	}
        #endregion
	}
}
