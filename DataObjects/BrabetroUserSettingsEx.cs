using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace DataObjects
{
    /// <summary>
    /// The user's settings, read from "Brabetro/UserSettings.ini" under the user's application data folder
    /// (one "Name=Value" a line). A setting that is missing or unreadable takes the code's default.
    /// </summary>
    public static class BrabetroUserSettingsEx
    {
        public static string SettingsFilePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Brabetro", "UserSettings.ini");

        public static int GetFiscalYearStartMonth() => Get("FiscalYearStartMonth", 1, s => int.Parse(s, CultureInfo.InvariantCulture));

        public static bool GetUseStartingYearForFyNumbering() => Get("UseStartingYearForFyNumbering", false, bool.Parse);

        public static bool GetShowFiscalYearLabel() => Get("ShowFiscalYearLabel", true, bool.Parse);

        public static TimeSpan GetStartHourWorkingInterval() => Get("StartHourWorkingInterval", new TimeSpan(8, 0, 0), s => TimeSpan.Parse(s, CultureInfo.InvariantCulture));

        public static TimeSpan GetEndHourWorkingInterval() => Get("EndHourWorkingInterval", new TimeSpan(17, 0, 0), s => TimeSpan.Parse(s, CultureInfo.InvariantCulture));

        public static int GetFirstWeekOfYear() => Get("FirstWeekOfYear", 0, s => int.Parse(s, CultureInfo.InvariantCulture));

        public static bool GetPlaceMilestoneOnBeginning() => Get("PlaceMilestoneOnBeginning", false, bool.Parse);

        public static GlobalDependencySchedulingMode GetDependencySchedulingMode(GlobalDependencySchedulingMode defaultValue) =>
            GetEnum("DependencySchedulingMode", defaultValue);

        public static GlobalDependencySchedulingMode GetDependencyPreviousSchedulingMode(GlobalDependencySchedulingMode defaultValue) =>
            GetEnum("DependencyPreviousSchedulingMode", defaultValue);

        public static OnBreakingFlexibleSchedulingMode GetOnBreakingFlexibleSchedulingMode(OnBreakingFlexibleSchedulingMode defaultValue) =>
            GetEnum("OnBreakingFlexibleSchedulingMode", defaultValue);

        public static OnBreakingStrictSchedulingMode GetOnBreakingStrictSchedulingMode(OnBreakingStrictSchedulingMode defaultValue) =>
            GetEnum("OnBreakingStrictSchedulingMode", defaultValue);

        // Enum settings are stored by name.
        private static T GetEnum<T>(string name, T defaultValue) where T : struct =>
            Get(name, defaultValue, s => (T)Enum.Parse(typeof(T), s, true));

        /// <summary>The stored text of a setting, or null when it is not set.</summary>
        public static string GetSetting(string name)
        {
            string text;
            return ReadSettings().TryGetValue(name, out text) ? text : null;
        }

        public static T Get<T>(string name, T defaultValue, Func<string, T> parse)
        {
            var text = GetSetting(name);
            if (text == null)
            {
                return defaultValue;
            }

            try
            {
                return parse(text);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        private static Dictionary<string, string> ReadSettings()
        {
            var settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var path = SettingsFilePath;
            if (!File.Exists(path))
            {
                return settings;
            }

            foreach (var line in File.ReadAllLines(path))
            {
                var separator = line.IndexOf('=');
                if (separator > 0)
                {
                    settings[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                }
            }

            return settings;
        }
    }
}
