using LORBEREL.Common;
using LORBEREL.Common.Dom.Theme;

namespace LORBEREL.Common.Dom.Theme
{
  // NOTE: This enum is confusing because Category has Name in the ListItem The app handles appropriately the labels
  // but it makes the use of this Category enum unclear with the naming provided.
  // Used in TLS_ListManager with Str.DomThemeCategory_Name*
  public enum DomThemeCategory
  {
    Custom,  // "User Themes"
    Brabetro,     // "Project Styles"
    BrabetroExtracted // "Extracted styles (EXPERIMENTAL)"
  };
}
