/*
 * Supplies fixed default colors for tasks, milestones, shape outlines, swimlanes, critical-path
 * items, dependency lines, baseline shapes and the PvA delay and advance states. Each getter takes
 * no input and returns one value, read either from a named ColorConstants member or from
 * DefaultColors.ThemeColors by position. The class keeps no state, so any instance answers the
 * same and the calls can come in any order.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.ColorProvider
{
    /// <summary>
    /// Implements IDefaultColorProvider, so code holding that interface gets these defaults; any
    /// other implementation has to supply every getter in the region below.
    /// </summary>
    public class DefaultColorProvider : IDefaultColorProvider
    {
        #region IDefaultColorProvider Members

        public Color GetDefaultMilestoneColor()
        {
            return ColorConstants.MilestoneColor;
        }

        public Color GetDefaultTaskColor()
        {
            return ColorConstants.TaskColor;
        }

        public Color GetSwimlaneBaseColor()
        {
            // The swimlane base color is a theme entry chosen by position, index 4, so reordering
            // or shortening DefaultColors.ThemeColors changes or breaks this color, unlike the
            // named ColorConstants reads.
            return DefaultColors.ThemeColors[4];
        }

        public Color GetSwimlaneHeaderTextColor()
        {
            return ColorConstants.SwimlaneHeaderTextColor;
        }

        public Color GetDefaultShapeOutlineBorderColor()
        {
            return ColorConstants.ShapeOutlineBorderColor;
        }

        public Color GetSwimlaneActivityHeaderTextColor()
        {
            // Activity header text uses theme entry 1 and depends on the theme order in the same
            // way.
            return DefaultColors.ThemeColors[1];
        }

        public Color GetSwimlaneActivityBackgroundColor()
        {
            // Activity background and swimlane background both read theme entry 6, so they match
            // by default; changing one getter leaves the other as it is.
            return DefaultColors.ThemeColors[6];
        }

        public Color GetSwimlaneBackgroundColor()
        {
            return DefaultColors.ThemeColors[6];
        }

        public Color GetCriticalPathLineColor()
        {
            return ColorConstants.CriticalPathLineColor;
        }

        public Color GetCriticalPathShapeBorderColor()
        {
            return ColorConstants.CriticalPathShapeBorderColor;
        }

        public Color GetCriticalPathTitleForeground()
        {
            return ColorConstants.CriticalPathTitleForeground;
        }

        public Color GetCriticalPathShapeBackground()
        {
            return ColorConstants.CriticalPathShapeBackgroundColor;
        }

        public Color GetDependencyLineColor()
        {
            return ColorConstants.DependencyLineColor;
        }

        public Color GetDefaultBaselineTaskShapeColor()
        {
            return ColorConstants.BaselineTaskShapeColor;
        }

        /// <summary>
        /// The PvA delay getters here and the advance getters below pair up one for one (border,
        /// title, task, baseline, milestone, variance), and each reads its own ColorConstants
        /// entry.
        /// </summary>
        public Color GetPvADelayActualShapeBorderColor()
        {
            return ColorConstants.PvADelayActualShapeBorderColor;
        }

        public Color GetPvADelayActualTitleForeground()
        {
            return ColorConstants.PvADelayActualTitleForeground;
        }

        public Color GetPvADelayActualTaskShapeBackground()
        {
            return ColorConstants.PvADelayActualTaskShapeBackgroundColor;
        }

        public Color GetPvADelayBaselineShapeBackground()
        {
            return ColorConstants.PvADelayBaselineShapeBackgroundColor;
        }

        public Color GetPvADelayActualMilestoneShapeBackground()
        {
            return ColorConstants.PvADelayActualMilestoneShapeBackgroundColor;
        }

        public Color GetPvADelayVarianceForeground()
        {
            return ColorConstants.PvADelayVarianceForeground;
        }

        public Color GetPvAAdvanceActualShapeBorderColor()
        {
            return ColorConstants.PvAAdvanceActualShapeBorderColor;
        }

        public Color GetPvAAdvanceActualTitleForeground()
        {
            return ColorConstants.PvAAdvanceActualTitleForeground;
        }

        public Color GetPvAAdvanceActualTaskShapeBackground()
        {
            return ColorConstants.PvAAdvanceActualTaskShapeBackgroundColor;
        }

        public Color GetPvAAdvanceBaselineShapeBackground()
        {
            return ColorConstants.PvAAdvanceBaselineShapeBackgroundColor;
        }

        public Color GetPvAAdvanceActualMilestoneShapeBackground()
        {
            return ColorConstants.PvAAdvanceActualMilestoneShapeBackgroundColor;
        }

        public Color GetPvAAdvanceVarianceForeground()
        {
            return ColorConstants.PvAAdvanceVarianceForeground;
        }

        /// <summary>
        /// This variance text color is a separate entry from the delay and advance variance
        /// foregrounds above; none of these getters derives one color from another.
        /// </summary>
        public Color GetPvAVarianceTextColor()
        {
            return ColorConstants.PvAVarianceTextColor;
        }
        #endregion
    }
}
