/*
 * Maps milestone layout choices to horizontal text alignment. Positions above or below give
 * centred text, a left position aligns right, and a right position aligns left. An unlisted
 * position throws, while shape types without a case fall back to centred.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common
{
	public static class MilestoneTransformationHelper
	{
		public static HorizontalAlignment GetHorizontalAlignmentBasedOnPosition(SwimlaneMilestoneElementPosition position)
		{
			switch (position)
			{
				case SwimlaneMilestoneElementPosition.Above:
				case SwimlaneMilestoneElementPosition.Below:
					return HorizontalAlignment.Centered;
				case SwimlaneMilestoneElementPosition.Left:
					return HorizontalAlignment.Right;
				case SwimlaneMilestoneElementPosition.Right:
					return HorizontalAlignment.Left;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(position));
			}
		}

		public static HorizontalAlignment GetTextHorizontalAligmentBasedOnShapeType(MilestoneShapes shapeType)
		{
			switch (shapeType)
			{
				case MilestoneShapes.Flag:
				case MilestoneShapes.Void:
				case MilestoneShapes.Wave:
					return HorizontalAlignment.Left;
				case MilestoneShapes.LeftFlag:
					return HorizontalAlignment.Right;
				default:
					return HorizontalAlignment.Centered;
			}
		}
	}
}
