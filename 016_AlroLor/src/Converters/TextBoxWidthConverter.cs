/*
 * Computes how much width is left for a number box's text area once its spinner buttons take their
 * share, and never goes below a given minimum. It expects four bound values in order: the actual
 * width, the Layout, the spinner's Visibility and the minimum width.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using AlroLor.TextFields.NumberBox;

namespace AlroLor.Converters
{
    public class TextBoxWidthConverter : IMultiValueConverter
    {
        /// <summary>
        /// Reserved in Compact layout only. Hidden still reserves space, because only Collapsed
        /// skips the subtraction.
        /// </summary>
        private const int compactSpinnerPopupAndDismissButtonWidth = 90;
        /// <summary>
        /// Reserved in every layout other than Compact.
        /// </summary>
        private const int inlineSpinnerUpDownButtonsWidth = 72;
        
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length == 4)
            {
                if (values[0] is double actualWidth && values[1] is Layout layout && values[2] is Visibility spinnerVisibility  && values[3] is double minWidth)
                {
                    //   If the spinner is collapsed
                    if (spinnerVisibility == Visibility.Collapsed)
                    {
                        //  The ActualWidth does not need any manipulation because the access width for the spinner has width 0.
                        return actualWidth;
                    }

                    //  If the spinner is visible...


                    //  If the spinner is Compact then
                    //  the extra width of the popup button + dismiss buttons have two be accounted for within the available width
                    //
                    //  minus the width of the popup button and the dismiss button.
           
                    if (layout == Layout.CompactSpinner)
                    {
                        // Example: an actual width of 200 gives 110, and an actual width of 120
                        // gives 30, which is raised to a minimum of 50.
                        double newWidth = actualWidth - compactSpinnerPopupAndDismissButtonWidth;

                        if (newWidth <= minWidth)
                        {
                            return minWidth;
                        }

                        return newWidth;
                    }

                    // With an actual width of 200 and a minimum of 150, 200 - 72 = 128 falls below
                    // the minimum, so 150 is returned.
                    double width = actualWidth - inlineSpinnerUpDownButtonsWidth;
                    if(width <= minWidth)
                    {
                        return minWidth;
                    }
                    
                    return width;
                }
            }
            
            // Binding.DoNothing leaves the target's current width as it is when a value is unset
            // or of another type.
            return Binding.DoNothing;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
