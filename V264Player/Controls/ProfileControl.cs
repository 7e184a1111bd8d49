/*
 * Presents a set of profile options as check boxes, a profile list, a seconds field and an Update
 * button, and keeps edits in a working instance separate from the options that were loaded. Every
 * input control is left enabled, and each has a TransPanel of the same bounds stacked in front of
 * it; the code treats a visible panel as "locked", and SetFontAndBackColourDependingOnState greys
 * a control whenever its panel is visible. SetProfileOptions loads values and unlocks controls,
 * each edit handler writes into _currentProfileOptions and calls DirtyCheck, and DirtyCheck
 * unlocks Update only when the two instances differ. Clicking Update raises UpdateEvent and
 * relocks everything until options are loaded again.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZensaRio.Controls;

namespace V264Player.Controls
{
    public partial class ProfileControl : UserControl
    {
        /// <summary>
        /// Starts with an empty delegate, so raising it does nothing rather than fail when no
        /// subscriber is attached.
        /// </summary>
        public event EventHandler UpdateEvent = delegate { };

        /// <summary>
        /// Per-channel shift for locked colours: subtracted from the foreground in dark mode,
        /// subtracted from the background in light mode, and doubled then added to the foreground
        /// in light mode.
        /// </summary>
        private const int DISABLE_SHIFT = 60;
        /// <summary>
        /// Added to each background channel in dark mode, so locked fields appear lighter than the
        /// surrounding background.
        /// </summary>
        private const int DISABLE_SHIFT_DARK = 30;

        /// <summary>
        /// The reference passed to SetProfileOptions, used only as the baseline for DirtyCheck.
        /// </summary>
        private ProfileOptions _initialProfileOptions;
        /// <summary>
        /// The working instance that the edit handlers change and GetProfileOptions returns; it is
        /// null when no options are loaded.
        /// </summary>
        private ProfileOptions _currentProfileOptions;

        private bool _isDarkMode = true;

        /// <summary>
        /// One overlay per editable control; its Visible flag marks that control as locked.
        /// </summary>
        private TransPanel _checkBoxDecreasePannel = new TransPanel();
        private TransPanel _checkBoxChangePannel = new TransPanel();
        private TransPanel _comboBoxProfilesPannel = new TransPanel();
        private TransPanel _numericSecondsPannel = new TransPanel();
        private TransPanel _checkBoxProgressivePannel = new TransPanel();
        private TransPanel _buttonUpdatePannel = new TransPanel();

        public ProfileControl()
        {
            // The designer creates every control disabled; the steps below enable each one and
            // instead lock it by placing a same-sized overlay in front of it, starting with all
            // overlays visible.
            InitializeComponent();

            checkBoxDecrease.Enabled = true;
            _checkBoxDecreasePannel.Location = checkBoxDecrease.Location;
            _checkBoxDecreasePannel.Size = checkBoxDecrease.Size;
            Controls.Add(_checkBoxDecreasePannel);
            _checkBoxDecreasePannel.BringToFront();
            _checkBoxDecreasePannel.Visible = true;

            checkBoxChange.Enabled = true;
            _checkBoxChangePannel.Location = checkBoxChange.Location;
            _checkBoxChangePannel.Size = checkBoxChange.Size;
            Controls.Add(_checkBoxChangePannel);
            _checkBoxChangePannel.BringToFront();
            _checkBoxChangePannel.Visible = true;

            comboBoxProfiles.Enabled = true;
            _comboBoxProfilesPannel.Location = comboBoxProfiles.Location;
            _comboBoxProfilesPannel.Size = comboBoxProfiles.Size;
            Controls.Add(_comboBoxProfilesPannel);
            _comboBoxProfilesPannel.BringToFront();
            _comboBoxProfilesPannel.Visible = true;

            labelAfter.Enabled = true;
            numericSeconds.Enabled = true;
            _numericSecondsPannel.Location = numericSeconds.Location;
            _numericSecondsPannel.Size = numericSeconds.Size;
            Controls.Add(_numericSecondsPannel);
            _numericSecondsPannel.BringToFront();
            _numericSecondsPannel.Visible = true;
            labelSeconds.Enabled = true;

            checkBoxProgressive.Enabled = true;
            _checkBoxProgressivePannel.Location = checkBoxProgressive.Location;
            _checkBoxProgressivePannel.Size = checkBoxProgressive.Size;
            Controls.Add(_checkBoxProgressivePannel);
            _checkBoxProgressivePannel.BringToFront();
            _checkBoxProgressivePannel.Visible = true;

            buttonUpdate.Enabled = true;
            _buttonUpdatePannel.Location = buttonUpdate.Location;
            _buttonUpdatePannel.Size = buttonUpdate.Size;
            Controls.Add(_buttonUpdatePannel);
            _buttonUpdatePannel.BringToFront();
            _buttonUpdatePannel.Visible = true;

            // The colours are recomputed whenever the control is shown or hidden, so the locked
            // and unlocked shading matches the current overlay state.
            VisibleChanged += ProfileControl_VisibleChanged;
        }

        private void ProfileControl_VisibleChanged(object sender, EventArgs e)
        {
            SetFontAndBackColourDependingOnState();
        }

        /// <summary>
        /// Stores the theme and the base colours, which SetFontAndBackColourDependingOnState later
        /// reads back from ForeColor and BackColor.
        /// </summary>
        public void SetupColours(Color foreColour, Color backColour, bool isDarkMode)
        {
            _isDarkMode = isDarkMode;

            ForeColor = foreColour;
            BackColor = backColour;

            checkBoxDecrease.BackColor = backColour;
            checkBoxChange.BackColor = backColour;
            checkBoxProgressive.BackColor = backColour;

            SetFontAndBackColourDependingOnState();
        }

        /// <summary>
        /// Clamps a shifted channel to the 0–255 range that Color.FromArgb accepts, for example 20
        /// - 60 = -40 becomes 0 and 250 + 30 = 280 becomes 255.
        /// </summary>
        private int MaxVal(int val)
        {
            if (val < 0) val = 0;
            if (val > 255) val = 255;
            return val;
        }

        /// <summary>
        /// Builds a locked colour pair from the base colours and applies it to each control whose
        /// overlay is visible, otherwise the base pair. For example, in dark mode a fore colour of
        /// (220,220,220) becomes (160,160,160) and a back colour of (30,30,30) becomes (60,60,60).
        /// In light mode (0,0,0) becomes (120,120,120) and (255,255,255) becomes (195,195,195). The
        /// three-argument FromArgb gives full opacity.
        /// </summary>
        private void SetFontAndBackColourDependingOnState()
        {
            Color foreColor = ForeColor;
            Color backColor = BackColor;

            Color foreColorDisable = foreColor;
            Color backColorDisable = backColor;

            if (_isDarkMode)
            {
                foreColorDisable = System.Drawing.Color.FromArgb(MaxVal(foreColorDisable.R - DISABLE_SHIFT), MaxVal(foreColorDisable.G - DISABLE_SHIFT), MaxVal(foreColorDisable.B - DISABLE_SHIFT));
                backColorDisable = System.Drawing.Color.FromArgb(MaxVal(backColorDisable.R + DISABLE_SHIFT_DARK), MaxVal(backColorDisable.G + DISABLE_SHIFT_DARK), MaxVal(backColorDisable.B + DISABLE_SHIFT_DARK));
            }
            else
            {
                foreColorDisable = System.Drawing.Color.FromArgb(MaxVal(foreColorDisable.R + (DISABLE_SHIFT*2)), MaxVal(foreColorDisable.G + (DISABLE_SHIFT * 2)), MaxVal(foreColorDisable.B + (DISABLE_SHIFT * 2)));
                backColorDisable = System.Drawing.Color.FromArgb(MaxVal(backColorDisable.R - DISABLE_SHIFT), MaxVal(backColorDisable.G - DISABLE_SHIFT), MaxVal(backColorDisable.B - DISABLE_SHIFT));
            }

            if (_checkBoxDecreasePannel.Visible)
            {
                checkBoxDecrease.ForeColor = foreColorDisable;
            }
            else
            {
                checkBoxDecrease.ForeColor = foreColor;
            }

            if (_checkBoxChangePannel.Visible)
            {
                checkBoxChange.ForeColor = foreColorDisable;
            }
            else
            {
                checkBoxChange.ForeColor = foreColor;
            }

            if (_comboBoxProfilesPannel.Visible)
            {
                comboBoxProfiles.ForeColor = foreColorDisable;
                comboBoxProfiles.BackColor = backColorDisable;
            }
            else
            {
                comboBoxProfiles.ForeColor = foreColor;
                comboBoxProfiles.BackColor = backColor;
            }

            // One overlay governs the seconds field and both of its labels.
            if (_numericSecondsPannel.Visible)
            {
                labelAfter.ForeColor = foreColorDisable;
                numericSeconds.ForeColor = foreColorDisable;
                numericSeconds.BackColor = backColorDisable;
                labelSeconds.ForeColor = foreColorDisable;
            }
            else
            {
                labelAfter.ForeColor = foreColor;
                numericSeconds.ForeColor = foreColor;
                numericSeconds.BackColor = backColor;
                labelSeconds.ForeColor = foreColor;
            }

            if (_checkBoxProgressivePannel.Visible)
            {
                checkBoxProgressive.ForeColor = foreColorDisable;
            }
            else
            {
                checkBoxProgressive.ForeColor = foreColor;
            }

            if (_buttonUpdatePannel.Visible)
            {
                buttonUpdate.ForeColor = foreColorDisable;
                buttonUpdate.BackColor = backColorDisable;
            }
            else
            {
                buttonUpdate.ForeColor = foreColor;
                buttonUpdate.BackColor = backColor;
            }
        }

        public void SetProfileOptions(ProfileOptions profileOptions, Profile[] profiles)
        {
            // _currentProfileOptions is cleared first, so the edit handlers fired by resetting
            // these controls find it null and do not write or check dirtiness.
            if (profileOptions == null)
            {
                _currentProfileOptions = null;
                checkBoxDecrease.Checked = false;
                checkBoxChange.Checked = false;
                comboBoxProfiles.DataSource = null;
                checkBoxProgressive.Checked = false;
                DisableControls();
            }
            else
            {
                // Handlers are detached while the new values are loaded, so loading does not write
                // into the previous working instance or run DirtyCheck.
                checkBoxDecrease.CheckedChanged -= checkBoxDecrease_CheckedChanged;
                checkBoxChange.CheckedChanged -= checkBoxChange_CheckedChanged;
                comboBoxProfiles.SelectedIndexChanged -= comboBoxProfiles_SelectedIndexChanged;
                numericSeconds.ValueChanged -= numericSeconds_ValueChanged;
                checkBoxProgressive.CheckedChanged -= checkBoxProgressive_CheckedChanged;

                checkBoxDecrease.Checked = profileOptions.AutoDecrease;
                checkBoxChange.Checked = profileOptions.AutoChange;

                comboBoxProfiles.DataSource = profiles;
                comboBoxProfiles.DisplayMember = "Name";
                // An out-of-range AutoChangeIndex leaves the selection that the data binding set.
                if (profileOptions.AutoChangeIndex < comboBoxProfiles.Items.Count)
                {
                    comboBoxProfiles.SelectedIndex = profileOptions.AutoChangeIndex;
                }

                // Clamps to the field's 5 to 999999 range before assignment, because NumericUpDown
                // rejects values outside its range; a stored value of 2 loads as 5.
                numericSeconds.Value = Math.Max(numericSeconds.Minimum, Math.Min(numericSeconds.Maximum, profileOptions.AutoChangeSeconds));
                checkBoxProgressive.Checked = profileOptions.AutoChangeProgressive;

                // The two top check boxes are always unlocked. The profile list, the seconds field
                // and the progressive box are unlocked only when AutoChange is on. Update stays in
                // whatever state it was in until an edit makes the options dirty.
                _checkBoxDecreasePannel.Visible = false;
                _checkBoxChangePannel.Visible = false;
                _comboBoxProfilesPannel.Visible = !profileOptions.AutoChange;
                _numericSecondsPannel.Visible = _checkBoxProgressivePannel.Visible = !profileOptions.AutoChange;

                checkBoxDecrease.CheckedChanged += checkBoxDecrease_CheckedChanged;
                checkBoxChange.CheckedChanged += checkBoxChange_CheckedChanged;
                comboBoxProfiles.SelectedIndexChanged += comboBoxProfiles_SelectedIndexChanged;
                numericSeconds.ValueChanged += numericSeconds_ValueChanged;
                checkBoxProgressive.CheckedChanged += checkBoxProgressive_CheckedChanged;
            }

            _initialProfileOptions = profileOptions;
            // Edits go to this new instance built from the argument, and DirtyCheck compares it
            // with the reference kept above.
            _currentProfileOptions = profileOptions == null ? null : new ProfileOptions(profileOptions);

            SetFontAndBackColourDependingOnState();
        }

        /// <summary>
        /// Returns the working instance itself, so the caller sees any later edits made in the
        /// control.
        /// </summary>
        public ProfileOptions GetProfileOptions()
        {
            return _currentProfileOptions;
        }

        /// <summary>
        /// UpdateEvent is raised only when something changed; afterwards every control is locked
        /// until SetProfileOptions runs again.
        /// </summary>
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            if (DirtyCheck())
            {
                var handler = UpdateEvent;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                    DisableControls();
                }
            }
        }

        private void DisableControls()
        {
            _checkBoxDecreasePannel.Visible = true;
            _checkBoxChangePannel.Visible = true;
            _comboBoxProfilesPannel.Visible = true;
            _numericSecondsPannel.Visible = true;
            _checkBoxProgressivePannel.Visible = true;
            _buttonUpdatePannel.Visible = true;
            SetFontAndBackColourDependingOnState();
        }

        /// <summary>
        /// Each edit handler below copies one control value into the working instance and runs
        /// DirtyCheck, which locks or unlocks Update.
        /// </summary>
        private void checkBoxDecrease_CheckedChanged(object sender, EventArgs e)
        {
            if (_currentProfileOptions != null)
            {
                _currentProfileOptions.AutoDecrease = checkBoxDecrease.Checked;
                DirtyCheck();
            }
        }

        private void checkBoxChange_CheckedChanged(object sender, EventArgs e)
        {
            // Turning AutoChange on unlocks the profile list, the seconds field and the
            // progressive box, and turning it off locks them again.
            _comboBoxProfilesPannel.Visible = _numericSecondsPannel.Visible = _checkBoxProgressivePannel.Visible = !checkBoxChange.Checked;
            SetFontAndBackColourDependingOnState();

            if (_currentProfileOptions != null)
            {
                _currentProfileOptions.AutoChange = checkBoxChange.Checked;
                DirtyCheck();
            }
        }

        private void comboBoxProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_currentProfileOptions != null)
            {
                _currentProfileOptions.AutoChangeIndex = Math.Max((byte)0, Math.Min(byte.MaxValue, (byte)comboBoxProfiles.SelectedIndex));
                DirtyCheck();
            }
        }

        private void numericSeconds_ValueChanged(object sender, EventArgs e)
        {
            if (_currentProfileOptions != null)
            {
                _currentProfileOptions.AutoChangeSeconds = (int)numericSeconds.Value;
                DirtyCheck();
            }
        }

        private void checkBoxProgressive_CheckedChanged(object sender, EventArgs e)
        {
            if (_currentProfileOptions != null)
            {
                _currentProfileOptions.AutoChangeProgressive = checkBoxProgressive.Checked;
                DirtyCheck();
            }
        }

        /// <summary>
        /// The options count as dirty only when both instances exist and Equals reports a
        /// difference, so null options never unlock Update.
        /// </summary>
        private bool DirtyCheck()
        {
            bool isDirty = _initialProfileOptions != null && _currentProfileOptions != null && !_initialProfileOptions.Equals(_currentProfileOptions);
            _buttonUpdatePannel.Visible = !isDirty;
            SetFontAndBackColourDependingOnState();
            return isDirty;
        }

        /// <summary>
        /// Typing may not yet have changed Value, so any key press unlocks Update; leaving the
        /// field runs DirtyCheck, which locks it again if nothing differs.
        /// </summary>
        private void numericSeconds_KeyUp(object sender, KeyEventArgs e)
        {
            _buttonUpdatePannel.Visible = false;
            SetFontAndBackColourDependingOnState();
        }

        private void numericSeconds_Leave(object sender, EventArgs e)
        {
            DirtyCheck();
        }
    }
}
