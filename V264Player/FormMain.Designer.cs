namespace V264Player {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using System.Runtime.Versioning;
    using Controls;
    using LibVLCSharp.Shared;
    using LibVLCSharp.WinForms;
    using System.Timers;
    using Timer = System.Windows.Forms.Timer;
    using System.Threading;
    using V264Player.Properties;
    using Alerts;
    using System.Collections.Concurrent;

    internal partial class FormMain {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.splitContainerMultiViewEvents = new System.Windows.Forms.SplitContainer();
            this.multiVideoPanel = new Controls.MultiVideoPanel();
            this.panelEventsListContainer = new System.Windows.Forms.Panel();
            this.splitEventsContainer = new System.Windows.Forms.SplitContainer();
            this.controlEventsTimeline = new V264Player.ControlEventsTimeline();
            this.controlEventsTimelineHeaderPannel = new System.Windows.Forms.Panel();
            this.radioHistoricEvents = new System.Windows.Forms.RadioButton();
            this.radioLiveEventsWithFilter = new System.Windows.Forms.RadioButton();
            this.radioLiveEvents = new System.Windows.Forms.RadioButton();
            this.radioHistoricEventsPannel = new System.Windows.Forms.Panel();
            this.radioLiveEventsWithFilterPannel = new System.Windows.Forms.Panel();
            this.radioLiveEventsPannel = new System.Windows.Forms.Panel();
            this.btnShowHideEventsList = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnAdvPlayBk_DirectPlay_Events = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_Rewd_Events = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_PlaybackSpeed_Faster_Events = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_PlaybackSpeed_Slower_Events = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_FastFwd_Events = new System.Windows.Forms.Button();
            this.buttonEventsPlay = new System.Windows.Forms.Button();
            this.btnEventsDownload = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_StepForward_Events = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_Play_Events = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_Stop_Events = new System.Windows.Forms.Button();
            this.btnEventsAddBookmark = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_StepBack_Events = new System.Windows.Forms.Button();
            this.panelQuickSearchEvents = new System.Windows.Forms.Panel();
            this.bntQuickSearchEvents = new System.Windows.Forms.Button();
            this.txbQuickSearchEvents = new System.Windows.Forms.TextBox();
            this.bmpLiveAlert = new System.Windows.Forms.Panel();
            this.dataGridViewLiveEvents = new System.Windows.Forms.DataGridView();
            this.ColumnDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventTimeInCurrentTimeZone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventTypeDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Stream = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Source = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Information = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSourceLiveEvents = new System.Windows.Forms.BindingSource(this.components);
            this.pannelEvents = new System.Windows.Forms.Panel();
            this.chkLocalDeviceTime = new System.Windows.Forms.CheckBox();
            this.btnSwitchEventsListTimeline = new System.Windows.Forms.Button();
            this.btnEventsForEncoderStreams = new System.Windows.Forms.Button();
            this.btnEventsMenu = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeViewStreams = new V264Player.BufferedTreeView();
            this.contextMenuStreams = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mapToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.socketTunnelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestSnapshotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAlarmOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmOutput1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmOutput1OnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmOutput1OnForToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmOutput1OffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmOutput2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmOutput2OnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmOutput2OnForToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmOutput2OffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmOutput3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmOutput3OnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmOutput3OnForToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmOutput3OffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmOutput4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmOutput4OnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmOutput4OnForToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmOutput4OffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liveAlarmEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liveAlarmEventsOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liveAlarmEventsOffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ejectCardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remoteResetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configGetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.getServerConfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getOperatorConfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getProfilesConfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getInterfaceConfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getRecordConfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getMotionConfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getIPCameraConfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setServerConfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setOperatorConfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setProfilesConfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setInterfaceConfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setRecordConfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setMotionConfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setIPCameraConfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.motionDetectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ptzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.setCurrentAsDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreDefaultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.encryptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.encryptionOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.encryptionOffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chooseLocalFilesToPlayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListStreams = new System.Windows.Forms.ImageList(this.components);
            this.panelSortTreePannel = new System.Windows.Forms.Panel();
            this.panelTreeSortName = new System.Windows.Forms.Panel();
            this.labelEncodersTitle = new System.Windows.Forms.Label();
            this.panelTreeSortStatus = new System.Windows.Forms.Panel();
            this.panelQuickSearchContainer = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancelEncoderSearch = new System.Windows.Forms.Button();
            this.txbQuickFindEncoder = new System.Windows.Forms.TextBox();
            this.labelUnavailable = new System.Windows.Forms.Label();
            this.panelNormalWindowControls = new System.Windows.Forms.Panel();
            this.bmpServer = new System.Windows.Forms.Panel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normaliseWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCertificate = new System.Windows.Forms.Button();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMediaFoldersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayToolStripMenuItem22 = new System.Windows.Forms.ToolStripMenuItem();
            this.singleToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.x2GridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x1GridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x2GridToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.x2GridToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.x3x3GridToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.x3GridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x4GridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.addScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showVMDGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlMain = new V264Player.Controls.MyTabControl();
            this.tabPTZ = new System.Windows.Forms.TabPage();
            this.panelPTZsubcontrolsContainer = new System.Windows.Forms.Panel();
            this.btnPtzControlContainerDown = new System.Windows.Forms.Button();
            this.panelNewPresetsAndTours = new System.Windows.Forms.Panel();
            this.cmbPresets = new System.Windows.Forms.ComboBox();
            this.cmbPresetsWrapperPannel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDeleteNewPreset = new System.Windows.Forms.Button();
            this.btnAddNewPreset = new System.Windows.Forms.Button();
            this.buttonPushToTalkNew = new System.Windows.Forms.Button();
            this.panelOldPresetsAndTours = new System.Windows.Forms.Panel();
            this.labelPresets = new System.Windows.Forms.Label();
            this.numericPresets = new System.Windows.Forms.NumericUpDown();
            this.buttonGotoPreset = new System.Windows.Forms.Button();
            this.buttonSetPreset = new System.Windows.Forms.Button();
            this.buttonStartTour = new System.Windows.Forms.Button();
            this.buttonPushToTalk = new System.Windows.Forms.Button();
            this.numericTour = new System.Windows.Forms.NumericUpDown();
            this.labelTours = new System.Windows.Forms.Label();
            this.tableLayoutPanelAux = new System.Windows.Forms.Panel();
            this.panelPTZcontrolsContainer = new System.Windows.Forms.Panel();
            this.btnPtzControlContainerUp = new System.Windows.Forms.Button();
            this.panelCycle = new System.Windows.Forms.Panel();
            this.buttonPtzLock = new System.Windows.Forms.Button();
            this.checkBoxCycleInputs = new System.Windows.Forms.CheckBox();
            this.labelDwell = new System.Windows.Forms.Label();
            this.numericCycleDwell = new System.Windows.Forms.NumericUpDown();
            this.ptzControl = new V264Player.Controls.PtzControl();
            this.panelPTZContainerBottom = new System.Windows.Forms.Panel();
            this.canonMEControl1 = new V264Player.Controls.CanonMEControl();
            this.ixnotroPtzControl1 = new V264Player.Controls.IxnotroPtzControl();
            this.sonicPtzControl1 = new V264Player.Controls.SonicPtzControl();
            this.basicPtzControl = new V264Player.Controls.BasicPtzControl();
            this.joystickControl = new V264Player.Controls.Joystick.JoystickControl();
            this.tabPageAllRecordings = new System.Windows.Forms.TabPage();
            this.dataGridViewVideoFiles = new System.Windows.Forms.DataGridView();
            this.ColumnVideoFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnVideoDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeviceTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LocalTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnVideoSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSourceVideoFiles = new System.Windows.Forms.BindingSource(this.components);
            this.panelRecordingsControlsContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.toolStripButtonDataFileVideoList = new System.Windows.Forms.Button();
            this.toolStripButtonDataFileVideoFilter = new System.Windows.Forms.Button();
            this.toolStripButtonDataFileVideoPlay = new System.Windows.Forms.Button();
            this.toolStripComboDataFileVideoPlaySpeed = new System.Windows.Forms.ComboBox();
            this.toolStripButtonDataFileVideoGet = new System.Windows.Forms.Button();
            this.toolStripButtonDataFileVideoDelete = new System.Windows.Forms.Button();
            this.toolStripButtonDataFileVideoDeviceDelete = new System.Windows.Forms.Button();
            this.toolStripComboBoxSelectFileType = new System.Windows.Forms.ComboBox();
            this.chkLocalDeviceTime_Playback = new System.Windows.Forms.CheckBox();
            this.panelRecordingAdminControls = new System.Windows.Forms.Panel();
            this.txtRecordingsAdminHeader = new System.Windows.Forms.Label();
            this.dataGridViewJpgFiles = new System.Windows.Forms.DataGridView();
            this.ColumnJpgFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnJpgDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimeInCurrentTimeZoneJPEG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnJpgSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSourceJpgFiles = new System.Windows.Forms.BindingSource(this.components);
            this.dataGridViewGPSFiles = new System.Windows.Forms.DataGridView();
            this.ColumnGpsFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnGpsDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimeInCurrentTimeZoneGPS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnGpsSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSourceGPSFiles = new System.Windows.Forms.BindingSource(this.components);
            this.txtVideoNoData = new System.Windows.Forms.Label();
            this.txtJPEGNoData = new System.Windows.Forms.Label();
            this.txtGPSNoData = new System.Windows.Forms.Label();
            this.tabProfile = new System.Windows.Forms.TabPage();
            this.btnTest = new System.Windows.Forms.Button();
            this.profileControl = new V264Player.Controls.ProfileControl();
            this.tabUsers = new System.Windows.Forms.TabPage();
            this.treeViewUsers = new V264Player.BufferedTreeView();
            this.contextMenuUsers = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeStreamToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageProperties = new System.Windows.Forms.TabPage();
            this.labelAlarmOutput8Status = new System.Windows.Forms.Label();
            this.labelAlarmOutput7Status = new System.Windows.Forms.Label();
            this.labelAlarmOutput6Status = new System.Windows.Forms.Label();
            this.labelAlarmOutput5Status = new System.Windows.Forms.Label();
            this.labelAlarmInput8Status = new System.Windows.Forms.Label();
            this.labelAlarmInput7Status = new System.Windows.Forms.Label();
            this.labelAlarmInput6Status = new System.Windows.Forms.Label();
            this.labelAlarmInput5Status = new System.Windows.Forms.Label();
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
            this.labelDevice = new System.Windows.Forms.TextBox();
            this.labelDeviceText = new System.Windows.Forms.Label();
            this.labelGPSStatus = new System.Windows.Forms.Label();
            this.labelGPSStatusText = new System.Windows.Forms.Label();
            this.labelAlarmOutput1Status = new System.Windows.Forms.Label();
            this.labelAlarmOutputStatusText = new System.Windows.Forms.Label();
            this.labelAlarmInput1Status = new System.Windows.Forms.Label();
            this.labelAlarmInputStatusText = new System.Windows.Forms.Label();
            this.linkLabelGPSStatus = new System.Windows.Forms.LinkLabel();
            this.imageListTabs = new System.Windows.Forms.ImageList(this.components);
            this.panelAdvPlaybackControls = new System.Windows.Forms.Panel();
            this.btnAdvPlayBk_DirectPlay = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_Rewd = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_PlaybackSpeed_Faster = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_PlaybackSpeed_Slower = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_FastFwd = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_StepForward = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_Play = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_Stop = new System.Windows.Forms.Button();
            this.btnAdvPlayBk_StepBack = new System.Windows.Forms.Button();
            this.panelCameraSelection = new System.Windows.Forms.Panel();
            this.cmbSelectedCamera = new V264Player.CheckComboBox();
            this.bindingSourceEventHistory = new System.Windows.Forms.BindingSource(this.components);
            this.imageListHistoricLiveRecordings = new System.Windows.Forms.ImageList(this.components);
            this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
            this.timerLicenceCheck = new System.Windows.Forms.Timer(this.components);
            this.timerReconnect = new System.Windows.Forms.Timer(this.components);
            this.timerSendKeepAlive = new System.Windows.Forms.Timer(this.components);
            this.timerCheckConnection = new System.Windows.Forms.Timer(this.components);
            this.toolTipMainForm = new System.Windows.Forms.ToolTip(this.components);
            this.panelSplitterContainer = new System.Windows.Forms.Panel();
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
            this.contextEvents = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextEventsDeleteSelectedEvent = new System.Windows.Forms.ToolStripMenuItem();
            this.contextEventsDeleteAllEvents = new System.Windows.Forms.ToolStripMenuItem();
            this.contextEventsSave = new System.Windows.Forms.ToolStripMenuItem();
            this.contextEventsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextEventsMenuLiveEvents = new System.Windows.Forms.ToolStripMenuItem();
            this.contextEventsMenuLiveEventsWithFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.contextEventsMenuHistoricEvents = new System.Windows.Forms.ToolStripMenuItem();
            this.contextEventsStreamSelection = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.controlEventsTimelineUpperPannel = new System.Windows.Forms.Panel();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMultiViewEvents)).BeginInit();
            this.splitContainerMultiViewEvents.Panel1.SuspendLayout();
            this.splitContainerMultiViewEvents.Panel2.SuspendLayout();
            this.splitContainerMultiViewEvents.SuspendLayout();
            this.panelEventsListContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitEventsContainer)).BeginInit();
            this.splitEventsContainer.Panel1.SuspendLayout();
            this.splitEventsContainer.Panel2.SuspendLayout();
            this.splitEventsContainer.SuspendLayout();
            this.controlEventsTimelineHeaderPannel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelQuickSearchEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLiveEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLiveEvents)).BeginInit();
            this.pannelEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStreams.SuspendLayout();
            this.panelSortTreePannel.SuspendLayout();
            this.panelTreeSortName.SuspendLayout();
            this.panelQuickSearchContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelNormalWindowControls.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.menuStripMain.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPTZ.SuspendLayout();
            this.panelPTZsubcontrolsContainer.SuspendLayout();
            this.panelNewPresetsAndTours.SuspendLayout();
            this.panelOldPresetsAndTours.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPresets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTour)).BeginInit();
            this.panelPTZcontrolsContainer.SuspendLayout();
            this.panelCycle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericCycleDwell)).BeginInit();
            this.tabPageAllRecordings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVideoFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceVideoFiles)).BeginInit();
            this.panelRecordingsControlsContainer.SuspendLayout();
            this.panelRecordingAdminControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewJpgFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceJpgFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGPSFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceGPSFiles)).BeginInit();
            this.tabProfile.SuspendLayout();
            this.tabUsers.SuspendLayout();
            this.contextMenuUsers.SuspendLayout();
            this.tabPageProperties.SuspendLayout();
            this.panelAdvPlaybackControls.SuspendLayout();
            this.panelCameraSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceEventHistory)).BeginInit();
            this.panelSplitterContainer.SuspendLayout();
            this.contextEvents.SuspendLayout();
            this.contextEventsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainerMultiViewEvents);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitter1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // splitContainerMultiViewEvents
            // 
            this.splitContainerMultiViewEvents.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.splitContainerMultiViewEvents, "splitContainerMultiViewEvents");
            this.splitContainerMultiViewEvents.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerMultiViewEvents.Name = "splitContainerMultiViewEvents";
            // 
            // splitContainerMultiViewEvents.Panel1
            // 
            this.splitContainerMultiViewEvents.Panel1.Controls.Add(this.multiVideoPanel);
            // 
            // splitContainerMultiViewEvents.Panel2
            // 
            this.splitContainerMultiViewEvents.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainerMultiViewEvents.Panel2.Controls.Add(this.panelEventsListContainer);
            this.splitContainerMultiViewEvents.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainerMultiViewEvents_SplitterMoved);
            this.splitContainerMultiViewEvents.MouseUp += new System.Windows.Forms.MouseEventHandler(this.splitContainerMultiViewEvents_MouseUp);
            // 
            // multiVideoPanel
            // 
            this.multiVideoPanel.AllowDrop = true;
            this.multiVideoPanel.AllowRecording = true;
            this.multiVideoPanel.AllowSnapshot = true;
            this.multiVideoPanel.BackColor = System.Drawing.SystemColors.Control;
            this.multiVideoPanel.DisplayMode = global::V264Player.Controls.DisplayMode._4x3Grid;
            this.multiVideoPanel.DisplayModeLast = global::V264Player.Controls.DisplayMode._4x3Grid;
            resources.ApplyResources(this.multiVideoPanel, "multiVideoPanel");
            this.multiVideoPanel.IndexOfSingleDisplay = 0;
            this.multiVideoPanel.Name = "multiVideoPanel";
            this.multiVideoPanel.RecordingsFolderLocation = "";
            this.multiVideoPanel.RendererOverride = 0;
            this.multiVideoPanel.ShowVMDGrid = false;
            this.multiVideoPanel.ValidateServerCertificate = true;
            this.multiVideoPanel.PtzCapabilitiesChanged += new System.EventHandler(this.multiVideoPanel_PtzCapabilitiesChanged);
            this.multiVideoPanel.PtzLockStatusChanged += new System.EventHandler(this.multiVideoPanel_PtzLockStatusChanged);
            this.multiVideoPanel.StreamInputsChanged += new System.EventHandler(this.multiVideoPanel_StreamInputsChanged);
            this.multiVideoPanel.SelectedURLChanged += new System.EventHandler(this.multiVideoPanel_SelectedURLChanged);
            this.multiVideoPanel.SnapshotImage += new System.EventHandler<Controls.SnapshotEventArgs>(this.multiVideoPanel_SnapshotImage);
            this.multiVideoPanel.ProfileOptionsChanged += new System.EventHandler(this.multiVideoPanel_ProfileOptionsChanged);
            this.multiVideoPanel.PresetsChanged += new System.EventHandler(this.multiVideoPanel_PresetsChanged);
            this.multiVideoPanel.CycleInputOptionsChanged += new System.EventHandler(this.multiVideoPanel_CycleInputOptionsChanged);
            this.multiVideoPanel.PushToTalkStatusChanged += new System.EventHandler(this.multiVideoPanel_PushToTalkStatusChanged);
            this.multiVideoPanel.PushToTalkCodecChanged += new System.EventHandler(this.multiVideoPanel_PushToTalkCodecChanged);
            this.multiVideoPanel.PushToTalkDataReceived += new System.EventHandler<Controls.ByteArrayEventArgs>(this.multiVideoPanel_PushToTalkDataReceived);
            this.multiVideoPanel.SelectedPlayerChanged += new Controls.MultiVideoPanel.Del_SelectedPlayerChanged(this.multiVideoPanel_SelectedPlayerChanged);
            // 
            // panelEventsListContainer
            // 
            this.panelEventsListContainer.Controls.Add(this.splitEventsContainer);
            resources.ApplyResources(this.panelEventsListContainer, "panelEventsListContainer");
            this.panelEventsListContainer.Name = "panelEventsListContainer";
            // 
            // splitEventsContainer
            // 
            resources.ApplyResources(this.splitEventsContainer, "splitEventsContainer");
            this.splitEventsContainer.Name = "splitEventsContainer";
            // 
            // splitEventsContainer.Panel1
            // 
            this.splitEventsContainer.Panel1.Controls.Add(this.controlEventsTimeline);
            this.splitEventsContainer.Panel1.Controls.Add(this.controlEventsTimelineHeaderPannel);
            // 
            // splitEventsContainer.Panel2
            // 
            this.splitEventsContainer.Panel2.Controls.Add(this.dataGridViewLiveEvents);
            this.splitEventsContainer.Panel2.Controls.Add(this.pannelEvents);
            // 
            // controlEventsTimeline
            // 
            resources.ApplyResources(this.controlEventsTimeline, "controlEventsTimeline");
            this.controlEventsTimeline.Name = "controlEventsTimeline";
            this.controlEventsTimeline.Settings = null;
            // 
            // controlEventsTimelineHeaderPannel
            // 
            this.controlEventsTimelineHeaderPannel.BackColor = System.Drawing.Color.Gray;
            this.controlEventsTimelineHeaderPannel.Controls.Add(this.radioHistoricEvents);
            this.controlEventsTimelineHeaderPannel.Controls.Add(this.radioLiveEventsWithFilter);
            this.controlEventsTimelineHeaderPannel.Controls.Add(this.radioLiveEvents);
            this.controlEventsTimelineHeaderPannel.Controls.Add(this.radioHistoricEventsPannel);
            this.controlEventsTimelineHeaderPannel.Controls.Add(this.radioLiveEventsWithFilterPannel);
            this.controlEventsTimelineHeaderPannel.Controls.Add(this.radioLiveEventsPannel);
            this.controlEventsTimelineHeaderPannel.Controls.Add(this.btnShowHideEventsList);
            this.controlEventsTimelineHeaderPannel.Controls.Add(this.panel2);
            this.controlEventsTimelineHeaderPannel.Controls.Add(this.panelQuickSearchEvents);
            this.controlEventsTimelineHeaderPannel.Controls.Add(this.bmpLiveAlert);
            resources.ApplyResources(this.controlEventsTimelineHeaderPannel, "controlEventsTimelineHeaderPannel");
            this.controlEventsTimelineHeaderPannel.Name = "controlEventsTimelineHeaderPannel";
            this.controlEventsTimelineHeaderPannel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.controlEventsTimelineHeaderPannel_MouseClick);
            // 
            // radioHistoricEvents
            // 
            resources.ApplyResources(this.radioHistoricEvents, "radioHistoricEvents");
            this.radioHistoricEvents.BackgroundImage = global::V264Player.Properties.Resources.historic_events_blue;
            this.radioHistoricEvents.FlatAppearance.BorderSize = 0;
            this.radioHistoricEvents.Name = "radioHistoricEvents";
            this.radioHistoricEvents.UseVisualStyleBackColor = true;
            this.radioHistoricEvents.Click += new System.EventHandler(this.contextEventsMenuHistoricEvents_Click);
            // 
            // radioLiveEventsWithFilter
            // 
            resources.ApplyResources(this.radioLiveEventsWithFilter, "radioLiveEventsWithFilter");
            this.radioLiveEventsWithFilter.BackgroundImage = global::V264Player.Properties.Resources.live_events_blue_filter_dark;
            this.radioLiveEventsWithFilter.FlatAppearance.BorderSize = 0;
            this.radioLiveEventsWithFilter.Name = "radioLiveEventsWithFilter";
            this.radioLiveEventsWithFilter.UseVisualStyleBackColor = true;
            this.radioLiveEventsWithFilter.Click += new System.EventHandler(this.contextEventsMenuLiveEventsWithFilter_Click);
            // 
            // radioLiveEvents
            // 
            resources.ApplyResources(this.radioLiveEvents, "radioLiveEvents");
            this.radioLiveEvents.BackgroundImage = global::V264Player.Properties.Resources.live_events_green_dark;
            this.radioLiveEvents.Checked = true;
            this.radioLiveEvents.FlatAppearance.BorderSize = 0;
            this.radioLiveEvents.Name = "radioLiveEvents";
            this.radioLiveEvents.TabStop = true;
            this.radioLiveEvents.UseVisualStyleBackColor = true;
            this.radioLiveEvents.Click += new System.EventHandler(this.contextEventsMenuLiveEvents_Click);
            // 
            // radioHistoricEventsPannel
            // 
            this.radioHistoricEventsPannel.BackColor = System.Drawing.Color.LightSalmon;
            resources.ApplyResources(this.radioHistoricEventsPannel, "radioHistoricEventsPannel");
            this.radioHistoricEventsPannel.Name = "radioHistoricEventsPannel";
            // 
            // radioLiveEventsWithFilterPannel
            // 
            this.radioLiveEventsWithFilterPannel.BackColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.radioLiveEventsWithFilterPannel, "radioLiveEventsWithFilterPannel");
            this.radioLiveEventsWithFilterPannel.Name = "radioLiveEventsWithFilterPannel";
            // 
            // radioLiveEventsPannel
            // 
            this.radioLiveEventsPannel.BackColor = System.Drawing.Color.IndianRed;
            resources.ApplyResources(this.radioLiveEventsPannel, "radioLiveEventsPannel");
            this.radioLiveEventsPannel.Name = "radioLiveEventsPannel";
            // 
            // btnShowHideEventsList
            // 
            resources.ApplyResources(this.btnShowHideEventsList, "btnShowHideEventsList");
            this.btnShowHideEventsList.BackColor = System.Drawing.Color.Gray;
            this.btnShowHideEventsList.FlatAppearance.BorderSize = 0;
            this.btnShowHideEventsList.Image = global::V264Player.Properties.Resources.toggle_up;
            this.btnShowHideEventsList.Name = "btnShowHideEventsList";
            this.btnShowHideEventsList.UseVisualStyleBackColor = false;
            this.btnShowHideEventsList.Click += new System.EventHandler(this.btnShowHideEventsList_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.btnAdvPlayBk_DirectPlay_Events);
            this.panel2.Controls.Add(this.btnAdvPlayBk_Rewd_Events);
            this.panel2.Controls.Add(this.btnAdvPlayBk_PlaybackSpeed_Faster_Events);
            this.panel2.Controls.Add(this.btnAdvPlayBk_PlaybackSpeed_Slower_Events);
            this.panel2.Controls.Add(this.btnAdvPlayBk_FastFwd_Events);
            this.panel2.Controls.Add(this.buttonEventsPlay);
            this.panel2.Controls.Add(this.btnEventsDownload);
            this.panel2.Controls.Add(this.btnAdvPlayBk_StepForward_Events);
            this.panel2.Controls.Add(this.btnAdvPlayBk_Play_Events);
            this.panel2.Controls.Add(this.btnAdvPlayBk_Stop_Events);
            this.panel2.Controls.Add(this.btnEventsAddBookmark);
            this.panel2.Controls.Add(this.btnAdvPlayBk_StepBack_Events);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseClick);
            // 
            // btnAdvPlayBk_DirectPlay_Events
            // 
            resources.ApplyResources(this.btnAdvPlayBk_DirectPlay_Events, "btnAdvPlayBk_DirectPlay_Events");
            this.btnAdvPlayBk_DirectPlay_Events.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_DirectPlay_Events.Image = global::V264Player.Properties.Resources.direct_play;
            this.btnAdvPlayBk_DirectPlay_Events.Name = "btnAdvPlayBk_DirectPlay_Events";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_DirectPlay_Events, resources.GetString("btnAdvPlayBk_DirectPlay_Events.ToolTip"));
            this.btnAdvPlayBk_DirectPlay_Events.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_DirectPlay_Events.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_DirectPlay_Events_MouseDown);
            // 
            // btnAdvPlayBk_Rewd_Events
            // 
            resources.ApplyResources(this.btnAdvPlayBk_Rewd_Events, "btnAdvPlayBk_Rewd_Events");
            this.btnAdvPlayBk_Rewd_Events.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_Rewd_Events.Image = global::V264Player.Properties.Resources.playbackAdv_Rwd;
            this.btnAdvPlayBk_Rewd_Events.Name = "btnAdvPlayBk_Rewd_Events";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_Rewd_Events, resources.GetString("btnAdvPlayBk_Rewd_Events.ToolTip"));
            this.btnAdvPlayBk_Rewd_Events.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_Rewd_Events.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_Rewd_Events_MouseDown);
            this.btnAdvPlayBk_Rewd_Events.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_Rewd_Events_MouseUp);
            // 
            // btnAdvPlayBk_PlaybackSpeed_Faster_Events
            // 
            resources.ApplyResources(this.btnAdvPlayBk_PlaybackSpeed_Faster_Events, "btnAdvPlayBk_PlaybackSpeed_Faster_Events");
            this.btnAdvPlayBk_PlaybackSpeed_Faster_Events.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_PlaybackSpeed_Faster_Events.Image = global::V264Player.Properties.Resources.playbackAdv_SpeedUp;
            this.btnAdvPlayBk_PlaybackSpeed_Faster_Events.Name = "btnAdvPlayBk_PlaybackSpeed_Faster_Events";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_PlaybackSpeed_Faster_Events, resources.GetString("btnAdvPlayBk_PlaybackSpeed_Faster_Events.ToolTip"));
            this.btnAdvPlayBk_PlaybackSpeed_Faster_Events.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_PlaybackSpeed_Faster_Events.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_PlaybackSpeed_Faster_Events_MouseDown);
            // 
            // btnAdvPlayBk_PlaybackSpeed_Slower_Events
            // 
            resources.ApplyResources(this.btnAdvPlayBk_PlaybackSpeed_Slower_Events, "btnAdvPlayBk_PlaybackSpeed_Slower_Events");
            this.btnAdvPlayBk_PlaybackSpeed_Slower_Events.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_PlaybackSpeed_Slower_Events.Image = global::V264Player.Properties.Resources.playbackAdv_SpeedDown;
            this.btnAdvPlayBk_PlaybackSpeed_Slower_Events.Name = "btnAdvPlayBk_PlaybackSpeed_Slower_Events";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_PlaybackSpeed_Slower_Events, resources.GetString("btnAdvPlayBk_PlaybackSpeed_Slower_Events.ToolTip"));
            this.btnAdvPlayBk_PlaybackSpeed_Slower_Events.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_PlaybackSpeed_Slower_Events.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_PlaybackSpeed_Slower_Events_MouseDown);
            // 
            // btnAdvPlayBk_FastFwd_Events
            // 
            resources.ApplyResources(this.btnAdvPlayBk_FastFwd_Events, "btnAdvPlayBk_FastFwd_Events");
            this.btnAdvPlayBk_FastFwd_Events.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_FastFwd_Events.Image = global::V264Player.Properties.Resources.playbackAdv_FFwd;
            this.btnAdvPlayBk_FastFwd_Events.Name = "btnAdvPlayBk_FastFwd_Events";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_FastFwd_Events, resources.GetString("btnAdvPlayBk_FastFwd_Events.ToolTip"));
            this.btnAdvPlayBk_FastFwd_Events.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_FastFwd_Events.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_FastFwd_Events_MouseDown);
            this.btnAdvPlayBk_FastFwd_Events.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_FastFwd_Events_MouseUp);
            // 
            // buttonEventsPlay
            // 
            resources.ApplyResources(this.buttonEventsPlay, "buttonEventsPlay");
            this.buttonEventsPlay.FlatAppearance.BorderSize = 0;
            this.buttonEventsPlay.Image = global::V264Player.Properties.Resources.play;
            this.buttonEventsPlay.Name = "buttonEventsPlay";
            this.toolTipMainForm.SetToolTip(this.buttonEventsPlay, resources.GetString("buttonEventsPlay.ToolTip"));
            this.buttonEventsPlay.UseVisualStyleBackColor = true;
            this.buttonEventsPlay.Click += new System.EventHandler(this.toolStripButtonLiveEventPlayEvent_Click);
            this.buttonEventsPlay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonEventsPlay_MouseUp);
            // 
            // btnEventsDownload
            // 
            this.btnEventsDownload.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnEventsDownload, "btnEventsDownload");
            this.btnEventsDownload.Image = global::V264Player.Properties.Resources.download;
            this.btnEventsDownload.Name = "btnEventsDownload";
            this.toolTipMainForm.SetToolTip(this.btnEventsDownload, resources.GetString("btnEventsDownload.ToolTip"));
            this.btnEventsDownload.UseVisualStyleBackColor = true;
            this.btnEventsDownload.Click += new System.EventHandler(this.btnEventsDownload_Click);
            // 
            // btnAdvPlayBk_StepForward_Events
            // 
            resources.ApplyResources(this.btnAdvPlayBk_StepForward_Events, "btnAdvPlayBk_StepForward_Events");
            this.btnAdvPlayBk_StepForward_Events.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_StepForward_Events.Image = global::V264Player.Properties.Resources.playbackAdv_JumpForward;
            this.btnAdvPlayBk_StepForward_Events.Name = "btnAdvPlayBk_StepForward_Events";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_StepForward_Events, resources.GetString("btnAdvPlayBk_StepForward_Events.ToolTip"));
            this.btnAdvPlayBk_StepForward_Events.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_StepForward_Events.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_StepForward_Events_MouseDown);
            // 
            // btnAdvPlayBk_Play_Events
            // 
            resources.ApplyResources(this.btnAdvPlayBk_Play_Events, "btnAdvPlayBk_Play_Events");
            this.btnAdvPlayBk_Play_Events.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_Play_Events.Image = global::V264Player.Properties.Resources.playbackAdv_Pause;
            this.btnAdvPlayBk_Play_Events.Name = "btnAdvPlayBk_Play_Events";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_Play_Events, resources.GetString("btnAdvPlayBk_Play_Events.ToolTip"));
            this.btnAdvPlayBk_Play_Events.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_Play_Events.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_Play_Events_MouseDown);
            // 
            // btnAdvPlayBk_Stop_Events
            // 
            resources.ApplyResources(this.btnAdvPlayBk_Stop_Events, "btnAdvPlayBk_Stop_Events");
            this.btnAdvPlayBk_Stop_Events.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_Stop_Events.Image = global::V264Player.Properties.Resources.playbackAdv_Stop;
            this.btnAdvPlayBk_Stop_Events.Name = "btnAdvPlayBk_Stop_Events";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_Stop_Events, resources.GetString("btnAdvPlayBk_Stop_Events.ToolTip"));
            this.btnAdvPlayBk_Stop_Events.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_Stop_Events.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_Stop_Events_MouseDown);
            // 
            // btnEventsAddBookmark
            // 
            resources.ApplyResources(this.btnEventsAddBookmark, "btnEventsAddBookmark");
            this.btnEventsAddBookmark.FlatAppearance.BorderSize = 0;
            this.btnEventsAddBookmark.Image = global::V264Player.Properties.Resources.bookmark;
            this.btnEventsAddBookmark.Name = "btnEventsAddBookmark";
            this.toolTipMainForm.SetToolTip(this.btnEventsAddBookmark, resources.GetString("btnEventsAddBookmark.ToolTip"));
            this.btnEventsAddBookmark.UseVisualStyleBackColor = true;
            this.btnEventsAddBookmark.Click += new System.EventHandler(this.toolStripButtonLiveEventAddBookMark_Click);
            // 
            // btnAdvPlayBk_StepBack_Events
            // 
            resources.ApplyResources(this.btnAdvPlayBk_StepBack_Events, "btnAdvPlayBk_StepBack_Events");
            this.btnAdvPlayBk_StepBack_Events.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_StepBack_Events.Image = global::V264Player.Properties.Resources.playbackAdv_JumpBack;
            this.btnAdvPlayBk_StepBack_Events.Name = "btnAdvPlayBk_StepBack_Events";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_StepBack_Events, resources.GetString("btnAdvPlayBk_StepBack_Events.ToolTip"));
            this.btnAdvPlayBk_StepBack_Events.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_StepBack_Events.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_StepBack_Events_MouseDown);
            // 
            // panelQuickSearchEvents
            // 
            resources.ApplyResources(this.panelQuickSearchEvents, "panelQuickSearchEvents");
            this.panelQuickSearchEvents.Controls.Add(this.bntQuickSearchEvents);
            this.panelQuickSearchEvents.Controls.Add(this.txbQuickSearchEvents);
            this.panelQuickSearchEvents.Name = "panelQuickSearchEvents";
            // 
            // bntQuickSearchEvents
            // 
            this.bntQuickSearchEvents.BackColor = System.Drawing.SystemColors.Control;
            this.bntQuickSearchEvents.BackgroundImage = global::V264Player.Properties.Resources.magnifier_small;
            resources.ApplyResources(this.bntQuickSearchEvents, "bntQuickSearchEvents");
            this.bntQuickSearchEvents.FlatAppearance.BorderSize = 0;
            this.bntQuickSearchEvents.Name = "bntQuickSearchEvents";
            this.bntQuickSearchEvents.UseVisualStyleBackColor = false;
            this.bntQuickSearchEvents.Click += new System.EventHandler(this.bntQuickSearchEvents_Click);
            // 
            // txbQuickSearchEvents
            // 
            this.txbQuickSearchEvents.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txbQuickSearchEvents, "txbQuickSearchEvents");
            this.txbQuickSearchEvents.Name = "txbQuickSearchEvents";
            this.toolTipMainForm.SetToolTip(this.txbQuickSearchEvents, resources.GetString("txbQuickSearchEvents.ToolTip"));
            this.txbQuickSearchEvents.TextChanged += new System.EventHandler(this.txbQuickSearchEvents_TextChanged);
            // 
            // bmpLiveAlert
            // 
            this.bmpLiveAlert.BackgroundImage = global::V264Player.Properties.Resources.live_events_red;
            resources.ApplyResources(this.bmpLiveAlert, "bmpLiveAlert");
            this.bmpLiveAlert.Name = "bmpLiveAlert";
            // 
            // dataGridViewLiveEvents
            // 
            this.dataGridViewLiveEvents.AllowUserToAddRows = false;
            this.dataGridViewLiveEvents.AllowUserToDeleteRows = false;
            this.dataGridViewLiveEvents.AllowUserToResizeRows = false;
            this.dataGridViewLiveEvents.AutoGenerateColumns = false;
            this.dataGridViewLiveEvents.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewLiveEvents.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewLiveEvents.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewLiveEvents.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewLiveEvents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewLiveEvents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDate,
            this.EventTimeInCurrentTimeZone,
            this.EventTypeDesc,
            this.Stream,
            this.Source,
            this.Information,
            this.Data});
            this.dataGridViewLiveEvents.DataSource = this.bindingSourceLiveEvents;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewLiveEvents.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewLiveEvents, "dataGridViewLiveEvents");
            this.dataGridViewLiveEvents.Name = "dataGridViewLiveEvents";
            this.dataGridViewLiveEvents.ReadOnly = true;
            this.dataGridViewLiveEvents.RowHeadersVisible = false;
            this.dataGridViewLiveEvents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewLiveEvents.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewLiveEvents_CellClick);
            this.dataGridViewLiveEvents.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEvents_CellDoubleClick);
            this.dataGridViewLiveEvents.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewEvents_CellMouseDown);
            this.dataGridViewLiveEvents.SelectionChanged += new System.EventHandler(this.dataGridViewLiveEvents_SelectionChanged);
            this.dataGridViewLiveEvents.Sorted += new System.EventHandler(this.dataGridViewLiveEvents_Sorted);
            // 
            // ColumnDate
            // 
            this.ColumnDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnDate.DataPropertyName = "EventTime";
            dataGridViewCellStyle3.Format = "yyyy-MM-dd HH:mm:ss";
            this.ColumnDate.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.ColumnDate, "ColumnDate");
            this.ColumnDate.Name = "ColumnDate";
            this.ColumnDate.ReadOnly = true;
            // 
            // EventTimeInCurrentTimeZone
            // 
            this.EventTimeInCurrentTimeZone.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.EventTimeInCurrentTimeZone.DataPropertyName = "EventTimeInCurrentTimeZone";
            dataGridViewCellStyle4.Format = "yyyy-MM-dd HH:mm:ss";
            this.EventTimeInCurrentTimeZone.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.EventTimeInCurrentTimeZone, "EventTimeInCurrentTimeZone");
            this.EventTimeInCurrentTimeZone.Name = "EventTimeInCurrentTimeZone";
            this.EventTimeInCurrentTimeZone.ReadOnly = true;
            // 
            // EventTypeDesc
            // 
            this.EventTypeDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.EventTypeDesc.DataPropertyName = "EventTypeDesc";
            resources.ApplyResources(this.EventTypeDesc, "EventTypeDesc");
            this.EventTypeDesc.Name = "EventTypeDesc";
            this.EventTypeDesc.ReadOnly = true;
            // 
            // Stream
            // 
            this.Stream.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Stream.DataPropertyName = "StreamName";
            resources.ApplyResources(this.Stream, "Stream");
            this.Stream.Name = "Stream";
            this.Stream.ReadOnly = true;
            // 
            // Source
            // 
            this.Source.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Source.DataPropertyName = "SourceDesc";
            resources.ApplyResources(this.Source, "Source");
            this.Source.Name = "Source";
            this.Source.ReadOnly = true;
            // 
            // Information
            // 
            this.Information.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Information.DataPropertyName = "Information";
            resources.ApplyResources(this.Information, "Information");
            this.Information.Name = "Information";
            this.Information.ReadOnly = true;
            // 
            // Data
            // 
            this.Data.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Data.DataPropertyName = "Data";
            resources.ApplyResources(this.Data, "Data");
            this.Data.Name = "Data";
            this.Data.ReadOnly = true;
            // 
            // bindingSourceLiveEvents
            // 
            this.bindingSourceLiveEvents.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bindingSourceEvents_ListChanged);
            // 
            // pannelEvents
            // 
            this.pannelEvents.BackColor = System.Drawing.SystemColors.Control;
            this.pannelEvents.Controls.Add(this.chkLocalDeviceTime);
            this.pannelEvents.Controls.Add(this.btnSwitchEventsListTimeline);
            this.pannelEvents.Controls.Add(this.btnEventsForEncoderStreams);
            this.pannelEvents.Controls.Add(this.btnEventsMenu);
            resources.ApplyResources(this.pannelEvents, "pannelEvents");
            this.pannelEvents.Name = "pannelEvents";
            this.pannelEvents.Click += new System.EventHandler(this.eventsPannel_Click);
            // 
            // chkLocalDeviceTime
            // 
            resources.ApplyResources(this.chkLocalDeviceTime, "chkLocalDeviceTime");
            this.chkLocalDeviceTime.FlatAppearance.BorderSize = 0;
            this.chkLocalDeviceTime.Image = global::V264Player.Properties.Resources.eventTimeDevice;
            this.chkLocalDeviceTime.Name = "chkLocalDeviceTime";
            this.chkLocalDeviceTime.UseVisualStyleBackColor = true;
            this.chkLocalDeviceTime.CheckedChanged += new System.EventHandler(this.chkLocalDeviceTime_CheckedChanged);
            // 
            // btnSwitchEventsListTimeline
            // 
            this.btnSwitchEventsListTimeline.BackgroundImage = global::V264Player.Properties.Resources.events_timeline_light;
            resources.ApplyResources(this.btnSwitchEventsListTimeline, "btnSwitchEventsListTimeline");
            this.btnSwitchEventsListTimeline.FlatAppearance.BorderSize = 0;
            this.btnSwitchEventsListTimeline.Name = "btnSwitchEventsListTimeline";
            this.btnSwitchEventsListTimeline.UseVisualStyleBackColor = true;
            // 
            // btnEventsForEncoderStreams
            // 
            this.btnEventsForEncoderStreams.BackColor = System.Drawing.SystemColors.Control;
            this.btnEventsForEncoderStreams.BackgroundImage = global::V264Player.Properties.Resources.filter_events_off_2;
            resources.ApplyResources(this.btnEventsForEncoderStreams, "btnEventsForEncoderStreams");
            this.btnEventsForEncoderStreams.FlatAppearance.BorderSize = 0;
            this.btnEventsForEncoderStreams.Name = "btnEventsForEncoderStreams";
            this.toolTipMainForm.SetToolTip(this.btnEventsForEncoderStreams, resources.GetString("btnEventsForEncoderStreams.ToolTip"));
            this.btnEventsForEncoderStreams.UseVisualStyleBackColor = false;
            this.btnEventsForEncoderStreams.Click += new System.EventHandler(this.btnEventsForEncoderStreams_Click);
            // 
            // btnEventsMenu
            // 
            resources.ApplyResources(this.btnEventsMenu, "btnEventsMenu");
            this.btnEventsMenu.FlatAppearance.BorderSize = 0;
            this.btnEventsMenu.Image = global::V264Player.Properties.Resources.menu_events;
            this.btnEventsMenu.Name = "btnEventsMenu";
            this.toolTipMainForm.SetToolTip(this.btnEventsMenu, resources.GetString("btnEventsMenu.ToolTip"));
            this.btnEventsMenu.UseVisualStyleBackColor = true;
            this.btnEventsMenu.Click += new System.EventHandler(this.btnEventsMenu_Click);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeViewStreams);
            this.splitContainer1.Panel1.Controls.Add(this.panelSortTreePannel);
            this.splitContainer1.Panel1.Controls.Add(this.panelQuickSearchContainer);
            this.splitContainer1.Panel1.Controls.Add(this.labelUnavailable);
            this.splitContainer1.Panel1.Controls.Add(this.panelNormalWindowControls);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControlMain);
            this.splitContainer1.Panel2.Controls.Add(this.panelAdvPlaybackControls);
            this.splitContainer1.Panel2.Controls.Add(this.panelCameraSelection);
            this.splitContainer1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.splitContainer1_MouseUp);
            // 
            // treeViewStreams
            // 
            this.treeViewStreams.AllowDrop = true;
            this.treeViewStreams.BackColor = System.Drawing.SystemColors.ControlDark;
            this.treeViewStreams.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewStreams.ContextMenuStrip = this.contextMenuStreams;
            resources.ApplyResources(this.treeViewStreams, "treeViewStreams");
            this.treeViewStreams.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewStreams.HideSelection = false;
            this.treeViewStreams.ImageList = this.imageListStreams;
            this.treeViewStreams.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.treeViewStreams.Name = "treeViewStreams";
            this.treeViewStreams.ShowLines = false;
            this.treeViewStreams.ShowNodeToolTips = true;
            this.treeViewStreams.ShowRootLines = false;
            this.treeViewStreams.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewStreams_ItemDrag);
            this.treeViewStreams.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewStreams_AfterSelect);
            this.treeViewStreams.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewStreams_NodeMouseDoubleClick);
            this.treeViewStreams.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewStreams_DragOver);
            this.treeViewStreams.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewStreams_MouseDown);
            this.treeViewStreams.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeViewStreams_MouseUp);
            // 
            // contextMenuStreams
            // 
            this.contextMenuStreams.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mapToolStripMenuItem1,
            this.socketTunnelsToolStripMenuItem,
            this.requestSnapshotToolStripMenuItem,
            this.setAlarmOutputToolStripMenuItem,
            this.liveAlarmEventsToolStripMenuItem,
            this.ejectCardToolStripMenuItem,
            this.remoteResetToolStripMenuItem,
            this.configurationToolStripMenuItem,
            this.encryptionToolStripMenuItem,
            this.alarmConfigurationToolStripMenuItem,
            this.chooseLocalFilesToPlayToolStripMenuItem});
            this.contextMenuStreams.Name = "contextMenuStreams";
            resources.ApplyResources(this.contextMenuStreams, "contextMenuStreams");
            this.contextMenuStreams.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStreams_Opening);
            // 
            // mapToolStripMenuItem1
            // 
            this.mapToolStripMenuItem1.Name = "mapToolStripMenuItem1";
            resources.ApplyResources(this.mapToolStripMenuItem1, "mapToolStripMenuItem1");
            this.mapToolStripMenuItem1.Click += new System.EventHandler(this.mapToolStripMenuItem1_Click);
            // 
            // socketTunnelsToolStripMenuItem
            // 
            this.socketTunnelsToolStripMenuItem.Name = "socketTunnelsToolStripMenuItem";
            resources.ApplyResources(this.socketTunnelsToolStripMenuItem, "socketTunnelsToolStripMenuItem");
            // 
            // requestSnapshotToolStripMenuItem
            // 
            this.requestSnapshotToolStripMenuItem.Name = "requestSnapshotToolStripMenuItem";
            resources.ApplyResources(this.requestSnapshotToolStripMenuItem, "requestSnapshotToolStripMenuItem");
            this.requestSnapshotToolStripMenuItem.Click += new System.EventHandler(this.requestSnapshotToolStripMenuItem_Click);
            // 
            // setAlarmOutputToolStripMenuItem
            // 
            this.setAlarmOutputToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alarmOutput1ToolStripMenuItem,
            this.alarmOutput2ToolStripMenuItem,
            this.alarmOutput3ToolStripMenuItem,
            this.alarmOutput4ToolStripMenuItem});
            this.setAlarmOutputToolStripMenuItem.Name = "setAlarmOutputToolStripMenuItem";
            resources.ApplyResources(this.setAlarmOutputToolStripMenuItem, "setAlarmOutputToolStripMenuItem");
            // 
            // alarmOutput1ToolStripMenuItem
            // 
            this.alarmOutput1ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alarmOutput1OnToolStripMenuItem,
            this.alarmOutput1OnForToolStripMenuItem,
            this.alarmOutput1OffToolStripMenuItem});
            this.alarmOutput1ToolStripMenuItem.Name = "alarmOutput1ToolStripMenuItem";
            resources.ApplyResources(this.alarmOutput1ToolStripMenuItem, "alarmOutput1ToolStripMenuItem");
            this.alarmOutput1ToolStripMenuItem.Tag = "1";
            // 
            // alarmOutput1OnToolStripMenuItem
            // 
            this.alarmOutput1OnToolStripMenuItem.Name = "alarmOutput1OnToolStripMenuItem";
            resources.ApplyResources(this.alarmOutput1OnToolStripMenuItem, "alarmOutput1OnToolStripMenuItem");
            this.alarmOutput1OnToolStripMenuItem.Tag = "1";
            this.alarmOutput1OnToolStripMenuItem.Click += new System.EventHandler(this.alarmOutputOnToolStripMenuItem_Click);
            // 
            // alarmOutput1OnForToolStripMenuItem
            // 
            this.alarmOutput1OnForToolStripMenuItem.Name = "alarmOutput1OnForToolStripMenuItem";
            resources.ApplyResources(this.alarmOutput1OnForToolStripMenuItem, "alarmOutput1OnForToolStripMenuItem");
            this.alarmOutput1OnForToolStripMenuItem.Tag = "1";
            this.alarmOutput1OnForToolStripMenuItem.Click += new System.EventHandler(this.alarmOutputOnForToolStripMenuItem_Click);
            // 
            // alarmOutput1OffToolStripMenuItem
            // 
            this.alarmOutput1OffToolStripMenuItem.Name = "alarmOutput1OffToolStripMenuItem";
            resources.ApplyResources(this.alarmOutput1OffToolStripMenuItem, "alarmOutput1OffToolStripMenuItem");
            this.alarmOutput1OffToolStripMenuItem.Tag = "1";
            this.alarmOutput1OffToolStripMenuItem.Click += new System.EventHandler(this.alarmOutputOffToolStripMenuItem_Click);
            // 
            // alarmOutput2ToolStripMenuItem
            // 
            this.alarmOutput2ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alarmOutput2OnToolStripMenuItem,
            this.alarmOutput2OnForToolStripMenuItem,
            this.alarmOutput2OffToolStripMenuItem});
            this.alarmOutput2ToolStripMenuItem.Name = "alarmOutput2ToolStripMenuItem";
            resources.ApplyResources(this.alarmOutput2ToolStripMenuItem, "alarmOutput2ToolStripMenuItem");
            this.alarmOutput2ToolStripMenuItem.Tag = "2";
            // 
            // alarmOutput2OnToolStripMenuItem
            // 
            this.alarmOutput2OnToolStripMenuItem.Name = "alarmOutput2OnToolStripMenuItem";
            resources.ApplyResources(this.alarmOutput2OnToolStripMenuItem, "alarmOutput2OnToolStripMenuItem");
            this.alarmOutput2OnToolStripMenuItem.Tag = "2";
            this.alarmOutput2OnToolStripMenuItem.Click += new System.EventHandler(this.alarmOutputOnToolStripMenuItem_Click);
            // 
            // alarmOutput2OnForToolStripMenuItem
            // 
            this.alarmOutput2OnForToolStripMenuItem.Name = "alarmOutput2OnForToolStripMenuItem";
            resources.ApplyResources(this.alarmOutput2OnForToolStripMenuItem, "alarmOutput2OnForToolStripMenuItem");
            this.alarmOutput2OnForToolStripMenuItem.Tag = "2";
            this.alarmOutput2OnForToolStripMenuItem.Click += new System.EventHandler(this.alarmOutputOnForToolStripMenuItem_Click);
            // 
            // alarmOutput2OffToolStripMenuItem
            // 
            this.alarmOutput2OffToolStripMenuItem.Name = "alarmOutput2OffToolStripMenuItem";
            resources.ApplyResources(this.alarmOutput2OffToolStripMenuItem, "alarmOutput2OffToolStripMenuItem");
            this.alarmOutput2OffToolStripMenuItem.Tag = "2";
            this.alarmOutput2OffToolStripMenuItem.Click += new System.EventHandler(this.alarmOutputOffToolStripMenuItem_Click);
            // 
            // alarmOutput3ToolStripMenuItem
            // 
            this.alarmOutput3ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alarmOutput3OnToolStripMenuItem,
            this.alarmOutput3OnForToolStripMenuItem,
            this.alarmOutput3OffToolStripMenuItem});
            this.alarmOutput3ToolStripMenuItem.Name = "alarmOutput3ToolStripMenuItem";
            resources.ApplyResources(this.alarmOutput3ToolStripMenuItem, "alarmOutput3ToolStripMenuItem");
            this.alarmOutput3ToolStripMenuItem.Tag = "3";
            // 
            // alarmOutput3OnToolStripMenuItem
            // 
            this.alarmOutput3OnToolStripMenuItem.Name = "alarmOutput3OnToolStripMenuItem";
            resources.ApplyResources(this.alarmOutput3OnToolStripMenuItem, "alarmOutput3OnToolStripMenuItem");
            this.alarmOutput3OnToolStripMenuItem.Tag = "3";
            this.alarmOutput3OnToolStripMenuItem.Click += new System.EventHandler(this.alarmOutputOnToolStripMenuItem_Click);
            // 
            // alarmOutput3OnForToolStripMenuItem
            // 
            this.alarmOutput3OnForToolStripMenuItem.Name = "alarmOutput3OnForToolStripMenuItem";
            resources.ApplyResources(this.alarmOutput3OnForToolStripMenuItem, "alarmOutput3OnForToolStripMenuItem");
            this.alarmOutput3OnForToolStripMenuItem.Tag = "3";
            this.alarmOutput3OnForToolStripMenuItem.Click += new System.EventHandler(this.alarmOutputOnForToolStripMenuItem_Click);
            // 
            // alarmOutput3OffToolStripMenuItem
            // 
            this.alarmOutput3OffToolStripMenuItem.Name = "alarmOutput3OffToolStripMenuItem";
            resources.ApplyResources(this.alarmOutput3OffToolStripMenuItem, "alarmOutput3OffToolStripMenuItem");
            this.alarmOutput3OffToolStripMenuItem.Tag = "3";
            this.alarmOutput3OffToolStripMenuItem.Click += new System.EventHandler(this.alarmOutputOffToolStripMenuItem_Click);
            // 
            // alarmOutput4ToolStripMenuItem
            // 
            this.alarmOutput4ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alarmOutput4OnToolStripMenuItem,
            this.alarmOutput4OnForToolStripMenuItem,
            this.alarmOutput4OffToolStripMenuItem});
            this.alarmOutput4ToolStripMenuItem.Name = "alarmOutput4ToolStripMenuItem";
            resources.ApplyResources(this.alarmOutput4ToolStripMenuItem, "alarmOutput4ToolStripMenuItem");
            this.alarmOutput4ToolStripMenuItem.Tag = "4";
            // 
            // alarmOutput4OnToolStripMenuItem
            // 
            this.alarmOutput4OnToolStripMenuItem.Name = "alarmOutput4OnToolStripMenuItem";
            resources.ApplyResources(this.alarmOutput4OnToolStripMenuItem, "alarmOutput4OnToolStripMenuItem");
            this.alarmOutput4OnToolStripMenuItem.Tag = "4";
            this.alarmOutput4OnToolStripMenuItem.Click += new System.EventHandler(this.alarmOutputOnToolStripMenuItem_Click);
            // 
            // alarmOutput4OnForToolStripMenuItem
            // 
            this.alarmOutput4OnForToolStripMenuItem.Name = "alarmOutput4OnForToolStripMenuItem";
            resources.ApplyResources(this.alarmOutput4OnForToolStripMenuItem, "alarmOutput4OnForToolStripMenuItem");
            this.alarmOutput4OnForToolStripMenuItem.Tag = "4";
            this.alarmOutput4OnForToolStripMenuItem.Click += new System.EventHandler(this.alarmOutputOnForToolStripMenuItem_Click);
            // 
            // alarmOutput4OffToolStripMenuItem
            // 
            this.alarmOutput4OffToolStripMenuItem.Name = "alarmOutput4OffToolStripMenuItem";
            resources.ApplyResources(this.alarmOutput4OffToolStripMenuItem, "alarmOutput4OffToolStripMenuItem");
            this.alarmOutput4OffToolStripMenuItem.Tag = "4";
            this.alarmOutput4OffToolStripMenuItem.Click += new System.EventHandler(this.alarmOutputOffToolStripMenuItem_Click);
            // 
            // liveAlarmEventsToolStripMenuItem
            // 
            this.liveAlarmEventsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.liveAlarmEventsOnToolStripMenuItem,
            this.liveAlarmEventsOffToolStripMenuItem});
            this.liveAlarmEventsToolStripMenuItem.Name = "liveAlarmEventsToolStripMenuItem";
            resources.ApplyResources(this.liveAlarmEventsToolStripMenuItem, "liveAlarmEventsToolStripMenuItem");
            // 
            // liveAlarmEventsOnToolStripMenuItem
            // 
            this.liveAlarmEventsOnToolStripMenuItem.Name = "liveAlarmEventsOnToolStripMenuItem";
            resources.ApplyResources(this.liveAlarmEventsOnToolStripMenuItem, "liveAlarmEventsOnToolStripMenuItem");
            this.liveAlarmEventsOnToolStripMenuItem.Click += new System.EventHandler(this.liveAlarmEventsOnToolStripMenuItem_Click);
            // 
            // liveAlarmEventsOffToolStripMenuItem
            // 
            this.liveAlarmEventsOffToolStripMenuItem.Name = "liveAlarmEventsOffToolStripMenuItem";
            resources.ApplyResources(this.liveAlarmEventsOffToolStripMenuItem, "liveAlarmEventsOffToolStripMenuItem");
            this.liveAlarmEventsOffToolStripMenuItem.Click += new System.EventHandler(this.liveAlarmEventsOffToolStripMenuItem_Click);
            // 
            // ejectCardToolStripMenuItem
            // 
            this.ejectCardToolStripMenuItem.Name = "ejectCardToolStripMenuItem";
            resources.ApplyResources(this.ejectCardToolStripMenuItem, "ejectCardToolStripMenuItem");
            this.ejectCardToolStripMenuItem.Click += new System.EventHandler(this.ejectCardToolStripMenuItem_Click);
            // 
            // remoteResetToolStripMenuItem
            // 
            this.remoteResetToolStripMenuItem.Name = "remoteResetToolStripMenuItem";
            resources.ApplyResources(this.remoteResetToolStripMenuItem, "remoteResetToolStripMenuItem");
            this.remoteResetToolStripMenuItem.Click += new System.EventHandler(this.remoteResetToolStripMenuItem_Click);
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configGetToolStripMenuItem,
            this.configSetToolStripMenuItem,
            this.motionDetectionToolStripMenuItem,
            this.ptzToolStripMenuItem,
            this.toolStripMenuItem1,
            this.setCurrentAsDefaultToolStripMenuItem,
            this.restoreDefaultsToolStripMenuItem});
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            resources.ApplyResources(this.configurationToolStripMenuItem, "configurationToolStripMenuItem");
            // 
            // configGetToolStripMenuItem
            // 
            this.configGetToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allFilesToolStripMenuItem,
            this.toolStripMenuItem2,
            this.getServerConfToolStripMenuItem,
            this.getOperatorConfToolStripMenuItem,
            this.getProfilesConfToolStripMenuItem,
            this.getInterfaceConfToolStripMenuItem,
            this.getRecordConfToolStripMenuItem,
            this.getMotionConfToolStripMenuItem,
            this.getIPCameraConfToolStripMenuItem});
            this.configGetToolStripMenuItem.Name = "configGetToolStripMenuItem";
            resources.ApplyResources(this.configGetToolStripMenuItem, "configGetToolStripMenuItem");
            // 
            // allFilesToolStripMenuItem
            // 
            this.allFilesToolStripMenuItem.Name = "allFilesToolStripMenuItem";
            resources.ApplyResources(this.allFilesToolStripMenuItem, "allFilesToolStripMenuItem");
            this.allFilesToolStripMenuItem.Click += new System.EventHandler(this.allFilesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // getServerConfToolStripMenuItem
            // 
            this.getServerConfToolStripMenuItem.Name = "getServerConfToolStripMenuItem";
            resources.ApplyResources(this.getServerConfToolStripMenuItem, "getServerConfToolStripMenuItem");
            this.getServerConfToolStripMenuItem.Click += new System.EventHandler(this.getServerConfToolStripMenuItem_Click);
            // 
            // getOperatorConfToolStripMenuItem
            // 
            this.getOperatorConfToolStripMenuItem.Name = "getOperatorConfToolStripMenuItem";
            resources.ApplyResources(this.getOperatorConfToolStripMenuItem, "getOperatorConfToolStripMenuItem");
            this.getOperatorConfToolStripMenuItem.Click += new System.EventHandler(this.getOperatorConfToolStripMenuItem_Click);
            // 
            // getProfilesConfToolStripMenuItem
            // 
            this.getProfilesConfToolStripMenuItem.Name = "getProfilesConfToolStripMenuItem";
            resources.ApplyResources(this.getProfilesConfToolStripMenuItem, "getProfilesConfToolStripMenuItem");
            this.getProfilesConfToolStripMenuItem.Click += new System.EventHandler(this.getProfilesConfToolStripMenuItem_Click);
            // 
            // getInterfaceConfToolStripMenuItem
            // 
            this.getInterfaceConfToolStripMenuItem.Name = "getInterfaceConfToolStripMenuItem";
            resources.ApplyResources(this.getInterfaceConfToolStripMenuItem, "getInterfaceConfToolStripMenuItem");
            this.getInterfaceConfToolStripMenuItem.Click += new System.EventHandler(this.getInterfaceConfToolStripMenuItem_Click);
            // 
            // getRecordConfToolStripMenuItem
            // 
            this.getRecordConfToolStripMenuItem.Name = "getRecordConfToolStripMenuItem";
            resources.ApplyResources(this.getRecordConfToolStripMenuItem, "getRecordConfToolStripMenuItem");
            this.getRecordConfToolStripMenuItem.Click += new System.EventHandler(this.getRecordConfToolStripMenuItem_Click);
            // 
            // getMotionConfToolStripMenuItem
            // 
            this.getMotionConfToolStripMenuItem.Name = "getMotionConfToolStripMenuItem";
            resources.ApplyResources(this.getMotionConfToolStripMenuItem, "getMotionConfToolStripMenuItem");
            this.getMotionConfToolStripMenuItem.Click += new System.EventHandler(this.getMotionConfToolStripMenuItem_Click);
            // 
            // getIPCameraConfToolStripMenuItem
            // 
            this.getIPCameraConfToolStripMenuItem.Name = "getIPCameraConfToolStripMenuItem";
            resources.ApplyResources(this.getIPCameraConfToolStripMenuItem, "getIPCameraConfToolStripMenuItem");
            this.getIPCameraConfToolStripMenuItem.Click += new System.EventHandler(this.getIPCameraConfToolStripMenuItem_Click);
            // 
            // configSetToolStripMenuItem
            // 
            this.configSetToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setServerConfToolStripMenuItem,
            this.setOperatorConfToolStripMenuItem,
            this.setProfilesConfToolStripMenuItem,
            this.setInterfaceConfToolStripMenuItem,
            this.setRecordConfToolStripMenuItem,
            this.setMotionConfToolStripMenuItem,
            this.setIPCameraConfToolStripMenuItem});
            this.configSetToolStripMenuItem.Name = "configSetToolStripMenuItem";
            resources.ApplyResources(this.configSetToolStripMenuItem, "configSetToolStripMenuItem");
            // 
            // setServerConfToolStripMenuItem
            // 
            this.setServerConfToolStripMenuItem.Name = "setServerConfToolStripMenuItem";
            resources.ApplyResources(this.setServerConfToolStripMenuItem, "setServerConfToolStripMenuItem");
            this.setServerConfToolStripMenuItem.Click += new System.EventHandler(this.setServerConfToolStripMenuItem_Click);
            // 
            // setOperatorConfToolStripMenuItem
            // 
            this.setOperatorConfToolStripMenuItem.Name = "setOperatorConfToolStripMenuItem";
            resources.ApplyResources(this.setOperatorConfToolStripMenuItem, "setOperatorConfToolStripMenuItem");
            this.setOperatorConfToolStripMenuItem.Click += new System.EventHandler(this.setOperatorConfToolStripMenuItem_Click);
            // 
            // setProfilesConfToolStripMenuItem
            // 
            this.setProfilesConfToolStripMenuItem.Name = "setProfilesConfToolStripMenuItem";
            resources.ApplyResources(this.setProfilesConfToolStripMenuItem, "setProfilesConfToolStripMenuItem");
            this.setProfilesConfToolStripMenuItem.Click += new System.EventHandler(this.setProfilesConfToolStripMenuItem_Click);
            // 
            // setInterfaceConfToolStripMenuItem
            // 
            this.setInterfaceConfToolStripMenuItem.Name = "setInterfaceConfToolStripMenuItem";
            resources.ApplyResources(this.setInterfaceConfToolStripMenuItem, "setInterfaceConfToolStripMenuItem");
            this.setInterfaceConfToolStripMenuItem.Click += new System.EventHandler(this.setInterfaceConfToolStripMenuItem_Click);
            // 
            // setRecordConfToolStripMenuItem
            // 
            this.setRecordConfToolStripMenuItem.Name = "setRecordConfToolStripMenuItem";
            resources.ApplyResources(this.setRecordConfToolStripMenuItem, "setRecordConfToolStripMenuItem");
            this.setRecordConfToolStripMenuItem.Click += new System.EventHandler(this.setRecordConfToolStripMenuItem_Click);
            // 
            // setMotionConfToolStripMenuItem
            // 
            this.setMotionConfToolStripMenuItem.Name = "setMotionConfToolStripMenuItem";
            resources.ApplyResources(this.setMotionConfToolStripMenuItem, "setMotionConfToolStripMenuItem");
            this.setMotionConfToolStripMenuItem.Click += new System.EventHandler(this.setMotionConfToolStripMenuItem_Click);
            // 
            // setIPCameraConfToolStripMenuItem
            // 
            this.setIPCameraConfToolStripMenuItem.Name = "setIPCameraConfToolStripMenuItem";
            resources.ApplyResources(this.setIPCameraConfToolStripMenuItem, "setIPCameraConfToolStripMenuItem");
            this.setIPCameraConfToolStripMenuItem.Click += new System.EventHandler(this.setIPCameraConfToolStripMenuItem_Click);
            // 
            // motionDetectionToolStripMenuItem
            // 
            this.motionDetectionToolStripMenuItem.Name = "motionDetectionToolStripMenuItem";
            resources.ApplyResources(this.motionDetectionToolStripMenuItem, "motionDetectionToolStripMenuItem");
            this.motionDetectionToolStripMenuItem.Click += new System.EventHandler(this.motionDetectionToolStripMenuItem_Click);
            // 
            // ptzToolStripMenuItem
            // 
            this.ptzToolStripMenuItem.Name = "ptzToolStripMenuItem";
            resources.ApplyResources(this.ptzToolStripMenuItem, "ptzToolStripMenuItem");
            this.ptzToolStripMenuItem.Click += new System.EventHandler(this.ptzToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // setCurrentAsDefaultToolStripMenuItem
            // 
            this.setCurrentAsDefaultToolStripMenuItem.Name = "setCurrentAsDefaultToolStripMenuItem";
            resources.ApplyResources(this.setCurrentAsDefaultToolStripMenuItem, "setCurrentAsDefaultToolStripMenuItem");
            this.setCurrentAsDefaultToolStripMenuItem.Click += new System.EventHandler(this.setCurrentAsDefaultToolStripMenuItem_Click);
            // 
            // restoreDefaultsToolStripMenuItem
            // 
            this.restoreDefaultsToolStripMenuItem.Name = "restoreDefaultsToolStripMenuItem";
            resources.ApplyResources(this.restoreDefaultsToolStripMenuItem, "restoreDefaultsToolStripMenuItem");
            this.restoreDefaultsToolStripMenuItem.Click += new System.EventHandler(this.restoreDefaultsToolStripMenuItem_Click);
            // 
            // encryptionToolStripMenuItem
            // 
            this.encryptionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.encryptionOnToolStripMenuItem,
            this.encryptionOffToolStripMenuItem});
            this.encryptionToolStripMenuItem.Name = "encryptionToolStripMenuItem";
            resources.ApplyResources(this.encryptionToolStripMenuItem, "encryptionToolStripMenuItem");
            // 
            // encryptionOnToolStripMenuItem
            // 
            this.encryptionOnToolStripMenuItem.Name = "encryptionOnToolStripMenuItem";
            resources.ApplyResources(this.encryptionOnToolStripMenuItem, "encryptionOnToolStripMenuItem");
            this.encryptionOnToolStripMenuItem.Click += new System.EventHandler(this.encryptionOnToolStripMenuItem_Click);
            // 
            // encryptionOffToolStripMenuItem
            // 
            this.encryptionOffToolStripMenuItem.Name = "encryptionOffToolStripMenuItem";
            resources.ApplyResources(this.encryptionOffToolStripMenuItem, "encryptionOffToolStripMenuItem");
            this.encryptionOffToolStripMenuItem.Click += new System.EventHandler(this.encryptionOffToolStripMenuItem_Click);
            // 
            // alarmConfigurationToolStripMenuItem
            // 
            this.alarmConfigurationToolStripMenuItem.Name = "alarmConfigurationToolStripMenuItem";
            resources.ApplyResources(this.alarmConfigurationToolStripMenuItem, "alarmConfigurationToolStripMenuItem");
            this.alarmConfigurationToolStripMenuItem.Click += new System.EventHandler(this.alarmConfigurationToolStripMenuItem_Click);
            // 
            // chooseLocalFilesToPlayToolStripMenuItem
            // 
            this.chooseLocalFilesToPlayToolStripMenuItem.Image = global::V264Player.Properties.Resources.Download_and_play_select_small;
            this.chooseLocalFilesToPlayToolStripMenuItem.Name = "chooseLocalFilesToPlayToolStripMenuItem";
            resources.ApplyResources(this.chooseLocalFilesToPlayToolStripMenuItem, "chooseLocalFilesToPlayToolStripMenuItem");
            this.chooseLocalFilesToPlayToolStripMenuItem.Click += new System.EventHandler(this.chooseLocalFilesToPlayToolStripMenuItem_Click);
            // 
            // imageListStreams
            // 
            this.imageListStreams.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStreams.ImageStream")));
            this.imageListStreams.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListStreams.Images.SetKeyName(0, "stream");
            this.imageListStreams.Images.SetKeyName(1, "green");
            this.imageListStreams.Images.SetKeyName(2, "yellow");
            this.imageListStreams.Images.SetKeyName(3, "grey");
            this.imageListStreams.Images.SetKeyName(4, "red");
            this.imageListStreams.Images.SetKeyName(5, "user");
            this.imageListStreams.Images.SetKeyName(6, "users");
            this.imageListStreams.Images.SetKeyName(7, "orange");
            // 
            // panelSortTreePannel
            // 
            this.panelSortTreePannel.BackColor = System.Drawing.SystemColors.Control;
            this.panelSortTreePannel.Controls.Add(this.panelTreeSortName);
            this.panelSortTreePannel.Controls.Add(this.panelTreeSortStatus);
            resources.ApplyResources(this.panelSortTreePannel, "panelSortTreePannel");
            this.panelSortTreePannel.Name = "panelSortTreePannel";
            // 
            // panelTreeSortName
            // 
            this.panelTreeSortName.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panelTreeSortName.Controls.Add(this.labelEncodersTitle);
            resources.ApplyResources(this.panelTreeSortName, "panelTreeSortName");
            this.panelTreeSortName.Name = "panelTreeSortName";
            this.panelTreeSortName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTreeSortName_MouseDown);
            this.panelTreeSortName.MouseEnter += new System.EventHandler(this.panelTreeSortName_MouseEnter);
            this.panelTreeSortName.MouseLeave += new System.EventHandler(this.panelTreeSortName_MouseLeave);
            this.panelTreeSortName.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelTreeSortName_MouseUp);
            // 
            // labelEncodersTitle
            // 
            resources.ApplyResources(this.labelEncodersTitle, "labelEncodersTitle");
            this.labelEncodersTitle.Name = "labelEncodersTitle";
            this.labelEncodersTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelEncodersTitle_MouseDown);
            this.labelEncodersTitle.MouseEnter += new System.EventHandler(this.labelEncodersTitle_MouseEnter);
            this.labelEncodersTitle.MouseLeave += new System.EventHandler(this.labelEncodersTitle_MouseLeave);
            this.labelEncodersTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelEncodersTitle_MouseUp);
            // 
            // panelTreeSortStatus
            // 
            this.panelTreeSortStatus.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panelTreeSortStatus.BackgroundImage = global::V264Player.Properties.Resources.green_grey_45;
            resources.ApplyResources(this.panelTreeSortStatus, "panelTreeSortStatus");
            this.panelTreeSortStatus.Name = "panelTreeSortStatus";
            this.panelTreeSortStatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTreeSortStatus_MouseDown);
            this.panelTreeSortStatus.MouseEnter += new System.EventHandler(this.panelTreeSortStatus_MouseEnter);
            this.panelTreeSortStatus.MouseLeave += new System.EventHandler(this.panelTreeSortStatus_MouseLeave);
            this.panelTreeSortStatus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelTreeSortStatus_MouseUp);
            // 
            // panelQuickSearchContainer
            // 
            this.panelQuickSearchContainer.BackColor = System.Drawing.SystemColors.Control;
            this.panelQuickSearchContainer.Controls.Add(this.panel1);
            resources.ApplyResources(this.panelQuickSearchContainer, "panelQuickSearchContainer");
            this.panelQuickSearchContainer.Name = "panelQuickSearchContainer";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnCancelEncoderSearch);
            this.panel1.Controls.Add(this.txbQuickFindEncoder);
            this.panel1.Name = "panel1";
            // 
            // btnCancelEncoderSearch
            // 
            this.btnCancelEncoderSearch.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancelEncoderSearch.BackgroundImage = global::V264Player.Properties.Resources.magnifier_small;
            resources.ApplyResources(this.btnCancelEncoderSearch, "btnCancelEncoderSearch");
            this.btnCancelEncoderSearch.FlatAppearance.BorderSize = 0;
            this.btnCancelEncoderSearch.Name = "btnCancelEncoderSearch";
            this.btnCancelEncoderSearch.UseVisualStyleBackColor = false;
            this.btnCancelEncoderSearch.Click += new System.EventHandler(this.btnCancelEncoderSearch_Click);
            // 
            // txbQuickFindEncoder
            // 
            this.txbQuickFindEncoder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txbQuickFindEncoder, "txbQuickFindEncoder");
            this.txbQuickFindEncoder.Name = "txbQuickFindEncoder";
            this.toolTipMainForm.SetToolTip(this.txbQuickFindEncoder, resources.GetString("txbQuickFindEncoder.ToolTip"));
            this.txbQuickFindEncoder.TextChanged += new System.EventHandler(this.txbQuickFindEncoder_TextChanged);
            // 
            // labelUnavailable
            // 
            resources.ApplyResources(this.labelUnavailable, "labelUnavailable");
            this.labelUnavailable.BackColor = System.Drawing.SystemColors.Window;
            this.labelUnavailable.Name = "labelUnavailable";
            // 
            // panelNormalWindowControls
            // 
            this.panelNormalWindowControls.BackColor = System.Drawing.SystemColors.Control;
            this.panelNormalWindowControls.Controls.Add(this.bmpServer);
            this.panelNormalWindowControls.Controls.Add(this.menuStrip1);
            this.panelNormalWindowControls.Controls.Add(this.btnCertificate);
            this.panelNormalWindowControls.Controls.Add(this.menuStripMain);
            resources.ApplyResources(this.panelNormalWindowControls, "panelNormalWindowControls");
            this.panelNormalWindowControls.Name = "panelNormalWindowControls";
            this.panelNormalWindowControls.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDoubleClick);
            // 
            // bmpServer
            // 
            this.bmpServer.BackgroundImage = global::V264Player.Properties.Resources.stream_and_cog;
            resources.ApplyResources(this.bmpServer, "bmpServer");
            this.bmpServer.Name = "bmpServer";
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeToolStripMenuItem,
            this.normaliseWindowToolStripMenuItem});
            this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStrip1.Name = "menuStrip1";
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Image = global::V264Player.Properties.Resources.window_close;
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // normaliseWindowToolStripMenuItem
            // 
            this.normaliseWindowToolStripMenuItem.Image = global::V264Player.Properties.Resources.window_normal;
            this.normaliseWindowToolStripMenuItem.Name = "normaliseWindowToolStripMenuItem";
            resources.ApplyResources(this.normaliseWindowToolStripMenuItem, "normaliseWindowToolStripMenuItem");
            this.normaliseWindowToolStripMenuItem.Click += new System.EventHandler(this.minimiseToolStripMenuItem_Click);
            // 
            // btnCertificate
            // 
            this.btnCertificate.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnCertificate, "btnCertificate");
            this.btnCertificate.Image = global::V264Player.Properties.Resources.certok;
            this.btnCertificate.Name = "btnCertificate";
            this.btnCertificate.UseVisualStyleBackColor = true;
            this.btnCertificate.Click += new System.EventHandler(this.btnCertificate_Click);
            // 
            // menuStripMain
            // 
            resources.ApplyResources(this.menuStripMain, "menuStripMain");
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.displayToolStripMenuItem22});
            this.menuStripMain.Name = "menuStripMain";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mapToolStripMenuItem,
            this.openMediaFoldersToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.logoutToolStripMenuItem});
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            // 
            // mapToolStripMenuItem
            // 
            this.mapToolStripMenuItem.Image = global::V264Player.Properties.Resources.map_marker;
            this.mapToolStripMenuItem.Name = "mapToolStripMenuItem";
            resources.ApplyResources(this.mapToolStripMenuItem, "mapToolStripMenuItem");
            this.mapToolStripMenuItem.Click += new System.EventHandler(this.mapToolStripMenuItem_Click);
            // 
            // openMediaFoldersToolStripMenuItem
            // 
            this.openMediaFoldersToolStripMenuItem.Image = global::V264Player.Properties.Resources.playback_open;
            this.openMediaFoldersToolStripMenuItem.Name = "openMediaFoldersToolStripMenuItem";
            resources.ApplyResources(this.openMediaFoldersToolStripMenuItem, "openMediaFoldersToolStripMenuItem");
            this.openMediaFoldersToolStripMenuItem.Click += new System.EventHandler(this.openMediaFoldersToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Image = global::V264Player.Properties.Resources.cog;
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            resources.ApplyResources(this.optionsToolStripMenuItem, "optionsToolStripMenuItem");
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // logoutToolStripMenuItem
            // 
            this.logoutToolStripMenuItem.Image = global::V264Player.Properties.Resources.logout16;
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            resources.ApplyResources(this.logoutToolStripMenuItem, "logoutToolStripMenuItem");
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
            // 
            // displayToolStripMenuItem22
            // 
            this.displayToolStripMenuItem22.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.singleToolStripMenuItem1,
            this.x2GridToolStripMenuItem,
            this.x1GridToolStripMenuItem,
            this.x2GridToolStripMenuItem1,
            this.x2GridToolStripMenuItem2,
            this.x3x3GridToolStripMenuItem2,
            this.x3GridToolStripMenuItem,
            this.x4GridToolStripMenuItem,
            this.toolStripSeparator16,
            this.addScreenToolStripMenuItem,
            this.showVMDGridToolStripMenuItem});
            this.displayToolStripMenuItem22.Image = global::V264Player.Properties.Resources.display;
            this.displayToolStripMenuItem22.Name = "displayToolStripMenuItem22";
            resources.ApplyResources(this.displayToolStripMenuItem22, "displayToolStripMenuItem22");
            // 
            // singleToolStripMenuItem1
            // 
            this.singleToolStripMenuItem1.Image = global::V264Player.Properties.Resources.single;
            this.singleToolStripMenuItem1.Name = "singleToolStripMenuItem1";
            resources.ApplyResources(this.singleToolStripMenuItem1, "singleToolStripMenuItem1");
            this.singleToolStripMenuItem1.Click += new System.EventHandler(this.singleToolStripMenuItem1_Click);
            // 
            // x2GridToolStripMenuItem
            // 
            this.x2GridToolStripMenuItem.Image = global::V264Player.Properties.Resources._1x2;
            this.x2GridToolStripMenuItem.Name = "x2GridToolStripMenuItem";
            resources.ApplyResources(this.x2GridToolStripMenuItem, "x2GridToolStripMenuItem");
            this.x2GridToolStripMenuItem.Click += new System.EventHandler(this.GridOneXTwoToolStripMenuItem_Click);
            // 
            // x1GridToolStripMenuItem
            // 
            this.x1GridToolStripMenuItem.Image = global::V264Player.Properties.Resources._2x1;
            this.x1GridToolStripMenuItem.Name = "x1GridToolStripMenuItem";
            resources.ApplyResources(this.x1GridToolStripMenuItem, "x1GridToolStripMenuItem");
            this.x1GridToolStripMenuItem.Click += new System.EventHandler(this.GridTwoToolStripMenuItem_Click);
            // 
            // x2GridToolStripMenuItem1
            // 
            this.x2GridToolStripMenuItem1.Image = global::V264Player.Properties.Resources._2x2;
            this.x2GridToolStripMenuItem1.Name = "x2GridToolStripMenuItem1";
            resources.ApplyResources(this.x2GridToolStripMenuItem1, "x2GridToolStripMenuItem1");
            this.x2GridToolStripMenuItem1.Click += new System.EventHandler(this.GridFourToolStripMenuItem1_Click);
            // 
            // x2GridToolStripMenuItem2
            // 
            this.x2GridToolStripMenuItem2.Image = global::V264Player.Properties.Resources._3x2;
            this.x2GridToolStripMenuItem2.Name = "x2GridToolStripMenuItem2";
            resources.ApplyResources(this.x2GridToolStripMenuItem2, "x2GridToolStripMenuItem2");
            this.x2GridToolStripMenuItem2.Click += new System.EventHandler(this.GridThreeXTwoToolStripMenuItem2_Click);
            // 
            // x3x3GridToolStripMenuItem2
            // 
            this.x3x3GridToolStripMenuItem2.Image = global::V264Player.Properties.Resources._3x3;
            this.x3x3GridToolStripMenuItem2.Name = "x3x3GridToolStripMenuItem2";
            resources.ApplyResources(this.x3x3GridToolStripMenuItem2, "x3x3GridToolStripMenuItem2");
            this.x3x3GridToolStripMenuItem2.Click += new System.EventHandler(this.x3x3GridToolStripMenuItem2_Click);
            // 
            // x3GridToolStripMenuItem
            // 
            this.x3GridToolStripMenuItem.Image = global::V264Player.Properties.Resources._4x3;
            this.x3GridToolStripMenuItem.Name = "x3GridToolStripMenuItem";
            resources.ApplyResources(this.x3GridToolStripMenuItem, "x3GridToolStripMenuItem");
            this.x3GridToolStripMenuItem.Click += new System.EventHandler(this.GridFourXThreeToolStripMenuItem_Click);
            // 
            // x4GridToolStripMenuItem
            // 
            this.x4GridToolStripMenuItem.Image = global::V264Player.Properties.Resources._4x4;
            this.x4GridToolStripMenuItem.Name = "x4GridToolStripMenuItem";
            resources.ApplyResources(this.x4GridToolStripMenuItem, "x4GridToolStripMenuItem");
            this.x4GridToolStripMenuItem.Click += new System.EventHandler(this.GridSixteenToolStripMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // addScreenToolStripMenuItem
            // 
            this.addScreenToolStripMenuItem.Image = global::V264Player.Properties.Resources.display_add;
            this.addScreenToolStripMenuItem.Name = "addScreenToolStripMenuItem";
            resources.ApplyResources(this.addScreenToolStripMenuItem, "addScreenToolStripMenuItem");
            this.addScreenToolStripMenuItem.Click += new System.EventHandler(this.addScreenToolStripMenuItem_Click);
            // 
            // showVMDGridToolStripMenuItem
            // 
            this.showVMDGridToolStripMenuItem.Name = "showVMDGridToolStripMenuItem";
            resources.ApplyResources(this.showVMDGridToolStripMenuItem, "showVMDGridToolStripMenuItem");
            this.showVMDGridToolStripMenuItem.Click += new System.EventHandler(this.showVMDGridToolStripMenuItem_Click);
            // 
            // tabControlMain
            // 
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.Colours_BorderPen = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.tabControlMain.Colours_ControlBrushColour = System.Drawing.SystemColors.Control;
            this.tabControlMain.Colours_MouseOverBrushColour = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(234)))), ((int)(((byte)(249)))));
            this.tabControlMain.Colours_NonSelectedTabBackColor = System.Drawing.SystemColors.Control;
            this.tabControlMain.Controls.Add(this.tabPTZ);
            this.tabControlMain.Controls.Add(this.tabPageAllRecordings);
            this.tabControlMain.Controls.Add(this.tabProfile);
            this.tabControlMain.Controls.Add(this.tabUsers);
            this.tabControlMain.Controls.Add(this.tabPageProperties);
            this.tabControlMain.ImageList = this.imageListTabs;
            this.tabControlMain.Multiline = true;
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
            this.tabControlMain.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlMain_Selected);
            // 
            // tabPTZ
            // 
            this.tabPTZ.Controls.Add(this.panelPTZsubcontrolsContainer);
            this.tabPTZ.Controls.Add(this.panelPTZcontrolsContainer);
            this.tabPTZ.Controls.Add(this.joystickControl);
            resources.ApplyResources(this.tabPTZ, "tabPTZ");
            this.tabPTZ.Name = "tabPTZ";
            this.tabPTZ.UseVisualStyleBackColor = true;
            // 
            // panelPTZsubcontrolsContainer
            // 
            resources.ApplyResources(this.panelPTZsubcontrolsContainer, "panelPTZsubcontrolsContainer");
            this.panelPTZsubcontrolsContainer.BackColor = System.Drawing.SystemColors.Window;
            this.panelPTZsubcontrolsContainer.Controls.Add(this.btnPtzControlContainerDown);
            this.panelPTZsubcontrolsContainer.Controls.Add(this.panelNewPresetsAndTours);
            this.panelPTZsubcontrolsContainer.Controls.Add(this.panelOldPresetsAndTours);
            this.panelPTZsubcontrolsContainer.Controls.Add(this.tableLayoutPanelAux);
            this.panelPTZsubcontrolsContainer.Name = "panelPTZsubcontrolsContainer";
            this.panelPTZsubcontrolsContainer.Resize += new System.EventHandler(this.panelPTZsubcontrolsContainer_Resize);
            // 
            // btnPtzControlContainerDown
            // 
            resources.ApplyResources(this.btnPtzControlContainerDown, "btnPtzControlContainerDown");
            this.btnPtzControlContainerDown.BackColor = System.Drawing.SystemColors.Control;
            this.btnPtzControlContainerDown.FlatAppearance.BorderSize = 0;
            this.btnPtzControlContainerDown.Image = global::V264Player.Properties.Resources.toggle_down;
            this.btnPtzControlContainerDown.Name = "btnPtzControlContainerDown";
            this.btnPtzControlContainerDown.UseVisualStyleBackColor = false;
            this.btnPtzControlContainerDown.Click += new System.EventHandler(this.btnPtzControlContainerDown_Click);
            // 
            // panelNewPresetsAndTours
            // 
            this.panelNewPresetsAndTours.Controls.Add(this.cmbPresets);
            this.panelNewPresetsAndTours.Controls.Add(this.cmbPresetsWrapperPannel);
            this.panelNewPresetsAndTours.Controls.Add(this.label1);
            this.panelNewPresetsAndTours.Controls.Add(this.btnDeleteNewPreset);
            this.panelNewPresetsAndTours.Controls.Add(this.btnAddNewPreset);
            this.panelNewPresetsAndTours.Controls.Add(this.buttonPushToTalkNew);
            resources.ApplyResources(this.panelNewPresetsAndTours, "panelNewPresetsAndTours");
            this.panelNewPresetsAndTours.Name = "panelNewPresetsAndTours";
            // 
            // cmbPresets
            // 
            this.cmbPresets.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cmbPresets.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbPresets, "cmbPresets");
            this.cmbPresets.FormattingEnabled = true;
            this.cmbPresets.Name = "cmbPresets";
            this.cmbPresets.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbPresets_DrawItem);
            this.cmbPresets.SelectedIndexChanged += new System.EventHandler(this.cmbPresets_SelectedIndexChanged);
            // 
            // cmbPresetsWrapperPannel
            // 
            this.cmbPresetsWrapperPannel.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.cmbPresetsWrapperPannel, "cmbPresetsWrapperPannel");
            this.cmbPresetsWrapperPannel.Name = "cmbPresetsWrapperPannel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnDeleteNewPreset
            // 
            this.btnDeleteNewPreset.BackgroundImage = global::V264Player.Properties.Resources.blue_crosst;
            resources.ApplyResources(this.btnDeleteNewPreset, "btnDeleteNewPreset");
            this.btnDeleteNewPreset.FlatAppearance.BorderSize = 0;
            this.btnDeleteNewPreset.Name = "btnDeleteNewPreset";
            this.toolTipMainForm.SetToolTip(this.btnDeleteNewPreset, resources.GetString("btnDeleteNewPreset.ToolTip"));
            this.btnDeleteNewPreset.UseVisualStyleBackColor = true;
            this.btnDeleteNewPreset.Click += new System.EventHandler(this.btnDeleteNewPreset_Click);
            // 
            // btnAddNewPreset
            // 
            this.btnAddNewPreset.BackgroundImage = global::V264Player.Properties.Resources.setpreset;
            resources.ApplyResources(this.btnAddNewPreset, "btnAddNewPreset");
            this.btnAddNewPreset.FlatAppearance.BorderSize = 0;
            this.btnAddNewPreset.Name = "btnAddNewPreset";
            this.toolTipMainForm.SetToolTip(this.btnAddNewPreset, resources.GetString("btnAddNewPreset.ToolTip"));
            this.btnAddNewPreset.UseVisualStyleBackColor = true;
            this.btnAddNewPreset.Click += new System.EventHandler(this.btnAddNewPreset_Click);
            // 
            // buttonPushToTalkNew
            // 
            resources.ApplyResources(this.buttonPushToTalkNew, "buttonPushToTalkNew");
            this.buttonPushToTalkNew.FlatAppearance.BorderSize = 0;
            this.buttonPushToTalkNew.Image = global::V264Player.Properties.Resources.mic;
            this.buttonPushToTalkNew.Name = "buttonPushToTalkNew";
            this.toolTipMainForm.SetToolTip(this.buttonPushToTalkNew, resources.GetString("buttonPushToTalkNew.ToolTip"));
            this.buttonPushToTalkNew.UseVisualStyleBackColor = false;
            this.buttonPushToTalkNew.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonPushToTalk_MouseDown);
            this.buttonPushToTalkNew.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonPushToTalk_MouseUp);
            // 
            // panelOldPresetsAndTours
            // 
            this.panelOldPresetsAndTours.BackColor = System.Drawing.SystemColors.Window;
            this.panelOldPresetsAndTours.Controls.Add(this.labelPresets);
            this.panelOldPresetsAndTours.Controls.Add(this.numericPresets);
            this.panelOldPresetsAndTours.Controls.Add(this.buttonGotoPreset);
            this.panelOldPresetsAndTours.Controls.Add(this.buttonSetPreset);
            this.panelOldPresetsAndTours.Controls.Add(this.buttonStartTour);
            this.panelOldPresetsAndTours.Controls.Add(this.buttonPushToTalk);
            this.panelOldPresetsAndTours.Controls.Add(this.numericTour);
            this.panelOldPresetsAndTours.Controls.Add(this.labelTours);
            resources.ApplyResources(this.panelOldPresetsAndTours, "panelOldPresetsAndTours");
            this.panelOldPresetsAndTours.Name = "panelOldPresetsAndTours";
            // 
            // labelPresets
            // 
            resources.ApplyResources(this.labelPresets, "labelPresets");
            this.labelPresets.Name = "labelPresets";
            // 
            // numericPresets
            // 
            resources.ApplyResources(this.numericPresets, "numericPresets");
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
            this.toolTipMainForm.SetToolTip(this.numericPresets, resources.GetString("numericPresets.ToolTip"));
            this.numericPresets.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // buttonGotoPreset
            // 
            this.buttonGotoPreset.BackgroundImage = global::V264Player.Properties.Resources.go;
            resources.ApplyResources(this.buttonGotoPreset, "buttonGotoPreset");
            this.buttonGotoPreset.FlatAppearance.BorderSize = 0;
            this.buttonGotoPreset.Name = "buttonGotoPreset";
            this.toolTipMainForm.SetToolTip(this.buttonGotoPreset, resources.GetString("buttonGotoPreset.ToolTip"));
            this.buttonGotoPreset.UseVisualStyleBackColor = true;
            this.buttonGotoPreset.Click += new System.EventHandler(this.buttonGotoPreset_Click);
            // 
            // buttonSetPreset
            // 
            this.buttonSetPreset.BackgroundImage = global::V264Player.Properties.Resources.setpreset;
            resources.ApplyResources(this.buttonSetPreset, "buttonSetPreset");
            this.buttonSetPreset.FlatAppearance.BorderSize = 0;
            this.buttonSetPreset.Name = "buttonSetPreset";
            this.toolTipMainForm.SetToolTip(this.buttonSetPreset, resources.GetString("buttonSetPreset.ToolTip"));
            this.buttonSetPreset.UseVisualStyleBackColor = true;
            this.buttonSetPreset.Click += new System.EventHandler(this.buttonSetPreset_Click);
            // 
            // buttonStartTour
            // 
            this.buttonStartTour.BackgroundImage = global::V264Player.Properties.Resources.go;
            resources.ApplyResources(this.buttonStartTour, "buttonStartTour");
            this.buttonStartTour.FlatAppearance.BorderSize = 0;
            this.buttonStartTour.Name = "buttonStartTour";
            this.toolTipMainForm.SetToolTip(this.buttonStartTour, resources.GetString("buttonStartTour.ToolTip"));
            this.buttonStartTour.UseVisualStyleBackColor = true;
            this.buttonStartTour.Click += new System.EventHandler(this.buttonStartTour_Click);
            // 
            // buttonPushToTalk
            // 
            resources.ApplyResources(this.buttonPushToTalk, "buttonPushToTalk");
            this.buttonPushToTalk.FlatAppearance.BorderSize = 0;
            this.buttonPushToTalk.Image = global::V264Player.Properties.Resources.mic;
            this.buttonPushToTalk.Name = "buttonPushToTalk";
            this.toolTipMainForm.SetToolTip(this.buttonPushToTalk, resources.GetString("buttonPushToTalk.ToolTip"));
            this.buttonPushToTalk.UseVisualStyleBackColor = false;
            this.buttonPushToTalk.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonPushToTalk_MouseDown);
            this.buttonPushToTalk.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonPushToTalk_MouseUp);
            // 
            // numericTour
            // 
            resources.ApplyResources(this.numericTour, "numericTour");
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
            this.toolTipMainForm.SetToolTip(this.numericTour, resources.GetString("numericTour.ToolTip"));
            this.numericTour.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelTours
            // 
            resources.ApplyResources(this.labelTours, "labelTours");
            this.labelTours.Name = "labelTours";
            // 
            // tableLayoutPanelAux
            // 
            resources.ApplyResources(this.tableLayoutPanelAux, "tableLayoutPanelAux");
            this.tableLayoutPanelAux.BackColor = System.Drawing.SystemColors.Window;
            this.tableLayoutPanelAux.Name = "tableLayoutPanelAux";
            // 
            // panelPTZcontrolsContainer
            // 
            this.panelPTZcontrolsContainer.BackColor = System.Drawing.SystemColors.Window;
            this.panelPTZcontrolsContainer.Controls.Add(this.btnPtzControlContainerUp);
            this.panelPTZcontrolsContainer.Controls.Add(this.panelCycle);
            this.panelPTZcontrolsContainer.Controls.Add(this.ptzControl);
            this.panelPTZcontrolsContainer.Controls.Add(this.panelPTZContainerBottom);
            this.panelPTZcontrolsContainer.Controls.Add(this.canonMEControl1);
            this.panelPTZcontrolsContainer.Controls.Add(this.ixnotroPtzControl1);
            this.panelPTZcontrolsContainer.Controls.Add(this.sonicPtzControl1);
            this.panelPTZcontrolsContainer.Controls.Add(this.basicPtzControl);
            resources.ApplyResources(this.panelPTZcontrolsContainer, "panelPTZcontrolsContainer");
            this.panelPTZcontrolsContainer.Name = "panelPTZcontrolsContainer";
            // 
            // btnPtzControlContainerUp
            // 
            resources.ApplyResources(this.btnPtzControlContainerUp, "btnPtzControlContainerUp");
            this.btnPtzControlContainerUp.BackColor = System.Drawing.SystemColors.Control;
            this.btnPtzControlContainerUp.FlatAppearance.BorderSize = 0;
            this.btnPtzControlContainerUp.Image = global::V264Player.Properties.Resources.toggle_up;
            this.btnPtzControlContainerUp.Name = "btnPtzControlContainerUp";
            this.btnPtzControlContainerUp.UseVisualStyleBackColor = false;
            this.btnPtzControlContainerUp.Click += new System.EventHandler(this.btnPtzControlContainerUp_Click);
            // 
            // panelCycle
            // 
            this.panelCycle.Controls.Add(this.buttonPtzLock);
            this.panelCycle.Controls.Add(this.checkBoxCycleInputs);
            this.panelCycle.Controls.Add(this.labelDwell);
            this.panelCycle.Controls.Add(this.numericCycleDwell);
            resources.ApplyResources(this.panelCycle, "panelCycle");
            this.panelCycle.Name = "panelCycle";
            // 
            // buttonPtzLock
            // 
            this.buttonPtzLock.BackgroundImage = global::V264Player.Properties.Resources.ptzlock_not_available;
            resources.ApplyResources(this.buttonPtzLock, "buttonPtzLock");
            this.buttonPtzLock.FlatAppearance.BorderSize = 0;
            this.buttonPtzLock.Name = "buttonPtzLock";
            this.toolTipMainForm.SetToolTip(this.buttonPtzLock, resources.GetString("buttonPtzLock.ToolTip"));
            this.buttonPtzLock.UseVisualStyleBackColor = false;
            this.buttonPtzLock.Click += new System.EventHandler(this.buttonPtzLock_Click);
            // 
            // checkBoxCycleInputs
            // 
            resources.ApplyResources(this.checkBoxCycleInputs, "checkBoxCycleInputs");
            this.checkBoxCycleInputs.Name = "checkBoxCycleInputs";
            this.checkBoxCycleInputs.UseVisualStyleBackColor = true;
            this.checkBoxCycleInputs.CheckedChanged += new System.EventHandler(this.checkBoxCycleInputs_CheckedChanged);
            // 
            // labelDwell
            // 
            resources.ApplyResources(this.labelDwell, "labelDwell");
            this.labelDwell.Name = "labelDwell";
            // 
            // numericCycleDwell
            // 
            resources.ApplyResources(this.numericCycleDwell, "numericCycleDwell");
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
            this.numericCycleDwell.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // ptzControl
            // 
            resources.ApplyResources(this.ptzControl, "ptzControl");
            this.ptzControl.Name = "ptzControl";
            this.ptzControl.Speed = 50;
            this.ptzControl.PtzEvent += new System.EventHandler<Controls.PtzEventArgs>(this.ptzControl_PtzEvent);
            // 
            // panelPTZContainerBottom
            // 
            this.panelPTZContainerBottom.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelPTZContainerBottom, "panelPTZContainerBottom");
            this.panelPTZContainerBottom.Name = "panelPTZContainerBottom";
            // 
            // canonMEControl1
            // 
            resources.ApplyResources(this.canonMEControl1, "canonMEControl1");
            this.canonMEControl1.Name = "canonMEControl1";
            this.canonMEControl1.PtzEvent += new System.EventHandler<Controls.PtzEventArgs>(this.canonMEControl1_PtzEvent);
            // 
            // ixnotroPtzControl1
            // 
            resources.ApplyResources(this.ixnotroPtzControl1, "ixnotroPtzControl1");
            this.ixnotroPtzControl1.Name = "ixnotroPtzControl1";
            this.ixnotroPtzControl1.Speed = 50;
            this.ixnotroPtzControl1.PtzEvent += new System.EventHandler<Controls.PtzEventArgs>(this.ixnotroPtzControl1_PtzEvent);
            // 
            // sonicPtzControl1
            // 
            resources.ApplyResources(this.sonicPtzControl1, "sonicPtzControl1");
            this.sonicPtzControl1.Name = "sonicPtzControl1";
            this.sonicPtzControl1.PtzEvent += new System.EventHandler<Controls.PtzEventArgs>(this.sonicPtzControl1_PtzEvent);
            // 
            // basicPtzControl
            // 
            resources.ApplyResources(this.basicPtzControl, "basicPtzControl");
            this.basicPtzControl.Name = "basicPtzControl";
            this.basicPtzControl.PtzEvent += new System.EventHandler<Controls.PtzEventArgs>(this.basicPtzControl_PtzEvent);
            // 
            // joystickControl
            // 
            this.joystickControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.joystickControl.DeadZonePercent = 0;
            this.joystickControl.Interval = 0;
            resources.ApplyResources(this.joystickControl, "joystickControl");
            this.joystickControl.Name = "joystickControl";
            this.joystickControl.ReverseZoom = false;
            this.joystickControl.Connected += new System.EventHandler<System.EventArgs>(this.joystickControl_Connected);
            this.joystickControl.Disconnected += new System.EventHandler<System.EventArgs>(this.joystickControl_Disconnected);
            this.joystickControl.PanTilt += new System.EventHandler<Controls.Joystick.PanTiltEventArgs>(this.joystickControl_PanTilt);
            this.joystickControl.Zoom += new System.EventHandler<Controls.Joystick.ZoomEventArgs>(this.joystickControl_Zoom);
            this.joystickControl.ButtonDown += new System.EventHandler<Controls.Joystick.IntEventArgs>(this.joystickControl_ButtonDown);
            this.joystickControl.ButtonUp += new System.EventHandler<Controls.Joystick.IntEventArgs>(this.joystickControl_ButtonUp);
            // 
            // tabPageAllRecordings
            // 
            this.tabPageAllRecordings.Controls.Add(this.dataGridViewVideoFiles);
            this.tabPageAllRecordings.Controls.Add(this.panelRecordingsControlsContainer);
            this.tabPageAllRecordings.Controls.Add(this.panelRecordingAdminControls);
            this.tabPageAllRecordings.Controls.Add(this.dataGridViewJpgFiles);
            this.tabPageAllRecordings.Controls.Add(this.dataGridViewGPSFiles);
            this.tabPageAllRecordings.Controls.Add(this.txtVideoNoData);
            this.tabPageAllRecordings.Controls.Add(this.txtJPEGNoData);
            this.tabPageAllRecordings.Controls.Add(this.txtGPSNoData);
            resources.ApplyResources(this.tabPageAllRecordings, "tabPageAllRecordings");
            this.tabPageAllRecordings.Name = "tabPageAllRecordings";
            this.tabPageAllRecordings.UseVisualStyleBackColor = true;
            // 
            // dataGridViewVideoFiles
            // 
            this.dataGridViewVideoFiles.AllowUserToAddRows = false;
            this.dataGridViewVideoFiles.AllowUserToDeleteRows = false;
            this.dataGridViewVideoFiles.AllowUserToResizeRows = false;
            this.dataGridViewVideoFiles.AutoGenerateColumns = false;
            this.dataGridViewVideoFiles.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewVideoFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewVideoFiles.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewVideoFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewVideoFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnVideoFile,
            this.ColumnVideoDateTime,
            this.DeviceTime,
            this.LocalTime,
            this.ColumnVideoSize});
            this.dataGridViewVideoFiles.DataSource = this.bindingSourceVideoFiles;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewVideoFiles.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.dataGridViewVideoFiles, "dataGridViewVideoFiles");
            this.dataGridViewVideoFiles.Name = "dataGridViewVideoFiles";
            this.dataGridViewVideoFiles.ReadOnly = true;
            this.dataGridViewVideoFiles.RowHeadersVisible = false;
            this.dataGridViewVideoFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewVideoFiles.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewVideoFiles_CellClick);
            this.dataGridViewVideoFiles.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewVideoFiles_CellDoubleClick);
            this.dataGridViewVideoFiles.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DataGridViewFiles_CellFormatting);
            this.dataGridViewVideoFiles.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DataGridViewFiles_DataError);
            this.dataGridViewVideoFiles.SelectionChanged += new System.EventHandler(this.dataGridViewVideoFiles_SelectionChanged);
            this.dataGridViewVideoFiles.Sorted += new System.EventHandler(this.dataGridViewVideoFiles_Sorted);
            // 
            // ColumnVideoFile
            // 
            this.ColumnVideoFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnVideoFile.DataPropertyName = "DisplayName";
            resources.ApplyResources(this.ColumnVideoFile, "ColumnVideoFile");
            this.ColumnVideoFile.Name = "ColumnVideoFile";
            this.ColumnVideoFile.ReadOnly = true;
            // 
            // ColumnVideoDateTime
            // 
            this.ColumnVideoDateTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnVideoDateTime.DataPropertyName = "DisplayDateTime";
            resources.ApplyResources(this.ColumnVideoDateTime, "ColumnVideoDateTime");
            this.ColumnVideoDateTime.Name = "ColumnVideoDateTime";
            this.ColumnVideoDateTime.ReadOnly = true;
            // 
            // DeviceTime
            // 
            this.DeviceTime.DataPropertyName = "DateTime";
            dataGridViewCellStyle6.Format = "HH:mm:ss";
            this.DeviceTime.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.DeviceTime, "DeviceTime");
            this.DeviceTime.Name = "DeviceTime";
            this.DeviceTime.ReadOnly = true;
            // 
            // LocalTime
            // 
            this.LocalTime.DataPropertyName = "TimeInCurrentTimeZone";
            dataGridViewCellStyle7.Format = "HH:mm:ss";
            this.LocalTime.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.LocalTime, "LocalTime");
            this.LocalTime.Name = "LocalTime";
            this.LocalTime.ReadOnly = true;
            // 
            // ColumnVideoSize
            // 
            this.ColumnVideoSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnVideoSize.DataPropertyName = "DisplaySize";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColumnVideoSize.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.ColumnVideoSize, "ColumnVideoSize");
            this.ColumnVideoSize.Name = "ColumnVideoSize";
            this.ColumnVideoSize.ReadOnly = true;
            // 
            // panelRecordingsControlsContainer
            // 
            resources.ApplyResources(this.panelRecordingsControlsContainer, "panelRecordingsControlsContainer");
            this.panelRecordingsControlsContainer.BackColor = System.Drawing.SystemColors.Control;
            this.panelRecordingsControlsContainer.Controls.Add(this.toolStripButtonDataFileVideoList);
            this.panelRecordingsControlsContainer.Controls.Add(this.toolStripButtonDataFileVideoFilter);
            this.panelRecordingsControlsContainer.Controls.Add(this.toolStripButtonDataFileVideoPlay);
            this.panelRecordingsControlsContainer.Controls.Add(this.toolStripComboDataFileVideoPlaySpeed);
            this.panelRecordingsControlsContainer.Controls.Add(this.toolStripButtonDataFileVideoGet);
            this.panelRecordingsControlsContainer.Controls.Add(this.toolStripButtonDataFileVideoDelete);
            this.panelRecordingsControlsContainer.Controls.Add(this.toolStripButtonDataFileVideoDeviceDelete);
            this.panelRecordingsControlsContainer.Controls.Add(this.toolStripComboBoxSelectFileType);
            this.panelRecordingsControlsContainer.Controls.Add(this.chkLocalDeviceTime_Playback);
            this.panelRecordingsControlsContainer.Name = "panelRecordingsControlsContainer";
            // 
            // toolStripButtonDataFileVideoList
            // 
            resources.ApplyResources(this.toolStripButtonDataFileVideoList, "toolStripButtonDataFileVideoList");
            this.toolStripButtonDataFileVideoList.FlatAppearance.BorderSize = 0;
            this.toolStripButtonDataFileVideoList.Image = global::V264Player.Properties.Resources.refresh;
            this.toolStripButtonDataFileVideoList.Name = "toolStripButtonDataFileVideoList";
            this.toolTipMainForm.SetToolTip(this.toolStripButtonDataFileVideoList, resources.GetString("toolStripButtonDataFileVideoList.ToolTip"));
            this.toolStripButtonDataFileVideoList.UseVisualStyleBackColor = true;
            this.toolStripButtonDataFileVideoList.Click += new System.EventHandler(this.toolStripButtonDataFileVideoList_Click);
            // 
            // toolStripButtonDataFileVideoFilter
            // 
            this.toolStripButtonDataFileVideoFilter.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.toolStripButtonDataFileVideoFilter, "toolStripButtonDataFileVideoFilter");
            this.toolStripButtonDataFileVideoFilter.Image = global::V264Player.Properties.Resources.filter;
            this.toolStripButtonDataFileVideoFilter.Name = "toolStripButtonDataFileVideoFilter";
            this.toolTipMainForm.SetToolTip(this.toolStripButtonDataFileVideoFilter, resources.GetString("toolStripButtonDataFileVideoFilter.ToolTip"));
            this.toolStripButtonDataFileVideoFilter.UseVisualStyleBackColor = true;
            this.toolStripButtonDataFileVideoFilter.Click += new System.EventHandler(this.toolStripButtonDataFileVideoFilter_Click);
            // 
            // toolStripButtonDataFileVideoPlay
            // 
            resources.ApplyResources(this.toolStripButtonDataFileVideoPlay, "toolStripButtonDataFileVideoPlay");
            this.toolStripButtonDataFileVideoPlay.FlatAppearance.BorderSize = 0;
            this.toolStripButtonDataFileVideoPlay.Image = global::V264Player.Properties.Resources.play;
            this.toolStripButtonDataFileVideoPlay.Name = "toolStripButtonDataFileVideoPlay";
            this.toolTipMainForm.SetToolTip(this.toolStripButtonDataFileVideoPlay, resources.GetString("toolStripButtonDataFileVideoPlay.ToolTip"));
            this.toolStripButtonDataFileVideoPlay.UseVisualStyleBackColor = true;
            this.toolStripButtonDataFileVideoPlay.Click += new System.EventHandler(this.toolStripButtonDataFileVideoPlay_Click);
            // 
            // toolStripComboDataFileVideoPlaySpeed
            // 
            this.toolStripComboDataFileVideoPlaySpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.toolStripComboDataFileVideoPlaySpeed, "toolStripComboDataFileVideoPlaySpeed");
            this.toolStripComboDataFileVideoPlaySpeed.FormattingEnabled = true;
            this.toolStripComboDataFileVideoPlaySpeed.Name = "toolStripComboDataFileVideoPlaySpeed";
            this.toolTipMainForm.SetToolTip(this.toolStripComboDataFileVideoPlaySpeed, resources.GetString("toolStripComboDataFileVideoPlaySpeed.ToolTip"));
            // 
            // toolStripButtonDataFileVideoGet
            // 
            resources.ApplyResources(this.toolStripButtonDataFileVideoGet, "toolStripButtonDataFileVideoGet");
            this.toolStripButtonDataFileVideoGet.FlatAppearance.BorderSize = 0;
            this.toolStripButtonDataFileVideoGet.Image = global::V264Player.Properties.Resources.download;
            this.toolStripButtonDataFileVideoGet.Name = "toolStripButtonDataFileVideoGet";
            this.toolTipMainForm.SetToolTip(this.toolStripButtonDataFileVideoGet, resources.GetString("toolStripButtonDataFileVideoGet.ToolTip"));
            this.toolStripButtonDataFileVideoGet.UseVisualStyleBackColor = true;
            this.toolStripButtonDataFileVideoGet.Click += new System.EventHandler(this.toolStripButtonDataFileVideoGet_Click);
            // 
            // toolStripButtonDataFileVideoDelete
            // 
            resources.ApplyResources(this.toolStripButtonDataFileVideoDelete, "toolStripButtonDataFileVideoDelete");
            this.toolStripButtonDataFileVideoDelete.FlatAppearance.BorderSize = 0;
            this.toolStripButtonDataFileVideoDelete.Image = global::V264Player.Properties.Resources.delete_selected;
            this.toolStripButtonDataFileVideoDelete.Name = "toolStripButtonDataFileVideoDelete";
            this.toolTipMainForm.SetToolTip(this.toolStripButtonDataFileVideoDelete, resources.GetString("toolStripButtonDataFileVideoDelete.ToolTip"));
            this.toolStripButtonDataFileVideoDelete.UseVisualStyleBackColor = true;
            this.toolStripButtonDataFileVideoDelete.Click += new System.EventHandler(this.toolStripButtonDataFileVideoDelete_Click);
            // 
            // toolStripButtonDataFileVideoDeviceDelete
            // 
            this.toolStripButtonDataFileVideoDeviceDelete.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.toolStripButtonDataFileVideoDeviceDelete, "toolStripButtonDataFileVideoDeviceDelete");
            this.toolStripButtonDataFileVideoDeviceDelete.Image = global::V264Player.Properties.Resources.harddisk_18_18;
            this.toolStripButtonDataFileVideoDeviceDelete.Name = "toolStripButtonDataFileVideoDeviceDelete";
            this.toolTipMainForm.SetToolTip(this.toolStripButtonDataFileVideoDeviceDelete, resources.GetString("toolStripButtonDataFileVideoDeviceDelete.ToolTip"));
            this.toolStripButtonDataFileVideoDeviceDelete.UseVisualStyleBackColor = true;
            this.toolStripButtonDataFileVideoDeviceDelete.Click += new System.EventHandler(this.toolStripButtonDataFileVideoDeviceDelete_Click);
            // 
            // toolStripComboBoxSelectFileType
            // 
            this.toolStripComboBoxSelectFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.toolStripComboBoxSelectFileType, "toolStripComboBoxSelectFileType");
            this.toolStripComboBoxSelectFileType.FormattingEnabled = true;
            this.toolStripComboBoxSelectFileType.Name = "toolStripComboBoxSelectFileType";
            this.toolStripComboBoxSelectFileType.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxSelectFileType_SelectedIndexChanged);
            // 
            // chkLocalDeviceTime_Playback
            // 
            resources.ApplyResources(this.chkLocalDeviceTime_Playback, "chkLocalDeviceTime_Playback");
            this.chkLocalDeviceTime_Playback.FlatAppearance.BorderSize = 0;
            this.chkLocalDeviceTime_Playback.Image = global::V264Player.Properties.Resources.eventTimeDevice;
            this.chkLocalDeviceTime_Playback.Name = "chkLocalDeviceTime_Playback";
            this.chkLocalDeviceTime_Playback.UseVisualStyleBackColor = true;
            this.chkLocalDeviceTime_Playback.CheckedChanged += new System.EventHandler(this.chkLocalDeviceTime_Playback_CheckedChanged);
            // 
            // panelRecordingAdminControls
            // 
            this.panelRecordingAdminControls.BackColor = System.Drawing.SystemColors.Control;
            this.panelRecordingAdminControls.Controls.Add(this.txtRecordingsAdminHeader);
            resources.ApplyResources(this.panelRecordingAdminControls, "panelRecordingAdminControls");
            this.panelRecordingAdminControls.Name = "panelRecordingAdminControls";
            // 
            // txtRecordingsAdminHeader
            // 
            resources.ApplyResources(this.txtRecordingsAdminHeader, "txtRecordingsAdminHeader");
            this.txtRecordingsAdminHeader.Name = "txtRecordingsAdminHeader";
            // 
            // dataGridViewJpgFiles
            // 
            this.dataGridViewJpgFiles.AllowUserToAddRows = false;
            this.dataGridViewJpgFiles.AllowUserToDeleteRows = false;
            this.dataGridViewJpgFiles.AllowUserToResizeRows = false;
            this.dataGridViewJpgFiles.AutoGenerateColumns = false;
            this.dataGridViewJpgFiles.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewJpgFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewJpgFiles.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewJpgFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewJpgFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnJpgFile,
            this.ColumnJpgDateTime,
            this.TimeInCurrentTimeZoneJPEG,
            this.ColumnJpgSize});
            this.dataGridViewJpgFiles.DataSource = this.bindingSourceJpgFiles;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewJpgFiles.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.dataGridViewJpgFiles, "dataGridViewJpgFiles");
            this.dataGridViewJpgFiles.Name = "dataGridViewJpgFiles";
            this.dataGridViewJpgFiles.ReadOnly = true;
            this.dataGridViewJpgFiles.RowHeadersVisible = false;
            this.dataGridViewJpgFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewJpgFiles.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewJpgFiles_CellClick);
            this.dataGridViewJpgFiles.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DataGridViewFiles_CellFormatting);
            this.dataGridViewJpgFiles.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DataGridViewFiles_DataError);
            this.dataGridViewJpgFiles.SelectionChanged += new System.EventHandler(this.dataGridViewJpgFiles_SelectionChanged);
            // 
            // ColumnJpgFile
            // 
            this.ColumnJpgFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnJpgFile.DataPropertyName = "DisplayName";
            resources.ApplyResources(this.ColumnJpgFile, "ColumnJpgFile");
            this.ColumnJpgFile.Name = "ColumnJpgFile";
            this.ColumnJpgFile.ReadOnly = true;
            // 
            // ColumnJpgDateTime
            // 
            this.ColumnJpgDateTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnJpgDateTime.DataPropertyName = "DisplayDateTime";
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Gray;
            this.ColumnJpgDateTime.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.ColumnJpgDateTime, "ColumnJpgDateTime");
            this.ColumnJpgDateTime.Name = "ColumnJpgDateTime";
            this.ColumnJpgDateTime.ReadOnly = true;
            // 
            // TimeInCurrentTimeZoneJPEG
            // 
            this.TimeInCurrentTimeZoneJPEG.DataPropertyName = "TimeInCurrentTimeZone";
            resources.ApplyResources(this.TimeInCurrentTimeZoneJPEG, "TimeInCurrentTimeZoneJPEG");
            this.TimeInCurrentTimeZoneJPEG.Name = "TimeInCurrentTimeZoneJPEG";
            this.TimeInCurrentTimeZoneJPEG.ReadOnly = true;
            // 
            // ColumnJpgSize
            // 
            this.ColumnJpgSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnJpgSize.DataPropertyName = "DisplaySize";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Gray;
            this.ColumnJpgSize.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.ColumnJpgSize, "ColumnJpgSize");
            this.ColumnJpgSize.Name = "ColumnJpgSize";
            this.ColumnJpgSize.ReadOnly = true;
            // 
            // dataGridViewGPSFiles
            // 
            this.dataGridViewGPSFiles.AllowUserToAddRows = false;
            this.dataGridViewGPSFiles.AllowUserToDeleteRows = false;
            this.dataGridViewGPSFiles.AllowUserToResizeRows = false;
            this.dataGridViewGPSFiles.AutoGenerateColumns = false;
            this.dataGridViewGPSFiles.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewGPSFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewGPSFiles.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewGPSFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewGPSFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnGpsFile,
            this.ColumnGpsDateTime,
            this.TimeInCurrentTimeZoneGPS,
            this.ColumnGpsSize});
            this.dataGridViewGPSFiles.DataSource = this.bindingSourceGPSFiles;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewGPSFiles.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.dataGridViewGPSFiles, "dataGridViewGPSFiles");
            this.dataGridViewGPSFiles.Name = "dataGridViewGPSFiles";
            this.dataGridViewGPSFiles.ReadOnly = true;
            this.dataGridViewGPSFiles.RowHeadersVisible = false;
            this.dataGridViewGPSFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewGPSFiles.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewGPSFiles_CellClick);
            this.dataGridViewGPSFiles.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DataGridViewFiles_CellFormatting);
            this.dataGridViewGPSFiles.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DataGridViewFiles_DataError);
            this.dataGridViewGPSFiles.SelectionChanged += new System.EventHandler(this.dataGridViewGPSFiles_SelectionChanged);
            // 
            // ColumnGpsFile
            // 
            this.ColumnGpsFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnGpsFile.DataPropertyName = "DisplayName";
            resources.ApplyResources(this.ColumnGpsFile, "ColumnGpsFile");
            this.ColumnGpsFile.Name = "ColumnGpsFile";
            this.ColumnGpsFile.ReadOnly = true;
            // 
            // ColumnGpsDateTime
            // 
            this.ColumnGpsDateTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnGpsDateTime.DataPropertyName = "DisplayDateTime";
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Gray;
            this.ColumnGpsDateTime.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.ColumnGpsDateTime, "ColumnGpsDateTime");
            this.ColumnGpsDateTime.Name = "ColumnGpsDateTime";
            this.ColumnGpsDateTime.ReadOnly = true;
            // 
            // TimeInCurrentTimeZoneGPS
            // 
            this.TimeInCurrentTimeZoneGPS.DataPropertyName = "TimeInCurrentTimeZone";
            resources.ApplyResources(this.TimeInCurrentTimeZoneGPS, "TimeInCurrentTimeZoneGPS");
            this.TimeInCurrentTimeZoneGPS.Name = "TimeInCurrentTimeZoneGPS";
            this.TimeInCurrentTimeZoneGPS.ReadOnly = true;
            // 
            // ColumnGpsSize
            // 
            this.ColumnGpsSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnGpsSize.DataPropertyName = "DisplaySize";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Gray;
            this.ColumnGpsSize.DefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(this.ColumnGpsSize, "ColumnGpsSize");
            this.ColumnGpsSize.Name = "ColumnGpsSize";
            this.ColumnGpsSize.ReadOnly = true;
            // 
            // txtVideoNoData
            // 
            resources.ApplyResources(this.txtVideoNoData, "txtVideoNoData");
            this.txtVideoNoData.BackColor = System.Drawing.SystemColors.Window;
            this.txtVideoNoData.Name = "txtVideoNoData";
            // 
            // txtJPEGNoData
            // 
            resources.ApplyResources(this.txtJPEGNoData, "txtJPEGNoData");
            this.txtJPEGNoData.BackColor = System.Drawing.SystemColors.Window;
            this.txtJPEGNoData.Name = "txtJPEGNoData";
            // 
            // txtGPSNoData
            // 
            resources.ApplyResources(this.txtGPSNoData, "txtGPSNoData");
            this.txtGPSNoData.BackColor = System.Drawing.SystemColors.Window;
            this.txtGPSNoData.Name = "txtGPSNoData";
            // 
            // tabProfile
            // 
            this.tabProfile.Controls.Add(this.btnTest);
            this.tabProfile.Controls.Add(this.profileControl);
            resources.ApplyResources(this.tabProfile, "tabProfile");
            this.tabProfile.Name = "tabProfile";
            this.tabProfile.UseVisualStyleBackColor = true;
            // 
            // btnTest
            // 
            this.btnTest.BackColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.Name = "btnTest";
            this.btnTest.UseVisualStyleBackColor = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // profileControl
            // 
            resources.ApplyResources(this.profileControl, "profileControl");
            this.profileControl.Name = "profileControl";
            this.profileControl.UpdateEvent += new System.EventHandler(this.profileControl_UpdateEvent);
            // 
            // tabUsers
            // 
            this.tabUsers.Controls.Add(this.treeViewUsers);
            resources.ApplyResources(this.tabUsers, "tabUsers");
            this.tabUsers.Name = "tabUsers";
            this.tabUsers.UseVisualStyleBackColor = true;
            // 
            // treeViewUsers
            // 
            this.treeViewUsers.AllowDrop = true;
            this.treeViewUsers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewUsers.ContextMenuStrip = this.contextMenuUsers;
            resources.ApplyResources(this.treeViewUsers, "treeViewUsers");
            this.treeViewUsers.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewUsers.ImageList = this.imageListStreams;
            this.treeViewUsers.Name = "treeViewUsers";
            this.treeViewUsers.ShowNodeToolTips = true;
            this.treeViewUsers.ShowRootLines = false;
            this.treeViewUsers.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewUsers_DragDrop);
            this.treeViewUsers.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewUsers_DragOver);
            this.treeViewUsers.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewUsers_MouseDown);
            // 
            // contextMenuUsers
            // 
            this.contextMenuUsers.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeStreamToolStripMenuItem});
            this.contextMenuUsers.Name = "contextMenuUsers";
            resources.ApplyResources(this.contextMenuUsers, "contextMenuUsers");
            this.contextMenuUsers.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuUsers_Opening);
            // 
            // removeStreamToolStripMenuItem
            // 
            this.removeStreamToolStripMenuItem.Name = "removeStreamToolStripMenuItem";
            resources.ApplyResources(this.removeStreamToolStripMenuItem, "removeStreamToolStripMenuItem");
            this.removeStreamToolStripMenuItem.Click += new System.EventHandler(this.removeStreamToolStripMenuItem_Click);
            // 
            // tabPageProperties
            // 
            this.tabPageProperties.Controls.Add(this.labelAlarmOutput8Status);
            this.tabPageProperties.Controls.Add(this.labelAlarmOutput7Status);
            this.tabPageProperties.Controls.Add(this.labelAlarmOutput6Status);
            this.tabPageProperties.Controls.Add(this.labelAlarmOutput5Status);
            this.tabPageProperties.Controls.Add(this.labelAlarmInput8Status);
            this.tabPageProperties.Controls.Add(this.labelAlarmInput7Status);
            this.tabPageProperties.Controls.Add(this.labelAlarmInput6Status);
            this.tabPageProperties.Controls.Add(this.labelAlarmInput5Status);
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
            resources.ApplyResources(this.tabPageProperties, "tabPageProperties");
            this.tabPageProperties.Name = "tabPageProperties";
            this.tabPageProperties.UseVisualStyleBackColor = true;
            // 
            // labelAlarmOutput8Status
            // 
            resources.ApplyResources(this.labelAlarmOutput8Status, "labelAlarmOutput8Status");
            this.labelAlarmOutput8Status.Name = "labelAlarmOutput8Status";
            // 
            // labelAlarmOutput7Status
            // 
            resources.ApplyResources(this.labelAlarmOutput7Status, "labelAlarmOutput7Status");
            this.labelAlarmOutput7Status.Name = "labelAlarmOutput7Status";
            // 
            // labelAlarmOutput6Status
            // 
            resources.ApplyResources(this.labelAlarmOutput6Status, "labelAlarmOutput6Status");
            this.labelAlarmOutput6Status.Name = "labelAlarmOutput6Status";
            // 
            // labelAlarmOutput5Status
            // 
            resources.ApplyResources(this.labelAlarmOutput5Status, "labelAlarmOutput5Status");
            this.labelAlarmOutput5Status.Name = "labelAlarmOutput5Status";
            // 
            // labelAlarmInput8Status
            // 
            resources.ApplyResources(this.labelAlarmInput8Status, "labelAlarmInput8Status");
            this.labelAlarmInput8Status.Name = "labelAlarmInput8Status";
            // 
            // labelAlarmInput7Status
            // 
            resources.ApplyResources(this.labelAlarmInput7Status, "labelAlarmInput7Status");
            this.labelAlarmInput7Status.Name = "labelAlarmInput7Status";
            // 
            // labelAlarmInput6Status
            // 
            resources.ApplyResources(this.labelAlarmInput6Status, "labelAlarmInput6Status");
            this.labelAlarmInput6Status.Name = "labelAlarmInput6Status";
            // 
            // labelAlarmInput5Status
            // 
            resources.ApplyResources(this.labelAlarmInput5Status, "labelAlarmInput5Status");
            this.labelAlarmInput5Status.Name = "labelAlarmInput5Status";
            // 
            // labelNodeLatency
            // 
            resources.ApplyResources(this.labelNodeLatency, "labelNodeLatency");
            this.labelNodeLatency.Name = "labelNodeLatency";
            // 
            // labelNetworkLatency
            // 
            resources.ApplyResources(this.labelNetworkLatency, "labelNetworkLatency");
            this.labelNetworkLatency.Name = "labelNetworkLatency";
            // 
            // labelInfoCodec
            // 
            resources.ApplyResources(this.labelInfoCodec, "labelInfoCodec");
            this.labelInfoCodec.Name = "labelInfoCodec";
            // 
            // txtInfoCodec
            // 
            resources.ApplyResources(this.txtInfoCodec, "txtInfoCodec");
            this.txtInfoCodec.Name = "txtInfoCodec";
            // 
            // labelEncryptionStatus
            // 
            resources.ApplyResources(this.labelEncryptionStatus, "labelEncryptionStatus");
            this.labelEncryptionStatus.Name = "labelEncryptionStatus";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // labelAlarmOutput4Status
            // 
            resources.ApplyResources(this.labelAlarmOutput4Status, "labelAlarmOutput4Status");
            this.labelAlarmOutput4Status.Name = "labelAlarmOutput4Status";
            // 
            // labelAlarmOutput3Status
            // 
            resources.ApplyResources(this.labelAlarmOutput3Status, "labelAlarmOutput3Status");
            this.labelAlarmOutput3Status.Name = "labelAlarmOutput3Status";
            // 
            // labelAlarmOutput2Status
            // 
            resources.ApplyResources(this.labelAlarmOutput2Status, "labelAlarmOutput2Status");
            this.labelAlarmOutput2Status.Name = "labelAlarmOutput2Status";
            // 
            // labelAlarmInput4Status
            // 
            resources.ApplyResources(this.labelAlarmInput4Status, "labelAlarmInput4Status");
            this.labelAlarmInput4Status.Name = "labelAlarmInput4Status";
            // 
            // labelAlarmInput3Status
            // 
            resources.ApplyResources(this.labelAlarmInput3Status, "labelAlarmInput3Status");
            this.labelAlarmInput3Status.Name = "labelAlarmInput3Status";
            // 
            // labelAlarmInput2Status
            // 
            resources.ApplyResources(this.labelAlarmInput2Status, "labelAlarmInput2Status");
            this.labelAlarmInput2Status.Name = "labelAlarmInput2Status";
            // 
            // labelAlarmEventStatus
            // 
            resources.ApplyResources(this.labelAlarmEventStatus, "labelAlarmEventStatus");
            this.labelAlarmEventStatus.Name = "labelAlarmEventStatus";
            // 
            // labelAlarmEventStatusText
            // 
            resources.ApplyResources(this.labelAlarmEventStatusText, "labelAlarmEventStatusText");
            this.labelAlarmEventStatusText.Name = "labelAlarmEventStatusText";
            // 
            // labelSoftwareVersion
            // 
            resources.ApplyResources(this.labelSoftwareVersion, "labelSoftwareVersion");
            this.labelSoftwareVersion.Name = "labelSoftwareVersion";
            // 
            // labelSoftwareVersionText
            // 
            resources.ApplyResources(this.labelSoftwareVersionText, "labelSoftwareVersionText");
            this.labelSoftwareVersionText.Name = "labelSoftwareVersionText";
            // 
            // labelIPAddress
            // 
            resources.ApplyResources(this.labelIPAddress, "labelIPAddress");
            this.labelIPAddress.Name = "labelIPAddress";
            // 
            // labelIPAddressText
            // 
            resources.ApplyResources(this.labelIPAddressText, "labelIPAddressText");
            this.labelIPAddressText.Name = "labelIPAddressText";
            // 
            // labelDevice
            // 
            this.labelDevice.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.labelDevice, "labelDevice");
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.ReadOnly = true;
            // 
            // labelDeviceText
            // 
            resources.ApplyResources(this.labelDeviceText, "labelDeviceText");
            this.labelDeviceText.Name = "labelDeviceText";
            // 
            // labelGPSStatus
            // 
            resources.ApplyResources(this.labelGPSStatus, "labelGPSStatus");
            this.labelGPSStatus.Name = "labelGPSStatus";
            // 
            // labelGPSStatusText
            // 
            resources.ApplyResources(this.labelGPSStatusText, "labelGPSStatusText");
            this.labelGPSStatusText.Name = "labelGPSStatusText";
            // 
            // labelAlarmOutput1Status
            // 
            resources.ApplyResources(this.labelAlarmOutput1Status, "labelAlarmOutput1Status");
            this.labelAlarmOutput1Status.Name = "labelAlarmOutput1Status";
            // 
            // labelAlarmOutputStatusText
            // 
            resources.ApplyResources(this.labelAlarmOutputStatusText, "labelAlarmOutputStatusText");
            this.labelAlarmOutputStatusText.Name = "labelAlarmOutputStatusText";
            // 
            // labelAlarmInput1Status
            // 
            resources.ApplyResources(this.labelAlarmInput1Status, "labelAlarmInput1Status");
            this.labelAlarmInput1Status.Name = "labelAlarmInput1Status";
            // 
            // labelAlarmInputStatusText
            // 
            resources.ApplyResources(this.labelAlarmInputStatusText, "labelAlarmInputStatusText");
            this.labelAlarmInputStatusText.Name = "labelAlarmInputStatusText";
            // 
            // linkLabelGPSStatus
            // 
            resources.ApplyResources(this.linkLabelGPSStatus, "linkLabelGPSStatus");
            this.linkLabelGPSStatus.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelGPSStatus.Name = "linkLabelGPSStatus";
            this.linkLabelGPSStatus.TabStop = true;
            this.linkLabelGPSStatus.Click += new System.EventHandler(this.linkLabelGPSStatus_Click);
            // 
            // imageListTabs
            // 
            this.imageListTabs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTabs.ImageStream")));
            this.imageListTabs.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTabs.Images.SetKeyName(0, "user");
            this.imageListTabs.Images.SetKeyName(1, "info");
            this.imageListTabs.Images.SetKeyName(2, "profileupdown");
            this.imageListTabs.Images.SetKeyName(3, "event");
            this.imageListTabs.Images.SetKeyName(4, "joystick");
            this.imageListTabs.Images.SetKeyName(5, "fileplayback");
            // 
            // panelAdvPlaybackControls
            // 
            this.panelAdvPlaybackControls.BackColor = System.Drawing.Color.Transparent;
            this.panelAdvPlaybackControls.Controls.Add(this.btnAdvPlayBk_DirectPlay);
            this.panelAdvPlaybackControls.Controls.Add(this.btnAdvPlayBk_Rewd);
            this.panelAdvPlaybackControls.Controls.Add(this.btnAdvPlayBk_PlaybackSpeed_Faster);
            this.panelAdvPlaybackControls.Controls.Add(this.btnAdvPlayBk_PlaybackSpeed_Slower);
            this.panelAdvPlaybackControls.Controls.Add(this.btnAdvPlayBk_FastFwd);
            this.panelAdvPlaybackControls.Controls.Add(this.btnAdvPlayBk_StepForward);
            this.panelAdvPlaybackControls.Controls.Add(this.btnAdvPlayBk_Play);
            this.panelAdvPlaybackControls.Controls.Add(this.btnAdvPlayBk_Stop);
            this.panelAdvPlaybackControls.Controls.Add(this.btnAdvPlayBk_StepBack);
            resources.ApplyResources(this.panelAdvPlaybackControls, "panelAdvPlaybackControls");
            this.panelAdvPlaybackControls.Name = "panelAdvPlaybackControls";
            // 
            // btnAdvPlayBk_DirectPlay
            // 
            resources.ApplyResources(this.btnAdvPlayBk_DirectPlay, "btnAdvPlayBk_DirectPlay");
            this.btnAdvPlayBk_DirectPlay.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_DirectPlay.Image = global::V264Player.Properties.Resources.direct_play;
            this.btnAdvPlayBk_DirectPlay.Name = "btnAdvPlayBk_DirectPlay";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_DirectPlay, resources.GetString("btnAdvPlayBk_DirectPlay.ToolTip"));
            this.btnAdvPlayBk_DirectPlay.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_DirectPlay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_DirectPlay_MouseDown);
            // 
            // btnAdvPlayBk_Rewd
            // 
            resources.ApplyResources(this.btnAdvPlayBk_Rewd, "btnAdvPlayBk_Rewd");
            this.btnAdvPlayBk_Rewd.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_Rewd.Image = global::V264Player.Properties.Resources.playbackAdv_Rwd;
            this.btnAdvPlayBk_Rewd.Name = "btnAdvPlayBk_Rewd";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_Rewd, resources.GetString("btnAdvPlayBk_Rewd.ToolTip"));
            this.btnAdvPlayBk_Rewd.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_Rewd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_Rewd_MouseDown);
            this.btnAdvPlayBk_Rewd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_Rewd_MouseUp);
            // 
            // btnAdvPlayBk_PlaybackSpeed_Faster
            // 
            resources.ApplyResources(this.btnAdvPlayBk_PlaybackSpeed_Faster, "btnAdvPlayBk_PlaybackSpeed_Faster");
            this.btnAdvPlayBk_PlaybackSpeed_Faster.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_PlaybackSpeed_Faster.Image = global::V264Player.Properties.Resources.playbackAdv_SpeedUp;
            this.btnAdvPlayBk_PlaybackSpeed_Faster.Name = "btnAdvPlayBk_PlaybackSpeed_Faster";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_PlaybackSpeed_Faster, resources.GetString("btnAdvPlayBk_PlaybackSpeed_Faster.ToolTip"));
            this.btnAdvPlayBk_PlaybackSpeed_Faster.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_PlaybackSpeed_Faster.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_PlaybackSpeed_Faster_MouseDown);
            // 
            // btnAdvPlayBk_PlaybackSpeed_Slower
            // 
            resources.ApplyResources(this.btnAdvPlayBk_PlaybackSpeed_Slower, "btnAdvPlayBk_PlaybackSpeed_Slower");
            this.btnAdvPlayBk_PlaybackSpeed_Slower.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_PlaybackSpeed_Slower.Image = global::V264Player.Properties.Resources.playbackAdv_SpeedDown;
            this.btnAdvPlayBk_PlaybackSpeed_Slower.Name = "btnAdvPlayBk_PlaybackSpeed_Slower";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_PlaybackSpeed_Slower, resources.GetString("btnAdvPlayBk_PlaybackSpeed_Slower.ToolTip"));
            this.btnAdvPlayBk_PlaybackSpeed_Slower.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_PlaybackSpeed_Slower.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_PlaybackSpeed_Slower_MouseDown);
            // 
            // btnAdvPlayBk_FastFwd
            // 
            resources.ApplyResources(this.btnAdvPlayBk_FastFwd, "btnAdvPlayBk_FastFwd");
            this.btnAdvPlayBk_FastFwd.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_FastFwd.Image = global::V264Player.Properties.Resources.playbackAdv_FFwd;
            this.btnAdvPlayBk_FastFwd.Name = "btnAdvPlayBk_FastFwd";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_FastFwd, resources.GetString("btnAdvPlayBk_FastFwd.ToolTip"));
            this.btnAdvPlayBk_FastFwd.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_FastFwd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_FastFwd_MouseDown);
            this.btnAdvPlayBk_FastFwd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_FastFwd_MouseUp);
            // 
            // btnAdvPlayBk_StepForward
            // 
            resources.ApplyResources(this.btnAdvPlayBk_StepForward, "btnAdvPlayBk_StepForward");
            this.btnAdvPlayBk_StepForward.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_StepForward.Image = global::V264Player.Properties.Resources.playbackAdv_JumpForward;
            this.btnAdvPlayBk_StepForward.Name = "btnAdvPlayBk_StepForward";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_StepForward, resources.GetString("btnAdvPlayBk_StepForward.ToolTip"));
            this.btnAdvPlayBk_StepForward.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_StepForward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_StepForward_MouseDown);
            // 
            // btnAdvPlayBk_Play
            // 
            resources.ApplyResources(this.btnAdvPlayBk_Play, "btnAdvPlayBk_Play");
            this.btnAdvPlayBk_Play.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_Play.Image = global::V264Player.Properties.Resources.playbackAdv_Pause;
            this.btnAdvPlayBk_Play.Name = "btnAdvPlayBk_Play";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_Play, resources.GetString("btnAdvPlayBk_Play.ToolTip"));
            this.btnAdvPlayBk_Play.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_Play.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_Play_MouseDown);
            // 
            // btnAdvPlayBk_Stop
            // 
            resources.ApplyResources(this.btnAdvPlayBk_Stop, "btnAdvPlayBk_Stop");
            this.btnAdvPlayBk_Stop.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_Stop.Image = global::V264Player.Properties.Resources.playbackAdv_Stop;
            this.btnAdvPlayBk_Stop.Name = "btnAdvPlayBk_Stop";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_Stop, resources.GetString("btnAdvPlayBk_Stop.ToolTip"));
            this.btnAdvPlayBk_Stop.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_Stop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_Stop_MouseDown);
            // 
            // btnAdvPlayBk_StepBack
            // 
            resources.ApplyResources(this.btnAdvPlayBk_StepBack, "btnAdvPlayBk_StepBack");
            this.btnAdvPlayBk_StepBack.FlatAppearance.BorderSize = 0;
            this.btnAdvPlayBk_StepBack.Image = global::V264Player.Properties.Resources.playbackAdv_JumpBack;
            this.btnAdvPlayBk_StepBack.Name = "btnAdvPlayBk_StepBack";
            this.toolTipMainForm.SetToolTip(this.btnAdvPlayBk_StepBack, resources.GetString("btnAdvPlayBk_StepBack.ToolTip"));
            this.btnAdvPlayBk_StepBack.UseVisualStyleBackColor = true;
            this.btnAdvPlayBk_StepBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAdvPlayBk_StepBack_MouseDown);
            // 
            // panelCameraSelection
            // 
            this.panelCameraSelection.BackColor = System.Drawing.SystemColors.Control;
            this.panelCameraSelection.Controls.Add(this.cmbSelectedCamera);
            resources.ApplyResources(this.panelCameraSelection, "panelCameraSelection");
            this.panelCameraSelection.Name = "panelCameraSelection";
            // 
            // cmbSelectedCamera
            // 
            this.cmbSelectedCamera.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.cmbSelectedCamera, "cmbSelectedCamera");
            this.cmbSelectedCamera.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSelectedCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSelectedCamera.FormattingEnabled = true;
            this.cmbSelectedCamera.Name = "cmbSelectedCamera";
            this.cmbSelectedCamera.SelectedIndexChanged += new System.EventHandler(this.cmbSelectedCamera_SelectedIndexChanged);
            this.cmbSelectedCamera.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cmbSelectedCamera_MouseMove);
            // 
            // imageListHistoricLiveRecordings
            // 
            this.imageListHistoricLiveRecordings.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHistoricLiveRecordings.ImageStream")));
            this.imageListHistoricLiveRecordings.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHistoricLiveRecordings.Images.SetKeyName(0, "event");
            this.imageListHistoricLiveRecordings.Images.SetKeyName(1, "eventHistoric.png");
            this.imageListHistoricLiveRecordings.Images.SetKeyName(2, "fileplayback");
            // 
            // BottomToolStripPanel
            // 
            resources.ApplyResources(this.BottomToolStripPanel, "BottomToolStripPanel");
            this.BottomToolStripPanel.Name = "BottomToolStripPanel";
            this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // TopToolStripPanel
            // 
            resources.ApplyResources(this.TopToolStripPanel, "TopToolStripPanel");
            this.TopToolStripPanel.Name = "TopToolStripPanel";
            this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // RightToolStripPanel
            // 
            resources.ApplyResources(this.RightToolStripPanel, "RightToolStripPanel");
            this.RightToolStripPanel.Name = "RightToolStripPanel";
            this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // LeftToolStripPanel
            // 
            resources.ApplyResources(this.LeftToolStripPanel, "LeftToolStripPanel");
            this.LeftToolStripPanel.Name = "LeftToolStripPanel";
            this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // ContentPanel
            // 
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            // 
            // timerLicenceCheck
            // 
            this.timerLicenceCheck.Interval = 86400000;
            this.timerLicenceCheck.Tick += new System.EventHandler(this.timerLicenceCheck_Tick);
            // 
            // timerReconnect
            // 
            this.timerReconnect.Interval = 5000;
            this.timerReconnect.Tick += new System.EventHandler(this.timerReconnect_Tick);
            // 
            // timerSendKeepAlive
            // 
            this.timerSendKeepAlive.Interval = 20000;
            this.timerSendKeepAlive.Tick += new System.EventHandler(this.timerSendKeepAlive_Tick);
            // 
            // timerCheckConnection
            // 
            this.timerCheckConnection.Interval = SORT_TIME_PERIOD_MS;
            this.timerCheckConnection.Tick += new System.EventHandler(this.timerCheckConnection_Tick);
            // 
            // panelSplitterContainer
            // 
            resources.ApplyResources(this.panelSplitterContainer, "panelSplitterContainer");
            this.panelSplitterContainer.BackColor = System.Drawing.Color.Black;
            this.panelSplitterContainer.Controls.Add(this.toolStripContainer1);
            this.panelSplitterContainer.Name = "panelSplitterContainer";
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.ButtonDropDown;
            this.miniToolStrip.CanOverflow = false;
            resources.ApplyResources(this.miniToolStrip, "miniToolStrip");
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // contextEvents
            // 
            this.contextEvents.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextEventsDeleteSelectedEvent,
            this.contextEventsDeleteAllEvents,
            this.contextEventsSave});
            this.contextEvents.Name = "contextEvents";
            resources.ApplyResources(this.contextEvents, "contextEvents");
            // 
            // contextEventsDeleteSelectedEvent
            // 
            this.contextEventsDeleteSelectedEvent.Image = global::V264Player.Properties.Resources.delete_selected;
            this.contextEventsDeleteSelectedEvent.Name = "contextEventsDeleteSelectedEvent";
            resources.ApplyResources(this.contextEventsDeleteSelectedEvent, "contextEventsDeleteSelectedEvent");
            this.contextEventsDeleteSelectedEvent.Click += new System.EventHandler(this.toolStripButtonClearSelectedLiveEvents_Click);
            // 
            // contextEventsDeleteAllEvents
            // 
            this.contextEventsDeleteAllEvents.Image = global::V264Player.Properties.Resources.delete_all;
            this.contextEventsDeleteAllEvents.Name = "contextEventsDeleteAllEvents";
            resources.ApplyResources(this.contextEventsDeleteAllEvents, "contextEventsDeleteAllEvents");
            this.contextEventsDeleteAllEvents.Click += new System.EventHandler(this.toolStripButtonClearLiveEvents_Click);
            // 
            // contextEventsSave
            // 
            this.contextEventsSave.Image = global::V264Player.Properties.Resources.save;
            this.contextEventsSave.Name = "contextEventsSave";
            resources.ApplyResources(this.contextEventsSave, "contextEventsSave");
            this.contextEventsSave.Click += new System.EventHandler(this.toolStripButtonLiveEventSave_Click);
            // 
            // contextEventsMenu
            // 
            this.contextEventsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextEventsMenuLiveEvents,
            this.contextEventsMenuLiveEventsWithFilter,
            this.contextEventsMenuHistoricEvents});
            this.contextEventsMenu.Name = "contextEvents";
            resources.ApplyResources(this.contextEventsMenu, "contextEventsMenu");
            // 
            // contextEventsMenuLiveEvents
            // 
            this.contextEventsMenuLiveEvents.Image = global::V264Player.Properties.Resources.live_events_blue;
            this.contextEventsMenuLiveEvents.Name = "contextEventsMenuLiveEvents";
            resources.ApplyResources(this.contextEventsMenuLiveEvents, "contextEventsMenuLiveEvents");
            this.contextEventsMenuLiveEvents.Click += new System.EventHandler(this.contextEventsMenuLiveEvents_Click);
            // 
            // contextEventsMenuLiveEventsWithFilter
            // 
            this.contextEventsMenuLiveEventsWithFilter.Image = global::V264Player.Properties.Resources.live_events_blue_filter;
            this.contextEventsMenuLiveEventsWithFilter.Name = "contextEventsMenuLiveEventsWithFilter";
            resources.ApplyResources(this.contextEventsMenuLiveEventsWithFilter, "contextEventsMenuLiveEventsWithFilter");
            this.contextEventsMenuLiveEventsWithFilter.Click += new System.EventHandler(this.contextEventsMenuLiveEventsWithFilter_Click);
            // 
            // contextEventsMenuHistoricEvents
            // 
            this.contextEventsMenuHistoricEvents.Image = global::V264Player.Properties.Resources.historic_events_blue;
            this.contextEventsMenuHistoricEvents.Name = "contextEventsMenuHistoricEvents";
            resources.ApplyResources(this.contextEventsMenuHistoricEvents, "contextEventsMenuHistoricEvents");
            this.contextEventsMenuHistoricEvents.Click += new System.EventHandler(this.contextEventsMenuHistoricEvents_Click);
            // 
            // contextEventsStreamSelection
            // 
            this.contextEventsStreamSelection.Name = "contextEventsStreamSelection";
            this.contextEventsStreamSelection.ShowImageMargin = false;
            resources.ApplyResources(this.contextEventsStreamSelection, "contextEventsStreamSelection");
            // 
            // controlEventsTimelineUpperPannel
            // 
            this.controlEventsTimelineUpperPannel.BackColor = System.Drawing.SystemColors.InactiveBorder;
            resources.ApplyResources(this.controlEventsTimelineUpperPannel, "controlEventsTimelineUpperPannel");
            this.controlEventsTimelineUpperPannel.Name = "controlEventsTimelineUpperPannel";
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelSplitterContainer);
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "FormMain";
            this.Activated += new System.EventHandler(this.FormMain_Activated);
            this.Deactivate += new System.EventHandler(this.FormMain_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.ResizeBegin += new System.EventHandler(this.FormMain_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.FormMain_ResizeEnd);
            this.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.FormMain_QueryContinueDrag);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.splitContainerMultiViewEvents.Panel1.ResumeLayout(false);
            this.splitContainerMultiViewEvents.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMultiViewEvents)).EndInit();
            this.splitContainerMultiViewEvents.ResumeLayout(false);
            this.panelEventsListContainer.ResumeLayout(false);
            this.splitEventsContainer.Panel1.ResumeLayout(false);
            this.splitEventsContainer.Panel1.PerformLayout();
            this.splitEventsContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitEventsContainer)).EndInit();
            this.splitEventsContainer.ResumeLayout(false);
            this.controlEventsTimelineHeaderPannel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelQuickSearchEvents.ResumeLayout(false);
            this.panelQuickSearchEvents.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLiveEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLiveEvents)).EndInit();
            this.pannelEvents.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStreams.ResumeLayout(false);
            this.panelSortTreePannel.ResumeLayout(false);
            this.panelTreeSortName.ResumeLayout(false);
            this.panelTreeSortName.PerformLayout();
            this.panelQuickSearchContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelNormalWindowControls.ResumeLayout(false);
            this.panelNormalWindowControls.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.tabPTZ.ResumeLayout(false);
            this.panelPTZsubcontrolsContainer.ResumeLayout(false);
            this.panelPTZsubcontrolsContainer.PerformLayout();
            this.panelNewPresetsAndTours.ResumeLayout(false);
            this.panelNewPresetsAndTours.PerformLayout();
            this.panelOldPresetsAndTours.ResumeLayout(false);
            this.panelOldPresetsAndTours.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPresets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTour)).EndInit();
            this.panelPTZcontrolsContainer.ResumeLayout(false);
            this.panelCycle.ResumeLayout(false);
            this.panelCycle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericCycleDwell)).EndInit();
            this.tabPageAllRecordings.ResumeLayout(false);
            this.tabPageAllRecordings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVideoFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceVideoFiles)).EndInit();
            this.panelRecordingsControlsContainer.ResumeLayout(false);
            this.panelRecordingAdminControls.ResumeLayout(false);
            this.panelRecordingAdminControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewJpgFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceJpgFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGPSFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceGPSFiles)).EndInit();
            this.tabProfile.ResumeLayout(false);
            this.tabUsers.ResumeLayout(false);
            this.contextMenuUsers.ResumeLayout(false);
            this.tabPageProperties.ResumeLayout(false);
            this.tabPageProperties.PerformLayout();
            this.panelAdvPlaybackControls.ResumeLayout(false);
            this.panelCameraSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceEventHistory)).EndInit();
            this.panelSplitterContainer.ResumeLayout(false);
            this.contextEvents.ResumeLayout(false);
            this.contextEventsMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
