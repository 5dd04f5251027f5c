/*
 * Import origins, with NoImport at 0 and the sources numbered 1 to 7 in order.
 */
namespace LORBEREL.Common.Dom
{
  public enum ImportSourceType
  {
    NoImport = 0,
    ImportFromSmartsheet,
    ImportFromMsProject,
    ImportFromWrike,
    ImportFromExcel,
    ImportFromPlanView,
    ImportFromPincello,
    ImportFromJira
  }
}
