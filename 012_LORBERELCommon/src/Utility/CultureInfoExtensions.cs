/*
 * Reports noun capitalization by culture name: any name starting with "de" returns true.
 */
using System.Globalization;

namespace LORBEREL.Common.Utility
{
    public static class CultureInfoExtensions
    {
        public static bool NounsAreCapitalized(this CultureInfo culture)
        {
            return culture.Name.StartsWith("de");
        }
    }
}
