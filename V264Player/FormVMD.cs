/*
 * Edits a text configuration of 16 day and 16 night sector values plus two schedule start times.
 * SetConfigText parses the downloaded text into the panels and pickers, and keeps the lines before
 * the first "s=" line in _lines along with the positions of the schedule and sectors lines.
 * buttonUpdate_Click rebuilds the full text from _lines and the controls, sends it through the
 * message sender and then asks for the file again. It depends on SetConfigText having filled
 * _lines and the three index fields first. NotifyAndClose can be called from any thread because it
 * queues its work onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.Common.VB20;

namespace V264Player
{
	partial class FormVMD : Form
	{
		/// <summary>
		/// Matches OnNotifyAndClose so that BeginInvoke can queue that method with its two string
		/// arguments.
		/// </summary>
		private delegate void OnNotifyAndCloseDelegate(string messageText, string messageCaption);

		private IMessageSender _messageSender;
		private string _streamName;
		/// <summary>
		/// Holds the untrimmed original lines that come before the first "s=" line. That line and
		/// every line after it are left out, because the sector lines are written out again from
		/// the panels.
		/// </summary>
		private List<string> _lines;
		/// <summary>
		/// Set while the message box is open, so a second queued OnNotifyAndClose that runs during
		/// the box's message loop does nothing.
		/// </summary>
		private bool _dialogShow;

		/// <summary>
		/// These hold the positions in the split text of the first day_schedule, night_schedule and
		/// sectors lines; -1 means the line was not found. They equal positions in _lines only for
		/// lines before the first "s=" line.
		/// </summary>
		private int _day_schedule_index=-1;
		private int _night_schedule_index=-1;
		private int _sectors_index=-1;

		public FormVMD(IMessageSender messageSender, string streamName)
		{
			_messageSender = messageSender;
			_streamName = streamName;
			InitializeComponent();
		}

		public string StreamName
		{
			get 
			{ 
				return _streamName; 
			}
		}


		/// <summary>
		/// Covers the main panel with the wait panel and a downloading message until SetConfigText
		/// hides it.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			Icon = Branding.Resources.app;
			Text = string.Format("{0} - VMD", _streamName);
			panelWait.Location = panelMain.Location;
			panelWait.BringToFront();
			labelWait.Text = Properties.Resources.DownloadingVMDconfiguration_pleasewait;
			
			
			base.OnLoad(e);
		}

		/// <summary>
		/// A page removed by checkBoxDayNight is no longer a child of tabControlMain, so it is
		/// added back before the form closes.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (!tabControlMain.TabPages.Contains(tabPageNight))
			{
				tabControlMain.TabPages.Add(tabPageNight);
			}
			base.OnClosing(e);
		}

		/// <summary>
		/// Example: "day_schedule=06:00:00" sets the day picker to today at 06:00.
		/// "day_schedule=off" fails TryParse, so the index is still recorded but the time is not
		/// set. "s=35   # sector 1" gives "35" from the text before the first space and sets day
		/// panel 1 to 35.
		/// </summary>
		public void SetConfigText(string text)
		{
			bool time_set_day=false;
			bool time_set_night = false;

			bool copy_line = true;
			int day_sector=0;
			int night_sector=0;

			// The indexes are reset so that a reload after an update does not keep positions from
			// the previous text.
			_day_schedule_index=-1;
			_night_schedule_index = -1;
			_sectors_index = -1;
			
			_lines = new List<string>();

			// Trim is applied only for matching, so any trailing '\r' stays in the line stored in
			// _lines.
			string[] list = text.Split('\n');
			for (int i = 0; i < list.Length; i++)
			{
			    

				string line = list[i].Trim();

				// Only the first match counts; a later duplicate schedule line falls through and
				// is copied unchanged.
				if (_day_schedule_index==-1 && line.StartsWith("day_schedule=", StringComparison.InvariantCultureIgnoreCase))
				{
					_day_schedule_index = i;
					TimeSpan ts;
					// The length check skips a key with no value; an unparsable value leaves the
					// picker at its current time.
					if (line.Length > "day_schedule=".Length && TimeSpan.TryParse(line.Substring("day_schedule=".Length), out ts))
					{
						dateTimePickerDay.Value = DateTime.Today.Add(ts);
						time_set_day = true;
					}
				}
				else if (_night_schedule_index == -1 && line.StartsWith("night_schedule=", StringComparison.InvariantCultureIgnoreCase))
				{
					_night_schedule_index = i;
					TimeSpan ts;
					if (line.Length > "night_schedule=".Length && TimeSpan.TryParse(line.Substring("night_schedule=".Length), out ts))
					{
						dateTimePickerNight.Value = DateTime.Today.Add(ts);
						time_set_night = true;
					}
				}
				else if (_sectors_index == -1 && line.StartsWith("sectors=", StringComparison.InvariantCultureIgnoreCase))
				{
					_sectors_index = i;
				}
				else if (line.StartsWith("s=", StringComparison.InvariantCultureIgnoreCase))
				{
					// From this line on, copy_line stays false, so no later line reaches _lines.
					copy_line = false;
					int day_num=0;
					if (line.Length > 2 && int.TryParse(line.Substring(2).Split(' ')[0].Trim(), out day_num))
					{
						// The counter advances only on a line that parses, so an unreadable "s="
						// line does not take a sector slot. Lines after the sixteenth are counted
						// but change no panel.
						switch (++day_sector)
						{
							case 1: vmdPanelDay1.Value = day_num; break;
							case 2: vmdPanelDay2.Value = day_num; break;
							case 3: vmdPanelDay3.Value = day_num; break;
							case 4: vmdPanelDay4.Value = day_num; break;
							case 5: vmdPanelDay5.Value = day_num; break;
							case 6: vmdPanelDay6.Value = day_num; break;
							case 7: vmdPanelDay7.Value = day_num; break;
							case 8: vmdPanelDay8.Value = day_num; break;
							case 9: vmdPanelDay9.Value = day_num; break;
							case 10: vmdPanelDay10.Value = day_num; break;
							case 11: vmdPanelDay11.Value = day_num; break;
							case 12: vmdPanelDay12.Value = day_num; break;
							case 13: vmdPanelDay13.Value = day_num; break;
							case 14: vmdPanelDay14.Value = day_num; break;
							case 15: vmdPanelDay15.Value = day_num; break;
							case 16: vmdPanelDay16.Value = day_num; break;
						}
					}
				}
				else if (line.StartsWith("n=", StringComparison.InvariantCultureIgnoreCase))
				{
					int night_num=0;
					if (line.Length > 2 && int.TryParse(line.Substring(2).Split(' ')[0].Trim(), out night_num))
					{
						switch (++night_sector)
						{
							case 1: vmdPanelNight1.Value = night_num; break;
							case 2: vmdPanelNight2.Value = night_num; break;
							case 3: vmdPanelNight3.Value = night_num; break;
							case 4: vmdPanelNight4.Value = night_num; break;
							case 5: vmdPanelNight5.Value = night_num; break;
							case 6: vmdPanelNight6.Value = night_num; break;
							case 7: vmdPanelNight7.Value = night_num; break;
							case 8: vmdPanelNight8.Value = night_num; break;
							case 9: vmdPanelNight9.Value = night_num; break;
							case 10: vmdPanelNight10.Value = night_num; break;
							case 11: vmdPanelNight11.Value = night_num; break;
							case 12: vmdPanelNight12.Value = night_num; break;
							case 13: vmdPanelNight13.Value = night_num; break;
							case 14: vmdPanelNight14.Value = night_num; break;
							case 15: vmdPanelNight15.Value = night_num; break;
							case 16: vmdPanelNight16.Value = night_num; break;
						}
					}
				}
				if (copy_line)
				{
					_lines.Add(list[i]);
				}
			}

			// The box is checked only if both schedule lines exist and both times parsed. Setting
			// it raises CheckedChanged, which shows or hides the night tab and the time pickers.
			checkBoxDayNight.Checked = _day_schedule_index != -1 && _night_schedule_index != -1 && time_set_day && time_set_night;
			
			// Parsing is finished, so the wait panel is removed and updating is allowed.
			panelWait.SendToBack();
			panelWait.Visible = false;
			buttonUpdate.Enabled = true;
		}

		public void NotifyAndClose(string messageText)
		{
			NotifyAndClose(messageText, string.Empty);
		}

		/// <summary>
		/// BeginInvoke returns at once; the message box and the close run later on the form's UI
		/// thread.
		/// </summary>
		public void NotifyAndClose(string messageText, string messageCaption)
		{
			BeginInvoke(new OnNotifyAndCloseDelegate(OnNotifyAndClose), messageText, messageCaption);
		}

		private void OnNotifyAndClose(string messageText, string messageCaption)
		{
			if (!_dialogShow)
			{
				_dialogShow = true;

				MyMessageBoxForm.Show(this, messageText, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);

				// Setting DialogResult closes the modally shown form and returns Abort to its
				// caller.
				DialogResult = DialogResult.Abort;

				_dialogShow = false;
			}
		}

		/// <summary>
		/// There are two paths. If both schedule lines were found, _lines is copied with those two
		/// lines rewritten in place. Otherwise a schedule block is inserted before the sectors
		/// line. If _sectors_index is -1, the first loop copies nothing, the block goes at the top,
		/// and Math.Max(0, -1) = 0 copies every line after it.
		/// </summary>
		private void buttonUpdate_Click(object sender, EventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			if (_day_schedule_index != -1 && _night_schedule_index != -1)
			{
				for (int j = 0; j < _lines.Count; j++)
				{
					if (j == _day_schedule_index)
					{
						// "HH:mm:ss" gives, for example, 20:00:00; an unchecked box writes "off"
						// for both schedules.
						sb.AppendFormat("day_schedule={0}", checkBoxDayNight.Checked ? dateTimePickerDay.Value.ToString("HH:mm:ss") : "off");
					}
					else if (j == _night_schedule_index)
					{
						sb.AppendFormat("night_schedule={0}", checkBoxDayNight.Checked ? dateTimePickerNight.Value.ToString("HH:mm:ss") : "off");
					}
					else
					{
						sb.Append(_lines[j]);
					}
					sb.Append("\n");
				}
			}
			else
			{
				for (int j = 0; j < _sectors_index; j++)
				{
					sb.Append(_lines[j]);
					sb.Append("\n");
				}
				sb.Append("#to activate schedules  enter time required in hrs:mins:secs    example  day_schedule=06:00:00   night_schedule=20:00:00\n");
				sb.Append("#default no schedules\tset as day_schedule=off     night_schedule=off\n");
				sb.AppendFormat("day_schedule={0}\n", checkBoxDayNight.Checked ? dateTimePickerDay.Value.ToString("HH:mm:ss") : "off");
				sb.AppendFormat("night_schedule={0}\n\n\n", checkBoxDayNight.Checked ? dateTimePickerNight.Value.ToString("HH:mm:ss") : "off");
				for (int j = Math.Max(0, _sectors_index); j < _lines.Count; j++)
				{
					sb.Append(_lines[j]);
					sb.Append("\n");
				}
			}

			//sector settings day
			sb.Append("s=");
			sb.Append(vmdPanelDay1.Value);
			sb.Append("   # sector 1\n");
			sb.Append("s=");
			sb.Append(vmdPanelDay2.Value);
			sb.Append("   # sector 2\n");
			sb.Append("s=");
			sb.Append(vmdPanelDay3.Value);
			sb.Append("   # sector 3\n");
			sb.Append("s=");
			sb.Append(vmdPanelDay4.Value);
			sb.Append("   # sector 4\n");
			sb.Append("s=");
			sb.Append(vmdPanelDay5.Value);
			sb.Append("   # sector 5\n");
			sb.Append("s=");
			sb.Append(vmdPanelDay6.Value);
			sb.Append("   # sector 6\n");
			sb.Append("s=");
			sb.Append(vmdPanelDay7.Value);
			sb.Append("   # sector 7\n");
			sb.Append("s=");
			sb.Append(vmdPanelDay8.Value);
			sb.Append("   # sector 8\n");
			sb.Append("s=");
			sb.Append(vmdPanelDay9.Value);
			sb.Append("   # sector 9\n");
			sb.Append("s=");
			sb.Append(vmdPanelDay10.Value);
			sb.Append("   # sector 10\n");
			sb.Append("s=");
			sb.Append(vmdPanelDay11.Value);
			sb.Append("   # sector 11\n");
			sb.Append("s=");
			sb.Append(vmdPanelDay12.Value);
			sb.Append("   # sector 12\n");
			sb.Append("s=");
			sb.Append(vmdPanelDay13.Value);
			sb.Append("   # sector 13\n");
			sb.Append("s=");
			sb.Append(vmdPanelDay14.Value);
			sb.Append("   # sector 14\n");
			sb.Append("s=");
			sb.Append(vmdPanelDay15.Value);
			sb.Append("   # sector 15\n");
			sb.Append("s=");
			sb.Append(vmdPanelDay16.Value);
			sb.Append("   # sector 16\n\n");
			//night settings
			sb.Append("#sensitivity settings as a percentage 1 - 100   max sensitivity = 100% -- Note n=0 sector not set  *****  n= night settings\n#night settings\n");
			sb.Append("n=");
			sb.Append(vmdPanelNight1.Value);
			sb.Append("   # sector 1\n");
			sb.Append("n=");
			sb.Append(vmdPanelNight2.Value);
			sb.Append("   # sector 2\n");
			sb.Append("n=");
			sb.Append(vmdPanelNight3.Value);
			sb.Append("   # sector 3\n");
			sb.Append("n=");
			sb.Append(vmdPanelNight4.Value);
			sb.Append("   # sector 4\n");
			sb.Append("n=");
			sb.Append(vmdPanelNight5.Value);
			sb.Append("   # sector 5\n");
			sb.Append("n=");
			sb.Append(vmdPanelNight6.Value);
			sb.Append("   # sector 6\n");
			sb.Append("n=");
			sb.Append(vmdPanelNight7.Value);
			sb.Append("   # sector 7\n");
			sb.Append("n=");
			sb.Append(vmdPanelNight8.Value);
			sb.Append("   # sector 8\n");
			sb.Append("n=");
			sb.Append(vmdPanelNight9.Value);
			sb.Append("   # sector 9\n");
			sb.Append("n=");
			sb.Append(vmdPanelNight10.Value);
			sb.Append("   # sector 10\n");
			sb.Append("n=");
			sb.Append(vmdPanelNight11.Value);
			sb.Append("   # sector 11\n");
			sb.Append("n=");
			sb.Append(vmdPanelNight12.Value);
			sb.Append("   # sector 12\n");
			sb.Append("n=");
			sb.Append(vmdPanelNight13.Value);
			sb.Append("   # sector 13\n");
			sb.Append("n=");
			sb.Append(vmdPanelNight14.Value);
			sb.Append("   # sector 14\n");
			sb.Append("n=");
			sb.Append(vmdPanelNight15.Value);
			sb.Append("   # sector 15\n");
			sb.Append("n=");
			sb.Append(vmdPanelNight16.Value);
			sb.Append("   # sector 16\n\n");
			sb.Append("end");

			// Encoding.ASCII turns any non-ASCII character into '?'. If the send reports failure,
			// nothing on the form changes.
			if (_messageSender.SendMessage(new SetConfigFileReqVB20MsgV2(_streamName, ConfigFileType.VMDR0240, Encoding.ASCII.GetBytes(sb.ToString()))))
			{
				// Blocks further edits while the file is requested again. SetConfigText hides the
				// panel and enables the button again when it is given the reloaded text.
				labelWait.Text = Properties.Resources.UpdatingVMDConfiguration_pleasewait;
				panelWait.BringToFront();
				panelWait.Visible = true;
				buttonUpdate.Enabled = false;
				//need to re-download file to check was all ok...
				_messageSender.SendMessage(new GetConfigFileReqVB20MsgV2(_streamName, ConfigFileType.VMDR0240));
			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes the modal form with OK.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Moves all 16 day panels together. Example: track value 70 shows "70 %", and each
		/// assignment copies from a panel set earlier in the chain, so every panel takes the value
		/// that the first two panels return.
		/// </summary>
		private void trackBarDay_Scroll(object sender, EventArgs e)
		{
			labelAllDayPercent.Text = string.Format("{0} %", trackBarDay.Value);

			vmdPanelDay13.Value = vmdPanelDay14.Value = trackBarDay.Value;
			vmdPanelDay16.Value = vmdPanelDay15.Value = vmdPanelDay13.Value;
			vmdPanelDay12.Value = vmdPanelDay16.Value;
			vmdPanelDay11.Value = vmdPanelDay12.Value;
			vmdPanelDay10.Value = vmdPanelDay11.Value;
			vmdPanelDay9.Value = vmdPanelDay10.Value;
			vmdPanelDay8.Value = vmdPanelDay9.Value;
			vmdPanelDay7.Value = vmdPanelDay8.Value;
			vmdPanelDay6.Value = vmdPanelDay7.Value;
			vmdPanelDay5.Value = vmdPanelDay6.Value;
			vmdPanelDay4.Value = vmdPanelDay5.Value;
			vmdPanelDay3.Value = vmdPanelDay4.Value;
			vmdPanelDay2.Value = vmdPanelDay3.Value;
			vmdPanelDay1.Value = vmdPanelDay2.Value;
		}

		/// <summary>
		/// Same as the day handler, but the chain starts from night panels 16 and 15.
		/// </summary>
		private void trackBarNight_Scroll(object sender, EventArgs e)
		{
			labelAllNightPercent.Text = string.Format("{0} %", trackBarNight.Value);
			vmdPanelNight15.Value = vmdPanelNight16.Value = trackBarNight.Value;
			vmdPanelNight14.Value = vmdPanelNight16.Value;
			vmdPanelNight13.Value = vmdPanelNight14.Value;
			vmdPanelNight12.Value = vmdPanelNight13.Value;
			vmdPanelNight11.Value = vmdPanelNight12.Value;
			vmdPanelNight10.Value = vmdPanelNight11.Value;
			vmdPanelNight9.Value = vmdPanelNight10.Value;
			vmdPanelNight8.Value = vmdPanelNight9.Value;
			vmdPanelNight7.Value = vmdPanelNight8.Value;
			vmdPanelNight6.Value = vmdPanelNight7.Value;
			vmdPanelNight5.Value = vmdPanelNight6.Value;
			vmdPanelNight4.Value = vmdPanelNight5.Value;
			vmdPanelNight3.Value = vmdPanelNight4.Value;
			vmdPanelNight2.Value = vmdPanelNight3.Value;
			vmdPanelNight1.Value = vmdPanelNight2.Value;

		}

		/// <summary>
		/// Unchecking removes the night tab and hides both time pickers; buttonUpdate_Click then
		/// writes "off" for both schedule lines.
		/// </summary>
		private void checkBoxDayNight_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxDayNight.Checked)
			{
				if (!tabControlMain.TabPages.Contains(tabPageNight))
				{
					tabControlMain.TabPages.Add(tabPageNight);
				}
			}
			else
			{
				if (tabControlMain.TabPages.Contains(tabPageNight))
				{
					tabControlMain.TabPages.Remove(tabPageNight);
				}
			}
			labelDayStartTime.Visible = labelNightStartTime.Visible = dateTimePickerDay.Visible = dateTimePickerNight.Visible = checkBoxDayNight.Checked;
		}

	}
}
