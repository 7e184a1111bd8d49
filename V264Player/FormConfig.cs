using System;
using System.Text;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.Common.VB20;

namespace V264Player
{
    /// <summary>
    /// Shows an encoder config file as text. Update sends the edited text back and downloads the
    /// file again, so the text shown is what the encoder holds.
    /// </summary>
    internal partial class FormConfig : Form
    {
        private readonly IMessageSender _messageSender;
        private bool _dialogShow;

        public FormConfig(IMessageSender messageSender, string streamName, ConfigFileType configFileType)
        {
            _messageSender = messageSender;
            StreamName = streamName;
            ConfigFileType = configFileType;
            InitializeComponent();
            Text = string.Format("{0} - {1}", streamName, configFileType);
        }

        public string StreamName { get; private set; }

        public ConfigFileType ConfigFileType { get; private set; }

        public void SetConfigText(string text)
        {
            // The encoder's files use "\n"; the text box needs "\r\n".
            textBoxConfig.Text = text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            labelWait.Visible = false;
            buttonUpdate.Enabled = true;
        }

        public void NotifyAndClose(string messageText, string messageCaption)
        {
            BeginInvoke((MethodInvoker)(() =>
            {
                // A second queued call while the box is open does not stack another box.
                if (_dialogShow)
                    return;
                _dialogShow = true;
                MyMessageBoxForm.Show(this, messageText, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.Abort;
                _dialogShow = false;
            }));
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(textBoxConfig.Text.Replace(Environment.NewLine, "\n"));
            if (_messageSender.SendMessage(new SetConfigFileReqVB20MsgV2(StreamName, ConfigFileType, bytes)))
            {
                labelWait.Visible = true;
                buttonUpdate.Enabled = false;
                _messageSender.SendMessage(new GetConfigFileReqVB20MsgV2(StreamName, ConfigFileType));
            }
        }
    }
}
