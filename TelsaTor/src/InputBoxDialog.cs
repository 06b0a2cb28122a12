using System;
using System.Windows.Forms;

namespace TelsaTor
{
    /// <summary>
    /// A one-line text prompt. The caller sets FormPrompt, FormCaption and DefaultValue, shows it
    /// with ShowDialog and reads InputResponse: the text typed when OK was pressed, "" otherwise.
    /// </summary>
    public partial class InputBoxDialog : Form
    {
        private string inputResponse = "";

        public InputBoxDialog()
        {
            InitializeComponent();
        }

        public string FormPrompt
        {
            set
            {
                labelPrompt.Text = value;
            }
        }

        public string FormCaption
        {
            set
            {
                this.Text = value;
            }
        }

        public string DefaultValue
        {
            set
            {
                textBoxInput.Text = value;
            }
        }

        public string InputResponse
        {
            get
            {
                return inputResponse;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            inputResponse = textBoxInput.Text;
        }
    }
}
