/*
 * Models a timeline task running from StartDate to EndDate, with an optional group name,
 * completion percentage, baseline data and index, while its appearance lives in a TaskStyle. As in
 * Milestone, the explicit interface members give read-only views of that style for titles, dates,
 * durations, percentages, variance text and shape settings. EnsureStartDateIsBeforeEndDate repairs
 * reversed ranges, and IsMotDateValid checks whether a date lies inside the task.
 */
using System;
using System.ComponentModel;
using log4net;
using log4net.Core;
using Newtonsoft.Json;
using LORBEREL.Common.Dom.AvP;
using LORBEREL.Common.Dom.Caching;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Common.Formatters.Scale;
using System.Reflection;
using System.Runtime.Serialization;

namespace LORBEREL.Common.Dom
{
  [Serializable]
  public class Task : TimelineElement, IDatePresenter, ICustomizableTitle, ICustomizableTimelineElement,
    IPositionableTitle, ICustomizableDate, ICustomizableTaskShape, ICustomizableDuration, IFormattableDuration,
    IPositionableDuration, IHidableDuration, ICustomizablePercentageCompleted, IPositionablePercentageCompleted,
    IIndexableItem, IImportableTimelineElement, ICustomizableVarianceText, IPositionableVarianceText
  {
    public string GroupName { get; set; }

    /// <summary>
    /// Any non-empty group name counts as grouped; null and empty both mean ungrouped.
    /// </summary>
    [IgnoreDataMember]
    public bool IsGrouped { get { return !string.IsNullOrEmpty(GroupName); } }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public double? PercentageComplete { get; set; }
    public TaskStyle Style { get; set; }
    public int Index { get; set; }
    [IgnoreDataMember]
    public bool HasChildren { get; set; }

    /// <summary>
    /// Written to JSON only when true; a missing value reads as false.
    /// </summary>
    [System.ComponentModel.DefaultValue(false)]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool SmartDurationActivated { get; set; }

    public BrabetroDateFormat DateFormat
    {
      // Delegates to Style, which must be set first; the format object is the one held by the
      // style.
      get { return Style.DateFormat; }
      set { Style.DateFormat = value; }
    }

    public WeekNumbering WeekNumbering
    {
      get { return Style.WeekNumbering; }
      set { Style.WeekNumbering = value; }
    }

    public BaselineTaskData BaselineData { get; set; }

    /// <summary>
    /// Обеспечивает то, чтобы StartDate была раньше EndDate
    /// </summary>
    public void EnsureStartDateIsBeforeEndDate()
    {
      try
      {
        // A time-of-day inversion on the same calendar date is taken as ending on the next day: a
        // start on day D at 22:00 and an end on day D at 08:00 become an end on day D+1 at 08:00.
        if (StartDate.Date == EndDate.Date && StartDate.TimeOfDay > EndDate.TimeOfDay)
        {
          EndDate = EndDate.AddDays(1);
        }
        // Otherwise the end moves forward one whole year at a time until it is no longer before
        // the start. For example, a start in May of year Y+1 and an end in March of year Y takes
        // two steps and ends in March of Y+2. AddYears turns 29 Feb into 28 Feb in non-leap years.
        while (StartDate > EndDate)
        {
          EndDate = EndDate.AddYears(1);
        }
      }
      catch (ArgumentOutOfRangeException e)
      {
        // AddDays or AddYears throws past year 9999. After logging, the end is pinned to
        // DateTime.MaxValue, so the range still ends no earlier than the start.
        Logger.Error(e);
        EndDate = DateTime.MaxValue;
      }
    }

    public bool IsMotDateValid(DateTime milestoneDate)
    {
      // Both ends are inclusive, so a date equal to StartDate or EndDate passes.
      return StartDate <= milestoneDate && milestoneDate <= EndDate;
    }

    #region Explicit Implementation

    [IgnoreDataMember]
    TextStyle ICustomizableTitle.Style
    {
      get { return Style.TitleStyle; }
    }

    [IgnoreDataMember]
    TextStyle ICustomizableDate.Style
    {
      get { return Style.DateStyle; }
    }

    [IgnoreDataMember]
    TextStyle ICustomizableDuration.DurationStyle
    {
      get { return Style.DurationStyle; }
    }

    [IgnoreDataMember]
    TextStyle ICustomizablePercentageCompleted.PercentageCompletedStyle
    {
      get { return Style.PercentageCompleteStyle; }
    }

    [IgnoreDataMember]
    Color ICustomizableTaskShape.Color
    {
      get { return (Color)Style.ShapeStyle.Background; }
    }

    TaskShapes ICustomizableTaskShape.Shape
    {
      get { return Style.Shape; }
    }

    TaskShapeThickness ICustomizableTaskShape.Thickness
    {
      get { return Style.ShapeThickness; }
    }

    int ICustomizableTaskShape.Spacing
    {
      get { return Style.Spacing; }
    }

    Color ICustomizableTaskShape.BorderColor
    {
      get
      {
        // Returns null when the shape has no border style; otherwise it returns the border's line
        // color, read through a SolidColorBrush cast.
        var borderStyle = Style.ShapeStyle.BorderStyle;
        return borderStyle == null ? null : ((SolidColorBrush)borderStyle.LineColor).Color;
      }
    }

    ShapeBorderLineThickness ICustomizableTaskShape.BorderThickness
    {
      get
      {
        // A missing border style maps to NoLine; otherwise the line weight is converted by
        // ToShapeBorderLineThickness.
        var borderStyle = Style.ShapeStyle.BorderStyle;
        return borderStyle == null ? ShapeBorderLineThickness.NoLine : borderStyle.LineWeight.ToShapeBorderLineThickness();
      }
    }

    [IgnoreDataMember]
    TaskElementPositions IPositionableTitle.Position
    {
      get { return Style.TitlePosition; }
    }

    [IgnoreDataMember]
    TaskDurationFormat IFormattableDuration.Format
    {
      get { return Style.DurationFormat; }
    }

    [IgnoreDataMember]
    TaskElementPositions IPositionableDuration.Position
    {
      get { return Style.DurationPosition; }
    }

    [IgnoreDataMember]
    bool IHidableDuration.IsVisible
    {
      // Duration counts as visible for every position except Hide, so hiding is expressed through
      // the position rather than a separate flag.
      get { return Style.DurationPosition != TaskElementPositions.Hide; }
    }

    [IgnoreDataMember]
    TaskElementPositions IPositionablePercentageCompleted.Position
    {
      get { return Style.PercentageCompletedPosition; }
    }

    [IgnoreDataMember]
    TextStyle ICustomizableVarianceText.Style
    {
      get { return Style.VarianceStyle.TextStyle; }
    }

    [IgnoreDataMember]
    TaskElementPositions IPositionableVarianceText.Position
    {
      get { return Style.VariancePosition; }
    }
    #endregion

    /// <summary>
    /// Static logger keyed by reflection to the declaring type; EnsureStartDateIsBeforeEndDate uses
    /// it.
    /// </summary>
    public static ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
  }
}
