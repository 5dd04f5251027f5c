using System.Windows.Controls;
using System.Windows;
using AlroLor.Common;

namespace AlroLor.BasicInput.SplitButton
{
    public class SplitButtonItem : System.Windows.Controls.Button
    {
        public InteractionColorScheme BackgroundColorScheme
        {
            get
            {
                return (InteractionColorScheme)GetValue(BackgroundColorSchemeProperty);
            }
            set
            {
                SetValue(BackgroundColorSchemeProperty, value);
            }
        }

        public static readonly DependencyProperty BackgroundColorSchemeProperty =
            DependencyProperty.Register(nameof(BackgroundColorScheme), typeof(InteractionColorScheme), typeof(SplitButtonItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange));

        public InteractionColorScheme ForegroundColorScheme
        {
            get
            {
                return (InteractionColorScheme)GetValue(ForegroundColorSchemeProperty);
            }
            set
            {
                SetValue(ForegroundColorSchemeProperty, value);
            }
        }

        public static readonly DependencyProperty ForegroundColorSchemeProperty =
            DependencyProperty.Register(nameof(ForegroundColorScheme), typeof(InteractionColorScheme), typeof(SplitButtonItem), new PropertyMetadata(null));

        public InteractionColorScheme BorderBrushColorScheme
        {
            get
            {
                return (InteractionColorScheme)GetValue(BorderBrushColorSchemeProperty);
            }
            set
            {
                SetValue(BorderBrushColorSchemeProperty, value);
            }
        }

        public static readonly DependencyProperty BorderBrushColorSchemeProperty =
            DependencyProperty.Register(nameof(BorderBrushColorScheme), typeof(InteractionColorScheme), typeof(SplitButtonItem), new PropertyMetadata(null));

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
            DependencyProperty.Register(nameof(Text), typeof(string), typeof(SplitButtonItem), new PropertyMetadata(string.Empty));
    }
}
