using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace V264Player
{
    /// <summary>
    /// Shows the latest snapshot from an encoder and saves it as a jpg. While HideOnClose is set,
    /// closing only hides the window so the next snapshot reuses it.
    /// </summary>
    public partial class FormImage : Form
    {
        private byte[] _imageBytes;

        public FormImage()
        {
            InitializeComponent();
            HideOnClose = true;
        }

        public bool HideOnClose { get; set; }

        /// <summary>
        /// Returns false, keeping the previous image, when the bytes are not an image.
        /// </summary>
        public bool Update(byte[] imageBytes, string filename)
        {
            Image image;
            try
            {
                using (var stream = new MemoryStream(imageBytes))
                using (var decoded = Image.FromStream(stream))
                {
                    image = new Bitmap(decoded);
                }
            }
            catch (Exception)
            {
                return false;
            }
            pictureBox.Image?.Dispose();
            pictureBox.Image = image;
            _imageBytes = imageBytes;
            Text = filename;
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            using (var saveFileDialog = new SaveFileDialog { FileName = Text + ".jpg", Filter = "JPEG (*.jpg)|*.jpg" })
            {
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    File.WriteAllBytes(saveFileDialog.FileName, _imageBytes);
                }
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (HideOnClose && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
