using System;
using DataObjects;

namespace OfficeTIMELINE
{
    /// <summary>The user's general settings (stored with the other user settings, see BrabetroUserSettingsEx).</summary>
    public static class BrabetroUserSettings
    {
        /// <summary>True when dates are shown day before month; unset, it follows the current culture.</summary>
        public static bool GetUseEuropeanDateFormat()
        {
            var pattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            var cultureDefault = pattern.IndexOf('d') >= 0 && pattern.IndexOf('d') < pattern.IndexOf('M');
            return BrabetroUserSettingsEx.Get("UseEuropeanDateFormat", cultureDefault, bool.Parse);
        }
    }
}
