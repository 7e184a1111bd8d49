using System.ComponentModel;

namespace V264Player
{
    enum enPlaybackJumpPeriod
    {
        [Description("Closest I Frame")]
        iFrame = 0,
        [Description("5 Seconds")]
        fiveSeconds = 5,
        [Description("10 Seconds")]
        tenSeconds = 10,
        [Description("30 Seconds")]
        thirtySeconds = 30,
    }
}
