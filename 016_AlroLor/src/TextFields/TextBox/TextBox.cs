/*
 * Extends the standard text box with properties for its control template (placeholder, header,
 * underline accent, dismiss button and sizing flags) and a clear-and-restore behaviour. Once the
 * template is applied, pressing the dismiss button saves the current text and empties the box. If
 * focus later leaves while the box is still empty and RestoreOriginalText is true, the saved text
 * is put back. Apart from RestoreOriginalText, the extra dependency properties carry no logic in
 * this class and only hold values for bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AlroLor.Common;

namespace AlroLor.TextFields.TextBox
{
    public class TextBox : System.Windows.Controls.TextBox
    {
        #region Properties


        #region PlaceHolder Text Properties

        //  Placeholder text is set through the PlaceHolderText DependencyProperty and is shown in the TextBox when 
        //  the Textbox does not have keyboard focus and no text is entered (the Text string is empty).
        public static readonly DependencyProperty PlaceHolderTextProperty =
            DependencyProperty.Register(nameof(PlaceHolderText), typeof(string), typeof(TextBox),
                new PropertyMetadata(null));

        //  Gets or sets the PlaceHolderText property. This dependency property indicates the placeholder text.
        public string PlaceHolderText
        {
            get => (string)GetValue(PlaceHolderTextProperty);
            set => SetValue(PlaceHolderTextProperty, value);
        }

        #endregion

        #region ContentHost Width Properties

        /// <summary>
        /// Defaults to NaN, which WPF treats as an unset size when it is bound to a Width.
        /// </summary>
        public static readonly DependencyProperty ContentHostWidthProperty =
            DependencyProperty.Register(nameof(ContentHostWidth), typeof(double), typeof(TextBox),
                new PropertyMetadata(double.NaN));
  
        public double ContentHostWidth
        {
            get => (double)GetValue(ContentHostWidthProperty);
            set => SetValue(ContentHostWidthProperty, value);
        }

        #endregion

        #region Header Properties

        public static readonly DependencyProperty HeaderVisibilityProperty =
            DependencyProperty.Register(nameof(HeaderVisibility), typeof(Visibility), typeof(TextBox),
                new PropertyMetadata(Visibility.Collapsed));

        public Visibility HeaderVisibility
        {
            get => (Visibility)GetValue(HeaderVisibilityProperty);
            set => SetValue(HeaderVisibilityProperty, value);
        }


        public static readonly DependencyProperty HeaderTextProperty =
            DependencyProperty.Register(nameof(HeaderText), typeof(string), typeof(TextBox));

        public string HeaderText
        {
            get => (string)GetValue(HeaderTextProperty);
            set => SetValue(HeaderTextProperty, value);
        }

        #endregion

        #region Underline Accent Properties

        public static readonly DependencyProperty UnderlineAccentVisibilityProperty =
            DependencyProperty.Register(nameof(UnderlineAccentVisibility), typeof(Visibility), typeof(TextBox),
                new PropertyMetadata(Visibility.Visible));

        public Visibility UnderlineAccentVisibility
        {
            get => (Visibility)GetValue(UnderlineAccentVisibilityProperty);
            set => SetValue(UnderlineAccentVisibilityProperty, value);
        }

        /// <summary>
        /// AffectsArrange makes a new scheme start an arrange pass. The default is null.
        /// </summary>
        public static readonly DependencyProperty BackgroundColorSchemeProperty =
            DependencyProperty.Register(nameof(BackgroundColorScheme), typeof(InteractionColorScheme),
                typeof(TextBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange));

        public InteractionColorScheme BackgroundColorScheme
        {
            get => (InteractionColorScheme)GetValue(BackgroundColorSchemeProperty);
            set => SetValue(BackgroundColorSchemeProperty, value);
        }

        #endregion

        #region RestoreOriginalText

        /// <summary>
        /// True by default, so an emptied box goes back to its saved text when it loses focus
        /// unless this is turned off.
        /// </summary>
        public static readonly DependencyProperty RestoreOriginalTextProperty =
            DependencyProperty.Register(nameof(RestoreOriginalText), typeof(bool),
                typeof(TextBox), new PropertyMetadata(true));

        public bool RestoreOriginalText
        {
            get => (bool)GetValue(RestoreOriginalTextProperty);
            set => SetValue(RestoreOriginalTextProperty, value);
        }

        #endregion

        #region Cached Text

        /// <summary>
        /// The text to restore. It is set from Text when the template is applied and again each
        /// time the dismiss button clears the box. It starts empty, so restoring before either step
        /// gives an empty string.
        /// </summary>
        private string cachedText = string.Empty;

        #endregion

        #region InvalidText

        public static readonly DependencyProperty InvalidTextProperty =
            DependencyProperty.Register(nameof(InvalidText), typeof(bool),
                typeof(TextBox), new PropertyMetadata(false));

        public bool InvalidText
        {
            get => (bool)GetValue(InvalidTextProperty);
            set => SetValue(InvalidTextProperty, value);
        }

        #endregion

        #region CustomSize

        public static readonly DependencyProperty CustomSizeProperty =
            DependencyProperty.Register(nameof(CustomSize), typeof(bool),
                typeof(TextBox), new PropertyMetadata(false));

        public bool CustomSize
        {
            get => (bool)GetValue(CustomSizeProperty);
            set => SetValue(CustomSizeProperty, value);
        }

        #endregion

        #region ShowDismissButton

        public static readonly DependencyProperty ShowDismissButtonProperty = DependencyProperty.Register(
            nameof(ShowDismissButton),
            typeof(bool),
            typeof(TextBox),
            new PropertyMetadata(false));

        public bool ShowDismissButton
        {
            get => (bool)GetValue(ShowDismissButtonProperty);
            set => SetValue(ShowDismissButtonProperty, value);
        }

        #endregion
        
        #endregion

        #region Public Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The dismiss button is optional. If the template has no Button named
            // PART_DismissButton, clearing is never wired up.
            if (Template.FindName("PART_DismissButton", this) is Button dismissButton)
            {
                // The preview event runs the handler on the tunnelling pass of the mouse press.
                dismissButton.PreviewMouseDown += OnClearText;
            }

            // This is hooked here and not in the constructor, so restoring only works once a
            // template has been applied.
            PreviewLostKeyboardFocus -= TextBox_PreviewLostKeyboardFocus;
            PreviewLostKeyboardFocus += TextBox_PreviewLostKeyboardFocus;

            // Whatever Text holds at this point, such as a value set in XAML, becomes the first
            // text to restore.
            cachedText = Text;
        }

        #endregion

        #region Private methods

        private void TextBox_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Only an exactly empty Text is restored, and whitespace stays as typed. Example:
            // "abc" is cleared by the dismiss button, focus then leaves with nothing typed, and
            // "abc" comes back.
            if (Text == string.Empty && RestoreOriginalText)
            {
                Text = cachedText;
            }
        }


        private void OnClearText(object sender, RoutedEventArgs e)
        {
            // The text is cached before it is cleared; in the other order the cache would hold an
            // empty string and nothing useful could be restored.
            cachedText = Text;
            Text = string.Empty;
        }

        #endregion
    }
}
