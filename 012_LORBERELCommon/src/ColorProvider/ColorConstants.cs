/*
 * Fixed WPF colours for shapes, critical paths, dependency lines, baselines and plan-versus-actual
 * views. The fields are static but not readonly, so an assignment anywhere changes the colour for
 * every later reader.
 */
using System.Windows.Media;

namespace LORBEREL.Common.ColorProvider
{
    public class ColorConstants
    {
        /// <summary>
        /// MilestoneColor and TaskColor hold the same RGB value, and DefaultColors declares its own
        /// pair with that value too.
        /// </summary>
        public static Color MilestoneColor = Color.FromRgb(0x00, 0x72, 0xbc);
        public static Color TaskColor = Color.FromRgb(0x00, 0x72, 0xbc);
        public static Color SwimlaneHeaderTextColor = Color.FromRgb(0xff, 0xff, 0xff);
        public static Color ShapeOutlineBorderColor = Color.FromRgb(0xff, 0x00, 0x00);        

        public static Color CriticalPathLineColor = Color.FromRgb(0xde, 0x32, 0x32);
        public static Color CriticalPathShapeBorderColor = Color.FromRgb(0xde, 0x32, 0x32);
        public static Color CriticalPathTitleForeground = Color.FromRgb(0xb0, 0x13, 0x19);        
        public static Color CriticalPathShapeBackgroundColor = Color.FromRgb(0xfd, 0xcb, 0xd0);

        public static Color DependencyLineColor = Color.FromRgb(0x00, 0x00, 0x00);

        public static Color BaselineTaskShapeColor = Color.FromRgb(0x00, 0x00, 0x00);

        /// <summary>
        /// In FromArgb the first byte is alpha: 0xa3 and 0x3e make the delay border and task fill
        /// partly see-through, and 0xff makes the titles opaque.
        /// </summary>
        public static Color PvADelayActualShapeBorderColor = Color.FromArgb(0xa3,0xff,0x00,0x00);
        public static Color PvADelayActualTitleForeground = Color.FromArgb(0xff, 0xaf, 0x00, 0x00);
        public static Color PvADelayActualTaskShapeBackgroundColor = Color.FromArgb(0x3e, 0xff, 0x00, 0x00);
        public static Color PvADelayBaselineShapeBackgroundColor = Color.FromArgb(0xb8, 0xff, 0x00, 0x00);
        /// <summary>
        /// Milestone backgrounds use FromRgb, so they are fully opaque, unlike the task
        /// backgrounds.
        /// </summary>
        public static Color PvADelayActualMilestoneShapeBackgroundColor = Color.FromRgb(0xde, 0x50, 0x32);
        public static Color PvADelayVarianceForeground = Color.FromArgb(0xff, 0xaf, 0x00, 0x00);
        

        /// <summary>
        /// The advance set mirrors the delay set with green in place of red and the same alpha
        /// levels, except that the task fill uses 0x3d instead of 0x3e.
        /// </summary>
        public static Color PvAAdvanceActualShapeBorderColor = Color.FromArgb(0xa3,0x00,0x80,0x00);
        public static Color PvAAdvanceActualTitleForeground = Color.FromArgb(0xff, 0x00, 0x6e, 0x00);
        public static Color PvAAdvanceActualTaskShapeBackgroundColor = Color.FromArgb(0x3d, 0x00, 0x80, 0x00);
        public static Color PvAAdvanceBaselineShapeBackgroundColor = Color.FromArgb(0xb8, 0x00, 0x80, 0x00);
        public static Color PvAAdvanceActualMilestoneShapeBackgroundColor = Color.FromRgb(0x14, 0x64, 0x00);
        public static Color PvAAdvanceVarianceForeground = Color.FromArgb(0xff, 0x00, 0x6e, 0x00);

        public static Color PvAVarianceTextColor = Color.FromRgb(0x00, 0x00, 0x00);
    }
}
