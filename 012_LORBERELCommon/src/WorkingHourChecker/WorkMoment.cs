/*
 * A point in the working week: a day flag plus seconds since midnight. It is ordered by day value
 * first and then by seconds, so it can serve as a key in a sorted collection.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.WorkingHourChecker
{
    public class WorkMoment : IComparable
    {
        private readonly WorkingDays _dayOfWeek;
        private readonly double _totalSeconds;

        public WorkingDays DayOfWeek
        {
            get { return _dayOfWeek; }
        }

        public double TotalSeconds
        {
            get { return _totalSeconds; }
        }

        public WorkMoment(WorkingDays dayOfWeek, double totalSeconds)
        {
            this._dayOfWeek = dayOfWeek;
            this._totalSeconds = totalSeconds;
        }

        public int CompareTo(object obj)
        {
            // The order follows the enum's numeric values. An argument of another type fails this
            // cast, and a null argument throws when its DayOfWeek is read.
            var otherMoment = (WorkMoment)obj;
            int int_dayOfWeek = _dayOfWeek.CompareTo(otherMoment.DayOfWeek);
            if (int_dayOfWeek == 0)
                return _totalSeconds.CompareTo(otherMoment.TotalSeconds);
            return int_dayOfWeek;
        }
    }
}
