/*
 * Edits rows of the ARCHIVE_RULES table through a form. On load, fillRules binds the rule list to
 * the combo box, and fillForm copies the selected row's columns into the text boxes and check
 * boxes. currentGWID carries the GWID of the rule being edited between these steps: fillForm sets
 * it, and saveForm writes the fields back to that row and then calls fillRules to rebind the list.
 * Each method opens its own connection from CString, so CString must be set before the form loads.
 * Picking another rule reloads the fields, and the generate button overwrites the three query
 * boxes only after a Yes/No confirmation.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace TelsaTor
{
    public partial class ArchiveManager : Form
    {
        /// <summary>
        /// Connection string for every query. It is empty until assigned through CString, and
        /// ArchiveManager_Load queries at once.
        /// </summary>
        private string cstring = string.Empty;
        /// <summary>
        /// GWID of the rule shown in the form, held as text. It starts at "1" so the first
        /// fillRules preselects the rule with GWID 1. fillForm overwrites it, and saveForm uses it
        /// as the WHERE key.
        /// </summary>
        private string currentGWID = "1";

        public ArchiveManager()
        {
            InitializeComponent();
        }

        public string CString
        {
            get
            {
                return cstring;
            }
            set
            {
                cstring = value;
            }
        }

        private void ArchiveManager_Load(object sender, EventArgs e)
        {
            // The order matters, because fillForm reads SelectedValue, which only has a value once
            // fillRules has bound the list.
            fillRules();
            fillForm();
        }

        public void fillRules()
        {
            using (SqlConnection sqlc = new SqlConnection(CString))
            {
                sqlc.Open();
                DataTable dt = new DataTable();
                using (SqlDataAdapter a = new SqlDataAdapter("SELECT GWID, ARCHIVE_NAME from ARCHIVE_RULES ORDER BY ARCHIVE_NAME", sqlc))
                {
                    a.Fill(dt);
                    comboBoxArchiveRules.DataSource = dt;
                    comboBoxArchiveRules.DisplayMember = "ARCHIVE_NAME";
                    comboBoxArchiveRules.ValueMember = "GWID";
                }
            }
            // Reselects the rule that was being edited after the list is rebound. On first load
            // that is the default from currentGWID. The key goes as the int GWID: Mono's DataView does not
            // find an int column's row by its text.
            comboBoxArchiveRules.SelectedValue = Convert.ToInt32(currentGWID);
        }

        public void fillForm()
        {
            // This needs a selected rule. If the list is empty or no row had GWID 1, SelectedValue
            // is null and ToString throws.
            currentGWID = comboBoxArchiveRules.SelectedValue.ToString();
            using (SqlConnection sqlc = new SqlConnection(CString))
            {
                sqlc.Open();
                using (SqlCommand cmd = new SqlCommand("SELECT * from ARCHIVE_RULES WHERE GWID = @GWID", sqlc))
                {
                    cmd.Parameters.AddWithValue("@GWID", comboBoxArchiveRules.SelectedValue.ToString());

                    using (SqlDataReader sqlreader = cmd.ExecuteReader())
                    {
                        // Only the first matching row is read. If none matches, the fields keep
                        // their previous values. ENABLED and ENABLE_ARCHIVE_FIRST are cast
                        // straight to bool, so a DBNull in either column throws
                        // InvalidCastException.
                        if (sqlreader.Read())
                        {
                            textBoxDescription.Text = sqlreader["ARCHIVE_DESCRIPTION"].ToString();
                            textBoxTableName.Text = sqlreader["TABLE_NAME"].ToString();
                            textBoxDays.Text = sqlreader["NUMBER_OF_DAYS"].ToString();
                            textBoxSelectionDateField.Text = sqlreader["DATE_FIELD_NAME"].ToString();
                            textBoxArchiveTableName.Text = sqlreader["ARCHIVE_TABLE_NAME"].ToString();
                            checkBoxEnabled.Checked = (bool)sqlreader["ENABLED"];
                            checkBoxArchive.Checked = (bool)sqlreader["ENABLE_ARCHIVE_FIRST"];
                            textBoxSelectQuery.Text = sqlreader["SELECT_QUERY"].ToString();
                            textBoxArchiveQuery.Text = sqlreader["ARCHIVE_QUERY"].ToString();
                            textBoxDeleteQuery.Text = sqlreader["DELETE_QUERY"].ToString();
                        }
                    }
                }
            }
        }

        public void saveForm()
        {
            using (SqlConnection sqlc = new SqlConnection(CString))
            {
                sqlc.Open();
                using (SqlCommand cmd = new SqlCommand("UPDATE ARCHIVE_RULES SET ARCHIVE_NAME = @ARCHIVE_NAME, ARCHIVE_DESCRIPTION = @ARCHIVE_DESCRIPTION, TABLE_NAME = @TABLE_NAME, NUMBER_OF_DAYS = @NUMBER_OF_DAYS, DATE_FIELD_NAME = @DATE_FIELD_NAME, ARCHIVE_TABLE_NAME = @ARCHIVE_TABLE_NAME, ENABLED = @ENABLED, ENABLE_ARCHIVE_FIRST = @ENABLE_ARCHIVE_FIRST, SELECT_QUERY = @SELECT_QUERY, ARCHIVE_QUERY = @ARCHIVE_QUERY, DELETE_QUERY = @DELETE_QUERY WHERE GWID = @GWID", sqlc))
                {
                    // The row key comes from currentGWID, which is the rule last loaded by
                    // fillForm.
                    cmd.Parameters.AddWithValue("@GWID", currentGWID);
                    // ARCHIVE_NAME takes the combo box's typed text, so editing the text in the
                    // box renames the rule on save.
                    cmd.Parameters.AddWithValue("@ARCHIVE_NAME", comboBoxArchiveRules.Text);
                    cmd.Parameters.AddWithValue("@ARCHIVE_DESCRIPTION", textBoxDescription.Text);
                    cmd.Parameters.AddWithValue("@TABLE_NAME", textBoxTableName.Text);
                    // The day count is sent as the string typed in the box, not parsed to a number
                    // here.
                    cmd.Parameters.AddWithValue("@NUMBER_OF_DAYS", textBoxDays.Text);
                    cmd.Parameters.AddWithValue("@DATE_FIELD_NAME", textBoxSelectionDateField.Text);
                    cmd.Parameters.AddWithValue("@ARCHIVE_TABLE_NAME", textBoxArchiveTableName.Text);
                    cmd.Parameters.AddWithValue("@ENABLED", checkBoxEnabled.Checked);
                    cmd.Parameters.AddWithValue("@ENABLE_ARCHIVE_FIRST", checkBoxArchive.Checked);
                    cmd.Parameters.AddWithValue("@SELECT_QUERY", textBoxSelectQuery.Text);
                    cmd.Parameters.AddWithValue("@ARCHIVE_QUERY", textBoxArchiveQuery.Text);
                    cmd.Parameters.AddWithValue("@DELETE_QUERY", textBoxDeleteQuery.Text);
                    cmd.ExecuteNonQuery();
                }
            }
            // Rebinds the list so a renamed rule shows its new name; fillRules then reselects the
            // row for currentGWID.
            fillRules();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            saveForm();
        }

        private void comboBoxArchiveRules_SelectionChangeCommitted(object sender, EventArgs e)
        {
            fillForm();
        }

        /// <summary>
        /// Empty handler, wired to panel1's Paint event in InitializeComponent.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            
        }

        private void buttonGenerateSQL_Click(object sender, EventArgs e)
        {
            string message = "";
            string caption = "PDC Gateway";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            message = "Are you sure you want to overwrite the current SQL queries?";
            DialogResult result;
            result = MessageBox.Show(message, caption, buttons);
            // Any answer other than Yes leaves the three query boxes unchanged.
            if (result == DialogResult.Yes)
            {
                GenerateSQL();
            }
        }

        /// <summary>
        /// Replaces the three query boxes with fixed text and writes nothing to the database. The
        /// new text is stored only when Save calls saveForm.
        /// </summary>
        public void GenerateSQL()
        {
            textBoxSelectQuery.Text = "SELECT * FROM... ";
            textBoxArchiveQuery.Text = "INSERT INTO ...";
            textBoxDeleteQuery.Text = "DELETE FROM ...";
        }
    }
}
