namespace TelsaTor
{
    partial class _4500ClockEmulator
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxCollectionURL = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxBadge = new System.Windows.Forms.TextBox();
            this.buttonPunchIn = new System.Windows.Forms.Button();
            this.buttonPunchOut = new System.Windows.Forms.Button();
            this.listBoxLog = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Collection address:";
            // 
            // textBoxCollectionURL
            // 
            this.textBoxCollectionURL.Location = new System.Drawing.Point(120, 12);
            this.textBoxCollectionURL.Name = "textBoxCollectionURL";
            this.textBoxCollectionURL.Size = new System.Drawing.Size(300, 20);
            this.textBoxCollectionURL.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Badge:";
            // 
            // textBoxBadge
            // 
            this.textBoxBadge.Location = new System.Drawing.Point(120, 42);
            this.textBoxBadge.Name = "textBoxBadge";
            this.textBoxBadge.Size = new System.Drawing.Size(120, 20);
            this.textBoxBadge.TabIndex = 3;
            // 
            // buttonPunchIn
            // 
            this.buttonPunchIn.Location = new System.Drawing.Point(264, 40);
            this.buttonPunchIn.Name = "buttonPunchIn";
            this.buttonPunchIn.Size = new System.Drawing.Size(75, 23);
            this.buttonPunchIn.TabIndex = 4;
            this.buttonPunchIn.Text = "Punch In";
            this.buttonPunchIn.UseVisualStyleBackColor = true;
            this.buttonPunchIn.Click += new System.EventHandler(this.buttonPunchIn_Click);
            // 
            // buttonPunchOut
            // 
            this.buttonPunchOut.Location = new System.Drawing.Point(345, 40);
            this.buttonPunchOut.Name = "buttonPunchOut";
            this.buttonPunchOut.Size = new System.Drawing.Size(75, 23);
            this.buttonPunchOut.TabIndex = 5;
            this.buttonPunchOut.Text = "Punch Out";
            this.buttonPunchOut.UseVisualStyleBackColor = true;
            this.buttonPunchOut.Click += new System.EventHandler(this.buttonPunchOut_Click);
            // 
            // listBoxLog
            // 
            this.listBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxLog.FormattingEnabled = true;
            this.listBoxLog.HorizontalScrollbar = true;
            this.listBoxLog.Location = new System.Drawing.Point(12, 75);
            this.listBoxLog.Name = "listBoxLog";
            this.listBoxLog.Size = new System.Drawing.Size(660, 277);
            this.listBoxLog.TabIndex = 6;
            // 
            // _4500ClockEmulator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 361);
            this.Controls.Add(this.listBoxLog);
            this.Controls.Add(this.buttonPunchOut);
            this.Controls.Add(this.buttonPunchIn);
            this.Controls.Add(this.textBoxBadge);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxCollectionURL);
            this.Controls.Add(this.label1);
            this.Name = "_4500ClockEmulator";
            this.Text = "_4500ClockEmulator";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxCollectionURL;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxBadge;
        private System.Windows.Forms.Button buttonPunchIn;
        private System.Windows.Forms.Button buttonPunchOut;
        private System.Windows.Forms.ListBox listBoxLog;
    }
}
