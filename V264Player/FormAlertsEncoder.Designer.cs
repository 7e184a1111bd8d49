namespace V264Player
{
    partial class FormAlertsEncoder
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
            this.dataGridViewAlerts = new System.Windows.Forms.DataGridView();
            this.colEventType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colSourceFilter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInfoFilter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDataFilter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlerts)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewAlerts
            // 
            this.dataGridViewAlerts.AllowUserToAddRows = false;
            this.dataGridViewAlerts.AllowUserToDeleteRows = false;
            this.dataGridViewAlerts.AutoGenerateColumns = false;
            this.dataGridViewAlerts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colEventType, this.colEnabled, this.colSourceFilter, this.colInfoFilter, this.colDataFilter });
            this.dataGridViewAlerts.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewAlerts.Name = "dataGridViewAlerts";
            this.dataGridViewAlerts.RowHeadersVisible = false;
            this.dataGridViewAlerts.Size = new System.Drawing.Size(660, 260);
            this.dataGridViewAlerts.TabIndex = 0;
            this.colEventType.DataPropertyName = "EventType";
            this.colEventType.HeaderText = "Event";
            this.colEventType.Name = "colEventType";
            this.colEventType.ReadOnly = true;
            this.colEventType.Width = 160;
            this.colEnabled.DataPropertyName = "Enabled";
            this.colEnabled.HeaderText = "Enabled";
            this.colEnabled.Name = "colEnabled";
            this.colEnabled.Width = 60;
            this.colSourceFilter.DataPropertyName = "SourceFilter";
            this.colSourceFilter.HeaderText = "Source filter";
            this.colSourceFilter.Name = "colSourceFilter";
            this.colInfoFilter.DataPropertyName = "InfoFilter";
            this.colInfoFilter.HeaderText = "Info filter";
            this.colInfoFilter.Name = "colInfoFilter";
            this.colDataFilter.DataPropertyName = "DataFilter";
            this.colDataFilter.HeaderText = "Data filter";
            this.colDataFilter.Name = "colDataFilter";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(516, 280);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(597, 280);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormAlertsEncoder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(684, 315);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dataGridViewAlerts);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAlertsEncoder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alerts";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlerts)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridViewAlerts;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEventType;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEnabled;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSourceFilter;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInfoFilter;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDataFilter;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
