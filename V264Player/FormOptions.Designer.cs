namespace V264Player
{
    partial class FormOptions
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptions));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.tabOptions = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.chkDarkTheme = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.numericUpDownMajorLatencyWarning = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownInitialLatencyWarning = new System.Windows.Forms.NumericUpDown();
            this.txtInitialLatancyWarning = new System.Windows.Forms.Label();
            this.checkBoxRememberOpenedStreams = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoLogin = new System.Windows.Forms.CheckBox();
            this.checkBoxSnapshotOverwrite = new System.Windows.Forms.CheckBox();
            this.checkBoxSimplePTZ = new System.Windows.Forms.CheckBox();
            this.tabPlayback = new System.Windows.Forms.TabPage();
            this.cmbJumpForwardPeriod = new System.Windows.Forms.ComboBox();
            this.cmbJumpBackPeriod = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tabJoystick = new System.Windows.Forms.TabPage();
            this.labelInterval = new System.Windows.Forms.Label();
            this.numericJoystickInterval = new System.Windows.Forms.NumericUpDown();
            this.labelMaxSpeed = new System.Windows.Forms.Label();
            this.numericMaxSpeed = new System.Windows.Forms.NumericUpDown();
            this.labelDeadZone = new System.Windows.Forms.Label();
            this.numericDeadZone = new System.Windows.Forms.NumericUpDown();
            this.checkBoxReversZoom = new System.Windows.Forms.CheckBox();
            this.checkBoxUseJoystick = new System.Windows.Forms.CheckBox();
            this.tabPageMap = new System.Windows.Forms.TabPage();
            this.labelMappingBlankServer = new System.Windows.Forms.Label();
            this.textBoxMappingServer = new System.Windows.Forms.TextBox();
            this.labelMappingServer = new System.Windows.Forms.Label();
            this.cmbSelectedMapSystem = new System.Windows.Forms.ComboBox();
            this.checkBoxEnableMapping = new System.Windows.Forms.CheckBox();
            this.tabPageFiles = new System.Windows.Forms.TabPage();
            this.checkBoxDeleteStitchedFiles = new System.Windows.Forms.CheckBox();
            this.checkBoxDeleteEncryptedOnDecrypt = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnResetFileSizes = new System.Windows.Forms.Button();
            this.checkBoxHighlightFileSizes = new System.Windows.Forms.CheckBox();
            this.numericHighlightFileSizesS = new System.Windows.Forms.NumericUpDown();
            this.labelHighlighFileSizesS = new System.Windows.Forms.Label();
            this.buttonHighlightFileSizesL = new System.Windows.Forms.Button();
            this.numericHighlightFileSizesM = new System.Windows.Forms.NumericUpDown();
            this.buttonHighlightFileSizesM = new System.Windows.Forms.Button();
            this.labelHighlighFileSizesM = new System.Windows.Forms.Label();
            this.buttonHighlightFileSizesS = new System.Windows.Forms.Button();
            this.labelHighlighFileSizesL = new System.Windows.Forms.Label();
            this.labelHighlighFileSizesMKB = new System.Windows.Forms.Label();
            this.labelHighlighFileSizesSKB = new System.Windows.Forms.Label();
            this.checkBoxDecryptFiles = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonBrowseSaveFolder = new System.Windows.Forms.Button();
            this.textBoxSaveFolder = new System.Windows.Forms.TextBox();
            this.tabEncryption = new System.Windows.Forms.TabPage();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ColumnIdentity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValidFrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValidTo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnKeyId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDeleteSelected = new System.Windows.Forms.Button();
            this.btnImportKeys = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tabAlarms = new System.Windows.Forms.TabPage();
            this.chkAlarmsLatchStreamNode = new System.Windows.Forms.CheckBox();
            this.btnAlarmsImportAndMerge = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.treeviewAlerts_ServersEncoders = new System.Windows.Forms.TreeView();
            this.chkAlarmsFlashBorderOnAlert = new System.Windows.Forms.CheckBox();
            this.btnAlarmsExportUserSettings = new System.Windows.Forms.Button();
            this.btnResetAllEvents = new System.Windows.Forms.Button();
            this.tabEvents = new System.Windows.Forms.TabPage();
            this.controlEventsTimelineOptions = new ControlEventsTimelineOptions();
            this.tabAdvanced = new System.Windows.Forms.TabPage();
            this.chkShowDebugInfo = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.numericSoftwareDecodeFPS = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tabAbout = new System.Windows.Forms.TabPage();
            this.txtStreamingServerVersion = new System.Windows.Forms.Label();
            this.txtViewer = new System.Windows.Forms.Label();
            this.linkLabelOpenSource = new System.Windows.Forms.LinkLabel();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabOptions.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMajorLatencyWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInitialLatencyWarning)).BeginInit();
            this.tabPlayback.SuspendLayout();
            this.tabJoystick.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericJoystickInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDeadZone)).BeginInit();
            this.tabPageMap.SuspendLayout();
            this.tabPageFiles.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericHighlightFileSizesS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHighlightFileSizesM)).BeginInit();
            this.tabEncryption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tabAlarms.SuspendLayout();
            this.tabEvents.SuspendLayout();
            this.tabAdvanced.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSoftwareDecodeFPS)).BeginInit();
            this.tabAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tabOptions
            // 
            resources.ApplyResources(this.tabOptions, "tabOptions");
            this.tabOptions.Controls.Add(this.tabGeneral);
            this.tabOptions.Controls.Add(this.tabPlayback);
            this.tabOptions.Controls.Add(this.tabJoystick);
            this.tabOptions.Controls.Add(this.tabPageMap);
            this.tabOptions.Controls.Add(this.tabPageFiles);
            this.tabOptions.Controls.Add(this.tabEncryption);
            this.tabOptions.Controls.Add(this.tabAlarms);
            this.tabOptions.Controls.Add(this.tabEvents);
            this.tabOptions.Controls.Add(this.tabAdvanced);
            this.tabOptions.Controls.Add(this.tabAbout);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.SelectedIndex = 0;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.chkDarkTheme);
            this.tabGeneral.Controls.Add(this.groupBox2);
            this.tabGeneral.Controls.Add(this.checkBoxRememberOpenedStreams);
            this.tabGeneral.Controls.Add(this.checkBoxAutoLogin);
            this.tabGeneral.Controls.Add(this.checkBoxSnapshotOverwrite);
            this.tabGeneral.Controls.Add(this.checkBoxSimplePTZ);
            resources.ApplyResources(this.tabGeneral, "tabGeneral");
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // chkDarkTheme
            // 
            resources.ApplyResources(this.chkDarkTheme, "chkDarkTheme");
            this.chkDarkTheme.Name = "chkDarkTheme";
            this.chkDarkTheme.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.numericUpDownMajorLatencyWarning);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.numericUpDownInitialLatencyWarning);
            this.groupBox2.Controls.Add(this.txtInitialLatancyWarning);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // numericUpDownMajorLatencyWarning
            // 
            resources.ApplyResources(this.numericUpDownMajorLatencyWarning, "numericUpDownMajorLatencyWarning");
            this.numericUpDownMajorLatencyWarning.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownMajorLatencyWarning.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDownMajorLatencyWarning.Name = "numericUpDownMajorLatencyWarning";
            this.numericUpDownMajorLatencyWarning.Value = new decimal(new int[] { 3000, 0, 0, 0 });
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // numericUpDownInitialLatencyWarning
            // 
            resources.ApplyResources(this.numericUpDownInitialLatencyWarning, "numericUpDownInitialLatencyWarning");
            this.numericUpDownInitialLatencyWarning.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numericUpDownInitialLatencyWarning.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownInitialLatencyWarning.Name = "numericUpDownInitialLatencyWarning";
            this.numericUpDownInitialLatencyWarning.Value = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // txtInitialLatancyWarning
            // 
            resources.ApplyResources(this.txtInitialLatancyWarning, "txtInitialLatancyWarning");
            this.txtInitialLatancyWarning.Name = "txtInitialLatancyWarning";
            // 
            // checkBoxRememberOpenedStreams
            // 
            resources.ApplyResources(this.checkBoxRememberOpenedStreams, "checkBoxRememberOpenedStreams");
            this.checkBoxRememberOpenedStreams.Name = "checkBoxRememberOpenedStreams";
            this.checkBoxRememberOpenedStreams.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoLogin
            // 
            resources.ApplyResources(this.checkBoxAutoLogin, "checkBoxAutoLogin");
            this.checkBoxAutoLogin.Name = "checkBoxAutoLogin";
            this.checkBoxAutoLogin.UseVisualStyleBackColor = true;
            // 
            // checkBoxSnapshotOverwrite
            // 
            resources.ApplyResources(this.checkBoxSnapshotOverwrite, "checkBoxSnapshotOverwrite");
            this.checkBoxSnapshotOverwrite.Name = "checkBoxSnapshotOverwrite";
            this.checkBoxSnapshotOverwrite.UseVisualStyleBackColor = true;
            // 
            // checkBoxSimplePTZ
            // 
            resources.ApplyResources(this.checkBoxSimplePTZ, "checkBoxSimplePTZ");
            this.checkBoxSimplePTZ.Name = "checkBoxSimplePTZ";
            this.checkBoxSimplePTZ.UseVisualStyleBackColor = true;
            // 
            // tabPlayback
            // 
            this.tabPlayback.Controls.Add(this.cmbJumpForwardPeriod);
            this.tabPlayback.Controls.Add(this.cmbJumpBackPeriod);
            this.tabPlayback.Controls.Add(this.label5);
            this.tabPlayback.Controls.Add(this.label3);
            resources.ApplyResources(this.tabPlayback, "tabPlayback");
            this.tabPlayback.Name = "tabPlayback";
            this.tabPlayback.UseVisualStyleBackColor = true;
            // 
            // cmbJumpForwardPeriod
            // 
            this.cmbJumpForwardPeriod.FormattingEnabled = true;
            resources.ApplyResources(this.cmbJumpForwardPeriod, "cmbJumpForwardPeriod");
            this.cmbJumpForwardPeriod.Name = "cmbJumpForwardPeriod";
            // 
            // cmbJumpBackPeriod
            // 
            this.cmbJumpBackPeriod.FormattingEnabled = true;
            resources.ApplyResources(this.cmbJumpBackPeriod, "cmbJumpBackPeriod");
            this.cmbJumpBackPeriod.Name = "cmbJumpBackPeriod";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tabJoystick
            // 
            this.tabJoystick.Controls.Add(this.labelInterval);
            this.tabJoystick.Controls.Add(this.numericJoystickInterval);
            this.tabJoystick.Controls.Add(this.labelMaxSpeed);
            this.tabJoystick.Controls.Add(this.numericMaxSpeed);
            this.tabJoystick.Controls.Add(this.labelDeadZone);
            this.tabJoystick.Controls.Add(this.numericDeadZone);
            this.tabJoystick.Controls.Add(this.checkBoxReversZoom);
            this.tabJoystick.Controls.Add(this.checkBoxUseJoystick);
            resources.ApplyResources(this.tabJoystick, "tabJoystick");
            this.tabJoystick.Name = "tabJoystick";
            this.tabJoystick.UseVisualStyleBackColor = true;
            // 
            // labelInterval
            // 
            resources.ApplyResources(this.labelInterval, "labelInterval");
            this.labelInterval.Name = "labelInterval";
            // 
            // numericJoystickInterval
            // 
            resources.ApplyResources(this.numericJoystickInterval, "numericJoystickInterval");
            this.numericJoystickInterval.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericJoystickInterval.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericJoystickInterval.Name = "numericJoystickInterval";
            this.numericJoystickInterval.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // labelMaxSpeed
            // 
            resources.ApplyResources(this.labelMaxSpeed, "labelMaxSpeed");
            this.labelMaxSpeed.Name = "labelMaxSpeed";
            // 
            // numericMaxSpeed
            // 
            resources.ApplyResources(this.numericMaxSpeed, "numericMaxSpeed");
            this.numericMaxSpeed.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericMaxSpeed.Name = "numericMaxSpeed";
            this.numericMaxSpeed.Value = new decimal(new int[] { 80, 0, 0, 0 });
            // 
            // labelDeadZone
            // 
            resources.ApplyResources(this.labelDeadZone, "labelDeadZone");
            this.labelDeadZone.Name = "labelDeadZone";
            // 
            // numericDeadZone
            // 
            resources.ApplyResources(this.numericDeadZone, "numericDeadZone");
            this.numericDeadZone.Name = "numericDeadZone";
            this.numericDeadZone.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // checkBoxReversZoom
            // 
            resources.ApplyResources(this.checkBoxReversZoom, "checkBoxReversZoom");
            this.checkBoxReversZoom.Name = "checkBoxReversZoom";
            this.checkBoxReversZoom.UseVisualStyleBackColor = true;
            // 
            // checkBoxUseJoystick
            // 
            resources.ApplyResources(this.checkBoxUseJoystick, "checkBoxUseJoystick");
            this.checkBoxUseJoystick.Name = "checkBoxUseJoystick";
            this.checkBoxUseJoystick.UseVisualStyleBackColor = true;
            this.checkBoxUseJoystick.CheckedChanged += new System.EventHandler(this.checkBoxUseJoystick_CheckedChanged);
            // 
            // tabPageMap
            // 
            this.tabPageMap.Controls.Add(this.labelMappingBlankServer);
            this.tabPageMap.Controls.Add(this.textBoxMappingServer);
            this.tabPageMap.Controls.Add(this.labelMappingServer);
            this.tabPageMap.Controls.Add(this.cmbSelectedMapSystem);
            this.tabPageMap.Controls.Add(this.checkBoxEnableMapping);
            resources.ApplyResources(this.tabPageMap, "tabPageMap");
            this.tabPageMap.Name = "tabPageMap";
            this.tabPageMap.UseVisualStyleBackColor = true;
            // 
            // labelMappingBlankServer
            // 
            resources.ApplyResources(this.labelMappingBlankServer, "labelMappingBlankServer");
            this.labelMappingBlankServer.Name = "labelMappingBlankServer";
            // 
            // textBoxMappingServer
            // 
            resources.ApplyResources(this.textBoxMappingServer, "textBoxMappingServer");
            this.textBoxMappingServer.Name = "textBoxMappingServer";
            // 
            // labelMappingServer
            // 
            resources.ApplyResources(this.labelMappingServer, "labelMappingServer");
            this.labelMappingServer.Name = "labelMappingServer";
            // 
            // cmbSelectedMapSystem
            // 
            this.cmbSelectedMapSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbSelectedMapSystem, "cmbSelectedMapSystem");
            this.cmbSelectedMapSystem.FormattingEnabled = true;
            this.cmbSelectedMapSystem.Name = "cmbSelectedMapSystem";
            this.cmbSelectedMapSystem.SelectedIndexChanged += new System.EventHandler(this.cmbSelectedMapSystem_SelectedIndexChanged);
            // 
            // checkBoxEnableMapping
            // 
            resources.ApplyResources(this.checkBoxEnableMapping, "checkBoxEnableMapping");
            this.checkBoxEnableMapping.Name = "checkBoxEnableMapping";
            this.checkBoxEnableMapping.UseVisualStyleBackColor = true;
            this.checkBoxEnableMapping.CheckedChanged += new System.EventHandler(this.checkBoxEnableMapping_CheckedChanged);
            // 
            // tabPageFiles
            // 
            this.tabPageFiles.Controls.Add(this.checkBoxDeleteStitchedFiles);
            this.tabPageFiles.Controls.Add(this.checkBoxDeleteEncryptedOnDecrypt);
            this.tabPageFiles.Controls.Add(this.groupBox1);
            this.tabPageFiles.Controls.Add(this.checkBoxDecryptFiles);
            this.tabPageFiles.Controls.Add(this.label2);
            this.tabPageFiles.Controls.Add(this.buttonBrowseSaveFolder);
            this.tabPageFiles.Controls.Add(this.textBoxSaveFolder);
            resources.ApplyResources(this.tabPageFiles, "tabPageFiles");
            this.tabPageFiles.Name = "tabPageFiles";
            this.tabPageFiles.UseVisualStyleBackColor = true;
            // 
            // checkBoxDeleteStitchedFiles
            // 
            resources.ApplyResources(this.checkBoxDeleteStitchedFiles, "checkBoxDeleteStitchedFiles");
            this.checkBoxDeleteStitchedFiles.Name = "checkBoxDeleteStitchedFiles";
            this.checkBoxDeleteStitchedFiles.UseVisualStyleBackColor = true;
            // 
            // checkBoxDeleteEncryptedOnDecrypt
            // 
            resources.ApplyResources(this.checkBoxDeleteEncryptedOnDecrypt, "checkBoxDeleteEncryptedOnDecrypt");
            this.checkBoxDeleteEncryptedOnDecrypt.Name = "checkBoxDeleteEncryptedOnDecrypt";
            this.checkBoxDeleteEncryptedOnDecrypt.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnResetFileSizes);
            this.groupBox1.Controls.Add(this.checkBoxHighlightFileSizes);
            this.groupBox1.Controls.Add(this.numericHighlightFileSizesS);
            this.groupBox1.Controls.Add(this.labelHighlighFileSizesS);
            this.groupBox1.Controls.Add(this.buttonHighlightFileSizesL);
            this.groupBox1.Controls.Add(this.numericHighlightFileSizesM);
            this.groupBox1.Controls.Add(this.buttonHighlightFileSizesM);
            this.groupBox1.Controls.Add(this.labelHighlighFileSizesM);
            this.groupBox1.Controls.Add(this.buttonHighlightFileSizesS);
            this.groupBox1.Controls.Add(this.labelHighlighFileSizesL);
            this.groupBox1.Controls.Add(this.labelHighlighFileSizesMKB);
            this.groupBox1.Controls.Add(this.labelHighlighFileSizesSKB);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnResetFileSizes
            // 
            resources.ApplyResources(this.btnResetFileSizes, "btnResetFileSizes");
            this.btnResetFileSizes.Name = "btnResetFileSizes";
            this.btnResetFileSizes.UseVisualStyleBackColor = true;
            this.btnResetFileSizes.Click += new System.EventHandler(this.btnResetFileSizes_Click);
            // 
            // checkBoxHighlightFileSizes
            // 
            resources.ApplyResources(this.checkBoxHighlightFileSizes, "checkBoxHighlightFileSizes");
            this.checkBoxHighlightFileSizes.Name = "checkBoxHighlightFileSizes";
            this.checkBoxHighlightFileSizes.UseVisualStyleBackColor = true;
            this.checkBoxHighlightFileSizes.CheckedChanged += new System.EventHandler(this.checkBoxHighlightFileSizes_CheckedChanged);
            // 
            // numericHighlightFileSizesS
            // 
            resources.ApplyResources(this.numericHighlightFileSizesS, "numericHighlightFileSizesS");
            this.numericHighlightFileSizesS.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
            this.numericHighlightFileSizesS.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericHighlightFileSizesS.Name = "numericHighlightFileSizesS";
            this.numericHighlightFileSizesS.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // labelHighlighFileSizesS
            // 
            resources.ApplyResources(this.labelHighlighFileSizesS, "labelHighlighFileSizesS");
            this.labelHighlighFileSizesS.Name = "labelHighlighFileSizesS";
            // 
            // buttonHighlightFileSizesL
            // 
            this.buttonHighlightFileSizesL.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            resources.ApplyResources(this.buttonHighlightFileSizesL, "buttonHighlightFileSizesL");
            this.buttonHighlightFileSizesL.Name = "buttonHighlightFileSizesL";
            this.buttonHighlightFileSizesL.UseVisualStyleBackColor = false;
            this.buttonHighlightFileSizesL.Click += new System.EventHandler(this.buttonHighlightFileSizes_Click);
            // 
            // numericHighlightFileSizesM
            // 
            resources.ApplyResources(this.numericHighlightFileSizesM, "numericHighlightFileSizesM");
            this.numericHighlightFileSizesM.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.numericHighlightFileSizesM.Minimum = new decimal(new int[] { 110, 0, 0, 0 });
            this.numericHighlightFileSizesM.Name = "numericHighlightFileSizesM";
            this.numericHighlightFileSizesM.Value = new decimal(new int[] { 120, 0, 0, 0 });
            // 
            // buttonHighlightFileSizesM
            // 
            this.buttonHighlightFileSizesM.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            resources.ApplyResources(this.buttonHighlightFileSizesM, "buttonHighlightFileSizesM");
            this.buttonHighlightFileSizesM.Name = "buttonHighlightFileSizesM";
            this.buttonHighlightFileSizesM.UseVisualStyleBackColor = false;
            this.buttonHighlightFileSizesM.Click += new System.EventHandler(this.buttonHighlightFileSizes_Click);
            // 
            // labelHighlighFileSizesM
            // 
            resources.ApplyResources(this.labelHighlighFileSizesM, "labelHighlighFileSizesM");
            this.labelHighlighFileSizesM.Name = "labelHighlighFileSizesM";
            // 
            // buttonHighlightFileSizesS
            // 
            this.buttonHighlightFileSizesS.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.buttonHighlightFileSizesS, "buttonHighlightFileSizesS");
            this.buttonHighlightFileSizesS.Name = "buttonHighlightFileSizesS";
            this.buttonHighlightFileSizesS.UseVisualStyleBackColor = false;
            this.buttonHighlightFileSizesS.Click += new System.EventHandler(this.buttonHighlightFileSizes_Click);
            // 
            // labelHighlighFileSizesL
            // 
            resources.ApplyResources(this.labelHighlighFileSizesL, "labelHighlighFileSizesL");
            this.labelHighlighFileSizesL.Name = "labelHighlighFileSizesL";
            // 
            // labelHighlighFileSizesMKB
            // 
            resources.ApplyResources(this.labelHighlighFileSizesMKB, "labelHighlighFileSizesMKB");
            this.labelHighlighFileSizesMKB.Name = "labelHighlighFileSizesMKB";
            // 
            // labelHighlighFileSizesSKB
            // 
            resources.ApplyResources(this.labelHighlighFileSizesSKB, "labelHighlighFileSizesSKB");
            this.labelHighlighFileSizesSKB.Name = "labelHighlighFileSizesSKB";
            // 
            // checkBoxDecryptFiles
            // 
            resources.ApplyResources(this.checkBoxDecryptFiles, "checkBoxDecryptFiles");
            this.checkBoxDecryptFiles.Name = "checkBoxDecryptFiles";
            this.checkBoxDecryptFiles.UseVisualStyleBackColor = true;
            this.checkBoxDecryptFiles.CheckedChanged += new System.EventHandler(this.checkBoxDecryptFiles_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buttonBrowseSaveFolder
            // 
            resources.ApplyResources(this.buttonBrowseSaveFolder, "buttonBrowseSaveFolder");
            this.buttonBrowseSaveFolder.Name = "buttonBrowseSaveFolder";
            this.buttonBrowseSaveFolder.UseVisualStyleBackColor = true;
            this.buttonBrowseSaveFolder.Click += new System.EventHandler(this.buttonBrowseSaveFolder_Click);
            // 
            // textBoxSaveFolder
            // 
            resources.ApplyResources(this.textBoxSaveFolder, "textBoxSaveFolder");
            this.textBoxSaveFolder.Name = "textBoxSaveFolder";
            this.textBoxSaveFolder.ReadOnly = true;
            // 
            // tabEncryption
            // 
            this.tabEncryption.Controls.Add(this.dataGridView1);
            this.tabEncryption.Controls.Add(this.btnDeleteSelected);
            this.tabEncryption.Controls.Add(this.btnImportKeys);
            this.tabEncryption.Controls.Add(this.label1);
            resources.ApplyResources(this.tabEncryption, "tabEncryption");
            this.tabEncryption.Name = "tabEncryption";
            this.tabEncryption.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIdentity,
            this.ColumnValidFrom,
            this.ColumnValidTo,
            this.ColumnKeyId});
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // ColumnIdentity
            // 
            this.ColumnIdentity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnIdentity.DataPropertyName = "UserId";
            resources.ApplyResources(this.ColumnIdentity, "ColumnIdentity");
            this.ColumnIdentity.Name = "ColumnIdentity";
            this.ColumnIdentity.ReadOnly = true;
            // 
            // ColumnValidFrom
            // 
            this.ColumnValidFrom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnValidFrom.DataPropertyName = "ValidFrom";
            this.ColumnValidFrom.FillWeight = 138.2813F;
            resources.ApplyResources(this.ColumnValidFrom, "ColumnValidFrom");
            this.ColumnValidFrom.Name = "ColumnValidFrom";
            this.ColumnValidFrom.ReadOnly = true;
            // 
            // ColumnValidTo
            // 
            this.ColumnValidTo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnValidTo.DataPropertyName = "ValidTo";
            this.ColumnValidTo.FillWeight = 50F;
            resources.ApplyResources(this.ColumnValidTo, "ColumnValidTo");
            this.ColumnValidTo.Name = "ColumnValidTo";
            this.ColumnValidTo.ReadOnly = true;
            // 
            // ColumnKeyId
            // 
            this.ColumnKeyId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnKeyId.DataPropertyName = "KeyId";
            this.ColumnKeyId.FillWeight = 75F;
            resources.ApplyResources(this.ColumnKeyId, "ColumnKeyId");
            this.ColumnKeyId.Name = "ColumnKeyId";
            this.ColumnKeyId.ReadOnly = true;
            // 
            // btnDeleteSelected
            // 
            resources.ApplyResources(this.btnDeleteSelected, "btnDeleteSelected");
            this.btnDeleteSelected.Name = "btnDeleteSelected";
            this.btnDeleteSelected.UseVisualStyleBackColor = true;
            this.btnDeleteSelected.Click += new System.EventHandler(this.btnDeleteSelected_Click);
            // 
            // btnImportKeys
            // 
            resources.ApplyResources(this.btnImportKeys, "btnImportKeys");
            this.btnImportKeys.Name = "btnImportKeys";
            this.btnImportKeys.UseVisualStyleBackColor = true;
            this.btnImportKeys.Click += new System.EventHandler(this.btnImportKeys_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabAlarms
            // 
            this.tabAlarms.Controls.Add(this.chkAlarmsLatchStreamNode);
            this.tabAlarms.Controls.Add(this.btnAlarmsImportAndMerge);
            this.tabAlarms.Controls.Add(this.label4);
            this.tabAlarms.Controls.Add(this.treeviewAlerts_ServersEncoders);
            this.tabAlarms.Controls.Add(this.chkAlarmsFlashBorderOnAlert);
            this.tabAlarms.Controls.Add(this.btnAlarmsExportUserSettings);
            this.tabAlarms.Controls.Add(this.btnResetAllEvents);
            resources.ApplyResources(this.tabAlarms, "tabAlarms");
            this.tabAlarms.Name = "tabAlarms";
            this.tabAlarms.UseVisualStyleBackColor = true;
            // 
            // chkAlarmsLatchStreamNode
            // 
            resources.ApplyResources(this.chkAlarmsLatchStreamNode, "chkAlarmsLatchStreamNode");
            this.chkAlarmsLatchStreamNode.Name = "chkAlarmsLatchStreamNode";
            this.chkAlarmsLatchStreamNode.UseVisualStyleBackColor = true;
            // 
            // btnAlarmsImportAndMerge
            // 
            resources.ApplyResources(this.btnAlarmsImportAndMerge, "btnAlarmsImportAndMerge");
            this.btnAlarmsImportAndMerge.Name = "btnAlarmsImportAndMerge";
            this.btnAlarmsImportAndMerge.UseVisualStyleBackColor = true;
            this.btnAlarmsImportAndMerge.Click += new System.EventHandler(this.btnAlarmsImportAndMerge_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // treeviewAlerts_ServersEncoders
            // 
            resources.ApplyResources(this.treeviewAlerts_ServersEncoders, "treeviewAlerts_ServersEncoders");
            this.treeviewAlerts_ServersEncoders.Name = "treeviewAlerts_ServersEncoders";
            this.treeviewAlerts_ServersEncoders.ShowLines = false;
            this.treeviewAlerts_ServersEncoders.ShowPlusMinus = false;
            this.treeviewAlerts_ServersEncoders.ShowRootLines = false;
            this.treeviewAlerts_ServersEncoders.DoubleClick += new System.EventHandler(this.treeviewAlerts_ServersEncoders_DoubleClick);
            // 
            // chkAlarmsFlashBorderOnAlert
            // 
            resources.ApplyResources(this.chkAlarmsFlashBorderOnAlert, "chkAlarmsFlashBorderOnAlert");
            this.chkAlarmsFlashBorderOnAlert.Name = "chkAlarmsFlashBorderOnAlert";
            this.chkAlarmsFlashBorderOnAlert.UseVisualStyleBackColor = true;
            // 
            // btnAlarmsExportUserSettings
            // 
            resources.ApplyResources(this.btnAlarmsExportUserSettings, "btnAlarmsExportUserSettings");
            this.btnAlarmsExportUserSettings.Name = "btnAlarmsExportUserSettings";
            this.btnAlarmsExportUserSettings.UseVisualStyleBackColor = true;
            this.btnAlarmsExportUserSettings.Click += new System.EventHandler(this.btnAlarmsExportUserSettings_Click);
            // 
            // btnResetAllEvents
            // 
            resources.ApplyResources(this.btnResetAllEvents, "btnResetAllEvents");
            this.btnResetAllEvents.Name = "btnResetAllEvents";
            this.btnResetAllEvents.UseVisualStyleBackColor = true;
            this.btnResetAllEvents.Click += new System.EventHandler(this.btnResetAllEvents_Click);
            // 
            // tabEvents
            // 
            this.tabEvents.Controls.Add(this.controlEventsTimelineOptions);
            resources.ApplyResources(this.tabEvents, "tabEvents");
            this.tabEvents.Name = "tabEvents";
            this.tabEvents.UseVisualStyleBackColor = true;
            // 
            // controlEventsTimelineOptions
            // 
            resources.ApplyResources(this.controlEventsTimelineOptions, "controlEventsTimelineOptions");
            this.controlEventsTimelineOptions.EventSettings = null;
            this.controlEventsTimelineOptions.Name = "controlEventsTimelineOptions";
            // 
            // tabAdvanced
            // 
            this.tabAdvanced.Controls.Add(this.chkShowDebugInfo);
            this.tabAdvanced.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.tabAdvanced, "tabAdvanced");
            this.tabAdvanced.Name = "tabAdvanced";
            this.tabAdvanced.UseVisualStyleBackColor = true;
            // 
            // chkShowDebugInfo
            // 
            resources.ApplyResources(this.chkShowDebugInfo, "chkShowDebugInfo");
            this.chkShowDebugInfo.Name = "chkShowDebugInfo";
            this.chkShowDebugInfo.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.numericSoftwareDecodeFPS);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label7);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
            // 
            // numericSoftwareDecodeFPS
            // 
            resources.ApplyResources(this.numericSoftwareDecodeFPS, "numericSoftwareDecodeFPS");
            this.numericSoftwareDecodeFPS.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numericSoftwareDecodeFPS.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericSoftwareDecodeFPS.Name = "numericSoftwareDecodeFPS";
            this.toolTip1.SetToolTip(this.numericSoftwareDecodeFPS, resources.GetString("numericSoftwareDecodeFPS.ToolTip"));
            this.numericSoftwareDecodeFPS.Value = new decimal(new int[] { 15, 0, 0, 0 });
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tabAbout
            // 
            this.tabAbout.Controls.Add(this.txtStreamingServerVersion);
            this.tabAbout.Controls.Add(this.txtViewer);
            this.tabAbout.Controls.Add(this.linkLabelOpenSource);
            this.tabAbout.Controls.Add(this.labelCopyright);
            resources.ApplyResources(this.tabAbout, "tabAbout");
            this.tabAbout.Name = "tabAbout";
            this.tabAbout.UseVisualStyleBackColor = true;
            // 
            // txtStreamingServerVersion
            // 
            resources.ApplyResources(this.txtStreamingServerVersion, "txtStreamingServerVersion");
            this.txtStreamingServerVersion.Name = "txtStreamingServerVersion";
            // 
            // txtViewer
            // 
            resources.ApplyResources(this.txtViewer, "txtViewer");
            this.txtViewer.Name = "txtViewer";
            // 
            // linkLabelOpenSource
            // 
            resources.ApplyResources(this.linkLabelOpenSource, "linkLabelOpenSource");
            this.linkLabelOpenSource.Name = "linkLabelOpenSource";
            this.linkLabelOpenSource.TabStop = true;
            this.linkLabelOpenSource.UseCompatibleTextRendering = true;
            this.linkLabelOpenSource.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkLabelOpenSource.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOpenSource_LinkClicked);
            // 
            // labelCopyright
            // 
            resources.ApplyResources(this.labelCopyright, "labelCopyright");
            this.labelCopyright.BackColor = System.Drawing.SystemColors.Window;
            this.labelCopyright.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelCopyright.Name = "labelCopyright";
            // 
            // colorDialog
            // 
            this.colorDialog.AnyColor = true;
            this.colorDialog.FullOpen = true;
            this.colorDialog.SolidColorOnly = true;
            // 
            // FormOptions
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.tabOptions);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptions";
            this.Load += new System.EventHandler(this.FormOptions_Load);
            this.tabOptions.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMajorLatencyWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInitialLatencyWarning)).EndInit();
            this.tabPlayback.ResumeLayout(false);
            this.tabPlayback.PerformLayout();
            this.tabJoystick.ResumeLayout(false);
            this.tabJoystick.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericJoystickInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDeadZone)).EndInit();
            this.tabPageMap.ResumeLayout(false);
            this.tabPageMap.PerformLayout();
            this.tabPageFiles.ResumeLayout(false);
            this.tabPageFiles.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericHighlightFileSizesS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHighlightFileSizesM)).EndInit();
            this.tabEncryption.ResumeLayout(false);
            this.tabEncryption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tabAlarms.ResumeLayout(false);
            this.tabAlarms.PerformLayout();
            this.tabEvents.ResumeLayout(false);
            this.tabAdvanced.ResumeLayout(false);
            this.tabAdvanced.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSoftwareDecodeFPS)).EndInit();
            this.tabAbout.ResumeLayout(false);
            this.tabAbout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.TabControl tabOptions;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.CheckBox checkBoxSimplePTZ;
        private System.Windows.Forms.Button buttonBrowseSaveFolder;
        private System.Windows.Forms.TextBox textBoxSaveFolder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxSnapshotOverwrite;
        private System.Windows.Forms.CheckBox checkBoxAutoLogin;
        private System.Windows.Forms.Label labelHighlighFileSizesL;
        private System.Windows.Forms.Label labelHighlighFileSizesM;
        private System.Windows.Forms.NumericUpDown numericHighlightFileSizesM;
        private System.Windows.Forms.Label labelHighlighFileSizesS;
        private System.Windows.Forms.NumericUpDown numericHighlightFileSizesS;
        private System.Windows.Forms.CheckBox checkBoxHighlightFileSizes;
        private System.Windows.Forms.Button buttonHighlightFileSizesL;
        private System.Windows.Forms.Button buttonHighlightFileSizesM;
        private System.Windows.Forms.Button buttonHighlightFileSizesS;
        private System.Windows.Forms.Label labelHighlighFileSizesMKB;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.TabPage tabJoystick;
        private System.Windows.Forms.Label labelMaxSpeed;
        private System.Windows.Forms.NumericUpDown numericMaxSpeed;
        private System.Windows.Forms.Label labelDeadZone;
        private System.Windows.Forms.NumericUpDown numericDeadZone;
        private System.Windows.Forms.CheckBox checkBoxReversZoom;
        private System.Windows.Forms.CheckBox checkBoxUseJoystick;
        private System.Windows.Forms.Label labelInterval;
        private System.Windows.Forms.NumericUpDown numericJoystickInterval;
        private System.Windows.Forms.TabPage tabPageMap;
        private System.Windows.Forms.TabPage tabEncryption;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnImportKeys;
        private System.Windows.Forms.Button btnDeleteSelected;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIdentity;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnValidFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnValidTo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnKeyId;
        private System.Windows.Forms.TabPage tabPageFiles;
        private System.Windows.Forms.CheckBox checkBoxDeleteStitchedFiles;
        private System.Windows.Forms.CheckBox checkBoxDeleteEncryptedOnDecrypt;
        private System.Windows.Forms.CheckBox checkBoxDecryptFiles;
        private System.Windows.Forms.TabPage tabAlarms;
        private System.Windows.Forms.Button btnResetAllEvents;
        private System.Windows.Forms.Button btnAlarmsExportUserSettings;
        private System.Windows.Forms.CheckBox chkAlarmsFlashBorderOnAlert;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TreeView treeviewAlerts_ServersEncoders;
        private System.Windows.Forms.CheckBox checkBoxEnableMapping;
        private System.Windows.Forms.ComboBox cmbSelectedMapSystem;
        private System.Windows.Forms.TabPage tabPlayback;
        private System.Windows.Forms.ComboBox cmbJumpForwardPeriod;
        private System.Windows.Forms.ComboBox cmbJumpBackPeriod;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnAlarmsImportAndMerge;
        private System.Windows.Forms.Label labelMappingBlankServer;
        private System.Windows.Forms.TextBox textBoxMappingServer;
        private System.Windows.Forms.Label labelMappingServer;
        private System.Windows.Forms.TabPage tabAbout;
        private System.Windows.Forms.LinkLabel linkLabelOpenSource;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.CheckBox checkBoxRememberOpenedStreams;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label txtViewer;
        private System.Windows.Forms.Label txtStreamingServerVersion;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label txtInitialLatancyWarning;
        private System.Windows.Forms.NumericUpDown numericUpDownInitialLatencyWarning;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownMajorLatencyWarning;
        private System.Windows.Forms.CheckBox chkDarkTheme;
        private System.Windows.Forms.Label labelHighlighFileSizesSKB;
        private System.Windows.Forms.CheckBox chkAlarmsLatchStreamNode;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabPage tabAdvanced;
        private System.Windows.Forms.NumericUpDown numericSoftwareDecodeFPS;
        private System.Windows.Forms.Button btnResetFileSizes;
        private System.Windows.Forms.TabPage tabEvents;
        private ControlEventsTimelineOptions controlEventsTimelineOptions;
        private System.Windows.Forms.CheckBox chkShowDebugInfo;
    }
}
