/*
 * Callback contract for additional screen windows: every member receives the FormAdditionalScreen
 * that raised it, so one implementer can serve several screens at once.
 */
using System;
using V264Player.Controls;

namespace V264Player
{
    public interface IAdditionalWindowFunctions
    {
        void AdditionalScreen_Closing(FormAdditionalScreen form);

        void AdditionalScreen_StreamInputsChanged(FormAdditionalScreen form);
        void AdditionalScreen_ProfileOptionsChanged(FormAdditionalScreen form);
        void AdditionalScreen_CycleInputOptionsChanged(FormAdditionalScreen form);

        /// <summary>
        /// Also carries the received bytes as ByteArrayEventArgs.
        /// </summary>
        void AdditionalScreen_PushToTalkDataReceived(FormAdditionalScreen form, ByteArrayEventArgs e);
        void AdditionalScreen_PushToTalkStatusChanged(FormAdditionalScreen form);

        /// <summary>
        /// Also carries the snapshot as SnapshotEventArgs.
        /// </summary>
        void AdditionalScreen_SnapshotImage(FormAdditionalScreen form, SnapshotEventArgs e);

        void AdditionalScreen_SelectedURLChanged(FormAdditionalScreen form);

        void AdditionalScreen_PtzLockStatusChanged(FormAdditionalScreen form);
        void AdditionalScreen_PtzCapabilitiesChanged(FormAdditionalScreen form);

        void AdditionalScreen_PushToTalkCodecChanged(FormAdditionalScreen form);

        void AdditionalScreen_SelectedPlayerChanged(FormAdditionalScreen form, EventArgsPlayerControl e);

        void AdditionalScreen_WindowStateChanged(FormAdditionalScreen form);

        void AdditionalScreen_DisplayModeChanged(FormAdditionalScreen form);

        /// <summary>
        /// Passes the object whose stream closed along with the owning form.
        /// </summary>
        void AdditionalScreen_PlayerStreamClosed(FormAdditionalScreen form, object sender);

        /// <summary>
        /// Forwards the inner sender and its EventArgs along with the owning form.
        /// </summary>
        void AdditionalScreen_MultiVideoPanel_UrlChanged(FormAdditionalScreen form, object sender, EventArgs e);

        void AdditionalScreen_Activated(FormAdditionalScreen form);

        void AdditionalScreen_Activated_ActivationTimerElapsed(FormAdditionalScreen form);

        void AdditionalScreen_PresetsChanged(FormAdditionalScreen form);

        void AdditionalScreen_PlayerCtrlDoubleClick(FormAdditionalScreen form);
    }
}
