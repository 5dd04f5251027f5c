/*
 * Shows a centred Retry button whose command and parameter come from the two dependency
 * properties, bound by element name in the markup. The host therefore decides what retrying does
 * and which argument it gets, and with no command bound the button does nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace Feedback.Appzi.Controls
{
    /// <summary>
    /// Interaction logic for RetryConnectionControl.xaml
    /// </summary>
    public partial class RetryConnectionControl : UserControl
    {
        /// <summary>
        /// There is no change callback, because the button picks up a new command through its own
        /// binding.
        /// </summary>
        public static readonly DependencyProperty RetryButtonCommandProperty =
            DependencyProperty.Register(nameof(RetryButtonCommand),
                typeof(System.Windows.Input.ICommand),
                typeof(RetryConnectionControl),
                new PropertyMetadata(null));

        public static readonly DependencyProperty RetryButtonCommandParameterProperty =
            DependencyProperty.Register(nameof(RetryButtonCommandParameter),
                typeof(object),
                typeof(RetryConnectionControl),
                new PropertyMetadata(null));

        public RetryConnectionControl()
        {
            this.InitializeComponent();
        }

        public System.Windows.Input.ICommand RetryButtonCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(RetryButtonCommandProperty);
            set => SetValue(RetryButtonCommandProperty, value);
        }

        public object? RetryButtonCommandParameter
        {
            get => GetValue(RetryButtonCommandParameterProperty);
            set => SetValue(RetryButtonCommandParameterProperty, value);
        }
    }
}
