/*
 * Callback contract through which AlertsSystem hands raised alerts to the user interface.
 */
namespace V264Player.Alerts
{
    public interface IAlertCallbacks
    {
        void HighlightStreamBoarder(string streamUrl, bool highlightWindow, bool openWindowIfNotVisible);

        void AddConnectDisconnectToLiveEventsUI(EventData eventToPlay, bool alerted);
    }
}
