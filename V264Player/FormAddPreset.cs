using System;
using System.Windows.Forms;

namespace V264Player
{
    /// <summary>
    /// Asks for the description of a new PTZ preset; OK needs a non-blank one.
    /// </summary>
    public partial class FormAddPreset : Form
    {
        public FormAddPreset()
        {
            InitializeComponent();
        }

        public string Description
        {
            get { return txbDescription.Text.Trim(); }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Description.Length == 0)
            {
                MyMessageBoxForm.Show(this, Properties.Resources.Please_enter_a_description, Properties.Resources.Description, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
