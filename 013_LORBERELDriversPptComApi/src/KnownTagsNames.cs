/*
 * Holds the string keys under which values are stored as PowerPoint tags, grouped into nested
 * classes by the element they describe: timebands, date and week formats, tasks, milestones,
 * dependencies and swimlanes. TagDateFormatter and TagFormatter turn values into the text written
 * under these keys. They use the invariant culture, so the text does not depend on the machine's
 * regional settings. TagsRequest pairs a key with a TagFormatter result before the value is
 * written to a shape.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace LORBEREL.Drivers.PptComApi
{
    /// <summary>
    /// Each constant's value is the literal tag key. Editing a value changes the key that is
    /// written and looked up, and tags already stored under the old text would no longer match.
    /// </summary>
    public class KnownTagsNames
    {
        #region Const

        public const string TagBrabetroTimelineElapsedStyle = "BrabetroElapsedStyle";
        public const string TagBrabetroTodayPosition = "BrabetroTodayPosition";

        #endregion

        #region Timebands
        /// <summary>
        /// Several key values here spell the prefix Timeband instead of TimeBand (ThreeDEffects,
        /// the reserved-left-area pair and the spacing keys), and each must be used exactly as
        /// written.
        /// </summary>
        public class TimeBand
        {
            /// <summary>
            /// Inside TimeBand this string constant hides the System.Globalization.CultureInfo
            /// type. Code placed in this nested class that writes CultureInfo.InvariantCulture
            /// would resolve to this constant instead of the type.
            /// </summary>
            public const string CultureInfo = "BrabetroTimeBandCultureInfo";
            public const string ScaleType = "BrabetroTimeBandScaleType";
            public const string ScaleFormat = "BrabetroTimeBandScaleFormat";
            public const string QuickPosition = "BrabetroTimeBandQuickPosition";
            public const string ShapeType = "BrabetroTimeBandShapeType";
            public const string ShapeHeight = "BrabetroTimeBandShapeHeight";
            public const string ThreeDEffects = "BrabetroTimebandThreeDEffects";
            public const string AutoDateRange = "BrabetroTimeBandAutoDateRange";
            public const string StartDate = "BrabetroTimeBandStartDate";
            public const string EndDate = "BrabetroTimeBandEndDate";
            public const string WorkingDays = "BrabetroTimeBandWorkingDays";

            
            /// <summary>
            /// The Obsolete attribute turns any use of this key into a compiler warning, but the
            /// key text is still defined.
            /// </summary>
            [Obsolete("Phases/ElapsedTimeExtension is no longer used with T&T 8.0. Keep ShowElapsedTimeExtension const only for historical information")]
            public const string ShowElapsedTimeExtension = "BrabetroTimeBandElapsedtimeExtension";

            /// <summary>
            /// Member names and key text differ here: TimeConfigurationUseTime is stored as
            /// BrabetroTimeBandUseTime, without the TimeConfig part that the next two keys carry.
            /// </summary>
            public const string TimeConfigurationUseTime = "BrabetroTimeBandUseTime";
            public const string TimeConfigurationWorkDayStart = "BrabetroTimeBandTimeConfigWorkDayStart";
            public const string TimeConfigurationWorkDayEnd = "BrabetroTimeBandTimeConfigWorkDayEnd";

            [Obsolete("AppendYearOnYearChange is no longer used with Timescale display Intervals improvements (DomVersion 4.2). Keep AppendYearOnYearChange const only for historical information")]
            public const string AppendYearOnYearChange = "BrabetroTimeBandAppendYearOnYearChange";
            public const string ScaleMarking = "BrabetroTimeBandScaleMarking";
            /// <summary>
            /// These two end-cap keys have no TimeBand part in their text, unlike the keys around
            /// them.
            /// </summary>
            public const string RightEndCapsMarginRight = "BrabetroRightEndCapsMarginRight";
            public const string LeftEndCapsMarginLeft = "BrabetroLeftEndCapsMarginLeft";
            public const string FyStartMonth = "BrabetroTimeBandFyStartMonth";
            public const string UseStartingOfTheYearForFyNumbering = "BrabetroTimeBandUseStartingOfTheYearForFyNumbering";
            public const string ShowFyLabel = "BrabetroTimeBandShowFyLabel";
            public const string TagBrabetroTimebandReservedLeftAreaWidth = "BrabetroTimebandReservedLeftAreaWidth";
            public const string TagBrabetroTimebandReservedLeftAreaIsSet = "BrabetroTimebandReservedLeftAreaIsSet";
            public const string ShapePaddingLeft = "BrabetroTimeBandShapePaddingLeft";
            public const string DepEnabled = "BrabetroTimeBandDepEnabled";
            public const string DepSchedulingMode = "BrabetroTimeBandDepSchedulingMode";
            public const string DepPreviousSchedulingMode = "BrabetroTimeBandDepPreviousSchedulingMode";
            public const string DepOnBreakingFlexibleSchedulingMode = "BrabetroTimeBandDepOnBreakingFlexibleSchedulingMode";
            public const string DepOnBreakingStrictSchedulingMode = "BrabetroTimeBandDepOnBreakingStrictSchedulingMode";
            public const string SpacingAboveTimeband = "BrabetroTimebandSpacingAbove";
            public const string SpacingBelowTimeband = "BrabetroTimebandSpacingBelow";
            /// <summary>
            /// For this pair the key text shortens SwimlanesAndTasks to SwlAndTasks.
            /// </summary>
            public const string SpacingAboveBetweenSwimlanesAndTasks = "BrabetroTimebandSpacingAboveForSwlAndTasks";
            public const string SpacingBelowBetweenSwimlanesAndTasks = "BrabetroTimebandSpacingBelowForSwlAndTasks";
        }
        #endregion

        public class DateFormat
        {
            public const string TagDateFormatString = "BrabetroDateFormatString";
            public const string TagDateFormatSeparator = "BrabetroDateFormatSeparator";
            public const string TagDateFormatUseUS = "BrabetroDateFormatUseUS";
            public const string TagDateFormatDateIsVisible = "BrabetroDateFormatDateIsVisible";
            public const string TagDateFormatTimeIsVisible = "BrabetroDateFormatTimeIsVisible";
            public const string TagDateFormatAmPmDesignator = "BrabetroDateFormatAmPmDesignator";
            public const string TagDateFormatHourDigits = "BrabetroDateFormatHourDigits";
            public const string TagDateFormatTrim00Minutes = "BrabetroDateFormatTrim00Minutes";
        }

        public class WeekNumbering
        {
            public const string TagWeekNumberingFormat = "BrabetroWeekNumberingFormat";
            public const string TagWeekNumberingIsVisible = "BrabetroWeekNumberingIsVisible";
        }

        /// <summary>
        /// Task and milestone date keys (BrabetroStartDate, BrabetroDate) are separate from the
        /// TimeBand date keys, so an element's own dates and the timeband's date range sit under
        /// different tags.
        /// </summary>
        public class Task
        {
            public const string TagStartDate = "BrabetroStartDate";
            public const string TagEndDate = "BrabetroEndDate";
            public const string TagBaselineStartDate = "BrabetroBaselineStartDate";
            public const string TagBaselineEndDate = "BrabetroBaselineEndDate";
            public const string TagPercentage = "BrabetroPercentage";
            public const string TagDurationFormat = "BrabetroDurationFormat";
            public const string TagSpacing = "BrabetroSpacing";
            public const string TagShapeThicknessType = "BrabetroShapeThicknessType";
        }
        
        public class Milestone
        {
            /// <summary>
            /// The key text is BrabetroMTitle, not BrabetroTitle, so look it up through this
            /// constant rather than retyping it.
            /// </summary>
            public const string TagTitle = "BrabetroMTitle";
            /// <summary>
            /// TagsRequestForUpdate writes this same text as a literal for swimlane-attached
            /// milestones, and the two must stay equal; the same holds for TagBaselineDate.
            /// </summary>
            public const string TagDate = "BrabetroDate";
            public const string TagBaselineDate = "BrabetroBaselineDate";
            public const string TagPositionOnTask = "BrabetroPositionOnTask";
            public const string TagRelatedTaskId = "BrabetroRelatedTaskId";
        }


        /// <summary>
        /// Gives the same string that TagFormatter gives for a DateTime. The round-trip O format
        /// keeps the Kind (a trailing Z for UTC, an offset for Local, nothing for Unspecified) and
        /// seven fraction digits.
        /// </summary>
        public static class TagDateFormatter
        {
            public static string FormatDate(DateTime date)
            {
                return date.ToString(@"O", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Conversion happens only when ToString is called, so the type check and any exception
        /// occur there and not at construction.
        /// </summary>
        public class TagFormatter
        {
            private readonly object _value;

            public TagFormatter(object value) => _value = value;

            /// <summary>
            /// Null gives an empty string, and the arms are tried in order. int and double use the
            /// invariant culture, so 1.5 becomes "1.5" rather than "1,5". bool gives True or False,
            /// an enum gives its member name, and a point list becomes JSON. A float, long or
            /// decimal matches no arm and throws, as does any other unlisted type.
            /// </summary>
            public override string ToString() =>
                _value is null ? "" :
                _value switch
                {
                    string typedValue   => typedValue,
                    int typedValue      => typedValue.ToString(CultureInfo.InvariantCulture),
                    double typedValue   => typedValue.ToString(CultureInfo.InvariantCulture),
                    DateTime typedValue => typedValue.ToString(@"O", CultureInfo.InvariantCulture),
                    bool typedValue     => typedValue.ToString(),
                    TimeSpan typedValue => typedValue.ToString(),
                    Enum typedValue     => typedValue.ToString(),
                    char typedValue     => typedValue.ToString(),
                    Guid typedValue     => typedValue.ToString(),
                    IReadOnlyList<Core.Point> typedValue => LORBEREL.Common.Dom.Serialization.SerializeAsJson(typedValue),
                    _ => throw new Exception("type not overriden")
                };
        }

        public class Dependency
        {
            /// <summary>
            /// The Dep abbreviation appears only in the id and kind keys; the kind and lag keys
            /// spell out BrabetroDependency.
            /// </summary>
            public const string TagDependencyKind = "BrabetroDependencyKind";
            public const string TagSourceId = "BrabetroDepSourceId";
            public const string TagDestinationId = "BrabetroDepDestinationId";
            public const string TagSourceKind = "BrabetroDepSourceKind";
            public const string TagDestinationKind = "BrabetroDepDestinationKind";
            public const string TagDependencyLagValue = "BrabetroDependencyLagValue";
            public const string TagDependencyLagUnit = "BrabetroDependencyLagUnit";
            public const string TagDependencyLagIsElapsed = "BrabetroDependencyLagIsElapsed";
        }

        /// <summary>
        /// Swimlane spacing and swimlane-milestone spacing use keys separate from Task.TagSpacing
        /// (BrabetroSpacing), so each element's spacing is stored apart.
        /// </summary>
        public class Swimlane
        {
            public const string TagSpacing = "BrabetroSwimlaneSpacing";
        }

        public class SwimlaneMilestone
        {
            public const string MilestoneTagSpacing = "BrabetroMilestoneSpacing";
        }

    }
}
