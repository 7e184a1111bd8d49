/*
 * Shows up to 32 camera inputs as table rows and reports user clicks on them as events. Each row
 * has a radio button to choose the active input, a name label and a read-only record switch.
 * LoadUI builds all 32 rows once, hidden, from the constructor. SetInputData later fills and shows
 * the rows from two Id-ordered arrays that MergeLists pairs by Id. Each row's controls carry the
 * input Id in their Tag, which the click handlers read back to raise InputSelectedEvent or
 * InputRecordEvent. SetInputData detaches those handlers while it syncs checked states, so only
 * user actions produce events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.Common.VB20;

namespace V264Player
{
    /// <summary>
    /// No row or header is visible until SetInputData has been called with data that differs from
    /// the previous call.
    /// </summary>
    public class InputControl2 : UserControl
    {
        /// <summary>
        /// Carries the Id of the input whose radio button became checked, read from that button's
        /// Tag.
        /// </summary>
        public class InputSelectedEventArgs : EventArgs
        {
            public InputSelectedEventArgs(byte inputId)
            {
                this.InputId = inputId;
            }

            public byte InputId { get; private set; }
        }

        /// <summary>
        /// Carries the input Id and the requested recording state. On is the opposite of the
        /// switch's state at the moment of the click, so On true asks to start recording.
        /// </summary>
        public class InputRecordEventArgs : EventArgs
        {
            public InputRecordEventArgs(byte inputId, bool on)
            {
                this.InputId = inputId;
                this.On = on;
            }

            public byte InputId { get; private set; }
            public bool On { get; private set; }
        }

        /// <summary>
        /// Both events start with an empty handler, so raising them never meets null even when
        /// nobody has subscribed.
        /// </summary>
        public event EventHandler<InputSelectedEventArgs> InputSelectedEvent = delegate { };
        public event EventHandler<InputRecordEventArgs> InputRecordEvent = delegate { };

        private Label _header1;
        private Label _header2;
        /// <summary>
        /// Fixed number of input rows; merged entries past the 32nd are never displayed.
        /// </summary>
        private const int MAX_CHANNELS = 32;
        private TableLayoutPanel tableLayout;
        /// <summary>
        /// These three lists are indexed in parallel: index n holds the controls of table row n +
        /// 1.
        /// </summary>
        private List<RadioButton> _radioButtons = new List<RadioButton>();
        private List<Label> _labels = new List<Label>();
        private List<Controls.ToggleSwitch.ToggleSwitch> _recordToggleSwitches = new List<Controls.ToggleSwitch.ToggleSwitch>();
        private List<Panel> _panels = new List<Panel>();
        private IContainer components;
        /// <summary>
        /// The last arrays passed to SetInputData, kept to skip redundant refreshes. Because they
        /// start as empty arrays, a first call with two empty arrays returns early and leaves the
        /// control as the designer built it.
        /// </summary>
        private ChannelStatus[] _channelStatusList = new ChannelStatus[0];
        private Controls.StreamInput[] _streamInputs = new Controls.StreamInput[0];
        private Label labelUnavailable;
        private ToolTip toolTip;

        /// <summary>
        /// One merged row for an input known from the recording status list, from the stream
        /// inputs, or from both with the same Id.
        /// </summary>
        private class MyChannelStatus
        {
            public MyChannelStatus(ChannelStatus channelStatus)
                : this(channelStatus, null)
            {
            }

            public MyChannelStatus(Controls.StreamInput streamInput)
                : this(null, streamInput)
            {
            }

            /// <summary>
            /// A row is selectable only when a stream input backs it, and it is selected only when
            /// that stream input says so. When channelStatus is null, streamInput must not be; if
            /// both are null, reading streamInput.Id throws NullReferenceException.
            /// </summary>
            public MyChannelStatus(ChannelStatus channelStatus, Controls.StreamInput streamInput)
            {
                if (channelStatus != null)
                {
                    this.Id = channelStatus.Id;
                    this.Name = channelStatus.Name;
                    this.ChannelRecordingStatus = channelStatus.ChannelRecordingStatus;
                    this.Selectable = streamInput != null;
                    this.Selected = streamInput != null && streamInput.Selected;
                }
                else
                {
                    this.Id = (byte)streamInput.Id;
                    this.Name = streamInput.Name;
                    this.ChannelRecordingStatus = (ChannelRecordingStatus)255; //special value that indicates the camera is unrecordable
                    this.Selectable = true;
                    this.Selected = streamInput.Selected;
                }
            }

            public byte Id { get; private set; }
            public string Name { get; private set; }
            public ChannelRecordingStatus ChannelRecordingStatus { get; private set; }
            public bool Selectable { get; private set; }
            public bool Selected { get; private set; }
        }

        public InputControl2()
        {
            this.InitializeComponent();
            this.LoadUI();
        }

        /// <summary>
        /// Builds every control once, so later updates only change visibility, text and state. Tab
        /// indexes run through all radio buttons, then all labels, then all switches: the two
        /// headers take 0 and 1, row 1 gets 2, 34 and 66, and row 32 gets 33, 65 and 97.
        /// </summary>
        private void LoadUI()
        {
            int i = 0;

            this.tableLayout = new TableLayoutPanel();
            this.tableLayout.SuspendLayout();
            this.tableLayout.ColumnCount = 4;
            //radio buttons
            this.tableLayout.ColumnStyles.Add(new ColumnStyle());
            //labels
            this.tableLayout.ColumnStyles.Add(new ColumnStyle());
            //record buttons
            this.tableLayout.ColumnStyles.Add(new ColumnStyle());
            //panel 
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            this.tableLayout.Location = new System.Drawing.Point(0, 0);
            this.tableLayout.AutoSize = true;

            // Row 0 holds the headers, rows 1 to 32 the inputs, and the last row absorbs any
            // leftover height.
            this.tableLayout.RowCount = MAX_CHANNELS + 2;
            //1 header
            this.tableLayout.RowStyles.Add(new RowStyle());
            _header1 = new Label();
            _header1.Anchor = AnchorStyles.Left;
            _header1.AutoSize = true;
            _header1.Font = new Font(_header1.Font, FontStyle.Underline);
            _header1.Padding = new Padding(_header1.Padding.Left, _header1.Padding.Top, _header1.Padding.Right, _header1.Padding.Bottom + 10);
            _header1.TabIndex = i++;
            _header1.Text = Properties.Resources.Camera_Select;
            _header1.Visible = false;
            this.tableLayout.Controls.Add(_header1, 0, 0);
            // The first header spans the radio and label columns; the second sits over the switch
            // column.
            this.tableLayout.SetColumnSpan(_header1, 2);
            _header2 = new Label();
            _header2.Anchor = AnchorStyles.None;
            _header2.AutoSize = true;
            _header2.Font = new Font(_header2.Font, FontStyle.Underline);
            _header2.Padding = new Padding(_header2.Padding.Left, _header2.Padding.Top, _header2.Padding.Right, _header2.Padding.Bottom + 10);
            _header2.TabIndex = i++;
            _header2.Text = Properties.Resources.Recording_Status;
            _header2.Visible = false;
            this.tableLayout.Controls.Add(_header2, 2, 0);


            for (int t = 1; t <= InputControl2.MAX_CHANNELS; t++)
            {
                this.tableLayout.RowStyles.Add(new RowStyle());

                RadioButton b = new RadioButton();
                b.Anchor = AnchorStyles.None;
                b.CheckAlign = ContentAlignment.MiddleCenter;
                b.Size = new Size(21, 21);
                b.TabIndex = i + (t - 1);
                b.TabStop = false;
                b.UseVisualStyleBackColor = true;
                b.Visible = false;
                b.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
                this.tableLayout.Controls.Add(b, 0, t);
                _radioButtons.Add(b);

                Label l = new Label();
                l.Anchor = AnchorStyles.Left;
                l.AutoSize = true;
                l.TabIndex = i + (t - 1) + MAX_CHANNELS;
                l.TextAlign = ContentAlignment.MiddleLeft;
                l.Visible = false;
                l.Padding = new Padding(l.Padding.Left, l.Padding.Top + 5, l.Padding.Right + 20, l.Padding.Bottom + 5);
                // Clicking a name selects its row the same way its radio button does.
                l.Click += new System.EventHandler(this.Label_Click);
                this.tableLayout.Controls.Add(l, 1, t);
                _labels.Add(l);


                Controls.ToggleSwitch.ToggleSwitch ts = new Controls.ToggleSwitch.ToggleSwitch();
                // AllowUserChange is off; the switch's shown state is set only by SetInputData
                // from the reported recording status.
                ts.AllowUserChange = false;
                ts.Anchor = AnchorStyles.None;
                ts.OffForeColor = Color.White;
                ts.OffText = Properties.Resources.Off;
                ts.OnForeColor = Color.White;
                ts.OnText = Properties.Resources.On;
                ts.Size = new Size(60, 21);
                ts.Style = V264Player.Controls.ToggleSwitch.ToggleSwitch.ToggleSwitchStyle.Carbon;
                ts.TabIndex = i + (t - 1) + (MAX_CHANNELS * 2);
                ts.UseAnimation = false;
                ts.Visible = false;
                Controls.ToggleSwitch.Renderers.ToggleSwitchCarbonRenderer r = new Controls.ToggleSwitch.Renderers.ToggleSwitchCarbonRenderer();
                r.LeftSideBackColor1 = Color.FromArgb(255, 255, 0, 0);
                r.LeftSideBackColor2 = Color.FromArgb(255, 255, 15, 15);
                r.RightSideBackColor1 = Color.FromArgb(255, 108, 108, 108);
                r.RightSideBackColor2 = Color.FromArgb(255, 163, 163, 163);
                ts.SetRenderer(r);
                ts.Click += new EventHandler(ToggleSwitch_Click);
                this.tableLayout.Controls.Add(ts, 2, t);
                _recordToggleSwitches.Add(ts);
            }

            //bottom padding
            this.tableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

            this.Controls.Add(this.tableLayout);
            this.tableLayout.ResumeLayout(true);
        }

        /// <summary>
        /// Rebuilds the visible rows from the two arrays, which MergeLists expects sorted by
        /// ascending Id. If the same array instances, or arrays with equal elements, are passed
        /// again, the method returns at once, so an array changed in place and passed again is not
        /// redrawn. Layout is suspended while the 32 rows are updated and resumed before the table
        /// or the unavailable label is shown.
        /// </summary>
        public void SetInputData(ChannelStatus[] channelStatusList, Controls.StreamInput[] streamInputs)
        {
            if (this.ArraysEqual(_channelStatusList, channelStatusList) && this.ArraysEqual(_streamInputs, streamInputs))
                return;
            _channelStatusList = channelStatusList;
            _streamInputs = streamInputs;

            this.tableLayout.SuspendLayout();

            List<MyChannelStatus> lcs = this.MergeLists(channelStatusList, streamInputs);

            bool atLeastOneChannel = false;
            bool atLeastOneSelectableChannel = false;
            bool atLeastOneRecordingChannel = false;
            for (int i = 0; i < InputControl2.MAX_CHANNELS; i++)
            {
                // A row is hidden when it has no merged entry, or when the entry is neither
                // selectable nor recordable.
                if (i >= lcs.Count || (!lcs[i].Selectable && lcs[i].ChannelRecordingStatus == (ChannelRecordingStatus)255))
                {
                    RadioButton rbutton = _radioButtons[i];
                    _labels[i].Visible = _recordToggleSwitches[i].Visible = rbutton.Visible = false;
                }
                else
                {
                    if (!atLeastOneChannel)
                        atLeastOneChannel = true;

                    if (!atLeastOneSelectableChannel)
                        atLeastOneSelectableChannel = lcs[i].Selectable;

                    RadioButton rb = _radioButtons[i];
                    // The Tag carries the input Id, which the click handlers cast back to byte.
                    rb.Tag = lcs[i].Id;
                    rb.Visible = lcs[i].Selectable;
                    if (rb.Checked != lcs[i].Selected)
                    {
                        // The handler is detached so that a selection coming from the data is not
                        // echoed back as InputSelectedEvent. This only runs when the checked state
                        // actually differs.
                        rb.CheckedChanged -= new System.EventHandler(this.RadioButton_CheckedChanged);
                        rb.Checked = lcs[i].Selected;
                        rb.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
                    }
                    // The checked row gets an empty tooltip; every other row invites switching to
                    // its camera.
                    this.toolTip.SetToolTip(_radioButtons[i], (_radioButtons[i].Checked ? string.Empty : Properties.Resources.Switch_to_this_camera));

                    Label l = _labels[i];
                    l.Tag = lcs[i].Id;
                    l.Visible = lcs[i].Selectable || lcs[i].ChannelRecordingStatus != (ChannelRecordingStatus)255;
                    l.Text = lcs[i].Name;

                    Controls.ToggleSwitch.ToggleSwitch ts = _recordToggleSwitches[i];
                    ts.Tag = lcs[i].Id;
                    this.toolTip.SetToolTip(_recordToggleSwitches[i], Properties.Resources.Toggle_camera_recording);

                    // Stopped shows the switch off, Recording shows it on, and the unrecordable
                    // marker hides it. Any other status leaves the switch as the previous update
                    // left it.
                    switch (lcs[i].ChannelRecordingStatus)
                    {
                        case ChannelRecordingStatus.Stopped:
                            if (!atLeastOneRecordingChannel)
                                atLeastOneRecordingChannel = true;
                            ts.Visible = true;
                            // Click is detached while Checked is set, so whatever the switch
                            // raises on that change never reaches ToggleSwitch_Click.
                            ts.Click -= new System.EventHandler(this.ToggleSwitch_Click);
                            ts.Checked = false;
                            ts.Click += new System.EventHandler(this.ToggleSwitch_Click);
                            break;
                        case ChannelRecordingStatus.Recording:
                            if (!atLeastOneRecordingChannel)
                                atLeastOneRecordingChannel = true;
                            ts.Visible = true;
                            ts.Click -= new System.EventHandler(this.ToggleSwitch_Click);
                            ts.Checked = true;
                            ts.Click += new System.EventHandler(this.ToggleSwitch_Click);
                            break;
                        case (ChannelRecordingStatus)255: //unrecordable camera
                            ts.Visible = false;
                            break;
                    }
                }
            }

            // Each header appears only if at least one row uses its column.
            _header1.Visible = atLeastOneSelectableChannel;
            _header2.Visible = atLeastOneRecordingChannel;
            this.tableLayout.ResumeLayout(true);

            // With no displayable row, the whole table is hidden and the unavailable label is
            // shown instead.
            this.tableLayout.Visible = atLeastOneChannel;
            this.labelUnavailable.Visible = !atLeastOneChannel;
        }

        /// <summary>
        /// Reports the opposite of the switch's current state: a switch showing Recording (checked)
        /// yields On false, a request to stop. The Tag cast relies on SetInputData, which sets the
        /// Tag on every switch it makes visible.
        /// </summary>
        private void ToggleSwitch_Click(object sender, EventArgs e)
        {
            Controls.ToggleSwitch.ToggleSwitch ts = sender as Controls.ToggleSwitch.ToggleSwitch;

            if (ts != null)
                this.OnInputRecord((byte)ts.Tag, !ts.Checked);
        }

        /// <summary>
        /// Maps the clicked label to the radio button at the same list index and checks it if that
        /// row is selectable; the resulting CheckedChanged raises InputSelectedEvent. Clicking the
        /// label of the row that is already checked changes nothing and raises no event.
        /// </summary>
        private void Label_Click(object sender, EventArgs e)
        {
            Label l = sender as Label;
            if (l != null)
            {
                int index = _labels.IndexOf(l);
                if (index != -1 & index < _radioButtons.Count)
                {
                    RadioButton rb = _radioButtons[index];
                    if (rb.Visible)
                        rb.Checked = true;
                }
            }
        }

        /// <summary>
        /// Checking one radio button unchecks the previously checked one in the same table, and
        /// both raise CheckedChanged; only the newly checked one is reported.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null && rb.Checked)
                this.OnInputSelected((byte)rb.Tag);
        }

        protected void OnInputSelected(byte inputId)
        {
            if (this.InputSelectedEvent != null)
            {
                this.InputSelectedEvent(this, new InputSelectedEventArgs(inputId));
            }
        }

        protected void OnInputRecord(byte inputId, bool on)
        {
            if (this.InputRecordEvent != null)
            {
                this.InputRecordEvent(this, new InputRecordEventArgs(inputId, on));
            }
        }

        /// <summary>
        /// Merges the two arrays by Id in a single pass, like the merge step of a merge sort, so
        /// both must be sorted ascending for equal Ids to pair up. A null array counts as empty.
        /// Example: status Ids 1, 3 and stream Ids 2, 3 give rows 1 (status only), 2 (stream only)
        /// and 3 (both).
        /// </summary>
        private List<MyChannelStatus> MergeLists(ChannelStatus[] channelStatusList, Controls.StreamInput[] streamInputs)
        {
            List<MyChannelStatus> list = new List<MyChannelStatus>();

            int iIndex = 0;
            bool outer = false;
            if (channelStatusList != null)
            {
                for (int i = 0; i < channelStatusList.Length; i++)
                {
                    outer = false;
                    if (streamInputs != null)
                    {
                        // The body runs at most once per pass because every branch ends at the
                        // break; it acts as an if that also checks whether streams remain.
                        while (iIndex < streamInputs.Length)
                        {
                            if (channelStatusList[i].Id < streamInputs[iIndex].Id)
                            {
                                list.Add(new MyChannelStatus(channelStatusList[i]));
                            }
                            else if (channelStatusList[i].Id > streamInputs[iIndex].Id)
                            {
                                // A stream with a smaller Id is added alone, and i is stepped back
                                // so the same status entry is compared with the next stream.
                                // Tracing status 3 against streams 2, 3: stream 2 is added, then 3
                                // pairs with 3.
                                list.Add(new MyChannelStatus(streamInputs[iIndex]));
                                ++iIndex;
                                --i;
                            }
                            else
                            {
                                list.Add(new MyChannelStatus(channelStatusList[i], streamInputs[iIndex]));
                                ++iIndex;
                            }
                            outer = true;
                            break;
                        }
                    }
                    // Reached when the stream array is null or used up; the status entry is then
                    // added on its own.
                    if (!outer) list.Add(new MyChannelStatus(channelStatusList[i]));
                }
            }
            if (streamInputs != null)
            {
                // Streams with Ids past the last status entry are appended in their given order.
                for (; iIndex < streamInputs.Length; ++iIndex)
                {
                    list.Add(new MyChannelStatus(streamInputs[iIndex]));
                }
            }

            return list;
        }

        /// <summary>
        /// Returns true for the same instance, including both null, and false if only one is null
        /// or the lengths differ. Otherwise it compares element by element with the type's default
        /// equality comparer.
        /// </summary>
        private bool ArraysEqual<T>(T[] a1, T[] a2)
        {
            if (ReferenceEquals(a1, a2))
                return true;
            if (a1 == null || a2 == null)
                return false;
            if (a1.Length != a2.Length)
                return false;

            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < a1.Length; i++)
            {
                if (!comparer.Equals(a1[i], a2[i])) return false;
            }
            return true;
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputControl2));
            this.labelUnavailable = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // labelUnavailable
            // 
            resources.ApplyResources(this.labelUnavailable, "labelUnavailable");
            this.labelUnavailable.Name = "labelUnavailable";
            this.toolTip.SetToolTip(this.labelUnavailable, resources.GetString("labelUnavailable.ToolTip"));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelUnavailable);
            this.Name = "InputControl2";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
