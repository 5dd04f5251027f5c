/*
 * Converts between a task's thickness setting and its shape height. The thin, regular and thick
 * heights are 10, 16 and 22 by default and can be changed per instance.
 */
using System;

namespace LORBEREL.Common
{
    public class TaskLayoutParameters
    {
        #region Constructors

        public TaskLayoutParameters()
        {
            ThinShapeThickness = 10;
            RegularShapeThickness = 16;
            ThickShapeThickness = 22;
            TaskMarkerMinWidth = 4;
        }

        #endregion

        #region Properties

        public float ThinShapeThickness { get; set; }

        public float RegularShapeThickness { get; set; }

        public float ThickShapeThickness { get; set; }

        public double TaskMarkerMinWidth { get; set; }

        #endregion
        
        #region Methods

        /// <summary>
        /// Custom returns currentHeight, which defaults to 16. Any unlisted enum value falls back
        /// to the regular thickness instead of throwing.
        /// </summary>
        public float GetShapeHeight(TaskShapeThickness shapeThickness, float currentHeight = 16)
        {
            switch (shapeThickness)
            {
                case TaskShapeThickness.Thin:
                    return ThinShapeThickness;
                case TaskShapeThickness.Regular:
                    return RegularShapeThickness;
                case TaskShapeThickness.Thick:
                    return ThickShapeThickness;
                case TaskShapeThickness.Custom:
                    return currentHeight;
                default:
                    return RegularShapeThickness;        
            }
        }

        /// <summary>
        /// Matching uses exact equality after widening the float values to double, so 16.0 maps to
        /// Regular while 16.5 maps to Custom. Regular is tested first, so if two thicknesses are
        /// set equal, the earlier check wins.
        /// </summary>
        public TaskShapeThickness GetThicknessByShapeHeight(double currentHeight)
        {
            if (currentHeight.Equals(RegularShapeThickness))
                return TaskShapeThickness.Regular;

            if (currentHeight.Equals(ThickShapeThickness))
                return TaskShapeThickness.Thick;

            if (currentHeight.Equals(ThinShapeThickness))
                return TaskShapeThickness.Thin;

            return TaskShapeThickness.Custom;
        }

        #endregion
    }
}
