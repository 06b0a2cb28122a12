using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TelsaTor
{
    /// <summary>
    /// The latest results of one process: its PSID rows (run id, time, result), newest first,
    /// read on the monitor's connection (UtilClass.CString).
    /// </summary>
    public partial class PRIDLog : Form
    {
        /// <summary>
        /// The PRCS.ID whose runs are shown; set before the window is shown.
        /// </summary>
        public string PRIDValue = "";

        public PRIDLog()
        {
            InitializeComponent();
        }

        public string FormCaption
        {
            set
            {
                this.Text = value;
            }
        }

        private void PRIDLog_Load(object sender, EventArgs e)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(UtilClass.CString))
                using (SqlDataAdapter a = new SqlDataAdapter("SELECT TOP 100 ID, PTME, RSLT FROM PSID WHERE PRID = @PRID ORDER BY ID DESC", conn))
                {
                    a.SelectCommand.Parameters.AddWithValue("@PRID", PRIDValue);
                    DataTable dt = new DataTable();
                    a.Fill(dt);
                    dataGridViewResults.DataSource = dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
