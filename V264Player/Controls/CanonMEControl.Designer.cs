using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using V264Player.Controls.Properties;
using ZensaRio.Controls;

namespace V264Player.Controls
{
    partial class CanonMEControl
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CanonMEControl));
            tableLayoutPanel = new TableLayoutPanel();
            trackBarPanTiltSpeed = new TrackBar();
            buttonUpLeft = new AutoBackgroundImageButton();
            buttonAF = new AutoBackgroundImageButton();
            labelZoomSpeed = new Label();
            labelFocusPosition = new Label();
            labelZoomPosition = new Label();
            trackBarFocusPosition = new TrackBar();
            labelND = new Label();
            buttonIrisOpen = new AutoBackgroundImageButton();
            buttonNDUp = new AutoBackgroundImageButton();
            buttonNDDown = new AutoBackgroundImageButton();
            buttonIrisClose = new AutoBackgroundImageButton();
            labelIris = new Label();
            buttonShutterUp = new AutoBackgroundImageButton();
            labelAssign = new Label();
            buttonShutterDown = new AutoBackgroundImageButton();
            buttonAssign3 = new AutoBackgroundImageButton();
            labelShutter = new Label();
            buttonAssign2 = new AutoBackgroundImageButton();
            buttonGainUp = new AutoBackgroundImageButton();
            buttonGainDown = new AutoBackgroundImageButton();
            buttonDownLeft = new AutoBackgroundImageButton();
            labelGain = new Label();
            buttonDownRight = new AutoBackgroundImageButton();
            labelCameraControl = new Label();
            buttonUpRight = new AutoBackgroundImageButton();
            buttonLeft = new AutoBackgroundImageButton();
            buttonUp = new AutoBackgroundImageButton();
            buttonRight = new AutoBackgroundImageButton();
            buttonDown = new AutoBackgroundImageButton();
            buttonAssign1 = new AutoBackgroundImageButton();
            labelLensControl = new Label();
            labelZoom = new Label();
            labelFocus = new Label();
            buttonZoomOut = new AutoBackgroundImageButton();
            buttonZoomIn = new AutoBackgroundImageButton();
            buttonFocusNear = new AutoBackgroundImageButton();
            buttonFocusFar = new AutoBackgroundImageButton();
            labelIR = new Label();
            buttonIROff = new AutoBackgroundImageButton();
            buttonIROn = new AutoBackgroundImageButton();
            trackBarZoomPosition = new TrackBar();
            trackBarZoomSpeed = new TrackBar();
            checkBoxPTMode = new CheckBox();
            toolTip = new ToolTip(components);
            timerTrackbar = new Timer(components);
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)trackBarPanTiltSpeed).BeginInit();
            ((ISupportInitialize)trackBarFocusPosition).BeginInit();
            ((ISupportInitialize)trackBarZoomPosition).BeginInit();
            ((ISupportInitialize)trackBarZoomSpeed).BeginInit();
            SuspendLayout();
            //
            // tableLayoutPanel
            //
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.Controls.Add(trackBarPanTiltSpeed, 0, 5);
            tableLayoutPanel.Controls.Add(buttonUpLeft, 0, 2);
            tableLayoutPanel.Controls.Add(buttonAF, 2, 12);
            tableLayoutPanel.Controls.Add(labelZoomSpeed, 0, 16);
            tableLayoutPanel.Controls.Add(labelFocusPosition, 0, 13);
            tableLayoutPanel.Controls.Add(labelZoomPosition, 4, 13);
            tableLayoutPanel.Controls.Add(trackBarFocusPosition, 0, 14);
            tableLayoutPanel.Controls.Add(labelND, 4, 3);
            tableLayoutPanel.Controls.Add(buttonIrisOpen, 5, 2);
            tableLayoutPanel.Controls.Add(buttonNDUp, 5, 4);
            tableLayoutPanel.Controls.Add(buttonNDDown, 4, 4);
            tableLayoutPanel.Controls.Add(buttonIrisClose, 4, 2);
            tableLayoutPanel.Controls.Add(labelIris, 4, 1);
            tableLayoutPanel.Controls.Add(buttonShutterUp, 1, 9);
            tableLayoutPanel.Controls.Add(labelAssign, 0, 6);
            tableLayoutPanel.Controls.Add(buttonShutterDown, 0, 9);
            tableLayoutPanel.Controls.Add(buttonAssign3, 2, 7);
            tableLayoutPanel.Controls.Add(labelShutter, 0, 8);
            tableLayoutPanel.Controls.Add(buttonAssign2, 1, 7);
            tableLayoutPanel.Controls.Add(buttonGainUp, 5, 9);
            tableLayoutPanel.Controls.Add(buttonGainDown, 4, 9);
            tableLayoutPanel.Controls.Add(buttonDownLeft, 0, 4);
            tableLayoutPanel.Controls.Add(labelGain, 4, 8);
            tableLayoutPanel.Controls.Add(buttonDownRight, 2, 4);
            tableLayoutPanel.Controls.Add(labelCameraControl, 0, 0);
            tableLayoutPanel.Controls.Add(buttonUpRight, 2, 2);
            tableLayoutPanel.Controls.Add(buttonLeft, 0, 3);
            tableLayoutPanel.Controls.Add(buttonUp, 1, 2);
            tableLayoutPanel.Controls.Add(buttonRight, 2, 3);
            tableLayoutPanel.Controls.Add(buttonDown, 1, 4);
            tableLayoutPanel.Controls.Add(buttonAssign1, 0, 7);
            tableLayoutPanel.Controls.Add(labelLensControl, 0, 10);
            tableLayoutPanel.Controls.Add(labelZoom, 4, 11);
            tableLayoutPanel.Controls.Add(labelFocus, 0, 11);
            tableLayoutPanel.Controls.Add(buttonZoomOut, 4, 12);
            tableLayoutPanel.Controls.Add(buttonZoomIn, 5, 12);
            tableLayoutPanel.Controls.Add(buttonFocusNear, 0, 12);
            tableLayoutPanel.Controls.Add(buttonFocusFar, 1, 12);
            tableLayoutPanel.Controls.Add(labelIR, 4, 6);
            tableLayoutPanel.Controls.Add(buttonIROff, 4, 7);
            tableLayoutPanel.Controls.Add(buttonIROn, 5, 7);
            tableLayoutPanel.Controls.Add(trackBarZoomPosition, 4, 14);
            tableLayoutPanel.Controls.Add(trackBarZoomSpeed, 4, 16);
            tableLayoutPanel.Controls.Add(checkBoxPTMode, 1, 3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            toolTip.SetToolTip(tableLayoutPanel, resources.GetString("tableLayoutPanel.ToolTip"));
            //
            // trackBarPanTiltSpeed
            //
            resources.ApplyResources(trackBarPanTiltSpeed, "trackBarPanTiltSpeed");
            tableLayoutPanel.SetColumnSpan(trackBarPanTiltSpeed, 3);
            trackBarPanTiltSpeed.LargeChange = 0;
            trackBarPanTiltSpeed.Maximum = 100;
            trackBarPanTiltSpeed.Minimum = 1;
            trackBarPanTiltSpeed.Name = "trackBarPanTiltSpeed";
            trackBarPanTiltSpeed.SmallChange = 0;
            trackBarPanTiltSpeed.TickFrequency = 20;
            toolTip.SetToolTip(trackBarPanTiltSpeed, resources.GetString("trackBarPanTiltSpeed.ToolTip"));
            trackBarPanTiltSpeed.Value = 50;
            //
            // buttonUpLeft
            //
            resources.ApplyResources(buttonUpLeft, "buttonUpLeft");
            buttonUpLeft.BackgroundImage = Resources.canonupleft;
            buttonUpLeft.Name = "buttonUpLeft";
            toolTip.SetToolTip(buttonUpLeft, resources.GetString("buttonUpLeft.ToolTip"));
            buttonUpLeft.UseVisualStyleBackColor = true;
            buttonUpLeft.MouseDown += new MouseEventHandler(buttonUpLeft_MouseDown);
            buttonUpLeft.MouseUp += new MouseEventHandler(buttonUpLeft_MouseUp);
            //
            // buttonAF
            //
            resources.ApplyResources(buttonAF, "buttonAF");
            buttonAF.Name = "buttonAF";
            toolTip.SetToolTip(buttonAF, resources.GetString("buttonAF.ToolTip"));
            buttonAF.UseVisualStyleBackColor = true;
            buttonAF.Click += new System.EventHandler(buttonAF_Click);
            //
            // labelZoomSpeed
            //
            resources.ApplyResources(labelZoomSpeed, "labelZoomSpeed");
            tableLayoutPanel.SetColumnSpan(labelZoomSpeed, 4);
            labelZoomSpeed.Name = "labelZoomSpeed";
            toolTip.SetToolTip(labelZoomSpeed, resources.GetString("labelZoomSpeed.ToolTip"));
            //
            // labelFocusPosition
            //
            resources.ApplyResources(labelFocusPosition, "labelFocusPosition");
            tableLayoutPanel.SetColumnSpan(labelFocusPosition, 2);
            labelFocusPosition.Name = "labelFocusPosition";
            toolTip.SetToolTip(labelFocusPosition, resources.GetString("labelFocusPosition.ToolTip"));
            //
            // labelZoomPosition
            //
            resources.ApplyResources(labelZoomPosition, "labelZoomPosition");
            tableLayoutPanel.SetColumnSpan(labelZoomPosition, 2);
            labelZoomPosition.Name = "labelZoomPosition";
            toolTip.SetToolTip(labelZoomPosition, resources.GetString("labelZoomPosition.ToolTip"));
            //
            // trackBarFocusPosition
            //
            resources.ApplyResources(trackBarFocusPosition, "trackBarFocusPosition");
            tableLayoutPanel.SetColumnSpan(trackBarFocusPosition, 2);
            trackBarFocusPosition.LargeChange = 0;
            trackBarFocusPosition.Maximum = 100;
            trackBarFocusPosition.Minimum = 1;
            trackBarFocusPosition.Name = "trackBarFocusPosition";
            trackBarFocusPosition.SmallChange = 0;
            trackBarFocusPosition.TickFrequency = 20;
            toolTip.SetToolTip(trackBarFocusPosition, resources.GetString("trackBarFocusPosition.ToolTip"));
            trackBarFocusPosition.Value = 50;
            trackBarFocusPosition.Scroll += new System.EventHandler(trackBarFocusPosition_Scroll);
            trackBarFocusPosition.MouseCaptureChanged += new System.EventHandler(trackBarFocusPosition_MouseCaptureChanged);
            trackBarFocusPosition.MouseDown += new MouseEventHandler(trackBarFocusPosition_MouseDown);
            //
            // labelND
            //
            resources.ApplyResources(labelND, "labelND");
            tableLayoutPanel.SetColumnSpan(labelND, 2);
            labelND.Name = "labelND";
            toolTip.SetToolTip(labelND, resources.GetString("labelND.ToolTip"));
            //
            // buttonIrisOpen
            //
            resources.ApplyResources(buttonIrisOpen, "buttonIrisOpen");
            buttonIrisOpen.Name = "buttonIrisOpen";
            toolTip.SetToolTip(buttonIrisOpen, resources.GetString("buttonIrisOpen.ToolTip"));
            buttonIrisOpen.UseVisualStyleBackColor = true;
            buttonIrisOpen.Click += new System.EventHandler(buttonIrisOpen_Click);
            //
            // buttonNDUp
            //
            resources.ApplyResources(buttonNDUp, "buttonNDUp");
            buttonNDUp.Name = "buttonNDUp";
            toolTip.SetToolTip(buttonNDUp, resources.GetString("buttonNDUp.ToolTip"));
            buttonNDUp.UseVisualStyleBackColor = true;
            buttonNDUp.Click += new System.EventHandler(buttonNDUp_Click);
            //
            // buttonNDDown
            //
            resources.ApplyResources(buttonNDDown, "buttonNDDown");
            buttonNDDown.Name = "buttonNDDown";
            toolTip.SetToolTip(buttonNDDown, resources.GetString("buttonNDDown.ToolTip"));
            buttonNDDown.UseVisualStyleBackColor = true;
            buttonNDDown.Click += new System.EventHandler(buttonNDDown_Click);
            //
            // buttonIrisClose
            //
            resources.ApplyResources(buttonIrisClose, "buttonIrisClose");
            buttonIrisClose.Name = "buttonIrisClose";
            toolTip.SetToolTip(buttonIrisClose, resources.GetString("buttonIrisClose.ToolTip"));
            buttonIrisClose.UseVisualStyleBackColor = true;
            buttonIrisClose.Click += new System.EventHandler(buttonIrisClose_Click);
            //
            // labelIris
            //
            resources.ApplyResources(labelIris, "labelIris");
            tableLayoutPanel.SetColumnSpan(labelIris, 2);
            labelIris.Name = "labelIris";
            toolTip.SetToolTip(labelIris, resources.GetString("labelIris.ToolTip"));
            //
            // buttonShutterUp
            //
            resources.ApplyResources(buttonShutterUp, "buttonShutterUp");
            buttonShutterUp.Name = "buttonShutterUp";
            toolTip.SetToolTip(buttonShutterUp, resources.GetString("buttonShutterUp.ToolTip"));
            buttonShutterUp.UseVisualStyleBackColor = true;
            buttonShutterUp.Click += new System.EventHandler(buttonShutterUp_Click);
            //
            // labelAssign
            //
            resources.ApplyResources(labelAssign, "labelAssign");
            tableLayoutPanel.SetColumnSpan(labelAssign, 3);
            labelAssign.Name = "labelAssign";
            toolTip.SetToolTip(labelAssign, resources.GetString("labelAssign.ToolTip"));
            //
            // buttonShutterDown
            //
            resources.ApplyResources(buttonShutterDown, "buttonShutterDown");
            buttonShutterDown.Name = "buttonShutterDown";
            toolTip.SetToolTip(buttonShutterDown, resources.GetString("buttonShutterDown.ToolTip"));
            buttonShutterDown.UseVisualStyleBackColor = true;
            buttonShutterDown.Click += new System.EventHandler(buttonShutterDown_Click);
            //
            // buttonAssign3
            //
            resources.ApplyResources(buttonAssign3, "buttonAssign3");
            buttonAssign3.Name = "buttonAssign3";
            toolTip.SetToolTip(buttonAssign3, resources.GetString("buttonAssign3.ToolTip"));
            buttonAssign3.UseVisualStyleBackColor = true;
            buttonAssign3.Click += new System.EventHandler(buttonAssign3_Click);
            //
            // labelShutter
            //
            resources.ApplyResources(labelShutter, "labelShutter");
            tableLayoutPanel.SetColumnSpan(labelShutter, 3);
            labelShutter.Name = "labelShutter";
            toolTip.SetToolTip(labelShutter, resources.GetString("labelShutter.ToolTip"));
            //
            // buttonAssign2
            //
            resources.ApplyResources(buttonAssign2, "buttonAssign2");
            buttonAssign2.Name = "buttonAssign2";
            toolTip.SetToolTip(buttonAssign2, resources.GetString("buttonAssign2.ToolTip"));
            buttonAssign2.UseVisualStyleBackColor = true;
            buttonAssign2.Click += new System.EventHandler(buttonAssign2_Click);
            //
            // buttonGainUp
            //
            resources.ApplyResources(buttonGainUp, "buttonGainUp");
            buttonGainUp.Name = "buttonGainUp";
            toolTip.SetToolTip(buttonGainUp, resources.GetString("buttonGainUp.ToolTip"));
            buttonGainUp.UseVisualStyleBackColor = true;
            buttonGainUp.Click += new System.EventHandler(buttonGainUp_Click);
            //
            // buttonGainDown
            //
            resources.ApplyResources(buttonGainDown, "buttonGainDown");
            buttonGainDown.Name = "buttonGainDown";
            toolTip.SetToolTip(buttonGainDown, resources.GetString("buttonGainDown.ToolTip"));
            buttonGainDown.UseVisualStyleBackColor = true;
            buttonGainDown.Click += new System.EventHandler(buttonGainDown_Click);
            //
            // buttonDownLeft
            //
            resources.ApplyResources(buttonDownLeft, "buttonDownLeft");
            buttonDownLeft.Name = "buttonDownLeft";
            toolTip.SetToolTip(buttonDownLeft, resources.GetString("buttonDownLeft.ToolTip"));
            buttonDownLeft.UseVisualStyleBackColor = true;
            buttonDownLeft.Click += new System.EventHandler(buttonDownLeft_Click);
            buttonDownLeft.MouseDown += new MouseEventHandler(buttonDownLeft_MouseDown);
            buttonDownLeft.MouseUp += new MouseEventHandler(buttonDownLeft_MouseUp);
            //
            // labelGain
            //
            resources.ApplyResources(labelGain, "labelGain");
            tableLayoutPanel.SetColumnSpan(labelGain, 2);
            labelGain.Name = "labelGain";
            toolTip.SetToolTip(labelGain, resources.GetString("labelGain.ToolTip"));
            //
            // buttonDownRight
            //
            resources.ApplyResources(buttonDownRight, "buttonDownRight");
            buttonDownRight.BackgroundImage = Resources.menu;
            buttonDownRight.Name = "buttonDownRight";
            toolTip.SetToolTip(buttonDownRight, resources.GetString("buttonDownRight.ToolTip"));
            buttonDownRight.UseVisualStyleBackColor = true;
            buttonDownRight.Click += new System.EventHandler(buttonDownRight_Click);
            buttonDownRight.MouseDown += new MouseEventHandler(buttonDownRight_MouseDown);
            buttonDownRight.MouseUp += new MouseEventHandler(buttonDownRight_MouseUp);
            //
            // labelCameraControl
            //
            resources.ApplyResources(labelCameraControl, "labelCameraControl");
            tableLayoutPanel.SetColumnSpan(labelCameraControl, 7);
            labelCameraControl.Name = "labelCameraControl";
            toolTip.SetToolTip(labelCameraControl, resources.GetString("labelCameraControl.ToolTip"));
            //
            // buttonUpRight
            //
            resources.ApplyResources(buttonUpRight, "buttonUpRight");
            buttonUpRight.BackgroundImage = Resources.cancel;
            buttonUpRight.Name = "buttonUpRight";
            toolTip.SetToolTip(buttonUpRight, resources.GetString("buttonUpRight.ToolTip"));
            buttonUpRight.UseVisualStyleBackColor = true;
            buttonUpRight.Click += new System.EventHandler(buttonUpRight_Click);
            buttonUpRight.MouseDown += new MouseEventHandler(buttonUpRight_MouseDown);
            buttonUpRight.MouseUp += new MouseEventHandler(buttonUpRight_MouseUp);
            //
            // buttonLeft
            //
            resources.ApplyResources(buttonLeft, "buttonLeft");
            buttonLeft.BackgroundImage = Resources.canonleft;
            buttonLeft.Name = "buttonLeft";
            toolTip.SetToolTip(buttonLeft, resources.GetString("buttonLeft.ToolTip"));
            buttonLeft.UseVisualStyleBackColor = true;
            buttonLeft.Click += new System.EventHandler(buttonLeft_Click);
            buttonLeft.MouseDown += new MouseEventHandler(buttonLeft_MouseDown);
            buttonLeft.MouseUp += new MouseEventHandler(buttonLeft_MouseUp);
            //
            // buttonUp
            //
            resources.ApplyResources(buttonUp, "buttonUp");
            buttonUp.BackgroundImage = Resources.canonup;
            buttonUp.Name = "buttonUp";
            toolTip.SetToolTip(buttonUp, resources.GetString("buttonUp.ToolTip"));
            buttonUp.UseVisualStyleBackColor = true;
            buttonUp.Click += new System.EventHandler(buttonUp_Click);
            buttonUp.MouseDown += new MouseEventHandler(buttonUp_MouseDown);
            buttonUp.MouseUp += new MouseEventHandler(buttonUp_MouseUp);
            //
            // buttonRight
            //
            resources.ApplyResources(buttonRight, "buttonRight");
            buttonRight.BackgroundImage = Resources.canonright;
            buttonRight.Name = "buttonRight";
            toolTip.SetToolTip(buttonRight, resources.GetString("buttonRight.ToolTip"));
            buttonRight.UseVisualStyleBackColor = true;
            buttonRight.Click += new System.EventHandler(buttonRight_Click);
            buttonRight.MouseDown += new MouseEventHandler(buttonRight_MouseDown);
            buttonRight.MouseUp += new MouseEventHandler(buttonRight_MouseUp);
            //
            // buttonDown
            //
            resources.ApplyResources(buttonDown, "buttonDown");
            buttonDown.BackgroundImage = Resources.canondown;
            buttonDown.Name = "buttonDown";
            toolTip.SetToolTip(buttonDown, resources.GetString("buttonDown.ToolTip"));
            buttonDown.UseVisualStyleBackColor = true;
            buttonDown.Click += new System.EventHandler(buttonDown_Click);
            buttonDown.MouseDown += new MouseEventHandler(buttonDown_MouseDown);
            buttonDown.MouseUp += new MouseEventHandler(buttonDown_MouseUp);
            //
            // buttonAssign1
            //
            resources.ApplyResources(buttonAssign1, "buttonAssign1");
            buttonAssign1.Name = "buttonAssign1";
            toolTip.SetToolTip(buttonAssign1, resources.GetString("buttonAssign1.ToolTip"));
            buttonAssign1.UseVisualStyleBackColor = true;
            buttonAssign1.Click += new System.EventHandler(buttonAssign1_Click);
            //
            // labelLensControl
            //
            resources.ApplyResources(labelLensControl, "labelLensControl");
            tableLayoutPanel.SetColumnSpan(labelLensControl, 7);
            labelLensControl.Name = "labelLensControl";
            toolTip.SetToolTip(labelLensControl, resources.GetString("labelLensControl.ToolTip"));
            //
            // labelZoom
            //
            resources.ApplyResources(labelZoom, "labelZoom");
            tableLayoutPanel.SetColumnSpan(labelZoom, 2);
            labelZoom.Name = "labelZoom";
            toolTip.SetToolTip(labelZoom, resources.GetString("labelZoom.ToolTip"));
            //
            // labelFocus
            //
            resources.ApplyResources(labelFocus, "labelFocus");
            tableLayoutPanel.SetColumnSpan(labelFocus, 3);
            labelFocus.Name = "labelFocus";
            toolTip.SetToolTip(labelFocus, resources.GetString("labelFocus.ToolTip"));
            //
            // buttonZoomOut
            //
            resources.ApplyResources(buttonZoomOut, "buttonZoomOut");
            buttonZoomOut.Name = "buttonZoomOut";
            toolTip.SetToolTip(buttonZoomOut, resources.GetString("buttonZoomOut.ToolTip"));
            buttonZoomOut.UseVisualStyleBackColor = true;
            buttonZoomOut.MouseDown += new MouseEventHandler(buttonZoomOut_MouseDown);
            buttonZoomOut.MouseUp += new MouseEventHandler(buttonZoomOut_MouseUp);
            //
            // buttonZoomIn
            //
            resources.ApplyResources(buttonZoomIn, "buttonZoomIn");
            buttonZoomIn.Name = "buttonZoomIn";
            toolTip.SetToolTip(buttonZoomIn, resources.GetString("buttonZoomIn.ToolTip"));
            buttonZoomIn.UseVisualStyleBackColor = true;
            buttonZoomIn.MouseDown += new MouseEventHandler(buttonZoomIn_MouseDown);
            buttonZoomIn.MouseUp += new MouseEventHandler(buttonZoomIn_MouseUp);
            //
            // buttonFocusNear
            //
            resources.ApplyResources(buttonFocusNear, "buttonFocusNear");
            buttonFocusNear.Name = "buttonFocusNear";
            toolTip.SetToolTip(buttonFocusNear, resources.GetString("buttonFocusNear.ToolTip"));
            buttonFocusNear.UseVisualStyleBackColor = true;
            buttonFocusNear.MouseDown += new MouseEventHandler(buttonFocusNear_MouseDown);
            buttonFocusNear.MouseUp += new MouseEventHandler(buttonFocusNear_MouseUp);
            //
            // buttonFocusFar
            //
            resources.ApplyResources(buttonFocusFar, "buttonFocusFar");
            buttonFocusFar.Name = "buttonFocusFar";
            toolTip.SetToolTip(buttonFocusFar, resources.GetString("buttonFocusFar.ToolTip"));
            buttonFocusFar.UseVisualStyleBackColor = true;
            buttonFocusFar.MouseDown += new MouseEventHandler(buttonFocusFar_MouseDown);
            buttonFocusFar.MouseUp += new MouseEventHandler(buttonFocusFar_MouseUp);
            //
            // labelIR
            //
            resources.ApplyResources(labelIR, "labelIR");
            tableLayoutPanel.SetColumnSpan(labelIR, 2);
            labelIR.Name = "labelIR";
            toolTip.SetToolTip(labelIR, resources.GetString("labelIR.ToolTip"));
            //
            // buttonIROff
            //
            resources.ApplyResources(buttonIROff, "buttonIROff");
            buttonIROff.Name = "buttonIROff";
            toolTip.SetToolTip(buttonIROff, resources.GetString("buttonIROff.ToolTip"));
            buttonIROff.UseVisualStyleBackColor = true;
            buttonIROff.Click += new System.EventHandler(buttonIROff_Click);
            //
            // buttonIROn
            //
            resources.ApplyResources(buttonIROn, "buttonIROn");
            buttonIROn.Name = "buttonIROn";
            toolTip.SetToolTip(buttonIROn, resources.GetString("buttonIROn.ToolTip"));
            buttonIROn.UseVisualStyleBackColor = true;
            buttonIROn.Click += new System.EventHandler(buttonIROn_Click);
            //
            // trackBarZoomPosition
            //
            resources.ApplyResources(trackBarZoomPosition, "trackBarZoomPosition");
            tableLayoutPanel.SetColumnSpan(trackBarZoomPosition, 2);
            trackBarZoomPosition.LargeChange = 0;
            trackBarZoomPosition.Maximum = 100;
            trackBarZoomPosition.Minimum = 1;
            trackBarZoomPosition.Name = "trackBarZoomPosition";
            trackBarZoomPosition.SmallChange = 0;
            trackBarZoomPosition.TickFrequency = 20;
            toolTip.SetToolTip(trackBarZoomPosition, resources.GetString("trackBarZoomPosition.ToolTip"));
            trackBarZoomPosition.Value = 50;
            trackBarZoomPosition.Scroll += new System.EventHandler(trackBarZoomPosition_Scroll);
            trackBarZoomPosition.MouseCaptureChanged += new System.EventHandler(trackBarZoomPosition_MouseCaptureChanged);
            trackBarZoomPosition.MouseDown += new MouseEventHandler(trackBarZoomPosition_MouseDown);
            //
            // trackBarZoomSpeed
            //
            resources.ApplyResources(trackBarZoomSpeed, "trackBarZoomSpeed");
            tableLayoutPanel.SetColumnSpan(trackBarZoomSpeed, 2);
            trackBarZoomSpeed.LargeChange = 0;
            trackBarZoomSpeed.Maximum = 100;
            trackBarZoomSpeed.Minimum = 1;
            trackBarZoomSpeed.Name = "trackBarZoomSpeed";
            trackBarZoomSpeed.SmallChange = 0;
            trackBarZoomSpeed.TickFrequency = 20;
            toolTip.SetToolTip(trackBarZoomSpeed, resources.GetString("trackBarZoomSpeed.ToolTip"));
            trackBarZoomSpeed.Value = 50;
            trackBarZoomSpeed.Scroll += new System.EventHandler(trackBarZoomSpeed_Scroll);
            trackBarZoomSpeed.MouseCaptureChanged += new System.EventHandler(trackBarZoomSpeed_MouseCaptureChanged);
            trackBarZoomSpeed.MouseDown += new MouseEventHandler(trackBarZoomSpeed_MouseDown);
            //
            // checkBoxPTMode
            //
            resources.ApplyResources(checkBoxPTMode, "checkBoxPTMode");
            checkBoxPTMode.BackgroundImage = Resources.pantiltoff;
            checkBoxPTMode.Name = "checkBoxPTMode";
            toolTip.SetToolTip(checkBoxPTMode, resources.GetString("checkBoxPTMode.ToolTip"));
            checkBoxPTMode.UseVisualStyleBackColor = true;
            checkBoxPTMode.CheckedChanged += new System.EventHandler(checkBoxPTMode_CheckedChanged);
            //
            // timerTrackbar
            //
            timerTrackbar.Tick += new System.EventHandler(timerTrackbar_Tick);
            //
            // CanonMEControl
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            MinimumSize = new Size(152, 390);
            Name = "CanonMEControl";
            toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)trackBarPanTiltSpeed).EndInit();
            ((ISupportInitialize)trackBarFocusPosition).EndInit();
            ((ISupportInitialize)trackBarZoomPosition).EndInit();
            ((ISupportInitialize)trackBarZoomSpeed).EndInit();
            ResumeLayout(false);
        }

        private AutoBackgroundImageButton buttonUp;
        private AutoBackgroundImageButton buttonLeft;
        private AutoBackgroundImageButton buttonRight;
        private TableLayoutPanel tableLayoutPanel;
        private ToolTip toolTip;
        private AutoBackgroundImageButton buttonDown;
        private AutoBackgroundImageButton buttonDownRight;
        private Label labelCameraControl;
        private AutoBackgroundImageButton buttonUpRight;
        private AutoBackgroundImageButton buttonDownLeft;
        private Label labelAssign;
        private AutoBackgroundImageButton buttonAssign3;
        private AutoBackgroundImageButton buttonAssign1;
        private AutoBackgroundImageButton buttonAssign2;
        private Label labelND;
        private Label labelIris;
        private Label labelShutter;
        private AutoBackgroundImageButton buttonIROn;
        private AutoBackgroundImageButton buttonIROff;
        private Label labelIR;
        private Label labelGain;
        private Label labelLensControl;
        private Label labelZoom;
        private Label labelFocus;
        private AutoBackgroundImageButton buttonZoomOut;
        private AutoBackgroundImageButton buttonZoomIn;
        private AutoBackgroundImageButton buttonFocusNear;
        private AutoBackgroundImageButton buttonFocusFar;
        private AutoBackgroundImageButton buttonIrisClose;
        private AutoBackgroundImageButton buttonIrisOpen;
        private AutoBackgroundImageButton buttonNDDown;
        private AutoBackgroundImageButton buttonNDUp;
        private Label labelZoomSpeed;
        private Label labelFocusPosition;
        private Label labelZoomPosition;
        private TrackBar trackBarFocusPosition;
        private AutoBackgroundImageButton buttonShutterUp;
        private AutoBackgroundImageButton buttonShutterDown;
        private AutoBackgroundImageButton buttonGainUp;
        private AutoBackgroundImageButton buttonGainDown;
        private TrackBar trackBarZoomPosition;
        private TrackBar trackBarZoomSpeed;
        private AutoBackgroundImageButton buttonAF;
        private Timer timerTrackbar;
        private CheckBox checkBoxPTMode;
        private AutoBackgroundImageButton buttonUpLeft;
        private TrackBar trackBarPanTiltSpeed;
    }
}
