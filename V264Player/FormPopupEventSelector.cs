/*
 * Shows a borderless popup that lists timeline event swatches, one row each, and hands the chosen
 * swatch back through an IPopupCallback. Assigning Swatches, and every Shown event, rebuilds the
 * rows in UpdateUIWithSwatchesReference, which also sizes the form to its content. Each row's
 * controls carry the swatch in Tag, so the shared mouse and click handlers recover it from the
 * sender alone. A clicked label, panel or colour block selects the swatch, and the play button
 * selects it and then plays it. A tooltip placed above the cursor shows event details, and a
 * polling timer hides it once the cursor leaves the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace V264Player
{
    public partial class FormPopupEventSelector : Form
    {
        /// <summary>
        /// Upper bound in pixels for the auto-sized form height; a longer list scrolls inside
        /// panelSwatchLinks.
        /// </summary>
        private const int MAX_FORM_HEIGHT = 200;
        /// <summary>
        /// Pixel size of the square play button and colour block, and the height of one text line
        /// when placing the tooltip above the cursor.
        /// </summary>
        private const int TOOLTIP_LINE_SIZE = 14;
        /// <summary>
        /// Extra vertical gap kept between the cursor and the bottom of the tooltip.
        /// </summary>
        private const int CURSOR_HEIGHT_BUFFER = 14;


        private List<EventTimeLineSwatch> _swatches = new List<EventTimeLineSwatch>();
        private IPopupCallback _callback;
        /// <summary>
        /// Polls the cursor position so the tooltip can be hidden after the cursor leaves, because
        /// moving off the form raises no MouseMove on it.
        /// </summary>
        private Timer _hideToolTipTimer = new Timer();

        public FormPopupEventSelector()
        {
            InitializeComponent();
            
            // Reuses the value 200 as a 200 ms polling interval; the timer is enabled here and
            // keeps running for the form's lifetime.
            _hideToolTipTimer.Interval = MAX_FORM_HEIGHT;
            _hideToolTipTimer.Tick += this._hideToolTipTimer_Tick;
            _hideToolTipTimer.Enabled = true;

            // Moving over empty list space outside any row hides the tooltip.
            panelSwatchLinks.MouseMove += PanelSwatchLinks_MouseMove;
        }

        private void PanelSwatchLinks_MouseMove(object sender, MouseEventArgs e)
        {
            // Empty text is the hide signal for ShowButtonOrSwatchToolTip.
            ShowButtonOrSwatchToolTip("", 0);
        }

        

        /// <summary>
        /// Setting the list rebuilds every row at once, so SetCallback must already have been
        /// called whenever the list is non-empty, because the build calls _callback for each
        /// swatch.
        /// </summary>
        public List<EventTimeLineSwatch> Swatches
        {
            get { return _swatches; }
            set
            {
                _swatches = value;
                UpdateUIWithSwatchesReference();
            }
        }
        
     
        /// <summary>
        /// Hides rather than closes, so the form and its controls stay alive for the next Show.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Discards old rows and tooltips, then builds one left-to-right row per swatch: play
        /// button, stream-name panel, colour block and event-description panel, each tagged with
        /// the swatch. Form width and height are accumulated in the same pass from measured text.
        /// </summary>
        private void UpdateUIWithSwatchesReference()
        {
            //remove all previous information.
            toolTip.RemoveAll();
            panelSwatchLinks.Controls.Clear();
            int newFormHeight = 0;
            int newFormWidth = 0;
            using (Graphics g = this.CreateGraphics())
            {
                // Layout is suspended so adding many controls does not reflow the list after each
                // one.
                panelSwatchLinks.SuspendLayout();

                for (int i = 0; i < _swatches.Count; i++)
                {
                    EventTimeLineSwatch swatch = _swatches[i];

                    FlowLayoutPanel panel = new FlowLayoutPanel();
                    panel.AutoSize = true;
                    panel.FlowDirection = FlowDirection.LeftToRight;
                    panel.Name = string.Format("flowpannel_{0}", i.ToString());
                    panel.Tag = swatch;
                    panel.MouseMove += Btn_MouseMove;

                    Button btn = new Button();
                    btn.Size = new Size(TOOLTIP_LINE_SIZE, TOOLTIP_LINE_SIZE);
                    btn.BackgroundImageLayout = ImageLayout.Stretch;
                    btn.Padding = new Padding(0);
                    btn.Margin = new Padding(0);
                    btn.FlatStyle = FlatStyle.Flat;
                    btn.FlatAppearance.BorderSize = 0;
                    btn.Tag = swatch;
                    // The callback decides per event whether play is offered; a disabled button
                    // gets no image and no click or tooltip handlers.
                    btn.Enabled = _callback.CanWePlayOrDownloadEvent(swatch.DED);
                    if (btn.Enabled)
                    {
                        btn.BackgroundImage = Properties.Resources.play;
                        btn.Click += Btn_Click;
                        btn.MouseMove += Btn_MouseMove;
                    }

                    panel.Controls.Add(btn);

                    string deviceText = string.Format("{0}", swatch.DED.StreamName);
                    Panel noteBookPanelDevice = new Panel();
                    noteBookPanelDevice.Padding = new Padding(0);
                    noteBookPanelDevice.Margin = new Padding(0);
                    Label labelDevice = new Label();
                    labelDevice.Padding = new Padding(0);
                    labelDevice.Margin = new Padding(0);
                    // Measured with the label's own font; the label gets 5 spare pixels beyond the
                    // measured width while its panel uses the exact width.
                    SizeF sizeDevice = g.MeasureString(deviceText, labelDevice.Font);
                    labelDevice.Text = deviceText;
                    labelDevice.Width = (int)sizeDevice.Width + 5;
                    labelDevice.Tag = swatch;
                    labelDevice.Click += Lnk_Click;
                    labelDevice.MouseEnter += Pannel_MouseEnter;
                    labelDevice.MouseLeave += Pannel_MouseLeave;
                    labelDevice.MouseMove += Btn_MouseMove;
                    noteBookPanelDevice.Controls.Add(labelDevice);
                    noteBookPanelDevice.Tag = swatch;
                    noteBookPanelDevice.Click += Lnk_Click;
                    noteBookPanelDevice.MouseEnter += Pannel_MouseEnter;
                    noteBookPanelDevice.MouseLeave += Pannel_MouseLeave;
                    noteBookPanelDevice.MouseMove += Btn_MouseMove;
                    noteBookPanelDevice.Size = new Size((int)sizeDevice.Width, TOOLTIP_LINE_SIZE);
                    panel.Controls.Add(noteBookPanelDevice);

                    // The device panel was just sized to 14, so the button stays 14 high and the
                    // row-height sum below uses that value.
                    btn.Height = noteBookPanelDevice.Height;

                    Panel noteBookPanelSwatch = new Panel();
                    noteBookPanelSwatch.Size = new Size(TOOLTIP_LINE_SIZE, TOOLTIP_LINE_SIZE);
                    noteBookPanelSwatch.BackColor = swatch.DefaultSwatchColour;
                    noteBookPanelSwatch.Padding = new Padding(0);
                    noteBookPanelSwatch.Margin = new Padding(0);
                    noteBookPanelSwatch.Tag = swatch;
                    noteBookPanelSwatch.Click += Lnk_Click;
                    noteBookPanelSwatch.MouseMove += Btn_MouseMove;
                    // This name marks the colour block so UpdateChildrenPannelBackground leaves
                    // its swatch colour alone when the row is highlighted.
                    noteBookPanelSwatch.Name = "swatch";
                    noteBookPanelSwatch.MouseEnter += Pannel_MouseEnter;
                    noteBookPanelSwatch.MouseLeave += Pannel_MouseLeave;
                    panel.Controls.Add(noteBookPanelSwatch);

                    string eventText = string.Format("{0}  -  {1}", swatch.DED.EventTypeDesc, swatch.DED.SourceDesc);
                    // Measured with the form font; labelEvent sizes itself, but its panel's width
                    // comes from this measurement.
                    SizeF sizeEvent = g.MeasureString(eventText, this.Font);
                    Panel noteBookPanelEventName = new Panel();
                    noteBookPanelEventName.Padding = new Padding(0);
                    noteBookPanelEventName.Margin = new Padding(0);
                    Label labelEvent = new Label();
                    labelEvent.Padding = new Padding(0);
                    labelEvent.Margin = new Padding(0);
                    labelEvent.Text = eventText;
                    labelEvent.AutoSize = true;
                    labelEvent.Tag = swatch;
                    labelEvent.Click += Lnk_Click;
                    labelEvent.MouseEnter += Pannel_MouseEnter;
                    labelEvent.MouseLeave += Pannel_MouseLeave;
                    labelEvent.MouseMove += Btn_MouseMove;
                    noteBookPanelEventName.Controls.Add(labelEvent);
                    noteBookPanelEventName.Tag = swatch;
                    noteBookPanelEventName.Click += Lnk_Click;
                    noteBookPanelEventName.MouseEnter += Pannel_MouseEnter;
                    noteBookPanelEventName.MouseLeave += Pannel_MouseLeave;
                    noteBookPanelEventName.MouseMove += Btn_MouseMove;
                    noteBookPanelEventName.Size = new Size((int)sizeEvent.Width, TOOLTIP_LINE_SIZE);
                    panel.Controls.Add(noteBookPanelEventName);

                    panelSwatchLinks.Controls.Add(panel);

                    // Each row adds the button height plus 6, that is 20 pixels; five swatches
                    // give 100.
                    newFormHeight += btn.Height + 6;

                    // Each text width is rounded up by one pixel; device 60.4 and event 150.2 give
                    // 61 + 14 + 151 = 226, and the widest row wins.
                    int controllWidth = (int)(sizeDevice.Width + 1) + noteBookPanelSwatch.Width + (int)(sizeEvent.Width + 1);
                    if (controllWidth > newFormWidth)
                    {
                        newFormWidth = controllWidth;
                    }

                }
                // Adds the button column and a 25-pixel margin to the widest row; a widest row of
                // 226 makes the form 265 wide.
                this.Width = TOOLTIP_LINE_SIZE + newFormWidth + 25;

                // Twelve rows would need 240, so the height is capped at 200 and the panel's
                // AutoScroll exposes the rest.
                if (newFormHeight > MAX_FORM_HEIGHT)
                {
                    newFormHeight = MAX_FORM_HEIGHT;
                }

                // An empty list gives 0, which is raised to the close button's height of 23 so the
                // button still fits.
                if (newFormHeight < btnClose.Height)
                {
                    newFormHeight = btnClose.Height;
                }

                this.Height = newFormHeight;

                panelSwatchLinks.ResumeLayout();

            }

            panelSwatchLinks.Focus();
        }

        /// <summary>
        /// Builds the details tooltip for the swatch under the cursor. When device time and local
        /// time differ by more than 20 minutes a leading device-time line is added, giving four
        /// lines; otherwise three. The line count sets how far above the cursor the tooltip is
        /// placed.
        /// </summary>
        private void Btn_MouseMove(object sender, MouseEventArgs e)
        {
            Control control = sender as Control;
            if (control == null)
            {
                return;
            }

            // A sender without a swatch in Tag leaves the current tooltip as it is.
            EventTimeLineSwatch swatch = control.Tag as EventTimeLineSwatch;
            if (swatch == null)
            {
                return;
            }

            string toolTipText = "";
            int lines = 0;
            //if more than 20 minutes difference show the device time
            if (Math.Abs(swatch.DED.EventTime.Subtract(swatch.DED.EventTimeInCurrentTimeZone).TotalMinutes) > 20d)
            {
                toolTipText = string.Format("{0}:  {1}\r\n", Properties.Resources.Device_Time, swatch.DED.EventTime.ToString("HH:mm:ss"));
                // The format uses arguments 1, 3, 4, 5, 6 and 7, giving local time with source,
                // then the info label with information, then the data label with data.
                toolTipText += string.Format("{1} - {3}\r\n{4}: {5}\r\n{6}: {7}", Properties.Resources.Time, swatch.DED.EventTimeInCurrentTimeZone.ToString("HH:mm:ss"), Properties.Resources.Source, swatch.DED.SourceDesc, Properties.Resources.Info_text, swatch.DED.Information, Properties.Resources.Data, swatch.DED.Data);
                lines = 4;
            }
            else
            {
                toolTipText = string.Format("{1} - {3}\r\n{4}: {5}\r\n{6}: {7}", Properties.Resources.Time, swatch.DED.EventTimeInCurrentTimeZone.ToString("HH:mm:ss"), Properties.Resources.Source, swatch.DED.SourceDesc, Properties.Resources.Info_text, swatch.DED.Information, Properties.Resources.Data, swatch.DED.Data);
                lines = 3;
            }
            ShowButtonOrSwatchToolTip(toolTipText, lines);
        }
        
        /// <summary>
        /// Places the tooltip above the cursor, clear of it by the buffer plus one line height per
        /// line: a cursor at client point (50, 100) with 3 lines gives (55, 100 − 14 − 42) = (55,
        /// 44). Show is called only on the first call or when that point changes, so repeated
        /// MouseMove events at one spot do not redraw the tooltip.
        /// </summary>
        private void ShowButtonOrSwatchToolTip(string text, int lines)
        {
            if (string.IsNullOrEmpty(text))
            {
                toolTip.Hide(this);
                return;
            }

            // Zero or negative line counts are treated as one line.
            if (lines < 1)
            {
                lines = 1;
            }
            Point newLocation = this.PointToClient(Cursor.Position);
            newLocation.X = newLocation.X + 5;
            int y = (newLocation.Y - CURSOR_HEIGHT_BUFFER) - (TOOLTIP_LINE_SIZE * lines);
            newLocation.Y = y;
            
            // Tag is replaced on every call, so the comparison is always against the previous
            // call's position.
            ToolTipTagInfo lastInfo = toolTip.Tag as ToolTipTagInfo;
            toolTip.Tag = new ToolTipTagInfo(newLocation, text);
            bool hasMoved = false;
            if (lastInfo != null)
            {
                hasMoved = lastInfo.LastPosition != newLocation;
            }
            if (lastInfo == null || hasMoved)
            {
                toolTip.Show(text, this, newLocation);
            }
        }

        /// <summary>
        /// Compares the cursor's screen position with the form's bounds, which for a top-level form
        /// are in screen coordinates, and hides the tooltip once the cursor is outside. Any
        /// exception from the check is swallowed so later ticks still run.
        /// </summary>
        private void _hideToolTipTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                Rectangle rect = this.Bounds;
                rect.Width -= btnClose.Width;

                if (!this.Bounds.Contains(Cursor.Position))
                {
                    toolTip.Hide(this);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Restores the default control colour on the text panels of the row the cursor has left.
        /// </summary>
        private void Pannel_MouseLeave(object sender, EventArgs e)
        {
            // Labels sit inside a Panel, so a label sender is mapped to its parent, while a panel
            // sender is used directly.
            Panel notebookPanel = null;
            Label label = sender as Label;
            if (label != null)
            {
                notebookPanel = label.Parent as Panel;
            }
            if (notebookPanel == null)
            {
                notebookPanel = sender as Panel;
            }
            if (notebookPanel == null)
            {
                return;
            }
            Color newBackColour = SystemColors.Control;
            FlowLayoutPanel flowLayoutPanel = notebookPanel.Parent as FlowLayoutPanel;

            if (flowLayoutPanel != null)
            {
                UpdateChildrenPannelBackground(flowLayoutPanel, newBackColour);
            }
        }

        /// <summary>
        /// Highlights the whole row in light grey when the cursor enters any of its labels, text
        /// panels or colour block.
        /// </summary>
        private void Pannel_MouseEnter(object sender, EventArgs e)
        {
            Panel notebookPanel = null;
            Label label = sender as Label;
            if (label != null)
            {
                notebookPanel = label.Parent as Panel;
            }
            if (notebookPanel == null)
            {
                notebookPanel = sender as Panel;
            }
            if (notebookPanel == null)
            {
                return;
            }
            Color newBackColour = Color.FromArgb(215, 215, 215);
            FlowLayoutPanel flowLayoutPanel = notebookPanel.Parent as FlowLayoutPanel;

            if (flowLayoutPanel != null)
            {
                UpdateChildrenPannelBackground(flowLayoutPanel, newBackColour);
            }
        }

        /// <summary>
        /// Only direct Panel children of the row are recoloured; the play button is not a Panel,
        /// and the block named "swatch" keeps its own colour.
        /// </summary>
        private void UpdateChildrenPannelBackground(FlowLayoutPanel flow, Color colour)
        {
            if (flow == null)
            {
                return;
            }
            foreach (Control cont in flow.Controls)
            {
                Panel noteBook = cont as Panel;
                if (noteBook != null && noteBook.Name != "swatch")
                {
                    noteBook.BackColor = colour;
                }
            }
        }


        /// <summary>
        /// Must be set before Swatches is assigned a non-empty list or the form is shown with one.
        /// </summary>
        public void SetCallback(IPopupCallback callback)
        {
            _callback = callback;
        }
        
        /// <summary>
        /// Shared by labels, text panels and colour blocks; hides the popup before notifying, and
        /// only hides when no callback is set.
        /// </summary>
        private void Lnk_Click(object sender, EventArgs e)
        {
            Control panel = sender as Control;
            if (panel == null)
            {
                return;
            }
            EventTimeLineSwatch swatch = panel.Tag as EventTimeLineSwatch;
            if (swatch == null)
            {
                return;
            }
            this.Hide();
            _callback?.SelectSwatch(swatch);
            
        }

        /// <summary>
        /// Hides the popup, then the callback receives SelectSwatch before PlayFromSwatch for the
        /// same swatch.
        /// </summary>
        private void Btn_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button == null)
            {
                return;
            }
            EventTimeLineSwatch swatch = button.Tag as EventTimeLineSwatch;
            if (swatch == null)
            {
                return;
            }
            this.Hide();
            _callback?.SelectSwatch(swatch);
            _callback?.PlayFromSwatch(swatch);
        }

        /// <summary>
        /// Rebuilds on every show, so rows reflect the current list and fresh callback answers even
        /// when Swatches was not reassigned.
        /// </summary>
        private void FormPopupEventSelector_Shown(object sender, EventArgs e)
        {
            UpdateUIWithSwatchesReference();
        }
    }
}
