/*
 * Base for task and milestone items edited on the timeline. It is like the import base but adds a
 * shape colour and has no swimlane, activity or baseline fields.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dto
{
    public abstract class TimelineElementDtoBase
    {
        public int SourceRowIndex { get; set; }
        public Guid Id { get; set; }
        public string ImportId { get; set; }
        public string Title { get; set; }
        public abstract TimelineItemType Type { get; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public double? PercentageComplete { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// A null or empty ImportId makes IsImported false.
        /// </summary>
        public bool IsImported => !string.IsNullOrEmpty(ImportId);
        public bool IsValid { get; set; }
        public Color ShapeColor { get; set; }
        public int Index { get; set; }
        public bool IsVisible { get; set; }
    }
}
