/*
 * Holds one alert rule: an event type, an on/off flag, a media path and three text filters. Each
 * setter stores its value and then raises PropertyChanged with the property's own name, so bound
 * views can refresh. The event fires on every assignment, even when the new value equals the old
 * one.
 */
namespace V264Player.Alerts
{
    public class AlertSetting : System.ComponentModel.INotifyPropertyChanged
    {
        EventType _eventType;
        bool _enabled;
        string _mediaPath;
        /// <summary>
        /// The filters start as empty strings, while _mediaPath starts null; the full constructor
        /// overwrites all of them, including with null.
        /// </summary>
        string _sourceFilter = "";
        string _infoFilter = "";
        string _dataFilter = "";

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The delegate is copied to a local before the null check, so a handler removed on
            // another thread between the check and the call cannot cause a null invocation.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        public EventType EventType
        {
            get { return _eventType; }
            set { _eventType = value; OnPropertyChanged("EventType"); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; OnPropertyChanged("Enabled"); }
        }
        public string MediaPath
        {
            get { return _mediaPath; }
            set { _mediaPath = value; OnPropertyChanged("MediaPath"); }
        }
        public string SourceFilter
        {
            get { return _sourceFilter; }
            set { _sourceFilter = value; OnPropertyChanged("SourceFilter"); }
        }
        public string InfoFilter
        {
            get { return _infoFilter; }
            set { _infoFilter = value; OnPropertyChanged("InfoFilter"); }
        }
        public string DataFilter
        {
            get { return _dataFilter; }
            set { _dataFilter = value; OnPropertyChanged("DataFilter"); }
        }
        public AlertSetting()
        {
        }
        /// <summary>
        /// Assigns through the properties rather than the fields, so each assignment runs
        /// OnPropertyChanged.
        /// </summary>
        public AlertSetting(EventType eventType, bool enabled, string mediaPath,string sourceFilter, string infoFilter, string dataFilter)
        {
            EventType = eventType;
            Enabled = enabled;
            MediaPath = mediaPath;
            SourceFilter = sourceFilter;
            InfoFilter = infoFilter;
            DataFilter = dataFilter;
        }
    }
}
