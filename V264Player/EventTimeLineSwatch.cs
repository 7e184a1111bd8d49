/*
 * Represents one event as a small square marker on a timeline. It holds the event's data row and
 * display data and draws itself centred on X and Y. Its fill colour starts as the default swatch
 * colour, and CalculateDefaultSwatchColour replaces it from the configured event settings. That
 * method must therefore run before Draw for configured colours to show. Draw paints a
 * black-bordered square, framed in black and blue when the swatch is selected and has a data row.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace V264Player
{
    public class EventTimeLineSwatch
    {
        ///////////////////////////////////////////
        // PUBLIC Constructs
        public const int SWATCH_WIDTH  = 10; // pixels
        public const int HALF_SWATCH_WIDTH = SWATCH_WIDTH / 2;

        // PRIVATE Objects
        private Color _defaultSwatchColour = EventSetting.DEFAULT_SWATCH_COLOUR;
        /// <summary>
        /// Extends the selection hit area by this many pixels to the left of the drawn square.
        /// </summary>
        private int SWATCH_SELECTION_OFFSET = 1;

        public EventTimeLineSwatch(DataRow dataRow, DisplayEventData ded)
        {
            DataRow = dataRow;
            DED = ded;
            Selected = false;
        }

        public int X { get; set; }
        public int Y { get; set; }

        public Color DefaultSwatchColour
        {
            get
            {
                return _defaultSwatchColour;
            }
        }

        /// <summary>
        /// Covers X - 6 to X + 5 and Y - 5 to Y + 5: the drawn square plus one column on the left.
        /// </summary>
        public Rectangle SwatchSelectionBounds
        {
            get
            {
                
                return new Rectangle(X - EventTimeLineSwatch.HALF_SWATCH_WIDTH - SWATCH_SELECTION_OFFSET, Y - EventTimeLineSwatch.HALF_SWATCH_WIDTH,
                    EventTimeLineSwatch.SWATCH_WIDTH + 1 + SWATCH_SELECTION_OFFSET, EventTimeLineSwatch.SWATCH_WIDTH + 1);
            }
        }

        /// <summary>
        /// 11 x 11 px, from X - 5 to X + 5 inclusive. The + 1 makes the square symmetric about the
        /// centre.
        /// </summary>
        public Rectangle SwatchBounds
        {
            get
            {
                return new Rectangle(X - EventTimeLineSwatch.HALF_SWATCH_WIDTH, Y - EventTimeLineSwatch.HALF_SWATCH_WIDTH,
                    EventTimeLineSwatch.SWATCH_WIDTH + 1, EventTimeLineSwatch.SWATCH_WIDTH + 1);
            }
        }

        /// <summary>
        /// 9 x 9 px, from X - 4 to X + 4, one pixel in from SwatchBounds on each side. The black
        /// fill beneath shows through as a 1 px border.
        /// </summary>
        public Rectangle SwatchBoundsInner
        {
            get
            {
                return new Rectangle(X - EventTimeLineSwatch.HALF_SWATCH_WIDTH + 1, Y - EventTimeLineSwatch.HALF_SWATCH_WIDTH + 1,
                    EventTimeLineSwatch.SWATCH_WIDTH-1, EventTimeLineSwatch.SWATCH_WIDTH-1);
            }
        }

        public DataRow DataRow { get; private set; }
        public DisplayEventData DED { get; private set; }
        public bool Selected { get; set; }

        public void Draw(Graphics g)
        {
            if (g == null)
                return;

            // Without a data row, the swatch never shows as selected.
            if (DataRow == null)
            {
                g.FillRectangle(new SolidBrush(Color.Black), SwatchBounds);
                g.FillRectangle(new SolidBrush(_defaultSwatchColour), SwatchBoundsInner);
            }
            else
            {
                if (Selected)
                {
                    // Selected swatches get a 1 px black outline around a blue band instead of the
                    // plain border. For a swatch at (100, 50), black covers 93..107 by 41..59 and
                    // blue covers 94..106 by 42..58, taller than wide, before the inner square is
                    // painted over both.
                    Rectangle r = new Rectangle(SwatchBounds.X - 2, SwatchBounds.Y - 4, SwatchBounds.Width + 4, SwatchBounds.Height + 8);
                    g.FillRectangle(new SolidBrush(Color.Black), r);

                    r = new Rectangle(SwatchBounds.X - 1, SwatchBounds.Y - 3, SwatchBounds.Width + 2, SwatchBounds.Height + 6);
                    g.FillRectangle(new SolidBrush(Globals.Colours_Selected_Blue), r);
                }
                else
                {
                    g.FillRectangle(new SolidBrush(Color.Black), SwatchBounds);
                }

                
                g.FillRectangle(new SolidBrush(_defaultSwatchColour), SwatchBoundsInner);
            }
        }

        /// <summary>
        /// Takes the colour of the first event setting whose type matches this event's type and one
        /// of whose filters matches. A matching setting with no filters sets the colour, but the
        /// loop keeps going, so a later filter match or a later type-only setting replaces it. If
        /// nothing matches, or the settings are missing, the default colour stays.
        /// </summary>
        internal void CalculateDefaultSwatchColour(EventsSettings settings)
        {
            // Set default colour
            _defaultSwatchColour = EventSetting.DEFAULT_SWATCH_COLOUR;

            if (settings == null || settings.Settings == null)
                return;

            // Settings are checked in list order, and the first filter hit returns at once.
            foreach (EventSetting e in settings.Settings)
            {
                // Types are compared by integer value, so both enums have to number their event
                // kinds the same way.
                if ((int)e.EventType.Event == (int)DED.EventType)
                {
                    bool filtersConfigured = false;

                    // Source
                    if(!string.IsNullOrEmpty(e.SourceFilter))
                    {
                        filtersConfigured = true;
                        if (DED.Source.ToLower().Contains(e.SourceFilter.ToLower()))
                        {
                            _defaultSwatchColour = e.SwatchColour;
                            return;
                        }
                    }

                    // Information
                    if (!string.IsNullOrEmpty(e.InfoFilter))
                    {
                        filtersConfigured = true;
                        if (DED.Information.ToLower().Contains(e.InfoFilter.ToLower()))
                        {
                            _defaultSwatchColour = e.SwatchColour;
                            return;
                        }
                    }

                    // Data
                    if (!string.IsNullOrEmpty(e.DataFilter))
                    {
                        filtersConfigured = true;
                        if (DED.Data.ToLower().Contains(e.DataFilter.ToLower()))
                        {
                            _defaultSwatchColour = e.SwatchColour;
                            return;
                        }
                    }

                    // Only settings with no filters at all colour the swatch by type alone.
                    if (!filtersConfigured)
                    {
                        _defaultSwatchColour = e.SwatchColour; // set only by event type
                    }
                }
            }
        }
    }
}
