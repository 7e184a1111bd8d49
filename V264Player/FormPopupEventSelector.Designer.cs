namespace V264Player
{
    partial class FormPopupEventSelector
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
            this.btnClose = new System.Windows.Forms.Button();
            this.panelSwatchLinks = new System.Windows.Forms.FlowLayoutPanel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(202, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(23, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "X";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.button1_Click);
            // 
            // panelSwatchLinks
            // 
            this.panelSwatchLinks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSwatchLinks.AutoScroll = true;
            this.panelSwatchLinks.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelSwatchLinks.Location = new System.Drawing.Point(0, 0);
            this.panelSwatchLinks.Name = "panelSwatchLinks";
            this.panelSwatchLinks.Size = new System.Drawing.Size(225, 200);
            this.panelSwatchLinks.TabIndex = 2;
            this.panelSwatchLinks.WrapContents = false;
            // 
            // FormPopupEventSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(225, 200);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.panelSwatchLinks);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPopupEventSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormPopupEventSelector";
            this.Shown += new System.EventHandler(this.FormPopupEventSelector_Shown);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.FlowLayoutPanel panelSwatchLinks;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
