using System;
using System.Windows.Forms;

namespace TelsaTor
{
    partial class ArchiveManager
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
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxArchiveRules = new System.Windows.Forms.ComboBox();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.textBoxTableName = new System.Windows.Forms.TextBox();
            this.checkBoxArchive = new System.Windows.Forms.CheckBox();
            this.textBoxSelectionDateField = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxEnabled = new System.Windows.Forms.CheckBox();
            this.textBoxDays = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonExecuteSelect = new System.Windows.Forms.Button();
            this.textBoxSelectQuery = new System.Windows.Forms.TextBox();
            this.textBoxDeleteQuery = new System.Windows.Forms.TextBox();
            this.buttonExecuteDelete = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxArchiveTableName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.textBoxArchiveQuery = new System.Windows.Forms.TextBox();
            this.buttonExecuteArchive = new System.Windows.Forms.Button();
            this.buttonGenerateSQL = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(11, 18);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(185, 13);
            this.label4.TabIndex = 73;
            this.label4.Text = "PDC Gateway Archive Manager";
            // 
            // comboBoxArchiveRules
            // 
            this.comboBoxArchiveRules.FormattingEnabled = true;
            this.comboBoxArchiveRules.Location = new System.Drawing.Point(104, 57);
            this.comboBoxArchiveRules.Name = "comboBoxArchiveRules";
            this.comboBoxArchiveRules.Size = new System.Drawing.Size(154, 21);
            this.comboBoxArchiveRules.TabIndex = 74;
            this.comboBoxArchiveRules.SelectionChangeCommitted += new System.EventHandler(this.comboBoxArchiveRules_SelectionChangeCommitted);
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(264, 57);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(524, 20);
            this.textBoxDescription.TabIndex = 78;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 13);
            this.label3.TabIndex = 77;
            this.label3.Text = "Archive Process:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(78, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 76;
            this.label2.Text = "Table Name:";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(713, 18);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 75;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // textBoxTableName
            // 
            this.textBoxTableName.Location = new System.Drawing.Point(157, 121);
            this.textBoxTableName.Name = "textBoxTableName";
            this.textBoxTableName.Size = new System.Drawing.Size(154, 20);
            this.textBoxTableName.TabIndex = 79;
            // 
            // checkBoxArchive
            // 
            this.checkBoxArchive.AutoSize = true;
            this.checkBoxArchive.Location = new System.Drawing.Point(7, 12);
            this.checkBoxArchive.Name = "checkBoxArchive";
            this.checkBoxArchive.Size = new System.Drawing.Size(137, 17);
            this.checkBoxArchive.TabIndex = 82;
            this.checkBoxArchive.Text = "Archive before Deleting";
            this.checkBoxArchive.UseVisualStyleBackColor = true;
            // 
            // textBoxSelectionDateField
            // 
            this.textBoxSelectionDateField.Location = new System.Drawing.Point(157, 161);
            this.textBoxSelectionDateField.Name = "textBoxSelectionDateField";
            this.textBoxSelectionDateField.Size = new System.Drawing.Size(154, 20);
            this.textBoxSelectionDateField.TabIndex = 84;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 164);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(136, 13);
            this.label5.TabIndex = 83;
            this.label5.Text = "Selection Date Field Name:";
            // 
            // checkBoxEnabled
            // 
            this.checkBoxEnabled.AutoSize = true;
            this.checkBoxEnabled.Location = new System.Drawing.Point(15, 84);
            this.checkBoxEnabled.Name = "checkBoxEnabled";
            this.checkBoxEnabled.Size = new System.Drawing.Size(106, 17);
            this.checkBoxEnabled.TabIndex = 85;
            this.checkBoxEnabled.Text = "Process Enabled";
            this.checkBoxEnabled.UseVisualStyleBackColor = true;
            // 
            // textBoxDays
            // 
            this.textBoxDays.Location = new System.Drawing.Point(157, 202);
            this.textBoxDays.Name = "textBoxDays";
            this.textBoxDays.Size = new System.Drawing.Size(54, 20);
            this.textBoxDays.TabIndex = 87;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 205);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(129, 13);
            this.label6.TabIndex = 86;
            this.label6.Text = "Select if older than (days):";
            // 
            // buttonExecuteSelect
            // 
            this.buttonExecuteSelect.Location = new System.Drawing.Point(28, 245);
            this.buttonExecuteSelect.Name = "buttonExecuteSelect";
            this.buttonExecuteSelect.Size = new System.Drawing.Size(152, 23);
            this.buttonExecuteSelect.TabIndex = 88;
            this.buttonExecuteSelect.Text = "Run Select Query";
            this.buttonExecuteSelect.UseVisualStyleBackColor = true;
            // 
            // textBoxSelectQuery
            // 
            this.textBoxSelectQuery.Location = new System.Drawing.Point(196, 245);
            this.textBoxSelectQuery.Multiline = true;
            this.textBoxSelectQuery.Name = "textBoxSelectQuery";
            this.textBoxSelectQuery.Size = new System.Drawing.Size(586, 53);
            this.textBoxSelectQuery.TabIndex = 89;
            // 
            // textBoxDeleteQuery
            // 
            this.textBoxDeleteQuery.Location = new System.Drawing.Point(196, 375);
            this.textBoxDeleteQuery.Multiline = true;
            this.textBoxDeleteQuery.Name = "textBoxDeleteQuery";
            this.textBoxDeleteQuery.Size = new System.Drawing.Size(586, 53);
            this.textBoxDeleteQuery.TabIndex = 91;
            // 
            // buttonExecuteDelete
            // 
            this.buttonExecuteDelete.Location = new System.Drawing.Point(28, 375);
            this.buttonExecuteDelete.Name = "buttonExecuteDelete";
            this.buttonExecuteDelete.Size = new System.Drawing.Size(152, 23);
            this.buttonExecuteDelete.TabIndex = 90;
            this.buttonExecuteDelete.Text = "Run Delete Query";
            this.buttonExecuteDelete.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBoxArchiveTableName);
            this.panel1.Controls.Add(this.checkBoxArchive);
            this.panel1.Location = new System.Drawing.Point(481, 84);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(301, 139);
            this.panel1.TabIndex = 92;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // textBoxArchiveTableName
            // 
            this.textBoxArchiveTableName.Location = new System.Drawing.Point(117, 51);
            this.textBoxArchiveTableName.Name = "textBoxArchiveTableName";
            this.textBoxArchiveTableName.Size = new System.Drawing.Size(167, 20);
            this.textBoxArchiveTableName.TabIndex = 82;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 13);
            this.label1.TabIndex = 83;
            this.label1.Text = "Archive Table Name:";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(117, 95);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(167, 23);
            this.button1.TabIndex = 84;
            this.button1.Text = "Create Archive Table";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // textBoxArchiveQuery
            // 
            this.textBoxArchiveQuery.Location = new System.Drawing.Point(196, 310);
            this.textBoxArchiveQuery.Multiline = true;
            this.textBoxArchiveQuery.Name = "textBoxArchiveQuery";
            this.textBoxArchiveQuery.Size = new System.Drawing.Size(586, 53);
            this.textBoxArchiveQuery.TabIndex = 94;
            // 
            // buttonExecuteArchive
            // 
            this.buttonExecuteArchive.Location = new System.Drawing.Point(28, 310);
            this.buttonExecuteArchive.Name = "buttonExecuteArchive";
            this.buttonExecuteArchive.Size = new System.Drawing.Size(152, 23);
            this.buttonExecuteArchive.TabIndex = 93;
            this.buttonExecuteArchive.Text = "Run Archive Query";
            this.buttonExecuteArchive.UseVisualStyleBackColor = true;
            // 
            // buttonGenerateSQL
            // 
            this.buttonGenerateSQL.Location = new System.Drawing.Point(264, 200);
            this.buttonGenerateSQL.Name = "buttonGenerateSQL";
            this.buttonGenerateSQL.Size = new System.Drawing.Size(155, 23);
            this.buttonGenerateSQL.TabIndex = 95;
            this.buttonGenerateSQL.Text = "Generate SQL Queries";
            this.buttonGenerateSQL.UseVisualStyleBackColor = true;
            this.buttonGenerateSQL.Click += new System.EventHandler(this.buttonGenerateSQL_Click);
            // 
            // ArchiveManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(841, 554);
            this.Controls.Add(this.buttonGenerateSQL);
            this.Controls.Add(this.textBoxArchiveQuery);
            this.Controls.Add(this.buttonExecuteArchive);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.textBoxDeleteQuery);
            this.Controls.Add(this.buttonExecuteDelete);
            this.Controls.Add(this.textBoxSelectQuery);
            this.Controls.Add(this.buttonExecuteSelect);
            this.Controls.Add(this.textBoxDays);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.checkBoxEnabled);
            this.Controls.Add(this.textBoxSelectionDateField);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxTableName);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.comboBoxArchiveRules);
            this.Controls.Add(this.label4);
            this.Name = "ArchiveManager";
            this.Text = "ArchiveManager";
            this.Load += new System.EventHandler(this.ArchiveManager_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxArchiveRules;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.TextBox textBoxTableName;
        private System.Windows.Forms.CheckBox checkBoxArchive;
        private System.Windows.Forms.TextBox textBoxSelectionDateField;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBoxEnabled;
        private System.Windows.Forms.TextBox textBoxDays;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonExecuteSelect;
        private System.Windows.Forms.TextBox textBoxSelectQuery;
        private System.Windows.Forms.TextBox textBoxDeleteQuery;
        private System.Windows.Forms.Button buttonExecuteDelete;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxArchiveTableName;
        private System.Windows.Forms.TextBox textBoxArchiveQuery;
        private System.Windows.Forms.Button buttonExecuteArchive;
        private System.Windows.Forms.Button buttonGenerateSQL;
    }
}
