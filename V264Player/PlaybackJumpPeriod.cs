using System;
using System.ComponentModel;

namespace V264Player
{
    /// <summary>
    /// A playback jump period as a combo box item, shown by the Description of its value.
    /// </summary>
    internal class PlaybackJumpPeriod
    {
        public PlaybackJumpPeriod(enPlaybackJumpPeriod jumpPeriod)
        {
            JumpPeriod = jumpPeriod;
        }

        public enPlaybackJumpPeriod JumpPeriod { get; }

        public override string ToString()
        {
            return ((DescriptionAttribute)Attribute.GetCustomAttribute(typeof(enPlaybackJumpPeriod).GetField(JumpPeriod.ToString()), typeof(DescriptionAttribute))).Description;
        }
    }
}
