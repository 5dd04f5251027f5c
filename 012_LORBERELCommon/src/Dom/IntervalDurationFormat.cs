/*
 * Interval duration unit: Days is 0 and Weeks is 1.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom {
	public enum IntervalDurationFormat
	{
		Days,

		Weeks
	}
}
