using System;
using System.Windows.Forms;

namespace TelsaTor
{
    /// <summary>
    /// The settings of a web interface the engine calls, kept in PDC_GLOB as
    /// &lt;prefix&gt;_URL_BASE, &lt;prefix&gt;_USER and &lt;prefix&gt;_PASSWORD (stored encrypted), as
    /// the Settings tab of KronosReadyModule keeps those of Workforce Ready. AcuityModule and
    /// INFORModule are this form for their prefix.
    /// </summary>
    public partial class GlobSettingsModule : Form
    {
        /// <summary>
        /// Connection string of the gateway database; PDC_GLOB is read through UtilClass.CString.
        /// </summary>
        public string CString = "";
        private string globPrefix;

        public GlobSettingsModule(string Cs, string GlobPrefix, string Title)
        {
            CString = Cs;
            globPrefix = GlobPrefix;
            InitializeComponent();
            this.Text = Title;
            labelTitle.Text = Title;
            textBoxURL.Text = UtilClass.GetFromGlob(globPrefix + "_URL_BASE", "");
            textBoxUserId.Text = UtilClass.GetFromGlob(globPrefix + "_USER", "");
            textBoxPassword.Text = UtilClass.GetFromGlob(globPrefix + "_PASSWORD", "");
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            UtilClass.UpdateGlob(globPrefix + "_URL_BASE", textBoxURL.Text, "0", false);
            UtilClass.UpdateGlob(globPrefix + "_USER", textBoxUserId.Text, "0", false);
            UtilClass.UpdateGlob(globPrefix + "_PASSWORD", textBoxPassword.Text, "0", true);
        }
    }
}
