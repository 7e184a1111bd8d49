namespace V264Player
{
    partial class FormAdditionalScreen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdditionalScreen));
            this.multiVideoPanel = new V264Player.Controls.MultiVideoPanel();
            this.panelToolPannel = new System.Windows.Forms.Panel();
            this.menuStripWindowOperations = new System.Windows.Forms.MenuStrip();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normaliseWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayToolStripMenuItem22 = new System.Windows.Forms.ToolStripMenuItem();
            this.singleToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.x2GridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x1GridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x2GridToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.x2GridToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.x3x3GridToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.x3GridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x4GridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemShowVMDGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.panelToolPannel.SuspendLayout();
            this.menuStripWindowOperations.SuspendLayout();
            this.menuStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // multiVideoPanel
            // 
            this.multiVideoPanel.AllowDrop = true;
            this.multiVideoPanel.AllowRecording = true;
            this.multiVideoPanel.AllowSnapshot = true;
            this.multiVideoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.multiVideoPanel.BackColor = System.Drawing.SystemColors.Control;
            this.multiVideoPanel.DisplayMode = V264Player.Controls.DisplayMode.Nine;
            this.multiVideoPanel.DisplayModeLast = V264Player.Controls.DisplayMode.Nine;
            this.multiVideoPanel.IndexOfSingleDisplay = 0;
            this.multiVideoPanel.Location = new System.Drawing.Point(0, 0);
            this.multiVideoPanel.Margin = new System.Windows.Forms.Padding(0);
            this.multiVideoPanel.Name = "multiVideoPanel";
            this.multiVideoPanel.RecordingsFolderLocation = "";
            this.multiVideoPanel.RendererOverride = 0;
            this.multiVideoPanel.ShowVMDGrid = false;
            this.multiVideoPanel.Size = new System.Drawing.Size(729, 426);
            this.multiVideoPanel.TabIndex = 2;
            this.multiVideoPanel.ValidateServerCertificate = true;
            this.multiVideoPanel.PtzCapabilitiesChanged += new System.EventHandler(this.multiVideoPanel_PtzCapabilitiesChanged);
            this.multiVideoPanel.PtzLockStatusChanged += new System.EventHandler(this.multiVideoPanel_PtzLockStatusChanged);
            this.multiVideoPanel.StreamInputsChanged += new System.EventHandler(this.multiVideoPanel_StreamInputsChanged);
            this.multiVideoPanel.SelectedURLChanged += new System.EventHandler(this.multiVideoPanel_SelectedURLChanged);
            this.multiVideoPanel.SnapshotImage += new System.EventHandler<V264Player.Controls.SnapshotEventArgs>(this.multiVideoPanel_SnapshotImage);
            this.multiVideoPanel.ProfileOptionsChanged += new System.EventHandler(this.multiVideoPanel_ProfileOptionsChanged);
            this.multiVideoPanel.PresetsChanged += new System.EventHandler(this.multiVideoPanel_PresetsChanged);
            this.multiVideoPanel.CycleInputOptionsChanged += new System.EventHandler(this.multiVideoPanel_CycleInputOptionsChanged);
            this.multiVideoPanel.PushToTalkStatusChanged += new System.EventHandler(this.multiVideoPanel_PushToTalkStatusChanged);
            this.multiVideoPanel.PushToTalkCodecChanged += new System.EventHandler(this.multiVideoPanel_PushToTalkCodecChanged);
            this.multiVideoPanel.PushToTalkDataReceived += new System.EventHandler<V264Player.Controls.ByteArrayEventArgs>(this.multiVideoPanel_PushToTalkDataReceived);
            this.multiVideoPanel.SelectedPlayerChanged += new V264Player.Controls.MultiVideoPanel.Del_SelectedPlayerChanged(this.multiVideoPanel_SelectedPlayerChanged);
            // 
            // panelToolPannel
            // 
            this.panelToolPannel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelToolPannel.BackColor = System.Drawing.SystemColors.Control;
            this.panelToolPannel.Controls.Add(this.menuStripWindowOperations);
            this.panelToolPannel.Controls.Add(this.menuStripMain);
            this.panelToolPannel.Location = new System.Drawing.Point(0, 0);
            this.panelToolPannel.Name = "panelToolPannel";
            this.panelToolPannel.Size = new System.Drawing.Size(729, 25);
            this.panelToolPannel.TabIndex = 4;
            this.panelToolPannel.Visible = false;
            this.panelToolPannel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panelToolPannel_MouseDoubleClick);
            // 
            // menuStripWindowOperations
            // 
            this.menuStripWindowOperations.Dock = System.Windows.Forms.DockStyle.Right;
            this.menuStripWindowOperations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeToolStripMenuItem,
            this.normaliseWindowToolStripMenuItem});
            this.menuStripWindowOperations.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStripWindowOperations.Location = new System.Drawing.Point(665, 0);
            this.menuStripWindowOperations.Name = "menuStripWindowOperations";
            this.menuStripWindowOperations.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.menuStripWindowOperations.Size = new System.Drawing.Size(64, 25);
            this.menuStripWindowOperations.TabIndex = 1;
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Image = global::V264Player.Properties.Resources.window_close;
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(28, 21);
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // normaliseWindowToolStripMenuItem
            // 
            this.normaliseWindowToolStripMenuItem.Image = global::V264Player.Properties.Resources.window_normal;
            this.normaliseWindowToolStripMenuItem.Name = "normaliseWindowToolStripMenuItem";
            this.normaliseWindowToolStripMenuItem.Size = new System.Drawing.Size(28, 21);
            this.normaliseWindowToolStripMenuItem.Click += new System.EventHandler(this.normaliseWindowToolStripMenuItem_Click);
            // 
            // menuStripMain
            // 
            this.menuStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.displayToolStripMenuItem22});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(81, 24);
            this.menuStripMain.TabIndex = 0;
            this.menuStripMain.Text = "File";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fileToolStripMenuItem.Image")));
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.fileToolStripMenuItem.Text = "Menu";
            this.fileToolStripMenuItem.Visible = false;
            // 
            // displayToolStripMenuItem22
            // 
            this.displayToolStripMenuItem22.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.singleToolStripMenuItem1,
            this.x2GridToolStripMenuItem,
            this.x1GridToolStripMenuItem,
            this.x2GridToolStripMenuItem1,
            this.x2GridToolStripMenuItem2,
            this.x3x3GridToolStripMenuItem1,
            this.x3GridToolStripMenuItem,
            this.x4GridToolStripMenuItem,
            this.toolStripSeparator16,
            this.toolStripMenuItemShowVMDGrid});
            this.displayToolStripMenuItem22.Image = global::V264Player.Properties.Resources.display;
            this.displayToolStripMenuItem22.Name = "displayToolStripMenuItem22";
            this.displayToolStripMenuItem22.Size = new System.Drawing.Size(73, 20);
            this.displayToolStripMenuItem22.Text = "Display";
            this.displayToolStripMenuItem22.DropDownClosed += new System.EventHandler(this.displayToolStripMenuItem22_DropDownClosed);
            this.displayToolStripMenuItem22.DropDownOpened += new System.EventHandler(this.displayToolStripMenuItem22_DropDownOpened);
            // 
            // singleToolStripMenuItem1
            // 
            this.singleToolStripMenuItem1.Image = global::V264Player.Properties.Resources.single;
            this.singleToolStripMenuItem1.Name = "singleToolStripMenuItem1";
            this.singleToolStripMenuItem1.Size = new System.Drawing.Size(157, 22);
            this.singleToolStripMenuItem1.Text = "1";
            this.singleToolStripMenuItem1.Click += new System.EventHandler(this.singleToolStripMenuItem1_Click);
            // 
            // x2GridToolStripMenuItem
            // 
            this.x2GridToolStripMenuItem.Image = global::V264Player.Properties.Resources._1x2;
            this.x2GridToolStripMenuItem.Name = "x2GridToolStripMenuItem";
            this.x2GridToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.x2GridToolStripMenuItem.Text = "2   -";
            this.x2GridToolStripMenuItem.Click += new System.EventHandler(this.x1x2GridToolStripMenuItem_Click);
            // 
            // x1GridToolStripMenuItem
            // 
            this.x1GridToolStripMenuItem.Image = global::V264Player.Properties.Resources._2x1;
            this.x1GridToolStripMenuItem.Name = "x1GridToolStripMenuItem";
            this.x1GridToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.x1GridToolStripMenuItem.Text = "2   |";
            this.x1GridToolStripMenuItem.Click += new System.EventHandler(this.x2x1GridToolStripMenuItem_Click);
            // 
            // x2GridToolStripMenuItem1
            // 
            this.x2GridToolStripMenuItem1.Image = global::V264Player.Properties.Resources._2x2;
            this.x2GridToolStripMenuItem1.Name = "x2GridToolStripMenuItem1";
            this.x2GridToolStripMenuItem1.Size = new System.Drawing.Size(157, 22);
            this.x2GridToolStripMenuItem1.Text = "4";
            this.x2GridToolStripMenuItem1.Click += new System.EventHandler(this.x2x2GridToolStripMenuItem1_Click);
            // 
            // x2GridToolStripMenuItem2
            // 
            this.x2GridToolStripMenuItem2.Image = global::V264Player.Properties.Resources._3x2;
            this.x2GridToolStripMenuItem2.Name = "x2GridToolStripMenuItem2";
            this.x2GridToolStripMenuItem2.Size = new System.Drawing.Size(157, 22);
            this.x2GridToolStripMenuItem2.Text = "6";
            this.x2GridToolStripMenuItem2.Click += new System.EventHandler(this.x3x2GridToolStripMenuItem2_Click);
            // 
            // x3x3GridToolStripMenuItem1
            // 
            this.x3x3GridToolStripMenuItem1.Image = global::V264Player.Properties.Resources._3x3;
            this.x3x3GridToolStripMenuItem1.Name = "x3x3GridToolStripMenuItem1";
            this.x3x3GridToolStripMenuItem1.Size = new System.Drawing.Size(157, 22);
            this.x3x3GridToolStripMenuItem1.Text = "9";
            this.x3x3GridToolStripMenuItem1.Click += new System.EventHandler(this.x3x3GridToolStripMenuItem1_Click);
            // 
            // x3GridToolStripMenuItem
            // 
            this.x3GridToolStripMenuItem.Image = global::V264Player.Properties.Resources._4x3;
            this.x3GridToolStripMenuItem.Name = "x3GridToolStripMenuItem";
            this.x3GridToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.x3GridToolStripMenuItem.Text = "12";
            this.x3GridToolStripMenuItem.Click += new System.EventHandler(this.x4ax3GridToolStripMenuItem_Click);
            // 
            // x4GridToolStripMenuItem
            // 
            this.x4GridToolStripMenuItem.Image = global::V264Player.Properties.Resources._4x4;
            this.x4GridToolStripMenuItem.Name = "x4GridToolStripMenuItem";
            this.x4GridToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.x4GridToolStripMenuItem.Text = "16";
            this.x4GridToolStripMenuItem.Click += new System.EventHandler(this.x4x4GridToolStripMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(154, 6);
            this.toolStripSeparator16.Visible = false;
            // 
            // toolStripMenuItemShowVMDGrid
            // 
            this.toolStripMenuItemShowVMDGrid.Name = "toolStripMenuItemShowVMDGrid";
            this.toolStripMenuItemShowVMDGrid.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItemShowVMDGrid.Text = "Show VMD Grid";
            this.toolStripMenuItemShowVMDGrid.Visible = false;
            this.toolStripMenuItemShowVMDGrid.Click += new System.EventHandler(this.toolStripMenuShowVMDGrid_Click);
            // 
            // FormAdditionalScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(729, 426);
            this.Controls.Add(this.panelToolPannel);
            this.Controls.Add(this.multiVideoPanel);
            this.MinimizeBox = false;
            this.Name = "FormAdditionalScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Activated += new System.EventHandler(this.FormAdditionalScreen_Activated);
            this.Deactivate += new System.EventHandler(this.FormAdditionalScreen_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAdditionalScreen_FormClosing);
            this.Load += new System.EventHandler(this.FormAdditionalScreen_Load);
            this.ResizeEnd += new System.EventHandler(this.FormAdditionalScreen_ResizeEnd);
            this.Resize += new System.EventHandler(this.FormAdditionalScreen_Resize);
            this.panelToolPannel.ResumeLayout(false);
            this.panelToolPannel.PerformLayout();
            this.menuStripWindowOperations.ResumeLayout(false);
            this.menuStripWindowOperations.PerformLayout();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private V264Player.Controls.MultiVideoPanel multiVideoPanel;
        private System.Windows.Forms.Panel panelToolPannel;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayToolStripMenuItem22;
        private System.Windows.Forms.ToolStripMenuItem singleToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem x2GridToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x1GridToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x2GridToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem x2GridToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem x3GridToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x4GridToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShowVMDGrid;
        private System.Windows.Forms.ToolStripMenuItem x3x3GridToolStripMenuItem1;
        private System.Windows.Forms.MenuStrip menuStripWindowOperations;
        private System.Windows.Forms.ToolStripMenuItem normaliseWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
    }
}
