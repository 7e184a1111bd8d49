namespace V264Player
{
    partial class FormCredits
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

        private void InitializeComponent()
        {
            this.listViewCredits = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnLicense = new System.Windows.Forms.ColumnHeader();
            this.columnSource = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewCredits
            // 
            this.listViewCredits.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnName, this.columnLicense, this.columnSource });
            this.listViewCredits.FullRowSelect = true;
            this.listViewCredits.Location = new System.Drawing.Point(12, 12);
            this.listViewCredits.MultiSelect = false;
            this.listViewCredits.Name = "listViewCredits";
            this.listViewCredits.Size = new System.Drawing.Size(460, 180);
            this.listViewCredits.TabIndex = 0;
            this.listViewCredits.UseCompatibleStateImageBehavior = false;
            this.listViewCredits.View = System.Windows.Forms.View.Details;
            this.listViewCredits.DoubleClick += new System.EventHandler(this.listViewCredits_DoubleClick);
            this.columnName.Text = "Name";
            this.columnName.Width = 150;
            this.columnLicense.Text = "Licence";
            this.columnLicense.Width = 90;
            this.columnSource.Text = "Source";
            this.columnSource.Width = 200;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(397, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // FormCredits
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(484, 235);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.listViewCredits);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCredits";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Open Source Credits";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listViewCredits;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnLicense;
        private System.Windows.Forms.ColumnHeader columnSource;
        private System.Windows.Forms.Button btnOK;
    }
}
