namespace V264Player
{
    /// <summary>
    /// Callbacks from a timeline swatch popup.
    /// </summary>
    public interface IPopupCallback
    {
        void SelectSwatch(EventTimeLineSwatch swatch);

        void PlayFromSwatch(EventTimeLineSwatch swatch);

        // This code appeared in the popup code and used for click and double click generating a repeating code and an if was needed
        bool CanWePlayOrDownloadEvent(DisplayEventData eventData);
    }
}
