/*
 * Draws a time ruler of vertical ticks and small labels at origin X,Y for the interval from
 * startTime to endTime across pixelsWidth pixels, then writes a coloured range caption beside a
 * given point. Draw works out how many pixels one interval would span and, going from coarse to
 * fine, runs a pass for each interval that is wide enough. For each pass,
 * SetupParametersForTickDraw sets the pen colour and an aligned grid origin.
 * ProcessTickForTimeRange then steps that origin forward by the interval, drawing ticks and
 * labels. A list of labelled x positions is shared by all passes, so a finer pass skips positions
 * a coarser pass has already labelled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace V264Player
{
  public class RenderTimelineTicker
  {
    /// <summary>
    /// X and Y are the ruler baseline origin. Every tick and tick label is offset by them, and
    /// ticks grow upward from Y.
    /// </summary>
    public int X { get; set; }
    public int Y { get; set; }

    /// <summary>
    /// Picks the largest unit in which the span reaches 3 and truncates the count. A span of 2 h 30
    /// min reaches 3 in minutes but not in hours, so it gives "Range: 150" followed by the minutes
    /// resource text, in LimeGreen. A span of 3.9 days shows 3 days. Spans under 3 seconds fall
    /// through to milliseconds. The text starts 3 px right of edgeOfOverview and is roughly centred
    /// vertically on its Y.
    /// </summary>
    void RenderScaleBesidesOverview(Graphics g, Point edgeOfOverview,
                Font tickFontToUse, entimeComponent firstTimeComponet, entimeComponent secondTimeComponet, DateTime startTime, DateTime endTime, Font primaryControlFont)
    {
      if (g == null) return;

      var timeText = Properties.Resources.Days_cap;
      var colourTimeComponet = entimeComponent.days;
      var span = endTime - startTime;
      if (span.TotalDays >= 3)
      {
        timeText = String.Format("{0}: {1} {2}", Properties.Resources.Range,(int)span.TotalDays,Properties.Resources.Days_cap);
        colourTimeComponet = entimeComponent.days;
      }
      else if (span.TotalHours >= 3)
      {
        timeText = String.Format("{0}: {1} {2}", Properties.Resources.Range, (int)span.TotalHours, Properties.Resources.Hours_cap);
        colourTimeComponet = entimeComponent.hours;
      }
      else if (span.TotalMinutes >= 3)
      {
        timeText = String.Format("{0}: {1} {2}", Properties.Resources.Range, (int)span.TotalMinutes, Properties.Resources.Minutes_cap);
        colourTimeComponet = entimeComponent.minutes;
      }
      else if (span.TotalSeconds >= 3)
      {
        timeText = String.Format("{0}: {1} {2}", Properties.Resources.Range, (int)span.TotalSeconds, Properties.Resources.Seconds_cap);
        colourTimeComponet = entimeComponent.seconds;
      }
      else
      {
        timeText = String.Format("{0}: {1} {2}", Properties.Resources.Range, (int)span.TotalMilliseconds, Properties.Resources.ms);
        colourTimeComponet = entimeComponent.milliseconds;
      }
      var stringBrush = new SolidBrush(GetColourFromTimeComponet(colourTimeComponet));
      var sizeOfText = g.MeasureString(timeText, primaryControlFont);
      g.DrawString(timeText, primaryControlFont, stringBrush, new Point(edgeOfOverview.X + 3, edgeOfOverview.Y - ((int)(sizeOfText.Height / 2)) + 2));
      // Records where the caption ends: edge X plus 6 px plus the measured text width.
      EdgeOfTextRender = (edgeOfOverview.X + 6) + (int)sizeOfText.Width;
    }

    /// <summary>
    /// Written by RenderScaleBesidesOverview whenever Draw reaches the caption step.
    /// </summary>
    public float EdgeOfTextRender { get; set; }

    /// <summary>
    /// Maps a unit to its colour for ticks, labels and the caption. Any value without a case,
    /// including nothing, gives black.
    /// </summary>
    Color GetColourFromTimeComponet(entimeComponent timeComponet)
    {
      switch (timeComponet)
      {
        case entimeComponent.days:
          return Color.Violet;
        case entimeComponent.hours:
          return Color.Turquoise;
        case entimeComponent.minutes:
          return Color.LimeGreen;
        case entimeComponent.seconds:
          return Color.Tan;
        case entimeComponent.milliseconds:
          return Color.LightGreen;
      }
      return Color.Black;
    }

    /// <summary>
    /// Maps a unit to its resource text. Any value without a case, including nothing, gives the
    /// empty string.
    /// </summary>
    string GetTextFromTimeComponet(entimeComponent timeComponet)
    {
      switch (timeComponet)
      {
        case entimeComponent.days:
          return Properties.Resources.days;
        case entimeComponent.hours:
          return Properties.Resources.hours;
        case entimeComponent.minutes:
          return Properties.Resources.minutes;
        case entimeComponent.seconds:
          return Properties.Resources.seconds;
        case entimeComponent.milliseconds:
          return Properties.Resources.ms;
      }
      return "";
    }

    /// <summary>
    /// Sets the pen colour for the unit and computes the grid origin that tick times are stepped
    /// from. For days and hours the origin is midnight of startTime's day; for other units it is
    /// the start of startTime's hour. Example: a start of 14:37:12.250 gives 14:00:00 for minute
    /// passes, so 10-minute ticks fall on 14:00, 14:10 and so on. The pen object is shared, so each
    /// call recolours it for every later pass.
    /// </summary>
    void SetupParametersForTickDraw(entimeComponent timeComponet,
      
      DateTime startTime,ref Pen pen,
      ref DateTime zeroizedStart)
    {
      pen.Color = GetColourFromTimeComponet(timeComponet);
      switch (timeComponet)
      {
        case entimeComponent.days:
        case entimeComponent.hours:
          zeroizedStart = startTime.Date;
          return;
      }
      zeroizedStart = startTime.Date;
      zeroizedStart = zeroizedStart.AddHours(startTime.Hour);
    }

    /// <summary>
    /// Tick heights are in pixels. The MS_ constants are interval lengths in milliseconds;
    /// MS_IN_DAYS is 86,400,000, which fits in int. The MIMIMUM_ values are pixel spans that one
    /// interval must exceed before its pass is drawn.
    /// </summary>
    const int TICK_HEIGHT_MS = 7;
    const int TICK_HEIGHT_SEC = 7;
    const int TICK_HEIGHT_MINUTE = 12;
    const int TICK_HEIGHT_HOURS = 12;
    const int TICK_HEIGHT_DAYS = 12;
    const int MS_IN_100TH_SECONDS = 100;
    const int MS_IN_500TH_SECONDS = 500;
    const int MS_IN_SECONDS = 1000;
    const int MS_IN_FIVE_SECONDS = 1000 * 5;
    const int MS_IN_TEN_SECONDS = 1000 * 10;
    const int MS_IN_MINUTES = 60000;
    const int MS_IN_FIVE_MINUTES = 60000*5;
    const int MS_IN_TEN_MINUTES = 60000*10;
    const int MS_IN_HOURS = 3600000;
    const int MS_IN_DAYS = MS_IN_HOURS * 24;
    const int MIMIMUM_PIXELS_BETWEEN_TICKS = 30;
    const int MIMIMUM_PIXELS_BETWEEN_TICKS_NO_TEXT = 14;
    const int MIMIMUM_PIXELS_BETWEEN_TICKS_500_MS = 80;
    const int MIMIMUM_PIXELS_BETWEEN_TICKS_NO_TEXT_MS = 3;
    const int MIMIMUM_PIXELS_BETWEEN_TICKS_PER_100_MS = 8;

    /// <summary>
    /// Returns without drawing when there is no Graphics object, the width is below 1, or either
    /// bound equals DateTime.MinValue or MaxValue. pixelsPerMS only decides which passes run; tick
    /// x positions come from totalMSForRange and pixelsWidth. Example with pixelsPerMS 0.0001: six
    /// hours span 2160 px, one hour 360, ten minutes 60, five minutes 30 and one minute 6. Labelled
    /// passes therefore run for days, six hours, hours and ten minutes, while the five-minute and
    /// minute passes (30 and 6 px, not above 30) are skipped.
    /// </summary>
    public void Draw(Graphics g, double pixelsWidth, double pixelsPerMS, DateTime startTime, DateTime endTime, Point endOfOverview, Font primaryControlFont)
    {
      if (g == null || pixelsWidth < 1) return;
      if (startTime == DateTime.MinValue || startTime == DateTime.MaxValue) return;
      if (endTime == DateTime.MinValue || endTime == DateTime.MaxValue) return;
      var totalMSForRange = (endTime - startTime).TotalMilliseconds;
      var pixelsPerMSIn500MS = pixelsPerMS * MS_IN_500TH_SECONDS;
      var pixelsPerMSIn10MS = pixelsPerMS * 10;
      var pixelsPerMSIn1000MS = pixelsPerMS * MS_IN_SECONDS;
      var pixelsPerMSIn5000MS = pixelsPerMSIn1000MS * 5; 
      var pixelsPerMSIn10000MS = pixelsPerMSIn1000MS * 10;
      var pixelsPerMSIn60000MS = pixelsPerMSIn1000MS * 60;
      var pixelsPerMSIn300000MS = pixelsPerMSIn60000MS * 5;
      var pixelsPerMSIn600000MS = pixelsPerMSIn60000MS * 10;
      var pixelsPerMSIn3600000MS = pixelsPerMSIn60000MS * 60;
      // Multiplied by 6, so this is pixels per 6 hours. It is the gate for the
      // 6-hourly labelled hour ticks below.
      var pixelsPerMSIn21600000MS = pixelsPerMSIn3600000MS * 6;

      // An 8-pixel sans-serif font used for every tick label.
      var tempFont = new Font(FontFamily.GenericSansSerif,
       8,
       FontStyle.Regular,
       GraphicsUnit.Pixel);
      var pen = new Pen(new SolidBrush(Globals.Colours_Gray_Level_3));
      pen.Width = 1;

      // Holds the x positions of labelled ticks from all passes. A later pass skips these
      // positions entirely, tick and label, so labels from coarser passes, which run first, are
      // kept.
      var tickPositionsRendered = new List<int>();

      // Each pass that runs updates these two values, and both are handed to
      // RenderScaleBesidesOverview at the end.
      var colourTimeComponetForProgress = entimeComponent.days;
      var colourTimeComponetForTicks = entimeComponent.nothing;


      //DAYS
      DateTime zeroizedStart = DateTime.MinValue;
      // The day pass runs whenever Draw gets past its guards. It draws a tick at each midnight in
      // range, labelled with the two-digit day of month.
      SetupParametersForTickDraw(entimeComponent.days, startTime, ref pen, ref zeroizedStart);
      ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_DAYS,
        MS_IN_DAYS, tickPositionsRendered, enRenderOfTimeComponent.days, tempFont);

      // Labelled six-hour ticks, drawn when six hours span more than 30 px. The final false
      // suppresses the "00" minute suffix, so only the hour digits appear. Plain hourly ticks are
      // added when an hour spans more than 14 px.
      if (pixelsPerMSIn21600000MS > MIMIMUM_PIXELS_BETWEEN_TICKS)
      {
        //HOURS 
        SetupParametersForTickDraw(entimeComponent.hours, startTime, ref pen, ref zeroizedStart);
        ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_HOURS,
          MS_IN_HOURS * 6, tickPositionsRendered, enRenderOfTimeComponent.hours, tempFont, false);
        colourTimeComponetForProgress = entimeComponent.days;
        colourTimeComponetForTicks = entimeComponent.hours;
        if (pixelsPerMSIn3600000MS > MIMIMUM_PIXELS_BETWEEN_TICKS_NO_TEXT)
        {
          SetupParametersForTickDraw(entimeComponent.hours, startTime, ref pen, ref zeroizedStart);
          ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_HOURS,
            MS_IN_HOURS, tickPositionsRendered, enRenderOfTimeComponent.nothing, tempFont, true);
          colourTimeComponetForProgress = entimeComponent.days;
          colourTimeComponetForTicks = entimeComponent.hours;
        }
      }
      //HOURS 
      if (pixelsPerMSIn3600000MS > MIMIMUM_PIXELS_BETWEEN_TICKS)
      {
        SetupParametersForTickDraw(entimeComponent.hours, startTime, ref pen, ref zeroizedStart);
        var doTextOnMins = pixelsPerMSIn600000MS > MIMIMUM_PIXELS_BETWEEN_TICKS_NO_TEXT;
        ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_HOURS,
          MS_IN_HOURS, tickPositionsRendered, enRenderOfTimeComponent.hours, tempFont, doTextOnMins);
        colourTimeComponetForProgress = entimeComponent.days;
        colourTimeComponetForTicks = entimeComponent.hours;
        // Unlabelled 10-minute ticks, gated by a fixed 12 px span rather than one of the named
        // thresholds.
        if (pixelsPerMSIn600000MS > 12)
        {
          SetupParametersForTickDraw(entimeComponent.minutes, startTime, ref pen, ref zeroizedStart);
          ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_HOURS,
            MS_IN_MINUTES*10, tickPositionsRendered, enRenderOfTimeComponent.nothing, tempFont, true);
          colourTimeComponetForProgress = entimeComponent.hours;
          colourTimeComponetForTicks = entimeComponent.minutes;
        }
      }
      // Labelled 10-minute ticks, drawn when ten minutes span more than 30 px.
      if (pixelsPerMSIn600000MS > MIMIMUM_PIXELS_BETWEEN_TICKS)
      {
        //10 MINUTES
        SetupParametersForTickDraw(entimeComponent.minutes, startTime, ref pen, ref zeroizedStart);
        ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_HOURS,
         MS_IN_TEN_MINUTES, tickPositionsRendered, enRenderOfTimeComponent.minutes, tempFont, true);
        colourTimeComponetForProgress = entimeComponent.hours;
        colourTimeComponetForTicks = entimeComponent.minutes;
      }

      // Labelled 5-minute ticks. Plain one-minute ticks are added when a minute spans more than 14
      // px.
      if (pixelsPerMSIn300000MS > MIMIMUM_PIXELS_BETWEEN_TICKS)
      {
        SetupParametersForTickDraw(entimeComponent.minutes, startTime, ref pen, ref zeroizedStart);
        ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_HOURS,
          MS_IN_FIVE_MINUTES, tickPositionsRendered, enRenderOfTimeComponent.minutes, tempFont, true);
        colourTimeComponetForProgress = entimeComponent.hours;
        colourTimeComponetForTicks = entimeComponent.minutes;
        if (pixelsPerMSIn60000MS> MIMIMUM_PIXELS_BETWEEN_TICKS_NO_TEXT)
        {
          SetupParametersForTickDraw(entimeComponent.minutes, startTime, ref pen, ref zeroizedStart);
          ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_HOURS,
            MS_IN_MINUTES  , tickPositionsRendered, enRenderOfTimeComponent.nothing, tempFont, true);
        }
      }
      // Labelled minute ticks, drawn when a minute spans more than 30 px. Plain 10-second ticks
      // are added when ten seconds span more than 14 px.
      if (pixelsPerMSIn60000MS > MIMIMUM_PIXELS_BETWEEN_TICKS)
      {
        //MINUTES
        SetupParametersForTickDraw(entimeComponent.minutes, startTime, ref pen, ref zeroizedStart);
        ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_HOURS,
          MS_IN_MINUTES, tickPositionsRendered,enRenderOfTimeComponent.minutes, tempFont, true);
        colourTimeComponetForProgress = entimeComponent.hours;
        colourTimeComponetForTicks = entimeComponent.minutes;
        if (pixelsPerMSIn10000MS> MIMIMUM_PIXELS_BETWEEN_TICKS_NO_TEXT)
        {
          //10 SECONDS
          SetupParametersForTickDraw(entimeComponent.seconds, startTime, ref pen, ref zeroizedStart);
          ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_SEC,
            MS_IN_TEN_SECONDS, tickPositionsRendered, enRenderOfTimeComponent.nothing, tempFont, true);
          colourTimeComponetForProgress = entimeComponent.minutes;
          colourTimeComponetForTicks = entimeComponent.seconds;
        }
      }
      // Labelled 10-second ticks, with each label showing the two-digit second of the minute.
      if (pixelsPerMSIn10000MS > MIMIMUM_PIXELS_BETWEEN_TICKS)
      {
        //10 SECONDS
        SetupParametersForTickDraw(entimeComponent.seconds, startTime, ref pen, ref zeroizedStart);
        ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_SEC,
          MS_IN_TEN_SECONDS, tickPositionsRendered, enRenderOfTimeComponent.seconds, tempFont, true);
        colourTimeComponetForProgress = entimeComponent.minutes;
        colourTimeComponetForTicks = entimeComponent.seconds;
        if (pixelsPerMSIn10000MS > MIMIMUM_PIXELS_BETWEEN_TICKS_NO_TEXT)
        {
          SetupParametersForTickDraw(entimeComponent.seconds, startTime, ref pen, ref zeroizedStart);
          ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_SEC,
            MS_IN_TEN_SECONDS, tickPositionsRendered, enRenderOfTimeComponent.nothing, tempFont, true);
        }
      }
      // Labelled 5-second ticks. Plain one-second ticks are added when a second spans more than 14
      // px.
      if (pixelsPerMSIn5000MS > MIMIMUM_PIXELS_BETWEEN_TICKS)
      {
        //5 SECONDS
        SetupParametersForTickDraw(entimeComponent.seconds, startTime, ref pen, ref zeroizedStart);
        ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_SEC,
          MS_IN_FIVE_SECONDS, tickPositionsRendered, enRenderOfTimeComponent.seconds, tempFont, true);
        colourTimeComponetForProgress = entimeComponent.minutes;
        colourTimeComponetForTicks = entimeComponent.seconds;
        if (pixelsPerMSIn1000MS > MIMIMUM_PIXELS_BETWEEN_TICKS_NO_TEXT)
        {
          SetupParametersForTickDraw(entimeComponent.seconds, startTime, ref pen, ref zeroizedStart);
          ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_SEC,
            MS_IN_SECONDS, tickPositionsRendered, enRenderOfTimeComponent.nothing, tempFont, true);
        }
      }
      // Labelled second ticks. Plain 500 ms ticks are added when half a second spans more than 30
      // px.
      if (pixelsPerMSIn1000MS > MIMIMUM_PIXELS_BETWEEN_TICKS)
      {
        //SECONDS
        SetupParametersForTickDraw(entimeComponent.seconds, startTime, ref pen, ref zeroizedStart);
        ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_SEC,
          MS_IN_SECONDS, tickPositionsRendered, enRenderOfTimeComponent.seconds, tempFont, true);
        colourTimeComponetForProgress = entimeComponent.minutes;
        colourTimeComponetForTicks = entimeComponent.seconds;
        if (pixelsPerMSIn500MS > MIMIMUM_PIXELS_BETWEEN_TICKS)
        {
          SetupParametersForTickDraw(entimeComponent.milliseconds, startTime, ref pen, ref zeroizedStart);
          ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_MS,
            MS_IN_500TH_SECONDS, tickPositionsRendered, enRenderOfTimeComponent.nothing, tempFont, true);
          colourTimeComponetForProgress = entimeComponent.seconds;
          colourTimeComponetForTicks = entimeComponent.milliseconds;
        }
      }
      // Labelled 500 ms ticks need more than 80 px per half second. Plain 100 ms ticks are added
      // when 10 ms spans more than 3 px, which means 100 ms spans more than 30 px.
      if (pixelsPerMSIn500MS > MIMIMUM_PIXELS_BETWEEN_TICKS_500_MS)
      {
        //MILLISECONDS
        SetupParametersForTickDraw(entimeComponent.milliseconds, startTime, ref pen, ref zeroizedStart);
        ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_MS,
          MS_IN_500TH_SECONDS, tickPositionsRendered, enRenderOfTimeComponent.milliseconds, tempFont, true);
        colourTimeComponetForProgress = entimeComponent.seconds;
        colourTimeComponetForTicks = entimeComponent.milliseconds;
        
        if (pixelsPerMSIn10MS > MIMIMUM_PIXELS_BETWEEN_TICKS_NO_TEXT_MS)
        {
          //MILLISECONDS
          SetupParametersForTickDraw(entimeComponent.milliseconds, startTime, ref pen, ref zeroizedStart);
          ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_MS,
            MS_IN_100TH_SECONDS, tickPositionsRendered, enRenderOfTimeComponent.nothing, tempFont, true);
        }
      }
      // Labelled 100 ms ticks, drawn when 10 ms spans more than 8 px, which means 100 ms spans
      // more than 80 px.
      if (pixelsPerMSIn10MS > MIMIMUM_PIXELS_BETWEEN_TICKS_PER_100_MS)
      {
        SetupParametersForTickDraw(entimeComponent.milliseconds, startTime, ref pen, ref zeroizedStart);
        ProcessTickForTimeRange(g, pen, startTime, zeroizedStart, endTime, totalMSForRange, pixelsWidth, TICK_HEIGHT_MS,
          MS_IN_100TH_SECONDS, tickPositionsRendered, enRenderOfTimeComponent.milliseconds, tempFont, true);
        colourTimeComponetForProgress = entimeComponent.seconds;
        colourTimeComponetForTicks = entimeComponent.milliseconds;
      }

      // The caption is drawn last, after every tick pass.
      RenderScaleBesidesOverview(g, endOfOverview, tempFont, colourTimeComponetForProgress, colourTimeComponetForTicks, startTime, endTime, primaryControlFont);
    }

    /// <summary>
    /// Chooses the label format for a pass. With nothing, the pass draws ticks only and records no
    /// positions, so later passes can still label those spots.
    /// </summary>
    private enum enRenderOfTimeComponent { nothing, days, hours, minutes, seconds, milliseconds };
    /// <summary>
    /// Steps a copy of zeroizedStart by timeIncrementMS up to and including endTime; the caller's
    /// value is not advanced. Times before startTime are skipped. x is the fraction of the range
    /// elapsed times pixelsWidth, truncated to int. Example: a 10:00 to 11:00 range over 600 px
    /// puts a 10:10 tick at 600000/3600000*600 = 100. Ticks are drawn only for x from 0 to
    /// pixelsWidth, and only labelled ticks add their x to the shared list.
    /// </summary>
    private void ProcessTickForTimeRange(Graphics g, Pen pen, DateTime startTime,
      DateTime zeroizedStart, DateTime endTime, double totalMSForRange, double pixelsWidth, int tickHeight,
      int timeIncrementMS, List<int> renderedTickPositions, enRenderOfTimeComponent timeComponent, Font tickFontToUse,bool drawminutesOnHourTick = true)
    {
      double offsetFromStart = 0d;
      var timeStr = "";
      SizeF sizeOfTimeStr;
      var stringBrush = new SolidBrush(pen.Color);
      for (; zeroizedStart <= endTime; zeroizedStart = zeroizedStart.AddMilliseconds(timeIncrementMS))
      {
        offsetFromStart = (zeroizedStart - startTime).TotalMilliseconds;
        if (offsetFromStart < 0) continue;
        var xPos = (int)((offsetFromStart / totalMSForRange) * pixelsWidth);
        if (renderedTickPositions.Contains(xPos)) continue;
        var renderedTick = false;
        if (xPos > -1 && xPos < (pixelsWidth + 1))
        {
          DrawTick(g, pen, xPos, tickHeight);
          timeStr = "";
          switch (timeComponent)
          {
            case enRenderOfTimeComponent.days:
              timeStr = zeroizedStart.Day.ToString("00");
              sizeOfTimeStr = g.MeasureString(timeStr, tickFontToUse);
              // The day label is roughly centred over the tick and sits just above the tick's top.
              g.DrawString(timeStr, tickFontToUse, stringBrush,
                new Point((X + xPos) - ((int)sizeOfTimeStr.Width - (int)(sizeOfTimeStr.Width / 2)),
                Y - (tickHeight + (int)sizeOfTimeStr.Height) + 2));
              renderedTick = true;
              break;
            case enRenderOfTimeComponent.hours:
              timeStr = zeroizedStart.Hour.ToString("00");
              sizeOfTimeStr = g.MeasureString(timeStr, tickFontToUse);
              // The hour digits end at the tick and the "00" starts at it, so together they read
              // as HH00 split by the tick.
              g.DrawString(timeStr, tickFontToUse, stringBrush,
                new Point((X + xPos) - (int)sizeOfTimeStr.Width, Y - tickHeight - 2));
              if (drawminutesOnHourTick)
              {
                g.DrawString("00", tickFontToUse, stringBrush, new Point((X + xPos), Y - tickHeight - 2));
              }
              renderedTick = true;
              break;
            case enRenderOfTimeComponent.minutes:
              timeStr = zeroizedStart.Minute.ToString("00");
              sizeOfTimeStr = g.MeasureString(timeStr, tickFontToUse);
              g.DrawString(timeStr, tickFontToUse, stringBrush, new Point((X + xPos), Y - tickHeight - 2));
              renderedTick = true;
              break;
            case enRenderOfTimeComponent.seconds:
              timeStr = zeroizedStart.Second.ToString("00");
              sizeOfTimeStr = g.MeasureString(timeStr, tickFontToUse);
              g.DrawString(timeStr, tickFontToUse, stringBrush, new Point(X + xPos, Y - tickHeight));
              renderedTick = true;
              break;

            case enRenderOfTimeComponent.milliseconds:
              // The label is a dot followed by three digits, for example ".500".
              timeStr = "." + zeroizedStart.Millisecond.ToString("000");
              sizeOfTimeStr = g.MeasureString(timeStr, tickFontToUse);
              g.DrawString(timeStr, tickFontToUse, stringBrush, new Point(X + xPos, Y - tickHeight));
              renderedTick = true;
              break;
          }
          if (renderedTick)
          {
            renderedTickPositions.Add(xPos);
          }
        }
      }
    }

    /// <summary>
    /// Draws a vertical line upward from baseline Y by tickHeight at X plus the truncated position.
    /// A null Graphics, a null pen or a negative position draws nothing.
    /// </summary>
    void DrawTick(Graphics g, Pen pen, double xPosMS, int tickHeight)
    {
      if (g == null || pen == null || xPosMS < 0) return;
      g.DrawLine(pen, new Point(X + (int)xPosMS, Y), new Point(X + (int)xPosMS, Y - tickHeight));
    }

    /// <summary>
    /// Chooses colours through GetColourFromTimeComponet; nothing maps to black.
    /// </summary>
    private enum entimeComponent { nothing, days, hours, minutes, seconds, milliseconds };
  }
}
