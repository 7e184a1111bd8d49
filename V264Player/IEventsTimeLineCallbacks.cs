using System.Data;

namespace V264Player
{
    /// <summary>
    /// Callbacks from the events timeline to the form that hosts it.
    /// </summary>
    public interface IEventsTimeLineCallbacks
    {
        bool IsDataRowSelected(DataRow dr);

        // Connect / Disconnect
        void Timeline_UpdateUILiveEvents();

        void AdvPlayBk_Rewd_MouseDown();
        void AdvPlayBk_Rewd_MouseUp();
        void AdvPlayBk_FastFwd_MouseDown();
        void AdvPlayBk_FastFwd_MouseUp();
        void AdvPlayBk_StepBack_MouseDown();
        void AdvPlayBk_StepForward_MouseDown();
        void AdvPlayBk_Play_MouseDown();
        void AdvPlayBk_PlaybackSpeed_Faster_MouseDown();
        void AdvPlayBk_PlaybackSpeed_Slower_MouseDown();
        void AdvPlayBk_Stop_MouseDown();
        void AdvPlayBk_DirectPlay_MouseDown();

        void PlaySelectedEvent();
        void DownloadSelectedEvent();
        void SetUpdateOfDatagrid(bool updateOn);

        void RenderOfTimeline();
        void UpdateDataGridSelectionFromTimeline(DataRow lastSelectedDataRow);

        // This code appeared in the click code and used for click and double click generating a repeating code and an if was needed
        bool CanWePlayOrDownloadEvent(DisplayEventData eventData);
    }
}
