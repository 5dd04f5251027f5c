/*
 * Write-only font settings: every property has a setter and no getter.
 */
namespace LORBEREL.Common.Dom
{
  public interface IFont
  {
    string FontName { set; }
    int FontSize { set; }
    bool IsBold { set; }
    bool IsItalic { set; }
    bool IsUnderlined { set; }
  }
}
