/*
 * Immutable bundle of everything the scale formatters read: the UI culture and its name, the date
 * format, the first-week rule, the fiscal year, the interval arithmetic and the date range being
 * labelled.
 */
using System.Globalization;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.ScaleDefaultIntervalText
{
    public class ScaleDefaultTextFormatterSettings
    {
        public ScaleDefaultTextFormatterSettings(string uiCultureName, string dateFormat, FirstWeekOfYear firstWeekOfYear, FiscalYear fiscalYear, ICalendaristicOperation calendaristicOperation, DateTimeRange dateRange)
        {
            UiCultureName = uiCultureName;
            DateFormat = dateFormat;
            FirstWeekOfYear = firstWeekOfYear;
            // The culture object is built once here from the name, so an unknown culture name
            // makes the constructor throw.
            UiCulture = new CultureInfo(uiCultureName);
            FiscalYear = fiscalYear;
            CalendaristicOperation = calendaristicOperation;
            DateRange = dateRange;
        }

        public CultureInfo UiCulture { get; }
        public string UiCultureName { get; }
        public string DateFormat { get; }
        public FirstWeekOfYear FirstWeekOfYear { get; }
        public FiscalYear FiscalYear { get; }
        public ICalendaristicOperation CalendaristicOperation { get; }
        public DateTimeRange DateRange { get; }
    }
}
