/*
 * Formats a numeric up-down's value as "number unit" text. values[0] is the value, values[1] is
 * the unit, values[2] is an auto flag and values[3] is the fallback number used when the value
 * reads "auto". A NaN value gives empty text.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace AlroLor.Converters
{
    public class NumericUpDownUnitConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A true auto flag wins over everything and shows "Auto" regardless of the value.
            if (values[2] is bool && (bool)values[2])
            {
                return "Auto";
            }

            string val = values[0] as string;
            // The text "auto" in any case is replaced by values[3], which must then be a boxed
            // double for the cast below.
            if ((val != null) && (val.ToUpper() == "AUTO"))
            {
                values[0] = values[3];
            }

            if (!double.IsNaN((double)values[0]))
            {
                // Example: 12.5 with unit "pt" becomes "12.5 pt".
                return $"{values[0]} {values[1]}";
            }
            else
            {
                return string.Empty;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Hands the displayed text back unchanged as the only element.
            return new object[] { value };
        }
    }
}
