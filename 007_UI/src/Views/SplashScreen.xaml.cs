/*
 * Code-behind for a window that only loads its XAML-defined content.
 */
namespace UI.Views
{
    using System.Windows;

    public partial class SplashScreen : Window
    {
        public SplashScreen()
        {
            InitializeComponent();
        }
    }
}
