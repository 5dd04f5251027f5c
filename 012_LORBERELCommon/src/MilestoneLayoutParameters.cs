/*
 * Maps a milestone's size setting and shape kind to a Size. It uses three tables of small, regular
 * and large sizes: one for flag-like shapes, one for circles and one for all other shapes. The
 * nine defaults are set in the constructor and can be overridden per instance through the settable
 * properties. GetShapeSize picks the table by shape, then a private lookup picks the entry by
 * size. A Custom size bypasses the tables and returns the caller's current size.
 */
using System;
using LORBEREL.Common.Dom;
using MilestoneShapes = LORBEREL.Common.Dom.MilestoneShapes;


namespace LORBEREL.Common
{
    public class MilestoneLayoutParameters
    {
        #region Constructors

        public MilestoneLayoutParameters()
        {
            SmallFlagSize = new Size(8, 8);
            RegularFlagSize = new Size(13, 13);
            LargeFlagSize = new Size(18, 18);
            SmallShapeSize = new Size(12, 14);
            RegularShapeSize = new Size(18, 20);
            LargeShapeSize = new Size(24, 26);
            SmallCircleSize = new Size(14, 14);
            RegularCircleSize = new Size(20, 20);
            LargeCircleSize = new Size(26, 26);
        }

        #endregion

        #region Properties

        public Size SmallFlagSize { get; set;  }

        public Size RegularFlagSize { get; set; }

        public Size LargeFlagSize { get; set; }

        public Size SmallShapeSize { get; set; }

        public Size RegularShapeSize { get; set; }

        public Size LargeShapeSize { get; set; }

        public Size SmallCircleSize { get; set; }

        public Size RegularCircleSize { get; set; }

        public Size LargeCircleSize { get; set; }

        #endregion
        
        #region Methods

        /// <summary>
        /// For example, Circle with Regular returns RegularCircleSize, 20 by 20 by default. Custom
        /// returns currentSize unchanged, which is default(Size) when the caller omits it.
        /// </summary>
        public Size GetShapeSize(MilestoneShapeSize shapeSize, MilestoneShapes shape, Size currentSize = default(Size))
        {
            if (shapeSize == MilestoneShapeSize.Custom)
                return currentSize;

            switch (shape)
            {
                // Polygon and Image share the flag sizes, and any shape not listed here falls to
                // the standard table.
                case MilestoneShapes.Flag: case MilestoneShapes.Polygon: case MilestoneShapes.Image: 
                    return GetFlagShapeSize(shapeSize);
                case MilestoneShapes.Circle: 
                    return GetCircleShapeSize(shapeSize);
                default: return GetStandardShapeSize(shapeSize); 
            }
        }

        /// <summary>
        /// Custom never reaches these lookups because GetShapeSize returns early for it. Any other
        /// value besides Small, Regular or Large throws ArgumentOutOfRangeException.
        /// </summary>
        private Size GetStandardShapeSize(MilestoneShapeSize shapeSize)
        {
            switch (shapeSize)
            {
                case MilestoneShapeSize.Small:
                    return SmallShapeSize;
                case MilestoneShapeSize.Regular:
                    return RegularShapeSize;
                case MilestoneShapeSize.Large:
                    return LargeShapeSize;
                default:
                    throw new ArgumentOutOfRangeException("shapeSize");
            }
        }

        private Size GetFlagShapeSize(MilestoneShapeSize shapeSize)
        {
            switch (shapeSize)
            {
                case MilestoneShapeSize.Small:
                    return SmallFlagSize;
                case MilestoneShapeSize.Regular:
                    return RegularFlagSize;
                case MilestoneShapeSize.Large:
                    return LargeFlagSize;
                default:
                    throw new ArgumentOutOfRangeException("shapeSize");
            }
        }

        private Size GetCircleShapeSize(MilestoneShapeSize shapeSize)
        {
            switch (shapeSize)
            {
                case MilestoneShapeSize.Small:
                    return SmallCircleSize;
                case MilestoneShapeSize.Regular:
                    return RegularCircleSize;
                case MilestoneShapeSize.Large:
                    return LargeCircleSize;
                default:
                    throw new ArgumentOutOfRangeException("shapeSize");
            }
        }

        #endregion
    }
}
