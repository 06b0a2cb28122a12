/*
 * Loads one GAUGES row into five numeric inputs when the dialog is built and writes them back when
 * Save is clicked. The constructor keeps the gauge ID and connection string in fields, and the
 * save handler reuses both to open its own connection. Save ends the dialog with OK. Cancel ends
 * it through the form's cancel button and writes nothing.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TelsaTor
{
    /// <summary>
    /// Edits the scale and the green range of one status gauge: its GAUGES row.
    /// </summary>
    public partial class GaugeSet : Form
    {
        private string gaugeID;
        private string cstring;

        public GaugeSet(string GaugeID, string Cs)
        {
            InitializeComponent();
            gaugeID = GaugeID;
            cstring = Cs;
            this.Text = "Gauge " + GaugeID;
            using (SqlConnection conn = new SqlConnection(cstring))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("SELECT * FROM GAUGES WHERE ID = @ID", conn))
                {
                    cmd.Parameters.AddWithValue("@ID", gaugeID);
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        // If no row matches the ID, the inputs keep their default values, and a
                        // later Save runs an UPDATE that changes no rows.
                        if (rdr.Read())
                        {
                            // Convert.ToInt16 matches the -32768..32767 range the inputs allow. A
                            // stored value outside that range throws here, before the dialog is
                            // shown.
                            numericMinValue.Value = Convert.ToInt16(rdr["MinValue"]);
                            numericMaxValue.Value = Convert.ToInt16(rdr["MaxValue"]);
                            numericGreenRangeMin.Value = Convert.ToInt16(rdr["GreenRangeMin"]);
                            numericGreenRangeMax.Value = Convert.ToInt16(rdr["GreenRangeMax"]);
                            numericScaleStep.Value = Convert.ToInt16(rdr["ScaleLinesMajorStepValue"]);
                        }
                    }
                }
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(cstring))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("UPDATE GAUGES SET [MinValue] = @MinValue, [MaxValue] = @MaxValue, [GreenRangeMin] = @GreenRangeMin, [GreenRangeMax] = @GreenRangeMax, [ScaleLinesMajorStepValue] = @ScaleLinesMajorStepValue WHERE ID = @ID", conn))
                {
                    // The inputs already hold Value within short's range, so these casts cannot
                    // overflow.
                    cmd.Parameters.AddWithValue("@MinValue", (short)numericMinValue.Value);
                    cmd.Parameters.AddWithValue("@MaxValue", (short)numericMaxValue.Value);
                    cmd.Parameters.AddWithValue("@GreenRangeMin", (short)numericGreenRangeMin.Value);
                    cmd.Parameters.AddWithValue("@GreenRangeMax", (short)numericGreenRangeMax.Value);
                    cmd.Parameters.AddWithValue("@ScaleLinesMajorStepValue", (short)numericScaleStep.Value);
                    cmd.Parameters.AddWithValue("@ID", gaugeID);
                    cmd.ExecuteNonQuery();
                }
            }
            // This runs only after the UPDATE succeeds. If ExecuteNonQuery throws, the dialog
            // stays open.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
