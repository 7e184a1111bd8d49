using System;
using System.Windows.Forms;

namespace V264Player
{
    /// <summary>
    /// Edits a copy of the connection profiles and which one is selected; the caller takes
    /// ConnectionProfiles and SelectedConnectionProfile on OK, so Cancel leaves its list as it was.
    /// </summary>
    public partial class FormConnectionProfiles : Form
    {
        private readonly ConnectionProfiles _connectionProfiles = new ConnectionProfiles();

        public FormConnectionProfiles(ConnectionProfiles connectionProfiles, int selectedConnectionProfile)
        {
            InitializeComponent();
            if (connectionProfiles != null)
            {
                foreach (ConnectionProfile profile in connectionProfiles)
                {
                    _connectionProfiles.Add(new ConnectionProfile(profile, profile.Username, profile.Password));
                }
            }
            bindingSource.DataSource = _connectionProfiles;
            bindingSource.Position = Math.Max(0, selectedConnectionProfile);
            // Edits reach the profile as they are typed, so OK needs no validation pass.
            textBoxName.DataBindings.Add("Text", bindingSource, "Name", false, DataSourceUpdateMode.OnPropertyChanged);
            textBoxHost.DataBindings.Add("Text", bindingSource, "Host", false, DataSourceUpdateMode.OnPropertyChanged);
            textBoxPort.DataBindings.Add("Text", bindingSource, "StreamPort", true, DataSourceUpdateMode.OnPropertyChanged);
            textBoxUsername.DataBindings.Add("Text", bindingSource, "Username", false, DataSourceUpdateMode.OnPropertyChanged);
            textBoxPassword.DataBindings.Add("Text", bindingSource, "Password", false, DataSourceUpdateMode.OnPropertyChanged);
            checkBoxRememberMe.DataBindings.Add("Checked", bindingSource, "RememberMe", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        public ConnectionProfiles ConnectionProfiles
        {
            get { return _connectionProfiles; }
        }

        public int SelectedConnectionProfile
        {
            get { return bindingSource.Position; }
        }

        private void textBoxName_Validated(object sender, EventArgs e)
        {
            // Shows the new name in the list.
            bindingSource.ResetCurrentItem();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            bindingSource.Add(new ConnectionProfile("New Server", "localhost", 4444, "", "", false, false, false));
            bindingSource.MoveLast();
            textBoxName.Focus();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (bindingSource.Current != null)
            {
                bindingSource.RemoveCurrent();
            }
        }

    }
}
