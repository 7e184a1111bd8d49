using System;
using System.Windows.Forms;
using V264Player.Alerts;

namespace V264Player
{
    /// <summary>
    /// Edits an encoder's alert settings in place. The caller saves them on OK and reloads the
    /// saved configuration on Cancel.
    /// </summary>
    public partial class FormAlertsEncoder : Form
    {
        public FormAlertsEncoder(EncoderAlertSettings encoderAlertSettings)
        {
            InitializeComponent();
            Text = string.Format("Alerts - {0}", encoderAlertSettings.DisplayName);
            dataGridViewAlerts.DataSource = encoderAlertSettings.Settings;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            dataGridViewAlerts.EndEdit();
            DialogResult = DialogResult.OK;
        }
    }
}
