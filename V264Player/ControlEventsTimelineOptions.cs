/*
 * Shows the event timeline settings in a grid bound to the list held by an EventsSettings object.
 * The user can reset all rows, reset the selected row, or pick a new swatch colour from a colour
 * dialog. Each action edits the bound EventSetting objects directly, then refreshes the grid so
 * the change shows.
 */
using System;
using System.Windows.Forms;

namespace V264Player
{
    public partial class ControlEventsTimelineOptions : UserControl
    {
        private EventsSettings _eventsSettings = null;

        public ControlEventsTimelineOptions()
        {
            InitializeComponent();
        }

        public EventsSettings EventSettings
        {
            get
            {
                return this._eventsSettings;               
            }
            set
            {
                this._eventsSettings = value;

                // A null value is stored, but the grid stays bound to its previous list.
                if (this._eventsSettings != null)
                {
                    this.dataGridViewEvents.DataSource = this._eventsSettings.Settings; 
                }
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            if (this._eventsSettings != null)
            {
                this._eventsSettings.Reset();
            }
            // Refresh redraws the rows from the bound objects, and it runs even when no settings
            // are set.
            this.dataGridViewEvents.Refresh();
        }

        private void btnResetSelected_Click(object sender, EventArgs e)
        {
            // MultiSelect is off and FullRowSelect is on, so at most one row can be selected.
            if (this.dataGridViewEvents.SelectedRows.Count == 0)
                return;

            var selectedRow = this.dataGridViewEvents.SelectedRows[0];
            if (selectedRow == null)
                return;

            var row = selectedRow.DataBoundItem as EventSetting;
            if (row == null)
                return;

            row.ResetSettings();
            this.dataGridViewEvents.Refresh();
        }

        private void dataGridViewEvents_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this._eventsSettings == null)
                return;
            // The dialog opens only for a click inside a real row (the header row has index -1)
            // and in the column at index 3.
            if ((e.RowIndex > -1 )&& (e.RowIndex < this._eventsSettings.Settings.Count) && (e.ColumnIndex == 3))
            {
                EventSetting sw = this._eventsSettings.Settings[e.RowIndex];
                
                this.colorDialog.Color = sw.SwatchColour;
                // The temporary topmost owner keeps the dialog above other windows, and Cancel
                // leaves the colour unchanged.
                if ( this.colorDialog.ShowDialog(new Form { TopMost = true }) == DialogResult.OK)
                {
                    sw.SwatchColour = this.colorDialog.Color;
                    this.dataGridViewEvents.Refresh();
                }
            }
        }
    }
}
