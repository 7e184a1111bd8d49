using System.Windows.Forms;

namespace V264Player
{
    /// <summary>
    /// Asks for one line of text, e.g. a key passphrase, shown masked.
    /// </summary>
    public partial class FormInputBox : Form
    {
        public FormInputBox(string message)
        {
            InitializeComponent();
            labelMessage.Text = message;
        }

        public string Value
        {
            get { return txbValue.Text; }
        }
    }
}
