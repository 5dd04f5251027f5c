/*
 * Task bar shape choices: ten distinct values, 0 to 9, in declaration order, then alias names that
 * reuse them with matching Description labels.
 */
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
		RoundDiagonalCornerRectangle,

		/// <summary>
		/// RoundedRectangleRoundAdj0 is 9, the last distinct value. Like Rectangle, Ellipse,
		/// Pentagon and Chevron, it has no Description.
		/// </summary>
		RoundedRectangleRoundAdj0,

		[Description("Right Arrow")]
		Arrow = RightArrow,

		[Description("Double Arrow")]
		LeftRightArrow = DoubleArrow,

		[Description("Ellipse")]
		Capsule = Ellipse,

		/// <summary>
		/// Both snipped-corner aliases equal SnipDiagonalCornerRectangle (7), and both
		/// rounded-corner aliases below equal 8.
		/// </summary>
		[Description("Snip Diagonal Corner Rectangle")]
		DiagonalSnippedRectangle = SnipDiagonalCornerRectangle,

		[Description("Snip Diagonal Corner Rectangle")]
		SnippedDiagonalRectangle = SnipDiagonalCornerRectangle,

		[Description("Round Diagonal Corner Rectangle")]
		DiagonalRoundedRectangle = RoundDiagonalCornerRectangle,

		[Description("Round Diagonal Corner Rectangle")]
		RoundedDiagonalRectangle = RoundDiagonalCornerRectangle
	}
}
