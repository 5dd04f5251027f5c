/*
 * Extends the platform toggle button with bindable display values for its template: texts for the
 * checked and unchecked states, a header size, an expanded flag and an interaction colour scheme
 * for the background. It holds no behaviour of its own. The properties only store values, so any
 * switch between the two texts or sizes must come from the style or template that reads them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using AlroLor.Common;

namespace AlroLor.BasicInput.MoreButton
{
    public class MoreButton : System.Windows.Controls.Primitives.ToggleButton
    {
        public static readonly DependencyProperty CheckedTextProperty =
            DependencyProperty.Register("CheckedText", typeof(string), typeof(MoreButton), new FrameworkPropertyMetadata(string.Empty));

        public static readonly DependencyProperty UncheckedTextProperty =
            DependencyProperty.Register("UncheckedText", typeof(string), typeof(MoreButton), new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// IsExpanded is separate from the inherited IsChecked and starts false. Nothing in this
        /// class keeps the two in step, so code or bindings that use both must set each one.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty =
            DependencyProperty.Register("IsExpanded", typeof(bool), typeof(MoreButton), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// HeaderWidth and HeaderHeight are whole numbers that default to 0, and no range is
        /// enforced here.
        /// </summary>
        public static readonly DependencyProperty HeaderWidthProperty =
            DependencyProperty.Register("HeaderWidth", typeof(int), typeof(MoreButton), new FrameworkPropertyMetadata(0));

        public static readonly DependencyProperty HeaderHeightProperty =
            DependencyProperty.Register("HeaderHeight", typeof(int), typeof(MoreButton), new FrameworkPropertyMetadata(0));

        /// <summary>
        /// Marked AffectsArrange, so assigning a new scheme makes the layout system run an arrange
        /// pass on the button.
        /// </summary>
        public static readonly DependencyProperty BackgroundColorSchemeProperty = DependencyProperty.Register(
            nameof(BackgroundColorScheme),
            typeof(InteractionColorScheme),
            typeof(MoreButton),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange));

        public InteractionColorScheme BackgroundColorScheme
        {
            get { return (InteractionColorScheme)GetValue(BackgroundColorSchemeProperty); }
            set { SetValue(BackgroundColorSchemeProperty, value); }
        }

        public int HeaderWidth
        {
            get { return (int)GetValue(HeaderWidthProperty); }
            set { SetValue(HeaderWidthProperty, value); }
        }

        public int HeaderHeight
        {
            get { return (int)GetValue(HeaderHeightProperty); }
            set { SetValue(HeaderHeightProperty, value); }
        }

        public string CheckedText
        {
            get { return (string)GetValue(CheckedTextProperty); }
            set { SetValue(CheckedTextProperty, value); }
        }

        public string UncheckedText
        {
            get { return (string)GetValue(UncheckedTextProperty); }
            set { SetValue(UncheckedTextProperty, value); }
        }

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }
    }
}
