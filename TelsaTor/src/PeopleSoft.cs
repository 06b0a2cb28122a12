/*
 * Claims one queued punch row from a SQL table, wraps its fields in an XML request, posts it over
 * HTTP to a configured gateway URL, and writes the gateway's verdict back onto the row. A click on
 * the Punch API tab runs PushPeopleSoftPunches, which calls PostXMLtoPeopleSoft for each row it
 * reads and calls IsXml to screen the reply before parsing it. A success reply leaves the row
 * under its batch tag and stores the transaction id and status code. Any other outcome returns the
 * row to INIT so a later run sends it again. Both send methods write progress to the same list
 * box, and the push reads the destination node and URL straight from the Settings text boxes. The
 * form needs a connection string at construction, which every push uses to open its own
 * connection.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using RestSharp;
using RestSharp.Authenticators;
using System.IO;

namespace TelsaTor
{
    class ObfuscationSettings
    {
    }
    /// <summary>
    /// Settings tab, punch sender and employee tab for the HR gateway. CString is the SQL
    /// connection string used by every push.
    /// </summary>
    public class PeopleSoftModule : Form
    {

        /// <summary>
        /// Holds designer components; Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage3;
        private Button button2;
        private Label label4;
        private Label label1;
        private TabPage tabPage1;
        private TextBox textBox2;
        private ListBox listBox1;
        private TextBox textBoxResult;
        private Button button1;
        private TabPage tabPage2;
        private Label label5;
        private DataGridView dataGridViewAcuityEmployees;
        private TextBox textBoxOrgID;
        private Label label7;
        private Button buttonGetAcuityEpmployees;
        private TextBox textBoxURL;
        private TextBox textBoxDESTINATIONNODE;
        private TextBox textBoxSend;

        /// <summary>
        /// Assigned once by the constructor; each call to PushPeopleSoftPunches opens and closes
        /// its own SqlConnection with it.
        /// </summary>
        public string CString = "";

        /// <summary>
        /// InitializeComponent must run before LoadURLConnection, because it creates the text boxes
        /// that method fills; in the other order their references would still be null.
        /// </summary>
        public PeopleSoftModule(string Cs)
        {
            CString = Cs;
            InitializeComponent();
            LoadURLConnection();
        }

        /// <summary>
        /// Fills the Settings tab from the stored settings when the form is built; button2_Click
        /// writes the same two keys back.
        /// </summary>
        private void LoadURLConnection()
        {

            // The gateway URL is stored under a key named after the destination node, so the node
            // must be loaded first and then used as the key for the URL.
            textBoxDESTINATIONNODE.Text = UtilClass.GetFromGlob("PEOPLESOFT_DESTINATIONNODE", "");
            textBoxURL.Text = UtilClass.GetFromGlob(textBoxDESTINATIONNODE.Text, "");
        }

        /// <summary>
        /// Keys are written in the same order LoadURLConnection reads them, so saving and then
        /// reopening the form restores both fields.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Saving under a new node name writes a new URL key; the key for the old node name is
            // left as it was.
            UtilClass.UpdateGlob("PEOPLESOFT_DESTINATIONNODE", textBoxDESTINATIONNODE.Text, "0", false);
            UtilClass.UpdateGlob(textBoxDESTINATIONNODE.Text, textBoxURL.Text, "0", false);
        }

        /// <summary>
        /// Runs the whole send synchronously on the UI thread and shows either the count summary or
        /// the error text in textBox2.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            textBox2.Text = PushPeopleSoftPunches();
        }

        /// <summary>
        /// Sends the claimed punch batch to the gateway and records the outcome per batch tag. It
        /// returns a summary string and never throws; errors come back as text.
        /// </summary>
        public String PushPeopleSoftPunches()
        {
            int n = 0;
            string msg = "";

            try
            {

                using (SqlConnection Cn = new SqlConnection(CString))
                {
                    // The tag is 25 characters long: the 10-character prefix plus the 15-character
                    // timestamp, taken from local time.
                    var v_newGuid = "SENDING @ " + DateTime.Now.ToString("yyyyMMdd-HHmmss");

                    var _RowCount = 0;
                    // One open connection carries the claim, the SELECT and every per-row UPDATE
                    // that follows.
                    Cn.Open();
                    // Claims at most one queued row by swapping its INIT status for a batch tag
                    // such as "SENDING @ yyyyMMdd-HHmmss". The SELECT and every later UPDATE find
                    // the batch by this tag. The tag has one-second resolution, so two runs in the
                    // same second would share a tag.
                    var cm = "UPDATE top(1) PEOPLESOFTPUNCH SET GWSTAT = @GWSTATNEW WHERE GWSTAT = @GWSTAT ";
                    using (SqlCommand com = new SqlCommand(cm, Cn))
                    {
                        com.Parameters.AddWithValue("@GWSTAT", "INIT");
                        com.Parameters.AddWithValue("@GWSTATNEW", v_newGuid);
                        // Because of top(1), the count here is 0 or 1.
                        _RowCount = com.ExecuteNonQuery();

                    }

                    // With no INIT row there is nothing to send, and the method returns a count of
                    // 0.
                    if (_RowCount > 0)
                    {

                        // This normally returns only the row just claimed, but any older row still
                        // carrying an identical tag is read as well and sent again.
                        cm = "SELECT * FROM PEOPLESOFTPUNCH WHERE GWSTAT = @GWSTAT";
                        using (SqlCommand com = new SqlCommand(cm, Cn))
                        {

                            com.Parameters.AddWithValue("@GWSTAT", v_newGuid);
                            using (SqlDataReader reader = com.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // The list is never cleared, so messages from earlier runs
                                    // stay above the new ones.
                                    listBox1.Items.Add("Building punch message");
                                    // The send runs on the UI thread, so Refresh forces the list
                                    // to repaint while the message loop is blocked.
                                    Refresh();

                                    // The reader stays open while the UPDATE commands below run on
                                    // the same connection. ADO.NET only allows that when CString
                                    // enables MultipleActiveResultSets; otherwise the first UPDATE
                                    // throws and the row keeps its SENDING tag.
                                    var PERNO = reader["BADGEID"].ToString().Trim();

                                    // Only "zz" and the date and time letters are format
                                    // specifiers. ".000000" and the trailing "00" are copied
                                    // literally, so a local offset of -05:00 gives
                                    // "...T14:30:12.000000-0500".
                                    var transDateTime2 = Convert.ToDateTime(reader["PUNCHTIME"]).ToString("yyyy-MM-ddTHH:mm:ss.000000zz00").Trim();
                                    var TCD_ID = reader["DEVICEID"].ToString().Trim(); // terminal device
                                    // TYPE is sent as OVERRIDE_RSN_CD and JOBCODE as EMPL_RCD;
                                    // each value is trimmed and placed into the XML text as it is.
                                    var OVERRIDE_RSN_CD = reader["TYPE"].ToString().Trim();
                                    var EMPL_RCD = reader["JOBCODE"].ToString().Trim();


                                    // Node and URL come from the text boxes, not the saved
                                    // settings, so unsaved edits on the Settings tab apply to this
                                    // run.
                                    var PDESTINATIONNODE = textBoxDESTINATIONNODE.Text;
                                    var TERMINALURL = textBoxURL.Text;

                                    // Only the destination node and the five row-derived fields
                                    // change from one request to the next; the message name, the
                                    // requesting and originating node, and the rest of the
                                    // envelope are fixed text.
                                    var postData = new StringBuilder();
                                    postData.Append("<?xml version = \"1.0\"?>");
                                    postData.Append("<IBRequest>");
                                    postData.Append("<MessageName>UR_PUNCHED_TIME_ADD</MessageName>");
                                    postData.Append("<MessageType/>");
                                    postData.Append("<From>");
                                    postData.Append("<RequestingNode>KRONOS</RequestingNode>");
                                    postData.Append("<OrigUser/>");
                                    postData.Append("<Password/>");
                                    postData.Append("<OrigNode>KRONOS</OrigNode>");
                                    postData.Append("<OrigProcess/>");
                                    postData.Append("<OrigTimeStamp/>");
                                    postData.Append("</From>");
                                    postData.Append("<To>");
                                    postData.Append("<FinalDestination/>");
                                    postData.Append("<DestinationNode>" + PDESTINATIONNODE + "</DestinationNode>");
                                    postData.Append("</To>");
                                    postData.Append("<ContentSections>");
                                    postData.Append("<ContentSection>");
                                    postData.Append("<NonRepudiation>N</NonRepudiation>");
                                    postData.Append("<MessageVersion>VERSION_1</MessageVersion>");
                                    postData.Append("<Data>");
                                    // The inner punch document travels as CDATA text inside Data,
                                    // with its own XML declaration, and is not parsed as part of
                                    // the outer request.
                                    postData.Append("<![CDATA[<?xml version = \"1.0\"?>");
                                    postData.Append("<UR_PUNCHED_TIME_ADD>");
                                    // FieldTypes declares a type for each of the seven fields that
                                    // MsgData then fills, in the same order.
                                    postData.Append("<FieldTypes>");
                                    postData.Append("<TL_PUNCH_INTFC class=\"R\">");
                                    postData.Append("<BADGE_ID type=\"CHAR\" />");
                                    postData.Append("<EMPL_RCD type=\"NUMBER\" />");
                                    postData.Append("<PUNCH_DTTM type=\"DATETIME\" />");
                                    postData.Append("<PUNCH_TYPE type=\"CHAR\" />");
                                    postData.Append("<OVERRIDE_RSN_CD type=\"CHAR\" />");
                                    postData.Append("<TCD_ID type=\"CHAR\" />");
                                    postData.Append("<ADD_DELETE_IND type=\"CHAR\" />");
                                    postData.Append("</TL_PUNCH_INTFC>");
                                    postData.Append("</FieldTypes>");
                                    postData.Append("<MsgData>");
                                    postData.Append("<Transaction>");
                                    postData.Append("<TL_PUNCH_INTFC class=\"R\">");
                                    postData.Append("<BADGE_ID>" + PERNO + "</BADGE_ID>");
                                    postData.Append("<EMPL_RCD>" + EMPL_RCD + "</EMPL_RCD>");
                                    postData.Append("<PUNCH_DTTM>" + transDateTime2 + "</PUNCH_DTTM>");
                                    // PUNCH_TYPE is always 0 and ADD_DELETE_IND always A, whatever
                                    // the row holds.
                                    postData.Append("<PUNCH_TYPE>0</PUNCH_TYPE>");
                                    postData.Append("<OVERRIDE_RSN_CD>" + OVERRIDE_RSN_CD + "</OVERRIDE_RSN_CD>");
                                    postData.Append("<TCD_ID>" + TCD_ID + "</TCD_ID>");
                                    postData.Append("<ADD_DELETE_IND>A</ADD_DELETE_IND>");
                                    postData.Append("</TL_PUNCH_INTFC>");
                                    postData.Append("</Transaction>");
                                    postData.Append("</MsgData>");
                                    postData.Append("</UR_PUNCHED_TIME_ADD>]]>");
                                    postData.Append("</Data>");
                                    postData.Append("</ContentSection>");
                                    postData.Append("</ContentSections>");
                                    postData.Append("</IBRequest>");
                                    var v_PostData = postData.ToString();
                                    // The last request sent stays visible in textBoxSend, and its
                                    // reply in textBoxResult, for inspection after the run.
                                    textBoxSend.Text = v_PostData;
                                    listBox1.Items.Add("Sending punch message to " + PDESTINATIONNODE);
                                    Refresh();
                                    // This blocks the UI thread until a reply arrives or the
                                    // 30-second request timeout fires.
                                    string v_resultPostData = PostXMLtoPeopleSoft(TERMINALURL, v_PostData);
                                    textBoxResult.Text = v_resultPostData;

                                    // These are the exact WebException messages
                                    // PostXMLtoPeopleSoft returns when the connection fails or the
                                    // 30-second timeout expires. Matching is by exact text. The
                                    // UPDATE resets every row carrying the batch tag to INIT, so a
                                    // later run retries them. A reply that is not XML is requeued
                                    // the same way.
                                    if (v_resultPostData == "Unable to connect to the remote server" || v_resultPostData == "The operation has timed out" || !IsXml(v_resultPostData))
                                    {
                                        listBox1.Items.Add(v_resultPostData);
                                        cm = "UPDATE  PEOPLESOFTPUNCH SET GWSTAT = @GWSTATNEW, MESSAGE = @MESSAGE WHERE GWSTAT = @GWSTAT ";

                                        using (SqlCommand cmd = new SqlCommand(cm, Cn))
                                        {
                                            cmd.Parameters.AddWithValue("@GWSTAT", v_newGuid);
                                            cmd.Parameters.AddWithValue("@GWSTATNEW", "INIT");
                                            // MESSAGE receives the failure text, then " @ ", then
                                            // the local time in DateTime's default string form, so
                                            // the reason survives the requeue.
                                            cmd.Parameters.AddWithValue("@MESSAGE", v_resultPostData + " @ " + DateTime.Now);
                                            _RowCount = cmd.ExecuteNonQuery();

                                        }
                                        // Skips the parsing below and moves on to the next row the
                                        // reader returns.
                                        continue;
                                    }

                                    // A root with no "type" attribute throws here. The catch below
                                    // then returns an error and the row keeps its SENDING tag.
                                    var doc = System.Xml.Linq.XDocument.Parse(v_resultPostData);
                                    var rspMessage = doc.Root.Attribute("type").Value;

                                    // Success leaves GWSTAT at the batch tag, which keeps the row
                                    // out of later INIT claims. If TransactionID or StatusCode is
                                    // absent, SelectSingleNode returns null and the exception path
                                    // is taken.
                                    if (rspMessage == "success")
                                    {
                                        // The reply is parsed a third time, now as an XmlDocument,
                                        // so XPath can pull out the two fields.
                                        var xDoc = new XmlDocument();
                                        xDoc.LoadXml(v_resultPostData);
                                        // "//" searches the whole reply at any depth, and the
                                        // first matching element is used.
                                        var strsTransactionID = xDoc.SelectSingleNode("//TransactionID").InnerText;
                                        var strsStatusCode = xDoc.SelectSingleNode("//StatusCode").InnerText;

                                        // MESSAGE holds the literal response type, so every sent
                                        // row reads "success" here, beside the transaction id and
                                        // status code stored as text.
                                        cm = "UPDATE  PEOPLESOFTPUNCH SET MESSAGE = @MESSAGE, STATUSCODE = @STATUSCODE, TRANSACTIONID = @TRANSACTIONID WHERE GWSTAT = @GWSTAT ";

                                        using (SqlCommand cmd = new SqlCommand(cm, Cn))
                                        {
                                            cmd.Parameters.AddWithValue("@GWSTAT", v_newGuid);
                                            cmd.Parameters.AddWithValue("@MESSAGE", rspMessage);
                                            cmd.Parameters.AddWithValue("@TRANSACTIONID", strsTransactionID);
                                            cmd.Parameters.AddWithValue("@STATUSCODE", strsStatusCode);

                                            _RowCount = cmd.ExecuteNonQuery();
                                        }
                                        // n counts successful sends and is the number reported in
                                        // the returned summary.
                                        n = n + 1;
                                        listBox1.Items.Add("Success!");
                                    }
                                    else
                                    {

                                        // Any other response type puts the batch back to INIT and
                                        // stores the type as MESSAGE, so it will be sent again on
                                        // the next run.
                                        cm = "UPDATE  PEOPLESOFTPUNCH SET GWSTAT = @GWSTATNEW, MESSAGE = @MESSAGE WHERE GWSTAT = @GWSTAT ";

                                        using (SqlCommand cmd = new SqlCommand(cm, Cn))
                                        {

                                            cmd.Parameters.AddWithValue("@GWSTAT", v_newGuid);
                                            cmd.Parameters.AddWithValue("@GWSTATNEW", "INIT");
                                            cmd.Parameters.AddWithValue("@MESSAGE", rspMessage);

                                            _RowCount = cmd.ExecuteNonQuery();
                                        }
                                        // The list shows "Error - " followed by whatever type the
                                        // reply carried.
                                        listBox1.Items.Add("Error - " + rspMessage);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The leading quote and method name mark this as error text. Rows already updated
                // keep their new state, and a claimed row whose outcome was not written keeps its
                // batch tag.
                return ("'PushPeopleSoftPunches Error: " + ex.Message);
            }

            // With one successful send the summary ends in "- 1 punch. " with a trailing space,
            // because msg is never filled; with nothing claimed the count is 0.
            return "S-PushKronosWorkforceReadyPunches - " + n + " punch. " + msg;
        }

        /// <summary>
        /// Posts the XML and returns the response body as text. On a network failure it returns the
        /// exception message instead, and callers tell the two apart by that text.
        /// </summary>
        public string PostXMLtoPeopleSoft(string v_strURL, string strXML)
        {

            // The setting is read on every call, so changing VERBOSE_LOG takes effect on the next
            // send without reopening the form.
            var Trace = false;
            // Logging is on only when VERBOSE_LOG is exactly "True".
            if (UtilClass.GetFromGlob("VERBOSE_LOG", "") == "True") { Trace = true; }
            if (Trace)
            {
                // The full request, envelope and punch data, goes to the log before any network
                // call.
                UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Send to PeopleSoft ==> " + strXML);
            }

            XmlDocument v_xmlResponse = null;
            HttpWebRequest v_httpWebRequest;

            HttpWebResponse v_httpResponse = null;

            Stream v_requestStream = null;
            Stream v_responseStream = null;

            String v_strResult = "";
            String v_XMLResult = "";
            // Create Http Request Object
            v_httpWebRequest = WebRequest.Create(v_strURL) as HttpWebRequest;

            try
            {
                // Convert xml string to byte array
                byte[] byteArray = Encoding.UTF8.GetBytes(strXML);
                // Setup rest of properties
                v_httpWebRequest.Method = "POST";
                // No charset is declared, though the body bytes are UTF-8.
                v_httpWebRequest.ContentType = "text/xml";
                // 30000 ms is 30 seconds. When it expires, the caller receives "The operation has
                // timed out" and requeues the batch.
                v_httpWebRequest.Timeout = 30000;


                // Get Request Stream into which we will post data
                v_requestStream = v_httpWebRequest.GetRequestStream();

                // Post Xml Data
                v_requestStream.Write(byteArray, 0, byteArray.Length);

                // Close Request Stream
                v_requestStream.Close();

                // Get Response
                v_httpResponse = (HttpWebResponse)v_httpWebRequest.GetResponse();

                listBox1.Items.Add("Message Sent - awaiting response...");

                // If Response is ok then get response stream and load it into xml document
                if (v_httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    listBox1.Items.Add("Response received!");
                    v_responseStream = v_httpResponse.GetResponseStream();
                    String characterSet = v_httpResponse.CharacterSet;
                    Encoding encoding;

                    // Without a declared charset the body is decoded with the system's default
                    // ANSI code page.
                    if (String.IsNullOrEmpty(characterSet))
                    {
                        encoding = System.Text.Encoding.Default;
                    }
                    else
                    {
                        // An unknown charset name throws here, and the general catch returns that
                        // exception's message, which the caller requeues as non-XML text.
                        encoding = System.Text.Encoding.GetEncoding(characterSet);
                    }

                    StreamReader readStream = new StreamReader(v_responseStream, encoding);

                    // The whole body is read into memory before parsing, and the raw text is kept
                    // so it can be returned if parsing fails.
                    v_XMLResult = readStream.ReadToEnd();

                    XmlDocument tempXml = new XmlDocument();

                    // Well-formed XML is returned as re-serialized InnerXml; any other body is
                    // returned unchanged.
                    try
                    {
                        tempXml.LoadXml(v_XMLResult);
                        v_xmlResponse = tempXml;
                        // PreserveWhitespace is left false, so indentation between elements is
                        // dropped from the returned text.
                        v_strResult = v_xmlResponse.InnerXml;
                    }
                    catch
                    {
                        v_strResult = v_XMLResult;
                    }

                }
                // Close HttpResponse
                v_httpResponse.Close();

            }
            catch (WebException we)
            {
                // ProtocolError means the server answered with an error status. Its body is
                // returned as-is, without logging, so the caller can read the response type from
                // it.
                if (we.Status == WebExceptionStatus.ProtocolError)
                {
                    // The server's error body is read to the end and returned whatever its format;
                    // the caller then screens it with IsXml before looking for a type attribute.
                    var response = we.Response;
                    using (var stream = new StreamReader(response.GetResponseStream()))
                    {
                        var result = stream.ReadToEnd();
                        return result;
                    }
                }
                if (Trace)
                {
                    UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "ERROR ==> " + we.Message);
                }
                // The caller compares this message against its two connection-failure strings; any
                // other message is requeued by the caller's IsXml check.
                return we.Message;
            }
            catch (Exception ex)
            {
                if (ex.Message == "Root element is missing.")
                {
                    return v_XMLResult;
                }
                if (Trace)
                {
                    UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "ERROR ==> " + ex.Message);
                }
                // Any other failure returns its message as the reply text, which the caller treats
                // as non-XML and requeues.
                return (ex.Message);
            }
            finally
            {
                v_requestStream = null;
                v_responseStream = null;
                v_httpResponse = null;
                v_httpWebRequest = null;
            }
            if (Trace)
            {
                // Reached only on the normal path; replies returned from the catch blocks are not
                // logged as received.
                UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Received from PeopleSoft ==> " + v_strResult);
            }
            return v_strResult;
        }

        /// <summary>
        /// Only XmlException yields false, and any other exception propagates. When this returns
        /// true, the caller parses the same text again with XDocument, and once more with
        /// XmlDocument on success.
        /// </summary>
        private static bool IsXml(string s)
        {
            try { System.Xml.Linq.XDocument.Parse(s); return true; }
            catch (XmlException) { return false; }
        }

        /// <summary>
        /// Releases designer components, then the form's own resources through the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three tabs. Settings is added first and SelectedIndex is 0, so it is the tab
        /// shown on open. button2 saves the settings and button1 sends punches, while the Employee
        /// API tab holds an organization id box, a button and a grid.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.tabControl1 = new TabControl();
            this.tabPage3 = new TabPage();
            this.textBoxURL = new TextBox();
            this.button2 = new Button();
            this.label4 = new Label();
            this.textBoxDESTINATIONNODE = new TextBox();
            this.label1 = new Label();
            this.tabPage1 = new TabPage();
            this.textBoxSend = new TextBox();
            this.textBox2 = new TextBox();
            this.listBox1 = new ListBox();
            this.textBoxResult = new TextBox();
            this.button1 = new Button();
            this.tabPage2 = new TabPage();
            this.label5 = new Label();
            this.dataGridViewAcuityEmployees = new DataGridView();
            this.textBoxOrgID = new TextBox();
            this.label7 = new Label();
            this.buttonGetAcuityEpmployees = new Button();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAcuityEmployees)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(854, 504);
            this.tabControl1.TabIndex = 87;
            // 
            // tabPage3
            // 

            this.tabPage3.Controls.Add(this.textBoxURL);
            this.tabPage3.Controls.Add(this.button2);
            this.tabPage3.Controls.Add(this.label4);
            this.tabPage3.Controls.Add(this.textBoxDESTINATIONNODE);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Location = new Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(846, 478);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Settings";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // textBoxURL
            // 
            this.textBoxURL.Location = new Point(266, 48);
            this.textBoxURL.Name = "textBoxURL";
            this.textBoxURL.Size = new Size(550, 20);
            this.textBoxURL.TabIndex = 108;
            // 
            // button2
            // 
            this.button2.Location = new Point(715, 94);
            this.button2.Name = "button2";
            this.button2.Size = new Size(101, 23);
            this.button2.TabIndex = 107;
            this.button2.Text = "Save Settings";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(24, 20);
            this.label4.Margin = new Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(147, 13);
            this.label4.TabIndex = 104;
            this.label4.Text = "PeopleSoft API Settings ";
            // 
            // textBoxDESTINATIONNODE
            // 
            this.textBoxDESTINATIONNODE.Location = new Point(150, 48);
            this.textBoxDESTINATIONNODE.Name = "textBoxDESTINATIONNODE";
            this.textBoxDESTINATIONNODE.Size = new Size(95, 20);
            this.textBoxDESTINATIONNODE.TabIndex = 101;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 51);
            this.label1.Name = "label1";
            this.label1.Size = new Size(89, 13);
            this.label1.TabIndex = 100;
            this.label1.Text = "Destination Node";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.textBoxSend);
            this.tabPage1.Controls.Add(this.textBox2);
            this.tabPage1.Controls.Add(this.listBox1);
            this.tabPage1.Controls.Add(this.textBoxResult);
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(846, 478);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Punch API";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // textBoxSend
            // 
            this.textBoxSend.Location = new Point(166, 30);
            this.textBoxSend.Multiline = true;
            this.textBoxSend.Name = "textBoxSend";
            this.textBoxSend.ScrollBars = ScrollBars.Both;
            this.textBoxSend.Size = new Size(465, 177);
            this.textBoxSend.TabIndex = 99;
            // 
            // textBox2
            // 
            this.textBox2.Location = new Point(166, 385);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(465, 70);
            this.textBox2.TabIndex = 98;
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new Point(667, 35);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(120, 394);
            this.listBox1.TabIndex = 97;
            // 
            // textBoxResult
            // 
            this.textBoxResult.Location = new Point(166, 213);
            this.textBoxResult.Multiline = true;
            this.textBoxResult.Name = "textBoxResult";
            this.textBoxResult.ScrollBars = ScrollBars.Both;
            this.textBoxResult.Size = new Size(465, 166);
            this.textBoxResult.TabIndex = 96;
            // 
            // button1
            // 
            this.button1.Location = new Point(18, 120);
            this.button1.Name = "button1";
            this.button1.Size = new Size(120, 27);
            this.button1.TabIndex = 95;
            this.button1.Text = "Send Top Punch";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.dataGridViewAcuityEmployees);
            this.tabPage2.Controls.Add(this.textBoxOrgID);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.buttonGetAcuityEpmployees);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(846, 478);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Employee API";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(14, 19);
            this.label5.Margin = new Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(181, 13);
            this.label5.TabIndex = 99;
            this.label5.Text = "PeopleSoft API Get Employees";
            // 
            // dataGridViewAcuityEmployees
            // 
            this.dataGridViewAcuityEmployees.AllowUserToAddRows = false;
            this.dataGridViewAcuityEmployees.AllowUserToDeleteRows = false;
            this.dataGridViewAcuityEmployees.AllowUserToOrderColumns = true;
            this.dataGridViewAcuityEmployees.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridViewAcuityEmployees.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewAcuityEmployees.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridViewAcuityEmployees.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewAcuityEmployees.Location = new Point(17, 104);
            this.dataGridViewAcuityEmployees.Name = "dataGridViewAcuityEmployees";
            this.dataGridViewAcuityEmployees.Size = new Size(807, 165);
            this.dataGridViewAcuityEmployees.TabIndex = 98;
            // 
            // textBoxOrgID
            // 
            this.textBoxOrgID.Location = new Point(165, 47);
            this.textBoxOrgID.Name = "textBoxOrgID";
            this.textBoxOrgID.Size = new Size(201, 20);
            this.textBoxOrgID.TabIndex = 95;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(14, 50);
            this.label7.Name = "label7";
            this.label7.Size = new Size(78, 13);
            this.label7.TabIndex = 94;
            this.label7.Text = "Organization Id";
            // 
            // buttonGetAcuityEpmployees
            // 
            this.buttonGetAcuityEpmployees.Location = new Point(397, 47);
            this.buttonGetAcuityEpmployees.Name = "buttonGetAcuityEpmployees";
            this.buttonGetAcuityEpmployees.Size = new Size(200, 23);
            this.buttonGetAcuityEpmployees.TabIndex = 93;
            this.buttonGetAcuityEpmployees.Text = "Get PeopleSoft Employees (API)";
            this.buttonGetAcuityEpmployees.UseVisualStyleBackColor = true;
            // 
            // PeopleSoftModule
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(914, 544);
            this.Controls.Add(this.tabControl1);
            this.Name = "PeopleSoftModule";
            this.Text = "PeopleSoftModule";
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAcuityEmployees)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
