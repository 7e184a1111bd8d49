namespace V264Player
{
    partial class FormAddBookmark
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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.txbDescription = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnPlayLast1Minute = new System.Windows.Forms.Button();
            this.btnPlayLast3Minutes = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Description:";
            // 
            // txbDescription
            // 
            this.txbDescription.Location = new System.Drawing.Point(16, 20);
            this.txbDescription.Name = "txbDescription";
            this.txbDescription.Size = new System.Drawing.Size(428, 20);
            this.txbDescription.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(268, 58);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "Bookmark";
            this.toolTip1.SetToolTip(this.btnOK, "Bookmark Event");
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(359, 58);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(85, 23);
            this.btnDownload.TabIndex = 4;
            this.btnDownload.Text = "+ Download";
            this.toolTip1.SetToolTip(this.btnDownload, "Bookmark Event and Download");
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnPlayLast1Minute
            // 
            this.btnPlayLast1Minute.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnPlayLast1Minute.Image = global::V264Player.Properties.Resources.Download_and_play_1_min;
            this.btnPlayLast1Minute.Location = new System.Drawing.Point(16, 58);
            this.btnPlayLast1Minute.Name = "btnPlayLast1Minute";
            this.btnPlayLast1Minute.Size = new System.Drawing.Size(75, 23);
            this.btnPlayLast1Minute.TabIndex = 29;
            this.toolTip1.SetToolTip(this.btnPlayLast1Minute, "Download Last 1 Minute");
            this.btnPlayLast1Minute.UseVisualStyleBackColor = true;
            this.btnPlayLast1Minute.Click += new System.EventHandler(this.btnPlayLast1Minute_Click);
            // 
            // btnPlayLast3Minutes
            // 
            this.btnPlayLast3Minutes.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnPlayLast3Minutes.Image = global::V264Player.Properties.Resources.Download_and_play_3_min;
            this.btnPlayLast3Minutes.Location = new System.Drawing.Point(97, 58);
            this.btnPlayLast3Minutes.Name = "btnPlayLast3Minutes";
            this.btnPlayLast3Minutes.Size = new System.Drawing.Size(75, 23);
            this.btnPlayLast3Minutes.TabIndex = 28;
            this.toolTip1.SetToolTip(this.btnPlayLast3Minutes, "Download Last 3 Minutes");
            this.btnPlayLast3Minutes.UseVisualStyleBackColor = true;
            this.btnPlayLast3Minutes.Click += new System.EventHandler(this.btnPlayLast3Minutes_Click);
            // 
            // FormAddBookmark
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 93);
            this.Controls.Add(this.btnPlayLast1Minute);
            this.Controls.Add(this.btnPlayLast3Minutes);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txbDescription);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddBookmark";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bookmark / Instant Download";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txbDescription;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnPlayLast1Minute;
        private System.Windows.Forms.Button btnPlayLast3Minutes;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
