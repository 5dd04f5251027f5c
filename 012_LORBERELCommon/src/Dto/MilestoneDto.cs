/*
 * Editor-side milestone plus a record of its original dates and progress. Date uses the same
 * end-first rule as the import milestone, and MilestoneDtoOriginalData holds values apart from the
 * live ones.
 */
using System;
using System.Diagnostics;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dto
{
    [DebuggerDisplay("Title = {Title}")]
    public class MilestoneDto : TimelineElementDtoBase
    {
        public DateTime Date
        {
            get
            {
                // When both dates are null the getter throws InvalidOperationException; when both
                // are set, EndDate wins.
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
                // Setting Date always leaves StartDate null.
                EndDate = value;
                StartDate = null;
            }
        }
        public override TimelineItemType Type => TimelineItemType.Milestone;

        public MilestoneDtoOriginalData OriginalData { get; set; }
        public MilestoneShapes Shape { get; set; }
    }

    public class MilestoneDtoOriginalData
    {
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? BaselineStartDate { get; set; }
        public DateTime? BaselineEndDate { get; set; }
        public double? PercentageCompleted { get; set; }
    }
}
