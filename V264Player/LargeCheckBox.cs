/*
 * Paints a check box square sized to the control's height over the standard drawing, with the text
 * aligned middle-right.
 */
using System.Drawing;
using System.Windows.Forms;

namespace V264Player
{
    public class LargeCheckBox : CheckBox
    {
        /// <summary>
        /// The setter ignores the value and keeps AutoSize off, so the height the control is given
        /// sets the box size.
        /// </summary>
        public override bool AutoSize { get { return base.AutoSize; } set { base.AutoSize = false; } }

        public LargeCheckBox()
        {
            TextAlign = ContentAlignment.MiddleRight;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            int size = (ClientSize.Height - 2);
            // A client height of 30 gives a 28-pixel square, centred vertically and starting one
            // pixel left of the edge.
            Rectangle r = new Rectangle(new Point(-1, Height / 2 - size / 2), new Size(size, size));

            if (FlatStyle == FlatStyle.Flat)
            {
                ControlPaint.DrawCheckBox(e.Graphics, r, (Checked) ? ButtonState.Checked | ButtonState.Flat : ButtonState.Normal | ButtonState.Flat);
            }
            else
            {
                ControlPaint.DrawCheckBox(e.Graphics, r, (Checked) ? ButtonState.Checked : ButtonState.Normal);
            }
        }
    }
}
