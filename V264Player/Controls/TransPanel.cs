/*
 * Panel that sets an extra extended window style bit and paints no background of its own.
 */
using System.Windows.Forms;

namespace V264Player.Controls
{
    public class TransPanel : Panel
    {
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams p = base.CreateParams;
                p.ExStyle |= 0x20;
                return p;
            }
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
    }
}
