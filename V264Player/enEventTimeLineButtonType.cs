/*
 * Button kinds numbered explicitly from 1 to 18, so the default value 0 names no button and must
 * be handled as unset by any switch over it.
 */
namespace V264Player
{
    public enum enEventTimeLineButtonType
    {
        plus = 1,
        minus = 2,
        pan_left = 3,
        pan_right = 4,
        zoom_extents = 5,
        jump_back = 6,
        rwd = 7,
        pause = 8,
        speed_up = 9,
        speed_down = 10,
        ffwd = 11,
        jump_forward = 12,
        stop = 13,
        direct_play = 14,
        jump_far_left = 15,
        jump_far_right = 16,
        play_event = 17,
        download_event = 18
    }
}
