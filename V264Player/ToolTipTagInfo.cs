/*
 * Holds a tooltip's last point and text, set in the constructor and read-only outside it.
 */
using System.Drawing;

namespace V264Player
{
  public class ToolTipTagInfo
  {
    public ToolTipTagInfo(Point pos, string text)
    {
      LastPosition = pos;
      LastText = text;
    }
    public Point LastPosition { get; private set; }
    public string LastText { get; private set; }
  }
}
