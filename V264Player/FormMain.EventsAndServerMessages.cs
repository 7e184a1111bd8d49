/*
 * Handles event, permission, licence and configuration messages from the streaming server and
 * keeps the events grid, the events timeline and the stream tree in step with them. Incoming
 * triggered events are turned into display records and queued in _latestLiveEvents. A UI-thread
 * timer later drains that queue into the _alarmLiveEvents table, prunes old rows and refreshes the
 * grid filter and selection from the timeline. _latestLiveEvents is the shared lock for both the
 * queue and the table. Configuration messages rebuild the stream tree, reusing existing nodes, and
 * reconcile the alert settings for the connected host.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using Melledor.StreamingServer.Comms.Client;
using Melledor.StreamingServer.Comms.Common;
using Melledor.StreamingServer.Comms.Common.VB20;
using V264Player.Alerts;
using V264Player.Controls;
using V264Player.Properties;
using Timer = System.Timers.Timer;

namespace V264Player
{
	internal partial class FormMain : Form, IMessageSender, IAlertCallbacks, IAdditionalWindowFunctions, IMapWindowFunctions, ISendToClientFromForm, IFormDirectPlay,
		IEventsTimeLineCallbacks
	{
		/// <summary>
		/// Converts one server event into a DisplayEventData and queues it for the live-events
		/// timer. It may also raise an alert. Events for unknown streams and events already shown
		/// in the live table are dropped.
		/// </summary>
		private void ProcessTriggeredEventVB20MsgV1(TriggeredEventVB20MsgV1 msg)
		{
			if (msg != null)
			{
				string data = string.Format(Resources.MessageSourceValue_FormatString, msg.EventType.ToString(), msg.SourceListing, msg.Info);

				// Raw values above 250 are read as a wrapped signed byte (for example 254 becomes
				// -2). Otherwise the value stays at -1 unless the loop below finds a member with
				// exactly the raw value, which then wins.
				TriggeredEventTypes evType = (TriggeredEventTypes)(-1);
				int evVal = (int)msg.EventType;
				if (evVal > 250)
				{
					evType = (TriggeredEventTypes)(evVal - 256);
				}

				foreach (TriggeredEventTypes val in Enum.GetValues(typeof(TriggeredEventTypes)))
				{
					if ((int)val == evVal)
					{
						evType = val;
						break;
					}
				}

				// The message keeps the normalised type, so the download-and-play check in the
				// timer sees the same value as the display data.
				msg.EventType = evType;

				// StreamSource, RecordingState and any value without a case leave the alert type
				// at TriggeredEventType_Unknown.
				alertEventType alertType = alertEventType.TriggeredEventType_Unknown;

				switch (msg.EventType)
				{
					case TriggeredEventTypes.StreamCreate_EncoderConnect:
						alertType = alertEventType.encoderConnect;
						break;

					case TriggeredEventTypes.StreamShutDown_EncoderDisconnect:
						alertType = alertEventType.encoderDisconnect;
						break;
					case TriggeredEventTypes.StreamSource:
						alertType = alertEventType.TriggeredEventType_Unknown;
						break;
					case TriggeredEventTypes.RecordingState:
						//not implemented
						break;
					case TriggeredEventTypes.IO:
						alertType = alertEventType.TriggeredEventType_IO;
						break;
					case TriggeredEventTypes.Bookmark:
						alertType = alertEventType.TriggeredEventType_Bookmark;
						break;
					case TriggeredEventTypes.VMD:
						alertType = alertEventType.TriggeredEventType_VMD;
						break;
					case TriggeredEventTypes.GPS:
						alertType = alertEventType.TriggeredEventType_GPS;
						break;
					case TriggeredEventTypes.ONVIF:
						alertType = alertEventType.TriggeredEventType_ONVIF;
						break;

					case TriggeredEventTypes.Tamper:
						alertType = alertEventType.TriggeredEventType_Tamper;
						break;

					case TriggeredEventTypes.Hardware:
						alertType = alertEventType.TriggeredEventType_Hardware;
						break;
					case TriggeredEventTypes.Vibration:
						alertType = alertEventType.TriggeredEventType_Vibration;
						break;
					case TriggeredEventTypes.Seismic:
						alertType = alertEventType.TriggeredEventType_Seismic;
						break;
					case TriggeredEventTypes.Pressure:
						alertType = alertEventType.TriggeredEventType_Pressure;
						break;
					case TriggeredEventTypes.Audio:
						alertType = alertEventType.TriggeredEventType_Audio;
						break;
					case TriggeredEventTypes.Device:
						alertType = alertEventType.TriggeredEventType_Device;
						break;
					case TriggeredEventTypes.ConfigurationChange:
						alertType = alertEventType.TriggeredEventType_ConfigurationChange;
						break;
					case TriggeredEventTypes.SystemMonitoring:
						alertType = alertEventType.TriggeredEventType_SystemMonitoring;
						break;
					case TriggeredEventTypes.Security:
						alertType = alertEventType.TriggeredEventType_Security;
						break;
					case TriggeredEventTypes.DiskError:
						alertType = alertEventType.TriggeredEventType_DiskError;
						break;
					case TriggeredEventTypes.Recording:
						alertType = alertEventType.TriggeredEventType_Recording;
						break;
				}

				StreamTreeNode node = GetTreeNodeForStream(msg.StreamName);
				if (node == null) return;

				DateTime currentUTC = DateTime.UtcNow;

				DisplayEventData ded = new DisplayEventData(true, msg.EventTime, evType, msg.StreamName, msg.SourceListing, msg.Info, msg.InfoDataDisplay, msg.LocalOffsetToUTC, msg.DayLightSavingOffset,
					GetSourceDisplayForEvent(msg.StreamName, msg.SourceListing, evType));

				// Checked before the alert, so a repeat of an event already in the live table
				// neither alerts again nor gets queued twice.
				if (MatchingEventCurrentLive(ded))
				{
					return;
				}

				ded.CurrentUTC = currentUTC;

				// Only raise an alert for the events which arrive after the start time of this program.
				// (The server sends copies of the past 60 minutes of events when we first connect)

				TimeSpan inProgTime = currentUTC - _applicationStartTimeUTC;
				// The age is measured from _applicationStartTimeUTC, not from the event's own
				// time.
				if (inProgTime > new TimeSpan(0, 0, IGNORE_INITIAL_TRIGGERED_EVENTS_PERIOD_SECONDS))
				{
					_alertsSystem.ProcessAlert(_connectionProfile.Host, node.Device, alertType, CreateStreamUrl(node), ded);
				}

				// Only enqueued here; rows are added to the grid on the UI thread by
				// _processLiveEventsTimer_Elapsed.
				lock (_latestLiveEvents)
				{
					_latestLiveEvents.Enqueue(new EventAndLiveMessage(ded, msg, node.Device));
				}
			}
		}

		/// <summary>
		/// The live table is scanned under the _latestLiveEvents lock because the timer mutates
		/// _alarmLiveEvents while holding that same lock. The last column of every row holds its
		/// DisplayEventData.
		/// </summary>
		private bool MatchingEventCurrentLive(DisplayEventData ded)
		{
			lock (_latestLiveEvents)
			{
				foreach (DataRow wr in _alarmLiveEvents.Rows)
				{
					if (DisplayEventData.MatchingLiveEvent(wr.ItemArray[wr.ItemArray.Length - 1] as DisplayEventData, ded))
					{
						return true;
					}
				}
			}
			return false;
		}

		private bool IsLiveEvents()
		{
			// Any other status means the grid shows historic events.
			return _liveHistoricStatus == enLiveHistoricStatus.live || _liveHistoricStatus == enLiveHistoricStatus.liveWithFilter;
		}

		/// <summary>
		/// Re-filters the historic binding source to the timeline's view range and the quick-search
		/// text, then selects the grid rows whose events are selected on the timeline.
		/// </summary>
		private void Historic_EventFilter()
		{
			dataGridViewLiveEvents.SuspendLayout();

			// Detached while the filter changes so the rows appearing and disappearing do not run
			// the selection handler.
			dataGridViewLiveEvents.SelectionChanged -= dataGridViewLiveEvents_SelectionChanged;
			ApplyFilterToHistoricBindingSource(bindingSourceEventHistory);
			dataGridViewLiveEvents.SelectionChanged += dataGridViewLiveEvents_SelectionChanged;
			if (_isUIDebug == false)
			{
				dataGridViewLiveEvents.Columns["EventTimeInCurrentTimeZone"].Visible = false;
			}

			// Select the DGV events highlighted on the timeline
			List<DisplayEventData> highlightedEvents = controlEventsTimeline.GetSelectedEvents();
			lock (_latestLiveEvents)
			{
				for (int i = 0; i < dataGridViewLiveEvents.Rows.Count; i++)
				{
					try
					{
						DataGridViewRow dgvr = dataGridViewLiveEvents.Rows[i];
						DataRow dr = ((DataRowView)dgvr.DataBoundItem).Row;
						DisplayEventData lastColumn = dr.ItemArray[dr.ItemArray.Length - 1] as DisplayEventData;

						// Membership test against the timeline's selected events, one per row, so
						// the grid selection mirrors the timeline.
						if (highlightedEvents.Contains(lastColumn))
						{
							dgvr.Selected = true;
						}
						else
						{
							dgvr.Selected = false;
						}
					}
					catch (Exception)
					{
						// Protect against list collection change - user clicks on Events screen
						break;
					}
				}
			}
			dataGridViewLiveEvents.ResumeLayout(true);

			// make sure the buttons are enabled/disabled
			UpdateEventBasedControls(false);
		}

		public void Timeline_UpdateUILiveEvents()
		{
			UpdateUILiveEvents();
		}

		/// <summary>
		/// Escapes text for a DataColumn expression LIKE term. The wildcards and brackets are
		/// bracketed and quotes are doubled, so "50%" becomes "50[%]" and "O'Neil" becomes
		/// "O''Neil". Null or empty input gives an empty string.
		/// </summary>
		private static string EscapeFilterLikeValue(string value)
		{
			if (string.IsNullOrEmpty(value))
				return string.Empty;

			StringBuilder escaped = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				switch (c)
				{
					case '*':
					case '%':
					case '[':
					case ']':
						escaped.Append('[').Append(c).Append(']');
						break;
					case '\'':
						escaped.Append("''");
						break;
					default:
						escaped.Append(c);
						break;
				}
			}
			return escaped.ToString();
		}

		/// <summary>
		/// Builds the historic filter on the EventTime column. A non-empty search must match at
		/// least one of the listed text columns and the time must lie inside the timeline view. An
		/// empty search keeps only the time range.
		/// </summary>
		private void ApplyFilterToHistoricBindingSource(BindingSource historicSource)
		{
			lock (_latestLiveEvents) // stop new events being added while ths is executing
			{
				if (historicSource == null)
					return;

				string search = EscapeFilterLikeValue(txbQuickSearchEvents.Text);

				// The outer parenthesis opened here closes after the Data term, so the later AND
				// applies to the whole OR group.
				string filter = string.Format("(Convert([EventTime], 'System.String') LIKE '*{0}*' OR ", search); //convert the date to a string so it can match to 2014-06*
				filter += string.Format("[EventTypeDesc] LIKE '*{0}*' OR ", search);
				filter += string.Format("[StreamName] LIKE '*{0}*' OR ", search);
				filter += string.Format("[Source] LIKE '*{0}*' OR ", search);
				filter += string.Format("[SourceDesc] LIKE '*{0}*' OR ", search);
				filter += string.Format("[Information] LIKE '*{0}*' OR ", search);
				filter += string.Format("[Data] LIKE '*{0}*')", search);

				// Both range ends are inclusive and formatted to the second, so a view of 10:00:00
				// to 10:05:00 keeps an event at exactly 10:05:00.
				filter += string.Format(" AND ([EventTime] >= Convert('{0}', System.DateTime) AND [EventTime] <= Convert('{1}', System.DateTime))",
					controlEventsTimeline.ViewStartTime.ToString("yyyy-MM-dd HH:mm:ss"),
					controlEventsTimeline.ViewEndTime.ToString("yyyy-MM-dd HH:mm:ss"));

				if (search.Length > 0)
				{
					historicSource.Filter = filter;
				}
				else
				{
					// Get all events except the text search
					historicSource.Filter = string.Format("[EventTime] >= Convert('{0}', System.DateTime) AND [EventTime] <= Convert('{1}', System.DateTime)",
					controlEventsTimeline.ViewStartTime.ToString("yyyy-MM-dd HH:mm:ss"),
					controlEventsTimeline.ViewEndTime.ToString("yyyy-MM-dd HH:mm:ss"));
				}
			}
		}

		/// <summary>
		/// Same as the historic filter but on EventTimeInCurrentTimeZone. In liveWithFilter mode it
		/// also keeps only streams whose nodes are assigned to panels, and the text and time filter
		/// is applied even when the search is empty.
		/// </summary>
		private void ApplyFilterToLiveBindingSource(BindingSource liveSource)
		{
			lock (_latestLiveEvents) // stop new events being added while ths is executing
			{
				if (liveSource == null)
					return;

				string search = EscapeFilterLikeValue(txbQuickSearchEvents.Text);

				string filter = string.Format("(Convert([EventTimeInCurrentTimeZone], 'System.String') LIKE '*{0}*' OR ", search); //convert the date to a string so it can match to 2014-06*
				filter += string.Format("[EventTypeDesc] LIKE '*{0}*' OR ", search);
				filter += string.Format("[StreamName] LIKE '*{0}*' OR ", search);
				filter += string.Format("[Source] LIKE '*{0}*' OR ", search);
				filter += string.Format("[SourceDesc] LIKE '*{0}*' OR ", search);
				filter += string.Format("[Information] LIKE '*{0}*' OR ", search);
				filter += string.Format("[Data] LIKE '*{0}*')", search);
				filter += string.Format(" AND ([EventTimeInCurrentTimeZone] >= Convert('{0}', System.DateTime) AND [EventTimeInCurrentTimeZone] <= Convert('{1}', System.DateTime))",
					controlEventsTimeline.ViewStartTime.ToString("yyyy-MM-dd HH:mm:ss"), controlEventsTimeline.ViewEndTime.ToString("yyyy-MM-dd HH:mm:ss"));

				if (_liveHistoricStatus == enLiveHistoricStatus.liveWithFilter)
				{
					// With no active panel streams this single comparison against
					// INVALID_STREAM_NAME stays the stream condition. Otherwise it is cleared and
					// replaced by one OR term per stream.
					string onlyAvailableStreams = string.Format("{0} = '{1}'", "StreamName", INVALID_STREAM_NAME);
					List<StreamTreeNode> streamTreePanalAssignmentNodes = GetActiveStreamsFromPannels();
					if (streamTreePanalAssignmentNodes.Count > 0)
					{
						onlyAvailableStreams = "";
					}
					for (int i = 0; i < streamTreePanalAssignmentNodes.Count; i++)
					{
						StreamTreeNode node = streamTreePanalAssignmentNodes[i];
						string source = node == null ? string.Empty : node.Source;
						if (i > 0)
						{
							onlyAvailableStreams += " OR ";
						}
						// For two panel streams A and B this builds StreamName = 'A' OR StreamName
						// = 'B'. Quotes in a source are doubled, and a null node contributes an
						// empty name.
						onlyAvailableStreams += string.Format("{0} = '{1}'", "StreamName", (source ?? string.Empty).Replace("'", "''"));
					}
					liveSource.Filter = "(" + onlyAvailableStreams + ") AND (" + filter + ")";
				}
				else
				{
					// Get all events except the text search
					if (search.Length > 0)
					{
						liveSource.Filter = filter;
					}
					else
					{
						// Get all events instead
						liveSource.Filter = string.Format("[EventTimeInCurrentTimeZone] >= Convert('{0}', System.DateTime) AND [EventTimeInCurrentTimeZone] <= Convert('{1}', System.DateTime)",
							controlEventsTimeline.ViewStartTime.ToString("yyyy-MM-dd HH:mm:ss"),
							controlEventsTimeline.ViewEndTime.ToString("yyyy-MM-dd HH:mm:ss"));
					}
				}
			}
		}

		/// <summary>
		/// Refreshes the events grid after a change. Historic mode delegates to
		/// Historic_EventFilter. Live mode refilters, mirrors the timeline selection and then
		/// scrolls and updates controls unless the form is loading or closing.
		/// </summary>
		private void UpdateUILiveEvents()
		{
			if (IsLiveEvents() == false)
			{
				Historic_EventFilter();
				controlEventsTimeline.UpdateUIEvents();
				return;
			}

			dataGridViewLiveEvents.SuspendLayout();

			dataGridViewLiveEvents.SelectionChanged -= dataGridViewLiveEvents_SelectionChanged;
			ApplyFilterToLiveBindingSource(bindingSourceLiveEvents);
			dataGridViewLiveEvents.SelectionChanged += dataGridViewLiveEvents_SelectionChanged;

			// Select the DGV events highlighted on the timeline
			List<DisplayEventData> highlightedEvents = controlEventsTimeline.GetSelectedEvents();
			lock (_latestLiveEvents)
			{
				for (int i = 0; i < dataGridViewLiveEvents.Rows.Count; i++)
				{
					try
					{
						DataGridViewRow dgvr = dataGridViewLiveEvents.Rows[i];
						DataRow dr = ((DataRowView)dgvr.DataBoundItem).Row;
						DisplayEventData lastColumn = dr.ItemArray[dr.ItemArray.Length - 1] as DisplayEventData;

						if (highlightedEvents.Contains(lastColumn))
						{
							dgvr.Selected = true;
						}
						else
						{
							dgvr.Selected = false;
						}
					}
					catch (Exception)
					{
						// Protect against list collection change - user clicks on Events screen
						break;
					}
				}
			}
			if (_isUIDebug == false)
			{
				dataGridViewLiveEvents.Columns["EventTimeInCurrentTimeZone"].Visible = false;
			}

			dataGridViewLiveEvents.ResumeLayout(true);

			// On the first live pass, or when nothing is selected on the timeline, the grid
			// selection is cleared.
			if (_firstTimeThroughAddingLiveEvents || controlEventsTimeline.GetSelectedEvents().Count == 0)
			{
				_firstTimeThroughAddingLiveEvents = false;
				// Move the live events back to the top
				UnselectAllEvents();
			}
			if (_isInFormLoadOrClose == false)
			{
				// make sure the buttons are enabled/disabled
				UpdateEventBasedControls(false);

				// Scroll to the top if none are selected, otherwise keep the selection in view
				if (controlEventsTimeline.GetSelectedEvents().Count == 0)
				{
					ScrollEventsToTop();
				}
				else
				{
					ResetEventScrollToSelectedItem();
				}

				// Update the GUI
				controlEventsTimeline.UpdateUIEvents();
			}
		}

		/// <summary>
		/// Called by the timeline to copy its selection onto the grid. It also finds the grid index
		/// of lastSelectedDataRow, by DataRow reference, so that row can be scrolled to the top.
		/// </summary>
		public void UpdateDataGridSelectionFromTimeline(DataRow lastSelectedDataRow)
		{
			dataGridViewLiveEvents.SuspendLayout();
			List<DisplayEventData> highlightedEvents = controlEventsTimeline.GetSelectedEvents();
			int dataRow = -1;
			lock (_latestLiveEvents)
			{
				for (int i = 0; i < dataGridViewLiveEvents.Rows.Count; i++)
				{
					try
					{
						DataGridViewRow dgvr = dataGridViewLiveEvents.Rows[i];
						DataRow dr = ((DataRowView)dgvr.DataBoundItem).Row;
						DisplayEventData lastColumn = dr.ItemArray[dr.ItemArray.Length - 1] as DisplayEventData;

						if (highlightedEvents.Contains(lastColumn))
						{
							dgvr.Selected = true;
						}
						else
						{
							dgvr.Selected = false;
						}
						if (lastSelectedDataRow == dr)
						{
							dataRow = i;
						}
					}
					catch (Exception)
					{
						//protect against list collection change
						break;
					}
				}
			}
			if (_isUIDebug == false)
			{
				dataGridViewLiveEvents.Columns["EventTimeInCurrentTimeZone"].Visible = false;
			}
			dataGridViewLiveEvents.ResumeLayout(true);
			UpdateLiveEventsBackgroundColour();
			// Stays -1 when the row is filtered out or was not passed, and then the scroll
			// position is left alone.
			if (dataRow > -1)
			{
				dataGridViewLiveEvents.FirstDisplayedScrollingRowIndex = dataRow;
				dataGridViewLiveEvents.Update();
			}
			UpdateEventBasedControls(false);
		}

		#region Live Events Processing

		/// <summary>
		/// Timer tick that moves queued events into the live table. System.Timers ticks arrive off
		/// the UI thread, so the first call re-posts itself through BeginInvoke and the rest runs
		/// on the UI thread.
		/// </summary>
		private void _processLiveEventsTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			if (InvokeRequired)
			{
				// Marshal back to the UI thread before continuing
				BeginInvoke(new Del_processLiveEventsTimer_Elapsed(_processLiveEventsTimer_Elapsed), new object[] { sender, e });
				return;
			}
			// Stopped for the whole pass and restarted at the end, so a slow pass never overlaps
			// the next tick.
			_processLiveEventsTimer.Stop();

			if (_playerStreamJustClosed)
			{
				_playerStreamJustClosed = false;
			}

			bool newEvents = false;

			DisplayEventData downloadEvent = null;
			int tempPostRollMinutes;
			lock (_latestLiveEvents)
			{
				dataGridViewLiveEvents.SelectionChanged -= dataGridViewLiveEvents_SelectionChanged;

				DateTime currentUTC = DateTime.UtcNow;

				// From the BOTTOM of the datagrid, delete any old live events in 
				// progress that are old enough to no longer be displayed
				for (int i = _alarmLiveEvents.Rows.Count - 1; i >= 0; i--)
				{
					// Get the latest added time
					DataRow wr = _alarmLiveEvents.Rows[i];
					DisplayEventData lastColumn = wr.ItemArray[wr.ItemArray.Length - 1] as DisplayEventData;
					DateTime itemTimeUTC = lastColumn.EventTimeInCurrentTimeZone.ToUniversalTime();

					TimeSpan inProgTime = currentUTC - itemTimeUTC;
					// Compare to the minimum time allowed
					if (inProgTime > new TimeSpan(0, MINUTES_TO_KEEP_LIVE_EVENTS, 0))
					{
						_alarmLiveEvents.Rows.RemoveAt(i);
						continue;
					}
					break;
				}

				dataGridViewLiveEvents.SelectionChanged += dataGridViewLiveEvents_SelectionChanged;

				// Do we have any fresh events to display too?
				while (_latestLiveEvents.Count > 0)
				{
					EventAndLiveMessage ealm = _latestLiveEvents.Dequeue();

					// Only the immediately preceding inserted event is compared, so a duplicate is
					// skipped only when it arrives straight after its match.
					if (DisplayEventData.MatchingLiveEvent(ealm.DED, _lastInsertedLiveData))
					{
						continue;
					}
					_lastInsertedLiveData = ealm.DED;

					newEvents = true;

					// A bookmark on the pending download-and-play stream and source, whose
					// description equals InfoData or Info, becomes the download target. If several
					// match in one pass, the last one wins.
					if (ealm.MSG.EventType == TriggeredEventTypes.Bookmark && ealm.MSG.StreamName == _downloadAndPlay_Stream && _downloadAndPlay_Source == ealm.MSG.SourceListing)
					{
						if (_downloadAndPlay_Description == ealm.MSG.InfoData || _downloadAndPlay_Description == ealm.MSG.Info)
						{
							downloadEvent = ealm.DED;
						}
					}
					// Add the new item on the TOP of the datagrid
					DataRow r = GenerateEventDataRow(_alarmLiveEvents, true, ealm.DED.EventTime, ealm.DED.EventType, ealm.DED.StreamName,
						ealm.DED.Source, ealm.DED.Information, ealm.DED.Data, ealm.DED.LocalOffsetToUTC, ealm.DED.DayLightSavingOffset,
						ealm.DED.EventTypeDesc, ealm.DED.EventTimeInCurrentTimeZone, ealm.DED.InfoDataDisplay, ealm.DED, ealm.DED.SourceDesc);

					_alarmLiveEvents.Rows.InsertAt(r, 0);
				}
			}
			// While the timeline is paused, new rows enter the table but the grid is not
			// refiltered.
			if (newEvents && !controlEventsTimeline.IsPaused())
			{
				UpdateUILiveEvents();
			}

			// Clears the pending download-and-play request and stops its timer, so the request is
			// acted on once.
			if (downloadEvent != null)
			{
				_downloadAndPlay_Timer.Stop();
				_downloadAndPlay_Stream = "";
				_downloadAndPlay_Source = "";
				_downloadAndPlay_Description = "";

				// Read before the field is reset to -1 so the worker thread still receives the
				// requested minutes. With 5 minutes, an event at 10:20 is moved back to 10:15.
				tempPostRollMinutes = _downloadAndPlay_PreviousMinutes;
				if (_downloadAndPlay_PreviousMinutes > -1)
				{
					downloadEvent.EventTime = downloadEvent.EventTime.AddMinutes(-_downloadAndPlay_PreviousMinutes);
				}
				_downloadAndPlay_PreviousMinutes = -1;

				List<DisplayEventData> events = new List<DisplayEventData>();
				events.Add(downloadEvent);

				// The download runs on its own thread so the timer can restart at once.
				Thread thread = new Thread(() =>
					DownloadAndPlayVideo(events, true, tempPostRollMinutes, new List<string>()));
				thread.Start();
			}
			_processLiveEventsTimer.Start();
		}
		#endregion

		#region Copy Temp files to Download destination
		/// <summary>
		/// Writes the bytes to DownloadedFilePath on a background thread, creating the folder
		/// first. A failure is stored as the request's Error text, and Complete is set afterwards
		/// on the UI thread.
		/// </summary>
		private void ThreadCopyDataFileBytes(DataFileRequest dataFileRequest, byte[] sourceBytes)
		{
			new Thread(() =>
			{
				try
				{
					Directory.CreateDirectory(Path.GetDirectoryName(dataFileRequest.DownloadedFilePath));
					File.WriteAllBytes(dataFileRequest.DownloadedFilePath, sourceBytes);
				}
				catch (Exception error)
				{
					dataFileRequest.Error = error.Message;
				}
				finally
				{
					try
					{
						// Complete is set through BeginInvoke so it changes on the UI thread. The
						// empty catch drops the update if the form can no longer marshal calls.
						BeginInvoke((MethodInvoker)(() =>
						{
							dataFileRequest.Complete = true;
						}));
					}
					catch { }
				}
			}) { IsBackground = true }.Start();
		}

		/// <summary>
		/// Copies the temp download to its destination on a background thread and overwrites any
		/// existing file. The temp file is deleted in the finally block, after Complete is queued,
		/// whether or not the copy worked.
		/// </summary>
		private void ThreadCopyDataFileRequest(DataFileRequest dataFileRequest)
		{
			new Thread(() =>
			{
				try
				{
					Directory.CreateDirectory(Path.GetDirectoryName(dataFileRequest.DownloadedFilePath));

					// The temp stream is closed before copying so the copy reads the file after
					// all writing to it has finished.
					if (dataFileRequest.TempFileStream != null)
					{
						try
						{
							dataFileRequest.TempFileStream.Close();
						}
						catch { }
					}
					File.Copy(dataFileRequest.TempFilePath, dataFileRequest.DownloadedFilePath, true);
				}
				catch (Exception error)
				{
					dataFileRequest.Error = error.Message;
				}
				finally
				{
					try
					{
						BeginInvoke((MethodInvoker)(() =>
						{
							dataFileRequest.Complete = true;
						}));
					}
					catch { }

					try
					{
						File.Delete(dataFileRequest.TempFilePath);
					}
					catch { }
				}
			}) { IsBackground = true }.Start();
		}
		#endregion

		/// <summary>
		/// A vm.lic file beside the executing assembly grants all sixteen permission flags and
		/// ignores the message. Otherwise a null message falls back to a default PermissionsMsg.
		/// SwitchApplication then applies the result.
		/// </summary>
		private void ProcessPermissionsMessage(PermissionsMsg message)
		{
			// Handle the special case of the vm.lic file giving full permissions
			if (File.Exists(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "vm.lic")))
			{
				_permissions = new PermissionsMsg(true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true);
			}
			else
			{
				_permissions = message ?? new PermissionsMsg();
			}
			
			SwitchApplication();
		}

		private void ProcessServerInformationMessage(ServerInformationMsg message)
		{
			Globals.ServerVersion = message?.ServerVersion ?? new Version(1, 0, 0, 0);
			V264Player.Controls.Globals.ServerVersion = Globals.ServerVersion;

			if (message != null)
			{
				Globals.LicenceExpired = message.LicenceExpired;
				Globals.LicenceExpireDate = message.ExpiryDate;

				// An expiry 10 days away gives 10 < 30, so the warning is shown. A date already
				// past gives a negative span and also counts as soon.
				TimeSpan expiryDays = message.ExpiryDate - DateTime.Now;
				bool willExpireSoon = expiryDays < new TimeSpan(30,0,0,0);

				// _warnedUserAboutLicenceExpiration limits the warning to one box for the life of
				// the form.
				if ((message.LicenceExpired && !_warnedUserAboutLicenceExpiration) || (willExpireSoon && !_warnedUserAboutLicenceExpiration))
				{
					_warnedUserAboutLicenceExpiration = true;
					MyMessageBoxForm.Show(this, Resources.Server_Licence_expired_or_about_to, Resources.Server_Licence, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Dispatches each child of the root config element by lower-cased name and ignores unknown
		/// sections. Any XML error is swallowed, but the tree nodes and map pins are still
		/// refreshed.
		/// </summary>
		private void ProcessConfigUpdateMsg(ConfigUpdateMsg message)
		{
			// The configuration has the streams and users available to this user
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(message.Xml);

				XmlNode configNode = doc.SelectSingleNode("config");
				if (configNode != null)
				{
					foreach (XmlNode section in configNode.ChildNodes)
					{
						switch (section.Name.ToLower())
						{
							case "streams":
								ProcessConfigStreams(section);
								break;
							case "users":
								ProcessConfigUsers(section);
								break;
							case "update":
								ProcessConfigUpdate(section);
								break;
						}
					}
				}
			}
			catch
			{
			}
			UpdateActiveTreeNodes();
			RemoveInvalidGpsAndMapPins();
		}

		private void RemoveInvalidGpsAndMapPins()
		{
			// Each map form gets the current stream ids so it can drop pins for streams that are
			// gone, under the lock that guards _formMaps.
			lock (_additionalScreensLock)
			{
				foreach (FormMapMulti formMap in _formMaps.Values)
				{
					formMap.RemoveInvalidGpsAndMapPins(GetAllStreamIds());
				}
			}
		}

		/// <summary>
		/// Rebuilds the stream tree from the streams section. Nodes whose Source already exists are
		/// reused and updated in place, new nodes get the PropertyChanged handler, and leftover
		/// nodes lose it. The alert settings for this host are pruned to the encoders still listed.
		/// </summary>
		private void ProcessConfigStreams(XmlNode streamsNode)
		{
			if (streamsNode != null)
			{
				try
				{
					// Keep track of the selection
					StreamTreeNode selected = treeViewStreams.SelectedNode as StreamTreeNode;

					// Get all the visible and hidden stream nodes
					List<StreamTreeNode> unusedNodes = new List<StreamTreeNode>();
					foreach (StreamTreeNode node in GetVisibleAndHiddenStreamNodes())
					{
						unusedNodes.Add(node);
					}

					// Get all the new stream nodes from the configuration messages
					List<StreamTreeNode> newNodes = new List<StreamTreeNode>();

					// If the stream config has changed in the viewer, the Alert Server config needs to be updated
					StreamingServerEncoderAlerts alertConfig = null;
					// A host seen for the first time gets an alert configuration that is saved and
					// then read back.
					if(_connectionProfile != null)
					{
						alertConfig = _alertsSystem.GetStreamingServer(_connectionProfile.Host);
						if(alertConfig == null)
						{
							// Create a new configuration for this server and load it in.
							_alertsSystem.AddStreamingServer(_connectionProfile.Host);
							_alertsSystem.SaveUsersConfiguration();
							alertConfig = _alertsSystem.GetStreamingServer(_connectionProfile.Host);
						}
					}
					List<KeyValuePair<string, string>> allEncoderUniqueNames = new List<KeyValuePair<string, string>>();

					// loop through the message content node and collect the available streams for this user
					XmlNodeList nodeList = streamsNode.SelectNodes("stream");
					for (int i = 0; i < nodeList.Count; i++)
					{
						XmlNode streamNode = nodeList[i];

						string source, displayName;
						bool ptzAllowed;
						bool ptzConfigAllowed;
						string deviceUniqueName;
						if (ParseStreamXml(streamNode, out source, out displayName, out ptzAllowed, out ptzConfigAllowed, out deviceUniqueName))
						{
							// from the previous pass find any existing nodes for this stream
							// If it's not in there, create a new one
							StreamTreeNode node = FindStreamTreeNode(FindStreamBy.Source, source, unusedNodes);
							if (node != null)
							{
								// transfer the node from the unused to the used list
								unusedNodes.Remove(node);
								// update the content
								UpdateStreamTreeNode(node, source, displayName, ptzAllowed, ptzConfigAllowed, deviceUniqueName);
							}
							else
							{
								node = new StreamTreeNode(displayName, source, ptzAllowed, ptzConfigAllowed, deviceUniqueName);
								node.PropertyChanged += StreamTreeNode_PropertyChanged;
							}

							newNodes.Add(node);
							allEncoderUniqueNames.Add(new KeyValuePair<string, string>(deviceUniqueName, displayName));
						}
					}

					if (alertConfig != null)
					{
						bool changeFound = false;
						// Walks backwards so RemoveAt does not skip the entry that slides into the
						// removed slot.
						for (int i = alertConfig.EncoderList.Count - 1; i > -1; i--)
						{
							EncoderAlertSettings eas = alertConfig.EncoderList[i];
							bool foundEncoder = false;
							foreach (KeyValuePair<string, string> encoderUniqueName in allEncoderUniqueNames)
							{
								if (encoderUniqueName.Key == eas.Name)
								{
									foundEncoder = true;
									break;
								}
							}

							if (foundEncoder == false)
							{
								alertConfig.EncoderList.RemoveAt(i);
								changeFound = true;
							}
						}
						if (changeFound)
						{
							_alertsSystem.SaveUsersConfiguration();
						}
					}

					// Add the new nodes to the tree. Remove any unused ones.
					treeViewStreams.BeginUpdate();

					// Hidden nodes are cleared and the tree is refilled with every listed stream.
					// Calling the quick-find handler with null arguments then re-applies the
					// current text.
					_hiddenStreamNodes.Clear();
					treeViewStreams.Nodes.Clear();
					treeViewStreams.Nodes.AddRange(newNodes.ToArray());
					treeViewStreams.Sort();
					bool selectedItemFound = false;
					// A null or dropped previous selection is not found here. The later check then
					// closes dependent windows without reading selected.Online.
					if (newNodes.Contains(selected))
					{
						// Which select node was selected?
						treeViewStreams.SelectedNode = selected;
						selectedItemFound = true;
					}
					txbQuickFindEncoder_TextChanged(null, null);
					treeViewStreams.EndUpdate();

					// Make sure the selected item remains visible
					// to do so, you need to wait for the tree to finish updating
					if (treeViewStreams.SelectedNode != null)
					{
						treeViewStreams.SelectedNode.EnsureVisible();
					}

					// Remove any property changed event handlers from the discarded STN
					foreach (StreamTreeNode node in unusedNodes)
					{
						node.PropertyChanged -= StreamTreeNode_PropertyChanged;
					}

					// Close any windows that have been opened for this encoder
					if (selectedItemFound == false || selected.Online == false)
					{
						if (_formConfig != null)
						{
							_formConfig.NotifyAndClose(Resources.This_encoder_is_no_longer_available, Resources.Encoder_unavailable);
						}
						if (_formConfigAll != null)
						{
							_formConfigAll.NotifyAndClose(Resources.This_encoder_is_no_longer_available, Resources.Encoder_unavailable);
						}
						if (_formVMD != null)
						{
							_formVMD.NotifyAndClose(Resources.This_encoder_is_no_longer_available, Resources.Encoder_unavailable);
						}
						if (_formPTZConfig != null)
						{
							_formPTZConfig.NotifyAndClose(Resources.This_encoder_is_no_longer_available, Resources.Encoder_unavailable);
						}
						if (_formDatePicker != null)
						{
							_formDatePicker.NotifyAndClose(Resources.This_encoder_is_no_longer_available, Resources.Encoder_unavailable);
						}
						if (_formPlaybackSelect != null)
						{
							_formPlaybackSelect.NotifyAndClose(Resources.This_encoder_is_no_longer_available, Resources.Encoder_unavailable);
						}
						if (_formFileOperations != null)
						{
							_formFileOperations.NotifyError(Resources.The_encoder_went_offline_before_the_operation_completed);
						}
						if(_liveEventsProcessing != null)
						{
							_liveEventsProcessing.NotifyError(Resources.The_encoder_went_offline_before_the_operation_completed);
						}

					}
					// Pushes each encoder's current display name to the alert settings by its
					// unique name, then saves once.
					foreach (KeyValuePair<string, string> encoderUniqueName in allEncoderUniqueNames)
					{
						EncoderAlertSettings eas = _alertsSystem.GetEncoder(_connectionProfile.Host, encoderUniqueName.Key);
						eas.DisplayName = encoderUniqueName.Value;
						_alertsSystem.UpdateEncoder(_connectionProfile.Host, eas);
					}
					_alertsSystem.SaveUsersConfiguration();
				}
				catch
				{
				}
			}

			// The map timer is started on the first configuration only, even when streamsNode was
			// null.
			if (!_gotInitialConfigurationData)
			{
				_gotInitialConfigurationData = true;
				_showMapTimer.Start();
			}
		}

		private void _showMapTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Stopped on its first tick, so the server's saved maps are opened once per start of
			// the timer.
			_showMapTimer.Stop();
			OpenMapsFromServerSettings();
		}
	}
}
