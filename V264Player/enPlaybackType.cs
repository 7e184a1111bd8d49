/*
 * Playback range choices; selected, 0, is the default value.
 */
namespace V264Player
{
    public enum enPlaybackType
    {
        selected,
        last3Minutes,
        last1Minute
    }
}
