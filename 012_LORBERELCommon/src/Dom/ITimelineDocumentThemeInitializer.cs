/*
 * Initialize receives an existing TimelineDocument and returns nothing.
 */
namespace LORBEREL.Common.Dom
{
  public interface ITimelineDocumentThemeInitializer
  {
    void Initialize(TimelineDocument document);
  }
}
