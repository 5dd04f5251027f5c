/*
 * String keys for document metadata entries. TemplateMetadataKeys.SourceTheme reuses the
 * SourceTheme value.
 */
namespace LORBEREL.Common.Dom
{
  public static class MetadataKeys
  {
    public const string RecentColorsCollectionKey = "RecentColorsCollection";
    public const string UpdateScaleForImportedTimelineKey = "UpdateScaleForImportedTimeline";
    public const string SourceTemplate = "SourceTemplate";
    public const string SourceTheme = "SourceTheme";

    /// <summary>
    /// The stored key string differs from the constant's name.
    /// </summary>
    public const string ImportBeforeSkuRestrictionsUsed = "ImportBeforeDomVersion.4.3.0";
  }
}
