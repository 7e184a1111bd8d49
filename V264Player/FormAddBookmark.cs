/*
 * A dialog that collects a bookmark description and reports which button closed it: bookmark only,
 * bookmark and download, or play the last one or three minutes. Callers read Description,
 * DoDownload and PlaybackType after it returns OK.
 */
using System.Windows.Forms;

namespace V264Player
{
    public partial class FormAddBookmark : Form
    {
        private bool _doDownload;

        public FormAddBookmark()
        {
            InitializeComponent();
            // This stays selected unless one of the play buttons changes it.
            this.PlaybackType = enPlaybackType.selected;
        }

        public string Description
        {
            // Every '|' is removed, so "a|b" reads as "ab" and a lone "|" counts as empty; spaces
            // are kept.
            get { return this.txbDescription.Text.Replace("|", ""); }
        }

        public enPlaybackType PlaybackType { get; internal set; }

        public bool DoDownload
        {
            get { return this._doDownload; }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (this.Description.Length == 0)
            {
                MyMessageBoxForm.Show(this, Properties.Resources.Please_enter_a_description, Properties.Resources.Description, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Setting DialogResult closes the modal dialog, while an empty description keeps it
            // open.
            this.DialogResult = DialogResult.OK;
        }

        private void btnDownload_Click(object sender, System.EventArgs e)
        {
            if (this.Description.Length == 0)
            {
                MyMessageBoxForm.Show(this, Properties.Resources.Please_enter_a_description, Properties.Resources.Description, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            this._doDownload = true;
            this.DialogResult = DialogResult.OK;
        }

        private void btnPlayLast3Minutes_Click(object sender, System.EventArgs e)
        {
            // The play buttons need no description and leave DoDownload false.
            this.PlaybackType=enPlaybackType.last3Minutes;
            this.DialogResult = DialogResult.OK;
        }

        private void btnPlayLast1Minute_Click(object sender, System.EventArgs e)
        {
            this.PlaybackType = enPlaybackType.last1Minute;
            this.DialogResult = DialogResult.OK;
        }
    }
}
