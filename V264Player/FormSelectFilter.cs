using System.Collections.Generic;
using System.Windows.Forms;

namespace V264Player
{
    /// <summary>
    /// Picks the channel name the data file list is filtered on; the first entry means no filter
    /// and gives an empty SelectedFilter.
    /// </summary>
    public partial class FormSelectFilter : Form
    {
        public FormSelectFilter()
        {
            InitializeComponent();
        }

        public List<string> AvailableFilters
        {
            set
            {
                listBoxFilters.Items.Clear();
                listBoxFilters.Items.Add("(No filter)");
                foreach (string filter in value)
                {
                    listBoxFilters.Items.Add(filter);
                }
                listBoxFilters.SelectedIndex = 0;
            }
        }

        public string SelectedFilter
        {
            get { return listBoxFilters.SelectedIndex > 0 ? (string)listBoxFilters.SelectedItem : string.Empty; }
        }

        private void listBoxFilters_DoubleClick(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
