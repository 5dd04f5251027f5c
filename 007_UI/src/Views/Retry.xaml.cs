using System.Windows;
using System.Windows.Controls;

namespace UI.Views
{
    /// <summary>
    /// Interaction logic for Retry.xaml
    /// </summary>
    public partial class Retry : UserControl
    {
        public Retry()
        {
            // Loads the matching XAML.
            this.InitializeComponent();
        }
    }
}
