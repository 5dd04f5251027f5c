/*
 * Extends the stock WPF combo box with a header string, a separate visibility switch for that
 * header, and three InteractionColorScheme slots for background, foreground and border brush. All
 * of them are dependency properties, so templates and bindings can read and set them. The class
 * only holds these values and adds no behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;
using AlroLor.Common;

namespace AlroLor.BasicInput.ComboBox
{
    /// <summary>
    /// The base is fully qualified because this class reuses the name ComboBox. Inside its body the
    /// bare name refers to this subclass, which is the owner the typeof arguments below register
    /// against.
    /// </summary>
    public class ComboBox : System.Windows.Controls.ComboBox
    {
        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty = DependencyProperty
            .Register("Header", typeof(string), typeof(ComboBox), new PropertyMetadata(string.Empty));
        /// <summary>
        /// Defaults to Collapsed and is not tied to Header, so giving Header some text leaves this
        /// value unchanged.
        /// </summary>
        public static readonly DependencyProperty HeaderVisibilityProperty = DependencyProperty
            .Register("HeaderVisibility", typeof(Visibility), typeof(ComboBox), new PropertyMetadata(Visibility.Collapsed));
        /// <summary>
        /// Only this scheme is registered with AffectsArrange, so assigning a new one triggers an
        /// arrange pass. The foreground and border schemes use plain metadata and request no layout
        /// update.
        /// </summary>
        public static readonly DependencyProperty BackgroundColorSchemeProperty = DependencyProperty
            .Register("BackgroundColorScheme", typeof(InteractionColorScheme), typeof(ComboBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange));
        public static readonly DependencyProperty ForegroundColorSchemeProperty = DependencyProperty
            .Register("ForegroundColorScheme", typeof(InteractionColorScheme), typeof(ComboBox), new PropertyMetadata(null));
        public static readonly DependencyProperty BorderBrushColorSchemeProperty = DependencyProperty
            .Register("BorderBrushColorScheme", typeof(InteractionColorScheme), typeof(ComboBox), new PropertyMetadata(null));

        public string Header
        {
            get => (string)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public Visibility HeaderVisibility
        {
            get => (Visibility)GetValue(HeaderVisibilityProperty);
            set => SetValue(HeaderVisibilityProperty, value);
        }

        public InteractionColorScheme BackgroundColorScheme
        {
            get => (InteractionColorScheme)GetValue(BackgroundColorSchemeProperty);
            set => SetValue(BackgroundColorSchemeProperty, value);
        }

        public InteractionColorScheme ForegroundColorScheme
        {
            get => (InteractionColorScheme)GetValue(ForegroundColorSchemeProperty);
            set => SetValue(ForegroundColorSchemeProperty, value);
        }

        public InteractionColorScheme BorderBrushColorScheme
        {
            get => (InteractionColorScheme)GetValue(BorderBrushColorSchemeProperty);
            set => SetValue(BorderBrushColorSchemeProperty, value);
        }
    }
}
