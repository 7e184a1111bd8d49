using V264Player.Controls.Properties;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace V264Player.Controls
{
	partial class BasicPtzControl
	{
		private IContainer components;
		private Button buttonUp;
		private Button buttonLeft;
		private Button buttonRight;
		private TableLayoutPanel tableLayoutPanel1;
		private ToolTip toolTip;
		private Button buttonDown;
		private Button buttonZoomOut;
		private Button buttonZoomIn;
		private Button buttonPreset3;
		private Button buttonPreset2;
		private Button buttonPreset1;
		private Button buttonPreset4;
		private Button buttonPreset5;
		private Button buttonPreset6;
		private RadioButton radioButtonSlow;
		private RadioButton radioButtonMedium;
		private RadioButton radioButtonFast;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicPtzControl));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.buttonPreset4 = new System.Windows.Forms.Button();
			this.buttonPreset5 = new System.Windows.Forms.Button();
			this.buttonPreset6 = new System.Windows.Forms.Button();
			this.buttonPreset3 = new System.Windows.Forms.Button();
			this.buttonPreset2 = new System.Windows.Forms.Button();
			this.buttonPreset1 = new System.Windows.Forms.Button();
			this.buttonDown = new System.Windows.Forms.Button();
			this.buttonUp = new System.Windows.Forms.Button();
			this.buttonLeft = new System.Windows.Forms.Button();
			this.buttonRight = new System.Windows.Forms.Button();
			this.buttonZoomIn = new System.Windows.Forms.Button();
			this.buttonZoomOut = new System.Windows.Forms.Button();
			this.radioButtonSlow = new System.Windows.Forms.RadioButton();
			this.radioButtonMedium = new System.Windows.Forms.RadioButton();
			this.radioButtonFast = new System.Windows.Forms.RadioButton();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.buttonPreset4, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.buttonPreset5, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.buttonPreset6, 4, 5);
			this.tableLayoutPanel1.Controls.Add(this.buttonPreset3, 4, 4);
			this.tableLayoutPanel1.Controls.Add(this.buttonPreset2, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.buttonPreset1, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.buttonDown, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.buttonUp, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.buttonLeft, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.buttonRight, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.buttonZoomIn, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.buttonZoomOut, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.radioButtonSlow, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.radioButtonMedium, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this.radioButtonFast, 4, 6);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.toolTip.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
			// 
			// buttonPreset4
			// 
			resources.ApplyResources(this.buttonPreset4, "buttonPreset4");
			this.buttonPreset4.ForeColor = System.Drawing.Color.RoyalBlue;
			this.buttonPreset4.Name = "buttonPreset4";
			this.toolTip.SetToolTip(this.buttonPreset4, resources.GetString("buttonPreset4.ToolTip"));
			this.buttonPreset4.UseVisualStyleBackColor = true;
			this.buttonPreset4.Click += new System.EventHandler(this.buttonPreset4_Click);
			// 
			// buttonPreset5
			// 
			resources.ApplyResources(this.buttonPreset5, "buttonPreset5");
			this.tableLayoutPanel1.SetColumnSpan(this.buttonPreset5, 2);
			this.buttonPreset5.ForeColor = System.Drawing.Color.RoyalBlue;
			this.buttonPreset5.Name = "buttonPreset5";
			this.toolTip.SetToolTip(this.buttonPreset5, resources.GetString("buttonPreset5.ToolTip"));
			this.buttonPreset5.UseVisualStyleBackColor = true;
			this.buttonPreset5.Click += new System.EventHandler(this.buttonPreset5_Click);
			// 
			// buttonPreset6
			// 
			resources.ApplyResources(this.buttonPreset6, "buttonPreset6");
			this.buttonPreset6.ForeColor = System.Drawing.Color.RoyalBlue;
			this.buttonPreset6.Name = "buttonPreset6";
			this.toolTip.SetToolTip(this.buttonPreset6, resources.GetString("buttonPreset6.ToolTip"));
			this.buttonPreset6.UseVisualStyleBackColor = true;
			this.buttonPreset6.Click += new System.EventHandler(this.buttonPreset6_Click);
			// 
			// buttonPreset3
			// 
			resources.ApplyResources(this.buttonPreset3, "buttonPreset3");
			this.buttonPreset3.ForeColor = System.Drawing.Color.RoyalBlue;
			this.buttonPreset3.Name = "buttonPreset3";
			this.toolTip.SetToolTip(this.buttonPreset3, resources.GetString("buttonPreset3.ToolTip"));
			this.buttonPreset3.UseVisualStyleBackColor = true;
			this.buttonPreset3.Click += new System.EventHandler(this.buttonPreset3_Click);
			// 
			// buttonPreset2
			// 
			resources.ApplyResources(this.buttonPreset2, "buttonPreset2");
			this.tableLayoutPanel1.SetColumnSpan(this.buttonPreset2, 2);
			this.buttonPreset2.ForeColor = System.Drawing.Color.RoyalBlue;
			this.buttonPreset2.Name = "buttonPreset2";
			this.toolTip.SetToolTip(this.buttonPreset2, resources.GetString("buttonPreset2.ToolTip"));
			this.buttonPreset2.UseVisualStyleBackColor = true;
			this.buttonPreset2.Click += new System.EventHandler(this.buttonPreset2_Click);
			// 
			// buttonPreset1
			// 
			resources.ApplyResources(this.buttonPreset1, "buttonPreset1");
			this.buttonPreset1.ForeColor = System.Drawing.Color.RoyalBlue;
			this.buttonPreset1.Name = "buttonPreset1";
			this.toolTip.SetToolTip(this.buttonPreset1, resources.GetString("buttonPreset1.ToolTip"));
			this.buttonPreset1.UseVisualStyleBackColor = true;
			this.buttonPreset1.Click += new System.EventHandler(this.buttonPreset1_Click);
			// 
			// buttonDown
			// 
			resources.ApplyResources(this.buttonDown, "buttonDown");
			this.buttonDown.BackgroundImage = global::V264Player.Controls.Properties.Resources.down;
			this.tableLayoutPanel1.SetColumnSpan(this.buttonDown, 2);
			this.buttonDown.Name = "buttonDown";
			this.toolTip.SetToolTip(this.buttonDown, resources.GetString("buttonDown.ToolTip"));
			this.buttonDown.UseVisualStyleBackColor = true;
			this.buttonDown.EnabledChanged += new System.EventHandler(this.buttonDown_EnabledChanged);
			this.buttonDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDown_MouseDown);
			this.buttonDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonDown_MouseUp);
			// 
			// buttonUp
			// 
			resources.ApplyResources(this.buttonUp, "buttonUp");
			this.buttonUp.BackgroundImage = global::V264Player.Controls.Properties.Resources.up;
			this.tableLayoutPanel1.SetColumnSpan(this.buttonUp, 2);
			this.buttonUp.Name = "buttonUp";
			this.toolTip.SetToolTip(this.buttonUp, resources.GetString("buttonUp.ToolTip"));
			this.buttonUp.UseVisualStyleBackColor = true;
			this.buttonUp.EnabledChanged += new System.EventHandler(this.buttonUp_EnabledChanged);
			this.buttonUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonUp_MouseDown);
			this.buttonUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonUp_MouseUp);
			// 
			// buttonLeft
			// 
			resources.ApplyResources(this.buttonLeft, "buttonLeft");
			this.buttonLeft.BackgroundImage = global::V264Player.Controls.Properties.Resources.left;
			this.buttonLeft.Name = "buttonLeft";
			this.toolTip.SetToolTip(this.buttonLeft, resources.GetString("buttonLeft.ToolTip"));
			this.buttonLeft.UseVisualStyleBackColor = true;
			this.buttonLeft.EnabledChanged += new System.EventHandler(this.buttonLeft_EnabledChanged);
			this.buttonLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonLeft_MouseDown);
			this.buttonLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonLeft_MouseUp);
			// 
			// buttonRight
			// 
			resources.ApplyResources(this.buttonRight, "buttonRight");
			this.buttonRight.BackgroundImage = global::V264Player.Controls.Properties.Resources.right;
			this.buttonRight.Name = "buttonRight";
			this.toolTip.SetToolTip(this.buttonRight, resources.GetString("buttonRight.ToolTip"));
			this.buttonRight.UseVisualStyleBackColor = true;
			this.buttonRight.EnabledChanged += new System.EventHandler(this.buttonRight_EnabledChanged);
			this.buttonRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonRight_MouseDown);
			this.buttonRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonRight_MouseUp);
			// 
			// buttonZoomIn
			// 
			resources.ApplyResources(this.buttonZoomIn, "buttonZoomIn");
			this.buttonZoomIn.BackgroundImage = global::V264Player.Controls.Properties.Resources.zoomin;
			this.tableLayoutPanel1.SetColumnSpan(this.buttonZoomIn, 2);
			this.buttonZoomIn.Name = "buttonZoomIn";
			this.toolTip.SetToolTip(this.buttonZoomIn, resources.GetString("buttonZoomIn.ToolTip"));
			this.buttonZoomIn.UseVisualStyleBackColor = true;
			this.buttonZoomIn.EnabledChanged += new System.EventHandler(this.buttonZoomIn_EnabledChanged);
			this.buttonZoomIn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonZoomIn_MouseDown);
			this.buttonZoomIn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonZoomIn_MouseUp);
			// 
			// buttonZoomOut
			// 
			resources.ApplyResources(this.buttonZoomOut, "buttonZoomOut");
			this.buttonZoomOut.BackgroundImage = global::V264Player.Controls.Properties.Resources.zoomout;
			this.tableLayoutPanel1.SetColumnSpan(this.buttonZoomOut, 2);
			this.buttonZoomOut.Name = "buttonZoomOut";
			this.toolTip.SetToolTip(this.buttonZoomOut, resources.GetString("buttonZoomOut.ToolTip"));
			this.buttonZoomOut.UseVisualStyleBackColor = true;
			this.buttonZoomOut.EnabledChanged += new System.EventHandler(this.buttonZoomOut_EnabledChanged);
			this.buttonZoomOut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonZoomOut_MouseDown);
			this.buttonZoomOut.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonZoomOut_MouseUp);
			// 
			// radioButtonSlow
			// 
			resources.ApplyResources(this.radioButtonSlow, "radioButtonSlow");
			this.radioButtonSlow.ForeColor = System.Drawing.Color.RoyalBlue;
			this.radioButtonSlow.Name = "radioButtonSlow";
			this.toolTip.SetToolTip(this.radioButtonSlow, resources.GetString("radioButtonSlow.ToolTip"));
			this.radioButtonSlow.UseVisualStyleBackColor = true;
			this.radioButtonSlow.CheckedChanged += new System.EventHandler(this.radioButtonSlow_CheckedChanged);
			// 
			// radioButtonMedium
			// 
			resources.ApplyResources(this.radioButtonMedium, "radioButtonMedium");
			this.radioButtonMedium.Checked = true;
			this.tableLayoutPanel1.SetColumnSpan(this.radioButtonMedium, 2);
			this.radioButtonMedium.ForeColor = System.Drawing.Color.RoyalBlue;
			this.radioButtonMedium.Name = "radioButtonMedium";
			this.radioButtonMedium.TabStop = true;
			this.toolTip.SetToolTip(this.radioButtonMedium, resources.GetString("radioButtonMedium.ToolTip"));
			this.radioButtonMedium.UseVisualStyleBackColor = true;
			this.radioButtonMedium.CheckedChanged += new System.EventHandler(this.radioButtonMedium_CheckedChanged);
			// 
			// radioButtonFast
			// 
			resources.ApplyResources(this.radioButtonFast, "radioButtonFast");
			this.radioButtonFast.ForeColor = System.Drawing.Color.RoyalBlue;
			this.radioButtonFast.Name = "radioButtonFast";
			this.toolTip.SetToolTip(this.radioButtonFast, resources.GetString("radioButtonFast.ToolTip"));
			this.radioButtonFast.UseVisualStyleBackColor = true;
			this.radioButtonFast.CheckedChanged += new System.EventHandler(this.radioButtonFast_CheckedChanged);
			// 
			// BasicPtzControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MinimumSize = new System.Drawing.Size(123, 280);
			this.Name = "BasicPtzControl";
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}

	}
}
