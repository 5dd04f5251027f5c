/*
 * Editor-side task that adds a shape, duration display settings, a smart-duration switch and a
 * group name to the shared timeline item fields.
 */
using System;
using System.Diagnostics;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dto
{
    [DebuggerDisplay("Title = {Title}")]
    public class TaskDto : TimelineElementDtoBase
    {
        public override TimelineItemType Type => TimelineItemType.Task;
        public TaskShapes Shape { get; set; }
        public bool SmartDurationActivated { get; set; }
        public TaskDurationFormat DurationFormat { get; set; }
        public string GroupName { get; set; }
    }
}
