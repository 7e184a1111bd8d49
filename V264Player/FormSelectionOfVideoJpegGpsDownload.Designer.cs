namespace V264Player
{
    partial class FormSelectionOfVideoJpegGpsDownload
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
            this.chkStitchFiles = new System.Windows.Forms.CheckBox();
            this.chkIncludeGps = new System.Windows.Forms.CheckBox();
            this.btnStartDownload = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFileType = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkStitchFiles
            // 
            this.chkStitchFiles.AutoSize = true;
            this.chkStitchFiles.Enabled = false;
            this.chkStitchFiles.Location = new System.Drawing.Point(12, 38);
            this.chkStitchFiles.Name = "chkStitchFiles";
            this.chkStitchFiles.Size = new System.Drawing.Size(77, 17);
            this.chkStitchFiles.TabIndex = 0;
            this.chkStitchFiles.Text = "Stitch Files";
            this.chkStitchFiles.UseVisualStyleBackColor = true;
            // 
            // chkIncludeGps
            // 
            this.chkIncludeGps.AutoSize = true;
            this.chkIncludeGps.Enabled = false;
            this.chkIncludeGps.Location = new System.Drawing.Point(12, 61);
            this.chkIncludeGps.Name = "chkIncludeGps";
            this.chkIncludeGps.Size = new System.Drawing.Size(138, 17);
            this.chkIncludeGps.TabIndex = 1;
            this.chkIncludeGps.Text = "Include GPS with Video";
            this.chkIncludeGps.UseVisualStyleBackColor = true;
            // 
            // btnStartDownload
            // 
            this.btnStartDownload.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnStartDownload.Location = new System.Drawing.Point(160, 88);
            this.btnStartDownload.Name = "btnStartDownload";
            this.btnStartDownload.Size = new System.Drawing.Size(98, 23);
            this.btnStartDownload.TabIndex = 2;
            this.btnStartDownload.Text = "Start Download";
            this.btnStartDownload.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "File Type:";
            // 
            // txtFileType
            // 
            this.txtFileType.AutoSize = true;
            this.txtFileType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFileType.Location = new System.Drawing.Point(61, 14);
            this.txtFileType.Name = "txtFileType";
            this.txtFileType.Size = new System.Drawing.Size(39, 13);
            this.txtFileType.TabIndex = 4;
            this.txtFileType.Text = "Video";
            // 
            // FormSelectionOfVideoJpegGpsDownload
            // 
            this.AcceptButton = this.btnStartDownload;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 123);
            this.Controls.Add(this.txtFileType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnStartDownload);
            this.Controls.Add(this.chkIncludeGps);
            this.Controls.Add(this.chkStitchFiles);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectionOfVideoJpegGpsDownload";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download Options";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckBox chkStitchFiles;
        private System.Windows.Forms.CheckBox chkIncludeGps;
        private System.Windows.Forms.Button btnStartDownload;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label txtFileType;
    }
}
