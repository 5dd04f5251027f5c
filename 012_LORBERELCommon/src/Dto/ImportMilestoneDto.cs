/*
 * Import-side milestone that keeps its single date in the inherited start and end fields. It reads
 * EndDate first and always writes to EndDate, and does the same for the baseline pair.
 */
using System;

namespace LORBEREL.Common.Dto
{
    public class ImportMilestoneDto : ImportTimelineElementDtoBase
    {
        public DateTime Date
        {
            get
            {
                // When both dates are null this throws InvalidOperationException, because
                // EndDate.Value is read.
                if (StartDate == null)
                {
                    return EndDate.Value;
                }

                if (EndDate == null)
                {
                    return StartDate.Value;
                }

                return EndDate.Value;
            }
            set
            {
                // Clearing StartDate keeps the pair in the end-only form that the getter reads
                // first and that ImportRowMassager's swap produces.
                EndDate = value;
                StartDate = null;
            }
        }

        public DateTime BaselineDate
        {
            get
            {
                // The baseline pair follows the same rule: it throws when both are null and
                // prefers the end date.
                if (BaselineStartDate == null)
                {
                    return BaselineEndDate.Value;
                }

                if (BaselineEndDate == null)
                {
                    return BaselineStartDate.Value;
                }

                return BaselineEndDate.Value;
            }
            set
            {
                BaselineEndDate = value;
                BaselineStartDate = null;
            }
        }

        public override TimelineItemType Type => TimelineItemType.Milestone;

        public MilestoneDtoOriginalData OriginalData { get; set; }
    }
}
