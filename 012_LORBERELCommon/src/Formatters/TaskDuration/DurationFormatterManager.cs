/*
 * Registry that holds at most one formatter instance per TaskDurationFormat. Register adds a new
 * entry or replaces the existing one, so the last registration for a format wins. GetFormatter
 * returns null instead of throwing when a format was never registered.
 */
using System.Collections.Generic;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.TaskDuration
{
    public class DurationFormatterManager
    {
        private readonly Dictionary<TaskDurationFormat, BaseDurationFormatter> _formatters;

        public DurationFormatterManager()
        {
            _formatters = new Dictionary<TaskDurationFormat, BaseDurationFormatter>();
        }

        /// <summary>
        /// Registering the same format twice is allowed and simply swaps the stored instance.
        /// </summary>
        public void Register(TaskDurationFormat taskDurationFormat, BaseDurationFormatter baseDurationFormatter)
        {
            if (_formatters.ContainsKey(taskDurationFormat))
            {
                _formatters[taskDurationFormat] = baseDurationFormatter;
            }
            else
            {
                _formatters.Add(taskDurationFormat, baseDurationFormatter);
            }
        }

        public BaseDurationFormatter GetFormatter(TaskDurationFormat taskDurationFormat)
        {
            if (_formatters.ContainsKey(taskDurationFormat))
            {
                return _formatters[taskDurationFormat];
            }

            // Callers must check for null before calling GetFormattedString on the result.
            return null;
        }
    }
}
