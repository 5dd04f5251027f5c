/*
 * Checks that every date in a set falls within working time. The constructor turns each date into
 * a WorkMoment and keeps one entry per distinct day and second. It asks the validator once per
 * entry, and IsValid then only reads the stored results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.WorkingHourChecker
{
    public class WorkingHoursIntervalChecker
    {
        readonly IWorkMomentValidator _validator;
        readonly SortedDictionary<WorkMoment, bool> _dictionary;

        public WorkingHoursIntervalChecker(IWorkMomentValidator validator, IEnumerable<DateTime> allDates)
        {
            this._validator = validator;
            // ToList enumerates allDates once, here, so later changes to that sequence are not
            // seen.
            var allWorkMoments = allDates.Select(CreateWorkMoment).ToList();
            _dictionary = GenerateWorkingMoments(allWorkMoments);
        }

        public bool IsValid()
        {
            // An empty date set counts as valid.
            if (_dictionary.Count == 0)
                return true;
            return _dictionary.All(x => x.Value);
        }

        private SortedDictionary<WorkMoment, bool> GenerateWorkingMoments(IEnumerable<WorkMoment> workingMoments)
        {
            var dictionary = new SortedDictionary<WorkMoment, bool>();
            foreach (WorkMoment moment in workingMoments)
            {
                // Duplicate moments, which are equal under WorkMoment.CompareTo, are validated
                // only once.
                if (!dictionary.ContainsKey(moment))
                    dictionary.Add(moment, WorkMomentIsValid(moment));
            }

            return dictionary;
        }

        private bool WorkMomentIsValid(WorkMoment moment)
        {
            return _validator.IsValid(moment);
        }

        static WorkMoment CreateWorkMoment(DateTime date)
        {
            double totalSeconds = new TimeSpan(date.Hour, date.Minute, date.Second).TotalSeconds;
            return new WorkMoment((WorkingDays)Enum.Parse(typeof(WorkingDays), date.DayOfWeek.ToString()), totalSeconds);
        }


    }
}
