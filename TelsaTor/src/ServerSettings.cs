/*
 * Loads the server's database and engine settings from the local machine registry into the form,
 * saves them back, and lets the user test and build the SQL Server database they describe. The
 * constructor fills the fields through GetDBSettings and GetEngineSettings, and button1_Click
 * writes them back, encrypting the password in the same way GetDBSettings decrypts it. The test
 * buttons build a connection string from the text boxes and report through IsDatabaseOnline or a
 * raw TCP probe. Database setup runs CreateDatabase, then CreateTables, then PopulateDatabase, all
 * sending statements through SendSQLCommand, whose "Success" string controls each step and which
 * logs every statement to listBox2. PopulateDatabase ends by recording a per-user server entry
 * through updateServerConnection.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Utility.ModifyRegistry;


namespace TelsaTor
{
    public partial class ServerSettings : Form
    {
        /// <summary>
        /// Builds the controls, then fills them from the registry, so the form opens showing the
        /// stored configuration.
        /// </summary>
        public ServerSettings()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because both loaders assign into text boxes and the
            // combo box that InitializeComponent creates.
            GetDBSettings();
            GetEngineSettings();
        }


        /// <summary>
        /// Empty handler wired to Load in the designer; all loading happens in the constructor
        /// instead.
        /// </summary>
        private void ServerSettings_Load(object sender, EventArgs e)
        {
            

        }

        /// <summary>
        /// Copies the four database values from the Database subkey under the local machine key
        /// into the text boxes. Only a missing Database subkey is handled, by returning and leaving
        /// the fields at their designer values; each named value is read with ToString, so every
        /// value must be present.
        /// </summary>
        private void GetDBSettings()
        {
            RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;
            // OpenSubKey opens read-only, which is all this method needs.
            RegistryKey sk1 = rk.OpenSubKey(@"SOFTWARE\obnolix\PDCGateway");
            RegistryKey sk2 = sk1.OpenSubKey(@"Database");
            // Without this check the first GetValue below would be called on a null key.
            if (sk2 == null)
            {
                return;
            }
            // Reading DBName before DBPassword matters only for the early return; a failure on any
            // later value leaves earlier fields already filled.
            textBoxDBName.Text = sk2.GetValue("DBName").ToString();
            // A leading "|" marks a password written by button1_Click in encrypted, hex-encoded
            // form; anything else is treated as plain text and shown as it is.
            if (sk2.GetValue("DBPassword").ToString().StartsWith("|"))
            {
                // Replace strips every "|", both the leading and the trailing one that
                // button1_Click adds, so "|4A3F|" becomes "4A3F" before hex decoding.
                string pass = sk2.GetValue("DBPassword").ToString().Replace("|", "");
                // The arguments after the decoded text must match the ones passed to
                // Security.Encrypt in button1_Click exactly, or the stored value will not
                // round-trip.
                string decryptPass = Security.Decrypt(Security.Hex2String(pass), "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER_1", 256);
                
                textBoxDBPassword.Text = decryptPass;
            }
            else
            {
                textBoxDBPassword.Text = sk2.GetValue("DBPassword").ToString();

            }
            
            // Server and user are read last; a blank user name is how the rest of the form selects
            // Windows authentication.
            textBoxDBServer.Text = sk2.GetValue("DBServer").ToString();
            textBoxDBUser.Text = sk2.GetValue("DBUser").ToString();

        }


        /// <summary>
        /// Fills the engine fields from the Engine subkey. Unlike GetDBSettings there is no null
        /// check, so this method needs that subkey and each of its values to exist.
        /// </summary>
        private void GetEngineSettings()
        {
            RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;
            RegistryKey sk1 = rk.OpenSubKey(@"SOFTWARE\obnolix\PDCGateway");
            // Opened read-only, like the Database subkey.
            RegistryKey sk2 = sk1.OpenSubKey(@"Engine");



            textBoxServerKey.Text = sk2.GetValue("ServerKey").ToString();


            // The stored ControllerKey is one more than the combo index: "1" selects index 0, "2"
            // index 1, "3" index 2. Any other value matches no case and leaves the designer text
            // in place.
            switch (sk2.GetValue("ControllerKey").ToString())
            {
                case "1":
                    comboBoxEngineType.SelectedIndex = 0;
                    break;
                case "2":
                    comboBoxEngineType.SelectedIndex = 1;
                    break;
                case "3":
                    comboBoxEngineType.SelectedIndex = 2;
                    break;

            }

            // Count and Frequency are copied as raw text; nothing here checks that they are
            // numbers.
            textBoxCount.Text = sk2.GetValue("Count").ToString();
            textBoxFrequency.Text = sk2.GetValue("Frequency").ToString();
            textBoxLogFilePath.Text = sk2.GetValue("LogFilePath").ToString();

        }

        /// <summary>
        /// Saves every field to the local machine registry through ModifyRegistry, under the same
        /// key the loaders read. Writing below the local machine key needs enough rights for the
        /// process; no result is checked here.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // ModifyRegistry is given a base key and a subkey, and each WriteNewKey call names a
            // child key under that subkey, a value name and the text to store.
            ModifyRegistry rk = new ModifyRegistry();
            rk.BaseRegistryKey = Microsoft.Win32.Registry.LocalMachine;
            rk.SubKey = @"SOFTWARE\obnolix\PDCGateway";

            rk.WriteNewKey("Database", "DBName", textBoxDBName.Text);
            // The password is encrypted with the same fixed arguments GetDBSettings uses for
            // decryption, then hex-encoded so it can be stored as a plain string value.
            string realPass = Security.String2Hex(Security.Encrypt(textBoxDBPassword.Text, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER_1", 256));
            // The surrounding "|" characters are what GetDBSettings checks to recognise an
            // encrypted password; an empty password is still encrypted and wrapped.
            rk.WriteNewKey("Database", "DBPassword", "|" + realPass + "|");
            rk.WriteNewKey("Database", "DBServer", textBoxDBServer.Text);
            rk.WriteNewKey("Database", "DBName", textBoxDBName.Text);
            rk.WriteNewKey("Database", "DBUser", textBoxDBUser.Text);
            rk.WriteNewKey("Engine", "ServerKey", textBoxServerKey.Text);
            // Stores the combo index plus one, the inverse of the switch in GetEngineSettings:
            // index 2 is saved as "3". With no item selected the index is -1, so "0" is stored,
            // which the loader then ignores.
            rk.WriteNewKey("Engine", "ControllerKey", (comboBoxEngineType.SelectedIndex + 1).ToString());
            rk.WriteNewKey("Engine", "Count", textBoxCount.Text);
            rk.WriteNewKey("Engine", "Frequency", textBoxFrequency.Text);
            rk.WriteNewKey("Engine", "LogFilePath", textBoxLogFilePath.Text);
        }

        /// <summary>
        /// Handles a click on the log path box, which label14 tells the user to click. It opens a
        /// folder browser starting at the current path.
        /// </summary>
        private void textBox1_MouseClick(object sender, MouseEventArgs e)
        {
            folderBrowserDialog1.Description = "PDC Gateway Log Folder";
            // Seeding the dialog with the current text lets the user start from the folder already
            // stored.
            folderBrowserDialog1.SelectedPath = textBoxLogFilePath.Text;
            folderBrowserDialog1.ShowDialog();

            // The dialog result is not checked, so the box is always rewritten with the dialog's
            // path plus a trailing backslash: choosing C:\Logs gives "C:\Logs\".
            // updateServerConnection later trims that trailing backslash.
            textBoxLogFilePath.Text = folderBrowserDialog1.SelectedPath.ToString() + @"\";
        }

        /// <summary>
        /// Reports whether a TCP connection can be opened to the given host and port. It resolves
        /// the name, connects to the first address returned, and closes at once; any exception,
        /// from name resolution, an empty address list or a refused connection, gives false.
        /// </summary>
        private Boolean CheckServerAvailablity(string serverIPAddress, int port)
        {

            try
            {

                // Resolving first means a host name or a literal address can be typed into the
                // server box.
                IPHostEntry ipaddressEntry = Dns.Resolve(serverIPAddress);

                // Only the first resolved address is tried; other addresses for the same name are
                // not attempted.
                IPAddress ipAddress = ipaddressEntry.AddressList[0];

                toolStripStatusLabel1.Text = "Checking " + ipAddress + " Port:" + port;


                TcpClient tcpClient = new TcpClient();

                // Connect blocks the UI thread until it succeeds or the socket gives up.
                tcpClient.Connect(ipAddress, port);

                tcpClient.Close();
                return true;
            }
            catch
            {
                // The exception is discarded, so callers cannot tell a name failure from a refused
                // port.
                return false;
            }


        }



        /// <summary>
        /// Tries to open a SQL connection with the given string and returns the text "true" on
        /// success or the exception message on failure. Callers compare the result with "true", so
        /// any change to that literal must be made in both button handlers.
        /// </summary>
        private String IsDatabaseOnline(String con)
        {

            toolStripStatusLabel1.Text = "Checking Connection String: " + con;
            // Refresh repaints the form so the status text appears before Open blocks the UI
            // thread.
            this.Refresh();
            Cursor.Current = Cursors.WaitCursor;

            // Starting at "false" only matters if neither branch runs; in practice the result is
            // "true" or an exception message.
            String Result = "false";
            SqlConnection myConnection1 = null;

            try
            {
                myConnection1 = new SqlConnection(con);
                // Opening is the whole test; no query is run against the database.
                myConnection1.Open();
                Result = "true";
                Cursor.Current = Cursors.Default;
            }
            catch (Exception myException)
            {
                // The message, for example a login failure or an unknown database, is passed up so
                // the caller can show it.
                Result = myException.Message;
                Cursor.Current = Cursors.Default;

            }
            finally
            {
                // myConnection1 is still null when the SqlConnection constructor itself throws, as
                // it does for a malformed connection string.
                if (myConnection1 != null)
                {
                    myConnection1.Close();
                }
            }
            return Result;
        }




        /// <summary>
        /// Probes the database server on TCP port 1433, the SQL Server default, and shows the
        /// outcome. The button is hidden in the designer layout.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Only the text before the port is used, so an instance name after a backslash is part
            // of the host string passed to name resolution.
            if (CheckServerAvailablity(textBoxDBServer.Text, 1433))
            {
                MessageBox.Show("Server Available");
            }
            else
            {
                MessageBox.Show("Server NOT Available");

            }
            toolStripStatusLabel1.Text = "";

        }

        /// <summary>
        /// Tries to open the database named in the form and shows whether it worked, with the error
        /// text when it did not.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {

            // With the user box blank, or only spaces, the connection uses Windows authentication,
            // as label15 tells the user.
            string connectionString = "Server=" + textBoxDBServer.Text + ";Integrated security=SSPI;database=" + textBoxDBName.Text;
            // A non-blank user switches to SQL authentication with the typed user and password and
            // enables multiple active result sets. The same choice is repeated in button4_Click,
            // PopulateDatabase and buttonArchiver_Click.
            if (textBoxDBUser.Text.Trim() != "")
            {
                connectionString = @"Data Source=" + textBoxDBServer.Text + ";Initial Catalog=" + textBoxDBName.Text + ";User ID=" + textBoxDBUser.Text + ";Password=" + textBoxDBPassword.Text + ";MultipleActiveResultSets=True";
            }

            // IsDatabaseOnline returns "true" or an error message, never a boolean.
            String Result = IsDatabaseOnline(connectionString);
            if (Result == "true")
            {
                MessageBox.Show("Database Available");
            }
            else
            {
                MessageBox.Show("Database NOT Available ERROR:" + Result);

            }
            toolStripStatusLabel1.Text = "";

        }

        /// <summary>
        /// Asks for confirmation, then builds a new database or, if the named one can already be
        /// opened, offers to add the schema to it. Each step reports through listBox2 and message
        /// boxes.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            string myMessage = "";
            string myCaption = "PDC Gateway Server";

            MessageBoxButtons MyButtons = MessageBoxButtons.YesNo;
            DialogResult Result;

            // The confirmation names the server and database taken straight from the text boxes,
            // so the user sees exactly what will be used.
            myMessage = "Are you sure you want to generate " + "a blank database on " + textBoxDBServer.Text + " with name: " + textBoxDBName.Text + "?";

            Result = MessageBox.Show(myMessage, myCaption, MyButtons);

            if (Result == DialogResult.Yes)
            {

                // Built with the same blank-user rule as button3_Click, only to test whether the
                // database already opens.
                string connectionString = "Server=" + textBoxDBServer.Text + ";Integrated security=SSPI;database=" + textBoxDBName.Text;
                if (textBoxDBUser.Text.Trim() != "")
                {
                    connectionString = @"Data Source=" + textBoxDBServer.Text + ";Initial Catalog=" + textBoxDBName.Text + ";User ID=" + textBoxDBUser.Text + ";Password=" + textBoxDBPassword.Text + ";MultipleActiveResultSets=True";
                }

                // Any failure to open, not only a missing database, leads to the else branch that
                // calls CreateDatabase.
                String Result1 = IsDatabaseOnline(connectionString);
                // When the database opens, nothing is created until the user agrees a second time,
                // and only tables and data are added.
                if (Result1 == "true")
                {
                    myMessage = "Database " + textBoxDBServer.Text + " with name: " + textBoxDBName.Text + " Already Exists.  Do you want to create tables on this database";
                    Result = MessageBox.Show(myMessage, myCaption, MyButtons);
                    if (Result == DialogResult.Yes)
                    {
                        CreateTables();
                        PopulateDatabase();
                    }

                }
                else
                {

                    // These three run in order and each reports its own progress; CreateDatabase
                    // and CreateTables return nothing, so PopulateDatabase runs after them either
                    // way.
                    CreateDatabase();
                    CreateTables();
                    PopulateDatabase();

                }

            }
            toolStripStatusLabel1.Text = "";

        }


        /// <summary>
        /// Wraps a name in square brackets for use as a SQL Server identifier, doubling any closing
        /// bracket so it cannot end the name early: "My]DB" becomes "[My]]DB]".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }


        /// <summary>
        /// Creates an empty database in a folder the user chooses, then applies a fixed series of
        /// database options. It always connects to master with Windows authentication, whatever is
        /// typed in the user box.
        /// </summary>
        private void CreateDatabase()
        {
            // This default folder is created if needed so the folder browser has somewhere to
            // start.
            string folder0 = @"C:\obnolix\Database";
            if (!Directory.Exists(folder0))
            {
                Directory.CreateDirectory(folder0);
            }
            folderBrowserDialog1.Description = "PDC Gateway Database Folder";
            folderBrowserDialog1.SelectedPath = folder0;
            folderBrowserDialog1.ShowDialog();

            // Appending "" turns a null path into an empty string before concatenation.
            string folder = folderBrowserDialog1.SelectedPath + "";
            var fileinfo = new FileInfo(folder + "\\" + textBoxDBName.Text + ".mdf");
            // Creating the directory of the data file path makes sure the chosen folder exists
            // before SQL Server is asked to put files there.
            fileinfo.Directory.Create();


            // The database itself does not exist yet, so these commands go to master.
            string connectionString = "Server=" + textBoxDBServer.Text + ";Integrated security=SSPI;database=master";
            // The bracketed name is reused in every ALTER DATABASE statement below.
            string dbName = QuoteIdentifier(textBoxDBName.Text);
            // Create Database
            string mySqlCommand = "CREATE DATABASE " + dbName + " ON PRIMARY (NAME = " + QuoteIdentifier(textBoxDBName.Text + "_Data") + ", FILENAME = '" + (folder + "\\" + textBoxDBName.Text + ".mdf").Replace("'", "''") + "', SIZE = 4MB, MAXSIZE = 2048GB, FILEGROWTH = 10%) LOG ON (NAME = " + QuoteIdentifier(textBoxDBName.Text + "_Log") + ", FILENAME = '" + (folder + "\\" + textBoxDBName.Text + ".ldf").Replace("'", "''") + "', SIZE = 1MB, MAXSIZE = 5MB, FILEGROWTH = 10%)";

            // The CREATE statement places the data file and log beside each other: name "Gate" in
            // folder D:\Data gives D:\Data\Gate.mdf and D:\Data\Gate.ldf, with logical names
            // [Gate_Data] and [Gate_Log]. Single quotes in the paths are doubled because they sit
            // inside string literals.
            String Result = SendSQLCommand(mySqlCommand, connectionString);
            // Only a failed CREATE produces a message box; a failure further down the chain stops
            // it and shows up only as the error text in listBox2.
            if (Result == "Success")
            {
                    // Each ALTER DATABASE below runs only if the previous one returned "Success",
                    // so the options are applied in this fixed order and the chain stops at the
                    // first failure.
                    string mySqlCommandx = "ALTER DATABASE " + dbName + " SET COMPATIBILITY_LEVEL = 90";
                    Result = SendSQLCommand(mySqlCommandx, connectionString);
                    if (Result == "Success")
                    {
                        string mySqlCommandy = "ALTER DATABASE " + dbName + " SET ANSI_NULL_DEFAULT OFF";
                        Result = SendSQLCommand(mySqlCommandy, connectionString);
                        if (Result == "Success")
                        {
                            string mySqlCommand1 = "ALTER DATABASE " + dbName + " SET ANSI_PADDING OFF";
                            Result = SendSQLCommand(mySqlCommand1, connectionString);
                            if (Result == "Success")
                            {
                                string mySqlCommand2 = "ALTER DATABASE " + dbName + " SET ANSI_WARNINGS OFF";
                                Result = SendSQLCommand(mySqlCommand2, connectionString);
                                if (Result == "Success")
                                {
                                    string mySqlCommand3 = "ALTER DATABASE " + dbName + " SET ARITHABORT OFF";
                                    Result = SendSQLCommand(mySqlCommand3, connectionString);
                                    if (Result == "Success")
                                    {
                                        string mySqlCommand4 = "ALTER DATABASE " + dbName + " SET AUTO_CLOSE ON";
                                        Result = SendSQLCommand(mySqlCommand4, connectionString);
                                        if (Result == "Success")
                                        {
                                            string mySqlCommand5 = "ALTER DATABASE " + dbName + " SET AUTO_CREATE_STATISTICS ON";
                                            Result = SendSQLCommand(mySqlCommand5, connectionString);
                                            if (Result == "Success")
                                            {
                                                string mySqlCommand6 = "ALTER DATABASE " + dbName + " SET AUTO_SHRINK ON";
                                                Result = SendSQLCommand(mySqlCommand6, connectionString);
                                                if (Result == "Success")
                                                {
                                                    string mySqlCommand7 = "ALTER DATABASE " + dbName + " SET AUTO_UPDATE_STATISTICS ON";
                                                    Result = SendSQLCommand(mySqlCommand7, connectionString);
                                                    if (Result == "Success")
                                                    {
                                                        string mySqlCommand8 = "ALTER DATABASE " + dbName + " SET CURSOR_CLOSE_ON_COMMIT OFF";
                                                        Result = SendSQLCommand(mySqlCommand8, connectionString);
                                                        if (Result == "Success")
                                                        {
                                                            string mySqlCommand9 = "ALTER DATABASE " + dbName + " SET CURSOR_DEFAULT  GLOBAL";
                                                            Result = SendSQLCommand(mySqlCommand9, connectionString);
                                                            if (Result == "Success")
                                                            {

                                                                string mySqlCommand10 = "ALTER DATABASE " + dbName + " SET CONCAT_NULL_YIELDS_NULL OFF ";
                                                                Result = SendSQLCommand(mySqlCommand10, connectionString);
                                                                if (Result == "Success")
                                                                {
                                                                    string mySqlCommand11 = "ALTER DATABASE " + dbName + " SET NUMERIC_ROUNDABORT OFF";
                                                                    Result = SendSQLCommand(mySqlCommand11, connectionString);
                                                                    if (Result == "Success")
                                                                    {
                                                                        string mySqlCommand17 = "ALTER DATABASE " + dbName + " SET QUOTED_IDENTIFIER OFF";
                                                                        Result = SendSQLCommand(mySqlCommand17, connectionString);
                                                                        if (Result == "Success")
                                                                        {
                                                                            string mySqlCommand18 = "ALTER DATABASE " + dbName + " SET RECURSIVE_TRIGGERS OFF";
                                                                            Result = SendSQLCommand(mySqlCommand18, connectionString);
                                                                            if (Result == "Success")
                                                                            {
                                                                                string mySqlCommand19 = "ALTER DATABASE " + dbName + " SET  ENABLE_BROKER";
                                                                                Result = SendSQLCommand(mySqlCommand19, connectionString);
                                                                                if (Result == "Success")
                                                                                {
                                                                                    string mySqlCommand20 = "ALTER DATABASE " + dbName + " SET AUTO_UPDATE_STATISTICS_ASYNC OFF";
                                                                                    Result = SendSQLCommand(mySqlCommand20, connectionString);
                                                                                    if (Result == "Success")
                                                                                    {
                                                                                        string mySqlCommand21 = "ALTER DATABASE " + dbName + " SET DATE_CORRELATION_OPTIMIZATION OFF";
                                                                                        Result = SendSQLCommand(mySqlCommand21, connectionString);
                                                                                        if (Result == "Success")
                                                                                        {
                                                                                            string mySqlCommand22 = "ALTER DATABASE " + dbName + " SET TRUSTWORTHY OFF";
                                                                                            Result = SendSQLCommand(mySqlCommand22, connectionString);
                                                                                            if (Result == "Success")
                                                                                            {
                                                                                                string mySqlCommand23 = "ALTER DATABASE " + dbName + " SET ALLOW_SNAPSHOT_ISOLATION OFF";
                                                                                                Result = SendSQLCommand(mySqlCommand23, connectionString);
                                                                                                if (Result == "Success")
                                                                                                {
                                                                                                    string mySqlCommand24 = "ALTER DATABASE " + dbName + " SET PARAMETERIZATION SIMPLE";
                                                                                                    Result = SendSQLCommand(mySqlCommand24, connectionString);
                                                                                                    if (Result == "Success")
                                                                                                    {
                                                                                                        string mySqlCommand25 = "ALTER DATABASE " + dbName + " SET READ_COMMITTED_SNAPSHOT OFF";
                                                                                                        Result = SendSQLCommand(mySqlCommand25, connectionString);
                                                                                                        if (Result == "Success")
                                                                                                        {
                                                                                                            string mySqlCommand26 = "ALTER DATABASE " + dbName + " SET HONOR_BROKER_PRIORITY OFF";
                                                                                                            Result = SendSQLCommand(mySqlCommand26, connectionString);
                                                                                                            if (Result == "Success")
                                                                                                            {
                                                                                                                string mySqlCommand27 = "ALTER DATABASE " + dbName + " SET RECOVERY SIMPLE";
                                                                                                                Result = SendSQLCommand(mySqlCommand27, connectionString);
                                                                                                                if (Result == "Success")
                                                                                                                {
                                                                                                                    string mySqlCommand28 = "ALTER DATABASE " + dbName + " SET  MULTI_USER";
                                                                                                                    Result = SendSQLCommand(mySqlCommand28, connectionString);
                                                                                                                    if (Result == "Success")
                                                                                                                    {
                                                                                                                        string mySqlCommand29 = "ALTER DATABASE " + dbName + " SET PAGE_VERIFY NONE";
                                                                                                                        Result = SendSQLCommand(mySqlCommand29, connectionString);
                                                                                                                        if (Result == "Success")
                                                                                                                        {
                                                                                                                            string mySqlCommand30 = "ALTER DATABASE " + dbName + " SET DB_CHAINING OFF";
                                                                                                                            Result = SendSQLCommand(mySqlCommand30, connectionString);
                                                                                                                            if (Result == "Success")
                                                                                                                            {
                                                                                                                                // This message appears only when the CREATE and
                                                                                                                                // every option change succeeded.
                                                                                                                                listBox2.Items.Add("Database is Created Successfully");
                                                                                                                                listBox2.Refresh();
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

            }
            else
            {

                // Result holds the exception message returned by SendSQLCommand for the CREATE
                // statement.
                MessageBox.Show("Database creation failed " + Result);

            }
        }

        /// <summary>
        /// Adds the database user, indexes and default constraints to the database named in the
        /// form, connecting with Windows authentication. Each statement runs only if the one before
        /// succeeded, and the first failure ends the method, leaving its message in listBox2.
        /// </summary>
        private void CreateTables()
        {

            // Windows authentication is used for this whole method even when a user name is
            // entered, because the steps below create that user.
            string connectionString = "Server=" + textBoxDBServer.Text + ";Integrated security=SSPI;database=" + textBoxDBName.Text;
            if (textBoxDBUser.Text.Trim() != "")
            {
                // Creates a database user with the same name as the server login typed in the
                // form, with dbo as its default schema. Both names pass through QuoteIdentifier.
                string mySqlCommandy = "CREATE USER " + QuoteIdentifier(textBoxDBUser.Text.Trim()) + " FOR LOGIN " + QuoteIdentifier(textBoxDBUser.Text.Trim()) + " WITH DEFAULT_SCHEMA=[dbo]";
                String Result = SendSQLCommand(mySqlCommandy, connectionString);
                if (Result != "Success")
                {
                    return;
                }

                // Adds that user to db_owner. The name is a string literal here, not an
                // identifier, so single quotes are doubled instead of bracketed.
                string mySqlCommandz = "EXECUTE sp_addrolemember db_owner, '" + textBoxDBUser.Text.Trim().Replace("'", "''") + "'";
                Result = SendSQLCommand(mySqlCommandz, connectionString);
                if (Result != "Success")
                {
                    return;
                }
            }

            // The index and constraint statements assume the tables named in them exist in the
            // target database.
            string mySqlCommand0 = "CREATE NONCLUSTERED INDEX [ioGwstat] ON [dbo].[HRCC1UPTEVEN]([GWSTAT] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";

            String Result0 = SendSQLCommand(mySqlCommand0, connectionString);
            if (Result0 == "Success")
            {
                string mySqlCommand1 = "CREATE NONCLUSTERED INDEX [ioLookup] ON [dbo].[HRCC1UPTEVEN]([LOGDATE] ASC,[LOGTIME] ASC,[TIMEID_NO] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";

                String Result1 = SendSQLCommand(mySqlCommand1, connectionString);
                if (Result1 == "Success")
                {

                    // Each default constraint gives a column a value when an insert leaves it out;
                    // for example IncludeInInitialize in CLOCKINIT defaults to 'true'.
                    string mySqlCommand2 = "ALTER TABLE [dbo].[CLOCKINIT] ADD  CONSTRAINT [DF_CLOCKINIT_IncludeInInitialize]  DEFAULT ('true') FOR [IncludeInInitialize]";

                    String Result2 = SendSQLCommand(mySqlCommand2, connectionString);
                    if (Result2 == "Success")
                    {
                        string mySqlCommand3 = "ALTER TABLE [dbo].[CLOCKINIT] ADD  CONSTRAINT [DF_CLOCKINIT_IncludeInUpdate]  DEFAULT ('true') FOR [IncludeInUpdate]";

                        String Result3 = SendSQLCommand(mySqlCommand3, connectionString);
                        if (Result3 == "Success")
                        {
                            string mySqlCommand4 = "ALTER TABLE [dbo].[CLOCKS] ADD  CONSTRAINT [DF_CLOCKS_AUTOGENEMPLOYEEXML]  DEFAULT ((0)) FOR [AUTOGENEMPLOYEEXML]";

                            String Result4 = SendSQLCommand(mySqlCommand4, connectionString);
                            if (Result4 == "Success")
                            {
                                string mySqlCommand5 = "ALTER TABLE [dbo].[CLOCKS] ADD  CONSTRAINT [DF_CLOCKS_AUTOGENBIOMETRICXML]  DEFAULT ((0)) FOR [AUTOGENBIOMETRICXML]";

                                String Result5 = SendSQLCommand(mySqlCommand5, connectionString);
                                if (Result5 == "Success")
                                {
                                    string mySqlCommand6 = "ALTER TABLE [dbo].[GRIDVIEWSETUP] ADD  CONSTRAINT [DF_GRIDVIEWSETUP_ReadOnly]  DEFAULT ((0)) FOR [ReadOnly]";

                                    String Result6 = SendSQLCommand(mySqlCommand6, connectionString);
                                    if (Result6 == "Success")
                                    {

                                        string mySqlCommand61 = "ALTER TABLE [dbo].[GRIDVIEWSETUP] ADD  CONSTRAINT [DF_GRIDVIEWSETUP_KeyField]  DEFAULT ((0)) FOR [KeyField]";

                                        String Result61 = SendSQLCommand(mySqlCommand61, connectionString);
                                        if (Result61 == "Success")
                                        {
                                            string mySqlCommand7 = "ALTER TABLE [dbo].[GRIDVIEWSETUP] ADD  CONSTRAINT [DF_GRIDVIEWSETUP_Visible]  DEFAULT ((1)) FOR [Visible]";

                                            String Result7 = SendSQLCommand(mySqlCommand7, connectionString);
                                            if (Result7 == "Success")
                                            {
                                                string mySqlCommand71 = "ALTER TABLE [dbo].[GRIDVIEWSETUP] ADD  CONSTRAINT [DF_GRIDVIEWSETUP_Width]  DEFAULT ((50)) FOR [Width]";

                                                String Result71 = SendSQLCommand(mySqlCommand71, connectionString);
                                                if (Result71 == "Success")
                                                {
                                                    string mySqlCommand8 = "ALTER TABLE [dbo].[HRCC1DNPERSO] ADD  CONSTRAINT [DF_HRCC1DNPERSO_MESFCT]  DEFAULT ('') FOR [MESFCT]";

                                                    String Result8 = SendSQLCommand(mySqlCommand8, connectionString);
                                                    if (Result8 == "Success")
                                                    {
                                                        string mySqlCommand82 = "ALTER TABLE [dbo].[HRCC1DNPERSO] ADD  CONSTRAINT [DF_HRCC1DNPERSO_MESCOD]  DEFAULT ('') FOR [MESCOD]";

                                                        String Result82 = SendSQLCommand(mySqlCommand82, connectionString);
                                                        if (Result82 == "Success")
                                                        {
                                                            string mySqlCommand9 = "ALTER TABLE [dbo].[PEND] ADD  CONSTRAINT [DF_PEND_TYPE]  DEFAULT ((1)) FOR [TYPE]";

                                                            String Result9 = SendSQLCommand(mySqlCommand9, connectionString);
                                                            if (Result9 == "Success")
                                                            {
                                                                string mySqlCommand10 = "ALTER TABLE [dbo].[PEND] ADD  CONSTRAINT [DF_PEND_THRD]  DEFAULT ((0)) FOR [THRD]";

                                                                String Result10 = SendSQLCommand(mySqlCommand10, connectionString);
                                                                if (Result10 == "Success")
                                                                {
                                                                    string mySqlCommand11 = "ALTER TABLE [dbo].[PEND] ADD  CONSTRAINT [DF_PEND_RUNG]  DEFAULT ((0)) FOR [RUNG]";

                                                                    String Result11 = SendSQLCommand(mySqlCommand11, connectionString);
                                                                    if (Result11 == "Success")
                                                                    {

                                                                        string mySqlCommand12 = "ALTER TABLE [dbo].[PRCS] ADD  CONSTRAINT [DF_PRCS_TRID]  DEFAULT ((0)) FOR [TRID]";

                                                                        String Result12 = SendSQLCommand(mySqlCommand12, connectionString);
                                                                        if (Result12 == "Success")
                                                                        {

                                                                            string mySqlCommand13 = "ALTER TABLE [dbo].[PRCS] ADD  CONSTRAINT [DF_PRCS_SCID]  DEFAULT ((0)) FOR [SCID]";

                                                                            String Result13 = SendSQLCommand(mySqlCommand13, connectionString);
                                                                            if (Result13 == "Success")
                                                                            {
                                                                                string mySqlCommand14 = "ALTER TABLE [dbo].[PRCS] ADD  CONSTRAINT [DF_PRCS_PCID]  DEFAULT ((0)) FOR [PCID]";

                                                                                String Result14 = SendSQLCommand(mySqlCommand14, connectionString);
                                                                                if (Result14 == "Success")
                                                                                {


                                                                                    string mySqlCommand15 = "ALTER TABLE [dbo].[PRCS] ADD  CONSTRAINT [DF_PRCS_ENBL]  DEFAULT ('T') FOR [ENBL]";

                                                                                    String Result15 = SendSQLCommand(mySqlCommand15, connectionString);

                                                                                    if (Result15 == "Success")
                                                                                    {
                                                                                        string mySqlCommand16 = "ALTER TABLE [dbo].[TIMR] ADD  CONSTRAINT [DF_TIMR_TYPE]  DEFAULT ((1)) FOR [TYPE]";
                                                                                        String Result16 = SendSQLCommand(mySqlCommand16, connectionString);
                                                                                        if (Result16 == "Success")
                                                                                        {
                                                                                            // Reached only when every index and constraint
                                                                                            // statement above succeeded.
                                                                                            listBox2.Items.Add("Database Tables Created Successfully");
                                                                                            listBox2.Refresh();

                                                                                            // Switching the database to READ_WRITE goes through
                                                                                            // master, and its result is not checked.
                                                                                            string connectionString3 = "Server=" + textBoxDBServer.Text + ";Integrated security=SSPI;database=master";
                                                                                            SendSQLCommand("ALTER DATABASE " + QuoteIdentifier(textBoxDBName.Text) + " SET  READ_WRITE", connectionString3);

                                                                                        }

                                                                                    }

                                                                                }

                                                                            }

                                                                        }

                                                                    }

                                                                }

                                                            }

                                                        }

                                                    }

                                                }

                                            }

                                        }

                                    }

                                }

                            }

                        }

                    }

                }

            }



        }

        /// <summary>
        /// Runs the two SQL scripts for the selected engine type against the database, then records
        /// the server in the per-user server list. The connection follows the same blank-user rule
        /// as the test buttons.
        /// </summary>
        private void PopulateDatabase()
        {
            string connectionString = "Server=" + textBoxDBServer.Text + ";Integrated security=SSPI;database=" + textBoxDBName.Text;
            if (textBoxDBUser.Text.Trim() != "")
            {
                connectionString = @"Data Source=" + textBoxDBServer.Text + ";Initial Catalog=" + textBoxDBName.Text + ";User ID=" + textBoxDBUser.Text + ";Password=" + textBoxDBPassword.Text + ";MultipleActiveResultSets=True";
            }

            // Get Folder
            string myFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\obnolix\";
            // The type shown is the combo index plus one, the same number used in the script file
            // names.
            listBox2.Items.Add("Populating database " + textBoxDBName.Text + " For PDC Gateway Type:" + (comboBoxEngineType.SelectedIndex + 1));
            this.Refresh();

            // Both script names carry that number: with index 1 selected the files are
            // baseTables2.sql and baseData2.sql in the program folder.
            string myFile = myFolder + @"baseTables" + (comboBoxEngineType.SelectedIndex + 1).ToString() + ".sql";

            string myFile2 = myFolder + @"baseData" + (comboBoxEngineType.SelectedIndex + 1).ToString() + ".sql";

            // Both files are checked before anything runs, so a missing data file does not leave
            // the tables script half-applied.
            if (File.Exists(myFile) == false)
            {
                MessageBox.Show("Missing configuration file: " + myFile);
                return;

            }
            if (File.Exists(myFile2) == false)
            {
                MessageBox.Show("Missing configuration file: " + myFile2);
                return;

            }
            // Run baseTablesX.sql

            string strFile = "";
            string[] blocks;
            if (File.Exists(myFile))
            {
                // The whole table script is read into memory at once.
                StreamReader sr = new StreamReader(myFile);
                strFile = sr.ReadToEnd();

                // GO is a batch separator understood by SQL Server tools, not by SqlCommand, so
                // the script is split into batches at each "GO" followed by a line break. Any
                // tilde already in the script text also becomes a split point, and every batch is
                // sent, empty or not.
                blocks = strFile.Replace("GO\r\n", "~").Split('~');
                foreach (var s1 in blocks)
                {
                    // Failures are logged in listBox2 by SendSQLCommand but do not stop the
                    // remaining batches.
                    SendSQLCommand(s1, connectionString);
                }

            }
            else
            {
                MessageBox.Show("Missing configuration file: " + myFile);
                return;

            }


            if (File.Exists(myFile2))
            {
                StreamReader sr = new StreamReader(myFile2);
                strFile = sr.ReadToEnd();

                // The data script is split at every line break, so each line must be one complete
                // statement.
                blocks = strFile.Replace("\r\n", "~").Split('~');
                foreach (var s1 in blocks)
                {
                    // Blank lines are skipped, so the list does not fill with empty commands.
                    if (s1.Trim() != "")
                    {
                        SendSQLCommand(s1, connectionString);
                    }

                }
            }
            else
            {
                MessageBox.Show("Missing configuration file: " + myFile2);
                return;
            }

            listBox2.Items.Add("Updating Server Connection List");
            listBox2.Refresh();
            // Backslashes in the server name become hyphens because a backslash separates registry
            // keys: "HOST\SQLEXPRESS" is stored as the key "HOST-SQLEXPRESS".
            updateServerConnection(textBoxDBServer.Text.Replace(@"\", @"-"), connectionString);

            listBox2.Items.Add("PDC Gateway Database Generation Complete");
            listBox2.Refresh();
            // The completion message is shown even if some batches failed; those failures are only
            // visible in listBox2.
            MessageBox.Show("PDC Gateway Database Generation Complete", "PDC Gateway", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);




        }

        /// <summary>
        /// Runs one statement on a fresh connection and returns "Success" or the exception message.
        /// Every step of database setup tests its result against that exact literal, and each
        /// statement and its outcome are added to listBox2.
        /// </summary>
        private string SendSQLCommand(string strSQL, string myConn)
        {
            // Logging the statement before running it means a failure message in the list always
            // follows the statement that caused it.
            listBox2.Items.Add("Sending - " + strSQL);

            string Result = "";

            try
            {
                // The using blocks close the connection and command on both success and exception,
                // so each call holds a connection only while its statement runs.
                using (SqlConnection oConn = new SqlConnection(myConn))
                {

                    oConn.Open();
                    using (SqlCommand rsDB = oConn.CreateCommand())
                    {

                        rsDB.CommandText = strSQL;
                        rsDB.ExecuteNonQuery();
                        listBox2.Items.Add("Success");
                        listBox2.Refresh();
                        // ExecuteNonQuery succeeding is the only test; the number of affected rows
                        // is not used.
                        Result = "Success";
                    }
                }
            }
            catch (Exception Ex)
            {
                listBox2.Items.Add(Ex.Message);
                listBox2.Refresh();
                // Any exception, from opening the connection or from the statement, is turned into
                // its message.
                Result = Ex.Message;
            }
            return Result;

        }


        /// <summary>
        /// Records a server entry under the current user's registry key, in a child key named after
        /// the server, with its connection string, log folder and fixed starting values. No SubKey
        /// is assigned here, unlike button1_Click.
        /// </summary>
        private void updateServerConnection(String name, String connectionString)
        {
            ModifyRegistry rk = new ModifyRegistry();
            // This entry is written below the current user's key, while the settings in
            // button1_Click go below the local machine key.
            rk.BaseRegistryKey = Microsoft.Win32.Registry.CurrentUser;
            // Creating the server key first gives the five value writes below an existing parent.
            rk.WriteNewKey(@"SERVERS", name, "");
            rk.WriteNewKey(@"SERVERS" + @"\" + name, "CSTRING", connectionString);
            // Trailing backslashes are removed, so "C:\Logs\" from the folder browser is stored as
            // "C:\Logs".
            rk.WriteNewKey(@"SERVERS" + @"\" + name, "FOLDER", textBoxLogFilePath.Text.TrimEnd(new Char[] { '\\' }));
            // STATUSCHECK, CLIENT and AUTOSTART are always written with these fixed values and
            // overwrite whatever was stored for this server before.
            rk.WriteNewKey(@"SERVERS" + @"\" + name, "STATUSCHECK", "0");
            rk.WriteNewKey(@"SERVERS" + @"\" + name, "CLIENT", "100");
            rk.WriteNewKey(@"SERVERS" + @"\" + name, "AUTOSTART", "0");

        }

        /// <summary>
        /// Empty handler wired to TextChanged in the designer.
        /// </summary>
        private void textBoxLogFilePath_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens ArchiveManager as a modal dialog for the database in the form, building the
        /// connection with the same blank-user rule as the other buttons. The button starts hidden
        /// in the designer layout.
        /// </summary>
        private void buttonArchiver_Click(object sender, EventArgs e)
        {
            string connectionString = "Server=" + textBoxDBServer.Text + ";Integrated security=SSPI;database=" + textBoxDBName.Text;
            if (textBoxDBUser.Text.Trim() != "")
            {
                connectionString = @"Data Source=" + textBoxDBServer.Text + ";Initial Catalog=" + textBoxDBName.Text + ";User ID=" + textBoxDBUser.Text + ";Password=" + textBoxDBPassword.Text + ";MultipleActiveResultSets=True";
            }

            // CString is set before ShowDialog so the dialog has the connection from the start.
            ArchiveManager dlg = new ArchiveManager();
            dlg.CString = connectionString;
            dlg.ShowDialog();
        }
    }
}
