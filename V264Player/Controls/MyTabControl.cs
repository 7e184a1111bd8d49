/*
 * Owner-drawn tab headers keep one shared piece of state, the index of the tab under the mouse.
 * The mouse handlers update it, and OnDrawItem reads it with the selected index to choose each
 * tab's fill.
 */
using System.Drawing;
using System.Windows.Forms;

namespace V264Player.Controls
{
    /// <summary>
    /// TabControl that draws its own tab headers in the theme colours: the selected tab in
    /// Colours_ControlBrushColour, the tab under the mouse in Colours_MouseOverBrushColour, the
    /// others in Colours_NonSelectedTabBackColor, each outlined with Colours_BorderPen.
    /// </summary>
    public class MyTabControl : TabControl
    {
        /// <summary>
        /// -1 means no tab is under the mouse.
        /// </summary>
        private int _hotIndex = -1;

        public MyTabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        public Color Colours_BorderPen { get; set; } = SystemColors.ControlDark;
        public Color Colours_ControlBrushColour { get; set; } = SystemColors.Control;
        public Color Colours_MouseOverBrushColour { get; set; } = SystemColors.ControlLight;
        public Color Colours_NonSelectedTabBackColor { get; set; } = SystemColors.Control;

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            var bounds = GetTabRect(e.Index);
            // The selected colour wins over the hover colour when the mouse is over the selected
            // tab.
            var colour = e.Index == SelectedIndex ? Colours_ControlBrushColour
                : e.Index == _hotIndex ? Colours_MouseOverBrushColour : Colours_NonSelectedTabBackColor;
            using (var brush = new SolidBrush(colour))
            using (var pen = new Pen(Colours_BorderPen))
            {
                e.Graphics.FillRectangle(brush, bounds);
                e.Graphics.DrawRectangle(pen, bounds);
            }
            var page = TabPages[e.Index];
            // ImageIndex is used when it is in range; otherwise ImageKey is used when it names an
            // image. A tab with an image shows only that image, centred, and not its text.
            var image = ImageList == null ? null
                : page.ImageIndex >= 0 && page.ImageIndex < ImageList.Images.Count ? ImageList.Images[page.ImageIndex]
                : !string.IsNullOrEmpty(page.ImageKey) && ImageList.Images.ContainsKey(page.ImageKey) ? ImageList.Images[page.ImageKey] : null;
            if (image != null)
            {
                e.Graphics.DrawImage(image, bounds.X + (bounds.Width - image.Width) / 2, bounds.Y + (bounds.Height - image.Height) / 2);
            }
            else
            {
                TextRenderer.DrawText(e.Graphics, page.Text, Font, bounds, ForeColor);
            }
            base.OnDrawItem(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var hot = -1;
            // When tabs overlap, the last one containing the point wins. The repaint happens only
            // when the hot tab changes, not on every move.
            for (var i = 0; i < TabCount; i++)
            {
                if (GetTabRect(i).Contains(e.Location)) hot = i;
            }
            if (hot != _hotIndex)
            {
                _hotIndex = hot;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the control clears the hover colour, since OnMouseMove no longer runs.
            _hotIndex = -1;
            Invalidate();
        }
    }
}
