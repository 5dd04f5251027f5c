using System.Windows.Controls;
using System.Windows;

namespace AlroLor.BasicInput.Slider
{
    public class Slider : System.Windows.Controls.Slider
    {
        private const double _sliderTrackWidth = 112;

        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                SetValue(TextProperty, value);
            }
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(nameof(Text), typeof(string), typeof(Slider), new PropertyMetadata(null));

        public Visibility HeaderVisibility
        {
            get
            {
                return (Visibility)GetValue(HeaderVisibilityProperty);
            }
            set
            {
                SetValue(HeaderVisibilityProperty, value);
            }
        }

        public static readonly DependencyProperty HeaderVisibilityProperty =
            DependencyProperty.Register(nameof(HeaderVisibility), typeof(Visibility), typeof(Slider), new PropertyMetadata(Visibility.Visible));

        public double SliderWidth
        {
            get
            {
                return (double)GetValue(SliderWidthProperty);
            }
            set
            {
                SetValue(SliderWidthProperty, value);
            }
        }

        public static readonly DependencyProperty SliderWidthProperty =
            DependencyProperty.Register(nameof(SliderWidth), typeof(double), typeof(Slider), new PropertyMetadata(_sliderTrackWidth));

        public object TooltipValue
        {
            get
            {
                return (object)GetValue(TooltipValueProperty);
            }
            set
            {
                SetValue(TooltipValueProperty, value);
            }
        }

        public static readonly DependencyProperty TooltipValueProperty =
            DependencyProperty.Register(nameof(TooltipValue), typeof(object), typeof(Slider), new PropertyMetadata(null));
    }
}
