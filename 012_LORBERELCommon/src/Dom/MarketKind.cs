using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// Defines where we apply the Settings : US / International
  /// </summary>
  public enum MarketKind
  {
    Us,
    International
  }
}
