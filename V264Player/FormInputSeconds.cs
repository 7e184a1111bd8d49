using System.Windows.Forms;

namespace V264Player
{
    /// <summary>
    /// Asks how many seconds an alarm output stays on.
    /// </summary>
    public partial class FormInputSeconds : Form
    {
        public FormInputSeconds()
        {
            InitializeComponent();
        }

        public uint Seconds
        {
            get { return (uint)numericUpDownSeconds.Value; }
        }
    }
}
