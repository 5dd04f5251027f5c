/*
 * Fixed is zero, so Auto gets the implicit value one.
 */
namespace LORBEREL.Common
{
    public enum Positioning
    {
        Fixed = 0, Auto
    }
}
