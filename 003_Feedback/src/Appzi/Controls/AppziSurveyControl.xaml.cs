/*
 * Hosts the browser and a loading indicator, and runs LoadedCommand once the control is both
 * loaded and has a command. A binding may set the command before or after the Loaded event, so
 * both the property-changed callback and the Loaded handler try to run it, and a flag prevents a
 * second run. When CommandParameter is not set, the parameter defaults to the embedded browser
 * control.
 */
using System.Windows;
using System.Windows.Controls;

namespace Feedback.Appzi.Controls
{
    /// <summary>
    /// Interaction logic for AppziSurveyControl.xaml
    /// </summary>
    public partial class AppziSurveyControl : UserControl
    {
        /// <summary>
        /// Set only when the command actually runs, so if CanExecute refuses, a later attempt can
        /// still run it.
        /// </summary>
        private bool _hasInitialized = false;

        public AppziSurveyControl()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty LoadedCommandProperty =
            DependencyProperty.Register(
                nameof(LoadedCommand),
                typeof(System.Windows.Input.ICommand),
                typeof(AppziSurveyControl),
                new PropertyMetadata(null, OnLoadedCommandChanged));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register(
                nameof(CommandParameter),
                typeof(object),
                typeof(AppziSurveyControl),
                new PropertyMetadata(null));

        public System.Windows.Input.ICommand LoadedCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(LoadedCommandProperty);
            set => SetValue(LoadedCommandProperty, value);
        }

        public object? CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        private static void OnLoadedCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AppziSurveyControl control)
            {
                control.TryExecuteCommand();
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.TryExecuteCommand();
        }

        private void TryExecuteCommand()
        {
            // Once the command has run, rebinding the command or reloading the control does not
            // run it again.
            if (this._hasInitialized)
            {
                return;
            }

            if (!this.IsLoaded || LoadedCommand == null)
            {
                return;
            }

            var parameter = this.CommandParameter ?? this.MainWebView;
            if (LoadedCommand.CanExecute(parameter))
            {
                // The flag is set before Execute so that any trigger raised while the command is
                // running is ignored.
                this._hasInitialized = true;
                LoadedCommand.Execute(parameter);
            }
        }
    }
}
