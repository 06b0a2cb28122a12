/*
 * Runs a communication check against the time clocks in the CLOCKS table, and handles the form's
 * clock-report menu items, the interface-file field tree and the reordering of interfaces.
 * ClockComCheck picks clocks by device name, by group or all of them, then branches on each row's
 * TYPE. A 480 clock gets two text commands through Clock.AsynchSendCommand. An InTouch or 4500
 * clock gets an XML DeviceStatus request posted over HTTP; its reply is decoded into status lines
 * and a clock-drift check, and is followed by a FIFO rule query. Progress goes to listBox2 and
 * UtilClass.PutCLOCKCOMLOG, and results are written back as the clock's status. The save handler
 * updates the CPNT row from the tool strip fields before renaming and saving treeViewIB, and
 * moveDTFL rewrites DTFL.SEQ for every sibling after a move.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Xml.Linq;
using System.Text;
using System.Net.NetworkInformation;
using System.Threading;
using System.Configuration;
using System.Timers;
using System.Security.Principal;
using Microsoft.Win32;
using System.Linq;
using Microsoft.Web.Services3;
using System.Security.Cryptography;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Xsl;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.ServiceProcess;
using System.ComponentModel;

using System.Data.SqlClient;
using System.Data.Common;
using System.Data.Sql;
using Microsoft.CSharp;
using SAP.Middleware.Connector;
namespace TelsaTor
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Returns "S - ComCheck n Clocks" when the whole table scan finishes, or "ERROR Clock
        /// ComCheck-&gt; message" when connecting, querying or reading a row's columns fails. A
        /// failure talking to one clock is logged and listed but does not stop the loop. A
        /// non-empty DEVICENAME wins over DEVICEGROUP, and with both empty every clock is checked.
        /// A null argument counts as given, because null is not equal to "", and it is then bound
        /// as an empty string by the ?? operator.
        /// </summary>
        private string ClockComCheck(string DEVICENAME, string DEVICEGROUP)
        {
            // The wait cursor is set back to the default on both return paths below, success and
            // the outer catch.
            this.Cursor = Cursors.WaitCursor;
            string statres = "";
            string sresult = "";
            string timeres = "";
            StringBuilder request;
           
            // i counts every row read and ii only the rows that pass the enabled filter; only ii
            // reaches the returned text.
            int i = 0;
            int ii = 0;
            
            
            // Both output areas are cleared so that they show only this run.
            textBoxResults.Clear();
            
            listBox2.Items.Clear();
            
            
            listBox2.Items.Add("Begin Clock ComCheck @ " + DateTime.Now);
            // Refresh repaints the list at once; without it, lines added during the long loop
            // would not appear until the method returns.
            listBox2.Refresh();
            UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Begin Clock ComCheck @ " + DateTime.Now);

            try
            {
                // The UPDATE inside the loop runs on this same connection while the reader is
                // still open. That only works when the connection string allows multiple active
                // result sets; otherwise each 480 clock throws and is logged as an error for that
                // clock.
                using (SqlConnection conn1 = new SqlConnection(CString))
                {
                    conn1.Open();
                    SqlCommand cmd = new SqlCommand();
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = conn1;
                    // The device-name query takes priority, so a group is used only when no device
                    // name is given.
                    if (DEVICENAME != "")
                    {
                        cmd.CommandText = "SELECT * FROM CLOCKS WHERE DEVICENAME = @DEVICENAME";
                        cmd.Parameters.AddWithValue("@DEVICENAME", DEVICENAME ?? "");
                    }
                    else
                        if (DEVICEGROUP != "")
                        {
                            cmd.CommandText = "SELECT * FROM CLOCKS WHERE DEVICEGROUP = @DEVICEGROUP";
                            cmd.Parameters.AddWithValue("@DEVICEGROUP", DEVICEGROUP ?? "");
                        }
                        else
                            cmd.CommandText = "SELECT * FROM CLOCKS order by DEVICENAME";
                    using (SqlDataReader rdr = cmd.ExecuteReader())

                    {
                        while (rdr.Read())
                        {
                            string clockid = rdr["DEVICENAME"].ToString();
                            // Disabled rows are skipped unless a specific device was asked for, so
                            // a single-device check also works on a disabled clock. For example,
                            // ENBL "0" during a group run means the row is skipped and not counted
                            // in ii.
                            if (rdr["ENBL"].ToString() == "1" || DEVICENAME != "")
                            {
                                string ipaddress = rdr["IP"].ToString().Trim();
                                string type = rdr["TYPE"].ToString().Trim();
                                // appId is not declared in this method, so it is a member outside
                                // it that each row overwrites. It starts as "KR" and becomes "ADP"
                                // when the trimmed TYPE contains ADP, and it is written into the
                                // appId attribute of the XML requests below.
                                appId = "KR";
                                if (type.Contains("ADP"))
                                { appId = "ADP"; }
                                // This try covers one clock only, so a network, XML or database
                                // error moves on to the next row.
                                try
                                {
                                // The switch uses the trimmed TYPE. A value matching none of the
                                // cases does nothing, but the row is still counted in ii.
                                switch (type)
                                {
                                    case "480":
                                    case "480ADP":
                                        listBox2.Items.Add("ComCheck 480 Clock:" + clockid + "...");

                                        // The two replies are concatenated into statres, which is
                                        // logged, listed and stored as STATUS. A 480 clock gets no
                                        // drift check and no state decoding.
                                        statres = Clock.AsynchSendCommand(ipaddress, "84#");
                                        statres += Clock.AsynchSendCommand(ipaddress, "85#");

                                        UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "ComCheck 480 Clock:" + clockid + "- Result:" + statres);
                                        listBox2.Items.Add("Result:" + statres);
                                        listBox2.Refresh();

                                        // The status is written at once on the reader's
                                        // connection, stamped with the local time of this update.
                                        using (SqlCommand statusCmd = new SqlCommand("UPDATE CLOCKS SET STATUSDTM = @STATUSDTM, STATUS = @STATUS WHERE DEVICENAME = @DEVICENAME", conn1))
                                        {
                                            statusCmd.Parameters.AddWithValue("@STATUSDTM", DateTime.Now);
                                            statusCmd.Parameters.AddWithValue("@STATUS", statres);
                                            statusCmd.Parameters.AddWithValue("@DEVICENAME", clockid);
                                            statusCmd.ExecuteNonQuery();
                                        }
                                        break;
                                    case "InTouch":
                                        appId = "KR";
                                        if (rdr["TYPE"].ToString().Contains("ADP"))
                                            appId = "ADP";
                                        listBox2.Items.Add("ComCheck InTouch Clock:" + clockid + "...");

                                        // Builds a DeviceStatus get packet. deviceId is the name
                                        // from the table and time is the local time as
                                        // "HH:mm:ss,000", for example "14:05:09,000".
                                        request = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                                        request.Append("<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + clockid + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">");
                                        request.Append("<get><Report><DeviceStatus/></Report></get></presentation></packet>");
                                        // The request is posted to /UE/M8M at the clock's IP
                                        // address, and the reply text, or failure text, comes back
                                        // in sresult.
                                        sresult = Clock.PostXMLTransaction("HTTP://" + ipaddress + "/UE/M8M", request.ToString());

                                        // Failures are recognised by substring, with the first
                                        // letter dropped so that either capitalisation matches.
                                        // Because the test is "> 0", the text must not start at
                                        // position 0. Any other reply is parsed as XML below, and
                                        // an error page or a partial reply throws, which ends the
                                        // check of this clock only.
                                        if (sresult.IndexOf("nable to connect to the remote server") > 0 || sresult.IndexOf("he operation has timed out") > 0)
                                        {
                                            statres = "Clock Communication Failure";
                                            timeres = "";
                                            listBox2.Items.Add("Result:" + statres);
                                            listBox2.Refresh();
                                        }
                                        else
                                        {
                                            // Default drift text, kept only when the clock is
                                            // within 60 seconds.
                                            timeres = " Clock time is correct";
                                            //	                            <?xml version="1.0" encoding="UTF-8"?><packet id="148" requestId="13740" type="reply" deviceId="411-026" time="2016-03-07T10:03:57" appId="KR" version="1.0" result="0">
                                            //<presentation compression="none" encryption="none">
                                            //    <set><Report><DeviceStatus mem="10" mem1="0" mem2="0" mem3="0" mem4="0" mem5="0" mem6="0" mem7="0" mem8="0" mem9="0" state="20000033000" state1="20000033000" state2="0" state3="0" state4="0" state5="0" state6="0" state7="0"/></Report></set>
                                            //</presentation></packet>

                                            string state1 = XDocument.Parse(sresult)
                                            .Root.Element("presentation")
                                            .Element("set")
                                            .Element("Report")
                                            .Element("DeviceStatus")
                                            .Attribute("state1").Value;

                                            // The reply is parsed again for each attribute that is
                                            // read. A missing element or attribute throws a
                                            // NullReferenceException, which ends the check of this
                                            // clock only.
                                            string dev = XDocument.Parse(sresult)
                                            .Root.Attribute("deviceId").Value;

                                            // The drift is DateTime.UtcNow minus the reply's time
                                            // attribute. If the reply says 10:03:57 and UtcNow is
                                            // 10:05:30 on the same day, drift is 93 seconds, which
                                            // exceeds 60, so timeres becomes " Time 93 seconds
                                            // off". A clock that is ahead gives a negative count.
                                            DateTime t = DateTime.Parse(XDocument.Parse(sresult)
                                            .Root.Attribute("time").Value);
                                            TimeSpan drift = DateTime.UtcNow - t;
                                            double driftSeconds = drift.TotalSeconds;

                                            // Convert.ToInt32 rounds to the nearest whole number
                                            // and sends halves to the even number, so 61.5 seconds
                                            // prints as 62.
                                            if (Math.Abs(driftSeconds) > 60)
                                            { timeres = " Time " + Convert.ToInt32(driftSeconds) + " seconds off"; }

                                            // Characters 3 to 7 of state1 are each decoded as one
                                            // digit, and a digit without a case adds no line. A
                                            // state1 shorter than eight characters makes Substring
                                            // throw, which is caught for this clock. With the
                                            // sample "20000033000", positions 3 to 5 are '0' and
                                            // add nothing, position 6 is '3' and adds "Database
                                            // full", and position 7 is '3', which has no case.
                                            switch (state1.Substring(3, 1))
                                            {
                                                case "0":
                                                    break;
                                                case "1":
                                                    listBox2.Items.Add("Terminal is in a secure state (data encrytion enabled)");
                                                    break;
                                                case "9":
                                                    listBox2.Items.Add("Terminal is capable of using SSL encryption and is in a secure state");
                                                    break;
                                            }


                                            // The labels add up like flags: 1 is offline data, 2
                                            // is biometric data and 4 is punches. So 3 is 1+2, 5
                                            // is 4+1, 6 is 4+2 and 7 is all three. A '0' adds no
                                            // line.
                                            switch (state1.Substring(4, 1))
                                            {
                                                case "1":
                                                    listBox2.Items.Add("Offline data is stored in the terminal");
                                                    break;
                                                case "2":
                                                    listBox2.Items.Add("Biometric data is stored in the terminal");
                                                    break;
                                                case "3":
                                                    listBox2.Items.Add("Offline data and Biometric data is stored in the terminal");
                                                    break;
                                                case "4":
                                                    listBox2.Items.Add("Punches (FIFOs) are stored in the terminal");
                                                    break;
                                                case "5":
                                                    listBox2.Items.Add("Punches (FIFOs) and Offline data are stored in the terminal");
                                                    break;
                                                case "6":
                                                    listBox2.Items.Add("Punches (FIFOs) and Biometric data are stored in the terminal");
                                                    break;
                                                case "7":
                                                    listBox2.Items.Add("Punches (FIFOs), Biometric data, and Offline data are stored in the terminal");
                                                    break;
                                            }

                                            // Position 5 is the load or update state; '0' is idle
                                            // and adds no line.
                                            switch (state1.Substring(5, 1))
                                            {
                                                case "0":
                                                    break;
                                                case "1":
                                                    listBox2.Items.Add("*** Softload state is active ***");
                                                    break;
                                                case "2":
                                                    listBox2.Items.Add("*** initialization in progress ***");
                                                    break;
                                                case "4":
                                                    listBox2.Items.Add("*** update in progress ***");
                                                    break;
                                                case "9":
                                                    listBox2.Items.Add("*** File load and softload in progress ***");
                                                    break;
                                            }

                                            // Position 6 is the database state; its labels combine
                                            // the same way, so 6 is watermark (2) plus fatal error
                                            // (4), and 7 is full (3) plus fatal error (4).
                                            switch (state1.Substring(6, 1))
                                            {
                                                case "0":
                                                    break;
                                                case "2":
                                                    listBox2.Items.Add("*** Database watermark reached (database almost full) ***");
                                                    break;
                                                case "3":
                                                    listBox2.Items.Add("*** Database full ***");
                                                    break;
                                                case "4":
                                                    listBox2.Items.Add("*** Database fatal error occured ***");
                                                    break;
                                                case "6":
                                                    listBox2.Items.Add("*** Database watermark reached and database fatal error occured ***");
                                                    break;
                                                case "7":
                                                    listBox2.Items.Add("*** Database full and database fatal error occured ***");
                                                    break;
                                            }
                                            // Position 7 is the collection state; only 0, 1 and 2
                                            // produce a line.
                                            switch (state1.Substring(7, 1))
                                            {
                                                case "1":
                                                    listBox2.Items.Add("Online collection state active");
                                                    break;
                                                case "2":
                                                    listBox2.Items.Add("Batch collection in progress");
                                                    break;
                                                case "0":
                                                    listBox2.Items.Add("Not collecting");
                                                    break;
                                            }
                                            // The status text comes from
                                            // Clock.SetClockStatusMessage for this clock and
                                            // state1, and is replaced just below if the reply
                                            // belongs to another device.
                                            statres = Clock.SetClockStatusMessage(clockid, state1);

                                            // The deviceId the clock reports is compared with the
                                            // name in the table. On a mismatch the warning
                                            // replaces the status, but the drift text is still
                                            // appended to it.
                                            if (dev != clockid)
                                            { statres = " **** DEVICE ID MISMATCH!!! ****"; }

                                            UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "ComCheck 4500 Clock:" + clockid + " - Result:" + statres + timeres);
                                            // The reply is shown as an XML tree only when a single
                                            // device was requested, so a group run does not open
                                            // one display per clock.
                                            if (DEVICENAME != "")
                                            {
                                                XmlTreeDisplay(sresult, "Return message from clock");
                                            }
                                            listBox2.Items.Add("Result:" + statres + timeres);

                                            //If the comcheck succeeded, also check the fifo url address.
                                            UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "ComCheck 4500 Clock:" + clockid + " Checking FIFO URL");
                                            // Second request, with packet id 1, asking for the
                                            // FIFO rules. It is sent only after the status reply
                                            // parsed without throwing.
                                            request = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                                            request.Append("<packet id=\"1\" requestId=\"1\" type=\"request\" deviceId=\"" + clockid + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">");
                                            request.Append("<get><Configuration><Fifo><Rules/></Fifo></Configuration></get>");
                                            request.Append("</presentation></packet>");
                                            sresult = Clock.PostXMLTransaction("HTTP://" + ipaddress + "/UE/M8M", request.ToString());

                                            // Any failure to read the URI attribute is swallowed:
                                            // no "Fifo IP" line is added and the clock's status is
                                            // unaffected.
                                            try
                                            {
                                                var xDocument = XDocument.Parse(sresult).Root.Element("presentation")
                                                        .Element("set")
                                                        .Element("Configuration")
                                                        .Element("Fifo")
                                                        .Element("Rules")
                                                        .Attribute("URI").Value;
                                                listBox2.Items.Add("Fifo IP:" + xDocument);
                                            }
                                            catch
                                            {
                                            }

                                            listBox2.Refresh();
                                            
                                        }

                                        // This runs for communication failures as well, in which
                                        // case timeres is empty.
                                        UtilClass.updateClockStatusField(clockid, statres + timeres);
                                        break;

                                    // The same steps as the InTouch branch above; a change to the
                                    // request, the decoding or the FIFO query has to be made in
                                    // both branches to keep them alike.
                                    case "4500":
                                    case "4500ADP":
                                        // appId is recomputed here from the untrimmed TYPE, giving
                                        // the same result as the trimmed test before the switch.
                                        if (rdr["TYPE"].ToString().Contains("ADP"))
                                            appId = "ADP";
                                        else
                                            appId = "KR";

                                        listBox2.Items.Add("ComCheck 4500 Clock:" + clockid + "...");
                                        request = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                                        request.Append("<packet id=\"148\" requestId=\"1\" type=\"request\" deviceId=\"" + clockid + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">");
                                        request.Append("<get><Report><DeviceStatus/></Report></get></presentation></packet>");
                                        sresult = Clock.PostXMLTransaction("HTTP://" + ipaddress + "/UE/M8M", request.ToString());

                                        // The same failure test by substring as in the InTouch
                                        // branch, with the same rule that the text must not start
                                        // at position 0.
                                        if (sresult.IndexOf("nable to connect to the remote server") > 0 || sresult.IndexOf("he operation has timed out") > 0)
                                        {
                                            statres = "Clock Communication Failure";
                                            timeres = "";
                                            listBox2.Items.Add("Result:" + statres);
                                            listBox2.Refresh();
                                        }
                                        else
                                        {
                                            timeres = " Clock time is correct";
                                            //	                            <?xml version="1.0" encoding="UTF-8"?><packet id="148" requestId="13740" type="reply" deviceId="411-026" time="2016-03-07T10:03:57" appId="KR" version="1.0" result="0">
                                            //<presentation compression="none" encryption="none">
                                            //    <set><Report><DeviceStatus mem="10" mem1="0" mem2="0" mem3="0" mem4="0" mem5="0" mem6="0" mem7="0" mem8="0" mem9="0" state="20000033000" state1="20000033000" state2="0" state3="0" state4="0" state5="0" state6="0" state7="0"/></Report></set>
                                            //</presentation></packet>

                                            string state1 = XDocument.Parse(sresult)
                                            .Root.Element("presentation")
                                            .Element("set")
                                            .Element("Report")
                                            .Element("DeviceStatus")
                                            .Attribute("state1").Value;

                                            // As in the InTouch branch, each attribute read parses
                                            // the reply again, and a missing element or attribute
                                            // throws and ends this clock's check.
                                            string dev = XDocument.Parse(sresult)
                                            .Root.Attribute("deviceId").Value;

                                            DateTime t = DateTime.Parse(XDocument.Parse(sresult)
                                            .Root.Attribute("time").Value);
                                            TimeSpan drift = DateTime.UtcNow - t;
                                            double driftSeconds = drift.TotalSeconds;

                                            if (Math.Abs(driftSeconds) > 60)
                                            { timeres = " Time " + Convert.ToInt32(driftSeconds) + " seconds off"; }

                                            // Same digit decoding of state1 as in the InTouch
                                            // branch; keep the two sets of cases in step.
                                            switch (state1.Substring(3, 1))
                                            {
                                                case "0":
                                                    break;
                                                case "1":
                                                    listBox2.Items.Add("Terminal is in a secure state (data encrytion enabled)");
                                                    break;
                                                case "9":
                                                    listBox2.Items.Add("Terminal is capable of using SSL encryption and is in a secure state");
                                                    break;
                                            }


                                            switch (state1.Substring(4, 1))
                                            {
                                                case "1":
                                                    listBox2.Items.Add("Offline data is stored in the terminal");
                                                    break;
                                                case "2":
                                                    listBox2.Items.Add("Biometric data is stored in the terminal");
                                                    break;
                                                case "3":
                                                    listBox2.Items.Add("Offline data and Biometric data is stored in the terminal");
                                                    break;
                                                case "4":
                                                    listBox2.Items.Add("Punches (FIFOs) are stored in the terminal");
                                                    break;
                                                case "5":
                                                    listBox2.Items.Add("Punches (FIFOs) and Offline data are stored in the terminal");
                                                    break;
                                                case "6":
                                                    listBox2.Items.Add("Punches (FIFOs) and Biometric data are stored in the terminal");
                                                    break;
                                                case "7":
                                                    listBox2.Items.Add("Punches (FIFOs), Biometric data, and Offline data are stored in the terminal");
                                                    break;
                                            }

                                            switch (state1.Substring(5, 1))
                                            {
                                                case "0":
                                                    break;
                                                case "1":
                                                    listBox2.Items.Add("*** Softload state is active ***");
                                                    break;
                                                case "2":
                                                    listBox2.Items.Add("*** initialization in progress ***");
                                                    break;
                                                case "4":
                                                    listBox2.Items.Add("*** update in progress ***");
                                                    break;
                                                case "9":
                                                    listBox2.Items.Add("*** File load and softload in progress ***");
                                                    break;
                                            }

                                            switch (state1.Substring(6, 1))
                                            {
                                                case "0":
                                                    break;
                                                case "2":
                                                    listBox2.Items.Add("*** Database watermark reached (database almost full) ***");
                                                    break;
                                                case "3":
                                                    listBox2.Items.Add("*** Database full ***");
                                                    break;
                                                case "4":
                                                    listBox2.Items.Add("*** Database fatal error occured ***");
                                                    break;
                                                case "6":
                                                    listBox2.Items.Add("*** Database watermark reached and database fatal error occured ***");
                                                    break;
                                                case "7":
                                                    listBox2.Items.Add("*** Database full and database fatal error occured ***");
                                                    break;
                                            }
                                            switch (state1.Substring(7, 1))
                                            {
                                                case "1":
                                                    listBox2.Items.Add("Online collection state active");
                                                    break;
                                                case "2":
                                                    listBox2.Items.Add("Batch collection in progress");
                                                    break;
                                                case "0":
                                                    listBox2.Items.Add("Not collecting");
                                                    break;
                                            }
                                            // Same status source and device-id check as in the
                                            // InTouch branch.
                                            statres = Clock.SetClockStatusMessage(clockid, state1);

                                            if (dev != clockid)
                                            { statres = " **** DEVICE ID MISMATCH!!! ****"; }

                                            UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "ComCheck 4500 Clock:" + clockid + " - Result:" + statres + timeres);
                                            if (DEVICENAME != "")
                                            {
                                                XmlTreeDisplay(sresult, "Return message from clock");
                                            }
                                            listBox2.Items.Add("Result:" + statres + timeres);

                                            //If the comcheck succeeded, also check the fifo url address.
                                            UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "ComCheck 4500 Clock:" + clockid + " Checking FIFO URL");
                                            request = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                                            request.Append("<packet id=\"1\" requestId=\"1\" type=\"request\" deviceId=\"" + clockid + "\" time=\"" + DateTime.Now.ToString("HH:mm:ss") + ",000\" appId=\"" + appId + "\" version=\"1.0\" ><presentation compression=\"none\" encryption=\"none\">");
                                            request.Append("<get><Configuration><Fifo><Rules/></Fifo></Configuration></get>");
                                            request.Append("</presentation></packet>");
                                            // Sent only when the status reply was parsed; a failed
                                            // or timed-out FIFO query is absorbed by the empty
                                            // catch below.
                                            sresult = Clock.PostXMLTransaction("HTTP://" + ipaddress + "/UE/M8M", request.ToString());

                                            try
                                            {
                                                var xDocument = XDocument.Parse(sresult).Root.Element("presentation")
                                                        .Element("set")
                                                        .Element("Configuration")
                                                        .Element("Fifo")
                                                        .Element("Rules")
                                                        .Attribute("URI").Value;
                                                listBox2.Items.Add("Fifo IP:" + xDocument);
                                            }
                                            catch
                                            {
                                            }

                                            listBox2.Refresh();
                                        }

                                        // Runs on the failure path too, where timeres is empty and
                                        // the stored text is just "Clock Communication Failure".
                                        UtilClass.updateClockStatusField(clockid, statres + timeres);
                                        break;
                                }
                                }
                                catch (Exception ex)
                                {
                                    // The clock name and exception message are logged, and the
                                    // loop then continues with the next row.
                                    UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "ComCheck Clock:" + clockid + " - Error:" + ex.Message);
                                    listBox2.Items.Add("Result: ERROR " + ex.Message);
                                    listBox2.Refresh();
                                }

                                // Incremented even when this clock's check threw, so ii counts
                                // clocks attempted, not clocks that succeeded.
                                ii++;
                            }
                            // Counts every row, including disabled rows that were skipped.
                            i++;
                        };
                    }
                }
                // The completion line is written only when the reader reached its last row without
                // an error escaping the per-clock catch.
                UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "Complete Clock ComCheck @ " + DateTime.Now);
                listBox2.Items.Add("Complete Clock ComCheck @ " + DateTime.Now);
                listBox2.Refresh();


                this.Cursor = Cursors.Default;
                // For a group of five rows with two disabled, the result is "S - ComCheck 3
                // Clocks".
                return "S - ComCheck " + ii + " Clocks";
            }
            catch (Exception E)
            {
                // Reached when opening the connection, running the SELECT or looking up a row's
                // columns fails, for example a CLOCKS row without an ENBL column. The run ends at
                // that point, and rows after it are not checked.
                UtilClass.PutCLOCKCOMLOG("", 1, "INDT", "PDC Gateway Monitor Clock ComCheck Error:" + E.Message);
                this.Cursor = Cursors.Default;
                return "ERROR Clock ComCheck-> " + E.Message;
            }

        }
        private void button7_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Asks getClockReport for the "Memory" report; the comments below say every command goes
        /// to the node selected in the tree.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {

            //get a memory report from the clock

            // Assumption:  All commands are send to the selected node.
            getClockReport("Memory");
        }

        /// <summary>
        /// Same path as the memory report, with the report name "DeviceStatus".
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            //get a device_status report from the clock
            // Assumption:  All commands are send to the selected node.
            getClockReport("DeviceStatus");

        }

        private void punchReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The FIFO of a 480 clock: the punches it holds, read without clearing them.
            textBoxResults.Text = Clock.AsynchSendCommand(textBoxIP.Text, "100#");
            // The clock address comes from textBoxIP, while the label uses
            // treeClocks.SelectedNode. With no node selected, the label lookup throws after the
            // command has already been sent.
            listBox2.Items.Add(Clock.PunchFile400Parser(textBoxResults.Text) + " punches in the FIFO of " + treeClocks.SelectedNode.Text);
        }

        /// <summary>
        /// The hardware menu item requests the report named "Ethernet".
        /// </summary>
        private void hardwareReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getClockReport("Ethernet");
        }

        /// <summary>
        /// The database menu item requests the report named "Database".
        /// </summary>
        private void databaseReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getClockReport("Database");
        }

        private void Projects_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After a Yes confirmation, writes the tool strip fields to the CPNT row whose ID is in
        /// toolStripCPNTinFILEid, then renames the tree root and saves the field tree. Any
        /// exception is shown in the status label and nothing further runs.
        /// </summary>
        private void toolStripCPNTinFILEsave_Click(object sender, EventArgs e)
        {
            string msg = "";
            const string caption = "PDC Gateway";
            var buttons = MessageBoxButtons.YesNo;

            msg = "Are you sure you want to save these connection settings?";
            var confirmResult = MessageBox.Show(msg, caption, buttons);
            if (confirmResult == DialogResult.Yes)
            {
                try
                {
                    string DELI = "";
                    // The delimiter is stored as its decimal character code: [TAB] is 9 and
                    // [SPACE] is 32.
                    if (toolStripCPNTinFILEdeli.Text == "[TAB]")
                    {
                        DELI = "9";
                    }
                    else if (toolStripCPNTinFILEdeli.Text == "[SPACE]")
                    {
                        DELI = "32";
                    }
                    else
                    {
                        // Convert.ToChar(string) accepts exactly one character, so "," is stored
                        // as "44". Empty or longer text throws, and the error appears in the
                        // status label with nothing written.
                        DELI = ((int)Convert.ToChar(toolStripCPNTinFILEdeli.Text)).ToString();
                    }



                    // Any type text other than the two handled below is stored as "1".
                    string ctyp = "1";
                    if (toolStripCPNTinFILEctyp.Text == "Fixed Length")
                    {
                        ctyp = "3";
                    }
                    else if (toolStripCPNTinFILEctyp.Text == "Delimited")
                    {
                        ctyp = "4";
                    }

                    using (SqlConnection conn2 = new SqlConnection(CString))
                    {
                        conn2.Open();
                        SqlCommand cmd2 = conn2.CreateCommand();
                        // A single UPDATE keyed by the ID text; when no row has that ID, nothing
                        // changes and no error is raised.
                        string sql2 = "UPDATE CPNT SET DSCR = @DSCR, CTYP = @CTYP, CLOC = @CLOC,FEXT = @FEXT,CNAM = @CNAM, FONL = @FONL, DELI = @DELI WHERE ID = @ID";


                        cmd2.CommandText = sql2;
                        cmd2.Parameters.AddWithValue("@ID", toolStripCPNTinFILEid.Text);
                        cmd2.Parameters.AddWithValue("@CTYP", ctyp);
                        cmd2.Parameters.AddWithValue("@CLOC", toolStripCPNTinFILEcloc.Text);
                        cmd2.Parameters.AddWithValue("@FEXT", toolStripCPNTinFILEfext.Text);
                        cmd2.Parameters.AddWithValue("@CNAM", toolStripCPNTinFILEcnam.Text);
                        // DSCR takes the CNAM text too, so after a save the description equals the
                        // name.
                        cmd2.Parameters.AddWithValue("@DSCR", toolStripCPNTinFILEcnam.Text);
                        cmd2.Parameters.AddWithValue("@FONL", toolStripCPNTinFILEfonl.Text);
                        cmd2.Parameters.AddWithValue("@DELI", DELI);
                        cmd2.ExecuteNonQuery();
                    }
                    // Runs only after the UPDATE succeeded, so the root node's text matches the
                    // name just stored before the tree structure is saved under the same ID.
                    treeViewIB.Nodes[0].Text = toolStripCPNTinFILEcnam.Text;
                    saveSTRUfromTree(treeViewIB, toolStripCPNTinFILEid.Text);

                }
                catch (Exception E)

                {
                    // The red colour stays set; this handler never sets it back.
                    toolStripStatusLabel1.ForeColor = Color.Red;
                    toolStripStatusLabel1.Text = E.Message;
                }
            }

        }

        /// <summary>
        /// MouseEventArgs gives coordinates relative to the tree control, which is what GetNodeAt
        /// and Show expect despite the variable's name. A right-click selects the node first, so
        /// the menu handlers below act on it. A right-click on empty space does nothing.
        /// </summary>
        private void treeViewIB_MouseUp(object sender, MouseEventArgs e)
        {

            Point screenPoint = new Point(e.X, e.Y);
            TreeNode nd = treeViewIB.GetNodeAt(screenPoint);
            if (nd != null && e.Button == MouseButtons.Right)
            {
                treeViewIB.SelectedNode = nd;
                IBNodeMenuStrip.Show(treeViewIB, screenPoint);
            }
        }

        /// <summary>
        /// Adds a child under the selected node, which must exist or Level throws. The new child is
        /// named from the current child count plus one, so a node with three children gets
        /// "Field4".
        /// </summary>
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            //Add Node
            TreeNode trn = treeViewIB.SelectedNode;
            // Level counts from 0 at the root. When the file settings are visible and the type is
            // Fixed Length or Delimited, a node at level 2 cannot get children, which limits those
            // files to one level of fields.
            if (trn.Level == 2) //there is one under delimited-anything fixed length.
            {
                if (toolStripCPNTinFILE.Visible && toolStripCPNTinFILEctyp.Text == "Fixed Length")//Only Fixed Length File
                {
                    MessageBox.Show("Fixed Length file is one level only.  Cannot add a node to this field.");
                    return;
                }
                else if (toolStripCPNTinFILE.Visible && toolStripCPNTinFILEctyp.Text == "Delimited")// Only Delimited File
                {
                    MessageBox.Show("Delimited file is one level only.  Cannot add a node to this field.");
                    return;
                }
            }

            if (toolStripCPNTinFILE.Visible && toolStripCPNTinFILEctyp.Text == "Fixed Length")//Only Fixed Length File
            {
                // Fixed-length fields start with a length of 10, held as the fourth
                // comma-separated part of the Tag and shown in the tooltip.
                TreeNode tnn = trn.Nodes.Add("Field" + (trn.Nodes.Count + 1).ToString());
                tnn.Tag = ",,,10";
                tnn.ToolTipText = "Length:10";
            }
            else
            {
                // Other file types get a plain child with no Tag and no length.
                trn.Nodes.Add("Field" + (trn.Nodes.Count + 1).ToString());
            }
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            //Move Up
            TreeNode trn = treeViewIB.SelectedNode;
            // Moves the selected node through MoveUp; its behaviour at the first position is
            // decided there.
            MoveUp(trn);
        }

        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            //Move Down
            TreeNode trn = treeViewIB.SelectedNode;
            // Moves the selected node through MoveDown.
            MoveDown(trn);
        }

        /// <summary>
        /// Removes the selected node together with its children. Only the tree changes here; the
        /// stored structure changes when the save handler runs saveSTRUfromTree.
        /// </summary>
        private void toolStripMenuItem10_Click(object sender, EventArgs e)
        {
            //Remove Node
            treeViewIB.SelectedNode.Remove();
        }

        /// <summary>
        /// Opens a folder picker that starts at the current path. On cancel, foldname still holds
        /// the old text, so the field is rewritten with the value it already had.
        /// </summary>
        private void toolStripCPNTinFILEcloc_DoubleClick(object sender, EventArgs e)
        {
            string foldname = toolStripCPNTinFILEcloc.Text;
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = foldname;
            DialogResult result = fbd.ShowDialog();

            if (result == DialogResult.OK)
            {
                foldname = fbd.SelectedPath;
            }
            // An empty result, such as cancelling with an empty field, leaves the field untouched.
            if (foldname != "")
            {
                toolStripCPNTinFILEcloc.Text = foldname;
            }
        }


        private void contextMenuStripInterface_Opening(object sender, CancelEventArgs e)
        {


        }

        /// <summary>
        /// Step -1 moves the selected interface one place up.
        /// </summary>
        private void moveUpToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            moveDTFL(-1);
        }

        private void moveDownToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Step +1 moves the selected interface one place down.
            moveDTFL(1);
        }

        // Moves the selected interface one place among the project's interfaces and stores the
        // new order as DTFL.SEQ 1..n.
        private void moveDTFL(int step)
        {
            TreeNode node = treeView1.SelectedNode;
            // The selected node must have a parent; for a top-level node Parent is null and this
            // line throws.
            TreeNodeCollection interfaces = node.Parent.Nodes;
            int index = node.Index + step;
            // For example, the first interface with step -1 gives index -1, and the last with step
            // +1 gives index Count; both return with nothing changed.
            if (index < 0 || index >= interfaces.Count)
            {
                return;
            }
            // The index is worked out before removal, and both directions still land correctly.
            // For A B C D E with C moving down, the index is 3: removing C leaves A B D E, and
            // inserting at 3 gives A B D C E.
            node.Remove();
            interfaces.Insert(index, node);
            // This update uses the connection string typed in connectionstr, not CString.
            using (SqlConnection conn = new SqlConnection(connectionstr.Text))
            {
                conn.Open();
                int seq = 1;
                // Every sibling is rewritten in tree order, so SEQ becomes contiguous from 1 even
                // if the stored values had gaps or duplicates.
                foreach (TreeNode dtfl in interfaces)
                {
                    using (SqlCommand cmd = new SqlCommand("UPDATE DTFL SET SEQ = @SEQ WHERE ID = @ID", conn))
                    {
                        cmd.Parameters.AddWithValue("@SEQ", seq++);
                        // The row ID is the Tag text with its first three characters removed; a
                        // Tag shorter than three characters makes Remove throw.
                        cmd.Parameters.AddWithValue("@ID", dtfl.Tag.ToString().Remove(0, 3));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            // The node is selected again because removing it from the tree cleared the selection.
            treeView1.SelectedNode = node;
        }









    }


}
