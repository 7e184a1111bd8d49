namespace V264Player
{
    partial class FormMapMulti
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
            this.checkedListBoxPins = new System.Windows.Forms.CheckedListBox();
            this.panelMap = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // checkedListBoxPins
            // 
            this.checkedListBoxPins.CheckOnClick = true;
            this.checkedListBoxPins.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkedListBoxPins.IntegralHeight = false;
            this.checkedListBoxPins.Location = new System.Drawing.Point(0, 0);
            this.checkedListBoxPins.Name = "checkedListBoxPins";
            this.checkedListBoxPins.Size = new System.Drawing.Size(150, 450);
            this.checkedListBoxPins.TabIndex = 0;
            // 
            // panelMap
            // 
            this.panelMap.BackColor = System.Drawing.Color.Honeydew;
            this.panelMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMap.Location = new System.Drawing.Point(150, 0);
            this.panelMap.Name = "panelMap";
            this.panelMap.Size = new System.Drawing.Size(550, 450);
            this.panelMap.TabIndex = 1;
            this.panelMap.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMap_Paint);
            this.panelMap.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelMap_MouseClick);
            this.panelMap.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panelMap_MouseDoubleClick);
            this.panelMap.Resize += new System.EventHandler((sender, e) => this.panelMap.Invalidate());
            // 
            // FormMapMulti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 450);
            this.Controls.Add(this.panelMap);
            this.Controls.Add(this.checkedListBoxPins);
            this.Name = "FormMapMulti";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Map";
            this.ResizeEnd += new System.EventHandler(this.FormMapMulti_ResizeEnd);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckedListBox checkedListBoxPins;
        private System.Windows.Forms.Panel panelMap;
    }
}
