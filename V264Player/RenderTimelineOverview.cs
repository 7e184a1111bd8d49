/*
 * Draws a 50 px wide overview of the timeline: a grey base line from X to X + 50 at Y, with a 4 px
 * tall outline marking the part in view.
 */
using System.Drawing;

namespace V264Player
{
    public class RenderTimelineOverview
    {
        ///////////////////////////////////////////
        // PUBLIC Constructs
        public const double WIDTH = 50; // pixels

        public int X { get; set; }
        public int Y { get; set; }

        /// <summary>
        /// Both arguments are fractions of the whole, not values from 0 to 100. A start of 0.2 and
        /// a view of 0.5 give an offset of 10 px and a width of 25 px, so the outline runs from X +
        /// 10 to X + 35. Widths under 1 px are raised to 1, so even a tiny view still shows.
        /// </summary>
        public void Draw(Graphics g, double percentageStartingPos, double percentageView)
        {
            if (g == null)
                return;

            Pen p = new Pen(new SolidBrush(Globals.Colours_Gray_Level_3));
            p.Width = 1f;

            // X Line
            g.DrawLine(p, new Point(X, Y), new Point((int)(X + RenderTimelineOverview.WIDTH), Y));

            // Calc start and width x modifiers
            double offsetX = RenderTimelineOverview.WIDTH * percentageStartingPos;
            double width = RenderTimelineOverview.WIDTH * percentageView;
            
            if(width < 1)
                width = 1;

            // Draw outline
            g.DrawRectangle(p, X + (int)offsetX, Y-2, (int)width, 4);

        }
    }
}
