using System;

namespace V264Player.Controls.Credit
{
    /// <summary>
    /// Used to store third party software item
    /// </summary>
    public class Credit
    {
        /// <summary>
        /// Stores name of item
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Stores license used by item
        /// </summary>
        public string License { get; set; }
        /// <summary>
        /// Stores source of item. Most probabbly the web site that distributes the item
        /// </summary>
        public string Source { get; set; }
        /// <summary>
        /// Uri used to get more info about the third party software item
        /// </summary>
        public Uri Uri { get; set; }
    }
}
