/*
 * An immutable value holding a day-start flag and a day index, both set only by its constructor.
 */
namespace LORBEREL.Common
{
	public struct DayTextFormat
	{
		public bool IsDayStart { get; }
		public int DayIndex { get; }

		public DayTextFormat(bool isDayStart, int dayIndex)
		{
			IsDayStart = isDayStart;
			DayIndex = dayIndex;
		}
	}
}
