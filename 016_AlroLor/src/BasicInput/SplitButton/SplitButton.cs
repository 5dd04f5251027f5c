using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using AlroLor.Common;

namespace AlroLor.BasicInput.SplitButton
{
    public class SplitButton : ContentControl
    {
        public ICommand Command
        {
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }
            set
            {
                SetValue(CommandProperty, value);
            }
        }

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(SplitButton), new FrameworkPropertyMetadata(null));

        public object PopupContent
        {
            get
            {
                return GetValue(PopupContentProperty);
            }
            set
            {
                SetValue(PopupContentProperty, value);
            }
        }

        public static readonly DependencyProperty PopupContentProperty =
            DependencyProperty.Register(nameof(PopupContent), typeof(object), typeof(SplitButton), new FrameworkPropertyMetadata(null));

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
            DependencyProperty.Register(nameof(Text), typeof(string), typeof(SplitButton), new PropertyMetadata(null));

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
            DependencyProperty.Register(nameof(ForegroundColorScheme), typeof(InteractionColorScheme), typeof(SplitButton), new PropertyMetadata(null));

        public InteractionColorScheme MainButtonBackgroundColorScheme
        {
            get
            {
                return (InteractionColorScheme)GetValue(MainButtonBackgroundColorSchemeProperty);
            }
            set
            {
                SetValue(MainButtonBackgroundColorSchemeProperty, value);
            }
        }

        public static readonly DependencyProperty MainButtonBackgroundColorSchemeProperty =
            DependencyProperty.Register(nameof(MainButtonBackgroundColorScheme), typeof(InteractionColorScheme), typeof(SplitButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange));

        public InteractionColorScheme MainButtonBorderBrushColorScheme
        {
            get
            {
                return (InteractionColorScheme)GetValue(MainButtonBorderBrushColorSchemeProperty);
            }
            set
            {
                SetValue(MainButtonBorderBrushColorSchemeProperty, value);
            }
        }

        public static readonly DependencyProperty MainButtonBorderBrushColorSchemeProperty =
            DependencyProperty.Register(nameof(MainButtonBorderBrushColorScheme), typeof(InteractionColorScheme), typeof(SplitButton), new PropertyMetadata(null));

        public InteractionColorScheme ToggleButtonBackgroundColorScheme
        {
            get
            {
                return (InteractionColorScheme)GetValue(ToggleButtonBackgroundColorSchemeProperty);
            }
            set
            {
                SetValue(ToggleButtonBackgroundColorSchemeProperty, value);
            }
        }

        public static readonly DependencyProperty ToggleButtonBackgroundColorSchemeProperty =
            DependencyProperty.Register(nameof(ToggleButtonBackgroundColorScheme), typeof(InteractionColorScheme), typeof(SplitButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange));

        public InteractionColorScheme ToggleButtonBorderBrushColorScheme
        {
            get
            {
                return (InteractionColorScheme)GetValue(ToggleButtonBorderBrushColorSchemeProperty);
            }
            set
            {
                SetValue(ToggleButtonBorderBrushColorSchemeProperty, value);
            }
        }

        public static readonly DependencyProperty ToggleButtonBorderBrushColorSchemeProperty =
            DependencyProperty.Register(nameof(ToggleButtonBorderBrushColorScheme), typeof(InteractionColorScheme), typeof(SplitButton), new PropertyMetadata(null));

        public InteractionColorScheme ChevronFillColorScheme
        {
            get
            {
                return (InteractionColorScheme)GetValue(ChevronFillColorSchemeProperty);
            }
            set
            {
                SetValue(ChevronFillColorSchemeProperty, value);
            }
        }

        public static readonly DependencyProperty ChevronFillColorSchemeProperty =
            DependencyProperty.Register(nameof(ChevronFillColorScheme), typeof(InteractionColorScheme), typeof(SplitButton), new PropertyMetadata(null));

        public double PopupWidth
        {
            get
            {
                return (double)GetValue(PopupWidthProperty);
            }
            set
            {
                SetValue(PopupWidthProperty, value);
            }
        }

        public static readonly DependencyProperty PopupWidthProperty =
            DependencyProperty.Register(nameof(PopupWidth), typeof(double), typeof(SplitButton), new PropertyMetadata(double.NaN));
    }
}
