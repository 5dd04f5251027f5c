/*
 * Interval duration placement: Below 0, Inside 1, Hide 2.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
	public enum IntervalDurationPosition
	{
		Below,

		Inside,

		Hide
	}
}
