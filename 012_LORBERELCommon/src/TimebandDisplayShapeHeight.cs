/*
 * Timeband height presets; Custom has the implicit value three.
 */
namespace LORBEREL.Common
{
    public enum TimebandDisplayShapeHeight
    {
        Thin, Regular, Thick, Custom
    }
}
