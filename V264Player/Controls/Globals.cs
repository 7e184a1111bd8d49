using System;

namespace V264Player.Controls
{
    /// <summary>
    /// Values the player application hands down to the controls.
    /// </summary>
    public static class Globals
    {
        public static Version ServerVersion { get; set; } = new Version(0, 0, 0);
        public static bool UseDebugInfo { get; set; }
    }
}
