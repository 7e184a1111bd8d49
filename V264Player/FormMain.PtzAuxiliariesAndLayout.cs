#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Timers;
using System.Globalization;

using V264Player.Controls;
using V264Player.Alerts;
using V264Player.auxiliary;
using System.Linq;
using System.ComponentModel.Design.Serialization;
using System.Security.Cryptography.X509Certificates;

#endregion


namespace V264Player
{
    /// <summary>
    /// Remote client form to connect to streaming server and view video(s) & receive alarms/alerts
    /// </summary>
    internal partial class FormMain : Form, IMessageSender, IAlertCallbacks, IAdditionalWindowFunctions, IMapWindowFunctions, ISendToClientFromForm, IFormDirectPlay, IEventsTimeLineCallbacks
    {
        // PTZ panel

        /// <summary>
        /// Handles the Click event of the buttonGotoPreset control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void buttonGotoPreset_Click(object sender, EventArgs e)
        {
            // The preset number comes from the numeric control and is cast to a byte, so the
            // control's range has to stay within 0 to 255.
            OnPtzEvent(PtzCommand.GO, (byte)numericPresets.Value);
        }

        /// <summary>
        /// Handles the Click event of the buttonSetPreset control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void buttonSetPreset_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.SET_PRESET, (byte)numericPresets.Value);
        }

        /// <summary>
        /// Called when the PTZ control is active and the client needs to send an event
        /// </summary>
        /// <param name="command">Command to send.</param>
        protected void OnPtzEvent(PtzCommand command)
        {
            OnPtzEvent(command, 0);
        }

        protected void OnPtzEvent(PtzCommand command, byte argument1)
        {
            OnPtzEvent(command, argument1, 0);
        }

        /// <summary>
        /// The command is always sent to the PTZ control first. The alarm bookkeeping below runs
        /// only afterwards, and only for SET_ALARMS.
        /// </summary>
        protected void OnPtzEvent(PtzCommand command, byte argument1, byte argument2)
        {
            ptzControl_PtzEvent(null, new PtzEventArgs(command, argument1, argument2) );
            if(command == PtzCommand.SET_ALARMS)
            {
                // Package 100 - We want to set alarm (special case)
                StreamTreeNode node = treeViewStreams.SelectedNode as StreamTreeNode;
                // An argument of 9 is treated as disabling the alarm. Any other value enables it
                // and marks the selected stream's source as in playback. Nothing happens to the
                // playback state when no stream node is selected.
                if (argument1 == 9)
                {
                    //Disable Alarm
                    if(node != null)
                        RemoveStreamInPlayback(node.Source);
                }
                else
                {
                    //Enabled Alarm
                    if(node != null)
                        SetStreamInPlayback(node.Source);
                }
            }
        }

        /// <summary>
        /// Splits the auxiliaries into three groups. Auxiliaries whose value is unknown go into one
        /// group regardless of their name. Auxiliaries whose name is in the resource list are the
        /// known ones, and everything else becomes a status auxiliary. The value check runs first,
        /// so an unknown value always wins over a known name.
        /// </summary>
        private void SortAuxiiariesByKnownTypes(List<Auxiliary> auxiliaries, out List<Auxiliary> knownAux, out List<Auxiliary> statusAux, out List<Auxiliary> unknownAux)
        {
            knownAux = new List<Auxiliary>();
            statusAux = new List<Auxiliary>();
            unknownAux = new List<Auxiliary>();
            foreach (Auxiliary aux in auxiliaries)
            {
                if (GetAuxilleryValue(aux.Text) == enAuxillaryValue.none)
                {
                    unknownAux.Add(aux);
                }
                else if (IsKnownResourceAuxillaryType(aux.Text))
                {
                    knownAux.Add(aux);
                }
                else
                {
                    statusAux.Add(aux);
                }
            }

            // Known auxiliaries are ordered by their position in the resource list, so the panel
            // follows the resource file's order rather than the order the camera reports them in.
            // Ties are impossible except for names that match the same entry.
            knownAux = knownAux.OrderBy(o => GetIndexIntoAuxResourceList(o.Text)).ToList();
            // Separator entries are added only after sorting, because they depend on the gaps
            // between neighbouring resource indices.
            knownAux = InsertAuxileryNewLines(knownAux);
        }

        /// <summary>
        /// Walks the sorted known auxiliaries and inserts a "-" marker between two neighbours when
        /// the resource list has a "-" entry between their indices. For example, if the resource
        /// list is A(0), B(1), "-"(2), C(3) and the camera reports A and C, the result is A, "-",
        /// C. A null input gives an empty list.
        /// </summary>
        private List<Auxiliary> InsertAuxileryNewLines(List<Auxiliary> knownAux)
        {
            List<Auxiliary> newAux = new List<Auxiliary>();

            if (knownAux == null) return newAux;

            for (int i = 0; i < knownAux.Count; i++)
            {
                var aux = knownAux[i];
                int curAuxIndex = GetIndexIntoAuxResourceList(aux.Text);

                // No marker is ever inserted before the first item or directly after another
                // marker, so two markers never appear in a row.
                if (newAux.Count > 0 && newAux[newAux.Count - 1].Text != "-")
                {
                    int newAuxIndex = GetIndexIntoAuxResourceList(newAux[newAux.Count - 1].Text);
                    // A previous item that is not in the resource list (index -1) never triggers a
                    // marker.
                    if (newAuxIndex > -1)
                    {
                        bool emptyAuxNeeded = false;

                        // Only the open range between the two indices is scanned. Neighbours with
                        // adjacent indices, such as 4 and 5, never get a marker.
                        for (int j = newAuxIndex + 1; j < curAuxIndex; j++)
                        {
                            if (_auxResouceLoader.Auxiliaries[j].Name == "-")
                            {
                                emptyAuxNeeded = true;
                            }
                        }

                        if (emptyAuxNeeded)
                        {
                            // The marker carries number 0 and the text "-". The layout loop treats
                            // it only as a line break and never builds a button for it.
                            Auxiliary myAux = new Auxiliary(0, "-");
                            newAux.Add(myAux);
                        }
                    }
                }

                newAux.Add(aux);
            }

            return newAux;
        }

