/*
 * Subclasses RadioButton to add dependency properties but no behaviour of its own: two
 * InteractionColorScheme values, title and body strings, two object-typed image slots, and two
 * boolean flags that both default to true. Each value goes through the WPF property system, so it
 * can be set from XAML, data binding or style setters as well as through the CLR wrappers.
 */
using AlroLor.Common;
using System.Windows;
using System.Windows.Controls;

namespace AlroLor.BasicInput.BigRectangularRadioButton
{
    public class BigRectangularRadioButton : RadioButton
    {
        /// <summary>
        /// Registered with AffectsArrange, so assigning a new scheme invalidates the button's
        /// arrange pass. The other properties use plain metadata and trigger no layout work when
        /// they change.
        /// </summary>
        public static readonly DependencyProperty BigRectangularRadioButtonBackgroundColorSchemeProperty =
            DependencyProperty.Register("BigRectangularRadioButtonBackgroundColorScheme", typeof(InteractionColorScheme), typeof(BigRectangularRadioButton),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange));

        public InteractionColorScheme BigRectangularRadioButtonBackgroundColorScheme
        {
            // XAML and bindings call GetValue and SetValue directly and skip these wrappers, so
            // logic added here would not run for those callers. Put such logic in a
            // property-changed callback in the metadata instead.
            get => (InteractionColorScheme)GetValue(BigRectangularRadioButtonBackgroundColorSchemeProperty);
            set => SetValue(BigRectangularRadioButtonBackgroundColorSchemeProperty, value);
        }

        public static readonly DependencyProperty BigRectangularRadioButtonBorderBrushColorSchemeProperty =
            DependencyProperty.Register("BigRectangularRadioButtonBorderBrushColorScheme", typeof(InteractionColorScheme), typeof(BigRectangularRadioButton),
                                        new PropertyMetadata(null));

        public InteractionColorScheme BigRectangularRadioButtonBorderBrushColorScheme
        {
            get => (InteractionColorScheme)GetValue(BigRectangularRadioButtonBorderBrushColorSchemeProperty);
            set => SetValue(BigRectangularRadioButtonBorderBrushColorSchemeProperty, value);
        }

        public static readonly DependencyProperty TitleTextProperty =
            DependencyProperty.Register("TitleText", typeof(string), typeof(BigRectangularRadioButton),
                                        new PropertyMetadata(null));

        public string TitleText
        {
            get => (string)GetValue(TitleTextProperty);
            set => SetValue(TitleTextProperty, value);
        }

        public static readonly DependencyProperty BodyTextProperty =
            DependencyProperty.Register("BodyText", typeof(string), typeof(BigRectangularRadioButton),
                                        new PropertyMetadata(null));

        public string BodyText
        {
            get => (string)GetValue(BodyTextProperty);
            set => SetValue(BodyTextProperty, value);
        }

        /// <summary>
        /// Typed as object so any value can be stored, such as an image source or a UIElement. The
        /// getter needs no cast and returns whatever was set, or null by default.
        /// </summary>
        public static readonly DependencyProperty ImageBeforeProperty =
            DependencyProperty.Register(
                "ImageBefore",
                typeof(object),
                typeof(BigRectangularRadioButton),
                new PropertyMetadata(null));

        public object ImageBefore
        {
            get => GetValue(ImageBeforeProperty);
            set => SetValue(ImageBeforeProperty, value);
        }

        public static readonly DependencyProperty ImageAfterProperty =
            DependencyProperty.Register(
                "ImageAfter",
                typeof(object),
                typeof(BigRectangularRadioButton),
                new PropertyMetadata(null));

        public object ImageAfter
        {
            get => GetValue(ImageAfterProperty);
            set => SetValue(ImageAfterProperty, value);
        }

        /// <summary>
        /// Defaults to true. Nothing in this class links it to ImageAfter, so setting or clearing
        /// ImageAfter leaves this flag unchanged.
        /// </summary>
        public static readonly DependencyProperty ShowImageAfterProperty =
            DependencyProperty.Register(
                "ShowImageAfter",
                typeof(bool),
                typeof(BigRectangularRadioButton),
                new PropertyMetadata(true));

        public bool ShowImageAfter
        {
            get => (bool)GetValue(ShowImageAfterProperty);
            set => SetValue(ShowImageAfterProperty, value);
        }

        /// <summary>
        /// Also defaults to true. The class only stores the value and acts on it nowhere.
        /// </summary>
        public static readonly DependencyProperty IsFreeEditionProperty =
            DependencyProperty.Register(
                "IsFreeEdition",
                typeof(bool),
                typeof(BigRectangularRadioButton),
                new PropertyMetadata(true));

        public bool IsFreeEdition
        {
            get => (bool)GetValue(IsFreeEditionProperty);
            set => SetValue(IsFreeEditionProperty, value);
        }
    }
}
