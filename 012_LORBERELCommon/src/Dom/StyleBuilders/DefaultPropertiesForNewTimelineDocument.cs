/*
 * Holds compile-time constants that seed new timeline documents: text sizing and fill, timeband
 * segment margins and auto flags, critical path off and no 3D effect. Because these are const,
 * their values are copied into calling code at build time, so changing one needs those callers
 * rebuilt.
 */
using LORBEREL.Common.Dom.AvP;
using LORBEREL.Common.Dom.Dependencies;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.StyleBuilders
{
    /// <summary>
    /// Default Properties for new <see cref="TimelineDocument"/>
    /// </summary>
    public class DefaultPropertiesForNewTimelineDocument
    {
        //=====Text=====
        public const TextAutoSize AutoSize = TextAutoSize.AutoSizeShapeToFitText;
        public const double TextMaxHeight = double.PositiveInfinity;
        public const double TextMaxWidth = 200;
        public const FillType TextFillType = FillType.NoFill;
        /// <summary>
        /// StyleBuilderBase writes this zero height and width, together with TextMaxWidth and
        /// TextFillType, into every new TextStyle.
        /// </summary>
        public const double TextHeight = 0.0;
        public const double TextWidth = 0.0;
        public const VerticalAlignment TextVerticalAlignment = VerticalAlignment.Centered;
        public const AdditionalScaleMarking ScaleMarking = AdditionalScaleMarking.None;

        //=====Timeband=====
        public const int TimebandSegmentTextLeftMargin = 4;
        public const int TimebandSegmentTextRightMargin = 4;
        public const bool TimebandAutoScaleType = true;
        public const bool TimebandAutoDateRange = true;

        //=====Dependency=====
        public const bool CriticalPathEnabled = false;

        public const ThreeDEffects Effect = ThreeDEffects.None;
    }
}
