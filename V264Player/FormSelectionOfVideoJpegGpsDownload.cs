/*
 * Options dialog for a download: the caller sets the file-type text and which check boxes are
 * enabled or checked, shows it, and reads the checked states back after Start Download returns OK.
 */
using Branding;
using System.Windows.Forms;

namespace V264Player
{
    public partial class FormSelectionOfVideoJpegGpsDownload : Form
    {
        public FormSelectionOfVideoJpegGpsDownload()
        {
            InitializeComponent();
            // The window icon comes from the Branding resources rather than the designer.
            this.Icon = Resources.app;
        }

        public string FileType
        {
            get { return txtFileType.Text; }
            set { txtFileType.Text = value; }
        }

        public bool StitchFilesEnabled
        {
            get { return chkStitchFiles.Enabled; }
            set { chkStitchFiles.Enabled = value; }
        }

        public bool StitchFilesChecked
        {
            get { return chkStitchFiles.Checked; }
            set { chkStitchFiles.Checked = value; }
        }

        public bool IncludeGPSFileEnabled
        {
            get { return chkIncludeGps.Enabled; }
            set { chkIncludeGps.Enabled = value; }
        }
        public bool IncludeGPSFileChecked
        {
            get { return chkIncludeGps.Checked; }
            set { chkIncludeGps.Checked = value; }
        }

    }
}
