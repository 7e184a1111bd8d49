/*
 * Tears down the main window on close, maps the grid menu items onto video panel layouts, and runs
 * the options dialog by copying local settings into it and writing back only the values the user
 * changed. It also rebuilds the file-type selector for the selected stream node and swaps the
 * visible PTZ control to match the selected panel's capabilities. Program.LocalSettings is the
 * shared store that these methods read and persist. _dialogShown marks a modal dialog as open.
 * _lastMultiPannelSelected, kept by the selection handlers, decides whose PTZ state is shown, and
 * UpdatePtzUI caches the last capabilities and presets so repeat calls return early.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.IO;
using System.Xml.Serialization;


using V264Player.Controls;

using Melledor.StreamingServer.Comms.Common;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;

using System.Security.Cryptography.X509Certificates;
using System.Linq;
using V264Player.Alerts;
using Melledor.StreamingServer.Comms.Common.Passthrough;

namespace V264Player
{
	partial class FormMain : Form , IMessageSender, IAlertCallbacks, IAdditionalWindowFunctions, IMapWindowFunctions, ISendToClientFromForm, IFormDirectPlay, IEventsTimeLineCallbacks
	{
		/// <summary>
		/// Every child window, timer, device and native resource is stopped here before the close
		/// is allowed; the closing flag is raised first, ahead of any teardown.
		/// </summary>
		private void FormMain_FormClosing(object sender, FormClosingEventArgs e) {
			_formClosing = true;
			// The flag is set before Close so the direct-play window already sees it while it
			// handles its own close.
			_formDirectPlay.ReallyCloseForm = true;
			_formDirectPlay.Close();
			_checkLatencyTimer.Enabled = false;
			// The timer is stopped while holding the same lock that guards the latest live events,
			// so stopping cannot interleave with code that holds that lock.
			lock (_latestLiveEvents)
				_processLiveEventsTimer.Stop();
			// Window and additional-display parameters are stored before the additional screens
			// are closed further down, while those windows still exist.
			StoreMainWindowAndAdditionalDisplayParameters();

			_isInFormLoadOrClose = true;

			if (_formPlayback != null ) {
				_formPlayback.Close();
			}
			if (_formFileOperations != null) {
				_formFileOperations.Close();
			}

			OnDisconnected(false);

			joystickControl.Stop();
			_alertsSystem?.Stop();

			CloseFormMaps();

			// HideOnClose is cleared before Close, then the window is disposed and the field
			// nulled so nothing later reuses the old instance.
			if (_formImage != null) {
				_formImage.HideOnClose = false;
				_formImage.Close();
				_formImage.Dispose();
				_formImage = null;
			}

			WaveInClose();
			// The native echo state is destroyed once and the handle reset to IntPtr.Zero, so a
			// second pass through this code skips the destroy call.
			if (_speex_echo_state != IntPtr.Zero)
			{
				speex_echo_state_destroy(_speex_echo_state);
				_speex_echo_state = IntPtr.Zero;
			}

			lock (_additionalScreensLock) {
				// The loop walks a copy of the list, so the collection can change while each
				// screen closes without breaking the enumeration.
				foreach (FormAdditionalScreen form in new List<FormAdditionalScreen>(_additionalScreens)) {
					form.Close();
				}
			}
			multiVideoPanel.Enabled = false;

			// Cancel is forced to false so the close always goes ahead, whatever was set before.
			e.Cancel = false;

			try
			{
				// If the tunnel shutdown throws, the catch ends the whole process with exit code
				// -1 instead of letting the exception escape the closing handler.
				_socketTunnelSystem.ShutDown();
			}
			catch
			{
				System.Environment.Exit(-1);
			}
		}

		private void FormMain_QueryContinueDrag(object sender, QueryContinueDragEventArgs e) {

		}

		/// <summary>
		/// Each grid menu item sets the main panel's DisplayMode directly, one mode per item; the
		/// panel handles the relayout.
		/// </summary>
		private void singleToolStripMenuItem_Click(object sender, EventArgs e) {
			multiVideoPanel.DisplayMode = DisplayMode.x1One;
		}

		private void x1x2GridToolStripMenuItem_Click(object sender, EventArgs e) {
			multiVideoPanel.DisplayMode = DisplayMode.x1Two;
		}

		private void x2x1GridToolStripMenuItem_Click(object sender, EventArgs e) {
			multiVideoPanel.DisplayMode = DisplayMode.x2One;
		}

		private void x2x2GridToolStripMenuItem_Click(object sender, EventArgs e) {
			multiVideoPanel.DisplayMode = DisplayMode.x2Two;
		}

		private void x3x2GridToolStripMenuItem_Click(object sender, EventArgs e) {
			multiVideoPanel.DisplayMode = DisplayMode.x3Two;
		}

		private void x3x3GridToolStripMenuItem_Click(object sender, EventArgs e) {
			multiVideoPanel.DisplayMode = DisplayMode.x3Three;
		}

		private void x4x4GridToolStripMenuItem_Click(object sender, EventArgs e) {
			multiVideoPanel.DisplayMode = DisplayMode.x4Four;
		}

		private void x4x3GridToolStripMenuItem_Click(object sender, EventArgs e) {
			multiVideoPanel.DisplayMode = DisplayMode.x4Three;
		}

		/// <summary>
		/// Logout stores the window layout and flags the load/close state before closing.
		/// DialogResult OK is set so the code that showed this form can tell a logout apart from
		/// other closes; FormClosing then does the full teardown.
		/// </summary>
		private void toolStripButtonLogout_Click(object sender, EventArgs e) {
			StoreMainWindowAndAdditionalDisplayParameters();

			_isInFormLoadOrClose = true;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void toolStripButtonOptions_Click(object sender, EventArgs e) {
			
		}

		/// <summary>
		/// Opens the options dialog modally with _dialogShown set. On OK, each setting is compared
		/// with its stored value, and only changed ones are copied back and flagged. Settings are
		/// saved once at the end if anything changed, while keys and cache are saved on every OK.
		/// UpdateVideoFilesPanel defers the file-tab refresh until after the dialog is disposed.
		/// </summary>
		void ShowOptions() {
			_dialogShown = true;

			bool UpdateVideoFilesPanel = false;

			_alertsSystem.LoadUsersConfiguration();

			using (FormOptions f = new FormOptions()) {
				List<string> streamDevices = new List<string>();

				// Both visible and hidden stream nodes are collected, with null entries skipped,
				// so the alerts page can list every device.
				foreach (StreamTreeNode streamTreeNode in GetVisibleAndHiddenStreamNodes()) {
					if (streamTreeNode != null)
						streamDevices.Add(streamTreeNode.Device);
				}

				f.SetAlertsSystem(_alertsSystem, _connectionProfile.Host, streamDevices);

				f.Keys = Globals.Keys;
				// The cache is cloned so edits made in the dialog leave Globals.Cache untouched
				// unless OK replaces it further down.
				f.Cache = Globals.Cache.Clone();

				f.DecryptDownloadedFiles = Program.LocalSettings.DecryptDownloadedFiles;
				f.DeleteEncryptedOnDecrypt = Program.LocalSettings.DeleteEncryptedOnDecrypt;
				f.DeleteStitchedFiles = Program.LocalSettings.DeleteStitchedFiles;
				f.EncryptionServices = _permissions.EncryptionServices;
				f.SimplePTZ = Program.LocalSettings.BasicPTZControl;
				f.SaveLocation = Program.LocalSettings.SaveLocation;
				f.SnapshotOverwrite = Program.LocalSettings.SnapshotOverwrite;
				f.AutoLogin = Program.LocalSettings.AutoLogin;
				f.HighlightFileSizes = Program.LocalSettings.HighlightFileSizes;
				f.AverageFileSizeLowerPercentage = Program.LocalSettings.AverageFileSizeLowerPercentage;
				f.AverageFileSizeUpperPercentage = Program.LocalSettings.AverageFileSizeUpperPercentage;
				f.FileSizeSmallColor = Program.LocalSettings.FileSizeSmallColor;
				f.FileSizeMediumColor = Program.LocalSettings.FileSizeMediumColor;
				f.FileSizeLargeColor = Program.LocalSettings.FileSizeLargeColor;
				f.JoystickUse = Program.LocalSettings.JoystickUse;
				f.JoystickDeadZonePercent = Program.LocalSettings.JoystickDeadZonePercent;
				f.JoystickReverseZoom = Program.LocalSettings.JoystickReverseZoom;
				f.JoystickSpeedPercent = Program.LocalSettings.JoystickSpeedPercent;
				f.JoystickInterval = Program.LocalSettings.JoystickInterval;
				f.MapSystem = Program.LocalSettings.MapSystem;
				f.MapServer = Program.LocalSettings.MapServer;
				f.AlarmsHighlightVideoOnAlert = Program.LocalSettings.Alarms_HighlightVideoOnAlert;
				f.AlarmsLatchStreamNode = Program.LocalSettings.Alarms_AlarmsLatchStreamNode;
				f.PlaybackJumpBackPeriod = _playbackJumpBackPeriod;
				f.PlaybackJumpForwardPeriod = _playbackJumpForwardPeriod;
				f.RememberOpenedStreams = Program.LocalSettings.RememberOpenedStreams;
				f.InitialLatencyWarning = Program.LocalSettings.InitialLatencyWarning;
				f.MajorLatencyWarning = Program.LocalSettings.MajorLatencyWarning;
				f.DarkTheme = Program.LocalSettings.DarkTheme;
				f.SoftwareDecodeFPS = Program.LocalSettings.SoftwareDecodeFPS;
				// The event settings are wrapped and copied for the same reason; the copy is
				// compared with AreTheSame after OK.
				var ev = new EventsSettings();
				ev.Settings = Program.LocalSettings.EventSettings;
				f.EventSettings = ev.Copy();

				f.UseDebugInfo = Program.LocalSettings.UseDebugInfo;

				// The joystick is stopped while the dialog is open, and restarted after it only if
				// JoystickUse is still on.
				joystickControl.Stop();

				var softwareDecodeFPSChanged = false;
				f.TopMost = true;
				if (f.ShowDialog(this).Equals(DialogResult.OK)) {
					var settingsChanged = false;

					// These two alarm values are written back without setting settingsChanged, so
					// changing only them does not cause a Save.
					Program.LocalSettings.Alarms_HighlightVideoOnAlert = f.AlarmsHighlightVideoOnAlert;
					Program.LocalSettings.Alarms_AlarmsLatchStreamNode = f.AlarmsLatchStreamNode;
					this._alertsSystem.HighlightVideoOnAlert = Program.LocalSettings.Alarms_HighlightVideoOnAlert;

					if (Program.LocalSettings.AutoLogin != f.AutoLogin) {
						Program.LocalSettings.AutoLogin = f.AutoLogin;
						settingsChanged = true;
					}

					// A new save location recomputes the recordings folder and pushes it to every
					// additional screen's panel under the screens lock.
					if (Program.LocalSettings.SaveLocation != f.SaveLocation) {
						Program.LocalSettings.SaveLocation = f.SaveLocation;
						multiVideoPanel.RecordingsFolderLocation = Globals.GetRecordingsFolder(_connectionProfile.Name);
						lock (_additionalScreensLock) {
							foreach (FormAdditionalScreen form in _additionalScreens) {
								form.MultiVideoPanel.RecordingsFolderLocation = multiVideoPanel.RecordingsFolderLocation;
							}
						}
						settingsChanged = true;
					}

					if (Program.LocalSettings.SnapshotOverwrite != f.SnapshotOverwrite) {
						Program.LocalSettings.SnapshotOverwrite = f.SnapshotOverwrite;
						settingsChanged = true;
					}

					// A change to either the map system or the map server closes any open map
					// windows; both branches assign MapDemo from MapSystem.
					if (f.MapSystem != Program.LocalSettings.MapSystem) {
						Program.LocalSettings.MapSystem = f.MapSystem;
						settingsChanged = true;
						Globals.MapDemo = f.MapSystem;

						CloseFormMaps();
					}

					if (f.MapServer != Program.LocalSettings.MapServer) {
						Program.LocalSettings.MapServer = f.MapServer;
						settingsChanged = true;
						Globals.MapDemo = f.MapSystem;

						CloseFormMaps();
					}

					// Switching between basic and full PTZ control redraws the PTZ area for the
					// selected panel and updates the lock button.
					if (Program.LocalSettings.BasicPTZControl != f.SimplePTZ) {
						settingsChanged = true;
						Program.LocalSettings.BasicPTZControl = f.SimplePTZ;
						UpdatePtzUI(_lastMultiPannelSelected);
						SetPtzLockButton();
					}

					// Any of the six file-size highlight settings changing sets this flag, and
					// then the size columns of both grids are invalidated so they repaint with the
					// new rules.
					bool refreshFileSizesByColor = false;
					if (f.HighlightFileSizes != Program.LocalSettings.HighlightFileSizes) {
						Program.LocalSettings.HighlightFileSizes = f.HighlightFileSizes;
						refreshFileSizesByColor = true;
					}

					if (f.AverageFileSizeLowerPercentage != Program.LocalSettings.AverageFileSizeLowerPercentage) {
						Program.LocalSettings.AverageFileSizeLowerPercentage = f.AverageFileSizeLowerPercentage;
						refreshFileSizesByColor = true;
					}

					if (f.AverageFileSizeUpperPercentage != Program.LocalSettings.AverageFileSizeUpperPercentage) {
						Program.LocalSettings.AverageFileSizeUpperPercentage = f.AverageFileSizeUpperPercentage;
						refreshFileSizesByColor = true;
					}

					if (f.FileSizeSmallColor != Program.LocalSettings.FileSizeSmallColor) {
						Program.LocalSettings.FileSizeSmallColor = f.FileSizeSmallColor;
						refreshFileSizesByColor = true;
					}

					if (f.FileSizeMediumColor != Program.LocalSettings.FileSizeMediumColor) {
						Program.LocalSettings.FileSizeMediumColor = f.FileSizeMediumColor;
						refreshFileSizesByColor = true;
					}

					if (f.FileSizeLargeColor != Program.LocalSettings.FileSizeLargeColor) {
						Program.LocalSettings.FileSizeLargeColor = f.FileSizeLargeColor;
						refreshFileSizesByColor = true;
					}

					if (refreshFileSizesByColor) {
						settingsChanged = true;
#pragma warning disable 612
						dataGridViewVideoFiles.InvalidateColumn(dataGridViewVideoFiles.Columns.IndexOf(ColumnVideoSize));
						dataGridViewJpgFiles.InvalidateColumn(dataGridViewJpgFiles.Columns.IndexOf(ColumnJpgSize));
#pragma warning restore 612

					}

					if (f.JoystickUse != Program.LocalSettings.JoystickUse) {
						Program.LocalSettings.JoystickUse = f.JoystickUse;
						settingsChanged = true;
					}

					if (f.JoystickDeadZonePercent != Program.LocalSettings.JoystickDeadZonePercent) {
						// The chained assignment stores the new value in the settings and applies
						// it to the live joystick control in one step; the same holds for
						// ReverseZoom and Interval.
						Program.LocalSettings.JoystickDeadZonePercent = joystickControl.DeadZonePercent = f.JoystickDeadZonePercent;
						settingsChanged = true;
					}

					if (f.JoystickReverseZoom != Program.LocalSettings.JoystickReverseZoom) {
						joystickControl.ReverseZoom = Program.LocalSettings.JoystickReverseZoom = f.JoystickReverseZoom;
						settingsChanged = true;
					}

					if (f.JoystickSpeedPercent != Program.LocalSettings.JoystickSpeedPercent) {
						Program.LocalSettings.JoystickSpeedPercent = f.JoystickSpeedPercent;
						settingsChanged = true;
					}

					if (f.JoystickInterval != Program.LocalSettings.JoystickInterval) {
						Program.LocalSettings.JoystickInterval = joystickControl.Interval = f.JoystickInterval;
						settingsChanged = true;
					}

                    // A change here also marks the file tabs for a refresh after the dialog
                    // closes.
                    if (f.DecryptDownloadedFiles != Program.LocalSettings.DecryptDownloadedFiles) {
                        Program.LocalSettings.DecryptDownloadedFiles = f.DecryptDownloadedFiles;
                        UpdateVideoFilesPanel = true;
						settingsChanged = true;
					}

					if (f.DeleteEncryptedOnDecrypt != Program.LocalSettings.DeleteEncryptedOnDecrypt) {
						Program.LocalSettings.DeleteEncryptedOnDecrypt = f.DeleteEncryptedOnDecrypt;
						settingsChanged = true;
					}

					if (f.DeleteStitchedFiles != Program.LocalSettings.DeleteStitchedFiles) {
						Program.LocalSettings.DeleteStitchedFiles = f.DeleteStitchedFiles;
						settingsChanged = true;
					}

					// The map menu is shown only when MapSystem is non-null and non-empty; this
					// runs on every OK, changed or not.
					mapToolStripMenuItem.Visible = (Program.LocalSettings.MapSystem != null) && (Program.LocalSettings.MapSystem.Length > 0);

					if (f.PlaybackJumpBackPeriod != _playbackJumpBackPeriod) {
						_playbackJumpBackPeriod = f.PlaybackJumpBackPeriod;
						// Jump periods are stored as unsigned seconds, so the value is cast to
						// uint when written to settings.
						Program.LocalSettings.PlaybackJumpBackPeriodSeconds = (uint)_playbackJumpBackPeriod;
						settingsChanged = true;
					}

					if (f.PlaybackJumpForwardPeriod != _playbackJumpForwardPeriod) {
						_playbackJumpForwardPeriod = f.PlaybackJumpForwardPeriod;
						Program.LocalSettings.PlaybackJumpForwardPeriodSeconds = (uint)_playbackJumpForwardPeriod;
						settingsChanged = true;
					}

					if (f.RememberOpenedStreams != Program.LocalSettings.RememberOpenedStreams) {
						Program.LocalSettings.RememberOpenedStreams = f.RememberOpenedStreams;
						settingsChanged = true;
					}

					// Either latency threshold changing sets this flag, and the latency periods
					// are recomputed after the save.
					bool latencyWarningChanged = false;
					if (f.InitialLatencyWarning != Program.LocalSettings.InitialLatencyWarning) {
						Program.LocalSettings.InitialLatencyWarning = f.InitialLatencyWarning;
						latencyWarningChanged = settingsChanged = true;
					}

					if (f.MajorLatencyWarning != Program.LocalSettings.MajorLatencyWarning) {
						Program.LocalSettings.MajorLatencyWarning = f.MajorLatencyWarning;
						latencyWarningChanged = settingsChanged = true;
					}

					bool darkThemeChanged = false;
					if (f.DarkTheme != Program.LocalSettings.DarkTheme) {
						Program.LocalSettings.DarkTheme = f.DarkTheme;
						settingsChanged = true;
						darkThemeChanged = true;
					}

					if (f.SoftwareDecodeFPS != Program.LocalSettings.SoftwareDecodeFPS) {
						Program.LocalSettings.SoftwareDecodeFPS = f.SoftwareDecodeFPS;
						settingsChanged = true;
						softwareDecodeFPSChanged = true;
					}

					if (!f.EventSettings.AreTheSame(Program.LocalSettings.EventSettings)) {
						Program.LocalSettings.EventSettings = f.EventSettings.Settings;
						settingsChanged = true;
						controlEventsTimeline.Settings = Program.LocalSettings.EventSettings;
						controlEventsTimeline.ForcePaint();
					}

					if (f.UseDebugInfo != Program.LocalSettings.UseDebugInfo) {
						Program.LocalSettings.UseDebugInfo = f.UseDebugInfo;
						V264Player.Controls.Globals.UseDebugInfo = Program.LocalSettings.UseDebugInfo;
						settingsChanged = true;
					}

					// Settings are written once here, covering every change flagged above.
					if (settingsChanged) {
						Program.LocalSettings.Save();
					}

					Globals.Keys = f.Keys;
					PgpHelper.Save(Globals.Keys, Globals.KeyFilePath);

					Globals.Cache = f.Cache;
					Globals.Cache.Save(Globals.CacheFilePath);

					if (latencyWarningChanged) {
						UpdateLatencyPeriods();
					}

					// A theme change sets auto-relogon and runs the logout path, then returns at
					// once, so nothing after this point in the method runs.
					if (darkThemeChanged) {
						_autoRelogon = true;
						this.logoutToolStripMenuItem_Click(null, null);
						return;
					}
				}

				if (Program.LocalSettings.JoystickUse) {
					joystickControl.Start();
				}

				if (softwareDecodeFPSChanged) {
					UpdateViewerControlSoftwareDecodeRate();
				}
			}

			// The as-cast yields null when the selection is not a StreamTreeNode; each tab update
			// receives that value as is.
			if (UpdateVideoFilesPanel) {
				StreamTreeNode streamTreeNode = treeViewStreams.SelectedNode as StreamTreeNode;

				StreamTreeNodeUpdateUI_DataFileTabVideo(streamTreeNode);
				StreamTreeNodeUpdateUI_DataFileTabJpg(streamTreeNode);
				StreamTreeNodeUpdateUI_DataFileTabGps(streamTreeNode);
				StreamTreeNodeUpdateUI_DataFileTabVideoJpgGps(streamTreeNode);
			}

			_dialogShown = false;
		}

		/// <summary>
		/// Rebuilds the file-type combo from what the node offers. Video needs file access and no
		/// open file-operations window. JPG also needs a JPGOverlay or SoftwareH264 encoder with
		/// JPG data present. GPS needs SoftwareH264 at version 3.7.12 or later. An offline or null
		/// node gets an empty list.
		/// </summary>
		private void StreamTreeNodeUpdateUI_DataFileTabVideoJpgGps(StreamTreeNode streamTreeNode) {
			

			toolStripComboBoxSelectFileType.Items.Clear();

			bool SystemHasVideoFiles = false; 
			bool SystemHasJPGFiles = false; 
			bool SystemHasGPSFiles = false; 

			if (streamTreeNode != null && streamTreeNode.Online) {
				SystemHasVideoFiles = (_permissions.FileAccess) && (_formFileOperations == null);
				SystemHasJPGFiles = (_permissions.FileAccess) &&
					(
						(streamTreeNode.EncoderType == EncoderType.JPGOverlay) ||
						(streamTreeNode.EncoderType == EncoderType.SoftwareH264))
						&& streamTreeNode.JpgDataPresent && (_formFileOperations == null);
					
				SystemHasGPSFiles = (_permissions.FileAccess)
					&& (streamTreeNode.EncoderType == EncoderType.SoftwareH264)
					&& (streamTreeNode.Version >= new Version(3, 7, 12))
					&& (_formFileOperations == null);
			}

			if (SystemHasVideoFiles) {
				var item = toolStripComboBoxSelectFileType.Items.Add("Video");
			}


			if (SystemHasJPGFiles) {
				var item = toolStripComboBoxSelectFileType.Items.Add("JPG");
			}

			if (SystemHasGPSFiles) {
				var item = toolStripComboBoxSelectFileType.Items.Add("GPS");
			}

			//decide what exists and what we show 
			if (toolStripComboBoxSelectFileType.Items.Count > 0 && _lastFileTypeSelected == null) {
				toolStripComboBoxSelectFileType.SelectedIndex = 0;
			} else if (_lastFileTypeSelected != null && toolStripComboBoxSelectFileType.Items.Contains(_lastFileTypeSelected)) {
				toolStripComboBoxSelectFileType.SelectedItem = _lastFileTypeSelected;
			} else if (toolStripComboBoxSelectFileType.Items.Count > 0) {
				toolStripComboBoxSelectFileType.SelectedIndex = 0;
			}

			// The combo is hidden when empty or when Video is the only entry. A lone JPG or GPS
			// entry still shows it.
			if (toolStripComboBoxSelectFileType.Items.Count == 0) {
				toolStripComboBoxSelectFileType.Visible = false;
			} else if (SystemHasVideoFiles && toolStripComboBoxSelectFileType.Items.Count == 1) {
				toolStripComboBoxSelectFileType.Visible = false;
			} else {
				toolStripComboBoxSelectFileType.Visible = true;
			}
		}



		/// <summary>
		/// True only when both lists exist, have equal counts and every ID in a appears in b.
		/// Duplicates are not matched one to one: a = [1, 1] and b = [1, 2] returns true.
		/// </summary>
		private bool AdditionalScreensListsSame(List<AdditionalScreenInfo> a, List<AdditionalScreenInfo> b) {
			if (a == null || b == null) {
				return false;
			}
			if (a.Count != b.Count) {
				return false;
			}
			foreach (AdditionalScreenInfo info in a) {
				if (b.Where(x => x.ID == info.ID).Count() == 0) {
					return false;
				}
			}
			return true;
		}

		private void toolStripButtonAbout_Click(object sender, EventArgs e) {
			
		}

		/// <summary>
		/// The about dialog runs modally with _dialogShown set. Afterwards a connection is started
		/// if no connection context exists yet.
		/// </summary>
		void ShowAbout() {
			using (FormAbout f = new FormAbout()) {
				f.BrandingCompanyName = Branding.Resources.CompanyName;
				f.BrandingCompanyImage = Branding.Resources.CompanyImage;

				_dialogShown = true;
				f.TopMost = true;
				f.ShowDialog(this);
				if (_connectionContext == null) {
					BeginConnect();
				}
				_dialogShown = false;
			}
		}

		/// <summary>
		/// Panels on additional screens route through this same handler with their own panel as
		/// sender; UpdatePtzUI ignores any panel that is not the last selected one.
		/// </summary>
		private void multiVideoPanel_PtzCapabilitiesChanged(object sender, EventArgs e) {
			MultiVideoPanel mvp = sender as MultiVideoPanel;
			UpdatePtzUI(mvp);
			SetPtzLockButton();
		}

		public void AdditionalScreen_PtzCapabilitiesChanged(FormAdditionalScreen form) {
			multiVideoPanel_PtzCapabilitiesChanged(form.MultiVideoPanel, null);
		}

		private void multiVideoPanel_PtzLockStatusChanged(object sender, EventArgs e) {
			SetPtzLockButton();
		}

		/// <summary>
		/// The arguments are unused here; only the lock button is refreshed.
		/// </summary>
		public void AdditionalScreen_PtzLockStatusChanged(FormAdditionalScreen form) {
			multiVideoPanel_PtzLockStatusChanged(null, null);
		}

		/// <summary>
		/// Shows one PTZ control for the given panel, checked in order: no capabilities or no PTZ
		/// permission, then Sonic, Ixnotro, Canon_ME, the basic setting, and otherwise the full
		/// control. It returns early for a panel that is not selected, or when capabilities and
		/// presets equal the cached pair by Object.Equals. Each branch sets the controller height
		/// from the chosen control's height plus a fixed extra.
		/// </summary>
		void UpdatePtzUI(MultiVideoPanel mvp) {
			if (mvp != _lastMultiPannelSelected) {
				return;
			}
			var ptz = mvp.PtzCapabilities;
			var presets = mvp.Presets;
			if (Object.Equals(ptz, _lastPtzCapabilites) && Object.Equals(presets, _lastPresets)) {
				return;
			}
			_lastPtzCapabilites = ptz;
			_lastPresets = presets;


			// Here commands are disabled on every control. Visibility changes only if the Sonic
			// control was showing, and then swaps back to the basic or full control according to
			// the setting.
			if (ptz.CapabilityFlags == PtzCapabilityFlags.None || !_permissions.PTZ) {
				//same for everyone basically 
				this.ptzControl.EnablePtzCommands(PtzCapabilityFlags.None);
				this.basicPtzControl.EnablePtzCommands(PtzCapabilityFlags.None);
				this.ixnotroPtzControl1.EnablePtzCommands(PtzCapabilityFlags.None);
				this.canonMEControl1.EnablePtzCommands(PtzCapabilityFlags.None);
				if (_sonicControlVisible) {
					_sonicControlVisible = this.sonicPtzControl1.Visible = false;
					if (Program.LocalSettings.BasicPTZControl) {
						this.basicPtzControl.EnablePtzCommands(PtzCapabilityFlags.None);
						this.basicPtzControl.Visible = true;
						PTZ_CONTROLLER_PANNEL_HEIGHT = basicPtzControl.Height + PTZ_CONTROLLER_PANNEL_HEIGHT_ADDITIONAL;
						panelPTZsubcontrolsContainer.Visible = false;
					} else {
						this.ptzControl.EnablePtzCommands(PtzCapabilityFlags.None);
						this.ptzControl.Visible = true;
						PTZ_CONTROLLER_PANNEL_HEIGHT = ptzControl.Height + PTZ_CONTROLLER_PANNEL_HEIGHT_ADDITIONAL;
						panelPTZsubcontrolsContainer.Visible = true;
					}
				}
				EnablePtzCommandsOnSubControlsContainer(PtzCapabilityFlags.None, null);
				UpdatePresets(mvp?.Presets, mvp?.LastPreSetSent, mvp?.PtzCapabilities, true);
				//these never come on when we have no ptz capabilities 
				EnableAdvancedPlaybackControls(false);

			} else if (ptz.PreferredControl == PreferredPtzControl.Sonic) {
				//same for everyone 
				this.ptzControl.Visible = false;
				this.basicPtzControl.Visible = false;
				this.ixnotroPtzControl1.Visible = false;
				this.canonMEControl1.Visible = false;
				_sonicControlVisible = this.sonicPtzControl1.Visible = true;
				this.sonicPtzControl1.Enabled = _permissions.PTZ;
				PTZ_CONTROLLER_PANNEL_HEIGHT = sonicPtzControl1.Height + PTZ_CONTROLLER_PANNEL_HEIGHT_ADDITIONAL;
				panelPTZsubcontrolsContainer.Visible = false;

			} else if (ptz.PreferredControl == PreferredPtzControl.IxnotroZoomRotator) {
				this.ptzControl.Visible = false;
				this.basicPtzControl.Visible = false;
				_sonicControlVisible = this.sonicPtzControl1.Visible = false;
				this.canonMEControl1.Visible = false;
				ixnotroPtzControl1.EnablePtzCommands(_permissions.PTZ ? ptz.CapabilityFlags : PtzCapabilityFlags.None);
				this.ixnotroPtzControl1.Visible = true;
				PTZ_CONTROLLER_PANNEL_HEIGHT = ixnotroPtzControl1.Height + PTZ_CONTROLLER_PANNEL_HEIGHT_ADDITIONAL;
				panelPTZsubcontrolsContainer.Visible = false;

			} else if (ptz.PreferredControl == PreferredPtzControl.Canon_ME) {
				this.ptzControl.Visible = false;
				this.basicPtzControl.Visible = false;
				this.ixnotroPtzControl1.Visible = false;
				_sonicControlVisible = this.sonicPtzControl1.Visible = false;
				canonMEControl1.EnablePtzCommands(_permissions.PTZ ? ptz.CapabilityFlags : PtzCapabilityFlags.None);
				this.canonMEControl1.Visible = true;
				PTZ_CONTROLLER_PANNEL_HEIGHT = canonMEControl1.Height + PTZ_CONTROLLER_PANNEL_HEIGHT_ADDITIONAL;
				panelPTZsubcontrolsContainer.Visible = false;

			} else if (Program.LocalSettings.BasicPTZControl) {
				_sonicControlVisible = this.sonicPtzControl1.Visible = false;
				this.ixnotroPtzControl1.Visible = false;
				this.canonMEControl1.Visible = false;
				this.ptzControl.Visible = false;
				if (_permissions.PTZ) {
					// The auxiliaries are copied into a new list before being handed to the
					// control.
					this.basicPtzControl.EnablePtzCommands(ptz.CapabilityFlags, new List<Auxiliary>(ptz.Auxiliaries));
				} else {
					this.basicPtzControl.EnablePtzCommands(PtzCapabilityFlags.None);
				}
				this.basicPtzControl.Visible = true;
				PTZ_CONTROLLER_PANNEL_HEIGHT = basicPtzControl.Height + PTZ_CONTROLLER_PANNEL_HEIGHT_ADDITIONAL;
				panelPTZsubcontrolsContainer.Visible = false;

			} else {
				_sonicControlVisible = this.sonicPtzControl1.Visible = false;
				this.ixnotroPtzControl1.Visible = false;
				this.canonMEControl1.Visible = false;
				this.basicPtzControl.Visible = false;
				if (_permissions.PTZ) {
					ptzControl.EnablePtzCommands(ptz.CapabilityFlags, new List<Auxiliary>(ptz.Auxiliaries));
					EnablePtzCommandsOnSubControlsContainer(ptz.CapabilityFlags, new List<Auxiliary>(ptz.Auxiliaries));
					UpdatePresets(mvp?.Presets, mvp?.LastPreSetSent, mvp?.PtzCapabilities, true);
					// Advanced playback controls turn on only when the RewindSkipBack flag is set
					// in the capabilities.
					EnableAdvancedPlaybackControls((ptz.CapabilityFlags & PtzCapabilityFlags.RewindSkipBack) > 0);
				} else {
					ptzControl.EnablePtzCommands(PtzCapabilityFlags.None);
					EnablePtzCommandsOnSubControlsContainer(PtzCapabilityFlags.None, null);
					UpdatePresets(mvp?.Presets, mvp?.LastPreSetSent, mvp?.PtzCapabilities, true);
					EnableAdvancedPlaybackControls(false);
				}

				this.ptzControl.Visible = true;
				PTZ_CONTROLLER_PANNEL_HEIGHT = ptzControl.Height + PTZ_CONTROLLER_PANNEL_HEIGHT_ADDITIONAL;
				panelPTZsubcontrolsContainer.Visible = true;
			}

			// The cycle panel sits right below the PTZ control area. For example, a controller
			// height of 210 puts it at y = 210 and, unless collapsed, makes the container 210 +
			// cycle height + 5.
			panelCycle.Location = new Point(0, PTZ_CONTROLLER_PANNEL_HEIGHT);
			// A container height of 0 counts as collapsed: its size is kept and only the expand
			// button is shown.
			if (panelPTZcontrolsContainer.Height != 0) {
				panelPTZcontrolsContainer.Height = PTZ_CONTROLLER_PANNEL_HEIGHT + panelCycle.Height + 5;
				btnPtzControlContainerUp.Visible = true;
				btnPtzControlContainerDown.Visible = false;
			} else {
				btnPtzControlContainerUp.Visible = false;
				btnPtzControlContainerDown.Visible = true;
			}
			
			// The splitter handler is called with null arguments to redo the layout after the
			// height change.
			this.splitter1_SplitterMoved(null, null);
		}

		/// <summary>
		/// Selection in the main panel or an additional screen records that panel as last selected,
		/// hands the change to EnsureOnlyLatestMultiSelected and updates direct play for the
		/// recording state.
		/// </summary>
		private void multiVideoPanel_SelectedPlayerChanged(object sender, EventArgsPlayerControl e) {
			MultiVideoPanel mvp = sender as MultiVideoPanel;
			_lastMultiPannelSelected = mvp;
			EnsureOnlyLatestMultiSelected(mvp, e);
			UpdateDirectPlayDependingOnRecording();
		}

		public void AdditionalScreen_SelectedPlayerChanged(FormAdditionalScreen form, EventArgsPlayerControl e) {
			_lastMultiPannelSelected = form.MultiVideoPanel;
			EnsureOnlyLatestMultiSelected(form.MultiVideoPanel, e);
			UpdateDirectPlayDependingOnRecording();

		}
	}
}
