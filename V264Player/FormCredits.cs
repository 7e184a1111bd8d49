/*
 * Each row's three cells are filled from the static table in column order, and the row's Tag keeps
 * its Credit, which is what the double-click handler reads back to find the link it opens with the
 * shell.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using V264Player.Controls.Credit;

namespace V264Player
{
    /// <summary>
    /// Lists the third party software the player uses; double-clicking an item opens its Uri.
    /// </summary>
    public partial class FormCredits : Form
    {
        private static readonly Credit[] _credits =
        {
            new Credit { Name = "Newtonsoft.Json", License = "MIT", Source = "James Newton-King", Uri = new Uri("https://www.newtonsoft.com/json") },
            new Credit { Name = "NAudio", License = "MIT", Source = "Mark Heath", Uri = new Uri("https://github.com/naudio/NAudio") },
            new Credit { Name = "LibVLCSharp", License = "LGPL-2.1", Source = "VideoLAN", Uri = new Uri("https://code.videolan.org/videolan/LibVLCSharp") },
            new Credit { Name = "Bouncy Castle C#", License = "MIT", Source = "Legion of the Bouncy Castle", Uri = new Uri("https://www.bouncycastle.org/csharp/") },
        };

        public FormCredits()
        {
            InitializeComponent();
            foreach (Credit credit in _credits)
            {
                listViewCredits.Items.Add(new ListViewItem(new[] { credit.Name, credit.License, credit.Source }) { Tag = credit });
            }
        }

        private void listViewCredits_DoubleClick(object sender, EventArgs e)
        {
            // MultiSelect is off, so the first selected row is the clicked one; with no selection,
            // or a row whose Tag is not a Credit or has no Uri, the double-click does nothing.
            Credit credit = listViewCredits.SelectedItems.Count > 0 ? listViewCredits.SelectedItems[0].Tag as Credit : null;
            if (credit?.Uri != null)
            {
                Process.Start(credit.Uri.AbsoluteUri);
            }
        }
    }
}
