/*
 * Carries a milestone flag and two optional dates as ImportRowMassager produces them; only EndDate
 * can be changed after construction.
 */
using System;

namespace LORBEREL.Common.Dto
{
    public class BrabetroDatesValidInput
    {
        public bool IsMilestone { get; }
        public DateTime? StartDate { get; }
        public DateTime? EndDate { get; set; }

        public BrabetroDatesValidInput(bool isMilestone, DateTime? startDate, DateTime? endDate)
        {
            IsMilestone = isMilestone;
            StartDate = startDate;
            EndDate = endDate;
        }
    }
}
