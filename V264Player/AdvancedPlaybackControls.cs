/*
 * Lays out and paints a horizontal strip of nine playback buttons that share one background colour
 * and start disabled. Callers set X and Y, switch groups of buttons on through the three Enable
 * methods, then call Draw. Draw places each button 18 px to the right of the one before it and
 * paints it. Nothing is painted while every button is disabled. The class does no input handling
 * itself; the buttons are exposed as public fields.
 */
using System.Drawing;
using System.Windows.Forms;

namespace V264Player
{
    public class AdvancedPlaybackControls
    {
        /// <summary>
        /// Gap between neighbouring buttons. Both the layout in Draw and WidthOfControl use it, so
        /// the two agree only while both keep doing so.
        /// </summary>
        const int BUTTON_PADDING = 4; // pixels

        public EventTimeLineButton _jump_back = new EventTimeLineButton(enEventTimeLineButtonType.jump_back);
        public EventTimeLineButton _rwd = new EventTimeLineButton(enEventTimeLineButtonType.rwd);
        public EventTimeLineButton _pause = new EventTimeLineButton(enEventTimeLineButtonType.pause);
        public EventTimeLineButton _speed_up = new EventTimeLineButton(enEventTimeLineButtonType.speed_up);
        public EventTimeLineButton _speed_down = new EventTimeLineButton(enEventTimeLineButtonType.speed_down);
        public EventTimeLineButton _ffwd = new EventTimeLineButton(enEventTimeLineButtonType.ffwd);
        public EventTimeLineButton _jump_forward = new EventTimeLineButton(enEventTimeLineButtonType.jump_forward);
        public EventTimeLineButton _stop = new EventTimeLineButton(enEventTimeLineButtonType.stop);
        public EventTimeLineButton _direct_play = new EventTimeLineButton(enEventTimeLineButtonType.direct_play);

        /// <summary>
        /// Every button starts disabled here, overriding EventTimeLineButton's own constructor,
        /// which enables it. Draw therefore paints nothing until one of the Enable methods is
        /// called.
        /// </summary>
        public AdvancedPlaybackControls()
        {
            _jump_back.Enabled = false;
            _rwd.Enabled = false;
            _pause.Enabled = false;
            _speed_up.Enabled = false;
            _speed_down.Enabled = false;
            _ffwd.Enabled = false;
            _jump_forward.Enabled = false;
            _stop.Enabled = false;
            _direct_play.Enabled = false;
        }

        public int X { get; set; }
        public int Y { get; set; }
        /// <summary>
        /// The getter reads only the jump-back button. That matches the others only as long as
        /// colours are set through this setter rather than on a single button.
        /// </summary>
        public Color BackColour { 
            get 
            {
                return _jump_back.BackColour;
            }
            set
            {
                _jump_back.BackColour = value;
                _rwd.BackColour = value;
                _pause.BackColour = value;
                _speed_up.BackColour = value;
                _speed_down.BackColour = value;
                _ffwd.BackColour = value;
                _jump_forward.BackColour = value;
                _stop.BackColour = value;
                _direct_play.BackColour = value;
            } 
        }

        /// <summary>
        /// Nine buttons and eight gaps: 14 * 9 + 4 * 8 = 158 px. Buttons are centred on their X, so
        /// the strip runs from X - 7 to the last centre (X + 144) plus 7, which is also 158 px.
        /// </summary>
        public int WidthOfControl { get { return EventTimeLineButton.ADVANCED_BUTTON_WIDTH * 9 + BUTTON_PADDING * 8; } }

        /// <summary>
        /// Covers only the seven seek and speed buttons; stop and direct play are switched
        /// separately by the two methods below.
        /// </summary>
        public void EnableAdvancedPlaybackControls(bool enable)
        {
            _jump_back.Enabled = enable;
            _rwd.Enabled = enable;
            _pause.Enabled = enable;
            _speed_up.Enabled = enable;
            _speed_down.Enabled = enable;
            _ffwd.Enabled = enable;
            _jump_forward.Enabled = enable;
        }

        public void EnableStartStreaming(bool enable)
        {
            _direct_play.Enabled = enable;
        }
        public void EnableResumeStream(bool enable)
        {
            _stop.Enabled = enable;
        }

        /// <summary>
        /// Includes stop and direct play, so either of those alone makes Draw paint the whole
        /// strip, with the disabled buttons greyed.
        /// </summary>
        private bool AnyControlsEnabled()
        {
            if( _jump_back.Enabled || _rwd.Enabled || _pause.Enabled ||
                _speed_up.Enabled || _speed_down.Enabled || _ffwd.Enabled || 
                _jump_forward.Enabled || _stop.Enabled || _direct_play.Enabled)
            {
                return true;
            }
            return false;
        }

        internal void Draw(Graphics g)
        {
            if (!AnyControlsEnabled())
                return;

            // Each button's X is the centre of its icon. The first sits on the strip's X, and
            // every later one is chained from its left neighbour by one button width plus padding
            // (18 px), all on the same Y. Positions are rewritten on every draw, so a change to X
            // or Y takes effect on the next paint.
            _jump_back.X = X;
            _jump_back.Y = Y;
            _jump_back.Draw(g);

            _rwd.X = _jump_back.X + EventTimeLineButton.ADVANCED_BUTTON_WIDTH + BUTTON_PADDING;
            _rwd.Y = _jump_back.Y;
            _rwd.Draw(g);

            _pause.X = _rwd.X + EventTimeLineButton.ADVANCED_BUTTON_WIDTH + BUTTON_PADDING;
            _pause.Y = _rwd.Y;
            _pause.Draw(g);

            // Speed down is placed before speed up, unlike the field order.
            _speed_down.X = _pause.X + EventTimeLineButton.ADVANCED_BUTTON_WIDTH + BUTTON_PADDING;
            _speed_down.Y = _pause.Y;
            _speed_down.Draw(g);

            _speed_up.X = _speed_down.X + EventTimeLineButton.ADVANCED_BUTTON_WIDTH + BUTTON_PADDING;
            _speed_up.Y = _speed_down.Y;
            _speed_up.Draw(g);

            _ffwd.X = _speed_up.X + EventTimeLineButton.ADVANCED_BUTTON_WIDTH + BUTTON_PADDING;
            _ffwd.Y = _speed_up.Y;
            _ffwd.Draw(g);

            _jump_forward.X = _ffwd.X + EventTimeLineButton.ADVANCED_BUTTON_WIDTH + BUTTON_PADDING;
            _jump_forward.Y = _ffwd.Y;
            _jump_forward.Draw(g);

            _stop.X = _jump_forward.X + EventTimeLineButton.ADVANCED_BUTTON_WIDTH + BUTTON_PADDING;
            _stop.Y = _jump_forward.Y;
            _stop.Draw(g);

            _direct_play.X = _stop.X + EventTimeLineButton.ADVANCED_BUTTON_WIDTH + BUTTON_PADDING;
            _direct_play.Y = _stop.Y;
            _direct_play.Draw(g);
        }
    }
}
