using AlroLor.BasicInput.Radiobutton;
using System.Windows;
using System.Windows.Controls;

namespace AlroLor.BasicInput.SegmentedControl
{
    public class SegmentedRadioButton : RadioButton
    {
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
            DependencyProperty.Register(nameof(Text), typeof(string), typeof(SegmentedRadioButton), new PropertyMetadata(null));

        public Layout LayoutType
        {
            get
            {
                return (Layout)GetValue(LayoutTypeProperty);
            }
            set
            {
                SetValue(LayoutTypeProperty, value);
            }
        }

        public static readonly DependencyProperty LayoutTypeProperty =
            DependencyProperty.Register(nameof(LayoutType), typeof(Layout), typeof(SegmentedRadioButton), new PropertyMetadata(Layout.TextOnly));
    }
}
