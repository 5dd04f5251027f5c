/*
 * Units of measure with implicit values Pt 0, In 1, Px 2.
 */
namespace LORBEREL.Common
{
    public enum MeasuringUnit
    {
        Pt, In, Px
    }
}
