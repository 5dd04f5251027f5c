/*
 * Generic start/end range with a membership test and a day-text format.
 */
namespace LORBEREL.Common
{
    public interface IRange<T>
    {
        T Start { get; set; }
        T End { get; set; }
        bool IsInRange(T value);
        DayTextFormat DayText { get; set; }
    }
}
