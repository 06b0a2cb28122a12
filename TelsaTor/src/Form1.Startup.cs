/*
 * Runs the main monitoring window. It checks a licence key, builds the server connection menu from
 * the registry, connects to a SQL Server database and keeps the display refreshed. The constructor
 * suspends layout and wires events, then Form1_Load runs CheckSecurity, which decrypts the stored
 * key and applies its fields to the GUI, before it resumes layout, drops disabled tabs and loads
 * the auto-start connection. When GetServerTime reaches the server, gauges, lists and counts are
 * filled. connectServer repeats that connection work for a server picked from the menu, refreshAll
 * (run by timer2 or the refresh button) re-queries everything, and resize_stuff lays out controls
 * from the form's current size.
 */
namespace TelsaTor {
    using System;
    using System.IO;
    using System.Drawing;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using RestSharp;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Xml.Linq;
    using System.Security.Cryptography;
    using Microsoft.Win32;
    using System.Net.NetworkInformation;
    using System.DirectoryServices.AccountManagement; // needs a reference to the System.DirectoryServices.AccountManagement
    using System.ServiceProcess;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Web.Services.Description;
    using System.Web.Services.Discovery;
    using System.ComponentModel;
    using System.Threading;
    using System.Web.Services;
    using Utility.ModifyRegistry;
    using System.Security.Principal;
    using ScintillaNET;
    using System.Security.Permissions;
    public partial class Form1 : Form {
        /// <summary>
        /// Rows per block for the chart display; connectServer puts it back to 20 whenever a new
        /// server is connected.
        /// </summary>
        private int blockSize = 20;
        private Boolean scriptselectDefeat = true;
        /// <summary>
        /// One character per tab page, taken from field 10 of the decrypted key; a '0' at position
        /// x removes tab page x in Form1_Load.
        /// </summary>
        public string GUITabString = "";
        public string appId = "ADP";
        private Point DragStartPosition = Point.Empty;

        /// <summary>
        /// Machine-level principal context and the current user principal, created when the form is
        /// built; Form1_Load shows the user's name and the context's type and server in the welcome
        /// labels.
        /// </summary>
        public PrincipalContext ctx = new PrincipalContext(ContextType.Machine);
        public UserPrincipal user = UserPrincipal.Current;

        public Form1() {
            // Layout stays suspended until Form1_Load calls ResumeLayout, after the security check
            // has hidden or disabled controls based on the key.
            this.SuspendLayout();
            InitializeComponent();//Defines the objects the program displays on startupcomment
            tabControl1.DrawMode = TabDrawMode.OwnerDrawFixed;
            //Initialize control text change events
            this.toolStripComboBoxScriptSelect.SelectedIndexChanged += new EventHandler(this.toolStripComboBoxScriptSelect_SelectedIndexChanged);
            // Both combo boxes share one TextChanged handler, so that handler must work for
            // whichever box raised the event.
            this.toolStripComboBox1.TextChanged += new EventHandler(this.toolStripComboBox1_TextChanged);
            this.toolStripComboBox2.TextChanged += new EventHandler(this.toolStripComboBox1_TextChanged);
            // The handler named for TextChanged is hooked to LostFocus, so it runs once the user
            // leaves the box rather than on every keystroke.
            toolStripTextBoxProcessRSLT.LostFocus += new EventHandler(this.toolStripTextBoxProcessRSLT_TextChanged);

        }

        //Standard load stuff
        private void Form1_Load(object sender, EventArgs e) {
            // The form is forced to 1200 by 800; the cover panel then hides the tab area, leaving
            // 10 pixels of width and 75 of height for borders and status strip (1190 by 725).
            this.Width = 1200;
            this.Height = 800;
            panelCover.Location = tabControl1.Location;
            panelCover.Width = this.Width - 10;
            panelCover.Height = this.Height - 75;
            labelWelcome.Text = "Welcome " + user.Name;
            labelContext.Text = ctx.ContextType + " : " + ctx.ConnectedServer;

            panelCover.Visible = true;
            serverName.Text = ctx.ConnectedServer;

            // Created up front but shown only when an auto-start connection exists.
            ConnectingWindow connectingWindow = new ConnectingWindow();
            // Decides with feature index 1 of the key's feature string; besides the yes/no answer,
            // the call fills GUITabString, GUIAdmin and clockLicenses and shows or hides service
            // controls.
            if (CheckSecurity("1") == false) {
                Application.Exit();
            }
            this.ResumeLayout();
            // Walks backwards so that removing a page does not shift the index of pages still to
            // be checked; the loop stops before index 0, so the first tab is always kept. With
            // "1101", page 2 is removed and pages 0, 1 and 3 stay.
            for (int x = GUITabString.Length - 1; x > 0; x--) {
                if (GUITabString[x] == '0') {
                    tabControl1.TabPages.Remove(tabControl1.TabPages[x]);
                }
            }
            // Returns the name of the server marked AUTOSTART, or "" when none is set, in which
            // case the form stays covered until the user picks a connection.
            string lastconnect = LoadConnectionStrings();
            resize_stuff();
            InitChart();
            checkServiceStatus();
            if(lastconnect != "") {
                connectingWindow.Show();
                connectingWindow.Update();
                // Pauses one second with the "connecting" window shown before the first database
                // round trip.
                System.Threading.Thread.Sleep(1000);
                if(GetServerTime() == "OK") {
                    // The checkbox copies into the sqldependency field before SetSQLDependency
                    // runs; connectServer instead calls SetSQLDependency only when the box is
                    // checked.
                    if(checkBoxSQLDependency.Checked == true) {
                        this.sqldependency = true;
                    }
                    SetSQLDependency();
                    GetPSIDList();
                    initializeGauges();
                    Count_Stuff();
                    connectingWindow.Close();
                    panelCover.Visible = false;
                } else {
                    // On failure the window stays open with its first control showing the error
                    // text, and the cover panel stays visible.
                    connectingWindow.Controls[0].Text = "Unable to connect.";
                    connectingWindow.Update();
                }
            }
        }
        /// <summary>
        /// Shows a modal prompt and returns whatever InputResponse holds after the dialog closes;
        /// the caller gets no separate signal for a cancel.
        /// </summary>
        string InputBox(string prompt, string title, string defaultValue) {
            InputBoxDialog form = new InputBoxDialog();
            form.FormPrompt = prompt;
            form.FormCaption = title;
            form.DefaultValue = defaultValue;
            form.ShowDialog();
            string dialogResult = form.InputResponse;
            form.Close();
            return dialogResult;
        }

