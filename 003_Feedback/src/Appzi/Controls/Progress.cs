/*
 * A ProgressBar with two extra dependency properties, a diameter that defaults to 100 and a
 * thickness that defaults to 1. Neither property has a change callback, so the values matter only
 * to whatever binds to them.
 */
using System.Windows;
using System.Windows.Controls;

namespace Feedback.Appzi.Controls
{
    public class Progress : ProgressBar
    {
        public static readonly DependencyProperty DiameterProperty =
            DependencyProperty.Register(nameof(Diameter), typeof(double), typeof(Progress), new PropertyMetadata(100.0));

        public static readonly DependencyProperty ThicknessProperty =
            DependencyProperty.Register(nameof(Thickness), typeof(double), typeof(Progress), new PropertyMetadata(1.0));

        public double Diameter
        {
            get => (double)GetValue(DiameterProperty);
            set => SetValue(DiameterProperty, value);
        }

        public double Thickness
        {
            get => (double)GetValue(ThicknessProperty);
            set => SetValue(ThicknessProperty, value);
        }
    }
}
