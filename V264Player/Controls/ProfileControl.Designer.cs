using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace V264Player.Controls
{
    partial class ProfileControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.checkBoxDecrease = new System.Windows.Forms.CheckBox();
            this.checkBoxChange = new System.Windows.Forms.CheckBox();
            this.comboBoxProfiles = new System.Windows.Forms.ComboBox();
            this.numericSeconds = new System.Windows.Forms.NumericUpDown();
            this.checkBoxProgressive = new System.Windows.Forms.CheckBox();
            this.labelAfter = new System.Windows.Forms.Label();
            this.labelSeconds = new System.Windows.Forms.Label();
            this.buttonUpdate = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericSeconds)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxDecrease
            // 
            this.checkBoxDecrease.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxDecrease.Enabled = false;
            this.checkBoxDecrease.Location = new System.Drawing.Point(3, 3);
            this.checkBoxDecrease.Name = "checkBoxDecrease";
            this.checkBoxDecrease.Size = new System.Drawing.Size(134, 47);
            this.checkBoxDecrease.TabIndex = 0;
            this.checkBoxDecrease.Text = "Auto decrease profile when bandwidth exceeded";
            this.checkBoxDecrease.UseVisualStyleBackColor = true;
            // 
            // checkBoxChange
            // 
            this.checkBoxChange.AutoSize = true;
            this.checkBoxChange.Enabled = false;
            this.checkBoxChange.Location = new System.Drawing.Point(3, 56);
            this.checkBoxChange.Name = "checkBoxChange";
            this.checkBoxChange.Size = new System.Drawing.Size(130, 17);
            this.checkBoxChange.TabIndex = 1;
            this.checkBoxChange.Text = "Auto change to profile\r\n";
            this.checkBoxChange.UseVisualStyleBackColor = true;
            // 
            // comboBoxProfiles
            // 
            this.comboBoxProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProfiles.Enabled = false;
            this.comboBoxProfiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxProfiles.FormattingEnabled = true;
            this.comboBoxProfiles.Location = new System.Drawing.Point(3, 77);
            this.comboBoxProfiles.Name = "comboBoxProfiles";
            this.comboBoxProfiles.Size = new System.Drawing.Size(128, 21);
            this.comboBoxProfiles.TabIndex = 2;
            // 
            // numericSeconds
            // 
            this.numericSeconds.Enabled = false;
            this.numericSeconds.Location = new System.Drawing.Point(31, 99);
            this.numericSeconds.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numericSeconds.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericSeconds.Name = "numericSeconds";
            this.numericSeconds.Size = new System.Drawing.Size(50, 20);
            this.numericSeconds.TabIndex = 4;
            this.numericSeconds.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericSeconds.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericSeconds_KeyUp);
            this.numericSeconds.Leave += new System.EventHandler(this.numericSeconds_Leave);
            // 
            // checkBoxProgressive
            // 
            this.checkBoxProgressive.AutoSize = true;
            this.checkBoxProgressive.Enabled = false;
            this.checkBoxProgressive.Location = new System.Drawing.Point(3, 130);
            this.checkBoxProgressive.Name = "checkBoxProgressive";
            this.checkBoxProgressive.Size = new System.Drawing.Size(120, 17);
            this.checkBoxProgressive.TabIndex = 6;
            this.checkBoxProgressive.Text = "Progressive change";
            this.checkBoxProgressive.UseVisualStyleBackColor = true;
            // 
            // labelAfter
            // 
            this.labelAfter.AutoSize = true;
            this.labelAfter.Enabled = false;
            this.labelAfter.Location = new System.Drawing.Point(0, 101);
            this.labelAfter.Name = "labelAfter";
            this.labelAfter.Size = new System.Drawing.Size(28, 13);
            this.labelAfter.TabIndex = 3;
            this.labelAfter.Text = "after";
            // 
            // labelSeconds
            // 
            this.labelSeconds.AutoSize = true;
            this.labelSeconds.Enabled = false;
            this.labelSeconds.Location = new System.Drawing.Point(86, 102);
            this.labelSeconds.Name = "labelSeconds";
            this.labelSeconds.Size = new System.Drawing.Size(47, 13);
            this.labelSeconds.TabIndex = 5;
            this.labelSeconds.Text = "seconds";
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Enabled = false;
            this.buttonUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUpdate.Location = new System.Drawing.Point(56, 153);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdate.TabIndex = 7;
            this.buttonUpdate.Text = "Update";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // ProfileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.labelSeconds);
            this.Controls.Add(this.labelAfter);
            this.Controls.Add(this.checkBoxProgressive);
            this.Controls.Add(this.numericSeconds);
            this.Controls.Add(this.comboBoxProfiles);
            this.Controls.Add(this.checkBoxChange);
            this.Controls.Add(this.checkBoxDecrease);
            this.Name = "ProfileControl";
            this.Size = new System.Drawing.Size(145, 181);
            ((System.ComponentModel.ISupportInitialize)(this.numericSeconds)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CheckBox checkBoxDecrease;
        private CheckBox checkBoxChange;
        private ComboBox comboBoxProfiles;
        private NumericUpDown numericSeconds;
        private CheckBox checkBoxProgressive;
        private Label labelAfter;
        private Label labelSeconds;
        private Button buttonUpdate;
    }
}
