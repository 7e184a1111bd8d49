/*
 * Constructs the control; InitializeComponent builds its buttons, joystick and PTZ event wiring.
 */
namespace V264Player.Controls
{
    using System.Windows.Forms;

    public partial class SonicPtzControl : UserControl
    {
        public SonicPtzControl()
        {
            InitializeComponent();
        }
    }
}
