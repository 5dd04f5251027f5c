using System.ComponentModel;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom {
	/// <summary>
	/// This enum represents following task shape type properties
	/// </summary>
	public enum TaskShapes
	{
		Rectangle,

		[Description("Rounded Rectangle")]
		RoundedRectangle,

		Ellipse,

		Pentagon,

		Chevron,

		[Description("Right Arrow")]
		RightArrow,

		[Description("Double Arrow")]
		DoubleArrow,

		[Description("Snip Diagonal Corner Rectangle")]
		SnipDiagonalCornerRectangle,

		[Description("Round Diagonal Corner Rectangle")]
		RoundDiagonalCornerRectangle
	}
}
