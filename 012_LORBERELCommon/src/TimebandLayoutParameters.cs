/*
 * Maps a timeband's height setting to a height and back, using thin, regular and thick values held
 * in settable properties. It also holds a left margin and a band spacing default. The two
 * GetTimelineShapeHeight overloads are inverses for the three named sizes. The enum version throws
 * for any other value, and the double version returns Custom when no named height matches.
 */
using System;

namespace LORBEREL.Common
{
    public class TimebandLayoutParameters
    {
        #region Constructors

        public TimebandLayoutParameters()
        {
            ThickTimelineHeight = 40;
            RegularTimelineHeight = 30;
            ThinTimelineHeight = 20;
            DefaultMarginWhenNoLeftEndCaps = 75;
            SpacingBetweenBands = 0.72;
        }

        #endregion

        #region Properties

        public double ThickTimelineHeight { get; set; }

        public double RegularTimelineHeight { get; set; }

        public double ThinTimelineHeight { get; set; }

        public int DefaultMarginWhenNoLeftEndCaps { get; set; }

        public double SpacingBetweenBands { get; set; }

		#endregion
		
		#region Methods

		/// <summary>
		/// Gets the timeline shape's height given its shape height property.
		/// </summary>
		/// <param name="shapeHeight">The task shape height property.</param>
		/// <returns>the shape's height in pixels.</returns>
		public double GetTimelineShapeHeight(TimebandDisplayShapeHeight shapeHeight)
        {
            switch (shapeHeight)
            {
                case TimebandDisplayShapeHeight.Thin:
                    return ThinTimelineHeight;
                case TimebandDisplayShapeHeight.Regular:
                    return RegularTimelineHeight;
                case TimebandDisplayShapeHeight.Thick:
                    return ThickTimelineHeight;
                default:
                    // Custom has no case here, so passing it throws ArgumentOutOfRangeException.
                    throw new ArgumentOutOfRangeException("shapeHeight", shapeHeight, null);
            }
        }

        /// <summary>
        /// Converts the shape's height to standard ShapeHeightProperty Value
        /// </summary>
        public TimebandDisplayShapeHeight GetTimelineShapeHeight(double shapeHeight)
        {
            // Math.Abs(x) <= 0 holds only for a difference of exactly zero, so with the defaults
            // 30.0 maps to Regular while 30.01 returns Custom. The checks run Regular, then Thick,
            // then Thin, so the first equal property wins if two share a height.
            if (Math.Abs(shapeHeight - RegularTimelineHeight) <= 0)
            {
                return TimebandDisplayShapeHeight.Regular;
            }
            if (Math.Abs(shapeHeight - ThickTimelineHeight) <= 0)
            {
                return TimebandDisplayShapeHeight.Thick;
            }
            if (Math.Abs(shapeHeight - ThinTimelineHeight) <= 0)
            {
                return TimebandDisplayShapeHeight.Thin;
            }
            return TimebandDisplayShapeHeight.Custom;
        }
       
        #endregion
    }
}
