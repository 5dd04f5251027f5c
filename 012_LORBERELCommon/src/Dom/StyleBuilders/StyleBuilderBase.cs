/*
 * Supplies the shared steps the style builders use to create text, shape, scale and baseline
 * styles with zeroed spacing. Every Build method allocates a new style along with new Thickness,
 * LineStyle and brush objects, so no two returned styles share mutable parts. Text and scale
 * styles go through InitializeTextStyle, which takes its sizes and fill from
 * DefaultPropertiesForNewTimelineDocument. Shape and baseline styles go through
 * InitializeShapeStyle.
 */
using LORBEREL.Common.Dom.AvP;
using LORBEREL.Common.Dom.Dependencies;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.StyleBuilders
{
    /// <summary>
    /// Helper that initializes specific styles.
    /// </summary>
    public class StyleBuilderBase
    {
        /// <summary>
        /// Builds a <see cref="TextStyle"/>
        /// </summary>
        public TextStyle BuildTextStyle()
        {
            var style = new TextStyle();
            this.InitializeTextStyle( style );
            return style;
        }

        /// <summary>
        /// Builds a <see cref="ShapeStyle"/>
        /// </summary>
        public ShapeStyle BuildShapeStyle()
        {
            var style = new ShapeStyle();
            InitializeShapeStyle( style );
            return style;
        }

        /// <summary>
        /// Builds a <see cref="ScaleStyle"/>
        /// </summary>
        public ScaleStyle BuildScaleStyle(bool isVisible)
        {
            var style = new ScaleStyle();
            // The ScaleStyle receives all the text defaults before its visibility is set;
            // TimelineStyleBuilder passes true only for the top tier.
            this.InitializeTextStyle( style );
            style.IsVisible = isVisible;
            return style;
        }

        /// <summary>
        /// Sets MaxWidth 200, Height and Width 0, no background fill, centered vertical alignment,
        /// zero margin and padding, and a straight border of weight 0. Foreground and background
        /// use new brushes.
        /// </summary>
        private void InitializeTextStyle(TextStyle textStyle)
        {
            textStyle.MaxWidth = DefaultPropertiesForNewTimelineDocument.TextMaxWidth;
            textStyle.Margin = new Thickness { Bottom = 0, Left = 0, Right = 0, Top = 0 };
            textStyle.Padding = new Thickness { Bottom = 0, Left = 0, Right = 0, Top = 0 };
            textStyle.BorderStyle = new LineStyle { LineType = LineType.Straight, LineWeight = 0 };
            textStyle.Foreground = new SolidColorBrush();
            textStyle.Background = new SolidColorBrush { Color = new Color() };
            textStyle.VerticalAlignment = VerticalAlignment.Centered;
            textStyle.Height = DefaultPropertiesForNewTimelineDocument.TextHeight;
            textStyle.Width = DefaultPropertiesForNewTimelineDocument.TextWidth;
            textStyle.BackgroundFillType = DefaultPropertiesForNewTimelineDocument.TextFillType;
            textStyle.Margin = new Thickness { Bottom = 0, Left = 0, Right = 0, Top = 0 };
            textStyle.Padding = new Thickness { Bottom = 0, Left = 0, Right = 0, Top = 0 };
            textStyle.BorderStyle = new LineStyle { LineType = LineType.Straight, LineWeight = 0 };
        }

        /// <summary>
        /// Unlike text styles, shape styles get no size, alignment or fill type here. They get only
        /// zero spacing, a straight border of weight 0 and a new background brush.
        /// </summary>
        private void InitializeShapeStyle(ShapeStyle shapeStyle)
        {
            shapeStyle.Margin = new Thickness { Bottom = 0, Left = 0, Right = 0, Top = 0 };
            shapeStyle.Padding = new Thickness { Bottom = 0, Left = 0, Right = 0, Top = 0 };
            shapeStyle.BorderStyle = new LineStyle { LineType = LineType.Straight, LineWeight = 0 };
            shapeStyle.Background = new SolidColorBrush();
        }

        /// <summary>
        /// Builds a <see cref="BaselineTaskStyle"/>
        /// </summary>
        /// <returns></returns>
        public BaselineTaskStyle BuildBaselineStyle()
        {
            // Only ShapeStyle is set; every other BaselineTaskStyle member keeps what its
            // constructor gives it.
            return new BaselineTaskStyle
            {
                ShapeStyle = this.BuildShapeStyle()
            };
        }
    }
}
