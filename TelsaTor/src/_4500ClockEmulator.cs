using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;

namespace TelsaTor
{
    /// <summary>
    /// Acts as the 4500 clock whose CLOCKS.ID is ClockID (its tree node's tag without the prefix):
    /// each In or Out punch of the badge typed is sent to the collection address of the clock's
    /// group as the clock sends its FIFO, a Record packet with the next record id, followed by the
    /// packet that marks the end of the FIFO (mode online).
    /// The record ids go on from the last one the collector says it holds for this clock.
    /// </summary>
    public partial class _4500ClockEmulator : Form
    {
        private string deviceID = "";
        private string appID = "KR";
        // The last record id the collector holds for this clock; -1 until it has been asked.
        private int lastRecordID = -1;

        public _4500ClockEmulator(string ConnStr, string ClockID)
        {
            InitializeComponent();
            string collectionIP = "";
            string clockIP = "";
            string collectionPort = "";
            using (SqlConnection conn = new SqlConnection(ConnStr))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("SELECT C.DEVICENAME, C.IP, C.TYPE, G.COLLECTIONIP, G.COLLECTIONPORT FROM CLOCKS C LEFT JOIN CLOCK_GROUPINGS G ON G.DEVICEGROUP = C.DEVICEGROUP WHERE C.ID = @ID", conn))
                {
                    cmd.Parameters.AddWithValue("@ID", ClockID);
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            deviceID = rdr["DEVICENAME"].ToString().Trim();
                            clockIP = rdr["IP"].ToString().Trim();
                            if (rdr["TYPE"].ToString().Contains("ADP"))
                            {
                                appID = "ADP";
                            }
                            collectionIP = rdr["COLLECTIONIP"].ToString().Trim();
                            collectionPort = rdr["COLLECTIONPORT"].ToString().Trim();
                        }
                    }
                }
            }
            // A group without a collection address is collected by this machine's punch service.
            if (collectionIP == "")
            {
                collectionIP = Clock.LocalIPAddress();
            }
            if (collectionPort == "")
            {
                collectionPort = "8888";
            }
            this.Text = "4500 Clock Emulator - " + deviceID + " (" + clockIP + ")";
            textBoxCollectionURL.Text = "http://" + collectionIP + ":" + collectionPort;
        }

        private void buttonPunchIn_Click(object sender, EventArgs e)
        {
            sendPunch("1", "||||IN||");
        }

        private void buttonPunchOut_Click(object sender, EventArgs e)
        {
            sendPunch("5", "||||OUT||");
        }

        private void sendPunch(string fkey, string tola)
        {
            const string lastPacket = "<set><Data><Fifo><Record last=\"true\" mode=\"online\"></Record></Fifo></Data></set>";
            if (lastRecordID < 0 && !postPacket(lastPacket))
            {
                return;
            }
            string record = "<Record id=\"" + (lastRecordID + 1) + "\" locl=\"" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "\" trxi=\"10\" rtyp=\"B\" rkey=\"B  \" dstf=\"0\" ptyp=\"0\" emid=\"" + textBoxBadge.Text.Trim() + "\" tola=\"" + tola + "\" fkey=\"" + fkey + "\" suid=\"98\" gate=\"0\"></Record>";
            if (postPacket("<set><Data><Fifo>" + record + "</Fifo></Data></set>"))
            {
                postPacket(lastPacket);
            }
        }

        /// <summary>
        /// Sends one packet to the collection address and lists what went and what came back. The
        /// collector accepts with status 40000000 and names the last record id it holds in msg.
        /// </summary>
        private bool postPacket(string contents)
        {
            string packet = Clock.createRequestPacket(contents, deviceID, appID).OuterXml;
            listBoxLog.Items.Add("Sent: " + packet);
            string reply = Clock.PostXMLTransactionToPunchRcvr(textBoxCollectionURL.Text.Trim(), packet);
            listBoxLog.Items.Add("Received: " + reply);
            listBoxLog.TopIndex = listBoxLog.Items.Count - 1;
            if (reply.IndexOf("40000000") <= 0)
            {
                return false;
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(reply);
            XmlElement status = (XmlElement)doc.SelectSingleNode("//Status");
            int msg;
            if (status != null && int.TryParse(status.GetAttribute("msg"), out msg))
            {
                lastRecordID = msg;
            }
            else
            {
                lastRecordID = Math.Max(lastRecordID, 0);
            }
            return true;
        }
    }
}
