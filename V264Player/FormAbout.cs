/*
 * Shows an about box whose version line comes from the executing assembly's version. The caller
 * sets the company name and logo through two properties that read and write the controls directly.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace V264Player
{
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();
            labelVersion.Text = string.Format("Version {0}", Assembly.GetExecutingAssembly().GetName().Version);
        }

        public string BrandingCompanyName
        {
            get { return labelCompany.Text; }
            set { labelCompany.Text = value; }
        }

        public Image BrandingCompanyImage
        {
            get { return pictureBoxCompany.Image; }
            set { pictureBoxCompany.Image = value; }
        }
    }
}
