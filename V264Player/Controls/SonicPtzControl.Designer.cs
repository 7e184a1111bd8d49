namespace V264Player.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Properties;

    public partial class SonicPtzControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SonicPtzControl));
            this.panelUpLeft = new System.Windows.Forms.Panel();
            this.panelUp = new System.Windows.Forms.Panel();
            this.panelUpRight = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelDownRight = new System.Windows.Forms.Panel();
            this.panelDown = new System.Windows.Forms.Panel();
            this.panelDownLeft = new System.Windows.Forms.Panel();
            this.sonicJoystick1 = new SonicJoystick();
            this.panelPlay = new RoundedPanel();
            this.panelStop = new RoundedPanel();
            this.panelRecord = new RoundedPanel();
            this.panelFFwd = new RoundedPanel();
            this.labeFFwd = new System.Windows.Forms.Label();
            this.panelStepFwd = new RoundedPanel();
            this.labelStepFwd = new System.Windows.Forms.Label();
            this.panelStepRew = new RoundedPanel();
            this.labelStepRew = new System.Windows.Forms.Label();
            this.panelRewind = new RoundedPanel();
            this.labelRewind = new System.Windows.Forms.Label();
            this.panelBLC = new RoundedPanel();
            this.labelBLC = new System.Windows.Forms.Label();
            this.panelMode = new RoundedPanel();
            this.labelMode = new System.Windows.Forms.Label();
            this.panelAuto = new RoundedPanel();
            this.labelAuto = new System.Windows.Forms.Label();
            this.panelFocusOut = new RoundedPanel();
            this.labelFocusOut = new System.Windows.Forms.Label();
            this.panelFocusIn = new RoundedPanel();
            this.labelFocusIn = new System.Windows.Forms.Label();
            this.panelGainDown = new RoundedPanel();
            this.labelGainDown = new System.Windows.Forms.Label();
            this.panelGainUp = new RoundedPanel();
            this.labelGainUp = new System.Windows.Forms.Label();
            this.panelZoomMinus = new RoundedPanel();
            this.labelZoomMinus = new System.Windows.Forms.Label();
            this.panelZoomPlus = new RoundedPanel();
            this.labelZoomPlus = new System.Windows.Forms.Label();
            this.roundedPanel5 = new RoundedPanel();
            this.panelCam = new RoundedPanel();
            this.labelCam = new System.Windows.Forms.Label();
            this.roundedPanel3 = new RoundedPanel();
            this.roundedPanel2 = new RoundedPanel();
            this.panelStandBy = new RoundedPanel();
            this.panelFFwd.SuspendLayout();
            this.panelStepFwd.SuspendLayout();
            this.panelStepRew.SuspendLayout();
            this.panelRewind.SuspendLayout();
            this.panelBLC.SuspendLayout();
            this.panelMode.SuspendLayout();
            this.panelAuto.SuspendLayout();
            this.panelFocusOut.SuspendLayout();
            this.panelFocusIn.SuspendLayout();
            this.panelGainDown.SuspendLayout();
            this.panelGainUp.SuspendLayout();
            this.panelZoomMinus.SuspendLayout();
            this.panelZoomPlus.SuspendLayout();
            this.panelCam.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelUpLeft
            // 
            resources.ApplyResources(this.panelUpLeft, "panelUpLeft");
            this.panelUpLeft.BackgroundImage = global::V264Player.Controls.Properties.Resources.sonicupleft;
            this.panelUpLeft.Name = "panelUpLeft";
            this.panelUpLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelUpLeft_MouseDown);
            this.panelUpLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelUpLeft_MouseUp);
            // 
            // panelUp
            // 
            resources.ApplyResources(this.panelUp, "panelUp");
            this.panelUp.BackgroundImage = global::V264Player.Controls.Properties.Resources.sonicup;
            this.panelUp.Name = "panelUp";
            this.panelUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelUp_MouseDown);
            this.panelUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelUp_MouseUp);
            // 
            // panelUpRight
            // 
            resources.ApplyResources(this.panelUpRight, "panelUpRight");
            this.panelUpRight.BackgroundImage = global::V264Player.Controls.Properties.Resources.sonicupright;
            this.panelUpRight.Name = "panelUpRight";
            this.panelUpRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelUpRight_MouseDown);
            this.panelUpRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelUpRight_MouseUp);
            // 
            // panelRight
            // 
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.BackgroundImage = global::V264Player.Controls.Properties.Resources.sonicright;
            this.panelRight.Name = "panelRight";
            this.panelRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelRight_MouseDown);
            this.panelRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelRight_MouseUp);
            // 
            // panelLeft
            // 
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.BackgroundImage = global::V264Player.Controls.Properties.Resources.sonicleft;
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelLeft_MouseDown);
            this.panelLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelLeft_MouseUp);
            // 
            // panelDownRight
            // 
            resources.ApplyResources(this.panelDownRight, "panelDownRight");
            this.panelDownRight.BackgroundImage = global::V264Player.Controls.Properties.Resources.sonicdownright;
            this.panelDownRight.Name = "panelDownRight";
            this.panelDownRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelDownRight_MouseDown);
            this.panelDownRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDownRight_MouseUp);
            // 
            // panelDown
            // 
            resources.ApplyResources(this.panelDown, "panelDown");
            this.panelDown.BackgroundImage = global::V264Player.Controls.Properties.Resources.sonicdown;
            this.panelDown.Name = "panelDown";
            this.panelDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelDown_MouseDown);
            this.panelDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDown_MouseUp);
            // 
            // panelDownLeft
            // 
            resources.ApplyResources(this.panelDownLeft, "panelDownLeft");
            this.panelDownLeft.BackgroundImage = global::V264Player.Controls.Properties.Resources.sonicdownleft;
            this.panelDownLeft.Name = "panelDownLeft";
            this.panelDownLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelDownLeft_MouseDown);
            this.panelDownLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDownLeft_MouseUp);
            // 
            // sonicJoystick1
            // 
            resources.ApplyResources(this.sonicJoystick1, "sonicJoystick1");
            this.sonicJoystick1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.sonicJoystick1.Interval = 1000;
            this.sonicJoystick1.Name = "sonicJoystick1";
            this.sonicJoystick1.JoystickEvent += new System.EventHandler<SonicJoystick.JoystickEventArgs>(this.sonicJoystick1_JoystickEvent);
            // 
            // panelPlay
            // 
            resources.ApplyResources(this.panelPlay, "panelPlay");
            this.panelPlay.BackgroundImage = global::V264Player.Controls.Properties.Resources.sonicplay;
            this.panelPlay.BorderRadius = 90;
            this.panelPlay.Name = "panelPlay";
            this.panelPlay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelPlay_MouseDown);
            this.panelPlay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelPlay_MouseUp);
            // 
            // panelStop
            // 
            resources.ApplyResources(this.panelStop, "panelStop");
            this.panelStop.BackgroundImage = global::V264Player.Controls.Properties.Resources.sonicstop;
            this.panelStop.BorderRadius = 90;
            this.panelStop.Name = "panelStop";
            this.panelStop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelStop_MouseDown);
            this.panelStop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelStop_MouseUp);
            // 
            // panelRecord
            // 
            resources.ApplyResources(this.panelRecord, "panelRecord");
            this.panelRecord.BackgroundImage = global::V264Player.Controls.Properties.Resources.sonicrec;
            this.panelRecord.BorderRadius = 90;
            this.panelRecord.Name = "panelRecord";
            this.panelRecord.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelRecord_MouseDown);
            this.panelRecord.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelRecord_MouseUp);
            // 
            // panelFFwd
            // 
            resources.ApplyResources(this.panelFFwd, "panelFFwd");
            this.panelFFwd.BorderRadius = 90;
            this.panelFFwd.Controls.Add(this.labeFFwd);
            this.panelFFwd.Name = "panelFFwd";
            this.panelFFwd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelFFwd_MouseDown);
            this.panelFFwd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelFFwd_MouseUp);
            // 
            // labeFFwd
            // 
            resources.ApplyResources(this.labeFFwd, "labeFFwd");
            this.labeFFwd.Name = "labeFFwd";
            this.labeFFwd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labeFFwd_MouseDown);
            this.labeFFwd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labeFFwd_MouseUp);
            // 
            // panelStepFwd
            // 
            resources.ApplyResources(this.panelStepFwd, "panelStepFwd");
            this.panelStepFwd.BorderRadius = 90;
            this.panelStepFwd.Controls.Add(this.labelStepFwd);
            this.panelStepFwd.Name = "panelStepFwd";
            this.panelStepFwd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelStepFwd_MouseDown);
            this.panelStepFwd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelStepFwd_MouseUp);
            // 
            // labelStepFwd
            // 
            resources.ApplyResources(this.labelStepFwd, "labelStepFwd");
            this.labelStepFwd.Name = "labelStepFwd";
            this.labelStepFwd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelStepFwd_MouseDown);
            this.labelStepFwd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelStepFwd_MouseUp);
            // 
            // panelStepRew
            // 
            resources.ApplyResources(this.panelStepRew, "panelStepRew");
            this.panelStepRew.BorderRadius = 90;
            this.panelStepRew.Controls.Add(this.labelStepRew);
            this.panelStepRew.Name = "panelStepRew";
            this.panelStepRew.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelStepRew_MouseDown);
            this.panelStepRew.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelStepRew_MouseUp);
            // 
            // labelStepRew
            // 
            resources.ApplyResources(this.labelStepRew, "labelStepRew");
            this.labelStepRew.Name = "labelStepRew";
            this.labelStepRew.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelStepRew_MouseDown);
            this.labelStepRew.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelStepRew_MouseUp);
            // 
            // panelRewind
            // 
            resources.ApplyResources(this.panelRewind, "panelRewind");
            this.panelRewind.BorderRadius = 90;
            this.panelRewind.Controls.Add(this.labelRewind);
            this.panelRewind.Name = "panelRewind";
            this.panelRewind.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelRewind_MouseDown);
            this.panelRewind.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelRewind_MouseUp);
            // 
            // labelRewind
            // 
            resources.ApplyResources(this.labelRewind, "labelRewind");
            this.labelRewind.Name = "labelRewind";
            this.labelRewind.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelRewind_MouseDown);
            this.labelRewind.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelRewind_MouseUp);
            // 
            // panelBLC
            // 
            resources.ApplyResources(this.panelBLC, "panelBLC");
            this.panelBLC.BorderRadius = 90;
            this.panelBLC.Controls.Add(this.labelBLC);
            this.panelBLC.Name = "panelBLC";
            this.panelBLC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBLC_MouseDown);
            this.panelBLC.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelBLC_MouseUp);
            // 
            // labelBLC
            // 
            resources.ApplyResources(this.labelBLC, "labelBLC");
            this.labelBLC.BackColor = System.Drawing.Color.Transparent;
            this.labelBLC.Name = "labelBLC";
            this.labelBLC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelBLC_MouseDown);
            this.labelBLC.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelBLC_MouseUp);
            // 
            // panelMode
            // 
            resources.ApplyResources(this.panelMode, "panelMode");
            this.panelMode.BorderRadius = 90;
            this.panelMode.Controls.Add(this.labelMode);
            this.panelMode.Name = "panelMode";
            this.panelMode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelMode_MouseDown);
            this.panelMode.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelMode_MouseUp);
            // 
            // labelMode
            // 
            resources.ApplyResources(this.labelMode, "labelMode");
            this.labelMode.BackColor = System.Drawing.Color.Transparent;
            this.labelMode.Name = "labelMode";
            this.labelMode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelMode_MouseDown);
            this.labelMode.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelMode_MouseUp);
            // 
            // panelAuto
            // 
            resources.ApplyResources(this.panelAuto, "panelAuto");
            this.panelAuto.BorderRadius = 90;
            this.panelAuto.Controls.Add(this.labelAuto);
            this.panelAuto.Name = "panelAuto";
            this.panelAuto.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelAuto_MouseDown);
            this.panelAuto.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelAuto_MouseUp);
            // 
            // labelAuto
            // 
            resources.ApplyResources(this.labelAuto, "labelAuto");
            this.labelAuto.BackColor = System.Drawing.Color.Transparent;
            this.labelAuto.Name = "labelAuto";
            this.labelAuto.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelAuto_MouseDown);
            this.labelAuto.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelAuto_MouseUp);
            // 
            // panelFocusOut
            // 
            resources.ApplyResources(this.panelFocusOut, "panelFocusOut");
            this.panelFocusOut.BorderRadius = 90;
            this.panelFocusOut.Controls.Add(this.labelFocusOut);
            this.panelFocusOut.Name = "panelFocusOut";
            this.panelFocusOut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelFocusOut_MouseDown);
            this.panelFocusOut.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelFocusOut_MouseUp);
            // 
            // labelFocusOut
            // 
            resources.ApplyResources(this.labelFocusOut, "labelFocusOut");
            this.labelFocusOut.Name = "labelFocusOut";
            this.labelFocusOut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelFocusOut_MouseDown);
            this.labelFocusOut.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelFocusOut_MouseUp);
            // 
            // panelFocusIn
            // 
            resources.ApplyResources(this.panelFocusIn, "panelFocusIn");
            this.panelFocusIn.BorderRadius = 90;
            this.panelFocusIn.Controls.Add(this.labelFocusIn);
            this.panelFocusIn.Name = "panelFocusIn";
            this.panelFocusIn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelFocusIn_MouseDown);
            this.panelFocusIn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelFocusIn_MouseUp);
            // 
            // labelFocusIn
            // 
            resources.ApplyResources(this.labelFocusIn, "labelFocusIn");
            this.labelFocusIn.Name = "labelFocusIn";
            this.labelFocusIn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelFocusIn_MouseDown);
            this.labelFocusIn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelFocusIn_MouseUp);
            // 
            // panelGainDown
            // 
            resources.ApplyResources(this.panelGainDown, "panelGainDown");
            this.panelGainDown.BorderRadius = 90;
            this.panelGainDown.Controls.Add(this.labelGainDown);
            this.panelGainDown.Name = "panelGainDown";
            this.panelGainDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelGainDown_MouseDown);
            this.panelGainDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelGainDown_MouseUp);
            // 
            // labelGainDown
            // 
            resources.ApplyResources(this.labelGainDown, "labelGainDown");
            this.labelGainDown.Name = "labelGainDown";
            this.labelGainDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelGainDown_MouseDown);
            this.labelGainDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelGainDown_MouseUp);
            // 
            // panelGainUp
            // 
            resources.ApplyResources(this.panelGainUp, "panelGainUp");
            this.panelGainUp.BorderRadius = 90;
            this.panelGainUp.Controls.Add(this.labelGainUp);
            this.panelGainUp.Name = "panelGainUp";
            this.panelGainUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelGainUp_MouseDown);
            this.panelGainUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelGainUp_MouseUp);
            // 
            // labelGainUp
            // 
            resources.ApplyResources(this.labelGainUp, "labelGainUp");
            this.labelGainUp.Name = "labelGainUp";
            this.labelGainUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelGainUp_MouseDown);
            this.labelGainUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelGainUp_MouseUp);
            // 
            // panelZoomMinus
            // 
            resources.ApplyResources(this.panelZoomMinus, "panelZoomMinus");
            this.panelZoomMinus.BorderRadius = 90;
            this.panelZoomMinus.Controls.Add(this.labelZoomMinus);
            this.panelZoomMinus.Name = "panelZoomMinus";
            this.panelZoomMinus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelZoomMinus_MouseDown);
            this.panelZoomMinus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelZoomMinus_MouseUp);
            // 
            // labelZoomMinus
            // 
            resources.ApplyResources(this.labelZoomMinus, "labelZoomMinus");
            this.labelZoomMinus.Name = "labelZoomMinus";
            this.labelZoomMinus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelZoomMinus_MouseDown);
            this.labelZoomMinus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelZoomMinus_MouseUp);
            // 
            // panelZoomPlus
            // 
            resources.ApplyResources(this.panelZoomPlus, "panelZoomPlus");
            this.panelZoomPlus.BorderRadius = 90;
            this.panelZoomPlus.Controls.Add(this.labelZoomPlus);
            this.panelZoomPlus.Name = "panelZoomPlus";
            this.panelZoomPlus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelZoomPlus_MouseDown);
            this.panelZoomPlus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelZoomPlus_MouseUp);
            // 
            // labelZoomPlus
            // 
            resources.ApplyResources(this.labelZoomPlus, "labelZoomPlus");
            this.labelZoomPlus.Name = "labelZoomPlus";
            this.labelZoomPlus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelZoomPlus_MouseDown);
            this.labelZoomPlus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelZoomPlus_MouseUp);
            // 
            // roundedPanel5
            // 
            resources.ApplyResources(this.roundedPanel5, "roundedPanel5");
            this.roundedPanel5.BorderRadius = 90;
            this.roundedPanel5.Name = "roundedPanel5";
            // 
            // panelCam
            // 
            resources.ApplyResources(this.panelCam, "panelCam");
            this.panelCam.BorderRadius = 90;
            this.panelCam.Controls.Add(this.labelCam);
            this.panelCam.Name = "panelCam";
            this.panelCam.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelCam_MouseDown);
            this.panelCam.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelCam_MouseUp);
            // 
            // labelCam
            // 
            resources.ApplyResources(this.labelCam, "labelCam");
            this.labelCam.BackColor = System.Drawing.Color.Transparent;
            this.labelCam.Name = "labelCam";
            this.labelCam.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelCam_MouseDown);
            this.labelCam.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelCam_MouseUp);
            // 
            // roundedPanel3
            // 
            resources.ApplyResources(this.roundedPanel3, "roundedPanel3");
            this.roundedPanel3.BorderRadius = 90;
            this.roundedPanel3.Name = "roundedPanel3";
            // 
            // roundedPanel2
            // 
            resources.ApplyResources(this.roundedPanel2, "roundedPanel2");
            this.roundedPanel2.BorderRadius = 90;
            this.roundedPanel2.Name = "roundedPanel2";
            // 
            // panelStandBy
            // 
            resources.ApplyResources(this.panelStandBy, "panelStandBy");
            this.panelStandBy.BackgroundImage = global::V264Player.Controls.Properties.Resources.sonicstandby;
            this.panelStandBy.BorderRadius = 90;
            this.panelStandBy.Name = "panelStandBy";
            this.panelStandBy.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelStandBy_MouseDown);
            this.panelStandBy.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelStandBy_MouseUp);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::V264Player.Controls.Properties.Resources.sonic;
            this.Controls.Add(this.sonicJoystick1);
            this.Controls.Add(this.panelDown);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelUp);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelDownRight);
            this.Controls.Add(this.panelUpRight);
            this.Controls.Add(this.panelDownLeft);
            this.Controls.Add(this.panelUpLeft);
            this.Controls.Add(this.panelPlay);
            this.Controls.Add(this.panelStop);
            this.Controls.Add(this.panelRecord);
            this.Controls.Add(this.panelFFwd);
            this.Controls.Add(this.panelStepFwd);
            this.Controls.Add(this.panelStepRew);
            this.Controls.Add(this.panelRewind);
            this.Controls.Add(this.panelBLC);
            this.Controls.Add(this.panelMode);
            this.Controls.Add(this.panelAuto);
            this.Controls.Add(this.panelFocusOut);
            this.Controls.Add(this.panelFocusIn);
            this.Controls.Add(this.panelGainDown);
            this.Controls.Add(this.panelGainUp);
            this.Controls.Add(this.panelZoomMinus);
            this.Controls.Add(this.panelZoomPlus);
            this.Controls.Add(this.roundedPanel5);
            this.Controls.Add(this.panelCam);
            this.Controls.Add(this.roundedPanel3);
            this.Controls.Add(this.roundedPanel2);
            this.Controls.Add(this.panelStandBy);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(152, 336);
            this.Name = "SonicPtzControl";
            this.panelFFwd.ResumeLayout(false);
            this.panelFFwd.PerformLayout();
            this.panelStepFwd.ResumeLayout(false);
            this.panelStepFwd.PerformLayout();
            this.panelStepRew.ResumeLayout(false);
            this.panelStepRew.PerformLayout();
            this.panelRewind.ResumeLayout(false);
            this.panelRewind.PerformLayout();
            this.panelBLC.ResumeLayout(false);
            this.panelBLC.PerformLayout();
            this.panelMode.ResumeLayout(false);
            this.panelMode.PerformLayout();
            this.panelAuto.ResumeLayout(false);
            this.panelAuto.PerformLayout();
            this.panelFocusOut.ResumeLayout(false);
            this.panelFocusOut.PerformLayout();
            this.panelFocusIn.ResumeLayout(false);
            this.panelFocusIn.PerformLayout();
            this.panelGainDown.ResumeLayout(false);
            this.panelGainDown.PerformLayout();
            this.panelGainUp.ResumeLayout(false);
            this.panelGainUp.PerformLayout();
            this.panelZoomMinus.ResumeLayout(false);
            this.panelZoomMinus.PerformLayout();
            this.panelZoomPlus.ResumeLayout(false);
            this.panelZoomPlus.PerformLayout();
            this.panelCam.ResumeLayout(false);
            this.panelCam.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        // Standby = 0x19,
        // CamPl/C/D = 0x14,
        // ZOOM PL/TELE = 0x18 ZOOM DN/WIDE = 0x17,
        // GAIN UP = 0x13, GAIN DN = 0x12,
        // Focus FAR = 0x0E, Focus NEAR = 0x0D,
        // AUTO FOCUS = 0x11, BLC = 0x0C,
        // MODE (AWB, ATW, PUSH WB, MANUAL, INDOOR, OUTDOOR)	0x16
        private System.Windows.Forms.Panel panelUpLeft;
        private System.Windows.Forms.Panel panelUp;
        private System.Windows.Forms.Panel panelUpRight;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelDownRight;
        private System.Windows.Forms.Panel panelDown;
        private System.Windows.Forms.Panel panelDownLeft;

        private RoundedPanel panelStandBy;
        private RoundedPanel roundedPanel2;
        private RoundedPanel roundedPanel3;
        private RoundedPanel panelCam;
        private System.Windows.Forms.Label labelCam;
        private RoundedPanel roundedPanel5;

        private RoundedPanel panelZoomPlus;
        private System.Windows.Forms.Label labelZoomPlus;
        private RoundedPanel panelZoomMinus;
        private System.Windows.Forms.Label labelZoomMinus;
        private RoundedPanel panelGainUp;
        private System.Windows.Forms.Label labelGainUp;
        private RoundedPanel panelGainDown;
        private System.Windows.Forms.Label labelGainDown;
        private RoundedPanel panelFocusIn;
        private System.Windows.Forms.Label labelFocusIn;
        private RoundedPanel panelFocusOut;
        private System.Windows.Forms.Label labelFocusOut;
        private RoundedPanel panelAuto;
        private System.Windows.Forms.Label labelAuto;
        private RoundedPanel panelMode;
        private System.Windows.Forms.Label labelMode;
        private RoundedPanel panelBLC;
        private System.Windows.Forms.Label labelBLC;

        private RoundedPanel panelRewind;
        private System.Windows.Forms.Label labelRewind;
        private RoundedPanel panelStepRew;
        private System.Windows.Forms.Label labelStepRew;
        private RoundedPanel panelStepFwd;
        private System.Windows.Forms.Label labelStepFwd;
        private RoundedPanel panelFFwd;
        private System.Windows.Forms.Label labeFFwd;

        private RoundedPanel panelRecord;
        private RoundedPanel panelStop;
        private RoundedPanel panelPlay;

        private SonicJoystick sonicJoystick1;

        private void panelStandBy_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.STANDBY_KEY);
        }

        private void panelStandBy_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        private void panelCam_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.CAMERA_KEY);
        }

        private void panelCam_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        private void labelCam_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelCam, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.CAMERA_KEY);
        }

        private void labelCam_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelCam, SystemColors.Control, PtzCommand.Cay);
        }

        private void panelZoomPlus_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.ZM_IN_KEY);
        }

        private void panelZoomPlus_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        private void labelZoomPlus_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelZoomPlus, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.ZM_IN_KEY);
        }

        private void labelZoomPlus_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelZoomPlus, SystemColors.Control, PtzCommand.Cay);
        }

        private void panelZoomMinus_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.ZM_OUT_KEY);
        }

        private void panelZoomMinus_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        private void labelZoomMinus_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelZoomMinus, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.ZM_OUT_KEY);
        }

        private void labelZoomMinus_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelZoomMinus, SystemColors.Control, PtzCommand.Cay);
        }

        private void panelGainUp_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.GN_UP_KEY);
        }

        private void panelGainUp_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        private void labelGainUp_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelGainUp, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.GN_UP_KEY);
        }

        private void labelGainUp_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelGainUp, SystemColors.Control, PtzCommand.Cay);
        }

        private void panelGainDown_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.GN_DN_KEY);
        }

        private void panelGainDown_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        private void labelGainDown_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelGainDown, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.GN_DN_KEY);
        }

        private void labelGainDown_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelGainDown, SystemColors.Control, PtzCommand.Cay);
        }

        private void panelFocusIn_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.FOC_IN_KEY);
        }

        private void panelFocusIn_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        private void labelFocusIn_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelFocusIn, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.FOC_IN_KEY);
        }

        private void labelFocusIn_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelFocusIn, SystemColors.Control, PtzCommand.Cay);
        }

        private void panelFocusOut_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.FOC_OUT_KEY);
        }

        private void panelFocusOut_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        private void labelFocusOut_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelFocusOut, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.FOC_OUT_KEY);
        }

        private void labelFocusOut_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelFocusOut, SystemColors.Control, PtzCommand.Cay);
        }

        //AUTO FOCUS = 0x11, BLC = 0x0C,
        private void panelAuto_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.AUTO_KEY);
        }

        private void panelAuto_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        private void labelAuto_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelAuto, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.AUTO_KEY);
        }

        private void labelAuto_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelAuto, SystemColors.Control, PtzCommand.Cay);
        }

        //MODE (AWB, ATW, PUSH WB, MANUAL, INDOOR, OUTDOOR)	0x16
        private void panelMode_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.MODE_KEY);
        }

        private void panelMode_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        private void labelMode_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelMode, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.MODE_KEY);
        }

        private void labelMode_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelMode, SystemColors.Control, PtzCommand.Cay);
        }

        private void panelBLC_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.BLC_KEY);
        }

        private void panelBLC_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        private void labelBLC_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelBLC, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.BLC_KEY);
        }

        private void labelBLC_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelBLC, SystemColors.Control, PtzCommand.Cay);
        }

        //Stop = 0x10,
        //Record = 0x15,
        //Fast Forward / FF = 0x07, Fast Backward / REW = 0x0A,
        //Frame Forward  / STEP F= 0x08, Frame Backward / STEP REV = 0x09,
        private void panelFFwd_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.FF_KEY);
        }

        private void panelFFwd_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        private void labeFFwd_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelFFwd, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.FF_KEY);
        }

        private void labeFFwd_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelFFwd, SystemColors.Control, PtzCommand.Cay);
        }

        private void panelStepFwd_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.STEP_F_KEY);
        }

        private void panelStepFwd_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        private void labelStepFwd_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelStepFwd, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.STEP_F_KEY);
        }

        private void labelStepFwd_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelStepFwd, SystemColors.Control, PtzCommand.Cay);
        }

        private void panelStepRew_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.STEP_REV_KEY);
        }

        private void panelStepRew_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        private void labelStepRew_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelStepRew, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.STEP_REV_KEY);
        }

        private void labelStepRew_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelStepRew, SystemColors.Control, PtzCommand.Cay);
        }

        private void panelRewind_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.REWIND_KEY);
        }

        private void panelRewind_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        private void labelRewind_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelRewind, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.REWIND_KEY);
        }

        private void labelRewind_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(panelRewind, SystemColors.Control, PtzCommand.Cay);
        }

        private void panelRecord_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.RECORD_KEY);
        }

        private void panelRecord_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        private void panelStop_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.STOP_KEY);
        }

        private void panelStop_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        private void panelPlay_MouseDown(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.ControlDark, PtzCommand.Kay, (byte)KEYCOMMAND.PLAY_KEY);
        }

        private void panelPlay_MouseUp(object sender, MouseEventArgs e)
        {
            OnRoundedPanelMouseUpDown(sender as RoundedPanel, SystemColors.Control, PtzCommand.Cay);
        }

        enum KEYCOMMAND
        {
            FF_KEY = 0x07,
            STEP_F_KEY = 0x08,
            STEP_REV_KEY = 0x09,
            REWIND_KEY = 0x0A,
            PLAY_KEY = 0x0B,
            BLC_KEY = 0x0C,
            FOC_OUT_KEY = 0x0D,
            FOC_IN_KEY = 0x0E,
            STOP_KEY = 0x10,
            AUTO_KEY = 0x11,
            GN_DN_KEY = 0x12,
            GN_UP_KEY = 0x13,
            CAMERA_KEY = 0x14,
            RECORD_KEY = 0x15,
            MODE_KEY = 0x16,
            ZM_OUT_KEY = 0x17,
            ZM_IN_KEY = 0x18,
            STANDBY_KEY = 0x19,

            CAMERA1_KEY = 0x1C,
            CAMERA2_KEY = 0x1D,
            CAMERA3_KEY = 0x1E,
            CAMERA4_KEY = 0x1F,
            CAMERA5_KEY = 0x20,
            CAMERA6_KEY = 0x21
        }

        private void panelUp_MouseDown(object sender, MouseEventArgs e)
        {
            OnPanTiltPanelMouseUpDown(sender as Panel, Resources.sonicupdark, PtzCommand.Up,  50);
        }

        private void panelUp_MouseUp(object sender, MouseEventArgs e)
        {
            OnPanTiltPanelMouseUpDown(sender as Panel, Resources.sonicup, PtzCommand.Stop);
        }

        private void panelDown_MouseDown(object sender, MouseEventArgs e)
        {
            OnPanTiltPanelMouseUpDown(sender as Panel, Resources.sonicdowndark, PtzCommand.Down, 50);
        }

        private void panelDown_MouseUp(object sender, MouseEventArgs e)
        {
            OnPanTiltPanelMouseUpDown(sender as Panel, Resources.sonicdown, PtzCommand.Stop);
        }

        private void panelLeft_MouseDown(object sender, MouseEventArgs e)
        {
            OnPanTiltPanelMouseUpDown(sender as Panel, Resources.sonicleftdark, PtzCommand.Left, 50);
        }

        private void panelLeft_MouseUp(object sender, MouseEventArgs e)
        {
            OnPanTiltPanelMouseUpDown(sender as Panel, Resources.sonicleft, PtzCommand.Stop);
        }

        private void panelRight_MouseDown(object sender, MouseEventArgs e)
        {
            OnPanTiltPanelMouseUpDown(sender as Panel, Resources.sonicrightdark, PtzCommand.Right, 50);
        }

        private void panelRight_MouseUp(object sender, MouseEventArgs e)
        {
            OnPanTiltPanelMouseUpDown(sender as Panel, Resources.sonicright, PtzCommand.Stop);
        }

        private void panelUpLeft_MouseDown(object sender, MouseEventArgs e)
        {
            OnPanTiltPanelMouseUpDown(sender as Panel, Resources.sonicupleftdark, PtzCommand.UpLeft, 50, 50);
        }

        private void panelUpLeft_MouseUp(object sender, MouseEventArgs e)
        {
            OnPanTiltPanelMouseUpDown(sender as Panel, Resources.sonicupleft, PtzCommand.Stop);
        }

        private void panelUpRight_MouseDown(object sender, MouseEventArgs e)
        {
            OnPanTiltPanelMouseUpDown(sender as Panel, Resources.sonicuprightdark, PtzCommand.UpRight, 50, 50);
        }

        private void panelUpRight_MouseUp(object sender, MouseEventArgs e)
        {
            OnPanTiltPanelMouseUpDown(sender as Panel, Resources.sonicupright, PtzCommand.Stop);
        }

        private void panelDownLeft_MouseDown(object sender, MouseEventArgs e)
        {
            OnPanTiltPanelMouseUpDown(sender as Panel, Resources.sonicdownleftdark, PtzCommand.DownLeft, 50, 50);
        }

        private void panelDownLeft_MouseUp(object sender, MouseEventArgs e)
        {
            OnPanTiltPanelMouseUpDown(sender as Panel, Resources.sonicdownleft, PtzCommand.Stop);
        }

        private void panelDownRight_MouseDown(object sender, MouseEventArgs e)
        {
            OnPanTiltPanelMouseUpDown(sender as Panel, Resources.sonicdownrightdark, PtzCommand.DownRight, 50, 50);
        }

        private void panelDownRight_MouseUp(object sender, MouseEventArgs e)
        {
            OnPanTiltPanelMouseUpDown(sender as Panel, Resources.sonicdownright, PtzCommand.Stop);
        }

        private void OnPanTiltPanelMouseUpDown(Panel panel, Bitmap image, PtzCommand command)
        {
            OnPanTiltPanelMouseUpDown(panel, image, command, 0);
        }

        private void OnPanTiltPanelMouseUpDown(Panel panel, Bitmap image, PtzCommand command, byte argument1)
        {
            OnPanTiltPanelMouseUpDown(panel, image, command, argument1, 0);
        }

        private void OnPanTiltPanelMouseUpDown(Panel panel, Bitmap image, PtzCommand command, byte argument1, byte argument2)
        {
            if (panel != null)
            {
                panel.BackgroundImage = image;
                OnPtzEvent(command, argument1, argument2);
            }
        }

        private void OnRoundedPanelMouseUpDown(RoundedPanel panel, Color backColor, PtzCommand command)
        {
            OnRoundedPanelMouseUpDown(panel, backColor, command, 0);
        }

        private void OnRoundedPanelMouseUpDown(RoundedPanel panel, Color backColor, PtzCommand command, byte argument1)
        {
            OnRoundedPanelMouseUpDown(panel, backColor, command, argument1, 0);
        }

        private void OnRoundedPanelMouseUpDown(RoundedPanel panel, Color backColor, PtzCommand command, byte argument1, byte argument2)
        {
            if (panel != null)
            {
                panel.BackColor = backColor;
                OnPtzEvent(command, argument1, argument2);
            }
        }

        private void sonicJoystick1_JoystickEvent(object sender, SonicJoystick.JoystickEventArgs e)
        {
            if(e.PanPercent > 0)
            {
                if (e.TiltPercent > 0)
                    OnPtzEvent(PtzCommand.DownRight, (byte)Math.Min(100, e.PanPercent), (byte)Math.Min(100, e.TiltPercent));
                else if (e.TiltPercent < 0)
                    OnPtzEvent(PtzCommand.UpRight, (byte)Math.Min(100, e.PanPercent), (byte)Math.Min(100, Math.Abs(e.TiltPercent)));
                else
                    OnPtzEvent(PtzCommand.Right, (byte)Math.Min(100, e.PanPercent), 0);
            }
            else if (e.PanPercent < 0)
            {
                if (e.TiltPercent > 0)
                    OnPtzEvent(PtzCommand.DownLeft, (byte)Math.Min(100, Math.Abs(e.PanPercent)), (byte)Math.Min(100, e.TiltPercent));
                else if (e.TiltPercent < 0)
                    OnPtzEvent(PtzCommand.UpLeft, (byte)Math.Min(100, Math.Abs(e.PanPercent)), (byte)Math.Min(100, Math.Abs(e.TiltPercent)));
                else
                    OnPtzEvent(PtzCommand.Left, (byte)Math.Min(100, Math.Abs(e.PanPercent)), 0);
            }
            else
            {
                if (e.TiltPercent > 0)
                    OnPtzEvent(PtzCommand.Down, (byte)Math.Min(100, e.TiltPercent), 0);
                else if (e.TiltPercent < 0)
                    OnPtzEvent(PtzCommand.Up, (byte)Math.Min(100, Math.Abs(e.TiltPercent)), 0);
                else
                    OnPtzEvent(PtzCommand.Stop, 0, 0);
            }
        }

        public event EventHandler<PtzEventArgs> PtzEvent = (a, b) => { };

        protected void OnPtzEvent(PtzCommand command, byte argument1, byte argument2)
        {
            var ev = PtzEvent;

            if (ev != null)
                ev(this, new PtzEventArgs(command, argument1, argument2));
        }
    }
}