        /// <summary>
        /// Reads the encrypted key from the current user's registry, decrypts it and splits it on
        /// '|'. It then checks field 3 against this machine's network adapters and field 4 as an
        /// expiry date, and applies the remaining fields to the GUI. The result is whether the
        /// digit at position `feature` of field 1 is even. For example, feature "1" with field 1
        /// "02..." reads digit "2", which is even, so it returns true; with "03..." it returns
        /// false.
        /// </summary>
        bool CheckSecurity(string feature) {
            ModifyRegistry kr = new Utility.ModifyRegistry.ModifyRegistry();
            kr.BaseRegistryKey = Registry.CurrentUser;
            // A null or empty key means this user has never registered.
            string ekey = kr.Read("SecurityKey");
            if (ekey == null || ekey == "") {
                RegistryKey adminReg = Registry.CurrentUser;
                // When the user has no per-user server list yet, it copies each server entry from
                // the local machine hive into the user hive so that LoadConnectionStrings can find
                // connections.
                RegistryKey correctSubKey = adminReg.OpenSubKey(@"SOFTWARE\obnolix\PDCGateway\SERVERS");
                if (correctSubKey == null) {
                    correctSubKey = adminReg.CreateSubKey(@"SOFTWARE\obnolix\PDCGateway");
                    RegistryKey installReg = Registry.LocalMachine;
                    RegistryKey SetupSubKey = installReg.OpenSubKey(@"SOFTWARE\obnolix\PDCGateway\Monitor\SERVERS", true);
                    if (SetupSubKey != null) {
                        ModifyRegistry kr1 = new Utility.ModifyRegistry.ModifyRegistry();
                        kr1.BaseRegistryKey = Registry.LocalMachine;
                        // Each subkey is one server; its AUTOSTART, CSTRING, FOLDER, CLIENT and
                        // STATUSCHECK values are copied across.
                        foreach (string sub in SetupSubKey.GetSubKeyNames()) {
                            RegistryKey connstring = correctSubKey.CreateSubKey(@"Monitor\Servers\" + sub);
                            connstring.SetValue("AUTOSTART", kr1.ReadValueFromSubKey(@"SERVERS\" + sub, "AUTOSTART"));
                            connstring.SetValue("CSTRING", kr1.ReadValueFromSubKey(@"SERVERS\" + sub, "CSTRING"));
                            connstring.SetValue("FOLDER", kr1.ReadValueFromSubKey(@"SERVERS\" + sub, "FOLDER"));
                            connstring.SetValue("FOLDER", kr1.ReadValueFromSubKey(@"SERVERS\" + sub, "FOLDER"));
                            connstring.SetValue("CLIENT", kr1.ReadValueFromSubKey(@"SERVERS\" + sub, "CLIENT"));
                            connstring.SetValue("STATUSCHECK", kr1.ReadValueFromSubKey(@"SERVERS\" + sub, "STATUSCHECK"));
                        }
                    }
                }
            }
            // With still no key, the registration form is shown once and the key is read again; if
            // the user closed it without saving a key, the check fails.
            if (ekey == null || ekey == "") {
                RegistrationForm myform = new RegistrationForm();
                kr.BaseRegistryKey = Registry.CurrentUser;
                ekey = kr.Read("SecurityKey");
                if (ekey == null || ekey == "") {
                    myform.ShowDialog();
                }
                ekey = kr.Read("SecurityKey");
                if (ekey == null || ekey == "") {
                    return false;
                }

            }
            // The decrypted key is a '|' separated string; the fields used here are 1 (feature
            // digits), 3 (adapter address), 4 (expiry), 7 (clock licences), 10 (tab mask) and 11
            // (admin flag).
            string key = Security.Decrypt(ekey, "KEY_PASSPHRASE_PLACEHOLDER", "KEY_SALT_PLACEHOLDER", "MD5", 2, "IV_PLACEHOLDER16", 256);
            string[] keys;
            keys = key.Split('|');
            // The key is bound to a network adapter: some installed interface must have a physical
            // address whose string form equals field 3 exactly, with no separators.
            string adapter = keys[3];
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            bool match = false;
            foreach (NetworkInterface nic in nics) {
                if (adapter == nic.GetPhysicalAddress().ToString()) {
                    match = true;
                }
            }
            // A machine without the bound adapter gets an error message and the registration form,
            // then fails the check.
            if (!match) {
                MessageBox.Show("Installation not valid. Contact support@obnolix.example for valid software key Message: 1651");
                RegistrationForm myform = new RegistrationForm();
                myform.ShowDialog();
                return false;
            }

            // Field 4 holds year, month and day as eight digits. Characters 4-5, 6-7 and 0-3 are
            // reordered into month/day/year text and parsed with the current culture. A key past
            // that date fails the check.
            string expDate = keys[4];
            DateTime dtdate = DateTime.Parse(expDate.Substring(4, 2) + @"/" + expDate.Substring(6, 2) + @"/" + expDate.Substring(0, 4));
            if (dtdate < DateTime.Now) {
                MessageBox.Show("Installation not valid. Contact support@obnolix.example for valid software key. Message: 1652");
                RegistrationForm myform = new RegistrationForm();
                myform.ShowDialog();
                return false;
            }

            // Fields 10 and 11 are optional; shorter keys leave GUITabString empty, so no tabs are
            // removed, and GUIAdmin keeps its value.
            if (keys.Length > 10) {
                GUITabString = keys[10];
            }
            if (keys.Length > 11) {
                if (keys[11] == "1") {
                    GUIAdmin = true;
                }
            }
            // Field 7 must be numeric and fit in a 16-bit integer, or Convert throws.
            clockLicenses = Convert.ToInt16(keys[7]);
            string feas = keys[1];
            // The second digit of the feature string decides the local-services setup: 2, 4 or 6
            // ensures the machine-level service registry exists, and any other digit hides the
            // service icons and the local services menu.
            switch (feas.Substring(1, 1)) {
                case "2":
                    CheckServerRegistryExists(ekey);
                    break;
                case "4":
                    CheckServerRegistryExists(ekey);
                    break;
                case "6":
                    CheckServerRegistryExists(ekey);
                    break;
                default:
                    pictureBoxGWService.Visible = false;
                    pictureBoxIDOCService.Visible = false;
                    pictureBoxPunchService.Visible = false;
                    pictureBoxSimService.Visible = false;
                    localServicesToolStripMenuItem.Visible = false;
                    label64.Visible = false;
                    break;
            }
            // An odd digit at position 6 disables the IDOC receiver menu and an even one enables
            // it; position 7 does the same for the punch receiver.
            if (Convert.ToInt16(feas.Substring(6, 1)) % 2 != 0) {
                iDOCReceiverToolStripMenuItem.Enabled = false;
            } else {
                iDOCReceiverToolStripMenuItem.Enabled = true;
            }
            if (Convert.ToInt16(feas.Substring(7, 1)) % 2 != 0) {
                punchReceiverToolStripMenuItem.Enabled = false;

            } else {
                punchReceiverToolStripMenuItem.Enabled = true;
            }
            clockSimulatorToolStripMenuItem.Enabled = false;
            // The requested feature is licensed when its digit is even; the menu and service
            // changes above have already been applied either way.
            if (Convert.ToInt16(feas.Substring(Convert.ToInt16(feature), 1)) % 2 != 0) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates a default machine-wide configuration (engine, database and clock-communication
        /// values) only when the product key is absent from the local machine hive. The server key
        /// is always written afterward, so the stored key follows the user's current key. Writing
        /// to the local machine hive needs administrative rights.
        /// </summary>
        void CheckServerRegistryExists(string ekey) {
            RegistryKey installReg = Registry.LocalMachine;
            RegistryKey SetupSubKey = installReg.OpenSubKey(@"SOFTWARE\obnolix\PDCGateway");
            if (SetupSubKey == null) {
                SetupSubKey = installReg.CreateSubKey(@"SOFTWARE\obnolix\PDCGateway");
                RegistryKey ESubKey = SetupSubKey.OpenSubKey("Engine");
                if (ESubKey == null) {
                    ESubKey = SetupSubKey.CreateSubKey("Engine");
                }
                ESubKey.SetValue("ControllerKey", "1");
                ESubKey.SetValue("Count", "1");
                ESubKey.SetValue("Enabled", "1");
                ESubKey.SetValue("Frequency", "5");
                ESubKey.SetValue("GenerateLogFile", "True");
                ESubKey.SetValue("LogFilePath", @"C:\obnolix\");
                ESubKey.SetValue("MaxRunSeconds", "3600");
                ESubKey.SetValue("ServerKey", ekey);
                RegistryKey DSubKey = SetupSubKey.CreateSubKey("Database");
                DSubKey.SetValue("DBName", "PDCGateway");
                DSubKey.SetValue("DBServer", "(local)");
                DSubKey.SetValue("DBType", "SQL Server");
                DSubKey.SetValue("DBUser", "obnolix");
                DSubKey.SetValue("DBPassword", "DB_PASSWORD_PLACEHOLDER");
                RegistryKey CSubKey = SetupSubKey.CreateSubKey("ClockCom");
                CSubKey.SetValue("GenerateTRXFile", "True");
                CSubKey.SetValue("GenerateLogFile", "True");
                CSubKey.SetValue("LogFilePath", @"C:\obnolix\");
                CSubKey.SetValue("TRXFilePath", @"C:\obnolix\");
            }
            // Runs on every call, including when the configuration already existed, to keep
            // Engine\ServerKey equal to the key just checked.
            ModifyRegistry machLevel = new Utility.ModifyRegistry.ModifyRegistry();
            machLevel.BaseRegistryKey = Registry.LocalMachine;
            machLevel.SubKey = @"SOFTWARE\obnolix\PDCGateway";
            machLevel.WriteNewKey("Engine", "ServerKey", ekey);
        }

        /// <summary>
        /// Returns the licence count from field 7 of the decrypted key and stores it in
        /// clockLicenses.
        /// </summary>
        int CheckClockLicenses() {
            ModifyRegistry kr = new Utility.ModifyRegistry.ModifyRegistry();
            kr.BaseRegistryKey = Registry.CurrentUser;
            string ekey = kr.Read("SecurityKey");
            // A missing key is asked for once and saved to both the user value and the
            // machine-wide engine ServerKey before decrypting; an empty answer is still written
            // and then decrypted.
            if (string.IsNullOrEmpty(ekey)) {
                ekey = InputBox("Please enter a valid security key", "PDC Gateway", "");
                kr.Write("SecurityKey", ekey);
                RegistryKey installReg = Registry.LocalMachine;
                RegistryKey SetupSubKey = installReg.CreateSubKey(@"SOFTWARE\obnolix\PDCGateway\Engine");
                SetupSubKey.SetValue("ServerKey", ekey);
            }
            string key = Security.Decrypt(ekey, "KEY_PASSPHRASE_PLACEHOLDER", "KEY_SALT_PLACEHOLDER", "MD5", 2, "IV_PLACEHOLDER16", 256);
            string[] keys = key.Split('|');
            clockLicenses = Convert.ToInt16(keys[7]);
            return clockLicenses;
        }

        /// <summary>
        /// Rebuilds the Connection menu from the user's SERVERS registry key, with "Configure
        /// Connections" as its first item, and loads the AUTOSTART server's settings into the form.
        /// </summary>
        string LoadConnectionStrings() {
            ModifyRegistry kr = new Utility.ModifyRegistry.ModifyRegistry();
            kr.BaseRegistryKey = Registry.CurrentUser;
            string servername = "";
            ToolStripMenuItem tsmi = new ToolStripMenuItem();
            tsmi.Text = "Configure Connections";
            tsmi.Click += new EventHandler(this.configureConnectionsToolStripMenuItem_Click);
            // The menu is cleared first so repeated calls do not duplicate entries.
            connectionToolStripMenuItem.DropDownItems.Clear();
            connectionToolStripMenuItem.DropDownItems.Add(tsmi);
            RegistryKey adminReg = Registry.CurrentUser;
            // Without a SERVERS key only the configure item remains and "" is returned, which
            // Form1_Load treats as no auto-start.
            RegistryKey correctSubKey = adminReg.OpenSubKey(@"SOFTWARE\obnolix\PDCGateway\Monitor\SERVERS", true);
            if (correctSubKey == null) {
                return "";
            }
            foreach (string sub in correctSubKey.GetSubKeyNames()) {
                ToolStripMenuItem tsmiCon = new ToolStripMenuItem(sub);
                tsmiCon.DoubleClickEnabled = true;
                connectionToolStripMenuItem.DropDownItems.Add(tsmiCon);
                // The comparison is case-sensitive against "true". If several servers are marked,
                // each overwrites the fields in turn, and the last one enumerated wins.
                if (kr.ReadValueFromSubKey(@"SERVERS\" + sub, "AUTOSTART") == "true") {
                    servername = sub;
                    connectionstr.Text = kr.ReadValueFromSubKey(@"SERVERS\" + sub, "CSTRING");
                    CString = connectionstr.Text;
                    UtilClass.CString = CString;
                    workingFolder.Text = kr.ReadValueFromSubKey(@"SERVERS\" + sub, "FOLDER");
                    tbClient.Text = kr.ReadValueFromSubKey(@"SERVERS\" + sub, "CLIENT");
                    currClient = tbClient.Text;
                    dbServerName.Text = sub;
                }
            }
            return servername;
        }
        //**************************************************
        void checkErrorLogs() {
            // Each error file found in the working folder makes its matching button visible; this
            // method only turns buttons on.
            if (File.Exists(this.workingFolder.Text + "\\" + "FieldScriptError.txt")) {
                this.buttonScriptErrorLog.Visible = true;
            }
            if (File.Exists(this.workingFolder.Text + "\\" + "ProcessScriptError.txt")) {
                this.buttonProcessScriptErrorLog.Visible = true;
            }
            if (File.Exists(this.workingFolder.Text + "\\" + "TranslationError.txt")) {
                this.buttonTranslationErrorLog.Visible = true;
            }
            if (File.Exists(this.workingFolder.Text + "\\" + "ScriptCompileError.txt")) {
                this.buttonScriptCompileErrorLog.Visible = true;
            }
            if (File.Exists(this.workingFolder.Text + "\\" + "PDCGatewaySecurity.txt")) {
                this.buttonKeyErrorLog.Visible = true;
            }
        }
        //**************************************************
        void connectServer(string ServerName) {
            // Switches the form to another stored server. It covers the tabs, loads that server's
            // connection string, folder and client from the registry, and decrypts any stored
            // password. When the server answers, it resets the chart and counters; otherwise the
            // cover and the connecting window stay up with an error.
            panelCover.Visible = true;
            ConnectingWindow connectingWindow = new ConnectingWindow();
            connectingWindow.Show();
            connectingWindow.Update();
            System.Threading.Thread.Sleep(1000);
            ModifyRegistry kr = new Utility.ModifyRegistry.ModifyRegistry();
            // Reads the server's CSTRING value; a missing value leaves constr null, and the Split
            // below then throws.
            string constr = kr.ReadValueFromSubKey(@"SERVERS\" + ServerName, "CSTRING");
            string[] vars = constr.Split(';');
            foreach (string item in vars) {
                // Passwords are stored as "Password=|<hex>|". The prefix and pipes are stripped,
                // the hex is turned back into a string and decrypted, and the item is replaced by
                // "Password=<plain text>" in the connection string.
                if (item.StartsWith("Password") && item.StartsWith("Password=|")) {
                    string tempPassword = Security.Decrypt(Security.Hex2String(item.Replace("Password=|", "").Replace("|","")), "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "INIT_VECTOR_0016", 256);
                    constr = constr.Replace(item, "Password=" + tempPassword );
                }
            }
            // The plain-text connection string is shared through CString and UtilClass.CString so
            // other code uses the same server.
            connectionstr.Text = constr;
            CString = connectionstr.Text;
            UtilClass.CString = CString;
            workingFolder.Text = kr.ReadValueFromSubKey(@"SERVERS\" + ServerName, "FOLDER");
            // Must run after workingFolder is set, because it looks for the error files in that
            // folder.
            checkErrorLogs();
            tbClient.Text = kr.ReadValueFromSubKey(@"SERVERS\" + ServerName, "CLIENT");
            currClient = tbClient.Text;
            dbServerName.Text = ServerName;
            if (GetServerTime() == "OK") {
                if (checkBoxSQLDependency.Checked == true) {
                    SetSQLDependency();
                }
                initializeGauges();
                GetPSIDList();
                // Clears the first 12 chart series, so chart1 must have at least 12 series or
                // indexing throws.
                for (int x = 0; x < 12; x++) {
                    chart1.Series[x].Points.Clear();
                }
                // Resets the chart position so plotting for the new server starts fresh.
                currentTick = 0;
                blockSize = 20;
                Count_Stuff();
                connectingWindow.Close();
                tabControl1.SelectedTab = tabPage1;
                panelCover.Visible = false;
            } else {
                connectingWindow.Controls[0].Text = "Unable to connect.";
                connectingWindow.Update();
            }
        }

        private void connectionToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            // The configure item shares the menu with the server entries and is told apart only by
            // its text; every other item is a server name.
            if (e.ClickedItem.Text != "Configure Connections") {
                string ServerName = e.ClickedItem.Text;
                connectServer(ServerName);
                // Runs the table upgrade after every server switch, whether or not the connection
                // succeeded.
                UtilClass.doSQLTableUpgrade();
            }
        }
        //**************************************************
        private string GetServerTime() {
            // Tests the connection by asking SQL Server for its current time and shows it in the
            // status bar. It returns "OK" or "Error", and callers go on only on "OK". Any
            // exception, from a bad string to a failed login, is caught and its message shown in
            // red.
            try {
                string constr = connectionstr.Text;
                // IndexOf > 0 finds a [user] or [password] token anywhere after the first
                // character; the user is asked for the value on every call while the token remains
                // in the text box.
                if (constr.IndexOf("[user]") > 0) {
                    string user = InputBox("User name?", "PDC Gateway", "");
                    constr = constr.Replace("[user]", user);
                }
                if (constr.IndexOf("[password]") > 0) {
                    string pass = InputBox("Password?", "PDC Gateway", "");
                    constr = constr.Replace("[password]", pass);
                    // Only this branch writes back to the text box. The password answer, and any
                    // user name substituted above, are kept for later calls, so a user name is
                    // remembered only when a password token was also present.
                    connectionstr.Text = constr;
                }
                SqlConnection sConn = new SqlConnection(constr);
                SqlCommand sCmd = new SqlCommand();
                sCmd.CommandType = CommandType.Text;
                sCmd.Connection = sConn;

                sCmd.CommandText = "SELECT GETDATE ( )";
                sConn.Open();
                toolStripStatusLabel1.ForeColor = System.Drawing.Color.Black;
                // ExecuteScalar returns GETDATE() from the server, so the time shown is the
                // database server's clock, not the local one.
                toolStripStatusLabel1.Text = "Current time on DB server: " + sConn.DataSource + " is " + Convert.ToString(sCmd.ExecuteScalar());
                sConn.Close();
                return "OK";

            } catch (Exception e) {
                // The connection is not closed on this path; the message becomes the status text.
                toolStripStatusLabel1.ForeColor = System.Drawing.Color.Red;
                toolStripStatusLabel1.Text = e.Message;
                return "Error";
            }
        }
        //************************************************
        private string GetServerStatus(string Cstring, string Cfolder) {
            // Builds a one-line health report for a server: how long ago the newest PSID row
            // started, and, when that is under an hour, the inbound file count and how long ago
            // out.txt was last written. Any exception's message becomes the result.
            string retval="";
            try {
                SqlConnection sConn = new SqlConnection(Cstring);
                SqlCommand sCmd = new SqlCommand();
                sCmd.CommandType = CommandType.Text;
                sCmd.Connection = sConn;

                sCmd.CommandText = "SELECT GETDATE ( )";
                sConn.Open();
                string DateDB = Convert.ToString(sCmd.ExecuteScalar());
                DateTime dtt = DateTime.Parse(DateDB);
                // Both the server time and PTME are converted to UTC the same way, so their
                // difference is a plain minute count.
                DateTime LocalDTT = dtt.ToUniversalTime();
                // Takes PTME of the row with the highest ID as the latest process start; an empty
                // PSID table returns null, and ToString then throws into the catch.
                string sqlStr = "SELECT top 1 PTME from PSID order by ID DESC";
                sCmd.CommandText = sqlStr;
                DateTime SPTStart = DateTime.Parse(sCmd.ExecuteScalar().ToString());
                DateTime SPTStart1 = SPTStart.ToUniversalTime();

                TimeSpan result = LocalDTT - SPTStart1;
                // Anything over 60 minutes is an alert. With the server at 10:30 and PTME 09:15,
                // the difference is 75 minutes, giving "ALERT Last process started 75 minutes
                // ago!".
                if (result.TotalMinutes > 60) {
                    retval = "ALERT Last process started " + result.TotalMinutes.ToString("N0") + " minutes ago!";
                } else {
                    sConn.Close();
                    string FilesIn = "0";
                    // A blank folder reports 0 inbound files; otherwise every file in the inbound
                    // subfolder is counted, and a missing folder throws into the catch.
                    if (Cfolder.Trim().Length > 0) {
                        string[] fileArray = Directory.GetFiles(Cfolder + "\\inbound");
                        int number = fileArray.Count();
                        FilesIn = number.ToString();
                    }
                    // The last write time of out.txt in PP_IDOC_IN is round-tripped through a
                    // string and converted to UTC to match the server time.
                    DateTime dtPPIn = File.GetLastWriteTime(Cfolder + @"\PP_IDOC_IN\out.txt");
                    DateTime dtPPIn1 = DateTime.Parse(dtPPIn.ToString());
                    DateTime LastPPdt = dtPPIn1.ToUniversalTime();
                    TimeSpan LastPP = LocalDTT - LastPPdt;
                    retval = "OK @ " + DateDB + " - Last process started " + result.TotalMinutes.ToString("N0") + " minutes ago. - Inbound IDOC count: " + FilesIn + " - Last PP IDOC processed " + LastPP.TotalMinutes.ToString("N0") + " minutes ago.";
                }


                
            } catch (Exception e) {
                retval =  e.Message;
            }
            return retval;
        }
        //************************************************
        private void refreshAll() {
            // Runs only when GetServerTime succeeds. It refreshes counts, the PSID list, the error
            // grid for the selected tab, service status and the clock tree, and advances the
            // progress bar as it goes. Any exception, including a non-numeric interval, is shown
            // in a message box.
            try {
                if (GetServerTime()=="OK") {
                    toolStripProgressBar1.Visible = true;
                    Count_Stuff();
                    toolStripProgressBar1.Value = 20;
                    GetPSIDList();
                    toolStripProgressBar1.Value = 50;
                    // Only the error grid of the visible tab is reloaded: tabPage4 for download
                    // errors and tabPage3 for upload errors.
                    switch (tabControl1.SelectedTab.Name) {
                        case "tabPage4":
                            GetPPDownloadErrorList();
                            break;
                        case "tabPage3":
                            GetPPUploadErrorList();
                            break;
                    }

                    toolStripProgressBar1.Value = 60;
                    checkServiceStatus();
                    toolStripProgressBar1.Value = 80;
                    FillClockTreeGroups("");

                    // The SQL dependency is set again on every refresh while the checkbox is
                    // checked.
                    if (checkBoxSQLDependency.Checked == true) {
                        SetSQLDependency();
                    }
                    toolStripProgressBar1.Value = 100;
                    toolStripProgressBar1.Visible = false;
                    // The interval box holds seconds, so "30" becomes 30000 milliseconds; timer
                    // intervals below 1 millisecond are rejected by Windows Forms.
                    timer2.Interval = Convert.ToInt32(textBoxInterval.Text) * 1000;
                }
            } catch (Exception x) {
                MessageBox.Show(x.Message);
            }
        }
        //************************************************
        private void resize_stuff() {
            //Set window and window object sizes..
            tabControl1.Width = this.Width - 10;
            // Sizes are offsets from the form size; at 1200 by 800 the tab control becomes 1190 by
            // 725 and most grids 1155 wide.
            tabControl1.Height = this.Height - 75;
            panelCover.Width = this.Width - 10;
            panelCover.Height = this.Height - 75;
            dataGridViewPPDownErrors.Width = this.Width - 45;
            dataGridViewPMDownErrors.Width = this.Width - 45;
            dataGridViewPPUpErrors.Width = this.Width - 45;
            dataGridViewPMUpErrors.Width = this.Width - 45;
            //Window 6
            dataGridViewPunches.Width = this.Width - 45;
            dataGridViewPunches.Height = this.Height - 190;
            dataGridViewEmployees.Width = this.Width - 45;
            dataGridViewEmployees.Height = this.Height - 190;
            // The button sits 50 pixels from the right edge of the employees grid and 40 below its
            // height.
            ModifyGrid.Location = new Point(dataGridViewEmployees.Width - 50, dataGridViewEmployees.Height + 40);
            //Window 7
            dataGridViewPPConf.Width = this.Width - 45;
            dataGridViewPDCCATS.Width = this.Width - 45;
            dataGridViewSAPCATS.Width = this.Width - 45;
            //Window 8
            dataGridViewExtensionOut.Width = this.Width - 45;
            dataGridView5.Width = this.Width - 45;
            //Window 9
            dataGridViewPSID.Width = this.Width - 425;
            dataGridViewPSID.Height= this.Height - 195;
            panelStatusQueries.Height = this.Height - 100;
            //Window 10
            Projects.Height = this.Height - 50;
            splitContainer2.Height = Projects.Height - 25;
            //Window 12
            splitContainer1.Height = splitContainer2.Panel1.Height - 15;
            listboxProjects.Height = splitContainer1.Height - 45;
            treeView1.Height = splitContainer1.Height - 45;
            //Window 14
            chart1.Width = this.Width - 45;
            //Window 15
            grdTID.Width = this.Width - 45;
            dataGridViewIDOCsOut.Width = this.Width - 45;
            // Both buttons line up 120 pixels from the right of the outbound grid and 30 above
            // their grids.
            button7.Location = new Point(dataGridViewIDOCsOut.Width - 120, grdTID.Location.Y - 30);
            button8.Location = new Point(dataGridViewIDOCsOut.Width - 120, dataGridViewIDOCsOut.Location.Y - 30);
            //Window 16
            dataGridViewGLOB.Width = this.Width - 45;
            dataGridViewGLOB.Height = this.Height - 200;
            //Window 17
            dataGridViewTIMR.Width = this.Width - 45;
            //Window 18
            dataGridViewTHRD.Width = this.Width - 45;
            //Window 19
            dataGridViewPEND.Width = this.Width - 45;
            //Script Editor Window


            if (pnlMap.Visible && pnlScript.Visible) {
                // With both the map and script panels visible, the script editor takes the right
                // half beside splitContainer2; otherwise the split container fills Projects and
                // the script panel fills its second panel.
                splitContainer2.Width = Projects.Width / 2;
                pnlScript.Width = Projects.Width / 2 - 50;
                pnlScript.Height = splitContainer2.Height - 25;
                scintilla1.Width = pnlScript.Width;
                scintilla1.Height = pnlScript.Height - 50;
                pnlScript.Location = new Point(splitContainer2.Width + 20, 15);
            } else {
                // splitContainer2 is sized before the project manager, error handler, IDOC and map
                // panels, because they are all measured from its panels.
                Projects.Width = this.Width - 50;
                splitContainer2.Width = Projects.Width - 50;
                pnlScript.Width = splitContainer2.Panel2.Width - 20;
                pnlScript.Height = splitContainer2.Panel2.Height - 50;
                scintilla1.Width = pnlScript.Width;
                scintilla1.Height = pnlScript.Height - 50;
                pnlScript.Location = new Point(3, 50);
            }

            //Project Manager....
            splitContainer1.Width = splitContainer2.Width - 15;
            // splitContainer1 takes its width from splitContainer2 above, so this order matters.
            listboxProjects.Width = splitContainer1.Panel1.Width - 25;
            treeView1.Width = splitContainer1.Panel2.Width - 25;



            //Error Handler
            pnlErrorHandler.Location = new Point(3, 25);
            // The error handler's two grids each take about half of the panel height, and the
            // second grid and its label are placed under the first.
            pnlErrorHandler.Width = splitContainer2.Panel2.Width - 20;
            pnlErrorHandler.Height = splitContainer2.Panel2.Height - 50; ;
            dataGridViewErrorHandler.Width = pnlErrorHandler.Width - 25;
            dataGridViewErrorHandler.Height = (pnlErrorHandler.Height / 2) - 40;



            //IDOC Out Creator
            panelIDOCout.Location = new Point(3, 75);
            panelIDOCout.Width = splitContainer2.Panel2.Width - 20;
            panelIDOCout.Height = splitContainer2.Panel2.Height - 50; ;
            dataGridViewIDOC_CONTROL.Width = panelIDOCout.Width - 25;
            dataGridViewSDATA.Width = panelIDOCout.Width - 25;
            dataGridViewSDATA.Height = panelIDOCout.Height - 200;

            //REP Out Creator
            label46.Location = new Point(11, dataGridViewErrorHandler.Height + 50);   
            dataGridViewRecordErrorHandler.Location = new Point(11, dataGridViewErrorHandler.Height + 75);
            dataGridViewRecordErrorHandler.Width = pnlErrorHandler.Width - 25;
            dataGridViewRecordErrorHandler.Height = (pnlErrorHandler.Height / 2) - 40;

            //Folder Mapper
            pnlMap.Width = splitContainer2.Panel2.Width - 20;
            pnlMap.Height = splitContainer2.Panel2.Height - 85;
            toolStripCPNTinDB.Width = splitContainer2.Panel2.Width - 20;
            toolStripCPNToutDB.Width = splitContainer2.Panel2.Width - 20;
            pnlMap.Location = new Point(3, 125);
            // With the map shown, the two component toolbars sit stacked above it; otherwise both
            // are placed at the top.
            if (pnlMap.Visible) {
                toolStripCPNTinDB.Location = new Point(3, 75);
                toolStripCPNToutDB.Location = new Point(3, 100);
            } else {
                toolStripCPNTinDB.Location = new Point(3, 3);
                toolStripCPNToutDB.Location = new Point(3, 3);
            }

            treeViewIB.Height = pnlMap.Height - 50;
            vScrollBar1.Height = treeViewIB.Height + 2;
            treeViewOB.Height = pnlMap.Height - 50;
            vScrollBar2.Height = treeViewOB.Height + 2;
            treeViewIB.Width = 250;
            treeViewOB.Width = pnlMap.Panel2.Width - 10;
            treeViewIB.Location = new Point(3, 3);
            vScrollBar1.Location = new Point(3, 3);
            treeViewOB.Location = new Point(3, 3);
            // The second scroll bar hugs the right edge of the outbound tree: left edge plus width
            // minus 22.
            vScrollBar2.Location = new Point(treeViewOB.Location.X + treeViewOB.Width - 22, 3);
            mapPanel.Height = pnlMap.Height - 20;
            // The map canvas starts at x = 250, just right of the 250-pixel inbound tree.
            mapPanel.Width = pnlMap.Panel1.Width - 250;
            mapPanel.Location = new Point(250, 3);

            //Kronos Clock Tab...
            KronosClocks.Width = this.Width - 50;
            KronosClocks.Height = this.Height - 100;
            // The clock display leaves 525 pixels of the clock tab for the lists and tree on its
            // left; the XML tree and results box fill the display panel.
            panelClockDisplay.Width = KronosClocks.Width - 525;
            panelClockDisplay.Height = KronosClocks.Height - 125;
            treeINITXml.Width = panelClockDisplay.Width - 3;
            treeINITXml.Height = panelClockDisplay.Height - 3;
                textBoxResults.Width = panelClockDisplay.Width - 3;
                textBoxResults.Height = panelClockDisplay.Height - 3;
            listBox2.Height = KronosClocks.Height - 450;
            treeClocks.Height = KronosClocks.Height - 75;

        }

        //Windows form timer event, when set to non zero executes on a timed basis.
        private void timer2_Tick(object sender, EventArgs e) {
            // Each tick runs a full refresh. The interval is then read again from the text box, so
            // a changed value takes effect from the next tick.
            refreshAll();
            timer2.Interval = Convert.ToInt32(textBoxInterval.Text) * 1000;
        }

        /// <summary>
        /// Runs the same refresh as the timer, on demand.
        /// </summary>
        private void btnStatus_Refresh_Click(object sender, EventArgs e) {
            refreshAll();
        }
    }
}
