/*
 * Holds display settings for each alert type (a swatch colour plus source, info and data filters)
 * in a bindable list. Reset fills the list with one default entry for each of nine alert types.
 * Copy builds a new instance from freshly constructed entries. AreTheSame compares the list with
 * another one, matching entries by event type rather than by position.
 */
using System;
using System.ComponentModel;
using V264Player.Alerts;

namespace V264Player
{
  public class EventsSettings
  {
    /// <summary>
    /// Get returns the list object held in _settings itself. Set replaces that reference, so later
    /// Reset, Copy and AreTheSame calls work on the assigned list.
    /// </summary>
    public BindingList<EventSetting> Settings
    {
      get
      {
        return _settings;
      }
      set
      {
        _settings = value;
      }
    }
    BindingList<EventSetting> _settings = new BindingList<EventSetting>();

    /// <summary>
    /// Clears the list and then adds nine entries in a fixed order, ending with Count at 9. Each
    /// entry gets the colour from EventSetting.GetColourForEvenType and empty source, info and data
    /// filters.
    /// </summary>
    public void Reset()
    {
      _settings.Clear();
      _settings.Add(new EventSetting(new EventType(alertEventType.encoderConnect), EventSetting.GetColourForEvenType(alertEventType.encoderConnect), "", "", ""));
      _settings.Add(new EventSetting(new EventType(alertEventType.encoderDisconnect), EventSetting.GetColourForEvenType(alertEventType.encoderDisconnect), "", "", ""));
      _settings.Add(new EventSetting(new EventType(alertEventType.TriggeredEventType_IO), EventSetting.GetColourForEvenType(alertEventType.TriggeredEventType_IO), "", "", ""));
      _settings.Add(new EventSetting(new EventType(alertEventType.TriggeredEventType_GPS), EventSetting.GetColourForEvenType(alertEventType.TriggeredEventType_GPS), "", "", ""));
      _settings.Add(new EventSetting(new EventType(alertEventType.TriggeredEventType_VMD), EventSetting.GetColourForEvenType(alertEventType.TriggeredEventType_VMD), "", "", ""));
      _settings.Add(new EventSetting(new EventType(alertEventType.TriggeredEventType_Bookmark), EventSetting.GetColourForEvenType(alertEventType.TriggeredEventType_Bookmark), "", "", ""));
      _settings.Add(new EventSetting(new EventType(alertEventType.TriggeredEventType_ONVIF), EventSetting.GetColourForEvenType(alertEventType.TriggeredEventType_ONVIF), "", "", ""));
      _settings.Add(new EventSetting(new EventType(alertEventType.TriggeredEventType_Recording), EventSetting.GetColourForEvenType(alertEventType.TriggeredEventType_Recording), "", "", ""));
      _settings.Add(new EventSetting(new EventType(alertEventType.TriggeredEventType_Device), EventSetting.GetColourForEvenType(alertEventType.TriggeredEventType_Device), "", "", ""));
    }

    /// <summary>
    /// Each entry is rebuilt through the EventSetting constructor from the source entry's values.
    /// Adding entries to, or removing them from, the copy's list leaves this list unchanged.
    /// </summary>
    internal EventsSettings Copy()
    {
      EventsSettings es = new EventsSettings();
      foreach (EventSetting setting in _settings)
      {
        es.Settings.Add(new EventSetting(setting.EventType, setting.SwatchColour, setting.SourceFilter, setting.InfoFilter, setting.DataFilter));
      }
      return es;
    }

    /// <summary>
    /// Returns false for null or a different count. For each own entry, it scans the whole other
    /// list for entries with the same Event, and colour, info, source and data filter must all
    /// match. Order is ignored: [A, B] and [B, A] holding equal values give true.
    /// </summary>
    internal bool AreTheSame(BindingList<EventSetting> eventSettings)
    {
      //check the source and info are eqaual
      if(eventSettings == null)
      {
        return false;
      }
      if(this._settings.Count != eventSettings.Count)
      {
        return false;
      }
      foreach(var setting in this._settings)
      {
        // Set when at least one entry with the same Event was found. An own entry with no
        // counterpart makes the method return false. Two own entries of one event type can both
        // match the same single entry in the other list.
        bool doneOne = false;
        for(int i=0;i<eventSettings.Count;i++)
        {
          var es = eventSettings[i];
          if(es.EventType.Event == setting.EventType.Event)
          {
            if(es.SwatchColour != setting.SwatchColour)
            {
              return false;
            }
            if(es.InfoFilter != setting.InfoFilter)
            {
              return false;
            }
            if(es.SourceFilter != setting.SourceFilter)
            {
              return false;
            }
            if (es.DataFilter != setting.DataFilter)
            {
              return false;
            }
            doneOne = true;
          }
        }
        if(!doneOne)
        {
          return false;
        }
      }
      return true;
    }
  }
}
