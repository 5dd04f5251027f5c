/*
 * Theme elapsed-time styles numbered from one; zero matches no member.
 */
namespace LORBEREL.Common
{
    public enum ThemeElapsedTimeStyle
    {
        Thin = 1, 
        Thick = 2
    }
}
