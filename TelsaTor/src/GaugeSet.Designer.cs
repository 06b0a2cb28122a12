namespace TelsaTor
{
    partial class GaugeSet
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
            this.labelMinValue = new System.Windows.Forms.Label();
            this.numericMinValue = new System.Windows.Forms.NumericUpDown();
            this.labelMaxValue = new System.Windows.Forms.Label();
            this.numericMaxValue = new System.Windows.Forms.NumericUpDown();
            this.labelGreenRangeMin = new System.Windows.Forms.Label();
            this.numericGreenRangeMin = new System.Windows.Forms.NumericUpDown();
            this.labelGreenRangeMax = new System.Windows.Forms.Label();
            this.numericGreenRangeMax = new System.Windows.Forms.NumericUpDown();
            this.labelScaleStep = new System.Windows.Forms.Label();
            this.numericScaleStep = new System.Windows.Forms.NumericUpDown();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericMinValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGreenRangeMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGreenRangeMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScaleStep)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMinValue
            // 
            this.labelMinValue.AutoSize = true;
            this.labelMinValue.Location = new System.Drawing.Point(12, 17);
            this.labelMinValue.Name = "labelMinValue";
            this.labelMinValue.Size = new System.Drawing.Size(90, 13);
            this.labelMinValue.TabIndex = 0;
            this.labelMinValue.Text = "Minimum value:";
            // 
            // numericMinValue
            // 
            this.numericMinValue.Location = new System.Drawing.Point(120, 15);
            this.numericMinValue.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numericMinValue.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.numericMinValue.Name = "numericMinValue";
            this.numericMinValue.Size = new System.Drawing.Size(80, 20);
            this.numericMinValue.TabIndex = 1;
            // 
            // labelMaxValue
            // 
            this.labelMaxValue.AutoSize = true;
            this.labelMaxValue.Location = new System.Drawing.Point(12, 47);
            this.labelMaxValue.Name = "labelMaxValue";
            this.labelMaxValue.Size = new System.Drawing.Size(90, 13);
            this.labelMaxValue.TabIndex = 2;
            this.labelMaxValue.Text = "Maximum value:";
            // 
            // numericMaxValue
            // 
            this.numericMaxValue.Location = new System.Drawing.Point(120, 45);
            this.numericMaxValue.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numericMaxValue.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.numericMaxValue.Name = "numericMaxValue";
            this.numericMaxValue.Size = new System.Drawing.Size(80, 20);
            this.numericMaxValue.TabIndex = 3;
            // 
            // labelGreenRangeMin
            // 
            this.labelGreenRangeMin.AutoSize = true;
            this.labelGreenRangeMin.Location = new System.Drawing.Point(12, 77);
            this.labelGreenRangeMin.Name = "labelGreenRangeMin";
            this.labelGreenRangeMin.Size = new System.Drawing.Size(90, 13);
            this.labelGreenRangeMin.TabIndex = 4;
            this.labelGreenRangeMin.Text = "Green range from:";
            // 
            // numericGreenRangeMin
            // 
            this.numericGreenRangeMin.Location = new System.Drawing.Point(120, 75);
            this.numericGreenRangeMin.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numericGreenRangeMin.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.numericGreenRangeMin.Name = "numericGreenRangeMin";
            this.numericGreenRangeMin.Size = new System.Drawing.Size(80, 20);
            this.numericGreenRangeMin.TabIndex = 5;
            // 
            // labelGreenRangeMax
            // 
            this.labelGreenRangeMax.AutoSize = true;
            this.labelGreenRangeMax.Location = new System.Drawing.Point(12, 107);
            this.labelGreenRangeMax.Name = "labelGreenRangeMax";
            this.labelGreenRangeMax.Size = new System.Drawing.Size(90, 13);
            this.labelGreenRangeMax.TabIndex = 6;
            this.labelGreenRangeMax.Text = "Green range to:";
            // 
            // numericGreenRangeMax
            // 
            this.numericGreenRangeMax.Location = new System.Drawing.Point(120, 105);
            this.numericGreenRangeMax.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numericGreenRangeMax.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.numericGreenRangeMax.Name = "numericGreenRangeMax";
            this.numericGreenRangeMax.Size = new System.Drawing.Size(80, 20);
            this.numericGreenRangeMax.TabIndex = 7;
            // 
            // labelScaleStep
            // 
            this.labelScaleStep.AutoSize = true;
            this.labelScaleStep.Location = new System.Drawing.Point(12, 137);
            this.labelScaleStep.Name = "labelScaleStep";
            this.labelScaleStep.Size = new System.Drawing.Size(90, 13);
            this.labelScaleStep.TabIndex = 8;
            this.labelScaleStep.Text = "Scale step:";
            // 
            // numericScaleStep
            // 
            this.numericScaleStep.Location = new System.Drawing.Point(120, 135);
            this.numericScaleStep.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numericScaleStep.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.numericScaleStep.Name = "numericScaleStep";
            this.numericScaleStep.Size = new System.Drawing.Size(80, 20);
            this.numericScaleStep.TabIndex = 9;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(44, 168);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 10;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(125, 168);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // GaugeSet
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(214, 205);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.numericMinValue);
            this.Controls.Add(this.labelMinValue);
            this.Controls.Add(this.numericMaxValue);
            this.Controls.Add(this.labelMaxValue);
            this.Controls.Add(this.numericGreenRangeMin);
            this.Controls.Add(this.labelGreenRangeMin);
            this.Controls.Add(this.numericGreenRangeMax);
            this.Controls.Add(this.labelGreenRangeMax);
            this.Controls.Add(this.numericScaleStep);
            this.Controls.Add(this.labelScaleStep);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GaugeSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GaugeSet";
            ((System.ComponentModel.ISupportInitialize)(this.numericMinValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGreenRangeMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGreenRangeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericScaleStep)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelMinValue;
        private System.Windows.Forms.NumericUpDown numericMinValue;
        private System.Windows.Forms.Label labelMaxValue;
        private System.Windows.Forms.NumericUpDown numericMaxValue;
        private System.Windows.Forms.Label labelGreenRangeMin;
        private System.Windows.Forms.NumericUpDown numericGreenRangeMin;
        private System.Windows.Forms.Label labelGreenRangeMax;
        private System.Windows.Forms.NumericUpDown numericGreenRangeMax;
        private System.Windows.Forms.Label labelScaleStep;
        private System.Windows.Forms.NumericUpDown numericScaleStep;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
    }
}
