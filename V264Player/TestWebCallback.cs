/*
 * Exposes two click notifications to COM callers and forwards each one to the IWebcallback handler
 * given to the constructor.
 */
namespace V264Player
{
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class TestWebCallback
    {
        private IWebcallback _callback;
        public TestWebCallback(IWebcallback callback)
        {
            _callback = callback;
        }
        public void Webpage_pin_clicked(object sender)
        {
            // If the constructor received null, the call is skipped and nothing happens.
            _callback?.Webpage_pin_clicked(sender);
        }

        public void Webpage_popup_link_clicked(object sender)
        {
            _callback?.Webpage_popup_link_clicked(sender);
        }
    }
}
