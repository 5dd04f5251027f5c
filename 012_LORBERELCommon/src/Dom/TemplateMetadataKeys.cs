namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// Starting point for shared metadatas keys
  /// </summary>
  public static class TemplateMetadataKeys
  {
    public const string SourceTheme = MetadataKeys.SourceTheme;
  }
}
