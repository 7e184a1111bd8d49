/*
 * Event data carrying a single settable boolean flag, PlayerControlSet, for event handlers.
 */
using System;

namespace V264Player.Controls
{
    public class EventArgsPlayerControl : EventArgs
    {
        /// <summary>
        /// Leaves PlayerControlSet at false, the bool default.
        /// </summary>
        public EventArgsPlayerControl()
        {

        }

        public EventArgsPlayerControl(bool isSet)
        {
            PlayerControlSet = isSet;
        }

        public bool PlayerControlSet { get; set; }
    }
}
