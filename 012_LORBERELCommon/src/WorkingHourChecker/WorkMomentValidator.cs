/*
 * Decides whether a moment lies on a configured working day and inside working hours. It takes
 * WorkMoment values, or DateTime values converted to a day flag and seconds since midnight.
 */
using LORBEREL.Common.Dom;
using System;

namespace LORBEREL.Common.WorkingHourChecker
{
    public class WorkMomentValidator : IWorkMomentValidator
    {
        private readonly WorkingDays _workingDays;
        private readonly double _workStart;
        private readonly double _workEnd;

        public WorkMomentValidator(WorkingDays workingDays, TimeConfiguration timeConfiguration)
        {
            this._workingDays = workingDays;
            // Bounds are stored as seconds of the day, so 08:00–17:00 becomes 28800–61200. Both
            // ends are inclusive: 17:00:00 passes and 17:00:01 fails.
            this._workStart = timeConfiguration.WorkDayStart.TotalSeconds;
            this._workEnd = timeConfiguration.WorkDayEnd.TotalSeconds;
        }

        public bool IsValid(WorkMoment moment)
        {
            return IsWorkingDate(moment.DayOfWeek) && IsInsideWorkingHourInterval(moment.TotalSeconds);
        }

        private bool IsWorkingDate(WorkingDays momentDayOfWeek)
        {
            return (this._workingDays & momentDayOfWeek) != 0;
        }

        private bool IsInsideWorkingHourInterval(double momentDayTotalSeconds)
        {
            return momentDayTotalSeconds >= _workStart && momentDayTotalSeconds <= _workEnd;
        }

        public bool IsValid(DateTime date)
        {
            return IsWorkingDate(date) && IsInsideWorkingHourInterval(date);
        }

        public bool IsWorkingDate(DateTime date)
        {
            // Maps by name, so the DayOfWeek name must also be a WorkingDays member name, or
            // Enum.Parse throws ArgumentException.
            var dayOfWeek = (WorkingDays)Enum.Parse(typeof(WorkingDays), date.DayOfWeek.ToString());
            return IsWorkingDate(dayOfWeek);
        }

        public bool IsInsideWorkingHourInterval(DateTime date)
        {
            // Milliseconds are dropped, so 17:00:00.500 still counts as inside a range that ends
            // at 17:00.
            var totalSeconds = new TimeSpan(date.Hour, date.Minute, date.Second).TotalSeconds;
            return IsInsideWorkingHourInterval(totalSeconds);
        }
    }
}
