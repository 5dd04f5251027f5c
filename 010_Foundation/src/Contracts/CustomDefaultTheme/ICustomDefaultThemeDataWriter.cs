/*
 * Stores a custom default theme choice and returns a bool result.
 */
namespace Foundation.Contracts.CustomDefaultTheme
{
    public interface ICustomDefaultThemeDataWriter
    {
        bool Write(CustomDefaultThemeDto data);
    }
}
