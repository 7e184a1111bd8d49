// Stand-in for the maker's licensing dialog (not in these files). It finds no licence: it
// always reports LicenceStatus.Unlicensed, makes no key, and its dialog only says so.
using System.Drawing;
using System.Windows.Forms;

namespace V264Player
{
    public class FormLicence : Form
    {
        /// <param name="appNames">Product names a licence would be for.</param>
        /// <param name="showDialogs">Whether the check may show messages (it shows none).</param>
        /// <param name="option">Passed as true by every caller; no effect here.</param>
        /// <param name="companyName">Brand name shown in the dialog.</param>
        public FormLicence(string[] appNames, bool showDialogs, bool option, string companyName)
        {
            Text = companyName + " Licence";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 110);
            Label label = new Label { Text = "No licence is installed for " + string.Join(", ", appNames) + ".", Location = new Point(12, 12), Size = new Size(336, 50) };
            Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(273, 75) };
            Controls.Add(label);
            Controls.Add(close);
            AcceptButton = CancelButton = close;
        }

        public LicenceStatus LicenceStatus => LicenceStatus.Unlicensed;

        public string LicenceKey => string.Empty;
    }
}
