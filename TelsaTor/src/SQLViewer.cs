using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TelsaTor
{
    /// <summary>
    /// Runs a component's SQL query against CString and shows the rows. The query can be edited
    /// and run again; SQLValue gives back the query as it stands when the window closes.
    /// </summary>
    public partial class SQLViewer : Form
    {
        /// <summary>
        /// The connection string the query runs on; set before the window is shown.
        /// </summary>
        public string CString = "";

        public SQLViewer()
        {
            InitializeComponent();
        }

        public string SQLValue
        {
            get
            {
                return textBoxSQL.Text;
            }
            set
            {
                textBoxSQL.Text = value;
            }
        }

        public string FormCaption
        {
            set
            {
                this.Text = value;
            }
        }

        private void SQLViewer_Load(object sender, EventArgs e)
        {
            runQuery();
        }

        private void buttonRun_Click(object sender, EventArgs e)
        {
            runQuery();
        }

        private void runQuery()
        {
            dataGridViewResults.DataSource = null;
            try
            {
                using (SqlConnection conn = new SqlConnection(CString))
                using (SqlDataAdapter a = new SqlDataAdapter(textBoxSQL.Text, conn))
                {
                    DataTable dt = new DataTable();
                    a.Fill(dt);
                    dataGridViewResults.DataSource = dt;
                    labelStatus.Text = dt.Rows.Count.ToString() + " rows";
                }
            }
            catch (Exception ex)
            {
                labelStatus.Text = ex.Message;
            }
        }
    }
}
