/*
 * Clips a panel to a rounded rectangle and rebuilds that clip region whenever the corner size or
 * the panel size changes, so the shape follows resizing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace V264Player.Controls
{
    /// <summary>
    /// Panel clipped to a rounded rectangle; BorderRadius is the corner diameter in pixels.
    /// </summary>
    public class RoundedPanel : Panel
    {
        private int _borderRadius = 20;

        public int BorderRadius
        {
            get { return _borderRadius; }
            set { _borderRadius = value; UpdateRegion(); }
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateRegion();
        }

        private void UpdateRegion()
        {
            // Clamps the corner diameter to between 1 and the shorter side. For example, 20 on a
            // 100x12 panel gives 12, so opposite arcs meet instead of crossing, and 0 or a
            // negative value becomes 1.
            var d = System.Math.Max(1, System.Math.Min(_borderRadius, System.Math.Min(Width, Height)));
            using (var path = new GraphicsPath())
            {
                // The arcs run clockwise from the top-left corner (start angles 180, 270, 0, 90),
                // and the path joins each arc to the next with a straight edge.
                path.AddArc(0, 0, d, d, 180, 90);
                path.AddArc(Width - d, 0, d, d, 270, 90);
                path.AddArc(Width - d, Height - d, d, d, 0, 90);
                path.AddArc(0, Height - d, d, d, 90, 90);
                path.CloseFigure();
                Region = new Region(path);
            }
        }
    }
}
