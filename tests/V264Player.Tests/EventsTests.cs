using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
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
                PlayerSession.WaitFor(() => tree.Nodes.Count == 3);
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "Gate");
                PlayerSession.Call(session.Main, "btnShowHideEventsList_Click", null, null);
                PlayerSession.Call(session.Main, "liveAlarmEventsOnToolStripMenuItem_Click", null, null);

                // The stand-in sends Gate's two configured events, the newest now.
                var grid = PlayerSession.Field<DataGridView>(session.Main, "dataGridViewLiveEvents");
                PlayerSession.WaitFor(() => grid.Rows.Count == 2);
                Assert.Equal(new[] { "Alarm input 1 on", "Motion at the gate" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((System.Data.DataRowView)r.DataBoundItem)["Information"]));

                // Drawn on the timeline: a swatch of the event's colour on the line for each.
                var timeline = PlayerSession.Field<ControlEventsTimeline>(session.Main, "controlEventsTimeline");
                var target = PlayerSession.Field<Panel>(timeline, "eventsTimeLineRenderTarget");
                using (var bitmap = new Bitmap(target.Width, target.Height))
                {
                    target.DrawToBitmap(bitmap, new Rectangle(Point.Empty, target.Size));
                    var swatches = PlayerSession.Field<List<EventTimeLineSwatch>>(timeline, "_listOfData");
                    Assert.Equal(2, swatches.Count);
                    Assert.All(swatches, s => Assert.Equal(s.DefaultSwatchColour.ToArgb(), bitmap.GetPixel(s.X, s.Y).ToArgb()));
                    Assert.True(swatches.Max(s => s.X) - swatches.Min(s => s.X) > target.Width / 2);
                }

                PlayerSession.Call(session.Main, "liveAlarmEventsOffToolStripMenuItem_Click", null, null);
                PlayerSession.WaitFor(() => !session.Server.Config.FindStream("Gate").AlarmEvents);
            });
        }
    }
}
