/*
 * Draws one small square timeline button, centred on X and Y, whose kind is fixed at construction.
 * Draw fills the square with the back colour, or with a grey highlight while the button is hovered
 * and enabled, and then paints the glyph. The plus, minus, pan, zoom-extents and jump-to-end kinds
 * are drawn as lines and triangles; every other kind draws a bitmap from the project resources.
 * Enabled picks blue or grey for drawn glyphs, and for bitmaps it decides whether the icon is
 * drawn as is or passed through a colour matrix.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace V264Player
{
    public class EventTimeLineButton
    {
        ///////////////////////////////////////////
        // PUBLIC Constructs
        public const int BUTTON_WIDTH = 14; // pixels
        /// <summary>
        /// Integer division: 14 / 2 = 7, the distance from the centre to each edge of the square.
        /// </summary>
        public const int HALF_BUTTON_WIDTH = BUTTON_WIDTH / 2;

        public const int ADVANCED_BUTTON_WIDTH = 14; // pixels
        /// <summary>
        /// Also 14 / 2 = 7.
        /// </summary>
        public const int ADVANCED_HALF_BUTTON_WIDTH = ADVANCED_BUTTON_WIDTH / 2;


        // PRIVATE Objects
        private enEventTimeLineButtonType _buttonType = enEventTimeLineButtonType.plus;


        /// <summary>
        /// Buttons start enabled, not hovered and not pressed. The type field's initial value of
        /// plus is always replaced here.
        /// </summary>
        public EventTimeLineButton(enEventTimeLineButtonType buttonType)
        {
            _buttonType = buttonType;
            MouseOver = false;
            Enabled = true;
            Pressed = false;
        }

        public bool Pressed { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public bool MouseOver { get; set; }
        public Color BackColour { get; set; }
        public bool Enabled { get; set; }

        /// <summary>
        /// A 14 x 14 square from X - 7 to X + 6 and from Y - 7 to Y + 6. The zoom-extents kind
        /// starts 1 px further right and is 2 px wider (X - 6 to X + 9) so that it covers its right
        /// bar, which is drawn at X + 9.
        /// </summary>
        public Rectangle SwatchBounds
        {
            get
            {
                if (_buttonType == enEventTimeLineButtonType.zoom_extents)
                    return new Rectangle(X - BUTTON_WIDTH / 2 + 1, Y - BUTTON_WIDTH / 2, BUTTON_WIDTH + 2, BUTTON_WIDTH);
                return new Rectangle(X - BUTTON_WIDTH / 2, Y - BUTTON_WIDTH / 2, BUTTON_WIDTH, BUTTON_WIDTH);
            }
        }

        public void Draw(Graphics g)
        {
            // A null Graphics draws nothing.
            if (g == null)
                return;
            // This one brush colours every drawn glyph, both the filled triangles and, through the
            // 3 px pen, the lines. Bitmap kinds ignore it.
            var brush = new SolidBrush(Enabled ? Globals.Colours_Selected_Blue : Globals.Colours_Gray_Level_3);
            Pen p = new Pen(brush);
            p.Width = 3;
            // The hover highlight shows only on enabled buttons. Its grey is the same one used for
            // a disabled glyph.
            if (MouseOver && Enabled)
            {
                g.FillRectangle(new SolidBrush(Globals.Colours_Gray_Level_3), SwatchBounds);
            }
            else
            {
                g.FillRectangle(new SolidBrush(BackColour), SwatchBounds);
            }

            if(_buttonType == enEventTimeLineButtonType.plus)
            {
                // A horizontal bar from X - 6 to X + 7 at Y - 1 and a vertical bar from Y - 7 to Y
                // + 6 at X, both 3 px wide.
                g.DrawLine(p, X - HALF_BUTTON_WIDTH + 1, Y - 1, X + HALF_BUTTON_WIDTH - 0, Y - 1);
                g.DrawLine(p, X, Y - HALF_BUTTON_WIDTH, X, Y + HALF_BUTTON_WIDTH - 1);
            }
            else if(_buttonType == enEventTimeLineButtonType.minus)
            {
                g.DrawLine(p, X - HALF_BUTTON_WIDTH, Y - 1, X + HALF_BUTTON_WIDTH - 0, Y - 1);
            }
            else if(_buttonType == enEventTimeLineButtonType.pan_left)
            {
                // A triangle with its tip at the middle of the left edge and its base along the
                // right edge, so it points left. The pan_right version mirrors it.
                Point[] triangles = {
                    new Point(X - HALF_BUTTON_WIDTH , Y    ),
                    new Point(X + HALF_BUTTON_WIDTH, Y - HALF_BUTTON_WIDTH),
                    new Point(X + HALF_BUTTON_WIDTH, Y + HALF_BUTTON_WIDTH)
                };
                g.FillPolygon(brush, triangles);
            }
            else if (_buttonType == enEventTimeLineButtonType.pan_right)
            {
                Point[] triangles = {
                    new Point(X + HALF_BUTTON_WIDTH , Y    ),
                    new Point(X - HALF_BUTTON_WIDTH, Y - HALF_BUTTON_WIDTH),
                    new Point(X - HALF_BUTTON_WIDTH, Y + HALF_BUTTON_WIDTH)
                };
                g.FillPolygon(brush, triangles);
            }
            else if (_buttonType == enEventTimeLineButtonType.zoom_extents)
            {
                // Two 2 px end bars, at X - 7 and X + 9, span Y - 7 to Y + 6. SwatchBounds is
                // widened to cover the right one.
                p.Width = 2;
                g.DrawLine(p, X - HALF_BUTTON_WIDTH, Y - HALF_BUTTON_WIDTH, X - HALF_BUTTON_WIDTH, Y + HALF_BUTTON_WIDTH - 1);
                g.DrawLine(p, X + HALF_BUTTON_WIDTH+2, Y - HALF_BUTTON_WIDTH, X + HALF_BUTTON_WIDTH+2, Y + HALF_BUTTON_WIDTH - 1);

                p.Width = 3;
                // A 3 px shaft between the bars, from X - 4 to X + 6 at Y - 1.
                g.DrawLine(p, X - HALF_BUTTON_WIDTH + 3, Y - 1, X + HALF_BUTTON_WIDTH-1, Y - 1);

                // - triangles - //
                var BORDER = 5;
                {
                    // Both arrowheads are 10 px tall (Y - 6 to Y + 4) around the shaft at Y - 1.
                    // The left one has its tip at X - 6 and its base at X - 1; the right one has
                    // its tip at X + 8 and its base at X + 3. Both therefore point outward toward
                    // the bars.
                    var height = BORDER;
                    Point[] triangles = {
                        new Point(X - HALF_BUTTON_WIDTH + 1, Y - 1   ),
                        new Point(X - 1, Y - height -1),
                        new Point(X - 1, Y + height-1)
                    };
                    g.FillPolygon(brush, triangles);

                    triangles = new Point[] {
                        new Point(X + HALF_BUTTON_WIDTH + 1 , Y - 1   ),
                        new Point(X + 3, Y - height -1),
                        new Point(X + 3, Y + height-1)
                    };
                    g.FillPolygon(brush, triangles);
                }
            }
            else if (_buttonType == enEventTimeLineButtonType.jump_far_left)
            {
                // A 2 px bar at the left edge, followed by the same left-pointing triangle as
                // pan_left.
                p.Width = 2;
                g.DrawLine(p, X - HALF_BUTTON_WIDTH, Y - HALF_BUTTON_WIDTH + 1, X - HALF_BUTTON_WIDTH, Y + HALF_BUTTON_WIDTH);

                Point[] triangles = {
                    new Point(X - HALF_BUTTON_WIDTH , Y    ),
                    new Point(X + HALF_BUTTON_WIDTH, Y - HALF_BUTTON_WIDTH),
                    new Point(X + HALF_BUTTON_WIDTH, Y + HALF_BUTTON_WIDTH)
                };
                g.FillPolygon(brush, triangles);
            }
            else if (_buttonType == enEventTimeLineButtonType.jump_far_right)
            {
                // Mirror of jump_far_left: the bar sits on the right edge and the triangle points
                // right.
                p.Width = 2;
                g.DrawLine(p, X + HALF_BUTTON_WIDTH, Y - HALF_BUTTON_WIDTH + 1, X + HALF_BUTTON_WIDTH, Y + HALF_BUTTON_WIDTH);

                Point[] triangles = {
                    new Point(X + HALF_BUTTON_WIDTH , Y    ),
                    new Point(X - HALF_BUTTON_WIDTH, Y - HALF_BUTTON_WIDTH),
                    new Point(X - HALF_BUTTON_WIDTH, Y + HALF_BUTTON_WIDTH)
                };
                g.FillPolygon(brush, triangles);
            }
            else
            {
                // Starts as the jump-back icon, so a kind not listed in the switch still has a
                // bitmap to draw.
                Bitmap icon = Properties.Resources.playbackAdv_JumpBack;
                switch (_buttonType)
                {
                    case enEventTimeLineButtonType.jump_back:
                        icon = Properties.Resources.playbackAdv_JumpBack;
                        break;
                    case enEventTimeLineButtonType.rwd:
                        icon = Properties.Resources.playbackAdv_Rwd;
                        break;
                    case enEventTimeLineButtonType.pause:
                        icon = Properties.Resources.playbackAdv_Pause;
                        break;
                    case enEventTimeLineButtonType.speed_up:
                        icon = Properties.Resources.playbackAdv_SpeedUp;
                        break;
                    case enEventTimeLineButtonType.speed_down:
                        icon = Properties.Resources.playbackAdv_SpeedDown;
                        break;
                    case enEventTimeLineButtonType.ffwd:
                        icon = Properties.Resources.playbackAdv_FFwd;
                        break;
                    case enEventTimeLineButtonType.jump_forward:
                        icon = Properties.Resources.playbackAdv_JumpForward;
                        break;
                    case enEventTimeLineButtonType.stop:
                        icon = Properties.Resources.playbackAdv_Stop;
                        break;
                    case enEventTimeLineButtonType.direct_play:
                        icon = Properties.Resources.direct_play;
                        break;
                    case enEventTimeLineButtonType.play_event:
                        icon = Properties.Resources.play;
                        break;
                    case enEventTimeLineButtonType.download_event:
                        icon = Properties.Resources.download;
                        break;
                }

                if (Enabled)
                {
                    // The bitmap is scaled into the 14 x 14 square whatever its own size.
                    g.DrawImage(icon, X - HALF_BUTTON_WIDTH, Y - HALF_BUTTON_WIDTH, BUTTON_WIDTH, BUTTON_WIDTH);
                }
                else
                {
                    // Disabled play and download buttons show only the background filled above,
                    // with no icon.
                    if(_buttonType == enEventTimeLineButtonType.play_event || _buttonType == enEventTimeLineButtonType.download_event)
                    {
                        return;
                    }
                    ColorMatrix matrix;
                    if (_buttonType == enEventTimeLineButtonType.pause)
                    {
                        // Each colour channel is doubled and then has 0.5 added, and alpha also
                        // has 0.5 added. With results clamped to the valid range, every channel
                        // ends at 0.5 or more, so the disabled pause icon is drawn much lighter.
                        matrix = new ColorMatrix(new float[][]{
                            new float[]{2, 0, 0, 0, 0},
                            new float[]{0, 2, 0, 0, 0},
                            new float[]{0, 0, 2, 0, 0},
                            new float[]{0, 0, 0, 1, 0},
                            new float[]{.5f, .5f, .5f, .5f, 1}
                            });
                    }
                    else if (_buttonType == enEventTimeLineButtonType.stop)
                    {
                        // The icon's red is dropped. Fixed offsets of 0.45, 0.45 and 0.4 are added
                        // to red, green and blue, and alpha is left unchanged.
                        matrix = new ColorMatrix(new float[][]{
                            new float[]{0, 0, 0, 0, 0},
                            new float[]{0, 1, 0, 0, 0},
                            new float[]{0, 0, 1, 0, 0},
                            new float[]{0, 0, 0, 1, 0},
                            new float[]{.45f, .45f, .4f, .0f, 1}
                            });
                    }
                    else
                    {
                        // Luminance weights: every output channel becomes 0.3 R + 0.59 G + 0.11 B,
                        // so the icon is drawn in grey with its alpha kept. For example, pure red
                        // (1, 0, 0) becomes (0.3, 0.3, 0.3).
                        matrix = new ColorMatrix(new float[][]{
                            new float[]{.3f, .3f, .3f, 0, 0},
                            new float[]{.59f, .59f, .59f, 0, 0},
                            new float[]{.11f, .11f, .11f, 0, 0},
                            new float[]{00, 0, 0, 1, 0},
                            new float[]{0, 0, 0, 0, 1}
                            });
                    }


                    // The whole source bitmap, measured in pixels, is mapped into the same 14 x 14
                    // square used for enabled icons, with the matrix applied as it is drawn.
                    var attributes = new ImageAttributes();
                    attributes.SetColorMatrix(matrix);
                    Rectangle rc = new Rectangle(X - HALF_BUTTON_WIDTH, Y - HALF_BUTTON_WIDTH, BUTTON_WIDTH, BUTTON_WIDTH);
                    g.DrawImage(icon, rc, 0, 0, icon.Width, icon.Height, GraphicsUnit.Pixel, attributes);
                }

            }
        }
    }
}
