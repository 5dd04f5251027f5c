/*
 * Fill kinds; None and Solid are aliases sharing values zero and one.
 */
namespace LORBEREL.Common
{
    public enum FillType
    {
        NoFill = 0,
        SolidFill = 1,
        None = NoFill,
        Solid = SolidFill
    }
}
