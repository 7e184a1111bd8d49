namespace V264Player
{
    partial class FormSelectPrePostRoll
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
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownPreRoll = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPostRoll = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.btnDownloadAndPlay = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtStreamToSelect = new System.Windows.Forms.Label();
            this.cmbStreamSelect = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPreRoll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPostRoll)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Pre-event ( minutes ):";
            // 
            // numericUpDownPreRoll
            // 
            this.numericUpDownPreRoll.Location = new System.Drawing.Point(143, 33);
            this.numericUpDownPreRoll.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numericUpDownPreRoll.Name = "numericUpDownPreRoll";
            this.numericUpDownPreRoll.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownPreRoll.TabIndex = 1;
            // 
            // numericUpDownPostRoll
            // 
            this.numericUpDownPostRoll.Location = new System.Drawing.Point(143, 59);
            this.numericUpDownPostRoll.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numericUpDownPostRoll.Name = "numericUpDownPostRoll";
            this.numericUpDownPostRoll.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownPostRoll.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Post-event ( minutes ):";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(117, 126);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 8;
            this.button1.Text = "Download";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnDownloadAndPlay
            // 
            this.btnDownloadAndPlay.Location = new System.Drawing.Point(211, 126);
            this.btnDownloadAndPlay.Name = "btnDownloadAndPlay";
            this.btnDownloadAndPlay.Size = new System.Drawing.Size(102, 23);
            this.btnDownloadAndPlay.TabIndex = 11;
            this.btnDownloadAndPlay.Text = "Download && Play";
            this.btnDownloadAndPlay.UseVisualStyleBackColor = true;
            this.btnDownloadAndPlay.Click += new System.EventHandler(this.btnDownloadAndPlay_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(12, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(163, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Zero Minutes is 10 seconds";
            // 
            // txtStreamToSelect
            // 
            this.txtStreamToSelect.AutoSize = true;
            this.txtStreamToSelect.Enabled = false;
            this.txtStreamToSelect.Location = new System.Drawing.Point(12, 88);
            this.txtStreamToSelect.Name = "txtStreamToSelect";
            this.txtStreamToSelect.Size = new System.Drawing.Size(92, 13);
            this.txtStreamToSelect.TabIndex = 13;
            this.txtStreamToSelect.Text = "Stream To Select:";
            // 
            // cmbStreamSelect
            // 
            this.cmbStreamSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStreamSelect.Enabled = false;
            this.cmbStreamSelect.FormattingEnabled = true;
            this.cmbStreamSelect.Location = new System.Drawing.Point(143, 85);
            this.cmbStreamSelect.Name = "cmbStreamSelect";
            this.cmbStreamSelect.Size = new System.Drawing.Size(170, 21);
            this.cmbStreamSelect.TabIndex = 14;
            // 
            // FormSelectPrePostRoll
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(325, 158);
            this.Controls.Add(this.cmbStreamSelect);
            this.Controls.Add(this.txtStreamToSelect);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnDownloadAndPlay);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.numericUpDownPostRoll);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericUpDownPreRoll);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectPrePostRoll";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Pre / Post Of Video To Download";
            this.Load += new System.EventHandler(this.FormSelectPrePostRoll_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPreRoll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPostRoll)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownPreRoll;
        private System.Windows.Forms.NumericUpDown numericUpDownPostRoll;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnDownloadAndPlay;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label txtStreamToSelect;
        private System.Windows.Forms.ComboBox cmbStreamSelect;
    }
}
