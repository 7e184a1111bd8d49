using System.ComponentModel;
using System.Windows.Forms;

namespace V264Player
{
    partial class ControlEventsTimeline
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel eventsTimeLineRenderTarget;
        private ToolTip toolTip1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem optionsToolStripMenuItem;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.eventsTimeLineRenderTarget = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // eventsTimeLineRenderTarget
            // 
            this.eventsTimeLineRenderTarget.BackColor = System.Drawing.SystemColors.Window;
            this.eventsTimeLineRenderTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eventsTimeLineRenderTarget.Location = new System.Drawing.Point(0, 0);
            this.eventsTimeLineRenderTarget.Name = "eventsTimeLineRenderTarget";
            this.eventsTimeLineRenderTarget.Size = new System.Drawing.Size(590, 303);
            this.eventsTimeLineRenderTarget.TabIndex = 0;
            this.eventsTimeLineRenderTarget.Paint += new System.Windows.Forms.PaintEventHandler(this.eventsTimeLineRenderTarget_Paint_1);
            this.eventsTimeLineRenderTarget.MouseDown += new System.Windows.Forms.MouseEventHandler(this.eventsTimeLineRenderTarget_MouseDown);
            this.eventsTimeLineRenderTarget.MouseLeave += new System.EventHandler(this.eventsTimeLineRenderTarget_MouseLeave);
            this.eventsTimeLineRenderTarget.MouseMove += new System.Windows.Forms.MouseEventHandler(this.eventsTimeLineRenderTarget_MouseMove);
            this.eventsTimeLineRenderTarget.MouseUp += new System.Windows.Forms.MouseEventHandler(this.eventsTimeLineRenderTarget_MouseUp);
            this.eventsTimeLineRenderTarget.Resize += new System.EventHandler(this.eventsTimeLineRenderTarget_Resize);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(181, 48);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.optionsToolStripMenuItem.Text = "Colours";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // ControlEventsTimeline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.eventsTimeLineRenderTarget);
            this.Name = "ControlEventsTimeline";
            this.Size = new System.Drawing.Size(590, 303);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
