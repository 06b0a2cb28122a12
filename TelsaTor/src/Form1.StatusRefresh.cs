/*
 * Refreshes the monitoring window. It shows the state of four Windows services as icons with
 * tooltips, polls up to twelve database views into chart series and paired gauges, and fills grids
 * of PSID records and of upload error rows, where selected rows can be reset to INIT or marked
 * IGNORE. Count_Stuff is the periodic pass: it first applies gauge scales from the GAUGES table,
 * then checks services, then reads each MonitorView over one connection and advances currentTick
 * so each series gets one point per pass. Each database method opens its own SqlConnection from
 * the current text of connectionstr, so an edit to that box takes effect on the next call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.ServiceProcess;

namespace TelsaTor
{
    public partial class Form1 : Form
    {
        // Mono has no service manager: its GetServices throws NotImplementedException, which is
        // taken as no service installed here.
        private static ServiceController[] getServices()
        {
            try
            {
                return ServiceController.GetServices();
            }
            catch (NotImplementedException)
            {
                // An empty array makes each FirstOrDefault lookup in checkServiceStatus return
                // null, so all four icons fall to their not-available image instead of the refresh
                // failing.
                return new ServiceController[0];
            }
        }

        /// <summary>
        /// Looks up four services by exact service name and sets one picture box icon and tooltip
        /// for each. The image list indexes mean the same state for every service: 19 not
        /// installed, 16 running, 20 stopped, 21 paused, 18 stopping, 15 starting and 17 any other
        /// state, such as a pending pause or continue.
        /// </summary>
        private void checkServiceStatus()
        {

            // Each lookup enumerates the installed services again, so each icon reflects its own
            // snapshot; the == comparison makes the service name match case-sensitive.
            ServiceController sc = getServices().FirstOrDefault(s => s.ServiceName == "GatewayServer");
            if (sc == null)
            {
                pictureBoxGWService.Image = imageList1.Images[19];
                toolTip1.SetToolTip(pictureBoxGWService, "PDC Gateway Server Not Available");
            }
            else
            {
                switch (sc.Status)
                {
                    case ServiceControllerStatus.Running:
                        pictureBoxGWService.Image = imageList1.Images[16];
                        String sversion = "";
			
			// The relative file name resolves against the process's current directory, so the
			// version appears only when that folder holds the executable; otherwise the tooltip
			// ends with a space and no version.
			if (File.Exists("GatewayServer50.exe")) {
				FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo("GatewayServer50.exe");
				sversion =  myFileVersionInfo.FileVersion;
			}
			
                        toolTip1.SetToolTip(pictureBoxGWService, "PDC Gateway Server Running " + sversion);
                        break;
                    case ServiceControllerStatus.Stopped:
                        pictureBoxGWService.Image = imageList1.Images[20];
                        // sversion was declared in the Running case; C# switch sections share one
                        // scope, so it is reassigned here rather than declared again.
                        sversion = "";
			
			if (File.Exists("GatewayServer50.exe")) {
				FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo("GatewayServer50.exe");
				sversion =  myFileVersionInfo.FileVersion;
			}
			
                        toolTip1.SetToolTip(pictureBoxGWService, "PDC Gateway Server Stopped " + sversion);
                        break;
                    // Paused and the pending states show only the state text, without a version.
                    case ServiceControllerStatus.Paused:
                        pictureBoxGWService.Image = imageList1.Images[21];
                        toolTip1.SetToolTip(pictureBoxGWService, "PDC Gateway Server Paused");
                        break;
                    case ServiceControllerStatus.StopPending:
                        pictureBoxGWService.Image = imageList1.Images[18];
                        toolTip1.SetToolTip(pictureBoxGWService, "PDC Gateway Server Stopping");
                        break;
                    case ServiceControllerStatus.StartPending:
                        pictureBoxGWService.Image = imageList1.Images[15];
                        toolTip1.SetToolTip(pictureBoxGWService, "PDC Gateway Server Starting");
                        break;
                    default:
                        pictureBoxGWService.Image = imageList1.Images[17];
                        toolTip1.SetToolTip(pictureBoxGWService, "PDC Gateway Server Status Changing");
                        break;
                }
            }

            // Same mapping for the IDOC receiver, with the version read from its own executable.
            sc = getServices().FirstOrDefault(s => s.ServiceName == "GatewayIDOCReceiver");
            if (sc == null)
            {
                pictureBoxIDOCService.Image = imageList1.Images[19];
                toolTip1.SetToolTip(pictureBoxIDOCService, "IDOC Receiver Not Available");
            }
            else
            {
                switch (sc.Status)
                {
                    case ServiceControllerStatus.Running:
                        pictureBoxIDOCService.Image = imageList1.Images[16];
                        String sversion = "";

                        if (File.Exists("GatewayIDOCReceiver.exe"))
                        {
                            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo("GatewayIDOCReceiver.exe");
                            sversion = myFileVersionInfo.FileVersion;
                        }

                        toolTip1.SetToolTip(pictureBoxIDOCService, "IDOC Receiver Running " + sversion);
                        break;
                    case ServiceControllerStatus.Stopped:
                        pictureBoxIDOCService.Image = imageList1.Images[20];
                        sversion = "";

                        if (File.Exists("GatewayIDOCReceiver.exe"))
                        {
                            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo("GatewayIDOCReceiver.exe");
                            sversion = myFileVersionInfo.FileVersion;
                        }

                        toolTip1.SetToolTip(pictureBoxIDOCService, "IDOC Receiver Stopped " + sversion);
                        break;
                    case ServiceControllerStatus.Paused:
                        pictureBoxIDOCService.Image = imageList1.Images[21];
                        toolTip1.SetToolTip(pictureBoxIDOCService, "IDOC Receiver Paused");
                        break;
                    case ServiceControllerStatus.StopPending:
                        pictureBoxIDOCService.Image = imageList1.Images[18];
                        toolTip1.SetToolTip(pictureBoxIDOCService, "IDOC Receiver Stopping");
                        break;
                    case ServiceControllerStatus.StartPending:
                        pictureBoxIDOCService.Image = imageList1.Images[15];
                        toolTip1.SetToolTip(pictureBoxIDOCService, "IDOC Receiver Starting");
                        break;
                    default:
                        pictureBoxIDOCService.Image = imageList1.Images[17];
                        toolTip1.SetToolTip(pictureBoxIDOCService, "IDOC Receiver Status Changing");
                        break;
                }
            }

            // The service named GatewayClockCom drives the punch receiver icon, while its version
            // comes from GatewayPunchReceiver.exe, so the service name and the file name differ
            // here.
            sc = getServices().FirstOrDefault(s => s.ServiceName == "GatewayClockCom");
            if (sc == null)
            {
                pictureBoxPunchService.Image = imageList1.Images[19];
                toolTip1.SetToolTip(pictureBoxPunchService, "Punch Receiver Not Available");
            }
            else
            {
                switch (sc.Status)
                {
                    case ServiceControllerStatus.Running:
                        pictureBoxPunchService.Image = imageList1.Images[16];
                        String sversion = "";

                        if (File.Exists("GatewayPunchReceiver.exe"))
                        {
                            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo("GatewayPunchReceiver.exe");
                            sversion = myFileVersionInfo.FileVersion;
                        }

                        toolTip1.SetToolTip(pictureBoxPunchService, "Punch Receiver Running " + sversion);
                        break;
                    case ServiceControllerStatus.Stopped:
                        pictureBoxPunchService.Image = imageList1.Images[20];
                        sversion = "";

                        if (File.Exists("GatewayPunchReceiver.exe"))
                        {
                            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo("GatewayPunchReceiver.exe");
                            sversion = myFileVersionInfo.FileVersion;
                        }

                        toolTip1.SetToolTip(pictureBoxPunchService, "Punch Receiver Stopped " + sversion);
                        break;
                    case ServiceControllerStatus.Paused:
                        pictureBoxPunchService.Image = imageList1.Images[21];
                        toolTip1.SetToolTip(pictureBoxPunchService, "Punch Receiver Paused");
                        break;
                    case ServiceControllerStatus.StopPending:
                        pictureBoxPunchService.Image = imageList1.Images[18];
                        toolTip1.SetToolTip(pictureBoxPunchService, "Punch Receiver Stopping");
                        break;
                    case ServiceControllerStatus.StartPending:
                        pictureBoxPunchService.Image = imageList1.Images[15];
                        toolTip1.SetToolTip(pictureBoxPunchService, "Punch Receiver Starting");
                        break;
                    default:
                        pictureBoxPunchService.Image = imageList1.Images[17];
                        toolTip1.SetToolTip(pictureBoxPunchService, "Punch Receiver Status Changing");
                        break;
                }
            }

            // The simulator tooltip never carries a version.
            sc = getServices().FirstOrDefault(s => s.ServiceName == "GatewayClockSimulator");
            if (sc == null)
            {
                pictureBoxSimService.Image = imageList1.Images[19];
                toolTip1.SetToolTip(pictureBoxSimService, "Sim Clock Not Available");
                // Returning early only skips the rest of this method, which holds nothing after
                // the simulator; any check added below this point would also be skipped whenever
                // the simulator is absent.
                return;
            }

            switch (sc.Status)
            {
                case ServiceControllerStatus.Running:
                    pictureBoxSimService.Image = imageList1.Images[16];
                    toolTip1.SetToolTip(pictureBoxSimService, "Sim Clock Running");
                    break;
                case ServiceControllerStatus.Stopped:
                    pictureBoxSimService.Image = imageList1.Images[20];
                    toolTip1.SetToolTip(pictureBoxSimService, "Sim Clock Stopped");
                    break;
                case ServiceControllerStatus.Paused:
                    pictureBoxSimService.Image = imageList1.Images[21];
                    toolTip1.SetToolTip(pictureBoxSimService, "Sim Clock Paused");
                    break;
                case ServiceControllerStatus.StopPending:
                    pictureBoxSimService.Image = imageList1.Images[18];
                    toolTip1.SetToolTip(pictureBoxSimService, "Sim Clock Stopping");
                    break;
                case ServiceControllerStatus.StartPending:
                    pictureBoxSimService.Image = imageList1.Images[15];
                    toolTip1.SetToolTip(pictureBoxSimService, "Sim Clock Starting");
                    break;
                default:
                    pictureBoxSimService.Image = imageList1.Images[17];
                    toolTip1.SetToolTip(pictureBoxSimService, "Sim Clock Status Changing");
                    break;
            }
        }

        /// <summary>
        /// Shows one reading on a gauge. In Count_Stuff, label is the view's first column name and
        /// value its integer as text; label NA means the view was missing or returned no row, and
        /// the gauge is blanked instead.
        /// </summary>
        private void SetGauge(AGauge Gauge, string value, string label)
        {
                Gauge.GaugeLabels[0].Text = label;

                // Roughly centres the label around x = 80 at about 6 pixels per character, in
                // integer arithmetic: a 10-character label gives 10*6/2 = 30, so x = 50. A label
                // longer than 26 characters gives a negative x.
                int dx = 80 - label.Length*6/2;
                Gauge.GaugeLabels[0].Position = new Point(dx, 145);

                // Ranges and scale numbers turn white and the needle gray, so the gauge reads as
                // unused; returning here leaves GaugeLabels[1] and Value as they were.
                if (label == "NA")
                {
                    Gauge.GaugeRanges[0].Color = Color.White;
                    Gauge.GaugeRanges[1].Color = Color.White;
                    Gauge.GaugeRanges[2].Color = Color.White;

                    Gauge.GaugeLabels[0].Text = "";

                    Gauge.NeedleColor1 = AGaugeNeedleColor.Gray;
                    Gauge.NeedleColor1 = AGaugeNeedleColor.Gray;
                    Gauge.ScaleNumbersColor = Color.White;
                    return;
                }

		// The value label sits at y = 110, centred around x = 85: for "123", 3*6/2 = 9 gives x =
		// 76.
		Gauge.GaugeLabels[1].Text = value;
		int dx1 = 85 - value.Length * 6 / 2;
		Gauge.GaugeLabels[1].Position = new Point(dx1, 110);
		// Convert.ToInt32 throws on text that is not an integer; from Count_Stuff this line only
		// gets digits produced by GetInt32, because every other path there keeps the label at NA.
		Gauge.Value = Convert.ToInt32(value);
        }

        /// <summary>
        /// One refresh pass. Gauge scales are applied before values are set, then service icons and
        /// error logs are updated, then the MonitorViews, folder statistics and two grids. An
        /// exception anywhere in the outer try stops the rest of the pass and appears in a message
        /// box prefixed with Count_Stuff.
        /// </summary>
        private void Count_Stuff()
        {
            try
            {
                initializeGauges();

                checkServiceStatus();

                checkErrorLogs();

                // Moves the chart view start to currentTick - blockSize once the tick passes
                // blockSize: with blockSize 50 and currentTick 73 the view starts at 23; until
                // then it stays at 0.
                int offset = 0;
                if (currentTick > blockSize)
                {
                    offset = currentTick - blockSize;
                }

                chart1.ChartAreas[0].AxisX.ScaleView.Position = offset;
                object o;

				// The connection string is read from the connectionstr box on every pass, and one
				// connection serves the existence checks and reads for all twelve views.
				String connstr = @connectionstr.Text;

		using (SqlConnection conn = new SqlConnection(connstr))
		{
			    conn.Open();

                // Shows the server named in the connection string.
                dbServerName.Text = conn.DataSource.ToString();

            // Views are numbered MonitorView1 to MonitorView12; view i feeds chart series i - 1
            // and the controls aGauge i and sGauge i. Both branches index chart1.Series, so the
            // chart needs at least twelve series.
            for (int i=1;i < 13;i++)
			{
				// Defaults mean no reading: unless a row is read below, both gauges get label NA
				// and are blanked by SetGauge.
				String qname = "NA";
				String qvalue = "0";
                // The query yields 1 when the view exists and no row otherwise, so ExecuteScalar
                // returns null for a missing view.
                String s = "SELECT 1 as IsExists FROM dbo.sysobjects where id = object_id('[dbo].[MonitorView"+i+"]')";

                using (SqlCommand cmd = new SqlCommand(s, conn))
                {
                    o = cmd.ExecuteScalar();	                
                }
                // A missing view hides its series, and qname stays NA so its gauges are blanked
                // below. A view that exists but returns no row keeps its series enabled yet still
                // blanks the gauges.
                if (o != null)
                {

                    // Only the first row and its first column are used. The column must hold a
                    // non-null int, since GetInt32 throws on a null or on another type and that
                    // ends the whole pass.
                    String q = "select * from MonitorView" + i;

                    using (SqlCommand cmd = new SqlCommand(q, conn))
                    {
                        using (SqlDataReader data = cmd.ExecuteReader())
                        {
                            if (data.Read())
                            {

                                qname = data.GetName(0).ToString();
                                qvalue = data.GetInt32(0).ToString();

                                Series s1 = chart1.Series[i - 1];
                                s1.BorderWidth = 5;
                                // The first column's name becomes the series name here and the
                                // gauge label below.
                                s1.Name = qname;
                                // X is the shared tick counter rather than a time, so every series
                                // gets the same X in one pass; the time of day goes into the axis
                                // label instead.
                                s1.Points.AddXY(currentTick, Convert.ToInt32(qvalue));
                                // The label is attached to the point at index currentTick; when
                                // the series has no point at that index the indexer throws and the
                                // empty catch skips the label.
                                try { s1.Points[currentTick].AxisLabel = DateTime.Now.ToLongTimeString(); }
                                catch { }
                            }
                        }
                    }
                }
                else
                { chart1.Series[i - 1].Enabled = false; }

                // The string indexer searches only the direct children of each container, so a
                // gauge that is absent or nested deeper returns null and is skipped.
                AGauge gauge = (AGauge)tabPage6.Controls["aGauge" + i];
                if (gauge != null) { SetGauge(gauge,qvalue,qname); }
                gauge = (AGauge)panelStatusQueries.Controls["sGauge" + i];
                if (gauge != null) { SetGauge(gauge, qvalue, qname); }

                // The bar counts views 1 to 12 here and is later set to 14 and 15, so its Maximum
                // must be at least 15 or setting Value throws.
                toolStripProgressBar1.Value = i;


            }
            // Advanced once per pass after all twelve views; an exception earlier in the loop
            // leaves the tick unchanged for the next pass.
            currentTick++;
		} //end of using connection

                try
                {
                    // Cleared first, so a failure below leaves the box empty rather than showing
                    // the previous count.
                    textBox1.Text = "";
                    if (workingFolder.Text.Trim().Length > 0)
                    {
                        // Counts files directly in the inbound subfolder; a missing folder throws
                        // and sends the whole block to the catch.
                        string[] files = Directory.GetFiles(workingFolder.Text + "\\inbound");
                        textBox1.Text = files.Count().ToString();

                        // File.GetLastWriteTime returns a time in the year 1601 for a missing
                        // file, so the age exceeds 1000 days and shows NA. A file written 2 days 3
                        // hours 15 minutes ago shows "2 days 3 hours and 15 minutes ago."
                        TimeSpan DT = DateTime.Now.Subtract(File.GetLastWriteTime(workingFolder.Text + "\\PP_IDOC_IN\\out.txt"));
                        if (DT.Days < 1000)
                        {
                            LastFilePPDate.Text = DT.Days + " days " + DT.Hours + " hours and " + DT.Minutes + " minutes ago.";
                        }
                        else
                        {
                            LastFilePPDate.Text  = "NA";
                        }

                    }
                }
                catch (Exception)
                {
                    // A failure reading the folder or the file, including a bad path, shows NA
                    // without stopping the pass.
                    LastFilePPDate.Text = "NA";
                }

                toolStripProgressBar1.Value = 14;
                // Both grid fills run inside the outer try, so their exceptions also end the pass
                // with the Count_Stuff message.
                fillTIDGrid();
                fillIDOCsOutGrid();

                toolStripProgressBar1.Value = 15;


            }

            catch (Exception ex)
            {
                MessageBox.Show("Count_Stuff " +ex.Message);
            }
            

        }

        /// <summary>
        /// Reads the GAUGES table and applies each row's scale and three colour bands to the gauge
        /// pair named by its ID: sGauge ID in panelStatusQueries and aGauge ID on tabPage6. Bands
        /// are red from MinValue to GreenRangeMin, green up to GreenRangeMax and red up to
        /// MaxValue; with 0, 10, 50 and 100 the green band covers 10 to 50.
        /// </summary>
        private void initializeGauges()
        {
            try
            {
                String connstr = @connectionstr.Text;
                String s = "";
                using (SqlConnection conn = new SqlConnection(connstr))
                {
                    conn.Open();

                    s = "SELECT * FROM GAUGES order by ID";

                    using (SqlCommand cmd = new SqlCommand(s, conn))
                    {
                        using (SqlDataReader data = cmd.ExecuteReader())
                        {
                            // Any exception ends the loop silently: an ID naming no gauge gives
                            // null and setting its first property throws, as do a missing column
                            // or a value outside the Int16 range. Gauges handled before that row
                            // keep their new settings.
                            while (data.Read())
                            {
                                
                                AGauge gauge = (AGauge)panelStatusQueries.Controls["sGauge" + data["ID"]];
                                gauge.ScaleLinesMajorStepValue = Convert.ToInt16(data["ScaleLinesMajorStepValue"]);
                                gauge.MinValue = Convert.ToInt16(data["MinValue"]);
                                gauge.MaxValue = Convert.ToInt16(data["MaxValue"]);
                                // Colours are set on every pass because SetGauge paints a gauge's
                                // ranges white when its view has no reading; this brings the red
                                // and green bands back once a reading returns, though the needle
                                // and scale number colours are not touched here.
                                gauge.GaugeRanges[0].Color = Color.Red;
                                gauge.GaugeRanges[1].Color = Color.Green;
                                gauge.GaugeRanges[2].Color = Color.Red;
                                gauge.GaugeRanges[0].StartValue = Convert.ToInt16(data["MinValue"]);
                                gauge.GaugeRanges[0].EndValue = Convert.ToInt16(data["GreenRangeMin"]);
                                gauge.GaugeRanges[1].StartValue = Convert.ToInt16(data["GreenRangeMin"]);
                                gauge.GaugeRanges[1].EndValue = Convert.ToInt16(data["GreenRangeMax"]);
                                gauge.GaugeRanges[2].StartValue = Convert.ToInt16(data["GreenRangeMax"]);
                                gauge.GaugeRanges[2].EndValue = Convert.ToInt16(data["MaxValue"]);

                                // The same settings for the other gauge of the pair.
                                gauge = (AGauge)tabPage6.Controls["aGauge" + data["ID"]];
                                gauge.ScaleLinesMajorStepValue = Convert.ToInt16(data["ScaleLinesMajorStepValue"]);
                                gauge.MinValue = Convert.ToInt16(data["MinValue"]);
                                gauge.MaxValue = Convert.ToInt16(data["MaxValue"]);
                                gauge.GaugeRanges[0].Color = Color.Red;
                                gauge.GaugeRanges[1].Color = Color.Green;
                                gauge.GaugeRanges[2].Color = Color.Red;
                                gauge.GaugeRanges[0].StartValue = Convert.ToInt16(data["MinValue"]);
                                gauge.GaugeRanges[0].EndValue = Convert.ToInt16(data["GreenRangeMin"]);
                                gauge.GaugeRanges[1].StartValue = Convert.ToInt16(data["GreenRangeMin"]);
                                gauge.GaugeRanges[1].EndValue = Convert.ToInt16(data["GreenRangeMax"]);
                                gauge.GaugeRanges[2].StartValue = Convert.ToInt16(data["GreenRangeMax"]);
                                gauge.GaugeRanges[2].EndValue = Convert.ToInt16(data["MaxValue"]);
                            }
                        }
                    }
                } //end of using connection
            }

            catch (Exception)
            { }
        }

        /// <summary>
        /// Reloads the PSID grid each time the tab is entered.
        /// </summary>
        private void tabPage1_Enter(object sender, EventArgs e)
        {
            GetPSIDList();
        }

        /// <summary>
        /// Fills dataGridViewPSID with the newest ioPSID rows, highest ID first, limited to the
        /// count typed in numberOfPSID. UtilClass.GenerateDGVColumns supplies the field names, and
        /// each row's values are taken by those names in that order, so every name must be a column
        /// of ioPSID or the read throws.
        /// </summary>
        private void GetPSIDList()
        {
            // With no connection string there is nothing to query, so the grid is left as it is.
            if (connectionstr.Text == "") { return; }
            try
            {
                String connstring = @connectionstr.Text;
                String s = "";

                List<string> fields = UtilClass.GenerateDGVColumns(dataGridViewPSID, "dataGridViewPSID", "ioPSID");

                using (SqlConnection conn = new SqlConnection(connstring))
                {
                    conn.Open();


                    s = "SELECT TOP (@TOP) * FROM ioPSID order by ID desc";


                    using (SqlCommand cmd = new SqlCommand(s, conn))
                    {
                        // A count that is not an integer throws a FormatException before the query
                        // runs, and its message goes to the status bar.
                        cmd.Parameters.AddWithValue("@TOP", Convert.ToInt32(numberOfPSID.Text.ToString().Trim()));
                        using (SqlDataReader data = cmd.ExecuteReader())
                        {
                            while (data.Read())
                            {
                                String[] values = new String[fields.Count];

                                int j = 0; foreach (string fname in fields)
                                {
                                    // A database null becomes an empty string through ToString.
                                    values[j] = data[fname].ToString().Trim();
                                    j++;
                                }
                                dataGridViewPSID.Rows.Add(values);
                            }
                        }
                    }
                }//using
                // Cleared so no row starts out selected after the load.
                dataGridViewPSID.ClearSelection();
                showAvailableFields("ioPSID", fields,"dataGridViewPSID");
            }
            catch (Exception ex)
            {
                // Errors go to the status bar in red rather than a dialog; an empty message is
                // replaced with Field Name Error!.
                toolStripStatusLabel1.ForeColor = Color.Red;
                if (ex.Message != "")
                { toolStripStatusLabel1.Text = ex.Message; }
                else
                { toolStripStatusLabel1.Text = "Field Name Error!"; }
            }
        }

        private void PSID_Timer_CheckedChanged(object sender, EventArgs e)
        {

            // The check box switches timer2 on and off directly.
            if (PSID_Timer.Checked ==true)
            {timer2.Enabled = true;}
            else {timer2.Enabled = false;}


        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Changing the work-centre selection re-runs both upload-error queries with the new
        /// filter.
        /// </summary>
        private void PPULWorkCntr_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetPPUploadErrorList();
        }

        /// <summary>
        /// Changing the plant selection re-runs both upload-error queries with the new filter.
        /// </summary>
        private void Plant_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetPPUploadErrorList();
        }

        /// <summary>
        /// Sets GWSTAT to INIT for each selected row of both error grids, matched by its GWID cell,
        /// then reloads the grids. Each update commits on its own with no transaction, so a failure
        /// partway leaves the earlier rows changed and shows the error.
        /// </summary>
        private void btnReprocess_Click(object sender, EventArgs e)
        {
            // A selection in either grid is enough; the loop for a grid with no selection runs
            // zero times.
            if (dataGridViewPPUpErrors.SelectedRows.Count == 0 && dataGridViewPMUpErrors.SelectedRows.Count == 0)
            { MessageBox.Show("No Rows Selected!"); return;}

            try
            {
                String connstring = @connectionstr.Text;


                using (SqlConnection conn = new SqlConnection(connstring))
                {
                    conn.Open();
                    

                            for (int i = 0; i <= dataGridViewPPUpErrors.SelectedRows.Count - 1; i++)
                            {
                                String sqlstring = "Update PPCC2PRETTICKET SET GWSTAT = @GWSTAT WHERE GWID =  @GWID";
                                using (SqlCommand command = new SqlCommand(sqlstring, conn))
                                {
                                    command.Parameters.AddWithValue("@GWSTAT", "INIT");
                                    // A row whose GWID cell is empty has a null Value, and
                                    // ToString then throws, stopping the remaining updates.
                                    command.Parameters.AddWithValue("@GWID", dataGridViewPPUpErrors.SelectedRows[i].Cells["GWID"].Value.ToString());
                                    command.ExecuteNonQuery();
                                }

                            }
                            for (int i = 0; i <= dataGridViewPMUpErrors.SelectedRows.Count - 1; i++)
                            {
                                String sqlstring = "Update PM_CONFIRMATIONS SET GWSTAT = @GWSTAT WHERE GWID =  @GWID";
                                using (SqlCommand command = new SqlCommand(sqlstring, conn))
                                {
                                    command.Parameters.AddWithValue("@GWSTAT", "INIT");
                                    command.Parameters.AddWithValue("@GWID", dataGridViewPMUpErrors.SelectedRows[i].Cells["GWID"].Value.ToString());
                                    command.ExecuteNonQuery();
                                }

                            }
                }//using

                // Reloads so the new status shows; with a GWSTAT filter set, the changed rows may
                // drop out of the grids.
                GetPPUploadErrorList();
            }
            catch (Exception ex)
            { MessageBox.Show("Update failed " + ex.Message.ToString()); }
        }

        /// <summary>
        /// Same steps as btnReprocess_Click, but writes IGNORE instead of INIT.
        /// </summary>
        private void btnIgnore_Click(object sender, EventArgs e)
        {
            if (dataGridViewPPUpErrors.SelectedRows.Count == 0 && dataGridViewPMUpErrors.SelectedRows.Count == 0)
            { MessageBox.Show("No Rows Selected!"); return; }
            try
            {
                String connstring = @connectionstr.Text;


                using (SqlConnection conn = new SqlConnection(connstring))
                {
                    conn.Open();


                    for (int i = 0; i <= dataGridViewPPUpErrors.SelectedRows.Count - 1; i++)
                    {
                        String sqlstring = "Update PPCC2PRETTICKET SET GWSTAT = @GWSTAT WHERE GWID =  @GWID";
                        using (SqlCommand command = new SqlCommand(sqlstring, conn))
                        {
                            command.Parameters.AddWithValue("@GWSTAT", "IGNORE");
                            command.Parameters.AddWithValue("@GWID", dataGridViewPPUpErrors.SelectedRows[i].Cells["GWID"].Value.ToString());
                            command.ExecuteNonQuery();
                        }

                    }

                    for (int i = 0; i <= dataGridViewPMUpErrors.SelectedRows.Count - 1; i++)
                    {
                        String sqlstring = "Update PM_CONFIRMATIONS SET GWSTAT = @GWSTAT WHERE GWID =  @GWID";
                        using (SqlCommand command = new SqlCommand(sqlstring, conn))
                        {
                            command.Parameters.AddWithValue("@GWSTAT", "IGNORE");
                            command.Parameters.AddWithValue("@GWID", dataGridViewPMUpErrors.SelectedRows[i].Cells["GWID"].Value.ToString());
                            command.ExecuteNonQuery();
                        }

                    }
                }//using

                GetPPUploadErrorList();
            }
            catch (Exception ex)
            { MessageBox.Show("Update failed " + ex.Message.ToString()); }        
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // The grids reload only when GetServerTime returns OK.
                if (GetServerTime() == "OK")
                {
                    GetPPUploadErrorList();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void tabPage3_Enter(object sender, EventArgs e)
        {
            // Reloads both error grids each time the tab is entered.
            GetPPUploadErrorList();
        }

        /// <summary>
        /// Loads both error grids, from PPCC2PRETTICKET and PM_CONFIRMATIONS, with the same
        /// filters: an optional row limit, an exact GWSTAT and LIKE patterns on plant and work
        /// centre, highest GWID first. Because the patterns go to LIKE, % and _ typed by the user
        /// act as wildcards.
        /// </summary>
        private void GetPPUploadErrorList()
        {
            try
            {
                if (connectionstr.Text == "")
                {
                    return;
                }
                String connstring = @connectionstr.Text;
                String s = "";

                // One field list per grid; each table must contain every listed field, and both
                // tables are filtered on GWSTAT, PLANT and WORK_CNTR.
                List<string> fields = UtilClass.GenerateDGVColumns(dataGridViewPPUpErrors, "dataGridViewPPUpErrors", "PPCC2PRETTICKET");
                List<string> fields2 = UtilClass.GenerateDGVColumns(dataGridViewPMUpErrors, "dataGridViewPMUpErrors", "PM_CONFIRMATIONS");

                using (SqlConnection conn = new SqlConnection(connstring))
                {
                    conn.Open();

                    // The query is built by appending clauses: the GWSTAT clause brings WHERE, and
                    // the later ones start with AND. With GWSTAT blank and only a plant set, the
                    // text reads "FROM PPCC2PRETTICKET AND PLANT LIKE @PLANT", which the Replace
                    // below turns into "FROM PPCC2PRETTICKET WHERE PLANT LIKE @PLANT".
                    s = "SELECT";
                    if (textBoxNumberRecsPPUP.Text !="")
                    {s = s+ " TOP (@TOP)";}
                    s = s+ " * FROM PPCC2PRETTICKET ";
                    if (textBoxGWSTATFilterPPUP.Text.ToString().Trim() != "")
                    { s = s + " WHERE GWSTAT = @GWSTAT "; }
                    if (PPULPlant.Text.ToString().Trim() != "") { s = s + "AND PLANT LIKE @PLANT "; }
                    if (PPULWorkCntr.Text.ToString().Trim() != "") { s = s + "AND WORK_CNTR LIKE @WORK_CNTR "; }
                    s = s + "ORDER BY GWID DESC";

                    // This matches only when the table name is followed by one space and AND,
                    // which happens when the GWSTAT clause was skipped; with GWSTAT set, WHERE
                    // follows the table and nothing is replaced.
                    s = s.Replace("PPCC2PRETTICKET AND", "PPCC2PRETTICKET WHERE");

                    using (SqlCommand cmd = new SqlCommand(s, conn))
                    {
                        // Parameters are added under the same conditions that added their
                        // placeholders, so each placeholder has a value and no unused parameter is
                        // sent.
                        if (textBoxNumberRecsPPUP.Text != "")
                        { cmd.Parameters.AddWithValue("@TOP", Convert.ToInt32(textBoxNumberRecsPPUP.Text.Trim())); }
                        if (textBoxGWSTATFilterPPUP.Text.ToString().Trim() != "")
                        { cmd.Parameters.AddWithValue("@GWSTAT", textBoxGWSTATFilterPPUP.Text.ToString().Trim()); }
                        if (PPULPlant.Text.ToString().Trim() != "") { cmd.Parameters.AddWithValue("@PLANT", PPULPlant.Text.ToString().Trim()); }
                        if (PPULWorkCntr.Text.ToString().Trim() != "") { cmd.Parameters.AddWithValue("@WORK_CNTR", PPULWorkCntr.Text.ToString().Trim()); }
                        using (SqlDataReader data = cmd.ExecuteReader())
                        {
                            while (data.Read())
                            {
                                DataGridViewRow row = new DataGridViewRow();
                                String[] values = new String[fields.Count];

                                int j = 0; foreach (string fname in fields)
                                {
                                    values[j] = data[fname].ToString().Trim();
                                    j++;
                                }
                                dataGridViewPPUpErrors.Rows.Add(values);
                            }
                        }
                    }

                    //second data table

                    s = "SELECT";
                    if (textBoxNumberRecsPPUP.Text != "")
                    { s = s + " TOP (@TOP)"; }
                    // The second query repeats the first against PM_CONFIRMATIONS, with the same
                    // limit and filter values.
                    s = s + " * FROM PM_CONFIRMATIONS ";
                    if (textBoxGWSTATFilterPPUP.Text.ToString().Trim() != "")
                    { s = s + " WHERE GWSTAT = @GWSTAT "; }
                    if (PPULPlant.Text.ToString().Trim() != "") { s = s + "AND PLANT LIKE @PLANT "; }
                    if (PPULWorkCntr.Text.ToString().Trim() != "") { s = s + "AND WORK_CNTR LIKE @WORK_CNTR "; }
                    s = s + "ORDER BY GWID DESC";

                    // Same rewrite of the first AND into WHERE as for the first table.
                    s = s.Replace("PM_CONFIRMATIONS AND", "PM_CONFIRMATIONS WHERE");

                    using (SqlCommand cmd = new SqlCommand(s, conn))
                    {
                        if (textBoxNumberRecsPPUP.Text != "")
                        { cmd.Parameters.AddWithValue("@TOP", Convert.ToInt32(textBoxNumberRecsPPUP.Text.Trim())); }
                        if (textBoxGWSTATFilterPPUP.Text.ToString().Trim() != "")
                        { cmd.Parameters.AddWithValue("@GWSTAT", textBoxGWSTATFilterPPUP.Text.ToString().Trim()); }
                        if (PPULPlant.Text.ToString().Trim() != "") { cmd.Parameters.AddWithValue("@PLANT", PPULPlant.Text.ToString().Trim()); }
                        if (PPULWorkCntr.Text.ToString().Trim() != "") { cmd.Parameters.AddWithValue("@WORK_CNTR", PPULWorkCntr.Text.ToString().Trim()); }
                        using (SqlDataReader data = cmd.ExecuteReader())
                        {
                            while (data.Read())
                            {
                                DataGridViewRow row = new DataGridViewRow();
                                String[] values = new String[fields2.Count];

                                int j = 0; foreach (string fname in fields2)
                                {
                                    values[j] = data[fname].ToString().Trim();
                                    j++;
                                }
                                dataGridViewPMUpErrors.Rows.Add(values);
                            }
                        }
                    }
                }//using
                // Cleared so Reprocess and Ignore act only on rows picked after the load.
                dataGridViewPPUpErrors.ClearSelection();
                dataGridViewPMUpErrors.ClearSelection();

                // Users without GUIAdmin get read-only grids.
                if (!GUIAdmin)
                {
                    dataGridViewPPUpErrors.ReadOnly = true;
                    dataGridViewPMUpErrors.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                if (ex.Message != "")
                { toolStripStatusLabel1.Text = ex.Message; }
                else
                { toolStripStatusLabel1.Text = "Field Name Error!"; }
            }
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            // Each resize of the form re-runs the layout in resize_stuff.
            resize_stuff();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
