/*
 * Holds one swimlane milestone: its id, index, title, date, completion, note, hyperlink, baseline
 * data and a SwimlaneMilestoneStyle. Nearly all interface members are explicit implementations
 * that read or write straight through to Style or its sub-styles, so Style must be set before any
 * of them, or HasPole, IsFlag or NeedSwapWidthAndHeight, is used. Otherwise they throw
 * NullReferenceException. Members marked IgnoreDataMember are derived views and are left out of
 * data-contract serialization. Several IMilestoneAcceptChanges members return fixed values and
 * drop writes. Its ShapeSize setter stores only the enum, while the ICustomizableMilestoneShape
 * setter also resizes the shape.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using LORBEREL.Common.Dom.AvP;
using LORBEREL.Common.Dom.Styles;
using Color = LORBEREL.Common.Dom.Color;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    [DebuggerDisplay("Title = {Title}")]
    public class SwimlaneMilestone :
        ICustomizableTitle,
        ICustomizableTimelineElement,
        IHidableTitle,
        ICustomizableDate,
        IHidableDate,
        IFormattableDate,
        ICustomizableMilestoneShape,
        IDatePresenter,
        IMilestoneAcceptChanges,
        IIndexableItem,
        IImportableTimelineElement,
        IDependencyElement,
        ICustomizableVarianceText
    {
        /// <summary>
        /// The same value is exposed read-only as ICustomizableMilestoneShape.Id.
        /// </summary>
        public Guid Id { get; set; }
        public int Index { get; set; }
        /// <summary>
        /// Not in use - Left for backward compatibility
        /// </summary>
        [Obsolete("GroupId is obsolete; Use Row.Id to check for grouping")]
        public string GroupId { get; set; }

        public string Title { get; set; }
        /// <summary>
        /// Also read and written through IMilestoneAcceptChanges.Date.
        /// </summary>
        public DateTime DateTime { get; set; }
        public double? PercentageComplete { get; set; }
        public string Note { get; set; }

        public SwimlaneMilestoneStyle Style { get; set; }

        public Hyperlink Hyperlink { get; set; }

        public BaselineMilestoneData BaselineData { get; set; }

        [IgnoreDataMember]
        public bool HasPole
        {
            // True for every shape IsFlag accepts, and also for Void. For example, Wave gives true
            // and Diamond gives false.
            get { return IsFlag || Style.ShapeType == MilestoneShapes.Void; }
        }

        [IgnoreDataMember]
        public bool IsFlag
        {
            get
            {
                // Wave counts as a flag here but is not among the shapes that
                // NeedSwapWidthAndHeight accepts.
                return Style.ShapeType == MilestoneShapes.Flag ||
                       Style.ShapeType == MilestoneShapes.LeftFlag ||
                       Style.ShapeType == MilestoneShapes.Wave;
            }
        }

        [IgnoreDataMember]
        public bool NeedSwapWidthAndHeight
        {
            // Only Flag and LeftFlag qualify, so a Wave milestone keeps its width and height as
            // stored.
            get { return Style.ShapeType == MilestoneShapes.Flag || Style.ShapeType == MilestoneShapes.LeftFlag; }
        }

        #region ICustomizableTitle

        [IgnoreDataMember]
        TextStyle ICustomizableTitle.Style
        {
            // This returns the same TextStyle object that IHidableTitle toggles, so hiding the
            // title is a change to the shared style.
            get { return Style.TitleStyle; }
        }

        [IgnoreDataMember]
        bool IHidableTitle.IsVisible
        {
            get { return Style.TitleStyle.IsVisible; }
            set { Style.TitleStyle.IsVisible = value; }
        }

        #endregion ICustomizableTitle

        #region ICustomizableDate

        [IgnoreDataMember]
        TextStyle ICustomizableDate.Style
        {
            get { return Style.DateStyle; }
        }

        [IgnoreDataMember]
        bool IHidableDate.IsVisible
        {
            // The date's visibility lives on Style.DateStyle, the same object that
            // ICustomizableDate.Style returns.
            get { return Style.DateStyle.IsVisible; }
            set { Style.DateStyle.IsVisible = value; }
        }

        #endregion ICustomizableDate

        #region IFormattableDate

        [IgnoreDataMember]
        BrabetroDateFormat IFormattableDate.Format
        {
            get { return Style.DateFormat; }
        }

        [IgnoreDataMember]
        WeekNumbering IFormattableDate.WeekNumbering
        {
            get { return Style.WeekNumbering; }
        }

        #endregion IFormattableDate
        
        #region ICustomizableMilestoneShape

        [IgnoreDataMember]
        Guid ICustomizableMilestoneShape.Id
        {
            get { return Id; }
        }

        [IgnoreDataMember]
        Color ICustomizableMilestoneShape.Color
        {
            // The getter converts Background to Color by explicit cast, so Background must hold a
            // brush that supports that conversion. The setter always assigns a new
            // SolidColorBrush.
            get { return (Color) Style.ShapeStyle.Background; }
            set { Style.ShapeStyle.Background = new SolidColorBrush(value); }
        }

        [IgnoreDataMember]
        MilestoneShapes ICustomizableMilestoneShape.ShapeType
        {
            get { return Style.ShapeType; }
            set { Style.ShapeType = value; }
        }

        [IgnoreDataMember]
        MilestoneShapeSize ICustomizableMilestoneShape.ShapeSize
        {
            get { return Style.ShapeSize; }
            set
            {
                Style.ShapeSize = value;
                // Width and Height are recomputed from the new size and the current ShapeType. If
                // both are changing, set ShapeType first, or the dimensions are sized for the old
                // shape.
                var newSize = new MilestoneLayoutParameters().GetShapeSize(value, Style.ShapeType, default(Size));
                Style.ShapeStyle.Height = newSize.Height;
                Style.ShapeStyle.Width = newSize.Width;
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

        #endregion
        
        #region IDatePresenter

        [IgnoreDataMember]
        public BrabetroDateFormat DateFormat
        {
            get { return Style.DateFormat; }
            set { Style.DateFormat = value; }
        }

        [IgnoreDataMember]
        public WeekNumbering WeekNumbering
        {
            get { return Style.WeekNumbering; }
            set { Style.WeekNumbering = value; }
        }
        
        #endregion IDatePresenter

        public string ImportId { get; set; }

        [IgnoreDataMember]
        public bool IsImported => !string.IsNullOrEmpty(ImportId);

        /// <summary>
        /// Variance text formatting comes from the TextStyle nested in Style.VarianceStyle.
        /// </summary>
        [IgnoreDataMember]
        TextStyle ICustomizableVarianceText.Style => Style.VarianceStyle.TextStyle;

        #region IMilestoneAcceptChanges
        [IgnoreDataMember]
        Guid IMilestoneAcceptChanges.RelatedTaskId => default(Guid);

        [IgnoreDataMember]
        DateTime IMilestoneAcceptChanges.Date
        {
            get { return DateTime; }
            set { DateTime = value; }
        }

        [IgnoreDataMember]
        Color IMilestoneAcceptChanges.Color
        {
            get { return (Color) Style.ShapeStyle.Background; }
            // Unlike ICustomizableMilestoneShape.Color, the setter converts the Color to a
            // SolidColorBrush by explicit cast rather than by constructing one.
            set { Style.ShapeStyle.Background = (SolidColorBrush) value; }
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
            // Only the enum is stored here. Width and Height are not recomputed, unlike the
            // ICustomizableMilestoneShape.ShapeSize setter.
            set { Style.ShapeSize = value; }
        }

        [IgnoreDataMember]
        TextStyle IMilestoneAcceptChanges.TitleStyle
        {
            get { return Style.TitleStyle; }
            set { Style.TitleStyle = value; }
        }

        [IgnoreDataMember]
        TextStyle IMilestoneAcceptChanges.DateStyle
        {
            get { return Style.DateStyle; }
            set { Style.DateStyle = value; }
        }

        [IgnoreDataMember]
        ShapeStyle IMilestoneAcceptChanges.ShapeStyle
        {
            get { return Style.ShapeStyle; }
            set { Style.ShapeStyle = value; }
        }

        [IgnoreDataMember]
        MilestoneShapes IMilestoneAcceptChanges.ShapeType => Style.ShapeType;

        [IgnoreDataMember]
        LineStyle IMilestoneAcceptChanges.ConnectorStyle
        {
            // Each read returns a new default LineStyle and the setter discards its value, so
            // connector changes made through this interface never persist.
            get { return new LineStyle(); }
            set { }
        }

        [IgnoreDataMember]
        bool IMilestoneAcceptChanges.IsBelowTimeband
        {
            // Always false, and assignments are ignored.
            get { return false; }
            set { }
        }

        [IgnoreDataMember]
        VisualOffset IMilestoneAcceptChanges.Position
        {
            get
            {
                // Always null, so callers of this interface must handle a missing position.
                return null;
            }
        }

        [IgnoreDataMember]
        bool IMilestoneAcceptChanges.IsVisible
        {
            get
            {
                // Always true, and the setter ignores the value. Actual title and date visibility
                // is kept on the text styles instead.
                return true;
            }
            set
            {
            }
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
            // Passes straight through to the public Hyperlink property.
            get { return Hyperlink; }
            set { Hyperlink = value; }
        }
        #endregion IMilestoneAcceptChanges
    }
}
