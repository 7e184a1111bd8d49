/*
 * Tree node for a single user, carrying an Id and showing one image key as its normal, selected
 * and state image.
 */
using System.Windows.Forms;

namespace V264Player {
    class UserTreeNode : System.Windows.Forms.TreeNode {
        public UserTreeNode(string text, string id, string imageKey) : base(text) {
            this.Id = id;
            base.ImageKey = SelectedImageKey = StateImageKey = imageKey;
        }

        public string Id { get; set; }
    }
}
