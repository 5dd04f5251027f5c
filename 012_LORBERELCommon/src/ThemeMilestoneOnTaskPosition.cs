/*
 * Numbered from one: Above 1, Below 2, Center 3; zero matches none.
 */
namespace LORBEREL.Common
{
    public enum ThemeMilestoneOnTaskPosition
    {
        Above = 1, Below, Center
    }
}
