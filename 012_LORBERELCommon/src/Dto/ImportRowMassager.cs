/*
 * Cleans the two dates of one imported row and decides whether the row should be treated as a
 * milestone. GetData turns default DateTime values into null. It can then move a lone start date
 * into the end slot, and it turns a task with exactly one date into a milestone before packing the
 * result into BrabetroDatesValidInput.
 */
using System;

namespace LORBEREL.Common.Dto
{
    public class ImportRowMassager
    {
        private readonly DateTime _sourceStartDate;
        private readonly DateTime _sourceEndDate;
        private readonly bool _sourceIsMilestone;
        private readonly bool _sourceIsTask;

        public ImportRowMassager(DateTime sourceStartDate, DateTime sourceEndDate, bool sourceIsMilestone)
        {
            _sourceStartDate = sourceStartDate;
            _sourceEndDate = sourceEndDate;
            _sourceIsMilestone = sourceIsMilestone;
            _sourceIsTask = !_sourceIsMilestone;
        }

        /// <summary>
        /// Returns processed data is require
        /// </summary>
        /// <param name="shouldSwapDates">indicates whenever method should swap dates or not</param>
        public BrabetroDatesValidInput GetData(bool shouldSwapDates = true)
        {
            // The source fields are not nullable, so default(DateTime), 1 January 0001, stands for
            // a missing date and becomes null here.
            DateTime? startDate = MakeValid(_sourceStartDate);
            DateTime? endDate = MakeValid(_sourceEndDate);

            if (shouldSwapDates)
            {
                SwapDatesIfEndDateIsNull(ref startDate, ref endDate);
            }

            // Example: a task with start S and a default end becomes (null, S) after the swap and
            // comes back flagged as a milestone. With both dates set, or neither, the row keeps
            // its task flag.
            if (_sourceIsTask && OneOfDatesIsNull(startDate, endDate))
            {
                return new BrabetroDatesValidInput(true, startDate, endDate);
            }

            return new BrabetroDatesValidInput(_sourceIsMilestone, startDate, endDate);
        }

        private bool OneOfDatesIsNull(DateTime? startDate, DateTime? endDate)
        {
            var bothAreNull = startDate == null && endDate == null;
            var bothAreNotNull = startDate != null && endDate != null;

            // True only when exactly one of the two dates is present.
            return !bothAreNull && !bothAreNotNull;
        }

        private DateTime? MakeValid(DateTime dateTime)
        {
            if (dateTime == default(DateTime))
            {
                return null;
            }

            return dateTime;
        }

        private void SwapDatesIfEndDateIsNull(ref DateTime? start, ref DateTime? end)
        {
            if(end == null && start != null)
            {
                end = start;
                start = null;
            }
        }
    }
}
