using LORBEREL.Common.Dom;
using System.Globalization;

namespace LORBEREL.Common
{
    public class ScaleFormatterSettingsHour
    {
        public WorkingDays WorkingDays { get; }

        public TimeConfiguration TimeConfiguration { get; }

        public bool UseWorkHour { get; }

        public ScaleFormatterSettingsHour(WorkingDays workingDays, TimeConfiguration timeConfiguration, bool useWorkHour)
        {
            WorkingDays = workingDays;
            TimeConfiguration = timeConfiguration;
            UseWorkHour = useWorkHour;
        }
    }

    public class ScaleFormatterSettings
    {
        public ScaleFormatterSettings(string uiCultureName, string dateFormat, bool isLanguageSupportedByBrabetro,
                                      FirstWeekOfYear firstWeekOfYear, FiscalYear fiscalYear)
        {
            UiCultureName = uiCultureName;
            DateFormat = dateFormat;
            IsLanguageSupportedByBrabetro = isLanguageSupportedByBrabetro;
            FirstWeekOfYear = firstWeekOfYear;
            UiCulture = new CultureInfo(uiCultureName);
            FiscalYear = fiscalYear;
        }

        public CultureInfo UiCulture {
            get;
        }

        public string UiCultureName { get; }

        public string DateFormat { get; }

        /// <summary>
        /// List of languages which are was provided by OTLDOM for formatting dates. 
        /// ONLY in essentials languages we have function for abbreviating dates. If language is not in the list we use default formatting.
        /// Check GetDateFormat Method.
        /// </summary>
        public bool IsLanguageSupportedByBrabetro { get; }     

        public bool IsLanguageNotSupportedByBrabetro => !IsLanguageSupportedByBrabetro;

        public FirstWeekOfYear FirstWeekOfYear { get; }

        public FiscalYear FiscalYear { get; }
    }
}
