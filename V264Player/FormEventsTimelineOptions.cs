using System.Windows.Forms;

namespace V264Player
{
    /// <summary>
    /// Hosts ControlEventsTimelineOptions on a copy of the timeline's event settings.
    /// </summary>
    public partial class FormEventsTimelineOptions : Form
    {
        public FormEventsTimelineOptions()
        {
            InitializeComponent();
        }

        public EventsSettings Settings
        {
            get { return controlEventsTimelineOptions.EventSettings; }
            set { controlEventsTimelineOptions.EventSettings = value; }
        }
    }
}
