/*
 * Exercises the player's event features, both in a running session and on single objects: the live
 * event list, timeline drawing and its popup, adding and deleting rows, the escaping used by quick
 * search, matching of repeated live events, swatch colouring, timeline zoom and pan limits, the
 * hour ticker's drawing, and the alert system's filter matching and queueing. The session test
 * drives FormMain through private members reached by PlayerSession helpers. Because results appear
 * later on the UI, it waits for the expected state after each step. The other tests build their
 * objects directly and use reflection only to reach private methods and fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melledor.StreamingServer.Comms.Common.VB20;
using V264Player.Alerts;
using Xunit;

namespace V264Player.Tests
{
    public class EventsTests
    {
        [Fact]
        public void LiveAlarmEventsSwitchedOnReachTheListAndTheTimeline()
        {
            PlayerSession.Run(session =>
            {
                var tree = PlayerSession.Field<TreeView>(session.Main, "treeViewStreams");
                // Waiting for all four stream nodes before picking one keeps the selection from
                // racing the tree's loading.
                PlayerSession.WaitFor(() => tree.Nodes.Count == 4);
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "Gate");
                PlayerSession.Field<Button>(session.Main, "btnShowHideEventsList").PerformClick();
                // Live alarm events are switched on for the selected node; the last step of this
                // test checks the stream's server-side flag when they are switched off.
                PlayerSession.Call(session.Main, "liveAlarmEventsOnToolStripMenuItem_Click", null, null);

                // The stand-in reports Gate's two configured events as just happened; the list shows the newest first.
                var grid = PlayerSession.Field<DataGridView>(session.Main, "dataGridViewLiveEvents");
                PlayerSession.WaitFor(() => grid.Rows.Count == 2);
                // The Information cells are compared in display order, so this checks both the
                // text and the newest-first ordering.
                Assert.Equal(new[] { "Alarm input 1 on", "Motion at the gate" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Information"].FormattedValue));

                // Drawn on the timeline: a swatch of the event's colour on the line for each.
                var timeline = PlayerSession.Field<ControlEventsTimeline>(session.Main, "controlEventsTimeline");
                var target = PlayerSession.Field<Panel>(timeline, "eventsTimeLineRenderTarget");
                // The live view spans the last hour once the timeline's clock has ticked.
                PlayerSession.WaitFor(() => timeline.ViewEndTime - timeline.ViewStartTime == TimeSpan.FromHours(1));
                // The render target is drawn into a bitmap of its own size so that pixels can be
                // read at each swatch's recorded X and Y.
                using (var bitmap = new Bitmap(target.Width, target.Height))
                {
                    target.DrawToBitmap(bitmap, new Rectangle(Point.Empty, target.Size));
                    var swatches = PlayerSession.Field<List<EventTimeLineSwatch>>(timeline, "_listOfData");
                    Assert.Equal(2, swatches.Count);
                    // Each swatch's pixel must equal its DefaultSwatchColour, so the swatch is
                    // drawn where the list records it and in its chosen colour.
                    Assert.All(swatches, s => Assert.Equal(s.DefaultSwatchColour.ToArgb(), bitmap.GetPixel(s.X, s.Y).ToArgb()));
                    // The two swatches are more than half the width apart, so they are spread
                    // across the hour rather than drawn close together.
                    Assert.True(swatches.Max(s => s.X) - swatches.Min(s => s.X) > target.Width / 2);

                    // A right click on a swatch lists its events in a popup whose close button is on top.
                    var first = swatches.OrderBy(s => s.X).First();
                    // The mouse args carry position 0,0, so the swatch is given by the cursor,
                    // moved to the swatch's point converted to screen coordinates.
                    Cursor.Position = target.PointToScreen(new Point(first.X, first.Y));
                    PlayerSession.Call(timeline, "eventsTimeLineRenderTarget_MouseUp", target, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                    var popup = PlayerSession.Field<FormPopupEventSelector>(timeline, "_popupEventSelector");
                    var close = PlayerSession.Field<Button>(popup, "btnClose");
                    PlayerSession.WaitFor(() => popup.Visible);
                    // GetChildAtPoint at the button's centre returns the button only if no other
                    // child of the popup covers it.
                    Assert.Same(close, popup.GetChildAtPoint(new Point(close.Left + close.Width / 2, close.Top + close.Height / 2)));
                    close.PerformClick();
                }

                // The list as its button shows it holds a whole row: a bookmark's live row (5 s back, inside
                // the view the list is filtered to) is listed, a middle row is selected and cleared, and
                // the grid keeps the table's rows.
                var table = PlayerSession.Field<DataTable>(session.Main, "_alarmLiveEvents");
                session.Main.SendMessage(new AddBookmarkVB20MsgV1("Gate", 5, "1", "Gate bookmark", 0));
                // The table is the list's data source; the grid is checked against it after each
                // change.
                PlayerSession.WaitFor(() => table.Rows.Count == 3);
                Assert.Equal(3, grid.Rows.Count);
                // A non-zero displayed count means the rows can be seen, not only that they are
                // held.
                Assert.NotEqual(0, grid.DisplayedRowCount(false));
                // Row 1 of three is the middle one; deleting it must remove the matching table row
                // so that table and grid stay equal.
                grid.CurrentCell = grid.Rows[1].Cells[0];
                PlayerSession.Field<ToolStripMenuItem>(session.Main, "contextEventsDeleteSelectedEvent").PerformClick();
                Assert.Equal(2, table.Rows.Count);
                Assert.Equal(2, grid.Rows.Count);

                PlayerSession.Call(session.Main, "liveAlarmEventsOffToolStripMenuItem_Click", null, null);
                // Switching off is confirmed on the server's copy of the stream config, not in the
                // UI.
                PlayerSession.WaitFor(() => !session.Server.Config.FindStream("Gate").AlarmEvents);
            });
        }

        [Theory]
        [InlineData("50%", "Fuel 50% low")]
        [InlineData("[door]", "Input [door] open")]
        [InlineData("o'brien", "Badge O'Brien")]
        [InlineData("a*b", "Zone a*b")]
        public void QuickSearchMatchesItsTextLiterally(string search, string expected)
        {
            var table = new DataTable();
            table.Columns.Add("Information");
            foreach (var info in new[] { "Fuel 50% low", "Fuel 500 low", "Input [door] open", "Input d open", "Badge O'Brien", "Zone a*b", "Zone axxb" })
                table.Rows.Add(info);
            // EscapeFilterLikeValue is private and static on FormMain, so it is reached by
            // reflection and invoked with a null target.
            var escaped = (string)typeof(FormMain).GetMethod("EscapeFilterLikeValue", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { search });
            // In a DataView RowFilter, * and % are wildcards, brackets enclose a literal and a
            // single quote ends the string. Used raw, each search would also match its near
            // neighbour (Fuel 500 low, Input d open, Zone axxb), and the quote would break the
            // expression.
            var view = new DataView(table) { RowFilter = string.Format("[Information] LIKE '*{0}*'", escaped) };
            // Exactly one row must match. "o'brien" still finds "Badge O'Brien" because DataTable
            // string comparisons ignore case by default.
            Assert.Equal(new[] { expected }, view.Cast<DataRowView>().Select(r => (string)r["Information"]));
        }

        [Fact]
        public void ALiveEventIsARepeatOnlyWhenEveryFieldMatches()
        {
            // A fixed time means the only differences between events are the fields the lambda
            // varies.
            var time = new DateTime(2026, 12, 12, 9, 15, 0);
            Func<string, string, string, DisplayEventData> ev = (stream, source, data) =>
                new DisplayEventData(true, time, TriggeredEventTypes.VMD, stream, source, "Motion", data, TimeSpan.Zero, 0, "");
            // Identical stream, source and data match; changing any one field breaks the match.
            Assert.True(DisplayEventData.MatchingLiveEvent(ev("Gate", "1", ""), ev("Gate", "1", "")));
            Assert.False(DisplayEventData.MatchingLiveEvent(ev("Gate", "1", ""), ev("Gate", "2", "")));
            Assert.False(DisplayEventData.MatchingLiveEvent(ev("Gate", "1", ""), ev("Gate", "1", "x")));
            Assert.False(DisplayEventData.MatchingLiveEvent(ev("Gate", "1", ""), ev("Yard", "1", "")));
            // The NoStreamNameCheck variant ignores the stream, so Gate and Yard events with equal
            // source and data match.
            Assert.True(DisplayEventData.MatchingLiveEventNoStreamNameCheck(ev("Gate", "1", ""), ev("Yard", "1", "")));
            // A null pair yields false rather than an exception.
            Assert.False(DisplayEventData.MatchingLiveEvent(null, null));
        }

        [Fact]
        public void TimelineOptionsColourAnEventByTypeAndFirstMatchingFilter()
        {
            // An IO event from source "2" whose description is "Door open", which the filtered
            // settings below test against.
            var ded = new DisplayEventData(true, DateTime.Now, TriggeredEventTypes.IO, "Gate", "2", "Door open", "", TimeSpan.Zero, 0, "");
            var swatch = new EventTimeLineSwatch(null, ded);
            var settings = new EventsSettings();
            // The colour is recalculated on every call because the settings list changes between
            // checks.
            Func<Color> colour = () => { swatch.CalculateDefaultSwatchColour(settings); return swatch.DefaultSwatchColour; };

            settings.Settings.Add(new EventSetting(new EventType(alertEventType.TriggeredEventType_VMD), Color.Red, "", "", ""));
            // With only a VMD setting, none applies to this IO event, so it gets
            // DEFAULT_SWATCH_COLOUR.
            Assert.Equal(EventSetting.DEFAULT_SWATCH_COLOUR, colour());
            settings.Settings.Add(new EventSetting(new EventType(alertEventType.TriggeredEventType_IO), Color.Blue, "", "", ""));
            Assert.Equal(Color.Blue, colour());
            // A filtered setting that fails leaves the colour; one that matches (any case) wins.
            settings.Settings.Add(new EventSetting(new EventType(alertEventType.TriggeredEventType_IO), Color.Green, "", "WINDOW", ""));
            // The green setting's "WINDOW" filter does not match "Door open", so blue stays.
            Assert.Equal(Color.Blue, colour());
            settings.Settings.Insert(0, new EventSetting(new EventType(alertEventType.TriggeredEventType_IO), Color.Yellow, "", "DOOR", ""));
            // "DOOR" matches "Door open" despite case, and as first in the list it wins over blue.
            Assert.Equal(Color.Yellow, colour());
        }

        [Fact]
        public void TimelineZoomKeepsThePointUnderTheCursorAndPanKeepsTheWidthInsideTheData()
        {
            using (var timeline = new ControlEventsTimeline())
            {
                var start = new DateTime(2026, 12, 12, 10, 0, 0);
                timeline.SetHistoricEvents_StartEnd(start, start.AddHours(2));
                // ResetView shows the whole two hours set as the data range.
                timeline.ResetView();
                timeline.SetBindingSource(null, true, false);
                // Zoom is private; its first argument is the cursor's fraction across the view and
                // its second scales the view's width.
                Action<double, double> zoom = (at, factor) => timeline.GetType().GetMethod("Zoom", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(timeline, new object[] { at, factor });

                // Zoom at 0.25 by 0.5 on 10:00–12:00: the point under the cursor is 10:30 and the
                // new width is one hour, so the start is 10:30 minus a quarter hour, giving
                // 10:15–11:15.
                zoom(0.25, 0.5);
                Assert.Equal(start.AddMinutes(15), timeline.ViewStartTime);
                Assert.Equal(start.AddMinutes(75), timeline.ViewEndTime);
                // A drag past either end stops there and keeps the hour the view shows.
                var pan = timeline.GetType().GetMethod("Pan", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(double), typeof(double), typeof(bool) }, null);
                // Shifting back by an hour would give 9:15–10:15; the view is held at the data's
                // start and keeps its hour, ending at 11:00.
                pan.Invoke(timeline, new object[] { 3600000.0, -3600000.0, false });
                Assert.Equal(start.AddHours(1), timeline.ViewEndTime);
                // Shifting forward two hours from 10:00–11:00 would overrun 12:00, so the view
                // stops at 11:00–12:00.
                pan.Invoke(timeline, new object[] { 3600000.0, 7200000.0, false });
                Assert.Equal(start.AddHours(1), timeline.ViewStartTime);
                // A factor of 4 on one hour asks for four hours; the view is clamped to the two
                // hours of data.
                zoom(0.5, 4);
                Assert.Equal(start, timeline.ViewStartTime);
                Assert.Equal(start.AddHours(2), timeline.ViewEndTime);
                // 0.0001 of two hours is 0.72 s, below the 30 s minimum width the view is held to.
                zoom(0.5, 0.0001);
                Assert.Equal(TimeSpan.FromSeconds(30), timeline.ViewEndTime - timeline.ViewStartTime);
            }
        }

        [Fact]
        public void TickerMarksTenMinutesOnAnHourAndNamesTheRange()
        {
            // Marks are read at row 39, just above the ticker's Y.
            var ticker = new RenderTimelineTicker { X = 0, Y = 40 };
            var start = new DateTime(2026, 12, 12, 10, 0, 0);
            using (var bitmap = new Bitmap(700, 50))
            using (var g = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Regular, GraphicsUnit.Pixel))
            {
                g.Clear(Color.Black);
                // Scale is 600 px per hour, or 600/3,600,000 px per ms, so ten minutes is 100 px
                // and the hour ends at x = 600.
                ticker.Draw(g, 600, 600.0 / 3600000, start, start.AddHours(1), new Point(610, 8), font);
                // Hours in turquoise at both ends, ten minutes in green every 100 px, nothing at 5 min steps' halves.
                Assert.Equal(Color.Turquoise.ToArgb(), bitmap.GetPixel(0, 39).ToArgb());
                Assert.Equal(Color.Turquoise.ToArgb(), bitmap.GetPixel(600, 39).ToArgb());
                Assert.All(new[] { 100, 200, 300, 400, 500 }, x => Assert.Equal(Color.LimeGreen.ToArgb(), bitmap.GetPixel(x, 39).ToArgb()));
                // x = 125 is 12.5 minutes, between marks, and stays background black.
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(125, 39).ToArgb());
                // The text is drawn from (610, 8); an edge past 616 shows the drawn text's width
                // is recorded.
                Assert.True(ticker.EdgeOfTextRender > 616);
            }
        }

        [Fact]
        public void AnAlertIsRaisedOnlyForAnEnabledSettingOfTheEventsTypeWhoseFiltersMatch()
        {
            // Comma lists share "3", so they match; "13" is not taken as 1 or 3.
            Assert.True(AlertsSystem.IsMatchingFilter("2,3", "1,3"));
            Assert.False(AlertsSystem.IsMatchingFilter("13", "1,3"));
            // "Video In" matches "VIDEO" in the list despite case.
            Assert.True(AlertsSystem.IsMatchingFilter("Video In", "audio,VIDEO"));
            Assert.False(AlertsSystem.IsMatchingFilter("", "1"));
            // An empty filter against an empty value matches, while an empty value fails a
            // non-empty filter.
            Assert.True(AlertsSystem.IsMatchingFilter("", ""));

            var raised = new RaisedAlerts();
            var alerts = new AlertsSystem(raised);
            try
            {
                var encoder = alerts.GetEncoder("Stand-in", "ENC-0001");
                // VMD and IO are switched on, IO only for source "2"; the change takes effect
                // through UpdateEncoder.
                encoder.Settings.First(s => s.EventType.Event == alertEventType.TriggeredEventType_VMD).Enabled = true;
                encoder.Settings.First(s => s.EventType.Event == alertEventType.TriggeredEventType_IO).Enabled = true;
                encoder.Settings.First(s => s.EventType.Event == alertEventType.TriggeredEventType_IO).SourceFilter = "2";
                alerts.UpdateEncoder("Stand-in", encoder);
                var queued = PlayerSession.Field<List<EventData>>(alerts, "_eventDataList");
                // The sound slot is taken, so no alert sound is played here (Mono has no sound device).
                alerts.GetType().GetField("_eventSoundToPlay", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(alerts, new EventData());
                Func<TriggeredEventTypes, string, DisplayEventData> ev = (type, source) => new DisplayEventData(true, DateTime.Now, type, "Gate", source, "", "", TimeSpan.Zero, 0, "");

                // GPS is not enabled, so nothing is queued even though server and encoder names
                // differ only in case.
                alerts.ProcessAlert("STAND-IN", "enc-0001", alertEventType.TriggeredEventType_GPS, "", ev(TriggeredEventTypes.GPS, "1"));
                // IO from source "1" fails the "2" filter.
                alerts.ProcessAlert("Stand-in", "ENC-0001", alertEventType.TriggeredEventType_IO, "", ev(TriggeredEventTypes.IO, "1"));
                // ENC-0002 is a different encoder, whose settings were not changed here.
                alerts.ProcessAlert("Stand-in", "ENC-0002", alertEventType.TriggeredEventType_VMD, "", ev(TriggeredEventTypes.VMD, "1"));
                Assert.Empty(queued);
                // VMD is queued although the names are given in other letter case.
                alerts.ProcessAlert("STAND-IN", "enc-0001", alertEventType.TriggeredEventType_VMD, "", ev(TriggeredEventTypes.VMD, "1"));
                // The "gate" passed here is the value later seen in HighlightStreamBoarder, and
                // source "2" passes the IO filter.
                alerts.ProcessAlert("Stand-in", "ENC-0001", alertEventType.TriggeredEventType_IO, "gate", ev(TriggeredEventTypes.IO, "2"));
                // The queue holds both alerts in arrival order.
                Assert.Equal(new[] { alertEventType.TriggeredEventType_VMD, alertEventType.TriggeredEventType_IO }, queued.Select(q => q.AlertSetting.EventType.Event).ToArray());
                // Raised half a second after it came in: the stream's video is highlighted.
                PlayerSession.WaitFor(() => raised.Urls.Contains("gate"), 3000);
            }
            finally
            {
                // The private timer is stopped before Stop so no tick runs against the stopping
                // system.
                PlayerSession.Field<System.Timers.Timer>(alerts, "_timerProcessAlerts").Enabled = false;
                alerts.Stop();
            }
        }

        /// <summary>
        /// Records each stream URL passed to HighlightStreamBoarder. The lock guards additions made
        /// on the System.Timers.Timer thread while the test polls the list.
        /// </summary>
        private class RaisedAlerts : IAlertCallbacks
        {
            public readonly List<string> Urls = new List<string>();
            public void HighlightStreamBoarder(string streamUrl, bool highlightWindow, bool openWindowIfNotVisible) { lock (Urls) Urls.Add(streamUrl); }
            public void AddConnectDisconnectToLiveEventsUI(EventData eventToPlay, bool alerted) { }
        }
}
}
