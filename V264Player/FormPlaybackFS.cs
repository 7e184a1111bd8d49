using System.Windows.Forms;

namespace V264Player
{
    /// <summary>
    /// Borderless full screen host for FormPlayback's video view; Escape closes it and
    /// FormPlayback takes the view back in its FormClosing handler.
    /// </summary>
    public partial class FormPlaybackFS : Form
    {
        public FormPlaybackFS()
        {
            InitializeComponent();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            e.Control.Dock = DockStyle.Fill;
            base.OnControlAdded(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
