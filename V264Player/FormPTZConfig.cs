/*
 * Edits the serial PTZ settings of one stream through a text configuration that is parsed into
 * sections and written back. OnLoad fills the lists and shows a wait panel. SetConfigText parses
 * the received text into header lines and "interface=" sections, then loads either the rs232 or
 * the rs485 values into the controls. buttonUpdate writes the control values back into those same
 * entries, rebuilds the text, and sends it through the message sender, followed by a new get
 * request. _headers and _sectionEntries are created only by SetConfigText, and the update button
 * stays disabled until that method has run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.Common.VB20;

namespace V264Player
{
    internal class FormPTZConfig : Form
    {
        /// <summary>
        /// Carries the set-config, get-config and reset requests for _streamName.
        /// </summary>
        private IMessageSender _messageSender;
        private string _streamName;
        /// <summary>
        /// Set once a set-config message has been sent successfully; buttonClose_Click uses it to
        /// decide whether to offer a reset.
        /// </summary>
        private bool _configUpdated;
        /// <summary>
        /// Raw lines found before the first "interface=" line, written back unchanged ahead of all
        /// sections.
        /// </summary>
        public List<string> _headers;
        /// <summary>
        /// Sections in file order, keyed by the interface value as written. Each list holds every
        /// line of that section except its "interface=" line, which is rebuilt from the key on
        /// output.
        /// </summary>
        public List<KeyValuePair<string, List<Entry>>> _sectionEntries;
        /// <summary>
        /// Guards against a second message box opening while one from OnNotifyAndClose or
        /// buttonClose_Click is still showing.
        /// </summary>
        private bool _dialogShow;

        private IContainer components;
        private Panel panelWait;
        private Label labelWait;
        private Panel panelMain;
        private Button buttonUpdate;
        private Button buttonClose;
        private ComboBox comboBoxProtocol;
        private Label labelProtocol;
        private NumericUpDown numericCamId;
        private Label labelCamId;
        private ComboBox comboBoxBaudRate;
        private Label labelBaudRate;
        private ComboBox comboBoxStopBits;
        private Label label5;
        private ComboBox comboBoxDataBits;
        private Label label4;
        private ComboBox comboBoxParity;
        private Label label3;
        private TableLayoutPanel tableLayoutPanel1;
        private ComboBox comboBoxInterface;
        private Label labelInterface;

        public FormPTZConfig(IMessageSender messageSender, string streamName)
        {
            _messageSender = messageSender;
            _streamName = streamName;
            InitializeComponent();
        }

        public string StreamName { get { return _streamName; } }

        /// <summary>
        /// The wait panel is laid over the main panel and the update button is disabled until
        /// SetConfigText has filled the controls.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Icon = Branding.Resources.app;
            Text = string.Format("{0} - PTZ", _streamName);

            panelWait.Bounds = panelMain.Bounds;
            panelWait.BringToFront();
            labelWait.Text = Properties.Resources.DownloadingPTZConfiguration_PleaseWait;
            buttonUpdate.Enabled = false;
            base.OnLoad(e);

            // List position matters: index 0 is rs232 and index 1 is rs485, matching the "enabled"
            // value that SetConfigText reads and buttonUpdate_Click writes as SelectedIndex.
            var dataSource1 = new List<NameValuePair>();
            dataSource1.Add(new NameValuePair("RS-232", "rs232"));
            dataSource1.Add(new NameValuePair("RS-485", "rs485"));
            comboBoxInterface.DataSource = dataSource1;
            comboBoxInterface.DisplayMember = "Name";
            comboBoxInterface.ValueMember = "Value";

            var dataSource2 = new List<NameValuePair>();
            // "None" has an empty value, so an empty or missing protocol in the file selects it.
            dataSource2.Add(new NameValuePair("None", ""));
            dataSource2.Add(new NameValuePair("Apec", "apec"));
            dataSource2.Add(new NameValuePair("Canon", "canon"));
            dataSource2.Add(new NameValuePair("Forward Vision", "forwardvision"));
            dataSource2.Add(new NameValuePair("Overview", "overview"));
            dataSource2.Add(new NameValuePair("Pelco-D", "pelcod"));
            dataSource2.Add(new NameValuePair("Pelco-P", "pelcop"));
            dataSource2.Add(new NameValuePair("Sonic", "sonic"));
            dataSource2.Add(new NameValuePair("Visca", "visca"));
            comboBoxProtocol.DataSource = dataSource2;
            comboBoxProtocol.DisplayMember = "Name";
            comboBoxProtocol.ValueMember = "Value";

            // These are plain string lists, so Items.IndexOf needs an exact text match with a
            // value read from the file, and SelectedValue is that same string.
            comboBoxBaudRate.DataSource = new List<string>(new string[] {
                    "110",
                    "300",
                    "1200",
                    "2400",
                    "4800",
                    "9600",
                    "14400",
                    "19200",
                    "28800",
                    "38400",
                    "57600",
                    "115200",
                    "128000",
                    "230400",
                    "460800",
                    "921600"
                });
            comboBoxDataBits.DataSource = new List<string>(new string[] { "5", "6", "7", "8" });
            comboBoxStopBits.DataSource = new List<string>(new string[] { "0", "1", "1.5", "2" });
            comboBoxParity.DataSource = new List<string>(new string[] { "none", "odd", "even", "mark", "space" });

            // These defaults stay in place for any value that SetConfigText cannot match.
            comboBoxProtocol.SelectedIndex = 0;
            numericCamId.Value = numericCamId.Minimum;
            comboBoxBaudRate.SelectedIndex = comboBoxBaudRate.Items.IndexOf("9600");
            comboBoxDataBits.SelectedIndex = comboBoxDataBits.Items.IndexOf("8");
            comboBoxStopBits.SelectedIndex = comboBoxStopBits.Items.IndexOf("1");
            comboBoxParity.SelectedIndex = comboBoxParity.Items.IndexOf("none");
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        /// <summary>
        /// Splits the text on '\n'. Each line is split at its first '='; the value is the first
        /// whitespace-delimited token after it, and the rest becomes the comment. For example,
        /// "baudrate=9600 # fast" gives key "baudrate", value "9600" and comment "# fast", while
        /// "end" with no '=' becomes a name-only entry.
        /// </summary>
        public void SetConfigText(string text)
        {
            _headers = new List<string>();
            _sectionEntries = new List<KeyValuePair<string, List<Entry>>>();

            var lines = new List<string>(text.Split('\n'));
            // Stays null until the first "interface=" line, so everything before it is treated as
            // header text.
            string currentSection = null;
            List<Entry> currentEntries = null;
            // defaults
            string enabled = String.Empty;
            string protocol = String.Empty;
            string protocol_232 = String.Empty;
            string camid = String.Empty;
            string camid_232 = String.Empty;
            string baudrate = String.Empty;
            string baudrate_232 = String.Empty;
            string databit = String.Empty;
            string databit_232 = String.Empty;
            string stopbit = String.Empty;
            string stopbit_232 = String.Empty;
            string parity = String.Empty;
            string parity_232 = String.Empty;
            // Records which sections exist, so that only the missing ones get a default section
            // appended.
            bool rs485_seen = false;
            bool rs232_seen = false;
            for (int i = 0; i < lines.Count; i++)
            {
                var pair = lines[i].Split(new char[] { '=' }, 2);
                var key = pair[0].Trim();
                var value = string.Empty;
                var comment = string.Empty;
                var isNameOnly = true;
                if (pair.Length > 1)
                {
                    isNameOnly = false;
                    // A null separator array splits on whitespace, and the count of 2 keeps
                    // everything after the first token together as the comment.
                    var valueWithComment = pair[1].Split(null as char[], 2);
                    value = valueWithComment[0].Trim();
                    if (valueWithComment.Length > 1)
                    {
                        comment = valueWithComment[1].Trim();
                    }
                }
                // An interface line closes the previous section and opens a new one. Section names
                // are compared case-insensitively here, but the name is stored exactly as written.
                if (String.Compare(key, "interface", true) == 0)
                {
                    if (currentSection != null)
                    {
                        _sectionEntries.Add(new KeyValuePair<string, List<Entry>>(currentSection, currentEntries));
                    }
                    currentSection = value;
                    currentEntries = new List<Entry>();
                    if (String.Compare(currentSection, "rs485", true) == 0)
                    {
                        rs485_seen = true;
                    }
                    if (String.Compare(currentSection, "rs232", true) == 0)
                    {
                        rs232_seen = true;
                    }
                    continue;
                }
                // Header lines are stored untrimmed, so they are written back exactly as received.
                if (currentSection == null)
                {
                    _headers.Add(lines[i]);
                    continue;
                }
                // Only the rs485 section supplies "enabled"; an "enabled" key under rs232 is kept
                // as an entry but never read into the controls.
                if (String.Compare(currentSection, "rs485", true) == 0)
                {
                    if (String.Compare(key, "enabled", true) == 0)
                    {
                        enabled = value;
                    }
                    else if (String.Compare(key, "protocol", true) == 0)
                    {
                        protocol = value;
                    }
                    else if (String.Compare(key, "cam_id", true) == 0)
                    {
                        camid = value;
                    }
                    else if (String.Compare(key, "baudrate", true) == 0)
                    {
                        baudrate = value;
                    }
                    else if (String.Compare(key, "databit", true) == 0)
                    {
                        databit = value;
                    }
                    else if (String.Compare(key, "stopbit", true) == 0)
                    {
                        stopbit = value;
                    }
                    else if (String.Compare(key, "parity", true) == 0)
                    {
                        parity = value;
                    }
                }
                else if (String.Compare(currentSection, "rs232", true) == 0)
                {
                    if (String.Compare(key, "protocol", true) == 0)
                    {
                        protocol_232 = value;
                    }
                    else if (String.Compare(key, "cam_id", true) == 0)
                    {
                        camid_232 = value;
                    }
                    else if (String.Compare(key, "baudrate", true) == 0)
                    {
                        baudrate_232 = value;
                    }
                    else if (String.Compare(key, "databit", true) == 0)
                    {
                        databit_232 = value;
                    }
                    else if (String.Compare(key, "stopbit", true) == 0)
                    {
                        stopbit_232 = value;
                    }
                    else if (String.Compare(key, "parity", true) == 0)
                    {
                        parity_232 = value;
                    }
                }
                // Every line inside a section becomes an entry in order, including unknown keys,
                // blank lines and "end", so a round trip preserves them.
                currentEntries.Add(new Entry(key, value, comment, isNameOnly));
            }

            // The last section has no following interface line to close it, so it is added here.
            if (currentSection != null)
            {
                _sectionEntries.Add(new KeyValuePair<string, List<Entry>>(currentSection, currentEntries));
            }

            // Missing sections are appended with defaults so that buttonUpdate_Click always has a
            // section to write into. The trailing empty entry produces a blank line after "end".
            if (!rs485_seen)
            {
                _sectionEntries.Add(new KeyValuePair<string, List<Entry>>("rs485", new List<Entry>() {
                    new Entry("enabled", "1", "# 0= rs232   1= rs485"),
                    new Entry("protocol", String.Empty),
                    new Entry("cam_id", "1"),
                    new Entry("baudrate", "9600"),
                    new Entry("databit", "8"),
                    new Entry("stopbit", "1"),
                    new Entry("parity", "none"),
                    new Entry("end"),
                    new Entry(String.Empty)
                }));
            }

            if (!rs232_seen)
            {
                _sectionEntries.Add(new KeyValuePair<string, List<Entry>>("rs232", new List<Entry>() {
                    new Entry("protocol", String.Empty),
                    new Entry("cam_id", "1"),
                    new Entry("baudrate", "9600"),
                    new Entry("databit", "8"),
                    new Entry("stopbit", "1"),
                    new Entry("parity", "none"),
                    new Entry("end"),
                    new Entry(String.Empty)
                }));
            }


            // A failed parse leaves 0, which selects rs232. Any nonzero value reads the rs485
            // fields, but only 0 or 1 changes the interface list; for example, "enabled=2" reads
            // rs485 values and leaves the interface selection as it was.
            int intEnabled = 0;
            int.TryParse(enabled, out intEnabled);
            if (intEnabled >= 0 && intEnabled < comboBoxInterface.Items.Count)
            {
                comboBoxInterface.SelectedIndex = intEnabled;
            }
            // The protocol match is exact and case-sensitive. As a fallback, "pelco-d" has its
            // dash removed to become "pelcod", which matches. "Pelco-D" becomes "PelcoD", which
            // still fails, so the selection is left unchanged.
            string selectedProtocol = intEnabled == 0 ? protocol_232 : protocol;
            if (((List<NameValuePair>)comboBoxProtocol.DataSource).Exists(obj => obj.Value == selectedProtocol))
            {
                comboBoxProtocol.SelectedValue = selectedProtocol;
            }
            else if (selectedProtocol.StartsWith("pelco-", StringComparison.InvariantCultureIgnoreCase))
            {
                string removeDash = selectedProtocol.Replace("-", String.Empty);
                if (((List<NameValuePair>)comboBoxProtocol.DataSource).Exists(obj => obj.Value == removeDash))
                {
                    comboBoxProtocol.SelectedValue = removeDash;
                }
            }
            // The parsed id is clamped to the control's range, which the designer sets to 1
            // through 255; for example, 300 becomes 255 and 0 becomes 1.
            int intCamId = 0;
            if (int.TryParse((intEnabled == 0 ? camid_232 : camid), out intCamId))
            {
                numericCamId.Value = Math.Max(numericCamId.Minimum, Math.Min(numericCamId.Maximum, intCamId));
            }
            // IndexOf returns -1 for a value missing from the list, such as "9601", and the
            // default chosen in OnLoad is then kept.
            int indexBaudRate = comboBoxBaudRate.Items.IndexOf(intEnabled == 0 ? baudrate_232 : baudrate);
            if (indexBaudRate != -1)
            {
                comboBoxBaudRate.SelectedIndex = indexBaudRate;
            }
            int indexDataBits = comboBoxDataBits.Items.IndexOf(intEnabled == 0 ? databit_232 : databit);
            if (indexDataBits != -1)
            {
                comboBoxDataBits.SelectedIndex = indexDataBits;
            }
            int indexStopBits = comboBoxStopBits.Items.IndexOf(intEnabled == 0 ? stopbit_232 : stopbit);
            if (indexStopBits != -1)
            {
                comboBoxStopBits.SelectedIndex = indexStopBits;
            }
            int indexParityBits = comboBoxParity.Items.IndexOf(intEnabled == 0 ? parity_232 : parity);
            if (indexParityBits != -1)
            {
                comboBoxParity.SelectedIndex = indexParityBits;
            }

            // Parsing is complete, so the controls are revealed and updates are allowed again.
            panelWait.SendToBack();
            panelWait.Visible = false;
            buttonUpdate.Enabled = true;
        }

        public void NotifyAndClose(string messageText)
        {
            NotifyAndClose(messageText, string.Empty);
        }

        /// <summary>
        /// BeginInvoke posts the call to the form's UI thread and returns at once, so this can be
        /// called from a thread other than the UI thread.
        /// </summary>
        public void NotifyAndClose(string messageText, string messageCaption)
        {
            this.BeginInvoke(new OnNotifyAndCloseDelegate(OnNotifyAndClose), messageText, messageCaption);
        }

        /// <summary>
        /// If a message box is already open, the notification is dropped. Otherwise, after the user
        /// closes the box, setting DialogResult to Abort closes the modal form.
        /// </summary>
        private void OnNotifyAndClose(string messageText, string messageCaption)
        {
            if (!_dialogShow)
            {
                _dialogShow = true;
                MyMessageBoxForm.Show(this, messageText, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.Abort;
                _dialogShow = false;
            }
        }

        private delegate void OnNotifyAndCloseDelegate(string messageText, string messageCaption);

        /// <summary>
        /// "enabled" is always written into the rs485 section, while the serial settings go only
        /// into the section of the selected interface, so the other interface keeps its stored
        /// values. Every section whose key matches is updated.
        /// </summary>
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            foreach (var obj in _sectionEntries)
            {
                if (String.Compare(obj.Key, "rs485", true) == 0)
                {
                    AddOrUpdateKeyValue(obj.Value, "enabled", comboBoxInterface.SelectedIndex.ToString(), "# 0= rs232   1= rs485");
                }

                if (0 == comboBoxInterface.SelectedIndex)
                {
                    if (String.Compare(obj.Key, "rs232", true) == 0)
                    {
                        // For the string-list combos, SelectedValue is the item string itself; for
                        // the protocol combo it is the NameValuePair value.
                        AddOrUpdateKeyValue(obj.Value, "protocol", comboBoxProtocol.SelectedValue.ToString());
                        AddOrUpdateKeyValue(obj.Value, "cam_id", ((int)numericCamId.Value).ToString());
                        AddOrUpdateKeyValue(obj.Value, "baudrate", comboBoxBaudRate.SelectedValue.ToString());
                        AddOrUpdateKeyValue(obj.Value, "databit", comboBoxDataBits.SelectedValue.ToString());
                        AddOrUpdateKeyValue(obj.Value, "stopbit", comboBoxStopBits.SelectedValue.ToString());
                        AddOrUpdateKeyValue(obj.Value, "parity", comboBoxParity.SelectedValue.ToString());
                    }

                }
                else if (1 == comboBoxInterface.SelectedIndex)
                {
                    if (String.Compare(obj.Key, "rs485", true) == 0)
                    {
                        AddOrUpdateKeyValue(obj.Value, "protocol", comboBoxProtocol.SelectedValue.ToString());
                        AddOrUpdateKeyValue(obj.Value, "cam_id", ((int)numericCamId.Value).ToString());
                        AddOrUpdateKeyValue(obj.Value, "baudrate", comboBoxBaudRate.SelectedValue.ToString());
                        AddOrUpdateKeyValue(obj.Value, "databit", comboBoxDataBits.SelectedValue.ToString());
                        AddOrUpdateKeyValue(obj.Value, "stopbit", comboBoxStopBits.SelectedValue.ToString());
                        AddOrUpdateKeyValue(obj.Value, "parity", comboBoxParity.SelectedValue.ToString());
                    }
                }
            }

            // Build config text
            var text = new StringBuilder();
            foreach (var header in _headers)
            {
                text.AppendLine(header);
            }
            // Parsing text that ends in a newline leaves a final empty entry in the last section.
            // Removing it here stops each save-and-reload cycle from adding another blank line.
            int lastSectionIndex = _sectionEntries.Count - 1;
            if (lastSectionIndex >= 0)
            {

                int lastEntryIndex = _sectionEntries[lastSectionIndex].Value.Count - 1;
                if (lastEntryIndex >= 0)
                {
                    var lastEntry = _sectionEntries[lastSectionIndex].Value[lastEntryIndex];
                    if (string.IsNullOrEmpty(lastEntry.Name) && string.IsNullOrEmpty(lastEntry.Value) && string.IsNullOrEmpty(lastEntry.Comment))
                    {
                        _sectionEntries[lastSectionIndex].Value.RemoveAt(lastEntryIndex);
                    }
                }
            }
            // Each section is emitted as "interface=<key>" followed by its entries, in stored
            // order.
            foreach (var section in _sectionEntries)
            {
                text.Append("interface=");
                text.AppendLine(section.Key);
                foreach (var entry in section.Value)
                {
                    text.Append(entry.Name);
                    // Name-only entries are written as the name alone. Other entries are written
                    // as "name=value", with " comment" appended when one exists. A null value
                    // appends nothing, so Entry("protocol", String.Empty) writes "protocol=".
                    if (!entry.IsNameOnly)
                    {
                        text.AppendFormat("=");
                        text.Append(entry.Value);
                        if (!string.IsNullOrEmpty(entry.Comment))
                        {
                            text.AppendFormat(" ");
                            text.AppendLine(entry.Comment);
                        }
                        else
                        {
                            text.AppendLine();
                        }
                    }
                    else
                    {
                        text.AppendLine();
                    }
                }
            }

            // The text is encoded as ASCII. Only when the send succeeds is the wait panel shown
            // and the configuration requested again; the panel then stays up until SetConfigText
            // hides it.
            if (_messageSender.SendMessage(new SetConfigFileReqVB20MsgV2(_streamName, ConfigFileType.PTZ, Encoding.ASCII.GetBytes(text.ToString()))))
            {
                labelWait.Text = Properties.Resources.UpdatingPTZConfiguration_PleaseWait;
                panelWait.BringToFront();
                panelWait.Visible = true;
                buttonUpdate.Enabled = false;
                _configUpdated = true;
                _messageSender.SendMessage(new GetConfigFileReqVB20MsgV2(_streamName, ConfigFileType.PTZ));
            }
        }

        private void AddOrUpdateKeyValue(List<Entry> list, string key, string value)
        {
            AddOrUpdateKeyValue(list, key, value, string.Empty);
        }

        /// <summary>
        /// The name match is case-sensitive. A key that is not found is inserted at the top of the
        /// section, ahead of "end". An existing key also has its comment overwritten, so the
        /// three-argument overload clears one; for example, "parity=none # x" is written back as
        /// "parity=none".
        /// </summary>
        private void AddOrUpdateKeyValue(List<Entry> list, string key, string value, string comment)
        {
            int index = list.FindIndex(o => o.Name == key);
            if (index == -1)
            {
                list.Insert(0, new Entry(key, value, comment));
            }
            else
            {
                list[index].Value = value;
                list[index].Comment = comment;
            }
        }

        /// <summary>
        /// The reset question is asked only after a configuration was sent. Yes sends a remote
        /// reset, and every answer, including Cancel, still closes the form with OK.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            if (_configUpdated && !_dialogShow)
            {
                _dialogShow = true;
                if (MyMessageBoxForm.Show(this, Properties.Resources.UnitRequiresResetBeforeConfigChanges, Properties.Resources.Reset_Required, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3) == DialogResult.Yes)
                {
                    _messageSender.SendMessage(new RemoteResetVB20MsgV2(_streamName));
                }
                _dialogShow = false;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// components holds designer-created components, and it is disposed only on an explicit
        /// Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout from resources. numericCamId gets a range of 1 to 255, which the
        /// clamp in SetConfigText depends on; the combo data sources are assigned later, in OnLoad.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPTZConfig));
            this.panelWait = new Panel();
            this.labelWait = new Label();
            this.panelMain = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.labelInterface = new Label();
            this.comboBoxInterface = new ComboBox();
            this.labelProtocol = new Label();
            this.label5 = new Label();
            this.comboBoxStopBits = new ComboBox();
            this.label3 = new Label();
            this.comboBoxBaudRate = new ComboBox();
            this.label4 = new Label();
            this.comboBoxProtocol = new ComboBox();
            this.labelCamId = new Label();
            this.comboBoxDataBits = new ComboBox();
            this.comboBoxParity = new ComboBox();
            this.numericCamId = new NumericUpDown();
            this.labelBaudRate = new Label();
            this.buttonUpdate = new Button();
            this.buttonClose = new Button();
            this.panelWait.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.numericCamId)).BeginInit();
            this.SuspendLayout();
            //
            // panelWait
            //
            this.panelWait.BackColor = SystemColors.Window;
            this.panelWait.Controls.Add(this.labelWait);
            resources.ApplyResources(this.panelWait, "panelWait");
            this.panelWait.Name = "panelWait";
            //
            // labelWait
            //
            resources.ApplyResources(this.labelWait, "labelWait");
            this.labelWait.BackColor = SystemColors.Window;
            this.labelWait.Name = "labelWait";
            //
            // panelMain
            //
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Controls.Add(this.tableLayoutPanel1);
            this.panelMain.Name = "panelMain";
            //
            // tableLayoutPanel1
            //
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelInterface, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxInterface, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelProtocol, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxStopBits, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxBaudRate, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxProtocol, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelCamId, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxDataBits, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxParity, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.numericCamId, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelBaudRate, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            //
            // labelInterface
            //
            resources.ApplyResources(this.labelInterface, "labelInterface");
            this.labelInterface.Name = "labelInterface";
            //
            // comboBoxInterface
            //
            this.comboBoxInterface.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxInterface.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxInterface, "comboBoxInterface");
            this.comboBoxInterface.Name = "comboBoxInterface";
            //
            // labelProtocol
            //
            resources.ApplyResources(this.labelProtocol, "labelProtocol");
            this.labelProtocol.Name = "labelProtocol";
            //
            // label5
            //
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            //
            // comboBoxStopBits
            //
            this.comboBoxStopBits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxStopBits.FormattingEnabled = true;
            this.comboBoxStopBits.Items.AddRange(new object[] {
            resources.GetString("comboBoxStopBits.Items"),
            resources.GetString("comboBoxStopBits.Items1"),
            resources.GetString("comboBoxStopBits.Items2"),
            resources.GetString("comboBoxStopBits.Items3"),
            resources.GetString("comboBoxStopBits.Items4"),
            resources.GetString("comboBoxStopBits.Items5"),
            resources.GetString("comboBoxStopBits.Items6"),
            resources.GetString("comboBoxStopBits.Items7"),
            resources.GetString("comboBoxStopBits.Items8"),
            resources.GetString("comboBoxStopBits.Items9"),
            resources.GetString("comboBoxStopBits.Items10"),
            resources.GetString("comboBoxStopBits.Items11"),
            resources.GetString("comboBoxStopBits.Items12"),
            resources.GetString("comboBoxStopBits.Items13"),
            resources.GetString("comboBoxStopBits.Items14"),
            resources.GetString("comboBoxStopBits.Items15")});
            resources.ApplyResources(this.comboBoxStopBits, "comboBoxStopBits");
            this.comboBoxStopBits.Name = "comboBoxStopBits";
            //
            // label3
            //
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            //
            // comboBoxBaudRate
            //
            this.comboBoxBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxBaudRate.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxBaudRate, "comboBoxBaudRate");
            this.comboBoxBaudRate.Name = "comboBoxBaudRate";
            //
            // label4
            //
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            //
            // comboBoxProtocol
            //
            this.comboBoxProtocol.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxProtocol.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxProtocol, "comboBoxProtocol");
            this.comboBoxProtocol.Name = "comboBoxProtocol";
            //
            // labelCamId
            //
            resources.ApplyResources(this.labelCamId, "labelCamId");
            this.labelCamId.Name = "labelCamId";
            //
            // comboBoxDataBits
            //
            this.comboBoxDataBits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDataBits.FormattingEnabled = true;
            this.comboBoxDataBits.Items.AddRange(new object[] {
            resources.GetString("comboBoxDataBits.Items"),
            resources.GetString("comboBoxDataBits.Items1"),
            resources.GetString("comboBoxDataBits.Items2"),
            resources.GetString("comboBoxDataBits.Items3"),
            resources.GetString("comboBoxDataBits.Items4"),
            resources.GetString("comboBoxDataBits.Items5"),
            resources.GetString("comboBoxDataBits.Items6"),
            resources.GetString("comboBoxDataBits.Items7"),
            resources.GetString("comboBoxDataBits.Items8"),
            resources.GetString("comboBoxDataBits.Items9"),
            resources.GetString("comboBoxDataBits.Items10"),
            resources.GetString("comboBoxDataBits.Items11"),
            resources.GetString("comboBoxDataBits.Items12"),
            resources.GetString("comboBoxDataBits.Items13"),
            resources.GetString("comboBoxDataBits.Items14"),
            resources.GetString("comboBoxDataBits.Items15")});
            resources.ApplyResources(this.comboBoxDataBits, "comboBoxDataBits");
            this.comboBoxDataBits.Name = "comboBoxDataBits";
            //
            // comboBoxParity
            //
            this.comboBoxParity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxParity.FormattingEnabled = true;
            this.comboBoxParity.Items.AddRange(new object[] {
            resources.GetString("comboBoxParity.Items"),
            resources.GetString("comboBoxParity.Items1"),
            resources.GetString("comboBoxParity.Items2"),
            resources.GetString("comboBoxParity.Items3"),
            resources.GetString("comboBoxParity.Items4"),
            resources.GetString("comboBoxParity.Items5"),
            resources.GetString("comboBoxParity.Items6"),
            resources.GetString("comboBoxParity.Items7"),
            resources.GetString("comboBoxParity.Items8"),
            resources.GetString("comboBoxParity.Items9"),
            resources.GetString("comboBoxParity.Items10"),
            resources.GetString("comboBoxParity.Items11"),
            resources.GetString("comboBoxParity.Items12"),
            resources.GetString("comboBoxParity.Items13"),
            resources.GetString("comboBoxParity.Items14"),
            resources.GetString("comboBoxParity.Items15")});
            resources.ApplyResources(this.comboBoxParity, "comboBoxParity");
            this.comboBoxParity.Name = "comboBoxParity";
            //
            // numericCamId
            //
            resources.ApplyResources(this.numericCamId, "numericCamId");
            this.numericCamId.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericCamId.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericCamId.Name = "numericCamId";
            this.numericCamId.Value = new decimal(new int[] { 1, 0, 0, 0 });
            //
            // labelBaudRate
            //
            resources.ApplyResources(this.labelBaudRate, "labelBaudRate");
            this.labelBaudRate.Name = "labelBaudRate";
            //
            // buttonUpdate
            //
            resources.ApplyResources(this.buttonUpdate, "buttonUpdate");
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new EventHandler(this.buttonUpdate_Click);
            //
            // buttonClose
            //
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            //
            // FormPTZConfig
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelWait);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPTZConfig";
            this.panelWait.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.numericCamId)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Name is what the combo box shows, and Value is what SelectedValue returns and what is
        /// written to the file.
        /// </summary>
        private class NameValuePair
        {
            public NameValuePair(string name, string value)
            {
                Name = name;
                Value = value;
            }

            public string Name { get; private set; }
            public string Value { get; private set; }
        }

        /// <summary>
        /// One line inside a section. A name-only entry is written without '='. The one-argument
        /// constructor creates such an entry with a null value; the other short constructors create
        /// key=value entries.
        /// </summary>
        internal class Entry
        {
            public Entry(string name) : this(name, null, null, true)
            {
            }

            public Entry(string name, string value) : this(name, value, null, false)
            {
            }

            public Entry(string name, string value, string comment) : this(name, value, comment, false)
            {
            }

            public Entry(string name, string value, string comment, bool isNameOnly)
            {
                IsNameOnly = isNameOnly;
                Name = name;
                Value = value;
                Comment = comment;
            }

            public bool IsNameOnly { get; set; }
            public string Name { get; set; }
            public string Value { get; set; }
            public string Comment { get; set; }
        }
    }
}
