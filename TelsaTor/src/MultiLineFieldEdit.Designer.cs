namespace TelsaTor
{
    partial class MultiLineFieldEdit
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // textBoxInput
            // 
            this.textBoxInput.AcceptsReturn = true;
            this.textBoxInput.Multiline = true;
            this.textBoxInput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxInput.Size = new System.Drawing.Size(560, 300);
            this.textBoxInput.WordWrap = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(416, 364);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(497, 364);
            // 
            // MultiLineFieldEdit
            // 
            this.AcceptButton = null;
            this.ClientSize = new System.Drawing.Size(584, 399);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "MultiLineFieldEdit";
            this.Text = "MultiLineFieldEdit";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
