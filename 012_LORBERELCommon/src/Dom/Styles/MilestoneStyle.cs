using System;
using System.Runtime.Serialization;
using System.Windows;

namespace LORBEREL.Common.Dom.Styles;

/// <summary>
/// Contains the configuration for how a milestone will be displayed
/// </summary>
[Serializable]
public class MilestoneStyle : TimelineElementStyle
{
    private static readonly Thickness DefaultConnectorMargin = new(2, 0, 2, 0);

    /// <summary>
    /// default constructor
    /// </summary>
    public MilestoneStyle() : this(null)
    {
        ConnectorMargin = new(DefaultConnectorMargin);
    }

    /// <summary>
    /// parent constructor
    /// </summary>
    /// <param name="parentStyle"></param>
    public MilestoneStyle(MilestoneStyle parentStyle) : base(parentStyle)
    {
        ConnectorStyle = new(parentStyle?.ConnectorStyle);
        if (parentStyle?.ConnectorMargin == null)
            ConnectorMargin = new(DefaultConnectorMargin);
    }

    /// <summary>
    /// the defined shape of the milestone marker
    /// </summary>
    public MilestoneShapes Shape
    {
        get { return GetPropertyValue<MilestoneShapes>(); }
        set { SetProperty(value); }
    }

    /// <summary>
    /// the margin of the milestone connectors
    /// </summary>
    public Thickness ConnectorMargin
    {
        get { return GetPropertyValue<Thickness>(); }
        set { SetProperty(value); }
    }

    /// <summary>
    /// the style of the milestone connectors
    /// </summary>
    public LineStyle ConnectorStyle
    {
        get { return GetPropertyValue<LineStyle>(); }
        set { SetProperty(value); }
    }

    /// <summary>
    /// whether the milestone appears above or below the timeband
    /// </summary>
    public bool IsBelowTimeband
    {
        get { return GetPropertyValue<bool>(); }
        set { SetProperty(value); }
    }

    /// <summary>
    /// whether the milestone appears above or below the timeband
    /// </summary>
    [IgnoreDataMember]
    public bool IsAboveTimeband => !IsBelowTimeband;

