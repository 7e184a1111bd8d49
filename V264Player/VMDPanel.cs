/*
 * Pairs a number label with a spin box: Number writes its value into the label, and Value reads
 * the spin box as an int and clamps writes to the box's range.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace V264Player
{
    public partial class VMDPanel : UserControl
    {
        private int _number = 0;

        public VMDPanel()
        {
            InitializeComponent();
        }  

        public int Number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
                labelNumber.Text = _number.ToString();
            }
        }

        public int Value
        {
            get
            {
                return (int)numericUpDown.Value;
            }
            set
            {
                // NumericUpDown throws ArgumentOutOfRangeException for values outside
                // Minimum..Maximum, so the value is clamped first; with a range of 0 to 100, 150
                // becomes 100 and -5 becomes 0.
                numericUpDown.Value = Math.Min(numericUpDown.Maximum, Math.Max(numericUpDown.Minimum, value));
            }
        }
    }
}
