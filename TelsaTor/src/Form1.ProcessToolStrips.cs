/*
 * Handles clicks and edits on the main form's process, timer and script tool strips and on the
 * process context menu. Each action becomes SQL against the PRCS, TIMR and CCSI tables, or a call
 * to a helper such as updateTIMR or addPEND. Most actions ask a Yes/No question first and act only
 * on Yes, then call the matching load method or loadProjectTree so the screen shows what was
 * written. The strips keep their own state in item texts and colors: the timer toggle's caption
 * ("Create", "Enabled" or "Disabled") picks the action a click takes, and a red script ID box
 * marks a script selection that differs from the selected tree node's own script. The
 * scriptselectDefeat flag is raised while the script list is rebound so that its selection handler
 * ignores the rebinding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Win32;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Net.Mail;
using System.Web;
using System.Resources;
using RestSharp;
namespace TelsaTor
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Only the toggle button is acted on here; a click on any other item of the process strip
        /// matches no case and does nothing.
        /// </summary>
        private void toolStripProcess_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string newstatus = "";
            string message = "";
            string caption = "PDC Gateway";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result;
            
            switch (e.ClickedItem.Name)
            {
                // The caption holds the current state, so the new status is its opposite: a
                // caption of "Enabled" sends "F" and any other caption sends "T". PRCS uses this
                // T/F form, while TIMR's ENBL below uses "0" and "1".
                case "toolStripProcessToggleButton":
                    if (e.ClickedItem.Text == "Enabled")
                    {
                        newstatus = "F";
                        message = "Are you sure you want to disable this process?";
                    }
                    else
                    {
                        newstatus = "T";
                        message = "Are you sure you want to enable this process?";
                    }
                    result = MessageBox.Show(message, caption, buttons);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The process ID comes from the strip's ID item, and loadToolStripProcess
                        // is then called with that same ID; on No nothing is written.
                        updatePRCS_ENBL(toolStripProcess.Items["toolStripProcessID"].Text, newstatus);
                        loadToolStripProcess(toolStripProcess.Items["toolStripProcessID"].Text);
                    }
                    break;
            }
        }
   

        private void toolStripTextBoxProcessRSLT_TextChanged(object sender, EventArgs e)
        {
            string result = sender.ToString();
            string message = "Do you want to change the RESULT value?  This affects how the previous process triggers this process.  Typically an \"S\" is sent by a successful process so the following process should have that value in this field.";
            string caption = "PDC Gateway";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result2;
            // Displays the MessageBox.
            result2 = MessageBox.Show(message, caption, buttons);
            if (result2 == System.Windows.Forms.DialogResult.Yes)
            {
                // On Yes the value from sender.ToString() goes to updatePRCS_RSLT for the process
                // in the strip's ID item, and the strip is then reloaded for that ID.
                updatePRCS_RSLT(toolStripProcess.Items["toolStripProcessID"].Text, result);
                loadToolStripProcess(toolStripProcess.Items["toolStripProcessID"].Text);
            }

        }

        /// <summary>
        /// Fills the timer strip for process PRID in two passes. First it writes defaults as if no
        /// timer existed (caption "Create", interval and value boxes disabled), then each TIMR row
        /// with that PRID overwrites them. With no row the defaults stand, and that "Create"
        /// caption is what sends the next toggle click into the create branch of
        /// toolStripTimer_ItemClicked.
        /// </summary>
        private void loadToolStripTimer(string PRID)
        {
            toolStripTimer.Items["toolStripTimerToggleButton"].Text = "Create";
            toolStripTimer.Items["toolStripTimerToggleButton"].ToolTipText = "Click to Create New Timer";
            toolStripTimer.Items["toolStripTextBoxDSCR"].Text = "Timer for Process " + PRID;
            toolStripTimer.Items["toolStripTextBoxThread"].Text = "0";
            toolStripTimer.Items["toolStripComboBoxTIVL"].Text = "Minutes";
            toolStripTimer.Items["toolStripComboBoxTIVL"].Enabled = false;
            toolStripTimer.Items["toolStripTextBoxTVAL"].Text = "5";
            toolStripTimer.Items["toolStripTextBoxTVAL"].Enabled = false;
            toolStripTimer.Items["toolStripTextBoxNextRun"].Enabled = false;

            
            // A new connection is opened on each call and disposed when the method ends through
            // the using declaration; PRID is sent as a parameter, not joined into the SQL text.
            string connectionstr = this.connectionstr.Text;
            using SqlConnection objConnection = new SqlConnection(connectionstr);
            SqlDataReader reader;
            SqlCommand command = new SqlCommand();
            objConnection.Open();
            command.CommandType = CommandType.Text;
            command.Connection = objConnection;
            command.CommandText = "SELECT * FROM TIMR where PRID = @PRID";
            command.Parameters.AddWithValue("@PRID", PRID);
            using (reader = command.ExecuteReader())
            {

                // If several rows match, each one overwrites the strip in turn and the last row
                // read is what stays on screen.
                while (reader.Read())
                {
                    // ENBL is trimmed and compared as text; a value other than "0" or "1" leaves
                    // the caption at "Create" even though a row was found.
                    switch (reader["ENBL"].ToString().Trim())
                    {
                        case "0":
                            toolStripTimer.Items["toolStripTimerToggleButton"].Text = "Disabled";
                            break;
                        case "1":
                            toolStripTimer.Items["toolStripTimerToggleButton"].Text = "Enabled";
                            break;

                    };

                    toolStripTimer.Items["toolStripTextBoxThread"].Text = reader["THRD"].ToString().Trim();
                    toolStripTimer.Items["toolStripTextBoxDSCR"].Text = reader["DSCR"].ToString().Trim();
                    // Finding a row turns on the next-run, value and interval boxes that the
                    // defaults disabled.
                    toolStripTimer.Items["toolStripTextBoxNextRun"].Enabled = true;
                    toolStripTimer.Items["toolStripTextBoxNextRun"].Text = reader["DTTM"].ToString().Trim();
                    toolStripTimer.Items["toolStripTextBoxTVAL"].Text = reader["TVAL"].ToString().Trim();
                    toolStripTimer.Items["toolStripComboBoxTIVL"].Enabled = true;
                    toolStripTimer.Items["toolStripTextBoxTVAL"].Enabled = true;

                    // TIVL codes run from "0" for Seconds to "4" for Weeks, and the save branch of
                    // toolStripTimer_ItemClicked maps names back the same way, so "Hours" is
                    // stored as "2" and loads back as "Hours". An unknown code keeps the combo at
                    // its "Minutes" default.
                    switch (reader["TIVL"].ToString().Trim())
                    {
                        case "0":
                            toolStripTimer.Items["toolStripComboBoxTIVL"].Text = "Seconds";
                            break;
                        case "1":
                            toolStripTimer.Items["toolStripComboBoxTIVL"].Text = "Minutes";
                          
                            break;
                        case "2":
                            toolStripTimer.Items["toolStripComboBoxTIVL"].Text = "Hours";
                            break;
                        case "3":
                            toolStripTimer.Items["toolStripComboBoxTIVL"].Text = "Days";
                            break;
                        case "4":
                            toolStripTimer.Items["toolStripComboBoxTIVL"].Text = "Weeks";
                            break;

                    };
                }
            }
            // The pending count label is filled from countRecordsPEND for the ID shown in the
            // process strip, whether or not a timer row was found.
            toolStripTimer.Items["toolStripLabelRecordsInPend"].Text = countRecordsPEND(toolStripProcess.Items["toolStripProcessID"].Text);
        }
        /// <summary>
        /// Dispatches on the clicked item's name. For the toggle button the item's own caption
        /// decides the action, so the caption written by loadToolStripTimer serves as the timer's
        /// state. Every branch works on the process ID in toolStripProcess, and every branch except
        /// Save asks Yes/No first.
        /// </summary>
        private void toolStripTimer_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem tsi = e.ClickedItem;
            string message = "";
            string caption = "PDC Gateway";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result;

            switch (tsi.Name)
            {
                case "toolStripTimerToggleButton":
                    switch (tsi.Text)
                    {
                        // After createTIMR the strip is reloaded, and then the caption is forced
                        // to "Disabled" whatever the reload showed, so the next click on it offers
                        // to enable.
                        case "Create":
                            message = "Are you sure you want to create a new timer for this process?";
                            result = MessageBox.Show(message, caption, buttons);
                            if (result == System.Windows.Forms.DialogResult.Yes)
                            {
                                createTIMR(toolStripProcess.Items["toolStripProcessID"].Text, toolStripTimer.Items["toolStripTextBoxDSCR"].Text);
                                loadToolStripTimer(toolStripProcess.Items["toolStripProcessID"].Text);
                                tsi.ToolTipText = "Click to Enable Timer";
                                tsi.Text = "Disabled";
                            }
                            break;
                        // Enable and disable pass only the ENBL code to updateTIMR_ENBL ("0" off,
                        // "1" on) and flip the caption and tooltip in place, without reloading the
                        // strip.
                        case "Enabled":
                            message = "Are you sure you want to disable this timer for this process?";
                            result = MessageBox.Show(message, caption, buttons);
                            if (result == System.Windows.Forms.DialogResult.Yes)
                            {
                                updateTIMR_ENBL(toolStripProcess.Items["toolStripProcessID"].Text, "0");
                                tsi.Text = "Disabled";
                                tsi.ToolTipText = "Click to Enable Timer";
                            }
                            break;
                        case "Disabled":
                            message = "Are you sure you want to enable this timer for this process?";
                            result = MessageBox.Show(message, caption, buttons);
                            if (result == System.Windows.Forms.DialogResult.Yes)
                            {
                                updateTIMR_ENBL(toolStripProcess.Items["toolStripProcessID"].Text, "1");
                                tsi.Text = "Enabled";
                                tsi.ToolTipText = "Click to Disabled Timer";
                            }
                            break;
                    }


                    break;
                // Queues the process with the description from toolStripTextBoxProcessDSCR and the
                // thread number from the timer strip. The strip is then reloaded so the pending
                // count label is read again.
                case "toolStripButtonRunNow":
                    message = "Are you sure you want to add this process to the process queue now?";
                    result = MessageBox.Show(message, caption, buttons);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        addPEND(toolStripProcess.Items["toolStripProcessID"].Text, toolStripTextBoxProcessDSCR.Text, toolStripTimer.Items["toolStripTextBoxThread"].Text);
                        loadToolStripTimer(toolStripProcess.Items["toolStripProcessID"].Text);
                        MessageBox.Show("Process added to process queue.");
                    }
                    break;
                // After deleteTIMR the strip is reloaded; once no TIMR row remains for the
                // process, it falls back to the "Create" defaults.
                case "toolStripButtonTIMRDelete":
                    message = "Are you sure you want to delete the timer for this process?";
                    result = MessageBox.Show(message, caption, buttons);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        deleteTIMR(toolStripProcess.Items["toolStripProcessID"].Text);
                        loadToolStripTimer(toolStripProcess.Items["toolStripProcessID"].Text);
                    }
                  
                    break;
                // Saves without a prompt, turning the combo text back into a TIVL code; any text
                // outside the five names keeps the initial "0".
                case "toolStripButtonTIMRSave":
                    
                    string timerinterval = "0";
                    switch (toolStripTimer.Items["toolStripComboBoxTIVL"].Text.Trim())
                    {
                        case "Seconds":
                            timerinterval = "0";
                            break;
                        case "Minutes":
                            timerinterval = "1";
                            break;
                        case "Hours":
                            timerinterval = "2";
                            break;
                        case "Days":
                            timerinterval = "3";
                            break;
                        case "Weeks":
                            timerinterval = "4";
                            break;

                    };
                    // The toggle caption gives the ENBL code; "Create" or any caption other than
                    // "Enabled" saves "0".
                    string timerenabled = "0";
                    switch (toolStripTimer.Items["toolStripTimerToggleButton"].Text)
                    {
                        case "Enabled":
                            timerenabled = "1";
                            break;
                        case "Disabled":
                            timerenabled = "0";
                            break;
                        

                    };
                    // Every timer field goes to updateTIMR as the raw text of its strip item,
                    // including the next-run text, and the strip is then reloaded from the
                    // database.
                    updateTIMR(toolStripProcess.Items["toolStripProcessID"].Text, toolStripTimer.Items["toolStripTextBoxDSCR"].Text, timerinterval, toolStripTimer.Items["toolStripTextBoxTVAL"].Text, toolStripTimer.Items["toolStripTextBoxNextRun"].Text, timerenabled, toolStripTimer.Items["toolStripTextBoxThread"].Text);
                    loadToolStripTimer(toolStripProcess.Items["toolStripProcessID"].Text);
                    break;
                case "toolStripButtonClearPEND":
                    message = "Are you sure you want to clear the pending records for this process?";
                    result = MessageBox.Show(message, caption, buttons);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The pending records are cleared for the process shown in the strip, and
                        // the reload refreshes the count label.
                        clearPEND(toolStripProcess.Items["toolStripProcessID"].Text);
                        loadToolStripTimer(toolStripProcess.Items["toolStripProcessID"].Text);
                    }

                    break;
            }
        }
       
        /// <summary>
        /// Rebuilds the script list from the current language and type selections through
        /// loadScriptSelect.
        /// </summary>
        private void toolStripComboBox1_TextChanged(object sender, EventArgs e)
        {
            loadScriptSelect();

        }
        /// <summary>
        /// Loads the chosen CCSI script into the editor and marks whether it is the selected tree
        /// node's own script: the ID box turns white when the node's tag names this script and red
        /// otherwise. The save branch of toolStripScript_ItemClicked reads that red color as the
        /// sign that the node's script assignment should change.
        /// </summary>
        private void toolStripComboBoxScriptSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if the searching happens then skip the text change
            if (scriptselectDefeat)
            {
                return;
            }
            // if were already looking at the script that is selected skip it
            try
            {
                // Returning when the selected ID already equals the ID box stops the selection set
                // by loadScript from reloading the same script. Any exception in this block, such
                // as from a null SelectedValue or a failed query, is swallowed by the empty catch
                // at the end, so the handler simply stops.
                if (toolStripComboBoxScriptSelect.ComboBox.SelectedValue.ToString() == toolStripScript.Items["toolStripTextBoxScriptID"].Text)
                {
                    return;
                }
                string connectionstr = this.connectionstr.Text;
                using (var cnn = new SqlConnection(connectionstr))
                {
                    cnn.Open();
                    // Only ID and SCPT are read for the selected value; the ID box is then filled
                    // from the row rather than from the combo.
                    string query = "SELECT ID,SCPT FROM CCSI where ID = @ID";
                    using (var cmd = new SqlCommand(query, cnn))
                    {
                        cmd.Parameters.AddWithValue("@ID", toolStripComboBoxScriptSelect.ComboBox.SelectedValue.ToString());
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // only if its a different script, get rid of a slight loop
                                if (toolStripScript.Items["toolStripTextBoxScriptID"].Text != reader["ID"].ToString())
                                {
                                    toolStripScript.Items["toolStripTextBoxScriptID"].Text = reader["ID"].ToString();
                                    this.scintilla1.Text = reader["SCPT"].ToString();
                                    if (OB_SelectedNode != null && OB_SelectedNode.Tag != null){
                                        // Tags are comma separated, with the script ID second
                                        // behind an "S". For example, the tag "A,S7,B" gives "7",
                                        // which is compared as text with the ID box.
                                        string[] tagValues = OB_SelectedNode.Tag.ToString().Split(',');
                                        // skip the S
                                        string scidstr = tagValues[1].TrimStart('S', 's');
                                        // If the selection matches the node's own script, the box
                                        // goes back to white.
                                        if (scidstr == toolStripScript.Items["toolStripTextBoxScriptID"].Text) { toolStripScript.Items["toolStripTextBoxScriptID"].BackColor = Color.White; return;}
                                    }
                                    // if the node id is different from the selected id make the color Red
                                    toolStripScript.Items["toolStripTextBoxScriptID"].BackColor = Color.Red;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
          
        }
        /// <summary>
        /// Rebinds the script list to the CCSI rows whose LANG and STYP match the two combos,
        /// sorted by SNAM, with ID as each item's value and SNAM as its text. Language names map to
        /// codes 1, 4 and 5 and type names to 1 and 3; any other text keeps "0" for that filter.
        /// </summary>
        private void loadScriptSelect()
        {
            string connectionstr = this.connectionstr.Text;
            string lang = "0";
            string styp = "0";
            // stop loop
            scriptselectDefeat = true;
            switch (toolStripScript.Items["toolStripComboBox1"].Text)
            {
                case "VBScript":
                    lang = "1";
                    break;
                case "VB.NET":
                    lang = "4";
                    break;
                case "C#":
                    lang = "5";
                    break;

            };
            switch (toolStripScript.Items["toolStripComboBox2"].Text)
            {
                case "Field":
                    styp = "1";
                    break;
                case "Process":
                    styp = "3";
                    break;
            };
            using (var cnn = new SqlConnection(connectionstr))
            {
                cnn.Open();
                // The data source is cleared before Items.Clear because WinForms does not allow a
                // bound ComboBox's items to be modified. The flag raised above keeps the selection
                // changes caused by this rebinding from loading a script.
                toolStripComboBoxScriptSelect.ComboBox.DataSource = null;
                toolStripComboBoxScriptSelect.Items.Clear();

                var cmd = cnn.CreateCommand();
                cmd.CommandText = "SELECT SNAM, ID FROM CCSI WHERE LANG = @LANG AND STYP = @STYP order by SNAM";

                cmd.Parameters.AddWithValue("@LANG", lang);
                cmd.Parameters.AddWithValue("@STYP", styp);

                var dt = new DataTable();
                dt.Load(cmd.ExecuteReader());
                toolStripComboBoxScriptSelect.ComboBox.DataSource = dt;
                toolStripComboBoxScriptSelect.ComboBox.ValueMember = "ID";
                toolStripComboBoxScriptSelect.ComboBox.DisplayMember = "SNAM";
            }
            // The flag is lowered only after binding is complete, so later selections made by the
            // user load scripts again.
            scriptselectDefeat = false;
        }

        /// <summary>
        /// Shows script SCID. It sets the ID box and resets its color to white, puts SCPT in the
        /// editor, sets the language and type combos from LANG and STYP, rebuilds the list and
        /// selects SCID in it. Because the ID box already holds SCID when that selection fires, the
        /// selection handler returns at its ID check instead of loading the script a second time.
        /// </summary>
        private void loadScript(string SCID)
        {
            toolStripStatusLabel1.Text = "";
            toolStripScript.Items["toolStripTextBoxScriptID"].Text = SCID;
            toolStripTextBoxScriptID.BackColor = Color.White;
            string connectionstr = this.connectionstr.Text;

            using (var cnn = new SqlConnection(connectionstr))
            {
                cnn.Open();
                var cmd = cnn.CreateCommand();
                cmd.CommandText = "SELECT * FROM CCSI where ID = @ID";
                cmd.Parameters.AddWithValue("@ID", SCID);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        this.scintilla1.Text = reader["SCPT"].ToString();
                        // LANG and STYP are trimmed before matching; an unknown code leaves that
                        // combo as it was, and the list is then filtered by whatever the combo
                        // shows.
                        switch (reader["LANG"].ToString().Trim())
                        {
                            case "1":
                                toolStripScript.Items["toolStripComboBox1"].Text = "VBScript";
                                break;
                            case "4":
                                toolStripScript.Items["toolStripComboBox1"].Text = "VB.NET";
                                break;
                            case "5":
                                toolStripScript.Items["toolStripComboBox1"].Text = "C#";
                                break;
                        }
                        switch (reader["STYP"].ToString().Trim())
                        {
                            case "1":
                                toolStripScript.Items["toolStripComboBox2"].Text = "Field";
                                break;
                            case "3":
                                toolStripScript.Items["toolStripComboBox2"].Text = "Process";
                                break;
                        }
                        // The list is rebuilt only after both combos hold this script's values, so
                        // it is filtered by this script's own LANG and STYP whenever those are
                        // among the mapped codes.
                        loadScriptSelect();
                        // The list's values are the int IDs of CCSI: Mono's ComboBox matches the
                        // value by Equals, so the text SCID would select nothing.
                        this.toolStripComboBoxScriptSelect.ComboBox.SelectedValue = Convert.ToInt32(SCID);
                    }
                }
            }
        }
        /// <summary>
        /// Handles the script strip's delete and save buttons. Save runs up to three checks in
        /// order. A red ID box offers to reassign the selected script and stops on Yes. A changed
        /// name offers to create a new script or rename the current one. Changed text offers to
        /// overwrite.
        /// </summary>
        private void toolStripScript_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string message = "";
            string caption = "PDC Gateway";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result;

            switch (e.ClickedItem.Name)
            {
                case "toolStripSearchButton":
                    // does same as delete key
                case "toolStripButtonDelete":
                    // show deletion message              
                    message = "Are you sure you want to delete this script?";
                    result = MessageBox.Show(message, caption, buttons);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        // delete the script from CCSI
                        deleteScript(toolStripScript.Items["toolStripTextBoxScriptID"].Text);
                    }
                    break;
                case "saveToolStripButton":
                    // scriptid starts as the ID box text and is replaced when a new script is
                    // inserted, so the later checks act on the script actually shown.
                    string scriptid = toolStripScript.Items["toolStripTextBoxScriptID"].Text;
              
                    // For a process, Yes writes the selected script ID to the process through
                    // updatePRCS_SCID and returns without saving any editor text; No goes on to
                    // the name and text checks.
                    if (toolStripScript.Items["toolStripComboBox2"].Text.ToString().Trim() == "Process" && toolStripScript.Items["toolStripTextBoxScriptID"].BackColor == Color.Red)
                    {
                        message = "The script number associated with this process has changed.  Do you want to assign this script to this process?";
                        result = MessageBox.Show(message, caption, buttons);
                        if (result == System.Windows.Forms.DialogResult.Yes)
                        {
                            // update the script id of the node
                            updatePRCS_SCID(toolStripProcess.Items["toolStripProcessID"].Text, scriptid);
                            toolStripScript.Items["toolStripTextBoxScriptID"].BackColor = Color.White;
                            return;
                        }
                    }
                    // For a field map, the reassignment is stored in the selected tree node's tag
                    // and written out through saveMap for the ID in toolStripTextBoxTRNS_ID.
                    if (toolStripScript.Items["toolStripComboBox2"].Text.ToString().Trim() == "Field" && toolStripScript.Items["toolStripTextBoxScriptID"].BackColor == Color.Red)
                    {
                        // update the script id in the tags text for the field map
                        message = "The script number associated with this Field Map has changed.  Do you want to assign this script to this Field Map?";
                        result = MessageBox.Show(message, caption, buttons);
                        if (result == System.Windows.Forms.DialogResult.Yes)
                        {
                            // update the script id of the node
                            // copy the node tag from the selected node
                            TreeNode temptn = OB_SelectedNode;
                            // Get the Tag values. It is a simple comma separated value.
                            string[] tagValues = temptn.Tag.ToString().Split(',');
                            // Only the middle tag value is replaced. For example, the tag "A,S7,B"
                            // with 9 in the ID box becomes "A,S9,B". The tag must hold at least
                            // three values.
                            OB_SelectedNode.Tag = tagValues[0] + ",S" + toolStripScript.Items["toolStripTextBoxScriptID"].Text + "," + tagValues[2];
                            saveMap(toolStripTextBoxTRNS_ID.Text);
                            toolStripScript.Items["toolStripTextBoxScriptID"].BackColor = Color.White;
                            return;
                        }
                    }
                    // if the name disagrees save the script with that name 
                    if (compareScriptName(scriptid, toolStripScript.Items["toolStripComboBoxScriptSelect"].Text) == false)
                    {
                        // if its a process ask if they want to change the scriptid for process (assume first script is the one they want to save)
                        if (toolStripScript.Items["toolStripComboBox2"].Text.ToString().Trim() == "Process")
                        {
                            // The name compared is the script list's text, which the user can type
                            // over. On Yes, the row from insertScript takes over the process link,
                            // the ID box and scriptid, so the text check below works on the new
                            // script. On No, the current script is updated and the break skips the
                            // text check.
                            message = "The script name has been changed. Do you want to create a new script with this name and assign it to this process? (No will overwrite the existing scripts name)";
                            result = MessageBox.Show(message, caption, buttons);
                            if (result == System.Windows.Forms.DialogResult.Yes)
                            {
                                string newScriptID = insertScript();
                                updatePRCS_SCID(toolStripProcess.Items["toolStripProcessID"].Text, newScriptID);
                                toolStripScript.Items["toolStripTextBoxScriptID"].Text = newScriptID;
                                scriptid = newScriptID;
                                updateScript(scriptid);
                            }
                            else
                            {
                                updateScript(scriptid);
                                break;
                            }
                        }
                        // If the type is neither Process nor Field, no question about the name is
                        // asked and the flow goes straight on to the text check.
                        if (toolStripScript.Items["toolStripComboBox2"].Text.ToString().Trim() == "Field")
                        {
                            message = "The script name has been changed. Do you want to create a new script with this name and assign it to this field map? (No will overwrite the existing scripts name)";
                            result = MessageBox.Show(message, caption, buttons);
                            if (result == System.Windows.Forms.DialogResult.Yes)
                            {
                                string newScriptID = insertScript();

                                // The field map's tag takes the new "S" ID, as when a script is reassigned above.
                                string[] tagValues = OB_SelectedNode.Tag.ToString().Split(',');
                                OB_SelectedNode.Tag = tagValues[0] + ",S" + newScriptID + "," + tagValues[2];
                                saveMap(toolStripTextBoxTRNS_ID.Text);
                                toolStripScript.Items["toolStripTextBoxScriptID"].Text = newScriptID;
                                scriptid = newScriptID;
                                updateScript(scriptid);
                            }
                            else
                            {
                                updateScript(scriptid);
                                break;
                            }
                        }
                        
                    }
                    // scriptid may by now name a newly inserted script; on Yes, updateScript is
                    // called for that ID.
                    if (compareScriptText(scriptid, scintilla1.Text) == false)
                    {
                        message = "The script text has been changed. Do you want to overwrite this script?";
                        result = MessageBox.Show(message, caption, buttons);
                        if (result == System.Windows.Forms.DialogResult.Yes)
                        {
                            updateScript(scriptid);
                        }
                    }

                    break;
             
            }
        }

        /// <summary>
        /// Each language item passes the LANG code that loadScriptSelect uses for that language:
        /// "1" for VBScript, "4" for VB.NET and "5" for C#. This item passes "1" as well.
        /// </summary>
        private void scriptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addScriptProcess("1");
        }
        private void vbScriptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addScriptProcess("1");
        }
        private void vBNETToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addScriptProcess("4");
        }
        private void cToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addScriptProcess("5");
        }
        private void mapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addMapProcess();
        }

        private void pPModuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addPPProcess();
        }

        private void pMModuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addPMProcess();
        }
        
        /// <summary>
        /// Adds a PRCS row with PTYP "5" and no script, through addTriggerProcess below.
        /// </summary>
        private void triggerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addTriggerProcess();
        }
        private void clockCollectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Adds a process through addProcess with this description and the type code "11".
            addProcess("Batch Collect(400 series)", "11");
        }
      
        /// <summary>
        /// Delete, run-now and latest-results are enabled only when the selected node's tag starts
        /// with "PRC"; with no selected node they are disabled as well.
        /// </summary>
        private void contextMenuStripProcess_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The gateway folder (GWF) only takes new processes; the rest act on a process (PRC).
            bool isProcess = treeView1.SelectedNode != null && treeView1.SelectedNode.Tag.ToString().StartsWith("PRC");
            toolStripMenuItemDeleteProcess.Enabled = isProcess;
            runNowToolStripMenuItem.Enabled = isProcess;
            latestResultsToolStripMenuItem.Enabled = isProcess;
        }

        /// <summary>
        /// After a Yes, deletes the PRCS row whose ID is the selected node's tag after "PRC", so
        /// the tag "PRC42" deletes ID 42. The tree is reloaded whichever answer is given, and any
        /// exception is dropped by the empty catch.
        /// </summary>
        private void toolStripMenuItemDeleteProcess_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode toprocess = treeView1.SelectedNode;
                String PRID = "";

                // Substring(0, 3) needs a tag of at least three characters. The context menu
                // enables this item only for "PRC" tags, so the default branch acts as a guard.
                switch (toprocess.Tag.ToString().Substring(0, 3))
                {
                    case "PRC":
                        PRID = toprocess.Tag.ToString().Remove(0, 3);
                        break;
                    default:
                        MessageBox.Show("Shouldnt get here");
                        return;
                }

                String message;
                String caption;
                message = "Do you want to delete this Process?";
                caption = "PDC Gateway Server";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result;
                // Displays the MessageBox.
                result = MessageBox.Show(message, caption, buttons);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    string connectionstr = this.connectionstr.Text;
                    using (var cnn = new SqlConnection(connectionstr))
                    {
                        cnn.Open();
                        var cmd = cnn.CreateCommand();
                        string queryString = "DELETE FROM PRCS WHERE ID = @PRID ";
                        cmd.CommandText = queryString;
                        cmd.Parameters.AddWithValue("@PRID", PRID);
                        cmd.ExecuteNonQuery();
                    }
                }
                loadProjectTree();
            }
            catch (System.Exception)
            {
                
            }
          
        }

        /// <summary>
        /// Creates a new script in language LANG and a new PRCS row that runs it. On a process
        /// node, the new row gets that process as PCID, a SEQ one past GetPRCS_SEQ for it, and the
        /// GWF ancestor's ID as GWID. On a GWF node, PCID stays "0" and SEQ stays "1". Errors are
        /// shown in the status label.
        /// </summary>
        private void addScriptProcess(string LANG)
        {
            try
            {
                String SCID = "0";
                String GWID = "0";
                String PRID = "0";
                String SEQ = "1";
                
                // check the node they right clicked on and see if its a process, if so grab the data out of the node
                TreeNode node_inspect = treeView1.SelectedNode;
                // Only tags beginning with "PRC" or "GWF" are accepted; on any other node the
                // method shows a message and creates nothing.
                switch (node_inspect.Tag.ToString().Substring(0, 3))
                {
                    case "PRC":
                        PRID = node_inspect.Tag.ToString().Remove(0, 3);
                        // For example, if GetPRCS_SEQ returns 3 for the selected process, the new
                        // process gets SEQ "4".
                        SEQ=(UtilClass.GetPRCS_SEQ(PRID)+1).ToString();
                        // The walk starts at the selected node itself and follows Parent links
                        // until it reaches a tag starting with "GWF"; it has no other exit.
                        for(;;node_inspect=node_inspect.Parent)
                        {   
                            // if the push argument is GWF you found the parent thinggroup
                            if (node_inspect.Tag.ToString().Substring(0, 3) == "GWF")
                            {
                                GWID = node_inspect.Tag.ToString().Remove(0, 3);
                                break;
                            }
                        }
                        break;
                    case "GWF":
                        GWID = node_inspect.Tag.ToString().Remove(0, 3);
                        break;
                    default:
                        MessageBox.Show("Can't add a script to this node");
                        return;
                }

                //create the new script document and save the script id of that document to the new process
                SCID = createScript("3", LANG, "New process script");

                // create a new process
                string connectionstr = this.connectionstr.Text;
                // The script is created first, with type "3" (the STYP code the script list shows
                // as Process), so that its ID can be stored in the new row's SCID.
                using (var cnn = new SqlConnection(connectionstr))
                {
                    cnn.Open();
                    var cmd = cnn.CreateCommand();
                    // Both add methods insert the same columns. Here PTYP "2" marks a script
                    // process, RSLT "S" is the value the RSLT prompt describes a successful
                    // previous process sending, and ENBL "T" starts the process enabled in the T/F
                    // form used by the process toggle.
                    string queryString = "INSERT INTO PRCS (CLNT, GWID, SEQ, DSCR, PTYP, TRID, SCID, PCID, RSLT, IBID, OBID, ENBL) Values(@CLNT, @GWID, @SEQ, @DSCR, @PTYP, @TRID, @SCID, @PCID, @RSLT, @IBID, @OBID, @ENBL)";
                    cmd.CommandText = queryString;
                    cmd.Parameters.AddWithValue("@CLNT", tbClient.Text);
                    cmd.Parameters.AddWithValue("@GWID", GWID);
                    // assume the first child is the last if no number is found
                    cmd.Parameters.AddWithValue("@SEQ", SEQ);
                    // The description carries the new script's ID; a script ID of 12 gives "New
                    // Script Process 12".
                    cmd.Parameters.AddWithValue("@DSCR", "New Script Process " + SCID);
                    cmd.Parameters.AddWithValue("@PTYP", "2");
                    cmd.Parameters.AddWithValue("@TRID", "0");
                    cmd.Parameters.AddWithValue("@SCID", SCID);
                    cmd.Parameters.AddWithValue("@PCID", PRID);
                    cmd.Parameters.AddWithValue("@RSLT", "S");
                    cmd.Parameters.AddWithValue("@IBID", "0");
                    cmd.Parameters.AddWithValue("@OBID", "0");
                    cmd.Parameters.AddWithValue("@ENBL", "T");
                    cmd.ExecuteNonQuery();
                }

                // The tree is rebuilt so the new process appears; on failure the catch only sets
                // the status label.
                loadProjectTree();
            }
            catch (Exception err)
            {
                toolStripStatusLabel1.Text = "Failed to Add Process. ERROR:" + err.Message;
            }
        }

        /// <summary>
        /// Uses the same node rules and insert as addScriptProcess, but creates no script: SCID is
        /// "0" and PTYP is "5".
        /// </summary>
        private void addTriggerProcess()
        {
            try
            {
                String GWID = "0";
                String PRID = "0";
                String SEQ = "1";

                // check the node they right clicked on and see if its a process, if so grab the data out of the node
                TreeNode node_inspect = treeView1.SelectedNode;
                switch (node_inspect.Tag.ToString().Substring(0, 3))
                {
                    case "PRC":
                        PRID = node_inspect.Tag.ToString().Remove(0, 3);
                        SEQ = (UtilClass.GetPRCS_SEQ(PRID) + 1).ToString();
                        // This is the same upward walk to the GWF node as in addScriptProcess,
                        // starting at the selected process node.
                        for (; ; node_inspect = node_inspect.Parent)
                        {
                            // if the push argument is GWF you found the parent thinggroup
                            if (node_inspect.Tag.ToString().Substring(0, 3) == "GWF")
                            {
                                GWID = node_inspect.Tag.ToString().Remove(0, 3);
                                break;
                            }
                        }
                        break;
                    case "GWF":
                        GWID = node_inspect.Tag.ToString().Remove(0, 3);
                        break;
                    default:
                        MessageBox.Show("Can't add a trigger to this node");
                        return;
                }

                string connectionstr = this.connectionstr.Text;
                using (var cnn = new SqlConnection(connectionstr))
                {
                    cnn.Open();
                    var cmd = cnn.CreateCommand();
                    string queryString = "INSERT INTO PRCS (CLNT, GWID, SEQ, DSCR, PTYP, TRID, SCID, PCID, RSLT, IBID, OBID, ENBL) Values(@CLNT, @GWID, @SEQ, @DSCR, @PTYP, @TRID, @SCID, @PCID, @RSLT, @IBID, @OBID, @ENBL)";
                    cmd.CommandText = queryString;
                    cmd.Parameters.AddWithValue("@CLNT", tbClient.Text);
                    cmd.Parameters.AddWithValue("@GWID", GWID);
                    // assume the first child is the last if no number is found
                    cmd.Parameters.AddWithValue("@SEQ", SEQ);
                    // DSCR is fixed text here, with no ID appended, unlike the script process
                    // description.
                    cmd.Parameters.AddWithValue("@DSCR", "New Process Trigger ");
                    cmd.Parameters.AddWithValue("@PTYP", "5");
                    cmd.Parameters.AddWithValue("@TRID", "0");
                    cmd.Parameters.AddWithValue("@SCID", "0");
                    cmd.Parameters.AddWithValue("@PCID", PRID);
                    cmd.Parameters.AddWithValue("@RSLT", "S");
                    cmd.Parameters.AddWithValue("@IBID", "0");
                    cmd.Parameters.AddWithValue("@OBID", "0");
                    cmd.Parameters.AddWithValue("@ENBL", "T");
                    cmd.ExecuteNonQuery();
                }

               loadProjectTree();
            }
            catch (Exception err)
            {
                toolStripStatusLabel1.Text = "Failed to Add Process. ERROR:" + err.Message;
            }
        }
      
    }
}
