using System;
using System.Drawing;
using System.Windows.Forms;

namespace V264Player
{
    /// <summary>
    /// TreeView with double buffering switched on, so the stream and user trees do not flicker
    /// while they are redrawn.
    /// </summary>
    public class BufferedTreeView : TreeView
    {
        private const int TVM_SETEXTENDEDSTYLE = 0x1100 + 44;
        private const int TVS_EX_DOUBLEBUFFER = 0x0004;

        public BufferedTreeView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                var m = Message.Create(Handle, TVM_SETEXTENDEDSTYLE, (IntPtr)TVS_EX_DOUBLEBUFFER, (IntPtr)TVS_EX_DOUBLEBUFFER);
                DefWndProc(ref m);
            }
        }

        /// <summary>
        /// The trees are set to draw their own text: each node in its own colours, the selected
        /// node highlighted.
        /// </summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
            if (e.Bounds.IsEmpty)
            {
                return;
            }
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            Color back = selected ? SystemColors.Highlight : e.Node.BackColor.IsEmpty ? BackColor : e.Node.BackColor;
            Color fore = selected ? SystemColors.HighlightText : e.Node.ForeColor.IsEmpty ? ForeColor : e.Node.ForeColor;
            using (var brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? Font, e.Bounds, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        }
    }
}
