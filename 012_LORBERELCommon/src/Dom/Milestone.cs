/*
 * Models a single dated point on the timeline whose appearance lives in a MilestoneStyle, which
 * most members read or write through. Shape tests such as HasPole, IsFlag and
 * NeedSwapWidthAndHeight derive layout facts from Style.Shape. The explicit interface sections
 * expose the same style data under narrower views. Setting the date clears IsClustered, and
 * changing shape or size through ICustomizableMilestoneShape also adjusts dependent style values.
 * Style must be assigned before any style-backed member is used, or that member throws
 * NullReferenceException.
 */
using System;
using System.Runtime.Serialization;

namespace LORBEREL.Common.Dom
{
  [Serializable]
  public class Milestone : TimelineElement, IDatePresenter, ICustomizableTitle,
    ICustomizableTimelineElement, IHidableTitle, ICustomizableDate, IFormattableDate, IHidableDate,
    ICustomizableMilestoneShape, IMilestoneAcceptChanges, IIndexableItem, IImportableTimelineElement, ICustomizableVarianceText
  {
    /// <summary>
    /// Created with the milestone and never replaced; Position and both interface views hand out
    /// this same instance, so callers change it in place.
    /// </summary>
    private readonly VisualOffset _offset = new VisualOffset();
    private Styles.MilestoneStyle _style;
    private DateTime _date;

    /// <summary>
    /// Any assignment, even of an equal date, resets IsClustered, so a moved milestone no longer
    /// counts as clustered until something sets the flag again.
    /// </summary>
    public DateTime Date
    {
      get { return _date; }
      set
      {
        _date = value;
        IsClustered = false;
      }
    }

    public Styles.MilestoneStyle Style
    {
      get { return _style; }
      set { _style = value; }
    }

    public int Index { get; set; }
    public double? PercentageComplete { get; set; }

    [IgnoreDataMember]
    public bool IsClustered { get; set; }

    public VisualOffset Position
    {
      get { return _offset; }
    }

    [IgnoreDataMember]
    public bool HasPole
    {
      // True for the Flag, LeftFlag, Wave and Void shapes.
      get { return IsFlag || Style.Shape == MilestoneShapes.Void; }
    }

    [IgnoreDataMember]
    public bool IsFlag
    {
      get { return Style.Shape == MilestoneShapes.Flag || Style.Shape == MilestoneShapes.LeftFlag || Style.Shape == MilestoneShapes.Wave; }
    }

    /// <summary>
    /// Антисимметрично IsLeftFlag кроме Void.
    /// </summary>
    [IgnoreDataMember]
    public bool IsRightFlag
    {
      get { return Style.Shape == MilestoneShapes.Flag || Style.Shape == MilestoneShapes.Wave; }
    }

    [IgnoreDataMember]
    public bool IsVoid
    {
      get { return Style.Shape == MilestoneShapes.Void; }
    }

    /// <summary>
    /// Антисимметрично IsRightFlag кроме Void.
    /// </summary>
    [IgnoreDataMember]
    public bool IsLeftFlag
    {
      get { return Style.Shape == MilestoneShapes.LeftFlag; }
    }
    
    [IgnoreDataMember]
    public bool NeedSwapWidthAndHeight
    {
      // Only Flag and LeftFlag qualify; Wave counts as a flag in IsFlag but keeps its width and
      // height order.
      get { return Style.Shape == MilestoneShapes.Flag || Style.Shape == MilestoneShapes.LeftFlag; }
    }
    public BrabetroDateFormat DateFormat
    {
      // Reads the _style field directly, so it throws if no style has been set; the format object
      // is the one held by the style.
      get { return _style.DateFormat; }
      set { _style.DateFormat = value; }
    }

    public WeekNumbering WeekNumbering
    {
      get { return _style.WeekNumbering; }
      set { _style.WeekNumbering = value; }
    }
    public AvP.BaselineMilestoneData BaselineData { get; set; }

    /// <summary>
    /// Guid.Empty means no related task; any other value makes IsMot true.
    /// </summary>
    public Guid RelatedTaskId { get; set; }

    /// <summary>
    ///   True если веха является Markerom от задачи.
    /// </summary>
    [IgnoreDataMember]
    public bool IsMot
    {
      get { return RelatedTaskId != Guid.Empty; }
    }

    #region Explicit Implementation

    [IgnoreDataMember]
    Styles.TextStyle ICustomizableTitle.Style
    {
      get { return Style.TitleStyle; }
    }

    /// <summary>
    /// Setting a shape that has a pole clears any custom position and moves a Center placement on a
    /// task to Above, while other placements stay. Text alignment is then recomputed, which is why
    /// Style.Shape is assigned first.
    /// </summary>
    [IgnoreDataMember]
    MilestoneShapes ICustomizableMilestoneShape.ShapeType
    {
      get { return Style.Shape; }
      set
      {
        Style.Shape = value;
        if (HasPole)
        {
          Position.IsCustom = false;
          if (Style.PositionOnTask == MilestoneOnTaskPosition.Center)
          {
            Style.PositionOnTask = MilestoneOnTaskPosition.Above;
          }
        }

        Style.SetTextHorizontalAlignmentBasedOnShapeType();
      }
    }

    [IgnoreDataMember]
    bool IHidableDate.IsVisible
    {
      get { return Style.DateStyle.IsVisible; }
      set { Style.DateStyle.IsVisible = value; }
    }

    [IgnoreDataMember]
    Color ICustomizableMilestoneShape.Color
    {
      // The getter casts the stored background back to Color, and the IMilestoneAcceptChanges view
      // below does the same.
      get { return (Color)Style.ShapeStyle.Background; }
      set { Style.ShapeStyle.Background = value; }
    }

    /// <summary>
    /// Besides storing the size class, recomputes width and height for the current shape, so when
    /// changing both, set ShapeType before ShapeSize. The IMilestoneAcceptChanges.ShapeSize setter
    /// stores the size class only and leaves width and height as they are.
    /// </summary>
    [IgnoreDataMember]
    MilestoneShapeSize ICustomizableMilestoneShape.ShapeSize
    {
      get { return Style.ShapeSize; }
      set
      {
        Style.ShapeSize = value;
        var size = new MilestoneLayoutParameters().GetShapeSize(value, Style.Shape, default(Size));
        Style.ShapeStyle.Height = size.Height;
        Style.ShapeStyle.Width = size.Width;
      }
    }

    [IgnoreDataMember]
    double ICustomizableMilestoneShape.Width
    {
      get { return Style.ShapeStyle.Width; }
      set { Style.ShapeStyle.Width = value; }
    }

    [IgnoreDataMember]
    double ICustomizableMilestoneShape.Height
    {
      get { return Style.ShapeStyle.Height; }
      set { Style.ShapeStyle.Height = value; }
    }

    [IgnoreDataMember]
    Styles.TextStyle ICustomizableDate.Style
    {
      get { return Style.DateStyle; }
    }

    [IgnoreDataMember]
    bool IHidableTitle.IsVisible
    {
      get { return Style.TitleStyle.IsVisible; }
      set { Style.TitleStyle.IsVisible = value; }
    }

    BrabetroDateFormat IFormattableDate.Format
    {
      get { return Style.DateFormat; }
    }

    WeekNumbering IFormattableDate.WeekNumbering
    {
      get { return Style.WeekNumbering; }
    }

    [IgnoreDataMember]
    Styles.TextStyle ICustomizableVarianceText.Style
    {
      get { return Style.VarianceStyle.TextStyle; }
    }

    #endregion

    #region Explicit Implementation IMilestoneAcceptChanges

    [IgnoreDataMember]
    Guid IMilestoneAcceptChanges.RelatedTaskId
    {
      get { return RelatedTaskId; }
    }

    [IgnoreDataMember]
    Color IMilestoneAcceptChanges.Color
    {
      get { return (Color) Style.ShapeStyle.Background; }
      set { Style.ShapeStyle.Background = value; }
    }

    [IgnoreDataMember]
    double IMilestoneAcceptChanges.Width
    {
      get { return Style.ShapeStyle.Width; }
      set { Style.ShapeStyle.Width = value; }
    }

    [IgnoreDataMember]
    double IMilestoneAcceptChanges.Height
    {
      get { return Style.ShapeStyle.Height; }
      set { Style.ShapeStyle.Height = value; }
    }

    [IgnoreDataMember]
    MilestoneShapeSize IMilestoneAcceptChanges.ShapeSize
    {
      get { return Style.ShapeSize; }
      set { Style.ShapeSize = value; }
    }

    [IgnoreDataMember]
    Styles.TextStyle IMilestoneAcceptChanges.TitleStyle
    {
      get { return Style.TitleStyle; }
      set { Style.TitleStyle = value; }
    }

    [IgnoreDataMember]
    Styles.TextStyle IMilestoneAcceptChanges.DateStyle
    {
      get { return Style.DateStyle; }
      set { Style.DateStyle = value; }
    }

    [IgnoreDataMember]
    Styles.ShapeStyle IMilestoneAcceptChanges.ShapeStyle
    {
      get { return Style.ShapeStyle; }
      set { Style.ShapeStyle = value; }
    }

    /// <summary>
    /// Read-only here, unlike ICustomizableMilestoneShape.ShapeType, so this view cannot trigger
    /// the pole and alignment adjustments.
    /// </summary>
    [IgnoreDataMember]
    MilestoneShapes IMilestoneAcceptChanges.ShapeType
    {
      get { return Style.Shape; }
    }

    [IgnoreDataMember]
    Styles.LineStyle IMilestoneAcceptChanges.ConnectorStyle
    {
      get { return Style.ConnectorStyle; }
      set { Style.ConnectorStyle = value; }
    }

    [IgnoreDataMember]
    bool IMilestoneAcceptChanges.IsBelowTimeband
    {
      get { return Style.IsBelowTimeband; }
      set { Style.IsBelowTimeband = value; }
    }

    /// <summary>
    /// Only a getter, because the offset object is fixed; changes go through its own members.
    /// </summary>
    [IgnoreDataMember]
    VisualOffset IMilestoneAcceptChanges.Position
    {
      get { return Position; }
    }

    [IgnoreDataMember]
    bool IMilestoneAcceptChanges.IsVisible
    {
      get { return Style.IsVisible; }
      set { Style.IsVisible = value; }
    }

    [IgnoreDataMember]
    BrabetroDateFormat IMilestoneAcceptChanges.DateFormat
    {
      get { return Style.DateFormat; }
      set { Style.DateFormat = value; }
    }

    [IgnoreDataMember]
    Hyperlink IMilestoneAcceptChanges.Hyperlink
    {
      get { return Hyperlink; }
      set { Hyperlink = value; }
    }

    #endregion
  }
}
