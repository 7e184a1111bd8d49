/*
 * Runs the options dialog. The caller fills the public properties (and calls SetAlertsSystem for
 * the alarms tab) before showing the form. FormOptions_Load copies those values into the controls,
 * clamping most numbers to each control's range, and buttonOK_Click copies them back and closes
 * with DialogResult.OK. Some edits take effect at once instead of waiting for OK or Cancel:
 * importing or deleting PGP keys replaces Keys and updates Cache, and alert tree actions save
 * through the shared AlertsSystem. The About tab and the window title are filled from the entry
 * assembly's attributes, the executing assembly's version and Globals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Org.BouncyCastle.Bcpg.OpenPgp;
using V264Player.Alerts;
using Debug = System.Diagnostics.Debug;
using V264Player.Properties;


namespace V264Player
{
    partial class FormOptions : Form
    {
        /// <summary>
        /// Stays null until SetAlertsSystem is called; LoadServersAndEncoderAlerts then returns at
        /// once and leaves the alarms tree empty.
        /// </summary>
        AlertsSystem _alertsSystem = null;
        /// <summary>
        /// Server whose encoders appear in the tree, matched ignoring case. It also becomes part of
        /// the backup and export file names.
        /// </summary>
        string _server = "";
        /// <summary>
        /// Encoder names that btnResetAllEvents_Click pushes back to the alerts system after a
        /// reset.
        /// </summary>
        List<string> _encodersInTree = new List<string>();

        public FormOptions()
        {
            // Only builds the controls; no property value is read here, so properties may be set
            // any time before the form is shown and Load fires.
            InitializeComponent();
        }

        /// <summary>
        /// Each of these is read once in FormOptions_Load and written back only in buttonOK_Click
        /// after its checks pass. On Cancel they keep the caller's values.
        /// </summary>
        public bool AutoLogin { get; set; }
        public bool SimplePTZ { get; set; }
        public string SaveLocation { get; set; }
        public bool SnapshotOverwrite { get; set; }
        public bool HighlightFileSizes { get; set; }
        /// <summary>
        /// Clamped to the small-size spinner's 10–90 range on load, so for example 5 shows as 10
        /// and 95 shows as 90.
        /// </summary>
        public int AverageFileSizeLowerPercentage { get; set; }
        /// <summary>
        /// Clamped to the medium-size spinner's 110–200 range on load; 250 shows as 200.
        /// </summary>
        public int AverageFileSizeUpperPercentage { get; set; }
        /// <summary>
        /// Shown as the back colour of the matching button and edited through colorDialog; OK reads
        /// the button colours back.
        /// </summary>
        public Color FileSizeSmallColor { get; set; }
        public Color FileSizeMediumColor { get; set; }
        public Color FileSizeLargeColor { get; set; }
        /// <summary>
        /// Name of an enMappingSystem value as produced by ToString. Null or empty means mapping is
        /// off, and OK writes null when the mapping box is unchecked or nothing is selected.
        /// </summary>
        public string MapSystem { get; set; }
        /// <summary>
        /// Written back trimmed of surrounding whitespace.
        /// </summary>
        public string MapServer { get; set; }

        public bool JoystickUse { get; set; }
        /// <summary>
        /// The dead-zone spinner sets no explicit limits, so NumericUpDown's default 0–100 range
        /// applies when this is clamped on load.
        /// </summary>
        public int JoystickDeadZonePercent { get; set; }
        /// <summary>
        /// Clamped to 10 and the spinner's default maximum of 100 on load.
        /// </summary>
        public int JoystickSpeedPercent { get; set; }
        /// <summary>
        /// Clamped to 100–10000 on load, so 50 shows as 100.
        /// </summary>
        public int JoystickInterval { get; set; }
        public bool JoystickReverseZoom { get; set; }

        /// <summary>
        /// When false, Load removes the encryption tab, although the key grid is still filled from
        /// Keys.
        /// </summary>
        public bool EncryptionServices { get; internal set; }
        /// <summary>
        /// Must be non-null before the form loads, because LoadDataGrid enumerates its key rings.
        /// Import and delete replace this bundle at once with the result of PgpHelper.Merge or
        /// PgpHelper.Remove.
        /// </summary>
        public PgpSecretKeyRingBundle Keys { get; set; }
        /// <summary>
        /// Receives each imported key ring with its protected passphrase, and loses each deleted
        /// ring, at the moment of the change rather than on OK.
        /// </summary>
        public Cache Cache { get; set; }
        public bool DecryptDownloadedFiles { get; set; }
        public bool DeleteEncryptedOnDecrypt { get; set; }
        public bool DeleteStitchedFiles { get; set; }

        public bool AlarmsHighlightVideoOnAlert { get; set; }
        public bool AlarmsLatchStreamNode { get; set; }


        /// <summary>
        /// The playback tab is removed on load, but its two combo boxes are still filled and read,
        /// so these values still round-trip through OK.
        /// </summary>
        public enPlaybackJumpPeriod PlaybackJumpBackPeriod { get; set; }
        public enPlaybackJumpPeriod PlaybackJumpForwardPeriod { get; set; }
        public bool RememberOpenedStreams { get; set; }
        /// <summary>
        /// Assigned straight to the spinner without clamping, so the caller must supply 1–2000.
        /// NumericUpDown.Value throws for anything outside its range.
        /// </summary>
        public int InitialLatencyWarning { get; set; }
        /// <summary>
        /// Same precondition as above, with a range of 5–10000.
        /// </summary>
        public int MajorLatencyWarning { get; set; }
        public bool DarkTheme { get; set; }
        /// <summary>
        /// Clamped to 5–60 by GetValidRangeForSoftwareDecodeFPS.
        /// </summary>
        public int SoftwareDecodeFPS { get; set; }
        /// <summary>
        /// Must be called before the form is shown for the alarms tab to fill. The list is kept by
        /// reference, not copied.
        /// </summary>
        public void SetAlertsSystem(AlertsSystem alertsSystem, string server, List<string> encodersInTree)
        {
            _alertsSystem = alertsSystem;
            _server = server;
            _encodersInTree = encodersInTree;
        }

        /// <summary>
        /// Fills every tab from the properties. Each combo gets its items before a SelectedIndex is
        /// set, because the index only has meaning once the list holds them.
        /// </summary>
        private void FormOptions_Load(object sender, EventArgs e)
        {
            //Remove playback tab
            tabOptions.TabPages.Remove(tabPlayback);

            this.Icon = Branding.Resources.app;
            
            // Stops the grid from adding a column per DataItem property. Only the four designer
            // columns show, bound through their DataPropertyName to UserId, ValidFrom, ValidTo and
            // KeyId.
            this.dataGridView1.AutoGenerateColumns = false;
            LoadDataGrid();
            checkBoxSimplePTZ.Checked = SimplePTZ;
            checkBoxAutoLogin.Checked = AutoLogin;

            //populate mapping options
            cmbSelectedMapSystem.Items.Add(new MappingSystem(enMappingSystem.onemap));
            cmbSelectedMapSystem.Items.Add(new MappingSystem(enMappingSystem.openstreetmap));
            // No stored system leaves mapping unchecked and preselects index 1, the openstreetmap
            // item added second.
            if ((MapSystem == null) || (MapSystem == ""))
            {
                checkBoxEnableMapping.Checked = false;
                cmbSelectedMapSystem.SelectedIndex = 1; // open street map closest to what's needed in a local council
            }
            else
            {
                // Matches the stored string against each item's enum name, comparing
                // case-sensitively. With no match nothing is selected and the box stays unchecked,
                // so OK later writes MapSystem as null.
                int foundIndex = -1;
                for (int i = 0; i < cmbSelectedMapSystem.Items.Count; i++)
                {
                    //selected map system
                    if (((MappingSystem)cmbSelectedMapSystem.Items[i]).System.ToString() == MapSystem)
                    {
                        foundIndex = i;
                        break;
                    }
                }
                if (foundIndex != -1)
                {
                    checkBoxEnableMapping.Checked = true;
                    cmbSelectedMapSystem.SelectedIndex = foundIndex;
                }
            }
            textBoxMappingServer.Text = MapServer;
            

            //populate playback jump back options
            cmbJumpBackPeriod.Items.Add(new PlaybackJumpPeriod(enPlaybackJumpPeriod.iFrame));
            cmbJumpBackPeriod.Items.Add(new PlaybackJumpPeriod(enPlaybackJumpPeriod.fiveSeconds));
            cmbJumpBackPeriod.Items.Add(new PlaybackJumpPeriod(enPlaybackJumpPeriod.tenSeconds));
            cmbJumpBackPeriod.Items.Add(new PlaybackJumpPeriod(enPlaybackJumpPeriod.thirtySeconds));
            // Index 2 (tenSeconds) is the fallback kept when the loop below finds no item equal to
            // PlaybackJumpBackPeriod.
            cmbJumpBackPeriod.SelectedIndex = 2;
            for (int i = 0; i < cmbJumpBackPeriod.Items.Count; i++)
            {
                if (((PlaybackJumpPeriod)cmbJumpBackPeriod.Items[i]).JumpPeriod == this.PlaybackJumpBackPeriod)
                {
                    cmbJumpBackPeriod.SelectedIndex = i;
                    break;
                }
            }

            //populate playback jump forward options
            cmbJumpForwardPeriod.Items.Add(new PlaybackJumpPeriod(enPlaybackJumpPeriod.iFrame));
            cmbJumpForwardPeriod.Items.Add(new PlaybackJumpPeriod(enPlaybackJumpPeriod.fiveSeconds));
            cmbJumpForwardPeriod.Items.Add(new PlaybackJumpPeriod(enPlaybackJumpPeriod.tenSeconds));
            cmbJumpForwardPeriod.Items.Add(new PlaybackJumpPeriod(enPlaybackJumpPeriod.thirtySeconds));
            // Index 3 (thirtySeconds) is the fallback for the forward period when no item matches.
            cmbJumpForwardPeriod.SelectedIndex = 3;
            for (int i = 0; i < cmbJumpForwardPeriod.Items.Count; i++)
            {
                if (((PlaybackJumpPeriod)cmbJumpForwardPeriod.Items[i]).JumpPeriod == this.PlaybackJumpForwardPeriod)
                {
                    cmbJumpForwardPeriod.SelectedIndex = i;
                    break;
                }
            }


            //remove encryption keys option if feature is off
            if (!this.EncryptionServices)
                tabOptions.TabPages.Remove(tabEncryption);

            textBoxSaveFolder.Text = SaveLocation;
            checkBoxSnapshotOverwrite.Checked = SnapshotOverwrite;
            checkBoxHighlightFileSizes.Checked = HighlightFileSizes;
            // Clamps into the spinner's range so that setting Value cannot throw. For 95 the steps
            // give Max(95, 10) = 95, then Min(90, 95) = 90.
            numericHighlightFileSizesS.Value = Math.Min(this.numericHighlightFileSizesS.Maximum, Math.Max(AverageFileSizeLowerPercentage, this.numericHighlightFileSizesS.Minimum));
            numericHighlightFileSizesM.Value = Math.Min(this.numericHighlightFileSizesM.Maximum, Math.Max(AverageFileSizeUpperPercentage, this.numericHighlightFileSizesM.Minimum));
            buttonHighlightFileSizesS.BackColor = FileSizeSmallColor;
            buttonHighlightFileSizesM.BackColor = FileSizeMediumColor;
            buttonHighlightFileSizesL.BackColor = FileSizeLargeColor;
            checkBoxUseJoystick.Checked = JoystickUse;
            // Same clamp written with Max outside; for a dead zone of 150 the steps give Min(100,
            // 150) = 100, then Max(0, 100) = 100.
            numericDeadZone.Value = Math.Max(numericDeadZone.Minimum, Math.Min(numericDeadZone.Maximum, JoystickDeadZonePercent));
            numericMaxSpeed.Value = Math.Max(numericMaxSpeed.Minimum, Math.Min(numericMaxSpeed.Maximum, JoystickSpeedPercent));
            numericJoystickInterval.Value = Math.Max(numericJoystickInterval.Minimum, Math.Min(numericJoystickInterval.Maximum, JoystickInterval));
            checkBoxReversZoom.Checked = JoystickReverseZoom;

            checkBoxDecryptFiles.Checked = DecryptDownloadedFiles;
            checkBoxDeleteEncryptedOnDecrypt.Checked = DeleteEncryptedOnDecrypt;
            checkBoxDeleteStitchedFiles.Checked = DeleteStitchedFiles;
            chkAlarmsFlashBorderOnAlert.Checked = AlarmsHighlightVideoOnAlert;
            chkAlarmsLatchStreamNode.Checked = AlarmsLatchStreamNode;
            checkBoxRememberOpenedStreams.Checked = RememberOpenedStreams;
            // Unlike the spinners above, this and the next line are not clamped.
            numericUpDownInitialLatencyWarning.Value = InitialLatencyWarning;
            numericUpDownMajorLatencyWarning.Value = MajorLatencyWarning;
            chkDarkTheme.Checked = DarkTheme;
            numericSoftwareDecodeFPS.Value = GetValidRangeForSoftwareDecodeFPS( SoftwareDecodeFPS);
            // The timeline options control edits this object, and OK reads the control's
            // EventSettings back.
            controlEventsTimelineOptions.EventSettings = this.EventSettings;
            chkShowDebugInfo.Checked = UseDebugInfo;

            // Runs last, after all controls hold their values. SetupAboutTab also replaces the
            // window title.
            LoadServersAndEncoderAlerts();
            SetupAboutTab();
        }

        /// <summary>
        /// Keeps a stored rate inside the spinner's 5–60 range: 3 returns 5, 75 returns 60, and 15
        /// is returned unchanged.
        /// </summary>
        private int GetValidRangeForSoftwareDecodeFPS(int fps)
        {
            if (fps < numericSoftwareDecodeFPS.Minimum) return (int)this.numericSoftwareDecodeFPS.Minimum;
            if (fps > numericSoftwareDecodeFPS.Maximum) return (int)this.numericSoftwareDecodeFPS.Maximum;
            return fps;
        }


        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Changes to Keys, Cache and the alert settings made while the dialog was open are not
            // undone here.
            this.DialogResult = DialogResult.Cancel;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The small threshold must be strictly below the medium one. Otherwise the method
            // shows an error, focuses the medium spinner and leaves the dialog open with no
            // property changed.
            if (numericHighlightFileSizesS.Value >= numericHighlightFileSizesM.Value)
            {
                MyMessageBoxForm.Show(this, Resources.SmallFileSizeValue, Resources.Invalid_input, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                numericHighlightFileSizesM.Focus();
                return;
            }

            // From here to the theme check the properties are overwritten in order. If the theme
            // question below is answered No, these stay updated while the dialog remains open.
            SimplePTZ = checkBoxSimplePTZ.Checked;
            AutoLogin = checkBoxAutoLogin.Checked;
            SaveLocation = textBoxSaveFolder.Text;
            SnapshotOverwrite = checkBoxSnapshotOverwrite.Checked;
            HighlightFileSizes = checkBoxHighlightFileSizes.Checked;
            AverageFileSizeLowerPercentage = (int)numericHighlightFileSizesS.Value;
            AverageFileSizeUpperPercentage = (int)numericHighlightFileSizesM.Value;
            FileSizeSmallColor = buttonHighlightFileSizesS.BackColor;
            FileSizeMediumColor = buttonHighlightFileSizesM.BackColor;
            FileSizeLargeColor = buttonHighlightFileSizesL.BackColor;
            JoystickUse = checkBoxUseJoystick.Checked;
            JoystickDeadZonePercent = (int)numericDeadZone.Value;
            JoystickSpeedPercent = (int)numericMaxSpeed.Value;
            JoystickInterval = (int)numericJoystickInterval.Value;
            JoystickReverseZoom = checkBoxReversZoom.Checked;

            //mapping
            MappingSystem mappingSystem=null;
            // Gives null when mapping is unchecked or nothing is selected, and otherwise the
            // selected system's enum name. This is the form FormOptions_Load matches against.
            MapSystem = checkBoxEnableMapping.Checked ? ((mappingSystem = cmbSelectedMapSystem.SelectedItem as MappingSystem) != null ? mappingSystem.System.ToString() : null) : null;
            MapServer = textBoxMappingServer.Text.Trim();

            DecryptDownloadedFiles = checkBoxDecryptFiles.Checked;
            DeleteEncryptedOnDecrypt = checkBoxDeleteEncryptedOnDecrypt.Checked;
            DeleteStitchedFiles = checkBoxDeleteStitchedFiles.Checked;
            AlarmsHighlightVideoOnAlert = chkAlarmsFlashBorderOnAlert.Checked;
            AlarmsLatchStreamNode = chkAlarmsLatchStreamNode.Checked;


            // Safe to dereference because Load always sets a SelectedIndex on both jump combos.
            this.PlaybackJumpBackPeriod = (this.cmbJumpBackPeriod.SelectedItem as PlaybackJumpPeriod).JumpPeriod;
            this.PlaybackJumpForwardPeriod = (this.cmbJumpForwardPeriod.SelectedItem as PlaybackJumpPeriod).JumpPeriod;
            this.RememberOpenedStreams = checkBoxRememberOpenedStreams.Checked;
            this.InitialLatencyWarning = (int)numericUpDownInitialLatencyWarning.Value;
            this.MajorLatencyWarning = (int)numericUpDownMajorLatencyWarning.Value;
            // Asks for confirmation only when the theme actually changes. Declining returns before
            // DarkTheme and the later fields are written and before DialogResult is set.
            if (this.DarkTheme != this.chkDarkTheme.Checked)
            {
                if(MyMessageBoxForm.Show(this, Resources.Updating_Theme + Environment.NewLine + Resources.Continue_question, 
                    Resources.Theme_Change,
                    MessageBoxButtons.YesNo,MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }

            this.DarkTheme = this.chkDarkTheme.Checked;
            this.SoftwareDecodeFPS = (int)numericSoftwareDecodeFPS.Value;
            this.EventSettings = controlEventsTimelineOptions.EventSettings;
            this.UseDebugInfo = chkShowDebugInfo.Checked;
            // Setting DialogResult on a modal form closes it, so the caller sees OK only after
            // every field has been written.
            DialogResult = DialogResult.OK;
        }

        private void buttonBrowseSaveFolder_Click(object sender, EventArgs e)
        {
            // The save folder box is read-only, so this picker is the only way to change it.
            ShowFolderBrowser(this.textBoxSaveFolder);
        }

        /// <summary>
        /// Keeps prompting until the user picks a folder that passes HaveWriteAccessToFolder or
        /// cancels. Each round starts the dialog at the textbox's current path when there is one.
        /// </summary>
        void ShowFolderBrowser(TextBox textbox)
        {
            bool promptagain = true;
            while (promptagain)
            {
                if (!string.IsNullOrEmpty(textbox.Text))
                {
                    folderBrowserDialog.SelectedPath = textbox.Text;
                }
                // A new top-most Form owns the dialog so that it opens in front of other windows.
                if (folderBrowserDialog.ShowDialog(new Form() { TopMost = true }) == DialogResult.OK)
                {
                    if (HaveWriteAccessToFolder(folderBrowserDialog.SelectedPath))
                    {
                        textbox.Text = folderBrowserDialog.SelectedPath;
                        promptagain = false;
                    }
                    else
                    {
                        // After the error the loop runs again and reopens the picker.
                        MyMessageBoxForm.Show(this, Resources.YouDoNotHaveWriteAccess, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    promptagain = false;
                }
            }
        }

        /// <summary>
        /// Tests write access by actually creating a file in the folder. Any exception, such as a
        /// missing folder or denied access, gives false. The finally block removes the probe file
        /// whether the test passed or not and ignores failures to delete it.
        /// </summary>
        bool HaveWriteAccessToFolder(string folderPath)
        {
            string tempFilePath = null;

            try
            {
                // A GUID name, such as "<guid>.tmp" in the chosen folder, keeps the probe from
                // colliding with an existing file.
                tempFilePath = Path.Combine(folderPath, string.Format("{0}.tmp", Guid.NewGuid()));
                using (File.Create(tempFilePath))
                {
                    //can create a file
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (tempFilePath != null && File.Exists(tempFilePath))
                {
                    try
                    {
                        File.Delete(tempFilePath);
                    }
                    catch
                    {
                        //ignore
                    }
                }
            }
        }


        private void checkBoxHighlightFileSizes_CheckedChanged(object sender, EventArgs e)
        {
            // One chained assignment gives the ten size-highlight controls the checkbox's state.
            labelHighlighFileSizesS.Enabled = labelHighlighFileSizesM.Enabled = labelHighlighFileSizesL.Enabled =
            buttonHighlightFileSizesS.Enabled = buttonHighlightFileSizesM.Enabled = buttonHighlightFileSizesL.Enabled =
            numericHighlightFileSizesS.Enabled = numericHighlightFileSizesM.Enabled = 
            labelHighlighFileSizesSKB.Enabled = labelHighlighFileSizesMKB.Enabled =
            checkBoxHighlightFileSizes.Checked;
        }

        /// <summary>
        /// Shared by the small, medium and large colour buttons; sender tells which one was
        /// clicked. The dialog opens on that button's current colour, and Cancel leaves it
        /// unchanged.
        /// </summary>
        private void buttonHighlightFileSizes_Click(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                colorDialog.Color = button.BackColor;
                if (colorDialog.ShowDialog(new Form() { TopMost = true }) == DialogResult.OK)
                    button.BackColor = colorDialog.Color;
            }
        }

        private void checkBoxUseJoystick_CheckedChanged(object sender, EventArgs e)
        {
            // The joystick settings are editable only while joystick use is checked.
            labelInterval.Enabled = numericJoystickInterval.Enabled = labelMaxSpeed.Enabled = numericMaxSpeed.Enabled =
                labelDeadZone.Enabled = numericDeadZone.Enabled = checkBoxReversZoom.Enabled = checkBoxUseJoystick.Checked;
        }

        #region Encryption
        private void btnImportKeys_Click(object sender, EventArgs e)
        {
            // The dialog is disposed by the using block once the file name has been passed to
            // ImportKeys.
            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.CheckFileExists = true;
                openFileDialog.CheckPathExists = true;
                openFileDialog.Filter = Resources.KeyFilesFilter;
                if (openFileDialog.ShowDialog(new Form() { TopMost = true }) != DialogResult.OK)
                    return;

                ImportKeys(openFileDialog.FileName);
            }
        }

        private void btnDeleteSelected_Click(object sender, EventArgs e)
        {
            // Nothing is selected when the grid is empty, so the handler ends before asking.
            int rowCount = this.dataGridView1.SelectedRows.Count;
            if (rowCount == 0)
                return;
            // YesNoCancel with Button3 as default means pressing Enter cancels. The format gets a
            // plural suffix only when more than one row is selected.
            if (System.Windows.Forms.DialogResult.Yes != MyMessageBoxForm.Show(this,
                string.Format(Resources.AreYouSureYouWantToDeleteSelectedPGPKey_FormatString, rowCount > 1 ? Resources.MultiplesForKeys : string.Empty),
                string.Empty, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3))
                return;

            // Only Keys and Cache change inside the loop, and the grid is rebuilt after it, so the
            // selected rows are not disturbed while being enumerated.
            foreach (DataGridViewRow dataGridViewRow in this.dataGridView1.SelectedRows)
            {
                // Rows whose bound item has no key ring are skipped rather than failing the batch.
                var item = dataGridViewRow.DataBoundItem as DataItem;
                var keyRing = item == null ? null : item.PgpSecretKeyRing;
                if (keyRing == null)
                    continue;
                Keys = PgpHelper.Remove(Keys, keyRing);
                this.Cache.Remove(keyRing);
            }

            // Rebuilding the source refreshes the grid from the updated Keys.
            LoadDataGrid();
        }

        /// <summary>
        /// Imports all secret key rings from a file as one batch. It rejects an empty file, and it
        /// rejects the whole file if any key is already in Keys, naming the first clash. It then
        /// needs a valid passphrase for every ring before anything is merged, so cancelling at any
        /// ring imports nothing. Any exception is reported in a message box rather than passed to
        /// the caller.
        /// </summary>
        void ImportKeys(string filename)
        {
            try
            {
                // Loading happens inside the try, so an unreadable or malformed file ends up in
                // the catch below.
                var bundle = PgpHelper.Load(filename);
                if (bundle.Count <= 0)
                {
                    MyMessageBoxForm.Show(this, Resources.File_contains_no_PGP_secret_key, Resources.File_contains_no_PGP_secret_key, 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                //check for existing keys
                string existingKeyUserId;
                if(!PgpHelper.CheckAllNewKeys(Keys,bundle,out existingKeyUserId))
                {
                    MyMessageBoxForm.Show(this, string.Format(Resources.KeyAlreadyExists_FormatString, existingKeyUserId), "Key", 
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                

                //prompt for passphrase
                var keyPassphraseList = new List<KeyValuePair<PgpSecretKeyRing, string>>();
                foreach (PgpSecretKeyRing keyRing in bundle.GetKeyRings())
                {
                    string passphrase;
                    // A null from the prompt means the user cancelled. A wrong passphrase shows an
                    // error and asks again for the same ring.
                    while ((passphrase = PromptForPassPhrase(keyRing)) != null)
                    {
                        if (!PgpHelper.ValidatePassphrase(keyRing, passphrase))
                        {
                            MyMessageBoxForm.Show(this, Resources.Incorrect_passphrase, Resources.Incorrect_passphrase, 
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            continue;
                        }

                        //mark as validated, move to next key
                        keyPassphraseList.Add(new KeyValuePair<PgpSecretKeyRing, string>(keyRing, ProtectedDataHelper.Protect(passphrase)));
                        break;
                    }

                    //passphrase is null if user clicks cancel
                    if (passphrase == null)
                        return;
                }

                // Reaching here means every ring was validated, so the list has one entry per ring
                // and Merge adds exactly the prompted rings.
                if (keyPassphraseList.Count > 0)
                {
                    Keys = PgpHelper.Merge(Keys, bundle);
                    foreach (var keyPassphrase in keyPassphraseList)
                    {
                        this.Cache.Add(keyPassphrase.Key, keyPassphrase.Value);
                    }
                    LoadDataGrid();
                }
            }
            catch (Exception ex)
            {
                MyMessageBoxForm.Show(this, ex.Message, "Error", 
                   MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }


        /// <summary>
        /// Builds the unlock prompt from the ring's master key: its first user id if it has one,
        /// bit strength and algorithm, creation date as yyyy-MM-dd, and key id in hex (255 prints
        /// as FF). Returns the typed text on OK, or null on any other result.
        /// </summary>
        string PromptForPassPhrase(PgpSecretKeyRing secretKeyRing)
        {
            //get the user name
            string userId = null;

            var masterKey = PgpHelper.GetMasterKey(secretKeyRing);
            foreach (string s in masterKey.UserIds)
            {
                userId = s;
                break;
            }

            var message = new System.Text.StringBuilder(Resources.PleaseEnterPassPhraseToUnlock);
            if (userId != null)
                message.AppendFormat("\n\n\"{0}\"", userId);

            message.AppendFormat("\n\n" + Resources.BitKey_formatString, masterKey.PublicKey.BitStrength, PgpHelper.GetPublicKeyAlgorithmTagString(masterKey.PublicKey.Algorithm));
            message.AppendFormat("\n" + Resources.createdMainkeyid_formatString, masterKey.PublicKey.CreationTime.ToString("yyyy-MM-dd"), masterKey.KeyId.ToString("X"));

            using (var f = new FormInputBox(message.ToString()))
            {
                f.TopMost = true;
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    return f.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a new BindingList from the current Keys each time instead of editing rows, so the
        /// grid always mirrors the bundle after an import or delete.
        /// </summary>
        void LoadDataGrid()
        {
            var list = new BindingList<DataItem>();
            foreach (PgpSecretKeyRing secretKeyRing in Keys.GetKeyRings())
            {
                list.Add(new DataItem(secretKeyRing));
            }
            this.dataGridView1.DataSource = list;
        }
        #endregion Encryption

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Keeps delete disabled while no row is selected, which also covers the empty grid
            // after a reload.
            btnDeleteSelected.Enabled = this.dataGridView1.SelectedRows.Count > 0;
        }

        private void checkBoxDecryptFiles_CheckedChanged(object sender, EventArgs e)
        {
            // Deleting encrypted files only applies when decryption is on, so its option follows
            // the decrypt checkbox.
            this.checkBoxDeleteEncryptedOnDecrypt.Enabled = this.checkBoxDecryptFiles.Checked;
        }

        private void btnResetAllEvents_Click(object sender, EventArgs e)
        {
            // Confirmation is asked only when the tree has nodes; with an empty tree the reset
            // goes ahead without a question.
            if (treeviewAlerts_ServersEncoders.Nodes.Count > 0
                        && MyMessageBoxForm.Show(this, Resources.AreYouSureYouWantToResetAllAlerts, Resources.Reset_Media,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                        != DialogResult.Yes)
            {
                return;
            }


            //backup first
            string saveLocation = Program.LocalSettings.SaveLocation;
            // For a server named cam1 the backup file is backup_cam1.alertconfig in the local save
            // location. It is written before the reset so the old settings can be restored.
            string localAlertConfigFileName = string.Format("{0}_{1}.alertconfig", "backup", this._server);
            string fullpath = Path.Combine(saveLocation, localAlertConfigFileName);

            this._alertsSystem.ExportServerTo(fullpath, _server);

            //now reset
            _alertsSystem.ResetAllEvents(_server);

            //save to each encoder object
            foreach (string encoder in _encodersInTree)
            {
                // Each listed encoder's reset settings are read back and pushed to the server,
                // then saved locally and the tree is rebuilt.
                var encAlert = _alertsSystem.GetEncoder(_server, encoder);
                _alertsSystem.UpdateEncoder(_server, encAlert);
            }

            //save on local computer
            _alertsSystem.SaveUsersConfiguration();

            //refresh the tree
            LoadServersAndEncoderAlerts();
        }

        /// <summary>
        /// Clears all servers' alert settings in memory only; this handler does not call
        /// SaveUsersConfiguration.
        /// </summary>
        private void btnAlarmsDeleteAllSettings_Click(object sender, EventArgs e)
        {
            if (MyMessageBoxForm.Show(this, Resources.AreYouSureYouWantToDeleteAllSettingsOnAllServers, Resources.Delete_Alarms,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                        != DialogResult.Yes)
            {
                return;
            }

            //clear in memory
            _alertsSystem.DeleteAllServers();

            //refresh the tree
            LoadServersAndEncoderAlerts();
        }

        /// <summary>
        /// Confirmation comes after a file is chosen, so cancelling the file dialog never asks.
        /// </summary>
        private void btnAlarmsImportUserSettings_Click(object sender, EventArgs e)
        {
            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = Resources.AlertsConfigurationFilter;
                if (openFileDialog.ShowDialog(new Form() { TopMost = true }) != DialogResult.OK)
                    return;

                if (MyMessageBoxForm.Show(this, Resources.AreYouSureYouWantToImportAllAlarmSettings, Resources.Delete_Alarms,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                            != DialogResult.Yes)
                {
                    return;
                }

                _alertsSystem.ImportFrom(openFileDialog.FileName);

                //refresh the tree
                LoadServersAndEncoderAlerts();
            }
        }

        /// <summary>
        /// Writes this server's settings to the save location under a name made from the current
        /// date as yyyyMMdd, an underscore, the server name and .alertconfig.
        /// </summary>
        private void btnAlarmsExportUserSettings_Click(object sender, EventArgs e)
        {
            //export this server's settings
            string saveLocation = Program.LocalSettings.SaveLocation;
            DateTime now = DateTime.Now;
            string localAlertConfigFileName = string.Format("{0}_{1}.alertconfig", now.ToString("yyyyMMdd"), _server);
            string fullpath = Path.Combine(saveLocation, localAlertConfigFileName);

            this._alertsSystem.ExportServerTo(fullpath, _server);
            MessageBox.Show("Exported", "Alerts", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        /// Rebuilds the tree with only the server whose name matches _server, ignoring case. That
        /// server object goes into the tree's Tag, and each of its encoders becomes a root node
        /// tagged with its settings. Encoders with at least one enabled alert get a bold font, then
        /// the nodes are sorted and expanded.
        /// </summary>
        void LoadServersAndEncoderAlerts()
        {
            if (this._alertsSystem == null)
                return;

            try
            {
                // BeginUpdate pairs with EndUpdate in the finally block, so even the early return
                // for a null server list leaves the tree redrawing.
                treeviewAlerts_ServersEncoders.BeginUpdate();
                treeviewAlerts_ServersEncoders.Nodes.Clear();

                List<StreamingServerEncoderAlerts> streamingServers = _alertsSystem.GetAllStreamingServers();
                if (streamingServers == null)
                    return;

                // One bold font is created per rebuild and shared by every highlighted node.
                Font boldFont = new Font(treeviewAlerts_ServersEncoders.Font.Name, treeviewAlerts_ServersEncoders.Font.Size, FontStyle.Bold);

                foreach (StreamingServerEncoderAlerts streamingServer in streamingServers)
                {
                    // ToLower on both sides gives a case-insensitive match, so "Cam1" and "cam1"
                    // select the same server.
                    if(streamingServer.Name.ToLower() != _server.ToLower() )
                        continue;


                    treeviewAlerts_ServersEncoders.Tag = streamingServer;

                    foreach (var encoder in streamingServer.EncoderList)
                    {
                        //add to tree
                        bool nodeHasConfigs = false;
                        TreeNode encoderNode = new TreeNode(encoder.DisplayName);
                        encoderNode.Tag = encoder;

                        foreach (var alert in encoder.Settings)
                        {
                            if (alert.Enabled)
                            {
                                nodeHasConfigs = true;
                                break;
                            }

                        }

                        //make it visible if it has something set
                        if (nodeHasConfigs)
                        {
                            encoderNode.NodeFont = boldFont;
                            // TreeView sizes node labels by the tree's own font, so the added
                            // spaces widen the label and keep the bold text from being clipped.
                            encoderNode.Text += "              ";
                        }


                        treeviewAlerts_ServersEncoders.Nodes.Add(encoderNode);


                    }


                }
                // Sort orders the nodes alphabetically by their text, padding included.
                treeviewAlerts_ServersEncoders.Sort();

                treeviewAlerts_ServersEncoders.ExpandAll();
            }
            finally
            {
                treeviewAlerts_ServersEncoders.EndUpdate();
            }
        }

        /// <summary>
        /// Opens the editor for the encoder under the selected node. The node may be an encoder
        /// node or an alert node whose parent is one. Saving updates the encoder, saves the
        /// configuration and rebuilds the tree; any other result reloads the saved configuration.
        /// </summary>
        private void treeviewAlerts_ServersEncoders_DoubleClick(object sender, EventArgs e)
        {
            //can only run for child nodes
            TreeNode node = treeviewAlerts_ServersEncoders.SelectedNode;
            if (node == null)
                return;

            // The Tag is null when no matching server was found, and casting null gives null, so
            // the check below handles it.
            StreamingServerEncoderAlerts server = (StreamingServerEncoderAlerts)treeviewAlerts_ServersEncoders.Tag;
            if (server == null)
                return;

            EncoderAlertSettings encoderAlerts = node.Tag as EncoderAlertSettings;
            if (encoderAlerts == null)
            {
                if (node.Tag as AlertSetting != null && node.Parent != null)
                {
                    encoderAlerts = node.Parent.Tag as EncoderAlertSettings;
                    if (encoderAlerts == null)
                        return;
                }
                else
                {
                    return;
                }
            }

            //got it.  run the settings form.
            FormAlertsEncoder frm = new FormAlertsEncoder(encoderAlerts) { Owner = this, TopMost = true };
            if (frm.ShowDialog() == DialogResult.OK)
            {
                //user hit save.  reload the list
                _alertsSystem.UpdateEncoder(server.Name, encoderAlerts);
                // Saved straight away, so the change stays even if the options dialog is later
                // cancelled.
                _alertsSystem.SaveUsersConfiguration();
                LoadServersAndEncoderAlerts();

            }
            else
            {
                _alertsSystem.LoadUsersConfiguration();
            }
        }

        private void checkBoxEnableMapping_CheckedChanged(object sender, EventArgs e)
        {
            // The server box and its labels are enabled only for openstreetmap with mapping on;
            // the same test runs when the selection changes below.
            cmbSelectedMapSystem.Enabled = checkBoxEnableMapping.Checked;
            labelMappingServer.Enabled = textBoxMappingServer.Enabled = labelMappingBlankServer.Enabled = checkBoxEnableMapping.Checked &&
                (cmbSelectedMapSystem.SelectedItem as MappingSystem) != null &&
                (cmbSelectedMapSystem.SelectedItem as MappingSystem).System == enMappingSystem.openstreetmap;
        }

        private void cmbSelectedMapSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            labelMappingServer.Enabled = textBoxMappingServer.Enabled = labelMappingBlankServer.Enabled = checkBoxEnableMapping.Checked &&
                (cmbSelectedMapSystem.SelectedItem as MappingSystem) != null &&
                (cmbSelectedMapSystem.SelectedItem as MappingSystem).System == enMappingSystem.openstreetmap;
        }

        private void btnAlarmsImportAndMerge_Click(object sender, EventArgs e)
        {
            // The file dialog starts in the same save location that the export and backup handlers
            // write to.
            string initialDir = Program.LocalSettings.SaveLocation;

            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.InitialDirectory = initialDir;
                openFileDialog.Filter = Resources.AlertsConfigurationFilter;
                if (openFileDialog.ShowDialog(new Form() { TopMost = true }) != DialogResult.OK)
                    return;

                // Unlike the import handler above, merging asks for no confirmation once a file is
                // chosen.
                this._alertsSystem.ImportFromAndMerge(openFileDialog.FileName);


                //refresh the tree
                LoadServersAndEncoderAlerts();

            }
        }

        public Image BrandingCompanyImage
        {
            get; set;
        }
        public string BrandingCompanyName
        {
            get; set;
        }



        
        private void SetupAboutTab()
        {
            // Skipped in the designer, where the assembly and Globals values are not meaningful.
            if (DesignMode)
                return;
            this.Text = string.Format("{0} {1}", Resources.About, AssemblyTitle);
            labelCopyright.Text = AssemblyCopyright;
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string strVersion = string.Format("v{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
            txtViewer.Text = string.Format("{0} {1}", AssemblyTitle, strVersion);

            // Appends to the label's designer text, so running this twice would add the version
            // twice; Load calls it once.
            txtStreamingServerVersion.Text += string.Format(" v{0}", Globals.ServerVersion.ToString());
            // The expiry date is shown only when it is neither DateTime.MinValue nor
            // DateTime.MaxValue, compared by their short date strings.
            if ((Globals.LicenceExpireDate.ToShortDateString() != DateTime.MinValue.ToShortDateString()) && (Globals.LicenceExpireDate.ToShortDateString() != DateTime.MaxValue.ToShortDateString()))
            {

                txtStreamingServerVersion.Text += string.Format("   -   {0}: {1}", Resources.Server_Licence_Expires, Globals.LicenceExpireDate.ToShortDateString());
            }
        }

        #region Assembly Attribute Accessors
        #region EntryAssembly
        /// <summary>
        /// Cached after the first call to Assembly.GetEntryAssembly, which returns null when there
        /// is no managed entry point.
        /// </summary>
        static Assembly _entryAssembly = null;
        private static Assembly EntryAssembly
        {
            get
            {
                if (_entryAssembly != null)
                    return _entryAssembly;

                return _entryAssembly = Assembly.GetEntryAssembly();
            }
        }
        #endregion

        /// <summary>
        /// Returns the first non-inherited attribute of the given type, or null when the assembly
        /// is null or has none.
        /// </summary>
        System.Attribute GetCustomAttribute(Assembly assembly, Type customAttributeType)
        {
            var attributes = assembly == null ? null : assembly.GetCustomAttributes(customAttributeType, false);
            return attributes == null || attributes.Length == 0 ? null : attributes[0] as Attribute;
        }



        #region AssemblyTitle
        string _assemblyTitle = null;

        /// <summary>
        /// Uses the title attribute and falls back to the entry assembly's file name without
        /// extension.
        /// </summary>
        string AssemblyTitle
        {
            get
            {
                if(_assemblyTitle == null)
                {
                    _assemblyTitle = (GetCustomAttribute(EntryAssembly, typeof(AssemblyTitleAttribute)) as AssemblyTitleAttribute)?.Title;
                    if (_assemblyTitle == null)
                    {
                        _assemblyTitle = Path.GetFileNameWithoutExtension(EntryAssembly.CodeBase);
                    }
                }

                return _assemblyTitle;
            }
        }
        #endregion

        #region Product
        string _assemblyProduct = null;

        /// <summary>
        /// The cache only works for non-null results, so an assembly without a product attribute is
        /// queried on every read.
        /// </summary>
        public string AssemblyProduct
        {
            get
            {
                if (_assemblyProduct == null)
                {
                    _assemblyProduct = (GetCustomAttribute(EntryAssembly, typeof(AssemblyProductAttribute)) as AssemblyProductAttribute)?.Product;
                }

                return _assemblyProduct;
            }
        }
        #endregion



        #region Version
        string _assemblyVersion = null;

        public string AssemblyVersion
        {
            get
            {
                if(_assemblyVersion == null)
                {
                    // The null-conditional chain gives null when there is no entry assembly or no
                    // version.
                    _assemblyVersion = EntryAssembly?.GetName()?.Version?.ToString();
                }

                return _assemblyVersion;
            }
        }
        #endregion
        #region AssemblyCopyright
        string _assemblyCopyright = null;

        string AssemblyCopyright
        {
            get
            {
                if (_assemblyCopyright == null)
                {
                    _assemblyCopyright = (GetCustomAttribute(EntryAssembly, typeof(AssemblyCopyrightAttribute)) as AssemblyCopyrightAttribute)?.Copyright;
                }

                return _assemblyCopyright;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Passed to the timeline options control on load and taken back from it on OK.
        /// </summary>
        public EventsSettings EventSettings { get; internal set; }
        public bool UseDebugInfo { get; internal set; }

        private void linkLabelOpenSource_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var form = new FormCredits())
            {
                form.TopMost = true;
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Restores the thresholds and colours the designer assigns: 50, 120, and the three button
        /// colours.
        /// </summary>
        private void btnResetFileSizes_Click(object sender, EventArgs e)
        {
            //also resets the colours

            buttonHighlightFileSizesS.BackColor = Color.White;
            numericHighlightFileSizesS.Value = 50;
            buttonHighlightFileSizesM.BackColor = Color.FromArgb(128,255,128);
            buttonHighlightFileSizesL.BackColor = Color.FromArgb(255, 128, 128);
            numericHighlightFileSizesM.Value = 120;
        }

        /// <summary>
        /// Grid row for one secret key ring, holding the ring itself so that delete can find it.
        /// Values come from the first master key found; if the ring has none, only PgpSecretKeyRing
        /// is set.
        /// </summary>
        private class DataItem
        {
            public DataItem(PgpSecretKeyRing keyRing)
            {
                this.PgpSecretKeyRing = keyRing;
                foreach (PgpSecretKey key in keyRing.GetSecretKeys())
                {
                    if (key.IsMasterKey)
                    {
                        foreach(string s in key.UserIds)
                        {
                            UserId = s;
                            break;
                        }
                        long secondsValid = key.PublicKey.GetValidSeconds();
                        KeyId = key.KeyId.ToString("X");
                        ValidFrom = key.PublicKey.CreationTime.ToString("dd/MM/yyyy");
                        // A validity of zero seconds gives an empty expiry. Otherwise expiry is
                        // creation time plus the seconds, so 31536000 seconds after a creation
                        // date shows as 365 days later.
                        ValidTo = secondsValid == 0 ? string.Empty : key.PublicKey.CreationTime.AddSeconds(secondsValid).ToString("dd/MM/yyyy");

                        return;
                    }
                }
                
            }

            public PgpSecretKeyRing PgpSecretKeyRing { get; private set; }
            public string UserId { get; private set; }
            public string KeyId { get; private set; }
            public string ValidFrom { get; private set; }
            public string ValidTo { get; private set; }
        }

       
    }
}
