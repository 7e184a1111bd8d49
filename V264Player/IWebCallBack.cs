/*
 * Two handlers that receive only the sender object, with no event arguments.
 */
using System.Windows.Forms;

namespace V264Player
{
    public interface IWebcallback
    {
        void Webpage_pin_clicked(object sender);

        void Webpage_popup_link_clicked(object sender);
    }
}
