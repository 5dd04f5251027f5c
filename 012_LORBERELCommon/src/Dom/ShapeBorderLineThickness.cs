using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
	public enum ShapeBorderLineThickness
	{
		/// <summary>No Line</summary>
		NoLine,

		/// <summary>line Of 1.5 point</summary>
		OnePointAndHalf,

		/// <summary>line Of 2.25 points</summary>
		TwoPointsAndQuarter,

		/// <summary>line Of 3 points</summary>
		ThreePoints
	}
}
