/*
 * Runs an action on a form's UI thread, queueing it without waiting when called from another
 * thread.
 */
using System.Windows.Forms;

namespace V264Player
{
    internal static class FormExtensions
    {
        public static void BeginInvokeIfRequired(this Form form, MethodInvoker action)
        {
            if (form.InvokeRequired)
                form.BeginInvoke(action);
            else
                action();
        }
    }
}