        /// <summary>
        /// Returns the position of the first resource whose name matches the auxiliary ID, ignoring
        /// case and any status suffix, or -1 if there is no match. This index drives both the
        /// ordering and the separator logic.
        /// </summary>
        private int GetIndexIntoAuxResourceList(string auxID)
        {
            //get name without status
            auxID = GetAuxiliaryIDWithoutStatus(auxID);

            for (int i = 0; i < _auxResouceLoader.Auxiliaries.Count; i++)
            {
                if (_auxResouceLoader.Auxiliaries[i].Name.ToLower() == auxID.ToLower())
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// The matching rule is the same as in GetIndexIntoAuxResourceList: the first word of the
        /// ID, compared without regard to case.
        /// </summary>
        private bool IsKnownResourceAuxillaryType(string auxID)
        {
            //get name without status
            auxID = GetAuxiliaryIDWithoutStatus(auxID);

            foreach (AuxillaryInfoImageResource aiir in _auxResouceLoader.Auxiliaries)
            {
                if (aiir.Name.ToLower() == auxID.ToLower())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Get the aux ID with the status stripped (which by default is separated by a space.
        /// E.g. Blower 1
        /// </summary>
        /// <param name="auxID"></param>
        /// <returns></returns>
        private string GetAuxiliaryIDWithoutStatus(string auxID)
        {
            // Only the text before the first space is kept. "Blower 1" becomes "Blower", so an ID
            // whose name itself contains a space can never match a multi-word resource name. Split
            // always returns at least one element, so the fallback return is not reached for a
            // non-null string.
            string[] parts = auxID.Split(' ');

            if ((parts != null) && (parts.Length > 0))
            {
                return parts[0];
            }

            return auxID;
        }

        /// <summary>
        /// Returns the first resource with the same case-insensitive name, or null if none matches.
        /// </summary>
        private AuxillaryInfoImageResource GetAuxiliaryResource(string auxID)
        {
            //get name without status
            auxID = GetAuxiliaryIDWithoutStatus(auxID);

            foreach (AuxillaryInfoImageResource aiir in _auxResouceLoader.Auxiliaries)
            {
                if (aiir.Name.ToLower() == auxID.ToLower())
                {
                    return aiir;
                }
            }

            return null;
        }

        /// <summary>
        /// An exact match on the current UI culture name (for example "en-GB", compared without
        /// regard to case) wins immediately. Otherwise the value of the last entry with an empty
        /// key is returned. If neither exists, the result is an empty string. There is no fallback
        /// from a regional culture to its neutral culture, so "en" does not match "en-GB".
        /// </summary>
        public string GetDescriptionForCurrentCulture(AuxillaryInfoImageResource aiir)
        {
            CultureInfo ci = CultureInfo.CurrentUICulture;

            if(aiir == null)
            {
                return "";
            }

            string defaultDesc = "";

            foreach (KeyValue desc in aiir.Descriptions)
            {
                if (desc.Key.ToLower() == ci.Name.ToLower())
                {
                    return desc.Value;
                }

                if (desc.Key == "")
                {
                    defaultDesc = desc.Value;
                }
            }
            return defaultDesc;
        }

        /// <summary>
        /// Enables or disables P/T/Z/AUX commands for the client based on the client
        /// camera's capabilities.
        /// NB: as soon as the buttons are disabled they can not be implemented  because the
        /// KeyDown events are inhibited, so they may as well be removed, at this point they don't
        /// in case the capability is extended on a camera which previously did not have the
        /// capability (e.g. next version of camera firmware may add this functionality)
        /// tables / arrays opposed to reserved panels are used in the in-house controls, simply for an
        /// easier transition in case of future modifications, as the camera software version should
        /// only have to match with client software version for the client to reflect the new capabilities
        /// of the camera via the UI.
        /// </summary>
        /// <param name="ptzCommands">Dictionary mirroring camera's available ptz commands and auxillaries.</param>
        public void EnablePtzCommandsOnSubControlsContainer(PtzCapabilityFlags ptzCommands, List<Auxiliary> auxiliaries)
        {
            // With no stream selected, every capability is cleared and the caller's auxiliary list
            // is emptied in place, so the panel ends up holding only its empty layout.
            if (treeViewStreams.SelectedNode == null)
            {
                ptzCommands = PtzCapabilityFlags.NONE;
                auxiliaries?.Clear();
            }
            #region PTZ, PRESETS, TOURS

            // The preset number box stays usable if either go or set is supported. Each button is
            // then enabled for its own bit only.
            numericPresets.Enabled = ((ptzCommands & PtzCapabilityFlags.PRESET_GO) > 0 || (ptzCommands & PtzCapabilityFlags.PRESET_SET) > 0);
            labelPresets.ForeColor = numericPresets.Enabled ? Globals.Colours_OffsetWhite : Globals.Colours_Disabled_Text;
            buttonGotoPreset.Enabled = (ptzCommands & PtzCapabilityFlags.PRESET_GO) > 0;
            buttonSetPreset.Enabled = (ptzCommands & PtzCapabilityFlags.PRESET_SET) > 0;
            // The tour button and the tour number box share a single capability bit, so they are
            // always enabled together.
            buttonStartTour.Enabled = (numericTour.Enabled = ((ptzCommands & PtzCapabilityFlags.TOURS) > 0));
            labelTours.ForeColor = numericTour.Enabled ? Globals.Colours_OffsetWhite : Globals.Colours_Disabled_Text;
            buttonGotoPreset.BackgroundImage = buttonGotoPreset.Enabled ? global::V264Player.Properties.Resources.go : _disabledGoImage;
            buttonSetPreset.BackgroundImage = buttonSetPreset.Enabled ? global::V264Player.Properties.Resources.setpreset : _disabledSetPresetImage;
            buttonStartTour.BackgroundImage = buttonStartTour.Enabled ? global::V264Player.Properties.Resources.go : _disabledGoImage;

            #endregion
            
            #region AUX

            //removes all the controls from the container
            List<Control> oldAuxControls = tableLayoutPanelAux.Controls.Cast<Control>().ToList();
            tableLayoutPanelAux.Controls.Clear();
            foreach (Control oldAuxControl in oldAuxControls)
            {
                toolTipMainForm.SetToolTip(oldAuxControl, null);
                oldAuxControl.Dispose();
            }
            // Layout is suspended while every control is added. Controls are placed by absolute
            // Location using the running vertPos and horizPos, and the panel is finally resized to
            // the total height.
            tableLayoutPanelAux.SuspendLayout();
            // The first row starts 6 pixels from the top. Each combo row then adds its height plus
            // 2.
            int vertPos = 6;
            int horizPos = 0;

            #region Lens Focus

            //is this bit set - look it up the table
            if ((ptzCommands & PtzCapabilityFlags.AUTO_FOCUS) > 0)
            {
                // Add Focuss combo and set the available indices
                ComboBox cmbFocus = new ComboBox();
                cmbFocus.Location = new Point(horizPos, vertPos);
                cmbFocus.Size = new Size(130, 21);
                cmbFocus.DropDownStyle = ComboBoxStyle.DropDown;
                cmbFocus.Items.Add(Properties.Resources.Focus_Auto);
                cmbFocus.Items.Add(Properties.Resources.Focus_Auto_Manual);
                cmbFocus.Items.Add(Properties.Resources.Focus_Manual);
                // Auto is assumed as the starting state. This assignment happens before the
                // handler is attached, so building the panel sends no lens command.
                cmbFocus.SelectedIndex = 0; //assume starting at auto.
                cmbFocus.Visible = true;
                cmbFocus.SelectedIndexChanged += new EventHandler(comboBoxAutoFocusMode_SelectedIndexChanged);
                //add it to the controls
                tableLayoutPanelAux.Controls.Add(cmbFocus);

                //update the pos for the next one.
                vertPos += cmbFocus.Height + 2;
                cmbFocus.KeyDown += new System.Windows.Forms.KeyEventHandler(Cmb_KeyDown);

                cmbFocus.ForeColor = Globals.Colours_OffsetWhite;
                cmbFocus.BackColor = Globals.Colours_Gray_Level_1;
                cmbFocus.FlatStyle = FlatStyle.Flat;
                cmbFocus.MouseLeave += new EventHandler(Cmb_MouseLeave);
            }

            #endregion

            #region Lens Iris
            
            //is this bit set - look it up the table
            if ((ptzCommands & PtzCapabilityFlags.AUTO_IRIS) > 0)
            {
                // Add Iris combo and set the available indices
                ComboBox cmbIris = new ComboBox();
                cmbIris.Location = new Point(horizPos, vertPos);
                cmbIris.Size = new Size(130, 21);
                cmbIris.DropDownStyle = ComboBoxStyle.DropDown;
                cmbIris.Items.Add(Properties.Resources.Iris_Auto);
                cmbIris.Items.Add(Properties.Resources.Iris_Auto_Manual);
                cmbIris.Items.Add(Properties.Resources.Iris_Manual);
                cmbIris.SelectedIndex = 0; //assume starting at auto.
                cmbIris.Visible = true;
                cmbIris.SelectedIndexChanged += new EventHandler(comboBoxAutoIrisMode_SelectedIndexChanged);
                //add it to the controls
                tableLayoutPanelAux.Controls.Add(cmbIris);

                //update the pos for the next one.
                vertPos += cmbIris.Height + 2;
                cmbIris.KeyDown += new System.Windows.Forms.KeyEventHandler(Cmb_KeyDown);

                cmbIris.ForeColor = Globals.Colours_OffsetWhite;
                cmbIris.BackColor = Globals.Colours_Gray_Level_1;
                cmbIris.FlatStyle = FlatStyle.Flat;
                cmbIris.MouseLeave += new EventHandler(Cmb_MouseLeave);
            }

            #endregion

            #region Infrared

            //is this bit set - look it up the table
            if ((ptzCommands & PtzCapabilityFlags.INFRARED) > 0)
            {
                // Add Infra Red combo and set the available indices
                ComboBox cmbInfraRed = new ComboBox();
                cmbInfraRed.Location = new Point(horizPos, vertPos);
                cmbInfraRed.Size = new Size(130, 21);
                cmbInfraRed.DropDownStyle = ComboBoxStyle.DropDown;
                cmbInfraRed.Items.Add(Properties.Resources.Infrared_Auto);
                cmbInfraRed.Items.Add(Properties.Resources.Infrared_On);
                cmbInfraRed.Items.Add(Properties.Resources.Infrared_Off);
                cmbInfraRed.SelectedIndex = 0; //assume starting at auto.
                cmbInfraRed.Visible = true;
                cmbInfraRed.SelectedIndexChanged += new EventHandler(comboBoxInfraRed_SelectedIndexChanged);
                //add it to the controls
                tableLayoutPanelAux.Controls.Add(cmbInfraRed);
                //update the pos for the next one.
                vertPos += cmbInfraRed.Height + 2;
                cmbInfraRed.KeyDown += new System.Windows.Forms.KeyEventHandler(Cmb_KeyDown);
                
                cmbInfraRed.ForeColor = Globals.Colours_OffsetWhite;
                cmbInfraRed.BackColor = Globals.Colours_Gray_Level_1;
                cmbInfraRed.FlatStyle = FlatStyle.Flat;
                cmbInfraRed.MouseLeave += new EventHandler(Cmb_MouseLeave);
            }
            #endregion

            #region Bulb Backlight

            //is this bit set - look it up the table
            if ((ptzCommands & PtzCapabilityFlags.BULB_BACKLIGHT) > 0)
            {
                Button button = new Button();
                button.Location = new Point(horizPos, vertPos);
                button.Size = new Size(20, 20);
                button.Margin = new Padding(1);
                button.FlatStyle = FlatStyle.Flat;
                button.FlatAppearance.BorderSize = 0;
                button.BackgroundImageLayout = ImageLayout.Stretch;
                button.BackgroundImage = global::V264Player.Properties.Resources.off1;
                button.Visible = true;
                button.Click += new EventHandler(buttonBacklightOff_Click);
                tableLayoutPanelAux.Controls.Add(button);
                // The off button is 20 wide, plus a 3-pixel gap. The on button adds 20, so the
                // label starts at x = 43.
                horizPos += button.Width + 3;

                button = new Button();
                button.Location = new Point(horizPos, vertPos);
                button.Size = new Size(20, 20);
                button.Margin = new Padding(1);
                button.FlatStyle = FlatStyle.Flat;
                button.FlatAppearance.BorderSize = 0;
                button.BackgroundImageLayout = ImageLayout.Stretch;
                button.BackgroundImage = global::V264Player.Properties.Resources.on1;
                button.Visible = true;
                button.Click += new EventHandler(buttonBacklightOn_Click);
                tableLayoutPanelAux.Controls.Add(button);
                horizPos += button.Width;

                Label labelBacklight = new Label();
                labelBacklight.Location = new Point(horizPos, vertPos + 3);
                labelBacklight.AutoSize = true;
                labelBacklight.TextAlign = ContentAlignment.MiddleLeft;
                labelBacklight.Text = Properties.Resources.Backlight;
                labelBacklight.Visible = true;
                tableLayoutPanelAux.Controls.Add(labelBacklight);

                // After a full row, the horizontal position is reset and the next row starts below
                // the 20-pixel button plus 2.
                horizPos = 0;
                vertPos += button.Height + 2;
            }

            #endregion
            
            #region camera specific buttons and checkboxes

            //build up additional checkboxes and buttons dynamically based on the Cameras aux
            //receieved from the camera.
            if (auxiliaries != null)
            {
                List<Auxiliary> knownAux;
                List<Auxiliary> statusAux;
                List<Auxiliary> unknownAux;

                SortAuxiiariesByKnownTypes(auxiliaries, out knownAux, out statusAux, out unknownAux);

                // Main auxiliaries
                int itemsAddedCount = 0;
                bool bNeededLineFeed = false;
                foreach (Auxiliary aux in knownAux)
                {
                    // Any real icon leaves a partly filled row that needs a line feed after the
                    // loop. A marker or a full row clears this flag.
                    bNeededLineFeed = true;

                    // A separator marker ends the current row by moving down 26 pixels, which fits
                    // the 24-pixel icon plus a 2-pixel gap. It restarts the per-row count.
                    if (aux.Text == "-")
                    {
                        itemsAddedCount = 0;
                        horizPos = 0;
                        bNeededLineFeed = false;
                        vertPos += 26;
                        continue;
                    }

                    enAuxillaryValue auxValue = GetAuxilleryValue(aux.Text);

                    // Circular icon
                    Button small = new Button();
                    small.Location = new Point(horizPos, vertPos);
                    small.Size = new Size(24, 24);
                    small.Margin = new Padding(1);
                    small.FlatStyle = FlatStyle.Flat;
                    small.FlatAppearance.BorderSize = 0;
                    small.BackgroundImageLayout = ImageLayout.Stretch;

                    // Try and set image for aux on the icon.
                    AuxillaryInfoImageResource aiir = GetAuxiliaryResource(aux.Text);

                    if (aiir != null)
                    {
                        toolTipMainForm.SetToolTip(small, GetDescriptionForCurrentCulture(aiir));
                    }

                    //if the value is off show the button that turns it on.
                    if (auxValue == enAuxillaryValue.off)
                    {
                        small.BackgroundImage = aiir?.OffImageResource;
                        small.Click += new EventHandler(buttonAuxOn_Click);
                    }
                    //if the value is on show the button that turns it off.
                    else
                    {
                        small.BackgroundImage = aiir?.OnImageResource;
                        small.Click += new EventHandler(buttonAuxOff_Click);
                    }
                    small.Visible = true;
                    // The click handlers read the auxiliary back from Tag to get its number, so
                    // Tag must hold the Auxiliary object itself.
                    small.Tag = aux; // Keep reference to the aux so that we can tell which one is pressed
                    tableLayoutPanelAux.Controls.Add(small);

                    //move the horizontal spot along
                    horizPos += 27;
                    if (aiir.HasRightPadding)
                    {
                        horizPos += 6;
                    }


                    // Multi line
                    itemsAddedCount++;
					// A row wraps after four icons: the count reaches 4, the row resets, and the
					// next icon starts a new row 26 pixels lower.
					if (itemsAddedCount > 3)
					{
						itemsAddedCount = 0;

						horizPos = 0;
						vertPos += 26;

                        bNeededLineFeed = false;
                    }
				}
                // From previous exit the loop before reaching last 3 positions, so start a new line
				horizPos = 0;

                // This moves down only if the last row holds icons that have not already wrapped,
                // which avoids an empty gap after a full row or a trailing marker.
                if (bNeededLineFeed)
                {
                    vertPos += 26;
                }

                // There is an extra 6-pixel gap between the known icons and the status rows, but
                // only when any known icons exist.
                if (knownAux.Count > 0)
                {
                    vertPos += 6;
                }

                // Status auxiliaries
                foreach (Auxiliary statusAuxilary in statusAux)
                {
                    enAuxillaryValue auxValue = GetAuxilleryValue(statusAuxilary.Text);
                    // Large ellipse icon
                    Button statusButton = new Button();
                    // Each status auxiliary gets its own row: a 40x20 pill, then the label at x =
                    // 43, then the next row 22 pixels lower.
                    statusButton.Location = new Point(horizPos, vertPos);
                    statusButton.Size = new Size(40, 20);
                    statusButton.Margin = new Padding(1);
                    statusButton.FlatStyle = FlatStyle.Flat;
                    statusButton.FlatAppearance.BorderSize = 0;
                    statusButton.BackgroundImageLayout = ImageLayout.Stretch;

                    //if the value is off show the button that turns it on.
                    if (auxValue == enAuxillaryValue.off)
                    {
                        statusButton.BackgroundImage = global::V264Player.Properties.Resources.LargePill_Off;
                        statusButton.Click += new EventHandler(buttonAuxOn_Click);
                    }
                    //if the value is on show the button that turns it off.
                    else
                    {
                        statusButton.BackgroundImage = global::V264Player.Properties.Resources.LargePill_On;
                        statusButton.Click += new EventHandler(buttonAuxOff_Click);
                    }
                    statusButton.Visible = true;
                    statusButton.Tag = statusAuxilary; // Keep reference to the aux so that we can tell which one is pressed
                    tableLayoutPanelAux.Controls.Add(statusButton);
                    //move the horizontal spot along
                    horizPos += statusButton.Width + 3;

                    //Text
                    Label label = new Label();
                    label.Location = new Point(horizPos, vertPos + 3);
                    label.AutoSize = true;
                    label.TextAlign = ContentAlignment.MiddleLeft;
                    label.Text = statusAuxilary.Text;
                    label.Tag = statusAuxilary;
                    label.Visible = true;
                    tableLayoutPanelAux.Controls.Add(label);

                    //move the horizontal spot back to the start
                    horizPos = 0;
                    vertPos += statusButton.Height + 2;
                }

                // Unknown auxiliaries
                foreach (Auxiliary unknownAuxilary in unknownAux)
                {
                    // Unknown auxiliaries get explicit off and on buttons instead of a toggle,
                    // because their current value cannot be shown. Both buttons carry the same
                    // auxiliary in Tag.
                    Button smallUnknown = new Button();
                    smallUnknown.Location = new Point(horizPos, vertPos);
                    smallUnknown.Size = new Size(20, 20);
                    smallUnknown.Margin = new Padding(1);
                    smallUnknown.FlatStyle = FlatStyle.Flat;
                    smallUnknown.FlatAppearance.BorderSize = 0;
                    smallUnknown.BackgroundImageLayout = ImageLayout.Stretch;
                    smallUnknown.BackgroundImage = global::V264Player.Properties.Resources.off1;
                    smallUnknown.Visible = true;
                    smallUnknown.Tag = unknownAuxilary; // Keep reference to the aux so that we can tell which one is pressed
                    smallUnknown.Click += new EventHandler(buttonAuxOff_Click);
                    tableLayoutPanelAux.Controls.Add(smallUnknown);
                    //move the horizontal spot along
                    horizPos += smallUnknown.Width + 3;

                    smallUnknown = new Button();
                    smallUnknown.Location = new Point(horizPos, vertPos);
                    smallUnknown.Size = new Size(20, 20);
                    smallUnknown.Margin = new Padding(1);
                    smallUnknown.FlatStyle = FlatStyle.Flat;
                    smallUnknown.FlatAppearance.BorderSize = 0;
                    smallUnknown.BackgroundImageLayout = ImageLayout.Stretch;
                    smallUnknown.BackgroundImage = global::V264Player.Properties.Resources.on1;
                    smallUnknown.Visible = true;
                    smallUnknown.Tag = unknownAuxilary; // Keep reference to the aux so that we can tell which one is pressed
                    smallUnknown.Click += new EventHandler(buttonAuxOn_Click);
                    tableLayoutPanelAux.Controls.Add(smallUnknown);
                    horizPos += smallUnknown.Width + 3;

                    //Text
                    Label label = new Label();
                    label.Location = new Point(horizPos, vertPos + 3);
                    label.AutoSize = true;
                    label.TextAlign = ContentAlignment.MiddleLeft;
                    label.Text = unknownAuxilary.Text;
                    label.Tag = unknownAuxilary;
                    label.Visible = true;
                    tableLayoutPanelAux.Controls.Add(label);

                    //move the horizontal spot back to the start
                    horizPos = 0;
                    vertPos += smallUnknown.Height + 2;
                }
            }
            #endregion

            // Only the height changes, to the final vertPos, so the panel fits exactly the rows
            // that were built. The width is kept.
            tableLayoutPanelAux.Size = new Size(tableLayoutPanelAux.Width, vertPos);
            tableLayoutPanelAux.ResumeLayout(true);
            #endregion
        }

        private void Cmb_MouseLeave(object sender, EventArgs e)
        {
            // Focus is moved to the preset box so that the keyboard PTZ handling receives
            // keystrokes instead of the combo box.
            numericPresets.Focus(); // set focus away from combo box to allow keyboard to work
        }

        private void panelPTZsubcontrolsContainer_MouseMove(object sender, MouseEventArgs e)
        {
            numericPresets.Focus(); // set focus away from combo box to allow keyboard to work
        }

        /// <summary>
        /// This keeps the combo text from being edited with the keyboard. Only Ctrl+C is let
        /// through, so the text can still be copied.
        /// </summary>
        private void Cmb_KeyDown(object sender, KeyEventArgs e)
        {
            // inhibit deletion via combo
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                e.SuppressKeyPress = true;
            }
            // Clipboard copy allowed via ctrl-c, else inhibit deletion via combo
            if (!(e.Control == true && e.KeyCode == Keys.C))
            {
                e.SuppressKeyPress = true;
            }
        }

        private void buttonStartTour_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.START_TOUR, (byte)numericTour.Value);
        }

        private void buttonAuxOn_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button == null)
                return;
            Auxiliary auxiliary = (button.Tag as Auxiliary);
            if (auxiliary != null)
            {
                // The AUX_ON_OFF command takes the auxiliary number and then 1 for on or 0 for
                // off. It is ignored when the sender is not a button that carries an Auxiliary.
                OnPtzEvent(PtzCommand.AUX_ON_OFF, auxiliary.Number, 1);
			}
        }
        private void buttonAuxOff_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button == null)
                return;
            Auxiliary auxiliary = (button.Tag as Auxiliary);
            if (auxiliary != null)
            {
                OnPtzEvent(PtzCommand.AUX_ON_OFF, auxiliary.Number, 0);
			}
		}

        private void buttonBacklightOn_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.BULB_ON_OFF, 1, 0);
        }

        private void buttonBacklightOff_Click(object sender, EventArgs e)
        {
            OnPtzEvent(PtzCommand.BULB_ON_OFF, 0, 0);
        }

        private void comboBoxAutoFocusMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if(cb != null)
            {
                // The selected index is sent as the mode value, so the order of the combo items
                // (auto, auto/manual, manual) defines the protocol values 0 to 2. Reordering the
                // items changes what is sent to the camera.
                OnPtzEvent(PtzCommand.LENS_AUTO_FOCUS, (byte)cb.SelectedIndex, 0);
                numericPresets.Focus(); // set focus away from combo box to allow keyboard to work
            }
        }

        private void comboBoxAutoIrisMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (cb != null)
            {
                OnPtzEvent(PtzCommand.LENS_AUTO_IRIS, (byte)cb.SelectedIndex, 0);
                numericPresets.Focus(); // set focus away from combo box to allow keyboard to work
            }
        }

        private void comboBoxInfraRed_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (cb != null)
            {
                // The infrared values are 0 for auto, 1 for on and 2 for off, following the order
                // of the combo items.
                OnPtzEvent(PtzCommand.INFRARED_LIGHT, (byte)cb.SelectedIndex, 0);
                numericPresets.Focus(); // set focus away from combo box to allow keyboard to work
            }
        }

        private void FormMain_Resize(object sender, EventArgs e)
        {            
            // Control the necessary behaviours of the spliiter on Minimize/Maximize/Restore
            if (_lastWindowState != WindowState )
            {
                _lastWindowState = WindowState;
                StoreMainWindowAndAdditionalDisplayParameters();
            }

            // Make sure screen is refreshed correctly
            DoResizeEndCode();                        
        }

        private void FormMain_ResizeBegin(object sender, EventArgs e)
        {
            // Grid updates are paused while dragging. The current events list visibility is
            // recorded so that IsShowingEventsList can report it while the window is minimized.
            SetUpdateOfDatagrid(false);
            _wasEventsListVisible = IsShowingEventsList();
        }

        private void FormMain_ResizeEnd(object sender, EventArgs e)
        {
            StoreMainWindowAndAdditionalDisplayParameters();
            SetUpdateOfDatagrid(true);
            DoResizeEndCode();
        }

        private void DoResizeEndCode()
        {
            // This is the best place to refresh the screen after a resize method. Otherwise screen corruption sometime appear.
            splitContainer1.Invalidate();
            splitContainerMultiViewEvents.Invalidate();
            splitEventsContainer.Invalidate();

            // Switching the Data column to Fill and straight back to None stretches it once to the
            // new width, then lets the user size it freely again.
            dataGridViewLiveEvents.Columns["Data"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewLiveEvents.Columns["Data"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            splitEventsContainer.Panel1.Size = new Size( splitEventsContainer.Width, splitEventsContainer.Panel1.Height );

            // Reposition the filter switch
            int newXLoc = splitEventsContainer.Panel1.Size.Width / 2 - btnAdvPlayBk_PlaybackSpeed_Faster_Events.Location.X;
            int minNewXLoc = bmpLiveAlert.Location.X + bmpLiveAlert.Width;
            if( newXLoc < minNewXLoc )
            {
                newXLoc = minNewXLoc;
            }
            panel2.Location = new Point(newXLoc, panel2.Location.Y);            
        }

        private void SetEventSplitterBasedOnFlag(bool showEventsList)
        {
            // Splitter distances cannot be set reliably while the window is minimized, so the call
            // does nothing in that state.
            if (WindowState == FormWindowState.Minimized)
            {
                return;
            }

            int newPos = 0;
            if (showEventsList)
            {
                // Showing the list places the splitter 80 pixels above the timeline. Hiding it
                // places the splitter 7 pixels above, which is the same threshold that
                // IsShowingEventsList treats as hidden.
                newPos = splitContainerMultiViewEvents.Height - MAX_EVENT_TIMELINE_HEIGHT - 80;
            }
            else
            {
                newPos = splitContainerMultiViewEvents.Height - MAX_EVENT_TIMELINE_HEIGHT - 7;
            }

            splitContainerMultiViewEvents.SplitterDistance = newPos;

            dataGridViewLiveEvents.Columns["Data"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewLiveEvents.Columns["Data"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            btnShowHideEventsList.Image = showEventsList ? global::V264Player.Properties.Resources.toggle_down : global::V264Player.Properties.Resources.toggle_up;
        }

        private void btnShowHideEventsList_Click(object sender, EventArgs e)
        {
            SetEventSplitterBasedOnFlag(!IsShowingEventsList());            
        }

        private void EventsSplitterMoved()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                return;
            }

            // A splitter dragged past the hidden threshold is clamped to it, so the list is never
            // squeezed below that size.
            int maxEventSplitterPosBeforeHidingGridViewEvents = splitContainerMultiViewEvents.Height - MAX_EVENT_TIMELINE_HEIGHT - 7;
            if (splitContainerMultiViewEvents.SplitterDistance >= maxEventSplitterPosBeforeHidingGridViewEvents)
            {
                splitContainerMultiViewEvents.SplitterDistance = maxEventSplitterPosBeforeHidingGridViewEvents;
            }
            btnShowHideEventsList.Image = IsShowingEventsList() ? global::V264Player.Properties.Resources.toggle_down : global::V264Player.Properties.Resources.toggle_up;
        }

        private bool IsShowingEventsList()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                // While minimized, the splitter geometry is not meaningful, so the state recorded
                // at ResizeBegin is returned instead.
                return _wasEventsListVisible;
            }

            int maxEventSplitterPosBeforeHidingGridViewEvents = splitContainerMultiViewEvents.Height - MAX_EVENT_TIMELINE_HEIGHT - 7;
            if (splitContainerMultiViewEvents.SplitterDistance >= maxEventSplitterPosBeforeHidingGridViewEvents)
            {
                return false;
            }
            return true;
        }

        public void AdditionalScreen_WindowStateChanged(FormAdditionalScreen form)
        {
            if (form == null)
            {
                return;
            }
            StoreMainWindowAndAdditionalDisplayParameters();
        }

        public void AdditionalScreen_DisplayModeChanged(FormAdditionalScreen form)
        {
            if (form == null)
            {
                return;
            }
            StoreMainWindowAndAdditionalDisplayParameters();

            // Update tree node selection
            UpdateActiveTreeNodes();
            UpdateUILiveEvents();
        }

        public void AdditionalScreen_PlayerStreamClosed(FormAdditionalScreen form, object sender)
        {
            if (form == null)
                return;

            MultiVideoPanel_PlayerStreamClosed(sender, null);
        }

        public void MapWindow_MapSettingsChange(FormMapMulti mapWindow)
        {
            if (mapWindow == null)
            {
                return;
            }
            StoreMainWindowAndAdditionalDisplayParameters();
        }

        private void StoreMainWindowAndAdditionalDisplayParameters()
        {
            // Nothing is saved during form load or close, so a half-built or half-torn-down layout
            // never overwrites the stored one.
            if (_isInFormLoadOrClose)
            {
                return;
            }

            lock (_additionalScreensLock)
            {
                // The screen and map lists are rebuilt from the open windows under the lock, so
                // windows closed since the last save drop out of the stored settings.
                _serverSettings.AdditionalScreensInfo.Clear();

                // Store settings only if app is configured to remember
                if (Program.LocalSettings.RememberOpenedStreams)
                {
                    foreach (FormAdditionalScreen af in _additionalScreens)
                    {
                        AdditionalScreenInfo currentSetting = af.CurrentSettings;
                        _serverSettings.AdditionalScreensInfo.Add(currentSetting);
                    }
                }

                _serverSettings.MapInfos.Clear();
                foreach (FormMapMulti f in _formMaps.Values)
                {
                    _serverSettings.MapInfos.Add(f.CurrentSettings);
                }
            }

            var playerURLs = multiVideoPanel.GetPlayerUrls();

            // When remembering is off, any stored stream URLs are cleared for the main and the
            // additional screens, while the window geometry is still saved.
            if (Program.LocalSettings.RememberOpenedStreams)
            {
                // Save current playing streams
                _serverSettings.MainScreen.PlayerUrls = playerURLs;
            }
            else
            {
                // Make sure that server stored settings are clean as option is off
                _serverSettings.MainScreen.PlayerUrls = new List<string>();

                foreach (AdditionalScreenInfo addScreen in _serverSettings.AdditionalScreensInfo)
                {
                    addScreen.PlayerUrls = new List<string>();
                }
            }

            // Dont store location when full screen
            if (WindowState != FormWindowState.Maximized)
            {
                _serverSettings.MainScreen.Location = Location;
                _serverSettings.MainScreen.SizeOfWindow = Size;
            }
            _serverSettings.MainScreen.WindowState = WindowState;

            _serverSettings.MainScreen.HorizontalSplitterPos = splitContainer1.SplitterDistance;
            _serverSettings.MainScreen.DisplayMode = multiVideoPanel.DisplayMode;
            _serverSettings.MainScreen.IndexOfSingleDisplay = multiVideoPanel.IndexOfSingleDisplay;
            _serverSettings.MainScreen.DisplayModeLast = multiVideoPanel.DisplayModeLast;
            _serverSettings.MainScreen.VerticalSplitterPos = this.splitter1.Location.X;
            _serverSettings.MainScreen.EventRecordingSplitterPos = splitContainerMultiViewEvents.SplitterDistance;

            // Update server in local settings to remember screens
            foreach (ServerSetting serveradd in Program.LocalSettings.ServerSettings)
            {
                if (serveradd.Host == _serverSettings.Host
                    && serveradd.Port == _serverSettings.Port
                    && serveradd.User == _serverSettings.User)
                {
                    serveradd.MainScreen = _serverSettings.MainScreen;
                    serveradd.AdditionalScreensInfo = _serverSettings.AdditionalScreensInfo;
                    serveradd.MapInfos = _serverSettings.MapInfos;
                    Program.LocalSettings.Save();
                    break;
                }
            }
        }

        private void addScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int swDecodeFPSCount = Program.LocalSettings.SoftwareDecodeFPS;
            // The software decode bit budget per thread is the full HD frame constant multiplied
            // by the configured decode frame rate.
            long swDecodeBitRateForThread = FULL_HD_VIDEO_WIDTH_HEIGHT_BITS * swDecodeFPSCount;

            lock (_additionalScreensLock)
            {
                // Location (-1, -1) marks a window with no stored position. A new screen opens as
                // a 745x465 sizable window showing one display, with 2x2 as its previous mode.
                AdditionalScreenInfo info = new AdditionalScreenInfo(Guid.NewGuid(), "", new Point(-1, -1), new Size(745, 465),
                                                                     DisplayMode.DisplayIndexOne, 0, DisplayMode.Display_2_2, false, FormWindowState.Normal, new List<string>(), FormBorderStyle.Sizable);
                
                _serverSettings.AdditionalScreensInfo.Add(info);

                FormAdditionalScreen fmAdditional = new FormAdditionalScreen(info, this, _connectionContext);
                _additionalScreens.Add(fmAdditional);
                fmAdditional.MultiVideoPanel.SetPTZSpeed(ptzControl.Speed);
                fmAdditional.MultiVideoPanel.SetSoftwareDecodeBitrateForThread(swDecodeBitRateForThread);
                fmAdditional.Show();
                // Saving runs inside the lock after the new window is added, so the stored list
                // includes it.
                StoreMainWindowAndAdditionalDisplayParameters();

                UpdateLatencyPeriods(); // Simulate a toggling of latency.                
            }
        }
    }
}
