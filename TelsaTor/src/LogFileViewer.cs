using System;
using System.IO;
using System.Windows.Forms;

namespace TelsaTor
{
    /// <summary>
    /// Shows a log file of the working folder (script, translation and security key errors) under
    /// the caption given.
    /// </summary>
    public partial class LogFileViewer : Form
    {
        public LogFileViewer(string FilePath, string Caption)
        {
            InitializeComponent();
            this.Text = Caption + " - " + FilePath;
            try
            {
                // The engine may still be writing to the file, so it is opened shared.
                using (FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader sr = new StreamReader(fs))
                {
                    textBoxLog.Text = sr.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                textBoxLog.Text = ex.Message;
            }
            textBoxLog.Select(textBoxLog.TextLength, 0);
        }
    }
}
