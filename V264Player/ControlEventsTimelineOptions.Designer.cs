namespace V264Player
{
    partial class ControlEventsTimelineOptions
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
            this.dataGridViewEvents = new System.Windows.Forms.DataGridView();
            this.btnResetAll = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.btnResetSelected = new System.Windows.Forms.Button();
            this.Event = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SwatchColour = new System.Windows.Forms.DataGridViewImageColumn();
            this.SwatchColourBitmap = new System.Windows.Forms.DataGridViewImageColumn();
            this.SourceFilter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InfoFilter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataFilter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.XmlSwatchColour = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEvents)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewEvents
            // 
            this.dataGridViewEvents.AllowUserToAddRows = false;
            this.dataGridViewEvents.AllowUserToDeleteRows = false;
            this.dataGridViewEvents.AllowUserToResizeRows = false;
            this.dataGridViewEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewEvents.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dataGridViewEvents.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewEvents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEvents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Event,
            this.SwatchColour,
            this.SwatchColourBitmap,
            this.SourceFilter,
            this.InfoFilter,
            this.DataFilter,
            this.XmlSwatchColour});
            this.dataGridViewEvents.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewEvents.MultiSelect = false;
            this.dataGridViewEvents.Name = "dataGridViewEvents";
            this.dataGridViewEvents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEvents.ShowCellToolTips = false;
            this.dataGridViewEvents.Size = new System.Drawing.Size(586, 252);
            this.dataGridViewEvents.TabIndex = 3;
            this.dataGridViewEvents.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEvents_CellContentClick);
            // 
            // btnResetAll
            // 
            this.btnResetAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnResetAll.Location = new System.Drawing.Point(84, 261);
            this.btnResetAll.Name = "btnResetAll";
            this.btnResetAll.Size = new System.Drawing.Size(75, 23);
            this.btnResetAll.TabIndex = 4;
            this.btnResetAll.Text = "Reset All";
            this.btnResetAll.UseVisualStyleBackColor = true;
            this.btnResetAll.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnResetSelected
            // 
            this.btnResetSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnResetSelected.Location = new System.Drawing.Point(3, 261);
            this.btnResetSelected.Name = "btnResetSelected";
            this.btnResetSelected.Size = new System.Drawing.Size(75, 23);
            this.btnResetSelected.TabIndex = 5;
            this.btnResetSelected.Text = "Reset";
            this.btnResetSelected.UseVisualStyleBackColor = true;
            this.btnResetSelected.Click += new System.EventHandler(this.btnResetSelected_Click);
            // 
            // Event
            // 
            this.Event.DataPropertyName = "EventType";
            this.Event.HeaderText = "Event";
            this.Event.Name = "Event";
            this.Event.ReadOnly = true;
            this.Event.Width = 140;
            // 
            // SwatchColour
            // 
            this.SwatchColour.DataPropertyName = "SwatchColour";
            this.SwatchColour.HeaderText = "SwatchColour";
            this.SwatchColour.Name = "SwatchColour";
            this.SwatchColour.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SwatchColour.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.SwatchColour.Visible = false;
            // 
            // SwatchColourBitmap
            // 
            this.SwatchColourBitmap.DataPropertyName = "SwatchColourBitmap";
            this.SwatchColourBitmap.HeaderText = "Colour";
            this.SwatchColourBitmap.Name = "SwatchColourBitmap";
            this.SwatchColourBitmap.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SwatchColourBitmap.Width = 50;
            // 
            // SourceFilter
            // 
            this.SourceFilter.DataPropertyName = "SourceFilter";
            this.SourceFilter.HeaderText = "Source Filter";
            this.SourceFilter.Name = "SourceFilter";
            // 
            // InfoFilter
            // 
            this.InfoFilter.DataPropertyName = "InfoFilter";
            this.InfoFilter.HeaderText = "Information Filter";
            this.InfoFilter.Name = "InfoFilter";
            this.InfoFilter.Width = 110;
            // 
            // DataFilter
            // 
            this.DataFilter.DataPropertyName = "DataFilter";
            this.DataFilter.HeaderText = "Data Filter";
            this.DataFilter.Name = "DataFilter";
            // 
            // XmlSwatchColour
            // 
            this.XmlSwatchColour.DataPropertyName = "XmlSwatchColour";
            this.XmlSwatchColour.HeaderText = "XmlSwatchColour";
            this.XmlSwatchColour.Name = "XmlSwatchColour";
            this.XmlSwatchColour.Visible = false;
            // 
            // ControlEventsTimelineOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnResetSelected);
            this.Controls.Add(this.btnResetAll);
            this.Controls.Add(this.dataGridViewEvents);
            this.Name = "ControlEventsTimelineOptions";
            this.Size = new System.Drawing.Size(592, 291);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEvents)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridViewEvents;
        private System.Windows.Forms.Button btnResetAll;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.Button btnResetSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn Event;
        private System.Windows.Forms.DataGridViewImageColumn SwatchColour;
        private System.Windows.Forms.DataGridViewImageColumn SwatchColourBitmap;
        private System.Windows.Forms.DataGridViewTextBoxColumn SourceFilter;
        private System.Windows.Forms.DataGridViewTextBoxColumn InfoFilter;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataFilter;
        private System.Windows.Forms.DataGridViewTextBoxColumn XmlSwatchColour;
    }
}
