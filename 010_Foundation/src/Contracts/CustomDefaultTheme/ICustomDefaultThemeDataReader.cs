/*
 * Reads the stored custom default theme choice as a DTO.
 */
namespace Foundation.Contracts.CustomDefaultTheme
{
    public interface ICustomDefaultThemeDataReader
    {
        CustomDefaultThemeDto Read();
    }
}
