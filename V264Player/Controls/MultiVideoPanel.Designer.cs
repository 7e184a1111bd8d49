using System.ComponentModel;


namespace V264Player.Controls
{
    partial class MultiVideoPanel
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MultiVideoPanel));
            SuspendLayout();
            // 
            // MultiVideoPanel
            // 
            resources.ApplyResources(this, "$this");
            AllowDrop = true;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            Name = "MultiVideoPanel";
            Resize += new System.EventHandler(MultiVideoPanel_Resize);
            ResumeLayout(false);
        }
        #endregion
    }
}
