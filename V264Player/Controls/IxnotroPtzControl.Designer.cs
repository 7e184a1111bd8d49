namespace V264Player.Controls
{
    partial class IxnotroPtzControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IxnotroPtzControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelGain = new System.Windows.Forms.Label();
            this.labelIris = new System.Windows.Forms.Label();
            this.labelShutter = new System.Windows.Forms.Label();
            this.labelExposure = new System.Windows.Forms.Label();
            this.labelInvert = new System.Windows.Forms.Label();
            this.labelPicture = new System.Windows.Forms.Label();
            this.labelBacklight = new System.Windows.Forms.Label();
            this.labelFocus = new System.Windows.Forms.Label();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonDownLeft = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonLeft = new System.Windows.Forms.Button();
            this.buttonDownRight = new System.Windows.Forms.Button();
            this.buttonRight = new System.Windows.Forms.Button();
            this.buttonUpLeft = new System.Windows.Forms.Button();
            this.buttonUpRight = new System.Windows.Forms.Button();
            this.trackBarSpeed = new System.Windows.Forms.TrackBar();
            this.buttonZoomIn = new System.Windows.Forms.Button();
            this.buttonZoomOut = new System.Windows.Forms.Button();
            this.buttonFocusFar = new System.Windows.Forms.Button();
            this.labelZoom = new System.Windows.Forms.Label();
            this.buttonFocusNear = new System.Windows.Forms.Button();
            this.buttonAutoFocus = new System.Windows.Forms.Button();
            this.buttonManualFocus = new System.Windows.Forms.Button();
            this.buttonBacklightOn = new System.Windows.Forms.Button();
            this.buttonBacklightOff = new System.Windows.Forms.Button();
            this.buttonPictureBW = new System.Windows.Forms.Button();
            this.buttonPictureNormal = new System.Windows.Forms.Button();
            this.buttonAutoExposure = new System.Windows.Forms.Button();
            this.buttonManualExposure = new System.Windows.Forms.Button();
            this.buttonShutterMinus = new System.Windows.Forms.Button();
            this.buttonShutterPlus = new System.Windows.Forms.Button();
            this.buttonIrisClose = new System.Windows.Forms.Button();
            this.buttonIrisOpen = new System.Windows.Forms.Button();
            this.buttonInvertSave = new System.Windows.Forms.Button();
            this.buttonGainMinus = new System.Windows.Forms.Button();
            this.buttonGainPlus = new System.Windows.Forms.Button();
            this.buttonInvertReverse = new System.Windows.Forms.Button();
            this.buttonInvertNormal = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelGain, 2, 10);
            this.tableLayoutPanel1.Controls.Add(this.labelIris, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.labelShutter, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelExposure, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelInvert, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.labelPicture, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.labelBacklight, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.labelFocus, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.buttonDown, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonDownLeft, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonUp, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonLeft, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonDownRight, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonRight, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonUpLeft, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonUpRight, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.trackBarSpeed, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.buttonZoomIn, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonZoomOut, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonFocusFar, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelZoom, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonFocusNear, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.buttonAutoFocus, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.buttonManualFocus, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.buttonBacklightOn, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.buttonBacklightOff, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.buttonPictureBW, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.buttonPictureNormal, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.buttonAutoExposure, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.buttonManualExposure, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.buttonShutterMinus, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.buttonShutterPlus, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.buttonIrisClose, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.buttonIrisOpen, 3, 9);
            this.tableLayoutPanel1.Controls.Add(this.buttonInvertSave, 2, 13);
            this.tableLayoutPanel1.Controls.Add(this.buttonGainMinus, 2, 11);
            this.tableLayoutPanel1.Controls.Add(this.buttonGainPlus, 3, 11);
            this.tableLayoutPanel1.Controls.Add(this.buttonInvertReverse, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.buttonInvertNormal, 1, 13);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelGain
            // 
            resources.ApplyResources(this.labelGain, "labelGain");
            this.tableLayoutPanel1.SetColumnSpan(this.labelGain, 2);
            this.labelGain.Name = "labelGain";
            // 
            // labelIris
            // 
            resources.ApplyResources(this.labelIris, "labelIris");
            this.tableLayoutPanel1.SetColumnSpan(this.labelIris, 2);
            this.labelIris.Name = "labelIris";
            // 
            // labelShutter
            // 
            resources.ApplyResources(this.labelShutter, "labelShutter");
            this.tableLayoutPanel1.SetColumnSpan(this.labelShutter, 2);
            this.labelShutter.Name = "labelShutter";
            // 
            // labelExposure
            // 
            resources.ApplyResources(this.labelExposure, "labelExposure");
            this.tableLayoutPanel1.SetColumnSpan(this.labelExposure, 2);
            this.labelExposure.Name = "labelExposure";
            // 
            // labelInvert
            // 
            resources.ApplyResources(this.labelInvert, "labelInvert");
            this.tableLayoutPanel1.SetColumnSpan(this.labelInvert, 2);
            this.labelInvert.Name = "labelInvert";
            // 
            // labelPicture
            // 
            resources.ApplyResources(this.labelPicture, "labelPicture");
            this.tableLayoutPanel1.SetColumnSpan(this.labelPicture, 2);
            this.labelPicture.Name = "labelPicture";
            // 
            // labelBacklight
            // 
            resources.ApplyResources(this.labelBacklight, "labelBacklight");
            this.tableLayoutPanel1.SetColumnSpan(this.labelBacklight, 2);
            this.labelBacklight.Name = "labelBacklight";
            // 
            // labelFocus
            // 
            resources.ApplyResources(this.labelFocus, "labelFocus");
            this.tableLayoutPanel1.SetColumnSpan(this.labelFocus, 2);
            this.labelFocus.Name = "labelFocus";
            // 
            // buttonDown
            // 
            this.buttonDown.BackgroundImage = global::V264Player.Controls.Properties.Resources.down;
            resources.ApplyResources(this.buttonDown, "buttonDown");
            this.buttonDown.Name = "buttonDown";
            this.toolTip.SetToolTip(this.buttonDown, resources.GetString("buttonDown.ToolTip"));
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.EnabledChanged += new System.EventHandler(this.buttonDown_EnabledChanged);
            this.buttonDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDown_MouseDown);
            this.buttonDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonDown_MouseUp);
            // 
            // buttonDownLeft
            // 
            this.buttonDownLeft.BackgroundImage = global::V264Player.Controls.Properties.Resources.downleft;
            resources.ApplyResources(this.buttonDownLeft, "buttonDownLeft");
            this.buttonDownLeft.Name = "buttonDownLeft";
            this.toolTip.SetToolTip(this.buttonDownLeft, resources.GetString("buttonDownLeft.ToolTip"));
            this.buttonDownLeft.UseVisualStyleBackColor = true;
            this.buttonDownLeft.EnabledChanged += new System.EventHandler(this.buttonDownLeft_EnabledChanged);
            this.buttonDownLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDownLeft_MouseDown);
            this.buttonDownLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonDownLeft_MouseUp);
            // 
            // buttonUp
            // 
            this.buttonUp.BackgroundImage = global::V264Player.Controls.Properties.Resources.up;
            resources.ApplyResources(this.buttonUp, "buttonUp");
            this.buttonUp.Name = "buttonUp";
            this.toolTip.SetToolTip(this.buttonUp, resources.GetString("buttonUp.ToolTip"));
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.EnabledChanged += new System.EventHandler(this.buttonUp_EnabledChanged);
            this.buttonUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonUp_MouseDown);
            this.buttonUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonUp_MouseUp);
            // 
            // buttonLeft
            // 
            this.buttonLeft.BackgroundImage = global::V264Player.Controls.Properties.Resources.left;
            resources.ApplyResources(this.buttonLeft, "buttonLeft");
            this.buttonLeft.Name = "buttonLeft";
            this.toolTip.SetToolTip(this.buttonLeft, resources.GetString("buttonLeft.ToolTip"));
            this.buttonLeft.UseVisualStyleBackColor = true;
            this.buttonLeft.EnabledChanged += new System.EventHandler(this.buttonLeft_EnabledChanged);
            this.buttonLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonLeft_MouseDown);
            this.buttonLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonLeft_MouseUp);
            // 
            // buttonDownRight
            // 
            this.buttonDownRight.BackgroundImage = global::V264Player.Controls.Properties.Resources.downright;
            resources.ApplyResources(this.buttonDownRight, "buttonDownRight");
            this.buttonDownRight.Name = "buttonDownRight";
            this.toolTip.SetToolTip(this.buttonDownRight, resources.GetString("buttonDownRight.ToolTip"));
            this.buttonDownRight.UseVisualStyleBackColor = true;
            this.buttonDownRight.EnabledChanged += new System.EventHandler(this.buttonDownRight_EnabledChanged);
            this.buttonDownRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDownRight_MouseDown);
            this.buttonDownRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonDownRight_MouseUp);
            // 
            // buttonRight
            // 
            this.buttonRight.BackgroundImage = global::V264Player.Controls.Properties.Resources.right;
            resources.ApplyResources(this.buttonRight, "buttonRight");
            this.buttonRight.Name = "buttonRight";
            this.toolTip.SetToolTip(this.buttonRight, resources.GetString("buttonRight.ToolTip"));
            this.buttonRight.UseVisualStyleBackColor = true;
            this.buttonRight.EnabledChanged += new System.EventHandler(this.buttonRight_EnabledChanged);
            this.buttonRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonRight_MouseDown);
            this.buttonRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonRight_MouseUp);
            // 
            // buttonUpLeft
            // 
            this.buttonUpLeft.BackgroundImage = global::V264Player.Controls.Properties.Resources.upleft;
            resources.ApplyResources(this.buttonUpLeft, "buttonUpLeft");
            this.buttonUpLeft.Name = "buttonUpLeft";
            this.toolTip.SetToolTip(this.buttonUpLeft, resources.GetString("buttonUpLeft.ToolTip"));
            this.buttonUpLeft.UseVisualStyleBackColor = true;
            this.buttonUpLeft.EnabledChanged += new System.EventHandler(this.buttonUpLeft_EnabledChanged);
            this.buttonUpLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonUpLeft_MouseDown);
            this.buttonUpLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonUpLeft_MouseUp);
            // 
            // buttonUpRight
            // 
            this.buttonUpRight.BackgroundImage = global::V264Player.Controls.Properties.Resources.upright;
            resources.ApplyResources(this.buttonUpRight, "buttonUpRight");
            this.buttonUpRight.Name = "buttonUpRight";
            this.toolTip.SetToolTip(this.buttonUpRight, resources.GetString("buttonUpRight.ToolTip"));
            this.buttonUpRight.UseVisualStyleBackColor = true;
            this.buttonUpRight.EnabledChanged += new System.EventHandler(this.buttonUpRight_EnabledChanged);
            this.buttonUpRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonUpRight_MouseDown);
            this.buttonUpRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonUpRight_MouseUp);
            // 
            // trackBarSpeed
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.trackBarSpeed, 4);
            resources.ApplyResources(this.trackBarSpeed, "trackBarSpeed");
            this.trackBarSpeed.Maximum = 100;
            this.trackBarSpeed.Minimum = 1;
            this.trackBarSpeed.Name = "trackBarSpeed";
            this.trackBarSpeed.TickFrequency = 10;
            this.toolTip.SetToolTip(this.trackBarSpeed, resources.GetString("trackBarSpeed.ToolTip"));
            this.trackBarSpeed.Value = 50;
            this.trackBarSpeed.ValueChanged += new System.EventHandler(this.trackBarSpeed_ValueChanged);
            // 
            // buttonZoomIn
            // 
            resources.ApplyResources(this.buttonZoomIn, "buttonZoomIn");
            this.buttonZoomIn.Name = "buttonZoomIn";
            this.toolTip.SetToolTip(this.buttonZoomIn, resources.GetString("buttonZoomIn.ToolTip"));
            this.buttonZoomIn.UseVisualStyleBackColor = true;
            this.buttonZoomIn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonZoomIn_MouseDown);
            this.buttonZoomIn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonZoomIn_MouseUp);
            // 
            // buttonZoomOut
            // 
            resources.ApplyResources(this.buttonZoomOut, "buttonZoomOut");
            this.buttonZoomOut.Name = "buttonZoomOut";
            this.toolTip.SetToolTip(this.buttonZoomOut, resources.GetString("buttonZoomOut.ToolTip"));
            this.buttonZoomOut.UseVisualStyleBackColor = true;
            this.buttonZoomOut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonZoomOut_MouseDown);
            this.buttonZoomOut.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonZoomOut_MouseUp);
            // 
            // buttonFocusFar
            // 
            resources.ApplyResources(this.buttonFocusFar, "buttonFocusFar");
            this.buttonFocusFar.Name = "buttonFocusFar";
            this.toolTip.SetToolTip(this.buttonFocusFar, resources.GetString("buttonFocusFar.ToolTip"));
            this.buttonFocusFar.UseVisualStyleBackColor = true;
            this.buttonFocusFar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonFocusFar_MouseDown);
            this.buttonFocusFar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonFocusFar_MouseUp);
            // 
            // labelZoom
            // 
            resources.ApplyResources(this.labelZoom, "labelZoom");
            this.labelZoom.Name = "labelZoom";
            // 
            // buttonFocusNear
            // 
            resources.ApplyResources(this.buttonFocusNear, "buttonFocusNear");
            this.buttonFocusNear.Name = "buttonFocusNear";
            this.toolTip.SetToolTip(this.buttonFocusNear, resources.GetString("buttonFocusNear.ToolTip"));
            this.buttonFocusNear.UseVisualStyleBackColor = true;
            this.buttonFocusNear.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonFocusNear_MouseDown);
            this.buttonFocusNear.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonFocusNear_MouseUp);
            // 
            // buttonAutoFocus
            // 
            resources.ApplyResources(this.buttonAutoFocus, "buttonAutoFocus");
            this.buttonAutoFocus.Name = "buttonAutoFocus";
            this.toolTip.SetToolTip(this.buttonAutoFocus, resources.GetString("buttonAutoFocus.ToolTip"));
            this.buttonAutoFocus.UseVisualStyleBackColor = true;
            this.buttonAutoFocus.Click += new System.EventHandler(this.buttonAutoFocus_Click);
            // 
            // buttonManualFocus
            // 
            resources.ApplyResources(this.buttonManualFocus, "buttonManualFocus");
            this.buttonManualFocus.Name = "buttonManualFocus";
            this.toolTip.SetToolTip(this.buttonManualFocus, resources.GetString("buttonManualFocus.ToolTip"));
            this.buttonManualFocus.UseVisualStyleBackColor = true;
            this.buttonManualFocus.Click += new System.EventHandler(this.buttonManualFocus_Click);
            // 
            // buttonBacklightOn
            // 
            resources.ApplyResources(this.buttonBacklightOn, "buttonBacklightOn");
            this.buttonBacklightOn.Name = "buttonBacklightOn";
            this.toolTip.SetToolTip(this.buttonBacklightOn, resources.GetString("buttonBacklightOn.ToolTip"));
            this.buttonBacklightOn.UseVisualStyleBackColor = true;
            this.buttonBacklightOn.Click += new System.EventHandler(this.buttonBacklightOn_Click);
            // 
            // buttonBacklightOff
            // 
            resources.ApplyResources(this.buttonBacklightOff, "buttonBacklightOff");
            this.buttonBacklightOff.Name = "buttonBacklightOff";
            this.toolTip.SetToolTip(this.buttonBacklightOff, resources.GetString("buttonBacklightOff.ToolTip"));
            this.buttonBacklightOff.UseVisualStyleBackColor = true;
            this.buttonBacklightOff.Click += new System.EventHandler(this.buttonBacklightOff_Click);
            // 
            // buttonPictureBW
            // 
            resources.ApplyResources(this.buttonPictureBW, "buttonPictureBW");
            this.buttonPictureBW.Name = "buttonPictureBW";
            this.toolTip.SetToolTip(this.buttonPictureBW, resources.GetString("buttonPictureBW.ToolTip"));
            this.buttonPictureBW.UseVisualStyleBackColor = true;
            this.buttonPictureBW.Click += new System.EventHandler(this.buttonPictureBW_Click);
            // 
            // buttonPictureNormal
            // 
            resources.ApplyResources(this.buttonPictureNormal, "buttonPictureNormal");
            this.buttonPictureNormal.Name = "buttonPictureNormal";
            this.toolTip.SetToolTip(this.buttonPictureNormal, resources.GetString("buttonPictureNormal.ToolTip"));
            this.buttonPictureNormal.UseVisualStyleBackColor = true;
            this.buttonPictureNormal.Click += new System.EventHandler(this.buttonPictureNormal_Click);
            // 
            // buttonAutoExposure
            // 
            resources.ApplyResources(this.buttonAutoExposure, "buttonAutoExposure");
            this.buttonAutoExposure.Name = "buttonAutoExposure";
            this.toolTip.SetToolTip(this.buttonAutoExposure, resources.GetString("buttonAutoExposure.ToolTip"));
            this.buttonAutoExposure.UseVisualStyleBackColor = true;
            this.buttonAutoExposure.Click += new System.EventHandler(this.buttonAutoExposure_Click);
            // 
            // buttonManualExposure
            // 
            resources.ApplyResources(this.buttonManualExposure, "buttonManualExposure");
            this.buttonManualExposure.Name = "buttonManualExposure";
            this.toolTip.SetToolTip(this.buttonManualExposure, resources.GetString("buttonManualExposure.ToolTip"));
            this.buttonManualExposure.UseVisualStyleBackColor = true;
            this.buttonManualExposure.Click += new System.EventHandler(this.buttonManualExposure_Click);
            // 
            // buttonShutterMinus
            // 
            resources.ApplyResources(this.buttonShutterMinus, "buttonShutterMinus");
            this.buttonShutterMinus.Name = "buttonShutterMinus";
            this.toolTip.SetToolTip(this.buttonShutterMinus, resources.GetString("buttonShutterMinus.ToolTip"));
            this.buttonShutterMinus.UseVisualStyleBackColor = true;
            this.buttonShutterMinus.Click += new System.EventHandler(this.buttonShutterMinus_Click);
            // 
            // buttonShutterPlus
            // 
            resources.ApplyResources(this.buttonShutterPlus, "buttonShutterPlus");
            this.buttonShutterPlus.Name = "buttonShutterPlus";
            this.toolTip.SetToolTip(this.buttonShutterPlus, resources.GetString("buttonShutterPlus.ToolTip"));
            this.buttonShutterPlus.UseVisualStyleBackColor = true;
            this.buttonShutterPlus.Click += new System.EventHandler(this.buttonShutterPlus_Click);
            // 
            // buttonIrisClose
            // 
            resources.ApplyResources(this.buttonIrisClose, "buttonIrisClose");
            this.buttonIrisClose.Name = "buttonIrisClose";
            this.toolTip.SetToolTip(this.buttonIrisClose, resources.GetString("buttonIrisClose.ToolTip"));
            this.buttonIrisClose.UseVisualStyleBackColor = true;
            this.buttonIrisClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonIrisClose_MouseDown);
            this.buttonIrisClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonIrisClose_MouseUp);
            // 
            // buttonIrisOpen
            // 
            resources.ApplyResources(this.buttonIrisOpen, "buttonIrisOpen");
            this.buttonIrisOpen.Name = "buttonIrisOpen";
            this.toolTip.SetToolTip(this.buttonIrisOpen, resources.GetString("buttonIrisOpen.ToolTip"));
            this.buttonIrisOpen.UseVisualStyleBackColor = true;
            this.buttonIrisOpen.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonIrisOpen_MouseDown);
            this.buttonIrisOpen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonIrisOpen_MouseUp);
            // 
            // buttonInvertSave
            // 
            resources.ApplyResources(this.buttonInvertSave, "buttonInvertSave");
            this.buttonInvertSave.Name = "buttonInvertSave";
            this.toolTip.SetToolTip(this.buttonInvertSave, resources.GetString("buttonInvertSave.ToolTip"));
            this.buttonInvertSave.UseVisualStyleBackColor = true;
            this.buttonInvertSave.Click += new System.EventHandler(this.buttonInvertSave_Click);
            // 
            // buttonGainMinus
            // 
            resources.ApplyResources(this.buttonGainMinus, "buttonGainMinus");
            this.buttonGainMinus.Name = "buttonGainMinus";
            this.toolTip.SetToolTip(this.buttonGainMinus, resources.GetString("buttonGainMinus.ToolTip"));
            this.buttonGainMinus.UseVisualStyleBackColor = true;
            this.buttonGainMinus.Click += new System.EventHandler(this.buttonGainMinus_Click);
            // 
            // buttonGainPlus
            // 
            resources.ApplyResources(this.buttonGainPlus, "buttonGainPlus");
            this.buttonGainPlus.Name = "buttonGainPlus";
            this.toolTip.SetToolTip(this.buttonGainPlus, resources.GetString("buttonGainPlus.ToolTip"));
            this.buttonGainPlus.UseVisualStyleBackColor = true;
            this.buttonGainPlus.Click += new System.EventHandler(this.buttonGainPlus_Click);
            // 
            // buttonInvertReverse
            // 
            resources.ApplyResources(this.buttonInvertReverse, "buttonInvertReverse");
            this.buttonInvertReverse.Name = "buttonInvertReverse";
            this.toolTip.SetToolTip(this.buttonInvertReverse, resources.GetString("buttonInvertReverse.ToolTip"));
            this.buttonInvertReverse.UseVisualStyleBackColor = true;
            this.buttonInvertReverse.Click += new System.EventHandler(this.buttonInvertReverse_Click);
            // 
            // buttonInvertNormal
            // 
            resources.ApplyResources(this.buttonInvertNormal, "buttonInvertNormal");
            this.buttonInvertNormal.Name = "buttonInvertNormal";
            this.toolTip.SetToolTip(this.buttonInvertNormal, resources.GetString("buttonInvertNormal.ToolTip"));
            this.buttonInvertNormal.UseVisualStyleBackColor = true;
            this.buttonInvertNormal.Click += new System.EventHandler(this.buttonInvertNormal_Click);
            // 
            // IxnotroPtzControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(152, 362);
            this.Name = "IxnotroPtzControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeed)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.Button buttonLeft;
        private System.Windows.Forms.Button buttonRight;
        private System.Windows.Forms.Button buttonDownRight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button buttonDownLeft;
        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.Button buttonUpLeft;
        private System.Windows.Forms.Button buttonUpRight;
        private System.Windows.Forms.Button buttonIrisClose;
        private System.Windows.Forms.Button buttonFocusFar;
        private System.Windows.Forms.Button buttonZoomOut;
        private System.Windows.Forms.Button buttonIrisOpen;
        private System.Windows.Forms.Button buttonFocusNear;
        private System.Windows.Forms.Button buttonZoomIn;
        private System.Windows.Forms.TrackBar trackBarSpeed;
        private System.Windows.Forms.Label labelFocus;
        private System.Windows.Forms.Label labelBacklight;
        private System.Windows.Forms.Button buttonBacklightOff;
        private System.Windows.Forms.Button buttonBacklightOn;
        private System.Windows.Forms.Label labelGain;
        private System.Windows.Forms.Label labelIris;
        private System.Windows.Forms.Label labelShutter;
        private System.Windows.Forms.Label labelExposure;
        private System.Windows.Forms.Label labelInvert;
        private System.Windows.Forms.Label labelPicture;
        private System.Windows.Forms.Label labelZoom;
        private System.Windows.Forms.Button buttonAutoFocus;
        private System.Windows.Forms.Button buttonManualFocus;
        private System.Windows.Forms.Button buttonPictureBW;
        private System.Windows.Forms.Button buttonPictureNormal;
        private System.Windows.Forms.Button buttonAutoExposure;
        private System.Windows.Forms.Button buttonManualExposure;
        private System.Windows.Forms.Button buttonShutterMinus;
        private System.Windows.Forms.Button buttonShutterPlus;
        private System.Windows.Forms.Button buttonInvertSave;
        private System.Windows.Forms.Button buttonInvertReverse;
        private System.Windows.Forms.Button buttonInvertNormal;
        private System.Windows.Forms.Button buttonGainMinus;
        private System.Windows.Forms.Button buttonGainPlus;
    }
}
