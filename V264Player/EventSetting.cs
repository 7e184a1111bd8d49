/*
 * Holds the display settings for one event type: a swatch colour and three text filters. Every
 * property setter raises PropertyChanged so bound views refresh. Because Color is excluded from
 * XML serialization, the colour travels as a string through a separate property. A small bordered
 * swatch image is drawn fresh on each read. ResetSettings restores the default colour and clears
 * the filters.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing;
using V264Player.Alerts;


namespace V264Player
{
    [Serializable]
    public class EventSetting : INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Side length in pixels of the square swatch bitmap.
        /// </summary>
        private const int SWITCH_SIZE = 16;

        private string _sourceFilter = "";
        private string _infoFilter = "";
        private string _dataFilter = "";
        private Color _swatchColour = Color.Tan;

        private EventType _eventType;
        #endregion // Fields

        #region Events
        /// <summary>
        /// Copies the delegate to a local first, so a subscriber removing itself between the null
        /// check and the call cannot cause a null invocation.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged; protected void OnPropertyChanged(string name) { PropertyChangedEventHandler handler = PropertyChanged; if (handler != null) handler(this, new PropertyChangedEventArgs(name)); }
        #endregion // Events

        #region Constructors
        /// <summary>
        /// Leaves the field defaults in place (empty filters, Tan colour). XmlSerializer needs a
        /// parameterless constructor to rebuild instances.
        /// </summary>
        public EventSetting()
        {

        }

        /// <summary>
        /// Assigns through the properties rather than the fields. No handler can be attached yet,
        /// so no PropertyChanged is actually raised here.
        /// </summary>
        public EventSetting(EventType eventType, Color swatchColour, string sourceFilter, string infoFilter, string dataFilter)
        {
            EventType = eventType;
            SwatchColour = swatchColour;
            SourceFilter = sourceFilter;
            InfoFilter = infoFilter;
            DataFilter = dataFilter;
        }
        #endregion // Constructors

        #region Properties
        public EventType EventType
        {
            get { return _eventType; }
            set
            {
                _eventType = value;
                OnPropertyChanged("EventType");
            }
        }

        [XmlIgnore]
        public Color SwatchColour
        {
            get { return _swatchColour; }
            set
            {
                _swatchColour = value;
                OnPropertyChanged("SwatchColour");
            }
        }

        /// <summary>
        /// Serialized in place of SwatchColour. It converts through the Globals helpers and passes
        /// Tan, matching the field default, as the second argument.
        /// </summary>
        [XmlElement("XmlSwatchColour")]
        public string XmlSwatchColour
        {
            get { return Globals.SerializeColor(SwatchColour); }
            set { SwatchColour = Globals.DeserializeColor(value, Color.Tan); }
        }

        [XmlIgnore]
        public Bitmap SwatchColourBitmap
        {
            get
            {
                // A new bitmap is created on every read, so the caller owns it and should dispose
                // it.
                Bitmap bmp = new Bitmap(SWITCH_SIZE, SWITCH_SIZE);
                using (Graphics g = Graphics.FromImage(bmp))
                using (SolidBrush brushBack = new SolidBrush(Color.Black))
                using (SolidBrush brushFore = new SolidBrush(_swatchColour))
                {
                    g.FillRectangle(brushBack, 0, 0, SWITCH_SIZE, SWITCH_SIZE);
                    // Painting the whole square black, then a 14x14 fill at offset (1,1), leaves a
                    // one-pixel black border around the colour.
                    g.FillRectangle(brushFore, 1, 1, SWITCH_SIZE - 2, SWITCH_SIZE - 2);
                }
                return bmp;
            }
        }

        public string SourceFilter
        {
            get { return _sourceFilter; }
            set 
            {
                _sourceFilter = value; 
                OnPropertyChanged("SourceFilter");
            }
        }

        public string InfoFilter
        {
            get { return _infoFilter; }
            set 
            { 
                _infoFilter = value;
                OnPropertyChanged("InfoFilter");
            }
        }

        public string DataFilter
        {
            get { return _dataFilter; }
            set 
            {
                _dataFilter = value;
                OnPropertyChanged("DataFilter");
            }
        }
        #endregion // Properties

        #region Methods
        /// <summary>
        /// Changes only the colour and the filters; EventType keeps its value.
        /// </summary>
        public void ResetSettings()
        {
            SwatchColour = GetColourForEvenType(EventType.Event);
            SourceFilter = "";
            InfoFilter = "";
            DataFilter = "";
        }

        /// <summary>
        /// Maps each listed alert type to a fixed colour. For example, TriggeredEventType_Recording
        /// gives Red, and any unlisted value falls through to DEFAULT_SWATCH_COLOUR (Silver).
        /// </summary>
        public static Color GetColourForEvenType(alertEventType eventType)
        {
            switch (eventType)
            {
                case alertEventType.encoderConnect:
                    return Color.White;
                case alertEventType.encoderDisconnect:
                    return Color.DimGray;
                case alertEventType.TriggeredEventType_IO:
                    return Color.FromArgb(0, 254, 255);
                case alertEventType.TriggeredEventType_GPS:
                    return Color.FromArgb(128, 63, 3);
                case alertEventType.TriggeredEventType_VMD:
                    return Color.FromArgb(19, 196, 2);
                case alertEventType.TriggeredEventType_Bookmark:
                    return Color.FromArgb(255, 255, 42);
                case alertEventType.TriggeredEventType_ONVIF:
                    return Color.FromArgb(255, 128, 255);
                case alertEventType.TriggeredEventType_Recording:
                    return Color.Red;
                case alertEventType.TriggeredEventType_Device:
                    return Color.FromArgb(255, 131, 0);
                default:
                    return DEFAULT_SWATCH_COLOUR;
            }
        }
        #endregion // Methods

        /// <summary>
        /// Static initializers run before any static member is used, so the switch default can
        /// safely reference this even though it is declared below the method.
        /// </summary>
        public static readonly Color DEFAULT_SWATCH_COLOUR = Color.Silver;
    }
}
