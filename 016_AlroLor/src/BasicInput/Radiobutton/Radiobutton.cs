using System.Windows.Controls;
using System.Windows;
using AlroLor.Common;

namespace AlroLor.BasicInput.Radiobutton
{
    public class Radiobutton : RadioButton
    {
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
            DependencyProperty.Register(nameof(LayoutType), typeof(Layout), typeof(Radiobutton), new PropertyMetadata(Layout.Plain));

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
            DependencyProperty.Register(nameof(Text), typeof(string), typeof(Radiobutton), new PropertyMetadata(null));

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
            DependencyProperty.Register(nameof(BackgroundColorScheme), typeof(InteractionColorScheme), typeof(Radiobutton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange));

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
            DependencyProperty.Register(nameof(ForegroundColorScheme), typeof(InteractionColorScheme), typeof(Radiobutton), new PropertyMetadata(null));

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
            DependencyProperty.Register(nameof(BorderBrushColorScheme), typeof(InteractionColorScheme), typeof(Radiobutton), new PropertyMetadata(null));

        public InteractionColorScheme DefaultBackgroundColorScheme
        {
            get
            {
                return (InteractionColorScheme)GetValue(DefaultBackgroundColorSchemeProperty);
            }
            set
            {
                SetValue(DefaultBackgroundColorSchemeProperty, value);
            }
        }

        public static readonly DependencyProperty DefaultBackgroundColorSchemeProperty =
            DependencyProperty.Register(nameof(DefaultBackgroundColorScheme), typeof(InteractionColorScheme), typeof(Radiobutton), new PropertyMetadata(null));
    }
}
