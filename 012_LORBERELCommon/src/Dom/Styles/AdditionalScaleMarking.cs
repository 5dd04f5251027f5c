using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.Styles
{
  public enum AdditionalScaleMarking
  {
    None,
    Years // "Axis Marking" Section < "Years"
  }
}