    public MilestoneOnTaskPosition PositionOnTask
    {
        get { return GetPropertyValue<MilestoneOnTaskPosition>(); }
        set { SetProperty(value); }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [hide date].
    /// </summary>
    /// <value>
    /// <c>true</c> if [hide date]; otherwise, <c>false</c>.
    /// </value>
    public bool HideDate { get; set; }

    /// <summary>
    /// original milestone shape size to apply other scale to
    /// </summary>
    public MilestoneShapeSize ShapeSize
    {
        get { return GetPropertyValue<MilestoneShapeSize>(); }
        set { SetProperty(value); }
    }

    /// <summary>
    /// Spacing
    /// </summary>
    public double Spacing
    {
        get { return GetPropertyValue<double>(); }
        set { SetProperty(value); }
    }

    /// <summary>
    /// Padding
    /// </summary>
    public Thickness Padding
    {
        get { return GetPropertyValue<Thickness>(); }
        set { SetProperty(value); }
    }

    /// <summary>
    /// ApplyStyle
    /// </summary>
    /// <param name="style"></param>
    public override void ApplyStyle(Style style)
    {
        ApplyNonFontOrColorStyle(style);
        ApplyFontOrColorStyle(style);
        base.ApplyStyle(style);
    }

    /// <summary>
    /// ApplyFontOrColorStyle
    /// </summary>
    /// <param name="style"></param>
    public override void ApplyFontOrColorStyle(Style style)
    {
        var otherStyle = (MilestoneStyle)style;
        ConnectorStyle.ApplyFontOrColorStyle(otherStyle.ConnectorStyle);
        base.ApplyFontOrColorStyle(style);
    }

    /// <summary>
    /// ApplyNonFontOrColorStyle
    /// </summary>
    /// <param name="style"></param>
    public override void ApplyNonFontOrColorStyle(Style style)
    {
        MilestoneStyle otherStyle = (MilestoneStyle)style;
        Shape = otherStyle.Shape;
        ConnectorStyle.ApplyNonFontOrColorStyle(otherStyle.ConnectorStyle);
        IsBelowTimeband = otherStyle.IsBelowTimeband;
        ShapeSize = otherStyle.ShapeSize;
        Spacing = otherStyle.Spacing;
        Padding = otherStyle.Padding;
        ConnectorMargin = otherStyle.ConnectorMargin;
        PositionOnTask = otherStyle.PositionOnTask;
        base.ApplyNonFontOrColorStyle(otherStyle);
    }

    /// <summary>
    /// Allows to apply a style partially, using a dictionnary of options defining properties that should be preserved + a base style to complete with.
    /// </summary>
    /// <param name="style"></param>
    /// <param name="options"></param>
    public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
    {
        MilestoneStyle otherStyle = (MilestoneStyle)style;

        PartialApplyStyle_ShapeProperties(otherStyle, options);
        ConnectorStyle.PartialApplyStyle(otherStyle.ConnectorStyle, options);

        IsBelowTimeband = otherStyle.IsBelowTimeband;
        ShapeSize = otherStyle.ShapeSize;
        Spacing = otherStyle.Spacing;
        Padding = otherStyle.Padding;
        ConnectorMargin = otherStyle.ConnectorMargin;
        PositionOnTask = otherStyle.PositionOnTask;

        bool isTitleStyleVisible = TitleStyle.IsVisible;
        bool isDateStyleVisible = DateStyle.IsVisible;
        bool isVarianceStyleVisible = VarianceStyle.TextStyle.IsVisible;

        base.PartialApplyStyle(style, options);

        if (options.HasFlag(PreserveFormattingOnApplyStyleOptions.KeepItemsVisibility))
        {
            TitleStyle.IsVisible = isTitleStyleVisible;
            DateStyle.IsVisible = isDateStyleVisible;
            VarianceStyle.TextStyle.IsVisible = isVarianceStyleVisible;
        }
    }

    private void PartialApplyStyle_ShapeProperties(MilestoneStyle style, PreserveFormattingOnApplyStyleOptions options)
    {
        if (options.HasFlag(PreserveFormattingOnApplyStyleOptions.KeepItemsShapes))
            return;

        Shape = style.Shape;
    }

    /// <summary>
    /// This methods allows to adapt text position in title/date/variance based on shape current property.
    /// Example: Centered text can be weird on non symetrical shape like LeftFlag or Flag. This method will set the HorizontalAlignment of textStyles based on shape.
    /// </summary>
    public void SetTextHorizontalAlignmentBasedOnShapeType()
    {
        switch (Shape)
        {
            case MilestoneShapes.Flag:
            case MilestoneShapes.Void:
            case MilestoneShapes.Wave:
                TitleStyle.HorizontalAlignment = HorizontalAlignment.Left;
                DateStyle.HorizontalAlignment = HorizontalAlignment.Left;
                VarianceStyle.TextStyle.HorizontalAlignment = HorizontalAlignment.Left;
                break;
            case MilestoneShapes.LeftFlag:
                TitleStyle.HorizontalAlignment = HorizontalAlignment.Right;
                DateStyle.HorizontalAlignment = HorizontalAlignment.Right;
                VarianceStyle.TextStyle.HorizontalAlignment = HorizontalAlignment.Right;
                break;
            default:
                TitleStyle.HorizontalAlignment = HorizontalAlignment.Centered;
                DateStyle.HorizontalAlignment = HorizontalAlignment.Centered;
                VarianceStyle.TextStyle.HorizontalAlignment = HorizontalAlignment.Centered;
                break;
        }
    }

    /// <summary>
    /// TransferSwimlaneMilestoneStyle.
    /// this method has been made for SwimlaneMilestonesV2 migration, during swimlane 1.x -> 2.x import process.
    /// </summary>
    /// <param name="sourceSwimlaneMilestoneStyle"></param>
    public void TransferSwimlaneMilestoneStyle(SwimlaneMilestoneStyle sourceSwimlaneMilestoneStyle)
    {
        ShapeStyle.ApplyStyle(sourceSwimlaneMilestoneStyle.ShapeStyle);
        DateStyle.ApplyStyle(sourceSwimlaneMilestoneStyle.DateStyle);
        TitleStyle.ApplyStyle(sourceSwimlaneMilestoneStyle.TitleStyle);
        VarianceStyle.ApplyStyle(sourceSwimlaneMilestoneStyle.VarianceStyle);
        ShapeSize = sourceSwimlaneMilestoneStyle.ShapeSize;
        ShapeStyle.Background = sourceSwimlaneMilestoneStyle.ShapeStyle.Background;
        IsVisible = sourceSwimlaneMilestoneStyle.IsVisible;
        Shape = sourceSwimlaneMilestoneStyle.ShapeType;
        Spacing = sourceSwimlaneMilestoneStyle.Spacing;
        DateFormat = sourceSwimlaneMilestoneStyle.DateFormat;
        WeekNumbering = sourceSwimlaneMilestoneStyle.WeekNumbering;
    }
}
