/*
 * Base for a task or milestone row read during import. It holds the row position, titles, current
 * and baseline dates, progress and flags, and each subclass fixes Type.
 */
using System;

namespace LORBEREL.Common.Dto
{
    public abstract class ImportTimelineElementDtoBase
    {
        public int SourceRowIndex { get; set; }
        public Guid Id { get; set; }
        public string ImportId { get; set; }
        public string Title { get; set; }
        public string SwimlaneTitle { get; set; }
        public string ActivityTitle { get; set; }
        public abstract TimelineItemType Type { get; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? BaselineStartDate { get; set; }
        public DateTime? BaselineEndDate { get; set; }
        public double? PercentageComplete { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// A null or empty ImportId makes IsImported false; any other value makes it true.
        /// </summary>
        public bool IsImported => !string.IsNullOrEmpty(ImportId);
        public bool IsVisible { get; set; }
        public int Index { get; set; }
        public bool IsValid { get; set; }
    }
}
