using System;

namespace V264Player.Controls
{
    /// <summary>
    /// PTZ command byte sent to the camera. The second spelling of a movement (PanLeft for Left,
    /// GO for Preset, ...) is the same command.
    /// </summary>
    public enum PtzCommand : byte
    {
        Stop = 0,
        Up, Down, Left, Right, UpLeft, UpRight, DownLeft, DownRight,
        ZoomIn, ZoomOut, FocusNear, FocusFar, AutoFocus, IrisOpen, IrisClose,
        Backlight, Exposure, Preset, SET_PRESET, START_TOUR, Auxiliary, AUX_ON_OFF, BULB_ON_OFF,
        LENS_AUTO_FOCUS, LENS_AUTO_IRIS, INFRARED_LIGHT, SET_ALARMS, PlayBack, SetPlaybackControl,
        CameraCommand, Custom, Kay, Cay,
        TiltUp = Up, TiltDown = Down, PanLeft = Left, PanRight = Right,
        PanTiltLeftUp = UpLeft, PanTiltRightUp = UpRight, PanTiltLeftDown = DownLeft, PanTiltRightDown = DownRight,
        GO = Preset,
    }

    /// <summary>
    /// What a camera's PTZ supports. The upper-case and PanTilt spellings used by the main form
    /// are the same bits as the short ones used by the PTZ panels.
    /// </summary>
    [Flags]
    public enum PtzCapabilityFlags
    {
        None = 0,
        Up = 1 << 0, Down = 1 << 1, Left = 1 << 2, Right = 1 << 3,
        UpLeft = 1 << 4, UpRight = 1 << 5, DownLeft = 1 << 6, DownRight = 1 << 7,
        ZoomIn = 1 << 8, ZoomOut = 1 << 9, FocusNear = 1 << 10, FocusFar = 1 << 11, FocusAuto = 1 << 12,
        IrisOpen = 1 << 13, IrisClose = 1 << 14, Backlight = 1 << 15, Exposure = 1 << 16, Shutter = 1 << 17,
        Speed = 1 << 18, AbsolutePosition = 1 << 19, Presets = 1 << 20, PRESET_SET = 1 << 21, TOURS = 1 << 22,
        AUTO_IRIS = 1 << 23, INFRARED = 1 << 24, RewindSkipBack = 1 << 25, Stop = 1 << 26, DUAL_PLAYBACK = 1 << 27,
        NONE = None, TiltUp = Up, TiltDown = Down, PanLeft = Left, PanRight = Right,
        PanTilttLeftUp = UpLeft, PanTiltRighttUp = UpRight, PanTiltLeftDown = DownLeft, PanTiltRighttDown = DownRight,
        PanTiltSpeed = Speed, PRESET_GO = Presets, AUTO_FOCUS = FocusAuto, BULB_BACKLIGHT = Backlight,
    }

    /// <summary>
    /// Which PTZ panel the main form shows for a camera.
    /// </summary>
    public enum PreferredPtzControl : byte
    {
        Standard = 0, Sonic, Canon_ME, IxnotroZoomRotator,
    }

    /// <summary>
    /// Receiver (menu) keys of the Canon ME camera, sent as argument2 of PtzCommand.Custom.
    /// </summary>
    public enum PtzReceiverCommand : byte
    {
        Up = 0, Down, Left, Right, OK, Cancel, Menu, Assign1, Assign2, Assign3,
        NDUp, NDDown, ShutterUp, ShutterDown, GainUp, GainDown, AF,
    }

    /// <summary>
    /// Who holds the PTZ lock of a stream. 0 is the state with no player selected.
    /// </summary>
    public enum enPtzLockStatus : byte
    {
        NoPermission = 0, EngagedWithIt, PTZ_Control_Unlock_Request,
    }

    /// <summary>
    /// Raised by PtzControl when its speed slider moves.
    /// </summary>
    public class SliderSpeedEventArgs : EventArgs
    {
        public SliderSpeedEventArgs(int speed) { Speed = speed; }

        public int Speed { get; private set; }
    }
}
