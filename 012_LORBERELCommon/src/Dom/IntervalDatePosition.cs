/*
 * Interval date placement, with implicit values 0 to 6; Hide is 3.
 */
namespace LORBEREL.Common.Dom
{
	public enum IntervalDatePosition
	{
		Left,

		Split,

		Right,

		Hide,

		Inside,

		Above,

		Below
	}
}
