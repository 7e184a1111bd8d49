namespace V264Player
{
	partial class FormVMD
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVMD));
			this.panelWait = new System.Windows.Forms.Panel();
			this.labelWait = new System.Windows.Forms.Label();
			this.tableLayoutPanelDay = new System.Windows.Forms.TableLayoutPanel();
			this.vmdPanelDay14 = new VMDPanel();
			this.vmdPanelDay13 = new VMDPanel();
			this.vmdPanelDay16 = new VMDPanel();
			this.vmdPanelDay15 = new VMDPanel();
			this.vmdPanelDay12 = new VMDPanel();
			this.vmdPanelDay11 = new VMDPanel();
			this.vmdPanelDay10 = new VMDPanel();
			this.vmdPanelDay9 = new VMDPanel();
			this.vmdPanelDay8 = new VMDPanel();
			this.vmdPanelDay7 = new VMDPanel();
			this.vmdPanelDay6 = new VMDPanel();
			this.vmdPanelDay5 = new VMDPanel();
			this.vmdPanelDay4 = new VMDPanel();
			this.vmdPanelDay3 = new VMDPanel();
			this.vmdPanelDay2 = new VMDPanel();
			this.vmdPanelDay1 = new VMDPanel();
			this.trackBarDay = new System.Windows.Forms.TrackBar();
			this.labelDayDescription = new System.Windows.Forms.Label();
			this.labelAllDayPercent = new System.Windows.Forms.Label();
			this.labelDayStartTime = new System.Windows.Forms.Label();
			this.dateTimePickerDay = new System.Windows.Forms.DateTimePicker();
			this.buttonUpdate = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.tabControlMain = new System.Windows.Forms.TabControl();
			this.tabPageDay = new System.Windows.Forms.TabPage();
			this.tabPageNight = new System.Windows.Forms.TabPage();
			this.labelAllNightPercent = new System.Windows.Forms.Label();
			this.labelNightStartTime = new System.Windows.Forms.Label();
			this.trackBarNight = new System.Windows.Forms.TrackBar();
			this.dateTimePickerNight = new System.Windows.Forms.DateTimePicker();
			this.tableLayoutPanelNight = new System.Windows.Forms.TableLayoutPanel();
			this.vmdPanelNight14 = new VMDPanel();
			this.vmdPanelNight13 = new VMDPanel();
			this.vmdPanelNight16 = new VMDPanel();
			this.vmdPanelNight15 = new VMDPanel();
			this.vmdPanelNight12 = new VMDPanel();
			this.vmdPanelNight11 = new VMDPanel();
			this.vmdPanelNight10 = new VMDPanel();
			this.vmdPanelNight9 = new VMDPanel();
			this.vmdPanelNight8 = new VMDPanel();
			this.vmdPanelNight7 = new VMDPanel();
			this.vmdPanelNight6 = new VMDPanel();
			this.vmdPanelNight5 = new VMDPanel();
			this.vmdPanelNight4 = new VMDPanel();
			this.vmdPanelNight3 = new VMDPanel();
			this.vmdPanelNight2 = new VMDPanel();
			this.vmdPanelNight1 = new VMDPanel();
			this.labelNightDescription = new System.Windows.Forms.Label();
			this.checkBoxDayNight = new System.Windows.Forms.CheckBox();
			this.panelMain = new System.Windows.Forms.Panel();
			this.panelWait.SuspendLayout();
			this.tableLayoutPanelDay.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarDay)).BeginInit();
			this.tabControlMain.SuspendLayout();
			this.tabPageDay.SuspendLayout();
			this.tabPageNight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarNight)).BeginInit();
			this.tableLayoutPanelNight.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelWait
			// 
			resources.ApplyResources(this.panelWait, "panelWait");
			this.panelWait.BackColor = System.Drawing.SystemColors.Window;
			this.panelWait.Controls.Add(this.labelWait);
			this.panelWait.Name = "panelWait";
			// 
			// labelWait
			// 
			resources.ApplyResources(this.labelWait, "labelWait");
			this.labelWait.BackColor = System.Drawing.SystemColors.Window;
			this.labelWait.Name = "labelWait";
			// 
			// tableLayoutPanelDay
			// 
			resources.ApplyResources(this.tableLayoutPanelDay, "tableLayoutPanelDay");
			this.tableLayoutPanelDay.Controls.Add(this.vmdPanelDay14, 0, 3);
			this.tableLayoutPanelDay.Controls.Add(this.vmdPanelDay13, 0, 3);
			this.tableLayoutPanelDay.Controls.Add(this.vmdPanelDay16, 0, 3);
			this.tableLayoutPanelDay.Controls.Add(this.vmdPanelDay15, 0, 3);
			this.tableLayoutPanelDay.Controls.Add(this.vmdPanelDay12, 3, 2);
			this.tableLayoutPanelDay.Controls.Add(this.vmdPanelDay11, 2, 2);
			this.tableLayoutPanelDay.Controls.Add(this.vmdPanelDay10, 1, 2);
			this.tableLayoutPanelDay.Controls.Add(this.vmdPanelDay9, 0, 2);
			this.tableLayoutPanelDay.Controls.Add(this.vmdPanelDay8, 3, 1);
			this.tableLayoutPanelDay.Controls.Add(this.vmdPanelDay7, 2, 1);
			this.tableLayoutPanelDay.Controls.Add(this.vmdPanelDay6, 1, 1);
			this.tableLayoutPanelDay.Controls.Add(this.vmdPanelDay5, 0, 1);
			this.tableLayoutPanelDay.Controls.Add(this.vmdPanelDay4, 3, 0);
			this.tableLayoutPanelDay.Controls.Add(this.vmdPanelDay3, 2, 0);
			this.tableLayoutPanelDay.Controls.Add(this.vmdPanelDay2, 1, 0);
			this.tableLayoutPanelDay.Controls.Add(this.vmdPanelDay1, 0, 0);
			this.tableLayoutPanelDay.Name = "tableLayoutPanelDay";
			// 
			// vmdPanelDay14
			// 
			resources.ApplyResources(this.vmdPanelDay14, "vmdPanelDay14");
			this.vmdPanelDay14.Name = "vmdPanelDay14";
			this.vmdPanelDay14.Number = 14;
			this.vmdPanelDay14.Value = 50;
			// 
			// vmdPanelDay13
			// 
			resources.ApplyResources(this.vmdPanelDay13, "vmdPanelDay13");
			this.vmdPanelDay13.Name = "vmdPanelDay13";
			this.vmdPanelDay13.Number = 13;
			this.vmdPanelDay13.Value = 50;
			// 
			// vmdPanelDay16
			// 
			resources.ApplyResources(this.vmdPanelDay16, "vmdPanelDay16");
			this.vmdPanelDay16.Name = "vmdPanelDay16";
			this.vmdPanelDay16.Number = 16;
			this.vmdPanelDay16.Value = 50;
			// 
			// vmdPanelDay15
			// 
			resources.ApplyResources(this.vmdPanelDay15, "vmdPanelDay15");
			this.vmdPanelDay15.Name = "vmdPanelDay15";
			this.vmdPanelDay15.Number = 15;
			this.vmdPanelDay15.Value = 50;
			// 
			// vmdPanelDay12
			// 
			resources.ApplyResources(this.vmdPanelDay12, "vmdPanelDay12");
			this.vmdPanelDay12.Name = "vmdPanelDay12";
			this.vmdPanelDay12.Number = 12;
			this.vmdPanelDay12.Value = 50;
			// 
			// vmdPanelDay11
			// 
			resources.ApplyResources(this.vmdPanelDay11, "vmdPanelDay11");
			this.vmdPanelDay11.Name = "vmdPanelDay11";
			this.vmdPanelDay11.Number = 11;
			this.vmdPanelDay11.Value = 50;
			// 
			// vmdPanelDay10
			// 
			resources.ApplyResources(this.vmdPanelDay10, "vmdPanelDay10");
			this.vmdPanelDay10.Name = "vmdPanelDay10";
			this.vmdPanelDay10.Number = 10;
			this.vmdPanelDay10.Value = 50;
			// 
			// vmdPanelDay9
			// 
			resources.ApplyResources(this.vmdPanelDay9, "vmdPanelDay9");
			this.vmdPanelDay9.Name = "vmdPanelDay9";
			this.vmdPanelDay9.Number = 9;
			this.vmdPanelDay9.Value = 50;
			// 
			// vmdPanelDay8
			// 
			resources.ApplyResources(this.vmdPanelDay8, "vmdPanelDay8");
			this.vmdPanelDay8.Name = "vmdPanelDay8";
			this.vmdPanelDay8.Number = 8;
			this.vmdPanelDay8.Value = 50;
			// 
			// vmdPanelDay7
			// 
			resources.ApplyResources(this.vmdPanelDay7, "vmdPanelDay7");
			this.vmdPanelDay7.Name = "vmdPanelDay7";
			this.vmdPanelDay7.Number = 7;
			this.vmdPanelDay7.Value = 50;
			// 
			// vmdPanelDay6
			// 
			resources.ApplyResources(this.vmdPanelDay6, "vmdPanelDay6");
			this.vmdPanelDay6.Name = "vmdPanelDay6";
			this.vmdPanelDay6.Number = 6;
			this.vmdPanelDay6.Value = 50;
			// 
			// vmdPanelDay5
			// 
			resources.ApplyResources(this.vmdPanelDay5, "vmdPanelDay5");
			this.vmdPanelDay5.Name = "vmdPanelDay5";
			this.vmdPanelDay5.Number = 5;
			this.vmdPanelDay5.Value = 50;
			// 
			// vmdPanelDay4
			// 
			resources.ApplyResources(this.vmdPanelDay4, "vmdPanelDay4");
			this.vmdPanelDay4.Name = "vmdPanelDay4";
			this.vmdPanelDay4.Number = 4;
			this.vmdPanelDay4.Value = 50;
			// 
			// vmdPanelDay3
			// 
			resources.ApplyResources(this.vmdPanelDay3, "vmdPanelDay3");
			this.vmdPanelDay3.Name = "vmdPanelDay3";
			this.vmdPanelDay3.Number = 3;
			this.vmdPanelDay3.Value = 50;
			// 
			// vmdPanelDay2
			// 
			resources.ApplyResources(this.vmdPanelDay2, "vmdPanelDay2");
			this.vmdPanelDay2.Name = "vmdPanelDay2";
			this.vmdPanelDay2.Number = 2;
			this.vmdPanelDay2.Value = 50;
			// 
			// vmdPanelDay1
			// 
			resources.ApplyResources(this.vmdPanelDay1, "vmdPanelDay1");
			this.vmdPanelDay1.Name = "vmdPanelDay1";
			this.vmdPanelDay1.Number = 1;
			this.vmdPanelDay1.Value = 50;
			// 
			// trackBarDay
			// 
			resources.ApplyResources(this.trackBarDay, "trackBarDay");
			this.trackBarDay.LargeChange = 10;
			this.trackBarDay.Maximum = 100;
			this.trackBarDay.Name = "trackBarDay";
			this.trackBarDay.SmallChange = 5;
			this.trackBarDay.TickFrequency = 5;
			this.trackBarDay.Value = 50;
			this.trackBarDay.Scroll += new System.EventHandler(this.trackBarDay_Scroll);
			// 
			// labelDayDescription
			// 
			resources.ApplyResources(this.labelDayDescription, "labelDayDescription");
			this.labelDayDescription.Name = "labelDayDescription";
			// 
			// labelAllDayPercent
			// 
			resources.ApplyResources(this.labelAllDayPercent, "labelAllDayPercent");
			this.labelAllDayPercent.Name = "labelAllDayPercent";
			// 
			// labelDayStartTime
			// 
			resources.ApplyResources(this.labelDayStartTime, "labelDayStartTime");
			this.labelDayStartTime.Name = "labelDayStartTime";
			// 
			// dateTimePickerDay
			// 
			resources.ApplyResources(this.dateTimePickerDay, "dateTimePickerDay");
			this.dateTimePickerDay.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dateTimePickerDay.Name = "dateTimePickerDay";
			this.dateTimePickerDay.ShowUpDown = true;
			this.dateTimePickerDay.Value = new System.DateTime(2014, 5, 29, 8, 0, 0, 0);
			// 
			// buttonUpdate
			// 
			resources.ApplyResources(this.buttonUpdate, "buttonUpdate");
			this.buttonUpdate.Name = "buttonUpdate";
			this.buttonUpdate.UseVisualStyleBackColor = true;
			this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
			// 
			// buttonClose
			// 
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// tabControlMain
			// 
			resources.ApplyResources(this.tabControlMain, "tabControlMain");
			this.tabControlMain.Controls.Add(this.tabPageDay);
			this.tabControlMain.Controls.Add(this.tabPageNight);
			this.tabControlMain.Name = "tabControlMain";
			this.tabControlMain.SelectedIndex = 0;
			// 
			// tabPageDay
			// 
			resources.ApplyResources(this.tabPageDay, "tabPageDay");
			this.tabPageDay.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageDay.Controls.Add(this.labelAllDayPercent);
			this.tabPageDay.Controls.Add(this.labelDayStartTime);
			this.tabPageDay.Controls.Add(this.trackBarDay);
			this.tabPageDay.Controls.Add(this.dateTimePickerDay);
			this.tabPageDay.Controls.Add(this.tableLayoutPanelDay);
			this.tabPageDay.Controls.Add(this.labelDayDescription);
			this.tabPageDay.Name = "tabPageDay";
			// 
			// tabPageNight
			// 
			resources.ApplyResources(this.tabPageNight, "tabPageNight");
			this.tabPageNight.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageNight.Controls.Add(this.labelAllNightPercent);
			this.tabPageNight.Controls.Add(this.labelNightStartTime);
			this.tabPageNight.Controls.Add(this.trackBarNight);
			this.tabPageNight.Controls.Add(this.dateTimePickerNight);
			this.tabPageNight.Controls.Add(this.tableLayoutPanelNight);
			this.tabPageNight.Controls.Add(this.labelNightDescription);
			this.tabPageNight.Name = "tabPageNight";
			// 
			// labelAllNightPercent
			// 
			resources.ApplyResources(this.labelAllNightPercent, "labelAllNightPercent");
			this.labelAllNightPercent.Name = "labelAllNightPercent";
			// 
			// labelNightStartTime
			// 
			resources.ApplyResources(this.labelNightStartTime, "labelNightStartTime");
			this.labelNightStartTime.Name = "labelNightStartTime";
			// 
			// trackBarNight
			// 
			resources.ApplyResources(this.trackBarNight, "trackBarNight");
			this.trackBarNight.LargeChange = 10;
			this.trackBarNight.Maximum = 100;
			this.trackBarNight.Name = "trackBarNight";
			this.trackBarNight.SmallChange = 5;
			this.trackBarNight.TickFrequency = 5;
			this.trackBarNight.Value = 50;
			this.trackBarNight.Scroll += new System.EventHandler(this.trackBarNight_Scroll);
			// 
			// dateTimePickerNight
			// 
			resources.ApplyResources(this.dateTimePickerNight, "dateTimePickerNight");
			this.dateTimePickerNight.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dateTimePickerNight.Name = "dateTimePickerNight";
			this.dateTimePickerNight.ShowUpDown = true;
			this.dateTimePickerNight.Value = new System.DateTime(2014, 5, 29, 20, 0, 0, 0);
			// 
			// tableLayoutPanelNight
			// 
			resources.ApplyResources(this.tableLayoutPanelNight, "tableLayoutPanelNight");
			this.tableLayoutPanelNight.Controls.Add(this.vmdPanelNight14, 0, 3);
			this.tableLayoutPanelNight.Controls.Add(this.vmdPanelNight13, 0, 3);
			this.tableLayoutPanelNight.Controls.Add(this.vmdPanelNight16, 0, 3);
			this.tableLayoutPanelNight.Controls.Add(this.vmdPanelNight15, 0, 3);
			this.tableLayoutPanelNight.Controls.Add(this.vmdPanelNight12, 3, 2);
			this.tableLayoutPanelNight.Controls.Add(this.vmdPanelNight11, 2, 2);
			this.tableLayoutPanelNight.Controls.Add(this.vmdPanelNight10, 1, 2);
			this.tableLayoutPanelNight.Controls.Add(this.vmdPanelNight9, 0, 2);
			this.tableLayoutPanelNight.Controls.Add(this.vmdPanelNight8, 3, 1);
			this.tableLayoutPanelNight.Controls.Add(this.vmdPanelNight7, 2, 1);
			this.tableLayoutPanelNight.Controls.Add(this.vmdPanelNight6, 1, 1);
			this.tableLayoutPanelNight.Controls.Add(this.vmdPanelNight5, 0, 1);
			this.tableLayoutPanelNight.Controls.Add(this.vmdPanelNight4, 3, 0);
			this.tableLayoutPanelNight.Controls.Add(this.vmdPanelNight3, 2, 0);
			this.tableLayoutPanelNight.Controls.Add(this.vmdPanelNight2, 1, 0);
			this.tableLayoutPanelNight.Controls.Add(this.vmdPanelNight1, 0, 0);
			this.tableLayoutPanelNight.Name = "tableLayoutPanelNight";
			// 
			// vmdPanelNight14
			// 
			resources.ApplyResources(this.vmdPanelNight14, "vmdPanelNight14");
			this.vmdPanelNight14.Name = "vmdPanelNight14";
			this.vmdPanelNight14.Number = 14;
			this.vmdPanelNight14.Value = 50;
			// 
			// vmdPanelNight13
			// 
			resources.ApplyResources(this.vmdPanelNight13, "vmdPanelNight13");
			this.vmdPanelNight13.Name = "vmdPanelNight13";
			this.vmdPanelNight13.Number = 13;
			this.vmdPanelNight13.Value = 50;
			// 
			// vmdPanelNight16
			// 
			resources.ApplyResources(this.vmdPanelNight16, "vmdPanelNight16");
			this.vmdPanelNight16.Name = "vmdPanelNight16";
			this.vmdPanelNight16.Number = 16;
			this.vmdPanelNight16.Value = 50;
			// 
			// vmdPanelNight15
			// 
			resources.ApplyResources(this.vmdPanelNight15, "vmdPanelNight15");
			this.vmdPanelNight15.Name = "vmdPanelNight15";
			this.vmdPanelNight15.Number = 15;
			this.vmdPanelNight15.Value = 50;
			// 
			// vmdPanelNight12
			// 
			resources.ApplyResources(this.vmdPanelNight12, "vmdPanelNight12");
			this.vmdPanelNight12.Name = "vmdPanelNight12";
			this.vmdPanelNight12.Number = 12;
			this.vmdPanelNight12.Value = 50;
			// 
			// vmdPanelNight11
			// 
			resources.ApplyResources(this.vmdPanelNight11, "vmdPanelNight11");
			this.vmdPanelNight11.Name = "vmdPanelNight11";
			this.vmdPanelNight11.Number = 11;
			this.vmdPanelNight11.Value = 50;
			// 
			// vmdPanelNight10
			// 
			resources.ApplyResources(this.vmdPanelNight10, "vmdPanelNight10");
			this.vmdPanelNight10.Name = "vmdPanelNight10";
			this.vmdPanelNight10.Number = 10;
			this.vmdPanelNight10.Value = 50;
			// 
			// vmdPanelNight9
			// 
			resources.ApplyResources(this.vmdPanelNight9, "vmdPanelNight9");
			this.vmdPanelNight9.Name = "vmdPanelNight9";
			this.vmdPanelNight9.Number = 9;
			this.vmdPanelNight9.Value = 50;
			// 
			// vmdPanelNight8
			// 
			resources.ApplyResources(this.vmdPanelNight8, "vmdPanelNight8");
			this.vmdPanelNight8.Name = "vmdPanelNight8";
			this.vmdPanelNight8.Number = 8;
			this.vmdPanelNight8.Value = 50;
			// 
			// vmdPanelNight7
			// 
			resources.ApplyResources(this.vmdPanelNight7, "vmdPanelNight7");
			this.vmdPanelNight7.Name = "vmdPanelNight7";
			this.vmdPanelNight7.Number = 7;
			this.vmdPanelNight7.Value = 50;
			// 
			// vmdPanelNight6
			// 
			resources.ApplyResources(this.vmdPanelNight6, "vmdPanelNight6");
			this.vmdPanelNight6.Name = "vmdPanelNight6";
			this.vmdPanelNight6.Number = 6;
			this.vmdPanelNight6.Value = 50;
			// 
			// vmdPanelNight5
			// 
			resources.ApplyResources(this.vmdPanelNight5, "vmdPanelNight5");
			this.vmdPanelNight5.Name = "vmdPanelNight5";
			this.vmdPanelNight5.Number = 5;
			this.vmdPanelNight5.Value = 50;
			// 
			// vmdPanelNight4
			// 
			resources.ApplyResources(this.vmdPanelNight4, "vmdPanelNight4");
			this.vmdPanelNight4.Name = "vmdPanelNight4";
			this.vmdPanelNight4.Number = 4;
			this.vmdPanelNight4.Value = 50;
			// 
			// vmdPanelNight3
			// 
			resources.ApplyResources(this.vmdPanelNight3, "vmdPanelNight3");
			this.vmdPanelNight3.Name = "vmdPanelNight3";
			this.vmdPanelNight3.Number = 3;
			this.vmdPanelNight3.Value = 50;
			// 
			// vmdPanelNight2
			// 
			resources.ApplyResources(this.vmdPanelNight2, "vmdPanelNight2");
			this.vmdPanelNight2.Name = "vmdPanelNight2";
			this.vmdPanelNight2.Number = 2;
			this.vmdPanelNight2.Value = 50;
			// 
			// vmdPanelNight1
			// 
			resources.ApplyResources(this.vmdPanelNight1, "vmdPanelNight1");
			this.vmdPanelNight1.Name = "vmdPanelNight1";
			this.vmdPanelNight1.Number = 1;
			this.vmdPanelNight1.Value = 50;
			// 
			// labelNightDescription
			// 
			resources.ApplyResources(this.labelNightDescription, "labelNightDescription");
			this.labelNightDescription.Name = "labelNightDescription";
			// 
			// checkBoxDayNight
			// 
			resources.ApplyResources(this.checkBoxDayNight, "checkBoxDayNight");
			this.checkBoxDayNight.Checked = true;
			this.checkBoxDayNight.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDayNight.Name = "checkBoxDayNight";
			this.checkBoxDayNight.UseVisualStyleBackColor = true;
			this.checkBoxDayNight.CheckedChanged += new System.EventHandler(this.checkBoxDayNight_CheckedChanged);
			// 
			// panelMain
			// 
			resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.Controls.Add(this.checkBoxDayNight);
			this.panelMain.Controls.Add(this.tabControlMain);
			this.panelMain.Name = "panelMain";
			// 
			// FormVMD
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.buttonUpdate);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.panelWait);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormVMD";
			this.panelWait.ResumeLayout(false);
			this.tableLayoutPanelDay.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarDay)).EndInit();
			this.tabControlMain.ResumeLayout(false);
			this.tabPageDay.ResumeLayout(false);
			this.tabPageDay.PerformLayout();
			this.tabPageNight.ResumeLayout(false);
			this.tabPageNight.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarNight)).EndInit();
			this.tableLayoutPanelNight.ResumeLayout(false);
			this.panelMain.ResumeLayout(false);
			this.panelMain.PerformLayout();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Panel panelWait;
		private System.Windows.Forms.Label labelWait;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDay;
		private System.Windows.Forms.TrackBar trackBarDay;
		private System.Windows.Forms.Label labelDayDescription;
		private System.Windows.Forms.Label labelAllDayPercent;
		private System.Windows.Forms.Button buttonUpdate;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.TabControl tabControlMain;
		private System.Windows.Forms.TabPage tabPageDay;
		private System.Windows.Forms.TabPage tabPageNight;
		private System.Windows.Forms.CheckBox checkBoxDayNight;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Label labelDayStartTime;
		private System.Windows.Forms.DateTimePicker dateTimePickerDay;
		private VMDPanel vmdPanelDay14;
		private VMDPanel vmdPanelDay13;
		private VMDPanel vmdPanelDay16;
		private VMDPanel vmdPanelDay15;
		private VMDPanel vmdPanelDay12;
		private VMDPanel vmdPanelDay11;
		private VMDPanel vmdPanelDay10;
		private VMDPanel vmdPanelDay9;
		private VMDPanel vmdPanelDay8;
		private VMDPanel vmdPanelDay7;
		private VMDPanel vmdPanelDay6;
		private VMDPanel vmdPanelDay5;
		private VMDPanel vmdPanelDay4;
		private VMDPanel vmdPanelDay3;
		private VMDPanel vmdPanelDay2;
		private VMDPanel vmdPanelDay1;
		private System.Windows.Forms.Label labelAllNightPercent;
		private System.Windows.Forms.Label labelNightStartTime;
		private System.Windows.Forms.TrackBar trackBarNight;
		private System.Windows.Forms.DateTimePicker dateTimePickerNight;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNight;
		private VMDPanel vmdPanelNight14;
		private VMDPanel vmdPanelNight13;
		private VMDPanel vmdPanelNight16;
		private VMDPanel vmdPanelNight15;
		private VMDPanel vmdPanelNight12;
		private VMDPanel vmdPanelNight11;
		private VMDPanel vmdPanelNight10;
		private VMDPanel vmdPanelNight9;
		private VMDPanel vmdPanelNight8;
		private VMDPanel vmdPanelNight7;
		private VMDPanel vmdPanelNight6;
		private VMDPanel vmdPanelNight5;
		private VMDPanel vmdPanelNight4;
		private VMDPanel vmdPanelNight3;
		private VMDPanel vmdPanelNight2;
		private VMDPanel vmdPanelNight1;
		private System.Windows.Forms.Label labelNightDescription;
	}
}
