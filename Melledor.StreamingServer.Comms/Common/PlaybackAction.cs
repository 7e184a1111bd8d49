namespace Melledor.StreamingServer.Comms.Common
{
    /// <summary>The data byte of a PTZ PlayBack command to an encoder with advanced playback.</summary>
    public enum PlaybackAction : byte
    {
        Stop = 0,
    }
}
