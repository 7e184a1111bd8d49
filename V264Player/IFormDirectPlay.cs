/*
 * Contract for the owner of a FormDirectPlay window. DoDirectPlayback receives the form itself,
 * while the other members have the Windows Forms mouse handler signature, so they can be attached
 * directly to a control's MouseDown or MouseUp event.
 */
using System.Windows.Forms;

namespace V264Player
{
    public interface IFormDirectPlay
    {
        void DoDirectPlayback(FormDirectPlay sender);

        void btnAdvPlayBk_Rewd_MouseDown(object sender, MouseEventArgs e);

        void btnAdvPlayBk_Rewd_MouseUp(object sender, MouseEventArgs e);

        void btnAdvPlayBk_FastFwd_MouseDown(object sender, MouseEventArgs e);

        void btnAdvPlayBk_FastFwd_MouseUp(object sender, MouseEventArgs e);

        void btnAdvPlayBk_StepBack_MouseDown(object sender, MouseEventArgs e);

        void btnAdvPlayBk_StepForward_MouseDown(object sender, MouseEventArgs e);

        void btnAdvPlayBk_Play_MouseDown(object sender, MouseEventArgs e);

        void btnAdvPlayBk_PlaybackSpeed_Faster_MouseDown(object sender, MouseEventArgs e);

        void btnAdvPlayBk_PlaybackSpeed_Slower_MouseDown(object sender, MouseEventArgs e);

        void btnAdvPlayBk_Stop_MouseDown(object sender, MouseEventArgs e);
    }
}
