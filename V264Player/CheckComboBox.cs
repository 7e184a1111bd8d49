using System;
using System.Drawing;
using System.Windows.Forms;

namespace V264Player
{
    /// <summary>
    /// An entry of a CheckComboBox: a name that may be selectable and may carry a check box.
    /// CheckStateChanging is set when the user toggles the box and stays set until the owner
    /// clears it (the change is waiting for the device).
    /// </summary>
    public class CheckComboBoxItem
    {
        public CheckComboBoxItem(string text, bool checkState, bool selectable, bool showCheckBox)
        {
            Text = text;
            CheckState = checkState;
            Selectable = selectable;
            ShowCheckBox = showCheckBox;
        }

        public string Text { get; set; }
        public bool CheckState { get; set; }
        public bool CheckStateChanging { get; set; }
        public bool Selectable { get; private set; }
        public bool ShowCheckBox { get; private set; }
        public object Tag { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// Owner-drawn combo box of CheckComboBoxItems. A click on the check box of the shown item
    /// toggles it and raises CheckStateChanged with the item as sender instead of opening the
    /// list. ProcessChangeEvent is false while the selection is changed from code.
    /// </summary>
    public class CheckComboBox : ComboBox
    {
        private const int WM_LBUTTONDOWN = 0x0201;
        private bool _settingFromCode;

        public event EventHandler CheckStateChanged = delegate { };

        public CheckComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public bool ProcessChangeEvent => !_settingFromCode;

        public override int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                _settingFromCode = true;
                try { base.SelectedIndex = value; }
                finally { _settingFromCode = false; }
            }
        }

        /// <summary>
        /// True when the mouse is over the check box of the shown (closed) item.
        /// </summary>
        public bool CursorWithinImageBounds()
        {
            var item = SelectedItem as CheckComboBoxItem;
            return item != null && item.ShowCheckBox && CheckBoxBounds(ClientRectangle).Contains(PointToClient(Cursor.Position));
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_LBUTTONDOWN && Enabled && CursorWithinImageBounds())
            {
                var item = (CheckComboBoxItem)SelectedItem;
                item.CheckState = !item.CheckState;
                item.CheckStateChanging = true;
                Invalidate();
                CheckStateChanged(item, EventArgs.Empty);
                return;
            }
            base.WndProc(ref m);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                var item = Items[e.Index] as CheckComboBoxItem;
                var textBounds = e.Bounds;
                if (item != null && item.ShowCheckBox)
                {
                    var box = CheckBoxBounds(e.Bounds);
                    ControlPaint.DrawCheckBox(e.Graphics, box, (item.CheckState ? ButtonState.Checked : ButtonState.Normal)
                        | (item.CheckStateChanging ? ButtonState.Inactive : 0) | ButtonState.Flat);
                    textBounds = new Rectangle(box.Right + 2, e.Bounds.Y, e.Bounds.Right - box.Right - 2, e.Bounds.Height);
                }
                var colour = item == null || item.Selectable ? e.ForeColor : SystemColors.GrayText;
                TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), e.Font, textBounds, colour, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        private static Rectangle CheckBoxBounds(Rectangle itemBounds)
        {
            var size = Math.Min(13, itemBounds.Height - 2);
            return new Rectangle(itemBounds.X + 2, itemBounds.Y + (itemBounds.Height - size) / 2, size, size);
        }
    }
}
