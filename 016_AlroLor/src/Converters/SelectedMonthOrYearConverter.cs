/*
 * Decides whether a calendar month or year button stands for a given date, so the month or year
 * panel can mark the selected entry. It takes three bound values in order: the date, the button's
 * text and the calendar's display mode.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace AlroLor.Converters
{
    /// <summary>
    /// Converts the dates of a calendar into a dictionary format. NB to be used for month and yearpanel,
    /// NOT day dates.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SelectedMonthOrYearConverter : IMultiValueConverter
    {
        /// <summary>
        /// values[0] must be a DateTime and values[1] a string, while values[2] is cast straight to
        /// CalendarMode, so it must hold that enum.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length == 3)
            {
                //  date values
                if (values[0] is DateTime date)
                {
                    //  Text value (Month name or Year)
                    
                    if (values[1] is string month)
                    {
                        //  The Calendar mode is the determining factor for the conversion. 
                        
                        if ((CalendarMode)values[2] == CalendarMode.Year)
                        {
                            //  If in the year panel the abbreviated month name of the date is compared with the
                            //  Text value 
                            string monthValue = date.ToString("MMM", culture );

                            // Example: for a March date in an English culture "MMM" gives "Mar",
                            // which also matches "mar" because case is ignored.
                            return month.Equals(monthValue, StringComparison.OrdinalIgnoreCase);
                        }

                        if ((CalendarMode)values[2] == CalendarMode.Decade)
                        {
                            // In Decade mode the buttons show years, so a 2021 date matches only
                            // the exact text "2021".
                            string year = date.Year.ToString();

                            return year.Equals(month);
                        }
                    }
                }
            }

            // Any other value count, type or mode, such as Month, gives false, so no entry is
            // marked.
            return  false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: a binding that writes back throws here.
            throw new NotImplementedException();
        }

    }
}
