/*
 * Sets up time clocks from rows in a SQL Server database, and handles the menus, tree views and
 * drag-and-drop of the form that shows them. Each initialize method reads one CLOCKS row for the
 * clock's address and init set. It then sends that set's CLOCKINIT rows to the clock in SEQ order:
 * as XML packets through Clock.PostXMLTransaction in the 4500 and 9000 methods, or as command
 * lines through Clock.ProcessAFTCommandline in the 480 methods. The update methods send only rows
 * flagged INCLUDEINUPDATE. Progress lines and the clock's replies are added to listBox2. The
 * project tree handlers take a node's kind from the first three letters of its Tag and its
 * database id from the rest, change the database through helper methods, and reload the tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaTor
{
    public partial class Form1 : Form
    {
        // ******************************************
        // *****   Clock 4500 Initialization    *****
        // ******************************************
        private void initialize4500DB(string id)
        {
            // The whole initialization runs on the UI thread, so these status lines only appear on
            // screen when Refresh repaints the form.
            listBox2.Items.Add("Begin Initalize Kronos 4500 clock...");
            listBox2.Items.Add("Opening database for initialization data...");
            this.Refresh();

            // The connection string is read from the text box on every call, so an edit there
            // applies to the next initialization.
            string connectionString = connectionstr.Text;

            // These locals carry values from the CLOCKS row into every later packet, so the CLOCKS
            // read must finish before the begin packet is built.
            string requestXml = "";
            string sqlcommand = "";
            string ipaddress = "";
            string initid = "";
            string mainMessage = "";
            string mainMessageTime = "";
            string globalMessagePacket = "";
            string trailerMessageTime = "";
            string deviceid = "";

            // The connection stays open across all the HTTP posts below, because the final UPDATE
            // of CLOCKS reuses it.
            using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(connectionString))
            {
                connection.Open();
 
                // The clock ID is passed as a parameter rather than joined into the SQL text.
                sqlcommand = "SELECT * FROM CLOCKS where ID = @ID";

                using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sqlcommand, connection))
                {
                    command.Parameters.AddWithValue("@ID", id);
                    using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                    {

                        // If more than one row matches, each row overwrites the locals and the
                        // last row read wins.
                        while (reader.Read())
                        {


                            // IP becomes part of the post URL, CLOCKINITID selects the step rows,
                            // and DEVICENAME fills each packet's deviceId attribute and later
                            // picks the CLOCKS row to stamp.
                            ipaddress = reader["IP"].ToString().Trim();
                            initid = reader["CLOCKINITID"].ToString().Trim();
                            deviceid = reader["DEVICENAME"].ToString().Trim();

                            // A NULL column reads as DBNull.Value, whose ToString is empty, so a
                            // NULL GlobalMessage1 leaves mainMessage empty and the global message
                            // send further down is skipped.
                            if (reader["GlobalMessage1"] != null)
                            {
                                mainMessage = reader["GlobalMessage1"].ToString().Trim();
                                mainMessageTime = reader["GlobalMessageTime1"].ToString().Trim();

                                // The GlobalMessage2 text is held in globalMessagePacket first,
                                // and the next statement reads it into record 2 before overwriting
                                // the variable with the whole packet, so these two statements must
                                // stay in this order.
                                globalMessagePacket = reader["GlobalMessage2"].ToString().Trim();
                                trailerMessageTime = reader["GlobalMessageTime2"].ToString().Trim();

                                // Worked example: at 14:05:09 the packet carries
                                // time="14:05:09,000", with a fixed ",000" millisecond part, and a
                                // GlobalMessageTime1 of 10 gives displayDuration="P10S".
                                globalMessagePacket = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                                       "<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + deviceid + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" >" +
                                       "<presentation compression=\"none\" encryption=\"none\">" +
                                       "<set><List><GlobalMessage>" +
                                       "<Record id=\"1\" text=\"" + mainMessage + "\" displayDuration=\"P" + mainMessageTime + "S\"/>" +
                                       "<Record id=\"2\" text=\"" + globalMessagePacket + "\" displayDuration=\"P" + trailerMessageTime + "S\"/>" +
                                       "</GlobalMessage></List></set>";
                                // The packet is built while the CLOCKS row is being read but is
                                // posted only after all the CLOCKINIT steps, so its time attribute
                                // is the read time, not the send time.
                                globalMessagePacket += "</presentation></packet>";


                            }
                        }
                    }
                }


                //Send begin

                requestXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                              "<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + deviceid + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" >" +
                              "<presentation compression=\"none\" encryption=\"none\">" +
                              "<set><Command><System><ConfigState state = \"beginInit\"/></System></Command></set></presentation></packet>";

                // The beginInit command opens the configuration sequence; the CLOCKINIT packets,
                // the global message and the Done list are all sent between it and the endInit
                // command near the end.
                listBox2.Items.Add("Send Begin Initialization...");
                // Whatever string PostXMLTransaction returns is added to the list as is, and
                // nothing here inspects it.
                listBox2.Items.Add(Clock.PostXMLTransaction("HTTP://" + ipaddress + "/UE/M8M", requestXml));



                // Repaints so the begin lines show before the step packets are sent.
                this.Refresh();
                //Process all individual registrations and commands                

                using (System.Data.SqlClient.SqlCommand commandin = connection.CreateCommand())
                {
                    // This second reader can only open because the CLOCKS reader above is already
                    // disposed, since a connection without multiple active result sets allows one
                    // open reader at a time. ORDER BY SEQ sets the order in which steps reach the
                    // clock.
                    commandin.CommandText = "SELECT * FROM CLOCKINIT where CLOCKINITID = @CLOCKINITID ORDER BY SEQ ";
                    commandin.Parameters.AddWithValue("@CLOCKINITID", initid);
                    using (System.Data.SqlClient.SqlDataReader readerin = commandin.ExecuteReader())
                    {

                        while (readerin.Read())
                        {

                            // DESCRIPTION is only used as a progress label here; the 480 methods
                            // send it as the command itself.
                            listBox2.Items.Add("Processing " + readerin["DESCRIPTION"].ToString());
                            this.Refresh();

                            // The envelope supplies the packet and presentation tags around the
                            // row, so InitXML holds only what goes inside presentation.
                            requestXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                                          "<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + deviceid + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" >" +
                                          "<presentation compression=\"none\" encryption=\"none\">" + readerin["InitXML"].ToString();
                            requestXml += "</presentation></packet>";
                            // Each post returns its reply string before the reader moves on, so
                            // steps go out one at a time in SEQ order.
                            listBox2.Items.Add(Clock.PostXMLTransaction("HTTP://" + ipaddress + "/UE/M8M", requestXml));
                            this.Refresh();
                        }
                    }
                }

                //Process Global Message
                if (mainMessage != "")
                {
                    // Sent only when GlobalMessage1 was non-empty; the GlobalMessage2 trailer
                    // travels as record 2 of this same packet and is never sent alone.
                    listBox2.Items.Add("Sending Global Message ");
                    listBox2.Items.Add(Clock.PostXMLTransaction("HTTP://" + ipaddress + "/UE/M8M", globalMessagePacket));
                    this.Refresh();
                };

                // The Done list goes out after every step and the global message, and before
                // endInit.
                requestXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                              "<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + deviceid + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" >" +
                              "<presentation compression=\"none\" encryption=\"none\">";
                requestXml += "<set><List><Done></Done></List></set></presentation></packet>";

                // Refresh is called before the post, so "Finalizing..." is visible while the clock
                // is answering.
                listBox2.Items.Add("Finalizing...");
                this.Refresh();
                listBox2.Items.Add(Clock.PostXMLTransaction("HTTP://" + ipaddress + "/UE/M8M", requestXml));

                //Send end
                requestXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                              "<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + deviceid + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" >" +
                              "<presentation compression=\"none\" encryption=\"none\">" +
                              "<set><Command><System><ConfigState state = \"endInit\"/></System></Command></set></presentation></packet>";

                // endInit closes the sequence that beginInit opened.
                listBox2.Items.Add("Send End Initialization...");
                this.Refresh();
                listBox2.Items.Add(Clock.PostXMLTransaction("HTTP://" + ipaddress + "/UE/M8M", requestXml));

                // Update CLOCK last update date and time

                using (System.Data.SqlClient.SqlCommand commandinsert = new System.Data.SqlClient.SqlCommand
                            ("UPDATE CLOCKS SET LASTUPDATE = @LASTUPDATE, RSLT = @RSLT WHERE DEVICENAME = @DEVICENAME", connection))
                {
                    // The row is matched by DEVICENAME, not by the ID it was read with. This runs
                    // only if nothing above threw, because an exception leaves the method before
                    // the stamp.
                    commandinsert.Parameters.AddWithValue("@LASTUPDATE", DateTime.Now);
                    commandinsert.Parameters.AddWithValue("@RSLT", "MON");
                    commandinsert.Parameters.AddWithValue("@DEVICENAME", deviceid);
                    commandinsert.ExecuteNonQuery();
                }
            }
            // Added after the connection's using block has closed and disposed the connection.
            listBox2.Items.Add("Initialize complete. ");
        }


        // ******************************************
        // *****   Clock Initialization INTOUCH *****
        // ******************************************
        private void initialize9000DB(string id)
        {
            // Follows the same sequence as initialize4500DB step for step: CLOCKS row, beginInit,
            // CLOCKINIT packets in SEQ order, optional global message, Done list, endInit, then
            // the CLOCKS stamp. Only the status text differs, so any change to the packet sequence
            // has to be made in both methods.
            listBox2.Items.Add("Begin Initalize Kronos InTouch clock...");
            listBox2.Items.Add("Opening database for initialization data...");
            this.Refresh();

            // The connection string comes from the same text box as in the 4500 method.
            string connectionString = connectionstr.Text;

            string requestXml = "";
            string sqlcommand = "";
            string ipaddress = "";
            string initid = "";
            string mainMessage = "";
            string mainMessageTime = "";
            string globalMessagePacket = "";
            string trailerMessageTime = "";
            string deviceid = "";

            using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(connectionString))
            {
                // As in the 4500 method, this connection serves both reads and the final UPDATE.
                connection.Open();

                sqlcommand = "SELECT * FROM CLOCKS where ID = @ID";

                using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sqlcommand, connection))
                {
                    command.Parameters.AddWithValue("@ID", id);
                    using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                    {

                        while (reader.Read())
                        {


                            ipaddress = reader["IP"].ToString().Trim();
                            // CLOCKINITID links this clock to its ordered rows in CLOCKINIT.
                            initid = reader["CLOCKINITID"].ToString().Trim();
                            deviceid = reader["DEVICENAME"].ToString().Trim();

                            if (reader["GlobalMessage1"] != null)
                            {
                                mainMessage = reader["GlobalMessage1"].ToString().Trim();
                                mainMessageTime = reader["GlobalMessageTime1"].ToString().Trim();

                                // As in the 4500 method, the GlobalMessage2 text sits in
                                // globalMessagePacket only until the next statement places it into
                                // record 2.
                                globalMessagePacket = reader["GlobalMessage2"].ToString().Trim();
                                trailerMessageTime = reader["GlobalMessageTime2"].ToString().Trim();

                                globalMessagePacket = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                                       "<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + deviceid + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" >" +
                                       "<presentation compression=\"none\" encryption=\"none\">" +
                                       "<set><List><GlobalMessage>" +
                                       "<Record id=\"1\" text=\"" + mainMessage + "\" displayDuration=\"P" + mainMessageTime + "S\"/>" +
                                       "<Record id=\"2\" text=\"" + globalMessagePacket + "\" displayDuration=\"P" + trailerMessageTime + "S\"/>" +
                                       "</GlobalMessage></List></set>";
                                globalMessagePacket += "</presentation></packet>";


                            }
                        }
                    }
                }


                //Send begin

                requestXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                              "<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + deviceid + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" >" +
                              "<presentation compression=\"none\" encryption=\"none\">" +
                              "<set><Command><System><ConfigState state = \"beginInit\"/></System></Command></set></presentation></packet>";

                listBox2.Items.Add("Send Begin Initialization...");
                // The begin packet uses the deviceid read above, so the CLOCKS read must finish
                // first.
                listBox2.Items.Add(Clock.PostXMLTransaction("HTTP://" + ipaddress + "/UE/M8M", requestXml));



                this.Refresh();
                //Process all individual registrations and commands                

                using (System.Data.SqlClient.SqlCommand commandin = connection.CreateCommand())
                {
                    // The CLOCKS reader is already disposed here, which lets this reader open on
                    // the same connection.
                    commandin.CommandText = "SELECT * FROM CLOCKINIT where CLOCKINITID = @CLOCKINITID ORDER BY SEQ ";
                    commandin.Parameters.AddWithValue("@CLOCKINITID", initid);
                    using (System.Data.SqlClient.SqlDataReader readerin = commandin.ExecuteReader())
                    {

                        while (readerin.Read())
                        {

                            listBox2.Items.Add("Processing " + readerin["DESCRIPTION"].ToString());
                            this.Refresh();

                            requestXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                                          "<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + deviceid + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" >" +
                                          "<presentation compression=\"none\" encryption=\"none\">" + readerin["InitXML"].ToString();
                            requestXml += "</presentation></packet>";
                            // One post per CLOCKINIT row, each wrapped in the shared envelope.
                            listBox2.Items.Add(Clock.PostXMLTransaction("HTTP://" + ipaddress + "/UE/M8M", requestXml));
                            this.Refresh();
                        }
                    }
                }

                //Process Global Message
                if (mainMessage != "")
                {
                    listBox2.Items.Add("Sending Global Message ");
                    // Skipped when GlobalMessage1 was empty or NULL.
                    listBox2.Items.Add(Clock.PostXMLTransaction("HTTP://" + ipaddress + "/UE/M8M", globalMessagePacket));
                    this.Refresh();
                };

                requestXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                              "<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + deviceid + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" >" +
                              "<presentation compression=\"none\" encryption=\"none\">";
                requestXml += "<set><List><Done></Done></List></set></presentation></packet>";

                listBox2.Items.Add("Finalizing...");
                this.Refresh();
                // The Done list follows all steps, as in the 4500 method.
                listBox2.Items.Add(Clock.PostXMLTransaction("HTTP://" + ipaddress + "/UE/M8M", requestXml));

                //Send end
                requestXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                              "<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + deviceid + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" >" +
                              "<presentation compression=\"none\" encryption=\"none\">" +
                              "<set><Command><System><ConfigState state = \"endInit\"/></System></Command></set></presentation></packet>";

                listBox2.Items.Add("Send End Initialization...");
                this.Refresh();
                // endInit is the last post before the database stamp.
                listBox2.Items.Add(Clock.PostXMLTransaction("HTTP://" + ipaddress + "/UE/M8M", requestXml));

                // Update CLOCK last update date and time

                using (System.Data.SqlClient.SqlCommand commandinsert = new System.Data.SqlClient.SqlCommand
                            ("UPDATE CLOCKS SET LASTUPDATE = @LASTUPDATE, RSLT = @RSLT WHERE DEVICENAME = @DEVICENAME", connection))
                {
                    commandinsert.Parameters.AddWithValue("@LASTUPDATE", DateTime.Now);
                    commandinsert.Parameters.AddWithValue("@RSLT", "MON");
                    commandinsert.Parameters.AddWithValue("@DEVICENAME", deviceid);
                    // Marks the clock with the current time and the RSLT value "MON".
                    commandinsert.ExecuteNonQuery();
                }
            }
            listBox2.Items.Add("Initialize complete. ");
        }

        // ******************************************
        // *****   Clock *Update* 4500          *****
        // ******************************************
        private void update4500DB(string ip, string clockinitid)
        {

            // Sends only the CLOCKINIT rows flagged INCLUDEINUPDATE to the given ip. It does not
            // read CLOCKS, sends no beginInit or endInit and no global message, ends with the Done
            // list, and does not stamp CLOCKS.
            listBox2.Items.Add("Begin Update Kronos 4500 clock...");
            listBox2.Items.Add("Opening database for update data...");

            string connectionString = connectionstr.Text;
            string requestXml = "";
            string deviceid = "";

            using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(connectionString))
            {
                // The connection is only used for the step query and closes before the Done packet
                // goes out.
                connection.Open();

                //Process all individual registrations and commands

                using (System.Data.SqlClient.SqlCommand command = connection.CreateCommand())
                {
                    // INCLUDEINUPDATE = 1 limits the update to a subset of the init rows, still in
                    // SEQ order.
                    command.CommandText = "SELECT * FROM CLOCKINIT where CLOCKINITID = @CLOCKINITID AND INCLUDEINUPDATE = 1 ORDER BY SEQ ";
                    command.Parameters.AddWithValue("@CLOCKINITID", clockinitid);
                    using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                    {

                        while (reader.Read())
                        {

                            listBox2.Items.Add("Processing " + reader["DESCRIPTION"].ToString());
                            this.Refresh();

                            requestXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                                          "<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + deviceid + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" >" +
                                          "<presentation compression=\"none\" encryption=\"none\">" + reader["InitXML"].ToString();
                            requestXml += "</presentation></packet>";
                            // The URL is built from the ip argument, not from a CLOCKS lookup.
                            listBox2.Items.Add(Clock.PostXMLTransaction("HTTP://" + ip + "/UE/M8M", requestXml));
                            this.Refresh();
                        }
                    }
                }
            }

            // Built and posted after the connection's using block has ended, so the database is
            // already closed when the Done list is sent.
            requestXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                          "<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + deviceid + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" >" +
                          "<presentation compression=\"none\" encryption=\"none\">";
            requestXml += "<set><List><Done></Done></List></set></presentation></packet>";

            listBox2.Items.Add("Finalizing...");
            listBox2.Items.Add(Clock.PostXMLTransaction("HTTP://" + ip + "/UE/M8M", requestXml));
            listBox2.Items.Add("Update complete. ");
        }


 
        // ******************************************
        // *****   Clock Initialization 480     *****
        // ******************************************

        private void initialize480DB(string id)
        {
            // Builds no XML: each CLOCKINIT row's DESCRIPTION is itself the command line passed to
            // Clock.ProcessAFTCommandline, and the InitXML column is not read.
            listBox2.Items.Add("Begin Initalize Kronos 480 clock...");
            listBox2.Items.Add("Opening database for initialization data...");

            string connectionString = connectionstr.Text;

            string sqlcommand = "";
            string ipaddress = "";
            string initid = "";
            string mainMessage = "";
            string mainMessageTime = "";
            string trailerMessage = "";
            string trailerMessageTime = "";
            string mainMessageCommand = "";
            string trailerMessageCommand = "";

            using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(connectionString))
            {
                connection.Open();

                // The same CLOCKS lookup as the XML methods, though only the address, the init set
                // and the messages are kept.
                sqlcommand = "SELECT * FROM CLOCKS where ID = @ID";

                using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sqlcommand, connection))
                {
                    command.Parameters.AddWithValue("@ID", id);
                    using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                    {
 
                        while (reader.Read())
                        {
                            // No device name is read, since these command lines are sent only by
                            // ip.
                            ipaddress = reader["IP"].ToString().Trim();
                            initid = reader["CLOCKINITID"].ToString().Trim();

                            if (reader["GlobalMessage1"] != null)
                            {
                                mainMessage = reader["GlobalMessage1"].ToString().Trim();
                                mainMessageTime = reader["GlobalMessageTime1"].ToString().Trim();

                                trailerMessage = reader["GlobalMessage2"].ToString().Trim();
                                trailerMessageTime = reader["GlobalMessageTime2"].ToString().Trim();

                                // Verbatim strings; the message text sits between a fixed prefix
                                // and a closing "#//", so a GlobalMessage1 of "HELLO" gives
                                // "///152#276#HELLO#//".
                                mainMessageCommand = @"///152#276#" + mainMessage + "#//";
                                trailerMessageCommand = @"///152#68#" + trailerMessage + "#//";
                            }
                        }
                    }
                }


                // The step query runs on the same connection after the CLOCKS reader has been
                // disposed.
                using (System.Data.SqlClient.SqlCommand commandin = connection.CreateCommand())
                {
                    commandin.CommandText = "SELECT * FROM CLOCKINIT where CLOCKINITID = @CLOCKINITID ORDER BY SEQ ";
                    commandin.Parameters.AddWithValue("@CLOCKINITID", initid);
                    using (System.Data.SqlClient.SqlDataReader readerin = commandin.ExecuteReader())
                    {

                        while (readerin.Read())
                        {

                            string description = readerin["DESCRIPTION"].ToString().Trim();
                            listBox2.Items.Add("Processing " + description);

                            // The reply is trimmed before it is listed, unlike the message replies
                            // below.
                            listBox2.Items.Add(Clock.ProcessAFTCommandline(ipaddress, description).Trim());
                            // Scrolls the list so the newest line is visible, and then repaints
                            // only the list box.
                            listBox2.TopIndex = listBox2.Items.Count - 1;
                            listBox2.Refresh();
                        }
                    }
                    // Process main message
                    if (mainMessage != "")
                    {
                        // The main message goes out after all CLOCKINIT steps. Its duration
                        // command follows only when a time was given.
                        listBox2.Items.Add("Processing " + mainMessageCommand);
                        listBox2.Items.Add(Clock.ProcessAFTCommandline(ipaddress, mainMessageCommand));
                        if (mainMessageTime != "")
                        {
                            // For example, a GlobalMessageTime1 of "8" gives the command
                            // "///90#52#6#8#//".
                            listBox2.Items.Add("Processing ///90#52#6#" + mainMessageTime + "#//");
                            listBox2.Items.Add(Clock.ProcessAFTCommandline(ipaddress, "///90#52#6#" + mainMessageTime + "#//"));
                        }
                    }

                    // Process trailer message
                    if (trailerMessage != "")
                    {
                        // The trailer is sent independently of the main message, so it can go out
                        // even when GlobalMessage1 is empty.
                        listBox2.Items.Add("Processing " + trailerMessageCommand);
                        listBox2.Items.Add(Clock.ProcessAFTCommandline(ipaddress, trailerMessageCommand));
                        if (trailerMessageTime != "")
                        {
                            // Unlike the main message, a "0" is appended after the trailer time,
                            // so "3" gives "///90#52#5#30#//".
                            listBox2.Items.Add("Processing ///90#52#5#" + trailerMessageTime + "0#//");
                            listBox2.Items.Add(Clock.ProcessAFTCommandline(ipaddress, "///90#52#5#" + trailerMessageTime + "0#//"));
                        }
                    }
                }
            }
            // The 480 path neither brackets its commands with begin or end steps nor stamps
            // LASTUPDATE in CLOCKS.
            listBox2.Items.Add("Initialization complete. ");
        }



        //*********************************************************************
        //**********      Clock *Update* 480     
        //*********************************************************************

        private void update480DB(string ip, string clockinitid)
        {

            // Sends the INCLUDEINUPDATE rows to ip as command lines taken from DESCRIPTION, in SEQ
            // order, with no message commands and no CLOCKS stamp.
            listBox2.Items.Add("Begin Update Kronos 480 clock...");
            listBox2.Items.Add("Opening database for update data...");

            string connectionString = connectionstr.Text;

            using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(connectionString))
            {
                connection.Open();


                using (System.Data.SqlClient.SqlCommand command = connection.CreateCommand())
                {
                    // The same filter and order as update4500DB, but the rows are sent as command
                    // lines.
                    command.CommandText = "SELECT * FROM CLOCKINIT where CLOCKINITID = @CLOCKINITID AND INCLUDEINUPDATE = 1 ORDER BY SEQ ";
                    command.Parameters.AddWithValue("@CLOCKINITID", clockinitid);
                    using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            listBox2.Items.Add("Processing " + reader["DESCRIPTION"].ToString());
                            string caption = reader["DESCRIPTION"].ToString();
                            // textBoxResults is overwritten for each row, so after the loop it
                            // holds the reply for the last row; the list line comes from a
                            // separate call with the same arguments.
                            this.textBoxResults.Text = Clock.ProcessAFTCommandline(ip, caption);
                            listBox2.Items.Add(Clock.ProcessAFTCommandline(ip, caption));
                        }
                    }
                }
            }
            listBox2.Items.Add("Update complete. ");
        }

        private void dataGridViewInitSteps_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void contextMenuStripClocks_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void contextMenuStripClockTree_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Batch collection is the 480 way; the others are sent to 4500 clocks.
            TreeNode node = treeClocks.SelectedNode;
            // The null checks make opening the menu with nothing selected, or on a node without a
            // Tag, count as not a 480 node; a Tag such as "CLK480-12" enables only batch
            // collection.
            bool is480 = node != null && node.Tag != null && node.Tag.ToString().StartsWith("CLK480-");
            batchCollectToolStripMenuItem.Enabled = is480;
            startCollectionToolStripMenuItem.Enabled = !is480;
            stopCollectionToolStripMenuItem.Enabled = !is480;
            resetToolStripMenuItem.Enabled = !is480;
            uploadDevCfgxmlToolStripMenuItem.Enabled = !is480;
        }

        private void fromFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both outputs are cleared so the log shows only this run.
            textBoxResults.Clear();
            listBox2.Items.Clear();
            listBox2.Items.Add("Begin Global Initalization of all enabled clocks...");
            // The walk starts at the tree's first root node, Nodes[0], which must exist or this
            // indexer throws.
            InitializeAllChildNodesFromFiles(treeClocks.Nodes[0]);
            listBox2.Items.Add("Completed Global Initalization of all enabled clocks...");
        }

        private void fromDatabaseToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            textBoxResults.Clear();
            listBox2.Items.Clear();
            listBox2.Items.Add("Begin Global Initalization of all enabled clocks...");
            // The same as the file-based run, but through the database initialization path.
            InitializeAllChildNodesFromDB(treeClocks.Nodes[0]);
            listBox2.Items.Add("Completed Global Initalization of all enabled clocks...");
        }

        private void startCollectionOnAllActiveClocksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Selects each group under the root before calling the single-group handler with the
            // same sender and arguments; the last group stays selected when the loop ends.
            foreach (TreeNode group in treeClocks.Nodes[0].Nodes)
            {
                treeClocks.SelectedNode = group;
                startCollectionToolStripMenuItem1_Click(sender, e);
            }
        }

        private void stopCollectionOnAllActiveClocksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mirrors the start loop, group by group under the first root.
            foreach (TreeNode group in treeClocks.Nodes[0].Nodes)
            {
                treeClocks.SelectedNode = group;
                stopCollectionToolStripMenuItem1_Click(sender, e);
            }
        }

        private void showPunchCountsInLast24HoursToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is toggled on each click, and the tree is rebuilt so the counts appear or
            // disappear at once.
            showPunchCount24 = !showPunchCount24;
            FillClockTreeGroups("");
        }

        private void button13_Click_1(object sender, EventArgs e)
        {
            // The project list is refilled after creation so the new project shows up.
            createPROJ();
            FillProjects();
        }

        private void contextMenuStripPROJ_Click(object sender, EventArgs e)
        {
            // Tag.Remove(0, 3) strips the three-letter type prefix and keeps the numeric id.
            // Nothing happens when no node is selected, as after a click on empty space.
            if (treeView1.SelectedNode == null) return;
            string selectednodid = treeView1.SelectedNode.Tag.ToString().Remove(0, 3);
            // The project tree is rebuilt for the same id so the new entry appears under it.
            createDTFL(selectednodid);
            fillProjectTreeView(selectednodid);
        }

        private void contextMenuStripPROJ_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            // GetNodeAt returns null over empty space, so such a click clears the selection, and
            // the context menu handlers check for that null. Any mouse button selects, so a
            // right-click picks the node that the context menu then acts on.
            TreeNode node = treeView1.GetNodeAt(e.X, e.Y);
            treeView1.SelectedNode = node;
        }

        private void treeView1_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Any Tag whose third character is "F", such as "IBF" or "GWF", blocks renaming, and
            // so do "IBL" nodes; all other kinds can be renamed.
            if (e.Node.Tag.ToString().Substring(2, 1) == "F")
            {
                e.CancelEdit = true;
            }
            if (e.Node.Tag.ToString().Substring(0, 3) == "IBL")
            {
                e.CancelEdit = true;
            }
        }

        private void toolStripMenuItemCPNT_DB_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null) return;
            // The id after the three-letter prefix is the parent that the new connection point is
            // created under.
            string selectednodid = treeView1.SelectedNode.Tag.ToString().Remove(0, 3);
            // IBF nodes get "I" and every other kind gets "O". The next two arguments are fixed
            // per menu item: "4","8" here, "1","4" for the file item and "2","2" for the SAP item.
            if (treeView1.SelectedNode.Tag.ToString().Substring(0,3) == "IBF")
            { createCPNT(selectednodid, "I", "4", "8"); }
            else { createCPNT(selectednodid, "O", "4", "8"); }    
            // Reloads the tree so the new connection point becomes visible.
            loadProjectTree();
        }

        private void toolStripMenuItem2CPNT_File_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null) return;
            string selectednodid = treeView1.SelectedNode.Tag.ToString().Remove(0, 3);
            if (treeView1.SelectedNode.Tag.ToString().Substring(0, 3) == "IBF")
            { createCPNT(selectednodid, "I", "1", "4"); }
            else { createCPNT(selectednodid, "O", "1", "4"); } 
            // Same flow as the database item, with the file item's fixed arguments.
            loadProjectTree();
        }

        private void toolStripMenuItem2CPNT_SAP_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null) return;
            string selectednodid = treeView1.SelectedNode.Tag.ToString().Remove(0, 3);
            if (treeView1.SelectedNode.Tag.ToString().Substring(0, 3) == "IBF")
            { createCPNT(selectednodid, "I", "2", "2"); }
            else { createCPNT(selectednodid, "O", "2", "2"); };
            // Same flow, with the SAP item's fixed arguments.
            loadProjectTree();
        }

        private void saveToolStripButton2_Click(object sender, EventArgs e)
        {

        }

        private void treeView1_ItemDrag(object sender, ItemDragEventArgs e)
        {

            // A left drag offers Move and a right drag offers Copy; DragDrop below acts only on
            // Move and turns Copy away with a message.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                DoDragDrop(e.Item, DragDropEffects.Copy);
            }


        }
        private void treeView1_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts whichever effect the drag source offered, so e.Effect in DragDrop reflects
            // the mouse button that started the drag.
            e.Effect = e.AllowedEffect;
        }

        private void treeView1_DragOver(object sender, DragEventArgs e)
        {
            // Drag coordinates are screen coordinates, so they are mapped into the tree's client
            // area; selecting the node under the pointer highlights the current drop target.
            Point targetPoint = treeView1.PointToClient(new Point(e.X, e.Y));
            treeView1.SelectedNode = treeView1.GetNodeAt(targetPoint); 
        }

        private void treeView1_DragDrop(object sender, DragEventArgs e)
        {

            Point targetPoint = treeView1.PointToClient(new Point(e.X, e.Y));
            TreeNode targetNode = treeView1.GetNodeAt(targetPoint);
            // The data holds the TreeNode itself, because ItemDrag passes e.Item straight to
            // DoDragDrop.
            TreeNode draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            if (targetNode == null) return;

            // A node can never be dropped onto itself or into its own subtree, since either would
            // detach the node from the tree. A drop on empty space, where targetNode is null,
            // does nothing.
            if (!draggedNode.Equals(targetNode) && !ContainsNode(draggedNode, targetNode))
            {
                // A move changes the tree only if DragProcessor accepted it and updated the
                // database; a rejected move leaves the node where it was, though the target is
                // still expanded.
                if (e.Effect == DragDropEffects.Move)
                {
                    if (DragProcessor(draggedNode, targetNode) == true)
                    {
                        // The node is detached before it is added, since a node can belong to only
                        // one parent collection at a time.
                        draggedNode.Remove();
                        targetNode.Nodes.Add(draggedNode);
                    }
                }
                else if (e.Effect == DragDropEffects.Copy)
                {
                    MessageBox.Show("copy not allowed");
                    return;
                }
                targetNode.Expand();
            }
        }

        private bool DragProcessor(TreeNode dragnode, TreeNode targetnode)
        {
            // Only process nodes (PRC) can be moved, and every other kind returns false, so the
            // caller leaves the tree unchanged.
            string nodtype = dragnode.Tag.ToString().Substring(0, 3);

            switch (nodtype)
            {
                case "PRC":
                    // For example, dropping "PRC5" onto "PRC9" calls updatePRCS_PCID("5","9"), so
                    // process 9 becomes the parent of process 5.
                    if (targetnode.Tag.ToString().Substring(0, 3) == "PRC")
                    {
                        string processid = dragnode.Tag.ToString().Remove(0, 3);
                        updatePRCS_PCID(processid,targetnode.Tag.ToString().Remove(0, 3));
                        loadProjectTree();
                        return true;
                    }
                    else if (targetnode.Tag.ToString().Substring(0, 3) == "GWF")
                    {
                        // Dropped onto a GWF node, the process loses its parent process ("0") and
                        // the target's id is passed on through updatePRCS_GWIDPCID.
                        string processid = dragnode.Tag.ToString().Remove(0, 3);
                        updatePRCS_PCID(processid, "0");
                        updatePRCS_GWIDPCID(processid, "0", targetnode.Tag.ToString().Remove(0, 3));
                        loadProjectTree();
                        return true;
                    }
                    // A PRC node dropped onto any other kind is refused.
                    return false;
                default:
                    return false;
            }
        }

        private void labelDragDelete_DragDrop(object sender, DragEventArgs e)
        {
            string message;
            string selectednodid;
            string caption = "PDC Gateway Server";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result;

            // Fired when a node is dropped onto the delete label. PRC, IBL/OBL and DFL nodes are
            // deleted after a Yes answer; any other prefix matches no case and nothing happens.
            TreeNode draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            switch (draggedNode.Tag.ToString().Substring(0, 3))
            {
                case "PRC":  //process delete
                    // The subtree is coloured red while the dialog is open; answering No restores
                    // it with makeChildrenWhite.
                    makeChildrenRed(draggedNode);
                    selectednodid = draggedNode.Tag.ToString().Remove(0, 3);
                    message = "Are you sure you want to delete this process?";
                    result = MessageBox.Show(message, caption, buttons);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The node is first removed from the view, then deleted from the database,
                        // then its children are deleted, and finally the tree is reloaded; the
                        // removed node still holds its children when deleteAllChildren receives
                        // it.
                        draggedNode.Remove();
                        deletePRCS(selectednodid);
                        deleteAllChildren(draggedNode);
                        loadProjectTree(); 
                    }
                    else
                    {
                        makeChildrenWhite(draggedNode);
                    }
                    break;
                // Inbound and outbound connection points share one delete path.
                case "IBL":  //deletecpnt
                case "OBL":
                    makeChildrenRed(draggedNode);
                    selectednodid = draggedNode.Tag.ToString().Remove(0, 3);
                    message = "Are you sure you want to delete this connection point?";
                    result = MessageBox.Show(message, caption, buttons);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        draggedNode.Remove();
                        deleteCPNT(selectednodid);
                        deleteAllChildren(draggedNode);    
                        loadProjectTree();
                    }
                    else
                    {  
                        makeChildrenWhite(draggedNode);
                    }
                    break;
                case "DFL":  //deleteinterface
                    makeChildrenRed(draggedNode);
                    selectednodid = draggedNode.Tag.ToString().Remove(0, 3);
                    // An interface gets the strongest warning because its processes and connection
                    // points go with it.
                    message = "Are you sure you want to delete this interface? WARNING: All processes and connection points will be lost!";
                    result = MessageBox.Show(message, caption, buttons);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        draggedNode.Remove();
                        deleteDTFL(selectednodid);
                        deleteAllChildren(draggedNode); 
                        loadProjectTree();
                    }
                    else
                    {
                        makeChildrenWhite(draggedNode);
                    }
                    break;
            }
        }

    }
}
