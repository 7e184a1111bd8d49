/*
 * Tree node grouping users, with one image key for normal, selected and state images.
 */
namespace V264Player {
    class UsersTreeNode : System.Windows.Forms.TreeNode {
        public UsersTreeNode(string text, string imageKey) : base(text) {
            base.ImageKey = SelectedImageKey = StateImageKey = imageKey;
        }
    }
}
