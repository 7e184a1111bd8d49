/*
 * A modal dialog where the user picks a day, a start hour and a duration in days or hours, and can
 * also pick a camera. Callers read Start, End and Camera after it closes. The constructor fills
 * hours 0–23 and selects days mode, and the Load handler switches to hours-only mode when
 * requested. SetCameras shows the camera picker, whose selection handler keeps Camera in step.
 * NotifyAndClose can be called from any thread; it queues a message onto the UI thread and then
 * aborts the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace V264Player {
    public class FormDateTimeRangeSelector : Form {
        public FormDateTimeRangeSelector(string streamName, bool isHoursOnly, Bitmap fileTypeBmp) {
            InitializeComponent();
            label4.Visible = false;
            cmbCameras.Visible = false;
            StreamName = streamName;
            _isHoursOnly = isHoursOnly;
            // Item indexes equal the hour values, so SelectedIndex 0 is hour 0 and SelectedItem
            // unboxes straight to int.
            for (int i = 0; i < 24; i++) {
                cmbStartHour.Items.Add(i);
            }

            cmbStartHour.SelectedIndex = 0;
            // This fires radioDurationDays_CheckedChanged, which resets the start hour to 0 and
            // the duration to 1.
            radioDurationDays.Checked = true;
            pictureBoxFileTypes.BackgroundImage = fileTypeBmp;
        }

        private void FormDateTimeRangeSelector_Load(object sender, EventArgs e) {
            if (_isHoursOnly) {
                // Checking Hours unchecks Days in the same container, so the handler sets the
                // duration to 24 before the radios are hidden.
                radioDurationHours.Checked = true;
                radioDurationDays.Visible = false;
                radioDurationHours.Visible = false;
                txtHours.Visible = true;
            }
        }

        public string StreamName { get; private set; }

        public DateTime Start {
            // The date part of the calendar's single selected day plus the chosen hour; 12 gives
            // noon of that day.
            get { return monthCalendar.SelectionStart.Date + new TimeSpan((int)cmbStartHour.SelectedItem, 0, 0); }
        }

        public DateTime End {
            get {
                var hour = (int)cmbStartHour.SelectedItem;

                int day = 0;
                if (radioDurationDays.Checked) {
                    day = (int)numericUpDownDuration.Value;
                }
                else {
                    hour += (int)numericUpDownDuration.Value;
                }

                // Hours past 23 roll into days. Hours mode with start 22 and duration 5 gives
                // TimeSpan(0,27,0,0), which is 03:00 the next day. Days mode with start 5 and
                // duration 2 gives two days later at 05:00.
                return monthCalendar.SelectionStart.Date + new TimeSpan(day, hour, 0, 0);
            }
        }


        private void radioDurationDays_CheckedChanged(object sender, EventArgs e) {
            if (radioDurationDays.Checked) {
                cmbStartHour.SelectedIndex = 0;
                numericUpDownDuration.Value = 1;
            }
            else {
                numericUpDownDuration.Value = 24;
            }
        }

        public void NotifyAndClose(string messageText) {
            NotifyAndClose(messageText, string.Empty);
        }

        public void NotifyAndClose(string messageText, string messageCaption) {
            // BeginInvoke posts the call to the form's UI thread and returns without waiting.
            BeginInvoke(new OnNotifyAndCloseDelegate(OnNotifyAndClose), new object[] { messageText, messageCaption });
        }

        private void OnNotifyAndClose(string messageText, string messageCaption) {
            // Stops a second queued notification from stacking another message box while one is
            // open.
            if (!_dialogShow) {
                _dialogShow = true;
                MyMessageBoxForm.Show(this, messageText, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting DialogResult closes the modal dialog. Abort lets callers tell this apart
                // from OK and Cancel.
                DialogResult = DialogResult.Abort;
                _dialogShow = false;
            }
        }

        public byte? Camera { get; set; }

        public void SetCameras(List<ChannelInputStatus.MyChannelStatus> cameras, ChannelInputStatus.MyChannelStatus selected) {
            label4.Visible = true;
            cmbCameras.Visible = true;
            Camera = null;
            cmbCameras.Items.Clear();

            var all = new CameraInput();
            cmbCameras.Items.Add(all);
            foreach (var camera in cameras) {
                var ci = new CameraInput(camera.Name, (int)camera.Id);
                cmbCameras.Items.Add(ci);
            }

            // Selecting the number-0 entry fires the selection handler, which leaves Camera null.
            cmbCameras.SelectedItem = all;

            if (selected != null) {
                foreach (var o in cmbCameras.Items) {
                    var cameraInput = o as CameraInput;
                    // Every item is a CameraInput here; if several numbers match, the last match
                    // stays selected.
                    if (cameraInput.Number == selected.Id) {
                        cmbCameras.SelectedItem = cameraInput;

                    }
                }
            }
        }

        private void cmbCameras_SelectedIndexChanged(object sender, EventArgs e) {
            var cameraInput = cmbCameras.SelectedItem as CameraInput;
            if (cameraInput != null) {
                Camera = (byte)cameraInput.Number;
            }
            if (Camera.HasValue) {
                // Number 0 belongs to the default entry, meaning no single camera, so Camera is
                // reported as null.
                if (Camera == 0) {
                    Camera = null;
                }
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            btnCancel = new Button();
            btnOK = new Button();
            monthCalendar = new MonthCalendar();
            label1 = new Label();
            label2 = new Label();
            cmbStartHour = new ComboBox();
            label3 = new Label();
            numericUpDownDuration = new NumericUpDown();
            radioDurationHours = new RadioButton();
            radioDurationDays = new RadioButton();
            txtHours = new Label();
            pictureBoxFileTypes = new PictureBox();
            label4 = new Label();
            cmbCameras = new ComboBox();
            ((ISupportInitialize)numericUpDownDuration).BeginInit();
            ((ISupportInitialize)pictureBoxFileTypes).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(180, 314);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 23;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(99, 314);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 24;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            // 
            // monthCalendar
            // 
            monthCalendar.ImeMode = ImeMode.NoControl;
            monthCalendar.Location = new Point(18, 35);
            monthCalendar.MaxSelectionCount = 1;
            monthCalendar.Name = "monthCalendar";
            monthCalendar.TabIndex = 25;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(46, 9);
            label1.Name = "label1";
            label1.Size = new Size(62, 13);
            label1.TabIndex = 31;
            label1.Text = "Select Day:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(18, 221);
            label2.Name = "label2";
            label2.Size = new Size(55, 13);
            label2.TabIndex = 32;
            label2.Text = "Start Hour";
            // 
            // cmbStartHour
            // 
            cmbStartHour.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbStartHour.FormattingEnabled = true;
            cmbStartHour.Location = new Point(79, 218);
            cmbStartHour.Name = "cmbStartHour";
            cmbStartHour.Size = new Size(44, 21);
            cmbStartHour.TabIndex = 33;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(21, 253);
            label3.Name = "label3";
            label3.Size = new Size(47, 13);
            label3.TabIndex = 34;
            label3.Text = "Duration";
            // 
            // numericUpDownDuration
            // 
            numericUpDownDuration.Location = new Point(79, 251);
            numericUpDownDuration.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
            numericUpDownDuration.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownDuration.Name = "numericUpDownDuration";
            numericUpDownDuration.Size = new Size(44, 20);
            numericUpDownDuration.TabIndex = 35;
            numericUpDownDuration.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // radioDurationHours
            // 
            radioDurationHours.AutoSize = true;
            radioDurationHours.Location = new Point(197, 251);
            radioDurationHours.Name = "radioDurationHours";
            radioDurationHours.Size = new Size(53, 17);
            radioDurationHours.TabIndex = 36;
            radioDurationHours.TabStop = true;
            radioDurationHours.Text = "Hours";
            radioDurationHours.UseVisualStyleBackColor = true;
            // 
            // radioDurationDays
            // 
            radioDurationDays.AutoSize = true;
            radioDurationDays.Location = new Point(142, 251);
            radioDurationDays.Name = "radioDurationDays";
            radioDurationDays.Size = new Size(49, 17);
            radioDurationDays.TabIndex = 37;
            radioDurationDays.TabStop = true;
            radioDurationDays.Text = "Days";
            radioDurationDays.UseVisualStyleBackColor = true;
            radioDurationDays.CheckedChanged += new EventHandler(radioDurationDays_CheckedChanged);
            // 
            // txtHours
            // 
            txtHours.AutoSize = true;
            txtHours.Location = new Point(139, 253);
            txtHours.Name = "txtHours";
            txtHours.Size = new Size(35, 13);
            txtHours.TabIndex = 38;
            txtHours.Text = "Hours";
            txtHours.Visible = false;
            // 
            // pictureBoxFileTypes
            // 
            pictureBoxFileTypes.BackgroundImageLayout = ImageLayout.Stretch;
            pictureBoxFileTypes.Location = new Point(18, 4);
            pictureBoxFileTypes.Name = "pictureBoxFileTypes";
            pictureBoxFileTypes.Size = new Size(22, 22);
            pictureBoxFileTypes.TabIndex = 39;
            pictureBoxFileTypes.TabStop = false;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(21, 284);
            label4.Name = "label4";
            label4.Size = new Size(43, 13);
            label4.TabIndex = 40;
            label4.Text = "Camera";
            // 
            // cmbCameras
            // 
            cmbCameras.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCameras.FormattingEnabled = true;
            cmbCameras.Location = new Point(79, 281);
            cmbCameras.Name = "cmbCameras";
            cmbCameras.Size = new Size(95, 21);
            cmbCameras.TabIndex = 41;
            cmbCameras.SelectedIndexChanged += new EventHandler(cmbCameras_SelectedIndexChanged);
            // 
            // FormDateTimeRangeSelector
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(262, 349);
            Controls.Add(cmbCameras);
            Controls.Add(label4);
            Controls.Add(pictureBoxFileTypes);
            Controls.Add(txtHours);
            Controls.Add(radioDurationDays);
            Controls.Add(radioDurationHours);
            Controls.Add(numericUpDownDuration);
            Controls.Add(label3);
            Controls.Add(cmbStartHour);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(monthCalendar);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormDateTimeRangeSelector";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select Date And Time Range";
            Load += new EventHandler(FormDateTimeRangeSelector_Load);
            ((ISupportInitialize)numericUpDownDuration).EndInit();
            ((ISupportInitialize)pictureBoxFileTypes).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Read only in the Load handler, so it must be set before the form is shown.
        /// </summary>
        private bool _isHoursOnly;

        private bool _dialogShow;
        private delegate void OnNotifyAndCloseDelegate(string messageText, string messageCaption);

        private IContainer components;
        private Button btnCancel;
        private Button btnOK;
        private MonthCalendar monthCalendar;
        private Label label1;
        private Label label2;
        private ComboBox cmbStartHour;
        private Label label3;
        private NumericUpDown numericUpDownDuration;
        private RadioButton radioDurationHours;
        private RadioButton radioDurationDays;
        private Label txtHours;
        private PictureBox pictureBoxFileTypes;
        private Label label4;
        private ComboBox cmbCameras;
    }

    public class CameraInput {

        public CameraInput() :
            this(Properties.Resources.All, 0) {

        }

        public CameraInput(string name, int number) {
            Name = name;
            Number = number;
        }

        public string Name { get; set; }

        public int Number { get; set; }

        /// <summary>
        /// ComboBox displays items through ToString, so the list shows each camera's name.
        /// </summary>
        public override string ToString() {
            return Name;
        }
    }
}
