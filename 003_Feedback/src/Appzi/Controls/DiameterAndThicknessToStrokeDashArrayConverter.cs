/*
 * Turns a ring's diameter and stroke thickness into a dash pattern that draws 72% of the
 * circumference as one arc and leaves the rest as a gap.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Feedback.Appzi.Controls
{
    public class DiameterAndThicknessToStrokeDashArrayConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length < 2 ||
                !double.TryParse(values[0].ToString(), out double diameter) ||
                !double.TryParse(values[1].ToString(), out double thickness))
            {
                // Missing or unparsable inputs give a single zero dash.
                return new DoubleCollection { 0 };
            }

            // Dash lengths are measured in units of stroke thickness, hence the division. For
            // diameter 100 and thickness 4, the circumference is about 314.16, the arc about
            // 226.19 and the gap about 87.96, giving dashes of about 56.55 and 21.99.
            var circumference = Math.PI * diameter;
            var arcLength = circumference * 0.72;
            var gapLength = circumference - arcLength;

            return new DoubleCollection { arcLength / thickness, gapLength / thickness };
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
