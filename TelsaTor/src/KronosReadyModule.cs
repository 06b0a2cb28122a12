/*
 * Shows a form for a SOAP time-and-attendance service and for a local table of punches. The
 * Settings tab loads and saves the service URL, user name and password through UtilClass global
 * settings. Its buttons call the service in one of two ways: through the SaaSHRService proxy with
 * a UsernameToken and WSEPolicy, or by posting a hand-built envelope through CallWebService.
 * Either way, a fault body carried by a WebException is reduced to one message by displayfault.
 * The Punch tab reads WORKFORCEREADYPUNCH with the connection string given to the constructor. It
 * writes cell edits, row deletions and column layout back through UtilClass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Net;
using System.Data.SqlClient;
using System.Reflection;

namespace TelsaTor {
    [Obfuscation(Exclude = true)]
    public class KronosReadyModule : Form {
        /// <summary>
        /// Connection string taken from the constructor; fillPunchGrid opens a new SqlConnection
        /// with it on each refresh.
        /// </summary>
        public string CString = "";
        /// <summary>
        /// Cell under the most recent right-click in the punch grid, set by
        /// dataGridViewWFRPunches_CellMouseClick.
        /// </summary>
        private DataGridViewCell clickedCell;
        /// <summary>
        /// Name of the grid whose column menu was opened last by a right mouse-up.
        /// </summary>
        public string CurrentDGV;
        /// <summary>
        /// When false, column moves and resizes in the punch grid still show on screen but are not
        /// saved through UtilClass.
        /// </summary>
        public Boolean GUIAdmin = true;

        /// <summary>
        /// Owns the context menu so that Dispose releases it with the form.
        /// </summary>
        private IContainer components = null;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Label label5;
        private DataGridView dataGridView1;
        private Button buttonGetAcuityEpmployees;
        private Label label38;
        private TabPage tabPage3;
        private Button button2;
        private TextBox textBoxPassword;
        private Label label3;
        private Label label4;
        private TextBox textBoxUserId;
        private Label label2;
        private TextBox textBoxURL;
        private Label label1;
        private Label label6;
        private TextBox textBox3;
        private Button button3;
        private TextBox textBox2;
        private ListBox listBox1;
        private TextBox textBoxResult;
        private Button button1;
        private Label label7;
        private DataGridView dataGridViewWFRPunches;
        private Button button4;
        private Label label72;
        private TextBox textBoxEmployeePunches;
        private Label label67;
        private Label label66;
        private TextBox textBox5;
        private TextBox textBox4;
        private Label label56;
        private TextBox textBoxNumberRecsPunches;
        private Label label55;
        private TextBox textBoxGWSTATPunches;
        private ContextMenuStrip contextMenuStripGridConfig;
        private ToolStripMenuItem editColumnsToolStripMenuItem;
        private ToolStripMenuItem addColumnToolStripMenuItem;
        private ToolStripMenuItem deleteColumnToolStripMenuItem;

    /// <summary>
    /// The order matters: CString must be set before fillPunchGrid opens a connection, and
    /// InitializeComponent must create the controls before LoadURLConnection and fillPunchGrid
    /// write into them. The grid is filled once when the form opens and again on Refresh.
    /// </summary>
    public KronosReadyModule(string Cs) {
            CString = Cs;

            InitializeComponent();
            LoadURLConnection();
            fillPunchGrid();
        }

        private void LoadURLConnection() {
            // Reads the same three keys that button2_Click saves, so saved settings reappear the
            // next time the form opens.
            textBoxURL.Text = UtilClass.GetFromGlob("WORKFORCE_READY_URL_BASE", "");
            textBoxUserId.Text = UtilClass.GetFromGlob("WORKFORCE_READY_USER", "");
            textBoxPassword.Text = UtilClass.GetFromGlob("WORKFORCE_READY_PASSWORD", "");
        }
        /// <summary>
        /// HELLO WORLD -  TEST
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {

            // Sends an empty helloWorld request to check the URL and credentials. On success the
            // service's return text and current date are added to the list box.
            try {
                SaaSHRService servicesub = new SaaSHRService();
                servicesub.Url = textBoxURL.Text;

                // The password travels as plain text rather than a digest, which matches the
                // PasswordText type written by hand in getEmployees. The token Id is the same in
                // both places.
                Microsoft.Web.Services3.Security.Tokens.UsernameToken userToken = new Microsoft.Web.Services3.Security.Tokens.UsernameToken(textBoxUserId.Text, textBoxPassword.Text, Microsoft.Web.Services3.Security.Tokens.PasswordOption.SendPlainText);
                userToken.Id = "UsernameToken-2";
                servicesub.SetClientCredential(userToken);

                servicesub.SetPolicy(new WSEPolicy());


                helloWorldType sendhello = new helloWorldType();
                helloWorldResponseType retVal = servicesub.helloWorld(sendhello);

                listBox1.Items.Add(retVal.@return);
                listBox1.Items.Add(retVal.currentDate);


            } catch (System.Web.Services.Protocols.SoapHeaderException se) {
                // SoapHeaderException derives from SoapException, so its catch has to come first;
                // reversed, the general clause would hide it.
                textBox2.Text = "SoapHeaderException " + se.ToString();


            } catch (System.Web.Services.Protocols.SoapException soap) {
                textBox2.Text = "SoapException " + soap.ToString();

            } catch (WebException webEx) {
                // A WebException has a Response only when the server answered with an error
                // status. Its body then goes raw to textBoxResult and as a parsed fault message to
                // the list box. A failure with no answer, such as a timeout, only sets textBox2.
                string errorText = "";
                if (webEx.Response != null) {
                    using (StreamReader streamReader = new StreamReader(webEx.Response.GetResponseStream())) {
                        errorText = streamReader.ReadToEnd();
                        textBoxResult.Text = errorText;
                        listBox1.Items.Add(displayfault(errorText));
                    }
                }
                textBox2.Text = webEx.Message;

            } catch (Exception e1) {
                textBox2.Text = "Exception " + e1.ToString();

            }


        }



        /// <summary>
        /// Posts an XML string to a URL and returns the response body as text. On any failure it
        /// returns error text instead (a fault body, an exception message, or the XmlException text
        /// for malformed input), so callers receive a string in every case and cannot tell success
        /// from failure by the return value alone.
        /// </summary>
        private String CallWebService(String sendThis, String _url) {
            // An empty action still sends a SOAPAction header, with an empty value.
            string soapAction = "";
            try {
                // A bad URL or a host that can't be reached throws here, before any response.
                XmlDocument soapEnvelopeXml = CreateSoapEnvelope(sendThis);
                HttpWebRequest webRequest = CreateWebRequest(_url, soapAction);
                InsertSoapEnvelopeIntoWebRequest(soapEnvelopeXml, webRequest);

                // The wait blocks the calling thread until the response arrives.
                // Mono completes the request on the synchronization context it was begun on, here the UI thread the wait
                // blocks, so it is begun without one.
                System.Threading.SynchronizationContext uiContext = System.Threading.SynchronizationContext.Current;
                System.Threading.SynchronizationContext.SetSynchronizationContext(null);
                IAsyncResult asyncResult = webRequest.BeginGetResponse(null, null);
                // The context is put back right after the begin call, so the rest of this method
                // and later UI code on this thread see it unchanged.
                System.Threading.SynchronizationContext.SetSynchronizationContext(uiContext);
                asyncResult.AsyncWaitHandle.WaitOne();


                // EndGetResponse throws WebException for an HTTP error status such as 500, so SOAP
                // fault bodies reach the WebException handler and not this block.
                using (WebResponse webResponse = webRequest.EndGetResponse(asyncResult)) {

                    
                    // Logs the HTTP status name, for example "OK", on the success path only.
                    listBox1.Items.Add(((HttpWebResponse)webResponse).StatusCode.ToString());

                    using (StreamReader rd = new StreamReader(webResponse.GetResponseStream())) {
                        
                        string soapResult = rd.ReadToEnd();
                        return soapResult;
                    }

                }
            } catch (System.Web.Services.Protocols.SoapHeaderException se) {
                textBox2.Text = se.Message;

                return se.Message;

            } catch (System.Web.Services.Protocols.SoapException se) {
                textBox2.Text = se.Message;
                return se.Message;

            } catch (System.Net.WebException webEx) {

                string errorText = "";
                
                // The raw fault XML is returned, so getEmployees shows the whole body in
                // textBoxResult. textBox2 is left unchanged on this path.
                if (webEx.Response != null) {
                    using (StreamReader streamReader = new StreamReader(webEx.Response.GetResponseStream())) {
                        errorText = streamReader.ReadToEnd();
                        displayfault(errorText);
                        return errorText;
                    }
                }
                // Reached when no response was received at all; only the exception message is
                // available.
                textBox2.Text = webEx.Message;
                return webEx.Message;

            } catch (Exception e) {
                textBox2.Text = e.Message;

                return e.Message;
            }

        }

        /// <summary>
        /// Sets up a SOAP 1.1 style POST: text/xml in UTF-8 with a SOAPAction header. The body is
        /// written afterwards by InsertSoapEnvelopeIntoWebRequest.
        /// </summary>
        private HttpWebRequest CreateWebRequest(string url, string action) {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Headers.Add("SOAPAction", action);
            webRequest.ContentType = "text/xml;charset=utf-8";
            webRequest.Accept = "gzip, deflate";
            webRequest.Method = "POST";
            return webRequest;

        }
        /// <summary>
        /// LoadXml throws XmlException on text that is not well-formed. CallWebService catches it
        /// in its general handler and returns the message.
        /// </summary>
        private XmlDocument CreateSoapEnvelope(string sendThis) {
            XmlDocument soapEnvelop = new XmlDocument();
            soapEnvelop.LoadXml(sendThis);
            return soapEnvelop;
        }
        private static void InsertSoapEnvelopeIntoWebRequest(XmlDocument soapEnvelopeXml, HttpWebRequest webRequest) {

            // Disposing the stream finishes the request body, which must happen before
            // BeginGetResponse is called.
            using (Stream stream = webRequest.GetRequestStream()) {
                soapEnvelopeXml.Save(stream);
            }

        }

        /// <summary>
        /// Returns the service's detail message when present, then the SOAP faultstring. Otherwise,
        /// and for a body that is not XML, it returns "no fault message".
        /// </summary>
        private String displayfault(string xmldoc) {
            // Example: a body of Envelope/Body/Fault/faultstring with the text "Bad login" and no
            // detail element yields "Bad login". An HTML error page that is not well-formed XML
            // throws XmlException and yields "no fault message".
            try {
                using (XmlReader reader = XmlReader.Create(new StringReader(xmldoc))) {
                    XmlNameTable nameTable = reader.NameTable;
                    XmlNamespaceManager man = new XmlNamespaceManager(nameTable);
                    // Only the SOAP 1.1 envelope namespace is bound, so a response in any other
                    // envelope namespace matches neither path and gives "no fault message".
                    man.AddNamespace("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");

                    XElement root = XElement.Load(reader);
                    // Paths are taken relative to the root Envelope element. detail, faultData and
                    // message carry no prefix, so they match only elements in no namespace. The
                    // first match wins.
                    XElement fault = root.XPathSelectElement("soapenv:Body/soapenv:Fault/detail/faultData/message", man);

                    if (fault != null) {
                        return fault.Value;
                    }

                

                    fault = root.XPathSelectElement("soapenv:Body/soapenv:Fault/faultstring", man);
                    if (fault != null) {
                        return fault.Value;
                    }
                    return "no fault message";
                

                }
            } catch (XmlException) {
                return "no fault message";
            }
        }
        private void label3_Click(object sender, EventArgs e) {

        }

        private void button2_Click(object sender, EventArgs e) //Save
        {
            // The three keys are the ones LoadURLConnection reads. Only the password is saved with
            // the last argument set to true.
            UtilClass.UpdateGlob("WORKFORCE_READY_URL_BASE", textBoxURL.Text, "0", false);
            UtilClass.UpdateGlob("WORKFORCE_READY_USER", textBoxUserId.Text, "0", false);
            UtilClass.UpdateGlob("WORKFORCE_READY_PASSWORD", textBoxPassword.Text, "0", true);

        }

        private void button3_Click(object sender, EventArgs e) //Post Punches
        {
            // Refresh repaints the status line before the synchronous service call blocks the UI
            // thread.
            listBox1.Items.Add("Post punches...");
            Refresh();
            Refresh();
            try {
                SaaSHRService postPunches = new SaaSHRService();
                postPunches.Url = textBoxURL.Text;
                Microsoft.Web.Services3.Security.Tokens.UsernameToken userToken = new Microsoft.Web.Services3.Security.Tokens.UsernameToken(textBoxUserId.Text, textBoxPassword.Text, Microsoft.Web.Services3.Security.Tokens.PasswordOption.SendPlainText);
                userToken.Id = "UsernameToken-2";
                postPunches.SetClientCredential(userToken);

                postPunches.SetPolicy(new WSEPolicy());
                runDataImport_RawTimePunchesType post = new runDataImport_RawTimePunchesType();
                post.version = 1;
                DataImportRequest dip = new DataImportRequest();
                // Each DataLine is one comma-separated line of quoted fields. The first is a
                // header naming Badge Id, Local Time, Type and EIN Name, and each following line
                // is one punch in that column order.
                dip.DataLine = new string[] { " \"Badge Id\",\"Local Time\",\"Type\",\"EIN Name\"", "\"654321\", \"10/26/2015 05:00p\", \"OUT\", \"APS5866 Sample Company\"" };
                post.DataImportRequest = dip;

                runDataImport_ResponseType rdr = postPunches.runDataImport_RawTimePunches(post);
                // An error message is shown, but processing still goes on to read
                // DataImportResult.
                if (rdr.errorMessage != null) {
                    listBox1.Items.Add(rdr.errorMessage);

                }

                // If DataImportResult is null, the foreach throws NullReferenceException, which
                // the final catch puts in textBox2.
                msg[] responseData = rdr.DataImportResult;


                foreach (msg x in responseData) {
                    var linenum_str = x.linenum.ToString();
                    var type_str = x.type;
                    var id_str = x.id;
                    var text_str = x.text;
                    // Each result line is shown as "linenum | type | id | text", for example "2 |
                    // ERROR | 17 | text".
                    listBox1.Items.Add(linenum_str + " | " + type_str + " | " + id_str + " | " + text_str);

                }



            } catch (System.Web.Services.Protocols.SoapHeaderException se) {
                textBox2.Text = se.Message;
            } catch (System.Web.Services.Protocols.SoapException soap) {
                textBox2.Text = soap.Message;
            } catch (System.Net.WebException webEx) {
                string errorText = "";

                if (webEx.Response != null) {


                    using (StreamReader streamReader = new StreamReader(webEx.Response.GetResponseStream())) {
                        errorText = streamReader.ReadToEnd();

                        listBox1.Items.Add(displayfault(errorText));
                    }
                }
                textBox2.Text = webEx.Message;

            } catch (Exception ex) {
                textBox2.Text = ex.Message;
            }


        }


        private void button4_Click(object sender, EventArgs e) //List Available Reports 
        {
            listBox1.Items.Add("Request List of Available Reports...");
            Refresh();
            try {
                SaaSHRService listReports = new SaaSHRService();
                listReports.Url = textBoxURL.Text;
                Microsoft.Web.Services3.Security.Tokens.UsernameToken userToken = new Microsoft.Web.Services3.Security.Tokens.UsernameToken(textBoxUserId.Text, textBoxPassword.Text, Microsoft.Web.Services3.Security.Tokens.PasswordOption.SendPlainText);
                userToken.Id = "UsernameToken-2";
                listReports.SetClientCredential(userToken);
                listReports.SetPolicy(new WSEPolicy());

                listAvailableReportsType listrep = new listAvailableReportsType();
                // Asks for reports matching this name and category. Only errorMessage from the
                // response is shown.
                listrep.reportName = "Employee List";
                listrep.reportCategory = "Employee Lists";


                listAvailableReportsResponseType results = listReports.listAvailableReports(listrep);
                if (results.errorMessage != null) {
                    listBox1.Items.Add(results.errorMessage);
                }


            } catch (System.Web.Services.Protocols.SoapHeaderException se) {
                textBox2.Text = se.Message;


            } catch (System.Web.Services.Protocols.SoapException soap) {
                textBox2.Text = soap.Message;

            } catch (WebException webEx) {
                string errorText = "";

                if (webEx.Response != null) {
                    using (StreamReader streamReader = new StreamReader(webEx.Response.GetResponseStream())) {
                        errorText = streamReader.ReadToEnd();
                        listBox1.Items.Add(displayfault(errorText));
                    }
                }
                textBox2.Text = webEx.Message;
            } catch (Exception ex) {
                textBox2.Text = ex.Message;

            }
        }

        private void buttonGetAcuityEpmployees_Click(object sender, EventArgs e) {
            getEmployees();
        }

        /// <summary>
        /// Runs the saved report "Employees for Clock" as XML by posting a hand-built envelope that
        /// carries its own security header, instead of going through the proxy. Whatever
        /// CallWebService returns, report or error text, ends up in textBoxResult.
        /// </summary>
        private void getEmployees() {
            listBox1.Items.Add("Querying employees...");
            Refresh();
            // User name and password are inserted into raw XML, so markup characters must be
            // escaped. For example, "a&b" becomes "a&amp;b". Without this the envelope fails to
            // parse.
            string _username = System.Security.SecurityElement.Escape(textBoxUserId.Text);
            string _password = System.Security.SecurityElement.Escape(textBoxPassword.Text);

            StringBuilder sb = new StringBuilder();
            sb.Append("<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ta=\"http://saashr.com/ta\">");
            sb.Append("<soapenv:Header>");
            // mustUnderstand="1" requires the server to process the security header, or to fault
            // if it cannot.
            sb.Append("<wsse:Security soapenv:mustUnderstand=\"1\" xmlns:wsse=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">");
            sb.Append("<wsse:UsernameToken wsu:Id=\"UsernameToken-2\" xmlns:wsu=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">");
            sb.Append("<wsse:Username>" + _username + "</wsse:Username>");
            sb.Append("<wsse:Password Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">" + _password + "</wsse:Password>");
            sb.Append("</wsse:UsernameToken>");
            sb.Append("</wsse:Security>");
            sb.Append("</soapenv:Header>");
            sb.Append("<soapenv:Body>");
            sb.Append("<ta:runReport_ByName>");
            sb.Append("<ta:version>1</ta:version>");
            sb.Append("<ta:reportCategory>Employee Lists</ta:reportCategory>");
            sb.Append("<ta:reportName>Employee List</ta:reportName>");
            sb.Append("<ta:reportSavedName>Employees for Clock</ta:reportSavedName>");
            sb.Append("<ta:outputType>XML</ta:outputType>");
            sb.Append("</ta:runReport_ByName>");
            sb.Append("</soapenv:Body>");
            sb.Append("</soapenv:Envelope>");

            
            String soapString = sb.ToString();
            string url = textBoxURL.Text;
            // On success retVal is the raw report XML. Otherwise it is fault XML or an exception
            // message.
            String retVal = CallWebService(soapString, url);
           
           
            textBoxResult.Text = retVal;
        }


        private void button5_Click(object sender, EventArgs e) //Get Companies
        {
            listBox1.Items.Add("Get Companies...");
            Refresh();
            Refresh();
            try {
                SaaSHRService getComp = new SaaSHRService();
                getComp.Url = textBoxURL.Text;
                Microsoft.Web.Services3.Security.Tokens.UsernameToken userToken = new Microsoft.Web.Services3.Security.Tokens.UsernameToken(textBoxUserId.Text, textBoxPassword.Text, Microsoft.Web.Services3.Security.Tokens.PasswordOption.SendPlainText);
                userToken.Id = "UsernameToken-2";
                getComp.SetClientCredential(userToken);

                getComp.SetPolicy(new WSEPolicy());
                getCompaniesType gets = new getCompaniesType();
                gets.version = 1;
                // The request asks for exactly the company ids in this array, here a single one.
                long[] cms = { 5866 };
                gets.companyId = cms;

                listCompaniesResponseType cms_resp = getComp.getCompanies(gets);
                if (cms_resp.errorMessage != null) {
                    listBox1.Items.Add(cms_resp.errorMessage);
                }
                listCompanyRowType[] companies = cms_resp.company;

                

            } catch (System.Web.Services.Protocols.SoapHeaderException se) {
                textBox2.Text = se.Message;


            } catch (System.Web.Services.Protocols.SoapException soap) {
                textBox2.Text = soap.Message;

            } catch (WebException webEx) {
                string errorText = "";

                if (webEx.Response != null) {
                    using (StreamReader streamReader = new StreamReader(webEx.Response.GetResponseStream())) {
                        errorText = streamReader.ReadToEnd();

                        listBox1.Items.Add(displayfault(errorText));
                    }
                }
                textBox2.Text = webEx.Message;

            } catch (Exception ex) {
                textBox2.Text = ex.Message;
            }

        }

        private void button4_Click_1(object sender, EventArgs e) {
            fillPunchGrid();
        }

        /// <summary>
        /// Runs two queries with the same filters on one connection: a count for textBox5, then the
        /// rows themselves, newest first. A filter box that is blank after trimming adds no
        /// condition. Every error, including a configured column missing from the table, ends in a
        /// message box.
        /// </summary>
        private void fillPunchGrid() {

            try {
                string selectSQL = "";
               
                // Builds the grid columns and returns their field names. Those names decide which
                // reader columns are read for each row.
                List<string> names = UtilClass.GenerateDGVColumns(dataGridViewWFRPunches, "dataGridViewWFRPunches", "WORKFORCEREADYPUNCH");
                using (SqlConnection CONDB = new SqlConnection(CString))
                {
                    CONDB.Open();
                    // Example: GWSTAT "N" with a blank employee gives "SELECT count(*) as cnt FROM
                    // WORKFORCEREADYPUNCH  WHERE GWSTAT = @GWSTAT ". Adding badge "123" appends "
                    // AND BadgeId = @BadgeID ".
                    selectSQL = "SELECT count(*) as cnt FROM WORKFORCEREADYPUNCH ";
                    if (textBoxGWSTATPunches.Text.ToString().Trim() != "")
                    {
                        selectSQL += " WHERE GWSTAT = @GWSTAT ";
                    }
                    if (textBoxEmployeePunches.Text.ToString().Trim() != "")
                    {
                        // Contains("WHERE") tells whether the GWSTAT condition is already present,
                        // which decides between AND and WHERE.
                        if (selectSQL.Contains("WHERE"))
                        {
                            selectSQL += " AND BadgeId = @BadgeID ";
                        }
                        else
                        {
                            selectSQL += " WHERE BadgeId = @BadgeId ";
                        }
                    }
                    using (SqlCommand COMD = new SqlCommand(selectSQL, CONDB))
                    {
                        if (textBoxGWSTATPunches.Text.ToString().Trim() != "")
                        {
                            // Filter values go in as parameters and are never concatenated into
                            // the SQL.
                            COMD.Parameters.AddWithValue("@GWSTAT", textBoxGWSTATPunches.Text.ToString().Trim());
                        }
                        if (textBoxEmployeePunches.Text.ToString().Trim() != "")
                        {
                            COMD.Parameters.AddWithValue("@BadgeId", textBoxEmployeePunches.Text.ToString().Trim());
                        }
                        using (SqlDataReader SQLReader = COMD.ExecuteReader())
                        {


                            if (SQLReader.Read())
                            {
                                // The count ignores the TOP limit, so it reports every matching
                                // row even when fewer are displayed.
                                textBox5.Text = SQLReader["cnt"].ToString();


                            }
                        }
                    }
                    selectSQL = "SELECT";
                    int topRecs;
                    // Only a parsed integer is placed in the SQL. The designer default "1000"
                    // gives "SELECT TOP 1000 * FROM ...". Text that is blank or not a number adds
                    // no TOP, so all rows load. A negative number makes SQL Server reject the
                    // query, which ends in the message box.
                    if (int.TryParse(textBoxNumberRecsPunches.Text.Trim(), out topRecs))
                    {
                        selectSQL = selectSQL + " TOP " + topRecs.ToString();
                    }
                    selectSQL += " * FROM WORKFORCEREADYPUNCH";
                    if (textBoxGWSTATPunches.Text.ToString().Trim() != "")
                    {
                        selectSQL += " WHERE GWSTAT = @GWSTAT ";
                    }
                    if (textBoxEmployeePunches.Text.ToString().Trim() != "")
                    {
                        if (selectSQL.Contains("WHERE"))
                        {
                            selectSQL += " AND BadgeId = @BadgeId ";
                        }
                        else
                        {
                            selectSQL += " WHERE BadgeId = @BadgeId ";
                        }
                    }

                    selectSQL += " ORDER BY LocalTime DESC ";

                    using (SqlCommand COMD = new SqlCommand(selectSQL, CONDB))
                    {
                        if (textBoxGWSTATPunches.Text.ToString().Trim() != "")
                        {
                            COMD.Parameters.AddWithValue("@GWSTAT", textBoxGWSTATPunches.Text.ToString().Trim());
                        }
                        if (textBoxEmployeePunches.Text.ToString().Trim() != "")
                        {
                            COMD.Parameters.AddWithValue("@BadgeId", textBoxEmployeePunches.Text.ToString().Trim());
                        }
                        using (SqlDataReader SQLReader = COMD.ExecuteReader())
                        {
                            while (SQLReader.Read())
                            {
                                // Rows.Add fills cells by column index, so the order of names must
                                // match the grid's column order.
                                string[] row = new string[names.Count];
                                int cnt = 0;
                                foreach (string name in names)
                                {
                                    // A database NULL reads as DBNull, whose ToString is "", so
                                    // the cell shows empty.
                                    row[cnt] = SQLReader[name].ToString().Trim();
                                    cnt++;
                                }
                                dataGridViewWFRPunches.Rows.Add(row);
                            }
                        }
                    }
                }
                dataGridViewWFRPunches.ClearSelection();
                {
                    // Items[1] is the Add Column item because of the AddRange order in
                    // InitializeComponent. Reordering the menu changes which item receives the
                    // field list.
                    ToolStripMenuItem addItem = contextMenuStripGridConfig.Items[1] as ToolStripMenuItem;
                    UtilClass.showAvailableFields("WORKFORCEREADYPUNCH", names, "dataGridViewWFRPunches", addItem);
                }

            } catch(Exception ex) {
                MessageBox.Show("Punches Display Page -  " + ex.Message.ToString());

            }
        }

        private void dataGridViewWFRPunches_MouseUp(object sender, MouseEventArgs e) {
            // Only the right button opens the column menu, placed at the pointer within the grid.
            if (e.Button == MouseButtons.Right) {
                CurrentDGV = dataGridViewWFRPunches.Name;
                contextMenuStripGridConfig.Show(dataGridViewWFRPunches, e.X, e.Y);

            }

        }
        private void dataGridViewWFRPunches_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            try {
                DataGridView dgview = (DataGridView)sender;
                if (e.Button == MouseButtons.Right) {
                    // A header click has row index -1, so the cell comes from row 0 of that
                    // column. Any exception, for example an empty grid, is only written to the
                    // console.
                    if (e.RowIndex >= 0) {
                        clickedCell = dgview.Rows[e.RowIndex].Cells[e.ColumnIndex];

                    } else {
                        clickedCell = dgview.Rows[0].Cells[e.ColumnIndex];
                    }
                }
            } catch (Exception ex) {
                Console.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void dataGridViewWFRPunches_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e) {
            if (GUIAdmin == true) {
                // Saves the new display index under the grid and column names.
                UtilClass.updateGridViewDisplayIndex(e.Column.DataGridView.Name, e.Column.Name, e.Column.DisplayIndex);
            }
        }

        private void dataGridViewWFRPunches_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
            if (GUIAdmin == true) {
                // Saves the new width under the grid and column names.
                UtilClass.updateGridViewColumnWidth(e.Column.DataGridView.Name, e.Column.Name, e.Column.Width);
            }
        }

        /// <summary>
        /// The row is deleted from the table by its GWID. Cancelling leaves both the grid and the
        /// table unchanged.
        /// </summary>
        private void dataGridViewWFRPunches_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e) {
            // For a multi-row delete the grid raises this event once per row. The loop matches
            // e.Row, so each call deletes only its own record.
            if (MessageBox.Show("Do you want really to delete the selected row", "Confirm", MessageBoxButtons.OKCancel) != DialogResult.OK) {
                e.Cancel = true;
            } else {
                foreach (DataGridViewRow r in dataGridViewWFRPunches.SelectedRows) {
                    if (r != e.Row) continue;
                    string sRB = r.Cells["GWID"].Value.ToString();
                    UtilClass.deleteRecord("WORKFORCEREADYPUNCH", "", sRB);

                }
            }
        }

        private void addColumnToolStripMenuItem_Click(object sender, EventArgs e) {

        }

        private void addColumnToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            // The field title comes from the clicked entry. The grid name comes from the Tag of
            // the parent menu item.
            String fieldtitle = e.ClickedItem.Text.ToString();
            String dgvname = e.ClickedItem.OwnerItem.Tag.ToString();
            UtilClass.AddClickedItemToGridGonfig(dgvname, fieldtitle);
            // Only the punch grid is rebuilt, so the newly configured column appears right away.
            if (dgvname == "dataGridViewWFRPunches") {
                fillPunchGrid();
            }
        }

        private void dataGridViewWFRPunches_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            DataGridView dgview = (DataGridView)sender;
            int row_index;
            // Position is taken from the current cell, not from the event arguments, and the
            // current cell's column and value are the ones saved.
            Point cell_index = dgview.CurrentCellAddress;
            row_index = cell_index.Y;
            // Y is -1 when the grid has no current cell, and a row typed into the grid's new row
            // has no GWID yet. Nothing is written then.
            if (row_index < 0 || dgview.Rows[row_index].Cells["GWID"].Value == null) {
                return;
            }
            int column_index = dgview.CurrentCellAddress.X;

            // Example: editing LocalTime in a row whose GWID is 42 calls updateField with the
            // table, "", "42", "LocalTime" and the new text.
            UtilClass.updateField("WORKFORCEREADYPUNCH", "", dgview.Rows[row_index].Cells["GWID"].Value.ToString(), dgview.CurrentCell.OwningColumn.Name, dgview.CurrentCell.Value.ToString());
        }

        private void dataGridViewWFRPunches_SelectionChanged(object sender, EventArgs e) {
            if (dataGridViewWFRPunches.SelectedRows.Count > 0) {
                // Shows the 1-based position of the row at SelectedRows[0]; index 0 shows "1".
                // With no selection it shows "0".
                textBox4.Text = (dataGridViewWFRPunches.SelectedRows[0].Index + 1).ToString();
            } else {
                textBox4.Text = "0";
            }
        }

        private void KronosReadyModule_Resize(object sender, EventArgs e) {
            // Keeps fixed margins. Example: a 900×600 form gives an 850×500 tab control and
            // 800×375 grids.
            tabControl1.Width = this.Width-50;
            tabControl1.Height = this.Height - 100;

            dataGridViewWFRPunches.Width = tabControl1.Width  - 50;
            dataGridViewWFRPunches.Height = tabControl1.Height - 125;

            dataGridView1.Width = tabControl1.Width - 50;
            dataGridView1.Height = tabControl1.Height - 125;

        }

        private void contextMenuStripGridConfig_Opening(object sender, System.ComponentModel.CancelEventArgs e) {

        }

        private void deleteColumnToolStripMenuItem_Click(object sender, EventArgs e) {

        }

        private void editColumnsToolStripMenuItem_Click(object sender, EventArgs e) {

        }

        protected override void Dispose(bool disposing) {
            // components is null only if InitializeComponent never ran. The base class still
            // releases the controls themselves.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. Settings is added first and SelectedIndex is 0,
        /// so the form opens on it. Post Punches starts hidden, and Records to Display starts at
        /// "1000". The employee grid blocks user adds and deletes, while the punch grid keeps the
        /// defaults, so its new row and row deletion feed CellValueChanged and UserDeletingRow.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.tabControl1 = new TabControl();
            this.tabPage3 = new TabPage();
            this.button3 = new Button();
            this.textBox2 = new TextBox();
            this.listBox1 = new ListBox();
            this.textBoxResult = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.textBoxPassword = new TextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.textBoxUserId = new TextBox();
            this.label2 = new Label();
            this.textBoxURL = new TextBox();
            this.label1 = new Label();
            this.tabPage1 = new TabPage();
            this.label72 = new Label();
            this.textBoxEmployeePunches = new TextBox();
            this.label67 = new Label();
            this.label66 = new Label();
            this.textBox5 = new TextBox();
            this.textBox4 = new TextBox();
            this.label56 = new Label();
            this.textBoxNumberRecsPunches = new TextBox();
            this.label55 = new Label();
            this.textBoxGWSTATPunches = new TextBox();
            this.button4 = new Button();
            this.dataGridViewWFRPunches = new DataGridView();
            this.label7 = new Label();
            this.tabPage2 = new TabPage();
            this.label6 = new Label();
            this.textBox3 = new TextBox();
            this.label5 = new Label();
            this.dataGridView1 = new DataGridView();
            this.buttonGetAcuityEpmployees = new Button();
            this.label38 = new Label();
            this.contextMenuStripGridConfig = new ContextMenuStrip(this.components);
            this.editColumnsToolStripMenuItem = new ToolStripMenuItem();
            this.addColumnToolStripMenuItem = new ToolStripMenuItem();
            this.deleteColumnToolStripMenuItem = new ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewWFRPunches)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStripGridConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new Point(12, 44);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(854, 504);
            this.tabControl1.TabIndex = 86;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.button3);
            this.tabPage3.Controls.Add(this.textBox2);
            this.tabPage3.Controls.Add(this.listBox1);
            this.tabPage3.Controls.Add(this.textBoxResult);
            this.tabPage3.Controls.Add(this.button1);
            this.tabPage3.Controls.Add(this.button2);
            this.tabPage3.Controls.Add(this.textBoxPassword);
            this.tabPage3.Controls.Add(this.label3);
            this.tabPage3.Controls.Add(this.label4);
            this.tabPage3.Controls.Add(this.textBoxUserId);
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Controls.Add(this.textBoxURL);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Location = new Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(846, 478);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Settings";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Location = new Point(153, 110);
            this.button3.Name = "button3";
            this.button3.Size = new Size(124, 27);
            this.button3.TabIndex = 112;
            this.button3.Text = "Post Punches";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // textBox2
            // 
            this.textBox2.Location = new Point(27, 364);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(760, 70);
            this.textBox2.TabIndex = 111;
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new Point(491, 141);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(296, 212);
            this.listBox1.TabIndex = 110;
            // 
            // textBoxResult
            // 
            this.textBoxResult.Location = new Point(27, 141);
            this.textBoxResult.Multiline = true;
            this.textBoxResult.Name = "textBoxResult";
            this.textBoxResult.ScrollBars = ScrollBars.Both;
            this.textBoxResult.Size = new Size(433, 217);
            this.textBoxResult.TabIndex = 109;
            // 
            // button1
            // 
            this.button1.Location = new Point(27, 110);
            this.button1.Name = "button1";
            this.button1.Size = new Size(120, 27);
            this.button1.TabIndex = 108;
            this.button1.Text = "Hello World Test";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(539, 79);
            this.button2.Name = "button2";
            this.button2.Size = new Size(101, 23);
            this.button2.TabIndex = 107;
            this.button2.Text = "Save Settings";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new Point(393, 79);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new Size(108, 20);
            this.textBoxPassword.TabIndex = 106;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(301, 82);
            this.label3.Name = "label3";
            this.label3.Size = new Size(76, 13);
            this.label3.TabIndex = 105;
            this.label3.Text = "API Password:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(24, 20);
            this.label4.Margin = new Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(227, 13);
            this.label4.TabIndex = 104;
            this.label4.Text = "Kronos Workforce Ready API Settings ";
            // 
            // textBoxUserId
            // 
            this.textBoxUserId.Location = new Point(175, 79);
            this.textBoxUserId.Name = "textBoxUserId";
            this.textBoxUserId.Size = new Size(108, 20);
            this.textBoxUserId.TabIndex = 103;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(24, 82);
            this.label2.Name = "label2";
            this.label2.Size = new Size(83, 13);
            this.label2.TabIndex = 102;
            this.label2.Text = "API User Name:";
            // 
            // textBoxURL
            // 
            this.textBoxURL.Location = new Point(175, 48);
            this.textBoxURL.Name = "textBoxURL";
            this.textBoxURL.Size = new Size(465, 20);
            this.textBoxURL.TabIndex = 101;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 51);
            this.label1.Name = "label1";
            this.label1.Size = new Size(96, 13);
            this.label1.TabIndex = 100;
            this.label1.Text = "WEB Service URL";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label72);
            this.tabPage1.Controls.Add(this.textBoxEmployeePunches);
            this.tabPage1.Controls.Add(this.label67);
            this.tabPage1.Controls.Add(this.label66);
            this.tabPage1.Controls.Add(this.textBox5);
            this.tabPage1.Controls.Add(this.textBox4);
            this.tabPage1.Controls.Add(this.label56);
            this.tabPage1.Controls.Add(this.textBoxNumberRecsPunches);
            this.tabPage1.Controls.Add(this.label55);
            this.tabPage1.Controls.Add(this.textBoxGWSTATPunches);
            this.tabPage1.Controls.Add(this.button4);
            this.tabPage1.Controls.Add(this.dataGridViewWFRPunches);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(846, 478);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Punch API";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new Point(206, 55);
            this.label72.Name = "label72";
            this.label72.Size = new Size(81, 13);
            this.label72.TabIndex = 112;
            this.label72.Text = "Employee Filter:";
            // 
            // textBoxEmployeePunches
            // 
            this.textBoxEmployeePunches.Location = new Point(294, 51);
            this.textBoxEmployeePunches.Name = "textBoxEmployeePunches";
            this.textBoxEmployeePunches.Size = new Size(80, 20);
            this.textBoxEmployeePunches.TabIndex = 111;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new Point(530, 55);
            this.label67.Margin = new Padding(2, 0, 2, 0);
            this.label67.Name = "label67";
            this.label67.Size = new Size(45, 13);
            this.label67.TabIndex = 110;
            this.label67.Text = "Record:";
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new Point(650, 54);
            this.label66.Margin = new Padding(2, 0, 2, 0);
            this.label66.Name = "label66";
            this.label66.Size = new Size(16, 13);
            this.label66.TabIndex = 109;
            this.label66.Text = "of";
            // 
            // textBox5
            // 
            this.textBox5.Location = new Point(671, 51);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new Size(72, 20);
            this.textBox5.TabIndex = 108;
            // 
            // textBox4
            // 
            this.textBox4.Location = new Point(575, 51);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Size(70, 20);
            this.textBox4.TabIndex = 107;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new Point(379, 53);
            this.label56.Margin = new Padding(2, 0, 2, 0);
            this.label56.Name = "label56";
            this.label56.Size = new Size(99, 13);
            this.label56.TabIndex = 106;
            this.label56.Text = "Records to Display:";
            // 
            // textBoxNumberRecsPunches
            // 
            this.textBoxNumberRecsPunches.Location = new Point(482, 50);
            this.textBoxNumberRecsPunches.Margin = new Padding(2);
            this.textBoxNumberRecsPunches.Name = "textBoxNumberRecsPunches";
            this.textBoxNumberRecsPunches.Size = new Size(33, 20);
            this.textBoxNumberRecsPunches.TabIndex = 105;
            this.textBoxNumberRecsPunches.Text = "1000";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new Point(19, 55);
            this.label55.Name = "label55";
            this.label55.Size = new Size(82, 13);
            this.label55.TabIndex = 104;
            this.label55.Text = "GWSTAT Filter:";
            // 
            // textBoxGWSTATPunches
            // 
            this.textBoxGWSTATPunches.Location = new Point(107, 51);
            this.textBoxGWSTATPunches.Name = "textBoxGWSTATPunches";
            this.textBoxGWSTATPunches.Size = new Size(80, 20);
            this.textBoxGWSTATPunches.TabIndex = 103;
            // 
            // button4
            // 
            this.button4.Location = new Point(753, 22);
            this.button4.Name = "button4";
            this.button4.Size = new Size(75, 23);
            this.button4.TabIndex = 102;
            this.button4.Text = "Refresh";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click_1);
            // 
            // dataGridViewWFRPunches
            // 
            this.dataGridViewWFRPunches.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewWFRPunches.Location = new Point(22, 77);
            this.dataGridViewWFRPunches.Name = "dataGridViewWFRPunches";
            this.dataGridViewWFRPunches.Size = new Size(806, 379);
            this.dataGridViewWFRPunches.TabIndex = 101;
            this.dataGridViewWFRPunches.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridViewWFRPunches_CellMouseClick);
            this.dataGridViewWFRPunches.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridViewWFRPunches_CellValueChanged);
            this.dataGridViewWFRPunches.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(this.dataGridViewWFRPunches_ColumnDisplayIndexChanged);
            this.dataGridViewWFRPunches.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dataGridViewWFRPunches_ColumnWidthChanged);
            this.dataGridViewWFRPunches.SelectionChanged += new EventHandler(this.dataGridViewWFRPunches_SelectionChanged);
            this.dataGridViewWFRPunches.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dataGridViewWFRPunches_UserDeletingRow);
            this.dataGridViewWFRPunches.MouseUp += new MouseEventHandler(this.dataGridViewWFRPunches_MouseUp);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new Point(19, 22);
            this.label7.Margin = new Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new Size(230, 13);
            this.label7.TabIndex = 100;
            this.label7.Text = "Kronos Workforce Ready Punch Queue";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.textBox3);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.dataGridView1);
            this.tabPage2.Controls.Add(this.buttonGetAcuityEpmployees);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(846, 478);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Employee API";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(649, 61);
            this.label6.Name = "label6";
            this.label6.Size = new Size(67, 13);
            this.label6.TabIndex = 103;
            this.label6.Text = "# of records:";
            // 
            // textBox3
            // 
            this.textBox3.Location = new Point(722, 58);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Size(100, 20);
            this.textBox3.TabIndex = 102;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(14, 19);
            this.label5.Margin = new Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(261, 13);
            this.label5.TabIndex = 99;
            this.label5.Text = "Kronos Workforce Ready API Get Employees";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new Point(17, 85);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(805, 374);
            this.dataGridView1.TabIndex = 98;
            // 
            // buttonGetAcuityEpmployees
            // 
            this.buttonGetAcuityEpmployees.Location = new Point(17, 56);
            this.buttonGetAcuityEpmployees.Name = "buttonGetAcuityEpmployees";
            this.buttonGetAcuityEpmployees.Size = new Size(200, 23);
            this.buttonGetAcuityEpmployees.TabIndex = 93;
            this.buttonGetAcuityEpmployees.Text = "Test Employees (API)";
            this.buttonGetAcuityEpmployees.UseVisualStyleBackColor = true;
            this.buttonGetAcuityEpmployees.Click += new EventHandler(this.buttonGetAcuityEpmployees_Click);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new Point(14, 19);
            this.label38.Margin = new Padding(2, 0, 2, 0);
            this.label38.Name = "label38";
            this.label38.Size = new Size(218, 13);
            this.label38.TabIndex = 87;
            this.label38.Text = "Kronos Workforce Ready API Module";
            // 
            // contextMenuStripGridConfig
            // 
            this.contextMenuStripGridConfig.Items.AddRange(new ToolStripItem[] {
            this.editColumnsToolStripMenuItem,
            this.addColumnToolStripMenuItem,
            this.deleteColumnToolStripMenuItem});
            this.contextMenuStripGridConfig.Name = "contextMenuStripGridConfig";
            this.contextMenuStripGridConfig.Size = new Size(154, 92);
            this.contextMenuStripGridConfig.Opening += new CancelEventHandler(this.contextMenuStripGridConfig_Opening);
            // 
            // editColumnsToolStripMenuItem
            // 
            this.editColumnsToolStripMenuItem.Name = "editColumnsToolStripMenuItem";
            this.editColumnsToolStripMenuItem.Size = new Size(153, 22);
            this.editColumnsToolStripMenuItem.Text = "Edit Columns";
            this.editColumnsToolStripMenuItem.Click += new EventHandler(this.editColumnsToolStripMenuItem_Click);
            // 
            // addColumnToolStripMenuItem
            // 
            this.addColumnToolStripMenuItem.Name = "addColumnToolStripMenuItem";
            this.addColumnToolStripMenuItem.Size = new Size(153, 22);
            this.addColumnToolStripMenuItem.Text = "Add Column";
            this.addColumnToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.addColumnToolStripMenuItem_DropDownItemClicked);
            this.addColumnToolStripMenuItem.Click += new EventHandler(this.addColumnToolStripMenuItem_Click);
            // 
            // deleteColumnToolStripMenuItem
            // 
            this.deleteColumnToolStripMenuItem.Name = "deleteColumnToolStripMenuItem";
            this.deleteColumnToolStripMenuItem.Size = new Size(153, 22);
            this.deleteColumnToolStripMenuItem.Text = "Delete Column";
            this.deleteColumnToolStripMenuItem.Click += new EventHandler(this.deleteColumnToolStripMenuItem_Click);
            // 
            // KronosReadyModule
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(873, 556);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.tabControl1);
            this.Name = "KronosReadyModule";
            this.Text = "KronosReadyModule";
            this.Resize += new EventHandler(this.KronosReadyModule_Resize);
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((ISupportInitialize)(this.dataGridViewWFRPunches)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStripGridConfig.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
