/*
 * Chooses a finer duration format for a task whose span measures zero in its day or hour format,
 * and later puts the default format back. Execute stores its arguments in static fields that the
 * private helpers read, so Execute must assign them first. A task already marked
 * SmartDurationActivated first tries the default format and keeps it if the span measures nonzero
 * there. Otherwise days fall to hours, and to minutes if hours also measure zero, and the task is
 * marked.
 */
using LORBEREL.Common.Dom;
using LORBEREL.Common.Formatters.TaskDuration;
using System;

namespace LORBEREL.Common.Formatters
{
    public static class TaskSmartDurationFormatter
    {
        private static Task _task;
        private static TimeConfiguration _timeConfiguration;
        private static TaskDurationFormat _defaultDurationFormat;
        private static WorkingDays _workingDays;

        public static void Execute(Task task, TimeConfiguration timeConfiguration, TaskDurationFormat defaultDurationFormat, WorkingDays workingDays)
        {
            _task = task;
            _timeConfiguration = timeConfiguration;
            _defaultDurationFormat = defaultDurationFormat;
            _workingDays = workingDays;

            // Try revert to the default
            if (task.SmartDurationActivated && TryRevertToDefaultDurationFormat())
            {
                return;
            }

            // Compute the smart format
            TaskDurationFormat proposedFormat = task.Style.DurationFormat;

            // Only formats in the day, hour or minute categories can be downgraded; any other
            // format is kept.
            if (task.Style.DurationFormat.SameCategoryWith(TaskDurationFormat.days) ||
                task.Style.DurationFormat.SameCategoryWith(TaskDurationFormat.hours) ||
                task.Style.DurationFormat.SameCategoryWith(TaskDurationFormat.minutes))
            {
                if (ShouldDowngradeTaskDurationFormatFrom(TaskDurationFormat.days))
                {
                    proposedFormat = TaskDurationFormat.hours;
                }

                // Both checks run; when both hold, minutes overwrites hours.
                if (ShouldDowngradeTaskDurationFormatFrom(TaskDurationFormat.hours))
                {
                    proposedFormat = TaskDurationFormat.minutes;
                }
            }
            
            // Nothing is written when the proposal stays in the task's category, so the flag is
            // set only on an actual change.
            if(!proposedFormat.SameCategoryWith(task.Style.DurationFormat))
            {
                _task.SmartDurationActivated = true;
                task.Style.DurationFormat = proposedFormat;
            }
        }

        private static bool ShouldDowngradeTaskDurationFormatFrom(TaskDurationFormat fromDurationFormat)
        {
            double durationValue = DurationFormatterFactory.Create(fromDurationFormat, _workingDays, "en", _timeConfiguration).GetDurationValue(_task.StartDate, _task.EndDate);
            bool isStartDateWorkingDay = WorkingDaysManager.DayIsWorkingDay(_workingDays, _task.StartDate.DayOfWeek);

            // A task starting on a non-working day is never downgraded, even at zero duration.
            return durationValue == 0d && isStartDateWorkingDay;
        }

        private static bool TryRevertToDefaultDurationFormat()
        {
            TaskDurationFormat proposedFormat = _defaultDurationFormat;
            double durationValue = DurationFormatterFactory.Create(proposedFormat, _workingDays, "en", _timeConfiguration).GetDurationValue(_task.StartDate, _task.EndDate);
            
            if (!_task.SmartDurationActivated || durationValue == 0d) return false;
            
            _task.Style.DurationFormat = proposedFormat;
            
            // The flag stays set when the default is itself hours or minutes, so the task keeps
            // trying the default on later calls.
            if (!proposedFormat.SameCategoryWith(TaskDurationFormat.hours) &&
                !proposedFormat.SameCategoryWith(TaskDurationFormat.minutes))
            {
                _task.SmartDurationActivated = false;
            }
                
            return true;
        }
    }
}
