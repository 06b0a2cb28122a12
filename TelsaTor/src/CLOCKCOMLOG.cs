using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TelsaTor
{
    /// <summary>
    /// The rows of a log table (CLOCKCOMLOG, PPDNLOG or PPUPLOG), newest first, read on the
    /// monitor's connection (UtilClass.CString); Refresh reads them again.
    /// </summary>
    public partial class CLOCKCOMLOG : Form
    {
        private string logTable;

        public CLOCKCOMLOG(string Table, string Caption)
        {
            InitializeComponent();
            logTable = Table;
            this.Text = Caption;
            fillLog();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            fillLog();
        }

        private void fillLog()
        {
            try
            {
                // The table name comes from the menu item, one of the three log tables.
                using (SqlConnection conn = new SqlConnection(UtilClass.CString))
                using (SqlDataAdapter a = new SqlDataAdapter("SELECT TOP 1000 ID, TimeStamp, Type, Session, Clnt, Message FROM " + logTable + " ORDER BY ID DESC", conn))
                {
                    DataTable dt = new DataTable();
                    a.Fill(dt);
                    dataGridViewLog.DataSource = dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
