/*
 * String constants for time-unit labels and a today label. Each value is spelled exactly like its
 * constant name, so changing a value changes the string every caller receives. The groups run
 * minute, hour, day, week, month, quarter and year, each with short forms plus singular and plural
 * words.
 */
namespace LORBEREL.Common
{
    public static class ResourceKeys
    {
        public const string Today = "Today";
        public const string M = "M";
        public const string Min = "Min";
        public const string Mins = "Mins";
        public const string Minute = "Minute";
        public const string Minutes = "Minutes";
        public const string H = "H";
        public const string Hr = "Hr";
        public const string Hrs = "Hrs";
        public const string Hour = "Hour";
        public const string Hours = "Hours";
        public const string D = "D";
        public const string Day = "Day";
        public const string Days = "Days";
        public const string W = "W";
        public const string Wk = "Wk";
        public const string Wks = "Wks";
        public const string Week = "Week";
        public const string Weeks = "Weeks";
        /// <summary>
        /// The month group starts at Mon and has no single-letter constant; M sits with the minute
        /// forms.
        /// </summary>
        public const string Mon = "Mon";
        public const string Mons = "Mons";
        public const string Month = "Month";
        public const string Months = "Months";
        public const string Q = "Q";
        public const string Qrts = "Qrts";
        public const string Quarter = "Quarter";
        public const string Quarters = "Quarters";
        public const string Y = "Y";
        public const string Yr = "Yr";
        public const string Yrs = "Yrs";
        public const string Year = "Year";
        public const string Years = "Years";
    }
}
