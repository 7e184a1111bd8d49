/*
 * Keeps a reference to the caller's not-to-sync list and edits it in place only when OK is
 * pressed, so Cancel leaves it as it was. Every active stream except the selected one is listed,
 * ticked unless it is already in that list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace V264Player
{
    /// <summary>
    /// Ticks which active streams play back in sync with the selected one. On OK the unticked
    /// streams are written back into the caller's not-to-sync list.
    /// </summary>
    internal partial class FormSelectStreamsForSync : Form
    {
        private List<StreamTreeNode> _streamNodesNotToSync;

        public FormSelectStreamsForSync()
        {
            InitializeComponent();
        }

        public void SetActiveAndSelectedStreamNodes(List<StreamTreeNode> activeStreamNodes, List<StreamTreeNode> streamNodesNotToSync, StreamTreeNode selectedTreeNode)
        {
            _streamNodesNotToSync = streamNodesNotToSync;
            checkedListBoxStreams.Items.Clear();
            foreach (StreamTreeNode node in activeStreamNodes)
            {
                // The selected stream is not listed, so its entry in the not-to-sync list never
                // changes here.
                if (node != selectedTreeNode)
                {
                    checkedListBoxStreams.Items.Add(node, !streamNodesNotToSync.Contains(node));
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBoxStreams.Items.Count; i++)
            {
                var node = (StreamTreeNode)checkedListBoxStreams.Items[i];
                // Removing and then re-adding keeps one entry per unticked node and drops ticked
                // ones, while streams that are not listed keep their entries.
                _streamNodesNotToSync.Remove(node);
                if (!checkedListBoxStreams.GetItemChecked(i))
                {
                    _streamNodesNotToSync.Add(node);
                }
            }
            // The designer gives btnOK no DialogResult, so it is set here to close the dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
