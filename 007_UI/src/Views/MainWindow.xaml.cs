namespace UI.Views
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for MainWindow.xaml.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Loads the XAML-defined layout; the window has no code-behind logic beyond this.
        /// </summary>
        public MainWindow()
        {
            this.InitializeComponent();
        }
    }
}
