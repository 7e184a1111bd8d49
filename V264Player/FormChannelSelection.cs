/*
 * Lists channel numbers for the user to choose from. SetChannels fills the list and preselects the
 * first entry, so pressing OK straight away returns that channel.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace V264Player
{
    /// <summary>
    /// Picks one of the jpeg channels an event was recorded on.
    /// </summary>
    public partial class FormChannelSelection : Form
    {
        public FormChannelSelection()
        {
            InitializeComponent();
        }

        public void SetChannels(List<int> channels)
        {
            listBoxChannels.Items.Clear();
            foreach (int channel in channels)
            {
                listBoxChannels.Items.Add(channel);
            }
            if (listBoxChannels.Items.Count > 0)
            {
                listBoxChannels.SelectedIndex = 0;
            }
        }

        public int SelectedChannel
        {
            // Returns 0 when nothing is selected, for example after an empty list.
            get { return listBoxChannels.SelectedItem is int channel ? channel : 0; }
        }

        private void listBoxChannels_DoubleClick(object sender, System.EventArgs e)
        {
            // A double-click closes the dialog with OK only when an item is selected.
            if (listBoxChannels.SelectedItem != null)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
