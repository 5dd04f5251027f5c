/*
 * Builds a StrokeDashArray for a rotating ring. The dash covers 72% of the circle's circumference
 * and the gap covers the rest. Both lengths are divided by the stroke thickness because WPF
 * measures dash entries in multiples of the thickness.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace AlroLor.Converters
{
    /// <summary>
    /// Converts diameter of an ellipse and thickness into StrokeDashArray for rotating progress bar animation
    /// </summary>
    public class DiameterAndThicknessToStrokeDashArrayConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Fewer than two values, or values that do not parse as doubles, yield a single zero
            // entry.
            if (values.Length < 2 || !double.TryParse(values[0].ToString(), out double diameter) || !double.TryParse(values[1].ToString(), out double thickness))
            {
                return new DoubleCollection { 0 };
            }

            // Worked example: diameter 20 and thickness 2 give a perimeter of about 62.83, a dash
            // of 45.24 and a gap of 17.59. The result is therefore {22.62, 8.80}.
            double perimeter = Math.PI * diameter;
            double dashLength = perimeter * 0.72; // 72% of the circumference
            double gapLength = perimeter - dashLength; // The remaining 28%

            return new DoubleCollection { dashLength / thickness, gapLength / thickness };
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
