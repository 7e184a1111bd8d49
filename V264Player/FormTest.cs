/*
 * Builds a test form that holds one left-aligned tab control with four pages: PTZ controls for
 * presets, tours and camera cycling, a profile control, a user tree, and a properties page of
 * device, alarm, GPS, encryption, codec and latency labels. The constructor only runs
 * InitializeComponent, and no event handlers are attached in this class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using V264Player.Controls;
using V264Player.Controls.Joystick;

namespace V264Player
{
    public class FormTest : Form
    {
        private IContainer components;
        private MyTabControl tabControlMain;
        private TabPage tabPTZ;
        private Panel panelPTZsubcontrolsContainer;
        /// <summary>
        /// Despite its name this is a plain auto-sized Panel, placed under the preset and tour row.
        /// </summary>
        private Panel tableLayoutPanelAux;
        private Button btnPtzControlContainerDown;
        private Button buttonStartTour;
        private Label labelTours;
        private NumericUpDown numericTour;
        private Button buttonSetPreset;
        private Button buttonGotoPreset;
        private Label labelPresets;
        private NumericUpDown numericPresets;
        private Button buttonPushToTalk;
        private Panel panelPTZcontrolsContainer;
        private Button btnPtzControlContainerUp;
        private Panel panelCycle;
        private Button buttonPtzLock;
        private CheckBox checkBoxCycleInputs;
        private Label labelDwell;
        private NumericUpDown numericCycleDwell;
        private Panel panelPTZContainerBottom;
        /// <summary>
        /// Added to the PTZ page but starts hidden, with a dead zone and interval of 0.
        /// </summary>
        private JoystickControl joystickControl;
        private TabPage tabProfile;
        private ProfileControl profileControl;
        private TabPage tabUsers;
        private BufferedTreeView treeViewUsers;
        private TabPage tabPageProperties;
        private Label labelNodeLatency;
        private Label labelNetworkLatency;
        private Label labelInfoCodec;
        private Label txtInfoCodec;
        private Label labelEncryptionStatus;
        /// <summary>
        /// Bold "Encryption" heading; labelEncryptionStatus below it shows the value.
        /// </summary>
        private Label label2;
        private Label labelAlarmOutput4Status;
        private Label labelAlarmOutput3Status;
        private Label labelAlarmOutput2Status;
        private Label labelAlarmInput4Status;
        private Label labelAlarmInput3Status;
        private Label labelAlarmInput2Status;
        private Label labelAlarmEventStatus;
        private Label labelAlarmEventStatusText;
        private Label labelSoftwareVersion;
        private Label labelSoftwareVersionText;
        private Label labelIPAddress;
        private Label labelIPAddressText;
        private Label labelDevice;
        private Label labelDeviceText;
        private Label labelGPSStatus;
        private Label labelGPSStatusText;
        private Label labelAlarmOutput1Status;
        private Label labelAlarmOutputStatusText;
        private Label labelAlarmInput1Status;
        private Label labelAlarmInputStatusText;
        /// <summary>
        /// Starts hidden at nearly the same spot as labelGPSStatus (11,201 against 12,201), so only
        /// one of the two should be visible at a time.
        /// </summary>
        private LinkLabel linkLabelGPSStatus;

        public FormTest()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit dispose, not from the finalizer; the base
            // call always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit/EndInit on the NumericUpDowns lets Minimum, Maximum and Value be set in any
        /// order without clamping, e.g. dwell 5 within 1–255, tours 1–6, presets 1–255.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlMain = new V264Player.Controls.MyTabControl();
            this.tabPTZ = new System.Windows.Forms.TabPage();
            this.panelPTZsubcontrolsContainer = new System.Windows.Forms.Panel();
            this.tableLayoutPanelAux = new System.Windows.Forms.Panel();
            this.btnPtzControlContainerDown = new System.Windows.Forms.Button();
            this.buttonStartTour = new System.Windows.Forms.Button();
            this.labelTours = new System.Windows.Forms.Label();
            this.numericTour = new System.Windows.Forms.NumericUpDown();
            this.buttonSetPreset = new System.Windows.Forms.Button();
            this.buttonGotoPreset = new System.Windows.Forms.Button();
            this.labelPresets = new System.Windows.Forms.Label();
            this.numericPresets = new System.Windows.Forms.NumericUpDown();
            this.buttonPushToTalk = new System.Windows.Forms.Button();
            this.panelPTZcontrolsContainer = new System.Windows.Forms.Panel();
            this.btnPtzControlContainerUp = new System.Windows.Forms.Button();
            this.panelCycle = new System.Windows.Forms.Panel();
            this.buttonPtzLock = new System.Windows.Forms.Button();
            this.checkBoxCycleInputs = new System.Windows.Forms.CheckBox();
            this.labelDwell = new System.Windows.Forms.Label();
            this.numericCycleDwell = new System.Windows.Forms.NumericUpDown();
            this.panelPTZContainerBottom = new System.Windows.Forms.Panel();
            this.joystickControl = new V264Player.Controls.Joystick.JoystickControl();
            this.tabProfile = new System.Windows.Forms.TabPage();
            this.profileControl = new V264Player.Controls.ProfileControl();
            this.tabUsers = new System.Windows.Forms.TabPage();
            this.treeViewUsers = new BufferedTreeView();
            this.tabPageProperties = new System.Windows.Forms.TabPage();
            this.labelNodeLatency = new System.Windows.Forms.Label();
            this.labelNetworkLatency = new System.Windows.Forms.Label();
            this.labelInfoCodec = new System.Windows.Forms.Label();
            this.txtInfoCodec = new System.Windows.Forms.Label();
            this.labelEncryptionStatus = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelAlarmOutput4Status = new System.Windows.Forms.Label();
            this.labelAlarmOutput3Status = new System.Windows.Forms.Label();
            this.labelAlarmOutput2Status = new System.Windows.Forms.Label();
            this.labelAlarmInput4Status = new System.Windows.Forms.Label();
            this.labelAlarmInput3Status = new System.Windows.Forms.Label();
            this.labelAlarmInput2Status = new System.Windows.Forms.Label();
            this.labelAlarmEventStatus = new System.Windows.Forms.Label();
            this.labelAlarmEventStatusText = new System.Windows.Forms.Label();
            this.labelSoftwareVersion = new System.Windows.Forms.Label();
            this.labelSoftwareVersionText = new System.Windows.Forms.Label();
            this.labelIPAddress = new System.Windows.Forms.Label();
            this.labelIPAddressText = new System.Windows.Forms.Label();
            this.labelDevice = new System.Windows.Forms.Label();
            this.labelDeviceText = new System.Windows.Forms.Label();
            this.labelGPSStatus = new System.Windows.Forms.Label();
            this.labelGPSStatusText = new System.Windows.Forms.Label();
            this.labelAlarmOutput1Status = new System.Windows.Forms.Label();
            this.labelAlarmOutputStatusText = new System.Windows.Forms.Label();
            this.labelAlarmInput1Status = new System.Windows.Forms.Label();
            this.labelAlarmInputStatusText = new System.Windows.Forms.Label();
            this.linkLabelGPSStatus = new System.Windows.Forms.LinkLabel();
            this.tabControlMain.SuspendLayout();
            this.tabPTZ.SuspendLayout();
            this.panelPTZsubcontrolsContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPresets)).BeginInit();
            this.panelPTZcontrolsContainer.SuspendLayout();
            this.panelCycle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericCycleDwell)).BeginInit();
            this.tabProfile.SuspendLayout();
            this.tabUsers.SuspendLayout();
            this.tabPageProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tabControlMain.Controls.Add(this.tabPTZ);
            this.tabControlMain.Controls.Add(this.tabProfile);
            this.tabControlMain.Controls.Add(this.tabUsers);
            this.tabControlMain.Controls.Add(this.tabPageProperties);
            this.tabControlMain.ItemSize = new System.Drawing.Size(32, 32);
            this.tabControlMain.Location = new System.Drawing.Point(8, 8);
            this.tabControlMain.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlMain.Multiline = true;
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.Padding = new System.Drawing.Point(0, 0);
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.ShowToolTips = true;
            this.tabControlMain.Size = new System.Drawing.Size(372, 358);
            this.tabControlMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlMain.TabIndex = 1;
            // 
            // tabPTZ
            // 
            this.tabPTZ.Controls.Add(this.panelPTZsubcontrolsContainer);
            this.tabPTZ.Controls.Add(this.panelPTZcontrolsContainer);
            this.tabPTZ.Controls.Add(this.joystickControl);
            this.tabPTZ.Location = new System.Drawing.Point(36, 4);
            this.tabPTZ.Margin = new System.Windows.Forms.Padding(0);
            this.tabPTZ.Name = "tabPTZ";
            this.tabPTZ.Size = new System.Drawing.Size(332, 350);
            this.tabPTZ.TabIndex = 0;
            this.tabPTZ.ToolTipText = "PTZ";
            this.tabPTZ.UseVisualStyleBackColor = true;
            // 
            // panelPTZsubcontrolsContainer
            // 
            this.panelPTZsubcontrolsContainer.AutoScroll = true;
            this.panelPTZsubcontrolsContainer.BackColor = System.Drawing.SystemColors.Window;
            this.panelPTZsubcontrolsContainer.Controls.Add(this.tableLayoutPanelAux);
            this.panelPTZsubcontrolsContainer.Controls.Add(this.btnPtzControlContainerDown);
            this.panelPTZsubcontrolsContainer.Controls.Add(this.buttonStartTour);
            this.panelPTZsubcontrolsContainer.Controls.Add(this.labelTours);
            this.panelPTZsubcontrolsContainer.Controls.Add(this.numericTour);
            this.panelPTZsubcontrolsContainer.Controls.Add(this.buttonSetPreset);
            this.panelPTZsubcontrolsContainer.Controls.Add(this.buttonGotoPreset);
            this.panelPTZsubcontrolsContainer.Controls.Add(this.labelPresets);
            this.panelPTZsubcontrolsContainer.Controls.Add(this.numericPresets);
            this.panelPTZsubcontrolsContainer.Controls.Add(this.buttonPushToTalk);
            this.panelPTZsubcontrolsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPTZsubcontrolsContainer.Location = new System.Drawing.Point(0, 140);
            this.panelPTZsubcontrolsContainer.Name = "panelPTZsubcontrolsContainer";
            this.panelPTZsubcontrolsContainer.Padding = new System.Windows.Forms.Padding(2);
            this.panelPTZsubcontrolsContainer.Size = new System.Drawing.Size(332, 210);
            this.panelPTZsubcontrolsContainer.TabIndex = 10;
            // 
            // tableLayoutPanelAux
            // 
            this.tableLayoutPanelAux.AutoSize = true;
            this.tableLayoutPanelAux.BackColor = System.Drawing.SystemColors.Window;
            this.tableLayoutPanelAux.Location = new System.Drawing.Point(4, 71);
            this.tableLayoutPanelAux.Name = "tableLayoutPanelAux";
            this.tableLayoutPanelAux.Size = new System.Drawing.Size(127, 16);
            this.tableLayoutPanelAux.TabIndex = 25;
            // 
            // btnPtzControlContainerDown
            // 
            this.btnPtzControlContainerDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPtzControlContainerDown.BackColor = System.Drawing.SystemColors.Control;
            this.btnPtzControlContainerDown.FlatAppearance.BorderSize = 0;
            this.btnPtzControlContainerDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPtzControlContainerDown.Image = global::V264Player.Properties.Resources.toggle_down;
            this.btnPtzControlContainerDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnPtzControlContainerDown.Location = new System.Drawing.Point(316, 0);
            this.btnPtzControlContainerDown.Name = "btnPtzControlContainerDown";
            this.btnPtzControlContainerDown.Size = new System.Drawing.Size(16, 16);
            this.btnPtzControlContainerDown.TabIndex = 0;
            this.btnPtzControlContainerDown.UseVisualStyleBackColor = false;
            // 
            // buttonStartTour
            // 
            this.buttonStartTour.BackgroundImage = global::V264Player.Properties.Resources.go;
            this.buttonStartTour.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonStartTour.FlatAppearance.BorderSize = 0;
            this.buttonStartTour.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStartTour.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonStartTour.Location = new System.Drawing.Point(80, 47);
            this.buttonStartTour.Margin = new System.Windows.Forms.Padding(1);
            this.buttonStartTour.Name = "buttonStartTour";
            this.buttonStartTour.Size = new System.Drawing.Size(20, 20);
            this.buttonStartTour.TabIndex = 24;
            this.buttonStartTour.UseVisualStyleBackColor = true;
            // 
            // labelTours
            // 
            this.labelTours.AutoSize = true;
            this.labelTours.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTours.Location = new System.Drawing.Point(55, 9);
            this.labelTours.Name = "labelTours";
            this.labelTours.Size = new System.Drawing.Size(34, 13);
            this.labelTours.TabIndex = 23;
            this.labelTours.Text = "Tours";
            // 
            // numericTour
            // 
            this.numericTour.Location = new System.Drawing.Point(56, 23);
            this.numericTour.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericTour.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericTour.Name = "numericTour";
            this.numericTour.Size = new System.Drawing.Size(44, 20);
            this.numericTour.TabIndex = 22;
            this.numericTour.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // buttonSetPreset
            // 
            this.buttonSetPreset.BackgroundImage = global::V264Player.Properties.Resources.setpreset;
            this.buttonSetPreset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonSetPreset.FlatAppearance.BorderSize = 0;
            this.buttonSetPreset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSetPreset.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSetPreset.Location = new System.Drawing.Point(3, 47);
            this.buttonSetPreset.Margin = new System.Windows.Forms.Padding(1);
            this.buttonSetPreset.Name = "buttonSetPreset";
            this.buttonSetPreset.Size = new System.Drawing.Size(20, 20);
            this.buttonSetPreset.TabIndex = 13;
            this.buttonSetPreset.UseVisualStyleBackColor = true;
            // 
            // buttonGotoPreset
            // 
            this.buttonGotoPreset.BackgroundImage = global::V264Player.Properties.Resources.go;
            this.buttonGotoPreset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonGotoPreset.FlatAppearance.BorderSize = 0;
            this.buttonGotoPreset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGotoPreset.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonGotoPreset.Location = new System.Drawing.Point(27, 47);
            this.buttonGotoPreset.Margin = new System.Windows.Forms.Padding(1);
            this.buttonGotoPreset.Name = "buttonGotoPreset";
            this.buttonGotoPreset.Size = new System.Drawing.Size(20, 20);
            this.buttonGotoPreset.TabIndex = 12;
            this.buttonGotoPreset.UseVisualStyleBackColor = true;
            // 
            // labelPresets
            // 
            this.labelPresets.AutoSize = true;
            this.labelPresets.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPresets.Location = new System.Drawing.Point(5, 9);
            this.labelPresets.Name = "labelPresets";
            this.labelPresets.Size = new System.Drawing.Size(42, 13);
            this.labelPresets.TabIndex = 9;
            this.labelPresets.Text = "Presets";
            // 
            // numericPresets
            // 
            this.numericPresets.Location = new System.Drawing.Point(3, 23);
            this.numericPresets.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericPresets.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericPresets.Name = "numericPresets";
            this.numericPresets.Size = new System.Drawing.Size(44, 20);
            this.numericPresets.TabIndex = 8;
            this.numericPresets.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // buttonPushToTalk
            // 
            this.buttonPushToTalk.Enabled = false;
            this.buttonPushToTalk.FlatAppearance.BorderSize = 0;
            this.buttonPushToTalk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPushToTalk.Image = global::V264Player.Properties.Resources.mic;
            this.buttonPushToTalk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPushToTalk.Location = new System.Drawing.Point(108, 21);
            this.buttonPushToTalk.Name = "buttonPushToTalk";
            this.buttonPushToTalk.Size = new System.Drawing.Size(20, 20);
            this.buttonPushToTalk.TabIndex = 3;
            this.buttonPushToTalk.UseVisualStyleBackColor = false;
            this.buttonPushToTalk.Visible = false;
            // 
            // panelPTZcontrolsContainer
            // 
            this.panelPTZcontrolsContainer.BackColor = System.Drawing.SystemColors.Window;
            this.panelPTZcontrolsContainer.Controls.Add(this.btnPtzControlContainerUp);
            this.panelPTZcontrolsContainer.Controls.Add(this.panelCycle);
            this.panelPTZcontrolsContainer.Controls.Add(this.panelPTZContainerBottom);
            this.panelPTZcontrolsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPTZcontrolsContainer.Location = new System.Drawing.Point(0, 0);
            this.panelPTZcontrolsContainer.Name = "panelPTZcontrolsContainer";
            this.panelPTZcontrolsContainer.Size = new System.Drawing.Size(332, 140);
            this.panelPTZcontrolsContainer.TabIndex = 9;
            // 
            // btnPtzControlContainerUp
            // 
            this.btnPtzControlContainerUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPtzControlContainerUp.BackColor = System.Drawing.SystemColors.Control;
            this.btnPtzControlContainerUp.FlatAppearance.BorderSize = 0;
            this.btnPtzControlContainerUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPtzControlContainerUp.Image = global::V264Player.Properties.Resources.toggle_up;
            this.btnPtzControlContainerUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnPtzControlContainerUp.Location = new System.Drawing.Point(317, 0);
            this.btnPtzControlContainerUp.Name = "btnPtzControlContainerUp";
            this.btnPtzControlContainerUp.Size = new System.Drawing.Size(16, 16);
            this.btnPtzControlContainerUp.TabIndex = 9;
            this.btnPtzControlContainerUp.UseVisualStyleBackColor = false;
            // 
            // panelCycle
            // 
            this.panelCycle.Controls.Add(this.buttonPtzLock);
            this.panelCycle.Controls.Add(this.checkBoxCycleInputs);
            this.panelCycle.Controls.Add(this.labelDwell);
            this.panelCycle.Controls.Add(this.numericCycleDwell);
            this.panelCycle.Location = new System.Drawing.Point(3, 75);
            this.panelCycle.Name = "panelCycle";
            this.panelCycle.Size = new System.Drawing.Size(135, 49);
            this.panelCycle.TabIndex = 7;
            // 
            // buttonPtzLock
            // 
            this.buttonPtzLock.BackgroundImage = global::V264Player.Properties.Resources.ptzlock_not_available;
            this.buttonPtzLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPtzLock.Enabled = false;
            this.buttonPtzLock.FlatAppearance.BorderSize = 0;
            this.buttonPtzLock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPtzLock.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPtzLock.Location = new System.Drawing.Point(101, 0);
            this.buttonPtzLock.Name = "buttonPtzLock";
            this.buttonPtzLock.Size = new System.Drawing.Size(20, 20);
            this.buttonPtzLock.TabIndex = 7;
            this.buttonPtzLock.UseVisualStyleBackColor = false;
            // 
            // checkBoxCycleInputs
            // 
            this.checkBoxCycleInputs.AutoSize = true;
            this.checkBoxCycleInputs.Enabled = false;
            this.checkBoxCycleInputs.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxCycleInputs.Location = new System.Drawing.Point(4, 3);
            this.checkBoxCycleInputs.Name = "checkBoxCycleInputs";
            this.checkBoxCycleInputs.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxCycleInputs.Size = new System.Drawing.Size(91, 17);
            this.checkBoxCycleInputs.TabIndex = 3;
            this.checkBoxCycleInputs.Text = "Cycle Camera";
            this.checkBoxCycleInputs.UseVisualStyleBackColor = true;
            // 
            // labelDwell
            // 
            this.labelDwell.AutoSize = true;
            this.labelDwell.Enabled = false;
            this.labelDwell.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDwell.Location = new System.Drawing.Point(5, 27);
            this.labelDwell.Name = "labelDwell";
            this.labelDwell.Size = new System.Drawing.Size(59, 13);
            this.labelDwell.TabIndex = 6;
            this.labelDwell.Text = "Dwell Time";
            // 
            // numericCycleDwell
            // 
            this.numericCycleDwell.Enabled = false;
            this.numericCycleDwell.Location = new System.Drawing.Point(81, 23);
            this.numericCycleDwell.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericCycleDwell.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericCycleDwell.Name = "numericCycleDwell";
            this.numericCycleDwell.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericCycleDwell.Size = new System.Drawing.Size(38, 20);
            this.numericCycleDwell.TabIndex = 5;
            this.numericCycleDwell.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // panelPTZContainerBottom
            // 
            this.panelPTZContainerBottom.BackColor = System.Drawing.SystemColors.Control;
            this.panelPTZContainerBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPTZContainerBottom.Location = new System.Drawing.Point(0, 138);
            this.panelPTZContainerBottom.Name = "panelPTZContainerBottom";
            this.panelPTZContainerBottom.Size = new System.Drawing.Size(332, 2);
            this.panelPTZContainerBottom.TabIndex = 10;
            // 
            // joystickControl
            // 
            this.joystickControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.joystickControl.DeadZonePercent = 0;
            this.joystickControl.Interval = 0;
            this.joystickControl.Location = new System.Drawing.Point(167, 57);
            this.joystickControl.Name = "joystickControl";
            this.joystickControl.ReverseZoom = false;
            this.joystickControl.Size = new System.Drawing.Size(101, 41);
            this.joystickControl.TabIndex = 6;
            this.joystickControl.Visible = false;
            // 
            // tabProfile
            // 
            this.tabProfile.Controls.Add(this.profileControl);
            this.tabProfile.Location = new System.Drawing.Point(36, 4);
            this.tabProfile.Margin = new System.Windows.Forms.Padding(0);
            this.tabProfile.Name = "tabProfile";
            this.tabProfile.Size = new System.Drawing.Size(332, 350);
            this.tabProfile.TabIndex = 2;
            this.tabProfile.ToolTipText = "Profiles";
            this.tabProfile.UseVisualStyleBackColor = true;
            // 
            // profileControl
            // 
            this.profileControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.profileControl.Location = new System.Drawing.Point(0, 0);
            this.profileControl.Name = "profileControl";
            this.profileControl.Size = new System.Drawing.Size(332, 350);
            this.profileControl.TabIndex = 0;
            // 
            // tabUsers
            // 
            this.tabUsers.Controls.Add(this.treeViewUsers);
            this.tabUsers.Location = new System.Drawing.Point(36, 4);
            this.tabUsers.Margin = new System.Windows.Forms.Padding(0);
            this.tabUsers.Name = "tabUsers";
            this.tabUsers.Size = new System.Drawing.Size(332, 350);
            this.tabUsers.TabIndex = 3;
            this.tabUsers.ToolTipText = "Users";
            this.tabUsers.UseVisualStyleBackColor = true;
            // 
            // treeViewUsers
            // 
            this.treeViewUsers.AllowDrop = true;
            this.treeViewUsers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewUsers.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewUsers.Location = new System.Drawing.Point(0, 0);
            this.treeViewUsers.Name = "treeViewUsers";
            this.treeViewUsers.ShowNodeToolTips = true;
            this.treeViewUsers.ShowRootLines = false;
            this.treeViewUsers.Size = new System.Drawing.Size(332, 350);
            this.treeViewUsers.TabIndex = 0;
            // 
            // tabPageProperties
            // 
            this.tabPageProperties.Controls.Add(this.labelNodeLatency);
            this.tabPageProperties.Controls.Add(this.labelNetworkLatency);
            this.tabPageProperties.Controls.Add(this.labelInfoCodec);
            this.tabPageProperties.Controls.Add(this.txtInfoCodec);
            this.tabPageProperties.Controls.Add(this.labelEncryptionStatus);
            this.tabPageProperties.Controls.Add(this.label2);
            this.tabPageProperties.Controls.Add(this.labelAlarmOutput4Status);
            this.tabPageProperties.Controls.Add(this.labelAlarmOutput3Status);
            this.tabPageProperties.Controls.Add(this.labelAlarmOutput2Status);
            this.tabPageProperties.Controls.Add(this.labelAlarmInput4Status);
            this.tabPageProperties.Controls.Add(this.labelAlarmInput3Status);
            this.tabPageProperties.Controls.Add(this.labelAlarmInput2Status);
            this.tabPageProperties.Controls.Add(this.labelAlarmEventStatus);
            this.tabPageProperties.Controls.Add(this.labelAlarmEventStatusText);
            this.tabPageProperties.Controls.Add(this.labelSoftwareVersion);
            this.tabPageProperties.Controls.Add(this.labelSoftwareVersionText);
            this.tabPageProperties.Controls.Add(this.labelIPAddress);
            this.tabPageProperties.Controls.Add(this.labelIPAddressText);
            this.tabPageProperties.Controls.Add(this.labelDevice);
            this.tabPageProperties.Controls.Add(this.labelDeviceText);
            this.tabPageProperties.Controls.Add(this.labelGPSStatus);
            this.tabPageProperties.Controls.Add(this.labelGPSStatusText);
            this.tabPageProperties.Controls.Add(this.labelAlarmOutput1Status);
            this.tabPageProperties.Controls.Add(this.labelAlarmOutputStatusText);
            this.tabPageProperties.Controls.Add(this.labelAlarmInput1Status);
            this.tabPageProperties.Controls.Add(this.labelAlarmInputStatusText);
            this.tabPageProperties.Controls.Add(this.linkLabelGPSStatus);
            this.tabPageProperties.Location = new System.Drawing.Point(36, 4);
            this.tabPageProperties.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageProperties.Name = "tabPageProperties";
            this.tabPageProperties.Size = new System.Drawing.Size(332, 350);
            this.tabPageProperties.TabIndex = 4;
            this.tabPageProperties.ToolTipText = "Properties";
            this.tabPageProperties.UseVisualStyleBackColor = true;
            // 
            // labelNodeLatency
            // 
            this.labelNodeLatency.AutoSize = true;
            this.labelNodeLatency.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelNodeLatency.Location = new System.Drawing.Point(12, 291);
            this.labelNodeLatency.Name = "labelNodeLatency";
            this.labelNodeLatency.Size = new System.Drawing.Size(10, 13);
            this.labelNodeLatency.TabIndex = 44;
            this.labelNodeLatency.Text = "-";
            // 
            // labelNetworkLatency
            // 
            this.labelNetworkLatency.AutoSize = true;
            this.labelNetworkLatency.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNetworkLatency.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelNetworkLatency.Location = new System.Drawing.Point(6, 278);
            this.labelNetworkLatency.Name = "labelNetworkLatency";
            this.labelNetworkLatency.Size = new System.Drawing.Size(54, 13);
            this.labelNetworkLatency.TabIndex = 43;
            this.labelNetworkLatency.Text = "Network";
            // 
            // labelInfoCodec
            // 
            this.labelInfoCodec.AutoSize = true;
            this.labelInfoCodec.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelInfoCodec.Location = new System.Drawing.Point(12, 261);
            this.labelInfoCodec.Name = "labelInfoCodec";
            this.labelInfoCodec.Size = new System.Drawing.Size(10, 13);
            this.labelInfoCodec.TabIndex = 42;
            this.labelInfoCodec.Text = "-";
            // 
            // txtInfoCodec
            // 
            this.txtInfoCodec.AutoSize = true;
            this.txtInfoCodec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInfoCodec.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtInfoCodec.Location = new System.Drawing.Point(6, 248);
            this.txtInfoCodec.Name = "txtInfoCodec";
            this.txtInfoCodec.Size = new System.Drawing.Size(43, 13);
            this.txtInfoCodec.TabIndex = 41;
            this.txtInfoCodec.Text = "Codec";
            // 
            // labelEncryptionStatus
            // 
            this.labelEncryptionStatus.AutoSize = true;
            this.labelEncryptionStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelEncryptionStatus.Location = new System.Drawing.Point(12, 231);
            this.labelEncryptionStatus.Name = "labelEncryptionStatus";
            this.labelEncryptionStatus.Size = new System.Drawing.Size(10, 13);
            this.labelEncryptionStatus.TabIndex = 40;
            this.labelEncryptionStatus.Text = "-";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(7, 218);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 39;
            this.label2.Text = "Encryption";
            // 
            // labelAlarmOutput4Status
            // 
            this.labelAlarmOutput4Status.AutoSize = true;
            this.labelAlarmOutput4Status.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAlarmOutput4Status.Location = new System.Drawing.Point(107, 141);
            this.labelAlarmOutput4Status.Name = "labelAlarmOutput4Status";
            this.labelAlarmOutput4Status.Size = new System.Drawing.Size(10, 13);
            this.labelAlarmOutput4Status.TabIndex = 38;
            this.labelAlarmOutput4Status.Text = "-";
            // 
            // labelAlarmOutput3Status
            // 
            this.labelAlarmOutput3Status.AutoSize = true;
            this.labelAlarmOutput3Status.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAlarmOutput3Status.Location = new System.Drawing.Point(75, 141);
            this.labelAlarmOutput3Status.Name = "labelAlarmOutput3Status";
            this.labelAlarmOutput3Status.Size = new System.Drawing.Size(10, 13);
            this.labelAlarmOutput3Status.TabIndex = 37;
            this.labelAlarmOutput3Status.Text = "-";
            // 
            // labelAlarmOutput2Status
            // 
            this.labelAlarmOutput2Status.AutoSize = true;
            this.labelAlarmOutput2Status.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAlarmOutput2Status.Location = new System.Drawing.Point(43, 141);
            this.labelAlarmOutput2Status.Name = "labelAlarmOutput2Status";
            this.labelAlarmOutput2Status.Size = new System.Drawing.Size(10, 13);
            this.labelAlarmOutput2Status.TabIndex = 36;
            this.labelAlarmOutput2Status.Text = "-";
            // 
            // labelAlarmInput4Status
            // 
            this.labelAlarmInput4Status.AutoSize = true;
            this.labelAlarmInput4Status.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAlarmInput4Status.Location = new System.Drawing.Point(108, 111);
            this.labelAlarmInput4Status.Name = "labelAlarmInput4Status";
            this.labelAlarmInput4Status.Size = new System.Drawing.Size(10, 13);
            this.labelAlarmInput4Status.TabIndex = 35;
            this.labelAlarmInput4Status.Text = "-";
            // 
            // labelAlarmInput3Status
            // 
            this.labelAlarmInput3Status.AutoSize = true;
            this.labelAlarmInput3Status.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAlarmInput3Status.Location = new System.Drawing.Point(76, 111);
            this.labelAlarmInput3Status.Name = "labelAlarmInput3Status";
            this.labelAlarmInput3Status.Size = new System.Drawing.Size(10, 13);
            this.labelAlarmInput3Status.TabIndex = 34;
            this.labelAlarmInput3Status.Text = "-";
            // 
            // labelAlarmInput2Status
            // 
            this.labelAlarmInput2Status.AutoSize = true;
            this.labelAlarmInput2Status.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAlarmInput2Status.Location = new System.Drawing.Point(44, 111);
            this.labelAlarmInput2Status.Name = "labelAlarmInput2Status";
            this.labelAlarmInput2Status.Size = new System.Drawing.Size(10, 13);
            this.labelAlarmInput2Status.TabIndex = 33;
            this.labelAlarmInput2Status.Text = "-";
            // 
            // labelAlarmEventStatus
            // 
            this.labelAlarmEventStatus.AutoSize = true;
            this.labelAlarmEventStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAlarmEventStatus.Location = new System.Drawing.Point(11, 171);
            this.labelAlarmEventStatus.Name = "labelAlarmEventStatus";
            this.labelAlarmEventStatus.Size = new System.Drawing.Size(10, 13);
            this.labelAlarmEventStatus.TabIndex = 31;
            this.labelAlarmEventStatus.Text = "-";
            // 
            // labelAlarmEventStatusText
            // 
            this.labelAlarmEventStatusText.AutoSize = true;
            this.labelAlarmEventStatusText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAlarmEventStatusText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAlarmEventStatusText.Location = new System.Drawing.Point(6, 158);
            this.labelAlarmEventStatusText.Name = "labelAlarmEventStatusText";
            this.labelAlarmEventStatusText.Size = new System.Drawing.Size(81, 13);
            this.labelAlarmEventStatusText.TabIndex = 30;
            this.labelAlarmEventStatusText.Text = "Alarm Events";
            // 
            // labelSoftwareVersion
            // 
            this.labelSoftwareVersion.AutoSize = true;
            this.labelSoftwareVersion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSoftwareVersion.Location = new System.Drawing.Point(12, 51);
            this.labelSoftwareVersion.Name = "labelSoftwareVersion";
            this.labelSoftwareVersion.Size = new System.Drawing.Size(10, 13);
            this.labelSoftwareVersion.TabIndex = 29;
            this.labelSoftwareVersion.Text = "-";
            // 
            // labelSoftwareVersionText
            // 
            this.labelSoftwareVersionText.AutoSize = true;
            this.labelSoftwareVersionText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoftwareVersionText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSoftwareVersionText.Location = new System.Drawing.Point(7, 38);
            this.labelSoftwareVersionText.Name = "labelSoftwareVersionText";
            this.labelSoftwareVersionText.Size = new System.Drawing.Size(49, 13);
            this.labelSoftwareVersionText.TabIndex = 28;
            this.labelSoftwareVersionText.Text = "Version";
            // 
            // labelIPAddress
            // 
            this.labelIPAddress.AutoSize = true;
            this.labelIPAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelIPAddress.Location = new System.Drawing.Point(12, 81);
            this.labelIPAddress.Name = "labelIPAddress";
            this.labelIPAddress.Size = new System.Drawing.Size(10, 13);
            this.labelIPAddress.TabIndex = 27;
            this.labelIPAddress.Text = "-";
            // 
            // labelIPAddressText
            // 
            this.labelIPAddressText.AutoSize = true;
            this.labelIPAddressText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIPAddressText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelIPAddressText.Location = new System.Drawing.Point(7, 68);
            this.labelIPAddressText.Name = "labelIPAddressText";
            this.labelIPAddressText.Size = new System.Drawing.Size(68, 13);
            this.labelIPAddressText.TabIndex = 26;
            this.labelIPAddressText.Text = "IP Address";
            // 
            // labelDevice
            // 
            this.labelDevice.AutoSize = true;
            this.labelDevice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDevice.Location = new System.Drawing.Point(12, 21);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Size = new System.Drawing.Size(10, 13);
            this.labelDevice.TabIndex = 25;
            this.labelDevice.Text = "-";
            // 
            // labelDeviceText
            // 
            this.labelDeviceText.AutoSize = true;
            this.labelDeviceText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDeviceText.Location = new System.Drawing.Point(7, 8);
            this.labelDeviceText.Name = "labelDeviceText";
            this.labelDeviceText.Size = new System.Drawing.Size(47, 13);
            this.labelDeviceText.TabIndex = 24;
            this.labelDeviceText.Text = "Device";
            // 
            // labelGPSStatus
            // 
            this.labelGPSStatus.AutoSize = true;
            this.labelGPSStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelGPSStatus.Location = new System.Drawing.Point(12, 201);
            this.labelGPSStatus.Name = "labelGPSStatus";
            this.labelGPSStatus.Size = new System.Drawing.Size(10, 13);
            this.labelGPSStatus.TabIndex = 23;
            this.labelGPSStatus.Text = "-";
            // 
            // labelGPSStatusText
            // 
            this.labelGPSStatusText.AutoSize = true;
            this.labelGPSStatusText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGPSStatusText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelGPSStatusText.Location = new System.Drawing.Point(6, 188);
            this.labelGPSStatusText.Name = "labelGPSStatusText";
            this.labelGPSStatusText.Size = new System.Drawing.Size(72, 13);
            this.labelGPSStatusText.TabIndex = 22;
            this.labelGPSStatusText.Text = "GPS Status";
            // 
            // labelAlarmOutput1Status
            // 
            this.labelAlarmOutput1Status.AutoSize = true;
            this.labelAlarmOutput1Status.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAlarmOutput1Status.Location = new System.Drawing.Point(11, 141);
            this.labelAlarmOutput1Status.Name = "labelAlarmOutput1Status";
            this.labelAlarmOutput1Status.Size = new System.Drawing.Size(10, 13);
            this.labelAlarmOutput1Status.TabIndex = 5;
            this.labelAlarmOutput1Status.Text = "-";
            // 
            // labelAlarmOutputStatusText
            // 
            this.labelAlarmOutputStatusText.AutoSize = true;
            this.labelAlarmOutputStatusText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAlarmOutputStatusText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAlarmOutputStatusText.Location = new System.Drawing.Point(7, 128);
            this.labelAlarmOutputStatusText.Name = "labelAlarmOutputStatusText";
            this.labelAlarmOutputStatusText.Size = new System.Drawing.Size(80, 13);
            this.labelAlarmOutputStatusText.TabIndex = 4;
            this.labelAlarmOutputStatusText.Text = "Alarm Output";
            // 
            // labelAlarmInput1Status
            // 
            this.labelAlarmInput1Status.AutoSize = true;
            this.labelAlarmInput1Status.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAlarmInput1Status.Location = new System.Drawing.Point(12, 111);
            this.labelAlarmInput1Status.Name = "labelAlarmInput1Status";
            this.labelAlarmInput1Status.Size = new System.Drawing.Size(10, 13);
            this.labelAlarmInput1Status.TabIndex = 3;
            this.labelAlarmInput1Status.Text = "-";
            // 
            // labelAlarmInputStatusText
            // 
            this.labelAlarmInputStatusText.AutoSize = true;
            this.labelAlarmInputStatusText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAlarmInputStatusText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAlarmInputStatusText.Location = new System.Drawing.Point(7, 98);
            this.labelAlarmInputStatusText.Name = "labelAlarmInputStatusText";
            this.labelAlarmInputStatusText.Size = new System.Drawing.Size(71, 13);
            this.labelAlarmInputStatusText.TabIndex = 2;
            this.labelAlarmInputStatusText.Text = "Alarm Input";
            // 
            // linkLabelGPSStatus
            // 
            this.linkLabelGPSStatus.AutoSize = true;
            this.linkLabelGPSStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.linkLabelGPSStatus.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelGPSStatus.Location = new System.Drawing.Point(11, 201);
            this.linkLabelGPSStatus.Name = "linkLabelGPSStatus";
            this.linkLabelGPSStatus.Size = new System.Drawing.Size(10, 13);
            this.linkLabelGPSStatus.TabIndex = 32;
            this.linkLabelGPSStatus.TabStop = true;
            this.linkLabelGPSStatus.Text = "-";
            this.linkLabelGPSStatus.Visible = false;
            // 
            // FormTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.tabControlMain);
            this.Name = "FormTest";
            this.Text = "FormTest";
            this.tabControlMain.ResumeLayout(false);
            this.tabPTZ.ResumeLayout(false);
            this.panelPTZsubcontrolsContainer.ResumeLayout(false);
            this.panelPTZsubcontrolsContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPresets)).EndInit();
            this.panelPTZcontrolsContainer.ResumeLayout(false);
            this.panelCycle.ResumeLayout(false);
            this.panelCycle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericCycleDwell)).EndInit();
            this.tabProfile.ResumeLayout(false);
            this.tabUsers.ResumeLayout(false);
            this.tabPageProperties.ResumeLayout(false);
            this.tabPageProperties.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
