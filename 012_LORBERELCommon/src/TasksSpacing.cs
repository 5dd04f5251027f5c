/*
 * Task spacing presets implicitly numbered Narrow 0 to Wide 2.
 */
namespace LORBEREL.Common
{
    public enum TasksSpacing
    {
        Narrow, Medium, Wide
    }
}
