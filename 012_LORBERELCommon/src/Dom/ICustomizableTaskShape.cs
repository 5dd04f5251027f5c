/*
 * Task shape appearance, all read-only: fill and border colors, shape, both thicknesses and an
 * integer Spacing.
 */
namespace LORBEREL.Common.Dom
{
  public interface ICustomizableTaskShape : ICustomizableTimelineElement
  {
    Color Color { get; }
    TaskShapes Shape { get; }
    TaskShapeThickness Thickness { get; }
    Color BorderColor { get; }
    ShapeBorderLineThickness BorderThickness { get; }
    int Spacing { get; }
  }
}
