/*
 * Dependency element parts; Line, value zero, is the only member.
 */
namespace LORBEREL.Common
{
    public enum VisualDependencyElementPart
    {
        Line = 0,
    }
}
