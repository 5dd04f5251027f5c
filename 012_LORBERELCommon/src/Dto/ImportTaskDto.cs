/*
 * Import row for a task; it adds nothing beyond fixing Type to Task.
 */
namespace LORBEREL.Common.Dto
{
    public class ImportTaskDto : ImportTimelineElementDtoBase
    {
        public override TimelineItemType Type => TimelineItemType.Task;
    }
}
