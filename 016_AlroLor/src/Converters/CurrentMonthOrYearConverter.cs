/*
 * Multi-value converter that returns true when the calendar cell text matches today. In Year mode
 * it compares the month abbreviation, and in Decade mode it compares the four-digit year. It needs
 * a string in values[0] and a CalendarMode in values[1]. Any other input, including Month mode,
 * yields false.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace AlroLor.Converters
{
    /// <summary>
    /// Determines if the context DatePicker or Calendar should show "Current" badge for Today's date.
    /// </summary>
    public class CurrentMonthOrYearConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Values[0] - Date part value (for instance Jun)
            if (values[0] is string textPart)
            {
                // Values[1] - CalendarMode enum value
                object calendarValue = values[1];

                if (calendarValue is CalendarMode)
                {
                    CalendarMode calendarMode = (CalendarMode)calendarValue;
                    // The abbreviation uses the converter's culture, so it matches cell text only
                    // when the calendar formats months in that same culture. For example, a cell
                    // reading "jun" matches "Jun" because the comparison ignores case.
                    string currentData = DateTime.Now.ToString("MMM", culture);

                    // Comparing Today's month with the month currently displayed for Calendar control or for any DatePicker control.
                    if (calendarMode == CalendarMode.Year)
                    {
                        return textPart.Equals(currentData, StringComparison.OrdinalIgnoreCase);
                    }
                    else if (calendarMode == CalendarMode.Decade)
                    {
                        // The year is formatted as four digits to match decade-view cell text.
                        string currentYear = DateTime.Now.ToString("yyyy", culture);
                        return textPart.Equals(currentYear, StringComparison.OrdinalIgnoreCase);
                    }
                }
            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
