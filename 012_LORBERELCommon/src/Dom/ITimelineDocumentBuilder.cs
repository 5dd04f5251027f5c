/*
 * Build returns a complete TimelineDocument and takes no arguments.
 */
namespace LORBEREL.Common.Dom
{
  public interface ITimelineDocumentBuilder
  {
    TimelineDocument Build();
  }
}
