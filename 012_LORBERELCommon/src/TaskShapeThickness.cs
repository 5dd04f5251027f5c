/*
 * Task thickness presets; Custom is the last, with implicit value three.
 */
namespace LORBEREL.Common
{
    public enum TaskShapeThickness
    {
        Thin, Regular, Thick, Custom
    }
}
