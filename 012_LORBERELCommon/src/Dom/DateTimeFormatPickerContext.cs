/*
 * Immutable bundle of a culture, a title context, an imported flag and a first-week-of-year rule,
 * set once in the constructor and read-only afterwards.
 */
using System.Globalization;

namespace LORBEREL.Common.Dom
{
    public class DateTimeFormatPickerContext
    {
        public CultureInfo CultureInfo { get; }
        public DateTimeFormatPickerTitleContext TitleContext { get; }

        public bool IsImported { get;  }
        public FirstWeekOfYear FirstWeekOfYear { get;  }

        /// <summary>
        /// No argument is checked, so a null culture or title context is stored as given.
        /// </summary>
        public DateTimeFormatPickerContext(
            DateTimeFormatPickerTitleContext titleContext, 
            bool isImported, 
            CultureInfo cultureCultureInfo,
            FirstWeekOfYear firstWeekOfYear)
        {
            CultureInfo = cultureCultureInfo;
            TitleContext = titleContext;
            IsImported = isImported;
            FirstWeekOfYear = firstWeekOfYear;
        }
    }
}
